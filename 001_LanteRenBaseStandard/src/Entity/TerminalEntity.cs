/*
 * Flat record for one satellite terminal. It covers who sold and owns the terminal, its reporting
 * and alert settings, activation and billing state, hardware details and audit stamps. Company,
 * plan and model display names sit beside the matching ids as plain strings with no link to them
 * inside this class. Nullable members mark settings a terminal may never have had. Non-nullable
 * ones such as BillingPlanID, AprDistance and BridaliaModel are zero when unset.
 */
using System;

namespace LanteRen.BaseStandard.Entity
{    
    public class TerminalEntity
    {
        public int TerminalIndex { get; set; }
        public string MobileID { get; set; }
        public string TransceiverModel { get; set; }
        /// <summary>
        /// Each IsSoldBy flag pairs with the id of that seller. The class does not check that a set
        /// flag has a matching id.
        /// </summary>
        public bool IsSoldByCompany { get; set; }
        public Guid? CustomerID { get; set; }
        public bool IsSoldByDistributor { get; set; }
        public Guid? DistributorID { get; set; }
        /// <summary>
        /// The interval, and the user and time of its last change, are three separate members that
        /// callers update together.
        /// </summary>
        public int? PositionReportIntervalInMinutes { get; set; }
        public string PositionReportChangedBy { get; set; }
        public DateTime? PositionReportChangedOn { get; set; }
        public string CreatedBy { get; set; }
        public DateTime CreatedOn { get; set; }
        public string CreatedByIP { get; set; }
        public string ModifiedBy { get; set; }
        public DateTime ModifiedOn { get; set; }
        public string ModifiedByIP { get; set; }
        public short BridaliaModel { get; set; }
        public short? SsasLastAlertType { get; set; }
        public DateTime? SsasStatusChangedOn { get; set; }
        public string SsasStatusChangedBy { get; set; }
        public DateTime? SsasLastTestedOn { get; set; }
        public int AprDistance { get; set; }
        public short? SWGatewayAccountIndex { get; set; }
        public bool? IsWebSetInTestMode { get; set; }
        public DateTime? WebSetInTestModeOn { get; set; }
        public DateTime? LastStndPositionOn { get; set; }
        public string Manufacturer { get; set; }
        public string TransceiverSerialNumber { get; set; }
        public string ItemNumberOrOtherInfo { get; set; }
        public int? CalculatedBillingDays { get; set; }
        public short BridaliaActivation { get; set; }
        public short? BackEndServerActivation { get; set; }
        public int BillingPlanID { get; set; }
        public string PowerPackHardwareVersion { get; set; }
        /// <summary>
        /// Power alert settings. All three are nullable, so null means the terminal has no stored
        /// choice.
        /// </summary>
        public bool? EnablePowerAlerts { get; set; }
        public bool? RepeatPowerFailureAlerts { get; set; }
        public int? RepeatPowerFailureAlertTimeInMinutes { get; set; }
        public int? rPackVersion { get; set; }
        public bool? IsSoldByReseller { get; set; }
        public Guid? ResellerID { get; set; }
        public DateTime? InternalBatteryChangedOn { get; set; }
        public DateTime? RegistrationDatetime { get; set; }
        public DateTime? BridaliaActivationChangedOn { get; set; }        
        public int? BRIDALIACustomerPackageInstalledIndex { get; set; }
        public string BridaliaInternalSatCSSASMessageParsingCode { get; set; }
        public short? TerminalDeactivationReasonIndex { get; set; }
        public short? SsasServiceSuspendedDays { get; set; }
        public bool? IsSsasServiceSuspended { get; set; }
        public DateTime? SsasServiceUnsuspendDataTime { get; set; }
        public string CustomerCompanyName { get; set; }
        public string DistributorCompanyName { get; set; }
        public string BillingPlanDisplayName { get; set; }
        public string BridaliaModelName { get; set; }
        public string ResellerCompanyName { get; set; }
        public int? PowerPackVersion { get; set; }
    } 
}
