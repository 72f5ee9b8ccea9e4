/*
 * Builds the measurement-condition choices for a combo box from DisplayItemsDataName's condition
 * name list. It keeps only eight names and translates each through TranslationManager into
 * ItemsData. Construction runs FillItemsData, which calls DefaultItems with selection 0, so
 * ItemsData is filled as soon as the object exists. DefaultItems stores the selection in
 * csLsSelected before GetItemsData reads it to choose the list. Listeners subscribe through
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
    public class ListMeasCond : BaseComboData<string>, INotifyPropertyChanged
    {
        /// <summary>
        /// Static, so every instance shares this one list for the life of the process.
        /// </summary>
        public static List<string> ID = new List<string>();

        #region Member define =================================
        /// <summary>
        /// The selection from DefaultItems, which GetItemsData passes to DisplayItemsDataName; it
        /// is 0 after construction.
        /// </summary>
        private int csLsSelected;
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
            // CompareExchange publishes it only if the field still holds that snapshot. If not,
            // the loop retries on the newer value, so concurrent changes are not lost.
            add
            {
                PropertyChangedEventHandler handler = this.userPropertyChanged;
                PropertyChangedEventHandler assumed;

                do
                {
                    assumed = handler;
                    PropertyChangedEventHandler newHander =
                        (PropertyChangedEventHandler)Delegate.Combine(assumed, value);
                    handler = System.Threading.Interlocked.CompareExchange(ref this.userPropertyChanged, newHander, assumed);
                }
                while (handler != assumed);

            }
            // Uses the same retry loop with Delegate.Remove; removing an unknown handler leaves
            // the list unchanged.
            remove
            {
                PropertyChangedEventHandler handler = this.userPropertyChanged;
                PropertyChangedEventHandler assumed;

                do
                {
                    assumed = handler;
                    PropertyChangedEventHandler newHander =
                        (PropertyChangedEventHandler)Delegate.Remove(assumed, value);
                    handler = System.Threading.Interlocked.CompareExchange(ref this.userPropertyChanged, newHander, assumed);
                }
                while (handler != assumed);
            }
        }

        public ObservableCollection<ComboValue<string>> ItemsData
        {
            get { return this.ItemsDataValue; }
            // Replacing the collection raises the ItemsData notification; changes inside it are
            // reported by the ObservableCollection.
            set
            {
                this.ItemsDataValue = value;
                this.OnNotifyPropertyChanged("ItemsData");
            }
        }

        private ObservableCollection<ComboValue<string>> ItemsDataValue
        {
            get;
            set;
        }
        #endregion ===========================================

        #region Constructors ==================================

        public ListMeasCond()
            : base()
        {
            // Fills the list with selection 0 before any caller can subscribe, so the first
            // ItemsData notification reaches no handler.
            this.FillItemsData();
        }

        #endregion ===========================================

        #region Public Method =================================

        /// <summary>
        /// Rebuilds ItemsData from the condition names in key order. Only the eight names below are
        /// translated and added, and all others are dropped.
        /// </summary>
        public void DefaultItems(int sel = 0)
        {
            this.ClearItems();
            this.csLsSelected = sel;
            Dictionary<int, string> data = this.GetItemsData();
            int posi = 0;
            string str;

            // The first call creates the collection through the setter. Later calls clear the
            // existing instance, so bound views keep their reference.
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
                // A null name ends the fill early and keeps the items added so far.
                if (str == null)
                {
                    return;
                }
                else if (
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
        /// Skips empty names and numbers the rest from 0 with no gaps, so DefaultItems can index 0
        /// to Count - 1. For example, A, empty, B give {0: A, 1: B}.
        /// </summary>
        public Dictionary<int, string> GetItemsData()
        {
            Dictionary<int, string> data = new Dictionary<int, string>();
            int posi = 0;
            DisplayItemsDataName DisplayITem = new DisplayItemsDataName(this.csLsSelected);
            string[] tmpData = DisplayITem.GetMeasCondNameList();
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
        /// Searches ItemsData; returns the index or -1.
        /// </summary>
        public override int FindData(string data)
        {
            int posi = 0;
            // The loop stops at the first match, so posi counts the items before it, and the first
            // duplicate wins.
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
            // No subscribers leaves the field null, and then nothing is raised.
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
        /// Rebuilds the list with the default selection 0; the constructor relies on this to fill
        /// ItemsData.
        /// </summary>
        private void FillItemsData()
        {
            this.DefaultItems();
        }
        #endregion ===========================================
    }
}
