using System;
using Avalonia;
using FluentIcons.Avalonia.Fluent;
using FluentIcons.Common;

namespace GalaxyBudsClient.Interface.Controls {
    /// <summary>
    /// A settings item with a symbol as its icon and another as its action icon on the right.
    /// </summary>
    public class SettingsSymbolItem : SettingsExpanderItem {
        public static readonly StyledProperty<Symbol> SymbolProperty =
            AvaloniaProperty.Register<SettingsSymbolItem, Symbol>(nameof(Symbol));
        public static readonly StyledProperty<Symbol> ActionSymbolProperty =
            AvaloniaProperty.Register<SettingsSymbolItem, Symbol>(nameof(ActionSymbol));

        public Symbol Symbol {
            get => GetValue(SymbolProperty);
            set => SetValue(SymbolProperty, value);
        }

        public Symbol ActionSymbol {
            get => GetValue(ActionSymbolProperty);
            set => SetValue(ActionSymbolProperty, value);
        }

        // Derived items take FluentAvalonia's theme and the styles that select SettingsExpanderItem.
        protected override Type StyleKeyOverride => typeof(SettingsExpanderItem);

        protected override void OnPropertyChanged(AvaloniaPropertyChangedEventArgs change) {
            base.OnPropertyChanged(change);
            if (change.Property == SymbolProperty)
                IconSource = new SymbolIconSource { Symbol = Symbol };
            else if (change.Property == ActionSymbolProperty)
                ActionIconSource = new SymbolIconSource { Symbol = ActionSymbol };
        }
    }
}
