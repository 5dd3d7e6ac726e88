/*
 * Builds the journal output condition dialog on top of the shared output condition dialog. The
 * constructor adds an output-format combo box and a title button, and installs a default print
 * settings dialog. It also turns the screen output method into a visible "preview" entry that
 * borrows the option text and items of the hidden preview method. The title button does nothing
 * until an output controller is assigned. The print settings button shows whatever
 * PrintSettingsDialog holds when clicked, so a controller can swap in its own shared instance
 * before showing this dialog.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using TORMETO.Acc.UIParts.CondSetting;
using TORMETO.Acc.UIParts.Dialogs;
using TORMETO.UITools;

namespace TORMETO.Acc.ClTools
{
    /// <summary>
    /// 伝票の出力条件画面の基本クラスです。出力形式（様式）の選択、帳票タイトルの設定ボタンを持ち、
    /// 「印刷の設定」では伝票の印刷の設定画面（PrintSettingsDialog）を出します。
    /// </summary>
    public class JournalOutputConditionDialogBase : AccOutputConditionDialogBase
    {
        private readonly Button m_ButtonPaperTitleSetting = new Button();
        private readonly AccComboBoxSetting m_ComboBoxFormat = new AccComboBoxSetting();

        public JournalOutputConditionDialogBase()
        {
            m_ComboBoxFormat.Name = "ComboBoxFormat";
            m_ComboBoxFormat.ControlText = "出力形式";
            m_ComboBoxFormat.ComboBoxConditionItemType = ComboBoxConditionItemType.FormatSetting;
            m_ComboBoxFormat.Location = new Point(12, 180);
            m_ButtonPaperTitleSetting.Name = "ButtonPaperTitleSetting";
            m_ButtonPaperTitleSetting.Text = "タイトル(&T)...";
            m_ButtonPaperTitleSetting.Size = new Size(90, 24);
            m_ButtonPaperTitleSetting.Click += (s, e) => this.ClickPaperTitleSettingButton();
            this.Controls.Add(m_ComboBoxFormat);
            this.Controls.Add(m_ButtonPaperTitleSetting);
            // This default instance is replaced when
            // JournalOutputControllerBase.ShowOutputConditionDialog assigns the controller's own
            // dialog, which shares the controller's PrintCondition.
            this.PrintSettingsDialog = new TormetoPrintSettingsDialog();
            // プレビューは出力形式を選べる画面（Screen）の出力です。
            this.OutputMethodScreen.Text = "プレビュー";
            // Copying the preview method's option text and items lets the visible screen method
            // offer the same format choices; the controller later maps a Screen selection back to
            // Preview.
            this.OutputMethodScreen.OptionText = this.OutputMethodPreviewDialog.OptionText;
            this.OutputMethodScreen.OptionItems = this.OutputMethodPreviewDialog.OptionItems;
            this.OutputMethodScreen.Visible = true;
            this.OutputMethodPreviewDialog.Visible = false;
        }

        /// <summary>帳票タイトルの設定ボタン</summary>
        protected Button ButtonPaperTitleSetting
        {
            get { return m_ButtonPaperTitleSetting; }
        }

        /// <summary>出力形式（様式）の選択</summary>
        protected AccComboBoxSetting ComboBoxFormat
        {
            get { return m_ComboBoxFormat; }
        }

        /// <summary>この画面で出力する伝票の出力コントローラ</summary>
        public JournalOutputControllerBase OutputController { get; set; }

        /// <summary>印刷の設定画面（出力コントローラと共有します）</summary>
        public TormetoPrintSettingsDialog PrintSettingsDialog { get; set; }

        /// <summary>「印刷の設定」で伝票の印刷の設定画面を出します。</summary>
        protected override void ClickPrintSettingsButton()
        {
            // Shows the dialog held at click time; it is modal and owned by this form.
            this.PrintSettingsDialog.ShowDialog(this);
        }

        /// <summary>「タイトル」で出力コントローラの帳票タイトルを変えます。</summary>
        protected virtual void ClickPaperTitleSettingButton()
        {
            // With no controller assigned, the click is ignored.
            if (this.OutputController != null)
            {
                this.OutputController.ShowPaperTitleSetting(this);
            }
        }
    }
}
