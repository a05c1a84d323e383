using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using AndroidX.Core.Content;
using LanteRen.BaseStandard.Interfaces.Mobile;
using GalvoZo.Data;
using GalvoZo.Interfaces;
using GalvoZo.Models;
using GalvoZo.Services;
namespace GalvoZo.Platforms.Android;

[Service(ForegroundServiceType = ForegroundService.TypeDataSync)]
internal class BridaliaForgroundService : Service
{
    const int ForegroundNotificationId = 10000;
    private DateTime? apiCallTimer = DateTime.Now;
    readonly IBinder binder;
    readonly CancellationTokenSource destroyed = new();

    public BridaliaForgroundService()
    {
        binder = new BridaliaLoaclBinder(this);
    }

    public override IBinder? OnBind(Intent? intent)
    {
        return binder;
    }
    [return: GeneratedEnum]
    public override StartCommandResult OnStartCommand(Intent? intent, [GeneratedEnum] StartCommandFlags flags, int startId)
    {
        // Every start is a foreground start (from the activity or after boot), which the system
        // ends unless the service calls StartForeground in time.
        StartForeground(ForegroundNotificationId, new Notification.Builder(this, MainApplication.ChannelId)
            .SetContentTitle(MainApplication.channelName)
            .SetSmallIcon(global::Android.Resource.Drawable.StatNotifySync)
            .Build(), ForegroundService.TypeDataSync);

        // Starts from the system, such as after boot, do nothing unless the manager flag was set
        // in this process.
        if (!AndroidServiceManager.IsRunning)
            return base.OnStartCommand(intent, flags, startId);

        // The next start command is sent when the next poll is due, not at once, and not after the
        // service is destroyed.
        Task.Delay(TimeSpan.FromSeconds(60), destroyed.Token).ContinueWith(_ => StartService(intent), TaskContinuationOptions.OnlyOnRanToCompletion);

        //checked is api to get latest notification should be call
        if (apiCallTimer < DateTime.Now && !isBackWorkerWorkAsync)
        {
            //lock worker
            isBackWorkerWorkAsync = true;
            // Limits server polling to once per 60 seconds however often start commands arrive.
            apiCallTimer = DateTime.Now.AddSeconds(60);

            //async call; a failure is written out instead of escaping to the process
            getLatestNotificaions().ContinueWith(t => Console.WriteLine("BridaliaForgroundService.Error: " + t.Exception?.GetBaseException().Message), TaskContinuationOptions.OnlyOnFaulted);

            //release worker
            isBackWorkerWorkAsync = false;
        }

        // Sticky asks Android to recreate the service after it is killed.
        return StartCommandResult.Sticky;

    }

    public override void OnDestroy()
    {
        destroyed.Cancel();
        base.OnDestroy();
    }

    bool isBackWorkerWorkAsync = false;
    /// <summary>
    /// Not awaited by OnStartCommand, which writes out its failure; the busy flag is cleared before
    /// it finishes.
    /// </summary>
    private async Task getLatestNotificaions()
    {
        //get last event index
        using (IMobileBridaliaNotificationController gw = new MobileBridaliaNotificationService())
        {
            int lastIndexOfNotificationReceived = 0;

            //last received index
            using (IUserProfileGateway userGw = new UserProfileGateway())
            {
                UserProfileModel? loggedInUser = await userGw.GetLogedInUser();

                // A missing user or an index of zero makes the server return everything from index
                // zero.
                if (loggedInUser?.LastIndexOfNotificationReceived > 0)
                {
                    lastIndexOfNotificationReceived = loggedInUser.LastIndexOfNotificationReceived;
                }
            }

            //get latest notifications
            await gw.GetLastedBridaliaNotifications(App.LoggedInUser.UserName, lastIndexOfNotificationReceived);
        }

        //remove notification earlied saved
        string autoDelDays = Preferences.Get(BridaliaAppContants.AutoDeleteDays, string.Empty);
        // Ten days is kept if the preference is empty; a non-numeric value makes TryParse set
        // zero, deleting everything received up to now.
        int parseAutoDeleteNotificationDays = 10; //default
        if (autoDelDays != string.Empty)
            int.TryParse(autoDelDays, out parseAutoDeleteNotificationDays);
        DateTime deleteReceivedUpTo = DateTime.Now.AddDays(-parseAutoDeleteNotificationDays);
        using (INotificationsGateway gw = new NotificationsGateway())
        {
            var allNotifications = await gw.GetAllNotifications();

            if (allNotifications != null && allNotifications.Any())
            {
                foreach (var n in allNotifications)
                {
                    // For example with 10 days, a notification received 11 days ago is deleted and
                    // one from 9 days ago is kept.
                    if (n.ReceivedOn <= deleteReceivedUpTo)
                    {
                        await gw.DeleteNotification(n);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Lets a bound client get the running service instance in the same process.
    /// </summary>
    public class BridaliaLoaclBinder : Binder
    {
        readonly BridaliaForgroundService service;

        public BridaliaLoaclBinder(BridaliaForgroundService service)
        {
            this.service = service;
        }

        public BridaliaForgroundService GetService()
        {
            return service;
        }
    }
}
