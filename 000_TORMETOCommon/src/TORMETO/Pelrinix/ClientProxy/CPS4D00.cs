/*
 * CalculateOutput clones the purchase matrix condition and runs a new BCS4D00 through the
 * inherited Invoke, returning a single BES4D00CL instead of a list.
 */
using System.Collections.Generic;
using TORMETO.BaseFramework;
using TORMETO.Pelrinix.BusinessComponent;
using TORMETO.Pelrinix.BusinessEntity;

namespace TORMETO.Pelrinix.ClientProxy
{
    /// <summary>
    /// 仕入行列表のクライアントプロキシです。
    /// </summary>
    public class CPS4D00 : CPPelrinixBase
    {
        /// <summary>
        /// 行列表の列と行を計算します。条件はビジネスコンポーネントに複製して渡します。
        /// </summary>
        public virtual BusinessEntityResult<BES4D00CL> CalculateOutput(string callerId, BES4D00Condition condition)
        {
            // A null condition throws on this Clone, before Invoke is reached.
            BES4D00Condition target = condition.Clone();
            return this.Invoke(callerId, () => new BCS4D00().CalculateOutput(target));
        }
    }
}
