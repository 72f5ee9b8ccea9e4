/*
 * String constants for the items of a display list. Most values put "MeasCond" in front of a name,
 * so MeasurementMode is "MeasCondMeasurementMode". The data-name, serial-number, CCF and
 * color-value entries have no prefix.
 */
namespace Peaks_LightColorApplication.Model
{
    public static class DisplayListItemconst
    {
        public const string MeasurementMode = "MeasCondMeasurementMode";
        public const string CloseupLens = "MeasCondCloseupLens";
        public const string ColorSpace = "MeasCondColorSpace";
        public const string Figure = "MeasCondFigure";
        public const string ConvertorLens = "MeasCondConvertorLens";
        public const string DisplayType = "MeasCondDisplayType";
        /// <summary>
        /// The identifier is DataAquisition but its value spells "MeasCondDataAcquisition", so
        /// searching for the value text does not find this identifier.
        /// </summary>
        public const string DataAquisition = "MeasCondDataAcquisition";
        public const string MeasurementButton = "MeasCondMeasurementButton";
        public const string LuminanceUnit = "MeasCondLuminanceUnit";
        public const string AutoPowerOff = "MeasCondAutoPowerOff";
        public const string Brightness = "MeasCondBrightness";
        public const string DateFormat = "MeasCondDateFormat";
        public const string Language = "MeasCondLanguage";
        /// <summary>
        /// DataName and SerialNumber, like CCF further down, have no prefix and equal the
        /// ApplicationConst constants of the same names.
        /// </summary>
        public const string DataName = "DataName";
        public const string MeasurementDate = "MeasCondMeasurementDate";
        public const string InstrumentName = "MeasCondInstrumentName";
        public const string SerialNumber = "SerialNumber";
        public const string DataCheck = "MeasCondDataCheck";
        public const string MeasurementTime = "MeasCondMeasurementTime";
        public const string Target = "MeasCondTarget";
        /// <summary>
        /// The value follows ApplicationConst.UsercalibrationCH rather than this identifier, which
        /// gives "MeasCondUsercalibrationCH".
        /// </summary>
        public const string UserClibCH = "MeasCondUsercalibrationCH";
        public const string PeakValley = "MeasCondPeakValley";
        public const string CCF = "CCF";
        public const string PeriodicalCalibration = "MeasCondPeriodicalCalibration";
        /// <summary>
        /// The color-value items use their identifier as their value, except Duv, whose value is
        /// lower-case "duv". The constants u and v are separate from UDash and VDash, and λd holds
        /// a non-ASCII character.
        /// </summary>
        public const string Lv = "Lv";
        public const string x = "x";
        public const string y = "y";
        public const string u = "u";
        public const string v = "v";
        public const string Tcp = "Tcp";
        public const string Duv = "duv";
        public const string CapX = "CapX";
        public const string CapY = "CapY";
        public const string CapZ = "CapZ";
        public const string λd = "λd";
        public const string Pe = "Pe";
        public const string UDash = "UDash";
        public const string VDash = "VDash";
    }
}
