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
    /// 支払実績表を計算するビジネスコンポーネントです。
    /// </summary>
    [SessionContext(SessionMode.FullAuto)]
    public class BCS6400 : ContextBoundObject
    {
        /// <summary>
        /// 支払予定日が期間内の精算実績を支払予定日ごとに並べ、支払予定日計と合計を付けて返します。
        /// 未払残高は繰越残高＋締切期間の仕入－支払金額です。「最新の精算実績のみ」なら支払先ごとに最後の精算だけを出し、
        /// 出力対象で支払金額・未払残高のない支払先を除きます。分類項目（キー）での集計はしません（指定があれば誤りです）。
        /// </summary>
        [TransactionSupport(TransactionMode.Supported)]
        public virtual BusinessEntityResult<List<BES6400>> CalculateOutput(BES6400Condition condition)
        {
            BusinessEntityResult<List<BES6400>> result = new BusinessEntityResult<List<BES6400>>();
            if (condition.Key1 != KomokuID.None || condition.Key2 != KomokuID.None)
            {
                result.Status = BusinessStatus.Error;
                result.SetErrorInfo("BCS64001", "支払実績表は分類項目で集計できません。分類項目を「なし」にしてください。");
                return result;
            }

            List<BES6400> data = new List<BES6400>();
            using (IDataReader reader = new PelrinixShiharaiSeisanGateway().SelectByYoteibi((int)condition.CalcDateFrom, (int)condition.CalcDateTo))
            {
                while (reader.Read())
                {
                    BES6400 row = new BES6400()
                    {
                        DataKubun = BES6400.DataKubunType.Data,
                        ShiharaisakiCode = TableGateway.FromDBString(reader, 0),
                        SeisanKikanTo = new IntDate(TableGateway.FromDBInt(reader, 1)),
                        ShiharaiYoteibi = TableGateway.FromDBInt(reader, 2),
                        KurikoshiZandaka = reader.GetDecimal(3),
                        ShimekiriKikanShire = reader.GetDecimal(4),
                        ShiharaiKingaku = reader.GetDecimal(5),
                        ShiharaisakiMei1 = TableGateway.FromDBString(reader, 6),
                        ShiharaisakiMei2 = TableGateway.FromDBString(reader, 7),
                    };
                    row.MibaraiZandaka = row.KurikoshiZandaka + row.ShimekiriKikanShire - row.ShiharaiKingaku;
                    data.Add(row);
                }
            }
            if (condition.IsLatestResultOnly)
            {
                data = data.GroupBy(row => row.ShiharaisakiCode)
                    .Select(group => group.OrderBy(row => (int)row.SeisanKikanTo).Last())
                    .OrderBy(row => row.ShiharaiYoteibi).ThenBy(row => row.ShiharaisakiCode, StringComparer.Ordinal)
                    .ToList();
            }
            switch (condition.ShiharaiTarget)
            {
                case ShiharaiTarget.ShiharaiAri:
                    data = data.Where(row => row.ShiharaiKingaku != 0m).ToList();
                    break;
                case ShiharaiTarget.MibaraiZandakaAri:
                    data = data.Where(row => row.MibaraiZandaka != 0m).ToList();
                    break;
            }

            List<BES6400> rows = new List<BES6400>();
            foreach (IGrouping<int, BES6400> yoteibi in data.GroupBy(row => row.ShiharaiYoteibi))
            {
                bool first = true;
                foreach (BES6400 row in yoteibi)
                {
                    row.ShiharaiYoteiVisible = first;
                    first = false;
                    rows.Add(row);
                }
                rows.Add(Sum(yoteibi, BES6400.DataKubunType.ShiharaiTotal, yoteibi.Key));
            }
            if (data.Count > 0)
            {
                rows.Add(Sum(data, BES6400.DataKubunType.Total, 0));
            }
            result.Target = rows;
            return result;
        }

        /// <summary>金額を合計した行を作ります。</summary>
        private static BES6400 Sum(IEnumerable<BES6400> rows, BES6400.DataKubunType kubun, int yoteibi)
        {
            return new BES6400()
            {
                DataKubun = kubun,
                ShiharaiYoteibi = yoteibi,
                KurikoshiZandaka = rows.Sum(row => row.KurikoshiZandaka),
                ShimekiriKikanShire = rows.Sum(row => row.ShimekiriKikanShire),
                ShiharaiKingaku = rows.Sum(row => row.ShiharaiKingaku),
                MibaraiZandaka = rows.Sum(row => row.MibaraiZandaka),
            };
        }
    }
}
