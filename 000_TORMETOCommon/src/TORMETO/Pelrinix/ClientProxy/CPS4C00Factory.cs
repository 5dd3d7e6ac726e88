/*
 * Create returns a new CPS4C00 on every call; the factory keeps no shared instance or state.
 */
namespace TORMETO.Pelrinix.ClientProxy
{
    /// <summary>
    /// 仕入順位表のクライアントプロキシを作ります。
    /// </summary>
    public static class CPS4C00Factory
    {
        /// <summary>クライアントプロキシを作ります。</summary>
        public static CPS4C00 Create()
        {
            return new CPS4C00();
        }
    }
}
