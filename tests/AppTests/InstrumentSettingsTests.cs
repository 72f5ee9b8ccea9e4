/*
 * Checks that MeasureSettingInfo's settings cache and the SDK instance agree. Settings are sent
 * and read back, single settings are changed with and without a connection, and the user
 * calibration channel list is built up. xUnit builds a new instance for each test, so the
 * constructor connects port 0 before every test body runs. The "Instrument" collection keeps these
 * tests from running in parallel with other classes that use the same SDK instance and its
 * connection.
 */
using System.Collections.Generic;
using Dradevio;
using Dradevio.CSLS100P;
using Peaks_LightColorApplication.Model;
using Xunit;

namespace AppTests
{
    /// <summary>
    /// The settings cache read from and written to the instrument stand-in through the SDK.
    /// </summary>
    [Collection("Instrument")]
    public class InstrumentSettingsTests
    {
        /// <summary>
        /// The SDK instance whose connection the constructor opens and the tests use.
        /// </summary>
        private readonly JigLightColorMISDK api = JigLightColorMISDK.GetInstance();

        /// <summary>
        /// Connected to the first instrument the stand-in offers.
        /// </summary>
        public InstrumentSettingsTests()
        {
            // If the connect fails, the test fails here, before its body runs. A test that later
            // disconnects, as the single-setting test does, leaves the next test to reconnect
            // through this line.
            Assert.Equal(ErrorDefine.KmSuccess, api.Connect(0).errorCode);
        }

        /// <summary>
        /// A full settings set sent with SetSettingData is what GetSettingData reads back.
        /// </summary>
        [Fact]
        public void SettingsSentToTheInstrumentAreReadBack()
        {
            // Sets every property the test compares later, so each one must survive the round trip
            // through the instrument. DisplayColorPresence holds five entries, mixing shown and
            // hidden.
            MeasureSettingInfo sent = new MeasureSettingInfo()
            {
                AutoManual = MeasTimeMode.Manual,
                ManualTime = 1.5,
                PeakValley = PeakValley.Valley,
                SyncMode = SyncMode.Sync,
                Frequency = 60,
                CloseUpLens = CloseUpLensType.NO135,
                ColorMode = ColorMode.LvTcpDuv,
                DisplayType = DispType.DiffDisp,
                NumberOfFigures = 3,
                Unit = LuminanceUnit.fL,
                LcdBrightness = BackLightLevel.Level2,
                DateFormat = DateFormat.DMY,
                Language = DisplayLanguage.Japanese,
                ToggleOnOff = ToggleStatus.ON,
                DataAcquisition = DataSaveMode.Auteo,
                DisplayColorPresence = new List<ColorModeDisplay>
                {
                    ColorModeDisplay.Display, ColorModeDisplay.UnDisplay, ColorModeDisplay.Display,
                    ColorModeDisplay.Display, ColorModeDisplay.UnDisplay
                }
            };
            // A separate, empty object, so every value checked below must come from the instrument
            // and not from sent's own cache.
            MeasureSettingInfo read = new MeasureSettingInfo();

            // Sending must come first; reading before it would return whatever an earlier test
            // left on the instrument.
            Assert.Equal(ErrorDefine.KmSuccess, sent.SetSettingData(api));
            Assert.Equal(ErrorDefine.KmSuccess, read.GetSettingData(api).errorCode);

            Assert.Equal(MeasTimeMode.Manual, read.AutoManual);
            Assert.Equal(1.5, read.ManualTime);
            Assert.Equal(PeakValley.Valley, read.PeakValley);
            Assert.Equal(SyncMode.Sync, read.SyncMode);
            Assert.Equal(60, read.Frequency);
            Assert.Equal(CloseUpLensType.NO135, read.CloseUpLens);
            Assert.Equal(ColorMode.LvTcpDuv, read.ColorMode);
            Assert.Equal(DispType.DiffDisp, read.DisplayType);
            Assert.Equal(3, read.NumberOfFigures);
            Assert.Equal(LuminanceUnit.fL, read.Unit);
            Assert.Equal(BackLightLevel.Level2, read.LcdBrightness);
            Assert.Equal(DateFormat.DMY, read.DateFormat);
            Assert.Equal(DisplayLanguage.Japanese, read.Language);
            Assert.Equal(ToggleStatus.ON, read.ToggleOnOff);
            Assert.Equal(DataSaveMode.Auteo, read.DataAcquisition);
            // The lists are compared element by element, so both the order and the count of the
            // five entries must match.
            Assert.Equal(sent.DisplayColorPresence, read.DisplayColorPresence);
        }

        /// <summary>
        /// A single setting reaches the cache once the instrument has taken it; when the
        /// instrument cannot be reached, the cache keeps the old value.
        /// </summary>
        [Fact]
        public void SingleSettingsChangeTheCacheOnlyWhenTheInstrumentTakesThem()
        {
            MeasureSettingInfo info = new MeasureSettingInfo();

            Assert.Equal(ErrorDefine.KmSuccess, info.SetPeakValley(api, PeakValley.Peak).errorCode);
            Assert.Equal(ErrorDefine.KmSuccess, info.SetAutoManualMode(api, MeasTimeMode.Manual, 0.5).errorCode);
            // A full read after the two single sets shows that the instrument itself holds the new
            // values.
            Assert.Equal(ErrorDefine.KmSuccess, info.GetSettingData(api).errorCode);
            Assert.Equal(PeakValley.Peak, info.PeakValley);
            Assert.Equal(MeasTimeMode.Manual, info.AutoManual);
            Assert.Equal(0.5, info.ManualTime);

            // With port 0 disconnected, the next set fails with ErNoConnect. The check after it
            // shows that a failed set leaves the cached PeakValley at Peak.
            Assert.Equal(ErrorDefine.KmSuccess, api.DisConnect(0).errorCode);
            Assert.Equal(ErrorDefine.ErNoConnect, info.SetPeakValley(api, PeakValley.Valley).errorCode);
            Assert.Equal(PeakValley.Peak, info.PeakValley);
        }

        /// <summary>
        /// The channel lists start with 0 (none), and a channel registered later joins in order.
        /// </summary>
        [Fact]
        public void TheCalibrationChannelListStartsWithNoneAndKeepsItsOrder()
        {
            MeasureSettingInfo info = new MeasureSettingInfo();

            Assert.Equal(ErrorDefine.KmSuccess, info.GetUserCaliblationCHList(api).errorCode);
            // channels is read again after the two adds, so the assertions depend on this being
            // the list the cache keeps.
            List<int> channels = info.GetCaliblationValueList();
            info.AddUserCalibrationChList(10);
            // Channel 10 is added twice. Assert.Single below expects the second add to leave the
            // list unchanged.
            info.AddUserCalibrationChList(10);

            // Entry 0 must stay first, and the added channel must end the list.
            Assert.Equal(0, channels[0]);
            Assert.Equal(10, channels[channels.Count - 1]);
            Assert.Single(channels.FindAll(ch => ch == 10));
        }
    }
}
