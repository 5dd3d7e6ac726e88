namespace TORMETO.EITool
{
    partial class ElectronicInvoiceViewer
    {
        /// <summary>
        /// 必要なデザイナ変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 使用されているリソースを破棄します。
        /// </summary>
        /// <param name="disposing">マネージ リソースを破棄する場合は true を指定します。</param>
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
            this.MainPanel = new TORMETO.Controls.TormetoPanel();
            this.MiddlePanel = new TORMETO.Controls.TormetoFlowLayoutPanel();
            this.MiddleLeftPanel = new TORMETO.Controls.TormetoFlowLayoutPanel();
            this.TotalAmountWithTaxLabeledTextBox = new TORMETO.EITool.ViewerLabeledTextBox();
            this.PaidAmountLabeledTextBox = new TORMETO.EITool.ViewerLabeledTextBox();
            this.AmountDueForPaymentLabeledTextBox = new TORMETO.EITool.ViewerLabeledTextBox();
            this.PaymentDueDateLabeledTextBox = new TORMETO.EITool.ViewerLabeledTextBox();
            this.InvoiceNoteLabeledTextBox = new TORMETO.EITool.ViewerLabeledTextBox();
            this.VariousInfoTable = new TORMETO.EITool.VariousInfoTable();
            this.TopPanel = new TORMETO.Controls.TormetoFlowLayoutPanel();
            this.TitleLabel = new TORMETO.Controls.TormetoLabel();
            this.HeaderPanel = new TORMETO.Controls.TormetoFlowLayoutPanel();
            this.NumberLabeledTextBox = new TORMETO.EITool.ViewerLabeledTextBox();
            this.IssueDateLabeledTextBox = new TORMETO.EITool.ViewerLabeledTextBox();
            this.CurrencyLabeledTextBox = new TORMETO.EITool.ViewerLabeledTextBox();
            this.PartnerPanel = new TORMETO.Controls.TormetoFlowLayoutPanel();
            this.BuyerLabeledTextBox = new TORMETO.EITool.ViewerLabeledTextBox();
            this.SellerLabeledTextBox = new TORMETO.EITool.ViewerLabeledTextBox();
            this.PayeeLabeledTextBox = new TORMETO.EITool.ViewerLabeledTextBox();
            this.LineTable = new TORMETO.EITool.LineTable();
            this.ContextMenuStripTable = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.ContextMenuRowCopy = new System.Windows.Forms.ToolStripMenuItem();
            this.ContextMenuSelectAll = new System.Windows.Forms.ToolStripMenuItem();
            this.TaxBreakdownPanel = new TORMETO.Controls.TormetoFlowLayoutPanel();
            this.TaxBreakdownTable = new TORMETO.EITool.TaxBreakdownTable();
            this.TaxLabel = new TORMETO.Controls.TormetoLabel();
            this.CommandManager = new TORMETO.Controls.TormetoCommandManager(this.components);
            this.CommandRowCopy = new TORMETO.Controls.TormetoCommandItem();
            this.CommandSelectAll = new TORMETO.Controls.TormetoCommandItem();
            this.MainPanel.SuspendLayout();
            this.MiddlePanel.SuspendLayout();
            this.MiddleLeftPanel.SuspendLayout();
            this.TopPanel.SuspendLayout();
            this.HeaderPanel.SuspendLayout();
            this.PartnerPanel.SuspendLayout();
            this.ContextMenuStripTable.SuspendLayout();
            this.TaxBreakdownPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // ButtonOK
            // 
            this.CommandManager.SetCommandItem(this.ButtonOK, null);
            this.ButtonOK.Location = new System.Drawing.Point(629, 570);
            // 
            // ButtonCancel
            // 
            this.CommandManager.SetCommandItem(this.ButtonCancel, null);
            this.ButtonCancel.Location = new System.Drawing.Point(707, 570);
            // 
            // ButtonHelp
            // 
            this.CommandManager.SetCommandItem(this.ButtonHelp, null);
            this.ButtonHelp.Location = new System.Drawing.Point(707, 570);
            // 
            // MainPanel
            // 
            this.MainPanel.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.MainPanel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.MainPanel.Controls.Add(this.MiddlePanel);
            this.MainPanel.Controls.Add(this.TopPanel);
            this.MainPanel.Controls.Add(this.PartnerPanel);
            this.MainPanel.Controls.Add(this.LineTable);
            this.MainPanel.Controls.Add(this.TaxBreakdownPanel);
            this.MainPanel.Location = new System.Drawing.Point(9, 9);
            this.MainPanel.Margin = new System.Windows.Forms.Padding(0, 0, 12, 0);
            this.MainPanel.Name = "MainPanel";
            this.MainPanel.Size = new System.Drawing.Size(770, 549);
            this.MainPanel.TabIndex = 103;
            // 
            // MiddlePanel
            // 
            this.MiddlePanel.AutoSize = true;
            this.MiddlePanel.Controls.Add(this.MiddleLeftPanel);
            this.MiddlePanel.Controls.Add(this.VariousInfoTable);
            this.MiddlePanel.Location = new System.Drawing.Point(0, 214);
            this.MiddlePanel.Name = "MiddlePanel";
            this.MiddlePanel.Size = new System.Drawing.Size(758, 100);
            this.MiddlePanel.TabIndex = 106;
            // 
            // MiddleLeftPanel
            // 
            this.MiddleLeftPanel.AutoSize = true;
            this.MiddleLeftPanel.Controls.Add(this.TotalAmountWithTaxLabeledTextBox);
            this.MiddleLeftPanel.Controls.Add(this.PaidAmountLabeledTextBox);
            this.MiddleLeftPanel.Controls.Add(this.AmountDueForPaymentLabeledTextBox);
            this.MiddleLeftPanel.Controls.Add(this.PaymentDueDateLabeledTextBox);
            this.MiddleLeftPanel.Controls.Add(this.InvoiceNoteLabeledTextBox);
            this.MiddleLeftPanel.Location = new System.Drawing.Point(0, 0);
            this.MiddleLeftPanel.Name = "MiddleLeftPanel";
            this.MiddleLeftPanel.Size = new System.Drawing.Size(369, 98);
            this.MiddleLeftPanel.TabIndex = 6;
            // 
            // TotalAmountWithTaxLabeledTextBox
            // 
            this.TotalAmountWithTaxLabeledTextBox.AutoSize = true;
            this.TotalAmountWithTaxLabeledTextBox.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.TotalAmountWithTaxLabeledTextBox.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.TotalAmountWithTaxLabeledTextBox.Location = new System.Drawing.Point(0, 0);
            this.TotalAmountWithTaxLabeledTextBox.Margin = new System.Windows.Forms.Padding(0);
            this.TotalAmountWithTaxLabeledTextBox.MaxLabelLength = 15;
            this.TotalAmountWithTaxLabeledTextBox.MaxTextLength = 15;
            this.TotalAmountWithTaxLabeledTextBox.Name = "TotalAmountWithTaxLabeledTextBox";
            this.TotalAmountWithTaxLabeledTextBox.Size = new System.Drawing.Size(90, 40);
            this.TotalAmountWithTaxLabeledTextBox.TabIndex = 0;
            this.TotalAmountWithTaxLabeledTextBox.TabStop = false;
            this.TotalAmountWithTaxLabeledTextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.TotalAmountWithTaxLabeledTextBox.TitleAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.TotalAmountWithTaxLabeledTextBox.TitleText = "今回御買上額";
            this.TotalAmountWithTaxLabeledTextBox.TitleTopAlign = true;
            this.TotalAmountWithTaxLabeledTextBox.TitleUseMnemonic = true;
            // 
            // PaidAmountLabeledTextBox
            // 
            this.PaidAmountLabeledTextBox.AutoSize = true;
            this.PaidAmountLabeledTextBox.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.PaidAmountLabeledTextBox.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.PaidAmountLabeledTextBox.Location = new System.Drawing.Point(89, 0);
            this.PaidAmountLabeledTextBox.Margin = new System.Windows.Forms.Padding(0);
            this.PaidAmountLabeledTextBox.MaxLabelLength = 15;
            this.PaidAmountLabeledTextBox.MaxTextLength = 15;
            this.PaidAmountLabeledTextBox.Name = "PaidAmountLabeledTextBox";
            this.PaidAmountLabeledTextBox.Size = new System.Drawing.Size(90, 40);
            this.PaidAmountLabeledTextBox.TabIndex = 1;
            this.PaidAmountLabeledTextBox.TabStop = false;
            this.PaidAmountLabeledTextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.PaidAmountLabeledTextBox.TitleAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.PaidAmountLabeledTextBox.TitleText = "支払済金額";
            this.PaidAmountLabeledTextBox.TitleTopAlign = true;
            this.PaidAmountLabeledTextBox.TitleUseMnemonic = true;
            // 
            // AmountDueForPaymentLabeledTextBox
            // 
            this.AmountDueForPaymentLabeledTextBox.AutoSize = true;
            this.AmountDueForPaymentLabeledTextBox.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.AmountDueForPaymentLabeledTextBox.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.AmountDueForPaymentLabeledTextBox.Location = new System.Drawing.Point(178, 0);
            this.AmountDueForPaymentLabeledTextBox.Margin = new System.Windows.Forms.Padding(0);
            this.AmountDueForPaymentLabeledTextBox.MaxLabelLength = 15;
            this.AmountDueForPaymentLabeledTextBox.MaxTextLength = 15;
            this.AmountDueForPaymentLabeledTextBox.Name = "AmountDueForPaymentLabeledTextBox";
            this.AmountDueForPaymentLabeledTextBox.Size = new System.Drawing.Size(90, 40);
            this.AmountDueForPaymentLabeledTextBox.TabIndex = 2;
            this.AmountDueForPaymentLabeledTextBox.TabStop = false;
            this.AmountDueForPaymentLabeledTextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.AmountDueForPaymentLabeledTextBox.TitleAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.AmountDueForPaymentLabeledTextBox.TitleText = "差引請求金額";
            this.AmountDueForPaymentLabeledTextBox.TitleTopAlign = true;
            this.AmountDueForPaymentLabeledTextBox.TitleUseMnemonic = true;
            // 
            // PaymentDueDateLabeledTextBox
            // 
            this.PaymentDueDateLabeledTextBox.AutoSize = true;
            this.PaymentDueDateLabeledTextBox.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.MiddleLeftPanel.SetFlowBreak(this.PaymentDueDateLabeledTextBox, true);
            this.PaymentDueDateLabeledTextBox.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.PaymentDueDateLabeledTextBox.Location = new System.Drawing.Point(279, 0);
            this.PaymentDueDateLabeledTextBox.Margin = new System.Windows.Forms.Padding(12, 0, 0, 0);
            this.PaymentDueDateLabeledTextBox.MaxLabelLength = 15;
            this.PaymentDueDateLabeledTextBox.MaxTextLength = 15;
            this.PaymentDueDateLabeledTextBox.Name = "PaymentDueDateLabeledTextBox";
            this.PaymentDueDateLabeledTextBox.Size = new System.Drawing.Size(90, 40);
            this.PaymentDueDateLabeledTextBox.TabIndex = 3;
            this.PaymentDueDateLabeledTextBox.TabStop = false;
            this.PaymentDueDateLabeledTextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.PaymentDueDateLabeledTextBox.TitleAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.PaymentDueDateLabeledTextBox.TitleText = "支払期日";
            this.PaymentDueDateLabeledTextBox.TitleTopAlign = true;
            this.PaymentDueDateLabeledTextBox.TitleUseMnemonic = true;
            // 
            // InvoiceNoteLabeledTextBox
            // 
            this.InvoiceNoteLabeledTextBox.AutoSize = true;
            this.InvoiceNoteLabeledTextBox.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.InvoiceNoteLabeledTextBox.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.InvoiceNoteLabeledTextBox.Location = new System.Drawing.Point(0, 58);
            this.InvoiceNoteLabeledTextBox.Margin = new System.Windows.Forms.Padding(0);
            this.InvoiceNoteLabeledTextBox.MaxLabelLength = 61;
            this.InvoiceNoteLabeledTextBox.MaxTextLength = 61;
            this.InvoiceNoteLabeledTextBox.Name = "InvoiceNoteLabeledTextBox";
            this.InvoiceNoteLabeledTextBox.Size = new System.Drawing.Size(366, 40);
            this.InvoiceNoteLabeledTextBox.TabIndex = 4;
            this.InvoiceNoteLabeledTextBox.TabStop = false;
            this.InvoiceNoteLabeledTextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.InvoiceNoteLabeledTextBox.TitleAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.InvoiceNoteLabeledTextBox.TitleText = "請求書注釈";
            this.InvoiceNoteLabeledTextBox.TitleTopAlign = true;
            this.InvoiceNoteLabeledTextBox.TitleUseMnemonic = true;
            this.MiddleLeftPanel.SetTopBlank(this.InvoiceNoteLabeledTextBox, 1);
            // 
            // VariousInfoTable
            // 
            this.VariousInfoTable.BackColor = System.Drawing.SystemColors.Control;
            this.VariousInfoTable.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.VariousInfoTable.Location = new System.Drawing.Point(380, 0);
            this.VariousInfoTable.Margin = new System.Windows.Forms.Padding(12, 0, 0, 0);
            this.VariousInfoTable.Name = "VariousInfoTable";
            this.VariousInfoTable.Size = new System.Drawing.Size(378, 100);
            this.VariousInfoTable.TabIndex = 7;
            // 
            // TopPanel
            // 
            this.TopPanel.AutoSize = true;
            this.TopPanel.Controls.Add(this.TitleLabel);
            this.TopPanel.Controls.Add(this.HeaderPanel);
            this.TopPanel.Location = new System.Drawing.Point(0, 0);
            this.TopPanel.Name = "TopPanel";
            this.TopPanel.Size = new System.Drawing.Size(394, 58);
            this.TopPanel.TabIndex = 105;
            // 
            // TitleLabel
            // 
            this.TitleLabel.BackColor = System.Drawing.SystemColors.Control;
            this.TitleLabel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.TitleLabel.Font = new System.Drawing.Font("MS UI Gothic", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.TitleLabel.Location = new System.Drawing.Point(15, 15);
            this.TitleLabel.Margin = new System.Windows.Forms.Padding(15, 15, 0, 0);
            this.TitleLabel.MaxLine = 2;
            this.TitleLabel.Name = "TitleLabel";
            this.TitleLabel.Size = new System.Drawing.Size(140, 36);
            this.TitleLabel.TabIndex = 0;
            this.TitleLabel.Text = "請求書";
            this.TitleLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // HeaderPanel
            // 
            this.HeaderPanel.AutoSize = true;
            this.HeaderPanel.Controls.Add(this.NumberLabeledTextBox);
            this.HeaderPanel.Controls.Add(this.IssueDateLabeledTextBox);
            this.HeaderPanel.Controls.Add(this.CurrencyLabeledTextBox);
            this.HeaderPanel.Location = new System.Drawing.Point(184, 0);
            this.HeaderPanel.Margin = new System.Windows.Forms.Padding(30, 0, 0, 0);
            this.HeaderPanel.Name = "HeaderPanel";
            this.HeaderPanel.Size = new System.Drawing.Size(210, 58);
            this.HeaderPanel.TabIndex = 1;
            // 
            // NumberLabeledTextBox
            // 
            this.NumberLabeledTextBox.AutoSize = true;
            this.NumberLabeledTextBox.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.HeaderPanel.SetFlowBreak(this.NumberLabeledTextBox, true);
            this.NumberLabeledTextBox.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.NumberLabeledTextBox.Location = new System.Drawing.Point(0, 0);
            this.NumberLabeledTextBox.Margin = new System.Windows.Forms.Padding(0);
            this.NumberLabeledTextBox.MaxLabelLength = 15;
            this.NumberLabeledTextBox.Name = "NumberLabeledTextBox";
            this.NumberLabeledTextBox.Size = new System.Drawing.Size(210, 20);
            this.NumberLabeledTextBox.TabIndex = 0;
            this.NumberLabeledTextBox.TabStop = false;
            this.NumberLabeledTextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.NumberLabeledTextBox.TitleText = "請求書固有番号";
            this.NumberLabeledTextBox.TitleUseMnemonic = true;
            // 
            // IssueDateLabeledTextBox
            // 
            this.IssueDateLabeledTextBox.AutoSize = true;
            this.IssueDateLabeledTextBox.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.HeaderPanel.SetFlowBreak(this.IssueDateLabeledTextBox, true);
            this.IssueDateLabeledTextBox.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.IssueDateLabeledTextBox.Location = new System.Drawing.Point(0, 19);
            this.IssueDateLabeledTextBox.Margin = new System.Windows.Forms.Padding(0);
            this.IssueDateLabeledTextBox.MaxLabelLength = 15;
            this.IssueDateLabeledTextBox.Name = "IssueDateLabeledTextBox";
            this.IssueDateLabeledTextBox.Size = new System.Drawing.Size(210, 20);
            this.IssueDateLabeledTextBox.TabIndex = 1;
            this.IssueDateLabeledTextBox.TabStop = false;
            this.IssueDateLabeledTextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.IssueDateLabeledTextBox.TitleText = "請求書発行日";
            this.IssueDateLabeledTextBox.TitleUseMnemonic = true;
            // 
            // CurrencyLabeledTextBox
            // 
            this.CurrencyLabeledTextBox.AutoSize = true;
            this.CurrencyLabeledTextBox.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.HeaderPanel.SetFlowBreak(this.CurrencyLabeledTextBox, true);
            this.CurrencyLabeledTextBox.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.CurrencyLabeledTextBox.Location = new System.Drawing.Point(0, 38);
            this.CurrencyLabeledTextBox.Margin = new System.Windows.Forms.Padding(0);
            this.CurrencyLabeledTextBox.MaxLabelLength = 15;
            this.CurrencyLabeledTextBox.Name = "CurrencyLabeledTextBox";
            this.CurrencyLabeledTextBox.Size = new System.Drawing.Size(210, 20);
            this.CurrencyLabeledTextBox.TabIndex = 3;
            this.CurrencyLabeledTextBox.TabStop = false;
            this.CurrencyLabeledTextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.CurrencyLabeledTextBox.TitleText = "通貨";
            this.CurrencyLabeledTextBox.TitleUseMnemonic = true;
            // 
            // PartnerPanel
            // 
            this.PartnerPanel.Controls.Add(this.BuyerLabeledTextBox);
            this.PartnerPanel.Controls.Add(this.SellerLabeledTextBox);
            this.PartnerPanel.Controls.Add(this.PayeeLabeledTextBox);
            this.PartnerPanel.Location = new System.Drawing.Point(0, 76);
            this.PartnerPanel.Name = "PartnerPanel";
            this.PartnerPanel.Size = new System.Drawing.Size(731, 119);
            this.PartnerPanel.TabIndex = 5;
            // 
            // BuyerLabeledTextBox
            // 
            this.BuyerLabeledTextBox.AutoSize = true;
            this.BuyerLabeledTextBox.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.BuyerLabeledTextBox.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.BuyerLabeledTextBox.Location = new System.Drawing.Point(0, 0);
            this.BuyerLabeledTextBox.Margin = new System.Windows.Forms.Padding(0);
            this.BuyerLabeledTextBox.MaxLabelLength = 60;
            this.BuyerLabeledTextBox.MaxLine = 5;
            this.BuyerLabeledTextBox.MaxTextLength = 60;
            this.BuyerLabeledTextBox.MultiLine = true;
            this.BuyerLabeledTextBox.Name = "BuyerLabeledTextBox";
            this.BuyerLabeledTextBox.Size = new System.Drawing.Size(360, 88);
            this.BuyerLabeledTextBox.TabIndex = 2;
            this.BuyerLabeledTextBox.TabStop = false;
            this.BuyerLabeledTextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.BuyerLabeledTextBox.TitleText = "買い手";
            this.BuyerLabeledTextBox.TitleTopAlign = true;
            this.BuyerLabeledTextBox.TitleUseMnemonic = true;
            // 
            // SellerLabeledTextBox
            // 
            this.SellerLabeledTextBox.AutoSize = true;
            this.SellerLabeledTextBox.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.PartnerPanel.SetFlowBreak(this.SellerLabeledTextBox, true);
            this.SellerLabeledTextBox.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.SellerLabeledTextBox.Location = new System.Drawing.Point(371, 0);
            this.SellerLabeledTextBox.Margin = new System.Windows.Forms.Padding(12, 0, 0, 0);
            this.SellerLabeledTextBox.MaxLabelLength = 60;
            this.SellerLabeledTextBox.MaxLine = 6;
            this.SellerLabeledTextBox.MaxTextLength = 60;
            this.SellerLabeledTextBox.MultiLine = true;
            this.SellerLabeledTextBox.Name = "SellerLabeledTextBox";
            this.SellerLabeledTextBox.Size = new System.Drawing.Size(360, 100);
            this.SellerLabeledTextBox.TabIndex = 3;
            this.SellerLabeledTextBox.TabStop = false;
            this.SellerLabeledTextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.SellerLabeledTextBox.TitleText = "売り手";
            this.SellerLabeledTextBox.TitleTopAlign = true;
            this.SellerLabeledTextBox.TitleUseMnemonic = true;
            // 
            // PayeeLabeledTextBox
            // 
            this.PayeeLabeledTextBox.AutoSize = true;
            this.PayeeLabeledTextBox.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.PartnerPanel.SetFlowBreak(this.PayeeLabeledTextBox, true);
            this.PayeeLabeledTextBox.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.PayeeLabeledTextBox.Location = new System.Drawing.Point(0, 99);
            this.PayeeLabeledTextBox.Margin = new System.Windows.Forms.Padding(0);
            this.PayeeLabeledTextBox.MaxLabelLength = 15;
            this.PayeeLabeledTextBox.MaxTextLength = 45;
            this.PayeeLabeledTextBox.Name = "PayeeLabeledTextBox";
            this.PayeeLabeledTextBox.Size = new System.Drawing.Size(360, 20);
            this.PayeeLabeledTextBox.TabIndex = 4;
            this.PayeeLabeledTextBox.TabStop = false;
            this.PayeeLabeledTextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.PayeeLabeledTextBox.TitleText = "支払先：";
            this.PayeeLabeledTextBox.TitleUseMnemonic = true;
            // 
            // LineTable
            // 
            this.LineTable.AutoSize = true;
            this.LineTable.BackColor = System.Drawing.SystemColors.Control;
            this.LineTable.ContextMenuStrip = this.ContextMenuStripTable;
            this.LineTable.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.LineTable.Location = new System.Drawing.Point(0, 329);
            this.LineTable.Margin = new System.Windows.Forms.Padding(0);
            this.LineTable.Name = "LineTable";
            this.LineTable.Size = new System.Drawing.Size(758, 120);
            this.LineTable.TabIndex = 8;
            // 
            // ContextMenuStripTable
            // 
            this.ContextMenuStripTable.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.ContextMenuStripTable.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ContextMenuRowCopy,
            this.ContextMenuSelectAll});
            this.ContextMenuStripTable.Name = "ContextMenuStripTable";
            this.ContextMenuStripTable.Size = new System.Drawing.Size(144, 48);
            // 
            // ContextMenuRowCopy
            // 
            this.CommandManager.SetCommandItem(this.ContextMenuRowCopy, this.CommandRowCopy);
            this.ContextMenuRowCopy.Name = "ContextMenuRowCopy";
            this.ContextMenuRowCopy.Size = new System.Drawing.Size(143, 22);
            this.ContextMenuRowCopy.Text = "行コピー(&G)";
            // 
            // ContextMenuSelectAll
            // 
            this.CommandManager.SetCommandItem(this.ContextMenuSelectAll, this.CommandSelectAll);
            this.ContextMenuSelectAll.Name = "ContextMenuSelectAll";
            this.ContextMenuSelectAll.Size = new System.Drawing.Size(143, 22);
            this.ContextMenuSelectAll.Text = "すべて選択(&A)";
            // 
            // TaxBreakdownPanel
            // 
            this.TaxBreakdownPanel.AutoSize = true;
            this.TaxBreakdownPanel.Controls.Add(this.TaxBreakdownTable);
            this.TaxBreakdownPanel.Controls.Add(this.TaxLabel);
            this.TaxBreakdownPanel.Location = new System.Drawing.Point(0, 455);
            this.TaxBreakdownPanel.Name = "TaxBreakdownPanel";
            this.TaxBreakdownPanel.Padding = new System.Windows.Forms.Padding(0, 0, 0, 1);
            this.TaxBreakdownPanel.Size = new System.Drawing.Size(370, 86);
            this.TaxBreakdownPanel.TabIndex = 104;
            // 
            // TaxBreakdownTable
            // 
            this.TaxBreakdownTable.BackColor = System.Drawing.SystemColors.Control;
            this.TaxBreakdownTable.ContextMenuStrip = this.ContextMenuStripTable;
            this.TaxBreakdownTable.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.TaxBreakdownTable.Location = new System.Drawing.Point(0, 0);
            this.TaxBreakdownTable.Margin = new System.Windows.Forms.Padding(0);
            this.TaxBreakdownTable.Name = "TaxBreakdownTable";
            this.TaxBreakdownTable.Size = new System.Drawing.Size(250, 85);
            this.TaxBreakdownTable.TabIndex = 9;
            // 
            // TaxLabel
            // 
            this.TaxBreakdownPanel.SetFlowBreak(this.TaxLabel, true);
            this.TaxLabel.Location = new System.Drawing.Point(250, 65);
            this.TaxLabel.Margin = new System.Windows.Forms.Padding(1, 65, 0, 0);
            this.TaxLabel.Name = "TaxLabel";
            this.TaxLabel.Size = new System.Drawing.Size(120, 20);
            this.TaxLabel.TabIndex = 10;
            this.TaxLabel.Text = "※軽減税率対象";
            // 
            // CommandManager
            // 
            this.CommandManager.CommandItems.AddRange(new TORMETO.Controls.TormetoCommandItem[] {
            this.CommandRowCopy,
            this.CommandSelectAll});
            this.CommandManager.Command += new System.EventHandler<TORMETO.Controls.CommandItemEventArgs>(this.CommandManager_Command);
            this.CommandManager.UpdateCommandUI += new System.EventHandler<TORMETO.Controls.CommandItemEventArgs>(this.CommandManager_UpdateCommandUI);
            // 
            // ElectronicInvoiceViewer
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(791, 626);
            this.Controls.Add(this.MainPanel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Sizable;
            this.HelpVisible = false;
            this.Name = "ElectronicInvoiceViewer";
            this.ShowIcon = false;
            this.ShowInTaskbar = true;
            this.Text = "請求書";
            this.Controls.SetChildIndex(this.ButtonOK, 0);
            this.Controls.SetChildIndex(this.ButtonCancel, 0);
            this.Controls.SetChildIndex(this.ButtonHelp, 0);
            this.Controls.SetChildIndex(this.MainPanel, 0);
            this.MainPanel.ResumeLayout(false);
            this.MainPanel.PerformLayout();
            this.MiddlePanel.ResumeLayout(false);
            this.MiddleLeftPanel.ResumeLayout(false);
            this.MiddleLeftPanel.PerformLayout();
            this.TopPanel.ResumeLayout(false);
            this.HeaderPanel.ResumeLayout(false);
            this.HeaderPanel.PerformLayout();
            this.PartnerPanel.ResumeLayout(false);
            this.PartnerPanel.PerformLayout();
            this.ContextMenuStripTable.ResumeLayout(false);
            this.TaxBreakdownPanel.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private Controls.TormetoPanel MainPanel;
        private Controls.TormetoLabel TitleLabel;
        private Controls.TormetoFlowLayoutPanel HeaderPanel;
        private ViewerLabeledTextBox NumberLabeledTextBox;
        private ViewerLabeledTextBox IssueDateLabeledTextBox;
        private ViewerLabeledTextBox CurrencyLabeledTextBox;
        private ViewerLabeledTextBox BuyerLabeledTextBox;
        private ViewerLabeledTextBox SellerLabeledTextBox;
        private ViewerLabeledTextBox PayeeLabeledTextBox;
        private Controls.TormetoFlowLayoutPanel PartnerPanel;
        private Controls.TormetoFlowLayoutPanel MiddleLeftPanel;
        private ViewerLabeledTextBox TotalAmountWithTaxLabeledTextBox;
        private ViewerLabeledTextBox PaidAmountLabeledTextBox;
        private ViewerLabeledTextBox AmountDueForPaymentLabeledTextBox;
        private ViewerLabeledTextBox PaymentDueDateLabeledTextBox;
        private VariousInfoTable VariousInfoTable;
        private LineTable LineTable;
        private TaxBreakdownTable TaxBreakdownTable;
        private Controls.TormetoLabel TaxLabel;
        private ViewerLabeledTextBox InvoiceNoteLabeledTextBox;
        private Controls.TormetoCommandManager CommandManager;
        private Controls.TormetoCommandItem CommandRowCopy;
        private System.Windows.Forms.ContextMenuStrip ContextMenuStripTable;
        private System.Windows.Forms.ToolStripMenuItem ContextMenuRowCopy;
        private Controls.TormetoCommandItem CommandSelectAll;
        private System.Windows.Forms.ToolStripMenuItem ContextMenuSelectAll;
        private Controls.TormetoFlowLayoutPanel TaxBreakdownPanel;
        private Controls.TormetoFlowLayoutPanel MiddlePanel;
        private Controls.TormetoFlowLayoutPanel TopPanel;
    }
}
