namespace Peaks_LightColorApplication.ViewModel
{
    using System;
    using System.Collections.ObjectModel;
    using System.ComponentModel;
    using System.Threading;
    using Selretec.Translation;
    using Peaks_LightColorApplication.Model;
    using Peaks_LightColorApplication.Model.ComboBoxSelectionBase;

    /// <summary>
    /// Manual Timer Selection class.
    /// </summary>
    public class ComboManualTimeData : BaseComboData<string>, INotifyPropertyChanged
    {
        /// <summary>
        /// PropertyChangedEventHandler Initialization
        /// </summary>
        private PropertyChangedEventHandler mPropertyChanged;

        /// <summary>
        /// Initializes a new instance of the ComboManualTimeData class.
        /// </summary>
        public ComboManualTimeData()
        {
            // Fills the list before any binding exists, so the notification raised by the setter
            // reaches no handler.
            this.FillItemsData();
        }

        /// <summary>
        /// Event Initiation for Property Changed
        /// </summary>
        protected override event PropertyChangedEventHandler PropertyChanged
        {
            /// <summary>
            /// Initiate Eventhandler
            /// </summary>
            add
            {
                PropertyChangedEventHandler previousHandler;
                PropertyChangedEventHandler currentHandler = this.mPropertyChanged;
                do
                {
                    previousHandler = currentHandler;
                    PropertyChangedEventHandler updatedHandler = (PropertyChangedEventHandler)Delegate.Combine(previousHandler, value);
                    // Stores the combined list only if no other thread changed the field since it
                    // was read. Otherwise the loop retries with the newer value, so no
                    // subscription is lost.
                    currentHandler = Interlocked.CompareExchange(ref this.mPropertyChanged, updatedHandler, previousHandler);
                }
                while (currentHandler != previousHandler);
            }

            /// <summary>
            /// remove Eventhandler
            /// </summary>
            remove
            {
                PropertyChangedEventHandler previousHandler;
                PropertyChangedEventHandler currentHandler = this.mPropertyChanged;
                do
                {
                    previousHandler = currentHandler;
                    PropertyChangedEventHandler updatedHandler = (PropertyChangedEventHandler)Delegate.Remove(previousHandler, value);
                    // Same retry as in add. Removing a handler that is not attached leaves the
                    // list as it was.
                    currentHandler = Interlocked.CompareExchange(ref this.mPropertyChanged, updatedHandler, previousHandler);
                }
                while (currentHandler != previousHandler);
            }
        }

        /// <summary>
        ///  Gets or sets collection property of list
        /// </summary>
        public ObservableCollection<ComboValue<string>> ItemsData
        {
            get
            {
                return this.ItemsDataValue;
            }

            set
            {
                // Replacing the collection raises the notification that makes a bound combo box
                // reload.
                this.ItemsDataValue = value;
                this.OnNotifyPropertyChanged("ItemsData");
            }
        }

        /// <summary>
        /// Gets or sets ItemsDataValue
        /// </summary>
        private ObservableCollection<ComboValue<string>> ItemsDataValue { get; set; }

        /// <summary>
        /// ToString Override
        /// </summary>
        /// <returns>Selected ITems</returns>
        public override string ToString()
        {
            // Expects an item to be selected. With none, reading ComboData fails.
            ComboValue<string> item = this.SelectedItem;
            return item.ComboData;
        }

        /// <summary>
        /// Receive data searched
        /// </summary>
        /// <param name="data">PA command data</param>
        /// <returns>result data</returns>
        public override int FindData(string data)
        {
            int i = 0;
            // Returns the zero-based position of the first exact, case-sensitive match, or -1. The
            // position is value × 10 − 1, e.g. "1.5" is at 14.
            foreach (ComboValue<string> item in this.ItemsData)
            {
                string str = item.ComboData;
                if (str.Equals(data))
                {
                    return i;
                }

                i++;
            }

            return -1;
        }

        /// <summary>
        /// Select and Return Eventhandler
        /// </summary>
        /// <param name="name">string for binding</param>
        public void OnNotifyPropertyChanged(string name)
        {
            if (this.mPropertyChanged != null)
            {
                this.mPropertyChanged(this, new PropertyChangedEventArgs(name));
            }
        }

        /// <summary>
        /// ComboBoxRefresh method to handling Language Changed Trigger 
        /// </summary>
        /// <param name="langChangedEventSubscribe">object item </param>
        private void ComboBoxRefresh(object langChangedEventSubscribe)
        {
            // The argument is ignored. The rebuild yields the same 30 values in the same order.
            this.FillItemsData();
        }

        /// <summary>
        /// update ComboBox
        /// </summary>
        private void FillItemsData()
        {
            this.ItemsData = new ObservableCollection<ComboValue<string>>();

            // Counts in integers and scales each one, so rounding errors never build up from step
            // to step.
            for (int dataViewTimerIndex = 1; dataViewTimerIndex <= 30; dataViewTimerIndex++)
            {
                // "f1" rounds to one decimal, e.g. 3 × 0.1 = 0.30000000000000004 gives "0.3". No
                // format provider is passed, so the decimal separator follows the current culture,
                // and searched text must use the same separator.
                string strAppendedDataViewIndex = string.Format("{0:f1}", dataViewTimerIndex * 0.1);
                ComboValue<string> itemData = new ComboValue<string>(strAppendedDataViewIndex);
                this.ItemsData.Add(itemData);
            }
        }
    }
}
