/*
 * Create returns a new CPS2300 on every call; the factory keeps no shared instance or state.
 */
namespace TORMETO.Pelrinix.ClientProxy
{
    /// <summary>
    /// 出荷明細表のクライアントプロキシを作ります。
    /// </summary>
    public static class CPS2300Factory
    {
        /// <summary>クライアントプロキシを作ります。</summary>
        public static CPS2300 Create()
        {
            return new CPS2300();
        }
    }
}
