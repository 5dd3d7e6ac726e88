/*
 * Extends the base detail-row typing with a blank line. When a Syohin detail record gets neither a
 * SyohinMei2 row nor a KikakuKataban row, a "RowBlank" row is queued, and the base
 * OnAfterRecordOutput inserts it after the record in printed output.
 */
using System.Collections.Generic;

using TORMETO.OutputTools;
using TORMETO.Pelrinix.BusinessEntity;


namespace TORMETO.Pelrinix.Client.Report.C4300
{
    /// <summary>
    /// ＹＶＦＲ－７３Ｂ（底値見ない版）
    /// </summary>
    class ReportOutputDocument : C4300OutputDocumentBase
    {
        protected override void SetMeisaiRowType(DocumentContext context)
        {
            // The base runs first so that AnyRowTypes already holds any SyohinMei2 or
            // KikakuKataban types before the emptiness check below.
            base.SetMeisaiRowType(context);
            C4300OutputEntity dataRow = context.Record as C4300OutputEntity;
            BEC4300Condition condition = (context.Header as List<BEC4300Condition>)[0];
            if (condition.Key3 == KomokuID.Syohin)
            {
                // The blank row is added only when the base queued nothing. Records that already
                // have an extra row are left as they are.
                if (dataRow.RowType == C4300RowType.RowDefault && dataRow.AnyRowTypes.Count == 0)
                {
                    dataRow.AnyRowTypes.Add("RowBlank");
                }
            }
        }
    }
}
