using System.Collections.ObjectModel;

namespace Peaks_LightColorApplication.Model.ComboBoxSelectionBase
{
    /// <summary>
    /// ドロップダウンリスト管理用基底クラス
    /// </summary>
    /// <typeparam name="T">リストに設定するプロパティ値型</typeparam>
    public abstract class BaseComboData<T> : ObservableCollection<ComboValue<T>>
    {
        /// <summary>
        /// 表示用ドロップダウンリスト
        /// </summary>
        public ObservableCollection<ComboValue<T>> ItemsData { get; set; }

        /// <summary>
        /// 選択アイテム
        /// </summary>
        public ComboValue<T> SelectedItem { get; set; }

        /// <summary>
        /// 選択アイテムのインデックス
        /// </summary>
        public int SelectedIndex { get; set; }

        /// <summary>
        /// 指定したデータ値の選択アイテムのインデックスを返す。
        /// </summary>
        /// <param name="data">指定データ値</param>
        /// <returns>選択アイテムのインデックス</returns>
        public abstract int FindData(T data);
    }
}
