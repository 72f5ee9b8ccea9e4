using System.Threading;
using Dradevio.CSLS100P;
using Peaks_LightColorApplication;
using Peaks_LightColorApplication.Model;
using Xunit;

namespace AppTests
{
    /// <summary>
    /// The connection watch the main window starts when the instrument cannot be reached.
    /// </summary>
    [Collection("Instrument")]
    public class ConnectionWatchTests
    {
        /// <summary>
        /// A watch started after an earlier one has ended, as after a lost connection, finds the
        /// instrument and reports it again.
        /// </summary>
        [Fact]
        public void EachNewWatchReportsTheInstrumentItConnects()
        {
            for (int watch = 0; watch < 2; watch++)
            {
                ManualResetEventSlim reported = new ManualResetEventSlim();
                ConnectionWatchTask watcher = new ConnectionWatchTask(null, JigLightColorMISDK.GetInstance());
                watcher.ConnectDisplayEvent += (sender, e) =>
                {
                    Assert.Equal(SequenceNumber.SendConnectInfoSequence, e.SequenceNumber);
                    reported.Set();
                };

                watcher.InitializeTask();

                Assert.True(reported.Wait(5000));
                watcher.CancelTask();
            }
        }
    }
}
