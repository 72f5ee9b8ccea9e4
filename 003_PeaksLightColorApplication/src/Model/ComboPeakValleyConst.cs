namespace Peaks_LightColorApplication.Model
{
    /// <summary>
    /// Peak/Valleyコンボボックス
    /// </summary>
    public static class ComboPeakValleyConst
    {
        /// <summary>
        /// OFF
        /// </summary>
        public const string OFF = "OFF";
        /// <summary>
        /// PEAK
        /// </summary>
        public const string PEAK = "Peak";
        /// <summary>
        /// VALLEY
        /// </summary>
        public const string VALLEY = "Valley";
    }
}
