using Dradevio;

namespace Peaks_LightColorApplication.Model
{
    /// <summary>
    /// 測定値（色空間ごと）
    /// </summary>
    public class MeasureValue
    {
        /// <summary>
        /// Lv
        /// </summary>
        public Lv LvValue { get; set; }

        /// <summary>
        /// Lv x y
        /// </summary>
        public Lvxy LvxyValue { get; set; }

        /// <summary>
        /// Lv u' v'
        /// </summary>
        public Lvudvd LvudvdValue { get; set; }

        /// <summary>
        /// Lv Tcp duv
        /// </summary>
        public LvTcpDuv LvTcpduv { get; set; }

        /// <summary>
        /// X Y Z
        /// </summary>
        public XYZ XyzValue { get; set; }

        /// <summary>
        /// Lv λd Pe
        /// </summary>
        public LvDwPe LvDwPeValue { get; set; }
    }
}
