/*
 * Hands out a new CPSA400 typed as ICPSA400, so callers see only the interface.
 */
namespace TORMETO.Pelrinix.ClientProxy
{
    /// <summary>
    /// 商品別・在庫一覧表のクライアントプロキシを作ります。
    /// </summary>
    public static class CPSA400Factory
    {
        /// <summary>クライアントプロキシを作ります。</summary>
        public static ICPSA400 Create()
        {
            return new CPSA400();
        }
    }
}
