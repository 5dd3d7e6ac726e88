namespace TORMETO.Pelrinix.Client.Report.SA300
{
    partial class MainForm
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

        #region デザイナで生成されたコード

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。コードエディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.RangeDate = new TORMETO.Controls.TormetoRangeDate();
            this.CodeSetSoko = new TORMETO.Controls.TormetoCodeSet();
            this.tormetoFlowLayoutPanel1 = new TORMETO.Controls.TormetoFlowLayoutPanel();
            this.CodeSetProduct = new TORMETO.Controls.TormetoCodeSet();
            this.SyohinLabel1 = new TORMETO.Pelrinix.UIParts.Label.PelrinixLabeledLabel();
            this.FlowLayoutPanel2 = new TORMETO.Controls.TormetoFlowLayoutPanel();
            this.LabelSyohinMei2 = new TORMETO.Controls.TormetoLabel();
            this.KikakukatabanLabel = new TORMETO.Pelrinix.UIParts.Label.PelrinixLabeledLabel();
            this.LabeledLabelIrisu = new TORMETO.Pelrinix.UIParts.Label.PelrinixLabeledLabel();
            this.LabeledLabelLocationNumber = new TORMETO.Pelrinix.UIParts.Label.PelrinixLabeledLabel();
            this.CheckBoxLotCondition = new TORMETO.Controls.TormetoMultiCheckBox();
            this.LabelLotNo = new TORMETO.Pelrinix.UIParts.Label.PelrinixLabeledLabel();
            this.RangeTextBoxLotNo = new TORMETO.Pelrinix.UIParts.Code.PelrinixRangeCodeSet();
            this.CommandSelectMode = new TORMETO.Controls.TormetoCommandItem();
            this.FunctionSelectMode = new TORMETO.Controls.TormetoFunctionCommand();
            this.ToolTipSyohinInfo = new System.Windows.Forms.ToolTip(this.components);
            this.tormetoPanel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.panelInquiryTable.SuspendLayout();
            this.tormetoFlowLayoutPanel1.SuspendLayout();
            this.FlowLayoutPanel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // PelrinixInquiryTable
            // 
            this.PelrinixInquiryTable.Margin = new System.Windows.Forms.Padding(0);
            this.PelrinixInquiryTable.Size = new System.Drawing.Size(1274, 378);
            this.PelrinixInquiryTable.SplitterDistance = 597;
            this.PelrinixInquiryTable.TabIndex = 8;
            // 
            // tormetoPanel1
            // 
            this.tormetoPanel1.Size = new System.Drawing.Size(1298, 649);
            // 
            // panel2
            // 
            this.panel2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)));
            this.panel2.AutoSize = true;
            this.panel2.Controls.Add(this.tormetoFlowLayoutPanel1);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel2.Size = new System.Drawing.Size(1274, 247);
            this.panel2.TabIndex = 0;
            this.panel2.Controls.SetChildIndex(this.tormetoFlowLayoutPanel1, 0);
            this.panel2.Controls.SetChildIndex(this.ButtonCalc, 0);
            // 
            // ButtonCalc
            // 
            this.ButtonCalc.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)));
            this.ButtonCalc.Dock = System.Windows.Forms.DockStyle.Right;
            this.ButtonCalc.Location = new System.Drawing.Point(1190, 0);
            this.ButtonCalc.Margin = new System.Windows.Forms.Padding(0, 0, 0, 6);
            this.ButtonCalc.TabIndex = 7;
            // 
            // panelInquiryTable
            // 
            this.panelInquiryTable.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)));
            this.panelInquiryTable.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelInquiryTable.Location = new System.Drawing.Point(12, 259);
            this.panelInquiryTable.Margin = new System.Windows.Forms.Padding(0, 12, 0, 0);
            this.panelInquiryTable.Size = new System.Drawing.Size(1274, 378);
            // 
            // FunctionBar
            // 
            this.FunctionBar.Commands.AddRange(new TORMETO.Controls.TormetoFunctionCommand[] {
            this.FunctionSelectMode});
            this.FunctionBar.Location = new System.Drawing.Point(0, 720);
            this.FunctionBar.Size = new System.Drawing.Size(1298, 24);
            // 
            // FunctionPrevious
            // 
            this.FunctionPrevious.Visible = true;
            // 
            // FunctionNext
            // 
            this.FunctionNext.Visible = true;
            // 
            // RangeDate
            // 
            this.RangeDate.AutoTopMargin = false;
            this.RangeDate.CalendarStyle = TORMETO.Controls.CalendarStyle.Nengo;
            this.RangeDate.ClientProcess = null;
            this.tormetoFlowLayoutPanel1.SetFlowBreak(this.RangeDate, true);
            this.RangeDate.Holidays = null;
            this.RangeDate.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.RangeDate.Location = new System.Drawing.Point(0, 0);
            this.RangeDate.Margin = new System.Windows.Forms.Padding(0, 0, 0, 6);
            this.RangeDate.MaxLabelLength = 14;
            this.RangeDate.Name = "RangeDate";
            this.RangeDate.RangeGroupBoxText = "入出荷日(&A)";
            this.RangeDate.RangeGroupBoxVisible = false;
            this.RangeDate.Size = new System.Drawing.Size(382, 20);
            this.RangeDate.TabIndex = 2;
            // 
            // CodeSetSoko
            // 
            this.CodeSetSoko.AllowCodeTextFlags = TORMETO.Controls.AllowTextFlags.ZeroDigit;
            this.CodeSetSoko.AutoTopMargin = false;
            this.CodeSetSoko.ClientProcess = null;
            this.CodeSetSoko.FillZeroFlag = true;
            this.tormetoFlowLayoutPanel1.SetFlowBreak(this.CodeSetSoko, true);
            this.CodeSetSoko.GroupBoxVisible = false;
            this.CodeSetSoko.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.CodeSetSoko.Location = new System.Drawing.Point(0, 25);
            this.CodeSetSoko.Margin = new System.Windows.Forms.Padding(0, 0, 0, 6);
            this.CodeSetSoko.MaxCodeLength = 7;
            this.CodeSetSoko.MaxLabelLength = 14;
            this.CodeSetSoko.MaxNameLength = 33;
            this.CodeSetSoko.Name = "CodeSetSoko";
            this.CodeSetSoko.NameText = "123456789012345678901234567890";
            this.CodeSetSoko.Size = new System.Drawing.Size(342, 20);
            this.CodeSetSoko.TabIndex = 3;
            this.CodeSetSoko.Text = "倉庫(&B)";
            this.CodeSetSoko.TrimEndMode = true;
            this.CodeSetSoko.TrimStartMode = true;
            this.CodeSetSoko.ClickReferButton2 += new System.EventHandler<System.ComponentModel.CancelEventArgs>(this.CodeSetSoko_ClickReferButton2);
            this.CodeSetSoko.CodeTextValidating2 += new System.EventHandler<TORMETO.Controls.ValidatingEventArgs>(this.CodeSetSoko_CodeTextValidating2);
            // 
            // tormetoFlowLayoutPanel1
            // 
            this.tormetoFlowLayoutPanel1.AutoSize = true;
            this.tormetoFlowLayoutPanel1.Controls.Add(this.RangeDate);
            this.tormetoFlowLayoutPanel1.Controls.Add(this.CodeSetSoko);
            this.tormetoFlowLayoutPanel1.Controls.Add(this.CodeSetProduct);
            this.tormetoFlowLayoutPanel1.Controls.Add(this.SyohinLabel1);
            this.tormetoFlowLayoutPanel1.Controls.Add(this.FlowLayoutPanel2);
            this.tormetoFlowLayoutPanel1.Controls.Add(this.CheckBoxLotCondition);
            this.tormetoFlowLayoutPanel1.Controls.Add(this.LabelLotNo);
            this.tormetoFlowLayoutPanel1.Controls.Add(this.RangeTextBoxLotNo);
            this.tormetoFlowLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tormetoFlowLayoutPanel1.Margin = new System.Windows.Forms.Padding(0, 0, 0, 20);
            this.tormetoFlowLayoutPanel1.Name = "tormetoFlowLayoutPanel1";
            this.tormetoFlowLayoutPanel1.Size = new System.Drawing.Size(522, 227);
            this.tormetoFlowLayoutPanel1.TabIndex = 1;
            // 
            // CodeSetProduct
            // 
            this.CodeSetProduct.AllowCodeTextFlags = TORMETO.Controls.AllowTextFlags.ZeroDigit;
            this.CodeSetProduct.AutoTopMargin = false;
            this.CodeSetProduct.ClientProcess = null;
            this.CodeSetProduct.FillZeroFlag = true;
            this.tormetoFlowLayoutPanel1.SetFlowBreak(this.CodeSetProduct, true);
            this.CodeSetProduct.GroupBoxVisible = false;
            this.CodeSetProduct.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.CodeSetProduct.Location = new System.Drawing.Point(0, 50);
            this.CodeSetProduct.MaxCodeLength = 15;
            this.CodeSetProduct.MaxLabelLength = 14;
            this.CodeSetProduct.MaxNameLength = 55;
            this.CodeSetProduct.Name = "CodeSetProduct";
            this.CodeSetProduct.NameText = "123456789012345678901234567890123456";
            this.CodeSetProduct.Size = new System.Drawing.Size(522, 20);
            this.CodeSetProduct.TabIndex = 4;
            this.CodeSetProduct.Text = "商品(&C)";
            this.CodeSetProduct.TrimEndMode = true;
            this.CodeSetProduct.TrimStartMode = true;
            this.CodeSetProduct.ClickReferButton2 += new System.EventHandler<System.ComponentModel.CancelEventArgs>(this.CodeSetProduct_ClickReferButton2);
            this.CodeSetProduct.CodeTextValidating2 += new System.EventHandler<TORMETO.Controls.ValidatingEventArgs>(this.CodeSetProduct_CodeTextValidating2);
            // 
            // SyohinLabel1
            // 
            this.SyohinLabel1.BorderColor = System.Drawing.SystemColors.ControlText;
            this.tormetoFlowLayoutPanel1.SetFlowBreak(this.SyohinLabel1, true);
            this.SyohinLabel1.ForeColor = System.Drawing.SystemColors.ControlText;
            this.SyohinLabel1.LabelText = "商品";
            this.SyohinLabel1.LabelTextTextBoxBorder = true;
            this.SyohinLabel1.Location = new System.Drawing.Point(0, 69);
            this.SyohinLabel1.MaxLabelLength = 14;
            this.SyohinLabel1.MaxTextLength = 73;
            this.SyohinLabel1.Name = "SyohinLabel1";
            this.SyohinLabel1.Size = new System.Drawing.Size(522, 20);
            this.SyohinLabel1.TabIndex = 5;
            this.SyohinLabel1.TabStop = false;
            this.SyohinLabel1.Text = "(0000000000000)123456789012345678901234567890123456";
            this.SyohinLabel1.TextBackColor = System.Drawing.SystemColors.Control;
            this.SyohinLabel1.TextBorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            // 
            // FlowLayoutPanel2
            // 
            this.FlowLayoutPanel2.AutoSize = true;
            this.FlowLayoutPanel2.Controls.Add(this.LabelSyohinMei2);
            this.FlowLayoutPanel2.Controls.Add(this.KikakukatabanLabel);
            this.FlowLayoutPanel2.Controls.Add(this.LabeledLabelIrisu);
            this.FlowLayoutPanel2.Controls.Add(this.LabeledLabelLocationNumber);
            this.tormetoFlowLayoutPanel1.SetFlowBreak(this.FlowLayoutPanel2, true);
            this.FlowLayoutPanel2.Location = new System.Drawing.Point(84, 88);
            this.FlowLayoutPanel2.Margin = new System.Windows.Forms.Padding(84, 0, 0, 0);
            this.FlowLayoutPanel2.Name = "FlowLayoutPanel2";
            this.FlowLayoutPanel2.Size = new System.Drawing.Size(438, 64);
            this.FlowLayoutPanel2.TabIndex = 7;
            // 
            // LabelSyohinMei2
            // 
            this.FlowLayoutPanel2.SetFlowBreak(this.LabelSyohinMei2, true);
            this.LabelSyohinMei2.Location = new System.Drawing.Point(0, 0);
            this.LabelSyohinMei2.MaxTextLength = 73;
            this.LabelSyohinMei2.Name = "LabelSyohinMei2";
            this.LabelSyohinMei2.Size = new System.Drawing.Size(438, 20);
            this.LabelSyohinMei2.TabIndex = 11;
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
            this.KikakukatabanLabel.MaxTextLength = 73;
            this.KikakukatabanLabel.Name = "KikakukatabanLabel";
            this.KikakukatabanLabel.Size = new System.Drawing.Size(438, 20);
            this.KikakukatabanLabel.TabIndex = 6;
            this.KikakukatabanLabel.TabStop = false;
            this.KikakukatabanLabel.Text = "123456789012345678901234567890123456  1234567  12345";
            this.KikakukatabanLabel.TextBackColor = System.Drawing.SystemColors.Control;
            this.KikakukatabanLabel.TextBorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            // 
            // LabeledLabelIrisu
            // 
            this.LabeledLabelIrisu.BorderColor = System.Drawing.SystemColors.ControlText;
            this.LabeledLabelIrisu.ForeColor = System.Drawing.SystemColors.ControlText;
            this.LabeledLabelIrisu.LabelText = "入数";
            this.LabeledLabelIrisu.LabelTextTextBoxBorder = true;
            this.LabeledLabelIrisu.Location = new System.Drawing.Point(0, 44);
            this.LabeledLabelIrisu.Margin = new System.Windows.Forms.Padding(0, 6, 0, 0);
            this.LabeledLabelIrisu.MaxLabelLength = 15;
            this.LabeledLabelIrisu.MaxTextLength = 15;
            this.LabeledLabelIrisu.Name = "LabeledLabelIrisu";
            this.LabeledLabelIrisu.Size = new System.Drawing.Size(179, 20);
            this.LabeledLabelIrisu.TabIndex = 9;
            this.LabeledLabelIrisu.TabStop = false;
            this.LabeledLabelIrisu.Text = "99999";
            this.LabeledLabelIrisu.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.LabeledLabelIrisu.TextBackColor = System.Drawing.SystemColors.Control;
            // 
            // LabeledLabelLocationNumber
            // 
            this.LabeledLabelLocationNumber.BorderColor = System.Drawing.SystemColors.ControlText;
            this.LabeledLabelLocationNumber.ForeColor = System.Drawing.SystemColors.ControlText;
            this.LabeledLabelLocationNumber.LabelText = "ﾛｹｰｼｮﾝNo";
            this.LabeledLabelLocationNumber.LabelTextTextBoxBorder = true;
            this.LabeledLabelLocationNumber.Location = new System.Drawing.Point(178, 44);
            this.LabeledLabelLocationNumber.Margin = new System.Windows.Forms.Padding(0, 6, 0, 0);
            this.LabeledLabelLocationNumber.MaxLabelLength = 16;
            this.LabeledLabelLocationNumber.MaxTextLength = 27;
            this.LabeledLabelLocationNumber.Name = "LabeledLabelLocationNumber";
            this.LabeledLabelLocationNumber.Size = new System.Drawing.Size(257, 20);
            this.LabeledLabelLocationNumber.TabIndex = 10;
            this.LabeledLabelLocationNumber.TabStop = false;
            this.LabeledLabelLocationNumber.Text = "12345678";
            this.LabeledLabelLocationNumber.TextBackColor = System.Drawing.SystemColors.Control;
            // 
            // CheckBoxLotCondition
            // 
            this.CheckBoxLotCondition.AutoTopMargin = false;
            this.CheckBoxLotCondition.ClientProcess = null;
            this.tormetoFlowLayoutPanel1.SetFlowBreak(this.CheckBoxLotCondition, true);
            this.CheckBoxLotCondition.GroupBoxVisible = false;
            this.CheckBoxLotCondition.ItemList.Add(new TORMETO.Controls.TormetoMultiCheckBox.Item("0", "ロット別集計する", 20, ""));
            this.CheckBoxLotCondition.Location = new System.Drawing.Point(0, 157);
            this.CheckBoxLotCondition.Margin = new System.Windows.Forms.Padding(0, 6, 0, 0);
            this.CheckBoxLotCondition.MaxLabelLength = 14;
            this.CheckBoxLotCondition.MaxTextLength = 30;
            this.CheckBoxLotCondition.Name = "CheckBoxLotCondition";
            this.CheckBoxLotCondition.SelectedIndices = new int[0];
            this.CheckBoxLotCondition.SelectedItems = new TORMETO.Controls.TormetoMultiCheckBox.Item[0];
            this.CheckBoxLotCondition.Size = new System.Drawing.Size(264, 20);
            this.CheckBoxLotCondition.TabIndex = 10;
            this.CheckBoxLotCondition.Text = "集計方法(&D)";
            this.CheckBoxLotCondition.XMargin = 15;
            this.CheckBoxLotCondition.YMargin = 0;
            this.CheckBoxLotCondition.SelectedValueChanged += new System.EventHandler(this.CheckBoxLotCondition_SelectedValueChanged);
            // 
            // LabelLotNo
            // 
            this.LabelLotNo.BorderColor = System.Drawing.SystemColors.ControlText;
            this.tormetoFlowLayoutPanel1.SetFlowBreak(this.LabelLotNo, true);
            this.LabelLotNo.ForeColor = System.Drawing.SystemColors.ControlText;
            this.LabelLotNo.LabelText = "ロットNo";
            this.LabelLotNo.LabelTextTextBoxBorder = true;
            this.LabelLotNo.Location = new System.Drawing.Point(0, 182);
            this.LabelLotNo.Margin = new System.Windows.Forms.Padding(0, 6, 0, 0);
            this.LabelLotNo.MaxLabelLength = 14;
            this.LabelLotNo.MaxTextLength = 73;
            this.LabelLotNo.Name = "LabelLotNo";
            this.LabelLotNo.Size = new System.Drawing.Size(522, 20);
            this.LabelLotNo.TabIndex = 11;
            this.LabelLotNo.TabStop = false;
            this.LabelLotNo.Text = "(00000000000000000000)";
            this.LabelLotNo.TextBackColor = System.Drawing.SystemColors.Control;
            this.LabelLotNo.TextBorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            // 
            // RangeTextBoxLotNo
            // 
            this.RangeTextBoxLotNo.AllowCodeTextFlags = TORMETO.Controls.AllowTextFlags.ZeroDigit;
            this.RangeTextBoxLotNo.AutoTopMargin = false;
            this.RangeTextBoxLotNo.ClientProcess = null;
            this.RangeTextBoxLotNo.Location = new System.Drawing.Point(0, 207);
            this.RangeTextBoxLotNo.Margin = new System.Windows.Forms.Padding(0, 6, 0, 0);
            this.RangeTextBoxLotNo.MaxCodeLength = 24;
            this.RangeTextBoxLotNo.MaxLabelLength = 14;
            this.RangeTextBoxLotNo.MaxNameLength = 0;
            this.RangeTextBoxLotNo.Name = "RangeTextBoxLotNo";
            this.RangeTextBoxLotNo.RangeGroupBoxText = "ロットNo(&G)";
            this.RangeTextBoxLotNo.RangeGroupBoxVisible = false;
            this.RangeTextBoxLotNo.ReferButtonVisible = false;
            this.RangeTextBoxLotNo.Size = new System.Drawing.Size(402, 20);
            this.RangeTextBoxLotNo.TabIndex = 12;
            this.RangeTextBoxLotNo.TrimEndMode = true;
            this.RangeTextBoxLotNo.TrimStartMode = true;
            this.RangeTextBoxLotNo.FromCodeTextChanged += new System.EventHandler(this.RangeTextBoxLotNo_FromCodeTextChanged);
            this.RangeTextBoxLotNo.ToCodeTextChanged += new System.EventHandler(this.RangeTextBoxLotNo_ToCodeTextChanged);
            // 
            // CommandSelectMode
            // 
            // 
            // FunctionSelectMode
            // 
            this.CommandManager.SetCommandItem(this.FunctionSelectMode, this.CommandSelectMode);
            this.FunctionSelectMode.FunctionKey = TORMETO.Controls.FunctionKey.F6;
            this.FunctionSelectMode.Tag = null;
            this.FunctionSelectMode.Text = "照会切替";
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1298, 766);
            this.MinimumSize = new System.Drawing.Size(795, 435);
            this.MovePreviousNextSupport = true;
            this.Name = "MainForm";
            this.ProgressBarVisible = true;
            this.ReferVisible = true;
            this.SplitterDistance = 597;
            this.Text = "在庫受払の照会";
            this.ZoomVisible = true;
            this.Controls.SetChildIndex(this.FunctionBar, 0);
            this.Controls.SetChildIndex(this.tormetoPanel1, 0);
            this.tormetoPanel1.ResumeLayout(false);
            this.tormetoPanel1.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.panelInquiryTable.ResumeLayout(false);
            this.tormetoFlowLayoutPanel1.ResumeLayout(false);
            this.FlowLayoutPanel2.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private TORMETO.Controls.TormetoCodeSet CodeSetSoko;
        private TORMETO.Controls.TormetoRangeDate RangeDate;
        private TORMETO.Controls.TormetoFlowLayoutPanel tormetoFlowLayoutPanel1;
        private TORMETO.Pelrinix.UIParts.Label.PelrinixLabeledLabel KikakukatabanLabel;
        private TORMETO.Controls.TormetoCodeSet CodeSetProduct;
        private TORMETO.Pelrinix.UIParts.Label.PelrinixLabeledLabel SyohinLabel1;
        private TORMETO.Controls.TormetoCommandItem CommandSelectMode;
        private TORMETO.Controls.TormetoFunctionCommand FunctionSelectMode;
        private TORMETO.Controls.TormetoFlowLayoutPanel FlowLayoutPanel2;
        private TORMETO.Pelrinix.UIParts.Label.PelrinixLabeledLabel LabeledLabelIrisu;
        private TORMETO.Pelrinix.UIParts.Label.PelrinixLabeledLabel LabeledLabelLocationNumber;
        private TORMETO.Controls.TormetoMultiCheckBox CheckBoxLotCondition;
        private TORMETO.Pelrinix.UIParts.Label.PelrinixLabeledLabel LabelLotNo;
        private TORMETO.Pelrinix.UIParts.Code.PelrinixRangeCodeSet RangeTextBoxLotNo;
        private TORMETO.Controls.TormetoLabel LabelSyohinMei2;
        private System.Windows.Forms.ToolTip ToolTipSyohinInfo;
    }
}
