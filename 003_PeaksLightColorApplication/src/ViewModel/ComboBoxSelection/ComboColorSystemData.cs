/*
 * Supplies a fixed list of color-system choices for a combo box and finds an entry's position by
 * its text. The constructor fills the list, assigning ItemsData raises PropertyChanged so a bound
 * view reloads, and FindData walks that list in order.
 */
using Peaks_LightColorApplication.Model;
using Peaks_LightColorApplication.Model.ComboBoxSelectionBase;
using System.Collections.ObjectModel;
using System.ComponentModel;

namespace Peaks_LightColorApplication.ViewModel.ComboBoxSelection
{
    public class ComboColorSystemData : BaseComboData<string>, INotifyPropertyChanged
    {
        public ComboColorSystemData()
        { FillItemsData(); }

        protected override event PropertyChangedEventHandler PropertyChanged;

        public ObservableCollection<ComboValue<string>> ItemsData
        {
            get { return ItemsDataValue; }
            set { ItemsDataValue = value; OnNotifyPropertyChanged("ItemsData"); }
        }

        private ObservableCollection<ComboValue<string>> ItemsDataValue { get; set; }

        /// <summary>
        /// Returns the zero-based position of the first entry whose ComboData equals data, or -1 if
        /// none matches; for example "X,Y,Z" gives 3.
        /// </summary>
        public override int FindData(string data)
        {
            int Index = 0;

            foreach (ComboValue<string> item in this.ItemsData)
            {
                if (item.ComboData.Equals(data)) { return Index; }
                Index++;
            }
            return -1;
        }

        public void OnNotifyPropertyChanged(string name)
        {
            // The null check matters because raising an event that has no subscribers would throw.
            if (PropertyChanged != null)
            { PropertyChanged(this, new PropertyChangedEventArgs(name)); }
        }

        /// <summary>
        /// Ignores its argument and rebuilds the list, so listeners get a PropertyChanged for
        /// ItemsData.
        /// </summary>
        private void ComboBoxRefresh(object langChangedEventSubscribe)
        { FillItemsData(); }

        private void FillItemsData()
        {
            // Assigning through the ItemsData setter, not the backing property, is what raises the
            // change notification.
            ItemsData = new ObservableCollection<ComboValue<string>>()
            {
               new ComboValue<string>("Lv,x,y"),
               new ComboValue<string>("Lv,u\',v\'"),
               new ComboValue<string>("Lv,Tcp,duv"),
                           new ComboValue<string>("X,Y,Z"),
               new ComboValue<string>("Lv,λd,Pe"),
             };
        }
    }
}
