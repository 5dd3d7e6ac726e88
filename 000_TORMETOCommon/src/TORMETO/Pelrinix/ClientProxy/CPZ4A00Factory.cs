/*
 * Returns a new CPZ4A00 on every call; no instance is cached or shared between callers.
 */
namespace TORMETO.Pelrinix.ClientProxy
{
    /// <summary>
    /// 仕入・売上伝票チェックリストのクライアントプロキシを作ります。
    /// </summary>
    public static class CPZ4A00Factory
    {
        /// <summary>クライアントプロキシを作ります。</summary>
        public static CPZ4A00 Create()
        {
            return new CPZ4A00();
        }
    }
}
