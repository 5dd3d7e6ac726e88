/*
 * Builds the dialog's layout: a target table sits above two bulk-selection buttons, and each
 * button is bound to its own command item, so a click raises CommandManager_Command with that
 * item. The inherited OK, Cancel and Help buttons get no command item, and Help is hidden. Dispose
 * releases the designer container that owns the command manager.
 */
#pragma warning disable 108

namespace TORMETO.EITool.Client.ReceivedEInvoice
{
    partial class ManageTargetDialog
    {
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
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

        #region Windows フォーム デザイナで生成されたコード

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.MainTable = new TORMETO.EITool.Client.ReceivedEInvoice.ManageTargetTable();
            this.ButtonAllCheck = new TORMETO.Controls.TormetoButton();
            this.ButtonAllUncheck = new TORMETO.Controls.TormetoButton();
            this.CommandManager = new TORMETO.Controls.TormetoCommandManager(this.components);
            this.CommandItemAllCheck = new TORMETO.Controls.TormetoCommandItem();
            this.CommandItemAllUncheck = new TORMETO.Controls.TormetoCommandItem();
            this.SuspendLayout();
            // 
            // ButtonOK
            // 
            this.CommandManager.SetCommandItem(this.ButtonOK, null);
            this.ButtonOK.Location = new System.Drawing.Point(280, 251);
            this.ButtonOK.Text = "実行(F5)";
            // 
            // ButtonCancel
            // 
            this.CommandManager.SetCommandItem(this.ButtonCancel, null);
            this.ButtonCancel.Location = new System.Drawing.Point(358, 251);
            // 
            // ButtonHelp
            // 
            this.CommandManager.SetCommandItem(this.ButtonHelp, null);
            this.ButtonHelp.Location = new System.Drawing.Point(358, 251);
            // 
            // MainTable
            // 
            this.MainTable.Location = new System.Drawing.Point(12, 12);
            this.MainTable.Name = "MainTable";
            this.MainTable.Size = new System.Drawing.Size(418, 224);
            this.MainTable.TabIndex = 0;
            // 
            // ButtonAllCheck
            // 
            this.ButtonAllCheck.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            this.CommandManager.SetCommandItem(this.ButtonAllCheck, this.CommandItemAllCheck);
            this.ButtonAllCheck.Location = new System.Drawing.Point(12, 251);
            this.ButtonAllCheck.Margin = new System.Windows.Forms.Padding(3, 12, 3, 12);
            this.ButtonAllCheck.Name = "ButtonAllCheck";
            this.ButtonAllCheck.Size = new System.Drawing.Size(72, 22);
            this.ButtonAllCheck.TabIndex = 11;
            this.ButtonAllCheck.Text = "全選択(&C)";
            this.ButtonAllCheck.UseVisualStyleBackColor = true;
            // 
            // ButtonAllUncheck
            // 
            this.ButtonAllUncheck.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            this.CommandManager.SetCommandItem(this.ButtonAllUncheck, this.CommandItemAllUncheck);
            this.ButtonAllUncheck.Location = new System.Drawing.Point(90, 251);
            this.ButtonAllUncheck.Margin = new System.Windows.Forms.Padding(3, 12, 3, 12);
            this.ButtonAllUncheck.Name = "ButtonAllUncheck";
            this.ButtonAllUncheck.Size = new System.Drawing.Size(72, 22);
            this.ButtonAllUncheck.TabIndex = 21;
            this.ButtonAllUncheck.Text = "全解除(&U)";
            this.ButtonAllUncheck.UseVisualStyleBackColor = true;
            // 
            // CommandManager
            // 
            this.CommandManager.CommandItems.AddRange(new TORMETO.Controls.TormetoCommandItem[] {
            this.CommandItemAllCheck,
            this.CommandItemAllUncheck});
            this.CommandManager.Parent = this;
            this.CommandManager.Command += new System.EventHandler<TORMETO.Controls.CommandItemEventArgs>(this.CommandManager_Command);
            // 
            // ManageTargetDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(442, 307);
            this.Controls.Add(this.MainTable);
            this.Controls.Add(this.ButtonAllUncheck);
            this.Controls.Add(this.ButtonAllCheck);
            this.HelpVisible = false;
            this.Name = "ManageTargetDialog";
            this.OkText = "実行";
            this.Text = "受信先の管理";
            this.Controls.SetChildIndex(this.ButtonOK, 0);
            this.Controls.SetChildIndex(this.ButtonCancel, 0);
            this.Controls.SetChildIndex(this.ButtonHelp, 0);
            this.Controls.SetChildIndex(this.ButtonAllCheck, 0);
            this.Controls.SetChildIndex(this.ButtonAllUncheck, 0);
            this.Controls.SetChildIndex(this.MainTable, 0);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        /// <summary>
        /// This is the custom ManageTargetTable user control that wraps the actual grid, not the
        /// grid itself.
        /// </summary>
        private ManageTargetTable MainTable;
        private TORMETO.Controls.TormetoButton ButtonAllCheck;
        private TORMETO.Controls.TormetoButton ButtonAllUncheck;
        private TORMETO.Controls.TormetoCommandManager CommandManager;
        private TORMETO.Controls.TormetoCommandItem CommandItemAllCheck;
        private TORMETO.Controls.TormetoCommandItem CommandItemAllUncheck;
    }
}
