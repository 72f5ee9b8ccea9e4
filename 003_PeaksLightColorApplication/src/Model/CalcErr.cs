/*
 * Lists calculation outcomes as uint values, with CalcOk at 0 and CalcUnusable at 5.
 */
namespace Peaks_LightColorApplication.Model
{
    public enum CalcErr : uint
    {
        CalcOk,
        CalcParam,
        CalcNoCorrectionValue,
        CalcErrConversion,
        CalcFailure,
        CalcUnusable
    }
}
