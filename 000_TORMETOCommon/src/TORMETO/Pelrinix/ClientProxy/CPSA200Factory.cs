/*
 * Hands out a new CPSA200 typed as ICPSA200, so callers see only the interface.
 */
namespace TORMETO.Pelrinix.ClientProxy
{
    /// <summary>
    /// 商品別在庫一覧表のクライアントプロキシを作ります。
    /// </summary>
    public static class CPSA200Factory
    {
        /// <summary>クライアントプロキシを作ります。</summary>
        public static ICPSA200 Create()
        {
            return new CPSA200();
        }
    }
}
