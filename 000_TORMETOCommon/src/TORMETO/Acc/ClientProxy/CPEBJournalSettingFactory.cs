/*
 * Create makes a new CPEBJournalSetting each time, and no instance is cached or reused here.
 */
namespace TORMETO.Acc.ClientProxy
{
    /// <summary>
    /// [入出金仕訳設定] のクライアント プロキシを作成します。
    /// </summary>
    public class CPEBJournalSettingFactory
    {
        public static CPEBJournalSetting Create()
        {
            return new CPEBJournalSetting();
        }
    }
}
