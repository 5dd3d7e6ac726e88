/*
 * Create returns a new CPS7500 on every call; the factory keeps no shared instance or state.
 */
namespace TORMETO.Pelrinix.ClientProxy
{
    /// <summary>
    /// 買掛金・未払金の明細表のクライアントプロキシを作ります。
    /// </summary>
    public static class CPS7500Factory
    {
        /// <summary>クライアントプロキシを作ります。</summary>
        public static CPS7500 Create()
        {
            return new CPS7500();
        }
    }
}
