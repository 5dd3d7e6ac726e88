/*
 * Create returns a new CPS5100 on every call; the factory keeps no shared instance or state.
 */
namespace TORMETO.Pelrinix.ClientProxy
{
    /// <summary>
    /// 支払明細書のクライアントプロキシを作ります。
    /// </summary>
    public static class CPS5100Factory
    {
        /// <summary>クライアントプロキシを作ります。</summary>
        public static CPS5100 Create()
        {
            return new CPS5100();
        }
    }
}
