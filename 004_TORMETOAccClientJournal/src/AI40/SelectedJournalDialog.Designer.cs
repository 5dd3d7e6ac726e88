namespace TORMETO.Acc.Client.Journal.AI40
{
    partial class SelectedJournalDialog
    {
        /// <summary>
        /// 必要なデザイナー変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースを破棄する場合は true を指定し、その他の場合は false を指定します。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows フォーム デザイナーで生成されたコード

        private void InitializeComponent()
        {
            this.SplitContainer = new TORMETO.Controls.TormetoSplitContainer();
            this.LabelSelect = new TORMETO.Controls.TormetoLabel();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.ListViewSelectedJournal = new TORMETO.Controls.TormetoListView();
            this.tormetoPanel1 = new TORMETO.Controls.TormetoPanel();
            this.ButtonCancels = new TORMETO.Controls.TormetoButton();
            this.ButtonSetting = new TORMETO.Controls.TormetoButton();
            this.MgrNameLabel = new TORMETO.Controls.TormetoLabel();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.ViewDenp = new AI40Table();
            this.SelectedViewWorker = new System.ComponentModel.BackgroundWorker();
            ((System.ComponentModel.ISupportInitialize)(this.SplitContainer)).BeginInit();
            this.SplitContainer.Panel1.SuspendLayout();
            this.SplitContainer.Panel2.SuspendLayout();
            this.SplitContainer.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.tormetoPanel1.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // ButtonOK
            // 
            this.ButtonOK.Location = new System.Drawing.Point(1158, 397);
            this.ButtonOK.TabStop = false;
            this.ButtonOK.Visible = false;
            // 
            // ButtonCancel
            // 
            this.ButtonCancel.Location = new System.Drawing.Point(1158, 397);
            // 
            // ButtonHelp
            // 
            this.ButtonHelp.Location = new System.Drawing.Point(1158, 397);
            // 
            // SplitContainer
            // 
            this.SplitContainer.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.SplitContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.SplitContainer.Location = new System.Drawing.Point(0, 0);
            this.SplitContainer.Name = "SplitContainer";
            // 
            // SplitContainer.Panel1
            // 
            this.SplitContainer.Panel1.Controls.Add(this.LabelSelect);
            this.SplitContainer.Panel1.Controls.Add(this.tableLayoutPanel1);
            this.SplitContainer.Panel1.Padding = new System.Windows.Forms.Padding(12, 32, 3, 12);
            // 
            // SplitContainer.Panel2
            // 
            this.SplitContainer.Panel2.Controls.Add(this.MgrNameLabel);
            this.SplitContainer.Panel2.Controls.Add(this.tableLayoutPanel2);
            this.SplitContainer.Panel2.Padding = new System.Windows.Forms.Padding(3, 12, 12, 12);
            this.SplitContainer.Size = new System.Drawing.Size(1242, 431);
            this.SplitContainer.SplitterDistance = 280;
            this.SplitContainer.TabIndex = 4;
            // 
            // LabelSelect
            // 
            this.LabelSelect.Location = new System.Drawing.Point(15, 12);
            this.LabelSelect.Name = "LabelSelect";
            this.LabelSelect.Size = new System.Drawing.Size(120, 20);
            this.LabelSelect.TabIndex = 0;
            this.LabelSelect.Text = "仕訳選択(&D)";
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 1;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Controls.Add(this.ListViewSelectedJournal, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.tormetoPanel1, 0, 1);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(12, 32);
            this.tableLayoutPanel1.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 2;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 44.70284F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 55.29716F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(265, 387);
            this.tableLayoutPanel1.TabIndex = 0;
            // 
            // ListViewSelectedJournal
            // 
            this.ListViewSelectedJournal.AllowDrop = true;
            this.ListViewSelectedJournal.DeactiveSelectionBackColor = System.Drawing.Color.Empty;
            this.ListViewSelectedJournal.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ListViewSelectedJournal.FullRowSelect = true;
            this.ListViewSelectedJournal.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.ListViewSelectedJournal.HideSelection = false;
            this.ListViewSelectedJournal.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.ListViewSelectedJournal.Location = new System.Drawing.Point(3, 3);
            this.ListViewSelectedJournal.MultiSelect = false;
            this.ListViewSelectedJournal.Name = "ListViewSelectedJournal";
            this.ListViewSelectedJournal.Size = new System.Drawing.Size(259, 166);
            this.ListViewSelectedJournal.TabIndex = 1;
            this.ListViewSelectedJournal.UseCompatibleStateImageBehavior = false;
            this.ListViewSelectedJournal.View = System.Windows.Forms.View.Details;
            this.ListViewSelectedJournal.SelectedIndexChanged += new System.EventHandler(this.ListViewSelectedJournal_SelectedIndexChanged);
            // 
            // tormetoPanel1
            // 
            this.tormetoPanel1.Controls.Add(this.ButtonCancels);
            this.tormetoPanel1.Controls.Add(this.ButtonSetting);
            this.tormetoPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tormetoPanel1.Location = new System.Drawing.Point(0, 172);
            this.tormetoPanel1.Margin = new System.Windows.Forms.Padding(0);
            this.tormetoPanel1.Name = "tormetoPanel1";
            this.tormetoPanel1.Size = new System.Drawing.Size(265, 215);
            this.tormetoPanel1.TabIndex = 3;
            // 
            // ButtonCancels
            // 
            this.ButtonCancels.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.ButtonCancels.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.ButtonCancels.Location = new System.Drawing.Point(81, 182);
            this.ButtonCancels.Name = "ButtonCancels";
            this.ButtonCancels.Size = new System.Drawing.Size(72, 22);
            this.ButtonCancels.TabIndex = 4;
            this.ButtonCancels.Text = "キャンセル";
            this.ButtonCancels.UseVisualStyleBackColor = true;
            // 
            // ButtonSetting
            // 
            this.ButtonSetting.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.ButtonSetting.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.ButtonSetting.Location = new System.Drawing.Point(2, 182);
            this.ButtonSetting.Name = "ButtonSetting";
            this.ButtonSetting.Size = new System.Drawing.Size(72, 22);
            this.ButtonSetting.TabIndex = 3;
            this.ButtonSetting.Text = "設定(F5)";
            this.ButtonSetting.UseVisualStyleBackColor = true;
            // 
            // MgrNameLabel
            // 
            this.MgrNameLabel.ForeColor = System.Drawing.SystemColors.Highlight;
            this.MgrNameLabel.Location = new System.Drawing.Point(3, 12);
            this.MgrNameLabel.MaxTextLength = 40;
            this.MgrNameLabel.Name = "MgrNameLabel";
            this.MgrNameLabel.Size = new System.Drawing.Size(240, 20);
            this.MgrNameLabel.TabIndex = 6;
            this.MgrNameLabel.UseDisabledColor = false;
            // 
            // tableLayoutPanel2
            // 
            this.tableLayoutPanel2.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tableLayoutPanel2.ColumnCount = 1;
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel2.Controls.Add(this.ViewDenp, 0, 0);
            this.tableLayoutPanel2.Location = new System.Drawing.Point(3, 32);
            this.tableLayoutPanel2.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            this.tableLayoutPanel2.RowCount = 1;
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel2.Size = new System.Drawing.Size(943, 403);
            this.tableLayoutPanel2.TabIndex = 0;
            // 
            // ViewDenp
            // 
            this.ViewDenp.AllowDrop = true;
            this.ViewDenp.AutoInputMode = true;
            this.ViewDenp.BodyTextHeight = 2F;
            this.ViewDenp.ContextMenu = null;
            this.ViewDenp.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ViewDenp.FootTextHeight = 1F;
            this.ViewDenp.HeadContextMenu = null;
            this.ViewDenp.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.ViewDenp.InputFrameMode = true;
            this.ViewDenp.Location = new System.Drawing.Point(3, 3);
            this.ViewDenp.Name = "ViewDenp";
            this.ViewDenp.SelectColumnsMode = true;
            this.ViewDenp.SelectedMultiArea = new System.Drawing.Rectangle[0];
            this.ViewDenp.Size = new System.Drawing.Size(937, 397);
            this.ViewDenp.TabIndex = 2;
            this.ViewDenp.VScrollAlwaysVisible = true;
            this.ViewDenp.DemandCellData += new TORMETO.Controls.DemandCellDataEventHandler(this.ViewDenp_DemandCellData);
            // 
            // SelectedViewWorker
            // 
            this.SelectedViewWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(this.SelectedViewWorker_DoWork);
            this.SelectedViewWorker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.SelectedViewWorker_RunWorkerCompleted);
            // 
            // SelectedJournalDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelVisible = false;
            this.ClientSize = new System.Drawing.Size(1242, 453);
            this.Controls.Add(this.SplitContainer);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Sizable;
            this.HelpVisible = false;
            this.MinimumSize = new System.Drawing.Size(1242, 314);
            this.Name = "SelectedJournalDialog";
            this.ShowIcon = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
            this.Text = "仕訳選択";
            this.Controls.SetChildIndex(this.ButtonOK, 0);
            this.Controls.SetChildIndex(this.ButtonCancel, 0);
            this.Controls.SetChildIndex(this.ButtonHelp, 0);
            this.Controls.SetChildIndex(this.SplitContainer, 0);
            this.SplitContainer.Panel1.ResumeLayout(false);
            this.SplitContainer.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.SplitContainer)).EndInit();
            this.SplitContainer.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tormetoPanel1.ResumeLayout(false);
            this.tableLayoutPanel2.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private TORMETO.Controls.TormetoSplitContainer SplitContainer;
        private System.ComponentModel.BackgroundWorker SelectedViewWorker;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private TORMETO.Controls.TormetoListView ListViewSelectedJournal;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
        private AI40Table ViewDenp;
        private TORMETO.Controls.TormetoPanel tormetoPanel1;
        private TORMETO.Controls.TormetoButton ButtonCancels;
        private TORMETO.Controls.TormetoButton ButtonSetting;
        private TORMETO.Controls.TormetoLabel MgrNameLabel;
        private TORMETO.Controls.TormetoLabel LabelSelect;
    }
}
