/*
 * Builds the choices for a combo box from DisplayItemsDataName's data-attribute name list. It
 * keeps only a fixed set of names, translates each through TranslationManager, and adds it to
 * ItemsData. DefaultItems stores the selection in csLsSelected, and GetItemsData then reads it to
 * choose the name list, so the selection must be set before the list is fetched. The constructor
 * builds nothing, so ItemsData stays null until DefaultItems runs. Listeners subscribe through
 * UserPropertyChanged, which OnNotifyPropertyChanged raises when ItemsData is replaced.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Peaks_LightColorApplication.Model.ComboBoxSelectionBase;
using System.ComponentModel;
using System.Collections.ObjectModel;
using Peaks_LightColorApplication.Model;

namespace Peaks_LightColorApplication.ViewModel.ComboBoxSelection
{
    public class ListDataAttribute : BaseComboData<string>, INotifyPropertyChanged
    {
        #region Member define =================================
        /// <summary>
        /// The selection passed to DefaultItems, which GetItemsData hands to DisplayItemsDataName;
        /// it is 0 until DefaultItems runs.
        /// </summary>
        private int csLsSelected;
        private ObservableCollection<ComboValue<string>> itemsData;
        #endregion ===========================================

        #region Property define ===============================
        /// <summary>
        /// Property changed event handler
        /// </summary>
        private PropertyChangedEventHandler userPropertyChanged;
        /// <summary>
        /// Property changed
        /// </summary>
        public event PropertyChangedEventHandler UserPropertyChanged
        {
            // Subscribes without a lock: the handler is combined into a snapshot, and
            // CompareExchange publishes the result only if the field still holds that snapshot. If
            // another thread changed the field in between, the returned value differs and the loop
            // retries on the fresh value, so no concurrent add or remove is lost.
            add
            {
                PropertyChangedEventHandler handler = userPropertyChanged;
                PropertyChangedEventHandler assumed;

                do
                {
                    assumed = handler;
                    PropertyChangedEventHandler newHander =
                        (PropertyChangedEventHandler)Delegate.Combine(assumed, value);
                    handler = System.Threading.Interlocked.CompareExchange(ref userPropertyChanged, newHander, assumed);
                }
                while (handler != assumed);

            }
            // Uses the same retry loop as add, with Delegate.Remove; removing a handler that was
            // never added leaves the list unchanged.
            remove
            {
                PropertyChangedEventHandler handler = userPropertyChanged;
                PropertyChangedEventHandler assumed;

                do
                {
                    assumed = handler;
                    PropertyChangedEventHandler newHander =
                        (PropertyChangedEventHandler)Delegate.Remove(assumed, value);
                    handler = System.Threading.Interlocked.CompareExchange(ref userPropertyChanged, newHander, assumed);
                }
                while (handler != assumed);
            }
        }

        //--------------------------------------------------------------
        public ObservableCollection<ComboValue<string>> ItemsData
        {
            get { return this.ItemsDataValue; }
            // Replacing the collection notifies listeners; changes inside the collection are
            // reported by the ObservableCollection itself, not here.
            set
            {
                this.ItemsDataValue = value;
                this.OnNotifyPropertyChanged("ItemsData");
            }
        }

        private ObservableCollection<ComboValue<string>> ItemsDataValue
        {
            get { return this.itemsData; }
            set { this.itemsData = value; }
        }
        #endregion ===========================================

        #region Constructors ==================================

        public ListDataAttribute()
            : base()
        {
        }

        #endregion ===========================================

        #region Public Method =================================

        /// <summary>
        /// Rebuilds ItemsData from the names in key order. Only names in the list below are
        /// translated and added, so any other source name is dropped without notice.
        /// </summary>
        public void DefaultItems(int sel = 0)
        {
            this.ClearItems();
            // Must be set before GetItemsData, which reads it to choose the name list.
            this.csLsSelected = sel;
            Dictionary<int, string> data = this.GetItemsData();
            int posi = 0;
            string str;

            // The first call creates the collection through the setter, which raises the ItemsData
            // notification. Later calls clear the same instance, so bound views keep their
            // reference.
            if (this.ItemsData == null)
            {
                ItemsData = new ObservableCollection<ComboValue<string>>();
            }
            else
            {
                this.ItemsData.Clear();
            }

            for (posi = 0; posi < data.Count; posi++)
            {
                str = data[posi];
                // A null name ends the fill early and keeps the items already added.
                if (str == null)
                {
                    return;
                }
                else if (str == "DataName" ||
                    str == "MeasCondMeasurementDate" ||
                    str == "MeasCondInstrumentName" ||
                    str == "SerialNumber" ||
                    str == "MeasCondDataCheck" ||
                    str == "MeasCondMeasurementTime" ||
                    str == "MeasCondTarget" ||
                    str == "MeasCondUsercalibrationCH" ||
                    str == "MeasCondPeakValley" ||
                    str == "MeasCondMeasurementMode" ||
                    str == "CCF" ||
                    str == "MeasCondCloseupLens" ||
                    str == "MeasCondLuminanceUnit")
                {
                    this.ItemsData.Add(new ComboValue<string>(Selretec.Translation.TranslationManager.Instance.Translate(str).ToString()));
                }
            }
        }

        public void ItemsClear()
        {
            if (null != this.ItemsData)
            {
                this.ItemsData.Clear();
            }
        }

        /// <summary>
        /// Skips empty names and numbers the rest from 0 with no gaps, which DefaultItems relies on
        /// when it reads data[0] to data[Count - 1]. For example, the names A, empty, B give {0: A,
        /// 1: B}.
        /// </summary>
        public Dictionary<int, string> GetItemsData()
        {
            Dictionary<int, string> data = new Dictionary<int, string>();
            int posi = 0;
            DisplayItemsDataName DisplayITem = new DisplayItemsDataName(this.csLsSelected);
            string[] tmpData = DisplayITem.GetDataAttributeNameList();
            foreach (string data1 in tmpData)
            {
                if (!data1.Equals(string.Empty))
                {
                    data.Add(posi++, data1);
                }
            }
            return data;
        }

        /// <summary>
        /// Searches ItemsData and returns the zero-based index or -1 when absent.
        /// </summary>
        public override int FindData(string data)
        {
            int posi = 0;
            // The loop stops at the first match, so posi counts the items before it; with
            // duplicates, the first index wins.
            foreach (ComboValue<string> combo in this.ItemsData)
            {
                if (combo.ComboData.Equals(data))
                {
                    break;
                }
                posi++;
            }
            // Not found is decided by comparing posi with the base class's Items count.
            if (posi == this.Items.Count)
            {
                // Not found
                return -1;
            }
            return posi;
        }

        #endregion ===========================================

        #region Event Handler =================================

        /// <summary>
        /// 被写像値プロパティ変更時イベント処理を行います。
        /// </summary>
        /// <param name="name"></param>
        public void OnNotifyPropertyChanged(string name)
        {
            // With no subscribers the field is null, and nothing is raised.
            if (this.userPropertyChanged != null)
            {
                this.userPropertyChanged(this, new PropertyChangedEventArgs(name));
            }
        }

        private void ComboBoxRefresh(object langChangedEventSubscribe)
        {
        }

        #endregion ===========================================

        #region Private Method ================================

        /// <summary>
        /// Rebuilds the list with the default selection 0.
        /// </summary>
        private void FillItemsData()
        {
            this.DefaultItems();
        }
        #endregion ===========================================
    }
}
