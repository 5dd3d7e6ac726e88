namespace TORMETO.Acc.Client.Journal.AB61
{
    partial class TransactionDetailReceivedSettingDialog
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.MultiRadioButtonLogPerBankAccount = new TORMETO.Controls.TormetoMultiRadioButton();
            this.SuspendLayout();
            // 
            // ButtonOK
            // 
            this.ButtonOK.Location = new System.Drawing.Point(197, 44);
            // 
            // ButtonCancel
            // 
            this.ButtonCancel.Location = new System.Drawing.Point(275, 44);
            // 
            // ButtonHelp
            // 
            this.ButtonHelp.Location = new System.Drawing.Point(275, 44);
            // 
            // MultiRadioButtonLogPerBankAccount
            // 
            this.MultiRadioButtonLogPerBankAccount.AutoTopMargin = false;
            this.MultiRadioButtonLogPerBankAccount.BindingEntity = null;
            this.MultiRadioButtonLogPerBankAccount.ClientProcess = null;
            this.MultiRadioButtonLogPerBankAccount.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.MultiRadioButtonLogPerBankAccount.ItemList.Add(new TORMETO.Controls.TormetoMultiRadioButton.Item("0", "する", 0, ""));
            this.MultiRadioButtonLogPerBankAccount.ItemList.Add(new TORMETO.Controls.TormetoMultiRadioButton.Item("0", "しない", 0, ""));
            this.MultiRadioButtonLogPerBankAccount.Location = new System.Drawing.Point(12, 12);
            this.MultiRadioButtonLogPerBankAccount.MaxLabelLength = 30;
            this.MultiRadioButtonLogPerBankAccount.Name = "MultiRadioButtonLogPerBankAccount";
            this.MultiRadioButtonLogPerBankAccount.Size = new System.Drawing.Size(288, 20);
            this.MultiRadioButtonLogPerBankAccount.TabIndex = 0;
            this.MultiRadioButtonLogPerBankAccount.TargetProperty = null;
            this.MultiRadioButtonLogPerBankAccount.Text = "口座ごとに履歴を使用する";
            // 
            // TransactionDetailReceivedSettingDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(359, 100);
            this.Controls.Add(this.MultiRadioButtonLogPerBankAccount);
            this.HelpVisible = false;
            this.Name = "TransactionDetailReceivedSettingDialog";
            this.Text = "受入設定";
            this.Controls.SetChildIndex(this.ButtonOK, 0);
            this.Controls.SetChildIndex(this.ButtonCancel, 0);
            this.Controls.SetChildIndex(this.ButtonHelp, 0);
            this.Controls.SetChildIndex(this.MultiRadioButtonLogPerBankAccount, 0);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private TORMETO.Controls.TormetoMultiRadioButton MultiRadioButtonLogPerBankAccount;
    }
}
