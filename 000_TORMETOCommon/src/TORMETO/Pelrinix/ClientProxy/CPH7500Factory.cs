/*
 * Returns a new CPH7500 on every call; the proxy has no fields, so instances are interchangeable.
 */
namespace TORMETO.Pelrinix.ClientProxy
{
    /// <summary>
    /// 売掛金の明細表のクライアントプロキシを作ります。
    /// </summary>
    public static class CPH7500Factory
    {
        /// <summary>クライアントプロキシを作ります。</summary>
        public static CPH7500 Create()
        {
            return new CPH7500();
        }
    }
}
