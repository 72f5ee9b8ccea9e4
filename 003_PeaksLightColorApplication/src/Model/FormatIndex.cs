/*
 * Three popup title indexes, from DataAttribute at 0 to MeasureCond at 2.
 */
namespace Peaks_LightColorApplication.Model
{
    /// <summary>
    /// IDSポップアップタイトルインデックス
    /// </summary>
    public enum FormatIndex : uint
    {
        DataAttribute,
        ColorSpace,
        MeasureCond
    }
}
