/*
 * String tags for five color systems. LvλdPe has the non-ASCII λ in both its name and its value.
 */
namespace Peaks_LightColorApplication.Model
{
    public static class ColorSystemDataConst
    {
        public const string LvxyLv = "LvxyLv";
        public const string Lvuv = "Lvuv";
        public const string LvTcpDuv = "LvTcpDuv";
        public const string XYZ = "XYZ";
        public const string LvλdPe = "LvλdPe";
    }
}
