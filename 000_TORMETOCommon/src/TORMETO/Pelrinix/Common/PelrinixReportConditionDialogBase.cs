/*
 * Base form for report print-condition dialogs. The constructor builds the shared parts: the
 * output range and output-type radio (both hidden at first), the OK, Cancel and Help buttons, the
 * output-digit button, the load-on-init check box and a status bar. When the control is first
 * created, it sets up the output range and loads the condition into the fields. Derived reports
 * override InitializeFormItemValues, RetrieveFormItemValues and CheckErr, calling the base methods
 * to include the output range. OK runs ClickOkButton, which validates with CheckValue and
 * CheckErr, copies the fields back and then sets DialogResult.OK.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using TORMETO.Controls;
using TORMETO.Pelrinix.UIParts.OutputCondition;

namespace TORMETO.Pelrinix.Common
{
    /// <summary>
    /// 帳票の印刷条件画面の基本クラスです。OK で条件欄の値を確かめて印刷条件に入れ、閉じます。
    /// </summary>
    public partial class PelrinixReportConditionDialogBase : Form
    {
        #region 画面部品

        /// <summary>出力範囲</summary>
        protected PelrinixMultiOutputRange BaseMultiOutputRange;

        /// <summary>出力先</summary>
        protected TormetoMultiRadioButton RadioOutputType;

        /// <summary>OK ボタン</summary>
        protected TormetoButton ButtonOK;

        /// <summary>キャンセルボタン</summary>
        protected TormetoButton ButtonCancel;

        /// <summary>ヘルプボタン</summary>
        protected TormetoButton ButtonHelp;

        /// <summary>
        /// Its visibility is decided in the constructor by reflection, and OutputDigitButtonVisible
        /// can override it.
        /// </summary>
        private readonly TormetoButton m_ButtonOutputDigit = new TormetoButton() { Text = "印字桁数(&D)..." };
        /// <summary>
        /// Stays hidden until LoadOnInitVisible is set.
        /// </summary>
        private readonly TormetoCheckBox m_CheckBoxLoadOnInit = new TormetoCheckBox() { Text = "次回からこの条件ですぐに計算する", AutoSize = true, Visible = false };
        private readonly StatusStrip m_StatusBar = new StatusStrip();
        /// <summary>
        /// Spring lets the label take the strip's remaining width.
        /// </summary>
        private readonly ToolStripStatusLabel m_StatusLabel = new ToolStripStatusLabel() { Spring = true, TextAlign = ContentAlignment.MiddleLeft };

        #endregion

        /// <summary>デザイナー用のコンストラクタ</summary>
        protected PelrinixReportConditionDialogBase()
        {
            // Shown only by InitializeOutputRange when range items exist, or through
            // OutputRangeVisible.
            this.BaseMultiOutputRange = new PelrinixMultiOutputRange() { Visible = false };
            // Shown through OutputTypeVisible or FdVisible.
            this.RadioOutputType = new TormetoMultiRadioButton() { Visible = false };
            this.ButtonOK = new TormetoButton() { Text = "OK" };
            // Cancel closes through its own DialogResult, without CheckErr or
            // RetrieveFormItemValues.
            this.ButtonCancel = new TormetoButton() { Text = "キャンセル", DialogResult = DialogResult.Cancel };
            this.ButtonHelp = new TormetoButton() { Text = "ヘルプ(&H)", Visible = false };
            // OK has no DialogResult, so whether the dialog closes is decided inside
            // PressButtonOK.
            this.ButtonOK.Click += (sender, e) => this.PressButtonOK();
            this.RadioOutputType.SelectedValueChanged += (sender, e) => this.OnOutputCategoryChanged();
            this.m_ButtonOutputDigit.Click += (sender, e) => this.OnClickButtonOutputDigit();
            // 印字桁数のボタンは、帳票が OnClickButtonOutputDigit を持つときだけ表示します。
            this.m_ButtonOutputDigit.Visible = this.GetType().GetMethod("OnClickButtonOutputDigit",
                System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).DeclaringType != typeof(PelrinixReportConditionDialogBase);
            this.m_StatusBar.Items.Add(this.m_StatusLabel);
            this.Controls.Add(this.BaseMultiOutputRange);
            this.Controls.Add(this.RadioOutputType);
            this.Controls.Add(this.ButtonOK);
            this.Controls.Add(this.ButtonCancel);
            this.Controls.Add(this.ButtonHelp);
            this.Controls.Add(this.m_CheckBoxLoadOnInit);
            this.Controls.Add(this.m_ButtonOutputDigit);
            this.Controls.Add(this.m_StatusBar);
            // Escape maps to Cancel. No AcceptButton is assigned here.
            this.CancelButton = this.ButtonCancel;
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.StartPosition = FormStartPosition.CenterParent;
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="controller">帳票のコントローラー</param>
        public PelrinixReportConditionDialogBase(IPelrinixReportController controller)
            : this()
        {
            // This is the only place the controller is set. After the designer constructor it
            // stays null, and output-range setup is skipped.
            this.ReportController = controller;
        }

        /// <summary>帳票のコントローラー</summary>
        protected IPelrinixReportController ReportController { get; private set; }

        /// <summary>状態バーのメッセージ</summary>
        public string StatusMessage
        {
            get { return this.m_StatusLabel.Text; }
            set { this.m_StatusLabel.Text = value; }
        }

        /// <summary>「次回からこの条件ですぐに計算する」を表示するなら true</summary>
        public bool LoadOnInitVisible
        {
            get { return this.m_CheckBoxLoadOnInit.Visible; }
            set { this.m_CheckBoxLoadOnInit.Visible = value; }
        }

        /// <summary>「次回からこの条件ですぐに計算する」の値</summary>
        public bool LoadOnInit
        {
            get { return this.m_CheckBoxLoadOnInit.Checked; }
            set { this.m_CheckBoxLoadOnInit.Checked = value; }
        }

        /// <summary>出力範囲を表示するなら true</summary>
        public bool OutputRangeVisible
        {
            get { return this.BaseMultiOutputRange.Visible; }
            set { this.BaseMultiOutputRange.Visible = value; }
        }

        protected override void OnLoad(EventArgs e)
        {
            // base.OnLoad raises Load first, so the positions below use ButtonOK's top after Load
            // handlers have run.
            base.OnLoad(e);
            // 「印字桁数」と「次回からこの条件ですぐに計算する」は OK の行の左端に並べます（帳票の画面はその場所を空けています）。
            this.m_ButtonOutputDigit.Location = new Point(12, this.ButtonOK.Top);
            // If the digit button is visible and ends at x=112, the check box goes at 118;
            // otherwise it goes at 12. The extra 4 pixels drop it level with the button text.
            this.m_CheckBoxLoadOnInit.Location = new Point(this.m_ButtonOutputDigit.Visible ? this.m_ButtonOutputDigit.Right + 6 : 12, this.ButtonOK.Top + 4);
        }

        /// <summary>
        /// 開くたびに、画面の OnLoad（その中で欄の表示を決めます）の後で印刷条件を条件欄に入れます（入れた値で表示を切り替える欄がその後に残ります）。
        /// </summary>
        protected override void OnCreateControl()
        {
            base.OnCreateControl();
            // Skipped in the designer, where there is no controller or condition.
            if (!this.DesignMode)
            {
                // Range items must exist before InitializeFormItemValues loads values into them.
                this.InitializeOutputRange();
                this.InitializeFormItemValues();
            }
        }

        /// <summary>印刷条件を条件欄に入れます。</summary>
        protected virtual void InitializeFormItemValues()
        {
            this.InitializeOutputRangeValues();
        }

        /// <summary>条件欄の値を印刷条件に入れます。</summary>
        protected virtual void RetrieveFormItemValues()
        {
            this.RetrieveOutputRangeValues();
        }

        /// <summary>条件欄の値を確かめます。</summary>
        /// <returns>正しければ true</returns>
        protected virtual bool CheckErr()
        {
            // The default accepts every value. Reports override this to validate their fields.
            return true;
        }

        /// <summary>
        /// 「出力項目」が押されたら、条件欄の値を確かめて印刷条件に入れ、出力項目の選択画面を開きます。
        /// </summary>
        protected virtual void ClickOutputItemButton()
        {
            // Validation and copying happen before the item dialog opens, so it sees the current
            // field values.
            if (!this.CheckErr())
            {
                return;
            }
            this.RetrieveFormItemValues();
            // Needs a controller supplied through the public constructor.
            this.ReportController.ShowItemSelectDialog(this);
        }

        /// <summary>「印字桁数」が押されたら呼ばれます（印字桁数の画面は帳票ごとに開きます）。</summary>
        protected virtual void OnClickButtonOutputDigit()
        {
        }

        /// <summary>入力欄に入ったとき状態バーのメッセージを消します（帳票ごとにメッセージを出します）。</summary>
        protected virtual void SetStatusMessage(object sender, EventArgs e)
        {
            // The default clears the message. Overrides show per-field messages.
            this.StatusMessage = string.Empty;
        }

        /// <summary>
        /// OK が押されたら、条件欄の値を確かめて印刷条件に入れ、OK で閉じます。
        /// </summary>
        protected virtual void ClickOkButton()
        {
            // Set first so PressButtonOK knows the base ran, and does not set OK itself even if
            // validation below fails.
            this.m_BaseClickOkButtonCalled = true;
            // A report that has already set CheckValue false, or a failing CheckErr, leaves
            // DialogResult at None and the dialog open.
            if (!this.CheckValue || !this.CheckErr())
            {
                return;
            }
            // Fields are copied into the condition only after validation passes.
            this.RetrieveFormItemValues();
            // Setting OK closes the modal form. OnFormClosing still cancels the close if
            // CheckValue has since become false.
            this.DialogResult = DialogResult.OK;
        }
    }
}
