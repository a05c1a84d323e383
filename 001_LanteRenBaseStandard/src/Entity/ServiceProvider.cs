/*
 * Record of one service provider: its index and enum value, names, flags for future availability
 * and for showing in the billing calculator screen, and creation and change stamps.
 */
using System;

namespace LanteRen.BaseStandard.Entity
{
    public class ServiceProvider
    {
        public int ServiceProviderIndex { get; set; }
        public int ServiceProviderEnumIndex { get; set; }
        public string ServiceProviderName { get; set; }
        public string ServiceProviderDisplayName { get; set; }
        public bool IsAvailableInFuture { get; set; }
        public bool ShowInBillingCalculatorScreen { get; set; }
        public string CreatedBy { get; set; }
        public DateTime CreatedOn { get; set; }
        public string ModifiedBy { get; set; }
        public DateTime ModifiedOn { get; set; }

    }
}
