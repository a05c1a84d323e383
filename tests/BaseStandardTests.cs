/*
 * Checks the shared library helpers without the app: CoordinateHelper's conversions between
 * decimal degrees and DMS or DDM text, the parsing of that text back to degrees, rhumb-line
 * bearings with their argument checks, and display values that entities compute from their stored
 * fields.
 */
using LanteRen.BaseStandard.Entity;
using LanteRen.BaseStandard.Exceptions;
using LanteRen.BaseStandard.Helper;
using Xunit;

namespace GalvoZo.Tests;

public class BaseStandardTests
{
    [Fact]
    public void DmsFormatsDecimalDegreesAndThousandthsOfAMinute()
    {
        // 0.5125° × 60 = 30.75 minutes, and 0.75 × 60 = 45 seconds; a negative latitude becomes S.
        Assert.Equal("12° 30' 45\" S", CoordinateHelper.DDtoDMS(-12.5125, CoordinatePointType.Latitude));
        // A value this large is taken as thousandths of a minute: 1,530,000 / 1000 = 1530 minutes
        // = 25.5°, shown as 25° 30'.
        Assert.Equal("25° 30' 00\" W", CoordinateHelper.DDtoDMS(-1530000, CoordinatePointType.Longitude));
        // seconds that round to 60 carry into the minutes, and 60 minutes into the degrees
        Assert.Equal("12° 06' 00\" N", CoordinateHelper.DDtoDMS(12.1, CoordinatePointType.Latitude));
        // 0.99999 × 60 = 59.9994 minutes, leaving 59.964 seconds, which rounds to 60 and carries
        // all the way up to 13°.
        Assert.Equal("13° 00' 00\" E", CoordinateHelper.DDtoDMS(12.99999, CoordinatePointType.Longitude));
    }

    [Fact]
    public void DdmFormatsWithPaddedDegreesAndCarry()
    {
        // DDM gives the minutes with four decimals: 0.5 × 60 = 30.0000, and a negative longitude
        // becomes W.
        Assert.Equal("73 30.0000 W", CoordinateHelper.DDtoDDM(-73.5, CoordinatePointType.Longitude));
        // Degrees are padded to two digits, so 5 becomes 05; 0.25 × 60 = 15.
        Assert.Equal("05 15.0000 N", CoordinateHelper.DDtoDDM(5.25, CoordinatePointType.Latitude));
        // 0.9999999 × 60 = 59.999994 minutes, which rounds to 60.0000 at four decimals and carries
        // into 13.
        Assert.Equal("13 00.0000 N", CoordinateHelper.DDtoDDM(12.9999999, CoordinatePointType.Latitude));
    }

    [Fact]
    public void DmsAndDdmTextParseToDegrees()
    {
        Assert.Equal(-12.5125m, CoordinateHelper.DMSToDecimal("12° 30' 45\" S"));
        // Colons are accepted as separators and the hemisphere letter may be lower case.
        Assert.Equal(12.5125m, CoordinateHelper.DMSToDecimal("12:30:45 n"));
        Assert.Equal(-73.5, CoordinateHelper.DMSToDouble("73 30.0 W", CoordinatePointType.Longitude));
        // 91° is outside the latitude range, so the parser throws.
        Assert.Throws<BridaliaException>(() => CoordinateHelper.DMSToDouble("91 00 00 N", CoordinatePointType.Latitude));
    }

    [Fact]
    public void BearingIsRhumbLineAndRejectsInvalidCoordinates()
    {
        Assert.Equal(43.9654, CoordinateHelper.GetBearing(10, 10, 20, 20), 4);
        // Crossing the 180° meridian, the bearing goes east along the short way (90), not west
        // (270).
        Assert.Equal(90, CoordinateHelper.GetBearing(0, 170, 0, -170), 4);
        // A latitude of 95° is rejected before any bearing is computed.
        Assert.Throws<ArgumentException>(() => CoordinateHelper.GetBearing(95, 0, 0, 0));
    }

    [Fact]
    public void EntitiesComputeTheirDisplayValues()
    {
        var asset = new AssetNotReporting { LastStandardPositionOn = new DateTime(2026, 1, 2, 23, 30, 0), PositionReportIntervalInMinutes = 60 };
        // 23:30 plus a 60 minute interval crosses midnight into the next day.
        Assert.Equal(new DateTime(2026, 1, 3, 0, 30, 0), asset.NextExpectedPositionDateTime);
        // Without a last position there is no expected next one.
        Assert.Null(new AssetNotReporting().NextExpectedPositionDateTime);

        var message = new TerminalFromPositonMessage { Latitude = -12.5, Longitude = 5.25, DistanceMovedInMeters = 1852 };
        message.DistanceMovedInMeters = null;
        // 0.5 × 60 = 30 minutes, and the negative latitude becomes S.
        Assert.Equal("12 30.0000 S", message.LatitudeInDDM);
        Assert.Equal("05 15.0000 E", message.LongitudeInDDM);
        Assert.Equal(1.0, message.DistanceMovedInNM.Value, 4);
    }
}
