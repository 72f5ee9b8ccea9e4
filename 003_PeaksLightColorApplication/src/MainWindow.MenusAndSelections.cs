/*
 * Handles the main window's context menus, row deletion, shutdown, reconnection, title warning on
 * resize, typed interval input, measurement-mode radio buttons, settings-tab highlighting and the
 * condition combo boxes. Measured rows live in meas.DataList, and each change to them is followed
 * by UpdateGraph so the trend chart matches the grid. The combo handlers share one sequence:
 * TriggerModeOff, a sendCmd call, then on an errorCode equal to loadStep CutoffBody and a revert
 * of the selection, otherwise an update of the local condition and display, and finally
 * TriggerModeOn. MeasureType, triggerTask and triggerOff carry the current mode between the radio
 * handlers and EndApplication.
 */
using DevExpress.Xpf.Grid;
using DevExpress.Xpf.Bars;
using Selretec.Translation;
using Selretec.Constants;
using Dradevio;
using Microsoft.Win32;
using Peaks_LightColorApplication.Model;
using Peaks_LightColorApplication.Properties;
using Peaks_LightColorApplication.View;
using System;
using System.Linq;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.IO.Ports;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;

namespace Peaks_LightColorApplication
{
    /// <summary>
    /// MainWindow.xaml の相互作用ロジック
    /// </summary>
    public partial class MainWindow : Window
    {
        // ツリーコンテキストのメニュー非表示
        private void TableView_ShowGridMenu(object sender, GridMenuEventArgs e)
        {
            // Each action removes the DevExpress built-in grid menu item whose name it gives
            // before the menu is shown, so grouping, column chooser, best fit, sorting, search,
            // summary and customize items never appear; only items not named here remain.
            e.Customizations.Add(new RemoveBarItemAndLinkAction() { ItemName = "ItemGroupColumn" });
            e.Customizations.Add(new RemoveBarItemAndLinkAction() { ItemName = "ItemGroupBox" });
            e.Customizations.Add(new RemoveBarItemAndLinkAction() { ItemName = "ItemColumnChooser" });
            e.Customizations.Add(new RemoveBarItemAndLinkAction() { ItemName = "BestFit" });
            e.Customizations.Add(new RemoveBarItemAndLinkAction() { ItemName = "BestFitColumns" });
            e.Customizations.Add(new RemoveBarItemAndLinkAction() { ItemName = "ItemSortAscending" });
            e.Customizations.Add(new RemoveBarItemAndLinkAction() { ItemName = "ItemSortDescending" });
            e.Customizations.Add(new RemoveBarItemAndLinkAction() { ItemName = "ItemClearSorting" });
            e.Customizations.Add(new RemoveBarItemAndLinkAction() { ItemName = "SearchPanel" });
            e.Customizations.Add(new RemoveBarItemAndLinkAction() { ItemName = "ItemMax" });
            e.Customizations.Add(new RemoveBarItemAndLinkAction() { ItemName = "ItemMin" });
            e.Customizations.Add(new RemoveBarItemAndLinkAction() { ItemName = "ItemCount" });
            e.Customizations.Add(new RemoveBarItemAndLinkAction() { ItemName = "ItemAverage" });
            e.Customizations.Add(new RemoveBarItemAndLinkAction() { ItemName = "ItemSum" });
            e.Customizations.Add(new RemoveBarItemAndLinkAction() { ItemName = "ItemCustomize" });
        }
        // 終了処理
        private void EndApplication()
        {
            // 測定の停止
            if (null != readSampleDataDlg)
            {
                // The sample-data dialog is closed and disposed only when one exists; this runs
                // before the measurement task is stopped.
                readSampleDataDlg.Close();
                readSampleDataDlg.Dispose();
            }
            // Only the stop routine for the current MeasureType runs; in trigger mode, trigger
            // mode is switched off instead of a task being stopped, and any other value does
            // nothing.
            switch (MeasureType)
            {
                case MeasurementSystem.OneShot:
                    StopOneshotTask();
                    break;
                case MeasurementSystem.Continious:
                    StopContiniousTask();
                    break;
                case MeasurementSystem.Interval:
                    StopIntervalTask();
                    break;
                case MeasurementSystem.Trigger:
                    TriggerModeOff();
                    break;
                default:
                    break;
            }

            ReturnMessage result = new ReturnMessage();
            // The connection is closed only after the measurement stop above, so the order of
            // these two steps must be kept.
            peaksApi.DisConnect(0);
            

            if (periodicalCalibDlg != null)
            {
                periodicalCalibDlg.Close();
            }
            // The ini file is written only when editIniFile has been set, for example by
            // rbtnTrigger_Checked when the chosen mode differs from defaultMeasureType.
            if (editIniFile == true)
            {
                SaveIniFile(GetProductName());
            }
        }

        private void Reconnection()
        {
            // A new dialog is built on each call, and its ConnectDisplayEvent goes to
            // ConnectDisplay, the same handler SendErrorCode feeds, so notices raised while
            // reconnecting are shown the same way.
            reconnectionDlg = new ReconnectionView(this, peaksApi, viewmodel);
            reconnectionDlg.ConnectDisplayEvent += new ConnectDiplayEventHandler(ConnectDisplay);
            reconnectionDlg.ShowDialog();
            reconnectionDlg.Close();
            // After the modal dialog returns, the measurement button is put back in its idle look
            // with the translated label and these colours, whatever the outcome of the
            // reconnection.
            SetMeasurementButtonStatus(false,
                TranslationManager.Instance.Translate("MeasBtn"),
                "#FF50B4C8", "#FFFFFFFF", System.Windows.Media.Color.FromRgb(105, 105, 105));
        }

        private void TrendchartControl_ContextMenuOpening(object sender, ContextMenuEventArgs e)
        {
            // While cmfortrend is collapsed, for example during the image copy in
            // MenuItem_CopyforGraphClick, setting Handled keeps the chart's context menu from
            // opening.
            if (cmfortrend.Visibility == System.Windows.Visibility.Collapsed)
            {
                e.Handled = true;
            }
        }

        private void DataGrid_ContextMenuOpening(object sender, ContextMenuEventArgs e)
        {
            // Same rule as for the chart: a collapsed cmforgrid means the grid's context menu is
            // suppressed.
            if (cmforgrid.Visibility == System.Windows.Visibility.Collapsed)
            {
                e.Handled = true;
            }
        }

        private void MenuItem_CopyforGraphClick(object sender, RoutedEventArgs e)
        {
            System.Drawing.Image bm = null;

            // The chart's menu is collapsed during the export and set visible again at the end of
            // the method.
            this.cmfortrend.Visibility = System.Windows.Visibility.Collapsed;
            using (MemoryStream s = new MemoryStream())
            {
                // The chart is rendered into the memory stream at proportional zoom, so the image
                // keeps the chart's aspect ratio.
                this.TrendchartControl.ExportToImage(s, DevExpress.Xpf.Charts.PrintSizeMode.ProportionalZoom);
                // The export leaves the stream at its end, so it is rewound. The image is decoded
                // from the stream inside the using block and put on the clipboard before the
                // stream is disposed.
                s.Position = 0;
                bm = System.Drawing.Image.FromStream(s);
                // The Windows Forms clipboard is used because the image is a System.Drawing image,
                // not a WPF bitmap.
                System.Windows.Forms.Clipboard.SetImage(bm);
            }
            this.cmfortrend.Visibility = System.Windows.Visibility.Visible;
        }

        private void MenuItem_ItemClick(object sender, RoutedEventArgs e)
        {

        }


        private void MenuItem_PropertyClick(object sender, RoutedEventArgs e)
        {
            // The property dialog gets the graph, its control, the current number of data rows and
            // the view model, and is shown modally.
            GraphPropertyView window = new GraphPropertyView(this.TrengGraph, this.graphCtrl, meas.DataList.Count, viewmodel);
            window.ShowDialog();
        }

        private void MenuItem_DeleteClick(object sender, RoutedEventArgs e)
        {
            // With no selected rows the method returns before asking anything, so the confirmation
            // box appears only when there is something to delete.
            int[] selectedRows = DataTable.DataControl.GetSelectedRowHandles();
            if (selectedRows.Count() == 0)
            {
                return;
            }
            // Only OK deletes; Cancel and any other result leave the list untouched.
            var result = MessageBox.Show(Properties.Resources.MessageDelete, Properties.Resources.DataDelete, MessageBoxButton.OKCancel, MessageBoxImage.Asterisk);
            switch (result)
            {
                case MessageBoxResult.OK:
                    if (selectedRows.Count() != 0)
                    {
                        // The handles come in the order the rows were selected; they are put in
                        // ascending order first.
                        Array.Sort(selectedRows);
                        for (int i = 0; i < selectedRows.Count(); i++)
                        {
                            // Row handles are removed in ascending order, and each earlier removal
                            // shifts later rows up by one, so the i-th handle is offset by i.
                            // Example: selected rows 2, 5 and 7 remove indexes 2, 4 and 5 of the
                            // list as it shrinks. This holds while the handles map one to one onto
                            // DataList indexes.
                            meas.DataList.RemoveAt(selectedRows[i] - i);
                        }

                        // The graph is redrawn from the shortened list before any focus handling.
                        UpdateGraph();


                        // When every row has been removed, clear-all and file output are disabled
                        // and the break skips reselection, since there is no row left to select.
                        if (meas.DataList.Count == 0)
                        {
                            this.AllData_Clear.IsEnabled = false;
                            this.File_Output.IsEnabled = false;
                            break;
                        }

                        // The focused handle is kept if it still exists, otherwise clamped to the
                        // last row: with 4 rows left and focus on handle 6, row 3 is selected.
                        int selectRow = DataTable.FocusedRowHandle;
                        if (meas.DataList.Count <= selectRow)
                        {
                            selectRow = meas.DataList.Count - 1;
                        }
                        DataTable.DataControl.SelectItem(selectRow);
                    }
                    break;
                case MessageBoxResult.Cancel:
                    break;
                default:
                    break;
            }
        }

        private void MenuItem_CopyforGridClick(object sender, RoutedEventArgs e)
        {
            // Copies the grid's selected rows through the grid control's own clipboard export.
            DataTable.DataControl.CopySelectedItemsToClipboard();
        }

        private void TabItem_MouseLeftButtonUp_forSpreadSheet(object sender, MouseButtonEventArgs e)
        {
            // The file-load command is shown only while the spreadsheet tab is the one clicked;
            // the data-grid and monitor tabs hide it again.
            this.File_Load.Visibility = System.Windows.Visibility.Visible;
        }

        private void TabItem_MouseLeftButtonUp_forDataGrid(object sender, MouseButtonEventArgs e)
        {
            this.File_Load.Visibility = System.Windows.Visibility.Collapsed;
        }


        private void TabItem_MouseLeftButtonUp_forMonitor(object sender, MouseButtonEventArgs e)
        {
            this.File_Load.Visibility = System.Windows.Visibility.Collapsed;
        }

        // エラーコード通知用
        private void SendErrorCode(int errCode)
        {
            // The error code travels as the single string in ParamList, tagged with ErrorSequence,
            // so ConnectDisplay can tell it apart from other sequences.
            ParamEventArgs errParam = new ParamEventArgs();
            List<string> param = new List<string>();
            param.Add(errCode.ToString());
            errParam.ParamList = param;
            errParam.SequenceNumber = SequenceNumber.ErrorSequence;

            // The window passes itself as sender, so errors use the same display path as events
            // from the reconnection dialog.
            ConnectDisplay(this, errParam);
        }


        private void Window_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            try
            {
                double widthScreen = e.NewSize.Width;
                double heightScreen = e.NewSize.Height;


                // The warning appears if either dimension is below its limit: a 1280 by 700 window
                // gets it because 700 < 728, and 1024 by 728 does not.
                if (widthScreen < 1024 || heightScreen < 728)
                {
                    // When no translation exists, the title keeps only the padded name and no
                    // message text.
                    if (TranslationManager.Instance.Translate("ErrorResolution") == null)
                    {
                        this.Title = "CS-S20    ";
                    }
                    else
                    {
                        // The fallback after ?? applies only if ToString returns null, since a
                        // null translation is caught by the branch above.
                        string errorMessage = TranslationManager.Instance.Translate("ErrorResolution").ToString() ?? "The resolution is too low.";
                        this.Title = "CS-S20    " + errorMessage;
                    }
                }
                else
                {
                    // At or above both limits the plain title is restored, which also clears a
                    // warning set by an earlier resize.
                    this.Title = "CS-S20";
                }
            }
            catch (Exception Ex)
            {
            }

        }
        /// <summary>
        /// Replaces every occurrence of changeData in namingData with data and returns namingData
        /// unchanged when changeData is absent; for example "Run_#" with "#" and "3" gives "Run_3".
        /// A null changeData, or an empty one that IndexOf reports at 0 but Replace rejects, raises
        /// an exception that is shown in a message box, and the original text is returned.
        /// </summary>
        private string ChangeAutoNaming(string namingData, string changeData, string data)
        {
            string result = namingData;
            try
            {
                int insertPoint = namingData.IndexOf(changeData);
                if (insertPoint != -1)
                {
                    result = namingData.Replace(changeData, data);
                }
            }
            catch (Exception Ex)
            {
                MessageBox.Show(Ex.Message);
            }

            return result;
        }

        private void AllData_Clear_Click(object sender, RoutedEventArgs e)
        {
            // Everything is selected first, so the handle count equals the row count and serves
            // only as an emptiness check; an empty grid returns without a prompt.
            DataTable.DataControl.SelectAll();
            int[] selectedRows = DataTable.DataControl.GetSelectedRowHandles();
            if (selectedRows.Count() == 0)
            {
                return;
            }
            var result = MessageBox.Show(Properties.Resources.MessageAllDelete, Properties.Resources.DeleteAllData, MessageBoxButton.OKCancel, MessageBoxImage.Asterisk);
            switch (result)
            {
                case MessageBoxResult.OK:
                    if (selectedRows.Count() != 0)
                    {
                        // On OK the whole list is cleared at once instead of row by row, then the
                        // graph is redrawn and the commands that need data are disabled.
                        meas.DataList.Clear();
                        UpdateGraph();

                        AllData_Clear.IsEnabled = false;
                        File_Output.IsEnabled = false;
                    }
                    break;
                case MessageBoxResult.Cancel:
                    break;
                default:
                    break;
            }
        }
        /// <summary>
        /// 測定間隔での測定条件
        /// </summary>
        private void TimeText_KeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {
            // Any exception in parsing or applying the typed interval is swallowed, leaving
            // lstInterval unchanged.
            try
            {
                // リターンキー入力
                if (e.Key == Key.Return)
                {
                    List<string> listDays = new List<string>();

                    System.Windows.Controls.TextBox textBox = sender as System.Windows.Controls.TextBox;
                    // 入力した時間を判断
                    if (null == textBox)
                    {
                        // A sender that is not a TextBox is parsed as empty text, which yields a
                        // single "00" entry and so never reaches the three-field branch below.
                        GetTimeDays(string.Empty, ref listDays);
                    }
                    else
                    {
                        GetTimeDays(textBox.Text, ref listDays);
                    }

                    // 何かが入力されている
                    if (listDays.Count == 3)
                    {
                        int days;

                        // 時、分、秒を取得
                        int hour = 0;
                        int minute = 0;
                        int second = 0;

                        // The three fields are read as hours, minutes and seconds and summed into
                        // seconds: "1:30:15" gives 3600 + 1800 + 15 = 5415. Fields are not
                        // range-checked, so "0:90:0" gives 5400, and if any field fails to parse
                        // nothing is applied.
                        if (true == int.TryParse(listDays[0], out days))
                        {
                            hour = days * 3600;
                            if (true == int.TryParse(listDays[1], out days))
                            {
                                minute = days * 60;
                                if (true == int.TryParse(listDays[2], out days))
                                {
                                    second = days;

                                    // Only a full parse reaches this point, where the total is
                                    // written and focus moves to the interval control.
                                    this.lstInterval.Value = (decimal)(hour + minute + second);

                                    Keyboard.Focus(this.lstInterval);
                                }
                            }
                        }

                    }
                }
            }
            catch (Exception Ex)
            {
            }
        }

        /// <summary>
        /// Splits the text at each ':' by recursion, appending one entry per field to listDays.
        /// "1:30" yields two entries and is ignored by the caller; "1:30:" yields "1", "30", "00"
        /// and so 5400 seconds; "1:2:3:4" yields four entries. The return value is true only when a
        /// final non-empty field makes the third entry, but TimeText_KeyDown checks the list count
        /// instead.
        /// </summary>
        private bool GetTimeDays(string days, ref List<string> listDays)
        {
            bool bRet = false;
            try
            {
                string strDays = string.Empty;
                int insertPoint = -1;
                insertPoint = days.IndexOf(":");
                // Text before the first ':' becomes the next entry, and the rest is parsed
                // recursively; a leading ':' adds an empty entry that later fails int.TryParse.
                if (0 <= insertPoint)
                {
                    strDays = days.Substring(0, insertPoint);
                    listDays.Add(strDays);
                    string daysRest = days.Substring(insertPoint + 1);
                    bRet = GetTimeDays(daysRest, ref listDays);
                }
                else if (false == days.Equals(String.Empty))
                {
                    listDays.Add(days);
                    if (listDays.Count == 3)
                    {
                        bRet = true;
                    }
                }
                else
                {
                    // Empty text, including an empty tail after a trailing ':', counts as "00" but
                    // does not set the return value to true.
                    listDays.Add("00");
                }
            }
            catch (Exception Ex)
            {
                MessageBox.Show(Ex.Message);
            }

            return bRet;
        }

        private void UpdateIntervalCondition()
        {
            SetMeasurementRadioButton();

            // A negative MeasureCount is shown as 2, so -1 displays as 2; zero and positive counts
            // are shown as they are.
            lstCount.Value = (decimal)(MeasureCount < 0 ? 2 : MeasureCount);
            lstInterval.Value = (decimal)IntervalTime;
        }

        private void OneShotRbtn_Checked(object sender, RoutedEventArgs e)
        {
            // The mode changes only when IsCheckTriggerExecution returns false for this sender; a
            // running trigger task is cancelled and cleared first so trigger mode does not stay
            // active under the new mode.
            if (false == IsCheckTriggerExecution(sender))
            {
                if (triggerTask != null)
                {
                    CancelTriggerTask();
                    triggerTask = null;
                }
                MeasureType = MeasurementSystem.OneShot;
                SetControlStatus();
            }
        }

        private void ContiniousRbtn_Checked(object sender, RoutedEventArgs e)
        {
            // Same sequence as OneShotRbtn_Checked, selecting continuous measurement.
            if (false == IsCheckTriggerExecution(sender))
            {
                if (triggerTask != null)
                {
                    CancelTriggerTask();
                    triggerTask = null;
                }
                MeasureType = MeasurementSystem.Continious;
                SetControlStatus();
            }
        }

        private void IntervalRbtn_Checked(object sender, RoutedEventArgs e)
        {
            // Same sequence as OneShotRbtn_Checked, selecting interval measurement.
            if (false == IsCheckTriggerExecution(sender))
            {
                if (triggerTask != null)
                {
                    CancelTriggerTask();
                    triggerTask = null;
                }
                MeasureType = MeasurementSystem.Interval;
                SetControlStatus();
            }
        }

        private void rbtnTrigger_Checked(object sender, RoutedEventArgs e)
        {
            // Acts only while triggerOff is true; because triggerOff is cleared only after a task
            // starts, checking the button again while disconnected repeats this setup without
            // starting a task.
            if (triggerOff == true)
            {
                MeasureType = MeasurementSystem.Trigger;
                IsEnabledSpinButton(false);
                if (connectOk == true)
                {
                    SetControlWhenConnect();
                    // A trigger task is started only if none exists, so at most one runs from this
                    // handler.
                    if (triggerTask == null)
                    {
                        TriggerModeOn();
                        triggerTask = TriggerMeasurementTask();
                        triggerOff = false;
                    }
                }
                // A mode different from the default marks the ini file for saving at shutdown in
                // EndApplication.
                if (defaultMeasureType != MeasureType)
                {
                    this.editIniFile = true;
                }

                // Settings and right-click menus are disabled in trigger mode even when no
                // connection exists.
                SettingTab.IsEnabled = false;
                RightClickMenuEnable(false);
            
            }

        }

        private void ResetActivetab(ActiveTab active)
        {
            // Restores the inactive look of one tab: white text (255, 255, 255) and a dark grey
            // underline (75, 75, 75). Values not checked here change nothing.
            if (active == ActiveTab.MEASUREMENTCOND)
            {
                InstrumentSetting.Foreground = new SolidColorBrush(System.Windows.Media.Color.FromRgb(255, 255, 255));
                MeasurementCondTabLower.Background = new SolidColorBrush(System.Windows.Media.Color.FromRgb(75, 75, 75));
                return;
            }
            if (active == ActiveTab.DISPCOND)
            {
                DispCondTab.Foreground = new SolidColorBrush(System.Windows.Media.Color.FromRgb(255, 255, 255));
                DispCondTabLower.Background = new SolidColorBrush(System.Windows.Media.Color.FromRgb(75, 75, 75));
                return;
            }
            if (active == ActiveTab.TARGETSETTING)
            {
                TargetSettingTab.Foreground = new SolidColorBrush(System.Windows.Media.Color.FromRgb(255, 255, 255));
                TargetSettingTabLower.Background = new SolidColorBrush(System.Windows.Media.Color.FromRgb(75, 75, 75));
                return;
            }
            if (active == ActiveTab.USERCALIB)
            {
                UserCalibTab.Foreground = new SolidColorBrush(System.Windows.Media.Color.FromRgb(255, 255, 255));
                UserCalibTabLower.Background = new SolidColorBrush(System.Windows.Media.Color.FromRgb(75, 75, 75));
                return;
            }
            if (active == ActiveTab.INFOMATION)
            {
                InformaitonTab.Foreground = new SolidColorBrush(System.Windows.Media.Color.FromRgb(255, 255, 255));
                InformaitonTabLower.Background = new SolidColorBrush(System.Windows.Media.Color.FromRgb(75, 75, 75));
                return;
            }
        }

        private void SetActivetab(ActiveTab active)
        {
            // Marks one tab active by giving its text and underline the same blue (80, 180, 200).
            if (active == ActiveTab.MEASUREMENTCOND)
            {
                InstrumentSetting.Foreground = new SolidColorBrush(System.Windows.Media.Color.FromRgb(80, 180, 200));
                MeasurementCondTabLower.Background = new SolidColorBrush(System.Windows.Media.Color.FromRgb(80, 180, 200));
                return;
            }
            if (active == ActiveTab.DISPCOND)
            {
                DispCondTab.Foreground = new SolidColorBrush(System.Windows.Media.Color.FromRgb(80, 180, 200));
                DispCondTabLower.Background = new SolidColorBrush(System.Windows.Media.Color.FromRgb(80, 180, 200));
                return;
            }
            if (active == ActiveTab.TARGETSETTING)
            {
                TargetSettingTab.Foreground = new SolidColorBrush(System.Windows.Media.Color.FromRgb(80, 180, 200));
                TargetSettingTabLower.Background = new SolidColorBrush(System.Windows.Media.Color.FromRgb(80, 180, 200));
                return;
            }
            if (active == ActiveTab.USERCALIB)
            {
                UserCalibTab.Foreground = new SolidColorBrush(System.Windows.Media.Color.FromRgb(80, 180, 200));
                UserCalibTabLower.Background = new SolidColorBrush(System.Windows.Media.Color.FromRgb(80, 180, 200));
                return;
            }
            if (active == ActiveTab.INFOMATION)
            {
                InformaitonTab.Foreground = new SolidColorBrush(System.Windows.Media.Color.FromRgb(80, 180, 200));
                InformaitonTabLower.Background = new SolidColorBrush(System.Windows.Media.Color.FromRgb(80, 180, 200));
                return;
            }
        }

        private void ChangeActiveMinorTab(ActiveTab active)
        {
            // Reset runs before set, so choosing the tab that is already active leaves it
            // highlighted; the reverse order would leave it unhighlighted.
            ResetActivetab(activeTabMinor);
            SetActivetab(active);

            activeTabMinor = active;
            // The tab page index is the ActiveTab value minus 2, so a value of 2 selects the first
            // page and the enum order must match the page order.
            this.SettingTabControls.SelectedIndex = (int)active - 2;
            beforeSettingTabIndex = this.SettingTabControls.SelectedIndex;
        }

        private void PeakValleyState_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
        {
            int selectIndex = PeakValleyState.SelectedIndex;
            // An index of -1 means no selection, for example while items are being changed, and
            // nothing is sent.
            if (selectIndex != -1)
            {
                if (connectOk == true)
                {
                    TriggerModeOff();
                    // The combo index is turned into a PeakValley by its underlying value, so the
                    // item order must match the enum order.
                    ReturnMessage ret = sendCmd.SetPeakValley(sender, (PeakValley)Enum.ToObject(typeof(PeakValley), selectIndex));
                    // An errorCode equal to loadStep means the command failed. CutoffBody is run,
                    // and the item it replaced is selected again, so the display keeps showing the
                    // old value. RemovedItems[0] assumes there was a previous selection.
                    if (ret.errorCode == loadStep)
                    {
                        CutoffBody();
                        ComboValue<string> itemBefore = (ComboValue<string>)e.RemovedItems[0];
                        ((ComboBox)sender).SelectedItem = itemBefore;
                    }
                    else
                    {
                        // On success the stored condition is updated before the display values are
                        // recomputed from it.
                        MeasureCond.ChangePeakValley((PeakValley)Enum.ToObject(typeof(PeakValley), selectIndex));
                        ChangeDisplayValue();
                    }
                    TriggerModeOn();
                }
            }
        }

        private void MeasTimeState_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
        {
            int selectIndex = MeasTimeState.SelectedIndex;
            if (selectIndex != -1)
            {
                if (connectOk == true)
                {
                    // With external sync the integration time is neither sent nor stored, and
                    // trigger mode is left untouched.
                    if (infoData.SyncMode != SyncMode.SyncExternal)
                    {
                        TriggerModeOff();

                        double vTime;
                        int autoManual;
                        GetAutoManualInfo(out autoManual, out vTime);

                        // The command is sent only when directChange is set and the measure tab is
                        // selected; otherwise only the trigger off and on around it runs.
                        if (directChange == true && MeasureTab.IsSelected)
                        {
                            ReturnMessage ret = sendCmd.SetIntegrationTime(sender, (MeasTimeMode)Enum.ToObject(typeof(MeasTimeMode), autoManual), vTime);
                            // Same failure handling as PeakValleyState_SelectionChanged: cut off
                            // and restore the replaced item.
                            if (ret.errorCode == loadStep)
                            {
                                CutoffBody();
                                ComboValue<string> itemBefore = (ComboValue<string>)e.RemovedItems[0];
                                ((ComboBox)sender).SelectedItem = itemBefore;
                            }
                            else
                            {
                                // The mode and time stored locally are the ones just sent, so the
                                // condition matches the instrument.
                                MeasureCond.ChangeAutoManualTime((MeasTimeMode)Enum.ToObject(typeof(MeasTimeMode), autoManual), vTime);
                                ChangeDisplayValue();
                            }
                        }
                        TriggerModeOn();
                    }
                }
            }
        }

        private void GetAutoManualInfo(out int autoManual, out double manualTime)
        {
            // Defaults are the auto mode (value 0) and a time of 0.1; the auto case returns with
            // those defaults.
            ComboValue<string> item = (ComboValue<string>)MeasTimeState.SelectedItem;

            string itemData = item.ComboData;
            // Every trailing capital 'S' is removed before parsing, so "0.5S" becomes "0.5".
            string autoManualData = itemData.TrimEnd('S');
            manualTime = 0.1;
            autoManual = (int)Enum.ToObject(typeof(MeasTimeMode), 0);

            if (itemData.Equals(TranslationManager.Instance.Translate("Auto").ToString()))
            {
                autoManual = (int)Enum.ToObject(typeof(MeasTimeMode), 0);
                return;
            }

            autoManual = (int)Enum.ToObject(typeof(MeasTimeMode), 1);
            // Any item other than the translated "Auto" is manual mode (value 1), and its number
            // is parsed with the current culture, so text it cannot read throws here.
            manualTime = Convert.ToDouble(autoManualData);
        }

        private void TargetChState_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
        {
            object itemSelect = TargetChState.SelectedItem;
            if (itemSelect != null)
            {
                if (connectOk == true)
                {
                    TriggerModeOff();
                    int changeCh;
                    // The translated "None" item means channel 0; any other item has its 'T'
                    // removed and the rest parsed, so "T05" gives 5.
                    if ((string)itemSelect == TranslationManager.Instance.Translate("None").ToString())
                    {
                        changeCh = 0;
                    }
                    else
                    {
                        string changeChData = Convert.ToString(itemSelect);
                        changeCh = Convert.ToInt32(changeChData.Replace("T", String.Empty));
                    }
                    if (directChange == true && MeasureTab.IsSelected)
                    {
                        ReturnMessage ret = sendCmd.SetTargetChannnel(sender, changeCh);
                        if (ret.errorCode == loadStep)
                        {
                            CutoffBody();
                            // The replaced item is restored by its string, which matches because
                            // the items are the strings built by SetStandertValueCh.
                            string itemBefore = e.RemovedItems[0].ToString();
                            ((ComboBox)sender).SelectedItem = itemBefore;
                        }
                        else
                        {
                            // On success the target data for the new channel is loaded, the target
                            // settings are reset and re-labelled, and the table and graph are
                            // refreshed in that order.
                            ChangeTargetData(changeCh);
                            TargetSetting.InitializeData();
                            // 測定条件情報から変更
                            TargetSetting.ChangeLanguage();
                            SetTargetData();
                            UpdateGraph();
                        }
                    }
                    TriggerModeOn();
                }
            }
        }

        private void CalibChState_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
        {
            // comboboxで選択されているアイテム取得
            object itemSelect = CalibChState.SelectedItem;
            if (itemSelect != null)
            {
                if (connectOk == true)
                {
                    TriggerModeOff();
                    string changeChData = Convert.ToString(itemSelect);
                    // User-calibration items are 'U' plus a number, so "U03" gives 3; unlike the
                    // target combo there is no "None" entry mapped to 0.
                    int changeCh = Convert.ToInt32(changeChData.Replace("U", String.Empty));

                    if (directChange == true && MeasureTab.IsSelected)
                    {
                        ReturnMessage ret = sendCmd.SetUserCalibrationChannnel(sender, changeCh);
                        if (ret.errorCode == loadStep)
                        {
                            CutoffBody();
                            string itemBefore = e.RemovedItems[0].ToString();
                            ((ComboBox)sender).SelectedItem = itemBefore;
                        }
                        else
                        {
                            // On success the calibration view is reset for the new channel and the
                            // display is refreshed.
                            UserCalibration.InitializeData();
                            ChangeDisplay();
                        }
                    }
                    TriggerModeOn();
                }
            }
        }

        /// <summary>
        /// 標準値を格納している各chをコンボボックスにセットする
        /// </summary>
        public void SetStandertValueCh(int selectCh, List<int> setttingList)
        {
            try
            {
                // The item list is rebuilt from scratch: 0 becomes the translated "None", and any
                // other number becomes 'T' plus at least two digits, so 7 gives "T07" and 12 gives
                // "T12".
                TargetChState.Items.Clear();

                foreach (int item in setttingList)
                {
                    string itemName;
                    if (item == 0)
                    {
                        itemName = string.Format(TranslationManager.Instance.Translate("None").ToString());
                        TargetChState.Items.Add(itemName);
                    }
                    else
                    {
                        itemName = string.Format("T{0:00}", item);
                        TargetChState.Items.Add(itemName);
                    }
                }

                // Channel 0 selects index 0, which is the "None" entry only when 0 is first in
                // setttingList; other channels are selected by matching the same "T{0:00}" text.
                if (selectCh == 0)
                {
                    TargetChState.SelectedIndex = selectCh;
                }
                else
                {
                    string selectItemName = string.Format("T{0:00}", selectCh);
                    TargetChState.SelectedItem = selectItemName;
                }
            }
            catch (Exception Ex)
            {

            }
        }
    }
}
