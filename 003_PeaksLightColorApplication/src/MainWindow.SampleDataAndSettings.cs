/*
 * Reads sample data stored on the connected instrument into measurement rows, saves and restores
 * display and measuring settings in INI files, and tracks per-tab edit markers for the main
 * window. GetSampleDataList asks the SDK how many samples are stored, then opens a modal progress
 * dialog whose CountDisplayEvent calls SetCountEvent once per index range. Each range is either
 * converted afresh through GetSelectedDataFromMeasurementData or replayed from the cached
 * readDataList, and the OldSaveDataCnt/NowSaveDataCnt pair decides which. ReadIniFile and
 * SaveIniFile use the same key layout in an LS or CS INI file, including the comma-separated
 * display item list and the six-part calibration timestamp. MarkingEditPoint,
 * DeleteMarkingEditPoint, IsTabMarker and IsTabEdited all work on the editPointMaker dictionary
 * and keep MarkerBox in step with it.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Threading;
using System.Windows;

namespace Peaks_LightColorApplication
{
    public partial class MainWindow : Window, IDisposable
    {
        /// <summary>
        /// "数値を読み込む"を処理する関数
        /// </summary>
        /// <param name="suspend">一時停止処理 True:する/False:しない</param>
        /// <returns>エラーコード</returns>
        public int GetSampleDataList(bool suspend = true)
        {
            // Receives the number of samples stored on the instrument; it is only used when the
            // SDK call succeeds.
            int saveCnt;
            // The API object is cast to the SDK class to ask for the stored sample count. If this
            // call fails, no dialog opens and the SDK error code is returned unchanged.
            Dradevio.ReturnMessage returnMsg = ((Dradevio.LightColorMISDK)peaksApi).GetNumberOfSampleData(out saveCnt, 0);

            if (returnMsg.errorCode == Dradevio.ErrorDefine.KmSuccess)
            {
                // NowSaveDataCnt keeps the count for comparison with OldSaveDataCnt. saveDataCnt
                // is a working copy that SetCountEvent sets to zero once the last range has been
                // read.
                NowSaveDataCnt = saveDataCnt = saveCnt;

                // If the stored count differs from the one recorded after the last full read, the
                // cached rows no longer match the instrument. Clearing them makes SetCountEvent
                // rebuild the cache from the event data.
                if (NowSaveDataCnt != OldSaveDataCnt)
                {
                    //更新されていたらクリア
                    readDataList.Clear();
                }

                //読み込んだサンプルデータのリスト(测定表示の画面で表示したリストを作る前のデータリスト)
                ReadSampleDataList.Clear();
                // Cleared before every read, whatever the stored count is.
                JudgeReadData = false;
                //測定値、ｻﾝﾌﾟﾙデータを読み込む時、UI上ﾎﾞﾀﾝをｸﾘｯｸしたらｷｬﾝｾﾙ
                readSampleDataDlg = new View.ProgressForDataReadView(this, saveDataCnt, viewmodel);
                // SetCountEvent turns each loaded range into MeasData rows; it must be attached
                // before ShowDialog or no rows are produced.
                readSampleDataDlg.CountDisplayEvent += new View.ProgressForDataReadView.CountDiplayEventHandler(SetCountEvent);
                // Blocks here until the dialog closes, either when reading finishes, when it is
                // cancelled, or when SetCountEvent closes it.
                readSampleDataDlg.ShowDialog();
                // Whatever succeeded before, the method's result is now the dialog's DataCancel
                // value.
                returnMsg.errorCode = readSampleDataDlg.DataCancel;
                // The dialog is closed, disposed and the field set to null so that a later read
                // starts with a new instance.
                readSampleDataDlg.Close();
                readSampleDataDlg.Dispose();
                readSampleDataDlg = null;
            }

            // Returns the SDK error code on failure, otherwise the dialog's DataCancel value.
            return returnMsg.errorCode;
        }

        /// <summary>
        /// データ読み込み時のイベントハンドラ
        /// </summary>
        /// <param name="sender">イベント元</param>
        /// <param name="e">イベント引数</param>
        public void SetCountEvent(object sender, Model.LoadDataCntEventArgs e)
        {
            // One-based loop index for the cached path; read ranges use one-based StartIndex and
            // EndIndex.
            int i;
            // Rows are only read while the measurement list is below the AutoNumberMax setting. At
            // or above it, the read is finished at once and no rows are added.
            if (meas.DataList.Count < Properties.Settings.Default.AutoNumberMax)
            {
                // Range of sample numbers this event covers, inclusive at both ends; both are used
                // as one-based positions in readDataList.
                int nStartCnt = e.StartIndex;
                int nEndCnt = e.EndIndex;

                //保存データを更新しているかどうか
                if (OldSaveDataCnt != NowSaveDataCnt)
                {
                    // Converts from scratch when the stored count has changed since the last full
                    // read. Each entry maps a color-mode name to a dictionary of component values.
                    var MeasureDataList = e.MeasureDataList;

                    //画面に表示される日時の　Modeの数だけの日時リスト
                    var DateList = e.DateList;

                    //画面に表示される　Modeの数だけの各目標データ
                    var TargetDataList = e.TargetDataList;

                    // The event's error code is compared with loadStep. On a match, no rows are
                    // built, the dialog is closed, and CutoffBody is queued on the UI dispatcher
                    // to run later.
                    int error = e.ErrorCode;
                    // Any other error code falls through to normal conversion of the received
                    // range.
                    if (error == loadStep)
                    {
                        readSampleDataDlg.Close();
                        this.Dispatcher.BeginInvoke(new Action(() =>
                        {
                            CutoffBody();
                        }));
                    }
                    else
                    {

                        // Shared position into DateList and TargetDataList, so both lists need at
                        // least as many entries as MeasureDataList.
                        int Listidx = 0;
                        // The luminance unit comes from the current measurement info and is given
                        // to every value object built below.
                        Dradevio.LuminanceUnit unit = infoData.Unit;
                        //読み込んだ個数分ループ
                        foreach (var item in MeasureDataList)
                        {
                            // Fresh zero-valued containers for every sample, so values from one
                            // sample cannot carry over into the next.
                            Dradevio.Lv LvVal = new Dradevio.Lv(unit, 0);
                            Dradevio.Lvxy LvxyVal = new Dradevio.Lvxy(unit, 0, 0, 0);
                            Dradevio.Lvudvd LvudvdVal = new Dradevio.Lvudvd(unit, 0, 0, 0);
                            Dradevio.LvTcpDuv LvTcpduvVal = new Dradevio.LvTcpDuv(unit, 0, 0, 0);
                            Dradevio.XYZ XyzVal = new Dradevio.XYZ(0, 0, 0);
                            Dradevio.LvDwPe LvDwPeVal = new Dradevio.LvDwPe(unit, 0, 0, 0);
                            Model.MeasureValue SelectedMeasureValue = new Model.MeasureValue();

                            // An LS product only has luminance. If an entry has no "Lv" mode, the
                            // Lv value is DataNone instead of a number.
                            if (IsProductTypeLs())
                            {
                                if (item.ContainsKey("Lv"))
                                {
                                    // The outer key selects the mode and the inner key selects the
                                    // component; both are "Lv" here.
                                    var temp = item["Lv"];
                                    LvVal.lv = temp["Lv"];
                                }
                                else
                                {
                                    LvVal.lv = DataNone;
                                }
                                SelectedMeasureValue.LvValue = LvVal;
                            }
                            else
                            {
                                // For other products all five color modes are pulled out one by
                                // one. A mode missing from the entry comes back with
                                // double.MaxValue in each component, not DataNone.
                                object mode;
                                GetSelectedDataFromMeasurementData(item, unit, Dradevio.ColorMode.Lvxy, out mode);
                                // The returned object is known to match the requested mode, so the
                                // 'as' casts do not yield null here.
                                LvxyVal.Lv = (mode as Dradevio.Lvxy).Lv;
                                LvxyVal.x = (mode as Dradevio.Lvxy).x;
                                LvxyVal.y = (mode as Dradevio.Lvxy).y;
                                SelectedMeasureValue.LvxyValue = LvxyVal;

                                GetSelectedDataFromMeasurementData(item, unit, Dradevio.ColorMode.Lvudvd, out mode);
                                LvudvdVal.Lv = (mode as Dradevio.Lvudvd).Lv;
                                LvudvdVal.ud = (mode as Dradevio.Lvudvd).ud;
                                LvudvdVal.vd = (mode as Dradevio.Lvudvd).vd;
                                SelectedMeasureValue.LvudvdValue = LvudvdVal;

                                GetSelectedDataFromMeasurementData(item, unit, Dradevio.ColorMode.LvTcpDuv, out mode);
                                LvTcpduvVal.Lv = (mode as Dradevio.LvTcpDuv).Lv;
                                LvTcpduvVal.Tcp = (mode as Dradevio.LvTcpDuv).Tcp;
                                LvTcpduvVal.duv = (mode as Dradevio.LvTcpDuv).duv;
                                SelectedMeasureValue.LvTcpduv = LvTcpduvVal;

                                GetSelectedDataFromMeasurementData(item, unit, Dradevio.ColorMode.XYZ, out mode);
                                XyzVal.X = (mode as Dradevio.XYZ).X;
                                XyzVal.Y = (mode as Dradevio.XYZ).Y;
                                XyzVal.Z = (mode as Dradevio.XYZ).Z;
                                SelectedMeasureValue.XyzValue = XyzVal;

                                GetSelectedDataFromMeasurementData(item, unit, Dradevio.ColorMode.LvDwPe, out mode);
                                LvDwPeVal.Lv = (mode as Dradevio.LvDwPe).Lv;
                                LvDwPeVal.Dw = (mode as Dradevio.LvDwPe).Dw;
                                LvDwPeVal.Pe = (mode as Dradevio.LvDwPe).Pe;
                                SelectedMeasureValue.LvDwPeValue = LvDwPeVal;
                            }
                            // Each sample becomes one MeasData that carries its values, timestamp,
                            // judgement and the target settings stored with it.
                            Model.MeasData MeasData;
                            MeasData = new Model.MeasData();
                            MeasData.MeasValue = SelectedMeasureValue;
                            // The year is copied as is, while month through second are narrowed to
                            // bytes. Convert.ToByte throws OverflowException above 255, which
                            // these date fields never reach.
                            MeasData.MeasTime.Year = DateList[Listidx].Year;
                            MeasData.MeasTime.Month = Convert.ToByte(DateList[Listidx].Month);
                            MeasData.MeasTime.Day = Convert.ToByte(DateList[Listidx].Day);
                            MeasData.MeasTime.Hour = Convert.ToByte(DateList[Listidx].Hour);
                            MeasData.MeasTime.Minute = Convert.ToByte(DateList[Listidx].Minute);
                            MeasData.MeasTime.Second = Convert.ToByte(DateList[Listidx].Second);
                            // The date format comes from the current measurement info, not from
                            // the stored sample.
                            MeasData.DateFormat = infoData.DateFormat;

                            double[] displayData;
                            Model.ValueJudge[] displayJudge;
                            // Judgement always takes three values. LS products fill the two
                            // chromaticity slots with DataNone, while other products pass Lv, x
                            // and y from the Lvxy mode.
                            if (IsProductTypeLs())
                            {
                                JudgeSampleData(new[] { LvVal.lv, (double)DataNone, (double)DataNone },
                                 infoData.Unit, out displayData, out displayJudge);
                            }
                            else
                            {
                                JudgeSampleData(new[] { LvxyVal.Lv, LvxyVal.x, LvxyVal.y },
                                 infoData.Unit, out displayData, out displayJudge);
                            }
                            // The error code comes from the judgement results together with the
                            // display value at the MeasItem.No position.
                            int errInfo = GetErrorCodeFromDisplayValue(displayJudge, displayData[(byte)Model.MeasItem.No]);

                            Model.DisplayStatus displayStatus = new Model.DisplayStatus();
                            // Turns the numeric error code into the status text shown in the data
                            // check column.
                            string DataCheck = displayStatus.GetErrorStatusString(errInfo);

                            MeasData.DispData.ErrorInfo = errInfo;
                            MeasData.DataCheck = DataCheck;

                            // Settings missing from a target entry fall back to fixed values:
                            // time mode Auto, manual time 0.1, sync mode off, sync frequency 20.0,
                            // close-up Measurement, both channels 0, CCF 1.0.
                            if (TargetDataList[Listidx].ContainsKey("MeasurementTimeMode"))
                            {
                                // Each target entry is a dictionary keyed by setting name; values
                                // are cast or converted to the MeasInfo field types.
                                MeasData.MeasInfo.AutoManual = (Dradevio.MeasTimeMode)TargetDataList[Listidx]["MeasurementTimeMode"];
                            }
                            else
                            {
                                MeasData.MeasInfo.AutoManual = Dradevio.MeasTimeMode.Auto;
                            }
                            if (TargetDataList[Listidx].ContainsKey("ManualMeasurementTime"))
                            {
                                MeasData.MeasInfo.ManualTime = Convert.ToDouble(TargetDataList[Listidx]["ManualMeasurementTime"]);
                            }
                            else
                            {
                                MeasData.MeasInfo.ManualTime = 0.1;
                            }
                            if (TargetDataList[Listidx].ContainsKey("SynchronizingMode"))
                            {
                                MeasData.MeasInfo.SyncMeasurement = (Dradevio.SyncMode)TargetDataList[Listidx]["SynchronizingMode"];
                            }
                            else
                            {
                                // A missing SynchronizingMode key gives SyncMode.SyncMeas.
                                MeasData.MeasInfo.SyncMeasurement = Dradevio.SyncMode.SyncMeas;
                            }
                            if (TargetDataList[Listidx].ContainsKey("SynchronizingFrequency"))
                            {
                                MeasData.MeasInfo.SyncFreq = Convert.ToDouble(TargetDataList[Listidx]["SynchronizingFrequency"]);
                            }
                            else
                            {
                                MeasData.MeasInfo.SyncFreq = 20.0;
                            }
                            if (TargetDataList[Listidx].ContainsKey("CloseUpLens"))
                            {
                                MeasData.MeasInfo.Closeup = (Dradevio.CloseUpLensType)TargetDataList[Listidx]["CloseUpLens"];
                            }
                            else
                            {
                                MeasData.MeasInfo.Closeup = Dradevio.CloseUpLensType.Measurement;
                            }
                            if (TargetDataList[Listidx].ContainsKey("TargetCh"))
                            {
                                MeasData.TargetDataCh = Convert.ToInt32(TargetDataList[Listidx]["TargetCh"]);
                            }
                            else
                            {
                                MeasData.TargetDataCh = 0;
                            }
                            if (TargetDataList[Listidx].ContainsKey("UserCalibCh"))
                            {
                                MeasData.CalibDataCh = Convert.ToInt32(TargetDataList[Listidx]["UserCalibCh"]);
                            }
                            else
                            {
                                MeasData.CalibDataCh = 0;
                            }
                            if (TargetDataList[Listidx].ContainsKey("CCFCoefficient"))
                            {
                                MeasData.MeasInfo.CCF = Convert.ToDouble(TargetDataList[Listidx]["CCFCoefficient"]);
                            }
                            else
                            {
                                MeasData.MeasInfo.CCF = 1.0;
                            }
                            // Unlike the settings above, PeakValley is read without a presence
                            // check. Every target entry must carry this key, or the indexer throws
                            // KeyNotFoundException.
                            MeasData.MeasInfo.PeakValley = (Dradevio.PeakValley)TargetDataList[Listidx]["PeakValley"];
                            MeasData.Unit = infoData.Unit;
                            // The row goes both to this read's result list and to the cache, so a
                            // later read with an unchanged count can replay it.
                            ReadSampleDataList.Add(MeasData);
                            readDataList.Add(MeasData);

                            // Unless sample read selection is active, each row is also added to
                            // the measurement display at once.
                            if (!SampleReadSelect)
                            {
                                if (meas.DataList.Count < Properties.Settings.Default.AutoNumberMax)
                                {
                                    // The second argument is passed as true for every row added
                                    // from a sample read.
                                    UpdateData(MeasData, true);
                                }
                                else
                                {
                                    // When the display reaches AutoNumberMax partway through a
                                    // range, reading is finished and the loop stops. Samples after
                                    // this one in the range are not added to either list.
                                    FinisheReadSampleData();
                                    break;
                                }
                            }

                            // Moves forward only after a row is fully built, keeping the date and
                            // target lists aligned with MeasureDataList.
                            Listidx++;
                        }
                    }
                }
                else
                {
                    //メモリの追加変更がない時はメモリ上にあるリストから

                    for (i = nStartCnt; i <= nEndCnt; i++)
                    {
                        // Positions past the end of the cache are skipped. For example, with
                        // StartIndex 1, EndIndex 10 and 8 cached rows, rows 1–8 are replayed and
                        // 9–10 are ignored.
                        if ((i) > readDataList.Count)
                        {
                            continue;
                        }

                        // The cache is zero-based while the range is one-based, hence the i - 1.
                        Model.MeasData MeasData = readDataList[i - 1];
                        // The cached object itself is added, not a copy, so both lists point to
                        // the same MeasData.
                        ReadSampleDataList.Add(readDataList[i - 1]);

                        // Same AutoNumberMax limit as the conversion path: rows go to the display
                        // until the limit, then reading finishes and the loop stops.
                        if (!SampleReadSelect)
                        {
                            if (meas.DataList.Count < Properties.Settings.Default.AutoNumberMax)
                            {
                                UpdateData(MeasData, true);
                            }
                            else
                            {
                                FinisheReadSampleData();
                                break;
                            }
                        }
                    }
                }

                //読み込む位置に近づいたらOldを変える
                if (saveDataCnt <= nEndCnt)
                {
                    // Once a range reaches the stored count (for example, 50 stored samples and
                    // EndIndex 50), the read is complete. Recording the count in OldSaveDataCnt
                    // makes the next read use the cache unless the instrument's count changes.
                    saveDataCnt = 0;
                    OldSaveDataCnt = NowSaveDataCnt;
                }
            }
            else
            {
                // The display list is already full, so nothing from this range is read.
                FinisheReadSampleData();
            }

            // Reset after every range, whichever path was taken.
            DataReadingEnd = false;

            // Blocks the thread that raised the event for 100 ms after every range.
            Thread.Sleep(100);
        }

        /// <summary>
        /// Auto計測の文字を生成する関数
        /// </summary>
        /// <param name="namingData">文字</param>
        /// <param name="number">値</param>
        /// <returns>計測文字</returns>
        public string MakeAutoNaming(string namingData, int number)
        {
            // Any exception from formatting or substitution is swallowed. The template is then
            // returned with only the replacements made before the failure.
            try
            {
                // The sample number is zero-padded to four digits for $N; for example, 7 becomes
                // "0007", and 12345 stays "12345" because padding never truncates.
                string convNumber = string.Format("{0:0000}", number);
                namingData = ChangeAutoNaming(namingData, "$N", convNumber);

                // The clock is read once, so all date and time tokens come from the same moment.
                DateTime dt = DateTime.Now;
                // The year uses four digits and the later fields use two, so month 3 becomes "03"
                // and second 9 becomes "09".
                convNumber = string.Format("{0:0000}", dt.Year);
                namingData = ChangeAutoNaming(namingData, "$Y", convNumber);
                convNumber = string.Format("{0:00}", dt.Month);
                namingData = ChangeAutoNaming(namingData, "$M", convNumber);
                convNumber = string.Format("{0:00}", dt.Day);
                namingData = ChangeAutoNaming(namingData, "$D", convNumber);
                convNumber = string.Format("{0:00}", dt.Hour);
                namingData = ChangeAutoNaming(namingData, "$h", convNumber);
                convNumber = string.Format("{0:00}", dt.Minute);
                namingData = ChangeAutoNaming(namingData, "$m", convNumber);
                convNumber = string.Format("{0:00}", dt.Second);
                namingData = ChangeAutoNaming(namingData, "$s", convNumber);
            }
            catch (Exception)
            {
                //Nop
            }

            // Returns the template after each token has gone through ChangeAutoNaming.
            return namingData;
        }


        /// <summary>
        /// パラメータ送信のハンドル
        /// </summary>
        /// <param name="sender">送信者</param>
        /// <param name="e">送信引数</param>
        public void ReceiveParameter(object sender, Model.ParamEventArgs e)
        {
            // Exceptions anywhere in the handler are swallowed. Settings assigned before the
            // failure stay changed, and the later UI updates are skipped.
            try
            {
                // Only a ParameterSet sequence is handled; any other sequence number is ignored.
                if (SequenceNumber.ParameterSet == e.SequenceNumber)
                {
                    // ParamList is positional: naming template, then display language, then
                    // starting auto number. The last two are converted to int and throw if not
                    // numeric.
                    AutoNumberName = e.ParamList[0];
                    DispLanguage = Convert.ToInt32(e.ParamList[1]);
                    AutoNumber = Convert.ToInt32(e.ParamList[2]);

                    // The naming string is built from the new template and number, but the
                    // returned value is discarded.
                    this.MakeAutoNaming(AutoNumberName, AutoNumber);

                    // The type must be exactly List<string>; any other type, even a subclass,
                    // leaves the display items as they were.
                    if (e.ParamArrayList[0].GetType().Equals(typeof(List<string>)))
                    {
                        displayItemsData.SetItems((List<string>)e.ParamArrayList[0]);
                    }

                    //MIN-Max最大最小左合わせ齟齬修正
                    editIniFile = true;
                    // Marks the settings as edited, then redraws the X axis. Switching language
                    // changes the maximum title width, which would otherwise shift the Min label.
                    graphCtrl.UpdateXAxis(TrengGraph, viewmodel.DataNo);//タイトルを変更する場合LanguageによりタイトルのMax文字数が変わり Minがずれるのを直す
                    // Series 0 is the target series and series 1 the sample series; their names
                    // come from the view model for the current language.
                    TrendchartControl.Diagram.Series[0].DisplayName = viewmodel.TargetforGraph;
                    TrendchartControl.Diagram.Series[1].DisplayName = viewmodel.Sample;
                    // Context menu headers and the display item headers are reset from the view
                    // model text.
                    mimCopy.Header = viewmodel.Copy;
                    mimDelete.Header = viewmodel.Delete;
                    displayItemsData.UpdateHeader(viewmodel);
                    displayItemsData.GetIdList();

                    // RenewalData gets 1 for LS types and 0 for all others.
                    if (IsTypeLs())
                    {
                        displayItemsData.RenewalData(1);
                    }
                    else
                    {
                        displayItemsData.RenewalData(0);
                    }

                    // 表示項目を変更する
                    UpdateDisplayItems();
                }
            }
            catch (Exception)
            {
                //Nop
            }
        }

        /// <summary>
        /// INIファイルの書き込みを行う関数
        /// </summary>
        public void SaveIniFile(string name)
        {
            // LD用の設定保存
            if (displayItemsData.ProductName.Contains(InitialLs))
            {
                // The name argument is always overwritten: LS when the product name contains
                // InitialLs, CS otherwise. The value passed by the caller is never used.
                name = InitialLs;
            }
            else
            {
                name = InitialCs;
            }

            // Exceptions are swallowed. Keys written before a failure stay in the file, and keys
            // after it are left as they were.
            try
            {
                Model.InifileUtility ini = new Model.InifileUtility(name);
                ini.WriteKeyProperty("DisplayCondition", "AutoNumberName", AutoNumberName);
                ini.WriteKeyProperty("DisplayCondition", "AutoNumber", Convert.ToString(AutoNumber));
                ini.WriteKeyProperty("DisplayCondition", "Language", Convert.ToString(DispLanguage));

                // 表示項目
                StringBuilder sb = new StringBuilder();
                // The selected display item ids are joined with commas for the DisplayItem key;
                // ReadIniFile splits them the same way.
                List<int> idList = displayItemsData.GetIdList();

                // 表示項目をカンマ区切りの文字列に変換
                foreach (var id in idList)
                {
                    sb.Append(id);
                    sb.Append(',');
                }

                // Removes the trailing separator, so ids 0, 1 and 23 are stored as "0,1,23". An
                // empty id list stores an empty string.
                string displayItem = sb.ToString().TrimEnd(',');
                ini.WriteKeyProperty("DisplayCondition", "DisplayItem", displayItem);

                // The measurement type is stored as its integer value, which ReadIniFile casts
                // back to MeasurementSystem.
                ini.WriteKeyProperty("MeasuringSpecification", "MeasureType", Convert.ToString((int)MeasureType));
                ini.WriteKeyProperty("MeasuringSpecification", "IntervalTime", Convert.ToString(IntervalTime));
                ini.WriteKeyProperty("MeasuringSpecification", "MeasureCount", Convert.ToString(MeasureCount));
                ini.WriteKeyProperty("GraphProperty", "Max", Convert.ToString(Max));
                ini.WriteKeyProperty("GraphProperty", "AutoMax", Convert.ToString(AutoMax));
                ini.WriteKeyProperty("GraphProperty", "Min", Convert.ToString(Min));
                ini.WriteKeyProperty("GraphProperty", "AutoMin", Convert.ToString(AutoMin));
                ini.WriteKeyProperty("GraphProperty", "MajorUnit", Convert.ToString(MajorUnit));
                ini.WriteKeyProperty("GraphProperty", "AutoMajor", Convert.ToString(AutoMajor));
                ini.WriteKeyProperty("GraphProperty", "NumOfDecimal", Convert.ToString(NumOfDecimal));

                // 校正期限
                if (IsExistCalibDays)
                {
                    // The calibration timestamp is written as year/month/day hour:minute:second
                    // without zero padding. ReadIniFile splits on '/', ' ' and ':' into exactly
                    // these six parts.
                    string calibText = string.Format("{0}/{1}/{2} {3}:{4}:{5}", PeriodicalCalibDate.Year, PeriodicalCalibDate.Month, PeriodicalCalibDate.Day,
                                PeriodicalCalibDate.Hour, PeriodicalCalibDate.Minute, PeriodicalCalibDate.Second);
                    ini.WriteKeyProperty("PeriodicalCalib", "Days", calibText);
                }
                else
                {
                    // With no calibration date an empty value is written. ReadIniFile treats that
                    // as "no date" and sets editIniFile.
                    ini.WriteKeyProperty("PeriodicalCalib", "Days", string.Empty);
                }

                // The language setting is also written to the other product's INI file, but only
                // if that file already exists.
                if (name == InitialLs)
                {
                    //LD Lanugageだけ個別保存したいので
                    Model.InifileUtility ini2 = new Model.InifileUtility();
                    // The parameterless constructor opens the default INI file, which ReadIniFile
                    // uses for the CS case.
                    if (ini2.IsExistINIFile())
                    {
                        ini2.WriteKeyProperty("DisplayCondition", "Language", Convert.ToString(DispLanguage));
                    }
                }
                else
                {
                    //LD Lanugageだけ個別保存したいので
                    Model.InifileUtility ini2 = new Model.InifileUtility(InitialLs);
                    // When saving CS settings, the language is copied into the LS file so both
                    // products show the same language.
                    if (ini2.IsExistINIFile())
                    {
                        ini2.WriteKeyProperty("DisplayCondition", "Language", Convert.ToString(DispLanguage));
                    }
                }
            }
            catch (Exception)
            {
                //Nop
            }
        }

        /// <summary>
        /// INIファイルの読み込みを行う関数
        /// </summary>
        /// <param name="name">ファイル名称</param>
        public void ReadIniFile(string name = "CS")
        {
            // Exceptions are swallowed. Properties assigned before a failing read or conversion
            // keep their new values, while the rest keep what they had before.
            try
            {
                // 本体ごとに設定保存
                Model.InifileUtility ini = null;
                string itemValue;
                // Default display item lists used when the file has no DisplayItem key; they
                // differ only in ids 24 and 25.
                string itemValueLs = "0,1,23,24,25,8,5,7,6,3";     //本体ごと変わるので
                string itemValueCsad = "0,1,23,8,5,7,6,3";     //C1-sd

                // A name containing InitialLs opens that named file with the shorter default list.
                // Any other name opens the default INI file with the longer list.
                if (name.Contains(InitialLs))
                {
                    ini = new Model.InifileUtility(name);
                    itemValue = itemValueCsad;
                }
                else
                {
                    ini = new Model.InifileUtility();       //csad標準のini File
                    itemValue = itemValueLs;
                }

                // The default naming template is the translated "SampleN" text for the current
                // language.
                AutoNumberName = ini.ReadKeyStringProperty("DisplayCondition", "AutoNumberName", Selretec.Translation.TranslationManager.Instance.Translate("SampleN").ToString());
                AutoNumber = (int)ini.ReadIntProperty("DisplayCondition", "AutoNumber", 1);
                // The language defaults to Japanese when the key is missing.
                DispLanguage = (int)ini.ReadIntProperty("DisplayCondition", "Language", (int)Model.LanguageType.Japanese);
                string displayItem = ini.ReadKeyStringProperty("DisplayCondition", "DisplayItem", itemValue);
                // Splitting on ',' gives an empty token for a trailing or doubled comma.
                string[] items = displayItem.Split(',');

                List<int> indexes = new List<int>();
                foreach (string Item in items)
                {
                    int nNum;
                    // Empty tokens are skipped. A token that fails to parse still adds 0 because
                    // TryParse sets its output to zero, so "3,,x" gives [3, 0].
                    if (!Item.Equals(string.Empty))
                    {
                        int.TryParse(Item, out nNum);
                        indexes.Add(nNum);
                    }
                }

                // The parsed ids become the initial selection for the display item list.
                displayItemsData.InitSelectedId(indexes);

                // The stored integer defaults to 2 and is cast to MeasurementSystem. A copy is
                // kept as the default measure type.
                MeasureType = (MeasurementSystem)(int)ini.ReadIntProperty("MeasuringSpecification", "MeasureType", 2);
                defaultMeasureType = MeasureType;

                // The interval defaults to loadStep. The value is read once and stored both as the
                // current interval and as the default.
                var defaultInterval = ini.ReadIntProperty("MeasuringSpecification", "IntervalTime", loadStep);

                IntervalTime = (int)defaultInterval;
                this.defaultInterval = (int)defaultInterval;

                // The measure count defaults to 2 and is also kept as the default count.
                var defaultMeasureCount = ini.ReadIntProperty("MeasuringSpecification", "MeasureCount", 2);

                MeasureCount = (int)defaultMeasureCount;
                this.defaultMesureCount = (int)defaultMeasureCount;

                string MaxText = ini.ReadKeyStringProperty("GraphProperty", "Max", "100");
                Max = Convert.ToDouble(MaxText);
                // The Auto flags default to 1 for the max, min and major unit, so all three start
                // in automatic mode.
                AutoMax = (int)ini.ReadIntProperty("GraphProperty", "AutoMax", 1);

                string MinText = ini.ReadKeyStringProperty("GraphProperty", "Min", "0");
                Min = Convert.ToDouble(MinText);
                AutoMin = (int)ini.ReadIntProperty("GraphProperty", "AutoMin", 1);

                string MajorText = ini.ReadKeyStringProperty("GraphProperty", "MajorUnit", "10");
                MajorUnit = Convert.ToDouble(MajorText);
                AutoMajor = (int)ini.ReadIntProperty("GraphProperty", "AutoMajor", 1);

                // The number of decimal places on the graph defaults to 2.
                NumOfDecimal = (int)ini.ReadIntProperty("GraphProperty", "NumOfDecimal", 2);

                // 定期校正
                var defaultCalibDays = ini.ReadKeyStringProperty("PeriodicalCalib", "Days", string.Empty);
                // No stored calibration date: the flag is cleared and the settings are marked as
                // edited.
                if (defaultCalibDays == string.Empty)
                {
                    editIniFile = true;
                    IsExistCalibDays = false;
                }
                else
                {
                    // Splitting "year/month/day hour:minute:second" on '/', ' ' and ':' gives six
                    // parts in that order. Fewer parts or an invalid date throws and is swallowed,
                    // leaving IsExistCalibDays as it was.
                    string[] Time = defaultCalibDays.Split(new char[] { '/', ' ', ':' });
                    var dt = new DateTime(Convert.ToInt16(Time[0]), Convert.ToInt16(Time[1]), Convert.ToInt16(Time[2]), Convert.ToInt16(Time[3]), Convert.ToInt16(Time[4]), Convert.ToInt16(Time[5]));
                    PeriodicalCalibDate = dt;
                    IsExistCalibDays = true;
                }
            }
            catch (Exception)
            {
                //Nop
            }
        }

        /// <summary>
        /// 測定待ちの時間を取得する関数
        /// </summary>
        /// <returns>時間</returns>
        public int GetMeasurementWatingTime()
        {
            // Starts at loadStep, but each of the three branches below replaces it, so that value
            // is never returned.
            int msec = loadStep;
            // Auto mode always waits 1000 ms. In manual mode, times under 2.0 s wait 100 ms, and
            // longer times wait the excess over 2 s; for example, ManualTime 5.0 gives (5.0 − 2.0)
            // × 1000 = 3000 ms.
            if (AutoManual == (int)Dradevio.MeasTimeMode.Auto)
            {
                // （暫定）2秒以内で計測した場合確認ダイアログが出力されるのを防ぐ為ここで待つ
                msec = 1000;
            }
            else if (infoData.ManualTime < 2.0)
            {
                msec = 100;
            }
            else
            {
                // Convert.ToInt32 rounds to the nearest integer, so 2.0005 s gives 0.5 ms, which
                // rounds to 0.
                msec = Convert.ToInt32((infoData.ManualTime - 2.0) * 1000);
            }

            return msec;
        }

        /// <summary>
        /// ﾀﾌﾞの編集ﾏｰｶｰを付ける処理
        /// </summary>
        /// <param name="tabName">タブ文字</param>
        /// <param name="obj">コントロール</param>
        /// <param name="enable">可否</param>
        public void MarkingEditPoint(string tabName, object obj, bool enable)
        {
            // 接続OKである or 事前設定を撮りに行くときの待機状態中であること
            if (connectOk || beforeSettingTabIndex != -1)
            {
                // Edits are tracked per tab as a list of the controls changed on it. A control
                // already in the list (by Equals) is not added twice, so the method returns early
                // without touching MarkerBox.
                if (enable)
                {
                    if (editPointMaker.ContainsKey(tabName))
                    {
                        var list = editPointMaker[tabName];
                        foreach (var valueList in list)
                        {
                            if (valueList.Equals(obj))
                            {
                                return;
                            }
                        }
                        // The tab already has edits, so the control is added to its existing list.
                        editPointMaker[tabName].Add(obj);
                    }
                    else
                    {
                        // First edit on this tab: a new list holding just this control is created
                        // under the tab name.
                        var addClass = new List<object>();
                        addClass.Add(obj);
                        editPointMaker.Add(tabName, addClass);
                    }
                }
                else if ((editPointMaker.ContainsKey(tabName)))
                {
                    // Clearing an edit removes only this control. The tab entry is dropped once
                    // its list is empty, so ContainsKey alone shows that a tab has edits.
                    var list = editPointMaker[tabName];
                    list.Remove(obj);
                    if (0 == list.Count)
                    {
                        editPointMaker.Remove(tabName);
                    }
                }

                // MarkerBox shows "※" while any tab has edits, not just the tab passed in.
                if (0 < editPointMaker.Count)
                {
                    MarkerBox.Text = "※";
                }
                else
                {
                    MarkerBox.Text = string.Empty;
                }

                // The tab's own marker is refreshed after the dictionary changes.
                SetTabEditMaker(tabName);
            }
        }

        /// <summary>
        /// 画面の情報を一括で取得
        /// </summary>
        /// <returns>画面のビューモデルのインスタンス</returns>
        public Peaks_LightColorApplication.ViewModel.MainWindowViewModel GetMainWindowViewModel()
        {
            // Returns the window's shared view model instance.
            return viewmodel;
        }

        /// <summary>
        /// リソース解放
        /// </summary>
        public void Dispose()
        {
            // Calls the virtual overload and suppresses finalization; the overload shown here
            // releases nothing.
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Empty; any cleanup for this window must be added here or in an override.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
        }

        /// <summary>
        /// 測定器接続が可能であるかを判定する
        /// </summary>
        /// <returns>測定器接続状態</returns>
        public bool IsConnectOk()
        {
            // Returns the connection flag that also gates MarkingEditPoint.
            return connectOk;
        }

        /// <summary>
        /// 測定ﾎﾞﾀﾝがONの状態か判定
        /// </summary>
        /// <returns>測定ﾎﾞﾀﾝ状態</returns>
        public bool IsMeasurementButtonOn()
        {
            // Returns the measurement button state held in measurementButtonOn.
            return measurementButtonOn;
        }

        /// <summary>
        /// 編集状態を設定
        /// </summary>
        /// <param name="flg">編集状態</param>
        public void SetEditFlg(bool flg)
        {
            // Sets the flag that SaveIniFile callers read; ReceiveParameter and ReadIniFile also
            // set it to true.
            editIniFile = flg;
        }

        /// <summary>
        /// Reads the language from the default INI file, or from the LS file if the default one
        /// does not exist. It returns the value as a string, or "0" if anything throws.
        /// </summary>
        private string PreGetLanguageIndex()
        {
            try
            {
                // The default file is tried first, so when both files exist the CS file's language
                // wins.
                Model.InifileUtility ini = new Model.InifileUtility();
                if (!ini.IsExistINIFile())
                {
                    ini = new Model.InifileUtility(InitialLs);
                }
                // Japanese is the default when the key is missing.
                uint language = ini.ReadIntProperty("DisplayCondition", "Language", (int)Model.LanguageType.Japanese);

                return Convert.ToString(language);
            }
            catch (Exception)
            {
                //Nop
            }

            // Only reached after an exception.
            return "0";
        }

        /// <summary>
        /// 測定ﾃﾞｰﾀから表示ﾃﾞｰﾀを取得する
        /// </summary>
        /// <param name="measurementDataList">測定データ一覧</param>
        /// <param name="unit">輝度単位</param>
        /// <param name="mode">色情報のモード</param>
        /// <param name="selectedData">選択後の表示データ</param>
        public void GetSelectedDataFromMeasurementData(
            Dictionary<string, Dictionary<string, double>> measurementDataList, Dradevio.LuminanceUnit unit, Dradevio.ColorMode mode, out object selectedData)
        {
            // For each mode, components within 1e-06 of DataNotyet become DataNone, and the rest
            // are copied. A mode missing from the dictionary sets every component to
            // double.MaxValue. A mode key that is present but lacks a component name throws
            // KeyNotFoundException.
            Dictionary<string, double> data = new Dictionary<string, double>();
            // A mode with no case below leaves the output null.
            selectedData = null;
            switch (mode)
            {
                // Luminance only. There is no IsLvError check here, unlike the three-component
                // modes.
                case Dradevio.ColorMode.Lv:
                    selectedData = new Dradevio.Lv(unit, 0);
                    if (measurementDataList.ContainsKey("Lv"))
                    {
                        data = measurementDataList["Lv"];
                        (selectedData as Dradevio.Lv).lv = Math.Abs(data["Lv"] - DataNotyet) < 1e-06 ? DataNone : (double)data["Lv"];
                    }
                    else
                    {
                        (selectedData as Dradevio.Lv).lv = double.MaxValue;
                    }
                    break;
                // If IsLvError flags the Lv, x and y triple, Lv is forced to 0.0, while x and y
                // still go through the DataNotyet check.
                case Dradevio.ColorMode.Lvxy:
                    selectedData = new Dradevio.Lvxy(unit, 0, 0, 0);
                    if (measurementDataList.ContainsKey("Lvxy"))
                    {
                        data = measurementDataList["Lvxy"];

                        if (IsLvError(data["Lv"], data["x"], data["y"]))
                        {
                            (selectedData as Dradevio.Lvxy).Lv = 0.0;
                        }
                        else
                        {
                            (selectedData as Dradevio.Lvxy).Lv = Math.Abs(data["Lv"] - DataNotyet) < 1e-06 ? DataNone : (double)data["Lv"];
                        }

                        (selectedData as Dradevio.Lvxy).x = Math.Abs(data["x"] - DataNotyet) < 1e-06 ? DataNone : (double)data["x"];
                        (selectedData as Dradevio.Lvxy).y = Math.Abs(data["y"] - DataNotyet) < 1e-06 ? DataNone : (double)data["y"];
                    }
                    else
                    {
                        (selectedData as Dradevio.Lvxy).Lv = double.MaxValue;
                        (selectedData as Dradevio.Lvxy).x = double.MaxValue;
                        (selectedData as Dradevio.Lvxy).y = double.MaxValue;
                    }

                    break;
                // Same pattern as Lvxy: an Lv error sets Lv to 0.0, and ud and vd are copied or
                // replaced by DataNone.
                case Dradevio.ColorMode.Lvudvd:
                    selectedData = new Dradevio.Lvudvd(unit, 0, 0, 0);
                    if (measurementDataList.ContainsKey("Lvudvd"))
                    {
                        data = measurementDataList["Lvudvd"];

                        if (IsLvError(data["Lv"], data["ud"], data["vd"]))
                        {
                            (selectedData as Dradevio.Lvudvd).Lv = 0.0;
                        }
                        else
                        {
                            (selectedData as Dradevio.Lvudvd).Lv = Math.Abs(data["Lv"] - DataNotyet) < 1e-06 ? DataNone : (double)data["Lv"];
                        }

                        (selectedData as Dradevio.Lvudvd).ud = Math.Abs(data["ud"] - DataNotyet) < 1e-06 ? DataNone : (double)data["ud"];
                        (selectedData as Dradevio.Lvudvd).vd = Math.Abs(data["vd"] - DataNotyet) < 1e-06 ? DataNone : (double)data["vd"];
                    }
                    else
                    {
                        (selectedData as Dradevio.Lvudvd).Lv = double.MaxValue;
                        (selectedData as Dradevio.Lvudvd).ud = double.MaxValue;
                        (selectedData as Dradevio.Lvudvd).vd = double.MaxValue;
                    }

                    break;
                // The inner key is "Duv", but the target field is duv. An Lv error sets Lv to 0.0,
                // and Tcp and Duv are handled as in the other modes.
                case Dradevio.ColorMode.LvTcpDuv:
                    selectedData = new Dradevio.LvTcpDuv(unit, 0, 0, 0);
                    if (measurementDataList.ContainsKey("LvTcpDuv"))
                    {
                        data = measurementDataList["LvTcpDuv"];
                        if (IsLvError(data["Lv"], data["Tcp"], data["Duv"]))
                        {
                            (selectedData as Dradevio.LvTcpDuv).Lv = 0.0;
                        }
                        else
                        {
                            (selectedData as Dradevio.LvTcpDuv).Lv = Math.Abs(data["Lv"] - DataNotyet) < 1e-06 ? DataNone : (double)data["Lv"];
                        }

                        (selectedData as Dradevio.LvTcpDuv).Tcp = Math.Abs(data["Tcp"] - DataNotyet) < 1e-06 ? DataNone : (double)data["Tcp"];
                        (selectedData as Dradevio.LvTcpDuv).duv = Math.Abs(data["Duv"] - DataNotyet) < 1e-06 ? DataNone : (double)data["Duv"];
                    }
                    else
                    {
                        (selectedData as Dradevio.LvTcpDuv).Lv = double.MaxValue;
                        (selectedData as Dradevio.LvTcpDuv).Tcp = double.MaxValue;
                        (selectedData as Dradevio.LvTcpDuv).duv = double.MaxValue;
                    }
                    break;
                // Tristimulus values have no Lv error check. Each of X, Y and Z is copied, or set
                // to DataNone when it matches DataNotyet.
                case Dradevio.ColorMode.XYZ:
                    selectedData = new Dradevio.XYZ(0, 0, 0);
                    if (measurementDataList.ContainsKey("XYZ"))
                    {
                        data = measurementDataList["XYZ"];
                        (selectedData as Dradevio.XYZ).X = Math.Abs(data["X"] - DataNotyet) < 1e-06 ? DataNone : (double)data["X"];
                        (selectedData as Dradevio.XYZ).Y = Math.Abs(data["Y"] - DataNotyet) < 1e-06 ? DataNone : (double)data["Y"];
                        (selectedData as Dradevio.XYZ).Z = Math.Abs(data["Z"] - DataNotyet) < 1e-06 ? DataNone : (double)data["Z"];
                    }
                    else
                    {
                        (selectedData as Dradevio.XYZ).X = double.MaxValue;
                        (selectedData as Dradevio.XYZ).Y = double.MaxValue;
                        (selectedData as Dradevio.XYZ).Z = double.MaxValue;
                    }
                    break;
                // Same pattern as Lvxy with dominant wavelength and purity as the second and third
                // components.
                case Dradevio.ColorMode.LvDwPe:
                    selectedData = new Dradevio.LvDwPe(unit, 0, 0, 0);
                    if (measurementDataList.ContainsKey("LvDwPe"))
                    {
                        data = measurementDataList["LvDwPe"];
                        if (IsLvError(data["Lv"], data["Dw"], data["Pe"]))
                        {
                            (selectedData as Dradevio.LvDwPe).Lv = 0.0;
                        }
                        else
                        {
                            (selectedData as Dradevio.LvDwPe).Lv = Math.Abs(data["Lv"] - DataNotyet) < 1e-06 ? DataNone : (double)data["Lv"];
                        }

                        (selectedData as Dradevio.LvDwPe).Dw = Math.Abs(data["Dw"] - DataNotyet) < 1e-06 ? DataNone : (double)data["Dw"];
                        (selectedData as Dradevio.LvDwPe).Pe = Math.Abs(data["Pe"] - DataNotyet) < 1e-06 ? DataNone : (double)data["Pe"];
                    }
                    else
                    {
                        (selectedData as Dradevio.LvDwPe).Lv = double.MaxValue;
                        (selectedData as Dradevio.LvDwPe).Dw = double.MaxValue;
                        (selectedData as Dradevio.LvDwPe).Pe = double.MaxValue;
                    }
                    break;
            }
        }

        /// <summary>
        /// 測定開始機能
        /// </summary>
        public void StartIntervalMeasurement()
        {
            // The run counter goes up before the timer starts, once per call.
            MeasureCnt++;

            // The interval display shows the value from the interval selector.
            IntervalTimeIncTxt.Text = lstInterval.Value.ToString();

            // タイマーを稼働
            timerMesure.Start();

            // カウント用に開始時間を記憶しておく
            thisTime = DateTime.Now;
            // Start time, flags and received-data count are reset before the task starts, so the
            // task sees a clean state.
            cancelflag = true;
            receptionDataCount = 0;
            measurementEndFlag = false;
            // The returned task is kept in intervalTask and not awaited, so this method returns
            // while the interval measurement goes on.
            intervalTask = IntervalMeasurementTask();
        }

        /// <summary>
        /// 現在のタブ番号を返却する関数
        /// </summary>
        /// <returns></returns>
        public int GetActiveTab()
        {
            // Returns the main tab enum as its integer value.
            return (int)activeTabMajor;
        }

        /// <summary>
        /// タブにマーカー付いているかを判定する関数
        /// </summary>
        /// <param name="tabName">タブ文字</param>
        /// <returns>判定</returns>
        public bool IsTabMarker(string tabName)
        {
            // A tab has an entry only while its edit list is non-empty, because MarkingEditPoint
            // removes empty entries.
            if (editPointMaker.ContainsKey(tabName))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// タブに付いたマーカーを削除する関数
        /// </summary>
        /// <param name="tabName">タブ文字</param>
        public void DeleteMarkingEditPoint(string tabName)
        {
            // Drops all edits for the tab at once; a tab with no entry leaves the marker text and
            // tab marker as they are.
            if (editPointMaker.ContainsKey(tabName))
            {
                editPointMaker.Remove(tabName);
                // The marker stays "※" while any other tab still has edits.
                if (0 < editPointMaker.Count)
                {
                    MarkerBox.Text = "※";
                }
                else
                {
                    MarkerBox.Text = string.Empty;
                }
                SetTabEditMaker(tabName);
            }
        }

        /// <summary>
        /// タブが編集状態にあるかを返却する関数
        /// </summary>
        /// <param name="tabName">タブ文字</param>
        /// <returns>編集状態</returns>
        public bool IsTabEdited(string tabName)
        {
            // Also checks that the list has entries, which covers a list emptied by something
            // other than MarkingEditPoint.
            if (editPointMaker.ContainsKey(tabName))
            {
                var list = editPointMaker[tabName];
                if (0 < list.Count)
                {
                    return true;
                }
            }

            return false;
        }
        /// <summary>
        /// 測定情報での変更処理
        /// </summary>
        /// <param name="manualTime">手動の時間</param>
        public void ChangeMeasurementInfo(double manualTime)
        {
            // The manualTime argument is not used; the refresh reads infoData instead.
            UpdateLuminanceUnit();

            // Enables the setting combo boxes, then copies the measurement info into them.
            SettingComboBoxEnable(true);

            ChangeDirectSendComboBox();
        }

        /// <summary>
        /// 測定情報を画面のコンボボックスとグラフへ反映する
        /// </summary>
        private void ChangeDirectSendComboBox()
        {
            // directChange stays false while the controls and graph are updated from infoData and
            // returns to true afterwards. Code that reads the flag during these updates sees
            // false.
            directChange = false;
            // The Peak/Valley enum value is used directly as the combo box index.
            PeakValleyState.SelectedIndex = (int)infoData.PeakValley;
            SetManualTime(infoData.AutoManual, infoData.ManualTime);
            SetUserProofreadingCh(infoData.UserProofreadingCh, infoData.GetCaliblationValueList());
            SetStandertValueCh(infoData.TargetValueCh, infoData.GetTargetColorValueList());
            SetTargetData();
            // The target series is redrawn with the current measurement list and the target values
            // set just above.
            graphCtrl.UpdateDataforTarget(TrendchartControl, meas.DataList, targetMeas, graphColorSpaceType);
            directChange = true;
        }
    }
}
