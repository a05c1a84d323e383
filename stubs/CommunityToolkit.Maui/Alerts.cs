// Stand-in for CommunityToolkit.Maui's toast and snackbar (not served by any registry here). Showing
// one writes it on the device's screen log (standard output) and completes at once.
using CommunityToolkit.Maui.Core;

namespace CommunityToolkit.Maui.Core
{
    public enum ToastDuration { Short, Long }

    public interface IToast
    {
        Task Show(CancellationToken token = default);
    }

    public interface ISnackbar
    {
        Task Show(CancellationToken token = default);
    }

    public class SnackbarOptions
    {
        public Color BackgroundColor { get; set; } = Colors.LightGray;
        public Color TextColor { get; set; } = Colors.Black;
        public Color ActionButtonTextColor { get; set; } = Colors.Black;
        public CornerRadius CornerRadius { get; set; }
        public Microsoft.Maui.Font Font { get; set; }
        public Microsoft.Maui.Font ActionButtonFont { get; set; }
        public double CharacterSpacing { get; set; }
    }
}

namespace CommunityToolkit.Maui.Alerts
{
    public class Toast : IToast
    {
        public string Text { get; private init; } = string.Empty;

        /// <summary>Duration and text size only change how long and how large it is drawn.</summary>
        public static IToast Make(string message, ToastDuration duration = ToastDuration.Short, double textSize = 14)
            => new Toast { Text = message };

        public Task Show(CancellationToken token = default)
        {
            Console.WriteLine($"[toast] {Text}");
            return Task.CompletedTask;
        }
    }

    public class Snackbar : ISnackbar
    {
        public string Text { get; private init; } = string.Empty;
        public string ActionButtonText { get; private init; } = "OK";

        /// <summary>Nobody taps the action on this device; duration and looks only change the drawing.</summary>
        public static ISnackbar Make(string message, Action? action = null, string actionButtonText = "OK", TimeSpan? duration = null, SnackbarOptions? visualOptions = null, IView? anchor = null)
            => new Snackbar { Text = message, ActionButtonText = actionButtonText };

        public Task Show(CancellationToken token = default)
        {
            Console.WriteLine($"[snackbar] {Text} [{ActionButtonText}]");
            return Task.CompletedTask;
        }
    }
}
