/*
 * Ranks customers or products by their sales over an ABC analysis period and sorts them into ranks
 * by cumulative share. ReadRanks loads the rank limits, and the public Rank hands them to the
 * private Rank once per group. The private Rank orders the rows, numbers them and picks the first
 * limit that the running share does not exceed. ReadMasters builds a separate code lookup for
 * names and does not take part in ranking.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using TORMETO.BaseFramework;
using TORMETO.BaseFramework.DB;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.ClTools;
using TORMETO.Pelrinix.DataAccess;

namespace TORMETO.Pelrinix.BusinessComponent
{
    /// <summary>
    /// ＡＢＣ分析の帳票（HP200・HP300）が共通に使う、期間の売上による順位とランクの付け方です。
    /// </summary>
    internal static class PelrinixABCRanking
    {
        /// <summary>順位とランクを付けた得意先・商品</summary>
        internal class Ranked
        {
            /// <summary>得意先・商品のコード</summary>
            public string Code;
            /// <summary>順位を付けた組（組を指定しなければ空）</summary>
            public string Group;
            /// <summary>期間の売上</summary>
            public decimal Uriage;
            /// <summary>順位（売上の多い順に 1 から）</summary>
            public int Juni;
            /// <summary>ランク</summary>
            public ABCRank Rank;
            /// <summary>ランクの条件の並びでの位置（0 が最も上のランク）</summary>
            public int RankIndex;
            /// <summary>売上の構成比 %（小数１桁）</summary>
            public decimal Koseihi;
            /// <summary>売上累計の構成比 %（小数１桁）</summary>
            public decimal Ruikei;
        }

        /// <summary>ランクの条件（ランクと売上累計構成比の上限）を上限の小さい順に読みます。</summary>
        internal static List<KeyValuePair<ABCRank, decimal>> ReadRanks()
        {
            List<KeyValuePair<ABCRank, decimal>> ranks = new List<KeyValuePair<ABCRank, decimal>>();
            using (IDataReader reader = new PelrinixABCRankGateway().Select())
            {
                while (reader.Read())
                {
                    // Column 0 holds the rank and column 1 its upper limit of cumulative share.
                    // The list keeps reader order, and the private Rank depends on that order when
                    // it takes the first limit not exceeded.
                    ranks.Add(new KeyValuePair<ABCRank, decimal>((ABCRank)TableGateway.FromDBShort(reader, 0), reader.GetDecimal(1)));
                }
            }
            return ranks;
        }

        /// <summary>
        /// 期間の売上を得意先（または商品）ごとに合計し、売上の多い順（同じならコード順）に順位を付け、売上累計の構成比が
        /// 上限以下になる最初のランクに振り分けます（どの上限も超えれば最後のランク）。期間の指定がなければ空です。
        /// 組（group：得意先と商品のコードから組を返します。null を返した売上は除きます）を指定すれば、組ごとに順位とランクを付け、組の順に返します。
        /// </summary>
        internal static List<Ranked> Rank(BESysInfo sysInfo, ABCKikan kikan, bool bySyohin, List<KeyValuePair<ABCRank, decimal>> ranks,
            Func<string, string, string> group = null)
        {
            // The same list first holds raw reader rows and is later replaced by the filtered
            // rows, so an unset period returns an empty list without touching the database.
            List<Ranked> read = new List<Ranked>();
            if (kikan == ABCKikan.Non)
            {
                return read;
            }
            List<string[]> pairs = new List<string[]>();
            ABCKikanItem item = ABCTool.CreateABCItem(kikan, sysInfo);
            PelrinixUriageGateway gateway = new PelrinixUriageGateway();
            // The flag passed to the gateway is true only when the rank amount display is set to
            // Anbun.
            bool withTax = sysInfo.RankKingakuHyoji == TaxType.Anbun;
            using (IDataReader reader = group == null ? gateway.SelectTotalByKey((int)item.DateFrom, (int)item.DateTo, bySyohin, withTax)
                : gateway.SelectTotalByPair((int)item.DateFrom, (int)item.DateTo, withTax))
            {
                while (reader.Read())
                {
                    // Sales are always read from the last column, whichever query ran; a null
                    // total counts as 0.
                    int uriage = reader.FieldCount - 1;
                    // Without a group, column 0 is the code. With a group, the pair query returns
                    // a customer code and a product code, and column 1 is used when ranking
                    // products, column 0 otherwise.
                    read.Add(new Ranked() { Group = string.Empty, Code = TableGateway.FromDBString(reader, group != null && bySyohin ? 1 : 0), Uriage = reader.IsDBNull(uriage) ? 0m : reader.GetDecimal(uriage) });
                    pairs.Add(group == null ? null : new[] { TableGateway.FromDBString(reader, 0), TableGateway.FromDBString(reader, 1) });
                }
            }
            // 組は読み終えてから求めます（組を求めるのにマスターを読むことがあります）
            for (int i = 0; i < read.Count; i++)
            {
                // group is called with both codes of the pair only after the reader is closed. A
                // null result marks the row for removal on the next line.
                read[i].Group = pairs[i] == null ? string.Empty : group(pairs[i][0], pairs[i][1]);
            }
            read = read.Where(r => r.Group != null).ToList();
            List<Ranked> ranked = new List<Ranked>();
            foreach (IGrouping<string, Ranked> key in read.GroupBy(r => r.Group).OrderBy(g => g.Key, StringComparer.Ordinal))
            {
                // Rows are summed again by code inside each group, because several pairs can share
                // one code. For example, a customer with two products selling 40 and 60 becomes
                // one row of 100 when customers are ranked.
                ranked.AddRange(Rank(key.GroupBy(r => r.Code).Select(c => new Ranked() { Group = key.Key, Code = c.Key, Uriage = c.Sum(r => r.Uriage) }).ToList(), ranks));
            }
            return ranked;
        }

        /// <summary>得意先・商品に、売上の多い順（同じならコード順）に順位を付け、売上累計の構成比でランクに振り分けます。</summary>
        private static List<Ranked> Rank(List<Ranked> rows, List<KeyValuePair<ABCRank, decimal>> ranks)
        {
            // Equal sales are ordered by ordinal code, so tied rows still get distinct,
            // consecutive Juni numbers.
            rows = rows.OrderByDescending(r => r.Uriage).ThenBy(r => r.Code, StringComparer.Ordinal).ToList();
            decimal all = rows.Sum(r => r.Uriage);
            decimal ruikei = 0m;
            for (int i = 0; i < rows.Count; i++)
            {
                ruikei += rows[i].Uriage;
                rows[i].Juni = i + 1;
                // The cumulative share is taken from the unrounded running sum, so it is not the
                // sum of the rounded Koseihi values. For example, sales of 50, 30 and 20 give
                // Ruikei 50.0, 80.0 and 100.0.
                rows[i].Ruikei = Ratio(ruikei, all);
                rows[i].Koseihi = Ratio(rows[i].Uriage, all);
                // With limits A 70, B 90 and C 100 read in that order, those three rows get A, B
                // and C. When every limit is below the share, the last rank is used, so ranks
                // needs at least one entry for the fallback index Count - 1.
                int index = ranks.FindIndex(r => rows[i].Ruikei <= r.Value);
                rows[i].RankIndex = index < 0 ? ranks.Count - 1 : index;
                rows[i].Rank = ranks[rows[i].RankIndex].Key;
            }
            return rows;
        }

        /// <summary>
        /// 得意先（名称１・名称２）または商品（名称・名称２・規格・色・サイズ）のマスターをコードで引けるようにします。
        /// </summary>
        internal static Dictionary<string, string[]> ReadMasters(bool bySyohin)
        {
            Dictionary<string, string[]> masters = new Dictionary<string, string[]>();
            // The product master yields five text columns after the code, and the customer master
            // two. A code that repeats overwrites its earlier entry.
            TableGateway gateway = bySyohin ? (TableGateway)new PelrinixSyohinGateway() : new PelrinixTokuisakiGateway();
            using (IDataReader reader = gateway.SelectAll())
            {
                while (reader.Read())
                {
                    masters[TableGateway.FromDBString(reader, 0)] = bySyohin
                        ? new[] { TableGateway.FromDBString(reader, 1), TableGateway.FromDBString(reader, 2), TableGateway.FromDBString(reader, 3), TableGateway.FromDBString(reader, 4), TableGateway.FromDBString(reader, 5) }
                        : new[] { TableGateway.FromDBString(reader, 1), TableGateway.FromDBString(reader, 2) };
                }
            }
            return masters;
        }

        /// <summary>百分率（小数１桁）。全体が 0 なら 0。</summary>
        private static decimal Ratio(decimal part, decimal all)
        {
            // Rounds half away from zero to one decimal, so 1 of 3 gives 33.3 and 2 of 3 gives
            // 66.7. When the total is 0, every share is 0, and all rows fall into the first rank
            // whose limit is at least 0.
            return all == 0m ? 0m : Math.Round(part * 100m / all, 1, MidpointRounding.AwayFromZero);
        }
    }
}
