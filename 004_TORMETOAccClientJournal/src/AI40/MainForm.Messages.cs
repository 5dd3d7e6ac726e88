/*
 * Holds the fixed Japanese texts that MainForm shows in message boxes around the transfer of
 * selected journal detail rows, as members of the private nested Message class. Each multi-line
 * text is rebuilt on every read with a StringBuilder: AppendLine for each line but the last and
 * Append for the last, so no trailing line break is left.
 */
using System.Linq;
using System.Text;
using System.Windows.Forms;

using TORMETO.Acc;
using TORMETO.Acc.ClTools;
using TORMETO.Acc.ClCommon;
using TORMETO.Acc.BusinessEntity;
using TORMETO.Acc.UIParts;
using TORMETO.Acc.UIParts.Dialogs;
using TORMETO.Controls;

namespace TORMETO.Acc.Client.Journal.AI40
{
    public sealed partial class MainForm : ReportOutputMainFormBase, ICursorOwner
    {
        //*************************************************************************************
        //		メッセージ定義
        //*************************************************************************************
        private static class Message
        {
            /// <summary>
            /// A single line, so it is a constant; it asks the user to select the detail rows to
            /// transfer.
            /// </summary>
            public const string NotExistsModifyCandidate = "転送対象の明細を選択してください。";

            /// <summary>
            /// Two-line notice that some rows belong to slips that cannot be processed and are left
            /// out when everything is selected.
            /// </summary>
            public static string AllSelectingComfirmMessage
            {
                get
                {
                    StringBuilder sb = new StringBuilder();
                    sb.AppendLine("実行できない伝票の明細が存在します。");
                    sb.Append("実行できない明細は転送対象として選択されません。");
                    return sb.ToString();
                }
            }

            /// <summary>
            /// Question text: a blank line separates the warning from the final question, which
            /// asks whether to continue. The warning says that editing slips made by an external
            /// module here stops that module from transferring them again.
            /// </summary>
            public static string ContainsExternalModuleData
            {
                get
                {
                    StringBuilder sb = new StringBuilder();
                    sb.AppendLine("外部モジュールで作成した伝票が選択されています。");
                    sb.AppendLine("この処理で修正すると外部モジュールから再転送ができなくなります。");
                    sb.AppendLine();
                    sb.Append("続行しますか？");
                    return sb.ToString();
                }
            }

            /// <summary>
            /// Final confirmation before the transfer runs; the middle line asks for a backup of
            /// the data area first.
            /// </summary>
            public static string ExecuteComfirm
            {
                get
                {
                    StringBuilder sb = new StringBuilder();
                    sb.AppendLine("選択した明細の転送を行います。");
                    sb.AppendLine("(実行前に必ず領域のバックアップを行って下さい。)");
                    sb.AppendLine();
                    sb.Append("転送を行ってもよろしいですか？");
                    return sb.ToString();
                }
            }
        }
    }
}
