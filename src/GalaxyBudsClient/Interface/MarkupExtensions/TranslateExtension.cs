using System;
using Avalonia;
using Avalonia.Controls;
using Avalonia.Markup.Xaml;

namespace GalaxyBudsClient.Interface.MarkupExtensions {
    /// <summary>
    /// Gives the text of a key from the app's string table.
    /// </summary>
    public class TranslateExtension(string key) : MarkupExtension {
        public override object ProvideValue(IServiceProvider serviceProvider) => Translate(key);

        public static string Translate(string key) =>
            Application.Current?.FindResource(key) as string ?? key;
    }
}
