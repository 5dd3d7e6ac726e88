/*
 * Create returns a new CPDNO on every call; no instance is shared.
 */
namespace TORMETO.Pelrinix.ClientProxy
{
    /// <summary>
    /// 伝票番号のクライアントプロキシを作ります。
    /// </summary>
    public static class CPDNOFactory
    {
        /// <summary>クライアントプロキシを作ります。</summary>
        public static CPDNO Create()
        {
            return new CPDNO();
        }
    }
}
