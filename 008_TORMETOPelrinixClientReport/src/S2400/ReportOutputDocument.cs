/*
 * Outside preview, this lays out the product-by-month sales report page by page, keeping each
 * detail row together with its extra rows. Before a detail or condition-hit record is printed, it
 * checks whether that row and every row type in its AnyRowTypes fit on the page, and forces a page
 * break if they do not. After the record is printed, it inserts blank rows and one copy of the
 * record for each extra row type, so the earlier space check covers the rows added here.
 */
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.Common;
using TORMETO.OutputTools;
using System.Collections.Generic;

namespace TORMETO.Pelrinix.Client.Report.S2400
{
    /// <summary>
    /// 商品別月別販売分析表をページ単位で設計する際に適用する出力ロジック
    /// </summary>
    internal class ReportOutputDocument : S2400OutputDocumentBase
    {
        protected override void OnBeforeRecordOutput(DocumentContext context)
        {
            // In preview the page-fit check is skipped, so extra rows can be split across pages.
            if (context.OutputType == TORMETO.BaseFramework.OutputType.Preview)
            {
                return;
            }

            S2400OutputEntity row = context.Record as S2400OutputEntity;
            if (row.DataKubun == BES2400.DataKubunType.DefaultLine
                || row.DataKubun == BES2400.DataKubunType.CondHit)
            {
                // The list is copied so that adding the record's own row type does not change
                // AnyRowTypes, which OnAfterRecordOutput later walks; e.g. AnyRowTypes ["A"] with
                // RowType "B" checks ["A","B"].
                List<string> rowTypes = new List<string>(row.AnyRowTypes);
                rowTypes.Add(row.RowType);

                // When the main row and its follow-up rows cannot all fit, NextPage moves them
                // together onto a new page.
                if (context.IsPrintAbleRow(rowTypes) == false)
                {
                    // 規格色サイズ行の表示エリアが無い
                    context.NextPage = true;
                }
            }
        }

        protected override void OnAfterRecordOutput(DocumentContext context)
        {
            if (context.OutputType == TORMETO.BaseFramework.OutputType.Preview)
            {
                return;
            }

            S2400OutputEntity dataRow = context.Record as S2400OutputEntity;
            // The header must be a non-empty List<BES2400Condition>, and only its first element is
            // used as the print condition.
            BES2400Condition cond = (context.Header as List<BES2400Condition>)[0];
            if (dataRow.DataKubun == BES2400.DataKubunType.Key2Total)
            {
                // Peeking does not consume the next record, and the blank row is added only when a
                // new key-2 group or detail follows, not at the end or before higher totals.
                S2400OutputEntity peekNextRow = context.PeekNextRecord() as S2400OutputEntity;
                if ((peekNextRow != null) && ((peekNextRow.DataKubun == BES2400.DataKubunType.Key2Start)
                    || (peekNextRow.DataKubun == BES2400.DataKubunType.DefaultLine)
                    || (peekNextRow.DataKubun == BES2400.DataKubunType.CondHit)))
                {
                    // 空行追加
                    InsertRow(new S2400OutputEntity(dataRow)
                    {
                        RowType = "RowBlank"
                    });
                }
            }
            else if (dataRow.DataKubun == BES2400.DataKubunType.DefaultLine
                || dataRow.DataKubun == BES2400.DataKubunType.CondHit)
            {
                // A blank row is added only after a plain product detail row that has no extra
                // rows below it.
                if ((cond.Key3 == KomokuID.Syohin) && (dataRow.RowType == "RowDefault_Syohin") && (dataRow.AnyRowTypes.Count == 0))
                {
                    // 空行追加
                    InsertRow(new S2400OutputEntity(dataRow)
                    {
                        RowType = "RowBlank"
                    });
                }
                // Each extra row type gets its own copy of the record with RowType replaced,
                // inserted in list order.
                dataRow.AnyRowTypes.ForEach(type =>
                {
                    InsertRow(new S2400OutputEntity(dataRow)
                    {
                        RowType = type
                    });
                });
            }
        }

        protected override void SetMeisaiRowType(DocumentContext context)
        {
            base.SetMeisaiRowType(context);
        }
    }
}
