namespace TORMETO.Acc.ClientProxy
{
    /// <summary>
    /// [領域ユーザー] のクライアント プロキシを作成します。
    /// </summary>
    public class CPAreaUserFactory
    {
        public static CPAreaUser Create()
        {
            return new CPAreaUser();
        }
    }
}
