namespace Peaks_LightColorApplication.ViewModel
{
    /// <summary>
    /// 測定値モニターの表示項目（項目名・単位・書式と表示中のモード）
    /// </summary>
    public class MonitorData
    {
        /// <summary>
        /// 1つ目の項目名
        /// </summary>
        public string Display1 { get; set; } = string.Empty;

        /// <summary>
        /// 2つ目の項目名
        /// </summary>
        public string Display2 { get; set; } = string.Empty;

        /// <summary>
        /// 3つ目の項目名
        /// </summary>
        public string Display3 { get; set; } = string.Empty;

        /// <summary>
        /// 1つ目の単位
        /// </summary>
        public string Unit1 { get; set; } = string.Empty;

        /// <summary>
        /// 2つ目の単位
        /// </summary>
        public string Unit2 { get; set; } = string.Empty;

        /// <summary>
        /// 3つ目の単位
        /// </summary>
        public string Unit3 { get; set; } = string.Empty;

        /// <summary>
        /// 2つ目の値の書式
        /// </summary>
        public string Digit2 { get; set; }

        /// <summary>
        /// 3つ目の値の書式
        /// </summary>
        public string Digit3 { get; set; }

        /// <summary>
        /// 表示中の色空間（Dradevio.ColorModeの値）
        /// </summary>
        public int DisplayColor { get; set; }

        /// <summary>
        /// 表示中の表示モード（Dradevio.DispTypeの値）
        /// </summary>
        public byte DisplayMode { get; set; }
    }
}
