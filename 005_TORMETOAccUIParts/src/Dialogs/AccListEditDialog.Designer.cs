namespace TORMETO.Acc.UIParts.Dialogs
{
    partial class AccListEditDialog
    {
        /// <summary>
        /// 必要なデザイナー変数です。
        /// </summary>
        private System.ComponentModel.IContainer components;

        private TORMETO.Controls.TormetoMultiRadioButton MultiRadioButton;
        private TORMETO.Controls.TormetoLabel Label;
        private TORMETO.Controls.TormetoTable Table;
        private TORMETO.Controls.TormetoFlowLayoutPanel FlowLayoutPanel;
        private TORMETO.Controls.TormetoLabeledTextBox LabeledTextBoxPatternName;
        private TORMETO.Controls.TormetoButton ButtonDelete;
        private TORMETO.Controls.TormetoButton ButtonBatchInsert;
        private TORMETO.Controls.TormetoButton ButtonBatchClear;
        private TORMETO.Controls.TormetoFlowLayoutPanel FlowLayoutPanelEditButtons;
        private System.Windows.Forms.ContextMenuStrip ContextMenuTable;
        private System.Windows.Forms.ToolStripMenuItem ContextMenuInsert;
        private System.Windows.Forms.ToolStripMenuItem ContextMenuDelete;
        private System.Windows.Forms.ToolStripMenuItem ContextMenuTrim;
        private TORMETO.Controls.TormetoAccordionButton AccordionButtonSearch;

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

        /// <summary>
        /// デザイナー サポートに必要なメソッドです。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.FlowLayoutPanel = new TORMETO.Controls.TormetoFlowLayoutPanel();
            this.LabeledTextBoxPatternName = new TORMETO.Controls.TormetoLabeledTextBox();
            this.MultiRadioButton = new TORMETO.Controls.TormetoMultiRadioButton();
            this.Label = new TORMETO.Controls.TormetoLabel();
            this.Table = new TORMETO.Controls.TormetoTable();
            this.ButtonDelete = new TORMETO.Controls.TormetoButton();
            this.ButtonBatchInsert = new TORMETO.Controls.TormetoButton();
            this.ButtonBatchClear = new TORMETO.Controls.TormetoButton();
            this.FlowLayoutPanelEditButtons = new TORMETO.Controls.TormetoFlowLayoutPanel();
            this.ContextMenuTable = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.ContextMenuInsert = new System.Windows.Forms.ToolStripMenuItem();
            this.ContextMenuDelete = new System.Windows.Forms.ToolStripMenuItem();
            this.ContextMenuTrim = new System.Windows.Forms.ToolStripMenuItem();
            this.AccordionButtonSearch = new TORMETO.Controls.TormetoAccordionButton(this.components);
            this.FlowLayoutPanel.SuspendLayout();
            this.FlowLayoutPanelEditButtons.SuspendLayout();
            this.ContextMenuTable.SuspendLayout();
            this.SuspendLayout();
            // 
            // ButtonOK
            // 
            this.ButtonOK.Location = new System.Drawing.Point(587, 379);
            this.ButtonOK.TabIndex = 2;
            this.ButtonOK.Text = "登録(F5)";
            // 
            // ButtonCancel
            // 
            this.ButtonCancel.Location = new System.Drawing.Point(665, 379);
            this.ButtonCancel.TabIndex = 3;
            // 
            // ButtonHelp
            // 
            this.ButtonHelp.Location = new System.Drawing.Point(665, 388);
            // 
            // FlowLayoutPanel
            // 
            this.FlowLayoutPanel.AutoSize = true;
            this.FlowLayoutPanel.Controls.Add(this.LabeledTextBoxPatternName);
            this.FlowLayoutPanel.Controls.Add(this.MultiRadioButton);
            this.FlowLayoutPanel.Controls.Add(this.Label);
            this.FlowLayoutPanel.Location = new System.Drawing.Point(12, 10);
            this.FlowLayoutPanel.Margin = new System.Windows.Forms.Padding(0, 1, 0, 0);
            this.FlowLayoutPanel.Name = "FlowLayoutPanel";
            this.FlowLayoutPanel.Size = new System.Drawing.Size(336, 77);
            this.FlowLayoutPanel.TabIndex = 0;
            // 
            // LabeledTextBoxPatternName
            // 
            this.LabeledTextBoxPatternName.ClientProcess = null;
            this.FlowLayoutPanel.SetFlowBreak(this.LabeledTextBoxPatternName, true);
            this.LabeledTextBoxPatternName.ImeMode = System.Windows.Forms.ImeMode.Hiragana;
            this.LabeledTextBoxPatternName.LabelText = "部門パターン名(&P)";
            this.LabeledTextBoxPatternName.LimitLength = 30;
            this.LabeledTextBoxPatternName.Location = new System.Drawing.Point(0, 0);
            this.LabeledTextBoxPatternName.MaxTextLength = 36;
            this.LabeledTextBoxPatternName.Name = "LabeledTextBoxPatternName";
            this.LabeledTextBoxPatternName.Size = new System.Drawing.Size(336, 20);
            this.LabeledTextBoxPatternName.TabIndex = 0;
            this.LabeledTextBoxPatternName.TrimEndMode = true;
            // 
            // MultiRadioButton
            // 
            this.MultiRadioButton.AutoTopMargin = false;
            this.MultiRadioButton.BindingEntity = null;
            this.MultiRadioButton.ClientProcess = null;
            this.FlowLayoutPanel.SetFlowBreak(this.MultiRadioButton, true);
            this.MultiRadioButton.ItemList.Add(new TORMETO.Controls.TormetoMultiRadioButton.Item("0", "４部門", 11, ""));
            this.MultiRadioButton.ItemList.Add(new TORMETO.Controls.TormetoMultiRadioButton.Item("0", "６部門", 11, ""));
            this.MultiRadioButton.ItemList.Add(new TORMETO.Controls.TormetoMultiRadioButton.Item("0", "８部門", 11, ""));
            this.MultiRadioButton.Location = new System.Drawing.Point(0, 19);
            this.MultiRadioButton.MaxTextLength = 36;
            this.MultiRadioButton.Name = "MultiRadioButton";
            this.MultiRadioButton.Size = new System.Drawing.Size(336, 20);
            this.MultiRadioButton.TabIndex = 1;
            this.MultiRadioButton.TargetProperty = null;
            this.MultiRadioButton.Text = "部門数の選択(&N)";
            this.MultiRadioButton.SelectedValueChanged += new System.EventHandler(this.MultiRadioButton_SelectedValueChanged);
            // 
            // Label
            // 
            this.Label.Location = new System.Drawing.Point(0, 57);
            this.Label.Name = "Label";
            this.Label.Size = new System.Drawing.Size(120, 20);
            this.Label.TabIndex = 2;
            this.Label.Text = "部門(&B):";
            this.FlowLayoutPanel.SetTopBlank(this.Label, 1);
            // 
            // Table
            // 
            this.Table.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.Table.AutoInputMode = true;
            this.Table.ContextMenu = null;
            this.Table.DataRowCount = 999;
            this.Table.HeadContextMenu = null;
            this.Table.HeadTextHeight = 2F;
            this.Table.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.Table.InputFrameMode = true;
            this.Table.Location = new System.Drawing.Point(12, 90);
            this.Table.Name = "Table";
            this.Table.SelectedMultiArea = new System.Drawing.Rectangle[0];
            this.Table.SelectRowMode = false;
            this.Table.Size = new System.Drawing.Size(725, 274);
            this.Table.TabIndex = 1;
            this.Table.VScrollAlwaysVisible = true;
            this.Table.ClickRefButton += new TORMETO.Controls.CellEventHandler(this.Table_ClickRefButton);
            this.Table.ValidatingCell += new TORMETO.Controls.CancelCellEventHandler(this.Table_ValidatingCell);
            this.Table.DemandCellData += new TORMETO.Controls.DemandCellDataEventHandler(this.Table_DemandCellData);
            // 
            // ButtonDelete
            // 
            this.ButtonDelete.Location = new System.Drawing.Point(0, 0);
            this.ButtonDelete.Margin = new System.Windows.Forms.Padding(0, 0, 6, 0);
            this.ButtonDelete.MaxTextLength = 20;
            this.ButtonDelete.Name = "ButtonDelete";
            this.ButtonDelete.Size = new System.Drawing.Size(120, 22);
            this.ButtonDelete.TabIndex = 0;
            this.ButtonDelete.Text = "このパターンを削除(&D)";
            this.ButtonDelete.UseVisualStyleBackColor = true;
            this.ButtonDelete.Click += new System.EventHandler(this.ButtonDelete_Click);
            // 
            // ButtonBatchInsert
            // 
            this.ButtonBatchInsert.Location = new System.Drawing.Point(125, 0);
            this.ButtonBatchInsert.Margin = new System.Windows.Forms.Padding(0, 0, 6, 0);
            this.ButtonBatchInsert.MaxTextLength = 14;
            this.ButtonBatchInsert.Name = "ButtonBatchInsert";
            this.ButtonBatchInsert.Size = new System.Drawing.Size(84, 22);
            this.ButtonBatchInsert.TabIndex = 1;
            this.ButtonBatchInsert.Text = "一括設定(&S)...";
            this.ButtonBatchInsert.UseVisualStyleBackColor = true;
            this.ButtonBatchInsert.Click += new System.EventHandler(this.ButtonBatchInsert_Click);
            // 
            // ButtonBatchClear
            // 
            this.ButtonBatchClear.Location = new System.Drawing.Point(214, 0);
            this.ButtonBatchClear.Margin = new System.Windows.Forms.Padding(0, 0, 6, 0);
            this.ButtonBatchClear.MaxTextLength = 14;
            this.ButtonBatchClear.Name = "ButtonBatchClear";
            this.ButtonBatchClear.Size = new System.Drawing.Size(84, 22);
            this.ButtonBatchClear.TabIndex = 2;
            this.ButtonBatchClear.Text = "一括クリア(&C)";
            this.ButtonBatchClear.UseVisualStyleBackColor = true;
            this.ButtonBatchClear.Click += new System.EventHandler(this.ButtonBatchClear_Click);
            // 
            // FlowLayoutPanelEditButtons
            // 
            this.FlowLayoutPanelEditButtons.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.FlowLayoutPanelEditButtons.AutoSize = true;
            this.FlowLayoutPanelEditButtons.Controls.Add(this.ButtonDelete);
            this.FlowLayoutPanelEditButtons.Controls.Add(this.ButtonBatchInsert);
            this.FlowLayoutPanelEditButtons.Controls.Add(this.ButtonBatchClear);
            this.FlowLayoutPanelEditButtons.Location = new System.Drawing.Point(12, 379);
            this.FlowLayoutPanelEditButtons.Margin = new System.Windows.Forms.Padding(0, 12, 0, 12);
            this.FlowLayoutPanelEditButtons.Name = "FlowLayoutPanelEditButtons";
            this.FlowLayoutPanelEditButtons.Size = new System.Drawing.Size(304, 22);
            this.FlowLayoutPanelEditButtons.TabIndex = 4;
            // 
            // ContextMenuTable
            // 
            this.ContextMenuTable.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ContextMenuInsert,
            this.ContextMenuDelete,
            this.ContextMenuTrim});
            this.ContextMenuTable.Name = "ContextMenuTable";
            this.ContextMenuTable.Size = new System.Drawing.Size(167, 70);
            // 
            // ContextMenuInsert
            // 
            this.ContextMenuInsert.Name = "ContextMenuInsert";
            this.ContextMenuInsert.Size = new System.Drawing.Size(166, 22);
            this.ContextMenuInsert.Text = "挿入(&I)...";
            this.ContextMenuInsert.Click += new System.EventHandler(this.ContextMenuInsert_Click);
            // 
            // ContextMenuDelete
            // 
            this.ContextMenuDelete.Name = "ContextMenuDelete";
            this.ContextMenuDelete.Size = new System.Drawing.Size(166, 22);
            this.ContextMenuDelete.Text = "削除(&D)...";
            this.ContextMenuDelete.Click += new System.EventHandler(this.ContextMenuDelete_Click);
            // 
            // ContextMenuTrim
            // 
            this.ContextMenuTrim.Name = "ContextMenuTrim";
            this.ContextMenuTrim.Size = new System.Drawing.Size(166, 22);
            this.ContextMenuTrim.Text = "空白を詰める(&T)";
            this.ContextMenuTrim.Click += new System.EventHandler(this.ContextMenuTrim_Click);
            // 
            // AccordionButtonSearch
            // 
            this.AccordionButtonSearch.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.AccordionButtonSearch.Expanded = false;
            this.AccordionButtonSearch.Location = new System.Drawing.Point(668, 65);
            this.AccordionButtonSearch.Name = "AccordionButtonSearch";
            this.AccordionButtonSearch.Size = new System.Drawing.Size(72, 22);
            this.AccordionButtonSearch.TabIndex = 0;
            this.AccordionButtonSearch.TabStop = false;
            this.AccordionButtonSearch.Text = "検索(&Q)";
            this.AccordionButtonSearch.UseVisualStyleBackColor = true;
            this.AccordionButtonSearch.Click += new System.EventHandler(this.AccordionButtonSearch_Click);
            // 
            // AccListEditDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoStartPosition = false;
            this.ClientSize = new System.Drawing.Size(749, 422);
            this.Controls.Add(this.AccordionButtonSearch);
            this.Controls.Add(this.FlowLayoutPanelEditButtons);
            this.Controls.Add(this.FlowLayoutPanel);
            this.Controls.Add(this.Table);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Sizable;
            this.HelpVisible = false;
            this.MinimumSize = new System.Drawing.Size(765, 460);
            this.Name = "AccListEditDialog";
            this.OkText = "登録";
            this.ShowIcon = false;
            this.StatusBarVisible = false;
            this.Text = "部門選択";
            this.Controls.SetChildIndex(this.Table, 0);
            this.Controls.SetChildIndex(this.ButtonOK, 0);
            this.Controls.SetChildIndex(this.ButtonCancel, 0);
            this.Controls.SetChildIndex(this.ButtonHelp, 0);
            this.Controls.SetChildIndex(this.FlowLayoutPanel, 0);
            this.Controls.SetChildIndex(this.FlowLayoutPanelEditButtons, 0);
            this.Controls.SetChildIndex(this.AccordionButtonSearch, 0);
            this.FlowLayoutPanel.ResumeLayout(false);
            this.FlowLayoutPanelEditButtons.ResumeLayout(false);
            this.ContextMenuTable.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
