/*
 * Picks the row layout name for each record of the table output from its DataKubun, the first
 * header condition and the output type. Excel output always gets the plain one-line names. Other
 * output uses the _3Line names when Has3LineRow holds for the condition, and detail rows can also
 * take the SyohinMei2 or KikakuKataban layouts when Key3 is the lot key. The before and after
 * record hooks are overridden with empty bodies and do not call the base ones.
 */
namespace TORMETO.Pelrinix.Client.Report.S4B00
{
    using TORMETO.BaseFramework;
    using TORMETO.Pelrinix.BusinessEntity;
    using static TORMETO.Pelrinix.BusinessEntity.BES4B00;
    using TORMETO.Pelrinix.Common;
    using TORMETO.OutputTools;
    using System.Collections.Generic;

    internal class ReportOutputDocumentTable : S4B00OutputDocumentBase
    {
        protected override void OnBeforeRecordOutput(DocumentContext context) { }

        protected override void OnAfterRecordOutput(DocumentContext context) { }

        protected override void SetRowType(DocumentContext context)
        {
            var dataRow = context.Record as S4B00OutputEntity;
            // Only the first condition in the header list is read; the header must be a
            // List<BES4B00Condition> with at least one entry.
            var condition = (context.Header as List<BES4B00Condition>)[0];
            var is3lineRow = this.Has3LineRow(condition);
            //商品名２か
            var isSyohinMei2 = condition.IsSyohinMei2
                && condition.Key3 == KomokuID.LotKey;
            //規格/型番フィールドがあるかどうか
            var isKikakuKataban = (condition.IsKikaku
                        || condition.IsColor
                        || condition.IsSize)
                        && condition.Key3 == KomokuID.LotKey;

            // A DataKubun not listed in the switch keeps whatever RowType it already had.
            switch (dataRow.DataKubun)
            {
                case DataKubunType.Key2:
                    if (is3lineRow && context.OutputType != OutputType.Excel)
                        dataRow.RowType = "RowKey2_3Line";
                    else
                        dataRow.RowType = "RowKey2";
                    break;

                case DataKubunType.Detail:
                case DataKubunType.Kanrigai:

                    // The checks run in a fixed priority: 3-line first, then SyohinMei2, then
                    // KikakuKataban. For example, a non-Excel detail row with Key3 set to LotKey
                    // and both IsSyohinMei2 and IsColor set gets RowSyohinMei2, unless Has3LineRow
                    // is true, in which case it gets RowDefault_3Line.
                    if (context.OutputType != OutputType.Excel)
                    {
                        if (is3lineRow)
                            dataRow.RowType = "RowDefault_3Line";
                        else if (isSyohinMei2)
                            dataRow.RowType = "RowSyohinMei2";
                        else if (isKikakuKataban)
                            dataRow.RowType = "RowKikakuKataban";
                        else
                            dataRow.RowType = "RowDefault";
                    }
                    else
                        dataRow.RowType = "RowDefault";
                    break;

                // Total, Key1Total and KikanTotal follow the same pattern: the _3Line name is used
                // only for non-Excel output with a 3-line layout.
                case DataKubunType.Total:
                    if (is3lineRow && context.OutputType != OutputType.Excel)
                        dataRow.RowType = "RowKey2Total_3Line";
                    else
                        dataRow.RowType = "RowKey2Total";
                    break;

                case DataKubunType.Key1Total:
                    if (is3lineRow && context.OutputType != OutputType.Excel)
                        dataRow.RowType = "RowKey1Total_3Line";
                    else
                        dataRow.RowType = "RowKey1Total";
                    break;

                case DataKubunType.KikanTotal:
                    if (is3lineRow && context.OutputType != OutputType.Excel)
                        dataRow.RowType = "RowKikanTotal_3Line";
                    else
                        dataRow.RowType = "RowKikanTotal";
                    break;
            }
        }
    }
}
