/*
 * Returns a new CPInvoice on every call; its constructor always binds it to the setting name
 * "Invoice".
 */
namespace TORMETO.Pelrinix.ClientProxy
{
    /// <summary>
    /// 送り状の印字の設定のクライアントプロキシを作ります。
    /// </summary>
    public static class CPInvoiceFactory
    {
        /// <summary>クライアントプロキシを作ります。</summary>
        public static CPInvoice Create()
        {
            return new CPInvoice();
        }
    }
}
