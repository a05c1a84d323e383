/*
 * Form model for one asset's position report interval, distance-based reporting and power alerts,
 * with the list of interval choices to offer.
 */
using System;
using System.Collections.Generic;

namespace LanteRen.BaseStandard.Entity
{
    public class PositionReportFrequencyAndPowerAlerts
    {
        public Guid AssetGuid { get; set; }
        public string AssetName { get; set; }
        public string BridaliaModel { get; set; }
        public string BillingPlanName { get; set; }
        public int PositionInternalInMinutes { get; set; }
        public bool EnableAprDistanceControl { get; set; }
        public int NuticalMilesTrackByDistance { get; set; }
        public string LastModifiedBy { get; set; }

        public bool ShowPowerAlertsOptions { get; set; }
        public bool EnablePowerAlerts { get; set; }
        /// <summary>
        /// Defaults for a new instance: repeating power failure alerts is off, and the repeat
        /// interval is 180 minutes, that is three hours.
        /// </summary>
        public bool RepeatPowerFailureAlerts { get; set; } = false;
        public int RepeatPowerFailureAlertInMinutes { get; set; } = 180;

        public bool IsOpenedInModal { get; set; }
        public Dictionary<int, string> NumberOfPositionList { get; set; }
    }
}
