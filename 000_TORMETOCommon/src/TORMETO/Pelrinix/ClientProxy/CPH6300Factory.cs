/*
 * Returns a new CPH6300 on every call; the proxy holds no fields, so instances need not be reused.
 */
namespace TORMETO.Pelrinix.ClientProxy
{
    /// <summary>
    /// 入金明細表のクライアントプロキシを作ります。
    /// </summary>
    public static class CPH6300Factory
    {
        /// <summary>クライアントプロキシを作ります。</summary>
        public static CPH6300 Create()
        {
            return new CPH6300();
        }
    }
}
