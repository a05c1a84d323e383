// Shows the main calls of LanteRen.BaseStandard: coordinate text conversions, bearing and the
// computed display values of the entities.
using System;
using LanteRen.BaseStandard.Entity;
using LanteRen.BaseStandard.Helper;

// Prints one line per call so that the results of LanteRen.BaseStandard's coordinate helpers and
// the entities' display properties can be checked by eye. Each line joins a fixed label to the
// returned value with string concatenation.
Console.WriteLine("DDtoDMS(-12.5125, Latitude)          = " + CoordinateHelper.DDtoDMS(-12.5125, CoordinatePointType.Latitude));
Console.WriteLine("DDtoDMS(12.1, Latitude)              = " + CoordinateHelper.DDtoDMS(12.1, CoordinatePointType.Latitude));
Console.WriteLine("DDtoDMS(-1530000, Longitude)         = " + CoordinateHelper.DDtoDMS(-1530000, CoordinatePointType.Longitude));
Console.WriteLine("DDtoDDM(-73.5, Longitude)            = " + CoordinateHelper.DDtoDDM(-73.5, CoordinatePointType.Longitude));
Console.WriteLine("DMSToDecimal(\"12° 30' 45\\\" S\")       = " + CoordinateHelper.DMSToDecimal("12° 30' 45\" S"));
Console.WriteLine("DMSToDouble(\"12 30.5 N\", Latitude)   = " + CoordinateHelper.DMSToDouble("12 30.5 N", CoordinatePointType.Latitude));
// ToString("0.0000") rounds the bearing to four decimals, so 12.34567 would print as 12.3457.
Console.WriteLine("GetBearing(10, 10 -> 20, 20)         = " + CoordinateHelper.GetBearing(10, 10, 20, 20).ToString("0.0000"));

var asset = new AssetNotReporting { LastStandardPositionOn = new DateTime(2026, 12, 14, 8, 0, 0), PositionReportIntervalInMinutes = 90 };
Console.WriteLine("AssetNotReporting next expected      = " + asset.NextExpectedPositionDateTimeStr);
var message = new TerminalFromPositonMessage { Latitude = 51.5, Longitude = -0.125, DistanceMovedInMeters = 3704 };
Console.WriteLine("TerminalFromPositonMessage position  = " + message.LatitudeInDDM + ", " + message.LongitudeInDDM);
// DistanceMovedInNM is nullable. When it is null, ?. gives null and the concatenation prints the
// label with nothing after it.
Console.WriteLine("TerminalFromPositonMessage moved NM  = " + message.DistanceMovedInNM?.ToString("0.000"));
