/*
 * Builds the estimate detail report from estimate headers and their detail lines. CalculateOutput
 * first lets PelrinixKomokuResolver refuse the chosen key or department-group settings. It then
 * reads the selected headers into a dictionary keyed by estimate number and reads detail lines,
 * keeping only those whose number is in that dictionary. The kept lines pass through the range and
 * department-group filters and get their key-1 code. They are then laid out either per product or
 * per estimate and key-1 pair, each block closed by a total row built by Sum. A period total over
 * every laid-out line is appended last, even when no line survives.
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
    /// 見積明細表を作るビジネスコンポーネントです。見積（PelrinixMitsumori）とその明細（PelrinixMitsumoriMeisai）を読みます。
    /// </summary>
    [SessionContext(SessionMode.FullAuto)]
    public class BCH2500 : ContextBoundObject
    {
        /// <summary>
        /// 見積日・見積番号の範囲と出す決定区分（決定・未決定・取消）で見積を絞り、見積ごとに見出しの行（見積情報 MitsumoriInfo）、明細の行
        /// （MitsumoriDataDetail）、見積の計（MitsumoriDenpyoGokei）を並べ、最後に期間の合計（KikanSyukei）を付けて返します。
        /// 商品別（InjiTypeSyohin）では商品ごとに見出し・明細・商品の計を並べます。
        /// 粗利益は金額から原価（明細に原単価がないので 0）を引いたもの、利益率は金額に対する百分率（小数１桁）です。
        /// 毎項目（キー１）・出力範囲の項目は明細（見積の得意先・見積日・要件、行の商品・税率）とそのマスターから求め（見積が持たない項目は断ります）、
        /// 毎項目の組ごとに見積を分けます。部門グループは得意先の主部門で絞ります（見積は部門を持たないので、担当部門では断ります）。
        /// </summary>
        [TransactionSupport(TransactionMode.Supported)]
        public virtual BusinessEntityResult<List<BEH2500>> CalculateOutput(BEH2500Condition condition)
        {
            // The result object is handed to the refusal checks before any data is read, so an
            // early return carries whatever those checks set on it.
            BusinessEntityResult<List<BEH2500>> result = new BusinessEntityResult<List<BEH2500>>();
            // The flags name the customer, product, date, document number, tax rate and
            // requirement columns; these are the fields RowOf fills below.
            PelrinixKomokuResolver komoku = new PelrinixKomokuResolver(PelrinixKomokuColumns.Tokuisaki | PelrinixKomokuColumns.Syohin
                | PelrinixKomokuColumns.Hizuke | PelrinixKomokuColumns.DenpyoNo | PelrinixKomokuColumns.ZeiRitsu | PelrinixKomokuColumns.Yoken);
            // When either check refuses, the method returns at once and no query is run.
            if (komoku.Refuses(result, condition, "見積明細表", "BCH2500", condition.Key1, condition.Key2)
                || komoku.RefusesBumonGroup(result, condition.BumonGroupId, condition.BumonGroupCalc, "見積明細表", "BCH2500"))
            {
                return result;
            }
            // Each checked box adds one decision class to the list passed to the header query.
            List<short> kubun = new List<short>();
            if (condition.IsUnpledge) kubun.Add((short)PledgeType.Mikettei);
            if (condition.IsPledge) kubun.Add((short)PledgeType.Ketei);
            if (condition.IsCancel) kubun.Add((short)PledgeType.KeteiMihenpin);
            // An empty end date becomes 99991231, so the date range has no upper bound; the start
            // date is passed as cast.
            int dateTo = condition.CalcDateTo.IsEmpty() ? 99991231 : (int)condition.CalcDateTo;
            // Headers keyed by estimate number; a number read again replaces the earlier entry.
            // The dictionary later acts as the filter for detail lines and as the source of header
            // and total rows.
            Dictionary<int, BEH2500> headers = new Dictionary<int, BEH2500>();
            using (IDataReader reader = new PelrinixMitsumoriGateway().SelectMitsumori(
                (int)condition.CalcDateFrom, dateTo, condition.CalcNoFrom, condition.CalcNoTo, null, null, kubun))
            {
                while (reader.Read())
                {
                    int no = TableGateway.FromDBInt(reader, 0);
                    headers[no] = new BEH2500()
                    {
                        DataKubun = BEH2500.DataKubunType.MitsumoriInfo,
                        HeaderId = no,
                        MitsumoriNo = no,
                        Mitsumoribi = new IntDate(TableGateway.FromDBInt(reader, 1)),
                        TokuisakiCode = TableGateway.FromDBString(reader, 2),
                        KeteiMark = (PledgeType)TableGateway.FromDBShort(reader, 3),
                        Keteibi = new IntDate(TableGateway.FromDBInt(reader, 4)),
                        MitsumoriYoken = TableGateway.FromDBString(reader, 7),
                        TokuisakiMei1 = TableGateway.FromDBString(reader, 8),
                        TokuisakiMei2 = TableGateway.FromDBString(reader, 9),
                    };
                }
            }
            Dictionary<int, List<BEH2500>> details = new Dictionary<int, List<BEH2500>>();
            // Detail lines are read over the widest range; date, number and decision-class
            // selection takes effect through the header lookup below.
            using (IDataReader reader = new PelrinixMitsumoriGateway().SelectMeisai(0, 99991231))
            {
                while (reader.Read())
                {
                    int no = TableGateway.FromDBInt(reader, 0);
                    BEH2500 header;
                    // Lines of estimates not selected by the header query are dropped here.
                    if (!headers.TryGetValue(no, out header))
                    {
                        continue;
                    }
                    // These three columns are read with GetDecimal directly, unlike the item
                    // columns, which go through ReadDecimal and turn NULL into 0.
                    decimal kingaku = reader.GetDecimal(14);
                    decimal zeigaku = reader.GetDecimal(15);
                    decimal suryo = reader.GetDecimal(12);
                    // Each line starts as a copy of its header, so it carries the estimate number,
                    // dates and customer.
                    BEH2500 row = Copy(header, BEH2500.DataKubunType.MitsumoriDataDetail);
                    row.MasterKubun = (MasterType)TableGateway.FromDBShort(reader, 5);
                    row.MasterKubunSyohin = row.MasterKubun;
                    row.SyohinCode = TableGateway.FromDBString(reader, 6);
                    row.SyohinMei = TableGateway.FromDBString(reader, 7);
                    row.SyohinMei2 = TableGateway.FromDBString(reader, 8);
                    row.KikakuKataban = TableGateway.FromDBString(reader, 9);
                    row.Color = TableGateway.FromDBString(reader, 10);
                    row.Size = TableGateway.FromDBString(reader, 11);
                    row.Suryo = suryo;
                    row.SuryoKeta = TableGateway.FromDBShort(reader, 13);
                    row.MitsumoriKingaku = kingaku;
                    row.JunMitsumoriKingaku = kingaku;
                    // Unit price is amount over quantity to 2 decimals, e.g. 1000 / 3 gives
                    // 333.33; a zero quantity gives 0 instead of dividing by zero.
                    row.Tanka = suryo == 0m ? 0m : Math.Round(kingaku / suryo, 2, MidpointRounding.AwayFromZero);
                    row.TankaKeta = 2;
                    row.SotoZeigaku = zeigaku;
                    // Tax rate as a whole percent of tax over amount, e.g. 100 × 100 / 1000 gives
                    // 10; a zero amount gives 0.
                    row.ZeiRitsu = kingaku == 0m ? 0m : Math.Round(zeigaku * 100m / kingaku, 0, MidpointRounding.AwayFromZero);
                    row.ZeikomiKubun = TaxType.Normal;
                    row.ZeiCalcOutput = zeigaku == 0m ? ZeiCalcOutputType.None : ZeiCalcOutputType.Sotozei;
                    // With no cost on the line, gross profit equals the amount and the margin is
                    // 100 unless the amount is 0.
                    row.Ararieki = kingaku;
                    row.Riekiritsu = kingaku == 0m ? 0m : 100m;
                    row.SyohinKomoku1 = ReadDecimal(reader, 16);
                    row.SyohinKomoku2 = ReadDecimal(reader, 17);
                    row.SyohinKomoku3 = ReadDecimal(reader, 18);
                    row.UriageKomoku1 = ReadDecimal(reader, 19);
                    row.UriageKomoku2 = ReadDecimal(reader, 20);
                    row.UriageKomoku3 = ReadDecimal(reader, 21);
                    List<BEH2500> list;
                    if (!details.TryGetValue(no, out list))
                    {
                        details[no] = list = new List<BEH2500>();
                    }
                    // Marks the first line read for an estimate; both layout loops below recompute
                    // this flag for their own ordering.
                    row.IsFirstMeisai = list.Count == 0;
                    list.Add(row);
                }
            }

            // Projects a line onto the resolver's row type; the range filter, the department-group
            // filter and key resolution all read lines through it.
            Func<BEH2500, PelrinixKomokuRow> RowOf = d => new PelrinixKomokuRow()
            {
                TokuisakiCode = d.TokuisakiCode, TokuisakiMei1 = d.TokuisakiMei1, TokuisakiMei2 = d.TokuisakiMei2, SyohinCode = d.SyohinCode, SyohinMei = d.SyohinMei,
                Hizuke = (int)d.Mitsumoribi, DenpyoNo = d.MitsumoriNo, ZeiRitsu = d.ZeiRitsu, Yoken = d.MitsumoriYoken,
            };
            // Ranges are applied before the department group, both over the lines of all estimates
            // flattened into one sequence.
            List<BEH2500> lines = komoku.ApplyBumonGroup(komoku.ApplyRanges(condition, details.Values.SelectMany(l => l), RowOf), RowOf,
                condition.BumonGroupId, condition.BumonGroupCalc);
            foreach (BEH2500 line in lines)
            {
                // Resolve returns the code and two names in slots 0–2; a null code is stored as
                // empty.
                string[] key1 = komoku.Resolve(condition.Key1, RowOf(line));
                line.Key1Code = key1[0] ?? string.Empty;
                line.Key1Mei1 = key1[1];
                line.Key1Mei2 = key1[2];
            }

            List<BEH2500> rows = new List<BEH2500>();
            List<BEH2500> all = new List<BEH2500>();
            // Product layout; when it is on, the per-estimate loop below sees no lines.
            if (condition.InjiTypeSyohin)
            {
                // 商品別: 商品ごとに見出し（MitsumoriDataTitle）、明細（見積日・見積番号順）、商品の計（Key2UchiMitsumoriGokeiTotal）
                foreach (IGrouping<string, BEH2500> syohin in lines
                    .OrderBy(d => d.Key1Code, StringComparer.Ordinal).ThenBy(d => d.SyohinCode, StringComparer.Ordinal).ThenBy(d => (int)d.Mitsumoribi).ThenBy(d => d.MitsumoriNo)
                    .GroupBy(d => d.Key1Code + "\t" + d.SyohinCode))
                {
                    List<BEH2500> list = syohin.ToList();
                    // 商品の並びでは見積の最初の行でなくても、見積が前の行と変われば見積日・番号を出します
                    list.ForEach(d => d.IsFirstMeisai = list.IndexOf(d) == 0 || list[list.IndexOf(d) - 1].MitsumoriNo != d.MitsumoriNo);
                    // The product title row carries only keys; key 2 holds the product code and
                    // name.
                    rows.Add(new BEH2500() { DataKubun = BEH2500.DataKubunType.MitsumoriDataTitle, Key1Code = list[0].Key1Code, Key1Mei1 = list[0].Key1Mei1, Key1Mei2 = list[0].Key1Mei2, Key2Code = list[0].SyohinCode, Key2Mei1 = list[0].SyohinMei });
                    rows.AddRange(list);
                    rows.Add(Sum(new BEH2500() { DataKubun = BEH2500.DataKubunType.Key2UchiMitsumoriGokeiTotal, Key1Code = list[0].Key1Code, Key1Mei1 = list[0].Key1Mei1, Key1Mei2 = list[0].Key1Mei2, Key2Code = list[0].SyohinCode, Key2Mei1 = list[0].SyohinMei }, list));
                    // all gathers every laid-out line for the period total.
                    all.AddRange(list);
                }
            }
            // 見積ごと（毎項目の組が明細で分かれれば、組ごと）に見出し、明細、見積の計
            foreach (IGrouping<string, BEH2500> mitsumori in lines.Where(d => !condition.InjiTypeSyohin)
                .OrderBy(d => d.Key1Code, StringComparer.Ordinal).ThenBy(d => (int)d.Mitsumoribi).ThenBy(d => d.MitsumoriNo)
                .GroupBy(d => d.Key1Code + "\t" + d.MitsumoriNo))
            {
                List<BEH2500> list = mitsumori.ToList();
                // Only the first line of each block is flagged.
                list.ForEach(d => d.IsFirstMeisai = d == list[0]);
                // Every number here has a header entry, since lines without one were skipped while
                // reading; Copy builds a new row, so the dictionary entry is left unchanged.
                rows.Add(Key1(Copy(headers[list[0].MitsumoriNo], BEH2500.DataKubunType.MitsumoriInfo), list[0]));
                rows.AddRange(list);
                rows.Add(Sum(Key1(Copy(headers[list[0].MitsumoriNo], BEH2500.DataKubunType.MitsumoriDenpyoGokei), list[0]), list));
                all.AddRange(list);
            }
            // The period total is always added; with no lines, Sum yields zero totals and
            // SuryoKeta 0.
            BEH2500 total = Sum(new BEH2500() { DataKubun = BEH2500.DataKubunType.KikanSyukei, IsTopTotal = true, Key1Code = string.Empty }, all);
            rows.Add(total);
            result.Target = rows;
            return result;
        }

        /// <summary>行に明細（line）の毎項目のコードと名称を写します。</summary>
        private static BEH2500 Key1(BEH2500 row, BEH2500 line)
        {
            // Returns the same row so the call can wrap Copy inline.
            row.Key1Code = line.Key1Code;
            row.Key1Mei1 = line.Key1Mei1;
            row.Key1Mei2 = line.Key1Mei2;
            return row;
        }

        private static decimal ReadDecimal(IDataReader reader, int index)
        {
            // A NULL column reads as 0.
            return reader.IsDBNull(index) ? 0m : reader.GetDecimal(index);
        }

        /// <summary>見積の見出し（番号・日付・得意先）を写した行を作ります。</summary>
        private static BEH2500 Copy(BEH2500 header, BEH2500.DataKubunType kubun)
        {
            // Only header fields are copied; amounts and product fields stay at their defaults for
            // Sum or the caller to fill, and the key-1 fields are replaced afterwards by Key1 or
            // the key-1 step.
            return new BEH2500()
            {
                DataKubun = kubun,
                HeaderId = header.HeaderId,
                MitsumoriNo = header.MitsumoriNo,
                Mitsumoribi = header.Mitsumoribi,
                Keteibi = header.Keteibi,
                KeteiMark = header.KeteiMark,
                MitsumoriYoken = header.MitsumoriYoken,
                TokuisakiCode = header.TokuisakiCode,
                TokuisakiMei1 = header.TokuisakiMei1,
                TokuisakiMei2 = header.TokuisakiMei2,
                Key1Code = header.Key1Code,
                Key1Mei1 = header.Key1Mei1,
                Key1Mei2 = header.Key1Mei2,
            };
        }

        /// <summary>明細の数量・金額・消費税・粗利益を合計し、利益率を付けます。</summary>
        private static BEH2500 Sum(BEH2500 row, List<BEH2500> details)
        {
            // SuryoKeta takes the largest digit count, guarded so an empty list gives 0 instead of
            // Max failing on no elements.
            row.Suryo = details.Sum(d => d.Suryo);
            row.SuryoKeta = details.Count == 0 ? 0 : details.Max(d => d.SuryoKeta);
            row.MitsumoriKingaku = details.Sum(d => d.MitsumoriKingaku);
            row.JunMitsumoriKingaku = row.MitsumoriKingaku;
            row.SotoZeigaku = details.Sum(d => d.SotoZeigaku);
            row.SotoZeiGokei = row.SotoZeigaku;
            // Gokei is the amount plus external tax.
            row.Gokei = row.MitsumoriKingaku + row.SotoZeigaku;
            row.Ararieki = details.Sum(d => d.Ararieki);
            // Margin to one decimal, e.g. gross profit 750 on an amount of 1000 gives 75.0; a zero
            // amount gives 0.
            row.Riekiritsu = row.MitsumoriKingaku == 0m ? 0m : Math.Round(row.Ararieki * 100m / row.MitsumoriKingaku, 1, MidpointRounding.AwayFromZero);
            row.ZeiCalcOutput = row.SotoZeigaku == 0m ? ZeiCalcOutputType.None : ZeiCalcOutputType.Sotozei;
            return row;
        }
    }
}
