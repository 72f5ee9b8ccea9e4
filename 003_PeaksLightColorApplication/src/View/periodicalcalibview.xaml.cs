using Peaks_LightColorApplication.Model;
using Peaks_LightColorApplication.ViewModel;
using System;
using System.Windows;
using System.Windows.Input;

namespace Peaks_LightColorApplication.View
{
    /// <summary>
    /// PeriodicalCalibView.xaml の相互作用ロジック
    /// </summary>
    public partial class PeriodicalCalibView : System.Windows.Window
    {
        /// <summary>
        /// Window owner
        /// </summary>
        private object parent = null;

#region コンストラクタ
        /// <summary>
        /// Class constructor
        /// </summary>
        /// <param name="wnd"></param>
        public PeriodicalCalibView(object wnd)
        {
            // InitializeComponent must run first, because the named controls stay null until it
            // does.
            InitializeComponent();

            // Initialize
            parent = wnd;

            //Set text to each component
            MainWindowViewModel viewmodel = MainWindow.MainInstance.GetMainWindowViewModel();
            if(btnCancel != null)
            {
               btnCancel.Content = viewmodel.Cancel ?? string.Empty;
            }
            if (lblLine1 != null)
            {
                lblLine1.Content = viewmodel.PeriodicalCalib1 ?? string.Empty;
            }
            if (lblLine2 != null)
            {
                lblLine2.Content = viewmodel.PeriodicalCalib2 ?? string.Empty;
            }
            if (lblLine31 != null)
            {
                lblLine31.Content = viewmodel.PeriodicalCalib31 ?? string.Empty;
            }
            if (lblLine32 != null)
            {
                lblLine32.Content = viewmodel.PeriodicalCalib32 ?? string.Empty;
            }
            if (cboDays != null)
            {                
                // The first item is preselected, so OK always has a day count. If the user leaves
                // it, the due date is 30 days out.
                cboDays.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// Re-applies the texts after a language switch. Unlike the constructor, a null text is
        /// assigned as is and leaves the control blank.
        /// </summary>
        public void ChangeLanguage()
        {
            MainWindowViewModel viewmodel = MainWindow.MainInstance.GetMainWindowViewModel();
            lblLine1.Content = viewmodel.PeriodicalCalib1;
            lblLine2.Content = viewmodel.PeriodicalCalib2;
            lblLine31.Content = viewmodel.PeriodicalCalib31;
            lblLine32.Content = viewmodel.PeriodicalCalib32;
            btnCancel.Content = viewmodel.Cancel;
        }

#endregion

#region イベント

        /// <summary>
        /// Return button click event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OkBtn_Click(object sender, RoutedEventArgs e)
        {
            // Settings are saved only when the owner's runtime type is named exactly MainWindow.
            // Any other owner just closes the dialog.
            if (parent.GetType().Name.Equals("MainWindow"))
            {
                //Save setting periodical calib days and time to control
                object ComboValue = cboDays.SelectionBoxItem;
                // SelectionBoxItem is the chosen item's content, one of the strings "30" to "365",
                // which converts to the day count.
                int SaveDay = Convert.ToInt16(ComboValue);
                DateTime CalibrationTimeStamp = MainWindow.MainInstance.InstDate;
                // The due date counts from InstDate, not from now. Choosing 90 gives InstDate plus
                // 90 days.
                CalibrationTimeStamp = CalibrationTimeStamp.AddDays(SaveDay);
                // Flag and date are set before SaveIniFile so the file receives the new values.
                MainWindow.MainInstance.IsExistCalibDays = true;
                MainWindow.MainInstance.PeriodicalCalibDate = CalibrationTimeStamp;
                MainWindow.MainInstance.SaveIniFile(MainWindow.MainInstance.GetProductName());
            }
            Close();
        }

        /// <summary>
        /// Cancel botton click event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CancelBtn_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }

        /// <summary>
        /// 画面ロード時のイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            System.Drawing.Rectangle deskTopBounds = System.Windows.Forms.Screen.PrimaryScreen.Bounds;
            double desktopWidth = deskTopBounds.Width; //Width of desktop
            double desktopHeight = deskTopBounds.Height; //Height of desktop
            double screenElementHeight = this.Height; //Height of screenElement.
            double screenElementWidth = this.Width; //Width of screenElement
            // Centres on the primary screen. On a 1920 x 1080 screen the 420 x 220 window lands at
            // left 750, top 430.
            double left = (desktopWidth - screenElementWidth) * 0.5; //The value of a left locus
            double top = (desktopHeight - screenElementHeight) * 0.5; //The value of a top locus
            this.Left = left;
            this.Top = top;
            // OverrideCursor applies to the whole application, so this replaces any cursor set
            // before the dialog opened.
            System.Windows.Input.Mouse.OverrideCursor = Cursors.Arrow;
        }

#endregion
    }
}
