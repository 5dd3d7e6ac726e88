/*
 * Builds the header list for a set of header IDs. The query converts each journal into an input
 * slip and keeps only its header, so header fields match those returned by the other read paths.
 */
using System.Collections.Generic;
using System.Linq;
using TORMETO.Acc.BusinessEntity;
using TORMETO.BaseFramework;
using TORMETO.BaseFramework.BusinessComponent;

namespace TORMETO.Acc.BusinessComponent
{
    public partial class BCJournal
    {
        /// <summary>
        /// 伝票ヘッダー ID の条件（condition.HeaderId / HeaderIdCollection と HeaderIdOperator）に合う伝票のヘッダーの一覧を返します。
        /// 削除した伝票も含みます。
        /// </summary>
        public virtual BusinessEntityResult<List<BEInputSlipHeader>> FindHeader(BEInputSlipCondition condition)
        {
            var result = new BusinessEntityResult<List<BEInputSlipHeader>>();
            OpenDataSession(SessionBehavior.OpenIfNot);
            var headerCondition = new BEJournalHeaderCondition
            {
                Id = condition.HeaderId,
                IdCollection = condition.HeaderIdCollection,
                IdOperator = condition.HeaderIdOperator,
            };
            // Setting the state operator to None removes the state filter; otherwise the condition
            // would apply its own state test.
            headerCondition.StateOperator = WhereQueryOperator.None;
            result.Target = CreateDAJournal().SelectJournal(headerCondition, false).Select(journal => ToInputSlip(journal).Header).ToList();
            return result;
        }
    }
}
