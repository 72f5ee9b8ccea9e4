/*
 * Numbers five data-attribute entries from 0 to 4, then the measurement conditions from 5.
 * MaxDataAttibute comes last at 23, which equals the number of members before it.
 */
namespace Peaks_LightColorApplication.Model
{
    /// <summary>
    /// 計測測定条件・データ属性センサタグ
    /// </summary>
    public enum DataAttributrId : uint
    {
        DataAttributeDataName, // データ名
        DataAttributeMeasurementDate, // 測定日時
        DataAttributeMeasuringMachine,// 測定機器名
        DataAttributeSerialNumber,    // シリアルナンバー
        DataAttributeCheckPerformance,// センサ性能確認
        /// <summary>
        /// Here MeasCondManualTime is 5, but LsMeasureCondId and CsMeasureCondId give that same
        /// name the value 36. Casting a value from one of these enums to another therefore does not
        /// keep the name.
        /// </summary>
        MeasCondManualTime,
        MeasCondTargetCh,
        MeasCondUserCh,
        MeasCondPeak,
        MeasCondCCf,
        MeasCondSync,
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
        MaxDataAttibute
    }
}
