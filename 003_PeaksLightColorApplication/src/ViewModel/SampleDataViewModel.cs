namespace Peaks_LightColorApplication.ViewModel
{
    /// <summary>
    /// サンプルデータ一覧の1行
    /// </summary>
    public class SampleDataViewModel
    {
        /// <summary>
        /// 番号
        /// </summary>
        public string Number { get; set; }

        /// <summary>
        /// 測定日時
        /// </summary>
        public string DateTm { get; set; }

        /// <summary>
        /// 1つ目の値
        /// </summary>
        public string X { get; set; }

        /// <summary>
        /// 2つ目の値
        /// </summary>
        public string Y { get; set; }

        /// <summary>
        /// 3つ目の値
        /// </summary>
        public string Z { get; set; }
    }
}
