/*
 * Builds the main window in code as a left-pane navigation view with one Advanced item and a
 * breadcrumb header, both driven by the shared NavigationService. The breadcrumb shows the
 * service's path, and the service's Navigated event swaps the view's content. The final Navigate
 * call shows the first page.
 */
using Avalonia.Controls;
using Avalonia.Controls.Presenters;
using Avalonia.Styling;
using FluentAvalonia.UI.Controls;
using FluentIcons.Avalonia.Fluent;
using FluentIcons.Common;
using GalaxyBudsClient.Interface.MarkupExtensions;
using GalaxyBudsClient.Interface.Services;

namespace GalaxyBudsClient.Interface {
    public class MainWindow : Window {
        public MainWindow() {
            Title = "Earbuds Manager";
            Width = 900;
            Height = 700;
            var navigation = NavigationService.Instance;
            var advancedItem = new NavigationViewItem {
                Content = TranslateExtension.Translate("mainpage_advanced"),
                IconSource = new SymbolIconSource { Symbol = Symbol.Wrench },
                Classes = { "AppNav" }
            };
            var breadcrumb = new FABreadcrumbBar { ItemsSource = navigation.Path };
            // The item template fixes a line height of 20 that would clip the breadcrumb's larger font;
            // a style with a pseudo-class outranks values set by the template.
            Styles.Add(new Style(x => x.OfType<FABreadcrumbBarItem>().Class(":inline").Template().OfType<ContentPresenter>()) {
                Setters = { new Setter(ContentPresenter.LineHeightProperty, double.NaN) }
            });
            // The breadcrumb shows the path collection itself, so the clicked index is the path
            // index. Clicking an earlier crumb cuts the path back to it.
            breadcrumb.ItemClicked += (_, e) => navigation.Navigate(navigation.Path[e.Index].Key);
            var view = new NavigationView {
                Classes = { "AppNav" },
                PaneDisplayMode = FANavigationViewPaneDisplayMode.Left,
                IsBackButtonVisible = false,
                IsSettingsVisible = false,
                AlwaysShowHeader = true,
                Header = breadcrumb,
                MenuItems = { advancedItem },
                SelectedItem = advancedItem
            };
            // Any invoked item leads to Advanced, the only menu item.
            view.ItemInvoked += (_, _) => navigation.Navigate("Advanced");
            navigation.Navigated += (_, page) => view.Content = page;
            Content = view;
            // This call must come after the Navigated handler is attached. If it ran earlier, the
            // page would be created and cached but never shown.
            navigation.Navigate("Advanced");
        }
    }
}
