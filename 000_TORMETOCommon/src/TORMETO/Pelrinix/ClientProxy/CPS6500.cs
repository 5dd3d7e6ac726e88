/*
 * CalculateOutput clones the due-date detail condition and runs a new BCS6500 on that clone
 * through the inherited Invoke with the caller id.
 */
using System.Collections.Generic;
using TORMETO.BaseFramework;
using TORMETO.Pelrinix.BusinessComponent;
using TORMETO.Pelrinix.BusinessEntity;

namespace TORMETO.Pelrinix.ClientProxy
{
    /// <summary>
    /// 支払手形・電子記録債務の期日別明細表のクライアントプロキシです。
    /// </summary>
    public class CPS6500 : CPPelrinixBase
    {
        /// <summary>
        /// 明細表の行を計算します。条件はビジネスコンポーネントに複製して渡します。
        /// </summary>
        public virtual BusinessEntityResult<List<BES6500>> CalculateOutput(string callerId, BES6500Condition condition)
        {
            // The clone and cast happen before Invoke, so a null condition or a wrong type fails
            // here.
            BES6500Condition target = (BES6500Condition)condition.Clone();
            return this.Invoke(callerId, () => new BCS6500().CalculateOutput(target));
        }
    }
}
