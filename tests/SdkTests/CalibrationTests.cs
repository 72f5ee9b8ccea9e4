/*
 * Exercises per-channel user calibration through the SDK. A one-point calibration is stored, read
 * back, applied to a measurement and deleted. Coefficients are computed for RGB, WRGB and
 * luminance-only data from inputs whose answer is known, and input that cannot be inverted is
 * rejected. Master values are built by applying the fixed Matrix to the measured values, so each
 * expected coefficient follows directly from Matrix.
 */
using System.Collections.Generic;
using System.Linq;
using Dradevio;
using Dradevio.CSLS100P;
using Xunit;

namespace SdkTests
{
    /// <summary>
    /// User calibration per channel and the calculation of its coefficients.
    /// </summary>
    [Collection("Instrument")]
    public class CalibrationTests
    {
        /// <summary>Measured R, G, B (as X, Y, Z) and a known matrix taking them to the master R, G, B.</summary>
        private static readonly double[][] Measured = { new[] { 40.0, 20, 2 }, new[] { 30.0, 60, 10 }, new[] { 20.0, 10, 100 } };
        /// <summary>
        /// A row-major 3×3 matrix: Times reads row r from entries 3r to 3r+2.
        /// </summary>
        private static readonly double[] Matrix = { 1.1, 0.1, 0, 0, 0.9, 0.05, 0.02, 0, 1.2 };

        /// <summary>
        /// Builds an XYZ from a three-element array, with every component multiplied by scale.
        /// </summary>
        private static XYZ Xyz(double[] xyz, double scale = 1)
        {
            return new XYZ(xyz[0] * scale, xyz[1] * scale, xyz[2] * scale);
        }

        /// <summary>
        /// Multiplies Matrix by a vector. For Measured[0] = {40, 20, 2}: row 0 is 1.1·40 + 0.1·20 =
        /// 46, row 1 is 0.9·20 + 0.05·2 = 18.1, and row 2 is 0.02·40 + 1.2·2 = 3.2.
        /// </summary>
        private static double[] Times(double[] matrix, double[] xyz)
        {
            return Enumerable.Range(0, 3).Select(row => Enumerable.Range(0, 3).Sum(k => matrix[3 * row + k] * xyz[k])).ToArray();
        }

        [Fact]
        public void OnePointCalibrationIsKeptAppliedToMeasurementsAndDeleted()
        {
            JigLightColorMISDK sdk = Instrument.Connect();
            double[] d65 = { 95.047, 100, 108.883 };
            // Every master component is twice the measured one, so the one-dimension coefficients
            // read back below are 2 for each of X, Y and Z, and the master Y is 200.
            Assert.Equal(0, sdk.SetMatrixCalib(4, new List<XYZ> { Xyz(d65) }, new List<XYZ> { Xyz(d65, 2) }, CalibType.ONE_DIMENSION, "double").errorCode);
            List<MeasurementData> measured, master;
            UserCalibData data;
            Assert.Equal(0, sdk.GetCalibData(4, out measured, out master, out data).errorCode);
            Assert.Equal("double", data.Id);
            Assert.Equal(new[] { 2.0, 2.0, 2.0 }, data.Coef);
            Assert.Equal(200, master[0].ColorSpaceValue["Y"], 6);
            List<int> channels;
            Assert.Equal(0, sdk.GetAvailableColorValueCalibCh(out channels).errorCode);
            Assert.Equal(1, channels[3]);

            int channel;
            // Selecting channel 4 makes the next measurement use its calibration. The calibrated Y
            // is then twice the raw Y: 200 against 100.
            Assert.Equal(0, sdk.SetCalibrationCh(4).errorCode);
            Assert.Equal(0, sdk.GetCalibrationCh(out channel).errorCode);
            Assert.Equal(4, channel);
            Assert.Equal(0, sdk.Measure().errorCode);
            XYZ calibrated = new XYZ(), raw = new XYZ();
            Assert.Equal(0, sdk.ReadLatestData(calibrated).errorCode);
            Assert.Equal(0, sdk.ReadLatestRawData(raw).errorCode);
            Assert.Equal(200, calibrated.Y, 6);
            Assert.Equal(100, raw.Y, 6);

            Assert.Equal(0, sdk.DeleteCalibData(4).errorCode);
            // Once the channel's data is deleted, reading it gives ErNoData and not an empty
            // result.
            Assert.Equal(ErrorDefine.ErNoData, sdk.GetCalibData(4, out measured, out master, out data).errorCode);
        }

        [Fact]
        public void CoefficientsAreTheRgbMatrixScaledByRowsForWhite()
        {
            JigLightColorMISDK sdk = JigLightColorMISDK.GetInstance();
            List<XYZ> measured = Measured.Select(xyz => Xyz(xyz)).ToList();
            // The masters are exact images of the measured values under Matrix. Rounding to 9
            // digits removes floating-point noise, so the solved RGB coefficients must equal
            // Matrix.
            List<XYZ> master = Measured.Select(xyz => Xyz(Times(Matrix, xyz))).ToList();
            UserCalibData rgb = new UserCalibData { CalibType = CalibType.THREE_DIMENSION };
            Assert.Equal(0, sdk.CalcColorValueCalibCoef(measured, master, ref rgb).errorCode);
            Assert.Equal(Matrix, rgb.Coef.Select(c => System.Math.Round(c, 9)));

            // WRGB: the master white is the RGB-mapped white with X doubled, so the X row doubles.
            double[] white = Enumerable.Range(0, 3).Select(i => Measured.Sum(xyz => xyz[i])).ToArray();
            double[] masterWhite = Times(Matrix, white);
            masterWhite[0] *= 2;
            // White is inserted at index 0 in both lists, ahead of R, G and B.
            measured.Insert(0, Xyz(white));
            master.Insert(0, Xyz(masterWhite));
            UserCalibData wrgb = new UserCalibData { CalibType = CalibType.FOUR_DIMENSION };
            Assert.Equal(0, sdk.CalcColorValueCalibCoef(measured, master, ref wrgb).errorCode);
            // Only the X row changes, from 1.1, 0.1, 0 to 2.2, 0.2, 0. The Y and Z rows stay as in
            // Matrix.
            Assert.Equal(new[] { 2.2, 0.2, 0 }.Concat(Matrix.Skip(3)), wrgb.Coef.Select(c => System.Math.Round(c, 9)));

            UserCalibData lv = new UserCalibData { CalibType = CalibType.ONE_DIMENSION };
            // A single luminance pair gives one coefficient: 60 / 50 = 1.2.
            Assert.Equal(0, sdk.CalcColorValueCalibCoef(new List<Lv> { new Lv(LuminanceUnit.cdm2, 50) }, new List<Lv> { new Lv(LuminanceUnit.cdm2, 60) }, ref lv).errorCode);
            Assert.Equal(new[] { 1.2 }, lv.Coef.Select(c => System.Math.Round(c, 9)));
        }

        [Fact]
        public void RgbThatCannotBeInvertedIsAnInvalidParameter()
        {
            JigLightColorMISDK sdk = Instrument.Connect();
            // R appears twice, so the three measured colours are linearly dependent and cannot be
            // inverted. Storing them on channel 5 gives ErInvalidParameter.
            List<XYZ> measured = new List<XYZ> { Xyz(Measured[0]), Xyz(Measured[0]), Xyz(Measured[2]) };
            Assert.Equal(ErrorDefine.ErInvalidParameter, sdk.SetMatrixCalib(5, measured, measured, CalibType.THREE_DIMENSION, "flat").errorCode);
        }
    }
}
