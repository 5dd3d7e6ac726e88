/*
 * Presents a find box whose search button raises ClickSearchButton without closing the dialog, so
 * the subscriber performs the search. The subscriber reads SearchText, IgnoreCase and Direction
 * and keeps its own position in SearchState. When nothing matches it can call
 * SetStandardStatusMessage, and every later click clears the status bar before subscribers run. On
 * load the dialog places itself on screen just below BaseControl, or above it when the working
 * area has no room below. The inherited OK and help buttons are hidden, and the cancel button is
 * relabelled to serve as the close button.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace TORMETO.UITools
{
    /// <summary>
    /// 文字列検索ダイアログ。検索ボタンで ClickSearchButton を起こし（閉じない）、検索そのものは呼び出し側が SearchState を使って行う。
    /// </summary>
    public class TextSearchDialog : TormetoDialog
    {
        private readonly Label m_LabelSearchText = new Label();
        private readonly TextBox m_TextSearch = new TextBox();
        private readonly CheckBox m_CheckIgnoreCase = new CheckBox();
        private readonly GroupBox m_GroupDirection = new GroupBox();
        private readonly RadioButton m_RadioUp = new RadioButton();
        private readonly RadioButton m_RadioDown = new RadioButton();
        private readonly Button m_ButtonSearch = new Button();

        public TextSearchDialog()
        {
            Text = "検索";
            ClientSize = new Size(380, 124);
            OkVisible = false;
            HelpVisible = false;
            CancelText = "閉じる";
            // Makes Enter run the search instead of the inherited OK button, which was hidden just
            // above.
            AcceptButton = m_ButtonSearch;

            m_LabelSearchText.Text = "検索する文字列(&N):";
            m_LabelSearchText.AutoSize = true;
            m_LabelSearchText.Location = new Point(9, 15);
            m_TextSearch.Name = "TextSearch";
            m_TextSearch.Location = new Point(120, 12);
            m_TextSearch.Size = new Size(160, 19);
            // The search button follows whether the box has text; setting SearchText through the
            // property also raises this event, so the button stays in step.
            m_TextSearch.TextChanged += (s, e) => m_ButtonSearch.Enabled = m_TextSearch.Text.Length > 0;
            m_CheckIgnoreCase.Name = "CheckIgnoreCase";
            m_CheckIgnoreCase.Text = "大文字と小文字を区別しない(&C)";
            m_CheckIgnoreCase.AutoSize = true;
            m_CheckIgnoreCase.Location = new Point(12, 48);
            m_GroupDirection.Text = "検索する方向";
            m_GroupDirection.Location = new Point(200, 40);
            m_GroupDirection.Size = new Size(170, 44);
            m_RadioUp.Text = "上へ(&U)";
            m_RadioUp.AutoSize = true;
            m_RadioUp.Location = new Point(10, 18);
            m_RadioDown.Text = "下へ(&D)";
            m_RadioDown.AutoSize = true;
            m_RadioDown.Location = new Point(86, 18);
            m_RadioDown.Checked = true;
            m_GroupDirection.Controls.AddRange(new Control[] { m_RadioUp, m_RadioDown });
            m_ButtonSearch.Name = "ButtonSearch";
            m_ButtonSearch.Text = "次を検索(&F)";
            m_ButtonSearch.Size = new Size(84, 23);
            m_ButtonSearch.Location = new Point(288, 10);
            // Starts disabled because the text box starts empty; the TextChanged handler above
            // enables it once text is typed.
            m_ButtonSearch.Enabled = false;
            // Goes through the virtual method so the status bar is cleared before any subscriber
            // runs.
            m_ButtonSearch.Click += (s, e) => OnClickSearchButton(EventArgs.Empty);
            Controls.AddRange(new Control[] { m_LabelSearchText, m_TextSearch, m_ButtonSearch, m_CheckIgnoreCase, m_GroupDirection });
        }

        /// <summary>検索ボタンが押された（sender はこのダイアログ）</summary>
        public event EventHandler ClickSearchButton;

        /// <summary>検索する文字列</summary>
        public string SearchText
        {
            get { return m_TextSearch.Text; }
            // A null value becomes an empty string, which leaves the search button disabled.
            set { m_TextSearch.Text = value ?? string.Empty; }
        }

        /// <summary>大文字と小文字を区別しない</summary>
        [DefaultValue(false)]
        public bool IgnoreCase
        {
            get { return m_CheckIgnoreCase.Checked; }
            set { m_CheckIgnoreCase.Checked = value; }
        }

        /// <summary>検索する向き</summary>
        [DefaultValue(TextSearchDirection.Down)]
        public TextSearchDirection Direction
        {
            // Up is reported only when its radio button is checked; in every other case the result
            // is Down.
            get { return m_RadioUp.Checked ? TextSearchDirection.Up : TextSearchDirection.Down; }
            // Any value except Up, including the aliases Forward and MoveNext, checks the Down
            // button.
            set { m_RadioUp.Checked = value == TextSearchDirection.Up; m_RadioDown.Checked = value != TextSearchDirection.Up; }
        }

        /// <summary>呼び出し側が検索の位置などを持たせる</summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public object SearchState { get; set; }

        /// <summary>検索する対象のコントロール（表示時にこれと重ならない位置に出す）</summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Control BaseControl { get; set; }

        /// <summary>見つからなかったことをステータスバーに出す</summary>
        public void SetStandardStatusMessage()
        {
            // Builds the not-found text from the current SearchText; OnClickSearchButton clears it
            // again on the next click.
            StatusMessage = string.Format("\"{0}\" が見つかりません。", SearchText);
        }

        /// <summary>ClickSearchButton を起こす</summary>
        protected virtual void OnClickSearchButton(EventArgs e)
        {
            // Clearing first makes a not-found message from the previous click disappear unless a
            // handler sets it again.
            StatusMessage = string.Empty;
            ClickSearchButton?.Invoke(this, e);
        }

        protected override void OnLoad(EventArgs e)
        {
            // The base load runs first and may centre the dialog over its owner, so the position
            // chosen here replaces that one.
            base.OnLoad(e);
            // Placement needs the target's screen rectangle, so it is skipped when there is no
            // target or its handle does not exist yet; the inherited start position then applies.
            if (BaseControl != null && BaseControl.IsHandleCreated)
            {
                // 対象の下（入らなければ上）に出す
                Rectangle target = BaseControl.RectangleToScreen(BaseControl.ClientRectangle);
                Rectangle area = Screen.FromControl(BaseControl).WorkingArea;
                // Example: target bottom 500, dialog height 160 and working-area bottom 700 give
                // 660 ≤ 700, so the top is 500; with a working-area bottom of 600 the top becomes
                // target.Top - 160, above the target.
                int top = target.Bottom + Height <= area.Bottom ? target.Bottom : target.Top - Height;
                Location = new Point(target.Left, top);
                this.AjustInScreen();
            }
        }
    }
}
