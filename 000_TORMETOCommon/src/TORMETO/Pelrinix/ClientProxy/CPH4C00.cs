/*
 * CPH4C00 computes the sales ranking rows by calling BCH4C00.CalculateOutput inside a lambda that
 * runs under the base class Invoke with callerId.
 */
using System.Collections.Generic;
using TORMETO.BaseFramework;
using TORMETO.Pelrinix.BusinessComponent;
using TORMETO.Pelrinix.BusinessEntity;

namespace TORMETO.Pelrinix.ClientProxy
{
    /// <summary>
    /// 売上順位表のクライアントプロキシです。
    /// </summary>
    public class CPH4C00 : CPPelrinixBase
    {
        /// <summary>
        /// 順位表の行を計算します。条件はビジネスコンポーネントに複製して渡します。
        /// </summary>
        public virtual BusinessEntityResult<List<BEH4C00>> CalculateOutput(string callerId, BEH4C00Condition condition)
        {
            // No cast is needed, so Clone here is declared to return a type assignable to
            // BEH4C00Condition; the lambda captures target.
            BEH4C00Condition target = condition.Clone();
            return this.Invoke(callerId, () => new BCH4C00().CalculateOutput(target));
        }
    }
}
