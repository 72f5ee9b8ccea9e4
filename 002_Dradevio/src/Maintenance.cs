/*
 * Plain data holders that group an instrument's maintenance readings. Maintenance bundles
 * operation history, calibration data and product identity, and its constructor creates each
 * section empty. Nullable value properties stay null until set, so an unread value can be told
 * apart from zero. Strings and arrays also start null. Only ButtonOperatingTimes is created
 * eagerly, inside InstrumentOperationInformation, so key counts can be assigned without a null
 * check. SupportMemo is not referenced by Maintenance.
 */
using System;
using System.Collections.Concurrent;
using Selretec.Rest.DTO;

namespace Dradevio
{
    /// <summary>
    /// The sections are public fields, not properties, so callers can replace a section or set it
    /// to null after construction.
    /// </summary>
    public class Maintenance
    {
        public InstrumentOperationInformation instrumentOperationInformation;
        public IndustryCalibration industryCalibration;
        public ProductInformation productInformation;
        public Maintenance()
        {
            instrumentOperationInformation = new InstrumentOperationInformation();
            industryCalibration = new IndustryCalibration();
            productInformation = new ProductInformation();
        }
    }
    /// <summary>
    /// All three texts, including the date, are plain strings that start null; the empty
    /// constructor sets no defaults.
    /// </summary>
    public class SupportMemo
    {
        public string SupportNoteDate { get; set; }
        public string SupportNoteOffice { get; set; }
        public string SupportNote { get; set; }
        public SupportMemo() {}
    }
    public class InstrumentOperationInformation
    {
        public uint? HistoryUserPowerOn { get; set; }
        public DateTime? InitialStartUpDate { get; set; }
        /// <summary>
        /// These two dates are held as ushort rather than DateTime, so they range from 0 to 65535,
        /// and null means not set.
        /// </summary>
        public ushort? PeriodicCalibrationRecommendedDate{ get; set; }
        public ushort? PeriodicCalibrationExpirationDate { get; set; }
        public uint? NANDFormatFailedState { get; set; }
        public uint? HistoryUserCalibrationTimes { get; set; }
        public uint? HistoryPowerOnTimes { get; set; }
        public uint? HistoryMeasurementTimes { get; set; }
        public uint? HistoryShutterMoveTimes { get; set; }
        public ButtonOperatingTimes ButtonOperatingTimes { get; set; }
        public InstrumentOperationInformation() 
        {
            ButtonOperatingTimes = new ButtonOperatingTimes();
        }
    }
    public class IndustryCalibration
    {
        /// <summary>
        /// Both arrays start null and no length is fixed here, so readers must check them before
        /// indexing.
        /// </summary>
        public double[] LevelCalibrationValue { get; set; }
        public double[] RangeCalibrationValue { get; set; }
        public DateTime? FactoryCalibrationDate { get; set; }
        public IndustryCalibration(){}
    }
    public class ProductInformation
    {
        public string ProductName { get; set; }
        public string ProductCode { get; set; }
        public uint? SerialNo { get; set; }
        public uint? VariationCode{ get; set; }
        /// <summary>
        /// Starts null, and this class fixes neither its length nor what each element holds.
        /// </summary>
        public uint[] FirmwareVirsion { get; set; }
        public uint? PrototypePhaseSetting { get; set; }
        public uint? LCDResistType{ get; set; }
        public ProductInformation(){}
    }
    public class ButtonOperatingTimes
    {
        public uint? HistoryPowerKeyTimes { get; set; }
        public uint? HistoryMeasKeyTimes { get; set; }
        public uint? HistoryMenuKeyTimes { get; set; }
        public uint? HistoryEscKeyTimes { get; set; }
        public uint? HistorySaveKeyTimes { get; set; }
        public uint? HistoryInfoKeyTimes { get; set; }
        public uint? HistoryColorKeyTimes { get; set; }
        public uint? HistoryBacklightKeyTimes { get; set; }
        public uint? HistoryUpKeyTimes { get; set; }
        public uint? HistoryDownKeyTimes { get; set; }
        public uint? HistoryLeftKeyTimes { get; set; }
        public uint? HistoryRightKeyTimes { get; set; }
        public uint? HistoryEnterKeyTimes { get; set; }
        public ButtonOperatingTimes() {}
    }
}
