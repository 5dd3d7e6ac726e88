/*
 * Tabular output document: it replaces the page-break and row-insert hooks with empty ones and
 * instead assigns one row type per record in SetRowType.
 */
using System.Collections.Generic;
using TORMETO.BaseFramework;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.Common;
using TORMETO.OutputTools;

namespace TORMETO.Pelrinix.Client.Report.H4G00
{
    class ReportOutputDocumentTable :H4G00OutputDocumentBase
    {
        /// <summary>
        /// Left empty so the table form requests no page breaks of its own.
        /// </summary>
        protected override void OnBeforeRecordOutput(DocumentContext context)
        {
        }

        /// <summary>
        /// Left empty so no extra rows are inserted after a record.
        /// </summary>
        protected override void OnAfterRecordOutput(DocumentContext context)
        {
        }


        protected override void SetRowType(DocumentContext context)
        {
            var be = (H4G00OutputEntity)context.Record;
            var condition = ((List<BEH4G00Condition>)context.Header)[0];
            var have3LineRow = this.Has3LineRow(condition);
            // SyohinMei2 and the Kikaku, Color and Size flags count only when Key3 is SyohinKey.
            var isSyohinMei2 = condition.IsSyohinMei2 && condition.Key3 == KomokuID.SyohinKey;
            var isKikaku = (condition.IsKikaku || condition.IsColor || condition.IsSize) && condition.Key3 == KomokuID.SyohinKey;
            switch (be.DataKubun)
            {
                case BEH4G00.DataKubunType.Tsj10:
                    if (context.OutputType == OutputType.Excel)
                    {
                        be.RowType = "RowDefault";
                    }
                    else
                    {
                        // Priority is 3-line, then SyohinMei2, then KikakuKataban; e.g. SyohinKey
                        // with IsSyohinMei2 and IsSize but no 3-line row gives RowSyohinMei2.
                        if (have3LineRow)
                        {
                            be.RowType = "RowDefault_3Line";
                        }
                        else if (isSyohinMei2)
                        {
                            be.RowType = "RowSyohinMei2";
                        }
                        else if (isKikaku)
                        {
                            be.RowType = "RowKikakuKataban";
                        }
                        else
                        {
                            be.RowType = "RowDefault";
                        }
                    }
                    break;
                case BEH4G00.DataKubunType.Key2:
                    // Key2 rows use the 3-line type only for print output; Excel always gets
                    // RowKey2.
                    if (have3LineRow && context.OutputType != OutputType.Excel)
                    {
                        be.RowType = "RowKey2_3Line";
                    }
                    else
                    {
                        be.RowType = "RowKey2";
                    }
                    // Records of any other DataKubun keep whatever RowType they already had.
                    break;
            }
        }
    }
}
