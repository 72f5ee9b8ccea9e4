using System.Collections.Generic;

namespace Peaks_LightColorApplication.Model
{
    /// <summary>
    /// ターゲット（基準値）データクラス
    /// </summary>
    public class StandardValueData
    {
        /// <summary>
        /// 色空間ごとのターゲット値（読込前はnull）
        /// </summary>
        public Dictionary<Dradevio.ColorMode, Dradevio.MeasurementData> TargetList { get; set; }

        /// <summary>
        /// 登録時の色空間
        /// </summary>
        public Dradevio.ColorMode ColorModeId { get; set; }
    }
}
