/*
 * Returns a new CPH6500 on every call; the proxy keeps no state, so any instance will do.
 */
namespace TORMETO.Pelrinix.ClientProxy
{
    /// <summary>
    /// 受取手形・電子記録債権の期日別明細表のクライアントプロキシを作ります。
    /// </summary>
    public static class CPH6500Factory
    {
        /// <summary>クライアントプロキシを作ります。</summary>
        public static CPH6500 Create()
        {
            return new CPH6500();
        }
    }
}
