/*
 * Builds the combined estimate sheet. FindSumEstimate turns the number and customer conditions
 * into bounds with Bounds and reads estimates through BCH2100.ReadInput in the order asked for. It
 * then starts a new customer group each time the customer code changes from the previous row. Each
 * group keeps its estimates and running totals of amount, tax and tax-included amount.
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
    /// 合計見積書を作るビジネスコンポーネントです。見積（PelrinixMitsumori）を得意先ごとにまとめます。
    /// </summary>
    [SessionContext(SessionMode.FullAuto)]
    public class BCH2300 : ContextBoundObject
    {
        /// <summary>
        /// 見積番号・得意先コードの条件で見積を読み、得意先ごとに見積書（見出しと合計）を並べ、得意先の見積金額・消費税・税込の合計を付けて返します。
        /// 見積が一件もなければ Warning を返します。
        /// </summary>
        [TransactionSupport(TransactionMode.Supported)]
        public virtual BusinessEntityResult<List<BEH2300>> FindSumEstimate(BEInputCondition condition)
        {
            int noFrom, noTo;
            // For an int, 0 means no bound, so estimate number 0 cannot be used as a bound.
            Bounds(condition.DenpyoNoOperator, condition.DenpyoNo, condition.DenpyoNoCollection, out noFrom, out noTo);
            string codeFrom, codeTo;
            // For customer codes the unset value is null.
            Bounds(condition.TorihikisakiCodeOperator, condition.TorihikisakiCode, condition.TorihikisakiCodeCollection, out codeFrom, out codeTo);

            List<BEH2300> list = new List<BEH2300>();
            BEH2300 current = null;
            // Zero numbers become null before the call. The last argument is the negated Direction
            // flag.
            using (IDataReader reader = new PelrinixMitsumoriGateway().SelectEstimate(noFrom == 0 ? (int?)null : noFrom, noTo == 0 ? (int?)null : noTo, codeFrom, codeTo,
                condition.OrderType == BEInputCondition.SearchOrderType.MitsumoriDate, !condition.Direction))
            {
                while (reader.Read())
                {
                    BEInputMIT mit = BCH2100.ReadInput(reader, condition.IsWithMaster == OnOffType.On);
                    // Groups are formed by a change of code between consecutive rows, so the query
                    // must return each customer's estimates together; a customer that reappears
                    // later starts a second group.
                    if (current == null || current.TokuisakiCode != mit.InputMITH.TokuisakiCode)
                    {
                        current = new BEH2300() { TokuisakiCode = mit.InputMITH.TokuisakiCode };
                        list.Add(current);
                    }
                    current.InputMITList.Add(mit);
                    current.H2300Header.MitsumoriGokei += mit.InputMITT.KingakuGokei;
                    current.H2300Header.SyohizeiGokei += mit.InputMITT.SotoZeiGokei;
                    // The tax-included total also adds Hosei, which ReadInput does not set.
                    current.H2300Header.ZeikomiGokei += mit.InputMITT.KingakuGokei + mit.InputMITT.SotoZeiGokei + mit.InputMITT.Hosei;
                }
            }
            BusinessEntityResult<List<BEH2300>> result = new BusinessEntityResult<List<BEH2300>>() { Target = list };
            // No rows gives a Warning with a message but still an empty list as Target.
            if (list.Count == 0)
            {
                result.Status = BusinessStatus.Warning;
                result.ErrorMessage = "対象データがありません。";
            }
            return result;
        }

        /// <summary>比べ方と値から、範囲の開始・終了（既定値 default(T) は指定なし）を作ります。</summary>
        private static void Bounds<T>(WhereQueryOperator op, T single, List<T> range, out T from, out T to)
        {
            // default(T) is the "not given" value: 0 for int and null for string.
            from = default(T);
            to = default(T);
            // Between needs at least two values and sets both sides. Only GreaterThanEqual and
            // Equal set the lower side.
            if (op == WhereQueryOperator.Between && range.Count >= 2)
            {
                from = range[0];
                to = range[1];
            }
            else if (op == WhereQueryOperator.GreaterThanEqual || op == WhereQueryOperator.Equal)
            {
                from = single;
            }
            // This check is separate, so Equal sets both sides; for example code "A01" gives "A01"
            // to "A01".
            if (op == WhereQueryOperator.LessThanEqual || op == WhereQueryOperator.Equal)
            {
                to = single;
            }
        }
    }
}
