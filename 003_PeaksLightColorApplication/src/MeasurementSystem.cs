namespace Peaks_LightColorApplication
{
    /// <summary>
    /// 測定方式種類
    /// </summary>
    public enum MeasurementSystem
    {
        /// <summary>
        /// インターバル測定
        /// </summary>
        Interval,                             // インターバル測定
        /// <summary>
        /// 連続測定
        /// </summary>
        Continious,                           // 連続測定
        /// <summary>
        /// 単発測定
        /// </summary>
        OneShot,                              // 単発測定
        /// <summary>
        /// トリガ測定
        /// </summary>
        Trigger,                              // トリガ
    }
}
