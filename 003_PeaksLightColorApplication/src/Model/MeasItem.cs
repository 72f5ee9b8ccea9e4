namespace Peaks_LightColorApplication.Model
{
    /// <summary>
    /// 判定した値の並び（Lv, 値1, 値2, Lv）の位置
    /// </summary>
    public enum MeasItem : byte
    {
        /// <summary>
        /// 末尾の輝度（判定時に0かどうかを見る値）
        /// </summary>
        No = 3
    }
}
