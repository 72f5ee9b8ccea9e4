namespace Peaks_LightColorApplication.ViewModel
{
    /// <summary>
    /// スプラッシュメッセージデータクラス。
    /// </summary>
    public class SplashMessageData
    {
        /// <summary>
        /// スプラッシュ画面に表示するメッセージ。
        /// </summary>
        public string SplashMessage { get; set; }
    }
}
