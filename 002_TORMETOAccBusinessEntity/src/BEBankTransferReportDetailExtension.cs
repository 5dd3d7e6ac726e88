/*
 * Resolves the ids on each detail row into full objects in one pass. Join turns the header, Kmk
 * and Hojo lists into dictionaries keyed by JournalHeaderId or Id. For every row it then looks up
 * the header, the own-side Kmk, Hojo and Sho from SlipData, and the opposite-side ones from the
 * row's Match ids. Rows are changed in place and nothing is returned.
 */
using System.Collections.Generic;
using System.Linq;

namespace TORMETO.Acc.BusinessEntity
{
    /// <summary>
    /// 銀行振込明細帳エンティティ拡張メソッド定義クラスです。
    /// </summary>
    public static class BEBankTransferReportDetailExtension
    {
        /// <summary>
        /// levelに応じたJoinを行います。
        /// </summary>
        /// <param name="reportList">銀行振込明細帳エンティティのリスト</param>
        /// <param name="headerList">明細ヘッダエンティティのリスト</param>
        /// <param name="kmkList">借方科目</param>
        /// <param name="hojoList">補助科目</param>
        internal static void Join(this List<BEBankTransferReportDetail> reportList,
            List<BEBankTransferReportHeader> headerList,
            IList<BEKmk> kmkList, IList<BEHojo> hojoList)
        {
            // ToDictionary throws ArgumentException if two entries share a key, so each input list
            // must hold unique ids. A null list throws ArgumentNullException.
            var head_D = headerList.ToDictionary(k => k.JournalHeaderId);
            var kmk_D = kmkList.ToDictionary(k => k.Id);
            var hojo_D = hojoList.ToDictionary(k => k.Id);

            // These out targets are shared by all rows. Each TryGetValue overwrites them, so no
            // value carries over from one row or lookup to the next.
            BEBankTransferReportHeader head = null;
            BEKmk kmk = null;
            BEHojo hojo = null;

            // A missing header gives null, while a missing Kmk or Hojo gives BEKmk.Empty or
            // BEHojo.Empty. Sho ids are resolved against the Hojo dictionary. Every row needs a
            // non-null SlipData. Example: a row whose SlipData.DrKmkId is 7 when no BEKmk has Id 7
            // ends with DrKmk set to BEKmk.Empty.
            reportList.ForEach(row =>
            {
                // ヘッダー
                row.Header = head_D.TryGetValue(row.SlipData.HeaderId, out head) ? head : null;
                // 借方科目
                row.DrKmk = kmk_D.TryGetValue(row.SlipData.DrKmkId, out kmk) ? kmk : BEKmk.Empty;
                // 貸方科目
                row.CrKmk = kmk_D.TryGetValue(row.SlipData.CrKmkId, out kmk) ? kmk : BEKmk.Empty;
                // 借方補助科目
                row.DrHojo = hojo_D.TryGetValue(row.SlipData.DrHojoId, out hojo) ? hojo : BEHojo.Empty;
                // 貸方補助科目
                row.CrHojo = hojo_D.TryGetValue(row.SlipData.CrHojoId, out hojo) ? hojo : BEHojo.Empty;
                // 借方小科目
                row.DrSho = hojo_D.TryGetValue(row.SlipData.DrShoId, out hojo) ? hojo : BEHojo.Empty;
                // 貸方小科目
                row.CrSho = hojo_D.TryGetValue(row.SlipData.CrShoId, out hojo) ? hojo : BEHojo.Empty;
                // 貸方相手科目
                row.DrMatchKmk = kmk_D.TryGetValue(row.DrMatchKmkId, out kmk) ? kmk : BEKmk.Empty;
                // 借方相手科目
                row.CrMatchKmk = kmk_D.TryGetValue(row.CrMatchKmkId, out kmk) ? kmk : BEKmk.Empty;
                // 貸方相手補助科目
                row.DrMatchHojo = hojo_D.TryGetValue(row.DrMatchHojoId, out hojo) ? hojo : BEHojo.Empty;
                // 借方相手補助科目
                row.CrMatchHojo = hojo_D.TryGetValue(row.CrMatchHojoId, out hojo) ? hojo : BEHojo.Empty;
                // 貸方相手小科目
                row.DrMatchSho = hojo_D.TryGetValue(row.DrMatchShoId, out hojo) ? hojo : BEHojo.Empty;
                // 借方相手小科目
                row.CrMatchSho = hojo_D.TryGetValue(row.CrMatchShoId, out hojo) ? hojo : BEHojo.Empty;
            });
        }
    }
}
