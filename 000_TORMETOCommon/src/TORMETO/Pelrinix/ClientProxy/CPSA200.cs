/*
 * Implements ICPSA200: the load and save members come from the base class, and CalculateOutput
 * sends a copied condition to a new BCSA200 through Invoke.
 */
using System.Collections.Generic;
using TORMETO.BaseFramework;
using TORMETO.Pelrinix.BusinessComponent;
using TORMETO.Pelrinix.BusinessEntity;

namespace TORMETO.Pelrinix.ClientProxy
{
    /// <summary>
    /// 商品別在庫一覧表のクライアントプロキシです。
    /// </summary>
    public class CPSA200 : CPPelrinixBase, ICPSA200
    {
        /// <summary>
        /// 在庫一覧の行を計算します。条件はビジネスコンポーネントに複製して渡します。
        /// </summary>
        public virtual BusinessEntityResult<List<BESA200>> CalculateOutput(string callerId, BESA200Condition condition)
        {
            // The copy is taken before Invoke, so a null condition throws here rather than inside
            // the call.
            BESA200Condition target = condition.Clone();
            return this.Invoke(callerId, () => new BCSA200().CalculateOutput(target));
        }
    }
}
