// FluentAvalonia 3 prefixes its type names with FA; these aliases keep the older names working.
global using NavigationView = FluentAvalonia.UI.Controls.FANavigationView;
global using NavigationViewItem = FluentAvalonia.UI.Controls.FANavigationViewItem;
global using NavigationViewItemPresenter = FluentAvalonia.UI.Controls.Primitives.FANavigationViewItemPresenter;
global using SettingsExpanderItem = FluentAvalonia.UI.Controls.FASettingsExpanderItem;
