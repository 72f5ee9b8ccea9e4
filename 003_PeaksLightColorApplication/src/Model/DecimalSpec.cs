/*
 * As the digit count falls the value rises: Warrant3Decimal is 0, Warrant2Decimal is 1 and
 * Warrant1Decimal is 2.
 */
namespace Peaks_LightColorApplication.Model
{
    public enum DecimalSpec : uint
    {
        Warrant3Decimal,
        Warrant2Decimal,
        Warrant1Decimal,
    }
}
