/*
 * Persists the signed-in user's profile row in the local database, using one DatabaseContext per
 * call. GetLogedInUser treats the first row returned as the current user. When the table is empty,
 * it returns a default UserProfileModel with UserID 0 and null strings.
 */
using GalvoZo.Interfaces;
using GalvoZo.Models;

namespace GalvoZo.Data
{
    internal class UserProfileGateway : IUserProfileGateway, IDisposable
    {
        bool disposedValue;

        public async Task<int> AddUserProfileSettings(UserProfileModel dboUser)
        {
            using (var db = new DatabaseContext())
            {
                return await db.AddItemAsync<UserProfileModel>(dboUser);
            }
        }

        public async Task<bool> ClearUserCredentials(UserProfileModel dboUser)
        {
            using (var db = new DatabaseContext())
            {
                return await db.DeleteItemAsync<UserProfileModel>(dboUser);
            }
        }

        public async Task<UserProfileModel> GetLogedInUser()
        {
            UserProfileModel dboUser = new UserProfileModel();
            using (var db = new DatabaseContext())
            {
                var user = await db.GetAllAsync<UserProfileModel>();
                if (user != null && user.Any())
                {
                    // Fields are copied into a new instance, so edits to the result are not saved
                    // until UpdateUserNameAndPassword is called.
                    dboUser.UserGuid = user[0].UserGuid;
                    dboUser.UserID = user[0].UserID;
                    dboUser.UserName = user[0].UserName;
                    dboUser.Password = user[0].Password;
                    dboUser.LastIndexOfNotificationReceived = user[0].LastIndexOfNotificationReceived;
                }
            }

            return dboUser;
        }

        /// <summary>
        /// Matches on UserID, the primary key, so a model whose UserID is not stored returns false
        /// and nothing is written.
        /// </summary>
        public async Task<bool> UpdateUserNameAndPassword(UserProfileModel dboUser)
        {
            using (var db = new DatabaseContext())
            {
                return await db.UpdateItemAsync<UserProfileModel>(dboUser);
            }
        }

        #region IDisposable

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
        /// Explicit implementation: callers reach Dispose only through an IDisposable reference or
        /// a using statement.
        /// </summary>
        void IDisposable.Dispose()
        {
            // Do not change this code. Put cleanup code in 'Dispose(bool disposing)' method
            Dispose(disposing: true);
            GC.SuppressFinalize(this);
        }
        #endregion
    }
}
