namespace Peaks_LightColorApplication.Model
{
    /// <summary>
    /// データのゼロ補完を行う
    /// </summary>
    public enum OutputStyle : uint
    {
        /// <summary>
        /// OutputSignedzerofill (3) equals OutputSigned (1) combined with OutputZerofill (2) as
        /// bits.
        /// </summary>
        OutputNormal = 0, // なし
        OutputSigned = 1, // 正負記号を付加
        OutputZerofill = 2, // 小数点以下を０で埋める
        OutputSignedzerofill = 3, // ０起因をOutsignedとOutzerofillで行う
    }
}
