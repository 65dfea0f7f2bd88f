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
            Content = new TextBlock {
                Text = TranslateExtension.Translate(titleKey),
                Theme = (ControlTheme?)Application.Current!.FindResource("BoldTitleTextBlockStyle"),
                Margin = (Thickness)Application.Current.FindResource("AppPageMargin")!
            };
        }
    }
}
