/*
 * Implements ICPSAB00 with inherited load and save members; CalculateOutput passes a copy of the
 * condition to a new BCSAB00 inside Invoke.
 */
using System.Collections.Generic;
using TORMETO.BaseFramework;
using TORMETO.Pelrinix.BusinessComponent;
using TORMETO.Pelrinix.BusinessEntity;

namespace TORMETO.Pelrinix.ClientProxy
{
    /// <summary>
    /// 期限切れ在庫一覧表のクライアントプロキシです。
    /// </summary>
    public class CPSAB00 : CPPelrinixBase, ICPSAB00
    {
        /// <summary>
        /// 期限切れの在庫の行を計算します。条件はビジネスコンポーネントに複製して渡します。
        /// </summary>
        public virtual BusinessEntityResult<List<BESAB00>> CalculateOutput(string callerId, BESAB00Condition condition)
        {
            // The copy is taken before Invoke, so a null condition throws here rather than inside
            // the call.
            BESAB00Condition target = condition.Clone();
            return this.Invoke(callerId, () => new BCSAB00().CalculateOutput(target));
        }
    }
}
