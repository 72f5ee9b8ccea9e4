namespace Dradevio
{
    /// <summary>
    /// Colour space of a measurement. The names are the keys under which the instrument
    /// returns each colour group, so each value has exactly one name.
    /// </summary>
    public enum ColorMode
    {
        Lvxy = 0,
        Lvudvd = 1,
        LvTcpDuv = 2,
        XYZ = 3,
        LvDwPe = 4,
        Lv = 5
    }

    /// <summary>
    /// Luminance unit: cd/m^2 or foot-lambert.
    /// </summary>
    public enum LuminanceUnit
    {
        cdm2 = 0,
        fL = 1
    }

    /// <summary>
    /// User calibration type: one point, RGB or WRGB.
    /// </summary>
    public enum CalibType
    {
        ONE_DIMENSION = 0,
        THREE_DIMENSION = 1,
        FOUR_DIMENSION = 2
    }

    /// <summary>
    /// Measurement time mode.
    /// </summary>
    public enum MeasTimeMode
    {
        Auto = 0,
        Manual = 1
    }

    /// <summary>
    /// Synchronising mode: no sync (combo index 0), sync (1), external sync.
    /// </summary>
    public enum SyncMode
    {
        SyncMeas = 0,
        Sync = 1,
        SyncExternal = 2
    }

    /// <summary>
    /// Colour correction factor on or off.
    /// </summary>
    public enum CCFMode
    {
        CcfOff = 0,
        CcfOn = 1
    }

    /// <summary>
    /// Peak or valley detection: off 0, peak 1, valley 2.
    /// </summary>
    public enum PeakValley
    {
        OFF = 0,
        Peak = 1,
        Valley = 2
    }

    /// <summary>
    /// Close-up lens: none (plain measurement) and the lens numbers, in combo order.
    /// </summary>
    public enum CloseUpLensType
    {
        Measurement = 0,
        NO153 = 1,
        NO135 = 2,
        NO122 = 3,
        NO110 = 4
    }

    /// <summary>
    /// Back light on or off.
    /// </summary>
    public enum BackLightMode
    {
        Off = 0,
        On = 1
    }

    /// <summary>
    /// Back light level: off, then levels 1 to 5.
    /// </summary>
    public enum BackLightLevel
    {
        LevelOff = 0,
        Level1 = 1,
        Level2 = 2,
        Level3 = 3,
        Level4 = 4,
        Level5 = 5
    }

    /// <summary>
    /// Display language of the instrument, in the order of its language combo.
    /// </summary>
    public enum DisplayLanguage
    {
        English = 0,
        Japanese = 1,
        TraditionalChinese = 2
    }

    /// <summary>
    /// Date format of the instrument.
    /// </summary>
    public enum DateFormat
    {
        YMD = 0,
        MDY = 1,
        DMY = 2
    }

    /// <summary>
    /// Auto power off.
    /// </summary>
    public enum AutoPowerOff
    {
        Off = 0,
        On = 1
    }

    /// <summary>
    /// Periodic calibration notification: ON is 0.
    /// </summary>
    public enum PeriodicCalibNotify
    {
        ON = 0,
        OFF = 1
    }

    /// <summary>
    /// Measurement state read by polling.
    /// </summary>
    public enum MeasStatus
    {
        Standby = 0,
        Measuring = 1,
        MEAS_COMPLETE = 2
    }

    /// <summary>
    /// Trigger mode.
    /// </summary>
    public enum TriggerStatus
    {
        Off = 0,
        On = 1
    }

    /// <summary>
    /// Measure button operation: standard (OFF) or toggle (ON).
    /// </summary>
    public enum ToggleStatus
    {
        OFF = 0,
        ON = 1
    }

    /// <summary>
    /// Display type: absolute, difference or ratio to the target.
    /// </summary>
    public enum DispType
    {
        DispAbs = 0,
        DiffDisp = 1,
        RateDisp = 2
    }

    /// <summary>
    /// Whether a colour mode is shown on the instrument.
    /// </summary>
    public enum ColorModeDisplay
    {
        UnDisplay = 0,
        Display = 1
    }

    /// <summary>
    /// Data save mode.
    /// </summary>
    public enum DataSaveMode
    {
        Manual = 0,
        Auteo = 1
    }

    /// <summary>
    /// File access state of the instrument.
    /// </summary>
    public enum InstrumentStatus
    {
        Idle = 0,
        FileAccess = 1
    }

    /// <summary>
    /// Whether the latest measurement data has been updated since it was last read.
    /// </summary>
    public enum UpdatedLatestData
    {
        NotUpdated = 0,
        Updated = 1
    }

    /// <summary>
    /// Port selector that matches whichever port is connected.
    /// </summary>
    public static class Target
    {
        /// <summary>
        /// Any connected port.
        /// </summary>
        public const int All = -1;
    }
}
