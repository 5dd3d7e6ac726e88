/*
 * Adjusts normal (non-table) report output, on top of the shared H5200 document base: it adds
 * blank spacer rows and an extra page-break check, and it does neither for CSV downloads. After a
 * key-2 total row it looks ahead one record and inserts a blank row before ordinary detail data.
 * When tax-rate breakdown output is requested, it also forces a new page before a total row whose
 * breakdown would not fit in the rows left.
 */
using TORMETO.BaseFramework;
using TORMETO.Pelrinix.Common;
using TORMETO.OutputTools;
using TORMETO.Pelrinix.BusinessEntity;

namespace TORMETO.Pelrinix.Client.Report.H5200
{
    /// <summary>
    /// 通常用ドキュメント
    /// </summary>
    internal class ReportOutputDocumentNormal : H5200ReportOutputDocumentBase
    {
        /// <summary>
        /// 出力後のイベント
        /// </summary>
        protected override void OnAfterRecordOutput(DocumentContext context)
        {
            // CSV downloads get no layout rows, so no spacer is inserted there.
            if (context.OutputType == OutputType.CsvDownload)
            {
                return;
            }
            H5200OutputEntity record = context.Record as H5200OutputEntity;

            // Both the plain key-2 total and its Key2Total2 variant qualify for a spacer.
            if (record.DataKubun == BEH5200.DataKubunType.Key2Total ||
                record.DataKubun == BEH5200.DataKubunType.Key2Total2)
            {
                // __計 or __計(得意先集計) なら次の行を調べる
                H5200OutputEntity nextRecord = context.PeekNextRecord() as H5200OutputEntity;
                // A null next record, at the end of the data, leaves the total as the last row
                // with no blank after it.
                if (nextRecord != null && nextRecord.DataKubun == BEH5200.DataKubunType.Default)
                {
                    // 通常出力なら、空行を挿入する
                    InsertRow(new H5200OutputEntity(record) { RowType = "RowBlank" });
                }
            }
        }

        /// <summary>
        /// 次ページの必要があるか
        /// </summary>
        /// <param name="context">ドキュメント情報</param>
        /// <returns></returns>
        protected override bool NeedToNextPage(DocumentContext context)
        {
            // CSV output is one continuous stream, so it never requests a page break.
            if (context.OutputType == OutputType.CsvDownload)
            {
                return false;
            }

            // The base rule is checked first, and any break it decides is kept as is.
            bool result = base.NeedToNextPage(context);
            if (result)
            {
                return result;
            }
            H5200OutputEntity record = context.Record as H5200OutputEntity;
            H5200OutputEntity nextRecord = context.PeekNextRecord() as H5200OutputEntity;
            // The condition is the first element of the header list. The check needs rows for the
            // total line plus each breakdown line. For example, a Key1Total with 3 tax rates needs
            // 3 + 2 = 5 rows, so if only 4 "RowDefaultLine1" rows remain, the method returns true
            // and the total starts on the next page.
            BEH5200Condition condition = ((System.Collections.Generic.List<BEH5200Condition>)context.Header)[0];

            // 改ページ確認
            if (record != null && nextRecord != null)
            {
                // レコードが取得できている場合のみ判定
                if (condition.IsZeiRitsuBetsuUchiwake
                    && nextRecord.ZeiritsuUchiwakeList != null)
                {
                    // 税率別内訳出力指定あり
                    if (nextRecord.DataKubun == BEH5200.DataKubunType.Key2Total ||
                        nextRecord.DataKubun == BEH5200.DataKubunType.Key1Total ||
                        nextRecord.DataKubun == BEH5200.DataKubunType.PeriodTotal)
                    {
                        // 次のレコードがキー２計、得意先合計、期間合計
                        if (nextRecord.ZeiritsuUchiwakeList.Count + 2 > context.IsPrintAbleRowCount("RowDefaultLine1"))
                        {
                            // 終了行＋内訳の行数
                            return true;
                        }
                    }
                }
            }

            // Detail rows, a missing record on either side, and breakdown off all fall through to
            // no extra break.
            return false;
        }
    }
}
