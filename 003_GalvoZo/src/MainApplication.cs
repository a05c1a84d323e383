/*
 * Android application entry point: it hands MAUI startup to MauiProgram and registers the
 * high-importance notification channel that notifications post to by ChannelId.
 */
using Android.App;
using Android.Runtime;
using Microsoft.Maui;

namespace GalvoZo;

[Application]
public class MainApplication : MauiApplication
{
	public static readonly string ChannelId = "backgroundServiceChannel";
    public static readonly string channelName = "BRIDALIA Background Service Channel";
    public static readonly string channelDescription = "The default channel for notifications.";

    public MainApplication(IntPtr handle, JniHandleOwnership ownership)
		: base(handle, ownership)
	{
	}

	protected override MauiApp CreateMauiApp() => MauiProgram.CreateMauiApp();

    public override void OnCreate()
    {
        var _version = Android.OS.Build.VERSION.SdkInt;
        // Notification channels exist only from API 26 (O) onward, so older devices skip this
        // block.
        if (_version >= Android.OS.BuildVersionCodes.O)
        {
            var _channel = new Android.App.NotificationChannel(ChannelId, channelName, NotificationImportance.High);
            // If the system service is not a NotificationManager, no channel is created and no
            // error is raised.
            if (GetSystemService(Android.Content.Context.NotificationService) is Android.App.NotificationManager _notificationManager)
            {
                _notificationManager.CreateNotificationChannel(_channel);
            }
        }

        // The channel is registered before base.OnCreate runs MAUI startup.
        base.OnCreate();
    }
}
