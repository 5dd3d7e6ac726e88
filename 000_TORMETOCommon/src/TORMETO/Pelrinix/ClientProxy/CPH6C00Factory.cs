/*
 * Returns a new CPH6C00 on every call; the proxy has no fields, so instances are interchangeable.
 */
namespace TORMETO.Pelrinix.ClientProxy
{
    /// <summary>
    /// 未入金売上明細表のクライアントプロキシを作ります。
    /// </summary>
    public static class CPH6C00Factory
    {
        /// <summary>クライアントプロキシを作ります。</summary>
        public static CPH6C00 Create()
        {
            return new CPH6C00();
        }
    }
}
