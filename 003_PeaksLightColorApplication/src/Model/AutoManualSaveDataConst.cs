namespace Peaks_LightColorApplication.Model
{
    /// <summary>
    /// 自動手動タグ設定定数
    /// </summary>
    public static class AutoManualSaveDataConst
    {
        /// <summary>
        /// 自動タグ
        /// </summary>
        public const string AUTO = "Auto";
        /// <summary>
        /// 手動タグ
        /// </summary>
        public const string MANUAL = "Manual";
    }
}
