using Dradevio;

namespace Peaks_LightColorApplication.Model
{
    /// <summary>
    /// 測定データ（1回の測定の測定値・日時・測定条件・表示値）
    /// </summary>
    public class MeasData
    {
        /// <summary>
        /// データ名
        /// </summary>
        public string DataName { get; set; }

        /// <summary>
        /// 測定器名
        /// </summary>
        public string InstrumentName { get; set; }

        /// <summary>
        /// シリアル番号
        /// </summary>
        public string SerialNumber { get; set; }

        /// <summary>
        /// データチェック（状態の文字列）
        /// </summary>
        public string DataCheck { get; set; }

        /// <summary>
        /// 測定日時
        /// </summary>
        public MeasTime MeasTime { get; set; } = new MeasTime();

        /// <summary>
        /// 日付表示形式
        /// </summary>
        public DateFormat DateFormat { get; set; }

        /// <summary>
        /// 測定値（全色空間）
        /// </summary>
        public MeasureValue MeasValue { get; set; } = new MeasureValue();

        /// <summary>
        /// 測定条件
        /// </summary>
        public MeasInfo MeasInfo { get; set; } = new MeasInfo();

        /// <summary>
        /// ターゲットチャンネル
        /// </summary>
        public int TargetDataCh { get; set; }

        /// <summary>
        /// ユーザー校正チャンネル
        /// </summary>
        public int CalibDataCh { get; set; }

        /// <summary>
        /// 表示値
        /// </summary>
        public DispData DispData { get; set; } = new DispData();

        /// <summary>
        /// 測定データ保存
        /// </summary>
        public DataSaveMode DataAcquisition { get; set; }

        /// <summary>
        /// 測定ボタン（トグル）
        /// </summary>
        public ToggleStatus ToggleOnOff { get; set; }

        /// <summary>
        /// 輝度単位
        /// </summary>
        public LuminanceUnit Unit { get; set; }

        /// <summary>
        /// 自動電源オフ
        /// </summary>
        public AutoPowerOff AutoPowerOff { get; set; }

        /// <summary>
        /// 液晶の明るさ
        /// </summary>
        public BackLightLevel LcdBrightness { get; set; }

        /// <summary>
        /// 表示言語
        /// </summary>
        public DisplayLanguage Language { get; set; }

        /// <summary>
        /// 定期校正通知
        /// </summary>
        public PeriodicCalibNotify PeriodicalCaribration { get; set; }
    }
}
