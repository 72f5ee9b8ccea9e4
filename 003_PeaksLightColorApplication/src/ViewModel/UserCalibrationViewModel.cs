/*
 * Supplies the ten items U01 through U10 for the user-calibration channel combo box and finds a
 * channel label's position among them.
 */
using Peaks_LightColorApplication.Model;
using Peaks_LightColorApplication.Model.ComboBoxSelectionBase;
using System;
using System.Collections.ObjectModel;

namespace Peaks_LightColorApplication.ViewModel
{
    /// <summary>
    /// ユーザー校正チャンネル選択用ViewModel
    /// </summary>
    public class UserCalibrationViewModel : BaseComboData<string>
    {

        /// <summary>
        /// ユーザー校正チャンネル選択用コンボボックスメンバーを生成。
        /// </summary>
        public UserCalibrationViewModel()
        {
            ItemsData = new ObservableCollection<ComboValue<string>>();

            for (int i = 1; i <= 10; i++)
            {
                // {0:00} pads to two digits, so i = 1 gives U01 and i = 10 gives U10.
                string channel = string.Format("U{0:00}", i);
                ComboValue<string> tmpComb = new ComboValue<string>(channel);
                ItemsData.Add(tmpComb);
            }
        }

        /// <summary>
        /// Searches the items in order by string equality and returns the zero-based position, so
        /// U03 gives 2, or -1 when no item matches.
        /// </summary>
        public override int FindData(string data)
        {
            int i = 0;
            foreach (ComboValue<string> comboItem in ItemsData)
            {
                var tempChange = comboItem.ComboData;
                if (tempChange.Equals(data))
                {
                    return i;
                }
                i++;
            }

            return -1;
        }
    }
}
