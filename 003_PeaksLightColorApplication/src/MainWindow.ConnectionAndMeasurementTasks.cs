/*
 * Connects to a light-colour instrument, loads its settings into the main window, and runs
 * one-shot, continuous and interval measurements on background tasks. AutomaticConnection reads
 * device info, then settings, user calibration channels and target channels. It enables each group
 * of controls only after its load step succeeds, and returns the last error code. The measurement
 * tasks call sendCmd on a thread-pool thread and pass results to the UI thread through
 * SendMesurementData, which posts them to ConnectDisplay. The tasks share measurementButtonOn,
 * pcStart and their token-source fields, which each task's continuation clears when it ends.
 */
using DevExpress.Utils;
using DevExpress.Xpf.Charts;
using DevExpress.Xpf.Grid;
using Selretec.Translation;
using Dradevio;
using Peaks_LightColorApplication.Model;
using Peaks_LightColorApplication.Properties;
using Peaks_LightColorApplication.View;
using Peaks_LightColorApplication.ViewModel;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Timers;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace Peaks_LightColorApplication
{
    /// <summary>
    /// MainWindow.xaml の相互作用ロジック
    /// </summary>
    public partial class MainWindow : Window
    {
        /// <summary>
        /// 実行時パラメータを元にComoboBoxのデータを更新する
        /// </summary>
        /// <param name="prmList">実行時パラメータリスト　0:SequenceNumber 1:要素の種類0　要素の数2</param>
        private void RenewalComboBoxData(List<Object> prmList)
        {
            try
            {
                // Only a list of exactly two entries is handled: entry 0 is the SequenceNumber and
                // entry 1 a boxed int that picks the direction. Lists of any other length do
                // nothing.
                if (2 == prmList.Count)
                {
                    // Unboxing needs entry 1 to be a boxed int; any other type throws and is
                    // caught below.
                    int kind = (int)prmList[1];

                    // Entry 0 must be a defined SequenceNumber; an undefined value skips both the
                    // update and the re-enabling of the combo boxes.
                    if (Enum.IsDefined(typeof(SequenceNumber), prmList[0]))
                    {
                        int valueint = 0;
                        SequenceNumber sequenceNumber = (SequenceNumber)prmList[0];

                        // Kind 0 copies the user's combo selection into infoData and the
                        // measurement-condition tab. Any other kind copies infoData back into the
                        // combo boxes.
                        if (0 == kind) //Instに送信
                        {
                            switch (sequenceNumber)
                            {
                                case SequenceNumber.PeakValley: //ピーク/バレーの状態
                                    int peakVal = PeakValleyState.SelectedIndex;
                                    // The combo index is cast straight to PeakValley, so the item
                                    // order in PeakValleyState must match the enum values.
                                    infoData.PeakValley = (Dradevio.PeakValley)peakVal;
                                    //計測条件インスタンスに設定
                                    MeasureCond.ChangePeakValley(infoData.PeakValley);
                                    break;

                                case SequenceNumber.ManualTime:
                                    int measTime;
                                    double measManualTime;
                                    GetAutoManualInfo(out measTime, out measManualTime);
                                    infoData.AutoManual = (Dradevio.MeasTimeMode)measTime;
                                    infoData.ManualTime = measManualTime;
                                    //計測条件インスタンスに設定
                                    MeasureCond.ChangeAutoManualTime(infoData.AutoManual, infoData.ManualTime);
                                    break;

                                case SequenceNumber.TargetCh: //ターゲットchデータ(ターゲットの状態はMesureConditionMaintabで対応）
                                    object item = TargetChState.SelectedItem;
                                    // The translated "None" item maps to channel 0. Any other item
                                    // is read as T followed by a number, e.g. "T3" becomes 3.
                                    if ((string)item == TranslationManager.Instance.Translate("None").ToString())
                                    {
                                        valueint = 0;
                                    }
                                    else
                                    {
                                        string internalStr = Convert.ToString(item);
                                        valueint = Convert.ToInt32(internalStr.Replace("T", string.Empty));
                                    }
                                    infoData.TargetValueCh = valueint;
                                    // SetTargetData reloads the target for the new channel before
                                    // the graph is redrawn against targetMeas. The target-setting
                                    // marker is then deleted because it belonged to the previous
                                    // channel.
                                    MeasureCond.ChangeTagetNumber();

                                    //TargetCh変更時
                                    SetTargetData();
                                    //Graph更新
                                    graphCtrl.UpdateDataforTarget(TrendchartControl, meas.DataList, targetMeas, graphColorSpaceType);
                                    //マーカー削除
                                    DeleteMarkingEditPoint("TargetSetting");
                                    break;

                                case SequenceNumber.UserCalibCh: //校正Chデータ
                                    object item1 = CalibChState.SelectedItem;
                                    string internalStrCalib = Convert.ToString(item1);
                                    // Calibration items are read as U followed by a number, e.g.
                                    // "U2" becomes 2. An item that is not numeric after U is
                                    // removed makes Convert.ToInt32 throw.
                                    int valueintCalib = Convert.ToInt32(internalStrCalib.Replace("U", string.Empty));

                                    infoData.UserProofreadingCh = valueintCalib;

                                    //マーカー削除
                                    DeleteMarkingEditPoint("UserCalibration");
                                    break;

                                default:
                                    break;
                            }
                        }
                        else
                        {
                            switch (sequenceNumber)
                            {
                                case SequenceNumber.PeakValley: //ピーク/バレーの状態
                                    PeakValleyState.SelectedIndex = (int)infoData.PeakValley;
                                    break;

                                case SequenceNumber.ManualTime:　 //自動/マニュアルモード/オートの状態}/マニュアル時間
                                    SetManualTime(infoData.AutoManual, infoData.ManualTime);
                                    break;

                                case SequenceNumber.TargetCh:　 //ターゲットchデータ(ターゲットの状態はMesureConditionMaintabで対応）
                                    SetStandertValueCh(infoData.TargetValueCh, infoData.GetTargetColorValueList());
                                    break;

                                case SequenceNumber.UserCalibCh: //校正Chデータ
                                    SetUserProofreadingCh(infoData.UserProofreadingCh, infoData.GetCaliblationValueList());
                                    break;
                            }
                        }
                        // The combos are re-enabled after either direction, but only when entry 0
                        // was a defined SequenceNumber.
                        SettingComboBoxEnable(true);
                    }
                }
            }
            catch (Exception)
            {
            }
        }
        /// <summary>
        /// Runs the connection sequence and returns the error code of the last instrument call
        /// made, where 0 means every step reached so far succeeded. paramList holds the port
        /// number, instrument name and serial number at indices 0, 1 and 2.
        /// </summary>
        private Int32 AutomaticConnection(List<string> paramList)
        {
            DeviceInfo devInfo;
            ReturnMessage ret;
            startTime = DateTime.Now;
            // Device info is read first. If that call fails, no field or control is touched and
            // its error code is returned.
            ret = ((LightColorMISDK)PeaksApi).GetDeviceInfo(out devInfo, 0);
            if (ret.errorCode == 0)
            {
                // Index 0 must be numeric text within Int16 range, or Convert.ToInt16 throws.
                PortNumber = Convert.ToInt16(paramList[0]);
                tbConnectInstrument.Content = paramList[1];
                if (MainInstance.IsProductTypeLs()) 
                {
                    SetViewModelLang(InitialLs);
                }else
                {
                    SetViewModelLang(InitialCs);
                }
                tbInstrumentSerialNumber.Content = paramList[2];
                // The firmware text joins three version parts with dots, e.g. parts 1, 2 and 3
                // give "1.2.3".
                tbInstrumentFirmVersion.Content = devInfo.SoftMajorVersion + "." + devInfo.SoftMinorVersion + "." + devInfo.SoftFreeVersion;
                if (displayItemsData != null)
                {
                    displayItemsData.ProductName = paramList[1];
                    // The display-item id list is rebuilt only when the connected instrument name
                    // contains InitialLs.
                    if (tbConnectInstrument.Content.ToString().Contains(InitialLs))
                    {
                        displayItemsData.GetIdList();
                        displayItemsData.RenewalData(1);
                    }
                }

                EnableButton(true);
                infoData.ProductName = this.GetProductName();

                // For the Ls product, the ini file is read and the interval and count spinners are
                // reset to its defaults. The grid columns and graph axes are then rebuilt.
                if (MainInstance.IsProductTypeLs())
                {
                    editIniFile = true;
                    this.ReadIniFile(InitialLs);
                    lstInterval.Value = (decimal)defaultInterval;
                    lstCount.Value = (decimal)defaultMesureCount;
                    UpdateDisplayItems();
                    graphCtrl.GraphAxisUpdate(TrengGraph);
                }

                DisplaySplashMessage(viewmodel.MessageMesurementInstrument);

                //計測条件画面のCcf設定ON/OFFラジオボタンを無効化
                if (MainInstance.IsProductTypeCs())
                {
                    MeasureCond.rbtnCcfOn.IsEnabled = false;
                    MeasureCond.rbtnCcfOff.IsEnabled = false;
                    MeasureCond.txtCcfSetting.IsEnabled = false;
                }

                //NEW機器情報取得ファンクション
                ret = infoData.GetSettingData(peaksApi);
                // Each load step runs only after the previous one returned 0, and its controls are
                // enabled only then. A failure leaves the later controls disabled and returns that
                // step's code.
                if (ret.errorCode == 0)
                {
                    //表示モード初期化
                    SelectedDisplayValueTab(infoData.DisplayType);
                    //PeakValley初期化
                    PeakValleyState.SelectedIndex = (int)infoData.PeakValley;
                    PeakValleyState.IsEnabled = true;
                    //マニュアル時間初期化
                    SetManualTime(infoData.AutoManual, infoData.ManualTime);
                    MeasTimeState.IsEnabled = true;

                    DisplaySplashMessage(viewmodel.MessageUserCalibrationLoad);
                    ret = infoData.GetUserCaliblationCHList(peaksApi);
                    if (ret.errorCode == 0)
                    {
                        //UserCalibCh初期化
                        SetUserProofreadingCh(infoData.UserProofreadingCh, infoData.GetCaliblationValueList());
                        CalibChState.IsEnabled = true;

                        //StandardValueCh変更
                        startTime = DateTime.Now;
                        DisplaySplashMessage(viewmodel.MessageTargetLoad);
                        // Target data is loaded into coefArray, the same array ChangeLuminanceUnit
                        // later converts.
                        ret = infoData.GetStandardValueDataList(peaksApi, coefArray);
                        if (ret.errorCode == 0)
                        {
                            connectOk = true;
                            SetStandertValueCh(infoData.TargetValueCh, infoData.GetTargetColorValueList());
                            if (true == connectOk)
                            {
                                TargetChState.IsEnabled = true;
                                TargetSetting.SetChannel(infoData.TargetValueCh);
                                UserCalibNo = infoData.UserProofreadingCh;
                                AutoManual = (int)infoData.AutoManual;

                                // The monitor labels depend on both colour mode and display type,
                                // so they are rebuilt once both settings are known.
                                monitordata = monitordataviewmodel.GetMonitorDataType((int)infoData.ColorMode, (int)infoData.DisplayType);
                                UpdateMonitorDataCondition();

                                //フレーム切り替わり時刻
                                ret = SetTargetData();
                                MeasureCond.SetMeasuringSpecification();
                                // The result of SetTargetData decides whether the processing
                                // buttons and the rest of the setup run; SetMeasuringSpecification
                                // runs either way.
                                if (ret.errorCode == 0)
                                {
                                    MeasureCond.IsEnabledProcessingButton(true);
                                    TargetSetting.IsEnabledProcessingButton(true);
                                    UserCalibration.IsEnabledProcessingButton(true);

                                    SetControlWhenConnect();
                                    ChangeActiveMinorTab(ActiveTab.MEASUREMENTCOND);
                                    if (infoData.ColorMode == Dradevio.ColorMode.LvTcpDuv)
                                    {
                                        // In CCT mode, the difference and ratio display types show only two
                                        // values, so the third field is cleared.
                                        if (infoData.DisplayType == Dradevio.DispType.DiffDisp ||
                                            infoData.DisplayType == Dradevio.DispType.RateDisp)
                                        {
                                            SampleData3.Text = string.Empty;
                                        }
                                    }

                                    //ユーザー校正ダイアログ表示を更新
                                    RenewalUserCalibrationDialog();

                                    // The instrument's date is read before the
                                    // periodic-calibration dialog, which appears only when that
                                    // notification setting is ON.
                                    ret = ((LightColorMISDK)PeaksApi).GetDateTime(out InstDate, 0);
                                    if (ret.errorCode == 0)
                                    {
                                        //周期校正通知が0
                                        if (infoData.PeriodicalCaribration == Dradevio.PeriodicCalibNotify.ON)
                                        {
                                            //周期校正通知ダイアログを表示
                                            DisplayPeriodicalCalibDlg(devInfo.PeriodicCalibrationExpirationDate, InstDate);
                                        }
                                        //２５ｆL・２５ｃｄ／ｍ２表記変更
                                        UpdateLuminanceUnit();

                                        // トリガクラスのインスタンスとタスクを生成する
                                        if (MeasureType == MeasurementSystem.Trigger)
                                        {
                                            // In trigger mode the trigger task is created only
                                            // when triggerTask is still null, so an existing task
                                            // is kept. In any other mode, the instrument's trigger
                                            // is switched off.
                                            ret.errorCode = TriggerModeOn();
                                            if ((ret.errorCode == 0) && triggerTask == null)
                                            {
                                                triggerTask = TriggerMeasurementTask();
                                            }
                                        }
                                        else
                                        {
                                            ret = ((LightColorMISDK)peaksApi).SetTriggerOnOff(TriggerStatus.Off, 0);
                                        }
                                    }
                                }
                            }
                            else
                            {
                                ret.errorCode = loadStep;
                            }
                        }
                    }

                    // ClearCursole runs whenever the settings loaded, even if a later step failed.
                    ClearCursole();
                }

            }
            return ret.errorCode;
        }
        /// <summary>
        /// Applies the language index stored in the product's ini file (section DisplayCondition,
        /// key Language, default 0). The index is applied to the view model, culture, splash
        /// warning, both condition tabs, the combos, graph, legend and context menu.
        /// </summary>
        private void SetViewModelLang(string model)// MigrationView V３用
        {
            InifileUtility inifileUtility = new InifileUtility(model);
            int LanguageIndex = (int)inifileUtility.ReadIntProperty("DisplayCondition", "Language", 0);

            DispLanguage = LanguageIndex;
            viewmodel.LanguageIndex = DispLanguage.ToString();
            viewmodel.Languageload();
            ChangeDisplayCulture(DispLanguage);

            DisplaySplashWarning(DispLanguage);

            tbkInfoMessageWarning.Text = MsgWrng;

            MeasureCond.ChangeMesCondiViewLang();
            DispCond.ChangeDispCondiViewLang();

            // グラフの表示値、注視点が切り替わってしまうため、
            // 言語変更のときは初期値設定と同じように対応している。
            Object dummy = new Object();
            Object peakValleyStateDataContext = PeakValleyState.DataContext;
            ((ComboPeakValleyData)peakValleyStateDataContext).ComboBoxRefresh(dummy);
            Object measTimeStateDataContext = MeasTimeState.DataContext;
            ((ComboAutoManuDataforMain)measTimeStateDataContext).ComboBoxRefresh(dummy);
            // ﾚﾌﾚｯｼｭ⇒ 
            graphCtrl.UpdateXAxis(TrengGraph, viewmodel.DataNo);
            // ⇐ﾚﾌﾚｯｼｭ 

            
            var seriesCollection = TrendchartControl.Diagram.Series as System.Collections.ObjectModel.Collection<Series>;
            // Series 0 is the target line and series 1 the sample line; their legend names follow
            // the selected language.
            seriesCollection[0].DisplayName = viewmodel.TargetforGraph;
            seriesCollection[1].DisplayName = viewmodel.Sample;

            mimCopy.Header = viewmodel.Copy;
            mimDelete.Header = viewmodel.Delete;
            // This overwrites the warning text set above with the entry for DispLanguage, so
            // MsgWrngAll must have an entry for every language index.
            tbkInfoMessageWarning.Text = MsgWrngAll[DispLanguage];

            // With language index 1, the fL unit is shown as "----", matching UpdateLuminanceUnit
            // and UpdateMonitorDataCondition.
            if (DispLanguage == 1)
            {
                MeasureCond.ChangefLDisplay("----");
            }
        }
        /// <summary>
        ///  受信した計測データをListに再設定する
        /// </summary>
        /// <param name="dispMode"></param>
        /// <param name="dispData"></param>
        /// <param name="currentData"></param>
        private void SetDisplayData(DispType dispMode, MeasurementData dispData, MeasData currentData)
        {
            // Copies up to three colour-space values into DispData in the order the mode names
            // them, e.g. Lvxy gives Lv, x, y. Lv mode sets only Value1. An empty dictionary leaves
            // all values unchanged, while colour and mode are still set.
            currentData.DispData.DisplayColor = dispData.ColorModeId;
            currentData.DispData.DisplayMode = dispMode;
            if (0 < dispData.ColorSpaceValue.Count)
            {
                switch (dispData.ColorModeId)
                {
                    case ColorMode.Lv:
                        currentData.DispData.Value1 = dispData.ColorSpaceValue["Lv"];
                        break;
                    case ColorMode.Lvxy:
                        currentData.DispData.Value1 = dispData.ColorSpaceValue["Lv"];
                        currentData.DispData.Value2 = dispData.ColorSpaceValue["x"];
                        currentData.DispData.Value3 = dispData.ColorSpaceValue["y"];
                        break;
                    case ColorMode.Lvudvd:
                        currentData.DispData.Value1 = dispData.ColorSpaceValue["Lv"];
                        currentData.DispData.Value2 = dispData.ColorSpaceValue["ud"];
                        currentData.DispData.Value3 = dispData.ColorSpaceValue["vd"];
                        break;
                    case ColorMode.LvTcpDuv:
                        currentData.DispData.Value1 = dispData.ColorSpaceValue["Lv"];
                        currentData.DispData.Value2 = dispData.ColorSpaceValue["Tcp"];
                        currentData.DispData.Value3 = dispData.ColorSpaceValue["Duv"];
                        break;
                    case ColorMode.XYZ:
                        currentData.DispData.Value1 = dispData.ColorSpaceValue["X"];
                        currentData.DispData.Value2 = dispData.ColorSpaceValue["Y"];
                        currentData.DispData.Value3 = dispData.ColorSpaceValue["Z"];
                        break;
                    case ColorMode.LvDwPe:
                        currentData.DispData.Value1 = dispData.ColorSpaceValue["Lv"];
                        currentData.DispData.Value2 = dispData.ColorSpaceValue["Dw"];
                        currentData.DispData.Value3 = dispData.ColorSpaceValue["Pe"];
                        break;
                }
            }
        }

        /// <summary>
        /// 測定データ取得・表示
        /// </summary>
        /// <param name="paramList"></param>
        private void SetNowMeasurementData(List<Object> paramList)
        {
            // Unpacks a positional list: indices 0 to 5 hold the date and time, 6 the
            // per-colour-mode dictionary, and 7 the display type. Index 8 holds the display-value
            // MeasurementData and 9 an error code. An empty list does nothing.
            try
            {
                if (0 < paramList.Count)
                {
                    MeasData getCurrentData = new MeasData();

                    // count advances after each read, so the order of these statements must match
                    // the order of the list entries.
                    Int32 count = 0;
                    getCurrentData.MeasTime.Year = Convert.ToInt32(paramList[count++]);
                    getCurrentData.MeasTime.Month = Convert.ToByte(paramList[count++]);
                    getCurrentData.MeasTime.Day = Convert.ToByte(paramList[count++]);
                    getCurrentData.MeasTime.Hour = Convert.ToByte(paramList[count++]);
                    getCurrentData.MeasTime.Minute = Convert.ToByte(paramList[count++]);
                    getCurrentData.MeasTime.Second = Convert.ToByte(paramList[count++]);

                    Dictionary<Int32, MeasurementData> dic = (Dictionary<Int32, MeasurementData>)paramList[count++];
                    // Each dictionary entry is cast to the class for its key; keys outside the six
                    // listed modes are ignored.
                    foreach (KeyValuePair<int, MeasurementData> pair in dic)
                    {
                        switch (pair.Key)
                        {
                            case (Int32)ColorMode.Lv:
                                getCurrentData.MeasValue.LvValue = (Lv)dic[(Int32)ColorMode.Lv];
                                break;

                            case (Int32)ColorMode.Lvxy:
                                getCurrentData.MeasValue.LvxyValue = (Lvxy)dic[(Int32)ColorMode.Lvxy];
                                break;

                            case (Int32)ColorMode.Lvudvd:
                                getCurrentData.MeasValue.LvudvdValue = (Lvudvd)dic[(Int32)ColorMode.Lvudvd];
                                break;

                            case (Int32)ColorMode.LvTcpDuv:
                                getCurrentData.MeasValue.LvTcpduv = (LvTcpDuv)dic[(Int32)ColorMode.LvTcpDuv];
                                break;

                            case (Int32)ColorMode.XYZ:
                                getCurrentData.MeasValue.XyzValue = (XYZ)dic[(Int32)ColorMode.XYZ];
                                break;

                            case (Int32)ColorMode.LvDwPe:
                                getCurrentData.MeasValue.LvDwPeValue = (LvDwPe)dic[(Int32)ColorMode.LvDwPe];
                                break;
                        }
                    }
                    DispType dispMode = (DispType)paramList[count++];
                    MeasurementData Ddata = (MeasurementData)paramList[count++];
                    // Display values come from the keys DisplaySampleValue1 to
                    // DisplaySampleValue3. When there are no values, all three become 0.
                    if (0 < Ddata.ColorSpaceValue.Count)
                    {
                        getCurrentData.DispData.Value1 = Ddata.ColorSpaceValue["DisplaySampleValue1"];
                        getCurrentData.DispData.Value2 = Ddata.ColorSpaceValue["DisplaySampleValue2"];
                        getCurrentData.DispData.Value3 = Ddata.ColorSpaceValue["DisplaySampleValue3"];
                    }
                    else
                    {
                        getCurrentData.DispData.Value1 = 0;
                        getCurrentData.DispData.Value2 = 0;
                        getCurrentData.DispData.Value3 = 0;
                    }

                    Int32 errInfo = (Int32)paramList[count++];

                    // The current instrument settings held in infoData are copied onto the record
                    // alongside the measured values and the error code.
                    getCurrentData.MeasInfo.AutoManual = infoData.AutoManual;
                    getCurrentData.MeasInfo.ManualTime = infoData.ManualTime;
                    getCurrentData.MeasInfo.SyncMeasurement = infoData.SyncMode;
                    getCurrentData.MeasInfo.SyncFreq = infoData.Frequency;
                    getCurrentData.MeasInfo.Closeup = infoData.CloseUpLens;
                    getCurrentData.CalibDataCh = infoData.UserProofreadingCh;
                    getCurrentData.TargetDataCh = infoData.TargetValueCh;
                    getCurrentData.MeasInfo.PeakValley = infoData.PeakValley;
                    getCurrentData.MeasInfo.CCF = infoData.CcfSetting;

                    getCurrentData.DispData.DisplayDigit = infoData.NumberOfFigures;
                    getCurrentData.DispData.DisplayColor = infoData.ColorMode;
                    getCurrentData.DispData.DisplayMode = infoData.DisplayType;
                    getCurrentData.DispData.ErrorInfo = errInfo;

                    getCurrentData.DataAcquisition = infoData.DataAcquisition;
                    getCurrentData.ToggleOnOff = infoData.ToggleOnOff;

                    getCurrentData.Unit = infoData.Unit;
                    getCurrentData.AutoPowerOff = infoData.AutoPowerOff;
                    getCurrentData.LcdBrightness = infoData.LcdBrightness;
                    getCurrentData.DateFormat = infoData.DateFormat;
                    getCurrentData.Language = infoData.Language;
                    getCurrentData.PeriodicalCaribration = infoData.PeriodicalCaribration;

                    currentSampleData = getCurrentData;

                    ColorMode testColor;
                    // Ls-type instruments are always checked in Lv mode; other types use the
                    // current colour mode.
                    if (IsTypeLs())
                    {
                        testColor = ColorMode.Lv;
                    }
                    else
                    {
                        testColor = infoData.ColorMode;
                    }

                    // The error code is derived from dispMode and testColor, then turned into the
                    // status text stored in DataCheck.
                    Int32 returnError;
                    GetErrorCodeFromCurrentMeasValue(dispMode, testColor, out returnError);

                    DisplayStatus displaySt = new DisplayStatus();
                    String internalErrStr = displaySt.GetErrorStatusString(returnError);
                    getCurrentData.DataCheck = internalErrStr;

                    // The completed record, including its status text, is handed to UpdateData
                    // with false as its second argument.
                    UpdateData(getCurrentData, false);
                }
            }
            catch (System.Exception)
            {
            }
        }

        /// <summary>
        /// データグリッド
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void TabControl_Loaded(object sender, RoutedEventArgs e)
        {
            // The grid columns are rebuilt from the selected display items each time the tab
            // control loads.
            UpdateDisplayItems();
        }
        /// <summary>
        /// Hides all 36 grid columns, then shows the selected ids in list order with the header at
        /// the same position. For example, ids [5, 2] put column 5 first and column 2 second.
        /// </summary>
        private void UpdateDisplayItems()
        {
            List<Int32> selectedDisplayItems = displayItemsData.GetIdList();

            //データグリッドのカラムをクリア(全カラム非表示にする）
            int allColumn = 36;
            // Assumes the grid has at least 36 columns; fewer would make the indexer throw.
            for (int count = 0; count < allColumn; count++)
            {
                DataGrid.Columns[count].VisibleIndex = count;
                DataGrid.Columns[count].Visible = false;
                DataGrid.Columns[count].Header = string.Empty;
            }
            // Column 0 is always set to allow editing, whether or not it is selected.
            DataGrid.Columns[0].AllowEditing = DefaultBoolean.True;

            List<String> headerList = displayItemsData.GetItemsNameList();

            for (int count = 0; count < selectedDisplayItems.Count; count++)
            {
                DataGrid.Columns[selectedDisplayItems[count]].Visible = true;
                DataGrid.Columns[selectedDisplayItems[count]].VisibleIndex = count;
                // headerList is matched to the ids by position, so it must be at least as long as
                // the id list. A null header leaves that column's header empty.
                if (headerList[count] != null)
                {
                    DataGrid.Columns[selectedDisplayItems[count]].Header = headerList[count];
                }
            }
        }
        /// <summary>
        /// Enables or disables the measurement and data-read buttons together.
        /// </summary>
        private void EnableButton(Boolean flg)
        {
            Measurement.IsEnabled = flg;
            Data_Read.IsEnabled = flg;
            return;
        }
        private void UpdateMonitorDataCondition()
        {
            Itemname1.Text = monitordata.Display1;
            Itemname2.Text = monitordata.Display2;
            Itemname3.Text = monitordata.Display3;
            // Unit 1 shows cd/m² or fL according to the luminance-unit setting. In fL with
            // language index 1 it is blank, and for labels that are not cd/m² the monitor's own
            // unit is used.
            if (monitordata.Unit1 == cdm2 && MainInstance.GetInfoData().Unit == Dradevio.LuminanceUnit.cdm2) 
            {
                Unit1.Text = cdm2;
            }
            else if (monitordata.Unit1 == cdm2 && MainInstance.GetInfoData().Unit == Dradevio.LuminanceUnit.fL)
            {
                if (DispLanguage == 1) 
                {
                    Unit1.Text = string.Empty;
                }
                else 
                {
                    Unit1.Text = fL;
                }

            }
            else 
            {
                Unit1.Text = monitordata.Unit1;
            }
            Unit2.Text = monitordata.Unit2;
            Unit3.Text = monitordata.Unit3;

            // In Lv and Lvxy modes, values 2 and 3 get three decimals when NumberOfFigures is 0
            // and four decimals otherwise. Other modes keep the formats that came with
            // monitordata.
            if (infoData.ColorMode == Dradevio.ColorMode.Lv || infoData.ColorMode == Dradevio.ColorMode.Lvxy)
            {
                if (infoData.NumberOfFigures == 0)
                {
                    monitordata.Digit2 = "{0:0.000}";
                    monitordata.Digit3 = "{0:0.000}";
                }
                else
                {
                    monitordata.Digit2 = "{0:0.0000}";
                    monitordata.Digit3 = "{0:0.0000}";
                }
            }
        }
        /// <summary>
        /// Switches the menu header, unit label and graph Y-axis title between cd/m² and fL. The
        /// axis title is replaced only when it currently shows the other Lv unit, so non-Lv axis
        /// titles stay as they are.
        /// </summary>
        public void UpdateLuminanceUnit()
        {
            if (MainInstance.GetInfoData().Unit == Dradevio.LuminanceUnit.cdm2)
            {
                menuLv.Header = "Lv[cd/m²]";
                if (monitordata.Unit1 == cdm2)
                {
                    Unit1.Text = cdm2;
                }
                if (graphCtrl.GetYAxis(TrengGraph) == "Lv[fL]" || graphCtrl.GetYAxis(TrengGraph) == "Lv[----]")
                {
                    graphCtrl.UpdateYAxis(TrengGraph, "Lv[cd/m²]");
                }
            }
            else
            {
                // Language index 1 shows "----" in place of fL in the menu, the label and the
                // axis.
                if (DispLanguage == 1)
                {
                    menuLv.Header = "Lv[----]";
                }
                else
                {
                    menuLv.Header = "Lv[fL]";
                }
                if (monitordata.Unit1 == cdm2)
                {
                    if (DispLanguage == 1)
                    {
                        Unit1.Text = string.Empty;
                    }
                    else
                    {
                        Unit1.Text = fL;
                    }
                }
                if (graphCtrl.GetYAxis(TrengGraph) == "Lv[cd/m²]")
                {
                    if (DispLanguage == 1)
                    {
                        graphCtrl.UpdateYAxis(TrengGraph, "Lv[----]");
                    }
                    else
                    {
                        graphCtrl.UpdateYAxis(TrengGraph, "Lv[fL]");
                    }
                }
            }
        }

        public void ChangeLuminanceUnit(Dradevio.LuminanceUnit unit)
        {
            // Targets from index 0 to StandardValueMaxCount minus 1 are converted for the Lv,
            // Lvxy, Lvudvd, LvTcpDuv and LvDwPe modes; entries with a null TargetList are skipped.
            for (int loopCount = 0; loopCount < Settings.Default.StandardValueMaxCount; loopCount++)
            {
                if (null != coefArray[loopCount].TargetList)
                {
                    ChangeTargetDataList(unit, coefArray[loopCount].TargetList, ColorMode.Lv);
                    ChangeTargetDataList(unit, coefArray[loopCount].TargetList, ColorMode.Lvxy);
                    ChangeTargetDataList(unit, coefArray[loopCount].TargetList, ColorMode.Lvudvd);
                    ChangeTargetDataList(unit, coefArray[loopCount].TargetList, ColorMode.LvTcpDuv);
                    ChangeTargetDataList(unit, coefArray[loopCount].TargetList, ColorMode.LvDwPe);
                }
            }

            // The calibration loop starts at index 1, so entry 0 is never converted; each entry is
            // converted in its own colour mode.
            for (int loopCount = 1; loopCount < Settings.Default.UserCalibrationValueMaxCount; loopCount++)
            {
                if (null != calibArray[loopCount].MeasurementDataList)
                {
                    ChangeUserCalibDataList(unit, calibArray[loopCount], calibArray[loopCount].ColorMode);
                }
            }
        }

        /// <summary>
        /// Converts only the Lv entry of one mode's target, in place, and skips a mode that is
        /// missing. Choosing cdm2 converts from fL to cd, so the stored value is treated as being
        /// in the other unit.
        /// </summary>
        private void ChangeTargetDataList(Dradevio.LuminanceUnit unit, Dictionary<Dradevio.ColorMode, Dradevio.MeasurementData> targetDic, ColorMode mode)
        {
            double[] baseLuminanceValue = new double[4] { 0, 0, 0, 0 };
            double[] calcLuminanceValue = null;
            DisplayValueConversion convValue = new DisplayValueConversion();
            string lvKey = "Lv";

            if (targetDic.ContainsKey(mode))
            {
                MeasurementData data = targetDic[mode];
                double cdValue = data.ColorSpaceValue[lvKey];
                // The converter takes a four-element array; Lv goes into elements 0 and 3, and
                // only element 0 of the result is written back.
                baseLuminanceValue[0] = baseLuminanceValue[3] = cdValue;
                if (unit == Dradevio.LuminanceUnit.cdm2)
                {
                    calcLuminanceValue = convValue.ConvertFlToCd(baseLuminanceValue);
                }
                else
                {
                    calcLuminanceValue = convValue.ConvertCdToFl(baseLuminanceValue);
                }

                data.ColorSpaceValue[lvKey] = calcLuminanceValue[0];
            }
        }

        /// <summary>
        /// 受信したコマンドからWPFのSendMessageを実施
        /// </summary>
        /// <param name="sendList"></param>
        /// <param name="seqNumber"></param>
        /// <param name="errCode"></param>
        private void SendMesurementData(List<Object> sendList, SequenceNumber seqNumber, Int32 errCode)
        {
            // Wraps the payload and error code in ParamEventArgs. The error code travels as text
            // in ParamList, and the payload as a new list holding the same items.
            ParamEventArgs prm = new ParamEventArgs();
            prm.SequenceNumber = seqNumber;
            List<Object> objList = new List<Object>();
            foreach (var value in sendList)
            {
                objList.Add(value);
            }
            prm.ParamArrayList = objList;

            List<String> strList = new List<String>();
            strList.Add(errCode.ToString());
            prm.ParamList = strList;
            // BeginInvoke queues ConnectDisplay on the UI thread without waiting, so the measuring
            // task goes on at once.
            this.Dispatcher.BeginInvoke(new Action(() =>
            {
                ConnectDisplay(this,prm);
            }));
        }

        /// <summary>
        /// ワンショット計測タスク
        /// </summary>
        /// <returns></returns>
        private Task OneshotMeasurementTask()
        {
            // Colours the measure button with the error colour and sets measurementButtonOn, then
            // measures once on a thread-pool thread.
            Measurement.Background = MainInstance.GetErrorColor();
            measurementButtonOn = true;
            ReturnMessage ret = new ReturnMessage();
            // The token source is replaced on each call. Cancelling before the measurement skips
            // it, and cancelling after it skips sending or stopping.
            oneshotTokenSource = new CancellationTokenSource();
            CancellationToken cancelToken = oneshotTokenSource.Token;
            Task pOneshotTask = Task.Factory.StartNew(() =>
            {
                ParamEventArgs prm = new ParamEventArgs();
                MeasData meadata = new MeasData();
                List<object> lo;
                lo = new List<object>();

                if (!oneshotTokenSource.IsCancellationRequested)
                {
                    ret = sendCmd.OneshotMeasurementExecution(out lo);
                }

                if (!oneshotTokenSource.IsCancellationRequested)
                {
                    // Success and the codes 140, 50 and 45 are accepted, and their data is posted
                    // as MeasureReadSequence; any other code stops the measurement through
                    // CutoffBody.
                    if (ret.errorCode == ErrorDefine.KmSuccess ||
                        ret.errorCode == 140 ||
                        ret.errorCode == 50 ||
                        ret.errorCode == 45)
                    {
                        SendMesurementData(lo, SequenceNumber.MeasureReadSequence, ret.errorCode);
                    }
                    else
                    {
                        // Invoke blocks this task until the UI thread has run CutoffBody, unlike
                        // the BeginInvoke calls in the other tasks.
                        this.Dispatcher.Invoke(new Action(() =>
                        {
                            pcStart = false;
                            CutoffBody();
                        }));
                    }
                }
                measurementButtonOn = false;
            }, cancelToken).ContinueWith(t =>
             {
                 // The continuation runs however the task ends, even when it was cancelled before
                 // starting. It clears the token source, the task field and pcStart.
                 oneshotTokenSource = null;
                 oneshotTask = null;
                 pcStart = false;
             });
            return pOneshotTask;
        }

        /// <summary>
        /// 繰り返し計測タスク
        /// </summary>
        /// <returns></returns>
        private Task ContinuousMeasurementTask()
        {
            // Starts repeat measurement on the instrument, waits for the first result, then polls
            // display data every 100 ms until the loop is ended. It then reads the final
            // measurement.
            Measurement.Background = MainInstance.GetErrorColor();
            measurementButtonOn = true;

            continiousTokenSource = new CancellationTokenSource();
            CancellationToken cancelToken = continiousTokenSource.Token;
            ReturnMessage ret = new ReturnMessage();
            Task pContinuousTask = Task.Factory.StartNew(() =>
            {
                ret = peaksApi.RepeatMeasurement(0);

                if (ret.errorCode == ErrorDefine.KmSuccess)
                {
                    Double waitTimeForCount;

                    if (MainInstance.GetInfoData().AutoManual == MeasTimeMode.Manual)
                    {
                        // In manual mode the wait is twice the manual time plus 0.5 s; in auto
                        // mode it is 5 s.
                        waitTimeForCount = MainInstance.GetInfoData().ManualTime * 2 + 0.5;
                    }
                    else
                    {
                        waitTimeForCount = 5;
                    }
                    // The cast truncates before multiplying: a manual time of 1.5 gives 3.5, then
                    // 3 × 1000 + 1500 = 4500 ms. Auto mode gives 6500 ms.
                    Thread.Sleep((Int32)waitTimeForCount * 1000 + 1500);

                    // The loop ends on cancellation, when ContiniousStop is set, when a display
                    // read fails, or when another thread clears measurementButtonOn.
                    while (measurementButtonOn)
                    {
                        if (cancelToken.IsCancellationRequested)
                        {
                            measurementButtonOn = false;
                            break;
                        }
                        if (ContiniousStop == false)
                        {
                            List<object> lo;
                            Boolean measurementDisplay;
                            // measurementDisplay tells whether new display data came back; only
                            // then is a non-success code treated as a failure.
                            ret = sendCmd.ContiniousDisplayMeasurementExecution(out lo, out measurementDisplay);

                            if (measurementDisplay == true)
                            {
                                ParamEventArgs prm = new ParamEventArgs();
                                if (ret.errorCode == ErrorDefine.KmSuccess)
                                {
                                    SendMesurementData(lo, SequenceNumber.DisplayData, ret.errorCode);
                                }
                                else
                                {
                                    measurementButtonOn = false;
                                }
                            }
                            else
                            {
                                // With no new data, a return equal to loadStep ends the loop; any
                                // other code keeps polling.
                                if (ret.errorCode == loadStep)
                                {
                                    measurementButtonOn = false;
                                }
                            }
                            Thread.Sleep(100);
                        }
                        else
                        {
                            measurementButtonOn = false;
                        }
                    }

                    // The final reading is taken only if the last call in the loop returned
                    // success, and it is sent like a one-shot result.
                    if (ret.errorCode == ErrorDefine.KmSuccess)
                    {
                        List<object> lo;
                        ret = sendCmd.ContiniousMeasurementExecution(out lo, false);

                        if (ret.errorCode == ErrorDefine.KmSuccess ||
                            ret.errorCode == 140 ||
                            ret.errorCode == 50 ||
                            ret.errorCode == 45)
                        {
                            SendMesurementData(lo, SequenceNumber.MeasureReadSequence, ret.errorCode);
                        }
                    }
                }
                // Any code outside the accepted set, including a failed start of repeat
                // measurement, stops through CutoffBody on the UI thread and clears the running
                // flag.
                if (ret.errorCode != ErrorDefine.KmSuccess &&
                        ret.errorCode != 140 &&
                        ret.errorCode != 50 &&
                        ret.errorCode != 45)
                {
                    this.Dispatcher.BeginInvoke(new Action(() =>
                    {
                        pcStart = false;
                        CutoffBody();
                    }));
                    measurementButtonOn = false;
                }
            }, cancelToken).ContinueWith(t =>
             {
                 // Clears the shared token source, task field and pcStart whatever way the task
                 // ended.
                 continiousTokenSource = null;
                 continiousTask = null;
                 pcStart = false;
             });

            return pContinuousTask;
        }

        /// <summary>
        /// インターバル計測タスク
        /// </summary>
        /// <returns></returns>
        private Task IntervalMeasurementTask()
        {
            // Polls every 30 ms. Each time pcStart is true it runs one measurement and resets
            // pcStart, so each setting of pcStart yields at most one measurement.
            Measurement.Background = MainInstance.GetErrorColor();
            measurementButtonOn = true;
            ReturnMessage ret = new ReturnMessage();
            intervalTokenSource = new CancellationTokenSource();
            CancellationToken cancelToken = intervalTokenSource.Token;

            Task pIntervalTask = Task.Factory.StartNew(() =>
            {
                // If cancellation was already requested, this throws and the task ends as
                // cancelled; the continuation still clears the fields.
                cancelToken.ThrowIfCancellationRequested();

                while (measurementButtonOn)
                {
                    if (cancelToken.IsCancellationRequested)
                    {
                        measurementButtonOn = false;
                        break;
                    }

                    if (pcStart)
                    {
                        MeasData meadata = new MeasData();
                        List<object> lo;
                        ret = sendCmd.OneshotMeasurementExecution(out lo);

                        ParamEventArgs prm = new ParamEventArgs();

                        if (ret.errorCode == ErrorDefine.KmSuccess ||
                            ret.errorCode == 140 ||
                            ret.errorCode == 50 ||
                            ret.errorCode == 45)
                        {
                            SendMesurementData(lo, SequenceNumber.MeasureReadSequence, ret.errorCode);
                            // After an accepted reading, the loop pauses for loadStep milliseconds
                            // before polling again.
                            Thread.Sleep(loadStep);
                        }
                        else
                        {
                            this.Dispatcher.BeginInvoke(new Action(() =>
                            {
                                pcStart = false;
                                CutoffBody();
                            }));
                            measurementButtonOn = false;
                        }
                        pcStart = false;
                    }
                    Thread.Sleep(30);
                }
            }, cancelToken).ContinueWith(t =>
             {
                 // Unlike the other two tasks, this continuation leaves pcStart as it is.
                 intervalTokenSource = null;
                 intervalTask = null;
             });

            return pIntervalTask;
        }
    }
}
