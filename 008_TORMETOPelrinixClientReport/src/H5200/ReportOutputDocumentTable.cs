/*
 * Adjusts table-form report output when tax-rate breakdown is on and the output is not CSV.
 * SetRowType lets the base class choose a row type, then switches total rows to their "Line1"
 * layouts. After each record is written, OnEndRecordOutput decides whether to close the table with
 * an end line. It does so either at the end of the data or when IsPageLastRow judges that the
 * current page is finishing. InsertEndLine then adds that line only if one "RowEndLine" row still
 * fits.
 */
using System;
using TORMETO.BaseFramework;
using TORMETO.Pelrinix.Common;
using TORMETO.OutputTools;
using TORMETO.Pelrinix.BusinessEntity;

namespace TORMETO.Pelrinix.Client.Report.H5200
{
    /// <summary>
    /// 表形式用ドキュメント
    /// </summary>
    internal class ReportOutputDocumentTable : H5200ReportOutputDocumentBase
    {
        /// <summary>
        /// 行種別を設定する。
        /// </summary>
        protected override void SetRowType(DocumentContext context)
        {
            // The base type is applied first, and this method only overrides it for three total
            // kinds.
            base.SetRowType(context);

            // 条件情報
            BEH5200Condition condition = (BEH5200Condition)((System.Collections.Generic.List<BEH5200Condition>)context.Header)[0];

            // 出力編集情報のレコードを取得
            H5200OutputEntity record = context.Record as H5200OutputEntity;

            // Without breakdown output, or for CSV, the row type chosen by the base class stays
            // unchanged.
            if (!condition.IsZeiRitsuBetsuUchiwake || context.OutputType == OutputType.CsvDownload)
            {
                return;
            }

            // Other kinds, such as detail rows, keep the base row type.
            switch (record.DataKubun)
            {
                case BEH5200.DataKubunType.Key2Total:
                    // ｷｰ2計
                    record.RowType = "RowKey2TotalLine1";
                    break;

                case BEH5200.DataKubunType.Key1Total:
                    // ｷｰ1（全体）計
                    record.RowType = "RowKey1TotalLine1";
                    break;

                case BEH5200.DataKubunType.PeriodTotal:
                    // 期間合計
                    record.RowType = "RowKikanTotalLine1";
                    break;
            }
        }

        /// <summary>
        /// 出力後イベント
        /// </summary>
        protected override void OnEndRecordOutput(DocumentContext context)
        {
            // IsInserted comes from the base class after its own end-of-record handling and
            // reports that a row was inserted for this record; in that case no end line is added.
            base.OnEndRecordOutput(context);

            if (IsInserted)
            {
                // 行が挿入されている
                return;
            }

            // 今出力したレコードが明細行じゃなかったら何もしない。
            if (!((System.Collections.Generic.List<BEH5200Condition>)context.Header)[0].IsZeiRitsuBetsuUchiwake || context.OutputType == OutputType.CsvDownload)
            {
                return;
            }

            // The rows checked next are blanks, key-2 headings and end lines themselves, so an end
            // line is never stacked after another end line or a spacer.
            H5200OutputEntity record = context.Record as H5200OutputEntity;
            if (record == null)
            {
                return;
            }

            if (record.RowType == "RowBlank" || record.RowType == "RowKey2" || record.RowType == "RowEndLine")
            {
                // 空白行なら
                return;
            }

            // A next record that is null or not an H5200OutputEntity means the data is ending, so
            // the end line is inserted without calling IsPageLastRow; this also keeps
            // IsPageLastRow from ever receiving a null next record.
            if (!(context.PeekNextRecord() is H5200OutputEntity) || IsPageLastRow(context))
            {
                InsertEndLine(context);
            }
        }

        /// <summary>
        /// ページの最終行であるか
        /// </summary>
        /// <param name="context">ドキュメント情報</param>
        /// <returns></returns>
        private bool IsPageLastRow(DocumentContext context)
        {
            // Expects both records to be present, because the caller only reaches here when a next
            // H5200OutputEntity exists.
            H5200OutputEntity record1 = context.Record as H5200OutputEntity;
            H5200OutputEntity record2 = context.PeekNextRecord() as H5200OutputEntity;

            // A key-1 total, or its Key1Total2 variant, followed by anything other than a period
            // total or another Key1Total2 closes its group, so the table gets an end line.
            if (record1.DataKubun == BEH5200.DataKubunType.Key1Total &&
                record2.DataKubun != BEH5200.DataKubunType.PeriodTotal &&
                record2.DataKubun != BEH5200.DataKubunType.Key1Total2)
            {
                return true;
            }

            if (record1.DataKubun == BEH5200.DataKubunType.Key1Total2 &&
                record2.DataKubun != BEH5200.DataKubunType.PeriodTotal &&
                record2.DataKubun != BEH5200.DataKubunType.Key1Total2)
            {
                return true;
            }

            // If the next record has no breakdown list, the remaining space is not checked.
            if (record2.ZeiritsuUchiwakeList == null)
            {
                return false;
            }
            // A next detail row with at most one rate needs the end line, a start row and its own
            // row, which is 4 rows.
            if (record2.DataKubun == BEH5200.DataKubunType.Default)
            {
                // 次のデータが明細行なら
                if (record2.ZeiritsuUchiwakeList.Count <= 1)
                {
                    // 次のデータの内訳が少ないなら
                    return context.IsPrintAbleRowCount("RowDefaultLine1") < 4;    // 残り部数は、「終了行+次の出力開始行+自身の行」よりも少ないなら
                }
                else
                {
                    // Example: with 3 rates on the next detail row, the threshold is 5, so 4 free
                    // rows give true and the table is closed on this page.
                    return context.IsPrintAbleRowCount("RowDefaultLine1") < record2.ZeiritsuUchiwakeList.Count + 2;    // 残り部数は、「終了行+次の内訳」よりも少ないなら
                }
            }
            else
            {
                // A next total row needs only the end line (2 rows) when it has at most one rate,
                // or count + 1 rows otherwise. For example, 3 rates with 3 free rows gives 3 < 4,
                // so the method returns true.
                if (record2.ZeiritsuUchiwakeList.Count <= 1)
                {
                    // 次のデータの内訳が少ないなら
                    return context.IsPrintAbleRowCount("RowDefaultLine1") < 2;    // 残り部数は、「終了行よりも少ないなら
                }
                else
                {
                    return context.IsPrintAbleRowCount("RowDefaultLine1") < record2.ZeiritsuUchiwakeList.Count + 1;    // 残り部数は、「終了行+次の内訳」よりも少ないなら
                }
            }
        }

        /// <summary>
        /// 終了行を挿入する。
        /// </summary>
        /// <param name="context">ドキュメント情報</param>
        private void InsertEndLine(DocumentContext context)
        {
            H5200OutputEntity record = context.Record as H5200OutputEntity;
            if (record == null)
            {
                return;
            }

            // When no end-line row fits, nothing is inserted.
            if (context.IsPrintAbleRowCount("RowEndLine") >= 1)
            {
                // 終了行を1行挿入
                InsertRow(new H5200OutputEntity(new BEH5200())
                {
                    Key1Code = record.Key1Code,
                    Key1Mei1 = record.Key1Mei1,
                    RowType = "RowEndLine",
                });
            }
        }
    }
}
