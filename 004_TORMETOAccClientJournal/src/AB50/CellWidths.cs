using TORMETO.BaseFramework;

namespace TORMETO.Acc.Client.Journal.AB50
{
    /// <summary>
    /// セルの幅の定義を提供します。
    /// </summary>
    internal static class CellWidths
    {
        /// <summary>
        /// 振込先
        /// </summary>
        public const float TransferTarget = 8f;

        /// <summary>
        /// 依頼人
        /// </summary>
        public const float BankAccountName = 42f;

        /// <summary>
        /// 伝票日(yyyyMMdd)
        /// </summary>
        public const float Date = 22f;

        /// <summary>
        /// 出金(振出)額・入金(受取)額
        /// </summary>
        public const float Money = 20f;

        /// <summary>
        /// 取引区分
        /// </summary>
        public const float TradeClass = 15f;

        /// <summary>
        /// 振込依頼人コード(委託者コード)
        /// </summary>
        public const float PayerMyNumber = 22f;

        /// <summary>
        /// 振込依頼名
        /// </summary>
        public const float SenderName = 52f;

        /// <summary>
        /// EDI情報
        /// </summary>
        public const float EDIInformation = 22f;

        /// <summary>
        /// 摘要
        /// </summary>
        public const float Rem = 52f;

        /// <summary>
        /// 科目
        /// </summary>
        public const float Kmk = 16f;

        /// <summary>
        /// 補助科目
        /// </summary>
        public const float Hojo = 16f;

        /// <summary>
        /// 小科目
        /// </summary>
        public const float Sho = 16f;

        /// <summary>
        /// 事業
        /// </summary>
        public const float Bu = 42f;

        /// <summary>
        /// ファイル情報
        /// </summary>
        public const float FileInformationText = 40f;
    }
}
