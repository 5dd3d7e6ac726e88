/*
 * CPH2300 reads estimates grouped per customer through BCH2300.FindSumEstimate, taking the same
 * BEInputCondition type that CPH2100 and CPH4100 take.
 */
using System.Collections.Generic;
using TORMETO.BaseFramework;
using TORMETO.Pelrinix.BusinessComponent;
using TORMETO.Pelrinix.BusinessEntity;

namespace TORMETO.Pelrinix.ClientProxy
{
    /// <summary>
    /// 合計見積書のクライアントプロキシです。
    /// </summary>
    public class CPH2300 : CPPelrinixBase
    {
        /// <summary>
        /// 条件の見積を得意先ごとにまとめて読みます。条件はビジネスコンポーネントに複製して渡します。
        /// </summary>
        public virtual BusinessEntityResult<List<BEH2300>> FindSumEstimate(string callerId, BEInputCondition condition)
        {
            // The cast throws InvalidCastException if Clone returns a type other than
            // BEInputCondition; only its result reaches the component.
            BEInputCondition target = (BEInputCondition)condition.Clone();
            return this.Invoke(callerId, () => new BCH2300().FindSumEstimate(target));
        }
    }
}
