/*
 * File-read outcomes: Ok is 0, Ng is 1 and Cancel is 2, so only Ok is zero.
 */
namespace Peaks_LightColorApplication.Model
{
    /// <summary>
    /// ファイルリード戻り値
    /// </summary>
    public enum FileResult : uint
    {
        Ok,
        Ng,
        Cancel
    }
}
