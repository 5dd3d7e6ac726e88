namespace TORMETO.EITool.Client.ReceivedEInvoice
{
    partial class UnreadDocumentDialog
    {
        /// <summary>
        /// 必要なデザイナー変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージド リソースを破棄する場合は true を指定し、その他の場合は false を指定します。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows フォーム デザイナーで生成されたコード

        /// <summary>
        /// デザイナー サポートに必要なメソッドです。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.CommandManager = new TORMETO.Controls.TormetoCommandManager(this.components);
            this.CommandItemAllCheck = new TORMETO.Controls.TormetoCommandItem();
            this.CommandItemAllUncheck = new TORMETO.Controls.TormetoCommandItem();
            this.CommandItemCheckByPartner = new TORMETO.Controls.TormetoCommandItem();
            this.ButtonAllCheck = new TORMETO.Controls.TormetoButton();
            this.ButtonAllUncheck = new TORMETO.Controls.TormetoButton();
            this.ButtonCheckByPartner = new TORMETO.Controls.TormetoButton();
            this.RecieveAsCheckedCheckBox = new TORMETO.Controls.TormetoCheckBox();
            this.MainTable = new UnreadDocumentTable();
            this.SuspendLayout();
            // 
            // ButtonOK
            // 
            this.CommandManager.SetCommandItem(this.ButtonOK, null);
            this.ButtonOK.Location = new System.Drawing.Point(440, 278);
            this.ButtonOK.Text = "実行(F5)";
            // 
            // ButtonCancel
            // 
            this.CommandManager.SetCommandItem(this.ButtonCancel, null);
            this.ButtonCancel.Location = new System.Drawing.Point(518, 278);
            // 
            // ButtonHelp
            // 
            this.CommandManager.SetCommandItem(this.ButtonHelp, null);
            this.ButtonHelp.Location = new System.Drawing.Point(518, 278);
            // 
            // CommandManager
            // 
            this.CommandManager.CommandItems.AddRange(new TORMETO.Controls.TormetoCommandItem[] {
            this.CommandItemAllCheck,
            this.CommandItemAllUncheck,
            this.CommandItemCheckByPartner});
            this.CommandManager.Command += new System.EventHandler<TORMETO.Controls.CommandItemEventArgs>(this.CommandManager_Command);
            // 
            // ButtonAllCheck
            // 
            this.ButtonAllCheck.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.CommandManager.SetCommandItem(this.ButtonAllCheck, this.CommandItemAllCheck);
            this.ButtonAllCheck.Location = new System.Drawing.Point(12, 278);
            this.ButtonAllCheck.Margin = new System.Windows.Forms.Padding(3, 12, 3, 12);
            this.ButtonAllCheck.Name = "ButtonAllCheck";
            this.ButtonAllCheck.Size = new System.Drawing.Size(72, 22);
            this.ButtonAllCheck.TabIndex = 21;
            this.ButtonAllCheck.Text = "全選択(&A)";
            this.ButtonAllCheck.UseVisualStyleBackColor = true;
            // 
            // ButtonAllUncheck
            // 
            this.ButtonAllUncheck.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.CommandManager.SetCommandItem(this.ButtonAllUncheck, this.CommandItemAllUncheck);
            this.ButtonAllUncheck.Location = new System.Drawing.Point(90, 278);
            this.ButtonAllUncheck.Margin = new System.Windows.Forms.Padding(3, 12, 3, 12);
            this.ButtonAllUncheck.Name = "ButtonAllUncheck";
            this.ButtonAllUncheck.Size = new System.Drawing.Size(72, 22);
            this.ButtonAllUncheck.TabIndex = 31;
            this.ButtonAllUncheck.Text = "全解除(&B)";
            this.ButtonAllUncheck.UseVisualStyleBackColor = true;
            // 
            // ButtonCheckByPartner
            // 
            this.ButtonCheckByPartner.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.CommandManager.SetCommandItem(this.ButtonCheckByPartner, this.CommandItemCheckByPartner);
            this.ButtonCheckByPartner.Location = new System.Drawing.Point(168, 278);
            this.ButtonCheckByPartner.Margin = new System.Windows.Forms.Padding(3, 12, 3, 12);
            this.ButtonCheckByPartner.MaxTextLength = 22;
            this.ButtonCheckByPartner.Name = "ButtonCheckByPartner";
            this.ButtonCheckByPartner.Size = new System.Drawing.Size(132, 22);
            this.ButtonCheckByPartner.TabIndex = 41;
            this.ButtonCheckByPartner.Text = "マスターから自動選択(&Z)";
            this.ButtonCheckByPartner.UseVisualStyleBackColor = true;
            // 
            // RecieveAsCheckedCheckBox
            // 
            this.RecieveAsCheckedCheckBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.RecieveAsCheckedCheckBox.Location = new System.Drawing.Point(12, 246);
            this.RecieveAsCheckedCheckBox.Margin = new System.Windows.Forms.Padding(0, 12, 0, 3);
            this.RecieveAsCheckedCheckBox.MaxTextLength = 50;
            this.RecieveAsCheckedCheckBox.Name = "RecieveAsCheckedCheckBox";
            this.RecieveAsCheckedCheckBox.Size = new System.Drawing.Size(300, 20);
            this.RecieveAsCheckedCheckBox.TabIndex = 6;
            this.RecieveAsCheckedCheckBox.Text = "確認済として受信する";
            this.RecieveAsCheckedCheckBox.UseVisualStyleBackColor = true;
            // 
            // MainTable
            // 
            this.MainTable.Location = new System.Drawing.Point(12, 12);
            this.MainTable.Name = "MainTable";
            this.MainTable.Size = new System.Drawing.Size(578, 225);
            this.MainTable.TabIndex = 1;
            // 
            // UnreadDocumentDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(602, 334);
            this.Controls.Add(this.ButtonCheckByPartner);
            this.Controls.Add(this.RecieveAsCheckedCheckBox);
            this.Controls.Add(this.ButtonAllUncheck);
            this.Controls.Add(this.ButtonAllCheck);
            this.Controls.Add(this.MainTable);
            this.HelpVisible = false;
            this.Name = "UnreadDocumentDialog";
            this.OkText = "実行";
            this.Text = "新規受信";
            this.Controls.SetChildIndex(this.ButtonOK, 0);
            this.Controls.SetChildIndex(this.ButtonCancel, 0);
            this.Controls.SetChildIndex(this.ButtonHelp, 0);
            this.Controls.SetChildIndex(this.MainTable, 0);
            this.Controls.SetChildIndex(this.ButtonAllCheck, 0);
            this.Controls.SetChildIndex(this.ButtonAllUncheck, 0);
            this.Controls.SetChildIndex(this.RecieveAsCheckedCheckBox, 0);
            this.Controls.SetChildIndex(this.ButtonCheckByPartner, 0);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private TORMETO.Controls.TormetoCommandManager CommandManager;
        private UnreadDocumentTable MainTable;
        private TORMETO.Controls.TormetoButton ButtonAllCheck;
        private TORMETO.Controls.TormetoButton ButtonAllUncheck;
        private TORMETO.Controls.TormetoCommandItem CommandItemAllCheck;
        private TORMETO.Controls.TormetoCommandItem CommandItemAllUncheck;
        private TORMETO.Controls.TormetoCheckBox RecieveAsCheckedCheckBox;
        private TORMETO.Controls.TormetoButton ButtonCheckByPartner;
        private TORMETO.Controls.TormetoCommandItem CommandItemCheckByPartner;
    }
}
