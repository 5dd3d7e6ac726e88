namespace TORMETO.Acc.ClientProxy
{
    /// <summary>
    /// [ラベル] のクライアント プロキシを作成します。
    /// </summary>
    public class CPLabelFactory
    {
        public static CPLabel Create()
        {
            return new CPLabel();
        }
    }
}
