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
    /// スポット／得意先別チェックリストを計算するビジネスコンポーネントです。仕入の明細は同時入力伝票（PelrinixDoji・PelrinixDojiMeisai）の
    /// 仕入の行（売上だけの行を除いたもの）で、仕入先を支払先として扱います。
    /// </summary>
    [SessionContext(SessionMode.FullAuto)]
    public class BCS6C00 : ContextBoundObject
    {
        private const int M = PelrinixDojiGateway.HeaderColumnCount;
        private const int N = PelrinixDojiGateway.HeaderColumnCount + PelrinixDojiGateway.MeisaiColumnCount;

        /// <summary>
        /// 仕入日が期間内の仕入伝票を、支払先（見出し）ごと・伝票（仕入日・伝票No順）ごとに明細で並べ、
        /// 伝票の消費税（消費税を仕入伝票毎に表示するとき）・伝票計・支払先計を付け、最後に期間合計を付けて返します。
        /// 見出し科目（キー１）を指定したときは支払先を見出しにし、支払先ごとに見出し計を付けます。
        /// </summary>
        [TransactionSupport(TransactionMode.Supported)]
        public virtual BusinessEntityResult<List<BES6C00>> CalculateOutput(BES6C00Condition condition)
        {
            BusinessEntityResult<List<BES6C00>> result = new BusinessEntityResult<List<BES6C00>>();
            List<BES6C00> lines = new List<BES6C00>();
            using (IDataReader reader = new PelrinixDojiGateway().SelectForList(
                0, 0, (int)condition.CalcDateFrom, condition.CalcDateTo.IsEmpty() ? 0 : (int)condition.CalcDateTo, 0, 0, 0, 0, 0, 0, true, true))
            {
                while (reader.Read())
                {
                    if ((DojiDetailSyoriType)TableGateway.FromDBShort(reader, M + 0) == DojiDetailSyoriType.Uriage)
                    {
                        continue;
                    }
                    lines.Add(new BES6C00()
                    {
                        DataKubun = BES6C00.DataKubunType.Data,
                        HeaderId = TableGateway.FromDBInt(reader, 0),
                        DenpyoNo = TableGateway.FromDBInt(reader, 1),
                        Shirebi = new IntDate(TableGateway.FromDBInt(reader, 4)),
                        ShiharaisakiCode = TableGateway.FromDBString(reader, 11),
                        ShiharaisakiMei1 = TableGateway.FromDBString(reader, N + 4),
                        ShiharaisakiMei2 = TableGateway.FromDBString(reader, N + 5),
                        TantosyaCode = TableGateway.FromDBString(reader, 19),
                        BumonCode = TableGateway.FromDBString(reader, 20),
                        Tekiyo = TableGateway.FromDBString(reader, 21),
                        MasterKubun = (MasterType)TableGateway.FromDBShort(reader, M + 2),
                        SyohinCode = TableGateway.FromDBString(reader, M + 4),
                        SyohinMei = TableGateway.FromDBString(reader, M + 5),
                        SyohinMei2 = TableGateway.FromDBString(reader, M + 6),
                        KikakuKataban = TableGateway.FromDBString(reader, M + 7),
                        Color = TableGateway.FromDBString(reader, M + 8),
                        Size = TableGateway.FromDBString(reader, M + 9),
                        SuryoKeta = TableGateway.FromDBShort(reader, M + 11),
                        TankaKeta = TableGateway.FromDBShort(reader, M + 12),
                        Irisu = ToDecimal(reader, M + 30),
                        Hakosu = ToDecimal(reader, M + 31),
                        Suryo = ToDecimal(reader, M + 32),
                        Tani = TableGateway.FromDBString(reader, M + 33),
                        Tanka = ToDecimal(reader, M + 36),
                        Shire = ToDecimal(reader, M + 37),
                        SotoZeiGokei = ToDecimal(reader, M + 38),
                        ZeiRitsu = ToDecimal(reader, M + 37) == 0m ? 0m : Math.Round(ToDecimal(reader, M + 38) * 100m / ToDecimal(reader, M + 37), 0, MidpointRounding.AwayFromZero),
                        Biko = TableGateway.FromDBString(reader, M + 49),
                    });
                }
            }

            bool hasKey1 = condition.Key1 != KomokuID.None;
            List<BES6C00> rows = new List<BES6C00>();
            foreach (IGrouping<string, BES6C00> shiharaisaki in lines.GroupBy(l => l.ShiharaisakiCode ?? string.Empty).OrderBy(g => g.Key, StringComparer.Ordinal))
            {
                BES6C00 top = shiharaisaki.First();
                Func<BES6C00.DataKubunType, BES6C00> keyRow = kubun => new BES6C00()
                {
                    DataKubun = kubun,
                    ShiharaisakiCode = top.ShiharaisakiCode,
                    ShiharaisakiMei1 = top.ShiharaisakiMei1,
                    ShiharaisakiMei2 = top.ShiharaisakiMei2,
                    Key1Code = hasKey1 ? top.ShiharaisakiCode : null,
                    Key1Mei1 = hasKey1 ? top.ShiharaisakiMei1 : null,
                    Key1Mei2 = hasKey1 ? top.ShiharaisakiMei2 : null,
                };
                rows.Add(keyRow(BES6C00.DataKubunType.ShiharaisakiHead));
                foreach (IGrouping<int, BES6C00> denpyo in shiharaisaki.GroupBy(l => l.HeaderId).OrderBy(g => (int)g.First().Shirebi).ThenBy(g => g.First().DenpyoNo))
                {
                    bool first = true;
                    foreach (BES6C00 line in denpyo)
                    {
                        line.IsTopRowInDenpyo = first;
                        line.Key1Code = hasKey1 ? line.ShiharaisakiCode : null;
                        line.Key1Mei1 = hasKey1 ? line.ShiharaisakiMei1 : null;
                        line.Key1Mei2 = hasKey1 ? line.ShiharaisakiMei2 : null;
                        first = false;
                        rows.Add(line);
                    }
                    decimal zei = denpyo.Sum(l => l.SotoZeiGokei);
                    if (condition.OutputSyohizei == ZeiOutputType.Denpyo && zei != 0m)
                    {
                        BES6C00 tax = keyRow(BES6C00.DataKubunType.Shohizei);
                        tax.HeaderId = denpyo.Key;
                        tax.SotoZeiGokei = zei;
                        rows.Add(tax);
                    }
                    BES6C00 slip = keyRow(BES6C00.DataKubunType.Spot);
                    slip.HeaderId = denpyo.Key;
                    slip.DenpyoNo = denpyo.First().DenpyoNo;
                    slip.Shirebi = denpyo.First().Shirebi;
                    slip.Tekiyo = denpyo.First().Tekiyo;
                    slip.GokeiKinagaku = denpyo.Sum(l => l.Shire);
                    slip.SotoZeiGokei = zei;
                    rows.Add(slip);
                }
                rows.Add(Sum(shiharaisaki, keyRow(BES6C00.DataKubunType.ShiharaisakiGou)));
                if (hasKey1)
                {
                    rows.Add(Sum(shiharaisaki, keyRow(BES6C00.DataKubunType.KmkSumBalance)));
                }
            }
            if (lines.Count > 0)
            {
                rows.Add(Sum(lines, new BES6C00() { DataKubun = BES6C00.DataKubunType.SumBalance }));
            }
            result.Target = rows;
            return result;
        }

        /// <summary>明細の仕入金額と消費税を計の行に合計します。</summary>
        private static BES6C00 Sum(IEnumerable<BES6C00> lines, BES6C00 row)
        {
            row.GokeiKinagaku = lines.Sum(l => l.Shire);
            row.SotoZeiGokei = lines.Sum(l => l.SotoZeiGokei);
            return row;
        }

        /// <summary>数値の列を読みます（NULL は 0）。</summary>
        private static decimal ToDecimal(IDataReader reader, int index)
        {
            return reader.IsDBNull(index) ? 0m : Convert.ToDecimal(reader.GetValue(index));
        }
    }
}
