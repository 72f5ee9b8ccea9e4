namespace Peaks_LightColorApplication.Model
{
    /// <summary>
    /// 色度クラス
    /// </summary>
    public class Chromaticity
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="x">x値</param>
        /// <param name="y">y値</param>
        public Chromaticity(double x, double y)
        {
            // Plain pair of chromaticity coordinates; no range check is made here,
            // ColorSpaceInputArea holds the 0 to 1 limits.
            X = x;
            Y = y;
        }

        /// <summary>
        /// x値プロパティ
        /// </summary>
        public double X { get; set; }

        /// <summary>
        /// y値プロパティ
        /// </summary>
        public double Y { get; set; }
    }
}
