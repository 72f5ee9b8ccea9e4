/*
 * Provides a dialog for editing the Y axis of a DevExpress XYDiagram2D: minimum, maximum, major
 * grid spacing, label decimal places and three auto flags. Grid_Loaded copies the diagram's
 * current range, spacing and label pattern into the editors, keeps text backups, and restores the
 * auto check boxes from MainWindow.MainInstance. OKBtn_Click validates the three numbers and
 * writes them to both the diagram and MainWindow.MainInstance. If any auto box is checked and
 * results exist, it also asks GraphControls to recompute the axis, then saves the ini file and
 * closes. Key and text-change handlers filter input, recolor edited fields and clear the matching
 * auto flag.
 */
#region Using
using DevExpress.Xpf.Charts;
using DevExpress.Xpf.Editors;
using Peaks_LightColorApplication.Model;
using Peaks_LightColorApplication.Properties;
using Peaks_LightColorApplication.ViewModel;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;

#endregion

namespace Peaks_LightColorApplication.View
{
    /// <summary>
    /// GraphPropertyView.xaml 的互動邏輯
    /// </summary>
    public partial class GraphPropertyView : Window
    {
        #region Variables

        /// <summary>
        /// DevExpress圖表物件暫存
        /// </summary>
        private XYDiagram2D tempdiagram = new XYDiagram2D();

        /// <summary>
        /// 圖形X、Y軸與背景設定物件暫存
        /// </summary>
        private GraphControls tempGraphCtrl = new GraphControls();

        /// <summary>
        /// 量測結果筆數暫存
        /// </summary>
        private int tempDataCount;

        /// <summary>
        /// Y軸數值小數字位備份
        /// </summary>
        private string tempYaxiaDigit; // 使用者自主設定Y軸位數

        #region 暫存幕僚功能
        /// <summary>
        /// 最小值備份
        /// </summary>
        private string backupMinimum = string.Empty;

        /// <summary>
        /// 最大值備份
        /// </summary>
        private string backupMaximum = string.Empty;

        /// <summary>
        /// Major Unit備份
        /// </summary>
        private string backupMajorUnit = string.Empty;

        /// <summary>
        /// Y軸小數點位數備份
        /// </summary>
        private decimal backupNumberofDecimal;

        #endregion

        /// <summary>
        /// Hold the values accepted by OK; each is overwritten in OKBtn_Click before it is applied
        /// to the diagram.
        /// </summary>
        private double minValue; // Y軸最小值
        private double maxValue = 100f; // Y軸最大值
        private double majorUnit = 10f; // Y軸主單位大小
        private int digitofYAxis = 2; // Y軸小數字位
        #endregion

        /// <summary>
        /// 初始化視窗物件
        /// </summary>
        /// <param name="diagram">DevExpress圖表物件</param>
        /// <param name="graphCtrl">圖形X、Y軸與背景設定物件</param>
        /// <param name="dataCount">量測結果總筆數</param>
        public GraphPropertyView(XYDiagram2D diagram, GraphControls graphCtrl, int dataCount, MainWindowViewModel viewModel)
        {
            // Must run first so the named controls exist; the null checks below guard each control
            // before its caption is set.
            InitializeComponent();

            
            // The diagram and GraphControls passed in replace the field initializers, so OK acts
            // on the caller's chart rather than on a private object.
            tempdiagram = diagram;
            tempGraphCtrl = graphCtrl;
            tempDataCount = dataCount;

            // Captions come from the view model's localized strings; a null string is shown as
            // empty text.
            if (btnCancel != null)
                btnCancel.Content = viewModel.Cancel ?? string.Empty;
            if (gbxScale != null)
                gbxScale.Header = viewModel.Scale ?? string.Empty;
            if (lblAuto != null)
                lblAuto.Content = viewModel.Auto ?? string.Empty;
            if (cbxMinimum != null)
                cbxMinimum.Content = viewModel.Minimum ?? string.Empty;
            if (cbxMaximum != null)
                cbxMaximum.Content = viewModel.Maximum ?? string.Empty;
            if (cbxMajorUnit != null)
                cbxMajorUnit.Content = viewModel.MajorUnit ?? string.Empty;
            if (lblNumberOfDecimal != null)
                lblNumberOfDecimal.Content = viewModel.NumberofDecimal ?? string.Empty;
        }

        /// <summary>
        /// 設置Y軸最小值與最大值
        /// </summary>
        /// <param name="min">最小值</param>
        /// <param name="max">最大值</param>
        public void SetMinMaxValue(double min, double max)
        {
            // Applies the range straight to the diagram's whole Y range; OK calls it only after
            // validation has passed.
            tempdiagram.ActualAxisY.ActualWholeRange.SetMinMaxValues(min, max);
        }

        /// <summary>
        /// 確定Y軸設定並關閉視窗
        /// </summary>
        /// <param name="sender">Button物件</param>
        /// <param name="e">事件參數</param>
        private void OKBtn_Click(object sender, RoutedEventArgs e)
        {
            // All parsing and storing sits inside the try, so any exception shows the same error
            // 1011 and leaves the dialog open without touching the diagram.
            try
            {
                bool overRange = false;
                bool minBigger = false;
                bool TbxMinimumCheck; // 檢查元件是否為型態double
                bool TbxMaximumCheck; // 檢查元件是否為型態double
                bool TbxMajorUnitCheck; // 檢查元件是否為型態double

                double minCheck; // 最小值輸入
                double maxCheck; // 最大值輸入
                double majorCheck; // 主單位輸入
                // TryParse leaves the out value at 0 on failure, so the range checks below still
                // run; e.g. major unit text "abc" gives majorCheck 0, which also sets overRange.
                TbxMinimumCheck = double.TryParse(tbxMinimum.Text, out minCheck);
                TbxMaximumCheck = double.TryParse(tbxMaximum.Text, out maxCheck);
                TbxMajorUnitCheck = double.TryParse(tbxMajorUnit.Text, out majorCheck);

                // Spacing must be strictly positive; 0 or a negative step is rejected.
                if (majorCheck <= 0)
                {
                    overRange = true;
                }
                // Minimum must be strictly below maximum; min 10 with max 10 is rejected.
                if (minCheck >= maxCheck)
                {
                    minBigger = true;
                }

                // All three boxes are first reset to the enabled color, then only the failing ones
                // turn to the error color, so a box the user has fixed since the last attempt
                // loses its error highlight.
                if (overRange || minBigger || TbxMinimumCheck == false || TbxMaximumCheck == false || TbxMajorUnitCheck == false)
                {
                    //上下限值有非正常數值
                    tbxMajorUnit.Background = (Brush)MainWindow.MainInstance.GetEnableColor();
                    tbxMinimum.Background = (Brush)MainWindow.MainInstance.GetEnableColor();
                    tbxMaximum.Background = (Brush)MainWindow.MainInstance.GetEnableColor();

                    if (overRange == true || TbxMajorUnitCheck == false)
                        tbxMajorUnit.Background = (Brush)MainWindow.MainInstance.GetErrorColor();
                    if (minBigger == true || TbxMinimumCheck == false || TbxMaximumCheck == false)
                    {
                        tbxMinimum.Background = (Brush)MainWindow.MainInstance.GetErrorColor();
                        tbxMaximum.Background = (Brush)MainWindow.MainInstance.GetErrorColor();
                    }

                    // Returning without Close keeps the dialog up so the user can correct the
                    // highlighted fields.
                    var errMeg = new ErrorMessageTable();
                    errMeg.DisplayErrorMessage(this, 1011, ErrorIcon.Error,
                                               MessageBoxButton.OK);
                    return;
                }

                // Values go to MainWindow.MainInstance as well as the locals so the later
                // SaveIniFile call can persist them.
                minValue = minCheck;
                MainWindow.MainInstance.Min = minValue;

                maxValue = maxCheck;
                MainWindow.MainInstance.Max = maxValue;

                majorUnit = majorCheck;
                MainWindow.MainInstance.MajorUnit = majorUnit;
                
                // Each auto option is stored as the integer 1 when checked and 0 otherwise,
                // matching the == 1 tests in Grid_Loaded.
                if (cbxMaximum.IsChecked == true)
                    MainWindow.MainInstance.AutoMax = 1;
                else
                    MainWindow.MainInstance.AutoMax = 0;

                if (cbxMinimum.IsChecked == true)
                    MainWindow.MainInstance.AutoMin = 1;
                else
                    MainWindow.MainInstance.AutoMin = 0;

                if (cbxMajorUnit.IsChecked == true)
                    MainWindow.MainInstance.AutoMajor = 1;
                else
                    MainWindow.MainInstance.AutoMajor = 0;
            }
            catch (Exception)
            {
                var errMeg = new ErrorMessageTable();
                errMeg.DisplayErrorMessage(this, 1011, ErrorIcon.Error,
                                           MessageBoxButton.OK);
                return;
            }

            // The manual spacing and range are applied first; any auto recalculation below runs
            // after them.
            tempdiagram.ActualAxisY.NumericScaleOptions.GridSpacing = majorUnit;
            SetMinMaxValue(minValue, maxValue);           

            // The decimal count becomes a pattern such as "{V:n3}" for 3, since the doubled braces
            // in the format string produce literal braces; Grid_Loaded parses this same shape
            // back.
            digitofYAxis = Convert.ToInt16(cbxNumberofDecimal.Value);
            MainWindow.MainInstance.NumOfDecimal = digitofYAxis;
            tempYaxiaDigit = String.Format("{{V:n{0}}}", digitofYAxis);
            tempdiagram.ActualAxisY.ActualLabel.TextPattern = tempYaxiaDigit;

            // The GraphControls update runs only when at least one auto box is checked and
            // tempDataCount is above zero; with no results, the manual values stay as set.
            if (cbxMaximum.IsChecked == true ||
                cbxMinimum.IsChecked == true ||
                cbxMajorUnit.IsChecked == true)
            {
                if (tempDataCount > 0)
                {
                    tempGraphCtrl.UpdateGraphRange(tempDataCount);
                    tempGraphCtrl.GraphAxisUpdate(tempdiagram);
                }
            }

            // Settings are saved under the current product name, and only then is the window
            // closed.
            MainWindow.MainInstance.SaveIniFile(MainWindow.MainInstance.GetProductName());
            this.Close();
        }

        /// <summary>
        /// 視窗取消處理
        /// </summary>
        /// <param name="sender">Button物件</param>
        /// <param name="e">事件參數</param>
        private void CancelBtn_Click(object sender, RoutedEventArgs e)
        {
            // Closes without applying anything; the diagram and MainWindow values change only in
            // OK.
            this.Close();
        }

        #region 幕僚功能

        /// <summary>
        /// UI載入初始化
        /// </summary>
        /// <param name="sender">Grid物件</param>
        /// <param name="e">事件參數</param>
        private void Grid_Loaded(object sender, RoutedEventArgs e)
        {
            // The editors start from the diagram's actual range and spacing, and the backups keep
            // that text as it was when the dialog opened.
            backupMinimum = Convert.ToString(tempdiagram.ActualAxisY.ActualWholeRange.ActualMinValue) ?? string.Empty;
            tbxMinimum.Text = backupMinimum;

            backupMaximum = Convert.ToString(tempdiagram.ActualAxisY.ActualWholeRange.ActualMaxValue) ?? string.Empty;
            tbxMaximum.Text = backupMaximum;

            backupMajorUnit = Convert.ToString(tempdiagram.ActualAxisY.NumericScaleOptions.GridSpacing) ?? string.Empty;
            tbxMajorUnit.Text = backupMajorUnit;

            // Setting Text above can raise the TextChanged handlers, which paint the edit color
            // and clear the auto boxes. The foreground is therefore reset here, and the auto boxes
            // are restored only after all three texts are set.
            tbxMinimum.Foreground = (Brush)MainWindow.MainInstance.GetNormalColor();
            tbxMaximum.Foreground = (Brush)MainWindow.MainInstance.GetNormalColor();
            tbxMajorUnit.Foreground = (Brush)MainWindow.MainInstance.GetNormalColor();

            //Y軸label小數位數
            tempYaxiaDigit = tempdiagram.ActualAxisY.ActualLabel.TextPattern.Replace(
                    "{V:n",
                    string.Empty);
            // Stripping "{V:n" and "}" turns "{V:n2}" into "2", giving 2 decimal places. The
            // pattern must have the shape OK writes, or Convert.ToDecimal cannot parse what
            // remains.
            tempYaxiaDigit = tempYaxiaDigit.Replace("}", string.Empty);
            backupNumberofDecimal = Convert.ToDecimal(tempYaxiaDigit);
            cbxNumberofDecimal.Value = backupNumberofDecimal;

            //自動的checkbox選項設定
            if (MainWindow.MainInstance.AutoMax == 1)
                cbxMaximum.IsChecked = true;
            // These only ever check a box; a flag of 0 leaves the box in whatever state it already
            // has.
            if (MainWindow.MainInstance.AutoMin == 1)
                cbxMinimum.IsChecked = true;
            if (MainWindow.MainInstance.AutoMajor == 1)
                cbxMajorUnit.IsChecked = true;
        }

        /// <summary>
        /// 檢查TextBox鍵盤按鍵事件
        /// </summary>
        /// <param name="sender">TextBox物件</param>
        /// <param name="e">事件參數</param>
        private void TbxMinimum_KeyDown(Object sender, KeyEventArgs e)
        {
            // All three number boxes share this ScreenLib check, limited by
            // Settings.Default.MaxInputLength.
            var screenLib = new ScreenLib();

            screenLib.CheckedInputData(sender, e, Settings.Default.MaxInputLength, true, null);
        }

        /// <summary>
        /// 檢查TextBox鍵盤按鍵事件
        /// </summary>
        /// <param name="sender">TextBox物件</param>
        /// <param name="e">事件參數</param>
        private void TbxMaximum_KeyDown(Object sender, KeyEventArgs e)
        {
            var screenLib = new ScreenLib();

            screenLib.CheckedInputData(sender, e, Settings.Default.MaxInputLength, true, null);
        }

        /// <summary>
        /// 檢查TextBox鍵盤按鍵事件
        /// </summary>
        /// <param name="sender">TextBox物件</param>
        /// <param name="e">事件參數</param>
        private void TbxMajorUnit_KeyDown(Object sender, KeyEventArgs e)
        {
            var screenLib = new ScreenLib();

            screenLib.CheckedInputData(sender, e, Settings.Default.MaxInputLength, true, null);
        }

        /// <summary>
        /// Blocks a key press when the text it would produce parses to an integer outside the
        /// SpinEdit's MinValue..MaxValue.
        /// </summary>
        private void cbxNumberofDecimal_KeyDown(object sender, KeyEventArgs e)
        {
            SpinEdit seSender = sender as SpinEdit;
            int tempCaret = seSender.SelectionStart;
            string originalString = seSender.Text;
            string selectedString = seSender.SelectedText;

            // With the whole text selected and the caret at the start, a keypad 0 is swallowed;
            // the top-row 0 key is not covered by this test.
            if ((tempCaret == 0) && (originalString.Length == selectedString.Length)
                && (e.Key.Equals(Key.NumPad0)))
            {
                e.Handled = true;
                return;
            }

            // The predicted text inserts the digit at the caret without removing any selection;
            // e.g. text "2", caret 1, key 5 gives "25", which is blocked if MaxValue is below 25.
            string keyValue = this.GetKeyString(e);
            string compareString = originalString.Insert(tempCaret, keyValue);

            int checkValue;

            // Non-digit keys map to "", so the prediction equals the current text and the key is
            // blocked only if that text already parses out of range.
            if (int.TryParse(compareString, out checkValue)
                && ((checkValue < seSender.MinValue)
                    || ((checkValue > seSender.MaxValue))))
                e.Handled = true;
        }

        // 刷新文字顏色
        private void SetEditColorToTextBox(Object sender)
        {
            ((TextBox)sender).Foreground = (Brush)MainWindow.MainInstance.GetEditColor();
            ((TextBox)sender).Background = (Brush)MainWindow.MainInstance.GetEnableColor();
        }

        /// <summary>
        /// Y軸Minimum文字改變
        /// </summary>
        /// <param name="sender">TextBox物件</param>
        /// <param name="e">事件參數</param>
        private void tbxMinimum_TextChanged(object sender, System.Windows.Controls.TextChangedEventArgs e)
        {
            // Typing a value turns off the matching auto option and clears any error background.
            SetEditColorToTextBox(sender);
            cbxMinimum.IsChecked = false;
        }
        
        /// <summary>
        /// Y軸Maximum文字改變
        /// </summary>
        /// <param name="sender">TextBox物件</param>
        /// <param name="e">事件參數</param>
        private void tbxMaximum_TextChanged(object sender, System.Windows.Controls.TextChangedEventArgs e)
        {
            SetEditColorToTextBox(sender);
            cbxMaximum.IsChecked = false;
        }
        /// <summary>
        /// Y軸MajorUnit文字改變
        /// </summary>
        /// <param name="sender">TextBox物件</param>
        /// <param name="e">事件參數</param>
        private void tbxMajorUnit_TextChanged(object sender, System.Windows.Controls.TextChangedEventArgs e)
        {
            SetEditColorToTextBox(sender);
            cbxMajorUnit.IsChecked = false;
        }

        /// <summary>
        /// 獲取按鍵的字串值
        /// </summary>
        /// <param name="e">事件參數</param>
        /// <returns>字串</returns>
        private string GetKeyString(KeyEventArgs e)
        {
            // Top-row and keypad digits map to their character; any other key yields an empty
            // string.
            string keyValue = string.Empty;

            switch (e.Key)
            {
                case Key.D0:
                case Key.NumPad0:
                    keyValue = "0";
                    break;

                case Key.D1:
                case Key.NumPad1:
                    keyValue = "1";
                    break;

                case Key.D2:
                case Key.NumPad2:
                    keyValue = "2";
                    break;

                case Key.D3:
                case Key.NumPad3:
                    keyValue = "3";
                    break;

                case Key.D4:
                case Key.NumPad4:
                    keyValue = "4";
                    break;

                case Key.D5:
                case Key.NumPad5:
                    keyValue = "5";
                    break;

                case Key.D6:
                case Key.NumPad6:
                    keyValue = "6";
                    break;

                case Key.D7:
                case Key.NumPad7:
                    keyValue = "7";
                    break;

                case Key.D8:
                case Key.NumPad8:
                    keyValue = "8";
                    break;

                case Key.D9:
                case Key.NumPad9:
                    keyValue = "9";
                    break;
            }

            return keyValue;
        }

        /// <summary>
        /// Y軸顯示小數位設置
        /// </summary>
        /// <param name="sender">SpinEdit物件</param>
        /// <param name="e">事件參數</param>
        private void cbxNumberofDecimal_EditValueChanged(object sender, EditValueChangedEventArgs e)
        {
            // Nothing is recolored when no main window instance is available.
            if (MainWindow.MainInstance != null)
            {
                if(!Equals(e.OldValue, e.NewValue))
                {
                    int setValue = Convert.ToInt16(e.NewValue);
                    // Compares with the decimal count read at load: a different value gets the
                    // edit color, and returning to the original restores the normal color.
                    if (setValue != backupNumberofDecimal)
                        this.cbxNumberofDecimal.Foreground = (Brush)MainWindow.MainInstance.GetEditColor();
                    else
                        this.cbxNumberofDecimal.Foreground = (Brush)MainWindow.MainInstance.GetNormalColor();
                }
            }
        }
        #endregion
    }
}
