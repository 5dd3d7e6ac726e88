/*
 * Flattens a multi-line name onto one line by turning each CRLF pair, then each lone CR or LF,
 * into one space; null and empty strings come back unchanged.
 */
namespace TORMETO.Acc.UIParts.Dialogs
{
    public partial class AccMultiSelectRefDialog
    {
        /// <summary>
        /// 複数行の名称 (振込先名・摘要文) を一覧の1行に収まるよう、改行を空白に置き換えます。
        /// </summary>
        private string ChangeNameOutLine(string name)
        {
            if (string.IsNullOrEmpty(name))
            {
                return name;
            }
            return name.Replace("\r\n", " ").Replace('\r', ' ').Replace('\n', ' ');
        }
    }
}
