/*
 * Create returns a new CPS6400 on every call; the factory keeps no shared instance or state.
 */
namespace TORMETO.Pelrinix.ClientProxy
{
    /// <summary>
    /// 支払実績表のクライアントプロキシを作ります。
    /// </summary>
    public static class CPS6400Factory
    {
        /// <summary>クライアントプロキシを作ります。</summary>
        public static CPS6400 Create()
        {
            return new CPS6400();
        }
    }
}
