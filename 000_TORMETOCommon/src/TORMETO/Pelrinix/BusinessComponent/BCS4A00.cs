/*
 * Builds the purchase detail list from purchase lines of simultaneous-entry vouchers dated within
 * the range, keeping only the selected voucher kinds and account filter. Each line is built in a
 * callback from one reader row holding voucher-header, detail and supplier columns, and its tax
 * rate is derived from amount and tax. Lines pass code, range and department-group filters through
 * the shared resolver and then receive Key1 and Key2 codes and names. They are laid out by Key1
 * then Key2 in ordinal code order as a heading, the details per voucher, optional voucher totals,
 * and Key2, Key1 and period totals. Totals and Sum build every total row; the per-rate breakdown
 * is added when requested.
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
    /// 仕入明細表を計算するビジネスコンポーネントです。
    /// </summary>
    [SessionContext(SessionMode.FullAuto)]
    public class BCS4A00 : ContextBoundObject
    {
        /// <summary>
        /// M is the first detail column and N the first supplier column, so M + 2 is the detail's
        /// master kind and N + 4 the supplier's first name.
        /// </summary>
        private const int M = PelrinixDojiGateway.HeaderColumnCount;
        private const int N = PelrinixDojiGateway.HeaderColumnCount + PelrinixDojiGateway.MeisaiColumnCount;

        /// <summary>仕入の明細が埋める列（集計項目・出力範囲の項目を求めるもの）</summary>
        private const PelrinixKomokuColumns Columns = PelrinixKomokuColumns.Shiresaki | PelrinixKomokuColumns.Syohin | PelrinixKomokuColumns.Bumon
            | PelrinixKomokuColumns.Tantosya | PelrinixKomokuColumns.Soko | PelrinixKomokuColumns.Lot | PelrinixKomokuColumns.LotLimit | PelrinixKomokuColumns.Hizuke
            | PelrinixKomokuColumns.DenpyoNo | PelrinixKomokuColumns.DenpyoNo2 | PelrinixKomokuColumns.Project | PelrinixKomokuColumns.Biko
            | PelrinixKomokuColumns.Tekiyo | PelrinixKomokuColumns.ZeiRitsu | PelrinixKomokuColumns.SyohinKomoku;

        /// <summary>
        /// 仕入日が範囲内の同時入力伝票の仕入の明細（売上だけの行は除きます）を、対象の伝区・科目のものだけ、集計項目１・集計項目２
        /// （仕入先または商品）ごとに、キー２の見出し・明細（伝票の順）・（仕入先別なら伝票ごとの伝票計：金額と消費税）・キー２の計と消費税の順に並べ、
        /// 集計項目１があればその計と消費税を、最後に期間の合計と消費税を付けます。税率別内訳を出すなら、伝票計と計の前に税率ごとの内訳を付けます。
        /// 集計項目・出力範囲・部門グループは明細（区・伝区は仕入伝票のもの）とそのマスターから求め、仕入伝票が持たない項目（注文・スポット・国…）は断ります。
        /// </summary>
        [TransactionSupport(TransactionMode.Supported)]
        public virtual BusinessEntityResult<List<BES4A00>> CalculateOutput(BES4A00Condition condition)
        {
            BusinessEntityResult<List<BES4A00>> result = new BusinessEntityResult<List<BES4A00>>();
            // 断っても行の一覧は空で返します（印刷は状態を見る前に件数を読みます）
            result.Target = new List<BES4A00>();
            PelrinixKomokuResolver komoku = new PelrinixKomokuResolver(Columns);
            // Ku and Denku are resolved here from the line itself (see keyOf) rather than by the
            // resolver.
            Func<KomokuID, bool> own = id => id == KomokuID.Key1_Ku || id == KomokuID.Key1_Denku;
            if (komoku.Refuses(result, condition, "仕入明細表", "BCS4A00", own, condition.Key1, condition.Key2))
            {
                // この帳票の印刷が出すのは警告です
                result.Status = BusinessStatus.Warning;
                return result;
            }
            // Maps each of the six voucher kinds to the selection flag in the condition; Read
            // receives the map.
            Dictionary<Denku, bool> denkuTarget = new Dictionary<Denku, bool>()
            {
                { Denku.KakeKau, condition.IsKakeGai }, { Denku.Genkin, condition.IsGenkin }, { Denku.Card, condition.IsCard },
                { Denku.Sonota, condition.IsOther }, { Denku.Naisei, condition.IsNaisei }, { Denku.Keiyaku, condition.IsKeiyaku },
            };

            List<BES4A00> lines = new List<BES4A00>();
            // Read calls the callback once per purchase line with the reader positioned on it,
            // passing the voucher kind and account it determined.
            PelrinixShireMeisai.Read(condition.CalcDateFrom, condition.CalcDateTo, denkuTarget, condition.KmkFlg, (reader, denku, kamoku) =>
            {
                BES4A00 line = new BES4A00()
                {
                    DataKubun = BES4A00.DataKubunType.スポット,
                    HeaderId = TableGateway.FromDBInt(reader, 0),
                    Shirebi = new IntDate(TableGateway.FromDBInt(reader, 4)),
                    Seisanbi = new IntDate(TableGateway.FromDBInt(reader, 4)),
                    DenpyoNo = TableGateway.FromDBInt(reader, 6),
                    DenpyoNo2 = TableGateway.FromDBString(reader, 8),
                    ShiresakiCode = TableGateway.FromDBString(reader, 11),
                    Denku = denku,
                    TantosyaCode = TableGateway.FromDBString(reader, 19),
                    BumonCode = TableGateway.FromDBString(reader, 20),
                    Tekiyo = TableGateway.FromDBString(reader, 21),
                    ProCode = TableGateway.FromDBString(reader, 22),
                    MasterKubun = (MasterType)TableGateway.FromDBShort(reader, M + 2),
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
                    TaniKubun = (PkbnType)TableGateway.FromDBShort(reader, M + 27),
                    LotNo = TableGateway.FromDBString(reader, M + 28),
                    LotLimit = new IntDate(TableGateway.FromDBInt(reader, M + 29)),
                    Irisu = reader.GetDecimal(M + 30),
                    Hakosu = reader.GetDecimal(M + 31),
                    Suryo = reader.GetDecimal(M + 32),
                    Tani = TableGateway.FromDBString(reader, M + 33),
                    TaniKubun1Suryo = reader.GetDecimal(M + 34),
                    TaniKubun1Tani = TableGateway.FromDBString(reader, M + 35),
                    Tanka = reader.GetDecimal(M + 36),
                    Kingaku = reader.GetDecimal(M + 37),
                    SotoZeigaku = reader.GetDecimal(M + 38),
                    SyohinKomoku1 = reader.GetDecimal(M + 39),
                    SyohinKomoku2 = reader.GetDecimal(M + 40),
                    SyohinKomoku3 = reader.GetDecimal(M + 41),
                    ShireKomoku1 = reader.GetDecimal(M + 45),
                    ShireKomoku2 = reader.GetDecimal(M + 46),
                    ShireKomoku3 = reader.GetDecimal(M + 47),
                    Biko = TableGateway.FromDBString(reader, M + 49),
                    ShiresakiMei1 = TableGateway.FromDBString(reader, N + 4),
                    ShiresakiMei2 = TableGateway.FromDBString(reader, N + 5),
                    ShireKamoku = kamoku,
                };
                // Irisu, box count and unit-1 quantity take the line's quantity digit count.
                line.IrisuKeta = line.SuryoKeta;
                line.HakosuKeta = line.SuryoKeta;
                line.TaniKubun1SuryoKeta = line.SuryoKeta;
                line.MasterKubunSyohin = line.MasterKubun;
                line.SotoZeiGokei = line.SotoZeigaku;
                // Example: amount 1000 and tax 80 give Gokei 1080 and rate 80 × 100 / 1000 = 8;
                // amount 1234 and tax 98 give 7.94, which rounds to 8.
                line.Gokei = line.Kingaku + line.SotoZeigaku;
                // 明細は税率を持たないので、金額と外税の比から百分率の税率（整数）を求めます（税のない明細は 0：非課税）
                line.ZeiRitsu = line.Kingaku != 0 ? Math.Round(line.SotoZeigaku * 100 / line.Kingaku, 0, MidpointRounding.AwayFromZero) : 0;
                lines.Add(line);
            });
            // keyOf returns code, name 1 and name 2. Ku and Denku give the enum's number as the
            // code with no names; every other item goes through the resolver on RowOf.
            Func<KomokuID, BES4A00, string[]> keyOf = (id, l) => id == KomokuID.Key1_Ku ? new[] { ((int)l.Ku).ToString(), null, null }
                : id == KomokuID.Key1_Denku ? new[] { ((int)l.Denku).ToString(), null, null } : komoku.Resolve(id, RowOf(l));
            // Filters run in order: codes for Ku and Denku, using keyOf's code; then the
            // resolver's ranges; then the department group. Each takes the previous result.
            lines = komoku.ApplyBumonGroup(komoku.ApplyRanges(condition, PelrinixHaniFilter.ApplyCodes(condition, lines, own, (id, l) => keyOf(id, l)[0]), RowOf),
                RowOf, condition.BumonGroupId, condition.BumonGroupCalc);
            foreach (BES4A00 line in lines)
            {
                string[] key1 = keyOf(condition.Key1, line);
                string[] key2 = keyOf(condition.Key2, line);
                // A null Key1 code becomes empty, so with no Key1 all lines fall into one Key1
                // group.
                line.Key1Code = key1[0] ?? string.Empty;
                line.Key1Mei1 = key1[1];
                line.Key2Code = key2[0];
                line.Key2Mei1 = key2[1];
                line.Key2Mei2 = key2[2];
            }

            // 税率別の内訳は、税率別内訳を出す条件のときだけ作ります
            bool byRate = condition.IsZeiRitsu && condition.IsZeiRitsuBetsuUchiwake;
            List<BES4A00> rows = new List<BES4A00>();
            // Ordinal ordering compares codes as strings, so "10" sorts before "9".
            foreach (IGrouping<string, BES4A00> key1 in lines.GroupBy(l => l.Key1Code ?? string.Empty).OrderBy(g => g.Key, StringComparer.Ordinal))
            {
                BES4A00 k1 = key1.First();
                foreach (IGrouping<string, BES4A00> key2 in key1.GroupBy(l => l.Key2Code ?? string.Empty).OrderBy(g => g.Key, StringComparer.Ordinal))
                {
                    BES4A00 k2 = key2.First();
                    // The Key2 heading row takes the supplier from the group's first line.
                    rows.Add(new BES4A00()
                    {
                        DataKubun = BES4A00.DataKubunType.通常,
                        Key1Code = k1.Key1Code, Key1Mei1 = k1.Key1Mei1,
                        Key2Code = k2.Key2Code, Key2Mei1 = k2.Key2Mei1, Key2Mei2 = k2.Key2Mei2,
                        ShiresakiCode = k2.ShiresakiCode, ShiresakiMei1 = k2.ShiresakiMei1, ShiresakiMei2 = k2.ShiresakiMei2,
                        Denku = Denku.Null,
                    });
                    // Lines are sorted by purchase date and voucher number, then grouped by
                    // voucher; GroupBy keeps that order, so vouchers appear by their earliest
                    // line.
                    foreach (IGrouping<int, BES4A00> denpyo in key2.OrderBy(l => (int)l.Shirebi).ThenBy(l => l.DenpyoNo).GroupBy(l => l.HeaderId))
                    {
                        bool first = true;
                        foreach (BES4A00 line in denpyo)
                        {
                            // With voucher totals only a voucher's first line is marked first;
                            // without them every line is.
                            line.IsFirstMeisai = first || !condition.CanUseDenkei;
                            first = false;
                            rows.Add(line);
                        }
                        if (condition.CanUseDenkei)
                        {
                            BES4A00 head = denpyo.First();
                            // Voucher total rows copy the voucher's ID, number, date and account
                            // from its first line so they print with that voucher.
                            foreach (BES4A00 row in Totals(denpyo, head, byRate, BES4A00.DataKubunType.伝票１行目税率, BES4A00.DataKubunType.伝票２行目税率,
                                BES4A00.DataKubunType.伝票１行目, BES4A00.DataKubunType.伝票２行目))
                            {
                                row.HeaderId = head.HeaderId;
                                row.DenpyoNo = head.DenpyoNo;
                                row.Shirebi = head.Shirebi;
                                row.ShireKamoku = head.ShireKamoku;
                                rows.Add(row);
                            }
                        }
                    }
                    rows.AddRange(Totals(key2, k2, byRate, BES4A00.DataKubunType.ブレイク１計, BES4A00.DataKubunType.ブレイク１税率小,
                        BES4A00.DataKubunType.計１, BES4A00.DataKubunType.ブレイク１小));
                }
                // Key1 totals exist only when a Key1 is chosen. Their Key2 code and name 1 are
                // cleared so they do not read as a Key2 total.
                if (condition.Key1 != KomokuID.None)
                {
                    foreach (BES4A00 row in Totals(key1, k1, byRate, BES4A00.DataKubunType.ブレイク２計, BES4A00.DataKubunType.ブレイク２税率小,
                        BES4A00.DataKubunType.計２, BES4A00.DataKubunType.ブレイク２小))
                    {
                        row.Key2Code = null;
                        row.Key2Mei1 = null;
                        rows.Add(row);
                    }
                }
            }
            // The period total uses no key line, so its key fields stay null; it is skipped when
            // no line remains.
            if (lines.Count > 0)
            {
                rows.AddRange(Totals(lines, null, byRate, BES4A00.DataKubunType.ブレイク３計, BES4A00.DataKubunType.ブレイク３税率小,
                    BES4A00.DataKubunType.計３, BES4A00.DataKubunType.ブレイク３小));
            }
            result.Target = rows;
            return result;
        }

        /// <summary>
        /// 計の行を作ります：税率別内訳（byRate のとき、税率ごとに金額の行と消費税の行）、続けて計（金額）と消費税の行です。
        /// 最初の行（内訳があれば最初の内訳、なければ計）が見出し（【…計】）を持つ行です。
        /// </summary>
        private static List<BES4A00> Totals(IEnumerable<BES4A00> lines, BES4A00 keys, bool byRate,
            BES4A00.DataKubunType rateKubun, BES4A00.DataKubunType rateTaxKubun, BES4A00.DataKubunType kubun, BES4A00.DataKubunType taxKubun)
        {
            // Example: lines at rates 10 and 8 with byRate give 10 amount, 10 tax, 8 amount, 8
            // tax, total amount, total tax. Without byRate only the last two rows are built. The
            // first row is flagged as the top total.
            List<BES4A00> totals = new List<BES4A00>();
            if (byRate)
            {
                foreach (IGrouping<decimal, BES4A00> rate in lines.GroupBy(l => l.ZeiRitsu).OrderByDescending(g => g.Key))
                {
                    BES4A00 amount = Sum(rate, rateKubun, keys);
                    amount.ZeiRitsu = rate.Key;
                    totals.Add(amount);
                    BES4A00 tax = Sum(rate, rateTaxKubun, keys);
                    tax.ZeiRitsu = rate.Key;
                    totals.Add(tax);
                }
            }
            totals.Add(Sum(lines, kubun, keys));
            totals.Add(Sum(lines, taxKubun, keys));
            totals[0].IsTopTotal = true;
            return totals;
        }

        /// <summary>仕入の明細のコードと値（集計項目・出力範囲の項目を求めるもの）</summary>
        private static PelrinixKomokuRow RowOf(BES4A00 l)
        {
            // Hizuke carries the purchase date; LotLimit and the date go in their int forms.
            return new PelrinixKomokuRow()
            {
                ShiresakiCode = l.ShiresakiCode, ShiresakiMei1 = l.ShiresakiMei1, ShiresakiMei2 = l.ShiresakiMei2, SyohinCode = l.SyohinCode, SyohinMei = l.SyohinMei,
                SyohinMei2 = l.SyohinMei2, KikakuKataban = l.KikakuKataban, Color = l.Color, Size = l.Size, BumonCode = l.BumonCode, TantosyaCode = l.TantosyaCode,
                SokoCode = l.SokoCode, LotNo = l.LotNo, LotLimit = (int)l.LotLimit, Hizuke = (int)l.Shirebi, DenpyoNo = l.DenpyoNo, DenpyoNo2 = l.DenpyoNo2,
                ProjectCode = l.ProCode, Biko = l.Biko, Tekiyo = l.Tekiyo, ZeiRitsu = l.ZeiRitsu, SyohinKomoku1 = l.SyohinKomoku1, SyohinKomoku2 = l.SyohinKomoku2,
                SyohinKomoku3 = l.SyohinKomoku3,
            };
        }

        /// <summary>
        /// 数量・金額・消費税・合計を合計した行を作ります（キーの値は keys から取ります）。消費税の行（伝票２行目・ブレイク小とその税率別）は金額に消費税を入れます。
        /// 金額の行は外税を出す行（ZeiCalcOutput が外税）です。
        /// </summary>
        private static BES4A00 Sum(IEnumerable<BES4A00> lines, BES4A00.DataKubunType kubun, BES4A00 keys)
        {
            // Example: lines of 1000/100 and 500/50 give an amount row with Kingaku 1500 and a tax
            // row with Kingaku 150. Both rows have SotoZeigaku 150 and Gokei 1650.
            decimal kingaku = lines.Sum(l => l.Kingaku);
            decimal zei = lines.Sum(l => l.SotoZeigaku);
            // Tax rows are the voucher second line, the three break subtotals, and their per-rate
            // forms; for them quantity is 0 and no outer-tax output is set.
            bool taxRow = kubun == BES4A00.DataKubunType.伝票２行目 || kubun == BES4A00.DataKubunType.伝票２行目税率
                || kubun == BES4A00.DataKubunType.ブレイク１小 || kubun == BES4A00.DataKubunType.ブレイク２小 || kubun == BES4A00.DataKubunType.ブレイク３小
                || kubun == BES4A00.DataKubunType.ブレイク１税率小 || kubun == BES4A00.DataKubunType.ブレイク２税率小 || kubun == BES4A00.DataKubunType.ブレイク３税率小;
            return new BES4A00()
            {
                DataKubun = kubun,
                Key1Code = keys != null ? keys.Key1Code : null,
                Key1Mei1 = keys != null ? keys.Key1Mei1 : null,
                Key2Code = keys != null ? keys.Key2Code : null,
                Key2Mei1 = keys != null ? keys.Key2Mei1 : null,
                Key2Mei2 = keys != null ? keys.Key2Mei2 : null,
                Denku = Denku.Null,
                Suryo = taxRow ? 0 : lines.Sum(l => l.Suryo),
                SuryoKeta = lines.Select(l => l.SuryoKeta).DefaultIfEmpty(0).Max(),
                Kingaku = taxRow ? zei : kingaku,
                SotoZeigaku = zei,
                SotoZeiGokei = zei,
                Gokei = kingaku + zei,
                ZeiCalcOutput = taxRow ? ZeiCalcOutputType.None : ZeiCalcOutputType.Sotozei,
            };
        }
    }
}
