/*
 * Holds the translation keys that ErrorMessageTable passes to TranslationManager.Translate when it
 * fills its four tables. Each constant's value is exactly its own name, and the keys are grouped
 * to match the tables: communication/SDK codes, main window, measurement settings tab and
 * displayed measurement values. Because the members are const, their values are compiled into the
 * code that uses them, so a changed value reaches another assembly only after that assembly is
 * rebuilt. Changing a value also changes which translation entry is looked up.
 */
namespace Peaks_LightColorApplication.Model
{
    /// <summary>
    /// エラーメッセージ定数クラス
    /// </summary>
    public class ErrorMessageTableconst
    {
        #region constant

        #region COM

        /// <summary>
        /// Each SDKErrorCodeN key is paired with one code member in comMessageTable: SDKErrorCode0
        /// with DisplaySDKErrorCode.ErrorCode0, and SDKErrorCode10 with
        /// SDKErrorCode.ERROR_PORT_OPEN. The numeric suffix is only part of the key text; no code
        /// compares it to an error number.
        /// </summary>
        public const string SDKErrorCode0 = "SDKErrorCode0";
        public const string SDKErrorCode10 = "SDKErrorCode10";
        public const string SDKErrorCode25 = "SDKErrorCode25";
        public const string SDKErrorCode30 = "SDKErrorCode30";
        public const string SDKErrorCode40 = "SDKErrorCode40";
        public const string SDKErrorCode45 = "SDKErrorCode45";
        public const string SDKErrorCode50 = "SDKErrorCode50";
        public const string SDKErrorCode60 = "SDKErrorCode60";
        /// <summary>
        /// SDKErrorCode100 and SDKErrorCode110 are paired with the ACK and NAK members, so those
        /// two codes also get display text.
        /// </summary>
        public const string SDKErrorCode100 = "SDKErrorCode100";
        public const string SDKErrorCode110 = "SDKErrorCode110";
        public const string SDKErrorCode120 = "SDKErrorCode120";
        public const string SDKErrorCode130 = "SDKErrorCode130";
        public const string SDKErrorCode140 = "SDKErrorCode140";
        public const string SDKErrorCode150 = "SDKErrorCode150";
        public const string SDKErrorCode160 = "SDKErrorCode160";
        public const string SDKErrorCode170 = "SDKErrorCode170";
        public const string SDKErrorCode180 = "SDKErrorCode180";
        public const string SDKErrorCode190 = "SDKErrorCode190";
        public const string SDKErrorCode200 = "SDKErrorCode200";
        public const string SDKErrorCode300 = "SDKErrorCode300";
        public const string SDKErrorCode310 = "SDKErrorCode310";
        public const string SDKErrorCode320 = "SDKErrorCode320";
        public const string SDKErrorCode330 = "SDKErrorCode330";
        /// <summary>
        /// SDKErrorCode500 through SDKErrorCode530 are paired, in order, with EX_READ, EX_WRITE,
        /// EX_TXCLR, EX_RXCLR, EX_CLOSE and EX_SENDPARAMCHK.
        /// </summary>
        public const string SDKErrorCode500 = "SDKErrorCode500";
        public const string SDKErrorCode501 = "SDKErrorCode501";
        public const string SDKErrorCode510 = "SDKErrorCode510";
        public const string SDKErrorCode515 = "SDKErrorCode515";
        public const string SDKErrorCode520 = "SDKErrorCode520";
        public const string SDKErrorCode530 = "SDKErrorCode530";

        #endregion COM

        #region MainWindow
        /// <summary>
        /// Keys for the main-window table. Their order here differs from mainWindowTable, where
        /// ErrorInputGraphProperty is the last row, but only the string values matter for lookup.
        /// </summary>
        public const string ErrorMonitorIndication = "ErrorMonitorIndication";
        public const string ErrorDetaRead = "ErrorDetaRead";
        /// <summary>
        /// After this key's text is translated, InputMessage1 is appended to it when the table is
        /// built.
        /// </summary>
        public const string ErrorCsvPreservationWriting = "ErrorCsvPreservationWriting";
        public const string ErrorCsvPreservationOpening = "ErrorCsvPreservationOpening";
        public const string ErrorMeasurementCommunication = "ErrorMeasurementCommunication";
        public const string ErrorMeasurementWarning = "ErrorMeasurementWarning";
        public const string ErrorDataGrid = "ErrorDataGrid";
        public const string ErrorGraphProperty = "ErrorGraphProperty";
        public const string ErrorInputGraphProperty = "ErrorInputGraphProperty";
        public const string ErrorEndApplication = "ErrorEndApplication";
        public const string ErrorChangeCondition = "ErrorChangeCondition";
        public const string ErrorIntervalWarning = "ErrorIntervalWarning";

        #endregion MainWindow

        #region Measurement
        /// <summary>
        /// Keys for the measurement settings tab table, one for each SettingTabErrorCode row,
        /// listed in the same order as that table.
        /// </summary>
        public const string ErrorApply = "ErrorApply";
        public const string ErrorTimeSetting = "ErrorTimeSetting";
        public const string ErrorFileRead = "ErrorFileRead";
        public const string ErrorFileWrite = "ErrorFileWrite";
        public const string ErrorMeasurement = "ErrorMeasurement";
        public const string ErrorTargetColorSpace = "ErrorTargetColorSpace";
        public const string ErrorTargetConvert = "ErrorTargetConvert";
        public const string ErrorTargetFileRead = "ErrorTargetFileRead";
        public const string ErrorTargetFileWrite = "ErrorTargetFileWrite";
        public const string ErrorTargetSampleRead = "ErrorTargetSampleRead";
        public const string ErrorUserCalibMeasurement = "ErrorUserCalibMeasurement";
        public const string ErrorUserCalibValue = "ErrorUserCalibValue";
        public const string ErrorUserCalibWrite = "ErrorUserCalibWrite";
        public const string ErrorUserCalibRead = "ErrorUserCalibRead";
        public const string ErrorRemoteOff = "ErrorRemoteOff";
        public const string ErrorOutsideArea = "ErrorOutsideArea";






        #endregion

        #region MeasurementValue
        /// <summary>
        /// DisplayErrorMessage skips code 0 before any lookup, so this key's text can be shown only
        /// if DisplayValueErrorCode.ValueOk has a non-zero value.
        /// </summary>
        public const string ErrorValueErrorCodeValueOK = "ErrorValueErrorCodeValueOK";
        public const string ErrorValueErrorCodeDisplayOver = "ErrorValueErrorCodeDisplayOver";
        public const string ErrorValueErrorCodePerformance = "ErrorValueErrorCodePerformance";
        public const string ErrorValueErrorCodeNoTarget = "ErrorValueErrorCodeNoTarget";
        public const string ErrorValueErrorCodeCountValue = "ErrorValueErrorCodeCountValue";
        public const string ErrorValueErrorCodeCalculation = "ErrorValueErrorCodeCalculation";
        public const string ErrorValueErrorCodeADOffset = "ErrorValueErrorCodeADOffset";
        public const string ErrorValueErrorCodeADConversion = "ErrorValueErrorCodeADConversion";
        /// <summary>
        /// The last key in the displayed-value group; it pairs with the AutoNaming row, which is
        /// the final row of measurementValueTable.
        /// </summary>
        public const string ErrorValueErrorCodeAutoNaming = "ErrorValueErrorCodeAutoNaming";

        #endregion MeasurementValue

        #endregion constant
    }
}
