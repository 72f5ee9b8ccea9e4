/*
 * Declares a setter and an out-parameter getter for measurement setting info, each returning a
 * ReturnMessage.
 */
using Dradevio;
using Peaks_LightColorApplication.Model;

namespace Peaks_LightColorApplication.ViewModel
{
    public interface IMeasureInfoCmd
    {
        ReturnMessage SetMeasurementInfoData(MeasureSettingInfo measureInfo);

        ReturnMessage GetMeasurementInfoData(out MeasureSettingInfo measureInfo);
    }
}
