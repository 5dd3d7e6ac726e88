/*
 * Returns a new CPH6F00 on every call; the proxy keeps no state, so instances need not be shared.
 */
namespace TORMETO.Pelrinix.ClientProxy
{
    /// <summary>
    /// 未決済一覧表のクライアントプロキシを作ります。
    /// </summary>
    public static class CPH6F00Factory
    {
        /// <summary>クライアントプロキシを作ります。</summary>
        public static CPH6F00 Create()
        {
            return new CPH6F00();
        }
    }
}
