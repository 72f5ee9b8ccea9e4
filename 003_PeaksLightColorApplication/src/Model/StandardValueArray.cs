namespace Peaks_LightColorApplication.Model
{
    /// <summary>
    /// Fixed-size array of target entries, built like CalibrationArray: the bounds low and up are
    /// taken as [low, up) and the indexer takes the channel number as the index.
    /// </summary>
    public class StandardValueArray
    {
        private StandardValueData[] array;

        public StandardValueArray(int low, int up)
        {
            array = new StandardValueData[up - low];
            for (int i = 0; i < (up - low); i++)
            {
                array[i] = new StandardValueData();
            }
        }

        /// <summary>
        /// Indexes from 0 on the backing array.
        /// </summary>
        public StandardValueData this[int i]
        {
            get { return array[i]; }
            set { array[i] = value; }
        }
    }
}
