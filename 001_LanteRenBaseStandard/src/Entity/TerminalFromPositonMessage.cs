/*
 * Extends AssetTerminal with one position message: ids, time, coordinates, speed, course and
 * distance moved. The DDM properties format the stored decimal degrees through CoordinateHelper.
 * DistanceMovedInNM converts the stored meters on each read, so both follow the latest raw values.
 */
using LanteRen.BaseStandard.Helper;
using System;

namespace LanteRen.BaseStandard.Entity
{
    [Serializable()]
    public class TerminalFromPositonMessage : AssetTerminal
    {
        private int? _distanceMovedInMeters;
        public  string MobileId { get; set; }
        public int ReturnMessageIndex { get; set; }
        public long? MessageServiceId { get; set; }
        public DateTime? MessageUTC { get; set; }
        public int MessageIndex { get; set; }
        public int? SIN { get; set; }
        public int? MIN { get; set; }
        public double? Latitude { get; set; }
        public double? Longitude { get; set; }
        public string LatitudeInDDM
        {
            get
            {                
                // An empty string, not null, stands for a missing coordinate.
                if (Latitude != null)
                    return CoordinateHelper.DDtoDDM(Latitude.Value, CoordinatePointType.Latitude);
                return "";
            }
        }
        public string LongitudeInDDM
        {
            get
            {
                
                if (Longitude != null)
                    return CoordinateHelper.DDtoDDM(Longitude.Value, CoordinatePointType.Longitude);
                return "";
            }
        }
        public double? Speed { get; set; }
        public int? CourseOverGround { get; set; }
        public bool IsNotified { get; set; } = false;

        public int? DistanceMovedInMeters
        {

            get { return _distanceMovedInMeters; }
            set
            {
                // Null assignments are ignored, so once a distance is set, this setter cannot
                // clear it back to null.
                if (value != null)
                {
                    _distanceMovedInMeters = value;
                }
            }
        }
        public double? DistanceMovedInNM
        {
            get
            {
                if (DistanceMovedInMeters != null)
                {
                    // Meters times 0.00053996 gives nautical miles, so 1852 m gives about 1.0 NM
                    // and 926 m about 0.5 NM.
                    double nm = (_distanceMovedInMeters.Value * 0.00053996); 
                    return nm;
                }
                return null;
            }
        }
    }
}
