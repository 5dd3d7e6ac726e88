/*
 * Client proxy for the receivables balance. CalculateOutput copies the condition with
 * CloneBySerializer and runs a new BCH7400's CalculateOutput through the base Invoke, under
 * callerId's call context.
 */
using System.Collections.Generic;
using TORMETO.BaseFramework;
using TORMETO.Pelrinix.BusinessComponent;
using TORMETO.Pelrinix.BusinessEntity;

namespace TORMETO.Pelrinix.ClientProxy
{
    /// <summary>
    /// 売掛金残高表のクライアントプロキシです。
    /// </summary>
    public class CPH7400 : CPPelrinixBase
    {
        /// <summary>
        /// 売掛金の残高を計算します。条件はビジネスコンポーネントに複製して渡します。
        /// </summary>
        public virtual BusinessEntityResult<List<BEH7400>> CalculateOutput(string callerId, BEH7400Condition condition)
        {
            // The copy is taken before Invoke sets the context, so a copy failure throws before
            // any context is set.
            BEH7400Condition target = (BEH7400Condition)condition.CloneBySerializer();
            return this.Invoke(callerId, () => new BCH7400().CalculateOutput(target));
        }
    }
}
