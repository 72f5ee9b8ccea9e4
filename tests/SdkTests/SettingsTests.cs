/*
 * Writes instrument settings through the SDK, reads them back and checks that each value survives
 * the round trip. It does this first setting by setting, then through the combined all-settings
 * call, then for maintenance data and support memos. Every test starts from Instrument.Connect, so
 * a value not given in a request is expected in the state Connect left, such as the cd/m²
 * luminance unit. Each Set call is paired with its Get, and in the first test the values read back
 * are compared only after every pair has run.
 */
using System;
using System.Collections.Generic;
using Dradevio;
using Dradevio.CSLS100P;
using Xunit;

namespace SdkTests
{
    /// <summary>
    /// Instrument settings one at a time and all at once, maintenance information and support memos.
    /// </summary>
    [Collection("Instrument")]
    public class SettingsTests
    {
        [Fact]
        public void EachSettingIsKept()
        {
            JigLightColorMISDK sdk = Instrument.Connect();
            // One out variable per Get call; they are gathered into one array at the end, so a
            // single assertion covers every setting.
            BackLightMode backLight; BackLightLevel level; DisplayLanguage language; DateFormat format;
            AutoPowerOff powerOff; PeriodicCalibNotify notify; TriggerStatus trigger; ToggleStatus toggle;
            DispType display; ColorMode mode; ColorModeDisplay shown; MeasurementTime time; MeasurementFrequency sync;
            CloseUpLensType lens; LuminanceUnit unit; PeakValley peak; DataSaveMode save; short digits; DateTime clock;
            // Adding the two error codes lets one assertion check both the set and the get; the
            // sum is 0 when both return 0.
            Assert.Equal(0, sdk.SetBackLightOnOff(BackLightMode.Off).errorCode + sdk.GetBackLightOnOff(out backLight).errorCode);
            Assert.Equal(0, sdk.SetBackLightLevel(BackLightLevel.Level5).errorCode + sdk.GetBackLightLevel(out level).errorCode);
            Assert.Equal(0, sdk.SetDisplayLanguage(DisplayLanguage.Japanese).errorCode + sdk.GetDisplayLanguage(out language).errorCode);
            Assert.Equal(0, sdk.SetDateFormat(DateFormat.DMY).errorCode + sdk.GetDateFormat(out format).errorCode);
            Assert.Equal(0, sdk.SetAutoPowerOff(AutoPowerOff.On).errorCode + sdk.GetAutoPowerOff(out powerOff).errorCode);
            Assert.Equal(0, sdk.SetPeriodicCalibNotify(PeriodicCalibNotify.OFF).errorCode + sdk.GetPeriodicCalibNotify(out notify).errorCode);
            Assert.Equal(0, sdk.SetTriggerOnOff(TriggerStatus.On).errorCode + sdk.GetTriggerOnOff(out trigger).errorCode);
            Assert.Equal(0, sdk.SetToggleOnOff(ToggleStatus.ON).errorCode + sdk.GetToggleOnOff(out toggle).errorCode);
            Assert.Equal(0, sdk.SetDisplayType(DispType.DiffDisp).errorCode + sdk.GetDisplayType(out display).errorCode);
            Assert.Equal(0, sdk.SetColorMode(ColorMode.LvDwPe).errorCode + sdk.GetColorMode(out mode).errorCode);
            // The display flag is kept per colour mode, so the same mode, XYZ, is passed to both
            // the setter and the getter.
            Assert.Equal(0, sdk.SetColorModeDisplayOnOff(ColorMode.XYZ, ColorModeDisplay.UnDisplay).errorCode
                + sdk.GetColorModeDisplayOnOff(ColorMode.XYZ, out shown).errorCode);
            Assert.Equal(0, sdk.SetMeasurementTime(new MeasurementTime { MeasTimeMode = MeasTimeMode.Manual, ManualMeasurementTime = 2.5 }).errorCode
                + sdk.GetMeasurementTime(out time).errorCode);
            Assert.Equal(0, sdk.SetSyncMode(new MeasurementFrequency { SyncMode = SyncMode.Sync, Frequency = 120 }).errorCode
                + sdk.GetSyncMode(out sync).errorCode);
            Assert.Equal(0, sdk.SetCloseUpLens(CloseUpLensType.NO122).errorCode + sdk.GetCloseUpLens(out lens).errorCode);
            Assert.Equal(0, sdk.SetLuminanceUnit(LuminanceUnit.fL).errorCode + sdk.GetLuminanceUnit(out unit).errorCode);
            Assert.Equal(0, sdk.SetPeakValley(PeakValley.Valley).errorCode + sdk.GetPeakValley(out peak).errorCode);
            Assert.Equal(0, sdk.SetDataSaveMode(DataSaveMode.Auteo).errorCode + sdk.GetDataSaveMode(out save).errorCode);
            Assert.Equal(0, sdk.SetColorDispDigit(3).errorCode + sdk.GetColorDispDigit(out digits).errorCode);
            Assert.Equal(0, sdk.SetDateTime(new DateTime(2030, 6, 7, 8, 9, 10)).errorCode + sdk.GetDateTime(out clock).errorCode);
            // The expected values are compared as boxed objects, so their types must match the
            // values read back: 2.5 and 120.0 are doubles and 3 is cast to short, because a boxed
            // int does not equal a boxed double or short of the same value.
            Assert.Equal(new object[] { BackLightMode.Off, BackLightLevel.Level5, DisplayLanguage.Japanese, DateFormat.DMY, AutoPowerOff.On,
                PeriodicCalibNotify.OFF, TriggerStatus.On, ToggleStatus.ON, DispType.DiffDisp, ColorMode.LvDwPe, ColorModeDisplay.UnDisplay,
                MeasTimeMode.Manual, 2.5, SyncMode.Sync, 120.0, CloseUpLensType.NO122, LuminanceUnit.fL, PeakValley.Valley, DataSaveMode.Auteo, (short)3 },
                new object[] { backLight, level, language, format, powerOff, notify, trigger, toggle, display, mode, shown,
                time.MeasTimeMode, time.ManualMeasurementTime, sync.SyncMode, sync.Frequency, lens, unit, peak, save, digits });
            // The instrument clock keeps running after SetDateTime, so the time read back may be
            // up to ten seconds after the time that was set.
            Assert.InRange(clock, new DateTime(2030, 6, 7, 8, 9, 10), new DateTime(2030, 6, 7, 8, 9, 20));
        }

        [Fact]
        public void AllSettingsAreKeptTogether()
        {
            JigLightColorMISDK sdk = Instrument.Connect();
            // The on/off list is expected back element by element, in the same order.
            List<ColorModeDisplay> shown = new List<ColorModeDisplay>
            {
                ColorModeDisplay.Display, ColorModeDisplay.UnDisplay, ColorModeDisplay.Display, ColorModeDisplay.Display, ColorModeDisplay.UnDisplay
            };
            // The values differ from Connect's (XYZ mode, CCF 0.9 on, channels 7 and 9), so
            // reading them back shows they were written and not left over.
            Assert.Equal(0, sdk.SetInstrumentAllSettings(new InstrumentAllSettings
            {
                ColorMode = ColorMode.XYZ, CcfMode = CCFMode.CcfOn, CCF = 0.9, ColorModeOnOffList = shown, digit = 2,
                SyncMode = SyncMode.SyncExternal, Frequency = 50, ColorValueCalibrationCh = 7, TargetCh = 9
            }).errorCode);
            InstrumentAllSettings settings;
            Assert.Equal(0, sdk.GetInstrumentAllSettings(out settings).errorCode);
            Assert.Equal(ColorMode.XYZ, settings.ColorMode);
            Assert.Equal(CCFMode.CcfOn, settings.CcfMode);
            Assert.Equal(0.9, settings.CCF);
            Assert.Equal(shown, settings.ColorModeOnOffList);
            Assert.Equal((short)2, settings.digit);
            Assert.Equal(SyncMode.SyncExternal, settings.SyncMode);
            Assert.Equal(50.0, settings.Frequency);
            Assert.Equal(7, settings.ColorValueCalibrationCh);
            Assert.Equal(9, settings.TargetCh);
            // LuminanceUnit is not in this request and is expected as cd/m², the unit Connect set.
            Assert.Equal(LuminanceUnit.cdm2, settings.LuminanceUnit);
        }

        [Fact]
        public void MaintenanceInformationAndSupportMemosAreKept()
        {
            JigLightColorMISDK sdk = Instrument.Connect();
            // Only three fields of a new Maintenance are set, and each is checked after
            // GetMaintenanceInfo.
            Maintenance set = new Maintenance();
            set.productInformation.FirmwareVirsion = new uint[] { 7, 8, 9 };
            set.instrumentOperationInformation.HistoryMeasurementTimes = 1234;
            set.industryCalibration.LevelCalibrationValue = new[] { 1.5, 2.5 };
            Assert.Equal(0, sdk.SetMaintenanceInfo(set).errorCode);
            Maintenance got;
            Assert.Equal(0, sdk.GetMaintenanceInfo(out got).errorCode);
            Assert.Equal(new uint[] { 7, 8, 9 }, got.productInformation.FirmwareVirsion);
            Assert.Equal(1234u, got.instrumentOperationInformation.HistoryMeasurementTimes);
            Assert.Equal(new[] { 1.5, 2.5 }, got.industryCalibration.LevelCalibrationValue);
            // The product name does not come from the written object: it is the name Connect gave
            // the simulated instrument, CS-160 by default.
            Assert.Equal("CS-160", got.productInformation.ProductName);
            // Device info reports the same firmware as major.minor.free.
            DeviceInfo info;
            Assert.Equal(0, sdk.GetDeviceInfo(out info).errorCode);
            // The firmware array is read backwards: element 2 (9) is the major version, element 1
            // (8) the minor and element 0 (7) the free part, giving 9.8.7.
            Assert.Equal("9.8.7", info.SoftMajorVersion + "." + info.SoftMinorVersion + "." + info.SoftFreeVersion);

            // Memos are kept per slot number; slot 2 is written with all three fields.
            Assert.Equal(0, sdk.SetSupportMemo(2, new SupportMemo { SupportNote = "lens cleaned", SupportNoteDate = "2025-01-02", SupportNoteOffice = "Osaka" }).errorCode);
            Assert.Equal(0, sdk.SetSupportMemo(3, new SupportMemo { SupportNote = "battery replaced" }).errorCode);
            SupportMemo memo;
            Assert.Equal(0, sdk.GetSupportMemo(2, out memo).errorCode);
            Assert.Equal("lens cleaned", memo.SupportNote);
            Assert.Equal("Osaka", memo.SupportNoteOffice);
            // Slot 3 was written with only the note, so its office is expected to be null and does
            // not carry over from slot 2.
            Assert.Equal(0, sdk.GetSupportMemo(3, out memo).errorCode);
            Assert.Equal("battery replaced", memo.SupportNote);
            Assert.Null(memo.SupportNoteOffice);
        }
    }
}
