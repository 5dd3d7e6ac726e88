namespace TORMETO.Acc.ClientProxy
{
    /// <summary>
    /// [過年度実績] のクライアント プロキシを作成します。
    /// </summary>
    public class CPPastZanFactory
    {
        public static CPPastZan Create()
        {
            return new CPPastZan();
        }
    }
}
