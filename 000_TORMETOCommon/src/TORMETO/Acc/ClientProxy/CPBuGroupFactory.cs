namespace TORMETO.Acc.ClientProxy
{
    /// <summary>
    /// [部門グループ] のクライアント プロキシを作成します。
    /// </summary>
    public class CPBuGroupFactory
    {
        public static CPBuGroup Create()
        {
            return new CPBuGroup();
        }
    }
}
