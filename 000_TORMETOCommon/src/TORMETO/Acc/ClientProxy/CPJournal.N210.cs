/*
 * Adds to CPJournal a search for slip headers only: the condition goes unchanged to a new
 * BCJournal created in the lambda that CPInProcess.Call runs under the caller id.
 */
using System.Collections.Generic;
using TORMETO.Acc.BusinessComponent;
using TORMETO.Acc.BusinessEntity;
using TORMETO.BaseFramework;

namespace TORMETO.Acc.ClientProxy
{
    public partial class CPJournal
    {
        /// <summary>伝票ヘッダー ID の条件に合う伝票のヘッダーの一覧を取得します。</summary>
        public virtual BusinessEntityResult<List<BEInputSlipHeader>> FindHeader(string callerId, BEInputSlipCondition condition)
        {
            return CPInProcess.Call(callerId, () => new BCJournal().FindHeader(condition));
        }
    }
}
