using System.Collections.Generic;
using System.Globalization;
using Dradevio;
using Peaks_LightColorApplication.Model;
using Peaks_LightColorApplication.Properties;
using Selretec.Translation;
using Xunit;

namespace AppTests
{
    /// <summary>
    /// Judging, converting, formatting and decoding a reading for display.
    /// </summary>
    [Collection("TranslationManager")]
    public class DisplayTests
    {
        private const double DataNone = float.MaxValue;

        /// <summary>
        /// The texts and numbers of the neutral language.
        /// </summary>
        public DisplayTests()
        {
            CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
            TranslationManager.Instance.CurrentLanguage = CultureInfo.InvariantCulture;
            TranslationManager.Instance.TranslationProvider = new ResxTranslationProvider(
                "Peaks_LightColorApplication.Properties.Resources", typeof(DisplayItems).Assembly);
        }

        /// <summary>
        /// A CS-160 reading in range is passed on; a luminance below the chromaticity limit flags
        /// x and y; a value past the display limit is clamped to it; a missing value is a
        /// calculation error; a luminance below the capacity flags all three.
        /// </summary>
        [Fact]
        public void UpdateJudgeJudgesAndClampsAgainstTheProductLimits()
        {
            DisplayValueConversion conversion = new DisplayValueConversion();
            double[] output;
            ValueJudge[] judge;

            conversion.UpdateJudge("CS-160", ColorMode.Lvxy, DispType.DispAbs, new[] { 100, 0.31, 0.33, 100 }, out output, out judge);
            Assert.Equal(new[] { ValueJudge.Normal, ValueJudge.Normal, ValueJudge.Normal }, judge);
            Assert.Equal(new[] { 100, 0.31, 0.33, 100 }, output);

            conversion.UpdateJudge("CS-160", ColorMode.Lvxy, DispType.DispAbs, new[] { 20, 1.2, DataNone, 20 }, out output, out judge);
            Assert.Equal(new[] { ValueJudge.Normal, ValueJudge.OverDisplay, ValueJudge.CalculationError }, judge);
            Assert.Equal(1, output[1]);

            conversion.UpdateJudge("CS-160", ColorMode.Lvxy, DispType.DispAbs, new[] { 0.05, 0.31, 0.33, 0.05 }, out output, out judge);
            Assert.Equal(new[] { ValueJudge.UnderCapacity, ValueJudge.UnderCapacity, ValueJudge.UnderCapacity }, judge);

            // An LS instrument judges the luminance only.
            conversion.UpdateJudge("LS-160", ColorMode.Lvxy, DispType.DispAbs, new[] { 5, 1.2, 0.33, 5 }, out output, out judge);
            Assert.Equal(new[] { ValueJudge.Normal, ValueJudge.Normal, ValueJudge.Normal }, judge);
        }

        /// <summary>
        /// Only the two luminance slots are converted; the chromaticity passes unchanged.
        /// </summary>
        [Fact]
        public void LuminanceConvertsBetweenCandelaAndFootLambert()
        {
            DisplayValueConversion conversion = new DisplayValueConversion();

            double[] fl = conversion.ConvertCdToFl(new[] { 100, 0.31, 0.33, 100 });
            double[] cd;
            conversion.ChangeFromFlToCd(fl, LuminanceUnit.fL, LuminanceUnit.cdm2, ColorMode.Lvxy, out cd);

            Assert.Equal(29.18635, fl[0], 6);
            Assert.Equal(new[] { 0.31, 0.33 }, new[] { fl[1], fl[2] });
            Assert.Equal(29.18635, fl[3], 6);
            Assert.Equal(100, cd[0], 9);
            Assert.Equal(100, cd[3], 9);
        }

        /// <summary>
        /// Decimals follow the product (CS-160 one, LS-150 three, others two), chromaticity has
        /// four digits with a sign in difference mode, an LS shows luminance only, and conditions
        /// use the format of their column.
        /// </summary>
        [Fact]
        public void ConvertDisplayValueStringFormatsByProductAndColumn()
        {
            DisplayItems cs160 = new DisplayItems("CS-160");
            DisplayItems cs200 = new DisplayItems("CS-200");
            DisplayItems ls150 = new DisplayItems("LS-150");

            Assert.Equal("123.5", cs160.ConvertDisplayValueString(123.456, (int)ColorSpaceId.Lv, DisplayStyle.Absolute));
            Assert.Equal("123.46", cs200.ConvertDisplayValueString(123.456, (int)ColorSpaceId.Lv, DisplayStyle.Absolute));
            Assert.Equal("123.456", ls150.ConvertDisplayValueString(123.456, (int)ColorSpaceId.Lv, DisplayStyle.Absolute));
            Assert.Equal("0.3127", cs160.ConvertDisplayValueString(0.31271, (int)ColorSpaceId.x, DisplayStyle.Absolute));
            Assert.Equal("+0.0123", cs160.ConvertDisplayValueString(0.0123, (int)ColorSpaceId.x, DisplayStyle.Difference));
            Assert.Equal("6504", cs160.ConvertDisplayValueString(6503.7, (int)ColorSpaceId.Tcp, DisplayStyle.Absolute));
            Assert.Equal(string.Empty, ls150.ConvertDisplayValueString(0.31271, (int)ColorSpaceId.x, DisplayStyle.Absolute));
            Assert.Equal("0.5", cs160.ConvertDisplayValueString(0.5, (int)CsMeasureCondId.MeasCondManualTime, DisplayStyle.Absolute));
        }

        /// <summary>
        /// Every column id names the item of the same id in the enums, also after the luminance
        /// unit (auto power off, brightness, date format).
        /// </summary>
        [Fact]
        public void ColumnIdsSelectTheItemsOfTheSameName()
        {
            DisplayItems items = new DisplayItems("CS-160");

            items.InitSelectedId(new List<int>
            {
                (int)DataAttributrId.MeasCondAutoPowerOff, (int)DataAttributrId.MeasCondFormat,
                (int)ColorSpaceId.x, (int)CsMeasureCondId.MeasCondCaliblation
            });

            Assert.Equal(new List<string> { "Auto power off", "Date format", "x", "Periodical calibration" }, items.GetItemsNameList());
        }

        /// <summary>
        /// The low five bits give the status text; bits 7, 6 and 5 flag values 1 to 3; a missing
        /// value without its flag is outside the area.
        /// </summary>
        [Fact]
        public void DisplayStatusDecodesTheErrorBits()
        {
            DisplayStatus status = new DisplayStatus();
            int flaggedFirst = (1 << 7) | (int)DisplayResult.CalculationError;

            Assert.Equal(Resources.CALCULATION_ERROR_STRING, status.GetErrorStatusString(flaggedFirst));
            Assert.Equal(string.Empty, status.GetErrorStatusString(31));
            Assert.Equal(RowStatus.Flash, status.JudgementDisplayValue(flaggedFirst, 1, 0));
            Assert.Equal(RowStatus.WithoutLightingUp, status.JudgementDisplayValue(flaggedFirst, 1, 1));
            Assert.Equal(RowStatus.OutsideArea, status.JudgementDisplayValue(flaggedFirst, DataNone, 2));
            Assert.Equal(RowStatus.Flash, status.JudgementDisplayValue(flaggedFirst, DataNone, 0));
        }

        /// <summary>
        /// A key with a text gives the text; a key without one gives the key itself.
        /// </summary>
        [Fact]
        public void TranslateReturnsTheTextOfAKey()
        {
            Assert.Equal("Auto power off", TranslationManager.Instance.Translate("MeasCondAutoPowerOff").ToString());
            Assert.Equal("NoSuchKey", TranslationManager.Instance.Translate("NoSuchKey").ToString());
        }
    }
}
