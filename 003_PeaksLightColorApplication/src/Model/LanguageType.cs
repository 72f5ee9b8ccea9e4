namespace Peaks_LightColorApplication.Model
{
    /// <summary>
    /// 画面の表示言語（iniファイルのLanguageの値、0:英語 1:日本語 …）
    /// </summary>
    public enum LanguageType
    {
        /// <summary>
        /// 日本語
        /// </summary>
        Japanese = 1
    }
}
