using System;
using System.Collections.Generic;
using System.Globalization;
using LanteRen.BaseStandard.DistanceCalculator;
using LanteRen.BaseStandard.Exceptions;

namespace LanteRen.BaseStandard.Helper
{
    /// <summary>
    /// Static helpers that convert coordinates between decimal degrees, degrees-minutes-seconds
    /// text and degrees-decimal-minutes text, and compute a bearing between two positions.
    /// </summary>
    public class CoordinateHelper
    {      
        /// <summary>
        /// Treats the input as thousandths of a minute, so it divides by 1000 and then by 60. For
        /// example, 3,000,000 becomes 3000 minutes, which is 50.0 degrees.
        /// </summary>
        public static double ToDouble(int value)
        {
            return Convert.ToDouble(value) / 1000 / 60;
        }

        /// <summary>
        /// Uses the same thousandths-of-a-minute scale as the int overload, so 1,530,000.0 returns
        /// 25.5 degrees.
        /// </summary>
        public static double ToDouble(double value)
        {
            return value / 1000 / 60;
        }

        /// <summary>
        /// The integer is in thousandths of a minute and is scaled to decimal degrees before
        /// formatting. For example, -1,530,000 gives "25° 30' 00\" S" for a latitude.
        /// </summary>
        public static string DDtoDMS(int coordinate, CoordinatePointType type)
        {
            return DDtoDMS(Convert.ToDouble(coordinate) / 1000 / 60, type);
        }

        /// <summary>
        /// Formats decimal degrees as D° MM' SS" followed by a hemisphere letter. The sign is
        /// removed first and shown only through that letter.
        /// </summary>
        public static string DDtoDMS(double coordinate, CoordinatePointType type)
        {
            // make sure its positive
            bool isNegative = (coordinate < 0);
            coordinate = Math.Abs(coordinate);

            // convert
            double doubleDegrees = Math.Floor(coordinate);
            // Each step keeps the fractional part and scales it by 60. For example, 12.5125 gives
            // 12 degrees, then 30.75 minutes, then 30 minutes and 45 seconds.
            coordinate -= doubleDegrees;
            coordinate *= 60;

            double doubleMinutes = Math.Floor(coordinate);
            coordinate -= doubleMinutes;
            coordinate *= 60;

            // Seconds are rounded rather than floored. A value such as 59.6 rounds to 60, which is
            // carried into the minutes, and 60 minutes into the degrees.
            double doubleSeconds = Math.Round(coordinate);
            if (doubleSeconds >= 60) { doubleSeconds = 0; doubleMinutes++; }
            if (doubleMinutes >= 60) { doubleMinutes = 0; doubleDegrees++; }

            // make it pretty
            string strDegrees = doubleDegrees.ToString();
            string strMinutes = doubleMinutes.ToString().PadLeft(2, '0');
            string strSeconds = doubleSeconds.ToString().PadLeft(2, '0');

            // Degrees are not padded, while minutes and seconds are padded to two digits. The
            // string always ends in a space, followed by the hemisphere letter if there is one.
            string result = strDegrees + "° " + strMinutes + "' " + strSeconds + "\" ";

            // A type other than Longitude or Latitude gets no hemisphere letter, so the sign of a
            // negative value is lost.
            switch (type)
            {
                case CoordinatePointType.Longitude:
                    result += (isNegative ? "W" : "E");
                    break;
                case CoordinatePointType.Latitude:
                    result += (isNegative ? "S" : "N");
                    break;
            }

            return result;
        }

        /// <summary>
        /// Formats decimal degrees as "DD MM.MMMM H", degrees-decimal-minutes with a hemisphere
        /// letter. For example, -73.5 as a longitude gives "73 30.0000 W".
        /// </summary>
        public static string DDtoDDM(double coordinate, CoordinatePointType type)
        {
            // make sure its positive
            bool isNegative = (coordinate < 0);
            coordinate = Math.Abs(coordinate);

            // convert
            double doubleDegrees = Math.Floor(coordinate);
            coordinate -= doubleDegrees;
            
            // Minutes that round to 60.0000 at four places are carried into the degrees.
            double doubleMinutes = Math.Round(coordinate * 60, 4);
            if (doubleMinutes >= 60) { doubleMinutes = 0; doubleDegrees++; }

            // make it pretty
            // The "00" format already guarantees at least two digits, so a degree value of 5
            // prints as "05" and 123 prints as "123".
            string strDegrees = doubleDegrees.ToString("00");
            string strMinutes = doubleMinutes.ToString("00.0000").PadLeft(2, '0');

            string result = $"{strDegrees} {strMinutes}";

            switch (type)
            {
                case CoordinatePointType.Longitude:
                    result += (isNegative ? " W" : " E");
                    break;
                case CoordinatePointType.Latitude:
                    result += (isNegative ? " S" : " N");
                    break;
            }

            return result;
        }

        /// <summary>
        /// Parses DMS text such as "12° 30' 45\" N" or "12:30:45 N" into decimal degrees rounded to
        /// 6 places. The text must end in a hemisphere letter, because its last character is always
        /// removed.
        /// </summary>
        public static decimal DMSToDecimal(string input)
        {
            // Empty input, or input that is only whitespace, makes the Substring call below throw.
            input = input.Trim();

            //remove colons from text
            if(input.Contains(":")){
                // Colons become spaces so that "12:30:45" splits into the same parts as "12 30
                // 45".
                input = input.Replace(":", " ");
            }
            //remove degree sign
            if (input.Contains("°"))
            {
                input = input.Replace("°", string.Empty);
            }

            //remove masculine ordinal indicator
            if (input.Contains("º"))
            {
                input = input.Replace("º", string.Empty);
            }

            //remove minutes "'" from text
            if (input.Contains("'"))
            {
                input = input.Replace("'", string.Empty);
            }

            //remove seconds "\"" from text
            if (input.Contains("\""))
            {
                input = input.Replace("\"", string.Empty);
            }

            //remove backslash from text
            if (input.Contains("\\"))
            {
                input = input.Replace(@"\", string.Empty);
            }

            double minutes = 0;
            double seconds = 0;
            double degrees = 0;

            // S or W (in either case) makes the result negative. Any other final character,
            // including a digit, is dropped as if it were N or E.
            string lastChar = input.Substring(input.Length - 1, 1);
            string sign = "";
            if (lastChar.ToUpper() == "S" || lastChar.ToUpper() == "W")
            {
                sign = "-";
            }

            //remove sign
            input = input.Remove(input.Length - 1);
            input = input.Trim();

            string[] split = input.Split(' ');

            // Parsing uses the invariant culture, so the decimal separator is a dot whatever the
            // thread's locale.
            if (split.Length > 0)
                degrees = Convert.ToDouble(split[0], CultureInfo.InvariantCulture);

            if (split.Length > 1)
                minutes = Convert.ToDouble(split[1], CultureInfo.InvariantCulture);

            if (split.Length > 2)
                seconds = Convert.ToDouble(split[2], CultureInfo.InvariantCulture);

            // For example, "12 30 45 S" gives 12 + 0.5 + 0.0125, which is 12.5125, and the sign
            // then makes it -12.5125.
            if (minutes > 0)
                minutes = minutes / 60;

            if (seconds > 0)
                seconds = seconds / 3600;

            // A minus sign on the degrees applies to the minutes and seconds too: "-12 30 00" is
            // -12.5.
            double result = split[0].StartsWith("-") ? degrees - minutes - seconds : degrees + minutes + seconds;

            if (!string.IsNullOrEmpty(sign))
                result *= -1;

            // round to the 6th decimal place
            result = Math.Round(result, 6);

            // The value is formatted and parsed back in the current culture to get a decimal with
            // six decimal places.
            return decimal.Parse(string.Format("{0:0.000000}", result));
        }

        /// <summary>
        /// Converts a Degrees, Minutes, Seconds notation to a Double for Latitude or Longitude
        /// </summary>
        /// <param name="input">DMS string</param>
        /// <param name="type">Latiude or Longitude</param>
        /// <returns>double value</returns>
        /// <exception cref="BridaliaException">Occurs when the degrees value is out of range for the coordinate type</exception>
        public static double DMSToDouble(string input, CoordinatePointType type)
        {
            // Applies the same cleanup and parsing as DMSToDecimal, and also checks the degrees
            // part against the range for the coordinate type.
            input = input.Trim();

            //remove colons from text
            if (input.Contains(":"))
            {
                input = input.Replace(":", " ");
            }
            //remove degree sign
            if (input.Contains("°"))
            {
                input = input.Replace("°", string.Empty);
            }

            //remove masculine ordinal indicator
            if (input.Contains("º"))
            {
                input = input.Replace("º", string.Empty);
            }

            //remove minutes "'" from text
            if (input.Contains("'"))
            {
                input = input.Replace("'", string.Empty);
            }

            //remove seconds "\"" from text
            if (input.Contains("\""))
            {
                input = input.Replace("\"", string.Empty);
            }

            //remove backslash from text
            if (input.Contains("\\"))
            {
                input = input.Replace(@"\", string.Empty);
            }

            double minutes = 0;
            double seconds = 0;
            double degrees = 0;

            string lastChar = input.Substring(input.Length - 1, 1);
            string sign = "";
            if (lastChar.ToUpper() == "S" || lastChar.ToUpper() == "W")
            {
                sign = "-";
            }

            //remove sign
            input = input.Remove(input.Length - 1);
            input = input.Trim();

            string[] split = input.Split(' ');

            if (split.Length > 0)
            {
                degrees = Convert.ToDouble(split[0], CultureInfo.InvariantCulture);
                // The degrees part is checked here and the whole value below, so "90 30 00 N" is
                // out of range too.
                if (type == CoordinatePointType.Latitude)
                {
                    if (degrees < -90 || degrees > 90)
                    {
                        throw new BridaliaException("Latitude value is out of range");
                    }
                }
                if (type == CoordinatePointType.Longitude)
                {
                    if (degrees < -180 || degrees > 180)
                    {
                        throw new BridaliaException("Longitide value is out of range");
                    }
                }
                
            }
                

            if (split.Length > 1)
                minutes = Convert.ToDouble(split[1], CultureInfo.InvariantCulture);

            if (split.Length > 2)
                seconds = Convert.ToDouble(split[2], CultureInfo.InvariantCulture);

            if (minutes > 0)
                minutes = minutes / 60;

            if (seconds > 0)
                seconds = seconds / 3600;

            double result = split[0].StartsWith("-") ? degrees - minutes - seconds : degrees + minutes + seconds;

            if (type == CoordinatePointType.Latitude && Math.Abs(result) > 90)
                throw new BridaliaException("Latitude value is out of range");
            if (type == CoordinatePointType.Longitude && Math.Abs(result) > 180)
                throw new BridaliaException("Longitide value is out of range");

            if (!string.IsNullOrEmpty(sign))
                result *= -1;

            // round to the 6th decimal place
            result = Math.Round(result, 6);

            return double.Parse(string.Format("{0:0.000000}", result));
        }

        /// <summary>
        /// Returns the rhumb-line (constant-heading) bearing from the previous position to the
        /// current one. Both positions must pass CoordinateValidator, otherwise ArgumentException
        /// is thrown.
        /// </summary>
        public static double GetBearing(double prevLatitude, double prevLongitude, double currentLatitude, double currentLongitude)
        {
            if (!CoordinateValidator.Validate(prevLatitude, prevLongitude))
            {
                throw new ArgumentException("Invalid origin coordinates supplied.");
            }

            if (!CoordinateValidator.Validate(currentLatitude, currentLongitude))
            {
                throw new ArgumentException("Invalid destination coordinates supplied.");
            }

            double dlon = (currentLongitude - prevLongitude).DegreeToRadian();
            // This is the difference in Mercator-projected latitude, ln(tan(φ/2 + π/4)), between
            // the two points. At ±90° the tangent becomes infinite or zero.
            double dphi = Math.Log(Math.Tan((currentLatitude).DegreeToRadian() / 2 + Math.PI / 4) / Math.Tan((prevLatitude).DegreeToRadian() / 2 + Math.PI / 4));

            // If the longitude difference is more than half a turn, the shorter way across the
            // ±180° meridian is taken. For example, going from 170° to -170° gives -340°, which
            // becomes +20°.
            if (Math.Abs(dlon) > Math.PI)
            {
                dlon = dlon > 0 ? -(2 * Math.PI - dlon) : (2 * Math.PI + dlon);
            }

            // Atan2(east, north) gives the angle measured clockwise from north, in radians in the
            // range -π to π. ToBearing then converts it for the caller.
            double ang = Math.Atan2(dlon, dphi);
            return ang.ToBearing();

        }
    }
}
