/*
 * Each Create call returns a new CPMLBankSetting, and nothing is cached or shared between them.
 */
namespace TORMETO.Acc.ClientProxy
{
    /// <summary>
    /// [MoneyLook銀行口座設定] のクライアント プロキシを作成します。
    /// </summary>
    public class CPMLBankSettingFactory
    {
        public static CPMLBankSetting Create()
        {
            return new CPMLBankSetting();
        }
    }
}
