/*
 * Declares commands to select a user-calibration channel and set calibration data for a color
 * space and calibration type.
 */
using Dradevio;
using Peaks_LightColorApplication.Model;

namespace Peaks_LightColorApplication.ViewModel
{
    public interface IUserCalibrationCmd
    {
        ReturnMessage SetUserCalibrationChannnel(object ctrl, int ch);

        ReturnMessage SetUserCalibrationData(ColorMode colorSpace, CalibType calibType);
    }
}
