/*
 * Supplies a fixed combo list of ten reference labels, T01 to T10, built once in the constructor,
 * and finds a label's position by exact string match.
 */
using System;
using System.Linq;
using Peaks_LightColorApplication.Model;
using Peaks_LightColorApplication.Model.ComboBoxSelectionBase;
using System.Collections.ObjectModel;

namespace Peaks_LightColorApplication.ViewModel
{
    public class ComboReferenceNumber : BaseComboData<string>
    {
        #region Constructors =================================

        public ComboReferenceNumber()
        {
            ItemsData = new ObservableCollection<ComboValue<string>>();

            for (int i = 1; i <= 10; i++)
            {
                // The 00 format pads the number to two digits: i = 1 gives T01, and i = 10 gives
                // T10.
                string comboStr = string.Format("T{0:00}", i);

                ComboValue<string> combo = new ComboValue<string>(comboStr);
                this.ItemsData.Add(combo);
            }
        }

        #endregion ===========================================

        #region Public Method ================================

        /// <summary>
        /// Returns the zero-based index of the first exact match, or -1 when the loop runs past
        /// every item. For example, T03 gives 2 and T11 gives -1.
        /// </summary>
        public override int FindData(string data)
        {
            int posi = 0;
            foreach (ComboValue<string> combo in this.ItemsData)
            {
                string item = combo.ComboData;
                if (item.Equals(data))
                {
                    break;
                }

                posi++;
            }

            if (posi == this.ItemsData.Count)
            {
                // Not found
                return -1;
            }

            return posi;
        }

        #endregion ===========================================

    }
}
