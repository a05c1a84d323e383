// Stand-in for CommunityToolkit.Maui's popup (the API before v12) and the keyboard helpers (not
// served by any registry here). A shown popup is attached to its page and written on the screen log.
using CommunityToolkit.Maui.Views;

namespace CommunityToolkit.Maui.Views
{
    public class Popup : ContentView
    {
        public static readonly BindableProperty ColorProperty = BindableProperty.Create(nameof(Color), typeof(Color), typeof(Popup), Colors.White);
        public static readonly BindableProperty CanBeDismissedByTappingOutsideOfPopupProperty = BindableProperty.Create(nameof(CanBeDismissedByTappingOutsideOfPopup), typeof(bool), typeof(Popup), true);

        public Color Color
        {
            get => (Color)GetValue(ColorProperty);
            set => SetValue(ColorProperty, value);
        }

        public bool CanBeDismissedByTappingOutsideOfPopup
        {
            get => (bool)GetValue(CanBeDismissedByTappingOutsideOfPopupProperty);
            set => SetValue(CanBeDismissedByTappingOutsideOfPopupProperty, value);
        }

        /// <summary>The page the popup is shown on, null once it is closed.</summary>
        public Page? Host { get; internal set; }

        public object? Result { get; private set; }

        public void Close(object? result = null)
        {
            if (Host is null)
                return;
            Result = result;
            Host = null;
            Parent = null;
            Console.WriteLine($"[popup] {GetType().Name} closed");
        }
    }

    public static class PopupExtensions
    {
        public static void ShowPopup<TPopup>(this Page page, TPopup popup) where TPopup : Popup
        {
            popup.Host = page;
            popup.Parent = page;
            Console.WriteLine($"[popup] {popup.GetType().Name} shown");
        }
    }
}

namespace CommunityToolkit.Maui.Core.Platform
{
    /// <summary>This device has no soft keyboard.</summary>
    public static class KeyboardExtensions
    {
        public static bool IsSoftKeyboardShowing(this ITextInput textInput) => false;

        public static Task<bool> HideKeyboardAsync(this ITextInput textInput, CancellationToken token) => Task.FromResult(false);
    }
}
