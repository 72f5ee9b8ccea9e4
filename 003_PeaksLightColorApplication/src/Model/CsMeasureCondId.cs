/*
 * Numbers measurement-condition ids upward from 36, ending with MaxMeasCond at 54.
 */
namespace Peaks_LightColorApplication.Model
{
    /// <summary>
    /// 計測条件センサIDタグ
    /// </summary>
    public enum CsMeasureCondId : uint
    {
        /// <summary>
        /// 500ms 手動時間
        /// </summary>
        MeasCondManualTime = 36,
        MeasCondTargetCh,
        MeasCondUserCh,
        MeasCondPeak,
        /// <summary>
        /// Sync is set to 41, so 40 is unused here. LsMeasureCondId puts MeasCondCCf at 40, so from
        /// Sync onward the same names have the same values in both enums.
        /// </summary>
        MeasCondSync = 41,
        MeasCondCloseup,
        MeasCondColorMode,
        MeasCondFigures,
        MeasCondDisplayType,
        MeasCondAutoButton,
        MeasCondMeasButton,
        MeasCondUnit,
        MeasCondAutoPowerOff,
        MeasCondBlightness,
        MeasCondFormat,
        MeasCondLanguage,
        MeasCondCaliblation,
        MaxMeasCond
    };
}
