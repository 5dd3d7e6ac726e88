namespace TORMETO.Acc.ClientProxy
{
    /// <summary>
    /// [摘要] のクライアント プロキシを作成します。
    /// </summary>
    public class CPRemFactory
    {
        public static CPRem Create()
        {
            return new CPRem();
        }
    }
}
