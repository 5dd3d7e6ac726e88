/*
 * Create returns a new CPS3200 on every call; the factory keeps no shared instance or state.
 */
namespace TORMETO.Pelrinix.ClientProxy
{
    /// <summary>
    /// 発注一覧表のクライアントプロキシを作ります。
    /// </summary>
    public static class CPS3200Factory
    {
        /// <summary>クライアントプロキシを作ります。</summary>
        public static CPS3200 Create()
        {
            return new CPS3200();
        }
    }
}
