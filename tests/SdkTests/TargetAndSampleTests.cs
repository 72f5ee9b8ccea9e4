/*
 * Writes targets to channels in one colour space and reads them back in another, which checks the
 * SDK's conversions, channel selection and deletion. It then checks that each measurement is
 * stored as a numbered sample together with the current target and the measuring conditions.
 * Samples are counted before and after measuring, so the checks do not depend on samples already
 * stored, and the newest sample has the number equal to the count.
 */
using System;
using System.Collections.Generic;
using Dradevio;
using Dradevio.CSLS100P;
using Xunit;

namespace SdkTests
{
    /// <summary>
    /// Targets per channel and the stored samples with their targets and conditions.
    /// </summary>
    [Collection("Instrument")]
    public class TargetAndSampleTests
    {
        [Fact]
        public void TargetsAreWrittenReadInAnySpaceSelectedAndDeleted()
        {
            JigLightColorMISDK sdk = Instrument.Connect();
            // x 0.3127, y 0.3290 at Lv 100 converts to X = 0.3127 / 0.3290 × 100 = 95.046 and Z =
            // (1 − 0.3127 − 0.3290) / 0.3290 × 100 = 108.906, slightly off D65's XYZ because x and
            // y are rounded.
            Assert.Equal(0, sdk.WriteTargetData(2, new Lvxy(LuminanceUnit.cdm2, 100, 0.3127, 0.3290) { Id = "D65" }).errorCode);
            XYZ xyz = new XYZ();
            Assert.Equal(0, sdk.ReadTargetData(2, xyz).errorCode);
            Assert.Equal("D65", xyz.Id);
            Assert.Equal(95.046, xyz.X, 3);
            Assert.Equal(108.906, xyz.Z, 3);
            MeasurementData input;
            // The input data comes back in the space it was written in, Lvxy, with Lv converted to
            // foot-lamberts: 100 / 3.426 = 29.186.
            Assert.Equal(0, sdk.ReadTargetInputData(2, LuminanceUnit.fL, out input).errorCode);
            Assert.Equal(ColorMode.Lvxy, input.ColorModeId);
            Assert.Equal(29.186, input.ColorSpaceValue["Lv"], 3);
            List<int> channels;
            Assert.Equal(0, sdk.GetAvailableTargetCh(out channels).errorCode);
            Assert.Equal(1, channels[1]);
            int current;
            Assert.Equal(0, sdk.SetCurrentTargetCh(2).errorCode);
            Assert.Equal(0, sdk.GetCurrentTargetCh(out current).errorCode);
            Assert.Equal(2, current);
            Assert.Equal(0, sdk.DeleteTargetData(2).errorCode);
            // After deletion the channel reads as no data, and the XYZ is filled with the
            // float.MaxValue marker.
            Assert.Equal(ErrorDefine.ErNoData, sdk.ReadTargetData(2, xyz).errorCode);
            Assert.Equal(3.4028234663852886E+38, xyz.X);
        }

        [Fact]
        public void TargetsGivenInEverySpaceComeBackAsTheSameXyz()
        {
            JigLightColorMISDK sdk = Instrument.Connect();
            // Declared outside the loop, so the purple's values are still available for the check
            // after it.
            Dictionary<string, Dictionary<string, double>> values = null;
            // A purple: its dominant wavelength is a complementary (negative) one.
            foreach (double[] light in new[] { new[] { 95.047, 100.0, 108.883 }, new[] { 60.0, 40.0, 90.0 } })
            {
                Assert.Equal(0, sdk.CalcAllColorValue(new XYZ(light[0], light[1], light[2]), out values).errorCode);
                Dictionary<string, double> v;
                List<MeasurementData> given = new List<MeasurementData>
                {
                    new Lvudvd(LuminanceUnit.cdm2, (v = values["Lvudvd"])["Lv"], v["ud"], v["vd"]),
                    new LvTcpDuv(LuminanceUnit.cdm2, (v = values["LvTcpDuv"])["Lv"], v["Tcp"], v["Duv"]),
                    new LvDwPe(LuminanceUnit.cdm2, (v = values["LvDwPe"])["Lv"], v["Dw"], v["Pe"])
                };
                foreach (MeasurementData target in given)
                {
                    // Each space's values are written to channel 3 and read back as XYZ; the round
                    // trip is expected to give the source X and Z to four places.
                    Assert.Equal(0, sdk.CommonWriteTargetData(3, target, 0, LuminanceUnit.cdm2).errorCode);
                    XYZ xyz = new XYZ();
                    Assert.Equal(0, sdk.ReadTargetData(3, xyz).errorCode);
                    Assert.Equal(light[0], xyz.X, 4);
                    Assert.Equal(light[2], xyz.Z, 4);
                }
            }
            // Runs after the loop, so it tests the second light, X 60, Y 40, Z 90.
            Assert.True(values["LvDwPe"]["Dw"] < 0);
        }

        [Fact]
        public void EachMeasurementIsStoredWithItsTargetAndConditions()
        {
            JigLightColorMISDK sdk = Instrument.Connect();
            // Channel 1 is the current target after Connect, so both measurements are stored with
            // this target.
            Assert.Equal(0, sdk.WriteTargetData(1, new XYZ(95.047, 100, 108.883) { Id = "white" }).errorCode);
            int before, count;
            Assert.Equal(0, sdk.GetNumberOfSampleData(out before).errorCode);
            Assert.Equal(0, sdk.Measure().errorCode);
            Instrument.Light(47.5235, 50, 54.4415);
            Assert.Equal(0, sdk.Measure().errorCode);
            Assert.Equal(0, sdk.GetNumberOfSampleData(out count).errorCode);
            // Two measurements add two samples: one at Lv 100, then the newest, number count, at
            // Lv 50.
            Assert.Equal(before + 2, count);

            Lv lv = new Lv();
            Assert.Equal(0, sdk.ReadSampleData(count, lv).errorCode);
            Assert.Equal(50, lv.lv, 6);
            XYZ sample = new XYZ(), target = new XYZ();
            int targetCh;
            // This overload also returns the target channel and the target stored with the sample.
            Assert.Equal(0, sdk.ReadSampleData(count, sample, out targetCh, target).errorCode);
            Assert.Equal(1, targetCh);
            Assert.Equal("white", target.Id);
            Assert.Equal(100, target.Y, 6);
            Dictionary<string, object> detail;
            Assert.Equal(0, sdk.ReadSampleData(count, new Lvxy(), out detail).errorCode);
            Assert.Equal(CCFMode.CcfOff, detail["CCFMode"]);
            Assert.Equal(100, ((MeasurementData)detail["TargetData"]).ColorSpaceValue["Lv"], 6);
            Dictionary<string, Dictionary<string, double>> all;
            DateTime date;
            Assert.Equal(0, sdk.ReadSampleData(count, out all, out date).errorCode);
            Assert.Equal(50, all["XYZ"]["Y"], 6);

            List<Dictionary<string, Dictionary<string, double>>> range;
            List<DateTime> dates;
            List<Dictionary<string, object>> details;
            // Samples count − 1 to count come back in order, oldest first.
            Assert.Equal(0, sdk.ReadSampleData(count - 1, count, out range, out dates, out details, LuminanceUnit.cdm2).errorCode);
            Assert.Equal(100, range[0]["Lv"]["Lv"], 6);
            Assert.Equal(50, range[1]["Lv"]["Lv"], 6);
            Assert.Equal(1, details[1]["TargetCh"]);
            // Deleting the newest sample leaves the count one above where it started.
            Assert.Equal(0, sdk.DeleteSampleData(count).errorCode);
            Assert.Equal(0, sdk.GetNumberOfSampleData(out count).errorCode);
            Assert.Equal(before + 1, count);
        }
    }
}
