// Stand-in for The49.Maui.BottomSheet (not served by any registry here). Showing a sheet attaches it
// to the page on top and writes it on the device's screen log; dismissing it detaches it.
using Microsoft.Maui.Handlers;

[assembly: XmlnsDefinition("https://schemas.the49.com/dotnet/2023/maui", "The49.Maui.BottomSheet")]

namespace The49.Maui.BottomSheet;

public abstract class Detent : BindableObject
{
    public static readonly BindableProperty IsEnabledProperty = BindableProperty.Create(nameof(IsEnabled), typeof(bool), typeof(Detent), true);

    public bool IsEnabled { get => (bool)GetValue(IsEnabledProperty); set => SetValue(IsEnabledProperty, value); }
}

/// <summary>A stop at the height of the sheet's content.</summary>
public class ContentDetent : Detent
{
}

/// <summary>A stop at a fixed height.</summary>
public class HeightDetent : Detent
{
    public static readonly BindableProperty HeightProperty = BindableProperty.Create(nameof(Height), typeof(double), typeof(HeightDetent), 0d);

    public double Height { get => (double)GetValue(HeightProperty); set => SetValue(HeightProperty, value); }
}

public class BottomSheet : ContentView
{
    public static readonly BindableProperty IsCancelableProperty = BindableProperty.Create(nameof(IsCancelable), typeof(bool), typeof(BottomSheet), true);
    public static readonly BindableProperty CornerRadiusProperty = BindableProperty.Create(nameof(CornerRadius), typeof(double), typeof(BottomSheet), 0d);

    public bool IsCancelable { get => (bool)GetValue(IsCancelableProperty); set => SetValue(IsCancelableProperty, value); }
    public double CornerRadius { get => (double)GetValue(CornerRadiusProperty); set => SetValue(CornerRadiusProperty, value); }
    public IList<Detent> Detents { get; } = new List<Detent>();

    /// <summary>True from ShowAsync until DismissAsync.</summary>
    public bool IsShowing { get; private set; }

    /// <summary>The sheet slides in on the UI thread's next turn, over the page then on the screen.</summary>
    public Task ShowAsync(bool animated = true)
    {
        var shown = new TaskCompletionSource(TaskCreationOptions.RunContinuationsAsynchronously);
        Dispatcher.Dispatch(() =>
        {
            var window = Application.Current?.Windows.FirstOrDefault();
            var page = window?.Page is Shell shell ? shell.CurrentPage : window?.Page;
            if (Parent is null && page is not null)
                Parent = page;
            IsShowing = true;
            Console.WriteLine($"[sheet] {GetType().Name} shown");
            shown.SetResult();
        });
        return shown.Task;
    }

    public Task DismissAsync(bool animated = true)
    {
        if (IsShowing)
        {
            IsShowing = false;
            Parent = null;
            Console.WriteLine($"[sheet] {GetType().Name} dismissed");
        }
        return Task.CompletedTask;
    }
}

/// <summary>The sheet's handler; it draws nothing on this device.</summary>
public class BottomSheetHandler : ContentViewHandler
{
}

public static class MauiAppBuilderExtensions
{
    public static MauiAppBuilder UseBottomSheet(this MauiAppBuilder builder)
        => builder.ConfigureMauiHandlers(handlers => handlers.AddHandler<BottomSheet, BottomSheetHandler>());
}
