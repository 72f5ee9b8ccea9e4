namespace Peaks_LightColorApplication.Model
{
    /// <summary>
    /// メインウィンドウエラーコード
    /// </summary>
    public enum MainWindowErrorCode : uint
    {
        /// <summary>
        /// 1000:モニター表示部
        /// </summary>
        MonitorIndication = 1000,     // 1000:モニター表示部
        /// <summary>
        /// 1001:測定リスト
        /// </summary>
        DetaRead,                     // 1001:測定リスト
        /// <summary>
        /// 1002:測定リスト-CSV保存ー書き込み
        /// </summary>
        CsvPreservationWriting,       // 1002:測定リスト-CSV保存ー書き込み
        /// <summary>
        /// 1003:測定リスト-CSV保存ーオープン
        /// </summary>
        CsvPreservationOpening,       // 1003:測定リスト-CSV保存ーオープン
        /// <summary>
        /// 1004:測定リスト-測定機器間通信
        /// </summary>
        MeasurementCommunication,     // 1004:測定リスト-測定機器間通信
        /// <summary>
        /// 1005:測定リスト-測定不可
        /// </summary>
        MeasurementWarning,           // 1005:測定リスト-測定不可
        /// <summary>
        /// 1006:トレンドグラフ-ダブルクリックでルート破損
        /// </summary>
        DataGrid,                     // 1006:トレンドグラフ-ダブルクリックでルート破損
        /// <summary>
        /// 1007:トレンドグラフ-右クリック
        /// </summary>
        GraphProperty,                // 1007:トレンドグラフ-右クリック
        /// <summary>
        /// 1008:閉じるボタン押下時の確認ウィンドウ
        /// </summary>
        EndApplication,               // 1008:閉じるボタン押下時の確認ウィンドウ
        /// <summary>
        /// 1009:Setting画面
        /// </summary>
        ChangeCondition,              // 1009:Setting画面
        /// <summary>
        /// 1010:測定リスト-インターバル測定
        /// </summary>
        IntervalWarning,               // 1010:測定リスト-インターバル測定
        /// <summary>
        /// 1011:トレンドグラフ入力不備
        /// </summary>
        ErrorInputGraphProperty       // 1011:トレンドグラフ入力不備
    }
}
