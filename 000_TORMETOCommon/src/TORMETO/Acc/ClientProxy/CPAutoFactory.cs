namespace TORMETO.Acc.ClientProxy
{
    /// <summary>
    /// [定型仕訳] のクライアント プロキシを作成します。
    /// </summary>
    public class CPAutoFactory
    {
        public static CPAuto Create()
        {
            return new CPAuto();
        }
    }
}
