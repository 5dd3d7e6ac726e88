using TORMETO.BaseFramework;

namespace TORMETO.Acc.Client.Journal.AB50
{
    /// <summary>
    /// Cellの名称を定義します。
    /// </summary>
    internal static class CellNames
    {
        /// <summary>
        /// 振込先
        /// </summary>
        public const string TransferTarget = "CellTransferTarget";

        /// <summary>
        /// 依頼人
        /// </summary>
        public const string BankAccountName = "CellBankAccountName";

        /// <summary>
        /// 伝票日(yyyyMMdd)
        /// </summary>
        public const string Date = "CellDate";

        /// <summary>
        /// 出金(振出)額
        /// </summary>
        public const string Contribute = "CellContribute";

        /// <summary>
        /// 入金(受取)額
        /// </summary>
        public const string Receive = "CellReceive";

        /// <summary>
        /// 振込依頼人コード(委託者コード)
        /// </summary>
        public const string PayerMyNumber = "CellPayerMyNumber";

        /// <summary>
        /// 取引区分
        /// </summary>
        public const string TradeClass = "CellTradeClass";

        /// <summary>
        /// 振込依頼名
        /// </summary>
        public const string SenderName = "CellSenderName";

        /// <summary>
        /// EDI情報
        /// </summary>
        public const string EDIInformation = "CellEDIInformation";

        /// <summary>
        /// 摘要
        /// </summary>
        public const string Summary = "CellRem";

        /// <summary>
        /// 科目
        /// </summary>
        public const string Kmk = "CellKmk";

        /// <summary>
        /// 補助・中科目
        /// </summary>
        public const string Hojo = "CellHojo";

        /// <summary>
        /// 小科目
        /// </summary>
        public const string Sho = "CellSho";

        /// <summary>
        /// 事業
        /// </summary>
        public const string Bu = "CellBu";

        /// <summary>
        /// ファイル情報
        /// </summary>
        public const string FileInformationText = "FileInformationText";
    }
}
