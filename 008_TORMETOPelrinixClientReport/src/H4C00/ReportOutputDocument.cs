/*
 * Print-form document for the H4C00 report, where a product detail row can take several printed
 * lines. SetMeisaiRowType gives the main row RowDefault_Syohin and lists the optional product name
 * 2 and spec lines in AnyRowTypes. Before output, the record checks that the whole block fits the
 * page. After output, it inserts a copy of the record for each extra line, plus blank separator
 * rows. Excel output skips both hooks.
 */
using System.Collections.Generic;
using TORMETO.BaseFramework;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.OutputTools;

namespace TORMETO.Pelrinix.Client.Report.H4C00
{
    /// <summary>
    /// 帳票出力用ドキュメント
    /// </summary>
    internal class ReportOutputDocument
        : H4C00OutputDocumentBase
    {
        #region - Override Methods -

        /// <summary>
        /// 自由明細レコード前に呼ばれる処理
        /// </summary>
        /// <param name="context"></param>
        protected override void OnBeforeRecordOutput(DocumentContext context)
        {
            if (context.OutputType == OutputType.Excel)
            {
                return;
            }

            H4C00OutputEntity dataRow = context.Record as H4C00OutputEntity;
            // 商品明細の場合、印刷可能行チェックを行なう
            if (dataRow.DataKubun == BEH4C00.DataKubunType.Meisai)
            {
                // The fit check covers the extra lines plus the main row. When they do not all
                // fit, NextPage starts a new page so one product's block is not split across
                // pages.
                List<string> rowNames = new List<string>(dataRow.AnyRowTypes);
                rowNames.Add(dataRow.RowType);

                if (!context.IsPrintAbleRow(rowNames))
                {
                    context.NextPage = true;
                }
            }
        }

        /// <summary>
        /// 自由明細レコード時に呼ばれる処理
        /// </summary>
        /// <param name="context"></param>
        protected override void OnAfterRecordOutput(DocumentContext context)
        {
            if (context.OutputType == OutputType.Excel)
            {
                return;
            }

            H4C00OutputEntity dataRow = context.Record as H4C00OutputEntity;
            BEH4C00Condition condition = (context.Header as List<BEH4C00Condition>)[0];
            // 小計行の場合
            if (dataRow.DataKubun == BEH4C00.DataKubunType.Key2Total)
            {
                // A blank row follows a subtotal only when another group's title, detail or
                // out-of-rank row comes next. None is added before Key1 or period totals, or after
                // the last record.
                H4C00OutputEntity nextRow = context.PeekNextRecord() as H4C00OutputEntity;
                if (nextRow != null && (nextRow.DataKubun == BEH4C00.DataKubunType.KeyCode2Title
                    || nextRow.DataKubun == BEH4C00.DataKubunType.Meisai
                    || nextRow.DataKubun == BEH4C00.DataKubunType.Junigai))
                {
                    InsertRow(new H4C00OutputEntity(dataRow) {RowType = "RowBlank"});
                }
            }
            // 明細行の場合
            else if (dataRow.DataKubun == BEH4C00.DataKubunType.Meisai)
            {
                // A product detail with no extra lines gets one blank separator. One with extra
                // lines gets no blank row; its inserted lines follow instead.
                if (condition.Key3 == KomokuID.Syohin 
                    && (dataRow.RowType == H4C00RowType.RowDefault_Syohin && dataRow.AnyRowTypes.Count == 0))
                {
                    InsertRow(new H4C00OutputEntity(dataRow) {RowType = "RowBlank"});
                }
                // Inserts one copy of the record per extra line, in the order SetMeisaiRowType
                // added them: product name 2 first, then spec.
                dataRow.AnyRowTypes.ForEach(
                    type => InsertRow(new H4C00OutputEntity(dataRow) { RowType = type }));
            }
        }

        /// <summary>
        /// 行タイプに行の名称を当てる処理
        /// </summary>
        /// <param name="context"></param>
        protected override void SetMeisaiRowType(DocumentContext context)
        {
            List<BEH4C00Condition> condition = context.Header as List<BEH4C00Condition>;
            H4C00OutputEntity dataRow = context.Record as H4C00OutputEntity;
            BEH4C00Condition cmnConditon = condition[0];
            // 帳票出力の場合
            if (context.OutputType == OutputType.Excel || cmnConditon.Key3 != KomokuID.Syohin)
            {
                // 通常列
                dataRow.RowType = H4C00RowType.RowDefault;
            }
            else
            {
                // 商品列
                dataRow.AnyRowTypes.Clear();
                dataRow.RowType = H4C00RowType.RowDefault_Syohin;

                // The extra lines depend on both the settings and this row's data, so rows in the
                // same report can have different line counts.
                if (HasSyohinMei2Row(cmnConditon, dataRow.SyohinMei2))
                {
                    dataRow.AnyRowTypes.Add(H4C00RowType.RowSyohinMei2);
                }

                if (HasKikakuRow(cmnConditon, dataRow))
                {
                    dataRow.AnyRowTypes.Add(H4C00RowType.RowKikakuKataban);
                }
            }
        }

        #endregion
    }
}
