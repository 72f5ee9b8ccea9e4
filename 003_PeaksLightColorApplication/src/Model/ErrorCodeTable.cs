/*
 * Holds one code-and-message pair, which ErrorCodeMessage's lookup array is built from.
 */
namespace Peaks_LightColorApplication.Model
{
    /// <summary>
    /// エラーコードとメッセージ対応テーブル
    /// </summary>
    class ErrorCodeTable
    {
        public ErrorCodeResult Code { get; set; }
        public string Message { get; set; }
    }
}
