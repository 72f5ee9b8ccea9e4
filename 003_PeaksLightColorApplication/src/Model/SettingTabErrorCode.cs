namespace Peaks_LightColorApplication.Model
{
    /// <summary>
    /// Setting画面エラーコード
    /// </summary>
    public enum SettingTabErrorCode : uint
    {
        /// <summary>
        /// 2000:Apply失敗時
        /// </summary>
        Apply = 2000,                    // 2000:Apply失敗時
        /// <summary>
        /// 2001:時間設定
        /// </summary>
        TimeSetting,                     // 2001:時間設定
        /// <summary>
        /// 2002:読込み：測定条件・データ属性リード失敗
        /// </summary>
        FileRead,                        // 2002:読込み：測定条件・データ属性リード失敗
        /// <summary>
        /// 2003:書込み：測定条件・データ属性ライト失敗
        /// </summary>
        FileWrite,                       // 2003:書込み：測定条件・データ属性ライト失敗
        /// <summary>
        /// 2004:測定条件設定：測定機器間通信失敗
        /// </summary>
        Measurement,                     // 2004:測定条件設定：測定機器間通信失敗
        /// <summary>
        /// 2005:Target設定:色空間リード失敗
        /// </summary>
        TargetColorSpace,                // 2005:Target設定:色空間リード失敗
        /// <summary>
        /// 2006:Target設定:色空間変換失敗
        /// </summary>
        TargetConvert,                   // 2006:Target設定:色空間変換失敗
        /// <summary>
        /// 2007:Target設定:Targetファイルリード
        /// </summary>
        TargetFileRead,                  // 2007:Target設定:Targetファイルリード
        /// <summary>
        /// 2008:Target設定:ターゲットファイルライト失敗
        /// </summary>
        TargetFileWrite,                 // 2008:Target設定:ターゲットファイルライト失敗
        /// <summary>
        /// 2009:Target設定:Selected itemsにサンプルが
        /// </summary>
        TargetSampleRead,                // 2009:Target設定:Selected itemsにサンプルが
        /// <summary>
        /// 2010:ユーザー校正1点校正計測失敗
        /// </summary>
        UserCalibMeasurement,            // 2010:ユーザー校正1点校正計測失敗
        /// <summary>
        /// 2011:ユーザー校正値指令失敗
        /// </summary>
        UserCalibValue,                  // 2011:ユーザー校正値指令失敗
        /// <summary>
        /// 2012:ユーザー校正Writeファイル失敗
        /// </summary>
        UserCalibWrite,                  // 2012:ユーザー校正Writeファイル失敗
        /// <summary>
        /// 2013:ユーザー校正Readファイル失敗
        /// </summary>
        UserCalibRead,                   // 2013:ユーザー校正Readファイル失敗
        /// <summary>
        /// 2014:ユーザー校正-PCリモート OFF
        /// </summary>
        RemoteOff,                       // 2014:ユーザー校正-PCリモート OFF
        /// <summary>
        /// 2015:Targe範囲外
        /// </summary>
        OutsideArea,                       // 2015:Targe範囲外
    }
}
