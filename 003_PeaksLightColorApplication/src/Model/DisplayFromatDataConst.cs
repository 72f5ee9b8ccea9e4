namespace Peaks_LightColorApplication.Model
{
    /// <summary>
    /// データフォーマットコンボボックス
    /// </summary>
    public static class DisplayFromatDataConst
    {
        /// <summary>
        /// Absolute
        /// </summary>
        public const string Absolute = "Absolute";
        /// <summary>
        /// Difference
        /// </summary>
        public const string Difference = "Difference";
        /// <summary>
        /// 相対色度
        /// </summary>
        public const string Relative = "Relative";
    }
}
