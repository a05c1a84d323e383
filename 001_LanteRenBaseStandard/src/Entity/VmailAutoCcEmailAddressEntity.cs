/*
 * One address copied automatically on vmail, tied to a parent vmail address by type and index,
 * with the account type and creation and change stamps.
 */
using System;

namespace LanteRen.BaseStandard.Entity
{
    public class VmailAutoCcEmailAddressEntity
    {
        public int BridaliaVmailSettingIndex { get; set; }
        public string AutoCCEmailAddress { get; set; }
        public string CreatedBy { get; set; }
        public DateTime CreatedOn { get; set; }
        public string ModifiedBy { get; set; }
        public DateTime ModifiedOn { get; set; }        
        public int VmailAcccountType { get; set; }
        public short ParentVmailAddressType { get; set; }
        public int ParentVmailAddressIndex { get; set; }
    }
}
