/*
 * Shows local notifications at once through the LocalNotification plugin, or schedules them with
 * an AlarmManager broadcast aimed at BootReceiver. The first instance created becomes Instance and
 * creates the notification channel. Later instances skip that in the constructor and create the
 * channel on their first SendNotification instead. Notification ids and pending-intent request
 * codes come from counters that are written back to preferences after each use.
 */
using Android.App;
using Android.Content;
using Android.OS;
using GalvoZo.Events;
using Microsoft.Maui.ApplicationModel;
using Plugin.LocalNotification;
using Plugin.LocalNotification.AndroidOption;

namespace GalvoZo.Platforms.Android;

public class NotificationManagerService : INotificationManagerService, IDisposable
{
    bool channelInitialized = false;
    /// <summary>
    /// Both counters are kept in the preferences, so a new instance or a restarted app goes on from
    /// the last one and does not replace earlier notifications or alarms.
    /// </summary>
    int messageId = Preferences.Get(nameof(messageId), 0);
    int pendingIntentId = Preferences.Get(nameof(pendingIntentId), 0);

    public event EventHandler NotificationReceived;

    /// <summary>
    /// Set by the first constructed instance and not cleared here; BootReceiver reuses it before
    /// creating its own.
    /// </summary>
    public static NotificationManagerService Instance { get; private set; }

    /// <summary>
    /// Intent extra keys, written here and read back by BootReceiver.
    /// </summary>
    public const string TitleKey = "title";
    public const string MessageKey = "message";

    public NotificationManagerService()
    {
        // Only the first construction registers the channel and claims Instance; other instances
        // leave channelInitialized false until SendNotification runs.
        if (Instance == null)
        {
            CreateNotificationChannel();
            Instance = this;
        }
    }

    public void SendNotification(string title, string message, DateTime? notifyTime = null)
    {
        if (!channelInitialized)
        {
            CreateNotificationChannel();
        }

        if (notifyTime != null)
        {
            Intent intent = new Intent(Platform.AppContext, typeof(BootReceiver));
            intent.PutExtra(TitleKey, title);
            intent.PutExtra(MessageKey, message);
            intent.SetFlags(ActivityFlags.ClearTop | ActivityFlags.SingleTop);

            // From Android 12 (S) a pending intent must declare its mutability, so Immutable is
            // added there; CancelCurrent replaces any live intent with the same request code.
            var flags = Build.VERSION.SdkInt >= BuildVersionCodes.S ? PendingIntentFlags.CancelCurrent | PendingIntentFlags.Immutable : PendingIntentFlags.CancelCurrent;
            // The post-increment passes the current code and advances the counter, e.g. 4 now and
            // 5 next time, so each alarm keeps its own pending intent.
            PendingIntent pendingIntent = PendingIntent.GetBroadcast(Platform.AppContext, pendingIntentId++, intent, flags);
            Preferences.Set(nameof(pendingIntentId), pendingIntentId);

            long triggerTime = GetNotifyTime(notifyTime.Value);
            AlarmManager alarmManager = Platform.AppContext.GetSystemService(Context.AlarmService) as AlarmManager;
            // Set is not an exact alarm, so delivery may come later than triggerTime.
            if (alarmManager != null && pendingIntent != null)
                alarmManager.Set(AlarmType.RtcWakeup, triggerTime, pendingIntent);
        }
        else
        {
            Show(title, message);
        }
    }

    public void ReceiveNotification(string title, string message)
    {
        // Null texts get the same defaults that Show uses.
        var args = new NotificationEventArgs()
        {
            Title = title ?? "Notification",
            Message = message ?? "New Updated...",
        };
        // Handlers receive a null sender and only the event args.
        NotificationReceived?.Invoke(null, args);
    }

    public void Show(string title, string message)
    {
        try
        {

            // messageId++ gives this request the current id and advances the counter, e.g. 7 now
            // and 8 for the next call.
            var request = new NotificationRequest
            {
                NotificationId = messageId++,
                Title = title ?? "Notification",
                Description = message ?? "New Updated...",
                BadgeNumber = 42,
                Android = new AndroidOptions
                {
                    AutoCancel = true
                }
            };

            // Saved before the plugin call, so the id stays used even if showing fails.
            Preferences.Set(nameof(messageId), messageId);
            LocalNotificationCenter.Current.Show(request);
        }
        catch (Exception ex)
        {
            // Failures are only written to the console; the caller gets no exception.
            System.Console.WriteLine("NotificationManagerService.Error: " + ex.Message);
        }
    }

    void CreateNotificationChannel()
    {
        // Channels exist from Android 8 (O); below that nothing is created, the flag stays false,
        // and every SendNotification calls this again.
        if (Build.VERSION.SdkInt >= BuildVersionCodes.O)
        {
            var channelName = new Java.Lang.String(MainApplication.channelName);
            // The user-visible name of the channel.
            var channel = new NotificationChannel(MainApplication.ChannelId, channelName, NotificationImportance.Default)
            {
                // Configure the notification channel.
                Description = MainApplication.channelDescription
            };

            var manager = (NotificationManager)Platform.AppContext.GetSystemService(Context.NotificationService);
            // A null manager skips the call; the flag below is set either way.
            manager?.CreateNotificationChannel(channel);

            channelInitialized = true;
        }

    }

    /// <summary>
    /// Convert local timezon to UTC epoch time
    /// </summary>
    long GetNotifyTime(DateTime notifyTime)
    {
        // A value whose Kind is Utc passes through unchanged; Local or Unspecified values are
        // treated as local time.
        DateTime utcTime = TimeZoneInfo.ConvertTimeToUtc(notifyTime);
        // Seconds from DateTime.MinValue to the Unix epoch, which is 62,135,596,800.
        double epochDiff = (new DateTime(1970, 1, 1) - DateTime.MinValue).TotalSeconds;
        // Subtracting the epoch offset and dividing ticks by 10,000 gives Unix milliseconds, e.g.
        // 1970-01-01 00:00:10 UTC becomes 10000.
        long utcAlarmTimeInMillis = utcTime.AddSeconds(-epochDiff).Ticks / TimeSpan.TicksPerMillisecond;
        return utcAlarmTimeInMillis;
    }

    #region IDisposable Support
    private bool disposedValue;
    /// <summary>
    /// Only marks the instance disposed; there is nothing to release, and a repeated call does
    /// nothing.
    /// </summary>
    protected virtual void Dispose(bool disposing)
    {
        if (!disposedValue)
        {
            if (disposing)
            {

            }
            disposedValue = true;
        }
    }

    public void Dispose()
    {
        // Do not change this code. Put cleanup code in Dispose(bool disposing) above.
        Dispose(true);
        GC.SuppressFinalize(this);
    }
    #endregion
}
