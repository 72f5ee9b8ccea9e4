using Peaks_LightColorApplication.Model.ComboBoxSelectionBase;
using System.Collections.ObjectModel;

namespace Peaks_LightColorApplication.Model
{
    /// <summary>
    /// 色空間用リスト管理クラス
    /// </summary>
    public class ComboColorSystemData : BaseComboData<string>
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public ComboColorSystemData()
        {
            // Entries fill ItemsData, which is a separate collection from the items of this class
            // itself.
            ItemsData = new ObservableCollection<ComboValue<string>>
            {
                new ComboValue<string>("Lv,x,y"),
                new ComboValue<string>("Lv,u',v'"),
                new ComboValue<string>("Lv,Tcp,duv"),
                new ComboValue<string>("X,Y,Z"),
                new ComboValue<string>("Lv,λd,Pe")
            };
        }

        /// <summary>
        /// 指定したデータ値の選択アイテムのインデックスを返す。
        /// </summary>
        /// <param name="data">指定データ値</param>
        /// <returns>選択アイテムのインデックス</returns>
        public override int FindData(string data)
        {
            // It returns -1 when nothing matches, and a null ComboData in the list throws
            // NullReferenceException.
            int index = 0;
            foreach (var item in ItemsData)
            {
                if (item.ComboData.Equals(data))
                {
                    return index;
                }

                index++;
            }

            return -1;
        }
    }
}
