/*
 * Create returns a new CPS6800 on every call; the factory keeps no shared instance or state.
 */
namespace TORMETO.Pelrinix.ClientProxy
{
    /// <summary>
    /// 発生記録請求一覧表のクライアントプロキシを作ります。
    /// </summary>
    public static class CPS6800Factory
    {
        /// <summary>クライアントプロキシを作ります。</summary>
        public static CPS6800 Create()
        {
            return new CPS6800();
        }
    }
}
