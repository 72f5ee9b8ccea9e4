namespace Peaks_LightColorApplication.Model
{
    /// <summary>
    /// Sync同期コンボボックス
    /// </summary>
    public static class ComboSyncDataConst
    {
        /// <summary>
        /// OFF
        /// </summary>
        public const string OFF = "OFF";
        /// <summary>
        /// ON
        /// </summary>
        public const string ON = "ON";
    }
}
