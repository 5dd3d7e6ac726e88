/*
 * Shows a dialog that collects a folder path and a password for exporting or importing digital
 * invoice information. The kind passed to the constructor sets the title and folder label, hides
 * the confirmation box on import, and decides whether the password rules apply. On load the
 * controls are relabeled and the form height is recomputed to fit the panel. On OK, text still
 * being composed is committed, the folder and then the password are checked, and the dialog stays
 * open on the first failure. The caller then reads the inputs through RetirveCondition as a
 * Condition.
 */
namespace TORMETO.EITool.Client.ApplyForEInvoiceRegistration
{
    using TORMETO.BaseFramework;
    using TORMETO.Controls;
    using TORMETO.UITools;
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    /// <summary>
    /// デジタルインボイス情報のエクスポートまたはインポートに関する条件を指定する。
    /// </summary>
    public class ActionConditionDialog : TormetoDialog
    {
        /// <summary>
        /// パスワードの最小桁数
        /// </summary>
        const int PasswordMinLength = 8;

        #region Prop

        /// <summary>
        /// アクションの種類を表現する列挙体
        /// </summary>
        public enum ActionKind { Export, Import };

        /// <summary>
        /// アクションの種類
        /// </summary>
        private ActionKind Kind { get; set; }

        #endregion

        #region Constructor

        /// <summary>
        /// デフォルトコンストラクタ
        /// </summary>
        public ActionConditionDialog()
            : base()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 指定したアクションの種類を使用して、初期化する
        /// </summary>
        /// <param name="kind">アクションの種類</param>
        public ActionConditionDialog(ActionKind kind) : this()
        {
            // The parameterless constructor leaves Kind at its default, Export, so only this
            // overload gives an import dialog.
            Kind = kind;
        }

        #endregion

        #region Method

        #region 初期化処理

        /// <summary>
        /// イベント sender のハンドル オブジェクトを作成した後に発生するイベントを処理します
        /// </summary>
        /// <param name="e">
        /// イベント データを格納している System.EventArgs
        /// </param>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            // Kind and the sizing below only make sense at run time, so the designer gets the
            // plain layout.
            if(this.DesignMode)
			{
				return;
			}

            this.InitializeControls();
            // Runs after InitializeControls, so the panel height it reads already reflects whether
            // the confirmation box is shown.
            this.AdjustSize();
        }

        /// <summary>
        /// コントロールを初期化する
        /// </summary>
        private void InitializeControls()
        {
            // Any kind other than Import is labeled as export.
            var actionName = this.Kind == ActionKind.Import ? "インポート" : "エクスポート";
            this.Text = $"デジタルインボイス情報の{actionName}";
            this.FolderPathSet.Text = $"{actionName}フォルダパス";

            // 確認入力を持たないインポート時にはパスワードの確認入力を表示しない
            this.ConfirmPasswordTextBox.Visible = this.Kind != ActionKind.Import;

            foreach (var textbox in new[] {
                this.PasswordTextBox,
                this.ConfirmPasswordTextBox
            })
            {
                // Import shows no length hint, since ValidatePassword applies no rules on import.
                this.InitializeStatusMessage(textbox, (this.Kind == ActionKind.Import) ? string.Empty : $"半角{PasswordMinLength}文字以上16文字以内で入力してください。");
            }
        }

        /// <summary>
        /// ダイアログのサイズを再計算する
        /// </summary>
        private void AdjustSize()
        {
            // Height is the panel's bottom edge plus the margins, the OK button and the status
            // bar. With the designer values, panel Top 9 + Height 58 + bottom margin 3 gives 70
            // before the button and status bar are added. The width is kept.
            var height = this.MainPanel.Top + this.MainPanel.Height
                + this.MainPanel.Margin.Bottom + this.ButtonOK.Margin.Top + this.ButtonOK.Height
                + this.ButtonOK.Margin.Bottom + this.StatusBar.Height;

            this.ClientSize = new Size(this.ClientSize.Width, height);
        }

        #endregion

        #region 検証

        /// <summary>
        /// ユーザーのオーケーボタンのクリックを処理する
        /// </summary>
        protected override void ClickOkButton()
        {
            // Committing first makes sure text still being composed is part of Text before it is
            // compared and measured.
            this.CompletePassword();

            var result = this.ValidateValue();
            if (result.Status != BusinessStatus.Normal)
            {
                TormetoMessageBox.ShowExclamation(this, result.ErrorMessage, Text);
                // The follow-up action runs after the message box closes. It either focuses the
                // folder field or clears both password boxes.
                result.ErrorAction?.Invoke();

                // Resetting DialogResult to None keeps the modal dialog open, so the user can
                // correct the input.
                this.DialogResult = DialogResult.None;
                return;
            }

            base.ClickOkButton();
        }

        /// <summary>
        /// テキストボックスの入力途中状態を解消する
        /// </summary>
        private void CompletePassword()
        {
            this.PasswordTextBox.Complete();
            if (this.Kind != ActionKind.Import)
            {
                this.ConfirmPasswordTextBox.Complete();
            }
        }

        /// <summary>
        /// 入力された値を検証する
        /// </summary>
        /// <returns>処理結果を表現するオブジェクト</returns>
        private EInvoiceBusinessActionResult ValidateValue()
        {
            // Checks run in order, folder first. Only the first failure is reported, so a bad
            // folder hides any password error.
            foreach (var validate in new Func<EInvoiceBusinessActionResult>[]
            {
                () => this.ValidateFolderPath(),
                () => this.ValidatePassword()
            })
            {
                var result = validate();
                if (result.Status != BusinessStatus.Normal)
                {
                    return result;
                }
            }

            // A freshly built result stands for success, which the Status comparison above treats
            // as Normal.
            return new EInvoiceBusinessActionResult();
        }

        /// <summary>
        /// フォルダパスを検証する
        /// </summary>
        /// <returns>処理結果を表現するオブジェクト</returns>
        private EInvoiceBusinessActionResult ValidateFolderPath()
        {
            // エラー時には指定したフォルダパスを選択して再入力を促す
            var action = new Action(() => this.FolderPathSet.Focus());

            // The empty check comes before the existence check, so a blank path gets its own
            // message instead of "does not exist".
            if (string.IsNullOrEmpty(this.FolderPathSet.PathText))
            {
                return new EInvoiceBusinessActionResult
                {
                    ErrorMessage = "フォルダパスを指定してください。",
                    ErrorAction = action
                };
            }

            if (!Tool.ExistsDirectory(this.FolderPathSet.PathText))
            {
                return new EInvoiceBusinessActionResult
                {
                    ErrorMessage = "指定されたフォルダが存在しません。",
                    ErrorAction = action
                };
            }

            return new EInvoiceBusinessActionResult();
        }

        /// <summary>
        /// パスワードを検証する
        /// </summary>
        /// <returns>処理結果を表現するオブジェクト</returns>
        private EInvoiceBusinessActionResult ValidatePassword()
        {
            // エラー時にはパスワード、パスワードの確認入力を削除して再入力を促す
            var action = new Action(() => {
                this.PasswordTextBox.Text = string.Empty;
                this.ConfirmPasswordTextBox.Text = string.Empty;
                this.PasswordTextBox.Focus();
            });

            // On import any password passes, including an empty one.
            if (this.Kind != ActionKind.Import)
            {
                // The mismatch check comes first. A mismatched pair that is also too short reports
                // only the mismatch.
                if (!StringTool.Equals(this.PasswordTextBox.Text, this.ConfirmPasswordTextBox.Text, DatabaseCollationType.Binary))
                {
                    return new EInvoiceBusinessActionResult
                    {
                        ErrorMessage = "[パスワード] と [パスワードの確認入力] が一致しません。もう一度入力してください。",
                        ErrorAction = action
                    };
                }

                // Only the lower bound is checked here; the message quotes LimitLength (16) as the
                // upper bound. For example, a 7-character password fails because 8 > 7, and an
                // 8-character one passes.
                if (string.IsNullOrEmpty(this.PasswordTextBox.Text)
                || PasswordMinLength > this.PasswordTextBox.Text.Length)
                {
                    return new EInvoiceBusinessActionResult
                    {
                        ErrorMessage = $"パスワードは{PasswordMinLength}文字以上{PasswordTextBox.LimitLength}文字以内で入力して下さい。",
                        ErrorAction = action
                    };
                }
            }

            return new EInvoiceBusinessActionResult();
        }

        #endregion

        #region 線

        /// <summary>
        /// 入力された内容から条件を生成する
        /// </summary>
		/// <returns>入力されたフォルダパスとパスワードを持つ条件</returns>
        public Condition RetirveCondition()
            => new Condition(this.FolderPathSet.PathText, this.PasswordTextBox.Text);
        #endregion

        #endregion

        #region 部品

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースを破棄する場合は true、それ以外は false</param>
        protected override void Dispose(bool disposing)
        {
            if(disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// デザイナー サポートに必要なメソッドです。
        /// このメソッドの内容をコード エディターで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.MainPanel = new TormetoFlowLayoutPanel();
            this.FolderPathSet = new TormetoPathSet();
            this.PasswordTextBox = new TormetoLabeledTextBox();
            this.ConfirmPasswordTextBox = new TormetoLabeledTextBox();
            this.MainPanel.SuspendLayout();
            this.SuspendLayout();
            //
            // ButtonOK
            //
            this.ButtonOK.Location = new System.Drawing.Point(214, 83);
            this.ButtonOK.Text = "決定(F5)";
            //
            // ButtonCancel
            //
            this.ButtonCancel.Location = new System.Drawing.Point(292, 83);
            //
            // ButtonHelp
            //
            this.ButtonHelp.Location = new System.Drawing.Point(292, 83);
            //
            // MainPanel
            //
            this.MainPanel.AutoSize = true;
            this.MainPanel.Controls.Add(this.FolderPathSet);
            this.MainPanel.Controls.Add(this.PasswordTextBox);
            this.MainPanel.Controls.Add(this.ConfirmPasswordTextBox);
            this.MainPanel.Location = new System.Drawing.Point(9, 9);
            this.MainPanel.Margin = new System.Windows.Forms.Padding(0, 0, 0, 3);
            this.MainPanel.Name = "MainPanel";
            this.MainPanel.Size = new System.Drawing.Size(354, 58);
            this.MainPanel.TabIndex = 103;
            //
            // FolderPathSet
            //
            this.FolderPathSet.ClientProcess = null;
            this.MainPanel.SetFlowBreak(this.FolderPathSet, true);
            this.FolderPathSet.InitialDirectory = null;
            this.FolderPathSet.InitialFileName = null;
            this.FolderPathSet.Location = new System.Drawing.Point(0, 0);
            this.FolderPathSet.MaxLabelLength = 26;
            this.FolderPathSet.Name = "FolderPathSet";
            this.FolderPathSet.PathInputMode = TORMETO.Controls.PathInputMode.ForFolder;
            this.FolderPathSet.Size = new System.Drawing.Size(354, 20);
            this.FolderPathSet.TabIndex = 0;
            this.FolderPathSet.Text = "エクスポートフォルダパス";
            //
            // PasswordTextBox
            //
            this.PasswordTextBox.AllowTextFlags = TORMETO.Controls.AllowTextFlags.EbAscii;
            this.PasswordTextBox.ClientProcess = null;
            this.MainPanel.SetFlowBreak(this.PasswordTextBox, true);
            this.PasswordTextBox.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.PasswordTextBox.LabelText = "パスワード";
            this.PasswordTextBox.LimitLength = 16;
            this.PasswordTextBox.Location = new System.Drawing.Point(0, 19);
            this.PasswordTextBox.MaxLabelLength = 26;
            this.PasswordTextBox.MaxTextLength = 30;
            this.PasswordTextBox.Name = "PasswordTextBox";
            this.PasswordTextBox.PasswordChar = '*';
            this.PasswordTextBox.Size = new System.Drawing.Size(336, 20);
            this.PasswordTextBox.TabIndex = 1;
            //
            // ConfirmPasswordTextBox
            //
            this.ConfirmPasswordTextBox.AllowTextFlags = TORMETO.Controls.AllowTextFlags.EbAscii;
            this.ConfirmPasswordTextBox.ClientProcess = null;
            this.MainPanel.SetFlowBreak(this.ConfirmPasswordTextBox, true);
            this.ConfirmPasswordTextBox.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.ConfirmPasswordTextBox.LabelText = "パスワードの確認入力";
            this.ConfirmPasswordTextBox.LimitLength = 16;
            this.ConfirmPasswordTextBox.Location = new System.Drawing.Point(0, 38);
            this.ConfirmPasswordTextBox.MaxLabelLength = 26;
            this.ConfirmPasswordTextBox.MaxTextLength = 30;
            this.ConfirmPasswordTextBox.Name = "ConfirmPasswordTextBox";
            this.ConfirmPasswordTextBox.PasswordChar = '*';
            this.ConfirmPasswordTextBox.Size = new System.Drawing.Size(336, 20);
            this.ConfirmPasswordTextBox.TabIndex = 2;
            //
            // ActionConditionDialog
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(376, 139);
            this.Controls.Add(this.MainPanel);
            this.HelpVisible = false;
            this.Name = "ActionConditionDialog";
            this.OkText = "決定";
            this.ShowIcon = false;
            this.Text = "デジタルインボイス情報のエクスポート";
            this.Controls.SetChildIndex(this.ButtonOK, 0);
            this.Controls.SetChildIndex(this.ButtonCancel, 0);
            this.Controls.SetChildIndex(this.ButtonHelp, 0);
            this.Controls.SetChildIndex(this.MainPanel, 0);
            this.MainPanel.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// These controls are created in InitializeComponent. The auto-sized flow panel breaks
        /// after each child, so the folder, password and confirmation rows stack vertically, and
        /// the panel height follows which rows are visible.
        /// </summary>
        private TormetoFlowLayoutPanel MainPanel;
        private TormetoPathSet FolderPathSet;
        private TormetoLabeledTextBox PasswordTextBox;
        private TormetoLabeledTextBox ConfirmPasswordTextBox;
        private IContainer components;
        #endregion

        
        #region Reated
    /// <summary>
    /// 出力フォルダパスとパスワードからなる条件
    /// </summary>
    public class Condition
    {
        #region Prop

        /// <summary>
        /// 出力フォルダパス
        /// </summary>
        public string FolderPath { get; }

        /// <summary>
        /// パスワード
        /// </summary>
        public string Password { get; }

        #endregion

        #region Constructor

        /// <summary>
        /// 出力フォルダパスとパスワードを受け取って初期化する
        /// </summary>
        /// <param name="folderPath">出力フォルダパス</param>
        /// <param name="password">パスワード</param>
        public Condition(string folderPath, string password)
        {
            // A null or empty folder path throws. After a successful OK this cannot happen,
            // because ValidateFolderPath already rejected it, but calling RetirveCondition earlier
            // can throw.
            if (string.IsNullOrEmpty(folderPath))
            {
                throw new TormetoArgumentException("想定外の値が指定されています。");
            }

            this.FolderPath = folderPath;
            // A null password is stored as an empty string, so Password is never null.
            this.Password = password ?? string.Empty;
        }

        #endregion
    }
        #endregion
    }

}
