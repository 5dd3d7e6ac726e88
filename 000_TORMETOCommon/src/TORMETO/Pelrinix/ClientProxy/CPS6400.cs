/*
 * CalculateOutput clones the payment record condition and runs a new BCS6400 on the clone through
 * the inherited Invoke with the caller id.
 */
using System.Collections.Generic;
using TORMETO.BaseFramework;
using TORMETO.Pelrinix.BusinessComponent;
using TORMETO.Pelrinix.BusinessEntity;

namespace TORMETO.Pelrinix.ClientProxy
{
    /// <summary>
    /// 支払実績表のクライアントプロキシです。
    /// </summary>
    public class CPS6400 : CPPelrinixBase
    {
        /// <summary>
        /// 支払実績表の行を計算します。条件はビジネスコンポーネントに複製して渡します。
        /// </summary>
        public virtual BusinessEntityResult<List<BES6400>> CalculateOutput(string callerId, BES6400Condition condition)
        {
            // The cast back to BES6400Condition throws InvalidCastException if Clone yields
            // another type.
            BES6400Condition target = (BES6400Condition)condition.Clone();
            return this.Invoke(callerId, () => new BCS6400().CalculateOutput(target));
        }
    }
}
