/*
 * CalculateOutput clones the receiving detail condition and lets the inherited Invoke run a new
 * BCS2500 on the clone, passing the caller id.
 */
using System.Collections.Generic;
using TORMETO.BaseFramework;
using TORMETO.Pelrinix.BusinessComponent;
using TORMETO.Pelrinix.BusinessEntity;

namespace TORMETO.Pelrinix.ClientProxy
{
    /// <summary>
    /// 入荷明細表のクライアントプロキシです。
    /// </summary>
    public class CPS2500 : CPPelrinixBase
    {
        /// <summary>
        /// 入荷明細表の行を計算します。条件はビジネスコンポーネントに複製して渡します。
        /// </summary>
        public virtual BusinessEntityResult<List<BES2500>> CalculateOutput(string callerId, BES2500Condition condition)
        {
            // The caller keeps its own condition object; only the clone reaches the component.
            BES2500Condition target = condition.Clone();
            return this.Invoke(callerId, () => new BCS2500().CalculateOutput(target));
        }
    }
}
