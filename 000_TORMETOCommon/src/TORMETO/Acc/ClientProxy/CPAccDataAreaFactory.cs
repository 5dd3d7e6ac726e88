namespace TORMETO.Acc.ClientProxy
{
    /// <summary>
    /// [会計データ領域] のクライアント プロキシを作成します。
    /// </summary>
    public class CPAccDataAreaFactory
    {
        public static CPAccDataArea Create()
        {
            return new CPAccDataArea();
        }
    }
}
