namespace TORMETO.Acc.ClientProxy
{
    /// <summary>
    /// [自動仕訳] のクライアント プロキシを作成します。
    /// </summary>
    public class CPAutoFactory
    {
        public static CPAuto Create()
        {
            return new CPAuto();
        }
    }
}
