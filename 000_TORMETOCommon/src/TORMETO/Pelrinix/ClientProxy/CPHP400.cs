/*
 * Client proxy for the ABC ranking. CalculateOutput clones and casts the condition, then runs a
 * new BCHP400's CalculateOutput through the base Invoke, under callerId's call context.
 */
using System.Collections.Generic;
using TORMETO.BaseFramework;
using TORMETO.Pelrinix.BusinessComponent;
using TORMETO.Pelrinix.BusinessEntity;

namespace TORMETO.Pelrinix.ClientProxy
{
    /// <summary>
    /// ＡＢＣランキング表（得意先別・商品別）のクライアントプロキシです。
    /// </summary>
    public class CPHP400 : CPPelrinixBase
    {
        /// <summary>
        /// ランクごとの集計を計算します。条件はビジネスコンポーネントに複製して渡します。
        /// </summary>
        public virtual BusinessEntityResult<List<BEHP400>> CalculateOutput(string callerId, BEHP400Condition condition)
        {
            // The copy is taken before Invoke sets the context, and only the copy reaches the
            // business component.
            BEHP400Condition target = (BEHP400Condition)condition.Clone();
            return this.Invoke(callerId, () => new BCHP400().CalculateOutput(target));
        }
    }
}
