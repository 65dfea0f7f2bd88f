using System;
using System.IO;
using System.Linq;
using Avalonia;
using Avalonia.Controls;
using Avalonia.Headless;
using Avalonia.Input;
using Avalonia.LogicalTree;
using Avalonia.Threading;
using FluentAvalonia.UI.Controls;
using GalaxyBudsClient;
using GalaxyBudsClient.Interface;
using GalaxyBudsClient.Interface.Controls;
using GalaxyBudsClient.Interface.Pages;
using GalaxyBudsClient.Interface.Services;
using GalaxyBudsClient.Platform;
using GalaxyBudsClient.Tests;

[assembly: AvaloniaTestApplication(typeof(TestApp))]

namespace GalaxyBudsClient.Tests {
    public class TestApp {
        private static MainWindow? _window;

        public static AppBuilder BuildAvaloniaApp() {
            // Settings go to a fresh folder, not the user's.
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", Directory.CreateTempSubdirectory().FullName);
            return AppBuilder.Configure<App>().UseHeadless(new AvaloniaHeadlessPlatformOptions());
        }

        /// <summary>
        /// Hands the earbuds to the app as Program does, and shows the main window on the Advanced page.
        /// </summary>
        public static MainWindow Open(IBudsLink? earbuds = null) {
            BudsManager.Instance.Attach(earbuds);
            if (_window == null) {
                _window = new MainWindow();
                _window.Show();
            }
            NavigationService.Instance.Navigate("Advanced");
            Settle();
            return _window;
        }

        public static void Settle() {
            for (var i = 0; i < 3; i++) {
                AvaloniaHeadlessPlatform.ForceRenderTimerTick();
                Dispatcher.UIThread.RunJobs();
            }
        }

        public static FANavigationView Navigation => (FANavigationView)_window!.Content!;
        public static AdvancedPage Page => (AdvancedPage)Navigation.Content!;

        public static T Item<T>(int index) where T : Control => Page.GetLogicalDescendants().OfType<T>().ElementAt(index);

        // Clicks the page's first item, which never moves; hit tests in the headless scene may lag
        // behind items that were just shown or hidden.
        public static void ClickFirstItem() {
            var point = Item<SettingsSwitchItem>(0).TranslatePoint(new Point(10, 10), _window!)!.Value;
            _window!.MouseMove(point);
            _window.MouseDown(point, MouseButton.Left);
            _window.MouseUp(point, MouseButton.Left);
            Settle();
        }
    }
}
