namespace TORMETO.Pelrinix.ClientProxy
{
    /// <summary>
    /// バーコードラベルの様式（RAY の種類 B）のクライアントプロキシを作ります。
    /// </summary>
    public static class CPRAYBFactory
    {
        /// <summary>クライアントプロキシを作ります。</summary>
        public static CPRAYB Create()
        {
            return new CPRAYB();
        }
    }
}
