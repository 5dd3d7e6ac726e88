/*
 * Returns a new CPS7900 on every call; no instance is cached or shared between callers.
 */
namespace TORMETO.Pelrinix.ClientProxy
{
    /// <summary>
    /// 仕訳集計表のクライアントプロキシを作ります。
    /// </summary>
    public static class CPS7900Factory
    {
        /// <summary>クライアントプロキシを作ります。</summary>
        public static CPS7900 Create()
        {
            return new CPS7900();
        }
    }
}
