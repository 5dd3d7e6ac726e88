/*
 * CalculateOutput clones the outstanding order condition and runs a new BCS3300 on it through the
 * inherited Invoke, tagged with the caller id.
 */
using System.Collections.Generic;
using TORMETO.BaseFramework;
using TORMETO.Pelrinix.BusinessComponent;
using TORMETO.Pelrinix.BusinessEntity;

namespace TORMETO.Pelrinix.ClientProxy
{
    /// <summary>
    /// 発注残一覧表のクライアントプロキシです。
    /// </summary>
    public class CPS3300 : CPPelrinixBase
    {
        /// <summary>
        /// 発注残一覧表の行を計算します。条件はビジネスコンポーネントに複製して渡します。
        /// </summary>
        public virtual BusinessEntityResult<List<BES3300>> CalculateOutput(string callerId, BES3300Condition condition)
        {
            // Because Clone runs before Invoke, a null condition throws here, outside the wrapped
            // call.
            BES3300Condition target = condition.Clone();
            return this.Invoke(callerId, () => new BCS3300().CalculateOutput(target));
        }
    }
}
