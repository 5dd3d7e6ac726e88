/*
 * Create returns a new CPS6300 on every call; the factory keeps no shared instance or state.
 */
namespace TORMETO.Pelrinix.ClientProxy
{
    /// <summary>
    /// 支払明細表のクライアントプロキシを作ります。
    /// </summary>
    public static class CPS6300Factory
    {
        /// <summary>クライアントプロキシを作ります。</summary>
        public static CPS6300 Create()
        {
            return new CPS6300();
        }
    }
}
