/*
 * Returns a new CPH6400 on every call; the proxy has no fields, so instances are interchangeable.
 */
namespace TORMETO.Pelrinix.ClientProxy
{
    /// <summary>
    /// 回収予定表のクライアントプロキシを作ります。
    /// </summary>
    public static class CPH6400Factory
    {
        /// <summary>クライアントプロキシを作ります。</summary>
        public static CPH6400 Create()
        {
            return new CPH6400();
        }
    }
}
