/*
 * Holds one row of string values (a name, target number, group traits, LValue, AValue, BValue and
 * the DL/DA/DB values) and raises PropertyChanged after every assignment so bound views refresh.
 * Every setter stores first, then notifies.
 */
namespace Peaks_LightColorApplication.Model
{
    public class DemoDataListItem : System.ComponentModel.INotifyPropertyChanged
    {
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        private void OnPropertyChanged(string propertyName)
        {
            // With no subscribers, setting a property only stores the value.
            if (this.PropertyChanged != null)
            {
                this.PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
        /// <summary>
        /// Values are kept as given, so no parsing, range check or null check happens here.
        /// </summary>
        private string dataName;
        private string targetNo;
        private string groupTraits;
        private string lValue;
        private string aValue;
        private string bValue;
        private string dlValue;
        private string daValue;
        private string dbValue;

        public string DataName
        {
            // The event fires on every set, even when the new value equals the old one.
            set { this.dataName = value; this.OnPropertyChanged("DataName"); }
            get { return this.dataName; }
        }
        public string GroupTraits
        {
            set { this.groupTraits = value; this.OnPropertyChanged("GroupTraits"); }
            get { return this.groupTraits; }
        }
        public string TargetNo
        {
            set { this.targetNo = value; this.OnPropertyChanged("TargetNo"); }
            get { return this.targetNo; }
        }
        public string LValue
        {
            set { this.lValue = value; this.OnPropertyChanged("LValue"); }
            get { return this.lValue; }
        }
        public string AValue
        {
            set { this.aValue = value; this.OnPropertyChanged("AValue"); }
            get { return this.aValue; }
        }
        public string BValue
        {
            set { this.bValue = value; this.OnPropertyChanged("BValue"); }
            get { return this.bValue; }
        }
        public string DLValue
        {
            set { this.dlValue = value; this.OnPropertyChanged("DLValue"); }
            get { return this.dlValue; }
        }
        public string DAValue
        {
            set { this.daValue = value; this.OnPropertyChanged("DAValue"); }
            get { return this.daValue; }
        }
        public string DBValue
        {
            // Each name passed to OnPropertyChanged must match its property exactly, or listeners
            // filtering by name miss the change.
            set { this.dbValue = value; this.OnPropertyChanged("DBValue"); }
            get { return this.dbValue; }
        }
    }
}
