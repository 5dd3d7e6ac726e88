namespace TORMETO.Acc.ClientProxy
{
    /// <summary>
    /// [補助科目] のクライアント プロキシを作成します。
    /// </summary>
    public class CPHojoFactory
    {
        public static CPHojo Create()
        {
            return new CPHojo();
        }
    }
}
