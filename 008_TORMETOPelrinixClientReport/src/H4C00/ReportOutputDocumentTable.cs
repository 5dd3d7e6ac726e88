/*
 * Table-layout document for the H4C00 report. It inserts no rows, because both record hooks are
 * empty. Each record instead gets one row type whose template holds every line it needs, and the
 * _3Line variants are used when a product report prints both the second name and at least one spec
 * attribute. Excel output uses the base mapping unchanged.
 */
using System.Collections.Generic;
using TORMETO.BaseFramework;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.OutputTools;

namespace TORMETO.Pelrinix.Client.Report.H4C00
{
    /// <summary>
    /// 帳票テーブル出力用ドキュメント
    /// </summary>
    internal class ReportOutputDocumentTable
        : H4C00OutputDocumentBase
    {
        #region - Override Methods -

        /// <summary>
        /// 自由明細レコード前に呼ばれる処理
        /// </summary>
        /// <param name="context"></param>
        protected override void OnBeforeRecordOutput(DocumentContext context)
        {
        }

        /// <summary>
        /// 自由明細レコード時に呼ばれる処理
        /// </summary>
        /// <param name="context"></param>
        protected override void OnAfterRecordOutput(DocumentContext context)
        {
        }

        /// <summary>
        /// 行タイプに行の名称を当てる処理
        /// </summary>
        /// <param name="context"></param>
        protected override void SetRowType(DocumentContext context)
        {
            if (context.OutputType == OutputType.Excel)
            {
                // In Excel the base mapping is used, and its detail hook sets RowDefault.
                base.SetRowType(context);
                return;
            }

            H4C00OutputEntity dataRow = context.Record as H4C00OutputEntity;
            BEH4C00Condition condition = (context.Header as List<BEH4C00Condition>)[0];

            // 3行印刷の場合か判定するフラグ
            bool isPrint3Line = condition.Key3 == KomokuID.Syohin 
                && condition.IsSyohinMei2 && (condition.IsKikaku || condition.IsColor || condition.IsSize);

            // The choice depends only on the settings, not on whether the row's text is empty, so
            // every row of a report uses the same height. For a detail row with IsSyohinMei2 off
            // and IsColor on, the result is RowKikakuKataban.
            switch (dataRow.DataKubun)
            {
                case BEH4C00.DataKubunType.KeyCode2Title:
                    if (isPrint3Line)
                    {
                        dataRow.RowType = H4C00RowType.RowKey2_3Line;
                    }
                    else
                    {
                        dataRow.RowType = H4C00RowType.RowKey2;
                    }
                    break;
                case BEH4C00.DataKubunType.Meisai:
                    if (isPrint3Line)
                    {
                        dataRow.RowType = H4C00RowType.RowDefault_3Line;
                    }
                    // 商品項目が印刷対象の場合
                    else if (condition.Key3 == KomokuID.Syohin
                        && (condition.IsKikaku || condition.IsColor || condition.IsSize))
                    {
                        dataRow.RowType = H4C00RowType.RowKikakuKataban;
                    }
                    else if (condition.Key3 == KomokuID.Syohin && condition.IsSyohinMei2)
                    {
                        dataRow.RowType = H4C00RowType.RowSyohinMei2;
                    }
                    else
                    {
                        dataRow.RowType = H4C00RowType.RowDefault;
                    }
                    break;
                case BEH4C00.DataKubunType.Junigai:
                    if (isPrint3Line)
                    {
                        dataRow.RowType = H4C00RowType.RowJunigai_3Line;
                    }
                    else
                    {
                        dataRow.RowType = H4C00RowType.RowJunigai;
                    }
                    break;
                case BEH4C00.DataKubunType.Key2Total:
                    if (isPrint3Line)
                    {
                        dataRow.RowType = H4C00RowType.RowKey2Total_3Line;
                    }
                    else
                    {
                        dataRow.RowType = H4C00RowType.RowKey2Total;
                    }
                    break;
                case BEH4C00.DataKubunType.Key1Total:
                    if (isPrint3Line)
                    {
                        dataRow.RowType = H4C00RowType.RowKey1Total_3Line;
                    }
                    else
                    {
                        dataRow.RowType = H4C00RowType.RowKey1Total;
                    }
                    break;
                case BEH4C00.DataKubunType.Kikan:
                    if (isPrint3Line)
                    {
                        dataRow.RowType = H4C00RowType.RowKikanTotal_3Line;
                    }
                    else
                    {
                        dataRow.RowType = H4C00RowType.RowKikanTotal;
                    }
                    break;
                default:
                    // Any other DataKubun keeps its current RowType.
                    break;
            }
        }

        #endregion
    }
}
