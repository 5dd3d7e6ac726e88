/*
 * Sums each customer's receivable balance up to the cutoff date in one pass over the gateway's
 * reader. The first ZandakaJuni records become detail rows, in the order the reader returns them.
 * Every later record is folded into a single "other" amount. A total row is then appended. All
 * counting happens in local variables during that one read, and the result's Status is left as the
 * new result sets it.
 */
using System;
using System.Collections.Generic;
using System.Data;
using TORMETO.BaseFramework;
using TORMETO.BaseFramework.DB;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.DataAccess;

namespace TORMETO.Pelrinix.BusinessComponent
{
    /// <summary>
    /// 売掛金の明細表を計算するビジネスコンポーネントです。
    /// </summary>
    [SessionContext(SessionMode.FullAuto)]
    public class BCH7500 : ContextBoundObject
    {
        /// <summary>
        /// 締切日までの売掛金の残高を得意先ごとに集計し、残高の多い順に残高順位までを明細に、それより下を「その他」にまとめ、
        /// 最後に合計を付けて返します。
        /// </summary>
        [TransactionSupport(TransactionMode.Supported)]
        public virtual BusinessEntityResult<List<BEH7500>> CalculateOutput(BEH7500Condition condition)
        {
            BusinessEntityResult<List<BEH7500>> result = new BusinessEntityResult<List<BEH7500>>();
            List<BEH7500> rows = new List<BEH7500>();
            decimal sonota = 0m;
            // Kept apart from sonota because overflow balances can add up to zero. A zero "other"
            // row must still appear whenever any record was folded.
            bool hasSonota = false;
            decimal gokei = 0m;
            using (IDataReader reader = new PelrinixNyukinGateway().SelectUrikakeZandakaByTokuisaki((int)condition.CalcDate))
            {
                while (reader.Read())
                {
                    // Column 1 holds the balance. Column 0 holds the customer code, and columns 2
                    // to 5 hold the names and addresses used for the detail row.
                    decimal zandaka = reader.GetDecimal(1);
                    // Every balance goes into gokei, including those folded into sonota, so the
                    // total equals the details plus "other". Example: ZandakaJuni 2 and balances
                    // 500, 300, 100 give details 500 and 300, other 100, and total 900.
                    gokei += zandaka;
                    // If ZandakaJuni is zero or negative, no detail rows are made and every
                    // balance lands in sonota.
                    if (rows.Count < condition.ZandakaJuni)
                    {
                        rows.Add(new BEH7500()
                        {
                            DataKubun = BEH7500.DataKubunType.Tokuisaki,
                            TokuisakiCode = TableGateway.FromDBString(reader, 0),
                            Kingaku = zandaka,
                            TokuisakiMei1 = TableGateway.FromDBString(reader, 2),
                            TokuisakiMei2 = TableGateway.FromDBString(reader, 3),
                            Jyusyo1 = TableGateway.FromDBString(reader, 4),
                            Jyusyo2 = TableGateway.FromDBString(reader, 5),
                        });
                    }
                    else
                    {
                        sonota += zandaka;
                        hasSonota = true;
                    }
                }
            }
            if (hasSonota)
            {
                rows.Add(new BEH7500() { DataKubun = BEH7500.DataKubunType.Sonota, Kingaku = sonota });
            }
            // With no records at all, the list stays empty and no total row is added.
            if (rows.Count > 0)
            {
                rows.Add(new BEH7500() { DataKubun = BEH7500.DataKubunType.Total, Kingaku = gokei });
            }
            result.Target = rows;
            return result;
        }
    }
}
