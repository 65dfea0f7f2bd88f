/*
 * Builds Avalonia style sets in code for two parts of the interface: a narrow, always-open
 * navigation rail for NavigationView controls marked with the AppNav class, and rounded corners
 * for items inside a SettingsGroup. Each Create method makes an empty Styles collection and hands
 * it to the matching Populate method, which appends styles in a fixed order. Selectors are put
 * together from nested Selectors calls, and two private helpers build the repeated chains. Static
 * resources are looked up once through the given service provider, while dynamic resources keep
 * following theme changes.
 */
using System;
using Avalonia;
using Avalonia.Controls;
using Avalonia.Controls.Presenters;
using Avalonia.Controls.Primitives;
using Avalonia.Data.Converters;
using Avalonia.Layout;
using Avalonia.Markup.Xaml.MarkupExtensions;
using Avalonia.Markup.Xaml.Templates;
using Avalonia.Markup.Xaml.XamlIl.Runtime;
using Avalonia.Styling;
using FluentAvalonia.UI.Controls;
using FluentAvalonia.UI.Controls.Primitives;
using GalaxyBudsClient.Interface.Controls;

namespace CompiledAvaloniaXaml
{
    public partial class ResourceDictionaryFactory
    {
        public static unsafe void PopulateNavigationViewStyles(IServiceProvider serviceProvider, Styles styles)
        {
            var navigationViewStyle = new Style
            {
                Selector = Selectors.Class(Selectors.OfType(null, typeof(NavigationView)), "AppNav")
            };
            // With the toggle button hidden and the pane forced open at 72 units, the pane stays
            // as a fixed icon rail that the user cannot collapse.
            navigationViewStyle.Setters.Add(new Setter { Property = NavigationView.IsPaneToggleButtonVisibleProperty, Value = false });
            navigationViewStyle.Setters.Add(new Setter { Property = NavigationView.OpenPaneLengthProperty, Value = 72d });
            navigationViewStyle.Setters.Add(new Setter { Property = NavigationView.IsPaneOpenProperty, Value = true });
            styles.Add(navigationViewStyle);

            var backButtonStyle = new Style
            {
                Selector = Selectors.Name(Selectors.OfType(Selectors.Template(Selectors.Class(Selectors.OfType(null, typeof(NavigationView)), "AppNav")), typeof(Avalonia.Controls.Button)), "NavigationViewBackButton")
            };
            backButtonStyle.Setters.Add(new Setter
            {
                Property = Layoutable.WidthProperty,
                Value = new DynamicResourceExtension("NavigationBackButtonWidth")
            });
            styles.Add(backButtonStyle);

            // Matches NavigationView.AppNav[IsBackButtonVisible=false] SplitView /template/
            // ContentPresenter#PART_PanePresenter, so the 40-unit top margin applies only when no
            // back button is shown.
            var panePresenterStyle = new Style
            {
                Selector = Selectors.Name(Selectors.OfType(Selectors.Template(Selectors.OfType(Selectors.Descendant(Selectors.PropertyEquals(Selectors.Class(Selectors.OfType(null, typeof(NavigationView)), "AppNav"), NavigationView.IsBackButtonVisibleProperty, false)), typeof(Avalonia.Controls.SplitView))), typeof(ContentPresenter)), "PART_PanePresenter")
            };
            panePresenterStyle.Setters.Add(new Setter { Property = Layoutable.MarginProperty, Value = new Thickness(0, 40, 0, 0) });
            styles.Add(panePresenterStyle);

            // Requires the AppNav class on each NavigationViewItem, not on the NavigationView, so
            // items without it keep their default look.
            var itemPresenterStyle = new Style
            {
                Selector = Selectors.OfType(Selectors.Descendant(Selectors.Class(Selectors.OfType(null, typeof(NavigationViewItem)), "AppNav")), typeof(NavigationViewItemPresenter))
            };
            itemPresenterStyle.Setters.Add(new Setter { Property = Layoutable.WidthProperty, Value = 72d });
            itemPresenterStyle.Setters.Add(new Setter { Property = Layoutable.MinHeightProperty, Value = 60d });
            itemPresenterStyle.Setters.Add(new Setter
            {
                Property = TemplatedControl.CornerRadiusProperty,
                Value = new StaticResourceExtension("ControlCornerRadius").ProvideValue(serviceProvider)
            });
            itemPresenterStyle.Setters.Add(new Setter
            {
                Property = TemplatedControl.ForegroundProperty,
                Value = new DynamicResourceExtension("TextFillColorSecondaryBrush")
            });
            itemPresenterStyle.Setters.Add(new Setter
            {
                Property = TemplatedControl.TemplateProperty,
                Value = new ControlTemplate
                {
                    Content = XamlIlRuntimeHelpers.DeferredTransformationFactoryV3<Control>((nint)(delegate*<IServiceProvider, object>)&ControlTemplateClosure.Build, serviceProvider)
                }
            });
            styles.Add(itemPresenterStyle);

            // The pressed styles are added after the pointer-over styles, so while a pressed item
            // is still under the pointer, the secondary brush wins over the primary one.
            styles.Add(CreateItemPartForegroundStyle(":pointerover", "ContentPresenter", "TextFillColorPrimaryBrush"));
            styles.Add(CreateItemPartForegroundStyle(":pointerover", "Icon", "TextFillColorPrimaryBrush"));
            styles.Add(CreateItemPartForegroundStyle(":pressed", "ContentPresenter", "TextFillColorSecondaryBrush"));
            styles.Add(CreateItemPartForegroundStyle(":pressed", "Icon", "TextFillColorSecondaryBrush"));

            // A selected item shows only its icon, because its label presenter is hidden; the icon
            // then takes the accent brush set next.
            var selectedContentStyle = new Style { Selector = ItemPresenterPart(":selected", "ContentPresenter") };
            selectedContentStyle.Setters.Add(new Setter { Property = Visual.IsVisibleProperty, Value = false });
            styles.Add(selectedContentStyle);

            styles.Add(CreateItemPartForegroundStyle(":selected", "Icon", "AccentFillColorDefaultBrush"));
        }

        public static Styles CreateNavigationViewStyles(IServiceProvider serviceProvider)
        {
            var styles = new Styles();
            PopulateNavigationViewStyles(serviceProvider, styles);
            return styles;
        }

        public static unsafe void PopulateSettingsGroupStyles(IServiceProvider serviceProvider, Styles styles)
        {
            // Assigning this dictionary replaces any resources the passed Styles already had, so
            // callers should not fill them in before this method runs.
            var resources = new ResourceDictionary();
            resources.Add("SettingsExpanderPadding", new Thickness(16, 16, 16, 16));
            // The entry keyed by the SettingsGroup type is built only when it is first requested,
            // through SettingsGroupResourceClosure.Build.
            resources.AddDeferred(typeof(SettingsGroup), XamlIlRuntimeHelpers.DeferredTransformationFactoryV3<object>((nint)(delegate*<IServiceProvider, object>)&SettingsGroupResourceClosure.Build, serviceProvider));
            styles.Resources = resources;

            // Matches SettingsGroup > SettingsExpanderItem.First /template/ Border#Root, so only
            // direct children of a SettingsGroup receive the rounded top corners.
            var firstItemStyle = new Style { Selector = SettingsGroupItemRoot("First") };
            firstItemStyle.Setters.Add(new Setter
            {
                Property = Avalonia.Controls.Border.CornerRadiusProperty,
                Value = new CompiledBindingExtension
                {
                    Source = new StaticResourceExtension("ControlCornerRadius").ProvideValue(serviceProvider),
                    Converter = (IValueConverter)new StaticResourceExtension("TopCornerRadiusFilterConverter").ProvideValue(serviceProvider)
                }
            });
            styles.Add(firstItemStyle);

            var lastItemStyle = new Style { Selector = SettingsGroupItemRoot("Last") };
            lastItemStyle.Setters.Add(new Setter
            {
                Property = Avalonia.Controls.Border.CornerRadiusProperty,
                Value = new CompiledBindingExtension
                {
                    Source = new StaticResourceExtension("ControlCornerRadius").ProvideValue(serviceProvider),
                    Converter = (IValueConverter)new StaticResourceExtension("BottomCornerRadiusFilterConverter").ProvideValue(serviceProvider)
                }
            });
            styles.Add(lastItemStyle);

            var singleItemStyle = new Style { Selector = SettingsGroupItemRoot("SingleItem") };
            singleItemStyle.Setters.Add(new Setter
            {
                Property = Avalonia.Controls.Border.CornerRadiusProperty,
                Value = new CompiledBindingExtension
                {
                    Source = new StaticResourceExtension("ControlCornerRadius").ProvideValue(serviceProvider)
                }
            });
            styles.Add(singleItemStyle);
        }

        public static Styles CreateSettingsGroupStyles(IServiceProvider serviceProvider)
        {
            var styles = new Styles();
            PopulateSettingsGroupStyles(serviceProvider, styles);
            return styles;
        }

        /// <summary>
        /// Used for the pointer-over, pressed and selected states. The foreground comes from a
        /// dynamic resource, so the brush follows theme changes while the state lasts.
        /// </summary>
        private static Style CreateItemPartForegroundStyle(string pseudoClass, string partName, string brushKey)
        {
            var style = new Style { Selector = ItemPresenterPart(pseudoClass, partName) };
            style.Setters.Add(new Setter
            {
                Property = ContentPresenter.ForegroundProperty,
                Value = new DynamicResourceExtension(brushKey)
            });
            return style;
        }

        private static Selector ItemPresenterPart(string pseudoClass, string partName)
        {
            // For (":pressed", "Icon") this yields NavigationViewItem.AppNav
            // NavigationViewItemPresenter:pressed /template/ ContentPresenter#Icon. The
            // pseudo-class is passed with its colon as the class name.
            return Selectors.Name(Selectors.OfType(Selectors.Template(Selectors.Class(Selectors.OfType(Selectors.Descendant(Selectors.Class(Selectors.OfType(null, typeof(NavigationViewItem)), "AppNav")), typeof(NavigationViewItemPresenter)), pseudoClass)), typeof(ContentPresenter)), partName);
        }

        private static Selector SettingsGroupItemRoot(string itemClass)
        {
            // Only Border elements named Root inside the item's template are matched, and
            // itemClass is one of First, Last or SingleItem.
            return Selectors.Name(Selectors.OfType(Selectors.Template(Selectors.Class(Selectors.OfType(Selectors.Child(Selectors.OfType(null, typeof(SettingsGroup))), typeof(SettingsExpanderItem)), itemClass)), typeof(Avalonia.Controls.Border)), "Root");
        }
    }
}
