namespace Peaks_LightColorApplication.ViewModel
{
    using System;
    using System.Collections.ObjectModel;
    using System.ComponentModel;
    using System.Threading;
    using Peaks_LightColorApplication.Model;
    using Peaks_LightColorApplication.Model.ComboBoxSelectionBase;

    /// <summary>
    /// Drop-down source whose entries are built in code, in the shape of the combo classes beside
    /// it: a notifying ItemsData, FindData over it, and a rebuild when the language changes.
    /// </summary>
    public abstract class ComboListData : BaseComboData<string>, INotifyPropertyChanged
    {
        /// <summary>
        /// PropertyChangedEventHandler Initialization
        /// </summary>
        private PropertyChangedEventHandler mPropertyChanged;

        /// <summary>
        /// Initializes a new instance of the ComboListData class.
        /// </summary>
        protected ComboListData()
        {
            // Fills the list before any binding exists, so the notification raised by the setter
            // reaches no handler.
            this.ItemsData = this.CreateItems();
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
        public new ObservableCollection<ComboValue<string>> ItemsData 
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
            this.ItemsData = this.CreateItems();
        }

        /// <summary>
        /// Builds the entries in the current language.
        /// </summary>
        /// <returns>the entries</returns>
        protected abstract ObservableCollection<ComboValue<string>> CreateItems();
    }
}
