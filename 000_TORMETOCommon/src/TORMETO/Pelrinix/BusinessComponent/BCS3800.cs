/*
 * Turns the rows the gateway returns for a purchase-date range, an order-number range and a
 * supplier into one BEOrder per order ID. The first row seen for an ID fills that order's header.
 * Every row, including that first one, adds a detail line and adds its amount and outer tax to the
 * order's totals. Orders appear in the list in the order their first row arrives, so the final
 * sequence follows the reader's row order.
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
    /// 注文書（S3800）の発注伝票（PelrinixHachu、発注先は仕入先 PelrinixShiresaki）を読むビジネスコンポーネントです。
    /// </summary>
    [SessionContext(SessionMode.FullAuto)]
    public class BCS3800 : ContextBoundObject
    {
        /// <summary>
        /// 条件（発注日・注文No の範囲、発注先）の発注伝票を、発注ID ごとの注文書（見出し・明細・合計）にして注文No の順に返します。
        /// </summary>
        [TransactionSupport(TransactionMode.Supported)]
        public virtual BusinessEntityResult<List<BEOrder>> FindOrder(BES3800Condition condition)
        {
            List<BEOrder> list = new List<BEOrder>();
            // byId finds the order already built for an ID, so rows of one order need not be
            // adjacent in the reader; list keeps the first-seen order for the result.
            Dictionary<int, BEOrder> byId = new Dictionary<int, BEOrder>();
            // An empty date bound is passed to the gateway as 0; a set bound is passed as its int
            // form.
            int dateFrom = condition.HachubiFrom.IsEmpty() ? 0 : (int)condition.HachubiFrom;
            int dateTo = condition.HachubiTo.IsEmpty() ? 0 : (int)condition.HachubiTo;
            using (IDataReader reader = new PelrinixHachuGateway().SelectForOrder(dateFrom, dateTo, condition.ChumonNoFrom, condition.ChumonNoTo, condition.HachusakiCode))
            {
                while (reader.Read())
                {
                    // Column layout: 0 is the order ID, 1 is the line number, 2 to 5 are header
                    // fields, 6 to 13 are detail fields, and 14 to 23 are supplier name, address
                    // and contact fields.
                    int hachuId = TableGateway.FromDBInt(reader, 0);
                    BEOrder order;
                    // Only the first row for an ID creates the order, so header columns on later
                    // rows of the same ID are ignored.
                    if (!byId.TryGetValue(hachuId, out order))
                    {
                        order = new BEOrder();
                        BEOrderH h = order.OrderHeader;
                        h.HachuId = hachuId;
                        h.ChumonNo = TableGateway.FromDBInt(reader, 2);
                        h.Hachubi = new IntDate(TableGateway.FromDBInt(reader, 3));
                        h.Noki = new IntDate(TableGateway.FromDBInt(reader, 4));
                        h.HachusakiCode = TableGateway.FromDBString(reader, 5);
                        h.HachusakiMei1 = TableGateway.FromDBString(reader, 14);
                        h.HachusakiMei2 = TableGateway.FromDBString(reader, 15);
                        h.YubinBango = TableGateway.FromDBString(reader, 16);
                        h.Jyusyo1 = TableGateway.FromDBString(reader, 17);
                        h.Jyusyo2 = TableGateway.FromDBString(reader, 18);
                        h.TelNo = TableGateway.FromDBString(reader, 19);
                        h.FAXNo = TableGateway.FromDBString(reader, 20);
                        h.SenpoTantosyaMei = TableGateway.FromDBString(reader, 21);
                        h.Keisyo = TableGateway.FromDBString(reader, 22);
                        h.Keisyo2 = TableGateway.FromDBString(reader, 23);
                        byId.Add(hachuId, order);
                        list.Add(order);
                    }
                    // The detail's Noki comes from column 4, the same column as the header's Noki.
                    // Gyo, SuryoKeta and the decimal columns are read directly rather than through
                    // the FromDB helpers.
                    BEOrderD d = new BEOrderD()
                    {
                        Gyo = reader.GetInt16(1),
                        Noki = new IntDate(TableGateway.FromDBInt(reader, 4)),
                        SyohinCode = TableGateway.FromDBString(reader, 6),
                        SyohinMei = TableGateway.FromDBString(reader, 7),
                        KikakuKataban = TableGateway.FromDBString(reader, 8),
                        Suryo = reader.GetDecimal(9),
                        SuryoKeta = reader.GetInt16(10),
                        Tanka = reader.GetDecimal(11),
                        Kingaku = reader.GetDecimal(12),
                        Zeigaku = reader.GetDecimal(13),
                    };
                    // Example: two rows with Kingaku 1000 and 500 and Zeigaku 100 and 50 add 1500
                    // to KingakuGokei and 150 to SotoZeiGokei.
                    order.OrderDetailList.Add(d);
                    // 発注の金額は税抜、消費税は外税として合計します
                    order.OrderTotal.KingakuGokei += d.Kingaku;
                    order.OrderTotal.SotoZeiGokei += d.Zeigaku;
                }
            }
            // A reader with no rows gives an empty list, not an error.
            return new BusinessEntityResult<List<BEOrder>>() { Target = list };
        }
    }
}
