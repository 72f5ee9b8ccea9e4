/*
 * The values are set explicitly: ObserverNone is 0, Observer2 is 1 and Observer10 is 2, so the
 * number in a name is not its value.
 */
namespace Peaks_LightColorApplication.Model
{
    /// <summary>
    /// 観察視野
    /// </summary>
    public enum ObservationView : uint
    {
        ObserverNone = 0,
        Observer2 = 1,
        Observer10 = 2,
    }
}
