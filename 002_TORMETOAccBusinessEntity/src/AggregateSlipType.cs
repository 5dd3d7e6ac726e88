namespace TORMETO.Acc.BusinessEntity
{
    using TORMETO.BaseFramework;

    /// <summary>
    /// 仕訳集約区分
    /// </summary>
    public enum AggregateSlipType
    {
        /// <summary>
        /// 集約しない
        /// </summary>
        NotAggregate = 0,

        /// <summary>
        /// 結合識別番号単位に集約する
        /// </summary>
        DealDate = 1,

        /// <summary>
        /// 結合識別番号、相手コード単位に集約する
        /// </summary>
        VoucherNumber = 2,
        // AI40 の名前（別名・別の版の値）
        None = NotAggregate, DealDataDate = DealDate, DealDataNumber = VoucherNumber,
    }
}
