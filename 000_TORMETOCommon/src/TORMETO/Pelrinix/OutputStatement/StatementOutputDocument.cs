/*
 * Steps through a list of per-statement headers as rows are output: each end row retires the
 * current header from the front of the list. The retired headers are put back at the front when
 * the next output begins, so the same document can be output again from its first statement.
 */
using System.Collections.Generic;
using TORMETO.OutputTools;
using TORMETO.Pelrinix.Common;

namespace TORMETO.Pelrinix.OutputStatement
{
    /// <summary>
    /// 一通ごとにページを改める伝票（見積書・注文書など）の出力ドキュメントです。見出し（Header）は伝票ごとの見出しの一覧で、先頭が出力中の伝票です。
    /// 伝票の終わりの行（RowEnd、帳票定義では Footer の行）でページを閉じ、次の伝票の見出しに進みます。
    /// </summary>
    /// <typeparam name="THeader">伝票一通の見出しの型</typeparam>
    internal class StatementOutputDocument<THeader> : PelrinixOutputDocumentBase
    {
        /// <summary>伝票の終わりの行の種類</summary>
        internal const string RowEnd = "RowEnd";

        /// <summary>出力し終えた伝票の見出し（もう一度出力するとき、見出しの一覧に戻します）</summary>
        private readonly List<THeader> m_Printed = new List<THeader>();

        /// <summary>出力を始めるとき、出力し終えた見出しを一覧の先頭に戻します。</summary>
        protected override void OnBeginDocument(DocumentContext context)
        {
            base.OnBeginDocument(context);
            List<THeader> headers = context.Header as List<THeader>;
            if (headers != null && m_Printed.Count > 0)
            {
                // Headers go back in their original order: with [A, B, C] and A and B retired, the
                // list is [C] and becomes [A, B, C] again.
                headers.InsertRange(0, m_Printed);
                m_Printed.Clear();
            }
        }

        /// <summary>伝票の終わりの行を出力したら、その伝票の見出しを一覧から外します。</summary>
        protected override void OnAfterRecordOutput(DocumentContext context)
        {
            base.OnAfterRecordOutput(context);
            IPelrinixOutputEntity row = context.Record as IPelrinixOutputEntity;
            List<THeader> headers = context.Header as List<THeader>;
            // The last header is never removed, so the list keeps a current header for any rows
            // that follow the final end row.
            if (row != null && row.RowType == RowEnd && headers != null && headers.Count > 1)
            {
                m_Printed.Add(headers[0]);
                headers.RemoveAt(0);
            }
        }
    }
}
