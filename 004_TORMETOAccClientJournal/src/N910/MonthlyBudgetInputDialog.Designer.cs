namespace TORMETO.Acc.Client.Journal.N910
{
    partial class MonthlyBudgetInputDialog
    {
        /// <summary>
        /// 必要なデザイナー変数です。
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースを破棄する場合は true を指定し、その他の場合は false を指定します。</param>
        protected override void Dispose(bool disposing)
        {
            // Only the designer component container is disposed here. The picker dialog is not
            // included.
            if (disposing && components != null)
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
            this.PanelMain = new TORMETO.Controls.TormetoPanel();
            this.tormetoPanel1 = new TORMETO.Controls.TormetoPanel();
            this.tormetoPanel2 = new TORMETO.Controls.TormetoPanel();
            this.ButtonReflection = new TORMETO.Controls.TormetoButton();
            this.LabeledLine2 = new TORMETO.Controls.TormetoLabeledLine();
            this.TableIntegration = new TORMETO.Controls.TormetoTable();
            this.FlowLayoutPanel = new TORMETO.Controls.TormetoFlowLayoutPanel();
            this.LabelMgrBu = new TORMETO.Controls.TormetoLabel();
            this.FlowLayoutPanelMgrBuCodeName = new TORMETO.Controls.TormetoFlowLayoutPanel();
            this.LabelMgrCode = new TORMETO.Controls.TormetoLabel();
            this.LabelMgrName = new TORMETO.Controls.TormetoLabel();
            this.LabelBuCode = new TORMETO.Controls.TormetoLabel();
            this.LabelBuName = new TORMETO.Controls.TormetoLabel();
            this.LabelKmkHojo = new TORMETO.Controls.TormetoLabel();
            this.FlowLayoutPanelKmkHojoCode = new TORMETO.Controls.TormetoFlowLayoutPanel();
            this.LabelKmkCode = new TORMETO.Controls.TormetoLabel();
            this.LabelKmkName = new TORMETO.Controls.TormetoLabel();
            this.LabelHojoCode = new TORMETO.Controls.TormetoLabel();
            this.LabelHojoName = new TORMETO.Controls.TormetoLabel();
            this.LabelShoCode = new TORMETO.Controls.TormetoLabel();
            this.LabelShoName = new TORMETO.Controls.TormetoLabel();
            this.LabeledMoneyBoxCorrection = new TORMETO.Controls.TormetoLabeledMoneyBox();
            this.LabeledTextBox = new TORMETO.Controls.TormetoLabeledTextBox();
            this.ComboBoxDistribution = new TORMETO.Controls.TormetoLabeledComboBox();
            this.LabelBeforeChange = new TORMETO.Controls.TormetoLabel();
            this.LabelBeforeChangeBudget = new TORMETO.Controls.TormetoLabel();
            this.LabeledLine1 = new TORMETO.Controls.TormetoLabeledLine();
            this.TableBudgetMonthly = new TORMETO.Controls.TormetoTable();
            this.tormetoPanel3 = new TORMETO.Controls.TormetoPanel();
            this.CheckBoxReflection = new TORMETO.Controls.TormetoCheckBox();
            this.PanelMain.SuspendLayout();
            this.tormetoPanel1.SuspendLayout();
            this.tormetoPanel2.SuspendLayout();
            this.FlowLayoutPanel.SuspendLayout();
            this.FlowLayoutPanelMgrBuCodeName.SuspendLayout();
            this.FlowLayoutPanelKmkHojoCode.SuspendLayout();
            this.tormetoPanel3.SuspendLayout();
            this.SuspendLayout();
            // 
            // ButtonOK
            // 
            this.ButtonOK.Location = new System.Drawing.Point(697, 498);
            this.ButtonOK.TabIndex = 17;
            this.ButtonOK.Text = "登録(F5)";
            // 
            // ButtonCancel
            // 
            this.ButtonCancel.Location = new System.Drawing.Point(780, 498);
            this.ButtonCancel.TabIndex = 19;
            // 
            // ButtonHelp
            // 
            this.ButtonHelp.Location = new System.Drawing.Point(780, 495);
            this.ButtonHelp.TabIndex = 18;
            // 
            // PanelMain
            // 
            this.PanelMain.Controls.Add(this.tormetoPanel1);
            this.PanelMain.Controls.Add(this.tormetoPanel3);
            this.PanelMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.PanelMain.Location = new System.Drawing.Point(0, 0);
            this.PanelMain.Name = "PanelMain";
            this.PanelMain.Padding = new System.Windows.Forms.Padding(12, 12, 12, 0);
            this.PanelMain.Size = new System.Drawing.Size(864, 529);
            this.PanelMain.TabIndex = 0;
            // 
            // tormetoPanel1
            // 
            this.tormetoPanel1.Controls.Add(this.tormetoPanel2);
            this.tormetoPanel1.Controls.Add(this.FlowLayoutPanel);
            this.tormetoPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tormetoPanel1.Location = new System.Drawing.Point(12, 12);
            this.tormetoPanel1.Name = "tormetoPanel1";
            this.tormetoPanel1.Padding = new System.Windows.Forms.Padding(0);
            this.tormetoPanel1.Size = new System.Drawing.Size(840, 478);
            this.tormetoPanel1.TabIndex = 1;
            // 
            // tormetoPanel2
            // 
            this.tormetoPanel2.Controls.Add(this.ButtonReflection);
            this.tormetoPanel2.Controls.Add(this.LabeledLine2);
            this.tormetoPanel2.Controls.Add(this.TableIntegration);
            this.tormetoPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tormetoPanel2.Location = new System.Drawing.Point(0, 309);
            this.tormetoPanel2.Margin = new System.Windows.Forms.Padding(0, 12, 0, 0);
            this.tormetoPanel2.Name = "tormetoPanel2";
            this.tormetoPanel2.Padding = new System.Windows.Forms.Padding(0, 6, 0, 0);
            this.tormetoPanel2.Size = new System.Drawing.Size(840, 169);
            this.tormetoPanel2.TabIndex = 3;
            // 
            // ButtonReflection
            // 
            this.ButtonReflection.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.ButtonReflection.Location = new System.Drawing.Point(720, 135);
            this.ButtonReflection.Margin = new System.Windows.Forms.Padding(0, 0, 12, 12);
            this.ButtonReflection.MaxTextLength = 18;
            this.ButtonReflection.Name = "ButtonReflection";
            this.ButtonReflection.Size = new System.Drawing.Size(108, 22);
            this.ButtonReflection.TabIndex = 2;
            this.ButtonReflection.Text = "tormetoButton1";
            this.ButtonReflection.UseVisualStyleBackColor = true;
            this.ButtonReflection.Click += new System.EventHandler(this.OnClickButton_Reflection);
            // 
            // LabeledLine2
            // 
            this.LabeledLine2.Dock = System.Windows.Forms.DockStyle.Top;
            this.LabeledLine2.ForeColor = System.Drawing.Color.Blue;
            this.LabeledLine2.Location = new System.Drawing.Point(0, 6);
            this.LabeledLine2.Name = "LabeledLine2";
            this.LabeledLine2.Size = new System.Drawing.Size(840, 20);
            this.LabeledLine2.TabIndex = 0;
            this.LabeledLine2.Text = "内訳(積算)(&S)";
            this.LabeledLine2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // TableIntegration
            // 
            this.TableIntegration.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.TableIntegration.AutoInputMode = true;
            this.TableIntegration.BufferRowCount = 0;
            this.TableIntegration.ContextMenu = null;
            this.TableIntegration.DisabledViewStyle = TORMETO.Controls.DisabledViewStyle.Normal;
            this.TableIntegration.DropDownButtonVisible = false;
            this.TableIntegration.FootTextHeight = 2F;
            this.TableIntegration.HeadContextMenu = null;
            this.TableIntegration.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.TableIntegration.InputFrameMode = true;
            this.TableIntegration.LastRowInsertMode = true;
            this.TableIntegration.Location = new System.Drawing.Point(6, 26);
            this.TableIntegration.Margin = new System.Windows.Forms.Padding(6, 0, 0, 0);
            this.TableIntegration.Name = "TableIntegration";
            this.TableIntegration.SelectColumnsMode = true;
            this.TableIntegration.SelectedMultiArea = new System.Drawing.Rectangle[0];
            this.TableIntegration.Size = new System.Drawing.Size(834, 143);
            this.TableIntegration.SplitterResizeColumnIndex = 1;
            this.TableIntegration.TabIndex = 1;
            this.TableIntegration.VScrollAlwaysVisible = true;
            this.TableIntegration.ClickRefButton += new TORMETO.Controls.CellEventHandler(this.TableIntergration_ClickRefButton);
            this.TableIntegration.GotCellFocus += new TORMETO.Controls.CellEventHandler(this.TableIntegration_GotCellFocus);
            this.TableIntegration.ValidatingCell += new TORMETO.Controls.CancelCellEventHandler(this.TableIntegration_ValidatingCell);
            this.TableIntegration.ValidatedCell += new TORMETO.Controls.CellEventHandler(this.TableIntegration_ValidatedCell);
            this.TableIntegration.EnterInputRow += new TORMETO.Controls.InputRowEventHandler(this.TableIntegration_EnterInputRow);
            this.TableIntegration.LeaveInputRow += new TORMETO.Controls.InputRowEventHandler(this.TableIntegration_LeaveInputRow);
            this.TableIntegration.CellValueChanged += new TORMETO.Controls.EditingCellEventHandler(this.TableIntegration_CellValueChanged);
            this.TableIntegration.Leave += new System.EventHandler(this.TableIntegration_Leave);
            // 
            // FlowLayoutPanel
            // 
            this.FlowLayoutPanel.AutoSize = true;
            this.FlowLayoutPanel.Controls.Add(this.LabelMgrBu);
            this.FlowLayoutPanel.Controls.Add(this.FlowLayoutPanelMgrBuCodeName);
            this.FlowLayoutPanel.Controls.Add(this.LabelKmkHojo);
            this.FlowLayoutPanel.Controls.Add(this.FlowLayoutPanelKmkHojoCode);
            this.FlowLayoutPanel.Controls.Add(this.LabeledMoneyBoxCorrection);
            this.FlowLayoutPanel.Controls.Add(this.LabeledTextBox);
            this.FlowLayoutPanel.Controls.Add(this.ComboBoxDistribution);
            this.FlowLayoutPanel.Controls.Add(this.LabelBeforeChange);
            this.FlowLayoutPanel.Controls.Add(this.LabelBeforeChangeBudget);
            this.FlowLayoutPanel.Controls.Add(this.LabeledLine1);
            this.FlowLayoutPanel.Controls.Add(this.TableBudgetMonthly);
            this.FlowLayoutPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.FlowLayoutPanel.Location = new System.Drawing.Point(0, 0);
            this.FlowLayoutPanel.Name = "FlowLayoutPanel";
            this.FlowLayoutPanel.Size = new System.Drawing.Size(840, 309);
            this.FlowLayoutPanel.TabIndex = 2;
            // 
            // LabelMgrBu
            // 
            this.LabelMgrBu.AutoTextSize = false;
            this.LabelMgrBu.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.LabelMgrBu.GradientMode = TORMETO.Controls.LabelGradientMode.Vertical;
            this.LabelMgrBu.Location = new System.Drawing.Point(0, 0);
            this.LabelMgrBu.MaxLine = 2;
            this.LabelMgrBu.Name = "LabelMgrBu";
            this.LabelMgrBu.Size = new System.Drawing.Size(120, 39);
            this.LabelMgrBu.TabIndex = 9;
            this.LabelMgrBu.Text = "会計区分／事業";
            // 
            // FlowLayoutPanelMgrBuCodeName
            // 
            this.FlowLayoutPanelMgrBuCodeName.AutoSize = true;
            this.FlowLayoutPanelMgrBuCodeName.Controls.Add(this.LabelMgrCode);
            this.FlowLayoutPanelMgrBuCodeName.Controls.Add(this.LabelMgrName);
            this.FlowLayoutPanelMgrBuCodeName.Controls.Add(this.LabelBuCode);
            this.FlowLayoutPanelMgrBuCodeName.Controls.Add(this.LabelBuName);
            this.FlowLayoutPanel.SetFlowBreak(this.FlowLayoutPanelMgrBuCodeName, true);
            this.FlowLayoutPanelMgrBuCodeName.Location = new System.Drawing.Point(119, 0);
            this.FlowLayoutPanelMgrBuCodeName.Name = "FlowLayoutPanelMgrBuCodeName";
            this.FlowLayoutPanelMgrBuCodeName.Size = new System.Drawing.Size(299, 39);
            this.FlowLayoutPanelMgrBuCodeName.TabIndex = 10;
            // 
            // LabelMgrCode
            // 
            this.LabelMgrCode.Location = new System.Drawing.Point(0, 0);
            this.LabelMgrCode.MaxTextLength = 8;
            this.LabelMgrCode.Name = "LabelMgrCode";
            this.LabelMgrCode.Size = new System.Drawing.Size(48, 20);
            this.LabelMgrCode.TabIndex = 0;
            this.LabelMgrCode.TextBoxBorder = true;
            this.LabelMgrCode.UseMnemonic = false;
            // 
            // LabelMgrName
            // 
            this.FlowLayoutPanelMgrBuCodeName.SetFlowBreak(this.LabelMgrName, true);
            this.LabelMgrName.Location = new System.Drawing.Point(47, 0);
            this.LabelMgrName.MaxTextLength = 42;
            this.LabelMgrName.Name = "LabelMgrName";
            this.LabelMgrName.Size = new System.Drawing.Size(252, 20);
            this.LabelMgrName.TabIndex = 1;
            this.LabelMgrName.TextBoxBorder = true;
            this.LabelMgrName.UseMnemonic = false;
            // 
            // LabelBuCode
            // 
            this.LabelBuCode.Location = new System.Drawing.Point(0, 19);
            this.LabelBuCode.MaxTextLength = 8;
            this.LabelBuCode.Name = "LabelBuCode";
            this.LabelBuCode.Size = new System.Drawing.Size(48, 20);
            this.LabelBuCode.TabIndex = 2;
            this.LabelBuCode.TextBoxBorder = true;
            this.LabelBuCode.UseMnemonic = false;
            // 
            // LabelBuName
            // 
            this.LabelBuName.Location = new System.Drawing.Point(47, 19);
            this.LabelBuName.MaxTextLength = 42;
            this.LabelBuName.Name = "LabelBuName";
            this.LabelBuName.Size = new System.Drawing.Size(252, 20);
            this.LabelBuName.TabIndex = 3;
            this.LabelBuName.TextBoxBorder = true;
            this.LabelBuName.UseMnemonic = false;
            // 
            // LabelKmkHojo
            // 
            this.LabelKmkHojo.AutoTextSize = false;
            this.LabelKmkHojo.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.LabelKmkHojo.GradientMode = TORMETO.Controls.LabelGradientMode.Vertical;
            this.LabelKmkHojo.Location = new System.Drawing.Point(0, 38);
            this.LabelKmkHojo.MaxLine = 3;
            this.LabelKmkHojo.Name = "LabelKmkHojo";
            this.LabelKmkHojo.Size = new System.Drawing.Size(120, 58);
            this.LabelKmkHojo.TabIndex = 4;
            this.LabelKmkHojo.Text = "科目";
            // 
            // FlowLayoutPanelKmkHojoCode
            // 
            this.FlowLayoutPanelKmkHojoCode.AutoSize = true;
            this.FlowLayoutPanelKmkHojoCode.Controls.Add(this.LabelKmkCode);
            this.FlowLayoutPanelKmkHojoCode.Controls.Add(this.LabelKmkName);
            this.FlowLayoutPanelKmkHojoCode.Controls.Add(this.LabelHojoCode);
            this.FlowLayoutPanelKmkHojoCode.Controls.Add(this.LabelHojoName);
            this.FlowLayoutPanelKmkHojoCode.Controls.Add(this.LabelShoCode);
            this.FlowLayoutPanelKmkHojoCode.Controls.Add(this.LabelShoName);
            this.FlowLayoutPanel.SetFlowBreak(this.FlowLayoutPanelKmkHojoCode, true);
            this.FlowLayoutPanelKmkHojoCode.Location = new System.Drawing.Point(119, 38);
            this.FlowLayoutPanelKmkHojoCode.Name = "FlowLayoutPanelKmkHojoCode";
            this.FlowLayoutPanelKmkHojoCode.Size = new System.Drawing.Size(299, 58);
            this.FlowLayoutPanelKmkHojoCode.TabIndex = 11;
            // 
            // LabelKmkCode
            // 
            this.LabelKmkCode.Location = new System.Drawing.Point(0, 0);
            this.LabelKmkCode.MaxTextLength = 8;
            this.LabelKmkCode.Name = "LabelKmkCode";
            this.LabelKmkCode.Size = new System.Drawing.Size(48, 20);
            this.LabelKmkCode.TabIndex = 0;
            this.LabelKmkCode.TextBoxBorder = true;
            this.LabelKmkCode.UseMnemonic = false;
            // 
            // LabelKmkName
            // 
            this.FlowLayoutPanelKmkHojoCode.SetFlowBreak(this.LabelKmkName, true);
            this.LabelKmkName.Location = new System.Drawing.Point(47, 0);
            this.LabelKmkName.MaxTextLength = 42;
            this.LabelKmkName.Name = "LabelKmkName";
            this.LabelKmkName.Size = new System.Drawing.Size(252, 20);
            this.LabelKmkName.TabIndex = 1;
            this.LabelKmkName.TextBoxBorder = true;
            this.LabelKmkName.UseMnemonic = false;
            // 
            // LabelHojoCode
            // 
            this.LabelHojoCode.Location = new System.Drawing.Point(0, 19);
            this.LabelHojoCode.MaxTextLength = 8;
            this.LabelHojoCode.Name = "LabelHojoCode";
            this.LabelHojoCode.Size = new System.Drawing.Size(48, 20);
            this.LabelHojoCode.TabIndex = 2;
            this.LabelHojoCode.TextBoxBorder = true;
            this.LabelHojoCode.UseMnemonic = false;
            // 
            // LabelHojoName
            // 
            this.FlowLayoutPanelKmkHojoCode.SetFlowBreak(this.LabelHojoName, true);
            this.LabelHojoName.Location = new System.Drawing.Point(47, 19);
            this.LabelHojoName.MaxTextLength = 42;
            this.LabelHojoName.Name = "LabelHojoName";
            this.LabelHojoName.Size = new System.Drawing.Size(252, 20);
            this.LabelHojoName.TabIndex = 3;
            this.LabelHojoName.TextBoxBorder = true;
            this.LabelHojoName.UseMnemonic = false;
            // 
            // LabelShoCode
            // 
            this.LabelShoCode.Location = new System.Drawing.Point(0, 38);
            this.LabelShoCode.MaxTextLength = 8;
            this.LabelShoCode.Name = "LabelShoCode";
            this.LabelShoCode.Size = new System.Drawing.Size(48, 20);
            this.LabelShoCode.TabIndex = 4;
            this.LabelShoCode.TextBoxBorder = true;
            this.LabelShoCode.UseMnemonic = false;
            // 
            // LabelShoName
            // 
            this.LabelShoName.Location = new System.Drawing.Point(47, 38);
            this.LabelShoName.MaxTextLength = 42;
            this.LabelShoName.Name = "LabelShoName";
            this.LabelShoName.Size = new System.Drawing.Size(252, 20);
            this.LabelShoName.TabIndex = 5;
            this.LabelShoName.TextBoxBorder = true;
            this.LabelShoName.UseMnemonic = false;
            // 
            // LabeledMoneyBoxCorrection
            // 
            this.LabeledMoneyBoxCorrection.AllowMinus = true;
            this.LabeledMoneyBoxCorrection.ClientProcess = null;
            this.LabeledMoneyBoxCorrection.Digit = 12;
            this.LabeledMoneyBoxCorrection.LabelText = "MoneyBox";
            this.LabeledMoneyBoxCorrection.Location = new System.Drawing.Point(0, 101);
            this.LabeledMoneyBoxCorrection.Margin = new System.Windows.Forms.Padding(0, 6, 0, 0);
            this.LabeledMoneyBoxCorrection.MaxLength = 0;
            this.LabeledMoneyBoxCorrection.MinusDigit = 11;
            this.LabeledMoneyBoxCorrection.Name = "LabeledMoneyBoxCorrection";
            this.LabeledMoneyBoxCorrection.SelectionStart = 1;
            this.LabeledMoneyBoxCorrection.Size = new System.Drawing.Size(240, 20);
            this.LabeledMoneyBoxCorrection.TabIndex = 1;
            this.LabeledMoneyBoxCorrection.TextChanged += new System.EventHandler(this.LabeledMoneyBoxCorrection_TextChanged);
            this.LabeledMoneyBoxCorrection.Leave += new System.EventHandler(this.LabeledMoneyBoxCorrection_Leave);
            this.LabeledMoneyBoxCorrection.Validating += new System.ComponentModel.CancelEventHandler(this.LabeledMoneyBoxCorrection_Validating);
            // 
            // LabeledTextBox
            // 
            this.LabeledTextBox.ClientProcess = null;
            this.LabeledTextBox.LabelText = "TextBox";
            this.LabeledTextBox.Location = new System.Drawing.Point(239, 101);
            this.LabeledTextBox.Margin = new System.Windows.Forms.Padding(0, 6, 0, 0);
            this.LabeledTextBox.Name = "LabeledTextBox";
            this.LabeledTextBox.Size = new System.Drawing.Size(240, 20);
            this.LabeledTextBox.TabIndex = 2;
            this.LabeledTextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // ComboBoxDistribution
            // 
            this.ComboBoxDistribution.ClientProcess = null;
            this.ComboBoxDistribution.DropDownWidth = 96;
            this.FlowLayoutPanel.SetFlowBreak(this.ComboBoxDistribution, true);
            this.ComboBoxDistribution.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.ComboBoxDistribution.Items.AddRange(new object[] {
            "0：なし",
            "1：平均",
            "2：季節"});
            this.ComboBoxDistribution.LabelText = "予算配分(&D)";
            this.ComboBoxDistribution.Location = new System.Drawing.Point(478, 101);
            this.ComboBoxDistribution.Margin = new System.Windows.Forms.Padding(0, 6, 0, 0);
            this.ComboBoxDistribution.MaxLabelLength = 15;
            this.ComboBoxDistribution.MaxTextLength = 16;
            this.ComboBoxDistribution.Name = "ComboBoxDistribution";
            this.ComboBoxDistribution.SelectedIndex = -1;
            this.ComboBoxDistribution.SelectedItem = null;
            this.ComboBoxDistribution.SelectedText = "";
            this.ComboBoxDistribution.SelectedValue = null;
            this.ComboBoxDistribution.Size = new System.Drawing.Size(186, 20);
            this.ComboBoxDistribution.TabIndex = 3;
            this.ComboBoxDistribution.SelectedIndexChanged += new System.EventHandler(this.ComboBoxBudget_SelectedIndexChange);
            // 
            // LabelBeforeChange
            // 
            this.LabelBeforeChange.ForeColor = System.Drawing.Color.Blue;
            this.LabelBeforeChange.Location = new System.Drawing.Point(0, 120);
            this.LabelBeforeChange.Name = "LabelBeforeChange";
            this.LabelBeforeChange.Size = new System.Drawing.Size(120, 20);
            this.LabelBeforeChange.TabIndex = 4;
            this.LabelBeforeChange.Text = "変更前：";
            this.LabelBeforeChange.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // LabelBeforeChangeBudget
            // 
            this.FlowLayoutPanel.SetFlowBreak(this.LabelBeforeChangeBudget, true);
            this.LabelBeforeChangeBudget.ForeColor = System.Drawing.Color.Blue;
            this.LabelBeforeChangeBudget.Location = new System.Drawing.Point(119, 120);
            this.LabelBeforeChangeBudget.MaxTextLength = 21;
            this.LabelBeforeChangeBudget.Name = "LabelBeforeChangeBudget";
            this.LabelBeforeChangeBudget.Size = new System.Drawing.Size(126, 20);
            this.LabelBeforeChangeBudget.TabIndex = 5;
            this.LabelBeforeChangeBudget.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // LabeledLine1
            // 
            this.LabeledLine1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.FlowLayoutPanel.SetFlowBreak(this.LabeledLine1, true);
            this.LabeledLine1.ForeColor = System.Drawing.Color.Blue;
            this.LabeledLine1.Location = new System.Drawing.Point(0, 139);
            this.LabeledLine1.Name = "LabeledLine1";
            this.LabeledLine1.Size = new System.Drawing.Size(587, 20);
            this.LabeledLine1.TabIndex = 6;
            this.LabeledLine1.Text = "月次予算(&M)";
            this.LabeledLine1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // TableBudgetMonthly
            // 
            this.TableBudgetMonthly.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.TableBudgetMonthly.BodyRowCount = 1;
            this.TableBudgetMonthly.BodyTextHeight = 6F;
            this.TableBudgetMonthly.BufferRowCount = 1;
            this.TableBudgetMonthly.ContextMenu = null;
            this.TableBudgetMonthly.Cursor = System.Windows.Forms.Cursors.Default;
            this.TableBudgetMonthly.DataRowCount = 1;
            this.FlowLayoutPanel.SetFlowBreak(this.TableBudgetMonthly, true);
            this.TableBudgetMonthly.HeadContextMenu = null;
            this.TableBudgetMonthly.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.TableBudgetMonthly.InputDirection = TORMETO.Controls.InputDirection.Up;
            this.TableBudgetMonthly.Location = new System.Drawing.Point(6, 161);
            this.TableBudgetMonthly.Margin = new System.Windows.Forms.Padding(6, 3, 3, 3);
            this.TableBudgetMonthly.Name = "TableBudgetMonthly";
            this.TableBudgetMonthly.SelectedMultiArea = new System.Drawing.Rectangle[0];
            this.TableBudgetMonthly.SelectRowMode = false;
            this.TableBudgetMonthly.Size = new System.Drawing.Size(825, 145);
            this.TableBudgetMonthly.SmoothHScrollMode = false;
            this.TableBudgetMonthly.TabIndex = 7;
            this.TableBudgetMonthly.ValidatingCell += new TORMETO.Controls.CancelCellEventHandler(this.TableBudgetMonthly_ValidatingCell);
            this.TableBudgetMonthly.LostCellFocus += new TORMETO.Controls.CellEventHandler(this.TableBudgetMonthly_LostCellFocus);
            this.TableBudgetMonthly.CellValueChanged += new TORMETO.Controls.EditingCellEventHandler(this.TableBudgetMonthly_CellValueChanged);
            // 
            // tormetoPanel3
            // 
            this.tormetoPanel3.Controls.Add(this.CheckBoxReflection);
            this.tormetoPanel3.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.tormetoPanel3.Location = new System.Drawing.Point(12, 490);
            this.tormetoPanel3.Name = "tormetoPanel3";
            this.tormetoPanel3.Size = new System.Drawing.Size(840, 39);
            this.tormetoPanel3.TabIndex = 15;
            // 
            // CheckBoxReflection
            // 
            this.CheckBoxReflection.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.CheckBoxReflection.Location = new System.Drawing.Point(2, 12);
            this.CheckBoxReflection.Margin = new System.Windows.Forms.Padding(0, 0, 0, 12);
            this.CheckBoxReflection.MaxTextLength = 42;
            this.CheckBoxReflection.Name = "CheckBoxReflection";
            this.CheckBoxReflection.Size = new System.Drawing.Size(252, 20);
            this.CheckBoxReflection.TabIndex = 16;
            this.CheckBoxReflection.Text = "登録時に内訳(積算)を備考欄に反映する";
            this.CheckBoxReflection.UseVisualStyleBackColor = true;
            // 
            // MonthlyBudgetInputDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(864, 551);
            this.Controls.Add(this.PanelMain);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Sizable;
            this.HelpVisible = false;
            this.MaximizeBox = true;
            this.MinimizeBox = true;
            this.MinimumSize = new System.Drawing.Size(880, 530);
            this.Name = "MonthlyBudgetInputDialog";
            this.OkText = "登録";
            this.ShowIcon = false;
            this.Text = "月次予算－{0}";
            this.Controls.SetChildIndex(this.PanelMain, 0);
            this.Controls.SetChildIndex(this.ButtonCancel, 0);
            this.Controls.SetChildIndex(this.ButtonHelp, 0);
            this.Controls.SetChildIndex(this.ButtonOK, 0);
            this.PanelMain.ResumeLayout(false);
            this.tormetoPanel1.ResumeLayout(false);
            this.tormetoPanel2.ResumeLayout(false);
            this.FlowLayoutPanel.ResumeLayout(false);
            this.FlowLayoutPanelMgrBuCodeName.ResumeLayout(false);
            this.FlowLayoutPanelKmkHojoCode.ResumeLayout(false);
            this.tormetoPanel3.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        /// <summary>
        /// The money box is used for editing the annual amount. The labeled text box beside it
        /// shows the same amount in read-only view.
        /// </summary>
        private TORMETO.Controls.TormetoPanel PanelMain;
        private TORMETO.Controls.TormetoFlowLayoutPanel FlowLayoutPanel;
        /// <summary>
        /// Its designer settings allow minus values, with 12 digits for positive amounts and 11 for
        /// negative ones.
        /// </summary>
        private TORMETO.Controls.TormetoLabeledMoneyBox LabeledMoneyBoxCorrection;
        private TORMETO.Controls.TormetoLabeledComboBox ComboBoxDistribution;
        private TORMETO.Controls.TormetoLabel LabelBeforeChange;
        private TORMETO.Controls.TormetoLabel LabelBeforeChangeBudget;
        /// <summary>
        /// The body height of 6 rows gives one row per month in each half-year block.
        /// </summary>
        private TORMETO.Controls.TormetoTable TableBudgetMonthly;
        private TORMETO.Controls.TormetoLabeledLine LabeledLine1;
        private TORMETO.Controls.TormetoLabeledLine LabeledLine2;
        private TORMETO.Controls.TormetoCheckBox CheckBoxReflection;
        private TORMETO.Controls.TormetoButton ButtonReflection;
        /// <summary>
        /// The itemize table has no buffer rows and has last-row insert mode on. The code turns
        /// that mode off once 100 rows exist.
        /// </summary>
        private TORMETO.Controls.TormetoTable TableIntegration;
        private TORMETO.Controls.TormetoPanel tormetoPanel1;
        private TORMETO.Controls.TormetoPanel tormetoPanel2;
        private TORMETO.Controls.TormetoPanel tormetoPanel3;
        private TORMETO.Controls.TormetoLabeledTextBox LabeledTextBox;
        private TORMETO.Controls.TormetoLabel LabelMgrBu;
        private TORMETO.Controls.TormetoFlowLayoutPanel FlowLayoutPanelMgrBuCodeName;
        private TORMETO.Controls.TormetoLabel LabelMgrCode;
        private TORMETO.Controls.TormetoLabel LabelMgrName;
        private TORMETO.Controls.TormetoLabel LabelBuCode;
        private TORMETO.Controls.TormetoLabel LabelBuName;
        private TORMETO.Controls.TormetoLabel LabelKmkHojo;
        private TORMETO.Controls.TormetoFlowLayoutPanel FlowLayoutPanelKmkHojoCode;
        private TORMETO.Controls.TormetoLabel LabelKmkCode;
        private TORMETO.Controls.TormetoLabel LabelKmkName;
        private TORMETO.Controls.TormetoLabel LabelHojoCode;
        private TORMETO.Controls.TormetoLabel LabelHojoName;
        private TORMETO.Controls.TormetoLabel LabelShoCode;
        private TORMETO.Controls.TormetoLabel LabelShoName;
    }
}
