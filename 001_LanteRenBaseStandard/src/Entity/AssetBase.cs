using System;
using System.Collections.Generic;

namespace LanteRen.BaseStandard.Entity
{
    public class AssetBase
    {
        /// <summary>
        /// gets or sets asset id
        /// </summary>
        public int AssetID { get; set; }

        /// <summary>
        /// gets or sets asset guid
        /// </summary>
        public Guid AssetGuid { get; set; }

        /// <summary>
        /// gets or sets asset name
        /// </summary>
        public string AssetName { get; set; }

        /// <summary>
        /// gets or sets master user id
        /// </summary>
        public Guid MasterUserID { get; set; }

        /// <summary>
        /// gets or sets mobile id
        /// </summary>
        public string MobileID { get; set; }

        /// <summary>
        /// gets or sets account manager id
        /// </summary>
        public Guid AccountManagerID { get; set; }

        /// <summary>
        /// gets or sets asset's associated services
        /// </summary>
        public IEnumerable<AssetsAssociatedService> AssetsAssociatedServices { get; set; }

        /// <summary>
        /// This Dispose holds no resources and does nothing. Subclasses that declare IDisposable
        /// declare their own empty Dispose, which hides this one.
        /// </summary>
        public void Dispose()
        {
        }
    }
}
