/*
 * Modal dialog with three checkboxes, filled from the budget-balance condition it is given. It
 * writes them back to that same object only when closed with OK.
 */
using System.Windows.Forms;
using TORMETO.Acc.BusinessEntity;

namespace TORMETO.Acc.ClTools
{
    /// <summary>
    /// 予算残表示の設定: 集計を行うか、表示中伝票を含めるか、税込かを予算残の集計条件に設定します。
    /// </summary>
    internal class BudgetBalanceSettingDialog : Form
    {
        private readonly BEBudgetBalanceCondition m_Condition;
        /// <summary>
        /// Captions come from the entity's caption constants, so the labels match the condition's
        /// fields.
        /// </summary>
        private readonly CheckBox m_IsCalculate = new CheckBox { Text = BEBudgetBalanceCondition.IsCalculateCaption, AutoSize = true };
        private readonly CheckBox m_IsInSlip = new CheckBox { Text = BEBudgetBalanceCondition.IsInSlipCaption, AutoSize = true };
        private readonly CheckBox m_IsInTax = new CheckBox { Text = BEBudgetBalanceCondition.IsInTaxCaption, AutoSize = true };

        public BudgetBalanceSettingDialog(BEBudgetBalanceCondition condition)
        {
            m_Condition = condition;
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.StartPosition = FormStartPosition.CenterParent;
            this.MinimizeBox = false;
            this.MaximizeBox = false;
            this.AutoSize = true;
            this.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            var panel = new FlowLayoutPanel { FlowDirection = FlowDirection.TopDown, AutoSize = true, Dock = DockStyle.Fill };
            // Buttons with a DialogResult close the modal form and set its result, so no click
            // handlers are needed.
            var ok = new Button { Text = "OK", DialogResult = DialogResult.OK };
            var cancel = new Button { Text = "キャンセル", DialogResult = DialogResult.Cancel };
            // TopDown flow stacks the controls in this order: the three checkboxes, then OK and
            // Cancel.
            panel.Controls.AddRange(new Control[] { m_IsCalculate, m_IsInSlip, m_IsInTax, ok, cancel });
            this.Controls.Add(panel);
            this.AcceptButton = ok;
            this.CancelButton = cancel;
            // The checkboxes show the condition's current values when the dialog opens.
            m_IsCalculate.Checked = condition.IsCalculate;
            m_IsInSlip.Checked = condition.IsInSlip;
            m_IsInTax.Checked = condition.IsInTax;
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            // Cancel, Esc or the close box leaves the condition untouched; only OK copies the
            // checkbox states back.
            if (this.DialogResult == DialogResult.OK)
            {
                m_Condition.IsCalculate = m_IsCalculate.Checked;
                m_Condition.IsInSlip = m_IsInSlip.Checked;
                m_Condition.IsInTax = m_IsInTax.Checked;
            }
            base.OnFormClosing(e);
        }
    }
}
