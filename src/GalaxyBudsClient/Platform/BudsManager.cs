using System;
using System.Collections.Generic;
using GalaxyBudsClient.Model.Constants;

namespace GalaxyBudsClient.Platform {
    /// <summary>
    /// The Bluetooth link to a pair of earbuds.
    /// </summary>
    public interface IBudsLink {
        Models? Model { get; }
        bool IsConnected { get; }
        void Send(Features option, bool enabled);
    }

    /// <summary>
    /// Holds the paired earbuds and the on/off state of their options, and tells listeners when
    /// the earbuds or an option change.
    /// </summary>
    public class BudsManager {
        public static BudsManager Instance { get; } = new();

        private readonly Dictionary<Features, bool> _options = new();
        private IBudsLink? _link;

        public event EventHandler? Changed;

        public Models? Model => _link?.Model;
        public bool IsConnected => _link?.IsConnected == true;

        public bool Supports(Features feature) => Model?.Supports(feature) == true;

        /// <summary>
        /// Takes the link to newly paired earbuds, or none; their options start off.
        /// </summary>
        public void Attach(IBudsLink? link) {
            _link = link;
            _options.Clear();
            Changed?.Invoke(this, EventArgs.Empty);
        }

        public bool GetOption(Features option) => _options.GetValueOrDefault(option);

        public void SetOption(Features option, bool enabled) {
            if (GetOption(option) == enabled)
                return;
            _options[option] = enabled;
            _link?.Send(option, enabled);
            Changed?.Invoke(this, EventArgs.Empty);
        }
    }
}
