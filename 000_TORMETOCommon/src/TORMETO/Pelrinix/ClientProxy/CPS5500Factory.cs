/*
 * Create returns a new CPS5500 on every call; the factory keeps no shared instance or state.
 */
namespace TORMETO.Pelrinix.ClientProxy
{
    /// <summary>
    /// 支払残高一覧表のクライアントプロキシを作ります。
    /// </summary>
    public static class CPS5500Factory
    {
        /// <summary>クライアントプロキシを作ります。</summary>
        public static CPS5500 Create()
        {
            return new CPS5500();
        }
    }
}
