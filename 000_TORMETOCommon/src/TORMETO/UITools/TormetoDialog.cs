/*
 * Provides the base form for dialogs. It owns the OK, cancel and help buttons and a status bar
 * along the bottom, lays out the visible buttons from the bottom-right corner, and lays them out
 * again after load and on every resize. Button clicks go to the virtual ClickOkButton and
 * ClickCancelButton. In a modal dialog the DialogResult property holds back any value set during
 * those clicks until every click handler has run. WndProc lets a FormClosing handler keep a
 * user-closed dialog open by setting DialogResult, F1 and the help button show the HelpContentsId
 * keyword from HelpNamespace, and F5 presses OK.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace TORMETO.UITools
{
    /// <summary>
    /// ダイアログの基底。右下に OK・キャンセル・ヘルプのボタン（フォームの直接の子、右下に固定）と、下端にステータスバーを持つ。
    /// OK で ClickOkButton、キャンセルで ClickCancelButton を呼ぶ（既定はそれぞれ DialogResult を OK・Cancel にして閉じる）。
    /// </summary>
    public class TormetoDialog : Form
    {
        private readonly Button m_OkButton;
        private readonly Button m_CancelButton;
        private readonly Button m_HelpButton = new Button();
        private readonly StatusStrip m_StatusBar = new StatusStrip();
        private readonly ToolStripStatusLabel m_StatusLabel = new ToolStripStatusLabel();

        public TormetoDialog()
        {
            // Both buttons use the OkButton subclass, so a click on either is deferred in the same
            // way.
            m_OkButton = new OkButton(this);
            m_CancelButton = new OkButton(this);
            // Sets the dialog font to 9 points in the system message-box family; derived classes
            // may replace it, and OnLoad caps it at MaxFontSize.
            Font = new Font(SystemFonts.MessageBoxFont.FontFamily, 9F);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            KeyPreview = true;

            m_OkButton.Text = "OK";
            m_CancelButton.Text = "キャンセル";
            m_HelpButton.Text = "ヘルプ(&H)";
            m_OkButton.Name = "ButtonOK";
            m_CancelButton.Name = "ButtonCancel";
            m_HelpButton.Name = "ButtonHelp";
            foreach (Button button in new[] { m_HelpButton, m_CancelButton, m_OkButton })
            {
                button.Size = new Size(75, 23);
                button.UseVisualStyleBackColor = true;
                button.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            }
            // Cancel and help do not trigger validation, so a control holding invalid input cannot
            // stop the user from leaving or asking for help.
            m_CancelButton.CausesValidation = false;
            m_HelpButton.CausesValidation = false;
            m_OkButton.Click += (s, e) => ClickOkButton();
            m_CancelButton.Click += (s, e) => ClickCancelButton();
            m_HelpButton.Click += (s, e) => OnHelp(EventArgs.Empty);
            m_StatusBar.Items.Add(m_StatusLabel);
            m_StatusBar.SizingGrip = false;
            m_StatusLabel.Spring = true;
            m_StatusLabel.TextAlign = ContentAlignment.MiddleLeft;
            // Added before the buttons; OnControlAdded then keeps it at the back of the z-order
            // after every later addition.
            Controls.Add(m_StatusBar);
            Controls.AddRange(new Control[] { m_OkButton, m_CancelButton, m_HelpButton });
            // Lays out the buttons for the initial client size; a later ClientSize change in a
            // derived constructor is followed by the Bottom|Right anchor and by UpdateLayout in
            // OnLoad.
            PlaceButtons();
            AcceptButton = m_OkButton;
            CancelButton = m_CancelButton;
        }

        /// <summary>OK ボタン</summary>
        [Browsable(false)]
        protected Button ButtonOK
        {
            get { return m_OkButton; }
        }

        /// <summary>キャンセルボタン</summary>
        [Browsable(false)]
        protected Button ButtonCancel
        {
            get { return m_CancelButton; }
        }

        /// <summary>ヘルプボタン</summary>
        [Browsable(false)]
        protected Button ButtonHelp
        {
            get { return m_HelpButton; }
        }

        /// <summary>表示位置を自動で決める（親の中央）。false なら StartPosition・Location のまま。</summary>
        [DefaultValue(true)]
        public bool AutoStartPosition { get; set; } = true;

        /// <summary>ヘルプファイル（null ならヘルプを出さない）</summary>
        [DefaultValue(null)]
        public string HelpNamespace { get; set; }

        /// <summary>OK ボタンの文字</summary>
        [DefaultValue("OK")]
        public string OkText
        {
            get { return m_OkButton.Text; }
            set { m_OkButton.Text = value; }
        }

        /// <summary>キャンセルボタンの文字</summary>
        [DefaultValue("キャンセル")]
        public string CancelText
        {
            get { return m_CancelButton.Text; }
            set { m_CancelButton.Text = value; }
        }

        /// <summary>
        /// OkVisible, CancelVisible and HelpVisible keep their own fields because a control's
        /// Visible reads false until the form is shown; PlaceButtons reads these fields to decide
        /// which buttons take up space.
        /// </summary>
        [DefaultValue(true)]
        public bool OkVisible
        {
            get { return m_OkVisible; }
            set { m_OkVisible = value; m_OkButton.Visible = value; PlaceButtons(); }
        }

        private bool m_OkVisible = true;

        [DefaultValue(true)]
        public bool CancelVisible
        {
            get { return m_CancelVisible; }
            set { m_CancelVisible = value; m_CancelButton.Visible = value; PlaceButtons(); }
        }

        private bool m_CancelVisible = true;

        [DefaultValue(true)]
        public bool HelpVisible
        {
            get { return m_HelpVisible; }
            set { m_HelpVisible = value; m_HelpButton.Visible = value; PlaceButtons(); }
        }

        private bool m_HelpVisible = true;

        [DefaultValue(true)]
        public bool OkEnabled
        {
            get { return m_OkButton.Enabled; }
            set { m_OkButton.Enabled = value; }
        }

        [DefaultValue(true)]
        public bool CancelEnabled
        {
            get { return m_CancelButton.Enabled; }
            set { m_CancelButton.Enabled = value; }
        }

        /// <summary>コントロールに入っている間、ステータスバーに入力の案内を表示する</summary>
        protected void InitializeStatusMessage(Control control, string message)
        {
            // Each call adds another pair of handlers; leaving the control clears the status bar
            // whatever it shows at that moment.
            control.Enter += (s, e) => StatusMessage = message;
            control.Leave += (s, e) => StatusMessage = string.Empty;
        }

        /// <summary>ダイアログ下部のステータスバー</summary>
        protected StatusStrip StatusBar
        {
            get { return m_StatusBar; }
        }

        /// <summary>ステータスバーを表示する</summary>
        [DefaultValue(true)]
        public bool StatusBarVisible
        {
            get { return m_StatusBarVisible; }
            set { m_StatusBarVisible = value; m_StatusBar.Visible = value; PlaceButtons(); }
        }

        private bool m_StatusBarVisible = true;

        /// <summary>ステータスバーの文字</summary>
        [DefaultValue("")]
        public string StatusMessage
        {
            get { return m_StatusLabel.Text; }
            set { m_StatusLabel.Text = value; }
        }

        /// <summary>起動したクライアント</summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public TORMETO.BaseFramework.IClientProcess ClientProcess { get; set; }

        /// <summary>ヘルプの ID</summary>
        [DefaultValue("")]
        public string HelpContentsId { get; set; } = string.Empty;

        /// <summary>メッセージの見出し（空ならダイアログの見出し）</summary>
        public string MessageCaption
        {
            // A null or empty caption falls back to the dialog title.
            get { return string.IsNullOrEmpty(m_MessageCaption) ? Text : m_MessageCaption; }
            set { m_MessageCaption = value; }
        }

        private string m_MessageCaption;

        /// <summary>OK・キャンセル・ヘルプのボタンを右下に自動で並べる。false ならデザイナの位置のまま。</summary>
        [DefaultValue(true)]
        public bool ButtonAutoLayout
        {
            get { return m_ButtonAutoLayout; }
            // Turning layout back on places the buttons at once; turning it off leaves them where
            // they are.
            set { m_ButtonAutoLayout = value; PlaceButtons(); }
        }

        private bool m_ButtonAutoLayout = true;

        /// <summary>表示時にフォントの大きさを MaxFontSize ポイントまでに抑える</summary>
        [DefaultValue(true)]
        public bool FontSizeLimited { get; set; } = true;

        /// <summary>FontSizeLimited のときのフォントの大きさの上限（ポイント）</summary>
        private const float MaxFontSize = 10F;

        /// <summary>Load が終わった（OnLoad の後）</summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool IsLoaded { get; private set; }

        /// <summary>このダイアログのフォントから求めたレイアウトの単位</summary>
        [Browsable(false)]
        protected TORMETO.BaseFramework.ControlSizeUnit SizeUnit
        {
            // A new unit is built from this dialog on every read.
            get { return new TORMETO.BaseFramework.ControlSizeUnit(this); }
        }

        /// <summary>モーダルで OK・キャンセルの Click を処理している間か（DialogResult は m_OkClickResult に持つ）</summary>
        private bool m_OkClicking;

        /// <summary>
        /// Holds the pending result while m_OkClicking is set; OkButton.OnClick seeds it before the
        /// click handlers and applies it after them.
        /// </summary>
        private DialogResult m_OkClickResult;

        /// <summary>
        /// ダイアログの結果。モーダルで OK・キャンセルの Click を処理している間に設定した値は、Click のハンドラ（派生クラスのものも）が
        /// すべて終わってからダイアログに設定する（Windows Forms と同じく、それまでダイアログは閉じない）。
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public new DialogResult DialogResult
        {
            // While a click is being handled the pending value is returned, so a handler sees what
            // it or an earlier handler set.
            get { return m_OkClicking ? m_OkClickResult : base.DialogResult; }
            set
            {
                // Records that a FormClosing handler raised from WndProc set a result, even None,
                // so WndProc does not then force Cancel.
                m_UserClosingResultSet |= m_UserClosing;
                if (m_OkClicking)
                {
                    m_OkClickResult = value;
                }
                else
                {
                    base.DialogResult = value;
                }
            }
        }

        /// <summary>ユーザーが閉じる（WM_CLOSE）モーダルのダイアログの FormClosing を起こしている間か</summary>
        private bool m_UserClosing;

        /// <summary>m_UserClosing の間に DialogResult が設定されたか</summary>
        private bool m_UserClosingResultSet;

        /// <summary>
        /// ユーザーが閉じる（タイトルバー、Close）モーダルのダイアログは、Windows Forms と同じく FormClosing の中で DialogResult を
        /// 設定し直されたら（None に戻されたら）閉じない。閉じるときは DialogResult を Cancel にして閉じる（Mono はそこで FormClosing をもう一度起こす）。
        /// </summary>
        protected override void WndProc(ref Message m)
        {
            const int WM_CLOSE = 0x0010;
            // Every message except a user close of a modal dialog with no result yet gets the
            // normal handling; the m_UserClosing test lets a close requested from inside
            // FormClosing pass straight through.
            if (m.Msg != WM_CLOSE || !Modal || m_UserClosing || base.DialogResult != DialogResult.None)
            {
                base.WndProc(ref m);
                return;
            }
            // The close message is not passed on; the dialog closes only when base.DialogResult is
            // set below, which ends the modal loop.
            FormClosingEventArgs e = new FormClosingEventArgs(CloseReason.UserClosing, false);
            m_UserClosing = true;
            m_UserClosingResultSet = false;
            try
            {
                OnFormClosing(e);
            }
            finally
            {
                // Cleared in finally so that an exception from a handler does not leave later
                // DialogResult sets counted as made during closing.
                m_UserClosing = false;
            }
            // A handler that cancels, or that sets any DialogResult, decides the outcome itself:
            // None keeps the dialog open, and any other value has already closed it.
            if (!e.Cancel && !m_UserClosingResultSet)
            {
                base.DialogResult = DialogResult.Cancel;
            }
        }

        /// <summary>
        /// OK・キャンセルのボタン。モーダルなら Click のハンドラがすべて終わってから、その間に設定した DialogResult で閉じる
        /// （ボタンの DialogResult（CancelButton のキャンセルは Cancel）はハンドラの前の値にする。ハンドラが None に戻せば閉じない）。
        /// </summary>
        private sealed class OkButton : Button
        {
            private readonly TormetoDialog m_Dialog;

            public OkButton(TormetoDialog dialog)
            {
                m_Dialog = dialog;
            }

            protected override void OnClick(EventArgs e)
            {
                // Modeless dialogs and nested clicks, such as PerformClick from inside a handler,
                // use the normal button behaviour.
                if (!m_Dialog.Modal || m_Dialog.m_OkClicking)
                {
                    base.OnClick(e);
                    return;
                }
                // The button's own DialogResult; when it is None, as for the OK button, the
                // pending value starts from the dialog's current result.
                DialogResult result = DialogResult;
                m_Dialog.m_OkClickResult = result != DialogResult.None ? result : m_Dialog.DialogResult;
                m_Dialog.m_OkClicking = true;
                // Clearing the button's result stops the base Button click from setting the form's
                // result before the handlers run.
                DialogResult = DialogResult.None;
                try
                {
                    // Raises Click, which runs ClickOkButton or ClickCancelButton and any handlers
                    // that derived classes added.
                    base.OnClick(e);
                }
                finally
                {
                    // The button's result is restored even if a handler throws; in that case the
                    // pending result is not applied.
                    DialogResult = result;
                    m_Dialog.m_OkClicking = false;
                }
                // Applied once after all handlers. Example: a cancel click starts with a pending
                // Cancel, ClickCancelButton keeps Cancel and the modal dialog closes; an OK click
                // whose validation fails leaves None and the dialog stays open.
                m_Dialog.DialogResult = m_Dialog.m_OkClickResult;
            }
        }

        /// <summary>OK が押された。既定は入力を検証して DialogResult を OK にする。</summary>
        protected virtual void ClickOkButton()
        {
            // When validation fails the result is left unchanged, so a modal dialog stays open.
            if (ValidateChildren())
            {
                DialogResult = DialogResult.OK;
            }
        }

        /// <summary>キャンセルが押された。既定は DialogResult を Cancel にする（モードレスなら閉じる）。</summary>
        protected virtual void ClickCancelButton()
        {
            DialogResult = DialogResult.Cancel;
            // Setting DialogResult closes only a modal dialog, so a modeless one is closed
            // explicitly.
            if (!Modal)
            {
                Close();
            }
        }

        /// <summary>ヘルプボタン・F1。既定は HelpContentsId の項目を出す。</summary>
        protected virtual void OnHelp(EventArgs e)
        {
            ShowHelp(HelpNavigator.KeywordIndex, HelpContentsId);
        }

        /// <summary>ヘルプファイルの項目を出す</summary>
        protected void ShowHelp(HelpNavigator navigator, string topic)
        {
            // Without a help file the request is dropped.
            if (!string.IsNullOrEmpty(HelpNamespace))
            {
                Help.ShowHelp(this, HelpNamespace, navigator, topic);
            }
        }

        protected override void OnHelpRequested(HelpEventArgs hevent)
        {
            // Marked as handled so that F1 shows only this dialog's help and the request does not
            // travel further up.
            hevent.Handled = true;
            OnHelp(EventArgs.Empty);
        }

        /// <summary>配置を整える</summary>
        protected virtual void UpdateLayout()
        {
            PlaceButtons();
            PerformLayout();
        }

        private readonly System.Collections.Generic.Dictionary<Button, Size> m_PlacedMargins = new System.Collections.Generic.Dictionary<Button, Size>();

        /// <summary>ボタンの右端・下端からの距離</summary>
        private Size MarginOf(Button button)
        {
            // Example: a client width of 380 and a button whose right edge is 368 give a right
            // margin of 12.
            return new Size(ClientSize.Width - button.Right, ClientSize.Height - button.Bottom);
        }

        /// <summary>
        /// 見えているボタンを右下に右から ヘルプ・キャンセル・OK の順に並べる（派生クラスのデザイナが動かしたボタンはそのまま）
        /// </summary>
        private void PlaceButtons()
        {
            if (!m_ButtonAutoLayout)
            {
                return;
            }
            // Buttons sit 8 pixels above the status bar when it is visible, otherwise 8 above the
            // bottom edge, and 12 pixels in from the right.
            int bottom = ClientSize.Height - (m_StatusBarVisible ? m_StatusBar.Height : 0) - 8;
            int right = ClientSize.Width - 12;
            // The order runs right to left. Example: client width 380, all buttons visible and 75
            // wide: help at x 293, cancel at 212 and OK at 131, with 6-pixel gaps. A hidden button
            // takes no space, and the buttons after it move right.
            foreach (Button button in new[] { m_HelpButton, m_CancelButton, m_OkButton })
            {
                Size placed;
                // A button whose margin changed since it was last placed has been moved elsewhere
                // and is left alone, unless it now overlaps other content; anchored buttons keep
                // their margins through resizes, so they are placed again.
                if (m_PlacedMargins.TryGetValue(button, out placed) && placed != MarginOf(button) && !IsCovered(button))
                {
                    continue;
                }
                bool visible = button == m_OkButton ? m_OkVisible : button == m_CancelButton ? m_CancelVisible : m_HelpVisible;
                if (visible)
                {
                    right -= button.Width;
                    button.Location = new Point(right, bottom - button.Height);
                    right -= 6;
                }
                // Recorded for hidden buttons too, so the next pass can tell whether a button was
                // moved.
                m_PlacedMargins[button] = MarginOf(button);
            }
        }

        /// <summary>ボタンがほかのコントロールの下に隠れているか（縮めたダイアログでデザイナの位置が中身に重なったとき）</summary>
        private bool IsCovered(Button button)
        {
            foreach (Control control in Controls)
            {
                // The status bar and the three dialog buttons do not count as covering a button.
                if (control.Visible && control != m_StatusBar && control != m_OkButton && control != m_CancelButton && control != m_HelpButton
                    && control.Bounds.IntersectsWith(button.Bounds))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>F5 は OK ボタン（「実行(F5)」などの文字のとおり）。結果の決まったダイアログでは押さない。</summary>
        protected override bool ProcessDialogKey(Keys keyData)
        {
            // F5 clicks OK only when OK is visible and enabled and the dialog has no result yet;
            // otherwise the key gets normal processing.
            if (keyData == Keys.F5 && m_OkVisible && m_OkButton.Enabled && base.DialogResult == DialogResult.None)
            {
                m_OkButton.PerformClick();
                return true;
            }
            return base.ProcessDialogKey(keyData);
        }

        protected override void OnControlAdded(ControlEventArgs e)
        {
            base.OnControlAdded(e);
            // ステータスバーを先に下へドッキングさせ、後から足したコントロールが残りを埋めるようにする
            if (e.Control != m_StatusBar)
            {
                // Runs for controls added later by derived classes as well, such as a row docked
                // to the top.
                m_StatusBar.SendToBack();
            }
        }

        protected override void OnLoad(EventArgs e)
        {
            // Manual placement is centred over the owner in code; other start positions are left
            // to Windows Forms. Example: an owner at left 100 with width 800 and a dialog 400 wide
            // give a left edge of 300.
            if (AutoStartPosition && StartPosition == FormStartPosition.Manual && Owner != null)
            {
                Location = new Point(Owner.Left + (Owner.Width - Width) / 2, Owner.Top + (Owner.Height - Height) / 2);
            }
            // Only shrinks the font: one above 10 points becomes 10 points in the same family and
            // style.
            if (FontSizeLimited && Font.SizeInPoints > MaxFontSize)
            {
                Font = new Font(Font.FontFamily, MaxFontSize, Font.Style);
            }
            base.OnLoad(e);
            // Set before laying out so that OnResize lays out from this point on.
            IsLoaded = true;
            UpdateLayout();
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            // Resizes during construction and before load skip layout; OnLoad lays out once at
            // that point.
            if (IsLoaded)
            {
                UpdateLayout();
            }
        }
    }
}
