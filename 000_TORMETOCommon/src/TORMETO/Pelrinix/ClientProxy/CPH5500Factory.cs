/*
 * Returns a new CPH5500 on every call; the proxy has no fields, so instances are interchangeable.
 */
namespace TORMETO.Pelrinix.ClientProxy
{
    /// <summary>
    /// 請求残高一覧表のクライアントプロキシを作ります。
    /// </summary>
    public static class CPH5500Factory
    {
        /// <summary>クライアントプロキシを作ります。</summary>
        public static CPH5500 Create()
        {
            return new CPH5500();
        }
    }
}
