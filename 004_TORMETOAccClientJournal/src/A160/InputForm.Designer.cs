namespace TORMETO.Acc.Client.Journal.A160
{
    public partial class InputForm : global::TORMETO.UITools.EntityInputForm
    {
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.Panel = new TORMETO.Controls.TormetoPanel();
            this.TabControl = new TORMETO.Controls.TormetoTabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.PanelTabPage = new TORMETO.Controls.TormetoPanel();
            this.Table = new TORMETO.Controls.TormetoTable();
            this.FlowLayoutPanelInput = new TORMETO.Controls.TormetoFlowLayoutPanel();
            this.FlowLayoutPanelAllocationSource = new TORMETO.Controls.TormetoFlowLayoutPanel();
            this.FlowLayoutPanelAllocationBasis = new TORMETO.Controls.TormetoFlowLayoutPanel();
            this.FlowLayoutPanelAllocationBasisInfo = new TORMETO.Controls.TormetoFlowLayoutPanel();
            this.CodeSetAllocationBasis = new TORMETO.Acc.UIParts.CodeSet.AccCodeSet();
            this.MultiRadioButtonAllocationBasis = new TORMETO.Controls.TormetoMultiRadioButton();
            this.AllocationResultSetting = new TORMETO.Acc.Client.Journal.Common.AllocationResultSetting();
            this.CodeSetRem = new TORMETO.Acc.UIParts.CodeSet.AccRemCodeSet();
            this.LabeledTextBoxAllocationSourceKmk = new TORMETO.Controls.TormetoLabeledTextBox();
            this.LabeledCodeSettingAllocationSourceBu = new TORMETO.Acc.UIParts.CondSetting.AccLabeledCodeSetting();
            this.FlowLayoutPanelDestinationKmk = new TORMETO.Controls.TormetoFlowLayoutPanel();
            this.LabeledCodeSettingAllocationDestinationKmk = new TORMETO.Acc.UIParts.CondSetting.AccLabeledCodeSetting();
            this.GuideLabelSpecificKmk = new TORMETO.Controls.TormetoGuideLabel();
            this.FlowLayoutPanelAllocationKmk = new TORMETO.Controls.TormetoFlowLayoutPanel();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.FlowLayoutPanel = new TORMETO.Controls.TormetoFlowLayoutPanel();
            this.FlowLayoutPanelCode = new TORMETO.Controls.TormetoFlowLayoutPanel();
            this.LabeledTextBoxCode = new TORMETO.Controls.TormetoLabeledTextBox();
            this.CodeSetMasterList = new TORMETO.Controls.TormetoCodeSet();
            this.GuideLabelCode = new TORMETO.Controls.TormetoGuideLabel();
            this.LabeledTextBoxName = new TORMETO.Controls.TormetoLabeledTextBox();
            this.LabeledTextBoxKana = new TORMETO.Controls.TormetoLabeledTextBox();
            this.FlowLayoutPanelOriginalAllocation = new TORMETO.Controls.TormetoFlowLayoutPanel();
            this.AllocationBaseKmkSetting = new TORMETO.Acc.Client.Journal.Common.AllocationBaseKmkSetting();
            this.MultiRadioButtonAllocationMode = new TORMETO.Controls.TormetoMultiRadioButton();
            this.MultiRadioButtonPriorKmk = new TORMETO.Controls.TormetoMultiRadioButton();
            this.ContextMenuStripInput = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.ContextMenuItemReload = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.ContextMenuItemLineCopy = new System.Windows.Forms.ToolStripMenuItem();
            this.ContextMenuItemSelectAll = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.ContextMenuItemBefore = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.ContextMenuItemLineInsert = new System.Windows.Forms.ToolStripMenuItem();
            this.ContextMenuItemLineDel = new System.Windows.Forms.ToolStripMenuItem();
            this.PanelHeader.SuspendLayout();
            this.Panel.SuspendLayout();
            this.TabControl.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.PanelTabPage.SuspendLayout();
            this.FlowLayoutPanelInput.SuspendLayout();
            this.FlowLayoutPanelAllocationSource.SuspendLayout();
            this.FlowLayoutPanelAllocationBasis.SuspendLayout();
            this.FlowLayoutPanelAllocationBasisInfo.SuspendLayout();
            this.FlowLayoutPanelDestinationKmk.SuspendLayout();
            this.FlowLayoutPanel.SuspendLayout();
            this.FlowLayoutPanelCode.SuspendLayout();
            this.FlowLayoutPanelOriginalAllocation.SuspendLayout();
            this.ContextMenuStripInput.SuspendLayout();
            this.SuspendLayout();
            // 
            // FunctionBar
            // 
            this.FunctionBar.Location = new System.Drawing.Point(0, 640);
            this.FunctionBar.Size = new System.Drawing.Size(698, 24);
            // 
            // StateLabel
            // 
            this.StateLabel.TabIndex = 0;
            // 
            // PanelHeader
            // 
            this.PanelHeader.Size = new System.Drawing.Size(698, 22);
            // 
            // CommandManager
            // 
            this.CommandManager.Command += new System.EventHandler<TORMETO.Controls.CommandItemEventArgs>(this.CommandManager_Command);
            this.CommandManager.UpdateCommandUI += new System.EventHandler<TORMETO.Controls.CommandItemEventArgs>(this.CommandManager_UpdateCommandUI);
            // 
            // Panel
            // 
            this.Panel.Controls.Add(this.TabControl);
            this.Panel.Controls.Add(this.FlowLayoutPanel);
            this.Panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.Panel.Location = new System.Drawing.Point(0, 93);
            this.Panel.Name = "Panel";
            this.Panel.Size = new System.Drawing.Size(698, 547);
            this.Panel.TabIndex = 2;
            // 
            // TabControl
            // 
            this.TabControl.Controls.Add(this.tabPage1);
            this.TabControl.Controls.Add(this.tabPage2);
            this.TabControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.TabControl.Location = new System.Drawing.Point(12, 145);
            this.TabControl.Name = "TabControl";
            this.TabControl.SelectedIndex = 0;
            this.TabControl.Size = new System.Drawing.Size(674, 390);
            this.TabControl.TabIndex = 1;
            this.TabControl.SelectedIndexChanged += new System.EventHandler(this.TabControl_SelectedIndexChanged);
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.PanelTabPage);
            this.tabPage1.Location = new System.Drawing.Point(4, 22);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage1.Size = new System.Drawing.Size(666, 364);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "tabPage1";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // PanelTabPage
            // 
            this.PanelTabPage.AutoSize = true;
            this.PanelTabPage.Controls.Add(this.Table);
            this.PanelTabPage.Controls.Add(this.FlowLayoutPanelInput);
            this.PanelTabPage.Dock = System.Windows.Forms.DockStyle.Fill;
            this.PanelTabPage.Location = new System.Drawing.Point(3, 3);
            this.PanelTabPage.Name = "PanelTabPage";
            this.PanelTabPage.Size = new System.Drawing.Size(660, 358);
            this.PanelTabPage.TabIndex = 0;
            // 
            // Table
            // 
            this.Table.AutoInputMode = true;
            this.Table.BodyTextHeight = 3F;
            this.Table.ContextMenu = null;
            this.Table.Dock = System.Windows.Forms.DockStyle.Fill;
            this.Table.HeadContextMenu = null;
            this.Table.ImeMode = System.Windows.Forms.ImeMode.Off;
            this.Table.InputFrameMode = true;
            this.Table.LastRowInsertMode = true;
            this.Table.Location = new System.Drawing.Point(12, 211);
            this.Table.Margin = new System.Windows.Forms.Padding(3, 0, 3, 3);
            this.Table.MultiSelectMode = true;
            this.Table.Name = "Table";
            this.Table.SelectColumnsMode = true;
            this.Table.SelectedMultiArea = new System.Drawing.Rectangle[0];
            this.Table.Size = new System.Drawing.Size(636, 135);
            this.Table.TabIndex = 1;
            this.Table.ClickRefButton += new TORMETO.Controls.CellEventHandler(this.Table_ClickRefButton);
            this.Table.GotCellFocus += new TORMETO.Controls.CellEventHandler(this.Table_GotCellFocus);
            this.Table.ValidatingCell += new TORMETO.Controls.CancelCellEventHandler(this.Table_ValidatingCell);
            this.Table.LostCellFocus += new TORMETO.Controls.CellEventHandler(this.Table_LostCellFocus);
            this.Table.EnterInputRow += new TORMETO.Controls.InputRowEventHandler(this.Table_EnterInputRow);
            this.Table.LeaveInputRow += new TORMETO.Controls.InputRowEventHandler(this.Table_LeaveInputRow);
            this.Table.CellValueChanged += new TORMETO.Controls.EditingCellEventHandler(this.Table_CellValueChanged);
            this.Table.DemandCellData += new TORMETO.Controls.DemandCellDataEventHandler(this.Table_DemandCellData);
            this.Table.BeganInsertingRow += new System.EventHandler(this.Table_BeganInsertingRow);
            this.Table.CommittedInsertingRow += new System.EventHandler(this.Table_CommittedInsertingRow);
            this.Table.RollbackedInsertingRow += new System.EventHandler(this.Table_RollbackedInsertingRow);
            this.Table.RemovedRow += new TORMETO.Controls.RowEventHandler(this.Table_RemovedRow);
            this.Table.PopupTipHelp += new System.EventHandler<TORMETO.Controls.TipHelpEventArgs>(this.Table_PopupTipHelp);
            // 
            // FlowLayoutPanelInput
            // 
            this.FlowLayoutPanelInput.AutoSize = true;
            this.FlowLayoutPanelInput.Controls.Add(this.FlowLayoutPanelAllocationSource);
            this.FlowLayoutPanelInput.Controls.Add(this.FlowLayoutPanelAllocationKmk);
            this.FlowLayoutPanelInput.Dock = System.Windows.Forms.DockStyle.Top;
            this.FlowLayoutPanelInput.Location = new System.Drawing.Point(12, 12);
            this.FlowLayoutPanelInput.Name = "FlowLayoutPanelInput";
            this.FlowLayoutPanelInput.Size = new System.Drawing.Size(636, 199);
            this.FlowLayoutPanelInput.TabIndex = 0;
            // 
            // FlowLayoutPanelAllocationSource
            // 
            this.FlowLayoutPanelAllocationSource.AutoSize = true;
            this.FlowLayoutPanelAllocationSource.Controls.Add(this.FlowLayoutPanelAllocationBasis);
            this.FlowLayoutPanelAllocationSource.Controls.Add(this.LabeledCodeSettingAllocationSourceBu);
            this.FlowLayoutPanelAllocationSource.Controls.Add(this.FlowLayoutPanelDestinationKmk);
            this.FlowLayoutPanelAllocationSource.Location = new System.Drawing.Point(0, 0);
            this.FlowLayoutPanelAllocationSource.Margin = new System.Windows.Forms.Padding(0, 0, 0, 9);
            this.FlowLayoutPanelAllocationSource.Name = "FlowLayoutPanelAllocationSource";
            this.FlowLayoutPanelAllocationSource.Size = new System.Drawing.Size(635, 190);
            this.FlowLayoutPanelAllocationSource.TabIndex = 10;
            // 
            // FlowLayoutPanelAllocationBasis
            // 
            this.FlowLayoutPanelAllocationBasis.AutoSize = true;
            this.FlowLayoutPanelAllocationBasis.Controls.Add(this.FlowLayoutPanelAllocationBasisInfo);
            this.FlowLayoutPanelAllocationBasis.Controls.Add(this.LabeledTextBoxAllocationSourceKmk);
            this.FlowLayoutPanelAllocationSource.SetFlowBreak(this.FlowLayoutPanelAllocationBasis, true);
            this.FlowLayoutPanelAllocationBasis.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.FlowLayoutPanelAllocationBasis.Location = new System.Drawing.Point(0, 0);
            this.FlowLayoutPanelAllocationBasis.Name = "FlowLayoutPanelAllocationBasis";
            this.FlowLayoutPanelAllocationBasis.Size = new System.Drawing.Size(635, 77);
            this.FlowLayoutPanelAllocationBasis.TabIndex = 0;
            // 
            // FlowLayoutPanelAllocationBasisInfo
            // 
            this.FlowLayoutPanelAllocationBasisInfo.AutoSize = true;
            this.FlowLayoutPanelAllocationBasisInfo.Controls.Add(this.CodeSetAllocationBasis);
            this.FlowLayoutPanelAllocationBasisInfo.Controls.Add(this.MultiRadioButtonAllocationBasis);
            this.FlowLayoutPanelAllocationBasisInfo.Controls.Add(this.AllocationResultSetting);
            this.FlowLayoutPanelAllocationBasisInfo.Controls.Add(this.CodeSetRem);
            this.FlowLayoutPanelAllocationBasisInfo.Location = new System.Drawing.Point(0, 0);
            this.FlowLayoutPanelAllocationBasisInfo.Name = "FlowLayoutPanelAllocationBasisInfo";
            this.FlowLayoutPanelAllocationBasisInfo.Size = new System.Drawing.Size(456, 77);
            this.FlowLayoutPanelAllocationBasisInfo.TabIndex = 0;
            // 
            // CodeSetAllocationBasis
            // 
            this.CodeSetAllocationBasis.AllowCodeTextFlags = TORMETO.Controls.AllowTextFlags.LatinOnly;
            this.CodeSetAllocationBasis.AutoTopMargin = false;
            this.CodeSetAllocationBasis.CodeSetType = TORMETO.Acc.UIParts.CodeSet.CodeSetTypeEnum.AllocationBasis;
            this.CodeSetAllocationBasis.DenyCodeChars = new char[] {
        ' '};
            this.CodeSetAllocationBasis.FilterCodeTextFlags = TORMETO.Controls.AllowTextFlags.LatinOnly;
            this.FlowLayoutPanelAllocationBasisInfo.SetFlowBreak(this.CodeSetAllocationBasis, true);
            this.CodeSetAllocationBasis.GroupBoxVisible = false;
            this.CodeSetAllocationBasis.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.CodeSetAllocationBasis.LimitLength = 4;
            this.CodeSetAllocationBasis.LimitUnicodeLength = 32767;
            this.CodeSetAllocationBasis.Location = new System.Drawing.Point(0, 0);
            this.CodeSetAllocationBasis.MaxCodeLength = 8;
            this.CodeSetAllocationBasis.MaxLabelLength = 22;
            this.CodeSetAllocationBasis.MaxNameLength = 43;
            this.CodeSetAllocationBasis.MessageCaption = "";
            this.CodeSetAllocationBasis.Name = "CodeSetAllocationBasis";
            this.CodeSetAllocationBasis.NameTextBackColor = System.Drawing.Color.Transparent;
            this.CodeSetAllocationBasis.ProgramName = "";
            this.CodeSetAllocationBasis.Shrink1Pixel = true;
            this.CodeSetAllocationBasis.Size = new System.Drawing.Size(456, 20);
            this.CodeSetAllocationBasis.TabIndex = 0;
            this.CodeSetAllocationBasis.Text = "配賦基準(&A)";
            this.CodeSetAllocationBasis.TextBackColor = System.Drawing.Color.Transparent;
            this.CodeSetAllocationBasis.SelectedDataChanged += new System.EventHandler(this.CodeSetAllocationBasis_SelectedDataChanged);
            this.CodeSetAllocationBasis.Enter += new System.EventHandler(this.InputControls_Enter);
            // 
            // MultiRadioButtonAllocationBasis
            // 
            this.MultiRadioButtonAllocationBasis.AutoTopMargin = false;
            this.MultiRadioButtonAllocationBasis.BackColor = System.Drawing.Color.Transparent;
            this.MultiRadioButtonAllocationBasis.BindingEntity = null;
            this.MultiRadioButtonAllocationBasis.ClientProcess = null;
            this.FlowLayoutPanelAllocationBasisInfo.SetFlowBreak(this.MultiRadioButtonAllocationBasis, true);
            this.MultiRadioButtonAllocationBasis.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.MultiRadioButtonAllocationBasis.ItemList.Add(new TORMETO.Controls.TormetoMultiRadioButton.Item("0", "配賦率入力", 15, ""));
            this.MultiRadioButtonAllocationBasis.ItemList.Add(new TORMETO.Controls.TormetoMultiRadioButton.Item("0", "実績基準", 0, ""));
            this.MultiRadioButtonAllocationBasis.Location = new System.Drawing.Point(0, 19);
            this.MultiRadioButtonAllocationBasis.MaxLabelLength = 22;
            this.MultiRadioButtonAllocationBasis.Name = "MultiRadioButtonAllocationBasis";
            this.MultiRadioButtonAllocationBasis.Size = new System.Drawing.Size(307, 20);
            this.MultiRadioButtonAllocationBasis.TabIndex = 1;
            this.MultiRadioButtonAllocationBasis.TargetProperty = null;
            this.MultiRadioButtonAllocationBasis.Text = "配賦区分(&G)";
            this.MultiRadioButtonAllocationBasis.SelectedValueChanged += new System.EventHandler(this.MultiRadioButtonAllocationBasis_SelectedValueChanged);
            this.MultiRadioButtonAllocationBasis.Enter += new System.EventHandler(this.InputControls_Enter);
            // 
            // AllocationResultSetting
            // 
            this.AllocationResultSetting.ButtonTextLength = 11;
            this.AllocationResultSetting.ClientProcess = null;
            this.FlowLayoutPanelAllocationBasisInfo.SetFlowBreak(this.AllocationResultSetting, true);
            this.AllocationResultSetting.LabelText = "実績科目(&L)";
            this.AllocationResultSetting.LabelTextLength = 22;
            this.AllocationResultSetting.Location = new System.Drawing.Point(0, 38);
            this.AllocationResultSetting.Name = "AllocationResultSetting";
            this.AllocationResultSetting.NameTextLength = 43;
            this.AllocationResultSetting.Size = new System.Drawing.Size(444, 20);
            this.AllocationResultSetting.TabIndex = 2;
            this.AllocationResultSetting.ClickRefButton += new System.EventHandler(this.AllocationResultSetting_ClickRefButton);
            this.AllocationResultSetting.Enter += new System.EventHandler(this.InputControls_Enter);
            // 
            // CodeSetRem
            // 
            this.CodeSetRem.ClientProcess = null;
            this.CodeSetRem.CodeMaxTextLength = 8;
            this.CodeSetRem.CodeText = "";
            this.CodeSetRem.EditMaxTextLength = 43;
            this.CodeSetRem.EditText = "";
            this.CodeSetRem.EditTextLimitLength = 256;
            this.CodeSetRem.LabelMaxTextLength = 22;
            this.CodeSetRem.LabelText = "摘要(&R)";
            this.CodeSetRem.Location = new System.Drawing.Point(0, 57);
            this.CodeSetRem.MessageCaption = "";
            this.CodeSetRem.Name = "CodeSetRem";
            this.CodeSetRem.ProgramName = "";
            this.CodeSetRem.SelfCheckItemFunc = null;
            this.CodeSetRem.Size = new System.Drawing.Size(432, 20);
            this.CodeSetRem.TabIndex = 3;
            this.CodeSetRem.RemTextChanged += new System.EventHandler<System.EventArgs>(this.CodeSetRem_RemTextChanged);
            this.CodeSetRem.Enter += new System.EventHandler(this.InputControls_Enter);
            // 
            // LabeledTextBoxAllocationSourceKmk
            // 
            this.LabeledTextBoxAllocationSourceKmk.AutoScroll = true;
            this.LabeledTextBoxAllocationSourceKmk.ClientProcess = null;
            this.FlowLayoutPanelAllocationBasis.SetFlowBreak(this.LabeledTextBoxAllocationSourceKmk, true);
            this.LabeledTextBoxAllocationSourceKmk.LabelText = "配賦元科目情報";
            this.LabeledTextBoxAllocationSourceKmk.LabelTextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.LabeledTextBoxAllocationSourceKmk.LabelTopAlign = true;
            this.LabeledTextBoxAllocationSourceKmk.Location = new System.Drawing.Point(473, 1);
            this.LabeledTextBoxAllocationSourceKmk.Margin = new System.Windows.Forms.Padding(18, 1, 0, 0);
            this.LabeledTextBoxAllocationSourceKmk.MaxLabelLength = 27;
            this.LabeledTextBoxAllocationSourceKmk.MaxLine = 3;
            this.LabeledTextBoxAllocationSourceKmk.MaxTextLength = 27;
            this.LabeledTextBoxAllocationSourceKmk.Multiline = true;
            this.LabeledTextBoxAllocationSourceKmk.Name = "LabeledTextBoxAllocationSourceKmk";
            this.LabeledTextBoxAllocationSourceKmk.ReadOnly = true;
            this.LabeledTextBoxAllocationSourceKmk.Size = new System.Drawing.Size(162, 64);
            this.LabeledTextBoxAllocationSourceKmk.TabIndex = 0;
            this.LabeledTextBoxAllocationSourceKmk.TabStop = false;
            this.LabeledTextBoxAllocationSourceKmk.TextBackColor = System.Drawing.SystemColors.Control;
            // 
            // LabeledCodeSettingAllocationSourceBu
            // 
            this.LabeledCodeSettingAllocationSourceBu.AutoSelectBu = true;
            this.LabeledCodeSettingAllocationSourceBu.AutoSize = true;
            this.LabeledCodeSettingAllocationSourceBu.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.LabeledCodeSettingAllocationSourceBu.CanMoveFocus = false;
            this.LabeledCodeSettingAllocationSourceBu.CodeSetPattern = TORMETO.Acc.UIParts.CondSetting.CodeSetPattern.Bm;
            this.FlowLayoutPanelAllocationSource.SetFlowBreak(this.LabeledCodeSettingAllocationSourceBu, true);
            this.LabeledCodeSettingAllocationSourceBu.IsValidateAlways = false;
            this.LabeledCodeSettingAllocationSourceBu.LabelText = "配賦元事業(&B)";
            this.LabeledCodeSettingAllocationSourceBu.LabelTextLength = 22;
            this.LabeledCodeSettingAllocationSourceBu.Location = new System.Drawing.Point(0, 85);
            this.LabeledCodeSettingAllocationSourceBu.Margin = new System.Windows.Forms.Padding(0, 9, 0, 0);
            this.LabeledCodeSettingAllocationSourceBu.Name = "LabeledCodeSettingAllocationSourceBu";
            this.LabeledCodeSettingAllocationSourceBu.Size = new System.Drawing.Size(432, 39);
            this.LabeledCodeSettingAllocationSourceBu.TabIndex = 1;
            this.LabeledCodeSettingAllocationSourceBu.SelectedMgrChanged += new System.EventHandler(this.CodeSettingAllocationSourceBu_SelectedMgrChanged);
            this.LabeledCodeSettingAllocationSourceBu.SelectedBuChanged += new System.EventHandler(this.CodeSettingAllocationSourceBu_SelectedMgrChanged);
            this.LabeledCodeSettingAllocationSourceBu.Enter += new System.EventHandler(this.InputControls_Enter);
            // 
            // FlowLayoutPanelDestinationKmk
            // 
            this.FlowLayoutPanelDestinationKmk.AutoSize = true;
            this.FlowLayoutPanelDestinationKmk.Controls.Add(this.LabeledCodeSettingAllocationDestinationKmk);
            this.FlowLayoutPanelDestinationKmk.Controls.Add(this.GuideLabelSpecificKmk);
            this.FlowLayoutPanelDestinationKmk.Location = new System.Drawing.Point(0, 132);
            this.FlowLayoutPanelDestinationKmk.Margin = new System.Windows.Forms.Padding(0, 9, 0, 0);
            this.FlowLayoutPanelDestinationKmk.Name = "FlowLayoutPanelDestinationKmk";
            this.FlowLayoutPanelDestinationKmk.Size = new System.Drawing.Size(624, 58);
            this.FlowLayoutPanelDestinationKmk.TabIndex = 2;
            // 
            // LabeledCodeSettingAllocationDestinationKmk
            // 
            this.LabeledCodeSettingAllocationDestinationKmk.AllowKmkNoSpecify = true;
            this.LabeledCodeSettingAllocationDestinationKmk.AutoSelectHojo = true;
            this.LabeledCodeSettingAllocationDestinationKmk.AutoSelectSho = true;
            this.LabeledCodeSettingAllocationDestinationKmk.AutoSize = true;
            this.LabeledCodeSettingAllocationDestinationKmk.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.LabeledCodeSettingAllocationDestinationKmk.CanMoveFocus = false;
            this.LabeledCodeSettingAllocationDestinationKmk.CodeSetPattern = TORMETO.Acc.UIParts.CondSetting.CodeSetPattern.SHm;
            this.LabeledCodeSettingAllocationDestinationKmk.EnableKmkFilter = true;
            this.LabeledCodeSettingAllocationDestinationKmk.IsHojoSimpleMode = true;
            this.LabeledCodeSettingAllocationDestinationKmk.IsValidateAlways = false;
            this.LabeledCodeSettingAllocationDestinationKmk.LabelText = "配賦先基本科目(&I)";
            this.LabeledCodeSettingAllocationDestinationKmk.LabelTextLength = 22;
            this.LabeledCodeSettingAllocationDestinationKmk.Location = new System.Drawing.Point(0, 0);
            this.LabeledCodeSettingAllocationDestinationKmk.Name = "LabeledCodeSettingAllocationDestinationKmk";
            this.LabeledCodeSettingAllocationDestinationKmk.Size = new System.Drawing.Size(288, 58);
            this.LabeledCodeSettingAllocationDestinationKmk.TabIndex = 0;
            this.LabeledCodeSettingAllocationDestinationKmk.SelectedKmkChanged += new System.EventHandler(this.CodeSettingAllocationDestinationKmk_SelectedChanged);
            this.LabeledCodeSettingAllocationDestinationKmk.SelectedHojoChanged += new System.EventHandler(this.CodeSettingAllocationDestinationKmk_SelectedChanged);
            this.LabeledCodeSettingAllocationDestinationKmk.SelectedShoChanged += new System.EventHandler(this.CodeSettingAllocationDestinationKmk_SelectedChanged);
            this.LabeledCodeSettingAllocationDestinationKmk.Enter += new System.EventHandler(this.InputControls_Enter);
            this.LabeledCodeSettingAllocationDestinationKmk.Validated += new System.EventHandler(this.CodeSettingAllocationDestinationKmk_Validated);
            // 
            // GuideLabelSpecificKmk
            // 
            this.GuideLabelSpecificKmk.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(243)))), ((int)(((byte)(247)))), ((int)(((byte)(251)))));
            this.GuideLabelSpecificKmk.ForeColor = System.Drawing.Color.Black;
            this.GuideLabelSpecificKmk.Location = new System.Drawing.Point(305, 0);
            this.GuideLabelSpecificKmk.Margin = new System.Windows.Forms.Padding(18, 0, 0, 0);
            this.GuideLabelSpecificKmk.MaxLine = 2;
            this.GuideLabelSpecificKmk.MaxTextLength = 49;
            this.GuideLabelSpecificKmk.Name = "GuideLabelSpecificKmk";
            this.GuideLabelSpecificKmk.Size = new System.Drawing.Size(319, 32);
            this.GuideLabelSpecificKmk.TabIndex = 0;
            this.GuideLabelSpecificKmk.Text = "特定の科目に配賦する場合に設定します。";
            // 
            // FlowLayoutPanelAllocationKmk
            // 
            this.FlowLayoutPanelAllocationKmk.AutoSize = true;
            this.FlowLayoutPanelInput.SetFlowBreak(this.FlowLayoutPanelAllocationKmk, true);
            this.FlowLayoutPanelAllocationKmk.Location = new System.Drawing.Point(634, 0);
            this.FlowLayoutPanelAllocationKmk.Name = "FlowLayoutPanelAllocationKmk";
            this.FlowLayoutPanelAllocationKmk.Size = new System.Drawing.Size(0, 0);
            this.FlowLayoutPanelAllocationKmk.TabIndex = 8;
            // 
            // tabPage2
            // 
            this.tabPage2.Location = new System.Drawing.Point(4, 22);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage2.Size = new System.Drawing.Size(666, 309);
            this.tabPage2.TabIndex = 1;
            this.tabPage2.Text = "tabPage2";
            this.tabPage2.UseVisualStyleBackColor = true;
            // 
            // FlowLayoutPanel
            // 
            this.FlowLayoutPanel.AutoSize = true;
            this.FlowLayoutPanel.Controls.Add(this.FlowLayoutPanelCode);
            this.FlowLayoutPanel.Controls.Add(this.LabeledTextBoxName);
            this.FlowLayoutPanel.Controls.Add(this.LabeledTextBoxKana);
            this.FlowLayoutPanel.Controls.Add(this.FlowLayoutPanelOriginalAllocation);
            this.FlowLayoutPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.FlowLayoutPanel.Location = new System.Drawing.Point(12, 12);
            this.FlowLayoutPanel.Name = "FlowLayoutPanel";
            this.FlowLayoutPanel.Size = new System.Drawing.Size(674, 133);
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
            this.FlowLayoutPanelCode.Size = new System.Drawing.Size(689, 20);
            this.FlowLayoutPanelCode.TabIndex = 0;
            // 
            // LabeledTextBoxCode
            // 
            this.LabeledTextBoxCode.AllowTextFlags = TORMETO.Controls.AllowTextFlags.LatinOnly;
            this.LabeledTextBoxCode.ClientProcess = null;
            this.LabeledTextBoxCode.DenyChars = new char[] {
        ' ',
        '　'};
            this.LabeledTextBoxCode.ImeMode = System.Windows.Forms.ImeMode.Off;
            this.LabeledTextBoxCode.LabelText = "コード(&C)";
            this.LabeledTextBoxCode.Location = new System.Drawing.Point(0, 0);
            this.LabeledTextBoxCode.MaxLabelLength = 21;
            this.LabeledTextBoxCode.MaxLength = 4;
            this.LabeledTextBoxCode.MaxTextLength = 7;
            this.LabeledTextBoxCode.Name = "LabeledTextBoxCode";
            this.LabeledTextBoxCode.Size = new System.Drawing.Size(168, 20);
            this.LabeledTextBoxCode.TabIndex = 0;
            this.LabeledTextBoxCode.TextChanged += new System.EventHandler(this.LabeledTextBoxCode_TextChanged);
            this.LabeledTextBoxCode.Enter += new System.EventHandler(this.InputControls_Enter);
            this.LabeledTextBoxCode.Validating += new System.ComponentModel.CancelEventHandler(this.LabeledTextBoxCode_Validating);
            // 
            // CodeSetMasterList
            // 
            this.CodeSetMasterList.AllowCodeTextFlags = TORMETO.Controls.AllowTextFlags.LatinOnly;
            this.CodeSetMasterList.AutoTopMargin = false;
            this.CodeSetMasterList.ClientProcess = null;
            this.CodeSetMasterList.DenyCodeChars = new char[] {
        ' ',
        '　'};
            this.CodeSetMasterList.GroupBoxVisible = false;
            this.CodeSetMasterList.ImeMode = System.Windows.Forms.ImeMode.Off;
            this.CodeSetMasterList.LimitLength = 4;
            this.CodeSetMasterList.LimitUnicodeLength = 4;
            this.CodeSetMasterList.Location = new System.Drawing.Point(167, 0);
            this.CodeSetMasterList.MaxCodeLength = 7;
            this.CodeSetMasterList.MaxLabelLength = 21;
            this.CodeSetMasterList.MaxNameLength = 0;
            this.CodeSetMasterList.Name = "CodeSetMasterList";
            this.CodeSetMasterList.Shrink1Pixel = true;
            this.CodeSetMasterList.Size = new System.Drawing.Size(186, 20);
            this.CodeSetMasterList.TabIndex = 2;
            this.CodeSetMasterList.Text = "コード(&C)";
            this.CodeSetMasterList.ClickReferButton += new System.EventHandler(this.CodeSetMasterList_ClickReferButton);
            this.CodeSetMasterList.CodeTextChanged += new System.EventHandler(this.CodeSetMasterList_CodeTextChanged);
            this.CodeSetMasterList.CodeTextEnter += new System.EventHandler(this.InputControls_Enter);
            this.CodeSetMasterList.CodeTextValidated += new System.EventHandler(this.CodeSetMasterList_CodeTextValidated);
            // 
            // GuideLabelCode
            // 
            this.GuideLabelCode.AutoSize = true;
            this.GuideLabelCode.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.GuideLabelCode.BackColor = System.Drawing.SystemColors.Control;
            this.FlowLayoutPanelCode.SetFlowBreak(this.GuideLabelCode, true);
            this.GuideLabelCode.ForeColor = System.Drawing.Color.Black;
            this.GuideLabelCode.IconType = TORMETO.Controls.TormetoGuideLabel.Icons.Error;
            this.GuideLabelCode.Location = new System.Drawing.Point(352, 1);
            this.GuideLabelCode.Margin = new System.Windows.Forms.Padding(0, 1, 0, 1);
            this.GuideLabelCode.MaxTextLength = 52;
            this.GuideLabelCode.Name = "GuideLabelCode";
            this.GuideLabelCode.ShrinkHeightMode = TORMETO.Controls.ShrinkHeightMode.RevertFontSize;
            this.GuideLabelCode.Size = new System.Drawing.Size(337, 18);
            this.GuideLabelCode.TabIndex = 1;
            this.GuideLabelCode.Text = "登録済みのコードと重複しています。";
            this.GuideLabelCode.Visible = false;
            // 
            // LabeledTextBoxName
            // 
            this.LabeledTextBoxName.ClientProcess = null;
            this.FlowLayoutPanel.SetFlowBreak(this.LabeledTextBoxName, true);
            this.LabeledTextBoxName.ImeMode = System.Windows.Forms.ImeMode.Hiragana;
            this.LabeledTextBoxName.KanaPartner = this.LabeledTextBoxKana;
            this.LabeledTextBoxName.LabelText = "配賦パターン名(&N)";
            this.LabeledTextBoxName.LimitLength = 40;
            this.LabeledTextBoxName.Location = new System.Drawing.Point(0, 19);
            this.LabeledTextBoxName.MaxLabelLength = 21;
            this.LabeledTextBoxName.MaxTextLength = 42;
            this.LabeledTextBoxName.Name = "LabeledTextBoxName";
            this.LabeledTextBoxName.Size = new System.Drawing.Size(378, 20);
            this.LabeledTextBoxName.TabIndex = 1;
            this.LabeledTextBoxName.TextChanged += new System.EventHandler(this.LabeledTextBoxName_TextChanged);
            this.LabeledTextBoxName.Enter += new System.EventHandler(this.InputControls_Enter);
            // 
            // LabeledTextBoxKana
            // 
            this.LabeledTextBoxKana.ClientProcess = null;
            this.LabeledTextBoxKana.FilterTextFlags = TORMETO.Controls.AllowTextFlags.LatinOnly;
            this.FlowLayoutPanel.SetFlowBreak(this.LabeledTextBoxKana, true);
            this.LabeledTextBoxKana.ImeMode = System.Windows.Forms.ImeMode.KatakanaHalf;
            this.LabeledTextBoxKana.LabelText = "ｶﾅ索引(&K)";
            this.LabeledTextBoxKana.LimitLength = 5;
            this.LabeledTextBoxKana.Location = new System.Drawing.Point(0, 38);
            this.LabeledTextBoxKana.MaxLabelLength = 21;
            this.LabeledTextBoxKana.MaxTextLength = 7;
            this.LabeledTextBoxKana.Name = "LabeledTextBoxKana";
            this.LabeledTextBoxKana.Size = new System.Drawing.Size(168, 20);
            this.LabeledTextBoxKana.TabIndex = 2;
            this.LabeledTextBoxKana.TextChanged += new System.EventHandler(this.LabeledTextBoxKana_TextChanged);
            this.LabeledTextBoxKana.Enter += new System.EventHandler(this.InputControls_Enter);
            // 
            // FlowLayoutPanelOriginalAllocation
            // 
            this.FlowLayoutPanelOriginalAllocation.AutoSize = true;
            this.FlowLayoutPanelOriginalAllocation.Controls.Add(this.AllocationBaseKmkSetting);
            this.FlowLayoutPanelOriginalAllocation.Controls.Add(this.MultiRadioButtonAllocationMode);
            this.FlowLayoutPanelOriginalAllocation.Controls.Add(this.MultiRadioButtonPriorKmk);
            this.FlowLayoutPanel.SetFlowBreak(this.FlowLayoutPanelOriginalAllocation, true);
            this.FlowLayoutPanelOriginalAllocation.Location = new System.Drawing.Point(0, 66);
            this.FlowLayoutPanelOriginalAllocation.Margin = new System.Windows.Forms.Padding(0, 9, 0, 9);
            this.FlowLayoutPanelOriginalAllocation.Name = "FlowLayoutPanelOriginalAllocation";
            this.FlowLayoutPanelOriginalAllocation.Size = new System.Drawing.Size(450, 58);
            this.FlowLayoutPanelOriginalAllocation.TabIndex = 2;
            // 
            // AllocationBaseKmkSetting
            // 
            this.AllocationBaseKmkSetting.BSEnabled = true;
            this.AllocationBaseKmkSetting.ButtonTextLength = 11;
            this.FlowLayoutPanelOriginalAllocation.SetFlowBreak(this.AllocationBaseKmkSetting, true);
            this.AllocationBaseKmkSetting.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.AllocationBaseKmkSetting.IsUseHojoSimple = true;
            this.AllocationBaseKmkSetting.LabelText = "配賦元科目(&D)";
            this.AllocationBaseKmkSetting.LabelTextLength = 21;
            this.AllocationBaseKmkSetting.Location = new System.Drawing.Point(0, 0);
            this.AllocationBaseKmkSetting.Name = "AllocationBaseKmkSetting";
            this.AllocationBaseKmkSetting.NameTextLength = 43;
            this.AllocationBaseKmkSetting.PLEnabled = true;
            this.AllocationBaseKmkSetting.Size = new System.Drawing.Size(444, 20);
            this.AllocationBaseKmkSetting.TabIndex = 3;
            this.AllocationBaseKmkSetting.SelectedAllocationBaseKmkChanged += new System.EventHandler<TORMETO.Acc.Client.Journal.Common.SelectedAllocationBaseKmkChangedEventArgs>(this.AllocationBaseKmkSetting_SelectedAllocationBaseKmkChanged);
            this.AllocationBaseKmkSetting.Enter += new System.EventHandler(this.InputControls_Enter);
            // 
            // MultiRadioButtonAllocationMode
            // 
            this.MultiRadioButtonAllocationMode.AutoTopMargin = false;
            this.MultiRadioButtonAllocationMode.BackColor = System.Drawing.Color.Transparent;
            this.MultiRadioButtonAllocationMode.BindingEntity = null;
            this.MultiRadioButtonAllocationMode.ClientProcess = null;
            this.FlowLayoutPanelOriginalAllocation.SetFlowBreak(this.MultiRadioButtonAllocationMode, true);
            this.MultiRadioButtonAllocationMode.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.MultiRadioButtonAllocationMode.ItemList.Add(new TORMETO.Controls.TormetoMultiRadioButton.Item("0", "使用する", 15, ""));
            this.MultiRadioButtonAllocationMode.ItemList.Add(new TORMETO.Controls.TormetoMultiRadioButton.Item("0", "使用しない", 0, ""));
            this.MultiRadioButtonAllocationMode.Location = new System.Drawing.Point(0, 19);
            this.MultiRadioButtonAllocationMode.MaxLabelLength = 21;
            this.MultiRadioButtonAllocationMode.MaxTextLength = 54;
            this.MultiRadioButtonAllocationMode.Name = "MultiRadioButtonAllocationMode";
            this.MultiRadioButtonAllocationMode.Size = new System.Drawing.Size(450, 20);
            this.MultiRadioButtonAllocationMode.TabIndex = 4;
            this.MultiRadioButtonAllocationMode.TargetProperty = null;
            this.MultiRadioButtonAllocationMode.Text = "配賦基準の使用(&M)";
            this.MultiRadioButtonAllocationMode.SelectedValueChanged += new System.EventHandler(this.MultiRadioButtonAllocationMode_SelectedValueChanged);
            this.MultiRadioButtonAllocationMode.Enter += new System.EventHandler(this.InputControls_Enter);
            // 
            // MultiRadioButtonPriorKmk
            // 
            this.MultiRadioButtonPriorKmk.AutoTopMargin = false;
            this.MultiRadioButtonPriorKmk.BackColor = System.Drawing.Color.Transparent;
            this.MultiRadioButtonPriorKmk.BindingEntity = null;
            this.MultiRadioButtonPriorKmk.ClientProcess = null;
            this.FlowLayoutPanelOriginalAllocation.SetFlowBreak(this.MultiRadioButtonPriorKmk, true);
            this.MultiRadioButtonPriorKmk.HelpContentsId = "Npc_000005";
            this.MultiRadioButtonPriorKmk.HelpEnabled = true;
            this.MultiRadioButtonPriorKmk.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.MultiRadioButtonPriorKmk.ItemList.Add(new TORMETO.Controls.TormetoMultiRadioButton.Item("0", "配賦基準", 15, ""));
            this.MultiRadioButtonPriorKmk.ItemList.Add(new TORMETO.Controls.TormetoMultiRadioButton.Item("0", "配賦先基本科目", 0, ""));
            this.MultiRadioButtonPriorKmk.Location = new System.Drawing.Point(0, 38);
            this.MultiRadioButtonPriorKmk.MaxLabelLength = 21;
            this.MultiRadioButtonPriorKmk.MaxTextLength = 54;
            this.MultiRadioButtonPriorKmk.Name = "MultiRadioButtonPriorKmk";
            this.MultiRadioButtonPriorKmk.Size = new System.Drawing.Size(450, 20);
            this.MultiRadioButtonPriorKmk.TabIndex = 5;
            this.MultiRadioButtonPriorKmk.TargetProperty = null;
            this.MultiRadioButtonPriorKmk.Text = "優先配賦先科目(&P)";
            this.MultiRadioButtonPriorKmk.SelectedValueChanged += new System.EventHandler(this.MultiRadioButtonPriorKmk_SelectedValueChanged);
            this.MultiRadioButtonPriorKmk.Enter += new System.EventHandler(this.InputControls_Enter);
            // 
            // ContextMenuStripInput
            // 
            this.ContextMenuStripInput.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ContextMenuItemReload,
            this.toolStripSeparator2,
            this.ContextMenuItemLineCopy,
            this.ContextMenuItemSelectAll,
            this.toolStripSeparator3,
            this.ContextMenuItemBefore,
            this.toolStripSeparator1,
            this.ContextMenuItemLineInsert,
            this.ContextMenuItemLineDel});
            this.ContextMenuStripInput.Name = "ContextMenuStripInput";
            this.ContextMenuStripInput.Size = new System.Drawing.Size(191, 154);
            // 
            // ContextMenuItemReload
            // 
            this.CommandManager.SetCommandItem(this.ContextMenuItemReload, null);
            this.ContextMenuItemReload.Name = "ContextMenuItemReload";
            this.ContextMenuItemReload.Size = new System.Drawing.Size(190, 22);
            this.ContextMenuItemReload.Text = "最新の情報に更新(&R)";
            this.ContextMenuItemReload.Click += new System.EventHandler(this.Reload_Click);
            // 
            // toolStripSeparator2
            // 
            this.CommandManager.SetCommandItem(this.toolStripSeparator2, null);
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(187, 6);
            // 
            // ContextMenuItemLineCopy
            // 
            this.CommandManager.SetCommandItem(this.ContextMenuItemLineCopy, null);
            this.ContextMenuItemLineCopy.Name = "ContextMenuItemLineCopy";
            this.ContextMenuItemLineCopy.Size = new System.Drawing.Size(190, 22);
            this.ContextMenuItemLineCopy.Text = "行コピー(&G)";
            // 
            // ContextMenuItemSelectAll
            // 
            this.CommandManager.SetCommandItem(this.ContextMenuItemSelectAll, null);
            this.ContextMenuItemSelectAll.Name = "ContextMenuItemSelectAll";
            this.ContextMenuItemSelectAll.Size = new System.Drawing.Size(190, 22);
            this.ContextMenuItemSelectAll.Text = "すべて選択(&A)";
            // 
            // toolStripSeparator3
            // 
            this.CommandManager.SetCommandItem(this.toolStripSeparator3, null);
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(187, 6);
            // 
            // ContextMenuItemBefore
            // 
            this.CommandManager.SetCommandItem(this.ContextMenuItemBefore, null);
            this.ContextMenuItemBefore.Name = "ContextMenuItemBefore";
            this.ContextMenuItemBefore.Size = new System.Drawing.Size(190, 22);
            this.ContextMenuItemBefore.Text = "入力前に戻る(&O)";
            // 
            // toolStripSeparator1
            // 
            this.CommandManager.SetCommandItem(this.toolStripSeparator1, null);
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(187, 6);
            // 
            // ContextMenuItemLineInsert
            // 
            this.CommandManager.SetCommandItem(this.ContextMenuItemLineInsert, null);
            this.ContextMenuItemLineInsert.Enabled = false;
            this.ContextMenuItemLineInsert.Name = "ContextMenuItemLineInsert";
            this.ContextMenuItemLineInsert.Size = new System.Drawing.Size(190, 22);
            this.ContextMenuItemLineInsert.Text = "行挿入(&I)";
            // 
            // ContextMenuItemLineDel
            // 
            this.CommandManager.SetCommandItem(this.ContextMenuItemLineDel, null);
            this.ContextMenuItemLineDel.Enabled = false;
            this.ContextMenuItemLineDel.Name = "ContextMenuItemLineDel";
            this.ContextMenuItemLineDel.Size = new System.Drawing.Size(190, 22);
            this.ContextMenuItemLineDel.Text = "行削除(&D)";
            // 
            // InputForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(698, 687);
            this.Controls.Add(this.Panel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Sizable;
            this.MaximizeBox = true;
            this.MinimumSize = new System.Drawing.Size(714, 725);
            this.Name = "InputForm";
            this.Text = "配賦パターンの登録";
            this.Controls.SetChildIndex(this.FunctionBar, 0);
            this.Controls.SetChildIndex(this.PanelHeader, 0);
            this.Controls.SetChildIndex(this.Panel, 0);
            this.PanelHeader.ResumeLayout(false);
            this.Panel.ResumeLayout(false);
            this.TabControl.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.tabPage1.PerformLayout();
            this.PanelTabPage.ResumeLayout(false);
            this.FlowLayoutPanelInput.ResumeLayout(false);
            this.FlowLayoutPanelAllocationSource.ResumeLayout(false);
            this.FlowLayoutPanelAllocationSource.PerformLayout();
            this.FlowLayoutPanelAllocationBasis.ResumeLayout(false);
            this.FlowLayoutPanelAllocationBasisInfo.ResumeLayout(false);
            this.FlowLayoutPanelDestinationKmk.ResumeLayout(false);
            this.FlowLayoutPanelDestinationKmk.PerformLayout();
            this.FlowLayoutPanel.ResumeLayout(false);
            this.FlowLayoutPanelCode.ResumeLayout(false);
            this.FlowLayoutPanelCode.PerformLayout();
            this.FlowLayoutPanelOriginalAllocation.ResumeLayout(false);
            this.ContextMenuStripInput.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
