namespace TORMETO.Acc.ClientProxy
{
    /// <summary>
    /// [過年度会計期間] のクライアント プロキシを作成します。
    /// </summary>
    public class CPPastCompTermFactory
    {
        public static CPPastCompTerm Create()
        {
            return new CPPastCompTerm();
        }
    }
}
