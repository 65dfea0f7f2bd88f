/*
 * Exposes five earbud options as bindable booleans that read and write through the shared
 * BudsManager, refreshing every binding whenever the manager reports a change.
 */
using System.ComponentModel;
using GalaxyBudsClient.Model.Constants;
using GalaxyBudsClient.Platform;

namespace GalaxyBudsClient.Interface.ViewModels.Pages {
    /// <summary>
    /// The earbuds' options on the Advanced page: each shows the earbuds' state and sends a change.
    /// </summary>
    public class AdvancedPageViewModel : INotifyPropertyChanged {
        private static readonly BudsManager Buds = BudsManager.Instance;

        public event PropertyChangedEventHandler? PropertyChanged;

        public AdvancedPageViewModel() {
            // An empty name tells bindings that every property may have changed.
            Buds.Changed += (_, _) => PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(string.Empty));
        }

        /// <summary>
        /// Setting the value already held does nothing, because SetOption returns early. Any other
        /// value is stored, sent over the link and raises Changed, which returns here as a refresh
        /// of all properties.
        /// </summary>
        public bool IsSeamlessConnectionEnabled {
            get => Buds.GetOption(Features.SeamlessConnection);
            set => Buds.SetOption(Features.SeamlessConnection, value);
        }

        public bool IsAmbientPassthroughEnabled {
            get => Buds.GetOption(Features.AmbientPassthrough);
            set => Buds.SetOption(Features.AmbientPassthrough, value);
        }

        public bool IsSidetoneEnabled {
            // Note that this property maps to AmbientSidetone, and IsExtraClearCallEnabled below
            // maps to ExtraClearCallSound.
            get => Buds.GetOption(Features.AmbientSidetone);
            set => Buds.SetOption(Features.AmbientSidetone, value);
        }

        public bool IsCallPathControlEnabled {
            get => Buds.GetOption(Features.CallPathControl);
            set => Buds.SetOption(Features.CallPathControl, value);
        }

        public bool IsExtraClearCallEnabled {
            get => Buds.GetOption(Features.ExtraClearCallSound);
            set => Buds.SetOption(Features.ExtraClearCallSound, value);
        }
    }
}
