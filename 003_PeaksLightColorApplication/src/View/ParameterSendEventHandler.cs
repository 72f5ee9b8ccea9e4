namespace Peaks_LightColorApplication.View
{
    /// <summary>
    /// パラメータ送信イベントハンドラ
    /// </summary>
    /// <param name="sender">呼び出し側の情報</param>
    /// <param name="e">パラメータ情報</param>
    public delegate void ParameterSendEventHandler(object sender, Peaks_LightColorApplication.Model.ParamEventArgs e);
}
