using System;
using System.Collections.Generic;
using System.Linq;
using Dradevio;
using Xunit;

namespace SdkTests
{
    /// <summary>
    /// The measurement classes as the SDK keys them against the device's colour groups.
    /// </summary>
    public class MeasurementDataTests
    {
        /// <summary>
        /// Each class's colour group is keyed by its ColorModeId name, which is a ColorMode member,
        /// and its channels are the ones ColorSpaceList gives for that mode.
        /// </summary>
        [Fact]
        public void EveryMeasurementClassIsKeyedByItsColorModeName()
        {
            List<MeasurementData> all = new List<MeasurementData>
            {
                new XYZ(), new Lvxy(), new Lvudvd(), new LvTcpDuv(), new LvDwPe(), new Lv()
            };
            foreach (MeasurementData data in all)
            {
                Assert.Equal(data.GetType().Name, data.ColorModeId.ToString());
                Assert.True(Enum.IsDefined(typeof(ColorMode), data.GetType().Name));
                Assert.Equal(ColorSpaceList.GetList(data.ColorModeId), data.ColorSpaceValue.Keys.ToList());
            }
        }
    }
}
