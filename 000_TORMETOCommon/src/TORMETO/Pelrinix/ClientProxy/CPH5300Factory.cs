/*
 * Create returns a new CPH5300 on every call; nothing is cached between calls.
 */
namespace TORMETO.Pelrinix.ClientProxy
{
    /// <summary>
    /// 宛名ラベル（得意先）のクライアントプロキシを作ります。
    /// </summary>
    public static class CPH5300Factory
    {
        /// <summary>クライアントプロキシを作ります。</summary>
        public static CPH5300 Create()
        {
            return new CPH5300();
        }
    }
}
