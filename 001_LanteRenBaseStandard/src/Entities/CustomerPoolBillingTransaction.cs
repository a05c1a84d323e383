/*
 * One pool billing entry for a customer: its index, its transaction type given by index, name and
 * display name, the user, the unit amount, and who created it and when.
 */
using System;

namespace LanteRen.BaseStandard.Entities
{
    public class CustomerPoolBillingTransaction
    {
        public int PoolTransactionIndex { get; set; }
        public int PoolTransactionItemTypeIndex { get; set; }
        public string PoolTransactionTypeName { get; set; }
        public string PoolTransactionTypeDisplayName { get; set; }
        public Guid UserId { get; set; }
        public decimal PoolBridaliaUnits { get; set; }
        public string CreatedBy { get; set; }
        public DateTime CreatedOn { get; set; }
    }
}
