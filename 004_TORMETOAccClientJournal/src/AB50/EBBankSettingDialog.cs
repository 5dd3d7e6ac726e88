/*
 * Shows a stored account-information text read-only and lets the user pick a bank account in a
 * code-set control, then writes the chosen account's Id back into BankSetting on OK. Callers set
 * BankAccountList, BankSetting and ClientInfo before the dialog loads. OnLoad wraps the list in a
 * ConditionData/ConditionEx pair that is bound to the code set. ClickOkButton keeps the dialog
 * open while input is invalid.
 */
using TORMETO.Acc.BusinessEntity;
using TORMETO.Acc.ClCommon;
using TORMETO.Acc.UIParts.CodeSet;
using TORMETO.BaseFramework;
using TORMETO.Controls;
using TORMETO.UITools;
using System;
using System.Collections.Generic;

namespace TORMETO.Acc.Client.Journal.AB50
{
    /// <summary>
    /// 電子帳簿保存の設定情報の入力ダイアログ
    /// </summary>
    internal class EBBankSettingDialog : TormetoDialog
    {
        private System.ComponentModel.IContainer components;
        private TormetoFlowLayoutPanel FlowLayoutPanelEBBankSetting;
        private TormetoLabeledTextBox TextBoxBankAccountInfo;
        /// <summary>
        /// Code-set control holding both the candidate accounts and the user's selection, read back
        /// in ClickOkButton.
        /// </summary>
        private AccCodeSet CodeSetBankAccount;

        /// <summary>
        /// 預金口座リストを取得・設定します。
        /// </summary>
        public IEnumerable<BEBankAccount> BankAccountList { get; set; }
        
        /// <summary>
        /// クライアントプロセス情報(プロダクト・メッセージボックスのタイトル取得用)を取得・設定します。
        /// </summary>
        public ClientProcessInfo ClientInfo { get; set; }
        
        /// <summary>
        /// 電子帳簿保存の設定情報を取得・設定します。
        /// </summary>
        public BEEBBankSetting BankSetting { get; set; }

        /// <summary>
        /// コンストラクター
        /// </summary>
        public EBBankSettingDialog()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 電子帳簿保存の設定情報の入力ダイアログがロードする際に、
        /// 画面に表示するデータを設定します。
        /// </summary>
        /// <param name="e">イベント引数</param>
        protected override void OnLoad(EventArgs e)
        {
            // When BankAccountList or BankSetting is still null, the method returns before any
            // control is filled, so the dialog shows empty fields.
            base.OnLoad(e);

            // デザインモードの場合は処理を抜ける
            if (DesignMode) return;
            // 表示に必要なデータが未設定の場合
            if (BankAccountList == null || BankSetting == null) return;

            // 取得した口座情報を表示する
            TextBoxBankAccountInfo.Text = BankSetting.EBBankInformation;

            // 預金口座マスタコードセットに設定する口座情報の候補の作成
            ConditionData condData = new ConditionData();
            // 預金口座リストの作成
            condData.BankAccountList = new CachedList<BEBankAccount>(BankAccountList);

            // 口座情報の設定を行う
            ConditionEx conInfo = new ConditionEx();
            // conInfo carries both the candidate list and the initially selected account Id taken
            // from BankSetting.
            conInfo.ConditionData = condData;
            // 設定されている銀行口座IDからコードセットに設定する初期値を作成
            conInfo.BankAccount = BankSetting.BankAccountId;

            // 銀行口座コードセットの設定を行う
            this.CodeSetBankAccount.MessageCaption = ClientInfo.Caption;
            this.CodeSetBankAccount.ClientProcess = ClientInfo;
            this.CodeSetBankAccount.BindingEntity = conInfo;
            // Runs last, after the caption, client process and entity are assigned, so the binding
            // sees the finished setup.
            this.CodeSetBankAccount.BindData(DataBindingDirection.Out);
        }
        
        /// <summary>
        /// [OK]ボタンを処理する
        /// </summary>
        protected override void ClickOkButton()
        {
            // The base call runs first, so the DialogResult assignments below override it when the
            // input is rejected.
            base.ClickOkButton();

            // 入力チェック
            if (CodeSetBankAccount.CheckItem(true) == false)
            {
                // Setting DialogResult to None stops the modal dialog from closing, so the user
                // can correct the code.
                DialogResult = System.Windows.Forms.DialogResult.None;
                // コード入力欄を選択
                this.CodeSetBankAccount.Focus();
                CodeSetBankAccount.SelectAllCodeText();
                return;
            }

            // 預金口座コードセットの取得
            BEBankAccount bankSelData = CodeSetBankAccount.SelectedData as BEBankAccount;
            // 未選択の場合
            if (bankSelData == null)
            {
                DialogResult = System.Windows.Forms.DialogResult.None;
                // コード入力欄を選択
                this.CodeSetBankAccount.Focus();
                CodeSetBankAccount.SelectAllCodeText();
                // Returning here leaves BankSetting.BankAccountId unchanged.
                return;
            }

            // 電子帳簿保存の設定情報の更新
            BankSetting.BankAccountId = bankSelData.Id;
        }

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースを破棄する場合は true</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The account text box is read-only, multiline up to three lines and skipped by Tab. The
        /// code set accepts numeric codes with zero-fill and filters out spaces.
        /// </summary>
        private void InitializeComponent()
        {
            this.FlowLayoutPanelEBBankSetting = new TormetoFlowLayoutPanel();
            this.TextBoxBankAccountInfo = new TormetoLabeledTextBox();
            this.CodeSetBankAccount = new AccCodeSet();
            this.FlowLayoutPanelEBBankSetting.SuspendLayout();
            this.SuspendLayout();
            // 
            // ButtonOK
            // 
            this.ButtonOK.Location = new System.Drawing.Point(259, 101);
            this.ButtonOK.Text = "登録(F5)";
            // 
            // ButtonCancel
            // 
            this.ButtonCancel.Location = new System.Drawing.Point(337, 101);
            // 
            // ButtonHelp
            // 
            this.ButtonHelp.Location = new System.Drawing.Point(337, 101);
            // 
            // FlowLayoutPanelEBBankSetting
            // 
            this.FlowLayoutPanelEBBankSetting.AutoSize = true;
            this.FlowLayoutPanelEBBankSetting.Controls.Add(this.TextBoxBankAccountInfo);
            this.FlowLayoutPanelEBBankSetting.Controls.Add(this.CodeSetBankAccount);
            this.FlowLayoutPanelEBBankSetting.Location = new System.Drawing.Point(13, 13);
            this.FlowLayoutPanelEBBankSetting.Name = "FlowLayoutPanelEBBankSetting";
            this.FlowLayoutPanelEBBankSetting.Size = new System.Drawing.Size(396, 83);
            this.FlowLayoutPanelEBBankSetting.TabIndex = 0;
            // 
            // TextBoxBankAccountInfo
            // 
            this.TextBoxBankAccountInfo.ClientProcess = null;
            this.FlowLayoutPanelEBBankSetting.SetFlowBreak(this.TextBoxBankAccountInfo, true);
            this.TextBoxBankAccountInfo.LabelText = "口座情報";
            this.TextBoxBankAccountInfo.Location = new System.Drawing.Point(0, 0);
            this.TextBoxBankAccountInfo.MaxLabelLength = 13;
            this.TextBoxBankAccountInfo.MaxLine = 3;
            this.TextBoxBankAccountInfo.MaxTextLength = 53;
            this.TextBoxBankAccountInfo.Multiline = true;
            this.TextBoxBankAccountInfo.Name = "TextBoxBankAccountInfo";
            this.TextBoxBankAccountInfo.ReadOnly = true;
            this.TextBoxBankAccountInfo.Size = new System.Drawing.Size(396, 44);
            this.TextBoxBankAccountInfo.TabIndex = 0;
            this.TextBoxBankAccountInfo.TabStop = false;
            this.TextBoxBankAccountInfo.TextBackColor = System.Drawing.SystemColors.Control;
            // 
            // CodeSetBankAccount
            // 
            this.CodeSetBankAccount.AllowCodeTextFlags = AllowTextFlags.Numeric;
            this.CodeSetBankAccount.AutoTopMargin = false;
            this.CodeSetBankAccount.CodeSetType = CodeSetTypeEnum.BankAccount;
            this.CodeSetBankAccount.FillZeroFlag = true;
            this.CodeSetBankAccount.FilterCodeTextFlags = AllowTextFlags.Space;
            this.CodeSetBankAccount.GroupBoxVisible = false;
            this.CodeSetBankAccount.LimitLength = 3;
            this.CodeSetBankAccount.LimitUnicodeLength = 32767;
            this.CodeSetBankAccount.Location = new System.Drawing.Point(0, 63);
            this.CodeSetBankAccount.Margin = new System.Windows.Forms.Padding(0, 20, 0, 0);
            this.CodeSetBankAccount.MaxCodeLength = 5;
            this.CodeSetBankAccount.MaxLabelLength = 13;
            this.CodeSetBankAccount.MaxNameLength = 45;
            this.CodeSetBankAccount.MessageCaption = "";
            this.CodeSetBankAccount.Name = "CodeSetBankAccount";
            this.CodeSetBankAccount.ProgramName = "";
            this.CodeSetBankAccount.Shrink1Pixel = true;
            this.CodeSetBankAccount.Size = new System.Drawing.Size(396, 20);
            this.CodeSetBankAccount.TabIndex = 1;
            this.CodeSetBankAccount.Text = "法人口座(&B)";
            // 
            // EBBankSettingDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(421, 158);
            this.Controls.Add(this.FlowLayoutPanelEBBankSetting);
            this.HelpVisible = false;
            this.Name = "EBBankSettingDialog";
            this.OkText = "登録";
            this.Text = "入出金口座の設定";
            this.Controls.SetChildIndex(this.FlowLayoutPanelEBBankSetting, 0);
            this.Controls.SetChildIndex(this.ButtonOK, 0);
            this.Controls.SetChildIndex(this.ButtonCancel, 0);
            this.Controls.SetChildIndex(this.ButtonHelp, 0);
            this.FlowLayoutPanelEBBankSetting.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
