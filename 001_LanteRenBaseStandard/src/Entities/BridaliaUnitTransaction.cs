/*
 * Adds display and billing details to a unit transaction: asset and company names, the counterpart
 * user, creation time, message service id, and allowance and billing-plan flags.
 */
using System;

namespace LanteRen.BaseStandard.Entities
{
    public class BridaliaUnitTransaction : BridaliaUnitTransactionBase
    {
        private string _createdOnString = string.Empty;
        public string AssetName { get; set; }
        public string CompanyName { get; set; }        
        public Guid? FromOrToUserID { get; set; }
        public DateTime? CreatedOn { get; set; }
        public string CreatedOnString
        {
            // Built from CreatedOn on every read, using the format dd-MMM-yyyy HH:mm in the
            // current culture. A null CreatedOn gives an empty string.
            get 
            {
                if (CreatedOn != null)
                    return CreatedOn.Value.ToString("dd-MMM-yyyy HH:mm");
                return "";
            }
            set
            {
                _createdOnString = value;
            }
        }
           
        public long? MessageServiceID { get; set; }
        public bool HasInclusionInAllowance { get; set; }
        public bool IsConfigurableTranactionTypeAccordingToBillingPlan { get; set; }
        public bool IsTransactionCustomerAssetable { get; set; }
    }
}
