using Avalonia;
using Avalonia.Controls;
using Avalonia.Xaml.Interactivity;
using GalaxyBudsClient.Model.Constants;
using GalaxyBudsClient.Platform;

namespace GalaxyBudsClient.Interface.MarkupExtensions {
    /// <summary>
    /// Updates its control from the earbuds' state while the control is shown.
    /// </summary>
    public abstract class DeviceStateBehavior : Behavior<Control> {
        protected override void OnAttachedToVisualTree() {
            BudsManager.Instance.Changed += OnChanged;
            OnChanged(null, System.EventArgs.Empty);
        }

        protected override void OnDetachedFromVisualTree() => BudsManager.Instance.Changed -= OnChanged;

        private void OnChanged(object? sender, System.EventArgs e) {
            if (AssociatedObject != null)
                Update(AssociatedObject, BudsManager.Instance);
        }

        protected abstract void Update(Control control, BudsManager buds);
    }

    /// <summary>
    /// Disables its control while the earbuds aren't connected.
    /// </summary>
    public class RequiresConnectedDeviceBehavior : DeviceStateBehavior {
        protected override void Update(Control control, BudsManager buds) => control.IsEnabled = buds.IsConnected;
    }

    /// <summary>
    /// Hides its control unless the paired model supports the feature.
    /// </summary>
    public class RequiresFeatureBehavior : DeviceStateBehavior {
        public static readonly StyledProperty<Features> FeatureProperty =
            AvaloniaProperty.Register<RequiresFeatureBehavior, Features>(nameof(Feature));

        public Features Feature {
            get => GetValue(FeatureProperty);
            set => SetValue(FeatureProperty, value);
        }

        protected override void Update(Control control, BudsManager buds) => control.IsVisible = buds.Supports(Feature);
    }
}
