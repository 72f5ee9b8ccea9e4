namespace Peaks_LightColorApplication.Model
{
    /// <summary>
    /// 値データ基底クラス
    /// </summary>
    public class ValueData
    {
        /// <summary>
        /// Majorバージョン
        /// </summary>
        public int MajorVer { get; set; }

        /// <summary>
        /// Minorバージョン
        /// </summary>
        public int MinorVer { get; set; }

        /// <summary>
        /// ビルドバージョン
        /// </summary>
        public int BuildVer { get; set; }

        /// <summary>
        /// プライベートバージョン
        /// </summary>
        public int PrivateVer { get; set; }

        /// <summary>
        /// カラーモード
        /// </summary>
        public Dradevio.ColorMode ColorMode { get; set; }

        /// <summary>
        /// CS/LSモード
        /// </summary>
        public int CsLsMode { get; set; }
    }
}
