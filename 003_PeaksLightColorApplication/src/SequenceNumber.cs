namespace Peaks_LightColorApplication
{
    /// <summary>
    /// シーケンス番号
    /// </summary>
    public enum SequenceNumber : uint
    {
        /// <summary>
        /// 待機
        /// </summary>
        WaitSequence,
        /// <summary>
        /// 通信接続
        /// </summary>
        ConnectSequence,
        /// <summary>
        /// 通信切断
        /// </summary>
        DisConnectSequence,
        /// <summary>
        /// 通信接続確立情報送出
        /// </summary>
        SendConnectInfoSequence,
        /// <summary>
        /// ポーリング(接続確認)
        /// </summary>
        PollingSequence,
        /// <summary>
        /// 測定
        /// </summary>
        MeasureSequence,
        /// <summary>
        /// 測定結果取得
        /// </summary>
        MeasureReadSequence,
        /// <summary>
        /// エラー
        /// </summary>
        ErrorSequence,
        /// <summary>
        /// パラメータセット
        /// </summary>
        ParameterSet,
        /// <summary>
        /// 終了処理中
        /// </summary>
        EndApplication,
        /// <summary>
        /// 待ち中に再接続押下
        /// </summary>
        Idling,
        /// <summary>
        /// インターバル測定完了時
        /// </summary>
        MeasureFinished,
        /// <summary>
        /// 計測機再接続中
        /// </summary>
        Reconnection,
        /// <summary>
        /// サスペンド
        /// </summary>
        Suspend,
        /// <summary>
        /// データ表示更新
        /// </summary>
        DisplayData,
        /// <summary>
        /// Combobox有効可無効
        /// </summary>
        ComboBoxEnable,
        /// <summary>
        /// ピーク・バレー切替
        /// </summary>
        PeakValley,
        /// <summary>
        /// Manual切替時間
        /// </summary>
        ManualTime,
        /// <summary>
        /// Target切替
        /// </summary>
        TargetCh,
        /// <summary>
        /// ユーザー校正切替
        /// </summary>
        UserCalibCh,
        /// <summary>
        /// 内部シーケンス
        /// </summary>
        MeasureCond,

        /// <summary>
        /// Target設定ウィンドウ
        /// </summary>
        TargetSetting,
        /// <summary>
        /// ユーザー校正
        /// </summary>
        UserCalibration,

        /// <summary>
        /// Target設定データ取得
        /// </summary>
        TargetMeasurement,
        /// <summary>
        /// ユーザー校正データ取得
        /// </summary>
        UserCalibMeasurement,
        /// <summary>
        /// データ取得
        /// </summary>
        ReadData,
        /// <summary>
        /// 終了前にデータ保存ダイアログ
        /// </summary>
        GraphTarget,
        /// <summary>
        /// 終了処理
        /// </summary>
        FinishApplication,
        /// <summary>
        /// Target計測表示
        /// </summary>
        TargetData,
        /// <summary>
        /// ユーザー校正測表示
        /// </summary>
        UserCalibrationData,
        /// <summary>
        /// 外部信号
        /// </summary>
        ExternalCommand,
        /// <summary>
        /// 表示切替
        /// </summary>
        ChangeDisplay,
        /// <summary>
        /// The entries below have implicit values counted from WaitSequence = 0, so EscSequence is
        /// 32 and StartInterval is 33. Inserting or reordering anything above shifts every later
        /// value, including any stored or compared numbers.
        /// </summary>
        EscSequence,
        StartInterval,
    }
}
