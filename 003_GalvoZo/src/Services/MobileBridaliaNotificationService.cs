using LanteRen.BaseStandard.Entity;
using LanteRen.BaseStandard.Interfaces.Mobile;
using GalvoZo.Platforms.Android;
using GalvoZo.Models;
using GalvoZo.Data;
using GalvoZo.Interfaces;

namespace GalvoZo.Services;

public class MobileBridaliaNotificationService : IMobileBridaliaNotificationController, IDisposable
{
    private string urlInitials = BridaliaApiUrls.BaseUrl + "/api/mobile/v1/mobilenotification";
    /// <summary>
    /// Provide all received notifications after a given index on API server.
    /// If any notification then save it on local android app and display message,
    /// </summary>
    /// <param name="userName">App should only provide notification which are only for logged in user</param>
    /// <param name="notificationIndexAfter">Provide all notification received after this index</param>
    public async Task<List<MobileBridaliaNotification>> GetLastedBridaliaNotifications(string userName, int notificationIndexAfter = 0)
    {
        List<MobileBridaliaNotification> mobileBridaliaNotifications = new List<MobileBridaliaNotification>();
        // The user name and index are placed straight into the path, so a name containing a slash
        // or reserved character changes the route.
        string url = $"{urlInitials}/GetLastedBridaliaNotifications/{userName}/{notificationIndexAfter}/";
        try
        {
            using (IinternetApiCallService internetApi = new InternetApiCallService())
            {
                mobileBridaliaNotifications = await internetApi.GetDataFromInternetApiAsync<List<MobileBridaliaNotification>>(url);

                // A null or empty reply from the server skips storing, the system notification and
                // the index update, and an empty list is returned.
                if (mobileBridaliaNotifications != null && mobileBridaliaNotifications.Any())
                {
                    //store in mobile app database and send message on notifications area
                    foreach (MobileBridaliaNotification message in mobileBridaliaNotifications)
                    {
                        // A new gateway is opened per message, so each row is written on its own
                        // and one failure aborts the loop with earlier rows already stored.
                        using (INotificationsGateway gw = new NotificationsGateway())
                        {
                            await gw.AddNewNotification(new NotificationsModel
                            {
                                AssetGuid = message.AssetGuid ?? Guid.Empty,
                                BillingProfileIndex = message.BillingProfileIndex ?? 0,
                                AssetName = message.AssetName,
                                MessageType = message.MessageType,
                                MessageBody = message.MessageBody,
                                CreatedOn = message.CreatedOn,
                                ReceivedOn = DateTime.Now,
                                IsRead = false
                            });
                        }
                    }

                    using (INotificationManagerService notificationManager = new NotificationManagerService())
                    {
                        // Several new items are collapsed into one summary notification; a single
                        // item shows its own type and body instead.
                        if (mobileBridaliaNotifications.Count > 1)
                        {
                            notificationManager.SendNotification($"{mobileBridaliaNotifications.Count} new notifications availabe.", "Check your updates.");
                        }
                        else
                        {
                            notificationManager.SendNotification(mobileBridaliaNotifications.First().MessageType ?? "", mobileBridaliaNotifications.First().MessageBody ?? "");
                        }
                    }

                    //save index
                    int lastIndex = mobileBridaliaNotifications.Max(m => m.MobileAppNotificationIndex);
                    // The stored index is the largest one received, so the next request starts
                    // after every item already stored.
                    using (IUserProfileGateway userGw = new UserProfileGateway())
                    {
                        UserProfileModel? logedInUser = await userGw.GetLogedInUser();

                        if (logedInUser != null)
                        {
                            logedInUser.LastIndexOfNotificationReceived = lastIndex;
                            await userGw.UpdateUserNameAndPassword(logedInUser);
                        }
                    }
                }
            }
        }
        catch (Exception ex)
        {
            // Any failure, including a network error, surfaces as a dialog through Shell, which
            // needs a running Shell when called from the background service.
            await Shell.Current.DisplayAlert("Notification Error!", ex.Message ?? "", "OK");
        }

        // On error the list holds whatever was assigned before the exception, possibly null from
        // the API call.
        return mobileBridaliaNotifications;
    }
    #region IDisposable Support
    private bool disposedValue;
    /// <summary>
    /// Holds no resources; disposal only sets the flag so the type can be used in a using block.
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
