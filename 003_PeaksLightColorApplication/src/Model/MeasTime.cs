namespace Peaks_LightColorApplication.Model
{
    /// <summary>
    /// 測定日時
    /// </summary>
    public class MeasTime
    {
        /// <summary>
        /// 年
        /// </summary>
        public int Year { get; set; }

        /// <summary>
        /// 月
        /// </summary>
        public byte Month { get; set; }

        /// <summary>
        /// 日
        /// </summary>
        public byte Day { get; set; }

        /// <summary>
        /// 時
        /// </summary>
        public byte Hour { get; set; }

        /// <summary>
        /// 分
        /// </summary>
        public byte Minute { get; set; }

        /// <summary>
        /// 秒
        /// </summary>
        public byte Second { get; set; }
    }
}
