/*
 * Lets the user enter measured and corrected colour values for a user-calibration channel, sends
 * them to the device, and shows values already stored for the selected channel. SendColorValue
 * reads the ID box and the calibration-type radio buttons and builds measured and corrected lists
 * typed by colour mode. SetCalibrateData then runs three steps in order: CalcColorValueCalibCoef
 * fills the calibration data, SetMatrixCalib sends it to the channel, and RenewalSendParameter
 * updates the stored values and the main window. On the display side, SetDisplayValue first uses
 * calibration data already held by the main window and otherwise reads it from the connected
 * device. Channel numbers come from the combo-box text, and every instance shares the static
 * renewal flag.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace Peaks_LightColorApplication.View
{
    public partial class UserCalibrationView : UserControl
    {

        /// <summary>
        /// Static, so every instance of this view reads and writes one flag through RenewalData;
        /// RenewalUserCalibCannnelData sets it to true.
        /// </summary>
        private static bool renewalData;

        #region [ExternalInterface]
        /// <summary>
        /// An instance property backed by the static field, so setting it on one view changes it
        /// for all views.
        /// </summary>
        public bool RenewalData
        {
            get { return renewalData; }
            set { renewalData = value; }
        }
        #endregion

        #region [Protected Member]
        private int MajorVer { get; set; }
        private int MinorVer { get; set; }
        private int BuildVer { get; set; }
        private int PrivateVer { get; set; }
        #endregion

        #region [Privata Member]
        /// <summary>
        /// ユーザー校正データ
        /// </summary>
        private Peaks_LightColorApplication.Model.CalibrationArray measCalibData = new Peaks_LightColorApplication.Model.CalibrationArray(Peaks_LightColorApplication.Properties.Settings.Default.UserCalibrationValueMinCount, Peaks_LightColorApplication.Properties.Settings.Default.UserCalibrationValueMaxCount);
        /// <summary>
        /// 校正タイプ
        /// </summary>
        private CaliblationType caliblationType = CaliblationType.SinglePoint;
        #endregion

        #region[Constructor]
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public UserCalibrationView()
        {
            // InitializeComponent must run first so that the named controls exist before any
            // handler touches them.
            InitializeComponent();
            // Needs MainWindow.MainInstance to exist when the view is built, or this line throws;
            // the subscription keeps this view reachable from the main window's event.
            MainWindow.MainInstance.ControlSettingEvent += IsControlEnable;
        }
        #endregion

        #region[Method]

        /// <summary>
        /// カラーモードのデータをPeaksに送出
        /// </summary>
        /// <param name="colorSpace"></param>
        /// <returns></returns>
        public Dradevio.ReturnMessage SendColorValue(Dradevio.ColorMode colorSpace)
        {
            // This default message is returned unchanged when the colour mode is undefined, when
            // MainInstance is null, when the mode has no case below, or when an exception is
            // swallowed, so callers cannot tell these cases apart from its contents.
            Dradevio.ReturnMessage ret = new Dradevio.ReturnMessage();
            try
            {
                // Enum.IsDefined rejects integers cast to ColorMode that match no member; for
                // these the method sends nothing.
                if (!Enum.IsDefined(typeof(Dradevio.ColorMode), colorSpace))
                {
                    //未定義のカラーモードの場合は何もしない
                }
                else
                {
                    if (MainWindow.MainInstance != null)
                    {
                        // GetSelectedCh returns -1 when no channel is selected or the item text
                        // does not parse; that value is passed on to the device call unchanged.
                        int ch = GetSelectedCh();
                        //送信準備
                        string id = txtIdforCalib.Text;
                        Dradevio.CalibType type;
                        // IsChecked is a nullable bool, hence the comparison with true; RGB maps
                        // to THREE_DIMENSION, RGBW to FOUR_DIMENSION, and any other state, single
                        // point included, to ONE_DIMENSION.
                        if (rbtnRgb.IsChecked == true)
                        {
                            type = Dradevio.CalibType.THREE_DIMENSION;
                        }
                        else if (rbtnRgbW.IsChecked == true)
                        {
                            type = Dradevio.CalibType.FOUR_DIMENSION;
                        }
                        else
                        {
                            type = Dradevio.CalibType.ONE_DIMENSION;
                        }
                        // Passed by ref down the chain, so CalcColorValueCalibCoef can fill it
                        // before SetMatrixCalib reads its CalibType and Id.
                        Dradevio.UserCalibData calibData = new Dradevio.UserCalibData();
                        calibData.Id = id;
                        calibData.CalibType = type;
                        // Every case follows the same pattern with the element type that matches
                        // the mode; the later steps cast the object-typed lists back by mode, so
                        // the list type and the mode must agree.
                        switch (colorSpace)
                        {
                            case Dradevio.ColorMode.Lv:
                                {
                                    // These empty lists are replaced by MakeSendLvData's out
                                    // parameters; they only fix the element type.
                                    List<Dradevio.Lv> measureList = new List<Dradevio.Lv>();
                                    List<Dradevio.Lv> correctList = new List<Dradevio.Lv>();
                                    MakeSendLvData(out measureList, out correctList);
                                    //データ送出
                                    ret = SetCalibrateData(Dradevio.ColorMode.Lv, ch, measureList, correctList, ref calibData);
                                }
                                break;
                            case Dradevio.ColorMode.Lvxy:
                                {
                                    List<Dradevio.Lvxy> measureList = new List<Dradevio.Lvxy>();
                                    List<Dradevio.Lvxy> correctList = new List<Dradevio.Lvxy>();
                                    MakeSendLvxyData(out measureList, out correctList);
                                    //データ送出
                                    ret = SetCalibrateData(Dradevio.ColorMode.Lvxy, ch, measureList, correctList, ref calibData);
                                }
                                break;
                            case Dradevio.ColorMode.Lvudvd:
                                {
                                    List<Dradevio.Lvudvd> measureList = new List<Dradevio.Lvudvd>();
                                    List<Dradevio.Lvudvd> correctList = new List<Dradevio.Lvudvd>();
                                    MakeSendLvudvdData(out measureList, out correctList);
                                    //データ送出
                                    ret = SetCalibrateData(Dradevio.ColorMode.Lvudvd, ch, measureList, correctList, ref calibData);
                                }
                                break;
                            case Dradevio.ColorMode.LvTcpDuv:
                                {
                                    List<Dradevio.LvTcpDuv> measureList = new List<Dradevio.LvTcpDuv>();
                                    List<Dradevio.LvTcpDuv> correctList = new List<Dradevio.LvTcpDuv>();
                                    MakeSendLvTcpDuvData(out measureList, out correctList);
                                    //データ送出
                                    ret = SetCalibrateData(Dradevio.ColorMode.LvTcpDuv, ch, measureList, correctList, ref calibData);
                                }
                                break;
                            case Dradevio.ColorMode.XYZ:
                                {
                                    List<Dradevio.XYZ> measureList = new List<Dradevio.XYZ>();
                                    List<Dradevio.XYZ> correctList = new List<Dradevio.XYZ>();
                                    MakeSendXyzData(out measureList, out correctList);
                                    //データ送出
                                    ret = SetCalibrateData(Dradevio.ColorMode.XYZ, ch, measureList, correctList, ref calibData);
                                }
                                break;
                            case Dradevio.ColorMode.LvDwPe:
                                {
                                    List<Dradevio.LvDwPe> measureList = new List<Dradevio.LvDwPe>();
                                    List<Dradevio.LvDwPe> correctList = new List<Dradevio.LvDwPe>();
                                    MakeSendLvDwPeData(out measureList, out correctList);
                                    //データ送出
                                    ret = SetCalibrateData(Dradevio.ColorMode.LvDwPe, ch, measureList, correctList, ref calibData);
                                }
                                break;
                        }
                    }
                }
            }
            catch (Exception)
            {
                //未処理汎用例外(デリゲート先で発生した例外処理先)   
            }
            return ret;
        }

        /// <summary>
        /// 校正値データをPeaksに送出
        /// </summary>
        /// <param name="mode">カラーモード</param>
        /// <param name="ch">選択ch</param>
        /// <param name="measureList">実測値リスト</param>
        /// <param name="correctList">補正値リスト</param>
        /// <param name="calibData">校正データ</param>
        /// <returns></returns>
        private Dradevio.ReturnMessage SetCalibrateData(Dradevio.ColorMode mode, int ch, object measureList, object correctList, ref Dradevio.UserCalibData calibData)
        {
            // The second step runs only if the first returns error code 0, and the third only if
            // the second returns KmSuccess; any other code is returned to SendColorValue as is.
            Dradevio.ReturnMessage ret = new Dradevio.ReturnMessage();

            //ユーザー校正データ取得
            ret = SendUserCalibrationData(mode, measureList, correctList, ref calibData);
            if (ret.errorCode == 0)
            {
                //校正データを送信する
                ret = SendColorValueCalibCoef(ch, mode, measureList, correctList, calibData);
                if (ret.errorCode == Dradevio.ErrorDefine.KmSuccess)
                {
                    //校正が成功した場合
                    SendUserCalibSequenceData(ret.errorCode, measureList, correctList, calibData);
                    // Runs after RenewalSendParameter has added the selected channel to the
                    // calibration list, so the list passed here already contains the channel just
                    // calibrated.
                    Model.MeasureSettingInfo measureData = MainWindow.MainInstance.GetInfoData();
                    MainWindow.MainInstance.SetUserProofreadingCh(measureData.UserProofreadingCh, measureData.GetCaliblationValueList());
                }
            }
            return ret;
        }

        //Peaksにユーザー校正シーケンスの送出
        private void SendUserCalibSequenceData(int errCode, object measureList, object correctList, Dradevio.UserCalibData calibData)
        {
            // Converts the typed lists into MeasurementData lists and packs them with the error
            // code and calib data for RenewalSendParameter. An exception here, such as an
            // InvalidCastException from a correctList whose type differs from measureList, is not
            // caught in this method but ends in SendColorValue's catch.
            List<object> param = new List<object>();
            List<Dradevio.MeasurementData> measList = new List<Dradevio.MeasurementData>();
            List<Dradevio.MeasurementData> corList = new List<Dradevio.MeasurementData>();

            // The match is on the exact runtime type, so a class derived from List<Dradevio.Lv>
            // would not match. When no branch matches, both lists stay empty and are still sent.
            if (measureList.GetType().Equals(typeof(List<Dradevio.Lv>)))
            {
                //Lv
                foreach (Dradevio.Lv m in (List<Dradevio.Lv>)measureList)
                {
                    measList.Add((Dradevio.MeasurementData)m);
                }
                foreach (Dradevio.Lv m in (List<Dradevio.Lv>)correctList)
                {
                    corList.Add((Dradevio.MeasurementData)m);
                }
            }
            else if (measureList.GetType().Equals(typeof(List<Dradevio.Lvxy>)))
            {
                //Lvxy
                foreach (Dradevio.Lvxy m in (List<Dradevio.Lvxy>)measureList)
                {
                    measList.Add((Dradevio.MeasurementData)m);
                }
                foreach (Dradevio.Lvxy m in (List<Dradevio.Lvxy>)correctList)
                {
                    corList.Add((Dradevio.MeasurementData)m);
                }
            }
            else if (measureList.GetType().Equals(typeof(List<Dradevio.Lvudvd>)))
            {
                //Lvudvd
                foreach (Dradevio.Lvudvd m in (List<Dradevio.Lvudvd>)measureList)
                {
                    measList.Add((Dradevio.MeasurementData)m);
                }
                foreach (Dradevio.Lvudvd m in (List<Dradevio.Lvudvd>)correctList)
                {
                    corList.Add((Dradevio.MeasurementData)m);
                }
            }
            else if (measureList.GetType().Equals(typeof(List<Dradevio.LvTcpDuv>)))
            {
                //LvTcpDuv
                foreach (Dradevio.LvTcpDuv m in (List<Dradevio.LvTcpDuv>)measureList)
                {
                    measList.Add((Dradevio.MeasurementData)m);
                }
                foreach (Dradevio.LvTcpDuv m in (List<Dradevio.LvTcpDuv>)correctList)
                {
                    corList.Add((Dradevio.MeasurementData)m);
                }
            }
            else if (measureList.GetType().Equals(typeof(List<Dradevio.XYZ>)))
            {
                //XYZ
                foreach (Dradevio.XYZ m in (List<Dradevio.XYZ>)measureList)
                {
                    measList.Add((Dradevio.MeasurementData)m);
                }
                foreach (Dradevio.XYZ m in (List<Dradevio.XYZ>)correctList)
                {
                    corList.Add((Dradevio.MeasurementData)m);
                }
            }
            else if (measureList.GetType().Equals(typeof(List<Dradevio.LvDwPe>)))
            {
                //LvDwpePe
                foreach (Dradevio.LvDwPe m in (List<Dradevio.LvDwPe>)measureList)
                {
                    measList.Add((Dradevio.MeasurementData)m);
                }
                foreach (Dradevio.LvDwPe m in (List<Dradevio.LvDwPe>)correctList)
                {
                    corList.Add((Dradevio.MeasurementData)m);
                }
            }

            // The order matters: RenewalSendParameter reads index 0 as the int error code, 1 as
            // the measured list, 2 as the corrected list and 3 as the calib data.
            param.Add(errCode);
            param.Add(measList);
            param.Add(corList);
            param.Add(calibData);
            RenewalSendParameter(param);
        }

        /// <summary>
        /// 校正の対象になるデータの送出
        /// </summary>
        /// <param name="mode"></param>
        /// <param name="measureList"></param>
        /// <param name="correctList"></param>
        /// <param name="calibData"></param>
        /// <returns></returns>
        private Dradevio.ReturnMessage SendUserCalibrationData(Dradevio.ColorMode mode, object measureList, object correctList, ref Dradevio.UserCalibData calibData)
        {
            // Only computes the coefficients with CalcColorValueCalibCoef and writes them into
            // calibData through ref; nothing is sent to a channel here. An exception or an
            // unlisted mode leaves the default message.
            Dradevio.ReturnMessage ret = new Dradevio.ReturnMessage();

            try
            {
                switch (mode)
                {
                    case Dradevio.ColorMode.Lv:
                        ret = MainWindow.MainInstance.PeaksApi.CalcColorValueCalibCoef((List<Dradevio.Lv>)measureList, (List<Dradevio.Lv>)correctList, ref calibData);
                        break;
                    case Dradevio.ColorMode.Lvxy:
                        ret = MainWindow.MainInstance.PeaksApi.CalcColorValueCalibCoef((List<Dradevio.Lvxy>)measureList, (List<Dradevio.Lvxy>)correctList, ref calibData);
                        break;
                    case Dradevio.ColorMode.Lvudvd:
                        ret = MainWindow.MainInstance.PeaksApi.CalcColorValueCalibCoef((List<Dradevio.Lvudvd>)measureList, (List<Dradevio.Lvudvd>)correctList, ref calibData);
                        break;
                    case Dradevio.ColorMode.LvTcpDuv:
                        ret = MainWindow.MainInstance.PeaksApi.CalcColorValueCalibCoef((List<Dradevio.LvTcpDuv>)measureList, (List<Dradevio.LvTcpDuv>)correctList, ref calibData);
                        break;
                    case Dradevio.ColorMode.XYZ:
                        ret = MainWindow.MainInstance.PeaksApi.CalcColorValueCalibCoef((List<Dradevio.XYZ>)measureList, (List<Dradevio.XYZ>)correctList, ref calibData);
                        break;
                    case Dradevio.ColorMode.LvDwPe:
                        ret = MainWindow.MainInstance.PeaksApi.CalcColorValueCalibCoef((List<Dradevio.LvDwPe>)measureList, (List<Dradevio.LvDwPe>)correctList, ref calibData);
                        break;
                }
            }
            catch (Exception)
            {
                //未処理汎用例外(デリゲート先で発生した例外処理先)   
            }
            return ret;
        }

        /// <summary>
        /// Sends the lists to the channel with SetMatrixCalib, using the CalibType and Id taken
        /// from calibData. PeaksApi is cast to LightColorMISDK, and if that cast fails the
        /// exception is swallowed and the default message is returned.
        /// </summary>
        private Dradevio.ReturnMessage SendColorValueCalibCoef(int ch, Dradevio.ColorMode mode, object measureList, object correctList, Dradevio.UserCalibData calibData)
        {
            Dradevio.ReturnMessage ret = new Dradevio.ReturnMessage();

            try
            {
                switch (mode)
                {
                    case Dradevio.ColorMode.Lv:
                        ret = ((Dradevio.LightColorMISDK)MainWindow.MainInstance.PeaksApi).SetMatrixCalib(ch, (List<Dradevio.Lv>)measureList, (List<Dradevio.Lv>)correctList, calibData.CalibType, calibData.Id, 0);
                        break;
                    case Dradevio.ColorMode.Lvxy:
                        ret = ((Dradevio.LightColorMISDK)MainWindow.MainInstance.PeaksApi).SetMatrixCalib(ch, (List<Dradevio.Lvxy>)measureList, (List<Dradevio.Lvxy>)correctList, calibData.CalibType, calibData.Id, 0);
                        break;
                    case Dradevio.ColorMode.Lvudvd:
                        ret = ((Dradevio.LightColorMISDK)MainWindow.MainInstance.PeaksApi).SetMatrixCalib(ch, (List<Dradevio.Lvudvd>)measureList, (List<Dradevio.Lvudvd>)correctList, calibData.CalibType, calibData.Id, 0);
                        break;
                    case Dradevio.ColorMode.LvTcpDuv:
                        ret = ((Dradevio.LightColorMISDK)MainWindow.MainInstance.PeaksApi).SetMatrixCalib(ch, (List<Dradevio.LvTcpDuv>)measureList, (List<Dradevio.LvTcpDuv>)correctList, calibData.CalibType, calibData.Id, 0);
                        break;
                    case Dradevio.ColorMode.XYZ:
                        ret = ((Dradevio.LightColorMISDK)MainWindow.MainInstance.PeaksApi).SetMatrixCalib(ch, (List<Dradevio.XYZ>)measureList, (List<Dradevio.XYZ>)correctList, calibData.CalibType, calibData.Id, 0);
                        break;
                    case Dradevio.ColorMode.LvDwPe:
                        ret = ((Dradevio.LightColorMISDK)MainWindow.MainInstance.PeaksApi).SetMatrixCalib(ch, (List<Dradevio.LvDwPe>)measureList, (List<Dradevio.LvDwPe>)correctList, calibData.CalibType, calibData.Id, 0);
                        break;
                }
            }
            catch (Exception)
            {
                //未処理汎用例外(デリゲート先で発生した例外処理先)   
            }
            return ret;
        }

        /// <summary>
        /// 初期化処理
        /// </summary>
        public void InitializeData()
        {
            //校正タイプ初期化
            SetRadioButton(caliblationType);
            //ユーザー校正値を画面のコントロールにセット
            LoadUserCalibrationValue();
            // These steps run after the calibration type and stored values have been loaded into
            // the controls, so label and error colouring are reset against the freshly loaded
            // values.
            ClearLabelColor();
            SetErrorColorToAllInputValue(false);
            //入力値にエラーがない場合
            if (IsTextBoxError() == false)
            {
                // Format conversion, text-box status reset and edit-point marking run only when
                // IsTextBoxError finds no error; otherwise the loaded text is left as it is.
                ChangeDataFormat();
                ClearTextBoxStatus();
                MainWindow.MainInstance.MarkingEditPoint(this.Name, "calibrationType", false);
            }
            // Runs in both cases, so the button states always reflect the values just loaded.
            SettingButtonStatus();
        }

        /// <summary>
        /// ユーザー校正データ情報更新
        /// </summary>
        public void RenewalSendParameter(List<object> paramList)
        {
            // Any exception, including a failed cast of an element in the list, is swallowed and
            // leaves the view unchanged.
            try
            {
                // Only a list of exactly four items is handled, in the order built by
                // SendUserCalibSequenceData; any other count is ignored without notice.
                if (4 == paramList.Count)
                {
                    int errorCode = (int)paramList[0];
                    if (0 == errorCode)
                    {
                        // The stored values are updated first, then the channel is added to the
                        // user-calibration channel list, and then labels and buttons are reset.
                        RenewalCalibValueData(paramList[1], paramList[2], paramList[3]);
                        MainWindow.MainInstance.GetInfoData().AddUserCalibrationChList(GetSelectedCh());
                        ClearLabelColor();
                        ButtonEnabled(true);
                    }
                    else
                    {
                        // On a nonzero code only the cancel button is enabled; the data and the
                        // other buttons are not touched.
                        btnCancelforCalib.IsEnabled = true;
                    }
                }
            }
            catch (Exception)
            {
                //未処理汎用例外(デリゲート先で発生した例外処理先)   
            }
        }

        /// <summary>
        /// ユーザー校正データ情報を更新
        /// </summary>
        public void RenewalUserCalibCannnelData()
        {
            // The channel is read before the display is refreshed; with no selection (-1) only the
            // renewal flag is set.
            int dispCh = GetSelectedCh();
            GetColorSpaceNumber();
            if (-1 != dispCh)
            {
                //カラー情報, カラー番号更新
                bool sendData = false;
                SetDisplayValue(out sendData);
            }
            // Set in both cases and shared by every instance, since the field is static.
            renewalData = true;
        }

        /// <summary>
        /// 校正データ処理ボタン無効化設定処理
        /// </summary>
        /// <param name="flg">true:ＯＮ false:ＯＦＦ</param>
        public void IsEnabledProcessingButton(bool flg)
        {
            // The execute button and the red, green and blue buttons are switched together; there
            // is no state in which only some of them are enabled.
            btnExecute.IsEnabled = flg;
            btnRed.IsEnabled = flg;
            btnGreen.IsEnabled = flg;
            btnBlue.IsEnabled = flg;
        }

        /// <summary>
        /// 言語切替処理
        /// </summary>
        public void ChangeLanguage()
        {
            // ScreenLib.GetControls gathers the TextBoxes below this control, and the non-empty
            // ones are rewritten to match the main window's decimal separator.
            List<TextBox> txts = new List<TextBox>();
            ScreenLib screen = new ScreenLib();
            screen.GetControls<TextBox>(this, "TextBox", ref txts);
            // This placeholder is replaced by each ChangeLanguageData result, and only its Text is
            // copied back into the original box.
            TextBox inputBox = new TextBox();

            if (MainWindow.MainInstance.NumberDecimalSep.Equals(","))
            {
                foreach (TextBox txt in txts)
                {
                    // The ID box is skipped only in this branch, so an ID containing dots keeps
                    // them when the separator is a comma.
                    if (txt.Name == "txtIdforCalib")
                    {
                        continue;
                    }
                    string s = txt.Text;
                    if (!s.Equals(string.Empty))
                    {
                        inputBox = ChangeLanguageData(txt, ".", ",");
                        txt.Text = inputBox.Text;
                    }
                }
            }
            else
            {
                // In this branch every non-empty box is converted from ',' to '.', txtIdforCalib
                // included.
                foreach (TextBox txt in txts)
                {
                    string s = txt.Text;
                    if (!s.Equals(string.Empty))
                    {
                        inputBox = ChangeLanguageData(txt, ",", ".");
                        txt.Text = inputBox.Text;
                    }
                }
            }
        }

        /// <summary>
        /// ユーザー校正データ情報を更新
        /// </summary>
        public void ChangeUserCalibCannnelData()
        {
            // UserProofreadingCh is 1-based and the combo index is 0-based: channel 3 becomes
            // index 2, and a channel of 0 gives -1, which clears the selection.
            Model.MeasureSettingInfo measureData = MainWindow.MainInstance.GetInfoData();
            int userCh = measureData.UserProofreadingCh - 1;
            // Assigning the index that is already selected does not raise SelectionChanged in WPF,
            // so in that case the display is refreshed here directly; otherwise the assignment
            // below raises cboCalibCh_SelectionChanged, which does the refresh.
            if (userCh == cboCalibCh.SelectedIndex)
            {
                //表示channnelの変更がない場合
                //カラー情報, カラー番号更新
                bool sendData = false;
                SetDisplayValue(out sendData);
            }
            cboCalibCh.SelectedIndex = userCh;
        }
        #endregion

        #region[Event]

        #region[画面コントロールイベント]

        /// <summary>
        /// Refreshes the view for the newly selected channel, or clears every box when no valid
        /// channel is selected; exceptions are swallowed.
        /// </summary>
        private void cboCalibCh_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            try
            {
                //余計な処理をしないために事前に呼ぶ
                int ch = GetSelectedCh();
                // GetSelectedCh gives -1 both for no selection and for an item whose text does not
                // parse, and both lead to the clearing branch.
                if (-1 != ch)
                {
                    //編集モードを非編集モードに変更
                    MainWindow.MainInstance.DeleteMarkingEditPoint("UserCalibration");
                    // Text boxes are enabled before the values are written, and the editing marks
                    // are cleared after they are written.
                    IsEnableTextBox();
                    bool sendData = false;
                    bool existUserCh;
                    // True only when stored calibration values were shown for the channel, and
                    // only then is the error colouring of the inputs reset.
                    existUserCh = SetDisplayValue(out sendData);
                    ClearLabelColor();
                    ClearTextBoxStatus();
                    MainWindow.MainInstance.MarkingEditPoint(this.Name, "calibrationType", false);
                    if (existUserCh)
                    {
                        SetErrorColorToAllInputValue(false);
                    }
                }
                else
                {
                    //チャンネル未選択の場合は値をすべてクリアする
                    AllTextBoxClear();
                }
                // Runs on both branches so the button states always match the new selection.
                SettingButtonStatus();
            }
            catch (Exception)
            {
                //未処理汎用例外(デリゲート先で発生した例外処理先)   
            }
        }

        /// <summary>
        /// ユーザー校正データの保持判定及び校正タイプ、id、入力値、出力値の
        /// </summary>
        /// <param name="sendData"></param>
        /// <returns></returns>
        private bool SetDisplayValue(out bool sendData)
        {
            // Returns true only when stored values for the selected channel were written to the
            // controls. sendData is set to false on every path.
            bool existUserCh = false;
            sendData = false;
            // With no main window instance, the method returns false without touching any control.
            if (MainWindow.MainInstance != null) //更新処理中タイムアウトエラー対応
            {
                //情報取得
                Model.MeasureSettingInfo measureInfo = MainWindow.MainInstance.GetInfoData();
                string productName = MainWindow.MainInstance.GetProductName();
                // When GetProductName returns the literal "-------", nothing is read or shown and
                // ChangeLanguage is skipped as well.
                if (!productName.Equals("-------"))
                {
                    int ch = GetSelectedCh();
                    // Only channel numbers above zero are shown, so both the -1 no-selection value
                    // and 0 leave the controls as they are.
                    if (0 < ch)
                    {
                        Dradevio.ColorMode colorSpace = measureInfo.ColorMode;

                        Model.CalibrationArray calibData = MainWindow.MainInstance.GetCalibrationData();
                        // The array is indexed directly by the 1-based channel number; a null
                        // entry shows nothing, but ChangeLanguage still runs below.
                        if (calibData[ch] != null)
                        {
                            // A non-null MeasurementDataList means the values are already held
                            // locally, so they are shown without a device call.
                            if (calibData[ch].MeasurementDataList != null)
                            {
                                //校正済みの場合
                                if (calibData[ch].CalibData.CalibType == Dradevio.CalibType.THREE_DIMENSION)
                                {
                                    SetMeasurementType(rbtnRgb, CaliblationType.Rgb);
                                }
                                else if (calibData[ch].CalibData.CalibType == Dradevio.CalibType.FOUR_DIMENSION)
                                {
                                    SetMeasurementType(rbtnRgbW, CaliblationType.Rgbw);
                                }
                                else
                                {
                                    SetMeasurementType(rbtnOnePointCalib, CaliblationType.SinglePoint);
                                }
                                // The colour mode used for display comes from the first stored
                                // measurement, not from the current setting, so this assumes the
                                // list has at least one entry.
                                colorSpace = calibData[ch].MeasurementDataList[0].ColorModeId;
                                txtIdforCalib.Text = calibData[ch].CalibData.Id;
                                DisplayInputData(ch, colorSpace);
                                existUserCh = true;
                            }
                            else
                            {
                                // The device is queried only while the connection is reported as
                                // OK; otherwise the controls are left as they are.
                                if (MainWindow.MainInstance != null && MainWindow.MainInstance.IsConnectOk())
                                {
                                    //登録済みユーザー校正値がLightColor側に登録されているか判定
                                    List<int> userProofreadCh = MainWindow.MainInstance.GetInfoData().GetCaliblationValueList();
                                    // IndexOf returns -1 when the channel is not in the list of
                                    // channels that have user calibration values, which leads to
                                    // the reset branch below.
                                    if (-1 != userProofreadCh.IndexOf(ch))
                                    {
                                        //マウスカーソルを待機中に設定
                                        Mouse.OverrideCursor = Cursors.Wait;
                                        //ユーザー校正データができている場合
                                        Dradevio.ReturnMessage retCalib = measureInfo.GetUserCaliblationDataList(MainWindow.MainInstance.PeaksApi, ch, calibData);
                                        // For error code 10, CutoffBody is called and false is
                                        // returned at once, before the display is filled and
                                        // before ChangeLanguage runs.
                                        if (retCalib.errorCode == 10)
                                        {
                                            //コールドスタートに移行
                                            MainWindow.MainInstance.CutoffBody();
                                            return existUserCh;
                                        }
                                        // calibData[ch] is read again after the call, so this
                                        // relies on GetUserCaliblationDataList having filled the
                                        // same array object it was given.
                                        if (retCalib.errorCode == Dradevio.ErrorDefine.KmSuccess)
                                        {
                                            if (calibData[ch].CalibData.CalibType == Dradevio.CalibType.THREE_DIMENSION)
                                            {
                                                SetMeasurementType(rbtnRgb, CaliblationType.Rgb);
                                            }
                                            else if (calibData[ch].CalibData.CalibType == Dradevio.CalibType.FOUR_DIMENSION)
                                            {
                                                SetMeasurementType(rbtnRgbW, CaliblationType.Rgbw);
                                            }
                                            else
                                            {
                                                SetMeasurementType(rbtnOnePointCalib, CaliblationType.SinglePoint);
                                            }
                                            colorSpace = calibData[ch].MeasurementDataList[0].ColorModeId;
                                            txtIdforCalib.Text = calibData[ch].CalibData.Id;
                                            DisplayInputData(ch, colorSpace);
                                            existUserCh = true;
                                        }
                                        else
                                        {
                                            //エラー
                                            Peaks_LightColorApplication.ViewModel.CommonControl control = new Peaks_LightColorApplication.ViewModel.CommonControl(MainWindow.MainInstance.PeaksApi, MainWindow.MainInstance);
                                            // Error codes other than success and 10 go to
                                            // CommonControl.IsError, and existUserCh stays false.
                                            control.IsError(retCalib.errorCode);
                                        }
                                        //マウスカーソルを元の状態に戻す
                                        Mouse.OverrideCursor = null;
                                    }
                                    else
                                    {
                                        //登録済みユーザー校正値がない場合
                                        AllTextBoxClear();
                                        // Resets to defaults: first colour entry, single-point
                                        // type, Lv label, and x/y labels for both the before and
                                        // after columns.
                                        cboDispColor.SelectedIndex = 0;
                                        SetMeasurementType(rbtnOnePointCalib, CaliblationType.SinglePoint);
                                        SetLabelLvContent();
                                        lblXforCalib.Content = "x";
                                        lblYforCalib.Content = "y";
                                        lblXaft.Content = "x";
                                        lblYaft.Content = "y";
                                    }
                                }
                            }
                        }
                    }
                    // Runs whenever the product name is valid, even when no values were written,
                    // so every box follows the current decimal separator.
                    ChangeLanguage();
                }
            }
            return existUserCh;
        }

        /// <summary>
        /// 校正表示CH取得
        /// </summary>
        /// <returns></returns>
        private int GetSelectedCh()
        {
            // An item text "U3" loses every "U", leaving "3", which Convert.ToInt16 turns into 3.
            // Text that does not parse, an empty remainder, a value outside the Int16 range, or an
            // item that is not a ComboValue<string> throws, and the catch leaves -1.
            int ch = -1;
            try
            {
                if (null != cboCalibCh.SelectedItem)
                {
                    Model.ComboValue<string> userCh = (Model.ComboValue<string>)cboCalibCh.SelectedItem;
                    string intCh = userCh.ComboData.Replace("U", string.Empty);
                    ch = Convert.ToInt16(intCh);
                }
            }
            catch (Exception)
            {
                //未処理汎用例外(デリゲート先で発生した例外処理先)   
            }
            return ch;
        }

        /// <summary>
        /// The null checks cover calls made before the named controls have been assigned; the
        /// display is refreshed only when a valid channel is selected.
        /// </summary>
        private void RenewalDisplay()
        {
            if (cboCalibCh != null && cboDispColor != null)
            {
                int dispCh = GetSelectedCh();
                GetColorSpaceNumber();
                if (-1 != dispCh)
                {
                    //画面コントロールの内容を更新
                    ChangeDataFormat();
                }
            }
        }

        /// <summary>
        /// White値データを設定する
        /// </summary>
        private void SetWhiteValueData(int ch)
        {
            // The six boxes are filled only when GetColorSpaceValue reports data; otherwise they
            // keep their earlier text. ToString uses the current culture's number format.
            double[] before;
            double[] after;
            bool existCalibData = false;

            // The flag reflects only the second, after-calibration lookup in GetColorSpaceValue,
            // so the before values can still be zeros when it is true.
            existCalibData = GetColorSpaceValue(ch, CorrectionType.White, out before, out after);

            if (true == existCalibData)
            {
                whiteLv.Text = before[0].ToString();
                whiteX.Text = before[1].ToString();
                whiteY.Text = before[2].ToString();

                whiteLvaft.Text = after[0].ToString();
                whiteXaft.Text = after[1].ToString();
                whiteYaft.Text = after[2].ToString();
            }
        }

        /// <summary>
        /// ユーザー校正情報を取得
        /// </summary>
        /// <param name="ch">情報取得する場合の測定ch</param>
        /// <param name="ty">情報取得するデータの種類</param>
        /// <param name="before">校正前の３軸値</param>
        /// <param name="after">校正後の３軸値</param>
        /// <returns></returns>
        private bool GetColorSpaceValue(int ch, CorrectionType ty, out double[] before, out double[] after)
        {
            // Both arrays are always allocated and zero-filled, so callers can index them even
            // when false is returned.
            before = new double[3];
            after = new double[3];
            bool existCalibData = false;

            if (null != MainWindow.MainInstance)
            {
                //校正用チャンネルのデータ校正済みの検索を行う
                Model.CalibrationArray calibrationData = MainWindow.MainInstance.GetCalibrationData();
                // Requires calibrationData[ch] itself to be non-null; only its CalibData member is
                // checked here.
                if (null != calibrationData[ch].CalibData)
                {
                    // Picks the column to read. White is always 0. With RGB checked, red, green
                    // and blue are 0, 1 and 2; otherwise they are 1, 2 and 3. For example, green
                    // with RGBW selected reads column 2.
                    int col = 0;
                    //校正ボタンの種類による返却情報の取得ポイントを判断する
                    if (Enum.IsDefined(typeof(CorrectionType), ty))
                    {
                        double colorScaleA = 0.0;
                        double colorScaleB = 0.0;
                        double colorScaleC = 0.0;
                        switch (ty)
                        {
                            case CorrectionType.White:
                                col = 0;
                                break;
                            case CorrectionType.Red:
                                if (rbtnRgb.IsChecked == true)
                                {
                                    col = 0;
                                }
                                else
                                {
                                    col = 1;
                                }
                                break;
                            case CorrectionType.Green:
                                if (rbtnRgb.IsChecked == true)
                                {
                                    col = 1;
                                }
                                else
                                {
                                    col = 2;
                                }
                                break;
                            case CorrectionType.Blue:
                                if (rbtnRgb.IsChecked == true)
                                {
                                    col = 2;
                                }
                                else
                                {
                                    col = 3;
                                }
                                break;
                        }
                        // The first lookup (true) fills the before values and the second (false)
                        // the after values. GetColorSpaceNumber is evaluated for each call, and
                        // the returned flag is the result of the second lookup only.
                        existCalibData = GetCalibrationInfoData(true, ch, GetColorSpaceNumber(), col, out colorScaleA, out colorScaleB, out colorScaleC);
                        if (true == existCalibData)
                        {
                            before[0] = colorScaleA;
                            before[1] = colorScaleB;
                            before[2] = colorScaleC;
                        }
                        existCalibData = GetCalibrationInfoData(false, ch, GetColorSpaceNumber(), col, out colorScaleA, out colorScaleB, out colorScaleC);
                        if (true == existCalibData)
                        {
                            after[0] = colorScaleA;
                            after[1] = colorScaleB;
                            after[2] = colorScaleC;
                        }
                    }
                }
            }
            return existCalibData;
        }
        #endregion

        #endregion
    }
}
