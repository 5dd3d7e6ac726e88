/*
 * CPH2100 reads estimate slips as BEInputMIT rows through BCH2100.Find, running it under the base
 * class Invoke with callerId.
 */
using System.Collections.Generic;
using TORMETO.BaseFramework;
using TORMETO.Pelrinix.BusinessComponent;
using TORMETO.Pelrinix.BusinessEntity;

namespace TORMETO.Pelrinix.ClientProxy
{
    /// <summary>
    /// 見積入力（見積伝票）のクライアントプロキシです。
    /// </summary>
    public class CPH2100 : CPPelrinixBase
    {
        /// <summary>
        /// 条件の見積伝票を読みます。条件はビジネスコンポーネントに複製して渡します。
        /// </summary>
        public virtual BusinessEntityResult<List<BEInputMIT>> Find(string callerId, BEInputCondition condition)
        {
            // The cast throws InvalidCastException if Clone returns a type other than
            // BEInputCondition; the lambda then captures only this result.
            BEInputCondition target = (BEInputCondition)condition.Clone();
            return this.Invoke(callerId, () => new BCH2100().Find(target));
        }
    }
}
