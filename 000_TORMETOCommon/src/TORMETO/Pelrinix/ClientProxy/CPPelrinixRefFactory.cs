/*
 * Returns a new CPPelrinixRef on every call; the proxy has no fields, so instances are
 * interchangeable.
 */
namespace TORMETO.Pelrinix.ClientProxy
{
    /// <summary>
    /// 参照画面のマスターのクライアントプロキシを作ります。
    /// </summary>
    public static class CPPelrinixRefFactory
    {
        /// <summary>クライアントプロキシを作ります。</summary>
        public static CPPelrinixRef Create()
        {
            return new CPPelrinixRef();
        }
    }
}
