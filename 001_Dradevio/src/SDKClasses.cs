using System;
using System.Collections.Generic;

namespace Dradevio
{
    /// <summary>
    /// Device information
    /// </summary>
    public class DeviceInfo
    {
        /// <summary>
        /// Product name of the CS-160A
        /// </summary>
        public string ProductName
        {
            get;
            set;
        }
        /// <summary>
        /// CS-160A serial number
        /// </summary>
        public string SerialNumber
        {
            get;
            set;
        }

        /// <summary>
        /// CS-160A firmware major version
        /// </summary>
        public string SoftMajorVersion
        {
            get;
            set;
        }
        /// <summary>
        /// CS-160A firmware minor version
        /// </summary>
        public string SoftMinorVersion
        {
            get;
            set;
        }
        /// <summary>
        /// CS-160A firmware free version
        /// </summary>
        public string SoftFreeVersion
        {
            get;
            set;
        }
        /// <summary>
        /// CS-160A Date of expiration regular adjustment
        /// </summary>
        public DateTime PeriodicCalibrationExpirationDate
        {
            get;
            set;
        }

        /// <summary>
        /// CS-160A Status of Warning Regular Calibration
        /// </summary>
        public bool PeriodicCalibrationWarningStatus;

        /// <summary>
        /// Constructor of DeviceInfo class
        /// </summary>
        public DeviceInfo()
        {
            // new DateTime() is DateTime.MinValue, so an expiration date that was never filled in
            // reads as that minimum value, not as null.
            PeriodicCalibrationExpirationDate = new DateTime();
        }
    }
    /// <summary>
    /// Measurement time(Manual)
    /// </summary>
    public class MeasurementTime
    {
        /// <summary>
        /// Manual measurement time [sec.]
        /// </summary>
        public double ManualMeasurementTime
        {
            get;
            set;
        }

        /// <summary>
        /// BrightnessMeasurement time mode
        /// </summary>
        public MeasTimeMode MeasTimeMode
        {
            get;
            set;
        }

        /// <summary>
        /// Constructor of MeasurementTime class
        /// </summary>
        public MeasurementTime()
        {
            // -1 marks a time that has not been set, since a real measurement time cannot be
            // negative.
            ManualMeasurementTime = -1;
        }
    }
    /// <summary>
    /// BrightnessMeasurement frequency
    /// </summary>
    public class MeasurementFrequency
    {
        /// <summary>
        /// Measurement frequency[Hz]
        /// </summary>
        public double Frequency;

        /// <summary>
        /// Measurement sync mode
        /// </summary>
        public SyncMode SyncMode
        {
            get;
            set;
        }

        /// <summary>
        /// Constructor of MeasurementFrequency class
        /// </summary>
        public MeasurementFrequency()
        {
            // -1 marks a frequency that has not been set; any code reading Frequency should check
            // for it before use.
            Frequency = -1;
        }
    }

    /// <summary>
    /// Color calibration
    /// </summary>
    public class ColorCorrectionFactor
    {      
        /// <summary>
        /// CCF value
        /// </summary>
        public double Coef;

        /// <summary>
        /// The mode that tells how Coef is applied; it starts at the enum's default value, since
        /// the constructor does not set it.
        /// </summary>
        public CCFMode CcfMode
        {
            get;
            set;

        }
        /// <summary>
        /// Constructor of CCF class
        /// </summary>
         public ColorCorrectionFactor()
        {
            // -1 marks a coefficient that has not been read or set yet.
            Coef = -1;
        }
    }

    /// <summary>
    /// Return value
    /// </summary>
    public class ReturnMessage
    {
        /// <summary>
        /// Return value
        /// </summary>
        public int errorCode { get; set; }
        /// <summary>
        /// Error message
        /// </summary>
        public List<string> errorMessage { get; set; }
        /// <summary>
        /// Constructor of ReturnMessage class
        /// </summary>
        public ReturnMessage()
        {
            // 0 equals ErrorDefine.KmSuccess, so a new ReturnMessage reports success until a code
            // is assigned.
            errorCode = 0;
            // The list starts empty rather than null, so callers can add messages or iterate it
            // without a null check.
            errorMessage = new List<string>();
        }
    }

    /// <summary>
    /// Error define
    /// </summary>
    public static class ErrorDefine
    {
        /// <summary>
        /// These codes are static readonly fields, not const, so they cannot be used as switch case
        /// labels; compare them with if statements instead.
        /// </summary>
        public static readonly int KmSuccess = 0;                // No error
        public static readonly int ErNoConnect = 10;               // Unestablished connection
        public static readonly int ErInvalidParameter = 25;        // Invalid parameter
        public static readonly int ErCannotCommand = 30;           // Non existent command
        public static readonly int ErNoData = 45;                  // No data
        public static readonly int ErOutOfRangeValue = 50;         // Invalid setting value
        public static readonly int ErInstrumentProcessing = 60;    // Measuring instrument during Execution command
        public static readonly int ErConnectFailed = 100;          // Connection failure
        public static readonly int ErDisConnectFailed = 110;       // Connection cutting failure
        public static readonly int ErSetFailed = 120;              // Setting failure
        public static readonly int ErGetFailed = 130;              // Acquisition Failed
        public static readonly int ErCalcFailed = 140;             // Color calculation failure
        public static readonly int ErStopFailed = 150;             // Interruption command failure
        public static readonly int ErWriteFailed = 160;            // Write failure to user space
        /// <summary>
        /// Values rise in steps of ten by kind of failure; a new code should not reuse an existing
        /// value.
        /// </summary>
        public static readonly int ErReadFailed = 170;             // Acquisition failure or calibration data in the user space
        public static readonly int ErDeleteFailed = 180;           // Failure delete the calibration data in the user space
        public static readonly int ErCalibrationFailed = 190;      // Calibration failure
        public static readonly int ErMeasurementFailed = 200;      // Measurement failure
    }

    /// <summary>
    /// User calibration data
    /// </summary>
    public class UserCalibData
    {
        /// <summary>
        /// ID
        /// </summary>
        public string Id { get; set; }
        /// <summary>
        /// Calibration date and time
        /// </summary>
        public DateTime Date { get; set; }
        /// <summary>
        /// Calibration type
        /// </summary>
        public CalibType CalibType { get; set; }
        /// <summary>
        /// Calibration coefficients
        /// </summary>
        public List<Double> Coef { get; set; }
        /// <summary>
        /// Constructor of UserCalibData class
        /// </summary>
        public UserCalibData()
        {
            // Starts with an empty coefficient list so a record built this way never holds a null
            // Coef.
            Coef = new List<double>();
        }
        /// <summary>
        /// Constructor of UserCalibData class
        /// </summary>
        /// <param name="id">ID</param>
        /// <param name="date">Calibration date and time</param>
        /// <param name="CalibType">Calibration type</param>
        /// <param name="CalibCoef">Calibration coefficients</param>
        public UserCalibData(string id, DateTime date, CalibType CalibType, List<Double> CalibCoef)
        {
            Id = id;
            Date = date;
            this.CalibType = CalibType;
            // This new list is replaced on the next line, so Coef ends up as the caller's list
            // itself: later changes by the caller show up here, and a null argument leaves Coef
            // null.
            Coef = new List<double>();
            Coef = CalibCoef;
        }
    }
}
