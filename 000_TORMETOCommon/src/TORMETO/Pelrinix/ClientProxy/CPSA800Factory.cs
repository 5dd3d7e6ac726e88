/*
 * Returns a new CPSA800 on every call; no instance is cached or shared between callers.
 */
namespace TORMETO.Pelrinix.ClientProxy
{
    /// <summary>
    /// 不良在庫一覧表のクライアントプロキシを作ります。
    /// </summary>
    public static class CPSA800Factory
    {
        /// <summary>クライアントプロキシを作ります。</summary>
        public static CPSA800 Create()
        {
            return new CPSA800();
        }
    }
}
