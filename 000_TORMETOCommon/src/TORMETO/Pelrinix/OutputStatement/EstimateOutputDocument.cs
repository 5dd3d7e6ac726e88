using System.Collections.Generic;
using TORMETO.OutputTools;
using TORMETO.Pelrinix.Common;

namespace TORMETO.Pelrinix.OutputStatement
{
    /// <summary>
    /// 見積書の出力ドキュメントです。見出し（Header）は見積書ごとの EstimateHeaderEntity の一覧で、先頭が出力中の見積書です。
    /// 見積書の終わりの行（RowEnd、帳票定義では Footer の行）でページを閉じ、次の見積書の見出しに進みます。
    /// </summary>
    internal class EstimateOutputDocument : PelrinixOutputDocumentBase
    {
        /// <summary>見積書の終わりの行の種類</summary>
        internal const string RowEnd = "RowEnd";

        /// <summary>出力し終えた見積書の見出し（もう一度出力するとき、見出しの一覧に戻します）</summary>
        private readonly List<EstimateHeaderEntity> m_Printed = new List<EstimateHeaderEntity>();

        /// <summary>出力を始めるとき、出力し終えた見出しを一覧の先頭に戻します。</summary>
        protected override void OnBeginDocument(DocumentContext context)
        {
            base.OnBeginDocument(context);
            List<EstimateHeaderEntity> headers = context.Header as List<EstimateHeaderEntity>;
            if (headers != null && m_Printed.Count > 0)
            {
                headers.InsertRange(0, m_Printed);
                m_Printed.Clear();
            }
        }

        /// <summary>見積書の終わりの行を出力したら、その見積書の見出しを一覧から外します。</summary>
        protected override void OnAfterRecordOutput(DocumentContext context)
        {
            base.OnAfterRecordOutput(context);
            EstimateRowEntity row = context.Record as EstimateRowEntity;
            List<EstimateHeaderEntity> headers = context.Header as List<EstimateHeaderEntity>;
            if (row != null && row.RowType == RowEnd && headers != null && headers.Count > 1)
            {
                m_Printed.Add(headers[0]);
                headers.RemoveAt(0);
            }
        }
    }
}
