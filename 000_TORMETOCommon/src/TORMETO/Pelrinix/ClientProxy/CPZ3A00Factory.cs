/*
 * Returns a new CPZ3A00 on every call; no instance is cached or shared between callers.
 */
namespace TORMETO.Pelrinix.ClientProxy
{
    /// <summary>
    /// 受注・発注伝票チェックリストのクライアントプロキシを作ります。
    /// </summary>
    public static class CPZ3A00Factory
    {
        /// <summary>クライアントプロキシを作ります。</summary>
        public static CPZ3A00 Create()
        {
            return new CPZ3A00();
        }
    }
}
