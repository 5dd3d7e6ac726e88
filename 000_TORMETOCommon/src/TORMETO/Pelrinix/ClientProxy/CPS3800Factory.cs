/*
 * Create returns a new CPS3800 on every call; the factory keeps no shared instance or state.
 */
namespace TORMETO.Pelrinix.ClientProxy
{
    /// <summary>
    /// 注文書（S3800）のクライアントプロキシを作ります。
    /// </summary>
    public static class CPS3800Factory
    {
        /// <summary>クライアントプロキシを作ります。</summary>
        public static CPS3800 Create()
        {
            return new CPS3800();
        }
    }
}
