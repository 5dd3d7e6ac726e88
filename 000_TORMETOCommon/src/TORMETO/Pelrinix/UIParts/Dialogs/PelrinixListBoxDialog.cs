/*
 * Builds a fixed layout in code: a message label, a list of the given strings under it, and one OK
 * button at the bottom right. Every position and size comes from the requested half-width
 * character count and message line count. The single button is both the accept and the cancel
 * button, so Enter and Esc both close the dialog with OK.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using TORMETO.Controls;
using TORMETO.UITools;

namespace TORMETO.Pelrinix.UIParts.Dialogs
{
    /// <summary>
    /// 知らせの文と、その対象（コードなど）の一覧を見せる画面です。
    /// </summary>
    public class PelrinixListBoxDialog : TormetoDialog
    {
        /// <summary>
        /// 画面を作ります。
        /// </summary>
        /// <param name="caption">見出し</param>
        /// <param name="icon">知らせの種類</param>
        /// <param name="message">知らせの文</param>
        /// <param name="width">一覧の幅（半角の文字数）</param>
        /// <param name="messageLines">知らせの文の行数</param>
        /// <param name="items">一覧の項目</param>
        public PelrinixListBoxDialog(string caption, TormetoGuideLabel.Icons icon, string message, int width, int messageLines, List<string> items)
        {
            this.Text = caption;
            // Sets the hiding Icon property declared below, not the window icon of the form.
            this.Icon = icon;
            // Copies the caller's list, so later changes to that list don't change Items. A null
            // list throws here.
            this.Items = new List<string>(items);
            // About 7 pixels for each half-width character, plus 24 for margin. For example, a
            // width of 40 gives 40 * 7 + 24 = 304 pixels, and the label, list and button all align
            // to that width.
            int pixelWidth = width * 7 + 24;
            System.Windows.Forms.Label label = new System.Windows.Forms.Label() { Text = message, Location = new Point(12, 12), Size = new Size(pixelWidth, messageLines * 16 + 4) };
            // IntegralHeight is off so the list keeps exactly 160 pixels instead of snapping to a
            // whole number of rows.
            System.Windows.Forms.ListBox list = new System.Windows.Forms.ListBox() { Location = new Point(12, label.Bottom + 8), Size = new Size(pixelWidth, 160), IntegralHeight = false };
            list.Items.AddRange(this.Items.ToArray());
            Button ok = new Button() { Text = "OK", DialogResult = DialogResult.OK, Size = new Size(80, 24) };
            // Aligns the button's right edge with the right edges of the label and the list.
            ok.Location = new Point(12 + pixelWidth - ok.Width, list.Bottom + 8);
            this.Controls.AddRange(new Control[] { label, list, ok });
            this.AcceptButton = ok;
            this.CancelButton = ok;
            // Adds a 12-pixel margin on the right and below, matching the 12-pixel left and top
            // offsets of the controls.
            this.ClientSize = new Size(pixelWidth + 24, ok.Bottom + 12);
        }

        /// <summary>知らせの種類</summary>
        public new TormetoGuideLabel.Icons Icon { get; private set; }

        /// <summary>一覧の項目</summary>
        public List<string> Items { get; private set; }
    }
}
