using LanteRen.BaseStandard.Enums;
using System;
using System.Net.Http.Headers;

namespace LanteRen.BaseStandard.Entity
{
    /// <summary>
    /// gets or sets asset terminal
    /// </summary>
    public class AssetTerminal : SatelliteTerminalBase
    {
        /// <summary>
        /// gets or sets terminal serial number
        /// </summary>
        public string TerminalSerialNumber { get; set; }

        /// <summary>
        /// gets or sets terminal manufacturer
        /// </summary>
        public string TerminalManufacturer { get; set; }

        /// <summary>
        /// gets or sets the repeat power failure alert in minutes
        /// </summary>
        public int RepeatPowerFailureAlertInMinutes { get; set; } = 180;

        /// <summary>
        /// gets or sets asset id
        /// </summary>
        public int AssetID { get; set; }

        /// <summary>
        /// gets or sets asset name
        /// </summary>
        public string AssetName { get; set; }

        /// <summary>
        /// gets or sets asset guid
        /// </summary>
        public Guid AssetGuid { get; set; }

        /// <summary>
        /// gets or sets customer company name
        /// </summary>
        public string CustomerCompanyName { get; set; }

        /// <summary>
        /// gets asset category
        /// </summary>
        public Enums.BridaliaAssetCategories AssetCategory
        {
            // Always returns SeaAsset, whatever the terminal is.
            get { return BridaliaAssetCategories.SeaAsset; }
        }

        /// <summary>
        /// gets or sets distributor company name
        /// </summary>
        public string DistributorCompanyName { get; set; }

        /// <summary>
        /// gets or sets billing planid
        /// </summary>
        public int BillingPlanID { get; set; }

        /// <summary>
        /// gets or sets billing plan type
        /// </summary>
        public Int16 BillingPlanType { get; set; }

        /// <summary>
        /// gets or sets BillingPlan Name
        /// </summary>
        public string BillingPlanName { get; set; }

        /// <summary>
        /// gets or sets registration date time
        /// </summary>
        public DateTime? RegistrationDateTime { get; set; }

        private string _registrationDatetimeFormated = "";

        public string RegisterationDatetimeFormated
        {
            get { return _registrationDatetimeFormated; }
            set { _registrationDatetimeFormated = value; }
        }

        /// <summary>
        /// gets or sets the position report interval in mintues
        /// </summary>
        public int? PositionReportIntervalInMinutes { get; set; }

        /// <summary>
        /// gets or sets apr distance
        /// </summary>
        public int? AprDistance { get; set; }

        /// <summary>
        /// gets or sets position interval modified by
        /// </summary>
        public string PositionIntervalModifiedBy { get; set; }

        /// <summary>
        /// gets or sets position interval modified on
        /// </summary>
        public DateTime? PositionIntervalModifiedOn { get; set; }

        /// <summary>
        /// gets or sets position interval modified on formated
        /// </summary>
        public string PositionIntervalModifiedOnFormated { get; set; }

        /// <summary>
        /// gets or sets ssas last alert type
        /// </summary>
        public short? SsasLastAlertType { get; set; }

        /// <summary>
        /// gets or sets ssas status changed on
        /// </summary>
        public DateTime? SsasStatusChangedOn { get; set; }

        /// <summary>
        /// gets or sets ssas status changed by
        /// </summary>
        public string SsasStatusChangedBy { get; set; }

        /// <summary>
        /// gets or sets suspend service for days
        /// </summary>
        public int? SuspendServiceForDays { get; set; }

        /// <summary>
        /// gets or sets ssas sevice unsuspend date time
        /// </summary>
        public DateTime? SsasServiceUnsuspendDataTime { get; set; }

        /// <summary>
        /// gets or sets ssas last tested on
        /// </summary>
        public DateTime? SsasLastTestedOn { get; set; }

        /// <summary>
        /// gets or sets is web set test mode on
        /// </summary>
        public bool? IsWebSetTestModeON { get; set; }

        /// <summary>
        /// gets or sets web set test mode on data time
        /// </summary>
        public DateTime? WebSetTestModeONDateTime { get; set; }

        /// <summary>
        /// gets or sets enable power alerts
        /// </summary>
        public bool EnablePowerAlerts { get; set; }

        /// <summary>
        /// gets or sets repeat power failure alerts
        /// </summary>
        public bool RepeatPowerFailureAlerts { get; set; }

        /// <summary>
        /// gets or sets power pack hardware version
        /// </summary>
        public string PowerPackHardwareVersion { get; set; }

        /// <summary>
        /// gets or sets has built in battery feature
        /// </summary>
        public bool HasBuiltInBatteryFeature { get; set; }

        /// <summary>
        /// gets or sets provides system power alerts
        /// </summary>
        public bool ProvidesSystemPowerAlerts { get; set; }

        /// <summary>
        /// gets or sets built in battery last changed on
        /// </summary>
        public DateTime? BuiltInBatteryLastChangedOn { get; set; }

        /// <summary>
        /// gets or sets last seen on
        /// </summary>
        public DateTime? LastSeenOn { get; set; }

        /// <summary>
        /// gets or sets lastseen on formated
        /// </summary>
        public string LastSeenOnFormated { get; set; } = "";

        /// <summary>
        /// gets or sets bridalia customer package installed index
        /// </summary>
        public int? BRIDALIACustomerPackageInstalledIndex { get; set; }

        /// <summary>
        /// gets or sets service expiry type
        /// </summary>
        public short ServiceExpiryType { get; set; }

        /// <summary>
        /// gets or sets service expires on
        /// </summary>
        public DateTime? ServiceExpiresOn { get; set; }

        /// <summary>
        /// gets or sets user login id
        /// </summary>
        public string UserLoginID { get; set; }

        /// <summary>
        /// gets or sets deactivationreasonindex
        /// </summary>
        public short? DeactivationReasonIndex { get; set; }

        /// <summary>
        /// gets or sets show to billing user
        /// </summary>
        public bool? ShowToBillingUser { get; set; }

        /// <summary>
        /// Defaults to visible, while the nullable ShowToBillingUser defaults to null.
        /// </summary>
        public bool ShowToBillingCustomer { get; set; } = true;

        /// <summary>
        /// gets or sets should send notification
        /// </summary>
        public bool ShouldSendNotifications { get; set; }

        /// <summary>
        /// gets or sets sky wave gateway
        /// </summary>
        public string SkyWaveGateway { get; set; }

        /// <summary>
        /// gets or sets item number or other info
        /// </summary>
        public string ItemNumberOrOtherInfo { get; set; }
    }
}
