/*
 * Create returns a new CPS7300 on every call; the factory keeps no shared instance or state.
 */
namespace TORMETO.Pelrinix.ClientProxy
{
    /// <summary>
    /// 買掛金・未払金元帳のクライアントプロキシを作ります。
    /// </summary>
    public static class CPS7300Factory
    {
        /// <summary>クライアントプロキシを作ります。</summary>
        public static CPS7300 Create()
        {
            return new CPS7300();
        }
    }
}
