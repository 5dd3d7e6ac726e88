/*
 * Create returns a new CPH4400, a class that declares no members beyond those of CPPelrinixBase.
 */
namespace TORMETO.Pelrinix.ClientProxy
{
    /// <summary>
    /// 納品書発行（H4400）の印刷条件のクライアントプロキシ（保存条件はこのプログラムのもの）を作ります。
    /// </summary>
    public static class CPH4400Factory
    {
        /// <summary>クライアントプロキシを作ります。</summary>
        public static CPH4400 Create()
        {
            return new CPH4400();
        }
    }
}
