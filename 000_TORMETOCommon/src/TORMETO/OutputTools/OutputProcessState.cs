/*
 * Stage recorded in DocumentContext.ProcessState as output moves through document, page, record
 * and item.
 */
namespace TORMETO.OutputTools
{
    /// <summary>
    /// 出力処理の段階です。
    /// </summary>
    public enum OutputProcessState
    {
        Neutral,
        Document,
        Page,
        Record,
        Item,
    }
}
