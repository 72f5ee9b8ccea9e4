namespace Peaks_LightColorApplication.Model
{
    /// <summary>
    /// 変換データ
    /// </summary>
    public class ConvData
    {
        /// <summary>
        /// 測定限界値
        /// </summary>
        public double Limit { get; set; }

        /// <summary>
        /// 変換単位
        /// </summary>
        public int FormatNumber { get; set; }
    }
}
