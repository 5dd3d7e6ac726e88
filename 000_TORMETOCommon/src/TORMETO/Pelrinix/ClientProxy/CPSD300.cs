/*
 * Computes rows by running a new BCSD300 inside the inherited Invoke; the condition and row types
 * are BESE300, the same ones CPSE300 uses.
 */
using System.Collections.Generic;
using TORMETO.BaseFramework;
using TORMETO.Pelrinix.BusinessComponent;
using TORMETO.Pelrinix.BusinessEntity;

namespace TORMETO.Pelrinix.ClientProxy
{
    /// <summary>
    /// 預り品一覧表のクライアントプロキシです。
    /// </summary>
    public class CPSD300 : CPPelrinixBase
    {
        /// <summary>
        /// 預り品一覧表の行を計算します。条件はビジネスコンポーネントに複製して渡します。
        /// </summary>
        public virtual BusinessEntityResult<List<BESE300>> CalculateOutput(string callerId, BESE300Condition condition)
        {
            // A null condition fails here, before Invoke; the caller's own object is never passed
            // on.
            BESE300Condition target = condition.Clone();
            return this.Invoke(callerId, () => new BCSD300().CalculateOutput(target));
        }
    }
}
