/*
 * Reads the user-calibration form into data for the device, the CSV export and the stored
 * calibration state. The Execute handler is guarded by MainWindow's process flag. It validates the
 * inputs and sends the values for the current colour space, then ends the connection, shows the
 * error code, or clears the form's edit and error marks. Each MakeSend method reads the same grid
 * of text boxes (white, red, green and blue rows, with three value boxes per row, before and
 * after) into a pair of index-aligned lists, and reads the three boxes as whichever quantities its
 * colour space uses. The CSV helpers write those same boxes as strings, and RenewalCalibValueData
 * stores finished lists and calibration data on the selected channel of MainWindow's calibration
 * array.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Collections.Generic;
using Dradevio;

namespace Peaks_LightColorApplication.View {
    /// <summary>
    /// UserCalibrationView.xaml の相互作用ロジック
    /// </summary>
    public partial class UserCalibrationView : UserControl {
        /// <summary>
        /// CSVファイルが、CS303規格の場合です。
        /// </summary>
        /// <param name="csv">CSVファイルデータ</param>
        /// <param name="ch">選択されているタブ番号</param>
        /// <param name="colorMode">対象ユニット</param>
        private void OutputSettingOptionalCalibratedValue_CS(
            Model.CsvDataFile csv, int ch, ColorMode colorMode) {

            // The CS layout writes every colour as its own group under one first argument: 6 for
            // white, 7 for red, 8 for green and 9 for blue. Within a group the order is Lv, x, y
            // measured, then Lv, x, y corrected. Each value is the text box's text passed through
            // ChangeLanguageData and written as a character string, so nothing is parsed as a
            // number here.
            csv.Add(6, Model.CsvWriteType.CharacterString, 
                ChangeLanguageData(whiteLv.Text));

            csv.Add(6, Model.CsvWriteType.CharacterString,
                ChangeLanguageData(whiteX.Text));

            csv.Add(6, Model.CsvWriteType.CharacterString,
                ChangeLanguageData(whiteY.Text));

            csv.Add(6, Model.CsvWriteType.CharacterString,
                ChangeLanguageData(whiteLvaft.Text));

            csv.Add(6, Model.CsvWriteType.CharacterString,
                ChangeLanguageData(whiteXaft.Text));

            csv.Add(6, Model.CsvWriteType.CharacterString,
                ChangeLanguageData(whiteYaft.Text));

            // Red group, keyed 7, in the same six-value sequence as white: three measured boxes,
            // then three corrected boxes.
            csv.Add(7, Model.CsvWriteType.CharacterString, 
                ChangeLanguageData(redLv.Text));

            csv.Add(7, Model.CsvWriteType.CharacterString, 
                ChangeLanguageData(redX.Text));

            csv.Add(7, Model.CsvWriteType.CharacterString, 
                ChangeLanguageData(redY.Text));

            csv.Add(7, Model.CsvWriteType.CharacterString, 
                ChangeLanguageData(redLvaft.Text));

            csv.Add(7, Model.CsvWriteType.CharacterString, 
                ChangeLanguageData(redXaft.Text));

            csv.Add(7, Model.CsvWriteType.CharacterString, 
                ChangeLanguageData(redYaft.Text));

            // Green group, keyed 8, in the same sequence.
            csv.Add(8, Model.CsvWriteType.CharacterString, 
                ChangeLanguageData(greenLv.Text));

            csv.Add(8, Model.CsvWriteType.CharacterString, 
                ChangeLanguageData(greenX.Text));

            csv.Add(8, Model.CsvWriteType.CharacterString, 
                ChangeLanguageData(greenY.Text));

            csv.Add(8, Model.CsvWriteType.CharacterString, 
                ChangeLanguageData(greenLvaft.Text));

            csv.Add(8, Model.CsvWriteType.CharacterString, 
                ChangeLanguageData(greenXaft.Text));

            csv.Add(8, Model.CsvWriteType.CharacterString, 
                ChangeLanguageData(greenYaft.Text));

            // Blue group, keyed 9, in the same sequence; this is the last group the CS layout
            // writes.
            csv.Add(9, Model.CsvWriteType.CharacterString, 
                ChangeLanguageData(blueLv.Text));

            csv.Add(9, Model.CsvWriteType.CharacterString, 
                ChangeLanguageData(blueX.Text));

            csv.Add(9, Model.CsvWriteType.CharacterString, 
                ChangeLanguageData(blueY.Text));

            csv.Add(9, Model.CsvWriteType.CharacterString, 
                ChangeLanguageData(blueLvaft.Text));

            csv.Add(9, Model.CsvWriteType.CharacterString, 
                ChangeLanguageData(blueXaft.Text));

            csv.Add(9, Model.CsvWriteType.CharacterString, 
                ChangeLanguageData(blueYaft.Text));
        }

        /// <summary>
        /// CSVファイルが、LS200規格の場合です。
        /// </summary>
        /// <param name="csv">CSVファイルデータ</param>
        /// <param name="ch">選択されているタブ番号</param>
        /// <param name="colorMode">対象ユニット</param>
        private void OutputSettingOptionalCalibratedValue_LS(
            Model.CsvDataFile csv, int ch, ColorMode colorMode) {

            // The LS layout writes only white luminance: the measured Lv, then the corrected Lv,
            // both under 4. The x and y boxes and the red, green and blue rows are not written in
            // this layout.
            csv.Add(4, Model.CsvWriteType.CharacterString, 
                ChangeLanguageData(whiteLv.Text));

            csv.Add(4, Model.CsvWriteType.CharacterString, 
                ChangeLanguageData(whiteLvaft.Text));
        }

        /// <summary>
        /// btnExecute_Click(Execute)
        /// </summary>
        private void btnExecute_Click(object sender, RoutedEventArgs e) {

            // While MainWindow reports a process in progress, a further click returns here, so the
            // send below cannot start a second time on top of a running one.
            if (MainWindow.MainInstance.IsProcess()) {
                return;
            }
            // Sets the state that IsProcess tests, so that while it holds, both this handler and
            // the Cancel handler return at their first check.
            MainWindow.MainInstance.SetProcess();
            
            // Only the tab that MainWindow marks for this control's Name does any work; for any
            // other tab the click ends here after the process flag has been set.
            if (MainWindow.MainInstance.IsTabMarker(this.Name)) {//If this tab is a visible tab
                // A true result means at least one input failed. That skips the send entirely and
                // falls through to the 1011 report below.
                bool isInputError = CheckInputData(true);//Check in put error

                if (!isInputError) {
                    // The wait cursor covers the send; the line before the return puts the normal
                    // cursor back on each of the three result paths.
                    Mouse.OverrideCursor = Cursors.Wait;

                    // The colour space chosen here decides which kind of value SendColorValue
                    // sends.
                    ColorMode cm = GetColorSpaceNumber();
                    //Upon check that we don't have any errors, send the color values 
                    ReturnMessage sndcode = SendColorValue(cm);
                    // Code 10 is handled apart from other nonzero codes: it is not shown in the
                    // status box, and the connection is ended through CutoffBody instead.
                    if (sndcode.errorCode == 10) {//If the device is disconnected
                        MainWindow.MainInstance.CutoffBody();//Finish connection
                    } else if (sndcode.errorCode != 0) {//If return message is an error
                        // Any other nonzero code marks the text boxes through SetTextBoxError25
                        // and writes the numeric code into the status box. Labels and edit marks
                        // are left as they were.
                        SetTextBoxError25(true);
                        SendErrorCode(sndcode.errorCode);//Enter the Error code into status box
                    } else {//else if success
                        // Zero means success. The four calls reset the labels, the status boxes,
                        // the UserCalibration edit marker and the input error colours, so the form
                        // no longer shows a pending change.
                        ClearLabelColor();//Clear labels
                        ClearTextBoxStatus();//Clear status boxes
                        MainWindow.MainInstance.DeleteMarkingEditPoint("UserCalibration");//Delete makings that indicate edited 
                        SetErrorColorToAllInputValue(false);//Clear any error colors which may have been set.
                    }
                    // Clears the override for all three outcomes; the return then skips the
                    // input-error report that follows.
                    Mouse.OverrideCursor = null;
                    return;
                }
                //If there were some input errors
                MainWindow.MainInstance.IsError(this, 1011);

            }
        }

        /// <summary>
        /// Makes the data to first pass
        /// </summary>
        /// <param name="measureList">measurement value list type Lv</param>
        /// <param name="correctList">correction value list type Lv</param>
        private void MakeSendLvData(out List<Lv> measureList, out List<Lv> correctList) {
            //Obtain unit
            LuminanceUnit unit = (MainWindow.MainInstance != null)
                ? MainWindow.MainInstance.GetInfoData().Unit
                : default(LuminanceUnit);

            // One timestamp is taken here and stored on both entries, so the measured and
            // corrected values carry the same time.
            DateTime date = DateTime.Now;
            measureList = new List<Lv>();
            correctList = new List<Lv>();

            // Only white luminance is used. Each list gets exactly one entry whatever
            // caliblationType is, and the x and y boxes are not read.
            Lv lv = new Lv(unit, 0);
            lv.Date = date;
            lv.lv = Convert.ToDouble(whiteLv.Text);
            lv.Id = txtIdforCalib.Text;
            measureList.Add(lv);

            Lv lvaft = new Lv(unit, 0);
            lvaft.Date = date;
            // The corrected value comes from the after box of the same white row, giving index 0
            // in both lists the same colour.
            lvaft.lv = Convert.ToDouble(whiteLvaft.Text);
            lvaft.Id = txtIdforCalib.Text;
            correctList.Add(lvaft);
        }

        /// <summary>
        /// data to be sent during the first pass
        /// </summary>
        /// <param name="measureList">measurement value list type Lvxy</param>
        /// <param name="correctList">correction value list type Lvxy</param>
        private void MakeSendLvxyData(out List<Lvxy> measureList,
            out List<Lvxy> correctList) {

            // Both lists start empty, so a caliblationType that matches neither block below
            // returns two empty lists.
            measureList = new List<Lvxy>();
            correctList = new List<Lvxy>();
            //Obtain the time
            DateTime date = DateTime.Now;
            // With no MainWindow instance the unit falls back to the enum's default value instead
            // of failing.
            LuminanceUnit unit = (MainWindow.MainInstance != null) 
                ? MainWindow.MainInstance.GetInfoData().Unit 
                : default(LuminanceUnit);

            // This pair serves the white entry; the RGB block replaces both with new instances
            // before each colour, so setting red values cannot change the white entry already in
            // the list.
            Lvxy lvxy = new Lvxy(unit, 0, 0, 0);
            Lvxy lvxyaft = new Lvxy(unit, 0, 0, 0);
            // single point and multipoint calibrations (only white)
            if (caliblationType == CaliblationType.SinglePoint 
                || caliblationType == CaliblationType.Rgbw) {

                // This block runs for SinglePoint and Rgbw, so white is always index 0 when
                // present. An empty box is replaced by "0.0" and becomes zero instead of throwing,
                // but non-numeric text still throws FormatException.
                lvxy.Lv = Convert.ToDouble(whiteLv.Text.Equals(string.Empty) ? "0.0" : whiteLv.Text);
                lvxy.x = Convert.ToDouble(whiteX.Text.Equals(string.Empty) ? "0.0" : whiteX.Text);
                lvxy.y = Convert.ToDouble(whiteY.Text.Equals(string.Empty) ? "0.0" : whiteY.Text);
                lvxy.Id = txtIdforCalib.Text;
                lvxy.Date = date;
                measureList.Add(lvxy);

                // After-calibration values come from the matching Lvaft, Xaft and Yaft boxes of
                // the same row. For example, whiteXaft = "" gives x = 0.
                lvxyaft.Lv = Convert.ToDouble(whiteLvaft.Text.Equals(string.Empty) ? "0.0" : whiteLvaft.Text);
                lvxyaft.x = Convert.ToDouble(whiteXaft.Text.Equals(string.Empty) ? "0.0" : whiteXaft.Text);
                lvxyaft.y = Convert.ToDouble(whiteYaft.Text.Equals(string.Empty) ? "0.0" : whiteYaft.Text);
                lvxyaft.Date = date;
                correctList.Add(lvxyaft);
            }

            // multipoint calibration (rgb)
            if (caliblationType == CaliblationType.Rgb 
                || caliblationType == CaliblationType.Rgbw) {

                // This block runs for Rgb and Rgbw and appends red, green and blue in that order.
                // The list sizes are 1 for SinglePoint, 3 for Rgb and 4 for Rgbw (white, red,
                // green, blue). Measured and corrected entries are added in step, so index i in
                // both lists always describes the same colour.
                lvxy = new Lvxy(unit, 0, 0, 0);
                lvxyaft = new Lvxy(unit, 0, 0, 0);
                lvxy.Lv = Convert.ToDouble(redLv.Text.Equals(string.Empty) ? "0.0" : redLv.Text);
                lvxy.x = Convert.ToDouble(redX.Text.Equals(string.Empty) ? "0.0" : redX.Text);
                lvxy.y = Convert.ToDouble(redY.Text.Equals(string.Empty) ? "0.0" : redY.Text);
                lvxy.Id = txtIdforCalib.Text;
                lvxy.Date = date;
                measureList.Add(lvxy);

                lvxyaft.Lv = Convert.ToDouble(redLvaft.Text.Equals(string.Empty) ? "0.0" : redLvaft.Text);
                lvxyaft.x = Convert.ToDouble(redXaft.Text.Equals(string.Empty) ? "0.0" : redXaft.Text);
                lvxyaft.y = Convert.ToDouble(redYaft.Text.Equals(string.Empty) ? "0.0" : redYaft.Text);
                lvxyaft.Date = date;
                correctList.Add(lvxyaft);

                // Green entry: new instances again, with the same empty-to-zero rule as above.
                lvxy = new Lvxy(unit, 0, 0, 0);
                lvxyaft = new Lvxy(unit, 0, 0, 0);
                lvxy.Lv = Convert.ToDouble(greenLv.Text.Equals(string.Empty) ? "0.0" : greenLv.Text);
                lvxy.x = Convert.ToDouble(greenX.Text.Equals(string.Empty) ? "0.0" : greenX.Text);
                lvxy.y = Convert.ToDouble(greenY.Text.Equals(string.Empty) ? "0.0" : greenY.Text);
                lvxy.Id = txtIdforCalib.Text;
                measureList.Add(lvxy);

                lvxyaft.Lv = Convert.ToDouble(greenLvaft.Text.Equals(string.Empty) ? "0.0" : greenLvaft.Text);
                lvxyaft.x = Convert.ToDouble(greenXaft.Text.Equals(string.Empty) ? "0.0" : greenXaft.Text);
                lvxyaft.y = Convert.ToDouble(greenYaft.Text.Equals(string.Empty) ? "0.0" : greenYaft.Text);
                lvxyaft.Date = date;
                correctList.Add(lvxyaft);

                // Blue entry: the last pair appended, so it sits at index 2 for Rgb and at index 3
                // for Rgbw.
                lvxy = new Lvxy(unit, 0, 0, 0);
                lvxyaft = new Lvxy(unit, 0, 0, 0);
                lvxy.Lv = Convert.ToDouble(blueLv.Text.Equals(string.Empty) ? "0.0" : blueLv.Text);
                lvxy.x = Convert.ToDouble(blueX.Text.Equals(string.Empty) ? "0.0" : blueX.Text);
                lvxy.y = Convert.ToDouble(blueY.Text.Equals(string.Empty) ? "0.0" : blueY.Text);
                lvxy.Date = date;
                lvxy.Id = txtIdforCalib.Text;
                measureList.Add(lvxy);

                lvxyaft.Lv = Convert.ToDouble(blueLvaft.Text.Equals(string.Empty) ? "0.0" : blueLvaft.Text);
                lvxyaft.x = Convert.ToDouble(blueXaft.Text.Equals(string.Empty) ? "0.0" : blueXaft.Text);
                lvxyaft.y = Convert.ToDouble(blueYaft.Text.Equals(string.Empty) ? "0.0" : blueYaft.Text);
                lvxyaft.Date = date;
                correctList.Add(lvxyaft);
            }
        }

        /// <summary>
        /// 送付するデータを始める
        /// </summary>
        /// <param name="measureList">測定値リスト型Lvudvd</param>
        /// <param name="correctList">補正値リスト型Lvudvd</param>
        private void MakeSendLvudvdData(out List<Lvudvd> measureList,
            out List<Lvudvd> correctList) {

            // Both lists start empty; only the two caliblationType blocks below add to them.
            measureList = new List<Lvudvd>();
            correctList = new List<Lvudvd>();
            //Obtain the time
            DateTime date = DateTime.Now;
            LuminanceUnit unit = (MainWindow.MainInstance != null)
                ? MainWindow.MainInstance.GetInfoData().Unit
                : default(LuminanceUnit);

            // Same box grid as MakeSendLvxyData: the first box of a row is Lv, the second goes to
            // ud and the third to vd.
            Lvudvd lvudvd = new Lvudvd(unit, 0, 0, 0);
            Lvudvd lvudvdaft = new Lvudvd(unit, 0, 0, 0);
            // single point and multipoint calibrations (only white)
            if (caliblationType == CaliblationType.SinglePoint 
                || caliblationType == CaliblationType.Rgbw) {

                // Unlike MakeSendLvxyData, empty text is not replaced with zero here, so any empty
                // box in a row being read throws FormatException.
                lvudvd.Lv = Convert.ToDouble(whiteLv.Text);
                lvudvd.ud = Convert.ToDouble(whiteX.Text);
                lvudvd.vd = Convert.ToDouble(whiteY.Text);
                lvudvd.Id = txtIdforCalib.Text;
                lvudvd.Date = date;
                measureList.Add(lvudvd);

                lvudvdaft.Lv = Convert.ToDouble(whiteLvaft.Text);
                lvudvdaft.ud = Convert.ToDouble(whiteXaft.Text);
                lvudvdaft.vd = Convert.ToDouble(whiteYaft.Text);
                lvudvdaft.Date = date;
                correctList.Add(lvudvdaft);
            }

            // multipoint calibration (rgb)
            if (caliblationType == CaliblationType.Rgb 
                || caliblationType == CaliblationType.Rgbw) {

                // New instances for red keep the white entry already added from being changed by
                // the assignments below.
                lvudvd = new Lvudvd(unit, 0, 0, 0);
                lvudvdaft = new Lvudvd(unit, 0, 0, 0);
                lvudvd.Lv = Convert.ToDouble(redLv.Text);
                lvudvd.ud = Convert.ToDouble(redX.Text);
                lvudvd.vd = Convert.ToDouble(redY.Text);
                lvudvd.Id = txtIdforCalib.Text;
                lvudvd.Date = date;
                measureList.Add(lvudvd);

                lvudvdaft.Lv = Convert.ToDouble(redLvaft.Text);
                lvudvdaft.ud = Convert.ToDouble(redXaft.Text);
                lvudvdaft.vd = Convert.ToDouble(redYaft.Text);
                lvudvdaft.Date = date;
                lvudvdaft.Id = txtIdforCalib.Text;
                correctList.Add(lvudvdaft);

                // Green entry, read from the green row's boxes in the same before/after order.
                lvudvd = new Lvudvd(unit, 0, 0, 0);
                lvudvdaft = new Lvudvd(unit, 0, 0, 0);
                lvudvd.Lv = Convert.ToDouble(greenLv.Text);
                lvudvd.ud = Convert.ToDouble(greenX.Text);
                lvudvd.vd = Convert.ToDouble(greenY.Text);
                lvudvd.Id = txtIdforCalib.Text;
                lvudvd.Date = date;
                measureList.Add(lvudvd);

                lvudvdaft.Lv = Convert.ToDouble(greenLvaft.Text);
                lvudvdaft.ud = Convert.ToDouble(greenXaft.Text);
                lvudvdaft.vd = Convert.ToDouble(greenYaft.Text);
                lvudvdaft.Date = date;
                lvudvdaft.Id = txtIdforCalib.Text;
                correctList.Add(lvudvdaft);

                // Blue entry, appended last, which keeps both lists in white, red, green, blue
                // order for Rgbw.
                lvudvd = new Lvudvd(unit, 0, 0, 0);
                lvudvdaft = new Lvudvd(unit, 0, 0, 0);
                lvudvd.Lv = Convert.ToDouble(blueLv.Text);
                lvudvd.ud = Convert.ToDouble(blueX.Text);
                lvudvd.vd = Convert.ToDouble(blueY.Text);
                lvudvd.Id = txtIdforCalib.Text;
                lvudvd.Date = date;
                measureList.Add(lvudvd);

                lvudvdaft.Lv = Convert.ToDouble(blueLvaft.Text);
                lvudvdaft.ud = Convert.ToDouble(blueXaft.Text);
                lvudvdaft.vd = Convert.ToDouble(blueYaft.Text);
                lvudvdaft.Date = date;
                lvudvdaft.Id = txtIdforCalib.Text;
                correctList.Add(lvudvdaft);
            }
        }

        /// <summary>
        /// 送付するデータを始める
        /// </summary>
        /// <param name="measureList">測定値リスト型LvTcpDuv</param>
        /// <param name="correctList">補正値リスト型LvTcpDuv</param>
        private void MakeSendLvTcpDuvData(out List<LvTcpDuv> measureList,
            out List<LvTcpDuv> correctList) {

            // Both lists start empty; with neither block taken they are returned empty.
            measureList = new List<LvTcpDuv>();
            correctList = new List<LvTcpDuv>();

            //Obtain the time
            DateTime date = DateTime.Now;
            //Obtain the measure (set to nd by default)
            LuminanceUnit unit = MainWindow.MainInstance == null
                ? default(LuminanceUnit)
                : MainWindow.MainInstance.GetInfoData().Unit;

            // In this colour space the first box of each row is Lv, the second feeds Tcp and the
            // third feeds duv.
            LvTcpDuv lvtuv = new LvTcpDuv(unit, 0, 0, 0);
            LvTcpDuv lvtuvaft = new LvTcpDuv(unit, 0, 0, 0);
            // single point and multipoint calibrations (only white)
            if (caliblationType == CaliblationType.SinglePoint || 
                caliblationType == CaliblationType.Rgbw) {

                // White is read only for SinglePoint and Rgbw. Text is parsed directly, so an
                // empty box throws FormatException.
                lvtuv.Lv = Convert.ToDouble(whiteLv.Text);
                lvtuv.Tcp = Convert.ToDouble(whiteX.Text);
                lvtuv.duv = Convert.ToDouble(whiteY.Text);
                lvtuv.Id = txtIdforCalib.Text;
                lvtuv.Date = date;
                measureList.Add(lvtuv);

                lvtuvaft.Lv = Convert.ToDouble(whiteLvaft.Text);
                lvtuvaft.Tcp = Convert.ToDouble(whiteXaft.Text);
                lvtuvaft.duv = Convert.ToDouble(whiteYaft.Text);
                lvtuvaft.Date = date;
                lvtuvaft.Id = txtIdforCalib.Text;
                correctList.Add(lvtuvaft);
            }

            // multipoint calibration (rgb)
            if (caliblationType ==  CaliblationType.Rgb ||
                caliblationType == CaliblationType.Rgbw) {

                // A fresh pair for each colour keeps earlier list entries unchanged when later
                // properties are set.
                lvtuv = new LvTcpDuv(unit, 0, 0, 0);
                lvtuvaft = new LvTcpDuv(unit, 0, 0, 0);

                lvtuv.Lv = Convert.ToDouble(redLv.Text);
                lvtuv.Tcp = Convert.ToDouble(redX.Text);
                lvtuv.duv = Convert.ToDouble(redY.Text);
                lvtuv.Id = txtIdforCalib.Text;
                lvtuv.Date = date;
                measureList.Add(lvtuv);

                lvtuvaft.Lv = Convert.ToDouble(redLvaft.Text);
                lvtuvaft.Tcp = Convert.ToDouble(redXaft.Text);
                lvtuvaft.duv = Convert.ToDouble(redYaft.Text);
                lvtuvaft.Date = date;
                lvtuvaft.Id = txtIdforCalib.Text;
                correctList.Add(lvtuvaft);

                // Green entry, read from the green row in the same Lv, Tcp, duv order.
                lvtuv = new LvTcpDuv(unit, 0, 0, 0);
                lvtuvaft = new LvTcpDuv(unit, 0, 0, 0);
                lvtuv.Lv = Convert.ToDouble(greenLv.Text);
                lvtuv.Tcp = Convert.ToDouble(greenX.Text);
                lvtuv.duv = Convert.ToDouble(greenY.Text);
                lvtuv.Id = txtIdforCalib.Text;
                lvtuv.Date = date;
                measureList.Add(lvtuv);

                lvtuvaft.Lv = Convert.ToDouble(greenLvaft.Text);
                lvtuvaft.Tcp = Convert.ToDouble(greenXaft.Text);
                lvtuvaft.duv = Convert.ToDouble(greenYaft.Text);
                lvtuvaft.Date = date;
                lvtuvaft.Id = txtIdforCalib.Text;
                correctList.Add(lvtuvaft);

                // Blue entry, appended last.
                lvtuv = new LvTcpDuv(unit, 0, 0, 0);
                lvtuvaft = new LvTcpDuv(unit, 0, 0, 0);
                lvtuv.Lv = Convert.ToDouble(blueLv.Text);
                lvtuv.Tcp = Convert.ToDouble(blueX.Text);
                lvtuv.duv = Convert.ToDouble(blueY.Text);
                lvtuv.Id = txtIdforCalib.Text;
                lvtuv.Date = date;
                measureList.Add(lvtuv);

                lvtuvaft.Lv = Convert.ToDouble(blueLvaft.Text);
                lvtuvaft.Tcp = Convert.ToDouble(blueXaft.Text);
                lvtuvaft.duv = Convert.ToDouble(blueYaft.Text);
                lvtuvaft.Date = date;
                lvtuvaft.Id = txtIdforCalib.Text;
                correctList.Add(lvtuvaft);
            }
        }

        /// <summary>
        /// 送付するデータを始める
        /// </summary>
        /// <param name="measureList">測定値リスト型XYZ</param>
        /// <param name="correctList">補正値リスト型XYZ</param>
        private void MakeSendXyzData(out List<XYZ> measureList, 
            out List<XYZ> correctList) {

            // Both lists start empty; only the blocks below fill them.
            measureList = new List<XYZ>();
            correctList = new List<XYZ>();

            // XYZ is built from three numbers alone. No LuminanceUnit is fetched in this method,
            // unlike the other MakeSend methods.
            XYZ xyz = new XYZ(0, 0, 0);
            XYZ xyzaft = new XYZ(0, 0, 0);
            DateTime date = DateTime.Now;
            // single point and multipoint calibrations (only white)
            if (caliblationType == CaliblationType.SinglePoint || 
                caliblationType == CaliblationType.Rgbw) {

                // The row's three boxes are read as X, Y and Z in turn. For example, a white row
                // of "100", "0.31" and "0.32" gives X = 100, Y = 0.31 and Z = 0.32. Empty text
                // throws FormatException.
                xyz.X = Convert.ToDouble(whiteLv.Text);
                xyz.Y = Convert.ToDouble(whiteX.Text);
                xyz.Z = Convert.ToDouble(whiteY.Text);
                xyz.Id = txtIdforCalib.Text;
                xyz.Date = date;
                measureList.Add(xyz);

                xyzaft.X = Convert.ToDouble(whiteLvaft.Text);
                xyzaft.Y = Convert.ToDouble(whiteXaft.Text);
                xyzaft.Z = Convert.ToDouble(whiteYaft.Text);
                xyzaft.Id = txtIdforCalib.Text;
                xyzaft.Date = date;
                correctList.Add(xyzaft);
            }

            // multipoint calibration (rgb)
            if (caliblationType ==  CaliblationType.Rgb || 
                caliblationType == CaliblationType.Rgbw) {

                // New instances for red keep the white entry intact. The same three-box mapping to
                // X, Y and Z applies to every colour.
                xyz = new XYZ(0, 0, 0);
                xyzaft = new XYZ(0, 0, 0);
                xyz.X = Convert.ToDouble(redLv.Text);
                xyz.Y = Convert.ToDouble(redX.Text);
                xyz.Z = Convert.ToDouble(redY.Text);
                xyz.Id = txtIdforCalib.Text;
                xyz.Date = date;
                measureList.Add(xyz);

                xyzaft.X = Convert.ToDouble(redLvaft.Text);
                xyzaft.Y = Convert.ToDouble(redXaft.Text);
                xyzaft.Z = Convert.ToDouble(redYaft.Text);
                xyzaft.Id = txtIdforCalib.Text;
                xyzaft.Date = date;
                correctList.Add(xyzaft);

                // Green entry.
                xyz = new XYZ(0, 0, 0);
                xyzaft = new XYZ(0, 0, 0);
                xyz.X = Convert.ToDouble(greenLv.Text);
                xyz.Y = Convert.ToDouble(greenX.Text);
                xyz.Z = Convert.ToDouble(greenY.Text);
                xyz.Id = txtIdforCalib.Text;
                xyz.Date = date;
                measureList.Add(xyz);

                xyzaft.X = Convert.ToDouble(greenLvaft.Text);
                xyzaft.Y = Convert.ToDouble(greenXaft.Text);
                xyzaft.Z = Convert.ToDouble(greenYaft.Text);
                xyzaft.Id = txtIdforCalib.Text;
                xyzaft.Date = date;
                correctList.Add(xyzaft);

                // Blue entry, appended last.
                xyz = new XYZ(0, 0, 0);
                xyzaft = new XYZ(0, 0, 0);
                xyz.X = Convert.ToDouble(blueLv.Text);
                xyz.Y = Convert.ToDouble(blueX.Text);
                xyz.Z = Convert.ToDouble(blueY.Text);
                xyz.Id = txtIdforCalib.Text;
                xyz.Date = date;
                measureList.Add(xyz);

                xyzaft.X = Convert.ToDouble(blueLvaft.Text);
                xyzaft.Y = Convert.ToDouble(blueXaft.Text);
                xyzaft.Z = Convert.ToDouble(blueYaft.Text);
                xyzaft.Id = txtIdforCalib.Text;
                xyzaft.Date = date;
                correctList.Add(xyzaft);
            }
        }

        /// <summary>
        /// 送付するデータを始める
        /// </summary>
        /// <param name="measureList">測定値リスト型LvDwPe</param>
        /// <param name="correctList">補正値リスト型LvDwPe</param>
        private void MakeSendLvDwPeData(out List<LvDwPe> measureList,
            out List<LvDwPe> correctList) {

            // Both lists start empty; only the blocks below fill them.
            measureList = new List<LvDwPe>();
            correctList = new List<LvDwPe>();

            //Obtain the time
            DateTime date = DateTime.Now;
            //Obtain measure (nd by default)
            LuminanceUnit unit = (MainWindow.MainInstance != null) 
                ? MainWindow.MainInstance.GetInfoData().Unit 
                : default(LuminanceUnit);

            // In this colour space the first box of each row is Lv, the second feeds Dw and the
            // third feeds Pe. As in the other methods, the unit falls back to its default when
            // MainWindow has no instance.
            LvDwPe lvdwpe = new LvDwPe(unit, 0, 0, 0);
            LvDwPe lvdwpeaft = new LvDwPe(unit, 0, 0, 0);
            // single point and multipoint calibrations (only white)
            if (caliblationType == CaliblationType.SinglePoint 
                || caliblationType == CaliblationType.Rgbw) {

                // White is read for SinglePoint and Rgbw. There is no empty-text fallback, so an
                // empty box throws FormatException.
                lvdwpe.Lv = Convert.ToDouble(whiteLv.Text);
                lvdwpe.Dw = Convert.ToDouble(whiteX.Text);
                lvdwpe.Pe = Convert.ToDouble(whiteY.Text);
                lvdwpe.Id = txtIdforCalib.Text;
                lvdwpe.Date = date;
                measureList.Add(lvdwpe);

                lvdwpeaft.Lv = Convert.ToDouble(whiteLvaft.Text);
                lvdwpeaft.Dw = Convert.ToDouble(whiteXaft.Text);
                lvdwpeaft.Pe = Convert.ToDouble(whiteYaft.Text);
                lvdwpeaft.Id = txtIdforCalib.Text;
                lvdwpeaft.Date = date;
                correctList.Add(lvdwpeaft);
            }

            // multipoint calibration (rgb)
            if (caliblationType ==  CaliblationType.Rgb 
                || caliblationType == CaliblationType.Rgbw) {

                // A fresh pair for each colour; red, green and blue follow in that order, keeping
                // both lists index-aligned.
                lvdwpe = new LvDwPe(unit, 0, 0, 0);
                lvdwpeaft = new LvDwPe(unit, 0, 0, 0);
                lvdwpe.Lv = Convert.ToDouble(redLv.Text);
                lvdwpe.Dw = Convert.ToDouble(redX.Text);
                lvdwpe.Pe = Convert.ToDouble(redY.Text);
                lvdwpe.Id = txtIdforCalib.Text;
                lvdwpe.Date = date;
                measureList.Add(lvdwpe);

                lvdwpeaft.Lv = Convert.ToDouble(redLvaft.Text);
                lvdwpeaft.Dw = Convert.ToDouble(redXaft.Text);
                lvdwpeaft.Pe = Convert.ToDouble(redYaft.Text);
                lvdwpeaft.Id = txtIdforCalib.Text;
                lvdwpeaft.Date = date;
                correctList.Add(lvdwpeaft);

                // Green entry.
                lvdwpe = new LvDwPe(unit, 0, 0, 0);
                lvdwpeaft = new LvDwPe(unit, 0, 0, 0);
                lvdwpe.Lv = Convert.ToDouble(greenLv.Text);
                lvdwpe.Dw = Convert.ToDouble(greenX.Text);
                lvdwpe.Pe = Convert.ToDouble(greenY.Text);
                lvdwpe.Id = txtIdforCalib.Text;
                lvdwpe.Date = date;
                measureList.Add(lvdwpe);

                lvdwpeaft.Lv = Convert.ToDouble(greenLvaft.Text);
                lvdwpeaft.Dw = Convert.ToDouble(greenXaft.Text);
                lvdwpeaft.Pe = Convert.ToDouble(greenYaft.Text);
                lvdwpeaft.Id = txtIdforCalib.Text;
                lvdwpeaft.Date = date;
                correctList.Add(lvdwpeaft);

                // Blue entry, appended last.
                lvdwpe = new LvDwPe(unit, 0, 0, 0);
                lvdwpeaft = new LvDwPe(unit, 0, 0, 0);
                lvdwpe.Lv = Convert.ToDouble(blueLv.Text);
                lvdwpe.Dw = Convert.ToDouble(blueX.Text);
                lvdwpe.Pe = Convert.ToDouble(blueY.Text);
                lvdwpe.Id = txtIdforCalib.Text;
                lvdwpe.Date = date;
                measureList.Add(lvdwpe);

                lvdwpeaft.Lv = Convert.ToDouble(blueLvaft.Text);
                lvdwpeaft.Dw = Convert.ToDouble(blueXaft.Text);
                lvdwpeaft.Pe = Convert.ToDouble(blueYaft.Text);
                lvdwpeaft.Id = txtIdforCalib.Text;
                lvdwpeaft.Date = date;
                correctList.Add(lvdwpeaft);
            }
        }

        /// <summary>
        /// Calibration data update
        /// </summary>
        /// <param name="measureList">測定値リスト</param>
        /// <param name="correctList">補正値リスト</param>
        /// <param name="calibData">校正データ</param>
        private void RenewalCalibValueData(object measureList, 
            object correctList, object calibData) {
            
            // Changes are written into the array that GetCalibrationData returns, at the index of
            // the selected channel.
            Model.CalibrationArray calibrationData = 
                MainWindow.MainInstance.GetCalibrationData();
            int ch = GetSelectedCh();
            // GetSelectedCh returns -1 when no channel is selected, and the method then changes
            // nothing.
            if (ch != -1) {
                // The object parameters are cast here. calibData must be a UserCalibData and both
                // lists must be List<MeasurementData>, or InvalidCastException is thrown. Because
                // List<T> is not covariant, a List of Lvxy or of another MakeSend type fails this
                // cast even if the element type derives from MeasurementData. A null argument
                // passes the cast and is stored as null.
                calibrationData[ch].CalibData = (UserCalibData)calibData;
                calibrationData[ch].MeasurementDataList = (List<MeasurementData>)measureList;
                calibrationData[ch].CorrectDataList = (List<MeasurementData>)correctList;
            }
        }

        /// <summary>
        /// Cancel button (btnCancelforCalib) click event
        /// </summary>
        private void btnCancelforCalib_Click(object sender, RoutedEventArgs e) {
            // As in Execute, a click while a process is in progress is ignored.
            if (MainWindow.MainInstance.IsProcess()) {
                return;
            }
            // Sets the process state before deciding whether there is anything to cancel.
            MainWindow.MainInstance.SetProcess();
            // SetCancelData runs only when MainWindow reports this tab as edited; for an unedited
            // tab the click changes nothing on the form.
            if (MainWindow.MainInstance.IsTabEdited(this.Name)) {
                SetCancelData();
            }
        }
    }
}
