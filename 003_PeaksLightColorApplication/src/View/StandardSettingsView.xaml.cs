/*
 * Drives the standard-value screen. The user picks a channel and a colour space, then fills an ID
 * and three values by typing, by measuring, by picking from a sample list or by loading a text
 * file, and can save them to a file or transfer them to the device as that channel's standard.
 * coefArray caches each channel's standard per colour mode. It is refilled from the main window's
 * target data and updated after a successful transfer. SetDisplayValue shows a channel from that
 * cache or, when the channel is not cached, reads it from the device. A transfer runs
 * CheckInputData, SendStandardValue, RenewalSendParameter and a re-read, then passes the code to
 * ProcessingAfterWriting, and SettingButtonStatus or IsControlEnable recomputes the buttons after
 * edits and connection changes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;
using Dradevio;
using Peaks_LightColorApplication.Model;
using Peaks_LightColorApplication.Properties;
using Peaks_LightColorApplication.ViewModel;

namespace Peaks_LightColorApplication.View
{
    /// <summary>
    /// StandardSettingsView.xaml の相互作用ロジック
    /// </summary>
    public partial class StandardSettingsView : System.Windows.Controls.UserControl
    {
        /// <summary>
        /// 標準値パラメータ
        /// </summary>
        StandardValueArray coefArray = new StandardValueArray(
            Properties.Settings.Default.StandardValueMinCount,
            Properties.Settings.Default.StandardValueMaxCount);
        /// <summary>
        /// 最後に調光した値
        /// </summary>
        MeasData currentData = new MeasData();

        /// <summary>
        /// メインバージョン（継承）
        /// </summary>
        private int MajorVer { get; set; }
        /// <summary>
        /// マイナーバージョン（継承）
        /// </summary>
        private int MinorVer { get; set; }
        /// <summary>
        /// ビルドバージョン（継承）
        /// </summary>
        private int BuildVer { get; set; }
        /// <summary>
        /// プライベートバージョン（継承）
        /// </summary>
        private int PrivateVer { get; set; }
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public StandardSettingsView()
        {
            InitializeComponent();
            // Subscribing here means every ControlSettingEvent raised by the main window
            // re-applies this view's button layout through IsControlEnable.
            // MainWindow.MainInstance must already exist when this view is constructed, otherwise
            // this line throws.
            MainWindow.MainInstance.ControlSettingEvent += IsControlEnable;
        }
        #region set_target_value じるど
        /// <summary>
        /// Standard値書込(Standard値const取得)
        /// </summary>
        /// <param name="ch">チャンネル</param>
        /// <param name="colorSpace">表色系</param>
        /// <param name="id">ID</param>
        /// <param name="lv">Lv</param>
        /// <param name="x">X</param>
        /// <param name="y">Y</param>
        /// <returns>エラーコード</returns>
        public ReturnMessage SendStandardValue(int ch, ColorMode colorSpace, 
            string id, double lv, double x, double y)
        {
            // Builds one MeasurementData for the requested colour space and sends it to channel
            // ch. retData keeps its default when nothing is sent, and its errorCode becomes
            // ErSetFailed if any step throws.
            ReturnMessage retData = new ReturnMessage();
            try
            {
                MainWindow mainWindow = MainWindow.MainInstance;
                MeasurementData stddatmeas = new MeasurementData();
                // Without a main window the unit falls back to cdm2. The XYZ case below takes no
                // unit at all.
                LuminanceUnit judgeunit = mainWindow == null
                                                         ? LuminanceUnit.cdm2
                                                         : MainWindow.MainInstance.GetInfoData().Unit;

                // The three numeric arguments are reused for every mode: lv is always the first
                // component and x and y become the second and third, for example ud and vd for
                // Lvudvd or Tcp and duv for LvTcpDuv. For XYZ they fill X, Y and Z in that order.
                switch (colorSpace)
                {
                    case Dradevio.ColorMode.Lv:
                        stddatmeas = new Dradevio.Lv(judgeunit, (double)0) { lv = lv, Id = id };
                        // Each case tags the new object with the same mode it constructed, so the
                        // object type and ColorModeId always agree.
                        stddatmeas.ColorModeId = Dradevio.ColorMode.Lv;
                        break;
                    case Dradevio.ColorMode.Lvxy:
                        stddatmeas = new Dradevio.Lvxy(judgeunit, (double)0, (double)0, (double)0)
                                         {Lv = lv, x = x, y = y, Id = id};
                        stddatmeas.ColorModeId = Dradevio.ColorMode.Lvxy;
                        break;
                    case Dradevio.ColorMode.Lvudvd:
                        stddatmeas = new Dradevio.Lvudvd(judgeunit, (double)0, (double)0, (double)0)
                                         {Lv = lv, ud = x, vd = y, Id = id};
                        stddatmeas.ColorModeId = Dradevio.ColorMode.Lvudvd;
                        break;
                    case Dradevio.ColorMode.LvTcpDuv:
                        stddatmeas = new Dradevio.LvTcpDuv(judgeunit, (double)0, (double)0, (double)0)
                                         {Lv = lv, Tcp = x, duv = y, Id = id};
                        stddatmeas.ColorModeId = Dradevio.ColorMode.LvTcpDuv;
                        break;
                    case Dradevio.ColorMode.XYZ:
                        stddatmeas = new Dradevio.XYZ((double)0, (double)0, (double)0)
                                         {X = lv, Y = x, Z = y, Id = id};
                        stddatmeas.ColorModeId = Dradevio.ColorMode.XYZ;
                        break;
                    case Dradevio.ColorMode.LvDwPe:
                        stddatmeas = new Dradevio.LvDwPe(judgeunit, (double)0, (double)0, (double)0)
                                         {Lv = lv, Dw = x, Pe = y, Id = id};
                        stddatmeas.ColorModeId = Dradevio.ColorMode.LvDwPe;
                        break;
                }
                // A colorSpace outside the enum skips the send, so the empty MeasurementData
                // created at the top is never sent, and the caller gets retData with its default
                // errorCode.
                if (Enum.IsDefined(typeof (Dradevio.ColorMode), colorSpace))
                {

                        // A new SendTargetCmd wraps the main window's API object for each call,
                        // and its ReturnMessage becomes this method's result unchanged.
                        var sendCmd = new ViewModel.SendTargetCmd(MainWindow.MainInstance.PeaksApi, MainWindow.MainInstance);
                        retData = sendCmd.SetTargetChannelData(ch, stddatmeas);
                    // The override cursor is cleared only on this path. When an exception is
                    // thrown, the cursor is left as the caller set it.
                    Mouse.OverrideCursor = null;
                    
                }
            }
            catch (Exception)
            {
                retData.errorCode = ErrorDefine.ErSetFailed;
            }
            return retData;
        }
        /// <summary>
        /// Standard値のパラメータ再送
        /// </summary>
        public void RenewalSendParameter()
        {
            // Channel and mode are read from the combo boxes at call time. OkforTargetBtn_Click
            // calls this right after a successful send, so they match what was just sent.
            int ch = GetSelectedCh();
            ColorMode colorSpace = GetColorSpaceNumber();
            // ユーザ入力が変更(Id, Lv, X, Y)の場合、再送
            if (IsDifferentValue(ch, colorSpace))
            {
                // モード切替
                if (this.txtId.IsEnabled)
                {
                    // TargetList is created lazily with one zeroed entry for each of the six
                    // modes. Any later lookup by a ColorMode key then finds an entry, including
                    // the Lv lookup for the ID just below.
                    if (coefArray[ch].TargetList == null)
                    {
                        var targetList = new Dictionary<ColorMode, MeasurementData>();
                        LuminanceUnit judgeUnit = MainWindow.MainInstance == null
                                                      ? LuminanceUnit.cdm2
                                                      : MainWindow.MainInstance.GetInfoData().Unit;
                        targetList.Add(ColorMode.Lv, new Lv(judgeUnit, (double)0));
                        targetList.Add(ColorMode.Lvxy, new Lvxy(judgeUnit, (double)0, (double)0, (double)0));
                        targetList.Add(ColorMode.Lvudvd, new Lvudvd(judgeUnit, (double)0, (double)0, (double)0));
                        targetList.Add(ColorMode.LvTcpDuv, new LvTcpDuv(judgeUnit, (double)0, (double)0, (double)0));
                        targetList.Add(ColorMode.XYZ, new Dradevio.XYZ((double)0, (double)0, (double)0));
                        targetList.Add(ColorMode.LvDwPe, new LvDwPe(judgeUnit, (double)0, (double)0, (double)0));
                        coefArray[ch].TargetList = targetList;
                    }
                    // The ID is written only to the Lv entry. Every other colour space reads
                    // its ID back from here.
                    coefArray[ch].TargetList[ColorMode.Lv].Id = txtId.Text;
                    // ColorModeId records the mode the channel was last stored in. SetDisplayValue
                    // reads it later to choose which entry and mode to show.
                    coefArray[ch].ColorModeId = colorSpace;

                    // Registers ch with the info data held by the main window, before the values
                    // themselves are cached below.
                    MainWindow.MainInstance.GetInfoData().AddTargetChList(ch);
                }
                double value;
                double d1 = 0;
                double d2 = 0;
                double d3 = 0;
                String id = this.txtId.Text;
                // Text that does not parse leaves its value at 0, so an empty or malformed box is
                // cached as 0 rather than rejected.
                if (double.TryParse(this.txtLv.Text, out value))
                {
                    d1 = value;
                }
                if (double.TryParse(this.txtX.Text, out value))
                {
                    d2 = value;
                }
                if (double.TryParse(this.txtY.Text, out value))
                {
                    d3 = value;
                }
                // SetColorSpaceValue copies values only from enabled boxes and replaces the
                // channel's entry for this mode.
                this.SetColorSpaceValue(colorSpace, ch, d1, d2, d3);
                // The mode is stored again here so that it is recorded even when txtId is disabled
                // and the branch above is skipped.
                coefArray[ch].ColorModeId = colorSpace;
                // After caching, label colours are reset and Cancel is enabled.
                // IsEnableButton(true) turns on Measure and Transfer only when a channel is
                // selected.
                ClearLabelColor();
                btnCancelforTarget.IsEnabled = true;
                IsEnableButton(true);
            }
        }
        /// <summary>
        /// チャンネル指定依頼
        /// </summary>
        /// <param name="ch"></param>
        public void SetChannel(int ch)
        {
            try
            {
                // Only channels 1 to 10 are accepted, and any other value changes nothing. The
                // combo index is ch minus one, so channel 3 selects index 2.
                if (1 <= ch && ch <= 10)
                {
                    int index = ch - 1;
                    // In WPF, setting SelectedIndex to the value it already has raises no
                    // SelectionChanged. The refresh steps that a channel change would run are
                    // therefore repeated here by hand.
                    if (cboCh.SelectedIndex == index)
                    {
                        SetDisplayValue();
                        ClearLabelColor();
                        ClearTextBoxStatus();
                        SetErrorColorToInputValueTextBox();
                    }
                    else
                    {
                        // A different index changes the selection, and the display refresh then
                        // comes from the combo's selection-changed handling.
                        cboCh.SelectedIndex = ch - 1;
                    }

                }
            }
            catch (Exception)
            {
            }
        }
        /// <summary>
        /// 標準値画面の内部情報データの再設定
        /// </summary>
        public void RenewalTargetCannnelData()
        {
            int ch = this.GetSelectedCh();
            this.GetColorSpaceNumber();
            // The display is refreshed only when the selected channel already has a cached
            // TargetList. Otherwise the boxes keep their current contents.
            if ((ch != -1) && (this.coefArray[ch].TargetList != null))
            {
                this.SetDisplayValue();
            }
        }
        #endregion
        /// <summary>
        /// ボタンの有効/無効を設定する．
        /// 測定実行開始、測定実行完了、スタンダード値転送開始、スタンダード値転送完了
        /// </summary>
        /// <param name="flg">
        /// True:  ボタンが有効になる。
        /// False:  ボタンが無効になる。
        /// </param>
        public void IsEnabledProcessingButton(bool flg)
        {
            // Measure, load-measurement and Transfer follow flg. File load and file write are
            // switched on whatever flg is.
            this.btnMeas.IsEnabled = flg;
            this.btnLoadMeas.IsEnabled = flg;
            this.btnOkforTarget.IsEnabled = flg;
            this.btnFileLoad.IsEnabled = true;
            this.btnWriteFile.IsEnabled = true;
        }

        /// <summary>
        /// 各TextBox、RadioButtonの可視状態を設定する
        /// </summary>
        public void SetColorSpaceVisibility()
        {
            // Visibility changes only when a main window exists. A product name containing CS
            // shows the colour-space label and combo, and any other name hides them with Hidden,
            // which keeps their layout space.
            if (MainWindow.MainInstance!=null)
            {
                if (MainWindow.MainInstance.GetProductName().Contains("CS"))
                {
                    this.lblColorSpace.Visibility = Visibility.Visible;
                    this.cbDisplayColor.Visibility = Visibility.Visible;
                }
                else
                {
                    this.lblColorSpace.Visibility = Visibility.Hidden;
                    this.cbDisplayColor.Visibility = Visibility.Hidden;
                }
            }
        }
        /// <summary>
        /// 標準値画面における x y UD/vD TCD/Duv Pe colorrimetricXYZの可視状態を設定する
        /// </summary>
        public void SetTargetSetVisibility()
        {
            // Uses the same product test as SetColorSpaceVisibility, applied to the x and y labels
            // and boxes. Hidden keeps their space, so the surrounding layout does not shift.
            if (MainWindow.MainInstance != null)
            {
                if (MainWindow.MainInstance.GetProductName().Contains("CS"))
                {
                    this.lblX.Visibility = Visibility.Visible;
                    this.txtX.Visibility = Visibility.Visible;
                    this.lblY.Visibility = Visibility.Visible;
                    this.txtY.Visibility = Visibility.Visible;
                }
                else
                {
                    this.lblX.Visibility = Visibility.Hidden;
                    this.txtX.Visibility = Visibility.Hidden;
                    this.lblY.Visibility = Visibility.Hidden;
                    this.txtY.Visibility = Visibility.Hidden;
                }
            }
	    }
        /// <summary>
        /// 言語モードにLv,x,y値を更新する
        /// </summary>
        public void ChangeLanguage()
        {
            // With a comma decimal separator, dots become commas, so 1.25 becomes 1,25. With any
            // other separator, commas become dots.
            if (MainWindow.MainInstance.NumberDecimalSep.Equals(","))
            {
                this.txtLv.Text = this.txtLv.Text.Replace('.', ',');
                this.txtX.Text = this.txtX.Text.Replace('.', ',');
                this.txtY.Text = this.txtY.Text.Replace('.', ',');
            }
            if (MainWindow.MainInstance.NumberDecimalSep.Equals(","))
            {
                // ChangeLanguageData edits the box in place and returns the same control, so
                // assigning the result back to the field keeps the same box.
                txtLv = this.ChangeLanguageData(this.txtLv, ".", ",");
                txtX = this.ChangeLanguageData(this.txtX, ".", ",");
                txtY = this.ChangeLanguageData(this.txtY, ".", ",");

            }
            else
            {
                txtLv = this.ChangeLanguageData(this.txtLv, ",", ".");
                txtX = this.ChangeLanguageData(this.txtX, ",", ".");
                txtY = this.ChangeLanguageData(this.txtY, ",", ".");
            }

        }
        /// <summary>
        /// ボタンの有効/無効を設定する．
        /// 外部ファイル読込み、外部ファイル書き込み、標準値転送、取り消し
        /// </summary>
        /// <param name="read">外部ファイル読込み</param>
        /// <param name="write">外部ファイル書き込み</param>
        /// <param name="exec">標準値転送</param>
        /// <param name="cancel">取り消し</param>
        public void IsEnabledButtonStatus(bool read, bool write, bool exec, bool cancel)
        {
            // Sets the four file and transfer buttons directly. The Measure and load-measurement
            // buttons are not touched.
            this.btnFileLoad.IsEnabled = read;
            this.btnWriteFile.IsEnabled = write;
            this.btnOkforTarget.IsEnabled = exec;
            this.btnCancelforTarget.IsEnabled = cancel;
        }
        /// <summary>
        /// 初期化処理
        /// </summary>
        public void InitializeData()
        {
            // LoadStandardValue runs first because it replaces coefArray and selects a channel.
            // SetEnableTextBox and SettingButtonStatus then judge the channel state that results.
            this.LoadStandardValue();
            this.SetEnableTextBox();
            this.SettingButtonStatus();
        }
        /// <summary>
        /// 内部情報データの破棄
        /// </summary>
        public void ClearBackupCh()
        {
        }
        /// <summary>
        /// ラベルの文字色をクリアする。
        /// </summary>
        public void ClearLabelColor()
        {
            // All six labels return to the normal colour, and each label's edit mark, keyed by
            // this view's Name and the label text, is cleared in the main window. A label's
            // Content must still match the text it had when it was marked, or the mark is not
            // found.
            this.lblTargetCh.Foreground = MainWindow.MainInstance.GetNormalColor();
            this.lblColorSpace.Foreground = MainWindow.MainInstance.GetNormalColor();
            this.lblId.Foreground = MainWindow.MainInstance.GetNormalColor();
            this.lblLv.Foreground = MainWindow.MainInstance.GetNormalColor();
            this.lblX.Foreground = MainWindow.MainInstance.GetNormalColor();
            this.lblY.Foreground = MainWindow.MainInstance.GetNormalColor();
            MainWindow.MainInstance.MarkingEditPoint(this.Name, Convert.ToString(this.lblTargetCh.Content), false);
            MainWindow.MainInstance.MarkingEditPoint(this.Name, Convert.ToString(this.lblColorSpace.Content), false);
            MainWindow.MainInstance.MarkingEditPoint(this.Name, Convert.ToString(this.lblId.Content), false);
            MainWindow.MainInstance.MarkingEditPoint(this.Name, Convert.ToString(this.lblLv.Content), false);
            MainWindow.MainInstance.MarkingEditPoint(this.Name, Convert.ToString(this.lblX.Content), false);
            MainWindow.MainInstance.MarkingEditPoint(this.Name, Convert.ToString(this.lblY.Content), false);
        }
        
        /// <summary>
        /// Canvasロード時
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Canvas_Loaded(object sender, RoutedEventArgs e)
        {
        }
        /// <summary>
        /// 標準値表示
        /// </summary>
        private void SetDisplayValue()
        {
            // Nothing is shown without a main window or when the product name equals the dashed
            // string checked below.
            if (MainWindow.MainInstance != null)
            {
                MeasureSettingInfo info = MainWindow.MainInstance.GetInfoData();
                string productname = MainWindow.MainInstance.GetProductName();
                // -------は表示させないようにする
                if (!productname.Equals("-------"))
                {
                    int ch = this.GetSelectedCh();
                    // The mode comes from the channel's cached ColorModeId, not from the combo, so
                    // a channel is shown in the mode it was last stored in.
                    Dradevio.ColorMode colorMode = this.coefArray[ch].ColorModeId;
                    // 標準値を取得
                    if (DisplayInputData(ch, colorMode))
                    {
                        // ある場合

                        // 内部で表示している場合
                        productname = MainWindow.MainInstance.GetProductName();
                        // LS-110の場合は調光から取得したLvをLvのみを表示
                        if (productname.Contains("LS"))
                        {
                            // For product names containing LS the combo always goes to index 0.
                            // Otherwise the combo index is the numeric value of the mode, so the
                            // combo's items must be listed in ColorMode order.
                            this.cbDisplayColor.SelectedIndex = 0;
                        }
                        else
                        {
                            // それ以外はデータ受けの結果をそのまま表示（強制的にLvに書き換えない）
                            this.cbDisplayColor.SelectedIndex = (int)colorMode;
                        }
                    }
                }
            }
        }
        /// <summary>
        /// 指定チャンネル番号に対する内部保持
        /// </summary>
        /// <param name="ch">指定チャンネル</param>
        /// <param name="colorSpace">色空間ビジュアルステイト</param>
        /// <returns>True:データあり False:データなし</returns>
        private bool DisplayInputData(int ch, ColorMode colorSpace)
        {
            // Returns true only when the channel was already cached. A device read, a blank reset
            // or a swallowed exception all return false.
            bool retFlag = false;
            try
            {
                if (this.coefArray[ch].TargetList != null)
                {
                    // 内部表示
                    this.SetTargetValue(ch, colorSpace);
                    retFlag = true;
                }
                else
                {
                    #region 内部で存在していないものなら、前回の標準値を読み込んで設定
                    MainWindow mainWindow = MainWindow.MainInstance;
                    // ビジュアルステートは取得できるか確認
                    if (mainWindow != null)
                    {
                        // The device is read only while the connection is reported as OK. When it
                        // is not, nothing on screen changes.
                        if (MainWindow.MainInstance.IsConnectOk())
                        {
                            List<int> list = MainWindow.MainInstance.GetInfoData().GetTargetColorValueList();
                            // Labels and box states are reset before the read, so edit colours
                            // left from the previous channel do not remain.
                            this.InitializeControl();
                            ClearTextBoxStatus();
                            // 標準値の表示
                            if ((list.IndexOf(ch) != -1) && (0 < ch))
                            {
                                Mouse.OverrideCursor = Cursors.Wait;
                                var sendCmd = new ViewModel.SendTargetCmd(MainWindow.MainInstance.PeaksApi, MainWindow.MainInstance);
                                // GetTargetData fills this.coefArray for ch and reports the
                                // device's colour mode through colorSpace. That value replaces the
                                // caller's argument before SetTargetValue uses it.
                                ReturnMessage retMsg = sendCmd.GetTargetData
                                    (ch, this.coefArray, out colorSpace);
                                if (retMsg.errorCode == ErrorDefine.KmSuccess)
                                {
                                    SetTargetValue(ch, colorSpace);
                                }
                                else if (retMsg.errorCode == 10)
                                {
                                    MainWindow.MainInstance.CutoffBody();
                                    SetControlWhenCutting();
                                }
                                else
                                {
                                    SendErrorCode(retMsg.errorCode);
                                }
                                Mouse.OverrideCursor = null;
                            }
                            else
                            {
                                // Unregistered channels are shown blank: an empty ID and empty
                                // values, the first colour mode, and the default Lv, x and y
                                // labels.
                                txtId.Text = string.Empty;
                                this.ClearTextBox();
                                cbDisplayColor.SelectedIndex = 0;
                                SetLabelLvContent();
                                lblX.Content = "x:";
                                lblY.Content = "y:";
                            }
                        }
                    }
                    #endregion
                }
            }
            catch (Exception)
            {
            }
            return retFlag;
        }
        
        /// <summary>
        /// 初期化
        /// </summary>
        private void InitializeControl()
        {
            // Resets label colours and recomputes which boxes are editable for the current product
            // and channel. It is called before a device read.
            this.ClearLabelColor();
	        this.SetEnableTextBox();
        }
        /// <summary>
        /// 表色系に合わせて、LvタイトルとLvの値を設定する
        /// </summary>
        /// <param name="colorSpace">material_mode_t</param>
        /// <param name="ch">チャンネル</param>
        /// <param name="lv">Lv</param>
        /// <param name="x">X or ud or Tcp or Dw or ColorimetricX or x</param>
        /// <param name="y">Y or vd or Duv or Pe or ColorimetricY or y</param>
        private void GetColorSpaceValue(ColorMode colorSpace, int ch, out double lv, out double x, out double y)
        {
            // All three outputs start at 0 and stay 0 when TargetList is null. A missing
            // dictionary entry or value key throws and is swallowed, so outputs assigned before
            // the throw keep their values and the rest stay 0.
            MeasurementData measData = new MeasurementData();
            lv = 0;
            x = 0;
            y = 0;
            try
            {
                if (this.coefArray[ch].TargetList != null)
                {
                    // Values are read from ColorSpaceValue by key name. lv always receives the
                    // first component, and for XYZ the three outputs receive X, Y and Z.
                    switch (colorSpace)
                    {
                        // Lv mode reads only lv, so x and y come back as 0.
                        case Dradevio.ColorMode.Lv:
                            measData = this.coefArray[ch].TargetList[Dradevio.ColorMode.Lv];
                            lv = measData.ColorSpaceValue["Lv"];
                            break;
                        case Dradevio.ColorMode.Lvxy:
                            measData = this.coefArray[ch].TargetList[Dradevio.ColorMode.Lvxy];
                            lv = measData.ColorSpaceValue["Lv"];
                            x = measData.ColorSpaceValue["x"];
                            y = measData.ColorSpaceValue["y"];
                            break;
                        case Dradevio.ColorMode.Lvudvd:
                            measData = this.coefArray[ch].TargetList[Dradevio.ColorMode.Lvudvd];
                            lv = measData.ColorSpaceValue["Lv"];
                            x = measData.ColorSpaceValue["ud"];
                            y = measData.ColorSpaceValue["vd"];
                            break;
                        case Dradevio.ColorMode.LvTcpDuv:
                            measData = this.coefArray[ch].TargetList[Dradevio.ColorMode.LvTcpDuv];
                            lv = measData.ColorSpaceValue["Lv"];
                            x = measData.ColorSpaceValue["Tcp"];
                            y = measData.ColorSpaceValue["Duv"];
                            break;
                        case Dradevio.ColorMode.XYZ:
                            measData = this.coefArray[ch].TargetList[Dradevio.ColorMode.XYZ];
                            lv = measData.ColorSpaceValue["X"];
                            x = measData.ColorSpaceValue["Y"];
                            y = measData.ColorSpaceValue["Z"];
                            break;
                        case Dradevio.ColorMode.LvDwPe:
                            measData = this.coefArray[ch].TargetList[Dradevio.ColorMode.LvDwPe];
                            lv = measData.ColorSpaceValue["Lv"];
                            x = measData.ColorSpaceValue["Dw"];
                            y = measData.ColorSpaceValue["Pe"];
                            break;
                    }
                }
            }
            catch (Exception)
            {
            }
        }
        /// <summary>
        /// 表色系に合わせて、Lv・x・yを設定する
        /// </summary>
        /// <param name="colorSpace">material_mode_t</param>
        /// <param name="ch">チャンネル</param>
        /// <param name="lv">Lv</param>
        /// <param name="x">X or ud or Tcp or Dw or ColorimetricX or x</param>
        /// <param name="y">Y or vd or Duv or Pe or ColorimetricY or y</param>
        private void SetColorSpaceValue(ColorMode colorSpace, int ch, double lv, double x, double y)
        {
            try
            {
                // Each case builds a fresh object with the current unit and zeros, copies values
                // from the enabled boxes, and replaces the channel's dictionary entry. With a null
                // TargetList the assignment throws, the exception is swallowed, and the cache is
                // left unchanged.
                MeasurementData measData = new MeasurementData();
                LuminanceUnit judgeUnit = MainWindow.MainInstance == null
                                              ? LuminanceUnit.cdm2
                                              : MainWindow.MainInstance.GetInfoData().Unit;

                switch (colorSpace)
                {
                    case Dradevio.ColorMode.Lv:
                        var lv1 = new Lv(judgeUnit, (double)0);
                        if (txtLv.IsEnabled)
                        {
                            lv1.lv = lv;
                            // Lv stores its entry only when the Lv box is enabled. The other
                            // modes always replace their entry, even when every box is disabled.
                            coefArray[ch].TargetList[ColorMode.Lv] =lv1;
                        }
                        break;
                    case Dradevio.ColorMode.Lvxy:
                        string productname = MainWindow.MainInstance.GetProductName();
                        var lv2 = new Lvxy(judgeUnit, (double)0, (double)0, (double)0);
                        // A disabled box leaves its component at 0 in the new entry. For example,
                        // with txtX disabled in Lvxy mode, the stored x becomes 0 even if the old
                        // entry held another value.
                        if (txtLv.IsEnabled)
                        {
                            lv2.Lv = lv;
                        }
                        if (txtX.IsEnabled)
                        {
                            lv2.x = x;
                        }
                        if (txtY.IsEnabled)
                        {
                            lv2.y = y;
                        }
                        coefArray[ch].TargetList[ColorMode.Lvxy] =lv2;
                        break;
                    case Dradevio.ColorMode.Lvudvd:
                        var lv3 = new Lvudvd(judgeUnit, (double)0, (double)0, (double)0);
                        if (txtLv.IsEnabled)
                        {
                            lv3.Lv = lv;
                        }
                        if (txtX.IsEnabled)
                        {
                            lv3.ud = x;
                        }
                        if (txtY.IsEnabled)
                        {
                            lv3.vd = y;
                        }
                        coefArray[ch].TargetList[ColorMode.Lvudvd] =lv3;
                        break;
                    case Dradevio.ColorMode.LvTcpDuv:
                        var lv4 = new LvTcpDuv(judgeUnit, (double)0, (double)0, (double)0);
                        if (txtLv.IsEnabled)
                        {
                            lv4.Lv = lv;
                        }
                        if (txtX.IsEnabled)
                        {
                            lv4.Tcp = x;
                        }
                        if (txtY.IsEnabled)
                        {
                            lv4.duv = y;
                        }
                        coefArray[ch].TargetList[ColorMode.LvTcpDuv] =lv4;
                        break;
                    case Dradevio.ColorMode.XYZ:
                        // The XYZ object takes no unit, and lv, x and y fill X, Y and Z.
                        var lv5 = new Dradevio.XYZ((double)0, (double)0, (double)0);
                        if (txtLv.IsEnabled)
                        {
                            lv5.X = lv;
                        }
                        if (txtX.IsEnabled)
                        {
                            lv5.Y = x;
                        }
                        if (txtY.IsEnabled)
                        {
                            lv5.Z = y;
                        }
                        coefArray[ch].TargetList[ColorMode.XYZ] =lv5;
                        break;
                    case Dradevio.ColorMode.LvDwPe:
                        var lv6 = new LvDwPe(judgeUnit, (double)0, (double)0, (double)0);
                        if (txtLv.IsEnabled)
                        {
                            lv6.Lv = lv;
                        }
                        if (txtX.IsEnabled)
                        {
                            lv6.Dw = x;
                        }
                        if (txtY.IsEnabled)
                        {
                            lv6.Pe = y;
                        }
                        coefArray[ch].TargetList[ColorMode.LvDwPe] =lv6;
                        break;
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// 標準値取り込み
        /// </summary>
        /// <remarks>Loadedで実行する</remarks>
        private void LoadStandardValue()
        {
            try
            {
                // The whole cache is replaced by the main window's target data, dropping any
                // values this view held before.
                this.coefArray = MainWindow.MainInstance.GetTargetData();

                // Passing false makes GetDefaultCh return the info data's TargetValueCh rather
                // than the combo selection.
                int ch = this.GetDefaultCh(false);
                this.cboCh.Focus();
                // A channel of 0 or below clears the combo and all four boxes and resets the
                // colour combo to index 0. A channel above 10 goes to SetChannel, which ignores
                // it.
                if (0 < ch)
                {
                    this.SetChannel(ch);
                }
                else
                {
                    this.cboCh.SelectedIndex = -1;
                    this.cbDisplayColor.SelectedIndex = 0;
                    this.txtId.Clear();
                    this.txtLv.Clear();
                    this.txtX.Clear();
                    this.txtY.Clear();
                }
            }
            catch (Exception)
            {
            }
        }
        /// <summary>
        /// 「転送」ボタンクリック
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OkforTargetBtn_Click(object sender, RoutedEventArgs e)
        {
            // When the main window reports IsProcess, the click is ignored. Otherwise SetProcess
            // is called before any work starts.
            if (MainWindow.MainInstance.IsProcess())
            {
                return;
            }
            MainWindow.MainInstance.SetProcess();
            try
            {
                // Nothing is sent unless the main window reports this tab as marked through
                // IsTabMarker.
                if (MainWindow.MainInstance.IsTabMarker(this.Name))
                {
                    // CheckInputData both validates the boxes and paints error backgrounds. Any
                    // error is reported as 1011 through IsError, and nothing is sent.
                    var inputError = CheckInputData();
                    if (inputError == false)
                    {
                        Mouse.OverrideCursor = Cursors.Wait;
                        btnCancelforTarget.IsEnabled = false;
                        // If a required value box is empty, Measure and Transfer are disabled and
                        // the method returns before sending. The final SettingButtonStatus call is
                        // skipped on this path.
                        if (IsMeasurementTextBoxEmpty())
                        {
                            IsEnableButton(false);
                            return;
                        }
                        double value;
                        double d1 = 0;
                        double d2 = 0;
                        double d3 = 0;
                        String id = this.txtId.Text;
                        // Unparseable text leaves its value at 0, the same rule
                        // RenewalSendParameter uses.
                        if (double.TryParse(this.txtLv.Text, out value))
                        {
                            d1 = value;
                        }
                        if (double.TryParse(this.txtX.Text, out value))
                        {
                            d2 = value;
                        }
                        if (double.TryParse(this.txtY.Text, out value))
                        {
                            d3 = value;
                        }
                        // Channel and mode are read after validation, so they reflect the combos
                        // at the moment of sending.
                        int ch = this.GetSelectedCh();
                        ColorMode colorSpace = this.GetColorSpaceNumber();

                        Mouse.OverrideCursor = Cursors.Wait;
                        ReturnMessage retMsg = this.SendStandardValue(ch, colorSpace, id, d1, d2, d3);
                        // On success the local cache is updated first by RenewalSendParameter, and
                        // only then are the main window's channel list and the re-read updated.
                        if (retMsg.errorCode == ErrorDefine.KmSuccess)
                        {
                                RenewalSendParameter();
                                // 標準値転送成功したch番目をメインメニューに保持させておく
                            MeasureSettingInfo measInfo = MainWindow.MainInstance.GetInfoData();
                                MainWindow.MainInstance.SetStandertValueCh(
                                    measInfo.TargetValueCh, measInfo.GetTargetColorValueList());

                                // 転送後
                                // Lvタイトルを黒に戻す
                                this.ClearLabelColor();
                                // 各テキストボックスの背景色を白に戻す
                                this.ClearTextBoxStatus();
                                this.IsEnableButton(true);
                                // 不正な値のある項目を赤色にする。
                                this.SetErrorColorToInputValueTextBox();

                                // 再取り込みさせる
                            retMsg = measInfo.GetTargetData(MainWindow.MainInstance.PeaksApi ,ch, this.coefArray);
                            // After the channel is re-read from the device, codes 140, 45 and 50
                            // are reset to 0. ProcessingAfterWriting then refreshes the target
                            // data and graph instead of reporting an error.
                            if (retMsg.errorCode == 140
                                                                   ||
                                                                   retMsg.errorCode == 45
                                                                   ||
                                                                   retMsg.errorCode == 50)
                                {
                                retMsg.errorCode = 0;
                                }
                            }

                        // A failed send skips the cache update and the re-read, and its code goes
                        // straight to ProcessingAfterWriting.
                        this.ProcessingAfterWriting(this, retMsg.errorCode);
                    }
                    else
                    {
                        MainWindow.MainInstance.IsError(this, 1011);
                    }
                    // 最終的なボタンの状態はここで。
                    SettingButtonStatus();

                    Mouse.OverrideCursor = null;
                }
            }
            catch (Exception)
            {
            }
        }
        /// <summary>
        /// テキストボックスの内容が前回と異なるか
        /// </summary>
        /// <param name="ch">チャンネル</param>
        /// <param name="colorSpace">表色系種別番号</param>
        /// <returns></returns>
        private bool IsDifferentValue(int ch, ColorMode colorSpace)
        {
            // Compares the text boxes with the cached entry for colorSpace, using a tolerance of
            // 0.000001. For example, a cached 1.0 and a typed 1.0000005 count as equal, while
            // 1.00001 counts as changed.
            double value;
            bool retFlag = false;
            double lv = 0;
            double x = 0;
            double y = 0;
            GetColorSpaceValue(colorSpace, ch, out lv, out x, out y);
            // Lv
            if (double.TryParse(this.txtLv.Text, out value))
            {
                if (Math.Abs(lv - value) > 0.000001)
                {
                    return true;
                }
            }
            // x or "Tcp" or "ud" or "Dw"
            if (double.TryParse(this.txtX.Text, out value))
            {
                if (Math.Abs(x - value) > 0.000001)
                {
                    return true;
                }
            }
            // y or "Duv" or "vd" or "Pe"
            if (double.TryParse(this.txtY.Text, out value))
            {
                if (Math.Abs(y - value) > 0.000001)
                {
                    return true;
                }
            }
            // ID
            if ((this.coefArray[ch].TargetList[ColorMode.Lv] != null) &&
                (!this.txtId.Text.Equals(this.coefArray[ch].TargetList[ColorMode.Lv].Id)))
            {
                return true;
            }
           
                            
            return retFlag;
        }
        /// <summary>
        /// データ書き込みボタンクリック
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void WriteFileBtn_Click(object sender, RoutedEventArgs e)
        {
            if (MainWindow.MainInstance.IsProcess())
            {
                return;
            }
            MainWindow.MainInstance.SetProcess();
            try
            {
                // Invalid input is reported as 1011 and no file is written.
                var inputError = CheckInputData();
                if (inputError)
                {
                    MainWindow.MainInstance.IsError(this, 1011);
                    return;
                }
                CsvDataFile csv = new CsvDataFile();
                // 測色値
                String[] strHeadderMeas = 
                {
                    "Target Setting", "Instrument:", "Version:", "Color Space:",
                    "ID:", "Entered Data:"
                };
                // LP-100
                String[] strHeadderSimple = 
                {
                    "Target Setting", "Instrument:", "Version:", "ID:",
                    "Entered Data:"
                };
                // ch
                int ch = this.GetSelectedCh();
                // 表色系
                csv.Clear();
                int count = 0;
                String[] strHeadder;
                ColorMode colorSpace = GetColorSpaceNumber();
                // Lv mode uses the five-label header, which has no colour-space row. Every other
                // mode uses the six-label header.
                if (colorSpace == ColorMode.Lv)
                {
                    strHeadder = strHeadderSimple;
                }
                else
                {
                    strHeadder = strHeadderMeas;
                }
                foreach (string data in strHeadder)
                {
                    csv.Add(count, CsvWriteType.CharacterString, data);
                    count++;
                }
                string productName = MainWindow.MainInstance.GetProductName();
                string softVersion = csv.GetAssemblyVersion();
                // バージョン属性の分離
                int majorVer, minorVer, buildVer, privateVer;
                // The assembly version is split into four numbers and rejoined as
                // major.minor.build.private, so the file always holds four dot-separated parts.
                csv.ConvertSoftVersion(softVersion,
                                                out majorVer, out minorVer,
                                                out buildVer, out privateVer);
                this.MajorVer = majorVer;
                this.MinorVer = minorVer;
                this.BuildVer = buildVer;
                this.PrivateVer = privateVer;

                // ソフトバージョン
                string SoftVer = string.Format("{0}.{1}.{2}.{3}", MajorVer, MinorVer, BuildVer,
                                               PrivateVer);
                // Values restart at row 1 so each sits beside its header label in row 0, 1, 2 and
                // so on. The Lv header has no colour-space row, and its ID follows the version
                // directly.
                count = 1;
                csv.Add(count++, CsvWriteType.CharacterString, productName);
                csv.Add(count++, CsvWriteType.CharacterString, SoftVer);
                if (colorSpace != ColorMode.Lv)
                {
                    // The colour space is written as its integer value, which FileLoadBtn_Click
                    // casts back to ColorMode.
                    csv.Add(count++, CsvWriteType.IntValue, ((int)colorSpace).ToString());
                    csv.Add(count++, CsvWriteType.CharacterString, txtId.Text);
                    // Lv, x and y are all added at the same row index with commas turned into
                    // dots, so the file always uses a dot separator whatever the display language.
                    // FileLoadBtn_Click reads them back from that one row as successive columns.
                    csv.Add(count, CsvWriteType.CharacterString, txtLv.Text.Replace(",", "."));
                    csv.Add(count, CsvWriteType.CharacterString, txtX.Text.Replace(",", "."));
                    csv.Add(count, CsvWriteType.CharacterString, txtY.Text.Replace(",", "."));

                }
                else
                {
                    // In Lv mode only the ID and Lv are written, and the ID follows the version
                    // row directly.
                    csv.Add(count++, CsvWriteType.CharacterString, txtId.Text);
                    csv.Add(count, CsvWriteType.CharacterString, txtLv.Text.Replace(",", "."));

                }

                StringBuilder strBuilder = new StringBuilder();
                strBuilder.Clear();
                // The file name carries TargetSaveCount, so a count of 2 gives TargetData2.txt.
                // The count is raised only when the write returns Ok, so the next save then goes
                // to TargetData3.txt.
                strBuilder.Append("TargetData");
                strBuilder.Append(Convert.ToString(MainWindow.MainInstance.TargetSaveCount));
                strBuilder.Append(".txt");
                var retFlag = csv.OutputCsvData(string.Empty, strBuilder.ToString(), 
                    Properties.Settings.Default.NormalFile, CsvDataFile.Savetype.Standard);
                // Ng reports 2008. Any other FileResult neither reports an error nor advances the
                // count.
                if (retFlag == FileResult.Ng)
                {
                    SendErrorCode(2008);
                }
                else if (retFlag == FileResult.Ok)
                {
                    MainWindow.MainInstance.TargetSaveCount++;
                }
            }
            catch (Exception)
            {
                // An exception anywhere in the write also reports 2008.
                SendErrorCode(2008);
            }
        }
        /// <summary>
        /// コンボボックスの情報から表色系を取得する
        /// </summary>
        /// <returns>表色系番号</returns>
        private ColorMode GetColorSpaceNumber()
        {
            // Lvxy is returned when reading the product name or the combo fails.
            ColorMode retColorMode = Dradevio.ColorMode.Lvxy;
            try
            {
                var model = new ComboColorSystemData();
                var list = model.ItemsData;
                string productname = MainWindow.MainInstance.GetProductName();
                int colorSpaceCount = this.cbDisplayColor.SelectedIndex;
                // LS products only measure luminance, so Lv is forced whatever the combo shows.
                if (productname.Contains("LS"))
                {
                    retColorMode = Dradevio.ColorMode.Lv;
                }
                else
                {
                    // The combo index is cast directly to ColorMode, so index 2 gives the mode
                    // whose value is 2, and an index of -1 gives a value outside the enum.
                    retColorMode = (Dradevio.ColorMode)colorSpaceCount;
                }
            }
            catch (Exception)
            {
            }
            return retColorMode;
        }
        /// <summary>
        /// 「読込み」ボタンクリック
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FileLoadBtn_Click(object sender, RoutedEventArgs e)
        {
            if (MainWindow.MainInstance.IsProcess())
            {
                return;
            }
            MainWindow.MainInstance.SetProcess();
            // The cursor in effect on entry is kept and restored on every exit below, including
            // the early returns.
            Cursor currentCursor = Mouse.OverrideCursor;

            try
            {
                CsvDataFile csv = new CsvDataFile();
                // Always reads the fixed name TargetData.txt. Ok proceeds, Ng reports 2007, and
                // any other result does nothing.
                FileResult result = csv.LoadCsvData(string.Empty, "TargetData.txt");
                if (result == FileResult.Ok)
                {
                    Mouse.OverrideCursor = Cursors.Wait;

                    Dictionary<int, List<object>> dicData = csv.LineData;
                    if (0 < dicData.Count)
                    {
                        // count walks down the rows and direction across the columns. Header
                        // values come from column 1, and the value row is read from columns 1, 2
                        // and 3.
                        int count = 0;
                        int direction = 1;
                        object objValue;
                        // Row 0, column 0 must be exactly Target Setting, otherwise 2007 is
                        // reported and nothing is applied.
                        csv.SetData<string>(count++, 0, out objValue);    // 図２．コメント
                        string strTemp = (string)objValue;
                        if (strTemp != "Target Setting")
                        {
                            SendErrorCode(2007);
                            Mouse.OverrideCursor = currentCursor;
                            return;
                        }
                        // Row 1 must name the connected product exactly, so a file written for
                        // another instrument is rejected with 2007.
                        csv.SetData<string>(count++, direction, out objValue);
                        strTemp = (string)objValue;
                        if (strTemp != MainWindow.MainInstance.GetProductName())
                        {
                            SendErrorCode(2007);
                            Mouse.OverrideCursor = currentCursor;
                            return;
                        }

                        // Version
                        csv.SetData<string>(count++, direction, out objValue);
                        // The version is split and stored in the version properties only. It is
                        // not compared with anything.
                        strTemp = objValue.ToString();
                        // バージョン属性の分離
                        int majorVer, minorVer, buildVer, privateVer;
                        csv.ConvertSoftVersion(
                            strTemp, out majorVer, out minorVer,
                            out buildVer, out privateVer);
                        this.MajorVer = majorVer;
                        this.MinorVer = minorVer;
                        this.BuildVer = buildVer;
                        this.PrivateVer = privateVer;

                        // The colour-space row is read only for product names containing CS. Other
                        // products go straight from the version row to the ID row, which matches
                        // the Lv-mode layout of WriteFileBtn_Click.
                        if (MainWindow.MainInstance.GetProductName().Contains("CS"))
                        {
                            csv.SetData<int>(count++, direction, out objValue);
                            // The boxed int is cast to ColorMode. A cell that holds something else
                            // throws, and the catch reports 2007.
                            ColorMode colorMode = (ColorMode)objValue;
                            // ディスプレイ表示の表色系を切り替える。
                            this.ChangeDisplayColorMode(colorMode);
                            // A SelectedIndex of -1 after ChangeDisplayColorMode means the mode
                            // could not be selected, so 2006 is reported before any value is
                            // applied.
                            if (this.cbDisplayColor.SelectedIndex == -1)
                            {
                                SendErrorCode(2006);
                                Mouse.OverrideCursor = currentCursor;
                                return;
                            }
                            // Loaded fields are painted in the edit colour and marked as edited in
                            // the main window, the same way a user's typing marks them.
                            this.lblColorSpace.Foreground = MainWindow.MainInstance.GetEditColor();
                            MainWindow.MainInstance.MarkingEditPoint(
                        this.Name, lblColorSpace.Content.ToString(), true);
                        }

                        // ID
                        csv.SetData<string>(count++, direction, out objValue);
                        // Each value is applied only if its box is enabled. The row is still read,
                        // so the reads that follow stay aligned.
                        if (this.txtId.IsEnabled)
                        {
                            this.txtId.Text = Convert.ToString(objValue) ?? string.Empty;
                            this.lblId.Foreground = MainWindow.MainInstance.GetEditColor();
                            this.txtId.Foreground = MainWindow.MainInstance.GetEditColor();
                            MainWindow.MainInstance.MarkingEditPoint(
                               this.Name, lblId.Content.ToString(), true);
                        }

                        // The file stores dots, which are replaced with the display separator, so
                        // 1.5 becomes 1,5 when the separator is a comma.
                        string decSep = MainWindow.MainInstance.NumberDecimalSep;
                        // Lv
                        csv.SetData<string>(count, direction++, out objValue);
                        if (this.txtLv.IsEnabled)
                        {
                            this.txtLv.Text = Convert.ToString(objValue.ToString().Replace(".", decSep)) ?? string.Empty;
                            this.lblLv.Foreground = MainWindow.MainInstance.GetEditColor();
                            this.txtLv.Foreground = MainWindow.MainInstance.GetEditColor();
                            MainWindow.MainInstance.MarkingEditPoint(
                               this.Name, lblLv.Content.ToString(), true);
                        }

                        if (MainWindow.MainInstance.GetProductName().Contains("CS"))
                        {
                            // x
                            csv.SetData<string>(count, direction++, out objValue);
                            if (this.txtX.IsEnabled)
                            {
                                this.txtX.Text = Convert.ToString(objValue.ToString().Replace(".", decSep)) ?? string.Empty;
                                this.lblX.Foreground = MainWindow.MainInstance.GetEditColor();
                                this.txtX.Foreground = MainWindow.MainInstance.GetEditColor();
                                MainWindow.MainInstance.MarkingEditPoint(
                                   this.Name, lblX.Content.ToString(), true);
                            }
                            // y
                            csv.SetData<string>(count, direction, out objValue);
                            if (this.txtY.IsEnabled)
                            {
                                this.txtY.Text = Convert.ToString(objValue.ToString().Replace(".", decSep)) ?? string.Empty;
                                this.lblY.Foreground = MainWindow.MainInstance.GetEditColor();
                                this.txtY.Foreground = MainWindow.MainInstance.GetEditColor();
                                MainWindow.MainInstance.MarkingEditPoint(
                                   this.Name, lblY.Content.ToString(), true);
                            }
                        }
                        // Loaded values are range-checked and the buttons recomputed, so
                        // out-of-range values from the file are painted as errors straight away.
                        SetErrorColorToInputValueTextBox();
                        SettingButtonStatus();
                    }
                    else
                    {
                        SendErrorCode(2007);
                    }
                }
                else if (result == FileResult.Ng)
                {
                    SendErrorCode(2007);
                }
            }
            catch (Exception)
            {
                // Any exception, such as a failed cast of the colour-space cell, reports 2007.
                SendErrorCode(2007);
            }
            Mouse.OverrideCursor = currentCursor;
        }
        /// <summary>
        /// メインメニューにエラーコードの情報を送る
        /// </summary>
        /// <param name="code"></param>
        private void SendErrorCode(int code)
        {
            // Every error report from this view passes through the main window's IsError, with
            // this view as the sender.
            MainWindow.MainInstance.IsError(this, code);
        }

        #region measure_data じるど
        /// <summary>
        /// 「測定」ボタンクリック
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void MeasBtn_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // When the main window reports IsProcess the click is ignored, and SetProcess is
                // called before measuring starts.
                if (MainWindow.MainInstance.IsProcess())
                {
                    return;
                }
                MainWindow.MainInstance.SetProcess();
                // array accumulates the three components over MeasurementCount measurements, and
                // they are averaged afterwards.
                Double[] array = new Double[3] { 0, 0, 0 };
                ReturnMessage data = new ReturnMessage();

                // プログレースバー表示
                Mouse.OverrideCursor = Cursors.Wait;

                // 設定値関連UIの操作禁止
                ButtonEnabled(false);
                // All six buttons were disabled just above. SettingButtonStatus at the end decides
                // their final state.
                int ch = this.GetSelectedCh();
                ColorMode colorSpace = this.GetColorSpaceNumber();
                var sendCmd = new ViewModel.SendMainCmd(MainWindow.MainInstance.PeaksApi, MainWindow.MainInstance);
                // Each pass measures once and adds the three values. The loop stops early when a
                // measurement returns any code other than KmSuccess, 140, 50 or 45, or when
                // CalcColorSpace returns a non-zero code.
                for (int i = 0; i < Settings.Default.MeasurementCount; i++)
                {
                    Dictionary<int, MeasurementData> measdic;
                    data = sendCmd.MeasurementExecution(out measdic);
                    
                    if (data.errorCode != ErrorDefine.KmSuccess &&
                        data.errorCode != 140 &&
                        data.errorCode != 50 &&
                        data.errorCode != 45)
                    {
                        break;
                    }
                    double value1;
                        double value2;
                        double value3;
                    string id;
                    // This overload reads the values from measdic, keyed by the integer value of
                    // colorSpace. Its result replaces data, so after an accepted measurement the
                    // code checked below is CalcColorSpace's.
                    data = sendCmd.CalcColorSpace(colorSpace, measdic, out id, out value1, out value2, out value3);
                    if (data.errorCode != 0)
                    {
                        break;
                    }
                    array[0] += value1;
                    array[1] += value2;
                    array[2] += value3;
                }
                if (data.errorCode == 0)
                {
                    // Each sum is divided by MeasurementCount. For example, three readings of Lv
                    // 10, 11 and 12 sum to 33 and display as 11.
                    array[0] = array[0] / Settings.Default.MeasurementCount;
                    array[1] = array[1] / Settings.Default.MeasurementCount;
                    array[2] = array[2] / Settings.Default.MeasurementCount;
                        // The averages are shown first, then compared with the stored standard to
                        // colour the labels, and then range-checked.
                        this.DisplayMeasureData(ch, array[0], array[1], array[2]);
                        this.SetEditMeasureDataLabelColor();
                        // 不正な値のある項目を赤色にする。
                        SetErrorColorToInputValueTextBox();

                }
                else if (data.errorCode == 10)
                {
                    // Code 10 takes the CutoffBody path, the same way as in DisplayInputData.
                    MainWindow.MainInstance.CutoffBody();
                    SetControlWhenCutting();
                }
                else
                {
                    // Other errors re-enable Measure and Transfer when a channel is selected, then
                    // report the code.
                    IsEnableButton(true);
                    MainWindow.MainInstance.IsError(this, data.errorCode);
                }
                // 最終的なボタンの状態はここで。
                SettingButtonStatus();
            }
            catch (Exception)
            {
            }
            // The cursor is cleared even after a swallowed exception. The early IsProcess return
            // leaves it unchanged.
            Mouse.OverrideCursor = null;
        }
        /// <summary>
        /// 測定値と標準値を比較して、ラベルの文字色の設定
        /// </summary>
        private void SetEditMeasureDataLabelColor()
        {
            // 標準値を再取得
            coefArray = MainWindow.MainInstance.GetTargetData();
            // The cache is reloaded from the main window first, so the comparison uses its current
            // target data, not values edited on this screen.
            int ch = this.GetSelectedCh();
            // 表色系を取得
            ColorMode colorMode = this.GetColorSpaceNumber();
            double lv;
            double x;
            double y;
            // Stored values are formatted with DisplayMeasurementValue, the same formatting the
            // boxes receive, so an unchanged value compares equal as text.
            this.GetColorSpaceValue(colorMode, ch, out lv, out x, out y);

            TextBox txt = new TextBox();
            String strLv = DisplayMeasurementValue(lv);
            String strX = DisplayMeasurementValue(x);
            String strY = DisplayMeasurementValue(y);

            // Equal text restores the normal colour and clears the edit mark, and different text
            // shows the edit colour and sets the mark. Lv, x and y are each judged on their own.
            if (strLv.Equals(txtLv.Text))
            {
                lblLv.Foreground = MainWindow.MainInstance.GetNormalColor();
                txtLv.Foreground = MainWindow.MainInstance.GetNormalColor();
                MainWindow.MainInstance.MarkingEditPoint(
                   this.Name, lblLv.Content.ToString(), false);
            }
            else
            {
                lblLv.Foreground = MainWindow.MainInstance.GetEditColor();
                txtLv.Foreground = MainWindow.MainInstance.GetEditColor();
                MainWindow.MainInstance.MarkingEditPoint(
                   this.Name, lblLv.Content.ToString(), true);
            }
            if (strX.Equals(txtX.Text))
            {
                lblX.Foreground = MainWindow.MainInstance.GetNormalColor();
                txtX.Foreground = MainWindow.MainInstance.GetNormalColor();
                MainWindow.MainInstance.MarkingEditPoint(
                   this.Name, lblX.Content.ToString(), false);
            }
            else
            {
                lblX.Foreground = MainWindow.MainInstance.GetEditColor();
                txtX.Foreground = MainWindow.MainInstance.GetEditColor();
                MainWindow.MainInstance.MarkingEditPoint(
                   this.Name, lblX.Content.ToString(), true);
            }
            if (strY.Equals(txtY.Text))
            {
                lblY.Foreground = MainWindow.MainInstance.GetNormalColor();
                txtY.Foreground = MainWindow.MainInstance.GetNormalColor();
                MainWindow.MainInstance.MarkingEditPoint(
                   this.Name, lblY.Content.ToString(), false);
            }
            else
            {
                lblY.Foreground = MainWindow.MainInstance.GetEditColor();
                txtY.Foreground = MainWindow.MainInstance.GetEditColor();
                MainWindow.MainInstance.MarkingEditPoint(
                   this.Name, lblY.Content.ToString(), true);
            }
        }
        /// <summary>
        /// 表色系に合わせて、Lv、X、Yを取得する
        /// </summary>
        /// <param name="colorSpace">material_mode_t</param>
        /// <param name="id">ID</param>
        /// <param name="data1">Lv or Lv</param>
        /// <param name="data2">X or ud or Tcp or Dw or ColorimetricX or x</param>
        /// <param name="data3">Y or vd or Duv or Pe or ColorimetricY or y</param>
        private ReturnMessage CalcColorSpace(ColorMode colorSpace, out string id, 
            out double data1, out double data2, out double data3)
        {
            // Reads the latest data from the API object, cast to LightColorMISDK, into a fresh
            // object of the chosen mode. Outputs stay 0 and id stays empty unless the read returns
            // 0.
            ReturnMessage retMsg = new ReturnMessage();
            data1 = 0;
            data2 = 0;
            data3 = 0;
            id = string.Empty;
            try
            {
                LuminanceUnit judgeUnit = MainWindow.MainInstance == null
                                              ? LuminanceUnit.cdm2
                                              : MainWindow.MainInstance.GetInfoData().Unit;

                switch (colorSpace)
                {
                    case Dradevio.ColorMode.Lv:
                        var lv1 = new Lv(judgeUnit, (double)0);

                            retMsg = ((LightColorMISDK)MainWindow.MainInstance.PeaksApi).ReadLatestData(lv1,0);

                            if (retMsg.errorCode == 0)
                            {
                                data1 = lv1.lv;
                                // Lv mode has only one component, so data2 and data3 are 0.
                                data2 = 0;
                                data3 = 0;
                            id = lv1.Id;
                        }
                        break;
                    case Dradevio.ColorMode.Lvxy:
                        var lv2 = new Lvxy(judgeUnit, (double)0, (double)0, (double)0);
                        retMsg = ((LightColorMISDK)MainWindow.MainInstance.PeaksApi).ReadLatestData(lv2, 0);
                        {
                            if (retMsg.errorCode == 0)
                            {
                                data1 = lv2.Lv;
                                data2 = lv2.x;
                                data3 = lv2.y;
                                id = lv2.Id;
                            }
                        }
                        break;
                    case Dradevio.ColorMode.Lvudvd:
                        var lv3 = new Lvudvd(judgeUnit, (double)0, (double)0, (double)0);
                        retMsg = ((LightColorMISDK)MainWindow.MainInstance.PeaksApi).ReadLatestData(lv3, 0);                        if (retMsg.errorCode == 0)
                        {
                            data1 = lv3.Lv;
                            data2 = lv3.ud;
                            data3 = lv3.vd;
                            id = lv3.Id;
                        }
                        break;
                    case Dradevio.ColorMode.LvTcpDuv:
                        var lv4 = new LvTcpDuv(judgeUnit, (double)0, (double)0, (double)0);
                        retMsg = ((LightColorMISDK)MainWindow.MainInstance.PeaksApi).ReadLatestData(lv4, 0);
                        if (retMsg.errorCode == 0)
                        {
                            data1 = lv4.Lv;
                            data2 = lv4.Tcp;
                            data3 = lv4.duv;
                            id = lv4.Id;
                        }
                        break;
                    case Dradevio.ColorMode.XYZ:
                        var lv5 = new Dradevio.XYZ((double)0, (double)0, (double)0);
                        retMsg = ((LightColorMISDK)MainWindow.MainInstance.PeaksApi).ReadLatestData(lv5, 0);
                        if (retMsg.errorCode == 0)
                        {
                            // XYZ fills data1, data2 and data3 with X, Y and Z.
                            data1 = lv5.X;
                            data2 = lv5.Y;
                            data3 = lv5.Z;
                            id = lv5.Id;
                        }
                        break;
                    case Dradevio.ColorMode.LvDwPe:
                        var lv6 = new LvDwPe(judgeUnit, (double)0, (double)0, (double)0);
                        retMsg = ((LightColorMISDK)MainWindow.MainInstance.PeaksApi).ReadLatestData(lv6, 0);
                        if (retMsg.errorCode == 0)
                        {
                            data1 = lv6.Lv;
                            data2 = lv6.Dw;
                            data3 = lv6.Pe;
                            id = lv6.Id;
                        }
                        break;
                }
            }
            catch (Exception)
            {
            }
            return retMsg;
        }
        /// <summary>
        /// 表色系に合わせて、Lv、X、Yを取得する
        /// </summary>
        /// <param name="colorSpace">material_mode_t</param>
        /// <param name="measDic">取得するid</param>
        /// <param name="data1">Lv or Lv</param>
        /// <param name="data2">X or ud or Tcp or Dw or ColorimetricX or x</param>
        /// <param name="data3">Y or vd or Duv or Pe or ColorimetricY or y</param>
        private ReturnMessage CalcColorSpace(ColorMode colorSpace, Dictionary<int, MeasurementData> measDic, out string id,
            out double data1, out double data2, out double data3)
        {
            // This overload never sets an error itself, so retMsg keeps its default even when
            // measDic lacks the mode. In that case all outputs stay 0 and id stays empty.
            ReturnMessage retMsg = new ReturnMessage();
            data1 = 0;
            data2 = 0;
            data3 = 0;
            id = string.Empty;
            try
            {
                LuminanceUnit judgeUnit = MainWindow.MainInstance == null
                                              ? LuminanceUnit.cdm2
                                              : MainWindow.MainInstance.GetInfoData().Unit;

                switch (colorSpace)
                {
                    case Dradevio.ColorMode.Lv:
                        // Keys are the integer values of ColorMode. The entry is cast to the
                        // concrete type, and a mismatched type throws and is swallowed.
                        if (measDic.ContainsKey((int)Dradevio.ColorMode.Lv))
                        {
                            Lv param = (Lv)measDic[(int)Dradevio.ColorMode.Lv];
                            data1 = param.lv;
                            data2 = 0;
                            data3 = 0;
                            id = param.Id;
                        }
                        break;
                    case Dradevio.ColorMode.Lvxy:
                        if (measDic.ContainsKey((int)Dradevio.ColorMode.Lvxy))
                        {
                            Lvxy param = (Lvxy)measDic[(int)Dradevio.ColorMode.Lvxy];
                            data1 = param.Lv;
                            data2 = param.x;
                            data3 = param.y;
                            id = param.Id;
                        }
                        break;
                    case Dradevio.ColorMode.Lvudvd:
                        if (measDic.ContainsKey((int)Dradevio.ColorMode.Lvudvd))
                        {
                            Lvudvd param = (Lvudvd)measDic[(int)Dradevio.ColorMode.Lvudvd];
                            data1 = param.Lv;
                            data2 = param.ud;
                            data3 = param.vd;
                            id = param.Id;
                        }
                        break;
                    case Dradevio.ColorMode.LvTcpDuv:
                        if (measDic.ContainsKey((int)Dradevio.ColorMode.LvTcpDuv))
                        {
                            LvTcpDuv param = (LvTcpDuv)measDic[(int)Dradevio.ColorMode.LvTcpDuv];
                            data1 = param.Lv;
                            data2 = param.Tcp;
                            data3 = param.duv;
                            id = param.Id;
                        }
                        break;
                    case Dradevio.ColorMode.XYZ:
                        if (measDic.ContainsKey((int)Dradevio.ColorMode.XYZ))
                        {
                            Dradevio.XYZ param = (Dradevio.XYZ)measDic[(int)Dradevio.ColorMode.XYZ];
                            data1 =param.X;
                            data2 = param.Y;
                            data3 = param.Z;
                            id = param.Id;
                        }
                        break;
                    case Dradevio.ColorMode.LvDwPe:
                        if (measDic.ContainsKey((int)Dradevio.ColorMode.LvDwPe))
                        {
                            LvDwPe param = (LvDwPe)measDic[(int)Dradevio.ColorMode.LvDwPe];
                            data1 = param.Lv;
                            data2 = param.Dw;
                            data3 = param.Pe;
                            id = param.Id;

                        }
                        break;
                }
            }
            catch (Exception)
            {
            }
            return retMsg;
        }
        /// <summary>
        /// 測定したLv,x,yをテキストボックスに表示
        /// </summary>
        /// <param name="ch">チャンネル</param>
        /// <param name="data1">Lv or Lv</param>
        /// <param name="data2">X or ud or Tcp or Dw or ColorimetricX or x</param>
        /// <param name="data3">Y or vd or Duv or Pe or ColorimetricY or y</param>
        private void DisplayMeasureData(int ch, double data1, double data2, double data3)
        {
            // Each value is cut to the input length by DisplayMeasurementValue, so a reading at
            // float.MinValue or float.MaxValue shows as an empty box.
            String tmpStr = DisplayMeasurementValue(data1);
            this.txtLv.Text = tmpStr;
            tmpStr = DisplayMeasurementValue(data2);
            this.txtX.Text = tmpStr;
            tmpStr = DisplayMeasurementValue(data3);
            this.txtY.Text = tmpStr;
        }
        #endregion
        /// <summary>
        /// 「測見読込み」ボタンクリック
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void LoadMeasBtn_Click(object sender, RoutedEventArgs e)
        {
            if (MainWindow.MainInstance.IsProcess())
            {
                return;
            }
            MainWindow.MainInstance.SetProcess();
            StringBuilder strBuilder = new StringBuilder(1024);
            System.Diagnostics.Stopwatch stopWatch = new System.Diagnostics.Stopwatch();
            stopWatch.Reset();
            stopWatch.Start();
            strBuilder.Clear();
            strBuilder.Append("読込み開始*****************: ");
            strBuilder.Append(stopWatch.Elapsed.ToString());
            // SampleReadSelect is set before GetSampleDataList(true) is called. A return of 10
            // takes the CutoffBody path and leaves without showing the dialog.
            MainWindow.MainInstance.SampleReadSelect = true;
            int retCode = MainWindow.MainInstance.GetSampleDataList(true);
            if (retCode == 10)
            {
                MainWindow.MainInstance.CutoffBody();
                SetControlWhenCutting();
                return;
            }
            stopWatch.Stop();
            strBuilder.Clear();
            strBuilder.Append("読込み終了*****************: ");
            strBuilder.Append(stopWatch.Elapsed.ToString());
            // The dialog opens only when JudgeReadData is false. It receives the sample list, the
            // current mode and the current Lv, x and y label texts.
            if (MainWindow.MainInstance.JudgeReadData == false)
            {
                List<MeasData> list = MainWindow.MainInstance.ReadSampleDataList;

                // 測定データ取得画面
                MainWindowViewModel viewModel = MainWindow.MainInstance.GetMainWindowViewModel();
                String strLv = lblLv.Content.ToString();
                String strX = lblX.Content.ToString();
                String strY = lblY.Content.ToString();
                ColorMode mode = this.GetColorSpaceNumber();
                SampleDataView sampleData = new SampleDataView(this, viewModel);
                sampleData.SetSampleDataList(list, mode, strLv, strX, strY);
                bool? result = sampleData.ShowDialog();
                if (result == true)
                {
                    // Only a true dialog result copies values. DataX, DataY and DataZ go to the
                    // Lv, x and y boxes with leading spaces trimmed, and the dashed string becomes
                    // an empty box.
                    if (sampleData.DataX.TrimStart() != "-----")
                    {
                        txtLv.Text = sampleData.DataX.TrimStart();
                    }
                    else
                    {
                        txtLv.Text = string.Empty;
                    }
                    if (sampleData.DataY.TrimStart() != "-----")
                    {
                        txtX.Text = sampleData.DataY.TrimStart();
                    }
                    else
                    {
                        txtX.Text = string.Empty;
                    }
                    if (sampleData.DataZ.TrimStart() != "-----")
                    {
                        txtY.Text = sampleData.DataZ.TrimStart();
                    }
                    else
                    {
                        txtY.Text = string.Empty;
                    }
                    this.SetEditMeasureDataLabelColor();
                    // 不正な値のある項目を赤色にする。
                    SetErrorColorToInputValueTextBox();
                    SettingButtonStatus();
                }
                // SetButtonEffectiveInvalidity(true) runs whether the dialog was accepted or
                // cancelled.
                MainWindow.MainInstance.SetButtonEffectiveInvalidity(true);
            }
        }
        /// <summary>
        /// チャンネルに合わせて各テキストボックスの有効/無効を設定する
        /// </summary>
        private void SetEnableTextBox()
        {
            if (MainWindow.MainInstance!=null)
            {
                string productName = MainWindow.MainInstance.GetProductName();
                // The colour combo and both measure buttons start disabled. Only the branches
                // below that enable them leave them on.
                cbDisplayColor.IsEnabled = false;
                btnMeas.IsEnabled = false;
                btnLoadMeas.IsEnabled = false;
                // LS products with a selected channel can edit the ID and Lv only, and x and y
                // stay read-only.
                if (productName.Contains("LS") && cboCh.SelectedIndex != -1)
                {
                    txtId.IsReadOnly = false;
                    txtLv.IsReadOnly = false;
                    txtX.IsReadOnly = true;
                    txtY.IsReadOnly = true;
                    cbDisplayColor.IsEnabled = true;
                    btnMeas.IsEnabled = true;
                    btnLoadMeas.IsEnabled = true;
                }
                else if (productName.Equals("-------"))
                {
                    // For the dashed product name only the colour combo can be enabled. Read-only
                    // states are left unchanged, and Measure and Transfer follow
                    // IsEnableButton(false).
                    if (cboCh.SelectedIndex != -1)
                    {
                        cbDisplayColor.IsEnabled = true;
                    }
                    IsEnableButton(false);
                }
                else if (cboCh.SelectedIndex != -1)
                {
                    // Other products with a selected channel can edit all four boxes.
                    txtId.IsReadOnly = false;
                    txtLv.IsReadOnly = false;
                    txtX.IsReadOnly = false;
                    txtY.IsReadOnly = false;
                    cbDisplayColor.IsEnabled = true;
                    btnMeas.IsEnabled = true;
                    btnLoadMeas.IsEnabled = true;
                }
                else
                {
                    // With no channel, every box is read-only and the combo and measure buttons
                    // are disabled.
                    txtId.IsReadOnly = true;
                    txtLv.IsReadOnly = true;
                    txtX.IsReadOnly = true;
                    txtY.IsReadOnly = true;
                    cbDisplayColor.IsEnabled = false;
                    btnMeas.IsEnabled = false;
                    btnLoadMeas.IsEnabled = false;
                }
                // ChangeReadOnlyColor paints the read-only background only when no channel is
                // selected.
                ChangeReadOnlyColor();
            }
        }

        /// <summary>
        /// チャンネル状態に対応したち標準値転送ボタン、標準値読込みボタン、標準値書き込みボタン
        /// の有効/無効を設定する
        /// </summary>
        private void IsEnableButton(bool flg)
        {
            // With a channel, Measure and Transfer follow flg and load-measurement is left as it
            // is. Without one, all three are disabled whatever flg is.
            if (0 <= cboCh.SelectedIndex)
            {
                btnMeas.IsEnabled = flg;
                btnOkforTarget.IsEnabled = flg;
            }
            else
            {
                btnMeas.IsEnabled = false;
                btnOkforTarget.IsEnabled = false;
                btnLoadMeas.IsEnabled = false;
            }
        }
        /// <summary>
        /// Lvの表示を設定する
        /// </summary>
        public void SetLabelLvContent()
        {
            // The label is left unchanged in XYZ mode. Otherwise cdm2 gives the cd/m² label, and
            // any other unit gives a label chosen by whether DispLanguage is 1.
            if (cbDisplayColor.SelectedIndex != (int)ColorMode.XYZ)
            {
                if (MainWindow.MainInstance.GetInfoData().Unit == LuminanceUnit.cdm2)
                {
                    lblLv.Content = "Lv[cd/m²]:";
                }
                else
                {
                    if (MainWindow.MainInstance.DispLanguage == 1)
                    {
                        lblLv.Content = "Lv[----]:";
                    }
                    else
                    {
                        lblLv.Content = "Lv[fL]:";
                    }
                }
            }
        }
        /// <summary>
        /// 表示表色系を変更されたとき、表色系に合わせてラベルを設定する
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void DisplayColorCombo_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            try
            {
                // lblX、lblYの表示を設定
                ComboValue<String> colorSpaceData = (ComboValue<String>)this.cbDisplayColor.SelectedItem;
                // SetEnableTextBox runs first, so editability follows the new mode even when the
                // relabelling below is skipped.
                SetEnableTextBox();
                if (colorSpaceData != null)
                {
                    String colorSpaceStr = colorSpaceData.ComboData;
                    if (colorSpaceStr != null)
                    {
                        List<String> list = new List<String>();
                        ScreenLib screenLib = new ScreenLib();
                        // ScreenLib.SplitWord splits the combo text into parts. Relabelling needs
                        // exactly three parts and a selected channel, so a text split into Lv, Tcp
                        // and duv would label the x box Tcp[K]:.
                        screenLib.SplitWord(colorSpaceStr, ref list);

                        if (list.Count == 3 && this.cboCh.SelectedIndex != -1)
                        {
                                // Changing the mode empties the three value boxes and resets their
                                // colours, so values of the previous mode are not kept.
                                this.ClearTextBox();
                                ClearTextBoxStatus();
                                this.ClearLabelColor();

                                // A first part of Lv uses SetLabelLvContent to get the unit-aware
                                // label. Any other first part, for example X, becomes X:.
                                if (list[0] == "Lv")
                                {
                                    this.SetLabelLvContent();
                                }
                                else
                                {
                                    this.lblLv.Content = list[0] + ":";
                                }
                                // Units are appended only for Tcp in kelvin, λd in nanometres and
                                // Pe in percent.
                                if (list[1] == "Tcp")
                                {
                                    this.lblX.Content = list[1] + "[K]:";
                                }
                                else if (list[1] == "λd")
                                {
                                    this.lblX.Content = list[1] + "[nm]:";
                                }
                                else
                                {
                                    this.lblX.Content = list[1] + ":";
                                }
                                if (list[2] == "Pe")
                                {
                                    this.lblY.Content = list[2] + "[%]:";
                                }
                                else
                                {
                                    this.lblY.Content = list[2] + ":";
                                }
                                int ch = this.GetSelectedCh();
                                int selectedColor = this.cbDisplayColor.SelectedIndex;
                                ColorMode currentMode = coefArray[ch].ColorModeId;

                                MainWindow.MainInstance.IsProductTypeLs();
                                // The colour-space label is painted in the edit colour and marked
                                // as edited in the main window.
                                lblColorSpace.Foreground = MainWindow.MainInstance.GetEditColor();
                                    MainWindow.MainInstance.MarkingEditPoint(
                                       this.Name, lblColorSpace.Content.ToString(), true);

                                this.SettingButtonStatus();
                        }
                        else
                        {
                            // Otherwise the default Lv, x and y labels are restored and the boxes
                            // are not cleared.
                            this.SetLabelLvContent();
                            this.lblX.Content = "x:";
                            this.lblY.Content = "y:";
                        }
                    }
                }
            }
            catch (Exception)
            {
            }
        }
        /// <summary>
        /// チャンネルコンボボックスで選択しているチャンネルを取得する
        /// </summary>
        private int GetSelectedCh()
        {
            // Removes every T from the combo item's text and parses the rest, so T3 gives 3. No
            // selection, non-numeric text, or a number outside the Int16 range gives 0.
            int retCode = 0;
            try
            {
                if (this.cboCh.SelectedItem != null)
                {
                    ComboValue<String> chNumber = (ComboValue<String>)this.cboCh.SelectedItem;
                    string target = chNumber.ComboData.Replace("T", string.Empty);
                    retCode = Convert.ToInt16(target);
                }
            }
            catch (Exception)
            {
            }
            return retCode;
        }
        #region キー入力に関する処理
        /// <summary>
        /// Lv入力欄でのキー押下時処理(入力桁数を制御)
        /// </summary>
        /// <param name="sender">テキストボックス</param>
        /// <param name="e">キーボードで押されたキー情報</param>
        private void LvTxt_KeyDown(object sender, KeyEventArgs e)
        {
            ScreenLib judge = new ScreenLib();
            // ScreenLib.CheckedInputData limits input to MaxInputLength characters. The Lv, x and
            // y handlers make the same call.
            judge.CheckedInputData(sender, e, Properties.Settings.Default.MaxInputLength,true, null);
        }
        /// <summary>
        /// x入力欄でのキー押下時処理(入力桁数を制御)
        /// </summary>
        /// <param name="sender">テキストボックス</param>
        /// <param name="e">キーボードで押されたキー情報</param>
        private void XTxt_KeyDown(object sender, KeyEventArgs e)
        {
            ScreenLib judge = new ScreenLib();
            judge.CheckedInputData(sender, e, Properties.Settings.Default.MaxInputLength,true, null);
        }
            /// <summary>
        /// y入力欄でのキー押下時処理(入力桁数を制御)
        /// </summary>
        /// <param name="sender">テキストボックス</param>
        /// <param name="e">キーボードで押されたキー情報</param>
        private void YTxt_KeyDown(object sender, KeyEventArgs e)
        {
            ScreenLib judge = new ScreenLib();
            judge.CheckedInputData(sender, e, Properties.Settings.Default.MaxInputLength,true, null);
        }
        /// <summary>
        /// ID入力欄でのキー押下時処理(入力桁数を制限)
        /// </summary>
        /// <param name="sender">テキストボックス</param>
        /// <param name="e">キーボードで押されたキー情報</param>
        private void IdTxt_KeyDown(object sender, KeyEventArgs e)
        {
            string text = ((TextBox)sender).Text;
            // Any key is blocked once the text reaches IdMaxCount characters and nothing is
            // selected, so typing over a selection still works. KeyDown runs before the key
            // changes the text.
            if ((Settings.Default.IdMaxCount == text.Length) && (((TextBox)sender).SelectedText.Equals(string.Empty)))
            {
                e.Handled = true;
                
            }
        }
        /// <summary>
        /// チャンネル切り替え時
        /// </summary>
        /// <param name="sender">コンボボックス</param>
        /// <param name="e">変化状態を取得クラス</param>
        private void ChCombo_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (MainWindow.MainInstance != null)
            {
                // Editability is recomputed for the new channel before its values are loaded.
                SetEnableTextBox();
                // 標準値が読み込まれていて、かつ、チャンネルが　[-----]　でない場合
                if (this.cboCh.SelectedIndex != -1 && MainWindow.MainInstance.IsConnectOk())
                {
                    // With a channel selected and the connection OK, the channel's values are
                    // shown, edit colours are cleared and the values are range-checked. The check
                    // runs last so its error backgrounds paint over the cleared ones.
                    SetDisplayValue();
                    // LvタイトルとLvの値の表示色を初期値に戻す。
                    this.ClearLabelColor();
                    this.ClearTextBoxStatus();
                    // 不正な値のある項目を赤色にする。
                    SetErrorColorToInputValueTextBox();
                }
                else
                {
                    // With no channel or no connection, colours are cleared and values are taken
                    // from the info data's TargetValueCh instead of the combo.
                    ClearLabelColor();
                    ClearTextBoxStatus();
                    this.IncludingReadingOfData();
                }
                // 最終的なボタンの状態はここで。
                SettingButtonStatus();
            }
        }

        private void IdTxt_LostFocus(object sender, RoutedEventArgs e)
        {
        }


        /// <summary>
        /// テキストボックス未入力の場合修正する
        /// </summary>
        /// <param name="txt">テキストボックスの情報</param>
        private void CheckInputError(TextBox txt, bool flg = false)
        {
            // With flg, the buttons are enabled only when none of the four boxes has the error
            // background. Without it, only txt is checked. Transfer and Write always end up in the
            // same state.
            bool inputError = true;
            if (flg)
            {
                if ((this.txtId.Background != MainWindow.MainInstance.GetErrorColor()) &&
                    (this.txtLv.Background != MainWindow.MainInstance.GetErrorColor()) &&
                    (this.txtX.Background != MainWindow.MainInstance.GetErrorColor()) &&
                    (this.txtY.Background != MainWindow.MainInstance.GetErrorColor()))
                {
                    inputError = false;
                }
            }
            else
            {
                if (txt.Background != MainWindow.MainInstance.GetErrorColor())
                {
                    inputError = false;
                }
            }

            if (inputError)
            {
                this.btnOkforTarget.IsEnabled = false;
                this.btnWriteFile.IsEnabled = false;
            }
            else
            {
                this.btnOkforTarget.IsEnabled = true;
                this.btnWriteFile.IsEnabled = true;
            }
        }
        /// <summary>
        /// 表示単位に変換した値を取得する
        /// </summary>
        /// <param name="data1">Lv値</param>
        /// <param name="data2">X or ud or Tcp or Dw or ColorimetricX or x値</param>
        /// <param name="data3">Y or vd or Duv or Pe or ColorimetricY or y値</param>
        private void GetLvxyData(out double data1, out double data2, out double data3)
        {
            data1 = 0;
            data2 = 0;
            data3 = 0;
            // Uses the info data's colour mode and TargetValueCh, not the combos, so it returns
            // the cached standard of the main window's current target channel.
            MeasureSettingInfo info = MainWindow.MainInstance.GetInfoData();
            ColorMode colorSpace = info.ColorMode;
            int ch = info.TargetValueCh;
            double lv;
            double x;
            double y;
            this.GetColorSpaceValue(colorSpace, ch, out lv, out x, out y);
            data1 = lv;
            data2 = x;
            data3 = y;
        }
        /// <summary>
        /// 数値変換した値を取得する
        /// </summary>
        /// <param name="colorSpace">表色系の種類</param>
        /// <param name="value">数値</param>
        /// <returns>表示に合わせて数値変換した値</returns>
        private string GetConvertInputData(int colorSpace, double value)
        {
            var retStr = string.Empty;
            if (MainWindow.MainInstance != null)
            {
                // Formats value for the current product with DisplayItems, in Absolute style with
                // normal zero suppression. Without a main window the result is empty.
                var item = new DisplayItems(MainWindow.MainInstance.GetProductName());
                var displayStyle = DisplayStyle.Absolute;
                retStr = item.ConvertDisplayValueString(value, colorSpace,
                                                                 displayStyle,
                                                                 ZeroSuppress.ValstrNormal, true);
            }
            return retStr;
        }
        #endregion
        #region フォーカス制御
        /// <summary>
        /// フォーカスが来たとき文字列を選択する
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void IdTxt_GotFocus(object sender, RoutedEventArgs e)
        {
            // Selecting all the text on focus lets a typed value replace the old one. The Lv, x
            // and y handlers below do the same.
            this.txtId.SelectAll();
        }
        /// <summary>
        /// フォーカスが来たとき文字列を選択する
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void LvTxt_GotFocus(object sender, RoutedEventArgs e)
        {
            this.txtLv.SelectAll();
        }
        /// <summary>
        /// フォーカスが来たとき文字列を選択する
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void XTxt_GotFocus(object sender, RoutedEventArgs e)
        {
            this.txtX.SelectAll();
        }
        /// <summary>
        /// フォーカスが来たとき文字列を選択する
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void YTxt_GotFocus(object sender, RoutedEventArgs e)
        {
            this.txtY.SelectAll();
        }
        #endregion
        /// <summary>
        /// 「取消し」ボタンクリック
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CancelforTargetBtn_Click(object sender, RoutedEventArgs e)
        {
            if (MainWindow.MainInstance.IsProcess())
            {
                return;
            }
            MainWindow.MainInstance.SetProcess();
            // Cancel acts only when the main window reports this tab as edited. It reloads the
            // channel's cached values, then resets colours, editability, buttons and range checks
            // in that order.
            if (MainWindow.MainInstance.IsTabEdited(this.Name))
            {
                this.SetDisplayValue();
                // Lvタイトルを黒に戻す
                this.ClearLabelColor();
                // 各テキストボックスの背景色を白に戻す
                this.ClearTextBoxStatus();

                // 各テキストボックスの有効/無効を設定
                SetEnableTextBox();
                // 転送、読込み、書き込みの有効/無効を設定
                SettingButtonStatus();

                // 不正な値のある項目を赤色にする。
                SetErrorColorToInputValueTextBox();
            }
        }
        /// <summary>
        /// 標準値情報の読み込み
        /// </summary>
        private void IncludingReadingOfData()
        {
            try
            {
                MeasureSettingInfo info = MainWindow.MainInstance.GetInfoData();
                // The channel comes from the info data, not the combo. An index outside coefArray
                // or a missing entry throws, and the exception is swallowed.
                int ch = info.TargetValueCh;
                ColorMode colorMode = this.coefArray[ch].ColorModeId;
                SetTargetValue(ch, colorMode);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// 読込み時のcomboBoxの表示表色系を切替え
        /// </summary>
        /// <param name="mode">表色系種別番号</param>
        private void ChangeDisplayColorMode(ColorMode mode)
        {
            //材料特性取得
            string strProduct = MainWindow.MainInstance.GetProductName();
            // 製品名判定
            if (strProduct.Contains("LS"))
            {
                // LS products always show index 0. Other products use the mode's numeric value,
                // and FileLoadBtn_Click checks for -1 afterwards.
                this.cbDisplayColor.SelectedIndex = 0;
            }
            else
            {
                this.cbDisplayColor.SelectedIndex = (int)mode;
            }
        }
        /// <summary>
        /// 数値変換と最低文字数以下であれば、0を補填させる
        /// </summary>
        /// <param name="colorSpace">表色系</param>
        /// <param name="sender">テキストボックス情報</param>
        /// <returns></returns>
        private string GetConvertData(int colorSpace, object sender)
        {
            string retData = string.Empty;
            try
            {
                if (MainWindow.MainInstance != null)
                {
                    var item = new DisplayItems(MainWindow.MainInstance.GetProductName());
                    item.ChromaticityFigger = MainWindow.MainInstance.GetInfoData().NumberOfFigures;
                    var displayStyle = DisplayStyle.Absolute;
                    var text = ((TextBox)sender).Text;
                    var doubleData = Convert.ToDouble(text);
                    retData = item.ConvertDisplayValueString(doubleData, colorSpace,
                                                                displayStyle,
                                                                ZeroSuppress.ValstrNormal, true);
                }
            }
            catch (Exception)
            {
            }
            return retData;
        }
        /// <summary>
        /// 指定チャンネルにてリソースマネージャよりManagedのColorMode取得
        /// </summary>
        /// <param name="ch">チャンネル番号</param>
        /// <returns>表色系</returns>
        private ColorMode GetChannelColorMode(int ch)
        {
            // The result comes from the info data's ColorMode alone.
            MeasureSettingInfo infoMain = MainWindow.MainInstance.GetInfoData();
            ColorMode color = infoMain.ColorMode;
            return color;
        }
        /// <summary>
        /// ボタンの有効/無効を設定する
        /// </summary>
        /// <param name="flg">
        /// True:有効
        /// False:無効
        /// </param>
        private void ButtonEnabled(bool flg)
        {
            // Sets all six buttons to the same state. MeasBtn_Click uses it to lock the view while
            // it measures.
            this.btnMeas.IsEnabled = flg;
            this.btnFileLoad.IsEnabled = flg;
            this.btnWriteFile.IsEnabled = flg;
            this.btnOkforTarget.IsEnabled = flg;
            this.btnCancelforTarget.IsEnabled = flg;
            this.btnLoadMeas.IsEnabled = flg;
        }
        /// <summary>
        /// 表色系に合わせて、入力測定データがすべて未入力のときTrue
        /// </summary>
        /// <returns></returns>
        private bool IsMeasurementTextBoxEmpty()
        {
            bool retFlag = false;

            ColorMode colorSpace = GetColorSpaceNumber();
            // Lv mode checks only the Lv box.
            if (colorSpace == ColorMode.Lv)
            {
                if (txtLv.Text.Equals(string.Empty))
                {
                    retFlag = true;
                }
            }
            else
            {
                // Any one empty box counts as empty for non-Lv modes, despite "all" in the
                // summary above.
                if(txtLv.Text.Equals(string.Empty) ||
                   txtX.Text.Equals(string.Empty)  ||
                   txtY.Text.Equals(string.Empty))
                {
                    retFlag = true;
                }
            }

            return retFlag;
        }
        /// <summary>
        /// 言語モードにテキスト情報を更新する
        /// </summary>
        /// <param name="txt">テキストボックスの情報</param>
        /// <param name="sour">変換元情報</param>
        /// <param name="dist">変換先情報</param>
        /// <returns></returns>
        private TextBox ChangeLanguageData(TextBox txt, string sour, string dist)
        {
            // Every occurrence of sour is replaced, and text without it is left untouched. For
            // example, 1,5 with sour "," and dist "." becomes 1.5.
            if (0 <= txt.Text.IndexOf(sour))
            {
                txt.Text = txt.Text.Replace(sour, dist);
            }
            return txt;
        }
        /// <summary>
        /// 標準値の転送における、背景色情報を確認する
        /// </summary>
        /// <param name="name">テキストボックスの名前</param>
        private void SetSetButttonEnable(string name)
        {
            ScreenLib judge = new ScreenLib();
            List<TextBox> list = new List<TextBox>();
            // Collects this view's TextBoxes through ScreenLib and disables Transfer and Write as
            // soon as one has the error background. Otherwise both are enabled.
            judge.GetControls<TextBox>(this, "TextBox", ref list);
            foreach (var txt in list)
            {
                if (txt.Background == MainWindow.MainInstance.GetErrorColor())
                {
                    this.btnOkforTarget.IsEnabled = false;
                    this.btnWriteFile.IsEnabled = false;
                    return;
                }
            }
            this.btnOkforTarget.IsEnabled = true;
            this.btnWriteFile.IsEnabled = true;
        }

        
        /// <summary>
        /// ボタンの表示/非表示処理
        /// </summary>
        private void SettingButtonStatus()
        {
            //お知らせコネクトチェック
            if(MainWindow.MainInstance.IsConnectOk())
            {
                //コネクトOk
                SetControlWhenConnect();
            }
            else
            {
                //状態はcannotMoving
                //ボタンのできるできない、見えないを切り替える。
                SetControlWhenCutting();
            }
        }
        /// <summary>
        /// コントロールの設定
        /// </summary>
        /// <param name="sender">コントロールのオブジェクト</param>
        /// <param name="flg">
        /// True:接続状態 
        /// False:通信途絶状態
        /// </param>
        private void IsControlEnable(object sender, bool flg)
        {
            //状態はオープン
            if (flg)
            {
                //状態はオープン
                SetControlWhenConnect();
            }
            else
            {
                //状態はcannotMoving
                //ボタンのできるできない、見えないを切り替える。
                SetControlWhenCutting();
            }
        }
        /// <summary>
        /// コントロールの設定
        /// </summary>
        private void SetControlWhenCutting()
        {
            // While disconnected, file load and Cancel stay available, and Transfer and both
            // measure buttons are disabled. Write depends on the input state checked below.
            MainWindow.MainInstance.SetControlEnable(this.btnFileLoad);
            ScreenLib judge = new ScreenLib();
            // 入力状態を確認
            if (!judge.IsDataEdit(this))
            {
                // 入力データが欠損するか、不正な値である場合、書き込み不可とする。
                if (IsNotSetData() || IsTextBoxError())
                {
                    // Write is disabled when a required box is empty or any box has the error
                    // background.
                    MainWindow.MainInstance.SetControlDisable(this.btnWriteFile);
                }
                else
                {
                    MainWindow.MainInstance.SetControlEnable(this.btnWriteFile);
                }
            }
            else
            {
                // When ScreenLib.IsDataEdit reports true, Write is disabled whatever the values
                // are.
                MainWindow.MainInstance.SetControlDisable(this.btnWriteFile);
            }
            MainWindow.MainInstance.SetControlDisable(this.btnOkforTarget);
            MainWindow.MainInstance.SetControlEnable(this.btnCancelforTarget);
            MainWindow.MainInstance.SetControlDisable(this.btnMeas);
            MainWindow.MainInstance.SetControlDisable(this.btnLoadMeas);
        }
        /// <summary>
        /// コントロールの設定
        /// </summary>
        private void SetControlWhenConnect()
        {
            // Without a channel, file load, Write, Transfer and Cancel are disabled and the method
            // returns, leaving Measure and load-measurement unchanged.
            if (this.cboCh.SelectedIndex == -1)
            {
                MainWindow.MainInstance.SetControlDisable(this.btnFileLoad);
                MainWindow.MainInstance.SetControlDisable(this.btnWriteFile);
                MainWindow.MainInstance.SetControlDisable(this.btnOkforTarget);
                MainWindow.MainInstance.SetControlDisable(this.btnCancelforTarget);
                return;
            }
            MainWindow.MainInstance.SetControlEnable(this.btnFileLoad);
            ScreenLib judge = new ScreenLib();
            // 入力状態を確認
            if (!judge.IsDataEdit(this))
            {
                // While connected, Write and Transfer need IsDataEdit to report false and every
                // required box to be filled. Error backgrounds are not checked here, unlike the
                // disconnected layout.
                if (IsNotSetData())
                {
                    MainWindow.MainInstance.SetControlDisable(this.btnWriteFile);
                    MainWindow.MainInstance.SetControlDisable(this.btnOkforTarget);
                }
                else
                {
                    MainWindow.MainInstance.SetControlEnable(this.btnWriteFile);
                    MainWindow.MainInstance.SetControlEnable(this.btnOkforTarget);
                }
            }
            else
            {
                MainWindow.MainInstance.SetControlDisable(this.btnWriteFile);
                MainWindow.MainInstance.SetControlDisable(this.btnOkforTarget);
            }
            // Measure, Cancel and load-measurement are enabled whenever a channel is selected and
            // the connection is OK.
            MainWindow.MainInstance.SetControlEnable(this.btnMeas);
            MainWindow.MainInstance.SetControlEnable(this.btnCancelforTarget);
            MainWindow.MainInstance.SetControlEnable(this.btnLoadMeas);
        }
        /// <summary>
        /// 必須入力データ欠損判定
        /// </summary>
        /// <returns>
        /// True:必須入力データ欠損
        /// False:入力完了
        /// </returns>
        private bool IsNotSetData()
        {
            // Lv is required in every mode. x and y are required only outside Lv mode, so an empty
            // y box blocks Lvxy but not Lv.
            ColorMode colorMode = GetColorSpaceNumber();
            // Lv
            if(txtLv.Text.Equals(string.Empty))
            {
                return true;
            }
            // CS-100 or CS-150 or CS-160, LS-150, LS-160
            if (colorMode != ColorMode.Lv)
            {
                // x or ud or Tcp or Dw or ColorimetricX or x
                if (txtX.Text.Equals(string.Empty))
                {
                    return true;
                }
                // y or vd or Duv or Pe or ColorimetricY or y
                if (txtY.Text.Equals(string.Empty))
                {
                    return true;
                }
            }
            return false;
        }
        /// <summary>
        /// Id入力欄でのキー押し上げ時処理
        /// </summary>
        /// <param name="sender">テキストボックス</param>
        /// <param name="e">キーボードで押されたキー情報</param>
        private void IdTxt_KeyUp(object sender, KeyEventArgs e)
        {
            // Read-only boxes skip the button refresh. Otherwise every key release in the ID box
            // recomputes the buttons.
            if (((TextBox)sender).IsReadOnly)
            {
                return;
            }
            // 最終的なボタンの状態はここで。
            SettingButtonStatus();
        }
        /// <summary>
        /// Lv入力欄でのキー押し上げ時処理(数値以外の入力を制御)
        /// </summary>
        /// <param name="sender">テキストボックス</param>
        /// <param name="e">キーボードで押されたキー情報</param>
        private void LvTxt_KeyUp(object sender, KeyEventArgs e)
        {
            if (((TextBox)sender).IsReadOnly)
            {
                return;
            }
            ScreenLib judge = new ScreenLib();
            // Keys that ScreenLib.IsDigit rejects are marked handled, except Back and Delete in
            // the Lv box.
            if (!judge.IsDigit((TextBox)sender, e.Key) && (e.Key != Key.Back) && (e.Key != Key.Delete))
            {
                e.Handled = true;
            }
        }
        /// <summary>
        /// x入力欄でのキー押し上げ時処理(数値以外の入力を制御)
        /// </summary>
        /// <param name="sender">テキストボックス</param>
        /// <param name="e">キーボードで押されたキー情報</param>
        private void XTxt_KeyUp(object sender, KeyEventArgs e)
        {
            if (((TextBox)sender).IsReadOnly)
            {
                return;
            }
            ScreenLib judge = new ScreenLib();
            // Unlike in the Lv box, Back and Delete are not exempted here. The Y handler behaves
            // the same way.
            if (!judge.IsDigit((TextBox)sender, e.Key))
            {
                e.Handled = true;
            }
        }
        /// <summary>
        /// y入力欄でのキー押し上げ時処理(数値以外の入力を制御)
        /// </summary>
        /// <param name="sender">テキストボックス</param>
        /// <param name="e">キーボードで押されたキー情報</param>
        private void YTxt_KeyUp(object sender, KeyEventArgs e)
        {
            if (((TextBox)sender).IsReadOnly)
            {
                return;
            }
            ScreenLib judge = new ScreenLib();
            if (!judge.IsDigit((TextBox)sender, e.Key))
            {
                e.Handled = true;
            }
        }
        /// <summary>
        /// テキストボックスの背景色を戻す
        /// </summary>
        private void ClearTextBoxStatus()
        {
            // Resets all four boxes to the normal text colour and the enabled background. This
            // also removes error backgrounds that IsTextBoxError would otherwise find.
            txtId.Foreground = MainWindow.MainInstance.GetNormalColor();
            txtId.Background = MainWindow.MainInstance.GetEnableColor();
            txtLv.Foreground = MainWindow.MainInstance.GetNormalColor();
            txtLv.Background = MainWindow.MainInstance.GetEnableColor();
            txtX.Foreground = MainWindow.MainInstance.GetNormalColor();
            txtX.Background = MainWindow.MainInstance.GetEnableColor();
            txtY.Foreground = MainWindow.MainInstance.GetNormalColor();
            txtY.Background = MainWindow.MainInstance.GetEnableColor();
        }
        /// <summary>
        /// 記入欄におかしい値がはいっていないか
        /// </summary>
        /// <returns>
        /// True:おかしい値が入っている
        /// False:問題なし
        /// </returns>
        private bool IsTextBoxError()
        {
            ScreenLib judge = new ScreenLib();
            List<TextBox> list = new List<TextBox>();
            // The error state is read from the background brush, so the boxes must already have
            // been painted by SetErrorColorToInputValueTextBox or CheckInputData.
            judge.GetControls<TextBox>(this, "TextBox", ref list);
            foreach (var txt in list)
            {
                // Brush has no == overload, so this is a reference comparison. It matches only the
                // same brush object that GetErrorColor returned when the box was painted.
                if (txt.Background == MainWindow.MainInstance.GetErrorColor())
                {
                    return true;
                }
            }
            return false;
        }
        /// <summary>
        /// 表色系に合わせて標準値を表示
        /// </summary>
        /// <param name="ch">チャンネル</param>
        /// <param name="colorSpace">color space.</param>
        private void SetTargetValue(int ch, ColorMode colorSpace)
        {
            if (this.coefArray[ch].TargetList != null)
            {
                double lv;
                double x;
                double y;
                List<int> colorvaluelist = MainWindow.MainInstance.GetInfoData().GetTargetColorValueList();
                // Registered channels show cached values in the given mode. Other channels show
                // the ID, Lv, x and y defaults from the application settings.
                if (colorvaluelist.Contains(ch))
                {
                    // The combo is set before the values are written. If
                    // DisplayColorCombo_SelectionChanged runs on this change, its ClearTextBox
                    // then happens before the boxes are filled, not after.
                    this.cbDisplayColor.SelectedIndex = (int)colorSpace;
                    this.GetColorSpaceValue(colorSpace, ch, out lv, out x, out y);
                
                // Values are cut to the input length with DisplayMeasurementValue, the same
                // formatting used by SetEditMeasureDataLabelColor.
                String tmpStr = DisplayMeasurementValue(lv);
                this.txtLv.Text = tmpStr;
                tmpStr = DisplayMeasurementValue(x);
                this.txtX.Text = tmpStr;
                tmpStr = DisplayMeasurementValue(y);
                this.txtY.Text = tmpStr;
                
                // The ID comes from the Lv entry whatever the mode, matching where it is
                // stored.
                this.txtId.Text = this.coefArray[ch].TargetList[ColorMode.Lv].Id;
            }
                else
                {
                    this.txtId.Text = Settings.Default.DefaultID;
                    this.txtLv.Text = Settings.Default.DefaultLv;
                    this.txtX.Text = Settings.Default.DefaultX;
                    this.txtY.Text = Settings.Default.DefaultY;
                }
        }
        }
        /// <summary>
        /// 読み込み専用の色を確認
        /// </summary>
        private void ChangeReadOnlyColor()
        {
            if(this.cboCh.SelectedIndex == -1)
            {
                txtId.Background = MainWindow.MainInstance.GetReadOnlyColor();
                txtLv.Background = MainWindow.MainInstance.GetReadOnlyColor();
                txtX.Background = MainWindow.MainInstance.GetReadOnlyColor();
                txtY.Background = MainWindow.MainInstance.GetReadOnlyColor();
            }
        }
        /// <summary>
        /// テキストボックスの内容を消す
        /// </summary>
        private void ClearTextBox()
        {
            // Only the three value boxes are emptied, and the ID box is kept.
            txtLv.Text = string.Empty;
            txtX.Text = string.Empty;
            txtY.Text = string.Empty;
        }
        /// <summary>
        /// 入力データ確認
        /// </summary>
        private bool CheckInputData()
        {
            bool retFlag = false;
            List<TextBox> list = new List<TextBox>();
            ScreenLib check = new ScreenLib();
            // Only editable TextBoxes are checked, matched by a Name containing txtId or txtLv.
            // The Lv match runs SetErrorColorToInputValueTextBox, which checks and paints all
            // three value boxes at once.
            check.GetControls<TextBox>(this, "TextBox", ref list);
            foreach (var txt in list)
            {
                if (!txt.IsReadOnly)
                {
                    if (txt.Name.Contains("txtId"))
                    {
                        // The ID must be 0 to 12 characters from the pattern's character class, so
                        // an empty ID passes. A failing ID gets the error background and makes the
                        // result true.
                        var regex = new Regex(@"^[ a-zA-z0-9!-/:-`{-~]{0,12}$");
                        if (!regex.IsMatch(txt.Text))
                        {
                            txt.Background = MainWindow.MainInstance.GetErrorColor();
                            retFlag = true;
                        }
                    }
                    else if (txt.Name.Contains("txtLv"))
                    {
                        //入力された測定XYZが正しい値かチェックする。
                        if (SetErrorColorToInputValueTextBox())
                        {
                            retFlag = true;
                        }
                    }
                }
            }
            return retFlag;
        }
        /// <summary>
        /// 数値変換する
        /// </summary>
        private void ChangeDataFormat()
        {
            // Pads each value box to the input length through DisplayMeasurementStringData.
            string strLv = DisplayMeasurementStringData(this.txtLv.Text);
            this.txtLv.Text = strLv;
            string strX = DisplayMeasurementStringData(this.txtX.Text);
            this.txtX.Text = strX;
            string strY = DisplayMeasurementStringData(this.txtY.Text);
            this.txtY.Text = strY;
        }
        /// <summary>
        /// テキストボックスのマーキーを消す
        /// </summary>
        private void ClearTextBoxMarker()
        {
            // UpdateDefaultStyle re-applies each value box's default style.
            this.txtLv.UpdateDefaultStyle();
            this.txtX.UpdateDefaultStyle();
            this.txtY.UpdateDefaultStyle();
        }
        /// <summary>
        /// yエラー時にテキストボックスの色を変更する
        /// </summary>
        private void SetTextBoxError25(bool errFlg)
        {
            // Paints the three value boxes together: the error background when errFlg is true,
            // otherwise the normal colour.
            if (errFlg)
            {
                this.txtLv.Background = MainWindow.MainInstance.GetErrorColor();
                this.txtX.Background = MainWindow.MainInstance.GetErrorColor();
                this.txtY.Background = MainWindow.MainInstance.GetErrorColor();
            }
            else
            {
                this.txtLv.Background = MainWindow.MainInstance.GetNormalColor();
                this.txtX.Background = MainWindow.MainInstance.GetNormalColor();
                this.txtY.Background = MainWindow.MainInstance.GetNormalColor();
            }
        }

        /// <summary>
        /// 標準値入力、もしくは、測定機器から得た測定値を確認し、背景色を設定する。
        /// </summary>
        public InputValueErrorClass ErrorCheck_MeasuredInputValue(string val1, string val2, string val3, ColorMode colmode,
                                                                  out int XYZErrFlags, out ValueJudge[] judge)
        {
            // Returns a classification and, for XYZ, a bit mask of failing components, together
            // with the per-component judgments from LimitCheckMeasValue.
            XYZErrFlags = 0;
            InputValueErrorClass bRet = InputValueErrorClass.NoError;

            judge = new ValueJudge[3];
            //未入力チェック
            try
            {
                double[] values = new double[4];
                // For LS products only val1 is required and the other two are 0. Otherwise an
                // empty value in any of the three returns ExceptionError, and so does any parse
                // failure through the catch.
                if (MainWindow.MainInstance.GetProductName().Contains("LS"))
                {
                    if (val1.Equals(string.Empty))
                    {
                        return InputValueErrorClass.ExceptionError;
                    }
                    values[0] = Double.Parse(val1);
                    values[1] = 0;
                    values[2] = 0;
                }
                else
                {
                    if (val1.Equals(string.Empty) || val2.Equals(string.Empty) || val3.Equals(string.Empty))
                    {
                        return InputValueErrorClass.ExceptionError;
                    }
                    values[0] = Double.Parse(val1);
                    values[1] = Double.Parse(val2);
                    values[2] = Double.Parse(val3);
                }
                // values[3] carries the luminance for the display check: val1 in luminance modes,
                // and val2, the Y component, in XYZ mode.
                if (colmode != Dradevio.ColorMode.XYZ)
                {
                    values[3] = Double.Parse(val1);
                }
                else
                {
                    values[3] = Double.Parse(val2);
                }

                double[] outvalues;
                // LimitCheckMeasValue uses the current unit and returns adjusted values and a
                // judgment for each component.
                MainWindow.MainInstance.LimitCheckMeasValue(colmode,
                                                            MainWindow.MainInstance.GetInfoData().Unit, values, out outvalues, out judge);
                
                if (colmode != Dradevio.ColorMode.XYZ)
                {
                    // Outside XYZ, GetErrorCodeFromDisplayValue turns the judgments and luminance
                    // into a code, and bit 0x80 means LvError, so 0x81 is LvError. A non-zero code
                    // without that bit is ColorError when neither x nor y is over or under the
                    // display range, otherwise OverUnderDisplay.
                    int retCode = MainWindow.MainInstance.GetErrorCodeFromDisplayValue(judge, outvalues[3]);
                    //問題なし
                    if (retCode == 0)
                    {
                        bRet = InputValueErrorClass.NoError;
                    }
                    else if ((retCode & 0x80) == 0x80)
                    {
                        //Lvエラー
                        bRet = InputValueErrorClass.LvError;
                    }
                    else if ((judge[1] != ValueJudge.OverDisplay) && (judge[1] != ValueJudge.UnderDisplay)
                             && (judge[2] != ValueJudge.OverDisplay) && (judge[2] != ValueJudge.UnderDisplay))
                    {
                        //色エラー
                        bRet = InputValueErrorClass.ColorError;
                    }
                    else
                    {
                        //リミットエラー
                        bRet = InputValueErrorClass.OverUnderDisplay;
                    }
                }
                else
                {
                    // In XYZ mode each non-zero judgment sets a bit: X 1, Y 2, Z 4. For example, X
                    // and Z failing give 5 and XYZError.
                    if (judge[0] != 0)
                    {
                        XYZErrFlags |= 1;
                    }
                    if (judge[1] != 0)
                    {
                        XYZErrFlags |= 2;
                    }
                    if (judge[2] != 0)
                    {
                        XYZErrFlags |= 4;
                    }
                    if (XYZErrFlags != 0)
                    {
                        bRet = InputValueErrorClass.XYZError;
                    }
                }
            }
            catch
            {
                bRet = InputValueErrorClass.ExceptionError;
            }
            return bRet;
        }

        /// <summary>
        /// 標準値を測定値と比較して、背景色を設定する
        /// </summary>
        /// <returns></returns>
        private bool SetErrorColorToInputValueTextBox()
        {

            // inputError starts true and is cleared only for NoError, unrecognised results and
            // ColorError. ColorError therefore paints x and y with the error colour but does not
            // stop a transfer.
            bool inputError = true;


            int errorFlag = 0x00;
            ValueJudge[] Judge;
            // The mode comes straight from the colour combo index, not from GetColorSpaceNumber,
            // so an LS product is checked in whatever mode the combo shows.
            InputValueErrorClass InputError = ErrorCheck_MeasuredInputValue(
                                                       this.txtLv.Text, this.txtX.Text, this.txtY.Text, (ColorMode)this.cbDisplayColor.SelectedIndex,
                                                       out errorFlag, out Judge);

            switch (InputError)
            {
                case InputValueErrorClass.NoError:
                default:
                    this.txtLv.Background = MainWindow.MainInstance.GetEnableColor();
                    this.txtX.Background = MainWindow.MainInstance.GetEnableColor();
                    this.txtY.Background = MainWindow.MainInstance.GetEnableColor();
                    inputError = false;
                    break;
                case InputValueErrorClass.LvError:
                    this.txtLv.Background = MainWindow.MainInstance.GetErrorColor();
                    this.txtX.Background = MainWindow.MainInstance.GetErrorColor();
                    this.txtY.Background = MainWindow.MainInstance.GetErrorColor();
                    break;
                case InputValueErrorClass.ColorError:
                    this.txtLv.Background = MainWindow.MainInstance.GetEnableColor();
                    this.txtX.Background = MainWindow.MainInstance.GetErrorColor();
                    this.txtY.Background = MainWindow.MainInstance.GetErrorColor();
                    inputError = false;
                    break;
                case InputValueErrorClass.OverUnderDisplay:
                    // OverUnderDisplay paints each component according to its own judgment.
                    if (Judge[0] != 0)
                    {
                        this.txtLv.Background = MainWindow.MainInstance.GetErrorColor();
                    }
                    else
                    {
                        this.txtLv.Background = MainWindow.MainInstance.GetEnableColor();
                    }
                    if (Judge[1] != 0)
                    {
                        this.txtX.Background = MainWindow.MainInstance.GetErrorColor();
                    }
                    else
                    {
                        this.txtX.Background = MainWindow.MainInstance.GetEnableColor();
                    }
                    if (Judge[2] != 0)
                    {
                        this.txtY.Background = MainWindow.MainInstance.GetErrorColor();
                    }
                    else
                    {
                        this.txtY.Background = MainWindow.MainInstance.GetEnableColor();
                    }
                    break;
                case InputValueErrorClass.XYZError:
                    // XYZError paints each box according to its bit in errorFlag.
                    if ((errorFlag & 1) == 1)
                    {
                        this.txtLv.Background = MainWindow.MainInstance.GetErrorColor();
                    }
                    else
                    {
                        this.txtLv.Background = MainWindow.MainInstance.GetEnableColor();
                    }
                    if ((errorFlag & 2) == 2)
                    {
                        this.txtX.Background = MainWindow.MainInstance.GetErrorColor();
                    }
                    else
                    {
                        this.txtX.Background = MainWindow.MainInstance.GetEnableColor();
                    }
                    if ((errorFlag & 4) == 4)
                    {
                        this.txtY.Background = MainWindow.MainInstance.GetErrorColor();
                    }
                    else
                    {
                        this.txtY.Background = MainWindow.MainInstance.GetEnableColor();
                    }
                    break;
                case InputValueErrorClass.ExceptionError:
                    // ExceptionError with all three boxes empty is painted as enabled, yet the
                    // method still returns true. Any other ExceptionError paints all three boxes
                    // as errors.
                    if(this.txtLv.Text == "" && this.txtX.Text == "" && this.txtY.Text =="")
                    {
                        this.txtLv.Background = MainWindow.MainInstance.GetEnableColor();
                        this.txtX.Background = MainWindow.MainInstance.GetEnableColor();
                        this.txtY.Background = MainWindow.MainInstance.GetEnableColor();
                    }
                    else
                    {
                        this.txtLv.Background = MainWindow.MainInstance.GetErrorColor();
                        this.txtX.Background = MainWindow.MainInstance.GetErrorColor();
                        this.txtY.Background = MainWindow.MainInstance.GetErrorColor();
                    }
                    break;
            }
            return inputError;
        }

        /// <summary>
        /// チャンネル指定がなかった時の検索処理
        /// </summary>
        /// <param name="sel"></param>
        /// <returns>ChID</returns>
        private string GetDefaultId(bool sel)
        {
            // With sel true, returns the ID typed in txtId. Otherwise returns the ID stored in the
            // cached entry for the channel's last mode. A channel of 0 or below gives an empty
            // string.
            int ch = GetDefaultCh(sel);
            string id = string.Empty;
            if ((coefArray[ch] != null) && (0 < ch))
            {
                if (sel)
                {
                    id = this.txtId.Text;
                }
                else
                {
                    ColorMode colorSpace = this.coefArray[ch].ColorModeId;
                    id = coefArray[ch].TargetList[colorSpace].Id;
                }
            }
            return id;
        }
        /// <summary>
        /// スタンダードチャンネルが指定されなかったときにキャッシュを検索する
        /// </summary>
        /// <param name="sel">コンボボックスを選択しているか</param>
        /// <returns>ChID</returns>
        private int GetDefaultCh(bool sel)
        {
            MeasureSettingInfo measureSetting = MainWindow.MainInstance.GetInfoData();
            int ch;
            // With sel true the channel is the combo index plus one, so index 2 gives 3 and no
            // selection gives 0. Otherwise it is the info data's TargetValueCh.
            if (sel)
            {
                ch = this.cboCh.SelectedIndex + 1;
            }
            else
            {
                ch = measureSetting.TargetValueCh;
            }

            return ch;
        }
        /// <summary>
        /// 数値変換して、テキストボックスに収める処理
        /// </summary>
        /// <param name="data">数値</param>
        /// <returns>指定の文字数になるように末尾に０を付けたす</returns>
        private string DisplayMeasurementStringData(string data)
        {
            // Empty input is returned unchanged. Otherwise the text is padded with zeros, adding a
            // separator first when it has none.
            String retData = data;
            if (!data.Equals(String.Empty))
            {
                StringBuilder strBuilder = new StringBuilder();
                strBuilder.Append(data);
                String decimalSep = MainWindow.MainInstance.NumberDecimalSep;
                // 小数点有無の確認
                if (0 < data.IndexOf(decimalSep))
                {
                    strBuilder.Append("0000000");
                }
                else
                {
                    strBuilder.Append(decimalSep);
                    strBuilder.Append("0000000");
                }
                String result = strBuilder.ToString();
                // The padded text is cut to MaxInputLength + 1 characters. With MaxInputLength 6,
                // 1.5 becomes 1.50000000 and then 1.50000, and 12345 becomes 12345.0000000 and
                // then 12345.0.
                retData = result.Substring(0, Properties.Settings.Default.MaxInputLength + 1);
                // 文字頭の丸め処理
                if (retData.IndexOf(decimalSep) == (Properties.Settings.Default.MaxInputLength - 1))
                {
                    var chars = retData.ToCharArray();
                    if ('0' == chars[Properties.Settings.Default.MaxInputLength]) //'0'
                    {
                        retData = retData.Substring(0, Properties.Settings.Default.MaxInputLength - 1);
                    }
                }
            }
            return retData;
        }
        /// <summary>
        /// 数値変換して、テキストボックスに収める処理
        /// </summary>
        /// <param name="data">数値</param>
        /// <returns>数値変換した文字列</returns>
        private string DisplayMeasurementValue(double data)
        {
            String retData = string.Empty;
            // A value whose float form lies within 0.000001 of float.MinValue or float.MaxValue
            // gives an empty string.
            if (Math.Abs((float)data - float.MinValue) >= 0.000001 &&
                Math.Abs((float)data - float.MaxValue) >= 0.000001)
            {
                // Formats with eight decimals and keeps MaxInputLength characters, plus one when
                // the separator appears. With MaxInputLength 6, 12.3456789 gives 12.34567890 and
                // then 12.3456.
                string formatStr = String.Format("{0:F8}", data);
                string decSep = MainWindow.MainInstance.NumberDecimalSep;
                var length = Properties.Settings.Default.MaxInputLength;
                // F8 uses the current culture, but the separator searched for is the main window's
                // NumberDecimalSep, so the extra character is kept only when the two agree.
                if (0 <= formatStr.IndexOf(decSep))
                {
                    length++;
                }
                retData = formatStr.Substring(0, length);
            }
            return retData;
        }
        /// <summary>
        /// テキストボックスに文字が入力されているときに、Labelのテキスト色を変更する
        /// </summary>
        /// <param name="sender">TxtBox</param>
        private void ChangeTextBoxColor(object sender)
        {
            Label lbl = null;
            // Acts only with a channel selected. The box name picks its label, and any other box,
            // such as txtId, is ignored here.
            if (this.cboCh.SelectedIndex != -1)
            {
                if (((TextBox)sender).Name.Equals("txtLv"))
                {
                    lbl = lblLv;
                }
                else if (((TextBox)sender).Name.Equals("txtX"))
                {
                    lbl = lblX;
                }
                else if (((TextBox)sender).Name.Equals("txtY"))
                {
                    lbl = lblY;
                }
                if (lbl != null)
                {
                    ((TextBox)sender).Foreground = MainWindow.MainInstance.GetEditColor();
                    ((TextBox)sender).Background = MainWindow.MainInstance.GetEnableColor();
                    // The label text is the key for MarkingEditPoint, the same key ClearLabelColor
                    // uses to remove the mark.
                    lbl.Foreground = MainWindow.MainInstance.GetEditColor();
                    MainWindow.MainInstance.MarkingEditPoint(
                        this.Name, lbl.Content.ToString(), true);
                }
            }
        }
        /// <summary>
        /// Lvテキスト変更時
        /// </summary>
        /// <param name="sender">TxtBox</param>
        /// <param name="e">TxtBoxEventArgs</param>
        private void txtLv_TextChanged(object sender, TextChangedEventArgs e)
        {
            // In WPF, TextChanged also fires when code sets Text, so values loaded by code pass
            // through this recolouring and button refresh too.
            ChangeTextBoxColor(sender);
            // 最終的なボタンの状態はここで。
            SettingButtonStatus();
        }

        private void txtId_TextChanged(object sender, TextChangedEventArgs e)
        {
            ((TextBox)sender).Foreground = MainWindow.MainInstance.GetEditColor();
            ((TextBox)sender).Background = MainWindow.MainInstance.GetEnableColor();
            // The box colours change even with no channel selected, but the label and the edit
            // mark change only with one. Buttons are not recomputed here; IdTxt_KeyUp does that.
            if (this.cboCh.SelectedIndex != -1)
            {
                this.lblId.Foreground = MainWindow.MainInstance.GetEditColor();
                MainWindow.MainInstance.MarkingEditPoint(
                    this.Name, lblId.Content.ToString(), true);
            }
        }

        private void txtX_TextChanged(object sender, TextChangedEventArgs e)
        {
            this.ChangeTextBoxColor(sender);
            // 最終的なボタンの状態はここで。
            SettingButtonStatus();
        }

        private void txtY_TextChanged(object sender, TextChangedEventArgs e)
        {
            this.ChangeTextBoxColor(sender);
            // 最終的なボタンの状態はここで。
            SettingButtonStatus();
        }
        #region コールバック
        /// <summary>
        /// 標準値の書き込み完了処理
        /// </summary>
        /// <param name="code">エラーコード</param>
        public void ProcessingAfterWriting(object sender ,int code)
        {
            // Code 10 runs CutoffBody, 0 refreshes the main window's target data and graph, and
            // any other code is reported through IsError with the given sender.
            if (code == 10)
            {
                MainWindow.MainInstance.CutoffBody();
            }
            else if (code == 0)
            {
                MainWindow.MainInstance.SetTargetData();
                MainWindow.MainInstance.UpdateGraph();
            }
            else
            {
                MainWindow.MainInstance.IsError(sender,code);
            }
        }
        #endregion
    }
}
