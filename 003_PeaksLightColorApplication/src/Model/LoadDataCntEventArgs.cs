using System;
using System.Collections.Generic;

namespace Peaks_LightColorApplication.Model
{
    /// <summary>
    /// データ読込の途中経過イベントの引数クラス
    /// </summary>
    public class LoadDataCntEventArgs : EventArgs
    {
        /// <summary>
        /// 読み込んだ範囲の先頭データ番号
        /// </summary>
        public int StartIndex { get; set; }

        /// <summary>
        /// 読み込んだ範囲の末尾データ番号
        /// </summary>
        public int EndIndex { get; set; }

        /// <summary>
        /// 読み込んだ測定データ（色空間ごとの値）
        /// </summary>
        public List<Dictionary<string, Dictionary<string, double>>> MeasureDataList { get; set; }

        /// <summary>
        /// 読み込んだ測定データの測定日時
        /// </summary>
        public List<DateTime> DateList { get; set; }

        /// <summary>
        /// 読み込んだ測定データの詳細（測定条件・ターゲット）
        /// </summary>
        public List<Dictionary<string, object>> TargetDataList { get; set; }

        /// <summary>
        /// エラーコード
        /// </summary>
        public int ErrorCode { get; set; }
    }
}
