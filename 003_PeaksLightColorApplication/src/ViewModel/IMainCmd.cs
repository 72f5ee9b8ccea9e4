/*
 * Declares commands that set peak/valley, integration time, color mode or display mode for a
 * passed control and read sample data, each returning a ReturnMessage.
 */
using Dradevio;
using Peaks_LightColorApplication.Model;
using System.Collections.Generic;

namespace Peaks_LightColorApplication.ViewModel
{
    public interface IMainCmd
    {
        ReturnMessage SetPeakValley(object ctrl, PeakValley status);
   
        ReturnMessage SetIntegrationTime(object ctrl, MeasTimeMode status, double tm);

        /// <summary>
        /// measureList is passed by ref, so an implementation may replace the caller's list rather
        /// than only fill it.
        /// </summary>
        ReturnMessage ReadSampleData(int startIndex, int endIndex, LuminanceUnit unit, ref List<MeasData> measureList);

        ReturnMessage SelectColorMode(object ctrl, ColorMode mode);

        ReturnMessage SelectDisplayMode(object ctrl, DispType mode);
    }
}
