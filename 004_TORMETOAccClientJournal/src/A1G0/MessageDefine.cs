/*
 * Holds the message texts for allocation entry checks and fills in their placeholders.
 */
namespace TORMETO.Acc.Client.Journal.A1G0
{
    /// <summary>
    /// メッセージを定義を保持するクラス
    /// </summary>
    internal static class MessageDefine
    {
        public const string ExistsEntryedKmk = "配賦先{0}に同じ配賦先科目を複数登録することはできません。";

        private const string ExistsEntryedMessage = "既に登録されている{0}です。";

        public static string GetExistsEntryedMgrBuMessage(string masterName)
        {
            // masterName is put in the {0} placeholder of the already-registered message.
            return string.Format(ExistsEntryedMessage, masterName);
        }

        public static string GetNoEntryedAllocationBasisEntryText(string code, string name)
        {
            // code and name are placed in that order, separated by a space, inside the quotes.
            return string.Format("配賦基準 '{0} {1}' に配賦内容を指定してください。", code, name);
        }
    }
}
