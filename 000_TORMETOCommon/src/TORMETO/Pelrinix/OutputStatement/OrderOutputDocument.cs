namespace TORMETO.Pelrinix.OutputStatement
{
    /// <summary>
    /// 注文書の出力ドキュメントです。見出し（Header）は注文書ごとの OrderHeaderEntity の一覧で、先頭が出力中の注文書です。
    /// 注文書の終わりの行（RowEnd、帳票定義では Footer の行）でページを閉じ、次の注文書の見出しに進みます（StatementOutputDocument）。
    /// </summary>
    internal class OrderOutputDocument : StatementOutputDocument<OrderHeaderEntity>
    {
    }
}
