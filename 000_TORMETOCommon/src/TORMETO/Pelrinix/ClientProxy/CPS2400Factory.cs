/*
 * Create returns a new CPS2400 on every call; the factory keeps no shared instance or state.
 */
namespace TORMETO.Pelrinix.ClientProxy
{
    /// <summary>
    /// 出荷一覧表のクライアントプロキシを作ります。
    /// </summary>
    public static class CPS2400Factory
    {
        /// <summary>クライアントプロキシを作ります。</summary>
        public static CPS2400 Create()
        {
            return new CPS2400();
        }
    }
}
