/*
 * Produces the sales detail list. Sales detail lines are read through PelrinixUriageMeisai.Read,
 * and each becomes a BEH4A00 with a derived tax rate, cost, gross profit and margin. The lines are
 * then narrowed by output ranges and department group through PelrinixKomokuResolver. The
 * surviving lines are sorted and grouped by key 1 and key 2. Each key-2 group yields a heading
 * row, its sorted details and a subtotal, followed by a key-1 total when key 1 is set, and the
 * output ends with one grand total. Keys attaches key codes and names to every row, and Sum builds
 * every total row.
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
    /// 売上明細表を作るビジネスコンポーネントです。売上の明細は同時入力伝票（PelrinixDoji・PelrinixDojiMeisai）の売上の行です。
    /// </summary>
    [SessionContext(SessionMode.FullAuto)]
    public class BCH4A00 : ContextBoundObject
    {
        /// <summary>
        /// These are reader column offsets. Indexes below M are header columns, and M+n is detail
        /// column n. N+n addresses columns after both blocks, which is where the customer and
        /// billing names are read.
        /// </summary>
        private const int M = PelrinixDojiGateway.HeaderColumnCount;
        private const int N = PelrinixDojiGateway.HeaderColumnCount + PelrinixDojiGateway.MeisaiColumnCount;

        /// <summary>
        /// 売上日・売上番号が範囲内の売上の明細を、出す伝区で絞り、キー１・キー２の組ごとに、キー２の見出し（Kei）、明細（売上日・売上番号・行の順）、
        /// キー２の計（KeyTotal）を並べ、キー１の計（TopKeyTotal、キー１があるとき）と期間の合計（TopKikanTotal）を付けて返します。
        /// 粗利益は金額から原単価×数量を引いたもの、利益率は金額に対する百分率（小数１桁）です。キー・出力範囲の項目は明細とそのマスターから求め
        /// （売上が持たない項目は断ります）、部門グループを指定すれば、集計方法の部門（担当部門・得意先の主部門）がその部門グループに属する明細だけを出します。
        /// </summary>
        [TransactionSupport(TransactionMode.Supported)]
        public virtual BusinessEntityResult<List<BEH4A00>> CalculateOutput(BEH4A00Condition condition)
        {
            BusinessEntityResult<List<BEH4A00>> result = new BusinessEntityResult<List<BEH4A00>>();
            PelrinixKomokuResolver komoku = new PelrinixKomokuResolver(Columns);
            // Refuses returns true after writing the error into result, for instance when a key
            // needs an item the sales lines do not carry in Columns. The otherwise empty result is
            // then returned as is.
            if (komoku.Refuses(result, condition, "売上明細表", "BCH4A00", condition.Key1, condition.Key2))
            {
                return result;
            }
            // The denku flags are passed by position, so their order must match what Read expects.
            // Read hands each accepted line to the callback together with its denku.
            bool[] denkuTarget = { condition.IsKakeUriage, condition.IsGensyu, condition.IsCard, condition.IsOther, condition.IsKessai, condition.IsKariNohin, condition.IsKeiyaku };
            List<BEH4A00> lines = new List<BEH4A00>();
            // This holds the slip id of the previous line. A line is the first of its slip when
            // its id differs, which relies on Read delivering a slip's lines consecutively.
            int headerId = 0;
            PelrinixUriageMeisai.Read(condition.CalcDateFrom, condition.CalcDateTo, condition.CalcNoFrom, condition.CalcNoTo, denkuTarget, (reader, denku) =>
            {
                int dojiId = TableGateway.FromDBInt(reader, 0);
                decimal kingaku = reader.GetDecimal(M + 23);
                decimal zeigaku = reader.GetDecimal(M + 24);
                decimal suryo = reader.GetDecimal(M + 18);
                // Cost is the unit cost read at M+25 times the quantity, e.g. 300 × 2 = 600. With
                // an amount of 1000 that gives a gross profit of 400 and a margin of 40.0.
                decimal genka = reader.GetDecimal(M + 25) * suryo;
                // The tax rate is recovered as tax ÷ amount in whole percent, e.g. 100 on 1000
                // gives 10. A zero amount yields a rate and margin of 0 instead of dividing by
                // zero. ZeiCalcOutput is Sotozei only when the line has tax.
                BEH4A00 line = new BEH4A00()
                {
                    DataKubun = BEH4A00.DataKubunType.Meisai,
                    HeaderId = dojiId,
                    IsFirstMeisai = dojiId != headerId,
                    Denku = denku,
                    Uriagebi = new IntDate(TableGateway.FromDBInt(reader, 3)),
                    DenpyoNo = TableGateway.FromDBInt(reader, 5),
                    DenpyoNo2 = TableGateway.FromDBString(reader, 7),
                    TokuisakiCode = TableGateway.FromDBString(reader, 9),
                    SeikyusakiCode = TableGateway.FromDBString(reader, 10),
                    ChokusosakiCode = TableGateway.FromDBString(reader, 12),
                    BunruiCode = TableGateway.FromDBString(reader, 13) ?? string.Empty,
                    DenpyoKubun = TableGateway.FromDBString(reader, 14) ?? string.Empty,
                    TantosyaCode = TableGateway.FromDBString(reader, 15),
                    BumonCode = TableGateway.FromDBString(reader, 16),
                    Tekiyo = TableGateway.FromDBString(reader, 17),
                    ProCode = TableGateway.FromDBString(reader, 18),
                    MasterKubun = (MasterType)TableGateway.FromDBShort(reader, M + 1),
                    Ku = (Ku)TableGateway.FromDBShort(reader, M + 3),
                    SyohinCode = TableGateway.FromDBString(reader, M + 4),
                    SyohinMei = TableGateway.FromDBString(reader, M + 5),
                    SyohinMei2 = TableGateway.FromDBString(reader, M + 6),
                    KikakuKataban = TableGateway.FromDBString(reader, M + 7),
                    Color = TableGateway.FromDBString(reader, M + 8),
                    Size = TableGateway.FromDBString(reader, M + 9),
                    SokoCode = TableGateway.FromDBString(reader, M + 10),
                    SuryoKeta = TableGateway.FromDBShort(reader, M + 11),
                    TankaKeta = TableGateway.FromDBShort(reader, M + 12),
                    TaniKubun = (PkbnType)TableGateway.FromDBShort(reader, M + 13),
                    LotNo = TableGateway.FromDBString(reader, M + 14),
                    LotLimit = new IntDate(TableGateway.FromDBInt(reader, M + 15)),
                    Irisu = reader.GetDecimal(M + 16),
                    Hakosu = reader.GetDecimal(M + 17),
                    Suryo = suryo,
                    Tani = TableGateway.FromDBString(reader, M + 19),
                    TaniKubun1Suryo = reader.GetDecimal(M + 20),
                    TaniKubun1Tani = TableGateway.FromDBString(reader, M + 21),
                    Tanka = reader.GetDecimal(M + 22),
                    Uriage = kingaku,
                    JunUriageKingaku = kingaku,
                    SotoZeigaku = zeigaku,
                    ZeiRitsu = kingaku == 0m ? 0m : Math.Round(zeigaku * 100m / kingaku, 0, MidpointRounding.AwayFromZero),
                    ZeikomiKubun = TaxType.Normal,
                    ZeiCalcOutput = zeigaku == 0m ? ZeiCalcOutputType.None : ZeiCalcOutputType.Sotozei,
                    Genka = genka,
                    BaiTanka = reader.GetDecimal(M + 26),
                    BaikaKingaku = reader.GetDecimal(M + 26) * suryo,
                    Ararieki = kingaku - genka,
                    Riekiritsu = kingaku == 0m ? 0m : Math.Round((kingaku - genka) * 100m / kingaku, 1, MidpointRounding.AwayFromZero),
                    SyohinKomoku1 = reader.GetDecimal(M + 39),
                    SyohinKomoku2 = reader.GetDecimal(M + 40),
                    SyohinKomoku3 = reader.GetDecimal(M + 41),
                    UriageKomoku1 = reader.GetDecimal(M + 42),
                    UriageKomoku2 = reader.GetDecimal(M + 43),
                    UriageKomoku3 = reader.GetDecimal(M + 44),
                    Biko = TableGateway.FromDBString(reader, M + 48),
                    TokuisakiMei1 = TableGateway.FromDBString(reader, N + 0),
                    TokuisakiMei2 = TableGateway.FromDBString(reader, N + 1),
                    SeikyusakiMei1 = TableGateway.FromDBString(reader, N + 2),
                    SeikyusakiMei2 = TableGateway.FromDBString(reader, N + 3),
                };
                line.MasterKubunSyohin = line.MasterKubun;
                // The total is the amount plus tax, e.g. 1000 + 100 = 1100.
                line.Gokei = kingaku + zeigaku;
                // This is updated after IsFirstMeisai is computed, so that comparison always sees
                // the previous line's slip.
                headerId = dojiId;
                lines.Add(line);
            });

            // Output ranges are applied first, and the department-group filter is applied to what
            // remains. Both judge lines through RowOf. Every total below is summed from this
            // filtered list.
            lines = komoku.ApplyBumonGroup(komoku.ApplyRanges(condition, lines, RowOf), RowOf, condition.BumonGroupId, condition.BumonGroupCalc);
            // キーなしは空のコードの一つの組です
            Func<KomokuID, BEH4A00, string[]> KeyOf = (id, l) => id == KomokuID.None ? new[] { string.Empty, null, null } : komoku.Resolve(id, RowOf(l));
            List<BEH4A00> rows = new List<BEH4A00>();
            // Sorting before GroupBy yields groups in ordinal code order, because GroupBy keeps
            // the order in which keys first appear. KeyOf is evaluated per line for both the sort
            // and the grouping. Element 0 of its result is the code, and elements 1 and 2 are the
            // names.
            foreach (IGrouping<string, BEH4A00> key1 in lines.OrderBy(l => KeyOf(condition.Key1, l)[0], StringComparer.Ordinal).GroupBy(l => KeyOf(condition.Key1, l)[0]))
            {
                // The names printed for the group come from its first line.
                string[] k1 = KeyOf(condition.Key1, key1.First());
                foreach (IGrouping<string, BEH4A00> key2 in key1.OrderBy(l => KeyOf(condition.Key2, l)[0], StringComparer.Ordinal).GroupBy(l => KeyOf(condition.Key2, l)[0]))
                {
                    string[] k2 = KeyOf(condition.Key2, key2.First());
                    // This key-2 heading row carries only the key codes and names, with
                    // Denku.Null.
                    rows.Add(Keys(new BEH4A00() { DataKubun = BEH4A00.DataKubunType.Kei, Denku = Denku.Null }, k1, k2));
                    // Details run by sales date, then slip number, then slip id. OrderBy is
                    // stable, so lines of one slip keep the order Read gave them.
                    foreach (BEH4A00 line in key2.OrderBy(l => (int)l.Uriagebi).ThenBy(l => l.DenpyoNo).ThenBy(l => l.HeaderId))
                    {
                        rows.Add(Keys(line, k1, k2));
                    }
                    // The key-2 subtotal is placed after its details.
                    rows.Add(Sum(Keys(new BEH4A00() { DataKubun = BEH4A00.DataKubunType.KeyTotal }, k1, k2), key2));
                }
                // Without key 1, all lines form one empty-code group, so a key-1 total would only
                // repeat the grand total and is skipped.
                if (condition.Key1 != KomokuID.None)
                {
                    // Passing new string[3] leaves the key-2 code and names null on the key-1
                    // total.
                    rows.Add(Sum(Keys(new BEH4A00() { DataKubun = BEH4A00.DataKubunType.TopKeyTotal }, k1, new string[3]), key1));
                }
            }
            // The grand total is always added. With no lines, every sum and the margin are 0.
            rows.Add(Sum(new BEH4A00() { DataKubun = BEH4A00.DataKubunType.TopKikanTotal }, lines));
            result.Target = rows;
            return result;
        }

        /// <summary>売上の明細が埋める列（キー・出力範囲の項目を求めるもの）</summary>
        private const PelrinixKomokuColumns Columns = PelrinixKomokuColumns.Tokuisaki | PelrinixKomokuColumns.Seikyusaki | PelrinixKomokuColumns.Chokusosaki
            | PelrinixKomokuColumns.Syohin | PelrinixKomokuColumns.Bumon | PelrinixKomokuColumns.Tantosya | PelrinixKomokuColumns.Soko | PelrinixKomokuColumns.Lot
            | PelrinixKomokuColumns.LotLimit | PelrinixKomokuColumns.Hizuke | PelrinixKomokuColumns.DenpyoNo | PelrinixKomokuColumns.DenpyoNo2
            | PelrinixKomokuColumns.Project | PelrinixKomokuColumns.Biko | PelrinixKomokuColumns.Tekiyo | PelrinixKomokuColumns.ZeiRitsu | PelrinixKomokuColumns.SyohinKomoku;

        /// <summary>売上の明細のコードと値（キー・出力範囲の項目を求めるもの）</summary>
        private static PelrinixKomokuRow RowOf(BEH4A00 l)
        {
            // This copies the fields the resolver reads. The sales date and the lot date are
            // passed as plain ints in Hizuke and LotLimit.
            return new PelrinixKomokuRow()
            {
                TokuisakiCode = l.TokuisakiCode, TokuisakiMei1 = l.TokuisakiMei1, TokuisakiMei2 = l.TokuisakiMei2, SeikyusakiCode = l.SeikyusakiCode,
                ChokusosakiCode = l.ChokusosakiCode, SyohinCode = l.SyohinCode, SyohinMei = l.SyohinMei, SyohinMei2 = l.SyohinMei2, KikakuKataban = l.KikakuKataban,
                Color = l.Color, Size = l.Size, BumonCode = l.BumonCode, TantosyaCode = l.TantosyaCode, SokoCode = l.SokoCode, LotNo = l.LotNo,
                LotLimit = (int)l.LotLimit, Hizuke = (int)l.Uriagebi, DenpyoNo = l.DenpyoNo, DenpyoNo2 = l.DenpyoNo2, ProjectCode = l.ProCode, Biko = l.Biko,
                Tekiyo = l.Tekiyo, ZeiRitsu = l.ZeiRitsu, SyohinKomoku1 = l.SyohinKomoku1, SyohinKomoku2 = l.SyohinKomoku2, SyohinKomoku3 = l.SyohinKomoku3,
            };
        }

        /// <summary>行にキー１・キー２のコードと名称を付けます。</summary>
        private static BEH4A00 Keys(BEH4A00 row, string[] k1, string[] k2)
        {
            // Keys mutates and returns the same row, so its calls can be nested inside Add and
            // Sum.
            row.Key1Code = k1[0];
            row.Key1Mei1 = k1[1];
            row.Key1Mei2 = k1[2];
            row.Key2Code = k2[0];
            row.Key2Mei1 = k2[1];
            row.Key2Mei2 = k2[2];
            return row;
        }

        /// <summary>明細の数量・金額・消費税・原価・粗利益を合計し、利益率を付けます（計の最初の行です）。</summary>
        private static BEH4A00 Sum(BEH4A00 row, IEnumerable<BEH4A00> lines)
        {
            // The group is materialized once because several aggregates enumerate it. IsTopTotal
            // marks every total row. The margin is recomputed from the summed profit and amount
            // rather than averaged, e.g. profits of 400 and 100 over amounts of 1000 and 1000 give
            // 25.0.
            List<BEH4A00> list = lines.ToList();
            row.IsTopTotal = true;
            row.Denku = Denku.Null;
            row.Suryo = list.Sum(d => d.Suryo);
            // Max throws on an empty list, so an empty total falls back to 0 digits.
            row.SuryoKeta = list.Count == 0 ? 0 : list.Max(d => d.SuryoKeta);
            row.Uriage = list.Sum(d => d.Uriage);
            row.JunUriageKingaku = row.Uriage;
            row.SotoZeigaku = list.Sum(d => d.SotoZeigaku);
            row.SotoZeiGokei = row.SotoZeigaku;
            row.Gokei = row.Uriage + row.SotoZeigaku;
            row.Genka = list.Sum(d => d.Genka);
            row.BaikaKingaku = list.Sum(d => d.BaikaKingaku);
            row.Ararieki = list.Sum(d => d.Ararieki);
            row.Riekiritsu = row.Uriage == 0m ? 0m : Math.Round(row.Ararieki * 100m / row.Uriage, 1, MidpointRounding.AwayFromZero);
            row.ZeiCalcOutput = row.SotoZeigaku == 0m ? ZeiCalcOutputType.None : ZeiCalcOutputType.Sotozei;
            return row;
        }
    }
}
