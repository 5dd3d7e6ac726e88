/*
 * Builds the material stock inquiry for one product. It first looks up the product in the item
 * master, then reads that product's parts breakdown joined with stock figures for one warehouse.
 * Each material with nonzero usage becomes a row cloned from the product row, so the product's
 * code, name and digit count carry over. The row gets its required quantity, the back-order
 * allocation from Hikiate, its effective stock and its shortage. When nothing can be listed, the
 * single product row is returned alone, with an ErrorId for one of three cases: unknown product,
 * no breakdown rows, or only zero-usage materials.
 */
using System;
using System.Collections.Generic;
using System.Data;
using TORMETO.BaseFramework;
using TORMETO.BaseFramework.DB;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.DataAccess;

namespace TORMETO.Pelrinix.BusinessComponent
{
    /// <summary>
    /// 製品別資材の在庫照会（製品の部品展開の資材ごとに、製作数に要る数と倉庫の在庫・発注残・受注残から見た不足数）を作るビジネスコンポーネントです。
    /// </summary>
    [SessionContext(SessionMode.FullAuto)]
    public class BCS3A00 : ContextBoundObject
    {
        /// <summary>
        /// 製品の部品展開の資材ごとの行を返します。製品が商品マスターにない、部品展開がない、使用数のある資材がないときは、
        /// その理由（ErrorId）を持つ１行だけを返します。
        /// </summary>
        [TransactionSupport(TransactionMode.Supported)]
        public virtual BusinessEntityResult<List<BES3A00>> CalculateOutput(BES3A00Condition condition)
        {
            BusinessEntityResult<List<BES3A00>> result = new BusinessEntityResult<List<BES3A00>>() { Target = new List<BES3A00>() };
            // A null product code becomes an empty string before the master lookup, and that value
            // is carried into every cloned row.
            BES3A00 seihin = new BES3A00() { SeihinCode = condition.SeihinCode ?? string.Empty };
            bool registered = false;
            using (IDataReader reader = new PelrinixMasterGateway("PelrinixSyohin", new[] { "SyohinCode", "SyohinMei", "SuryoKeta" }, new[] { "SyohinCode" })
                .Select(new KeyValuePair<string, object>("SyohinCode", seihin.SeihinCode)))
            {
                // Only the first master row read is used; columns 1 and 2 give the name and the
                // quantity digit count.
                if (reader.Read())
                {
                    registered = true;
                    seihin.SeihinMei = TableGateway.FromDBString(reader, 1);
                    seihin.SeihinSuryoKeta = TableGateway.FromDBShort(reader, 2);
                }
            }
            // When the product is not in the master, the breakdown is never read.
            if (!registered)
            {
                seihin.ErrorId = BES3A00.ErrorKubun.NotRegistedProduct;
                result.Target.Add(seihin);
                return result;
            }

            // bom records whether the breakdown returned any row at all, zero-usage rows included,
            // so the empty case can tell a missing breakdown from one whose materials are all
            // unused.
            bool bom = false;
            using (IDataReader reader = new PelrinixBuhinTenkaiGateway().SelectWithZaiko(seihin.SeihinCode, condition.SokoCode ?? string.Empty))
            {
                while (reader.Read())
                {
                    bom = true;
                    decimal siyosu = reader.GetDecimal(1);
                    // A zero-usage material is skipped, but it has already set bom.
                    if (siyosu == 0m)
                    {
                        continue;
                    }
                    BES3A00 row = seihin.Clone();
                    row.ErrorId = BES3A00.ErrorKubun.ExistData;
                    row.SizaiCode = TableGateway.FromDBString(reader, 0);
                    // IsValidness is true exactly when column 2, which also supplies the material
                    // name, is not DB null.
                    row.IsValidness = !reader.IsDBNull(2);
                    row.SizaiMei = TableGateway.FromDBString(reader, 2);
                    row.SizaiIrisu = reader.IsDBNull(3) ? 0m : reader.GetDecimal(3);
                    row.ShizaiIrisuKeta = TableGateway.FromDBShort(reader, 4);
                    row.SizaiSuryoKeta = TableGateway.FromDBShort(reader, 5);
                    // Columns 6, 7, 9 and 10 go through Convert, so any numeric column type is
                    // accepted.
                    row.IsNest = Convert.ToInt32(reader.GetValue(6)) != 0;
                    row.GenZaikosu = Convert.ToDecimal(reader.GetValue(7));
                    row.SizaiTani = TableGateway.FromDBString(reader, 8);
                    row.HachuZansu = Convert.ToDecimal(reader.GetValue(9));
                    row.JuchuZansu = Convert.ToDecimal(reader.GetValue(10));

                    row.Siyosu = siyosu;
                    // Example: a production count of 10 with usage 2.5 needs 25.
                    row.Hitsuyosu = condition.Seisakusu * siyosu;
                    decimal[] hikiate = Hikiate(row.GenZaikosu, row.HachuZansu, row.JuchuZansu);
                    row.GenZaikoUchiHikiatesu = hikiate[0];
                    row.HachuZanUchiHikiatesu = hikiate[1];
                    // Example: on hand 30, on order 20 and back-orders 40 give effective stock 10;
                    // with 25 needed, the shortage is 15. A negative shortage is a surplus.
                    row.YukoZaikosu = row.GenZaikosu + row.HachuZansu - row.JuchuZansu;
                    row.Fusokusu = row.Hitsuyosu - row.YukoZaikosu;
                    result.Target.Add(row);
                }
            }
            // An empty list here means no row survived. It is ZeroRecord if breakdown rows existed
            // but all had zero usage, and NotRegistedBom if there were none.
            if (result.Target.Count == 0)
            {
                seihin.ErrorId = bom ? BES3A00.ErrorKubun.ZeroRecord : BES3A00.ErrorKubun.NotRegistedBom;
                result.Target.Add(seihin);
            }
            return result;
        }

        /// <summary>
        /// 受注残には、まず現在庫を、足りない分は発注残を引き当てます。現在庫のうち引当数と発注残のうち引当数を返します。
        /// </summary>
        internal static decimal[] Hikiate(decimal genZaikosu, decimal hachuZansu, decimal juchuZansu)
        {
            // Example: on hand 30, on order 20 and back-orders 40 give {30, min(20, 40 − 30) =
            // 10}. With back-orders 25 the result is {25, 0}. Negative stock or back-orders clamp
            // both parts to 0.
            decimal genZaiko = Math.Max(0m, Math.Min(genZaikosu, juchuZansu));
            return new[] { genZaiko, Math.Max(0m, Math.Min(hachuZansu, juchuZansu - genZaiko)) };
        }
    }
}
