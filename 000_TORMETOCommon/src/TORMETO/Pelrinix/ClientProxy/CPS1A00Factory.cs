/*
 * Create returns a new CPS1A00 on every call; the factory keeps no shared instance or state.
 */
namespace TORMETO.Pelrinix.ClientProxy
{
    /// <summary>
    /// 取扱金融機関のクライアントプロキシを作ります。
    /// </summary>
    public static class CPS1A00Factory
    {
        /// <summary>クライアントプロキシを作ります。</summary>
        public static CPS1A00 Create()
        {
            return new CPS1A00();
        }
    }
}
