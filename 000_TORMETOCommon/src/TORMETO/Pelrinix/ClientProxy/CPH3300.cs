/*
 * CPH3300 computes the order summary rows by calling BCH3300.CalculateOutput inside a lambda that
 * runs under the base class Invoke with callerId.
 */
using System.Collections.Generic;
using TORMETO.BaseFramework;
using TORMETO.Pelrinix.BusinessComponent;
using TORMETO.Pelrinix.BusinessEntity;

namespace TORMETO.Pelrinix.ClientProxy
{
    /// <summary>
    /// 受注集計表のクライアントプロキシです。
    /// </summary>
    public class CPH3300 : CPPelrinixBase
    {
        /// <summary>
        /// 集計表の行を計算します。条件はビジネスコンポーネントに複製して渡します。
        /// </summary>
        public virtual BusinessEntityResult<List<BEH3300>> CalculateOutput(string callerId, BEH3300Condition condition)
        {
            // No cast is needed, so Clone here is declared to return a type assignable to
            // BEH3300Condition; the lambda captures target.
            BEH3300Condition target = condition.Clone();
            return this.Invoke(callerId, () => new BCH3300().CalculateOutput(target));
        }
    }
}
