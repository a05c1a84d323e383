// Stand-in for Android.OS of the Android device (Mono.Android is not available here): one fixed
// Android version, bundles of extras, binders, and the device's main looper.
namespace Android.OS
{
    public enum BuildVersionCodes { O = 26, S = 31, UpsideDownCake = 34 }

    public static class Build
    {
        public static class VERSION
        {
            /// <summary>The device runs one fixed Android version.</summary>
            public static BuildVersionCodes SdkInt => BuildVersionCodes.UpsideDownCake;
        }
    }

    public class Bundle : Java.Lang.Object
    {
        readonly Dictionary<string, string?> values = new();

        public string? GetString(string key) => values.TryGetValue(key, out var value) ? value : null;

        public void PutString(string key, string? value) => values[key] = value;
    }

    public interface IBinder
    {
    }

    public class Binder : Java.Lang.Object, IBinder
    {
    }

    /// <summary>
    /// The device's main thread queue: service start commands and alarms are delivered through it.
    /// Until the device installs its UI thread, work runs on the thread pool.
    /// </summary>
    public static class MainLooper
    {
        public static Action<Action> Post { get; set; } = action => ThreadPool.QueueUserWorkItem(_ => action());

        public static void PostDelayed(Action action, TimeSpan delay)
        {
            Task.Delay(delay > TimeSpan.Zero ? delay : TimeSpan.Zero).ContinueWith(_ => Post(() =>
            {
                try { action(); }
                catch (Exception ex) { Console.Error.WriteLine("[device] " + ex); }
            }));
        }
    }
}
