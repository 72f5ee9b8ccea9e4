/*
 * Handles the main window's settings, monitor and trend-graph interaction for a light and color
 * measuring application. Choosing a display item from the menu sets graphColorSpaceType.
 * SetTargetData then reads the matching target value through peaksApi into graphCtrl.TargetData,
 * and SendDisplayItemClick redraws the graph and relabels the Y axis. Clicks on the monitor column
 * headers step the displayed color mode through the modes flagged as displayed, and the Abs, Diff
 * and Ratio tabs switch the display type; both act only while connected and idle. Enable and
 * disable helpers lock the settings controls during measurement, and culture helpers switch the
 * resource language and the decimal separator of the shown values.
 */
namespace Peaks_LightColorApplication
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Security.Cryptography;
    using System.Threading.Tasks;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Input;
    using System.Windows.Media;

    public partial class MainWindow : Window, IDisposable
    {
        /// <summary>
        /// キャリブ 標準チャンネル
        /// </summary>
        /// <param name="selectCh">Current channel</param>
        /// <param name="setttingList">設定済みチャンネル</param>
        public void SetUserProofreadingCh(int selectCh, List<int> setttingList)
        {
            // Any exception while the channel list is rebuilt is shown in a message box instead of
            // being thrown, so the caller carries on with whatever the combo box holds at that
            // point.
            try
            {
                // Clearing first makes the list hold exactly the configured channels, so calling
                // this again replaces the entries instead of appending duplicates.
                this.CalibChState.Items.Clear();
                foreach (int ch in setttingList)
                {
                    // Channels show as "U" and at least two digits: channel 3 becomes "U03" and
                    // channel 12 becomes "U12". The format sets a minimum width, so 100 would
                    // print as "U100".
                    string chStr = string.Format("U{0:00}", ch);
                    this.CalibChState.Items.Add(chStr);
                }

                // With no configured channels, a single "U00" entry is added so the combo box
                // always has something to select.
                if (this.CalibChState.Items.Count == 0)
                {
                    this.CalibChState.Items.Add("U00");
                }

                // The selected channel goes through the same format, because selection matches the
                // string items by value. selectCh 5 selects "U05" only if that string was added
                // above.
                string chTitle = string.Format("U{0:00}", selectCh);
                this.CalibChState.SelectedItem = chTitle;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// 測定時間
        /// </summary>
        /// <param name="mode">測定方式</param>
        /// <param name="data">時間</param>
        private void SetManualTime(Dradevio.MeasTimeMode mode, double data)
        {
            try
            {
                string timeStr = string.Format("{0:f1}S", data);
                // Auto timing, and Sync mode whatever the timing mode, both select the first entry
                // of the measuring-time list and ignore data.
                if (mode == Dradevio.MeasTimeMode.Auto || this.infoData.SyncMode == Dradevio.SyncMode.Sync)
                {
                    this.MeasTimeState.SelectedIndex = 0;
                }
                else
                {
                    // A manual time maps to an index counted in tenths of a second: 0.5 s gives 5
                    // and 1.2 s gives 12. Rounding before the cast stops a product such as 11.9999
                    // from truncating to 11. Math.Round rounds exact halves to even.
                    double idx = Math.Round(data * 10);
                    this.MeasTimeState.SelectedIndex = (int)idx;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

////        表示項目()/////////////////////////////////

        /// <summary>
        /// Lv
        /// </summary>
        /// <param name="sender">parameter</param>
        /// <param name="e">parameter</param>
        private void DisplayItemLvClick(object sender, RoutedEventArgs e)
        {
            // Every display-item check is cleared first and the clicked one is then checked, so
            // exactly one item shows as selected even when the click repeats the current item.
            this.ResetSelectedItem();
            this.menuLv.IsChecked = true;

            // Clicking the item that is already shown only re-checks it. The cursor, target, graph
            // and axis are refreshed only when the type actually changes.
            if (this.graphColorSpaceType != 0)
            {
                // SetCursole runs while graphColorSpaceType still holds the previous item, before
                // the new type is stored and SendDisplayItemClick reads it.
                this.SetCursole();
                // The type numbers run 0 Lv, 1 x, 2 y, 3 u', 4 v', 5 Tcp, 6 duv, 7 X, 8 Y, 9 Z,
                // loadStep λd and 11 Pe. SetTargetData picks its branch and TargetData index from
                // these same numbers, so the two must stay in step.
                this.graphColorSpaceType = 0;
                // The string becomes the Y-axis label. SendDisplayItemClick appends a unit only to
                // "Lv", so the other items must carry any unit in the string passed here, as
                // Tcp[K] and Pe[%] do.
                this.SendDisplayItemClick("Lv");
            }
        }

        /// <summary>
        /// x
        /// </summary>
        /// <param name="sender">parameter</param>
        /// <param name="e">parameter</param>
        private void DisplayItemxClick(object sender, RoutedEventArgs e)
        {
            this.ResetSelectedItem();
            this.menux.IsChecked = true;

            // Type 1 is x, which SetTargetData reads from the Lvxy target record.
            if (this.graphColorSpaceType != 1)
            {
                this.SetCursole();
                this.graphColorSpaceType = 1;
                this.SendDisplayItemClick("x");
            }
        }

        /// <summary>
        /// y
        /// </summary>
        /// <param name="sender">parameter</param>
        /// <param name="e">parameter</param>
        private void DisplayItemyClick(object sender, RoutedEventArgs e)
        {
            this.ResetSelectedItem();
            this.menuy.IsChecked = true;
            // Type 2 is y, read from the same Lvxy record as x.
            if (this.graphColorSpaceType != 2)
            {
                this.SetCursole();
                this.graphColorSpaceType = 2;
                this.SendDisplayItemClick("y");
            }
        }

        /// <summary>
        /// u'
        /// </summary>
        /// <param name="sender">parameter</param>
        /// <param name="e">parameter</param>
        private void DisplayItemudClick(object sender, RoutedEventArgs e)
        {
            this.ResetSelectedItem();
            this.menud.IsChecked = true;

            // Type 3 is u', read from the Lvudvd target record.
            if (this.graphColorSpaceType != 3)
            {
                this.SetCursole();
                this.graphColorSpaceType = 3;
                this.SendDisplayItemClick("u'");
            }
        }

        /// <summary>
        /// v'
        /// </summary>
        /// <param name="sender">parameter</param>
        /// <param name="e">parameter</param>
        private void DisplayItemvdClick(object sender, RoutedEventArgs e)
        {
            this.ResetSelectedItem();
            this.menvd.IsChecked = true;

            // Type 4 is v', the second value of the Lvudvd record.
            if (this.graphColorSpaceType != 4)
            {
                this.SetCursole();
                this.graphColorSpaceType = 4;
                this.SendDisplayItemClick("v'");
            }
        }

        /// <summary>
        /// Tcp[K]
        /// </summary>
        /// <param name="sender">parameter</param>
        /// <param name="e">parameter</param>
        private void DisplayItemtcpClick(object sender, RoutedEventArgs e)
        {
            this.ResetSelectedItem();
            this.menutcp.IsChecked = true;
            // Type 5 is Tcp, read from the LvTcpDuv target record.
            if (this.graphColorSpaceType != 5)
            {
                this.SetCursole();
                this.graphColorSpaceType = 5;
                this.SendDisplayItemClick("Tcp[K]");
            }
        }

        /// <summary>
        /// duv
        /// </summary>
        /// <param name="sender">parameter</param>
        /// <param name="e">parameter</param>
        private void DisplayItemduvClick(object sender, RoutedEventArgs e)
        {
            this.ResetSelectedItem();
            this.menuduv.IsChecked = true;
            // Type 6 is duv, the second value of the LvTcpDuv record.
            if (this.graphColorSpaceType != 6)
            {
                this.SetCursole();
                this.graphColorSpaceType = 6;
                this.SendDisplayItemClick("duv");
            }
        }

        /// <summary>
        /// X
        /// </summary>
        /// <param name="sender">parameter</param>
        /// <param name="e">parameter</param>
        private void DisplayItemXClick(object sender, RoutedEventArgs e)
        {
            this.ResetSelectedItem();
            this.menuX.IsChecked = true;
            // Types 7 to 9 are X, Y and Z, all read from the XYZ target record.
            if (this.graphColorSpaceType != 7)
            {
                this.SetCursole();
                this.graphColorSpaceType = 7;
                this.SendDisplayItemClick("X");
            }
        }

        /// <summary>
        /// Y
        /// </summary>
        /// <param name="sender">parameter</param>
        /// <param name="e">parameter</param>
        private void DisplayItemYClick(object sender, RoutedEventArgs e)
        {
            this.ResetSelectedItem();
            this.menuY.IsChecked = true;
            if (this.graphColorSpaceType != 8)
            {
                this.SetCursole();
                this.graphColorSpaceType = 8;
                this.SendDisplayItemClick("Y");
            }
        }

        /// <summary>
        /// Z
        /// </summary>
        /// <param name="sender">parameter</param>
        /// <param name="e">parameter</param>
        private void DisplayItemZClick(object sender, RoutedEventArgs e)
        {
            this.ResetSelectedItem();
            this.menuZ.IsChecked = true;
            if (this.graphColorSpaceType != 9)
            {
                this.SetCursole();
                this.graphColorSpaceType = 9;
                this.SendDisplayItemClick("Z");
            }
        }

        /// <summary>
        /// λd
        /// </summary>
        /// <param name="sender">parameter</param>
        /// <param name="e">parameter</param>
        private void DisplayItemλdClick(object sender, RoutedEventArgs e)
        {
            this.ResetSelectedItem();
            this.menuλd.IsChecked = true;
            // λd uses loadStep instead of a literal. SetTargetData uses the same field both for
            // its λd branch and as the TargetData index, so the numbers match whatever loadStep
            // holds.
            if (this.graphColorSpaceType != loadStep)
            {
                this.SetCursole();
                this.graphColorSpaceType = loadStep;
                this.SendDisplayItemClick("λd[nm]");
            }
        }

        /// <summary>
        /// Pe
        /// </summary>
        /// <param name="sender">parameter</param>
        /// <param name="e">parameter</param>
        private void DisplayItempeClick(object sender, RoutedEventArgs e)
        {
            this.ResetSelectedItem();
            this.menupe.IsChecked = true;
            // Type 11 is Pe, read together with λd from the LvDwPe target record.
            if (this.graphColorSpaceType != 11)
            {
                this.SetCursole();
                this.graphColorSpaceType = 11;
                this.SendDisplayItemClick("Pe[%]");
            }
        }

        /// <summary>
        /// Unchecks every display-item menu entry. An item added to the menu must also be added
        /// here, or it could stay checked next to the newly selected one.
        /// </summary>
        private void ResetSelectedItem()
        {
            this.menuLv.IsChecked = false;
            this.menux.IsChecked = false;
            this.menuy.IsChecked = false;
            this.menud.IsChecked = false;
            this.menvd.IsChecked = false;
            this.menutcp.IsChecked = false;
            this.menuduv.IsChecked = false;
            this.menuX.IsChecked = false;
            this.menuY.IsChecked = false;
            this.menuZ.IsChecked = false;
            this.menuλd.IsChecked = false;
            this.menupe.IsChecked = false;
        }
        /// <summary>
        /// Display about warning message.
        /// IntervalTime <= required time and UI status is 1shot.
        /// </summary>
        /// <param name="manuTime">マニュアル測定時間</param>
        internal MessageBoxResult DisplayIntervalWarningMessage(double manuTime)
        {
            double time;
            // The required time is read from MainInstance's info data. In Manual mode it is twice
            // the manual time plus 0.5 s, so 1.2 s gives 2.9 s; Auto always uses 5.0 s.
            if (MainInstance.GetInfoData().AutoManual == Dradevio.MeasTimeMode.Manual)
            {
                time = (manuTime * 2.0) + 0.5;
            }
            else
            {
                time = 5.0;
            }

            // The warning appears only for one-shot measurement with no pending cancel, when the
            // interval is at or below the required time. With a 1.2 s manual time, an interval of
            // 2.9 warns and 3.0 does not. Every other case returns OK, so callers can go on
            // without a prompt.
            if (this.IntervalTime <= time && this.MeasureType == MeasurementSystem.OneShot && !cancelflag)
            {
                Peaks_LightColorApplication.Model.ErrorMessageTable dispMsg = new Model.ErrorMessageTable();
                // Message 1010 is shown with OK and Cancel, and the button the user pressed is
                // handed back so the caller decides whether to continue.
                MessageBoxResult pushKey = dispMsg.DisplayErrorMessage(MainInstance, 1010, Peaks_LightColorApplication.Model.ErrorIcon.Warning, MessageBoxButton.OKCancel);
                return pushKey;
            }

            return MessageBoxResult.OK;
        }

        /// <summary>
        /// 測定回数入力
        /// </summary>
        /// <param name="sender">parameter</param>
        /// <param name="e">parameter</param>
        private void CountLst_LostFocus(object sender, RoutedEventArgs e)
        {            
            // Convert.ToInt32 turns a null Value into 0, so an empty spin box is taken as a count
            // of 0.
            int count = Convert.ToInt32(this.lstCount.Value);
            // Only a changed count marks the settings as edited, so leaving the box without a
            // change does not flag the ini file.
            if (!count.Equals(this.MeasureCount))
            {
                // Once set, editIniFile stays true; this handler never clears it.
                if (!this.editIniFile)
                {
                    this.editIniFile = true;
                }

                this.MeasureCount = count;
            }
        }

        /// <summary>
        /// Maps each settings tab name to its marker TextBlock. Any other name leaves every marker
        /// unchanged.
        /// </summary>
        private void SetTabEditMaker(string tabName)
        {
            if (tabName.Equals("MeasureCond"))
            {
                SetTabMarker(tabName, this.MarkerBox1);
            }
            else if (tabName.Equals("DispCond"))
            {
                SetTabMarker(tabName, this.MarkerBox2);
            }
            else if (tabName.Equals("TargetSetting"))
            {
                SetTabMarker(tabName, this.MarkerBox3);
            }
            else if (tabName.Equals("UserCalibration"))
            {
                SetTabMarker(tabName, this.MarkerBox4);
            }
        }

        private void SetTabMarker(string tabName, TextBlock box)
        {
            // The tab shows "※" while editPointMaker has an entry for its name and is blanked
            // otherwise. Calling this after each edit or save therefore keeps the marker matching
            // the dictionary.
            if (editPointMaker.ContainsKey(tabName))
            {
                box.Text = "※";
            }
            else
            {
                box.Text = string.Empty;
            }
        }


        /// <summary>
        /// 測定データ表示
        /// メインパネル定期実行（1m秒間隔）
        /// </summary>
        /// <param name="paramList">表示データ</param>
        private void SetDisplayMeasurementData(List<object> paramList)
        {
            // Dispatcher.Invoke runs the lambda on the UI thread, so this can be called from a
            // measuring thread. Because the lambda is async, Invoke returns when it reaches its
            // first await, and the rest runs later on the UI thread.
            this.Dispatcher.Invoke(
                    new Action(async () =>
                    {
                        // The first pass covers columns 0 to columnNum-2 with index 0 and a last
                        // argument of 0. With columnNum 3 that is columns 0 and 1. The second pass
                        // then covers every column with its mapped index and 1.
                        for (int i = 0; i < this.columnNum - 1; i++)
                        {
                            displayItemsData.SetValueData(ref paramList, i, 0, 0);
                        }

                        // Yields for about a millisecond between the two passes, letting the
                        // dispatcher process other work before the second pass.
                        await Task.Delay(1);
                        for (int i = 0; i < this.columnNum; i++)
                        {
                            // columnMap must hold at least columnNum entries. Each one maps a
                            // display column to the display value it shows.
                            int index = this.columnMap[i];
                            displayItemsData.SetValueData(ref paramList, i, index, 1);
                        }

                        // SetErrorData runs after both passes, so the monitor shows paramList as
                        // the two passes left it.
                        mainWin.SetErrorData(paramList);
                    }));
        }

        /// <summary>
        /// モニターの表示列数（表示値1～3）
        /// </summary>
        private int columnNum = 3;

        /// <summary>
        /// 表示列ごとの表示値の番号（0：DisplaySampleValue1 ～ 2：DisplaySampleValue3）
        /// </summary>
        private int[] columnMap = new int[] { 0, 1, 2 };

        /// <summary>
        /// 表示値を表示する画面
        /// </summary>
        private MainWindow mainWin
        {
            // Returns the window itself, so calls made through mainWin act on this same instance.
            get { return this; }
        }

        /// <summary>
        /// 表示値をモニターに表示する（GetDisplayValueで読んだ値と同じ表示）
        /// </summary>
        /// <param name="paramList">表示タイプ、表示データ、エラー情報、表示列ごとの表示値</param>
        private void SetErrorData(List<object> paramList)
        {
            // paramList must hold the display type at index 0, the error code as an int at index 2
            // and the double array of values at index 3. A list built any other way makes these
            // casts throw InvalidCastException.
            this.ChangeMeasurementDisplayValue((double[])paramList[3], (Dradevio.DispType)paramList[0], this.infoData.ColorMode, (int)paramList[2]);
        }

        private void SettingComboBoxEnable(bool flg)
        {
            if (flg)
            {
                // The refresh methods receive a new, empty object as their argument.
                object obj = new object();
                var context = this.MeasTimeState.DataContext;
                // In Sync mode the time list is rebuilt for sync and left disabled, and
                // SetManualTime selects index 0. In the other modes the list is rebuilt and
                // enabled, then the saved time is selected. Both paths rebuild before selecting,
                // so the index refers to the new items. The DataContext must be a
                // ComboAutoManuDataforMain, or the cast throws.
                if (this.infoData.SyncMode == Dradevio.SyncMode.Sync)
                {
                    ((ViewModel.ComboAutoManuDataforMain)context).ComboBoxRefreshforSync(obj);
                    this.SetManualTime(this.infoData.AutoManual, this.infoData.ManualTime);
                    SetControlDisable(this.MeasTimeState);
                }
                else
                {
                    ((ViewModel.ComboAutoManuDataforMain)context).ComboBoxRefresh(obj);
                    SetControlEnable(this.MeasTimeState);
                    this.SetManualTime(this.infoData.AutoManual, this.infoData.ManualTime);
                }

                // These three combo boxes are enabled whatever the sync mode; only the
                // measuring-time list depends on it.
                SetControlEnable(new Control[]
                {
                    this.PeakValleyState,
                    this.TargetChState,
                    this.CalibChState,
                });
                return;
            }

            // Disabling covers the measuring-time list too, so all four settings combo boxes are
            // locked.
            SetControlDisable(new Control[]
            {
                this.PeakValleyState,
                this.MeasTimeState,                
                this.TargetChState,
                this.CalibChState,
            });

            return;
        }

        /// <summary>
        /// Enables or disables the trend and grid context menus together, so both share one state.
        /// </summary>
        private void RightClickMenuEnable(bool flg)
        {
            if (flg)
            {
                SetControlEnable(new Control[] { this.cmfortrend, this.cmforgrid });
            }
            else
            {
                SetControlDisable(new Control[] { this.cmfortrend, this.cmforgrid });
            }

            return;
        }

        /// <summary>
        /// Lv表示
        /// </summary>
        /// <param name="sender">parameter</param>
        /// <param name="e">parameter</param>
        private void Column1Last_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            if (!this.connectOk)
            {
                return;
            }

            // isProcessing drops repeated clicks. It is cleared by a callback queued at
            // ApplicationIdle priority, so clicks stay ignored until the dispatcher has run its
            // pending higher-priority work, including the color-mode change below, which runs
            // within this handler.
            if (this.isProcessing)
            {
                return;
            }

            this.isProcessing = true;
            Dispatcher.BeginInvoke(new Action(() =>
            {
                this.isProcessing = false;
            }), System.Windows.Threading.DispatcherPriority.ApplicationIdle);

            // A color-mode change is allowed only while connected, idle (no measurement button, no
            // sampling, not Trigger), and with a ColorMode inside the range 0..LvDwPe. Lv is
            // excluded because it is the modulus used for the wrap below.
            if (!this.infoData.ColorMode.Equals(Dradevio.ColorMode.Lv) && !measurementButtonOn && !this.samplingStart && this.MeasureType != MeasurementSystem.Trigger && 0 <= this.infoData.ColorMode && this.infoData.ColorMode <= Dradevio.ColorMode.LvDwPe)
            {
                // Trigger mode is switched off around the change and switched back on along both
                // the error and the success path, so it is restored whatever
                // ChangeDisplayColorMode returns.
                TriggerModeOff();

                Dradevio.ColorMode nextMode = this.infoData.ColorMode;
                // The monitor's current display type is passed on unchanged, so only the color
                // mode switches.
                int displayMode = this.monitordata.DisplayMode;

                // Lv, λd, Peは選択出来ない、選択不可条件として全てFlagがFalseはあり得ない
                for (int i = 1; i < 5; i++)
                {
                    // Steps through the color modes in a ring of size ColorMode.Lv (5), so the
                    // index wraps back to zero after the last mode. For example, with 5 modes and
                    // the current mode at 3, i=1..4 tries 4, 0, 1, 2 in that order. It never
                    // reaches the current mode itself; if no other mode is Display, nextMode keeps
                    // the current mode.
                    int num = ((int)this.infoData.ColorMode + i) % (int)Dradevio.ColorMode.Lv;
                    if (this.infoData.DisplayColorPresence[num] == Dradevio.ColorModeDisplay.Display)
                    {
                        nextMode = (Dradevio.ColorMode)num;
                        break;
                    }
                }

                // The call is made even when nextMode is still the current mode because no other
                // mode is flagged Display.
                int err = this.ChangeDisplayColorMode(sender, (Dradevio.DispType)displayMode, nextMode);
                if (err != 0)
                {
                    TriggerModeOn();
                    return;
                }

                TriggerModeOn();
            }

            return;
        }
        
        private void Column1Top_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            if (!this.connectOk)
            {
                return;
            }

            // Uses the same one-click-at-a-time guard as Column1Last_MouseLeftButtonUp, cleared at
            // ApplicationIdle priority.
            if (this.isProcessing)
            {
                return;
            }

            this.isProcessing = true;
            Dispatcher.BeginInvoke(new Action(() =>
            {
                this.isProcessing = false;
            }), System.Windows.Threading.DispatcherPriority.ApplicationIdle);

            // The same conditions as the forward step apply: connected, idle, not Trigger, and a
            // ColorMode in 0..LvDwPe other than Lv.
            if (!this.infoData.ColorMode.Equals(Dradevio.ColorMode.Lv) && !measurementButtonOn && !this.samplingStart && this.MeasureType != MeasurementSystem.Trigger && 0 <= this.infoData.ColorMode && this.infoData.ColorMode <= Dradevio.ColorMode.LvDwPe)
            {
                TriggerModeOff();

                Dradevio.ColorMode nextMode = this.infoData.ColorMode;
                int displayMode = this.monitordata.DisplayMode;

                // Lv, λd, Peは選択出来ない、選択不可条件として全てFlagがFalseはあり得ない
                for (int i = 4; i >= 0; i--)
                {
                    // The same ring in reverse. i runs from 4 down to 0, so with 5 modes and the
                    // current mode at 3 it tries 2, 1, 0, 4 and finally 3 itself, which selects
                    // the previous shown mode. This relies on Lv being 5. With a different
                    // count, +4 would not be the same as going back one step.
                    int num = ((int)this.infoData.ColorMode + i) % (int)Dradevio.ColorMode.Lv;
                    if (this.infoData.DisplayColorPresence[num] == Dradevio.ColorModeDisplay.Display)
                    {
                        nextMode = (Dradevio.ColorMode)num;
                        break;
                    }
                }

                // As in the forward handler, trigger mode is restored whether or not the change
                // succeeds.
                int err = this.ChangeDisplayColorMode(sender, (Dradevio.DispType)displayMode, nextMode);
                if (err != 0)
                {
                    TriggerModeOn();
                    return;
                }

                TriggerModeOn();
            }

            return;
        }

        private void UpdateColorModeCheckBox(Dradevio.ColorMode colorMode)
        {
            // 表示色モード項目であれば有効にする
            this.MeasureCond.chkLvLambdadPe.IsEnabled = true;
            this.MeasureCond.chkLvTcpDuv.IsEnabled = true;
            this.MeasureCond.chkLvuv.IsEnabled = true;
            this.MeasureCond.chkLvxy.IsEnabled = true;
            this.MeasureCond.chkXYZ.IsEnabled = true;

            // 表示色モードは非表示にする
            switch (colorMode)
            {
                // Re-enables all five checkboxes and then disables only the one for colorMode, so
                // the current display color mode's checkbox cannot be cleared. Any colorMode not
                // listed, such as Lv, leaves all five enabled.
                case Dradevio.ColorMode.LvDwPe:
                    this.MeasureCond.chkLvLambdadPe.IsEnabled = false;
                    break;
                case Dradevio.ColorMode.Lvxy:
                    this.MeasureCond.chkLvxy.IsEnabled = false;
                    break;
                case Dradevio.ColorMode.LvTcpDuv:
                    this.MeasureCond.chkLvTcpDuv.IsEnabled = false;
                    break;
                case Dradevio.ColorMode.Lvudvd:
                    this.MeasureCond.chkLvuv.IsEnabled = false;
                    break;
                case Dradevio.ColorMode.XYZ:
                    this.MeasureCond.chkXYZ.IsEnabled = false;
                    break;
            }
        }

        private void Abstab_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            if (!this.connectOk)
            {
                return;
            }

            // The tab switches only if Abs is not already shown, no measurement button is on,
            // sampling has not started and the mode is not Trigger.
            if (this.infoData.DisplayType != Dradevio.DispType.DispAbs && !measurementButtonOn && !this.samplingStart && this.MeasureType != MeasurementSystem.Trigger)
            {
                int ret = this.ChangeDisplayMode(sender, Dradevio.DispType.DispAbs);

                // Tab styling changes only on success, so a failed change leaves the previous tab
                // highlighted and activeMinotorTabMajor unchanged.
                if (ret == Dradevio.ErrorDefine.KmSuccess)
                {
                    // The previous tab's colors are reset before the new tab is highlighted and
                    // recorded. Reversing the order would reset the tab just highlighted.
                    this.ResetActiveMonitortab(this.activeMinotorTabMajor);
                    this.Abstab.Foreground = new SolidColorBrush(Color.FromRgb(80, 180, 200));
                    this.Abstab.Background = new SolidColorBrush(Color.FromRgb(255, 255, 255));
                    this.activeMinotorTabMajor = ActiveMinotorTab.ABS;
                }
            }
        }

        private void Difftab_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            if (!this.connectOk)
            {
                return;
            }

            // The same idle conditions apply as for the Abs tab, checked against DiffDisp.
            if (this.infoData.DisplayType != Dradevio.DispType.DiffDisp && !measurementButtonOn && !this.samplingStart && this.MeasureType != MeasurementSystem.Trigger)
            {
                int ret = this.ChangeDisplayMode(sender, Dradevio.DispType.DiffDisp);

                if (ret == Dradevio.ErrorDefine.KmSuccess)
                {
                    // The same reset, highlight and record order as the Abs tab, applied to Diff.
                    this.ResetActiveMonitortab(this.activeMinotorTabMajor);
                    this.Difftab.Foreground = new SolidColorBrush(Color.FromRgb(80, 180, 200));
                    this.Difftab.Background = new SolidColorBrush(Color.FromRgb(255, 255, 255));
                    this.activeMinotorTabMajor = ActiveMinotorTab.DIFF;
                }
            }
        }

        private void Ratiotab_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            if (!this.connectOk)
            {
                return;
            }

            // The same idle conditions apply as for the Abs tab, checked against RateDisp.
            if (this.infoData.DisplayType != Dradevio.DispType.RateDisp && !measurementButtonOn && !this.samplingStart && this.MeasureType != MeasurementSystem.Trigger)
            {
                int ret = this.ChangeDisplayMode(sender, Dradevio.DispType.RateDisp);

                if (ret == Dradevio.ErrorDefine.KmSuccess)
                {
                    // The same reset, highlight and record order as the Abs tab, applied to Ratio.
                    this.ResetActiveMonitortab(this.activeMinotorTabMajor);
                    this.Ratiotab.Foreground = new SolidColorBrush(Color.FromRgb(80, 180, 200));
                    this.Ratiotab.Background = new SolidColorBrush(Color.FromRgb(255, 255, 255));
                    this.activeMinotorTabMajor = ActiveMinotorTab.RATIO;
                }
            }
        }

        private void Abstab_MouseEnter(object sender, MouseEventArgs e)
        {
        }

        private void Abstab_MouseLeave(object sender, MouseEventArgs e)
        {
        }

        private void Difftab_MouseEnter(object sender, MouseEventArgs e)
        {
        }

        private void Difftab_MouseLeave(object sender, MouseEventArgs e)
        {
        }

        private void Ratiotab_MouseEnter(object sender, MouseEventArgs e)
        {
        }

        private void Ratiotab_MouseLeave(object sender, MouseEventArgs e)
        {
        }

        /// <summary>
        /// Gives the named tab grey text on a light grey background, the unselected look. Any value
        /// other than ABS, DIFF or RATIO changes nothing.
        /// </summary>
        private void ResetActiveMonitortab(ActiveMinotorTab active)
        {
            if (active == ActiveMinotorTab.ABS)
            {
                this.Abstab.Foreground = new SolidColorBrush(Color.FromRgb(115, 115, 115));
                this.Abstab.Background = new SolidColorBrush(Color.FromRgb(240, 240, 240));
            }
            else if (active == ActiveMinotorTab.DIFF)
            {
                this.Difftab.Foreground = new SolidColorBrush(Color.FromRgb(115, 115, 115));
                this.Difftab.Background = new SolidColorBrush(Color.FromRgb(240, 240, 240));
            }
            else if (active == ActiveMinotorTab.RATIO)
            {
                this.Ratiotab.Foreground = new SolidColorBrush(Color.FromRgb(115, 115, 115));
                this.Ratiotab.Background = new SolidColorBrush(Color.FromRgb(240, 240, 240));
            }
        }

        private void Column1Last_MouseEnter(object sender, MouseEventArgs e)
        {
        }

        private void Column1Last_MouseLeave(object sender, MouseEventArgs e)
        {
        }

        private void Column1Top_MouseEnter(object sender, MouseEventArgs e)
        {
        }

        private void Column1Top_MouseLeave(object sender, MouseEventArgs e)
        {
        }

        private void Measurement_MouseEnter(object sender, MouseEventArgs e)
        {
            if (this.connectOk)
            {
                // Outside one-shot mode, hovering the measurement button sets Mouse.OverrideCursor
                // to the arrow. OverrideCursor applies to the whole application until it is set
                // again.
                if (this.MeasureType != MeasurementSystem.OneShot)
                {
                    Dispatcher.BeginInvoke(
                    new Action(() =>
                    {
                        System.Windows.Input.Mouse.OverrideCursor = System.Windows.Input.Cursors.Arrow;
                    }), null);
                }                
            }
        }

        private void Measurement_MouseLeave(object sender, MouseEventArgs e)
        {
            if (this.connectOk)
            {
                if (this.MeasureType != MeasurementSystem.OneShot)
                {
                    // On leaving, the wait cursor comes back only while pcStart or cancelflag is
                    // set. Otherwise the arrow override set on entry stays in effect.
                    if (pcStart || cancelflag)
                    {
                        Dispatcher.BeginInvoke(
                        new Action(() =>
                        {
                            System.Windows.Input.Mouse.OverrideCursor = System.Windows.Input.Cursors.Wait;
                        }), null);
                    }
                }
            }
        }

////リスト表示の画面を移動時の網掛け（青）に対応する。()/////////////////////////////////

        /// <summary>
        /// 測定データテーブル有効化.
        /// </summary>
        /// <param name="sender">parameter</param>
        /// <param name="e">parameter</param>
        private void DataTable_PreviewMouseDown(object sender, MouseButtonEventArgs e)
        {
            // The handler must be attached to a TableView. With any other sender the as-cast gives
            // null and the CalcHitInfo call throws.
            DevExpress.Xpf.Grid.TableViewHitInfo info = (sender as DevExpress.Xpf.Grid.TableView).CalcHitInfo(e.OriginalSource as DependencyObject);
            // A press on the grid's column button selects every row. The event is not marked
            // handled, so the press still reaches the grid.
            if (info.HitTest == DevExpress.Xpf.Grid.TableViewHitTest.ColumnButton)
            {
                this.DataTable.DataControl.SelectAll();
            }
        }

        /// <summary>
        /// 測定ボタンの画像を変更
        /// </summary>
        /// <param name="measureFlg">true : measure, false : not measure </param>
        /// <param name="content">display string </param>
        /// <param name="iconColor">text or path color of icon</param>
        /// <param name="buttonColor">measure button colors</param>
        /// <param name="brushColor">measure text colors</param>
        private void SetMeasurementButtonStatus(bool measureFlg, object content, string iconColor, string buttonColor, Color brushColor)
        {
            // The colors are applied first and measuringState is updated after. A null content
            // keeps the button's current text.
            this.DefaultMeasurementButtonColor(iconColor, buttonColor, brushColor);

            this.measuringState = measureFlg;

            if (content != null)
            {
                this.viewmodel.MeasBtn = Convert.ToString(content);
            }
        }

        private void DefaultMeasurementButtonColor(string iconColor, string buttonColor, Color brushColor)
        {
            // The text brush is set on the control itself, while the icon and button colors are
            // strings stored on the viewmodel for binding.
            this.Measurement.Foreground = new SolidColorBrush(brushColor);
            this.viewmodel.MeasureIconColor = iconColor;
            this.viewmodel.MesBtnColor = buttonColor;
        }

        /// <summary>
        /// Target設定画面
        /// </summary>
        /// <returns>Km_read_target_data returns</returns>
        public Dradevio.ReturnMessage SetTargetData()
        {
            // ret keeps this new ReturnMessage when no read happens. That is the case when
            // graphColorSpaceType matches no branch, or in the Lv branch when TargetValueCh is 0
            // or below.
            Dradevio.ReturnMessage ret = new Dradevio.ReturnMessage();
            // Without MainInstance, the records are created in cd/m².
            Dradevio.LuminanceUnit unit = MainInstance == null ? Dradevio.LuminanceUnit.cdm2 : MainInstance.GetInfoData().Unit;
            Dradevio.Lv popLv = new Dradevio.Lv(unit, 0);
            Dradevio.Lvxy popLvxy = new Dradevio.Lvxy(unit, 0, 0, 0);
            Dradevio.Lvudvd popLvudvd = new Dradevio.Lvudvd(unit, 0, 0, 0);
            Dradevio.LvTcpDuv popLvtcpduv = new Dradevio.LvTcpDuv(unit, 0, 0, 0);
            Dradevio.XYZ popXYZ = new Dradevio.XYZ(0, 0, 0);
            Dradevio.LvDwPe popWLPe = new Dradevio.LvDwPe(unit, 0, 0, 0);

            // Each branch reads the target record of the group the current item belongs to, then
            // stores only that item's value in TargetData, at the index equal to
            // graphColorSpaceType.
            if (this.graphColorSpaceType == 0)
            {
                // For Lv, LS product types read an Lv-only record and the others take Lv from an
                // Lvxy record. Only this branch skips the read when TargetValueCh is 0 or below.
                if (this.IsProductTypeLs())
                {
                    if (0 < this.infoData.TargetValueCh)
                    {                        
                        ret = peaksApi.ReadTargetData(this.infoData.TargetValueCh, popLv, 0);
                        // A value within 0.000001 of DataNotyet marks a target that has not been
                        // set, and it is stored as 0. Every branch below uses the same test.
                        this.graphCtrl.TargetData[0] = (Math.Abs(popLv.lv - DataNotyet) < 0.000001) ? 0 : popLv.lv;
                    }
                }
                else
                {
                    if (0 < this.infoData.TargetValueCh)
                    {                        
                        ret = peaksApi.ReadTargetData(this.infoData.TargetValueCh, popLvxy, 0);
                        this.graphCtrl.TargetData[0] = (Math.Abs(popLvxy.Lv - DataNotyet) < 0.000001) ? 0 : popLvxy.Lv;
                    }
                }
            }
            else if ((1 <= this.graphColorSpaceType) && (this.graphColorSpaceType <= 2))
            {
                // x and y share one Lvxy read; only the stored component differs.
                ret = peaksApi.ReadTargetData(this.infoData.TargetValueCh, popLvxy, 0);
                if (1 == this.graphColorSpaceType)
                {
                    this.graphCtrl.TargetData[1] = (Math.Abs(popLvxy.x - DataNotyet) < 0.000001) ? 0 : popLvxy.x;
                }
                else
                {
                    this.graphCtrl.TargetData[2] = (Math.Abs(popLvxy.y - DataNotyet) < 0.000001) ? 0 : popLvxy.y;
                }
            }
            else if ((3 <= this.graphColorSpaceType) && (this.graphColorSpaceType <= 4))
            {
                // u' and v' share one Lvudvd read.
                ret = peaksApi.ReadTargetData(this.infoData.TargetValueCh, popLvudvd, 0);
                if (3 == this.graphColorSpaceType)
                {
                    this.graphCtrl.TargetData[3] = (Math.Abs(popLvudvd.ud - DataNotyet) < 0.000001) ? 0 : popLvudvd.ud;
                }
                else
                {
                    this.graphCtrl.TargetData[4] = (Math.Abs(popLvudvd.vd - DataNotyet) < 0.000001) ? 0 : popLvudvd.vd;
                }
            }
            else if ((5 <= this.graphColorSpaceType) && (this.graphColorSpaceType <= 6))
            {
                // Tcp and duv share one LvTcpDuv read.
                ret = peaksApi.ReadTargetData(this.infoData.TargetValueCh, popLvtcpduv, 0);
                if (5 == this.graphColorSpaceType)
                {
                    this.graphCtrl.TargetData[5] = (Math.Abs(popLvtcpduv.Tcp - DataNotyet) < 0.000001) ? 0 : popLvtcpduv.Tcp;
                }
                else
                {
                    this.graphCtrl.TargetData[6] = (Math.Abs(popLvtcpduv.duv - DataNotyet) < 0.000001) ? 0 : popLvtcpduv.duv;
                }
            }
            else if ((7 <= this.graphColorSpaceType) && (this.graphColorSpaceType <= 9))
            {
                // X, Y and Z share one XYZ read, split three ways by type 7, 8 or 9.
                ret = peaksApi.ReadTargetData(this.infoData.TargetValueCh, popXYZ, 0);
                if (7 == this.graphColorSpaceType)
                {
                    this.graphCtrl.TargetData[7] = (Math.Abs(popXYZ.X - DataNotyet) < 0.000001) ? 0 : popXYZ.X;
                }
                else if (8 == this.graphColorSpaceType)
                {
                    this.graphCtrl.TargetData[8] = (Math.Abs(popXYZ.Y - DataNotyet) < 0.000001) ? 0 : popXYZ.Y;
                }
                else
                {
                    this.graphCtrl.TargetData[9] = (Math.Abs(popXYZ.Z - DataNotyet) < 0.000001) ? 0 : popXYZ.Z;
                }
            }
            else if ((loadStep <= this.graphColorSpaceType) && (this.graphColorSpaceType <= 11))
            {
                // λd and Pe share one LvDwPe read; type loadStep stores Dw and type 11 stores Pe.
                ret = peaksApi.ReadTargetData(this.infoData.TargetValueCh, popWLPe, 0);
                if (loadStep == this.graphColorSpaceType)
                {
                    this.graphCtrl.TargetData[loadStep] = (Math.Abs(popWLPe.Dw - DataNotyet) < 0.000001) ? 0 : popWLPe.Dw;
                }
                else
                {
                    this.graphCtrl.TargetData[11] = (Math.Abs(popWLPe.Pe - DataNotyet) < 0.000001) ? 0 : popWLPe.Pe;
                }
            }

            return ret;
        }
        
        /// <summary>
        /// ウインドウロード後処理
        /// </summary>
        /// <param name="sender">parameter</param>
        /// <param name="e">parameter</param>
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            // DispCond is initialized before the splash screen closes, so the window is ready when
            // it becomes visible.
            this.DispCond.InitializeData();

            // スプラッシュスクリーンを閉じます。
            if ((Application.Current is App app) && app.Splash != null)
            {
                // Splash is cleared after Close so that a later Loaded event does not try to close
                // it again.
                app.Splash.Close();
                app.Splash = null;
            }
        }

        /// <summary>
        /// KM-SDK/JigKM-SDK APIエラーチェック
        /// </summary>
        /// <param name="sender">parameter</param>
        /// <param name="code">KM-SDK/JigKM-SDK return code</param>
        /// <returns>true : error, false : not error</returns>
        public bool IsError(object sender, int code)
        {
            bool ret = false;
            // Any code other than KmSuccess shows its error message and returns true; KmSuccess
            // shows nothing and returns false.
            Peaks_LightColorApplication.Model.ErrorMessageTable dispMsg = new Model.ErrorMessageTable();
            if (code != Dradevio.ErrorDefine.KmSuccess)
            {
                // The message is owned by the sender when it is a Window, otherwise by this
                // window.
                if (sender is Window)
                {
                    dispMsg.DisplayErrorMessage((Window)sender, code, Peaks_LightColorApplication.Model.ErrorIcon.Error, MessageBoxButton.OK);
                }
                else
                {
                    dispMsg.DisplayErrorMessage(this, code, Peaks_LightColorApplication.Model.ErrorIcon.Error, MessageBoxButton.OK);
                }

                ret = true;
            }

            return ret;
        }

        /// <summary>
        /// SendDisplayItemClick sent by Display item's menu click event
        /// Target setting update and Y-Axis label update and cursol point clear
        /// </summary>
        /// <param name="item">item</param>
        private void SendDisplayItemClick(string item)
        {
            // SetTargetData runs before UpdateGraph, so TargetData already holds the new item's
            // target when the graph redraws.
            this.SetTargetData();
            this.UpdateGraph();

            string yAxis = item;
            // Only Lv gets a unit. cd/m² is used when that is the unit; otherwise language 1 gets
            // "[----]" and any other language "[fL]". For example, "Lv" in fL with language 0
            // becomes "Lv[fL]".
            if (yAxis.ToString() == "Lv")
            {
                if (MainInstance.GetInfoData().Unit == Dradevio.LuminanceUnit.cdm2)
                {
                    yAxis = yAxis + "[cd/m²]";
                }
                else
                {
                    if (this.DispLanguage == 1)
                    {
                        yAxis = yAxis + "[----]";
                    }
                    else
                    {
                        yAxis = yAxis + "[fL]";
                    }
                }
            }

            this.graphCtrl.UpdateYAxis(this.TrengGraph, Convert.ToString(yAxis));
            // The cursor point is cleared after the axis update, so no marker from the previous
            // item remains.
            this.ClearCursole();
        }

        /// <summary>
        /// 測定回数 
        /// リピート間隔 [ms]
        /// 測定回数/繰返し測定回数
        /// </summary>
        /// <param name="flg">true : enable, false : disable</param>
        private void IsEnabledSpinButton(bool flg)
        {
            if (flg)
            {
                // enable
                SetControlEnable(new Control[] 
                {
                    this.lstInterval,
                    this.lstCount
                });

                // Enabling always restores the normal color of both increment texts.
                this.IntervalCntIncTxt.Foreground = this.GetNormalColor();
                this.IntervalTimeIncTxt.Foreground = this.GetNormalColor();
            }
            else
            {
                SetControlDisable(new Control[]
                {
                    this.lstInterval,
                    this.lstCount
                });

                // When disabling, the increment texts are greyed only outside one-shot mode or
                // while disconnected. In connected one-shot mode their color is left as it was.
                if (this.MeasureType != MeasurementSystem.OneShot || !this.connectOk)
                {
                    this.IntervalCntIncTxt.Foreground = this.GetForegroundDisableColor();
                    this.IntervalTimeIncTxt.Foreground = this.GetForegroundDisableColor();
                }
            }

            return;
        }

        /// <summary>
        /// 測定条件
        /// </summary>
        /// <param name="flg">true : enable, false : disable</param>
        public void IsEnabledRadioButton(bool flg)
        {
            // If Parallel not allowed, call from Sampling thread.
            Dispatcher.Invoke(
                new Action(() =>
                {
                    // All four measurement-type radio buttons change together. Dispatcher.Invoke
                    // is synchronous, so a caller on another thread waits until this has run.
                    if (flg)
                    {
                        // enable
                        SetControlEnable(new Control[]
                        {
                            this.rbtnInterval,
                            this.rbtnContinious,
                            this.rbtn1Shot,
                            this.rbtnTrigger
                        });
                    }
                    else
                    {
                        // Disable
                        SetControlDisable(new Control[]
                        {
                            this.rbtnInterval,
                            this.rbtnContinious,
                            this.rbtn1Shot,
                            this.rbtnTrigger
                        });
                    }
                }));

            return;
        }

        private void IsEnabledButtonDuringMeasurement(bool flg)
        {
            // Applies flg to the combo boxes, the spin controls and the radio buttons in that
            // order. Passing true also rebuilds the measuring-time list through
            // SettingComboBoxEnable.
            this.SettingComboBoxEnable(flg);            

            this.IsEnabledSpinButton(flg);

            this.IsEnabledRadioButton(flg);
        }
       
        /// <summary>
        /// Get Current culture information(en‐US, ja‐JP)
        /// </summary>
        /// <param name="scr">ScreenLib object</param>
        private void GetCultureInformation(ScreenLib scr)
        {
            string displayName;
            string numDecSep;
            string name;
            // Of the three values returned, only the display name is kept.
            scr.GetCurrentCultureInfo(out name, out numDecSep, out displayName);
            this.CultureDisplayName = displayName;
        }

        /// <summary>
        /// 言語リソースの変更及び、言語設定を更新
        /// </summary>
        /// <param name="index">変更する言語のインデックス</param>
        private void ChangeDisplayCulture(int index)
        {
            ScreenLib scr = new ScreenLib();

            // If culture chifting, CurrentCulture must be ClearChachedData method before get current culture.
            System.Globalization.CultureInfo.CurrentCulture.ClearCachedData();

            string name;
            string numDecSep;
            string displayName;
            // The separator is read before ChangeCulture, from the thread's current culture with
            // its cached data cleared.
            scr.GetCurrentCultureInfo(out name, out numDecSep, out displayName);
            // The separator is that of the thread's culture, which ChangeCulture below leaves as
            // it is, so it matches the one ScreenLib checks input against.
            this.NumberDecimalSep = numDecSep;

            // Japanese is the default, so an index outside 0 to 7 selects ja-JP. The indexes map 0
            // en-US, 1 ja-JP, 2 zh-CN, 3 zh-TW, 4 fr-FR, 5 de-DE, 6 es-ES and 7 it-IT.
            string cultureName = "ja-JP";

            switch (index)
            {
                case 0:
                    cultureName = "en-US";  //英語

                    break;

                case 1:
                    cultureName = "ja-JP"; //日本語

                    break;

                case 2:
                    cultureName = "zh-CN"; //中国語（簡体）

                    break;

                case 3:
                    cultureName = "zh-TW"; //中国語（繁体）

                    break;

                case 4:
                    cultureName = "fr-FR"; //フランス語

                    break;

                case 5:
                    cultureName = "de-DE"; //ドイツ語

                    break;

                case 6:
                    cultureName = "es-ES"; //スペイン語

                    break;

                case 7:
                    cultureName = "it-IT"; // イタリア語
                    break;

                default:

                    break;
            }

            // The resources switch first and CultureName is then recorded. The display name is
            // read last, after the switch.
            ResourceService.Current.ChangeCulture(cultureName);
            this.CultureName = cultureName;

            // get culture informarion
            this.GetCultureInformation(scr);
        }

        /// <summary>
        /// change dispval's seq string is fixed.
        /// </summary>
        private void ChangeLanguage()
        {
            // With a comma separator, periods in the three sample texts become commas, so "12.34"
            // shows as "12,34"; otherwise commas become periods. Replace changes every occurrence
            // in a text, not only the first.
            if (MainInstance.NumberDecimalSep.Equals(","))
            {
                this.SampleData1 = this.ChangeLanguageData(this.SampleData1, ".", ",");
                this.SampleData2 = this.ChangeLanguageData(this.SampleData2, ".", ",");
                this.SampleData3 = this.ChangeLanguageData(this.SampleData3, ".", ",");
            }
            else
            {
                this.SampleData1 = this.ChangeLanguageData(this.SampleData1, ",", ".");
                this.SampleData2 = this.ChangeLanguageData(this.SampleData2, ",", ".");
                this.SampleData3 = this.ChangeLanguageData(this.SampleData3, ",", ".");
            }
        }

        private TextBlock ChangeLanguageData(TextBlock txt, string sour, string dist)
        {
            // Texts without the source character are left untouched. The same TextBlock is
            // returned, so the assignment in ChangeLanguage stores it back into the same field.
            int idx = txt.Text.IndexOf(sour);
            if (0 <= idx)
            {
                txt.Text = txt.Text.Replace(sour, dist);
            }
            return txt;
        }

        private void DisplayDispValue(TextBlock block, double data, int index, Peaks_LightColorApplication.Model.ColorSpaceId id, Dradevio.DispType ty, int errCode)
        {
            Peaks_LightColorApplication.Model.DisplayStatus displayStatus = new Model.DisplayStatus();
            Model.RowStatus rowStatus;
            // Each call starts from the normal color, so an error color from a previous value does
            // not stay on the block.
            block.Foreground = this.GetNormalColor();
            // The row status decides the color. Any other status keeps the normal color and the
            // current text.
            rowStatus = displayStatus.JudgementDisplayValue(errCode, data, index);
            // For OutsideArea the text becomes "-----" only when the formatted value is non-empty;
            // otherwise the previous text stays.
            if (rowStatus.Equals(Model.RowStatus.OutsideArea))
            {
                block.Foreground = this.GetEnableColor();
                string strData = this.displayItemsData.ConvertDisplayValueString(data, (int)id, (Model.DisplayStyle)ty, Model.ZeroSuppress.ValstrNormal);
                if (!strData.Equals(string.Empty))
                {
                    block.Text = "-----";
                }
            }
            else if (rowStatus.Equals(Model.RowStatus.WithoutLightingUp))
            {
                // WithoutLightingUp shows the formatted value in the enable color, and Flash shows
                // it in the error color. Any other status keeps the previous text.
                block.Foreground = this.GetEnableColor();
                block.Text = this.displayItemsData.ConvertDisplayValueString(data, (int)id, (Model.DisplayStyle)ty, Model.ZeroSuppress.ValstrNormal);
            }
            else if (rowStatus.Equals(Model.RowStatus.Flash))
            {
                block.Foreground = this.GetErrorColor();
                block.Text = this.displayItemsData.ConvertDisplayValueString(data, (int)id, (Model.DisplayStyle)ty, Model.ZeroSuppress.ValstrNormal);
            }

            // For Tcp, every '+' in the text is turned into a space.
            if (Peaks_LightColorApplication.Model.ColorSpaceId.Tcp == id)
            {
                block.Text = block.Text.Replace('+', ' ');
            }
        }

        
    }
}
