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
        /// 税込は残の割合の消費税を足した額です。「発注残のみ」なら残のない明細を除きます。ほかの集計項目での集計はしません（誤りです）。
        /// </summary>
        [TransactionSupport(TransactionMode.Supported)]
        public virtual BusinessEntityResult<List<BES3300>> CalculateOutput(BES3300Condition condition)
        {
            BusinessEntityResult<List<BES3300>> result = new BusinessEntityResult<List<BES3300>>();
            KomokuID[] keys = { condition.Key1, condition.Key2, condition.Key3 };
            if (keys.Any(key => key != KomokuID.None && key != KomokuID.K1Torihikisaki && key != KomokuID.K1Syohin) || condition.Key3 == KomokuID.None)
            {
                result.Status = BusinessStatus.Error;
                result.SetErrorInfo("BCS33001", "発注残一覧表は仕入先・商品でだけ集計できます。");
                return result;
            }
            if (new[] { condition.Hani1, condition.Hani2, condition.Hani3, condition.Hani4, condition.Hani5 }.Any(hani => hani != KomokuID.None))
            {
                result.Status = BusinessStatus.Error;
                result.SetErrorInfo("BCS33002", "発注残一覧表は範囲を指定できません。");
                return result;
            }

            List<BES3300> lines = new List<BES3300>();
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
                    decimal zansu = hachusu - nyukasu;
                    decimal zandaka = Math.Round(zansu * reader.GetDecimal(16), 0, MidpointRounding.AwayFromZero);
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
                    if (condition.OutputOrderType == AcceptOrderType.ZanOnly && zansu == 0m)
                    {
                        continue;
                    }
                    string[] torihikisaki = { shiresakiCode, TableGateway.FromDBString(reader, 19), TableGateway.FromDBString(reader, 20) };
                    string[] syohin = { TableGateway.FromDBString(reader, 6), TableGateway.FromDBString(reader, 7), null };
                    string[] key1 = Key(condition.Key1, torihikisaki, syohin);
                    string[] key2 = Key(condition.Key2, torihikisaki, syohin);
                    string[] key3 = Key(condition.Key3, torihikisaki, syohin);
                    line.Key1Code = key1[0]; line.Key1Mei1 = key1[1]; line.Key1Mei2 = key1[2];
                    line.Key2Code = key2[0]; line.Key2Mei1 = key2[1]; line.Key2Mei2 = key2[2];
                    line.Key3Code = key3[0]; line.Key3Mei1 = key3[1]; line.Key3Mei2 = key3[2];
                    lines.Add(line);
                }
            }

            bool bySyohin = condition.Key3 == KomokuID.K1Syohin;
            List<BES3300> rows = new List<BES3300>();
            foreach (IGrouping<string, BES3300> key1 in lines.GroupBy(line => line.Key1Code ?? string.Empty).OrderBy(group => group.Key, StringComparer.Ordinal))
            {
                foreach (IGrouping<string, BES3300> key2 in key1.GroupBy(line => line.Key2Code ?? string.Empty).OrderBy(group => group.Key, StringComparer.Ordinal))
                {
                    BES3300 first = key2.First();
                    if (condition.Key2 != KomokuID.None)
                    {
                        rows.Add(new BES3300() { DataKubun = BES3300.DataKubunType.Key2, Key1Code = first.Key1Code, Key1Mei1 = first.Key1Mei1, Key2Code = first.Key2Code, Key2Mei1 = first.Key2Mei1, Key2Mei2 = first.Key2Mei2 });
                    }
                    foreach (IGrouping<string, BES3300> key3 in key2.GroupBy(line => line.Key3Code ?? string.Empty).OrderBy(group => group.Key, StringComparer.Ordinal))
                    {
                        BES3300 item = Sum(key3, BES3300.DataKubunType.Key3, key3.First());
                        item.Key3Code = key3.First().Key3Code;
                        item.Key3Mei1 = key3.First().Key3Mei1;
                        item.Key3Mei2 = key3.First().Key3Mei2;
                        item.SyohinMei2 = key3.First().SyohinMei2;
                        item.KikakuKataban = key3.First().KikakuKataban;
                        item.Color = key3.First().Color;
                        item.Size = key3.First().Size;
                        item.MasterKubun = key3.First().MasterKubun;
                        item.SuryoKeta = bySyohin ? item.MaxSuryoKeta : -1;
                        rows.Add(item);
                    }
                    if (condition.Key2 != KomokuID.None)
                    {
                        rows.Add(Sum(key2, BES3300.DataKubunType.Key2Total, first));
                    }
                }
                if (condition.Key1 != KomokuID.None)
                {
                    BES3300 total = Sum(key1, BES3300.DataKubunType.Key1Total, key1.First());
                    total.Key2Code = null;
                    total.Key2Mei1 = null;
                    rows.Add(total);
                }
            }
            if (lines.Count > 0)
            {
                rows.Add(Sum(lines, BES3300.DataKubunType.Total, null));
            }
            result.Target = rows;
            return result;
        }

        /// <summary>集計項目の値（コード、名前１、名前２）です。なしなら空です。</summary>
        private static string[] Key(KomokuID key, string[] torihikisaki, string[] syohin)
        {
            return key == KomokuID.K1Torihikisaki ? torihikisaki : key == KomokuID.K1Syohin ? syohin : new string[3];
        }

        /// <summary>数量と金額を合計した行を作ります（キーの値は keys から取ります）。</summary>
        private static BES3300 Sum(IEnumerable<BES3300> rows, BES3300.DataKubunType kubun, BES3300 keys)
        {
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
