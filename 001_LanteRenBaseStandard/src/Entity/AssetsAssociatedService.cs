using System;


namespace LanteRen.BaseStandard.Entity
{
    /// <summary>
    /// asset's associated service entity 
    /// </summary>
    public class AssetsAssociatedService
    {
        /// <summary>
        /// gets or sets asset service index
        /// </summary>
        public int AssetServiceIndex { get; set; }

        /// <summary>
        /// gets or sets asset index
        /// </summary>
        public int AssetIndex { get; set; }

        /// <summary>
        /// gets or sets bridalia service index
        /// </summary>
        public int BridaliaServiceIndex { get; set; }

        /// <summary>
        /// gets or sets service foreignkey
        /// </summary>
        public int ServiceForeignkey { get; set; }

        /// <summary>
        /// gets or sets service expiry type
        /// </summary>
        public short ServiceExpiryType { get; set; }

        /// <summary>
        /// gets or sets service expires on
        /// </summary>
        public DateTime? ServiceExpiresOn { get; set; }

        /// <summary>
        /// gets or sets service expires changed on
        /// </summary>
        public DateTime? ServiceExpiresChangedOn { get; set; }

        /// <summary>
        /// gets or sets service expires changed by
        /// </summary>
        public string ServiceExpiresChangedBy { get; set; }

        /// <summary>
        /// gets or sets is service enabled
        /// </summary>
        public bool? IsServiceEnabled { get; set; }

        /// <summary>
        /// gets or sets service enabled changed on
        /// </summary>
        public DateTime? ServiceEnabledChangedOn { get; set; }

        /// <summary>
        /// gets or sets service enabled changed by
        /// </summary>
        public string ServiceEnabledChangedBy { get; set; }

        /// <summary>
        /// gets or sets last seen on
        /// </summary>
        public DateTime? LastSeenOn { get; set; }

        /// <summary>
        /// gets or sets last apr on
        /// </summary>
        public DateTime? LastAprOn { get; set; }

        /// <summary>
        /// gets or sets is on demo
        /// </summary>
        public bool? IsOnDemo { get; set; }

        /// <summary>
        /// gets or sets demo expires on
        /// </summary>
        public DateTime? DemoExpiresOn { get; set; }
    }
}
