namespace TORMETO.Pelrinix.ClientProxy
{
    /// <summary>
    /// 送り状の様式（RAY の種類 O）のクライアントプロキシを作ります。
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
