/*
 * Returns a new CPSA500 on every call; no instance is cached or shared between callers.
 */
namespace TORMETO.Pelrinix.ClientProxy
{
    /// <summary>
    /// 在庫順位表のクライアントプロキシを作ります。
    /// </summary>
    public static class CPSA500Factory
    {
        /// <summary>クライアントプロキシを作ります。</summary>
        public static CPSA500 Create()
        {
            return new CPSA500();
        }
    }
}
