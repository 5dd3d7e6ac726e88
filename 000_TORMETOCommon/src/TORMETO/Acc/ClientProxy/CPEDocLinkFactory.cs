namespace TORMETO.Acc.ClientProxy
{
    /// <summary>
    /// [電子証憑の関連付け] のクライアント プロキシを作成します。
    /// </summary>
    public class CPEDocLinkFactory
    {
        public static CPEDocLink Create()
        {
            return new CPEDocLink();
        }
    }
}
