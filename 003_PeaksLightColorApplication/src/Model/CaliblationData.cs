/*
 * Holds calibration data: four OptionalCalibratedValue correction sets used for red, green, blue
 * and white measurement, a Dradevio user calibration record, and lists of measured and corrected
 * data, plus the version and mode fields inherited from ValueData.
 */
using Dradevio;
using System.Collections.Generic;

namespace Peaks_LightColorApplication.Model
{
    /// <summary>
    /// キャリブレーションデータクラス
    /// </summary>
    public class CaliblationData : ValueData
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public CaliblationData()
        {
            // The four correction values are created here, so they are non-null after
            // construction, while CalibData and both lists stay null until a caller assigns them.
            RedValue = new OptionalCalibratedValue();
            GreenValue = new OptionalCalibratedValue();
            BlueValue = new OptionalCalibratedValue();
            WhiteValue = new OptionalCalibratedValue();
        }

        /// <summary>
        /// Red用補正値（R=(255,0,0)の測定に使用する測定治具）
        /// </summary>
        public OptionalCalibratedValue RedValue { get; set; }

        /// <summary>
        /// Green用補正値（R=(0,255,0)の測定に使用する測定治具）
        /// </summary>
        public OptionalCalibratedValue GreenValue { get; set; }

        /// <summary>
        /// Blue用補正値（R=(0,0,255)の測定に使用する測定治具）
        /// </summary>
        public OptionalCalibratedValue BlueValue { get; set; }

        /// <summary>
        /// White用補正値（R=(255,255255)の測定に使用する測定治具）
        /// </summary>
        public OptionalCalibratedValue WhiteValue { get; set; }

        public Dradevio.UserCalibData CalibData { get; set; }
        public List<Dradevio.MeasurementData> MeasurementDataList { get; set; }
        public List<Dradevio.MeasurementData> CorrectDataList { get; set; }
    }
}
