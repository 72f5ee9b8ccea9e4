using Dradevio;

namespace Peaks_LightColorApplication.Model
{
    /// <summary>
    /// 測定器の表示値
    /// </summary>
    public class DispData
    {
        /// <summary>
        /// 色空間
        /// </summary>
        public ColorMode DisplayColor { get; set; }

        /// <summary>
        /// 色度の表示桁数
        /// </summary>
        public int DisplayDigit { get; set; }

        /// <summary>
        /// 表示モード
        /// </summary>
        public DispType DisplayMode { get; set; }

        /// <summary>
        /// 表示値1
        /// </summary>
        public double Value1 { get; set; }

        /// <summary>
        /// 表示値2
        /// </summary>
        public double Value2 { get; set; }

        /// <summary>
        /// 表示値3
        /// </summary>
        public double Value3 { get; set; }

        /// <summary>
        /// エラー情報（下位5ビット：状態、ビット7～5：表示値1～3の判定）
        /// </summary>
        public int ErrorInfo { get; set; }
    }
}
