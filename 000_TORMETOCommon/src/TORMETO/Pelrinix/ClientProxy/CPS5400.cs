/*
 * CalculateOutput passes a CloneBySerializer result of the payment schedule condition to a new
 * BCS5400, which runs through the inherited Invoke with the caller id.
 */
using System.Collections.Generic;
using TORMETO.BaseFramework;
using TORMETO.Pelrinix.BusinessComponent;
using TORMETO.Pelrinix.BusinessEntity;

namespace TORMETO.Pelrinix.ClientProxy
{
    /// <summary>
    /// 支払予定表のクライアントプロキシです。
    /// </summary>
    public class CPS5400 : CPPelrinixBase
    {
        /// <summary>
        /// 支払予定を計算します。条件はビジネスコンポーネントに複製して渡します。
        /// </summary>
        public virtual BusinessEntityResult<List<BES5400>> CalculateOutput(string callerId, BES5400Condition condition)
        {
            // The cast back throws InvalidCastException if CloneBySerializer returns another type.
            BES5400Condition target = (BES5400Condition)condition.CloneBySerializer();
            return this.Invoke(callerId, () => new BCS5400().CalculateOutput(target));
        }
    }
}
