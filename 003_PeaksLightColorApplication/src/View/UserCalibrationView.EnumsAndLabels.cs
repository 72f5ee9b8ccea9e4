/*
 * Defines the calibration enums and the edit-mark colouring for the user calibration view, along
 * with measurement helpers. SetLabelColor picks the labels to mark from the product type and the
 * current caliblationType, and every mark goes through ChangeLabelGreen, which takes a brush from
 * the main window and applies it through ScreenLib. GetAverageMeasurementData repeats a
 * measure-then-convert pair of commands for the configured count. It adds the three colour values
 * per round into one array. SelectRadioButton stores a new calibration type, resets the inputs and
 * records the change as an edit point.
 */
namespace Peaks_LightColorApplication.View
{
    using System;
    using System.Collections.Generic;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Controls.Primitives;
    using System.Windows.Media;

    using Dradevio;
    /// <summary>
    /// UserCalibrationView.xaml
    /// </summary>
    public partial class UserCalibrationView : System.Windows.Controls.UserControl
    {

        #region define test mod enum

        /// <summary>
        /// user calibration type
        /// </summary>
        private enum CaliblationType : uint
        {
            //!< Calibration RGB
            Rgb = 0,

            //!< Calibration RGBW
            Rgbw = 1,

            /// <summary>
            /// SinglePoint has no case of its own in SetLabelColor, so it falls to the default
            /// branch and marks only the white labels.
            /// </summary>
            SinglePoint = 2,
        }

        /// <summary>
        /// user calibration type
        /// </summary>
        private enum CorrectionType : uint
        {
            //!< White Calibration Value 
            White = 0,

            //!< Red Calibration Value 
            Red = 1,

            //!< Green Calibration Value 
            Green = 2,

            //!< Blue Calibration Value 
            Blue = 3,
        }

        /// <summary>
        /// device's format setting item define
        /// </summary>
        private enum OutputCS : int
        {
            //!< tabname 
            SettingTabName = 0,

            //!< product name
            ProductName,

            //!< ver
            Ver,

            //!< color space
            ColorMode,

            //!< id
            Id,

            //! calib kind
            CalibKind,

            //! white calib
            CalibWhite,

            //! red calib
            CalibRed,

            //! green calib
            CalibGreen,

            //! blue calib
            CalibBlue
        };


        /// <summary>
        /// device's format setting item define
        /// </summary>
        private enum OutputLS : int
        {
            //!< tabname 
            SettingTabName = 0,

            //!< product name
            ProductName,

            //!< ver
            Ver,

            //!< id
            Id,

            //! white calib
            CalibWhite,
        };

        #endregion



        /// <summary>
        /// Set label color
        /// </summary>
        private void SetLabelColor()
        {
            // These four labels are marked for every product type, before the LS check can return
            // early.
            ChangeLabelGreen(TypeofCalibTag,       true);
            ChangeLabelGreen(lblColorSpace,        true);
            ChangeLabelGreen(lblId,                true);
            ChangeLabelGreen(txtIdforCalib,        true);

            // For an LS product only the two white Lv labels are marked. The method returns before
            // the calibration-type switch, so no x/y labels or other colours change.
            if (MainWindow.MainInstance.IsProductTypeLs() == true)
            {
                ChangeLabelGreen(whiteLv       , true);
                ChangeLabelGreen(whiteLvaft    , true);
                return;
            }

            // Rgb marks 18 labels (red, green and blue, six each). Rgbw adds white for 24. Any
            // other value, SinglePoint included, marks only the six white labels.
            switch (caliblationType)
            {
                case CaliblationType.Rgb:
                    RedValueColor();
                    GreenValueColor();
                    BlueValueColor();
                    break;

                case CaliblationType.Rgbw:
                    WhiteValueColor();
                    RedValueColor();
                    GreenValueColor();
                    BlueValueColor();
                    break;

                default:

                    WhiteValueColor();
                    break;
            }

        }

        /// <summary>
        /// White Color Change
        /// </summary>
        private void WhiteValueColor()
        {
            // Each colour helper marks the Lv, x and y labels plus their "aft" counterparts, six
            // labels per colour.
            ChangeLabelGreen(whiteLv,       true);
            ChangeLabelGreen(whiteX,        true);
            ChangeLabelGreen(whiteY,        true);
            ChangeLabelGreen(whiteLvaft,    true);
            ChangeLabelGreen(whiteXaft,     true);
            ChangeLabelGreen(whiteYaft,     true);
        }

        /// <summary>
        /// Red Color Change
        /// </summary>
        private void RedValueColor()
        {
            ChangeLabelGreen(redLv, true);
            ChangeLabelGreen(redX, true);
            ChangeLabelGreen(redY, true);
            ChangeLabelGreen(redLvaft, true);
            ChangeLabelGreen(redXaft, true);
            ChangeLabelGreen(redYaft, true);
        }

        /// <summary>
        /// Green Color Change
        /// </summary>
        private void GreenValueColor()
        {
            ChangeLabelGreen(greenLv, true);
            ChangeLabelGreen(greenX, true);
            ChangeLabelGreen(greenY, true);
            ChangeLabelGreen(greenLvaft, true);
            ChangeLabelGreen(greenXaft, true);
            ChangeLabelGreen(greenYaft, true);
        }

        /// <summary>
        /// Blue Color Change
        /// </summary>
        private void BlueValueColor()
        {
            ChangeLabelGreen(blueLv, true);
            ChangeLabelGreen(blueX, true);
            ChangeLabelGreen(blueY, true);
            ChangeLabelGreen(blueLvaft, true);
            ChangeLabelGreen(blueXaft, true);
            ChangeLabelGreen(blueYaft, true);
        }

        /// <summary>
        /// change label color
        /// </summary>
        /// <param name="sender">label</param>
        /// <param name="edit">if need edit mark</param>
        public void ChangeLabelGreen(Object sender, bool edit)
        {
            System.Windows.Media.SolidColorBrush color;
            // When edit is true the main window's edit brush is used, otherwise its normal brush.
            // Every call in this file passes true.
            if (edit)
            {
                color = MainWindow.MainInstance.GetEditColor();
            }
            else
            {
                color = MainWindow.MainInstance.GetNormalColor();
            }
            ScreenLib lib = new ScreenLib();
            lib.ChangeColntorlColor(sender, null, color);
        }

        /// <summary>
        /// Check Measurement Finished
        /// </summary>
        /// <param name="code">PEAKS message code</param>
        private void CheckMeasurementFinished(int code)
        {
            // Code 10 is handled as a cut-off: the main window cuts off the body and the controls
            // switch to the cutting state. Any other code re-enables the buttons and hands the
            // code, together with this view, to IsError.
            if (code == 10)
            {
                // cut off Body
                MainWindow.MainInstance.CutoffBody();
                SetControlWhenCutting();
            }
            else
            {
                // stopped
                IsEnableButton(true);
                MainWindow.MainInstance.IsError(this, code);
            }
        }

        /// <summary>
        /// Get data for averaging
        /// </summary>
        /// <param name="data">average data</param>
        /// <returns>result</returns>
        private ReturnMessage GetAverageMeasurementData(out double[] data)
        {
            this.GetSelectedCh();
            // The colour space is read once before the loop, so every round converts with the same
            // setting.
            Dradevio.ColorMode measureColor = this.GetColorSpaceNumber();
            Peaks_LightColorApplication.ViewModel.SendMainCmd sendCmd = new Peaks_LightColorApplication.ViewModel.SendMainCmd(MainWindow.MainInstance.PeaksApi, MainWindow.MainInstance);
            ReturnMessage ret = new ReturnMessage();
            // The array starts at three zeros so rounds can add into it. If MeasurementCount is
            // zero or less, the loop never runs: data stays zero and ret is a fresh ReturnMessage.
            data = new double[3];

            // The loop keeps sums, not means. With a count of 3 and first values 10, 11 and 12,
            // data[0] ends at 33.
            for (int i = 0; i < Peaks_LightColorApplication.Properties.Settings.Default.MeasurementCount; i++)
            {
                Dictionary<int, Dradevio.MeasurementData> list;
                ret = sendCmd.MeasurementExecution(out list);
                // Success and codes 140, 50 and 45 let the round go on to conversion. Any other
                // code stops the loop, leaving data with the sums of the earlier rounds and ret
                // holding that code.
                if (ret.errorCode != Dradevio.ErrorDefine.KmSuccess &&
                    ret.errorCode != 140 &&
                    ret.errorCode != 50 &&
                    ret.errorCode != 45)
                {
                    break;
                }

                double first;
                double second;
                double three;
                ret = sendCmd.CalcRawColorSpace(measureColor, out first, out second, out three);

                // A nonzero conversion result stops the loop before adding. Data therefore holds
                // only rounds that finished both steps.
                if (ret.errorCode != 0)
                {
                    break;
                }
                data[0] = data[0] + first;
                data[1] = data[1] + second;
                data[2] = data[2] + three;

            }

            // ret is the result of the last command issued. After a full run that is the last
            // conversion's result.
            return ret;
        }

        /// <summary>
        /// chnage button status ON->OFF
        /// </summary>
        private void ChangeButtonDisable()
        {

            // Both the buttons and the calibration-type radio buttons are disabled.
            IsEnableButton(false);

            SetRadioBtnEnable(false);

        }

        /// <summary>
        /// measure type selected changed
        /// </summary>
        /// <param name="calType">calibration type</param>
        private void SelectRadioButton(CaliblationType calType)
        {
            // The new type is stored before the clearing and enabling calls run.
            caliblationType = calType;
            ClearCalibTextBox();
            ClearTextBoxMarker();

            IsEnableTextBox();

            // The tag turns the edit colour, and the change is recorded as the "calibrationType"
            // edit point under this view's Name.
            this.TypeofCalibTag.Foreground = (SolidColorBrush)MainWindow.MainInstance.GetEditColor();

            MainWindow.MainInstance.MarkingEditPoint(this.Name
             , "calibrationType", true);

            SettingButtonStatus();
        }

        /// <summary>
        /// set calibration type
        /// </summary>
        /// <param name="btn">button</param>
        /// <param name="calibType">calibration Type</param>
        private void SetMeasurementType(System.Windows.Controls.RadioButton btn ,CaliblationType calibType)
        {
            // Unlike SelectRadioButton, this method only stores the type and checks the button. It
            // clears no text boxes and records no edit point.
            caliblationType = calibType;
            btn.IsChecked = true;
        }

    }
}
