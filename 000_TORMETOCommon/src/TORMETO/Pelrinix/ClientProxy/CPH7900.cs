/*
 * Client proxy for the journal summary. CalculateOutput clones and casts the condition, then
 * returns the BEH7900CL list from a new BCH7900, computed inside the base Invoke's call context.
 */
using System.Collections.Generic;
using TORMETO.BaseFramework;
using TORMETO.Pelrinix.BusinessComponent;
using TORMETO.Pelrinix.BusinessEntity;

namespace TORMETO.Pelrinix.ClientProxy
{
    /// <summary>
    /// 仕訳集計表（売上・入金）のクライアントプロキシです。
    /// </summary>
    public class CPH7900 : CPPelrinixBase
    {
        /// <summary>
        /// 仕訳集計表（売上・入金）の行を計算します。条件はビジネスコンポーネントに複製して渡します。
        /// </summary>
        public virtual BusinessEntityResult<List<BEH7900CL>> CalculateOutput(string callerId, BEH7900Condition condition)
        {
            // The clone is taken before Invoke, so a failure here throws before any context is set
            // or freed.
            BEH7900Condition target = (BEH7900Condition)condition.Clone();
            return this.Invoke(callerId, () => new BCH7900().CalculateOutput(target));
        }
    }
}
