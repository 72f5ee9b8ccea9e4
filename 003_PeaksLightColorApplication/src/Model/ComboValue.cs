/*
 * Wraps a single value of type T as one drop-down entry and exposes it for reading and writing
 * through the ComboData property.
 */
namespace Peaks_LightColorApplication.Model
{
    /// <summary>
    /// ドロップダウンリストの表示データクラス
    /// </summary>
    /// <typeparam name="T">プロパティ値の型</typeparam>
    public class ComboValue<T>
    {
        #region プライベート変数

        /// <summary>
        /// プロパティ値
        /// </summary>
        private T comboData = default(T);

        #endregion プライベート変数

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="data">プロパティ値</param>
        public ComboValue(T data)
        {
            // The value is stored exactly as given, including null for reference types, so code
            // that compares ComboData has to allow for a null entry.
            this.comboData = data;
        }

        #region プロパティ

        /// <summary>
        /// プロパティ値を取得設定する。
        /// </summary>
        public T ComboData
        {
            get
            {
                return this.comboData;
            }

            set
            {
                this.comboData = value;
            }
        }

        #endregion プロパティ

    }
}
