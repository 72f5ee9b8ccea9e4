/*
 * Drives the SDK singleton against the simulated instrument to check measuring, repeat
 * measurement, display values, colour calculation, the correction factor and the decoding of
 * failed or empty responses. Most tests start from Instrument.Connect, which sets the light to D65
 * at 100 cd/m² and the settings to Lvxy, cd/m², absolute display and target channel 1. The
 * expected numbers in those tests are derived from that state. Tests that change the light or a
 * setting rely on the next Connect to set it back, and every call's success is read from the
 * errorCode of its ReturnMessage, 0 meaning success.
 */
using System;
using System.Collections.Generic;
using Dradevio;
using Dradevio.CSLS100P;
using Xunit;

namespace SdkTests
{
    /// <summary>
    /// Measuring, the latest data, the display value, the colour calculation and the response
    /// decoding. The light is D65 at 100 cd/m² unless a test sets another.
    /// </summary>
    [Collection("Instrument")]
    public class MeasurementTests
    {
        [Fact]
        public void MeasureReadsTheLightInEveryColourSpace()
        {
            JigLightColorMISDK sdk = Instrument.Connect();
            // Measure takes the reading, and ReadLatestData then fills the passed Lvxy in place;
            // D65 is expected at x 0.3127, y 0.3290.
            Assert.Equal(0, sdk.Measure().errorCode);
            Lvxy lvxy = new Lvxy();
            Assert.Equal(0, sdk.ReadLatestData(lvxy).errorCode);
            Assert.Equal(100, lvxy.Lv, 6);
            Assert.Equal(0.3127, lvxy.x, 4);
            Assert.Equal(0.3290, lvxy.y, 4);
            Dictionary<string, Dictionary<string, double>> all;
            DateTime date;
            // Asking for foot-lamberts converts luminance, 100 cd/m² / 3.426 = 29.186 fL, in six
            // groups, one per MeasurementData class, while the XYZ group is still expected to hold
            // Z as 108.883.
            Assert.Equal(0, sdk.MeasurePollingReadLatestData(out all, out date, LuminanceUnit.fL).errorCode);
            Assert.Equal(6, all.Count);
            Assert.Equal(29.186, all["Lv"]["Lv"], 3);
            Assert.Equal(0.1978, all["Lvudvd"]["ud"], 4);
            Assert.Equal(0.4683, all["Lvudvd"]["vd"], 4);
            // D65: 6504 K, duv +0.0032.
            Assert.InRange(all["LvTcpDuv"]["Tcp"], 6499, 6509);
            Assert.Equal(0.0032, all["LvTcpDuv"]["Duv"], 4);
            Assert.Equal(108.883, all["XYZ"]["Z"], 6);
            Assert.NotEqual(default(DateTime), date);
        }

        [Fact]
        public void RepeatMeasurementMeasuresOnEveryPollUntilStopped()
        {
            JigLightColorMISDK sdk = Instrument.Connect();
            MeasStatus state;
            UpdatedLatestData updated;
            // Repeat mode leaves the instrument measuring, so the first poll already reports new
            // data.
            Assert.Equal(0, sdk.RepeatMeasurement().errorCode);
            Assert.Equal(0, sdk.PollingMeasStatusAndExistence(out state, out updated).errorCode);
            Assert.Equal(MeasStatus.Measuring, state);
            Assert.Equal(UpdatedLatestData.Updated, updated);
            // Half of each D65 value, so the next reading taken while repeating should show Lv 50.
            Instrument.Light(47.5235, 50, 54.4415);
            Assert.Equal(0, sdk.PollingUploadedLatestMeasData(out updated).errorCode);
            Lv lv = new Lv();
            Assert.Equal(0, sdk.ReadLatestData(lv).errorCode);
            Assert.Equal(50, lv.lv, 6);
            Assert.Equal(0, sdk.StopMeasurement().errorCode);
            // After StopMeasurement the status is Standby and no further data is reported.
            Assert.Equal(0, sdk.PollingMeasurement(out state).errorCode);
            Assert.Equal(MeasStatus.Standby, state);
            Assert.Equal(0, sdk.PollingUploadedLatestMeasData(out updated).errorCode);
            Assert.Equal(UpdatedLatestData.NotUpdated, updated);
        }

        [Fact]
        public void DisplayValueIsAbsoluteOrTheDifferenceOrTheRatioToTheCurrentTarget()
        {
            JigLightColorMISDK sdk = Instrument.Connect();
            // The target goes on channel 1, the current channel after Connect: Lv 50, x 0.3000, y
            // 0.3000 against the light's Lv 100, x 0.3127, y 0.3290.
            Assert.Equal(0, sdk.WriteTargetData(1, new Lvxy(LuminanceUnit.cdm2, 50, 0.3000, 0.3000)).errorCode);
            Assert.Equal(0, sdk.Measure().errorCode);
            MeasurementData shown;
            int error;
            Assert.Equal(0, sdk.ReadDisplayValue(out shown, out error).errorCode);
            Assert.Equal(0.3127, shown.ColorSpaceValue["DisplaySampleValue2"], 4);
            // Difference display subtracts the target: Lv 100 − 50 = 50 and y 0.3290 − 0.3000 =
            // 0.0290.
            Assert.Equal(0, sdk.SetDisplayType(DispType.DiffDisp).errorCode);
            Assert.Equal(0, sdk.ReadDisplayValue(out shown, out error).errorCode);
            Assert.Equal(50, shown.ColorSpaceValue["DisplaySampleValue1"], 6);
            Assert.Equal(0.0290, shown.ColorSpaceValue["DisplaySampleValue3"], 4);
            // Ratio: Lv in % of the target, x and y as differences.
            Assert.Equal(0, sdk.SetDisplayType(DispType.RateDisp).errorCode);
            Assert.Equal(0, sdk.ReadDisplayValue(out shown, out error).errorCode);
            // Lv 100 / 50 = 200 %, while x stays a difference, 0.3127 − 0.3000 = 0.0127.
            Assert.Equal(200, shown.ColorSpaceValue["DisplaySampleValue1"], 6);
            Assert.Equal(0.0127, shown.ColorSpaceValue["DisplaySampleValue2"], 4);
            // The base class reads the same values under the colour-space keys.
            Assert.Equal(0, ((LightColorMISDK)sdk).ReadDisplayValue(out shown).errorCode);
            Assert.Equal(ColorMode.Lvxy, shown.ColorModeId);
            Assert.Equal(200, shown.ColorSpaceValue["Lv"], 6);
        }

        [Fact]
        public void ColourCalculationGivesTheKnownValuesOfIlluminantAAndASpectralLight()
        {
            // Uses the instance without calling Connect; the assertions rest only on the XYZ
            // passed in.
            JigLightColorMISDK sdk = JigLightColorMISDK.GetInstance();
            Dictionary<string, Dictionary<string, double>> values;
            // CIE illuminant A: x 0.4476, y 0.4074, 2856 K on the Planckian locus.
            Assert.Equal(0, sdk.CalcAllColorValue(new XYZ(109.850, 100, 35.585), out values).errorCode);
            Assert.Equal(0.4476, values["Lvxy"]["x"], 4);
            Assert.Equal(0.4074, values["Lvxy"]["y"], 4);
            Assert.InRange(values["LvTcpDuv"]["Tcp"], 2853, 2859);
            Assert.InRange(values["LvTcpDuv"]["Duv"], -0.0005, 0.0005);
            // Light of the chromaticity of 520 nm: dominant wavelength 520 nm, purity 100 %.
            Assert.Equal(0, sdk.CalcAllColorValue(new XYZ(0.06327 / 0.71 * 50, 50, 0.07825 / 0.71 * 50), out values).errorCode);
            // The XYZ is the CIE 1931 colour-matching values at 520 nm (x̄ 0.06327, ȳ 0.71, z̄
            // 0.07825) scaled to Y 50, so its chromaticity lies on the spectral locus.
            Assert.Equal(520, values["LvDwPe"]["Dw"], 6);
            Assert.Equal(100, values["LvDwPe"]["Pe"], 6);
            Assert.Equal(50, values["LvDwPe"]["Lv"], 6);
        }

        [Fact]
        public void CcfIsKeptAndScalesTheMeasurement()
        {
            JigLightColorMISDK sdk = Instrument.Connect();
            // A coefficient of 1.5 with CCF on multiplies luminance: 100 cd/m² × 1.5 = 150.
            Assert.Equal(0, sdk.SetCCF(new ColorCorrectionFactor { Coef = 1.5, CcfMode = CCFMode.CcfOn }).errorCode);
            ColorCorrectionFactor ccf;
            Assert.Equal(0, sdk.GetCCF(out ccf).errorCode);
            Assert.Equal(1.5, ccf.Coef);
            Assert.Equal(CCFMode.CcfOn, ccf.CcfMode);
            Assert.Equal(0, sdk.Measure().errorCode);
            Lv lv = new Lv();
            Assert.Equal(0, sdk.ReadLatestData(lv).errorCode);
            Assert.Equal(150, lv.lv, 6);
        }

        [Fact]
        public void ResponseDecodingGivesNoDataMarkersAndRangeErrors()
        {
            JigLightColorMISDK sdk = Instrument.Connect();
            int count;
            Assert.Equal(0, sdk.GetNumberOfSampleData(out count).errorCode);
            // Status bit 20: no data, every value the marker.
            XYZ none = new XYZ();
            // count is the number of the newest stored sample, so count + 1 holds no data; every
            // value of the XYZ is filled with float.MaxValue widened to double.
            Assert.Equal(ErrorDefine.ErNoData, sdk.ReadSampleData(count + 1, none).errorCode);
            Assert.Equal(3.4028234663852886E+38, none.Y);
            // Status bits 6 and 8: over flow and range error, a failed measurement.
            Instrument.Light(2e6, 2e6, 2e6);
            // 2e6 cd/m² in each of X, Y and Z is out of range, so the measurement fails and its
            // message names both status conditions.
            ReturnMessage result = sdk.Measure();
            Assert.Equal(ErrorDefine.ErMeasurementFailed, result.errorCode);
            Assert.Contains("Over flow", result.errorMessage);
            Assert.Contains("Range error", result.errorMessage);
            // Repeat mode rejects the same light, and StopMeasurement still succeeds afterward.
            Assert.Equal(ErrorDefine.ErMeasurementFailed, sdk.RepeatMeasurement().errorCode);
            Assert.Equal(0, sdk.StopMeasurement().errorCode);
        }
    }
}
