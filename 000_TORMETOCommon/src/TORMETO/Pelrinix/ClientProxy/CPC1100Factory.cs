/*
 * Returns a new slip-number proxy on every call; nothing is shared between callers.
 */
namespace TORMETO.Pelrinix.ClientProxy
{
    /// <summary>
    /// 伝票の発行番号の管理のクライアントプロキシを作ります。
    /// </summary>
    public static class CPC1100Factory
    {
        /// <summary>クライアントプロキシを作ります。</summary>
        public static CPC1100 Create()
        {
            return new CPC1100();
        }
    }
}
