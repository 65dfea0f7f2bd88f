using Avalonia;
using Avalonia.Controls;
using Avalonia.Data;

namespace GalaxyBudsClient.Interface.Controls {
    /// <summary>
    /// A settings item with a toggle switch in its footer; clicking the item toggles it too.
    /// </summary>
    public class SettingsSwitchItem : SettingsSymbolItem {
        public static readonly StyledProperty<bool> IsCheckedProperty =
            AvaloniaProperty.Register<SettingsSwitchItem, bool>(nameof(IsChecked), defaultBindingMode: BindingMode.TwoWay);

        public bool IsChecked {
            get => GetValue(IsCheckedProperty);
            set => SetValue(IsCheckedProperty, value);
        }

        public SettingsSwitchItem() {
            Footer = new ToggleSwitch { [!!ToggleSwitch.IsCheckedProperty] = this[!!IsCheckedProperty] };
        }

        protected override void OnClick() {
            IsChecked = !IsChecked;
            base.OnClick();
        }
    }
}
