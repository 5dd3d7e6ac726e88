/*
 * CPH4100 gives two read paths over sales slips: Find returns full BEInputSYK rows and FindSimple
 * returns BEInputSearchResult rows. Each method clones the condition on its own and builds its own
 * BCH4100 inside a lambda run by the base class Invoke.
 */
using System.Collections.Generic;
using TORMETO.BaseFramework;
using TORMETO.Pelrinix.BusinessComponent;
using TORMETO.Pelrinix.BusinessEntity;

namespace TORMETO.Pelrinix.ClientProxy
{
    /// <summary>
    /// 売上伝票（H4100）のクライアントプロキシです。
    /// </summary>
    public class CPH4100 : CPPelrinixBase
    {
        /// <summary>
        /// 条件に合う売上伝票を、見出し・明細・合計とともに読みます。条件はビジネスコンポーネントに複製して渡します。
        /// </summary>
        public virtual BusinessEntityResult<List<BEInputSYK>> Find(string callerId, BEInputCondition condition)
        {
            // The cast throws InvalidCastException if Clone returns a type other than
            // BEInputCondition; the lambda captures only this result.
            BEInputCondition target = (BEInputCondition)condition.Clone();
            return this.Invoke(callerId, () => new BCH4100().Find(target));
        }

        /// <summary>
        /// 条件に合う売上伝票の一覧（見出しだけ）を読みます。
        /// </summary>
        public virtual BusinessEntityResult<List<BEInputSearchResult>> FindSimple(string callerId, BEInputCondition condition)
        {
            // This path uses a separate Clone and a separate BCH4100 instance, so no state is
            // shared with Find.
            BEInputCondition target = (BEInputCondition)condition.Clone();
            return this.Invoke(callerId, () => new BCH4100().FindSimple(target));
        }
    }
}
