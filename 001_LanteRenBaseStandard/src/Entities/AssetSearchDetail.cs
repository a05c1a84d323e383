/*
 * Search details for one asset: its name and ids, call sign, IMO and MMSI, terminal identifiers,
 * and linked vmail addresses. IMO is optional and the internet addresses are held as a list.
 */
using System;
using System.Collections.Generic;

namespace LanteRen.BaseStandard.Entities
{
    public class AssetSearchDetail
    {
        public string AssetName { get; set; }
        public int AssetID { get; set; }
        public Guid AssetGuid { get; set; }
        public string CallSign { get; set; }
        public int? IMO { get; set; }
        public string MMSI { get; set; }
        public string MobileId { get; set; }
        public string IMN { get; set; }
        public string TerminalSerialNumber { get; set; }
        public string MobileIdOrIMN { get; set; }
        public List<string> InternetVmailAddresses { get; set; }
        public string IdpVmailAddress { get; set; }
    }
}
