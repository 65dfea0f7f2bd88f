/*
 * Describes the two earbud models with a display name and the features each supports, both taken
 * from one table.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace GalaxyBudsClient.Model.Constants {
    public enum Features {
        SeamlessConnection,
        AmbientPassthrough,
        AmbientSidetone,
        CallPathControl,
        ExtraClearCallSound,
        BixbyWakeup,
        GearFitTest,
        Rename
    }

    public enum Models {
        BudsLive,
        BudsPro
    }

    public static class ModelsExtensions {
        /// <summary>
        /// Buds Pro lists every Features value through Enum.GetValues, so a feature added to the
        /// enum is supported by it. Buds Live names four features.
        /// </summary>
        private static readonly Dictionary<Models, (string Name, Features[] Features)> Info = new() {
            [Models.BudsLive] = ("Buds Live", [Features.SeamlessConnection, Features.CallPathControl, Features.BixbyWakeup, Features.Rename]),
            [Models.BudsPro] = ("Buds Pro", Enum.GetValues<Features>())
        };

        public static string DisplayName(this Models model) => Info[model].Name;

        /// <summary>
        /// Searches at most eight features. A model absent from the table throws
        /// KeyNotFoundException.
        /// </summary>
        public static bool Supports(this Models model, Features feature) => Info[model].Features.Contains(feature);
    }
}
