/*
 * Keeps a local cache of an instrument's settings and its registered target and user-calibration
 * channel numbers, and moves them to and from the instrument through JigLightColorMISDK calls.
 * Each single-setting setter sends one value and writes it into the cache only when the call
 * returns KmSuccess, so a failed call leaves the cache unchanged. GetSettingData refreshes the
 * cache from one full read, SetSettingData sends the whole cache without changing it, and
 * CopyInfoData copies the same fields from another instance into this one. Channel lists read from
 * the instrument are rebuilt with 0 first, then grown one channel at a time by the Add methods.
 */
using System.Collections.Generic;
using Dradevio;
using Dradevio.CSLS100P;
using Peaks_LightColorApplication.ViewModel;

namespace Peaks_LightColorApplication.Model
{
    /// <summary>
    /// 測定器設定情報（測定器から読み込んだ設定のキャッシュ）
    /// </summary>
    public class MeasureSettingInfo
    {
        #region プライベート変数

        /// <summary>
        /// 登録済みターゲットチャンネル（先頭は0：ターゲットなし）
        /// </summary>
        private List<int> targetChList = new List<int>();

        /// <summary>
        /// 登録済みユーザー校正チャンネル（先頭は0：ユーザー校正なし）
        /// </summary>
        private List<int> calibrationChList = new List<int>();

        #endregion プライベート変数

        #region プロパティ

        /// <summary>
        /// 色空間
        /// </summary>
        public ColorMode ColorMode { get; set; }

        /// <summary>
        /// 表示モード
        /// </summary>
        public DispType DisplayType { get; set; }

        /// <summary>
        /// 輝度単位
        /// </summary>
        public LuminanceUnit Unit { get; set; }

        /// <summary>
        /// 測定時間（オート・マニュアル）
        /// </summary>
        public MeasTimeMode AutoManual { get; set; }

        /// <summary>
        /// マニュアル測定時間[秒]
        /// </summary>
        public double ManualTime { get; set; }

        /// <summary>
        /// ピーク・バレー
        /// </summary>
        public PeakValley PeakValley { get; set; }

        /// <summary>
        /// ターゲットチャンネル
        /// </summary>
        public int TargetValueCh { get; set; }

        /// <summary>
        /// ユーザー校正チャンネル
        /// </summary>
        public int UserProofreadingCh { get; set; }

        /// <summary>
        /// CCF ON/OFF
        /// </summary>
        public CCFMode CcfOnOff { get; set; }

        /// <summary>
        /// CCF値
        /// </summary>
        public double CcfSetting { get; set; }

        /// <summary>
        /// 同期測定
        /// </summary>
        public SyncMode SyncMode { get; set; }

        /// <summary>
        /// 同期周波数[Hz]
        /// </summary>
        public double Frequency { get; set; }

        /// <summary>
        /// クローズアップレンズ
        /// </summary>
        public CloseUpLensType CloseUpLens { get; set; }

        /// <summary>
        /// 測定データ保存
        /// </summary>
        public DataSaveMode DataAcquisition { get; set; }

        /// <summary>
        /// 測定ボタン（トグル）
        /// </summary>
        public ToggleStatus ToggleOnOff { get; set; }

        /// <summary>
        /// 自動電源オフ
        /// </summary>
        public AutoPowerOff AutoPowerOff { get; set; }

        /// <summary>
        /// 液晶の明るさ
        /// </summary>
        public BackLightLevel LcdBrightness { get; set; }

        /// <summary>
        /// 日付表示形式
        /// </summary>
        public DateFormat DateFormat { get; set; }

        /// <summary>
        /// 表示言語
        /// </summary>
        public DisplayLanguage Language { get; set; }

        /// <summary>
        /// 定期校正通知
        /// </summary>
        public PeriodicCalibNotify PeriodicalCaribration { get; set; }

        /// <summary>
        /// 色度の表示桁数
        /// </summary>
        public int NumberOfFigures { get; set; }

        /// <summary>
        /// 製品名
        /// </summary>
        public string ProductName { get; set; }

        /// <summary>
        /// 色空間の表示有無（xy, u'v', Tcp duv, XYZ, λd Pe の順）
        /// </summary>
        public List<ColorModeDisplay> DisplayColorPresence { get; set; } = new List<ColorModeDisplay>();

        /// <summary>
        /// 輝度単位メニューの有効・無効
        /// </summary>
        public LuminanceUnitMenuEnable LuminanceUnitMenuEnable { get; set; }

        #endregion プロパティ

        #region メソッド

        /// <summary>
        /// 設定一式を測定器へ送信する
        /// </summary>
        /// <param name="api">SDK</param>
        /// <returns>エラーコード</returns>
        public int SetSettingData(JigLightColorMISDK api)
        {
            // Cached names differ from the SDK side here, for example UserProofreadingCh becomes
            // ColorValueCalibrationCh and NumberOfFigures becomes digit. The int digit count is
            // narrowed to short in the default unchecked context, so 70000 would arrive as 4464.
            // ProductName and LuminanceUnitMenuEnable are not part of what is sent.
            InstrumentAllSettings settings = new InstrumentAllSettings()
            {
                MeasTimeMode = this.AutoManual,
                ManualMeasurementTime = this.ManualTime,
                TargetCh = this.TargetValueCh,
                ColorValueCalibrationCh = this.UserProofreadingCh,
                PeakValley = this.PeakValley,
                CcfMode = this.CcfOnOff,
                CCF = this.CcfSetting,
                SyncMode = this.SyncMode,
                Frequency = this.Frequency,
                CloseUpLensType = this.CloseUpLens,
                ColorModeOnOffList = this.DisplayColorPresence,
                DispType = this.DisplayType,
                ColorMode = this.ColorMode,
                digit = (short)this.NumberOfFigures,
                DataSaveMode = this.DataAcquisition,
                ToggleMode = this.ToggleOnOff,
                LuminanceUnit = this.Unit,
                AutoPowerOff = this.AutoPowerOff,
                BackLightLevel = this.LcdBrightness,
                DateFormat = this.DateFormat,
                DisplayLanguage = this.Language,
                PeriodicCalibNotify = this.PeriodicalCaribration
            };

            // Only the error code is handed back, not the full ReturnMessage, and the cache is
            // left as it is whatever the outcome.
            return api.SetInstrumentAllSettings(settings).errorCode;
        }

        /// <summary>
        /// 設定一式を測定器から読み込む
        /// </summary>
        /// <param name="api">SDK</param>
        /// <returns>SDKの戻り値</returns>
        public ReturnMessage GetSettingData(JigLightColorMISDK api)
        {
            InstrumentAllSettings settings;
            // settings is only read after a KmSuccess result. On failure every cached value stays,
            // and the whole ReturnMessage goes back to the caller.
            ReturnMessage ret = api.GetInstrumentAllSettings(out settings);

            // 測定器が返した項目だけを反映する
            if (ret.errorCode == ErrorDefine.KmSuccess)
            {
                // Every field read here is nullable. A null means that item was not reported, so
                // ?? keeps the cached value: if MeasTimeMode is null and AutoManual is Manual, it
                // stays Manual.
                this.AutoManual = settings.MeasTimeMode ?? this.AutoManual;
                this.ManualTime = settings.ManualMeasurementTime ?? this.ManualTime;
                this.TargetValueCh = settings.TargetCh ?? this.TargetValueCh;
                this.UserProofreadingCh = settings.ColorValueCalibrationCh ?? this.UserProofreadingCh;
                this.PeakValley = settings.PeakValley ?? this.PeakValley;
                this.CcfOnOff = settings.CcfMode ?? this.CcfOnOff;
                this.CcfSetting = settings.CCF ?? this.CcfSetting;
                this.SyncMode = settings.SyncMode ?? this.SyncMode;
                this.Frequency = settings.Frequency ?? this.Frequency;
                this.CloseUpLens = settings.CloseUpLensType ?? this.CloseUpLens;
                // The list object from the read replaces the cached reference; its items are not
                // copied.
                this.DisplayColorPresence = settings.ColorModeOnOffList ?? this.DisplayColorPresence;
                this.DisplayType = settings.DispType ?? this.DisplayType;
                this.ColorMode = settings.ColorMode ?? this.ColorMode;
                this.NumberOfFigures = settings.digit ?? this.NumberOfFigures;
                this.DataAcquisition = settings.DataSaveMode ?? this.DataAcquisition;
                this.ToggleOnOff = settings.ToggleMode ?? this.ToggleOnOff;
                this.Unit = settings.LuminanceUnit ?? this.Unit;
                this.AutoPowerOff = settings.AutoPowerOff ?? this.AutoPowerOff;
                this.LcdBrightness = settings.BackLightLevel ?? this.LcdBrightness;
                this.DateFormat = settings.DateFormat ?? this.DateFormat;
                this.Language = settings.DisplayLanguage ?? this.Language;
                this.PeriodicalCaribration = settings.PeriodicCalibNotify ?? this.PeriodicalCaribration;
                // This is the only place LuminanceUnitMenuEnable is filled, because SetSettingData
                // does not send it and CopyInfoData does not copy it.
                this.LuminanceUnitMenuEnable = settings.LuminanceUnitMenuEnable ?? this.LuminanceUnitMenuEnable;
            }

            return ret;
        }

        /// <summary>
        /// 測定器へ送信した設定一式をコピーする
        /// </summary>
        /// <param name="info">送信した設定</param>
        public void CopyInfoData(MeasureSettingInfo info)
        {
            // SetSettingDataで送信する項目だけをコピーする（製品名などは保持）
            this.AutoManual = info.AutoManual;
            this.ManualTime = info.ManualTime;
            this.TargetValueCh = info.TargetValueCh;
            this.UserProofreadingCh = info.UserProofreadingCh;
            this.PeakValley = info.PeakValley;
            this.CcfOnOff = info.CcfOnOff;
            this.CcfSetting = info.CcfSetting;
            this.SyncMode = info.SyncMode;
            this.Frequency = info.Frequency;
            this.CloseUpLens = info.CloseUpLens;
            // Assigned by reference, so both instances then hold the same list object and a change
            // to its items through one is seen by the other.
            this.DisplayColorPresence = info.DisplayColorPresence;
            this.DisplayType = info.DisplayType;
            this.ColorMode = info.ColorMode;
            this.NumberOfFigures = info.NumberOfFigures;
            this.DataAcquisition = info.DataAcquisition;
            this.ToggleOnOff = info.ToggleOnOff;
            this.Unit = info.Unit;
            this.AutoPowerOff = info.AutoPowerOff;
            this.LcdBrightness = info.LcdBrightness;
            this.DateFormat = info.DateFormat;
            this.Language = info.Language;
            this.PeriodicalCaribration = info.PeriodicalCaribration;
        }

        /// <summary>
        /// ピーク・バレーを設定する
        /// </summary>
        /// <param name="api">SDK</param>
        /// <param name="peakValley">ピーク・バレー</param>
        /// <returns>SDKの戻り値</returns>
        public ReturnMessage SetPeakValley(JigLightColorMISDK api, PeakValley peakValley)
        {
            ReturnMessage ret = api.SetPeakValley(peakValley);
            if (ret.errorCode == ErrorDefine.KmSuccess)
            {
                // Cached only after success, so the cache keeps matching the instrument when the
                // call fails.
                this.PeakValley = peakValley;
            }

            return ret;
        }

        /// <summary>
        /// 測定時間（オート・マニュアル）を設定する
        /// </summary>
        /// <param name="api">SDK</param>
        /// <param name="mode">オート・マニュアル</param>
        /// <param name="time">マニュアル測定時間[秒]</param>
        /// <returns>SDKの戻り値</returns>
        public ReturnMessage SetAutoManualMode(JigLightColorMISDK api, MeasTimeMode mode, double time)
        {
            // Mode and manual time travel together in one MeasurementTime. On success both cached
            // fields are updated, so the cached pair matches what was sent.
            MeasurementTime measurementTime = new MeasurementTime() { MeasTimeMode = mode, ManualMeasurementTime = time };
            ReturnMessage ret = api.SetMeasurementTime(measurementTime);
            if (ret.errorCode == ErrorDefine.KmSuccess)
            {
                this.AutoManual = mode;
                this.ManualTime = time;
            }

            return ret;
        }

        /// <summary>
        /// ターゲットチャンネルを設定する
        /// </summary>
        /// <param name="api">SDK</param>
        /// <param name="ch">チャンネル</param>
        /// <returns>SDKの戻り値</returns>
        public ReturnMessage SetTargetChannel(JigLightColorMISDK api, int ch)
        {
            ReturnMessage ret = api.SetCurrentTargetCh(ch);
            if (ret.errorCode == ErrorDefine.KmSuccess)
            {
                // Only the current channel is cached here. targetChList is not touched, and
                // registering a new channel goes through AddTargetChList.
                this.TargetValueCh = ch;
            }

            return ret;
        }

        /// <summary>
        /// ユーザー校正チャンネルを設定する
        /// </summary>
        /// <param name="api">SDK</param>
        /// <param name="ch">チャンネル</param>
        /// <returns>SDKの戻り値</returns>
        public ReturnMessage SetUserCalibrationChannel(JigLightColorMISDK api, int ch)
        {
            ReturnMessage ret = api.SetCalibrationCh(ch);
            if (ret.errorCode == ErrorDefine.KmSuccess)
            {
                // Same pattern as the target channel: the cache changes only on success, and
                // calibrationChList is left alone.
                this.UserProofreadingCh = ch;
            }

            return ret;
        }

        /// <summary>
        /// 測定器の日時を現在日時に合わせる
        /// </summary>
        /// <param name="api">SDK</param>
        /// <returns>SDKの戻り値</returns>
        public ReturnMessage SetNowDateTime(JigLightColorMISDK api)
        {
            // Sends the PC's local time from DateTime.Now, not UTC. Nothing in the cache records
            // the instrument's clock.
            return api.SetDateTime(System.DateTime.Now);
        }

        /// <summary>
        /// 登録済みユーザー校正チャンネルの一覧を読み込む
        /// </summary>
        /// <param name="api">SDK</param>
        /// <returns>SDKの戻り値</returns>
        public ReturnMessage GetUserCaliblationCHList(JigLightColorMISDK api)
        {
            List<int> availability;
            ReturnMessage ret = api.GetAvailableColorValueCalibCh(out availability);
            if (ret.errorCode == ErrorDefine.KmSuccess)
            {
                // The whole list is replaced on success. On failure the previous list is kept.
                this.calibrationChList = this.ToChannelList(availability);
            }

            return ret;
        }

        /// <summary>
        /// 登録済みターゲットチャンネルの一覧と各チャンネルのターゲット値を読み込む
        /// </summary>
        /// <param name="api">SDK</param>
        /// <param name="targetValue">ターゲット値の格納先</param>
        /// <returns>SDKの戻り値</returns>
        public ReturnMessage GetStandardValueDataList(JigLightColorMISDK api, StandardValueArray targetValue)
        {
            List<int> availability;
            ReturnMessage ret = api.GetAvailableTargetCh(out availability);
            if (ret.errorCode == ErrorDefine.KmSuccess)
            {
                // The list is replaced before the per-channel reads, so it already holds the new
                // channels even if a later read fails.
                this.targetChList = this.ToChannelList(availability);
                foreach (int ch in this.targetChList)
                {
                    // Entry 0 is the "no target" slot and has no target values to read.
                    if (0 < ch)
                    {
                        ret = this.GetTargetData(api, ch, targetValue);
                        if (ret.errorCode != ErrorDefine.KmSuccess)
                        {
                            // Reading stops at the first failed channel and ret carries that
                            // failure out. If all reads succeed, ret is the last channel's result.
                            // If only 0 is listed, ret is the result of the availability call.
                            break;
                        }
                    }
                }
            }

            return ret;
        }

        /// <summary>
        /// 1チャンネルのターゲット値を読み込む
        /// </summary>
        /// <param name="api">SDK</param>
        /// <param name="ch">チャンネル</param>
        /// <param name="targetValue">ターゲット値の格納先</param>
        /// <returns>SDKの戻り値</returns>
        public ReturnMessage GetTargetData(JigLightColorMISDK api, int ch, StandardValueArray targetValue)
        {
            ColorMode colorMode;
            // A new SendTargetCmd is built on each call with the main window instance. The colour
            // mode it reports is discarded and only the ReturnMessage is passed on.
            SendTargetCmd cmd = new SendTargetCmd(api, MainWindow.MainInstance);
            return cmd.GetTargetData(ch, targetValue, out colorMode);
        }

        /// <summary>
        /// 1チャンネルのユーザー校正データを読み込む
        /// </summary>
        /// <param name="api">SDK</param>
        /// <param name="ch">チャンネル</param>
        /// <param name="calibData">ユーザー校正データの格納先</param>
        /// <returns>SDKの戻り値</returns>
        public ReturnMessage GetUserCaliblationDataList(JigLightColorMISDK api, int ch, CalibrationArray calibData)
        {
            List<MeasurementData> measurementDataList;
            List<MeasurementData> correctDataList;
            UserCalibData userCalibData;
            // Measured data, corrected data and the calibration record come back together from one
            // call for the given channel.
            ReturnMessage ret = api.GetCalibData(ch, out measurementDataList, out correctDataList, out userCalibData);
            if (ret.errorCode == ErrorDefine.KmSuccess)
            {
                // calibData is indexed by the channel number itself, not by its position in
                // calibrationChList.
                calibData[ch].MeasurementDataList = measurementDataList;
                calibData[ch].CorrectDataList = correctDataList;
                calibData[ch].CalibData = userCalibData;
                // The channel's colour mode is taken from the first measured entry.
                calibData[ch].ColorMode = measurementDataList[0].ColorModeId;
            }

            return ret;
        }

        /// <summary>
        /// 登録済みターゲットチャンネルの一覧を取得する
        /// </summary>
        /// <returns>チャンネル一覧</returns>
        public List<int> GetTargetColorValueList()
        {
            // Returns the field itself, not a copy. Caller edits change the cache, and a later
            // GetStandardValueDataList swaps in a new list that earlier callers do not see.
            return this.targetChList;
        }

        /// <summary>
        /// 登録済みユーザー校正チャンネルの一覧を取得する
        /// </summary>
        /// <returns>チャンネル一覧</returns>
        public List<int> GetCaliblationValueList()
        {
            // Same sharing as the target list. GetUserCaliblationCHList later replaces this list
            // rather than editing it.
            return this.calibrationChList;
        }

        /// <summary>
        /// ターゲットを登録したチャンネルを一覧に加える
        /// </summary>
        /// <param name="ch">チャンネル</param>
        public void AddTargetChList(int ch)
        {
            // Adding a channel that is already listed does nothing.
            this.AddChannel(this.targetChList, ch);
        }

        /// <summary>
        /// ユーザー校正を登録したチャンネルを一覧に加える
        /// </summary>
        /// <param name="ch">チャンネル</param>
        public void AddUserCalibrationChList(int ch)
        {
            // Adding a channel that is already listed does nothing.
            this.AddChannel(this.calibrationChList, ch);
        }

        /// <summary>
        /// 色空間の表示有無を設定する
        /// </summary>
        /// <param name="presence">表示有無（xy, u'v', Tcp duv, XYZ, λd Pe の順）</param>
        public void SetColorModePresence(List<ColorModeDisplay> presence)
        {
            // The caller's list is stored by reference, so later edits to it by the caller show up
            // in the cache and in what SetSettingData sends.
            this.DisplayColorPresence = presence;
        }

        #endregion メソッド

        #region プライベートメソッド

        /// <summary>
        /// 測定器のチャンネル有無（1チャンネル目から順）を、0と登録済みチャンネル番号の一覧にする
        /// </summary>
        /// <param name="availability">チャンネル有無</param>
        /// <returns>チャンネル一覧</returns>
        private List<int> ToChannelList(List<int> availability)
        {
            // Seeding with 0 puts the "none" choice ahead of every registered channel.
            List<int> list = new List<int>() { 0 };
            for (int i = 0; i < availability.Count; i++)
            {
                if (availability[i] != 0)
                {
                    // Position i stands for channel i+1, and any non-zero entry counts as
                    // registered. For example [1,0,5] gives [0,1,3], and an empty list gives [0].
                    list.Add(i + 1);
                }
            }

            return list;
        }

        /// <summary>
        /// まだ無いチャンネルを番号順に加える
        /// </summary>
        /// <param name="list">チャンネル一覧</param>
        /// <param name="ch">チャンネル</param>
        private void AddChannel(List<int> list, int ch)
        {
            if (!list.Contains(ch))
            {
                list.Add(ch);
                // Sorting after each insert keeps the list ascending. For example, adding 2 to
                // [0,3] gives [0,2,3], and adding 3 again leaves it unchanged.
                list.Sort();
            }
        }

        #endregion プライベートメソッド
    }
}
