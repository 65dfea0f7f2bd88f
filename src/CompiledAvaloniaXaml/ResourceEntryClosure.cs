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
        public static object Build_1(IServiceProvider? serviceProvider) => new EnumDescriptionConverter();
        public static object Build_2(IServiceProvider? serviceProvider) => new ModelNameConverter();
        public static object Build_3(IServiceProvider? serviceProvider) => new ColorUintConverter();
        public static object Build_4(IServiceProvider? serviceProvider) => new EqPresetConverter();
        public static object Build_5(IServiceProvider? serviceProvider) => new StereoBalanceConverter();
        public static object Build_6(IServiceProvider? serviceProvider) => new AmbientCustomStrengthConverter();
        public static object Build_7(IServiceProvider? serviceProvider) => new AmbientStrengthConverter();
        public static object Build_8(IServiceProvider? serviceProvider) => new AmbientToneConverter();

        public static object Build_9(IServiceProvider? serviceProvider) => new ControlTheme(typeof(TextBlock))
        {
            BasedOn = (ControlTheme?)Application.Current!.FindResource("TitleTextBlockStyle"),
            Setters = { new Setter(TextBlock.FontWeightProperty, FontWeight.Bold) }
        };

        public static object Build_10(IServiceProvider? serviceProvider) => new FAPathIconSource();
        public static object Build_11(IServiceProvider? serviceProvider) => new SymbolIconSource { Symbol = Symbol.ArrowDownload };
        public static object Build_12(IServiceProvider? serviceProvider) => new SymbolIconSource { Symbol = Symbol.Open };
        public static object Build_13(IServiceProvider? serviceProvider) => new SymbolIconSource { Symbol = Symbol.ArrowClockwise };
        public static object Build_14(IServiceProvider? serviceProvider) => new SymbolIconSource { Symbol = Symbol.New };
        public static object Build_15(IServiceProvider? serviceProvider) => new SymbolIconSource { Symbol = Symbol.Edit };
        public static object Build_16(IServiceProvider? serviceProvider) => new SymbolIconSource { Symbol = Symbol.LinkMultiple };
        public static object Build_17(IServiceProvider? serviceProvider) => new SymbolIconSource { Symbol = Symbol.CheckmarkSquare };

        // The earbud art is missing: each asset is a small blank placeholder.
        public static object Build_18(IServiceProvider? serviceProvider) => LoadAsset("LeftBeanConnected");
        public static object Build_19(IServiceProvider? serviceProvider) => LoadAsset("RightBeanConnected");
        public static object Build_20(IServiceProvider? serviceProvider) => LoadAsset("LeftProConnected");
        public static object Build_21(IServiceProvider? serviceProvider) => LoadAsset("RightProConnected");

        private static Bitmap LoadAsset(string name) =>
            new(AssetLoader.Open(new Uri($"avares://GalaxyBudsClient/Assets/{name}.png")));
    }
}
