namespace TORMETO.EDocIntegration
{
    /// <summary>
    /// 電子証憑の一括ジョブの状態です。
    /// </summary>
    public enum BatchJobStatus
    {
        /// <summary>実行していない</summary>
        None = 0,
        /// <summary>実行中</summary>
        Running,
        /// <summary>完了した</summary>
        Completed,
        /// <summary>取り消した</summary>
        Canceled,
        /// <summary>電子証憑の保存先との連携が閉じている（保存先に接続できない）</summary>
        IntegrationIsClosed,
    }
}
