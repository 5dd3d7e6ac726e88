namespace TORMETO.Acc.Client.Journal.A280
{
    /// <summary>
    /// 配賦の指定方法です（配賦条件の画面で選びます）。
    /// </summary>
    public enum AllocationBaseType
    {
        /// <summary>未選択</summary>
        None,

        /// <summary>配賦パターン指定</summary>
        Pattern,

        /// <summary>個別指定</summary>
        Individual,
    }
}
