/*
 * Chooses which row templates each record prints with in this report layout, and adds separator,
 * follow-up and blank rows around records. SetMeisaiRowType gives a detail record its main RowType
 * and queues extra templates in AnyRowTypes. OnBeforeRecordOutput checks whether the main row and
 * the queued rows can print together, requesting a page break if not, and puts separator lines
 * before total records. OnAfterRecordOutput then emits the queued rows and adds blank spacer rows
 * between groups. Edit output skips both hooks.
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
    internal class ReportOutputDocumentSyohin : S2300OutputDocumentBase
    {
        
        #region 出力行制御

        protected override void SetMeisaiRowType(DocumentContext context)
        {
            // Only the first condition in the header list is read, so the header must be a
            // List<BES2300Condition> with at least one entry.
            var condition = (context.Header as List<BES2300Condition>)[0];
            var dataRow = (context.Record as S2300OutputEntity);
            // A Key2 of one of these three codes is what allows a second-name row when no Kikaku
            // row is printed.
            var hasKey2Mei2 =
                condition.Key2 == KomokuID.TorihikisakiCode ||
                condition.Key2 == KomokuID.JigyosyoCode ||
                condition.Key2 == KomokuID.BumonCode;
            var hasSyohinMei2 = this.HasSyohinMei2Row(condition, dataRow.SyohinMei2);
            var hasKikakuRow = this.HasKikakuRow(condition, dataRow);
            var hasKey3Mei2 = !dataRow.Key3Mei2.IsNullOrEmpty();


            // Every detail record prints the main template; extra templates are queued in
            // AnyRowTypes in print order and emitted after the record by OnAfterRecordOutput.
            dataRow.RowType = "RowDefault_GeneralCommodity";

            // Example: with a Kikaku row, a non-empty Key3Mei2 and a SyohinMei2 row, the order is
            // main, Mei2, SyohinMei2, Kikaku. Without a Kikaku row at most one extra row is added,
            // and SyohinMei2 wins over the Key2-based Mei2 row.
            if (hasKikakuRow)
            {
                if (hasKey3Mei2)
                {
                    // In this branch the Mei2 row depends on Key3Mei2, not on Key2.
                    dataRow.AnyRowTypes.Add("RowDefault_Mei2");
                    if (hasSyohinMei2) { dataRow.AnyRowTypes.Add("RowDefault_SyohinMei2"); }
                    dataRow.AnyRowTypes.Add("RowDefault_Kikaku");
                }
                else
                {
                    if (hasSyohinMei2) { dataRow.AnyRowTypes.Add("RowDefault_SyohinMei2"); }
                    dataRow.AnyRowTypes.Add("RowDefault_Kikaku");
                }
            }
            else
            {
                if (hasSyohinMei2)
                {
                    dataRow.AnyRowTypes.Add("RowDefault_SyohinMei2");
                }
                else if (hasKey2Mei2)
                {
                    dataRow.AnyRowTypes.Add("RowDefault_Mei2");
                }
            }
        }

        protected override void OnBeforeRecordOutput(DocumentContext context)
        {
            if (context.OutputType == OutputType.Edit) { return; }
            S2300OutputEntity dataRow = context.Record as S2300OutputEntity;

            if (dataRow.DataKubun == BES2300.DataKubunType.Meisai)
            {
                // A copy is taken so adding RowType does not change the record's own AnyRowTypes,
                // which OnAfterRecordOutput later iterates.
                var rowType = new List<String>(dataRow.AnyRowTypes);
                rowType.Add(dataRow.RowType);
                // The main row and all queued rows are checked together, so a break moves the
                // whole group to the next page.
                if (!context.IsPrintAbleRow(rowType))
                {
                    //  改ページ
                    context.NextPage = true;
                }
            }
            else
            {
                if (dataRow.DataKubun == BES2300.DataKubunType.Key1Total || dataRow.DataKubun == BES2300.DataKubunType.Key2Total)
                {
                    // The separator is a copy of the total record with only RowType changed; Key1
                    // and Key2 totals get RowKey1Key2Line, the grand total RowKikanLine, and other
                    // kinds get nothing.
                    InsertRow(new S2300OutputEntity(dataRow) { RowType = "RowKey1Key2Line" });
                }
                else if (dataRow.DataKubun == BES2300.DataKubunType.GrandTotal)
                {
                    InsertRow(new S2300OutputEntity(dataRow) { RowType = "RowKikanLine" });
                }
            }
        }

        protected override void OnAfterRecordOutput(DocumentContext context)
        {
            if (context.OutputType == OutputType.Edit) { return; }
            S2300OutputEntity dataRow = context.Record as S2300OutputEntity;

            if (dataRow.DataKubun == BES2300.DataKubunType.Meisai)
            {
                // Rows are inserted in the order they were queued, each a copy of the detail
                // record with only RowType changed.
                dataRow.AnyRowTypes.ForEach(
                    (type) =>
                    {
                        InsertRow(new S2300OutputEntity(dataRow) { RowType = type });
                    }
                    );
            }
            else if ((dataRow.DataKubun == BES2300.DataKubunType.Denpyo) || (dataRow.DataKubun == BES2300.DataKubunType.Key2Total))
            {
                // 空行挿入
                S2300OutputEntity nextRecord = context.PeekNextRecord() as S2300OutputEntity;
                // On the last record there is no next record, so no trailing blank row is added.
                if (nextRecord != null)
                {
                    // A blank row is added only when a Denpyo or Key2Total record is followed by a
                    // Denpyo or detail record.
                    if (nextRecord.DataKubun == BES2300.DataKubunType.Denpyo ||
                        nextRecord.DataKubun == BES2300.DataKubunType.Meisai)
                    {
                        InsertRow(new S2300OutputEntity(dataRow) { RowType = "RowBlank" });
                    }
                }
            }
        }
        #endregion

    }
}
