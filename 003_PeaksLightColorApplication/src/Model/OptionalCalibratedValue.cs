namespace Peaks_LightColorApplication.Model
{
    /// <summary>
    /// ユーザー校正の1色分の値（測定値と設定値、各3値）
    /// </summary>
    public class OptionalCalibratedValue
    {
        /// <summary>
        /// 測定値1
        /// </summary>
        public double MeasValue1 { get; set; }

        /// <summary>
        /// 測定値2
        /// </summary>
        public double MeasValue2 { get; set; }

        /// <summary>
        /// 測定値3
        /// </summary>
        public double MeasValue3 { get; set; }

        /// <summary>
        /// 設定値1
        /// </summary>
        public double SettingValue1 { get; set; }

        /// <summary>
        /// 設定値2
        /// </summary>
        public double SettingValue2 { get; set; }

        /// <summary>
        /// 設定値3
        /// </summary>
        public double SettingValue3 { get; set; }
    }
}
