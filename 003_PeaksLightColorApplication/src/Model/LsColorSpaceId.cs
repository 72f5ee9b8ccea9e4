namespace Peaks_LightColorApplication.Model
{
    /// <summary>
    /// 色空間センサタグ
    /// </summary>
    public enum LsColorSpaceId : uint
    {
        /// <summary>
        /// 500ms輝度
        /// </summary>
        Lv = 23, // 輝度
        /// <summary>
        /// Explicit 36, equal to ColorSpaceId.MaxColorSpace (23 plus 13 entries).
        /// </summary>
        MaxColorSpace = 36
    }
}
