/*
 * Creates a new department-group proxy on each call; no instance is reused.
 */
namespace TORMETO.Pelrinix.ClientProxy
{
    /// <summary>
    /// 部門グループのクライアントプロキシを作ります。
    /// </summary>
    public static class CPBMGFactory
    {
        /// <summary>クライアントプロキシを作ります。</summary>
        public static CPBMG Create()
        {
            return new CPBMG();
        }
    }
}
