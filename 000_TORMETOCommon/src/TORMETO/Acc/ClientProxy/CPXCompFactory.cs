namespace TORMETO.Acc.ClientProxy
{
    /// <summary>
    /// [法人基本情報] のクライアント プロキシを作成します。
    /// </summary>
    public class CPXCompFactory
    {
        public static CPXComp Create()
        {
            return new CPXComp();
        }
    }
}
