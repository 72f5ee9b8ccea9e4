/*
 * Three display-color states, numbered 0 to 2 in declaration order.
 */
namespace Peaks_LightColorApplication.Model
{
    /// <summary>
    /// 表示色状態
    /// </summary>
    public enum RowStatus : uint
    {
        WithoutLightingUp,
        Flash,
        OutsideArea
    }
}
