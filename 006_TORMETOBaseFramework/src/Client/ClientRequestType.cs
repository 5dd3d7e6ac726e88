namespace TORMETO.BaseFramework
{
    /// <summary>
    /// クライアントからランチャーへの要求の種類です。
    /// </summary>
    public enum ClientRequestType
    {
        /// <summary>クライアントが応答を返して終了した（ランチャーを再びアクティブにする）</summary>
        CloseProcess,
        /// <summary>通知の結果を確定した（ランチャーの終了を進める）</summary>
        NOTIFY_SUBMIT,
        /// <summary>ランチャーをアクティブにする</summary>
        ApplicationActivate,
        /// <summary>ランチャーの終了</summary>
        ApplicationExit,
    }
}
