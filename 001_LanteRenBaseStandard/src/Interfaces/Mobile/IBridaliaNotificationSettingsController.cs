/*
 * Asynchronous notification-setting calls for an asset: read its settings or one setting by id,
 * delete, add or update, get a new setting for an asset Guid, and change a status.
 */
using LanteRen.BaseStandard.Entities;
using System;
using System.Threading.Tasks;

namespace LanteRen.BaseStandard.Interfaces.Mobile
{
    public interface IBridaliaNotificationSettingsController : IDisposable
    {
        Task<AssetNotificationSettingsModel> GetNotificationSettingsByAssetGuid(Guid assetGuid);
        Task<NotificationSettingModel> GetReportNotificationByNotificationId(int notificationId);
        Task<ForwardMessageActionResult> DeleteTerminalNotificationById(Guid assetGuid, int notificationId);
        /// <summary>
        /// Add and update share this one call, which takes the whole setting model.
        /// </summary>
        Task<ForwardMessageActionResult> AddAndUpdateTerminalNotificationSetting(NotificationSettingModel notification);

        Task<NotificationSettingModel> AddNewNotificationSettingsGetByAssetGuid(Guid assetGuid);

        Task<ForwardMessageActionResult> ChangeBridaliaNotificationStatus(ChangeNotificationStatusEntity notificatoinStatus);
    }
}
