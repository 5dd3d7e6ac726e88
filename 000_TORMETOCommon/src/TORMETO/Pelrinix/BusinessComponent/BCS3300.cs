/*
 * Builds the order-remainder list. After PelrinixKomokuResolver and local checks accept the
 * condition, each order line from PelrinixHachuGateway becomes a BES3300 with its remaining
 * quantity and balances computed, paired with a PelrinixKomokuRow. The pairs then go through range
 * and department group filtering, and Key1–Key3 codes and names are resolved onto the lines. The
 * lines are grouped by Key1, Key2 and Key3, and each Key3 group collapses into one summed row,
 * with Key2 headings and Key2, Key1 and period totals around them. Sum builds all summed rows and
 * carries the largest digit count in MaxSuryoKeta.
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
    /// 発注残一覧表を計算するビジネスコンポーネントです。
    /// </summary>
    [SessionContext(SessionMode.FullAuto)]
    public class BCS3300 : ContextBoundObject
    {
        /// <summary>
        /// 発注日・納期が範囲内の発注明細を、集計項目３（仕入先・商品）ごとに合計し、集計項目２・１（なし・仕入先・商品）で分けて、
        /// 見出し・明細・計の順に並べ、最後に期間合計を付けます。発注残数は発注数－入荷数、発注残高（税抜）は発注残数×単価、
        /// 税込は残の割合の消費税を足した額です。「発注残のみ」なら残のない明細を除きます。集計項目・出力範囲・部門グループ（主担当部門：仕入先の主部門）は
        /// 明細とそのマスターから求め、発注伝票が持たない項目（部門・担当者・摘要・プロジェクト…）、担当部門での部門グループ、
        /// 発注データの種類での絞り込みは断ります（発注伝票は発注の方法を持ちません）。
        /// </summary>
        [TransactionSupport(TransactionMode.Supported)]
        public virtual BusinessEntityResult<List<BES3300>> CalculateOutput(BES3300Condition condition)
        {
            BusinessEntityResult<List<BES3300>> result = new BusinessEntityResult<List<BES3300>>();
            // Target starts empty so that a refused result still carries a list.
            result.Target = new List<BES3300>();
            PelrinixKomokuResolver komoku = new PelrinixKomokuResolver(Columns);
            // When either check returns true, result is returned as it stands with the empty list.
            if (komoku.Refuses(result, condition, "発注残一覧表", "BCS3300", condition.Key1, condition.Key2, condition.Key3)
                || komoku.RefusesBumonGroup(result, condition.BumonGroupId, condition.BumonGroupCalc, "発注残一覧表", "BCS3300"))
            {
                return result;
            }
            // Key3 decides which row each group collapses into, so it must be set.
            if (condition.Key3 == KomokuID.None)
            {
                result.SetErrorInfo("BCS33001", "発注残一覧表は集計項目３を指定してください。");
                return result;
            }
            // If any of the four slip types is unchecked, the report is refused with BCS33003.
            if (!condition.IsDataKobetuHachu || !condition.IsDataIkatsuHachu || !condition.IsDataHikiateHachu || !condition.IsDataZaikoHojyu)
            {
                result.SetErrorInfo("BCS33003", "発注残一覧表は出力伝票（個別発注・一括発注・引当発注・在庫補充）で絞り込めません（発注伝票は発注の方法を持ちません）。出力伝票をすべて選んでください。");
                return result;
            }

            List<KeyValuePair<BES3300, PelrinixKomokuRow>> read = new List<KeyValuePair<BES3300, PelrinixKomokuRow>>();
            using (IDataReader reader = new PelrinixHachuGateway().SelectForList(
                (int)condition.CalcDateFrom, (int)condition.CalcDateTo, (int)condition.NokiDateFrom, (int)condition.NokiDateTo))
            {
                while (reader.Read())
                {
                    string shiresakiCode = TableGateway.FromDBString(reader, 5);
                    decimal hachusu = reader.GetDecimal(13);
                    decimal nyukasu = reader.GetDecimal(14);
                    decimal kingaku = reader.GetDecimal(17);
                    decimal zeigaku = reader.GetDecimal(18);
                    // The remaining balance is rounded per line: 10 ordered, 4 received and unit
                    // price 150.5 give a remainder of 6 and a balance of 903.
                    decimal zansu = hachusu - nyukasu;
                    decimal zandaka = Math.Round(zansu * reader.GetDecimal(16), 0, MidpointRounding.AwayFromZero);
                    // Detail lines are typed as Key3 rows because they are summed into Key3 rows
                    // later.
                    BES3300 line = new BES3300()
                    {
                        DataKubun = BES3300.DataKubunType.Key3,
                        SyohinMei2 = TableGateway.FromDBString(reader, 8),
                        KikakuKataban = TableGateway.FromDBString(reader, 9),
                        Color = TableGateway.FromDBString(reader, 10),
                        Size = TableGateway.FromDBString(reader, 11),
                        MasterKubun = (MasterType)TableGateway.FromDBShort(reader, 12),
                        Hachusu = hachusu,
                        Nyukasu = nyukasu,
                        HachuZansu = zansu,
                        SuryoKeta = TableGateway.FromDBShort(reader, 15),
                        HachuKingakuZeinuki = kingaku,
                        HachuKingakuZeikomi = kingaku + zeigaku,
                        SyohizeiTo = zeigaku,
                        HachuZandakaZeinuki = zandaka,
                        HachuZandakaZeikomi = zandaka + (hachusu == 0m ? 0m : Math.Round(zeigaku * zansu / hachusu, 0, MidpointRounding.AwayFromZero)),
                    };
                    // The remainder filter runs after the line is built, and only an exact zero is
                    // dropped, so over-received lines stay.
                    if (condition.OutputOrderType == AcceptOrderType.ZanOnly && zansu == 0m)
                    {
                        continue;
                    }
                    // The resolver row is read from the same reader record, so it must be built
                    // before the next Read; Noki stays 0 for an empty due date.
                    read.Add(new KeyValuePair<BES3300, PelrinixKomokuRow>(line, new PelrinixKomokuRow()
                    {
                        ShiresakiCode = shiresakiCode, ShiresakiMei1 = TableGateway.FromDBString(reader, 19), ShiresakiMei2 = TableGateway.FromDBString(reader, 20),
                        SyohinCode = TableGateway.FromDBString(reader, 6), SyohinMei = TableGateway.FromDBString(reader, 7), SyohinMei2 = line.SyohinMei2,
                        KikakuKataban = line.KikakuKataban, Color = line.Color, Size = line.Size, Hizuke = reader.GetInt32(3), Noki = TableGateway.FromDBInt(reader, 4),
                        DenpyoNo = reader.GetInt32(2),
                    }));
                }
            }
            List<BES3300> lines = new List<BES3300>();
            // Ranges are applied first and then the department group, both through each pair's
            // PelrinixKomokuRow; only lines that survive get keys.
            foreach (KeyValuePair<BES3300, PelrinixKomokuRow> pair in komoku.ApplyBumonGroup(komoku.ApplyRanges(condition, read, r => r.Value), r => r.Value,
                condition.BumonGroupId, condition.BumonGroupCalc))
            {
                BES3300 line = pair.Key;
                string[] key1 = komoku.Resolve(condition.Key1, pair.Value);
                string[] key2 = komoku.Resolve(condition.Key2, pair.Value);
                string[] key3 = komoku.Resolve(condition.Key3, pair.Value);
                // Codes and names are stored as resolved; a null code groups with the empty string
                // below.
                line.Key1Code = key1[0]; line.Key1Mei1 = key1[1]; line.Key1Mei2 = key1[2];
                line.Key2Code = key2[0]; line.Key2Mei1 = key2[1]; line.Key2Mei2 = key2[2];
                line.Key3Code = key3[0]; line.Key3Mei1 = key3[1]; line.Key3Mei2 = key3[2];
                lines.Add(line);
            }

            // Only a product Key3 shows a quantity digit count on its rows; for any other Key3,
            // SuryoKeta stays at Sum's −1.
            bool bySyohin = condition.Key3 == KomokuID.K1Syohin;
            List<BES3300> rows = new List<BES3300>();
            foreach (IGrouping<string, BES3300> key1 in lines.GroupBy(line => line.Key1Code ?? string.Empty).OrderBy(group => group.Key, StringComparer.Ordinal))
            {
                foreach (IGrouping<string, BES3300> key2 in key1.GroupBy(line => line.Key2Code ?? string.Empty).OrderBy(group => group.Key, StringComparer.Ordinal))
                {
                    BES3300 first = key2.First();
                    // Key2 headings and totals appear only when Key2 is set; with Key2 None every
                    // line falls into one Key2 group.
                    if (condition.Key2 != KomokuID.None)
                    {
                        rows.Add(new BES3300() { DataKubun = BES3300.DataKubunType.Key2, Key1Code = first.Key1Code, Key1Mei1 = first.Key1Mei1, Key2Code = first.Key2Code, Key2Mei1 = first.Key2Mei1, Key2Mei2 = first.Key2Mei2 });
                    }
                    foreach (IGrouping<string, BES3300> key3 in key2.GroupBy(line => line.Key3Code ?? string.Empty).OrderBy(group => group.Key, StringComparer.Ordinal))
                    {
                        // All lines of a Key3 group become one row: two lines for one product with
                        // 5 and 3 ordered give one row with 8. Descriptive fields come from the
                        // group's first line.
                        BES3300 item = Sum(key3, BES3300.DataKubunType.Key3, key3.First());
                        item.Key3Code = key3.First().Key3Code;
                        item.Key3Mei1 = key3.First().Key3Mei1;
                        item.Key3Mei2 = key3.First().Key3Mei2;
                        item.SyohinMei2 = key3.First().SyohinMei2;
                        item.KikakuKataban = key3.First().KikakuKataban;
                        item.Color = key3.First().Color;
                        item.Size = key3.First().Size;
                        item.MasterKubun = key3.First().MasterKubun;
                        // MaxSuryoKeta from Sum is the largest digit count among the group's
                        // lines.
                        item.SuryoKeta = bySyohin ? item.MaxSuryoKeta : -1;
                        rows.Add(item);
                    }
                    if (condition.Key2 != KomokuID.None)
                    {
                        rows.Add(Sum(key2, BES3300.DataKubunType.Key2Total, first));
                    }
                }
                // The Key1 total spans all Key2 groups, so the Key2 code and name 1 copied from
                // the first line are cleared.
                if (condition.Key1 != KomokuID.None)
                {
                    BES3300 total = Sum(key1, BES3300.DataKubunType.Key1Total, key1.First());
                    total.Key2Code = null;
                    total.Key2Mei1 = null;
                    rows.Add(total);
                }
            }
            // The period total is added only when some line survived filtering.
            if (lines.Count > 0)
            {
                rows.Add(Sum(lines, BES3300.DataKubunType.Total, null));
            }
            result.Target = rows;
            return result;
        }

        /// <summary>発注の明細が埋める列（集計項目・出力範囲の項目を求めるもの）</summary>
        private const PelrinixKomokuColumns Columns = PelrinixKomokuColumns.Shiresaki | PelrinixKomokuColumns.Syohin | PelrinixKomokuColumns.Hizuke
            | PelrinixKomokuColumns.Noki | PelrinixKomokuColumns.DenpyoNo;

        /// <summary>数量と金額を合計した行を作ります（キーの値は keys から取ります）。</summary>
        private static BES3300 Sum(IEnumerable<BES3300> rows, BES3300.DataKubunType kubun, BES3300 keys)
        {
            // When keys is null, as for the period total, every key field is null. MaxSuryoKeta
            // takes the larger of SuryoKeta and MaxSuryoKeta per row, then the largest over all
            // rows, or 0 when there are none. SuryoKeta is −1 on every summed row unless the
            // caller resets it.
            return new BES3300()
            {
                DataKubun = kubun,
                Key1Code = keys != null ? keys.Key1Code : null,
                Key1Mei1 = keys != null ? keys.Key1Mei1 : null,
                Key1Mei2 = keys != null ? keys.Key1Mei2 : null,
                Key2Code = keys != null ? keys.Key2Code : null,
                Key2Mei1 = keys != null ? keys.Key2Mei1 : null,
                Key2Mei2 = keys != null ? keys.Key2Mei2 : null,
                SuryoKeta = -1,
                MaxSuryoKeta = rows.Select(row => Math.Max(row.SuryoKeta, row.MaxSuryoKeta)).DefaultIfEmpty(0).Max(),
                Hachusu = rows.Sum(row => row.Hachusu),
                Nyukasu = rows.Sum(row => row.Nyukasu),
                HachuZansu = rows.Sum(row => row.HachuZansu),
                HachuKingakuZeinuki = rows.Sum(row => row.HachuKingakuZeinuki),
                HachuKingakuZeikomi = rows.Sum(row => row.HachuKingakuZeikomi),
                SyohizeiTo = rows.Sum(row => row.SyohizeiTo),
                HachuZandakaZeinuki = rows.Sum(row => row.HachuZandakaZeinuki),
                HachuZandakaZeikomi = rows.Sum(row => row.HachuZandakaZeikomi),
            };
        }
    }
}
