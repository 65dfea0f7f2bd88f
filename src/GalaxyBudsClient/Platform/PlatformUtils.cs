using System;

namespace GalaxyBudsClient.Platform {
    public static class PlatformUtils {
        // The desktop systems on which a program can register global hotkeys.
        public static bool SupportsHotkeys => OperatingSystem.IsWindows() || OperatingSystem.IsMacOS() || OperatingSystem.IsLinux();
    }
}
