/*
 * Builds the checklist of slips in which an order and a purchase order were entered together. The
 * gateway returns one record per detail line: header columns first, detail columns from offset m,
 * and partner names from offset n. Each record becomes a BEZ3A00, and its two tax amounts go to a
 * side dictionary. A second pass over each slip, grouped by DojiId, sets slip totals, slip counts
 * and per-line profit figures. Only then are the output ranges applied, because several range
 * items read those computed values, and the first-line marks are set again afterwards.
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
    /// 受注・発注伝票チェックリスト（受注・発注の同時入力伝票の一覧）を作るビジネスコンポーネントです。
    /// </summary>
    [SessionContext(SessionMode.FullAuto)]
    public class BCZ3A00 : ContextBoundObject
    {
        /// <summary>
        /// 範囲内の受注・発注の同時入力伝票の明細を、伝票No・伝票・行の順に返します。伝票の先頭の明細に印を付け、
        /// 伝票ごとの受注・発注の税込合計、明細の原価（原単価×受注数量）・粗利益・利益率・税込の受注金額を求めます。
        /// 出力範囲（Hani1～Hani5）を指定していれば、その範囲に入る明細だけを返します。
        /// </summary>
        [TransactionSupport(TransactionMode.Supported)]
        public virtual BusinessEntityResult<List<BEZ3A00>> CalculateOutput(BEZ3A00Condition condition)
        {
            BusinessEntityResult<List<BEZ3A00>> result = new BusinessEntityResult<List<BEZ3A00>>();
            List<BEZ3A00> rows = new List<BEZ3A00>();
            // Holds the order-side and purchase-side tax amounts for each row, keyed by the row
            // object. They feed the tax-inclusive figures but are not stored on the row.
            Dictionary<BEZ3A00, decimal[]> zeigaku = new Dictionary<BEZ3A00, decimal[]>();
            // m is where the detail columns start, after the header columns; n is where the
            // partner-name columns start, after both.
            const int m = PelrinixJuchuHachuGateway.HeaderColumnCount;
            const int n = PelrinixJuchuHachuGateway.HeaderColumnCount + PelrinixJuchuHachuGateway.MeisaiColumnCount;
            // Every bound in the condition goes to the gateway; the dates are passed as int.
            using (IDataReader reader = new PelrinixJuchuHachuGateway().SelectForList(
                (int)condition.JuchubiFrom, (int)condition.JuchubiTo, (int)condition.HachubiFrom, (int)condition.HachubiTo,
                condition.DenpyoNoFrom, condition.DenpyoNoTo, condition.JuchuNoFrom, condition.JuchuNoTo,
                condition.ChumonNoFrom, condition.ChumonNoTo, condition.IsZ3100, condition.IsZ3200))
            {
                while (reader.Read())
                {
                    // One quantity digit count and one unit-price digit count per line apply to
                    // all quantity and price fields of both sides, set below.
                    int suryoKeta = TableGateway.FromDBShort(reader, m + 11);
                    int tankaKeta = TableGateway.FromDBShort(reader, m + 12);
                    BEZ3A00 row = new BEZ3A00()
                    {
                        DojiId = TableGateway.FromDBInt(reader, 0),
                        DenpyoNo = TableGateway.FromDBInt(reader, 1),
                        SyoriKubun = (DojiHeaderSyoriType)TableGateway.FromDBShort(reader, 2),
                        Juchubi = new IntDate(TableGateway.FromDBInt(reader, 3)),
                        Hachubi = new IntDate(TableGateway.FromDBInt(reader, 4)),
                        JuchuNo = TableGateway.FromDBInt(reader, 5),
                        ChumonNo = TableGateway.FromDBInt(reader, 6),
                        JuchuNo2 = TableGateway.FromDBString(reader, 7),
                        ChumonNo2 = TableGateway.FromDBString(reader, 8),
                        TokuisakiCode = TableGateway.FromDBString(reader, 9),
                        HachusakiCode = TableGateway.FromDBString(reader, 10),
                        JuchuChokusosakiCode = TableGateway.FromDBString(reader, 11),
                        HachuChokusosakiCode = TableGateway.FromDBString(reader, 12),
                        JuchuTantosyaCode = TableGateway.FromDBString(reader, 13),
                        JuchuBumonCode = TableGateway.FromDBString(reader, 14),
                        JuchuTekiyoMei = TableGateway.FromDBString(reader, 15),
                        JuchuProCode = TableGateway.FromDBString(reader, 16),
                        HachuTantosyaCode = TableGateway.FromDBString(reader, 17),
                        HachuBumonCode = TableGateway.FromDBString(reader, 18),
                        HachuTekiyoMei = TableGateway.FromDBString(reader, 19),
                        HachuProCode = TableGateway.FromDBString(reader, 20),
                        Fusen = TableGateway.FromDBString(reader, 21),
                        JuchuHachuKubun = (DojiDetailSyoriType)TableGateway.FromDBShort(reader, m + 0),
                        JuchuMasterKubun = (MasterType)TableGateway.FromDBShort(reader, m + 1),
                        HachuMasterKubun = (MasterType)TableGateway.FromDBShort(reader, m + 2),
                        Ku = (Ku)TableGateway.FromDBShort(reader, m + 3),
                        SyohinCode = TableGateway.FromDBString(reader, m + 4),
                        SyohinMei = TableGateway.FromDBString(reader, m + 5),
                        SyohinMei2 = TableGateway.FromDBString(reader, m + 6),
                        KikakuKataban = TableGateway.FromDBString(reader, m + 7),
                        Color = TableGateway.FromDBString(reader, m + 8),
                        Size = TableGateway.FromDBString(reader, m + 9),
                        SokoCode = TableGateway.FromDBString(reader, m + 10),
                        JuchuTaniKubun = TableGateway.FromDBShort(reader, m + 13),
                        JuchuLotNo = TableGateway.FromDBString(reader, m + 14),
                        JuchuLotLimit = new IntDate(TableGateway.FromDBInt(reader, m + 15)),
                        JuchuIrisu = reader.GetDecimal(m + 16),
                        JuchuHakosu = reader.GetDecimal(m + 17),
                        JuchuSuryo = reader.GetDecimal(m + 18),
                        JuchuTani = TableGateway.FromDBString(reader, m + 19),
                        JuchuTaniKubun1Suryo = reader.GetDecimal(m + 20),
                        JuchuTaniKubun1Tani = TableGateway.FromDBString(reader, m + 21),
                        JuchuTanka = reader.GetDecimal(m + 22),
                        JuchuKingaku = reader.GetDecimal(m + 23),
                        GenTanka = reader.GetDecimal(m + 25),
                        BaiTanka = reader.GetDecimal(m + 26),
                        HachuTaniKubun = TableGateway.FromDBShort(reader, m + 27),
                        HachuIrisu = reader.GetDecimal(m + 28),
                        HachuHakosu = reader.GetDecimal(m + 29),
                        HachuSuryo = reader.GetDecimal(m + 30),
                        HachuTani = TableGateway.FromDBString(reader, m + 31),
                        HachuTaniKubun1Suryo = reader.GetDecimal(m + 32),
                        HachuTaniKubun1Tani = TableGateway.FromDBString(reader, m + 33),
                        HachuTanka = reader.GetDecimal(m + 34),
                        HachuKingaku = reader.GetDecimal(m + 35),
                        SyohinKomoku1 = reader.GetDecimal(m + 37),
                        SyohinKomoku2 = reader.GetDecimal(m + 38),
                        SyohinKomoku3 = reader.GetDecimal(m + 39),
                        UriageKomoku1 = reader.GetDecimal(m + 40),
                        UriageKomoku2 = reader.GetDecimal(m + 41),
                        UriageKomoku3 = reader.GetDecimal(m + 42),
                        ShireKomoku1 = reader.GetDecimal(m + 43),
                        ShireKomoku2 = reader.GetDecimal(m + 44),
                        ShireKomoku3 = reader.GetDecimal(m + 45),
                        JuchuBiko = TableGateway.FromDBString(reader, m + 46),
                        HachuBiko = TableGateway.FromDBString(reader, m + 47),
                        TokuisakiMei1 = TableGateway.FromDBString(reader, n),
                        TokuisakiMei2 = TableGateway.FromDBString(reader, n + 1),
                        HachusakiMei1 = TableGateway.FromDBString(reader, n + 2),
                        HachusakiMei2 = TableGateway.FromDBString(reader, n + 3),
                    };
                    // Columns m+24 and m+36 are the order-side and purchase-side tax amounts.
                    zeigaku[row] = new decimal[] { reader.GetDecimal(m + 24), reader.GetDecimal(m + 36) };
                    row.JuchuIrisuKeta = row.JuchuHakosuKeta = row.JuchuSuryoKeta = row.JuchuTaniKubun1SuryoKeta = suryoKeta;
                    row.HachuIrisuKeta = row.HachuHakosuKeta = row.HachuSuryoKeta = row.HachuTaniKubun1SuryoKeta = suryoKeta;
                    row.JuchuTankaKeta = row.HachuTankaKeta = tankaKeta;
                    rows.Add(row);
                }
            }

            // Rows of one slip keep the reader's order inside each group, so the group's first row
            // is the slip's first line as read.
            foreach (IGrouping<int, BEZ3A00> denpyo in rows.GroupBy(row => row.DojiId))
            {
                // Each line's amount plus its tax, summed over the slip and put on every line; for
                // example, lines of 1000 + 100 and 500 + 50 give 1650 on both.
                decimal juchuZeikomi = denpyo.Sum(row => row.JuchuKingaku + zeigaku[row][0]);
                decimal hachuZeikomi = denpyo.Sum(row => row.HachuKingaku + zeigaku[row][1]);
                bool first = true;
                foreach (BEZ3A00 row in denpyo)
                {
                    row.IsFirstMeisai = first;
                    first = false;
                    // A slip counts as one order slip when any line is not Hachu, and as one
                    // purchase slip when any line is not Juchu; for example, a slip with one Juchu
                    // line and one Hachu line gets 1 and 1, and a slip of only Hachu lines gets 0
                    // and 1.
                    row.JuchuMaisu = denpyo.Any(r => r.JuchuHachuKubun != DojiDetailSyoriType.Hachu) ? 1 : 0;
                    row.HachuMaisu = denpyo.Any(r => r.JuchuHachuKubun != DojiDetailSyoriType.Juchu) ? 1 : 0;
                    row.JuchuKingakuZeikomi = juchuZeikomi;
                    row.HachuKingakuZeikomi = hachuZeikomi;
                    row.TokuisakiMei = Join(row.TokuisakiMei1, row.TokuisakiMei2);
                    row.HachusakiMei = Join(row.HachusakiMei1, row.HachusakiMei2);
                    // Hachu lines take the purchase-side master kind and quantity; every other
                    // line takes the order side.
                    row.MasterKubun = row.JuchuHachuKubun == DojiDetailSyoriType.Hachu ? row.HachuMasterKubun : row.JuchuMasterKubun;
                    row.Suryo = row.JuchuHachuKubun == DojiDetailSyoriType.Hachu ? row.HachuSuryo : row.JuchuSuryo;
                    row.JuchuKu = row.Ku;
                    row.JunJuchuKingaku = row.JuchuKingaku;
                    // Cost is unit cost times order quantity, rounded to a whole number with
                    // halves away from zero: 12.5 × 3 = 37.5 becomes 38.
                    row.Genka = Math.Round(row.GenTanka * row.JuchuSuryo, 0, MidpointRounding.AwayFromZero);
                    row.Ararieki = row.JunJuchuKingaku - row.Genka;
                    // Margin is a percentage with one decimal, set to 0 when the sales amount is 0
                    // to avoid dividing by zero; for example, 250 profit on 1000 gives 25.0.
                    row.RiekiRitsu = row.JunJuchuKingaku == 0m ? 0m : Math.Round(row.Ararieki * 100m / row.JunJuchuKingaku, 1, MidpointRounding.AwayFromZero);
                    // The line's sales amount including its own order-side tax.
                    row.BaikaKingaku = row.JuchuKingaku + zeigaku[row][0];
                }
            }
            // Must follow the loop above, because range items such as JuchuMaisu, HachuMaisu and
            // the tax-inclusive totals read values set there. Those totals and counts still
            // include lines the filter drops.
            rows = PelrinixHaniFilter.Apply(condition, rows, s_HaniItems);
            // A slip's first line may have been filtered out, so all marks are cleared and then
            // set on the first remaining line of each DojiId.
            rows.ForEach(row => row.IsFirstMeisai = false);
            foreach (IGrouping<int, BEZ3A00> denpyo in rows.GroupBy(row => row.DojiId))
            {
                denpyo.First().IsFirstMeisai = true;
            }
            result.Target = rows;
            return result;
        }

        /// <summary>出力範囲の項目と、その値を持つ明細の項目（コントローラーの出力範囲の一覧の順）</summary>
        private static readonly Dictionary<KomokuID, Func<BEZ3A00, object>> s_HaniItems = new Dictionary<KomokuID, Func<BEZ3A00, object>>()
        {
            { KomokuID.JuchuHachuKubun, row => (int)row.JuchuHachuKubun },
            { KomokuID.JuchubiKansan, row => row.Juchubi },
            { KomokuID.HachubiKansan, row => row.Hachubi },
            { KomokuID.SyoriMei, row => (int)row.SyoriKubun },
            { KomokuID.DenpyoNo, row => row.DenpyoNo },
            { KomokuID.JuchuMaisu, row => row.JuchuMaisu },
            { KomokuID.HachuMaisu, row => row.HachuMaisu },
            { KomokuID.JuchuNo, row => row.JuchuNo },
            { KomokuID.ChumonNo, row => row.ChumonNo },
            { KomokuID.TokuisakiCode, row => row.TokuisakiCode },
            { KomokuID.Tokuisakimei1, row => row.TokuisakiMei1 },
            { KomokuID.HachusakiCode, row => row.HachusakiCode },
            { KomokuID.Hachusakimei1, row => row.HachusakiMei1 },
            { KomokuID.JuchuKingakuZeikomi, row => row.JuchuKingakuZeikomi },
            { KomokuID.GenkaKingakuZeikomiKansan, row => row.HachuKingakuZeikomi },
            { KomokuID.JuchuProchokusousakiCode, row => row.JuchuChokusosakiCode },
            { KomokuID.JuchuNo2, row => row.JuchuNo2 },
            { KomokuID.JuchuTantousyCode, row => row.JuchuTantosyaCode },
            { KomokuID.JuchuBumonCode, row => row.JuchuBumonCode },
            { KomokuID.JuchuTekiyo, row => row.JuchuTekiyoMei },
            { KomokuID.JuchuProCode, row => row.JuchuProCode },
            { KomokuID.ProUriHachuChokusousakiCode, row => row.HachuChokusosakiCode },
        };

        /// <summary>名称１と名称２を空白でつなぎます（名称２がなければ名称１）。</summary>
        private static string Join(string mei1, string mei2)
        {
            // Returns mei1 unchanged, even if it is null, when mei2 is null or empty; "A" and "B"
            // give "A B".
            return string.IsNullOrEmpty(mei2) ? mei1 : (mei1 + " " + mei2);
        }
    }
}
