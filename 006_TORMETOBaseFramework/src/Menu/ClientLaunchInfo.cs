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
    }
}
