namespace Peaks_LightColorApplication.ViewModel
{
    /// <summary>
    /// 結果テーブルの表示項目ID（DisplayItemsのIDと同じ値）
    /// </summary>
    public static class DisplayData
    {
        /// <summary>
        /// データ名
        /// </summary>
        public const int Data_Name = 0;

        /// <summary>
        /// 測定器名
        /// </summary>
        public const int Instrument = 2;

        /// <summary>
        /// シリアル番号
        /// </summary>
        public const int Serial_Number = 3;

        /// <summary>
        /// データチェック
        /// </summary>
        public const int Mdata_Chk = 4;

        /// <summary>
        /// 測定時間
        /// </summary>
        public const int Time = 5;

        /// <summary>
        /// ターゲットチャンネル
        /// </summary>
        public const int Target_Ch = 6;

        /// <summary>
        /// ユーザー校正チャンネル
        /// </summary>
        public const int Calib_Ch = 7;

        /// <summary>
        /// CCF
        /// </summary>
        public const int CCF_Filter = 9;

        /// <summary>
        /// 同期測定（周波数）
        /// </summary>
        public const int Meas_Mode = 10;

        /// <summary>
        /// 色度の桁数
        /// </summary>
        public const int Chroma_Digit = 13;

        /// <summary>
        /// Lv
        /// </summary>
        public const int Lv = 23;

        /// <summary>
        /// x
        /// </summary>
        public const int X = 24;

        /// <summary>
        /// y
        /// </summary>
        public const int Y = 25;

        /// <summary>
        /// u'
        /// </summary>
        public const int Up = 26;

        /// <summary>
        /// v'
        /// </summary>
        public const int Vp = 27;

        /// <summary>
        /// Tcp
        /// </summary>
        public const int Tcp = 28;

        /// <summary>
        /// duv
        /// </summary>
        public const int Duv = 29;

        /// <summary>
        /// X
        /// </summary>
        public const int Data_X = 30;

        /// <summary>
        /// Y
        /// </summary>
        public const int Data_Y = 31;

        /// <summary>
        /// Z
        /// </summary>
        public const int Data_Z = 32;

        /// <summary>
        /// λd
        /// </summary>
        public const int Wld = 33;

        /// <summary>
        /// λc
        /// </summary>
        public const int Pwld = 34;

        /// <summary>
        /// Pe
        /// </summary>
        public const int Pe = 35;
    }
}
