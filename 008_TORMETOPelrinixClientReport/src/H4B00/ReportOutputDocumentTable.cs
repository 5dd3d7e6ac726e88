/*
 * Chooses the row template name for each record of the table layout. The choice depends on the
 * record's DataKubun, the first search condition in the header, and whether the output is EDOC.
 * Total and force rows pick a 3-line variant only when the condition calls for 3-line rows and the
 * output is not EDOC; data rows have a longer priority chain. The before and after record hooks
 * are overridden empty, so this layout adds no page-break or inserted-row handling there.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using TORMETO.BaseFramework;
using TORMETO.Controls;
using TORMETO.Pelrinix.Common;
using TORMETO.Pelrinix.BusinessEntity;
using static TORMETO.Pelrinix.BusinessEntity.BEH4B00;
using TORMETO.Pelrinix.ClientProxy;
using TORMETO.Pelrinix.ClTools;
using TORMETO.Pelrinix.UIParts;
using TORMETO.OutputTools;

namespace TORMETO.Pelrinix.Client.Report.H4B00
{
    internal class ReportOutputDocumentTable : H4B00OutputDocumentBase
    {
        protected override void OnBeforeRecordOutput(DocumentContext context)
        {

        }

        protected override void OnAfterRecordOutput(DocumentContext context)
        {

        }

        protected override void SetRowType(DocumentContext context)
        {
            var entity = context.Record as H4B00OutputEntity;
            // Only the first condition in the header list is used; the cast and the index assume
            // the header holds a non-empty List<BEH4B00Condition>.
            var table = (context.Header as List<BEH4B00Condition>)[0];

            bool is3LineRow = this.Has3LineRow(table);
            // Both flags need Key3 to be SyohinMei. For example, IsColor true with Key3 SyohinMei
            // makes isKikakuColorSizeRow true, while any other Key3 leaves both flags false.
            bool isSyohinMei2 = table.IsSyohinMei2 && table.Key3 == KomokuID.SyohinMei;
            bool isKikakuColorSizeRow = (table.IsKikaku || table.IsColor || table.IsSize) && table.Key3 == KomokuID.SyohinMei;

            // DataKubun values not listed in this switch keep whatever RowType they already had.
            switch (entity.DataKubun)
            {
                // EDOC output always gets the plain name here, whatever is3LineRow says; the same
                // rule holds for the Key2Row, Key1Row and All cases below.
                case DataKubunType.ForceRow:
                    if (is3LineRow
                        && context.OutputType != OutputType.EDOC
                        )
                    {
                        entity.RowType = "RowKey2_3Line";
                    }
                    else
                    {
                        entity.RowType = "RowKey2";
                    }
                    break;
                case DataKubunType.DataRow:
                case DataKubunType.MRow:
                    // The checks run in the order 3-line, SyohinMei2, KikakuKataban, default. With
                    // is3LineRow false and both isSyohinMei2 and isKikakuColorSizeRow true, the
                    // row gets RowSyohinMei2. EDOC output always uses RowDefault.
                    if (context.OutputType != OutputType.EDOC)
                    {
                        if (is3LineRow)
                        {
                            entity.RowType = "RowDefault_3Line";
                        }
                        else if (isSyohinMei2)
                        {
                            entity.RowType = "RowSyohinMei2";
                        }
                        else if (isKikakuColorSizeRow)
                        {
                            entity.RowType = "RowKikakuKataban";
                        }
                        else
                        {
                            entity.RowType = "RowDefault";
                        }
                    }
                    else
                    {
                        entity.RowType = "RowDefault";
                    }
                    break;
                case DataKubunType.Key2Row:
                    if (is3LineRow &&
                        context.OutputType != OutputType.EDOC)
                    {
                        entity.RowType = "RowKey2Total_3Line";
                    }
                    else
                    {
                        entity.RowType = "RowKey2Total";
                    }
                    break;
                case DataKubunType.Key1Row:
                    if (is3LineRow &&
                        context.OutputType != OutputType.EDOC)
                    {
                        entity.RowType = "RowKey1Total_3Line";
                    }
                    else
                    {
                        entity.RowType = "RowKey1Total";
                    }
                    break;
                case DataKubunType.All:
                    if (is3LineRow &&
                        context.OutputType != OutputType.EDOC)
                    {
                        entity.RowType = "RowKikanTotal_3Line";
                    }
                    else
                    {
                        entity.RowType = "RowKikanTotal";
                    }
                    break;
            }
        }
    }
}
