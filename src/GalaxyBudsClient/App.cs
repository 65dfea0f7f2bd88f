/*
 * Adds the application's theme, resources, strings and styles in a fixed order, then opens the
 * main window once a classic desktop lifetime is running.
 */
using System;
using Avalonia;
using Avalonia.Controls.ApplicationLifetimes;
using Avalonia.Markup.Xaml.Styling;
using CompiledAvaloniaXaml;
using FluentAvalonia.Styling;
using GalaxyBudsClient.Interface;

namespace GalaxyBudsClient {
    public class App : Application {
        public override void Initialize() {
            // The theme goes first: the app styles resolve ControlCornerRadius from it when built.
            Styles.Add(new FluentAvaloniaTheme());
            // One context rooted at this Application is passed to every factory, so their resource
            // lookups resolve against this app.
            var context = new XamlContext(this);
            Resources = ResourceDictionaryFactory.CreateResourceDictionary(context);
            // Merges the string table into Resources, where the translation lookups search.
            Resources.MergedDictionaries.Add(new ResourceInclude((Uri?)null) { Source = new Uri("avares://GalaxyBudsClient/i18n/en.axaml") });
            Styles.Add(ResourceDictionaryFactory.CreateAppStyles(context));
            // Exactly one set of overrides is added: macOS gets its own, and every other system
            // gets the defaults.
            Styles.Add(OperatingSystem.IsMacOS()
                ? ResourceDictionaryFactory.CreateOsxOverrides(context)
                : ResourceDictionaryFactory.CreateDefaultOverrides(context));
        }

        public override void OnFrameworkInitializationCompleted() {
            // Only a classic desktop lifetime receives a main window.
            if (ApplicationLifetime is IClassicDesktopStyleApplicationLifetime desktop)
                desktop.MainWindow = new MainWindow();
            base.OnFrameworkInitializationCompleted();
        }
    }
}
