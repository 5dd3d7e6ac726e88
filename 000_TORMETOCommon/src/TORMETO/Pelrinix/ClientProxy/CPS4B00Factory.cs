/*
 * Create returns a new CPS4B00 on every call; the factory keeps no shared instance or state.
 */
namespace TORMETO.Pelrinix.ClientProxy
{
    /// <summary>
    /// 仕入集計表のクライアントプロキシを作ります。
    /// </summary>
    public static class CPS4B00Factory
    {
        /// <summary>クライアントプロキシを作ります。</summary>
        public static CPS4B00 Create()
        {
            return new CPS4B00();
        }
    }
}
