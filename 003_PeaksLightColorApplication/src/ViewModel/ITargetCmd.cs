/*
 * Declares commands to select a target channel, store a channel's measurement data, and read its
 * target data and color mode.
 */
using Dradevio;
using Peaks_LightColorApplication.Model;

namespace Peaks_LightColorApplication.ViewModel
{
    public interface ITargetCmd
    {
        ReturnMessage SetTargetChannnel(object ctrl, int ch);

        ReturnMessage SetTargetChannelData(int ch, MeasurementData measData);

        ReturnMessage GetTargetData(int ch, StandardValueArray targetDataList, out ColorMode colorMode);
    }
}
