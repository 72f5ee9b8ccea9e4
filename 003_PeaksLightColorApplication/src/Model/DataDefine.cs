/*
 * Names the positions of fields inside grouped numeric records through enums that each start at 0,
 * and maps a small set of section numbers to fixed starting offsets read through read-only
 * properties. Enums that end in a _MAX member give it the count of the members before it, so it
 * can size an array or bound a loop. Nothing here changes at run time; every property returns a
 * constant or a table entry.
 */
using System;
using System.Collections.Generic;

namespace Peaks_LightColorApplication.Model
{
    using ByteAry = System.Collections.Generic.List<byte>;
    using ByteList = System.Collections.Generic.List<System.Collections.Generic.List<byte>>;
    using TestIndex = System.Int32;
    using Content = System.Collections.Generic.List<System.Collections.Generic.List<byte>>;

    public class DataDefine
    {
        /// <summary>
        /// Members run 0 to 4, so DATA_SYS_COLOR_MAX is 5.
        /// </summary>
        public enum DATA_SYS_COLOR
        {
            DATA_DISP_COLOR = 0,
            DATA_DISP_MODE,
            DATA_DISP_VALUE1,
            DATA_DISP_VALUE2,
            DATA_DISP_VALUE3,
            DATA_SYS_COLOR_MAX,
        };

        public enum DATA_DATE
        {
            DATA_DATE_YEAR = 0,
            DATA_DATE_MONTH,
            DATA_DATE_DAY,
            DATA_DATE_HOUR,
            DATA_DATE_MINUTE,
            DATA_DATE_SECOND,
            DATA_DATE_MAX,
        };

        /// <summary>
        /// Twelve members run 0 to 11, so DATA_MAS_MAX is 12, the same as the gap 18 − 6 between
        /// the third and fourth entries of indexTable.
        /// </summary>
        public enum DATA_MEAS
        {
            DATA_MES_X = 0,
            DATA_MES_Y,
            DATA_MES_Z,
            DATA_MES_DARK_X,
            DATA_MES_DARK_Y,
            DATA_MES_DARK_Z,
            DATA_MES_COUNT_X,
            DATA_MES_COUNT_Y,
            DATA_MES_RANGE_X,
            DATA_MES_RANGE_Y,
            DATA_MES_RANGE_Z,
            DATA_MES_CTRL_AD,
            DATA_MAS_MAX,
        };

        /// <summary>
        /// This enum has no closing count member; its 18 members run 0 to 17.
        /// </summary>
        public enum DATA_MEAS_COND
        {
            DATA_COND_PEAK = 0,
            DATA_COND_SAVE,
            DATA_COND_DISP_COLOR,
            DATA_COND_DISP_FORMAT,
            DATA_COND_TIME,
            DATA_COND_MANUAL_TIME,
            DATA_COND_SYNC_MEAS,
            DATA_COND_SYNC_FREQ,
            DATA_COND_CLSUP_LENS,
            DATA_COND_CONV_LENS,
            DATA_COND_BRT_UNIT,
            DATA_COND_LANGUAGE,
            DATA_COND_REGU_CALIB,
            DATA_COND_CONT_MEAS,
            DATA_COND_LCD_BRT,
            DATA_COND_USER_CALIB,
            DATA_COND_COEF_CH,
            DATA_COND_CCF,
        };

        public enum DATA_MEAS_INFO
        {
            DATA_SELECT_TIME = 0,
            DATA_MANUAL_TIME,
            DATA_MEAS_SYNC,
            DATA_SYNC_FREQ,
            DATA_CLOSEUP_LENZ,
            DATA_CONVERTER_LENZ,
            DATA_MEAS_INFO_MAX,
        };

        public enum DATA_REF_VALUE
        {
            DATA_REF_CH = 0,
            DATA_REF_DISP_COLOR,
            DATA_REF_INP_VALUE1,
            DATA_REF_INP_VALUE2,
            DATA_REF_INP_VALUE3,
            DATA_REF_INP_X,
            DATA_REF_INP_Y,
            DATA_REF_INP_Z,
            DATA_REF_VALUE_MAX,
        };

        /// <summary>
        /// Eighteen members run 0 to 17, with the coefficient members at 8 to 17, so
        /// DATA_CALIB_VALUE_MAX is 18, the same as the gap 42 − 24 between the last two entries of
        /// indexTable.
        /// </summary>
        public enum DATA_CALIB_VALUE
        {
            DATA_CALIB_CH = 0,
            DATA_CALIB_DISP_COLOR,
            DATA_CALIB_INP_VALUE1,
            DATA_CALIB_INP_VALUE2,
            DATA_CALIB_INP_VALUE3,
            DATA_CALIB_INP_X,
            DATA_CALIB_INP_Y,
            DATA_CALIB_INP_Z,
            DATA_CALIB_COEF_X1,
            DATA_CALIB_COEF_X2,
            DATA_CALIB_COEF_X3,
            DATA_CALIB_COEF_Y1,
            DATA_CALIB_COEF_Y2,
            DATA_CALIB_COEF_Y3,
            DATA_CALIB_COEF_Y4,
            DATA_CALIB_COEF_Z1,
            DATA_CALIB_COEF_Z2,
            DATA_CALIB_COEF_Z3,
            DATA_CALIB_VALUE_MAX,
        };


        /// <summary>
        /// Starting offsets chosen by the INDEX_ constants below; for example INDEX_MEAS is 2 and
        /// selects 6, and INDEX_COEF is 6 and selects 42. The entries rise strictly, so each
        /// section's length is the next entry minus its own.
        /// </summary>
        int[] indexTable = { 0, 1, 6, 18, 23, 24, 42 };

        // 項目
        private const int INDEX_CH = 0;
        /// <summary>
        /// The INDEX_ constants are positions in indexTable, not offsets; each property below
        /// passes one of them to the table.
        /// </summary>
        private const int INDEX_DATE = 1;
        private const int INDEX_MEAS = 2;
        private const int INDEX_DISP = 3;
        private const int INDEX_INFO = 4;
        private const int INDEX_CALIB = 5;
        private const int INDEX_COEF = 6;

        /// <summary>
        /// Returns the constant 0 without reading the table, which gives the same value as
        /// indexTable[0].
        /// </summary>
        public int ChIndex
        {
            get { return INDEX_CH; }
        }

        public int DataTimeIndex
        {
            get { return indexTable[INDEX_DATE]; }
        }

        public int MeasValueIndex
        {
            get { return indexTable[INDEX_MEAS]; }
        }

        public int DispValueIndex
        {
            get { return indexTable[INDEX_DISP]; }
        }

        public int MeasInfoIndex
        {
            get { return indexTable[INDEX_INFO]; }
        }

        public int CaliblationIndex
        {
            get { return indexTable[INDEX_CALIB]; }
        }

        /// <summary>
        /// Reads the last table entry through INDEX_COEF, so it returns 42.
        /// </summary>
        public int ReferenceValue
        {
            get { return indexTable[INDEX_COEF]; }
        }
    }
}
