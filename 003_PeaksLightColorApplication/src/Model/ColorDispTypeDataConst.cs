/*
 * Two string tags, each with a value identical to its identifier.
 */
namespace Peaks_LightColorApplication.Model
{
    /// <summary>
    /// データ表示タグ
    /// </summary>
    public static class ColorDispTypeDataConst
    {
        public const string SampleN = "SampleN";
        public const string YearMonthformat = "YearMonthformat";
    }
}
