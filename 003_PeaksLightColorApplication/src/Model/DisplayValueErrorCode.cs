/*
 * Only ValueOk is 0. The other codes start at 3000 and count up by one, so AutoNaming is 3007.
 */
namespace Peaks_LightColorApplication.Model
{
    /// <summary>
    /// 表示エラーコード
    /// </summary>
    public enum DisplayValueErrorCode : uint
    {
        ValueOk = 0,
        CountValue = 3000,
        ADOffset,
        ADConversion,
        Performance,
        DisplayOver,
        Calculation,
        NoTarget,
        AutoNaming
    }
}
