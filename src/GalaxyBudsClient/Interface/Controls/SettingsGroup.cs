using System.Linq;
using Avalonia;
using Avalonia.Controls;
using Avalonia.Interactivity;

namespace GalaxyBudsClient.Interface.Controls {
    /// <summary>
    /// A card of settings items. Its first and last shown items get the classes First and Last,
    /// a lone one SingleItem, so that their corners close the card's rounded outline.
    /// </summary>
    public class SettingsGroup : ItemsControl {
        static SettingsGroup() {
            IsVisibleProperty.Changed.AddClassHandler<Control>((control, _) => (control.Parent as SettingsGroup)?.UpdateItemClasses());
        }

        protected override void OnLoaded(RoutedEventArgs e) {
            base.OnLoaded(e);
            UpdateItemClasses();
        }

        private void UpdateItemClasses() {
            var items = Items.OfType<Control>().ToList();
            var shown = items.Where(item => item.IsVisible).ToList();
            foreach (var item in items) {
                item.Classes.Set("First", shown.Count > 1 && item == shown[0]);
                item.Classes.Set("Last", shown.Count > 1 && item == shown[^1]);
                item.Classes.Set("SingleItem", shown.Count == 1 && item == shown[0]);
            }
        }
    }
}
