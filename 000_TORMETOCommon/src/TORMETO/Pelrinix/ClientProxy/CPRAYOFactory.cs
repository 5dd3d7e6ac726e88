namespace TORMETO.Pelrinix.ClientProxy
{
    /// <summary>
    /// 自由書式（RAY）のクライアントプロキシを作ります。
    /// </summary>
    public static class CPRAYOFactory
    {
        /// <summary>クライアントプロキシを作ります。</summary>
        public static CPRAYO Create()
        {
            return new CPRAYO();
        }
    }
}
