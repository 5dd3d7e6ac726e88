namespace TORMETO.Acc.Client.Journal.AB50
{
    /// <summary>
    /// カラム名の定義を提供します。
    /// </summary>
    internal static class ColumnNames
    {
        /// <summary>
        /// 振込先
        /// </summary>
        public const string TransferTarget = "ColumnTransferTarget";

        /// <summary>
        /// 依頼人
        /// </summary>
        public const string BankAccountName = "ColumnBankAccountName";

        /// <summary>
        /// 伝票日(yyyyMMdd)
        /// </summary>
        public const string Date = "ColumnDate";

        /// <summary>
        /// 出金(振出)額
        /// </summary>
        public const string Contribute = "ColumnContribute";

        /// <summary>
        /// 入金(受取)額
        /// </summary>
        public const string Receive = "ColumnReceive";

        /// <summary>
        /// 取引区分
        /// </summary>
        public const string TradeClass = "ColumnTradeClass";

        /// <summary>
        /// 振込依頼人コード(委託者コード)
        /// </summary>
        public const string PayerMyNumber = "ColumnPayerMyNumber";

        /// <summary>
        /// 振込依頼名
        /// </summary>
        public const string SenderName = "ColumnSenderName";

        /// <summary>
        /// EDI情報
        /// </summary>
        public const string EDIInformation = "ColumnEDIInformation";

        /// <summary>
        /// 摘要
        /// </summary>
        public const string Rem = "ColumnRem";

        /// <summary>
        /// 科目
        /// </summary>
        public const string Kmk = "ColumnKmk";

        /// <summary>
        /// 補助科目
        /// </summary>
        public const string Hojo = "ColumnHojo";

        /// <summary>
        /// 小科目
        /// </summary>
        public const string Sho = "ColumnSho";

        /// <summary>
        /// 事業
        /// </summary>
        public const string Bu = "ColumnBu";

        /// <summary>
        /// ファイル情報
        /// </summary>
        public const string FileInformationText = "FileInformationText";
    }
}
