namespace TORMETO.BaseFramework
{
    /// <summary>SQL実行を中断した理由</summary>
    public enum CommandCancelledReason
    {
        /// <summary>コマンドのキャンセルによる中断以外の理由</summary>
        Other = 0,
        /// <summary>トランザクションのタイムアウトに伴う中断</summary>
        TransactionTimeout = 1,
    }
}
