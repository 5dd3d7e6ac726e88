namespace TORMETO.Pelrinix.Client.Report.SA100
{
    partial class MainForm
    {
        /// <summary> 
        /// 必要なデザイナ変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private TORMETO.Controls.TormetoCodeSet CodeSetSoko;
        private TORMETO.Controls.TormetoLabeledComboBox LabeledComboBoxCode;
        private TORMETO.Controls.TormetoCodeSet CodeSetProduct;
        private TORMETO.Pelrinix.UIParts.Label.PelrinixLabeledLabel LabeledLabelIri;
        private TORMETO.Controls.TormetoFlowLayoutPanel FlowLayoutPanel2;
        private TORMETO.Pelrinix.UIParts.Label.PelrinixLabeledLabel KikakukatabanLabel;
        private TORMETO.Controls.TormetoMultiCheckBox CheckBoxLotCondition;
        private System.Windows.Forms.ToolTip ToolTipSyohinInfo;
        private TORMETO.Controls.TormetoLabel LabelSyohinMei2;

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
        /// デザイナ サポートに必要なメソッドです。
        /// このメソッドの内容をコード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.CodeSetSoko = new TORMETO.Controls.TormetoCodeSet();
            this.LabeledComboBoxCode = new TORMETO.Controls.TormetoLabeledComboBox();
            this.CodeSetProduct = new TORMETO.Controls.TormetoCodeSet();
            this.LabeledLabelIri = new TORMETO.Pelrinix.UIParts.Label.PelrinixLabeledLabel();
            this.FlowLayoutPanel2 = new TORMETO.Controls.TormetoFlowLayoutPanel();
            this.LabelSyohinMei2 = new TORMETO.Controls.TormetoLabel();
            this.KikakukatabanLabel = new TORMETO.Pelrinix.UIParts.Label.PelrinixLabeledLabel();
            this.CheckBoxLotCondition = new TORMETO.Controls.TormetoMultiCheckBox();
            this.ToolTipSyohinInfo = new System.Windows.Forms.ToolTip(this.components);
            this.tormetoPanel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.panelInquiryTable.SuspendLayout();
            this.FlowLayoutPanel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // PelrinixInquiryTable
            // 
            this.PelrinixInquiryTable.Size = new System.Drawing.Size(815, 148);
            this.PelrinixInquiryTable.SplitterDistance = 597;
            // 
            // tormetoPanel1
            // 
            this.tormetoPanel1.Size = new System.Drawing.Size(839, 281);
            // 
            // panel2
            // 
            this.panel2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)));
            this.panel2.AutoSize = true;
            this.panel2.Controls.Add(this.CheckBoxLotCondition);
            this.panel2.Controls.Add(this.CodeSetSoko);
            this.panel2.Controls.Add(this.LabeledComboBoxCode);
            this.panel2.Controls.Add(this.CodeSetProduct);
            this.panel2.Controls.Add(this.LabeledLabelIri);
            this.panel2.Controls.Add(this.FlowLayoutPanel2);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel2.Padding = new System.Windows.Forms.Padding(0, 0, 0, 12);
            this.panel2.Size = new System.Drawing.Size(815, 109);
            this.panel2.Controls.SetChildIndex(this.FlowLayoutPanel2, 0);
            this.panel2.Controls.SetChildIndex(this.LabeledLabelIri, 0);
            this.panel2.Controls.SetChildIndex(this.CodeSetProduct, 0);
            this.panel2.Controls.SetChildIndex(this.LabeledComboBoxCode, 0);
            this.panel2.Controls.SetChildIndex(this.CodeSetSoko, 0);
            this.panel2.Controls.SetChildIndex(this.CheckBoxLotCondition, 0);
            this.panel2.Controls.SetChildIndex(this.ButtonCalc, 0);
            // 
            // ButtonCalc
            // 
            this.ButtonCalc.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)));
            this.ButtonCalc.Dock = System.Windows.Forms.DockStyle.Right;
            this.ButtonCalc.Location = new System.Drawing.Point(731, 0);
            this.ButtonCalc.TabIndex = 11;
            // 
            // panelInquiryTable
            // 
            this.panelInquiryTable.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)));
            this.panelInquiryTable.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelInquiryTable.Location = new System.Drawing.Point(12, 121);
            this.panelInquiryTable.Size = new System.Drawing.Size(815, 148);
            // 
            // FunctionBar
            // 
            this.FunctionBar.Location = new System.Drawing.Point(0, 352);
            this.FunctionBar.Size = new System.Drawing.Size(839, 24);
            // 
            // CodeSetSoko
            // 
            this.CodeSetSoko.AllowCodeTextFlags = TORMETO.Controls.AllowTextFlags.HalfNumeric;
            this.CodeSetSoko.AutoTopMargin = false;
            this.CodeSetSoko.ClientProcess = null;
            this.CodeSetSoko.FillZeroFlag = true;
            this.CodeSetSoko.GroupBoxVisible = false;
            this.CodeSetSoko.LimitLength = 6;
            this.CodeSetSoko.Location = new System.Drawing.Point(0, 0);
            this.CodeSetSoko.MaxCodeLength = 8;
            this.CodeSetSoko.MaxNameLength = 36;
            this.CodeSetSoko.Name = "CodeSetSoko";
            this.CodeSetSoko.Size = new System.Drawing.Size(402, 20);
            this.CodeSetSoko.TabIndex = 4;
            this.CodeSetSoko.Text = "倉庫(&A)";
            this.CodeSetSoko.TrimEndMode = true;
            this.CodeSetSoko.TrimStartMode = true;
            // 
            // LabeledComboBoxCode
            // 
            this.LabeledComboBoxCode.ClientProcess = null;
            this.LabeledComboBoxCode.DropDownWidth = 120;
            this.LabeledComboBoxCode.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.LabeledComboBoxCode.LabelText = "コード(&B)";
            this.LabeledComboBoxCode.Location = new System.Drawing.Point(0, 26);
            this.LabeledComboBoxCode.Name = "LabeledComboBoxCode";
            this.LabeledComboBoxCode.SelectedIndex = -1;
            this.LabeledComboBoxCode.SelectedItem = null;
            this.LabeledComboBoxCode.SelectedText = "";
            this.LabeledComboBoxCode.SelectedValue = null;
            this.LabeledComboBoxCode.Size = new System.Drawing.Size(240, 20);
            this.LabeledComboBoxCode.TabIndex = 5;
            // 
            // CodeSetProduct
            // 
            this.CodeSetProduct.AllowCodeTextFlags = TORMETO.Controls.AllowTextFlags.HalfNumeric;
            this.CodeSetProduct.AutoTopMargin = false;
            this.CodeSetProduct.ClientProcess = null;
            this.CodeSetProduct.FillZeroFlag = true;
            this.CodeSetProduct.GroupBoxVisible = false;
            this.CodeSetProduct.LimitLength = 13;
            this.CodeSetProduct.Location = new System.Drawing.Point(120, 26);
            this.CodeSetProduct.MaxCodeLength = 15;
            this.CodeSetProduct.MaxNameLength = 40;
            this.CodeSetProduct.Name = "CodeSetProduct";
            this.CodeSetProduct.Size = new System.Drawing.Size(468, 20);
            this.CodeSetProduct.TabIndex = 6;
            this.CodeSetProduct.Text = "商品コード";
            this.CodeSetProduct.TrimEndMode = true;
            this.CodeSetProduct.TrimStartMode = true;
            // 
            // LabeledLabelIri
            // 
            this.LabeledLabelIri.BorderColor = System.Drawing.SystemColors.ControlDark;
            this.LabeledLabelIri.ForeColor = System.Drawing.SystemColors.ControlText;
            this.LabeledLabelIri.LabelText = "入数";
            this.LabeledLabelIri.LabelTextTextBoxBorder = true;
            this.LabeledLabelIri.Location = new System.Drawing.Point(599, 26);
            this.LabeledLabelIri.MaxLabelLength = 10;
            this.LabeledLabelIri.MaxTextLength = 13;
            this.LabeledLabelIri.Name = "LabeledLabelIri";
            this.LabeledLabelIri.Size = new System.Drawing.Size(138, 20);
            this.LabeledLabelIri.TabIndex = 7;
            this.LabeledLabelIri.TabStop = false;
            this.LabeledLabelIri.Text = "99,999.9999";
            this.LabeledLabelIri.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.LabeledLabelIri.TextBackColor = System.Drawing.SystemColors.Control;
            this.LabeledLabelIri.TextBorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            // 
            // FlowLayoutPanel2
            // 
            this.FlowLayoutPanel2.AutoSize = true;
            this.FlowLayoutPanel2.Controls.Add(this.LabelSyohinMei2);
            this.FlowLayoutPanel2.Controls.Add(this.KikakukatabanLabel);
            this.FlowLayoutPanel2.Location = new System.Drawing.Point(184, 46);
            this.FlowLayoutPanel2.Name = "FlowLayoutPanel2";
            this.FlowLayoutPanel2.Size = new System.Drawing.Size(378, 39);
            this.FlowLayoutPanel2.TabIndex = 12;
            // 
            // LabelSyohinMei2
            // 
            this.FlowLayoutPanel2.SetFlowBreak(this.LabelSyohinMei2, true);
            this.LabelSyohinMei2.Location = new System.Drawing.Point(0, 0);
            this.LabelSyohinMei2.MaxTextLength = 63;
            this.LabelSyohinMei2.Name = "LabelSyohinMei2";
            this.LabelSyohinMei2.Size = new System.Drawing.Size(378, 20);
            this.LabelSyohinMei2.TabIndex = 10;
            this.LabelSyohinMei2.Text = "123456789012345678901234567890";
            this.LabelSyohinMei2.Paint += new System.Windows.Forms.PaintEventHandler(this.LabelSyohinMei2_Paint);
            // 
            // KikakukatabanLabel
            // 
            this.KikakukatabanLabel.BorderColor = System.Drawing.SystemColors.ControlText;
            this.FlowLayoutPanel2.SetFlowBreak(this.KikakukatabanLabel, true);
            this.KikakukatabanLabel.ForeColor = System.Drawing.SystemColors.ControlText;
            this.KikakukatabanLabel.LabelTextTextBoxBorder = true;
            this.KikakukatabanLabel.Location = new System.Drawing.Point(0, 19);
            this.KikakukatabanLabel.MaxLabelLength = 0;
            this.KikakukatabanLabel.MaxTextLength = 63;
            this.KikakukatabanLabel.Name = "KikakukatabanLabel";
            this.KikakukatabanLabel.Size = new System.Drawing.Size(378, 20);
            this.KikakukatabanLabel.TabIndex = 6;
            this.KikakukatabanLabel.TabStop = false;
            this.KikakukatabanLabel.Text = "123456789012345678901234567890123456  1234567  12345";
            this.KikakukatabanLabel.TextBackColor = System.Drawing.SystemColors.Control;
            this.KikakukatabanLabel.TextBorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            // 
            // CheckBoxLotCondition
            // 
            this.CheckBoxLotCondition.AutoTopMargin = false;
            this.CheckBoxLotCondition.ClientProcess = null;
            this.CheckBoxLotCondition.GroupBoxVisible = false;
            this.CheckBoxLotCondition.ItemList.Add(new TORMETO.Controls.TormetoMultiCheckBox.Item("0", "ロット別集計する", 20, ""));
            this.CheckBoxLotCondition.Location = new System.Drawing.Point(0, 77);
            this.CheckBoxLotCondition.Name = "CheckBoxLotCondition";
            this.CheckBoxLotCondition.SelectedIndices = new int[0];
            this.CheckBoxLotCondition.SelectedItems = new TORMETO.Controls.TormetoMultiCheckBox.Item[0];
            this.CheckBoxLotCondition.Size = new System.Drawing.Size(270, 20);
            this.CheckBoxLotCondition.TabIndex = 9;
            this.CheckBoxLotCondition.Text = "集計方法(&C)";
            this.CheckBoxLotCondition.XMargin = 15;
            this.CheckBoxLotCondition.YMargin = 0;
            this.CheckBoxLotCondition.SelectedValueChanged += new System.EventHandler(this.CheckBoxLotCondition_SelectedValueChanged);
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(839, 398);
            this.MinimumSize = new System.Drawing.Size(855, 436);
            this.Name = "MainForm";
            this.PrintSupport = false;
            this.ProgressBarVisible = true;
            this.ReferVisible = true;
            this.SplitterDistance = 597;
            this.Text = "在庫数の照会";
            this.ZoomVisible = true;
            this.Controls.SetChildIndex(this.FunctionBar, 0);
            this.Controls.SetChildIndex(this.tormetoPanel1, 0);
            this.tormetoPanel1.ResumeLayout(false);
            this.tormetoPanel1.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.panelInquiryTable.ResumeLayout(false);
            this.FlowLayoutPanel2.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }



        #endregion
    }
}
