using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Interop;
using Peaks_LightColorApplication.Model;
using Dradevio.CSLS100P;

namespace Peaks_LightColorApplication.View
{
    /// <summary>
    /// ReconnectionView.xaml の相互作用ロジック
    /// </summary>
    public partial class ReconnectionView : Window
    {
        /// <summary>
        /// Window owner
        /// </summary>
        static private object parent = null;

        /// <summary>
        /// Event handler
        /// </summary>
        public event ConnectDiplayEventHandler ConnectDisplayEvent;

        /// <summary>
        /// API Communication
        /// </summary>
        static private Dradevio.CSLS100P.JigLightColorMISDK comApi = null;

        #region コンストラクタ
        /// <summary>
        /// Class constructor
        /// </summary>
        /// <param name="owner"></param>
        /// <param name="api"></param>
        /// <param name="viewModel"></param>
        public ReconnectionView(object owner, JigLightColorMISDK api, ViewModel.MainWindowViewModel viewModel)
        {
            InitializeComponent();
            // Both fields are static, so creating another instance replaces the owner and API seen
            // by every instance.
            parent = owner;
            comApi = api;

            // Set text for each components
            if (lblReconnection != null)
            {
                lblReconnection.Content = viewModel.EscapeMes ?? string.Empty;
            }
            if (btnReturn != null)
            {
                btnReturn.Content = viewModel.Return ?? string.Empty;
            }
        }

        #endregion

        /// <summary>
        /// Hide close button of window
        /// </summary>
        /// <param name="e"></param>
        protected override void OnSourceInitialized(EventArgs e)
        {
            // The window handle exists only after the base call has created the window source, so
            // the style change must follow it.
            base.OnSourceInitialized(e);
            IntPtr mainWindowPtr = new WindowInteropHelper(this).Handle;
            int oldStyle = NativeMethods.GetWindowLong(mainWindowPtr, -16);

            // Disable close button
            oldStyle &= ~0x00080000;
            // Clearing this style bit removes the title bar close button, leaving the return
            // button as the visible way out.
            NativeMethods.SetWindowLong(mainWindowPtr, -16, oldStyle);
        }

        #region イベント

        /// <summary>
        /// Disconnect button click event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ReturnBtn_Click(object sender, RoutedEventArgs e)
        {
            // The event carries one empty parameter and the Reconnection sequence number. The
            // dialog does not close itself; the handler decides, and one must be attached before
            // the button is clicked.
            ParamEventArgs arg = new ParamEventArgs();
            List<string> param = new List<string>();
            param.Add(string.Empty);
            arg.ParamList = param;
            arg.SequenceNumber = SequenceNumber.Reconnection;

            // occur event
            ConnectDisplayEvent(this, arg);
        }

        /// <summary>
        /// Reconnection window activate 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Reconnection_Activated(object sender, EventArgs e)
        {
            // Recentres on the owner at every activation. With owner Left 100 and Width 1000, this
            // 400-wide window gets Left 400. The owner must be a MainWindow or the cast throws.
            Point showPoint = new Point(((MainWindow)parent).Left + (((MainWindow)parent).Width - this.Width) / 2, ((MainWindow)parent).Top + (((MainWindow)parent).Height - this.Height) / 2);
            this.Left = showPoint.X;
            this.Top = showPoint.Y;
            // Set again on each activation to keep the prompt above other windows.
            this.Topmost = true;
        }
        
#endregion
    }
}
