/*
 * CPH2600 computes the estimate summary rows by calling BCH2600.CalculateOutput inside a lambda
 * that runs under the base class Invoke with callerId.
 */
using System.Collections.Generic;
using TORMETO.BaseFramework;
using TORMETO.Pelrinix.BusinessComponent;
using TORMETO.Pelrinix.BusinessEntity;

namespace TORMETO.Pelrinix.ClientProxy
{
    /// <summary>
    /// 見積集計表のクライアントプロキシです。
    /// </summary>
    public class CPH2600 : CPPelrinixBase
    {
        /// <summary>
        /// 集計表の行を計算します。条件はビジネスコンポーネントに複製して渡します。
        /// </summary>
        public virtual BusinessEntityResult<List<BEH2600>> CalculateOutput(string callerId, BEH2600Condition condition)
        {
            // No cast is needed, so Clone here is declared to return a type assignable to
            // BEH2600Condition; the lambda captures target.
            BEH2600Condition target = condition.Clone();
            return this.Invoke(callerId, () => new BCH2600().CalculateOutput(target));
        }
    }
}
