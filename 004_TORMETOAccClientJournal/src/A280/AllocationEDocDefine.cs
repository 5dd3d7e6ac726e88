namespace TORMETO.Acc.Client.Journal.A280
{
    /// <summary>
    /// 自動配賦の伝票に関しての定数定義クラスです。
    /// </summary>
    public static class AllocationEDocDefine
    {
        /// <summary>
        /// 配賦伝票で利用する、配賦元の行番号
        /// </summary>
        public const int DirectAllocationSourceLineNumber = 1;
    }
}
