/*
 * Extends the output document in two ways. It raises PrintFromPreview after the base preview-print
 * handling, and it copies each record's RowType into the document context when that value is
 * non-empty.
 */
using System;

using TORMETO.OutputTools;

namespace TORMETO.EITool
{
    /// <summary>
    /// 電子インボイス出力ドキュメント基本クラスです
    /// </summary>
    public class EIOutputDocumentBase : OutputDocument
    {
        /// <summary>
        /// プレビューからの印刷発生時に発生したイベントを表すイベントです。
        /// </summary>
        public event Action PrintFromPreview;

        #region Event Handlers

        /// <summary>
        /// プレビューからの印刷発生時に発生する処理
        /// </summary>
        /// <param name="sender">送信元</param>
        protected override void OnPrintFromPreview(object sender)
        {
            base.OnPrintFromPreview(sender);
            // The null-conditional call makes this a no-op when nothing is subscribed, and it runs
            // only after the base handler.
            PrintFromPreview?.Invoke();
        }

        #endregion
        #region 記録ブロック

        /// <summary>
        /// 明細記録取得開始に発生する処理
        /// </summary>
        /// <param name="context">コンテキスト情報</param>
        protected override void OnBeginRecord(DocumentContext context)
        {
            base.OnBeginRecord(context);
            // Casting through object lets any record type compile, but a record that does not
            // implement IBodyOutputEntity throws InvalidCastException here.
            var toRecord = (IBodyOutputEntity)(object)context.Record;

            // A null or empty RowType leaves context.RowType as the base left it.
            if (!string.IsNullOrEmpty(toRecord.RowType))
            {
                context.RowType = toRecord.RowType;
            }

        }
        #endregion
    }
}
