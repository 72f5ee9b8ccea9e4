/*
 * Turns integer error codes from several application areas into translated messages and shows them
 * in WPF message boxes. Four private ErrorTable arrays (SDK/communication, main window,
 * measurement settings tab and displayed measurement values) are filled when an instance is
 * constructed. Each row's message is fetched from TranslationManager using a key from
 * ErrorMessageTableconst. GetMessage reads only the communication table, through GetMessageData.
 * The DisplayErrorMessage overloads pick a table by testing which code enum defines the value,
 * then show the message owned by the calling window. The static InputMessage1 text is appended to
 * one main-window message, so it must be set before construction.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using LC_JigMISDK;
using Selretec.Translation;



namespace Peaks_LightColorApplication.Model
{
    /// <summary>
    /// エラーコードのクラス
    /// </summary>
    public class ErrorTable
    {
        /// <summary>
        /// Starts a row at code 0 with an empty message. The tables below overwrite both values
        /// through object initializers, which run after this constructor.
        /// </summary>
        public ErrorTable()
        {
            Code = 0;
            Message = string.Empty;
        }

        /// <summary>
        /// Compared with plain int equality against the code passed to the lookup methods. Rows
        /// store enum members cast to int, so rows from different enums can collide when their
        /// numbers are equal.
        /// </summary>
        public int Code { get; set; }
        /// <summary>
        /// Holds the translated text as a string captured when the row was built. It does not
        /// change if the translation language changes afterwards.
        /// </summary>
        public string Message { get; set; }
    }


    /// <summary>
    /// エラーコードとメッセージ対応テーブルクラス
    /// </summary>
    public class ErrorMessageTable : ErrorTable
    {
        #region "Attributes"

        /// <summary>COM用メッセージテーブル</summary>
        private ErrorTable[] comMessageTable =
        new ErrorTable[]
        {
              new ErrorTable { Code = (int)DisplaySDKErrorCode.ErrorCode0, Message = TranslationManager.Instance.Translate(ErrorMessageTableconst.SDKErrorCode0).ToString() }
            , new ErrorTable { Code = (int)SDKErrorCode.ERROR_PORT_OPEN, Message = TranslationManager.Instance.Translate(ErrorMessageTableconst.SDKErrorCode10).ToString() }
            , new ErrorTable { Code = (int)SDKErrorCode.SEND_ID_ERR    , Message = TranslationManager.Instance.Translate(ErrorMessageTableconst.SDKErrorCode25).ToString() }
            , new ErrorTable { Code = (int)SDKErrorCode.SEND_PARAM_ERR , Message = TranslationManager.Instance.Translate(ErrorMessageTableconst.SDKErrorCode30).ToString() }
            , new ErrorTable { Code = (int)SDKErrorCode.SUM_ERROR      , Message = TranslationManager.Instance.Translate(ErrorMessageTableconst.SDKErrorCode40).ToString() }
            , new ErrorTable { Code = (int)SDKErrorCode.SIZE_OVER_ERR  , Message = TranslationManager.Instance.Translate(ErrorMessageTableconst.SDKErrorCode45).ToString() }
            , new ErrorTable { Code = (int)SDKErrorCode.DATA_LACK_ERR  , Message = TranslationManager.Instance.Translate(ErrorMessageTableconst.SDKErrorCode50).ToString() }
            , new ErrorTable { Code = (int)SDKErrorCode.OVERFLOW       , Message = TranslationManager.Instance.Translate(ErrorMessageTableconst.SDKErrorCode60).ToString() }
            , new ErrorTable { Code = (int)SDKErrorCode.ACK            , Message = TranslationManager.Instance.Translate(ErrorMessageTableconst.SDKErrorCode100).ToString() }
            , new ErrorTable { Code = (int)SDKErrorCode.NAK            , Message = TranslationManager.Instance.Translate(ErrorMessageTableconst.SDKErrorCode110).ToString() }
            , new ErrorTable { Code = (int)SDKErrorCode.ERROR_TIMEOUT  , Message = TranslationManager.Instance.Translate(ErrorMessageTableconst.SDKErrorCode120).ToString() }
            , new ErrorTable { Code = (int)SDKErrorCode.RCV_SUM_ERR    , Message = TranslationManager.Instance.Translate(ErrorMessageTableconst.SDKErrorCode130).ToString() }
            , new ErrorTable { Code = (int)SDKErrorCode.RCV_DATA_ERR   , Message = TranslationManager.Instance.Translate(ErrorMessageTableconst.SDKErrorCode140).ToString() }
            , new ErrorTable { Code = (int)SDKErrorCode.RCV_PERFORM_ERR, Message = TranslationManager.Instance.Translate(ErrorMessageTableconst.SDKErrorCode150).ToString() }
            , new ErrorTable { Code = (int)SDKErrorCode.DATA_FMT_ERR   , Message = TranslationManager.Instance.Translate(ErrorMessageTableconst.SDKErrorCode160).ToString() }
            , new ErrorTable { Code = (int)SDKErrorCode.DIR_ERR        , Message = TranslationManager.Instance.Translate(ErrorMessageTableconst.SDKErrorCode170).ToString() }
            , new ErrorTable { Code = (int)SDKErrorCode.RCV_SIZE_ERR   , Message = TranslationManager.Instance.Translate(ErrorMessageTableconst.SDKErrorCode180).ToString() }
            , new ErrorTable { Code = (int)SDKErrorCode.RCV_MIN_ERR    , Message = TranslationManager.Instance.Translate(ErrorMessageTableconst.SDKErrorCode190).ToString() }
            , new ErrorTable { Code = (int)SDKErrorCode.RCV_MAX_ERR    , Message = TranslationManager.Instance.Translate(ErrorMessageTableconst.SDKErrorCode200).ToString() }
            , new ErrorTable { Code = (int)SDKErrorCode.TEXT_PARAM_ERR , Message = TranslationManager.Instance.Translate(ErrorMessageTableconst.SDKErrorCode300).ToString() }
            , new ErrorTable { Code = (int)SDKErrorCode.TEXT_ID_ERR    , Message = TranslationManager.Instance.Translate(ErrorMessageTableconst.SDKErrorCode310).ToString() }
            , new ErrorTable { Code = (int)SDKErrorCode.TEXT_MAX_ERR   , Message = TranslationManager.Instance.Translate(ErrorMessageTableconst.SDKErrorCode320).ToString() }
            , new ErrorTable { Code = (int)SDKErrorCode.TEXT_MIN_ERR   , Message = TranslationManager.Instance.Translate(ErrorMessageTableconst.SDKErrorCode330).ToString() }
            , new ErrorTable { Code = (int)SDKErrorCode.EX_READ        , Message = TranslationManager.Instance.Translate(ErrorMessageTableconst.SDKErrorCode500).ToString() }
            , new ErrorTable { Code = (int)SDKErrorCode.EX_WRITE       , Message = TranslationManager.Instance.Translate(ErrorMessageTableconst.SDKErrorCode501).ToString() }
            , new ErrorTable { Code = (int)SDKErrorCode.EX_TXCLR       , Message = TranslationManager.Instance.Translate(ErrorMessageTableconst.SDKErrorCode510).ToString() }
            , new ErrorTable { Code = (int)SDKErrorCode.EX_RXCLR       , Message = TranslationManager.Instance.Translate(ErrorMessageTableconst.SDKErrorCode515).ToString() }
            , new ErrorTable { Code = (int)SDKErrorCode.EX_CLOSE       , Message = TranslationManager.Instance.Translate(ErrorMessageTableconst.SDKErrorCode520).ToString() }
            , new ErrorTable { Code = (int)SDKErrorCode.EX_SENDPARAMCHK, Message = TranslationManager.Instance.Translate(ErrorMessageTableconst.SDKErrorCode530).ToString() }
        };
        #endregion "Attributes"

        #region "MainWindowTable"
        /// <summary>MainWindow用メッセージテーブル</summary>
        private ErrorTable[] mainWindowTable =
        new ErrorTable[]
        {
             new ErrorTable { Code = (int)MainWindowErrorCode.MonitorIndication        , Message = TranslationManager.Instance.Translate(ErrorMessageTableconst.ErrorMonitorIndication).ToString() }
            ,new ErrorTable { Code = (int)MainWindowErrorCode.DetaRead                 , Message = TranslationManager.Instance.Translate(ErrorMessageTableconst.ErrorDetaRead).ToString() }
            ,new ErrorTable { Code = (int)MainWindowErrorCode.CsvPreservationWriting   , Message = TranslationManager.Instance.Translate(ErrorMessageTableconst.ErrorCsvPreservationWriting).ToString() + inputMessage1 }
            ,new ErrorTable { Code = (int)MainWindowErrorCode.CsvPreservationOpening   , Message = TranslationManager.Instance.Translate(ErrorMessageTableconst.ErrorCsvPreservationOpening).ToString() }
            ,new ErrorTable { Code = (int)MainWindowErrorCode.MeasurementCommunication , Message = TranslationManager.Instance.Translate(ErrorMessageTableconst.ErrorMeasurementCommunication).ToString() }
            ,new ErrorTable { Code = (int)MainWindowErrorCode.MeasurementWarning       , Message = TranslationManager.Instance.Translate(ErrorMessageTableconst.ErrorMeasurementWarning).ToString() }
            ,new ErrorTable { Code = (int)MainWindowErrorCode.DataGrid                 , Message = TranslationManager.Instance.Translate(ErrorMessageTableconst.ErrorDataGrid).ToString() }
            ,new ErrorTable { Code = (int)MainWindowErrorCode.GraphProperty            , Message = TranslationManager.Instance.Translate(ErrorMessageTableconst.ErrorGraphProperty).ToString() }
            ,new ErrorTable { Code = (int)MainWindowErrorCode.EndApplication           , Message = TranslationManager.Instance.Translate(ErrorMessageTableconst.ErrorEndApplication).ToString() }
            ,new ErrorTable { Code = (int)MainWindowErrorCode.ChangeCondition          , Message = TranslationManager.Instance.Translate(ErrorMessageTableconst.ErrorChangeCondition).ToString() }
            ,new ErrorTable { Code = (int)MainWindowErrorCode.IntervalWarning          , Message = TranslationManager.Instance.Translate(ErrorMessageTableconst.ErrorIntervalWarning).ToString() }
            ,new ErrorTable { Code = (int)MainWindowErrorCode.ErrorInputGraphProperty  , Message = TranslationManager.Instance.Translate(ErrorMessageTableconst.ErrorInputGraphProperty).ToString() }
        };
        #endregion "MainWindowTable"

        #region "MeasuremenTabTable"
        /// <summary>測定設定タブ用メッセージテーブル</summary>
        private ErrorTable[] measurementTabTable =
        new ErrorTable[]
        {
             new ErrorTable { Code = (int)SettingTabErrorCode.Apply                     , Message = TranslationManager.Instance.Translate(ErrorMessageTableconst.ErrorApply).ToString() }
            ,new ErrorTable { Code = (int)SettingTabErrorCode.TimeSetting               , Message = TranslationManager.Instance.Translate(ErrorMessageTableconst.ErrorTimeSetting).ToString() }
            ,new ErrorTable { Code = (int)SettingTabErrorCode.FileRead                  , Message = TranslationManager.Instance.Translate(ErrorMessageTableconst.ErrorFileRead).ToString() }
            ,new ErrorTable { Code = (int)SettingTabErrorCode.FileWrite                 , Message = TranslationManager.Instance.Translate(ErrorMessageTableconst.ErrorFileWrite).ToString() }
            ,new ErrorTable { Code = (int)SettingTabErrorCode.Measurement               , Message = TranslationManager.Instance.Translate(ErrorMessageTableconst.ErrorMeasurement).ToString() }
            ,new ErrorTable { Code = (int)SettingTabErrorCode.TargetColorSpace          , Message = TranslationManager.Instance.Translate(ErrorMessageTableconst.ErrorTargetColorSpace).ToString() }
            ,new ErrorTable { Code = (int)SettingTabErrorCode.TargetConvert             , Message = TranslationManager.Instance.Translate(ErrorMessageTableconst.ErrorTargetConvert).ToString() }
            ,new ErrorTable { Code = (int)SettingTabErrorCode.TargetFileRead            , Message = TranslationManager.Instance.Translate(ErrorMessageTableconst.ErrorTargetFileRead).ToString() }
            ,new ErrorTable { Code = (int)SettingTabErrorCode.TargetFileWrite           , Message = TranslationManager.Instance.Translate(ErrorMessageTableconst.ErrorTargetFileWrite).ToString() }
            ,new ErrorTable { Code = (int)SettingTabErrorCode.TargetSampleRead          , Message = TranslationManager.Instance.Translate(ErrorMessageTableconst.ErrorTargetSampleRead).ToString() }
            ,new ErrorTable { Code = (int)SettingTabErrorCode.UserCalibMeasurement      , Message = TranslationManager.Instance.Translate(ErrorMessageTableconst.ErrorUserCalibMeasurement).ToString() }
            ,new ErrorTable { Code = (int)SettingTabErrorCode.UserCalibValue            , Message = TranslationManager.Instance.Translate(ErrorMessageTableconst.ErrorUserCalibValue).ToString() }
            ,new ErrorTable { Code = (int)SettingTabErrorCode.UserCalibWrite            , Message = TranslationManager.Instance.Translate(ErrorMessageTableconst.ErrorUserCalibWrite).ToString() }
            ,new ErrorTable { Code = (int)SettingTabErrorCode.UserCalibRead             , Message = TranslationManager.Instance.Translate(ErrorMessageTableconst.ErrorUserCalibRead).ToString() }
            ,new ErrorTable { Code = (int)SettingTabErrorCode.RemoteOff                 , Message = TranslationManager.Instance.Translate(ErrorMessageTableconst.ErrorRemoteOff).ToString() }
            ,new ErrorTable { Code = (int)SettingTabErrorCode.OutsideArea               , Message = TranslationManager.Instance.Translate(ErrorMessageTableconst.ErrorOutsideArea).ToString() }
        };
        #endregion "MeasuremenTabTable"

        #region "MeasuremenValueTable"
        /// <summary>表示中の測定データ用メッセージテーブル</summary>
        private ErrorTable[] measurementValueTable =
        new ErrorTable[]
        {
             new ErrorTable { Code = (int)DisplayValueErrorCode.ValueOk              , Message = TranslationManager.Instance.Translate(ErrorMessageTableconst.ErrorValueErrorCodeValueOK).ToString() }
            ,new ErrorTable { Code = (int)DisplayValueErrorCode.DisplayOver          , Message = TranslationManager.Instance.Translate(ErrorMessageTableconst.ErrorValueErrorCodeDisplayOver).ToString() }
            ,new ErrorTable { Code = (int)DisplayValueErrorCode.Performance          , Message = TranslationManager.Instance.Translate(ErrorMessageTableconst.ErrorValueErrorCodePerformance).ToString() }
            ,new ErrorTable { Code = (int)DisplayValueErrorCode.NoTarget             , Message = TranslationManager.Instance.Translate(ErrorMessageTableconst.ErrorValueErrorCodeNoTarget).ToString() }
            ,new ErrorTable { Code = (int)DisplayValueErrorCode.CountValue           , Message = TranslationManager.Instance.Translate(ErrorMessageTableconst.ErrorValueErrorCodeCountValue).ToString() }
            ,new ErrorTable { Code = (int)DisplayValueErrorCode.Calculation          , Message = TranslationManager.Instance.Translate(ErrorMessageTableconst.ErrorValueErrorCodeCalculation).ToString() }
            ,new ErrorTable { Code = (int)DisplayValueErrorCode.ADOffset             , Message = TranslationManager.Instance.Translate(ErrorMessageTableconst.ErrorValueErrorCodeADOffset).ToString() }
            ,new ErrorTable { Code = (int)DisplayValueErrorCode.ADConversion         , Message = TranslationManager.Instance.Translate(ErrorMessageTableconst.ErrorValueErrorCodeADConversion).ToString() }
            ,new ErrorTable { Code = (int)DisplayValueErrorCode.AutoNaming           , Message = TranslationManager.Instance.Translate(ErrorMessageTableconst.ErrorValueErrorCodeAutoNaming).ToString() }
        };
        #endregion "MeasuremenValueTable"

        /// <summary>
        /// プロパティ設定
        /// </summary>
        public static string InputMessage1
        {
            // Write-only and static, so the value is shared by every instance. In this class it is
            // read only while the mainWindowTable initializer runs. Setting it after an
            // ErrorMessageTable exists therefore leaves that instance's CsvPreservationWriting
            // message unchanged; only instances constructed later pick up the new text.
            set { inputMessage1 = value; }
        }
      

        /// <summary>
        /// 指定したコードに応じたメッセージを取得
        /// </summary>
        /// <param name="code"></param>
        /// <param name="index"></param>
        /// <returns></returns>
        public string GetMessage(int code, ErrorTableIndex index)
        {
            // Empty is returned when the index is not handled, when the code is absent from the
            // table, or when an exception is swallowed below.
            string result = string.Empty;

            try
            {
                // Only ErrorTableIndex.CommunicationCode is routed to a table. Every other index
                // value falls to default and returns empty.
                switch (index)
                {
                    case ErrorTableIndex.CommunicationCode:
                        // Example: passing (int)SDKErrorCode.NAK returns the text translated from
                        // the key SDKErrorCode110, because that is the row paired with NAK in
                        // comMessageTable.
                        result = this.GetMessageData(code, comMessageTable);
                        break;
                    default:
                        break;
                }
            }
            catch (Exception)
            {
            }
            // The result is never null here, since it starts empty and GetMessageData also starts
            // from empty.
            return result;
        }

        /// <summary>
        /// <para> メッセージボックスを表示する</para>
        /// <para>(Errorコードが設定されていない場合や、メッセージテーブルに無い場合は表示しない)</para>
        /// </summary>
        /// <param name="owner">オーナー(呼び出し元)</param>
        /// <param name="code">エラーコード</param>
        /// <param name="dispIcon">表示アイコン</param>
        /// <param name="mesBtn">表示ボタン</param>
        /// <returns>ボタン戻り値</returns>
        public MessageBoxResult DisplayErrorMessage(object owner, int code, ErrorIcon dispIcon = ErrorIcon.Error, MessageBoxButton mesBtn = MessageBoxButton.OK)
        {
            // None is returned whenever no box is shown: a null owner, code 0, a code that none of
            // the four enums defines, or an exception swallowed by the catch.
            MessageBoxResult result = MessageBoxResult.None;

            try
            {
                // Code 0 counts as "no error" and shows nothing. Owner must be non-null here, and
                // it must also be a Window at the Show call.
                if ((null != owner) &&
                    (0 != code))
                {
                    string errMessage = string.Empty;
                    // Set to true only when one of the four enums defines the code. This flag, not
                    // the result of the table scan, decides whether a box appears.
                    bool blnDisplay = false;
                    // Starts at the enum's default value and is replaced below with Error or
                    // Warning before it is used.
                    MessageBoxImage image = new MessageBoxImage();
                    List<ErrorTable> ErrorMessageList;

                    // The uint cast must match each enum's underlying type, because Enum.IsDefined
                    // throws ArgumentException for a mismatched integral type. A negative code
                    // wraps to a large unsigned value before the check. Enums are tried in the
                    // order main window, settings tab, measurement value, SDK, so a value defined
                    // in more than one enum resolves to the earliest enum's table.
                    if (Enum.IsDefined(typeof(MainWindowErrorCode), (uint)code))
                    {
                        blnDisplay = true;
                        // ToList copies the row references into a new List on every call, and the
                        // scan below runs over that copy.
                        ErrorMessageList = this.mainWindowTable.ToList();

                        foreach (ErrorTable errorTable in ErrorMessageList)
                        {
                            // There is no break in this loop, so if several rows share the code,
                            // the message from the last matching row is the one kept.
                            if (errorTable.Code == code)
                            {
                                // Formatting with "{0}" turns a null Message into an empty string,
                                // so errMessage stays non-null.
                                errMessage = string.Format("{0}", errorTable.Message);  //エラーメッセージ生成
                            }
                        }
                    }
                    else if (Enum.IsDefined(typeof(SettingTabErrorCode), (uint)code))
                    {
                        // Settings-tab codes are reached only when MainWindowErrorCode does not
                        // define the value.
                        blnDisplay = true;
                        ErrorMessageList = this.measurementTabTable.ToList();

                        foreach (ErrorTable errorTable in ErrorMessageList)
                        {
                            if (errorTable.Code == code)
                            {
                                errMessage = string.Format("{0}", errorTable.Message);  //エラーメッセージ生成
                            }
                        }
                    }
                    else if (Enum.IsDefined(typeof(DisplayValueErrorCode), (uint)code))
                    {
                        // Measurement-value codes are tried third, after the main-window and
                        // settings-tab enums.
                        blnDisplay = true;
                        ErrorMessageList = this.measurementValueTable.ToList();

                        foreach (ErrorTable errorTable in ErrorMessageList)
                        {
                            if (errorTable.Code == code)
                            {
                                errMessage = string.Format("{0}", errorTable.Message);  //エラーメッセージ生成
                            }
                        }
                    }
                    else if (Enum.IsDefined(typeof(DisplaySDKErrorCode), (uint)code))
                    {
                        // Once DisplaySDKErrorCode defines the code, comMessageTable is searched
                        // by plain int equality. The search matches whichever row carries the same
                        // number, whether that row was built from an SDKErrorCode member or a
                        // DisplaySDKErrorCode member.
                        blnDisplay = true;
                        ErrorMessageList = this.comMessageTable.ToList();

                        foreach (ErrorTable errorTable in ErrorMessageList)
                        {
                            if (errorTable.Code == code)
                            {
                                errMessage = string.Format("{0}", errorTable.Message);  //エラーメッセージ生成
                            }
                        }
                    }

                    // False only when no enum matched, in which case the method returns None
                    // without showing a box.
                    if (true == blnDisplay)
                    {
                        // Any ErrorIcon value other than Error maps to the Warning image.
                        image = (ErrorIcon.Error == dispIcon) ? MessageBoxImage.Error : MessageBoxImage.Warning;

                        // errMessage starts as string.Empty and is never set to null, so this
                        // check passes whenever a branch matched. That includes the case where the
                        // chosen table had no row for the code, and then the box shows empty text.
                        if (null != errMessage)
                        {
                            // The (Window) cast throws InvalidCastException for an owner that is
                            // not a Window; the catch swallows it and None is returned. The
                            // English title is used only if ToString itself returns null.
                            // MessageBox.Show blocks until the user closes the box, and the
                            // clicked button becomes the result.
                            result = MessageBox.Show((Window)owner, errMessage, TranslationManager.Instance.Translate("ErrorWarningMessage").ToString() ?? "Error & Warning Message", mesBtn, image);
                        }
                    }
                }
            }
            catch (Exception)
            {
            }

            // Returns the button the user pressed, or None if no box was shown.
            return result;
        }

        /// <summary>
        /// <para> メッセージボックスを表示する</para>
        /// <para>(Errorコードが設定されていない場合や、メッセージテーブルに無い場合は表示しない)</para>
        /// </summary>
        /// <param name="owner">オーナー(呼び出し元)</param>
        /// <param name="code">エラーコード</param>
        /// <param name="fatalErr">致命的エラー文言</param>
        /// <param name="dispIcon">表示アイコン</param>
        /// <param name="mesBtn">表示ボタン</param>
        /// <returns>ボタン戻り値</returns>
        public MessageBoxResult DisplayErrorMessage(object owner, int code, string fatalErr, ErrorIcon dispIcon = ErrorIcon.Error, MessageBoxButton mesBtn = MessageBoxButton.OK)
        {
            // A string third argument selects this overload, while an ErrorIcon or no third
            // argument selects the one above. The code-0 rule, the enum order, the owner
            // requirements and the empty-text behaviour all work exactly as in that overload.
            MessageBoxResult result = MessageBoxResult.None;

            try
            {
                // As above, a null owner or code 0 returns None before any table is examined.
                if ((null != owner) &&
                    (0 != code))
                {
                    string errMessage = string.Empty;
                    bool blnDisplay = false;
                    MessageBoxImage image = new MessageBoxImage();
                    List<ErrorTable> ErrorMessageList;

                    // The same uint cast and first-enum-wins order apply, so a value defined in
                    // several enums again uses the main-window table first.
                    if (Enum.IsDefined(typeof(MainWindowErrorCode), (uint)code))
                    {
                        blnDisplay = true;
                        ErrorMessageList = this.mainWindowTable.ToList();

                        foreach (ErrorTable errorTable in ErrorMessageList)
                        {
                            if (errorTable.Code == code)
                            {
                                errMessage = string.Format("{0}", errorTable.Message);  //エラーメッセージ生成
                            }
                        }
                    }
                    else if (Enum.IsDefined(typeof(SettingTabErrorCode), (uint)code))
                    {
                        blnDisplay = true;
                        ErrorMessageList = this.measurementTabTable.ToList();

                        foreach (ErrorTable errorTable in ErrorMessageList)
                        {
                            if (errorTable.Code == code)
                            {
                                errMessage = string.Format("{0}", errorTable.Message);  //エラーメッセージ生成
                            }
                        }
                    }
                    else if (Enum.IsDefined(typeof(DisplayValueErrorCode), (uint)code))
                    {
                        blnDisplay = true;
                        ErrorMessageList = this.measurementValueTable.ToList();

                        foreach (ErrorTable errorTable in ErrorMessageList)
                        {
                            if (errorTable.Code == code)
                            {
                                errMessage = string.Format("{0}", errorTable.Message);  //エラーメッセージ生成
                            }
                        }
                    }
                    else if (Enum.IsDefined(typeof(DisplaySDKErrorCode), (uint)code))
                    {
                        blnDisplay = true;
                        ErrorMessageList = this.comMessageTable.ToList();

                        foreach (ErrorTable errorTable in ErrorMessageList)
                        {
                            if (errorTable.Code == code)
                            {
                                // There is no break here either, so the last SDK row matching the
                                // number supplies the text.
                                errMessage = string.Format("{0}", errorTable.Message);  //エラーメッセージ生成
                            }
                        }
                    }

                    if (true == blnDisplay)
                    {
                        // Any icon other than Error again yields the Warning image.
                        image = (ErrorIcon.Error == dispIcon) ? MessageBoxImage.Error : MessageBoxImage.Warning;

                        if (null != errMessage)
                        {
                            // A non-Window owner again ends in a swallowed cast exception and a
                            // None result.
                            result = MessageBox.Show((Window)owner, errMessage, TranslationManager.Instance.Translate("ErrorWarningMessage").ToString() ?? "Error & Warning Message", mesBtn, image);
                        }
                    }
                }
            }
            catch (Exception)
            {
            }

            // Returns the pressed button, or None when no box was displayed.
            return result;
        }

        #region "Support method"
        /// <summary>
        /// 指定したコードに応じたメッセージを取得
        /// </summary>
        /// <param name="code">エラーコード</param>
        /// <param name="table">メッセージテーブル</param>
        /// <returns></returns>
        private string GetMessageData(int code, ErrorTable[] table)
        {
            // Shared linear lookup. Unlike the loops in DisplayErrorMessage, it stops at the first
            // row whose Code equals code, and it returns empty when no row matches.
            string result = string.Empty;

            foreach (ErrorTable errorCode in table)
            {
                if (errorCode.Code == code)
                {
                    result = errorCode.Message;
                    // Stopping at the first match means the earliest row wins for duplicate codes,
                    // which is the opposite of the DisplayErrorMessage loops.
                    break;
                }
            }

            // Never null when the table rows were built with translated strings. A row whose
            // Message is null would pass that null through, because no formatting happens here.
            return result;
        }
        #endregion "Support method"

        /// <summary>表示文字</summary>
        private static string inputMessage1 = string.Empty;
    }
}
