/*
 * Each Create call returns a new CPMLCardSetting, and nothing is cached or shared between them.
 */
namespace TORMETO.Acc.ClientProxy
{
    /// <summary>
    /// [MoneyLookクレジットカード設定] のクライアント プロキシを作成します。
    /// </summary>
    public class CPMLCardSettingFactory
    {
        public static CPMLCardSetting Create()
        {
            return new CPMLCardSetting();
        }
    }
}
