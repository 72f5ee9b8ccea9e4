namespace Peaks_LightColorApplication.ViewModel.ComboBoxSelection
{
    using System;
    using System.Collections.ObjectModel;
    using System.ComponentModel;
    using System.Threading;
    using Peaks_LightColorApplication.Model;
    using Peaks_LightColorApplication.Model.ComboBoxSelectionBase;

    /// <summary>
    /// Class to handle languages.
    /// </summary>
    internal class ComboLanguageDataForInst : BaseComboData<string>, INotifyPropertyChanged
    {
        /// <summary>
        /// PropertyChangedEventHandler Initialization
        /// </summary>
        private PropertyChangedEventHandler mPropertyChanged;

        /// <summary>
        /// Initializes a new instance of the ComboLanguageDataForInst class.
        /// </summary>
        public ComboLanguageDataForInst()
        {
            // Builds the list before any screen can bind, so no handler is attached yet and the
            // notification raised here reaches nobody.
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
                // Replacing the whole collection, rather than editing it, raises the notification
                // that makes a bound combo box reload.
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
            // Returns the zero-based position of the first item whose text matches exactly
            // (ordinal, case-sensitive). Returns -1 when nothing matches or data is null.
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
            // With no subscribers this does nothing.
            if (this.mPropertyChanged != null)
            {
                this.mPropertyChanged(this, new PropertyChangedEventArgs(name));
            }
        }

        /// <summary>
        /// ComboBoxRefresh method to handling Language Changed Trigger 
        /// </summary>
        /// <param name="langChangedEventSubscribe"> object item </param>
        private void ComboBoxRefresh(object langChangedEventSubscribe)
        {
            // The argument is ignored. A rebuild gives the same texts in the same order, so
            // existing positions stay valid.
            this.FillItemsData();
        }

        /// <summary>
        /// update ComboBox
        /// </summary>
        private void FillItemsData()
        {
            // Positions are fixed: English 0, Japanese 1, Chinese 2. Each name is written in its
            // own script and is not translated.
            this.ItemsData = new ObservableCollection<ComboValue<string>>()
            {
                new ComboValue<string>("English"),
                new ComboValue<string>("日本語"),
                new ComboValue<string>("中文")
            };
        }
    }
}
