/*
 * Create returns a new CPC4200 on every call; nothing is cached between calls.
 */
namespace TORMETO.Pelrinix.ClientProxy
{
    /// <summary>
    /// 取引集計表のクライアントプロキシを作ります。
    /// </summary>
    public static class CPC4200Factory
    {
        /// <summary>クライアントプロキシを作ります。</summary>
        public static CPC4200 Create()
        {
            return new CPC4200();
        }
    }
}
