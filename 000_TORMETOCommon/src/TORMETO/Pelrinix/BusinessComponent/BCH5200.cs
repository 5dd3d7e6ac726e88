/*
 * Builds the billing list. An item resolver first refuses sort keys the bills cannot fill, and the
 * bills are then read for a date range taken from either the billing-period or the billing-day
 * fields. Each bill row's derived fields are computed, Include filters the rows, and the resolver
 * applies the customer ranges and the department group. The rows are then arranged under optional
 * key 1 and key 2 headings and totals, with a period total at the end. BCH5100 calls this with a
 * billing-day upper bound to find one customer's bill.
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
    /// 請求一覧表を作るビジネスコンポーネントです。
    /// </summary>
    [SessionContext(SessionMode.FullAuto)]
    public class BCH5200 : ContextBoundObject
    {
        /// <summary>
        /// 条件の請求（締日と請求期間、または請求日の範囲）を得意先・請求日の順に１行ずつ並べ、最後に請求期間計を付けます。
        /// 前回請求額は繰越金額＋入金額、今回請求額は繰越金額＋税込売上高です。入金額・税抜売上高・消費税・伝票枚数は前回の請求日の後で
        /// 請求日までのものです。請求残高の無い請求、期間売上が無くて請求残高が有る請求は、指定があるときだけ出します。
        /// キー１・キー２（得意先か、部門：得意先の主部門）があれば、その順に並べ、キー２の見出しと計、キー１の計を付けます。出力範囲は得意先で、
        /// 部門グループは得意先の主部門で絞ります。請求が持たない項目（グループ・単位・受注担当者・地区）は断ります。
        /// 税率別の内訳の行は作りません（売上に税率がありません）。
        /// </summary>
        [TransactionSupport(TransactionMode.Supported)]
        public virtual BusinessEntityResult<List<BEH5200>> CalculateOutput(BEH5200Condition condition)
        {
            BusinessEntityResult<List<BEH5200>> result = new BusinessEntityResult<List<BEH5200>>();
            // Refuses fills the result's error and returns true for an unsupported key, which ends
            // the call before any read.
            PelrinixKomokuResolver komoku = new PelrinixKomokuResolver(PelrinixKomokuColumns.Tokuisaki | PelrinixKomokuColumns.Bumon);
            if (komoku.Refuses(result, condition, "請求一覧表", "BCH5200", condition.Key1, condition.Key2))
            {
                return result;
            }

            // The TMS target reads the billing-period fields, while any other target reads the
            // billing-day fields.
            bool tms = condition.OutputTarget == OutputTargetTMSJ.TMS;
            IntDate from = tms ? condition.SeikyuKikanFrom : condition.SeikyubiFrom;
            IntDate to = tms ? condition.SeikyuKikanTo : condition.SeikyubiTo;
            List<BEH5200> rows = new List<BEH5200>();
            // Empty bounds are passed to the gateway as 0.
            using (IDataReader reader = new PelrinixSeikyuGateway().SelectSeikyuIchiran(from == IntDate.Empty ? 0 : (int)from, to == IntDate.Empty ? 0 : (int)to))
            {
                while (reader.Read())
                {
                    int seikyubi = TableGateway.FromDBInt(reader, 1);
                    int zenkai = TableGateway.FromDBInt(reader, 5);
                    decimal kurikoshi = reader.GetDecimal(2);
                    decimal zeikomi = reader.GetDecimal(3);
                    decimal nyukin = reader.GetDecimal(6);
                    // The closing day is 31 for a month-end billing day, otherwise the day itself;
                    // for example, the 30th of a 30-day month gives 31, and the 30th of a 31-day
                    // month gives 30. The period starts the day after the previous billing day, or
                    // is empty when there is none. With carry-over 5000, payments 3000 and taxed
                    // sales 2200, the previous bill is 8000 and the balance 7200. Null payment
                    // type or method columns become None or Syukin.
                    DateTime date = (DateTime)new IntDate(seikyubi);
                    BEH5200 row = new BEH5200()
                    {
                        DataKubun = BEH5200.DataKubunType.MeisaiRow,
                        TokuisakiCode = TableGateway.FromDBString(reader, 0),
                        TokuisakiMei1 = TableGateway.FromDBString(reader, 10),
                        TokuisakiMei2 = TableGateway.FromDBString(reader, 11),
                        SeikyuShimebi = date.Day == DateTime.DaysInMonth(date.Year, date.Month) ? 31 : date.Day,
                        SeikyuKikanKaishi = zenkai == 0 ? IntDate.Empty : (IntDate)((DateTime)new IntDate(zenkai)).AddDays(1),
                        SeikyuKikanSyuryo = new IntDate(seikyubi),
                        KurikoshiKingaku = kurikoshi,
                        Nyukingaku = nyukin,
                        Nyukingaku2 = nyukin,
                        ZenkaiSeikyugaku = kurikoshi + nyukin,
                        Uriagedaka = reader.GetDecimal(7),
                        SyohizeiTo = reader.GetDecimal(8),
                        UchiSyohizeiTo = reader.GetDecimal(8),
                        ZeikomiUriagedaka = zeikomi,
                        SeikyuZandaka = kurikoshi + zeikomi,
                        DenpyoMaisu = Convert.ToInt32(reader.GetValue(9)),
                        KaisyuYoteibi = new IntDate(TableGateway.FromDBInt(reader, 4)),
                        KaisyuSyubetsu = reader.IsDBNull(12) ? PaymentType.None : (PaymentType)Convert.ToInt16(reader.GetValue(12)),
                        KaisyuHoho = reader.IsDBNull(13) ? PaymentMethod.Syukin : (PaymentMethod)Convert.ToInt16(reader.GetValue(13)),
                    };
                    // Key 1 defaults to the customer and is replaced below when a key 1 item is
                    // chosen.
                    row.Key1Code = row.TokuisakiCode;
                    row.Key1Mei1 = row.TokuisakiMei1;
                    if (Include(condition, tms, row))
                    {
                        rows.Add(row);
                    }
                }
            }
            // Range and group filters look at the partner row for each bill's customer, and the
            // department group is applied by the customer's responsible department.
            Func<BEH5200, PelrinixKomokuRow> rowOf = r => komoku.PartnerRow(r.TokuisakiCode);
            rows = komoku.ApplyBumonGroup(komoku.ApplyRanges(condition, rows, rowOf), rowOf, condition.BumonGroupId, BumonGroupCalcType.TantoBumon);
            foreach (BEH5200 row in rows)
            {
                if (condition.Key1 != KomokuID.None)
                {
                    // Resolve returns the code at index 0 and the name at index 1.
                    string[] key1 = komoku.Resolve(condition.Key1, rowOf(row));
                    row.Key1Code = key1[0];
                    row.Key1Mei1 = key1[1];
                }
                if (condition.Key2 != KomokuID.None)
                {
                    string[] key2 = komoku.Resolve(condition.Key2, rowOf(row));
                    row.Key2Code = key2[0];
                    row.Key2Mei1 = key2[1];
                }
            }
            List<BEH5200> ordered = new List<BEH5200>();
            // With no key 1, every row falls into one group keyed by an empty string. Codes are
            // ordered ordinally, and null codes group as empty.
            foreach (var key1 in rows.GroupBy(r => condition.Key1 == KomokuID.None ? string.Empty : r.Key1Code ?? string.Empty).OrderBy(g => g.Key, StringComparer.Ordinal))
            {
                foreach (var key2 in key1.GroupBy(r => r.Key2Code ?? string.Empty).OrderBy(g => g.Key, StringComparer.Ordinal))
                {
                    if (condition.Key2 != KomokuID.None)
                    {
                        // The heading row sums an empty array, so all its amounts are 0; it only
                        // carries the keys of the group's first row.
                        ordered.Add(Total(BEH5200.DataKubunType.Key2Row, new BEH5200[0], key2.First()));
                    }
                    ordered.AddRange(key2);
                    if (condition.Key2 != KomokuID.None)
                    {
                        ordered.Add(Total(BEH5200.DataKubunType.Key2GokeiRow, key2, key2.First()));
                    }
                }
                if (condition.Key1 != KomokuID.None)
                {
                    // The key 1 total copies key 1 from its first row but leaves key 2 empty.
                    ordered.Add(Total(BEH5200.DataKubunType.Key1GokeiRow, key1, key1.First()));
                }
            }
            // The period total is added only when at least one bill remains, and its period is the
            // requested range, which may be empty.
            if (rows.Count > 0)
            {
                BEH5200 kikan = Total(BEH5200.DataKubunType.KikanGokeiRow, rows, null);
                kikan.SeikyuKikanKaishi = from;
                kikan.SeikyuKikanSyuryo = to;
                ordered.Add(kikan);
            }
            result.Target = ordered;
            return result;
        }

        /// <summary>請求の金額を合計した行を作ります（キーは見本の行から写します。キー１の計はキー２を写しません）。</summary>
        private static BEH5200 Total(BEH5200.DataKubunType kubun, IEnumerable<BEH5200> rows, BEH5200 sample)
        {
            // Each amount is summed over the given rows, including the slip count.
            List<BEH5200> list = rows.ToList();
            bool key2 = sample != null && kubun != BEH5200.DataKubunType.Key1GokeiRow;
            return new BEH5200()
            {
                DataKubun = kubun,
                Key1Code = sample != null ? sample.Key1Code : null,
                Key1Mei1 = sample != null ? sample.Key1Mei1 : null,
                Key2Code = key2 ? sample.Key2Code : null,
                Key2Mei1 = key2 ? sample.Key2Mei1 : null,
                ZenkaiSeikyugaku = list.Sum(r => r.ZenkaiSeikyugaku),
                Nyukingaku = list.Sum(r => r.Nyukingaku),
                Nyukingaku2 = list.Sum(r => r.Nyukingaku2),
                KurikoshiKingaku = list.Sum(r => r.KurikoshiKingaku),
                Uriagedaka = list.Sum(r => r.Uriagedaka),
                SyohizeiTo = list.Sum(r => r.SyohizeiTo),
                UchiSyohizeiTo = list.Sum(r => r.UchiSyohizeiTo),
                ZeikomiUriagedaka = list.Sum(r => r.ZeikomiUriagedaka),
                SeikyuZandaka = list.Sum(r => r.SeikyuZandaka),
                DenpyoMaisu = list.Sum(r => r.DenpyoMaisu),
            };
        }

        /// <summary>締日・税込売上高の範囲・残高と売上の有無の指定で、請求を出すかを返します。</summary>
        private static bool Include(BEH5200Condition condition, bool tms, BEH5200 row)
        {
            // The closing-day filter applies only to the TMS target with a non-zero day; a
            // requested day above 31 is treated as 31, matching month-end rows.
            if (tms && condition.SeikyuShimebi != 0 && row.SeikyuShimebi != Math.Min(condition.SeikyuShimebi, 31))
            {
                return false;
            }
            // The range applies when either bound is non-zero, and an upper bound of 0 means no
            // upper limit; for example, From 1000 and To 0 drops only bills below 1000.
            if ((condition.ZeikomiUriagedakaFrom != 0m || condition.ZeikomiUriagedakaTo != 0m)
                && (row.ZeikomiUriagedaka < condition.ZeikomiUriagedakaFrom || (condition.ZeikomiUriagedakaTo != 0m && row.ZeikomiUriagedaka > condition.ZeikomiUriagedakaTo)))
            {
                return false;
            }
            // A zero balance is decided by its flag alone, before the no-sales check; a bill with
            // a balance but no taxed sales is decided by the other flag.
            if (row.SeikyuZandaka == 0m)
            {
                return condition.IsZandakaNashiTokuisaki;
            }
            if (row.ZeikomiUriagedaka == 0m)
            {
                return condition.IsZandakaAriTokuisaki;
            }
            return true;
        }
    }
}
