namespace TORMETO.UITools
{
    /// <summary>待機ダイアログが別スレッドで実行する処理</summary>
    public delegate void ExecuteCallback(WaitContext context, object executeState);
}
