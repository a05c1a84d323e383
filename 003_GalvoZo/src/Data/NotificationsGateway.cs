/*
 * Stores and reads notifications in the local database through the NotificationsModel table. Every
 * method creates a fresh DatabaseContext in a using block and performs one operation, so calls
 * share no state beyond the database file itself. Reads come back either as copies sorted newest
 * first or as filtered rows, and the mark-as-read path updates rows one at a time.
 */
using GalvoZo.Interfaces;
using GalvoZo.Models;
using GalvoZo.Services;

namespace GalvoZo.Data
{
    internal class NotificationsGateway : INotificationsGateway, IDisposable
    {
        bool disposedValue;

        public NotificationsGateway() { }
        /// <summary>
        /// Returns the inserted row count from AddItemAsync; the generated MobileNotificationIndex
        /// is written back into dboNotification.
        /// </summary>
        public async Task<int> AddNewNotification(NotificationsModel dboNotification)
        {
            using (var db = new DatabaseContext())
            {
                return await db.AddItemAsync<NotificationsModel>(dboNotification);
            }
        }

        public async Task<bool> DeleteNotification(NotificationsModel dboNotification)
        {
            using (var db = new DatabaseContext())
            {
                return await db.DeleteItemAsync<NotificationsModel>(dboNotification);
            }
        }

        public async Task<List<NotificationsModel>> GetAllNotifications()
        {
            List<NotificationsModel> toReturn = new List<NotificationsModel>();

            using (MobileBridaliaNotificationService notificationService = new MobileBridaliaNotificationService())
            {
                using (var db = new DatabaseContext())
                {
                    var notifcations = await db.GetAllAsync<NotificationsModel>();
                    if (notifcations != null && notifcations.Any())
                    {
                        // Comparing y to x sorts descending by ReceivedOn, so entries received at
                        // 09:00, 11:00 and 10:00 come out as 11:00, 10:00, 09:00.
                        notifcations.Sort(delegate (NotificationsModel x, NotificationsModel y)
                        {
                            return y.ReceivedOn.CompareTo(x.ReceivedOn);
                        });

                        foreach (var item in notifcations)
                        {
                            // Each row is copied into a new model; AssetName is not copied, and
                            // CreatedOn holds the copy's construction time rather than the stored
                            // value.
                            NotificationsModel n = new NotificationsModel();

                            n.MobileNotificationIndex = item.MobileNotificationIndex;
                            n.AssetGuid = item.AssetGuid;
                            n.BillingProfileIndex = item.BillingProfileIndex;
                            n.MessageBody = item.MessageBody;
                            n.MessageType = item.MessageType;
                            n.ReceivedOn = item.ReceivedOn;
                            n.IsRead = item.IsRead;

                            toReturn.Add(n);
                        }
                    }
                }

                // An empty or missing table yields an empty list, never null.
                return toReturn;
            }
        }

        public async Task<List<NotificationsModel>> GetUnReadNotification()
        {
            List<NotificationsModel> toReturn = new List<NotificationsModel>();
            using (var db = new DatabaseContext())
            {
                // An expression rather than a delegate, so sqlite-net can turn it into a WHERE
                // clause.
                System.Linq.Expressions.Expression<Func<NotificationsModel, bool>> isUnread = a => a.IsRead == false;

                // The query result replaces the empty list above, and it can be null if
                // DatabaseContext holds no connection.
                toReturn = await db.GetFileteredAsync<NotificationsModel>(isUnread);
            }

            return toReturn;
        }

        /// <summary>
        /// Updates the unread rows one at a time, so a failure partway leaves some marked and some
        /// not. True when there were unread rows and every update succeeded.
        /// </summary>
        public async Task<bool> MarkAsReadAllNotifications()
        {
            bool toReturn = false;

            using (var db = new DatabaseContext())
            {
                System.Linq.Expressions.Expression<Func<NotificationsModel, bool>> isUnread = a => a.IsRead == false;

                var unReadNotifications = await db.GetFileteredAsync<NotificationsModel>(isUnread);

                if (unReadNotifications != null)
                {
                    toReturn = unReadNotifications.Any();
                    foreach (var n in unReadNotifications)
                    {
                        // The flag is set on the fetched row before updating, because UpdateAsync
                        // writes every column of the row matched by primary key.
                        n.IsRead = true;
                        if (!await db.UpdateItemAsync<NotificationsModel>(n))
                            toReturn = false;
                    }
                }
            }

            return toReturn;
        }

        public async Task<bool> UpdateNotification(NotificationsModel notification)
        {
            bool toReturn = false;

            using (var db = new DatabaseContext())
            {
                // A null notification skips the database and returns false.
                if (notification != null)
                {
                    toReturn = await db.UpdateItemAsync<NotificationsModel>(notification);
                }

                return toReturn;
            }
        }

        public async Task<NotificationsModel> DeleteAllNotifications()
        {
            using (var db = new DatabaseContext())
            {
                // The deleted-row result is discarded; callers get a new empty NotificationsModel
                // whatever the outcome.
                await db.DeleteAllAsync<NotificationsModel>();
            }

            return new NotificationsModel();
        }

        #region IIDisposable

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
            // Do not change this code. Put cleanup code in 'Dispose(bool disposing)' method
            Dispose(disposing: true);
            GC.SuppressFinalize(this);
        }

        #endregion
    }
}
