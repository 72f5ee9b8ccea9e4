/*
 * Drives measurement from the main window. Measurement_Click starts a one-shot, continuous or
 * interval run according to MeasureType. In Trigger mode, a background task started by
 * TriggerMeasurementTask polls the instrument and passes results to SendMesurementData.
 * EndCheckTimer steps the interval counters once per second and ends the run. UpdateData appends
 * each result to meas.DataList, then refreshes the monitor fields and the trend chart. The methods
 * share window fields such as pcStart, cancelflag, triggerModeOn, samplingStart, the static
 * toggleMode and the measure counters, so their order of updates matters. File_Output_Click writes
 * the visible grid columns to a CSV file.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Markup;
using System.Windows.Media;
using Peaks_LightColorApplication.Model;
using Peaks_LightColorApplication.ViewModel;
using Peaks_LightColorApplication.Properties;
using Selretec.Translation;
using Selretec.Constants;
using Dradevio;
using System.Threading;
using DevExpress.Xpf.Grid;
using DevExpress.Xpf.Editors;
using DevExpress.Xpf.Charts;
using System.Windows.Forms;
using DevExpress.Utils;

namespace Peaks_LightColorApplication
{
    /// <summary>
    /// MainWindow.xaml の相互作用ロジック
    /// </summary>
    public partial class MainWindow : Window
    {
		#region メソッド
		/// <summary>
        /// TriggerMeasurementTaskを作る
        /// </summary>
        /// <returns>TriggerMeasurementTaskを返却する</returns>
        private Task TriggerMeasurementTask()
        {
            // A new token source is made on each start and kept in a field, so CancelTriggerTask
            // can cancel it; the continuation below sets it back to null.
            triggerTokenSource = new CancellationTokenSource();
            CancellationToken token = triggerTokenSource.Token;
            // ret is shared by the polling loop and the continuation. Its value when the loop
            // exits decides whether CutoffBody is posted.
            ReturnMessage ret = new ReturnMessage();

            // タスク処理
            triggerModeOn = true;

            ToggleStatus toggleMode = mainInstance.GetInfoData().ToggleOnOff;
            // The token passed to StartNew stops the body from running if cancellation is already
            // requested. The continuation has no options, so it runs whether the body ran, faulted
            // or was cancelled.
            Task task = Task.Factory.StartNew(() =>
            {
                // trigger is passed by ref on every poll, so it keeps the device's trigger state
                // from one pass to the next instead of being reset each pass.
                bool trigger = false;
                this.samplingStart = false;
                List<object> val;
                bool measurementExec;

                // This throws only if cancellation came between task creation and this line. The
                // task is then cancelled, and the continuation still stops the measurement.
                token.ThrowIfCancellationRequested();
                // Polling repeats about every 100 ms until triggerModeOn is cleared. That happens
                // on cancellation, on a failed display read, on error code 10, or by any other
                // code that clears the field.
                while (triggerModeOn)
                {
                    // Cancellation is checked on each pass rather than thrown, so the loop exits
                    // normally and the error check after it still runs.
                    if (token.IsCancellationRequested)
                    {
                        triggerModeOn = false;
                    }
                    else
                    {
                        // Each poll returns the display values in val, whether a measurement ran,
                        // and the current trigger state through the ref argument.
                        ret = sendCmd.TriggerDisplayMeasurementExecution
                                        (out val, out measurementExec, ref trigger);
                        // While the trigger is held and a measurement ran, this pass is in the
                        // sampling phase. Display values are forwarded and the radio buttons stay
                        // disabled.
                        if (measurementExec == true && trigger != false)
                        {
                            // samplingStart records that a held-trigger phase took place, so the
                            // release branch below fetches the full data exactly once.
                            this.samplingStart = true;
                            MainWindow.toggleMode = true;
                            if (token.IsCancellationRequested)
                            {
                                triggerModeOn = false;
                            }
                            else
                            {
                                ParamEventArgs args = new ParamEventArgs();
                                IsEnabledRadioButton(false);
                                if (ret.errorCode == ErrorDefine.KmSuccess
                                    && !token.IsCancellationRequested)
                                {
                                    // Display values are forwarded tagged with
                                    // SequenceNumber.DisplayData, while the release branch tags
                                    // its data MeasureReadSequence.
                                    SendMesurementData(val, SequenceNumber.DisplayData,
                                                                ret.errorCode);
                                }
                                else
                                {
                                    // A non-success code from the display poll ends polling; the
                                    // check after the loop then posts CutoffBody.
                                    triggerModeOn = false;
                                }
                            }
                        }
                        else if (trigger == false)
                        {
                            if (this.samplingStart == true)
                            {
                                if (ret.errorCode == ErrorDefine.KmSuccess
                                    && !token.IsCancellationRequested)
                                {
                                    List<object> dataforAll;
                                    // After release, the data collected for the held period is
                                    // fetched with one call into dataforAll.
                                    ret = sendCmd.ContiniousMeasurementExecution(out dataforAll, true);
                                    // Besides success, codes 140, 50 and 45 still forward the
                                    // data, together with the code, to SendMesurementData. Any
                                    // other code drops it.
                                    if (ret.errorCode == ErrorDefine.KmSuccess ||
                                        ret.errorCode == 140 ||
                                        ret.errorCode == 50 ||
                                        ret.errorCode == 45)
                                    {
                                        SendMesurementData(dataforAll,
                                                SequenceNumber.MeasureReadSequence,
                                                ret.errorCode);
                                    }

                                }
                                // These resets run whether or not the final read succeeded, so the
                                // next press of the trigger starts a new sampling phase.
                                IsEnabledRadioButton(true);
                                this.samplingStart = false;
                                trigger = false;
                                MainWindow.toggleMode = false;
                            }
                        }
                    }

                    // Error code 10 from any call in this pass stops polling, even when the pass
                    // itself completed.
                    if (ret.errorCode == 10)
                    {
                        triggerModeOn = false;
                    }
                    // This fixes the poll rate at about ten per second. A cancel is noticed within
                    // one sleep.
                    Thread.Sleep(100);
                }

                // エラー処理
                if (ret.errorCode != ErrorDefine.KmSuccess)
                {
                    // The loop runs on a pool thread, so CutoffBody is posted to the window's
                    // dispatcher rather than called directly.
                    this.Dispatcher.BeginInvoke(new Action(() =>
                    {
                        CutoffBody();
                    }));
                }
            }, token).ContinueWith(
                    (t) =>
                    {
                        // Runs after every exit of the loop. It stops the instrument measurement
                        // and clears the task fields, so a null triggerTask tells Data_Read_Click
                        // that a new trigger task may be started. It also overwrites ret.
                        ret = sendCmd.StopMeasurement();
                        triggerTokenSource = null;
                        triggerTask = null;
                        MainWindow.toggleMode = false;
                    }
                );
            // The returned task is the continuation, not the polling body. Waiting on it therefore
            // waits until StopMeasurement has run and the fields are cleared.
            return task;
        }

        /// <summary>
        /// TriggerTaskのキャンセルを行う
        /// </summary>
        public void CancelTriggerTask()
        {
            try
            {
                if (triggerTokenSource != null)
                {
                    // Only requests cancellation. The loop sees it at its next check, within about
                    // one 100 ms sleep.
                    triggerTokenSource.Cancel();
                    // Blocks the calling thread until the continuation has finished, so the caller
                    // can rely on the instrument having been stopped. An AggregateException from
                    // this wait ends the method without being rethrown.
                    triggerTask.Wait();
                    triggerTask = null;
                }
            }
            catch (AggregateException ae)
            {
                foreach (Exception e in ae.InnerExceptions)
                {
                }
            }
        }

        /// <summary>
        /// 測定ボタンをクリックのイベント
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">RoutedEventArgs</param>
        private void Measurement_Click(object sender, RoutedEventArgs e)
        {
            ErrorMessageTable errorMes = new ErrorMessageTable();

            // Clicks are ignored until a device connection has been made.
            if (!connectOk)
            {
                return;
            }
            if (isProcessing)
            {
                return;
            }
            // isProcessing is cleared only when the dispatcher reaches ApplicationIdle priority.
            // Further clicks handled before that point are dropped.
            isProcessing = true;

            /// 処理中判定
            this.Dispatcher.BeginInvoke(new Action(() =>
                {
                    isProcessing = false;
                }), System.Windows.Threading.DispatcherPriority.ApplicationIdle);

            // In Trigger mode the button starts nothing, because measurement is driven by the
            // polling task; only buttonCount is counted.
            if (this.MeasureType != MeasurementSystem.Trigger)
            {
                // When the list already holds AutoNumberMax items, error 1006 is shown and no
                // measurement starts.
                if (Settings.Default.AutoNumberMax <= meas.DataList.Count)
                {
                    errorMes.DisplayErrorMessage(
                        this, 1006,
                        Model.ErrorIcon.Error, MessageBoxButton.OK);
                    buttonCount++;
                    return;
                }

                MessageBoxResult intervalResult = MessageBoxResult.OK;
                // The interval warning appears only when no run is active. A click during a
                // continuous run, which means stop, skips the dialog and keeps OK.
                if (!pcStart)
                {
                    intervalResult = DisplayIntervalWarningMessage(
                                         MainInstance.GetInfoData().ManualTime);
                }

                if (intervalResult == MessageBoxResult.OK)
                {
                    // A one-shot starts only when no one-shot task exists, so clicks during a
                    // pending one-shot do nothing.
                    if (MeasureType == MeasurementSystem.OneShot
                        && oneshotTask == null)
                    {
                        SetMeasurementButtonStatus(
                            true,null, "#FFFFFFFF", "#FF50B4C8", Color.FromRgb(0xFF,0xFF,0xFF));

                        pcStart = true;

                        RightClickMenuEnable(false);
                        SetControlWhenCutting();
                        SetCursole();
                        SettingTab.IsEnabled = false;
                        oneshotTask = OneshotMeasurementTask();
                    }
                    else if (MeasureType == MeasurementSystem.Continious)
                    {
                        // In continuous mode the button toggles: with pcStart already set, the
                        // click stops the running task instead of starting another.
                        if (pcStart)
                        {
                            StopContiniousTask();
                        }
                        else
                        {
                            measurementButtonOn = true;
                            SetMeasurementButtonStatus(
                                true, null,"#FFFFFFFF", "#FF50B4C8", Color.FromRgb(0xFF, 0xFF, 0xFF));

                            // The stop flag is cleared, and StartMeasurementSequence resets the
                            // counters and sets pcStart, before the continuous task is created.
                            continiousStop = false;
                            StartMeasurementSequence();
                            continiousTask = ContinuousMeasurementTask();
                            viewmodel.MeasBtn = viewmodel.Stop;
                        }
                    }
                    else if (MeasureType == MeasurementSystem.Interval)
                    {
                        // A set cancelflag means the click cancels the running interval sequence
                        // rather than starting a new one.
                        if (cancelflag)
                        {
                            CancelInterval();
                        }
                        else if (!pcStart && intervalTask == null)
                        {
                            SetMeasurementButtonStatus(
                                true, null, "#FFFFFFFF", "#FF50B4C8", Color.FromRgb(0xFF, 0xFF, 0xFF));
                            // With more than one measurement the button label becomes Cancel. With
                            // exactly one, the label is kept and measurementEndFlag is cleared
                            // instead.
                            if (1 < MeasureCount)
                            {
                                measurementButtonOn = true;
                                viewmodel.MeasBtn = viewmodel.Cancel;
                                StartMeasurementSequence();
                                StartIntervalMeasurement();
                            }
                            else if (1 == MeasureCount)
                            {
                                measurementButtonOn = true;
                                StartMeasurementSequence();
                                StartIntervalMeasurement();
                                measurementEndFlag = false;
                            }
                        }
                    }
                }
            }
            else
            {
                buttonCount++;
                return;
            }
            // buttonCount is raised on every path that got past the connection and busy checks.
            buttonCount++;
        }

        /// <summary>
        /// 測定を開始する
        /// </summary>
        private void StartMeasurementSequence()
        {
            // カウント初期化
            MeasureCnt = 0;
            // EndCheckTimer reads these counters, so they must be reset before the timer-driven
            // run begins.
            receptionDataCount = 0;
            IntervalCnt = 0;
            timerMesure.Interval = 100;
            // CntSec starts at 1, so EndCheckTimer handles its first tick one second after
            // thisTime.
            CntSec = 1;
            // TotalMeasureCnt starts at 1, not 0; EndCheckTimer's end test against MeasureCount *
            // IntervalTime counts on this offset.
            TotalMeasureCnt = 1;
            
            Measurement.Background = MainInstance.GetErrorColor();
            IntervalCntIncTxt.Text = "0";
            
            // pcStart is set before the controls are locked. Measurement_Click and
            // SetButtonEffectiveInvalidity read it to tell that a run is active.
            pcStart = true;

            // Invoke is synchronous, so the menu, controls and settings tab are locked before this
            // method returns.
            this.Dispatcher.Invoke(new Action(() =>
            {
                RightClickMenuEnable(false);
                SetControlWhenCutting();
                SettingTab.IsEnabled = false;
            }));
        }

        /// <summary>
        /// 測定を停止する
        /// </summary>
        private void StopMeasurementSequence()
        {
            // Only clears the running flag; timers, counters and controls are left as they are.
            pcStart = false;
        }

        /// <summary>
        /// データの有効・無効ボタンの切り替えを行う
        /// </summary>
        /// <param name="flg">essay</param>
        public void SetButtonEffectiveInvalidity (bool flg)
        {
            int guridNum = 0;
            guridNum = DataTable.DataControl.VisibleRowCount;
            
            // Clear and output are enabled only when the grid shows at least one row and no run is
            // active. Data_Read follows flg regardless.
            if ((0 < guridNum) && !pcStart)
            {
                AllData_Clear.IsEnabled = true;
                File_Output.IsEnabled = true;
            }
            else
            {
                AllData_Clear.IsEnabled = false;
                File_Output.IsEnabled = false;
            }

            Data_Read.IsEnabled = flg;

        }

        /// <summary>
        /// タイマー初期化
        /// </summary>
        private void TimerInitialize()
        {
            // タイマー停止
            timerMesure.Stop();
            
            // カウント初期化
            MeasureCnt = 0;
        }

        /// <summary>
        /// タイマーイベント
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">EventArgs</param>
        private void EndCheckTimer(object sender, EventArgs e)
        {
            //timerinterval100msCount取得
            decimal restCnt = lstInterval.Value - MeasureCnt;
            // Ticks are gated to one step per whole second after thisTime, and CntSec advances by
            // one per step. Example: at thisTime + 0.5 s with CntSec 1 the tick returns; at
            // thisTime + 1.05 s it proceeds and CntSec becomes 2.
            if (DateTime.Now >= thisTime.AddSeconds(CntSec))
            {
                CntSec++;
            }
            else
            {
                return;
            }

            // 設定値に達した場合
            if (IntervalTime == MeasureCnt)
            {
                // Reached when the counter for the current interval equals IntervalTime. The work
                // is posted at Send priority, the highest the dispatcher offers.
                this.Dispatcher.BeginInvoke(new Action(() =>
                {
                    // Example with IntervalTime 5 and MeasureCount 2, counting only ticks that
                    // pass the one-second gate: the counters start at 0 and 1 and climb to 5 and
                    // 6. Since 10 <= 6 is false, a new interval starts with MeasureCnt 1 and
                    // TotalMeasureCnt 7. Four more ticks bring the total to 11, and 10 <= 11 ends
                    // the run. Without cancelflag the run ends at the first interval boundary.
                    if (MeasureCount * IntervalTime <= TotalMeasureCnt ||
                        !cancelflag)
                    {
                        SetMeasurementButtonStatus(
                       false, TranslationManager.Instance.Translate("MeasBtn"),
                       "#FF50B4C8", "#FFFFFFFF", Color.FromRgb(0x69, 0x69, 0x69));

                        pcStart = false;

                        FinishedMeasurement();
                        RightClickMenuEnable(true);
                        SetControlWhenConnect();
                    }
                    else
                    {
                        if (!pcStart)
                        {
                            pcStart = true;
                            IntervalTimeIncTxt.Text = lstInterval.Value.ToString();
                            Measurement.Background = MainInstance.GetErrorColor();
                        }
                        // The next interval restarts at 1, not 0, because this tick already counts
                        // as its first second.
                        MeasureCnt = 1;
                        ++TotalMeasureCnt;
                    }
                    
                    ++IntervalCnt;
                    
                    // receptionDataCount moves by one only when it differs from the new
                    // IntervalCnt. If it already matches, it is not raised again.
                    if (receptionDataCount != IntervalCnt)
                    {
                        ++receptionDataCount;
                    }
                    
                    IntervalCntIncTxt.Text = receptionDataCount.ToString();

                }), System.Windows.Threading.DispatcherPriority.Send);
            }
            else
            {
                // 手動ストップ
                if (cancelflag)
                {
                    // 全データが測定されたなら、残り時間を0にする
                    if (receptionDataCount == MeasureCount)
                    {
                        // Once all MeasureCount data have arrived, the counters jump to their end
                        // values. The next gated tick then takes the interval-end branch and meets
                        // the finish condition.
                        MeasureCnt = IntervalTime;
                        TotalMeasureCnt = MeasureCount * IntervalTime;
                    }
                    else
                    {
                        MeasureCnt++;
                        TotalMeasureCnt++;
                        this.Dispatcher.BeginInvoke(new Action(() =>
                        {
                            // restCnt was computed before the increment. Example: lstInterval 5
                            // with MeasureCnt 2 shows 3 while MeasureCnt becomes 3.
                            IntervalTimeIncTxt.Text = restCnt.ToString();
                        }), System.Windows.Threading.DispatcherPriority.Send);
                    }
                }
                else
                {
                    // Without cancelflag, a gated tick that is not at an interval boundary
                    // finishes the run at once. This path calls SetMeasurementButtonStatus
                    // directly and leaves pcStart and the right-click menu unchanged.
                    SetMeasurementButtonStatus(
                        false, TranslationManager.Instance.Translate("MeasBtn"),
                        "#FF50B4C8", "#FFFFFFFF", Color.FromRgb(0x69, 0x69, 0x69));
                
                    FinishedMeasurement();
                    SetControlWhenConnect();
                }
            }
        }

        /// <summary>
        /// 取得回数に到達した時の処理
        /// </summary>
        private void FinishedMeasurement()
        {
            // The reset is posted to the dispatcher, so cancelflag stays set and the timer keeps
            // running until the dispatcher runs it.
            this.Dispatcher.BeginInvoke(new Action(() =>
            {
                IntervalTimeIncTxt.Text = lstInterval.Value.ToString();
                lstCount.Text = lstCount.Value.ToString();

                // Stops timerMesure and zeroes MeasureCnt, so no further EndCheckTimer ticks
                // advance the run.
                TimerInitialize();
            
                measurementButtonOn = false;
                
                SettingTab.IsEnabled = true;
                
                cancelflag = false;
                ClearCursole();

                RenewalChartDrawing(true);
            }));
        }

        /// <summary>
        /// 測定データ3種類⇒リストにデータ追加
        /// </summary>
        /// <param name="currentData">currentData</param>
        /// <param name="isReadData">isReadData</param>
        private void UpdateData(MeasData currentData, bool isReadData)
        {
            // Auto-Nameを自動生成
            string name = MakeAutoNaming(this.AutoNumberName, this.AutoNumber);

            // The name comes from the current AutoNumber. The number is advanced only after a
            // successful add, so a rejected item does not use one up.
            currentData.DataName = name;
            currentData.InstrumentName = Convert.ToString(tbConnectInstrument.Content);
            currentData.SerialNumber = Convert.ToString(tbInstrumentSerialNumber.Content);

            // The figure count is copied into displayItemsData before AddData, which takes
            // displayItemsData as an argument.
            this.displayItemsData.ChromaticityFigger = infoData.NumberOfFigures;

            // 各数値を各配列に格納
            if (meas.DataList.Count < Settings.Default.AutoNumberMax)
            {
                // ListView表示は最後尾に追加する
                meas.AddData(currentData, this.displayItemsData);
                // Clearing the selection first leaves only the newly appended row selected and
                // focused.
                DataGrid.UnselectAll();

                // 最後尾の項目を選択状態とする
                DataTable.FocusedRowHandle = meas.DataList.Count - 1;
                DataTable.DataControl.SelectItem(meas.DataList.Count - 1);
                // AutoNumber wraps from 9999 back to 1. Example: 9998 becomes 9999, and the next
                // add sets it to 1.
                if (this.AutoNumber < 9999)
                {
                    this.AutoNumber += 1;
                }
                else
                {
                    this.AutoNumber = 1;
                }
            }
            else
            {
                // When the list is full, an interval run is cancelled and error 1006 is shown. The
                // item is not added, but the monitor and graph are still updated below.
                ErrorMessageTable errorMes = new ErrorMessageTable();
                if (MeasureType == MeasurementSystem.Interval)
                {
                    CancelInterval();
                }
                errorMes.DisplayErrorMessage(this, 1006,
                                            Model.ErrorIcon.Error, MessageBoxButton.OK);
            }

            // Live data updates the monitor fields and redraws the chart. Read data only appends
            // graph points, and the caller redraws later.
            if (!isReadData)
            {
                UpdateMonitorData(currentData);
                AddGraphData();
            }
            else
            {
                AddGraphForReadData();
            }
        }

        /// <summary>
        /// 受信データ表示更新
        /// </summary>
        /// <param name="currentData">currentData</param>
        private void UpdateMonitorData(MeasData currentData)
        {
            // Field 1 shows Lv in every mode except XYZ. A mode not listed leaves all three fields
            // unchanged.
            switch (infoData.ColorMode)
            {
                case ColorMode.Lv:
                    DisplayDispValue(SampleData1, currentData.DispData.Value1, Constants.COUNT_0, ColorSpaceId.Lv, this.infoData.DisplayType, currentData.DispData.ErrorInfo);
                    SampleData2.Text = string.Empty;
                    SampleData3.Text = string.Empty;
                    break;
                case ColorMode.Lvxy:
                    DisplayDispValue(SampleData1, currentData.DispData.Value1, Constants.COUNT_0, ColorSpaceId.Lv, this.infoData.DisplayType, currentData.DispData.ErrorInfo);

                    // When the low five bits of ErrorInfo equal 6, fields 2 and 3 show dashes in
                    // the error color. Field 1 is still formatted by DisplayDispValue.
                    if ((currentData.DispData.ErrorInfo & 31) == 6)
                    {
                        SampleData2.Text = "-----";
                        SampleData2.Foreground = GetErrorColor();
                        SampleData3.Text = "-----";
                        SampleData3.Foreground = GetErrorColor();
                    }
                    else
                    {
                        DisplayDispValue(SampleData2, currentData.DispData.Value2, Constants.COUNT_1, ColorSpaceId.x, this.infoData.DisplayType, currentData.DispData.ErrorInfo);
                        DisplayDispValue(SampleData3, currentData.DispData.Value3, Constants.COUNT_2, ColorSpaceId.y, this.infoData.DisplayType, currentData.DispData.ErrorInfo);
                    }
                    break;
                case ColorMode.Lvudvd:
                    DisplayDispValue(SampleData1, currentData.DispData.Value1, Constants.COUNT_0, ColorSpaceId.Lv, this.infoData.DisplayType, currentData.DispData.ErrorInfo);

                    if ((currentData.DispData.ErrorInfo & 31) == 6)
                    {
                        SampleData2.Text = "-----";
                        SampleData2.Foreground = GetErrorColor();
                        SampleData3.Text = "-----";
                        SampleData3.Foreground = GetErrorColor();
                    }
                    else
                    {
                        DisplayDispValue(SampleData2, currentData.DispData.Value2, Constants.COUNT_1, ColorSpaceId.SuDash, this.infoData.DisplayType, currentData.DispData.ErrorInfo);
                        DisplayDispValue(SampleData3, currentData.DispData.Value3, Constants.COUNT_2, ColorSpaceId.SvDash, this.infoData.DisplayType, currentData.DispData.ErrorInfo);
                    }
                    break;
                // In difference and ratio display modes the third field stays empty; in other
                // modes it shows Duv or dashes.
                case ColorMode.LvTcpDuv:
                    DisplayDispValue(SampleData1, currentData.DispData.Value1, Constants.COUNT_0, ColorSpaceId.Lv, this.infoData.DisplayType, currentData.DispData.ErrorInfo);
                    
                    if ((currentData.DispData.ErrorInfo & 31) == 6)
                    {
                        SampleData2.Text = "-----";
                        SampleData2.Foreground = GetErrorColor();
                        // In the difference and ratio display modes the third field is left empty rather
                        // than showing dashes.
                        if (currentData.DispData.DisplayMode == DispType.DiffDisp
                         || currentData.DispData.DisplayMode == DispType.RateDisp)
                        {
                            SampleData3.Text = string.Empty;
                        }
                        else
                        {
                            SampleData3.Text = "-----";
                            SampleData3.Foreground = GetErrorColor();
                        }
                    }
                    else
                    {
                        DisplayDispValue(SampleData2, currentData.DispData.Value2, Constants.COUNT_1, ColorSpaceId.Tcp, this.infoData.DisplayType, currentData.DispData.ErrorInfo);
                        if (currentData.DispData.DisplayMode == DispType.DiffDisp
                         || currentData.DispData.DisplayMode == DispType.RateDisp)
                        {
                            // NaNは入らないため特別な処理は必要ない
                            SampleData3.Text = "";
                        }
                        else
                        {
                            DisplayDispValue(SampleData3, currentData.DispData.Value3, Constants.COUNT_2, ColorSpaceId.Duv, this.infoData.DisplayType, currentData.DispData.ErrorInfo);
                        }
                    }
                    break;
                // XYZ has no ErrorInfo check here, so all three values always go through
                // DisplayDispValue.
                case ColorMode.XYZ:
                    DisplayDispValue(SampleData1, currentData.DispData.Value1, Constants.COUNT_0, ColorSpaceId.X, this.infoData.DisplayType, currentData.DispData.ErrorInfo);
                    DisplayDispValue(SampleData2, currentData.DispData.Value2, Constants.COUNT_1, ColorSpaceId.Y, this.infoData.DisplayType, currentData.DispData.ErrorInfo);
                    DisplayDispValue(SampleData3, currentData.DispData.Value3, Constants.COUNT_2, ColorSpaceId.Z, this.infoData.DisplayType, currentData.DispData.ErrorInfo);
                    break;
				case ColorMode.LvDwPe:
                    DisplayDispValue(SampleData1, currentData.DispData.Value1, Constants.COUNT_0, ColorSpaceId.Lv, this.infoData.DisplayType, currentData.DispData.ErrorInfo);
                    
                    if ((currentData.DispData.ErrorInfo & 31) == 6)
                    {
                        SampleData2.Text = "-----";
                        SampleData2.Foreground = GetErrorColor();
                        SampleData3.Text = "-----";
                        SampleData3.Foreground = GetErrorColor();
                    }
                    else
                    {
                        DisplayDispValue(SampleData2, currentData.DispData.Value2, Constants.COUNT_1, ColorSpaceId.Ramdad, this.infoData.DisplayType, currentData.DispData.ErrorInfo);
                        DisplayDispValue(SampleData3, currentData.DispData.Value3, Constants.COUNT_2, ColorSpaceId.Pe, this.infoData.DisplayType, currentData.DispData.ErrorInfo);
                    }
                    break;
            }
        }

        /// <summary>
        /// Read選択 & データ保存エラー表示無し時にグリッドコントロールを更新
        /// </summary>
        /// <param name="currentData">currentData</param>
        /// <param name="color">color</param>
        private void UpdateDisplayData(MeasData currentData, ColorMode color)
        {
            // Unlike UpdateMonitorData, this method has no ErrorInfo check, so no dashes appear
            // and no foreground colors change. It formats each value with a column-count constant
            // chosen per mode and takes the color mode as an argument.
            ColorMode nowColor = color;
            switch (nowColor)
            {
                case ColorMode.Lv:
                    this.SampleData1.Text = displayItemsData.ConvertDisplayValueString(currentData.DispData.Value1,
                                            Constants.DISPLAY_COLUMN_COUNT_LV, (DisplayStyle)this.infoData.DisplayType,
                                            ZeroSuppress.ValstrNormal, true);
                    this.SampleData2.Text = string.Empty;
                    this.SampleData3.Text = string.Empty;
                    break;
                case ColorMode.Lvxy:
                    this.SampleData1.Text = displayItemsData.ConvertDisplayValueString(currentData.DispData.Value1,
                                            Constants.DISPLAY_COLUMN_COUNT_LV, (DisplayStyle)this.infoData.DisplayType,
                                            ZeroSuppress.ValstrNormal, true);
                    this.SampleData2.Text = displayItemsData.ConvertDisplayValueString(currentData.DispData.Value2,
                                            Constants.DISPLAY_COLUMN_COUNT_VALUE1, (DisplayStyle)this.infoData.DisplayType,
                                            ZeroSuppress.ValstrNormal, true);
                    this.SampleData3.Text = displayItemsData.ConvertDisplayValueString(currentData.DispData.Value3,
                                            Constants.DISPLAY_COLUMN_COUNT_VALUE2, (DisplayStyle)this.infoData.DisplayType,
                                            ZeroSuppress.ValstrNormal, true);
                    break;
                case ColorMode.Lvudvd:
                    this.SampleData1.Text = displayItemsData.ConvertDisplayValueString(currentData.DispData.Value1,
                                            Constants.DISPLAY_COLUMN_COUNT_LV, (DisplayStyle)this.infoData.DisplayType,
                                            ZeroSuppress.ValstrNormal, true);
                    this.SampleData2.Text = displayItemsData.ConvertDisplayValueString(currentData.DispData.Value2,
                                            Constants.DISPLAY_COLUMN_COUNT_VALUE4, (DisplayStyle)this.infoData.DisplayType,
                                            ZeroSuppress.ValstrNormal, true);
                    this.SampleData3.Text = displayItemsData.ConvertDisplayValueString(currentData.DispData.Value3,
                                            Constants.DISPLAY_COLUMN_COUNT_VALUE5, (DisplayStyle)this.infoData.DisplayType,
                                            ZeroSuppress.ValstrNormal, true);
                    break;
                case ColorMode.LvTcpDuv:
                    this.SampleData1.Text = displayItemsData.ConvertDisplayValueString(currentData.DispData.Value1,
                                            Constants.DISPLAY_COLUMN_COUNT_LV, (DisplayStyle)this.infoData.DisplayType,
                                            ZeroSuppress.ValstrNormal, true);
                    this.SampleData2.Text = displayItemsData.ConvertDisplayValueString(currentData.DispData.Value2,
                                            Constants.DISPLAY_COLUMN_COUNT_VALUE6, (DisplayStyle)this.infoData.DisplayType,
                                            ZeroSuppress.ValstrNormal, true);
                    this.SampleData3.Text = displayItemsData.ConvertDisplayValueString(currentData.DispData.Value3,
                                            Constants.DISPLAY_COLUMN_COUNT_VALUE7, (DisplayStyle)this.infoData.DisplayType,
                                            ZeroSuppress.ValstrNormal, true);
                    break;
                case ColorMode.XYZ:
                    this.SampleData1.Text = displayItemsData.ConvertDisplayValueString(currentData.DispData.Value1,
                                            Constants.DISPLAY_COLUMN_COUNT_VALUE8, (DisplayStyle)this.infoData.DisplayType,
                                            ZeroSuppress.ValstrNormal, true);
                    this.SampleData2.Text = displayItemsData.ConvertDisplayValueString(currentData.DispData.Value2,
                                            Constants.DISPLAY_COLUMN_COUNT_VALUE9, (DisplayStyle)this.infoData.DisplayType,
                                            ZeroSuppress.ValstrNormal, true);
                    this.SampleData3.Text = displayItemsData.ConvertDisplayValueString(currentData.DispData.Value3,
                                            Constants.DISPLAY_COLUMN_COUNT_VALUE10, (DisplayStyle)this.infoData.DisplayType,
                                            ZeroSuppress.ValstrNormal, true);
                    break;
                case ColorMode.LvDwPe:
                    this.SampleData1.Text = displayItemsData.ConvertDisplayValueString(currentData.DispData.Value1,
                                            Constants.DISPLAY_COLUMN_COUNT_LV, (DisplayStyle)this.infoData.DisplayType,
                                            ZeroSuppress.ValstrNormal, true);
                    this.SampleData2.Text = displayItemsData.ConvertDisplayValueString(currentData.DispData.Value2,
                                            Constants.DISPLAY_COLUMN_COUNT_VALUE11, (DisplayStyle)this.infoData.DisplayType,
                                            ZeroSuppress.ValstrNormal, true);
                    this.SampleData3.Text = displayItemsData.ConvertDisplayValueString(currentData.DispData.Value3,
                                            Constants.DISPLAY_COLUMN_COUNT_VALUE13, (DisplayStyle)this.infoData.DisplayType,
                                            ZeroSuppress.ValstrNormal, true);
                    break;
            }
        }

        /// <summary>
        /// 測定値表示設定に応じて、モニターの表示項目を切り替える
        /// </summary>
        private void SetMeasValueVisibility()
        {
            // For the LS product type only the first item is shown. Hidden keeps the layout space
            // of the other two fields, unlike Collapsed.
            if (this.IsProductTypeLs())
            {
                Itemname2.Visibility = Visibility.Hidden;
                SampleData2.Visibility = Visibility.Hidden;
                Itemname3.Visibility = Visibility.Hidden;
                SampleData3.Visibility = Visibility.Hidden;
            }
            else
            {
                Itemname2.Visibility = Visibility.Visible;
                SampleData2.Visibility = Visibility.Visible;
                Itemname3.Visibility = Visibility.Visible;
                SampleData3.Visibility = Visibility.Visible;
            }
        }

        /// <summary>
        /// TopとLast1行目のEnabled切り替え
        /// </summary>
        private void SetTopLastColumnIsEnabled()
        {
            if (this.IsProductTypeLs())
            {
                // For LS the first Top and Last fields are disabled and emptied. For other types
                // they are re-enabled, but their text is not restored.
                topcolumn1.IsEnabled = false;
                lastcolumn1.IsEnabled = false;
                topcolumn1.Text = "";
                lastcolumn1.Text = "";
            }
            else
            {
                topcolumn1.IsEnabled = true;
                lastcolumn1.IsEnabled = true;
            }
        }

        #region グラフ処理
        /// <summary>
        /// グラフ表示1データ更新
        /// </summary>
        private void AddGraphData()
        {
            // BeginInit and EndInit bracket the series changes, so the chart applies them as one
            // batch.
            TrengGraph.Series.BeginInit();
            
            this.graphCtrl.AddData(
                this.TrendchartControl, meas.DataList, this.sampleMeas, this.graphColorSpaceType, isUpdate: false);
            
            // Target points are added with isUpdate true, and the returned flag decides how
            // RenewalChartDrawing redraws.
            var targetFlag = this.graphCtrl.AddDataforTarget(
                this.TrendchartControl, meas.DataList, this.targetMeas, this.graphColorSpaceType, isUpdate: true);
            
            RenewalChartDrawing(targetFlag);
            
            TrengGraph.Series.EndInit();
        }

        /// <summary>
        /// グラフ表示1データ更新(ファイル読み取りからのAdd用)
        /// </summary>
        private void AddGraphForReadData()
        {
            // The read-data path adds both series with isUpdate false and does no redraw.
            // Data_Read_Click calls RenewalChartDrawing(true) after the read.
            this.graphCtrl.AddData(
                this.TrendchartControl, meas.DataList, this.sampleMeas, this.graphColorSpaceType, isUpdate: false);

            this.graphCtrl.AddDataforTarget(
                this.TrendchartControl, meas.DataList, this.targetMeas, this.graphColorSpaceType, isUpdate: false);

        }

        /// <summary>
        /// ターゲットの色とサンプル全データ取得時の色の更新用
        /// </summary>
        public void UpdateGraph()
        {
            // The cached sample and target series are cleared and rebuilt from the whole DataList,
            // so colors reflect the current settings.
            sampleMeas.Clear();
            targetMeas.Clear();
            if (meas.DataList.Count == 0)
            {
                this.graphCtrl.SetAutoAxisXMinMaxRange(TrengGraph, 1, 5);
            }

            // The X axis maximum is rounded up to a multiple of 5: 7 items give 1..10, 10 items
            // stay 1..10, and 5 or fewer give 1..5.
            if (5 < meas.DataList.Count)
            {
                int count = meas.DataList.Count;
                while (count % 5 != 0)
                {
                    count++;
                }
                this.graphCtrl.SetAutoAxisXMinMaxRange(TrengGraph, 1, count);
            }
            else
            {
                this.graphCtrl.SetAutoAxisXMinMaxRange(TrengGraph, 1, 5);
            }
            this.graphCtrl.UpdateData(
                this.TrendchartControl, meas.DataList, this.sampleMeas, this.graphColorSpaceType);

            this.graphCtrl.UpdateDataforTarget(
                this.TrendchartControl, meas.DataList, this.targetMeas, this.graphColorSpaceType);

            UpdateGraphRange();
        }

        /// <summary>
        /// グラフ表示の横軸の更新
        /// </summary>
        private void UpdateGraphRange()
        {
            // The axis range is recomputed only when an automatic max, min or major-step setting
            // is on and at least one item exists.
            if (MainInstance.AutoMax == 1 || 
                MainInstance.AutoMin == 1 || 
                MainInstance.AutoMajor == 1)
            {
                if (0 < meas.DataList.Count)
                {
                    this.graphCtrl.UpdateGraphRange(meas.DataList.Count);
                    this.graphCtrl.GraphAxisUpdate(TrengGraph);
                }
            }
        }
        #endregion グラフ処理

        /// <summary>
        /// Readボタンが押下された時
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">RoutedEventArgs</param>
        private void Data_Read_Click(object sender, RoutedEventArgs e)
        {
            ErrorMessageTable errorMes = new ErrorMessageTable();
            // No read is made when the list is already full; error 1006 is shown on MainInstance.
            if (Settings.Default.AutoNumberMax <= meas.DataList.Count)
            {
                errorMes.DisplayErrorMessage(
                    MainInstance, 1006,
                    Model.ErrorIcon.Error, MessageBoxButton.OK);
                return;
            }

            // The trigger task is cancelled and awaited first, so polling has ended and
            // StopMeasurement has run before the read.
            if (triggerTask != null)
            {
                CancelTriggerTask();
            }

            SampleReadSelect = false;
            int ret = GetSampleDataList(true);
            // A return of 10 cuts the connection. Any other value redraws the chart and re-enables
            // the settings and data buttons.
            if (ret == 10)
            {
                MainInstance.CutoffBody();
            }
            else
            {
                RenewalChartDrawing(true);
                SettingComboBoxEnable(true);
                SetButtonEffectiveInvalidity(true);
            }

            ClearCursole();

            // Trigger polling resumes after the read. triggerTask is null here because the cancel,
            // or the task's continuation, cleared it.
            if (MeasureType == MeasurementSystem.Trigger &&
                triggerTask == null)
            {
                triggerTask = TriggerMeasurementTask();
            }
        }

        /// <summary>
        /// ファイル入力ボタン押下
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">RoutedEventArgs</param>
        private void File_Load_Click(object sender, RoutedEventArgs e)
        {
            System.Windows.MessageBox.Show("ファイル入力");
        }

        /// <summary>
        /// csv出力ボタン押下
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">RoutedEventArgs</param>
        private void File_Output_Click(object sender, RoutedEventArgs e)
        {
            // モデル操作のインスタンス作成
            CsvDataFile csvModel = new CsvDataFile();
            DataListItem dataList = new DataListItem();

            // コラム情報を取得
            List<string> itemsTable = displayItemsData.GetItemsNameList();
            // When no column names are defined, nothing is written.
            if (0 < itemsTable.Count)
            {
                // ID情報を取得
                List<int> idList = displayItemsData.GetIdList();

                this.DataGrid.Columns[0].AllowEditing = DefaultBoolean.True;

                // 書き込みデータをセットする
                List<string> columnNameList = new List<string>();
                // Row 0 receives the captions of the visible columns in idList order.
                // columnNameList keeps their field names in the same order, so data cells line up
                // with the headers.
                for (int i = 0; i < idList.Count; i++)
                {
                    if (this.DataGrid.Columns[idList[i]].Visible)
                    {
                        csvModel.Add(
                            Constants.COUNT_0,
                            CsvWriteType.CharacterString,
                            this.DataGrid.Columns[idList[i]].ActualColumnChooserHeaderCaption.ToString());
                        columnNameList.Add(this.DataGrid.Columns[idList[i]].FieldName);
                    }
                }

                var s = this.DataGrid.ItemsSource;

                int row = 0;
                // row serves both as the grid row handle for GetCellDisplayText and, plus one, as
                // the CSV row below the header.
                foreach (DataListItem dl in meas.DataList)
                {
                    for (int i = 0; i < columnNameList.Count; i++)
                    {
                        // GetCellDisplayTextの結果を取得
                        string text = DataGrid.GetCellDisplayText(row, columnNameList[i]);
                        // The grid's display text is written with its leading spaces removed.
                        string resultText = text.TrimStart(' ');
                        csvModel.Add(
                            row + Constants.COUNT_1,
                            CsvWriteType.CharacterString,
                            resultText);
                    }
                    row++;
                }

                // A file is written only when there is at least one data row. Example: outputCount
                // 3 gives NewDocument3.csv.
                if (Constants.COUNT_0 < meas.DataList.Count)
                {
                    StringBuilder builderFileName = new StringBuilder();
                    builderFileName.Append("NewDocument");
                    builderFileName.Append(Convert.ToString(this.outputCount));
                    builderFileName.Append(".csv");

                    // ファイルへの書き出し
                    FileResult ret = csvModel.OutputCsvData(
                        string.Empty, builderFileName.ToString(), Settings.Default.CsvFile,
                        CsvDataFile.Savetype.CsvSave);

                    // The counter advances only on FileResult.Ok, so after a failed write the next
                    // export reuses the same name.
                    if (ret == FileResult.Ok)
                    {
                        // 出力成功のファイル名加算
                        this.outputCount++;
                    }
                    else if (ret == FileResult.Ng)
                    {
                        // FileResult.Ng shows error 2003; any other result shows nothing.
                        IsError(this, 2003);
                    }
                }
            }
        }
		#endregion
    }
}
