/*
 * Returns a new CPOrder on every call; its constructor always binds it to the program ID "Order".
 */
namespace TORMETO.Pelrinix.ClientProxy
{
    /// <summary>
    /// 注文書の印字の設定のクライアントプロキシを作ります。
    /// </summary>
    public static class CPOrderFactory
    {
        /// <summary>クライアントプロキシを作ります。</summary>
        public static CPOrder Create()
        {
            return new CPOrder();
        }
    }
}
