/*
 * Sets up the main window's controls once a device is connected, switches between the measurement
 * tab and the five setting sub-tabs, and runs the device calls for display mode, color mode and
 * trigger-off. Fields shared across these methods hold the tab state (activeTabMajor,
 * activeTabMinor, beforeSettingTabIndex), the connection and trigger state (connectOk, triggerOff)
 * and the flag that marks the ini file as changed (editIniFile). Each sub-tab click handler first
 * calls IsEditParameterCancel, which asks before discarding pending edits. It then resets the old
 * tab's colors, highlights the new one, selects its page and records beforeSettingTabIndex, which
 * SettingTabControls_SelectionChanged later uses to undo selections that are not allowed. Device
 * results come back as error codes: loadStep leads to CutoffBody, and any other failure is passed
 * to MainInstance.IsError.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Linq;
using System.Security;
using System.Reflection;
using System.Threading;
using System.Windows.Threading;
using Peaks_LightColorApplication.View;
using Peaks_LightColorApplication.ViewModel;
using Peaks_LightColorApplication.Model;
using DevExpress.Xpf.Grid;
using DevExpress.Xpf.Charts;
using Selretec.Translation;
using Selretec.Constants;
using Dradevio;
using Dradevio.CSLS100P;
using System.Windows.Controls.Primitives;
using System.Windows.Media;
using DevExpress.Xpf.Editors;

using System.Windows.Media.Animation;


namespace Peaks_LightColorApplication
{
    /// <summary>
    /// MainWindow.xaml の相互作用ロジック
    /// </summary>
    public partial class MainWindow : Window, IDisposable
    {
        #region ＜method＞
        // ----------------- USER FUNCTIONS -------------------
        /// <summary>
        /// 接続時の制御の設定
        /// </summary>
        private void SetControlWhenConnect()
        {
            #region ラジオボタンの制御
            // ラジオボタン - 使える
            IsEnabledRadioButton(true);
            // Checks the radio button that matches MeasureType before the switch below sets the
            // other controls; in Trigger mode this also sets triggerOff to true.
            SetMeasurementRadioButton();     // ラジオボタン
            // OneShot and Continious get the same setup, and Interval differs only in enabling the
            // spin button for the interval value. Trigger disables the combo boxes, the clear,
            // read and output controls and the measurement button. A MeasureType outside these
            // four cases leaves those controls as they were.
            switch (MeasureType)
            {
                case MeasurementSystem.OneShot:
                    SettingComboBoxEnable(true);
                    IsEnabledSpinButton(false);
                    SetButtonEffectiveInvalidity(true);
                    SetMeasurementButtonStatus(false, TranslationManager.Instance.Translate("MeasBtn"), "#FF50B4C8", "#FFFFFFFF", System.Windows.Media.Color.FromRgb(0x69, 0x69, 0x69));
                    SetMeasurementButtonStyle("#FF50B4C8", "#FF50B4C8", "#FFFFFFFF", System.Windows.Media.Color.FromRgb(0x4B, 0x4B, 0x4B));
                    break;
                case MeasurementSystem.Continious:
                    SettingComboBoxEnable(true);
                    IsEnabledSpinButton(false);
                    SetButtonEffectiveInvalidity(true);
                    SetMeasurementButtonStatus(false, TranslationManager.Instance.Translate("MeasBtn"), "#FF50B4C8", "#FFFFFFFF", System.Windows.Media.Color.FromRgb(0x69, 0x69, 0x69));
                    SetMeasurementButtonStyle("#FF50B4C8", "#FF50B4C8", "#FFFFFFFF", System.Windows.Media.Color.FromRgb(0x4B, 0x4B, 0x4B));
                    break;
                case MeasurementSystem.Interval:
                    SettingComboBoxEnable(true);
                    IsEnabledSpinButton(true);
                    SetButtonEffectiveInvalidity(true);
                    SetMeasurementButtonStatus(false, TranslationManager.Instance.Translate("MeasBtn"), "#FF50B4C8", "#FFFFFFFF", System.Windows.Media.Color.FromRgb(0x69, 0x69, 0x69));
                    SetMeasurementButtonStyle("#FF50B4C8", "#FF50B4C8", "#FFFFFFFF", System.Windows.Media.Color.FromRgb(0x4B, 0x4B, 0x4B));
                    break;
                case MeasurementSystem.Trigger:
                    SettingComboBoxEnable(false);
                    IsEnabledSpinButton(false);
                    // In trigger mode, data clearing, reading and file output stay off while the
                    // device is waiting for triggers.
                    SetControlDisable(AllData_Clear, Data_Read, File_Output);       // 無効にしたいコントロールリスト
                    SetMeasurementButtonDisable();
                    break;
            }
            #endregion

            // 測定タブ
            MainTabCntrol.SelectedIndex = 0;
            // 選択中の設定タブ
            ChangeActiveMinorTab(activeTabMinor);
            // 上位タブを測定タブにセット
            activeTabMajor = ActiveTab.MEASURE;
            // ChangeDisplayTab(false) recolors the top tabs and sets activeTabMajor to MEASURE
            // again, so the tab state and the tab colors agree.
            ChangeDisplayTab(false);        // 通常モードに色変更
            DeleteMarker(); // 全部のマーカーの削除

            // Raised with true only after all control states above are set; the null-conditional
            // call means having no subscriber does nothing.
            ControlSettingEvent?.Invoke(this, true);
        }

        /// <summary>
        /// TrendChartメニューアイテムの制御
        /// </summary>
        private void SetItemMenuEnable()
        {
            // For products whose name contains InitialLs, the trend chart menu item is disabled
            // and the graph color space is forced back to 0 with an "Lv" display item click. For
            // every other product the menu item is enabled.
            if (MainInstance.GetProductName().Contains(InitialLs))
            {
                if(graphColorSpaceType != 0)
                {
                    // The cursor is set only when the color space actually has to be switched;
                    // when it is already 0 nothing is sent.
                    SetCursole();
                    graphColorSpaceType = 0;
                    SendDisplayItemClick("Lv");
                }
                cmItemfortrend.IsEnabled = false;
            }
            else
            {
                cmItemfortrend.IsEnabled = true;
            }
        }
        /// <summary>
        /// 測定間隔の値が変わった時のイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void lstInterval_EditValueChanged(object sender, DevExpress.Xpf.Editors.EditValueChangedEventArgs e)
        {
            // The editor value is converted to int and stored in IntervalTime. The ini file is
            // marked changed only when the value differs from defaultInterval, and returning to
            // the default does not clear a flag that was set earlier.
            int intervalTime = Convert.ToInt32(lstInterval.Value);

            IntervalTime = intervalTime;
            if (defaultInterval != intervalTime)
            {
                this.editIniFile = true;
            }
        }
        /// <summary>
        /// 測定時間の値が変わったとき
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void lstCount_EditValueChanged(object sender, DevExpress.Xpf.Editors.EditValueChangedEventArgs e)
        {
            // Unlike the interval handler, this one marks the ini file as changed on every edit,
            // even when the count ends up equal to its starting value.
            int count = Convert.ToInt32(lstCount.Value);

            this.editIniFile = true;
            MeasureCount = count;
        }

        
        /// <summary>
        /// 定格値データ変更
        /// </summary>
        private void ChangeTargetData(int ch)
        {
            // When ch is nonzero, the standard value list is read from the device into infoData
            // while the cursor is shown. A loadStep result cuts off the device, and any other
            // result, success included, clears TargetSetting's backup channel. When ch is 0, only
            // the backup is cleared. Both paths end by refreshing the display.
            ReturnMessage err = new ReturnMessage();
            if (ch != 0)
            {
                // カーソル表示
                SetCursole();
                err = infoData.GetStandardValueDataList(peaksApi, coefArray);
                // loadStep is handled as everywhere else in this class, by calling CutoffBody
                // instead of showing an error.
                if (err.errorCode == loadStep)
                {
                    CutoffBody();
                }
                else
                {
                    TargetSetting.ClearBackupCh();
                }
                
                // カーソル非表示
                ClearCursole();
            }
            else
            {
                TargetSetting.ClearBackupCh();
            }
            ChangeDisplay();
        }

        /// <summary>
        /// Returns true only when all three values are within 1E-06 of DataNotyet. For example, if
        /// two of the three match and the third holds a real reading, num is 2 and the result is
        /// false.
        /// </summary>
        private bool IsLvError(double data1, double data2, double data3)
        {
            int num = 0;
            num += Math.Abs(data1- DataNotyet)<1E-06?1:0;
            num += Math.Abs(data2-DataNotyet) < 1E-06 ? 1 : 0;
            num += Math.Abs(data3- DataNotyet) < 1E-06 ? 1 : 0;

            if(num == 3)
            {
                return true;
            }
            return false;

        }

        /// <summary>
        /// 測定データ名の長さを制限する
        /// </summary>
        private void DataTable_CellValueChanged(object sender, DevExpress.Xpf.Grid.CellValueChangedEventArgs e)
        {
            // When the new name is null or longer than
            // Properties.Settings.Default.AutoNamingMaxCount, the row's DataName is set back to
            // the grid's current cell value; that value becomes null if it is not a string. For
            // example, with a limit of 10, an 11-character name is replaced and a 10-character
            // name is kept.
            string dataName = ((DataListItem)e.Row).DataName;

            if (dataName == null)
            {
                ((DataListItem)e.Row).DataName = this.DataGrid.CurrentCellValue as string;
                return;
            }

            if (Properties.Settings.Default.AutoNamingMaxCount < dataName.Length)
            {
                ((DataListItem)e.Row).DataName = this.DataGrid.CurrentCellValue as string;
            }
        }

        /// <summary>
        /// Uses reflection to build a RoutedEventHandler bound to this window's instance method
        /// named eventName, then detaches it from the control's Click event.
        /// Delegate.CreateDelegate throws if no matching method exists, and a control type with no
        /// Click event makes GetEvent return null. Delegates built from the same target and method
        /// compare equal, which is why a freshly built one can remove an earlier subscription.
        /// </summary>
        private void RemoveEvnt(Control delCtrl, string eventName)
        {
            Type handlerType = typeof(RoutedEventHandler);
            Action<Control, string> removeEv = (ctl, methodName) =>
            {
                var handler = Delegate.CreateDelegate(handlerType, this, eventName);
                ctl.GetType().GetEvent("Click").RemoveEventHandler(ctl, handler);};
            removeEv(delCtrl, eventName);
        }

        /// <summary>
        /// Mirrors RemoveEvnt and attaches the named method to Click. Calling it twice for the same
        /// control subscribes the handler twice, so the method then runs twice per click.
        /// </summary>
        private void AddEvnt(Control delCtrl, string eventName)
        {
            Type handlerType = typeof(RoutedEventHandler);
            Action<Control, string> addEv = (ctl, methodName) =>
            {
                var handler = Delegate.CreateDelegate(handlerType, this, eventName);
                ctl.GetType().GetEvent("Click").AddEventHandler(ctl, handler);
            };
            addEv(delCtrl, eventName);
        }
        #endregion

        #region ＜アクティブタブ設定＞
        /// <summary>
        /// 表示切り替えタブ
        /// </summary>
        /// <param name="sel">false：測定モード, true：設定モード</param>
        private void ChangeDisplayTab(bool sel = true)
        {
            // true highlights the setting tab and records SETTING; false highlights the
            // measurement tab and records MEASURE, so the colors and activeTabMajor change
            // together.
            if (sel)
            {
                SetSettingTabColor();
                activeTabMajor = ActiveTab.SETTING;
            }
            else
            {
                SetMeasureTabColor();
                activeTabMajor = ActiveTab.MEASURE;
            }
        }
        #endregion

        #region ＜documentタブ初期化＞
        /// <summary>
        /// 未接続時、選択できないタブは元に戻す
        /// </summary>
        private void SettingTabControls_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // While disconnected, selecting index 0, 2 or 3 is undone: index+2 gives 2, 4 or 5,
            // and the selection returns to beforeSettingTabIndex. Index 1 (display conditions)
            // gives 3 and index 4 (product information) gives 6, so these two stay selectable,
            // matching the click handlers below that skip the connectOk check.
            if (!(connectOk))
            {
                if ((SettingTabControls.SelectedIndex + 2) == 2 || (SettingTabControls.SelectedIndex + 2) == 4 || (SettingTabControls.SelectedIndex + 2) == 5)
                {
                    SettingTabControls.SelectedIndex = beforeSettingTabIndex;
                }
            }
        }
        #endregion

        // 全部のマーカーの削除
        public void DeleteMarker()
        {
            // Clears the edit markers of the four setting groups by name; the names passed here
            // must match the ones DeleteMarkingEditPoint recognizes.
            DeleteMarkingEditPoint("MeasureCond");
            DeleteMarkingEditPoint("DispCond");
            DeleteMarkingEditPoint("TargetSetting");
            DeleteMarkingEditPoint("UserCalibration");
            
        }

        /// <summary>
        /// Converts the Lv value of the first calibration entry and the first correction entry into
        /// the requested luminance unit.
        /// </summary>
        private void ChangeUserCalibDataList(Dradevio.LuminanceUnit unit, Peaks_LightColorApplication.Model.CaliblationData userCalibData,  Dradevio.ColorMode mode)
        {
            List<Dradevio.MeasurementData> calibDataList = userCalibData.MeasurementDataList;
            List<Dradevio.MeasurementData> correctDataList = userCalibData.CorrectDataList;
            // Calibration values are rescaled only outside ColorMode.XYZ mode, and only
            // element 0 of each list. Both lists must hold at least one entry, or indexing throws.
            if (mode != Dradevio.ColorMode.XYZ)
            {
                ChangeCalibData(calibDataList[0], unit);
                ChangeCalibData(correctDataList[0], unit);
            }
        }

        /// <summary>
        /// Places Lv in elements 0 and 3 of a four-element array and leaves 1 and 2 at zero. It
        /// converts fL to cd when the target unit is cdm2, and cd to fL otherwise. Only element 0
        /// of the result is written back, so the entry is updated in place and every other color
        /// space value is left as it was.
        /// </summary>
        private void ChangeCalibData(Dradevio.MeasurementData calibData, Dradevio.LuminanceUnit unit)
        {
            double[] lvValue = null;
            double befLv = calibData.ColorSpaceValue["Lv"];
            double[] tmp = new double[4];
            tmp[0] = tmp[3] = befLv;
            DisplayValueConversion conv = new DisplayValueConversion();
            if (unit == Dradevio.LuminanceUnit.cdm2)
            {
                lvValue = conv.ConvertFlToCd(tmp);
            }
            else
            {
                lvValue = conv.ConvertCdToFl(tmp);
            }

            calibData.ColorSpaceValue["Lv"] = lvValue[0];
        }

        /// <summary>
        /// Refreshes the grid columns, the measurement condition, target value and user calibration
        /// group visibility, and then the trend menu. SetItemMenuEnable runs last and may reset the
        /// graph color space to Lv for some products.
        /// </summary>
        private void SetControlVisibility()
        {
            // グリッド
            SetTopLastColumnIsEnabled();
            // グリッド
            SetMeasValueVisibility();
            // 測定条件グループボックス
            MeasureCond.SetCCfButtonVisibility();
            MeasureCond.SetColorSelectVisibility();
            MeasureCond.SetFigureVisibility();

            // 定格値グループボックス
            // 各機能 - 表色系の表示非表示
            TargetSetting.SetColorSpaceVisibility();
            // 定格値グループボックス
            // 各機能 - 定格値の設定の表示非表示
            TargetSetting.SetTargetSetVisibility();

            // 校正・一致化グループ
            // 各機能 - 表色系の表示非表示
            UserCalibration.SetColorSpaceVisibility();
            // 校正・一致化グループ
            // 各機能 - タイプ選択・一致化値取得の表示非表示
            UserCalibration.SetTypeOfCalibVisibility();

            SetItemMenuEnable();
        }

        /// <summary>
        /// Exactly one of the four radio buttons ends up checked; the default branch covers OneShot
        /// and any other value.
        /// </summary>
        private void SetMeasurementRadioButton()
        {
            switch (MeasureType)
            {
                case MeasurementSystem.Continious:
                    this.rbtn1Shot.IsChecked = false;
                    this.rbtnContinious.IsChecked = true;
                    this.rbtnInterval.IsChecked = false;
                    this.rbtnTrigger.IsChecked = false;
                    break;
                case MeasurementSystem.Interval:
                    this.rbtn1Shot.IsChecked = false;
                    this.rbtnContinious.IsChecked = false;
                    this.rbtnInterval.IsChecked = true;
                    this.rbtnTrigger.IsChecked = false;
                    break;
                case MeasurementSystem.Trigger:
                    this.rbtn1Shot.IsChecked = false;
                    this.rbtnContinious.IsChecked = false;
                    this.rbtnInterval.IsChecked = false;
                    // triggerOff is set before the trigger button is checked, so it is already
                    // true when WPF raises that button's Checked event.
                    triggerOff = true;
                    this.rbtnTrigger.IsChecked = true;
                    break;
                default:
                    this.rbtn1Shot.IsChecked = true;
                    this.rbtnContinious.IsChecked = false;
                    this.rbtnInterval.IsChecked = false;
                    this.rbtnTrigger.IsChecked = false;
                    break;
            }
        }

        #region 表示条件

        /// <summary>
        /// 表示条件のアクティブ化
        /// </summary>
        private void DispCondTab_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // IsEditParameterCancel returns false when this tab is already the recorded one, so
            // clicking the active display conditions tab does nothing. This tab needs no
            // connection and does not call TriggerModeOff.
            if(IsEditParameterCancel(1))
            {
                // Clears the previous minor tab's highlight before the new tab gets the accent
                // color.
                ResetActivetab(activeTabMinor);
                DispCondTab.Foreground = new SolidColorBrush(Color.FromRgb(0x50, 0xB4, 0xC8));
                DispCondTabLower.Background = new SolidColorBrush(Color.FromRgb(0x50, 0xB4, 0xC8));
                activeTabMinor = ActiveTab.DISPCOND;
                this.SettingTabControls.SelectedIndex = 1;

                DispCond.InitializeData();

                DeleteMarker(); // 全部のマーカーの削除
                // Recording the index here lets SelectionChanged undo a forbidden selection and
                // lets IsEditParameterCancel detect a click on the current tab.
                beforeSettingTabIndex = this.SettingTabControls.SelectedIndex;
            }
            

        }

        /// <summary>
        /// Returns false when index equals beforeSettingTabIndex. Otherwise, if MarkerBox holds
        /// text (pending edits), it asks with a Yes/No warning: No returns false and Yes returns
        /// true. With no marker text it returns true without asking. Example: on tab 2 with a
        /// marker, clicking tab 1 shows the dialog, and Yes lets the switch go ahead.
        /// </summary>
        private bool IsEditParameterCancel(int index)
        {
            if (beforeSettingTabIndex != index)
            {
                if (!this.MarkerBox.Text.Equals(string.Empty))
                {
                    string message = this.viewmodel.ParameterCancel;
        
                    var resultDialog = MessageBox.Show(this, message, "Warning Message", MessageBoxButton.YesNo, MessageBoxImage.Warning);
                    if (resultDialog == MessageBoxResult.No)
                    {
                        return false;
                    }
                }
                return true;
            }
            return false;
        }
        #endregion

        #region 測定条件
        /// <summary>
        /// 測定条件のアクティブ化
        /// </summary>
        private void InstrumentSetting_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // Measurement conditions can open only while connected, and trigger mode is turned off
            // before the tab changes.
            if (connectOk)
            {
                if (IsEditParameterCancel(0))
                {
                    TriggerModeOff();

                    ResetActivetab(activeTabMinor);
                    InstrumentSetting.Foreground = new SolidColorBrush(Color.FromRgb(0x50, 0xB4, 0xC8));
                    MeasurementCondTabLower.Background = new SolidColorBrush(Color.FromRgb(0x50, 0xB4, 0xC8));
                    activeTabMinor = ActiveTab.MEASUREMENTCOND;
                    this.SettingTabControls.SelectedIndex = 0;

                    // Reloads the measuring specification into the measurement condition panel
                    // each time the tab opens.
                    MeasureCond.SetMeasuringSpecification();

                    DeleteMarker(); // 全部のマーカーの削除
                    beforeSettingTabIndex = this.SettingTabControls.SelectedIndex;
                }
            }
        }
        #endregion

        #region 製品情報
        /// <summary>
        /// 製品情報のアクティブ化
        /// </summary>
        private void InformaitonTab_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // Product information needs no connection, like display conditions, but it still turns
            // trigger mode off.
            if(IsEditParameterCancel(4))
            {
                TriggerModeOff();

                ResetActivetab(activeTabMinor);

                InformaitonTab.Foreground = new SolidColorBrush(Color.FromRgb(0x50, 0xB4, 0xC8));
                InformaitonTabLower.Background = new SolidColorBrush(Color.FromRgb(0x50, 0xB4, 0xC8));
                activeTabMinor = ActiveTab.INFOMATION;


                this.SettingTabControls.SelectedIndex = 4;

                DeleteMarker(); // 全部のマーカーの削除
                beforeSettingTabIndex = this.SettingTabControls.SelectedIndex;
            }
            

        }
        #endregion

        #region ユーザー校正
        /// <summary>
        /// ユーザー校正のアクティブ化
        /// </summary>
        private void UserCalibTab_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // User calibration opens only while connected, and its data is reinitialized on every
            // activation.
            if (connectOk)
            {
                if (IsEditParameterCancel(3))
                {
                    TriggerModeOff();

                    ResetActivetab(activeTabMinor);
                    UserCalibTab.Foreground = new SolidColorBrush(Color.FromRgb(0x50, 0xB4, 0xC8));
                    UserCalibTabLower.Background = new SolidColorBrush(Color.FromRgb(0x50, 0xB4, 0xC8));
                    activeTabMinor = ActiveTab.USERCALIB;
                    this.SettingTabControls.SelectedIndex = 3;

                    UserCalibration.InitializeData();

                    DeleteMarker(); // 全部のマーカーの削除
                    beforeSettingTabIndex = this.SettingTabControls.SelectedIndex;
                }
            }
        }
        #endregion

        #region 定格値
        /// <summary>
        /// 定格値のアクティブ化
        /// </summary>
        private void TargetSettingTab_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // Target values open only while connected.
            if (connectOk)
            {
                if (IsEditParameterCancel(2))
                {
                    TriggerModeOff();

                    ResetActivetab(activeTabMinor);
                    TargetSettingTab.Foreground = new SolidColorBrush(Color.FromRgb(0x50, 0xB4, 0xC8));
                    TargetSettingTabLower.Background = new SolidColorBrush(Color.FromRgb(0x50, 0xB4, 0xC8));
                    activeTabMinor = ActiveTab.TARGETSETTING;
                    this.SettingTabControls.SelectedIndex = 2;

                    TargetSetting.InitializeData();

                    // After the data is reloaded, the panel's texts are updated to the current
                    // language.
                    TargetSetting.ChangeLanguage();

                    DeleteMarker(); // 全部のマーカーの削除
                    beforeSettingTabIndex = this.SettingTabControls.SelectedIndex;
                }
            }
        }
        #endregion

        #region ＜メジャータブ初期化＞
        /// <summary>
        /// 測定画面
        /// </summary>
        private void MeasureTab_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // Acts only when the top tab is not already MEASURE. It uses the same confirmation as
            // IsEditParameterCancel, written out inline; choosing No leaves every tab state
            // unchanged. activeTabMinor is kept, so the previous setting sub-tab stays recorded.
            if (activeTabMajor != ActiveTab.MEASURE)
            {
                if (!this.MarkerBox.Text.Equals(string.Empty))
                {
                    string message = this.viewmodel.ParameterCancel;

                    var resultDialog = MessageBox.Show(this, message, "Warning Message", MessageBoxButton.YesNo, MessageBoxImage.Warning);
                    if (resultDialog == MessageBoxResult.No)
                    {
                        return;
                    }
                }
                DeleteMarker(); // 全部のマーカーの削除
                activeTabMajor = ActiveTab.MEASURE;
                MainTabCntrol.SelectedIndex = 0;
                SetMeasureTabColor();   // 測定タブ上段の色
            }

        }
        #endregion

        #region 測定タブの制御
        /// <summary>
        /// 測定モードで切り替え(TriggerMode) OFF
        /// </summary>
        private void rbtnTrigger_UnChecked(object sender, RoutedEventArgs e)
        {
            // When trigger mode is left, the setting tab and the right-click menu become usable
            // again.
            SettingTab.IsEnabled = true;
            RightClickMenuEnable(true);
        }
        #endregion

        /// <summary>
        /// dispValue is always a new three-element array. It is filled from the three display
        /// sample keys only when the read succeeds and the value dictionary is not empty; otherwise
        /// it stays all zeros. dispError and the return message come straight from the device call.
        /// </summary>
        private Dradevio.ReturnMessage GetDisplayValue(out double[] dispValue, out int dispError)
        {
            MeasurementData data = null;
            dispValue = new double[3];
            ReturnMessage ret = peaksApi.ReadDisplayValue(out data, out dispError);
            if (ret.errorCode == Dradevio.ErrorDefine.KmSuccess && 0 < data.ColorSpaceValue.Count)
            {
                dispValue[0] = data.ColorSpaceValue["DisplaySampleValue1"];
                dispValue[1] = data.ColorSpaceValue["DisplaySampleValue2"];
                dispValue[2] = data.ColorSpaceValue["DisplaySampleValue3"];
            }
            return ret;
        }

        /// <summary>
        /// 表示モードの送信
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="dispType"></param>
        private int ChangeDisplayMode(object sender, Dradevio.DispType dispType)
        {
            // Trigger mode is off and the cursor is set for the whole exchange, and TriggerModeOn
            // is reached again whatever error code comes back. The displayed value is rebuilt only
            // when both the mode change and the read succeed.
            TriggerModeOff();
            SetCursole();
            double[] dispValue;
            int dispError = 0;
            int oldMode = monitordata.DisplayColor;
            dispChangeButtonOn = true;

            // The color mode is captured before the command and passed to
            // ChangeMeasurementDisplayValue, whereas ChangeDisplayColorMode passes the new mode.
            ColorMode oldColorMode = infoData.ColorMode;

            ReturnMessage ret = sendCmd.SelectDisplayMode(sender, dispType);
            if (ret.errorCode == Dradevio.ErrorDefine.KmSuccess)
            {
                ret = GetDisplayValue(out dispValue, out dispError);
                if(ret.errorCode == Dradevio.ErrorDefine.KmSuccess)
                {
                    ChangeMeasurementDisplayValue(dispValue, dispType, oldColorMode, dispError);
                    MainInstance.IsError(this, ret.errorCode);
                }
            }

            // Handles a failure from either step: loadStep cuts off the device and other codes are
            // reported; success passes through.
            ErrorCompleteProcess(ret.errorCode);

            TriggerModeOn();
            return ret.errorCode;
                
        }

        /// <summary>
        /// Shared error ending: loadStep leads to CutoffBody, any other non-success code goes to
        /// MainInstance.IsError, and success does nothing.
        /// </summary>
        private void ErrorCompleteProcess(int code)
        {
            if (code == loadStep)
            {
                CutoffBody();
            }
            else if (code != Dradevio.ErrorDefine.KmSuccess)
            {
                MainInstance.IsError(this, code);
            }
        }
         
        /// <summary>
        /// Nothing is sent when mode is already current, and the method then returns the error code
        /// of a newly built ReturnMessage. The checkbox is updated only after the mode change and
        /// the read both succeed. Unlike ChangeDisplayMode, this method does not turn trigger mode
        /// off or on.
        /// </summary>
        private int ChangeDisplayColorMode(object sender, Dradevio.DispType dispType, Dradevio.ColorMode mode)
        {
            ReturnMessage ret = new ReturnMessage();
            if (infoData.ColorMode != mode)
            {
                double[] dispValue;
                ret = sendCmd.SelectColorMode(sender, mode);
                if (ret.errorCode == Dradevio.ErrorDefine.KmSuccess)
                {

                    int dispError = 0;
                    ret = GetDisplayValue(out dispValue, out dispError);
                    if (ret.errorCode == Dradevio.ErrorDefine.KmSuccess)
                    {
                        ChangeMeasurementDisplayValue(dispValue, dispType, mode, dispError);
                        UpdateColorModeCheckBox(mode);
                    }
                }

                ErrorCompleteProcess(ret.errorCode);

            }
            return ret.errorCode;
        }

        #region タブ色セット
        /// <summary>
        /// Gives the setting tab the accent color and dims the measurement tab; SetMeasureTabColor
        /// does the opposite. A new brush is created on every call.
        /// </summary>
        private void SetSettingTabColor()
        {
            SettingIcon1.Fill = new SolidColorBrush(Color.FromRgb(0x50,0xB4,0xC8));
            SettingIcon2.Fill = new SolidColorBrush(Color.FromRgb(0x50, 0xB4, 0xC8));
            SettingTab.Foreground = new SolidColorBrush(Color.FromRgb(0x50, 0xB4, 0xC8));
            SettingTabUpper.Background = new SolidColorBrush(Color.FromRgb(0x50, 0xB4, 0xC8));

            MeasureIcon.Fill = new SolidColorBrush(Color.FromRgb(0xFF, 0xFF, 0xFF));
            MeasureTab.Foreground = new SolidColorBrush(Color.FromRgb(0xFF, 0xFF, 0xFF));
            MeasureTabUpper.Background = new SolidColorBrush(Color.FromRgb(0x4B, 0x4B, 0x4B));
        }

        private void SetMeasureTabColor()
        {
            SettingIcon1.Fill = new SolidColorBrush(Color.FromRgb(0xFF, 0xFF, 0xFF));
            SettingIcon2.Fill = new SolidColorBrush(Color.FromRgb(0xFF, 0xFF, 0xFF));
            SettingTab.Foreground = new SolidColorBrush(Color.FromRgb(0xFF, 0xFF, 0xFF));
            SettingTabUpper.Background = new SolidColorBrush(Color.FromRgb(0x4B, 0x4B, 0x4B));

            MeasureIcon.Fill = new SolidColorBrush(Color.FromRgb(0x50, 0xB4, 0xC8));
            MeasureTab.Foreground = new SolidColorBrush(Color.FromRgb(0x50, 0xB4, 0xC8));
            MeasureTabUpper.Background = new SolidColorBrush(Color.FromRgb(0x50, 0xB4, 0xC8));
        }
        #endregion

        /// <summary>
        /// 表示値の更新
        /// </summary>
        private void ChangeDisplayValue()
        {
            // The display type comes from monitordata.DisplayMode and the color mode from
            // infoData, so the value shown follows the current settings. Errors are handled inline
            // in the same way as ErrorCompleteProcess.
            double[] dispValue;
            int dispError;
            Dradevio.DispType dispType = (Dradevio.DispType)monitordata.DisplayMode;
            ReturnMessage ret = GetDisplayValue(out dispValue, out dispError);
            if (ret.errorCode == loadStep)
            {
                CutoffBody();
            }
            else if (ret.errorCode == Dradevio.ErrorDefine.KmSuccess)
            {

                ChangeMeasurementDisplayValue(dispValue, dispType, infoData.ColorMode, dispError);
            }
            else
            {
                MainInstance.IsError(this, ret.errorCode);
            }
        }

        /// <summary>
        /// isProcessing becomes true right away and is reset by a callback queued at
        /// ApplicationIdle priority. The reset runs only after the dispatcher has finished its
        /// higher-priority work, so IsProcess reports true until the UI is idle.
        /// </summary>
        public void SetProcess()
        {
            this.isProcessing = true;
            this.Dispatcher.BeginInvoke(DispatcherPriority.ApplicationIdle,
                                 new Action(() => { this.isProcessing = false; }));
        }

        public bool IsProcess()
        {
            return this.isProcessing;
        }

        /// <summary>
        /// The X range is rounded up to a multiple of 5: 0 rows gives 5, 7 rows give 10 and 10 rows
        /// stay 10. The axis is widened to 1..count only when its maximum is smaller, so it never
        /// shrinks here. With renewal set, the Y range is recalculated before the chart data is
        /// refreshed.
        /// </summary>
        private void RenewalChartDrawing(bool renewal = true)
        {
            int count = meas.DataList.Count;
            if (count == 0)
            {
                count = 5;
            }
            else
            {
                for (; 0 != (count % 5); count++) ;     // 割り切れる数
            }
            if (graphCtrl.MaxValueX < count)
            {
                graphCtrl.SetAutoAxisXMinMaxRange(TrengGraph, 1, count);
            }
            if (renewal)
            {
                // 最大最小設定
                UpdateGraphRange();
            }

            TrendchartControl.UpdateData();
        }

        /// <summary>
        /// Clears cancelflag, re-enables settings, stops the interval task and resets the
        /// measurement button. The chart is then redrawn with a new range, and the right-click menu
        /// is enabled last.
        /// </summary>
        private void CancelInterval()
        {
            cancelflag = false;
            SettingTab.IsEnabled = true;
            StopIntervalTask();
            // メジャー-メジャー
            SetMeasurementButtonStatus(false, TranslationManager.Instance.Translate("MeasBtn"), "#FF50B4C8", "#FFFFFFFF", System.Windows.Media.Color.FromRgb(0x69, 0x69, 0x69));
            RenewalChartDrawing(true);
            RightClickMenuEnable(true);
        }

        /// <summary>
        /// Resets the save counter, moves NowSaveDataCnt into OldSaveDataCnt and sets JudgeReadData
        /// before sending code 1006.
        /// </summary>
        private void FinisheReadSampleData()
        {
            // カウンタの保存個数をクリアしておく
            saveDataCnt = 0;

            OldSaveDataCnt = NowSaveDataCnt;
            JudgeReadData = true;
            SendErrorCode(1006);
        }

        /// <summary>
        /// Acts only when connected and the trigger has not been turned off yet. On success
        /// triggerOff is set to true, and loadStep cuts off the device. Code 0x3c sets MeasureType
        /// back to Trigger, unchecks the sender (which must be a RadioButton), checks the trigger
        /// button and returns true. Any other code returns false and leaves triggerOff false.
        /// </summary>
        private bool IsCheckTriggerExecution(object sender)
        {
            ReturnMessage ret = new ReturnMessage();
            bool isTriggerMode = false;    // エラーが発生時にトリガーモードをオフにするため
            if (connectOk)
            {
                if (triggerOff == false)
                {
                    // Blocks the calling thread for 100 ms before the command is sent.
                    System.Threading.Thread.Sleep(100);
                    // Locks on peaksApi so the command does not interleave with other code that
                    // locks the same object.
                    lock (peaksApi)
                    {
                        ret = peaksApi.SetTriggerOnOff(Dradevio.TriggerStatus.Off, 0);
                    }

                    if (ret.errorCode == Dradevio.ErrorDefine.KmSuccess)
                    {
                        triggerOff = true;
                    }
                    else if (ret.errorCode == loadStep)
                    {
                        CutoffBody();
                    }
                    else if (ret.errorCode == 0x3c)
                    {
                        MeasureType = MeasurementSystem.Trigger;
                        ((RadioButton)sender).IsChecked = false;
                        this.rbtnTrigger.IsChecked = true;
                        isTriggerMode = true;
                    }
                }
            }

            return isTriggerMode;
        }

        /// <summary>
        /// 設定完了時のコントロール制御変更
        /// </summary>
        private void SetControlStatus()
        {
            // The spin button is turned off first; SetControlWhenConnect turns it on again in
            // Interval mode. The ini file is marked changed when the measurement type differs from
            // its default.
            IsEnabledSpinButton(false);
            SetControlWhenConnect();
            if (defaultMeasureType != MeasureType)
            {
                this.editIniFile = true;
            }
        }
        #region ＜キャリブレーション賞味期限＞
        /// <summary>
        /// キャリブレーションのダイアログ表示
        /// </summary>
        private void ShowPeriodicalCalibDialog()
        {
            // ShowDialog blocks until the dialog closes, so periodicalCalibDlg is non-null only
            // while the dialog is open; the Closed handler does nothing.
            periodicalCalibDlg = new PeriodicalCalibView(this);
            periodicalCalibDlg.Closed += new System.EventHandler((s, eArgs) =>
            {
            });
            periodicalCalibDlg.ShowDialog();
            periodicalCalibDlg = null;
        }
        #endregion
    }
}
