namespace Peaks_LightColorApplication.Model
{
    /// <summary>
    /// LT-255UV用CCT換算リスト表
    /// Id180920
    /// </summary>
    public class TcpListTable
    {

        /// <summary>
        /// リスト表インデックス
        /// </summary>
        public int TcpIndex
        {
            get;set;
        }

        /// <summary>
        /// マイクロセカンド
        /// </summary>
        public int TcpMs
        {
            get;set;
        }

        /// <summary>
        /// U値
        /// </summary>
        public double TcpU
        {
            get;set;
        }

        /// <summary>
        /// V値
        /// </summary>
        public double TcpV
        {
            get;set;
        }

        /// <summary>
        /// 明度
        /// </summary>
        public double TcpM
        {
            get;set;
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="index">リスト表インデックス</param>
        /// <param name="ms">マイクロセカンド</param>
        /// <param name="u">U値</param>
        /// <param name="v">V値</param>
        /// <param name="m">明度</param>
        public TcpListTable(int index, int ms, double u, double v, double m)
        {
            // The constructor stores all five values as passed, without range checks, so TcpIndex
            // is whatever the caller supplies. The setters stay public, so rows can still be
            // changed after construction.
            this.TcpIndex = index;
            this.TcpMs = ms;
            this.TcpU = u;
            this.TcpV = v;
            this.TcpM = m;
        }
    }
}
