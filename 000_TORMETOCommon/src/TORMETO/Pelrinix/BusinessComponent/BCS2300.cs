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
        /// <summary>集計項目・指定範囲に使える項目と、その値を持つ明細の列</summary>
        private static readonly Dictionary<KomokuID, string> s_RangeColumns = new Dictionary<KomokuID, string>()
        {
            { KomokuID.Syukasaki, "SyukasakiCode" },
            { KomokuID.Syohin, "SyohinCode" },
            { KomokuID.Bumon, "BumonCode" },
            { KomokuID.Tantosya, "TantosyaCode" },
            { KomokuID.Soko, "SokoCode" },
            { KomokuID.Project, "ProjectCode" },
            { KomokuID.Lot, "LotNo" },
        };

        /// <summary>
        /// 範囲内の出荷明細を集計項目１・集計項目２ごとに、キー２の見出し・明細・（出荷先別なら伝票ごとの伝票計２行）・キー２の計の順に並べ、
        /// 集計項目１があればその計を、最後に期間合計を付けます。伝票計と計の合計は金額＋消費税です。
        /// 明細にない項目（分類など）での集計・範囲指定はしません（指定があれば誤りです）。
        /// </summary>
        [TransactionSupport(TransactionMode.Supported)]
        public virtual BusinessEntityResult<List<BES2300>> CalculateOutput(BES2300Condition condition)
        {
            BusinessEntityResult<List<BES2300>> result = new BusinessEntityResult<List<BES2300>>();
            List<KeyValuePair<string, string[]>> ranges;
            if (!PelrinixHaniFilter.TryGetColumnRanges(condition, s_RangeColumns, out ranges))
            {
                return Error(result, "BCS23001", "出荷明細表はこの項目で範囲を指定できません。");
            }
            if (condition.Key1 != KomokuID.None && condition.Key1 != KomokuID.LotLimit && !s_RangeColumns.ContainsKey(condition.Key1))
            {
                return Error(result, "BCS23002", "出荷明細表はこの分類項目で集計できません。");
            }
            if (condition.Key2 != KomokuID.Syukasaki && condition.Key2 != KomokuID.Syohin && condition.Key2 != KomokuID.Lot && condition.Key2 != KomokuID.LotLimit)
            {
                return Error(result, "BCS23003", "出荷明細表の分類項目（別明細）は出荷先・商品・ロットのどれかです。");
            }

            List<BES2300> data = new List<BES2300>();
            using (IDataReader reader = new PelrinixSyukaGateway().SelectForList(
                (int)condition.CalcDateFrom, (int)condition.CalcDateTo, condition.CalcNoFrom, condition.CalcNoTo, ranges))
            {
                while (reader.Read())
                {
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
                    row.Gokei = row.Kingaku + reader.GetDecimal(25);
                    row.IrisuKeta = row.SuryoKeta;
                    row.HakosuKeta = row.SuryoKeta;
                    SetKey(row, condition.Key1, out string key1Code, out string key1Mei1, out string key1Mei2);
                    row.Key1Code = key1Code;
                    row.Key1Mei1 = key1Mei1;
                    SetKey(row, condition.Key2, out string key2Code, out string key2Mei1, out string key2Mei2);
                    row.Key2Code = key2Code;
                    row.Key2Mei1 = key2Mei1;
                    row.Key2Mei2 = key2Mei2;
                    data.Add(row);
                }
            }

            bool denkei = condition.CanUseDenkei;
            List<BES2300> rows = new List<BES2300>();
            foreach (IGrouping<string, BES2300> key1 in data.GroupBy(row => row.Key1Code ?? string.Empty).OrderBy(group => group.Key, StringComparer.Ordinal))
            {
                foreach (IGrouping<string, BES2300> key2 in key1.GroupBy(row => row.Key2Code ?? string.Empty).OrderBy(group => group.Key, StringComparer.Ordinal))
                {
                    BES2300 first = key2.First();
                    rows.Add(new BES2300()
                    {
                        DataKubun = BES2300.DataKubunType.DenpyoIscContinue,
                        Key1Code = first.Key1Code, Key1Mei1 = first.Key1Mei1,
                        Key2Code = first.Key2Code, Key2Mei1 = first.Key2Mei1, Key2Mei2 = first.Key2Mei2,
                    });
                    foreach (IGrouping<int, BES2300> denpyo in key2.GroupBy(row => row.HeaderId))
                    {
                        bool isFirst = true;
                        foreach (BES2300 row in denpyo)
                        {
                            row.IsFirstMeisai = isFirst || !denkei;
                            isFirst = false;
                            rows.Add(row);
                        }
                        if (denkei)
                        {
                            rows.Add(Sum(denpyo, BES2300.DataKubunType.Denpyo1, first, denpyo.First()));
                            rows.Add(Sum(denpyo, BES2300.DataKubunType.Denpyo2, first, denpyo.First()));
                        }
                    }
                    rows.Add(Sum(key2, BES2300.DataKubunType.Key2Summary, first, null));
                }
                if (condition.Key1 != KomokuID.None)
                {
                    rows.Add(Sum(key1, BES2300.DataKubunType.Key1Summary, key1.First(), null));
                }
            }
            if (data.Count > 0)
            {
                rows.Add(Sum(data, BES2300.DataKubunType.KikanTotal, null, null));
            }
            result.Target = rows;
            return result;
        }

        /// <summary>集計項目の値（コード、名前１、名前２）を明細から取ります。ロットは商品ごとに分けます。</summary>
        private static void SetKey(BES2300 row, KomokuID key, out string code, out string mei1, out string mei2)
        {
            mei2 = null;
            switch (key)
            {
                case KomokuID.Syukasaki:
                    code = row.SyukasakiCode; mei1 = row.SyukasakiMei1; mei2 = row.SyukasakiMei2;
                    break;
                case KomokuID.Syohin:
                    code = row.SyohinCode; mei1 = row.SyohinMei;
                    break;
                case KomokuID.Lot:
                    code = row.LotNo; mei1 = row.SyohinMei;
                    break;
                case KomokuID.LotLimit:
                    code = row.LotLimit.IsEmpty() ? string.Empty : ((int)row.LotLimit).ToString(); mei1 = row.SyohinMei;
                    break;
                case KomokuID.Bumon:
                    code = row.BumonCode; mei1 = null;
                    break;
                case KomokuID.Tantosya:
                    code = row.TantosyaCode; mei1 = null;
                    break;
                case KomokuID.Soko:
                    code = row.SokoCode; mei1 = null;
                    break;
                case KomokuID.Project:
                    code = row.ProCode; mei1 = row.ProMei;
                    break;
                default:
                    code = null; mei1 = null;
                    break;
            }
            if (key == KomokuID.Lot || key == KomokuID.LotLimit)
            {
                code = row.SyohinCode + " " + code;
            }
        }

        /// <summary>数量・金額・合計を合計した行を作ります（キーの値は keys から、プロジェクトは denpyo から取ります）。</summary>
        private static BES2300 Sum(IEnumerable<BES2300> rows, BES2300.DataKubunType kubun, BES2300 keys, BES2300 denpyo)
        {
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

        private static BusinessEntityResult<List<BES2300>> Error(BusinessEntityResult<List<BES2300>> result, string code, string message)
        {
            result.Status = BusinessStatus.Error;
            result.SetErrorInfo(code, message);
            return result;
        }
    }
}
