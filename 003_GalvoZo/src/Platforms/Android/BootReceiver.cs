/*
 * After the device finishes booting, shows a short toast and starts BridaliaForgroundService as a
 * foreground service. It then shows a local notification through the shared
 * NotificationManagerService, or through a new one if none exists yet. Any broadcast whose action
 * is not boot completed is ignored.
 */
using Android.App;
using Android.Content;
using Android.Widget;

using static Android.Content.Intent;

namespace GalvoZo.Platforms.Android;

[BroadcastReceiver(Enabled = true, Exported = true, DirectBootAware = true)]
[IntentFilter(new[] { Intent.ActionBootCompleted })]
public class BootReceiver : BroadcastReceiver
{
    public override void OnReceive(Context? context, Intent? intent)
    {
        if (intent?.Action == ActionBootCompleted)
        {

            // Missing extras come back as null, and Show then uses its default title and message.
            string title = intent.GetStringExtra(NotificationManagerService.TitleKey);
            string message = intent.GetStringExtra(NotificationManagerService.MessageKey);

            Toast.MakeText(context, "Boot completed event received", ToastLength.Short).Show();
            Intent starter = new(context, typeof(BridaliaForgroundService));
            AndroidX.Core.Content.ContextCompat.StartForegroundService(context, starter);
            var notificationService = NotificationManagerService.Instance ?? new NotificationManagerService();
            notificationService.Show(title, message);
        }
    }
}
