/*
 * Implements ICPSA400 with inherited load and save members; CalculateOutput gives a copy of the
 * condition to a new BCSA400 inside Invoke.
 */
using System.Collections.Generic;
using TORMETO.BaseFramework;
using TORMETO.Pelrinix.BusinessComponent;
using TORMETO.Pelrinix.BusinessEntity;

namespace TORMETO.Pelrinix.ClientProxy
{
    /// <summary>
    /// 商品別・在庫一覧表のクライアントプロキシです。
    /// </summary>
    public class CPSA400 : CPPelrinixBase, ICPSA400
    {
        /// <summary>
        /// 在庫一覧の行を計算します。条件はビジネスコンポーネントに複製して渡します。
        /// </summary>
        public virtual BusinessEntityResult<List<BESA400>> CalculateOutput(string callerId, BESA400Condition condition)
        {
            // The copy is taken before Invoke, so a null condition throws here rather than inside
            // the call.
            BESA400Condition target = condition.Clone();
            return this.Invoke(callerId, () => new BCSA400().CalculateOutput(target));
        }
    }
}
