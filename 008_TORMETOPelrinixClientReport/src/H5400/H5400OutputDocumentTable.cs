/*
 * Adds the tax-rate breakdown layout to the H5400 table output, used when the first header
 * condition asks for breakdown and the output is not a preview. SetRowType gives total records
 * their own first-line row types. OnEndRecordOutput decides whether an end-line row must follow
 * the current record, which happens when no next record exists or when IsPageLastRow finds the
 * next record will not fit. InsertEndLine adds that row only if space for it remains.
 * OnAfterRecordOutput is overridden to do nothing.
 */
using System;
using System.Collections.Generic;
using TORMETO.BaseFramework;
using TORMETO.OutputTools;
using TORMETO.Pelrinix.BusinessEntity;

namespace TORMETO.Pelrinix.Client.Report.H5400
{
    /// <summary>
    /// H5400ÔÈ.å’Éæü°ã¨ü‹Ü„SÆ–¼Ü„c›cõj‹   åy°‘Û°È
    /// </summary>
    class H5400OutputDocumentTable : H5400OutputDocumentBase
    {
        #region Õ°ËÝå_

        /// <summary>
        /// ÃüÄ¨ÑüâÝ°Ùà¿üÝ¸ÝÊÞâ¯ÄÉÊ×°
        /// </summary>
        /// <param name="context"></param>
        protected override void OnAfterRecordOutput(DocumentContext context)
        {
        }

        protected override void OnBeginItemPrint(DocumentContext context)
        {
            base.OnBeginItemPrint(context);
        }
        
        protected override void SetRowType(DocumentContext context)
        {
            // The base assigns the row type first, and the switch below overrides it only for four
            // total kinds, so every other record keeps the base choice.
            base.SetRowType(context);

            List<BEH5400Condition> list = (List<BEH5400Condition>)context.Header;
            H5400OutputEntity record = (H5400OutputEntity)context.Record;

            // Preview output and reports without tax-rate breakdown keep the base row types
            // unchanged.
            if (!list[0].IsZeiritsuUchiwake || context.OutputType == OutputType.Preview)
            {
                return;
            }

            switch (record.DataKubun)
            {
                case BEH5400.DataKubunType.KaisyuYoteibi_GoukeiTotal:
                    record.RowType = "RowKaisyuYoteibiTotalLine1";
                    break;
                case BEH5400.DataKubunType.Key2Total:
                    record.RowType = "RowKey2TotalLine1";
                    break;
                case BEH5400.DataKubunType.Key1Total:
                    record.RowType = "RowKey1TotalLine1";
                    break;
                case BEH5400.DataKubunType.KikanTotal:
                    record.RowType = "RowKikanTotalLine1";
                    break;
            }
        }

        #endregion  Õ°ËÝå_

        #region å¼Çý

        /// <summary>
        /// ÚÁ¬ÉÂ²½ÅÝ·×ÛÝÄÞ¶½
        /// </summary>
        /// <param name="context">×ÛÝÄÞ¶½</param>
        protected override void OnEndRecordOutput(DocumentContext context)
        {
            base.OnEndRecordOutput(context);

            if (IsInserted)
            {
                return;
            }

            // The header is cast to a list of conditions and only its first element decides
            // whether the breakdown layout applies.
            List<BEH5400Condition> list = (List<BEH5400Condition>)context.Header;

            if (!list[0].IsZeiritsuUchiwake || context.OutputType == OutputType.Preview)
            {
                return;
            }

            H5400OutputEntity entity = context.Record as H5400OutputEntity;
            if (entity == null)
            {
                return;
            }
            // Blank, Key2 and end-line rows never get an end line after them, which also keeps an
            // inserted end line from being followed by another.
            if (entity.RowType == "RowBlank" || entity.RowType == "RowKey2" || entity.RowType == "RowEndLine")
            {
                return;
            }

            H5400OutputEntity nextEntity = context.PeekNextRecord() as H5400OutputEntity;
            // Because || short-circuits, IsPageLastRow is reached only when a next record exists,
            // so it always has a next record to inspect; with no next record the end line closes
            // the output.
            if (!(nextEntity is H5400OutputEntity) || IsPageLastRow(context))
            {
                InsertEndLine(context);
            }

        }

        private bool IsPageLastRow(DocumentContext context)
        {
            H5400OutputEntity current = context.Record as H5400OutputEntity;
            H5400OutputEntity next = context.PeekNextRecord() as H5400OutputEntity;
            // && binds tighter than ||, so each line is one full condition: a Key1Total or
            // SubSpTotal row counts as a page's last row unless the next record is KikanTotal or
            // SubSpTotal.
            if (current.DataKubun == BEH5400.DataKubunType.Key1Total && next.DataKubun != BEH5400.DataKubunType.KikanTotal && next.DataKubun != BEH5400.DataKubunType.SubSpTotal ||
                current.DataKubun == BEH5400.DataKubunType.SubSpTotal && next.DataKubun != BEH5400.DataKubunType.KikanTotal && next.DataKubun != BEH5400.DataKubunType.SubSpTotal)
            {
                return true;
            }
            // Without breakdown entries on the next record there is no row count to compare, so
            // the current row is not treated as the page's last.
            if (next.UchiwakeList == null)
            {
                return false;
            }
            int leftRow = 0;
            // A Normal next record needs max(4, count + 2) rows: with 1 entry it needs 4, with 3
            // entries it needs 5, so 4 remaining rows make the current row the last one on the
            // page.
            if (next.DataKubun == BEH5400.DataKubunType.Normal)
            {
                if (next.UchiwakeList.Count <= 1)
                {
                    leftRow = context.IsPrintAbleRowCount("RowDefaultLine1");
                    return (leftRow < (4));
                }
                leftRow = context.IsPrintAbleRowCount("RowDefaultLine1");
                return (leftRow < (next.UchiwakeList.Count + 2));
            }
            else
            {
                // Other kinds need max(2, count + 1) rows: 1 entry needs 2 and 4 entries need 5.
                if (next.UchiwakeList.Count <= 1)
                {
                    leftRow = context.IsPrintAbleRowCount("RowDefaultLine1");
                    return (leftRow < (2));
                }
                leftRow = context.IsPrintAbleRowCount("RowDefaultLine1");
                return (leftRow < (next.UchiwakeList.Count + 1));
            }
        }


        private void InsertEndLine(DocumentContext context)
        {
            H5400OutputEntity entity = context.Record as H5400OutputEntity;
            if (entity == null)
            {
                return;
            }
            // The end line is added only if at least one RowEndLine row still fits; otherwise
            // nothing is inserted.
            if (context.IsPrintAbleRowCount("RowEndLine") >= 1)
            {
                // The end line is built on a new BEH5400 and carries only the current record's
                // Key1 code and name, plus its row type.
                InsertRow(new H5400OutputEntity(new BEH5400()) { Key1Code = entity.Key1Code, Key1Mei1 = entity.Key1Mei1, RowType = "RowEndLine" });
                
            }
        }
        #endregion å¼Çý
    }
}
