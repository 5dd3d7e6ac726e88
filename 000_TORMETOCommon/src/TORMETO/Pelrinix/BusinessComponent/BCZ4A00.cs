/*
 * Lists the details of sales and purchase slips entered together, with per-slip totals and
 * per-line cost and margin, narrowed by the optional output ranges. PelrinixDojiGateway returns
 * one result set in which each record is a slip header, one of its details and the party names, in
 * that column order. The first pass turns each record into a BEZ4A00 and sets aside its two tax
 * amounts. The second pass, per slip, fills the derived fields. Only then does PelrinixHaniFilter
 * narrow the rows through s_HaniItems, because several range items are derived fields, and the
 * first-detail flag is then set again on what remains.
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
    /// 仕入・売上伝票チェックリスト（同時入力伝票の一覧）を作るビジネスコンポーネントです。
    /// </summary>
    [SessionContext(SessionMode.FullAuto)]
    public class BCZ4A00 : ContextBoundObject
    {
        /// <summary>
        /// 範囲内の同時入力伝票の明細を、伝票No・伝票・行の順に返します。伝票の先頭の明細に印を付け、
        /// 伝票ごとの売上・仕入の税込合計、明細の原価（原単価×売上数量）・粗利益・利益率・税込の売上金額を求めます。
        /// 出力範囲（Hani1～Hani5）を指定していれば、その範囲に入る明細だけを返します。
        /// </summary>
        [TransactionSupport(TransactionMode.Supported)]
        public virtual BusinessEntityResult<List<BEZ4A00>> CalculateOutput(BEZ4A00Condition condition)
        {
            BusinessEntityResult<List<BEZ4A00>> result = new BusinessEntityResult<List<BEZ4A00>>();
            List<BEZ4A00> rows = new List<BEZ4A00>();
            // Holds each row's sales tax at index 0 (column m + 24) and purchase tax at index 1
            // (column m + 38). The entity initializer skips those two columns, and both the slip
            // totals and BaikaKingaku read them back from here.
            Dictionary<BEZ4A00, decimal[]> zeigaku = new Dictionary<BEZ4A00, decimal[]>();
            // The offsets locate the parts of a record: header column k is at k, detail column k
            // is at m + k, and the party-name columns start at n, just after the header and detail
            // columns.
            const int m = PelrinixDojiGateway.HeaderColumnCount;
            const int n = PelrinixDojiGateway.HeaderColumnCount + PelrinixDojiGateway.MeisaiColumnCount;
            // The date bounds are cast to int before the call, and the numbers and both flags are
            // passed through unchanged. The reader is disposed when the using block ends, so every
            // column must be read inside the loop.
            using (IDataReader reader = new PelrinixDojiGateway().SelectForList(
                (int)condition.UriagebiFrom, (int)condition.UriagebiTo, (int)condition.ShirebiFrom, (int)condition.ShirebiTo,
                condition.DenpyoNoFrom, condition.DenpyoNoTo, condition.UriageNoFrom, condition.UriageNoTo,
                condition.ShireNoFrom, condition.ShireNoTo, condition.IsZ4100, condition.IsZ4200))
            {
                while (reader.Read())
                {
                    // The digit counts for quantity and unit price come from detail columns 11 and
                    // 12 and are applied below to the matching sales and purchase fields together.
                    int suryoKeta = TableGateway.FromDBShort(reader, m + 11);
                    int tankaKeta = TableGateway.FromDBShort(reader, m + 12);
                    BEZ4A00 row = new BEZ4A00()
                    {
                        DojiId = TableGateway.FromDBInt(reader, 0),
                        DenpyoNo = TableGateway.FromDBInt(reader, 1),
                        SyoriKubun = (DojiHeaderSyoriType)TableGateway.FromDBShort(reader, 2),
                        Uriagebi = new IntDate(TableGateway.FromDBInt(reader, 3)),
                        Shirebi = new IntDate(TableGateway.FromDBInt(reader, 4)),
                        UriageNo = TableGateway.FromDBInt(reader, 5),
                        ShireNo = TableGateway.FromDBInt(reader, 6),
                        UriageNo2 = TableGateway.FromDBString(reader, 7),
                        ShireNo2 = TableGateway.FromDBString(reader, 8),
                        TokuisakiCode = TableGateway.FromDBString(reader, 9),
                        SeikyusakiCode = TableGateway.FromDBString(reader, 10),
                        ShiresakiCode = TableGateway.FromDBString(reader, 11),
                        ChokusosakiCode = TableGateway.FromDBString(reader, 12),
                        BunruiCode = TableGateway.FromDBString(reader, 13),
                        DenpyoKubun = TableGateway.FromDBString(reader, 14),
                        UriageTantosyaCode = TableGateway.FromDBString(reader, 15),
                        UriageBumonCode = TableGateway.FromDBString(reader, 16),
                        UriageTekiyoMei = TableGateway.FromDBString(reader, 17),
                        UriageProCode = TableGateway.FromDBString(reader, 18),
                        ShireTantosyaCode = TableGateway.FromDBString(reader, 19),
                        ShireBumonCode = TableGateway.FromDBString(reader, 20),
                        ShireTekiyoMei = TableGateway.FromDBString(reader, 21),
                        ShireProCode = TableGateway.FromDBString(reader, 22),
                        Fusen = TableGateway.FromDBString(reader, 23),
                        UriageShireKubun = (DojiDetailSyoriType)TableGateway.FromDBShort(reader, m + 0),
                        UriageMasterKubun = (MasterType)TableGateway.FromDBShort(reader, m + 1),
                        ShireMasterKubun = (MasterType)TableGateway.FromDBShort(reader, m + 2),
                        Ku = (Ku)TableGateway.FromDBShort(reader, m + 3),
                        SyohinCode = TableGateway.FromDBString(reader, m + 4),
                        SyohinMei = TableGateway.FromDBString(reader, m + 5),
                        SyohinMei2 = TableGateway.FromDBString(reader, m + 6),
                        KikakuKataban = TableGateway.FromDBString(reader, m + 7),
                        Color = TableGateway.FromDBString(reader, m + 8),
                        Size = TableGateway.FromDBString(reader, m + 9),
                        SokoCode = TableGateway.FromDBString(reader, m + 10),
                        UriageTaniKubun = TableGateway.FromDBShort(reader, m + 13),
                        UriageLotNo = TableGateway.FromDBString(reader, m + 14),
                        UriageLotLimit = new IntDate(TableGateway.FromDBInt(reader, m + 15)),
                        UriageIrisu = reader.GetDecimal(m + 16),
                        UriageHakosu = reader.GetDecimal(m + 17),
                        UriageSuryo = reader.GetDecimal(m + 18),
                        UriageTani = TableGateway.FromDBString(reader, m + 19),
                        UriageTaniKubun1Suryo = reader.GetDecimal(m + 20),
                        UriageTaniKubun1Tani = TableGateway.FromDBString(reader, m + 21),
                        UriageTanka = reader.GetDecimal(m + 22),
                        UriageKingaku = reader.GetDecimal(m + 23),
                        GenTanka = reader.GetDecimal(m + 25),
                        BaiTanka = reader.GetDecimal(m + 26),
                        ShireTaniKubun = TableGateway.FromDBShort(reader, m + 27),
                        ShireLotNo = TableGateway.FromDBString(reader, m + 28),
                        ShireLotLimit = new IntDate(TableGateway.FromDBInt(reader, m + 29)),
                        ShireIrisu = reader.GetDecimal(m + 30),
                        ShireHakosu = reader.GetDecimal(m + 31),
                        ShireSuryo = reader.GetDecimal(m + 32),
                        ShireTani = TableGateway.FromDBString(reader, m + 33),
                        ShireTaniKubun1Suryo = reader.GetDecimal(m + 34),
                        ShireTaniKubun1Tani = TableGateway.FromDBString(reader, m + 35),
                        ShireTanka = reader.GetDecimal(m + 36),
                        ShireKingaku = reader.GetDecimal(m + 37),
                        SyohinKomoku1 = reader.GetDecimal(m + 39),
                        SyohinKomoku2 = reader.GetDecimal(m + 40),
                        SyohinKomoku3 = reader.GetDecimal(m + 41),
                        UriageKomoku1 = reader.GetDecimal(m + 42),
                        UriageKomoku2 = reader.GetDecimal(m + 43),
                        UriageKomoku3 = reader.GetDecimal(m + 44),
                        ShireKomoku1 = reader.GetDecimal(m + 45),
                        ShireKomoku2 = reader.GetDecimal(m + 46),
                        ShireKomoku3 = reader.GetDecimal(m + 47),
                        UriageBiko = TableGateway.FromDBString(reader, m + 48),
                        ShireBiko = TableGateway.FromDBString(reader, m + 49),
                        TokuisakiMei1 = TableGateway.FromDBString(reader, n),
                        TokuisakiMei2 = TableGateway.FromDBString(reader, n + 1),
                        SeikyusakiMei1 = TableGateway.FromDBString(reader, n + 2),
                        SeikyusakiMei2 = TableGateway.FromDBString(reader, n + 3),
                        ShiresakiMei1 = TableGateway.FromDBString(reader, n + 4),
                        ShiresakiMei2 = TableGateway.FromDBString(reader, n + 5),
                    };
                    zeigaku[row] = new decimal[] { reader.GetDecimal(m + 24), reader.GetDecimal(m + 38) };
                    // The sales and the purchase quantity fields both take the same quantity digit
                    // count, suryoKeta.
                    row.UriageIrisuKeta = row.UriageHakosuKeta = row.UriageSuryoKeta = row.UriageTaniKubun1SuryoKeta = suryoKeta;
                    row.ShireIrisuKeta = row.ShireHakosuKeta = row.ShireSuryoKeta = row.ShireTaniKubun1SuryoKeta = suryoKeta;
                    row.UriageTankaKeta = row.ShireTankaKeta = tankaKeta;
                    rows.Add(row);
                }
            }

            // GroupBy keeps the reader order, both of the groups (by first appearance of a DojiId)
            // and of the rows within each group, so the first row of each group is the first
            // detail read for that slip.
            foreach (IGrouping<int, BEZ4A00> denpyo in rows.GroupBy(row => row.DojiId))
            {
                // Each slip total is the sum over all its details, whatever the detail kind, of
                // the amount plus its tax. For example, lines of 1000 + 100 and 500 + 50 give
                // 1650, and that total is stored on every row of the slip.
                decimal uriageZeikomi = denpyo.Sum(row => row.UriageKingaku + zeigaku[row][0]);
                decimal shireZeikomi = denpyo.Sum(row => row.ShireKingaku + zeigaku[row][1]);
                // This marks only the first row of each slip before filtering; after the filter
                // the marks are set again on the remaining rows.
                bool first = true;
                foreach (BEZ4A00 row in denpyo)
                {
                    row.IsFirstMeisai = first;
                    first = false;
                    // These are per-slip counts repeated on every row. A slip whose details are
                    // all purchases gets UriageMaisu 0 and ShireMaisu 1. A slip whose details are
                    // all sales gets 1 and 0. A mixed slip, or one with any detail of another
                    // kind, gets 1 for both.
                    row.UriageMaisu = denpyo.Any(r => r.UriageShireKubun != DojiDetailSyoriType.Shire) ? 1 : 0;
                    row.ShireMaisu = denpyo.Any(r => r.UriageShireKubun != DojiDetailSyoriType.Uriage) ? 1 : 0;
                    row.UriageKingakuZeikomi = uriageZeikomi;
                    row.ShireKingakuZeikomi = shireZeikomi;
                    row.TokuisakiMei = Join(row.TokuisakiMei1, row.TokuisakiMei2);
                    row.SeikyusakiMei = Join(row.SeikyusakiMei1, row.SeikyusakiMei2);
                    row.ShiresakiMei = Join(row.ShiresakiMei1, row.ShiresakiMei2);
                    // MasterKubun and Suryo take the purchase-side values only for purchase
                    // details; every other detail kind takes the sales side.
                    row.MasterKubun = row.UriageShireKubun == DojiDetailSyoriType.Shire ? row.ShireMasterKubun : row.UriageMasterKubun;
                    row.Suryo = row.UriageShireKubun == DojiDetailSyoriType.Shire ? row.ShireSuryo : row.UriageSuryo;
                    row.UriageKu = row.Ku;
                    row.JunUriageKingaku = row.UriageKingaku;
                    // The cost is the cost unit price times the sales quantity, rounded to a whole
                    // number with halves away from zero. For example, 123.45 × 3 = 370.35 becomes
                    // 370. The gross profit is the net sales minus that cost.
                    row.Genka = Math.Round(row.GenTanka * row.UriageSuryo, 0, MidpointRounding.AwayFromZero);
                    row.Ararieki = row.JunUriageKingaku - row.Genka;
                    // The margin is a percentage with one decimal place, and a zero net sales
                    // amount gives 0 so that nothing is divided by zero. For example, a profit of
                    // 630 on 1000 gives 63.0, and 1 on 3 gives 33.3.
                    row.RiekiRitsu = row.JunUriageKingaku == 0m ? 0m : Math.Round(row.Ararieki * 100m / row.JunUriageKingaku, 1, MidpointRounding.AwayFromZero);
                    // BaikaKingaku is this line's own amount including tax, whereas
                    // UriageKingakuZeikomi is the total for the whole slip.
                    row.BaikaKingaku = row.UriageKingaku + zeigaku[row][0];
                }
            }
            // The filter must run after the derived fields are set, since items such as 169, 170,
            // 178 and 179 read UriageMaisu, ShireMaisu and the slip totals.
            rows = PelrinixHaniFilter.Apply(condition, rows, s_HaniItems);
            // Every flag is cleared first, so that a slip whose first detail was dropped by the
            // filter gets its first remaining row marked instead, and no slip is left with no
            // mark.
            rows.ForEach(row => row.IsFirstMeisai = false);
            foreach (IGrouping<int, BEZ4A00> denpyo in rows.GroupBy(row => row.DojiId))
            {
                denpyo.First().IsFirstMeisai = true;
            }
            result.Target = rows;
            return result;
        }

        /// <summary>
        /// 出力範囲の項目と、その値を持つ明細の項目。項目はコントローラーの出力範囲の一覧の番号のまま、
        /// 値は同じ位置の出力項目（売上仕入区分、売上日、仕入日、処理名、伝票No、…）です。
        /// </summary>
        private static readonly Dictionary<KomokuID, Func<BEZ4A00, object>> s_HaniItems = new Dictionary<KomokuID, Func<BEZ4A00, object>>()
        {
            { (KomokuID)10, row => row.Uriagebi },
            { (KomokuID)30, row => row.Shirebi },
            { (KomokuID)81, row => (int)row.SyoriKubun },
            { (KomokuID)20, row => row.DenpyoNo },
            { (KomokuID)169, row => row.UriageMaisu },
            { (KomokuID)170, row => row.ShireMaisu },
            { (KomokuID)171, row => row.UriageNo },
            { (KomokuID)172, row => row.ShireNo },
            { (KomokuID)173, row => row.TokuisakiCode },
            { (KomokuID)174, row => row.TokuisakiMei1 },
            { (KomokuID)176, row => row.ShiresakiCode },
            { (KomokuID)177, row => row.ShiresakiMei1 },
            { (KomokuID)178, row => row.UriageKingakuZeikomi },
            { (KomokuID)179, row => row.ShireKingakuZeikomi },
            { (KomokuID)180, row => row.SeikyusakiCode },
            { (KomokuID)181, row => row.SeikyusakiMei1 },
            { (KomokuID)78, row => row.BunruiCode },
            { (KomokuID)79, row => row.DenpyoKubun },
            { (KomokuID)80, row => row.ChokusosakiCode },
            { (KomokuID)175, row => row.UriageNo2 },
            { (KomokuID)182, row => row.UriageTantosyaCode },
        };

        /// <summary>名称１と名称２を空白でつなぎます（名称２がなければ名称１）。</summary>
        private static string Join(string mei1, string mei2)
        {
            // When mei2 is null or empty, mei1 is returned as it is, even if it is null. Otherwise
            // the two are joined with a space: "A" and "B" give "A B", and a null mei1 with "B"
            // gives " B".
            return string.IsNullOrEmpty(mei2) ? mei1 : (mei1 + " " + mei2);
        }
    }
}
