/*
 * Turns one measurement record into a row of display strings, appends it to the inherited DataList
 * and then increments SampleCount. AddData picks one of two row shapes, depending on whether
 * MainWindow.MainInstance reports an LS-type product. The LS shape fills luminance plus instrument
 * setting columns, and the other shape also fills the colour value columns. Numeric and text
 * values go through DisplayItems.ConvertDisplayValueString, while enum settings appear as their
 * enum member names. GetDateTime supplies the timestamp text in the date order stored with the
 * record.
 */
using System;
using Selretec.Translation;
using Dradevio;
using Peaks_LightColorApplication.Model;

namespace Peaks_LightColorApplication.ViewModel
{
    /// <summary>
    /// 結果テーブル（現在表示しているページのみ更新される）
    /// </summary>
    internal class MeasuredData : BaseData<DataListItem>
    {
        /// <summary>
        /// 結果テーブルに測定結果追加
        /// </summary>
        /// <param name="datalist">測定データ</param>
        /// <param name="dataitems">表示／非表示コントロール用のデータ</param>
        public void AddData(MeasData datalist, DisplayItems dataitems)
        {
            // Translated close-up lens labels, rebuilt on every call. The Closeup enum value is
            // cast and used directly as the index, so it must convert to 0 through 4, or building
            // either row throws IndexOutOfRangeException.
            string[] strcloseuplens = {
                TranslationManager.Instance.Translate("None").ToString(),
                TranslationManager.Instance.Translate("NO153").ToString(),
                TranslationManager.Instance.Translate("NO135").ToString(),
                TranslationManager.Instance.Translate("NO122").ToString(),
                TranslationManager.Instance.Translate("NO110").ToString() };
            // The luminance group, read below so that LS-type products can copy lv into the Lv/x/y
            // group.
            Lv lv = datalist.MeasValue.LvValue;
            Lvxy lvxyvalue = datalist.MeasValue.LvxyValue;
            Lvudvd lvudvd = datalist.MeasValue.LvudvdValue;
            LvTcpDuv lvtcpduv = datalist.MeasValue.LvTcpduv;
            XYZ xyz = datalist.MeasValue.XyzValue;
            LvDwPe lvdwpe = datalist.MeasValue.LvDwPeValue;
            DisplayItems chgItems = dataitems;
            chgItems.ChromaticityFigger = dataitems.ChromaticityFigger;
            
            // Every value in this method is formatted in absolute style, and no other style is
            // chosen anywhere here.
            DisplayStyle displayStyle = DisplayStyle.Absolute;
            // Only for an LS-type product, the record's luminance is written into the Lv/x/y
            // group. If the record has no such group, a local one is created with the instrument's
            // current unit and zero values, so the assignment below always has a target.
            if (MainWindow.MainInstance != null && MainWindow.MainInstance.IsProductTypeLs())
            {
                if (lvxyvalue == null)
                {
                    lvxyvalue = new Lvxy(MainWindow.MainInstance.GetInfoData().Unit, 0.0, 0.0, 0.0);
                }
                // Overwrites Lv in an existing group too, not only in a freshly created one.
                lvxyvalue.Lv = lv.lv;
            }
            // Text for the MeasurementTime column, which both row shapes use unchanged.
            string _sync_manual = string.Empty;
            // External sync shows the sync name from the user settings, whatever the Auto/Manual
            // setting is.
            if (datalist.MeasInfo.SyncMeasurement == SyncMode.SyncExternal)
            {
                _sync_manual = Peaks_LightColorApplication.Properties.Settings.Default.SyncName;
            }
            else
            {
                // Automatic timing shows the translated word Auto. Otherwise the manual time is
                // formatted as a Time display value, with the same style and zero suppression used
                // for every other field.
                _sync_manual = (datalist.MeasInfo.AutoManual == MeasTimeMode.Auto) ?
                    TranslationManager.Instance.Translate("Auto").ToString() :
                    dataitems.ConvertDisplayValueString(datalist.MeasInfo.ManualTime, DisplayData.Time, displayStyle, ZeroSuppress.ValstrNormal, true);
            }
            // Without a main window instance, no row is built, yet SampleCount is still
            // incremented below. In both row shapes, CCF shows the main view model's Off text when
            // the instrument's current info data has CcfOff, and the record's CCF value otherwise.
            // MeasurementMode shows Off for SyncMeas and the formatted SyncFreq otherwise.
            if (MainWindow.MainInstance != null)
            {
                // LS-type rows take Lv from LvValue.lv and do not assign the colour columns Sx
                // through Pe. The other branch reads Lv from LvxyValue.Lv and reads all five value
                // groups of MeasValue, so each group must be present for that row to be built.
                if (MainWindow.MainInstance.IsProductTypeLs())
                {

                    ///測定値+計測情報
                    DataListItem item = new DataListItem
                    {
                        DataName = dataitems.ConvertDisplayValueString(datalist.DataName, DisplayData.Data_Name, displayStyle, ZeroSuppress.ValstrNormal, true),
                        MeasurementDate = GetDateTime(datalist.MeasTime, datalist.DateFormat),
                        InstrumentName = dataitems.ConvertDisplayValueString(datalist.InstrumentName, DisplayData.Instrument, displayStyle, ZeroSuppress.ValstrNormal, true),
                        SerialNumber = dataitems.ConvertDisplayValueString(datalist.SerialNumber, DisplayData.Serial_Number, displayStyle, ZeroSuppress.ValstrNormal, true),
                        DataCheck = dataitems.ConvertDisplayValueString(datalist.DataCheck, DisplayData.Mdata_Chk, displayStyle, ZeroSuppress.ValstrNormal, true),
                        Lv = dataitems.ConvertDisplayValueString(datalist.MeasValue.LvValue.lv, DisplayData.Lv, displayStyle, ZeroSuppress.ValstrNormal, true),
                        MeasurementTime = _sync_manual,
                        TargetCh = dataitems.ConvertDisplayValueString(datalist.TargetDataCh, DisplayData.Target_Ch,
                            displayStyle, ZeroSuppress.ValstrNormal, true),
                        CalibCh = dataitems.ConvertDisplayValueString(datalist.CalibDataCh, DisplayData.Calib_Ch,
                            displayStyle, ZeroSuppress.ValstrNormal, true),
                        PeakValley = Enum.GetName(typeof(PeakValley), datalist.MeasInfo.PeakValley),
                        CCF = MainWindow.MainInstance.GetInfoData().CcfOnOff == CCFMode.CcfOff ? MainWindow.MainInstance.GetMainWindowViewModel().Off : dataitems.ConvertDisplayValueString(datalist.MeasInfo.CCF, DisplayData.CCF_Filter,
                            displayStyle, ZeroSuppress.ValstrNormal, true),
                        MeasurementMode = (datalist.MeasInfo.SyncMeasurement == SyncMode.SyncMeas) ? MainWindow.MainInstance.GetMainWindowViewModel().Off : dataitems.ConvertDisplayValueString(datalist.MeasInfo.SyncFreq, DisplayData.Meas_Mode,
                            displayStyle, ZeroSuppress.ValstrNormal, true),
                        CloseupLens = strcloseuplens[(int)datalist.MeasInfo.Closeup],
                        ColorSpace = Enum.GetName(typeof(ColorMode), datalist.DispData.DisplayColor),
                        ChromaDigit = dataitems.ConvertDisplayValueString(datalist.DispData.DisplayDigit, DisplayData.Chroma_Digit,
                            displayStyle, ZeroSuppress.ValstrNormal, true),
                        DisplayType = Enum.GetName(typeof(DispType), datalist.DispData.DisplayMode),
                        SaveMeas = Enum.GetName(typeof(DataSaveMode), datalist.DataAcquisition),
                        MeasureBottun = Enum.GetName(typeof(ToggleStatus), datalist.ToggleOnOff),
                        LuminanceUnit = (datalist.Unit == LuminanceUnit.cdm2) ? "cd/m²" : "fL",
                        AutoPowerOff = Enum.GetName(typeof(AutoPowerOff), datalist.AutoPowerOff),
                        Brightness = Enum.GetName(typeof(BackLightLevel), datalist.LcdBrightness),
                        DateFormat = Enum.GetName(typeof(DateFormat), datalist.DateFormat),
                        Language = Enum.GetName(typeof(DisplayLanguage), datalist.Language),
                        CalibrationAlert = Enum.GetName(typeof(PeriodicCalibNotify), datalist.PeriodicalCaribration)
                    };
                    // With Japanese display language, a foot-lambert unit is shown as "----" rather
                    // than "fL". The cd/m² label is never replaced.
                    if (item.LuminanceUnit == "fL" && MainWindow.MainInstance.DispLanguage == (int)Dradevio.DisplayLanguage.Japanese)
                    {
                        // The test compares against the literal fL set in the initializer, so the
                        // two strings must stay identical for the replacement to happen.
                        item.LuminanceUnit = "----";
                    }
                    // In this branch each call appends exactly one row.
                    DataList.Add(item);
                }
                else
                {
                    ///測定値+計測情報
                    DataListItem item = new DataListItem
                    {
                        DataName = dataitems.ConvertDisplayValueString(datalist.DataName, DisplayData.Data_Name, displayStyle, ZeroSuppress.ValstrNormal, true),
                        MeasurementDate = GetDateTime(datalist.MeasTime, datalist.DateFormat),
                        InstrumentName = dataitems.ConvertDisplayValueString(datalist.InstrumentName, DisplayData.Instrument, displayStyle, ZeroSuppress.ValstrNormal, true),
                        SerialNumber = dataitems.ConvertDisplayValueString(datalist.SerialNumber, DisplayData.Serial_Number, displayStyle, ZeroSuppress.ValstrNormal, true),
                        DataCheck = dataitems.ConvertDisplayValueString(datalist.DataCheck, DisplayData.Mdata_Chk, displayStyle, ZeroSuppress.ValstrNormal, true),
                        Lv = dataitems.ConvertDisplayValueString(datalist.MeasValue.LvxyValue.Lv, DisplayData.Lv, displayStyle, ZeroSuppress.ValstrNormal, true),
                        Sx = dataitems.ConvertDisplayValueString(datalist.MeasValue.LvxyValue.x, DisplayData.X, displayStyle, ZeroSuppress.ValstrNormal, true),
                        Sy = dataitems.ConvertDisplayValueString(datalist.MeasValue.LvxyValue.y, DisplayData.Y, displayStyle, ZeroSuppress.ValstrNormal, true),
                        U0x0027 = dataitems.ConvertDisplayValueString(datalist.MeasValue.LvudvdValue.ud, DisplayData.Up, displayStyle, ZeroSuppress.ValstrNormal, true),
                        V0x0027 = dataitems.ConvertDisplayValueString(datalist.MeasValue.LvudvdValue.vd, DisplayData.Vp, displayStyle, ZeroSuppress.ValstrNormal, true),
                        TcpJIS = dataitems.ConvertDisplayValueString(datalist.MeasValue.LvTcpduv.Tcp, DisplayData.Tcp, displayStyle, ZeroSuppress.ValstrNormal, true),
                        Duv = dataitems.ConvertDisplayValueString(datalist.MeasValue.LvTcpduv.duv, DisplayData.Duv, displayStyle, ZeroSuppress.ValstrNormal, true),
                        X = dataitems.ConvertDisplayValueString(datalist.MeasValue.XyzValue.X, DisplayData.Data_X, displayStyle, ZeroSuppress.ValstrNormal, true),
                        Y = dataitems.ConvertDisplayValueString(datalist.MeasValue.XyzValue.Y, DisplayData.Data_Y, displayStyle, ZeroSuppress.ValstrNormal, true),
                        Z = dataitems.ConvertDisplayValueString(datalist.MeasValue.XyzValue.Z, DisplayData.Data_Z, displayStyle, ZeroSuppress.ValstrNormal, true),
                        Ramdad = dataitems.ConvertDisplayValueString(datalist.MeasValue.LvDwPeValue.Dw, DisplayData.Wld, displayStyle, ZeroSuppress.ValstrNormal, true),
                        Ramdac = dataitems.ConvertDisplayValueString(datalist.MeasValue.LvDwPeValue.Dw, DisplayData.Pwld, displayStyle, ZeroSuppress.ValstrNormal, true),
                        Pe = dataitems.ConvertDisplayValueString(datalist.MeasValue.LvDwPeValue.Pe, DisplayData.Pe, displayStyle, ZeroSuppress.ValstrNormal, true),
                        MeasurementTime = _sync_manual,
                        TargetCh = dataitems.ConvertDisplayValueString(datalist.TargetDataCh, DisplayData.Target_Ch,
                            displayStyle, ZeroSuppress.ValstrNormal, true),
                        CalibCh = dataitems.ConvertDisplayValueString(datalist.CalibDataCh, DisplayData.Calib_Ch,
                            displayStyle, ZeroSuppress.ValstrNormal, true),
                        PeakValley = Enum.GetName(typeof(PeakValley), datalist.MeasInfo.PeakValley),
                        CCF = MainWindow.MainInstance.GetInfoData().CcfOnOff == CCFMode.CcfOff ? MainWindow.MainInstance.GetMainWindowViewModel().Off : dataitems.ConvertDisplayValueString(datalist.MeasInfo.CCF, DisplayData.CCF_Filter,
                            displayStyle, ZeroSuppress.ValstrNormal, true),
                        MeasurementMode = (datalist.MeasInfo.SyncMeasurement == SyncMode.SyncMeas) ? MainWindow.MainInstance.GetMainWindowViewModel().Off : dataitems.ConvertDisplayValueString(datalist.MeasInfo.SyncFreq, DisplayData.Meas_Mode,
                            displayStyle, ZeroSuppress.ValstrNormal, true),
                        CloseupLens = strcloseuplens[(int)datalist.MeasInfo.Closeup],
                        ColorSpace = Enum.GetName(typeof(ColorMode), datalist.DispData.DisplayColor),
                        ChromaDigit = dataitems.ConvertDisplayValueString(datalist.DispData.DisplayDigit, DisplayData.Chroma_Digit,
                            displayStyle, ZeroSuppress.ValstrNormal, true),
                        DisplayType = Enum.GetName(typeof(DispType), datalist.DispData.DisplayMode),
                        SaveMeas = Enum.GetName(typeof(DataSaveMode), datalist.DataAcquisition),
                        MeasureBottun = Enum.GetName(typeof(ToggleStatus), datalist.ToggleOnOff),
                        LuminanceUnit = (datalist.Unit == LuminanceUnit.cdm2) ? "cd/m²" : "fL",
                        AutoPowerOff = Enum.GetName(typeof(AutoPowerOff), datalist.AutoPowerOff),
                        Brightness = Enum.GetName(typeof(BackLightLevel), datalist.LcdBrightness),
                        DateFormat = Enum.GetName(typeof(DateFormat), datalist.DateFormat),
                        Language = Enum.GetName(typeof(DisplayLanguage), datalist.Language),
                        CalibrationAlert = Enum.GetName(typeof(PeriodicCalibNotify), datalist.PeriodicalCaribration)
                    };
                    // The unit label is replaced after the item is built, so the row added below
                    // already carries the final text.
                    if (item.LuminanceUnit == "fL" && MainWindow.MainInstance.DispLanguage == (int)Dradevio.DisplayLanguage.Japanese)
                    {
                        item.LuminanceUnit = "----";
                    }
                    // In this branch too, each call appends exactly one row, in the same position
                    // as the LS branch would.
                    DataList.Add(item);
                }
            }
            // Counts calls rather than rows, because it rises even when no main window exists and
            // nothing was appended.
            SampleCount++;
        }
        // 日付変更
        private string GetDateTime(MeasTime dt, DateFormat format)
        {
            // Returned unchanged when format is none of MDY, DMY or YMD, which leaves the date
            // column empty.
            string _DateTime = string.Empty;
            // The components are copied out of the record and then padded by the format strings
            // below. Day, month, hour, minute and second are padded to two digits and the year to
            // four, so hour 9, minute 5, second 0 become 09:05:00.
            int _year = dt.Year;
            int _month = dt.Month;
            int _day = dt.Day;
            int _hour = dt.Hour;
            int _minute = dt.Minute;
            int _second = dt.Second;
            // Only the order of the date part differs between the cases; the time part is always
            // hours, minutes and seconds joined by colons.
            switch (format)
            {
                // Month first, then day, then the four-digit year, separated by slashes.
                case Dradevio.DateFormat.MDY:
                    _DateTime = string.Format("{0:00}/{1:00}/{2:0000} {3:00}:{4:00}:{5:00}", _month, _day, _year, _hour, _minute, _second);
                    break;
                // Day first, then month, then the four-digit year.
                case Dradevio.DateFormat.DMY:
                    _DateTime = string.Format("{0:00}/{1:00}/{2:0000} {3:00}:{4:00}:{5:00}", _day, _month, _year, _hour, _minute, _second);
                    break;
                // Year first, padded to four digits, then month and day.
                case Dradevio.DateFormat.YMD:
                    _DateTime = string.Format("{0:0000}/{1:00}/{2:00} {3:00}:{4:00}:{5:00}", _year, _month, _day, _hour, _minute, _second);
                    break;
            }
            // Always returns a string and never null, because the empty default stands in for an
            // unrecognised format.
            return _DateTime;
        }
    }
}
