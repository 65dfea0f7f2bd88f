/*
 * Builds three control templates and one control theme in code. The AppNav presenter template
 * registers its named parts in the name scope taken from the service provider, so the templated
 * control can find them by name. It then layers a hidden selection bar under a stack with the icon
 * above the label. The SettingsGroup theme puts an items presenter inside a Card border. The
 * GroupBox template puts a bold header presenter above a padded Card that holds the content.
 */
using System;
using Avalonia;
using Avalonia.Controls;
using Avalonia.Controls.Presenters;
using Avalonia.Controls.Primitives;
using Avalonia.Controls.Templates;
using Avalonia.Data;
using Avalonia.Layout;
using Avalonia.Markup.Xaml.MarkupExtensions;
using Avalonia.Media;
using Avalonia.Styling;
using GalaxyBudsClient.Interface.Controls;

namespace CompiledAvaloniaXaml
{
    /// <summary>
    /// The template of an AppNav item's presenter: its icon above its label.
    /// </summary>
    public static class ControlTemplateClosure
    {
        public static object Build(IServiceProvider serviceProvider)
        {
            // A provider without an INameScope yields null here, and the failure surfaces at the
            // first Register call below.
            var nameScope = (INameScope)serviceProvider.GetService(typeof(INameScope))!;
            // Binds to the presenter's TemplateSettings.Icon through the templated parent, so the
            // shown icon follows the item's icon.
            var icon = new ContentPresenter
            {
                Name = "Icon",
                Height = 24,
                HorizontalAlignment = HorizontalAlignment.Center,
                [!ContentPresenter.ContentProperty] = new Binding("TemplateSettings.Icon") { RelativeSource = new RelativeSource(RelativeSourceMode.TemplatedParent) }
            };
            // The template binding forwards the item's own Content into this presenter, centred
            // under the icon.
            var label = new ContentPresenter
            {
                Name = "ContentPresenter",
                FontSize = 12,
                HorizontalAlignment = HorizontalAlignment.Center,
                [!ContentPresenter.ContentProperty] = new TemplateBinding(ContentControl.ContentProperty)
            };
            // The navigation view animates the selection through this part and waits until it exists.
            var selectionIndicator = new Border
            {
                Name = "SelectionIndicator",
                Width = 3,
                Height = 16,
                CornerRadius = new CornerRadius(2),
                HorizontalAlignment = HorizontalAlignment.Left,
                Opacity = 0,
                [!Border.BackgroundProperty] = new DynamicResourceExtension("NavigationViewSelectionIndicatorForeground")
            };
            // Registering these names is what lets the templated control look up its parts. Each
            // name must stay unique within one template instance.
            nameScope.Register(icon.Name, icon);
            nameScope.Register(label.Name, label);
            nameScope.Register(selectionIndicator.Name, selectionIndicator);
            // The Panel lets the left-aligned 3 by 16 indicator share the area of the centred
            // stack instead of taking width from it. The outer border takes its background and
            // corner radius from the templated control.
            return new Border
            {
                [!Border.BackgroundProperty] = new TemplateBinding(TemplatedControl.BackgroundProperty),
                [!Border.CornerRadiusProperty] = new TemplateBinding(TemplatedControl.CornerRadiusProperty),
                Child = new Panel
                {
                    Children =
                    {
                        selectionIndicator,
                        new StackPanel { Spacing = 4, VerticalAlignment = VerticalAlignment.Center, Children = { icon, label } }
                    }
                }
            };
        }
    }

    /// <summary>
    /// The theme of SettingsGroup: one card that stacks its items.
    /// </summary>
    public static class SettingsGroupResourceClosure
    {
        /// <summary>
        /// The template ignores its arguments, and each use builds a new Border and ItemsPresenter.
        /// </summary>
        public static object Build(IServiceProvider serviceProvider) => new ControlTheme(typeof(SettingsGroup))
        {
            Setters =
            {
                new Setter(TemplatedControl.TemplateProperty, new FuncControlTemplate<SettingsGroup>((_, _) =>
                    new Border { Classes = { "Card" }, Child = new ItemsPresenter() }))
            }
        };
    }

    /// <summary>
    /// The template of a GroupBox: its header as a bold title over a card around its content.
    /// </summary>
    public static class GroupBoxTemplateClosure
    {
        /// <summary>
        /// Eight pixels separate the header from the card. The content presenter inside the card
        /// sits within 12 pixels of padding.
        /// </summary>
        public static object Build(IServiceProvider serviceProvider) => new StackPanel
        {
            Spacing = 8,
            Children =
            {
                new ContentPresenter
                {
                    // Shows the templated control's Header in bold.
                    Name = "PART_HeaderPresenter",
                    FontWeight = FontWeight.Bold,
                    [!ContentPresenter.ContentProperty] = new TemplateBinding(HeaderedContentControl.HeaderProperty)
                },
                new Border
                {
                    Classes = { "Card" },
                    Padding = new Thickness(12),
                    Child = new ContentPresenter
                    {
                        Name = "PART_ContentPresenter",
                        [!ContentPresenter.ContentProperty] = new TemplateBinding(ContentControl.ContentProperty)
                    }
                }
            }
        };
    }
}
