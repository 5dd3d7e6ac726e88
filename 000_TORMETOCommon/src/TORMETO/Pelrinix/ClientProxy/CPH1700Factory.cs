/*
 * Create returns a new CPH1700 on every call; nothing is cached between calls.
 */
namespace TORMETO.Pelrinix.ClientProxy
{
    /// <summary>
    /// 帳票設定マスター（余白グループ）のクライアントプロキシを作ります。
    /// </summary>
    public static class CPH1700Factory
    {
        /// <summary>クライアントプロキシを作ります。</summary>
        public static CPH1700 Create()
        {
            return new CPH1700();
        }
    }
}
