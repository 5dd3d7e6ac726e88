/*
 * Selects customers for address labels. Depending on SelectedIndex, the method fills equality
 * filters, range filters, an individual code list, a billing-customer flag or a billing period,
 * and passes them all to the same label query BCH5100 uses. KubunColumn maps customer class items
 * to column names, and AtenaLabelRows fills each row's address from the reader.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using TORMETO.BaseFramework;
using TORMETO.BaseFramework.DB;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.DataAccess;

namespace TORMETO.Pelrinix.BusinessComponent
{
    /// <summary>
    /// 宛名ラベル（得意先）に出す得意先を得意先マスター（PelrinixTokuisaki）から選ぶビジネスコンポーネントです。
    /// </summary>
    [SessionContext(SessionMode.FullAuto)]
    public class BCH5300 : ContextBoundObject
    {
        /// <summary>
        /// 条件に合う得意先を得意先コードの順に返します。１つ目の条件（SelectedIndex が 0）は請求締日・主担当部門・
        /// 得意先区分・得意先コードの範囲と、請求書を出した（請求期間に請求のある）得意先だけかで、
        /// ２つ目は検索項目１～５の範囲・請求先だけか・得意先コードの個別の指定で選びます。
        /// </summary>
        [TransactionSupport(TransactionMode.Supported)]
        public virtual BusinessEntityResult<List<BEH5300>> CalculateOutput(BEH5300Condition condition)
        {
            // The query always receives all three lists, so the filters of the mode not in use
            // stay empty.
            List<KeyValuePair<string, object>> equals = new List<KeyValuePair<string, object>>();
            List<string[]> ranges = new List<string[]>();
            List<string> codes = new List<string>();
            bool onlySeikyusaki = false;
            int seikyuFrom = 0;
            int seikyuTo = 0;
            if (condition.SelectedIndex == 0)
            {
                // Closing-day and department equality filters come from AtenaLabelRows.
                equals.AddRange(AtenaLabelRows.ShimebiBumonEquals(condition));
                // A selected item that is not a customer class has no column, so no class filter
                // is added.
                string kubunColumn = KubunColumn(condition.SelectedTokuisakiKubun);
                // すべて 0 の区分コードは「全指定」です。
                if (kubunColumn != null && !string.IsNullOrEmpty(condition.TokuisakiKubun) && condition.TokuisakiKubun.Trim('0').Length > 0)
                {
                    equals.Add(new KeyValuePair<string, object>(kubunColumn, condition.TokuisakiKubun));
                }
                ranges.Add(new[] { "TokuisakiCode", condition.TokuisakiFrom, condition.TokuisakiTo });
                if (condition.IsPrintedSeikyu)
                {
                    // Only the first mode uses a billing period; it stays 0 to 0 otherwise.
                    seikyuFrom = (int)condition.SeikyuKikanFrom;
                    seikyuTo = (int)condition.SeikyuKikanTo;
                    if (seikyuFrom == 0 && seikyuTo == 0)
                    {
                        // 期間のない指定は、請求のある得意先すべてです。
                        seikyuTo = 99991231;
                    }
                }
            }
            else
            {
                // Only the second mode can limit the list to billing customers.
                onlySeikyusaki = condition.OutputOnlySeikyu;
                // Both customer items map to the code column, and class items map through
                // KubunColumn; any other item maps to null.
                ranges.AddRange(AtenaLabelRows.SelectRanges(condition, item => item == KomokuID.Tokui || item == KomokuID.Tokuisaki ? "TokuisakiCode"
                    : item == KomokuID.Syubumon ? "SyuBumon"
                    : item == KomokuID.SyuTantosya ? "SyuTantosya"
                    : KubunColumn(item)));
                // Blank codes are dropped and duplicates are removed from the twelve individual
                // code fields.
                codes.AddRange(new[] { condition.TokuisakiKobetsu1, condition.TokuisakiKobetsu2, condition.TokuisakiKobetsu3,
                    condition.TokuisakiKobetsu4, condition.TokuisakiKobetsu5, condition.TokuisakiKobetsu6, condition.TokuisakiKobetsu7,
                    condition.TokuisakiKobetsu8, condition.TokuisakiKobetsu9, condition.TokuisakiKobetsu10, condition.TokuisakiKobetsu11,
                    condition.TokuisakiKobetsu12 }.Where(c => !string.IsNullOrEmpty(c)).Distinct());
            }

            List<BEH5300> rows = new List<BEH5300>();
            using (IDataReader reader = new PelrinixTokuisakiGateway().SelectForLabel(equals, ranges, codes, onlySeikyusaki, seikyuFrom, seikyuTo))
            {
                while (reader.Read())
                {
                    // The code and two name columns are set here, and ReadAddress fills the rest
                    // from the same reader row.
                    rows.Add(AtenaLabelRows.ReadAddress(reader, new BEH5300()
                    {
                        TokuisakiCode = TableGateway.FromDBString(reader, 0),
                        TokuisakiMei1 = TableGateway.FromDBString(reader, 1),
                        TokuisakiMei2 = TableGateway.FromDBString(reader, 2),
                    }));
                }
            }
            return new BusinessEntityResult<List<BEH5300>>() { Target = rows };
        }

        /// <summary>得意先区分１～５の項目IDの列（ほかは null）</summary>
        private static string KubunColumn(KomokuID id)
        {
            // Only the five customer class items have a column; any other ID gives null, which
            // callers treat as no column.
            switch (id)
            {
                case KomokuID.TokuisakiKubun1: return "TokuisakiKubun1";
                case KomokuID.TokuisakiKubun2: return "TokuisakiKubun2";
                case KomokuID.TokuisakiKubun3: return "TokuisakiKubun3";
                case KomokuID.TokuisakiKubun4: return "TokuisakiKubun4";
                case KomokuID.TokuisakiKubun5: return "TokuisakiKubun5";
                default: return null;
            }
        }
    }
}
