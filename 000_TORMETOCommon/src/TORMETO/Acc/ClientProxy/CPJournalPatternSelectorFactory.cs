/*
 * Each Create call returns a new CPJournalPatternSelector, and nothing is cached or shared between
 * them.
 */
namespace TORMETO.Acc.ClientProxy
{
    /// <summary>
    /// 仕訳設定選択のクライアント プロキシを作成します。
    /// </summary>
    public class CPJournalPatternSelectorFactory
    {
        public static CPJournalPatternSelector Create()
        {
            return new CPJournalPatternSelector();
        }
    }
}
