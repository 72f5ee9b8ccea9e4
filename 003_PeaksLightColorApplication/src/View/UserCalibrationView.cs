/*
 * Runs the user-calibration screen: it handles focus and key input on the target text boxes, runs
 * the four measure buttons, and loads and saves calibration values as a text file. Each measure
 * button takes an averaged reading for white, red, green or blue on the selected channel. Every
 * button handler first checks MainWindow.MainInstance.IsProcess and returns if it is set, then
 * calls SetProcess, so only one of these operations starts at a time. A reading is stored in
 * measCalibData under the selected channel and shown through the Set*BeforeLvxy methods. When
 * calibration data exists for that channel, the reading is also copied into any target box that is
 * still empty. The file reader walks rows in the order the writer lays them out; the reader
 * branches on the Cs product type, and the writer branches on whether the colour mode is Lv.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Controls;

namespace Peaks_LightColorApplication.View {
    
    
    /// <summary>
    /// UserCalibrationView
    /// </summary>
    public partial class UserCalibrationView : System.Windows.Controls.UserControl, System.Windows.Markup.IComponentConnector {

        /// <summary>
        /// Get Focus Action Red Yaft
        /// </summary>
        /// <param name="sender">the parameter is not used</param>
        /// <param name="e">the parameter is not used</param>
        private void RedYaft_GotFocus(object sender, System.Windows.RoutedEventArgs e)
        {
            // Selecting all text on focus lets a typed value replace the whole entry instead of
            // being inserted into it; this runs on every focus, so tabbing back selects the
            // content again.
            this.redYaft.SelectAll();
        }

        /// <summary>
        /// Change Red Yaft Text Box
        /// </summary>
        /// <param name="sender">the parameter is not used</param>
        /// <param name="e">KeyEventArgs</param>
        private void RedYaft_KeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {
            ScreenLib screenLib = new ScreenLib();
            // Each key press goes to a new ScreenLib along with the MaxInputLength setting; every
            // target box handler in this class makes this same call with the same arguments, so
            // changing the rule in ScreenLib changes it for all of them.
            screenLib.CheckedInputData(sender, e, Properties.Settings.Default.MaxInputLength, true, null);
        }

        /// <summary>
        /// Get Focus Action Green Lvaft
        /// </summary>
        /// <param name="sender">the parameter is not used</param>
        /// <param name="e">the parameter is not used</param>
        private void GreenLvaft_GotFocus(object sender, System.Windows.RoutedEventArgs e)
        {
            // Same select-all on focus as the other target boxes, so a new green Lv target
            // replaces the old one.
            this.greenLvaft.SelectAll();
        }

        /// <summary>
        /// Change Green Lvaft Text Box
        /// </summary>
        /// <param name="sender">the parameter is not used</param>
        /// <param name="e">KeyEventArgs</param>
        private void GreenLvaft_KeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {
 	        // Uses the same ScreenLib check and length limit as every other target box, so all
 	        // targets accept the same input.
 	        ScreenLib screenLib = new ScreenLib();
            screenLib.CheckedInputData(sender, e, Properties.Settings.Default.MaxInputLength, true, null);
        }

        /// <summary>
        /// Get Focus Action Green Xaft
        /// </summary>
        /// <param name="sender">the parameter is not used</param>
        /// <param name="e">the parameter is not used</param>
        private void GreenXaft_GotFocus(object sender, System.Windows.RoutedEventArgs e)
        {
            // Selects the whole green x target so a typed value overwrites it rather than being
            // appended.
            this.greenXaft.SelectAll();
        }

        /// <summary>
        /// Change Green Xaft Text Box
        /// </summary>
        /// <param name="sender">the parameter is not used</param>
        /// <param name="e">KeyEventArgs</param>
        private void GreenXaft_KeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {
 	        ScreenLib screenLib = new ScreenLib();
            // The true and null arguments are the same for every target box here, so each one is
            // checked by the same ScreenLib rule.
            screenLib.CheckedInputData(sender, e, Properties.Settings.Default.MaxInputLength, true, null);
        }

        /// <summary>
        /// Get Focus Action Green Yaft
        /// </summary>
        /// <param name="sender">the parameter is not used</param>
        /// <param name="e">the parameter is not used</param>
        private void GreenYaft_GotFocus(object sender, System.Windows.RoutedEventArgs e)
        {
            this.greenYaft.SelectAll();
        }

        /// <summary>
        /// Change Green Yaft Text Box
        /// </summary>
        /// <param name="sender">the parameter is not used</param>
        /// <param name="e">KeyEventArgs</param>
        private void GreenYaft_KeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {
 	        ScreenLib screenLib = new ScreenLib();
            // Same input check as the other boxes; only the sender differs, and ScreenLib receives
            // it as the box being edited.
            screenLib.CheckedInputData(sender, e, Properties.Settings.Default.MaxInputLength, true, null);
        }

        /// <summary>
        /// Get Focus Action Blue Lvaft
        /// </summary>
        /// <param name="sender">the parameter is not used</param>
        /// <param name="e">the parameter is not used</param>
        private void BlueLvaft_GotFocus(object sender, System.Windows.RoutedEventArgs e)
        {
            this.blueLvaft.SelectAll();
        }

        /// <summary>
        /// Change Blue Lvaft Text Box
        /// </summary>
        /// <param name="sender">the parameter is not used</param>
        /// <param name="e">KeyEventArgs</param>
        private void BlueLvaft_KeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {
 	        ScreenLib screenLib = new ScreenLib();
            // As with the other targets, the length limit comes from the MaxInputLength setting
            // rather than from the box.
            screenLib.CheckedInputData(sender, e, Properties.Settings.Default.MaxInputLength, true, null);
        }

        /// <summary>
        /// Get Focus Action Blue Xaft
        /// </summary>
        /// <param name="sender">the parameter is not used</param>
        /// <param name="e">the parameter is not used</param>
        private void BlueXaft_GotFocus(object sender, System.Windows.RoutedEventArgs e)
        {
            this.blueXaft.SelectAll();
        }

        /// <summary>
        /// Change Blue Xaft Text Box
        /// </summary>
        /// <param name="sender">the parameter is not used</param>
        /// <param name="e">KeyEventArgs</param>
        private void BlueXaft_KeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {
 	        ScreenLib screenLib = new ScreenLib();
            screenLib.CheckedInputData(sender, e, Properties.Settings.Default.MaxInputLength, true, null);
        }

        /// <summary>
        /// Get Focus Action Blue Yaft
        /// </summary>
        /// <param name="sender">the parameter is not used</param>
        /// <param name="e">the parameter is not used</param>
        private void BlueYaft_GotFocus(object sender, System.Windows.RoutedEventArgs e)
        {
            // Select-all on focus, matching the other eight target boxes.
            this.blueYaft.SelectAll();
        }

        /// <summary>
        /// Change Blue Yaft Text Box
        /// </summary>
        /// <param name="sender">the parameter is not used</param>
        /// <param name="e">KeyEventArgs</param>
        private void BlueYaft_KeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {
 	        ScreenLib screenLib = new ScreenLib();
            screenLib.CheckedInputData(sender, e, Properties.Settings.Default.MaxInputLength, true, null);
        }

        /// <summary>
        /// Click on WHITE
        /// </summary>
        /// <param name="sender">the parameter is not used</param>
        /// <param name="e">the parameter is not used</param>
        private void btnWhite_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            // Returns without doing anything while another operation holds the main window's busy
            // flag; otherwise SetProcess claims it before any device work begins.
            if (MainWindow.MainInstance.IsProcess()) 
            {
                // 別の処理を実行中
                return;
            }
            MainWindow.MainInstance.SetProcess();

            // The wait cursor and the white fill on MeasureIcon1 mark the measurement as running;
            // both are reset after the try/catch, so they are restored even when an exception is
            // swallowed.
            System.Windows.Input.Mouse.OverrideCursor = System.Windows.Input.Cursors.Wait;
            this.MeasureIcon1.Fill = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromRgb(255, 255, 255));
            try
            {
                // The channel index picks the entry of measCalibData that receives the result; if
                // it is out of range, the indexing throws and the empty catch discards the whole
                // measurement.
                int selectCh = this.GetSelectedCh();
                Dradevio.ColorMode colorMode = this.GetColorSpaceNumber();

                // Buttons are disabled before measuring, and SettingButtonStatus recomputes their
                // state afterwards on both the success and the error path.
                this.ChangeButtonDisable();
                var sendCmd = new ViewModel.SendMainCmd(MainWindow.MainInstance.PeaksApi, MainWindow.MainInstance);

                // 平均化
                Dradevio.ReturnMessage response = new Dradevio.ReturnMessage();
                double[] measAverageData;
                response = GetAverageMeasurementData(out measAverageData);
                if (response.errorCode == Dradevio.ErrorDefine.KmSuccess)
                {
                    // The code treats the three returned values as totals and divides each by the
                    // MeasurementCount setting: with a count of 5 and 510.0 in slot 0, MeasValue1
                    // becomes 102.0.
                    measCalibData[selectCh].WhiteValue.MeasValue1 = measAverageData[0] / Peaks_LightColorApplication.Properties.Settings.Default.MeasurementCount;
                    measCalibData[selectCh].WhiteValue.MeasValue2 = measAverageData[1] / Peaks_LightColorApplication.Properties.Settings.Default.MeasurementCount;
                    measCalibData[selectCh].WhiteValue.MeasValue3 = measAverageData[2] / Peaks_LightColorApplication.Properties.Settings.Default.MeasurementCount;
                    // The averaged values are shown through SetWhiteBeforeLvxy with the colour
                    // space read again from GetColorSpaceNumber; the white x and y boxes are
                    // recoloured only on Cs product types, while Lv always is.
                    SetWhiteBeforeLvxy(measCalibData[selectCh].WhiteValue.MeasValue1, measCalibData[selectCh].WhiteValue.MeasValue2, measCalibData[selectCh].WhiteValue.MeasValue3, this.GetColorSpaceNumber());
                    ChangeTextBoxColor(whiteLv);
                    if(MainWindow.MainInstance.IsProductTypeCs())
                    {
                        ChangeTextBoxColor(whiteX);
                        ChangeTextBoxColor(whiteY);
                    }

                    // Calibration data is fetched from the main window on each click; when the
                    // selected channel has an entry, each target box that is still empty is seeded
                    // with the measured text, so a value the user typed is never overwritten.
                    Model.CalibrationArray calibData = MainWindow.MainInstance.GetCalibrationData();

                    if (calibData[selectCh] != null)
                    {
                        if (whiteLvaft.Text.Equals(String.Empty))
                        {
                            whiteLvaft.Text = whiteLv.Text;
                            ChangeTextBoxColor(whiteLvaft);
                        }
                        if (MainWindow.MainInstance.IsProductTypeCs())
                        {
                            // The x and y targets exist in use only for Cs product types, so only
                            // there are they seeded from the measured x and y.
                            if (whiteXaft.Text.Equals(String.Empty))
                            {
                                whiteXaft.Text = whiteX.Text;
                                ChangeTextBoxColor(whiteXaft);
                            }
                            if (whiteYaft.Text.Equals(String.Empty))
                            {
                                whiteYaft.Text = whiteY.Text;
                                ChangeTextBoxColor(whiteYaft);
                            }
                        }
                    }
                    // The error colouring for white is refreshed once for each value of its
                    // boolean flag, after the target boxes may have just been filled.
                    SetErrorColorToInputValueTextBox(CorrectionType.White, true);
                    SetErrorColorToInputValueTextBox(CorrectionType.White, false);
                }
                else
                {
                    // On a failed measurement the error code goes to CheckMeasurementFinished, and
                    // measCalibData keeps its previous white values for this channel.
                    CheckMeasurementFinished(response.errorCode);
                }
                this.SettingButtonStatus();
            }
            catch (Exception)
            {
            }

            // The icon returns to its idle colour whether the measurement succeeded, failed or
            // threw.
            this.MeasureIcon1.Fill = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromRgb(80, 180, 200));
            // This handler clears the override cursor to null, while the red, green and blue
            // handlers restore whatever override was in place before they started.
            System.Windows.Input.Mouse.OverrideCursor = null;
        }

        /// <summary>
        /// Change CA310 Parameter
        /// </summary>
        /// <param name="measData">Measurement Data </param>
        /// <param name="colorType">Current Color Type(Red, Green, Blue, White) </param>
        /// <param name="ch">selected CH</param>
        /// <param name="mode">Color Space</param>
        private void ChangeParameter(Dradevio.MeasurementData measData, CorrectionType colorType, int ch, Dradevio.ColorMode mode)
        {
            // Stores a single reading for one colour into measCalibData[ch], with no averaging:
            // the colour type picks the target entry, and GetMeasurementData maps the colour mode
            // to three values. Any exception, such as a missing colour-space key or an
            // out-of-range channel, is swallowed before anything is written, so the stored values
            // stay as they were.
            try
            {
                double[] measurementData;

                switch (colorType)
                {
                    case CorrectionType.White:
                        GetMeasurementData(measData, ch, mode, out measurementData);
                        measCalibData[ch].WhiteValue.MeasValue1 = measurementData[0];
                        measCalibData[ch].WhiteValue.MeasValue2 = measurementData[1];
                        measCalibData[ch].WhiteValue.MeasValue3 = measurementData[2];
                        break;

                    case CorrectionType.Red:
                        GetMeasurementData(measData, ch, mode, out measurementData);
                        measCalibData[ch].RedValue.MeasValue1 = measurementData[0];
                        measCalibData[ch].RedValue.MeasValue2 = measurementData[1];
                        measCalibData[ch].RedValue.MeasValue3 = measurementData[2];
                        break;

                    case CorrectionType.Green:
                        GetMeasurementData(measData, ch, mode, out measurementData);
                        measCalibData[ch].GreenValue.MeasValue1 = measurementData[0];
                        measCalibData[ch].GreenValue.MeasValue2 = measurementData[1];
                        measCalibData[ch].GreenValue.MeasValue3 = measurementData[2];
                        break;

                    case CorrectionType.Blue:
                        GetMeasurementData(measData, ch, mode, out measurementData);
                        measCalibData[ch].BlueValue.MeasValue1 = measurementData[0];
                        measCalibData[ch].BlueValue.MeasValue2 = measurementData[1];
                        measCalibData[ch].BlueValue.MeasValue3 = measurementData[2];
                        break;
                    // An unknown colour type stores nothing.
                    default:
                        break;
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Get CA310 Measurement Result
        /// </summary>
        /// <param name="measData">Measurement Data</param>
        /// <param name="ch">selected CH</param>
        /// <param name="mode">Color Space</param>
        /// <param name="data">measurement data</param>
        private void GetMeasurementData(Dradevio.MeasurementData measData, int ch, Dradevio.ColorMode mode, out double[] data)
        {
            // All three slots start at zero, so a colour mode with no case below, or Lv which
            // has only Lv, leaves zeros in the unused slots.
            data = new double[3];
            data[0] = 00;
            data[1] = 00;
            data[2] = 00;

            // Slot 0 is Lv in every mode except XYZ, which stores X, Y and Z instead; the key
            // names must match those the measurement data provides, or the lookup throws.
            switch (mode)
            {
                case Dradevio.ColorMode.Lv:
                    data[0] = measData.ColorSpaceValue["Lv"];
                    data[1] = 00;
                    data[2] = 00;
                    break;
                case Dradevio.ColorMode.Lvxy:
                    data[0] = measData.ColorSpaceValue["Lv"];
                    // Slots 1 and 2 hold the mode's two further values in the order of the mode's
                    // name: x then y here, ud then vd, Tcp then duv, and Dw then Pe in the later
                    // cases.
                    data[1] = measData.ColorSpaceValue["x"];
                    data[2] = measData.ColorSpaceValue["y"];
                    break;
                case Dradevio.ColorMode.Lvudvd:
                    data[0] = measData.ColorSpaceValue["Lv"];
                    data[1] = measData.ColorSpaceValue["ud"];
                    data[2] = measData.ColorSpaceValue["vd"];
                    break;
                case Dradevio.ColorMode.LvTcpDuv:
                    data[0] = measData.ColorSpaceValue["Lv"];
                    data[1] = measData.ColorSpaceValue["Tcp"];
                    data[2] = measData.ColorSpaceValue["duv"];
                    break;
                case Dradevio.ColorMode.XYZ:
                    data[0] = measData.ColorSpaceValue["X"];
                    data[1] = measData.ColorSpaceValue["Y"];
                    data[2] = measData.ColorSpaceValue["Z"];
                    break;
                case Dradevio.ColorMode.LvDwPe:
                    data[0] = measData.ColorSpaceValue["Lv"];
                    data[1] = measData.ColorSpaceValue["Dw"];
                    data[2] = measData.ColorSpaceValue["Pe"];
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Click on Red
        /// </summary>
        /// <param name="sender">the parameter is not used</param>
        /// <param name="e">the parameter is not used</param>
        private void btnRed_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            if (MainWindow.MainInstance.IsProcess()) 
            {
                // 別の処理を実行中
                return;
            }
            MainWindow.MainInstance.SetProcess();
            // The current override cursor is saved and put back at the end, so a cursor set before
            // this click survives the measurement.
            System.Windows.Input.Cursor beforeCursor = System.Windows.Input.Mouse.OverrideCursor;
            System.Windows.Input.Mouse.OverrideCursor = System.Windows.Input.Cursors.Wait;
            this.MeasureIcon2.Fill = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromRgb(255, 255, 255));
            try
            {
                // Red is the first colour whose measured boxes get ClearMeasurementTextBoxColor
                // before measuring; on success they are recoloured below, and on failure that call
                // is not repeated.
                this.ClearMeasurementTextBoxColor(CorrectionType.Red);
                int selectCh = this.GetSelectedCh();
                Dradevio.ColorMode colorMode = this.GetColorSpaceNumber();

                this.ChangeButtonDisable();

                var sendCmd = new ViewModel.SendMainCmd(MainWindow.MainInstance.PeaksApi, MainWindow.MainInstance);

                // 平均化
                Dradevio.ReturnMessage response = new Dradevio.ReturnMessage();
                double[] measAverageData;
                response = GetAverageMeasurementData(out measAverageData);
                if (response.errorCode == Dradevio.ErrorDefine.KmSuccess)
                {
                    // Same averaging as for white: each total is divided by the MeasurementCount
                    // setting before it is stored and displayed.
                    measCalibData[selectCh].RedValue.MeasValue1 = measAverageData[0] / Peaks_LightColorApplication.Properties.Settings.Default.MeasurementCount;
                    measCalibData[selectCh].RedValue.MeasValue2 = measAverageData[1] / Peaks_LightColorApplication.Properties.Settings.Default.MeasurementCount;
                    measCalibData[selectCh].RedValue.MeasValue3 = measAverageData[2] / Peaks_LightColorApplication.Properties.Settings.Default.MeasurementCount;
                    SetRedBeforeLvxy(measCalibData[selectCh].RedValue.MeasValue1, measCalibData[selectCh].RedValue.MeasValue2, measCalibData[selectCh].RedValue.MeasValue3, this.GetColorSpaceNumber());

                    // Unlike white, the red x and y boxes are recoloured on every product type;
                    // only the copy into the target boxes below is limited to Cs.
                    ChangeTextBoxColor(redLv);
                    ChangeTextBoxColor(redX);
                    ChangeTextBoxColor(redY);

                    Model.CalibrationArray calibData = MainWindow.MainInstance.GetCalibrationData();

                    // Empty red targets are seeded from the measured text only when the channel
                    // has calibration data: Lv on any product type, x and y only on Cs.
                    if (calibData[selectCh] != null)
                    {
                        if (redLvaft.Text.Equals(String.Empty))
                        {
                            redLvaft.Text = redLv.Text;
                            ChangeTextBoxColor(redLvaft);
                        }
                        if (MainWindow.MainInstance.IsProductTypeCs())
                        {
                            if (redXaft.Text.Equals(String.Empty))
                            {
                                redXaft.Text = redX.Text;
                                ChangeTextBoxColor(redXaft);
                            }
                            if (redYaft.Text.Equals(String.Empty))
                            {
                                redYaft.Text = redY.Text;
                                ChangeTextBoxColor(redYaft);
                            }
                        }
                    }
                    SetErrorColorToInputValueTextBox(CorrectionType.Red, true);
                    SetErrorColorToInputValueTextBox(CorrectionType.Red, false);
                }
                else
                {
                    // A failed measurement leaves the red values in measCalibData as they were and
                    // reports the code through CheckMeasurementFinished.
                    CheckMeasurementFinished(response.errorCode);
                }
                this.SettingButtonStatus();
            }
            catch (Exception)
            {
            }

            this.MeasureIcon2.Fill = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromRgb(80, 180, 200));
            // Restores the cursor saved at the start rather than clearing it.
            System.Windows.Input.Mouse.OverrideCursor = beforeCursor;
        }

        /// <summary>
        /// Click on Green
        /// </summary>
        /// <param name="sender">the parameter is not used</param>
        /// <param name="e">the parameter is not used</param>
        private void btnGreen_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            if (MainWindow.MainInstance.IsProcess()) 
            {
                // 別の処理を実行中
                return;
            }
            MainWindow.MainInstance.SetProcess();
            // Follows the same sequence as the red handler, using MeasureIcon3 and the green boxes
            // and values.
            System.Windows.Input.Cursor beforeCursor = System.Windows.Input.Mouse.OverrideCursor;
            System.Windows.Input.Mouse.OverrideCursor = System.Windows.Input.Cursors.Wait;
            this.MeasureIcon3.Fill = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromRgb(255, 255, 255));
            try
            {
                this.ClearMeasurementTextBoxColor(CorrectionType.Green);
                int selectCh = this.GetSelectedCh();
                Dradevio.ColorMode colorMode = this.GetColorSpaceNumber();

                this.ChangeButtonDisable();

                var sendCmd = new ViewModel.SendMainCmd(MainWindow.MainInstance.PeaksApi, MainWindow.MainInstance);

                // 平均化
                Dradevio.ReturnMessage response = new Dradevio.ReturnMessage();
                double[] measAverageData;
                response = GetAverageMeasurementData(out measAverageData);
                if (response.errorCode == Dradevio.ErrorDefine.KmSuccess)
                {
                    // Each total is divided by MeasurementCount, so a count of 10 and a total of
                    // 25.0 stores 2.5.
                    measCalibData[selectCh].GreenValue.MeasValue1 = measAverageData[0] / Peaks_LightColorApplication.Properties.Settings.Default.MeasurementCount;
                    measCalibData[selectCh].GreenValue.MeasValue2 = measAverageData[1] / Peaks_LightColorApplication.Properties.Settings.Default.MeasurementCount;
                    measCalibData[selectCh].GreenValue.MeasValue3 = measAverageData[2] / Peaks_LightColorApplication.Properties.Settings.Default.MeasurementCount;
                    SetGreenBeforeLvxy(measCalibData[selectCh].GreenValue.MeasValue1, measCalibData[selectCh].GreenValue.MeasValue2, measCalibData[selectCh].GreenValue.MeasValue3, this.GetColorSpaceNumber());

                    ChangeTextBoxColor(greenLv);
                    ChangeTextBoxColor(greenX);
                    ChangeTextBoxColor(greenY);

                    Model.CalibrationArray calibData = MainWindow.MainInstance.GetCalibrationData();

                    // Without calibration data for the channel, the green targets are left as they
                    // are, even when empty.
                    if (calibData[selectCh] != null)
                    {
                        if (greenLvaft.Text.Equals(String.Empty))
                        {
                            greenLvaft.Text = greenLv.Text;
                            ChangeTextBoxColor(greenLvaft);
                        }
                        if (MainWindow.MainInstance.IsProductTypeCs())
                        {
                            if (greenXaft.Text.Equals(String.Empty))
                            {
                                greenXaft.Text = greenX.Text;
                                ChangeTextBoxColor(greenXaft);
                            }
                            if (greenYaft.Text.Equals(String.Empty))
                            {
                                greenYaft.Text = greenY.Text;
                                ChangeTextBoxColor(greenYaft);
                            }
                        }
                    }
                    SetErrorColorToInputValueTextBox(CorrectionType.Green, true);
                    SetErrorColorToInputValueTextBox(CorrectionType.Green, false);
                }
                else
                {
                    // Error path: the green values keep their previous contents.
                    CheckMeasurementFinished(response.errorCode);
                }
                this.SettingButtonStatus();
            }
            catch (Exception)
            {
            }

            this.MeasureIcon3.Fill = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromRgb(80, 180, 200));
            System.Windows.Input.Mouse.OverrideCursor = beforeCursor;
        }

        /// <summary>
        /// Click on Blue
        /// </summary>
        /// <param name="sender">he parameter is not used</param>
        /// <param name="e">the parameter is not used</param>
        private void btnBlue_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            if (MainWindow.MainInstance.IsProcess()) 
            {
                // 別の処理を実行中
                return;
            }
            MainWindow.MainInstance.SetProcess();
            // Follows the same sequence as red and green, using MeasureIcon4 and the blue boxes
            // and values.
            System.Windows.Input.Cursor beforeCursor = System.Windows.Input.Mouse.OverrideCursor;
            System.Windows.Input.Mouse.OverrideCursor = System.Windows.Input.Cursors.Wait;
            this.MeasureIcon4.Fill = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromRgb(255, 255, 255));
            try
            {
                this.ClearMeasurementTextBoxColor(CorrectionType.Blue);
                int selectCh = this.GetSelectedCh();
                Dradevio.ColorMode colorMode = this.GetColorSpaceNumber();

                this.ChangeButtonDisable();

                var sendCmd = new ViewModel.SendMainCmd(MainWindow.MainInstance.PeaksApi, MainWindow.MainInstance);

                // 平均化
                Dradevio.ReturnMessage response = new Dradevio.ReturnMessage();
                double[] measAverageData;
                response = GetAverageMeasurementData(out measAverageData);
                if (response.errorCode == Dradevio.ErrorDefine.KmSuccess)
                {
                    // The same MeasurementCount divisor applies to all three blue values.
                    measCalibData[selectCh].BlueValue.MeasValue1 = measAverageData[0] / Peaks_LightColorApplication.Properties.Settings.Default.MeasurementCount;
                    measCalibData[selectCh].BlueValue.MeasValue2 = measAverageData[1] / Peaks_LightColorApplication.Properties.Settings.Default.MeasurementCount;
                    measCalibData[selectCh].BlueValue.MeasValue3 = measAverageData[2] / Peaks_LightColorApplication.Properties.Settings.Default.MeasurementCount;
                    SetBlueBeforeLvxy(measCalibData[selectCh].BlueValue.MeasValue1, measCalibData[selectCh].BlueValue.MeasValue2, measCalibData[selectCh].BlueValue.MeasValue3, this.GetColorSpaceNumber());

                    ChangeTextBoxColor(blueLv);
                    ChangeTextBoxColor(blueX);
                    ChangeTextBoxColor(blueY);

                    Model.CalibrationArray calibData = MainWindow.MainInstance.GetCalibrationData();

                    // Only empty blue targets are filled, so a user-entered target survives
                    // remeasuring.
                    if (calibData[selectCh] != null)
                    {
                        if (blueLvaft.Text.Equals(String.Empty))
                        {
                            blueLvaft.Text = blueLv.Text;
                            ChangeTextBoxColor(blueLvaft);
                        }
                        if (MainWindow.MainInstance.IsProductTypeCs())
                        {
                            if (blueXaft.Text.Equals(String.Empty))
                            {
                                blueXaft.Text = blueX.Text;
                                ChangeTextBoxColor(blueXaft);
                            }
                            if (blueYaft.Text.Equals(String.Empty))
                            {
                                blueYaft.Text = blueY.Text;
                                ChangeTextBoxColor(blueYaft);
                            }
                        }
                    }
                    SetErrorColorToInputValueTextBox(CorrectionType.Blue, true);
                    SetErrorColorToInputValueTextBox(CorrectionType.Blue, false);
                }
                else
                {
                    // Error path: the blue values keep their previous contents.
                    CheckMeasurementFinished(response.errorCode);
                }
                this.SettingButtonStatus();
            }
            catch (Exception)
            {
            }

            this.MeasureIcon4.Fill = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromRgb(80, 180, 200));
            // Puts back the cursor that was in effect before the click.
            System.Windows.Input.Mouse.OverrideCursor = beforeCursor;
        }

        /// <summary>
        /// Click on File Read
        /// </summary>
        /// <param name="sender">the parameter is not used</param>
        /// <param name="e">the parameter is not used</param>
        private void btnFileRead_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            if (MainWindow.MainInstance.IsProcess()) 
            {
                // 別の処理を実行中
                return;
            }
            MainWindow.MainInstance.SetProcess();
            // Only the cursor is saved here; the wait cursor is set once the file has loaded, and
            // every exit after that restores the saved cursor.
            System.Windows.Input.Cursor beforeCursor = System.Windows.Input.Mouse.OverrideCursor;
            try
            {
                Model.CsvDataFile csv = new Model.CsvDataFile();
                string fileName = "UserCalibrationData.txt";
                int column; //列番号
                int row;    //ROW NO
                int ch;

                // The channel comes from the combo box index and is only passed on to
                // DisplayReadData.
                ch = cboCalibCh.SelectedIndex;

                //Read処理
                Model.FileResult result = csv.LoadCsvData("", fileName);
                if (result == Model.FileResult.Ok)
                {
                    System.Windows.Input.Mouse.OverrideCursor = System.Windows.Input.Cursors.Wait;
                    Dictionary<int, List<object>> lineTable = csv.LineData;

                    object temp = 0;
                    // An empty line table is reported as error 2013, the same code used for a
                    // wrong title, a wrong instrument, a load result of Ng or any exception; a
                    // load result other than Ok or Ng reports nothing.
                    if (0 < lineTable.Count)
                    {
                        row = 0;
                        // Rows count from 0, and each value sits in column 1 beside its label in
                        // column 0; every read uses row++, so the next field is on the next row.
                        // For a Cs instrument the rows are 0 title, 1 instrument, 2 version, 3
                        // display colour, 4 ID and 5 calibration type, with colour rows from 6;
                        // otherwise the ID is at row 3 and white at row 4.
                        column = 1;

                        csv.SetData<string>(row++, 0, out temp);
                        // Row 0 column 0 must be exactly this title; the cursor is restored before
                        // this early return because the final reset is skipped.
                        if (temp.ToString() != "User Calibration")
                        {
                            this.SendErrorCode(2013);
                            System.Windows.Input.Mouse.OverrideCursor = beforeCursor;
                            return;
                        }

                        csv.SetData<string>(row++, column, out temp);
                        // A file whose instrument row differs from the connected product name is
                        // rejected with error 2013.
                        if (temp.ToString() != MainWindow.MainInstance.GetProductName())
                        {
                            this.SendErrorCode(2013);
                            System.Windows.Input.Mouse.OverrideCursor = beforeCursor;
                            return;
                        }

                        csv.SetData<string>(row++, column, out temp);
                        {
                            int major, minor, build, svPrivate;
                            // The version string is split into four numbers that are stored in the
                            // view's version fields; this handler does not compare them with
                            // anything.
                            csv.ConvertSoftVersion(temp.ToString(), out major, out minor, out build, out svPrivate);
                            MajorVer = major;
                            MinorVer = minor;
                            BuildVer = build;
                            PrivateVer = svPrivate;
                        }

                        if (MainWindow.MainInstance.IsProductTypeCs())
                        {
                            // The display colour is read as a byte and used directly as the combo
                            // box index; the writer puts the colour mode, as an integer, in this
                            // same row.
                            csv.SetData<byte>(row++, column, out temp);
                            byte i = (byte)temp;
                            cboDispColor.SelectedIndex = i;
                        }

                        csv.SetData<string>(row++, column, out temp);
                        this.txtIdforCalib.Text = (string)temp;

                        
                        if (MainWindow.MainInstance.IsProductTypeCs())
                        {
                            // The integer is cast to CaliblationType and the radio buttons are set
                            // to match; DisplayReadData then uses caliblationType to decide which
                            // colour rows to read.
                            csv.SetData<int>(row++, column, out temp);
                            int i = (int)temp;
                            caliblationType = (CaliblationType)i;
                            SetRadioButton(caliblationType);
                        }
                        // row is passed by reference so the colour rows are read starting right
                        // after the header rows.
                        DisplayReadData(csv, ch, column, ref row);


                        // Errorエラー表示制御処理
                        SetErrorColorToAllInputValue(false);

                        SetLabelColor();

                        // ボタン制御
                        this.SettingButtonStatus();
                    }
                    else
                    {
                        this.SendErrorCode(2013);
                    }
                }
                else if (result == Model.FileResult.Ng)
                {
                    this.SendErrorCode(2013);
                }
            }
            catch (Exception)
            {
                this.SendErrorCode(2013);
            }
            System.Windows.Input.Mouse.OverrideCursor = beforeCursor;
        }

        /// <summary>
        /// Filecsv Reading
        /// </summary>
        /// <param name="csv">csv file</param>
        /// <param name="ch">selected CH</param>
        /// <param name="column">Used column Number</param>
        /// <param name="row">Used Row Number</param>
        private void DisplayReadData(Model.CsvDataFile csv, int ch, int column, ref int row)
        {
            // ClearTextBox runs with the calibration type just loaded, before any box is filled
            // from the file.
            ClearTextBox(caliblationType);

            object temp = 0;

            if (MainWindow.MainInstance.IsProductTypeCs())
            {
                TextBox[] box;
                // One six-slot array is reused: each Get*TextBox call overwrites all six slots
                // with that colour's boxes, and SettingOptionalCalibratedValue then fills them
                // from one row.
                box = new TextBox[6];
                // With RGB calibration the white row is skipped but red, green and blue are still
                // read.
                if (caliblationType == CaliblationType.Rgb)
                {
                    row++;
                }
                else
                {
                    GetWhiteTextBox(box);
                    SettingOptionalCalibratedValue(csv, box, ch, ref row, column);
                }

                // Single-point calibration stops after the white row, so the red, green and blue
                // boxes are not filled.
                if (caliblationType == CaliblationType.SinglePoint)
                {
                    return;
                }

                // For a calibration type other than Rgb or SinglePoint, rows 6 to 9 fill white,
                // red, green and blue and row ends at 10; with Rgb, row 6 is skipped and rows 7 to
                // 9 fill red, green and blue.
                GetRedTextBox(box);
                SettingOptionalCalibratedValue(csv, box, ch, ref row, column);
                GetGreenTextBox(box);
                SettingOptionalCalibratedValue(csv, box, ch, ref row, column);
                GetBlueTextBox(box);
                SettingOptionalCalibratedValue(csv, box, ch, ref row, column);
            }
            else
            {
                // Without Cs, only white Lv is read: the current value from column 1 and the
                // target from column 2 of the same row. The x and y boxes are blanked, and row is
                // not advanced.
                string culture = MainWindow.MainInstance.NumberDecimalSep;
                csv.SetData<string>(row, column++, out temp);//現在値Lv
                // The file's "." is replaced with the main window's decimal separator, so "1.25"
                // becomes "1,25" when that separator is ",".
                whiteLv.Text = temp.ToString().Replace(".", culture) ?? string.Empty;
                whiteX.Text = String.Empty;
                whiteY.Text = String.Empty;
                csv.SetData<string>(row, column, out temp);
                whiteLvaft.Text = temp.ToString().Replace(".", culture) ?? string.Empty;
                whiteXaft.Text = String.Empty;
                whiteYaft.Text = String.Empty;
            }
        }

        /// <summary>
        /// Get White Text Box
        /// </summary>
        /// <param name="box">TextBox class</param>
        private void GetWhiteTextBox(TextBox[] box)
        {
            // Slot order is what SettingOptionalCalibratedValue relies on: 0 to 2 are the measured
            // Lv, x and y boxes and 3 to 5 the target boxes, matching the column order in a row.
            // The array must hold at least six elements.
            box[0] = this.whiteLv;
            box[1] = this.whiteX;
            box[2] = this.whiteY;
            box[3] = this.whiteLvaft;
            box[4] = this.whiteXaft;
            box[5] = this.whiteYaft;
        }

        /// <summary>
        /// Get Red Text Box
        /// </summary>
        /// <param name="box">TextBox class</param>
        private void GetRedTextBox(TextBox[] box)
        {
            // Same slot order as white, so the red row's six columns land in the matching boxes.
            box[0] = this.redLv;
            box[1] = this.redX;
            box[2] = this.redY;
            box[3] = this.redLvaft;
            box[4] = this.redXaft;
            box[5] = this.redYaft;
        }

        /// <summary>
        /// Get Green Text Box
        /// </summary>
        /// <param name="box">TextBox class</param>
        private void GetGreenTextBox(TextBox[] box)
        {
            // Same six-slot layout for green.
            box[0] = this.greenLv;
            box[1] = this.greenX;
            box[2] = this.greenY;
            box[3] = this.greenLvaft;
            box[4] = this.greenXaft;
            box[5] = this.greenYaft;
        }

        /// <summary>
        /// Get Blue Text Box
        /// </summary>
        /// <param name="box">TextBox class</param>
        private void GetBlueTextBox(TextBox[] box)
        {
            // Same six-slot layout for blue.
            box[0] = this.blueLv;
            box[1] = this.blueX;
            box[2] = this.blueY;
            box[3] = this.blueLvaft;
            box[4] = this.blueXaft;
            box[5] = this.blueYaft;
        }

        /// <summary>
        /// Setting Optional Calibrated Value
        /// </summary>
        /// <param name="csv">csv File</param>
        /// <param name="box">TextBox class</param>
        /// <param name="ch">selected CH</param>
        /// <param name="column">Used column Number</param>
        /// <param name="row">Used Row Number</param>
        private void SettingOptionalCalibratedValue(Model.CsvDataFile csv, TextBox[] box, int ch, ref int row, int column)
        {
            object temp;

            // Reads six consecutive columns of the current row into box[0] to box[5], starting at
            // column; with column 1, that means columns 1 to 6. column is passed by value, so the
            // caller's column stays at 1 for the next row.
            string culture = MainWindow.MainInstance.NumberDecimalSep;
            csv.SetData<string>(row, column++, out temp);
            // Each "." becomes the main window's decimal separator; Convert.ToString hands back
            // the string it is given.
            box[0].Text = Convert.ToString( temp.ToString().Replace(".", culture)) ?? string.Empty;

            csv.SetData<string>(row, column++, out temp);
            box[1].Text = Convert.ToString(temp.ToString().Replace(".", culture)) ?? string.Empty;

            csv.SetData<string>(row, column++, out temp);
            box[2].Text = Convert.ToString(temp.ToString().Replace(".", culture)) ?? string.Empty;

            csv.SetData<string>(row, column++, out temp);
            box[3].Text = Convert.ToString(temp.ToString().Replace(".", culture)) ?? string.Empty;

            csv.SetData<string>(row, column++, out temp);
            box[4].Text = Convert.ToString(temp.ToString().Replace(".", culture)) ?? string.Empty;

            csv.SetData<string>(row, column++, out temp);
            box[5].Text = Convert.ToString(temp.ToString().Replace(".", culture)) ?? string.Empty;

            // Advancing row by one here is what moves the caller on to the next colour row.
            row++;
        }


        /// <summary>
        /// Click Button to create file
        /// </summary>
        /// <param name="sender">the parameter is not used</param>
        /// <param name="e">the parameter is not used</param>
        private void btnFileWrite_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            if (MainWindow.MainInstance.IsProcess()) 
            {
                // 別の処理を実行中
                return;
            }
            MainWindow.MainInstance.SetProcess();
            try
            {
                // CheckInputData returns true when validation fails; the file is built only when
                // it returns false, and otherwise error 1011 is raised through IsError.
                bool isError = this.CheckInputData(true);

                if (!isError)
                {
                    Model.CsvDataFile csv = new Model.CsvDataFile();
                    //機種名の格納
                    string productName = MainWindow.MainInstance.GetProductName();

                    //バージョン情報の格納
                    string softVersion = csv.GetAssemblyVersion();

                    //設定値格納変数宣言
                    int ch = GetSelectedCh();
                    // The colour mode chooses between the two file layouts below.
                    Dradevio.ColorMode mode = GetColorSpaceNumber();
                    string IDcalib = this.txtIdforCalib.Text;

                    //CSV出力前処理
                    string[] chart = {"User Calibration",
                    "Instrument:",
                "Version:",
                "Color Space:",
                    "ID:",
                "Type of Calibration",
                    "White",
                    "Red",
                    "Green",
                    "Blue" };
                    string[] chart2 = { "User Calibration",
                    "Instrument:",
                    "Version:",
                    "ID:",
                    "White"};

                    //Data格納
                    int row = 0;

                    // Two layouts exist: a full one with colour space, calibration type and four
                    // colour rows, and a shorter one for Lv with only the white row.
                    if (mode != Dradevio.ColorMode.Lv)
                    {                      
                        // Labels go in column 0, one per row, in array order; the row indices used
                        // by the value calls below must stay in step with that order and with the
                        // rows the file-read handler parses.
                        foreach (string i in chart)
                        {
                            csv.Add(row, Model.CsvWriteType.CharacterString, i);
                            row++;
                        }

                        // Row 3 holds the colour mode as its integer value, and row 5 the
                        // calibration type, written with the ColorValueCalibTypeValue write type.
                        csv.Add(1, Model.CsvWriteType.CharacterString, productName);
                        csv.Add(2, Model.CsvWriteType.CharacterString, softVersion);
                        csv.Add(3, Model.CsvWriteType.IntValue, ((int)mode).ToString());
                        csv.Add(4, Model.CsvWriteType.CharacterString, IDcalib);
                        csv.Add(5, Model.CsvWriteType.ColorValueCalibTypeValue, caliblationType.ToString());
                        // The white, red, green and blue values for the selected channel are added
                        // by OutputSettingOptionalCalibratedValue_CS.
                        OutputSettingOptionalCalibratedValue_CS(csv, ch, mode);

                    }
                    else
                    {
                        foreach (string i in chart2)
                        {
                            csv.Add(row, Model.CsvWriteType.CharacterString, i);
                            row++;
                        }
                        // In the short layout the ID moves up to row 3, and
                        // OutputSettingOptionalCalibratedValue_LS adds the white values.
                        csv.Add(1, Model.CsvWriteType.CharacterString, productName);
                        csv.Add(2, Model.CsvWriteType.CharacterString, softVersion);
                        csv.Add(3, Model.CsvWriteType.CharacterString, IDcalib);
                        OutputSettingOptionalCalibratedValue_LS(csv, ch, mode);
                    }

						// 出力ファイル名の生成とチェック
						StringBuilder fileNameSb = new StringBuilder();
						fileNameSb.Clear();
						fileNameSb.Append("UserCalibrationData");
						// The name carries the save counter, so with UserCalibSaveCount at 2 the
						// output is UserCalibrationData2.txt.
						fileNameSb.Append(MainWindow.MainInstance.UserCalibSaveCount.ToString());
						fileNameSb.Append(".txt");
						Model.FileResult fResult = csv.OutputCsvData("", fileNameSb.ToString(), Peaks_LightColorApplication.Properties.Settings.Default.NormalFile, Model.CsvDataFile.Savetype.UserCal);
						if (fResult == Model.FileResult.Ng)
						{
							// A save result of Ng is reported as error 2012.
							this.SendErrorCode(2012);
						}
						else if (fResult == Model.FileResult.Ok)
						{
							// The counter advances only after a successful save, so after a failed
							// save the next attempt uses the same name.
							MainWindow.MainInstance.UserCalibSaveCount += 1;
						}
                }
                else
                {
                    MainWindow.MainInstance.IsError(this, 1011); //必須値が未入
                }
            }
            catch (Exception)
            {
                // Any exception while building or saving the file is reported as error 25.
                this.SendErrorCode(25);
            }
        }
    }
}
