/*
 * Create returns a new CPInTranAdjustedData on every call, and nothing is cached or shared.
 */
namespace TORMETO.Acc.ClientProxy
{
    /// <summary>
    /// [内部取引消去調整データ] のクライアント プロキシを作成します。
    /// </summary>
    public class CPInTranAdjustedDataFactory
    {
        public static CPInTranAdjustedData Create()
        {
            return new CPInTranAdjustedData();
        }
    }
}
