/*
 * Positions of the parts of a date-time, from Year at 0 to Second at 5.
 */
namespace Peaks_LightColorApplication.Model
{
    public enum DateTimeIndex
    {
        Year,
        Month,
        Day,
        Hour,
        Minute,
        Second
    }
}
