using System.Collections.ObjectModel;

namespace Peaks_LightColorApplication.ViewModel
{
    /// <summary>
    /// 結果テーブルの行データの基底クラス
    /// </summary>
    /// <typeparam name="T">行データの型</typeparam>
    public abstract class BaseData<T>
    {
        /// <summary>
        /// 結果テーブルの行（グリッドとグラフが参照する）
        /// </summary>
        public ObservableCollection<T> DataList { get; set; } = new ObservableCollection<T>();

        /// <summary>
        /// 追加したサンプル数
        /// </summary>
        public int SampleCount { get; set; }
    }
}
