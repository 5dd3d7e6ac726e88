/*
 * A Windows Forms dialog that writes bulk bank-transfer data for one company account, either to a
 * file the user picks or into a shared send folder found through the registry. The constructor and
 * OnLoad fill the read-only account fields and restore the last output choice and data format from
 * the condition object. They also restore the last path from the roaming profile, and they disable
 * the shared-folder option when no folder is found. Pressing OK runs ExecuteOutput, which
 * validates the form and account, syncs a cache, reads rows from the server, filters and totals
 * the amounts, then picks a text or XML creator. It hands that creator to one of two writers. The
 * condition object passed in is shared by reference and gets the chosen output designation and
 * format written back into it.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;

using TORMETO.UITools;
using TORMETO.Controls;

using TORMETO.ClientProxy;
using TORMETO.BaseFramework;
using TORMETO.Acc.BusinessEntity;
using TORMETO.Pelrinix.BusinessEntity;

using TORMETO.Pelrinix.Common;
using TORMETO.Pelrinix.ClientProxy;
using TORMETO.Pelrinix.ClTools;
using TORMETO.Pelrinix.Client.Report.S6700.TransferData;
using TORMETO.EBTool;

namespace TORMETO.Pelrinix.Client.Report.S6700 {
    /// <summary>
    /// 総合振込データ作成ダイアログクラス
    /// </summary>
    public class CreateTransferDataDialog : TormetoDialog {
        //総合振込データ出力指定
        private class DataFormatTypeItem {
            /// <summary>
            /// The combo box's ValueMember is "Value", so SelectedValue returns this enum directly,
            /// and the handlers and ExecuteOutput cast it without conversion.
            /// </summary>
            public BES6700.DataFormatType Value { get; }

            /// <summary>
            /// Shown through DisplayMember "Text"; it is resolved on each read from the enum field
            /// by Tool.GetEnumFieldText.
            /// </summary>
            public string Text {
                get { return Tool.GetEnumFieldText(Value); }
            }

            public DataFormatTypeItem(BES6700.DataFormatType dataFormatType)
              : base() {
                this.Value = dataFormatType;
            }
        }

        //銀行振込一覧Entity
        private List<BES6700> m_S6700List;

        //操作入力用データ
        private readonly BES6700Condition m_S6700Condition;

        //使用会社口座情報
        private readonly BEBankAccountInformation m_BankAccountInfo;

        //EBNext連動用のパス
        private string m_EBNextPath;

        //ApCptInfo
        private readonly ClientProcessInfo m_ClientInfo;
        //会社基本情報
        private readonly BESysInfo m_SysInfo;
        //振込日
        private readonly IntDate m_Furikomibi;

        private System.ComponentModel.IContainer components;
        private TormetoLabeledTextBox LabeledTextBoxSplitString;
        private TormetoLabeledTextBox LabeledTextBoxAccountKind;
        private TormetoLabeledTextBox LabeledTextBoxAccountNum;
        private TormetoLabeledTextBox LabeledTextBoxBankBranchName;
        private TormetoLabeledTextBox LabeledTextBoxConsignmentNumber;
        private TormetoLabeledTextBox LabeledTextBoxBankName;
        private TormetoFlowLayoutPanel tormetoFlowLayoutPanel1;
        private TormetoPathSet PathSetOutput;
        private TormetoMultiRadioButton MultiRadioButtonOutputType;
        private TormetoFlowLayoutPanel tormetoFlowLayoutPanel2;
        private TormetoLabeledLine LabeledLineSelectedAccount;
        private TormetoLabeledLine LabeledLineOutputSetting;
        private TormetoLabeledComboBox LabeledComboBoxDataFormat;

        /// <summary>
        /// The condition is kept by reference: ExecuteOutput writes OutputDesignation and
        /// DataFormatType back into it, so the caller sees the user's last choice. The transfer
        /// date is copied out once here.
        /// </summary>
        public CreateTransferDataDialog(BES6700Condition condition, BEBankAccountInformation bankAccountInfo, BESysInfo sysInfo, ClientProcessInfo clientInfo, OutputConditionEx outputCondition) {
            this.InitializeComponent();
            //操作入力データ
            m_S6700Condition = condition;
            //使用会社口座情報
            m_BankAccountInfo = bankAccountInfo;
            //会社基本情報
            m_SysInfo = sysInfo;
            //振込日
            m_Furikomibi = condition.Furikomibi;
            //ApCptInfo
            m_ClientInfo = clientInfo;

            //出力指定と選択項目を定義
            int i = 0;
            // Tags tie each radio item to a TransferDataType. The items come from
            // InitializeComponent in a fixed order, so index 0 is file output and ++i makes index
            // 1 the shared-folder option. FindIndexOutputType reads these tags, so they must be
            // set before any lookup below.
            MultiRadioButtonOutputType.ItemList[i].Tag = TransferDataType.TransferData;
            MultiRadioButtonOutputType.ItemList[++i].Tag = TransferDataType.EBNext;

            //選択項目を設定
            switch (m_S6700Condition.OutputDesignation) {
                case BES6700.OutputDesignationType.TransferData:
                    MultiRadioButtonOutputType.SelectedIndex = this.FindIndexOutputType(TransferDataType.TransferData);
                    break;
                case BES6700.OutputDesignationType.EBNEXT:
                    MultiRadioButtonOutputType.SelectedIndex = this.FindIndexOutputType(TransferDataType.EBNext);
                    break;
                default:
                    MultiRadioButtonOutputType.SelectedIndex = this.FindIndexOutputType(TransferDataType.TransferData);
                    break;
            }

            //総合振込データ形式を定義
            LabeledComboBoxDataFormat.ValueMember = "Value";
            LabeledComboBoxDataFormat.DisplayMember = "Text";
            // Text is listed before Xml; OnLoad later selects the saved format by value.
            LabeledComboBoxDataFormat.DataSource = new DataFormatTypeItem[] {
        new DataFormatTypeItem( BES6700.DataFormatType.Text ),
        new DataFormatTypeItem( BES6700.DataFormatType.Xml )
      };
        }

        #region コントロールイベント 
        //出力指定を変更した場合、出力先パスとデータ形式を活性制御
        private void MultiRadioButtonOutputType_SelectedValueChanged(object sender, EventArgs e) {
            // Both shown types enable the format combo, so in practice only the path field
            // toggles. The path is used only by file output, since the shared-folder option builds
            // its own file name.
            TransferDataType targetDataType = (TransferDataType)this.MultiRadioButtonOutputType.SelectedItem.Tag;
            this.LabeledComboBoxDataFormat.Enabled = (targetDataType == TransferDataType.TransferData || targetDataType == TransferDataType.EBNext);
            this.PathSetOutput.Enabled = (targetDataType == TransferDataType.TransferData);
        }

        //データ形式変更時にパスの拡張子を変更
        private void LabeledComboBoxDataFormat_SelectedIndexChanged(object sender, EventArgs e) {
            // Only Xml gets the XML filter; Text, or any other value, gets the text filter. The
            // cast assumes a value is selected when this fires.
            this.PathSetOutput.Filter = ((BES6700.DataFormatType)this.LabeledComboBoxDataFormat.SelectedValue == BES6700.DataFormatType.Xml) ? "XMLﾌｧｲﾙ(*.xml)|*.xml" : "ﾃｷｽﾄﾌｧｲﾙ(*.txt)|*.txt";
        }
        #endregion

        #region フォームイベント
        /// <summary>
        /// The order matters: text fields first, then the profile path, then the registry check
        /// that may override the radio selection. The saved data format is applied last.
        /// </summary>
        protected override void OnLoad(EventArgs e) {
            base.OnLoad(e);

            this.LabeledTextBoxAccountNum.Text = m_BankAccountInfo.BankAccount.AccountNumber;
            this.LabeledTextBoxAccountKind.Text = AccountKindEx.ToStringEx(m_BankAccountInfo.BankAccount.AccountKind);
            this.LabeledTextBoxBankBranchName.Text = m_BankAccountInfo.BankInformation.BankBranch.Name;
            this.LabeledTextBoxBankName.Text = m_BankAccountInfo.BankInformation.Bank.Name;
            this.LabeledTextBoxConsignmentNumber.Text = m_BankAccountInfo.BankAccount.ConsignmentNumber;
            this.LabeledTextBoxSplitString.Text = BankSeparatorEx.ToStringEx(m_BankAccountInfo.BankAccount.Separator);

            //出力先パスをプロファイルから取得
            this.PathSetOutput.PathText = this.LoadProfileBankTransferPath();

            //EBNextの共有フォルダを調べる
            EBNextRegistry ebNextRegistry = new EBNextRegistry();
            // m_EBNextPath stays null when the registry check fails. An empty send path is treated
            // the same way by the check below.
            if (ebNextRegistry.IsExsitEBNext()) {
                m_EBNextPath = ebNextRegistry.GetSendPath();
            }

            //有効なEBNext共有フォルダがない場合
            if (string.IsNullOrEmpty(m_EBNextPath)) {
                // "EBNext2DX と連動"がプロファイルに設定されている場合は"総合振込データの作成"に設定
                if (m_S6700Condition.OutputDesignation == BES6700.OutputDesignationType.EBNEXT) {
                    // This overrides the constructor's selection, because the saved designation
                    // pointed at a folder that is not available now.
                    this.MultiRadioButtonOutputType.SelectedIndex = this.FindIndexOutputType(TransferDataType.TransferData);
                }

                // "EBNext2DX と連動"は使用不可にする
                this.MultiRadioButtonOutputType.SetEnabled(this.FindIndexOutputType(TransferDataType.EBNext), false);
            }
            // Applying the saved format lets the change handler update the file-dialog filter
            // whenever the selection actually changes.
            this.LabeledComboBoxDataFormat.SelectedValue = m_S6700Condition.DataFormatType;
        }
        /// <summary>
        /// A linear search by Tag that returns the first matching index, or -1 when no item carries
        /// that tag. With the two tagged items, TransferData maps to 0 and EBNext to 1.
        /// </summary>
        private int FindIndexOutputType(TransferDataType targetDataType) {
            int count = this.MultiRadioButtonOutputType.ItemList.Count;
            for (int index = 0; index < count; index++) {
                if (targetDataType == (TransferDataType)this.MultiRadioButtonOutputType.ItemList[index].Tag) {
                    return index;
                }
            }
            return -1;
        }

        protected override void ClickOkButton() {
            // Starting from None keeps the dialog open unless ExecuteOutput returns true; every
            // validation failure simply returns false.
            this.DialogResult = DialogResult.None;
            try {
                // エラーの集約処理内で画面を閉じるか制御
                Tool.ActionWithAggregatedException(() => {
                    if (this.ExecuteOutput()) {
                        this.DialogResult = DialogResult.OK;
                    }
                });
            } catch (TormetoFileIOException ex) {
                // The shown message is the inner exception's message followed by the wrapper's
                // own; this assumes InnerException is set on every TormetoFileIOException that
                // reaches here.
                TormetoMessageBox.ShowExclamation(this, ex.InnerException.Message + ex.Message, this.Text);
                this.DialogResult = DialogResult.None;
            }
            // This runs after success, after a false result and after a caught
            // TormetoFileIOException. Other exception types skip it and propagate.
            base.ClickOkButton();
        }
        #endregion

        #region Validationチェック
        /// <summary>
        /// Returns false after showing the message and focusing the path control. Shared-folder
        /// output passes with no check here.
        /// </summary>
        private bool ValidateFormItem() {

            //出力指定チェック
            TransferDataType targetDataType = (TransferDataType)this.MultiRadioButtonOutputType.SelectedItem.Tag;
            switch (targetDataType) {
                case TransferDataType.TransferData:
                    // TrimEnd(null) strips trailing white space. The trimmed text is written back
                    // so that CheckPath and the later ExecuteOutput_TransferData read the same
                    // value.
                    this.PathSetOutput.PathText = this.PathSetOutput.PathText.TrimEnd(null);
                    BusinessResult result = this.PathSetOutput.CheckPath();
                    if (result.Status == BusinessStatus.Error) {
                        TormetoMessageBox.ShowExclamation(this, result.ErrorMessage, this.Text);
                        this.PathSetOutput.Focus();
                        return false;
                    }
                    break;
                case TransferDataType.EBNext:
                    break;
            }
            return true;
        }

        //会社基本情報のチェック
        private string ValidateBankAccount() {
            int accountNumber = 0;
            //委託番号
            if (string.IsNullOrEmpty(m_BankAccountInfo.BankAccount.ConsignmentNumber)) {
                return "取扱金融機関の会社口座の委託番号が登録されていません。";
            }
            //口座番号
            int.TryParse(m_BankAccountInfo.BankAccount.AccountNumber, out accountNumber);
            if (string.IsNullOrEmpty(m_BankAccountInfo.BankAccount.AccountNumber)) {
                return "取扱金融機関の会社口座の口座番号が登録されていません。";
            }
            if (accountNumber == 0) {
                return "取扱金融機関の会社口座の口座番号が正しくありません。";
            }
            //委託者名(フリガナ)
            if (string.IsNullOrEmpty(m_BankAccountInfo.BankAccount.ConsignmentKana)) {
                if (string.IsNullOrEmpty(m_SysInfo.CompanyNameKana)) {
                    return "取扱金融機関の会社口座の委託者名ﾌﾘｶﾞﾅ、または会社基本情報の会社名ﾌﾘｶﾞﾅが登録されていません。";
                } else {
                    // The text is converted to the bank character set at width 40 with replacement
                    // padding, then every character is checked as allowed. Bank and branch names
                    // below use width 15.
                    if (!ZenginkyoTool.ConsistsEntirelyZenginkyoChar(ZenginkyoTool.ToZenginkyoChar(m_SysInfo.CompanyNameKana, 40, ZenginkyoItemType.KanaKanji, ZenginkyoPaddingType.Replace), ZenginkyoItemType.KanaKanji)) {
                        return "会社基本情報の会社名ﾌﾘｶﾞﾅに全銀協使用不可文字が含まれています。";
                    }
                }
            } else {
                if (!ZenginkyoTool.ConsistsEntirelyZenginkyoChar(ZenginkyoTool.ToZenginkyoChar(m_BankAccountInfo.BankAccount.ConsignmentKana, 40, ZenginkyoItemType.KanaKanji, ZenginkyoPaddingType.Replace), ZenginkyoItemType.KanaKanji)) {
                    return "取扱金融機関の会社口座の委託者名ﾌﾘｶﾞﾅに全銀協使用不可文字が含まれています。";
                }
            }
            //金融機関コード
            if (string.IsNullOrEmpty(m_BankAccountInfo.BankInformation.Bank.Code)) {
                return "取扱金融機関の会社口座の金融機関コードが登録されていません。";
            }
            //金融機関名(カナ)
            if (string.IsNullOrEmpty(m_BankAccountInfo.BankInformation.Bank.Kana)) {
                return "取扱金融機関の会社口座の金融機関名ﾌﾘｶﾞﾅが登録されていません。";
            }
            if (!ZenginkyoTool.ConsistsEntirelyZenginkyoChar(ZenginkyoTool.ToZenginkyoChar(m_BankAccountInfo.BankInformation.Bank.Kana, 15, ZenginkyoItemType.KanaKanji, ZenginkyoPaddingType.Replace), ZenginkyoItemType.KanaKanji)) {
                return "取扱金融機関の会社口座の金融機関名ﾌﾘｶﾞﾅに全銀協使用不可文字が含まれています。";
            }
            //支店コード
            if (string.IsNullOrEmpty(m_BankAccountInfo.BankInformation.BankBranch.Code)) {
                return "取扱金融機関の会社口座の店番号が登録されていません。";
            }
            //支店名(カナ)
            if (string.IsNullOrEmpty(m_BankAccountInfo.BankInformation.BankBranch.Kana)) {
                return "取扱金融機関の会社口座の支店名ﾌﾘｶﾞﾅが登録されていません。";
            }
            if (!ZenginkyoTool.ConsistsEntirelyZenginkyoChar(ZenginkyoTool.ToZenginkyoChar(m_BankAccountInfo.BankInformation.BankBranch.Kana, 15, ZenginkyoItemType.KanaKanji, ZenginkyoPaddingType.Replace), ZenginkyoItemType.KanaKanji)) {
                return "取扱金融機関の会社口座の支店名ﾌﾘｶﾞﾅに全銀協使用不可文字が含まれています。";
            }
            return string.Empty;
        }
        #endregion

        #region 総合振込データ実行
        /// <summary>
        /// Each step shows its own message and returns false on failure. In order: path presence,
        /// form validation, account data, cache sync, data read, amount checks, creator validation,
        /// write-back to the condition, and finally the chosen writer.
        /// </summary>
        private bool ExecuteOutput() {
            decimal totalMoney;
            bool result = false;

            TransferDataType targetDataType = (TransferDataType)this.MultiRadioButtonOutputType.SelectedItem.Tag;

            TormetoMessageBox messageBox = new TormetoMessageBox(this);
            messageBox.Caption = this.Text;

            //"総合振込データ作成"　パスの入力チェック
            if (targetDataType == TransferDataType.TransferData && string.IsNullOrEmpty(this.PathSetOutput.PathText)) {
                this.PathSetOutput.Focus();
                TormetoMessageBox.ShowExclamation(this, "出力パスが未入力です。", this.Text);
                return false;
            }

            if (!this.ValidateFormItem()) {
                return false;
            }

            // 会社基本情報のチェック
            string message = this.ValidateBankAccount();
            if (!string.IsNullOrEmpty(message)) {
                TormetoMessageBox.ShowExclamation(this, message, this.Text);
                return false;
            }

            // ログインキャッシュマスタ同期
            BusinessResult syncResult = this.SyncCacheMasterOnBankRequestFrom();
            // A sync error stops the run before any transfer rows are read.
            if (syncResult.Status == BusinessStatus.Error) {
                TormetoMessageBox.ShowExclamation(this, syncResult.ErrorMessage, this.Text);
                return false;
            }

            // データ抽出
            BusinessEntityResult<List<BES6700>> resultEntity = CPS6700Factory.Create().ReadOutput(m_ClientInfo.CallerId, m_S6700Condition, m_BankAccountInfo);
            // An error status, a null list and an empty list all produce the same "no data"
            // message.
            if (resultEntity.Status == BusinessStatus.Error || resultEntity.Target == null || resultEntity.Target.Count < 1) {
                messageBox.Text = "出力するデータがありません。";
                messageBox.ShowExclamation();
                return false;
            }

            // 対象データ集計
            totalMoney = 0;
            List<BES6700> overMoneyBankTransferList = new List<BES6700>();
            // The predicate both filters and accumulates. Amounts of zero or less are dropped and
            // not totalled. Amounts over ten digits stay in the list and the total but are also
            // recorded. Example: 500, 0, -20 and 12000000000 give two targets, a total of
            // 12000000500 and one oversize entry, which is rejected below.
            List<BES6700> targetBankTransferList = resultEntity.Target.FindAll(item => {
                //１件単位の振込金額が0以下の場合 
                if (item.FurikomiKingaku <= 0) {
                    return false;
                }
                //１件単位の振込金額が10桁を超えている場合 
                if (item.FurikomiKingaku > 9999999999) {
                    overMoneyBankTransferList.Add(item);
                }

                totalMoney += item.FurikomiKingaku;
                return true;
            });
            if (targetBankTransferList.Count < 1) {
                messageBox.Text = "出力するデータがありません。";
                messageBox.ShowExclamation();
                return false;
            }
            //10桁を超えている振込先が存在する場合 エラー
            if (overMoneyBankTransferList.Count > 0) {
                StringBuilder errorMessage = new StringBuilder(string.Empty);
                errorMessage.AppendLine("振込金額が10桁を超えている振込先が存在するため、総合振込データを作成できません。");
                errorMessage.AppendLine("振込一覧表(総合振込データチェック用)をプリントし、エラー項目を確認して下さい。");
                messageBox.Text = errorMessage.ToString();
                messageBox.ShowExclamation();
                return false;
            }
            //合計金額が12桁を超えている場合 エラー
            if (totalMoney > 999999999999) {
                messageBox.Text = "合計金額が12桁を超えているため、総合振込データを作成できません。";
                messageBox.ShowExclamation();
                return false;
            }
            // The field is assigned only after all amount checks pass, and the creators receive
            // this filtered list.
            m_S6700List = targetBankTransferList;

            // 作成日時
            DateTime now = DateTime.Now;

            // 6700Creatorの作成
            TransferDataCreator creator;
            // The creator depends only on the format combo, not on the output type; both writers
            // accept either creator.
            switch ((BES6700.DataFormatType)this.LabeledComboBoxDataFormat.SelectedValue) {
                case BES6700.DataFormatType.Text:
                    creator = new FixedLengthTextCreator(m_S6700List, m_BankAccountInfo, (DateTime)m_Furikomibi, m_SysInfo, totalMoney);
                    break;
                case BES6700.DataFormatType.Xml:
                    creator = new TORMETO.Pelrinix.Client.Report.S6700.TransferData.XmlCreator(m_S6700List, m_BankAccountInfo, (DateTime)m_Furikomibi, m_SysInfo, totalMoney, now);
                    break;
                default:
                    // ありえないはず
                    throw new NotSupportedException();
            }

            // Validateを実行
            message = creator.ValidateBaseEntity();
            if (!string.IsNullOrEmpty(message)) {
                StringBuilder errorMessage = new StringBuilder(string.Empty);
                errorMessage.AppendLine(message);
                errorMessage.AppendLine("振込一覧表(総合振込データチェック用)をプリントし、エラー項目を確認して下さい。");
                messageBox.Text = errorMessage.ToString();
                messageBox.ShowExclamation();
                return false;
            }

            // 出力指定
            switch (targetDataType) {
                case TransferDataType.TransferData:
                    m_S6700Condition.OutputDesignation = BES6700.OutputDesignationType.TransferData;
                    break;
                case TransferDataType.EBNext:
                    m_S6700Condition.OutputDesignation = BES6700.OutputDesignationType.EBNEXT;
                    break;
                default:
                    m_S6700Condition.OutputDesignation = BES6700.OutputDesignationType.TransferData;
                    break;
            }
            // データ形式
            m_S6700Condition.DataFormatType = (BES6700.DataFormatType)this.LabeledComboBoxDataFormat.SelectedValue;

            // 実行
            switch (targetDataType) {
                case TransferDataType.TransferData:
                    result = this.ExecuteOutput_TransferData(creator);
                    break;
                case TransferDataType.EBNext:
                    result = this.ExecuteOutput_EBNext(creator, now);
                    break;
            }

            return result;


        }

        /// <summary>
        /// The order is overwrite confirmation, building the data, writing with the creator's own
        /// encoding, logging and a success message. The path is saved to the profile only after all
        /// of these succeed.
        /// </summary>
        private bool ExecuteOutput_TransferData(TransferDataCreator transferDataCreator) {
            var filepath = this.PathSetOutput.PathText;
            //上書きの確認
            if (!this.OverwritesPath(filepath, "指定したファイル")) {
                return false;
            }

            //ファイルの出力に必要な情報を準備
            var filedata = transferDataCreator.CreateTransferData();
            //ファイル出力
            if (!this.OutputFile(filepath, filedata, transferDataCreator.Encoding)) {
                return false;
            }

            this.WriteLog(filepath);
            //処理結果メッセージ
            TormetoMessageBox.ShowInformation(this, "総合振込データの作成に成功しました。", this.Text);

            //出力パスをプロファイルに保存
            this.SaveProfileBankTransferPath(filepath);


            return true;
        }

        /// <summary>
        /// EBNext XMLファイルの出力を行います。
        /// </summary>
        /// <param name="transferDataCreator">FixedLengthTextCreator または XmlCreator</param>
        /// <param name="creationDateTime"></param>
        /// <returns></returns>
        private bool ExecuteOutput_EBNext(TransferDataCreator transferDataCreator, DateTime creationDateTime) {
            try {
                if (!this.IsHealthyPath(m_EBNextPath)) { //不正な文字がないかの確認
                    return false;
                }

                //フォルダがなければ作成する
                if (!Tool.ExistsDirectory(m_EBNextPath)) {
                    // フォルダを作成
                    Directory.CreateDirectory(m_EBNextPath);
                }

                //生成するパスを作成
                string filepath = CreateEBNextFilePath(transferDataCreator, creationDateTime);

                //上書きの確認
                if (!this.OverwritesPath(filepath, "ファイル")) {
                    return false;
                }

                //EOFファイル
                string eofFilepath = CreateEOFFilePath(filepath);

                //オリジナルのファイルが進行中に消されないように
                File.Delete(filepath);
                File.Delete(eofFilepath);

                var writer = new EncryptFileWriter(filepath);
                // EBNextでは暗号通信文書でないとXML拡張子にはしない。当然暗号通信文書で作成する
                if (transferDataCreator is FixedLengthTextCreator) {
                    writer.Write(transferDataCreator.CreateTransferData());
                } else if (transferDataCreator is TORMETO.Pelrinix.Client.Report.S6700.TransferData.XmlCreator) {
                    writer.WriteXml(transferDataCreator.CreateTransferData());
                } else {
                    throw new NotSupportedException();
                }

                //EOFファイル作成            
                using (new FileStream(eofFilepath, FileMode.Create)) {
                }

            } catch (Exception ex) {
                TormetoMessageBox.ShowExclamation(this, ex.Message, this.Text);
                return false;
            }

            this.WriteLogEBNext();
            //処理結果メッセージ
            TormetoMessageBox.ShowInformation(this, "総合振込データの作成に成功しました。", this.Text);

            return true;
        }

        /// <summary>
        /// EBNext用のファイルパスを生成します。
        /// </summary>
        /// <param name="transferDataCreator"></param>
        /// <param name="creationDateTime"></param>
        /// <returns>ZenftSoufuri_yyyyMMddHHmmss.txt or ZediZenftSoufuri_yyyyMMddHHmmss.xml</returns>
        private string CreateEBNextFilePath(TransferDataCreator transferDataCreator, DateTime creationDateTime) {
            if (transferDataCreator is FixedLengthTextCreator) {
                return Path.Combine(m_EBNextPath, String.Format(IntDate.RegularFormatProvider, "ZenftSoufuri_{0:yyyyMMddHHmmss}.txt", creationDateTime));
            } else if (transferDataCreator is TORMETO.Pelrinix.Client.Report.S6700.TransferData.XmlCreator) {
                return Path.Combine(m_EBNextPath, String.Format(IntDate.RegularFormatProvider, "ZediZenftSoufuri_{0:yyyyMMddHHmmss}.xml", creationDateTime));
            } else {
                throw new NotSupportedException();
            }
        }

        /// <summary>
        /// EOFファイルのパスを生成します。
        /// </summary>
        private static string CreateEOFFilePath(string ebNextFilePath) {
            // Path.ChangeExtension replaces only the last extension, keeping the directory and
            // base name.
            return Path.ChangeExtension(ebNextFilePath, "eof");
        }

        private bool IsHealthyPath(string path) {
            try {
                // This checks the stored shared-folder path rather than the path argument; any
                // TormetoFileIOException it throws is treated as a path with invalid characters.
                Tool.CheckPath(m_EBNextPath, false);
            } catch (TormetoFileIOException) {
                TormetoMessageBox.ShowExclamation(this, "連携共有フォルダパスに無効な文字が含まれています。", this.Text);
                return false;
            }
            return true;
        }

        /// <summary>
        /// 指定したパスのファイルが存在した場合の上書き確認をします。
        /// </summary>
        /// <param name="path"></param>
        /// <param name="beginningMessage"></param>
        /// <returns></returns>
        private bool OverwritesPath(string path, string beginningMessage) {
            //上書きチェック
            if (!Tool.ExistsDirectoryFile(Path.GetDirectoryName(path), Path.GetFileName(path))) {
                return true;
            }

            //上書き確認メッセージ
            var message = new StringBuilder();
            message.AppendLine(string.Format("{0} {1} は既に存在しています。", beginningMessage, Path.GetFileName(path)));
            message.AppendLine("上書きしてもよろしいですか？");

            return TormetoMessageBox.ShowQuestion(this, message.ToString(), this.Text, false);
        }
        #endregion

        #region ファイル出力
        /// <summary>
        /// FileMode.Create truncates an existing file. StreamWriter writes the encoding's preamble,
        /// if it has one, before the data. Only TormetoFileIOException is caught here; other
        /// exceptions from the wrapper propagate to ClickOkButton.
        /// </summary>
        private bool OutputFile(string filePath, string outputData, Encoding encoding) {
            try {
                Tool.ActionWithAggregatedException(() => {
                    using (FileStream fileStream = new FileStream(filePath, FileMode.Create, FileAccess.Write)) {
                        using (StreamWriter fileWriter = new StreamWriter(fileStream, encoding)) {
                            fileWriter.Write(outputData);
                        }
                    }
                });
            } catch (TormetoFileIOException ex) {
                TormetoMessageBox.ShowExclamation(this, ex.InnerException.Message + ex.Message, this.Text);
                return false;
            }
            return true;
        }
        #endregion

        #region プロファイル系
        //プロファイル 振込用データ出力先パス取得
        private string LoadProfileBankTransferPath() {
            // Load and save use the same section (the program id) and entry key, so a change to
            // either must be mirrored in the other. A missing entry yields an empty string.
            using (ProfileSettings profile = ProfileSettings.CreateRoamingUserProfile(m_ClientInfo)) {
                string sectionName = m_ClientInfo.ProgramId;
                return profile.Sections[sectionName].Entries["S6700_DataOutputPath"].GetString(String.Empty);
            }
        }

        //プロファイル 振込用データ出力先パス保持
        private void SaveProfileBankTransferPath(string bankTransferPath) {
            using (ProfileSettings profile = ProfileSettings.CreateRoamingUserProfile(m_ClientInfo)) {
                string sectionName = m_ClientInfo.ProgramId;
                profile.Sections[sectionName].Entries["S6700_DataOutputPath"].SetString(bankTransferPath);
                // Without Save the new path is not persisted when the profile is disposed.
                profile.Save();
            }
        }
        #endregion

        #region 操作ログ書込み
        /// <summary>
        /// File output is logged as PrintCreate with the path in the summary, while the
        /// shared-folder writer logs as Export without a path.
        /// </summary>
        private void WriteLog(string path) {
            string summary = string.Format("総合振込データを[{0}]に作成", path);
            BEOperationLog beOperationLog = new BEOperationLog() {
                Type = OperationLogType.PrintCreate,
                Summary = summary
            };
            PelrinixOperationLog.Write(m_ClientInfo.CallerId, beOperationLog);
        }

        private void WriteLogEBNext() {
            string summary = "総合振込データ EBNextを出力";
            BEOperationLog beOperationLog = new BEOperationLog() {
                Type = OperationLogType.Export,
                Summary = summary
            };
            PelrinixOperationLog.Write(m_ClientInfo.CallerId, beOperationLog);
        }
        #endregion

        #region ログインキャッシュマスタ同期処理

        /// <summary>
        /// 銀行振込依頼書用：同期処理
        /// </summary>
        /// <remarks>
        /// 会社口座情報マスターの更新に対応するためのキャッシュ同期処理。
        /// 処理結果をまとめて返却。
        /// </remarks>
        /// <returns>処理結果</returns>
        private BusinessResult SyncCacheMasterOnBankRequestFrom() {
            List<BusinessResult> list = new List<BusinessResult>();
            IAsyncResult async = null;

            // 会社口座情報マスター
            CPS1A00 proxy00 = CPS1A00Factory.Create();
            async = proxy00.BeginSyncCache(m_ClientInfo.CallerId, null, null);
            list.Add(proxy00.EndSyncCache(async));

            //結果を確認
            foreach (BusinessResult result in list) {
                if (result.Status == BusinessStatus.Error) {
                    return result;
                }
            }
            return new BusinessResult();
        }
        #endregion

        protected override void Dispose(bool disposing) {
            if (disposing && components != null) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The two radio items are added here in the order the constructor's index-based tagging
        /// relies on, and both change handlers are wired here.
        /// </summary>
        private void InitializeComponent() {
            this.tormetoFlowLayoutPanel2 = new TormetoFlowLayoutPanel();
            this.LabeledLineSelectedAccount = new TormetoLabeledLine();
            this.LabeledTextBoxBankName = new TormetoLabeledTextBox();
            this.LabeledTextBoxBankBranchName = new TormetoLabeledTextBox();
            this.LabeledTextBoxConsignmentNumber = new TormetoLabeledTextBox();
            this.LabeledTextBoxAccountKind = new TormetoLabeledTextBox();
            this.LabeledTextBoxAccountNum = new TormetoLabeledTextBox();
            this.LabeledTextBoxSplitString = new TormetoLabeledTextBox();
            this.MultiRadioButtonOutputType = new TormetoMultiRadioButton();
            this.tormetoFlowLayoutPanel1 = new TormetoFlowLayoutPanel();
            this.LabeledLineOutputSetting = new TormetoLabeledLine();
            this.LabeledComboBoxDataFormat = new TormetoLabeledComboBox();
            this.PathSetOutput = new TormetoPathSet();
            this.tormetoFlowLayoutPanel2.SuspendLayout();
            this.tormetoFlowLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // ButtonOK
            // 
            this.ButtonOK.Location = new Point(428, 265);
            this.ButtonOK.Margin = new Padding(4, 15, 4, 15);
            this.ButtonOK.TabIndex = 1;
            this.ButtonOK.Text = "実行(F5)";
            // 
            // ButtonCancel
            // 
            this.ButtonCancel.Location = new Point(506, 265);
            this.ButtonCancel.Margin = new Padding(4, 15, 4, 15);
            this.ButtonCancel.TabIndex = 2;
            // 
            // ButtonHelp
            // 
            this.ButtonHelp.Location = new Point(506, 265);
            // 
            // tormetoFlowLayoutPanel2
            // 
            this.tormetoFlowLayoutPanel2.AutoSize = true;
            this.tormetoFlowLayoutPanel2.Controls.Add(this.LabeledLineSelectedAccount);
            this.tormetoFlowLayoutPanel2.Controls.Add(this.LabeledTextBoxBankName);
            this.tormetoFlowLayoutPanel2.Controls.Add(this.LabeledTextBoxBankBranchName);
            this.tormetoFlowLayoutPanel2.Controls.Add(this.LabeledTextBoxConsignmentNumber);
            this.tormetoFlowLayoutPanel2.Controls.Add(this.LabeledTextBoxAccountKind);
            this.tormetoFlowLayoutPanel2.Controls.Add(this.LabeledTextBoxAccountNum);
            this.tormetoFlowLayoutPanel2.Controls.Add(this.LabeledTextBoxSplitString);
            this.tormetoFlowLayoutPanel1.SetFlowBreak(this.tormetoFlowLayoutPanel2, true);
            this.tormetoFlowLayoutPanel2.Location = new Point(0, 0);
            this.tormetoFlowLayoutPanel2.Margin = new Padding(0, 0, 0, 6);
            this.tormetoFlowLayoutPanel2.Name = "tormetoFlowLayoutPanel2";
            this.tormetoFlowLayoutPanel2.Size = new Size(570, 135);
            this.tormetoFlowLayoutPanel2.TabIndex = 0;
            // 
            // LabeledLineSelectedAccount
            // 
            this.tormetoFlowLayoutPanel2.SetFlowBreak(this.LabeledLineSelectedAccount, true);
            this.LabeledLineSelectedAccount.ForeColor = Color.Blue;
            this.LabeledLineSelectedAccount.Location = new Point(3, 0);
            this.LabeledLineSelectedAccount.Margin = new Padding(3, 0, 3, 1);
            this.LabeledLineSelectedAccount.Name = "LabeledLineSelectedAccount";
            this.LabeledLineSelectedAccount.Size = new Size(564, 20);
            this.LabeledLineSelectedAccount.TabIndex = 0;
            this.LabeledLineSelectedAccount.Text = "選択中の会社口座";
            this.LabeledLineSelectedAccount.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // LabeledTextBoxBankName
            // 
            this.LabeledTextBoxBankName.ClientProcess = null;
            this.tormetoFlowLayoutPanel2.SetFlowBreak(this.LabeledTextBoxBankName, true);
            this.LabeledTextBoxBankName.LabelText = "金融機関";
            this.LabeledTextBoxBankName.Location = new Point(5, 20);
            this.LabeledTextBoxBankName.Margin = new Padding(5, 0, 0, 0);
            this.LabeledTextBoxBankName.MaxLabelLength = 12;
            this.LabeledTextBoxBankName.MaxTextLength = 24;
            this.LabeledTextBoxBankName.Name = "LabeledTextBoxBankName";
            this.LabeledTextBoxBankName.ReadOnly = true;
            this.LabeledTextBoxBankName.Size = new Size(216, 20);
            this.LabeledTextBoxBankName.TabIndex = 1;
            this.LabeledTextBoxBankName.TabStop = false;
            this.LabeledTextBoxBankName.TextBackColor = SystemColors.Control;
            // 
            // LabeledTextBoxBankBranchName
            // 
            this.LabeledTextBoxBankBranchName.ClientProcess = null;
            this.tormetoFlowLayoutPanel2.SetFlowBreak(this.LabeledTextBoxBankBranchName, true);
            this.LabeledTextBoxBankBranchName.LabelText = "支店";
            this.LabeledTextBoxBankBranchName.Location = new Point(5, 39);
            this.LabeledTextBoxBankBranchName.Margin = new Padding(5, 0, 0, 0);
            this.LabeledTextBoxBankBranchName.MaxLabelLength = 12;
            this.LabeledTextBoxBankBranchName.MaxTextLength = 24;
            this.LabeledTextBoxBankBranchName.Name = "LabeledTextBoxBankBranchName";
            this.LabeledTextBoxBankBranchName.ReadOnly = true;
            this.LabeledTextBoxBankBranchName.Size = new Size(216, 20);
            this.LabeledTextBoxBankBranchName.TabIndex = 2;
            this.LabeledTextBoxBankBranchName.TabStop = false;
            this.LabeledTextBoxBankBranchName.TextBackColor = SystemColors.Control;
            // 
            // LabeledTextBoxConsignmentNumber
            // 
            this.LabeledTextBoxConsignmentNumber.ClientProcess = null;
            this.tormetoFlowLayoutPanel2.SetFlowBreak(this.LabeledTextBoxConsignmentNumber, true);
            this.LabeledTextBoxConsignmentNumber.LabelText = "委託番号";
            this.LabeledTextBoxConsignmentNumber.Location = new Point(5, 58);
            this.LabeledTextBoxConsignmentNumber.Margin = new Padding(5, 0, 0, 0);
            this.LabeledTextBoxConsignmentNumber.MaxLabelLength = 12;
            this.LabeledTextBoxConsignmentNumber.MaxTextLength = 24;
            this.LabeledTextBoxConsignmentNumber.Name = "LabeledTextBoxConsignmentNumber";
            this.LabeledTextBoxConsignmentNumber.ReadOnly = true;
            this.LabeledTextBoxConsignmentNumber.Size = new Size(216, 20);
            this.LabeledTextBoxConsignmentNumber.TabIndex = 3;
            this.LabeledTextBoxConsignmentNumber.TabStop = false;
            this.LabeledTextBoxConsignmentNumber.TextBackColor = SystemColors.Control;
            // 
            // LabeledTextBoxAccountKind
            // 
            this.LabeledTextBoxAccountKind.ClientProcess = null;
            this.tormetoFlowLayoutPanel2.SetFlowBreak(this.LabeledTextBoxAccountKind, true);
            this.LabeledTextBoxAccountKind.LabelText = "預金種目";
            this.LabeledTextBoxAccountKind.Location = new Point(5, 77);
            this.LabeledTextBoxAccountKind.Margin = new Padding(5, 0, 0, 0);
            this.LabeledTextBoxAccountKind.MaxLabelLength = 12;
            this.LabeledTextBoxAccountKind.MaxTextLength = 24;
            this.LabeledTextBoxAccountKind.Name = "LabeledTextBoxAccountKind";
            this.LabeledTextBoxAccountKind.ReadOnly = true;
            this.LabeledTextBoxAccountKind.Size = new Size(216, 20);
            this.LabeledTextBoxAccountKind.TabIndex = 4;
            this.LabeledTextBoxAccountKind.TabStop = false;
            this.LabeledTextBoxAccountKind.TextBackColor = SystemColors.Control;
            // 
            // LabeledTextBoxAccountNum
            // 
            this.LabeledTextBoxAccountNum.ClientProcess = null;
            this.tormetoFlowLayoutPanel2.SetFlowBreak(this.LabeledTextBoxAccountNum, true);
            this.LabeledTextBoxAccountNum.LabelText = "口座番号";
            this.LabeledTextBoxAccountNum.Location = new Point(5, 96);
            this.LabeledTextBoxAccountNum.Margin = new Padding(5, 0, 0, 0);
            this.LabeledTextBoxAccountNum.MaxLabelLength = 12;
            this.LabeledTextBoxAccountNum.MaxTextLength = 24;
            this.LabeledTextBoxAccountNum.Name = "LabeledTextBoxAccountNum";
            this.LabeledTextBoxAccountNum.ReadOnly = true;
            this.LabeledTextBoxAccountNum.Size = new Size(216, 20);
            this.LabeledTextBoxAccountNum.TabIndex = 5;
            this.LabeledTextBoxAccountNum.TabStop = false;
            this.LabeledTextBoxAccountNum.TextBackColor = SystemColors.Control;
            // 
            // LabeledTextBoxSplitString
            // 
            this.LabeledTextBoxSplitString.ClientProcess = null;
            this.tormetoFlowLayoutPanel2.SetFlowBreak(this.LabeledTextBoxSplitString, true);
            this.LabeledTextBoxSplitString.LabelText = "区切り文字";
            this.LabeledTextBoxSplitString.Location = new Point(5, 115);
            this.LabeledTextBoxSplitString.Margin = new Padding(5, 0, 0, 0);
            this.LabeledTextBoxSplitString.MaxLabelLength = 12;
            this.LabeledTextBoxSplitString.MaxTextLength = 24;
            this.LabeledTextBoxSplitString.Name = "LabeledTextBoxSplitString";
            this.LabeledTextBoxSplitString.ReadOnly = true;
            this.LabeledTextBoxSplitString.Size = new Size(216, 20);
            this.LabeledTextBoxSplitString.TabIndex = 6;
            this.LabeledTextBoxSplitString.TabStop = false;
            this.LabeledTextBoxSplitString.TextBackColor = SystemColors.Control;
            // 
            // MultiRadioButtonOutputType
            // 
            this.MultiRadioButtonOutputType.AutoTopMargin = false;
            this.MultiRadioButtonOutputType.BackColor = Color.Transparent;
            this.MultiRadioButtonOutputType.BindingEntity = null;
            this.MultiRadioButtonOutputType.ClientProcess = null;
            this.MultiRadioButtonOutputType.FixColumnCount = 3;
            this.MultiRadioButtonOutputType.FixRowCount = 1;
            this.tormetoFlowLayoutPanel1.SetFlowBreak(this.MultiRadioButtonOutputType, true);
            this.MultiRadioButtonOutputType.ItemList.Add(new TormetoMultiRadioButton.Item("0", "総合振込データの作成", 25, ""));
            this.MultiRadioButtonOutputType.ItemList.Add(new TormetoMultiRadioButton.Item("0", "EBNext2DXと連動", 25, ""));
            this.MultiRadioButtonOutputType.Location = new Point(5, 168);
            this.MultiRadioButtonOutputType.Margin = new Padding(5, 8, 0, 0);
            this.MultiRadioButtonOutputType.MaxLabelLength = 14;
            this.MultiRadioButtonOutputType.MaxTextLength = 52;
            this.MultiRadioButtonOutputType.Name = "MultiRadioButtonOutputType";
            this.MultiRadioButtonOutputType.Size = new Size(396, 20);
            this.MultiRadioButtonOutputType.TabIndex = 8;
            this.MultiRadioButtonOutputType.TargetProperty = null;
            this.MultiRadioButtonOutputType.Text = "出力指定(&C)";
            this.MultiRadioButtonOutputType.SelectedValueChanged += new EventHandler(this.MultiRadioButtonOutputType_SelectedValueChanged);
            // 
            // tormetoFlowLayoutPanel1
            // 
            this.tormetoFlowLayoutPanel1.AutoSize = true;
            this.tormetoFlowLayoutPanel1.BackColor = Color.Transparent;
            this.tormetoFlowLayoutPanel1.Controls.Add(this.tormetoFlowLayoutPanel2);
            this.tormetoFlowLayoutPanel1.Controls.Add(this.LabeledLineOutputSetting);
            this.tormetoFlowLayoutPanel1.Controls.Add(this.MultiRadioButtonOutputType);
            this.tormetoFlowLayoutPanel1.Controls.Add(this.LabeledComboBoxDataFormat);
            this.tormetoFlowLayoutPanel1.Controls.Add(this.PathSetOutput);
            this.tormetoFlowLayoutPanel1.Location = new Point(11, 9);
            this.tormetoFlowLayoutPanel1.Name = "tormetoFlowLayoutPanel1";
            this.tormetoFlowLayoutPanel1.Padding = new Padding(0, 0, 0, 30);
            this.tormetoFlowLayoutPanel1.Size = new Size(570, 280);
            this.tormetoFlowLayoutPanel1.TabIndex = 0;
            // 
            // LabeledLineOutputSetting
            // 
            this.tormetoFlowLayoutPanel1.SetFlowBreak(this.LabeledLineOutputSetting, true);
            this.LabeledLineOutputSetting.ForeColor = Color.Blue;
            this.LabeledLineOutputSetting.Location = new Point(3, 140);
            this.LabeledLineOutputSetting.Margin = new Padding(3, 0, 3, 1);
            this.LabeledLineOutputSetting.Name = "LabeledLineOutputSetting";
            this.LabeledLineOutputSetting.Size = new Size(564, 20);
            this.LabeledLineOutputSetting.TabIndex = 7;
            this.LabeledLineOutputSetting.Text = "出力設定";
            this.LabeledLineOutputSetting.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // LabeledComboBoxDataFormat
            // 
            this.LabeledComboBoxDataFormat.ClientProcess = null;
            this.LabeledComboBoxDataFormat.DropDownWidth = 120;
            this.tormetoFlowLayoutPanel1.SetFlowBreak(this.LabeledComboBoxDataFormat, true);
            this.LabeledComboBoxDataFormat.ImeMode = ImeMode.Disable;
            this.LabeledComboBoxDataFormat.LabelText = "データ形式(&F)";
            this.LabeledComboBoxDataFormat.Location = new Point(5, 195);
            this.LabeledComboBoxDataFormat.Margin = new Padding(5, 8, 0, 0);
            this.LabeledComboBoxDataFormat.MaxLabelLength = 14;
            this.LabeledComboBoxDataFormat.Name = "LabeledComboBoxDataFormat";
            this.LabeledComboBoxDataFormat.SelectedIndex = -1;
            this.LabeledComboBoxDataFormat.SelectedItem = null;
            this.LabeledComboBoxDataFormat.SelectedText = "";
            this.LabeledComboBoxDataFormat.SelectedValue = null;
            this.LabeledComboBoxDataFormat.Size = new Size(204, 20);
            this.LabeledComboBoxDataFormat.TabIndex = 9;
            this.LabeledComboBoxDataFormat.SelectedIndexChanged += new EventHandler(this.LabeledComboBoxDataFormat_SelectedIndexChanged);
            // 
            // PathSetOutput
            // 
            this.PathSetOutput.ClientProcess = null;
            this.tormetoFlowLayoutPanel1.SetFlowBreak(this.PathSetOutput, true);
            this.PathSetOutput.InitialDirectory = null;
            this.PathSetOutput.InitialFileName = null;
            this.PathSetOutput.Location = new Point(5, 222);
            this.PathSetOutput.Margin = new Padding(5, 8, 0, 8);
            this.PathSetOutput.MaxLabelLength = 14;
            this.PathSetOutput.MaxPathLength = 74;
            this.PathSetOutput.Name = "PathSetOutput";
            this.PathSetOutput.Size = new Size(546, 20);
            this.PathSetOutput.TabIndex = 10;
            this.PathSetOutput.Text = "出力先パス(&P)";
            this.PathSetOutput.TrimEndMode = true;
            this.PathSetOutput.TrimStartMode = true;
            // 
            // CreateTransferDataDialog
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(590, 321);
            this.Controls.Add(this.tormetoFlowLayoutPanel1);
            this.HelpVisible = false;
            this.Margin = new Padding(4);
            this.Name = "CreateTransferDataDialog";
            this.OkText = "実行";
            this.Text = "総合振込データの作成";
            this.Controls.SetChildIndex(this.tormetoFlowLayoutPanel1, 0);
            this.Controls.SetChildIndex(this.ButtonHelp, 0);
            this.Controls.SetChildIndex(this.ButtonOK, 0);
            this.Controls.SetChildIndex(this.ButtonCancel, 0);
            this.tormetoFlowLayoutPanel2.ResumeLayout(false);
            this.tormetoFlowLayoutPanel1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
