/*
 * A progress window that reads sample data in batches on a background worker and hands each batch
 * to subscribers of CountDisplayEvent on the UI thread. Window_Loaded sets the progress bar range
 * from the count given to the constructor and starts the BackgroundWorker. Worker_DoWork walks
 * indices 1 to totalCount in steps of the main window's LoadStep, raises the event through the
 * Dispatcher, and reports each batch's end index as progress. Worker_ProgressChanged moves the bar
 * and the "n/total" label, and completion closes the window. Reading stops on the cancel button,
 * on window closing, or when the parent MainWindow's JudgeReadData flag is set.
 */
namespace Peaks_LightColorApplication.View
{
	using Dradevio;
	using Peaks_LightColorApplication.Model;
	using Peaks_LightColorApplication.ViewModel;
	using System;
	using System.Collections.Generic;
	using System.ComponentModel;
	using System.Linq;
	using System.Text;
	using System.Threading;
	using System.Windows;
	using System.Windows.Controls;
	using System.Windows.Interop;
	using System.Diagnostics;

	/// <summary>
	/// プログレスフォームのコードビハインドです。
	/// </summary>
	public partial class ProgressForDataReadView : System.Windows.Window, IDisposable
	{
		/// <summary>
		/// ウィンドウスタイルのインデックス
		/// </summary>
		private const int GwlStyle = -16;

		/// <summary>
		/// システムメニューのスタイル
		/// </summary>
		private const int WsSysMenu = 0x80000;

		/// <summary>
		/// データ表示イベント ハンドラ
		/// </summary>
		/// <param name="sender">イベント発生元オブジェクト</param>
		/// <param name="e">データ表示イベント 引数</param>
		public delegate void CountDiplayEventHandler(object sender, LoadDataCntEventArgs e);

		/// <summary>
		/// データ表示イベント
		/// </summary>
		public event CountDiplayEventHandler CountDisplayEvent
		{
			add
			{
				// The accessors store handlers in the bk field, which Worker_DoWork invokes
				// directly for each batch.
				this.bk += value;
			}
			remove
			{
				this.bk -= value;
			}
		}

		/// <summary>
		/// データ読込処理キャンセル時のエラーコード格納用
		/// </summary>
		public int DataCancel
		{
			get;
			set;
		}

		/// <summary>
		/// プロセス終了ボタンを無効化するためにウィンドウ生成時に呼出し
		/// </summary>
		/// <param name="e"></param>
		protected override void OnSourceInitialized(EventArgs e)
		{
			base.OnSourceInitialized(e);

			// The HWND exists only once the source is initialized, so the style must be changed
			// here rather than in the constructor.
			IntPtr hwnd = new WindowInteropHelper(this).Handle;
			int windowLong = NativeMethods.GetWindowLong(hwnd, GwlStyle);
			// Clearing the WS_SYSMENU bit removes the system menu and the title bar close button,
			// so the user cancels through the cancel button.
			windowLong = windowLong & ~WsSysMenu;
			NativeMethods.SetWindowLong(hwnd, GwlStyle, windowLong);
		}

		private Mutex mut = new Mutex();

		private object parent = new object();

		/// <summary>
		/// 現在のインデックス
		/// </summary>
		private static int nowIndex = 0;

		/// <summary>
		/// データ総数
		/// </summary>
        private int totalCount = 0;

		/// <summary>
		/// 非同期処理
		/// </summary>
		private BackgroundWorker worker;

		/// <summary>
		/// DataNumberデータ表示 更新イベントメソッド
		/// </summary>
		private CountDiplayEventHandler bk;

		/// <summary>
		/// 生成
		/// </summary>
		/// <param name="count">データ読み込み件数</param>
		public ProgressForDataReadView(object obj, int count, MainWindowViewModel viewModel)
		{
			InitializeComponent();

			// 読み込み総数
			this.totalCount = count;

			// Worker_DoWork casts this object to MainWindow; any other type makes that cast throw
			// on the worker thread, which ends the run through RunWorkerCompleted.
			this.parent = obj;

            #region 言語設定
            // The labels take localized text from the view model, and a null string is shown as
            // empty.
            if (this.DataReadCancel != null)
            {
                this.DataReadCancel.Content = viewModel.Cancel ?? string.Empty;
            }

            if (this.lblDataNumber != null)
            {
                this.lblDataNumber.Content = viewModel.DataNumber ?? string.Empty;
            }
            #endregion
        }

		/// <summary>
		/// ProgressBarの値を更新(再描画)
		/// </summary>
		/// <param name="cnt"></param>
		public void ProgressUpdate(int cnt)
		{
			// ProgressBarの値を更新(再描画)
			ProgBar_dataread.Value = cnt;
			// 現在表示している件数を更新
			DataNumber.Content = string.Format("{1}/{0}", nowIndex.ToString(), ProgBar_dataread.Value.ToString());
		}

		#region キャンセル処理

		/// <summary>
		/// リソースの解放
		/// </summary>
		public void Dispose()
		{
			this.Dispose(true);
			GC.SuppressFinalize(this);
		}

		/// <summary>
		/// リソースの解放
		/// </summary>
		/// <param name="disposing"></param>
		protected virtual void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (this.mut != null)
				{
					this.mut.Close();
				}

				// The worker is created only in Window_Loaded, so it is still null if the window
				// is disposed before loading.
				if (this.worker != null)
				{
					this.worker.Dispose();
				}
			}
		}

		/// <summary>
		/// イベント - 読込み キャンセル ボタン クリック
		/// </summary>
		/// <param name="sender">イベント発生元オブジェクト</param>
		/// <param name="e">RoutedEventArgs</param>
		private void DataReadCancel_Click(object sender, RoutedEventArgs e)
		{
			// CancelAsync only sets CancellationPending; the loop checks it at the start of each
			// batch, so a batch already being read still completes and raises its event.
			this.worker.CancelAsync();
		}

		/// <summary>
		/// イベント - 画面ロード
		/// </summary>
		/// <param name="sender">イベント発生元オブジェクト</param>
		/// <param name="e">RoutedEventArgs</param>
		private void Window_Loaded(object sender, RoutedEventArgs e)
		{
			// ProgressBarの最小値と最大値を設定
			this.ProgBar_dataread.Minimum = 0;
            // Progress is reported as end indices, not percentages, so a maximum of totalCount
            // fills the bar exactly when the last batch ends.
            this.ProgBar_dataread.Maximum = this.totalCount;
			// "{0,3}" right-aligns the zero in three characters, giving "  0/250" for 250 items.
			this.DataNumber.Content = string.Format("{0,3}/{1}", "0", this.totalCount.ToString());
			this.ProgBar_dataread.Value = 0;

			// 非同期処理の設定を行う
			this.worker = new BackgroundWorker();
			this.worker.DoWork += this.Worker_DoWork;
			this.worker.ProgressChanged += this.Worker_ProgressChanged;
			this.worker.RunWorkerCompleted += this.Worker_RunWorkerCompleted;
			// ReportProgress and CancelAsync throw InvalidOperationException unless these two
			// flags are set.
			this.worker.WorkerReportsProgress = true;
			this.worker.WorkerSupportsCancellation = true;

			// Reset so a value left from an earlier run is not read before the first batch stores
			// its error code.
			this.DataCancel = 0;

			// 非同期処理を開始
			if (this.worker.IsBusy != true)
			{
				this.worker.RunWorkerAsync();
			}
		}
		
		/// <summary>
		/// データ読み込み部分
		/// </summary>
		/// <param name="sender">対象オブジェクト</param>
		/// <param name="e">引数</param>
		private void Worker_DoWork(object sender, DoWorkEventArgs e)
		{
			// 最大数を取得
			int loadStep = Peaks_LightColorApplication.MainWindow.MainInstance.LoadStep;

			// 時間待ち
			Thread.Sleep(500);

			StringBuilder log = new StringBuilder(1024);

			// プログレス件数ずつ計測・測定データ、TargetColorData取得
			for (int i = 1; i <= this.totalCount; i = i + loadStep)
			{
				// キャンセル可能か
				if (this.worker.CancellationPending)
				{
					// キャンセルのフラグを立てる
					e.Cancel = true;
					return;
				}

				// 取得データ最大数を取得
				int endIndex = i + loadStep - 1;
				// With totalCount 250 and LoadStep 100 the batches are 1–100, 101–200 and 201–250,
				// the last end index being clamped from 300.
				if (this.totalCount < endIndex)
				{
					endIndex = this.totalCount;
				}

				LuminanceUnit unit = MainWindow.MainInstance.GetInfoData().Unit;

                ReturnMessage ret = new ReturnMessage();

				List<Dictionary<string, Dictionary<string, double>>> measurementDataList;
				List<DateTime> measurementDateList;
				List<Dictionary<string, object>> detailedDataList;

				// 保存データ件数が変わった場合、サンプルデータを取得
				if (MainWindow.MainInstance.OldSaveDataCnt != MainWindow.MainInstance.NowSaveDataCnt)
				{
					log.Append("ReadSampleData 開始*****************: ");
					var sw = new System.Diagnostics.Stopwatch();
					sw.Reset();
					sw.Start();

					// Fills the three lists for the range i..endIndex in the current luminance
					// unit; its error code goes both to DataCancel and to the subscribers.
					ret = MainWindow.MainInstance.PeaksApi.ReadSampleData(i, endIndex, out measurementDataList, out measurementDateList, out detailedDataList, unit, 0);
					sw.Stop();
					log.Clear();
					log.Append("ReadSampleData 終了*****************: ");
					log.Append(sw.Elapsed.ToString());
				}
				else
				{
					// When the saved counts match nothing is read: subscribers get null lists with
					// error code 0, and the sleep keeps the pacing of a real read.
					Thread.Sleep(500);
					measurementDataList = null;
					measurementDateList = null;
					detailedDataList = null;
					ret.errorCode = 0;
				}

				// データ取得後、キャンセルエラーコードを格納
				this.DataCancel = ret.errorCode;

				// データ表示
				this.Dispatcher.Invoke(new System.Action(() =>
				{

					// Dispatcher.Invoke blocks until the handlers finish, so the captured i and
					// endIndex still hold this batch's values and progress is reported only
					// afterwards.
					this.bk(this, new LoadDataCntEventArgs()
					{
						StartIndex = i,
						EndIndex = endIndex,
						MeasureDataList = measurementDataList,
						DateList = measurementDateList,
						TargetDataList = detailedDataList,
						ErrorCode = ret.errorCode
					});
				}));

				// 進捗件数を報告
				this.worker.ReportProgress(endIndex);

				// 処理中
				Thread.Sleep(100);

				// サンプルデータ読込みが条件以上の場合
				if (((MainWindow)this.parent).JudgeReadData)
				{
					// Checked after every batch so the parent can stop reading early; setting
					// Cancel makes the completion event report Cancelled.
					e.Cancel = true;
					return;
				}

			}
		}

		/// <summary>
		/// イベント - 進行状況の報告
		/// </summary>
		/// <param name="sender">イベント発生元オブジェクト</param>
		/// <param name="e">ProgressChangedEventArgs</param>
		private void Worker_ProgressChanged(object sender, ProgressChangedEventArgs e)
		{
			// Runs on the UI thread because the worker was started from Window_Loaded; repeated
			// values are skipped to avoid needless redraws.
			if (this.ProgBar_dataread.Value != e.ProgressPercentage)
			{
				// ProgressBarの値を更新(再描画)
				this.ProgBar_dataread.Value = e.ProgressPercentage;
				// 現在表示している件数を更新
				if (e.ProgressPercentage <= this.totalCount)
				{
					this.Dispatcher.Invoke(() =>
					{
						this.DataNumber.Content = string.Format("  {0}/{1}", e.ProgressPercentage, this.totalCount.ToString());
					});
				}
			}
		}

		/// <summary>
		/// イベント - 非同期処理実行完了
		/// </summary>
		/// <param name="sender">イベント発生元オブジェクト</param>
		/// <param name="e">RunWorkerCompletedEventArgs</param>
		private void Worker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
		{
			// The window is closed whether the run finished, was cancelled or failed; an exception
			// from Close is shown in a message box instead of propagating.
			try
			{
				if (e.Error == null && e.Cancelled)
				{
					this.Close();
				}

				this.Close();
			}
			catch (Exception ex)
			{
				System.Windows.MessageBox.Show(ex.Message);
			}
		}

		#endregion

		/// <summary>
		/// [読込み]処理中、画面を閉じるとき
		/// </summary>
		/// <param name="sender">対象オブジェクト</param>
		/// <param name="e">引数</param>
		private void Window_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// The close itself is not cancelled, so cancellation is only requested and the worker
			// stops at its next check.
			if (this.worker.IsBusy)
			{
				this.worker.CancelAsync();
			}
		}
	}
}
