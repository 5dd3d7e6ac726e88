/*
 * Create returns a new CPS6700 on every call; the factory keeps no shared instance or state.
 */
namespace TORMETO.Pelrinix.ClientProxy
{
    /// <summary>
    /// 振込一覧表・振込依頼書のクライアントプロキシを作ります。
    /// </summary>
    public static class CPS6700Factory
    {
        /// <summary>クライアントプロキシを作ります。</summary>
        public static CPS6700 Create()
        {
            return new CPS6700();
        }
    }
}
