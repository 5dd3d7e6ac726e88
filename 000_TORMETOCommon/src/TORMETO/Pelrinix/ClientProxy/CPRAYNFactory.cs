/*
 * Returns a new CPRAYN on every call; the proxy keeps no state, so instances need not be shared.
 */
namespace TORMETO.Pelrinix.ClientProxy
{
    /// <summary>
    /// 自由様式（フォーマット）の登録のクライアントプロキシを作ります。
    /// </summary>
    public static class CPRAYNFactory
    {
        /// <summary>クライアントプロキシを作ります。</summary>
        public static CPRAYN Create()
        {
            return new CPRAYN();
        }
    }
}
