using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using GalvoZo.Platforms.Android;
using Microsoft.Maui;
using Microsoft.Maui.ApplicationModel;
using Microsoft.Extensions.DependencyInjection;
using static GalvoZo.Platforms.Android.AndroidServiceManager;
namespace GalvoZo;

[Activity(Theme = "@style/Maui.SplashTheme", MainLauncher = true, ConfigurationChanges = ConfigChanges.ScreenSize | ConfigChanges.Orientation | ConfigChanges.UiMode | ConfigChanges.ScreenLayout | ConfigChanges.SmallestScreenSize | ConfigChanges.Density)]
public class MainActivity : MauiAppCompatActivity
{
    public MainActivity()
	{
        AndroidServiceManager.MainActivity = this;
    }

    protected async override void OnCreate(Bundle savedInstanceState)
    {
        base.OnCreate(savedInstanceState);
        CreateNotificationFromIntent(Intent);
#if ANDROID
        PermissionStatus status = await Permissions.RequestAsync<NotificationPermission>();
#endif
    }
    protected override void OnNewIntent(Intent intent)
    {
        base.OnNewIntent(intent);
        ProcessIntent(intent);
        if (intent != null)
            CreateNotificationFromIntent(intent);
    }

    void ProcessIntent(Intent intent)
    {
        if (intent != null)
        {
            var action = intent.Action;

            if (action == "USER_TAPPED_NOTIFIACTION")
            {
            }
        }
    }

    public void StartMyService()
    {
        try
        {
            Intent intent = new Intent(this, typeof(BridaliaForgroundService));
            if (intent != null)
            {
                intent.PutExtra("inputExtra", BridaliaAppContants.ForgroundServiceDisplayName);
                StartForegroundService(intent);
            }
        }
        catch (Exception ex)
        {
            Console.WriteLine("StartMyService.Error: " + ex.Message);
        }
    }

    public void StopMyService()
    {
        Intent serviceIntent = new Intent(this, typeof(BridaliaForgroundService));
        if (serviceIntent != null)
        {
            StopService(serviceIntent);
        }
    }

    #region FOREGROUND_NOTIFICATION_INPUT
    private static void CreateNotificationFromIntent(Intent intent)
	{
        if (intent?.Extras != null)
        {
            var title = intent.GetStringExtra("title");
            var message = intent.GetStringExtra("message");
            IPlatformApplication.Current?.Services.GetService<INotificationManagerService>()?.ReceiveNotification(title, message);
        }
    }
    #endregion
}
