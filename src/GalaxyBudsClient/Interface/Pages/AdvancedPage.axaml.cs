/*
 * Turns a click on any settings item in the advanced page into a navigation call, using the
 * clicked item's Name as the target.
 */
using Avalonia.Controls;
using Avalonia.Interactivity;
using FluentAvalonia.UI.Controls;
using FluentAvalonia.UI.Media.Animation;
using GalaxyBudsClient.Interface.Controls;
using GalaxyBudsClient.Interface.Services;
using GalaxyBudsClient.Interface.ViewModels.Pages;
using GalaxyBudsClient.Model.Config;
using GalaxyBudsClient.Platform;

namespace GalaxyBudsClient.Interface.Pages {
    public partial class AdvancedPage : BasePage<AdvancedPageViewModel> {
        public AdvancedPage() {
            this.InitializeComponent();
            // The handler is registered on the page itself, so clicks routed up from any nested
            // SettingsExpanderItem reach this one method.
            this.AddHandler(SettingsExpanderItem.ClickEvent, OnSettingsItemClicked);
        }

        private void OnSettingsItemClicked(object? sender, RoutedEventArgs e) {
            // Clicks whose source is not a SettingsExpanderItem are ignored.
            if (e.Source is not SettingsExpanderItem source)
                return;
            
            // The item's Name is the navigation target, so each clickable item needs a Name set in
            // markup.
            NavigationService.Instance.Navigate(source.Name!);
        }
    }
}
