using System;
using System.Collections.Generic;

namespace LanteRen.BaseStandard.Entity
{
    /// <summary>
    /// Holds the internet vmail addresses for one asset, keyed by an integer index, together with
    /// the state of its license.
    /// </summary>
    public class AssetInternetVmailAddressesEntity
    {
        /// <summary>
        /// gets or sets the asset Guid
        /// </summary>
        public Guid AssetGuid { get; set; }

        /// <summary>
        /// gets or sets asset internet setting index
        /// </summary>
        public int InternetSettingIndex { get; set; }

        /// <summary>
        /// gets or sets the asset name
        /// </summary>
        public string AssetName { get; set; }

        /// <summary>
        /// gets or sets the dictionary of internet vmail addresses
        /// </summary>
        public Dictionary<int, string> ListInternetVmailAddresses { get; set; } = new Dictionary<int, string>();

        /// <summary>
        /// gets or sets the license expiry date
        /// </summary>
        public DateTime LicenseExpiryDate { get; set; } = DateTime.UtcNow.AddMonths(-1);

        /// <summary>
        /// gets or sets the licence renewed by
        /// </summary>
        public string LicenseRenewedBy { get; set; }

        /// <summary>
        /// gets or sets the license renewed on
        /// </summary>
        public DateTime LicenseRenewedOn { get; set; }
    }
}
