using Selretec.Constants;
using System;
using System.Collections.Generic;
namespace Dradevio
{
    /// <summary>
    /// Instrument all settings that are user changeable from device.
    /// </summary>
    public class InstrumentAllSettings
    {
        /// <summary>
        /// Gets or sets the Measure Time Mode.
        /// </summary>
        /// <value>
        /// Measure Time Mode.
        /// </value>
        public MeasTimeMode? MeasTimeMode { get; set; }

        /// <summary>
        /// Gets or sets the Measure Time in Manual mode.
        /// </summary>
        /// <value>
        /// Measure Time in manual mode.
        /// </value>
        public double? ManualMeasurementTime { get; set; }

        /// <summary>
        /// Gets or sets the Target Chanel.
        /// </summary>
        /// <value>
        /// Target Chanel.
        /// </value>
        public Int32? TargetCh { get; set; }

        /// <summary>
        /// Gets or sets the Chanel for color value calibration.
        /// </summary>
        /// <value>
        /// Chanel for color value calibration.
        /// </value>
        public Int32? ColorValueCalibrationCh { get; set; }

        /// <summary>
        /// Gets or sets the Peak or Valley mode.
        /// </summary>
        /// <value>
        /// Peak or valley mode.
        /// </value>
        public PeakValley? PeakValley { get; set; }

        /// <summary>
        /// Gets or sets the CCF mode.
        /// </summary>
        /// <value>
        /// CCF mode.
        /// </value>
        public CCFMode? CcfMode { get; set; }

        /// <summary>
        /// Gets or sets the CCF value.
        /// </summary>
        /// <value>
        /// CCF value.
        /// </value>
        public double? CCF { get; set; }

        /// <summary>
        /// Gets or sets the Sync Mode from Device.
        /// </summary>
        /// <value>
        /// Sync mode.
        /// </value>
        public SyncMode? SyncMode { get; set; }

        /// <summary>
        /// Gets or sets the Instrument Frequency.
        /// </summary>
        /// <value>
        /// Instrument Frequency.
        /// </value>
        public double? Frequency { get; set; }

        /// <summary>
        /// Gets or sets the Close Up Lens Type.
        /// </summary>
        /// <value>
        /// Close Up lens Type.
        /// </value>
        public CloseUpLensType? CloseUpLensType { get; set; }

        /// <summary>
        /// Gets or sets the Measurement Mode Display on off i.e MeasureENABLE.
        /// </summary>
        /// <value>
        /// Measurement Mode Display on off.
        /// </value>
        public List<ColorModeDisplay> ColorModeOnOffList { get; set; }

        /// <summary>
        /// Gets or sets the Display Type.
        /// </summary>
        /// <value>
        /// Display Type.
        /// </value>
        public DispType? DispType { get; set; }

        /// <summary>
        /// Gets or sets the Color Mode.
        /// </summary>
        /// <value>
        /// Color Mode.
        /// </value>
        public ColorMode? ColorMode { get; set; }

        /// <summary>
        /// Gets or sets the Number of Decimal Places.
        /// </summary>
        /// <value>
        /// Number of Decimal Places.
        /// </value>
        public short? digit { get; set; }

        /// <summary>
        /// Gets or sets the Data Save Mode.
        /// </summary>
        /// <value>
        /// Data Save Mode.
        /// </value>
        public DataSaveMode? DataSaveMode { get; set; }

        /// <summary>
        /// Gets or sets the Toggle Mode.
        /// </summary>
        /// <value>
        /// Toggle Mode.
        /// </value>
        public ToggleStatus? ToggleMode { get; set; }

        /// <summary>
        /// Gets or sets the Luminance Unit Type.
        /// </summary>
        /// <value>
        /// Luminance Unit Type.
        /// </value>
        public LuminanceUnit? LuminanceUnit { get; set; }

        /// <summary>
        /// Gets or sets the Auto Power Off.
        /// </summary>
        /// <value>
        /// Auto Power Off.
        /// </value>
        public AutoPowerOff? AutoPowerOff { get; set; }

        /// <summary>
        /// Gets or sets the BackLight Mode.
        /// </summary>
        /// <value>
        /// BackLight Mode.
        /// </value>
        public BackLightMode? BackLightOnOff { get; set; }

        /// <summary>
        /// Gets or sets the BackLight Level.
        /// </summary>
        /// <value>
        /// BackLight Level.
        /// </value>
        public BackLightLevel? BackLightLevel { get; set; }

        /// <summary>
        /// Gets or sets the Date Format.
        /// </summary>
        /// <value>
        /// Date Format.
        /// </value>
        public DateFormat? DateFormat { get; set; }

        /// <summary>
        /// Gets or sets the Display Language.
        /// </summary>
        /// <value>
        /// Display Language.
        /// </value>
        public DisplayLanguage? DisplayLanguage { get; set; }

        /// <summary>
        /// Gets or sets the Periodic Calibration Notification mode.
        /// </summary>
        /// <value>
        /// Periodic Calibration Notification mode.
        /// </value>
        public PeriodicCalibNotify? PeriodicCalibNotify { get; set; }

        /// <summary>
        /// Gets or sets the Luminance Mode Display Enabale/Disable.
        /// </summary>
        /// <value>
        /// Luminance Unit  mode Enable or Disable.
        /// </value>
        public LuminanceUnitMenuEnable? LuminanceUnitMenuEnable { get; set; }

        /// <summary>
        /// Every other property is nullable and starts as null, meaning "not set"; the colour mode
        /// list is the one member given a value here, so a new instance exposes an empty list
        /// rather than null.
        /// </summary>
        public InstrumentAllSettings()
        {
            // An empty list carries the same meaning as the nullable properties left at null: no
            // colour mode display entries have been set. Code that fills the settings can call Add
            // directly without a null check, and code that reads them can enumerate it without
            // one. Assigning null to the property later through its public setter brings back the
            // null case, so readers that accept instances from elsewhere cannot count on the list
            // being present. The list is created once per instance and is never shared between
            // instances by this constructor, so adding entries to one settings object leaves every
            // other instance unchanged. Duplicate entries are not rejected here; whatever consumes
            // the list decides how repeated colour modes are handled.
            ColorModeOnOffList = new List<ColorModeDisplay>();
        }

    }
}
