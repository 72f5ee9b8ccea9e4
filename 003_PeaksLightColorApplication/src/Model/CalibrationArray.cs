/*
 * Keeps up minus low CaliblationData entries, each created empty by the constructor and reached
 * through a zero-based indexer; low 10 and up 13 give positions 0 to 2.
 */
namespace Peaks_LightColorApplication.Model
{
    public class CalibrationArray
    {
        private int lower;
        private CaliblationData[] array;

        public CalibrationArray(int low, int up)
        {
            lower = low;
            array = new CaliblationData[up - low];
            for (int i = 0; i < (up - low); i++)
            {
                array[i] = new CaliblationData();
            }
        }

        public CaliblationData this[int i]
        {
            get { return array[i]; }
            set { array[i] = value; }
        }

    }
}
