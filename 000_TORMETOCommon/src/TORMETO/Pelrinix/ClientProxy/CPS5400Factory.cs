/*
 * Create returns a new CPS5400 on every call; the factory keeps no shared instance or state.
 */
namespace TORMETO.Pelrinix.ClientProxy
{
    /// <summary>
    /// 支払予定表のクライアントプロキシを作ります。
    /// </summary>
    public static class CPS5400Factory
    {
        /// <summary>クライアントプロキシを作ります。</summary>
        public static CPS5400 Create()
        {
            return new CPS5400();
        }
    }
}
