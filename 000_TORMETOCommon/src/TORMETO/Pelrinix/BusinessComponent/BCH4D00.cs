/*
 * Builds a sales matrix whose columns are the Key3 codes and whose rows are Key2 values nested
 * under Denku and Key1. CalculateOutput reads the period's sales detail lines into private Line
 * objects and filters them by ranges and bumon group. It then numbers one column per distinct Key3
 * code in retsu. Next it walks the Denku, Key1 and Key2 groups and calls Sum for each detail row,
 * Key1 total and period total. Sum looks up every column number in retsu, which holds every code
 * it meets because both are built from the same filtered lines.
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
    /// 売上行列表を計算するビジネスコンポーネントです。売上の明細は同時入力伝票（PelrinixDoji・PelrinixDojiMeisai）の売上の行です。
    /// </summary>
    [SessionContext(SessionMode.FullAuto)]
    public class BCH4D00 : ContextBoundObject
    {
        private const int M = PelrinixDojiGateway.HeaderColumnCount;
        private const int N = PelrinixDojiGateway.HeaderColumnCount + PelrinixDojiGateway.MeisaiColumnCount;

        /// <summary>
        /// 売上日が期間内の売上の明細を集計する伝区で絞り、キー３の値ごとに列を作って（コード順に 1 から番号を付けます）、
        /// （伝区毎なら伝区、）キー１・キー２の組ごとに列ごとの数量・売上（税込・税抜）・粗利益・利益率を集計します。
        /// キー２を持たない明細は管理外の行に、キー１の計（キー１があるとき）と期間の合計を付けて返します。
        /// 粗利益は税抜の売上から原単価×数量を引いたもの、利益率は粗利益÷税抜の売上の百分率（小数１桁）です。キー・出力範囲の項目は明細とそのマスターから
        /// 求め、部門グループを指定すれば、集計方法の部門（担当部門・得意先の主部門）がその部門グループに属する明細だけを集計します。
        /// </summary>
        [TransactionSupport(TransactionMode.Supported)]
        public virtual BusinessEntityResult<BEH4D00CL> CalculateOutput(BEH4D00Condition condition)
        {
            PelrinixKomokuResolver komoku = new PelrinixKomokuResolver(PelrinixKomokuColumns.Tokuisaki | PelrinixKomokuColumns.Syohin
                | PelrinixKomokuColumns.Bumon | PelrinixKomokuColumns.Tantosya | PelrinixKomokuColumns.Tekiyo);
            // The refusal result carries an empty BEH4D00CL as Target, so a refused caller still
            // receives a non-null target.
            BusinessEntityResult<BEH4D00CL> refused = new BusinessEntityResult<BEH4D00CL>() { Target = new BEH4D00CL() };
            if (komoku.Refuses(refused, condition, "売上行列表", "BCH4D00", condition.Key1, condition.Key2, condition.Key3))
            {
                return refused;
            }
            bool[] denkuTarget = { condition.IsKakeuri, condition.IsGensyu, condition.IsCard, condition.IsSonota, condition.IsKessai, condition.IsKariNohin, condition.IsKeiyaku };
            List<Line> lines = new List<Line>();
            PelrinixUriageMeisai.Read(condition.CalcDateFrom, condition.CalcDateTo, 0, 0, denkuTarget, (reader, denku) =>
            {
                bool seikyusaki = condition.InTokuiFlg == InTokuiFlg.Seikyusaki;
                // With kingaku 1000, 100 in column M + 24, suryo 2 and 300 in column M + 25,
                // Zeinuki is 1000, Zeikomi is 1100 and Ararieki is 1000 - 300 × 2 = 400. Both tax
                // forms are kept because each matrix cell reports both.
                decimal kingaku = reader.GetDecimal(M + 23);
                decimal suryo = reader.GetDecimal(M + 18);
                lines.Add(new Line()
                {
                    Denku = denku,
                    TokuisakiCode = TableGateway.FromDBString(reader, seikyusaki ? 10 : 9),
                    TokuisakiMei1 = TableGateway.FromDBString(reader, N + (seikyusaki ? 2 : 0)),
                    TokuisakiMei2 = TableGateway.FromDBString(reader, N + (seikyusaki ? 3 : 1)),
                    TantosyaCode = TableGateway.FromDBString(reader, 15),
                    BumonCode = TableGateway.FromDBString(reader, 16),
                    Tekiyo = TableGateway.FromDBString(reader, 17),
                    MasterKubun = (MasterType)TableGateway.FromDBShort(reader, M + 1),
                    SyohinCode = TableGateway.FromDBString(reader, M + 4),
                    SyohinMei = TableGateway.FromDBString(reader, M + 5),
                    SyohinMei2 = TableGateway.FromDBString(reader, M + 6),
                    KikakuKataban = TableGateway.FromDBString(reader, M + 7),
                    Color = TableGateway.FromDBString(reader, M + 8),
                    Size = TableGateway.FromDBString(reader, M + 9),
                    SuryoKeta = TableGateway.FromDBShort(reader, M + 11),
                    Suryo = suryo,
                    Zeinuki = kingaku,
                    Zeikomi = kingaku + reader.GetDecimal(M + 24),
                    Ararieki = kingaku - reader.GetDecimal(M + 25) * suryo,
                });
            });

            lines = komoku.ApplyBumonGroup(komoku.ApplyRanges(condition, lines, l => l), l => l, condition.BumonGroupId, condition.BumonGroupCalc);
            // A delegate over komoku.Resolve, passed on to Sum so that it resolves the columns the
            // same way as here.
            Func<KomokuID, Line, string[]> KeyOf = komoku.Resolve;
            BEH4D00CL result = new BEH4D00CL();
            Dictionary<string, int> retsu = new Dictionary<string, int>();
            // Null Key3 codes become the empty string because Dictionary keys cannot be null. The
            // empty string sorts first in ordinal order, so codes "", "A01" and "B02" become
            // columns 1, 2 and 3.
            foreach (IGrouping<string, Line> column in lines.GroupBy(l => KeyOf(condition.Key3, l)[0] ?? string.Empty).OrderBy(g => g.Key, StringComparer.Ordinal))
            {
                string[] k3 = KeyOf(condition.Key3, column.First());
                // The number is taken before Columns.Add, so retsu and RestuNo both get Count + 1
                // for the same column.
                retsu.Add(column.Key, result.Columns.Count + 1);
                result.Columns.Add(new BEH4D00Column() { RestuNo = result.Columns.Count + 1, Condition = k3[0], DisplayName1 = k3[0], DisplayName2 = k3[1] ?? string.Empty });
            }

            // Quantity rows are shown only when IsSuryo is set and CheckSyohin accepts Key2 or
            // Key3.
            bool hasSuryo = condition.IsSuryo && (condition.CheckSyohin(condition.Key2) || condition.CheckSyohin(condition.Key3));
            // Without a Key1, every line groups under a null key, giving one group with all-null
            // Key1 columns and no Group total row.
            bool hasKey1 = condition.Key1 != KomokuID.NoChecked && condition.Key1 != KomokuID.None;
            foreach (IGrouping<Denku, Line> denku in lines.GroupBy(l => condition.IsDenkuGoto ? l.Denku : Denku.Kakeuriage).OrderBy(g => g.Key))
            {
                foreach (IGrouping<string, Line> key1 in denku.GroupBy(l => hasKey1 ? KeyOf(condition.Key1, l)[0] : null).OrderBy(g => g.Key, StringComparer.Ordinal))
                {
                    string[] k1 = hasKey1 ? KeyOf(condition.Key1, key1.First()) : new string[3];
                    // Lines with a null or empty Key2 code are sorted after all others and become
                    // the KanrigaiH row; the rest become Detail rows in ordinal code order.
                    foreach (IGrouping<string, Line> key2 in key1.GroupBy(l => KeyOf(condition.Key2, l)[0]).OrderBy(g => string.IsNullOrEmpty(g.Key) ? 1 : 0).ThenBy(g => g.Key, StringComparer.Ordinal))
                    {
                        string[] k2 = KeyOf(condition.Key2, key2.First());
                        BEH4D00 row = Sum(key2, string.IsNullOrEmpty(key2.Key) ? BEH4D00.DataKubunType.KanrigaiH : BEH4D00.DataKubunType.Detail, denku.Key, k1, k2, condition, retsu, hasSuryo, KeyOf);
                        // The product columns are copied from the group's first line only when
                        // Key2 is a product item.
                        if (condition.CheckSyohin(condition.Key2))
                        {
                            Line top = key2.First();
                            row.MasterKubun = top.MasterKubun;
                            row.SyohinMei2 = top.SyohinMei2;
                            row.KikakuKataban = top.KikakuKataban;
                            row.Color = top.Color;
                            row.Size = top.Size;
                        }
                        result.EntityData.Add(row);
                    }
                    if (hasKey1)
                    {
                        result.EntityData.Add(Sum(key1, BEH4D00.DataKubunType.Group, denku.Key, k1, new string[3], condition, retsu, hasSuryo, KeyOf));
                    }
                }
                // One Root total per Denku group; without IsDenkuGoto that is a single period
                // total keyed Denku.Kakeuriage.
                result.EntityData.Add(Sum(denku, BEH4D00.DataKubunType.Root, denku.Key, new string[3], new string[3], condition, retsu, hasSuryo, KeyOf));
            }
            return new BusinessEntityResult<BEH4D00CL>() { Target = result };
        }

        /// <summary>明細を列ごとに集計した１行を作ります。</summary>
        private static BEH4D00 Sum(IEnumerable<Line> lines, BEH4D00.DataKubunType kubun, Denku denku, string[] k1, string[] k2,
            BEH4D00Condition condition, Dictionary<string, int> retsu, bool hasSuryo, Func<KomokuID, Line, string[]> KeyOf)
        {
            List<Line> list = lines.ToList();
            BEH4D00 row = new BEH4D00()
            {
                DataKubun = kubun,
                Key0Denku = denku,
                Key1Code = k1[0],
                Key1Mei1 = k1[1],
                Key2Code = k2[0],
                Key2Mei1 = k2[1],
                Key2Mei2 = k2[2],
                MaxSuryoKeta = list.Count == 0 ? 0 : list.Max(l => l.SuryoKeta),
                HasSuryoGyo = hasSuryo,
                HasUriageGyo = condition.IsUriage,
            };
            // Only columns that have lines in this group get an entry in AllData, in column-number
            // order, so a row can hold fewer entries than Columns. The same ?? string.Empty
            // mapping as in the column pass keeps the retsu lookup matching.
            foreach (IGrouping<string, Line> column in list.GroupBy(l => KeyOf(condition.Key3, l)[0] ?? string.Empty).OrderBy(g => retsu[g.Key]))
            {
                // JunUriage and KingakuZeinuki both hold the tax-exclusive sum. RiekiRitsu divides
                // Ararieki by it, so 250 on 1000 gives 25.0 and 1 on 3 gives 33.3, while a zero
                // sum gives 0.
                decimal junUriage = column.Sum(l => l.Zeinuki);
                decimal ararieki = column.Sum(l => l.Ararieki);
                row.AllData.Add(new BEH4D00Data()
                {
                    RetsuNo = retsu[column.Key],
                    Suryo = column.Sum(l => l.Suryo),
                    KingakuZeikomi = column.Sum(l => l.Zeikomi),
                    KingakuZeinuki = junUriage,
                    JunUriage = junUriage,
                    Ararieki = ararieki,
                    RiekiRitsu = junUriage == 0m ? 0m : Math.Round(ararieki * 100m / junUriage, 1, MidpointRounding.AwayFromZero),
                });
            }
            return row;
        }

        /// <summary>読んだ売上の明細の１行です。</summary>
        private class Line : PelrinixKomokuRow
        {
            public Denku Denku;
            public MasterType MasterKubun;
            public int SuryoKeta;
            public decimal Suryo;
            public decimal Zeinuki;
            public decimal Zeikomi;
            public decimal Ararieki;
        }
    }
}
