using System;
using System.ComponentModel;
using System.Reflection;
using Avalonia.Data.Converters;
using Avalonia.Media;
using GalaxyBudsClient.Interface.MarkupExtensions;
using GalaxyBudsClient.Model.Constants;

namespace GalaxyBudsClient.Interface.Converters {
    public class EnumDescriptionConverter() : FuncValueConverter<Enum, string?>(value => value == null ? null :
        value.GetType().GetField(value.ToString())?.GetCustomAttribute<DescriptionAttribute>()?.Description ?? value.ToString());

    public class ModelNameConverter() : FuncValueConverter<Models, string>(model => model.DisplayName());

    /// <summary>An ARGB number to a color and back.</summary>
    public class ColorUintConverter() : FuncValueConverter<uint, Color>(Color.FromUInt32, color => color.ToUInt32());

    /// <summary>A balance from 0 (all left) to 100 (all right) to each side's share.</summary>
    public class StereoBalanceConverter() : FuncValueConverter<int, string>(balance => $"L {100 - balance}% · R {balance}%");

    /// <summary>A step number to the translated label keyed by the prefix and the step.</summary>
    public abstract class StepLabelConverter(string prefix) : FuncValueConverter<int, string>(step => TranslateExtension.Translate($"{prefix}_{step}"));

    /// <summary>Presets 0 to 4.</summary>
    public class EqPresetConverter() : StepLabelConverter("eq_preset");

    /// <summary>Custom strength steps 0 to 4 share the labels of the strength steps.</summary>
    public class AmbientCustomStrengthConverter() : StepLabelConverter("ambient_strength");

    /// <summary>Steps 0 to 4.</summary>
    public class AmbientStrengthConverter() : StepLabelConverter("ambient_strength");

    /// <summary>Steps 0 to 4, from soft to clear.</summary>
    public class AmbientToneConverter() : StepLabelConverter("ambient_tone");
}
