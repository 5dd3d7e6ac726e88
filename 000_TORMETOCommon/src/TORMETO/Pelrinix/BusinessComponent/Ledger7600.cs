/*
 * Builds the rows of the sales and purchase ledgers from detail lines. Each line is first passed
 * to AddLine, whose SetTax derives the tax rate and tax category that the per-rate totals and the
 * category sums later read. Fill then picks the per-item builder or the per-slip/per-day builder
 * from the condition. Both builders take the key groups from Groups, which are already sorted, and
 * break them down by date and then by slip. Every heading, total and breakdown row comes from
 * Total, which copies identifying fields from the first line and sums amounts. Subclasses supply
 * the date, the party fields and the amounts for each tax category through the three abstract
 * members.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TORMETO.Pelrinix.BusinessEntity;

namespace TORMETO.Pelrinix.BusinessComponent
{
    /// <summary>
    /// 仕入帳（S7600）・売上帳（H7600）の行を組み立てます。明細（<typeparamref name="TLine"/>）を伝区・キー１・日付・伝票の順に並べ、
    /// 品名ごとの帳票には伝票の見出し・明細・伝票計・日計・期間合計（と種類ごとの内訳）を、伝票ごと・日ごとの帳票には
    /// 伝票（日）ごとの行・日計・期間合計（と内訳）を作ります。計は税率ごとに分けるとき（<c>byRate</c>）は税率ごとの行の後に全体の行、
    /// 分けないときは全体の行だけです。
    /// </summary>
    /// <typeparam name="TLine">明細の行（品名ごとの帳票の行）</typeparam>
    /// <typeparam name="TGokei">伝票ごと・日ごとの帳票の行</typeparam>
    internal abstract class Ledger7600<TLine, TGokei>
        where TLine : BE7600Line, new()
        where TGokei : TLine, new()
    {
        /// <summary>明細の日付（仕入日・売上日）</summary>
        protected abstract int DateOf(TLine line);

        /// <summary>計の行に、明細（先頭の明細）の日付と取引先と、帳票ごとの計（売上帳の純売上・粗利益）を入れます。</summary>
        protected abstract void SetParty(List<TLine> lines, TLine to);

        /// <summary>伝票ごと・日ごとの行に、税の区分ごとの金額（免税・外税・内税・非課税）を入れます。</summary>
        protected abstract void SetGokeiAmounts(TGokei row, decimal menzei, decimal sotozei, decimal uchizei, decimal hikazei);

        /// <summary>
        /// 印刷条件の帳票の種類（品名ごと・伝票ごと・日ごと）の行を作って計算結果に入れます。計は税率を出して税率別内訳を選んだときに税率ごとに分け、
        /// 内訳（IsGokei）を選んだときは期間合計の後に種類ごとの内訳を足します。
        /// </summary>
        public void Fill(BE7600CL<TLine, TGokei> target, BE7600Condition condition, List<TLine> lines)
        {
            // Totals are split by tax rate only when both the tax-rate flag and the rate-breakdown
            // flag are set.
            bool byRate = condition.IsZeiRitsu && condition.IsZeiRitsuBetsuUchiwake;
            // Any DetailType other than Hinmei or Denpyo, such as the per-day layout, goes to
            // BuildGokei with perSlip false. Only one of the two target collections is set.
            switch (condition.DetailType)
            {
                case DetailType.Hinmei:
                    target.BEHinmeiCollection = this.BuildHinmei(lines, byRate, condition.IsGokei);
                    break;
                case DetailType.Denpyo:
                    target.BEGokeiCollection = this.BuildGokei(lines, true, byRate, condition.IsGokei);
                    break;
                default:
                    target.BEGokeiCollection = this.BuildGokei(lines, false, byRate, condition.IsGokei);
                    break;
            }
        }

        /// <summary>品名ごとの帳票の行を作ります。</summary>
        public List<TLine> BuildHinmei(List<TLine> lines, bool byRate, bool uchiwake)
        {
            List<TLine> rows = new List<TLine>();
            foreach (var key in Groups(lines))
            {
                // Because Groups already sorted the lines, the dates come out ascending within a
                // key, and the slips within a date by slip number and then HeaderId.
                foreach (var day in key.GroupBy(DateOf))
                {
                    foreach (var slip in day.GroupBy(l => l.HeaderId))
                    {
                        // Each slip is emitted as a heading row built from its lines, then the
                        // detail lines themselves, then its totals. For example, with byRate, a
                        // slip with one 8% line and one 10% line gives the heading, two lines, an
                        // 8% total, a 10% total and an overall total.
                        TLine header = Total<TLine>(slip.ToList(), BE7600Line.DataKubunType.Header);
                        rows.Add(header);
                        rows.AddRange(slip);
                        AddTotals<TLine>(rows, slip.ToList(), BE7600Line.DataKubunType.DenpyoTotal1, BE7600Line.DataKubunType.DenpyoTotalizer1, byRate);
                    }
                    AddTotals<TLine>(rows, day.ToList(), BE7600Line.DataKubunType.DayTotal1, BE7600Line.DataKubunType.DayTotalizer1, byRate);
                }
                // The key's totals come after all its days, and the breakdown, if chosen, comes
                // after those.
                AddTotals<TLine>(rows, key.ToList(), BE7600Line.DataKubunType.Key1Total, BE7600Line.DataKubunType.Key1Totalizer, byRate);
                if (uchiwake)
                {
                    AddUchiwake<TLine>(rows, key.ToList());
                }
            }
            return rows;
        }

        /// <summary>伝票ごと（<paramref name="perSlip"/>）・日ごとの帳票の行を作ります。</summary>
        public List<TGokei> BuildGokei(List<TLine> lines, bool perSlip, bool byRate, bool uchiwake)
        {
            List<TGokei> rows = new List<TGokei>();
            foreach (var key in Groups(lines))
            {
                foreach (var day in key.GroupBy(DateOf))
                {
                    if (perSlip)
                    {
                        foreach (var slip in day.GroupBy(l => l.HeaderId))
                        {
                            TGokei row = Total<TGokei>(slip.ToList(), BE7600Line.DataKubunType.DenpyoTotal1);
                            // ZeiTsuchi picks its variant from whether any line in the slip has
                            // ZeiKubun NaiZei, which SetTax assigns to every line that carries
                            // tax.
                            row.ZeiTsuchi = slip.Any(l => l.ZeiKubun == BE7600Line.ZeiType.NaiZei) ? CalcTaxKan.TsuchiIroiro : CalcTaxKan.Tsuchi;
                            rows.Add(row);
                        }
                        // Day totals are added only in per-slip mode. In per-day mode the day row
                        // itself is the total, as in the two branches below.
                        AddTotals<TGokei>(rows, day.ToList(), BE7600Line.DataKubunType.DayTotal1, BE7600Line.DataKubunType.DayTotalizer1, byRate);
                    }
                    else if (byRate)
                    {
                        // In per-day mode with byRate, each day gets one row per rate in ascending
                        // order and no combined row for the day.
                        rows.AddRange(day.GroupBy(l => l.ZeiRitsu).OrderBy(g => g.Key).Select(g => Total<TGokei>(g.ToList(), BE7600Line.DataKubunType.DayTotal1)));
                    }
                    else
                    {
                        rows.Add(Total<TGokei>(day.ToList(), BE7600Line.DataKubunType.DayTotal1));
                    }
                }
                AddTotals<TGokei>(rows, key.ToList(), BE7600Line.DataKubunType.Key1Total, BE7600Line.DataKubunType.Key1Totalizer, byRate);
                if (uchiwake)
                {
                    AddUchiwake<TGokei>(rows, key.ToList());
                }
            }
            return rows;
        }

        /// <summary>伝区・キー１ごとのまとまり（伝区、キー１のコード、日付、伝票の順）</summary>
        private IEnumerable<IGrouping<string, TLine>> Groups(List<TLine> lines)
        {
            // Lines are sorted by denku as a number, then Key1Code in ordinal order with null
            // treated as empty, then date, slip number and HeaderId. The grouping key joins denku
            // and code with a tab, so a null and an empty Key1Code fall into the same group.
            return lines
                .OrderBy(l => (int)l.denku).ThenBy(l => l.Key1Code ?? string.Empty, StringComparer.Ordinal)
                .ThenBy(DateOf).ThenBy(l => l.DenpyoNo).ThenBy(l => l.HeaderId)
                .GroupBy(l => ((int)l.denku).ToString() + "\t" + (l.Key1Code ?? string.Empty));
        }

        /// <summary>税率ごとの計（分けるとき）と全体の計を足します。</summary>
        private void AddTotals<T>(List<T> rows, List<TLine> lines, BE7600Line.DataKubunType rateKubun, BE7600Line.DataKubunType allKubun, bool byRate)
            where T : TLine, new()
        {
            if (byRate)
            {
                rows.AddRange(lines.GroupBy(l => l.ZeiRitsu).OrderBy(g => g.Key).Select(g => Total<T>(g.ToList(), rateKubun)));
            }
            // The overall row is always added, so with byRate a set of lines at one rate gives a
            // rate row and an overall row with the same amounts.
            rows.Add(Total<T>(lines, allKubun));
        }

        /// <summary>種類（仕入・返品・値引・雑・諸口）ごとの内訳を、この順に足します。</summary>
        private void AddUchiwake<T>(List<T> rows, List<TLine> lines)
            where T : TLine, new()
        {
            // All five kinds get a row in this fixed order, even a kind that has no lines. Such a
            // row comes from an empty Total, which carries only DataKubun.
            foreach (BE7600Line.UchiwakeType type in new[] { BE7600Line.UchiwakeType.Shiire, BE7600Line.UchiwakeType.Henpin,
                BE7600Line.UchiwakeType.Nebikiritsu, BE7600Line.UchiwakeType.Zatsushire, BE7600Line.UchiwakeType.RyohinHikou })
            {
                T row = Total<T>(lines.Where(l => UchiwakeOf(l) == type).ToList(), BE7600Line.DataKubunType.Uchiwake);
                // The key fields are copied from the group's first line because a kind with no
                // lines gets no key fields from Total. The group passed in always has at least one
                // line.
                row.Key1Code = lines[0].Key1Code;
                row.Key1Mei1 = lines[0].Key1Mei1;
                row.Key1Mei2 = lines[0].Key1Mei2;
                row.denku = lines[0].denku;
                row.UchiwakeSyubetsu = type;
                rows.Add(row);
            }
        }

        /// <summary>明細の内訳の種類：返品（赤）・値引・雑・諸口、それ以外は仕入（売上）</summary>
        private static BE7600Line.UchiwakeType UchiwakeOf(TLine line)
        {
            // The order of the checks decides overlaps: a Henpin or Aka line counts as Henpin even
            // if its master is Nebiki, and a Ku of Nebiki wins over the Zatsu and Service masters.
            if (line.Ku == Ku.Henpin || line.Ku == Ku.Aka)
            {
                return BE7600Line.UchiwakeType.Henpin;
            }
            if (line.Ku == Ku.Nebiki || line.MasterKubun == MasterType.Nebiki)
            {
                return BE7600Line.UchiwakeType.Nebikiritsu;
            }
            if (line.MasterKubun == MasterType.Zatsu)
            {
                return BE7600Line.UchiwakeType.Zatsushire;
            }
            if (line.MasterKubun == MasterType.Service)
            {
                return BE7600Line.UchiwakeType.RyohinHikou;
            }
            return BE7600Line.UchiwakeType.Shiire;
        }

        /// <summary>明細の計の行：先頭の明細の伝票・キー・取引先と、金額・税額の計。明細の税率が一つならその税率を持ちます。</summary>
        private T Total<T>(List<TLine> lines, BE7600Line.DataKubunType kubun)
            where T : TLine, new()
        {
            T row = new T() { DataKubun = kubun };
            // An empty list gives a row with only DataKubun set; SetParty is not called and every
            // amount keeps its default.
            if (lines.Count == 0)
            {
                return row;
            }
            TLine first = lines[0];
            row.denku = first.denku;
            row.HeaderId = first.HeaderId;
            row.DenpyoNo = first.DenpyoNo;
            row.BumonCode = first.BumonCode;
            row.TantosyaCode = first.TantosyaCode;
            row.Key1Code = first.Key1Code;
            row.Key1Mei1 = first.Key1Mei1;
            row.Key1Mei2 = first.Key1Mei2;
            SetParty(lines, row);
            row.kingaku = lines.Sum(l => l.kingaku);
            row.SotoZeigaku2 = lines.Sum(l => l.SotoZeigaku2);
            // The rate and its type are copied only when all lines share one rate. A mix such as
            // 8% and 10% leaves them at their defaults.
            List<decimal> rates = lines.Select(l => l.ZeiRitsu).Distinct().ToList();
            if (rates.Count == 1)
            {
                row.ZeiRitsu = rates[0];
                row.ZeiSyubetsu = first.ZeiSyubetsu;
            }
            // The total's category comes from the summed figures: NaiZei if the tax sum is
            // nonzero, Hikazei if only the amount sum is nonzero, and None otherwise. Line taxes
            // that cancel to zero therefore make the total Hikazei or None.
            row.ZeiKubun = row.SotoZeigaku2 != 0 ? BE7600Line.ZeiType.NaiZei
                : row.kingaku != 0 ? BE7600Line.ZeiType.Hikazei : BE7600Line.ZeiType.None;
            TGokei gokei = row as TGokei;
            if (gokei != null)
            {
                // These pass the amount sums grouped by each line's ZeiKubun, and the arguments
                // are positional.
                SetGokeiAmounts(gokei,
                    lines.Where(l => l.ZeiKubun == BE7600Line.ZeiType.Menzei).Sum(l => l.kingaku),
                    lines.Where(l => l.ZeiKubun == BE7600Line.ZeiType.NaiZei).Sum(l => l.kingaku),
                    lines.Where(l => l.ZeiKubun == BE7600Line.ZeiType.GaiZei).Sum(l => l.kingaku),
                    lines.Where(l => l.ZeiKubun == BE7600Line.ZeiType.Hikazei).Sum(l => l.kingaku));
                gokei.SotoZeigaku = row.SotoZeigaku2;
                // The total is the amount plus the tax. DenpyoMaisu counts distinct HeaderIds; for
                // example, three lines from two slips give 2.
                gokei.Gokei = row.kingaku + row.SotoZeigaku2;
                gokei.DenpyoMaisu = lines.Select(l => l.HeaderId).Distinct().Count();
            }
            return row;
        }

        /// <summary>
        /// 明細にキー１（コード・名称１・名称２）と税（<see cref="SetTax"/>）を入れて、明細の一覧に足します。
        /// </summary>
        public static void AddLine(List<TLine> lines, TLine line, string[] key1)
        {
            // key1 must hold at least three elements: code, name 1 and name 2.
            line.Key1Code = key1[0];
            line.Key1Mei1 = key1[1];
            line.Key1Mei2 = key1[2];
            SetTax(line);
            lines.Add(line);
        }

        /// <summary>
        /// 明細の金額と税額から税率（%、小数１桁）・標準か軽減か・税の区分を決めます（明細は税率を持たないので、税額の金額に対する割合です）。
        /// 記事（金額も税額もない行）は税なしです。
        /// </summary>
        private static void SetTax(TLine line)
        {
            if (line.kingaku != 0 && line.SotoZeigaku2 != 0)
            {
                // The rate is tax × 100 / amount, rounded to one decimal with halves away from
                // zero. For example, 80 on 1000 gives 8.0 (Keigen), 100 on 1000 gives 10.0
                // (Hyojun), and 7 on 90 gives 7.8. A returned line of −1000 with −100 also gives
                // 10.0.
                line.ZeiRitsu = Math.Round(line.SotoZeigaku2 * 100m / line.kingaku, 1, MidpointRounding.AwayFromZero);
                line.ZeiSyubetsu = line.ZeiRitsu < 10m ? TaxKind.Keigen : TaxKind.Hyojun;
                line.ZeiKubun = BE7600Line.ZeiType.NaiZei;
            }
            else
            {
                // A line without tax keeps its existing ZeiRitsu and ZeiSyubetsu; only its
                // category is set.
                line.ZeiKubun = line.kingaku != 0 ? BE7600Line.ZeiType.Hikazei : BE7600Line.ZeiType.None;
            }
        }
    }
}
