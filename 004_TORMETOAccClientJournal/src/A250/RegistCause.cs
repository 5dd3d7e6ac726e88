namespace TORMETO.Acc.Client.Journal.A250
{
    /// <summary>
    /// 登録の要因
    /// </summary>
    internal enum RegistCause
    {
        /// <summary>
        /// 未知
        /// </summary>
        UnKuown,
        /// <summary>
        /// 登録ファンクション押下
        /// </summary>
        RegistFunc,
        /// <summary>
        /// 行切り替え
        /// </summary>
        SelectLineChange,
        /// <summary>
        /// セル移動：金額欄から外へ
        /// </summary>
        MoveForeAtMoneyCell
    }
}
