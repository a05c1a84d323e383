/*
 * Models one AIS report split into three parts: dynamic position and motion data, static vessel
 * identity and antenna offsets, and voyage data. AisPositionMessage only aggregates the parts, so
 * any part may be null. Within each part, nullable properties mark readings that can be missing.
 * Latitude, Longitude and Raim are plain values that default to zero or false.
 */
using System;

using LanteRen.BaseStandard.Enums;
using LanteRen.BaseStandard.Helper;

namespace LanteRen.BaseStandard.Entity.OrbcomAIS
{
    public class AisPositionMessage
    {
        public AisPositionMessageDynamicInfo DynamicInfo { get; set; }
        public AisPositionMessageStaticInfo StaticInfo { get; set; }
        public AisPositionMessageVoyageInfo VoyageInfo { get; set; }
    }

    public class AisPositionMessageDynamicInfo
    {
        public DateTime? DateTimeMessageTransmitted { get; set; }
        public string NavicationStatus { get; set; }
        public double? RateOfTurn { get; set; }
        public string TurningDirection { get; set; }
        public double? SpeedOverGround { get; set; }
        public string PositionAccuracy { get; set; }
        public double? CourseOverGround { get; set; }
        public int? TimeStamp { get; set; }
        /// <summary>
        /// SpecialManoeuvre holds the enum value. SpecialManoeuvreTypeDisplayName is a separate
        /// string that is not derived from it, so both must be set.
        /// </summary>
        public AisManeuverIndicator SpecialManoeuvre { get; set; }
        public string SpecialManoeuvreTypeDisplayName { get; set; }
        public bool Raim { get; set; }
        public double Latitude { get; set; }
        public double Longitude { get; set; }
        public short? TrueHeading { get; set; }
        public PositionCollectionType CollectionType { get; set; }
    }   

    public class AisPositionMessageStaticInfo
    {
        public DateTime? DateTimeInformationCollected { get; set; }
        public string MMSI { get; set; }
        public string IMO { get; set; }
        public string CallSign { get; set; }
        public int Type { get; set; }
        public string StationType { get; set; }
        /// <summary>
        /// Antenna distances to bow, stern, port and starboard; each is null when not reported.
        /// </summary>
        public short? AntToBow { get; set; }
        public short? AntToStern { get; set; }
        public short? AntToPort { get; set; }
        public short? AntToStarboard { get; set; }
        public string ElecPosDevice { get; set; }
        public string AssetName { get; set; }
    }
    public class AisPositionMessageVoyageInfo
    {
        public DateTime? DateInformationReceivedOn { get; set; }     
        public double? MaxDraught { get; set; }
        public string Destination { get; set; }
        public DateTime? Eta { get; set; }
    }
}
