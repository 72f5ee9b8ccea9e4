/*
 * Numbers the color-space values from Lv at 23, so Pe is 35 and MaxColorSpace is 36.
 */
namespace Peaks_LightColorApplication.Model
{
    public enum ColorSpaceId : uint
    {
        Lv = 23,
        x,
        y,
        SuDash,
        SvDash,
        Tcp,
        Duv,
        X,
        Y,
        Z,
        Ramdad,
        Ramdac,
        Pe,
        MaxColorSpace
    }
}
