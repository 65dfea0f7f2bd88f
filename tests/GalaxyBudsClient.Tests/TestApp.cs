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

        private static void Settle() {
            for (var i = 0; i < 3; i++) {
                AvaloniaHeadlessPlatform.ForceRenderTimerTick();
                Dispatcher.UIThread.RunJobs();
            }
        }

        public static FANavigationView Navigation => (FANavigationView)_window!.Content!;
        public static AdvancedPage Page => (AdvancedPage)Navigation.Content!;

        public static T Item<T>(int index) where T : Control => Page.GetLogicalDescendants().OfType<T>().ElementAt(index);

        // Presses and releases the left button on the control itself: the headless scene that hit
        // tests read may lag behind a page that was just shown again.
        public static void Click(Control control) {
            var pointer = new Pointer(Pointer.GetNextFreeId(), PointerType.Mouse, true);
            control.RaiseEvent(new PointerPressedEventArgs(control, pointer, _window!, default, 0,
                new PointerPointProperties(RawInputModifiers.LeftMouseButton, PointerUpdateKind.LeftButtonPressed), KeyModifiers.None));
            control.RaiseEvent(new PointerReleasedEventArgs(control, pointer, _window!, default, 0,
                new PointerPointProperties(RawInputModifiers.None, PointerUpdateKind.LeftButtonReleased), KeyModifiers.None, MouseButton.Left));
            Settle();
        }
    }
}
