/*
 * Close-up lens choices as strings. NONE's value is "None", the same as ApplicationConst.None, and
 * the other four use their identifier as their value.
 */
namespace Peaks_LightColorApplication.Model
{
    /// <summary>
    /// CloseUpレンズコンボボックス定数
    /// </summary>
    public static class ComboCloseUpLensConst
    {
        public const string NONE = "None";
        public const string NO153 = "NO153";
        public const string NO135 = "NO135";
        public const string NO122 = "NO122";
        public const string NO110 = "NO110";
    }
}
