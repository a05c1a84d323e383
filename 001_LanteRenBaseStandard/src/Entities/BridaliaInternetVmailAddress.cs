/*
 * One internet email address linked to a vessel vmail entry, with the asset name and an optional
 * asset index.
 */
namespace LanteRen.BaseStandard.Entities
{
    public class BridaliaInternetVmailAddress
    {
        public string AssetName { get; set; }
        public int VesselInternetEMailAddressIndex { get; set; }
        public string InternetEmailAddress { get; set; }
        public int? AssetIndex { get; set; }
    }
}
