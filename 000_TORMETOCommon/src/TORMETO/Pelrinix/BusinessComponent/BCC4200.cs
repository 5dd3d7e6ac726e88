/*
 * Builds the transaction summary report by reading eight kinds of slips into one flat list of Line
 * objects, with one reader method per kind filtering by the period from the condition.
 * CalculateOutput then fills missing customer names and applies output ranges and the department
 * group through PelrinixKomokuResolver. Next it groups the lines by key 1, key 2 and key 3 in
 * ordinal code order, emitting heading, subtotal and total rows around the groups. Sum turns any
 * group into one BEC4200 holding per-kind totals plus the derived difference and margin. AddPair
 * writes that row twice, as a quantity row and an amount row.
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
    /// 取引集計表を計算するビジネスコンポーネントです。期間内の伝票（見積・受注・売上・発注・仕入・出荷・入金・支払）を
    /// キー１・キー２の組ごとにキー３で集計します。伝票はそれぞれの表のゲートウェイで読みます：見積は PelrinixMitsumori/
    /// PelrinixMitsumoriMeisai、受注は PelrinixJuchu、売上・仕入は同時入力伝票 PelrinixDoji/PelrinixDojiMeisai、発注は PelrinixHachu、
    /// 出荷は PelrinixSyuka、入金は PelrinixNyukin（仮受金・前受金は指定のとき PelrinixKariMaeIdo の受け取り）、支払は PelrinixShiharaiTegata（科目：買掛金・未払金・前払金、振替伝票）。
    /// </summary>
    [SessionContext(SessionMode.FullAuto)]
    public class BCC4200 : ContextBoundObject
    {
        /// <summary>
        /// An open upper bound for int-form dates that are compared numerically. It is used when no
        /// end date is given and for reads that must cover all dates.
        /// </summary>
        private const int MaxDate = 99991231;

        /// <summary>
        /// 集計の行を返します。１つの集計は数量の行と金額の行の２行です。キー２があれば組の前に見出し、後にキー２の計を、
        /// キー１があればキー１の計を、最後に期間の合計を付けます。キー３のコードを持たない伝票は管理外の行にまとめます。
        /// 差額は売上－仕入、利益率は差額÷売上の百分率（小数１桁）です。キー・出力範囲の項目は伝票とそのマスターから求め（商品（SyohinMei）は
        /// 商品のコードです。伝票が持たない項目は断ります）、部門グループを指定すれば、部門がその部門グループに属する伝票だけを集計します。
        /// </summary>
        [TransactionSupport(TransactionMode.Supported)]
        public virtual BusinessEntityResult<List<BEC4200>> CalculateOutput(BEC4200Condition condition)
        {
            BusinessEntityResult<List<BEC4200>> result = new BusinessEntityResult<List<BEC4200>>();
            // The resolver is built with the column groups that Line carries, so key and range
            // items outside these groups can be refused below.
            PelrinixKomokuResolver komoku = new PelrinixKomokuResolver(PelrinixKomokuColumns.Tokuisaki | PelrinixKomokuColumns.Shiresaki
                | PelrinixKomokuColumns.Syohin | PelrinixKomokuColumns.Bumon | PelrinixKomokuColumns.Tantosya | PelrinixKomokuColumns.Lot
                | PelrinixKomokuColumns.LotLimit | PelrinixKomokuColumns.Hizuke | PelrinixKomokuColumns.Project | PelrinixKomokuColumns.Biko
                | PelrinixKomokuColumns.Tekiyo);
            // The item rewriting works on a clone so the caller's condition is not changed.
            // Grouping later still reads the original keys and applies code() again inside KeyOf.
            BEC4200Condition items = condition.Clone();
            // Product name is mapped to product code, so choosing SyohinMei as a key or range
            // groups and filters by the code. Every other item passes through unchanged.
            Func<KomokuID, KomokuID> code = id => id == KomokuID.SyohinMei ? KomokuID.Syohin : id;
            items.Key1 = code(items.Key1);
            items.Key2 = code(items.Key2);
            items.Key3 = code(items.Key3);
            items.Hani1 = code(items.Hani1);
            items.Hani2 = code(items.Hani2);
            items.Hani3 = code(items.Hani3);
            items.Hani4 = code(items.Hani4);
            items.Hani5 = code(items.Hani5);
            // When refused, no slips are read and Target is left unassigned.
            if (komoku.Refuses(result, items, "取引集計表", "BCC4200", items.Key1, items.Key2, items.Key3))
            {
                // 印刷は警告をその断りとして出します
                result.Status = BusinessStatus.Warning;
                return result;
            }
            // An empty start becomes 0 and an empty end becomes MaxDate, so a condition with no
            // dates covers 0..99991231.
            int from = Day(condition.CalcDateFrom, 0);
            int to = Day(condition.CalcDateTo, MaxDate);
            // Only the sales read in ReadDoji uses this flag; every other kind keeps its own
            // customer code.
            bool seikyusaki = condition.InTokuiSiireFlg == InTokuiSiireFlg.Seikyusaki;
            List<Line> lines = new List<Line>();
            // The read order fixes the order of lines inside each group. That order matters for
            // the First() and FirstOrDefault calls below that pick names, product details and lot
            // limits.
            ReadMitsumori(lines, from, to);
            ReadJuchu(lines, from, to);
            ReadDoji(lines, from, to, seikyusaki);
            ReadHachu(lines, from, to);
            ReadSyuka(lines, from, to);
            ReadNyukin(lines, from, to);
            ReadKariMae(lines, from, to, condition);
            ReadShiharai(lines, from, to, condition);
            // Runs before ranges and keys are resolved, so receipt lines already carry customer
            // names when they are filtered and grouped.
            FillNames(lines);
            // Ranges are applied first, then the department group filter with
            // BumonGroupCalcType.TantoBumon. Both take an identity selector because Line itself is
            // the row type.
            lines = komoku.ApplyBumonGroup(komoku.ApplyRanges(items, lines, l => l), l => l, condition.BumonGroupId, BumonGroupCalcType.TantoBumon);
            // KeyOf's result is read as code, name 1 and name 2 at indexes 0 to 2. The code at
            // index 0 is the grouping key.
            Func<KomokuID, Line, string[]> KeyOf = (id, l) => komoku.Resolve(code(id), l);
            if (condition.Key3ContainsLotKey)
            {
                // ロットの列はロットを持つ明細だけの集計です（ロットの管理外の行はありません）。
                lines = lines.Where(l => !string.IsNullOrEmpty(KeyOf(condition.Key3, l)[0])).ToList();
            }

            // These flags decide only whether heading and subtotal rows are emitted. Grouping by a
            // key still runs when that key is None.
            bool hasKey1 = condition.Key1 != KomokuID.None;
            bool hasKey2 = condition.Key2 != KomokuID.None;
            List<BEC4200> rows = new List<BEC4200>();
            // Groups are ordered by ordinal comparison of the code string, so "10" sorts before
            // "9".
            foreach (IGrouping<string, Line> key1 in lines.GroupBy(l => KeyOf(condition.Key1, l)[0]).OrderBy(g => g.Key, StringComparer.Ordinal))
            {
                // Names come from the first line of the group, so lines sharing a code but holding
                // different names show the first one read.
                string[] k1 = KeyOf(condition.Key1, key1.First());
                foreach (IGrouping<string, Line> key2 in key1.GroupBy(l => KeyOf(condition.Key2, l)[0]).OrderBy(g => g.Key, StringComparer.Ordinal))
                {
                    string[] k2 = KeyOf(condition.Key2, key2.First());
                    if (hasKey2)
                    {
                        // The heading row carries the totals of the whole key-2 group ahead of its
                        // detail rows.
                        AddPair(rows, Sum(key2, BEC4200.DataKubunType.Title, k1, k2));
                    }
                    // Groups with an empty key-3 code sort after every coded group, so the
                    // unmanaged row closes each key-2 block.
                    foreach (IGrouping<string, Line> key3 in key2.GroupBy(l => KeyOf(condition.Key3, l)[0]).OrderBy(g => string.IsNullOrEmpty(g.Key) ? 1 : 0).ThenBy(g => g.Key, StringComparer.Ordinal))
                    {
                        // Lines without a key-3 code are reported as a Kanrigai row instead of a
                        // detail row.
                        bool kanrigai = string.IsNullOrEmpty(key3.Key);
                        BEC4200 row = Sum(key3, kanrigai ? BEC4200.DataKubunType.Kanrigai : BEC4200.DataKubunType.Meisai, k1, k2);
                        string[] k3 = KeyOf(condition.Key3, key3.First());
                        row.Key3Code = k3[0];
                        row.Key3Mei1 = k3[1];
                        row.Key3Mei2 = k3[2];
                        // For product keys this is the first line's product master kind. For
                        // customer, department and person keys it is the fixed kind returned by
                        // MasterOf.
                        row.MasterKubun = MasterOf(condition.Key3, key3.First());
                        if (Is(condition.Key3, s_Syohin))
                        {
                            // 見積・出荷など名称２や規格を持たない伝票もあるので、持つ伝票のものを出します。
                            row.SyohinCode = key3.Key;
                            // Each value is the first non-empty one across the group in read
                            // order, since some slip kinds leave these columns empty.
                            row.SyohinMei2 = key3.Select(l => l.SyohinMei2).FirstOrDefault(v => !string.IsNullOrEmpty(v));
                            row.KikakuKataban = key3.Select(l => l.KikakuKataban).FirstOrDefault(v => !string.IsNullOrEmpty(v));
                            row.Color = key3.Select(l => l.Color).FirstOrDefault(v => !string.IsNullOrEmpty(v));
                            row.Size = key3.Select(l => l.Size).FirstOrDefault(v => !string.IsNullOrEmpty(v));
                        }
                        if (!kanrigai && condition.Key3ContainsLotKey)
                        {
                            // The lot limit is taken from the first line of the lot group only.
                            row.LotLimit = new IntDate(key3.First().LotLimit);
                        }
                        AddPair(rows, row);
                    }
                    if (hasKey2)
                    {
                        AddPair(rows, Sum(key2, BEC4200.DataKubunType.Kei, k1, k2));
                    }
                }
                if (hasKey1)
                {
                    // The key-1 subtotal passes a three-element array of nulls for key 2, so its
                    // key-2 fields are blank.
                    BEC4200 kei1 = Sum(key1, BEC4200.DataKubunType.Tyuukei, k1, new string[3]);
                    kei1.MasterKubun = MasterOf(condition.Key1, key1.First());
                    AddPair(rows, kei1);
                }
            }
            // With no lines left, no grand-total pair is written and Target is an empty list.
            if (lines.Count > 0)
            {
                // The grand total covers every line left after filtering, with both key fields
                // blank.
                AddPair(rows, Sum(lines, BEC4200.DataKubunType.Ruikei, new string[3], new string[3]));
            }
            result.Target = rows;
            return result;
        }

        /// <summary>
        /// Each array lists the KomokuID values that Is and MasterOf treat as the same master.
        /// </summary>
        private static readonly KomokuID[] s_Tokuisaki = { KomokuID.TOKUISAKI, KomokuID.Tokuisaki, KomokuID.TorihikisakiCode };
        private static readonly KomokuID[] s_Shiresaki = { KomokuID.SHIRESAKI, KomokuID.Shiresaki, KomokuID.ShiresakiCode, KomokuID.Siiresaki };
        private static readonly KomokuID[] s_Syohin = { KomokuID.SYOHIN, KomokuID.Syohin, KomokuID.SyohinMei, KomokuID.SyohinCode };
        private static readonly KomokuID[] s_Bumon = { KomokuID.BUMON, KomokuID.Bumon, KomokuID.BumonCode };
        private static readonly KomokuID[] s_Tanto = { KomokuID.TANTOSYA, KomokuID.Tantosya, KomokuID.TantosyaCode };

        private static bool Is(KomokuID id, KomokuID[] names)
        {
            return Array.IndexOf(names, id) >= 0;
        }

        private static int Day(IntDate date, int empty)
        {
            // An empty IntDate yields the given fallback; otherwise its int form is used for
            // numeric range checks.
            return date.IsEmpty() ? empty : (int)date;
        }

        private static bool InRange(int date, int from, int to)
        {
            // Both ends are inclusive: with from 100 and to 200, both 100 and 200 pass.
            return from <= date && date <= to;
        }

        /// <summary>見積の明細（決定日、なければ見積日が期間内のもの）を読みます。日付は見出しの決定日（なければ見積日）です。</summary>
        private static void ReadMitsumori(List<Line> lines, int from, int to)
        {
            PelrinixMitsumoriGateway gateway = new PelrinixMitsumoriGateway();
            Dictionary<int, int> dates = new Dictionary<int, int>();
            // The header read spans all dates to build a map from slip number to date. The detail
            // read below is the one bounded by from and to.
            using (IDataReader r = gateway.SelectMitsumori(0, MaxDate, 0, 0, null, null, new List<short> { 0, 1, 2 }))
            {
                while (r.Read())
                {
                    int keteibi = TableGateway.FromDBInt(r, 4);
                    // Column 4 holds the decision date; when it is 0, the date falls back to
                    // column 1.
                    dates[r.GetInt32(0)] = keteibi != 0 ? keteibi : r.GetInt32(1);
                }
            }
            using (IDataReader r = gateway.SelectMeisai(from, to))
            {
                while (r.Read())
                {
                    Line l = Syohin(new Line(Kind.Mitsumori), r, 5, 6, 7, 8, 9, 10, 11, 13);
                    int date;
                    // A detail whose slip number is missing from the header map gets date 0.
                    l.Hizuke = dates.TryGetValue(r.GetInt32(0), out date) ? date : 0;
                    l.TokuisakiCode = TableGateway.FromDBString(r, 2);
                    l.TokuisakiMei1 = TableGateway.FromDBString(r, 3);
                    l.TokuisakiMei2 = TableGateway.FromDBString(r, 4);
                    l.Suryo = r.GetDecimal(12);
                    l.Kingaku = r.GetDecimal(14);
                    l.Zeigaku = r.GetDecimal(15);
                    lines.Add(l);
                }
            }
        }

        /// <summary>受注日が期間内の受注の明細を読みます。</summary>
        private static void ReadJuchu(List<Line> lines, int from, int to)
        {
            using (IDataReader r = new PelrinixJuchuGateway().SelectForList(from, to, 0, 0, false))
            {
                while (r.Read())
                {
                    Line l = Syohin(new Line(Kind.Juchu), r, 9, 10, 11, 12, 13, 14, 15, 19);
                    l.Hizuke = r.GetInt32(3);
                    l.TokuisakiCode = TableGateway.FromDBString(r, 5);
                    l.TokuisakiMei1 = TableGateway.FromDBString(r, 31);
                    l.TokuisakiMei2 = TableGateway.FromDBString(r, 32);
                    l.BumonCode = TableGateway.FromDBString(r, 7);
                    l.TantosyaCode = TableGateway.FromDBString(r, 8);
                    l.LotNo = TableGateway.FromDBString(r, 16);
                    l.LotLimit = TableGateway.FromDBInt(r, 17);
                    l.Suryo = r.GetDecimal(18);
                    l.Kingaku = r.GetDecimal(21);
                    l.Zeigaku = r.GetDecimal(22);
                    lines.Add(l);
                }
            }
        }

        /// <summary>
        /// 同時入力伝票の明細から、売上日が期間内の売上と、仕入日が期間内の仕入（仕入・売上の伝票だけ）を読みます。
        /// 請求先で集計するなら売上の得意先は請求先です。
        /// </summary>
        private static void ReadDoji(List<Line> lines, int from, int to, bool seikyusaki)
        {
            PelrinixDojiGateway gateway = new PelrinixDojiGateway();
            // The first call passes the period in the first date pair and yields sales lines. The
            // second call passes it in the second pair and yields purchase lines through the same
            // gateway.
            using (IDataReader r = gateway.SelectForList(from, to, 0, 0, 0, 0, 0, 0, 0, 0, true, true))
            {
                while (r.Read())
                {
                    // Sales and purchase lines take the master kind from different columns (25 and
                    // 26) but share the product columns 28 to 35.
                    Line l = Syohin(new Line(Kind.Uriage), r, 25, 28, 29, 30, 31, 32, 33, 35);
                    l.Hizuke = r.GetInt32(3);
                    // The billing customer replaces the customer only when it is requested and the
                    // billing code in column 10 is non-empty. Otherwise columns 9, 74 and 75 are
                    // used.
                    bool bySeikyusaki = seikyusaki && !string.IsNullOrEmpty(TableGateway.FromDBString(r, 10));
                    l.TokuisakiCode = TableGateway.FromDBString(r, bySeikyusaki ? 10 : 9);
                    l.TokuisakiMei1 = TableGateway.FromDBString(r, bySeikyusaki ? 76 : 74);
                    l.TokuisakiMei2 = TableGateway.FromDBString(r, bySeikyusaki ? 77 : 75);
                    l.TantosyaCode = TableGateway.FromDBString(r, 15);
                    l.BumonCode = TableGateway.FromDBString(r, 16);
                    l.Tekiyo = TableGateway.FromDBString(r, 17);
                    l.ProjectCode = TableGateway.FromDBString(r, 18);
                    l.Biko = TableGateway.FromDBString(r, 72);
                    l.LotNo = TableGateway.FromDBString(r, 38);
                    l.LotLimit = TableGateway.FromDBInt(r, 39);
                    l.Suryo = r.GetDecimal(42);
                    l.Kingaku = r.GetDecimal(47);
                    l.Zeigaku = r.GetDecimal(48);
                    lines.Add(l);
                }
            }
            using (IDataReader r = gateway.SelectForList(0, 0, from, to, 0, 0, 0, 0, 0, 0, true, false))
            {
                while (r.Read())
                {
                    Line l = Syohin(new Line(Kind.Shire), r, 26, 28, 29, 30, 31, 32, 33, 35);
                    l.Hizuke = r.GetInt32(4);
                    l.ShiresakiCode = TableGateway.FromDBString(r, 11);
                    l.ShiresakiMei1 = TableGateway.FromDBString(r, 78);
                    l.ShiresakiMei2 = TableGateway.FromDBString(r, 79);
                    l.TantosyaCode = TableGateway.FromDBString(r, 19);
                    l.BumonCode = TableGateway.FromDBString(r, 20);
                    l.Tekiyo = TableGateway.FromDBString(r, 21);
                    l.ProjectCode = TableGateway.FromDBString(r, 22);
                    l.Biko = TableGateway.FromDBString(r, 73);
                    l.LotNo = TableGateway.FromDBString(r, 52);
                    l.LotLimit = TableGateway.FromDBInt(r, 53);
                    l.Suryo = r.GetDecimal(56);
                    l.Kingaku = r.GetDecimal(61);
                    l.Zeigaku = r.GetDecimal(62);
                    lines.Add(l);
                }
            }
        }

        /// <summary>発注日が期間内の発注の明細を読みます。</summary>
        private static void ReadHachu(List<Line> lines, int from, int to)
        {
            using (IDataReader r = new PelrinixHachuGateway().SelectForList(from, to, 0, 0))
            {
                while (r.Read())
                {
                    Line l = Syohin(new Line(Kind.Hachu), r, 12, 6, 7, 8, 9, 10, 11, 15);
                    l.Hizuke = r.GetInt32(3);
                    l.ShiresakiCode = TableGateway.FromDBString(r, 5);
                    l.ShiresakiMei1 = TableGateway.FromDBString(r, 19);
                    l.ShiresakiMei2 = TableGateway.FromDBString(r, 20);
                    l.Suryo = r.GetDecimal(13);
                    l.Kingaku = r.GetDecimal(17);
                    l.Zeigaku = r.GetDecimal(18);
                    lines.Add(l);
                }
            }
        }

        /// <summary>出荷日が期間内の出荷の明細を読みます（金額は税抜の１つだけ）。</summary>
        private static void ReadSyuka(List<Line> lines, int from, int to)
        {
            using (IDataReader r = new PelrinixSyukaGateway().SelectForList(from, to, 0, 0, new KeyValuePair<string, string[]>[0]))
            {
                while (r.Read())
                {
                    // Shipping rows have no master kind column, so -1 skips it and the kind is set
                    // to Shohin on the next line.
                    Line l = Syohin(new Line(Kind.Syuka), r, -1, 9, 10, 11, 12, 13, 14, 20);
                    l.MasterKubun = MasterType.Shohin;
                    l.Hizuke = r.GetInt32(3);
                    l.TokuisakiCode = TableGateway.FromDBString(r, 4);
                    l.TokuisakiMei1 = TableGateway.FromDBString(r, 27);
                    l.TokuisakiMei2 = TableGateway.FromDBString(r, 28);
                    l.BumonCode = TableGateway.FromDBString(r, 5);
                    l.TantosyaCode = TableGateway.FromDBString(r, 6);
                    l.ProjectCode = TableGateway.FromDBString(r, 8);
                    l.ProjectMei = TableGateway.FromDBString(r, 29);
                    l.Biko = TableGateway.FromDBString(r, 26);
                    l.LotNo = TableGateway.FromDBString(r, 15);
                    l.LotLimit = TableGateway.FromDBInt(r, 16);
                    l.Suryo = r.GetDecimal(19);
                    // No tax is read, so Zeigaku stays 0 for shipping lines.
                    l.Kingaku = r.GetDecimal(24);
                    lines.Add(l);
                }
            }
        }

        /// <summary>入金日が期間内の入金を読みます（入金の表は科目を持たないので、科目の指定によらずすべて）。</summary>
        private static void ReadNyukin(List<Line> lines, int from, int to)
        {
            // The query takes no period, so every receipt is read and the date is checked in the
            // loop. Names are left null here and filled by FillNames.
            using (IDataReader r = new PelrinixNyukinGateway().SelectForKaisyu())
            {
                while (r.Read())
                {
                    int date = r.GetInt32(1);
                    if (!InRange(date, from, to))
                    {
                        continue;
                    }
                    lines.Add(new Line(Kind.Nyukin)
                    {
                        Hizuke = date,
                        TokuisakiCode = TableGateway.FromDBString(r, 0),
                        Kingaku = r.GetDecimal(2),
                    });
                }
            }
        }

        /// <summary>日付が期間内の、得意先からの仮受金・前受金の受け取り（増減区分 0 発生）を、出力対象科目に指定の科目だけ入金として読みます。</summary>
        private static void ReadKariMae(List<Line> lines, int from, int to, BEC4200Condition condition)
        {
            // The two kinds are tried in turn, each only when its output flag is set. With neither
            // flag set, no query runs.
            foreach (NSKamokuType kamoku in new[] { NSKamokuType.Kariuke, NSKamokuType.Maeuke }.Where(k => k == NSKamokuType.Kariuke ? condition.IsOutputKariuke : condition.IsOutputMaeuke))
            {
                // The query receives only the end date, so the start of the period is checked
                // inside the loop.
                using (IDataReader r = new PelrinixKariMaeIdoGateway().SelectUntil(0, (int)kamoku, to))
                {
                    while (r.Read())
                    {
                        // Both tests are needed: the date test drops rows before from, and the
                        // column-2 test keeps only rows with value 0.
                        if (InRange(r.GetInt32(1), from, to) && TableGateway.FromDBShort(r, 2) == 0)
                        {
                            lines.Add(new Line(Kind.Nyukin)
                            {
                                Hizuke = r.GetInt32(1),
                                TokuisakiCode = TableGateway.FromDBString(r, 0),
                                TokuisakiMei1 = TableGateway.FromDBString(r, 6),
                                TokuisakiMei2 = TableGateway.FromDBString(r, 7),
                                TantosyaCode = TableGateway.FromDBString(r, 4),
                                Kingaku = r.GetDecimal(3),
                            });
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 支払日が期間内の支払（手形・電子記録債務）を読みます。科目は仕入科目の指定で買掛金（仕入・両方）・未払金（仕入以外・両方）、
        /// 前払金は指定のときだけ、振替伝票も指定のときだけです。
        /// </summary>
        private static void ReadShiharai(List<Line> lines, int from, int to, BEC4200Condition condition)
        {
            List<short> kamoku = new List<short>();
            // Kai adds both 0 and 1, Sir adds only 0 and SIK adds only 1. For example, Kai with
            // IsOutputMaebarai gives 0, 1, 2, while any other setting without the prepaid flag
            // leaves the list empty.
            if (condition.InKmkFlg == KmkFlg.Sir || condition.InKmkFlg == KmkFlg.Kai)
            {
                kamoku.Add(0);
            }
            if (condition.InKmkFlg == KmkFlg.SIK || condition.InKmkFlg == KmkFlg.Kai)
            {
                kamoku.Add(1);
            }
            if (condition.IsOutputMaebarai)
            {
                kamoku.Add(2);
            }
            using (IDataReader r = new PelrinixShiharaiTegataGateway().SelectMeisai(from, to, 0, MaxDate,
                new short[] { 1, 2 }, kamoku, condition.IsOutputFurikaeDenpyo, true))
            {
                while (r.Read())
                {
                    // Payment lines carry no quantity, so only their amount contributes to
                    // ShiharaiKingaku.
                    lines.Add(new Line(Kind.Shiharai)
                    {
                        Hizuke = r.GetInt32(1),
                        ShiresakiCode = TableGateway.FromDBString(r, 2),
                        ShiresakiMei1 = TableGateway.FromDBString(r, 8),
                        ShiresakiMei2 = TableGateway.FromDBString(r, 9),
                        BumonCode = TableGateway.FromDBString(r, 10),
                        TantosyaCode = TableGateway.FromDBString(r, 12),
                        Tekiyo = TableGateway.FromDBString(r, 7),
                        Kingaku = r.GetDecimal(5),
                    });
                }
            }
        }

        /// <summary>商品の列（マスター区分、コード、名、名２、規格、色、サイズ、数量の小数桁）を写します。</summary>
        private static Line Syohin(Line l, IDataReader r, int master, int code, int mei, int mei2, int kikaku, int color, int size, int keta)
        {
            // A negative index means the source has no master kind column, and MasterKubun keeps
            // its current value.
            if (master >= 0)
            {
                l.MasterKubun = (MasterType)TableGateway.FromDBShort(r, master);
            }
            l.SyohinCode = TableGateway.FromDBString(r, code);
            l.SyohinMei = TableGateway.FromDBString(r, mei);
            l.SyohinMei2 = TableGateway.FromDBString(r, mei2);
            l.KikakuKataban = TableGateway.FromDBString(r, kikaku);
            l.Color = TableGateway.FromDBString(r, color);
            l.Size = TableGateway.FromDBString(r, size);
            l.SuryoKeta = TableGateway.FromDBShort(r, keta);
            return l;
        }

        /// <summary>名称を持たない伝票（入金）に、得意先の名称を付けます。</summary>
        private static void FillNames(List<Line> lines)
        {
            // The customer master read is skipped when no line has a code without a name, for
            // example when there are no receipts.
            if (!lines.Any(l => l.TokuisakiCode != null && l.TokuisakiMei1 == null))
            {
                return;
            }
            Dictionary<string, string[]> names = new Dictionary<string, string[]>();
            using (IDataReader r = new PelrinixTokuisakiGateway().SelectKaisyu())
            {
                while (r.Read())
                {
                    // A later row with the same code overwrites an earlier one.
                    names[TableGateway.FromDBString(r, 0)] = new[] { TableGateway.FromDBString(r, 1), TableGateway.FromDBString(r, 2) };
                }
            }
            foreach (Line l in lines.Where(l => l.TokuisakiCode != null && l.TokuisakiMei1 == null))
            {
                string[] name;
                // Codes missing from the master keep null names.
                if (names.TryGetValue(l.TokuisakiCode, out name))
                {
                    l.TokuisakiMei1 = name[0];
                    l.TokuisakiMei2 = name[1];
                }
            }
        }

        /// <summary>キーの項目のマスターの種類です（利益率を出さない得意先・部門・担当者の行を区別します）。</summary>
        private static MasterType MasterOf(KomokuID id, Line l)
        {
            if (Is(id, s_Tokuisaki))
            {
                return MasterType.Tokuisaki;
            }
            if (Is(id, s_Bumon))
            {
                return MasterType.Bumon;
            }
            if (Is(id, s_Tanto))
            {
                return MasterType.Tantousha;
            }
            // For product keys, the line's own product master kind is returned; any other key
            // gives None.
            return Is(id, s_Syohin) ? l.MasterKubun : MasterType.None;
        }

        /// <summary>数量の行と金額の行を足します。</summary>
        private static void AddPair(List<BEC4200> rows, BEC4200 row)
        {
            // The clone becomes the amount row. Both rows carry the same totals and differ only in
            // GyoKubun, with the quantity row added first.
            BEC4200 kingaku = row.Clone();
            row.GyoKubun = BEC4200.GyoKubunType.Suryo;
            kingaku.GyoKubun = BEC4200.GyoKubunType.Kingaku;
            rows.Add(row);
            rows.Add(kingaku);
        }

        private static BEC4200 Sum(IEnumerable<Line> lines, BEC4200.DataKubunType kubun, string[] k1, string[] k2)
        {
            // The group is materialized once because each per-kind total below enumerates it
            // again. A kind with no lines sums to 0 and has a digit count of 0.
            List<Line> list = lines.ToList();
            Func<Kind, decimal> suryo = k => list.Where(l => l.Kind == k).Sum(l => l.Suryo);
            Func<Kind, decimal> zeinuki = k => list.Where(l => l.Kind == k).Sum(l => l.Kingaku);
            Func<Kind, decimal> zeikomi = k => list.Where(l => l.Kind == k).Sum(l => l.Kingaku + l.Zeigaku);
            // Takes the largest decimal-place count among that kind's lines, so one count covers
            // every quantity summed for the kind.
            Func<Kind, int> keta = k => list.Where(l => l.Kind == k).Select(l => l.SuryoKeta).DefaultIfEmpty(0).Max();
            BEC4200 row = new BEC4200()
            {
                DataKubun = kubun,
                Key1Code = k1[0],
                Key1Mei1 = k1[1],
                Key1Mei2 = k1[2],
                Key2Code = k2[0],
                Key2Mei1 = k2[1],
                Key2Mei2 = k2[2],
                SuryoKeta = list.Select(l => l.SuryoKeta).DefaultIfEmpty(0).Max(),
                MitsumoriSuryo = suryo(Kind.Mitsumori),
                MitsumoriMaxSuryoKeta = keta(Kind.Mitsumori),
                MitsumoriKingakuZeinuki = zeinuki(Kind.Mitsumori),
                MitsumoriKingakuZeikomi = zeikomi(Kind.Mitsumori),
                JuchuSuryo = suryo(Kind.Juchu),
                JuchuMaxSuryoKeta = keta(Kind.Juchu),
                JuchuKingakuZeinuki = zeinuki(Kind.Juchu),
                JuchuKingakuZeikomi = zeikomi(Kind.Juchu),
                UriageSuryo = suryo(Kind.Uriage),
                UriageMaxSuryoKeta = keta(Kind.Uriage),
                UriageKingakuZeinuki = zeinuki(Kind.Uriage),
                UriageKingakuZeikomi = zeikomi(Kind.Uriage),
                HachuSuryo = suryo(Kind.Hachu),
                HachuMaxSuryoKeta = keta(Kind.Hachu),
                HachuKingakuZeinuki = zeinuki(Kind.Hachu),
                HachuKingakuZeikomi = zeikomi(Kind.Hachu),
                ShireSuryo = suryo(Kind.Shire),
                ShireMaxSuryoKeta = keta(Kind.Shire),
                ShireKingakuZeinuki = zeinuki(Kind.Shire),
                ShireKingakuZeikomi = zeikomi(Kind.Shire),
                SyukaSuryo = suryo(Kind.Syuka),
                SyukaMaxSuryoKeta = keta(Kind.Syuka),
                SyukaKingaku = zeinuki(Kind.Syuka),
                Nyukingaku = zeinuki(Kind.Nyukin),
                ShiharaiKingaku = zeinuki(Kind.Shiharai),
            };
            // Differences are sales minus purchases. For example, sales of 1,000 and purchases of
            // 700 give 300 and a margin of 30.0.
            row.SabunSuryo = row.UriageSuryo - row.ShireSuryo;
            row.SabunMaxSuryoKeta = Math.Max(row.UriageMaxSuryoKeta, row.ShireMaxSuryoKeta);
            row.SabunKingakuZeinuki = row.UriageKingakuZeinuki - row.ShireKingakuZeinuki;
            row.SabunKingakuZeikomi = row.UriageKingakuZeikomi - row.ShireKingakuZeikomi;
            row.RiekiritsuZeinuki = Ratio(row.SabunKingakuZeinuki, row.UriageKingakuZeinuki);
            row.RiekiritsuZeikomi = Ratio(row.SabunKingakuZeikomi, row.UriageKingakuZeikomi);
            return row;
        }

        private static decimal Ratio(decimal sabun, decimal uriage)
        {
            // Zero sales gives a margin of 0 instead of dividing. Rounding to one decimal goes
            // away from zero, so a difference of 1 on sales of 3 gives 33.3, and -12.35 becomes
            // -12.4.
            return uriage == 0m ? 0m : Math.Round(sabun * 100m / uriage, 1, MidpointRounding.AwayFromZero);
        }

        /// <summary>伝票の種類です。</summary>
        private enum Kind { Mitsumori, Juchu, Uriage, Hachu, Shire, Syuka, Nyukin, Shiharai }

        /// <summary>読んだ伝票の明細の１行です。</summary>
        private class Line : PelrinixKomokuRow
        {
            /// <summary>
            /// Fields such as TokuisakiCode, Hizuke and LotNo come from PelrinixKomokuRow, which
            /// the resolver reads. The fields declared here carry the amounts and product details
            /// of this report.
            /// </summary>
            public Line(Kind kind)
            {
                this.Kind = kind;
            }

            public Kind Kind;
            public string ProjectMei;
            public MasterType MasterKubun;
            public int SuryoKeta;
            public decimal Suryo;
            public decimal Kingaku;
            public decimal Zeigaku;
        }
    }
}
