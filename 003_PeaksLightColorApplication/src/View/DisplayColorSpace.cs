/*
 * An internal enum of five color-space choices, numbered from Lvxy at 0 to LvLambdaDPe at 4.
 */
namespace Peaks_LightColorApplication.View
{
    /// <summary>
    /// 色空間
    /// </summary>
    enum DisplayColorSpace
    {
        Lvxy,
        LvuDashvDash,
        LvTcpDuv,
        Xyz,
        LvLambdaDPe
    }
}
