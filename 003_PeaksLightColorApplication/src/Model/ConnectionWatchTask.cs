/*
 * Watches in the background for an instrument and connects to it once one appears. ConnectTask
 * starts a task that, every 100 ms, asks the API for the device list, connects through
 * ConnectStart, picks a port with SetConnectPortInfo and raises ConnectDisplayEvent through
 * SendConnectInfo with the port, product name and model name. The loop ends when cancellation is
 * requested, when comPreparations is already true, or when a connection attempt returns success.
 * The owner, API, loop flag and preparation flag are static, so all instances share them.
 * CancelTask cancels the task and waits for it, while Dispose only clears the task reference and
 * the loop flag.
 */
namespace Peaks_LightColorApplication.Model
{
    using Dradevio;
    using Dradevio.CSLS100P;
    using System;
    using System.Collections.Generic;
    using System.Threading;
    using System.Threading.Tasks;

    /// <summary>接続監視タスク管理クラス</summary>
    public class ConnectionWatchTask : IDisposable
    {
        #region

        /// <summary>オーナー</summary>
        private static object parent;

        #endregion

        #region クラス変数定義

        /// <summary>通信APIクラス</summary>
        private static JigLightColorMISDK comApi = null;

        /// <summary> 接続監視タスクキャンセルトークンソース</summary>
        private CancellationTokenSource tokenSource;

        /// <summary>接続監視タスク変数</summary>
        private Task connectWatchTasks;

        /// <summary> 接続監視タスク状態</summary>
        private static bool connectTaskStop = true;

        /// <summary>計測開始可能フラグを設定します。</summary>
        private static bool comPreparations = false;

        #endregion

        #region

        /// <summary> イベントを取得</summary>
        public event ConnectDiplayEventHandler ConnectDisplayEvent;

        #endregion

        #region プライベートメンバ define

        /// <summary>COMポート番号</summary>
        private int comPort = -1;

        /// <summary>接続機種種別</summary>
        private string productName = string.Empty;
        #endregion

        #region メソッド

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="owner">オーナー</param>
        /// <param name="api">通信APIクラス</param>
        public ConnectionWatchTask(object owner, JigLightColorMISDK api)
        {
            // Both fields are static, so each new instance replaces the owner and API used by
            // every other instance.
            parent = owner;
            comApi = api;
        }

        /// <summary>
        /// 接続監視開始処理を行います。
        /// </summary>
        /// <returns>常にfalse</returns>
        public bool InitializeTask()
        {
            // ret is never changed, so the caller cannot tell whether the watch started; a
            // ThreadStateException from ConnectTask is swallowed.
            bool ret = false;
            try
            {
                ConnectTask();
            }
            catch (ThreadStateException)
            {
            }

            return ret;
        }

        /// <summary>
        /// 接続監視を開始する。
        /// </summary>
        public void ConnectTask()
        {
            try
            {
                // An existing source is reused. The continuation sets tokenSource back to null
                // when the task finishes, so the next call gets a fresh, uncancelled source.
                if (null == tokenSource)
                {
                    tokenSource = new CancellationTokenSource();
                }
                // Get the cancellation token.
                CancellationToken token = tokenSource.Token;
                // ret is captured by both the task body and the continuation. The continuation
                // sees the last code ConnectStart stored, or KmSuccess if no connection was tried.
                int ret = ErrorDefine.KmSuccess;
                // A fresh watch: it loops until the instrument is connected again or it is stopped.
                connectTaskStop = true;
                // Clearing comPreparations makes the first pass try to connect instead of ending
                // at once.
                comPreparations = false;

                // 接続監視タスクを開始する
                this.connectWatchTasks = Task.Factory.StartNew(() =>
                {
                    // Was cancellation already requested?
                    token.ThrowIfCancellationRequested();

                    // connectTaskStop is static and set true when a watch starts. Once any
                    // instance stops, every running loop leaves at its next check.
                    while (connectTaskStop)
                    {
                        // This check runs at the top of each pass, so a CancelTask request ends
                        // the loop after at most one sleep plus any connect attempt already in
                        // progress.
                        if (token.IsCancellationRequested == true)
                        {
                            connectTaskStop = false;
                            break;
                        }

                        // 機器と未接続の場合、接続を行う
                        if (comPreparations == false)
                        {
                            // IsDeviceList always hands back a dictionary, empty on error or
                            // exception, so the Count check never sees null. Its return code is
                            // ignored here.
                            Dictionary<int, string> deviceDic;
                            // 使用可能なデバイスチェック
                            IsDeviceList(out deviceDic);

                            // 使用可能なデバイスが接続されている場合
                            if (0 < deviceDic.Count)
                            {
                                // 接続処理を開始
                                ret = ConnectStart(deviceDic, token);

                                // 接続完了の場合は接続監視を終了する
                                if (ret == ErrorDefine.KmSuccess)
                                {
                                    // A failed ConnectStart leaves the flag set, so the next pass
                                    // retries after the sleep.
                                    connectTaskStop = false;
                                }
                            }
                        }
                        else
                        {
                            // comPreparations can be set true by SendConnectInfo or from outside
                            // by SetCompreparation. Either way the watch then ends without
                            // connecting again.
                            connectTaskStop = false;
                        }
                        // 100ms待つ
                        System.Threading.Thread.Sleep(100);
                    }
                }, token).ContinueWith(t =>
                    {
                        // 再接続時例外処理
                        if (10 == ret)
                        {
                            // Only a final ret of 10 ends the application. Other codes, including
                            // 100 from ConnectStart, just let the task finish.
                            EndApplication(ret);
                        }
                        // Clearing the source lets the next ConnectTask create a new one, and
                        // CancelTask does nothing until then.
                        tokenSource = null;
                    });
            }
            catch (AggregateException)
            {
            }
        }

        /// <summary>
        /// 接続監視を中止する
        /// </summary>
        public void CancelTask()
        {
            try
            {
                if (null != tokenSource)
                {
                    // タスクを終了する
                    tokenSource.Cancel();
                    // connectWatchTasks holds the continuation, so Wait returns only after the
                    // continuation has also run and cleared tokenSource.
                    connectWatchTasks.Wait();
                }
            }
            catch (AggregateException)
            {
            }
        }

        /// <summary>
        /// Dispose
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Dispose
        /// </summary>
        /// <param name="disposing">Flag</param>
        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (null != connectWatchTasks)
                {
                    // リソースの解放
                    this.connectWatchTasks = null;
                    // Clearing the shared flag stops any running loop at its next check, but the
                    // task is not cancelled or awaited here, and tokenSource is left as it is.
                    connectTaskStop = false;
                }
            }
        }

        /// <summary>
        /// ポート情報と機種情報を通知します。
        /// </summary>
        /// <param name="portNumber">ポート番号</param>
        /// <param name="connectInfo">接続情報</param>
        private void SendConnectInfo(int portNumber, string connectInfo)
        {
            try
            {
                string productName = string.Empty;
                string modelName = string.Empty;

                // For "ABC(X1)", num is 3 and endIndex is 6, which gives product "ABC" and model
                // "X1". Text with no "(", or with "(" at index 0, raises no event and leaves
                // comPreparations unchanged.
                int num = connectInfo.IndexOf("(");
                if (0 < num)
                {
                    productName = connectInfo.Substring(0, num);
                    int endIndex = connectInfo.IndexOf(")");
                    if (0 < endIndex)
                    {
                        modelName = connectInfo.Substring(num + 1, endIndex - num - 1);
                        ParamEventArgs e = new ParamEventArgs();
                        e.SequenceNumber = SequenceNumber.SendConnectInfoSequence;
                        e.ParamList = new List<string> { portNumber.ToString(), productName, modelName };
                        // comPreparations is set only after the handler returns without throwing.
                        // ConnectStart therefore treats a throwing handler, or one that was never
                        // added, as a failed connection.
                        ConnectDisplayEvent(this, e);
                        comPreparations = true;
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// デバイスリストを取得する
        /// </summary>
        /// <returns></returns>
        private int IsDeviceList(out Dictionary<int, string> deviceList)
        {
            // The API's error code is returned whatever the list holds. ErNoConnect comes back
            // only if GetDeviceList throws.
            int ret = ErrorDefine.ErNoConnect;
            deviceList = new Dictionary<int, string>();
            try
            {
                Dictionary<int, string> devList = new Dictionary<int, string>();
                // deviceList takes the API's dictionary only on success with at least one entry;
                // otherwise it stays the empty one made above.
                ReturnMessage retMsg = comApi.GetDeviceList(out devList);
                if (retMsg.errorCode == ErrorDefine.KmSuccess)
                {
                    if (0 < devList.Count)
                    {
                        // デバイスを参照できたときはデバイスリストを返却する
                        deviceList = devList;
                        return retMsg.errorCode;
                    }
                    else
                    {
                        // デバイスリストに値がない場合は未接続※1
                        return retMsg.errorCode;
                    }
                }
                else
                {
                    // デバイスを参照できない場合はエラー
                    return retMsg.errorCode;
                }
            }
            catch (Exception)
            {
            }

            return ret;
        }

        /// <summary>
        /// 接続処理
        /// </summary>
        /// <param name="token">キャンセルトークン</param>
        /// <returns></returns>
        private int ConnectStart(Dictionary<int, string> deviceList, CancellationToken token)
        {
            int ret;
            // The port passed to Connect is always 0, whatever the device list holds.
            ReturnMessage retMsg = comApi.Connect(0);
            if (retMsg.errorCode == ErrorDefine.KmSuccess)
            {
                int num;
                string name;
                // If no port is found, the API's success code passes through unchanged, so the
                // watch still counts the connection as done.
                if (SetConnectPortInfo(deviceList, out num, out name))
                {
                    // Connectイベント内でユーザ操作が入る場合接続を中断する
                    if (token.IsCancellationRequested)
                    {
                        // 100 is not KmSuccess, so the loop continues and ends at its cancellation
                        // check on the next pass.
                        retMsg.errorCode = 100;
                    }
                    else
                    {
                        // メイン画面にデバイスリストを送信します。
                        SendConnectInfo(num, name);
                        // This is false when the name could not be parsed or the event handler
                        // threw.
                        if (!comPreparations)
                        {
                            // 機器接続確認署に機器の接続準備ができていない場合エラー
                            retMsg.errorCode = 100;
                        }
                    }
                }
            }
            // Any failure code from Connect is returned as it stands and makes the loop try again.
            ret = retMsg.errorCode;

            return ret;
        }

        /// <summary>
        /// ポート番号の情報を設定します。
        /// </summary>
        /// <param name="deviceList">デバイスリスト</param>
        /// <param name="num">ポート番号</param>
        /// <param name="name">ポート名</param>
        public bool SetConnectPortInfo(Dictionary<int, string> deviceList, out int num, out string name)
        {
            // Example: keys 5, 3 and 7 give num 3 and its name. An empty list, or one holding only
            // keys of 9999 and above, returns false with num -1 and an empty name.
            bool ret = false;
            num = -1;
            name = string.Empty;
            try
            {
                // The lowest key below 9999 wins, the same port that Connect(0) connects.
                int findNum = 9999;

                foreach (KeyValuePair<int, string> kvp in deviceList)
                {
                    // ポート番号が取得できているか確認用
                    if (kvp.Key < findNum)
                    {
                        num = kvp.Key;
                        name = kvp.Value;
                        ret = true;
                        findNum = kvp.Key;
                    }
                }
            }
            catch (Exception)
            {
            }

            return ret;
        }

        /// <summary>
        /// 機器との事前準備状態を設定します。
        /// </summary>
        /// <param name="comstate">機器との事前準備状態(true:OK,false:NG)</param>
        /// <param name="num">ポート番号</param>
        /// <param name="name">機種名</param>
        public void SetCompreparation(bool comstate, int num, string name)
        {
            // 機器との準備状態を設定
            comPreparations = comstate;

            // 設定ファイルに保存したポート情報を上書きする
            this.comPort = num;
            // Because comPreparations is static, setting it true above makes every running watch
            // loop end on its next pass. ConnectTask resets it to false when it starts.
            this.productName = name;
        }

        /// <summary>
        /// アプリケーションを終了します。
        /// </summary>
        private void EndApplication(int fatalErrorCode)
        {
            ParamEventArgs e = new ParamEventArgs();
            e.SequenceNumber = SequenceNumber.EndApplication;
            // The list holds two dash strings followed by the error code as text, three items like
            // the list SendConnectInfo sends.
            e.ParamList = new List<string> { "-------", "-------" };
            e.ParamList.Add(Convert.ToString(fatalErrorCode));
            // The event is invoked directly. An exception here faults the continuation and reaches
            // CancelTask's Wait as an AggregateException, which is swallowed there.
            this.ConnectDisplayEvent(this, e);
        }

        /// <summary>
        /// 機器との切断処理を行います。
        /// </summary>
        private void Disconnect()
        {
            // 機器との通信を切断します。
            ReturnMessage retMsg = comApi.DisConnect(0);

            // The DisConnect result code is reported first, then the shared flag is cleared so any
            // running watch loop ends.
            EndApplication(retMsg.errorCode);
            connectTaskStop = false;
        }

        #endregion
    }
}
