namespace TORMETO.Acc.ClientProxy
{
    /// <summary>
    /// [入力初期部門] のクライアント プロキシを作成します。
    /// </summary>
    public class CPInitialBuFactory
    {
        public static CPInitialBu Create()
        {
            return new CPInitialBu();
        }
    }
}
