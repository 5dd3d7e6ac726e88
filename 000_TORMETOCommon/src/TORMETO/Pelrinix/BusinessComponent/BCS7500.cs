/*
 * Reads each party's balance of the payable or the unpaid account as of CalcDate and keeps the
 * rows in the order the reader returns them. The first ZandakaJuni rows become detail rows, the
 * rest are summed into one other row, and a total of all balances closes the list. An empty reader
 * gives an empty list.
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
    /// 買掛金・未払金の明細表を計算するビジネスコンポーネントです。
    /// </summary>
    [SessionContext(SessionMode.FullAuto)]
    public class BCS7500 : ContextBoundObject
    {
        /// <summary>買掛金の明細表のプログラムキー（それ以外は未払金）</summary>
        public const string ProgramKeyKaikake = "S750001";

        /// <summary>
        /// 締切日までの残高を支払先ごとに集計し、残高の多い順に残高順位までを明細に、それより下を「その他」にまとめ、
        /// 最後に合計を付けて返します。科目はプログラムキーで決まります（S750001 は買掛金、それ以外は未払金）。
        /// </summary>
        [TransactionSupport(TransactionMode.Supported)]
        public virtual BusinessEntityResult<List<BES7500>> CalculateOutput(BES7500Condition condition)
        {
            BusinessEntityResult<List<BES7500>> result = new BusinessEntityResult<List<BES7500>>();
            // Any program key other than S750001 selects the unpaid account.
            FlId kamoku = condition.ProgramKey == ProgramKeyKaikake ? FlId.Kaikake : FlId.Miharai;

            List<BES7500> rows = new List<BES7500>();
            decimal sonota = 0m;
            bool hasSonota = false;
            // gokei counts every balance read, including those folded into the other row.
            decimal gokei = 0m;
            using (IDataReader reader = new PelrinixSaimuGateway().SelectZandakaByShiresaki((short)kamoku, (int)condition.CalcDate))
            {
                while (reader.Read())
                {
                    decimal zandaka = reader.GetDecimal(1);
                    gokei += zandaka;
                    // With a ZandakaJuni of 0 or less, every balance goes into the other row. For
                    // example, ZandakaJuni 2 with balances 500, 300, 100 and 50 gives two detail
                    // rows, an other row of 150 and a total of 950.
                    if (rows.Count < condition.ZandakaJuni)
                    {
                        rows.Add(new BES7500()
                        {
                            DataKubun = BES7500.DataKubunType.TorihikisakiDetailHeadColumn,
                            TorihikisakiCode = TableGateway.FromDBString(reader, 0),
                            Kingaku = zandaka,
                            TorihikisakiMei1 = TableGateway.FromDBString(reader, 2),
                            TorihikisakiMei2 = TableGateway.FromDBString(reader, 3),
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
            // hasSonota makes the other row appear even when the folded balances sum to zero.
            if (hasSonota)
            {
                rows.Add(new BES7500() { DataKubun = BES7500.DataKubunType.TorihikisakiNashi, Kingaku = sonota });
            }
            // The total row follows whenever any row, detail or other, was added.
            if (rows.Count > 0)
            {
                rows.Add(new BES7500() { DataKubun = BES7500.DataKubunType.TorihikisakiGokei, Kingaku = gokei });
            }
            result.Target = rows;
            return result;
        }
    }
}
