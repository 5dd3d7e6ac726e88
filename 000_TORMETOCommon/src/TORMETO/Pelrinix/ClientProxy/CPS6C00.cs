/*
 * CalculateOutput clones the checklist condition and runs a new BCS6C00 on that clone through the
 * inherited Invoke, tagged with the caller id.
 */
using System.Collections.Generic;
using TORMETO.BaseFramework;
using TORMETO.Pelrinix.BusinessComponent;
using TORMETO.Pelrinix.BusinessEntity;

namespace TORMETO.Pelrinix.ClientProxy
{
    /// <summary>
    /// スポット／得意先別チェックリストのクライアントプロキシです。
    /// </summary>
    public class CPS6C00 : CPPelrinixBase
    {
        /// <summary>
        /// スポット／得意先別チェックリストの行を計算します。条件はビジネスコンポーネントに複製して渡します。
        /// </summary>
        public virtual BusinessEntityResult<List<BES6C00>> CalculateOutput(string callerId, BES6C00Condition condition)
        {
            // Because Clone runs before Invoke, a null condition throws here, outside the wrapped
            // call.
            BES6C00Condition target = condition.Clone();
            return this.Invoke(callerId, () => new BCS6C00().CalculateOutput(target));
        }
    }
}
