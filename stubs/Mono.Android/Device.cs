// The Android device this stand-in plays (there is no Android device or emulator here): one UI
// thread with a queue, the screen log on standard output, the answers to alerts, and the start of
// an app's application and main activity.
using System.Collections.Concurrent;
using Android.Runtime;
using Microsoft.Maui.Dispatching;

namespace Android.App;

public static class AndroidDevice
{
    static readonly BlockingCollection<Action> queue = new();
    static readonly ConcurrentQueue<string> answers = new();
    static readonly List<string> screen = new();
    static Thread? uiThread;
    static TaskCompletionSource<string?>? pendingAnswer;

    /// <summary>The device's folder: app data in files/, cache in cache/.</summary>
    public static string Folder { get; private set; } = string.Empty;

    /// <summary>Lines shown on the screen so far, oldest first.</summary>
    public static IReadOnlyList<string> ScreenLog
    {
        get { lock (screen) return screen.ToList(); }
    }

    public static bool IsUiThread => Thread.CurrentThread == uiThread;

    internal static string PackageName { get; private set; } = string.Empty;
    internal static string AppName { get; private set; } = string.Empty;
    internal static string AppVersion { get; private set; } = "1.0";

    /// <summary>
    /// Switches the device on: the folder (GALVOZO_DEVICE_DIR, else a fixed folder in the home
    /// directory), the UI thread, the screen log and what MAUI takes from a device.
    /// </summary>
    public static void Start(string packageName, string appName, string appVersion, string? folder = null)
    {
        Folder = folder ?? Environment.GetEnvironmentVariable("GALVOZO_DEVICE_DIR")
            ?? Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".galvozo-device");
        PackageName = packageName;
        AppName = appName;
        AppVersion = appVersion;
        Directory.CreateDirectory(Folder);

        Essentials.Install();
    }

    /// <summary>Clears the app's storage (its data and cache folders), as Android's app settings do.</summary>
    public static void ClearAppData()
    {
        foreach (var name in new[] { "files", "cache" })
        {
            var folder = Path.Combine(Folder, name);
            if (Directory.Exists(folder))
                Directory.Delete(folder, recursive: true);
            Directory.CreateDirectory(folder);
        }
    }

    /// <summary>Queues work on the UI thread.</summary>
    public static void Post(Action action)
    {
        lock (queue)
        {
            if (uiThread is null)
            {
                Console.SetOut(new ScreenWriter(Console.Out));
                uiThread = new Thread(RunLoop) { IsBackground = true, Name = "UI" };
                uiThread.Start();
                Android.OS.MainLooper.Post = Post;
            }
        }
        queue.Add(action);
    }

    /// <summary>Runs work on the UI thread and waits for it (asynchronously).</summary>
    public static Task<T> RunOnUiThread<T>(Func<Task<T>> work)
    {
        var done = new TaskCompletionSource<T>(TaskCreationOptions.RunContinuationsAsynchronously);
        Post(async () =>
        {
            try { done.SetResult(await work()); }
            catch (Exception ex) { done.SetException(ex); }
        });
        return done.Task;
    }

    public static Task RunOnUiThread(Func<Task> work) => RunOnUiThread(async () => { await work(); return true; });

    public static Task RunOnUiThread(Action work) => RunOnUiThread(() => { work(); return Task.CompletedTask; });

    /// <summary>
    /// Does Android's part of an app start: creates the application and calls its OnCreate, after a
    /// boot delivers the boot broadcast to the app's receivers, then creates the main activity and
    /// calls its OnCreate, which creates the app's window.
    /// </summary>
    public static Task<TActivity> Launch<TApplication, TActivity>(bool afterBoot = false)
        where TApplication : Microsoft.Maui.MauiApplication
        where TActivity : Microsoft.Maui.MauiAppCompatActivity, new()
        => RunOnUiThread(() =>
        {
            var application = (TApplication)Activator.CreateInstance(typeof(TApplication), IntPtr.Zero, JniHandleOwnership.DoNotTransfer)!;
            application.OnCreate();
            if (afterBoot)
                Broadcast(application, Android.Content.Intent.ActionBootCompleted);
            var activity = new TActivity { Intent = new Android.Content.Intent { Action = "android.intent.action.MAIN" } };
            activity.OnCreate(null);
            return Task.FromResult(activity);
        });

    /// <summary>Delivers a system broadcast to each receiver of the app whose IntentFilter names its action.</summary>
    static void Broadcast(Android.Content.Context application, string action)
    {
        foreach (var receiver in application.GetType().Assembly.GetTypes().Where(t => t.IsSubclassOf(typeof(Android.Content.BroadcastReceiver))
            && t.GetCustomAttributes(typeof(IntentFilterAttribute), false).Cast<IntentFilterAttribute>().Any(f => f.Actions.Contains(action))))
            ((Android.Content.BroadcastReceiver)Activator.CreateInstance(receiver, nonPublic: true)!).OnReceive(application, new Android.Content.Intent { Action = action });
    }

    /// <summary>The next alert is answered with these buttons, in order.</summary>
    public static void Answer(params string[] buttons)
    {
        foreach (var button in buttons)
            answers.Enqueue(button);
    }

    /// <summary>Waits until a screen line after the first `skip` lines matches.</summary>
    public static async Task<string> WaitForScreen(Func<string, bool> match, int skip = 0, int timeoutSeconds = 20)
    {
        var until = DateTime.UtcNow.AddSeconds(timeoutSeconds);
        while (DateTime.UtcNow < until)
        {
            var found = ScreenLog.Skip(skip).FirstOrDefault(match);
            if (found is not null)
                return found;
            await Task.Delay(50);
        }
        throw new TimeoutException("Not shown on the screen: " + string.Join(Environment.NewLine, ScreenLog.Skip(skip)));
    }

    /// <summary>
    /// Reads standard input until it ends: a line answers the alert on the screen, if there is one.
    /// </summary>
    public static void ReadInput()
    {
        string? line;
        while ((line = Console.In.ReadLine()) is not null)
            Interlocked.Exchange(ref pendingAnswer, null)?.TrySetResult(line.Trim());
        Interlocked.Exchange(ref pendingAnswer, null)?.TrySetResult(null);
    }

    /// <summary>The button a user presses for an alert with these buttons.</summary>
    internal static async Task<string> AnswerFor(string[] buttons)
    {
        if (answers.TryDequeue(out var queued))
            return queued;
        if (!Console.IsInputRedirected)
        {
            var answer = new TaskCompletionSource<string?>(TaskCreationOptions.RunContinuationsAsynchronously);
            pendingAnswer = answer;
            Console.WriteLine("[alert] type one of: " + string.Join(" | ", buttons));
            var typed = await answer.Task;
            var button = buttons.FirstOrDefault(b => string.Equals(b, typed, StringComparison.OrdinalIgnoreCase));
            if (button is not null)
                return button;
        }
        return buttons[0];
    }

    static void RunLoop()
    {
        SynchronizationContext.SetSynchronizationContext(new UiSynchronizationContext());
        foreach (var action in queue.GetConsumingEnumerable())
        {
            try { action(); }
            catch (Exception ex) { Console.Error.WriteLine("[device] " + ex); }
        }
    }

    sealed class UiSynchronizationContext : SynchronizationContext
    {
        public override void Post(SendOrPostCallback d, object? state) => queue.Add(() => d(state));

        public override void Send(SendOrPostCallback d, object? state)
        {
            if (IsUiThread)
                d(state);
            else
                RunOnUiThread(() => d(state)).Wait();
        }

        public override SynchronizationContext CreateCopy() => this;
    }

    /// <summary>Standard output that also keeps the screen lines, those tagged like "[toast]".</summary>
    sealed class ScreenWriter(TextWriter inner) : TextWriter
    {
        readonly System.Text.StringBuilder line = new();

        public override System.Text.Encoding Encoding => inner.Encoding;

        public override void Write(char value)
        {
            lock (line)
            {
                if (value == '\n')
                {
                    var text = line.ToString().TrimEnd('\r');
                    line.Clear();
                    if (text.StartsWith('['))
                        lock (screen) screen.Add(text);
                    inner.WriteLine(text);
                    inner.Flush();
                }
                else
                    line.Append(value);
            }
        }
    }

    /// <summary>The one dispatcher of the device, on its UI thread.</summary>
    internal sealed class UiDispatcher : IDispatcher, IDispatcherProvider
    {
        public static readonly UiDispatcher Instance = new();

        public bool IsDispatchRequired => !IsUiThread;

        public IDispatcher? GetForCurrentThread() => this;

        public bool Dispatch(Action action)
        {
            Post(action);
            return true;
        }

        public bool DispatchDelayed(TimeSpan delay, Action action)
        {
            Task.Delay(delay).ContinueWith(_ => Post(action));
            return true;
        }

        public IDispatcherTimer CreateTimer() => new UiTimer();
    }

    sealed class UiTimer : IDispatcherTimer
    {
        Timer? timer;

        public TimeSpan Interval { get; set; }
        public bool IsRepeating { get; set; } = true;
        public bool IsRunning => timer is not null;
        public event EventHandler? Tick;

        public void Start()
        {
            Stop();
            var period = Interval > TimeSpan.Zero ? Interval : TimeSpan.FromMilliseconds(1);
            timer = new Timer(_ => Post(() =>
            {
                if (!IsRunning)
                    return;
                if (!IsRepeating)
                    Stop();
                Tick?.Invoke(this, EventArgs.Empty);
            }), null, period, IsRepeating ? period : Timeout.InfiniteTimeSpan);
        }

        public void Stop()
        {
            timer?.Dispose();
            timer = null;
        }
    }
}
