namespace TORMETO.Acc.ClientProxy
{
    /// <summary>
    /// [残高計算] のクライアント プロキシを作成します。
    /// </summary>
    public class CPZanCalcFactory
    {
        public static CPZanCalc Create()
        {
            return new CPZanCalc();
        }
    }
}
