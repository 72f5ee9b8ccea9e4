/*
 * Two icon kinds: Error is 0 and Warning is 1.
 */
namespace Peaks_LightColorApplication.Model
{
    /// <summary>
    /// エラーアイコン種類
    /// </summary>
    public enum ErrorIcon : uint
    {
        Error,
        Warning
    }
}
