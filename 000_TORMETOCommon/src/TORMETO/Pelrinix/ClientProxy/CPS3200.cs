/*
 * CalculateOutput clones the purchase order list condition, then runs a fresh BCS3200 on that
 * clone through the inherited Invoke with the caller id.
 */
using System.Collections.Generic;
using TORMETO.BaseFramework;
using TORMETO.Pelrinix.BusinessComponent;
using TORMETO.Pelrinix.BusinessEntity;

namespace TORMETO.Pelrinix.ClientProxy
{
    /// <summary>
    /// 発注一覧表のクライアントプロキシです。
    /// </summary>
    public class CPS3200 : CPPelrinixBase
    {
        /// <summary>
        /// 発注一覧表の行を計算します。条件はビジネスコンポーネントに複製して渡します。
        /// </summary>
        public virtual BusinessEntityResult<List<BES3200>> CalculateOutput(string callerId, BES3200Condition condition)
        {
            // The clone is taken outside the lambda, so it happens once, before Invoke starts.
            BES3200Condition target = condition.Clone();
            return this.Invoke(callerId, () => new BCS3200().CalculateOutput(target));
        }
    }
}
