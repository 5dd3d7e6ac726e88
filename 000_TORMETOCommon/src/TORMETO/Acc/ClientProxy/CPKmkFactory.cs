namespace TORMETO.Acc.ClientProxy
{
    /// <summary>
    /// [勘定科目] のクライアント プロキシを作成します。
    /// </summary>
    public class CPKmkFactory
    {
        public static CPKmk Create()
        {
            return new CPKmk();
        }
    }
}
