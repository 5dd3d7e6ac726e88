namespace TORMETO.Acc.ClientProxy
{
    /// <summary>
    /// [会社情報] のクライアント プロキシを作成します。
    /// </summary>
    public class CPCompFactory
    {
        public static CPComp Create()
        {
            return new CPComp();
        }
    }
}
