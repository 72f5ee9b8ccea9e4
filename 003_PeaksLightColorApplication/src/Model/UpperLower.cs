/*
 * A limit-check result with explicit values: Ok is 0, LowerErr is 1 and UppperErr is 2.
 */
namespace Peaks_LightColorApplication.Model
{
    public enum UpperLower : uint
    {
        Ok = 0,
        LowerErr = 1,
        UppperErr = 2,
    }
}
