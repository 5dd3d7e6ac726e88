/*
 * Create returns a new CPH2200, a class that declares no members beyond those of CPPelrinixBase.
 */
namespace TORMETO.Pelrinix.ClientProxy
{
    /// <summary>
    /// 見積書（H2200）のクライアントプロキシを作ります。
    /// </summary>
    public static class CPH2200Factory
    {
        /// <summary>クライアントプロキシを作ります。</summary>
        public static CPH2200 Create()
        {
            return new CPH2200();
        }
    }
}
