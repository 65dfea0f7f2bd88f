using System;
using Avalonia;
using GalaxyBudsClient.Platform;
using GalaxyBudsClient.Stubs;

namespace GalaxyBudsClient {
    public static class Program {
        [STAThread]
        public static void Main(string[] args) {
            // No Bluetooth link here: the stand-in plays the earbuds that the environment names.
            BudsManager.Instance.Attach(BudsStub.FromEnvironment());
            BuildAvaloniaApp().StartWithClassicDesktopLifetime(args);
        }

        public static AppBuilder BuildAvaloniaApp() => AppBuilder.Configure<App>().UsePlatformDetect();
    }
}
