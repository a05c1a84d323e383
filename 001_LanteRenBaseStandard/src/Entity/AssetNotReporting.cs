using System;


namespace LanteRen.BaseStandard.Entity
{
    /// <summary>
    /// An asset whose terminal has not reported, with text versions of its last position and next
    /// expected report times.
    /// </summary>
    public class AssetNotReporting : AssetBase, IDisposable
    {
        /// <summary>
        /// gets or sets Terminal's BRIDALIA Model number
        /// </summary>
        public short TerminalBRIDALIAModelID { get; set; }

        /// <summary>
        /// gets or sets terminal's ID
        /// </summary>
        public int TerminalID { get; set; }

        /// <summary>
        /// gets or sets terminal service provider
        /// </summary>
        public short TerminalServiceProviderID { get; set; }

        /// <summary>
        /// gets or sets the terminal's BRIDALIA Model number
        /// </summary>
        public string TerminalBRIDALIAModel { get; set; }

        private string _lastStandardPositionOnStr = string.Empty;
        

        /// <summary>
        /// gets or sets the last standard position on 
        /// </summary>
        public DateTime? LastStandardPositionOn { get; set; }

        /// <summary>
        /// gets or sets the last standard position on as string
        /// </summary>
        public string LastStandardPositionOnStr
        {
            get
            {
                // A string that was set explicitly takes priority over the formatted value of
                // LastStandardPositionOn. Setting null or an empty string returns the getter to
                // the computed value.
                if (!string.IsNullOrEmpty(_lastStandardPositionOnStr))
                    return _lastStandardPositionOnStr;

                if (LastStandardPositionOn.HasValue)
                    return LastStandardPositionOn.Value.ToString("dd-MMM-yy HH:mm");

                return string.Empty;
            }
            set { _lastStandardPositionOnStr = value; }
        }
        /// <summary>
        /// gets or sets the Asset's Position Report Interval in Minutes
        /// </summary>
        public int PositionReportIntervalInMinutes { get; set; }

        /// <summary>
        /// gets the String for Next Expected Position Date Time
        /// </summary>
        public string NextExpectedPositionDateTimeStr
        {
            get
            {
                if (!NextExpectedPositionDateTime.HasValue)
                    return string.Empty;
                else
                    return NextExpectedPositionDateTime.Value.ToString("dd-MMM-yy HH:mm");
            }
        }

        /// <summary>
        /// gets next expected position date time
        /// </summary>
        public DateTime? NextExpectedPositionDateTime
        {
            // The time of the last standard position plus the report interval. For example, 10:00
            // with a 60-minute interval gives 11:00. The result is null when no position has been
            // recorded.
            get
            {
                if (LastStandardPositionOn != null)
                    return LastStandardPositionOn.Value.AddMinutes(PositionReportIntervalInMinutes);
                else
                    return null;
            }
        }

        private string _lastSeenOnStr = string.Empty;

        /// <summary>
        /// gets or sets last seen on as string
        /// </summary>
        public string LastSeenOnStr
        {
            get
            {
                // An explicit string takes priority over LastSeenOn, just as it does for
                // LastStandardPositionOnStr.
                if (!string.IsNullOrEmpty(_lastSeenOnStr))
                    return _lastSeenOnStr;

                if (!LastSeenOn.HasValue)
                    return "";
                return LastSeenOn.Value.ToString("dd-MMM-yy HH:mm");
            }
            set { _lastSeenOnStr = value; }
        }

        /// <summary>
        /// gets or sets the last seen on 
        /// </summary>
        public DateTime? LastSeenOn { get; set; }

        /// <summary>
        /// gets or sets the SKyWave Gateway ID
        /// </summary>
        public short? SkywaveGatewayID { get; set; }

        public void Dispose()
        {
        }
    }
}
