/*
 * CalculateOutput clones the purchase detail condition and runs a new BCS4A00 on the clone inside
 * the inherited Invoke, passing the caller id.
 */
using System.Collections.Generic;
using TORMETO.BaseFramework;
using TORMETO.Pelrinix.BusinessComponent;
using TORMETO.Pelrinix.BusinessEntity;

namespace TORMETO.Pelrinix.ClientProxy
{
    /// <summary>
    /// 仕入明細表のクライアントプロキシです。
    /// </summary>
    public class CPS4A00 : CPPelrinixBase
    {
        /// <summary>
        /// 仕入明細表の行を計算します。条件はビジネスコンポーネントに複製して渡します。
        /// </summary>
        public virtual BusinessEntityResult<List<BES4A00>> CalculateOutput(string callerId, BES4A00Condition condition)
        {
            // Only the clone reaches the component; the caller's condition object is not handed
            // over.
            BES4A00Condition target = condition.Clone();
            return this.Invoke(callerId, () => new BCS4A00().CalculateOutput(target));
        }
    }
}
