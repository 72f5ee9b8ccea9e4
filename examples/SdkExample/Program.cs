using System;
using System.Collections.Generic;
using System.Linq;
using Dradevio;
using Dradevio.CSLS100P;
using Selretec.BusinessProxy;

namespace SdkExample
{
    /// <summary>
    /// Connects to the instrument (here the simulated one in stubs/Selretec), prints its
    /// information, measures and prints every colour space, writes a target and reads it back,
    /// and disconnects.
    /// </summary>
    public static class Program
    {
        public static int Main()
        {
            // The light in front of the simulated meter: CIE illuminant A at 120 cd/m².
            SimulatedInstrument.X = 131.82;
            SimulatedInstrument.Y = 120.0;
            SimulatedInstrument.Z = 42.702;

            JigLightColorMISDK sdk = JigLightColorMISDK.GetInstance();
            Dictionary<int, string> devices;
            Check(sdk.GetDeviceList(out devices), "device list");
            Console.WriteLine("Devices: " + string.Join(", ", devices.Select(device => "COM" + device.Key + " " + device.Value)));
            Check(sdk.Connect(0), "connect");

            DeviceInfo info;
            Check(sdk.GetDeviceInfo(out info), "device information");
            Console.WriteLine("Product {0}, serial {1}, firmware {2}.{3}.{4}, calibration due {5:yyyy-MM-dd}",
                info.ProductName, info.SerialNumber, info.SoftMajorVersion, info.SoftMinorVersion, info.SoftFreeVersion,
                info.PeriodicCalibrationExpirationDate);

            Dictionary<string, Dictionary<string, double>> values;
            DateTime date;
            Check(sdk.MeasurePollingReadLatestData(out values, out date, LuminanceUnit.cdm2), "measure");
            Console.WriteLine("Measured at " + date);
            foreach (KeyValuePair<string, Dictionary<string, double>> space in values)
            {
                Console.WriteLine("  {0,-9}{1}", space.Key, string.Join("  ", space.Value.Select(channel => channel.Key + " " + channel.Value.ToString("G6"))));
            }

            Check(sdk.WriteTargetData(1, new Lvxy(LuminanceUnit.cdm2, 100, 0.3127, 0.3290) { Id = "D65 white" }), "write target");
            XYZ target = new XYZ();
            Check(sdk.ReadTargetData(1, target), "read target");
            Console.WriteLine("Target 1 \"{0}\": X {1:G6}  Y {2:G6}  Z {3:G6}", target.Id, target.X, target.Y, target.Z);

            Check(sdk.DisConnect(), "disconnect");
            Console.WriteLine("Disconnected.");
            return 0;
        }

        /// <summary>
        /// Stops the program with the SDK's error code when a call fails.
        /// </summary>
        private static void Check(ReturnMessage result, string step)
        {
            if (result.errorCode != ErrorDefine.KmSuccess)
            {
                Console.Error.WriteLine("{0} failed: error {1} {2}", step, result.errorCode, string.Join("; ", result.errorMessage));
                Environment.Exit(result.errorCode);
            }
        }
    }
}
