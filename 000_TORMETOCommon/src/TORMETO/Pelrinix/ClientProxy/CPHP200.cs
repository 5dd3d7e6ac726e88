/*
 * Client proxy for the ABC analysis. CalculateOutput copies the condition with CloneBySerializer
 * and runs a new BCHP200's CalculateOutput through the base Invoke, under callerId's call context.
 */
using System.Collections.Generic;
using TORMETO.BaseFramework;
using TORMETO.Pelrinix.BusinessComponent;
using TORMETO.Pelrinix.BusinessEntity;

namespace TORMETO.Pelrinix.ClientProxy
{
    /// <summary>
    /// ＡＢＣ分析表のクライアントプロキシです。
    /// </summary>
    public class CPHP200 : CPPelrinixBase
    {
        /// <summary>
        /// 得意先・商品の順位とランクを計算します。条件はビジネスコンポーネントに複製して渡します。
        /// </summary>
        public virtual BusinessEntityResult<List<BEHP200>> CalculateOutput(string callerId, BEHP200Condition condition)
        {
            // The copy is taken before Invoke sets the context, and only target is captured by the
            // delegate.
            BEHP200Condition target = (BEHP200Condition)condition.CloneBySerializer();
            return this.Invoke(callerId, () => new BCHP200().CalculateOutput(target));
        }
    }
}
