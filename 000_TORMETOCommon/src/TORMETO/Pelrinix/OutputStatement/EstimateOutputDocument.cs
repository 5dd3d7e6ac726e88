namespace TORMETO.Pelrinix.OutputStatement
{
    /// <summary>
    /// 見積書の出力ドキュメントです。見出し（Header）は見積書ごとの EstimateHeaderEntity の一覧で、先頭が出力中の見積書です。
    /// 見積書の終わりの行（RowEnd、帳票定義では Footer の行）でページを閉じ、次の見積書の見出しに進みます（StatementOutputDocument）。
    /// </summary>
    internal class EstimateOutputDocument : StatementOutputDocument<EstimateHeaderEntity>
    {
    }
}
