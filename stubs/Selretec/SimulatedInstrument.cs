// Stand-in for the maker's device-handling layer and the instrument behind it (written for this
// project): a simulated light and colour meter on a serial port. It keeps its settings, targets,
// user calibrations and stored samples, measures a light source that a test or the example sets,
// and answers every command the SDK sends in the shapes the SDK reads.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Selretec.Rest.DTO;

namespace Selretec.BusinessProxy
{
    /// <summary>
    /// The simulated instrument behind <see cref="DeviceHandlerBALProxy.ExecuteJob"/>.
    /// </summary>
    public static class SimulatedInstrument
    {
        #region Settings for tests and the example
        /// <summary>Product name: "CS-…" for a colorimeter, "LS-…" for a luminance meter.</summary>
        public static string ProductName = "CS-160";

        /// <summary>Tristimulus values X, Y, Z (cd/m²) of the light source in front of the meter.</summary>
        public static double X = 95.047, Y = 100.0, Z = 108.883;

        /// <summary>The ports that have an instrument on them.</summary>
        public static List<int> Ports = new List<int> { 3 };
        #endregion

        #region State
        /// <summary>Brightest luminance (cd/m²) the meter can measure.</summary>
        private const double RangeMax = 1.0e6;

        /// <summary>Device status bit 20: no data.</summary>
        private const uint NoDataBit = 1u << 20;

        /// <summary>Unknown X, Y, Z.</summary>
        private static readonly double[] Unknown = { double.NaN, double.NaN, double.NaN };

        /// <summary>Settings recorded with each sample as its measuring conditions.</summary>
        private static readonly string[] ConditionKeys =
        {
            "MeasurementTimeMode", "ManualMeasurementTime", "PeakValley", "SynchronizingMode",
            "SynchronizingFrequency", "CloseUpLens", "CCFMode", "CCFCoefficient"
        };

        private static readonly object Sync = new object();
        private static readonly List<Reading> Samples = new List<Reading>();
        private static readonly Dictionary<int, Target> Targets = new Dictionary<int, Target>();
        private static readonly Dictionary<int, Calibration> Calibrations = new Dictionary<int, Calibration>();
        private static readonly Dictionary<int, Dictionary<string, object>> Memos = new Dictionary<int, Dictionary<string, object>>();

        /// <summary>Whether each colour space (by number) is shown on the meter.</summary>
        private static readonly int[] Display = { 1, 1, 1, 1, 1, 1 };

        /// <summary>The instrument settings, under their protocol keys and with their protocol types.</summary>
        private static readonly Dictionary<string, object> Settings = new Dictionary<string, object>
        {
            { "BackLight", 1 }, { "BackLightLevel", 3 }, { "Language", 0 }, { "DateFormat", 0 },
            { "AutoPowerOff", 0 }, { "PeriodicCalibrationNotice", 0 }, { "TriggerMode", 0 }, { "ToggleMode", 0 },
            { "DisplayType", 0 }, { "ColorSpace", 0 }, { "MeasurementTimeMode", 0 }, { "ManualMeasurementTime", 1.0 },
            { "SynchronizingMode", 0 }, { "SynchronizingFrequency", 60.0 }, { "CloseUpLens", 0 }, { "LuminanceUnit", 0 },
            { "PeakValley", 0 }, { "SaveMode", 0 }, { "DisplayDigit", (short)4 }, { "CCFMode", 0 },
            { "CCFCoefficient", 1.0 }, { "UserCalibrationNo", 0 }, { "TargetNo", 0 }, { "LuminanceUnitMenuEnable", 1 }
        };

        /// <summary>Product and maintenance information.</summary>
        private static readonly Dictionary<string, object> Info = new Dictionary<string, object>
        {
            { "SerialNo", 10001234u }, { "SoftMajorVersion", 1u }, { "SoftMinorVersion", 2u }, { "SoftFreeVersion", 0u },
            { "FactoryCalibration_Year", 2024 }, { "FactoryCalibration_Month", 4 }, { "FactoryCalibration_Date", 1 },
            { "FactoryCalibration_Hour", 9 }, { "FactoryCalibration_Minute", 0 }, { "FactoryCalibration_Second", 0 },
            { "PeriodicCalibrationExpirationDate", (ushort)12 }, { "PeriodicCalibrationRecommendedDate", (ushort)12 }
        };

        private static string connectedPort;
        private static bool repeating, updated;
        private static int measurementState;
        private static TimeSpan clockOffset;
        private static Reading latest;

        /// <summary>The instrument's clock.</summary>
        private static DateTime Now
        {
            get { return DateTime.Now + clockOffset; }
        }

        /// <summary>One measurement: before and after the user calibration, with its conditions.</summary>
        private sealed class Reading
        {
            public double[] Raw, Calibrated;
            public DateTime Date;
            public int Mode;
            public Dictionary<string, object> Conditions;
            public Target Target;
        }

        /// <summary>One target: its X, Y, Z (cd/m²) and the colour space it was given in.</summary>
        private sealed class Target
        {
            public int Mode;
            public double[] Xyz;
            public string Name;
            public DateTime Date;
        }

        /// <summary>One user calibration: its matrix and its record as the device reports it.</summary>
        private sealed class Calibration
        {
            public double[] Matrix;
            public Dictionary<string, object> Record;
        }
        #endregion

        #region Commands
        /// <summary>
        /// Runs one job: connection commands and the calculations need no connection, every other
        /// command needs the job's port to be the connected one and to have the instrument on it.
        /// </summary>
        internal static DeviceJobResponse Execute(DeviceJob job, UserIdentity user)
        {
            lock (Sync)
            {
                Dictionary<string, object> input = job.InputSettings ?? new Dictionary<string, object>();
                Dictionary<string, object> data = new Dictionary<string, object>();
                switch (job.FunctionalityName)
                {
                    case "GET_DEVICE_LIST":
                        foreach (int port in Ports)
                        {
                            data["COM" + port] = ProductName + "(" + Info["SerialNo"] + ")";
                        }
                        return Answer(data);
                    case "DEVICE_CONNECT":
                        if (!Present(user.ComPort))
                        {
                            return NoLink(user.ComPort);
                        }
                        connectedPort = user.ComPort;
                        user.InstrumentId = ProductName + "-" + Info["SerialNo"];
                        user.UserId = user.UserId ?? "user";
                        user.TenantId = user.TenantId ?? "tenant";
                        return Answer(data);
                    case "CALC_COLOR_VALUE":
                        return Answer(ColorMath.Groups(new[] { D(input["X"]), D(input["Y"]), D(input["Z"]) }, 0));
                    case "CALC_COLOR_VALUE_CALIB_COEF":
                        return Calibrate(input, 0);
                }
                // "COM-1" (the SDK's Target.All) addresses whichever instrument is connected.
                if (connectedPort == null || (user.ComPort != connectedPort && user.ComPort != "COM-1"))
                {
                    return NoLink(user.ComPort);
                }
                if (job.FunctionalityName.EndsWith("DEVICE_DISCONNECT"))
                {
                    connectedPort = user.ComPort = user.InstrumentId = null;
                    repeating = false;
                    return Answer(data);
                }
                return Present(connectedPort) ? Run(job.FunctionalityName, input, data) : NoLink(connectedPort);
            }
        }

        /// <summary>
        /// Runs a command for the connected instrument.
        /// </summary>
        private static DeviceJobResponse Run(string command, Dictionary<string, object> input, Dictionary<string, object> data)
        {
            object value;
            int unit = I(input.TryGetValue("LuminanceUnit", out value) ? value : Settings["LuminanceUnit"]);
            Target target;
            Calibration calibration;
            switch (command)
            {
                case "MEASURE":
                case "START_MEASUREMENT":
                    repeating = command == "START_MEASUREMENT";
                    measurementState = repeating ? 1 : 2;
                    return Answer(data, Measure());
                case "STOP_MEASUREMENT":
                    repeating = false;
                    measurementState = 0;
                    return Answer(data);
                case "POLLING_MEASUREMENT":
                case "POLLING_MEASUREMENT_STATUS":
                case "POLLING_UPLOADED_LATEST_MEAS_DATA":
                    uint status = repeating ? Measure() : 0;
                    data["MeasurementState"] = measurementState;
                    data["IsUploadedLatestMeasurementData"] = updated ? 1 : 0;
                    return Answer(data, status);
                case "READ_LATEST_DATA":
                case "READ_LATEST_DATA_ALL_COLOR_SPACE":
                case "READ_LATEST_NON_USER_CALIBRATED_DATA":
                    if (latest == null)
                    {
                        return NoData();
                    }
                    updated = false;
                    // A one-shot measurement is over once its data has been read.
                    measurementState = repeating ? measurementState : 0;
                    return Answer(SampleData(latest, command.Contains("NON_USER") ? latest.Raw : latest.Calibrated, unit, false));
                case "READ_DISPLAY_VALUE":
                    return Answer(DisplayValues());
                case "READ_SAMPLE_DATA":
                case "READ_SAMPLE_DATA_ALL_COLOR_SPACE":
                case "READ_SAMPLE_DATA_INCLUDE_TARGET":
                case "READ_SAMPLE_DATA_INCLUDE_CONDITION":
                    Reading sample = Sample(input["SampleDataNo"]);
                    return sample == null ? NoData() : Answer(SampleData(sample, sample.Calibrated, unit, command.Contains("INCLUDE")));
                case "READ_RANGE_SAMPLE_DATA":
                    int first = I(input["SampleDataNoStartIndex"]), last = I(input["SampleDataNoEndIndex"]);
                    if (first < 1 || last > Samples.Count || first > last)
                    {
                        return NoData();
                    }
                    for (int number = first; number <= last; number++)
                    {
                        Dictionary<string, object> one = SampleData(Samples[number - 1], Samples[number - 1].Calibrated, unit, true);
                        one["ColorSpace"] = Samples[number - 1].Mode;
                        one["LuminanceUnit"] = unit;
                        data["SampleNo" + (number - first + 1)] = one;
                    }
                    return Answer(data);
                case "DELETE_SAMPLE_DATA":
                    if (Sample(input["SampleDataNo"]) == null)
                    {
                        return NoData();
                    }
                    Samples.RemoveAt(I(input["SampleDataNo"]) - 1);
                    return Answer(data);
                case "GET_NO_OF_SAMPLE_DATA":
                    data["StoredSampleDataNum"] = Samples.Count;
                    return Answer(data);
                case "WRITE_TARGET_DATA":
                    int mode = I(input["TargetColorSpace"]);
                    Targets[I(input["TargetNo"])] = new Target
                    {
                        Mode = mode,
                        Xyz = ColorMath.ToXyz(mode, Doubles(input["TargetColorValue"]), unit),
                        Name = (string)input["TargetDataName"] ?? string.Empty,
                        Date = Now
                    };
                    return Answer(data);
                case "READ_TARGET_DATA":
                case "READ_TARGET_INPUT_DATA":
                    if (!Targets.TryGetValue(I(input["TargetNo"]), out target))
                    {
                        return NoData();
                    }
                    data = ColorMath.Groups(target.Xyz, unit);
                    data["TargetColorSpace"] = target.Mode;
                    data["TargetDataName"] = target.Name;
                    PutDate(data, "TargetSet_", target.Date);
                    return Answer(data);
                case "DELETE_TARGET_DATA":
                    Targets.Remove(I(input["TargetNo"]));
                    return Answer(data);
                case "GET_AVAILABLE_TARGET_CH":
                case "GET_AVAILABLE_COLOR_VALUE_CALIB_CH":
                    for (int channel = 1; channel <= 10; channel++)
                    {
                        data["TargetNo" + channel + "Availability"] = Targets.ContainsKey(channel) ? 1 : 0;
                        data["UserCalibrationNo" + channel + "Availability"] = Calibrations.ContainsKey(channel) ? 1 : 0;
                    }
                    return Answer(data);
                case "CALC_AND_SET_COLOR_VALUE_CALIB_COEF":
                    return Calibrate(input, I(input["UserCalibrationNo"]));
                case "GET_COLOR_VALUE_CALIB_COEF_ALL_DATA":
                    return Calibrations.TryGetValue(I(input["UserCalibrationNo"]), out calibration)
                        ? Answer(new Dictionary<string, object>(calibration.Record)) : NoData();
                case "DELETE_COLOR_VALUE_CALIB_DATA":
                    Calibrations.Remove(I(input["UserCalibrationNo"]));
                    return Answer(data);
                case "GET_CURRENT_COLOR_VALUE_CALIB_CH":
                    data["UserCalibrationNo"] = Convert.ToByte(Settings["UserCalibrationNo"]);
                    return Answer(data);
                case "SET_COLOR_MODE_DISPLAY_ONOFF":
                    Display[I(input["ColorSpace"])] = I(input["ColorModeDisplay"]);
                    return Answer(data);
                case "GET_COLOR_MODE_DISPLAY_ONOFF":
                    data["ColorModeDisplay"] = Display[I(input["ColorSpace"])];
                    return Answer(data);
                case "SET_DATE_TIME":
                    clockOffset = new DateTime(I(input["Year"]), I(input["Month"]), I(input["Date"]), I(input["Hour"]), I(input["Minute"]), I(input["Second"])) - DateTime.Now;
                    return Answer(data);
                case "SET_MAINTENANCE_INFO":
                    foreach (KeyValuePair<string, object> item in input)
                    {
                        if (item.Key == "FirmwareVirsion")
                        {
                            // The firmware version comes as one array (free, minor, major) and is
                            // reported as three parts.
                            uint[] version = (uint[])item.Value;
                            Info["SoftFreeVersion"] = version[0];
                            Info["SoftMinorVersion"] = version[1];
                            Info["SoftMajorVersion"] = version[2];
                        }
                        else if (item.Key == "ProductName")
                        {
                            ProductName = (string)item.Value;
                        }
                        else
                        {
                            Info[item.Key] = item.Value;
                        }
                    }
                    return Answer(data);
                case "GET_DEVICE_INFO":
                case "GET_MAINTENANCE_INFO":
                    data = new Dictionary<string, object>(Info);
                    data["ProductName"] = ProductName;
                    PutDate(data, string.Empty, Now);
                    return Answer(data);
                case "SET_SUPPORT_MEMO":
                    Dictionary<string, object> memo;
                    if (!Memos.TryGetValue(I(input["SupportNoteNo"]), out memo))
                    {
                        Memos[I(input["SupportNoteNo"])] = memo = new Dictionary<string, object>();
                    }
                    foreach (KeyValuePair<string, object> item in input.Where(item => item.Key != "SupportNoteNo"))
                    {
                        memo[item.Key] = item.Value;
                    }
                    return Answer(data);
                case "GET_SUPPORT_MEMO":
                    return Answer(Memos.TryGetValue(I(input["SupportNoteNo"]), out memo) ? new Dictionary<string, object>(memo) : data);
            }
            if (command.StartsWith("SET_"))
            {
                // Every other setter keeps its values under their keys, in the type the instrument
                // holds them in (an enum or an int as an int).
                foreach (KeyValuePair<string, object> item in input)
                {
                    if (item.Key == "ColorModeDisplay")
                    {
                        double[] shown = (double[])item.Value;
                        for (int i = 0; i < shown.Length; i++)
                        {
                            Display[i] = (int)shown[i];
                        }
                    }
                    else if (Settings.ContainsKey(item.Key))
                    {
                        Settings[item.Key] = Settings[item.Key] is double ? Convert.ToDouble(item.Value)
                            : Settings[item.Key] is short ? (object)Convert.ToInt16(item.Value) : Convert.ToInt32(item.Value);
                    }
                }
                return Answer(data);
            }
            if (command.StartsWith("GET_"))
            {
                // Every other getter reads from the settings, the clock and the remote state.
                data = new Dictionary<string, object>(Settings);
                data["ColorModeDisplay"] = Display.Take(5).Cast<object>().ToList();
                data["RemoteMode"] = 1;
                data["FileAccessState"] = 0;
                PutDate(data, string.Empty, Now);
                return Answer(data);
            }
            // No support command.
            return Answer(data, 1u << 28);
        }
        #endregion

        #region Measuring
        /// <summary>
        /// Measures the light source with the colour correction factor and the user calibration
        /// of the current channel; the reading becomes the latest data and a stored sample. Returns
        /// the device status: 0, or over flow and range error when the light is too bright.
        /// </summary>
        private static uint Measure()
        {
            double factor = I(Settings["CCFMode"]) == 1 ? (double)Settings["CCFCoefficient"] : 1;
            double[] raw = { X * factor, Y * factor, Z * factor };
            if (raw[1] > RangeMax)
            {
                return (1u << 6) | (1u << 8);
            }
            Calibration calibration;
            int channel = I(Settings["UserCalibrationNo"]);
            bool calibrated = Calibrations.TryGetValue(channel, out calibration);
            Reading reading = new Reading
            {
                Raw = raw,
                Calibrated = calibrated ? ColorMath.Apply(calibration.Matrix, raw) : raw,
                Date = Now,
                Mode = I(Settings["ColorSpace"]),
                Conditions = ConditionKeys.ToDictionary(key => key, key => Settings[key])
            };
            reading.Conditions["UserCalibrationNo"] = calibrated ? channel : 0;
            if (calibrated)
            {
                foreach (KeyValuePair<string, object> item in calibration.Record)
                {
                    reading.Conditions[item.Key] = item.Value;
                }
            }
            Targets.TryGetValue(I(Settings["TargetNo"]), out reading.Target);
            reading.Conditions["TargetNo"] = reading.Target == null ? 0 : Settings["TargetNo"];
            latest = reading;
            Samples.Add(reading);
            updated = true;
            return 0;
        }

        /// <summary>
        /// The data of a reading: its date and every colour group of the given X, Y, Z; with
        /// details, also its conditions and its target.
        /// </summary>
        private static Dictionary<string, object> SampleData(Reading reading, double[] xyz, int unit, bool details)
        {
            Dictionary<string, object> data = ColorMath.Groups(xyz, unit);
            PutDate(data, "MeasurementData_", reading.Date);
            if (details)
            {
                foreach (KeyValuePair<string, object> item in reading.Conditions)
                {
                    data[item.Key] = item.Value;
                }
                Target target = reading.Target;
                data["TargetDataName"] = target == null ? string.Empty : target.Name;
                data["TargetColorValue"] = ColorMath.Groups(target == null ? Unknown : target.Xyz, unit);
                if (target != null)
                {
                    data["TargetValueX"] = ColorMath.Marked(target.Xyz[0]);
                    PutDate(data, "TargetSet_", target.Date);
                }
            }
            return data;
        }

        /// <summary>
        /// The three values on the meter's display: the latest reading in the current colour space,
        /// as it is (display type 0), as the difference to the current target (1), or as the ratio
        /// to it (2: luminance and X, Y, Z in %, the other channels as differences).
        /// </summary>
        private static Dictionary<string, object> DisplayValues()
        {
            int mode = I(Settings["ColorSpace"]), unit = I(Settings["LuminanceUnit"]), type = I(Settings["DisplayType"]);
            Target target;
            Targets.TryGetValue(I(Settings["TargetNo"]), out target);
            double[] values = ColorMath.FromXyz(mode, latest == null ? Unknown : latest.Calibrated, unit);
            double[] reference = ColorMath.FromXyz(mode, target == null ? Unknown : target.Xyz, unit);
            Dictionary<string, object> data = new Dictionary<string, object> { { "ColorSpace", mode }, { "DisplayErrorValue", 0 } };
            for (int i = 0; i < 3; i++)
            {
                double shown = i < values.Length ? values[i] : double.NaN;
                if (type == 1 || type == 2)
                {
                    bool luminance = i < values.Length && "Lv X Y Z".Split(' ').Contains(ColorMath.Channels[mode][i]);
                    shown = type == 2 && luminance ? 100 * shown / reference[i] : shown - (i < values.Length ? reference[i] : double.NaN);
                }
                data["DisplaySampleValue" + (i + 1)] = ColorMath.Marked(shown);
            }
            return data;
        }
        #endregion

        #region User calibration
        /// <summary>
        /// Computes the calibration coefficients from the measured and master W, R, G, B; for a
        /// channel above 0 keeps them with their data, otherwise only reports them.
        /// </summary>
        private static DeviceJobResponse Calibrate(Dictionary<string, object> input, int channel)
        {
            int type = I(input["UserCalibrationType"]), mode = I(input["ColorSpace"]);
            object value;
            int unit = input.TryGetValue("LuminanceUnit", out value) ? I(value) : 0;
            string[] slots = { "W", "R", "G", "B" };
            double[] matrix = ColorMath.CalibrationMatrix(type,
                slots.Select(slot => ColorMath.ToXyz(mode, Doubles(input["UserCalibrationMeasData" + slot]), unit)).ToArray(),
                slots.Select(slot => ColorMath.ToXyz(mode, Doubles(input["UserCalibrationMasterColorValue" + slot]), unit)).ToArray());
            if (matrix == null)
            {
                return new DeviceJobResponse
                {
                    FailMessage = "Invert Calculate",
                    OutputValue = { { "IdsObjReturnValue", new Dictionary<string, object>() } }
                };
            }
            Dictionary<string, object> data = new Dictionary<string, object>();
            if (channel == 0)
            {
                data["UserCalibrationCoefficient"] = type != 0 ? matrix.ToList()
                    : mode == 5 ? new List<double> { matrix[4] } : new List<double> { matrix[0], matrix[4], matrix[8] };
                return Answer(data);
            }
            Dictionary<string, object> record = new Dictionary<string, object>
            {
                { "UserCalibrationDataName", input["UserCalibrationDataName"] ?? string.Empty },
                { "UserCalibrationType", type },
                { "UserCalibrationMeasDataColorSpace", mode }
            };
            PutDate(record, "UserCalibration_", Now);
            for (int i = 0; i < 9; i++)
            {
                record["UserCalibrationCoefficient" + "XYZ"[i / 3] + (i % 3 + 1)] = matrix[i];
            }
            foreach (string slot in slots)
            {
                record["UserCalibrationMeasData" + slot] = Doubles(input["UserCalibrationMeasData" + slot]).ToList();
                record["UserCalibrationMasterColorValue" + slot] = Doubles(input["UserCalibrationMasterColorValue" + slot]).ToList();
            }
            Calibrations[channel] = new Calibration { Matrix = matrix, Record = record };
            return Answer(data);
        }
        #endregion

        #region Answers and helpers
        /// <summary>
        /// An answer with the device status: "OK  " for 0, otherwise "ER2 " with the status bits.
        /// </summary>
        private static DeviceJobResponse Answer(Dictionary<string, object> data, uint status = 0)
        {
            data["DeviceStatus"] = status.ToString();
            data["ResponseCode"] = status == 0 ? "OK  " : "ER2 ";
            return new DeviceJobResponse { OutputValue = { { "IdsObjReturnValue", data } } };
        }

        /// <summary>
        /// The answer when there is no data: status bit 20, every colour value the no-data marker.
        /// </summary>
        private static DeviceJobResponse NoData()
        {
            return Answer(ColorMath.Groups(Unknown, 0), NoDataBit);
        }

        /// <summary>
        /// The answer when no instrument can be reached on the port: a communication error.
        /// </summary>
        private static DeviceJobResponse NoLink(string port)
        {
            return new DeviceJobResponse
            {
                FailMessage = "No instrument on " + port,
                OutputValue =
                {
                    { "IdsObjReturnValue", new Dictionary<string, object>() },
                    { "IDS_OBJ_VIEW_COMM_STATUS", new ViewCommunicationStatus { CommunicationErrorCode = "IDS_MS_COM_ERR" } }
                }
            };
        }

        /// <summary>
        /// Whether a port ("COM&lt;n&gt;") has an instrument on it.
        /// </summary>
        private static bool Present(string port)
        {
            int number;
            return port != null && port.StartsWith("COM") && int.TryParse(port.Substring(3), out number) && Ports.Contains(number);
        }

        /// <summary>
        /// The stored sample of a number (from 1), or null.
        /// </summary>
        private static Reading Sample(object number)
        {
            int index = I(number) - 1;
            return index >= 0 && index < Samples.Count ? Samples[index] : null;
        }

        /// <summary>
        /// Adds a date under "&lt;prefix&gt;Year" … "&lt;prefix&gt;Second".
        /// </summary>
        private static void PutDate(Dictionary<string, object> data, string prefix, DateTime date)
        {
            data[prefix + "Year"] = date.Year;
            data[prefix + "Month"] = date.Month;
            data[prefix + "Date"] = date.Day;
            data[prefix + "Hour"] = date.Hour;
            data[prefix + "Minute"] = date.Minute;
            data[prefix + "Second"] = date.Second;
        }

        private static int I(object value)
        {
            return Convert.ToInt32(value);
        }

        private static double D(object value)
        {
            return Convert.ToDouble(value);
        }

        private static double[] Doubles(object values)
        {
            return ((IEnumerable)values).Cast<object>().Select(Convert.ToDouble).ToArray();
        }
        #endregion
    }
}
