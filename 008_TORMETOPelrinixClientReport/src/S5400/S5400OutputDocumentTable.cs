/*
 * Shapes the table form of the S5400 report when tax-rate breakdown is shown and output is not
 * CSV. SetRowType maps total-type records to dedicated total row types. After each record,
 * OnEndRecordOutput decides whether to append a single "RowEndLine" closing row. It does so at the
 * end of the data, or when IsPageLastRow predicts that the next record starts a new page.
 * InsertEndLine then adds that row, but only if it still fits. OnAfterRecordOutput is empty here,
 * so unlike the non-table document no blank separator rows are inserted.
 */
using TORMETO.BaseFramework;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.Common;
using TORMETO.OutputTools;
using System;
using System.Collections.Generic;

namespace TORMETO.Pelrinix.Client.Report.S5400
{
    /// <summary>
    /// 勘定科目別補助簿(テーブル出力)の帳票出力ドキュメントクラスです。
    /// </summary>
    class S5400OutputDocumentTable : S5400OutputDocumentBase
    {
        /// <summary>
        /// 明細行出力後処理です。
        /// </summary>
        /// <param name="context">ドキュメントコンテキスト</param>
        protected override void OnAfterRecordOutput(DocumentContext context)
        {
        }

        /// <summary>
        /// 明細行出力前処理です。
        /// </summary>
        /// <param name="context">ドキュメントコンテキスト</param>
        protected override void OnBeginItemPrint(DocumentContext context)
        {
            base.OnBeginItemPrint(context);
        }

        /// <summary>
        /// 行タイプを出力定義クラスにセットします。
        /// </summary>
        /// <param name="context">ドキュメントコンテキスト</param>
        protected override void SetRowType(DocumentContext context)
        {
            // The base class sets the row type first; this override replaces it only for the four
            // DataKubun values in the switch.
            base.SetRowType(context);

            BES5400Condition condition = (context.Header as List<BES5400Condition>)[0];
            S5400OutputEntity entity = context.Record as S5400OutputEntity;

            // 税率内訳を表示し、CSV出力ではない場合のみ処理する
            if (!condition.IsZeiritsuUchiwake || context.OutputType == OutputType.CSV)
            {
                return;
            }

            // There is no default branch, so other values such as Header or Uchiwake keep the row
            // type the base class chose.
            switch (entity.DataKubun)
            {
                case BES5400.DataKubunType.ShiharaiYoteiCode:
                    entity.RowType = "RowShiharaiYoteibiTotalLine1";
                    break;

                case BES5400.DataKubunType.Blank:
                    entity.RowType = "RowKey2TotalLine1";
                    break;

                case BES5400.DataKubunType.BalanceCarriedForward:
                    entity.RowType = "RowKey1TotalLine1";
                    break;

                case BES5400.DataKubunType.LastPageBalanceCarriedForward:
                    entity.RowType = "RowKikanTotalLine1";
                    break;
            }
        }

        /// <summary>
        /// 行出力の最後に終了行が必要な場合は、印刷挿入します。
        /// </summary>
        /// <param name="context">ドキュメントコンテキスト</param>
        protected override void OnEndRecordOutput(DocumentContext context)
        {
            // Base end-of-record processing runs first; the rest only decides whether to append
            // one end line.
            base.OnEndRecordOutput(context);

            // 挿入された行では、印刷挿入しない
            if (IsInserted)
            {
                return;
            }

            // 税率内訳の表示ではない、またはCSV出力。
            if (!(context.Header as List<BES5400Condition>)[0].IsZeiritsuUchiwake
                    || context.OutputType == OutputType.CSV)
            {
                return;
            }

            S5400OutputEntity outputEntity
                    = context.Record as S5400OutputEntity;
            if (outputEntity == null)
            {
                return;
            }

            // 表示行が空行・キー２行・終了行を出力していた時は、終了行を印刷しない
            if (outputEntity.RowType == "RowBlank"
                    || outputEntity.RowType == "RowKey2"
                    || outputEntity.RowType == "RowEndLine")
            {
                return;
            }

            // 最終行 or 現在の行で改ページ発生。
            if (!(context.PeekNextRecord() is S5400OutputEntity)
                    || IsPageLastRow(context))
            {
                // Because || short-circuits, IsPageLastRow is only reached when a next
                // S5400OutputEntity exists, which it relies on when reading the next record's
                // fields.
                InsertEndLine(context);
            }
        }

        /// <summary>
        /// 現在の行が、ページの最終行で改ページが発生するならtrueを返します。
        /// </summary>
        /// <param name="context">ドキュメントコンテキスト</param>
        /// <returns>現在の行が、ページの最終行で改ページが発生するならtrue</returns>
        private bool IsPageLastRow(DocumentContext context)
        {
            S5400OutputEntity outputEntity
                    = context.Record as S5400OutputEntity;
            S5400OutputEntity nextOutputEntity
                    = context.PeekNextRecord() as S5400OutputEntity;
            // A BalanceCarriedForward or TearOffLine row always counts as page-ending unless the
            // next record is LastPageBalanceCarriedForward or another TearOffLine.
            if ((outputEntity.DataKubun == BES5400.DataKubunType.BalanceCarriedForward
                    && nextOutputEntity.DataKubun
                            != BES5400.DataKubunType.LastPageBalanceCarriedForward
                    && nextOutputEntity.DataKubun != BES5400.DataKubunType.TearOffLine)
                    || (outputEntity.DataKubun
                            == BES5400.DataKubunType.TearOffLine
                            && nextOutputEntity.DataKubun
                                    != BES5400.DataKubunType.LastPageBalanceCarriedForward
                            && nextOutputEntity.DataKubun != BES5400.DataKubunType.TearOffLine))
            {
                return true;
            }

            // Without a breakdown list on the next record there is no space rule to apply, so no
            // end line is forced.
            if (nextOutputEntity.UchiwakeList == null)
            {
                return false;
            }

            if (nextOutputEntity.DataKubun == BES5400.DataKubunType.Header)
            {
                if (nextOutputEntity.UchiwakeList.Count <= 1)
                {
                    // A next Header with zero or one breakdown entries needs 4 rows; with three
                    // entries it needs 3 + 2 = 5, so fewer remaining rows means the page ends
                    // here.
                    return context.IsPrintAbleRowCount("RowDefaultLine1") < 4;
                }
                else
                {
                    return context.IsPrintAbleRowCount("RowDefaultLine1")
                            < (nextOutputEntity.UchiwakeList.Count + 2);
                }
            }

            // Other records need 2 rows for zero or one entry, otherwise Count + 1; for example 3
            // entries with only 3 rows left returns true.
            if (nextOutputEntity.UchiwakeList.Count <= 1)
            {
                return context.IsPrintAbleRowCount("RowDefaultLine1") < 2;
            }

            return (context.IsPrintAbleRowCount("RowDefaultLine1")
                    < nextOutputEntity.UchiwakeList.Count + 1);
        }

        /// <summary>
        /// 終了行を挿入します。
        /// </summary>
        /// <param name="context">ドキュメントコンテキスト</param>
        private void InsertEndLine(DocumentContext context)
        {
            S5400OutputEntity outputEntity
                    = context.Record as S5400OutputEntity;
            if (outputEntity == null)
            {
                return;
            }

            if (context.IsPrintAbleRowCount("RowEndLine") >= 1)
            {
                // The end line is built from an empty BES5400 and copies only Key1Code and
                // Key1Mei1 from the current record, so every other field keeps its default; if no
                // "RowEndLine" fits, nothing is inserted.
                BES5400 currentBes5400 = new BES5400();

                // 終了行情報を生成
                S5400OutputEntity entity = new S5400OutputEntity(currentBes5400);
                entity.Key1Code = outputEntity.Key1Code;
                entity.Key1Mei1 = outputEntity.Key1Mei1;
                entity.RowType = "RowEndLine";

                // 終了行を挿入
                InsertRow(entity);
            }
        }
    }
}
