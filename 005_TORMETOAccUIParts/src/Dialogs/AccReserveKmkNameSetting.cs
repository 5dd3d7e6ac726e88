/*
 * Edits the name of a single BEReserveKmkHojo. The constructor builds one labeled text box, capped
 * at the entity's name length and filled with the current name. On OK the text is validated. A
 * failure shows the message, refocuses the box and keeps the dialog open. Success writes the name
 * to the target and then runs the base OK handling.
 */
using System.Windows.Forms;
using TORMETO.Acc.BusinessEntity;
using TORMETO.BaseFramework;
using TORMETO.Controls;
using TORMETO.UITools;

namespace TORMETO.Acc.UIParts.Dialogs
{
    /// <summary>
    /// 予約科目名の設定ダイアログです。予約科目・補助の名称を、OK のときだけ書き換えます。
    /// </summary>
    public class AccReserveKmkNameSetting : TormetoDialog
    {
        private readonly BEReserveKmkHojo m_Target;
        private readonly TormetoLabeledTextBox LabeledTextBoxName = new TormetoLabeledTextBox();

        /// <param name="target">名称を設定する予約科目・補助</param>
        public AccReserveKmkNameSetting(BEReserveKmkHojo target)
        {
            m_Target = target;
            this.Text = "予約科目名の設定";
            this.HelpVisible = false;
            this.StatusBarVisible = false;
            this.LabeledTextBoxName.Name = "LabeledTextBoxName";
            this.LabeledTextBoxName.LabelText = "予約科目名(&N)";
            this.LabeledTextBoxName.ImeMode = ImeMode.Hiragana;
            // Input is capped at BEReserveKmkHojo.NameLength.
            this.LabeledTextBoxName.LimitLength = BEReserveKmkHojo.NameLength;
            this.LabeledTextBoxName.MaxLabelLength = 14;
            this.LabeledTextBoxName.MaxTextLength = 32;
            this.LabeledTextBoxName.TrimEndMode = true;
            this.LabeledTextBoxName.Location = new System.Drawing.Point(9, 9);
            this.LabeledTextBoxName.Size = new System.Drawing.Size(300, 20);
            this.LabeledTextBoxName.TabIndex = 0;
            this.Controls.Add(this.LabeledTextBoxName);
            this.ClientSize = new System.Drawing.Size(320, 80);
            this.LabeledTextBoxName.Text = target.Name;
        }

        protected override void ClickOkButton()
        {
            this.LabeledTextBoxName.Complete();
            string name = this.LabeledTextBoxName.Text;
            try
            {
                BEReserveKmkHojo.ValidateName(name, true, name);
            }
            catch (TormetoBEException ex)
            {
                TormetoMessageBox.ShowExclamation(this, ex.Message, this.Text);
                this.LabeledTextBoxName.Focus();
                // None keeps the dialog open, and the return skips both the write and
                // base.ClickOkButton.
                this.DialogResult = DialogResult.None;
                return;
            }
            // The target changes only after validation passes, so a cancel or a failed check
            // leaves its name untouched.
            m_Target.Name = name;
            base.ClickOkButton();
        }
    }
}
