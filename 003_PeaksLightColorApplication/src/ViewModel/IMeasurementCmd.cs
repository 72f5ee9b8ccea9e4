/*
 * Declares one-shot, continuous, display and triggered measurement runs, plus one that returns
 * data keyed by int; results come back through out parameters alongside a ReturnMessage.
 */
using Dradevio;
using Peaks_LightColorApplication.Model;
using System.Collections.Generic;

namespace Peaks_LightColorApplication.ViewModel
{
    public interface IMeasurementCmd
    {
        ReturnMessage OneshotMeasurementExecution(out List<object> sendList);

        ReturnMessage ContiniousDisplayMeasurementExecution(out List<object> sendList, out bool dataSet);

        ReturnMessage ContiniousMeasurementExecution(out List<object> sendList, bool stopFlg = false);

        /// <summary>
        /// finish is passed by ref, so an implementation can both read and update the caller's
        /// flag.
        /// </summary>
        ReturnMessage TriggerDisplayMeasurementExecution(out List<object> sendList, out bool dataSet, ref bool finish);

        ReturnMessage MeasurementExecution(out Dictionary<int, MeasurementData> measurementData);
    }
}
