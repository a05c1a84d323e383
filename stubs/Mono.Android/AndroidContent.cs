// Stand-in for Android.Content, Android.App, Android.Widget and AndroidX of the Android device
// (Mono.Android is not available here). A plain device: services are created and given their start
// commands on the main looper, alarms deliver their broadcast at the set time, toasts go to the
// screen log (standard output).
using Android.App;
using Android.OS;

namespace Android.Content
{
    [Flags]
    public enum ActivityFlags { ClearTop = 1 << 0, SingleTop = 1 << 1 }

    public class Intent : Java.Lang.Object
    {
        public const string ActionBootCompleted = "android.intent.action.BOOT_COMPLETED";

        public Intent()
        {
        }

        public Intent(Context? packageContext, Type type)
        {
            Component = type;
        }

        /// <summary>The class of the service, receiver or activity the intent is for.</summary>
        public Type? Component { get; }
        public string? Action { get; set; }
        public ActivityFlags Flags { get; private set; }
        public Bundle? Extras { get; private set; }

        public string? GetStringExtra(string name) => Extras?.GetString(name);

        public Intent PutExtra(string name, string? value)
        {
            (Extras ??= new Bundle()).PutString(name, value);
            return this;
        }

        public Intent SetFlags(ActivityFlags flags)
        {
            Flags = flags;
            return this;
        }
    }

    public abstract class BroadcastReceiver : Java.Lang.Object
    {
        public abstract void OnReceive(Context? context, Intent? intent);
    }

    public class Context : Java.Lang.Object
    {
        public const string NotificationService = "notification";
        public const string AlarmService = "alarm";

        static readonly NotificationManager notificationManager = new();
        static readonly AlarmManager alarmManager = new();
        static readonly Dictionary<Type, Service> runningServices = new();
        static int lastStartId;

        /// <summary>The services that are running on the device.</summary>
        public static IReadOnlyCollection<Service> RunningServices
        {
            get { lock (runningServices) return runningServices.Values.ToList(); }
        }

        /// <summary>
        /// This stub returns null for every name except these two, while Android also supplies
        /// other system services by name.
        /// </summary>
        public virtual Java.Lang.Object? GetSystemService(string name) => name switch
        {
            NotificationService => notificationManager,
            AlarmService => alarmManager,
            _ => null,
        };

        public void StartService(Intent? service) => Start(service, foreground: false);

        public void StartForegroundService(Intent? service) => Start(service, foreground: true);

        public bool StopService(Intent? service)
        {
            Service? running;
            lock (runningServices)
            {
                if (service?.Component is null || !runningServices.Remove(service.Component, out running))
                    return false;
            }
            Console.WriteLine($"[service] {service.Component.Name} stopped");
            // In this stub OnDestroy runs at once on the calling thread. Android destroys the
            // service later, on the main thread.
            running.OnDestroy();
            return true;
        }

        /// <summary>Creates the service if it is not running, then queues its start command.</summary>
        internal static void Start(Intent? intent, bool foreground)
        {
            if (intent?.Component is null)
                return;
            Service? service;
            int startId;
            lock (runningServices)
            {
                // startId is counted across all services in this stub, while Android numbers start
                // commands separately for each service.
                startId = ++lastStartId;
                if (!runningServices.TryGetValue(intent.Component, out service))
                {
                    service = (Service)Activator.CreateInstance(intent.Component, nonPublic: true)!;
                    runningServices[intent.Component] = service;
                    Console.WriteLine($"[service] {intent.Component.Name} started{(foreground ? " in the foreground" : "")}");
                    MainLooper.Post(service.OnCreate);
                }
            }
            // A start command is handled on the main looper after the current one returns; a
            // service that starts itself again is given its next command a second later.
            MainLooper.PostDelayed(() =>
            {
                bool stillRunning;
                lock (runningServices)
                    stillRunning = runningServices.TryGetValue(intent.Component, out var current) && current == service;
                if (stillRunning)
                    service.OnStartCommand(intent, StartCommandFlags.None, startId);
            }, service.StartCount++ == 0 ? TimeSpan.Zero : TimeSpan.FromSeconds(1));
        }
    }
}

namespace Android.App
{
    using Android.Content;

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ActivityAttribute : Attribute
    {
        public string? Theme { get; set; }
        public bool MainLauncher { get; set; }
        public Android.Content.PM.ConfigChanges ConfigurationChanges { get; set; }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ApplicationAttribute : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ServiceAttribute : Attribute
    {
        public Android.Content.PM.ForegroundService ForegroundServiceType { get; set; }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class BroadcastReceiverAttribute : Attribute
    {
        public bool Enabled { get; set; }
        public bool Exported { get; set; }
        public bool DirectBootAware { get; set; }
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public sealed class IntentFilterAttribute : Attribute
    {
        public IntentFilterAttribute(string[] actions) => Actions = actions;

        public string[] Actions { get; }
    }

    public enum StartCommandResult { NotSticky, Sticky }

    [Flags]
    public enum StartCommandFlags { None = 0 }

    public abstract class Service : Context
    {
        internal int StartCount;

        public virtual void OnCreate()
        {
        }

        public abstract Android.OS.IBinder? OnBind(Intent? intent);

        public virtual StartCommandResult OnStartCommand(Intent? intent, StartCommandFlags flags, int startId) => StartCommandResult.Sticky;

        /// <summary>Shows the service's ongoing notification, on the screen log.</summary>
        public void StartForeground(int id, Notification notification, Android.Content.PM.ForegroundService foregroundServiceType)
            => Console.WriteLine($"[service] {GetType().Name} in the foreground: {notification.Title}");

        public virtual void OnDestroy()
        {
        }
    }

    public class Notification : Java.Lang.Object
    {
        public string? Title { get; private set; }

        public class Builder
        {
            readonly Notification notification = new();

            /// <summary>
            /// The context and channelId are ignored here, so a notification shows even if its
            /// channel was never created, which Android refuses to post.
            /// </summary>
            public Builder(Context? context, string channelId)
            {
            }

            public Builder SetContentTitle(string? title)
            {
                notification.Title = title;
                return this;
            }

            /// <summary>Nothing is drawn on this device.</summary>
            public Builder SetSmallIcon(int icon) => this;

            public Notification Build() => notification;
        }
    }

    public enum NotificationImportance { Default = 3, High = 4 }

    public class NotificationChannel : Java.Lang.Object
    {
        public NotificationChannel(string id, string name, NotificationImportance importance)
        {
            Id = id;
            Name = name;
            Importance = importance;
        }

        public NotificationChannel(string id, Java.Lang.String name, NotificationImportance importance)
            : this(id, name.ToString(), importance)
        {
        }

        public string Id { get; }
        public string Name { get; }
        public NotificationImportance Importance { get; }
        public string? Description { get; set; }
    }

    public class NotificationManager : Java.Lang.Object
    {
        readonly Dictionary<string, NotificationChannel> channels = new();

        /// <summary>The channels the app created, by id.</summary>
        public IReadOnlyList<NotificationChannel> NotificationChannels
        {
            get { lock (channels) return channels.Values.ToList(); }
        }

        public void CreateNotificationChannel(NotificationChannel channel)
        {
            lock (channels)
                channels[channel.Id] = channel;
        }
    }

    [Flags]
    public enum PendingIntentFlags { CancelCurrent = 1 << 0, Immutable = 1 << 1 }

    public class PendingIntent : Java.Lang.Object
    {
        readonly Context? context;
        readonly Intent intent;

        PendingIntent(Context? context, Intent intent)
        {
            this.context = context;
            this.intent = intent;
        }

        /// <summary>
        /// The request code and flags are ignored, so each call gives a separate PendingIntent.
        /// Android matches an existing one by intent and request code, and CancelCurrent cancels
        /// that match.
        /// </summary>
        public static PendingIntent GetBroadcast(Context? context, int requestCode, Intent intent, PendingIntentFlags flags)
            => new(context, intent);

        /// <summary>Delivers the intent to a new instance of its broadcast receiver.</summary>
        public void Send()
        {
            if (intent.Component is not null && Activator.CreateInstance(intent.Component, nonPublic: true) is BroadcastReceiver receiver)
                receiver.OnReceive(context, intent);
        }
    }

    public enum AlarmType { RtcWakeup = 0 }

    public class AlarmManager : Java.Lang.Object
    {
        /// <summary>At triggerAtMillis (milliseconds since 1970 UTC) the operation is sent.</summary>
        public void Set(AlarmType type, long triggerAtMillis, PendingIntent operation)
        {
            var delay = DateTimeOffset.FromUnixTimeMilliseconds(triggerAtMillis) - DateTimeOffset.UtcNow;
            Android.OS.MainLooper.PostDelayed(operation.Send, delay);
        }
    }
}

namespace Android.Widget
{
    public enum ToastLength { Short, Long }

    public class Toast : Java.Lang.Object
    {
        readonly string text;

        Toast(string text) => this.text = text;

        public static Toast MakeText(Android.Content.Context? context, string text, ToastLength duration) => new(text);

        public void Show() => Console.WriteLine($"[toast] {text}");
    }
}

namespace AndroidX.Core.Content
{
    public static class ContextCompat
    {
        public static void StartForegroundService(Android.Content.Context? context, Android.Content.Intent intent)
            => Android.Content.Context.Start(intent, foreground: true);
    }
}
