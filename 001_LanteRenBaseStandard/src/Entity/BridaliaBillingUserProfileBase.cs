using System;


namespace LanteRen.BaseStandard.Entity
{
    /// <summary>
    /// Base implementation of BridaliaBilling user profile
    /// </summary>
    public class BridaliaBillingUserProfileBase
    {
        /// <summary>
        /// gets or sets userguid
        /// </summary>
        public Guid UserGuid { get; set; }

        /// <summary>
        /// gets or sets user name
        /// </summary>
        public string UserName { get; set; }

        /// <summary>
        /// gets or sets company name
        /// </summary>
        public string CompanyName { get; set; }

        /// <summary>
        /// gets or sets customer name and company
        /// </summary>
        public string CustomerNameAndCompany { get; set; }

        /// <summary>
        /// gets or sets bridalia billing type index
        /// </summary>
        public Int16 BillingAccountTypeIndex { get; set; }
    }
}
