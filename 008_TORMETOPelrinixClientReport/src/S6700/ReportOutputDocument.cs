/*
 * Inserts blank padding rows after records of the transfer list report, with the layout chosen
 * from the first condition in the header list. In the amount-statement detail layout, the record
 * just before a page-total record gets blank rows up to the next multiple of 15, then one
 * RowBlank2 row. In any other layout, outside Excel, one blank row follows each record that has a
 * successor. Paging, row types and item values come from the base document class.
 */
using System.Collections.Generic;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.Common;
using static TORMETO.Pelrinix.BusinessEntity.BES6700;
using TORMETO.BaseFramework;


namespace TORMETO.Pelrinix.Client.Report.S6700
{
    internal class ReportOutputDocument : S6700OutputDocumentBase
    {
        protected override void OnBeforeRecordOutput(TORMETO.OutputTools.DocumentContext context)
        {
            if (context.OutputType == OutputType.Excel)
                return;
        }

        protected override void OnAfterRecordOutput(TORMETO.OutputTools.DocumentContext context)
        {
            List<BES6700Condition> header = context.Header as List<BES6700Condition>;
            if (header[0].OutputCategoryType == TORMETO.BaseFramework.OutputCategoryType.KingakuSyoukaisyo && header[0].OutputYoshiki == TORMETO.Pelrinix.BusinessEntity.BES6700.OutputYoshikiType.Syousai)
            {
                S6700OutputEntity entity = context.Record as S6700OutputEntity;
                S6700OutputEntity nextOutputEntity = context.PeekNextRecord() as S6700OutputEntity;    // 出力対象レコードを一つ先読みする。
                if (nextOutputEntity != null)
                    if (nextOutputEntity.DataKubun == TORMETO.Pelrinix.BusinessEntity.BES6700.DataKubunType.PageTotal)   // 頁計の場合
                    {
                        // Pads from the page total's Kensu up to a multiple of 15: Kensu 11 runs i
                        // through 11 to 14 and gives four blank rows, while Kensu 15 or 0 gives
                        // none.
                        for (int i = nextOutputEntity.Kensu; i % 15 != 0; i++)
                            InsertRow(new S6700OutputEntity(entity) { RowType = "RowBlank" });
                        InsertRow(new S6700OutputEntity(entity) { RowType = "RowBlank2" });

                    }
            }
            else
            {
                //Excel出力ではスキップする。
                if (context.OutputType == OutputType.Excel)
                    return;
                S6700OutputEntity entity = context.Record as S6700OutputEntity;

                S6700OutputEntity nextOutputEntity = context.PeekNextRecord() as S6700OutputEntity;    // 出力対象レコードを一つ先読みする。
                if (nextOutputEntity != null)
                {
                    // The last record gets no blank row, because PeekNextRecord yields no entity
                    // there.
                    InsertRow(new S6700OutputEntity(entity) { RowType = "RowBlank" });            // 空行を挿入する(出力順に注意すること)。
                }
            }
        }
    }
}
