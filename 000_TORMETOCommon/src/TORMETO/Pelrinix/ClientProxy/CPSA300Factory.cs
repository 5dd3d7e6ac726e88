/*
 * Returns a new CPSA300 on every call; no instance is cached or shared between callers.
 */
namespace TORMETO.Pelrinix.ClientProxy
{
    /// <summary>
    /// 在庫受払の照会のクライアントプロキシを作ります。
    /// </summary>
    public static class CPSA300Factory
    {
        /// <summary>クライアントプロキシを作ります。</summary>
        public static CPSA300 Create()
        {
            return new CPSA300();
        }
    }
}
