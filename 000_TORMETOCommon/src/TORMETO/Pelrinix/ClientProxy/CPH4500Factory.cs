/*
 * Create returns a new CPH4500 on every call; nothing is cached between calls.
 */
namespace TORMETO.Pelrinix.ClientProxy
{
    /// <summary>
    /// 出荷ラベルのクライアントプロキシを作ります。
    /// </summary>
    public static class CPH4500Factory
    {
        /// <summary>クライアントプロキシを作ります。</summary>
        public static CPH4500 Create()
        {
            return new CPH4500();
        }
    }
}
