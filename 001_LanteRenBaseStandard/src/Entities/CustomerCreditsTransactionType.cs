namespace LanteRen.BaseStandard.Entities
{
    /// <summary>
    /// Credit or debit transaction type; BridaliaUnits and BillingPlanID are null when the type is not
    /// fixed to a plan.
    /// </summary>
    public class CustomerCreditsTransactionType
    {
        public short CreditTypeIndex { get; set; }
        public string CreditTypeName { get; set; }
        public string CreditTypeDisplayName { get; set; }
        public decimal?  BridaliaUnits { get; set; }
        public bool HasInclusionInAllowance { get; set; }
        public decimal? BillingPlanID { get; set; }
        public bool? IsConfigurableAccordingToBillingPlan { get; set; }
        public bool IsTransactionCustomerAssetable { get; set; }
    }
}
