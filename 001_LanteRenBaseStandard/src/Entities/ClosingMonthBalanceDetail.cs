/*
 * Month-end balance summary for one billing user: last month's and current balance, usage to date,
 * this month's purchases or earned credit as named amounts with their total, the critical limits,
 * the final balance, the company name and a summary message. Every value is plainly settable and
 * none is computed here.
 */
using System.Collections.Generic;

namespace LanteRen.BaseStandard.Entities
{
    public class ClosingMonthBalanceDetail
    {
        public Entity.BridaliaBillingUserProfile BillingUserProfile { get; set; }
        public bool IsAccountHavingBillableAssets { get; set; }
        public decimal UsageTillDate { get; set; }
        public decimal LastMonthBalance { get; set; }
        public decimal CurrentBalance { get; set; }
        public List<KeyValuePair<string, decimal>> ThisMonthPurchaseOrCreditEarned { get; set; }
        public decimal TotalCreditPurchasedOrEarned { get; set; }
        public decimal CriticalLimit { get; set; }
        public decimal CriticalLimitPerAsset { get; set; }
        public decimal FinalBalance { get; set; }


        public string CompanyName { get; set; }

        public string SumaryMessage { get; set; }
    }
}
