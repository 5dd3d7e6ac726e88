namespace TORMETO.BaseFramework.Menu
{
    /// <summary>
    /// クライアントの起動要求です。
    /// </summary>
    public partial class ClientLaunchInfo
    {
        /// <summary>起動する項目</summary>
        public IMenuNode MenuNode { get; set; }

        /// <summary>起動するクライアントに渡す呼び出し元 ID</summary>
        public string CallerId { get; set; }

        /// <summary>起動するクライアントに渡す値</summary>
        public object InvocationState { get; set; }

        /// <summary>起動元のクライアント（ランチャーから起動するときは null）</summary>
        public ClientProcessInfo Source { get; set; }

        /// <summary>起動元と連携する（起動先が起動元へ結果を返せる）とき true</summary>
        public bool Chained { get; set; }
    }
}
