/*
 * CalculateOutput clones the purchase summary condition and lets the inherited Invoke run a new
 * BCS4B00 on the clone with the caller id.
 */
using System.Collections.Generic;
using TORMETO.BaseFramework;
using TORMETO.Pelrinix.BusinessComponent;
using TORMETO.Pelrinix.BusinessEntity;

namespace TORMETO.Pelrinix.ClientProxy
{
    /// <summary>
    /// 仕入集計表のクライアントプロキシです。
    /// </summary>
    public class CPS4B00 : CPPelrinixBase
    {
        /// <summary>
        /// 集計表の行を計算します。条件はビジネスコンポーネントに複製して渡します。
        /// </summary>
        public virtual BusinessEntityResult<List<BES4B00>> CalculateOutput(string callerId, BES4B00Condition condition)
        {
            // Clone runs before Invoke, so a null condition throws here and not inside the wrapped
            // call.
            BES4B00Condition target = condition.Clone();
            return this.Invoke(callerId, () => new BCS4B00().CalculateOutput(target));
        }
    }
}
