/*
 * Variant of the HP400 document used for non-tabular output; it inserts a blank row after each
 * record. For Excel output it returns before even the base after-record handling, so records
 * follow with no gaps.
 */
using TORMETO.BaseFramework;
using TORMETO.OutputTools;

namespace TORMETO.Pelrinix.Client.Report.HP400
{
    /// <summary>
    /// ＡＢＣランキング表　（得意先別・商品別）の帳票オブジェクトドキュメント
    /// </summary>
    class HP400OutputDocumentNormal : HP400OutputDocument
    {
        #region "レコード出力後の処理"
        /// <summary>
        /// レコード出力後の処理
        /// </summary>
        /// <param name="context">ドキュメント構築を取り巻く状態を表現するコンテキスト</param>
        protected override void OnAfterRecordOutput(DocumentContext context)
        {
            // Excel出力時は空行の挿入を行わない。
            if (context.OutputType == OutputType.Excel) return;

            base.OnAfterRecordOutput(context);

            //// 空行を挿入する。
            HP400OutputEntity row = context.Record as HP400OutputEntity;
            // The blank row is constructed from the record just output and given the RowBlank row
            // type.
            base.InsertRow(new HP400OutputEntity(row) { RowType = "RowBlank" });
        }
        #endregion
    }
}
