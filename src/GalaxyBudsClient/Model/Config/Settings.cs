/*
 * Keeps one settings object for the process, loaded from settings.json under the user's
 * application data folder. The whole object is written back as JSON each time it reports a change.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Text.Json;

namespace GalaxyBudsClient.Model.Config {
    /// <summary>
    /// The app's settings, read at start from the user's config folder and written on each change.
    /// </summary>
    public static class Settings {
        /// <summary>
        /// DoNotVerify returns the folder path even when the folder does not exist yet.
        /// </summary>
        public static readonly string FilePath = Path.Combine(
            Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData, Environment.SpecialFolderOption.DoNotVerify),
            "GalaxyBudsClient", "settings.json");

        public static SettingsData Data { get; } = Load();

        static Settings() {
            Data.PropertyChanged += (_, _) => {
                // Creating the folder on every save is harmless when it exists and needed on the
                // first save.
                Directory.CreateDirectory(Path.GetDirectoryName(FilePath)!);
                File.WriteAllText(FilePath, JsonSerializer.Serialize(Data));
            };
        }

        /// <summary>
        /// Reads the file anew on each call. A missing file or a JSON null gives defaults, while
        /// malformed JSON throws.
        /// </summary>
        public static SettingsData Load() =>
            File.Exists(FilePath) ? JsonSerializer.Deserialize<SettingsData>(File.ReadAllText(FilePath)) ?? new() : new();
    }

    public class SettingsData : INotifyPropertyChanged {
        private bool _resumePlaybackOnSensor;

        public event PropertyChangedEventHandler? PropertyChanged;

        public bool ResumePlaybackOnSensor {
            get => _resumePlaybackOnSensor;
            set {
                // An equal value returns before the event, so no file is written.
                if (_resumePlaybackOnSensor == value)
                    return;
                _resumePlaybackOnSensor = value;
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(ResumePlaybackOnSensor)));
            }
        }
    }
}
