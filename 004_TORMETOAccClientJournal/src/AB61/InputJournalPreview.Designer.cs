namespace TORMETO.Acc.Client.Journal.AB61
{
    partial class InputJournalPreview
    {
        /// <summary>デザイナー変数</summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>使用中のリソースをすべてクリーンアップします。</summary>
        /// <param name="disposing">マネージ リソースを破棄する場合は true</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region コンポーネント デザイナーで生成されたコード

        /// <summary>デザイナー サポートに必要なメソッド</summary>
        private void InitializeComponent()
        {
            this.MainTable = new TORMETO.Controls.TormetoTable();
            this.SuspendLayout();
            // 
            // MainTable
            // 
            this.MainTable.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.MainTable.BodyRowCount = 2;
            this.MainTable.ContextMenu = null;
            this.MainTable.HeadContextMenu = null;
            this.MainTable.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.MainTable.Location = new System.Drawing.Point(0, 0);
            this.MainTable.Margin = new System.Windows.Forms.Padding(0);
            this.MainTable.Name = "MainTable";
            this.MainTable.SelectedMultiArea = new System.Drawing.Rectangle[0];
            this.MainTable.Size = new System.Drawing.Size(755, 127);
            this.MainTable.TabIndex = 1;
            this.MainTable.DemandCellData += new TORMETO.Controls.DemandCellDataEventHandler(this.MainTable_DemandCellData);
            this.MainTable.SizeChanged += new System.EventHandler(this.MainTable_SizeChanged);
            // 
            // InputJournalPreview
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.MainTable);
            this.Name = "InputJournalPreview";
            this.Size = new System.Drawing.Size(755, 127);
            this.ResumeLayout(false);
        }

        #endregion

        private TORMETO.Controls.TormetoTable MainTable;
    }
}
