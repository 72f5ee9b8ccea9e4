/*
 * Judges the current sample's measured values against limits, packs the results into an error
 * code, and draws them in the three sample-value fields. It also holds the window's tab, cursor,
 * trigger, task-stop, disconnect and shutdown handling. A reading is laid out by
 * GetErrorCodeFromCurrentMeasValue as four slots (luminance, two colour values, luminance again).
 * LimitCheckMeasValue converts and judges those slots, and GetErrorCodeFromDisplayValue turns the
 * three judgements into the code that ChangeDisplayData masks to choose between numbers and
 * dashes. Shared window state such as connectOk, measurementButtonOn, MeasureType, triggerTask and
 * monitordata decides which actions run, for example whether the settings tab is refreshed or a
 * trigger restarted. CutoffBody resets the controls through SetControlWhenCutting, warns the user,
 * and then starts watching for the instrument again.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using Dradevio;
using Peaks_LightColorApplication.Model;

namespace Peaks_LightColorApplication
{
    /// <summary>
    /// MainWindow.xaml の相互作用ロジック
    /// </summary>
    public partial class MainWindow : Window
    {
        //--------------------------------------------------
        // 3.89.	GetErrorCodeFromCurrentMeasValue
        //--------------------------------------------------
        private void GetErrorCodeFromCurrentMeasValue(Dradevio.DispType display,
                                                        Dradevio.ColorMode color,
                                                        out int errCode)
        {
            // Starts as three DataNone slots. If color matches none of the cases below, this
            // three-entry array reaches LimitCheckMeasValue unchanged, and that method reads only
            // indices 0 to 2 from it.
            double[] value = new double[]
            {
                DataNone, DataNone, DataNone
            };

            // Filled by LimitCheckMeasValue with four values. Index 3 is the judged luminance, or
            // DataNone for an unjudged mode, and it is the value GetErrorCodeFromDisplayValue uses
            // to split under-capacity readings.
            double[] judgeInput;
            // One judgement for each of the first three slots of the reading, in the same order as
            // value.
            Peaks_LightColorApplication.Model.ValueJudge[] judges;

            // 初期化
            errCode = 0;

            // With no sample yet, errCode stays 0, which is the same code as a reading where every
            // judgement is Normal and no alarm is set.
            if (currentSampleData != null)
            {
                // 測定値
                Peaks_LightColorApplication.Model.MeasureValue measvalues = currentSampleData.MeasValue;

                // 判定値に複製していく
                switch (color)
                {
                    // Lv shows luminance only, so slots 1 and 2 stay DataNone and Lv is repeated
                    // in slot 3 for the limit check.
                    case Dradevio.ColorMode.Lv:
                        // 色空間の割り当て
                        value = new double[] { measvalues.LvValue.lv, DataNone, DataNone, measvalues.LvValue.lv };
                        break;

                    // Every case builds the same four-slot layout: slot 0 luminance, slots 1 and 2
                    // the mode's two colour values, and slot 3 luminance again so the limit check
                    // has a luminance to convert.
                    case Dradevio.ColorMode.Lvxy:
                        //値の再代入
                        value = new double[] { measvalues.LvxyValue.Lv,
                                               measvalues.LvxyValue.x,
                                               measvalues.LvxyValue.y,
                                               measvalues.LvxyValue.Lv };
                        break;

                    case Dradevio.ColorMode.Lvudvd:
                        // 色空間の割り当て
                        value = new double[] { measvalues.LvudvdValue.Lv,
                                                   measvalues.LvudvdValue.ud,
                                                   measvalues.LvudvdValue.vd,
                                                   measvalues.LvudvdValue.Lv };
                        break;

                    case Dradevio.ColorMode.LvTcpDuv:
                        //値の再代入
                        value = new double[] { measvalues.LvTcpduv.Lv,
                                               measvalues.LvTcpduv.Tcp,
                                               measvalues.LvTcpduv.duv,
                                               measvalues.LvTcpduv.Lv };
                        break;

                    // XYZ puts Y in slot 3. The XYZ branch of LimitCheckMeasValue reads Y from
                    // inputValue[1] directly, so slot 3 of this array is not what it judges.
                    case Dradevio.ColorMode.XYZ:
                        // 色空間の割り当て
                        value = new double[] { measvalues.XyzValue.X, measvalues.XyzValue.Y,
                                                   measvalues.XyzValue.Z, measvalues.XyzValue.Y }; // yにLv情報を入れておく
                        break;

                    // LvDwPe follows the same Lv, a, b, Lv layout as Lvxy, so it takes the
                    // luminance-conversion path.
                    case Dradevio.ColorMode.LvDwPe:
                        // 色空間の割り当て
                        value = new double[] { measvalues.LvDwPeValue.Lv, measvalues.LvDwPeValue.Dw,
                                                   measvalues.LvDwPeValue.Pe, measvalues.LvDwPeValue.Lv };
                        break;
                }

                // 判定処理
                LimitCheckMeasValue(color, currentSampleData.Unit, value,
                                            out judgeInput, out judges);

                // 判定分岐
                errCode = GetErrorCodeFromDisplayValue(judges, judgeInput[3]);
            }
        }

        //--------------------------------------------------
        // LimitCheckMeasValue
        //--------------------------------------------------
        public void LimitCheckMeasValue(Dradevio.ColorMode color,
                                        Dradevio.LuminanceUnit meas_unit,
                                        double[] inputValue,
                                        out double[] output,
                                        out Peaks_LightColorApplication.Model.ValueJudge[] judge)
        {
            // 出力先配列
            judge = new Peaks_LightColorApplication.Model.ValueJudge[3];
            // The luminance of the reading is converted to cd/m² and judged through
            // DisplayValueConversion. The output array is preset to four DataNone slots, so any
            // slot the judge step does not fill reads as DataNone.
            output = new double[] { DataNone, DataNone, DataNone, DataNone };
            double[] outputValue = new double[4];
            Peaks_LightColorApplication.Model.ValueJudge[] judgeStatus = new Peaks_LightColorApplication.Model.ValueJudge[3];


            /////////////////////////////////////////////////////////
            // 結果
            if (color <= Dradevio.ColorMode.Lv)
            {
                // インスタンス作成
                Peaks_LightColorApplication.Model.DisplayValueConversion disp = new Peaks_LightColorApplication.Model.DisplayValueConversion();
                string strItem = this.infoData.ProductName;
                // A new local array built from the first three inputs, so the conversion below
                // does not write into the caller's inputValue. Slot 3 is filled according to the
                // mode.
                double[] value = new double[] { inputValue[0], inputValue[1], inputValue[2], DataNone };

                // 換算はLvでやったほうがいいよね
                if (Dradevio.ColorMode.XYZ != color)
                {
                    // 測定値の単位_各色空間用_ → cd単位に
                    value[3] = inputValue[0]; //lv
                    double[] tmp_value;
                    // Converts from meas_unit to cd/m². Slot 3 already holds the same luminance as
                    // slot 0 when the conversion runs, and only element 0 of the result is used.
                    disp.ChangeFromFlToCd(value, meas_unit, Dradevio.LuminanceUnit.cdm2, color, out tmp_value);
                    // The converted luminance replaces both slot 0 and slot 3, so UpdateJudge sees
                    // the same cd/m² value in both places.
                    value[0] = value[3] = tmp_value[0];
                }
                else
                {
                    // XYZ skips the unit conversion: Y from slot 1 becomes the luminance in slot
                    // 3, while X stays in slot 0.
                    value[3] = inputValue[1]; //Y
                }

                // 判定処理
                disp.UpdateJudge(strItem, color, 0, value, out outputValue, out judgeStatus);
            }
            else
            {
                //-----------------------------------------------------------
                // 測定対象外のタブ
                Peaks_LightColorApplication.Model.ValueJudge[] initjudgeStatus = new Peaks_LightColorApplication.Model.ValueJudge[3];
                // A fresh array holds the enum's zero member in all three entries, so modes with
                // an enum value above Lv report that default judgement for every component.
                judgeStatus = initjudgeStatus;
                // This array has only three entries, so after the copy below output[3] keeps its
                // DataNone preset.
                outputValue = new double[] { DataNone, DataNone, DataNone };
            }

            // 代入
            outputValue.CopyTo(output, 0);
            // Copying into the preallocated arrays keeps output at four entries and judge at
            // three. CopyTo throws if outputValue returned by UpdateJudge has more than four
            // entries or judgeStatus more than three.
            judgeStatus.CopyTo(judge, 0);
        }

        //--------------------------------------------------
        // GetErrorCodeFromDisplayValue
        //--------------------------------------------------
        public int GetErrorCodeFromDisplayValue(Peaks_LightColorApplication.Model.ValueJudge[] judge, double value)
        {
            // 初期値
            int distStatus = 0;

            // 各判定結果
            int cdstatus = (Peaks_LightColorApplication.Model.ValueJudge.Normal == judge[0]) ? 0 : 1;
            // Each component contributes 1 when it is anything other than Normal. Components 1
            // and 2 are the two chromaticity values, not the luminance.
            int cxstatus = (Peaks_LightColorApplication.Model.ValueJudge.Normal == judge[1]) ? 0 : 1;
            int cystatus = (Peaks_LightColorApplication.Model.ValueJudge.Normal == judge[2]) ? 0 : 1;

            // ビットシフト
            cdstatus <<= 7;
            // The code packs three flag bits and an alarm number. Bit 7 (128) marks a non-Normal
            // first judgement, and bit 6 (64) and bit 5 (32) mark the second and third. Alarms 6,
            // 8 and 9 sit in the low five bits that ChangeDisplayData masks with 31. judge must
            // hold at least three entries, or the indexing above throws.
            cxstatus <<= 6;
            cystatus <<= 5;

            // 優先度：計算不能＞低輝度＞オーバーレンジ
            int alarm = 0;
            // A calculation error on any component takes priority over every other state, so alarm
            // 6 is set even when the first judgement is Normal. The flag bits still record which
            // components were not Normal.
            if (
                (Peaks_LightColorApplication.Model.ValueJudge.CalculationError == judge[0]) ||
                (Peaks_LightColorApplication.Model.ValueJudge.CalculationError == judge[1]) ||
                (Peaks_LightColorApplication.Model.ValueJudge.CalculationError == judge[2])
                )
            {
                // 計算不能
                alarm = 6;
            }
            else if (Peaks_LightColorApplication.Model.ValueJudge.Normal == judge[0])
            {
                // Lvが正常判定
                if ((Peaks_LightColorApplication.Model.ValueJudge.Normal != judge[1]) ||
                    (Peaks_LightColorApplication.Model.ValueJudge.Normal != judge[2]))
                {
                    // xyは低下
                    alarm = loadStep;
                }
            }
            else if (Peaks_LightColorApplication.Model.ValueJudge.UnderCapacity == judge[0])
            {
                // An under-capacity luminance is split on the value passed in. A value within 1e-6
                // of zero gets alarm 6, the same as a calculation error, so the colour fields
                // later show dashes; any other value gets alarm 8. Example: judge {UnderCapacity,
                // Normal, Normal} with value 0 gives 128 + 6 = 134.
                if (Math.Abs(value) < 1e-6)
                {
                    alarm = 6;
                }
                else
                {
                    alarm = 8;
                }
            }
            else if (Peaks_LightColorApplication.Model.ValueJudge.OverCapacity == judge[0])
            {
                // オーバーレンジ_計算不可_-----
                alarm = 9;
            }
            else if (Peaks_LightColorApplication.Model.ValueJudge.OverDisplay == judge[0])
            {
                // オーバーレンジ_-----
                alarm = 9;
            }
            else if (Peaks_LightColorApplication.Model.ValueJudge.UnderDisplay == judge[0])
            {
                // 低輝度
                alarm = 8;
            }

            // The flags are 32 and above and alarms 6, 8 and 9 are below 32, so for those alarms
            // this sum equals a bitwise OR. Example: {OverDisplay, Normal, CalculationError} gives
            // flags 128 + 32 = 160 plus alarm 6 from the first test, total 166, and 166 & 31 = 6.
            distStatus = alarm + cdstatus + cxstatus + cystatus;

            // A result of 0 means all three judgements are Normal and no alarm was raised.
            return distStatus;
        }

        //--------------------------------------------------
        // 3.65.	ChangeMeasurementDisplayValue
        /// <summary>
        /// 計測値を換算
        /// </summary>
        /// <param name="value"></param>
        ///
        //--------------------------------------------------
        private void ChangeMeasurementDisplayValue(double[] value,
                                                   Dradevio.DispType display,
                                                   Dradevio.ColorMode color,
                                                   int errCode)
        {
            //-----------------------------------------------------------
            //Main値格納用構造体
            Peaks_LightColorApplication.Model.MeasData data = new Peaks_LightColorApplication.Model.MeasData();

            //-----------------------------------------------------------
            //Main値格納用構造体_表示用
            //_表示値
            data.DispData.Value1 = value[0];
            // value needs at least three entries. Slots 0 to 2 become the three displayed values
            // in field order, and any fourth slot is not shown.
            data.DispData.Value2 = value[1];
            data.DispData.Value3 = value[2];
            data.DispData.DisplayColor = color;
            data.DispData.DisplayMode = display;
            // ChangeDisplayData masks ErrorInfo with 31 to decide, field by field, whether to draw
            // numbers or dashes.
            data.DispData.ErrorInfo = errCode;

            //-----------------------------------------------------------
            //Main表示情報
            monitordata = monitordataviewmodel.GetMonitorDataType((int)color, (int)display);
            // monitordata is replaced by the entry for this colour mode and display type before
            // the fields are redrawn, and UpdateMonitorDataCondition runs against that new entry.
            UpdateMonitorDataCondition();

            //-----------------------------------------------------------
            //測定値を換算して表示する
            ChangeDisplayData(data, color);
        }

        //--------------------------------------------------
        // 3.45.	ChangeDisplayData
        //--------------------------------------------------
        /// <summary>
        /// 表示値を書き換える
        /// </summary>
        /// <param name="currentData"></param>
        /// <param name="color"></param>
        private void ChangeDisplayData(Peaks_LightColorApplication.Model.MeasData currentData, Dradevio.ColorMode color)
        {
            // Each mode fills SampleData1 to SampleData3. The index argument 0, 1 or 2 is the
            // field position, and the ColorSpaceId is the quantity shown there. A mode not listed
            // falls to default and leaves all three fields as they were.
            switch (color)
            {
                case Dradevio.ColorMode.Lv:
                {
                    //値変更
                    DisplayDispValue(SampleData1, currentData.DispData.Value1, 0, ColorSpaceId.Lv, currentData.DispData.DisplayMode, currentData.DispData.ErrorInfo);
                    // Lv has only a luminance value, so the other two fields are cleared rather
                    // than left showing a previous mode's numbers.
                    SampleData2.Text = string.Empty;
                    SampleData3.Text = string.Empty;
                }
                break;

                case Dradevio.ColorMode.Lvxy:
                {
                    //値変更
                    DisplayDispValue(SampleData1, currentData.DispData.Value1, 0, ColorSpaceId.Lv, currentData.DispData.DisplayMode, currentData.DispData.ErrorInfo);

                    // ErrorInfo & 31 strips the flag bits and leaves the alarm. An alarm of 6 (a
                    // calculation error, or an under-capacity luminance near zero) keeps the
                    // luminance number but replaces both colour fields with dashes. Example: code
                    // 134 gives 134 & 31 = 6.
                    if (6 == (currentData.DispData.ErrorInfo & 31))
                    {
                        // The dashes are written directly in the error colour, bypassing
                        // DisplayDispValue.
                        SampleData2.Text = "-----";
                        SampleData2.Foreground = GetErrorColor();
                        SampleData3.Text = "-----";
                        SampleData3.Foreground = GetErrorColor();
                    }
                    else
                    {
                        DisplayDispValue(SampleData2, currentData.DispData.Value2, 1, ColorSpaceId.x, currentData.DispData.DisplayMode, currentData.DispData.ErrorInfo);
                        DisplayDispValue(SampleData3, currentData.DispData.Value3, 2, ColorSpaceId.y, currentData.DispData.DisplayMode, currentData.DispData.ErrorInfo);
                    }
                }
                break;

                case Dradevio.ColorMode.Lvudvd:
                {
                    //値変更
                    DisplayDispValue(SampleData1, currentData.DispData.Value1, 0, ColorSpaceId.Lv, currentData.DispData.DisplayMode, currentData.DispData.ErrorInfo);

                    // The same dash rule as the Lvxy case, applied to the SuDash and SvDash
                    // fields.
                    if (6 == (currentData.DispData.ErrorInfo & 31))
                    {
                        SampleData2.Text = "-----";
                        SampleData2.Foreground = GetErrorColor();
                        SampleData3.Text = "-----";
                        SampleData3.Foreground = GetErrorColor();
                    }
                    else
                    {
                        DisplayDispValue(SampleData2, currentData.DispData.Value2, 1, ColorSpaceId.SuDash, currentData.DispData.DisplayMode, currentData.DispData.ErrorInfo);
                        DisplayDispValue(SampleData3, currentData.DispData.Value3, 2, ColorSpaceId.SvDash, currentData.DispData.DisplayMode, currentData.DispData.ErrorInfo);
                    }
                }
                break;

                case Dradevio.ColorMode.LvTcpDuv:
                {
                    //値変更
                    DisplayDispValue(SampleData1, currentData.DispData.Value1, 0, ColorSpaceId.Lv, currentData.DispData.DisplayMode, currentData.DispData.ErrorInfo);

                    // The same dash rule applies, except that in DiffDisp and RateDisp display
                    // modes the third field is left blank instead of dashed.
                    if (6 == (currentData.DispData.ErrorInfo & 31))
                    {
                        SampleData2.Text = "-----";
                        SampleData2.Foreground = GetErrorColor();

                        if (DispType.DiffDisp != currentData.DispData.DisplayMode &&
                            DispType.RateDisp != currentData.DispData.DisplayMode)
                        {
                            SampleData3.Text = "-----";
                            SampleData3.Foreground = GetErrorColor();
                        }
                        else
                        {
                            SampleData3.Text = string.Empty;
                        }
                    }
                    else
                    {
                        DisplayDispValue(SampleData2, currentData.DispData.Value2, 1, ColorSpaceId.Tcp, currentData.DispData.DisplayMode, currentData.DispData.ErrorInfo);
                        // In DiffDisp and RateDisp modes the duv field stays empty whether or not
                        // there is an error, so only Lv and Tcp are shown.
                        if (DispType.DiffDisp == currentData.DispData.DisplayMode ||
                            DispType.RateDisp == currentData.DispData.DisplayMode)
                        {
                            SampleData3.Text = "";
                        }
                        else
                        {
                            DisplayDispValue(SampleData3, currentData.DispData.Value3, 2, ColorSpaceId.Duv, currentData.DispData.DisplayMode, currentData.DispData.ErrorInfo);
                        }
                    }
                }
                break;

                // XYZ has no dash rule: all three values go through DisplayDispValue whatever the
                // alarm in ErrorInfo.
                case Dradevio.ColorMode.XYZ:
                {
                    //値変更
                    DisplayDispValue(SampleData1, currentData.DispData.Value1, 0, ColorSpaceId.X, currentData.DispData.DisplayMode, currentData.DispData.ErrorInfo);
                    DisplayDispValue(SampleData2, currentData.DispData.Value2, 1, ColorSpaceId.Y, currentData.DispData.DisplayMode, currentData.DispData.ErrorInfo);
                    DisplayDispValue(SampleData3, currentData.DispData.Value3, 2, ColorSpaceId.Z, currentData.DispData.DisplayMode, currentData.DispData.ErrorInfo);
                }
                break;

                case Dradevio.ColorMode.LvDwPe:
                {
                    //値変更
                    DisplayDispValue(SampleData1, currentData.DispData.Value1, 0, ColorSpaceId.Lv, currentData.DispData.DisplayMode, currentData.DispData.ErrorInfo);

                    // The same dash rule as the Lvxy case, applied to the Ramdad and Pe fields.
                    if (6 == (currentData.DispData.ErrorInfo & 31))
                    {
                        SampleData2.Text = "-----";
                        SampleData2.Foreground = GetErrorColor();
                        SampleData3.Text = "-----";
                        SampleData3.Foreground = GetErrorColor();
                    }
                    else
                    {
                        DisplayDispValue(SampleData2, currentData.DispData.Value2, 1, ColorSpaceId.Ramdad, currentData.DispData.DisplayMode, currentData.DispData.ErrorInfo);
                        DisplayDispValue(SampleData3, currentData.DispData.Value3, 2, ColorSpaceId.Pe, currentData.DispData.DisplayMode, currentData.DispData.ErrorInfo);
                    }
                }
                break;

                default:
                break;
            }
        }

        //--------------------------------------------------
        /// <summary>
        /// 表示モードのタブの見た目を切り替える
        /// </summary>
        /// <param name="display"></param>
        //--------------------------------------------------
        private void SelectedDisplayValueTab(Dradevio.DispType display)
        {
            // The display mode is stored as a byte on the calling thread, outside the dispatcher
            // call, and GetMonitorDisplayType casts it back. A display type other than the three
            // handled below still updates this byte but changes no brushes and leaves
            // activeMinotorTabMajor as it was.
            monitordata.DisplayMode = (byte)display;
            // Dispatcher.Invoke runs the brush changes synchronously on the window's thread. This
            // method can therefore be called from another thread, and it returns only after the
            // tab properties are set.
            this.Dispatcher.Invoke((Action)(() =>
            {
                if (display == DispType.DiffDisp)
                {
                    // The selected tab gets the accent foreground and a white background, the
                    // other two get grey on light grey, and activeMinotorTabMajor records which
                    // tab is now selected.
                    Difftab.Foreground = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromRgb(80, 180, 200));
                    Difftab.Background = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromRgb(255, 255, 255));
                    activeMinotorTabMajor = ActiveMinotorTab.DIFF;
                    Ratiotab.Foreground = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromRgb(115, 115, 115));
                    Ratiotab.Background = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromRgb(240, 240, 240));
                    Abstab.Foreground = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromRgb(115, 115, 115));
                    Abstab.Background = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromRgb(240, 240, 240));
                    return;
                }
                else if (display == DispType.RateDisp)
                {
                    Ratiotab.Foreground = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromRgb(80, 180, 200));
                    Ratiotab.Background = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromRgb(255, 255, 255));
                    activeMinotorTabMajor = ActiveMinotorTab.RATIO;
                    Difftab.Foreground = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromRgb(115, 115, 115));
                    Difftab.Background = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromRgb(240, 240, 240));
                    Abstab.Foreground = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromRgb(115, 115, 115));
                    Abstab.Background = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromRgb(240, 240, 240));
                }
                else if (display == DispType.DispAbs)
                {
                    Abstab.Foreground = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromRgb(80, 180, 200));
                    Abstab.Background = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromRgb(255, 255, 255));
                    activeMinotorTabMajor = ActiveMinotorTab.ABS;
                    Difftab.Foreground = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromRgb(115, 115, 115));
                    Difftab.Background = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromRgb(240, 240, 240));
                    Ratiotab.Foreground = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromRgb(115, 115, 115));
                    Ratiotab.Background = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromRgb(240, 240, 240));
                }
            }));
        }

        //--------------------------------------------------
        // 3.8.	SettingTab_PreviewMouseLeftButtonDown
        //--------------------------------------------------
        /// <summary>
        /// 各設定画面の初期化
        /// マウスクリックで実施
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SettingTab_PreviewMouseLeftButtonDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            // Settings pages are refreshed only while no measurement runs and the trigger mode is
            // not external; otherwise the main tab is forced back to index 0. This handler is on
            // the preview event, so it runs before the click reaches the tab control.
            if (!measurementButtonOn && MeasurementSystem.Trigger != MeasureType)
            {
                //測定作動中でない
                if (activeTabMajor == MainWindow.ActiveTab.MEASURE)
                {
                    // SettingTabControls index 0 corresponds to ActiveTab value 2, so the
                    // index is offset by 2 before comparing with the enum. The same offset is used
                    // in RenewalUserCalibrationDialog.
                    int selectedTab = SettingTabControls.SelectedIndex + 2;

                    // Each case reloads one settings page from current data. A selected tab with
                    // no case still gets the ChangeDisplayTab call below.
                    switch (selectedTab)
                    {

                        case (int)MainWindow.ActiveTab.MEASUREMENTCOND:
                            // 測定条件
                            MeasureCond.SetMeasuringSpecification();
                            break;
                        case (int)MainWindow.ActiveTab.TARGETSETTING:
                            // ターゲット値情報
                            TargetSetting.InitializeData();
                            TargetSetting.ChangeLanguage();
                            break;
                        case (int)MainWindow.ActiveTab.USERCALIB:
                            UserCalibration.InitializeData();
                            break;
                        case (int)MainWindow.ActiveTab.DISPCOND:
                            DispCond.InitializeData();
                            break;
                    }

                    // 輝度の表示単位とストップウォッチの表示を変更する
                    ChangeDisplayTab(true);
                }
            }
            else
            {
                //測定中は測定タブに遷移しない
                MainTabCntrol.SelectedIndex = 0;
            }
        }

        //--------------------------------------------------
        //3.38.	RenewalUserCalibrationDialog
        //--------------------------------------------------
        private void RenewalUserCalibrationDialog()
        {
            // Uses the same +2 offset as the click handler. If the user calibration page is
            // showing, its list is fetched again from the instrument; any other page causes only
            // the user calibration page to be reinitialised.
            int selectedTab = SettingTabControls.SelectedIndex + 2;
            // ユーザー校正
            if ((int)MainWindow.ActiveTab.USERCALIB == selectedTab)
            {
                //-----------------------------------------------------------
                // ユーザー校正


                // ユーザー校正種類の取得
                Dradevio.ReturnMessage ret = this.infoData.GetUserCaliblationDataList(peaksApi, UserCalibNo, calibArray);
                // ChangeUserCalibCannnelData runs only when IsError reports no error for the list
                // request, so on an error the page keeps the channel data it already showed.
                if ( !IsError(this, ret.errorCode) )
                {
                    UserCalibration.ChangeUserCalibCannnelData();
                }
            }
            else
            {
                UserCalibration.InitializeData();
            }
        }

        //--------------------------------------------------
        //3.39.	MeasurementFinish
        //--------------------------------------------------
        private void MeasurementFinish()
        {
            // In external trigger mode nothing is restored here, so the settings tab, right-click
            // menu, buttons and measurementButtonOn stay as the measurement left them.
            if (MeasurementSystem.Trigger != MeasureType)
            {
                // 測定終了
                SettingTab.IsEnabled = true;

                // 右クリックメニューの切り替え
                RightClickMenuEnable(true);

                //Connect時のボタンの切り替え
                SetControlWhenConnect();

                // 測定中断(測定中にキャリブレーションに変更)した場合の処理
                measurementButtonOn = false;
            }
        }

        //--------------------------------------------------
        //3.36.	DisplayPeriodicalCalibDlg
        //--------------------------------------------------
        /// <summary>
        /// 定期校正のダイアログ表示を判定する
        /// </summary>
        /// <param name="purgeDate"></param>
        /// <param name="InstDate"></param>
        private void DisplayPeriodicalCalibDlg(DateTime purgeDate, DateTime InstDate)
        {
            // パージ日 - 1ヶ月 > 設置日 であれば、定期校正していると判定する
            DateTime purgeAfter = purgeDate.AddMonths(-1);

            // Days is the whole-day part of the span, so InstDate must be at least 24 hours after
            // the point one month before purgeDate. A span of 23 hours gives Days = 0 and no
            // dialog. Example: an InstDate ten days before purgeDate lies about twenty days after
            // purgeAfter, so the check passes.
            TimeSpan calcDate = InstDate - purgeAfter;
            if (1 <= calcDate.Days)
            {
                // 定期校正の設定は行われていますか
                if (IsExistCalibDays)
                {
                    // 設定日 < 計算日 であれば表示する
                    calcDate = InstDate - PeriodicalCalibDate;
                    // TotalDays is fractional, so an InstDate even slightly later than
                    // PeriodicalCalibDate shows the dialog, while an equal or earlier date does
                    // not.
                    if (0 < calcDate.TotalDays)
                    {
                        ShowPeriodicalCalibDialog();
                    }
                }
                else
                {
                    // 定期校正が設置されていないが、未校正のため矛盾となり表示する
                    ShowPeriodicalCalibDialog();
                }
            }
        }

        #region 限界値チェック_260452_v2.2_追加分

        //--------------------------------------------------
        // JudgeSampleData
        //--------------------------------------------------
        /// <summary>
        /// 判定
        /// </summary>
        /// <param name="value">入力値</param>
        /// <param name="unit">サンプル測定単位</param>
        /// <param name="output"></param>
        /// <param name="judge"></param>
        private void JudgeSampleData(double[] value, Dradevio.LuminanceUnit unit, out double[] output, out Peaks_LightColorApplication.Model.ValueJudge[] judge)
        {
            // 出力先配列
            judge = new Peaks_LightColorApplication.Model.ValueJudge[3];
            // output is preset to four DataNone slots and judge to three entries, and the results
            // are copied into them at the end. Callers get these fixed sizes, provided UpdateJudge
            // returns no more entries than that.
            output = new double[] { DataNone, DataNone, DataNone, DataNone };

            // インスタンス作成
            Peaks_LightColorApplication.Model.DisplayValueConversion disp = new Peaks_LightColorApplication.Model.DisplayValueConversion();
            string strItem = this.infoData.ProductName;

            // 色空間の割り当て
            double[] value2 = new double[] { 0, DataNone, DataNone, DataNone };  // lv,x,y,lv

            double[] ret;
            double[] judgeInput = new double[4];
            Peaks_LightColorApplication.Model.ValueJudge[] judges = new Peaks_LightColorApplication.Model.ValueJudge[3];

            // 色空間
            value2[0] = value[0];
            // tempData is the same array as value2, not a copy, so writes through either name
            // change both.
            double[] tempData = value2;

            Dradevio.ColorMode color = Dradevio.ColorMode.Lv;
            // Products whose name contains InitialCs are judged with the two colour components in
            // Lvxy. All others are judged on luminance alone in Lv, with slots 1 and 2 left as
            // DataNone.
            if (strItem.Contains(InitialCs))
            {
                // 各色空間の情報
                tempData[1] = value[1];
                // On this path value needs at least three entries; other products read only
                // value[0].
                tempData[2] = value[2];
                color = Dradevio.ColorMode.Lvxy;
            }

            // 測定値の単位_各色空間用_ → cd単位に
            disp.ChangeFromFlToCd(tempData, unit, Dradevio.LuminanceUnit.cdm2, color, out ret);

            // Only the converted luminance is stored, in slot 3; slot 0 keeps the input value in
            // the caller's unit.
            tempData[3] = ret[0]; //lv

            // 判定処理
            if (strItem.Contains(InitialCs))
            {
                // The name test repeats the one above, so the mode passed to UpdateJudge here
                // always matches color.
                disp.UpdateJudge(strItem, Dradevio.ColorMode.Lvxy, 0, tempData, out judgeInput, out judges);
            }
            else
            {
                disp.UpdateJudge(strItem, Dradevio.ColorMode.Lv, 0, tempData, out judgeInput, out judges);
            }

            // 代入
            judgeInput.CopyTo(output, 0);
            judges.CopyTo(judge, 0);
        }

        #endregion

        //--------------------------------------------------
        // 3.35.	DataTable_MouseDoubleClick
        // 事象	ダブルクリックでデータ名フィールドを自動調整できるようにする
        //--------------------------------------------------
        private void DataTable_MouseDoubleClick(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            // BestFitColumns resizes the grid's columns to fit their content.
            DataTable.BestFitColumns();
        }

        //--------------------------------------------------
        // 3.34.	DataTable_ValidateRow
        // データ名を規定文字数以上に変更した場合に、規定文字数分残して破棄する
        //--------------------------------------------------
        private void DataTable_ValidateRow(object sender, DevExpress.Xpf.Grid.GridRowValidationEventArgs e)
        {
            // The cast throws if a row is not a DataListItem. A name longer than
            // AutoNamingMaxCount is not shortened: the whole edit is replaced by the grid's
            // current cell value. A name exactly at the limit is kept.
            string cellValue = ((Model.DataListItem)e.Row).DataName;        // 編集後の値
            if (Peaks_LightColorApplication.Properties.Settings.Default.AutoNamingMaxCount < cellValue.Length)
            {
                // 前回値を戻す
                ((Model.DataListItem)e.Row).DataName = (string)DataGrid.CurrentCellValue;
            }
        }

        //--------------------------------------------------
        // 3.42.	MainTabCntrol_SelectionChanged
        //--------------------------------------------------
        /// <summary>
        /// 画面切り替え（左上の場所の切り替わり時）
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void MainTabCntrol_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
        {
            // Does nothing until initializeMainWindow is set. SelectionChanged is a bubbling
            // routed event, so changes in nested selectors such as SettingTabControls also arrive
            // here, which is why the code tests MainTabCntrol.SelectedIndex rather than the event
            // source. In external trigger mode, choosing index 1 only marks the event handled and
            // does not revert the selection.
            if (initializeMainWindow)
            {
                // 起動後
                if (MainTabCntrol.SelectedIndex == 1 && MeasurementSystem.Trigger == MeasureType)
                {
                    // 外部トリガ時は設定画面を開かない
                    e.Handled = true;
                }
                else if ((MainTabCntrol.SelectedIndex == 1 &&
                         true == measurementButtonOn) ||
                         (MeasurementSystem.Trigger == MeasureType && true == connectOk))
                {
                    // 設定タブに切り替わった場合には、ここに収めるようにすることで
                    // 画面のレスポンスが遅くなるのを防ぐ
                    this.ChangeDisplayTab(false);
                }
            }
        }

        //--------------------------------------------------
        //3.47.	DisplaySplashMessage
        //--------------------------------------------------
        private void DisplaySplashMessage(string mes)
        {
            App app = App.Current as App;
            // Messages are forwarded only while a splash screen exists. When the message equals
            // MessageInitialize, the warning texts are also read back from the splash into MsgWrng
            // and MsgWrngAll.
            if (null != app.Splash)
            {
                app.Splash.DisplayMessage = mes;
                if(viewmodel.MessageInitialize == mes)
                {
                    MsgWrng = app.Splash.GetSplashMegWrngText();
                    MsgWrngAll = app.Splash.GetEachCountrySplashMegWrngText();
                }
            }
        }

        /// <summary>
        /// Sets the splash warning for the given language and refreshes MsgWrng only; MsgWrngAll
        /// keeps its earlier text.
        /// </summary>
        private void DisplaySplashWarning(int lang)
        {
            App app = App.Current as App;
            if(null != app.Splash)
            {
                app.Splash.SetSplashWrngMeg(lang);
                MsgWrng = app.Splash.GetSplashMegWrngText();
            }
        }

        //正常切断メソッド
        public void CutoffBody()
        {
            // displayCutofBody blocks re-entry while this body runs, for example a call arriving
            // while the modal MessageBox below pumps messages. cutoffMesssage blocks any call
            // after a completed one.
            if (false == displayCutofBody && false == cutoffMesssage)
            {
                displayCutofBody = true;
                //--
                //カーソルを元に戻す
                ClearCursole();

                //-----------------------------------------------------------
                //切断
                Dradevio.ReturnMessage ret = peaksApi.DisConnect();

                //切断しても情報表示を初期化
                tbConnectInstrument.Content = "-------";
                tbInstrumentSerialNumber.Content = "-------";
                tbInstrumentFirmVersion.Content = "-------";

                // 測定条件
                MeasureCond.IsEnabledProcessingButton(false);

                // ターゲット値情報
                TargetSetting.IsEnabledProcessingButton(false);

                // ユーザー校正
                UserCalibration.IsEnabledProcessingButton(false);

                //右クリックメニュー
                RightClickMenuEnable(true);

                //積分時間
                TimerInitialize();

                //接続フラグ
                connectOk = false;

                //-----------------------------------------------------------
                //正規マシーンはMIでコントロールするので
                OldSaveDataCnt = 0;

                // connectOk is already false here, so the setting-tab check in
                // SetControlWhenCutting depends only on the selected index.
                SetControlWhenCutting();

                StringBuilder outStr = new StringBuilder();
                outStr.Append(viewmodel.DisConnectMes1);
                outStr.Append(Environment.NewLine);
                outStr.Append(viewmodel.DisConnectMes2);
                // MessageBox.Show with an owner is modal, so the button reset and the reconnection
                // watch below start only after the user closes the warning.
                MessageBox.Show(this, outStr.ToString(), "Connect Error", MessageBoxButton.OK, MessageBoxImage.Warning);

                // 非計測中に切断した場合に測定開始。を表示する
                viewmodel.MeasBtn = Selretec.Translation.TranslationManager.Instance.Translate("MeasBtn").ToString();
                // These grey colours are the same ones SetMeasurementButtonDisable applies.
                SetMeasurementButtonStyle("#FF4B4B4B",
                                          "#FF4B4B4B",
                                          "#FFFFFFFF",
                                          Color.FromRgb(75, 75, 75));

                if (MeasurementSystem.Trigger != MeasureType)
                {
                    // 設定可能
                    SettingTab.IsEnabled = true;
                }
                // The re-entry flag is cleared only after the dialog and button reset, and
                // cutoffMesssage is set in the same step, so further calls stay blocked until a
                // reconnection clears it.
                displayCutofBody = false;
                cutoffMesssage = true;      // 切断メッセージフラグ設定

                // Watches for the instrument again, as at start, while the reconnection dialog is
                // open; ConnectDisplay closes it on a reconnection or on its return button.
                connectTaskObj = new ConnectionWatchTask(this, peaksApi);
                // The handler is attached before InitializeTask starts the task, so events raised
                // once it runs reach ConnectDisplay.
                connectTaskObj.ConnectDisplayEvent += new ConnectDiplayEventHandler(ConnectDisplay);
                connectTaskObj.InitializeTask();
                Reconnection();
            }
        }

        /// <summary>
        /// Applies the same grey style that CutoffBody sets after a disconnect.
        /// </summary>
        private void SetMeasurementButtonDisable()
        {
            SetMeasurementButtonStyle("#FF4B4B4B",
                                      "#FF4B4B4B",
                                      "#FFFFFFFF",
                                      Color.FromRgb(75, 75, 75));
        }

        #region コントロールを有効化・無効化するメソッド

        //--------------------------------------------------
        // 3.2.	SetControlEnable
        //--------------------------------------------------
        /// <summary>
        /// コントロールのEnableを有効にする
        /// </summary>
        /// <param name="controls">変更するコントロールの配列</param>
        public void SetControlEnable(params object[] controls)
        {
            // コントロールのタイプ毎にセットする
            foreach (object control in controls)
            {
                // Each entry goes to EnableControl, which matches exact types only, so an entry of
                // any other type is skipped without an error.
                this.EnableControl(control, true);
            }
        }

        //--------------------------------------------------
        // 3.3.	SetControlDisable
        //--------------------------------------------------
        /// <summary>
        /// コントロールのEnableを無効にする
        /// </summary>
        /// <param name="controls">変更するコントロールの配列</param>
        public void SetControlDisable(params object[] controls)
        {
            // コントロールのタイプ毎にセットする
            foreach (object control in controls)
            {
                this.EnableControl(control, false);
            }
        }

        //--------------------------------------------------
        // 3.14.	ClearCursole
        //--------------------------------------------------
        /// <summary>
        /// カーソルを元に戻す
        /// </summary>
        public void ClearCursole()
        {
            // Setting OverrideCursor to null returns every element to its own cursor, and
            // backupCursor is kept equal to the current override.
            System.Windows.Input.Mouse.OverrideCursor = null;
            backupCursor = System.Windows.Input.Mouse.OverrideCursor;
        }

        //--------------------------------------------------
        // 3.27.	SetCursole
        //--------------------------------------------------
        /// <summary>
        /// カーソルをローディング中に変身
        /// </summary>
        public void SetCursole()
        {
            // Cursors.Wait overrides the cursor across the whole application until ClearCursole
            // sets it back to null.
            System.Windows.Input.Mouse.OverrideCursor = Cursors.Wait;
            backupCursor = System.Windows.Input.Mouse.OverrideCursor;
        }


        //--------------------------------------------------
        // 3.12.	ChangeDisplay
        //--------------------------------------------------
        /// <summary>
        /// 表示色空間の切り替え
        /// </summary>
        public void ChangeDisplay()
        {
            //----------------------------------------------------------
            // Trigger受信停止
            TriggerModeOff();

            //----------------------------------------------------------
            // 表示色空間だけ送信
            Dradevio.ReturnMessage ret = new Dradevio.ReturnMessage();

            // Trigger reception is stopped before the command and restarted after it whatever the
            // result. Only Cs-type products send the colour mode; for other products ret stays a
            // newly constructed ReturnMessage, and which branch below runs then depends on that
            // object's default errorCode.
            if (IsProductTypeCs())
            {
                ret = peaksApi.SetColorMode(this.infoData.ColorMode);
            }

            // An errorCode equal to loadStep sends this call through the disconnect path in
            // CutoffBody instead of the display update.
            if (loadStep == ret.errorCode)
            {
                CutoffBody();
            }
            else if (Dradevio.ErrorDefine.KmSuccess == ret.errorCode)
            {
                //----------------------------------------------------------
                // 送信できたら、ロードしたデータを元にバージョン情報表示
                ChangeDisplayValue();
            }
            else
            {
                // エラー処理
                MainInstance.IsError(this, ret.errorCode);
            }
    
            //----------------------------------------------------------
            // Trigger受信開始
            TriggerModeOn();
        }

        /// <summary>
        /// Returns the byte stored by SelectedDisplayValueTab, cast back to DispType.
        /// </summary>
        public Dradevio.DispType GetMonitorDisplayType()
        {
            return (Dradevio.DispType)monitordata.DisplayMode;
        }


        //--------------------------------------------------
        // 3.15.	TriggerModeOff
        //--------------------------------------------------
        /// <summary>
        /// 外部トリガ動作をコールバック発生させない
        /// 色空間の応答を返すようにする
        /// </summary>
        private void TriggerModeOff()
        {
            // トリガが動作中なら
            if (null != triggerTask)
            {
                // キャンセル
                CancelTriggerTask();
            }
        }

        //--------------------------------------------------
        // 3.16.	TriggerModeOn
        //--------------------------------------------------
        private int TriggerModeOn()
        {
            // The trigger-on command is sent only in external trigger mode, with no trigger task
            // running and the instrument connected. In any other case the method sets triggerOff
            // and returns 0 without contacting the instrument.
            int err = 0;
            //トリガ受信開始
            if (MeasurementSystem.Trigger == MeasureType && null == triggerTask && true == connectOk)
            {
                Dradevio.ReturnMessage ret = peaksApi.SetTriggerOnOff(Dradevio.TriggerStatus.On);
                // On a failed command triggerOff keeps its previous value, and the instrument's
                // error code is returned to the caller.
                if (Dradevio.ErrorDefine.KmSuccess == ret.errorCode)
                {
                    triggerOff = false;
                }
                err = ret.errorCode;
            }
            else
            {
                triggerOff = true;
            }
            return err;
        }

        //--------------------------------------------------
        //3.25.	EnableControl
        //--------------------------------------------------
        /// <summary>
        /// 個々のコントロールのバウンドを切り替える
        /// </summary>
        /// <param name="control"></param>
        /// <param name="flg"></param>
        private void EnableControl(object control, bool flg)
        {
            // 数値入力
            if (control.GetType().Equals(typeof(TextBox)))
            {
                (control as TextBox).IsEnabled = flg;
            }
            else if (control.GetType().Equals(typeof(DevExpress.Xpf.Editors.SpinEdit)))
            {
                (control as DevExpress.Xpf.Editors.SpinEdit).IsEnabled = flg;
            }
            // テキストブロック
            else if (control.GetType().Equals(typeof(TextBlock)))
            {
                (control as TextBlock).IsEnabled = flg;
            }
            // コンボ
            else if (control.GetType().Equals(typeof(ComboBox)))
            {
                (control as ComboBox).IsEnabled = flg;
            }
            // チェックボタン
            else if (control.GetType().Equals(typeof(RadioButton)))
            {
                (control as RadioButton).IsEnabled = flg;
            }
            // 押しボタン
            else if (control.GetType().Equals(typeof(Button)))
            {
                (control as Button).IsEnabled = flg;
            }
            // ポップアップメニュー
            else if (control.GetType().Equals(typeof(ContextMenu)))
            {
                // A ContextMenu is shown or collapsed rather than enabled or disabled. Matching
                // uses exact runtime types, so a subclass of any listed control falls into the
                // final else and is left unchanged.
                if (flg)
                {
                    (control as ContextMenu).Visibility = System.Windows.Visibility.Visible;
                }
                else
                {
                    (control as ContextMenu).Visibility = System.Windows.Visibility.Collapsed;
                }
            }
            else if (control.GetType().Equals(typeof(TabControl)))
            {
                (control as TabControl).IsEnabled = flg;
            }
            else
            {
                // 対象外のコントロールは何もしない
            }
        }

        //--------------------------------------------------
        // 3.53.	SetMeasurementButtonStyle
        // SetMeasurementButtonStyle手続き、SetMeasurementButtonStyle_Errorをまとめる。
        //--------------------------------------------------
        private void SetMeasurementButtonStyle(String iconColor, String borderColor, String btnColor, Color color)
        {
            // The three strings are set on viewmodel properties. Only the Color argument is
            // applied directly, as a new brush on the Measurement control's foreground.
            viewmodel.MeasureIconColor = iconColor;
            viewmodel.MeasureBorderColor = borderColor;
            viewmodel.MesBtnColor = btnColor;
            this.Measurement.Foreground = new SolidColorBrush(color);
        }

        //--------------------------------------------------
        //3.61.	SetTriggerOnOff
        //--------------------------------------------------
        private void SetTriggerOnOff(Dradevio.TriggerStatus status)
        {
            Dradevio.ReturnMessage ret = peaksApi.SetTriggerOnOff(status);
            // triggerOff changes only when the instrument accepts the command. On a failure the
            // flag keeps its previous value and the error is not passed back.
            if (Dradevio.ErrorDefine.KmSuccess == ret.errorCode)
            {
                if (Dradevio.TriggerStatus.Off == status)
                {
                    triggerOff = true;
                }
                else
                {
                    triggerOff = false;
                }
            }
        }


        //--------------------------------------------------
        // 3.156.	StopOneshotTask
        //--------------------------------------------------
        /// <summary>
        /// 受信タスクの停止
        /// </summary>
        private void StopOneshotTask()
        {
            // 前に回していたら
            try
            {
                // Cancel signals the token and Wait blocks until the task ends. Wait throws
                // AggregateException when the task ends cancelled or faulted, and that exception
                // is swallowed here so stopping does not fail the caller.
                if (null != oneshotTask)
                {
                    oneshotTokenSource.Cancel();
                    // oneshotTask keeps its reference after stopping, whereas continiousTask and
                    // intervalTask are set to null.
                    oneshotTask.Wait();
                }
            }
            catch (AggregateException)
            {
                // 停止時の例外は無視する
            }
        }

        //--------------------------------------------------
        // 3.191.StopContiniousTask
        //--------------------------------------------------
        private void StopContiniousTask()
        {
            // 前に回していたら
            try
            {
                if (null != continiousTask)
                {
                    // continiousStop is raised before the token is cancelled, so the task has a
                    // flag as well as the token to end on.
                    continiousStop = true;
                    continiousTokenSource.Cancel();
                    continiousTask.Wait();

                    // If Wait throws, this reset is skipped and continiousTask still refers to the
                    // finished task.
                    continiousTask = null; // Reset
                }
            }
            catch (AggregateException)
            {
                // 停止時の例外は無視する
            }
        }

        /// <summary>
        /// Follows the same pattern as StopContiniousTask, but it also requires intervalTokenSource
        /// to be set and has no stop flag.
        /// </summary>
        private void StopIntervalTask()
        {
            // 前に回していたら
            try
            {
                if (null != intervalTask && null != intervalTokenSource)
                {
                    intervalTokenSource.Cancel();
                    intervalTask.Wait();

                    intervalTask = null; // Reset
                }
            }
            catch (AggregateException)
            {
                // 停止時の例外は無視する
            }
        }

        #endregion

        #region ウィンドウの変更

        // Main終了のための処理
        private void Window_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // While toggleMode is set, any attempt to close the window is cancelled.
            if (toggleMode)
            {
                e.Cancel = true;
                return;
            }

            // 接続中なら切断のためのイベントを呼んでおく
            if (null != connectTaskObj)
            {
                // The connection watch task is cancelled before the data prompt, so it stays
                // cancelled even if the user then aborts the close.
                connectTaskObj.CancelTask();
            }

            // MeasDataShowにデータが残っている場合、メッセージを表示する
            if (0 < this.DataGrid.VisibleRowCount)
            {
                MessageBoxResult meg = MessageBoxResult.OK;

                String MessageText = Selretec.Translation.TranslationManager.Instance.Translate("ErrorEndApplication").ToString();
                MessageBoxButton box = MessageBoxButton.OKCancel;
                MessageBoxImage icon = MessageBoxImage.Asterisk;

                meg = MessageBox.Show(MessageText, "CS-S20", box, icon);


                // Any answer other than OK, including dismissing the box, cancels the close and
                // skips EndApplication.
                if (meg != MessageBoxResult.OK)
                {
                    e.Cancel = true;
                    return;
                }
            }

            //カーソルを砂時計にしておく
            SetCursole();
            // endApplication is raised before EndApplication runs, and the wait cursor stays on
            // until EndApplication returns.
            endApplication = true;
            //--
            EndApplication();

            ClearCursole();
        }


        //--------------------------------------------------
        //3.104.	SetControlWhenCutting
        //--------------------------------------------------
        private void SetControlWhenCutting()
        {
            // ラジオボタン無効化
            IsEnabledRadioButton(false);

            // スピンエディット無効化
            IsEnabledSpinButton(false);

            // コンボボックス無効化
            SettingComboBoxEnable(false);

            // ユーザー設定ボタン無効化
            this.SetButtonEffectiveInvalidity(false);  // フラグ設定

            //--
            // XLV初期化
            ControlSettingEvent?.Invoke(this, false);  // BackendNotify

            // メインタブを光度計測にする
            MainTabCntrol.SelectedIndex = 0;

            // 設定画面を光度計測条件にする
            if ((4 != SettingTabControls.SelectedIndex) &&
                (1 != SettingTabControls.SelectedIndex) &&
                (false == connectOk))
            {
                // The settings page switches to DISPCOND only when its selected index is neither 4
                // nor 1 and no connection is open.
                ChangeActiveMinorTab(MainWindow.ActiveTab.DISPCOND);
            }

            // 光度の表示単位を初期化
            this.ChangeDisplayTab(false);

            // ChangeDisplayTab and DeleteMarker run last, after the main tab and settings page
            // have been reset.
            DeleteMarker();
        }

        #endregion


    }

}
