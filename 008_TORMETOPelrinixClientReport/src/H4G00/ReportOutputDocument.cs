/*
 * Line-style output document: for print output, before each Tsj10 record it checks whether the
 * record's row and its extra AnyRowTypes rows fit on the page and requests a new page if not, and
 * after output it inserts one row per extra type. Excel output skips both steps.
 */
using System;
using System.Collections.Generic;
using TORMETO.Pelrinix.Common;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.OutputTools;
using TORMETO.BaseFramework;

namespace TORMETO.Pelrinix.Client.Report.H4G00
{
    class ReportOutputDocument: H4G00OutputDocumentBase
    {
        protected override void OnBeforeRecordOutput(DocumentContext context)
        {
            // エクセルの場合は改ページ処理を行わない
            if (context.OutputType == OutputType.Excel)
            {
                return;
            }

            var dataRow = (H4G00OutputEntity)context.Record;
            if (dataRow.DataKubun == BEH4G00.DataKubunType.Tsj10)
            {
                // The main row and its extras are checked as one group, so a record never starts
                // on a page that cannot hold all of its rows.
                var currentTypeList = new List<String>(dataRow.AnyRowTypes);
                currentTypeList.Add(dataRow.RowType);

                // 今のlineで出力される行がページ内に収まらなかったら改ページ
                if (!(context.IsPrintAbleRow(currentTypeList)))
                {
                    context.NextPage = true;
                }
            }
        }

        protected override void OnAfterRecordOutput(DocumentContext context)
        {
            // エクセルの場合は他の行の出力を行わない
            if (context.OutputType == OutputType.Excel)
            {
                return;
            }

            var dataRow = (H4G00OutputEntity)context.Record;
            if (dataRow.DataKubun == BEH4G00.DataKubunType.Tsj10)
            {
                dataRow.AnyRowTypes.ForEach(type =>
                {
                    // Each inserted row is built from dataRow and differs only in RowType,
                    // following AnyRowTypes order.
                    this.InsertRow(new H4G00OutputEntity(dataRow)
                    {
                        RowType = type
                    });
                });
            }
        }
    }
}
