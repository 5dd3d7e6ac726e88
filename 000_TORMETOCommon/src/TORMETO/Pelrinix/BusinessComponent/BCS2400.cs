/*
 * Builds the rows of a shipping summary report, totalling shipment lines in a date range per key
 * 1, key 2 and key 3, with header and total rows around each group. Before reading lines it loads
 * the product master codes to flag unmanaged products, and a warehouse-and-product location map to
 * supply SyuTanaban, which this class resolves itself. Lines pass through code filtering by
 * PelrinixHaniFilter, then range filtering by PelrinixKomokuResolver, then get three key values
 * from KeyOf before grouping. Sum builds every data and total row.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using TORMETO.BaseFramework;
using TORMETO.BaseFramework.DB;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.ClTools;
using TORMETO.Pelrinix.DataAccess;

namespace TORMETO.Pelrinix.BusinessComponent
{
    /// <summary>
    /// 出荷一覧表を計算するビジネスコンポーネントです。
    /// </summary>
    [SessionContext(SessionMode.FullAuto)]
    public class BCS2400 : ContextBoundObject
    {
        /// <summary>出荷の明細が埋める列（集計項目・出力範囲の項目を求めるもの。出荷先は得意先です）</summary>
        private const PelrinixKomokuColumns Columns = PelrinixKomokuColumns.Tokuisaki | PelrinixKomokuColumns.Syohin | PelrinixKomokuColumns.Bumon
            | PelrinixKomokuColumns.Tantosya | PelrinixKomokuColumns.Soko | PelrinixKomokuColumns.Project | PelrinixKomokuColumns.Lot | PelrinixKomokuColumns.LotLimit;

        /// <summary>
        /// 出荷日が範囲内の出荷明細を集計項目１・２・３ごとに集計し、集計項目１・２のまとまりごとに
        /// キー２の見出し・キー３ごとの行（出荷数・金額・件数）・キー２の計の順に並べ、集計項目１があればその計を、
        /// 最後に期間合計を付けます。集計項目３が商品で、商品マスターにない商品は管理外の行にします。
        /// 集計項目・出力範囲は明細とそのマスター（商品区分、主棚番は在庫の出荷倉庫・商品の棚番）から求め、出荷伝票が持たない項目（部門分類１・担当者１）は断ります。
        /// </summary>
        [TransactionSupport(TransactionMode.Supported)]
        public virtual BusinessEntityResult<List<BES2400>> CalculateOutput(BES2400Condition condition)
        {
            BusinessEntityResult<List<BES2400>> result = new BusinessEntityResult<List<BES2400>>() { Target = new List<BES2400>() };
            PelrinixKomokuResolver komoku = new PelrinixKomokuResolver(Columns);
            // own marks SyuTanaban as the item computed here in KeyOf, and it is passed to both
            // Refuses and ApplyCodes.
            Func<KomokuID, bool> own = id => id == KomokuID.SyuTanaban;
            if (komoku.Refuses(result, condition, "出荷一覧表", "BCS2400", own, condition.Key1, condition.Key2, condition.Key3))
            {
                return result;
            }
            // Key 3 defines the data rows, so without it the method returns error BCS24003 with an
            // empty Target.
            if (condition.Key3 == KomokuID.None)
            {
                result.SetErrorInfo("BCS24003", "出荷一覧表の集計項目３を指定してください。");
                return result;
            }

            // Ordinal comparison makes the product lookup case-sensitive; column 0 is the product
            // code.
            HashSet<string> syohinMaster = new HashSet<string>(StringComparer.Ordinal);
            using (IDataReader reader = PelrinixMasterGateway.Syohin().Select())
            {
                while (reader.Read())
                {
                    syohinMaster.Add(TableGateway.FromDBString(reader, 0));
                }
            }

            // 倉庫・商品の主棚番（在庫の棚番。ロットごとにあれば最初のもの）
            Dictionary<string, string> tanaban = new Dictionary<string, string>();
            // The key joins warehouse and product with a tab, so "AB"+"C" and "A"+"BC" stay
            // distinct.
            using (IDataReader reader = new PelrinixMasterGateway("PelrinixZaiko", new[] { "SokoCode", "SyohinCode", "LocationNo" }, new[] { "SokoCode", "SyohinCode", "LotNo" }).Select())
            {
                while (reader.Read())
                {
                    string key = TableGateway.FromDBString(reader, 0) + "\t" + TableGateway.FromDBString(reader, 1);
                    // A stored value is replaced only while it is missing or empty, so the first
                    // non-empty location wins: lots with "", "A-1", "B-2" give "A-1".
                    if (!tanaban.ContainsKey(key) || string.IsNullOrEmpty(tanaban[key]))
                    {
                        tanaban[key] = TableGateway.FromDBString(reader, 2);
                    }
                }
            }

            List<Line> lines = new List<Line>();
            // The slip-number arguments here are 0 and 0, where the detail report passes the
            // condition's range.
            using (IDataReader reader = new PelrinixSyukaGateway().SelectForList(
                (int)condition.CalcDateFrom, (int)condition.CalcDateTo, 0, 0, new KeyValuePair<string, string[]>[0]))
            {
                while (reader.Read())
                {
                    Line line = new Line()
                    {
                        SyukasakiCode = TableGateway.FromDBString(reader, 4),
                        BumonCode = TableGateway.FromDBString(reader, 5),
                        TantosyaCode = TableGateway.FromDBString(reader, 6),
                        SokoCode = TableGateway.FromDBString(reader, 7),
                        ProjectCode = TableGateway.FromDBString(reader, 8) ?? string.Empty,
                        SyohinCode = TableGateway.FromDBString(reader, 9),
                        SyohinMei = TableGateway.FromDBString(reader, 10),
                        SyohinMei2 = TableGateway.FromDBString(reader, 11),
                        KikakuKataban = TableGateway.FromDBString(reader, 12),
                        Color = TableGateway.FromDBString(reader, 13),
                        Size = TableGateway.FromDBString(reader, 14),
                        LotNo = TableGateway.FromDBString(reader, 15),
                        LotLimit = new IntDate(TableGateway.FromDBInt(reader, 16)),
                        Suryo = reader.GetDecimal(19),
                        SuryoKeta = TableGateway.FromDBShort(reader, 20),
                        Kingaku = reader.GetDecimal(24),
                        SyukasakiMei1 = TableGateway.FromDBString(reader, 27),
                        SyukasakiMei2 = TableGateway.FromDBString(reader, 28),
                        ProjectMei = TableGateway.FromDBString(reader, 29),
                    };
                    // A null product code is looked up as empty.
                    line.Kanrigai = !syohinMaster.Contains(line.SyohinCode ?? string.Empty);
                    string found;
                    // Tanaban stays null when the warehouse and product have no stock row.
                    line.Tanaban = tanaban.TryGetValue(line.SokoCode + "\t" + line.SyohinCode, out found) ? found : null;
                    lines.Add(line);
                }
            }
            Func<KomokuID, Line, string[]> keyOf = (id, l) => KeyOf(komoku, id, l);
            // ApplyCodes runs first and takes its codes from KeyOf, so SyuTanaban can be filtered.
            // Its output then goes through the resolver's ranges, using RowOf.
            lines = komoku.ApplyRanges(condition, PelrinixHaniFilter.ApplyCodes(condition, lines, own, (id, l) => keyOf(id, l)[0]), RowOf);
            foreach (Line line in lines)
            {
                // Keys are computed once per line and reused by grouping and row building.
                line.Keys = new[] { keyOf(condition.Key1, line), keyOf(condition.Key2, line), keyOf(condition.Key3, line) };
            }

            bool hasKey1 = condition.Key1 != KomokuID.None;
            bool hasKey2 = condition.Key2 != KomokuID.None;
            List<BES2400> rows = new List<BES2400>();
            // Null codes group with the empty string, groups sort ordinally, and lines keep read
            // order within a group.
            foreach (IGrouping<string, Line> key1 in lines.GroupBy(l => l.Keys[0][0] ?? string.Empty).OrderBy(g => g.Key, StringComparer.Ordinal))
            {
                string[] k1 = key1.First().Keys[0];
                foreach (IGrouping<string, Line> key2 in key1.GroupBy(l => l.Keys[1][0] ?? string.Empty).OrderBy(g => g.Key, StringComparer.Ordinal))
                {
                    string[] k2 = key2.First().Keys[1];
                    if (hasKey2)
                    {
                        // The header row gets MaxSuryoKeta -1 rather than a summed value.
                        rows.Add(new BES2400()
                        {
                            DataKubun = BES2400.DataKubunType.Key2Header,
                            Key1Code = k1[0], Key1Mei1 = k1[1], Key1Mei2 = k1[2],
                            Key2Code = k2[0], Key2Mei1 = k2[1], Key2Mei2 = k2[2],
                            MaxSuryoKeta = -1,
                        });
                    }
                    foreach (IGrouping<string, Line> key3 in key2.GroupBy(l => l.Keys[2][0] ?? string.Empty).OrderBy(g => g.Key, StringComparer.Ordinal))
                    {
                        Line first = key3.First();
                        // Only when key 3 is the product does an unmanaged product make the row
                        // KanriGaiMeisai and set its VendArticleCode to the not-managed constant.
                        bool kanrigai = condition.Key3 == KomokuID.Syohin && first.Kanrigai;
                        BES2400 row = Sum(key3, kanrigai ? BES2400.DataKubunType.KanriGaiMeisai : BES2400.DataKubunType.Data, k1, k2);
                        // The detail columns come from the group's first line, and other lines in
                        // the group may differ in them.
                        row.Key3Code = first.Keys[2][0];
                        row.Key3Mei1 = first.Keys[2][1];
                        row.Key3Mei2 = first.Keys[2][2];
                        row.SyohinCode = first.SyohinCode;
                        row.VendArticleCode = kanrigai ? DefaultSetting.VENDARTICLECODE_NOTMANAGED : first.SyohinCode;
                        row.SyohinMei2 = first.SyohinMei2;
                        row.KikakuKataban = first.KikakuKataban;
                        row.Color = first.Color;
                        row.Size = first.Size;
                        row.Soko = first.SokoCode;
                        row.Tanaban = first.Tanaban;
                        row.LotNo = first.LotNo;
                        row.LotLimit = first.LotLimit;
                        // An empty lot limit gives an empty string; otherwise the IntDate's
                        // integer value is written as text.
                        row.LotYukoKigen = first.LotLimit.IsEmpty() ? string.Empty : ((int)first.LotLimit).ToString();
                        // The count is formatted with a group separator, so 1234 lines give
                        // "1,234" where the culture uses commas; Sum already set the same count.
                        row.ProperCountText = key3.Count().ToString("#,0");
                        rows.Add(row);
                    }
                    // Key 2 headers and totals appear only when key 2 is set, key 1 totals only
                    // when key 1 is set, and the period total whenever any line remains.
                    if (hasKey2)
                    {
                        rows.Add(Sum(key2, BES2400.DataKubunType.Key2Total, k1, k2));
                    }
                }
                if (hasKey1)
                {
                    rows.Add(Sum(key1, BES2400.DataKubunType.Key1Total, k1, null));
                }
            }
            if (lines.Count > 0)
            {
                rows.Add(Sum(lines, BES2400.DataKubunType.KikanTotal, null, null));
            }
            result.Target = rows;
            return result;
        }

        /// <summary>集計項目の値（コード、名称１、名称２）を明細とそのマスターから求めます。ロットは商品ごとに分けます。</summary>
        private static string[] KeyOf(PelrinixKomokuResolver komoku, KomokuID key, Line l)
        {
            switch (key)
            {
                case KomokuID.HBLotNo:
                    // Lot keys carry the product in front, so product A01 with lot L5 gives "A01
                    // L5".
                    return new[] { l.SyohinCode + " " + l.LotNo, l.SyohinMei, null };
                case KomokuID.HBLotNoYukoKigen:
                    string limit = l.LotLimit.IsEmpty() ? string.Empty : ((int)l.LotLimit).ToString();
                    // With no limit the code ends in a space, as in "A01 L5 ", and name 2 is
                    // empty; otherwise the limit is also returned as name 2.
                    return new[] { l.SyohinCode + " " + l.LotNo + " " + limit, l.SyohinMei, limit };
                case KomokuID.SyuTanaban:
                    // The location alone is the code, and null becomes empty so lines without a
                    // location form one group.
                    return new[] { l.Tanaban ?? string.Empty, null, null };
                default:
                    return komoku.Resolve(key, RowOf(l));
            }
        }

        /// <summary>出荷の明細のコードと値（集計項目・出力範囲の項目を求めるもの）</summary>
        private static PelrinixKomokuRow RowOf(Line l)
        {
            // Only the columns declared in Columns are filled; date, slip number and remarks stay
            // unset, matching its flags.
            return new PelrinixKomokuRow()
            {
                TokuisakiCode = l.SyukasakiCode, TokuisakiMei1 = l.SyukasakiMei1, TokuisakiMei2 = l.SyukasakiMei2, SyohinCode = l.SyohinCode, SyohinMei = l.SyohinMei,
                SyohinMei2 = l.SyohinMei2, KikakuKataban = l.KikakuKataban, Color = l.Color, Size = l.Size, BumonCode = l.BumonCode, TantosyaCode = l.TantosyaCode,
                SokoCode = l.SokoCode, ProjectCode = l.ProjectCode, LotNo = l.LotNo, LotLimit = (int)l.LotLimit,
            };
        }

        /// <summary>出荷数・金額を合計した行を作ります（キー１・キー２の値は k1・k2 から取ります）。</summary>
        private static BES2400 Sum(IEnumerable<Line> lines, BES2400.DataKubunType kubun, string[] k1, string[] k2)
        {
            // Null k1 or k2 blank their key fields. MaxSuryoKeta is the largest line setting, or 0
            // for no lines, and ProperCountText counts the lines.
            return new BES2400()
            {
                DataKubun = kubun,
                Key1Code = k1 != null ? k1[0] : null,
                Key1Mei1 = k1 != null ? k1[1] : null,
                Key1Mei2 = k1 != null ? k1[2] : null,
                Key2Code = k2 != null ? k2[0] : null,
                Key2Mei1 = k2 != null ? k2[1] : null,
                Key2Mei2 = k2 != null ? k2[2] : null,
                Syukasu = lines.Sum(l => l.Suryo),
                MaxSuryoKeta = lines.Select(l => (int)l.SuryoKeta).DefaultIfEmpty(0).Max(),
                Kingaku = lines.Sum(l => l.Kingaku),
                ProperCountText = lines.Count().ToString("#,0"),
            };
        }

        /// <summary>出荷明細の１行（集計に使う列）</summary>
        private class Line
        {
            public string SyukasakiCode, SyukasakiMei1, SyukasakiMei2, BumonCode, TantosyaCode, SokoCode, ProjectCode, ProjectMei;
            /// <summary>
            /// Tanaban is the first non-empty location for the line's warehouse and product, or
            /// null when no stock row exists.
            /// </summary>
            public string SyohinCode, SyohinMei, SyohinMei2, KikakuKataban, Color, Size, LotNo, Tanaban;
            public IntDate LotLimit;
            public decimal Suryo, Kingaku;
            public short SuryoKeta;
            /// <summary>
            /// True when the product code, with null read as empty, is not in the product master.
            /// </summary>
            public bool Kanrigai;
            /// <summary>集計項目１・２・３の値（それぞれコード、名称１、名称２）</summary>
            public string[][] Keys;
        }
    }
}
