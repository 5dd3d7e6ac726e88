/*
 * CPH3200 computes the order detail rows by calling BCH3200.CalculateOutput inside a lambda that
 * runs under the base class Invoke with callerId.
 */
using System.Collections.Generic;
using TORMETO.BaseFramework;
using TORMETO.Pelrinix.BusinessComponent;
using TORMETO.Pelrinix.BusinessEntity;

namespace TORMETO.Pelrinix.ClientProxy
{
    /// <summary>
    /// 受注明細表のクライアントプロキシです。
    /// </summary>
    public class CPH3200 : CPPelrinixBase
    {
        /// <summary>
        /// 明細表の行を計算します。条件はビジネスコンポーネントに複製して渡します。
        /// </summary>
        public virtual BusinessEntityResult<List<BEH3200>> CalculateOutput(string callerId, BEH3200Condition condition)
        {
            // No cast is needed, so Clone here is declared to return a type assignable to
            // BEH3200Condition; the lambda captures target.
            BEH3200Condition target = condition.Clone();
            return this.Invoke(callerId, () => new BCH3200().CalculateOutput(target));
        }
    }
}
