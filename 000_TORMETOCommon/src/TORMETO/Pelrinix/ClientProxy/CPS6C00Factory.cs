/*
 * Create returns a new CPS6C00 on every call; the factory keeps no shared instance or state.
 */
namespace TORMETO.Pelrinix.ClientProxy
{
    /// <summary>
    /// スポット／得意先別チェックリストのクライアントプロキシを作ります。
    /// </summary>
    public static class CPS6C00Factory
    {
        /// <summary>クライアントプロキシを作ります。</summary>
        public static CPS6C00 Create()
        {
            return new CPS6C00();
        }
    }
}
