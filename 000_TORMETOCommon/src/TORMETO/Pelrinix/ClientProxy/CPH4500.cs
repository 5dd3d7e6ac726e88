/*
 * CPH4500 picks the shipping-label addresses by calling BCH4500.CalculateOutput inside a lambda
 * that runs under the base class Invoke with callerId.
 */
using System.Collections.Generic;
using TORMETO.BaseFramework;
using TORMETO.Pelrinix.BusinessComponent;
using TORMETO.Pelrinix.BusinessEntity;

namespace TORMETO.Pelrinix.ClientProxy
{
    /// <summary>
    /// 出荷ラベルのクライアントプロキシです。
    /// </summary>
    public class CPH4500 : CPPelrinixBase
    {
        /// <summary>
        /// ラベルに出す宛先（伝票・得意先・直送先）を選びます。条件はビジネスコンポーネントに複製して渡します。
        /// </summary>
        public virtual BusinessEntityResult<List<BEH4500>> CalculateOutput(string callerId, BEH4500Condition condition)
        {
            // No cast is needed, so Clone here is declared to return a type assignable to
            // BEH4500Condition; the lambda captures target.
            BEH4500Condition target = condition.Clone();
            return this.Invoke(callerId, () => new BCH4500().CalculateOutput(target));
        }
    }
}
