namespace Peaks_LightColorApplication.Model
{
    /// <summary>
    /// 計測条件センサタグ
    /// </summary>
    public enum LsMeasureCondId : uint
    {
        /// <summary>
        /// 500ms ManualTime
        /// </summary>
        MeasCondManualTime = 36, // 計測条件手動測定時間
        /// <summary>
        /// Implicit values continue from 36, so MeasCondCCf is 40, MeasCondCaliblation is 53 and
        /// MaxMeasCond is 54. The first id follows directly after LsColorSpaceId.MaxColorSpace.
        /// </summary>
        MeasCondTargetCh,        // ターゲットチャンネル
        MeasCondUserCh,          // ユーザー校正チャンネル
        MeasCondPeak,            // ピーク・バレー
        MeasCondCCf,             // CCF補正
        MeasCondSync,            // Sync
        MeasCondCloseup,         // Cllose Upレンズ
        MeasCondColorMode,       // カラータイプ
        MeasCondFigures,         // 表示桁数
        MeasCondDisplayType,     // データ表示
        MeasCondAutoButton,      // データ自動保存
        MeasCondMeasButton,      // データ計測保存
        MeasCondUnit,            // 単位
        MeasCondAutoPowerOff,    // 自動了解
        MeasCondBlightness,      // バックライト輝度
        MeasCondFormat,          // 日付フォーマット
        MeasCondLanguage,        // 言語
        MeasCondCaliblation,     // 周期的校正
        MaxMeasCond
    }
}
