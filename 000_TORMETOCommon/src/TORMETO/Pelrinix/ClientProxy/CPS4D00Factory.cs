/*
 * Create returns a new CPS4D00 on every call; the factory keeps no shared instance or state.
 */
namespace TORMETO.Pelrinix.ClientProxy
{
    /// <summary>
    /// 仕入行列表のクライアントプロキシを作ります。
    /// </summary>
    public static class CPS4D00Factory
    {
        /// <summary>クライアントプロキシを作ります。</summary>
        public static CPS4D00 Create()
        {
            return new CPS4D00();
        }
    }
}
