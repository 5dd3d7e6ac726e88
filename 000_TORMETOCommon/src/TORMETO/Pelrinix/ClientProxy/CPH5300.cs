/*
 * CPH5300 picks the customers for address labels by calling BCH5300.CalculateOutput inside a
 * lambda that runs under the base class Invoke with callerId.
 */
using System.Collections.Generic;
using TORMETO.BaseFramework;
using TORMETO.Pelrinix.BusinessComponent;
using TORMETO.Pelrinix.BusinessEntity;

namespace TORMETO.Pelrinix.ClientProxy
{
    /// <summary>
    /// 宛名ラベル（得意先）のクライアントプロキシです。
    /// </summary>
    public class CPH5300 : CPPelrinixBase
    {
        /// <summary>
        /// ラベルに出す得意先を選びます。条件はビジネスコンポーネントに複製して渡します。
        /// </summary>
        public virtual BusinessEntityResult<List<BEH5300>> CalculateOutput(string callerId, BEH5300Condition condition)
        {
            // No cast is needed, so Clone here is declared to return a type assignable to
            // BEH5300Condition; the lambda captures target.
            BEH5300Condition target = condition.Clone();
            return this.Invoke(callerId, () => new BCH5300().CalculateOutput(target));
        }
    }
}
