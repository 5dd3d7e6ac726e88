/*
 * Attaches a BEBankTransfer to each bank transfer report row by matching BankTransferId against a
 * dictionary built from the transfer list. It uses BEBankTransfer.Empty when no transfer matches.
 */
using System.Collections.Generic;
using System.Linq;

namespace TORMETO.Acc.BusinessEntity
{
    /// <summary>
    /// 銀行振込帳エンティティ拡張メソッド定義クラスです。
    /// </summary>
    public static class BEBankTransferReportExtension
    {
        /// <summary>
        /// levelに応じたJoinを行います。
        /// </summary>
        /// <param name="reportList">銀行振込帳エンティティのリスト</param>
        /// <param name="bankTransferList">銀行振込エンティティのリスト</param>
        public static void Join(this List<BEBankTransferReport> reportList,
            IList<BEBankTransfer> bankTransferList)
        {
            // Duplicate Ids in the transfer list make ToDictionary throw ArgumentException.
            var bankTransfer_D = bankTransferList.ToDictionary(k => k.Id);

            BEBankTransfer bankTransfer = null;

            reportList.ForEach(row =>
            {
                row.BankTransfer = bankTransfer_D.TryGetValue(row.BankTransferId, out bankTransfer) ? bankTransfer : BEBankTransfer.Empty;
            });
        }
    }
}
