/*
 * Create returns a new CPS6500 on every call; the factory keeps no shared instance or state.
 */
namespace TORMETO.Pelrinix.ClientProxy
{
    /// <summary>
    /// 支払手形・電子記録債務の期日別明細表のクライアントプロキシを作ります。
    /// </summary>
    public static class CPS6500Factory
    {
        /// <summary>クライアントプロキシを作ります。</summary>
        public static CPS6500 Create()
        {
            return new CPS6500();
        }
    }
}
