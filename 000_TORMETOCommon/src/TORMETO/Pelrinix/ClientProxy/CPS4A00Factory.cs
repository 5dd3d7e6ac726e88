/*
 * Create returns a new CPS4A00 on every call; the factory keeps no shared instance or state.
 */
namespace TORMETO.Pelrinix.ClientProxy
{
    /// <summary>
    /// 仕入明細表のクライアントプロキシを作ります。
    /// </summary>
    public static class CPS4A00Factory
    {
        /// <summary>クライアントプロキシを作ります。</summary>
        public static CPS4A00 Create()
        {
            return new CPS4A00();
        }
    }
}
