/*
 * Supplies one factory per deferred resource entry. Each factory ignores the service provider and
 * returns a newly built object: a value converter, a control theme for bold titles, an icon source
 * for a Fluent symbol, or a bitmap read from the app's embedded assets. Because the entries are
 * deferred, each factory runs only when its entry is built. Anything a factory resolves, such as
 * the base title theme, must be reachable from Application.Current by then.
 */
using System;
using Avalonia;
using Avalonia.Controls;
using Avalonia.Media;
using Avalonia.Media.Imaging;
using Avalonia.Platform;
using Avalonia.Styling;
using FluentAvalonia.UI.Controls;
using FluentIcons.Avalonia.Fluent;
using FluentIcons.Common;
using GalaxyBudsClient.Interface.Converters;

namespace CompiledAvaloniaXaml
{
    /// <summary>
    /// Builds the deferred entries of PopulateResourceDictionary, in its order.
    /// </summary>
    public static class ResourceEntryClosure
    {
        public static object BuildEnumDescriptionConverter(IServiceProvider? serviceProvider) => new EnumDescriptionConverter();
        public static object BuildModelNameConverter(IServiceProvider? serviceProvider) => new ModelNameConverter();
        public static object BuildColorUintConverter(IServiceProvider? serviceProvider) => new ColorUintConverter();
        public static object BuildEqPresetConverter(IServiceProvider? serviceProvider) => new EqPresetConverter();
        public static object BuildStereoBalanceConverter(IServiceProvider? serviceProvider) => new StereoBalanceConverter();
        public static object BuildAmbientCustomStrengthConverter(IServiceProvider? serviceProvider) => new AmbientCustomStrengthConverter();
        public static object BuildAmbientStrengthConverter(IServiceProvider? serviceProvider) => new AmbientStrengthConverter();
        public static object BuildAmbientToneConverter(IServiceProvider? serviceProvider) => new AmbientToneConverter();

        /// <summary>
        /// Copies the TitleTextBlockStyle theme from the application's resources and overrides only
        /// the font weight. A missing key gives a null BasedOn, but a resource of another type
        /// makes the cast throw.
        /// </summary>
        public static object BuildBoldTitleTextBlockStyle(IServiceProvider? serviceProvider) => new ControlTheme(typeof(TextBlock))
        {
            BasedOn = (ControlTheme?)Application.Current!.FindResource("TitleTextBlockStyle"),
            Setters = { new Setter(TextBlock.FontWeightProperty, FontWeight.Bold) }
        };

        /// <summary>
        /// Returns a path icon source with no path data set, so it draws nothing.
        /// </summary>
        public static object BuildIconPlaceholder(IServiceProvider? serviceProvider) => new FAPathIconSource();
        /// <summary>
        /// Each call builds a new icon source, so no two consumers share one instance.
        /// </summary>
        public static object BuildInstallIcon(IServiceProvider? serviceProvider) => new SymbolIconSource { Symbol = Symbol.ArrowDownload };
        public static object BuildOpenIcon(IServiceProvider? serviceProvider) => new SymbolIconSource { Symbol = Symbol.Open };
        public static object BuildReloadIcon(IServiceProvider? serviceProvider) => new SymbolIconSource { Symbol = Symbol.ArrowClockwise };
        public static object BuildNewIcon(IServiceProvider? serviceProvider) => new SymbolIconSource { Symbol = Symbol.New };
        public static object BuildEditIcon(IServiceProvider? serviceProvider) => new SymbolIconSource { Symbol = Symbol.Edit };
        public static object BuildLinkMultipleIcon(IServiceProvider? serviceProvider) => new SymbolIconSource { Symbol = Symbol.LinkMultiple };
        public static object BuildCheckmarkSquareIcon(IServiceProvider? serviceProvider) => new SymbolIconSource { Symbol = Symbol.CheckmarkSquare };

        // The earbud art is missing: each asset is a small blank placeholder.
        public static object BuildLeftBeanConnected(IServiceProvider? serviceProvider) => LoadAsset("LeftBeanConnected");
        public static object BuildRightBeanConnected(IServiceProvider? serviceProvider) => LoadAsset("RightBeanConnected");
        public static object BuildLeftProConnected(IServiceProvider? serviceProvider) => LoadAsset("LeftProConnected");
        public static object BuildRightProConnected(IServiceProvider? serviceProvider) => LoadAsset("RightProConnected");

        private static Bitmap LoadAsset(string name) =>
            new(AssetLoader.Open(new Uri($"avares://GalaxyBudsClient/Assets/{name}.png")));
    }
}
