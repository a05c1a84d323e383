/*
 * Holds an asset's AIS service state for one master user: whether the service was added, enabled
 * or on demo, when it expires, who last changed the enabled state and when, and the service index
 * and type. Null flags and dates mean unset.
 */
using System;

namespace LanteRen.BaseStandard.Entities
{
    public class AisServiceDetailEntity
    {
        public string AssetName { get; set; }
        public int AssetID { get; set; }
        public Guid AssetGuid { get; set; }
        public int AssetServiceIndex { get; set; }
        public Guid MasterUserGuid { get; set; }
        public bool IsAssetHavingAisServiceAdded { get; set; }
        public bool? IsServiceEnabled { get; set; }
        public bool? IsServiceOnDemo { get; set; }
        public DateTime? ServiceExpiresOn { get; set; }
        public DateTime? ServiceEnabledChangedOn { get; set; }
        public string ServiceEnabledChangedBy { get; set; }
        public int BridaliaServiceIndex { get; set; }
        public int BridaliaServiceType { get; set; }
    }
}
