/*
 * Client proxy for the collection schedule. CalculateOutput clones the condition, casts the copy
 * to BEH6400Condition and runs a new BCH6400's CalculateOutput through the base Invoke, under
 * callerId's call context.
 */
using System.Collections.Generic;
using TORMETO.BaseFramework;
using TORMETO.Pelrinix.BusinessComponent;
using TORMETO.Pelrinix.BusinessEntity;

namespace TORMETO.Pelrinix.ClientProxy
{
    /// <summary>
    /// 回収予定表のクライアントプロキシです。
    /// </summary>
    public class CPH6400 : CPPelrinixBase
    {
        /// <summary>
        /// 明細表の行を計算します。条件はビジネスコンポーネントに複製して渡します。
        /// </summary>
        public virtual BusinessEntityResult<List<BEH6400>> CalculateOutput(string callerId, BEH6400Condition condition)
        {
            // The cast and copy happen before Invoke, so a failure in either throws before any
            // context is set.
            BEH6400Condition target = (BEH6400Condition)condition.Clone();
            return this.Invoke(callerId, () => new BCH6400().CalculateOutput(target));
        }
    }
}
