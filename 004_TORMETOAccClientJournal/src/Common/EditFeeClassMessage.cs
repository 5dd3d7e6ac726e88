/*
 * Holds fixed validation message strings and builds a deletion confirmation text that lists
 * related master names between a fixed opening line and a fixed closing question.
 */
using System.Text;

namespace TORMETO.Acc.Client.Journal.Common
{
    internal static class EditFeeClassMessage
    {
        public const string ErrorRange = "指定できない範囲です。";

        public const string NotInputRequired = "名称を入力してください。";

        public const string UniqueNameError = "指定した名称は既に使用されています。";

        public static string ConfirmEraseFeeClass(System.Collections.Generic.IEnumerable<string> relationalMasterNames)
        {
            var builder = new StringBuilder();
            builder.AppendLine("削除を続行した場合、以下で登録されているデータからも削除します。");
            builder.AppendLine();
            // Each name goes on its own line, so an empty sequence leaves only the two fixed lines
            // separated by two blank lines.
            foreach (var name in relationalMasterNames)
            {
                builder.AppendLine(name);
            }
            builder.AppendLine();
            builder.AppendLine("削除を続行してよろしいですか？");
            return builder.ToString();
        }
    }
}
