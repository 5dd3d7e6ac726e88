/*
 * Hands out a new CPSAB00 typed as ICPSAB00, so callers see only the interface.
 */
namespace TORMETO.Pelrinix.ClientProxy
{
    /// <summary>
    /// 期限切れ在庫一覧表のクライアントプロキシを作ります。
    /// </summary>
    public static class CPSAB00Factory
    {
        /// <summary>クライアントプロキシを作ります。</summary>
        public static ICPSAB00 Create()
        {
            return new CPSAB00();
        }
    }
}
