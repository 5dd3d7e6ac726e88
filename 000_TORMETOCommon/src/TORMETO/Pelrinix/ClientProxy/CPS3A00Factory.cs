/*
 * Create returns a new CPS3A00 on every call; the factory keeps no shared instance or state.
 */
namespace TORMETO.Pelrinix.ClientProxy
{
    /// <summary>
    /// 製品別資材の在庫照会のクライアントプロキシを作ります。
    /// </summary>
    public static class CPS3A00Factory
    {
        /// <summary>クライアントプロキシを作ります。</summary>
        public static CPS3A00 Create()
        {
            return new CPS3A00();
        }
    }
}
