/*
 * Returns a new CPH7900 on every call; the proxy has no fields, so instances are interchangeable.
 */
namespace TORMETO.Pelrinix.ClientProxy
{
    /// <summary>
    /// 仕訳集計表（売上・入金）のクライアントプロキシを作ります。
    /// </summary>
    public static class CPH7900Factory
    {
        /// <summary>クライアントプロキシを作ります。</summary>
        public static CPH7900 Create()
        {
            return new CPH7900();
        }
    }
}
