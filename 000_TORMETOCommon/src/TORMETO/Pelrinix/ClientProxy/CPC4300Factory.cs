/*
 * Create returns a new CPC4300 on every call; nothing is cached between calls.
 */
namespace TORMETO.Pelrinix.ClientProxy
{
    /// <summary>
    /// 得意先別仕入先別売上仕入集計表のクライアントプロキシを作ります。
    /// </summary>
    public static class CPC4300Factory
    {
        /// <summary>クライアントプロキシを作ります。</summary>
        public static CPC4300 Create()
        {
            return new CPC4300();
        }
    }
}
