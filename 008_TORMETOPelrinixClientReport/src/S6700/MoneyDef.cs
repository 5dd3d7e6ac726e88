namespace TORMETO.Pelrinix.Client.Report.S6700
{
    /// <summary>
    /// 金額の桁数を表す定数クラスです。
    /// </summary>
    internal static class MoneyDef
    {
        /// <summary>
        /// 金額項目の長さを表します。
        /// </summary>
        public const int MoneyLength = 12;

        /// <summary>
        /// データ出力系の金額項目の長さを表す定数です。
        /// </summary>
        public const int MoneyLength_TransferData = 10;

        /// <summary>
        /// 個別束込依頼金額の最大値を表す定数です。
        /// </summary>
        public static readonly decimal TransferMoneyMax = 9999999999;

        /// <summary>
        /// 合計束込依頼金額の最大値を表す定数です。
        /// </summary>
        public static readonly decimal TransferMoneyTotalMax = 999999999999;
    }
}
