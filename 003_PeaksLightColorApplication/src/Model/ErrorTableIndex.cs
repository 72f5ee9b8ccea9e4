namespace Peaks_LightColorApplication.Model
{
    /// <summary>
    /// エラー情報テーブルインデックス
    /// </summary>
    public enum ErrorTableIndex : uint
    {
        /// <summary>
        /// 通信エラーエラーコード
        /// </summary>
        CommunicationCode,
        /// <summary>
        /// ファイルリードライトエラーコード
        /// </summary>
        FileCode,
    }
}
