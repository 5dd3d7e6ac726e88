using System;
using System.Windows.Forms;

using TORMETO.BaseFramework;
using TORMETO.Controls;
using TORMETO.UITools;
using System.ComponentModel;

using FileHandler = TORMETO.EITool.Client.ReceivedEInvoice.FileHandler;
using System.Drawing;

namespace TORMETO.EITool.Client.ReceivedEInvoice
{
    public class SelectFolderDialog : TormetoDialog
    {
        private IContainer components;
        private TormetoGroupBox FolderGroupBox;
        private TormetoPathSet FolderPathSet;
        private TormetoFlowLayoutPanel MainPanel;
        private TormetoCheckBox StateCheckBox;

        /// <summary>
        /// 処理区分
        /// </summary>
        private FileHandler.FileActionType Type { get; }

        /// <summary>
        /// チェックボックスが必要となるかどうか
        /// </summary>
        private bool NeedCheckBox => Type == FileHandler.FileActionType.Import;

        /// <summary>
        /// 選択された対象フォルダパス
        /// </summary>
        public string FolderPath { get; private set; }

        /// <summary>
        /// チェックボックスがチェックされているかどうか
        /// </summary>
        public bool CheckState { get; private set; }

        /// <summary>
        /// デフォルトコンストラクタ
        /// </summary>
        public SelectFolderDialog()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// エクスポート用（条件指示ダイアログ）コンストラクタ
        /// </summary>
        /// <param name="folderPath">エクスポート先のフォルダパスのデフォルト値（空でも可）</param>
        public SelectFolderDialog(string folderPath) : this()
        {
            Type = FileHandler.FileActionType.Export;
            FolderPath = folderPath;
        }

        /// <summary>
        /// インポート用（条件指示ダイアログ）コンストラクタ
        /// </summary>
        /// <param name="folderPath">インポート先のフォルダパスのデフォルト値（空でも可）</param>
        /// <param name="importAsChecked">確認済インポートの場合はtrue</param>
        public SelectFolderDialog(string folderPath, bool importAsChecked) : this()
        {
            Type = FileHandler.FileActionType.Import;
            FolderPath = folderPath;
            CheckState = importAsChecked;
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            if (DesignMode)
            {
                return;
            }

            this.InitializeControls();
            this.AdjustSize();
            this.SetPath(this.FolderPath);
            this.SetChecked(this.CheckState);
        }

        private void InitializeControls()
        {
            var type = FileHandler.GetFileActionTypeText(Type, false);
            this.FolderGroupBox.Text = $"{type}フォルダの指定";
            this.FolderPathSet.Text = $"{type}先フォルダ(&S)";

            this.StateCheckBox.Enabled = this.NeedCheckBox;
            this.StateCheckBox.Visible = this.NeedCheckBox;
            this.StateCheckBox.Text = this.NeedCheckBox ? $"確認済として{type}する" : string.Empty;
        }

        private void AdjustSize()
        {
            var adjustHeight = this.MainPanel.Location.Y
                + this.MainPanel.Size.Height
                + this.ButtonOK.Margin.Top
                + this.ButtonOK.Size.Height
                + this.ButtonOK.Margin.Bottom
                + this.StatusBar.Height;

            this.ClientSize = new Size(this.ClientSize.Width, adjustHeight);
        }

        private void SetPath(string currentPath)
        {
            this.FolderPathSet.PathText = currentPath;
        }

        private void SetChecked(bool currentChecked)
        {
            this.StateCheckBox.Checked = currentChecked;
        }

        protected override void ClickOkButton()
        {
            base.ClickOkButton();

            var errorCheckResult = this.ValidatePath(this.Type);
            if (errorCheckResult.Status != BusinessStatus.Ok)
            {
                this.ShowExclamation(errorCheckResult);
                this.DialogResult = DialogResult.None;

                FolderPathSet.Focus();

                return;
            }

            this.RetrievePath();
            this.RetrieveChecked();

            this.DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// フォルダパスがからでないか、フォルダが存在するかチェック
        /// </summary>
        /// <returns></returns>
        private BusinessResult ValidatePath(FileHandler.FileActionType type)
        {
            BusinessResult checkResult = this.FolderPathSet.CheckPath();

            return (type != FileHandler.FileActionType.Import || checkResult.Status != BusinessStatus.Ok) ?
                checkResult :
                !Tool.ExistsDirectory(FolderPathSet.PathText) ?
                    new BusinessResult() { ErrorMessage = "指定されたフォルダが存在しません。" } : 
                    new BusinessResult();
        }

        private void RetrievePath()
        {
            this.FolderPath = this.FolderPathSet.PathText;
        }

        private void RetrieveChecked()
        {
            this.CheckState = this.NeedCheckBox ? this.StateCheckBox.Checked : false;
        }

        private void ShowExclamation(BusinessResult target)
        {
            TormetoMessageBox.ShowExclamation(this, target.ErrorMessage, this.Text);
        }

        #region コンポーネント デザイナで生成されたコード

        /// <summary>
        /// 使用されているリソースに後処理を実行します。
        /// </summary>
        /// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            MainPanel = new TormetoFlowLayoutPanel();
            FolderGroupBox = new TormetoGroupBox();
            FolderPathSet = new TormetoPathSet();
            StateCheckBox = new TormetoCheckBox();
            MainPanel.SuspendLayout();
            FolderGroupBox.SuspendLayout();
            SuspendLayout();
            // 
            // ButtonOK
            // 
            ButtonOK.Location = new System.Drawing.Point(238, 105);
            ButtonOK.Text = "実行(F5)";
            // 
            // ButtonCancel
            // 
            ButtonCancel.Location = new System.Drawing.Point(316, 105);
            // 
            // ButtonHelp
            // 
            ButtonHelp.Location = new System.Drawing.Point(316, 105);
            // 
            // MainPanel
            // 
            MainPanel.BackColor = System.Drawing.SystemColors.Control;
            MainPanel.Controls.Add(FolderGroupBox);
            MainPanel.Controls.Add(StateCheckBox);
            MainPanel.Location = new System.Drawing.Point(9, 9);
            MainPanel.Margin = new System.Windows.Forms.Padding(0, 0, 0, 3);
            MainPanel.Name = "MainPanel";
            MainPanel.Size = new System.Drawing.Size(379, 80);
            MainPanel.TabIndex = 0;
            // 
            // FolderGroupBox
            // 
            FolderGroupBox.BottomControl = null;
            FolderGroupBox.Controls.Add(FolderPathSet);
            MainPanel.SetFlowBreak(FolderGroupBox, true);
            FolderGroupBox.LabeledLineVisible = true;
            FolderGroupBox.Location = new System.Drawing.Point(0, 0);
            FolderGroupBox.Name = "FolderGroupBox";
            FolderGroupBox.Padding = new System.Windows.Forms.Padding(6, 8, 0, 0);
            FolderGroupBox.Size = new System.Drawing.Size(379, 49);
            FolderGroupBox.TabIndex = 0;
            FolderGroupBox.TabStop = false;
            FolderGroupBox.Text = "フォルダの指定";
            // 
            // FolderPathSet
            // 
            FolderPathSet.ClientProcess = null;
            FolderPathSet.FolderBrowserDialogDescription = "フォルダを指定してください。";
            FolderPathSet.InitialDirectory = null;
            FolderPathSet.InitialFileName = null;
            FolderPathSet.Location = new System.Drawing.Point(12, 23);
            FolderPathSet.Margin = new System.Windows.Forms.Padding(6, 3, 0, 0);
            FolderPathSet.MaxLabelLength = 26;
            FolderPathSet.Name = "FolderPathSet";
            FolderPathSet.PathInputMode = PathInputMode.Directory;
            FolderPathSet.Size = new System.Drawing.Size(354, 20);
            FolderPathSet.TabIndex = 0;
            FolderPathSet.Text = "フォルダ";
            // 
            // StateCheckBox
            // 
            StateCheckBox.Location = new System.Drawing.Point(0, 60);
            StateCheckBox.Margin = new System.Windows.Forms.Padding(0, 12, 0, 0);
            StateCheckBox.MaxTextLength = 35;
            StateCheckBox.Name = "StateCheckBox";
            StateCheckBox.Size = new System.Drawing.Size(210, 20);
            StateCheckBox.TabIndex = 10;
            StateCheckBox.Text = "確認済としてインポートする";
            StateCheckBox.UseVisualStyleBackColor = true;
            // 
            // SelectFolderDialog
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            ClientSize = new System.Drawing.Size(400, 161);
            Controls.Add(MainPanel);
            HelpVisible = false;
            Name = "SelectFolderDialog";
            OkText = "実行";
            Text = "条件指示";
            Controls.SetChildIndex(ButtonOK, 0);
            Controls.SetChildIndex(ButtonCancel, 0);
            Controls.SetChildIndex(ButtonHelp, 0);
            Controls.SetChildIndex(MainPanel, 0);
            MainPanel.ResumeLayout(false);
            FolderGroupBox.ResumeLayout(false);
            ResumeLayout(false);
            PerformLayout();

        }

        #endregion
    }
}
