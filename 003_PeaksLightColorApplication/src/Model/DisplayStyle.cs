namespace Peaks_LightColorApplication.Model
{
    /// <summary>
    /// データフォーマット
    /// </summary>
    public enum DisplayStyle
    {
        /// <summary>
        /// 絶対値
        /// </summary>
        Absolute,
        /// <summary>
        /// 相対値
        /// </summary>
        Difference,
        /// <summary>
        /// 相対色度
        /// </summary>
        Ratio,
        /// <summary>
        /// 実測値（絶対値と同じ）
        /// </summary>
        ValReal = Absolute
    }
}
