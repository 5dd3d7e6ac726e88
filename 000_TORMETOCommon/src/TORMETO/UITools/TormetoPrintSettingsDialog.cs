/*
 * Shows a small settings dialog that loads a PrintCondition into its controls on load and writes
 * them back when the user presses OK or test print. OnLoad copies the orientation, start position,
 * second-line offset and start-up flag into the controls and decides which optional controls
 * appear. RetrieveCondition copies the control values back into the condition. On an OK close,
 * OnFormClosing retrieves the values first and then asks the ValidatePrinter subscribers, and it
 * stays open if they cancel.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using TORMETO.OutputTools;

namespace TORMETO.UITools
{
    /// <summary>
    /// 伝票の印刷の設定画面です。用紙の向き・書出し位置（2 行目のタイトル位置補正）と、正式印刷（専用用紙）の設定
    /// （起動時に設定画面を出すか、恒等印字）を PrintCondition に設定します。
    /// </summary>
    public partial class TormetoPrintSettingsDialog : TormetoDialog
    {
        private readonly RadioButton m_Portrait = new RadioButton { Text = "縦", Location = new Point(16, 16), Size = new Size(60, 24) };
        private readonly RadioButton m_Landscape = new RadioButton { Text = "横", Location = new Point(80, 16), Size = new Size(60, 24) };
        private readonly Label m_StartParagraphLabel = new Label { Text = "書出し位置", Location = new Point(16, 48), AutoSize = true };
        /// <summary>
        /// The range is 1 to 99, and OnLoad clamps the stored value into it before assigning.
        /// </summary>
        private readonly NumericUpDown m_StartParagraph = new NumericUpDown { Location = new Point(120, 46), Width = 60, Minimum = 1, Maximum = 99 };
        private readonly Label m_Paragraph2Label = new Label { Text = "2行目のタイトル位置補正", Location = new Point(16, 80), AutoSize = true };
        private readonly NumericUpDown m_Paragraph2 = new NumericUpDown { Location = new Point(180, 78), Width = 60, Minimum = -99, Maximum = 99 };
        private readonly CheckBox m_StartUpFormalSetting = new CheckBox { Text = "印刷の前に正式印刷の設定を表示する", Location = new Point(16, 112), AutoSize = true };
        private readonly Button m_TestPrint = new Button { Text = "テスト印刷", Location = new Point(16, 140), Size = new Size(90, 24) };

        public TormetoPrintSettingsDialog()
        {
            this.Text = "印刷の設定";
            this.ClientSize = new Size(320, 210);
            this.Controls.AddRange(new Control[] { m_Portrait, m_Landscape, m_StartParagraphLabel, m_StartParagraph,
                m_Paragraph2Label, m_Paragraph2, m_StartUpFormalSetting, m_TestPrint });
            // A default condition is created so OnLoad and RetrieveCondition have an object to
            // work on. Callers assign their own condition before showing the dialog.
            this.PrintCondition = new PrintCondition();
            m_TestPrint.Click += delegate
            {
                // The controls are written into PrintCondition before the test print, so it uses
                // the values on screen. Those values stay in the condition even if the dialog is
                // then cancelled.
                this.RetrieveCondition();
                if (this.TestPrint != null)
                {
                    this.TestPrint();
                }
            };
        }

        /// <summary>「テスト印刷」（恒等印字）を押したとき</summary>
        public event Action TestPrint;

        /// <summary>設定する印刷条件</summary>
        public PrintCondition PrintCondition { get; set; }

        /// <summary>正式印刷の設定の項目のうち出すもの</summary>
        public PrintSettingItemFlags FormalPrintItemFlags { get; set; }

        /// <summary>2 行目のタイトル位置補正を出すか</summary>
        public bool Paragraph2Visible { get; set; }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            m_Portrait.Checked = this.PrintCondition.PaperDirection == PaperDirection.Portrait;
            // Any direction other than Portrait shows as landscape and is saved back as Crosswise.
            m_Landscape.Checked = !m_Portrait.Checked;
            // NumericUpDown.Value throws outside Minimum and Maximum, so stored values are
            // clamped. A StartParagraph of 0 shows as 1 and 150 shows as 99, and OK writes the
            // clamped value back.
            m_StartParagraph.Value = Math.Max(1, Math.Min(99, this.PrintCondition.StartParagraph));
            m_Paragraph2.Value = Math.Max(-99, Math.Min(99, this.PrintCondition.Paragraph2));
            // Only visibility changes here; RetrieveCondition still writes Paragraph2 back when
            // the control is hidden.
            m_Paragraph2Label.Visible = m_Paragraph2.Visible = this.Paragraph2Visible;
            bool formal = this.PrintCondition.UseFormalPrinterSettings;
            m_StartUpFormalSetting.Checked = this.PrintCondition.StartUpFormalSetting;
            // The start-up check box needs both formal printing and the StartUpType flag. When it
            // is hidden, RetrieveCondition leaves StartUpFormalSetting unchanged.
            m_StartUpFormalSetting.Visible = formal && (this.FormalPrintItemFlags & PrintSettingItemFlags.StartUpType) != 0;
            m_TestPrint.Visible = formal;
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            base.OnFormClosing(e);
            // This runs after the base handling and only for OK closes that are not already
            // cancelled. A Cancel close therefore leaves PrintCondition as it was, unless test
            // print has already written to it.
            if (!e.Cancel && this.DialogResult == DialogResult.OK)
            {
                this.RetrieveCondition();
                // When validation fails, the close is cancelled and the user can choose again. The
                // condition already holds the retrieved values at that point.
                e.Cancel = !this.RaiseValidatePrinter();
            }
        }

        private void RetrieveCondition()
        {
            this.PrintCondition.PaperDirection = m_Landscape.Checked ? PaperDirection.Crosswise : PaperDirection.Portrait;
            this.PrintCondition.StartParagraph = (int)m_StartParagraph.Value;
            this.PrintCondition.Paragraph2 = (int)m_Paragraph2.Value;
            if (m_StartUpFormalSetting.Visible)
            {
                this.PrintCondition.StartUpFormalSetting = m_StartUpFormalSetting.Checked;
            }
        }
    }
}
