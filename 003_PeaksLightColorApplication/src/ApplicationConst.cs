/*
 * Holds a flat set of public string constants in one static class, with no methods or state. Every
 * value is exactly its own identifier except Off and On, whose values are upper-case "OFF" and
 * "ON", so ApplicationConst.Measure is "Measure". Because these are const, each value is copied
 * into the calling code when that code is compiled, so changing a value here does not reach
 * callers that are already built until they are rebuilt.
 */
using System;

namespace Peaks_LightColorApplication
{
    /// <summary>
    /// Using == on strings in C# compares them case-sensitively, so a change in spelling or letter
    /// case of any value here changes the result of every equality test against it.
    /// </summary>
    public static class ApplicationConst
    {
        public const string InstrumentTag = "InstrumentTag";
        public const string SerialNoTag = "SerialNoTag";
        /// <summary>
        /// Inside this class the simple names Version and DateTime refer to these string constants
        /// and hide System.Version and System.DateTime from the using directive, so code added here
        /// must write System.Version or System.DateTime to reach those types.
        /// </summary>
        public const string Version = "Version";
        public const string FirmVersion = "FirmVersion";
        public const string Measure = "Measure";
        public const string Sample = "Sample";
        public const string PeakValley = "PeakValley";
        public const string Meastime = "Meastime";
        public const string MeastimeSec = "MeastimeSec";
        public const string Target = "Target";
        public const string CalibCH = "CalibCH";
        public const string MeasList = "MeasList";
        public const string Clear = "Clear";
        public const string Dataread = "Dataread";
        public const string CsvSave = "CsvSave";
        public const string Setting = "Setting";
        public const string Interval = "Interval";
        public const string Trigger = "Trigger";
        public const string Measurement = "Measurement";
        public const string TrendGraph = "TrendGraph";
        public const string IntervalTimes = "IntervalTimes";
        public const string IntervalSec = "IntervalSec";
        public const string CCFOnOff = "CCFOnOff";
        public const string CCF = "CCF";
        public const string Stop = "Stop";
        public const string Cancel = "Cancel";
        public const string MeasBtn = "MeasBtn";
        /// <summary>
        /// Absolute and Difference have the same text as the matching constants in
        /// DisplayFromatDataConst, so comparing a string against either class gives the same
        /// result.
        /// </summary>
        public const string Absolute = "Absolute";
        public const string Difference = "Difference";
        public const string Ratio = "Ratio";
        /// <summary>
        /// Oneshot differs in letter case from the MeasurementSystem member OneShot, so a
        /// case-sensitive comparison with that member's ToString() result is false. Continious on
        /// the next line matches MeasurementSystem.Continious exactly.
        /// </summary>
        public const string Oneshot = "Oneshot";
        public const string Continious = "Continious";
        public const string DataNo = "DataNo";
        public const string TargetforGraph = "TargetforGraph";
        public const string BasicSetting = "BasicSetting";
        public const string MeasurementTime = "MeasurementTime";
        public const string Sec = "Sec";
        public const string UsercalibrationCH = "UsercalibrationCH";
        public const string ReadfromFile = "ReadfromFile";
        public const string WritetoFile = "WritetoFile";
        public const string Apply = "Apply";
        public const string MeasumentCondition = "MeasumentCondition";
        public const string MeasurementMode = "MeasurementMode";
        public const string MeasurementModeHz = "MeasurementModeHz";
        public const string CloseupLens = "CloseupLens";
        public const string ConvertorLens = "ConvertorLens";
        public const string ColorMode = "ColorMode";
        public const string SelectColorMode = "SelectColorMode";
        public const string Figure = "Figure";
        public const string DisplayType = "DisplayType";
        public const string DataAcquisition = "DataAcquisition";
        public const string MeasurementButton = "MeasurementButton";
        public const string Standard = "Standard";
        public const string Toggle = "Toggle";
        public const string LuminanceUnit = "LuminanceUnit";
        public const string AutoPoweroff = "AutoPoweroff";
        public const string Brightness = "Brightness";
        public const string DateFormat = "DateFormat";
        public const string DateandTime = "DateandTime";
        public const string Language = "Language";
        public const string PeriodicalCalibration = "PeriodicalCalibration";
        public const string BacklightControl = "BacklightControl";
        public const string ColorSpace = "ColorSpace";
        public const string MeasCond = "MeasCond";
        public const string SetCurrentDateTime = "SetCurrentDateTime";
        public const string DataAttribute = "DataAttribute";
        public const string SelectedItems = "SelectedItems";
        public const string AutoNaming = "AutoNaming";
        public const string Format = "Format";
        public const string LanguageSetting = "LanguageSetting";
        public const string Top = "Top";
        public const string Up = "Up";
        public const string Down = "Down";
        public const string Bottom = "Bottom";
        public const string RemoveAll = "RemoveAll";
        public const string Option = "Option";
        public const string InstrumentSetting = "InstrumentSetting";
        public const string DisplayCondition = "DisplayCondition";
        public const string TargetSetting = "TargetSetting";
        public const string UserCalibration = "UserCalibration";
        public const string Information = "Information";
        public const string ReadfromInstrument = "ReadfromInstrument";
        public const string EnteredData = "EnteredData";
        public const string Set = "Set";
        public const string TypeofCalibration = "TypeofCalibration";
        public const string Calibrate = "Calibrate";
        public const string SinglePoint = "SinglePoint";
        public const string ValueBeforeCorrection = "ValueBeforeCorrection";
        public const string ValueAfterCorrection = "ValueAfterCorrection";
        public const string White = "White";
        public const string Red = "Red";
        public const string Green = "Green";
        public const string Blue = "Blue";
        public const string AboutApplication = "AboutApplication";
        public const string DataNumber = "DataNumber";
        public const string EscapeMes = "EscapeMes";
        public const string Return = "Return";
        public const string Scale = "Scale";
        public const string Auto = "Auto";
        public const string Minimum = "Minimum";
        public const string Maximum = "Maximum";
        public const string MajorUnit = "MajorUnit";
        public const string MinorUnitCount = "MinorUnitCount";
        public const string NumberofDecimal = "NumberofDecimal";
        public const string Copy = "Copy";
        public const string Item = "Item";
        public const string Property = "Property";
        public const string Delete = "Delete";
        public const string DateTime = "DateTime";
        /// <summary>
        /// DataName and SerialNumber have the same text as the DisplayListItemconst constants of
        /// the same names. MeasurementDate, InstrumentName and DataCheck here lack the "MeasCond"
        /// prefix that those constants carry.
        /// </summary>
        public const string DataName = "DataName";
        public const string MeasurementDate = "MeasurementDate";
        public const string InstrumentName = "InstrumentName";
        public const string SerialNumber = "SerialNumber";
        public const string DataCheck = "DataCheck";

        /// <summary>
        /// From here the values carry a Message or PeriodicalCalib prefix. Each numbered suffix
        /// makes a separate string, so MessageDisconnect, MessageDisconnect1 and MessageDisconnect2
        /// never compare equal.
        /// </summary>
        public const string MessageInitialize = "MessageInitialize";
        public const string MessageConnect = "MessageConnect";
        public const string MessageDisconnect = "MessageDisconnect";
        public const string MessageTargetLoad = "MessageTargetLoad";
        public const string MessageUserCalibrationLoad = "MessageUserCalibrationLoad";
        public const string MessageMesurementInstrument = "MessageMesurementInstrument";
        public const string MessageDisconnect1 = "MessageDisconnect1";
        public const string MessageDisconnect2 = "MessageDisconnect2";
        public const string PeriodicalCalib1 = "PeriodicalCalib1";
        public const string PeriodicalCalib2 = "PeriodicalCalib2";
        public const string PeriodicalCalib31 = "PeriodicalCalib31";
        public const string PeriodicalCalib32 = "PeriodicalCalib32";

        /// <summary>
        /// Off and On are the only upper-case values in this class. They equal
        /// ComboSyncDataConst.OFF and ON and ComboPeakValleyConst.OFF, so a test against "Off" or
        /// "On" with == is false.
        /// </summary>
        public const string Off = "OFF";

        public const string On = "ON";

        /// <summary>
        /// None has the same text as ComboCloseUpLensConst.NONE, so either constant matches the
        /// same string.
        /// </summary>
        public const string None = "None";

        public const string No = "No";

        public const string ParameterCancel = "ParameterCancel";

        public const string SerialNo = "SerialNo";

        /// <summary>
        /// The digit is part of the string itself, so Brightness5 is "Brightness5". Any code that
        /// needs the number has to take it from the text or map it separately.
        /// </summary>
        public const string Brightness5 = "Brightness5";
        public const string Brightness3 = "Brightness3";
        public const string Brightness1 = "Brightness1";

        public const string AlreadyRunning = "AlreadyRunning";

        public const string ErrorWarningMessage = "ErrorWarningMessage";
        /// <summary>
        /// ErrorCode is a plain string and has no type link to the numeric ErrorCodeResult or
        /// DisplaySDKErrorCode enums.
        /// </summary>
        public const string ErrorCode = "ErrorCode";
    }
}
