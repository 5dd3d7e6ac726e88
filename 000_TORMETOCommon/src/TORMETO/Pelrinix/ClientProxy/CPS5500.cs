/*
 * CalculateOutput clones the payment balance condition and runs a new BCS5500 on that clone
 * through the inherited Invoke with the caller id.
 */
using System.Collections.Generic;
using TORMETO.BaseFramework;
using TORMETO.Pelrinix.BusinessComponent;
using TORMETO.Pelrinix.BusinessEntity;

namespace TORMETO.Pelrinix.ClientProxy
{
    /// <summary>
    /// 支払残高一覧表のクライアントプロキシです。
    /// </summary>
    public class CPS5500 : CPPelrinixBase
    {
        /// <summary>
        /// 残高の行を計算します。条件はビジネスコンポーネントに複製して渡します。
        /// </summary>
        public virtual BusinessEntityResult<List<BES5500>> CalculateOutput(string callerId, BES5500Condition condition)
        {
            // Clone runs before Invoke, so a null condition throws here.
            BES5500Condition target = condition.Clone();
            return this.Invoke(callerId, () => new BCS5500().CalculateOutput(target));
        }
    }
}
