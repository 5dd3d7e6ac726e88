/*
 * Create returns a new CPS5200 on every call; the factory keeps no shared instance or state.
 */
namespace TORMETO.Pelrinix.ClientProxy
{
    /// <summary>
    /// 仕入先精算一覧表のクライアントプロキシを作ります。
    /// </summary>
    public static class CPS5200Factory
    {
        /// <summary>クライアントプロキシを作ります。</summary>
        public static CPS5200 Create()
        {
            return new CPS5200();
        }
    }
}
