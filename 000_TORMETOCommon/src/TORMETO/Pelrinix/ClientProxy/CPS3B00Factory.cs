/*
 * Create returns a new CPS3B00 on every call; the factory keeps no shared instance or state.
 */
namespace TORMETO.Pelrinix.ClientProxy
{
    /// <summary>
    /// 手配明細表のクライアントプロキシを作ります。
    /// </summary>
    public static class CPS3B00Factory
    {
        /// <summary>クライアントプロキシを作ります。</summary>
        public static CPS3B00 Create()
        {
            return new CPS3B00();
        }
    }
}
