/*
 * Create returns a new CPS2500 on every call; the factory keeps no shared instance or state.
 */
namespace TORMETO.Pelrinix.ClientProxy
{
    /// <summary>
    /// 入荷明細表のクライアントプロキシを作ります。
    /// </summary>
    public static class CPS2500Factory
    {
        /// <summary>クライアントプロキシを作ります。</summary>
        public static CPS2500 Create()
        {
            return new CPS2500();
        }
    }
}
