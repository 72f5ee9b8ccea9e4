/*
 * This is the main window's code-behind. The constructor builds the view model, stops a second
 * running copy of the program, and tries a manual connection to the listed instrument with the
 * lowest port key. If that connection yields a model name, setup finishes at once; if not, a
 * background ConnectionWatchTask takes over watching the connection. Instrument events from that
 * task and from DispCond all go through ConnectDisplay, which runs each one on the UI thread and
 * branches on its sequence number to update controls, finish measurements, report errors or close
 * the reconnection dialog. Flags such as connectOk, measurementEndFlag, endApplication and
 * dispChangeButtonOn carry state between these handlers. Product-type checks read the
 * connected-instrument label's text instead of asking the device.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Text;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Threading;
using Microsoft.Win32;
using DevExpress.Xpf.Grid;
using Selretec.Translation;
using Dradevio;
using Peaks_LightColorApplication.Model;
using Peaks_LightColorApplication.View;
using Peaks_LightColorApplication.ViewModel;
using TabItem = System.Windows.Controls.TabItem;
using KmResources = Peaks_LightColorApplication.Properties.Resources;
using SettingsData = Peaks_LightColorApplication.Properties.Settings;

namespace Peaks_LightColorApplication
{
    /// <summary>
    /// MainWindow.xaml の相互作用ロジック
    /// </summary>
    public partial class MainWindow : Window, IDisposable
    {
        /// <summary>
        /// Holds the most recently constructed window; the constructor sets it first, so it points
        /// at the window even when the constructor closes early for a duplicate process.
        /// </summary>
        private static MainWindow mainInstance;
        /// <summary>
        /// MainWindowのインスタンス
        /// </summary>
        public static MainWindow MainInstance
        {
            get { return mainInstance; }
            set { mainInstance = value; }
        }
        /// <summary>
        /// 測定対象物の分光特性のグラフの色空間指定フラグ
        /// </summary>
        private int graphColorSpaceType = 0;
        /// <summary>
        /// データ読込時に表示するプログレスバーの進み具合計算用メンバ
        /// </summary>
        private int saveDataCnt = 0;
        /// <summary>
        /// バージョン情報1（スペース除去なし）
        /// </summary>
        public const string Ver = "Ver.";
        /// <summary>
        /// バージョン情報2
        /// </summary>
        public const string MajorVer = "1.00";
        /// <summary>
        /// バージョン情報3
        /// </summary>
        public const string MinorVer = ".00.07";
        /// <summary>
        /// バージョン情報4（計算に使う用）
        /// </summary>
        public const string VerDigit = "1.00.00.07";

        /// <summary>
        /// エラートレースログ用、開始（1）/非開始（それ以外の数値）
        /// </summary>
        private const int AppDebug = 1;
        /// <summary>
        /// 接続初期処理（Connect）時のLS機器のイニシャル
        /// </summary>
        private const string InitialLs = "LS";
        /// <summary>
        /// 接続初期処理（Connect）時のCS機器のイニシャル
        /// </summary>
        private const string InitialCs = "CS";
        /// <summary>
        /// Numerically this is float.MaxValue widened to double, and DataNotyet below is its
        /// negation, so the two are distinct extreme values.
        /// </summary>
        private const double DataNone = 3.4028234663852886E+38;
        private const double DataNotyet = -3.4028234663852886E+38;
        private const string EditMaker = "※";
        private const string cdm2 = "cd/m²";
        private const string fL = "fL";
        /// <summary>
        /// Serves two roles: it is the starting value of LoadStep, and it is the
        /// AutomaticConnection result that the constructor and ConnectDisplay compare against to
        /// decide to run CutoffBody.
        /// </summary>
        private const int loadStep = 10;
        private const int UnitGraphX = 5;
        // 測定データ
        private MeasuredData meas = new MeasuredData();
        private GraphControls graphCtrl = new GraphControls();
        // target の測定データを保持
        private List<MeasuredDataForGraph> targetMeas = new List<MeasuredDataForGraph>();
        // sample の測定データを保持
        private List<MeasuredDataForGraph> sampleMeas = new List<MeasuredDataForGraph>();
        // 測定前情報View
        private MonitorDataViewModel monitordataviewmodel = new MonitorDataViewModel();
        // 測定前情報Model
        private MonitorData monitordata = new MonitorData();
        // スタンダードデータ
        private StandardValueArray coefArray = new StandardValueArray(SettingsData.Default.StandardValueMinCount, SettingsData.Default.StandardValueMaxCount);
        // キャリブレーションデータ
        private CalibrationArray calibArray = new CalibrationArray(SettingsData.Default.UserCalibrationValueMinCount, SettingsData.Default.UserCalibrationValueMaxCount);
        // 主なLC-MISDK（Visual Studioのバグにより、プロパティの先頭大文字で対応）
        private Dradevio.CSLS100P.JigLightColorMISDK peaksApi = Dradevio.CSLS100P.JigLightColorMISDK.GetInstance();
        /// <summary>
        /// The setter replaces only this window's field; SendMainCmd and ConnectionWatchTask got
        /// the reference passed to their constructors and keep the object they were given.
        /// </summary>
        public Dradevio.CSLS100P.JigLightColorMISDK PeaksApi
        {
            get { return peaksApi; }
            set { peaksApi = value; }
        }
        // 計測中を判定するためのフラグ
        private bool measuringState = false;
        // iniファイルを編集したかどうか
        private bool editIniFile = false;
        private int outputCount = 1;
        // ディスプレイに表示する測定データ情報クラス
        private DisplayItems displayItemsData = null;
        // 再接続View
        private ReconnectionView reconnectionDlg;
        // 表示用ViewModel
        private MainWindowViewModel viewmodel = null;
        // 接続できたか否かのフラグ（設定コンボボックスの指定に使用）
        private bool connectOk = false;
        // 測定条件を変更したことでディスプレイ切替ボタンが使用可能になったかのフラグ
        private bool dispChangeButtonOn = false;
        private System.Collections.ArrayList displayIdList = new System.Collections.ArrayList();
        // 測定終了フラグ
        private bool measurementEndFlag = false;
        // タブ保存（Major）
        private MainWindow.ActiveTab activeTabMajor;
        // タブ保存（Major->InstrumentSetting）
        private MainWindow.ActiveMinotorTab activeMinotorTabMajor;
        // アプリケーションを終了させている間はスレッドのループを抜けるためのフラグ
        private bool endApplication = false;
        // 測定データ
        private MeasData currentSampleData;
        private Stopwatch sw = new Stopwatch();
        private int beforeSettingTabIndex = -1;
        private PeriodicalCalibView periodicalCalibDlg;
        private bool samplingStart;
        // 計測スタートトリガフラグ
        private bool triggerOff = false;
        private bool initializeMainWindow = false;
        // 読込データリスト
        private List<MeasData> readDataList = new List<MeasData>();
        // 編集可能項目の管理
        private Dictionary<string, List<object>> editPointMaker = new Dictionary<string, List<object>>();
        private ProgressForDataReadView readSampleDataDlg = null;
        /// <summary>
        /// Marked volatile, so a write on one thread is seen by reads on another without the value
        /// being cached.
        /// </summary>
        private volatile bool isProcessing = false;
        /// <summary>
        /// These are the shared brushes from the Brushes class, which are frozen, so callers of the
        /// Get...Color accessors can assign them but cannot change them; enableColor and
        /// disableColor are the same brush.
        /// </summary>
        private SolidColorBrush enableColor = Brushes.Black;
        private SolidColorBrush disableColor = Brushes.Black;
        private SolidColorBrush readOnlyColor = Brushes.DarkGray;
        private SolidColorBrush editColor = Brushes.LightGreen;
        private SolidColorBrush normalColor = Brushes.White;
        private SolidColorBrush foregroundDisableColor = Brushes.DarkGray;
        private SolidColorBrush errorColor = Brushes.Red;
        private MainWindow.ActiveTab activeTabMinor = MainWindow.ActiveTab.MEASUREMENTCOND;
        private MeasureSettingInfo infoData = new MeasureSettingInfo();
        private bool directChange = true;
        private Stopwatch globalSw = new Stopwatch();
        private MeasurementSystem defaultMeasureType = MeasurementSystem.OneShot;
        private int defaultInterval = 1;
        private int defaultMesureCount = 1;
        public bool IsExistCalibDays = true;
        private int CntSec = 1;
        public string[] MsgWrngAll;
        public DateTime InstDate;
        private DateTime thisTime;
        // 「Export to CSV」ボタンで読み込んだデータを入れておくリスト
        public List<MeasData> ReadSampleDataList = new List<MeasData>();
        #region プロパティ

        /// <summary>
        /// データ読込時に表示するプログレスバーの進み具合のプロパティ
        /// </summary>
        public int LoadStep { get; set; }

        /// <summary>
        /// 連続計測停止のプロパティ
        /// </summary>
        public bool ContiniousStop
        {
            get { return continiousStop; }
            set { continiousStop = value; }
        }
        /// <summary>
        /// データ読込で、読込を行うファイルタイプ（測定データ・測定履歴データ）の
        /// </summary>
        public bool SampleReadSelect { get; set; }
        /// <summary>
        /// データ読込で、読み込んだデータ数のプロパティ
        /// </summary>
        public int NowSaveDataCnt { get; set; }
        /// <summary>
        /// データ読込で、データ読み込み前の測定数のプロパティ
        /// </summary>
        public int OldSaveDataCnt { get; set; }

        /// <summary>
        /// メッセージ用文字列プロパティ
        /// </summary>
        public string MsgWrng { get; set; }

        #endregion プロパティ

        /// <summary>
        /// 設定情報送信、測定実行、通信切断などのメソッドを管理する。
        /// コールバック関数。
        /// </summary>
        public event ControlSettingEventHandler ControlSettingEvent;

        /// <summary>
        /// These counters are static, so every MainWindow instance shares them.
        /// </summary>
        private static int MeasureCnt { get; set; }                  // 結果リストの件数
        private static int IntervalCnt { get; set; }                 // 積分回数件数
        private static int TotalMeasureCnt { get; set; }              // 総計測数
        // 測定種別（一回連続積分）
        public MeasurementSystem MeasureType { get; set; }
        // 積分時間（mS）
        public int IntervalTime { get; set; }
        // 測定枚数
        public int MeasureCount { get; set; }
        // ユーザーキャリブレーション番号
        public int UserCalibNo { get; set; }
        // オート・マニュアル
        public int AutoManual { get; set; }
        /// <summary>
        /// The constructor sets this to -1, the same "no port yet" value SetConnectPortInfo uses
        /// before it finds a device.
        /// </summary>
        public int PortNumber { get; set; }
        // 自動通信ここから-------------------

        // オート番号
        public int AutoNumber { get; set; }
        // 表示言語
        public int DispLanguage { get; set; }
        // オート番号
        public string AutoNumberName { get; set; }
        // 計測系情報1回目保存ボタンのクリック、2回目保存ボタンのクリック
        public int InstrumentSettingSaveCount { get; set; }
        // ターゲット：目標の分光特性1回目保存ボタンのクリック、2回目保存ボタンのクリック
        public int TargetSaveCount { get; set; }
        // ユーザーキャリブレーション：最高輝度1回目保存ボタンのクリック、2回目保存ボタンのクリック
        public int UserCalibSaveCount { get; set; }
        // データ読み込みの有無 true：読込データー表示
        public bool JudgeReadData { get; set; }
        // データの読み込みが終わったかどうかのフラグ
        public bool DataReadingEnd { get; set; }
        // グラフの最大
        public double Max { get; set; }
        // グラフの最大オート
        public int AutoMax { get; set; }
        // グラフの最小
        public double Min { get; set; }
        // グラフの最小オート
        public int AutoMin { get; set; }
        // 軸の間隔
        public double MajorUnit { get; set; }
        // 軸の間隔オート
        public int AutoMajor { get; set; }
        // グラフの小数点桁数
        public int NumOfDecimal { get; set; }
        // グラフの最大
        public double TotalMax { get; set; }
        // グラフの最小
        public double TotalMin { get; set; }
        // 文化圏名称（言語）
        public string CultureName { get; set; }

        // 数値の小数点文字列
        public string NumberDecimalSep { get; set; }
        // 文化圏名称（コンボボックス表示文字列）
        public string CultureDisplayName { get; set; }
        // 校正日用チェックのユーザー選択
        public DateTime PeriodicalCalibDate { get; set; }

        /// <summary>
        /// Peaks_LightColorApplicationクラスのコンストラクタ。
        /// </summary>
        public MainWindow()
        {
            // Assigned before anything else, so MainInstance already refers to this window while
            // the rest of construction runs.
            MainInstance = this;
            // 初期化
            InitializeComponent();
            // ScreenLib is used only for the duplicate-process check below.
            ScreenLib libScreen = new ScreenLib();
            viewmodel = new MainWindowViewModel();
            // ViewModelをクラスマージ
            DataContext = viewmodel;
            // The language index is set before Languageload, so the texts loaded here, including
            // the duplicate-run message, are already in the chosen language.
            viewmodel.LanguageIndex = PreGetLanguageIndex();
            viewmodel.Languageload();
            // 2重起動抑止
            if (libScreen.CheckCurrentProcess())
            {
                object obj = TranslationManager.Instance.Translate("AlreadyRunning");
                // If the translation's ToString returns null, the English fallback text is shown.
                string tmpString = obj.ToString() ?? "Already running.";
                MessageBox.Show(tmpString);
                // Closing here and returning skips all later setup, so initializeMainWindow stays
                // false and no connection or timer wiring is done.
                this.Close();
                return;
            }
            LoadStep = loadStep;
            List<string> msgList = new List<string>();
            bool autoProcess = false;
            // The data grid binds to the MeasuredData instance that holds the measurement rows.
            DataGrid.DataContext = meas;
            DisplaySplashMessage(viewmodel.MessageInitialize);     // "Initializing process is running"
            // 接続処理
            autoProcess = StartManualConnect(out msgList);

            // autoProcess is true only when getting the device list, connecting and parsing the
            // "model(firmware)" name all succeeded; in every other case the connection is left to
            // the background watch task.
            if (autoProcess == false)
            {
                // タスクを実行する
                connectTaskObj = new ConnectionWatchTask(this, peaksApi);
                // Subscribing before InitializeTask means events the task raises once it starts
                // already reach ConnectDisplay.
                connectTaskObj.ConnectDisplayEvent += new ConnectDiplayEventHandler(ConnectDisplay);
                connectTaskObj.InitializeTask();
            }
            // 送信処理の展開
            sendCmd = new SendMainCmd(peaksApi, this);
            // ディスプレイ情報設定
            displayItemsData = new DisplayItems("CS-150", viewmodel);
            // iniファイルの情報取得
            ReadIniFile(InitialCs);
            // culture name変換
            ChangeDisplayCulture(Convert.ToInt32(viewmodel.LanguageIndex));
            // The splash text moves to the connecting message before the controls are initialised
            // and the result of the manual connection is applied.
            DisplaySplashMessage(viewmodel.MessageConnect);     // "Connecting to instrument"
            // アプリケーションのコントロール初期化
            InitializeComponentforApp();

            // Mid Set
            MeasureCond.IsEnabledProcessingButton(false);
            // The processing buttons of the three setting views stay disabled until a connection
            // result enables them.
            TargetSetting.IsEnabledProcessingButton(false);
            UserCalibration.IsEnabledProcessingButton(false);

            mimCopy.Header = viewmodel.Copy;
            mimDelete.Header = viewmodel.Delete;
            viewmodel.MeasureIconColor = "#FF4B4B4B";
            viewmodel.MeasureBorderColor = "#FF4B4B4B";
            viewmodel.MesBtnColor = "#FFFFFFFF";
            // The window first takes the state used when the instrument is cut off; only the
            // successful branch below switches controls through SetControlVisibility.
            SetControlWhenCutting();
            // The three save counters start at 1, the first of the two save clicks that the
            // property comments describe.
            InstrumentSettingSaveCount = 1;       // "1カウンを初期化, 2カウント"
            TargetSaveCount = 1;                  // "1カウンを初期化, 2カウント"
            UserCalibSaveCount = 1;               // "1カウンを初期化, 2カウント"
            PortNumber = -1;                    // "ポート番号初期化
            ClearCursole();
            // Example of the result handling: AutomaticConnection returns 0 and nothing more
            // happens here; returns 10 (loadStep) and CutoffBody runs; returns any other value and
            // that value goes to SendErrorCode. connectOk is checked on its own before this.
            if (autoProcess)
            {
                int tmpProcess;
                tmpProcess = AutomaticConnection(msgList);

                if (connectOk)
                {
                    SetControlVisibility();
                }
                if (tmpProcess == loadStep)
                {
                    CutoffBody();
                }
                else if (tmpProcess != 0)
                {
                    SendErrorCode(tmpProcess);
                }
            }
            else
            {
                // Without an automatic connection, the window shows the disconnected message and
                // only refreshes the display-condition view's language; connecting is left to the
                // watch task.
                DisplaySplashMessage(viewmodel.MessageDisconnect);     // "Instrument disconnected"
                DispCond.ChangeDispCondiViewLang();
            }
            // DispCond raises the same event type, so its events and the watch task's events share
            // one handler and one sequence-number dispatch.
            DispCond.ConnectDisplayEvent += new ConnectDiplayEventHandler(ConnectDisplay);
            // Each tick of the measurement timer runs EndCheckTimer; the error branch of
            // ConnectDisplay stops this timer.
            timerMesure.Tick += new EventHandler(EndCheckTimer);   // "タイマーチックイベント"
            this.Loaded += Window_Loaded;
            TriggerModeOn();
            ClearCursole();
            // Set only at the end of a complete construction; the duplicate-run return never
            // reaches it.
            initializeMainWindow = true;
        }

        /// <summary>
        /// CS機器の接続ポート情報セット処理
        /// </summary>
        /// <param name="deviceList">ポート情報リスト（調査済概要は添付）</param>
        /// <param name="num">格納先（COM情報）</param>
        /// <param name="name">格納先（機器名・シリアル番号ほか）</param>
        /// <returns></returns>
        bool SetConnectPortInfo(Dictionary<int, string> deviceList, out int num, out string name)
        {
            // Picks the device with the smallest port key. Example: {5:"A", 3:"B"} gives num 3,
            // name "B", true. An empty list leaves num -1 and name empty and returns false.
            bool existFlag = false;
            num = -1;
            name = string.Empty;
            try
            {
                // Starting at 9999 means a key of 9999 or more is never chosen.
                int nowPort = 9999;

                foreach (KeyValuePair<int, string> item in deviceList)
                {
                    if (item.Key < nowPort)
                    {
                        num = item.Key;
                        nowPort = num;
                        name = item.Value;
                        existFlag = true;
                    }
                }
            }
            catch (Exception)
            {
            }
            // Any exception during the loop is swallowed, and the method returns whatever was set
            // before it happened.
            return existFlag;
        }

        /// <summary>
        /// Lists the devices, picks the lowest port entry, and connects with Connect(0); the chosen
        /// port goes only into itemList. Returns true only when the device name has the form
        /// "model(firmware)". itemList is never null: it has three entries after a successful
        /// connect and is empty otherwise.
        /// </summary>
        public bool StartManualConnect(out List<string> itemList)
        {
            ReturnMessage outCheckUp = new ReturnMessage();
            // 通信ライブラリを使用して、機器のリスト取得
            Dictionary<int, string> deviceList;
            outCheckUp = this.peaksApi.GetDeviceList(out deviceList);
            if (outCheckUp.errorCode == 0)
            {
                SetCursole();
                int nowPort = -1;
                string nowName = string.Empty;
                // ポート情報セット
                SetConnectPortInfo(deviceList, out nowPort, out nowName);
                // 機器と接続
                outCheckUp = this.peaksApi.Connect(0);
                if (outCheckUp.errorCode == 0)
                {
                    #region 製品名、ファームウェア名の取得
                    //手動接続でも製品名、ファームウェア名の取得
                    string cstrModelName = string.Empty;
                    string cstrFirmVersion = string.Empty;                    
                    // Example: "ABC(1.2)" gives model "ABC" and firmware "1.2" and sets the flag.
                    // A name with no "(", or one starting with "(", leaves both empty and the flag
                    // false.
                    int nID = nowName.IndexOf("(");
                    bool cmParaFlag = false;
                    if (0 < nID)
                    {
                        cstrModelName = nowName.Substring(0, nID);
                        int nSerialNoOffset = nowName.IndexOf(")");
                        if (0 < nSerialNoOffset)
                        {
                            cstrFirmVersion = nowName.Substring(nID + 1, nSerialNoOffset - nID - 1);
                            cmParaFlag = true;
                        }
                    }
                    #endregion
                    // The list is built even when parsing failed, so a caller can get port, empty
                    // model and empty firmware while the method returns false.
                    itemList = new List<string> { nowPort.ToString(), cstrModelName, cstrFirmVersion };
                    ClearCursole();
                    return cmParaFlag;
                }
                ClearCursole();
                itemList = new List<string>();
                return false;
            }
            itemList = new List<string>();
            return false;

        }

        /// <summary>
        /// 測定対象データをiniファイルから取得
        /// </summary>
        /// <returns></returns>
        public StandardValueArray GetTargetData()
        {
            // Returns the window's own instance, so a caller's changes are seen by the window too.
            return this.coefArray;
        }

        /// <summary>
        /// ユーザーキャリブレーション値の取得
        /// </summary>
        /// <returns></returns>
        public CalibrationArray GetCalibrationData()
        {
            return this.calibArray;
        }

        /// <summary>
        /// ディスプレイ項目データクラスの取得
        /// </summary>
        /// <returns>ディスプレイ項目データクラス</returns>
        public DisplayItems GetDisplayItemsObj()
        {
            return this.displayItemsData;
        }

        /// <summary>
        /// 計測Info情報データクラスの取得
        /// </summary>
        /// <returns>計測Info情報データクラス</returns>
        public MeasureSettingInfo GetInfoData()
        {
            return infoData;
        }

        /// <summary>
        /// 読込データリストの取得
        /// </summary>
        /// <returns>読込データリスト</returns>
        public List<MeasData> GetSampleDataList(out int cnt)
        {
            // Returns the live list rather than a copy; cnt is the count at the moment of the
            // call.
            cnt = readDataList.Count;
            return readDataList;
        }

        public SolidColorBrush GetEnableColor()
        {
            return this.enableColor;
        }

        public SolidColorBrush GetDisableColor()
        {
            return this.disableColor;
        }

        public SolidColorBrush GetReadOnlyColor()
        {
            return this.readOnlyColor;
        }

        public SolidColorBrush GetForegroundDisableColor()
        {
            return this.foregroundDisableColor;
        }

        public SolidColorBrush GetEditColor()
        {
            return this.editColor;
        }

        public SolidColorBrush GetNormalColor()
        {
            return this.normalColor;
        }

        public SolidColorBrush GetErrorColor()
        {
            return this.errorColor;
        }

        public Cursor GetBackupCursor()
        {
            return backupCursor;
        }

        /// <summary>
        /// Runs each instrument event synchronously on the UI thread through Dispatcher.Invoke.
        /// Invoke rethrows any exception from the action, and the outer catch discards it, so a
        /// failing branch ends silently. Nothing runs once endApplication is set.
        /// </summary>
        public void ConnectDisplay(object sender, ParamEventArgs e)
        {
            Action act = null;
            try
            {
                if (endApplication)
                {
                    return;
                }
                act = () =>
                {
                    ErrorMessageTable errorTable = new ErrorMessageTable();
                    int result = 0;
                    // An automatic connection result of 0 refreshes the views and resets
                    // cutoffMesssage, so a later loss of connection is reported again; a result of
                    // loadStep cuts off the connection instead.
                    if (e.SequenceNumber == SequenceNumber.SendConnectInfoSequence)
                    {
                        SetCursole();
                        int ret = AutomaticConnection(e.ParamList);
                        if (ret == 0)
                        {
                            SetControlVisibility();
                            MeasureCond.SetMeasuringSpecification();
                            MeasureCond.AllApplyColorClear();
                            UserCalibration.ClearLabelColor();
                            TargetSetting.ClearLabelColor();
                            // Reconnected: the reconnection dialog closes (a closed one stays
                            // closed), and a later loss is handled again.
                            if (reconnectionDlg != null)
                            {
                                reconnectionDlg.Close();
                            }
                            cutoffMesssage = false;
                        }
                        else if (ret == loadStep)
                        {
                            CutoffBody();
                        }
                        ClearCursole();
                    }
                    else if (e.SequenceNumber == SequenceNumber.MeasureReadSequence)
                    {
                        DateTime dtNow = System.DateTime.Now;                                // アプリケーション―制御部処理時間計測用Start

                        // When the first parameter is 45, the data is neither stored nor counted,
                        // but the finish check below still runs.
                        if (Convert.ToInt32(e.ParamList[0]) != 45)
                        {
                            SetNowMeasurementData(e.ParamArrayList);
                            receptionDataCount++; 
                            // The received-count text is updated only in one-shot mode.
                            if (MeasureType == MeasurementSystem.OneShot)
                            {
                                IntervalCntIncTxt.Text = string.Format("{0:d}", receptionDataCount);
                            }
                        }

                        DateTime dtNow2 = System.DateTime.Now;
                        StringBuilder logStr2 = new StringBuilder();
                        logStr2.Clear();
                        logStr2.Append("グラフデータ表示*****************: ");
                        logStr2.Append((dtNow2 - dtNow).ToString());

                        // The measure button is re-enabled after every data event, whether or not
                        // the measurement finishes here.
                        Measurement.IsEnabled = true;
                        DataGrid.Focus();
                        // The measurement finishes either when the end flag is set or when the
                        // measure button is not on, so stopping from the button ends it on the
                        // next data event.
                        if (measurementEndFlag                             // 測定終了フラグ
                            || !measurementButtonOn)                       // もしくは、測定ボタンが押されていない。
                        {
                            if (MeasureType != MeasurementSystem.OneShot) ClearCursole();
                            MeasurementFinish();
                            pcStart = false;
                            // This sleep runs on the UI thread, so both the window and the thread
                            // waiting in Invoke are held for 500 ms.
                            Thread.Sleep(500);
                        }
                        // Returns early, so no code after the branch chain runs for this sequence.
                        return;
                    }
                    else if (e.SequenceNumber == SequenceNumber.ErrorSequence)
                    {
                        // The timer is stopped first so EndCheckTimer cannot tick while the error
                        // is being reported and the measurement finished.
                        timerMesure.Stop();
                        result = Convert.ToInt32(e.ParamList[0]);
                        IsError(this, result);
                        MeasurementFinish();
                        ClearCursole();
                    }
                    else if (e.SequenceNumber == SequenceNumber.EndApplication)
                    {
                        // The two parameters become the instrument name and serial labels, which
                        // GetProductName and the product-type checks then read. All setting
                        // controls are disabled and connectOk is cleared before the warning is
                        // shown.
                        SetCursole();
                        tbConnectInstrument.Content = e.ParamList[0];
                        tbInstrumentSerialNumber.Content = e.ParamList[1];
                        MeasureCond.IsEnabledProcessingButton(false);
                        TargetSetting.IsEnabledProcessingButton(false);
                        UserCalibration.IsEnabledProcessingButton(false);
                        EnableButton(false);
                        SettingComboBoxEnable(false);
                        TimerInitialize();
                        connectOk = false;
                        OldSaveDataCnt = 0;
                        StringBuilder sb = new StringBuilder();
                        sb.Append(viewmodel.DisConnectMes1);
                        sb.Append(Environment.NewLine);
                        sb.Append(viewmodel.DisConnectMes2);
                        MessageBox.Show(sb.ToString(), "Connect Error", MessageBoxButton.OK,
                            MessageBoxImage.Warning);
                        ClearCursole();
                        SetMeasurementButtonStyle("#FF4B4B4B", "#FF4B4B4B", "#FFFFFFFF",
                            Color.FromRgb(0x4B, 0x4B, 0x4B));
                    }

                    else if (e.SequenceNumber == SequenceNumber.DisplayData)
                    {
                        SetDisplayMeasurementData(e.ParamArrayList);
                        // ディスプレイ切り替えボタン処理
                        if (dispChangeButtonOn)
                        {
                            // The display-change flag is used once: the first display update after
                            // it is set clears it and returns.
                            dispChangeButtonOn = false;
                            return;
                        }
                    }

                    else if (e.SequenceNumber == SequenceNumber.MeasureCond)
                    {
                        // 成功か失敗かの判定
                        result = Convert.ToInt32(e.ParamArrayList[0]);
                        IsError(this, result);
                        // ディスプレイ切替Viewの内容を更新
                        MeasureCond.RenewalSendParameter(result);
                        UpdateLuminanceUnit();
                        SettingComboBoxEnable(true);
                        // Disableにしている時間を計測（計測間隔０）
                        ChangeDirectSendComboBox();
                        ClearCursole();
                    }
                    else if (e.SequenceNumber == SequenceNumber.StartInterval)
                    {
                        StartIntervalMeasurement();
                    }
                    else if (e.SequenceNumber == SequenceNumber.Reconnection)
                    {
                        // The reconnection dialog's return: the watch stops and the program stays
                        // disconnected. The watcher may itself be waiting in Dispatcher.Invoke, so
                        // it is cancelled and waited for off the UI thread.
                        ConnectionWatchTask watcher = connectTaskObj;
                        // Capturing the watcher in a local makes the background call cancel this
                        // instance even if connectTaskObj is replaced later.
                        System.Threading.Tasks.Task.Run(() => watcher.CancelTask());
                        reconnectionDlg.Close();
                    }
                };
                // Invoke blocks the calling thread until the action has finished on the UI thread.
                this.Dispatcher.Invoke(act); // 処理開始
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// 製品名にLSが含まれるかの判定
        /// </summary>
        /// <returns></returns>
        public bool IsTypeLs()
        {
            // Reads the label through Dispatcher.Invoke so it can be called from other threads. It
            // matches "LS" anywhere in the name, which is looser than the "LS-" test in
            // IsProductTypeLs.
            string productName = string.Empty;

            //製品名情報代入　Start----------------------
            this.Dispatcher.Invoke(new Action(() =>
            {
                productName = GetProductName();
            }));
            //製品名情報代入　End------------------------
            //もしLSだったらのフラグ
            if (productName != null)
            {
                if (productName.Contains(InitialLs))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// 製品名の取得
        /// </summary>
        /// <returns></returns>
        public string GetProductName()
        {
            //製品名取得用トリム処理    
            if (tbConnectInstrument != null)
            {
                // The product name is whatever text the connected-instrument label holds, for
                // example the first parameter of the EndApplication sequence.
                return tbConnectInstrument.Content.ToString();
            }
            // The placeholder contains neither "CS-" nor "LS-", so both product-type checks return
            // false when the label is absent.
            return "-------";//本情報を表示している個所が無効化されていた場合
        }

        /// <summary>
        /// 製品名がCSであればTrue
        /// </summary>
        /// <returns></returns>
        public bool IsProductTypeCs()
        {
            if (GetProductName().Contains("CS-"))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// 製品名がLSであればTrue
        /// </summary>
        /// <returns></returns>
        public bool IsProductTypeLs()
        {
            if (GetProductName().Contains("LS-"))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Replaces the monitor model and view model made by the field initialisers with new ones,
        /// sets the tab colours, and binds the target series (red) and sample series (blue) to the
        /// trend chart before its axes are updated and the buttons disabled.
        /// </summary>
        public void InitializeComponentforApp()
        {
            this.monitordataviewmodel = new MonitorDataViewModel();
            monitordata = new MonitorData();
            MeasureIcon.Fill = new SolidColorBrush(Color.FromRgb(80, 180, 200));
            MeasureTab.Foreground = new SolidColorBrush(Color.FromRgb(80, 180, 200));
            MeasureTabUpper.Background = new SolidColorBrush(Color.FromRgb(80, 180, 200));
            Abstab.Foreground = new SolidColorBrush(Color.FromRgb(80, 180, 200));
            Abstab.Background = new SolidColorBrush(Color.FromRgb(255, 255, 255));

            SolidColorBrush brushForTarget = new SolidColorBrush(Color.FromRgb(255, 0, 0));
            SolidColorBrush brushForSample = new SolidColorBrush(Color.FromRgb(0, 0, 255));

            // The target and sample lists are the collections the chart series use, so later
            // changes to targetMeas and sampleMeas are the chart's data source.
            graphCtrl.SetChartSeries(targetMeas, viewmodel.TargetforGraph, TrengGraph, 3, false, brushForTarget);
            graphCtrl.SetChartSeries(sampleMeas, viewmodel.Sample, TrengGraph, 1, true, brushForSample);
            graphCtrl.UpdateXAxis(TrengGraph, viewmodel.DataNo);
            graphCtrl.GraphAxisUpdate(TrengGraph);
            TrendchartControl.UpdateData();
            EnableButton(false);
            UpdateIntervalCondition();
            // The label shows the same text as Ver plus MajorVer, without MinorVer, so the build
            // digits in VerDigit do not appear here.
            lblInfoVersion.Content = "Ver."+ "1.00";        // "Version情報１"
            tbkInfoMessageWarning.Text = MsgWrng;
        }
    }
}
