using System;
using Selretec.Translation;

namespace Peaks_LightColorApplication.Model
{
    /// <summary>
    /// Item name, for display data of CS - 160 / CS - 200 case
    /// </summary>
    public class DisplayItemsDataName
    {
        /// <summary>
        /// Constructor (0:CS / 1:LS)
        /// </summary>
        /// <param name="sel">LC instrument choice</param>
        public DisplayItemsDataName(int sel)
        {
            // 0 selects the CS tables. Any non-zero value selects the LS tables, since the getters
            // only test for != 0.
            CsLsSelectd = sel;
        }

        #region Item name keys
        /// <summary>
        /// Data name
        /// </summary>
        private static string DataName = "DataName";
        /// <summary>
        /// Measurement date
        /// </summary>
        private static string MeasurementDate = "MeasCondMeasurementDate";
        /// <summary>
        /// Instrument name
        /// </summary>
        private static string InstrumentName = "MeasCondInstrumentName";
        /// <summary>
        /// Serial number
        /// </summary>
        private static string SerialNumber = "SerialNumber";
        /// <summary>
        /// Data confimation
        /// </summary>
        private static string DataCheck = "MeasCondDataCheck";
        /// <summary>
        /// Measurement time
        /// </summary>
        private static string MeasurementTime = "MeasCondMeasurementTime";
        /// <summary>
        /// Measurement target
        /// </summary>
        private static string Target = "MeasCondTarget";
        /// <summary>
        /// User calibration: Channel
        /// </summary>
        private static string UserClibCH = "MeasCondUsercalibrationCH";
        /// <summary>
        /// Peak valley measurement
        /// </summary>
        private static string PeakValley = "MeasCondPeakValley";
        /// <summary>
        /// CCF adjustment
        /// </summary>
        private static string CCF = "CCF";
        /// <summary>
        /// Measurement mode
        /// </summary>
        private static string MeasurementMode = "MeasCondMeasurementMode";
        /// <summary>
        /// Closeup lens
        /// </summary>
        private static string CloseupLens = "MeasCondCloseupLens";
        /// <summary>
        /// Color space
        /// </summary>
        private static string ColorSpace = "MeasCondColorSpace";
        /// <summary>
        /// Significant digits
        /// </summary>
        private static string Figure = "MeasCondFigure";
        /// <summary>
        /// Display type
        /// </summary>
        private static string DisplayType = "MeasCondDisplayType";
        /// <summary>
        /// Data acquisition
        /// </summary>
        private static string DataAquisition = "MeasCondDataAcquisition";
        /// <summary>
        /// Measurement button
        /// </summary>
        private static string MeasurementButton = "MeasCondMeasurementButton";
        /// <summary>
        /// Luminance unit
        /// </summary>
        private static string LuminanceUnit = "MeasCondLuminanceUnit";
        /// <summary>
        /// Auto power off
        /// </summary>
        private static string AutoPowerOff = "MeasCondAutoPowerOff";
        /// <summary>
        /// Brightness
        /// </summary>
        private static string Brightness = "MeasCondBrightness";
        /// <summary>
        /// Date format
        /// </summary>
        private static string DateFormat = "MeasCondDateFormat";
        /// <summary>
        /// Language
        /// </summary>
        private static string Language = "MeasCondLanguage";
        /// <summary>
        /// Periodical calibration
        /// </summary>
        private static string PeriodicalCalibration = "MeasCondPeriodicalCalibration";
        #endregion

        #region Global variable
        /// <summary>
        /// Item name (CS correspondence)
        /// </summary>
        private string[][] csItemsName = new string[][]
        {
            new string[]{DataName, MeasurementDate, InstrumentName, SerialNumber, DataCheck, MeasurementTime, Target, UserClibCH, PeakValley, string.Empty,
		    MeasurementMode, CloseupLens, ColorSpace, Figure, DisplayType, DataAquisition, MeasurementButton, LuminanceUnit, AutoPowerOff, Brightness, DateFormat, Language,
		    PeriodicalCalibration},
            new string[]{"Lv", "x", "y", "UDash", "VDash", "Tcp", "duv", "CapX","CapY", "CapZ", "λd", "λc", "Pe"},
            new string[]{MeasurementTime, Target, UserClibCH, PeakValley, string.Empty, MeasurementMode, CloseupLens, ColorSpace, Figure, DisplayType,
		    DataAquisition,MeasurementButton, LuminanceUnit, AutoPowerOff, Brightness, DateFormat, Language, PeriodicalCalibration}
        };

        /// <summary>
        /// Item name (LS correspondence)
        /// </summary>
        private string[][] lsItemsName = new string[][]
        {
            new string[]{DataName, MeasurementDate, InstrumentName, SerialNumber, DataCheck, MeasurementTime, Target, UserClibCH, PeakValley, CCF, MeasurementMode, CloseupLens,
		    string.Empty, string.Empty, DisplayType, DataAquisition, MeasurementButton, LuminanceUnit, AutoPowerOff, Brightness, DateFormat, Language, PeriodicalCalibration},
            new string[]{"Lv"},
            new string[]{MeasurementTime, Target, UserClibCH, PeakValley, CCF, MeasurementMode, CloseupLens, string.Empty, string.Empty, DisplayType, DataAquisition,
		    MeasurementButton, LuminanceUnit, AutoPowerOff, Brightness, DateFormat, Language, PeriodicalCalibration} 
        };

        /// <summary>
        /// Format character string (data attribute / color space / measurement parameters)
        /// </summary>
     // F ：Code to specify the fixed-point format
     // D ：Code to specify the decimal number format
        private string[][] formatString = new string[][]
        {
            new string[]{"{0}", "{0,18:S}", "{0,8:S}", "{0,8:d}", "{0,8:S}", "{0,2:F1}", "{0,2:D}", "{0,2:D}", "{0,1:D}", "{0,4:F3}",
		    "{0,5:F2}", "{0,1:D}", "{0,1:D}", "{0,1:D}", "{0,1:D}", "{0,1:D}", "{0,1:D}", "{0,1:D}", "{0,1:D}", "{0,1:D}",
		    "{0,1:D}", "{0,1:D}", "{0,1:D}"},
            new string[]{"{0,8:S}", "{0,8:S}", "{0,8:S}", "{0,8:S}", "{0,8:S}", "{0,8:S}", "{0,8:S}", "{0,8:S}", "{0,8:S}", "{0,8:S}",
		    "{0,8:S}", "{0,8:S}", "{0,8:S}"},
            new string[]{"{0,2:F1}", "{0,2:D}", "{0,2:D}", "{0,1:D}", "{0,4:F3}", "{0,5:F2}", "{0,1:D}", "{0,1:D}", "{0,1:D}", "{0,1:D}",
		    "{0,1:D}", "{0,1:D}", "{0,1:D}", "{0,1:D}", "{0,1:D}", "{0,1:D}", "{0,1:D}", "{0,1:D}"}
        } ;
        #endregion

        /// <summary>
        /// Update item name header
        /// </summary>
        /// <param name="viewmodel">MainWindowViewModel</param>
        public void UpdateItemNameHeader(Peaks_LightColorApplication.ViewModel.MainWindowViewModel viewmodel)
        {
            // Item name (CS correspondence)
            string[][] csItemsName = new string[][]
            {
                new string[]{DataName, MeasurementDate, InstrumentName, SerialNumber, DataCheck, MeasurementTime, Target, UserClibCH, PeakValley, string.Empty,
		        MeasurementMode, CloseupLens, ColorSpace, Figure, DisplayType, DataAquisition, MeasurementButton, LuminanceUnit, AutoPowerOff, Brightness, DateFormat, Language,
		        PeriodicalCalibration},
                new string[]{"Lv", "x", "y", "UDash", "VDash", "Tcp", "duv", "CapX","CapY", "CapZ", "λd", "λc", "Pe"},
                new string[]{MeasurementTime, Target, UserClibCH, PeakValley, string.Empty, MeasurementMode, CloseupLens, ColorSpace, Figure, DisplayType,
		        DataAquisition,MeasurementButton, LuminanceUnit, AutoPowerOff, Brightness, DateFormat, Language, PeriodicalCalibration}
            };

            // Fresh arrays replace the old fields, so arrays returned earlier by the getters are
            // not changed.
            this.csItemsName = csItemsName;

            // Item name (LS correspondence)
            string[][] lsItemsName = new string[][]
            {
                new string[]{DataName, MeasurementDate, InstrumentName, SerialNumber, DataCheck, MeasurementTime, Target, UserClibCH, PeakValley, CCF, MeasurementMode, CloseupLens,
		        string.Empty, string.Empty, DisplayType, DataAquisition, MeasurementButton, LuminanceUnit, AutoPowerOff, Brightness, DateFormat, Language, PeriodicalCalibration},
                new string[]{"Lv"},
                new string[]{MeasurementTime, Target, UserClibCH, PeakValley, CCF, MeasurementMode, CloseupLens, string.Empty, string.Empty, DisplayType, DataAquisition,
		        MeasurementButton, LuminanceUnit, AutoPowerOff, Brightness, DateFormat, Language, PeriodicalCalibration} 
            };

            this.lsItemsName = lsItemsName;
        }

        /// <summary>
        /// LC model over
        /// 0):Cs / 1):Ls
        /// </summary>
        public int CsLsSelectd
        {
            get;
            set;
        }       
        #region Colorimetric Value
        /// <summary>
        /// Acquisition colorimetric item list
        /// </summary>
        /// <returns>Colorimetric item name list</returns>
        public string[] GetColorSpaceNameList()
        {
            if (this.CsLsSelectd != 0)
            {
                return lsItemsName[1];      // LS
            }
            else
            {
                return csItemsName[1];      // CS
            }
        }
        #endregion

        #region Measurement settings
        /// <summary>
        /// Acquisition measuriment setting parameter item list
        /// </summary>
        /// <returns>Measurement parameter item name list</returns>
        public string[] GetMeasCondNameList()
        {
            if (this.CsLsSelectd != 0)
            {
                return lsItemsName[2];  // LS
            }
            else
            {
                return csItemsName[2];  // CS
            }
        }
        #endregion

        #region Data item
        /// <summary>
        /// Acquisition data name  
        /// </summary>
        /// <returns>Data attribute item name list</returns>
        public string[] GetDataAttributeNameList()
        {
            if (this.CsLsSelectd != 0)
            {
                return lsItemsName[0];      // LS
            }
            else
            {
                return csItemsName[0];      // CS
            }
        }
        #endregion

        #region Number of colorimetric item name
        /// <summary>
        /// Acquisition colorimetric item name number
        /// </summary>
        /// <returns>Colorimetric item number</returns>
        public int GetColorSpaceNameCount()
        {
            if (this.CsLsSelectd != 0)
            {
                return lsItemsName[1].Length;       //  LS
            }
            else
            {
                return csItemsName[1].Length;       //  CS
            }
        }
        #endregion

        #region Number of measurement parameter item name
        /// <summary>
        /// Acquisition number of parameter items measurement
        /// </summary>
        /// <returns>Number of measurement parameter items</returns>
        public int GetMeasCondNameCount()
        {
            if (this.CsLsSelectd != 0)
            {
                return lsItemsName[2].Length;       // LS
            }
            else
            {
                return csItemsName[2].Length;       // CS
            }
        }
        #endregion

        #region Number of data item
        /// <summary>
        /// Acquisition number of data items
        /// </summary>
        /// <returns>Number of data items</returns>
        public int GetDataAttributeNameCount()
        {
            if (this.CsLsSelectd != 0)
            {
                return lsItemsName[0].Length;       // LS
            }
            else
            {
                return csItemsName[0].Length;       // CS
            }
        }
        #endregion

        #region Number of item names number
        /// <summary>
        /// Get the total number of items
        /// </summary>
        /// <returns>Targets number</returns>
        public int GetItemsNameCount()
        {
            // This total sizes the item array in DisplayItems, and it depends on the current
            // CsLsSelectd.
            return this.GetColorSpaceNameCount() + this.GetMeasCondNameCount() + this.GetDataAttributeNameCount();
        }
        #endregion

        #region Format String Array
        /// <summary>
        /// Access to the item by item format stroing (order of 3)
        /// </summary>
        /// <param name="index">Array's index</param>
        /// <returns>item by item format strings</returns>
        public string[] GetFormatNameList(int index)
        {
            // Valid indexes are 0 (data attribute), 1 (colour space) and 2 (measurement
            // condition). Any other index throws.
            return this.formatString[index];
        }
        #endregion
    }
}
