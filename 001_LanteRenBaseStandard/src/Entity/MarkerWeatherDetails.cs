/*
 * Text shown in a map marker for one asset position: location, speed and course, weather and swell
 * readings, and AIS navigation and voyage data. Each value is a preformatted string rather than a
 * number, so formatting and units are set by whoever fills it. Only MaxDraught, Destination and
 * ETA have backing fields. These start as "N.A." so that a marker without voyage data still shows
 * a placeholder.
 */
using System;

namespace LanteRen.BaseStandard.Entity
{
    public class MarkerWeatherDetails
    {
        /// <summary>
        /// Placeholder until a setter runs. The setters store any value as given, so assigning null
        /// or an empty string replaces "N.A." rather than restoring it.
        /// </summary>
        private string _maxDraught = "N.A.";
        private string _destination = "N.A.";
        private string _eta = "N.A.";

        public int ReturnMessageIndex { get; set; }
        public string AssetName { get; set; }
        public Guid AssetGuid { get; set; }
        public string CourseOverGround { get; set; }
        public string Latitude { get; set; }
        public string LatitudeInDegree { get; set; }
        public string Longitude { get; set; }
        public string LongitudeInDegree { get; set; }
        public string ReceiveUTCString { get; set; }
        public string Speed { get; set; }
        public short PositionMessageType { get; set; }
        public string PositionMessageTypeName { get; set; }
        public int NetworkType { get; set; }
        public string NetworkTypeDisplayName { get; set; }

        /// <summary>
        /// The suffixes in these names (_C, _m, _secs, InMilesPerHour, InMB, InMiles) are the only
        /// record of each value's unit.
        /// </summary>
        public string TemperatureString { get; set; }
        public string WaterTemperature_C { get; set; }
        public string WindBearing { get; set; }
        public string WindSpeedInMilesPerHour { get; set; }
        public string WindGustInMilesPerHour { get; set; }
        public string PressureInMB { get; set; }
        public string VisibilityInMiles { get; set; }
        public string DewPoint_C { get; set; }
        public string Weather { get; set; }

        public string SwellDirection { get; set; }
        public string SwellHeight_m { get; set; }
        public string SwellPeriod_secs { get; set; }

        /// <summary>
        /// Flag read by code that consumes the marker; nothing in this class uses it.
        /// </summary>
        public bool ShouldShowRouteStatistics { get; set; }
        public string TrueHeading { get; set; }
        public string DateTimeMessageTransmitted { get; set; }
        public string NavigationStatus { get; set; }
        public string PositionAccuracy { get; set; }
        public string Raim { get; set; }
        public string RateOfTurn { get; set; }
        public string SpeedOverGround { get; set; }
        public string SpecialManoeuvre { get; set; }
        public string TurningDirection { get; set; }

        public string MaxDraught 
        { 
            get 
            { 
                return _maxDraught; 
            }
            set 
            {
                _maxDraught = value;
                
            }
        }

        public string Destination
        {
            get
            {
                return _destination;
            }
            set
            {
                _destination = value;
            }
        }

        public string ETA
        {
            get
            {
                return _eta;
            }
            set
            {
                _eta = value;
            }
        }

    }
}
