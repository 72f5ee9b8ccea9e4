using System;
using Peaks_LightColorApplication.Properties;

namespace Peaks_LightColorApplication.Model
{
    public class DisplayStatus
    {
        /// <summary>
        /// Invalid data, no data
        /// </summary>
        const double DataNone = float.MaxValue;

        /// <summary>
        /// It Not received data
        /// </summary>
        const double DataNotyet = float.MinValue;

        /// <summary>
        /// Get data status according to the acquired error codes
        /// </summary>
        /// <param name="errCode">Error code</param>
        /// <returns>Data status</returns>
        public string GetErrorStatusString(int errCode)
        {
            string message = string.Empty;            
            // Subtraction binds tighter than &, so the mask is (2 << 4) - 1 = 31, which keeps the
            // lower 5 bits. For example, 67 becomes 3.
            int cutCode = (errCode & (2 << 4) - 1);

            // If the error code is defined, get its message
            if (Enum.IsDefined(typeof(DisplayResult), ((uint)cutCode)))
            {
                switch ((DisplayResult)((uint)cutCode))
                {
                    case DisplayResult.NormalValue:
                        message = Resources.NORMAL_VALUE_STRING;
                        break;
                    case DisplayResult.AdSecurityOutside:
                        message = Resources.AD_SECURIYTY_OUTSIDE_STRING;
                        break;
                    case DisplayResult.AdOffsetError:
                        message = Resources.AD_OFFSET_ERROR_STRING;
                        break;
                    case DisplayResult.HardError:
                        message = Resources.HARD_ERROR_STRING;
                        break;
                    case DisplayResult.PerformanceSecurityOutside:
                        message = Resources.PERFORMANCE_SECURITY_OUTSIDE_STRING;
                        break;
                    case DisplayResult.ChromaPerformanceSecurityOutside:
                        message = Resources.CHROMA_PERFORMANCE_SECURITY_OUTSIDE_STRING;
                        break;
                    case DisplayResult.DisplaySecurityOutside:
                        message = Resources.DISPLAY_SECURITY_OUTSIDE_STRING;
                        break;
                    case DisplayResult.CalculationError:
                        message = Resources.CALCULATION_ERROR_STRING;
                        break;
                    case DisplayResult.WithoutStandardValues:
                        message = Resources.WITHOUT_STANDARD_VALUES_STRING;
                        break;
                    case DisplayResult.LowPerformanceSecurityOutside:
                        message = Resources.LOW_PERFORMANCE_SECURITY_OUTSIDE_STRING;
                        break;
                    case DisplayResult.HighPerformanceSecurityOutside:
                        message = Resources.HIGH_PERFORMANCE_SECURITY_OUTSIDE_STRING;
                        break;
                }
            }

            return message;
        }

        /// <summary>
        /// Judge the row status from the error code bit for the given index and the data value (outside area when there is no data)
        /// </summary>
        /// <param name="errCode">Error Code</param>
        /// <param name="data">data</param>
        /// <param name="index">Array's index</param>
        /// <returns>data status</returns>
        public RowStatus JudgementDisplayValue(int errCode, double data, int index)
        {

            RowStatus rowStatus = RowStatus.WithoutLightingUp;
            int cutCode = errCode >> 5;           // Drop the lower 5 bits of the error code
            // Subtraction binds tighter than >>, so the shift is 2 - index. Index 0 reads bit 7 of
            // errCode, index 1 reads bit 6 and index 2 reads bit 5.
            cutCode = (cutCode >> 2 - index) & 1;    // Bit for the given index

            if (cutCode == 1)
            {
                rowStatus = RowStatus.Flash;
            }
            else
            {
                rowStatus = RowStatus.WithoutLightingUp;
            }

            // A missing value is shown as outside the area only when its error bit is clear. When
            // the bit is set, Flash takes precedence.
            if (Math.Abs(data - DataNone) < 1E-6 && (cutCode != 1))
            {
                rowStatus = RowStatus.OutsideArea;  // Area outside
            }

            return rowStatus;
        }
    }
}
