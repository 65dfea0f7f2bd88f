using Avalonia;
using Avalonia.Controls;
using Avalonia.Styling;
using GalaxyBudsClient.Interface.MarkupExtensions;

namespace GalaxyBudsClient.Interface.Pages {
    /// <summary>
    /// The page of a feature that this program doesn't hold yet: it shows only its title.
    /// </summary>
    public class TitledPage : UserControl {
        public TitledPage(string titleKey) {
            var app = Application.Current!;
            Content = new TextBlock {
                Text = TranslateExtension.Translate(titleKey),
                Theme = (ControlTheme?)app.FindResource("BoldTitleTextBlockStyle"),
                Margin = (Thickness)app.FindResource("AppPageMargin")!
            };
        }
    }
}
