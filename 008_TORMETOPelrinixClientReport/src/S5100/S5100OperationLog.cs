/*
 * Builds the operation-log entry recorded when a payment statement is printed, putting the payee
 * code and settlement period from the print condition into its summary.
 */
using TORMETO.BaseFramework;
using TORMETO.Pelrinix.BusinessEntity;

namespace TORMETO.Pelrinix.Client.Report.S5100
{
    /// <summary>
    /// 支払明細書を出力したときの利用者操作ログを作ります。
    /// </summary>
    internal static class S5100OperationLog
    {
        /// <summary>出力した支払先と精算期間を摘要にした印刷の操作ログ</summary>
        public static BEOperationLog Create(BES5100Condition condition, BES5100PrintProp printProp)
        {
            // Each call returns a new PrintCreate entry; condition must not be null, and both
            // period ends are cast to int before formatting.
            return new BEOperationLog()
            {
                Type = OperationLogType.PrintCreate,
                Summary = string.Format("支払明細書を出力 支払先[{0}] 精算期間[{1}～{2}]",
                    condition.ShiharaisakiCode, (int)condition.SeisanKikanFrom, (int)condition.SeisanKikanTo),
            };
        }
    }
}
