namespace TORMETO.Acc.ClientProxy
{
    /// <summary>
    /// [予約伝票] のクライアント プロキシを作成します。
    /// </summary>
    public class CPReserveFactory
    {
        public static CPReserve Create()
        {
            return new CPReserve();
        }
    }
}
