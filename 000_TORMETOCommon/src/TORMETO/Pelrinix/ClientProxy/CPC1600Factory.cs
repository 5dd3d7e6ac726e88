/*
 * Returns a new department-master proxy on every call; nothing is shared between callers.
 */
namespace TORMETO.Pelrinix.ClientProxy
{
    /// <summary>
    /// 部門マスターのクライアントプロキシを作ります。
    /// </summary>
    public static class CPC1600Factory
    {
        /// <summary>クライアントプロキシを作ります。</summary>
        public static CPC1600 Create()
        {
            return new CPC1600();
        }
    }
}
