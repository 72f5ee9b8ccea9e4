using Dradevio;

namespace Peaks_LightColorApplication.Model
{
    /// <summary>
    /// 測定時の測定条件
    /// </summary>
    public class MeasInfo
    {
        /// <summary>
        /// 同期測定
        /// </summary>
        public SyncMode SyncMeasurement { get; set; }

        /// <summary>
        /// 測定時間（オート・マニュアル）
        /// </summary>
        public MeasTimeMode AutoManual { get; set; }

        /// <summary>
        /// マニュアル測定時間[秒]
        /// </summary>
        public double ManualTime { get; set; }

        /// <summary>
        /// ピーク・バレー
        /// </summary>
        public PeakValley PeakValley { get; set; }

        /// <summary>
        /// CCF値
        /// </summary>
        public double CCF { get; set; }

        /// <summary>
        /// 同期周波数[Hz]
        /// </summary>
        public double SyncFreq { get; set; }

        /// <summary>
        /// クローズアップレンズ
        /// </summary>
        public CloseUpLensType Closeup { get; set; }
    }
}
