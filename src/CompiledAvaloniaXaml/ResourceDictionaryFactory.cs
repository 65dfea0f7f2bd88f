/*
 * Builds the application's shared Avalonia resources and styles: one resource dictionary of
 * converters, credit strings, layout constants, a text style and icons, one app-wide style set,
 * and two override style sets that give the same spacing keys different values. Each Create method
 * makes an empty container and hands it to the matching Populate method, so a caller can either
 * take a new object or fill one it already holds. Converters, the text style and the icons are
 * registered with AddDeferred, so their builders in ResourceEntryClosure run only when the key is
 * first looked up.
 */
using System;
using Avalonia;
using Avalonia.Controls;
using Avalonia.Controls.Presenters;
using Avalonia.Controls.Primitives;
using Avalonia.Controls.Templates;
using Avalonia.Layout;
using Avalonia.Markup.Xaml.MarkupExtensions;
using Avalonia.Media;
using Avalonia.Styling;
using FluentAvalonia.UI.Controls;

namespace CompiledAvaloniaXaml
{
    public partial class ResourceDictionaryFactory
    {
        /// <summary>
        /// Wraps PopulateResourceDictionary around a new dictionary, passing serviceProvider
        /// straight through.
        /// </summary>
        public static ResourceDictionary CreateResourceDictionary(IServiceProvider serviceProvider)
        {
            var resourceDictionary = new ResourceDictionary();
            PopulateResourceDictionary(serviceProvider, resourceDictionary);
            return resourceDictionary;
        }

        public static void PopulateResourceDictionary(IServiceProvider serviceProvider, ResourceDictionary dict)
        {
            // A deferred entry stores only the builder delegate, so a converter or icon that no
            // view requests is never created.
            dict.AddDeferred("EnumDescriptionConverter", ResourceEntryClosure.BuildEnumDescriptionConverter);
            dict.AddDeferred("ModelNameConverter", ResourceEntryClosure.BuildModelNameConverter);
            dict.AddDeferred("ColorUintConverter", ResourceEntryClosure.BuildColorUintConverter);
            dict.AddDeferred("EqPresetConverter", ResourceEntryClosure.BuildEqPresetConverter);
            dict.AddDeferred("StereoBalanceConverter", ResourceEntryClosure.BuildStereoBalanceConverter);
            dict.AddDeferred("AmbientCustomStrengthConverter", ResourceEntryClosure.BuildAmbientCustomStrengthConverter);
            dict.AddDeferred("AmbientStrengthConverter", ResourceEntryClosure.BuildAmbientStrengthConverter);
            dict.AddDeferred("AmbientToneConverter", ResourceEntryClosure.BuildAmbientToneConverter);
            // Credit lists are kept as single strings with entries separated by semicolons.
            dict.Add("TranslatorCreditsString", "@linguist01; @linguist02; @linguist03; Sample Person; @linguist05; @linguist06; @linguist07; @linguist08; @linguist09; @linguist10; @linguist11; @linguist12; @linguist13; @linguist14; @linguist15; @linguist16; @linguist17; @linguist18; @linguist19; @linguist20; @linguist21; @linguist22; @linguist23; @linguist24");
            dict.Add("ContributorCreditsString", "@coder01; @coder02; @linguist02; @coder03; @coder04");
            // Thickness takes left, top, right, bottom, so pages get 20 on the sides and bottom
            // and nothing on top.
            dict.Add("AppPageMargin", new Thickness(20.00, 0.00, 20.00, 20.00));
            // Pads the chevron by 4 on the left, top and right, with no bottom padding.
            dict.Add("BreadcrumbBarChevronPadding", new Thickness(4.00, 4.00, 4.00, 0.00));
            dict.Add("BreadcrumbBarItemFontWeight", FontWeight.Bold);
            // Item text at 24 is larger than the chevron at 16, both as doubles in
            // device-independent units.
            dict.Add("BreadcrumbBarItemThemeFontSize", 24.00);
            dict.Add("BreadcrumbBarChevronFontSize", 16.00);
            dict.AddDeferred("BoldTitleTextBlockStyle", ResourceEntryClosure.BuildBoldTitleTextBlockStyle);
            dict.AddDeferred("IconPlaceholder", ResourceEntryClosure.BuildIconPlaceholder);
            dict.AddDeferred("InstallIcon", ResourceEntryClosure.BuildInstallIcon);
            dict.AddDeferred("OpenIcon", ResourceEntryClosure.BuildOpenIcon);
            dict.AddDeferred("ReloadIcon", ResourceEntryClosure.BuildReloadIcon);
            dict.AddDeferred("NewIcon", ResourceEntryClosure.BuildNewIcon);
            dict.AddDeferred("EditIcon", ResourceEntryClosure.BuildEditIcon);
            dict.AddDeferred("LinkMultipleIcon", ResourceEntryClosure.BuildLinkMultipleIcon);
            dict.AddDeferred("CheckmarkSquareIcon", ResourceEntryClosure.BuildCheckmarkSquareIcon);
            dict.AddDeferred("LeftBeanConnected", ResourceEntryClosure.BuildLeftBeanConnected);
            dict.AddDeferred("RightBeanConnected", ResourceEntryClosure.BuildRightBeanConnected);
            dict.AddDeferred("LeftProConnected", ResourceEntryClosure.BuildLeftProConnected);
            dict.AddDeferred("RightProConnected", ResourceEntryClosure.BuildRightProConnected);
        }

        /// <summary>
        /// The two style sets for the navigation view and settings groups go in first, then the
        /// Card and GroupBox styles, in the order the collection will hold them.
        /// </summary>
        public static void PopulateAppStyles(IServiceProvider serviceProvider, Styles styles)
        {
            styles.Add(CreateNavigationViewStyles(serviceProvider));
            styles.Add(CreateSettingsGroupStyles(serviceProvider));

            // Applies only to Border elements carrying the Card class; each
            // DynamicResourceExtension resolves its key from the current theme resources rather
            // than a fixed value.
            var cardStyle = new Style(x => x.OfType<Border>().Class("Card"));
            cardStyle.Setters.Add(new Setter(Border.BorderThicknessProperty, new Thickness(1.00, 1.00, 1.00, 1.00)));
            cardStyle.Setters.Add(new Setter(Border.CornerRadiusProperty, new DynamicResourceExtension("ControlCornerRadius")));
            cardStyle.Setters.Add(new Setter(Border.BorderBrushProperty, new DynamicResourceExtension("CardStrokeColorDefaultBrush")));
            cardStyle.Setters.Add(new Setter(Border.BackgroundProperty, new DynamicResourceExtension("CardBackgroundFillColorDefaultBrush")));
            styles.Add(cardStyle);

            var groupBoxStyle = new Style(x => x.OfType<HeaderedContentControl>().Class("GroupBox"));
            // FuncControlTemplate calls the lambda each time the template is applied, so every
            // GroupBox control gets its own tree from GroupBoxTemplateClosure.Build. The lambda
            // ignores both of its arguments and uses the captured serviceProvider.
            groupBoxStyle.Setters.Add(new Setter(TemplatedControl.TemplateProperty,
                new FuncControlTemplate((_, _) => (Control)GroupBoxTemplateClosure.Build(serviceProvider))));
            styles.Add(groupBoxStyle);
        }

        public static Styles CreateAppStyles(IServiceProvider serviceProvider)
        {
            var styles = new Styles();
            PopulateAppStyles(serviceProvider, styles);
            return styles;
        }

        public static void PopulateOsxOverrides(IServiceProvider serviceProvider, Styles styles)
        {
            // Assigning styles.Resources replaces any dictionary already set on the collection
            // rather than merging into it.
            var resourceDictionary = new ResourceDictionary();
            resourceDictionary.Add("SettingsSubtitleTextSpacing", 4.00);
            resourceDictionary.Add("StatusUnitTextSpacing", 6.00);
            styles.Resources = resourceDictionary;

            // The selector reaches into the SettingsExpanderItem template for the StackPanel named
            // HeaderRegion and sets its spacing to 6.
            var headerRegionStyle = new Style(x => x.OfType<SettingsExpanderItem>().Template().OfType<StackPanel>().Name("HeaderRegion"));
            headerRegionStyle.Setters.Add(new Setter(StackPanel.SpacingProperty, 6.00));
            styles.Add(headerRegionStyle);

            // Targets the ContentPresenter named ContentPresenter inside the FAComboBox template
            // and centers it vertically.
            var comboBoxContentStyle = new Style(x => x.OfType<FAComboBox>().Template().OfType<ContentPresenter>().Name("ContentPresenter"));
            comboBoxContentStyle.Setters.Add(new Setter(Layoutable.VerticalAlignmentProperty, VerticalAlignment.Center));
            styles.Add(comboBoxContentStyle);
        }

        public static Styles CreateOsxOverrides(IServiceProvider serviceProvider)
        {
            var styles = new Styles();
            PopulateOsxOverrides(serviceProvider, styles);
            return styles;
        }

        public static void PopulateDefaultOverrides(IServiceProvider serviceProvider, Styles styles)
        {
            // Uses the same two keys as the OSX overrides but smaller values, 0 and 2 instead of 4
            // and 6, and adds no template styles.
            var resourceDictionary = new ResourceDictionary();
            resourceDictionary.Add("SettingsSubtitleTextSpacing", 0.00);
            resourceDictionary.Add("StatusUnitTextSpacing", 2.00);
            styles.Resources = resourceDictionary;
        }

        public static Styles CreateDefaultOverrides(IServiceProvider serviceProvider)
        {
            var styles = new Styles();
            PopulateDefaultOverrides(serviceProvider, styles);
            return styles;
        }
    }
}
