/*
 * Adjusts table-layout S5200 output when the first condition in the Header asks for breakdown by
 * tax rate. SetRowType maps the three keigen total kinds to their own total-line layouts. After
 * each record, OnEndRecordOutput may insert a closing "RowEndLine" row. It does so when no S5200
 * record follows, or when IsPageLastRow predicts that the next block will not fit on the page.
 * InsertEndLine adds that row only if one more end line is still printable. Prev output is left
 * untouched.
 */
using System.Collections.Generic;
using TORMETO.BaseFramework;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.OutputTools;
using TORMETO.Pelrinix.Client.Report.S5200;

namespace TORMETO.Pelrinix.Client.Report.S5200
{
    class ReportOutputDocumentTable : S5200ReportOutputDocumentBase
    {
        #region base member override

        // 印字する帳票の行の種類を設定
        protected override void SetRowType(DocumentContext context)
        {
            // The base class chooses the row type first. Only Key2KeiKeigen, Key1TotalKeigen and
            // ALLTotalKeigen are overridden here, and all other kinds keep the base choice.
            base.SetRowType(context);

            // 表形式
            BES5200Condition condition = (context.Header as List<BES5200Condition>)[0];
            S5200OutputEntity outputEntity = context.Record as S5200OutputEntity;
            if (!condition.IsZeiRitsuBetsuUchiwake || context.OutputType == OutputType.Prev) return;

            switch (outputEntity.DataKubun)
            {
                case BES5200.DataKubunType.Key2KeiKeigen:
                    outputEntity.RowType = "RowKey2TotalLine1";
                    break;
                case BES5200.DataKubunType.Key1TotalKeigen:
                    outputEntity.RowType = "RowKey1TotalLine1";
                    break;
                case BES5200.DataKubunType.ALLTotalKeigen:
                    outputEntity.RowType = "RowKikanTotalLine1";
                    break;
            }
        }

        // 明細行出力時
        protected override void OnEndRecordOutput(DocumentContext context)
        {
            base.OnEndRecordOutput(context);
           
            // When IsInserted is set, no end line is added for this record.
            if (IsInserted) return;

            BES5200Condition condition = (context.Header as List<BES5200Condition>)[0];
            // 軽減等の場合追加終了線が必要
            if (!condition.IsZeiRitsuBetsuUchiwake || context.OutputType == OutputType.Prev) return;

            S5200OutputEntity currentEntity = context.Record as S5200OutputEntity;

            if (currentEntity == null) return;

            // 追加終了線を出さないとき
            if (currentEntity.RowType == "RowBlank" || 
                currentEntity.RowType == "RowKey2" ||
                currentEntity.RowType == "RowEndLine") return;

            // Short-circuit order matters here. IsPageLastRow reads the next record's fields, so
            // it is only reached when a next S5200 record exists.
            if (!(context.PeekNextRecord() is S5200OutputEntity) || IsPageLastRow(context))
            {
                // 追加要素を出力
                InsertEndLine(context);
            }
        }

        #endregion

        #region private member
        /// <summary>
        /// Returns true when a Key1TotalKeigen or BlankKeigen row is followed by anything other
        /// than ALLTotalKeigen or BlankKeigen. Otherwise it compares the printable rows left with
        /// the rows the next block needs. A Detail row needs its entry count plus 2, with at least
        /// 4. Other kinds need the count plus 1, with at least 2. For example, a next Detail row
        /// with 3 entries and 4 rows left gives 4 &lt; 5, which returns true.
        /// </summary>
        private bool IsPageLastRow(DocumentContext context)
        {
            S5200OutputEntity currentEntity = context.Record as S5200OutputEntity;
            S5200OutputEntity nextEntity = context.PeekNextRecord() as S5200OutputEntity;
            if (currentEntity.DataKubun == BES5200.DataKubunType.Key1TotalKeigen && 
                nextEntity.DataKubun != BES5200.DataKubunType.ALLTotalKeigen && 
                nextEntity.DataKubun != BES5200.DataKubunType.BlankKeigen) return true;
            if (currentEntity.DataKubun == BES5200.DataKubunType.BlankKeigen &&
                nextEntity.DataKubun != BES5200.DataKubunType.ALLTotalKeigen && 
                nextEntity.DataKubun != BES5200.DataKubunType.BlankKeigen) return true;

            // Without a breakdown list on the next record there is no size to check, so the row is
            // not treated as the last on the page.
            if (nextEntity.ZeiritsuUchiwakeList == null) return false;

            if (nextEntity.DataKubun == BES5200.DataKubunType.Detail)
            {
                if (nextEntity.ZeiritsuUchiwakeList.Count <= 1) return context.IsPrintAbleRowCount("RowDefaultLine1") < 4;

                return context.IsPrintAbleRowCount("RowDefaultLine1") < (nextEntity.ZeiritsuUchiwakeList.Count + 2);
            }

            if (nextEntity.ZeiritsuUchiwakeList.Count <= 1) return context.IsPrintAbleRowCount("RowDefaultLine1") < 2;

            return context.IsPrintAbleRowCount("RowDefaultLine1") < (nextEntity.ZeiritsuUchiwakeList.Count + 1);
        }

        private void InsertEndLine(DocumentContext context)
        {
            S5200OutputEntity currentEntity = context.Record as S5200OutputEntity;

            if (currentEntity == null) return;

            // No end line is inserted if not even one "RowEndLine" row fits on the current page.
            if (context.IsPrintAbleRowCount("RowEndLine") < 1) return;

            // The end line starts from an empty BES5200 and carries over only Key1Code and
            // Key1Mei1 from the current record.
            base.InsertRow(
                new S5200OutputEntity(new BusinessEntity.BES5200())
                {
                    Key1Code = currentEntity.Key1Code, 
                    Key1Mei1 = currentEntity.Key1Mei1,
                    RowType = "RowEndLine" 
                });
        }
        #endregion
    }
}
