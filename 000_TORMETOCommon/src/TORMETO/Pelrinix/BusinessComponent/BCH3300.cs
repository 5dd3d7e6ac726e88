/*
 * Builds the order summary report from order detail lines. CalculateOutput first asks
 * PelrinixKomokuResolver whether the chosen keys can be used. It then reads the matching details
 * into private Line objects, working out the remaining quantity, remaining amount and cost of each
 * line as it reads. The resolver filters those lines by the output ranges and the department
 * group, and it maps each key item to a code and two names. The lines are grouped by key 1, then
 * key 2, then key 3, each in ordinal code order. Sum totals any group into a BEH3300 row, and Keys
 * stamps the key codes and names onto a row.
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
    /// 受注集計表を計算するビジネスコンポーネントです。受注の明細は受注伝票（PelrinixJuchu）の行です。
    /// </summary>
    [SessionContext(SessionMode.FullAuto)]
    public class BCH3300 : ContextBoundObject
    {
        /// <summary>
        /// 受注日・納期が範囲内の受注の明細を（受注残のみなら出荷し終えていないものだけ）、キー１・キー２の組ごとに
        /// キー３で集計します。キー２があれば組の前に見出し、後に計を、キー１があればキー１の計を、最後に期間の合計を付けます。
        /// キー３のコードを持たない明細は管理外の行にまとめます。受注残数は受注数－出荷数、受注残高は受注残数×単価（税込は税を比例で足したもの）、
        /// 原価は原単価×受注数、粗利益は税抜金額－原価、利益率は粗利益÷税抜金額の百分率（小数１桁）です。キー・出力範囲の項目は明細とそのマスターから求め
        /// （税率は税額÷税抜金額の百分率。受注が持たない項目は断ります）、部門グループを指定すれば、集計方法の部門（担当部門・得意先の主部門）が
        /// その部門グループに属する明細だけを集計します。
        /// </summary>
        [TransactionSupport(TransactionMode.Supported)]
        public virtual BusinessEntityResult<List<BEH3300>> CalculateOutput(BEH3300Condition condition)
        {
            // The result is created before the refusal check because Refuses writes its error into
            // this same object, which is then returned unchanged.
            BusinessEntityResult<List<BEH3300>> result = new BusinessEntityResult<List<BEH3300>>();
            // The flags tell the resolver which item columns these lines carry. They correspond to
            // the Line fields filled below: customer, ship-to, product, department, staff, lot,
            // lot limit, date, due date, slip number and tax rate.
            PelrinixKomokuResolver komoku = new PelrinixKomokuResolver(PelrinixKomokuColumns.Tokuisaki | PelrinixKomokuColumns.Chokusosaki
                | PelrinixKomokuColumns.Syohin | PelrinixKomokuColumns.Bumon | PelrinixKomokuColumns.Tantosya | PelrinixKomokuColumns.Lot
                | PelrinixKomokuColumns.LotLimit | PelrinixKomokuColumns.Hizuke | PelrinixKomokuColumns.Noki | PelrinixKomokuColumns.DenpyoNo
                | PelrinixKomokuColumns.ZeiRitsu);
            // A true return means the error is already set on result and no query runs.
            if (komoku.Refuses(result, condition, "受注集計表", "BCH3300", condition.Key1, condition.Key2, condition.Key3))
            {
                return result;
            }
            List<Line> lines = new List<Line>();
            // Empty dates go to the gateway as 0. The last argument is true only for the
            // remaining-only output type, where only lines not yet fully shipped are wanted.
            using (IDataReader reader = new PelrinixJuchuGateway().SelectForList(
                Day(condition.CalcDateFrom), Day(condition.CalcDateTo), Day(condition.NokiDateFrom), Day(condition.NokiDateTo),
                condition.OutputOrderType == AcceptOrderType.ZanOnly))
            {
                while (reader.Read())
                {
                    // Column ordinals follow the gateway's select list: 18 is the ordered
                    // quantity, 20 the unit price, 21 the pre-tax amount, 22 the tax, 23 the unit
                    // cost and 24 the shipped quantity. Reordering that select shifts every index
                    // here.
                    decimal suryo = reader.GetDecimal(18);
                    decimal kingaku = reader.GetDecimal(21);
                    decimal zeigaku = reader.GetDecimal(22);
                    decimal syukasu = reader.GetDecimal(24);
                    // Nothing clamps the remaining quantity, so shipping more than was ordered
                    // gives a negative value. For example, 10 ordered with 4 shipped gives 6.
                    decimal zansu = suryo - syukasu;
                    // Remaining amount is the remaining quantity times the unit price, rounded
                    // half away from zero to a whole unit. For example, 6 × 123.5 = 741, and 3 ×
                    // 0.5 = 1.5 becomes 2.
                    decimal zandaka = Math.Round(zansu * reader.GetDecimal(20), 0, MidpointRounding.AwayFromZero);
                    // Tax rate is tax ÷ pre-tax amount as a whole percent (80 / 1000 gives 8), or
                    // 0 when the amount is 0. ZandakaZei gives the remaining amount its share of
                    // tax: 741 × 80 / 1000 = 59.28, which becomes 59. Genka is unit cost × ordered
                    // quantity. Komoku keeps columns 25–30 in order for Sum.
                    lines.Add(new Line()
                    {
                        DenpyoNo = reader.GetInt32(2),
                        Hizuke = reader.GetInt32(3),
                        Noki = TableGateway.FromDBInt(reader, 4),
                        ZeiRitsu = kingaku == 0m ? 0m : Math.Round(zeigaku * 100m / kingaku, 0, MidpointRounding.AwayFromZero),
                        TokuisakiCode = TableGateway.FromDBString(reader, 5),
                        TokuisakiMei1 = TableGateway.FromDBString(reader, 31),
                        TokuisakiMei2 = TableGateway.FromDBString(reader, 32),
                        ChokusosakiCode = TableGateway.FromDBString(reader, 6),
                        BumonCode = TableGateway.FromDBString(reader, 7),
                        TantosyaCode = TableGateway.FromDBString(reader, 8),
                        MasterKubun = (MasterType)TableGateway.FromDBShort(reader, 9),
                        SyohinCode = TableGateway.FromDBString(reader, 10),
                        SyohinMei = TableGateway.FromDBString(reader, 11),
                        SyohinMei2 = TableGateway.FromDBString(reader, 12),
                        KikakuKataban = TableGateway.FromDBString(reader, 13),
                        Color = TableGateway.FromDBString(reader, 14),
                        Size = TableGateway.FromDBString(reader, 15),
                        LotNo = TableGateway.FromDBString(reader, 16),
                        LotLimit = TableGateway.FromDBInt(reader, 17),
                        SuryoKeta = TableGateway.FromDBShort(reader, 19),
                        Juchusu = suryo,
                        Syukasu = syukasu,
                        Zeinuki = kingaku,
                        Zeigaku = zeigaku,
                        Zandaka = zandaka,
                        ZandakaZei = kingaku == 0m ? 0m : Math.Round(zandaka * zeigaku / kingaku, 0, MidpointRounding.AwayFromZero),
                        Genka = Math.Round(reader.GetDecimal(23) * suryo, 0, MidpointRounding.AwayFromZero),
                        Komoku = new[] { reader.GetDecimal(25), reader.GetDecimal(26), reader.GetDecimal(27), reader.GetDecimal(28), reader.GetDecimal(29), reader.GetDecimal(30) },
                    });
                }
            }

            // Range filtering runs first and its result goes to the department-group filter. The l
            // => l selectors hand each Line itself to the resolver as the item row.
            lines = komoku.ApplyBumonGroup(komoku.ApplyRanges(condition, lines, l => l), l => l, condition.BumonGroupId, condition.BumonGroupCalc);
            // Each resolved key is an array of code, name 1 and name 2. Only index 0 drives the
            // grouping; indexes 1 and 2 are copied into the output rows.
            Func<KomokuID, Line, string[]> KeyOf = komoku.Resolve;
            bool hasKey1 = condition.Key1 != KomokuID.None;
            bool hasKey2 = condition.Key2 != KomokuID.None;
            List<BEH3300> rows = new List<BEH3300>();
            // Ordinal ordering compares raw character values, so code "10" sorts before "9".
            foreach (IGrouping<string, Line> key1 in lines.GroupBy(l => KeyOf(condition.Key1, l)[0]).OrderBy(g => g.Key, StringComparer.Ordinal))
            {
                // Names for the group are taken from its first line, since every line in the group
                // shares the key 1 code.
                string[] k1 = KeyOf(condition.Key1, key1.First());
                foreach (IGrouping<string, Line> key2 in key1.GroupBy(l => KeyOf(condition.Key2, l)[0]).OrderBy(g => g.Key, StringComparer.Ordinal))
                {
                    string[] k2 = KeyOf(condition.Key2, key2.First());
                    if (hasKey2)
                    {
                        // The heading row carries only the key codes and names and has no amounts.
                        rows.Add(Keys(new BEH3300() { DataKubun = BEH3300.DataKubunType.Key2Midashi }, k1, k2));
                    }
                    // Groups with a null or empty key 3 code are sorted after all coded groups.
                    // For example, codes "B", "" and "A" come out as "A", "B", then the unmanaged
                    // group.
                    foreach (IGrouping<string, Line> key3 in key2.GroupBy(l => KeyOf(condition.Key3, l)[0]).OrderBy(g => string.IsNullOrEmpty(g.Key) ? 1 : 0).ThenBy(g => g.Key, StringComparer.Ordinal))
                    {
                        bool kanrigai = string.IsNullOrEmpty(key3.Key);
                        // Sum fills the amounts and the key 1 and key 2 fields; the key 3 fields
                        // are set on the returned row afterwards.
                        BEH3300 row = Sum(key3, kanrigai ? BEH3300.DataKubunType.Key3Kanrigai : BEH3300.DataKubunType.Data1, k1, k2);
                        string[] k3 = KeyOf(condition.Key3, key3.First());
                        row.KanrigaiFlag = kanrigai ? 1 : 0;
                        row.Key3Code = k3[0];
                        row.Key3Mei1 = k3[1];
                        row.Key3Mei2 = k3[2];
                        // The digit count, product details and lot limit all come from the first
                        // line of the group. MaxSuryoKeta from Sum still covers every line.
                        Line top = key3.First();
                        row.SuryoKeta = top.SuryoKeta;
                        // Product detail columns are filled only when key 3 is one of the two
                        // product item ids accepted by IsSyohin.
                        if (IsSyohin(condition.Key3))
                        {
                            row.MasterKubun = top.MasterKubun;
                            row.SyohinCode = top.SyohinCode;
                            row.SyohinMei2 = top.SyohinMei2;
                            row.KikakuKataban = top.KikakuKataban;
                            row.Color = top.Color;
                            row.Size = top.Size;
                        }
                        if (condition.Key3 == KomokuID.LOT_NO || condition.Key3 == KomokuID.LOT_YUKOKIGEN)
                        {
                            row.LotLimit = new IntDate(top.LotLimit);
                        }
                        rows.Add(row);
                    }
                    if (hasKey2)
                    {
                        // The key 2 subtotal follows its key 3 rows, which are preceded by the
                        // heading added above.
                        rows.Add(Sum(key2, BEH3300.DataKubunType.Key2Keikai, k1, k2));
                    }
                }
                if (hasKey1)
                {
                    // The key 1 subtotal passes a three-element array of nulls, so its key 2
                    // fields stay empty.
                    rows.Add(Sum(key1, BEH3300.DataKubunType.Key1Keikai, k1, new string[3]));
                }
            }
            // The period total is added only when at least one line survived the filters; with no
            // lines the report is an empty list.
            if (lines.Count > 0)
            {
                rows.Add(Sum(lines, BEH3300.DataKubunType.KikanGoukei, new string[3], new string[3]));
            }
            result.Target = rows;
            return result;
        }

        /// <summary>
        /// An empty date becomes 0, which is the value the gateway receives for an unset bound.
        /// </summary>
        private static int Day(IntDate date)
        {
            return date.IsEmpty() ? 0 : (int)date;
        }

        private static bool IsSyohin(KomokuID id)
        {
            return id == KomokuID.SYOHIN || id == KomokuID.Syohin;
        }

        /// <summary>
        /// Returns the same row it was given, so it can wrap an object initializer as Sum does.
        /// </summary>
        private static BEH3300 Keys(BEH3300 row, string[] k1, string[] k2)
        {
            row.Key1Code = k1[0];
            row.Key1Mei1 = k1[1];
            row.Key1Mei2 = k1[2];
            row.Key2Code = k2[0];
            row.Key2Mei1 = k2[1];
            row.Key2Mei2 = k2[2];
            return row;
        }

        /// <summary>
        /// The input is materialised once so that every Sum pass reads the same lines. MaxSuryoKeta
        /// is 0 for an empty group because Max would throw. The profit rate is rounded to one
        /// decimal: pre-tax 3 with cost 2 gives 33.333, which becomes 33.3, and pre-tax 0 gives 0.
        /// The pre-tax total is written to both ZeinukiKingaku and JuchuKingakuZeinuki.
        /// </summary>
        private static BEH3300 Sum(IEnumerable<Line> lines, BEH3300.DataKubunType kubun, string[] k1, string[] k2)
        {
            List<Line> list = lines.ToList();
            decimal zeinuki = list.Sum(l => l.Zeinuki);
            decimal genka = list.Sum(l => l.Genka);
            decimal zandaka = list.Sum(l => l.Zandaka);
            return Keys(new BEH3300()
            {
                DataKubun = kubun,
                MaxSuryoKeta = list.Count == 0 ? 0 : list.Max(l => l.SuryoKeta),
                Juchusu = list.Sum(l => l.Juchusu),
                Syukasu = list.Sum(l => l.Syukasu),
                JuchuZansu = list.Sum(l => l.Juchusu - l.Syukasu),
                ZeinukiKingaku = zeinuki,
                SyohizeiTo = list.Sum(l => l.Zeigaku),
                JuchuKingakuZeinuki = zeinuki,
                JuchuKingakuZeikomi = zeinuki + list.Sum(l => l.Zeigaku),
                JuchuZandakaZeinuki = zandaka,
                JuchuZandakaZeikomi = zandaka + list.Sum(l => l.ZandakaZei),
                Genka = genka,
                Ararieki = zeinuki - genka,
                RiekiRitsu = zeinuki == 0m ? 0m : Math.Round((zeinuki - genka) * 100m / zeinuki, 1, MidpointRounding.AwayFromZero),
                SyohinKomoku1 = list.Sum(l => l.Komoku[0]),
                SyohinKomoku2 = list.Sum(l => l.Komoku[1]),
                SyohinKomoku3 = list.Sum(l => l.Komoku[2]),
                UriageKomoku1 = list.Sum(l => l.Komoku[3]),
                UriageKomoku2 = list.Sum(l => l.Komoku[4]),
                UriageKomoku3 = list.Sum(l => l.Komoku[5]),
            }, k1, k2);
        }

        /// <summary>読んだ受注の明細の１行です。</summary>
        private class Line : PelrinixKomokuRow
        {
            public MasterType MasterKubun;
            public int SuryoKeta;
            /// <summary>
            /// Juchusu is the ordered quantity and Syukasu the shipped quantity; Sum takes their
            /// difference per line for JuchuZansu.
            /// </summary>
            public decimal Juchusu;
            public decimal Syukasu;
            public decimal Zeinuki;
            public decimal Zeigaku;
            public decimal Zandaka;
            /// <summary>
            /// ZandakaZei is the tax share of Zandaka, added to it in Sum for the tax-included
            /// remaining amount.
            /// </summary>
            public decimal ZandakaZei;
            public decimal Genka;
            /// <summary>
            /// Sum reads Komoku indexes 0–2 as product items 1–3 and indexes 3–5 as sales items
            /// 1–3, so the array must keep six entries in that order.
            /// </summary>
            public decimal[] Komoku;
        }
    }
}
