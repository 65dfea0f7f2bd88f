/*
 * Drives the Advanced page in a headless Avalonia app. Each test opens the page through TestApp
 * with BudsStub earbuds of a chosen model and connection state, then checks visibility, enabling,
 * sent options, the saved setting and navigation.
 */
using System.Linq;
using Avalonia.Controls;
using Avalonia.Headless.XUnit;
using GalaxyBudsClient.Interface.Controls;
using GalaxyBudsClient.Interface.Pages;
using GalaxyBudsClient.Interface.Services;
using GalaxyBudsClient.Model.Config;
using GalaxyBudsClient.Model.Constants;
using GalaxyBudsClient.Stubs;
using Xunit;

namespace GalaxyBudsClient.Tests {
    public class AdvancedPageTests {
        /// <summary>
        /// Takes switch indexes 1 through 5 as the five earbud options. Index 0 is the
        /// resume-playback switch tested below.
        /// </summary>
        private static SettingsSymbolItem[] Options => Enumerable.Range(1, 5).Select(TestApp.Item<SettingsSwitchItem>).ToArray<SettingsSymbolItem>();
        private static SettingsSymbolItem Named(string name) => TestApp.Page.FindControl<SettingsSymbolItem>(name)!;

        [AvaloniaFact]
        public void FullModelShowsEverythingAndSendsSwitchedOptions() {
            var earbuds = new BudsStub(Models.BudsPro, true);
            TestApp.Open(earbuds);
            // Buds Pro supports every feature and is connected, so all options and the four page
            // items must be visible and enabled.
            Assert.All(Options.Concat(new[] { "Hotkey", "BixbyRemap", "FitTest", "Rename" }.Select(Named)),
                item => Assert.True(item.IsEffectivelyVisible && item.IsEffectivelyEnabled));

            ((ToggleSwitch)Options[0].Footer!).IsChecked = true;
            // One option is switched through its footer and another by clicking its item, so both
            // paths must reach the earbuds. Index 0 is SeamlessConnection and index 4 is
            // ExtraClearCallSound.
            TestApp.Click(Options[4]);
            Assert.True(earbuds.Options[Features.SeamlessConnection]);
            Assert.True(earbuds.Options[Features.ExtraClearCallSound]);
            // A count of two shows that no other option was sent.
            Assert.Equal(2, earbuds.Options.Count);
        }

        [AvaloniaFact]
        public void LesserModelHidesWhatItLacks() {
            TestApp.Open(new BudsStub(Models.BudsLive, true));
            // Among the five options, Buds Live supports only SeamlessConnection and
            // CallPathControl, which gives visible, hidden, hidden, visible, hidden in option
            // order.
            Assert.Equal(new[] { true, false, false, true, false }, Options.Select(item => item.IsVisible));
            Assert.False(Named("FitTest").IsVisible);
            Assert.True(Named("BixbyRemap").IsVisible && Named("Rename").IsVisible);
        }

        [AvaloniaFact]
        public void DisconnectedEarbudsDisableTheirOptions() {
            TestApp.Open(new BudsStub(Models.BudsPro, false));
            // Disconnected earbuds must disable the first group and the three earbud pages, while
            // Hotkey stays enabled.
            Assert.False(TestApp.Item<SettingsGroup>(0).IsEnabled);
            Assert.All(new[] { "BixbyRemap", "FitTest", "Rename" }.Select(Named), item => Assert.False(item.IsEffectivelyEnabled));
            Assert.True(Named("Hotkey").IsEffectivelyEnabled);
        }

        [AvaloniaFact]
        public void ResumePlaybackIsWrittenToTheSettingsFile() {
            TestApp.Open(new BudsStub(Models.BudsPro, true));
            var resume = TestApp.Item<SettingsSwitchItem>(0);
            // Expects the opposite of the stored value, so the test passes whatever an earlier run
            // left in the file.
            var wanted = !Settings.Data.ResumePlaybackOnSensor;
            TestApp.Click(resume);
            Assert.Equal(wanted, resume.IsChecked);
            // Load reads the file again, which shows the click was written to disk.
            Assert.Equal(wanted, Settings.Load().ResumePlaybackOnSensor);
        }

        [AvaloniaFact]
        public void ItemsOpenTheirPagesAndTheBreadcrumbLeadsBack() {
            TestApp.Open(new BudsStub(Models.BudsPro, true));
            TestApp.Click(Named("FitTest"));
            var page = Assert.IsType<TitledPage>(TestApp.Navigation.Content);
            Assert.Equal("Fit test", ((TextBlock)page.Content!).Text);
            // The path holds Advanced first, then the opened page, both by their translated
            // titles.
            Assert.Equal(new[] { "Advanced", "Fit test" }, NavigationService.Instance.Path.Select(item => item.Title));

            NavigationService.Instance.Navigate("Advanced");
            Assert.IsType<AdvancedPage>(TestApp.Navigation.Content);
            // Navigating to a key already on the path cuts the path back, leaving only Advanced.
            Assert.Single(NavigationService.Instance.Path);
        }
    }
}
