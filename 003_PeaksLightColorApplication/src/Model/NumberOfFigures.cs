namespace Peaks_LightColorApplication.Model
{
    /// <summary>
    /// 計測表示桁数
    /// </summary>
    public enum NumberOfFigures : uint
    {
        /// <summary>
        /// 0桁
        /// </summary>
        Notthing,
        /// <summary>
        /// 1桁
        /// </summary>
        Digit1,
        /// <summary>
        /// 2桁
        /// </summary>
        Digit2,
        /// <summary>
        /// 3桁
        /// </summary>
        Digit3,
        /// <summary>
        /// 4桁
        /// </summary>
        Digit4
    }
}
