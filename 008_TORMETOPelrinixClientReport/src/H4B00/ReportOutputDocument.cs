/*
 * Adds page-break and extra-row handling around each record in non-EDOC output. Before a data row
 * is written, its own row type and its extra row types go together to context.IsPrintAbleRow, and
 * a false result sets NextPage. After the row is written, one copy is inserted for each extra row
 * type, so the check and the insertions cover the same set of rows. Key2Row subtotals get a blank
 * row when a data, M or force record follows.
 */
using System.Collections.Generic;
using TORMETO.BaseFramework;
using TORMETO.Pelrinix.Common;
using static TORMETO.Pelrinix.BusinessEntity.BEH4B00;
using TORMETO.OutputTools;

namespace TORMETO.Pelrinix.Client.Report.H4B00
{
    internal class ReportOutputDocument : H4B00OutputDocumentBase
    {
        protected override void OnBeforeRecordOutput(DocumentContext context)
        {
            if (context.OutputType == OutputType.EDOC)
            {
                return;
            }

            var entity = context.Record as H4B00OutputEntity;
            if (entity.DataKubun == DataKubunType.DataRow)
            {
                // 行出力イベントで改ページを制御します
                var pv_keys = new List<string>(entity.AnyRowTypes);
                pv_keys.Add(entity.RowType);

                var pv_type = context.IsPrintAbleRow(pv_keys);

                if (!pv_type)
                {
                    context.NextPage = true;
                }
            }
        }

        protected override void OnAfterRecordOutput(DocumentContext context)
        {
            if (context.OutputType == OutputType.EDOC)
            {
                return;
            }

            var pv_dataRow = context.Record as H4B00OutputEntity;
            if ((pv_dataRow.DataKubun == DataKubunType.DataRow) ||
                (pv_dataRow.DataKubun == DataKubunType.MRow))
            {
                // 条件設定された管理外行を出力する
                pv_dataRow.AnyRowTypes.ForEach(delegate(string type)
                {
                    // Each copy is built from the current record with only RowType replaced; an
                    // empty AnyRowTypes inserts nothing.
                    this.InsertRow(new H4B00OutputEntity(pv_dataRow)
                    {
                        RowType = type
                    });
                });
            }
            else if (pv_dataRow.DataKubun == DataKubunType.Key2Row)
            {
                // A null here, which includes a next record of another type, inserts no blank row.
                var pv_nextRecrod = context.PeekNextRecord() as H4B00OutputEntity;
                if (pv_nextRecrod != null
                    && (
                            (pv_nextRecrod.DataKubun == DataKubunType.DataRow)
                         || (pv_nextRecrod.DataKubun == DataKubunType.MRow)
                         || (pv_nextRecrod.DataKubun == DataKubunType.ForceRow)
                       )
                   )
                {
                    // 小計行の後に空白行を出力
                    this.InsertRow(new H4B00OutputEntity(pv_dataRow) { RowType = "RowBlank" });
                }
            }
        }
    }
}
