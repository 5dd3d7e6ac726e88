namespace TORMETO.Acc.ClientProxy
{
    /// <summary>
    /// [帳票タイトル] のクライアント プロキシを作成します。
    /// </summary>
    public class CPPaperTitleFactory
    {
        public static CPPaperTitle Create()
        {
            return new CPPaperTitle();
        }
    }
}
