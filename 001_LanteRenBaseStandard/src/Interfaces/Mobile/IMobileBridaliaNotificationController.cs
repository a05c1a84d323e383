/*
 * Asynchronously fetches a user's notifications, passing the user name and an integer index named
 * notificationIndexAfter.
 */
using LanteRen.BaseStandard.Entity;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace LanteRen.BaseStandard.Interfaces.Mobile
{
    public interface IMobileBridaliaNotificationController : IDisposable
    {
        Task<List<MobileBridaliaNotification>> GetLastedBridaliaNotifications(string userName, int notificationIndexAfter);
    }
}
