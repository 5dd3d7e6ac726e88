/*
 * Adjusts normal-layout S5200 output in two ways. After certain subtotal rows that are followed by
 * detail rows, it inserts a blank row. It also forces a page break before a tax-rate total row
 * whose breakdown would not fit on the current page. Both hooks do nothing for Prev output. Each
 * hook looks at the current record and peeks at the next one.
 */
using System.Collections.Generic;
using TORMETO.BaseFramework;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.OutputTools;



namespace TORMETO.Pelrinix.Client.Report.S5200
{
    class ReportOutputDocumentNormal : S5200ReportOutputDocumentBase
    {
        #region Base member override
        protected override void OnAfterRecordOutput(DocumentContext context)
        {
            if (context.OutputType == OutputType.Prev) return;

            S5200OutputEntity outputEntity = context.Record as S5200OutputEntity;

            // After a Key2KeiKeigen or SummaryKey2Line row, a blank separator row is added, but
            // only when the next record is a Detail row.
            if (outputEntity.DataKubun == BES5200.DataKubunType.Key2KeiKeigen ||
              outputEntity.DataKubun == BES5200.DataKubunType.SummaryKey2Line)
            {
                if (context.PeekNextRecord() is S5200OutputEntity nextOutputEntity &&
                    nextOutputEntity.DataKubun == BES5200.DataKubunType.Detail)
                {
                    // The copy keeps the current entity's data, and only its row type becomes
                    // "RowBlank".
                    base.InsertRow(
                        new S5200OutputEntity(outputEntity)
                        {
                            RowType = "RowBlank"
                        });
                }
            }
        }
        protected override bool NeedToNextPage(DocumentContext context)
        {
            if (context.OutputType == OutputType.Prev) return false;

            // A break already requested by the base class is kept, so this method can only add
            // page breaks and never cancels one.
            bool needToNextPage = base.NeedToNextPage(context);
            if (needToNextPage == true) return needToNextPage;

            S5200OutputEntity outputEntity = context.Record as S5200OutputEntity;
            S5200OutputEntity nextOutputEntity = context.PeekNextRecord() as S5200OutputEntity;
            BES5200Condition condition = (context.Header as List<BES5200Condition>)[0];
            // The base answer stands when either record is missing, when breakdown by tax rate is
            // off, or when the next record has no breakdown list.
            if (outputEntity == null || nextOutputEntity == null ||
                !condition.IsZeiRitsuBetsuUchiwake ||
                nextOutputEntity.ZeiritsuUchiwakeList == null) return needToNextPage;

            // 「合計⾏」「軽減合計」「軽減合計」の場合改ページが必要かの判定
            // 軽減対象の品物数量+2 > 帳票の印字可能行数 なら改ページ
            if (nextOutputEntity.DataKubun == BES5200.DataKubunType.Key2KeiKeigen ||
                nextOutputEntity.DataKubun == BES5200.DataKubunType.Key1TotalKeigen ||
                nextOutputEntity.DataKubun == BES5200.DataKubunType.ALLTotalKeigen)
            {
                // The block needs one row for each breakdown entry plus two more. For example, 3
                // entries need 5 rows, so if only 4 "RowDefaultLine1" rows are printable, the page
                // breaks.
                if (nextOutputEntity.ZeiritsuUchiwakeList.Count + 2 > context.IsPrintAbleRowCount("RowDefaultLine1"))
                    return true;
            }

            return needToNextPage;
        }

        #endregion
    }
}
