/*
 * Declares shared state and enumerations for the main window's measurement logic. Every field is
 * static, so one set of timers, flags, counters, tasks and token sources is shared by all
 * instances of the window for the life of the process. Each of the trigger, one-shot, continuous
 * and interval modes has its own Task field paired with its own CancellationTokenSource, and all
 * of them start as null, so one mode's token can be cancelled without affecting the others.
 * backupCursor reads Mouse.OverrideCursor once, when the type is initialized, rather than when a
 * measurement begins. The enums give fixed integer codes for connection changes, tabs, monitor
 * views, graph colour quantities and resource string groups.
 */
using System;
using System.Security.Permissions;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;

using Selretec.Constants;
using Dradevio;
using Peaks_LightColorApplication.ViewModel;
using Peaks_LightColorApplication.Model;

using DevExpress.Xpf.Charts;
using DevExpress.Xpf.Grid;

using System.CodeDom;

namespace Peaks_LightColorApplication
{
    /// <summary>
    /// MainWindow.xaml の相互作用ロジック
    /// </summary>
    public partial class MainWindow : Window, IDisposable
    {
        #region フィールド変数定義

        // 測定用のタイマー
        static System.Windows.Forms.Timer timerMesure = new System.Windows.Forms.Timer();

        // 測定中断用のタイマー
        static System.Windows.Forms.Timer timerMesureStop = new System.Windows.Forms.Timer();

        // 測定中断フラグ
        static bool cancelflag = false;

        // 測定ボタンを押したか
        static bool measurementButtonOn = false;
 
        // 測定データ受信カウンター用
        static int receptionDataCount = 0;

        // カーソルを変更するので、デフォルトを保持しておく
        static Cursor backupCursor = Mouse.OverrideCursor;

        // 測定開始時刻を保持しておくのに使用
        static DateTime startTime = new DateTime();

        // コマンド送信用のViewModel
        static SendMainCmd sendCmd = null;

        // トリガーモードのTask
        static Task triggerTask = null;

        // 一発測定のTask
        static Task oneshotTask = null;

        // 連続測定のTask
        static Task continiousTask = null;

        // インターバルモードのTask
        static Task intervalTask = null;

        // 接続監視用のモデルクラス
        static ConnectionWatchTask connectTaskObj = null;

        // トリガーのキャンセルトークン
        static CancellationTokenSource triggerTokenSource = null;

        // 一発測定用のキャンセルトークン
        static CancellationTokenSource oneshotTokenSource = null;

        // 連続で測定用のキャンセルトークン
        static CancellationTokenSource continiousTokenSource = null;

        // インターバルモードのキャンセルトークン
        static CancellationTokenSource intervalTokenSource = null;

        // PCでキーを押したかどうか
        static bool pcStart = false;

        // トリガーモードがオンになっているかどうか
        static bool triggerModeOn = false;

        // 連続測定を停止するかどうか
        static bool continiousStop = false;

        // 遮光を表示しているかどうか
        static bool displayCutofBody = false;

        // ボタンを何回押したか
        static int buttonCount = 0;

        // トグルが有効かどうか
        static bool toggleMode = false;

        // 遮光メッセージを表示したかどうか
        static bool cutoffMesssage = false;


        // 自動接続の値の列挙型
        public enum AUTO_CONNECT_VALUE
        {
            /// <summary>
            /// Each value is set explicitly, so NO_CHANGE is 0 and is what a default or zeroed
            /// AUTO_CONNECT_VALUE holds. Renumbering any member changes the meaning of any integer
            /// that is stored or compared against these codes.
            /// </summary>
            NO_CHANGE = 0,
            INCREASE  = 1,
            DECREASE  = 2,
            /// <summary>
            /// AUTO_CONMECT_DEVICE is 3, the next code after the two direction values.
            /// </summary>
            AUTO_CONMECT_DEVICE = 3,
        }

        // アクティブなタブ
        private enum ActiveTab
        {
            /// <summary>
            /// Only MEASURE is given a value, and the rest count up from it, so SETTING is 1 and
            /// INFOMATION is 6. Inserting or reordering a member shifts the value of every member
            /// after it.
            /// </summary>
            MEASURE = 0,
            SETTING,
            MEASUREMENTCOND,
            DISPCOND,
            TARGETSETTING,
            USERCALIB,
            INFOMATION,
        }

        // モニタータブのアクティブなやつ
        private enum ActiveMinotorTab
        {
            /// <summary>
            /// ABS is 0 and the following members count up from it, so DIFF is 1 and RATIO is 2.
            /// </summary>
            ABS = 0,
            DIFF,
            RATIO
        }
        #endregion

        #region Computer Graphic Color Specification

        // Computer Graphic Color Specification
        public enum GraphColorSpace : uint
        {
            // Lv
            Lv = 0,
            // x
            x = 1,
            // y
            y = 2,
            // ud
            ud = 3,
            // vd
            vd = 4,
            // Tcp
            Tcp = 5,
            // Duv
            Duv = 6,
            // X
            X = 7,
            // Y
            Y = 8,
            // Z
            Z = 9,
            // λd
            λd = 10,
            // Pe
            Pe = 11,
            // Color Max
            ColorMax = 12,
        };
        #endregion

        #region リソース文字列抽出

        // Send Product Information
        enum SendProductInfo : uint
        {
            // Port Number
            PortNumber = 0,
            // Product Name
            ProductName = 1,
            // Serial Number
            SerialNumber = 2,
        };

        // Measurement Information
        enum MeasurementInformation : uint
        {
            // MeasurementMode
            MeasurementMode = 0,
            // MeasurementCount
            MeasurementCount = 1,
            // Interval Time
            IntervalTime = 2,
        };

        // Indication Condition
        enum IndicationCondition : uint
        {
            // Auto Number Name
            AutoNumberName = 0,
            // Language
            Language = 1,
            // Auto Number
            AutoNumber = 2,
        };
        #endregion
    }
}
