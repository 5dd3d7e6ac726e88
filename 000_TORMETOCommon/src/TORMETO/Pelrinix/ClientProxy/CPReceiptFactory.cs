/*
 * Returns a new CPReceipt on every call; the proxy has no instance fields, so instances are
 * interchangeable.
 */
namespace TORMETO.Pelrinix.ClientProxy
{
    /// <summary>
    /// 領収書の印字の設定のクライアントプロキシを作ります。
    /// </summary>
    public static class CPReceiptFactory
    {
        /// <summary>クライアントプロキシを作ります。</summary>
        public static CPReceipt Create()
        {
            return new CPReceipt();
        }
    }
}
