namespace TORMETO.Acc.ClientProxy
{
    /// <summary>
    /// [業務管理区分] のクライアント プロキシを作成します。
    /// </summary>
    public class CPMgrFactory
    {
        public static CPMgr Create()
        {
            return new CPMgr();
        }
    }
}
