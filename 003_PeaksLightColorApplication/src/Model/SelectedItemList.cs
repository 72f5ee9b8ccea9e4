/*
 * Holds a ListBox, a selected index in it and a list of checked item indexes. SelectedChildIndex
 * is a public field that starts as an empty list, while the ListBox starts as null and the index
 * as 0.
 */
using System.Collections.Generic;
using System.Windows.Controls;

namespace Peaks_LightColorApplication.Model
{
    public class SelectedItemList
    {
        /// <summary>
        /// 親リストの表示項目保持用プロパティ
        /// </summary>
        public ListBox SelectedParentList
        {
            get;set;
        }
        /// <summary>
        /// 親リストの選択インデックス保持用プロパティ
        /// </summary>
        public int SelectedParentListIndex
        {
            get;set;
        }


        /// <summary>
        /// Check項目のインデックスリスト
        /// </summary>
        public List<int> SelectedChildIndex = new List<int>();
     
    }
}
