/*
 * A reason that can be given when deactivating a terminal. It carries a flag for hiding the asset
 * from the billing user, soft-delete state with a nullable DeletedOn, audit stamps, and a flag
 * limiting the reason to support users.
 */
using System;

namespace LanteRen.BaseStandard.Entity
{
    public class TerminalDeactivationReasonEntity
    {
        public short TerminalDeactivationReasonIndex { get; set; }
        public string DeactivationReason { get; set; }
        public bool ShouldUpdateAssetNotToShowBillingUser { get; set; }
        public string CreatedBy { get; set; }
        public DateTime CreatedOn { get; set; }
        public string DeletedBy { get; set; }
        public Nullable<DateTime> DeletedOn { get; set; }
        public string ModifiedBy { get; set; }
        public DateTime ModifiedOn { get; set; }
        public bool IsDeleted { get; set; }
        public bool IsForBridaliaSupportUsersOnly { get; set; }
    }
}
