/*
 * Reads estimate slips for the estimate entry screen. Find turns the screen's date, number and
 * entry-time conditions into inclusive from/to pairs with Range, and builds the customer code list
 * and the user filter. It then reads the headers through ReadInput and, in a second query,
 * attaches the detail lines to their headers by estimate number. ReadInput is internal static so
 * that BCH2300 can read rows of the same layout.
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
    /// 見積入力の見積伝票（PelrinixMitsumori と明細 PelrinixMitsumoriMeisai）を読むビジネスコンポーネントです。
    /// </summary>
    [SessionContext(SessionMode.FullAuto)]
    public class BCH2100 : ContextBoundObject
    {
        /// <summary>
        /// 条件（見積日・見積番号・入力日時の範囲、得意先コード、入力者）の見積伝票を、見出し・明細・合計にして見積番号の順に返します。
        /// 範囲は画面の指定どおり両端を含みます（片方だけなら、その日・番号から、またはまで）。
        /// </summary>
        [TransactionSupport(TransactionMode.Supported)]
        public virtual BusinessEntityResult<List<BEInputMIT>> Find(BEInputCondition condition)
        {
            int? dateFrom, dateTo;
            // Each Range call yields nullable bounds, where null means that side is open; dates
            // are converted from IntDate to int.
            Range(condition.DenpyoHizukeOperator, condition.DenpyoHizuke, condition.DenpyoHizukeCollection, v => (int)v, out dateFrom, out dateTo);
            int? noFrom, noTo;
            Range(condition.DenpyoNoOperator, condition.DenpyoNo, condition.DenpyoNoCollection, v => v, out noFrom, out noTo);
            DateTime? inputFrom, inputTo;
            Range(condition.NyuryokuHizukeOperator, condition.NyuryokuHizuke, condition.NyuryokuHizukeCollection, v => v, out inputFrom, out inputTo);
            List<string> codes = new List<string>();
            // In uses the whole collection and Equal adds one code; any other operator leaves the
            // list empty.
            if (condition.TorihikisakiCodeOperator == WhereQueryOperator.In)
            {
                codes.AddRange(condition.TorihikisakiCodeCollection);
            }
            else if (condition.TorihikisakiCodeOperator == WhereQueryOperator.Equal)
            {
                codes.Add(condition.TorihikisakiCode);
            }
            // The user is filtered only for Equal; every other operator passes null.
            short? user = condition.NyuryokuUserOperator == WhereQueryOperator.Equal ? condition.NyuryokuUser : (short?)null;

            PelrinixMitsumoriGateway gateway = new PelrinixMitsumoriGateway();
            List<BEInputMIT> list = new List<BEInputMIT>();
            using (IDataReader reader = gateway.SelectInput(dateFrom, dateTo, noFrom, noTo, codes, inputFrom, inputTo, user))
            {
                while (reader.Read())
                {
                    BEInputMIT mit = ReadInput(reader, condition.IsWithMaster == OnOffType.On);
                    list.Add(mit);
                }
            }
            if (list.Count > 0)
            {
                // ToDictionary throws if an estimate number appears twice, so the header query
                // must return each number once.
                Dictionary<int, BEInputMIT> byNo = list.ToDictionary(m => m.InputMITH.MitsumoriNo);
                // Details are read for the number range from the first header to the last one,
                // which needs the headers to arrive in ascending number order. For example,
                // headers 3 and 7 read the details of 3 to 7.
                using (IDataReader reader = gateway.SelectInputMeisai(list[0].InputMITH.MitsumoriNo, list[list.Count - 1].InputMITH.MitsumoriNo))
                {
                    while (reader.Read())
                    {
                        BEInputMIT mit;
                        // Details of estimates inside that range but not in the list, such as 4 to
                        // 6 in the example above, are dropped here.
                        if (!byNo.TryGetValue(TableGateway.FromDBInt(reader, 0), out mit))
                        {
                            continue;
                        }
                        // Lines are appended in the order the reader returns them.
                        mit.InputMITDList.Add(new BEInputMITD()
                        {
                            Gyo = reader.GetInt16(1),
                            SyohinCode = TableGateway.FromDBString(reader, 2),
                            SyohinMei = TableGateway.FromDBString(reader, 3),
                            KikakuKataban = TableGateway.FromDBString(reader, 4),
                            Suryo = reader.GetDecimal(5),
                            SuryoKeta = reader.GetInt16(6),
                            Kingaku = reader.GetDecimal(7),
                            Zeigaku = reader.GetDecimal(8),
                        });
                    }
                }
            }
            return new BusinessEntityResult<List<BEInputMIT>>() { Target = list };
        }

        /// <summary>
        /// 見積を読んだ行（列：見積番号、見積日、得意先コード、金額、消費税額、要件、得意先名１、得意先名２、郵便番号、住所１、住所２、電話番号、FAX番号、敬称、敬称２、先方担当者名）
        /// から見積書（見出しと合計）を作ります。得意先の名前・住所・敬称・先方担当者は withMaster のときだけ読みます。
        /// </summary>
        internal static BEInputMIT ReadInput(IDataReader reader, bool withMaster)
        {
            // The column positions are fixed, and callers' queries must return this layout.
            BEInputMIT mit = new BEInputMIT();
            mit.InputMITH.MitsumoriNo = TableGateway.FromDBInt(reader, 0);
            mit.InputMITH.Mitsumoribi = new IntDate(TableGateway.FromDBInt(reader, 1));
            mit.InputMITH.TokuisakiCode = TableGateway.FromDBString(reader, 2);
            mit.InputMITT.KingakuGokei = reader.GetDecimal(3);
            mit.InputMITT.SotoZeiGokei = reader.GetDecimal(4);
            mit.InputMITH.Yoken = TableGateway.FromDBString(reader, 5);
            // Without withMaster, the name, address, honorific and contact fields are left at
            // their defaults even if the query returns them.
            if (withMaster)
            {
                mit.InputMITH.TokuisakiMei1 = TableGateway.FromDBString(reader, 6);
                mit.InputMITH.TokuisakiMei2 = TableGateway.FromDBString(reader, 7);
                mit.InputMITH.YubinBango = TableGateway.FromDBString(reader, 8);
                mit.InputMITH.Jyusyo1 = TableGateway.FromDBString(reader, 9);
                mit.InputMITH.Jyusyo2 = TableGateway.FromDBString(reader, 10);
                mit.InputMITH.TelNo = TableGateway.FromDBString(reader, 11);
                mit.InputMITH.FAXNo = TableGateway.FromDBString(reader, 12);
                mit.InputMITH.Keisyo = TableGateway.FromDBString(reader, 13);
                mit.InputMITH.Keisyo2 = TableGateway.FromDBString(reader, 14);
                mit.InputMITH.SenpoTantosyaMei = TableGateway.FromDBString(reader, 15);
            }
            return mit;
        }

        /// <summary>比べ方と値から、範囲の開始・終了（null は指定なし、両端を含む）を作ります。</summary>
        private static void Range<TValue, T>(WhereQueryOperator op, TValue single, List<TValue> range, Func<TValue, T> convert, out T? from, out T? to)
            where T : struct
        {
            // Both sides start open, so operators that are not handled below and a Between with
            // fewer than two values give no bound.
            from = null;
            to = null;
            switch (op)
            {
                case WhereQueryOperator.Between:
                    if (range.Count >= 2)
                    {
                        from = convert(range[0]);
                        to = convert(range[1]);
                    }
                    break;
                // Equal gives a one-value range; for example number 12 gives from = 12 and to =
                // 12.
                case WhereQueryOperator.Equal:
                    from = convert(single);
                    to = convert(single);
                    break;
                // 画面の片側だけの指定（More・Less）は、その値から・までの意味です
                case WhereQueryOperator.Greater:
                // Greater is treated the same as GreaterOrEqual, so the given value itself is
                // included.
                case WhereQueryOperator.GreaterOrEqual:
                    from = convert(single);
                    break;
                case WhereQueryOperator.Less:
                // Less likewise includes the given value.
                case WhereQueryOperator.LessOrEqual:
                    to = convert(single);
                    break;
            }
        }
    }
}
