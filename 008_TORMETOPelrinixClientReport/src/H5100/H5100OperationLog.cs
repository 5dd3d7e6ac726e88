/*
 * Builds the operation-log entry written when invoices are output.
 */
using TORMETO.BaseFramework;
using TORMETO.Pelrinix.BusinessEntity;

namespace TORMETO.Pelrinix.Client.Report.H5100
{
    /// <summary>
    /// 請求書を出力したときの利用者操作ログを作ります。
    /// </summary>
    internal static class H5100OperationLog
    {
        /// <summary>出力した請求先と請求期間を摘要にした印刷の操作ログ</summary>
        public static BEOperationLog Create(BEH5100Condition condition, BEH5100PrintProp printProp)
        {
            // The entry is a print-create log, and its summary carries the billing-destination
            // code and both ends of the billing period, each cast to int for formatting.
            return new BEOperationLog()
            {
                Type = OperationLogType.PrintCreate,
                Summary = string.Format("請求書を出力 請求先[{0}] 請求期間[{1}～{2}]",
                    condition.SeikyusakiCode, (int)condition.SeikyuKikanFrom, (int)condition.SeikyuKikanTo),
            };
        }
    }
}
