/*
 * Extension methods that set up input rules on the registration screen's controls. They cover mail
 * address and English text boxes, link labels and activation code controls.
 */
using TORMETO.Controls;
using System.Collections.Generic;
using System.Windows.Forms;

namespace TORMETO.EITool.Client.ApplyForEInvoiceRegistration
{
    /// <summary>
    /// コントロール用拡張メソッド
    /// </summary>
    internal static class Extensions
    {
        /// <summary>
        /// メールアドレス用のテキストボックスを初期化する
        /// </summary>
        public static void InitializeMailAddressTextBox(this TormetoLabeledTextBox target)
        {
            target.ImeMode = ImeMode.Disable;
            target.TrimStartMode = true;
            target.TrimEndMode = true;
            // Input is limited to these character classes plus the four symbols listed next.
            // Leading and trailing spaces are trimmed, and input is capped at 256 characters.
            target.AllowTextFlags = AllowTextFlags.Number | AllowTextFlags.Upper | AllowTextFlags.Symbol;
            target.AllowChars = new[] { '@', '.', '-', '_' };
            target.LimitLength = 256;
        }

        /// <summary>
        /// リンクラベルを初期化する
        /// </summary>
        public static void Iniitialize(this TormetoLinkLabel target, string urlText)
        {
            target.Enabled = true;
            // Indexes the first link, so the label must already have at least one link. The URL
            // text is stored as that link's data.
            target.Links[0].LinkData = urlText;
        }

        /// <summary>
        /// 英語入力用テキストボックスを初期化する
        /// </summary>
        public static void InitializeEnglishTextBox(this TormetoLabeledTextBox target)
        {
            target.ImeMode = ImeMode.Disable;
            target.FilterTextFlags = (AllowTextFlags)64;
            // Rejects every character in the half-width katakana block built below, and caps input
            // at 128 characters.
            target.DenyChars = CreateHankakuKanaCharArray();
            target.LimitLength = 128;
        }

        private static char[] CreateHankakuKanaCharArray()
        {
            // The loop runs from code point U+FF66 to U+FF9F inclusive, which gives 58 characters.
            int first = 'ｦ';
            int last = 'ﾟ';
            var charList = new List<char>();
            for (var i = first; i <= last; i++)
            {
                charList.Add((char)i);
            }

            return charList.ToArray();
        }

        /// <summary>
        /// アクティベート状態に応じてコントロールの中身を反映する
        /// </summary>
        public static void SetValue(this ActivationCodeControl target, string value, bool isActivated)
        {
            // The control is locked while not activated and editable once activated. Its text is
            // set in both cases.
            target.Locked = !isActivated;
            target.Text = value;
        }
    }
}
