/*
 * CalculateOutput clones the arrangement detail condition, then runs a new BCS3B00 on that clone
 * through the inherited Invoke with the caller id.
 */
using System.Collections.Generic;
using TORMETO.BaseFramework;
using TORMETO.Pelrinix.BusinessComponent;
using TORMETO.Pelrinix.BusinessEntity;

namespace TORMETO.Pelrinix.ClientProxy
{
    /// <summary>
    /// 手配明細表のクライアントプロキシです。
    /// </summary>
    public class CPS3B00 : CPPelrinixBase
    {
        /// <summary>
        /// 手配明細表の行を計算します。条件はビジネスコンポーネントに複製して渡します。
        /// </summary>
        public virtual BusinessEntityResult<List<BES3B00>> CalculateOutput(string callerId, BES3B00Condition condition)
        {
            // The clone and cast happen before Invoke, so a null condition or a wrong type fails
            // here.
            BES3B00Condition target = (BES3B00Condition)condition.Clone();
            return this.Invoke(callerId, () => new BCS3B00().CalculateOutput(target));
        }
    }
}
