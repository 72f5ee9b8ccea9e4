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
    /// Close-up lens class.
    /// </summary>
    public class ComboCloseupLensData : BaseComboData<string>, INotifyPropertyChanged
    {
        /// <summary>
        /// PropertyChangedEventHandler Initialization
        /// </summary>
        private PropertyChangedEventHandler mPropertyChanged;

        /// <summary>
        /// Initializes a new instance of the ComboCloseupLensData class.
        /// </summary>
        public ComboCloseupLensData()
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
        /// Receive data searched
        /// </summary>
        /// <param name="data">PA command data</param>
        /// <returns>result data</returns>
        public override int FindData(string data)
        {
            int i = 0;
            foreach (ComboValue<string> item in this.ItemsData)
            {
                if (item.ComboData.Equals(data))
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
        public void ComboBoxRefresh(object langChangedEventSubscribe)
        {
            this.FillItemsData();
        }

        /// <summary>
        /// update ComboBox
        /// </summary>
        private void FillItemsData()
        {
            // Order is no lens 0, then No.153, No.135, No.122 and No.110, the values of
            // CloseUpLensType.
            this.ItemsData = new ObservableCollection<ComboValue<string>>()
            {
                new ComboValue<string>(TranslationManager.Instance.Translate(ComboCloseUpLensConst.NONE).ToString()),
                new ComboValue<string>(TranslationManager.Instance.Translate(ComboCloseUpLensConst.NO153).ToString()),
                new ComboValue<string>(TranslationManager.Instance.Translate(ComboCloseUpLensConst.NO135).ToString()),
                new ComboValue<string>(TranslationManager.Instance.Translate(ComboCloseUpLensConst.NO122).ToString()),
                new ComboValue<string>(TranslationManager.Instance.Translate(ComboCloseUpLensConst.NO110).ToString())
            };
        }
    }
}
