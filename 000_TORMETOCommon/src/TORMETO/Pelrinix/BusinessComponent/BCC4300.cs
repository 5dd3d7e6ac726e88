/*
 * Builds a customer-by-supplier sales or purchase listing from combined slips that carry both a
 * customer and a supplier. CalculateOutput first lets a PelrinixKomokuResolver refuse keys it
 * cannot resolve. It then reads header, detail and master columns in one pass into private Line
 * rows, taking the sales or the purchase columns according to DenpyoTarget. The same resolver
 * filters those lines by output range and department group and turns each one into key codes and
 * names for a BEC4300 detail. Details are sorted by the three keys, the date and the slip id, and
 * each Key1/Key2 pair gets one heading row placed before its details.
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
    /// 得意先別仕入先別売上仕入集計表（取引価格表）を計算するビジネスコンポーネントです。
    /// 得意先と仕入先の両方を持つ同時入力伝票（PelrinixDoji・PelrinixDojiMeisai）の明細を読みます。
    /// </summary>
    [SessionContext(SessionMode.FullAuto)]
    public class BCC4300 : ContextBoundObject
    {
        /// <summary>
        /// The reader returns the header columns first, so detail columns are read at M plus an
        /// offset.
        /// </summary>
        private const int M = PelrinixDojiGateway.HeaderColumnCount;
        /// <summary>
        /// Master name columns follow the header and detail columns, so they are read at N plus an
        /// offset.
        /// </summary>
        private const int N = PelrinixDojiGateway.HeaderColumnCount + PelrinixDojiGateway.MeisaiColumnCount;

        /// <summary>
        /// 集計する伝票（売上・仕入）の日付の範囲の明細を、出力範囲で絞り、キー１・キー２・キー３・日付の順に並べて、
        /// キー２の組ごとに見出し（■ の行）を付けて返します。売上なら売上の明細（売上だけ・売上仕入の行）の売上日・数量・単価・金額を、
        /// 仕入なら仕入の明細の仕入日・数量・単価・金額を出します。キー・出力範囲の項目は明細とそのマスター（得意先・仕入先・商品の区分…）から求め、
        /// 求められない項目は断ります。部門グループを指定すれば、伝票の部門がその部門グループに属する明細だけを集計します。
        /// </summary>
        [TransactionSupport(TransactionMode.Supported)]
        public virtual BusinessEntityResult<List<BEC4300>> CalculateOutput(BEC4300Condition condition)
        {
            BusinessEntityResult<List<BEC4300>> result = new BusinessEntityResult<List<BEC4300>>();
            // The flags list the column families this slip can supply; keys or ranges that need
            // anything else are refused.
            PelrinixKomokuResolver komoku = new PelrinixKomokuResolver(PelrinixKomokuColumns.Tokuisaki | PelrinixKomokuColumns.Shiresaki
                | PelrinixKomokuColumns.Tantosya | PelrinixKomokuColumns.Bumon | PelrinixKomokuColumns.Syohin | PelrinixKomokuColumns.Hizuke);
            // Refuses fills result when any of the three keys cannot be resolved; in that case
            // nothing is read.
            if (komoku.Refuses(result, condition, "得意先別仕入先別売上仕入集計表", "BCC4300", condition.Key1, condition.Key2, condition.Key3))
            {
                // 印刷は警告をその断りとして出します
                result.Status = BusinessStatus.Warning;
                return result;
            }
            // Every column choice below depends on this flag; any target other than Uriage is
            // treated as purchase.
            bool uriage = condition.DenpyoTarget == DenpyoTarget.Uriage;
            int from = (int)condition.CalcDateFrom;
            // An empty end date is passed as 0 rather than cast.
            int to = condition.CalcDateTo.IsEmpty() ? 0 : (int)condition.CalcDateTo;
            List<Line> lines = new List<Line>();
            // In sales mode the date range goes into the first pair of date arguments and the
            // second pair is zero; in purchase mode it is the other way round.
            using (IDataReader reader = new PelrinixDojiGateway().SelectForList(
                uriage ? from : 0, uriage ? to : 0, uriage ? 0 : from, uriage ? 0 : to, 0, 0, 0, 0, 0, 0, true, true))
            {
                while (reader.Read())
                {
                    DojiDetailSyoriType kubun = (DojiDetailSyoriType)TableGateway.FromDBShort(reader, M + 0);
                    // Only rows of the opposite kind are skipped, so rows that hold both a sale
                    // and a purchase pass in either mode.
                    if (kubun == (uriage ? DojiDetailSyoriType.Shire : DojiDetailSyoriType.Uriage))
                    {
                        continue;
                    }
                    // In purchase mode the unit, quantity, price, amount and tax columns are read
                    // 14 columns further along than in sales mode.
                    int u = uriage ? 0 : 14;
                    decimal kingaku = reader.GetDecimal(M + 23 + u);
                    decimal zeigaku = reader.GetDecimal(M + 24 + u);
                    // The header date (3 or 4), person (15 or 19), department (16 or 20) and the
                    // detail master kind (M+1 or M+2) also switch by mode.
                    lines.Add(new Line()
                    {
                        DojiId = TableGateway.FromDBInt(reader, 0),
                        Hizuke = TableGateway.FromDBInt(reader, uriage ? 3 : 4),
                        TokuisakiCode = TableGateway.FromDBString(reader, 9),
                        ShiresakiCode = TableGateway.FromDBString(reader, 11),
                        TantosyaCode = TableGateway.FromDBString(reader, uriage ? 15 : 19),
                        BumonCode = TableGateway.FromDBString(reader, uriage ? 16 : 20),
                        MasterKubun = (MasterType)TableGateway.FromDBShort(reader, M + (uriage ? 1 : 2)),
                        SyohinCode = TableGateway.FromDBString(reader, M + 4),
                        SyohinMei = TableGateway.FromDBString(reader, M + 5),
                        SyohinMei2 = TableGateway.FromDBString(reader, M + 6),
                        KikakuKataban = TableGateway.FromDBString(reader, M + 7),
                        Color = TableGateway.FromDBString(reader, M + 8),
                        Size = TableGateway.FromDBString(reader, M + 9),
                        SuryoKeta = TableGateway.FromDBShort(reader, M + 11),
                        TankaKeta = TableGateway.FromDBShort(reader, M + 12),
                        TaniKubun = TableGateway.FromDBShort(reader, M + 13 + u),
                        Suryo = reader.GetDecimal(M + 18 + u),
                        Tani = TableGateway.FromDBString(reader, M + 19 + u),
                        Tanka = reader.GetDecimal(M + 22 + u),
                        Kingaku = kingaku,
                        ZeiRitsu = kingaku == 0m ? 0m : Math.Round(zeigaku * 100m / kingaku, 0, MidpointRounding.AwayFromZero),
                        TokuisakiMei1 = TableGateway.FromDBString(reader, N + 0),
                        TokuisakiMei2 = TableGateway.FromDBString(reader, N + 1),
                        ShiresakiMei1 = TableGateway.FromDBString(reader, N + 4),
                        ShiresakiMei2 = TableGateway.FromDBString(reader, N + 5),
                    });
                }
            }

            // Output ranges are applied first, then the department group. The group is always
            // checked against the person's department here, because this report has no setting for
            // it.
            lines = komoku.ApplyBumonGroup(komoku.ApplyRanges(condition, lines, l => l), l => l, condition.BumonGroupId, BumonGroupCalcType.TantoBumon);
            // Resolve takes a key and a line and returns an array whose items 0, 1 and 2 are the
            // code and the two names.
            Func<KomokuID, Line, string[]> KeyOf = komoku.Resolve;

            List<BEC4300> details = lines.Select(l =>
            {
                string[] key1 = KeyOf(condition.Key1, l);
                string[] key2 = KeyOf(condition.Key2, l);
                string[] key3 = KeyOf(condition.Key3, l);
                return new BEC4300()
                {
                    DataKubun = BEC4300.DataKubunType.DetailData,
                    HeaderId = l.DojiId,
                    Key1Code = key1[0], Key1Mei1 = key1[1], Key1Mei2 = key1[2],
                    Key2Code = key2[0], Key2Mei1 = key2[1], Key2Mei2 = key2[2],
                    Key3Code = key3[0], Key3Mei1 = key3[1], Key3Mei2 = key3[2],
                    Uriagebi = new IntDate(l.Hizuke),
                    MasterKubun = l.MasterKubun,
                    SyohinMei2 = l.SyohinMei2,
                    KikakuKataban = l.KikakuKataban,
                    Color = l.Color,
                    Size = l.Size,
                    TaniKubun = l.TaniKubun,
                    Suryo = l.Suryo,
                    SuryoKeta = l.SuryoKeta,
                    Tani = l.Tani,
                    Tanka = l.Tanka,
                    TankaKeta = l.TankaKeta,
                    Kingaku = l.Kingaku,
                    ZeiRitsu = l.ZeiRitsu,
                    ZeikomiKubun = TaxType.Zeinuki,
                };
            }).ToList();

            List<BEC4300> rows = new List<BEC4300>();
            // Ordinal comparison keeps the order of the codes independent of culture. Ties are
            // broken by date and then by slip id, so the order is stable.
            var ordered = details
                .OrderBy(d => d.Key1Code, StringComparer.Ordinal)
                .ThenBy(d => d.Key2Code, StringComparer.Ordinal)
                .ThenBy(d => d.Key3Code, StringComparer.Ordinal)
                .ThenBy(d => (int)d.Uriagebi)
                .ThenBy(d => d.HeaderId);
            // The tab keeps pairs such as "A"+"BC" and "AB"+"C" apart. GroupBy keeps the order of
            // first appearance, so the groups follow the sort above.
            foreach (IGrouping<string, BEC4300> key2 in ordered.GroupBy(d => d.Key1Code + "\t" + d.Key2Code))
            {
                // The heading row takes its keys and header id from the group's first detail and
                // has no amounts.
                BEC4300 top = key2.First();
                rows.Add(new BEC4300()
                {
                    DataKubun = BEC4300.DataKubunType.Key2_Code,
                    HeaderId = top.HeaderId,
                    Key1Code = top.Key1Code, Key1Mei1 = top.Key1Mei1, Key1Mei2 = top.Key1Mei2,
                    Key2Code = top.Key2Code, Key2Mei1 = top.Key2Mei1, Key2Mei2 = top.Key2Mei2,
                });
                rows.AddRange(key2);
            }
            result.Target = rows;
            return result;
        }

        /// <summary>読んだ明細の１行です。</summary>
        private class Line : PelrinixKomokuRow
        {
            /// <summary>
            /// DojiId is column 0 of the header and is used as the final sort tie-breaker.
            /// </summary>
            public int DojiId;
            public MasterType MasterKubun;
            public int SuryoKeta;
            public int TankaKeta;
            public int TaniKubun;
            public decimal Suryo;
            public string Tani;
            public decimal Tanka;
            public decimal Kingaku;
            /// <summary>
            /// This value is not read from the database; it is derived from the tax and the amount
            /// when the row is read.
            /// </summary>
            public decimal ZeiRitsu;
        }
    }
}
