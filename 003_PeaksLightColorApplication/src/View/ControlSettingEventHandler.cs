namespace Peaks_LightColorApplication.View
{
    /// <summary>
    /// コントロール設定イベントハンドラ
    /// </summary>
    /// <param name="sender">呼び出し側の情報</param>
    /// <param name="flg">ON[true] or OFF[false]</param>
    public delegate void ControlSettingEventHandler(object sender, bool flg);
}
