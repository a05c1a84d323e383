using System;


namespace LanteRen.BaseStandard.Entity
{
    /// <summary>
    /// asset entity
    /// </summary>
    public class AssetBillingBaseEntity : SatelliteTerminalBase
    {
        /// <summary>
        /// gets or sets the asset guid
        /// </summary>
        public Guid AssetGuid { get; set; }

        /// <summary>
        /// gets or sets the asset index
        /// </summary>
        public int AssetIndex { get; set; }

        /// <summary>
        /// gets or sets assetname
        /// </summary>
        public string AssetName { get; set; }

        /// <summary>
        /// gets or sets calculate billing days
        /// </summary>
        public int CalculateBillingDays { get; set; }

        /// <summary>
        /// gets or sets billing plan id
        /// </summary>
        public int BillingPlanID { get; set; }
    }
}
