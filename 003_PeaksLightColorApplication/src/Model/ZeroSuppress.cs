namespace Peaks_LightColorApplication.Model
{
    /// <summary>
    /// ゼロサプレス
    /// </summary>
    public enum ZeroSuppress : uint
    {
        /// <summary>
        /// ValstrNormal is 0 and the default.
        /// </summary>
        ValstrNormal,    // 通常表示
        ValstrZeroFill,  // 0補完(0以下)
        ValstrSzeroFill, // 0補完(正負記号有)
    }
}
