/*
 * Returns a new CPH7300 on every call; the proxy has no fields, so instances are interchangeable.
 */
namespace TORMETO.Pelrinix.ClientProxy
{
    /// <summary>
    /// 得意先元帳・売上内容書のクライアントプロキシを作ります。
    /// </summary>
    public static class CPH7300Factory
    {
        /// <summary>クライアントプロキシを作ります。</summary>
        public static CPH7300 Create()
        {
            return new CPH7300();
        }
    }
}
