namespace Peaks_LightColorApplication.Model
{
    /// <summary>
    /// IDS画面-値判定
    /// </summary>
    public enum ValueJudge : uint
    {
        /// <summary>
        /// The explicit numbers are not ordered by magnitude of the reading, so do not compare them
        /// with less-than or greater-than.
        /// </summary>
        Normal = 0,          // 正常
        OverCapacity = 1,    // 測定機性能範囲上限
        OverDisplay = 2,     // 表示値範囲上限
        UnderDisplay = 3,    // 表示値範囲下限
        UnderCapacity = 4,   // 測定機性能範囲下限
        CalculationError = 5 // 計算エラー
    }
}
