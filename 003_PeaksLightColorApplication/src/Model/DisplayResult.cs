/*
 * Lists display outcomes as uint values from NormalValue at 0 to ChromaPerformanceSecurityOutside
 * at 10, each member one more than the one before.
 */
namespace Peaks_LightColorApplication.Model
{
    /// <summary>
    /// IDSに表示する結果
    /// </summary>
    public enum DisplayResult : uint
    {
        NormalValue,
        AdSecurityOutside,
        AdOffsetError,
        HardError,
        PerformanceSecurityOutside,
        DisplaySecurityOutside,
        CalculationError,
        WithoutStandardValues,
        LowPerformanceSecurityOutside,
        HighPerformanceSecurityOutside,
        ChromaPerformanceSecurityOutside
    }
}
