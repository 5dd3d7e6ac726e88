/*
 * Create returns a new CPS3300 on every call; the factory keeps no shared instance or state.
 */
namespace TORMETO.Pelrinix.ClientProxy
{
    /// <summary>
    /// 発注残一覧表のクライアントプロキシを作ります。
    /// </summary>
    public static class CPS3300Factory
    {
        /// <summary>クライアントプロキシを作ります。</summary>
        public static CPS3300 Create()
        {
            return new CPS3300();
        }
    }
}
