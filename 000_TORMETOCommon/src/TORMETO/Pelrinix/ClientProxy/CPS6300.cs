/*
 * CalculateOutput clones the payment detail condition, then has the inherited Invoke run a new
 * BCS6300 on the clone with the caller id.
 */
using System.Collections.Generic;
using TORMETO.BaseFramework;
using TORMETO.Pelrinix.BusinessComponent;
using TORMETO.Pelrinix.BusinessEntity;

namespace TORMETO.Pelrinix.ClientProxy
{
    /// <summary>
    /// 支払明細表のクライアントプロキシです。
    /// </summary>
    public class CPS6300 : CPPelrinixBase
    {
        /// <summary>
        /// 支払明細表の行を計算します。条件はビジネスコンポーネントに複製して渡します。
        /// </summary>
        public virtual BusinessEntityResult<List<BES6300>> CalculateOutput(string callerId, BES6300Condition condition)
        {
            // The caller's condition stays with the caller; only the clone is captured by the
            // lambda.
            BES6300Condition target = condition.Clone();
            return this.Invoke(callerId, () => new BCS6300().CalculateOutput(target));
        }
    }
}
