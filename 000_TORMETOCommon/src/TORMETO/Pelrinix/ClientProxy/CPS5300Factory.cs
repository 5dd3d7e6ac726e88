/*
 * Create returns a new CPS5300 on every call; the factory keeps no shared instance or state.
 */
namespace TORMETO.Pelrinix.ClientProxy
{
    /// <summary>
    /// 宛名ラベル（仕入先）のクライアントプロキシを作ります。
    /// </summary>
    public static class CPS5300Factory
    {
        /// <summary>クライアントプロキシを作ります。</summary>
        public static CPS5300 Create()
        {
            return new CPS5300();
        }
    }
}
