/*
 * Adds layout rules to S5400 printed output on top of the base document. After certain detail rows
 * it inserts a blank row when the next record is a Header or KamokuCode row. It also forces a page
 * break before a tax-rate breakdown total whose rows would not fit on the current page. Both hooks
 * return at once for CSV output.
 */
using TORMETO.BaseFramework;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.Common;
using TORMETO.OutputTools;
using System.Collections.Generic;
using System.Linq;

namespace TORMETO.Pelrinix.Client.Report.S5400
{
    class S5400OutputDocument : S5400OutputDocumentBase
    {

        protected override void OnAfterRecordOutput(DocumentContext context)
        {
            // CSV出力時は処理しない
            if (context.OutputType == OutputType.CSV)
            {
                return;
            }

            S5400OutputEntity entity
                    = context.Record as S5400OutputEntity;
            // Only these four DataKubun values can be followed by a blank row; any other row kind,
            // such as Header or BalanceCarriedForward, never gets one.
            if (entity.DataKubun == BES5400.DataKubunType.ShiharaiYoteiCode
                    || entity.DataKubun == BES5400.DataKubunType.Uchiwake
                    || entity.DataKubun == BES5400.DataKubunType.Blank
                    || entity.DataKubun == BES5400.DataKubunType.CarryForwardLastPage)
            {
                S5400OutputEntity nextEntity = context.PeekNextRecord() as S5400OutputEntity;
                if (nextEntity != null)
                {
                    if (nextEntity.DataKubun == BES5400.DataKubunType.Header
                            || nextEntity.DataKubun == BES5400.DataKubunType.KamokuCode)
                    {
                        // The blank row is a copy of the current entity made through its copy
                        // constructor with only RowType changed, so it keeps the current row's
                        // field values; at the last record PeekNextRecord yields no entity and
                        // nothing is inserted.
                        InsertRow(new S5400OutputEntity(entity)
                        {
                            RowType = "RowBlank"
                        });
                    }
                }
            }
        }

        protected override void OnBeginItemPrint(DocumentContext context)
        {
            base.OnBeginItemPrint(context);
        }

        /// <summary>
        /// 改ページ判定処理で使用する共通処理です。
        /// 改ページする判定の場合は、trueを返します。
        /// </summary>
        /// <param name="context">ドキュメントコンテキスト</param>
        /// <returns>改ページする場合はtrue</returns>
        protected override bool NeedToNextPage(DocumentContext context)
        {

            // CSV出力時は処理しない
            if (context.OutputType == OutputType.CSV)
            {
                return false;
            }

            // A true from the base check is returned as is, so the check below can only add
            // breaks, never cancel one.
            bool hasBreak = base.NeedToNextPage(context);
            if (hasBreak)
            {
                return hasBreak;
            }

            S5400OutputEntity outputEntity
                    = context.Record as S5400OutputEntity;
            S5400OutputEntity nextOutputEntity
                    = context.PeekNextRecord() as S5400OutputEntity;
            BES5400Condition condition
                    = (context.Header as List<BES5400Condition>)[0];
            if (outputEntity != null
                    && nextOutputEntity != null)
            {
                if (condition.IsZeiritsuUchiwake)
                {
                    if (nextOutputEntity.UchiwakeList != null
                            && nextOutputEntity.UchiwakeList.Any())
                    {
                        if (nextOutputEntity.DataKubun == BES5400.DataKubunType.ShiharaiYoteiCode
                                || nextOutputEntity.DataKubun == BES5400.DataKubunType.Blank
                                || nextOutputEntity.DataKubun == BES5400.DataKubunType.BalanceCarriedForward
                                || nextOutputEntity.DataKubun == BES5400.DataKubunType.LastPageBalanceCarriedForward)
                        {
                            // The total needs its breakdown entries plus two rows; for example
                            // three entries need 5 rows, so if IsPrintAbleRowCount returns 4 for
                            // "RowDefaultLine1", the page breaks before the next record.
                            if ((nextOutputEntity.UchiwakeList.Count + 2)
                                    > context.IsPrintAbleRowCount("RowDefaultLine1"))
                            {
                                return true;
                            }
                        }
                    }
                }
            }

            return false;
        }

    }
}
