/*
 * Builds the rows of a shipping detail report from shipment lines in a date and slip-number range.
 * Lines are read into BES2300 rows and filtered by the output ranges through
 * PelrinixKomokuResolver, with RowOf as the view. KeyOf then stamps each row with its key 1 and
 * key 2 values, and the rows are grouped and interleaved with header and total rows built by Sum.
 * The shared resolver is built from Columns, so the report can only use items the shipment lines
 * fill.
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
    /// 出荷明細表を計算するビジネスコンポーネントです。
    /// </summary>
    [SessionContext(SessionMode.FullAuto)]
    public class BCS2300 : ContextBoundObject
    {
        /// <summary>出荷の明細が埋める列（集計項目・出力範囲の項目を求めるもの。出荷先は得意先です）</summary>
        private const PelrinixKomokuColumns Columns = PelrinixKomokuColumns.Tokuisaki | PelrinixKomokuColumns.Syohin | PelrinixKomokuColumns.Bumon
            | PelrinixKomokuColumns.Tantosya | PelrinixKomokuColumns.Soko | PelrinixKomokuColumns.Project | PelrinixKomokuColumns.Lot | PelrinixKomokuColumns.LotLimit
            | PelrinixKomokuColumns.Hizuke | PelrinixKomokuColumns.DenpyoNo | PelrinixKomokuColumns.Biko;

        /// <summary>
        /// 範囲内の出荷明細を集計項目１・集計項目２ごとに、キー２の見出し・明細・（出荷先別なら伝票ごとの伝票計２行）・キー２の計の順に並べ、
        /// 集計項目１があればその計を、最後に期間合計を付けます。伝票計と計の合計は金額＋消費税です。
        /// 集計項目・出力範囲は明細とそのマスター（商品区分）から求め、出荷伝票が持たない項目（部門分類・担当者分類・摘要…）は断ります。
        /// </summary>
        [TransactionSupport(TransactionMode.Supported)]
        public virtual BusinessEntityResult<List<BES2300>> CalculateOutput(BES2300Condition condition)
        {
            BusinessEntityResult<List<BES2300>> result = new BusinessEntityResult<List<BES2300>>() { Target = new List<BES2300>() };
            PelrinixKomokuResolver komoku = new PelrinixKomokuResolver(Columns);
            // When Refuses returns true, result is returned as Refuses left it, with an empty
            // Target list.
            if (komoku.Refuses(result, condition, "出荷明細表", "BCS2300", condition.Key1, condition.Key2))
            {
                return result;
            }

            List<BES2300> data = new List<BES2300>();
            // The number range is CalcNoFrom to CalcNoTo, and the last argument passes no extra
            // filters.
            using (IDataReader reader = new PelrinixSyukaGateway().SelectForList(
                (int)condition.CalcDateFrom, (int)condition.CalcDateTo, condition.CalcNoFrom, condition.CalcNoTo, new KeyValuePair<string, string[]>[0]))
            {
                while (reader.Read())
                {
                    // Columns are read by position; column 1 is not mapped, and column 25 is used
                    // only in Gokei below.
                    BES2300 row = new BES2300()
                    {
                        DataKubun = BES2300.DataKubunType.TargetData,
                        HeaderId = TableGateway.FromDBInt(reader, 0),
                        DenpyoNo = TableGateway.FromDBInt(reader, 2),
                        Syukabi = new IntDate(TableGateway.FromDBInt(reader, 3)),
                        SyukasakiCode = TableGateway.FromDBString(reader, 4),
                        BumonCode = TableGateway.FromDBString(reader, 5),
                        TantosyaCode = TableGateway.FromDBString(reader, 6),
                        SokoCode = TableGateway.FromDBString(reader, 7),
                        ProCode = TableGateway.FromDBString(reader, 8) ?? string.Empty,
                        SyohinCode = TableGateway.FromDBString(reader, 9),
                        SyohinMei = TableGateway.FromDBString(reader, 10),
                        SyohinMei2 = TableGateway.FromDBString(reader, 11),
                        KikakuKataban = TableGateway.FromDBString(reader, 12),
                        Color = TableGateway.FromDBString(reader, 13),
                        Size = TableGateway.FromDBString(reader, 14),
                        LotNo = TableGateway.FromDBString(reader, 15),
                        LotLimit = new IntDate(TableGateway.FromDBInt(reader, 16)),
                        Irisu = reader.GetDecimal(17),
                        Hakosu = reader.GetDecimal(18),
                        Suryo = reader.GetDecimal(19),
                        SuryoKeta = TableGateway.FromDBShort(reader, 20),
                        Tani = TableGateway.FromDBString(reader, 21),
                        Tanka = reader.GetDecimal(22),
                        TankaKeta = TableGateway.FromDBShort(reader, 23),
                        Kingaku = reader.GetDecimal(24),
                        Biko = TableGateway.FromDBString(reader, 26),
                        SyukasakiMei1 = TableGateway.FromDBString(reader, 27),
                        SyukasakiMei2 = TableGateway.FromDBString(reader, 28),
                        ProMei = TableGateway.FromDBString(reader, 29),
                    };
                    // Gokei adds column 25 to the amount: with Kingaku 1000 and 80 in that column,
                    // Gokei is 1080.
                    row.Gokei = row.Kingaku + reader.GetDecimal(25);
                    // Irisu and Hakosu take the quantity's digit setting.
                    row.IrisuKeta = row.SuryoKeta;
                    row.HakosuKeta = row.SuryoKeta;
                    data.Add(row);
                }
            }
            // Ranges are applied before keys are set, so filtered-out lines never create groups.
            data = komoku.ApplyRanges(condition, data, RowOf);
            foreach (BES2300 row in data)
            {
                // KeyOf returns three strings, and key 1 uses only the code and first name.
                string[] key1 = KeyOf(komoku, condition.Key1, row);
                string[] key2 = KeyOf(komoku, condition.Key2, row);
                row.Key1Code = key1[0];
                row.Key1Mei1 = key1[1];
                row.Key2Code = key2[0];
                row.Key2Mei1 = key2[1];
                row.Key2Mei2 = key2[2];
            }

            // CanUseDenkei decides whether each slip gets its two total rows and whether only the
            // slip's first line is flagged as first.
            bool denkei = condition.CanUseDenkei;
            List<BES2300> rows = new List<BES2300>();
            // Null codes group with the empty string and sort first under ordinal comparison.
            // GroupBy keeps lines in read order inside each group.
            foreach (IGrouping<string, BES2300> key1 in data.GroupBy(row => row.Key1Code ?? string.Empty).OrderBy(group => group.Key, StringComparer.Ordinal))
            {
                foreach (IGrouping<string, BES2300> key2 in key1.GroupBy(row => row.Key2Code ?? string.Empty).OrderBy(group => group.Key, StringComparer.Ordinal))
                {
                    // The group's first line supplies the key values for the header and for every
                    // total of this group.
                    BES2300 first = key2.First();
                    rows.Add(new BES2300()
                    {
                        DataKubun = BES2300.DataKubunType.DenpyoIscContinue,
                        Key1Code = first.Key1Code, Key1Mei1 = first.Key1Mei1,
                        Key2Code = first.Key2Code, Key2Mei1 = first.Key2Mei1, Key2Mei2 = first.Key2Mei2,
                    });
                    // Slips are grouped by HeaderId in order of first appearance, not sorted.
                    foreach (IGrouping<int, BES2300> denpyo in key2.GroupBy(row => row.HeaderId))
                    {
                        bool isFirst = true;
                        foreach (BES2300 row in denpyo)
                        {
                            // With denkei off every line is marked first. With it on, a slip of
                            // three lines gives true, false, false.
                            row.IsFirstMeisai = isFirst || !denkei;
                            isFirst = false;
                            rows.Add(row);
                        }
                        if (denkei)
                        {
                            // Both slip total rows sum the same lines and differ only in
                            // DataKubun; the slip number and project come from the slip's first
                            // line.
                            rows.Add(Sum(denpyo, BES2300.DataKubunType.Denpyo1, first, denpyo.First()));
                            rows.Add(Sum(denpyo, BES2300.DataKubunType.Denpyo2, first, denpyo.First()));
                        }
                    }
                    rows.Add(Sum(key2, BES2300.DataKubunType.Key2Summary, first, null));
                }
                // A key 1 total is added only when key 1 is set, while a key 2 total is added for
                // every group.
                if (condition.Key1 != KomokuID.None)
                {
                    rows.Add(Sum(key1, BES2300.DataKubunType.Key1Summary, key1.First(), null));
                }
            }
            // An empty range yields an empty list, without a period total.
            if (data.Count > 0)
            {
                rows.Add(Sum(data, BES2300.DataKubunType.KikanTotal, null, null));
            }
            result.Target = rows;
            return result;
        }

        /// <summary>集計項目の値（コード、名前１、名前２）を明細とそのマスターから求めます。ロット（有効期限）は商品ごとに分け、名前は商品名です。</summary>
        private static string[] KeyOf(PelrinixKomokuResolver komoku, KomokuID key, BES2300 row)
        {
            string[] value = komoku.Resolve(key, RowOf(row));
            // Lot keys get the product code in front, so product A01 with lot code L5 gives "A01
            // L5". One lot number on two products therefore forms two groups, and the name becomes
            // the product name.
            return key == KomokuID.Lot || key == KomokuID.LotLimit ? new[] { row.SyohinCode + " " + value[0], row.SyohinMei, null } : value;
        }

        /// <summary>出荷の明細のコードと値（集計項目・出力範囲の項目を求めるもの）</summary>
        private static PelrinixKomokuRow RowOf(BES2300 row)
        {
            // The shipping destination fills the customer fields, and Syukabi becomes Hizuke as
            // its integer value.
            return new PelrinixKomokuRow()
            {
                TokuisakiCode = row.SyukasakiCode, TokuisakiMei1 = row.SyukasakiMei1, TokuisakiMei2 = row.SyukasakiMei2, SyohinCode = row.SyohinCode, SyohinMei = row.SyohinMei,
                SyohinMei2 = row.SyohinMei2, KikakuKataban = row.KikakuKataban, Color = row.Color, Size = row.Size, BumonCode = row.BumonCode, TantosyaCode = row.TantosyaCode,
                SokoCode = row.SokoCode, ProjectCode = row.ProCode, LotNo = row.LotNo, LotLimit = (int)row.LotLimit, Hizuke = (int)row.Syukabi, DenpyoNo = row.DenpyoNo,
                Biko = row.Biko,
            };
        }

        /// <summary>数量・金額・合計を合計した行を作ります（キーの値は keys から、プロジェクトは denpyo から取ります）。</summary>
        private static BES2300 Sum(IEnumerable<BES2300> rows, BES2300.DataKubunType kubun, BES2300 keys, BES2300 denpyo)
        {
            // Null keys blank the key fields, as in the period total, and Key1Summary blanks key 2
            // because it spans several key 2 groups. SuryoKeta is the largest value among the
            // summed lines, 0 when there are none: lines with 0 and 2 give 2.
            return new BES2300()
            {
                DataKubun = kubun,
                HeaderId = denpyo != null ? denpyo.HeaderId : 0,
                DenpyoNo = denpyo != null ? denpyo.DenpyoNo : 0,
                ProCode = denpyo != null ? denpyo.ProCode : string.Empty,
                ProMei = denpyo != null ? denpyo.ProMei : null,
                Key1Code = keys != null ? keys.Key1Code : null,
                Key1Mei1 = keys != null ? keys.Key1Mei1 : null,
                Key2Code = kubun == BES2300.DataKubunType.Key1Summary || keys == null ? null : keys.Key2Code,
                Key2Mei1 = kubun == BES2300.DataKubunType.Key1Summary || keys == null ? null : keys.Key2Mei1,
                Suryo = rows.Sum(row => row.Suryo),
                SuryoKeta = rows.Select(row => row.SuryoKeta).DefaultIfEmpty(0).Max(),
                Kingaku = rows.Sum(row => row.Kingaku),
                Gokei = rows.Sum(row => row.Gokei),
            };
        }
    }
}
