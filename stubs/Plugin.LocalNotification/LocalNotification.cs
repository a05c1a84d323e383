// Stand-in for Plugin.LocalNotification (not served by any registry here). Showing a notification
// writes it on the device's screen log, keeps it among the delivered ones and raises
// NotificationReceived; Tap raises NotificationActionTapped for one of them, as a user's tap does.
using Plugin.LocalNotification.AndroidOption;
using Plugin.LocalNotification.EventArgs;

namespace Plugin.LocalNotification
{
    public class NotificationRequest
    {
        public int NotificationId { get; set; }
        public string Title { get; set; } = string.Empty;
        public string Description { get; set; } = string.Empty;
        public int BadgeNumber { get; set; }
        public AndroidOptions Android { get; set; } = new();
    }

    public interface INotificationService
    {
        event NotificationReceivedEventHandler NotificationReceived;
        event NotificationActionTappedEventHandler NotificationActionTapped;
        Task<bool> Show(NotificationRequest request);
        bool ClearAll();
    }

    public class LocalNotificationService : INotificationService
    {
        readonly List<NotificationRequest> delivered = new();

        public event NotificationReceivedEventHandler? NotificationReceived;
        public event NotificationActionTappedEventHandler? NotificationActionTapped;

        /// <summary>The notifications shown and not yet cleared, oldest first.</summary>
        public IReadOnlyList<NotificationRequest> DeliveredNotifications
        {
            get { lock (delivered) return delivered.ToList(); }
        }

        public Task<bool> Show(NotificationRequest request)
        {
            lock (delivered)
            {
                delivered.RemoveAll(n => n.NotificationId == request.NotificationId);
                delivered.Add(request);
            }
            Console.WriteLine($"[notification] {request.Title}: {request.Description}");
            NotificationReceived?.Invoke(new NotificationEventArgs { Request = request });
            return Task.FromResult(true);
        }

        public bool ClearAll()
        {
            lock (delivered) delivered.Clear();
            return true;
        }

        /// <summary>The user taps a delivered notification; auto-cancel ones leave the shade.</summary>
        public bool Tap(int notificationId)
        {
            NotificationRequest? request;
            lock (delivered)
            {
                request = delivered.FirstOrDefault(n => n.NotificationId == notificationId);
                if (request?.Android.AutoCancel == true)
                    delivered.Remove(request);
            }
            if (request is null)
                return false;
            Console.WriteLine($"[notification] tapped {request.Title}");
            NotificationActionTapped?.Invoke(new NotificationActionEventArgs { Request = request, IsTapped = true });
            return true;
        }
    }

    public static class LocalNotificationCenter
    {
        public static INotificationService Current { get; set; } = new LocalNotificationService();
    }

    public static class LocalNotificationExtensions
    {
        public static MauiAppBuilder UseLocalNotification(this MauiAppBuilder builder) => builder;
    }
}

namespace Plugin.LocalNotification.AndroidOption
{
    public class AndroidOptions
    {
        public bool AutoCancel { get; set; } = true;
    }
}

namespace Plugin.LocalNotification.EventArgs
{
    public delegate void NotificationReceivedEventHandler(NotificationEventArgs e);

    public delegate void NotificationActionTappedEventHandler(NotificationActionEventArgs e);

    public class NotificationEventArgs : System.EventArgs
    {
        public NotificationRequest Request { get; init; } = new();
    }

    public class NotificationActionEventArgs : NotificationEventArgs
    {
        /// <summary>True for a tap on the notification itself, false when it is dismissed.</summary>
        public bool IsTapped { get; init; }
    }
}
