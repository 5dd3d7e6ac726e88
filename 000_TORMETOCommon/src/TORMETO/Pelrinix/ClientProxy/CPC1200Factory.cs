namespace TORMETO.Pelrinix.ClientProxy
{
    /// <summary>
    /// 自社名（帳票に印字する社名）のクライアントプロキシを作ります。
    /// </summary>
    public static class CPC1200Factory
    {
        /// <summary>クライアントプロキシを作ります。</summary>
        public static CPC1200 Create()
        {
            return new CPC1200();
        }
    }
}
