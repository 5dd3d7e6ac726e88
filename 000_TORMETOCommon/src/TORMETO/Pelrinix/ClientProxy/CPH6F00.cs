/*
 * Client proxy for the unsettled list. CalculateOutput clones the condition and passes the copy to
 * a new BCH6F00 through the base Invoke, under callerId's call context.
 */
using System.Collections.Generic;
using TORMETO.BaseFramework;
using TORMETO.Pelrinix.BusinessComponent;
using TORMETO.Pelrinix.BusinessEntity;

namespace TORMETO.Pelrinix.ClientProxy
{
    /// <summary>
    /// 未決済一覧表のクライアントプロキシです。
    /// </summary>
    public class CPH6F00 : CPPelrinixBase
    {
        /// <summary>
        /// 一覧表の行を計算します。条件はビジネスコンポーネントに複製して渡します。
        /// </summary>
        public virtual BusinessEntityResult<List<BEH6F00>> CalculateOutput(string callerId, BEH6F00Condition condition)
        {
            // The copy is taken before Invoke sets the context, and only target is captured by the
            // delegate.
            BEH6F00Condition target = condition.Clone();
            return this.Invoke(callerId, () => new BCH6F00().CalculateOutput(target));
        }
    }
}
