namespace Peaks_LightColorApplication.View
{
    /// <summary>
    /// エラー表示種類
    /// </summary>
    public enum InputValueErrorClass : int
    {
        /// <summary>
        /// なし
        /// </summary>
        NoError,
        /// <summary>
        /// Lv
        /// </summary>
        LvError,
        /// <summary>
        /// Color
        /// </summary>
        ColorError,
        /// <summary>
        /// XYZ
        /// </summary>
        XYZError,
        /// <summary>
        /// 例外
        /// </summary>
        ExceptionError,
        /// <summary>
        /// オーバーフロー
        /// </summary>
        OverUnderDisplay
    };
}
