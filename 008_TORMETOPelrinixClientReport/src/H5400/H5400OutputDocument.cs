/*
 * Adjusts the H5400 blank-paper output while it prints. After certain total or heading rows, it
 * inserts a blank row when normal or subtotal detail follows. It also forces a page break before a
 * total row whose tax-rate breakdown would not fit in the rows that remain. Both hooks look at the
 * current record and the peeked next record, and both do nothing in preview output.
 */
using TORMETO.BaseFramework;
using TORMETO.OutputTools;
using System.Linq;
using System.Collections.Generic;
using TORMETO.Pelrinix.BusinessEntity;
namespace TORMETO.Pelrinix.Client.Report.H5400
{
    /// <summary>
    /// H5400書出先Document 白紙兼現法
    /// </summary>
    class H5400OutputDocument : H5400OutputDocumentBase
    {
        #region 公開メソッド

        /// <summary>
        /// レコード出力後イベント
        /// </summary>
        /// <param name="context"></param>
        protected override void OnAfterRecordOutput(DocumentContext context)
        {
            if (context.OutputType == OutputType.Preview)
            {
                return;
            }
            H5400OutputEntity record = context.Record as H5400OutputEntity;
            // Only these four total or heading kinds can be followed by a spacer; Key1Total and
            // KikanTotal rows never get one here.
            if (record.DataKubun == BEH5400.DataKubunType.Key2Total || record.DataKubun == BEH5400.DataKubunType.MonthTotal || record.DataKubun == BEH5400.DataKubunType.KaisyuYoteibi_GoukeiTotal || record.DataKubun == BEH5400.DataKubunType.Key2Sidasi)
            {
                H5400OutputEntity nextRecord = context.PeekNextRecord() as H5400OutputEntity;
                if (nextRecord != null)
                {
                    if (nextRecord.DataKubun == BEH5400.DataKubunType.Normal || nextRecord.DataKubun == BEH5400.DataKubunType.SubTotal)
                    {
                        // The spacer is built from the current record with RowType set to
                        // "RowBlank", so it sits between the total and the detail that follows.
                        InsertRow((new H5400OutputEntity(record)
                        {
                            RowType = "RowBlank"
                        }));
                    }
                }
            }
        }

        protected override void OnBeginItemPrint(DocumentContext context)
        {
            base.OnBeginItemPrint(context);
        }

        protected override bool NeedToNextPage(DocumentContext context)
        {
            if (context.OutputType == OutputType.Preview)
            {
                return false;
            }
            // A page break already decided by the base class wins; the breakdown check below can
            // only add breaks, never cancel one.
            bool beforeNeedToNextPageBase = base.NeedToNextPage(context);
            if (beforeNeedToNextPageBase)
            {
                return beforeNeedToNextPageBase;
            }

            H5400OutputEntity current = context.Record as H5400OutputEntity;
            H5400OutputEntity next = context.PeekNextRecord() as H5400OutputEntity;
            List<BEH5400Condition> list = (List<BEH5400Condition>)context.Header;
            // The extra check runs only when the first header condition asks for tax-rate
            // breakdown and the next record has at least one breakdown entry; list[0] assumes the
            // header list has an element.
            if (current != null && next != null && list[0].IsZeiritsuUchiwake && next.UchiwakeList != null && next.UchiwakeList.Any())
            {
                // A total row of these kinds needs its breakdown entries plus two rows: with 3
                // entries it needs 5, so if only 4 RowDefaultLine1 rows remain, the page breaks
                // before it.
                if (next.DataKubun == BEH5400.DataKubunType.KaisyuYoteibi_GoukeiTotal ||
                    next.DataKubun == BEH5400.DataKubunType.Key2Total ||
                    next.DataKubun == BEH5400.DataKubunType.Key1Total ||
                    next.DataKubun == BEH5400.DataKubunType.KikanTotal)
                {
                    //白紙兼現法の引出し次ページに空行を挿入しないため
                    if (next.UchiwakeList.Count + 2 > context.IsPrintAbleRowCount("RowDefaultLine1"))
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        #endregion
    }
}
