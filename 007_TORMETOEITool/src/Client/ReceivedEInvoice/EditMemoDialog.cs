/*
 * Lets the user edit one memo string in a multiline text box and returns it through EditedMemo.
 * The constructor stores the starting memo and the process state. OnLoad copies the memo into the
 * box and sets which controls are enabled, and OnShown fits the client area around the box. OK
 * stays disabled until the text changes. Only OK copies the box text into EditedMemo; otherwise
 * the value passed in is kept.
 */
using TORMETO.BaseFramework;
using TORMETO.BusinessEntity;
using TORMETO.Controls;
using TORMETO.EITool.Client.Templates.Common;
using TORMETO.EITool.Client.Templates.ReceivedEInvoice;
using TORMETO.UITools;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace TORMETO.EITool.Client.ReceivedEInvoice
{
    public partial class EditMemoDialog : TormetoDialog
    {

        public string EditedMemo { get; private set; }

        /// <summary>
        /// When this is Deleted, the box is disabled and no input hint is shown.
        /// </summary>
        private ProcessState m_ProcessState;

        public EditMemoDialog(string memo, ProcessState processState)
        {
            InitializeComponent();

            EditedMemo = memo;
            m_ProcessState = processState;
        }


        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            if (this.DesignMode)
            {
                return;
            }

            InitializeControlls();
        }

        private void InitializeControlls()
        {
            // 初期値を設定
            this.TextBoxMemo.Text = EditedMemo;

            // A Deleted memo stays visible but read-only; in any other state the box also takes
            // focus.
            if (m_ProcessState == ProcessState.Deleted)
            {
                this.TextBoxMemo.Enabled = false;
            }
            else
            {
                this.TextBoxMemo.Enabled = true;
                this.ActiveControl = this.TextBoxMemo;
            }
            // Assigning Text above raises TextChanged, which enables OK, so this line must run
            // after it to keep OK off until the user edits.
            this.ButtonOK.Enabled = false;
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);

            if (this.DesignMode)
            {
                return;
            }

            ResizeForm();
        }

        private void ResizeForm()
        {
            this.TextBoxMemo.Location = new Point(
                this.TextBoxMemo.Margin.Left,
                this.TextBoxMemo.Margin.Top);

            // マージンを加味してフォームの適切なサイズを計算し直し。
            int ctrlWidth = this.TextBoxMemo.Width
                + this.TextBoxMemo.Margin.Left + this.TextBoxMemo.Margin.Right;
            // For the width, the designer's 460-pixel box and 12-pixel margins give 460 + 12 + 12
            // = 484. The height also leaves room for the OK button and its bottom margin plus the
            // status bar.
            int ctrlHeight = this.TextBoxMemo.Height
                + this.TextBoxMemo.Margin.Top + this.TextBoxMemo.Margin.Bottom + this.ButtonOK.Height + this.ButtonOK.Margin.Bottom
                + this.StatusBar.Height;

            this.ClientSize = new Size(ctrlWidth, ctrlHeight);

        }

        private void LabeledTextBoxMemo_TextChanged(object sender, EventArgs e)
        {
            this.ButtonOK.Enabled = true;
        }

        protected override void ClickOkButton()
        {
            base.ClickOkButton();

            // The caller reads this after the dialog closes.
            EditedMemo = this.TextBoxMemo.Text;
        }

        private void TextBoxMemo_Enter(object sender, EventArgs e)
        {
            if (m_ProcessState == ProcessState.Deleted)
            {
                return;
            }
            // The same handler runs when the OK and Cancel buttons get focus, so the hint stays
            // visible there.
            StatusMessage = "全角256文字（半角512文字）以内で入力してください。改行は[Ctrl+Enter]です。";
        }

    }

}
