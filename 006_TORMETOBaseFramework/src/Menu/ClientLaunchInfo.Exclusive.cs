namespace TORMETO.BaseFramework.Menu
{
    public partial class ClientLaunchInfo
    {
        /// <summary>起動するクライアントの排他処理情報</summary>
        public BEExclusiveProcess Exclusive { get; set; }
    }
}
