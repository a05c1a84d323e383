// The Android device's screen (nothing is drawn here): the window, the Shell and each page shown get
// a handler that carries the app's MauiContext, so Shell builds its pages through DI with their
// lifecycle events, animations run on the UI thread, and alerts are answered. Each page shown and
// each alert goes on the screen log.
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Maui.Animations;
using Microsoft.Maui.Controls.Internals;
using Microsoft.Maui.Handlers;

namespace Android.App;

static class Screen
{
    static IMauiContext? context;
    static Page? shownPage;

    /// <summary>The MauiContext of the activity's window, over the app's services.</summary>
    public static IMauiContext CreateContext(IServiceProvider services) => context = new MauiContext(new DeviceServices(services));

    /// <summary>Puts the window on the screen with the page it holds.</summary>
    public static void Show(Microsoft.Maui.Controls.Window window)
    {
        Attach(window);
        ((IWindow)window).Created();
        ((IWindow)window).Activated();
        ((IWindow)window).Resumed();
        if (window.Page is Shell shell)
        {
            Attach(shell);
            // Without a platform Shell raises no Navigated event; its state change says the same.
            shell.PropertyChanged += (_, e) =>
            {
                if (e.PropertyName == nameof(Shell.CurrentState))
                    AndroidDevice.Post(() => ShowCurrent(shell));
            };
            ShowCurrent(shell);
        }
        else if (window.Page is not null)
            Shown(window.Page);
    }

    /// <summary>Gives an element a handler with the window's MauiContext, if it has none.</summary>
    public static void Attach(Element element)
    {
        if (element.Handler is not null || context is null)
            return;
        IElementHandler handler = element is IWindow ? new DeviceWindowHandler() : new DeviceViewHandler();
        handler.SetMauiContext(context);
        element.Handler = handler;
    }

    static void ShowCurrent(Shell shell)
    {
        var content = (shell.CurrentItem?.CurrentItem?.CurrentItem as IShellContentController)?.GetOrCreateContent() as Page;
        if ((shell.CurrentPage ?? content) is Page page)
            Shown(page);
    }

    static void Shown(Page page)
    {
        Attach(page);
        if (page == shownPage)
            return;
        shownPage = page;
        Console.WriteLine($"[page] {page.GetType().Name}");
    }

    static async Task<bool> Alert(Page page, AlertArguments alert)
    {
        var buttons = new[] { alert.Accept, alert.Cancel }.Where(b => b is not null).Cast<string>().ToArray();
        Console.WriteLine($"[alert] {alert.Title}: {alert.Message} [{string.Join(" / ", buttons)}]");
        var answer = await AndroidDevice.AnswerFor(buttons);
        Console.WriteLine($"[alert] answered {answer}");
        bool accepted = alert.Accept is not null && answer == alert.Accept;
        alert.SetResult(accepted);
        return accepted;
    }

    static async Task<string> ActionSheet(Page page, ActionSheetArguments sheet)
    {
        var buttons = sheet.Buttons.Concat(new[] { sheet.Cancel, sheet.Destruction }).Where(b => b is not null).Cast<string>().ToArray();
        Console.WriteLine($"[actionsheet] {sheet.Title} [{string.Join(" / ", buttons)}]");
        var answer = await AndroidDevice.AnswerFor(buttons);
        Console.WriteLine($"[actionsheet] answered {answer}");
        sheet.SetResult(answer);
        return answer;
    }

    sealed class DeviceWindowHandler() : ElementHandler<IWindow, object>(ElementHandler.ElementMapper)
    {
        protected override object CreatePlatformElement() => new();
    }

    sealed class DeviceViewHandler() : ViewHandler<IView, object>(ViewHandler.ViewMapper)
    {
        protected override object CreatePlatformView() => new();
    }

    /// <summary>The app's services, plus what the device's screen adds: animations and alerts.</summary>
    sealed class DeviceServices(IServiceProvider app) : IServiceProvider, IKeyedServiceProvider
    {
        readonly IAnimationManager animations = new AnimationManager(new UiTicker());

        public object? GetService(Type serviceType)
            => serviceType == typeof(IAnimationManager) ? animations : app.GetService(serviceType);

        public object? GetKeyedService(Type serviceType, object? serviceKey) => serviceKey switch
        {
            "Microsoft.Maui.Controls.DisplayAlert" when serviceType == typeof(Func<Page, AlertArguments, Task<bool>>) => (Func<Page, AlertArguments, Task<bool>>)Alert,
            "Microsoft.Maui.Controls.DisplayActionSheet" when serviceType == typeof(Func<Page, ActionSheetArguments, Task<string>>) => (Func<Page, ActionSheetArguments, Task<string>>)ActionSheet,
            _ => (app as IKeyedServiceProvider)?.GetKeyedService(serviceType, serviceKey),
        };

        public object GetRequiredKeyedService(Type serviceType, object? serviceKey)
            => GetKeyedService(serviceType, serviceKey) ?? throw new InvalidOperationException($"No service for {serviceType} '{serviceKey}'.");
    }

    /// <summary>Animation frames, about 60 a second, on the UI thread.</summary>
    sealed class UiTicker : Ticker
    {
        Timer? timer;

        public override bool IsRunning => timer is not null;

        public override void Start()
        {
            timer ??= new Timer(_ => AndroidDevice.Post(() => { if (IsRunning) Fire?.Invoke(); }), null, 0, 1000 / MaxFps);
        }

        public override void Stop()
        {
            timer?.Dispose();
            timer = null;
        }
    }
}
