/*
 * Checks the app's resources in the running headless application: every key the factory builds
 * must resolve, the named converters give known outputs, and styles shape the navigation pane,
 * settings groups, cards and group boxes. Some tests reuse TestApp's shared main window with
 * different earbud stubs, while the card test builds its own window.
 */
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using Avalonia;
using Avalonia.Controls;
using Avalonia.Controls.Primitives;
using Avalonia.Controls.Presenters;
using Avalonia.Data.Converters;
using Avalonia.Headless.XUnit;
using Avalonia.Media;
using Avalonia.Media.Imaging;
using Avalonia.Styling;
using Avalonia.VisualTree;
using CompiledAvaloniaXaml;
using FluentAvalonia.UI.Controls;
using FluentIcons.Avalonia.Fluent;
using GalaxyBudsClient.Interface.Controls;
using GalaxyBudsClient.Model.Constants;
using GalaxyBudsClient.Stubs;
using Xunit;

namespace GalaxyBudsClient.Tests {
    public class ResourceTests {
        /// <summary>
        /// One member carries a Description and one does not, so the converter's text for both
        /// cases can be checked.
        /// </summary>
        private enum Sample { [Description("Described")] Described, Plain }

        /// <summary>
        /// Looks the converter up by key and converts with no parameter and the invariant culture;
        /// a missing key or a non-converter resource ends the test with an exception.
        /// </summary>
        private static object? Convert(string key, object value) =>
            ((IValueConverter)Application.Current!.FindResource(key)!).Convert(value, typeof(object), null, CultureInfo.InvariantCulture);

        /// <summary>
        /// Reads the corner radius of the first visual Border named Root inside an item; First
        /// throws if there is none.
        /// </summary>
        private static CornerRadius RootRadius(Control item) =>
            item.GetVisualDescendants().OfType<Border>().First(border => border.Name == "Root").CornerRadius;

        [AvaloniaFact]
        public void EveryResourceResolvesAndConvertersConvert() {
            // Keys come from a newly built dictionary but are looked up through the application,
            // so any key the app's resources do not reach fails here.
            foreach (var key in ResourceDictionaryFactory.CreateResourceDictionary(new XamlContext(Application.Current!)).Keys)
                Assert.NotNull(Application.Current!.FindResource(key));

            Assert.Equal("Described", Convert("EnumDescriptionConverter", Sample.Described));
            Assert.Equal("Plain", Convert("EnumDescriptionConverter", Sample.Plain));
            Assert.Equal("Buds Pro", Convert("ModelNameConverter", Models.BudsPro));
            // 0xFF102030 splits into alpha 0xFF and red, green, blue 0x10, 0x20, 0x30, that is
            // 255, 16, 32, 48.
            Assert.Equal(Color.FromArgb(255, 16, 32, 48), Convert("ColorUintConverter", 0xFF102030u));
            Assert.Equal(0xFF102030u, ((IValueConverter)Application.Current!.FindResource("ColorUintConverter")!)
                .ConvertBack(Color.FromArgb(255, 16, 32, 48), typeof(uint), null, CultureInfo.InvariantCulture));
            Assert.Equal("Dynamic", Convert("EqPresetConverter", 2));
            // The test expects 30 to mean the right side at 30% and the left at the remaining 70%.
            Assert.Equal("L 70% · R 30%", Convert("StereoBalanceConverter", 30));
            Assert.Equal("Low", Convert("AmbientCustomStrengthConverter", 1));
            Assert.Equal("Very high", Convert("AmbientStrengthConverter", 4));
            Assert.Equal("Very soft", Convert("AmbientToneConverter", 0));

            var title = (ControlTheme)Application.Current.FindResource("BoldTitleTextBlockStyle")!;
            Assert.Equal(typeof(TextBlock), title.TargetType);
            Assert.NotNull(title.BasedOn);
            Assert.Equal(FluentIcons.Common.Symbol.Edit, ((SymbolIconSource)Application.Current.FindResource("EditIcon")!).Symbol);
            Assert.IsType<Bitmap>(Application.Current.FindResource("RightProConnected"));
        }

        [AvaloniaFact]
        public void CreateResourceDictionaryGivesANewFilledDictionaryEachCall() {
            var context = new XamlContext(Application.Current!);
            var first = ResourceDictionaryFactory.CreateResourceDictionary(context);
            var second = ResourceDictionaryFactory.CreateResourceDictionary(context);
            // Both calls share one context, yet each must return a separate instance with the same
            // keys.
            Assert.NotSame(first, second);
            Assert.Equal(first.Keys, second.Keys);
            Assert.Equal(new Thickness(20, 0, 20, 20), second["AppPageMargin"]);
        }

        [AvaloniaFact]
        public void AppNavigationHasAFixedPaneAndIconOverLabelItems() {
            TestApp.Open();
            var navigation = TestApp.Navigation;
            // The pane stays open at 72 wide with no toggle, and the single item presenter fills
            // that width.
            Assert.Equal(72, navigation.OpenPaneLength);
            Assert.True(navigation.IsPaneOpen);
            Assert.False(navigation.IsPaneToggleButtonVisible);
            var presenter = navigation.GetVisualDescendants().OfType<FluentAvalonia.UI.Controls.Primitives.FANavigationViewItemPresenter>().Single();
            Assert.Equal(72, presenter.Bounds.Width);
            var stack = presenter.GetVisualDescendants().OfType<StackPanel>().Single();
            Assert.Equal(new[] { "Icon", "ContentPresenter" }, stack.Children.Select(part => part.Name));
            Assert.False(stack.Children[1].IsVisible); // the selected item shows only its icon
        }

        [AvaloniaFact]
        public void SettingsGroupsCloseTheirOutlineAsItemsComeAndGo() {
            // With a Buds Pro stub the first switch item rounds its top corners and the sixth its
            // bottom ones.
            TestApp.Open(new BudsStub(Models.BudsPro, true));
            var options = Enumerable.Range(0, 6).Select(TestApp.Item<SettingsSwitchItem>).ToArray();
            Assert.Equal(new CornerRadius(4, 4, 0, 0), RootRadius(options[0]));
            Assert.Equal(new CornerRadius(0, 0, 4, 4), RootRadius(options[5]));

            // The same controls are checked after each Open, so the group must restyle them: for
            // Buds Live the fifth item becomes Last and the sixth loses it.
            TestApp.Open(new BudsStub(Models.BudsLive, true));
            Assert.Contains("Last", options[4].Classes);
            Assert.DoesNotContain("Last", options[5].Classes);

            // With no earbuds the first item is marked SingleItem and rounds all four corners.
            TestApp.Open();
            Assert.Contains("SingleItem", options[0].Classes);
            Assert.Equal(new CornerRadius(4), RootRadius(options[0]));
        }

        [AvaloniaFact]
        public void CardsAndGroupBoxesGetTheirLookAndDefaultOverridesApply() {
            // These bare controls get their look from the Card and GroupBox classes through
            // application styles.
            var card = new Border { Classes = { "Card" } };
            var groupBox = new HeaderedContentControl { Classes = { "GroupBox" }, Header = "Header", Content = "Content" };
            var window = new Window { Content = new StackPanel { Children = { card, groupBox } } };
            window.Show();
            Assert.Equal(new Thickness(1), card.BorderThickness);
            Assert.Equal(Application.Current!.FindResource("ControlCornerRadius"), card.CornerRadius);
            var header = groupBox.GetVisualDescendants().OfType<ContentPresenter>().First();
            Assert.Equal(FontWeight.Bold, header.FontWeight);
            Assert.Equal("Header", header.Content);
            Assert.Contains("Card", groupBox.GetVisualDescendants().OfType<Border>().First().Classes);

            // Compared as boxed doubles, so an integer resource would not match.
            Assert.Equal(0.0, Application.Current.FindResource("SettingsSubtitleTextSpacing"));
            Assert.Equal(2.0, Application.Current.FindResource("StatusUnitTextSpacing"));
        }
    }
}
