/*
 * Session data for the signed-in user: identity, first and last name, asset and terminal lists
 * held as strings, role name and type, a role list, and a JwtTokenModel. Its Dispose only sets a
 * flag, so disposing an instance does not clear the token or any other property.
 */
using LanteRen.BaseStandard.Enums;

namespace GalvoZo.Models
{
    public class LoggedInUser : IDisposable
    {
        public int UserID { get; set; }
        public Guid UserGuid { get; set; }
        public string UserName { get; set; }

        public string FirstName { get; set; }

        public string LastName { get; set; }

        public string ActivatedAssets { get; set; }

        public string DeactivatedAssets { get; set; }

        public string DromateTerminals { get; set; }

        public string UserRole { get; set; }

        public int UserRoleType { get; set; }

        public List<BridaliaUserRole> LoggedInUserRoles { get; set; }

        public JwtTokenModel JwtToken { get; set; }

        bool disposedValue;

        /// <summary>
        /// Repeated calls are harmless; only the first sets disposedValue.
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
            // Do not change this code. Put cleanup code in 'Dispose(bool disposing)' method
            Dispose(disposing: true);
            GC.SuppressFinalize(this);
        }
    }
}
