/*
 * Contract for sending local notifications, optionally at a later time, and for taking in received
 * ones, with an event for received notifications.
 */
using System;

namespace GalvoZo.Platforms.Android;

public interface INotificationManagerService : IDisposable
{
    event EventHandler NotificationReceived;
    void SendNotification(string title, string message, DateTime? notifyTime = default(DateTime?));
    void ReceiveNotification(string title, string message);
}
