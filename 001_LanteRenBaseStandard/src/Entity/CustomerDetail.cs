using System;

namespace LanteRen.BaseStandard.Entity
{
    /// <summary>
    /// The user details for a customer. Note that LastLogin is stored as text, not as a DateTime.
    /// </summary>
    public class CustomerDetail
    {

        /// <summary>
        /// gets or sets user guid
        /// </summary>
        public Guid UserGuid { get; set; }

        /// <summary>
        /// gets or sets prefix
        /// </summary>
        public string Prefix { get; set; }

        /// <summary>
        /// gets or sets  first name
        /// </summary>
        public string FirstName { get; set; }

        /// <summary>
        /// gets or sets last name
        /// </summary>
        public string LastName { get; set; }

        /// <summary>
        /// gets or sets login id
        /// </summary>
        public string LoginID { get; set; }

        /// <summary>
        /// gets or sets email
        /// </summary>
        public string Email { get; set; }

        /// <summary>
        /// gets or sets account manager
        /// </summary>
        public string AccountManager { get; set; }

        /// <summary>
        /// gets or sets user type
        /// </summary>
        public int UserType { get; set; }

        /// <summary>
        /// gets or sets userTypeDetail
        /// </summary>
        public string UserTypeDetail { get; set; }

        /// <summary>
        /// gets or sets should send login confirmation
        /// </summary>
        public bool ShouldSendLoginConfirmationEmail { get; set; }

        /// <summary>
        /// gets or sets last login
        /// </summary>
        public string LastLogin { get; set; }

        /// <summary>
        /// gets or sets created by
        /// </summary>
        public string CreatedBy { get; set; }

        /// <summary>
        /// gets or sets created on
        /// </summary>
        public DateTime CreatedOn { get; set; }

        /// <summary>
        /// gets or sets created on formated
        /// </summary>
        public string CreatedOnFormatted { get; set; }
    }
}
