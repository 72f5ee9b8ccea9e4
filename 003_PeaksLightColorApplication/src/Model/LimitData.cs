using System;

namespace Peaks_LightColorApplication.Model
{
    /// <summary>
    /// 下限値・上限値の規格
    /// </summary>
    /// <typeparam name="T">値の型</typeparam>
    public class LimitData<T> where T : IComparable<T>
    {
        /// <summary>
        /// 下限値
        /// </summary>
        public T LowerValue { get; set; }

        /// <summary>
        /// 上限値
        /// </summary>
        public T UpperValue { get; set; }

        /// <summary>
        /// 上限値を超えているか
        /// </summary>
        /// <param name="value">判定値</param>
        /// <returns>上限値より大きい場合true</returns>
        public bool IsUpper(T value)
        {
            return value.CompareTo(this.UpperValue) > 0;
        }

        /// <summary>
        /// 下限値を下回っているか
        /// </summary>
        /// <param name="value">判定値</param>
        /// <returns>下限値より小さい場合true</returns>
        public bool IsLower(T value)
        {
            return value.CompareTo(this.LowerValue) < 0;
        }
    }
}
