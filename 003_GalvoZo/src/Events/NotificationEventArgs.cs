/*
 * Event payload carrying a title and message text for notification events.
 */
namespace GalvoZo.Events;  
public class NotificationEventArgs : EventArgs
{
    public string Title { get; set; }
    public string Message { get; set; }
}
