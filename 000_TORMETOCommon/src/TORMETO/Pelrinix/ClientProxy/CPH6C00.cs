/*
 * Client proxy for unpaid sales rows. CalculateOutput clones the condition and passes the copy to
 * a new BCH6C00 through the base Invoke, which sets and frees callerId's call context.
 */
using System.Collections.Generic;
using TORMETO.BaseFramework;
using TORMETO.Pelrinix.BusinessComponent;
using TORMETO.Pelrinix.BusinessEntity;

namespace TORMETO.Pelrinix.ClientProxy
{
    /// <summary>
    /// 未入金売上明細表のクライアントプロキシです。
    /// </summary>
    public class CPH6C00 : CPPelrinixBase
    {
        /// <summary>
        /// 明細表の行を計算します。条件はビジネスコンポーネントに複製して渡します。
        /// </summary>
        public virtual BusinessEntityResult<List<BEH6C00>> CalculateOutput(string callerId, BEH6C00Condition condition)
        {
            // The clone runs before Invoke, so a failure here throws before any context is set.
            BEH6C00Condition target = condition.Clone();
            return this.Invoke(callerId, () => new BCH6C00().CalculateOutput(target));
        }
    }
}
