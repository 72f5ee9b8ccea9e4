/*
 * Handles the text boxes and buttons of the user calibration screen. It covers per-field focus and
 * key handlers, clearing and locking the white, red, green and blue measurement boxes, and
 * deciding which buttons are enabled. Each color has boxes for Lv, x and y before calibration and
 * a matching set suffixed aft, and the emptiness checks here read the Text of those boxes
 * directly. SettingButtonStatus picks SetControlWhenConnect or SetControlWhenCutting from the
 * connection state held by MainWindow.MainInstance. Both layouts consult IsNotSetData and
 * ScreenLib.IsDataEdit before allowing write and execute, and the checked radio button
 * (rbtnOnePointCalib, rbtnRgb or rbtnRgbW) decides which color groups count.
 */
namespace Peaks_LightColorApplication.View {
    using Microsoft.Win32;
    using Peaks_LightColorApplication.Properties;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Input;
    using System.Windows.Markup;
    using System.Windows.Media;
    
    public partial class UserCalibrationView : UserControl, IComponentConnector {
        
        /// <summary>
        /// Locks (true) or unlocks (false) all six green boxes, before and aft, as one group.
        /// Locking also paints them with the read-only brush and wipes their text, so a locked
        /// group never keeps values. Unlocking only repaints with the enable brush and leaves any
        /// text in place, so a caller that wants empty boxes must clear them separately, for
        /// example with ClearGreenLvxy.
        /// </summary>
        private void SetGreenTextBoxReadOnly(bool flg) {
            this.greenLv.IsReadOnly = flg;
            this.greenX.IsReadOnly = flg;
            this.greenY.IsReadOnly = flg;
            this.greenLvaft.IsReadOnly = flg;
            this.greenXaft.IsReadOnly = flg;
            this.greenYaft.IsReadOnly = flg;
            if (flg) {
                this.greenLv.Background = ((Brush)(MainWindow.MainInstance.GetReadOnlyColor()));
                this.greenX.Background = ((Brush)(MainWindow.MainInstance.GetReadOnlyColor()));
                this.greenY.Background = ((Brush)(MainWindow.MainInstance.GetReadOnlyColor()));
                this.greenLv.Text = string.Empty;
                this.greenX.Text = string.Empty;
                this.greenY.Text = string.Empty;
                this.greenLvaft.Background = ((Brush)(MainWindow.MainInstance.GetReadOnlyColor()));
                this.greenXaft.Background = ((Brush)(MainWindow.MainInstance.GetReadOnlyColor()));
                this.greenYaft.Background = ((Brush)(MainWindow.MainInstance.GetReadOnlyColor()));
                this.greenLvaft.Text = string.Empty;
                this.greenXaft.Text = string.Empty;
                this.greenYaft.Text = string.Empty;
            } else {
                this.greenLv.Background = ((Brush)(MainWindow.MainInstance.GetEnableColor()));
                this.greenX.Background = ((Brush)(MainWindow.MainInstance.GetEnableColor()));
                this.greenY.Background = ((Brush)(MainWindow.MainInstance.GetEnableColor()));
                this.greenLvaft.Background = ((Brush)(MainWindow.MainInstance.GetEnableColor()));
                this.greenXaft.Background = ((Brush)(MainWindow.MainInstance.GetEnableColor()));
                this.greenYaft.Background = ((Brush)(MainWindow.MainInstance.GetEnableColor()));
            }
        }
        
        /// <summary>
        /// Applies the same rule as the green version to the six blue boxes: true locks the boxes,
        /// paints them with the read-only brush and empties them, while false only unlocks and
        /// repaints them, keeping the text.
        /// </summary>
        private void SetBlueTextBoxReadOnly(bool flg) {
            this.blueLv.IsReadOnly = flg;
            this.blueX.IsReadOnly = flg;
            this.blueY.IsReadOnly = flg;
            this.blueLvaft.IsReadOnly = flg;
            this.blueXaft.IsReadOnly = flg;
            this.blueYaft.IsReadOnly = flg;
            if (flg) {
                this.blueLv.Background = ((Brush)(MainWindow.MainInstance.GetReadOnlyColor()));
                this.blueX.Background = ((Brush)(MainWindow.MainInstance.GetReadOnlyColor()));
                this.blueY.Background = ((Brush)(MainWindow.MainInstance.GetReadOnlyColor()));
                this.blueLv.Text = string.Empty;
                this.blueX.Text = string.Empty;
                this.blueY.Text = string.Empty;
                this.blueLvaft.Background = ((Brush)(MainWindow.MainInstance.GetReadOnlyColor()));
                this.blueXaft.Background = ((Brush)(MainWindow.MainInstance.GetReadOnlyColor()));
                this.blueYaft.Background = ((Brush)(MainWindow.MainInstance.GetReadOnlyColor()));
                this.blueLvaft.Text = string.Empty;
                this.blueXaft.Text = string.Empty;
                this.blueYaft.Text = string.Empty;
            } else {
                this.blueLv.Background = ((Brush)(MainWindow.MainInstance.GetEnableColor()));
                this.blueX.Background = ((Brush)(MainWindow.MainInstance.GetEnableColor()));
                this.blueY.Background = ((Brush)(MainWindow.MainInstance.GetEnableColor()));
                this.blueLvaft.Background = ((Brush)(MainWindow.MainInstance.GetEnableColor()));
                this.blueXaft.Background = ((Brush)(MainWindow.MainInstance.GetEnableColor()));
                this.blueYaft.Background = ((Brush)(MainWindow.MainInstance.GetEnableColor()));
            }
        }
        
        /// <summary>
        /// Selecting all text on focus lets a typed value replace the old one instead of being
        /// inserted into it. Every GotFocus handler below does the same for its own box.
        /// </summary>
        private void WhiteLv_GotFocus(object sender, RoutedEventArgs e) {
            this.whiteLv.SelectAll();
        }
        
        /// <summary>
        /// Key input is screened by ScreenLib.CheckedInputData with the length limit from
        /// Settings.Default.MaxInputLength. Every KeyDown handler in this file passes the same
        /// arguments, so a field that needs a different limit must change only its own handler. A
        /// new ScreenLib is created per key press, and this handler keeps nothing between presses.
        /// </summary>
        private void WhiteLv_KeyDown(object sender, KeyEventArgs e) {
            ScreenLib objScreen = new ScreenLib();
            objScreen.CheckedInputData(sender, e, Settings.Default.MaxInputLength, true, null);
        }

        private void WhiteLv_LostFocus(object sender, RoutedEventArgs e) {
        }
        
        private void WhiteX_GotFocus(object sender, RoutedEventArgs e) {
            this.whiteX.SelectAll();
        }
        
        private void WhiteX_KeyDown(object sender, KeyEventArgs e) {
            ScreenLib objScreen = new ScreenLib();
            objScreen.CheckedInputData(sender, e, Settings.Default.MaxInputLength, true, null);
        }

        private void WhiteX_LostFocus(object sender, RoutedEventArgs e) {
        }
        
        private void WhiteY_GotFocus(object sender, RoutedEventArgs e) {
            this.whiteY.SelectAll();
        }
        
        private void WhiteY_KeyDown(object sender, KeyEventArgs e) {
            ScreenLib objScreen = new ScreenLib();
            objScreen.CheckedInputData(sender, e, Settings.Default.MaxInputLength, true, null);
        }
        
        private void WhiteY_LostFocus(object sender, RoutedEventArgs e) {
        }
        
        private void RedLv_GotFocus(object sender, RoutedEventArgs e) {
            this.redLv.SelectAll();
        }
        
        private void RedLv_KeyDown(object sender, KeyEventArgs e) {
            ScreenLib objScreen = new ScreenLib();
            objScreen.CheckedInputData(sender, e, Settings.Default.MaxInputLength, true, null);
        }
        
        private void RedLv_LostFocus(object sender, RoutedEventArgs e) {
        }
        
        private void RedX_GotFocus(object sender, RoutedEventArgs e) {
            this.redX.SelectAll();
        }
        
        private void RedX_KeyDown(object sender, KeyEventArgs e) {
            ScreenLib objScreen = new ScreenLib();
            objScreen.CheckedInputData(sender, e, Settings.Default.MaxInputLength, true, null);
        }
        
        private void RedX_LostFocus(object sender, RoutedEventArgs e) {
        }
        
        /// <summary>
        /// Marks a box as edited when its text differs from compareName and the box is writable. In
        /// that case the foreground turns to the edit brush, MainWindow records the mark, and true
        /// is returned. Any other case, including a read-only box whose text differs, restores the
        /// normal brush, clears the mark and returns false. The comparison is an exact string
        /// match, so compareName "1.5" against text "1.50" counts as an edit. sender must be a
        /// TextBox or the cast throws.
        /// </summary>
        private bool SetEditTextBoxColor(object sender, string compareName) {
            bool retflg = false;
            if ((compareName.Equals(((TextBox)(sender)).Text) == false)
                        && (((TextBox)(sender)).IsReadOnly == false)) {
                ((TextBox)(sender)).Foreground = ((Brush)(MainWindow.MainInstance.GetEditColor()));
                // Name here is this view's own Name; the box's Name is passed second, so each mark
                // is keyed by view and box together.
                MainWindow.MainInstance.MarkingEditPoint(Name, ((TextBox)(sender)).Name, true);
                retflg = true;
            } else {
                ((TextBox)(sender)).Foreground = ((Brush)(MainWindow.MainInstance.GetNormalColor()));
                MainWindow.MainInstance.MarkingEditPoint(Name, ((TextBox)(sender)).Name, false);
            }
            return retflg;
        }
        
        private void RedY_GotFocus(object sender, RoutedEventArgs e) {
            this.redY.SelectAll();
        }
        
        private void RedY_KeyDown(object sender, KeyEventArgs e) {
            ScreenLib objScreen = new ScreenLib();
            objScreen.CheckedInputData(sender, e, Settings.Default.MaxInputLength, true, null);
        }
        
        private void RedY_LostFocus(object sender, RoutedEventArgs e) {
        }
        
        private void GreenLv_GotFocus(object sender, RoutedEventArgs e) {
            this.greenLv.SelectAll();
        }
        
        private void GreenLv_KeyDown(object sender, KeyEventArgs e) {
            ScreenLib objScreen = new ScreenLib();
            objScreen.CheckedInputData(sender, e, Settings.Default.MaxInputLength, true, null);
        }
        
        private void GreenLv_LostFocus(object sender, RoutedEventArgs e) {
        }
        
        private void GreenX_GotFocus(object sender, RoutedEventArgs e) {
            this.greenX.SelectAll();
        }
        
        private void GreenX_KeyDown(object sender, KeyEventArgs e) {
            ScreenLib objScreen = new ScreenLib();
            objScreen.CheckedInputData(sender, e, Settings.Default.MaxInputLength, true, null);
        }
        
        private void GreenX_LostFocus(object sender, RoutedEventArgs e) {
        }
        
        private void GreenY_GotFocus(object sender, RoutedEventArgs e) {
            this.greenY.SelectAll();
        }
        
        private void GreenY_KeyDown(object sender, KeyEventArgs e) {
            ScreenLib objScreen = new ScreenLib();
            objScreen.CheckedInputData(sender, e, Settings.Default.MaxInputLength, true, null);
        }
        
        private void GreenY_LostFocus(object sender, RoutedEventArgs e) {
        }
        
        private void BlueLv_GotFocus(object sender, RoutedEventArgs e) {
            this.blueLv.SelectAll();
        }
        
        private void BlueLv_KeyDown(object sender, KeyEventArgs e) {
            ScreenLib objScreen = new ScreenLib();
            objScreen.CheckedInputData(sender, e, Settings.Default.MaxInputLength, true, null);
        }
        
        private void BlueLv_LostFocus(object sender, RoutedEventArgs e) {
        }
        
        private void BlueX_GotFocus(object sender, RoutedEventArgs e) {
            this.blueX.SelectAll();
        }
        
        private void BlueX_KeyDown(object sender, KeyEventArgs e) {
            ScreenLib objScreen = new ScreenLib();
            objScreen.CheckedInputData(sender, e, Settings.Default.MaxInputLength, true, null);
        }
        
        private void BlueX_LostFocus(object sender, RoutedEventArgs e) {
        }
        
        private void BlueY_GotFocus(object sender, RoutedEventArgs e) {
            this.blueY.SelectAll();
        }
        
        private void BlueY_KeyDown(object sender, KeyEventArgs e) {
            ScreenLib objScreen = new ScreenLib();
            objScreen.CheckedInputData(sender, e, Settings.Default.MaxInputLength, true, null);
        }
        
        private void BlueY_LostFocus(object sender, RoutedEventArgs e) {
        }
        
        /// <summary>
        /// Empties the six white boxes without touching their read-only state or colors, unlike the
        /// Set...TextBoxReadOnly methods. The other Clear...Lvxy methods do the same for their own
        /// color.
        /// </summary>
        private void ClearWhiteLvxy() {
            this.whiteLvaft.Text = "";
            this.whiteLv.Text = "";
            this.whiteXaft.Text = "";
            this.whiteX.Text = "";
            this.whiteYaft.Text = "";
            this.whiteY.Text = "";
        }
        
        private void ClearRedLvxy() {
            this.redLvaft.Text = "";
            this.redLv.Text = "";
            this.redXaft.Text = "";
            this.redX.Text = "";
            this.redYaft.Text = "";
            this.redY.Text = "";
        }
        
        private void ClearGreenLvxy() {
            this.greenLvaft.Text = "";
            this.greenLv.Text = "";
            this.greenXaft.Text = "";
            this.greenX.Text = "";
            this.greenYaft.Text = "";
            this.greenY.Text = "";
        }
        
        private void ClearBlueLvxy() {
            this.blueLvaft.Text = "";
            this.blueLv.Text = "";
            this.blueXaft.Text = "";
            this.blueX.Text = "";
            this.blueYaft.Text = "";
            this.blueY.Text = "";
        }
        
        private void btnWhite_MouseEnter(object sender, MouseEventArgs e) {
        }
        
        private void btnWhite_MouseLeave(object sender, MouseEventArgs e) {
        }
        
        private void btnRed_MouseEnter(object sender, MouseEventArgs e) {
        }
        
        private void btnRed_MouseLeave(object sender, MouseEventArgs e) {
        }
        
        private void btnGreen_MouseEnter(object sender, MouseEventArgs e) {
        }
        
        private void btnGreen_MouseLeave(object sender, MouseEventArgs e) {
        }
        
        private void btnBlue_MouseEnter(object sender, MouseEventArgs e) {
        }
        
        private void btnBlue_MouseLeave(object sender, MouseEventArgs e) {
        }
        
        /// <summary>
        /// Returns the color mode for channel ch. By default this is the global mode from the
        /// measurement settings. When that channel has calibration data with a measurement list,
        /// the ColorModeId of the list's first entry is returned instead.
        /// </summary>
        private Dradevio.ColorMode GetChannelColorMode(int ch) {
            Model.MeasureSettingInfo info = MainWindow.MainInstance.GetInfoData();
            Dradevio.ColorMode colorMode = info.ColorMode;
            Model.CalibrationArray calib = MainWindow.MainInstance.GetCalibrationData();
            if (((calib[ch] != null) 
                        && (calib[ch].MeasurementDataList != null))) {
                // Index 0 is read as soon as the list is non-null, so a stored list is expected to
                // hold at least one entry. Only that first entry is consulted, and later entries
                // do not affect the result.
                colorMode = calib[ch].MeasurementDataList[0].ColorModeId;
            }
            return colorMode;
        }
        
        /// <summary>
        /// Sets IsEnabled on execute and cancel directly instead of going through
        /// MainWindow.SetControlEnable or SetControlDisable. A later SettingButtonStatus call sets
        /// these same two buttons again.
        /// </summary>
        private void ButtonEnabled(bool flg) {
            this.btnExecute.IsEnabled = flg;
            this.btnCancelforCalib.IsEnabled = flg;
        }

        /// <summary>
        /// Resets the aft boxes of one color group to the enable brush. For White, only Lv is reset
        /// unless the product type is Cs, in which case x and y are reset too. Red, Green and Blue
        /// always reset all three boxes, and any other CorrectionType value changes nothing.
        /// </summary>
        private void ClearMeasurementTextBoxColor(CorrectionType ty) {
            switch (ty) {
                case CorrectionType.White:
                    this.whiteLvaft.Background = ((Brush)(MainWindow.MainInstance.GetEnableColor()));
                    if (MainWindow.MainInstance.IsProductTypeCs()) {
                        this.whiteXaft.Background = ((Brush)(MainWindow.MainInstance.GetEnableColor()));
                        this.whiteYaft.Background = ((Brush)(MainWindow.MainInstance.GetEnableColor()));
                    }
                    break;
                case CorrectionType.Red:
                    this.redLvaft.Background = ((Brush)(MainWindow.MainInstance.GetEnableColor()));
                    this.redXaft.Background = ((Brush)(MainWindow.MainInstance.GetEnableColor()));
                    this.redYaft.Background = ((Brush)(MainWindow.MainInstance.GetEnableColor()));
                    break;
                case CorrectionType.Green:
                    this.greenLvaft.Background = ((Brush)(MainWindow.MainInstance.GetEnableColor()));
                    this.greenXaft.Background = ((Brush)(MainWindow.MainInstance.GetEnableColor()));
                    this.greenYaft.Background = ((Brush)(MainWindow.MainInstance.GetEnableColor()));
                    break;
                case CorrectionType.Blue:
                    this.blueLvaft.Background = ((Brush)(MainWindow.MainInstance.GetEnableColor()));
                    this.blueXaft.Background = ((Brush)(MainWindow.MainInstance.GetEnableColor()));
                    this.blueYaft.Background = ((Brush)(MainWindow.MainInstance.GetEnableColor()));
                    break;
                default:
                    break;
            }
        }
        
        /// <summary>
        /// Returns true when any of the three boxes (Lv, x, y) of the chosen color is empty,
        /// checking the before boxes when check_bef is true and the aft boxes otherwise. Both
        /// branches give the same any-empty result, once written as "all filled, then break" and
        /// once as an OR. White is reached through default, so any value other than Red, Green or
        /// Blue checks the white boxes, including x and y whatever the product type. Example: redLv
        /// "10", redX "", redY "0.3" with check_bef true gives true.
        /// </summary>
        private bool IsMeasurementTextBoxEmpty(CorrectionType ty, bool check_bef) {
            bool ret = false;
            if (check_bef) {
                switch (ty) {
                    case CorrectionType.Red:
                        if (((this.redLv.Text.Equals(string.Empty) == false) 
                                    && ((this.redX.Text.Equals(string.Empty) == false) 
                                    && (this.redY.Text.Equals(string.Empty) == false)))) {
                            break;
                        }
                        ret = true;
                        break;
                    case CorrectionType.Green:
                        if (((this.greenLv.Text.Equals(string.Empty) == false) 
                                    && ((this.greenX.Text.Equals(string.Empty) == false) 
                                    && (this.greenY.Text.Equals(string.Empty) == false)))) {
                            break;
                        }
                        ret = true;
                        break;
                    case CorrectionType.Blue:
                        if (((this.blueLv.Text.Equals(string.Empty) == false) 
                                    && ((this.blueX.Text.Equals(string.Empty) == false) 
                                    && (this.blueY.Text.Equals(string.Empty) == false)))) {
                            break;
                        }
                        ret = true;
                        break;
                    default:
                        if (((this.whiteLv.Text.Equals(string.Empty) == false) 
                                    && ((this.whiteX.Text.Equals(string.Empty) == false) 
                                    && (this.whiteY.Text.Equals(string.Empty) == false)))) {
                            break;
                        }
                        ret = true;
                        break;
                }
            } else {
                switch (ty) {
                    case CorrectionType.Red:
                        if (((this.redLvaft.Text.Equals(string.Empty) == true) 
                                    || ((this.redXaft.Text.Equals(string.Empty) == true) 
                                    || (this.redYaft.Text.Equals(string.Empty) == true)))) {
                            ret = true;
                        }
                        break;
                    case CorrectionType.Green:
                        if (((this.greenLvaft.Text.Equals(string.Empty) == true) 
                                    || ((this.greenXaft.Text.Equals(string.Empty) == true) 
                                    || (this.greenYaft.Text.Equals(string.Empty) == true)))) {
                            ret = true;
                        }
                        break;
                    case CorrectionType.Blue:
                        if (((this.blueLvaft.Text.Equals(string.Empty) == true) 
                                    || ((this.blueXaft.Text.Equals(string.Empty) == true) 
                                    || (this.blueYaft.Text.Equals(string.Empty) == true)))) {
                            ret = true;
                        }
                        break;
                    default:
                        if (((this.whiteLvaft.Text.Equals(string.Empty) == true) 
                                    || ((this.whiteXaft.Text.Equals(string.Empty) == true) 
                                    || (this.whiteYaft.Text.Equals(string.Empty) == true)))) {
                            ret = true;
                        }
                        break;
                }
            }
             
            return ret;
        }
        
        /// <summary>
        /// Clears the calibration boxes through ClearCalibTextBox, then empties the ID box, which
        /// is handled separately here.
        /// </summary>
        private void AllTextBoxClear() {
            this.ClearCalibTextBox();
            this.txtIdforCalib.Text = string.Empty;
        }
        
        /// <summary>
        /// Replaces every occurrence of sour with dist in the box's text and returns the same
        /// TextBox. The IndexOf test only skips the assignment when sour is absent. An empty sour
        /// makes IndexOf return 0, and string.Replace then throws, so sour must be non-empty.
        /// </summary>
        private TextBox ChangeLanguageData(TextBox txt, string sour, string dist) {
            if (0 <= txt.Text.IndexOf(sour)) {
                txt.Text = txt.Text.Replace(sour, dist);
            }
            return txt;
        }
        
        /// <summary>
        /// Turns decimal commas into periods, so "1,25" becomes "1.25". Every comma is replaced, so
        /// "1,234,5" becomes "1.234.5". An empty string is returned as is, and data must not be
        /// null because Equals is called on it.
        /// </summary>
        private string ChangeLanguageData(string data) {
            string retdata = data;
            if (data.Equals(string.Empty) == false) {
                retdata = data.Replace(',', '.');
            }
            return retdata;
        }
        
        private void Grid_Loaded(object sender, RoutedEventArgs e) {
        }
        
        /// <summary>
        /// Collects the view's TextBoxes through ScreenLib.GetControls and reports whether any box
        /// that matters for the checked mode is in error. A box is in error when its Background is
        /// the error brush, and in one-point mode an empty box also counts. The Background test
        /// compares references, so a box is caught only when its Background holds the same object
        /// that GetErrorColor returns.
        /// </summary>
        private bool IsTextBoxError() {
            ScreenLib objScreen = new ScreenLib();
            List<TextBox> tbSubList = new List<TextBox>();
            objScreen.GetControls<TextBox>(this, "TextBox", ref tbSubList);
            foreach (TextBox tb in tbSubList) {
                // One-point mode looks only at boxes whose name contains "white"; the match is
                // case-sensitive, so txtIdforCalib is skipped here.
                if (rbtnOnePointCalib.IsChecked == true) {
                    if (!tb.Name.Contains("white")) {
                        continue;
                    } else {
                        // A white box is checked when the product type is Cs, or when it is Ls and
                        // the name contains "Lv". On an Ls-only product, whiteLv and whiteLvaft
                        // are checked while whiteX and whiteY are skipped. If neither type
                        // applies, no white box is checked.
                        if (((MainWindow.MainInstance.IsProductTypeLs() == false
                                    || tb.Name.Contains("Lv") == false)
                                    && MainWindow.MainInstance.IsProductTypeCs() == false)) {
                            continue;
                        }
                        // A checked white box passes only if it is neither in error nor empty;
                        // either condition returns true at once.
                        if ((tb.Background != MainWindow.MainInstance.GetErrorColor())
                                    && (tb.Text.Equals(string.Empty) == false)) {
                            continue;
                        }
                        return true;
                    }
                } else if (rbtnRgb.IsChecked == true) {
                    // RGB mode skips the white boxes and flags every other box, txtIdforCalib
                    // included, by background alone, so an empty box does not count as an error
                    // there.
                    if (tb.Name.Contains("white")) {
                        continue;
                    } else {
                        if (tb.Background != MainWindow.MainInstance.GetErrorColor()) {
                            continue;
                        }
                        return true;
                    }
                }
                else {
                    // When neither rbtnOnePointCalib nor rbtnRgb is checked, every box counts. The
                    // ID box has its own branch, but it gets the same error-background test as all
                    // the rest.
                    if (tb.Name.Equals("txtIdforCalib")) {
                        if (tb.Background != MainWindow.MainInstance.GetErrorColor()) {
                            continue;
                        }
                        return true;
                    }
                    if (tb.Background == MainWindow.MainInstance.GetErrorColor()) {
                        return true;
                    }
                }
            }
            return false;
        }
        
        /// <summary>
        /// Picks the connected or disconnected layout from flg alone, without asking MainWindow
        /// about the connection the way SettingButtonStatus does.
        /// </summary>
        private void IsControlEnable(object sender, bool flg) {
            if (flg) {
                this.SetControlWhenConnect();
            } else {
                this.SetControlWhenCutting();
            }
        }
        
        /// <summary>
        /// Recomputes button states after each key release in the ID box; nothing happens while the
        /// box is read-only.
        /// </summary>
        private void TxtIdforCalib_KeyUp(object sender, KeyEventArgs e) {
            if (((TextBox)(sender)).IsReadOnly) {
                return;
            }
            this.SettingButtonStatus();
        }
        
        /// <summary>
        /// Central entry for recomputing button states: the connection check in MainWindow decides
        /// between the two layouts below.
        /// </summary>
        private void SettingButtonStatus() {
            if (MainWindow.MainInstance.IsConnectOk()) {
                this.SetControlWhenConnect();
            } else {
                this.SetControlWhenCutting();
            }
        }
        
        /// <summary>
        /// Disconnected layout. File read stays available, and file write is allowed only when
        /// nothing is being edited and IsNotSetData finds every required box filled. Every
        /// measurement, execute and cancel button is disabled, and its icon gets the disabled fill.
        /// </summary>
        private void SetControlWhenCutting() {
            MainWindow.MainInstance.SetControlEnable(this.btnFileRead);
            ScreenLib objScreen = new ScreenLib();
            // Pending edits are checked first: while ScreenLib.IsDataEdit reports an edit, writing
            // is blocked even if all data is present.
            if (objScreen.IsDataEdit(this)) {
                MainWindow.MainInstance.SetControlDisable(this.btnFileWrite);
            } else if (this.IsNotSetData()) {
                MainWindow.MainInstance.SetControlDisable(this.btnFileWrite);
            } else {
                MainWindow.MainInstance.SetControlEnable(this.btnFileWrite);
            }
            MainWindow.MainInstance.SetControlDisable(this.btnExecute);
            MainWindow.MainInstance.SetControlDisable(this.btnCancelforCalib);
            MainWindow.MainInstance.SetControlDisable(this.btnWhite);
            MainWindow.MainInstance.SetControlDisable(this.btnRed);
            MainWindow.MainInstance.SetControlDisable(this.btnGreen);
            MainWindow.MainInstance.SetControlDisable(this.btnBlue);
            // MeasureIcon1 to MeasureIcon4 pair with btnWhite, btnRed, btnGreen and btnBlue, as
            // SetControlWhenConnect shows. The fill (136, 136, 136) is the one used whenever the
            // matching button is disabled.
            this.MeasureIcon1.Fill = new SolidColorBrush(Color.FromRgb(136,
                            136,
                            136));
            this.MeasureIcon2.Fill = new SolidColorBrush(Color.FromRgb(136,
                            136,
                            136));
            this.MeasureIcon3.Fill = new SolidColorBrush(Color.FromRgb(136,
                            136,
                            136));
            this.MeasureIcon4.Fill = new SolidColorBrush(Color.FromRgb(136,
                            136,
                            136));
        }
        
        /// <summary>
        /// Connected layout. With no channel selected (SelectedIndex -1), everything is disabled,
        /// including the display-color combo and the radio buttons, and the method returns early.
        /// Otherwise the radio buttons decide which measurement buttons are live, and the edit and
        /// data checks decide whether write and execute may run.
        /// </summary>
        private void SetControlWhenConnect() {
            ScreenLib objScreen = new ScreenLib();
            if (this.cboCalibCh.SelectedIndex == -1) {
                MainWindow.MainInstance.SetControlDisable(this.btnFileRead);
                MainWindow.MainInstance.SetControlDisable(this.btnFileWrite);
                MainWindow.MainInstance.SetControlDisable(this.btnExecute);
                MainWindow.MainInstance.SetControlDisable(this.btnCancelforCalib);
                MainWindow.MainInstance.SetControlDisable(this.btnWhite);
                MainWindow.MainInstance.SetControlDisable(this.btnRed);
                MainWindow.MainInstance.SetControlDisable(this.btnGreen);
                MainWindow.MainInstance.SetControlDisable(this.btnBlue);
                this.MeasureIcon1.Fill = new SolidColorBrush(Color.FromRgb(136,
                                136,
                                136));
                this.MeasureIcon2.Fill = new SolidColorBrush(Color.FromRgb(136,
                                136,
                                136));
                this.MeasureIcon3.Fill = new SolidColorBrush(Color.FromRgb(136,
                                136,
                                136));
                this.MeasureIcon4.Fill = new SolidColorBrush(Color.FromRgb(136,
                                136,
                                136));
                this.cboDispColor.IsEnabled = false;
                this.SetRadioBtnEnable(false);
                return;
            }
            this.SetRadioBtnEnable(true);
            this.cboDispColor.IsEnabled = true;
            MainWindow.MainInstance.SetControlEnable(this.btnFileRead);
            // Write and execute share one gate. They are blocked while an edit is pending, while
            // required data is missing, and when no display color is chosen unless that combo is
            // Hidden. A Collapsed combo with no selection still blocks. Cancel and file read are
            // enabled whatever the gate says.
            if (objScreen.IsDataEdit(this)) {
                MainWindow.MainInstance.SetControlDisable(this.btnFileWrite);
                MainWindow.MainInstance.SetControlDisable(this.btnExecute);
            } else if ((this.IsNotSetData() || ((this.cboDispColor.SelectedIndex == -1) 
                        && (this.cboDispColor.Visibility != Visibility.Hidden)))) {
                MainWindow.MainInstance.SetControlDisable(this.btnFileWrite);
                MainWindow.MainInstance.SetControlDisable(this.btnExecute);
            } else {
                MainWindow.MainInstance.SetControlEnable(this.btnFileWrite);
                MainWindow.MainInstance.SetControlEnable(this.btnExecute);
            }
            MainWindow.MainInstance.SetControlEnable(this.btnCancelforCalib);
            MainWindow.MainInstance.SetControlEnable(this.btnFileRead);
            // White is measurable in rbtnOnePointCalib and rbtnRgbW modes, and its icon gets the
            // enabled fill (80, 180, 200). If no radio button is checked, btnWhite and
            // MeasureIcon1 are left as they were.
            if (((this.rbtnOnePointCalib.IsChecked == true) 
                        || (this.rbtnRgbW.IsChecked == true))) {
                MainWindow.MainInstance.SetControlEnable(this.btnWhite);
                this.MeasureIcon1.Fill = new SolidColorBrush(Color.FromRgb(80,
                                180,
                                200));
            }
            // rbtnRgb disables white again while rbtnRgbW keeps it enabled. Both enable red, green
            // and blue and return, so the disabling block after this if runs only in one-point
            // mode or when no mode is checked.
            if (((this.rbtnRgb.IsChecked == true) 
                        || (this.rbtnRgbW.IsChecked == true))) {
                if ((this.rbtnRgb.IsChecked == true)) {
                    MainWindow.MainInstance.SetControlDisable(this.btnWhite);
                    this.MeasureIcon1.Fill = new SolidColorBrush(Color.FromRgb(136,
                                    136,
                                    136));
                } else {
                    MainWindow.MainInstance.SetControlEnable(this.btnWhite);
                    this.MeasureIcon1.Fill = new SolidColorBrush(Color.FromRgb(80,
                                    180,
                                    200));
                }
                MainWindow.MainInstance.SetControlEnable(this.btnRed);
                MainWindow.MainInstance.SetControlEnable(this.btnGreen);
                MainWindow.MainInstance.SetControlEnable(this.btnBlue);
                this.MeasureIcon2.Fill = new SolidColorBrush(Color.FromRgb(80,
                                180,
                                200));
                this.MeasureIcon3.Fill = new SolidColorBrush(Color.FromRgb(80,
                                180,
                                200));
                this.MeasureIcon4.Fill = new SolidColorBrush(Color.FromRgb(80,
                                180,
                                200));
                return;
            }
            MainWindow.MainInstance.SetControlDisable(this.btnRed);
            MainWindow.MainInstance.SetControlDisable(this.btnGreen);
            MainWindow.MainInstance.SetControlDisable(this.btnBlue);
            this.MeasureIcon2.Fill = new SolidColorBrush(Color.FromRgb(136,
                            136,
                            136));
            this.MeasureIcon3.Fill = new SolidColorBrush(Color.FromRgb(136,
                            136,
                            136));
            this.MeasureIcon4.Fill = new SolidColorBrush(Color.FromRgb(136,
                            136,
                            136));
        }
        
        /// <summary>
        /// Reports whether any box required by the checked mode is empty. rbtnOnePointCalib needs
        /// white, rbtnRgb needs red, green and blue, and rbtnRgbW needs all four. With no mode
        /// checked it returns false, so this check then never blocks writing or executing. The ||
        /// chains stop at the first group found empty.
        /// </summary>
        private bool IsNotSetData() {
            bool flg = false;
            if (((this.rbtnOnePointCalib.IsChecked == true) 
                        || (this.rbtnRgbW.IsChecked == true))) {
                flg = (flg || this.IsNotSetWhiteData());
            }
            if (((this.rbtnRgb.IsChecked == true) 
                        || (this.rbtnRgbW.IsChecked == true))) {
                flg = (flg || (this.IsNotSetRedData() || (this.IsNotSetGreenData() || this.IsNotSetBlueData())));
            }
            return flg;
        }
        
        /// <summary>
        /// White needs Lv before and aft on every product; x and y, before and aft, are required
        /// only when the product type is Cs.
        /// </summary>
        private bool IsNotSetWhiteData() {
            if (this.whiteLv.Text.Equals(string.Empty)) {
                return true;
            }
            if (this.whiteLvaft.Text.Equals(string.Empty)) {
                return true;
            }
            if (MainWindow.MainInstance.IsProductTypeCs()) {
                if (this.whiteX.Text.Equals(string.Empty)) {
                    return true;
                }
                if (this.whiteY.Text.Equals(string.Empty)) {
                    return true;
                }
                if (this.whiteXaft.Text.Equals(string.Empty)) {
                    return true;
                }
                if (this.whiteYaft.Text.Equals(string.Empty)) {
                    return true;
                }
            }
            return false;
        }
        
        /// <summary>
        /// Red needs all six boxes (Lv, x and y, before and aft) to hold text, and the first empty
        /// one returns true. Text is only tested for emptiness, not parsed, so a single space
        /// counts as set.
        /// </summary>
        private bool IsNotSetRedData() {
            if (this.redLv.Text.Equals(string.Empty)) {
                return true;
            }
            if (this.redX.Text.Equals(string.Empty)) {
                return true;
            }
            if (this.redY.Text.Equals(string.Empty)) {
                return true;
            }
            if (this.redLvaft.Text.Equals(string.Empty)) {
                return true;
            }
            if (this.redXaft.Text.Equals(string.Empty)) {
                return true;
            }
            if (this.redYaft.Text.Equals(string.Empty)) {
                return true;
            }
            return false;
        }
        
        /// <summary>
        /// Applies the same six-box rule as red to the green boxes: any empty one returns true.
        /// </summary>
        private bool IsNotSetGreenData() {
            if (this.greenLv.Text.Equals(string.Empty)) {
                return true;
            }
            if (this.greenX.Text.Equals(string.Empty)) {
                return true;
            }
            if (this.greenY.Text.Equals(string.Empty)) {
                return true;
            }
            if (this.greenLvaft.Text.Equals(string.Empty)) {
                return true;
            }
            if (this.greenXaft.Text.Equals(string.Empty)) {
                return true;
            }
            if (this.greenYaft.Text.Equals(string.Empty)) {
                return true;
            }
            return false;
        }
        
        /// <summary>
        /// Applies the same six-box rule as red to the blue boxes. Together with the red and green
        /// checks, this makes any partly filled RGB group count as not set in IsNotSetData.
        /// </summary>
        private bool IsNotSetBlueData() {
            if (this.blueLv.Text.Equals(string.Empty)) {
                return true;
            }
            if (this.blueX.Text.Equals(string.Empty)) {
                return true;
            }
            if (this.blueY.Text.Equals(string.Empty)) {
                return true;
            }
            if (this.blueLvaft.Text.Equals(string.Empty)) {
                return true;
            }
            if (this.blueXaft.Text.Equals(string.Empty)) {
                return true;
            }
            if (this.blueYaft.Text.Equals(string.Empty)) {
                return true;
            }
            return false;
        }
    }
}
