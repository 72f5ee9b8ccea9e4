using System.Collections.Generic;
using Dradevio;
using Dradevio.CSLS100P;
using Selretec.BusinessProxy;
using Xunit;

namespace SdkTests
{
    /// <summary>
    /// Puts the simulated instrument in a known state and connects the SDK to it, as the program
    /// does, through JigLightColorMISDK.GetInstance(). The SDK and the instrument are singletons,
    /// so every test class that uses this is in the one "Instrument" collection.
    /// </summary>
    internal static class Instrument
    {
        /// <summary>
        /// One instrument on COM3 measuring D65 at 100 cd/m²; connected, with the SDK's settings
        /// set back to Lvxy, cd/m², absolute display, no user calibration, CCF off, target 1.
        /// </summary>
        internal static JigLightColorMISDK Connect(string productName = "CS-160")
        {
            SimulatedInstrument.Ports = new List<int> { 3 };
            SimulatedInstrument.ProductName = productName;
            Light(95.047, 100.0, 108.883);
            JigLightColorMISDK sdk = JigLightColorMISDK.GetInstance();
            Assert.Equal(0, sdk.Connect(3).errorCode);
            Assert.Equal(0, sdk.SetInstrumentAllSettings(new InstrumentAllSettings
            {
                ColorMode = ColorMode.Lvxy, LuminanceUnit = LuminanceUnit.cdm2, DispType = DispType.DispAbs,
                ColorValueCalibrationCh = 0, CcfMode = CCFMode.CcfOff, CCF = 1, TargetCh = 1
            }).errorCode);
            return sdk;
        }

        /// <summary>
        /// Sets the X, Y, Z (cd/m²) of the light in front of the meter.
        /// </summary>
        internal static void Light(double x, double y, double z)
        {
            SimulatedInstrument.X = x;
            SimulatedInstrument.Y = y;
            SimulatedInstrument.Z = z;
        }
    }
}
