/*
 * Asynchronous contract for stored notification records: listing all or only unread ones, marking
 * all as read, and adding, updating or deleting them. Add returns an int, while update, single
 * delete and mark-all-read return a success flag.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using GalvoZo.Models;

namespace GalvoZo.Interfaces;

public interface INotificationsGateway : IDisposable
{
    Task<List<NotificationsModel>> GetAllNotifications();
    Task<List<NotificationsModel>> GetUnReadNotification();
    Task<bool> MarkAsReadAllNotifications();
    Task<int> AddNewNotification(NotificationsModel dboNotification);
    Task<bool> UpdateNotification(NotificationsModel dboNotification);
    Task<bool> DeleteNotification(NotificationsModel dboNotification);
    Task<NotificationsModel> DeleteAllNotifications();
}
