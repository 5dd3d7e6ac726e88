/*
 * Computes report rows: the cloned condition is cast to BESE200Condition, and a fresh BCSE200
 * handles it inside the inherited Invoke with the caller ID.
 */
using System.Collections.Generic;
using TORMETO.BaseFramework;
using TORMETO.Pelrinix.BusinessComponent;
using TORMETO.Pelrinix.BusinessEntity;

namespace TORMETO.Pelrinix.ClientProxy
{
    /// <summary>
    /// 仮出荷受払帳のクライアントプロキシです。
    /// </summary>
    public class CPSE200 : CPPelrinixBase
    {
        /// <summary>
        /// 仮出荷受払帳の行を計算します。条件はビジネスコンポーネントに複製して渡します。
        /// </summary>
        public virtual BusinessEntityResult<List<BESE200>> CalculateOutput(string callerId, BESE200Condition condition)
        {
            // A null condition throws here before Invoke; the business component gets only the
            // copy.
            BESE200Condition target = (BESE200Condition)condition.Clone();
            return this.Invoke(callerId, () => new BCSE200().CalculateOutput(target));
        }
    }
}
