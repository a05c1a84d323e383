using System;

namespace LanteRen.BaseStandard.Entity
{
    /// <summary>
    /// gets or sets asset position message
    /// </summary>
    public class AssetPositionMessage
    {
        /// <summary>
        /// gets or sets asset guid
        /// </summary>
        public Guid AssetGuid { get; set; }

        /// <summary>
        /// gets or sets assetname
        /// </summary>
        public string AssetName { get; set; }

        /// <summary>
        /// gets or sets asset max speed
        /// </summary>
        public int AssetMaxSpeed { get; set; }

        /// <summary>
        /// gets or sets returnmesssageindex
        /// </summary>
        public int ReturnMessageIndex { get; set; }

        /// <summary>
        /// gets or sets positionmessagetype
        /// </summary>
        public short PositionMessageType { get; set; }

        /// <summary>
        /// gets or sets positionmessagetypename
        /// </summary>
        public string PositionMessageTypeName { get; set; }

        /// <summary>
        /// gets or sets messageUTC
        /// </summary>
        public DateTime MessageUTC { get; set; }

        /// <summary>
        /// gets receive utc string
        /// </summary>
        public string ReceiveUTCString
        {
            // Formats MessageUTC, the same value shown under the "receive" name.
            get { return MessageUTC.ToString("dd-MMM-yyyy HH:mm:ss"); }
        }

        /// <summary>
        /// gets or sets latitude
        /// </summary>
        public double Latitude { get; set; }

        /// <summary>
        /// gets or sets longitude
        /// </summary>
        public double Longitude { get; set; }

        /// <summary>
        /// gets or sets latitude in degree
        /// </summary>
        public string LatitudeInDegree { get; set; }

        /// <summary>
        /// gets or sets longitud in degree
        /// </summary>
        public string LongitudeInDegree { get; set; }

        /// <summary>
        /// gets or sets speed
        /// </summary>
        public double Speed { get; set; }

        /// <summary>
        /// gets or sets avg speed
        /// </summary>
        public double AvgSpeed { get; set; }

        /// <summary>
        /// gets or sets the distance moved in NM
        /// </summary>
        public double DistanceMovedInNM { get; set; }

        /// <summary>
        /// gets or sets course over ground
        /// </summary>
        public int? CourseOverGround { get; set; }

        /// <summary>
        /// gets or sets true heading
        /// </summary>
        public short? TrueHeading { get; set; }

        /// <summary>
        /// gets or sets network type
        /// </summary>
        public int NetworkType { get; set; }

        /// <summary>
        /// gets or sets the network type display name
        /// </summary>
        public string NetworkTypeDisplayName { get; set; }
    }

    public class AssetPositionMessageWithProximity : AssetPositionMessage
    {
        public Proximity Proximity { get; set; }
    }

    public class AssetPositionMessageWithWeatherDetail : AssetPositionMessage
    {
        public int? WindDegrees { get; set; }
        public string WindDirection { get; set; }
        public double? WindSpeedInMilesPerHour { get; set; }
        public decimal? PressureInMB { get; set; }
    }
}
