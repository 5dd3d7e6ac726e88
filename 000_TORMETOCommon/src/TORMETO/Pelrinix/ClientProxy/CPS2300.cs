/*
 * CalculateOutput clones the condition, then runs a new BCS2300 on that clone through the
 * inherited Invoke, tagged with the caller id.
 */
using System.Collections.Generic;
using TORMETO.BaseFramework;
using TORMETO.Pelrinix.BusinessComponent;
using TORMETO.Pelrinix.BusinessEntity;

namespace TORMETO.Pelrinix.ClientProxy
{
    /// <summary>
    /// 出荷明細表のクライアントプロキシです。
    /// </summary>
    public class CPS2300 : CPPelrinixBase
    {
        /// <summary>
        /// 出荷明細表の行を計算します。条件はビジネスコンポーネントに複製して渡します。
        /// </summary>
        public virtual BusinessEntityResult<List<BES2300>> CalculateOutput(string callerId, BES2300Condition condition)
        {
            // Clone runs outside Invoke, so a null condition throws here and not within the
            // wrapped call.
            BES2300Condition target = condition.Clone();
            return this.Invoke(callerId, () => new BCS2300().CalculateOutput(target));
        }
    }
}
