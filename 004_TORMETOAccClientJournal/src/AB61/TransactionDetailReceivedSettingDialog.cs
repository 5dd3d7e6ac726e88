/*
 * Edits one boolean of the setting entity passed to the constructor through a two-option radio
 * control. On load, true selects the first option and false the second; on OK the selection is
 * written back into that same entity, which the caller reads through the property.
 */
using System;
using System.Windows.Forms;
using TORMETO.Acc.BusinessEntity;
using TORMETO.UITools;

namespace TORMETO.Acc.Client.Journal.AB61
{
    public partial class TransactionDetailReceivedSettingDialog : TormetoDialog
    {
        public TransactionDetailReceivedSettingDialog(BETransactionDetailReceivedSetting transactionDetailReceivedSetting)
        {
            InitializeComponent();

            this.TransactionDetailReceivedSetting = transactionDetailReceivedSetting;
        }

        public BETransactionDetailReceivedSetting TransactionDetailReceivedSetting { get; private set; }

        private void InitializeControl()
        {
            this.MultiRadioButtonLogPerBankAccount.SelectedIndex =
                this.TransactionDetailReceivedSetting.LogPerBankAccount ? 0 : 1;
        }

        protected override void OnLoad(EventArgs e)
        {
            this.InitializeControl();

            base.OnLoad(e);
        }

        private void Retrieve()
        {
            // Any selection other than index 0 stores false, including no selection.
            this.TransactionDetailReceivedSetting.LogPerBankAccount = this.MultiRadioButtonLogPerBankAccount.SelectedIndex == 0;
        }

        protected override void ClickOkButton()
        {
            base.ClickOkButton();
            // Runs after the base OK handling, so the entity changes only through OK, never on
            // cancel.
            this.Retrieve();
        }
    }
}
