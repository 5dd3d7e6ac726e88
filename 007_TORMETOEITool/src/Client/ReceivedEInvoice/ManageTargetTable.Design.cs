/*
 * Lays out a single grid docked to fill this user control and routes its five events to the
 * handlers in ManageTargetTable. Columns are not defined here; Initialize builds them at runtime.
 */
#pragma warning disable 108

namespace TORMETO.EITool.Client.ReceivedEInvoice
{
    partial class ManageTargetTable
    {
        /// <summary> 
        /// 必要なデザイナ変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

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

        #region コンポーネント デザイナで生成されたコード

        /// <summary> 
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.MainTable = new TORMETO.Controls.TormetoTable();
            this.SuspendLayout();
            // 
            // MainTable
            // 
            this.MainTable.AutoInputMode = true;
            this.MainTable.ContextMenu = null;
            this.MainTable.Dock = System.Windows.Forms.DockStyle.Fill;
            this.MainTable.HeadContextMenu = null;
            this.MainTable.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.MainTable.InputFrameMode = true;
            this.MainTable.Location = new System.Drawing.Point(0, 0);
            this.MainTable.Name = "MainTable";
            this.MainTable.SelectedMultiArea = new System.Drawing.Rectangle[0];
            this.MainTable.Size = new System.Drawing.Size(506, 150);
            this.MainTable.TabIndex = 1;
            this.MainTable.InputRowChanged += new System.EventHandler(this.MainTable_InputRowChanged);
            this.MainTable.LeaveInputRow += new TORMETO.Controls.InputRowEventHandler(this.MainTable_LeaveInputRow);
            this.MainTable.CellValueChanged += new TORMETO.Controls.EditingCellEventHandler(this.MainTable_CellValueChanged);
            this.MainTable.DemandCellData += new TORMETO.Controls.DemandCellDataEventHandler(this.MainTable_DemandCellData);
            this.MainTable.ClickCell += new TORMETO.Controls.CellEventHandler(this.MainTable_ClickCell);
            // 
            // ManageTargetTable
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.MainTable);
            this.Name = "ManageTargetTable";
            this.Size = new System.Drawing.Size(506, 150);
            this.ResumeLayout(false);

        }

        #endregion

        /// <summary>
        /// This inner grid shares its name with the dialog's field, but it is a different control.
        /// </summary>
        private TORMETO.Controls.TormetoTable MainTable;
    }
}
