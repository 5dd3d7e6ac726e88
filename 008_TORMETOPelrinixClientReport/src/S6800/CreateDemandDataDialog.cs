/*
 * Shows the company bank account picked on an earlier screen and, when the user presses OK, writes
 * demand data to a text file. The account text boxes and the output path are filled in OnLoad; the
 * path is read from the roaming user profile. ClickOkButton calls ExecuteOutput. ExecuteOutput
 * runs its checks in a fixed order: the path, the account fields, a cache sync, reading the rows,
 * the amount limits and DemandDataCreator's own check. It then hands off to
 * ExecuteOutput_TransferData, which asks before overwriting, writes the file, logs the operation
 * and saves the path. Any failure shows a message and leaves DialogResult at None.
 */
using TORMETO.BaseFramework;
using TORMETO.Controls;
using TORMETO.Acc.BusinessEntity;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.ClientProxy;
using TORMETO.Pelrinix.ClTools;
using TORMETO.Pelrinix.Common;
using TORMETO.UITools;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Text;
using System.Windows.Forms;

namespace TORMETO.Pelrinix.Client.Report.S6800
{

    /// <summary>
    /// 発生記録請求データ作成画面
    /// </summary>
    public class CreateDemandDataDialog : TormetoDialog
    {
        /// <summary>
        /// 抽出されたデータリスト
        /// </summary>
        List<BES6800> m_S6800List;

        /// <summary>
        /// 検索条件
        /// </summary>
        private readonly BES6800Condition m_S6800Condition;

        /// <summary>
        /// 取扱金融機関登録のエンティティ
        /// </summary>
        private readonly BEBankAccountInformation m_BankAccountInfo;

        //クライアント環境情報インスタンス
        private readonly ClientProcessInfo m_ClientInfo;

        /// <summary>
        /// システム情報
        /// </summary>
        private readonly BESysInfo m_SysInfo;

        /// <summary>
        /// 請求日
        /// </summary>
        private readonly IntDate m_Seikyubi;
        #region コンポーネント定義

        private IContainer components;

        /// <summary>
        /// ベース用パネル
        /// </summary>
        private TormetoFlowLayoutPanel FlowLayoutPanelBase;

        /// <summary>
        /// 口座出力
        /// </summary>
        private TormetoFlowLayoutPanel FlowLayoutPanelKoza;

        /// <summary>
        /// 「出力設定」ラベル用
        /// </summary>
        private TormetoLabeledLine LabeledLineOutputSetting;

        /// <summary>
        /// 出力設定用設定
        /// </summary>
        private TormetoPathSet PathSetOutput;

        /// <summary>
        /// 「選択中の会社口座」ラベル用
        /// </summary>
        private TormetoLabeledLine LabeledLineSelectedAccount;

        /// <summary>
        /// 金融機関名用TextBox
        /// </summary>
        private TormetoLabeledTextBox LabeledTextBoxBankName;

        /// <summary>
        /// 支店名用TextBox
        /// </summary>
        private TormetoLabeledTextBox LabeledTextBoxBankBranchName;

        /// <summary>
        /// 預金種目用TextBox
        /// </summary>
        private TormetoLabeledTextBox LabeledTextBoxAccountKind;

        /// <summary>
        /// 口座番号用TextBox
        /// </summary>
        private TormetoLabeledTextBox LabeledTextBoxAccountNum;

        #endregion

        /// <summary>
        /// 発生記録請求データ作成画面コンストラクタ
        /// </summary>
        /// <param name="condition">条件設定画面で設定された条件</param>
        /// <param name="bankAccountInfo">取扱金融機関登録画面で登録した会社口座情報</param>
        /// <param name="sysInfo">会社情報</param>
        public CreateDemandDataDialog(BES6800Condition condition, BEBankAccountInformation bankAccountInfo, BESysInfo sysInfo, ClientProcessInfo clientInfo)
        {
            // Controls are created before the fields are set, so they exist by the time OnLoad
            // fills them.
            this.InitializeComponent();

            this.m_S6800Condition = condition;
            this.m_BankAccountInfo = bankAccountInfo;
            this.m_SysInfo = sysInfo;
            // The request date is taken from the condition at construction, so condition must not
            // be null; it is later passed unchanged to DemandDataCreator.
            this.m_Seikyubi = condition.Seikyubi;
            this.m_ClientInfo = clientInfo;
        }

        /// <summary>
        /// Dereferences BankInformation.Bank, BankBranch and BankAccount on the account entity, so
        /// the caller must supply all of them.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            //取扱金融機関情報
            this.LabeledTextBoxBankName.Text = this.m_BankAccountInfo.BankInformation.Bank.Name;
            this.LabeledTextBoxBankBranchName.Text = this.m_BankAccountInfo.BankInformation.BankBranch.Name;
            this.LabeledTextBoxAccountKind.Text = this.m_BankAccountInfo.BankAccount.AccountKind.ToStringEx();
            this.LabeledTextBoxAccountNum.Text = this.m_BankAccountInfo.BankAccount.AccountNumber;

            //出力設定=＞プロファイルから読み込み
            this.PathSetOutput.PathText = this.LoadProfileBankClaimPath();
        }

        /// <summary>
        /// OKボタン押下時のクリック処理
        /// </summary>
        protected override void ClickOkButton()
        {
            // Reset first so that only a true result from ExecuteOutput sets OK; every failure
            // path leaves None.
            this.DialogResult = DialogResult.None;
            try
            {
                // A TormetoFileIOException that escapes the output is shown as a warning made of
                // the inner message followed by its own message, and DialogResult is forced back
                // to None.
                Tool.ActionWithAggregatedException(
                    () =>
                    {
                        if (this.ExecuteOutput())
                        {
                            this.DialogResult = DialogResult.OK;
                        }
                    }
                );
            }
            catch (TormetoFileIOException ex)
            {
                TormetoMessageBox.ShowExclamation(this, ex.InnerException.Message + ex.Message, this.Text);
                this.DialogResult = DialogResult.None;
            }
            // Reached both after success and after failure; the two cases differ only in the
            // DialogResult set above.
            base.ClickOkButton();
        }
        #region [メソッド]

        /// <summary>
        /// 画面1の項目のチェック
        /// </summary>
        /// <returns></returns>
        private bool ValidateFormItem()
        {
            // The trimmed text is written back into the control, so the file path read later in
            // ExecuteOutput_TransferData has no trailing whitespace.
            this.PathSetOutput.PathText = this.PathSetOutput.PathText.TrimEnd();

            // 出力ファイルパス入力チェック
            BusinessResult result = this.PathSetOutput.CheckPath();
            // On a path error the message is shown, focus moves to the path control and the caller
            // stops.
            if (result.Status == BusinessStatus.Error)
            {
                TormetoMessageBox.ShowExclamation(this, result.ErrorMessage, this.Text);
                this.PathSetOutput.Focus();
                return false;
            }

            return true;
        }

        /// <summary>
        /// 取扱金融機関の会社口座チェックメソッド
        /// </summary>
        /// <returns>エラーメッセージ。チェックOKの場合は空文字。</returns>
        private string ValidateBankAccount()
        {
            // TryParse leaves 0 when parsing fails. For example "12a4", "0000" and a number too
            // big for int all end in the "incorrect" branch, while "1234567" passes. A null or
            // empty number is caught first by the "not registered" branch.
            int intAccountNumber = 0;
            int.TryParse(this.m_BankAccountInfo.BankAccount.AccountNumber, out intAccountNumber);

            if (string.IsNullOrEmpty(this.m_BankAccountInfo.BankAccount.AccountNumber))
            {
                return "取扱金融機関の会社口座の口座番号が登録されていません。";
            }
            else if (intAccountNumber == 0)
            {
                return "取扱金融機関の会社口座の口座番号が正しくありません。";
            }

            // If the consignor kana is empty, the company kana from the system info is checked
            // instead; if both are empty, no error arises. Kana are converted to 40 characters
            // padded with blanks before the character-set check, while bank and branch kana use
            // 15.
            if (string.IsNullOrEmpty(this.m_BankAccountInfo.BankAccount.ConsignmentKana))
            {
                if (!string.IsNullOrEmpty(this.m_SysInfo.CompanyNameKana))
                {
                    if (!ZenginkyoTool.ConsistsEntirelyZenginkyoChar(ZenginkyoTool.ToZenginkyoChar(this.m_SysInfo.CompanyNameKana, 40, ZenginkyoItemType.Input, ZenginkyoPaddingType.Blank), ZenginkyoItemType.Input))
                    {
                        return "会社基本情報の会社名ﾌﾘｶﾞﾅに全銀協使用不可文字が含まれています。";
                    }
                }
            }
            else if (!ZenginkyoTool.ConsistsEntirelyZenginkyoChar(ZenginkyoTool.ToZenginkyoChar(this.m_BankAccountInfo.BankAccount.ConsignmentKana, 40, ZenginkyoItemType.Input, ZenginkyoPaddingType.Blank), ZenginkyoItemType.Input))
            {
                return "取扱金融機関の会社口座の委託者名ﾌﾘｶﾞﾅに全銀協使用不可文字が含まれています。";
            }

            // The checks return only the first failing message, in this order: account number,
            // consignor kana, bank code, bank kana, branch code, branch kana.
            if (string.IsNullOrEmpty(this.m_BankAccountInfo.BankInformation.Bank.Code))
            {
                return "取扱金融機関の会社口座の金融機関コードが登録されていません。";
            }

            if (string.IsNullOrEmpty(this.m_BankAccountInfo.BankInformation.Bank.Kana))
            {
                return "取扱金融機関の会社口座の金融機関名ﾌﾘｶﾞﾅが登録されていません。";
            }
            else if (!ZenginkyoTool.ConsistsEntirelyZenginkyoChar(ZenginkyoTool.ToZenginkyoChar(this.m_BankAccountInfo.BankInformation.Bank.Kana, 15, ZenginkyoItemType.Input, ZenginkyoPaddingType.Blank), ZenginkyoItemType.Input))
            {
                return "取扱金融機関の会社口座の金融機関名ﾌﾘｶﾞﾅに全銀協使用不可文字が含まれています。";
            }

            if (string.IsNullOrEmpty(this.m_BankAccountInfo.BankInformation.BankBranch.Code))
            {
                return "取扱金融機関の会社口座の店番号が登録されていません。";
            }

            if (string.IsNullOrEmpty(this.m_BankAccountInfo.BankInformation.BankBranch.Kana))
            {
                return "取扱金融機関の会社口座の支店名ﾌﾘｶﾞﾅが登録されていません。";
            }
            else if (!ZenginkyoTool.ConsistsEntirelyZenginkyoChar(ZenginkyoTool.ToZenginkyoChar(this.m_BankAccountInfo.BankInformation.BankBranch.Kana, 15, ZenginkyoItemType.Input, ZenginkyoPaddingType.Blank), ZenginkyoItemType.Input))
            {
                return "取扱金融機関の会社口座の支店名ﾌﾘｶﾞﾅに全銀協使用不可文字が含まれています。";
            }

            return string.Empty;
        }

        /// <summary>
        /// 発生記録請求データ出力実行
        /// </summary>
        /// <returns></returns>
        private bool ExecuteOutput()
        {
            // Summed inside the FindAll predicate below; it holds only amounts of rows that are
            // kept.
            Decimal totalMoney;
            // 返却されたメッセージをエラーメッセージのフレームで吐き出すか、OKメッセージのフレームで吐き出すかの判定に使用する
            TormetoMessageBox message = new TormetoMessageBox(this);
            message.Caption = this.Text;

            // 出力パスの入力チェック
            if (string.IsNullOrEmpty(this.PathSetOutput.PathText))
            {
                this.PathSetOutput.Focus();
                TormetoMessageBox.ShowExclamation(this, "出力パスが未入力です。", this.Text);
                return false;
            }

            // 出力パスの存在チェック
            if (!ValidateFormItem())
            {
                return false;
            }

            // 取扱金融機関の会社口座のチェック
            string result = this.ValidateBankAccount();
            if (!string.IsNullOrEmpty(result))
            {
                TormetoMessageBox.ShowExclamation(this, result, this.Text);
                return false;
            }

            // 請求書からの最新情報取得
            BusinessResult bsResult = this.SyncCacheMasterOnBankRequestFrom();
            // When the result is an error its message is shown and this dialog stays open.
            if (bsResult.Status == BusinessStatus.Error)
            {
                TormetoMessageBox.ShowExclamation(this, bsResult.ErrorMessage, this.Text);
                return false;
            }

            // 出力データ取得
            BusinessEntityResult<List<BES6800>> bsEntityResult = CPS6800Factory.Create().ReadOutput(m_ClientInfo.CallerId, this.m_S6800Condition, this.m_BankAccountInfo);
            // An error status, a null list and an empty list are all reported as no data to
            // output.
            if ((bsEntityResult.Status == BusinessStatus.Error) || (bsEntityResult.Target == null) || (bsEntityResult.Target.Count < 1))
            {
                message.Text = "出力するデータがありません。";
                // 通知メッセージ表示
                message.ShowExclamation();
                return false;
            }

            // Reset here because the predicate adds to it for each row it keeps.
            totalMoney = 0;

            //桁数チェック漏れ用
            List<BES6800> overMoneyBankTransferList = new List<BES6800>();

            //出力対象リストを取得
            List<BES6800> result1 = bsEntityResult.Target.FindAll(item =>
            {
                //支払金額0以下は出力しない
                if (item.Saiken < 1)
                {
                    // Rows with an amount below 1 are dropped and not added to the total. For
                    // example, amounts 0, -500 and 300 leave one row and a total of 300.
                    return false;
                }

                //金額が10桁超えるのは出力できない
                if (item.Saiken > MoneyDef.TransferMoneyMax)
                {
                    // Over-limit rows are still kept and summed; one such row is enough to stop
                    // the output below. For example, 10000000000 is greater than 9999999999.00.
                    overMoneyBankTransferList.Add(item);
                }
                //合計金額に加算
                totalMoney += item.Saiken;

                return true;
            }
            );

            // Covers the case where rows were read but every amount was below 1.
            if (result1.Count < 1)
            {
                message.Text = "出力するデータがありません。";
                // 通知メッセージ表示
                message.ShowExclamation();
                return false;
            }

            // The per-row limit is checked before the total, so this message wins when both limits
            // are exceeded.
            if (overMoneyBankTransferList.Count > 0)
            {
                StringBuilder b = new StringBuilder(string.Empty);
                b.AppendLine("金額が10桁を超えている支払先が存在するため、発生記録請求データを作成できません。");
                b.AppendLine("発生記録請求一覧表をプリントし、エラー項目を確認して下さい。");

                message.Text = b.ToString();
                message.ShowExclamation();
                return false;
            }

            //合計金額が桁数を超えているときは請求データを作成できない
            if (totalMoney > MoneyDef.TransferMoneyTotalMax)
            {
                // Each row can be within its own limit while the sum is not. For example, two rows
                // of 600000000000 each give 1200000000000, which is greater than 999999999999.00.
                message.Text = "合計金額が12桁を超えているため、発生記録請求データを作成できません。";
                message.ShowExclamation();
                return false;
            }

            //編集用エンティティのリストを作る
            this.m_S6800List = result1;

            // The creator receives only the filtered rows and the total computed from them.
            DemandDataCreator claimDataCreator = new DemandDataCreator(this.m_S6800List, this.m_BankAccountInfo, this.m_Seikyubi, this.m_SysInfo, totalMoney);

            //見直しチェックを行う
            result = claimDataCreator.ValidateBaseEntity();
            // A non-empty string from ValidateBaseEntity means failure; the dialog shows it
            // together with the instruction to print the list, and no file is written.
            if (!string.IsNullOrEmpty(result))
            {
                StringBuilder build = new StringBuilder(string.Empty);

                build.AppendLine(result);
                build.AppendLine("発生記録請求一覧表をプリントし、エラー項目を確認して下さい。");

                message.Text = build.ToString();
                message.ShowExclamation();
                return false;
            }

            // Only reached once every check above has passed; its result becomes the dialog's
            // OK/None decision.
            return this.ExecuteOutput_TransferData(claimDataCreator);
        }

        /// <summary>
        /// 発生記録請求データ出力実行
        /// </summary>
        /// <returns>result:true</returns>
        private bool ExecuteOutput_TransferData(DemandDataCreator claimDataCreator)
        {
            // Already trimmed by ValidateFormItem.
            string filePath = this.PathSetOutput.PathText;

            // 同名のファイルがある場合は確認メッセージを表示する。
            if (!this.OverwritesPath(filePath, "指定したファイル"))
            {
                // The user declined to overwrite, so nothing is written and the dialog stays open.
                return false;
            }

            //出力データを生成
            string result = claimDataCreator.CreateTransferData();
            //ファイル出力
            if (!this.OutputFile(filePath, result))
            {
                // OutputFile has already shown its own error; returning here skips the log entry
                // and the profile save.
                return false;
            }

            //操作ログ出力
            this.WriteLog(filePath);
            //情報メッセージ表示
            TormetoMessageBox.ShowInformation(this, "発生記録請求データの作成に成功しました。", this.Text);

            // The path is saved only after a successful write, so the next OnLoad offers the last
            // path that worked.
            this.SaveProfileBankClaimPath(filePath);

            return true;
        }

        /// <summary>
        /// 指定したパスが既に存在する場合、確認メッセージを表示する
        /// </summary>
        /// <param name="path">対象パス</param>
        /// <param name="beginningMessage">「存在する際に～」</param>
        /// <returns>確認メッセージの結果(上書きする：true, 存在するが上書きしない : false)</returns>
        private bool OverwritesPath(string path, string beginningMessage)
        {
            // When no file exists, true is returned without asking.
            if (File.Exists(path))
            {
                StringBuilder build = new StringBuilder();
                build.AppendLine(string.Format("{0} {1} は既に存在しています。", beginningMessage, System.IO.Path.GetFileName(path)));
                build.AppendLine("上書きしてもよろしいですか？");
                return TormetoMessageBox.ShowQuestion(this, build.ToString(), this.Text, false);
            }

            return true;
        }

        /// <summary>
        /// ファイル出力を行う
        /// </summary>
        /// <param name="filePath">対象パス</param>
        /// <param name="outputData">出力データ</param>
        /// <returns>result:true</returns>
        private bool OutputFile(string filePath, string outputData)
        {
            try
            {
                // 指定されたファイル区画でファイルの書込み
                Tool.ActionWithAggregatedException(
                    () =>
                    {
                        // FileMode.Create creates the file or truncates an existing one, so a
                        // confirmed overwrite replaces the whole content.
                        using (FileStream outputFile = new FileStream(filePath, FileMode.Create, FileAccess.Write))
                        using (StreamWriter writer = new StreamWriter(outputFile, Encoding.Default))
                        {
                            // ファイルに書込み
                            writer.Write(outputData);
                        }
                    });
            }
            catch (TormetoFileIOException ex)
            {
                // Same message format as in ClickOkButton; returning false keeps the dialog open.
                TormetoMessageBox.ShowExclamation(this, ex.InnerException.Message + ex.Message, this.Text);
                return false;
            }

            return true;
        }

        /// <summary>
        /// 発生記録請求データ出力パス情報を、格納場所からロード
        /// </summary>
        /// <returns>result:発生記録請求データ出力パス</returns>
        private string LoadProfileBankClaimPath()
        {
            // The section is the program id and the entry key matches SaveProfileBankClaimPath, so
            // both methods address the same setting.
            using (ProfileSettings profile = ProfileSettings.CreateRoamingUserProfile(this.m_ClientInfo))
            {
                // 企業設定情報格納場所取得
                string section = this.m_ClientInfo.ProgramId;
                string entry = "S6800_DataOutputPath";
                return profile.Sections[section].Entries[entry].GetString(string.Empty);
            }
        }

        /// <summary>
        /// 発生記録請求データ出力パス情報を、格納場所に保存
        /// </summary>
        /// <param name="outputPath">発生記録請求データ出力パス</param>
        private void SaveProfileBankClaimPath(string outputPath)
        {
            using (ProfileSettings profile = ProfileSettings.CreateRoamingUserProfile(this.m_ClientInfo))
            {
                // 企業設定情報格納場所取得
                string section = this.m_ClientInfo.ProgramId;
                string entry = "S6800_DataOutputPath";
                profile.Sections[section].Entries[entry].SetString(outputPath);
                // Save persists the change before the profile is disposed at the end of the using
                // block.
                profile.Save();
            }
        }

        /// <summary>
        /// 操作ログを出力する
        /// </summary>
        /// <param name="path"></param>
        private void WriteLog(string path)
        {
            // With an empty path the log summary stays an empty string.
            string newValue = string.Empty;
            if (!string.IsNullOrEmpty(path))
            {
                newValue = string.Format("発生記録請求データを[{0}]に作成", path);
            }

            BEOperationLog opeLog = new BEOperationLog
            {
                // 「S6800-発生記録請求データ作成」
                Type = OperationLogType.S6800_DemandData_Create,
                Summary = newValue
            };

            // 操作ログ出力
            PelrinixOperationLog.Write(m_ClientInfo.CallerId, opeLog);
        }

        /// <summary>
        /// 請求書からマスター更新
        /// </summary>
        /// <returns>result:true</returns>
        private BusinessResult SyncCacheMasterOnBankRequestFrom()
        {
            // Returns the first result with Error status, otherwise a new BusinessResult;
            // ExecuteOutput only tests for BusinessStatus.Error.
            List<BusinessResult> resultList = new List<BusinessResult>();
            CPS1A00 service = CPS1A00Factory.Create();

            // 最新の取扱金融機関情報を取得し、BAKINを更新
            IAsyncResult bankResult = null;
            // EndSyncCache follows immediately, so the call blocks until the sync finishes before
            // any data is read.
            bankResult = service.BeginSyncCache(m_ClientInfo.CallerId, null, null);
            resultList.Add(service.EndSyncCache(bankResult));

            foreach (BusinessResult result in resultList)
            {
                if (result.Status == BusinessStatus.Error)
                {
                    return result;
                }
            }

            return new BusinessResult();
        }

        #endregion
        #region [ Designer generated code ]
        /// <summary>
        /// Disposes the component container when present, then lets the base dialog release the
        /// rest.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Lays out the read-only account boxes above the .txt output path control; the help button
        /// sits where Cancel is but is hidden by HelpVisible = false.
        /// </summary>
        private void InitializeComponent()
        {
            this.FlowLayoutPanelBase = new TORMETO.Controls.TormetoFlowLayoutPanel();
            this.FlowLayoutPanelKoza = new TORMETO.Controls.TormetoFlowLayoutPanel();
            this.LabeledLineSelectedAccount = new TORMETO.Controls.TormetoLabeledLine();
            this.LabeledTextBoxBankName = new TORMETO.Controls.TormetoLabeledTextBox();
            this.LabeledTextBoxBankBranchName = new TORMETO.Controls.TormetoLabeledTextBox();
            this.LabeledTextBoxAccountKind = new TORMETO.Controls.TormetoLabeledTextBox();
            this.LabeledTextBoxAccountNum = new TORMETO.Controls.TormetoLabeledTextBox();
            this.LabeledLineOutputSetting = new TORMETO.Controls.TormetoLabeledLine();
            this.PathSetOutput = new TORMETO.Controls.TormetoPathSet();
            this.FlowLayoutPanelBase.SuspendLayout();
            this.FlowLayoutPanelKoza.SuspendLayout();
            this.SuspendLayout();
            // 
            // ButtonOK
            // 
            this.ButtonOK.Location = new System.Drawing.Point(428, 206);
            this.ButtonOK.Text = "実行(F5)";
            // 
            // ButtonCancel
            // 
            this.ButtonCancel.Location = new System.Drawing.Point(506, 206);
            // 
            // ButtonHelp
            // 
            this.ButtonHelp.Location = new System.Drawing.Point(506, 206);
            // 
            // FlowLayoutPanelBase
            // 
            this.FlowLayoutPanelBase.AutoSize = true;
            this.FlowLayoutPanelBase.BackColor = System.Drawing.Color.Transparent;
            this.FlowLayoutPanelBase.Controls.Add(this.FlowLayoutPanelKoza);
            this.FlowLayoutPanelBase.Controls.Add(this.LabeledLineOutputSetting);
            this.FlowLayoutPanelBase.Controls.Add(this.PathSetOutput);
            this.FlowLayoutPanelBase.Location = new System.Drawing.Point(11, 9);
            this.FlowLayoutPanelBase.Name = "FlowLayoutPanelBase";
            this.FlowLayoutPanelBase.Padding = new System.Windows.Forms.Padding(0, 0, 0, 30);
            this.FlowLayoutPanelBase.Size = new System.Drawing.Size(570, 188);
            this.FlowLayoutPanelBase.TabIndex = 0;
            // 
            // FlowLayoutPanelKoza
            // 
            this.FlowLayoutPanelKoza.AutoSize = true;
            this.FlowLayoutPanelKoza.Controls.Add(this.LabeledLineSelectedAccount);
            this.FlowLayoutPanelKoza.Controls.Add(this.LabeledTextBoxBankName);
            this.FlowLayoutPanelKoza.Controls.Add(this.LabeledTextBoxBankBranchName);
            this.FlowLayoutPanelKoza.Controls.Add(this.LabeledTextBoxAccountKind);
            this.FlowLayoutPanelKoza.Controls.Add(this.LabeledTextBoxAccountNum);
            this.FlowLayoutPanelBase.SetFlowBreak(this.FlowLayoutPanelKoza, true);
            this.FlowLayoutPanelKoza.Location = new System.Drawing.Point(0, 0);
            this.FlowLayoutPanelKoza.Margin = new System.Windows.Forms.Padding(0, 0, 0, 6);
            this.FlowLayoutPanelKoza.Name = "FlowLayoutPanelKoza";
            this.FlowLayoutPanelKoza.Size = new System.Drawing.Size(570, 97);
            this.FlowLayoutPanelKoza.TabIndex = 0;
            // 
            // LabeledLineSelectedAccount
            // 
            this.FlowLayoutPanelKoza.SetFlowBreak(this.LabeledLineSelectedAccount, true);
            this.LabeledLineSelectedAccount.ForeColor = System.Drawing.Color.Blue;
            this.LabeledLineSelectedAccount.Location = new System.Drawing.Point(3, 0);
            this.LabeledLineSelectedAccount.Margin = new System.Windows.Forms.Padding(3, 0, 3, 1);
            this.LabeledLineSelectedAccount.Name = "LabeledLineSelectedAccount";
            this.LabeledLineSelectedAccount.Size = new System.Drawing.Size(564, 20);
            this.LabeledLineSelectedAccount.TabIndex = 0;
            this.LabeledLineSelectedAccount.Text = "選択中の会社口座";
            this.LabeledLineSelectedAccount.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // LabeledTextBoxBankName
            // 
            this.LabeledTextBoxBankName.ClientProcess = null;
            this.FlowLayoutPanelKoza.SetFlowBreak(this.LabeledTextBoxBankName, true);
            this.LabeledTextBoxBankName.LabelText = "金融機関";
            this.LabeledTextBoxBankName.Location = new System.Drawing.Point(5, 20);
            this.LabeledTextBoxBankName.Margin = new System.Windows.Forms.Padding(5, 0, 0, 0);
            this.LabeledTextBoxBankName.MaxLabelLength = 12;
            this.LabeledTextBoxBankName.MaxTextLength = 24;
            this.LabeledTextBoxBankName.Name = "LabeledTextBoxBankName";
            this.LabeledTextBoxBankName.ReadOnly = true;
            this.LabeledTextBoxBankName.Size = new System.Drawing.Size(216, 20);
            this.LabeledTextBoxBankName.TabIndex = 1;
            this.LabeledTextBoxBankName.TabStop = false;
            this.LabeledTextBoxBankName.TextBackColor = System.Drawing.SystemColors.Control;
            // 
            // LabeledTextBoxBankBranchName
            // 
            this.LabeledTextBoxBankBranchName.ClientProcess = null;
            this.FlowLayoutPanelKoza.SetFlowBreak(this.LabeledTextBoxBankBranchName, true);
            this.LabeledTextBoxBankBranchName.LabelText = "支店";
            this.LabeledTextBoxBankBranchName.Location = new System.Drawing.Point(5, 39);
            this.LabeledTextBoxBankBranchName.Margin = new System.Windows.Forms.Padding(5, 0, 0, 0);
            this.LabeledTextBoxBankBranchName.MaxLabelLength = 12;
            this.LabeledTextBoxBankBranchName.MaxTextLength = 24;
            this.LabeledTextBoxBankBranchName.Name = "LabeledTextBoxBankBranchName";
            this.LabeledTextBoxBankBranchName.ReadOnly = true;
            this.LabeledTextBoxBankBranchName.Size = new System.Drawing.Size(216, 20);
            this.LabeledTextBoxBankBranchName.TabIndex = 2;
            this.LabeledTextBoxBankBranchName.TabStop = false;
            this.LabeledTextBoxBankBranchName.TextBackColor = System.Drawing.SystemColors.Control;
            // 
            // LabeledTextBoxAccountKind
            // 
            this.LabeledTextBoxAccountKind.ClientProcess = null;
            this.FlowLayoutPanelKoza.SetFlowBreak(this.LabeledTextBoxAccountKind, true);
            this.LabeledTextBoxAccountKind.LabelText = "預金種目";
            this.LabeledTextBoxAccountKind.Location = new System.Drawing.Point(5, 58);
            this.LabeledTextBoxAccountKind.Margin = new System.Windows.Forms.Padding(5, 0, 0, 0);
            this.LabeledTextBoxAccountKind.MaxLabelLength = 12;
            this.LabeledTextBoxAccountKind.MaxTextLength = 24;
            this.LabeledTextBoxAccountKind.Name = "LabeledTextBoxAccountKind";
            this.LabeledTextBoxAccountKind.ReadOnly = true;
            this.LabeledTextBoxAccountKind.Size = new System.Drawing.Size(216, 20);
            this.LabeledTextBoxAccountKind.TabIndex = 3;
            this.LabeledTextBoxAccountKind.TabStop = false;
            this.LabeledTextBoxAccountKind.TextBackColor = System.Drawing.SystemColors.Control;
            // 
            // LabeledTextBoxAccountNum
            // 
            this.LabeledTextBoxAccountNum.ClientProcess = null;
            this.FlowLayoutPanelKoza.SetFlowBreak(this.LabeledTextBoxAccountNum, true);
            this.LabeledTextBoxAccountNum.LabelText = "口座番号";
            this.LabeledTextBoxAccountNum.Location = new System.Drawing.Point(5, 77);
            this.LabeledTextBoxAccountNum.Margin = new System.Windows.Forms.Padding(5, 0, 0, 0);
            this.LabeledTextBoxAccountNum.MaxLabelLength = 12;
            this.LabeledTextBoxAccountNum.MaxTextLength = 24;
            this.LabeledTextBoxAccountNum.Name = "LabeledTextBoxAccountNum";
            this.LabeledTextBoxAccountNum.ReadOnly = true;
            this.LabeledTextBoxAccountNum.Size = new System.Drawing.Size(216, 20);
            this.LabeledTextBoxAccountNum.TabIndex = 4;
            this.LabeledTextBoxAccountNum.TabStop = false;
            this.LabeledTextBoxAccountNum.TextBackColor = System.Drawing.SystemColors.Control;
            // 
            // LabeledLineOutputSetting
            // 
            this.FlowLayoutPanelBase.SetFlowBreak(this.LabeledLineOutputSetting, true);
            this.LabeledLineOutputSetting.ForeColor = System.Drawing.Color.Blue;
            this.LabeledLineOutputSetting.Location = new System.Drawing.Point(3, 102);
            this.LabeledLineOutputSetting.Margin = new System.Windows.Forms.Padding(3, 0, 3, 1);
            this.LabeledLineOutputSetting.Name = "LabeledLineOutputSetting";
            this.LabeledLineOutputSetting.Size = new System.Drawing.Size(564, 20);
            this.LabeledLineOutputSetting.TabIndex = 0;
            this.LabeledLineOutputSetting.Text = "出力設定";
            this.LabeledLineOutputSetting.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // PathSetOutput
            // 
            this.PathSetOutput.ClientProcess = null;
            this.PathSetOutput.Filter = "(*.txt)|*.txt";
            this.FlowLayoutPanelBase.SetFlowBreak(this.PathSetOutput, true);
            this.PathSetOutput.Location = new System.Drawing.Point(5, 130);
            this.PathSetOutput.Margin = new System.Windows.Forms.Padding(5, 8, 0, 8);
            this.PathSetOutput.MaxLabelLength = 14;
            this.PathSetOutput.MaxPathLength = 74;
            this.PathSetOutput.Name = "PathSetOutput";
            this.PathSetOutput.Size = new System.Drawing.Size(546, 20);
            this.PathSetOutput.TabIndex = 5;
            this.PathSetOutput.Text = "出力先パス(&P)";
            this.PathSetOutput.TrimEndMode = true;
            // 
            // CreateDemandDataDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(590, 263);
            this.Controls.Add(this.FlowLayoutPanelBase);
            this.HelpVisible = false;
            this.Name = "CreateDemandDataDialog";
            this.OkText = "実行";
            this.Text = "発生記録請求データの作成";
            this.Controls.SetChildIndex(this.FlowLayoutPanelBase, 0);
            this.Controls.SetChildIndex(this.ButtonOK, 0);
            this.Controls.SetChildIndex(this.ButtonCancel, 0);
            this.Controls.SetChildIndex(this.ButtonHelp, 0);
            this.FlowLayoutPanelBase.ResumeLayout(false);
            this.FlowLayoutPanelKoza.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
