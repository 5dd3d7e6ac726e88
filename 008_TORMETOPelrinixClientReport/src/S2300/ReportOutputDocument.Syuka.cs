/*
 * Sets row templates and inserts separator, follow-up and blank rows for a second layout that uses
 * the same three hooks as the other output document. Its rules differ in three ways. Detail
 * records queue the SyohinMei2 and Kikaku rows independently. A DenpyoTotal separator appears only
 * when IsDispDenpyoTotal is set. Key1, Key2 and grand totals share one total line. Edit output
 * skips both hooks.
 */
using System;
using System.Collections.Generic;
using TORMETO.BaseFramework;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.Common;
using TORMETO.Pelrinix.Tools;
using TORMETO.OutputTools;

namespace TORMETO.Pelrinix.Client.Report.S2300
{
    internal class ReportOutputDocumentSyuka : S2300OutputDocumentBase
    {
        
        #region 出力行制御

        protected override void SetMeisaiRowType(DocumentContext context)
        {
            var condition = (context.Header as List<BES2300Condition>)[0];
            var dataRow = (context.Record as S2300OutputEntity);
            var hasSyohinMei2 = this.HasSyohinMei2Row(condition, dataRow.SyohinMei2);
            var hasKikakuRow = this.HasKikakuRow(condition, dataRow);

            dataRow.RowType = "RowDefault_GeneralCommodity";
            // Both checks are independent, so with both true the record prints main, SyohinMei2,
            // Kikaku in that order.
            if (hasSyohinMei2)
            {
                dataRow.AnyRowTypes.Add("RowDefault_SyohinMei2");
            }
            if (hasKikakuRow)
            {
                dataRow.AnyRowTypes.Add("RowDefault_Kikaku");
            }
        }

        protected override void OnBeforeRecordOutput(DocumentContext context)
        {
            if (context.OutputType == OutputType.Edit) { return; }
            S2300OutputEntity dataRow = context.Record as S2300OutputEntity;

            // Besides detail rows, only DenpyoTotal, Key1Total, Key2Total and GrandTotal records
            // get a separator line before them.
            if (dataRow.DataKubun == BES2300.DataKubunType.Meisai)
            {
                // The list is copied so the main RowType is not added to the queued rows that
                // OnAfterRecordOutput emits.
                var rowType = new List<String>(dataRow.AnyRowTypes);
                rowType.Add(dataRow.RowType);
                if (!context.IsPrintAbleRow(rowType))
                {
                    //  改ページ
                    context.NextPage = true;
                }
            }
            else if (dataRow.DataKubun == BES2300.DataKubunType.DenpyoTotal)
            {
                // 伝票合計
                if (dataRow.IsDispDenpyoTotal)
                {
                    // A denpyo total hidden by IsDispDenpyoTotal gets no separator, matching the
                    // blank-row rule below.
                    InsertRow(new S2300OutputEntity(dataRow) { RowType = "RowDenpyoTotalLine" });
                }
            }
            else if (dataRow.DataKubun == BES2300.DataKubunType.Key1Total ||
                dataRow.DataKubun == BES2300.DataKubunType.Key2Total ||
                dataRow.DataKubun == BES2300.DataKubunType.GrandTotal)
            {
                // 取引先集計、商品集計、総合計
                InsertRow(new S2300OutputEntity(dataRow) { RowType = "RowTotalLine" });
            }
        }

        protected override void OnAfterRecordOutput(DocumentContext context)
        {
            if (context.OutputType == OutputType.Edit) { return; }
            S2300OutputEntity dataRow = context.Record as S2300OutputEntity;

            if (dataRow.DataKubun == BES2300.DataKubunType.Meisai)
            {
                // Queued rows are emitted in order, each a copy of the record differing only in
                // RowType.
                dataRow.AnyRowTypes.ForEach(
                    (type) =>
                    {
                        InsertRow(new S2300OutputEntity(dataRow) { RowType = type });
                    }
                    );
            }
            else
            {
                // 空行挿入
                var isCreateNoLineRow =
                    (dataRow.DataKubun == BES2300.DataKubunType.Denpyo) ||
                    (dataRow.DataKubun == BES2300.DataKubunType.DenpyoTotal && dataRow.IsDispDenpyoTotal) ||
                    (dataRow.DataKubun == BES2300.DataKubunType.Key3Total) ||
                    (dataRow.DataKubun == BES2300.DataKubunType.Key2Total);
                // Key1Total and GrandTotal records never get a trailing blank row, and neither
                // does a hidden DenpyoTotal.
                if (isCreateNoLineRow)
                {
                    S2300OutputEntity nextRecord = context.PeekNextRecord() as S2300OutputEntity;
                    // No next record means the end of output, so no blank row follows.
                    if (nextRecord != null)
                    {
                        // The spacer is only placed before the start of a new Denpyo or detail
                        // group.
                        if (nextRecord.DataKubun == BES2300.DataKubunType.Denpyo ||
                            nextRecord.DataKubun == BES2300.DataKubunType.Meisai)
                        {
                            InsertRow(new S2300OutputEntity(dataRow) { RowType = "RowBlank" });
                        }
                    }
                }
            }
        }

        #endregion

    }
}
