/*
 * Adjusts paging and adds extra rows around each record, but only when the output is not Excel.
 * Before a detail or Kanrigai record is written, its own RowType and its AnyRowTypes are checked
 * together, so the whole group can start a new page. After that record, a copy is inserted for
 * each entry in AnyRowTypes. A Total record gets a blank row after it only when the next record is
 * a detail, Key2 or Kanrigai record.
 */
namespace TORMETO.Pelrinix.Client.Report.S4B00
{
    using TORMETO.BaseFramework;
    using TORMETO.Pelrinix.BusinessEntity;
    using static TORMETO.Pelrinix.BusinessEntity.BES4B00;
    using TORMETO.Pelrinix.Common;
    using TORMETO.OutputTools;
    using System.Collections.Generic;

    internal class ReportOutputDocument : S4B00OutputDocumentBase
    {
        protected override void OnBeforeRecordOutput(DocumentContext context)
        {
            if (context.OutputType == OutputType.Excel)
                return;
            
            var dataRow = context.Record as S4B00OutputEntity;
            if (dataRow.DataKubun == DataKubunType.Detail || dataRow.DataKubun == DataKubunType.Kanrigai)
            {
                // AnyRowTypes is copied so that adding the row's own type leaves it unchanged;
                // OnAfterRecordOutput later walks that list, and an extra entry would insert an
                // extra copy of the row.
                var anyRowTypes = new List<string>(dataRow.AnyRowTypes);
                anyRowTypes.Add(dataRow.RowType);

                // When IsPrintAbleRow rejects the combined list of row types, NextPage makes this
                // record and its extra rows begin on the following page.
                if (!context.IsPrintAbleRow(anyRowTypes))
                    context.NextPage = true;
            }
        }

        protected override void OnAfterRecordOutput(DocumentContext context)
        {
            if (context.OutputType == OutputType.Excel)
                return;
            var dataRow = context.Record as S4B00OutputEntity;
            if (dataRow.DataKubun == DataKubunType.Detail || dataRow.DataKubun == DataKubunType.Kanrigai)
            {
                dataRow.AnyRowTypes.ForEach(type =>
                {
                    // Each copy is built from dataRow, so it shares the record's data and differs
                    // only in RowType.
                    this.InsertRow(new S4B00OutputEntity(dataRow)
                    {
                        RowType = type,
                    });
                });
            }
            else if (dataRow.DataKubun == DataKubunType.Total)
            {
                var nextRec = context.PeekNextRecord() as S4B00OutputEntity;
                // If there is no following record, or it is not an S4B00OutputEntity, no blank row
                // is added after the Total.
                if (nextRec != null)
                {
                    if (nextRec.DataKubun == DataKubunType.Detail
                        || nextRec.DataKubun == DataKubunType.Key2
                        || nextRec.DataKubun == DataKubunType.Kanrigai
                        )
                    {
                        this.InsertRow(new S4B00OutputEntity(dataRow) { RowType = "RowBlank" });
                    }
                }
            }
        }
    }
}
