/*
 * Links an asset to its AIS tracking: whether it is tracked by IMO or MMSI, that value as text,
 * when it was last seen, and the data provider.
 */
using LanteRen.BaseStandard.Enums;
using System;

namespace LanteRen.BaseStandard.Entity.OrbcomAIS
{
    public class AisAssetReportingDetail
    {
        public int Assetindex { get; set; }
        public string AssetName { get; set; }
        public Guid AssetGuid { get; set; }
        public short ImoOrMmsiAdditionType { get; set; }
        public string ImoOrMmsiValue { get; set; }
        public DateTime? LastSeenOn { get; set; }
        public int ServiceProviderEnumIndex { get; set; }
    }
}
