/*
 * Returns a new CPTransactionDetailReceivedSetting on each call; no instance is cached or reused
 * between callers.
 */
namespace TORMETO.Acc.ClientProxy
{
    /// <summary>
    /// [取引明細受入設定] のクライアント プロキシを作成します。
    /// </summary>
    public class CPTransactionDetailReceivedSettingFactory
    {
        public static CPTransactionDetailReceivedSetting Create()
        {
            return new CPTransactionDetailReceivedSetting();
        }
    }
}
