/*
 * Covers the connection lifecycle of JigLightColorMISDK against SimulatedInstrument. The device
 * list is keyed by port number, and Connect(0) picks the lowest listed port. The connected port is
 * recorded in UIContextService.UserIdentityObj and cleared on disconnect. Device information
 * computes a calibration expiry and a warning from the instrument clock. Port arguments are
 * checked against the connected port, and clearing SimulatedInstrument.Ports makes every call that
 * needs the instrument fail while DisConnect still succeeds.
 */
using System;
using System.Collections.Generic;
using Dradevio;
using Dradevio.CSLS100P;
using Selretec.BusinessProxy;
using Selretec.ContextServices;
using Xunit;

namespace SdkTests
{
    /// <summary>
    /// Device list, connection, device information and status, and the port checks.
    /// </summary>
    [Collection("Instrument")]
    public class ConnectionTests
    {
        [Fact]
        public void DeviceListShowsTheInstrumentAndConnectHoldsItsPortUntilDisconnect()
        {
            JigLightColorMISDK sdk = Instrument.Connect();
            Assert.Equal(0, sdk.DisConnect().errorCode);
            Dictionary<int, string> devices;
            Assert.Equal(0, sdk.GetDeviceList(out devices).errorCode);
            // The key is the port number, and the value is the product name followed by the serial
            // number in brackets.
            Assert.Equal("CS-160(10001234)", devices[3]);
            // Port 0 connects to the lowest port of the list.
            Assert.Equal(0, sdk.Connect(0).errorCode);
            Assert.Equal("COM3", UIContextService.UserIdentityObj.ComPort);
            Assert.NotNull(UIContextService.UserIdentityObj.InstrumentId);
            Assert.Equal(0, sdk.DisConnect().errorCode);
            // Disconnecting clears the recorded port to null. After that, device information can
            // no longer be read.
            Assert.Null(UIContextService.UserIdentityObj.ComPort);
            DeviceInfo info;
            Assert.Equal(ErrorDefine.ErNoConnect, sdk.GetDeviceInfo(out info).errorCode);
        }

        [Fact]
        public void DeviceInfoNamesTheProductAndWarnsAMonthBeforeCalibrationExpires()
        {
            JigLightColorMISDK sdk = Instrument.Connect("LS-150");
            DeviceInfo info;
            Assert.Equal(0, sdk.SetDateTime(new DateTime(2025, 1, 10, 12, 0, 0)).errorCode);
            Assert.Equal(0, sdk.GetDeviceInfo(out info).errorCode);
            Assert.Equal("LS-150", info.ProductName);
            Assert.Equal("10001234", info.SerialNumber);
            // Factory calibration 2024-04-01 09:00, valid for 12 months.
            Assert.Equal(new DateTime(2025, 4, 1, 9, 0, 0), info.PeriodicCalibrationExpirationDate);
            Assert.False(info.PeriodicCalibrationWarningStatus);
            Assert.Equal(0, sdk.SetDateTime(new DateTime(2025, 3, 10, 12, 0, 0)).errorCode);
            Assert.Equal(0, sdk.GetDeviceInfo(out info).errorCode);
            Assert.True(info.PeriodicCalibrationWarningStatus);
            // Starting from FileAccess proves that the call overwrote the value through ref and
            // reported Idle.
            InstrumentStatus status = InstrumentStatus.FileAccess;
            Assert.Equal(0, sdk.GetInstrumentStatus(ref status).errorCode);
            Assert.Equal(InstrumentStatus.Idle, status);
            string version;
            sdk.GetSDKVersion(out version);
            Assert.Equal("Dradevio : 1.0.0.0", version);
        }

        [Fact]
        public void RemoteModeIsOnWhileConnected()
        {
            JigLightColorMISDK sdk = Instrument.Connect();
            RemoteMode mode;
            Assert.Equal(0, sdk.GetRemoteMode(out mode).errorCode);
            Assert.Equal(RemoteMode.On, mode);
        }

        [Fact]
        public void PortChecksRejectBadOrOtherPortsAndAnEmptyPort()
        {
            JigLightColorMISDK sdk = Instrument.Connect();
            // A negative port given to Connect is an invalid parameter, but the same value given
            // to Measure reports ErNoConnect.
            Assert.Equal(ErrorDefine.ErInvalidParameter, sdk.Connect(-4).errorCode);
            // Another port than the connected one, and a number below the lowest port.
            Assert.Equal(ErrorDefine.ErNoConnect, sdk.Measure(5).errorCode);
            Assert.Equal(ErrorDefine.ErNoConnect, sdk.Measure(-4).errorCode);
            // Measuring on the connected port 3 succeeds, and so does measuring on Target.All.
            Assert.Equal(0, sdk.Measure(3).errorCode);
            Assert.Equal(0, sdk.Measure(Target.All).errorCode);
            // A port with no instrument on it.
            Assert.Equal(ErrorDefine.ErNoConnect, sdk.Connect(5).errorCode);
            Assert.Equal(0, sdk.DisConnect().errorCode);
            Assert.Equal(ErrorDefine.ErNoConnect, sdk.Measure().errorCode);
            SimulatedInstrument.Ports.Clear();
            // With Ports empty there is no lowest port, so Connect(0) finds nothing to connect to.
            Assert.Equal(ErrorDefine.ErNoConnect, sdk.Connect(0).errorCode);
        }

        [Fact]
        public void AnInstrumentThatIsUnpluggedAnswersNoConnectionButCanBeDisconnected()
        {
            JigLightColorMISDK sdk = Instrument.Connect();
            // The ports are removed while the connection is open. Measuring then fails, yet
            // DisConnect still returns 0.
            SimulatedInstrument.Ports.Clear();
            Assert.Equal(ErrorDefine.ErNoConnect, sdk.Measure().errorCode);
            Assert.Equal(0, sdk.DisConnect().errorCode);
        }
    }
}
