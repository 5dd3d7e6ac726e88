/*
 * Returns a new CPHP300 on every call; the proxy has no fields, so instances are interchangeable.
 */
namespace TORMETO.Pelrinix.ClientProxy
{
    /// <summary>
    /// ＡＢＣランクアップダウン表のクライアントプロキシを作ります。
    /// </summary>
    public static class CPHP300Factory
    {
        /// <summary>クライアントプロキシを作ります。</summary>
        public static CPHP300 Create()
        {
            return new CPHP300();
        }
    }
}
