using Avalonia.Controls;

namespace GalaxyBudsClient.Interface.Pages {
    /// <summary>
    /// A page whose DataContext is its own view model.
    /// </summary>
    public class BasePage<TViewModel> : UserControl where TViewModel : new() {
        public BasePage() {
            DataContext = new TViewModel();
        }
    }
}
