namespace TORMETO.Acc.Client.Journal.A260
{
    /// <summary>
    /// 登録状態
    /// </summary>
    public enum RegisterState
    {
        /// <summary>
        /// 未登録
        /// </summary>
        UnRegistered,
        /// <summary>
        /// 登録
        /// </summary>
        Registered
    }
}
