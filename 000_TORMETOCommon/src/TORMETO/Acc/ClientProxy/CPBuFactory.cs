namespace TORMETO.Acc.ClientProxy
{
    /// <summary>
    /// [部門] のクライアント プロキシを作成します。
    /// </summary>
    public class CPBuFactory
    {
        public static CPBu Create()
        {
            return new CPBu();
        }
    }
}
