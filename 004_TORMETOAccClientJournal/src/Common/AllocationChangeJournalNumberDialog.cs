/*
 * Shows a dialog where the user enters one journal number, and the caller reads the result from
 * JournalNumber after OK. The constructor seeds JournalNumber, and OnLoad copies it into the text
 * box through GetJournalNumberText, which shows a blank box when the number is outside 1..99999.
 * Each time the text box validates, its text is either parsed into JournalNumber or rejected and
 * reset to the last accepted value. OK checks the range again and asks for confirmation before the
 * dialog may close.
 */
using System;
using TORMETO.BaseFramework;
using TORMETO.UITools;
using TORMETO.Controls;
using TORMETO.Acc.BusinessEntity;
using TORMETO.Acc.ClCommon;

namespace TORMETO.Acc.Client.Journal.Common {
    /// <summary>伝票番号一括変更ダイアログ</summary>
    public partial class AllocationChangeJournalNumberDialog : TormetoDialog {

        /// <summary>Clientクラス情報</summary>
        private ClientProcessInfo m_ClientInfo = null;
                
        /// <summary>伝票番号</summary>
        public int JournalNumber { get; private set; }

        /// <summary>伝票番号一括変更ダイアログのコンストラクタ</summary>
        /// <param name="journalNumber">伝票番号</param>
        public AllocationChangeJournalNumberDialog(int journalNumber, ClientProcessInfo clientInfo) {
            // Both message boxes take their caption from clientInfo, so the dialog refuses to be
            // built without it.
            if (clientInfo == null) {
                throw new TormetoArgumentException("クライアント情報が設定されていません。");
            }

            // 必要なデザイナ サポート メソッド呼び出しです。
            this.InitializeComponent();

            // プロパティに値を設定
            this.JournalNumber = journalNumber;
            m_ClientInfo = clientInfo;
        }

        #region TormetoDialog オーバーライドメソッド
        /// <summary>起動時に呼ばれる処理</summary>
        /// <param name="e"></param>
        protected override void OnLoad(EventArgs e) {
            base.OnLoad(e);

            // This runs after base loading; a stored number outside 1..99999, such as 0, shows as
            // an empty box.
            this.LabeledTextBoxDenpNum.Text = this.GetJournalNumberText();
        }

        /// <summary>「OK」ボタン押下時に呼ばれる処理</summary>
        protected override void ClickOkButton() {

            if (!this.ValidateJournalNumber() || !TormetoMessageBox.ShowQuestion(this, "伝票番号を再付番してもよろしいですか？", m_ClientInfo.Caption)) {

                // Setting DialogResult back to None keeps the dialog open when the number is out
                // of range or the user declines the confirmation.
                base.DialogResult = System.Windows.Forms.DialogResult.None;
                return;
            }
            base.ClickOkButton();
        }
        #endregion

        /// <summary>伝票番号の整合性チェック</summary>
        /// <returns>true : 整合性ありOK false : 整合性なし</returns>
        private bool ValidateJournalNumber(bool showMessage = true) {

            // The accepted range is 1..99999, so 0 or 100000 fails. Passing showMessage false
            // gives the silent check used when filling the text box.
            if (this.JournalNumber < 1 | 99999 < this.JournalNumber) {
                if (showMessage == true) {
                    TormetoMessageBox.ShowExclamation(this, "伝票番号を入力してください。", m_ClientInfo.Caption);
                    this.LabeledTextBoxDenpNum.Focus();
                }
                return false;
            }
            return true;
        }

        private void LabeledTextBoxDenpNum_Validating2(object sender, TORMETO.Controls.ValidatingEventArgs e) {
            // Empty, non-numeric or non-positive text cancels validation and restores the last
            // accepted number, leaving JournalNumber unchanged.
            if (!this.ValidateNumber(this.LabeledTextBoxDenpNum.Text)) {
                // 数値以外の場合、変更前の値をセットし、入力処理を抜ける
                e.Cancel = true;
                this.LabeledTextBoxDenpNum.Text = this.GetJournalNumberText();
                return;
            }
            int journalNumber = 0;
            if (!string.IsNullOrEmpty(this.LabeledTextBoxDenpNum.Text)) {
                int.TryParse(this.LabeledTextBoxDenpNum.Text, out journalNumber);
            }
            // Only a positive integer reaches this point; a value above 99999 is still stored here
            // and is then rejected by the range check on OK.
            this.JournalNumber = journalNumber;
               
        }

        /// <summary> 数値チェック </summary>
        /// <param name="number">数値</param>
        /// <returns>true : 数値OK false : 数値NG</returns>
        private bool ValidateNumber(string number) {
            if (string.IsNullOrEmpty(number)) {
                return false;
            }
            int convert;
            if (!int.TryParse(number, out convert)) {
                return false;
            }
            // Zero and negatives count as invalid, so "0" or "-3" return false; text outside the
            // int range fails TryParse.
            return convert > 0;
        }

        /// <summary>伝票番号文字列を取得</summary>
        /// <returns>伝票番号文字列</returns>
        private string GetJournalNumberText() {

            if (!this.ValidateJournalNumber(false)) {
                return string.Empty;
            }

            return this.JournalNumber.ToString();
        }
    }
}
