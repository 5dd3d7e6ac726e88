namespace TORMETO.Acc.Client.Journal.A1D0
{
    using System;
    using TORMETO.ApplicationIntegration;
    using TORMETO.BaseFramework;
    using TORMETO.Acc;
    using TORMETO.Acc.Integration;
    using TORMETO.Acc.ClientIntegration;
    using TORMETO.Acc.Journal.ClientIntegration;
    using TORMETO.Acc.Journal;
    
    
    public partial class InputForm : TORMETO.UITools.EntityInputForm
    {
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.Panel = new TORMETO.Controls.TormetoPanel();
            this.Table = new TORMETO.Controls.TormetoTable();
            this.ContextMenuStripInput = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.ContextMenuItemReload = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.ContextMenuItemLineCopy = new System.Windows.Forms.ToolStripMenuItem();
            this.ContextMenuItemLinePaste = new System.Windows.Forms.ToolStripMenuItem();
            this.ContextMenuItemSelectAll = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.ContextMenuItemLineInsert = new System.Windows.Forms.ToolStripMenuItem();
            this.ContextMenuItemLineDel = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.ContextMenuItemLineLabel = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.ContextMenuItemLineInTran = new System.Windows.Forms.ToolStripMenuItem();
            this.PanelCondition = new TORMETO.Controls.TormetoPanel();
            this.CalculateInfo = new TORMETO.Acc.UIParts.CalculateInfo.AccCalculateInfo();
            this.FlowLayoutPanel = new TORMETO.Controls.TormetoFlowLayoutPanel();
            this.FlowLayoutPanelCode = new TORMETO.Controls.TormetoFlowLayoutPanel();
            this.LabeledTextBoxCode = new TORMETO.Controls.TormetoLabeledTextBox();
            this.CodeSetMasterList = new TORMETO.Controls.TormetoCodeSet();
            this.GuideLabelCode = new TORMETO.Controls.TormetoGuideLabel();
            this.LabeledTextBoxTitle = new TORMETO.Controls.TormetoLabeledTextBox();
            this.LabeledTextBoxKana = new TORMETO.Controls.TormetoLabeledTextBox();
            this.CodeSetMgr = new TORMETO.Acc.UIParts.CodeSet.AccCodeSet();
            this.LabeledLabelReserveInfo = new TORMETO.Acc.UIParts.Label.AccLabeledLabel();
            this.ButtonDetailSetting = new TORMETO.Controls.TormetoButton();
            this.LabelBlank = new TORMETO.Controls.TormetoLabel();
            this.CommandItemTaxDrNo = new TORMETO.Controls.TormetoCommandItem();
            this.CommandItemTaxDrIn = new TORMETO.Controls.TormetoCommandItem();
            this.CommandItemTaxDrOut = new TORMETO.Controls.TormetoCommandItem();
            this.CommandItemTaxCrNo = new TORMETO.Controls.TormetoCommandItem();
            this.CommandItemTaxCrIn = new TORMETO.Controls.TormetoCommandItem();
            this.CommandItemTaxCrOut = new TORMETO.Controls.TormetoCommandItem();
            this.CommandItemInputSetting = new TORMETO.Controls.TormetoCommandItem();
            this.CommandItemDisplayStyleNormal = new TORMETO.Controls.TormetoCommandItem();
            this.CommandItemDisplayStyleV12 = new TORMETO.Controls.TormetoCommandItem();
            this.CommandItemAnnounceSetting = new TORMETO.Controls.TormetoCommandItem();
            this.CommandItemTaxDrNoneSpecified = new TORMETO.Controls.TormetoCommandItem();
            this.CommandItemTaxCrNoneSpecified = new TORMETO.Controls.TormetoCommandItem();
            this.CommandItemLineDeleteByConfirming = new TORMETO.Controls.TormetoCommandItem();
            this.PanelHeader.SuspendLayout();
            this.Panel.SuspendLayout();
            this.ContextMenuStripInput.SuspendLayout();
            this.PanelCondition.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.CalculateInfo)).BeginInit();
            this.FlowLayoutPanel.SuspendLayout();
            this.FlowLayoutPanelCode.SuspendLayout();
            this.SuspendLayout();
            // FunctionBar
            // 
            this.FunctionBar.Location = new System.Drawing.Point(0, 502);
            this.FunctionBar.Size = new System.Drawing.Size(1006, 24);
            this.StateLabel.TabIndex = 0;
            // PanelHeader
            // 
            this.PanelHeader.Size = new System.Drawing.Size(1006, 22);
            // CommandManager
            // 
            this.CommandManager.CommandItems.AddRange(new TORMETO.Controls.TormetoCommandItem[] {
            this.CommandItemTaxDrNo,
            this.CommandItemTaxDrIn,
            this.CommandItemTaxDrOut,
            this.CommandItemTaxCrNo,
            this.CommandItemTaxCrIn,
            this.CommandItemTaxCrOut,
            this.CommandItemInputSetting,
            this.CommandItemDisplayStyleNormal,
            this.CommandItemDisplayStyleV12,
            this.CommandItemAnnounceSetting,
            this.CommandItemTaxDrNoneSpecified,
            this.CommandItemTaxCrNoneSpecified,
            this.CommandItemLineDeleteByConfirming});
            this.CommandManager.Command += new System.EventHandler<TORMETO.Controls.CommandItemEventArgs>(this.CommandManager_Command);
            this.CommandManager.UpdateCommandUI += new System.EventHandler<TORMETO.Controls.CommandItemEventArgs>(this.CommandManager_UpdateCommandUI);
            // 
            // Panel
            // 
            this.Panel.Controls.Add(this.Table);
            this.Panel.Controls.Add(this.PanelCondition);
            this.Panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.Panel.Location = new System.Drawing.Point(0, 88);
            this.Panel.Name = "Panel";
            this.Panel.Size = new System.Drawing.Size(1006, 414);
            this.Panel.TabIndex = 2;
            // 
            // Table
            // 
            this.Table.AutoInputMode = true;
            this.Table.BodyTextHeight = 2F;
            this.Table.ContextMenu = null;
            this.Table.ContextMenuStrip = this.ContextMenuStripInput;
            this.Table.DataRowCount = 999;
            this.Table.DisabledViewStyle = TORMETO.Controls.DisabledViewStyle.TableBase;
            this.Table.Dock = System.Windows.Forms.DockStyle.Fill;
            this.Table.FootTextHeight = 1F;
            this.Table.HeadContextMenu = null;
            this.Table.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.Table.InputFrameMode = true;
            this.Table.Location = new System.Drawing.Point(12, 150);
            this.Table.Margin = new System.Windows.Forms.Padding(2, 10, 2, 3);
            this.Table.Name = "Table";
            this.Table.SelectColumnsMode = true;
            this.Table.SelectedMultiArea = new System.Drawing.Rectangle[0];
            this.Table.Size = new System.Drawing.Size(982, 252);
            this.Table.TabIndex = 1;
            this.Table.ClickRefButton += new TORMETO.Controls.CellEventHandler(this.Table_ClickRefButton);
            this.Table.GotCellFocus += new TORMETO.Controls.CellEventHandler(this.Table_GotCellFocus);
            this.Table.ValidatingCell += new TORMETO.Controls.CancelCellEventHandler(this.Table_ValidatingCell);
            this.Table.ValidatedCell += new TORMETO.Controls.CellEventHandler(this.Table_ValidatedCell);
            this.Table.LostCellFocus += new TORMETO.Controls.CellEventHandler(this.Table_LostCellFocus);
            this.Table.EnterInputRow += new TORMETO.Controls.InputRowEventHandler(this.Table_EnterInputRow);
            this.Table.LeaveInputRow += new TORMETO.Controls.InputRowEventHandler(this.Table_LeaveInputRow);
            this.Table.CellValueChanged += new TORMETO.Controls.EditingCellEventHandler(this.Table_CellValueChanged);
            this.Table.SpecialKeyDown += new System.EventHandler<TORMETO.Controls.SpecialKeyEventArgs>(this.Table_SpecialKeyDown);
            this.Table.DemandCellData += new TORMETO.Controls.DemandCellDataEventHandler(this.Table_DemandCellData);
            this.Table.SelectedAreaChanged += new System.EventHandler(this.Table_SelectedAreaChanged);
            this.Table.PopupTipHelp += new System.EventHandler<TORMETO.Controls.TipHelpEventArgs>(this.Table_PopupTipHelp);
            // 
            // ContextMenuStripInput
            // 
            this.ContextMenuStripInput.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ContextMenuItemReload,
            this.toolStripSeparator1,
            this.ContextMenuItemLineCopy,
            this.ContextMenuItemLinePaste,
            this.ContextMenuItemSelectAll,
            this.toolStripSeparator2,
            this.ContextMenuItemLineInsert,
            this.ContextMenuItemLineDel,
            this.toolStripSeparator3,
            this.ContextMenuItemLineLabel,
            this.toolStripSeparator4,
            this.ContextMenuItemLineInTran});
            this.ContextMenuStripInput.Name = "ContextMenuStripInput";
            this.ContextMenuStripInput.Size = new System.Drawing.Size(208, 226);
            // 
            // ContextMenuItemReload
            // 
            this.CommandManager.SetCommandItem(this.ContextMenuItemReload, null);
            this.ContextMenuItemReload.Name = "ContextMenuItemReload";
            this.ContextMenuItemReload.Size = new System.Drawing.Size(207, 22);
            this.ContextMenuItemReload.Text = "最新の情報に更新(&R)";
            this.ContextMenuItemReload.Click += new System.EventHandler(this.Reload_Click);
            // 
            // toolStripSeparator1
            // 
            this.CommandManager.SetCommandItem(this.toolStripSeparator1, null);
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(204, 6);
            // 
            // ContextMenuItemLineCopy
            // 
            this.CommandManager.SetCommandItem(this.ContextMenuItemLineCopy, null);
            this.ContextMenuItemLineCopy.Enabled = false;
            this.ContextMenuItemLineCopy.Name = "ContextMenuItemLineCopy";
            this.ContextMenuItemLineCopy.Size = new System.Drawing.Size(207, 22);
            this.ContextMenuItemLineCopy.Text = "行コピー(&G)";
            // 
            // ContextMenuItemLinePaste
            // 
            this.CommandManager.SetCommandItem(this.ContextMenuItemLinePaste, null);
            this.ContextMenuItemLinePaste.Enabled = false;
            this.ContextMenuItemLinePaste.Name = "ContextMenuItemLinePaste";
            this.ContextMenuItemLinePaste.Size = new System.Drawing.Size(207, 22);
            this.ContextMenuItemLinePaste.Text = "行貼り付け(&E)";
            // 
            // ContextMenuItemSelectAll
            // 
            this.CommandManager.SetCommandItem(this.ContextMenuItemSelectAll, null);
            this.ContextMenuItemSelectAll.Name = "ContextMenuItemSelectAll";
            this.ContextMenuItemSelectAll.Size = new System.Drawing.Size(207, 22);
            this.ContextMenuItemSelectAll.Text = "すべて選択(&A)";
            // 
            // toolStripSeparator2
            // 
            this.CommandManager.SetCommandItem(this.toolStripSeparator2, null);
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(204, 6);
            // 
            // ContextMenuItemLineInsert
            // 
            this.CommandManager.SetCommandItem(this.ContextMenuItemLineInsert, null);
            this.ContextMenuItemLineInsert.Enabled = false;
            this.ContextMenuItemLineInsert.Name = "ContextMenuItemLineInsert";
            this.ContextMenuItemLineInsert.Size = new System.Drawing.Size(207, 22);
            this.ContextMenuItemLineInsert.Text = "行挿入(&I)";
            // 
            // ContextMenuItemLineDel
            // 
            this.CommandManager.SetCommandItem(this.ContextMenuItemLineDel, null);
            this.ContextMenuItemLineDel.Enabled = false;
            this.ContextMenuItemLineDel.Name = "ContextMenuItemLineDel";
            this.ContextMenuItemLineDel.Size = new System.Drawing.Size(207, 22);
            this.ContextMenuItemLineDel.Text = "行削除(&D)";
            // 
            // toolStripSeparator3
            // 
            this.CommandManager.SetCommandItem(this.toolStripSeparator3, null);
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(204, 6);
            // 
            // ContextMenuItemLineLabel
            // 
            this.CommandManager.SetCommandItem(this.ContextMenuItemLineLabel, null);
            this.ContextMenuItemLineLabel.Name = "ContextMenuItemLineLabel";
            this.ContextMenuItemLineLabel.Size = new System.Drawing.Size(207, 22);
            this.ContextMenuItemLineLabel.Text = "フセン(&L)...";
            // 
            // toolStripSeparator4
            // 
            this.CommandManager.SetCommandItem(this.toolStripSeparator4, null);
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new System.Drawing.Size(204, 6);
            // 
            // ContextMenuItemLineInTran
            // 
            this.CommandManager.SetCommandItem(this.ContextMenuItemLineInTran, null);
            this.ContextMenuItemLineInTran.Name = "ContextMenuItemLineInTran";
            this.ContextMenuItemLineInTran.Size = new System.Drawing.Size(207, 22);
            this.ContextMenuItemLineInTran.Text = "内部取引区分の設定(&I)...";
            // 
            // PanelCondition
            // 
            this.PanelCondition.Controls.Add(this.CalculateInfo);
            this.PanelCondition.Controls.Add(this.FlowLayoutPanel);
            this.PanelCondition.Dock = System.Windows.Forms.DockStyle.Top;
            this.PanelCondition.Location = new System.Drawing.Point(12, 12);
            this.PanelCondition.Margin = new System.Windows.Forms.Padding(0);
            this.PanelCondition.Name = "PanelCondition";
            this.PanelCondition.Size = new System.Drawing.Size(982, 138);
            this.PanelCondition.TabIndex = 0;
            // 
            // CalculateInfo
            // 
            this.CalculateInfo.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.CalculateInfo.DataRowCount = 2;
            this.CalculateInfo.Location = new System.Drawing.Point(632, 106);
            this.CalculateInfo.Name = "CalculateInfo";
            this.CalculateInfo.Size = new System.Drawing.Size(350, 29);
            this.CalculateInfo.TabIndex = 1;
            this.CalculateInfo.TabStop = false;
            // 
            // FlowLayoutPanel
            // 
            this.FlowLayoutPanel.AutoSize = true;
            this.FlowLayoutPanel.Controls.Add(this.FlowLayoutPanelCode);
            this.FlowLayoutPanel.Controls.Add(this.LabeledTextBoxTitle);
            this.FlowLayoutPanel.Controls.Add(this.LabeledTextBoxKana);
            this.FlowLayoutPanel.Controls.Add(this.CodeSetMgr);
            this.FlowLayoutPanel.Controls.Add(this.LabeledLabelReserveInfo);
            this.FlowLayoutPanel.Controls.Add(this.ButtonDetailSetting);
            this.FlowLayoutPanel.Controls.Add(this.LabelBlank);
            this.FlowLayoutPanel.Location = new System.Drawing.Point(0, 0);
            this.FlowLayoutPanel.Name = "FlowLayoutPanel";
            this.FlowLayoutPanel.Size = new System.Drawing.Size(629, 134);
            this.FlowLayoutPanel.TabIndex = 0;
            // 
            // FlowLayoutPanelCode
            // 
            this.FlowLayoutPanelCode.AutoSize = true;
            this.FlowLayoutPanelCode.Controls.Add(this.LabeledTextBoxCode);
            this.FlowLayoutPanelCode.Controls.Add(this.CodeSetMasterList);
            this.FlowLayoutPanelCode.Controls.Add(this.GuideLabelCode);
            this.FlowLayoutPanel.SetFlowBreak(this.FlowLayoutPanelCode, true);
            this.FlowLayoutPanelCode.Location = new System.Drawing.Point(0, 0);
            this.FlowLayoutPanelCode.Name = "FlowLayoutPanelCode";
            this.FlowLayoutPanelCode.Size = new System.Drawing.Size(629, 20);
            this.FlowLayoutPanelCode.TabIndex = 0;
            // 
            // LabeledTextBoxCode
            // 
            this.LabeledTextBoxCode.AllowTextFlags = TORMETO.Controls.AllowTextFlags.NumLatinPeriod;
            this.LabeledTextBoxCode.ClientProcess = null;
            this.LabeledTextBoxCode.DenyChars = new char[] {
        ' ',
        '　'};
            this.LabeledTextBoxCode.ImeMode = System.Windows.Forms.ImeMode.Off;
            this.LabeledTextBoxCode.LabelText = "コード(&C)";
            this.LabeledTextBoxCode.Location = new System.Drawing.Point(0, 0);
            this.LabeledTextBoxCode.MaxLabelLength = 16;
            this.LabeledTextBoxCode.MaxLength = 4;
            this.LabeledTextBoxCode.MaxTextLength = 7;
            this.LabeledTextBoxCode.Name = "LabeledTextBoxCode";
            this.LabeledTextBoxCode.Size = new System.Drawing.Size(138, 20);
            this.LabeledTextBoxCode.TabIndex = 0;
            this.LabeledTextBoxCode.TextChanged += new System.EventHandler(this.InputControl_ValueChanged);
            this.LabeledTextBoxCode.Enter += new System.EventHandler(this.InputControl_Enter);
            this.LabeledTextBoxCode.Validating += new System.ComponentModel.CancelEventHandler(this.LabeledTextBoxCode_Validating);
            // 
            // CodeSetMasterList
            // 
            this.CodeSetMasterList.AllowCodeTextFlags = TORMETO.Controls.AllowTextFlags.NumLatinPeriod;
            this.CodeSetMasterList.AutoTopMargin = false;
            this.CodeSetMasterList.ClientProcess = null;
            this.CodeSetMasterList.DenyCodeChars = new char[] {
        ' ',
        '　'};
            this.CodeSetMasterList.GroupBoxVisible = false;
            this.CodeSetMasterList.ImeMode = System.Windows.Forms.ImeMode.Off;
            this.CodeSetMasterList.LimitLength = 4;
            this.CodeSetMasterList.LimitUnicodeLength = 4;
            this.CodeSetMasterList.Location = new System.Drawing.Point(137, 0);
            this.CodeSetMasterList.MaxCodeLength = 7;
            this.CodeSetMasterList.MaxLabelLength = 16;
            this.CodeSetMasterList.MaxNameLength = 0;
            this.CodeSetMasterList.Name = "CodeSetMasterList";
            this.CodeSetMasterList.Shrink1Pixel = true;
            this.CodeSetMasterList.Size = new System.Drawing.Size(156, 20);
            this.CodeSetMasterList.TabIndex = 2;
            this.CodeSetMasterList.Text = "コード(&C)";
            this.CodeSetMasterList.ClickReferButton += new System.EventHandler(this.CodeSetMasterList_ClickReferButton);
            this.CodeSetMasterList.CodeTextChanged += new System.EventHandler(this.InputControl_ValueChanged);
            this.CodeSetMasterList.CodeTextEnter += new System.EventHandler(this.InputControl_Enter);
            this.CodeSetMasterList.CodeTextValidated += new System.EventHandler(this.CodeSetMasterList_CodeTextValidated);
            // 
            // GuideLabelCode
            // 
            this.GuideLabelCode.AutoSize = true;
            this.GuideLabelCode.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.GuideLabelCode.BackColor = System.Drawing.SystemColors.Control;
            this.GuideLabelCode.ForeColor = System.Drawing.Color.Black;
            this.GuideLabelCode.IconType = TORMETO.Controls.TormetoGuideLabel.Icons.Delete;
            this.GuideLabelCode.Location = new System.Drawing.Point(292, 1);
            this.GuideLabelCode.Margin = new System.Windows.Forms.Padding(0, 1, 0, 1);
            this.GuideLabelCode.MaxTextLength = 52;
            this.GuideLabelCode.Name = "GuideLabelCode";
            this.GuideLabelCode.ShrinkHeightMode = TORMETO.Controls.ShrinkHeightMode.Align0;
            this.GuideLabelCode.Size = new System.Drawing.Size(337, 18);
            this.GuideLabelCode.TabIndex = 1;
            this.GuideLabelCode.Text = "登録済みのコードと重複しています。";
            this.GuideLabelCode.Visible = false;
            // 
            // LabeledTextBoxTitle
            // 
            this.LabeledTextBoxTitle.ClientProcess = null;
            this.FlowLayoutPanel.SetFlowBreak(this.LabeledTextBoxTitle, true);
            this.LabeledTextBoxTitle.ImeMode = System.Windows.Forms.ImeMode.Hiragana;
            this.LabeledTextBoxTitle.KanaPartner = this.LabeledTextBoxKana;
            this.LabeledTextBoxTitle.LabelText = "予約伝票名(&N)";
            this.LabeledTextBoxTitle.LimitLength = 34;
            this.LabeledTextBoxTitle.Location = new System.Drawing.Point(0, 19);
            this.LabeledTextBoxTitle.MaxLabelLength = 16;
            this.LabeledTextBoxTitle.MaxTextLength = 36;
            this.LabeledTextBoxTitle.Name = "LabeledTextBoxTitle";
            this.LabeledTextBoxTitle.Size = new System.Drawing.Size(312, 20);
            this.LabeledTextBoxTitle.TabIndex = 1;
            this.LabeledTextBoxTitle.TextChanged += new System.EventHandler(this.InputControl_ValueChanged);
            this.LabeledTextBoxTitle.Enter += new System.EventHandler(this.InputControl_Enter);
            // 
            // LabeledTextBoxKana
            // 
            this.LabeledTextBoxKana.ClientProcess = null;
            this.LabeledTextBoxKana.FilterTextFlags = TORMETO.Controls.AllowTextFlags.NumLatinPeriod;
            this.FlowLayoutPanel.SetFlowBreak(this.LabeledTextBoxKana, true);
            this.LabeledTextBoxKana.ImeMode = System.Windows.Forms.ImeMode.KatakanaHalf;
            this.LabeledTextBoxKana.LabelText = "ｶﾅ索引(&K)";
            this.LabeledTextBoxKana.LimitLength = 5;
            this.LabeledTextBoxKana.Location = new System.Drawing.Point(0, 38);
            this.LabeledTextBoxKana.MaxLabelLength = 16;
            this.LabeledTextBoxKana.MaxTextLength = 7;
            this.LabeledTextBoxKana.Name = "LabeledTextBoxKana";
            this.LabeledTextBoxKana.Size = new System.Drawing.Size(138, 20);
            this.LabeledTextBoxKana.TabIndex = 2;
            this.LabeledTextBoxKana.TextChanged += new System.EventHandler(this.InputControl_ValueChanged);
            this.LabeledTextBoxKana.Enter += new System.EventHandler(this.InputControl_Enter);
            // 
            // CodeSetMgr
            // 
            this.CodeSetMgr.AllowCodeTextFlags = TORMETO.Controls.AllowTextFlags.LatinDigit;
            this.CodeSetMgr.AllowNoSpecify = true;
            this.CodeSetMgr.AutoLabelText = true;
            this.CodeSetMgr.AutoTopMargin = false;
            this.CodeSetMgr.CodeSetType = TORMETO.Acc.UIParts.CodeSet.CodeSetTypeEnum.Mgr;
            this.CodeSetMgr.FillZeroFlag = true;
            this.CodeSetMgr.FillZeroLength = 3;
            this.CodeSetMgr.FilterCodeTextFlags = TORMETO.Controls.AllowTextFlags.NumLatinPeriod;
            this.FlowLayoutPanel.SetFlowBreak(this.CodeSetMgr, true);
            this.CodeSetMgr.GroupBoxVisible = false;
            this.CodeSetMgr.ImeMode = System.Windows.Forms.ImeMode.Off;
            this.CodeSetMgr.LimitLength = 3;
            this.CodeSetMgr.LimitUnicodeLength = 32767;
            this.CodeSetMgr.Location = new System.Drawing.Point(0, 57);
            this.CodeSetMgr.MaxCodeLength = 7;
            this.CodeSetMgr.MaxLabelLength = 16;
            this.CodeSetMgr.MaxNameLength = 42;
            this.CodeSetMgr.MessageCaption = "";
            this.CodeSetMgr.Name = "CodeSetMgr";
            this.CodeSetMgr.ProgramName = "";
            this.CodeSetMgr.Shrink1Pixel = true;
            this.CodeSetMgr.Size = new System.Drawing.Size(408, 20);
            this.CodeSetMgr.TabIndex = 3;
            this.CodeSetMgr.Text = "会計区分(&M)";
            this.CodeSetMgr.TrimEndMode = true;
            this.CodeSetMgr.TrimStartMode = true;
            this.CodeSetMgr.UnspecifiedItemName = "指定なし(法人全体)";
            this.CodeSetMgr.SelectedDataChanged += new System.EventHandler(this.CodeSetMgr_SelectedDataChanged);
            this.CodeSetMgr.Enter += new System.EventHandler(this.CodeSetMgr_Enter);
            // 
            // LabeledLabelReserveInfo
            // 
            this.LabeledLabelReserveInfo.LabelText = "予約内容(&A)";
            this.LabeledLabelReserveInfo.LabelTextLength = 16;
            this.LabeledLabelReserveInfo.Location = new System.Drawing.Point(0, 95);
            this.LabeledLabelReserveInfo.Name = "LabeledLabelReserveInfo";
            this.LabeledLabelReserveInfo.NameTextForeColor = System.Drawing.SystemColors.ControlText;
            this.LabeledLabelReserveInfo.NameTextLength = 70;
            this.LabeledLabelReserveInfo.Size = new System.Drawing.Size(516, 20);
            this.LabeledLabelReserveInfo.TabIndex = 4;
            this.LabeledLabelReserveInfo.TabStop = false;
            this.FlowLayoutPanel.SetTopBlank(this.LabeledLabelReserveInfo, 1);
            // 
            // ButtonDetailSetting
            // 
            this.CommandManager.SetCommandItem(this.ButtonDetailSetting, null);
            this.FlowLayoutPanel.SetFlowBreak(this.ButtonDetailSetting, true);
            this.ButtonDetailSetting.Location = new System.Drawing.Point(515, 95);
            this.ButtonDetailSetting.Name = "ButtonDetailSetting";
            this.ButtonDetailSetting.ShrinkCommonHeight = true;
            this.ButtonDetailSetting.Size = new System.Drawing.Size(72, 20);
            this.ButtonDetailSetting.TabIndex = 5;
            this.ButtonDetailSetting.Text = "詳細設定...";
            this.ButtonDetailSetting.UseVisualStyleBackColor = true;
            this.ButtonDetailSetting.Click += new System.EventHandler(this.ButtonDetailSetting_Click);
            this.ButtonDetailSetting.Enter += new System.EventHandler(this.InputControl_Enter);
            // 
            // LabelBlank
            // 
            this.LabelBlank.Location = new System.Drawing.Point(0, 114);
            this.LabelBlank.Name = "LabelBlank";
            this.LabelBlank.Size = new System.Drawing.Size(120, 20);
            this.LabelBlank.TabIndex = 6;
            // 
            // InputForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1006, 548);
            this.Controls.Add(this.Panel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Sizable;
            this.MaximizeBox = true;
            this.MinimumSize = new System.Drawing.Size(800, 560);
            this.Name = "InputForm";
            this.Text = "予約伝票の登録";
            this.Controls.SetChildIndex(this.FunctionBar, 0);
            this.Controls.SetChildIndex(this.PanelHeader, 0);
            this.Controls.SetChildIndex(this.Panel, 0);
            this.PanelHeader.ResumeLayout(false);
            this.Panel.ResumeLayout(false);
            this.ContextMenuStripInput.ResumeLayout(false);
            this.PanelCondition.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.CalculateInfo)).EndInit();
            this.FlowLayoutPanel.ResumeLayout(false);
            this.FlowLayoutPanelCode.ResumeLayout(false);
            this.FlowLayoutPanelCode.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
