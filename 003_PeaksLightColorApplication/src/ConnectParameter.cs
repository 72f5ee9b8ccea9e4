namespace Peaks_LightColorApplication
{
    /// <summary>
    /// 接続状態表示イベントハンドラ
    /// </summary>
    /// <param name="sender">イベント発生オブジェクト</param>
    /// <param name="e">イベント引数</param>
    public delegate void ConnectDiplayEventHandler(object sender, Peaks_LightColorApplication.Model.ParamEventArgs e);

    /// <summary>
    /// 活性化デリゲート
    /// </summary>
    /// <param name="flg">bool型:true(活性化)</param>
    public delegate void EnableDelegate(bool flg);
}
