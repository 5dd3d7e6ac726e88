/*
 * The class implements ICPS4C00: CalculateOutput clones the purchase ranking condition and runs a
 * new BCS4C00 on it through the inherited Invoke with the caller id.
 */
using System.Collections.Generic;
using TORMETO.BaseFramework;
using TORMETO.Pelrinix.BusinessComponent;
using TORMETO.Pelrinix.BusinessEntity;

namespace TORMETO.Pelrinix.ClientProxy
{
    /// <summary>
    /// 仕入順位表のクライアントプロキシです。
    /// </summary>
    public class CPS4C00 : CPPelrinixBase, ICPS4C00
    {
        /// <summary>
        /// 順位表の行を計算します。条件はビジネスコンポーネントに複製して渡します。
        /// </summary>
        public virtual BusinessEntityResult<List<BES4C00>> CalculateOutput(string callerId, BES4C00Condition condition)
        {
            // The clone is made once, outside the lambda that Invoke runs.
            BES4C00Condition target = condition.Clone();
            return this.Invoke(callerId, () => new BCS4C00().CalculateOutput(target));
        }
    }
}
