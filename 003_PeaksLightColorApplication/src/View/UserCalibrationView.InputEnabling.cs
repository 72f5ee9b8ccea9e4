/*
 * Backs the user calibration screen: it turns stored calibration measurements into three display
 * values per color mode, fills the red, green and blue before/after text boxes, and labels their
 * columns from the color-space combo. It checks each before/after input row and colors the boxes
 * that fail, and it enables text box groups and measure buttons for the chosen calibration type.
 * Radio button handlers switch that type unless MainWindow.MainInstance.IsProcess() is set, in
 * which case they put the earlier choice back. Most steps read or change shared state through
 * MainWindow.MainInstance and the caliblationType field. The rest are focus and key handlers for
 * the ID and after-value boxes.
 */
using Peaks_LightColorApplication.Model;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Threading;
using Peaks_LightColorApplication.Properties;
using Peaks_LightColorApplication.ViewModel;

namespace Peaks_LightColorApplication.View
{
    /// <summary>
    /// UserCalibrationView.xaml の相互作用ロジック
    /// </summary>
    public partial class UserCalibrationView : UserControl
    {
        /// <summary>
        /// 校正データ取得
        /// </summary>
        /// <param name="before">校正前データ:true, 校正後データ:false</param>
        /// <param name="ch">チャンネル</param>
        /// <param name="mode">カラーモード</param>
        /// <param name="index">校正データインデックス</param>
        /// <param name="x">x</param>
        /// <param name="y">y</param>
        /// <param name="z">z</param>
        private bool GetCalibrationInfoData(bool before, int ch, Dradevio.ColorMode mode, int index, out double x, out double y, out double z)
        {
            // Placeholder record; it is replaced below only when index is within the measured
            // list.
            Dradevio.MeasurementData dat = new Dradevio.MeasurementData();
            // Fetched again on every call and indexed by channel, so ch must be a valid channel
            // index for the array.
            Peaks_LightColorApplication.Model.CalibrationArray calibrationDataArray = MainWindow.MainInstance.GetCalibrationData();
 
            // The out values default to zero, so a false return leaves the caller with 0.0 for all
            // three.
            x = 0.0d;
            y = 0.0d;
            z = 0.0d;
            bool result = false;
                Dradevio.ColorMode setMode = 0;
                // Only the upper bound is checked here; an index at or past the measured list's
                // Count returns false with zeros. The same index is then used for the corrected
                // list.
                if (index < calibrationDataArray[ch].MeasurementDataList.Count)
                {
                    // before selects the measured (pre-calibration) list; otherwise the corrected
                    // list at the same index is read.
                    if (before)
                    {
                        dat = calibrationDataArray[ch].MeasurementDataList[index];
                        setMode = dat.ColorModeId;
                    }
                    else
                    {
                        dat = calibrationDataArray[ch].CorrectDataList[index];
                        setMode = dat.ColorModeId;
                    }

                    // A record with no ColorSpaceValue dictionary also yields false and zeros.
                    if(dat.ColorSpaceValue != null)
                    {
                        // The switch uses the color mode stored in the record, not the mode
                        // argument. For example, an Lvxy record gives x = Lv, y = the "x" entry
                        // and z = the "y" entry. An Lv record fills only x and leaves y and z at
                        // 0.
                        switch (setMode)
                        {
                            case Dradevio.ColorMode.Lv:
                                x = dat.ColorSpaceValue["Lv"];
                                break;
                            case Dradevio.ColorMode.Lvxy:
                                x = dat.ColorSpaceValue["Lv"];
                                y = dat.ColorSpaceValue["x"];
                                z = dat.ColorSpaceValue["y"];
                                break;
                            case Dradevio.ColorMode.Lvudvd:
                                x = dat.ColorSpaceValue["Lv"];
                                y = dat.ColorSpaceValue["ud"];
                                z = dat.ColorSpaceValue["vd"];
                                break;
                            case Dradevio.ColorMode.LvTcpDuv:
                                x = dat.ColorSpaceValue["Lv"];
                                y = dat.ColorSpaceValue["Tcp"];
                                z = dat.ColorSpaceValue["Duv"];
                                break;
                            case Dradevio.ColorMode.XYZ:
                                x = dat.ColorSpaceValue["X"];
                                y = dat.ColorSpaceValue["Y"];
                                z = dat.ColorSpaceValue["Z"];
                                break;
                            case Dradevio.ColorMode.LvDwPe:
                                x = dat.ColorSpaceValue["Lv"];
                                y = dat.ColorSpaceValue["Dw"];
                                z = dat.ColorSpaceValue["Pe"];
                                break;
                        }

                        // Set whenever the dictionary exists, even if the record's mode matches no
                        // case above; in that case all three values stay 0 and true is still
                        // returned.
                        result = true;
                    }
                }

            return result;
        }


        /// <summary>
        /// GetColorSpaceValue returns two three-element arrays for the red row: index 0 goes to the
        /// Lv box and indexes 1 and 2 to the two other columns. On false, the boxes keep their
        /// current text.
        /// </summary>
        private void SetRedValueData(int ch)
        {
            double[] before, after;
            bool ret = false;

            ret = GetColorSpaceValue(ch, CorrectionType.Red, out before, out after);
            if (ret)
            {
                // double.ToString() with no format uses the current culture and shortest
                // round-trip form, so the text may contain a culture-specific decimal separator.
                redLv.Text = before[0].ToString();
                redX.Text = before[1].ToString();
                redY.Text = before[2].ToString();
                redLvaft.Text = after[0].ToString();
                redXaft.Text = after[1].ToString();
                redYaft.Text = after[2].ToString();
            }
        }

        /// <summary>
        /// Same as the red row, using CorrectionType.Green and the green before/after boxes.
        /// </summary>
        private void SetGreenValueData(int ch)
        {
            double[] before, after;
            bool ret = false;

            ret = GetColorSpaceValue(ch, CorrectionType.Green, out before, out after);
            if (ret)
            {
                greenLv.Text = before[0].ToString();
                greenX.Text = before[1].ToString();
                greenY.Text = before[2].ToString();
                greenLvaft.Text = after[0].ToString();
                greenXaft.Text = after[1].ToString();
                greenYaft.Text = after[2].ToString();
            }
        }

        /// <summary>
        /// Same as the red row, using CorrectionType.Blue and the blue before/after boxes.
        /// </summary>
        private void SetBlueValueData(int ch)
        {
            double[] before, after;
            bool ret = false;

            ret = GetColorSpaceValue(ch, CorrectionType.Blue, out before, out after);
            if (ret)
            {
                blueLv.Text = before[0].ToString();
                blueX.Text = before[1].ToString();
                blueY.Text = before[2].ToString();
                blueLvaft.Text = after[0].ToString();
                blueXaft.Text = after[1].ToString();
                blueYaft.Text = after[2].ToString();
            }
        }
        
        /// <summary>
        /// カラーモード取得
        /// </summary>
        /// <returns>カラーモード</returns>
        private Dradevio.ColorMode GetColorSpaceNumber()
        {
            // Value 0 of the enum is returned if anything below throws.
            Dradevio.ColorMode mode = 0;
            try
            {
                // These locals are built but do not affect the result; only the product type and
                // the combo index decide the mode.
                ComboColorSystemData colorData = new ComboColorSystemData();
                ItemsComboColorSystem dataList = colorData.ItemsData;
                string productName = MainWindow.MainInstance.GetProductName();
                int selectedIndex = cboDispColor.SelectedIndex;
                if(MainWindow.MainInstance.IsProductTypeCs())
                {
                    // The combo index is cast straight to the enum, so the combo's item order must
                    // follow the enum's numeric order; for example, index 2 becomes the ColorMode
                    // whose value is 2.
                    mode = (Dradevio.ColorMode)selectedIndex;
                }
                else
                {
                    // Other product types always use Lv, whatever the combo shows.
                    mode = Dradevio.ColorMode.Lv;
                }
            }
            catch (Exception)
            {
            }

            // Any exception above is swallowed, so callers cannot tell a failure from a real mode
            // of value 0.
            return mode;
        }


        /// <summary>
        /// Lv単位切り替え
        /// </summary>
        public void SetLabelLvContent()
        {
            // When the combo index is 3, the Lv labels are left as they are.
            if (cboDispColor.SelectedIndex != 3)
            {
                // The luminance unit comes from the main window's info data; cd/m² is written the
                // same way in every language.
                if (MainWindow.MainInstance.GetInfoData().Unit == Dradevio.LuminanceUnit.cdm2)
                {
                    lblLvforCalib.Content = "Lv[cd/m²]";
                    lblLvaft.Content = "Lv[cd/m²]";
                }
                else
                {
                    // For any unit other than cd/m², a DispLanguage of 1 shows a dashed
                    // placeholder unit and every other language shows fL. Both before and after
                    // labels always get the same text.
                    if (MainWindow.MainInstance.DispLanguage == 1)
                    {
                        lblLvforCalib.Content = "Lv[----]";
                        lblLvaft.Content = "Lv[----]";
                    }
                    else
                    {
                        lblLvforCalib.Content = "Lv[fL]";
                        lblLvaft.Content = "Lv[fL]";
                    }
                }
            }
        }

        /// <summary>
        /// 表示色SelectionChanged
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void DispColorCombo_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Every exception in this handler is caught and dropped, so a failure leaves the
            // screen as it was when the failure happened.
            try
            {
                // Without a device connection a selection change does nothing at all, not even
                // relabelling.
                if (!MainWindow.MainInstance.IsConnectOk())
                {
                    return;
                }

                // A selected item that is not a ComboValue<string> makes this cast throw; that
                // exception is swallowed by the catch below.
                ComboValue<string> item = (ComboValue<string>)(cboDispColor.SelectedItem);
                if (item != null)
                {
                    string color = item.ComboData;
                    if (color != null)
                    {
                        List<string> wordList = new List<string>();
                        ScreenLib lib = new ScreenLib();
                        // SplitWord fills wordList from the combo text; the rest of the handler
                        // expects the parts for the Lv column and the two other columns.
                        lib.SplitWord(color, ref wordList);
                        // Exactly three words and a selected channel are both required; otherwise
                        // the else branch resets the combo and labels.
                        if (wordList.Count == 3 && cboCalibCh.SelectedIndex != -1)
                        {
                            ChangeColorModeLabel(wordList);
                        
                            // ch and mode are worked out here, but the steps that follow do not
                            // read them.
                            int ch = GetSelectedCh();
                            Dradevio.ColorMode mode = GetColorSpaceNumber();

                            // Clears the value boxes for the current calibration type and the edit
                            // markers, since values entered under the old color space no longer
                            // match the new labels.
                            ClearTextBox(caliblationType);
                            ClearTextBoxMarker();

                            // The color-space label is colored as edited and registered with the
                            // main window as an edit point of this control.
                            lblColorSpace.Foreground = MainWindow.MainInstance.GetEditColor();
                            MainWindow.MainInstance.MarkingEditPoint(Name, lblColorSpace.Content.ToString(), true);

                            // Button states are refreshed after the boxes are cleared so that they
                            // reflect the empty inputs.
                            SettingButtonStatus();
                        }
                        else
                        {
                            // Setting SelectedIndex to a different value makes WPF raise this
                            // handler again for index 0. The labels are then reset to Lv with
                            // plain x and y for both before and after.
                            cboDispColor.SelectedIndex = 0;
                            SetLabelLvContent();
                            lblXforCalib.Content = "x";
                            lblYforCalib.Content = "y";
                            
                            lblXaft.Content = "x";
                            lblYaft.Content = "y";
                        }
                    }                    
                }
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// データ書式チェンジ
        /// </summary>
        private void ChangeDataFormat()
        {
            // Rgbw matches both conditions, so it shows white and all three color rows;
            // SinglePoint shows only white and Rgb only the colors. Any other type shows nothing.
            if(caliblationType == CaliblationType.SinglePoint ||
                caliblationType == CaliblationType.Rgbw)
            {
                DisplayWhiteValue();
            }

            if(caliblationType == CaliblationType.Rgb ||
                caliblationType == CaliblationType.Rgbw)
            { 
                DisplayRedValue();
                DisplayGreenValue();
                DisplayBlueValue();
            }
        }

        /// <summary>
        /// カラーモードのラベルを変更する
        /// </summary>
        /// <remarks>
        /// 項目数が3の前提とする
        /// </remarks>
        private void ChangeColorModeLabel(List<string> wordList)
        {
            // Repeats the caller's count check, so a list of any other length leaves every label
            // unchanged.
            if (wordList.Count == 3)
            {
                //bef
                if (wordList[0] == "Lv")
                {
                    SetLabelLvContent();
                }
                else
                {
                    // Any other first word is shown as is, without a unit.
                    lblLvforCalib.Content = wordList[0];
                    lblLvaft.Content = wordList[0];
                }

                // On LS product types the x/y labels are blanked and the method returns, so the
                // unit suffixes below are never applied.
                if(MainWindow.MainInstance.IsProductTypeLs())
                {
                    //lsの場合XYZは非表示なので空にする
                    lblXforCalib.Content = string.Empty;
                    lblYforCalib.Content = string.Empty;

                    lblXaft.Content = string.Empty;
                    lblYaft.Content = string.Empty;
                    return;
                }

                // Only Tcp, λd and Pe get unit suffixes ([K], [nm] and [%]). For example, "Lv Tcp
                // Duv" gives "Tcp[K]" and "Duv" next to the Lv label.
                if (wordList[1] == "Tcp")
                {
                    lblXforCalib.Content = wordList[1] + "[K]";
                    lblXaft.Content = wordList[1] + "[K]";
                }
                else if (wordList[1] == "λd")
                {
                    lblXforCalib.Content = wordList[1] + "[nm]";
                    lblXaft.Content = wordList[1] + "[nm]";
                }
                else
                {
                    lblXforCalib.Content = wordList[1];
                    lblXaft.Content = wordList[1];
                }

                if (wordList[2] == "Pe")
                {
                    lblYforCalib.Content = wordList[2] + "[%]";
                    lblYaft.Content = wordList[2] + "[%]";
                }
                else
                { 
                    lblYforCalib.Content = wordList[2];
                    lblYaft.Content = wordList[2];
                }
            }
        }

        /// <summary>
        /// Returns true when the selected row (before or after) has an error and recolors its
        /// boxes. error starts as true and only certain branches clear it, so an unknown correction
        /// type or a read-only Lv box returns true with no recoloring.
        /// </summary>
        private bool SetErrorColorToInputValueTextBox(CorrectionType coltype, bool check_bef)
        {
            bool error = true;
            // errorIndex is a bit mask from the check (1 = Lv, 2 = x, 4 = y); valueStatus holds
            // one judgement per box in the same Lv, x, y order.
            int errorIndex = 0;
            ValueJudge[] valueStatus = new ValueJudge[3] { ValueJudge.Normal, ValueJudge.Normal, ValueJudge.Normal };
            int chIndex = 0;

            // Each list is ordered white, red, green, blue, so chIndex 0 to 3 below selects the
            // same color in every list.
            List<TextBox> lv_list = new List<TextBox>()
            {whiteLv, redLv, greenLv, blueLv };
            List<TextBox> x_list = new List<TextBox>()
            {whiteX, redX, greenX, blueX };
            List<TextBox> y_list = new List<TextBox>()
            {whiteY, redY, greenY, blueY };

            // The same four rows for the after-calibration boxes.
            List<TextBox> lv_list2 = new List<TextBox>()
            {whiteLvaft, redLvaft, greenLvaft, blueLvaft };
            List<TextBox> x_list2 = new List<TextBox>()
            {whiteXaft, redXaft, greenXaft, blueXaft };
            List<TextBox> y_list2 = new List<TextBox>()
            {whiteYaft, redYaft, greenYaft, blueYaft };


            // Maps the correction type to the list position; any other type returns at once with
            // error still true.
            switch (coltype)
            {
                case CorrectionType.White:
                    chIndex = 0;
                    break;
                case CorrectionType.Red:
                    chIndex = 1;
                    break;
                case CorrectionType.Green:
                    chIndex= 2;
                    break;
                case CorrectionType.Blue:
                    chIndex = 3;
                    break;
                default: return error;
            }

            List<TextBox> trgt_lv = new List<TextBox>();
            List<TextBox> trgt_x = new List<TextBox>();
            List<TextBox> trgt_y = new List<TextBox>();

            // check_bef selects which set of boxes, before or after, is validated and recolored.
            if (check_bef)
            {
                trgt_lv = lv_list;
                trgt_x = x_list;
                trgt_y = y_list;
            }
            else
            {
                trgt_lv = lv_list2;
                trgt_x = x_list2;
                trgt_y = y_list2;
            }

            InputValueErrorClass ivError;
            // A row whose boxes are empty counts as NoError, so blank rows are shown in the
            // enabled color and do not block anything.
            if (IsMeasurementTextBoxEmpty(coltype, check_bef))
            {
                ivError = InputValueErrorClass.NoError;
            }
            else
            {
                // The color mode passed to the check is the raw combo index cast to the enum, the
                // same mapping GetColorSpaceNumber uses for CS types.
                ivError = MainWindow.MainInstance.TargetSetting.
                    ErrorCheck_MeasuredInputValue(trgt_lv[chIndex].Text, trgt_x[chIndex].Text, 
                                                trgt_y[chIndex].Text, 
                                                (Dradevio.ColorMode)cboDispColor.SelectedIndex, 
                                                out errorIndex, out valueStatus);
            }

            // Read-only Lv boxes are skipped entirely, so their colors stay as they are and error
            // stays true.
            if (!trgt_lv[chIndex].IsReadOnly)
            {
                // For product names containing "LS" only the Lv box is colored. Only LvError and
                // ExceptionError count as errors; every other result, including color or range
                // results, clears error.
                if (MainWindow.MainInstance.GetProductName().Contains("LS"))
                {
                    switch (ivError)
                    {
                        case InputValueErrorClass.LvError:
                        case InputValueErrorClass.ExceptionError:
                            trgt_lv[chIndex].Background = MainWindow.MainInstance.GetErrorColor();

                            break;
                        case InputValueErrorClass.NoError:
                        default:
                            trgt_lv[chIndex].Background = MainWindow.MainInstance.GetEnableColor();
                            error = false;

                            break;
                    }
                }
                else
                {
                    switch (ivError)
                    {
                        // An Lv error marks all three boxes of the row.
                        case InputValueErrorClass.LvError:
                            trgt_lv[chIndex].Background = MainWindow.MainInstance.GetErrorColor();
                            trgt_x[chIndex].Background = MainWindow.MainInstance.GetErrorColor();
                            trgt_y[chIndex].Background = MainWindow.MainInstance.GetErrorColor();

                            break;
                        // A color error colors the boxes only on the before row and is not
                        // reported as an error; on the after row the colors are left as they were.
                        case InputValueErrorClass.ColorError:
                            if (check_bef)
                            {
                                trgt_lv[chIndex].Background = MainWindow.MainInstance.GetEnableColor();
                                trgt_x[chIndex].Background = MainWindow.MainInstance.GetErrorColor();
                                trgt_y[chIndex].Background = MainWindow.MainInstance.GetErrorColor();
                            }
                            
                            error = false;

                            break;
                        // Out-of-range display marks each box whose status is not Normal. The
                        // row is still reported as an error.
                        case InputValueErrorClass.OverUnderDisplay:
                            if (valueStatus[0] != ValueJudge.Normal)
                            {
                                trgt_lv[chIndex].Background = MainWindow.MainInstance.GetErrorColor();
                            }
                            else
                            {
                                trgt_lv[chIndex].Background = MainWindow.MainInstance.GetEnableColor();
                            }

                            if (valueStatus[1] != ValueJudge.Normal)
                            {
                                trgt_x[chIndex].Background = MainWindow.MainInstance.GetErrorColor();
                            }
                            else
                            {
                                trgt_x[chIndex].Background = MainWindow.MainInstance.GetEnableColor();
                            }

                            if (valueStatus[2] != ValueJudge.Normal)
                            {
                                trgt_y[chIndex].Background = MainWindow.MainInstance.GetErrorColor();
                            }
                            else
                            {
                                trgt_y[chIndex].Background = MainWindow.MainInstance.GetEnableColor();
                            }

                            break;
                        case InputValueErrorClass.XYZError:
                            // The bits in errorIndex decide the color of each box on its own. For
                            // example, errorIndex 5 (1 + 4) marks Lv and y red and leaves x in the
                            // enabled color. error stays true.
                            if ((errorIndex & 1) == 1)
                            {
                                trgt_lv[chIndex].Background = MainWindow.MainInstance.GetErrorColor();
                            }
                            else
                            {
                                trgt_lv[chIndex].Background = MainWindow.MainInstance.GetEnableColor();
                            }

                            if ((errorIndex & 2) == 2)
                            {
                                trgt_x[chIndex].Background = MainWindow.MainInstance.GetErrorColor();
                            }
                            else
                            {
                                trgt_x[chIndex].Background = MainWindow.MainInstance.GetEnableColor();
                            }

                            if ((errorIndex & 4) == 4)
                            {
                                trgt_y[chIndex].Background = MainWindow.MainInstance.GetErrorColor();
                            }
                            else
                            {
                                trgt_y[chIndex].Background = MainWindow.MainInstance.GetEnableColor();
                            }
                            break;
                        // An exception during the check marks the whole row and keeps error true.
                        case InputValueErrorClass.ExceptionError:
                            trgt_lv[chIndex].Background = MainWindow.MainInstance.GetErrorColor();
                            trgt_x[chIndex].Background = MainWindow.MainInstance.GetErrorColor();
                            trgt_y[chIndex].Background = MainWindow.MainInstance.GetErrorColor();
                            
                            break;
                        // Clears every box in the row to the enabled color; NoError is the main
                        // case here that returns false.
                        case InputValueErrorClass.NoError:
                        default:
                            trgt_lv[chIndex].Background = MainWindow.MainInstance.GetEnableColor();
                            trgt_x[chIndex].Background = MainWindow.MainInstance.GetEnableColor();
                            trgt_y[chIndex].Background = MainWindow.MainInstance.GetEnableColor();
                            
                            error = false;

                            break;
                    }
                }
            }
            return error;
        }

        /// <summary>
        /// 入力値テキストボックスのエラー判定と色付け
        /// </summary>
        /// <param name="only_aft">校正後の入力値のみ判定</param>
        /// <returns>エラーの有無</returns>
        private bool SetErrorColorToAllInputValue(bool only_aft)
        {
            // Rows are picked from the radio buttons' checked state, not from the caliblationType
            // field.
            bool error = false;

            // IsChecked is a nullable bool, so comparing with true treats an unset (null) state as
            // unchecked.
            if (rbtnOnePointCalib.IsChecked == true)
            {
                if (!only_aft)
                {
                    // Uses |= rather than ||, so every row is still validated and recolored after
                    // an earlier row has failed; the result is true if any row failed.
                    error |= SetErrorColorToInputValueTextBox(CorrectionType.White, true);
                }
                error |= SetErrorColorToInputValueTextBox(CorrectionType.White, false);
            }
            else if (rbtnRgb.IsChecked == true)
            {
                // only_aft skips the before rows, leaving their colors as they were.
                if (!only_aft)
                {
                    error |= SetErrorColorToInputValueTextBox(CorrectionType.Red, true);
                    error |= SetErrorColorToInputValueTextBox(CorrectionType.Green, true);
                    error |= SetErrorColorToInputValueTextBox(CorrectionType.Blue, true);
                }
                error |= SetErrorColorToInputValueTextBox(CorrectionType.Red, false);
                error |= SetErrorColorToInputValueTextBox(CorrectionType.Green, false);
                error |= SetErrorColorToInputValueTextBox(CorrectionType.Blue, false);
            }
            else
            {
                // Anything other than one-point or RGB, including no radio button checked, is
                // treated as RGBW and validates all four rows.
                if (!only_aft)
                {
                    error |= SetErrorColorToInputValueTextBox(CorrectionType.White, true);
                    error |= SetErrorColorToInputValueTextBox(CorrectionType.Red, true);
                    error |= SetErrorColorToInputValueTextBox(CorrectionType.Green, true);
                    error |= SetErrorColorToInputValueTextBox(CorrectionType.Blue, true);
                }
                error |= SetErrorColorToInputValueTextBox(CorrectionType.White, false);
                error |= SetErrorColorToInputValueTextBox(CorrectionType.Red, false);
                error |= SetErrorColorToInputValueTextBox(CorrectionType.Green, false);
                error |= SetErrorColorToInputValueTextBox(CorrectionType.Blue, false);
            }
            return error;
        }

        /// <summary>
        /// RGB有効
        /// </summary>
        private void IsRgbEnable()
        {
            // Disables the white boxes and enables red, green and blue, both before and after.
            IsWhiteEnable(false);
            IsRedEnable(true);
            IsGreenEnable(true);
            IsBlueEnable(true);
        }

        /// <summary>
        /// RGBW有効
        /// </summary>
        private void IsRgbwEnable()
        {
            // Enables all four color rows, before and after.
            IsWhiteEnable(true);
            IsRedEnable(true);
            IsGreenEnable(true);
            IsBlueEnable(true);
        }
           
        /// <summary>
        /// WhiteOnly有効
        /// </summary>
        private void IsSinglePointEnable()
        {
            // Only the white row is enabled; the three color rows are disabled.
            IsWhiteEnable(true);
            IsRedEnable(false);
            IsGreenEnable(false);
            IsBlueEnable(false);
        }

        /// <summary>
        /// 全て無効
        /// </summary>
        private void IsAllDisable()
        {
            // Disables every before and after value box.
            IsWhiteEnable(false);
            IsRedEnable(false);
            IsGreenEnable(false);
            IsBlueEnable(false);
        }

        /// <summary>
        /// White有効無効
        /// </summary>
        /// <param name="flg"></param>
        private void IsWhiteEnable(bool flg)
        {
            // Before and after boxes of the white row are always switched together.
            whiteLv.IsEnabled = flg;
            whiteX.IsEnabled = flg;
            whiteY.IsEnabled = flg;

            whiteLvaft.IsEnabled = flg;
            whiteXaft.IsEnabled = flg;
            whiteYaft.IsEnabled = flg;
        }

        /// <summary>
        /// Red有効無効
        /// </summary>
        /// <param name="flg"></param>
        private void IsRedEnable(bool flg)
        {
            // Before and after boxes of the red row are switched together.
            redLv.IsEnabled = flg; 
            redX.IsEnabled = flg;
            redY.IsEnabled = flg;

            redLvaft.IsEnabled = flg;
            redXaft.IsEnabled = flg;
            redYaft.IsEnabled = flg;
        }

        /// <summary>
        /// Green有効無効
        /// </summary>
        /// <param name="flg"></param>
        private void IsGreenEnable(bool flg)
        {
            // Before and after boxes of the green row are switched together.
            greenLv.IsEnabled = flg;
            greenX.IsEnabled = flg;
            greenY.IsEnabled = flg;

            greenLvaft.IsEnabled = flg;
            greenXaft.IsEnabled = flg;
            greenYaft.IsEnabled = flg;
        }

        /// <summary>
        /// Blue有効無効
        /// </summary>
        /// <param name="flg"></param>
        private void IsBlueEnable(bool flg)
        {
            // Before and after boxes of the blue row are switched together.
            blueLv.IsEnabled = flg;
            blueX.IsEnabled = flg;
            blueY.IsEnabled = flg;

            blueLvaft.IsEnabled = flg;
            blueXaft.IsEnabled = flg;
            blueYaft.IsEnabled = flg;
        }

        /// <summary>
        /// WhiteのみのButton有効無効
        /// </summary>
        /// <param name="flg"></param>
        private void IsSingleEnableButton(bool flg)
        {
            // flg only affects the white button and its icon; the first fill below is the enabled
            // color and the grey one the disabled color.
            btnWhite.IsEnabled = flg;
            if (flg)
            {
                
                MeasureIcon1.Fill = new SolidColorBrush(Color.FromRgb(0x50,0xB4,0xC8));
            }
            else
            {
                MeasureIcon1.Fill = new SolidColorBrush(Color.FromRgb(0x88, 0x88, 0x88));
            }
            // The red, green and blue buttons are disabled and their icons greyed, whatever flg
            // is.
            btnRed.IsEnabled = false;
            btnGreen.IsEnabled = false;
            btnBlue.IsEnabled = false;
            
            MeasureIcon2.Fill = new SolidColorBrush(Color.FromRgb(0x88, 0x88, 0x88));
            MeasureIcon3.Fill = new SolidColorBrush(Color.FromRgb(0x88, 0x88, 0x88));
            MeasureIcon4.Fill = new SolidColorBrush(Color.FromRgb(0x88, 0x88, 0x88));


        }

        /// <summary>
        /// RGBのみのButton有効無効
        /// </summary>
        /// <param name="flg"></param>
        private void IsRgbEnableButton(bool flg)
        {
            // The white button and its icon are always disabled here; flg only drives the three
            // color buttons and icons.
            btnWhite.IsEnabled = false;
            MeasureIcon1.Fill = new SolidColorBrush(Color.FromRgb(0x88, 0x88, 0x88));
            btnRed.IsEnabled = flg;
            btnGreen.IsEnabled = flg;
            btnBlue.IsEnabled = flg;
            if (flg == true)
            {
                MeasureIcon2.Fill = new SolidColorBrush(Color.FromRgb(0x50, 0xB4, 0xC8));
                MeasureIcon3.Fill = new SolidColorBrush(Color.FromRgb(0x50, 0xB4, 0xC8));
                MeasureIcon4.Fill = new SolidColorBrush(Color.FromRgb(0x50, 0xB4, 0xC8));
            }
            else
            {
                MeasureIcon2.Fill = new SolidColorBrush(Color.FromRgb(0x88, 0x88, 0x88));
                MeasureIcon3.Fill = new SolidColorBrush(Color.FromRgb(0x88, 0x88, 0x88));
                MeasureIcon4.Fill = new SolidColorBrush(Color.FromRgb(0x88, 0x88, 0x88));
            }
        }

        /// <summary>
        /// RGBWのみのButton有効無効
        /// </summary>
        /// <param name="flg"></param>
        private void IsRgbwEnableButton(bool flg)
        {
            // All four measure buttons and icons follow flg together.
            btnWhite.IsEnabled = flg;
            btnRed.IsEnabled = flg;
            btnGreen.IsEnabled = flg;
            btnBlue.IsEnabled = flg;

            if (flg == true)
            {
                MeasureIcon1.Fill = new SolidColorBrush(Color.FromRgb(0x50, 0xB4, 0xC8));
                MeasureIcon2.Fill = new SolidColorBrush(Color.FromRgb(0x50, 0xB4, 0xC8));
                MeasureIcon3.Fill = new SolidColorBrush(Color.FromRgb(0x50, 0xB4, 0xC8));
                MeasureIcon4.Fill = new SolidColorBrush(Color.FromRgb(0x50, 0xB4, 0xC8));
            }
            else
            {
                MeasureIcon1.Fill = new SolidColorBrush(Color.FromRgb(0x88, 0x88, 0x88));
                MeasureIcon2.Fill = new SolidColorBrush(Color.FromRgb(0x88, 0x88, 0x88));
                MeasureIcon3.Fill = new SolidColorBrush(Color.FromRgb(0x88, 0x88, 0x88));
                MeasureIcon4.Fill = new SolidColorBrush(Color.FromRgb(0x88, 0x88, 0x88));
            }
        }


        /// <summary>
        /// Enable 
        /// </summary>
        private void IsEnableButton(bool flg, bool fileFlg)
        {
            // All four measure buttons are always enabled whatever flg is; only fileFlg has an
            // effect, on btnExecute.
            IsRgbwEnableButton(true);
            btnExecute.IsEnabled = fileFlg;
        }

        /// <summary>
        /// カラースペース表示/非表示設定
        /// </summary>
        public void SetColorSpaceVisibility() 
        {
            // Does nothing when MainInstance is null.
            if (MainWindow.MainInstance != null)
            {
                // A plain substring test on the product name. Visibility.Hidden keeps the space in
                // the layout, so nearby controls do not move when it is hidden.
                if (MainWindow.MainInstance.GetProductName().Contains("CS"))
                {
                    lblColorSpace.Visibility = Visibility.Visible;
                    cboDispColor.Visibility = Visibility.Visible;
                }
                else
                { 
                    lblColorSpace.Visibility = Visibility.Hidden;
                    cboDispColor.Visibility = Visibility.Hidden;
                }
            }
        }

        /// <summary>
        /// 補正方法設定
        /// </summary>
        public void SetTypeOfCalibVisibility()
        {
            // Does nothing when MainInstance is null; otherwise the same product name substring
            // test decides visibility.
            if (MainWindow.MainInstance != null)
            {
                if (MainWindow.MainInstance.GetProductName().Contains("CS"))
                { 
                    grdTypeOfCalib.Visibility = Visibility.Visible;
                }
                else
                { 
                    grdTypeOfCalib.Visibility = Visibility.Hidden;
                }
            }
        }

        /// <summary>
        /// Id GotFocus
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void TxtIdforCalib_GotFocus(object sender, RoutedEventArgs e)
        {
            // Selecting everything on focus lets new typing replace the whole ID.
            txtIdforCalib.SelectAll();
        }

        /// <summary>
        /// Id KeyDown num only
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void TxtIdforCalib_KeyDown(object sender, KeyEventArgs e)
        {

            string text = ((TextBox)sender).Text;
            // Once the text is at Settings.Default.IdMaxCount characters and nothing is selected,
            // every key is swallowed. With a selection, the key goes through because typing
            // replaces the selected text.
            if ((Settings.Default.IdMaxCount == text.Length)
               && (((TextBox)sender).SelectedText.Equals(string.Empty)))
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// ラジオボタンの変更
        /// </summary>
        /// <param name="ty"></param>
        private void SetRadioButton(CaliblationType ty)
        {

            // For the chosen type, SetMeasurementType is applied to its button and the other two
            // are unchecked. The null checks let this run before the buttons are assigned; any
            // other type changes nothing.
            if (ty == CaliblationType.Rgb)
            {
                if (rbtnRgb != null)
                {
                    SetMeasurementType(rbtnRgb, CaliblationType.Rgb);
                }
                if (rbtnRgbW != null)
                {
                    rbtnRgbW.IsChecked = false;
                }
                if (rbtnOnePointCalib != null)
                {
                    rbtnOnePointCalib.IsChecked = false;
                }
            }
            else if (ty == CaliblationType.Rgbw)
            {
                if (rbtnRgb != null)
                {
                    rbtnRgb.IsChecked = false;
                }
                if (rbtnRgbW != null)
                {
                    SetMeasurementType(rbtnRgbW, CaliblationType.Rgbw);
                }
                if (rbtnOnePointCalib != null)
                {
                    rbtnOnePointCalib.IsChecked = false;
                }
            }
            else if (ty == CaliblationType.SinglePoint)
            {
                if (rbtnRgb != null)
                {
                    rbtnRgb.IsChecked = false;
                }
                if (rbtnRgbW != null)
                {
                    rbtnRgbW.IsChecked = false;
                }
                if (rbtnOnePointCalib != null)
                {
                    SetMeasurementType(rbtnOnePointCalib, CaliblationType.SinglePoint);
                }
            }
        }

        /// <summary>
        /// RGB押下
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void rbtnRgb_Checked(object sender, RoutedEventArgs e)
        {
            // While IsProcess() is true, the click is undone: the button for the current
            // caliblationType is set again and this one unchecked. If the current type is already
            // Rgb, the event is only marked handled.
            if (MainWindow.MainInstance.IsProcess())
            {
                if (caliblationType == CaliblationType.SinglePoint)
                {
                    SetMeasurementType(rbtnOnePointCalib, CaliblationType.SinglePoint);
                    rbtnRgb.IsChecked = false;
                }
                else if (caliblationType == CaliblationType.Rgbw)
                {
                    rbtnRgb.IsChecked = false;
                    SetMeasurementType(rbtnRgbW, CaliblationType.Rgbw);

                }
                e.Handled = true;
            }
            else
            {
                // The main window's process flag is set before SelectRadioButton applies the new
                // type.
                MainWindow.MainInstance.SetProcess();
                SelectRadioButton(CaliblationType.Rgb);
            }
        }

        /// <summary>
        /// RGBW押下
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void rbtnRgbW_Checked(object sender, RoutedEventArgs e)
        {
            // Same guard as the RGB handler: while IsProcess() is true, the current type's button
            // is restored and the RGBW click undone.
            if (MainWindow.MainInstance.IsProcess())
            {
                if (caliblationType == CaliblationType.SinglePoint)
                {
                    SetMeasurementType(rbtnOnePointCalib, CaliblationType.SinglePoint);
                    rbtnRgbW.IsChecked = false;
                }
                else if (caliblationType == CaliblationType.Rgb)
                {
                    SetMeasurementType(rbtnRgb, CaliblationType.Rgb);
                    rbtnRgbW.IsChecked = false;

                }
                e.Handled = true;
            }
            else
            {
                // The main window's process flag is set before SelectRadioButton applies the RGBW
                // type.
                MainWindow.MainInstance.SetProcess();
                SelectRadioButton(CaliblationType.Rgbw);
            }
        }

        /// <summary>
        /// WhiteOnly押下
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void rbtnOnePointCalib_Checked(object sender, RoutedEventArgs e)
        {
            // Same guard: while IsProcess() is true, the previous RGB or RGBW selection is
            // restored and the one-point click undone.
            if (MainWindow.MainInstance.IsProcess())
            {
                if (caliblationType == CaliblationType.Rgb)
                {
                    SetMeasurementType(rbtnRgb, CaliblationType.Rgb);
                    rbtnOnePointCalib.IsChecked = false;
                }
                else if (caliblationType == CaliblationType.Rgbw)
                {
                    SetMeasurementType(rbtnRgbW, CaliblationType.Rgbw);
                    rbtnOnePointCalib.IsChecked = false;

                }
                e.Handled = true;
            }
            else
            {
                // The main window's process flag is set before SelectRadioButton applies the
                // single-point type.
                MainWindow.MainInstance.SetProcess();
                SelectRadioButton(CaliblationType.SinglePoint);
            }
        }

        /// <summary>
        /// GotFocus
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void WhiteLvaft_GotFocus(object sender, RoutedEventArgs e)
        {
            // Selecting all text on focus lets the new value replace the old one.
            whiteLvaft.SelectAll();
        }

        /// <summary>
        /// KeyDown
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void WhiteLvaft_KeyDown(object sender, KeyEventArgs e)
        {
            // Key filtering is handed to ScreenLib with Settings.Default.MaxInputLength; every
            // after-value box shown here uses the same arguments, so a change to one should be
            // made to all.
            ScreenLib lib = new ScreenLib();
            lib.CheckedInputData(sender, e, Settings.Default.MaxInputLength, true, null);
        }

        /// <summary>
        /// ErrorCode送信
        /// </summary>
        /// <param name="code"></param>
        private void SendErrorCode(int code)
        {
            // Passes the code to the main window with this control as its source.
            MainWindow.MainInstance.IsError(this, code);
        }

        /// <summary>
        /// GotFocus
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void WhiteXaft_GotFocus(object sender, RoutedEventArgs e)
        {
            // Selects all text on focus, as for the other after-value boxes.
            whiteXaft.SelectAll();
        }

        /// <summary>
        /// KeyDown
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void WhiteXaft_KeyDown(object sender, KeyEventArgs e)
        {
            // Same ScreenLib key check and length limit as the white Lv box.
            ScreenLib lib = new ScreenLib();
            lib.CheckedInputData(sender, e, Settings.Default.MaxInputLength, true, null);
        }

        /// <summary>
        /// GotFocus
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void WhiteYaft_GotFocus(object sender, RoutedEventArgs e)
        {
            // Selects all text on focus so that typing replaces the value.
            whiteYaft.SelectAll();
        }

        /// <summary>
        /// KeyDown
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void WhiteYaft_KeyDown(object sender, KeyEventArgs e)
        {
            // Same ScreenLib key check and length limit as the other after-value boxes.
            ScreenLib lib = new ScreenLib();
            lib.CheckedInputData(sender, e, Settings.Default.MaxInputLength, true, null);
        }

        /// <summary>
        /// GotFocus
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void RedLvaft_GotFocus(object sender, RoutedEventArgs e)
        {
            // Selects all text on focus so that typing replaces the value.
            redLvaft.SelectAll();
        }

        /// <summary>
        /// KeyDown
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void RedLvaft_KeyDown(object sender, KeyEventArgs e)
        {
            // Same ScreenLib key check and length limit as the white after-value boxes.
            ScreenLib lib = new ScreenLib();
            lib.CheckedInputData(sender, e, Settings.Default.MaxInputLength, true, null);
        }

        /// <summary>
        /// GotFocus
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void RedXaft_GotFocus(object sender, RoutedEventArgs e)
        {
            // Selects all text on focus so that typing replaces the value.
            redXaft.SelectAll();
        }

        /// <summary>
        /// KeyDown
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void RedXaft_KeyDown(object sender, KeyEventArgs e)
        {
            // Same ScreenLib key check and length limit as the other after-value boxes.
            ScreenLib lib = new ScreenLib();
            lib.CheckedInputData(sender, e, Settings.Default.MaxInputLength, true, null);
        }


    }
}
