using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Peaks_LightColorApplication.ViewModel;
using DevExpress.Xpf.Editors;
using Peaks_LightColorApplication.Model;
using Peaks_LightColorApplication.Properties;
using Dradevio;

namespace Peaks_LightColorApplication.View
{
    /// <summary>
    /// MeasurementConditionView.xaml の相互作用ロジック
    /// </summary>
    public partial class MeasurementConditionView : UserControl
    {
        /// <summary>
        /// 各表示領域
        /// </summary>
        enum ActiveTab
        {
            /// <summary>
            /// 簡易設定
            /// </summary>
            SIMPLE,

            /// <summary>
            /// 測定条件
            /// </summary>
            MESCOND,

            /// <summary>
            /// 本体設定
            /// </summary>
            BODY
        }

        /// <summary>
        /// 機種タイプ
        /// </summary>
        enum ProductType
        {
            /// <summary>
            /// LS
            /// </summary>
            TypeLs,

            /// <summary>
            /// CS
            /// </summary>
            TypeCs,
        }

        /// <summary>
        /// 輝度単位変更のメニュー表示設定最大値
        /// </summary>
        readonly int MAX_BRIGHTNESS_VALUE = 5;

        #region 入力変数

        /// <summary>
        /// 周波数の上下限
        /// </summary>
        LimitData<double> frequency = new LimitData<double>() { LowerValue = Settings.Default.LowerFrequencyValue, UpperValue = Settings.Default.UpperFrequencyValue };

        /// <summary>
        /// CCF係数値の上下限
        /// </summary>
        LimitData<double> ccfCoefficient = new LimitData<double>() { LowerValue = Settings.Default.LowerCcfValue, UpperValue = Settings.Default.UpperCcfValue };

        /// <summary>
        /// 表示色設定有無リスト
        /// </summary>
        private List<ColorModeDisplay> displayColorPresence;

        /// <summary>
        /// 本体のメジャーバージョン
        /// </summary>
        private int MajorVer { get; set; }

        /// <summary>
        /// 本体のマイナーバージョン
        /// </summary>
        private int MinorVer { get; set; }

        /// <summary>
        /// 本体のビルドバージョン
        /// </summary>
        private int BuildVer { get; set; }

        /// <summary>
        /// 本体のプライベートバージョン
        /// </summary>
        private int PrivateVer { get; set; }

        /// <summary>
        /// LS/CS機種判定
        /// </summary>
        private ProductType LsCs { get; set; }

        #endregion

        /// <summary>
        /// マウスカーソルの退避
        /// </summary>
        Cursor backupCursor = Cursors.Arrow;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public MeasurementConditionView()
        {
            // The five entries line up with chkLvxy, chkLvuv, chkLvTcpDuv, chkXYZ and
            // chkLvLambdadPe, in the order SetSelectedDisplayColor and GetSettingData use, and
            // form the baseline that CheckCHeckBoxValue compares against. The list is created
            // before InitializeComponent so that any handler raised while the XAML loads already
            // finds it.
            displayColorPresence = new List<ColorModeDisplay> { ColorModeDisplay.UnDisplay, ColorModeDisplay.UnDisplay, ColorModeDisplay.UnDisplay, ColorModeDisplay.UnDisplay, ColorModeDisplay.UnDisplay };

            InitializeComponent();

            // Subscribing here makes IsControlEnable run whenever the main window raises
            // ControlSettingEvent with the connection state. MainWindow.MainInstance must
            // therefore exist before this view is constructed, or this line throws
            // NullReferenceException.
            MainWindow.MainInstance.ControlSettingEvent += new ControlSettingEventHandler(IsControlEnable);
        }


        #region 公開メソッド

        /// <summary>
        /// 測定条件の初期化
        /// </summary>
        public void SetMeasuringSpecification()
        {
            // 機種情報の設定
            if(MainWindow.MainInstance.IsProductTypeCs())
            {
                // 製品がCSの場合
                this.rbtnCcfOn.IsEnabled = false;
                this.rbtnCcfOff.IsEnabled = false;
                this.txtCcfSetting.IsEnabled = false;
                // SetDisplayData reads LsCs to decide which file rows to read, so this method must
                // run before a load. Until it runs, the property holds its default, the first enum
                // member, TypeLs.
                this.LsCs = ProductType.TypeCs;
            }
            else
            {
                // 製品がLSの場合
                this.LsCs = ProductType.TypeLs;
                // Only LS products have CCF values to show; for CS the CCF controls above are
                // disabled and keep whatever text they had.
                SetCcfSetting(MainWindow.MainInstance.GetInfoData().CcfSetting);
                SetCcfOnOff(MainWindow.MainInstance.GetInfoData().CcfOnOff);
            }

            // Each setter turns the stored value into a control state, mostly by casting the enum
            // to a combo index, and swallows any exception, so an out-of-range stored value leaves
            // that control as it was instead of aborting the refresh.
            SetPeakValley((int)MainWindow.MainInstance.GetInfoData().PeakValley);
            SetSaveMode((int)MainWindow.MainInstance.GetInfoData().DataAcquisition);
            SetColorModePresence(MainWindow.MainInstance.GetInfoData().DisplayColorPresence);
            SetDisplaySystem((int)MainWindow.MainInstance.GetInfoData().DisplayType);

            // Manual time is selected before the auto/manual mode so that, when the mode combo's
            // handler compares the manual time selection with the stored value, it already sees
            // the new selection.
            SetManualTime(MainWindow.MainInstance.GetInfoData().ManualTime);
            SetAutoManual((int)MainWindow.MainInstance.GetInfoData().AutoManual);

            SetSyncMode((int)MainWindow.MainInstance.GetInfoData().SyncMode);
            SetSynchronousFrequency((double)MainWindow.MainInstance.GetInfoData().Frequency);
            SetCloseupLenz((int)MainWindow.MainInstance.GetInfoData().CloseUpLens);
            SetBrightnessUnit(MainWindow.MainInstance.GetInfoData().Unit);
            SetDateFormat(MainWindow.MainInstance.GetInfoData().DateFormat);
            SetLanguage(MainWindow.MainInstance.GetInfoData().Language);
            SetAutoPowerOff(MainWindow.MainInstance.GetInfoData().AutoPowerOff);
            SetPeriodicalCaribration(MainWindow.MainInstance.GetInfoData().PeriodicalCaribration);

            SetToggleStatus(MainWindow.MainInstance.GetInfoData().ToggleOnOff);
            SetLcdBrightness(MainWindow.MainInstance.GetInfoData().LcdBrightness);

            SetNumberOfFigures(MainWindow.MainInstance.GetInfoData().NumberOfFigures);

            // 各表示項目の表示・非表示を再設定する
            AllApplyColorClear();
            // These refreshes key on the product name: LS shows CCF and hides color space and
            // digits, CS the reverse. They follow AllApplyColorClear, which itself follows every
            // setter, so edit coloring raised by the change handlers while the setters moved the
            // controls has been wiped.
            SetCCfButtonVisibility();
            SetColorSelectVisibility();
            SetFigureVisibility();
        }

        public string GetProductName()
        {
            return "";
        }

        /// <summary>
        /// 測定条件ビュー更新
        /// </summary>
        /// <param name="code"></param>
        public void RenewalSendParameter(int code)
        {
            // Only code 0 clears the coloring and reloads every control from the info data; any
            // other code leaves the user's edits and their coloring in place.
            if (code == 0)
            {
                this.AllApplyColorClear();
                SetMeasuringSpecification();
            }

            // Runs for every code: the buttons are re-enabled, the reverse of ButtonEnabled(false)
            // in the OK handler, and the override cursor becomes backupCursor, which this class
            // sets only in its initializer, so it is the arrow.
            ButtonEnabled(true);
            Mouse.OverrideCursor = backupCursor;
        }

        /// <summary>
        /// PeakValleyComboBoxの設定変更
        /// </summary>
        /// <param name="mode"></param>
        public void ChangePeakValley(PeakValley mode)
        {
            Debug.WriteLine("SetPeakValley2 {0}", mode);
            // The enum is cast to its integer value and used directly as the Peak/Valley combo
            // index, so the enum order and the item order must match.
            SetPeakValley((int)mode);
        }

        /// <summary>
        /// MeasTimeComboBoxの設定変更
        /// </summary>
        /// <param name="mode"></param>
        /// <param name="tm"></param>
        public void ChangeAutoManualTime(MeasTimeMode mode, double tm)
        {

            // Does nothing until the main window exists. Time is set before mode for the same
            // reason as in SetMeasuringSpecification: the mode combo handler reads the manual time
            // selection when it compares.
            if (MainWindow.MainInstance != null)
            {
                //ManualTime
                Debug.WriteLine("SetAutoManualTime {0} tm:{1}", mode, tm);
                SetManualTime(tm);
                SetAutoManual((int)mode);
            }
        }

        /// <summary>
        /// ターゲット設定番号を表示に反映
        /// </summary>
        public void ChangeTagetNumber()
        {
        }

        /// <summary>
        /// 本体処理中の操作可否設定
        /// </summary>
        /// <param name="flg"></param>
        public void IsEnabledProcessingButton(bool flg)
        {
            // Recomputes the Save, OK, Cancel, Load and date button states from the current
            // connection status.
            this.SettingButtonStatus();
        }

        /// <summary>
        /// CCfボタンの表示非表示更新
        /// </summary>
        public void SetCCfButtonVisibility()
        {

            if (MainWindow.MainInstance != null)
            {
                // The name is tested for LS first, so a name containing both strings takes the LS
                // branch, and a name with neither leaves the visibility unchanged.
                if (MainWindow.MainInstance.GetProductName().Contains("LS"))
                {
                    this.lblCCF.Visibility = Visibility.Visible;
                    this.rbtnCcfOn.Visibility = Visibility.Visible;
                    this.rbtnCcfOff.Visibility = Visibility.Visible;
                    this.txtCcfSetting.Visibility = Visibility.Visible;
                    this.ccfRectangle.Visibility = Visibility.Visible;
                }
                else if (MainWindow.MainInstance.GetProductName().Contains("CS"))
                {
                    // Hidden rather than Collapsed keeps the controls' layout space, so the rest
                    // of the panel does not shift between LS and CS.
                    this.lblCCF.Visibility = Visibility.Hidden;
                    this.rbtnCcfOn.Visibility = Visibility.Hidden;
                    this.rbtnCcfOff.Visibility = Visibility.Hidden;
                    this.txtCcfSetting.Visibility = Visibility.Hidden;
                    this.ccfRectangle.Visibility = Visibility.Hidden;
                }
            }
        }

        /// <summary>
        /// 色付けされている設定値をすべて色なしに変更する
        /// </summary>
        public void AllApplyColorClear()
        {
            // Resets every tracked label to the normal color and clears its mark through
            // MarkingEditPoint, passing this view's Name and the label's text. The Is*Apply
            // helpers read these same foregrounds, so after this call CheckApplyText reports
            // nothing pending unless a text box has the error background.
            this.lblMeasTime.Foreground = MainWindow.MainInstance.GetNormalColor();
            this.lblPeakValley.Foreground = MainWindow.MainInstance.GetNormalColor();
            MainWindow.MainInstance.MarkingEditPoint(this.Name, this.lblMeasTime.Content.ToString(), false);
            MainWindow.MainInstance.MarkingEditPoint(this.Name, this.lblPeakValley.Content.ToString(), false);
            this.lblCCF.Foreground = MainWindow.MainInstance.GetNormalColor();
            this.txtCcfSetting.Background = MainWindow.MainInstance.GetEnableColor();
            // With CCF off the text uses the disabled foreground, the same palette
            // CcfCoefficientEnable gives the read-only box.
            if (this.rbtnCcfOn.IsChecked == true)
            {
                this.txtCcfSetting.Foreground = MainWindow.MainInstance.GetNormalColor();
            }
            else
            {
                this.txtCcfSetting.Foreground = MainWindow.MainInstance.GetForegroundDisableColor();
            }
            this.txtFreq.Background = MainWindow.MainInstance.GetEnableColor();
            // Sync mode index 0 makes the frequency box read-only (see
            // MeasModeCombo_SelectionChanged), so its text is shown in the disabled foreground.
            if (this.cboMeasMode.SelectedIndex == 0)
            {
                this.txtFreq.Foreground = MainWindow.MainInstance.GetForegroundDisableColor();
            }
            else
            {
                this.txtFreq.Foreground = MainWindow.MainInstance.GetNormalColor();
            }
            this.lblMeasMode.Foreground = MainWindow.MainInstance.GetNormalColor();
            this.lblCloseup.Foreground = MainWindow.MainInstance.GetNormalColor();
            this.lblColorSelect.Foreground = MainWindow.MainInstance.GetNormalColor();
            this.lblFigure.Foreground = MainWindow.MainInstance.GetNormalColor();
            this.lblDataAcquisition.Foreground = MainWindow.MainInstance.GetNormalColor();
            this.lblMeasurementBtn.Foreground = MainWindow.MainInstance.GetNormalColor();
            this.brightnessLabel.Foreground = MainWindow.MainInstance.GetNormalColor();
            this.chkLvxy.Foreground = MainWindow.MainInstance.GetNormalColor();
            this.chkLvuv.Foreground = MainWindow.MainInstance.GetNormalColor();
            this.chkLvTcpDuv.Foreground = MainWindow.MainInstance.GetNormalColor();
            this.chkXYZ.Foreground = MainWindow.MainInstance.GetNormalColor();
            this.chkLvLambdadPe.Foreground = MainWindow.MainInstance.GetNormalColor();
            // Clears the marks for the measuring-specification group, the labels and check boxes
            // that IsMeasuringSpecificationApply checks by color.
            MainWindow.MainInstance.MarkingEditPoint(this.Name, this.lblCCF.Content.ToString(), false);
            MainWindow.MainInstance.MarkingEditPoint(this.Name, this.lblMeasMode.Content.ToString(), false);
            MainWindow.MainInstance.MarkingEditPoint(this.Name, this.lblCloseup.Content.ToString(), false);
            MainWindow.MainInstance.MarkingEditPoint(this.Name, this.lblColorSelect.Content.ToString(), false);
            MainWindow.MainInstance.MarkingEditPoint(this.Name, this.lblFigure.Content.ToString(), false);
            MainWindow.MainInstance.MarkingEditPoint(this.Name, this.lblDataAcquisition.Content.ToString(), false);
            MainWindow.MainInstance.MarkingEditPoint(this.Name, this.lblMeasurementBtn.Content.ToString(), false);
            MainWindow.MainInstance.MarkingEditPoint(this.Name, this.brightnessLabel.Content.ToString(), false);
            MainWindow.MainInstance.MarkingEditPoint(this.Name, this.chkLvxy.Content.ToString(), false);
            MainWindow.MainInstance.MarkingEditPoint(this.Name, this.chkLvuv.Content.ToString(), false);
            MainWindow.MainInstance.MarkingEditPoint(this.Name, this.chkLvTcpDuv.Content.ToString(), false);
            MainWindow.MainInstance.MarkingEditPoint(this.Name, this.chkXYZ.Content.ToString(), false);
            MainWindow.MainInstance.MarkingEditPoint(this.Name, this.chkLvLambdadPe.Content.ToString(), false);

            // Body-setting labels, the group that IsTheBodySettingApply checks.
            this.lblAutoPowerOff.Foreground = MainWindow.MainInstance.GetNormalColor();
            this.lblBrightness.Foreground = MainWindow.MainInstance.GetNormalColor();
            this.lblDateFormat.Foreground = MainWindow.MainInstance.GetNormalColor();
            this.lbllanguage.Foreground = MainWindow.MainInstance.GetNormalColor();
            this.lblPeriodicalCalib.Foreground = MainWindow.MainInstance.GetNormalColor();

            MainWindow.MainInstance.MarkingEditPoint(this.Name, this.lblAutoPowerOff.Content.ToString(), false);
            MainWindow.MainInstance.MarkingEditPoint(this.Name, this.lblBrightness.Content.ToString(), false);
            MainWindow.MainInstance.MarkingEditPoint(this.Name, this.lblDateFormat.Content.ToString(), false);
            MainWindow.MainInstance.MarkingEditPoint(this.Name, this.lbllanguage.Content.ToString(), false);
            MainWindow.MainInstance.MarkingEditPoint(this.Name, this.lblPeriodicalCalib.Content.ToString(), false);
        }

        /// <summary>
        /// 表示色選択表示非表示更新
        /// </summary>
        public void SetColorSelectVisibility()
        {
            if (MainWindow.MainInstance != null)
            {

                // Color space selection is shown only for CS, with the same LS-first name test as
                // SetCCfButtonVisibility.
                if (MainWindow.MainInstance.GetProductName().Contains("LS"))
                {
                    this.lblColorSelect.Visibility = Visibility.Hidden;
                    this.chkLvxy.Visibility = Visibility.Hidden;
                    this.chkLvuv.Visibility = Visibility.Hidden;
                    this.chkLvTcpDuv.Visibility = Visibility.Hidden;
                    this.chkXYZ.Visibility = Visibility.Hidden;
                    this.chkLvLambdadPe.Visibility = Visibility.Hidden;
                    this.colorselectRectangle.Visibility = Visibility.Hidden;
                }
                else if (MainWindow.MainInstance.GetProductName().Contains("CS"))
                {
                    this.lblColorSelect.Visibility = Visibility.Visible;
                    this.chkLvxy.Visibility = Visibility.Visible;
                    this.chkLvuv.Visibility = Visibility.Visible;
                    this.chkLvTcpDuv.Visibility = Visibility.Visible;
                    this.chkXYZ.Visibility = Visibility.Visible;
                    this.chkLvLambdadPe.Visibility = Visibility.Visible;
                    this.colorselectRectangle.Visibility = Visibility.Visible;
                }
            }
        }

        /// <summary>
        /// Digits表示非表示更新
        /// </summary>
        public void SetFigureVisibility()
        {

            if (MainWindow.MainInstance != null)
            {
                // The decimal-places spin is shown only for CS, the only layout whose file rows
                // include it.
                if (MainWindow.MainInstance.GetProductName().Contains("LS"))
                {
                    this.lblFigure.Visibility = Visibility.Hidden;
                    this.spnDigits.Visibility = Visibility.Hidden;
                }
                else if (MainWindow.MainInstance.GetProductName().Contains("CS"))
                {
                    this.lblFigure.Visibility = Visibility.Visible;
                    this.spnDigits.Visibility = Visibility.Visible;
                }
            }
        }

        /// <summary>
        /// 輝度単位表示非表示更新
        /// </summary>
        public void SetLuminanceUnitVisibility()
        {

            if (MainWindow.MainInstance != null)
            {
                //輝度単位メニューが無効の場合は輝度単位を非表示
                if (MainWindow.MainInstance.GetInfoData().LuminanceUnitMenuEnable == default(LuminanceUnitMenuEnable))
                {
                    // A menu setting equal to the enum's default value hides the unit label, its
                    // button area and both radio buttons.
                    this.brightnessLabel.Visibility= Visibility.Hidden;
                    unitButtonArea.Visibility = Visibility.Hidden;
                    this.rbtnCdm.Visibility = Visibility.Hidden;
                    this.rbtnFl.Visibility = Visibility.Hidden;
                }
                //繁体中国語の場合も輝度単位を非表示
                else if (cboLanguage.SelectedIndex == (int)DisplayLanguage.TraditionalChinese)
                {
                    // Traditional Chinese hides the unit controls too;
                    // LanguageCombo_SelectionChanged forces cd/m² before calling this, so the
                    // hidden setting still holds a defined unit.
                    brightnessLabel.Visibility = Visibility.Hidden;
                    unitButtonArea.Visibility = Visibility.Hidden;
                    this.rbtnCdm.Visibility = Visibility.Hidden;
                    this.rbtnFl.Visibility = Visibility.Hidden;
                }
                else
                {
                    this.brightnessLabel.Visibility = Visibility.Visible;
                    unitButtonArea.Visibility = Visibility.Visible;
                    this.rbtnCdm.Visibility = Visibility.Visible;
                    this.rbtnFl.Visibility = Visibility.Visible;
                }
            }
        }

        #endregion

        #region 内部メソッド

        #region イベント

        /// <summary>
        /// 周波数に関するところ
        /// フォーカス
        /// </summary>
        private void FreqTxt_GotFocus(object sender, RoutedEventArgs e)
        {
            // Selecting the whole text on focus lets a typed value replace the old one.
            this.txtFreq.SelectAll();
        }

        /// <summary>
        /// 同期測定周波数入力欄の半角数値と「.」以外入力不可
        /// </summary>
        /// <param name="e"></param>
        private void FreqTxt_KeyDown(object sender, KeyEventArgs e)
        {
            //数値、小数、特殊操作キー以外は受け付けないように修正する。
            ScreenLib checkInput = new ScreenLib();
            // Key filtering is delegated to ScreenLib with the configured maximum frequency
            // length; a new ScreenLib is created for each key press.
            checkInput.CheckedInputData(sender, e, Settings.Default.MaxFreqLength, false, 2);
        }

        /// <summary>
        /// Ccf設定入力欄フォーカス時に全選択
        /// </summary>
        /// <param name="e"></param>
        private void CcfSettingTxt_GotFocus(object sender, RoutedEventArgs e)
        {
            this.txtCcfSetting.SelectAll();
        }

        /// <summary>
        /// Ccf設定文字列の半角数値と「.」以外入力不可
        /// </summary>
        /// <param name="e"></param>
        private void CcfSettingTxt_KeyDown(object sender, KeyEventArgs e)
        {
            //数値、小数、特殊操作キー以外は受け付けないように修正する。
            ScreenLib checkInput = new ScreenLib();
            // Same filtering as the frequency box, with the CCF length limit from settings and its
            // own last argument.
            checkInput.CheckedInputData(sender, e, Settings.Default.MaxCcfLength, false, 3);
        }

        /// <summary>
        /// Ccf設定入力値が正しい値か
        /// </summary>
        /// <param name="data"></param>
        private bool CheckCcfDataIsError(string data)
        {
            // Only LS products validate the CCF text; for any other product this returns false, so
            // CS input never fails on this field. Empty text, unparsable text and a number that
            // ccfCoefficient reports as below its lower or above its upper setting all count as
            // errors.
            if (MainWindow.MainInstance.IsProductTypeLs())
            {
                if (data.Equals(String.Empty))
                {
                    return true;
                }

                double number;

                if (double.TryParse(data, out number))
                {
                    // The limits are read from Settings.Default.LowerCcfValue and UpperCcfValue
                    // when the view is created.
                    if (this.ccfCoefficient.IsLower(number) || this.ccfCoefficient.IsUpper(number))
                    {
                        return true;
                    }
                    return false;
                }
                else
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// 桁数スピン操作時
        /// </summary>
        private void DigitsSpn_Spin(object sender, SpinEventArgs e)
        {

            // The handler reads spinEdit.Value and adjusts it by one only at the two ends before
            // comparing with the stored digit count: at the minimum with an up spin it uses min+1,
            // at the maximum with a down spin max−1. With a range of 3 to 4, a 3 spun up is
            // compared as 4 and a 4 spun down as 3; every other value is passed unchanged.
            SpinEdit spinEdit = (SpinEdit)sender;
            decimal d = spinEdit.Value;

            decimal? max = spinEdit.MaxValue;
            decimal? min = spinEdit.MinValue;

            if (d == min && e.IsSpinUp == true)
            {
                //アップスピンが押下されかつ最少値だったら処理の最初から1を加算する
                d += 1;
            }
            else if (d == max && e.IsSpinUp == false)
            {
                //ダウンスピンされかつ最大値の場合、最小値から引き算される処理を回避するため
                //最初から最大値を-1する
                d -= 1;
            }

            // The decimal is cast to int, so a fractional spin value is truncated toward zero
            // before the comparison.
            SetEditColor_Figure((int)d);

            this.SettingButtonStatus();
        }

        /// <summary>
        /// キーアップ時
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void DigitsSpin_KeyUp(object sender, KeyEventArgs e)
        {
            // Typed values are compared as they stand, without the end adjustment the spin handler
            // makes.
            SpinEdit spinEdit = (SpinEdit)sender;
            decimal d = spinEdit.Value;
            SetEditColor_Figure((int)d);
            this.SettingButtonStatus();
        }
        /// <summary>
        /// 入力項目編集項目の色付け1
        /// </summary>
        /// <param name="set"></param>
        private void SetEditColor_Figure(int value)
        {
            // The pattern shared by every SetEditColor_* helper: a value equal to the stored info
            // data gets the normal color and a cleared mark, any other value the edit color and a
            // set mark.
            if (MainWindow.MainInstance.GetInfoData().NumberOfFigures == value)
            {
                this.lblFigure.Foreground = MainWindow.MainInstance.GetNormalColor();
                MainWindow.MainInstance.MarkingEditPoint(this.Name, Convert.ToString(this.lblFigure.Content), false);
            }
            else
            {
                this.lblFigure.Foreground = MainWindow.MainInstance.GetEditColor();
                MainWindow.MainInstance.MarkingEditPoint(this.Name, Convert.ToString(this.lblFigure.Content), true);
            }
        }

        /// <summary>
        /// Standwrd選択時
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void StdRbtn_Click(object sender, RoutedEventArgs e)
        {
            // Standard maps to ToggleStatus.OFF and Toggle to ON, the same mapping SetToggleStatus
            // and GetSettingData use.
            SetEditColor_MeasButton(ToggleStatus.OFF);
            this.SettingButtonStatus();
        }

        /// <summary>
        /// Toggle選択時
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ToggleRbtn_Click(object sender, RoutedEventArgs e)
        {

            SetEditColor_MeasButton(ToggleStatus.ON);
            this.SettingButtonStatus();
        }
        /// <summary>
        /// 入力項目編集項目の色付け2
        /// </summary>
        /// <param name="set"></param>
        private void SetEditColor_MeasButton(ToggleStatus set)
        {
            if (MainWindow.MainInstance.GetInfoData().ToggleOnOff == set)
            {
                this.lblMeasurementBtn.Foreground = MainWindow.MainInstance.GetNormalColor();
                MainWindow.MainInstance.MarkingEditPoint(this.Name, Convert.ToString(this.lblMeasurementBtn.Content), false);
            }
            else
            {
                this.lblMeasurementBtn.Foreground = MainWindow.MainInstance.GetEditColor();
                MainWindow.MainInstance.MarkingEditPoint(this.Name, Convert.ToString(this.lblMeasurementBtn.Content), true);
            }
        }

        /// <summary>
        /// CDM選択時
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CdmRbtn_Click(object sender, RoutedEventArgs e)
        {

            // The cd/m² and fL radios map to LuminanceUnit.cdm2 and fL, the values GetSettingData
            // sends.
            SetEditColor_LuminanceUnit(LuminanceUnit.cdm2);
            this.SettingButtonStatus();
        }

        /// <summary>
        /// fL選択時
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FlRbtn_Click(object sender, RoutedEventArgs e)
        {

            SetEditColor_LuminanceUnit(LuminanceUnit.fL);
            this.SettingButtonStatus();
        }
        /// <summary>
        /// 入力項目編集項目の色付け3
        /// </summary>
        /// <param name="set"></param>
        private void SetEditColor_LuminanceUnit(LuminanceUnit set)
        {
            if (MainWindow.MainInstance.GetInfoData().Unit == set)
            {
                this.brightnessLabel.Foreground = MainWindow.MainInstance.GetNormalColor();
                MainWindow.MainInstance.MarkingEditPoint(this.Name, Convert.ToString(this.brightnessLabel.Content), false);
            }
            else
            {
                this.brightnessLabel.Foreground = MainWindow.MainInstance.GetEditColor();
                MainWindow.MainInstance.MarkingEditPoint(this.Name, Convert.ToString(this.brightnessLabel.Content), true);
            }
        }

        /// <summary>
        /// 自動電源OFF有効選択時
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void PowerOnRbtn_Click(object sender, RoutedEventArgs e)
        {

            // The On radio maps to AutoPowerOff.On; GetSettingData reads the same radio to build
            // the value sent.
            SetEditColor_AutoPowerOff(AutoPowerOff.On);
            this.SettingButtonStatus();
        }

        /// <summary>
        /// 自動電源OFF無効選択時
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void PowerOffRbtn_Click(object sender, RoutedEventArgs e)
        {

            SetEditColor_AutoPowerOff(AutoPowerOff.Off);
            this.SettingButtonStatus();
        }
        /// <summary>
        /// 入力項目編集項目の色付け4
        /// </summary>
        /// <param name="set"></param>
        private void SetEditColor_AutoPowerOff(AutoPowerOff set)
        {
            if (MainWindow.MainInstance.GetInfoData().AutoPowerOff == set)
            {
                this.lblAutoPowerOff.Foreground = MainWindow.MainInstance.GetNormalColor();
                MainWindow.MainInstance.MarkingEditPoint(this.Name, Convert.ToString(this.lblAutoPowerOff.Content), false);
            }
            else
            {
                this.lblAutoPowerOff.Foreground = MainWindow.MainInstance.GetEditColor();
                MainWindow.MainInstance.MarkingEditPoint(this.Name, Convert.ToString(this.lblAutoPowerOff.Content), true);
            }
        }

        /// <summary>
        /// 校正期限通知ON選択時
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CalibOnRbtn_Click(object sender, RoutedEventArgs e)
        {

            // The ON radio maps to PeriodicCalibNotify.ON, the Off radio to OFF.
            SetEditColor_PeriodicalCalibAlert(PeriodicCalibNotify.ON);
            this.SettingButtonStatus();
        }

        /// <summary>
        /// 校正期限通知OFF選択時
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CalibOffRbtn_Click(object sender, RoutedEventArgs e)
        {
            SetEditColor_PeriodicalCalibAlert(PeriodicCalibNotify.OFF);
            this.SettingButtonStatus();
        }
        /// <summary>
        /// 入力項目編集項目の色付け
        /// </summary>
        /// <param name="set"></param>
        private void SetEditColor_PeriodicalCalibAlert(PeriodicCalibNotify set)
        {
            if (MainWindow.MainInstance.GetInfoData().PeriodicalCaribration == set)
            {
                this.lblPeriodicalCalib.Foreground = MainWindow.MainInstance.GetNormalColor();
                MainWindow.MainInstance.MarkingEditPoint(this.Name, Convert.ToString(this.lblPeriodicalCalib.Content), false);
            }
            else
            {
                this.lblPeriodicalCalib.Foreground = MainWindow.MainInstance.GetEditColor();
                MainWindow.MainInstance.MarkingEditPoint(this.Name, Convert.ToString(this.lblPeriodicalCalib.Content), true);
            }
        }

        /// <summary>
        /// 明るさレベル指定
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BrightnessLevelCombo_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // SelectionChanged can fire while InitializeComponent is still building the tree,
            // before this field is assigned, hence the null check.
            if (this.cboBrightnessLevel != null)
            {
                int index = this.cboBrightnessLevel.SelectedIndex;

                //アイテムを選択している場合
                if (index != -1)
                {
                    // Items run from the top level down: level = MAX_BRIGHTNESS_VALUE − index, so
                    // index 0 is level 5 and index 2 is level 3. SetLcdBrightness applies the
                    // inverse, and SaveBtn_Click writes the same level.
                    var value = (BackLightLevel)(MAX_BRIGHTNESS_VALUE - index);

                    if (MainWindow.MainInstance != null)
                    {
                        if (MainWindow.MainInstance.GetInfoData().LcdBrightness != value)
                        {
                            this.lblBrightness.Foreground = MainWindow.MainInstance.GetEditColor();
                            MainWindow.MainInstance.MarkingEditPoint(this.Name, Convert.ToString(this.lblBrightness.Content), true);
                        }
                        else
                        {
                            this.lblBrightness.Foreground = MainWindow.MainInstance.GetNormalColor();
                            MainWindow.MainInstance.MarkingEditPoint(this.Name, Convert.ToString(this.lblBrightness.Content), false);
                        }
                    }
                }
                else
                {
                    // With no selection the label is shown as unchanged.
                    if (MainWindow.MainInstance != null)
                    {
                        this.lblBrightness.Foreground = MainWindow.MainInstance.GetNormalColor();
                        MainWindow.MainInstance.MarkingEditPoint(this.Name, Convert.ToString(this.lblBrightness.Content), false);
                    }
                }
            }
            this.SettingButtonStatus();
        }

        /// <summary>
        /// 時刻情報形式指定
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void DateFormatCombo_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (this.cboDateFormat != null)
            {
                // The index is cast to DateFormat before the −1 test; the cast keeps the integer
                // value, so the test still detects an empty selection.
                var index = (DateFormat)this.cboDateFormat.SelectedIndex;

                if ((int)index != -1)
                {
                    if (MainWindow.MainInstance != null)
                    {
                        if (MainWindow.MainInstance.GetInfoData().DateFormat != index)
                        {
                            this.lblDateFormat.Foreground = MainWindow.MainInstance.GetEditColor();
                            MainWindow.MainInstance.MarkingEditPoint(this.Name, Convert.ToString(this.lblDateFormat.Content), true);
                        }
                        else
                        {
                            this.lblDateFormat.Foreground = MainWindow.MainInstance.GetNormalColor();
                            MainWindow.MainInstance.MarkingEditPoint(this.Name, Convert.ToString(this.lblDateFormat.Content), false);
                        }
                    }
                }
                else
                {
                    if (MainWindow.MainInstance != null)
                    {
                        this.lblDateFormat.Foreground = MainWindow.MainInstance.GetNormalColor();
                        MainWindow.MainInstance.MarkingEditPoint(this.Name, Convert.ToString(this.lblDateFormat.Content), false);
                    }
                }
            }

            this.SettingButtonStatus();
        }

        /// <summary>
        /// 表示言語選択
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void LanguageCombo_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (this.cboLanguage != null)
            {
                // The combo index doubles as the DisplayLanguage value, so the item order must
                // follow the enum.
                var index = (DisplayLanguage)this.cboLanguage.SelectedIndex;
                if (this.cboLanguage.SelectedIndex != -1)
                {
                    if (MainWindow.MainInstance != null)
                    {
                        if (MainWindow.MainInstance.GetInfoData().Language != index)
                        {
                            this.lbllanguage.Foreground = MainWindow.MainInstance.GetEditColor();
                            MainWindow.MainInstance.MarkingEditPoint(this.Name, Convert.ToString(this.lbllanguage.Content), true);
                        }
                        else
                        {
                            this.lbllanguage.Foreground = MainWindow.MainInstance.GetNormalColor();
                            MainWindow.MainInstance.MarkingEditPoint(this.Name, Convert.ToString(this.lbllanguage.Content), false);
                        }
                    }
                }
                else
                {
                    if (MainWindow.MainInstance != null)
                    {
                        this.lbllanguage.Foreground = MainWindow.MainInstance.GetNormalColor();
                        MainWindow.MainInstance.MarkingEditPoint(this.Name, Convert.ToString(this.lbllanguage.Content), false);
                    }
                }

                // Selecting Traditional Chinese forces cd/m² and recolors the unit label against
                // the stored unit. For example, with fL stored the label turns to the edit color,
                // because GetSettingData will now read the cd/m² radio.
                if (index == DisplayLanguage.TraditionalChinese)
                {
                    this.rbtnCdm.IsChecked = true;
                    this.rbtnFl.IsChecked = false;

                    if (MainWindow.MainInstance.GetInfoData().Unit == LuminanceUnit.cdm2)
                    {
                        this.brightnessLabel.Foreground = MainWindow.MainInstance.GetNormalColor();
                        MainWindow.MainInstance.MarkingEditPoint(this.Name, Convert.ToString(this.brightnessLabel.Content), false);
                    }
                    else
                    {
                        this.brightnessLabel.Foreground = MainWindow.MainInstance.GetEditColor();
                        MainWindow.MainInstance.MarkingEditPoint(this.Name, Convert.ToString(this.brightnessLabel.Content), true);
                    }
                }
            }

            // Buttons are recomputed first, then the unit controls are hidden or shown for the
            // newly selected language.
            this.SettingButtonStatus();

            //本体設定領域の輝度単位表示設定を呼ぶ
            SetLuminanceUnitVisibility();
        }


        /// <summary>
        /// 現在日時を本体と合わせる　処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void DateRenewalBtn_Click(object sender, RoutedEventArgs e)
        {
            //本体との接続が確立してたら
            if (MainWindow.MainInstance.IsConnectOk())
            {
                //時刻情報を本体へ送信する処理を呼びます
                ReturnMessage ret = MainWindow.MainInstance.GetInfoData().SetNowDateTime(MainWindow.MainInstance.PeaksApi);

                // The current time is sent only while IsConnectOk reports a connection, and the
                // only reply acted on is a lost connection, which is handed to CutoffBody.
                if (ret.errorCode == ErrorDefine.ErNoConnect)
                {
                    MainWindow.MainInstance.CutoffBody();
                }
            }
        }

        /// <summary>
        /// CCF係数有効時
        /// </summary>
        private void CcfOnRbtn_Checked(object sender, RoutedEventArgs e)
        {
            // The read-only state is set before the color comparison so CcfCoefficientEnable picks
            // the disabled or enabled palette for the box.
            CcfCoefficientEnable(true);
            SetEditCCfColor(CCFMode.CcfOn);
        }

        /// <summary>
        /// CCF係数無効時
        /// </summary>
        private void CcfOffRbtn_Checked(object sender, RoutedEventArgs e)
        {
            CcfCoefficientEnable(false);
            SetEditCCfColor(CCFMode.CcfOff);
        }

        /// <summary>
        /// エディット領域案分色化基準処理
        /// </summary>
        /// <param name="mode"></param>
        private void SetEditCCfColor(CCFMode mode)
        {
            // The label counts as edited when the mode differs from the stored CcfOnOff, or when
            // the mode is On and the text differs from the stored coefficient by more than
            // 0.000001. With 1.000 stored and 1.050 typed, switching On marks the label; switching
            // Off ignores the text, so only a mode difference counts.
            bool check_1 = false;
            bool check_2 = false;

            if (MainWindow.MainInstance.GetInfoData().CcfOnOff != mode)
            {
                check_1 = true;
            }

            if ((txtCcfSetting.Text != String.Empty) && (Math.Abs(MainWindow.MainInstance.GetInfoData().CcfSetting - Convert.ToDouble(txtCcfSetting.Text)) > 0.000001) && (mode == CCFMode.CcfOn))
            {
                check_2 = true;
            }

            if (check_1 == true || check_2 == true)
            {
                lblCCF.Foreground = MainWindow.MainInstance.GetEditColor();
                MainWindow.MainInstance.MarkingEditPoint(this.Name, this.lblCCF.Content.ToString(), true);
            }
            else
            {
                lblCCF.Foreground = MainWindow.MainInstance.GetNormalColor();
                MainWindow.MainInstance.MarkingEditPoint(this.Name, this.lblCCF.Content.ToString(), false);
            }
        }

        /// <summary>
        /// Lv(xy)クリック時
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void LvxyCheck_Click(object sender, RoutedEventArgs e)
        {
            // Each color-space check box passes itself and its ColorMode; CheckCHeckBoxValue does
            // the comparison and keeps at least one box checked.
            CheckCHeckBoxValue(sender, ColorMode.Lvxy);
        }

        /// <summary>
        /// Lv(u‘v‘)クリック時
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void LvuvCheck_Click(object sender, RoutedEventArgs e)
        {
            CheckCHeckBoxValue(sender, ColorMode.Lvudvd);
        }

        /// <summary>
        /// LvTcpDuv(u‘v‘)クリック時
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void LvTcpDuvCheck_Click(object sender, RoutedEventArgs e)
        {
            CheckCHeckBoxValue(sender, ColorMode.LvTcpDuv);
        }

        /// <summary>
        /// XYZクリック時
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void XYZCheck_Click(object sender, RoutedEventArgs e)
        {
            CheckCHeckBoxValue(sender, ColorMode.XYZ);
        }

        /// <summary>
        /// LvLambdadPeクリック時
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void LvLambdadPeCheck_Click(object sender, RoutedEventArgs e)
        {
            CheckCHeckBoxValue(sender, ColorMode.LvDwPe);
        }

        /// <summary>
        /// 色空間チェックボックスの値検証処理
        /// </summary>
        /// <param name="mode"></param>
        private void CheckCHeckBoxValue(object sender, ColorMode mode)
        {
            // The ColorMode value is used as an index into the five-entry baseline; a mode whose
            // value is 5 or more skips the coloring and the at-least-one rule and only refreshes
            // the buttons.
            if ((int)mode < this.displayColorPresence.Count)
            {
                var checkBox = (CheckBox)sender;
                bool? isCheck = checkBox.IsChecked;
                // A null IsChecked counts as not displayed.
                var result = (isCheck == true) ? ColorModeDisplay.Display : ColorModeDisplay.UnDisplay;

                if (displayColorPresence[(int)mode] != result)
                {
                    checkBox.Foreground = MainWindow.MainInstance.GetEditColor();
                    MainWindow.MainInstance.MarkingEditPoint(this.Name, Convert.ToString(checkBox.Content), true);
                }
                else
                {
                    checkBox.Foreground = MainWindow.MainInstance.GetNormalColor();
                    MainWindow.MainInstance.MarkingEditPoint(this.Name, Convert.ToString(checkBox.Content), false);
                }

                // At least one color space must stay selected: if this click left all five
                // unchecked, chkLvxy is re-checked and colored against its own baseline entry,
                // index 0.
                int cnt = 0;

                cnt += (chkLvxy.IsChecked == true) ? 1 : 0;
                cnt += (chkLvuv.IsChecked == true) ? 1 : 0;
                cnt += (chkLvTcpDuv.IsChecked == true) ? 1 : 0;
                cnt += (chkXYZ.IsChecked == true) ? 1 : 0;
                cnt += (chkLvLambdadPe.IsChecked == true) ? 1 : 0;

                if (cnt == 0)
                {
                    chkLvxy.IsChecked = true;

                    if (this.displayColorPresence[0] != ColorModeDisplay.Display)
                    {
                        chkLvxy.Foreground = MainWindow.MainInstance.GetEditColor();
                        MainWindow.MainInstance.MarkingEditPoint(this.Name, Convert.ToString(this.chkLvxy.Content), true);
                    }
                    else
                    {
                        chkLvxy.Foreground = MainWindow.MainInstance.GetNormalColor();
                        MainWindow.MainInstance.MarkingEditPoint(this.Name, Convert.ToString(chkLvxy.Content), false);
                    } 
                }
            }
            this.SettingButtonStatus();
        }

        /// <summary>
        /// Peak/Valleyコンボ変更時
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void PeakValleyCombo_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            var cBox = (ComboBox)sender;

            if (cBox.SelectedIndex != -1)
            {
                int index = cBox.SelectedIndex;

                if (MainWindow.MainInstance != null)
                {
                    // The combo index is compared with the stored PeakValley cast to int.
                    if ((int)MainWindow.MainInstance.GetInfoData().PeakValley == index)
                    {
                        this.lblPeakValley.Foreground = MainWindow.MainInstance.GetNormalColor();
                        MainWindow.MainInstance.MarkingEditPoint(this.Name, Convert.ToString(this.lblPeakValley.Content), false);
                    }
                    else
                    {
                        this.lblPeakValley.Foreground = MainWindow.MainInstance.GetEditColor();
                        MainWindow.MainInstance.MarkingEditPoint(this.Name, Convert.ToString(this.lblPeakValley.Content), true);
                    }
                }
            }
            else
            {
                if (MainWindow.MainInstance != null)
                {
                    this.lblPeakValley.Foreground = MainWindow.MainInstance.GetNormalColor();
                    MainWindow.MainInstance.MarkingEditPoint(this.Name, Convert.ToString(this.lblPeakValley.Content), false);
                }
            }
            this.SettingButtonStatus();
        }

        /// <summary>
        /// 測定時間コンボ変更時
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void MeasTimeCombo_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {

            var cBox = (ComboBox)sender;

            if (cBox.SelectedIndex != -1)
            {
                int index = cBox.SelectedIndex;

                // Index 0 disables the manual time combo; any positive index enables it.
                if (index == 0)
                {
                    this.cboManualTime.IsEnabled = false;
                }
                else if (index > 0)
                {
                    this.cboManualTime.IsEnabled = true;
                }

                //項目に色付け
                if (MainWindow.MainInstance != null)
                {
                    //選択している項目が異なっていれば測定時間と測定モードの項目に色付けを行う
                    if ((int)MainWindow.MainInstance.GetInfoData().AutoManual == index)
                    {
                        // When the mode matches the stored one, the label follows the manual time;
                        // with no manual time selected the label keeps its current color.
                        if (this.cboManualTime.SelectedIndex != -1)
                        {
                            // The time is derived from the item position in steps of 0.1 from 0.1:
                            // index 4 gives 4 × 0.1 + 0.1 = 0.5. The 0.0001 tolerance absorbs
                            // binary rounding in that sum.
                            double value = ((double)this.cboManualTime.SelectedIndex * 0.1) + 0.1;
                            if (Math.Abs(MainWindow.MainInstance.GetInfoData().ManualTime - value) < 0.0001)
                            {
                                this.lblMeasTime.Foreground = MainWindow.MainInstance.GetNormalColor();
                                MainWindow.MainInstance.MarkingEditPoint(this.Name, Convert.ToString(this.lblMeasTime.Content), false);
                            }
                            else
                            {
                                this.lblMeasTime.Foreground = MainWindow.MainInstance.GetEditColor();
                                MainWindow.MainInstance.MarkingEditPoint(this.Name, Convert.ToString(this.lblMeasTime.Content), true);
                            }
                        }
                    }
                    else
                    {
                        // A different mode alone marks the label as edited, whatever the time.
                        this.lblMeasTime.Foreground = MainWindow.MainInstance.GetEditColor();
                        MainWindow.MainInstance.MarkingEditPoint(this.Name, Convert.ToString(this.lblMeasTime.Content), true);
                    }
                }
            }
            else
            {
                if (MainWindow.MainInstance != null)
                {
                    this.lblMeasTime.Foreground = MainWindow.MainInstance.GetNormalColor();
                    MainWindow.MainInstance.MarkingEditPoint(this.Name, Convert.ToString(this.lblMeasTime.Content), false);
                }
            }
            this.SettingButtonStatus();
        }

        /// <summary>
        /// 測定モードコンボ変更時
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void MeasModeCombo_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Both controls can still be null while InitializeComponent is running.
            if ((this.txtFreq != null) && (this.cboMeasMode != null))
            {

                if (MainWindow.MainInstance != null)
                {
                    if (MainWindow.MainInstance != null)
                    {
                        if (this.cboMeasMode.SelectedIndex != -1)
                        {
                            // Index 0 makes the frequency box read-only and, if it is empty, fills
                            // it with 20.00 so the box is not left blank; any other index allows
                            // typing.
                            if (this.cboMeasMode.SelectedIndex == 0)
                            {
                                if (this.txtFreq.Text.Equals(String.Empty))
                                {
                                    double freqValue = Convert.ToDouble(20.0);
                                    this.txtFreq.Text = String.Format("{0:f2}", freqValue);
                                }
                                this.txtFreq.IsReadOnly = true;
                            }
                            else
                            {
                                this.txtFreq.IsReadOnly = false;
                            }

                            // SetEditColor_SyncMeas colors both the mode label and the frequency
                            // box from the selected mode and current text.
                            SetEditColor_SyncMeas(this.cboMeasMode.SelectedIndex, this.txtFreq.Text);
                        }
                        else
                        {
                            this.lblMeasMode.Foreground = MainWindow.MainInstance.GetNormalColor();
                            MainWindow.MainInstance.MarkingEditPoint(this.Name, Convert.ToString(this.lblMeasMode.Content), false);
                        }
                    }
                }
            }

            this.SettingButtonStatus();
        }

        /// <summary>
        /// 項目判定基準処理
        /// </summary>
        /// <param name="mode"></param>
        /// <param name="freq"></param>
        private void SetEditColor_SyncMeas(int mode, string freq)
        {
            bool check_1 = false;
            bool check_2 = false;

            if ((int)MainWindow.MainInstance.GetInfoData().SyncMode != mode)
            {
                check_1 = true;
            }

            try
            {
                double freq_2 = Convert.ToDouble(freq);
                double freq_3 = MainWindow.MainInstance.GetInfoData().Frequency;

                if (freq_3 != freq_2)
                {
                    check_2 = true;
                }
            }
            catch (Exception)
            {
                check_2 = false;
            }

            if (check_1 == true || check_2 == true)
            {
                this.lblMeasMode.Foreground = MainWindow.MainInstance.GetEditColor();
                MainWindow.MainInstance.MarkingEditPoint(this.Name, Convert.ToString(this.lblMeasMode.Content), true);
            }
            else
            {
                this.lblMeasMode.Foreground = MainWindow.MainInstance.GetNormalColor();
                MainWindow.MainInstance.MarkingEditPoint(this.Name, Convert.ToString(this.lblMeasMode.Content), false);
            }

            // Mode 0 gives the box the disabled background, matching its read-only state; any
            // other mode gets the enable background. Either way a changed value keeps the edit
            // foreground so the difference stays visible.
            if (mode == 0)
            {
                if (check_2)
                {
                    this.txtFreq.Foreground = MainWindow.MainInstance.GetEditColor();
                }
                else
                {
                    this.txtFreq.Foreground = MainWindow.MainInstance.GetForegroundDisableColor();
                }
                this.txtFreq.Background = MainWindow.MainInstance.GetDisableColor();
            }
            else
            {
                if (check_2)
                {
                    this.txtFreq.Foreground = MainWindow.MainInstance.GetEditColor();
                }
                else
                {
                    this.txtFreq.Foreground = MainWindow.MainInstance.GetNormalColor();
                }
                this.txtFreq.Background = MainWindow.MainInstance.GetEnableColor();
            }
        }

        /// <summary>
        /// 測定時間詳細コンボ変更時
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ManualTimeCombo_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {

            var cBox = (ComboBox)sender;

            if (MainWindow.MainInstance != null)
            {
                if (cBox.SelectedItem != null)
                {
                    var data = (ComboValue<string>)cBox.SelectedItem;
                    var value = data.ComboData;
                    // Items carry their time as text; if it does not parse, the label is left as
                    // it was.
                    if (double.TryParse(value, out double iValue))
                    {
                        // The time matches within 0.0001, but the label also depends on the mode,
                        // so the mode combo is compared before the label is cleared.
                        if (Math.Abs(MainWindow.MainInstance.GetInfoData().ManualTime - iValue) < 0.0001)
                        {
                            if (this.cboMeasTime.SelectedIndex != -1)
                            {
                                if ((int)MainWindow.MainInstance.GetInfoData().AutoManual == cboMeasTime.SelectedIndex)
                                {
                                    this.lblMeasTime.Foreground = MainWindow.MainInstance.GetNormalColor();
                                    MainWindow.MainInstance.MarkingEditPoint(this.Name, Convert.ToString(this.lblMeasTime.Content), false);
                                }
                                else
                                {
                                    this.lblMeasTime.Foreground = MainWindow.MainInstance.GetEditColor();
                                    MainWindow.MainInstance.MarkingEditPoint(this.Name, Convert.ToString(this.lblMeasTime.Content), true);
                                    this.SettingButtonStatus();
                                }
                            }
                        }
                        else
                        {
                            this.lblMeasTime.Foreground = MainWindow.MainInstance.GetEditColor();
                            MainWindow.MainInstance.MarkingEditPoint(this.Name, Convert.ToString(this.lblMeasTime.Content), true);
                            this.SettingButtonStatus();
                        }
                    }
                }
                else
                {
                    this.lblMeasTime.Foreground = MainWindow.MainInstance.GetNormalColor();
                    MainWindow.MainInstance.MarkingEditPoint(this.Name, Convert.ToString(this.lblMeasTime.Content), false);
                }
            }

            // The buttons are recomputed on every path; some paths above have already done so.
            this.SettingButtonStatus();
        }

        /// <summary>
        /// データ取得コンボ変更時
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void DataAcquisitionCombo_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            //項目に色付け
            if (this.cboDataAcquisition != null && this.cboDataAcquisition.SelectedIndex != -1)
            {
                // Only index 1 means automatic saving; index 0 and any other index map to manual,
                // the same rule GetSettingData uses.
                DataSaveMode mode = DataSaveMode.Manual;

                if (this.cboDataAcquisition.SelectedIndex == 1)
                {
                    mode = DataSaveMode.Auteo;
                }

                if (MainWindow.MainInstance != null)
                {
                    if (MainWindow.MainInstance.GetInfoData().DataAcquisition != mode)
                    {
                        this.lblDataAcquisition.Foreground = MainWindow.MainInstance.GetEditColor();
                        MainWindow.MainInstance.MarkingEditPoint(this.Name, Convert.ToString(this.lblDataAcquisition.Content), true);
                    }
                    else
                    {
                        this.lblDataAcquisition.Foreground = MainWindow.MainInstance.GetNormalColor();
                        MainWindow.MainInstance.MarkingEditPoint(this.Name, Convert.ToString(this.lblDataAcquisition.Content), false);
                    }
                }
            }
            else
            {
                if (MainWindow.MainInstance != null)
                {
                    this.lblDataAcquisition.Foreground = MainWindow.MainInstance.GetNormalColor();
                    MainWindow.MainInstance.MarkingEditPoint(this.Name, Convert.ToString(this.lblDataAcquisition.Content), false);
                }
            }

            this.SettingButtonStatus();
        }

        /// <summary>
        /// クローズアップレンズ変更時
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CloseupCombo_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {

            if (this.cboCloseup != null && MainWindow.MainInstance != null)
            {
                if (this.cboCloseup.SelectedIndex != -1)
                {
                    // The close-up lens index is compared with the stored value cast to int.
                    if ((int)MainWindow.MainInstance.GetInfoData().CloseUpLens != this.cboCloseup.SelectedIndex)
                    {
                        this.lblCloseup.Foreground = MainWindow.MainInstance.GetEditColor();
                        MainWindow.MainInstance.MarkingEditPoint(this.Name, Convert.ToString(this.lblCloseup.Content), true);
                    }
                    else
                    {
                        this.lblCloseup.Foreground = MainWindow.MainInstance.GetNormalColor();
                        MainWindow.MainInstance.MarkingEditPoint(this.Name, Convert.ToString(this.lblCloseup.Content), false);
                    }
                }
                else
                {
                    this.lblCloseup.Foreground = MainWindow.MainInstance.GetNormalColor();
                    MainWindow.MainInstance.MarkingEditPoint(this.Name, Convert.ToString(this.lblCloseup.Content), false);
                }
            }

            this.SettingButtonStatus();
        }

        /// <summary>
        /// 測定毎の保存＜保存ボタン＞押下時
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SaveBtn_Click(object sender, RoutedEventArgs e)
        {
            // IsProcess and SetProcess form a busy guard shared with the OK, Load and Cancel
            // handlers: while a process is flagged a second click returns at once; otherwise this
            // handler claims the flag before doing anything.
            if (MainWindow.MainInstance.IsProcess())
            {
                return;
            }
            else
            {
                MainWindow.MainInstance.SetProcess();
            }

            // The file is written only when no frequency or CCF text is invalid; otherwise error
            // 2015 is reported and nothing is saved.
            if (!CheckInputDataIsError())
            {
                CsvDataFile csvFile = new CsvDataFile();

                String InstrumentSetting = MainWindow.MainInstance.GetProductName();
                int InTimAutoManual = this.cboMeasTime.SelectedIndex;

                // The selected manual time item carries its time as text, which is parsed into
                // InTim.
                ComboValue<string> WaitForMTime = (ComboValue<string>)this.cboManualTime.SelectedItem;
                Double WaitForMTimeDbl;
                double.TryParse(WaitForMTime.ComboData, out WaitForMTimeDbl);
                Double InTim = WaitForMTimeDbl;


                int SimuMesMode = this.cboMeasMode.SelectedIndex;
                double d;
                // Unparsable frequency text is saved as 20.00, the default
                // MeasModeCombo_SelectionChanged writes into an empty box; GetSettingData falls
                // back to 60.0 instead.
                double SimuMesFreqData = 20.00;
                if (Double.TryParse(this.txtFreq.Text, out d))
                {
                    SimuMesFreqData = d;
                }
                int WavePV = this.cboPeakValley.SelectedIndex;
                int DataColl = this.cboDataAcquisition.SelectedIndex;
                int CloseUpLen = this.cboCloseup.SelectedIndex;
                // The spin value is saved as 3 only when it is exactly 3; every other value is
                // saved as 4.
                int InstrumentSet = (Convert.ToInt16(this.spnDigits.Value) == 3) ? 3 : 4;
                int LumiUnitSel;
                int DateFormat;
                int Language;
                int AutoPow;
                int ReAlertSet;
                int LcdLevel;
                double d2;
                // The CCF coefficient is saved as 1.0 when its text does not parse.
                double CcfCoefficient = 1.0000000;

                if (Double.TryParse(this.txtCcfSetting.Text, out d2))
                {
                    CcfCoefficient = d2;
                }

                // One entry per color-space check box in baseline order, 1 when checked; the row
                // writer spreads them over five cells of a single row.
                List<int> ColCor = new List<int>();
                ColCor.Add(this.chkLvxy.IsChecked == true ? 1 : 0);
                ColCor.Add(this.chkLvuv.IsChecked == true ? 1 : 0);
                ColCor.Add(this.chkLvTcpDuv.IsChecked == true ? 1 : 0);
                ColCor.Add(this.chkXYZ.IsChecked == true ? 1 : 0);
                ColCor.Add(this.chkLvLambdadPe.IsChecked == true ? 1 : 0);
                // Radio states are written as 1 or 0; the trailing notes name the enum member that
                // 1 stands for.
                int LevelButtonOpe = this.rbtnToggle.IsChecked == true ? 1 : 0;	// ToggleStatus.On
                int CcfOnOff = this.rbtnCcfOn.IsChecked == true ? 1 : 0;	//CCFMode.CcfOn


                // Unit, auto power off and calibration alert are written as enum values, not
                // control positions, so the file holds the numbers SetDisplayData casts back.
                LumiUnitSel = (this.rbtnCdm.IsChecked == true ? (int)Dradevio.LuminanceUnit.cdm2 : (int)Dradevio.LuminanceUnit.fL);
                DateFormat = this.cboDateFormat.SelectedIndex;
                Language = this.cboLanguage.SelectedIndex;
                AutoPow = this.rbtnPowerOn.IsChecked == true ? (int)Dradevio.AutoPowerOff.On : (int)Dradevio.AutoPowerOff.Off;
                ReAlertSet = this.rbtnCalibOn.IsChecked == true ? (int)PeriodicCalibNotify.ON : (int)PeriodicCalibNotify.OFF;
                // Brightness is saved as a level, not an index: index 1 is written as 4, and
                // SetLcdBrightness turns it back into an index on load.
                LcdLevel = MAX_BRIGHTNESS_VALUE - cboBrightnessLevel.SelectedIndex;

                String Version = csvFile.GetAssemblyVersion();

                //各項目を動的変数リストへ登録する
                String[] header_w_c = new String[]
                {
                    //共通の項目　ここから
                    "Instrument Setting",
                    "Instrument:",
                    "Version:",
                    "Integration Time:" ,
                    "Integration Time(Sec):",
                    "Peak/Valley:",

                    //共通の項目　ここまで
                    "Synchronous Measurement:",
                    "Synchronous Measurement(Hz):",

                    "Close-up Lens:",
                    "Color Space:",
                    "x,y Decimal Places:",
                    "Save Measurement:",
                    "Measurement Button:",	// １＝トグル
                    "Luminance Unit:",	// 輝度単位
                    "Auto Power Off:",	// 自動電源オフ
                    "Brightness:",	// 輝度
                    "Date Format:",	// 時刻情報表示
                    "Language:",	// 言語表示
                    "Calibration Alert:"

                };

                // Each data row pairs a write type with a value and must sit at the same position
                // as its header; the leading {null, null} row makes the "Instrument Setting" title
                // row write its header alone. Both CS tables hold 19 rows.
                object[,] data_w = new object[,]
                {
                    {null, null},
                    {CsvWriteType.CharacterString,  InstrumentSetting} ,
                    {CsvWriteType.CharacterString,  Version},
                    {CsvWriteType.IntValue,  InTimAutoManual},
                    {CsvWriteType.CharacterString,  InTim},

                    {CsvWriteType.IntValue,  WavePV},

                    {CsvWriteType.IntValue,  SimuMesMode},
                    {CsvWriteType.CharacterString,  SimuMesFreqData},

                    {CsvWriteType.IntValue,  CloseUpLen},
                    {CsvWriteType.IntValue,  ColCor},

                    {CsvWriteType.IntValue,  InstrumentSet},
                    {CsvWriteType.IntValue,  DataColl},
                    {CsvWriteType.IntValue,  LevelButtonOpe},
                    {CsvWriteType.IntValue,  LumiUnitSel},
                    {CsvWriteType.IntValue,  AutoPow},
                    {CsvWriteType.IntValue,  LcdLevel},
                    {CsvWriteType.IntValue,  DateFormat},
                    {CsvWriteType.IntValue,  Language},
                    {CsvWriteType.IntValue,  ReAlertSet},

                };

                // The LS layout drops Color Space and x,y Decimal Places and inserts CCF ON/OFF
                // and CCF right after Peak/Valley; SetDisplayData reads rows in exactly this order
                // for each product type.
                String[] header_w_ls = new String[]
                {
                    //共通の項目　ここから
                    "Instrument Setting",
                    "Instrument:",
                    "Version:",
                    "Integration Time:" ,
                    "Integration Time(Sec):",
                    "Peak/Valley:",
                    //共通の項目　ここまで
                    "CCF ON/OFF:",
                    "CCF:",
                    "Synchronous Measurement:",
                    "Synchronous Measurement(Hz):",
                    "Close-up Lens:",
                    "Save Measurement:",
                    "Measurement Button:",	// １＝トグル
                    "Luminance Unit:",	// 輝度単位
                    "Auto Power Off:",	// 自動電源オフ
                    "Brightness:",	// 輝度
                    "Date Format:",	// 時刻情報表示
                    "Language:",	// 言語表示
                    "Calibration Alert:"

                };

                // Same 19-row pairing as the CS table, in the LS header order.
                object[,] data_w_ls = new object[,]
                {
                    {null, null},
                    {CsvWriteType.CharacterString,  InstrumentSetting} ,
                    {CsvWriteType.CharacterString,  Version},
                    {CsvWriteType.IntValue,  InTimAutoManual},
                    {CsvWriteType.CharacterString,  InTim},

                    {CsvWriteType.IntValue,  WavePV},
                    {CsvWriteType.IntValue,  CcfOnOff},
                    {CsvWriteType.CharacterString,  CcfCoefficient},

                    {CsvWriteType.IntValue,  SimuMesMode},
                    {CsvWriteType.CharacterString,  SimuMesFreqData},

                    {CsvWriteType.IntValue,  CloseUpLen},

                    {CsvWriteType.IntValue,  DataColl},
                    {CsvWriteType.IntValue,  LevelButtonOpe},
                    {CsvWriteType.IntValue,  LumiUnitSel},
                    {CsvWriteType.IntValue,  AutoPow},
                    {CsvWriteType.IntValue,  LcdLevel},
                    {CsvWriteType.IntValue,  DateFormat},
                    {CsvWriteType.IntValue,  Language},
                    {CsvWriteType.IntValue,  ReAlertSet},

                };


                //各項目を登録する処理を呼び出してます
                String[] header_w;
                object[,] data_w_comm;
                int rowPos = 0;
                if (MainWindow.MainInstance != null)
                {
                    // A product name containing "CS" selects the CS tables; any other name gets
                    // the LS tables. Each header goes into column 0 of its row and the value
                    // follows it.
                    if (MainWindow.MainInstance.GetProductName().Contains("CS"))
                    {
                        header_w = header_w_c;
                        data_w_comm = data_w;
                        foreach (String name in header_w)
                        {
                            csvFile.Add(rowPos, CsvWriteType.CharacterString, name);
                            // Rows with a null write type write only their header.
                            if (data_w_comm[rowPos, 0] != null)
                            {
                                // A List<int> value is written element by element into the same
                                // row. Any other value is written once through ToString with
                                // commas replaced by periods, so 0.5 formatted as "0,5" under a
                                // comma culture is saved as "0.5"; SetDisplayData reverses this
                                // with NumberDecimalSep.
                                if (data_w_comm[rowPos, 1].GetType().Equals(typeof(List<Int32>)))
                                {
                                    List<Int32> value_List = (List<Int32>)data_w_comm[rowPos, 1];

                                    foreach (Int32 value in value_List)
                                    {
                                        csvFile.Add(rowPos, (CsvWriteType)data_w_comm[rowPos, 0], value.ToString());
                                    }
                                }
                                else
                                {
                                    //doSeralizeで小数点表示が文化圏で表示が違うため修正
                                    csvFile.Add(rowPos, (CsvWriteType)data_w_comm[rowPos, 0], data_w_comm[rowPos, 1].ToString().Replace(",", "."));
                                }
                            }
                            rowPos++;
                        }
                    }
                    else
                    {
                        // The LS branch runs the same loop; header and data tables are chosen
                        // together so the row positions line up.
                        header_w = header_w_ls;
                        data_w_comm = data_w_ls;
                        foreach (String name in header_w)
                        {
                            csvFile.Add(rowPos, CsvWriteType.CharacterString, name);
                            if (data_w_comm[rowPos, 0] != null)
                            {
                                if (data_w_comm[rowPos, 1].GetType().Equals(typeof(List<Int32>)))
                                {
                                    List<Int32> value_List = (List<Int32>)data_w_comm[rowPos, 1];

                                    foreach (Int32 value in value_List)
                                    {
                                        csvFile.Add(rowPos, (CsvWriteType)data_w_comm[rowPos, 0], value.ToString());
                                    }
                                }
                                else
                                {
                                    //doSeralizeで小数点表示が文化圏で表示が違うため修正
                                    csvFile.Add(rowPos, (CsvWriteType)data_w_comm[rowPos, 0], data_w_comm[rowPos, 1].ToString().Replace(",", "."));
                                }
                            }
                            rowPos++;
                        }
                    }
                }

                //設定ファイルへ出力する
                {
                    // Each save is numbered with the main window's counter: with the counter at 2
                    // the file is InstrumentSetting2.txt. The counter advances only on an Ok
                    // result, so a failed write reuses the number.
                    StringBuilder csvName = new StringBuilder();
                    csvName.Clear();
                    csvName.Append("InstrumentSetting");
                    csvName.Append(Convert.ToString(((MainWindow)MainWindow.MainInstance).InstrumentSettingSaveCount));
                    csvName.Append(".txt");

                    var ret = csvFile.OutputCsvData(String.Empty, csvName.ToString(), Settings.Default.NormalFile, CsvDataFile.Savetype.MeasSetting);

                    // An Ng result reports error 2003; results other than Ok and Ng do nothing.
                    if (ret == FileResult.Ng)
                    {
                        //error
                        this.SendErrorCode(2003);
                    }
                    else if (ret == FileResult.Ok)
                    {
                        //ok
                        ((MainWindow)MainWindow.MainInstance).InstrumentSettingSaveCount++;
                    }
                }
            }
            else
            {
                // Invalid frequency or CCF text reports 2015, the same code the OK handler uses.
                this.SendErrorCode(2015);
            }
        }

        /// <summary>
        /// Maps a check-box index to the index passed on for the product: LS adds 5, so index 2
        /// becomes 7, and any other product keeps it. If reading the product name throws, the
        /// exception is swallowed and −1 is returned.
        /// </summary>
        private int ConvertColorMode(int index)
        {
            try
            {
                //機種がinstLsならチェックボックスのインデックスに５を加算した値、違えばそのままコアライブラリに渡す処理にします。
                if (MainWindow.MainInstance.GetProductName().Contains("LS"))
                {
                    return (int)(index + 5);
                }
                else
                {
                    return index;
                }
            }
            catch (Exception e)
            {

            }

            return -1;
        }

        /// <summary>
        /// 測定条件＜Ok, Cancelボタン＞押下時
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OkBtn_Clickf_for_MeasCond(object sender, RoutedEventArgs e)
        {
            // Same busy guard as SaveBtn_Click.
            if (MainWindow.MainInstance.IsProcess())
            {
                return;
            }
            else
            {
                MainWindow.MainInstance.SetProcess();
            }

            // Proceeds only when the main window's IsTabMarker returns true for this view's Name;
            // otherwise only the cursor reset at the end runs.
            if (MainWindow.MainInstance.IsTabMarker(this.Name))
            {
                if (!CheckInputDataIsError())
                {
                    // The wait cursor and disabled buttons stay until the reply is handled below.
                    Mouse.OverrideCursor = Cursors.Wait;
                    ButtonEnabled(false);

                    MeasureSettingInfo data = new MeasureSettingInfo();

                    // GetSettingData fills every field from the controls and also copies the
                    // color-space selection into displayColorPresence, so the checks become the
                    // new baseline before the send result is known.
                    GetSettingData(data);

                    // ロジック側に単位を変更することを通知し、データを再取得　それに応じた内部値を更新
                    LuminanceUnit beforeLumiUnit = MainWindow.MainInstance.GetInfoData().Unit;
                    // The unit before the send is kept so a unit change can be detected after a
                    // successful send.
                    LuminanceUnit afterLumiUnit = data.Unit;

                    SendMeasureInfoCmd cmd = new SendMeasureInfoCmd(MainWindow.MainInstance.PeaksApi, MainWindow.MainInstance);
                    // The command wraps the main window's device API; its errorCode picks the
                    // branch below.
                    ReturnMessage ret = cmd.SetMeasurementInfoData(data);

                    if (ret.errorCode == ErrorDefine.KmSuccess)
                    {
                        // On success the edit coloring is cleared. If the unit changed, the main
                        // window converts its values, the target and user calibration views
                        // refresh their Lv labels, the target data and graph are recomputed, and
                        // OldSaveDataCnt is reset to 0; then the manual time is stored and the
                        // display refreshed.
                        AllApplyColorClear();
                        ButtonEnabled(true);

                        // 輝度単位の有無が存在した場合に,グラフ、輝度値の更新を行う
                        if (beforeLumiUnit != afterLumiUnit)
                        {
                            // 設定値を再計算し、
                            MainWindow.MainInstance.ChangeLuminanceUnit(afterLumiUnit);

                            // グラフの表示値の再計算
                            ((MainWindow)MainWindow.MainInstance).TargetSetting.SetLabelLvContent();
                            ((MainWindow)MainWindow.MainInstance).UserCalibration.SetLabelLvContent();
                            ((MainWindow)MainWindow.MainInstance).SetTargetData();
                            ((MainWindow)MainWindow.MainInstance).UpdateGraph();
                            ((MainWindow)MainWindow.MainInstance).OldSaveDataCnt = 0;
                        }
                        // 測定条件のデータを保有する
                        MainWindow.MainInstance.ChangeMeasurementInfo(data.ManualTime);

                        // 画面表示更新
                        MainWindow.MainInstance.ChangeDisplay();

                    }
                    else if (ret.errorCode == ErrorDefine.ErNoConnect)
                    {
                        // A lost connection is handed to CutoffBody; any other failure code goes
                        // to IsError.
                        MainWindow.MainInstance.CutoffBody();
                    }
                    else
                    {
                        MainWindow.MainInstance.IsError(this, ret.errorCode);
                    }
                }
                else
                {
                    // Invalid input reports 2015, the same code SaveBtn_Click uses.
                    MainWindow.MainInstance.IsError(this, 2015);
                }
            }
            // Clears the override entirely, whereas RenewalSendParameter sets the arrow.
            Mouse.OverrideCursor = null;
        }

        /// <summary>
        /// 測定条件＜Loadボタン＞押下時
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void LoadBtn_Click(object sender, RoutedEventArgs e)
        {
            if (MainWindow.MainInstance.IsProcess())
            {
                return;
            }
            else
            {
                MainWindow.MainInstance.SetProcess();
            }

            // This local backupCursor shadows the field of the same name; it restores whatever
            // override was active when the click arrived.
            Cursor backupCursor = Mouse.OverrideCursor;
            bool blnError = false;

            try
            {
                CsvDataFile csvFile = new CsvDataFile();

                // Reads the fixed name InstrumentSetting.txt, while SaveBtn_Click writes numbered
                // names.
                var ret = csvFile.LoadCsvData(String.Empty, "InstrumentSetting.txt");

                if (ret == FileResult.Ok)
                {
                    Dictionary<int, List<Object>> rowList = csvFile.LineData;
                    // An Ok result with no rows counts as an error.
                    if (rowList.Count > 0)
                    {
                        Mouse.OverrideCursor = Cursors.Wait;
                        // SetDisplayData rejects a wrong title or product name before touching any
                        // control, so a rejected file leaves the form as it was.
                        if (!SetDisplayData(csvFile))
                        {
                            blnError = true;
                        }
                    }
                    else
                    {
                        Debug.WriteLine("Not find InstrumentSetting.txt");
                        blnError = true;
                    }
                }
                else if (ret == FileResult.Ng)
                {
                    blnError = true;
                }
            }
            catch (Exception ex)
            {
                blnError = true;
            }

            // Every failure path, including exceptions from the file reader, ends in error 2002; a
            // result that is neither Ok nor Ng raises no error.
            if (blnError)
            {
                SendErrorCode(2002);
            }

            Mouse.OverrideCursor = backupCursor;
        }

        /// <summary>
        /// ファイルから読み込んだ測定条件を画面に表示する
        /// </summary>
        private bool SetDisplayData(CsvDataFile csv)
        {
            // Rows are read in the order SaveBtn_Click writes them. rowPos advances once per row,
            // and values are read from column 1 because column 0 holds the header text.
            int rowPos = 0;
            int colPos = 1;
            object data = 0;
            // The title row is read from column 0 and must be exactly "Instrument Setting", the
            // first header SaveBtn_Click writes.
            csv.SetData<string>(rowPos++, 0, out object prjName);

            if ((string)prjName != "Instrument Setting")
            {
                return false;
            }

            csv.SetData<string>(rowPos++, colPos, out object instSetting);

            // A file saved from another product is rejected, which keeps the layout read below in
            // step with the one written, provided LsCs was set by SetMeasuringSpecification.
            if ((string)instSetting != MainWindow.MainInstance.GetProductName())
            {
                return false;
            }

            // The version string is split into four parts and kept in the version properties; with
            // no version cell all four become 0.
            csv.SetData<string>(rowPos++, colPos, out object softVersion);
            if (softVersion != null)
            {
                csv.ConvertSoftVersion(softVersion.ToString(), out int major, out int minor, out int build, out int priv);
                MajorVer = major;
                MinorVer = minor;
                BuildVer = build;
                PrivateVer = priv;
            }
            else
            {
                MajorVer = 0;
                MinorVer = 0;
                BuildVer = 0;
                PrivateVer = 0;
            }

            // Auto/manual index first, then manual time, the order in which they were written.
            csv.SetData<int>(rowPos++, colPos, out data);
            SetAutoManual((int)data);

            // Decimals were saved with a period; replacing it with the current culture's separator
            // lets double.TryParse read "0.5" as 0.5 under a comma culture. A failed parse leaves
            // 0, which SetManualTime looks up like any other value, selecting the first item if it
            // is not found.
            csv.SetData<string>(rowPos++, colPos, out data);
            data = data.ToString().Replace(".", MainWindow.MainInstance.NumberDecimalSep);
            double.TryParse(data.ToString(), out double manualtime);

            SetManualTime(manualtime);

            csv.SetData<int>(rowPos++, colPos, out data);
            SetPeakValley((int)data);

            // The CCF rows exist only in the LS layout, so they are read only for TypeLs; reading
            // them for CS would shift every later row by two.
            if (LsCs == ProductType.TypeLs)
            { 
                csv.SetData<int>(rowPos++, colPos, out data);
                SetCcfOnOff((CCFMode)data);

                csv.SetData<string>(rowPos++, colPos, out data);
                data = data.ToString().Replace(".", MainWindow.MainInstance.NumberDecimalSep);
                double.TryParse(data.ToString(), out double value);
                SetCcfSetting(value);
            }

            csv.SetData<int>(rowPos++, colPos, out data);
            int getSyncMode = (int)data;
            SetSyncMode(getSyncMode);

            csv.SetData<string>(rowPos++, colPos, out data);
            data = data.ToString().Replace(".", MainWindow.MainInstance.NumberDecimalSep);
            double.TryParse(data.ToString(), out double valueDbl);
            SetSynchronousFrequency(valueDbl);

            // Recomputes the mode label and frequency box colors once both the mode and the
            // frequency text are in place.
            this.SetEditColor_SyncMeas(getSyncMode, data.ToString());

            csv.SetData<int>(rowPos++, colPos, out data);
            SetCloseupLenz((int)data);

            // CSの場合は色空間設定と桁数を読み込む
            if (LsCs == ProductType.TypeCs)
            {
                // The CS color-space row holds five cells in columns 1 to 5, and rowPos advances
                // once after all five. The values are applied to the check boxes, then each box is
                // recolored against displayColorPresence, which loading leaves unchanged.
                List<ColorModeDisplay> buf = new List<ColorModeDisplay>();
                for (int cnt = 0; cnt < 5; cnt++)
                {
                    csv.SetData<int>(rowPos, colPos + cnt, out data);
                    buf.Add((ColorModeDisplay)data);
                }
                rowPos++;
                SetSelectedDisplayColor(buf);
                CheckCHeckBoxValue(chkLvxy, ColorMode.Lvxy);
                CheckCHeckBoxValue(chkLvuv, ColorMode.Lvudvd);
                CheckCHeckBoxValue(chkLvTcpDuv, ColorMode.LvTcpDuv);
                CheckCHeckBoxValue(chkXYZ, ColorMode.XYZ);
                CheckCHeckBoxValue(chkLvLambdadPe, ColorMode.LvDwPe);

                // The digit count is applied and its label colored against the stored value.
                csv.SetData<int>(rowPos++, colPos, out data);
                SetNumberOfFigures((int)data);
                SetEditColor_Figure((int)data);
            }

            // The remaining rows are common to both layouts. Radio groups are recolored explicitly
            // because WPF raises Click only for user clicks; combos are recolored by this class's
            // SelectionChanged handlers when their index changes.
            csv.SetData<int>(rowPos++, colPos, out data);
            SetSaveMode((int)data);

            csv.SetData<int>(rowPos++, colPos, out data);
            SetToggleStatus((ToggleStatus)data);
            SetEditColor_MeasButton((ToggleStatus)data);

            csv.SetData<int>(rowPos++, colPos, out data);
            SetBrightnessUnit((LuminanceUnit)data);
            SetEditColor_LuminanceUnit((LuminanceUnit)data);

            csv.SetData<int>(rowPos++, colPos, out data);
            SetAutoPowerOff((AutoPowerOff)data);
            SetEditColor_AutoPowerOff((AutoPowerOff)data);

            csv.SetData<int>(rowPos++, colPos, out data);
            // The saved level is turned back into a combo index by SetLcdBrightness.
            SetLcdBrightness((BackLightLevel)((int)data));

            csv.SetData<int>(rowPos++, colPos, out data);
            SetDateFormat((DateFormat)data);

            csv.SetData<int>(rowPos++, colPos, out data);
            SetLanguage((DisplayLanguage)data);

            csv.SetData<int>(rowPos++, colPos, out data);
            SetPeriodicalCaribration((PeriodicCalibNotify)data);
            SetEditColor_PeriodicalCalibAlert((PeriodicCalibNotify)data);

            return true;
        }

        /// <summary>
        /// UI情報を再描画する
        /// </summary>
        private void UpdateMeasuringSpecification()
        {
            // Selects the stored auto/manual index and then reloads every control from the info
            // data, discarding unsent edits.
            cboMeasTime.SelectedIndex = (int)MainWindow.MainInstance.GetInfoData().AutoManual;
            SetMeasuringSpecification();
        }

        /// <summary>
        /// Peak/Valley表示変更処理
        /// </summary>
        /// <param name="data"></param>
        private void SetPeakValley(int data) 
        {
            // Every setter below wraps its control assignment in a try block and discards
            // exceptions, so a bad value leaves that control unchanged.
            try
            {
                cboPeakValley.SelectedIndex = data;
            }
            catch (Exception)
            {

            }

        }

        /// <summary>
        /// DatsSaveMode表示変更処理
        /// </summary>
        /// <param name="data"></param>
        private void SetSaveMode(int data)
        {
            try
            {
                cboDataAcquisition.SelectedIndex = data;
            }
            catch (Exception)
            {

            }

        }

        /// <summary>
        /// ColorModePresence表示変更処理
        /// </summary>
        /// <param name="data"></param>
        private void SetColorModePresence(List<ColorModeDisplay> objList)
        {
            try
            {
                //値を取得
                int index = 0;
                // Copies entries by position. An entry past the fifth throws, is caught, and skips
                // the check-box update; with fewer than five, the remaining entries keep their
                // previous values.
                foreach (ColorModeDisplay obj in objList)
                {
                    displayColorPresence[index++] = obj;
                }

                //チェックをいれる処理
                SetSelectedDisplayColor(displayColorPresence);
            }
            catch (Exception e)
            {

            }
        }

        /// <summary>
        /// チェックボックスに保存値を回復する処理
        /// </summary>
        /// <param name="settingList"></param>
        private void SetSelectedDisplayColor(List<ColorModeDisplay> settingList)
        {
            // Requires at least five entries; any entry other than UnDisplay checks its box.
            int pos = 0;

            chkLvxy.IsChecked = (settingList[pos++] == ColorModeDisplay.UnDisplay) ? false : true;
            chkLvuv.IsChecked = (settingList[pos++] == ColorModeDisplay.UnDisplay) ? false : true;
            chkLvTcpDuv.IsChecked = (settingList[pos++] == ColorModeDisplay.UnDisplay) ? false : true;
            chkXYZ.IsChecked = (settingList[pos++] == ColorModeDisplay.UnDisplay) ? false : true;
            chkLvLambdadPe.IsChecked = (settingList[pos++] == ColorModeDisplay.UnDisplay) ? false : true;


            // The color mode stored in the info data is checked and its box disabled so it cannot
            // be turned off; a mode outside the five cases only checks chkLvxy.
            ColorMode mode = MainWindow.MainInstance.GetInfoData().ColorMode;

            switch (mode)
            {
                case ColorMode.LvDwPe:
                    this.chkLvLambdadPe.IsChecked = true;
                    this.chkLvLambdadPe.IsEnabled = false;
                    break;

                case ColorMode.Lvxy:
                    this.chkLvxy.IsChecked = true;
                    this.chkLvxy.IsEnabled = false;
                    break;


                case ColorMode.LvTcpDuv:
                    this.chkLvTcpDuv.IsChecked = true;
                    this.chkLvTcpDuv.IsEnabled = false;
                    break;

                case ColorMode.Lvudvd:
                    this.chkLvuv.IsChecked = true;
                    this.chkLvuv.IsEnabled = false;
                    break;

                case ColorMode.XYZ:
                    this.chkXYZ.IsChecked = true;
                    this.chkXYZ.IsEnabled = false;
                    break;

                default:
                    chkLvxy.IsChecked = true;
                    break;
            }
        }

        /// <summary>
        /// DisplaySystem表示変更処理
        /// </summary>
        /// <param name="data"></param>
        private void SetDisplaySystem(int data) { }

        /// <summary>
        /// ManualTime表示変更処理
        /// </summary>
        /// <param name="data"></param>
        private void SetManualTime(double data)
        {
            try
            {
                // The time is formatted with one decimal in the current culture, so 0.5 becomes
                // "0.5" or "0,5", and looked up in the combo's data context; a value not found
                // selects the first item.
                string tryChangeString = String.Format("{0:f1}", data);

                ComboValue<string> change = new ComboValue<string>(tryChangeString);

                object dataContext = this.cboManualTime.DataContext;
                int index = ((ComboManualTimeData)dataContext).FindData(change.ComboData);

                if (index != -1)
                {
                    this.cboManualTime.SelectedIndex = index;
                }
                else
                {
                    this.cboManualTime.SelectedIndex = 0;
                }
            }
            catch(Exception e)
            {
                Debug.WriteLine(e);
            }
        }

        /// <summary>
        /// AutoManual表示変更処理
        /// </summary>
        /// <param name="data"></param>
        private void SetAutoManual(int data)
        {
            try
            {
                // Values above 1 fall back to 0; 0 and 1 are used directly as the combo index.
                if (1 < data)
                {
                    data = 0;
                    this.cboMeasTime.SelectedIndex = data;
                }
                else
                {
                    this.cboMeasTime.SelectedIndex = data;
                }
            }
            catch (Exception)
            {

            }

        }

        /// <summary>
        /// SyncMode表示変更処理
        /// </summary>
        /// <param name="data"></param>
        private void SetSyncMode(int data)
        {
            try
            {
                // Only 1 selects the second item; every other value, including out-of-range ones,
                // selects the first.
                if (data == 1)
                {
                    this.cboMeasMode.SelectedIndex = 1;
                }
                else
                {
                    this.cboMeasMode.SelectedIndex = 0;
                }
            }
            catch (Exception)
            {

            }

        }

        /// <summary>
        /// Synchronous 表示変更処理
        /// </summary>
        /// <param name="data"></param>
        private void SetSynchronousFrequency(double data)
        {
            try
            {
                // Two decimals in the current culture, so 60 shows as "60.00".
                String change = String.Format("{0:F2}", data);
                this.txtFreq.Text = change;
            }
            catch (Exception)
            {

            }

        }

        /// <summary>
        /// Colodup lnes 表示変更処理
        /// </summary>
        /// <param name="data"></param>
        private void SetCloseupLenz(int data)
        {
            try
            {
                // Negative values are ignored instead of clearing the selection.
                if (0 <= data)
                {
                    this.cboCloseup.SelectedIndex = data;
                }
            }
            catch (Exception)
            {

            }

        }

        /// <summary>
        /// LuminanceUnit 表示変更処理
        /// </summary>
        /// <param name="data"></param>
        private void SetBrightnessUnit(LuminanceUnit data)
        {
            try
            {
                // Both radios are set from the value; a value equal to neither unit leaves both
                // unchecked.
                this.rbtnCdm.IsChecked = (data == LuminanceUnit.cdm2) ? true : false;
                this.rbtnFl.IsChecked = (data == LuminanceUnit.fL) ? true : false;
            }
            catch (Exception)
            {

            }

        }

        /// <summary>
        /// 日付表示変更処理
        /// </summary>
        /// <param name="data"></param>
        private void SetDateFormat(DateFormat data)
        {
            try
            {
                this.cboDateFormat.SelectedIndex = (int)data;
            }
            catch (Exception)
            {

            }
        }

        /// <summary>
        /// 言語表示変更処理
        /// </summary>
        /// <param name="data"></param>
        private void SetLanguage(DisplayLanguage data)
        {
            try
            {
                // The combo index is the DisplayLanguage value; changing it runs
                // LanguageCombo_SelectionChanged, which forces cd/m² for Traditional Chinese.
                this.cboLanguage.SelectedIndex = (int)data;
            }
            catch (Exception)
            {

            }
        }

        /// <summary>
        /// AutoPowerOff 表示変更処理
        /// </summary>
        /// <param name="data"></param>
        private void SetAutoPowerOff(AutoPowerOff data)
        {
            try
            {
                this.rbtnPowerOn.IsChecked = (data == AutoPowerOff.On) ? true : false;
                this.rbtnPowerOff.IsChecked = (data == AutoPowerOff.Off) ? true : false;
            }
            catch (Exception)
            {

            }
        }

        /// <summary>
        /// 校正期限通知表示変更処理
        /// </summary>
        /// <param name="data"></param>
        private void SetPeriodicalCaribration(PeriodicCalibNotify data)
        {
            try
            {
                this.rbtnCalibOn.IsChecked = (data == PeriodicCalibNotify.ON) ? true : false;
                this.rbtnCalibOff.IsChecked = (data == PeriodicCalibNotify.OFF) ? true : false;
            }
            catch (Exception)
            {

            }
        }

        /// <summary>
        /// MesButtonOperation 表示変更処理
        /// </summary>
        /// <param name="data"></param>
        private void SetToggleStatus(ToggleStatus data)
        {
            try
            {
                this.rbtnStd.IsChecked = (data == ToggleStatus.OFF) ? true : false;
                this.rbtnToggle.IsChecked = (data == ToggleStatus.ON) ? true : false;
            }
            catch (Exception)
            {

            }
        }

        /// <summary>
        /// LCDBrightness 表示変更処理
        /// </summary>
        /// <param name="data"></param>
        private void SetLcdBrightness(BackLightLevel data)
        {
            try
            {
                // LevelOff selects index 0, the same item as level 5; any other level uses index =
                // MAX_BRIGHTNESS_VALUE − level, so level 5 is index 0 and level 1 is index 4.
                if (data == BackLightLevel.LevelOff)
                {
                    this.cboBrightnessLevel.SelectedIndex = 0;
                }
                else
                {
                    this.cboBrightnessLevel.SelectedIndex = MAX_BRIGHTNESS_VALUE - (int)data;
                }
            }
            catch (Exception)
            {

            }

        }

        /// <summary>
        /// CcfON/OFF 表示変更処理
        /// </summary>
        /// <param name="data"></param>
        private void SetCcfOnOff(CCFMode data)
        {
            try
            {
                // Both radios are set explicitly; WPF raises Checked for programmatic changes too,
                // so the CCF Checked handlers update the read-only state and label color.
                this.rbtnCcfOn.IsChecked = (data == CCFMode.CcfOn) ? true : false;
                this.rbtnCcfOff.IsChecked = (data == CCFMode.CcfOff) ? true : false;
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Ccf設定 表示変更処理
        /// </summary>
        /// <param name="data"></param>
        private void SetCcfSetting(double data)
        {
            try
            {
                // Three decimals, so 1 shows as "1.000".
                String change = String.Format("{0:F3}", data);
                this.txtCcfSetting.Text = change;
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// 数値表示領域の小数点以下の桁数
        /// </summary>
        /// <param name="data"></param>
		private void SetNumberOfFigures(int data)
        {
            try
            {
                // The spin takes the stored digit count directly.
                spnDigits.Value = data;
            }
            catch (Exception)
            {

            }
        }

        /// <summary>
        /// Displayを読み込み、SetSimpleSettingに設定
        /// </summary>
        /// <param name="settingData"></param>
        private void GetSettingData(MeasureSettingInfo settingData)
        {
            // Builds the outgoing settings from the controls, substituting a fixed default
            // wherever a combo has no selection or a text does not parse.
            int autoManual = this.cboMeasTime.SelectedIndex;

            settingData.AutoManual = (MeasTimeMode)((autoManual != -1) ? autoManual : 0);

            ComboValue<string> waitTime = (ComboValue<string>)this.cboManualTime.SelectedItem;

            Double waitTimeValue;
            String getStr;
            getStr = waitTime.ComboData;
            Double.TryParse(Convert.ToString(getStr), out waitTimeValue);
            settingData.ManualTime = waitTimeValue;

            // Index 0 sends SyncMode.SyncMeas and every other index SyncMode.Sync; SetSyncMode,
            // going the other way, selects index 1 only for a stored value of 1.
            settingData.SyncMode = (this.cboMeasMode.SelectedIndex == 0) ? SyncMode.SyncMeas : SyncMode.Sync;

            // If the frequency text does not parse, 60.0 is sent.
            settingData.Frequency = 60.0;
            if (Double.TryParse(txtFreq.Text, out double freq))
            {
                settingData.Frequency = freq;
            }

            int peakValley = this.cboPeakValley.SelectedIndex;
            settingData.PeakValley = (PeakValley)((peakValley != -1) ? peakValley : 0);

            int dataAcquisition = this.cboDataAcquisition.SelectedIndex;
            settingData.DataAcquisition = (dataAcquisition == 1) ? DataSaveMode.Auteo : DataSaveMode.Manual;

            int closeup = this.cboCloseup.SelectedIndex;
            settingData.CloseUpLens = (CloseUpLensType)((closeup != -1) ? closeup : 0);

            settingData.DisplayType = MainWindow.MainInstance.GetMonitorDisplayType();

            // The digit count is sent as 3 only when the spin holds exactly 3; every other value
            // sends 4.
            settingData.NumberOfFigures = (Convert.ToInt16(this.spnDigits.Value) == 3) ? 3 : 4;

            int levelPos = cboBrightnessLevel.SelectedIndex;
            // No brightness selection sends level 3; otherwise index 0 sends 5 and index 4 sends
            // 1.
            settingData.LcdBrightness = (BackLightLevel)((levelPos != -1) ? MAX_BRIGHTNESS_VALUE - levelPos : 3);

            settingData.Unit = (this.rbtnCdm.IsChecked == true) ? LuminanceUnit.cdm2 : LuminanceUnit.fL;

            int dateFmt = this.cboDateFormat.SelectedIndex;
            settingData.DateFormat = (DateFormat)((dateFmt != -1) ? dateFmt : 0);

            int lang = this.cboLanguage.SelectedIndex;
            settingData.Language = (DisplayLanguage)((lang != -1) ? lang : 0);

            int autoPw = (this.rbtnPowerOn.IsChecked == true) ? 1 : 0;
            settingData.AutoPowerOff = (AutoPowerOff)((autoPw != -1) ? autoPw : 1);

            settingData.PeriodicalCaribration = (this.rbtnCalibOn.IsChecked == true) ? PeriodicCalibNotify.ON : PeriodicCalibNotify.OFF;

            // The channel settings have no controls here, so the stored values are passed through.
            settingData.UserProofreadingCh = MainWindow.MainInstance.GetInfoData().UserProofreadingCh;		//ch
            settingData.TargetValueCh = MainWindow.MainInstance.GetInfoData().TargetValueCh;			//Ch

            settingData.CcfOnOff = (this.rbtnCcfOn.IsChecked == true) ? CCFMode.CcfOn : CCFMode.CcfOff;
            if (txtCcfSetting.Text.Equals(String.Empty))
            {
                settingData.CcfSetting = 1.0;
            }
            else
            {
                settingData.CcfSetting = Convert.ToDouble(this.txtCcfSetting.Text);
            }

            // Builds the color-space list in baseline order, hands it to the settings object and
            // then makes it the local baseline through SetColorModePresence, which also re-applies
            // the check boxes and keeps the stored color mode's box checked.
            List<ColorModeDisplay> value = new List<ColorModeDisplay>();
            value.Add((this.chkLvxy.IsChecked == true) ? ColorModeDisplay.Display : ColorModeDisplay.UnDisplay);
            value.Add((this.chkLvuv.IsChecked == true) ? ColorModeDisplay.Display : ColorModeDisplay.UnDisplay);
            value.Add((this.chkLvTcpDuv.IsChecked == true) ? ColorModeDisplay.Display : ColorModeDisplay.UnDisplay);
            value.Add((this.chkXYZ.IsChecked == true) ? ColorModeDisplay.Display : ColorModeDisplay.UnDisplay);
            value.Add((this.chkLvLambdadPe.IsChecked == true) ? ColorModeDisplay.Display : ColorModeDisplay.UnDisplay);

            settingData.SetColorModePresence(value);
            SetColorModePresence(value);

            // The active color mode is taken from the stored info data, not from the check boxes.
            settingData.ColorMode = MainWindow.MainInstance.GetInfoData().ColorMode;

            settingData.ToggleOnOff = (this.rbtnToggle.IsChecked == true) ? ToggleStatus.ON : ToggleStatus.OFF;
        }

        /// <summary>
        /// アプライ処理背景色変更があるか
        /// </summary>
        /// <returns></returns>
        private bool CheckApplyText()
        {
            // Reports whether anything needs re-applying: any text box with the error background,
            // or any tracked label or check box whose foreground is not the normal color.
            ScreenLib scrLib = new ScreenLib();
            List<TextBox> list = new List<TextBox>();
            scrLib.GetControls<TextBox>(this, "TextBox", ref list);


            //エラーがある場合は呼ばなくていいので　呼ばない　
            bool findError = false;

            foreach (TextBox item in list)
            {
                // != compares references, because WPF brushes define no == operator, so a match
                // needs the very object the main window returns; the same holds for the Is*Apply
                // helpers below.
                if (item.Background == MainWindow.MainInstance.GetErrorColor())
                {
                    findError = true;
                }
            }


            if (findError)
            {
                return true;
            }

            if (IsSimpleSettingApply())
            {
                return true;
            }

            if (IsMeasuringSpecificationApply())
            {
                return true;
            }

            if (IsTheBodySettingApply())
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// 簡易設定項目のアプライ処理必要判定処理
        /// </summary>
        /// <returns></returns>
        private bool IsSimpleSettingApply()
        {
            // Simple-setting group: measurement time and Peak/Valley.
            if (this.lblMeasTime.Foreground != MainWindow.MainInstance.GetNormalColor())
            {
                return true;
            }

            if (this.lblPeakValley.Foreground != MainWindow.MainInstance.GetNormalColor())
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// 測定仕様項目のアプライ処理必要判定処理
        /// </summary>
        /// <returns></returns>
        private bool IsMeasuringSpecificationApply()
        {
            // Measuring-specification group, including the five color-space check boxes, which
            // carry their own edit color.
            if (this.lblCCF.Foreground != MainWindow.MainInstance.GetNormalColor())
            {
                return true;
            }

            if (this.lblMeasMode.Foreground != MainWindow.MainInstance.GetNormalColor())
            {
                return true;
            }

            if (this.lblCloseup.Foreground != MainWindow.MainInstance.GetNormalColor())
            {
                return true;
            }

            if (this.lblColorSelect.Foreground != MainWindow.MainInstance.GetNormalColor())
            {
                return true;
            }

            if (this.lblFigure.Foreground != MainWindow.MainInstance.GetNormalColor())
            {
                return true;
            }

            if (this.lblDataAcquisition.Foreground != MainWindow.MainInstance.GetNormalColor())
            {
                return true;
            }

            if (this.lblMeasurementBtn.Foreground != MainWindow.MainInstance.GetNormalColor())
            {
                return true;
            }

            if (this.brightnessLabel.Foreground != MainWindow.MainInstance.GetNormalColor())
            {
                return true;
            }

            if (this.chkLvxy.Foreground != MainWindow.MainInstance.GetNormalColor())
            {
                return true;
            }

            if (this.chkLvuv.Foreground != MainWindow.MainInstance.GetNormalColor())
            {
                return true;
            }

            if (this.chkLvTcpDuv.Foreground != MainWindow.MainInstance.GetNormalColor())
            {
                return true;
            }

            if (this.chkXYZ.Foreground != MainWindow.MainInstance.GetNormalColor())
            {
                return true;
            }

            if (this.chkLvLambdadPe.Foreground != MainWindow.MainInstance.GetNormalColor())
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// 本体設定項目のアプライ処理必要判定処理
        /// </summary>
        /// <returns></returns>
        private bool IsTheBodySettingApply()
        {
            // Body-setting group: auto power off, brightness, date format, language and
            // calibration alert.
            if (this.lblAutoPowerOff.Foreground != MainWindow.MainInstance.GetNormalColor())
            {
                return true;
            }

            if (this.lblBrightness.Foreground != MainWindow.MainInstance.GetNormalColor())
            {
                return true;
            }

            if (this.lblDateFormat.Foreground != MainWindow.MainInstance.GetNormalColor())
            {
                return true;
            }

            if (this.lbllanguage.Foreground != MainWindow.MainInstance.GetNormalColor())
            {
                return true;
            }

            if (this.lblPeriodicalCalib.Foreground != MainWindow.MainInstance.GetNormalColor())
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// CCF係数有効無効
        /// </summary>
        /// <param name="enable"></param>
        private void CcfCoefficientEnable(bool enable)
        {
            // Off makes the CCF box read-only but keeps its text, and GetSettingData still sends
            // that coefficient along with CcfOff.
            if (enable)
            {
                this.txtCcfSetting.IsReadOnly = false;
            }
            else
            {
                this.txtCcfSetting.IsReadOnly = true;
            }


            // Non-empty text that parses is validated (LS only) and painted: error background when
            // out of range; otherwise read-only boxes get the disabled palette, with the edit
            // foreground if the value differs from the stored coefficient by more than 0.000001,
            // and editable boxes get the normal palette.
            if (this.txtCcfSetting.Text != String.Empty)
            {
                if (double.TryParse(this.txtCcfSetting.Text, out double number))
                {

                    //入力されているCcf値をチェックする処理
                    if (MainWindow.MainInstance.IsProductTypeLs())
                    {
                        // The parsed number goes back through Convert.ToString in the current
                        // culture, so CheckCcfDataIsError parses it the same way.
                        if (CheckCcfDataIsError(Convert.ToString(number)))
                        {
                            //不正をマークする

                            txtCcfSetting.Background = MainWindow.MainInstance.GetErrorColor();
                        }
                        else
                        {
                            if (txtCcfSetting.IsReadOnly == true)
                            {
                                //cCFディセーブル化
                                txtCcfSetting.Background = MainWindow.MainInstance.GetDisableColor();

                                if (Math.Abs(MainWindow.MainInstance.GetInfoData().CcfSetting - Convert.ToDouble(this.txtCcfSetting.Text)) > 0.000001)
                                {
                                    this.txtCcfSetting.Foreground = MainWindow.MainInstance.GetEditColor();
                                }
                                else
                                {
                                    this.txtCcfSetting.Foreground = MainWindow.MainInstance.GetForegroundDisableColor();
                                }
                            }
                            else
                            {
                                //色を採用
                                txtCcfSetting.Background = MainWindow.MainInstance.GetEnableColor();
                                this.txtCcfSetting.Foreground = MainWindow.MainInstance.GetNormalColor();
                            }
                        }

                    }
                    else
                    {
                        // For products other than LS the box is shown in the disabled palette.
                        txtCcfSetting.Background = MainWindow.MainInstance.GetDisableColor();
                        this.txtCcfSetting.Foreground = MainWindow.MainInstance.GetForegroundDisableColor();
                    }
                }
                else
                {
                    // Text that does not parse gets the error background.
                    txtCcfSetting.Background = MainWindow.MainInstance.GetErrorColor();
                }
            }
            else
            {
                // Empty text is refilled with 1.000, the same default GetSettingData sends for an
                // empty box.
                if (this.txtCcfSetting.Text.Equals(String.Empty))
                {
                    double freqValue = Convert.ToDouble(1);
                    this.txtCcfSetting.Text = String.Format("{0:f3}", freqValue);
                }

                if (this.txtCcfSetting.IsReadOnly == true)
                {
                    txtCcfSetting.Background = MainWindow.MainInstance.GetDisableColor();
                    this.txtCcfSetting.Foreground = MainWindow.MainInstance.GetForegroundDisableColor();
                }
            }
        }

        /// <summary>
        /// エラーコード発行モジュール
        /// </summary>
        /// <param name="errCode"></param>
        private void SendErrorCode(int errCode)
        {
            // Reports through the main window's IsError with this view as the source.
            MainWindow.MainInstance.IsError(this, errCode);
        }

        /// <summary>
        /// 入力エラーのチェック
        /// </summary>
        /// <param name="txt"></param>
        /// <param name="flg"></param>
        private void CheckInputError(TextBox txt, bool flg = false)
        {
            // With flg set, Save and OK follow the text box's error background: the error color
            // disables both, anything else enables both.
            if (flg)
            {
                if (txt.Background.Equals(MainWindow.MainInstance.GetErrorColor()))
                {
                    this.btnSave.IsEnabled = false;
                    this.btnOk.IsEnabled = false;
                }
                else
                {
                    this.btnSave.IsEnabled = true;
                    this.btnOk.IsEnabled = true;
                }
            }
        }

        /// <summary>
        /// 測定条件＜Cancelボタン＞押下時
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CancelBtn_Click_for_MeasCond(object sender, RoutedEventArgs e)
        {
            if (MainWindow.MainInstance.IsProcess())
            {
                return;
            }
            else
            {
                MainWindow.MainInstance.SetProcess();
            }

            // Only when something is pending are the controls reloaded from the info data and the
            // coloring cleared; otherwise the form is left as it is.
            if (CheckApplyText())
            {
                UpdateMeasuringSpecification();
                AllApplyColorClear();
            }

            this.SettingButtonStatus();
        }

        /// <summary>
        /// フォーカスが外れたタイミングを強制で行うために使用
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CcfSettingTxt_Loaded(object sender, RoutedEventArgs e)
        {
            // Each inversion is a real change of IsReadOnly, so anything bound to or triggered by
            // it is re-evaluated after loading, while the two inversions restore the original
            // value.
            var txtBox = sender as TextBox;
            if (txtBox != null)
            {
                // 一旦false->trueに書き換えて, 再度trueにもどす（Loaded後のため処理されないことを考慮し）
                this.txtCcfSetting.IsReadOnly = !this.txtCcfSetting.IsReadOnly;
                this.txtCcfSetting.IsReadOnly = !this.txtCcfSetting.IsReadOnly;
            }
        }

        /// <summary>
        /// フォーカスが外れたタイミングを強制で行うために使用
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FreqTxt_Loaded(object sender, RoutedEventArgs e)
        {
            // 一旦false->trueに書き換えて, 再度trueにもどす
            var txtBox = sender as TextBox;
            if (txtBox != null)
            {
                // Same double inversion for the frequency box.
                this.txtFreq.IsReadOnly = !this.txtFreq.IsReadOnly;
                this.txtFreq.IsReadOnly = !this.txtFreq.IsReadOnly;
            }
        }

        /// <summary>
        /// 簡易設定：マウスエンターイベント処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SimpleSetTab_MouseEnter(object sender, MouseEventArgs e) { }

        /// <summary>
        /// 簡易設定：マウスリーブイベント処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SimpleSetTab_MouseLeave(object sender, MouseEventArgs e) { }

        /// <summary>
        /// 保存ボタン、OKボタン、キャンセルボタン、読込ボタンの活性化制御
        /// </summary>
        /// <param name="flg"></param>
        private void ButtonEnabled(bool flg)
        {
            // Sets IsEnabled directly, unlike the SetControlEnable and SetControlDisable calls
            // used by the connection-state helpers.
            this.btnSave.IsEnabled = flg;
            this.btnOk.IsEnabled = flg;
            this.btnCancel.IsEnabled = flg;
            this.btnLoad.IsEnabled = flg;
        }

        /// <summary>
        /// 切断時の測定条件ボタンの制御
        /// </summary>
        private void SetControlWhenCutting()
        {
            // Disconnected layout: Load and Cancel are enabled, OK and the date button disabled,
            // and Save is enabled only when ScreenLib.IsDataEdit returns false and no required
            // field is blank.
            MainWindow.MainInstance.SetControlEnable(new object[] { 
                this.btnLoad
            });

            ScreenLib lib = new ScreenLib();
            if (lib.IsDataEdit(this) == false)
            {
			
                //周波数、及びCCf設定に空白がいた場合ボタン制御しない
                if (IsFrequencyAndCCfDataEdit() == false)
                {
                    MainWindow.MainInstance.SetControlEnable(new object[] { 
                        this.btnSave
                    });
                }
                else
                {
                    MainWindow.MainInstance.SetControlDisable(new object[] { 
                        btnSave
                    });
                }
            }
            else
            {
                MainWindow.MainInstance.SetControlDisable(new object[] { 
                    this.btnSave
                });
            }

            MainWindow.MainInstance.SetControlDisable(new object[] { 
                this.btnOk
            });

            MainWindow.MainInstance.SetControlEnable(new object[] { 
                this.btnCancel
            });

            MainWindow.MainInstance.SetControlDisable(new object[] { 
                this.btnDateRenewal
            });
        }

        /// <summary>
        /// CCF 書式チェック
        /// </summary>
        /// <returns></returns>
        private bool IsFrequencyAndCCfDataEdit()
        {
            // Returns true when a required field is blank: the CCF box while CCF is on for an LS
            // product, or the frequency box while sync mode index 1 is selected. Boxes are matched
            // by control name.
            ScreenLib lib = new ScreenLib();
            List<TextBox> ctrlList = new List<TextBox>();
            lib.GetControls<TextBox>(this, "TextBox", ref ctrlList);

            foreach(TextBox ctrl in ctrlList)
            {
                //CCFチェック
                if(ctrl.Name.Equals("txtCcfSetting"))
                {
                    if(this.rbtnCcfOn.IsChecked == true)
                    {
                        if(MainWindow.MainInstance.IsProductTypeLs())
                        {
                            if (ctrl.Text.Equals(String.Empty))
                            {
                                return true;
                            }
                        }
                    }
                }
                //周波数チェック　
                else if (ctrl.Name.Equals("txtFreq"))
                {
                    if(this.cboMeasMode.SelectedIndex == 1)
                    {
                        if (ctrl.Text.Equals(String.Empty))
                        {
                            return true;
                        }
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// 接続時の測定条件ボタンの制御
        /// </summary>
        private void SetControlWhenConnect()
        {
            // Connected layout: the same Save rule as when disconnected, with OK following Save,
            // and Cancel, Load and the date button enabled.
            MainWindow.MainInstance.SetControlEnable(new object[] { 
                this.btnLoad
            });

            ScreenLib lib = new ScreenLib();

            if (lib.IsDataEdit(this) == false)
            {
                //周波数、及びCCf設定に空白がいた場合ボタン制御しない
                if (IsFrequencyAndCCfDataEdit() == false)
                {
                    MainWindow.MainInstance.SetControlEnable(new object[] { 
                        this.btnSave
                    });

                    MainWindow.MainInstance.SetControlEnable(new object[] { 
                        this.btnOk
                    });
                }
                else
                {
                    MainWindow.MainInstance.SetControlDisable(new object[] { 
                        this.btnSave
                    });

                    MainWindow.MainInstance.SetControlDisable(new object[] { 
                        this.btnOk
                    });
                }
            }
            else
            {
                MainWindow.MainInstance.SetControlDisable(new object[] { 
                    this.btnSave
                });

                MainWindow.MainInstance.SetControlDisable(new object[] { 
                    this.btnOk
                });
            }

            MainWindow.MainInstance.SetControlEnable(new object[] { 
                this.btnCancel
            });

            MainWindow.MainInstance.SetControlEnable(new object[] { 
                this.btnDateRenewal
            });
        }

        /// <summary>
        /// 接続/切断時のボタンの制御
        /// </summary>
        private void SettingButtonStatus()
        {
            // Picks the layout from the live connection state; IsControlEnable does the same from
            // the state the main window pushes.
            if (MainWindow.MainInstance.IsConnectOk())
            {
                SetControlWhenConnect();
            }
            else
            {
                SetControlWhenCutting();
            }
        }

        /// <summary>
        /// 接続確立完了通知
        /// </summary>
        private void IsControlEnable(object sender, bool flg)
        {
            // Handler for ControlSettingEvent; flg carries the connection state pushed by the main
            // window.
            if (flg)
            {
                SetControlWhenConnect();
            }
            else
            {
                SetControlWhenCutting();
            }
        }

        /// <summary>
        /// Ccf
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CcfSetting_KeyUp(object sender, KeyEventArgs e)
        {
            if (!this.txtCcfSetting.IsReadOnly)
            {
                String str = ((TextBox)sender).Text;

                String str2 = String.Format("{0:f3}", MainWindow.MainInstance.GetInfoData().CcfSetting);
            }
        }

        /// <summary>
        /// データ入力エラーを確認する
        /// </summary>
        /// <returns></returns>
        private bool CheckInputDataIsError()
        {
            //入力できる値域を振り分けます。
            bool find_error = false;

            // Scans every TextBox that ScreenLib finds in this view. Frequency and CCF boxes are
            // validated by name, and every box gets its background reset: error color when
            // invalid, otherwise the enable or disable color by IsEnabled. Any invalid box makes
            // the result true.
            List<TextBox> list = new List<TextBox>();
            ScreenLib lib = new ScreenLib();
            lib.GetControls<TextBox>(this, "TextBox", ref list);

            foreach (TextBox item in list)
            {
                bool check = false;
                if (item.Name.Contains("txtFreq"))
                {
                    //周波数
                    check = CheckFreqDataIsError(item.Text);
                }
                else if (item.Name.Contains("txtCcfSetting"))
                {
                    //CCF
                    check = CheckCcfDataIsError(item.Text);
                }

                if (check == true)
                {
                     item.Background = MainWindow.MainInstance.GetErrorColor();                    
                }
                else if(item.IsEnabled == true)
                {
                    item.Background = MainWindow.MainInstance.GetEnableColor();
                }
                else
                {
                    item.Background = MainWindow.MainInstance.GetDisableColor();
                }

                find_error |= check;
                

            }

            return find_error;
				
        }

        /// <summary>
        /// 周波数入力値が正しい値か
        /// </summary>
        /// <param name="data"></param>
	    private bool CheckFreqDataIsError(string data)
        {
            // Same rules as CheckCcfDataIsError, but against the frequency limits and for every
            // product: empty text, unparsable text or a number that frequency reports as below or
            // above its limits is an error.
            if (data.Equals(String.Empty))
            {
                return true;
            }

            double number;

            if (double.TryParse(data, out number))
            {
                if (this.frequency.IsLower(number) || this.frequency.IsUpper(number))
                {
                    return true;
                }
                return false;
            }
            else
            {
                return true;
            }
        }

        /// <summary>
        /// 読み込んだ値の書式変更処理
        /// </summary>
        /// <param name="e"></param>
        private void ChangeDataFormat()
        {
            if (this.txtCcfSetting.IsEnabled)
            {
                txtCcfSetting.Text = ConvertValueData(txtCcfSetting);
            }
            txtFreq.Text = ConvertValueData(txtFreq);
        }

        /// <summary>
        /// 読込文字列を文字列:フォーマット変換して返す
        /// </summary>
        /// <param name="box">読み込みボックス変数</param>
        /// <returns>フォーマット変更された文字列</returns>
        private String ConvertValueData(TextBox box)
        {
            string ret_str = string.Empty;
            
            // Frequency gets two decimals and CCF three, so "5" becomes "5.00" or "5.000"; any
            // other box yields an empty string.
            if (box.Name.Equals("txtFreq"))
            {
                ret_str = String.Format("{0:f2}", Convert.ToDouble(txtFreq.Text));
            }
            else if (box.Name.Equals("txtCcfSetting"))
            {
                ret_str = String.Format("{0:f3}", Convert.ToDouble(txtCcfSetting.Text));
            }
            //文字列の書式再変換
            return ret_str;
        }

        /// <summary>
        /// Any text change, including assignments made by the setters in this class, paints the box
        /// and the mode label as edited without comparing values; SetEditColor_SyncMeas or
        /// AllApplyColorClear later recompute or clear that state.
        /// </summary>
        private void txtFreq_TextChanged(object sender, TextChangedEventArgs e)
        {
            ((TextBox)sender).Foreground = MainWindow.MainInstance.GetEditColor();
            ((TextBox)sender).Background = MainWindow.MainInstance.GetEnableColor();
            this.lblMeasMode.Foreground = MainWindow.MainInstance.GetEditColor();
            MainWindow.MainInstance.MarkingEditPoint(this.Name, this.lblMeasMode.Content.ToString(), true);
            SettingButtonStatus();
        }

        /// <summary>
        /// Same unconditional marking for the CCF box and its label.
        /// </summary>
        private void txtCcfSetting_TextChanged(object sender, TextChangedEventArgs e)
        {
            ((TextBox)sender).Foreground = MainWindow.MainInstance.GetEditColor();
            ((TextBox)sender).Background = MainWindow.MainInstance.GetEnableColor();
            this.lblCCF.Foreground = MainWindow.MainInstance.GetEditColor();
            MainWindow.MainInstance.MarkingEditPoint(this.Name, this.lblCCF.Content.ToString(), true);
            SettingButtonStatus();
        }

        /// <summary>
        /// 本体設定の言語切り替え通知
        /// </summary>
        public void ChangeMesCondiViewLang()
        {
            // Asks each combo's data context to rebuild its items after a language change. The
            // contexts are cast to their concrete classes, so each combo must be bound to the
            // matching type; the same empty object is passed to every refresh.
            object obj = new Object();

            object autoMan = cboMeasTime.DataContext;
            ((ComboAutoManuData)autoMan).ComboBoxRefresh(obj);

            object synchmes = cboMeasMode.DataContext;
            ((ComboSynchronousData)synchmes).ComboBoxRefresh(obj);

            object peakval = cboPeakValley.DataContext;
            ((ComboPeakValleyData)peakval).ComboBoxRefresh(obj);

            object brigtlevel = cboBrightnessLevel.DataContext;
            ((ComboBrightnessLevelData)brigtlevel).ComboBoxRefresh(obj);

            object datacoll = cboDataAcquisition.DataContext;
            ((ComboAutoManualSaveData)datacoll).ComboBoxRefresh(obj);

            object lensselect = cboCloseup.DataContext;
            ((ComboCloseupLensData)lensselect).ComboBoxRefresh(obj);

        }

        /// <summary>
        /// Sets the caption of the fL radio button to the given text.
        /// </summary>
        public void ChangefLDisplay(string str)
        {
            rbtnFl.Content = str;
        }

        #endregion

        #endregion
    }
}
