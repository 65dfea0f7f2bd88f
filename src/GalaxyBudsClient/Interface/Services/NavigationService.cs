using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Avalonia.Controls;
using GalaxyBudsClient.Interface.MarkupExtensions;
using GalaxyBudsClient.Interface.Pages;

namespace GalaxyBudsClient.Interface.Services {
    public record PathItem(string Key, string Title) {
        public override string ToString() => Title;
    }

    /// <summary>
    /// Shows pages by key and keeps the path of pages that led to the current one.
    /// </summary>
    public class NavigationService {
        public static NavigationService Instance { get; } = new();

        private readonly Dictionary<string, (string TitleKey, Func<string, Control> Create)> _registry = new();
        private readonly Dictionary<string, Control> _pages = new();

        public ObservableCollection<PathItem> Path { get; } = [];
        public event EventHandler<Control>? Navigated;

        private NavigationService() {
            Register("Advanced", "mainpage_advanced", _ => new AdvancedPage());
            Register("Hotkey", "adv_hotkey", titleKey => new TitledPage(titleKey));
            Register("BixbyRemap", "adv_bixby_remap", titleKey => new TitledPage(titleKey));
            Register("FitTest", "mainpage_fit_test", titleKey => new TitledPage(titleKey));
            Register("Rename", "rename", titleKey => new TitledPage(titleKey));
        }

        private void Register(string key, string titleKey, Func<string, Control> create) => _registry[key] = (titleKey, create);

        /// <summary>
        /// A key already on the path cuts the path back to it; any other key is added to its end.
        /// Keys with no page are ignored.
        /// </summary>
        public void Navigate(string? key) {
            if (key is null || !_registry.TryGetValue(key, out var entry))
                return;
            var index = Path.ToList().FindIndex(item => item.Key == key);
            if (index < 0)
                Path.Add(new PathItem(key, TranslateExtension.Translate(entry.TitleKey)));
            else
                while (Path.Count > index + 1)
                    Path.RemoveAt(Path.Count - 1);
            if (!_pages.TryGetValue(key, out var page))
                _pages[key] = page = entry.Create(entry.TitleKey);
            Navigated?.Invoke(this, page);
        }
    }
}
