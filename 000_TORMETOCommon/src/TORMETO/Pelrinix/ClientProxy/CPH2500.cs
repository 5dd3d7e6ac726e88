/*
 * CPH2500 computes the estimate detail rows by calling BCH2500.CalculateOutput inside a lambda
 * that runs under the base class Invoke with callerId.
 */
using System.Collections.Generic;
using TORMETO.BaseFramework;
using TORMETO.Pelrinix.BusinessComponent;
using TORMETO.Pelrinix.BusinessEntity;

namespace TORMETO.Pelrinix.ClientProxy
{
    /// <summary>
    /// 見積明細表のクライアントプロキシです。
    /// </summary>
    public class CPH2500 : CPPelrinixBase
    {
        /// <summary>
        /// 明細表の行を計算します。条件はビジネスコンポーネントに複製して渡します。
        /// </summary>
        public virtual BusinessEntityResult<List<BEH2500>> CalculateOutput(string callerId, BEH2500Condition condition)
        {
            // No cast is needed, so Clone here is declared to return a type assignable to
            // BEH2500Condition; the lambda captures target.
            BEH2500Condition target = condition.Clone();
            return this.Invoke(callerId, () => new BCH2500().CalculateOutput(target));
        }
    }
}
