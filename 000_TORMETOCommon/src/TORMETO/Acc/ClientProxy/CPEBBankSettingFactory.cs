namespace TORMETO.Acc.ClientProxy
{
    /// <summary>
    /// [入出金口座設定] のクライアント プロキシを作成します。
    /// </summary>
    public class CPEBBankSettingFactory
    {
        public static CPEBBankSetting Create()
        {
            return new CPEBBankSetting();
        }
    }
}
