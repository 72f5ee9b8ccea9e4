using System;
using System.Xml.Serialization;

namespace Peaks_LightColorApplication.Model
{
    /// <summary>
    /// メニューファイルモデル
    /// </summary>
    [XmlRoot("Menuitems")]
    public class Menuitems
    {
        /// <summary>機器名(指示の応答を処理するために必要)</summary>
        [XmlElement("InstrumentTag")]
        public string InstrumentTag { get; set; }

        /// <summary>シリアルNo(指示の応答を処理するために必要)</summary>
        [XmlElement("SerialNo")]
        public string SerialNo { get; set; }

        /// <summary>測定</summary>
        [XmlElement("Measure")]
        public string Measure { get; set; }

        /// <summary>Sample</summary>
        [XmlElement("Sample")]
        public string Sample { get; set; }

        /// <summary>Peak/Valley</summary>
        [XmlElement("PeakValley")]
        public string PeakValley { get; set; }

        /// <summary>測定時間</summary>
        [XmlElement("Meastime")]
        public string Meastime { get; set; }

        /// <summary>Target</summary>
        [XmlElement("Target")]
        public string Target { get; set; }

        /// <summary>校正CH</summary>
        [XmlElement("CalibCH")]
        public string CalibCH { get; set; }

        /// <summary>MeasList</summary>
        [XmlElement("MeasList")]
        public string MeasList { get; set; }

        /// <summary>クリア</summary>
        [XmlElement("Clear")]
        public string Clear { get; set; }

        /// <summary>データ読込</summary>
        [XmlElement("Dataread")]
        public string Dataread { get; set; }

        /// <summary>CSV保存</summary>
        [XmlElement("CsvSave")]
        public string CsvSave { get; set; }

        /// <summary>設定</summary>
        [XmlElement("Setting")]
        public string Setting { get; set; }

        /// <summary>測定</summary>
        [XmlElement("Measurement")]
        public string Measurement { get; set; }

        /// <summary>トレンドグラフ</summary>
        [XmlElement("TrendGraph")]
        public string TrendGraph { get; set; }

        /// <summary>インターバル測定の回数</summary>
        [XmlElement("IntervalTimes")]
        public string IntervalTimes { get; set; }

        /// <summary>インターバル測定の間隔時間</summary>
        [XmlElement("IntervalSec")]
        public string IntervalSec { get; set; }

        /// <summary>停止(インターバル測定)</summary>
        [XmlElement("Stop")]
        public string Stop { get; set; }

        /// <summary>キャンセル(インターバル測定)</summary>
        [XmlElement("Cancel")]
        public string Cancel { get; set; }

        /// <summary>測定ボタンにある文字列</summary>
        [XmlElement("MeasBtn")]
        public string MeasBtn { get; set; }

        /// <summary>絶対値</summary>
        [XmlElement("Absolute")]
        public string Absolute { get; set; }

        /// <summary>差分</summary>
        [XmlElement("Difference")]
        public string Difference { get; set; }

        /// <summary>倍率</summary>
        [XmlElement("Ratio")]
        public string Ratio { get; set; }

        /// <summary>1回測定</summary>
        [XmlElement("Oneshot")]
        public string Oneshot { get; set; }

        /// <summary>連続</summary>
        [XmlElement("Continious")]
        public string Continious { get; set; }

        /// <summary>インターバル</summary>
        [XmlElement("Interval")]
        public string Interval { get; set; }

        /// <summary>データ番号</summary>
        [XmlElement("DataNo")]
        public string DataNo { get; set; }

        /// <summary>Target（トレンドグラフでの部分）</summary>
        [XmlElement("TargetforGraph")]
        public string TargetforGraph { get; set; }

        /// <summary>基本設定</summary>
        [XmlElement("BasicSetting")]
        public string BasicSetting { get; set; }

        /// <summary>測定時間</summary>
        [XmlElement("MeasurementTime")]
        public string MeasurementTime { get; set; }

        /// <summary>秒</summary>
        [XmlElement("Sec")]
        public string Sec { get; set; }

        /// <summary>ユーザー校正CH</summary>
        [XmlElement("UsercalibrationCH")]
        public string UsercalibrationCH { get; set; }

        /// <summary>ファイルから読込</summary>
        [XmlElement("ReadfromFile")]
        public string ReadfromFile { get; set; }

        /// <summary>ﾌｧｲﾙに書き込み</summary>
        [XmlElement("WritetoFile")]
        public string WritetoFile { get; set; }

        /// <summary>べき乗近似を適用する</summary>
        [XmlElement("Apply")]
        public string Apply { get; set; }

        /// <summary>測定条件</summary>
        [XmlElement("MeasumentCondition")]
        public string MeasumentCondition { get; set; }

        /// <summary>測定モード</summary>
        [XmlElement("MeasurementMode")]
        public string MeasurementMode { get; set; }

        /// <summary>付属クローズアップレンズ</summary>
        [XmlElement("CloseupLens")]
        public string CloseupLens { get; set; }

        /// <summary>付属コンバータレンズ</summary>
        [XmlElement("ConvertorLens")]
        public string ConvertorLens { get; set; }

        /// <summary>表示色空間</summary>
        [XmlElement("ColorMode")]
        public string ColorMode { get; set; }

        ///<summary>選択表示色</summary>
        [XmlElement("SelectColorMode")]
        public string SelectColorMode { get; set; }

        ///<summary>図</summary>
        [XmlElement("Figure")]
        public string Figure { get; set; }

        /// <summary>表示機能</summary>
        [XmlElement("DisplayType")]
        public string DisplayType { get; set; }

        /// <summary>データ取り込み</summary>
        [XmlElement("DataAcquisition")]
        public string DataAcquisition { get; set; }

        /// <summary>測定ボタン</summary>
        [XmlElement("MeasurementButton")]
        public string MeasurementButton { get; set; }

        /// <summary>輝度単位</summary>
        [XmlElement("LuminanceUnit")]
        public string LuminanceUnit { get; set; }

        ///<summary>自動OFF</summary>
        [XmlElement("AutoPoweroff")]
        public string AutoPoweroff { get; set; }

        /// <summary>輝度</summary>
        [XmlElement("Brightness")]
        public string Brightness { get; set; }

        /// <summary>日付形式</summary>
        [XmlElement("DateFormat")]
        public string DateFormat { get; set; }

        /// <summary>日付と時刻</summary>
        [XmlElement("DateandTime")]
        public string DateandTime { get; set; }

        /// <summary>言語</summary>
        [XmlElement("Language")]
        public string Language { get; set; }

        ///<summary>定期校正</summary>
        [XmlElement("PeriodicalCalibration")]
        public string PeriodicalCalibration { get; set; }

        /// <summary>バックライト制御</summary>
        [XmlElement("BacklightControl")]
        public string BacklightControl { get; set; }

        /// <summary>色空間</summary>
        [XmlElement("ColorSpace")]
        public string ColorSpace { get; set; }

        /// <summary>測定条件表示エリア</summary>
        [XmlElement("MeasCond")]
        public string MeasCond { get; set; }

        /// <summary>データ属性</summary>
        [XmlElement("DataAttribute")]
        public string DataAttribute { get; set; }

        /// <summary>選択中のデータ:</summary>
        [XmlElement("SelectedItems")]
        public string SelectedItems { get; set; }

        /// <summary>自動ネーミング</summary>
        [XmlElement("AutoNaming")]
        public string AutoNaming { get; set; }

        /// <summary>形式</summary>
        [XmlElement("Format")]
        public string Format { get; set; }

        /// <summary>言語設定</summary>
        [XmlElement("LanguageSetting")]
        public string LanguageSetting { get; set; }

        /// <summary>Top</summary>
        [XmlElement("Top")]
        public string Top { get; set; }

        /// <summary>UP</summary>
        [XmlElement("Up")]
        public string Up { get; set; }

        /// <summary>Down</summary>
        [XmlElement("Down")]
        public string Down { get; set; }

        /// <summary>Bottom</summary>
        [XmlElement("Bottom")]
        public string Bottom { get; set; }

        /// <summary>オプション設定</summary>
        [XmlElement("Option")]
        public string Option { get; set; }

        #region MainView

        /// <summary>機器設定</summary>
        [XmlElement("InstrumentSetting")]
        public string InstrumentSetting { get; set; }

        /// <summary>表示条件</summary>
        [XmlElement("DisplayCondition")]
        public string DisplayCondition { get; set; }

        /// <summary>ターゲット設定</summary>
        [XmlElement("TargetSetting")]
        public string TargetSetting { get; set; }

        /// <summary>ユーザ校正</summary>
        [XmlElement("UserCalibration")]
        public string UserCalibration{ get; set; }

        /// <summary>機器情報</summary>
        [XmlElement("Information")]
        public string Information{get;set;}
        #endregion

        #region TargetSetting

        /// <summary>機器から読込</summary>
        [XmlElement("ReadfromInstrument")]
        public string ReadfromInstrument { get; set; }

        /// <summary>入力されたデータ</summary>
        [XmlElement("EnteredData")]
        public string EnteredData { get; set; }

        /// <summary>設定</summary>
        [XmlElement("Set")]
        public string Set { get; set; }
        #endregion

        #region UserCalibration
        /// <summary>較正の種類</summary>
        [XmlElement("TypeofCalibration")]
        public string TypeofCalibration { get; set; }

        /// <summary>校正</summary>
        [XmlElement("Calibrate")]
        public string Calibrate { get; set; }

        /// <summary>1点校正</summary>
        [XmlElement("SinglePoint")]
        public string SinglePoint { get; set; }

        /// <summary>補正前:</summary>
        [XmlElement("ValueBeforeCorrection")]
        public string ValueBeforeCorrection { get; set; }

        /// <summary>補正後:</summary>
        [XmlElement("ValueAfterCorrection")]
        public string ValueAfterCorrection { get; set; }

        /// <summary>白色：</summary>
        [XmlElement("White")]
        public string White { get; set; }

        /// <summary>赤色：</summary>
        [XmlElement("Red")]
        public string Red { get; set; }

        /// <summary>緑色：</summary>
        [XmlElement("Green")]
        public string Green { get; set; }

        /// <summary>青色：</summary>
        [XmlElement("Blue")]
        public string Blue { get; set; }
        #endregion

        /// <summary>アプリケーションについて</summary>
        [XmlElement("AboutApplication")]
        public string AboutApplication { get; set; }

        /// <summary>データ番号</summary>
        [XmlElement("DataNumber")]
        public string DataNumber { get; set; }

        /// <summary>終了
        /// 終了確認のメッセージボックス
        /// </summary>
        [XmlElement("EscapeMes")]
        public string EscapeMes { get; set; }

        /// <summary>戻る（機器情報画面）</summary>
        [XmlElement("Return")]
        public string Return { get; set; }

        /// <summary>目盛り（トレンドグラフコンテキストメニュー）</summary>
        [XmlElement("Scale")]
        public string Scale { get; set; }

        /// <summary>自動（トレンドグラフコンテキストメニュー）</summary>
        [XmlElement("Auto")]
        public string Auto { get; set; }

        /// <summary>最小値（トレンドグラフコンテキストメニュー）</summary>
        [XmlElement("Minimum")]
        public string Minimum { get; set; }

        /// <summary>最大値（トレンドグラフコンテキストメニュー）</summary>
        [XmlElement("Maximum")]
        public string Maximum { get; set; }

        /// <summary>メジャー目盛り間隔（トレンドグラフコンテキストメニュー）</summary>
        [XmlElement("MajorUnit")]
        public string MajorUnit { get; set; }

        /// <summary>マイナー目盛り数（トレンドグラフコンテキストメニュー）</summary>
        [XmlElement("MinorUnitCount")]
        public string MinorUnitCount { get; set; }

        /// <summary>小数　桁数（トレンドグラフコンテキストメニュー）</summary>
        [XmlElement("NumberofDecimal")]
        public string NumberofDecimal { get; set; }

        /// <summary>コピー（トレンドグラフコンテキストメニュー）</summary>
        [XmlElement("Copy")]
        public string Copy { get; set; }

        /// <summary>項目（DataGridコンテキストメニュー）</summary>
        [XmlElement("Item")]
        public string Item { get; set; }

        /// <summary>属性（DataGridコンテキストメニュー）</summary>
        [XmlElement("Property")]
        public string Property { get; set; }

        /// <summary>削除（DataGridコンテキストメニュー）</summary>
        [XmlElement("Delete")]
        public string Delete { get; set; }

        /// <summary>時刻（DataGridラベル）</summary>
        [XmlElement("DateTime")]
        public string DateTime { get; set; }

        /// <summary>データ名（DataGridラベル）</summary>
        [XmlElement("DataName")]
        public string DataName { get; set; }

        /// <summary>測定日（DataGridラベル）</summary>
        [XmlElement("MeasurementDate")]
        public string MeasurementDate { get; set; }

        /// <summary>機器名（DataGridラベル）</summary>
        [XmlElement("InstrumentName")]
        public string InstrumentName { get; set; }

        /// <summary>機番（DataGridラベル）</summary>
        [XmlElement("SerialNumber")]
        public string SerialNumber { get; set; }

        /// <summary>チェック（DataGridラベル）</summary>
        [XmlElement("DataCheck")]
        public string DataCheck { get; set; }

        /// <summary>ご注意ください。校正に進む: 推奨[日付]</summary>
        [XmlElement("PeriodicalCalib1")]
        public string PeriodicalCalib1 { get; set; }
    
        /// <summary>ご注意ください。校正しなかった場合の影響</summary>
        [XmlElement("PeriodicalCalib2")]
        public string PeriodicalCalib2 { get; set; }

        /// <summary>注意が必要です。校正に進む:　必須[日付]</summary>
        [XmlElement("PeriodicalCalib31")]
        public string PeriodicalCalib31 { get; set; }

        /// <summary>ご注意ください。校正しなかった場合の影響</summary>
        [XmlElement("PeriodicalCalib32")]
        public string PeriodicalCalib32 { get; set; }

        /// <summary>定期校正要求の解除を行います。よろしいですか？</summary>
        [XmlElement("DisConnectMes1")]
        public string DisConnectMes1 { get; set; }

        /// <summary>定期校正要求を無視して解除しますか？</summary>
        [XmlElement("DisConnectMes2")]
        public string DisConnectMes2{ get; set; }

        /// <summary>
        /// 各項目の文字データセット用
        /// </summary>
        public Menuitems()
        {
            
        }
    }
}
