/*
 * Client proxy for ABC rank changes. CalculateOutput copies the condition with CloneBySerializer
 * and returns the BEHP300CL list from a new BCHP300, computed inside the base Invoke's call
 * context.
 */
using System.Collections.Generic;
using TORMETO.BaseFramework;
using TORMETO.Pelrinix.BusinessComponent;
using TORMETO.Pelrinix.BusinessEntity;

namespace TORMETO.Pelrinix.ClientProxy
{
    /// <summary>
    /// ＡＢＣランクアップダウン表のクライアントプロキシです。
    /// </summary>
    public class CPHP300 : CPPelrinixBase
    {
        /// <summary>
        /// ランクの変動を計算します。条件はビジネスコンポーネントに複製して渡します。
        /// </summary>
        public virtual BusinessEntityResult<List<BEHP300CL>> CalculateOutput(string callerId, BEHP300Condition condition)
        {
            // The copy is made before Invoke, so a copy failure throws before any context is set.
            BEHP300Condition target = (BEHP300Condition)condition.CloneBySerializer();
            return this.Invoke(callerId, () => new BCHP300().CalculateOutput(target));
        }
    }
}
