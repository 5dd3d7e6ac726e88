namespace TORMETO.OutputTools
{
    public partial class DocumentContext
    {
        /// <summary>出力を始めた呼び出し元が渡した状態（テキスト出力では印刷条件）</summary>
        public object ClientState { get; set; }
    }
}
