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
        /// 分類項目での集計はしません（指定があれば誤りです）。税率別の内訳の行は作りません（売上に税率がありません）。
        /// </summary>
        [TransactionSupport(TransactionMode.Supported)]
        public virtual BusinessEntityResult<List<BEH5200>> CalculateOutput(BEH5200Condition condition)
        {
            BusinessEntityResult<List<BEH5200>> result = new BusinessEntityResult<List<BEH5200>>();
            if (condition.Key1 != KomokuID.None || condition.Key2 != KomokuID.None)
            {
                result.Status = BusinessStatus.Error;
                result.SetErrorInfo("BCH52001", "請求一覧表は分類項目で集計できません。「なし」にしてください。");
                return result;
            }

            bool tms = condition.OutputTarget == OutputTargetTMSJ.TMS;
            IntDate from = tms ? condition.SeikyuKikanFrom : condition.SeikyubiFrom;
            IntDate to = tms ? condition.SeikyuKikanTo : condition.SeikyubiTo;
            List<BEH5200> rows = new List<BEH5200>();
            using (IDataReader reader = new PelrinixSeikyuGateway().SelectSeikyuIchiran(from == IntDate.Empty ? 0 : (int)from, to == IntDate.Empty ? 0 : (int)to))
            {
                while (reader.Read())
                {
                    int seikyubi = TableGateway.FromDBInt(reader, 1);
                    int zenkai = TableGateway.FromDBInt(reader, 5);
                    decimal kurikoshi = reader.GetDecimal(2);
                    decimal zeikomi = reader.GetDecimal(3);
                    decimal nyukin = reader.GetDecimal(6);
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
                        ZeikomiUriagedaka = zeikomi,
                        SeikyuZandaka = kurikoshi + zeikomi,
                        DenpyoMaisu = Convert.ToInt32(reader.GetValue(9)),
                        KaisyuYoteibi = new IntDate(TableGateway.FromDBInt(reader, 4)),
                        KaisyuSyubetsu = reader.IsDBNull(12) ? PaymentType.None : (PaymentType)Convert.ToInt16(reader.GetValue(12)),
                        KaisyuHoho = reader.IsDBNull(13) ? PaymentMethod.Syukin : (PaymentMethod)Convert.ToInt16(reader.GetValue(13)),
                    };
                    row.Key1Code = row.TokuisakiCode;
                    row.Key1Mei1 = row.TokuisakiMei1;
                    if (Include(condition, tms, row))
                    {
                        rows.Add(row);
                    }
                }
            }
            if (rows.Count > 0)
            {
                rows.Add(new BEH5200()
                {
                    DataKubun = BEH5200.DataKubunType.KikanGokeiRow,
                    SeikyuKikanKaishi = from,
                    SeikyuKikanSyuryo = to,
                    ZenkaiSeikyugaku = rows.Sum(r => r.ZenkaiSeikyugaku),
                    Nyukingaku = rows.Sum(r => r.Nyukingaku),
                    Nyukingaku2 = rows.Sum(r => r.Nyukingaku2),
                    KurikoshiKingaku = rows.Sum(r => r.KurikoshiKingaku),
                    Uriagedaka = rows.Sum(r => r.Uriagedaka),
                    SyohizeiTo = rows.Sum(r => r.SyohizeiTo),
                    ZeikomiUriagedaka = rows.Sum(r => r.ZeikomiUriagedaka),
                    SeikyuZandaka = rows.Sum(r => r.SeikyuZandaka),
                    DenpyoMaisu = rows.Sum(r => r.DenpyoMaisu),
                });
            }
            result.Target = rows;
            return result;
        }

        /// <summary>締日・税込売上高の範囲・残高と売上の有無の指定で、請求を出すかを返します。</summary>
        private static bool Include(BEH5200Condition condition, bool tms, BEH5200 row)
        {
            if (tms && condition.SeikyuShimebi != 0 && row.SeikyuShimebi != Math.Min(condition.SeikyuShimebi, 31))
            {
                return false;
            }
            if ((condition.ZeikomiUriagedakaFrom != 0m || condition.ZeikomiUriagedakaTo != 0m)
                && (row.ZeikomiUriagedaka < condition.ZeikomiUriagedakaFrom || (condition.ZeikomiUriagedakaTo != 0m && row.ZeikomiUriagedaka > condition.ZeikomiUriagedakaTo)))
            {
                return false;
            }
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
