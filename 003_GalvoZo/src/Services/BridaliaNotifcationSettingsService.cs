/*
 * Reads and changes an asset's notification settings through the web API. The read and delete
 * calls use the gateway's uncached GET, and the add-or-update and status-change calls send their
 * model as a JSON PUT. Each method opens and disposes its own InternetApiCallService. Failures are
 * rethrown as a new Exception carrying the original message and ReturnType.Default, although the
 * gateway catches most request errors itself and returns null. Dispose is implemented explicitly,
 * so it is reached only through an IDisposable reference such as a using statement.
 */
using LanteRen.BaseStandard.Entities;
using LanteRen.BaseStandard.Interfaces.Mobile;
using Microsoft.Maui;

namespace GalvoZo.Services
{
    public class BridaliaNotifcationSettingsService : IBridaliaNotificationSettingsController, IDisposable
    {
        private readonly string urlInitials = BridaliaApiUrls.BaseUrl + "/api/mobile/v1/fmtnotificationsettingsmobapp";
        private bool disposedValue;

        public async Task<AssetNotificationSettingsModel> GetNotificationSettingsByAssetGuid(Guid assetGuid)
        {
            AssetNotificationSettingsModel assetNotificationSettings = new AssetNotificationSettingsModel();
            try
            {
                var url = $"{urlInitials}/getnotificationdettingsbyassetguid/{assetGuid}";
                using (IinternetApiCallService gw = new InternetApiCallService())
                {
                    assetNotificationSettings = await gw.GetDataFromInternetApiAsync<AssetNotificationSettingsModel>(url);
                }
            }
            catch (Exception ex)
            {
                throw new Exception($"{ex.Message} :{ReturnType.Default}");
            }
            return assetNotificationSettings;
        }

        public async Task<ForwardMessageActionResult> DeleteTerminalNotificationById(Guid assetGuid, int notificationId)
        {
            ForwardMessageActionResult toReturn = new ForwardMessageActionResult();
            try
            {
                // Deletion is sent as a GET, with both the asset GUID and the notification id in
                // the path, e.g. .../deleteterminalnotificationbyid/{assetGuid}/7.
                var url = $"{urlInitials}/deleteterminalnotificationbyid/{assetGuid}/{notificationId}";
                using (IinternetApiCallService gw = new InternetApiCallService())
                {
                    toReturn = await gw.GetDataFromInternetApiAsync<ForwardMessageActionResult>(url);
                }
            }
            catch (Exception ex)
            {
                throw new Exception($"{ex.Message} :{ReturnType.Default}");
            }

            return toReturn;
        }

        public async Task<ForwardMessageActionResult> AddAndUpdateTerminalNotificationSetting(NotificationSettingModel notification)
        {
            ForwardMessageActionResult toReturn = new ForwardMessageActionResult();
            try
            {
                var url = urlInitials + "/addandupdateterminalnotificationsetting";
                using (IinternetApiCallService gw = new InternetApiCallService())
                {
                    // The model is sent as the JSON body of a PUT. On a non-OK status or a null
                    // reply the gateway returns null, which replaces the instance created above.
                    toReturn = await gw.UpdateDataFromInternetApiAsync<ForwardMessageActionResult>(url, notification);
                }

            }catch (Exception ex)
            { 
                // Wrapping the exception drops its original type and stack trace; only its message
                // reaches the caller.
                throw new Exception($"{ex.Message} :{ReturnType.Default}");    
            }
            return toReturn;
        }

        public async Task<NotificationSettingModel> GetReportNotificationByNotificationId(int notificationId)
        {
            NotificationSettingModel toReturn = new NotificationSettingModel();
            try
            {
                // Looks up one notification by its id alone, without the asset GUID.
                var url = $"{urlInitials}/getreportnotificationbynotificationid/{notificationId}";
                using (IinternetApiCallService gw = new InternetApiCallService())
                {
                    toReturn = await gw.GetDataFromInternetApiAsync<NotificationSettingModel>(url);
                }
            }
            catch (Exception ex)
            {
                throw new Exception($"{ex.Message} :{ReturnType.Default}");
            }
            return toReturn;
        }

        public async Task<NotificationSettingModel> AddNewNotificationSettingsGetByAssetGuid(Guid assetGuid)
        {
            NotificationSettingModel toReturn = new NotificationSettingModel();
            try
            {
                // Despite the word add in the route, this is a GET with no body that returns a
                // NotificationSettingModel for the asset.
                var url = $"{urlInitials}/addnewnotificationsettingsgetbyassetguid/{assetGuid}";
                using (IinternetApiCallService gw = new InternetApiCallService())
                {
                    toReturn = await gw.GetDataFromInternetApiAsync<NotificationSettingModel>(url);
                }
            }
            catch (Exception ex)
            {
                throw new Exception($"{ex.Message} :{ReturnType.Default}");
            }
            return toReturn;
        }

        public async Task<ForwardMessageActionResult> ChangeBridaliaNotificationStatus(ChangeNotificationStatusEntity changeNotification)
        {
            ForwardMessageActionResult toReturn = new ForwardMessageActionResult();
            try
            {
                var url = urlInitials + "/changefmtnotificationstatus";
                using (IinternetApiCallService gw = new InternetApiCallService())
                {
                    // The status change is sent as the PUT body, not in the path.
                    toReturn = await gw.UpdateDataFromInternetApiAsync<ForwardMessageActionResult>(url, changeNotification);
                }
            }
            catch (Exception ex)
            {
                throw new Exception($"{ex.Message} :{ReturnType.Default}");
            }
            return toReturn;
        }

        /// <summary>
        /// Holds no resources; repeated calls only find the flag already set.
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
        /// <summary>
        /// Because this is an explicit implementation, a variable typed as this class cannot call
        /// Dispose without first casting to IDisposable.
        /// </summary>
        void IDisposable.Dispose()
        {
            // Do not change this code. Put cleanup code in Dispose(bool disposing) above.
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
