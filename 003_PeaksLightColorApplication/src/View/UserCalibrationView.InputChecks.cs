/*
 * Manages the input boxes of the user calibration screen. It colours them, filters keystrokes,
 * records edits, checks that required values are present and well formed, restores saved values on
 * cancel, and pads typed measurements to a fixed length. The three measurement-mode radio buttons
 * decide which boxes take part: one-point mode uses the white group, RGB mode uses red, green and
 * blue, and RGBW mode uses all four. Colours, the decimal separator, the product type and edit
 * bookkeeping all come from MainWindow.MainInstance, so that instance must exist before any method
 * here runs. Text-change handlers go through ChangeTextBoxStatus and then SettingButtonStatus,
 * while reset paths clear colours first and recompute button state last.
 */
namespace Peaks_LightColorApplication.View
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Text;
    using System.Text.RegularExpressions;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Documents;
    using System.Windows.Input;
    using Peaks_LightColorApplication;
    using Peaks_LightColorApplication.Model;
    using Peaks_LightColorApplication.Properties;

    /// <summary>
    /// UserCalibrationView.xaml の相互作用ロジック
    /// </summary>
    public partial class UserCalibrationView : UserControl
    {
        /// <summary>
        /// テキストボックスの文字色と背景色を通常に戻す
        /// </summary>
        private void ClearTextBoxStatus()
        {
            // The ID box is reset in every mode. The measurement groups below are reset only when
            // the selected mode uses them, so boxes of an unused group keep whatever colours they
            // already had.
            this.txtIdforCalib.Foreground = MainWindow.MainInstance.GetNormalColor();
            this.txtIdforCalib.Background = MainWindow.MainInstance.GetEnableColor();

            // IsChecked is a nullable bool, so comparing with true treats both null and false as
            // unchecked. The white group belongs to one-point and RGBW modes.
            if (true == this.rbtnOnePointCalib.IsChecked || true == this.rbtnRgbW.IsChecked)
            {
                // 白のデータ
                this.whiteLv.Foreground = MainWindow.MainInstance.GetNormalColor();
                this.whiteLv.Background = MainWindow.MainInstance.GetEnableColor();

                this.whiteLvaft.Foreground = MainWindow.MainInstance.GetNormalColor();
                this.whiteLvaft.Background = MainWindow.MainInstance.GetEnableColor();

                // The white Lv boxes are reset for any product type, but the white x and y boxes
                // only when IsProductTypeCs returns true.
                if (MainWindow.MainInstance.IsProductTypeCs())
                {
                    this.whiteX.Foreground = MainWindow.MainInstance.GetNormalColor();
                    this.whiteX.Background = MainWindow.MainInstance.GetEnableColor();
                    this.whiteY.Foreground = MainWindow.MainInstance.GetNormalColor();
                    this.whiteY.Background = MainWindow.MainInstance.GetEnableColor();

                    this.whiteXaft.Foreground = MainWindow.MainInstance.GetNormalColor();
                    this.whiteXaft.Background = MainWindow.MainInstance.GetEnableColor();
                    this.whiteYaft.Foreground = MainWindow.MainInstance.GetNormalColor();
                    this.whiteYaft.Background = MainWindow.MainInstance.GetEnableColor();
                }
            }

            // The red, green and blue groups belong to RGB and RGBW modes, so nothing here runs in
            // one-point mode. If no radio button is checked, only the ID box is reset by this
            // method.
            if (true == this.rbtnRgb.IsChecked || true == this.rbtnRgbW.IsChecked)
            {
                // RGBのデータ
                this.redLv.Foreground = MainWindow.MainInstance.GetNormalColor();
                this.redLv.Background = MainWindow.MainInstance.GetEnableColor();
                this.redX.Foreground = MainWindow.MainInstance.GetNormalColor();
                this.redX.Background = MainWindow.MainInstance.GetEnableColor();
                this.redY.Foreground = MainWindow.MainInstance.GetNormalColor();
                this.redY.Background = MainWindow.MainInstance.GetEnableColor();

                this.redLvaft.Foreground = MainWindow.MainInstance.GetNormalColor();
                this.redLvaft.Background = MainWindow.MainInstance.GetEnableColor();
                this.redXaft.Foreground = MainWindow.MainInstance.GetNormalColor();
                this.redXaft.Background = MainWindow.MainInstance.GetEnableColor();
                this.redYaft.Foreground = MainWindow.MainInstance.GetNormalColor();
                this.redYaft.Background = MainWindow.MainInstance.GetEnableColor();

                this.greenLv.Foreground = MainWindow.MainInstance.GetNormalColor();
                this.greenLv.Background = MainWindow.MainInstance.GetEnableColor();
                this.greenX.Foreground = MainWindow.MainInstance.GetNormalColor();
                this.greenX.Background = MainWindow.MainInstance.GetEnableColor();
                this.greenY.Foreground = MainWindow.MainInstance.GetNormalColor();
                this.greenY.Background = MainWindow.MainInstance.GetEnableColor();

                this.greenLvaft.Foreground = MainWindow.MainInstance.GetNormalColor();
                this.greenLvaft.Background = MainWindow.MainInstance.GetEnableColor();
                this.greenXaft.Foreground = MainWindow.MainInstance.GetNormalColor();
                this.greenXaft.Background = MainWindow.MainInstance.GetEnableColor();
                this.greenYaft.Foreground = MainWindow.MainInstance.GetNormalColor();
                this.greenYaft.Background = MainWindow.MainInstance.GetEnableColor();

                this.blueLv.Foreground = MainWindow.MainInstance.GetNormalColor();
                this.blueLv.Background = MainWindow.MainInstance.GetEnableColor();
                this.blueX.Foreground = MainWindow.MainInstance.GetNormalColor();
                this.blueX.Background = MainWindow.MainInstance.GetEnableColor();
                this.blueY.Foreground = MainWindow.MainInstance.GetNormalColor();
                this.blueY.Background = MainWindow.MainInstance.GetEnableColor();

                this.blueLvaft.Foreground = MainWindow.MainInstance.GetNormalColor();
                this.blueLvaft.Background = MainWindow.MainInstance.GetEnableColor();
                this.blueXaft.Foreground = MainWindow.MainInstance.GetNormalColor();
                this.blueXaft.Background = MainWindow.MainInstance.GetEnableColor();
                this.blueYaft.Foreground = MainWindow.MainInstance.GetNormalColor();
                this.blueYaft.Background = MainWindow.MainInstance.GetEnableColor();
            }
        }

        /// <summary>
        /// LvのwhiteのKeyUp
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">KeyEventArgs</param>
        private void WhiteLv_KeyUp(object sender, KeyEventArgs e)
        {
            // Read-only boxes skip the filter entirely, so no key pressed in them is ever marked
            // handled here.
            if (((TextBox)sender).IsReadOnly)
            {
                return;
            }

            // A new ScreenLib is created on each key event. IsDigit receives both the box and the
            // key, so its decision can depend on the box's current text as well as on the key.
            ScreenLib keyCheck = new ScreenLib();

            if (!keyCheck.IsDigit((TextBox)sender, e.Key))
            {
                // Marking the event handled stops it from reaching later handlers on the route
                // that do not ask for already-handled events.
                e.Handled = true;
            }
        }

        /// <summary>
        /// XのwhiteのKeyUp
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">KeyEventArgs</param>
        private void WhiteX_KeyUp(object sender, KeyEventArgs e)
        {
            // The same read-only bypass and ScreenLib digit check as WhiteLv_KeyUp, applied to the
            // white x box.
            if (((TextBox)sender).IsReadOnly)
            {
                return;
            }

            ScreenLib keyCheck = new ScreenLib();

            if (!keyCheck.IsDigit((TextBox)sender, e.Key))
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// YのwhiteのKeyUp
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">KeyEventArgs</param>
        private void WhiteY_KeyUp(object sender, KeyEventArgs e)
        {
            // The same digit filter, applied to the white y box.
            if (((TextBox)sender).IsReadOnly)
            {
                return;
            }

            ScreenLib keyCheck = new ScreenLib();

            if (!keyCheck.IsDigit((TextBox)sender, e.Key))
            {
                e.Handled = true;
            }
        }
        /// <summary>
        /// LvのwhiteOutputのKeyUp
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">KeyEventArgs</param>
        private void WhiteLvaft_KeyUp(object sender, KeyEventArgs e)
        {
            // The same digit filter, applied to the white Lv box of the aft group.
            if (((TextBox)sender).IsReadOnly)
            {
                return;
            }

            ScreenLib keyCheck = new ScreenLib();

            if (!keyCheck.IsDigit((TextBox)sender, e.Key))
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// XのwhiteOutputのKeyUp
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">KeyEventArgs</param>
        private void WhiteXaft_KeyUp(object sender, KeyEventArgs e)
        {
            // The same digit filter, applied to the white x box of the aft group.
            if (((TextBox)sender).IsReadOnly)
            {
                return;
            }

            ScreenLib keyCheck = new ScreenLib();

            if (!keyCheck.IsDigit((TextBox)sender, e.Key))
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// YのwhiteOutputのKeyUp
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">KeyEventArgs</param>
        private void WhiteYaft_KeyUp(object sender, KeyEventArgs e)
        {
            // The same digit filter, applied to the white y box of the aft group.
            if (((TextBox)sender).IsReadOnly)
            {
                return;
            }

            ScreenLib keyCheck = new ScreenLib();

            if (!keyCheck.IsDigit((TextBox)sender, e.Key))
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// LvのredのKeyUp
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">KeyEventArgs</param>
        private void RedLv_KeyUp(object sender, KeyEventArgs e)
        {
            // The same digit filter, applied to the red Lv box.
            if (((TextBox)sender).IsReadOnly)
            {
                return;
            }

            ScreenLib keyCheck = new ScreenLib();

            if (!keyCheck.IsDigit((TextBox)sender, e.Key))
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// XのredのKeyUp
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">KeyEventArgs</param>
        private void RedX_KeyUp(object sender, KeyEventArgs e)
        {
            // The same digit filter, applied to the red x box.
            if (((TextBox)sender).IsReadOnly)
            {
                return;
            }

            ScreenLib keyCheck = new ScreenLib();

            if (!keyCheck.IsDigit((TextBox)sender, e.Key))
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// YのredのKeyUp
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">KeyEventArgs</param>
        private void RedY_KeyUp(object sender, KeyEventArgs e)
        {
            // The same digit filter, applied to the red y box.
            if (((TextBox)sender).IsReadOnly)
            {
                return;
            }

            ScreenLib keyCheck = new ScreenLib();

            if (!keyCheck.IsDigit((TextBox)sender, e.Key))
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// LvのredOutputのKeyUp
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">KeyEventArgs</param>
        private void RedLvaft_KeyUp(object sender, KeyEventArgs e)
        {
            // The same digit filter, applied to the red Lv box of the aft group.
            if (((TextBox)sender).IsReadOnly)
            {
                return;
            }

            ScreenLib keyCheck = new ScreenLib();

            if (!keyCheck.IsDigit((TextBox)sender, e.Key))
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// XのredOutputのKeyUp
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">KeyEventArgs</param>
        private void RedXaft_KeyUp(object sender, KeyEventArgs e)
        {
            // The same digit filter, applied to the red x box of the aft group.
            if (((TextBox)sender).IsReadOnly)
            {
                return;
            }

            ScreenLib keyCheck = new ScreenLib();

            if (!keyCheck.IsDigit((TextBox)sender, e.Key))
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// YのredOutputのKeyUp
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">KeyEventArgs</param>
        private void RedYaft_KeyUp(object sender, KeyEventArgs e)
        {
            // The same digit filter, applied to the red y box of the aft group.
            if (((TextBox)sender).IsReadOnly)
            {
                return;
            }

            ScreenLib keyCheck = new ScreenLib();

            if (!keyCheck.IsDigit((TextBox)sender, e.Key))
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// LvのgreenのKeyUp
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">KeyEventArgs</param>
        private void GreenLv_KeyUp(object sender, KeyEventArgs e)
        {
            // The same digit filter, applied to the green Lv box.
            if (((TextBox)sender).IsReadOnly)
            {
                return;
            }

            ScreenLib keyCheck = new ScreenLib();

            if (!keyCheck.IsDigit((TextBox)sender, e.Key))
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// XのgreenのKeyUp
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">KeyEventArgs</param>
        private void GreenX_KeyUp(object sender, KeyEventArgs e)
        {
            // The same digit filter, applied to the green x box.
            if (((TextBox)sender).IsReadOnly)
            {
                return;
            }

            ScreenLib keyCheck = new ScreenLib();

            if (!keyCheck.IsDigit((TextBox)sender, e.Key))
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// YのgreenのKeyUp
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">KeyEventArgs</param>
        private void GreenY_KeyUp(object sender, KeyEventArgs e)
        {
            // The same digit filter, applied to the green y box.
            if (((TextBox)sender).IsReadOnly)
            {
                return;
            }

            ScreenLib keyCheck = new ScreenLib();

            if (!keyCheck.IsDigit((TextBox)sender, e.Key))
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// LvのgreenOutputのKeyUp
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">KeyEventArgs</param>
        private void GreenLvaft_KeyUp(object sender, KeyEventArgs e)
        {
            // The same digit filter, applied to the green Lv box of the aft group.
            if (((TextBox)sender).IsReadOnly)
            {
                return;
            }

            ScreenLib keyCheck = new ScreenLib();

            if (!keyCheck.IsDigit((TextBox)sender, e.Key))
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// XのgreenOutputのKeyUp
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">KeyEventArgs</param>
        private void GreenXaft_KeyUp(object sender, KeyEventArgs e)
        {
            // The same digit filter, applied to the green x box of the aft group.
            if (((TextBox)sender).IsReadOnly)
            {
                return;
            }

            ScreenLib keyCheck = new ScreenLib();

            if (!keyCheck.IsDigit((TextBox)sender, e.Key))
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// YのgreenOutputのKeyUp
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">KeyEventArgs</param>
        private void GreenYaft_KeyUp(object sender, KeyEventArgs e)
        {
            // The same digit filter, applied to the green y box of the aft group.
            if (((TextBox)sender).IsReadOnly)
            {
                return;
            }

            ScreenLib keyCheck = new ScreenLib();

            if (!keyCheck.IsDigit((TextBox)sender, e.Key))
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// LvのblueのKeyUp
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">KeyEventArgs</param>
        private void BlueLv_KeyUp(object sender, KeyEventArgs e)
        {
            // The same digit filter, applied to the blue Lv box.
            if (((TextBox)sender).IsReadOnly)
            {
                return;
            }

            ScreenLib keyCheck = new ScreenLib();

            if (!keyCheck.IsDigit((TextBox)sender, e.Key))
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// XのblueのKeyUp
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">KeyEventArgs</param>
        private void BlueX_KeyUp(object sender, KeyEventArgs e)
        {
            // The same digit filter, applied to the blue x box.
            if (((TextBox)sender).IsReadOnly)
            {
                return;
            }

            ScreenLib keyCheck = new ScreenLib();

            if (!keyCheck.IsDigit((TextBox)sender, e.Key))
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// YのblueのKeyUp
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">KeyEventArgs</param>
        private void BlueY_KeyUp(object sender, KeyEventArgs e)
        {
            // The same digit filter, applied to the blue y box.
            if (((TextBox)sender).IsReadOnly)
            {
                return;
            }

            ScreenLib keyCheck = new ScreenLib();

            if (!keyCheck.IsDigit((TextBox)sender, e.Key))
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// LvのblueOutputのKeyUp
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">KeyEventArgs</param>
        private void BlueLvaft_KeyUp(object sender, KeyEventArgs e)
        {
            // The same digit filter, applied to the blue Lv box of the aft group.
            if (((TextBox)sender).IsReadOnly)
            {
                return;
            }

            ScreenLib keyCheck = new ScreenLib();

            if (!keyCheck.IsDigit((TextBox)sender, e.Key))
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// XのblueOutputのKeyUp
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">KeyEventArgs</param>
        private void BlueXaft_KeyUp(object sender, KeyEventArgs e)
        {
            // The same digit filter, applied to the blue x box of the aft group.
            if (((TextBox)sender).IsReadOnly)
            {
                return;
            }

            ScreenLib keyCheck = new ScreenLib();

            if (!keyCheck.IsDigit((TextBox)sender, e.Key))
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// YのblueOutputのKeyUp
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">KeyEventArgs</param>
        private void BlueYaft_KeyUp(object sender, KeyEventArgs e)
        {
            // The same digit filter, applied to the blue y box of the aft group.
            if (((TextBox)sender).IsReadOnly)
            {
                return;
            }

            ScreenLib keyCheck = new ScreenLib();

            if (!keyCheck.IsDigit((TextBox)sender, e.Key))
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// テキストボックスの文字変更
        /// </summary>
        /// <param name="sender">イベントが発生したオブジェクト</param>
        private void ChangeTextBoxStatus(object sender)
        {
            ((TextBox)sender).Foreground = MainWindow.MainInstance.GetEditColor();
            ((TextBox)sender).Background = MainWindow.MainInstance.GetEnableColor();
            // Just before this, the box gets the edit foreground and normal background, which
            // clears any earlier error colour. The edit is then recorded under this view's name
            // and the box's own Name. SetCancelData uses the same call with false to clear the
            // mark it records.
            MainWindow.MainInstance.MarkingEditPoint(this.Name, ((TextBox)sender).Name, true);
        }

        /// <summary>
        /// 選択中のChを解除する
        /// </summary>
        public void ClearBackupCh()
        {
            // Label colours and box colours are reset first, then box enablement is recomputed.
            // Button state is computed last, after the boxes have been reset and re-enabled.
            ClearLabelColor();
            ClearTextBoxStatus();
            IsEnableTextBox();
            SettingButtonStatus();
        }

        /// <summary>
        /// IDのテキストボックスのReadOnly設定
        /// </summary>
        /// <param name="flg">flg</param>
        private void SetIdTextBoxReadOnly(bool flg)
        {
            // Only the background follows the read-only flag. The read-only colour is used when
            // locked and the normal enabled colour when editable, while the foreground is left as
            // it was.
            this.txtIdforCalib.IsReadOnly = flg;
            if (flg)
            {
                this.txtIdforCalib.Background = MainWindow.MainInstance.GetReadOnlyColor();
            }
            else
            {
                this.txtIdforCalib.Background = MainWindow.MainInstance.GetEnableColor();
            }
        }

        /// <summary>
        /// 測定モードの設定
        /// </summary>
        /// <param name="flg">flg</param>
        private void SetRadioBtnEnable(bool flg)
        {
            // All three mode buttons are switched together. Disabling them does not change which
            // one is checked, so the mode tests elsewhere keep working while they are locked.
            this.rbtnOnePointCalib.IsEnabled = flg;
            this.rbtnRgb.IsEnabled = flg;
            this.rbtnRgbW.IsEnabled = flg;
        }

        /// <summary>
        /// 測定値の入力がされていないことをチェックする
        /// </summary>
        /// <returns>true:未入力  false:入力あり</returns>
        private bool IsTextBoxEmptyError()
        {
            // Gathers every TextBox that ScreenLib.GetControls finds under this view, including
            // the ID box. Which of them are tested depends on the mode and on each box's Name.
            ScreenLib sl = new ScreenLib();
            List<TextBox> box = new List<TextBox>();
            sl.GetControls<TextBox>(this, "TextBox", ref box);

            foreach (TextBox cmp in box)
            {
                // The mode is re-read for each box. In one-point mode only names containing
                // "white" (case-sensitive) count, which also covers the aft white boxes and
                // excludes the ID box.
                if (true == this.rbtnOnePointCalib.IsChecked)
                {
                    // 白のテキストボックスのみ判定
                    if (cmp.Name.Contains("white"))
                    {
                        // Only text exactly equal to the empty string counts as missing, so a box
                        // holding just spaces passes. The method returns at the first empty box it
                        // meets.
                        if (cmp.Text.Equals(string.Empty))
                        {
                            return true;
                        }
                    }

                    continue;
                }
                else if (true == this.rbtnRgb.IsChecked)
                {
                    // 白以外のテキストボックスを判定
                    if (!cmp.Name.Contains("white") && !cmp.Name.Equals("txtIdforCalib"))
                    {
                        if (cmp.Text.Equals(string.Empty))
                        {
                            return true;
                        }
                    }

                    continue;
                }

                // ID以外のテキストボックスを判定
                if (!cmp.Name.Equals("txtIdforCalib"))
                {
                    if (cmp.Text.Equals(string.Empty))
                    {
                        return true;
                    }
                }
            }

            // Also the result when GetControls finds no text boxes at all.
            return false;
        }

        /// <summary>
        /// 入力された値の入力チェック
        /// </summary>
        /// <returns>bool メモリに保存されるデータの入力チェック</returns>
        private bool CheckInputData(bool selCh = false)
        {
            // チェックエラーフラグ
            bool errFlg = false;

            // 入力欄のエラーチェックは一度だけしか通らない
            bool typeAlreadyChecked = false;

            // Walks the same TextBox list as IsTextBoxEmptyError but ignores the mode. Only
            // editable boxes are considered.
            ScreenLib matchingCtrl = new ScreenLib();
            List<TextBox> box = new List<TextBox>();
            matchingCtrl.GetControls<TextBox>(this, "TextBox", ref box);

            foreach (TextBox tb in box)
            {
                if (!tb.IsReadOnly)
                {
                    // 読込み専用項目はスルーする
                    if (tb.Name.Contains("txtIdforCalib"))
                    {
                        // 半角英数字記号
                        Regex regex = new Regex("^[ a-zA-z0-9!-/:-`{-~]{0,12}$");
                        // The pattern accepts 0 to 12 characters, so an empty ID passes. For
                        // example, "CAL-01" matches, while a 13-character ID or any non-ASCII
                        // character fails. On failure only the background changes and the text is
                        // kept.
                        if (!regex.IsMatch(tb.Text))
                        {
                            // 記号:32-47,58-64,91-96,123-126
                            tb.Background = MainWindow.MainInstance.GetErrorColor();
                            errFlg = true;
                        }
                    }
                    else
                    {
                        // 二回目以降の入力値がある場合測定値の入力エラーチェックは通らないようにする
                        if (!typeAlreadyChecked)
                        {
                            // Setting the flag before the call means SetErrorColorToAllInputValue
                            // runs at most once per check, however many editable value boxes
                            // exist. If every value box is read-only, it never runs.
                            typeAlreadyChecked = true;
                            // A true result from the whole-screen value check counts as an error.
                            // False is passed here just as SetCancelData passes it.
                            if (SetErrorColorToAllInputValue(false))
                            {
                                errFlg = true;
                            }
                        }
                    }
                }
            }

            // The loop does not stop at the first error, so the ID box and the value boxes can
            // both be marked in one pass.
            return errFlg;
        }

        /// <summary>
        /// キャンセル処理
        /// </summary>
        private void SetCancelData()
        {
            // データ取得
            bool setDataErrFlg;
            // Reloads the displayed values first. The colour and edit-mark resets that follow then
            // bring the screen back to its unedited look.
            SetDisplayValue(out setDataErrFlg);

            ClearLabelColor();
            ClearTextBoxStatus();
            IsEnableTextBox();
            // Runs after ClearTextBoxStatus, so any highlighting this check applies is not wiped
            // by the colour reset.
            SetErrorColorToAllInputValue(false);
            // Clears the edit mark recorded under the "calibrationType" key for this view.
            MainWindow.MainInstance.MarkingEditPoint(this.Name, "calibrationType", false);
            // Button state is recomputed last, once text, colours and edit marks are settled.
            SettingButtonStatus();
        }

        /// <summary>
        /// 測定値のテキストボックスをクリアする
        /// </summary>
        private void ClearCalibTextBox()
        {
            // Only the twelve boxes of the non-aft groups are emptied directly. The aft boxes are
            // not touched in this method.
            this.redLv.Text = string.Empty;
            this.redX.Text = string.Empty;
            this.redY.Text = string.Empty;

            this.greenLv.Text = string.Empty;
            this.greenX.Text = string.Empty;
            this.greenY.Text = string.Empty;

            this.blueLv.Text = string.Empty;
            this.blueX.Text = string.Empty;
            this.blueY.Text = string.Empty;

            this.whiteLv.Text = string.Empty;
            this.whiteX.Text = string.Empty;
            this.whiteY.Text = string.Empty;

            // Runs after all the clearing above, so it sees the emptied values.
            CopyToAfterDataFromBeforeData();
        }

        /// <summary>
        /// 入力エラー25の背景色の設定
        /// </summary>
        /// <param name="errFlg">入力エラーフラグ true:入力エラーあり</param>
        private void SetTextBoxError25(bool errFlg)
        {
            // With false nothing happens: error colours are only ever added here. Removing them is
            // left to ClearTextBoxStatus or to a text change.
            if (errFlg)
            {
                if (true == this.rbtnOnePointCalib.IsChecked || true == this.rbtnRgbW.IsChecked)
                {
                    // Unlike ClearTextBoxStatus, the white Lv boxes also require the product check
                    // here. For other product types no white box is coloured.
                    if (MainWindow.MainInstance.IsProductTypeCs())
                    {
                        // 白のデータ
                        this.whiteLv.Background = MainWindow.MainInstance.GetErrorColor();
                        this.whiteX.Background = MainWindow.MainInstance.GetErrorColor();
                        this.whiteY.Background = MainWindow.MainInstance.GetErrorColor();
                        this.whiteLvaft.Background = MainWindow.MainInstance.GetErrorColor();
                        this.whiteXaft.Background = MainWindow.MainInstance.GetErrorColor();
                        this.whiteYaft.Background = MainWindow.MainInstance.GetErrorColor();
                    }
                }

                // All eighteen red, green and blue boxes get the error background together,
                // whichever value failed. Foregrounds are left unchanged.
                if (true == this.rbtnRgb.IsChecked || true == this.rbtnRgbW.IsChecked)
                {
                    // RGBのデータ
                    this.redLv.Background = MainWindow.MainInstance.GetErrorColor();
                    this.redX.Background = MainWindow.MainInstance.GetErrorColor();
                    this.redY.Background = MainWindow.MainInstance.GetErrorColor();

                    this.redLvaft.Background = MainWindow.MainInstance.GetErrorColor();
                    this.redXaft.Background = MainWindow.MainInstance.GetErrorColor();
                    this.redYaft.Background = MainWindow.MainInstance.GetErrorColor();

                    this.greenLv.Background = MainWindow.MainInstance.GetErrorColor();
                    this.greenX.Background = MainWindow.MainInstance.GetErrorColor();
                    this.greenY.Background = MainWindow.MainInstance.GetErrorColor();

                    this.greenLvaft.Background = MainWindow.MainInstance.GetErrorColor();
                    this.greenXaft.Background = MainWindow.MainInstance.GetErrorColor();
                    this.greenYaft.Background = MainWindow.MainInstance.GetErrorColor();

                    this.blueLv.Background = MainWindow.MainInstance.GetErrorColor();
                    this.blueX.Background = MainWindow.MainInstance.GetErrorColor();
                    this.blueY.Background = MainWindow.MainInstance.GetErrorColor();

                    this.blueLvaft.Background = MainWindow.MainInstance.GetErrorColor();
                    this.blueXaft.Background = MainWindow.MainInstance.GetErrorColor();
                    this.blueYaft.Background = MainWindow.MainInstance.GetErrorColor();
                }
            }
        }

        /// <summary>
        /// IDテキスト変更イベント
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">イベント</param>
        private void txtIdforCalib_TextChanged(object sender, TextChangedEventArgs e)
        {
            ((TextBox)sender).Foreground = MainWindow.MainInstance.GetEditColor();
            ((TextBox)sender).Background = MainWindow.MainInstance.GetEnableColor();

            // ラベルの文字色を変更する
            this.lblId.Foreground = MainWindow.MainInstance.GetEditColor();

            // The label turns to the edit colour along with the box. The edit is keyed by the
            // label's content text rather than by the box name used in ChangeTextBoxStatus.
            MainWindow.MainInstance.MarkingEditPoint(this.Name, lblId.Content.ToString(), true);
        }

        /// <summary>
        /// LvのwhiteのTextChange
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">TextChangedEventArgs</param>
        private void whiteLv_TextChanged(object sender, TextChangedEventArgs e)
        {
            // Marks the box edited, then refreshes the buttons. WPF raises TextChanged for
            // programmatic Text assignments too, so a rewrite through DisplayValue also passes
            // through here when this handler is attached.
            ChangeTextBoxStatus(sender);
            SettingButtonStatus();
        }

        /// <summary>
        /// XのwhiteのTextChange
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">TextChangedEventArgs</param>
        private void whiteX_TextChanged(object sender, TextChangedEventArgs e)
        {
            // The same edit marking and button refresh, for the white x box.
            ChangeTextBoxStatus(sender);
            SettingButtonStatus();
        }

        /// <summary>
        /// YのwhiteのTextChange
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">TextChangedEventArgs</param>
        private void whiteY_TextChanged(object sender, TextChangedEventArgs e)
        {
            // The same edit marking and button refresh, for the white y box.
            ChangeTextBoxStatus(sender);
            SettingButtonStatus();
        }

        /// <summary>
        /// LvのredのTextChange
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">TextChangedEventArgs</param>
        private void redLv_TextChanged(object sender, TextChangedEventArgs e)
        {
            // The same edit marking and button refresh, for the red Lv box.
            ChangeTextBoxStatus(sender);
            SettingButtonStatus();
        }

        /// <summary>
        /// XのredのTextChange
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">TextChangedEventArgs</param>
        private void redX_TextChanged(object sender, TextChangedEventArgs e)
        {
            // The same edit marking and button refresh, for the red x box.
            ChangeTextBoxStatus(sender);
            SettingButtonStatus();
        }

        /// <summary>
        /// YのredのTextChange
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">TextChangedEventArgs</param>
        private void redY_TextChanged(object sender, TextChangedEventArgs e)
        {
            // The same edit marking and button refresh, for the red y box.
            ChangeTextBoxStatus(sender);
            SettingButtonStatus();
        }

        /// <summary>
        /// LvのgreenのTextChange
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">TextChangedEventArgs</param>
        private void greenLv_TextChanged(object sender, TextChangedEventArgs e)
        {
            // The same edit marking and button refresh, for the green Lv box.
            ChangeTextBoxStatus(sender);
            SettingButtonStatus();
        }

        /// <summary>
        /// XのgreenのTextChange
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">TextChangedEventArgs</param>
        private void greenX_TextChanged(object sender, TextChangedEventArgs e)
        {
            // The same edit marking and button refresh, for the green x box.
            ChangeTextBoxStatus(sender);
            SettingButtonStatus();
        }

        /// <summary>
        /// YのgreenのTextChange
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">TextChangedEventArgs</param>
        private void greenY_TextChanged(object sender, TextChangedEventArgs e)
        {
            // The same edit marking and button refresh, for the green y box.
            ChangeTextBoxStatus(sender);
            SettingButtonStatus();
        }

        /// <summary>
        /// LvのblueのTextChange
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">TextChangedEventArgs</param>
        private void blueLv_TextChanged(object sender, TextChangedEventArgs e)
        {
            // The same edit marking and button refresh, for the blue Lv box.
            ChangeTextBoxStatus(sender);
            SettingButtonStatus();
        }

        /// <summary>
        /// XのblueのTextChange
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">TextChangedEventArgs</param>
        private void blueX_TextChanged(object sender, TextChangedEventArgs e)
        {
            // The same edit marking and button refresh, for the blue x box.
            ChangeTextBoxStatus(sender);
            SettingButtonStatus();
        }

        /// <summary>
        /// YのblueのTextChange
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">TextChangedEventArgs</param>
        private void blueY_TextChanged(object sender, TextChangedEventArgs e)
        {
            // The same edit marking and button refresh, for the blue y box.
            ChangeTextBoxStatus(sender);
            SettingButtonStatus();
        }
        /// <summary>
        /// LvのwhiteOutputのTextChange
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">TextChangedEventArgs</param>
        private void whiteLvaft_TextChanged(object sender, TextChangedEventArgs e)
        {
            // The same edit marking and button refresh, for the aft white Lv box.
            ChangeTextBoxStatus(sender);
            SettingButtonStatus();
        }

        /// <summary>
        /// XのwhiteOutputのTextChange
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">TextChangedEventArgs</param>
        private void whiteXaft_TextChanged(object sender, TextChangedEventArgs e)
        {
            // The same edit marking and button refresh, for the aft white x box.
            ChangeTextBoxStatus(sender);
            SettingButtonStatus();
        }

        /// <summary>
        /// YのwhiteOutputのTextChange
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">TextChangedEventArgs</param>
        private void whiteYaft_TextChanged(object sender, TextChangedEventArgs e)
        {
            // The same edit marking and button refresh, for the aft white y box.
            ChangeTextBoxStatus(sender);
            SettingButtonStatus();
        }

        /// <summary>
        /// LvのredOutputのTextChange
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">TextChangedEventArgs</param>
        private void redLvaft_TextChanged(object sender, TextChangedEventArgs e)
        {
            // The same edit marking and button refresh, for the aft red Lv box.
            ChangeTextBoxStatus(sender);
            SettingButtonStatus();
        }

        /// <summary>
        /// XのredOutputのTextChange
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">TextChangedEventArgs</param>
        private void redXaft_TextChanged(object sender, TextChangedEventArgs e)
        {
            // The same edit marking and button refresh, for the aft red x box.
            ChangeTextBoxStatus(sender);
            SettingButtonStatus();
        }

        /// <summary>
        /// YのredOutputのTextChange
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">TextChangedEventArgs</param>
        private void redYaft_TextChanged(object sender, TextChangedEventArgs e)
        {
            // The same edit marking and button refresh, for the aft red y box.
            ChangeTextBoxStatus(sender);
            SettingButtonStatus();
        }

        /// <summary>
        /// LvのgreenOutputのTextChange
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">TextChangedEventArgs</param>
        private void greenLvaft_TextChanged(object sender, TextChangedEventArgs e)
        {
            // The same edit marking and button refresh, for the aft green Lv box.
            ChangeTextBoxStatus(sender);
            SettingButtonStatus();
        }

        /// <summary>
        /// XのgreenOutputのTextChange
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">TextChangedEventArgs</param>
        private void greenXaft_TextChanged(object sender, TextChangedEventArgs e)
        {
            // The same edit marking and button refresh, for the aft green x box.
            ChangeTextBoxStatus(sender);
            SettingButtonStatus();
        }

        /// <summary>
        /// YのgreenOutputのTextChange
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">TextChangedEventArgs</param>
        private void greenYaft_TextChanged(object sender, TextChangedEventArgs e)
        {
            // The same edit marking and button refresh, for the aft green y box.
            ChangeTextBoxStatus(sender);
            SettingButtonStatus();
        }

        /// <summary>
        /// LvのblueOutputのTextChange
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">TextChangedEventArgs</param>
        private void blueLvaft_TextChanged(object sender, TextChangedEventArgs e)
        {
            // The same edit marking and button refresh, for the aft blue Lv box.
            ChangeTextBoxStatus(sender);
            SettingButtonStatus();
        }

        /// <summary>
        /// XのblueOutputのTextChange
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">TextChangedEventArgs</param>
        private void blueXaft_TextChanged(object sender, TextChangedEventArgs e)
        {
            // The same edit marking and button refresh, for the aft blue x box.
            ChangeTextBoxStatus(sender);
            SettingButtonStatus();
        }

        /// <summary>
        /// YのblueOutputのTextChange
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">TextChangedEventArgs</param>
        private void blueYaft_TextChanged(object sender, TextChangedEventArgs e)
        {
            // The same edit marking and button refresh, for the aft blue y box.
            ChangeTextBoxStatus(sender);
            SettingButtonStatus();
        }

        /// <summary>
        /// Idのデフォルト値取得
        /// </summary>
        /// <param name="sel">true:未保存 false:保存済み</param>
        /// <returns>Id</returns>
        private string GetDefaultId(bool sel)
        {
            // The channel comes either from the combo box or from the saved settings, as
            // GetDefaultCh decides with the same flag. It then selects which calibration entry is
            // consulted.
            int errNo = GetDefaultCh(sel);
            string id = string.Empty;
            CalibrationArray calibArray = MainWindow.MainInstance.GetCalibrationData();

            // An empty string is returned unless the entry at that channel is non-null and the
            // channel is positive. For example, combo index 2 gives channel 3, and a non-null
            // entry 3 makes an ID available.
            if (null != calibArray[errNo] && 0 < errNo)
            {
                if (sel)
                {
                    // With the flag set, the ID shown in the box is returned rather than the
                    // stored one, so unsaved typing is kept.
                    id = this.txtIdforCalib.Text;
                }
                else
                {
                    // Otherwise the ID stored in that channel's calibration data is returned.
                    id = calibArray[errNo].CalibData.Id;
                }
            }

            return id;
        }

        /// <summary>
        /// Chのデフォルト値取得
        /// </summary>
        /// <param name="sel">true:未保存 false:保存済み</param>
        /// <returns>変更後Ch</returns>
        private int GetDefaultCh(bool sel)
        {
            MeasureSettingInfo ms = MainWindow.MainInstance.GetInfoData();
            int errNo;

            if (sel == true)
            {
                // SelectedIndex counts from 0 while channels count from 1, so index 0 becomes
                // channel 1. No selection (-1) becomes 0, which GetDefaultId treats as no entry.
                errNo = this.cboCalibCh.SelectedIndex + 1;
            }
            else
            {
                // Without the flag, the channel saved in the measurement settings is used.
                errNo = ms.UserProofreadingCh;
            }

            return errNo;
        }

        /// <summary>
        /// 測定値表示
        /// </summary>
        /// <param name="data">測定データ</param>
        /// <returns>表示文字列</returns>
        private string DisplayMeasurementValue(double data)
        {
            string result = string.Empty;

            // A value equal to float.MinValue or float.MaxValue after the cast to float is treated
            // as no measurement and shown as an empty string.
            if (Math.Abs((float)data - float.MinValue) >= 0.000001 && Math.Abs((float)data - float.MaxValue) >= 0.000001)
            {
                // F8 always gives eight fractional digits, formatted with the current culture.
                string stringData = string.Format("{0:F8}", data);
                string sep = MainWindow.MainInstance.NumberDecimalSep;
                // The digit limit comes from the MaxInputLength setting. When the separator is
                // present, one extra character is allowed so the separator does not use up a
                // digit.
                int length = Settings.Default.MaxInputLength;

                if (0 <= stringData.IndexOf(sep))
                {
                    // +1は小数点を含めた桁数をカウントする
                    length++;
                }

                // Cuts without rounding. With a setting of 8 and '.' as separator, 12.5 becomes
                // "12.50000000" and then "12.500000". Similarly, 0.123456789 becomes "0.12345679"
                // and then "0.1234567".
                result = stringData.Substring(0, length);
            }

            return result;
        }

        /// <summary>
        /// 入力された文字列に対してTextBoxの文字色を変更する
        /// </summary>
        /// <param name="sender">sender</param>
        private void ChangeTextBoxColor(object sender)
        {
            // The typed text is normalised by DisplayMeasurementStringData before the edit colour
            // is applied. The edit is recorded under the box name, as in ChangeTextBoxStatus.
            string inputText = ((TextBox)sender).Text;
            ((TextBox)sender).Text = DisplayMeasurementStringData(inputText);
            ((TextBox)sender).Foreground = MainWindow.MainInstance.GetEditColor();
            MainWindow.MainInstance.MarkingEditPoint(this.Name, ((TextBox)sender).Name, true);
        }

        /// <summary>
        /// 測定値表示
        /// </summary>
        /// <param name="data">測定データ</param>
        /// <returns>表示文字列</returns>
        private string DisplayMeasurementStringData(string data)
        {
            // Empty input is returned unchanged, so a cleared box stays empty instead of becoming
            // zeros.
            string result = data;

            if (!data.Equals(string.Empty))
            {
                StringBuilder stringData = new StringBuilder();
                stringData.Append(data);
                string sep = MainWindow.MainInstance.NumberDecimalSep;
                string rt = string.Empty;

                // With a separator already present, only zeros are appended and leading zeros are
                // kept. For example, with '.' and a setting of 8, "007.5" becomes "007.50000000"
                // and then "007.50000".
                if (0 <= data.IndexOf(sep))
                {
                    // 追加で小数桁を7桁までつける
                    stringData.Append("0000000");
                    rt = stringData.ToString();
                }
                else
                {
                    // 小数点をつけて追加で7桁までつける
                    stringData.Append(sep);
                    stringData.Append("0000000");
                    string indexstr = stringData.ToString();
                    rt = stringData.ToString();

                    // Leading zeros are trimmed only when the integer part has two or more
                    // characters. For example, "007" becomes "007.0000000" and then "7.0000000". A
                    // single "0" or "5" keeps its digit, giving "0.0000000" and "5.0000000".
                    if (2 <= indexstr.IndexOf(sep))
                    {
                        // 小数点が2文字目までに来る場合0でトリムしない
                        rt = rt.TrimStart(new char[] { '0' });
                    }
                }

                // +1は小数点を含めた桁数をカウントする
                result = rt.Substring(0, Settings.Default.MaxInputLength + 1);
            }

            // The result is the first MaxInputLength + 1 characters, the extra one making room for
            // the separator. With a setting of 8, "5.0000000" is kept whole and "12.50000000"
            // becomes "12.500000".
            return result;
        }

        /// <summary>
        /// 選択されたTEXTBOXの値を表示する
        /// </summary>
        private void DisplayValue(TextBox box)
        {
            // Rewrites the box in place with its normalised text. An empty box stays empty.
            string str = DisplayMeasurementStringData(box.Text);
            box.Text = str;
        }

        /// <summary>
        /// Whiteの値を表示する
        /// </summary>
        private void DisplayWhiteValue()
        {
            // Normalises all six white boxes, both groups, without checking the mode.
            DisplayValue(this.whiteLv);
            DisplayValue(this.whiteX);
            DisplayValue(this.whiteY);
            DisplayValue(this.whiteLvaft);
            DisplayValue(this.whiteXaft);
            DisplayValue(this.whiteYaft);
        }

        /// <summary>
        /// Redの値を表示する
        /// </summary>
        private void DisplayRedValue()
        {
            // Normalises all six red boxes, both groups, without checking the mode.
            DisplayValue(this.redLv);
            DisplayValue(this.redX);
            DisplayValue(this.redY);
            DisplayValue(this.redLvaft);
            DisplayValue(this.redXaft);
            DisplayValue(this.redYaft);
        }

        /// <summary>
        /// Greenの値を表示する
        /// </summary>
        private void DisplayGreenValue()
        {
            // Normalises all six green boxes, both groups, without checking the mode.
            DisplayValue(this.greenLv);
            DisplayValue(this.greenX);
            DisplayValue(this.greenY);
            DisplayValue(this.greenLvaft);
            DisplayValue(this.greenXaft);
            DisplayValue(this.greenYaft);
        }

        /// <summary>
        /// Blueの値を表示する
        /// </summary>
        private void DisplayBlueValue()
        {
            // Normalises all six blue boxes, both groups, without checking the mode.
            DisplayValue(this.blueLv);
            DisplayValue(this.blueX);
            DisplayValue(this.blueY);
            DisplayValue(this.blueLvaft);
            DisplayValue(this.blueXaft);
            DisplayValue(this.blueYaft);
        }
    }
}
