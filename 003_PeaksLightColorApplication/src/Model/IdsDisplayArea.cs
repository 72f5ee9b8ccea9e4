/*
 * Indexes display areas 0 to 29. There are thirteen unprefixed areas (0 to 12), twelve D-prefixed
 * ones (13 to 24) with no counterpart to Dsuv, four R-prefixed ones (25 to 28), and IdsNull last
 * at 29.
 */
namespace Peaks_LightColorApplication.Model
{
    /// <summary>
    /// 色度値表示領域
    /// </summary>
    public enum IdsDisplayArea : uint
    {
        IdsLv,
        IdsSx,
        IdsSy,
        IdsSuDash,
        IdsSvDash,
        IdsTcp,
        IdsDsuv,
        IdsX,
        IdsY,
        IdsZ,
        IdsPe,
        IdsRamdaSd,
        IdsRamdaSc,
        IdsDLv,
        IdsDSx,
        IdsDSy,
        IdsDSuDash,
        IdsDSvDash,
        IdsDTcp,
        IdsDX,
        IdsDY,
        IdsDZ,
        IdsDPe,
        IdsDRamdaSd,
        IdsDRamdaSc,
        IdsRLv,
        IdsRX,
        IdsRY,
        IdsRZ,
        IdsNull
    }
}
