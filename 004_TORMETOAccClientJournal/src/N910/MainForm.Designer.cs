namespace TORMETO.Acc.Client.Journal.N910
{
    partial class MainForm
    {
        /// <summary>
        /// 必要なデザイナー変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region コンポーネント デザイナで生成されたコード

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。
        /// このメソッドの内容をコード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.PanelMain = new TORMETO.Controls.TormetoPanel();
            this.PaperIndexPanel = new TORMETO.Acc.UIParts.TreePanel.AccPaperIndexPanel();
            this.PanelSub = new TORMETO.Controls.TormetoPanel();
            this.TabControl = new TORMETO.Controls.TormetoTabControl();
            this.TabPageNV = new System.Windows.Forms.TabPage();
            this.TreeTable = new TORMETO.Acc.UIParts.TreeTable.AccTreeTable();
            this.ContextMenuMain = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.ContextItemRowCopy = new System.Windows.Forms.ToolStripMenuItem();
            this.ContextItemAll = new System.Windows.Forms.ToolStripMenuItem();
            this.ContextItemDeleteSeparator = new System.Windows.Forms.ToolStripSeparator();
            this.ContextItemDelete = new System.Windows.Forms.ToolStripMenuItem();
            this.ContextItemNotesSettingSeparator = new System.Windows.Forms.ToolStripSeparator();
            this.ContextItemNotesSetting = new System.Windows.Forms.ToolStripMenuItem();
            this.ContextItemMonthlyBudgetInput = new System.Windows.Forms.ToolStripMenuItem();
            this.TabPageIE = new System.Windows.Forms.TabPage();
            this.PanelCondition = new TORMETO.Controls.TormetoPanel();
            this.FlowLayoutPanel = new TORMETO.Controls.TormetoFlowLayoutPanel();
            this.LabeledCodeSettingMgrBu = new TORMETO.Acc.UIParts.CondSetting.AccLabeledCodeSetting();
            this.ComboBoxNumber = new TORMETO.Controls.TormetoLabeledComboBox();
            this.DateBudget = new TORMETO.Acc.UIParts.Date.AccLabeledDate();
            this.ButtonTotal = new TORMETO.Controls.TormetoButton();
            this.HeaderLabel = new TORMETO.Acc.UIParts.Label.AccHeaderLabel();
            this.FunctionBar = new TORMETO.Controls.TormetoFunctionBar();
            this.FunctionHelpContents = new TORMETO.Controls.TormetoFunctionCommand();
            this.FunctionChangeBudgetDate = new TORMETO.Controls.TormetoFunctionCommand();
            this.FunctionBudgetMonthlyInput = new TORMETO.Controls.TormetoFunctionCommand();
            this.FunctionActiveMenu = new TORMETO.Controls.TormetoFunctionCommand();
            this.FunctionRefresh = new TORMETO.Controls.TormetoFunctionCommand();
            this.FunctionDelete = new TORMETO.Controls.TormetoFunctionCommand();
            this.FunctionReference = new TORMETO.Controls.TormetoFunctionCommand();
            this.FunctionPrint = new TORMETO.Controls.TormetoFunctionCommand();
            this.FunctionSave = new TORMETO.Controls.TormetoFunctionCommand();
            this.FunctionClose = new TORMETO.Controls.TormetoFunctionCommand();
            this.ToolBar = new System.Windows.Forms.ToolStrip();
            this.ToolItemClose = new System.Windows.Forms.ToolStripButton();
            this.ToolItemSaveSeparator = new System.Windows.Forms.ToolStripSeparator();
            this.ToolItemSave = new System.Windows.Forms.ToolStripButton();
            this.ToolItemPrintSeparator = new System.Windows.Forms.ToolStripSeparator();
            this.ToolItemPrint = new System.Windows.Forms.ToolStripButton();
            this.ToolItemTotalSeparator = new System.Windows.Forms.ToolStripSeparator();
            this.ToolItemTotal = new System.Windows.Forms.ToolStripButton();
            this.ToolItemStringSearchSeparator = new System.Windows.Forms.ToolStripSeparator();
            this.ToolItemStringSearch = new System.Windows.Forms.ToolStripButton();
            this.ToolItemDeleteSeparator = new System.Windows.Forms.ToolStripSeparator();
            this.ToolItemDelete = new System.Windows.Forms.ToolStripButton();
            this.ToolItemNotesSettingSeparator = new System.Windows.Forms.ToolStripSeparator();
            this.ToolItemNotesSetting = new System.Windows.Forms.ToolStripButton();
            this.ToolItemMonthlyBudgetInput = new System.Windows.Forms.ToolStripButton();
            this.ToolItemHelpSeparator = new System.Windows.Forms.ToolStripSeparator();
            this.ToolItemHelp = new System.Windows.Forms.ToolStripButton();
            this.MainMenu = new System.Windows.Forms.MenuStrip();
            this.FileMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.FileItemSave = new System.Windows.Forms.ToolStripMenuItem();
            this.FileItemPrintSeparator = new System.Windows.Forms.ToolStripSeparator();
            this.FileItemPrint = new System.Windows.Forms.ToolStripMenuItem();
            this.FileItemCloseSeparator = new System.Windows.Forms.ToolStripSeparator();
            this.FileItemClose = new System.Windows.Forms.ToolStripMenuItem();
            this.EditMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.EditItemTotal = new System.Windows.Forms.ToolStripMenuItem();
            this.EditItemStringSearchSeparator = new System.Windows.Forms.ToolStripSeparator();
            this.EditItemStringSearch = new System.Windows.Forms.ToolStripMenuItem();
            this.EditItemDeleteSeparator = new System.Windows.Forms.ToolStripSeparator();
            this.EditItemDelete = new System.Windows.Forms.ToolStripMenuItem();
            this.EditItemDistributionModeSeparator = new System.Windows.Forms.ToolStripSeparator();
            this.EditItemDistributionMode = new System.Windows.Forms.ToolStripMenuItem();
            this.EditItemNone = new System.Windows.Forms.ToolStripMenuItem();
            this.EditItemAverage = new System.Windows.Forms.ToolStripMenuItem();
            this.EditItemSeason = new System.Windows.Forms.ToolStripMenuItem();
            this.EditItemBudgetCopySeparator = new System.Windows.Forms.ToolStripSeparator();
            this.EditItemBudgetCopy = new System.Windows.Forms.ToolStripMenuItem();
            this.EditItemFirstBudgetCopy = new System.Windows.Forms.ToolStripMenuItem();
            this.EditItemFinalBudgetCopy = new System.Windows.Forms.ToolStripMenuItem();
            this.EditItemBudgetAutoCopySeparator = new System.Windows.Forms.ToolStripSeparator();
            this.EditItemBudgetAutoCopy = new System.Windows.Forms.ToolStripMenuItem();
            this.EditItemNvToIe = new System.Windows.Forms.ToolStripMenuItem();
            this.EditItemIeToNv = new System.Windows.Forms.ToolStripMenuItem();
            this.EditItemBudgetAllCopySeparator = new System.Windows.Forms.ToolStripSeparator();
            this.EditItemBudgetAllCopy = new System.Windows.Forms.ToolStripMenuItem();
            this.EditItemCutSeparator = new System.Windows.Forms.ToolStripSeparator();
            this.EditItemCut = new System.Windows.Forms.ToolStripMenuItem();
            this.EditItemCopy = new System.Windows.Forms.ToolStripMenuItem();
            this.EditItemPaste = new System.Windows.Forms.ToolStripMenuItem();
            this.EditItemRowCopySeparator = new System.Windows.Forms.ToolStripSeparator();
            this.EditItemRowCopy = new System.Windows.Forms.ToolStripMenuItem();
            this.EditItemAll = new System.Windows.Forms.ToolStripMenuItem();
            this.EditItemChangeBudgetDateSeparator = new System.Windows.Forms.ToolStripSeparator();
            this.EditItemChangeBudgetDate = new System.Windows.Forms.ToolStripMenuItem();
            this.EditItemNotesSettingSeparator = new System.Windows.Forms.ToolStripSeparator();
            this.EditItemNotesSetting = new System.Windows.Forms.ToolStripMenuItem();
            this.EditItemNotesCopy = new System.Windows.Forms.ToolStripMenuItem();
            this.EditItemReferenceSeparator = new System.Windows.Forms.ToolStripSeparator();
            this.EditItemReference = new System.Windows.Forms.ToolStripMenuItem();
            this.SettingMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.SettingItemMonthlyBudgetInput = new System.Windows.Forms.ToolStripMenuItem();
            this.SettingItemIsDistributionModeChangeByConfirmingSeparator = new System.Windows.Forms.ToolStripSeparator();
            this.SettingItemIsDistributionModeChangeByConfirming = new System.Windows.Forms.ToolStripMenuItem();
            this.ViewMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.ViewItemActiveMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.ViewItemDetailsShowSeparator = new System.Windows.Forms.ToolStripSeparator();
            this.ViewItemDetailsShow = new System.Windows.Forms.ToolStripMenuItem();
            this.HelpMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.HelpItemContents = new System.Windows.Forms.ToolStripMenuItem();
            this.HelpItemSearch = new System.Windows.Forms.ToolStripMenuItem();
            this.HelpItemKeyword = new System.Windows.Forms.ToolStripMenuItem();
            this.CommandManager = new TORMETO.Controls.TormetoCommandManager(this.components);
            this.CommandRowCopy = new TORMETO.Controls.TormetoCommandItem();
            this.CommandSelectAll = new TORMETO.Controls.TormetoCommandItem();
            this.CommandDelete = new TORMETO.Controls.TormetoCommandItem();
            this.CommandNotesSetting = new TORMETO.Controls.TormetoCommandItem();
            this.CommandMonthlyBudgetInput = new TORMETO.Controls.TormetoCommandItem();
            this.CommandTotal = new TORMETO.Controls.TormetoCommandItem();
            this.CommandHelpContents = new TORMETO.Controls.TormetoCommandItem();
            this.CommandChangeBudgetDate = new TORMETO.Controls.TormetoCommandItem();
            this.CommandActiveMenu = new TORMETO.Controls.TormetoCommandItem();
            this.CommandRefresh = new TORMETO.Controls.TormetoCommandItem();
            this.CommandRefer = new TORMETO.Controls.TormetoCommandItem();
            this.CommandPrint = new TORMETO.Controls.TormetoCommandItem();
            this.CommandSave = new TORMETO.Controls.TormetoCommandItem();
            this.CommandClose = new TORMETO.Controls.TormetoCommandItem();
            this.CommandStringSearch = new TORMETO.Controls.TormetoCommandItem();
            this.CommandDistributionMode = new TORMETO.Controls.TormetoCommandItem();
            this.CommandDistributionNone = new TORMETO.Controls.TormetoCommandItem();
            this.CommandAverage = new TORMETO.Controls.TormetoCommandItem();
            this.CommandSeason = new TORMETO.Controls.TormetoCommandItem();
            this.CommandBudgetCopy = new TORMETO.Controls.TormetoCommandItem();
            this.CommandFirstBudgetCopy = new TORMETO.Controls.TormetoCommandItem();
            this.CommandFinalBudgetCopy = new TORMETO.Controls.TormetoCommandItem();
            this.CommandBudgetAutoCopy = new TORMETO.Controls.TormetoCommandItem();
            this.CommandNvToIe = new TORMETO.Controls.TormetoCommandItem();
            this.CommandIeToNv = new TORMETO.Controls.TormetoCommandItem();
            this.CommandBudgetAllCopy = new TORMETO.Controls.TormetoCommandItem();
            this.CommandCut = new TORMETO.Controls.TormetoCommandItem();
            this.CommandCopy = new TORMETO.Controls.TormetoCommandItem();
            this.CommandPaste = new TORMETO.Controls.TormetoCommandItem();
            this.CommandNotesCopy = new TORMETO.Controls.TormetoCommandItem();
            this.CommandIsDistributionModeChangeByConfirming = new TORMETO.Controls.TormetoCommandItem();
            this.CommandDetailsShow = new TORMETO.Controls.TormetoCommandItem();
            this.CommandHelpSearch = new TORMETO.Controls.TormetoCommandItem();
            this.CommandHelpKeyword = new TORMETO.Controls.TormetoCommandItem();
            this.CommandVerticalMovement = new TORMETO.Controls.TormetoCommandItem();
            this.CommandHorizontalMovement = new TORMETO.Controls.TormetoCommandItem();
            this.PanelMain.SuspendLayout();
            this.PaperIndexPanel.SuspendLayout();
            this.PanelSub.SuspendLayout();
            this.TabControl.SuspendLayout();
            this.TabPageNV.SuspendLayout();
            this.ContextMenuMain.SuspendLayout();
            this.PanelCondition.SuspendLayout();
            this.FlowLayoutPanel.SuspendLayout();
            this.ToolBar.SuspendLayout();
            this.MainMenu.SuspendLayout();
            this.SuspendLayout();
            // 
            // PanelMain
            // 
            this.PanelMain.Controls.Add(this.PaperIndexPanel);
            this.PanelMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.PanelMain.Location = new System.Drawing.Point(0, 88);
            this.PanelMain.Name = "PanelMain";
            this.PanelMain.Padding = new System.Windows.Forms.Padding(0);
            this.PanelMain.Size = new System.Drawing.Size(954, 392);
            this.PanelMain.TabIndex = 13;
            // 
            // PaperIndexPanel
            // 
            this.PaperIndexPanel.Controls.Add(this.PanelSub);
            this.PaperIndexPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.PaperIndexPanel.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.PaperIndexPanel.IsFixedSideBar = true;
            this.PaperIndexPanel.Location = new System.Drawing.Point(0, 0);
            this.PaperIndexPanel.Name = "PaperIndexPanel";
            this.PaperIndexPanel.Padding = new System.Windows.Forms.Padding(0);
            this.PaperIndexPanel.RelatedControl = this.TreeTable;
            this.PaperIndexPanel.Size = new System.Drawing.Size(954, 392);
            this.PaperIndexPanel.SplitterDistance = 164;
            this.PaperIndexPanel.TabIndex = 0;
            this.PaperIndexPanel.PaperIndexDecided += new System.EventHandler<TORMETO.Acc.UIParts.TreePanel.AccPaperIndexArgs>(this.PaperIndexPanel_PaperIndexDecided);
            // 
            // PanelSub
            // 
            this.PanelSub.Controls.Add(this.TabControl);
            this.PanelSub.Controls.Add(this.PanelCondition);
            this.PanelSub.Dock = System.Windows.Forms.DockStyle.Fill;
            this.PanelSub.Location = new System.Drawing.Point(0, 0);
            this.PanelSub.Margin = new System.Windows.Forms.Padding(0);
            this.PanelSub.Name = "PanelSub";
            this.PanelSub.Padding = new System.Windows.Forms.Padding(12, 12, 0, 12);
            this.PanelSub.Size = new System.Drawing.Size(759, 392);
            this.PanelSub.TabIndex = 0;
            // 
            // TabControl
            // 
            this.TabControl.Controls.Add(this.TabPageNV);
            this.TabControl.Controls.Add(this.TabPageIE);
            this.TabControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.TabControl.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.TabControl.Location = new System.Drawing.Point(12, 113);
            this.TabControl.Margin = new System.Windows.Forms.Padding(3, 18, 3, 3);
            this.TabControl.Name = "TabControl";
            this.TabControl.SelectedIndex = 0;
            this.TabControl.Size = new System.Drawing.Size(747, 267);
            this.TabControl.TabIndex = 1;
            this.TabControl.SelectedIndexChanged += new System.EventHandler(this.TabControl_SelectedIndexChanged);
            // 
            // TabPageNV
            // 
            this.TabPageNV.Controls.Add(this.TreeTable);
            this.TabPageNV.Location = new System.Drawing.Point(4, 22);
            this.TabPageNV.Name = "TabPageNV";
            this.TabPageNV.Padding = new System.Windows.Forms.Padding(3);
            this.TabPageNV.Size = new System.Drawing.Size(739, 241);
            this.TabPageNV.TabIndex = 0;
            this.TabPageNV.Text = "収支予算(正味)";
            this.TabPageNV.UseVisualStyleBackColor = true;
            // 
            // TreeTable
            // 
            this.TreeTable.CellBorderColor = System.Drawing.SystemColors.ControlDark;
            this.TreeTable.ContextMenu = null;
            this.TreeTable.ContextMenuStrip = this.ContextMenuMain;
            this.TreeTable.Dock = System.Windows.Forms.DockStyle.Fill;
            this.TreeTable.FootTextHeight = 1F;
            this.TreeTable.HeadContextMenu = null;
            this.TreeTable.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.TreeTable.IndentWidth = 2F;
            this.TreeTable.InputFrameMode = true;
            this.TreeTable.IsTreeImageCellVisible = false;
            this.TreeTable.Location = new System.Drawing.Point(3, 3);
            this.TreeTable.Margin = new System.Windows.Forms.Padding(0);
            this.TreeTable.MoveFocusHalfEndColumnIndex = 1;
            this.TreeTable.MoveFocusHalfEndMode = true;
            this.TreeTable.Name = "TreeTable";
            this.TreeTable.SelectColumnsMode = true;
            this.TreeTable.SelectedMultiArea = new System.Drawing.Rectangle[0];
            this.TreeTable.Size = new System.Drawing.Size(733, 235);
            this.TreeTable.TabIndex = 0;
            this.TreeTable.TabStop = false;
            this.TreeTable.TreeImageCellHeight = 0F;
            this.TreeTable.VScrollAlwaysVisible = true;
            this.TreeTable.ValidatingCell += new TORMETO.Controls.CancelCellEventHandler(this.TreeTable_ValidatingCell);
            this.TreeTable.LeaveInputRow += new TORMETO.Controls.InputRowEventHandler(this.TreeTable_LeaveInputRow);
            this.TreeTable.LostCellFocus += new TORMETO.Controls.CellEventHandler(this.TreeTable_LostCellFocus);
            this.TreeTable.SpreadStateChanging += new System.EventHandler<TORMETO.Acc.UIParts.TreeTable.CancelChangeSpreadStateArgs>(this.TreeTable_SpreadStateChanging);
            this.TreeTable.GotCellFocus += new TORMETO.Controls.CellEventHandler(this.TreeTable_GotCellFocus);
            this.TreeTable.CellValueChanged += new TORMETO.Controls.EditingCellEventHandler(this.TreeTable_CellValueChanged);
            this.TreeTable.ClickCell += new TORMETO.Controls.CellEventHandler(this.TreeTable_ClickCell);
            this.TreeTable.DoubleClickCell += new TORMETO.Controls.CellEventHandler(this.TreeTable_DoubleClickCell);
            this.TreeTable.InputFrameChanged += new System.EventHandler(this.TreeTable_InputFrameChanged);
            // 
            // ContextMenuMain
            // 
            this.ContextMenuMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ContextItemRowCopy,
            this.ContextItemAll,
            this.ContextItemDeleteSeparator,
            this.ContextItemDelete,
            this.ContextItemNotesSettingSeparator,
            this.ContextItemNotesSetting,
            this.ContextItemMonthlyBudgetInput});
            this.ContextMenuMain.Name = "ContextMenuMain";
            this.ContextMenuMain.Size = new System.Drawing.Size(172, 126);
            // 
            // ContextItemRowCopy
            // 
            this.CommandManager.SetCommandItem(this.ContextItemRowCopy, this.CommandRowCopy);
            this.ContextItemRowCopy.Name = "ContextItemRowCopy";
            this.ContextItemRowCopy.Size = new System.Drawing.Size(171, 22);
            this.ContextItemRowCopy.Text = "行コピー(&G)";
            // 
            // ContextItemAll
            // 
            this.CommandManager.SetCommandItem(this.ContextItemAll, this.CommandSelectAll);
            this.ContextItemAll.Name = "ContextItemAll";
            this.ContextItemAll.Size = new System.Drawing.Size(171, 22);
            this.ContextItemAll.Text = "すべて選択(&A)";
            // 
            // ContextItemDeleteSeparator
            // 
            this.CommandManager.SetCommandItem(this.ContextItemDeleteSeparator, null);
            this.ContextItemDeleteSeparator.Name = "ContextItemDeleteSeparator";
            this.ContextItemDeleteSeparator.Size = new System.Drawing.Size(168, 6);
            // 
            // ContextItemDelete
            // 
            this.CommandManager.SetCommandItem(this.ContextItemDelete, this.CommandDelete);
            this.ContextItemDelete.Name = "ContextItemDelete";
            this.ContextItemDelete.Size = new System.Drawing.Size(171, 22);
            this.ContextItemDelete.Text = "全部削除(&D)";
            // 
            // ContextItemNotesSettingSeparator
            // 
            this.CommandManager.SetCommandItem(this.ContextItemNotesSettingSeparator, null);
            this.ContextItemNotesSettingSeparator.Name = "ContextItemNotesSettingSeparator";
            this.ContextItemNotesSettingSeparator.Size = new System.Drawing.Size(168, 6);
            // 
            // ContextItemNotesSetting
            // 
            this.CommandManager.SetCommandItem(this.ContextItemNotesSetting, this.CommandNotesSetting);
            this.ContextItemNotesSetting.Name = "ContextItemNotesSetting";
            this.ContextItemNotesSetting.Size = new System.Drawing.Size(171, 22);
            this.ContextItemNotesSetting.Text = "備考の設定(&B)...";
            // 
            // ContextItemMonthlyBudgetInput
            // 
            this.CommandManager.SetCommandItem(this.ContextItemMonthlyBudgetInput, this.CommandMonthlyBudgetInput);
            this.ContextItemMonthlyBudgetInput.Name = "ContextItemMonthlyBudgetInput";
            this.ContextItemMonthlyBudgetInput.Size = new System.Drawing.Size(171, 22);
            this.ContextItemMonthlyBudgetInput.Text = "月次予算入力(&U)...";
            // 
            // TabPageIE
            // 
            this.TabPageIE.Location = new System.Drawing.Point(4, 22);
            this.TabPageIE.Name = "TabPageIE";
            this.TabPageIE.Padding = new System.Windows.Forms.Padding(3);
            this.TabPageIE.Size = new System.Drawing.Size(759, 111);
            this.TabPageIE.TabIndex = 1;
            this.TabPageIE.Text = "収支予算(収支)";
            this.TabPageIE.UseVisualStyleBackColor = true;
            // 
            // PanelCondition
            // 
            this.PanelCondition.AutoSize = true;
            this.PanelCondition.Controls.Add(this.ButtonTotal);
            this.PanelCondition.Controls.Add(this.FlowLayoutPanel);
            this.PanelCondition.Dock = System.Windows.Forms.DockStyle.Top;
            this.PanelCondition.Location = new System.Drawing.Point(12, 12);
            this.PanelCondition.Margin = new System.Windows.Forms.Padding(0);
            this.PanelCondition.Name = "PanelCondition";
            this.PanelCondition.Size = new System.Drawing.Size(747, 101);
            this.PanelCondition.TabIndex = 0;
            // 
            // FlowLayoutPanel
            // 
            this.FlowLayoutPanel.AutoSize = true;
            this.FlowLayoutPanel.Controls.Add(this.LabeledCodeSettingMgrBu);
            this.FlowLayoutPanel.Controls.Add(this.ComboBoxNumber);
            this.FlowLayoutPanel.Controls.Add(this.DateBudget);
            this.FlowLayoutPanel.Location = new System.Drawing.Point(0, 0);
            this.FlowLayoutPanel.Name = "FlowLayoutPanel";
            this.FlowLayoutPanel.Size = new System.Drawing.Size(444, 89);
            this.FlowLayoutPanel.TabIndex = 0;
            // 
            // LabeledCodeSettingMgrBu
            // 
            this.LabeledCodeSettingMgrBu.AllowBuGroupNoSpecify = true;
            this.LabeledCodeSettingMgrBu.AllowBuNoSpecify = true;
            this.LabeledCodeSettingMgrBu.AllowMgrNoSpecify = true;
            this.LabeledCodeSettingMgrBu.AutoLabelText = true;
            this.LabeledCodeSettingMgrBu.AutoMgrBuNoSpecify = true;
            this.LabeledCodeSettingMgrBu.AutoSize = true;
            this.LabeledCodeSettingMgrBu.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.LabeledCodeSettingMgrBu.CanMoveFocus = false;
            this.LabeledCodeSettingMgrBu.CodeSetPattern = TORMETO.Acc.UIParts.CondSetting.CodeSetPattern.Bumon;
            this.FlowLayoutPanel.SetFlowBreak(this.LabeledCodeSettingMgrBu, true);
            this.LabeledCodeSettingMgrBu.ImeMode = System.Windows.Forms.ImeMode.Off;
            this.LabeledCodeSettingMgrBu.IsValidateAlways = false;
            this.LabeledCodeSettingMgrBu.LabelAcceleratorVisible = true;
            this.LabeledCodeSettingMgrBu.LabelText = "会計区分／事業(&M)";
            this.LabeledCodeSettingMgrBu.LabelTextLength = 24;
            this.LabeledCodeSettingMgrBu.Location = new System.Drawing.Point(0, 0);
            this.LabeledCodeSettingMgrBu.Name = "LabeledCodeSettingMgrBu";
            this.LabeledCodeSettingMgrBu.Size = new System.Drawing.Size(444, 39);
            this.LabeledCodeSettingMgrBu.TabIndex = 0;
            this.LabeledCodeSettingMgrBu.CodeChanged += new System.EventHandler(this.LabeledCodeSettingMgrBu_CodeChanged);
            this.LabeledCodeSettingMgrBu.SelectedBuChanged += new System.EventHandler(this.LabeledCodeSettingMgrBu_SelectedBuChanged);
            this.LabeledCodeSettingMgrBu.Enter += new System.EventHandler(this.LabeledCodeSettingMgrBu_Enter);
            // 
            // ComboBoxNumber
            // 
            this.ComboBoxNumber.ClientProcess = null;
            this.ComboBoxNumber.DropDownWidth = 300;
            this.ComboBoxNumber.Enabled = false;
            this.FlowLayoutPanel.SetFlowBreak(this.ComboBoxNumber, true);
            this.ComboBoxNumber.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.ComboBoxNumber.LabelText = "補正次数(&C)";
            this.ComboBoxNumber.Location = new System.Drawing.Point(0, 44);
            this.ComboBoxNumber.Margin = new System.Windows.Forms.Padding(0, 6, 0, 0);
            this.ComboBoxNumber.MaxDropDownItems = 6;
            this.ComboBoxNumber.MaxLabelLength = 24;
            this.ComboBoxNumber.MaxTextLength = 50;
            this.ComboBoxNumber.Name = "ComboBoxNumber";
            this.ComboBoxNumber.SelectedIndex = -1;
            this.ComboBoxNumber.SelectedItem = null;
            this.ComboBoxNumber.SelectedText = "";
            this.ComboBoxNumber.SelectedValue = null;
            this.ComboBoxNumber.Size = new System.Drawing.Size(444, 20);
            this.ComboBoxNumber.TabIndex = 1;
            this.ComboBoxNumber.Visible = false;
            this.ComboBoxNumber.SelectedIndexChanged += new System.EventHandler(this.ComboBoxNumber_SelectedIndexChanged);
            // 
            // DateBudget
            // 
            this.DateBudget.AccTermFrom = new System.DateTime(1868, 9, 8, 0, 0, 0, 0);
            this.DateBudget.AccTermTo = new System.DateTime(2087, 12, 31, 0, 0, 0, 0);
            this.DateBudget.ClientProcess = null;
            this.DateBudget.Enabled = false;
            this.FlowLayoutPanel.SetFlowBreak(this.DateBudget, true);
            this.DateBudget.GengoEnabled = false;
            this.DateBudget.Holidays = null;
            this.DateBudget.ImeMode = System.Windows.Forms.ImeMode.Off;
            this.DateBudget.LabelText = "予算日付(&D)";
            this.DateBudget.Location = new System.Drawing.Point(0, 69);
            this.DateBudget.Margin = new System.Windows.Forms.Padding(0, 6, 0, 0);
            this.DateBudget.MaxLabelLength = 24;
            this.DateBudget.MessageCaption = "";
            this.DateBudget.Name = "DateBudget";
            this.DateBudget.ProgramName = "";
            this.DateBudget.Size = new System.Drawing.Size(262, 20);
            this.DateBudget.TabIndex = 2;
            // 
            // ButtonTotal
            // 
            this.ButtonTotal.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.CommandManager.SetCommandItem(this.ButtonTotal, this.CommandTotal);
            this.ButtonTotal.Location = new System.Drawing.Point(663, 0);
            this.ButtonTotal.MaxTextLength = 14;
            this.ButtonTotal.Name = "ButtonTotal";
            this.ButtonTotal.Size = new System.Drawing.Size(84, 22);
            this.ButtonTotal.TabIndex = 1;
            this.ButtonTotal.Text = "入力開始";
            this.ButtonTotal.UseVisualStyleBackColor = true;
            // 
            // HeaderLabel
            // 
            this.HeaderLabel.BackColor = System.Drawing.SystemColors.Control;
            this.HeaderLabel.Location = new System.Drawing.Point(0, 66);
            this.HeaderLabel.Name = "HeaderLabel";
            this.HeaderLabel.RightTextLength = 1;
            this.HeaderLabel.Size = new System.Drawing.Size(954, 22);
            this.HeaderLabel.TabIndex = 17;
            this.HeaderLabel.TabStop = false;
            // 
            // FunctionBar
            // 
            this.FunctionBar.Commands.AddRange(new TORMETO.Controls.TormetoFunctionCommand[] {
            this.FunctionHelpContents,
            this.FunctionChangeBudgetDate,
            this.FunctionBudgetMonthlyInput,
            this.FunctionActiveMenu,
            this.FunctionRefresh,
            this.FunctionDelete,
            this.FunctionReference,
            this.FunctionPrint,
            this.FunctionSave,
            this.FunctionClose});
            this.FunctionBar.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.FunctionBar.Location = new System.Drawing.Point(0, 480);
            this.FunctionBar.Name = "FunctionBar";
            this.FunctionBar.Size = new System.Drawing.Size(954, 24);
            this.FunctionBar.TabIndex = 16;
            this.FunctionBar.TabStop = false;
            // 
            // FunctionHelpContents
            // 
            this.CommandManager.SetCommandItem(this.FunctionHelpContents, this.CommandHelpContents);
            this.FunctionHelpContents.Tag = null;
            this.FunctionHelpContents.Text = "ﾍﾙﾌﾟ";
            // 
            // FunctionChangeBudgetDate
            // 
            this.CommandManager.SetCommandItem(this.FunctionChangeBudgetDate, this.CommandChangeBudgetDate);
            this.FunctionChangeBudgetDate.FunctionKey = TORMETO.Controls.FunctionKey.F2;
            this.FunctionChangeBudgetDate.ModifierKeys = TORMETO.Controls.FunctionModifierKeys.Shift;
            this.FunctionChangeBudgetDate.Tag = null;
            this.FunctionChangeBudgetDate.Text = "予算日付";
            // 
            // FunctionBudgetMonthlyInput
            // 
            this.CommandManager.SetCommandItem(this.FunctionBudgetMonthlyInput, this.CommandMonthlyBudgetInput);
            this.FunctionBudgetMonthlyInput.FunctionKey = TORMETO.Controls.FunctionKey.F4;
            this.FunctionBudgetMonthlyInput.Tag = null;
            this.FunctionBudgetMonthlyInput.Text = "月次予算";
            // 
            // FunctionActiveMenu
            // 
            this.CommandManager.SetCommandItem(this.FunctionActiveMenu, this.CommandActiveMenu);
            this.FunctionActiveMenu.FunctionKey = TORMETO.Controls.FunctionKey.F4;
            this.FunctionActiveMenu.ModifierKeys = TORMETO.Controls.FunctionModifierKeys.Shift;
            this.FunctionActiveMenu.Tag = null;
            this.FunctionActiveMenu.Text = "ﾒﾆｭｰ";
            // 
            // FunctionRefresh
            // 
            this.CommandManager.SetCommandItem(this.FunctionRefresh, this.CommandRefresh);
            this.FunctionRefresh.FunctionKey = TORMETO.Controls.FunctionKey.F5;
            this.FunctionRefresh.Tag = null;
            this.FunctionRefresh.Text = "最新";
            // 
            // FunctionDelete
            // 
            this.CommandManager.SetCommandItem(this.FunctionDelete, this.CommandDelete);
            this.FunctionDelete.FunctionKey = TORMETO.Controls.FunctionKey.F6;
            this.FunctionDelete.ModifierKeys = TORMETO.Controls.FunctionModifierKeys.Shift;
            this.FunctionDelete.Tag = null;
            this.FunctionDelete.Text = "全部削除";
            // 
            // FunctionReference
            // 
            this.CommandManager.SetCommandItem(this.FunctionReference, this.CommandRefer);
            this.FunctionReference.Enabled = false;
            this.FunctionReference.FunctionKey = TORMETO.Controls.FunctionKey.F8;
            this.FunctionReference.Tag = null;
            this.FunctionReference.Text = "参照";
            // 
            // FunctionPrint
            // 
            this.CommandManager.SetCommandItem(this.FunctionPrint, this.CommandPrint);
            this.FunctionPrint.FunctionKey = TORMETO.Controls.FunctionKey.F9;
            this.FunctionPrint.Tag = null;
            this.FunctionPrint.Text = "印刷等";
            // 
            // FunctionSave
            // 
            this.CommandManager.SetCommandItem(this.FunctionSave, this.CommandSave);
            this.FunctionSave.FunctionKey = TORMETO.Controls.FunctionKey.F12;
            this.FunctionSave.Tag = null;
            this.FunctionSave.Text = "登録";
            // 
            // FunctionClose
            // 
            this.CommandManager.SetCommandItem(this.FunctionClose, this.CommandClose);
            this.FunctionClose.FunctionKey = TORMETO.Controls.FunctionKey.F12;
            this.FunctionClose.Tag = null;
            this.FunctionClose.Text = "閉じる";
            // 
            // ToolBar
            // 
            this.ToolBar.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ToolItemClose,
            this.ToolItemSaveSeparator,
            this.ToolItemSave,
            this.ToolItemPrintSeparator,
            this.ToolItemPrint,
            this.ToolItemTotalSeparator,
            this.ToolItemTotal,
            this.ToolItemStringSearchSeparator,
            this.ToolItemStringSearch,
            this.ToolItemDeleteSeparator,
            this.ToolItemDelete,
            this.ToolItemNotesSettingSeparator,
            this.ToolItemNotesSetting,
            this.ToolItemMonthlyBudgetInput,
            this.ToolItemHelpSeparator,
            this.ToolItemHelp});
            this.ToolBar.Location = new System.Drawing.Point(0, 24);
            this.ToolBar.Name = "ToolBar";
            this.ToolBar.Size = new System.Drawing.Size(954, 42);
            this.ToolBar.TabIndex = 15;
            this.ToolBar.Text = "toolStrip1";
            // 
            // ToolItemClose
            // 
            this.CommandManager.SetCommandItem(this.ToolItemClose, this.CommandClose);
            this.ToolItemClose.Image = global::TORMETO.Acc.Client.Journal.Properties.Resources.File_閉じる;
            this.ToolItemClose.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.ToolItemClose.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.ToolItemClose.Name = "ToolItemClose";
            this.ToolItemClose.Size = new System.Drawing.Size(41, 39);
            this.ToolItemClose.Text = "閉じる";
            this.ToolItemClose.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            // 
            // ToolItemSaveSeparator
            // 
            this.CommandManager.SetCommandItem(this.ToolItemSaveSeparator, null);
            this.ToolItemSaveSeparator.Name = "ToolItemSaveSeparator";
            this.ToolItemSaveSeparator.Size = new System.Drawing.Size(6, 42);
            // 
            // ToolItemSave
            // 
            this.CommandManager.SetCommandItem(this.ToolItemSave, this.CommandSave);
            this.ToolItemSave.Image = global::TORMETO.Acc.Client.Journal.Properties.Resources.File_登録;
            this.ToolItemSave.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.ToolItemSave.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.ToolItemSave.Name = "ToolItemSave";
            this.ToolItemSave.Size = new System.Drawing.Size(35, 39);
            this.ToolItemSave.Text = "登録";
            this.ToolItemSave.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            // 
            // ToolItemPrintSeparator
            // 
            this.CommandManager.SetCommandItem(this.ToolItemPrintSeparator, null);
            this.ToolItemPrintSeparator.Name = "ToolItemPrintSeparator";
            this.ToolItemPrintSeparator.Size = new System.Drawing.Size(6, 42);
            // 
            // ToolItemPrint
            // 
            this.CommandManager.SetCommandItem(this.ToolItemPrint, this.CommandPrint);
            this.ToolItemPrint.Image = global::TORMETO.Acc.Client.Journal.Properties.Resources.Print_印刷;
            this.ToolItemPrint.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.ToolItemPrint.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.ToolItemPrint.Name = "ToolItemPrint";
            this.ToolItemPrint.Size = new System.Drawing.Size(47, 39);
            this.ToolItemPrint.Text = "印刷等";
            this.ToolItemPrint.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            // 
            // ToolItemTotalSeparator
            // 
            this.CommandManager.SetCommandItem(this.ToolItemTotalSeparator, null);
            this.ToolItemTotalSeparator.Name = "ToolItemTotalSeparator";
            this.ToolItemTotalSeparator.Size = new System.Drawing.Size(6, 42);
            // 
            // ToolItemTotal
            // 
            this.CommandManager.SetCommandItem(this.ToolItemTotal, this.CommandRefresh);
            this.ToolItemTotal.Image = global::TORMETO.Acc.Client.Journal.Properties.Resources.Edit_最新;
            this.ToolItemTotal.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.ToolItemTotal.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.ToolItemTotal.Name = "ToolItemTotal";
            this.ToolItemTotal.Size = new System.Drawing.Size(35, 39);
            this.ToolItemTotal.Text = "最新";
            this.ToolItemTotal.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            // 
            // ToolItemStringSearchSeparator
            // 
            this.CommandManager.SetCommandItem(this.ToolItemStringSearchSeparator, null);
            this.ToolItemStringSearchSeparator.Name = "ToolItemStringSearchSeparator";
            this.ToolItemStringSearchSeparator.Size = new System.Drawing.Size(6, 42);
            // 
            // ToolItemStringSearch
            // 
            this.CommandManager.SetCommandItem(this.ToolItemStringSearch, this.CommandStringSearch);
            this.ToolItemStringSearch.Image = global::TORMETO.Acc.Client.Journal.Properties.Resources.Edit_検索;
            this.ToolItemStringSearch.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.ToolItemStringSearch.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.ToolItemStringSearch.Name = "ToolItemStringSearch";
            this.ToolItemStringSearch.Size = new System.Drawing.Size(70, 39);
            this.ToolItemStringSearch.Text = "クイック検索";
            this.ToolItemStringSearch.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            // 
            // ToolItemDeleteSeparator
            // 
            this.CommandManager.SetCommandItem(this.ToolItemDeleteSeparator, null);
            this.ToolItemDeleteSeparator.Name = "ToolItemDeleteSeparator";
            this.ToolItemDeleteSeparator.Size = new System.Drawing.Size(6, 42);
            // 
            // ToolItemDelete
            // 
            this.CommandManager.SetCommandItem(this.ToolItemDelete, this.CommandDelete);
            this.ToolItemDelete.Image = global::TORMETO.Acc.Client.Journal.Properties.Resources.File_削除;
            this.ToolItemDelete.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.ToolItemDelete.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.ToolItemDelete.Name = "ToolItemDelete";
            this.ToolItemDelete.Size = new System.Drawing.Size(59, 39);
            this.ToolItemDelete.Text = "全部削除";
            this.ToolItemDelete.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            // 
            // ToolItemNotesSettingSeparator
            // 
            this.CommandManager.SetCommandItem(this.ToolItemNotesSettingSeparator, null);
            this.ToolItemNotesSettingSeparator.Name = "ToolItemNotesSettingSeparator";
            this.ToolItemNotesSettingSeparator.Size = new System.Drawing.Size(6, 42);
            // 
            // ToolItemNotesSetting
            // 
            this.CommandManager.SetCommandItem(this.ToolItemNotesSetting, this.CommandNotesSetting);
            this.ToolItemNotesSetting.Image = global::TORMETO.Acc.Client.Journal.Properties.Resources.Setting_備考;
            this.ToolItemNotesSetting.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.ToolItemNotesSetting.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.ToolItemNotesSetting.Name = "ToolItemNotesSetting";
            this.ToolItemNotesSetting.Size = new System.Drawing.Size(35, 39);
            this.ToolItemNotesSetting.Text = "備考";
            this.ToolItemNotesSetting.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            // 
            // ToolItemMonthlyBudgetInput
            // 
            this.CommandManager.SetCommandItem(this.ToolItemMonthlyBudgetInput, this.CommandMonthlyBudgetInput);
            this.ToolItemMonthlyBudgetInput.Image = global::TORMETO.Acc.Client.Journal.Properties.Resources.Setting_月次予算;
            this.ToolItemMonthlyBudgetInput.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.ToolItemMonthlyBudgetInput.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.ToolItemMonthlyBudgetInput.Name = "ToolItemMonthlyBudgetInput";
            this.ToolItemMonthlyBudgetInput.Size = new System.Drawing.Size(83, 39);
            this.ToolItemMonthlyBudgetInput.Text = "月次予算入力";
            this.ToolItemMonthlyBudgetInput.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            // 
            // ToolItemHelpSeparator
            // 
            this.CommandManager.SetCommandItem(this.ToolItemHelpSeparator, null);
            this.ToolItemHelpSeparator.Name = "ToolItemHelpSeparator";
            this.ToolItemHelpSeparator.Size = new System.Drawing.Size(6, 42);
            // 
            // ToolItemHelp
            // 
            this.CommandManager.SetCommandItem(this.ToolItemHelp, this.CommandHelpContents);
            this.ToolItemHelp.Image = global::TORMETO.Acc.Client.Journal.Properties.Resources.Help_ヘルプ;
            this.ToolItemHelp.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.ToolItemHelp.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.ToolItemHelp.Name = "ToolItemHelp";
            this.ToolItemHelp.Size = new System.Drawing.Size(40, 39);
            this.ToolItemHelp.Text = "ヘルプ";
            this.ToolItemHelp.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            // 
            // MainMenu
            // 
            this.MainMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.FileMenu,
            this.EditMenu,
            this.SettingMenu,
            this.ViewMenu,
            this.HelpMenu});
            this.MainMenu.Location = new System.Drawing.Point(0, 0);
            this.MainMenu.Name = "MainMenu";
            this.MainMenu.Size = new System.Drawing.Size(954, 24);
            this.MainMenu.TabIndex = 14;
            this.MainMenu.Text = "menuStrip1";
            // 
            // FileMenu
            // 
            this.CommandManager.SetCommandItem(this.FileMenu, null);
            this.FileMenu.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.FileItemSave,
            this.FileItemPrintSeparator,
            this.FileItemPrint,
            this.FileItemCloseSeparator,
            this.FileItemClose});
            this.FileMenu.Name = "FileMenu";
            this.FileMenu.Size = new System.Drawing.Size(67, 20);
            this.FileMenu.Text = "ファイル(&F)";
            // 
            // FileItemSave
            // 
            this.CommandManager.SetCommandItem(this.FileItemSave, this.CommandSave);
            this.FileItemSave.Name = "FileItemSave";
            this.FileItemSave.ShortcutKeys = System.Windows.Forms.Keys.F12;
            this.FileItemSave.Size = new System.Drawing.Size(153, 22);
            this.FileItemSave.Text = "登録(&S)";
            // 
            // FileItemPrintSeparator
            // 
            this.CommandManager.SetCommandItem(this.FileItemPrintSeparator, null);
            this.FileItemPrintSeparator.Name = "FileItemPrintSeparator";
            this.FileItemPrintSeparator.Size = new System.Drawing.Size(150, 6);
            // 
            // FileItemPrint
            // 
            this.CommandManager.SetCommandItem(this.FileItemPrint, this.CommandPrint);
            this.FileItemPrint.Name = "FileItemPrint";
            this.FileItemPrint.ShortcutKeys = System.Windows.Forms.Keys.F9;
            this.FileItemPrint.Size = new System.Drawing.Size(153, 22);
            this.FileItemPrint.Text = "印刷等(&P)...";
            // 
            // FileItemCloseSeparator
            // 
            this.CommandManager.SetCommandItem(this.FileItemCloseSeparator, null);
            this.FileItemCloseSeparator.Name = "FileItemCloseSeparator";
            this.FileItemCloseSeparator.Size = new System.Drawing.Size(150, 6);
            // 
            // FileItemClose
            // 
            this.CommandManager.SetCommandItem(this.FileItemClose, this.CommandClose);
            this.FileItemClose.Name = "FileItemClose";
            this.FileItemClose.Size = new System.Drawing.Size(153, 22);
            this.FileItemClose.Text = "閉じる(&X)";
            // 
            // EditMenu
            // 
            this.CommandManager.SetCommandItem(this.EditMenu, null);
            this.EditMenu.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.EditItemTotal,
            this.EditItemStringSearchSeparator,
            this.EditItemStringSearch,
            this.EditItemDeleteSeparator,
            this.EditItemDelete,
            this.EditItemDistributionModeSeparator,
            this.EditItemDistributionMode,
            this.EditItemBudgetCopySeparator,
            this.EditItemBudgetCopy,
            this.EditItemBudgetAutoCopySeparator,
            this.EditItemBudgetAutoCopy,
            this.EditItemBudgetAllCopySeparator,
            this.EditItemBudgetAllCopy,
            this.EditItemCutSeparator,
            this.EditItemCut,
            this.EditItemCopy,
            this.EditItemPaste,
            this.EditItemRowCopySeparator,
            this.EditItemRowCopy,
            this.EditItemAll,
            this.EditItemChangeBudgetDateSeparator,
            this.EditItemChangeBudgetDate,
            this.EditItemNotesSettingSeparator,
            this.EditItemNotesSetting,
            this.EditItemNotesCopy,
            this.EditItemReferenceSeparator,
            this.EditItemReference});
            this.EditMenu.Name = "EditMenu";
            this.EditMenu.Size = new System.Drawing.Size(57, 20);
            this.EditMenu.Text = "編集(&E)";
            // 
            // EditItemTotal
            // 
            this.CommandManager.SetCommandItem(this.EditItemTotal, this.CommandRefresh);
            this.EditItemTotal.Name = "EditItemTotal";
            this.EditItemTotal.ShortcutKeys = System.Windows.Forms.Keys.F5;
            this.EditItemTotal.Size = new System.Drawing.Size(231, 22);
            this.EditItemTotal.Text = "最新の情報に更新(&R)";
            // 
            // EditItemStringSearchSeparator
            // 
            this.CommandManager.SetCommandItem(this.EditItemStringSearchSeparator, null);
            this.EditItemStringSearchSeparator.Name = "EditItemStringSearchSeparator";
            this.EditItemStringSearchSeparator.Size = new System.Drawing.Size(228, 6);
            // 
            // EditItemStringSearch
            // 
            this.CommandManager.SetCommandItem(this.EditItemStringSearch, this.CommandStringSearch);
            this.EditItemStringSearch.Name = "EditItemStringSearch";
            this.EditItemStringSearch.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.F | System.Windows.Forms.Keys.Control)));
            this.EditItemStringSearch.Size = new System.Drawing.Size(231, 22);
            this.EditItemStringSearch.Text = "クイック検索(&Q)...";
            // 
            // EditItemDeleteSeparator
            // 
            this.CommandManager.SetCommandItem(this.EditItemDeleteSeparator, null);
            this.EditItemDeleteSeparator.Name = "EditItemDeleteSeparator";
            this.EditItemDeleteSeparator.Size = new System.Drawing.Size(228, 6);
            // 
            // EditItemDelete
            // 
            this.CommandManager.SetCommandItem(this.EditItemDelete, this.CommandDelete);
            this.EditItemDelete.Name = "EditItemDelete";
            this.EditItemDelete.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.F6 | System.Windows.Forms.Keys.Shift)));
            this.EditItemDelete.Size = new System.Drawing.Size(231, 22);
            this.EditItemDelete.Text = "全部削除(&D)";
            // 
            // EditItemDistributionModeSeparator
            // 
            this.CommandManager.SetCommandItem(this.EditItemDistributionModeSeparator, null);
            this.EditItemDistributionModeSeparator.Name = "EditItemDistributionModeSeparator";
            this.EditItemDistributionModeSeparator.Size = new System.Drawing.Size(228, 6);
            // 
            // EditItemDistributionMode
            // 
            this.CommandManager.SetCommandItem(this.EditItemDistributionMode, this.CommandDistributionMode);
            this.EditItemDistributionMode.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.EditItemNone,
            this.EditItemAverage,
            this.EditItemSeason});
            this.EditItemDistributionMode.Name = "EditItemDistributionMode";
            this.EditItemDistributionMode.Size = new System.Drawing.Size(231, 22);
            this.EditItemDistributionMode.Text = "予算配分の一括変更(&W)";
            // 
            // EditItemNone
            // 
            this.CommandManager.SetCommandItem(this.EditItemNone, this.CommandDistributionNone);
            this.EditItemNone.Name = "EditItemNone";
            this.EditItemNone.Size = new System.Drawing.Size(113, 22);
            this.EditItemNone.Text = "なし(&N)";
            // 
            // EditItemAverage
            // 
            this.CommandManager.SetCommandItem(this.EditItemAverage, this.CommandAverage);
            this.EditItemAverage.Name = "EditItemAverage";
            this.EditItemAverage.Size = new System.Drawing.Size(113, 22);
            this.EditItemAverage.Text = "平均(&E)";
            // 
            // EditItemSeason
            // 
            this.CommandManager.SetCommandItem(this.EditItemSeason, this.CommandSeason);
            this.EditItemSeason.Name = "EditItemSeason";
            this.EditItemSeason.Size = new System.Drawing.Size(113, 22);
            this.EditItemSeason.Text = "季節(&K)";
            // 
            // EditItemBudgetCopySeparator
            // 
            this.CommandManager.SetCommandItem(this.EditItemBudgetCopySeparator, null);
            this.EditItemBudgetCopySeparator.Name = "EditItemBudgetCopySeparator";
            this.EditItemBudgetCopySeparator.Size = new System.Drawing.Size(228, 6);
            // 
            // EditItemBudgetCopy
            // 
            this.CommandManager.SetCommandItem(this.EditItemBudgetCopy, this.CommandBudgetCopy);
            this.EditItemBudgetCopy.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.EditItemFirstBudgetCopy,
            this.EditItemFinalBudgetCopy});
            this.EditItemBudgetCopy.Name = "EditItemBudgetCopy";
            this.EditItemBudgetCopy.Size = new System.Drawing.Size(231, 22);
            this.EditItemBudgetCopy.Text = "予算の複写(&X)";
            // 
            // EditItemFirstBudgetCopy
            // 
            this.CommandManager.SetCommandItem(this.EditItemFirstBudgetCopy, this.CommandFirstBudgetCopy);
            this.EditItemFirstBudgetCopy.Name = "EditItemFirstBudgetCopy";
            this.EditItemFirstBudgetCopy.Size = new System.Drawing.Size(247, 22);
            this.EditItemFirstBudgetCopy.Text = "当初予算を次年度予算に複写(&F)...";
            // 
            // EditItemFinalBudgetCopy
            // 
            this.CommandManager.SetCommandItem(this.EditItemFinalBudgetCopy, this.CommandFinalBudgetCopy);
            this.EditItemFinalBudgetCopy.Name = "EditItemFinalBudgetCopy";
            this.EditItemFinalBudgetCopy.Size = new System.Drawing.Size(247, 22);
            this.EditItemFinalBudgetCopy.Text = "最終予算を次年度予算に複写(&E)...";
            // 
            // EditItemBudgetAutoCopySeparator
            // 
            this.CommandManager.SetCommandItem(this.EditItemBudgetAutoCopySeparator, null);
            this.EditItemBudgetAutoCopySeparator.Name = "EditItemBudgetAutoCopySeparator";
            this.EditItemBudgetAutoCopySeparator.Size = new System.Drawing.Size(228, 6);
            // 
            // EditItemBudgetAutoCopy
            // 
            this.CommandManager.SetCommandItem(this.EditItemBudgetAutoCopy, this.CommandBudgetAutoCopy);
            this.EditItemBudgetAutoCopy.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.EditItemNvToIe,
            this.EditItemIeToNv});
            this.EditItemBudgetAutoCopy.Name = "EditItemBudgetAutoCopy";
            this.EditItemBudgetAutoCopy.Size = new System.Drawing.Size(231, 22);
            this.EditItemBudgetAutoCopy.Text = "予算の自動反映(&Y)";
            // 
            // EditItemNvToIe
            // 
            this.CommandManager.SetCommandItem(this.EditItemNvToIe, this.CommandNvToIe);
            this.EditItemNvToIe.Name = "EditItemNvToIe";
            this.EditItemNvToIe.Size = new System.Drawing.Size(186, 22);
            this.EditItemNvToIe.Text = "正味→収支に反映(&M)";
            // 
            // EditItemIeToNv
            // 
            this.CommandManager.SetCommandItem(this.EditItemIeToNv, this.CommandIeToNv);
            this.EditItemIeToNv.Name = "EditItemIeToNv";
            this.EditItemIeToNv.Size = new System.Drawing.Size(186, 22);
            this.EditItemIeToNv.Text = "収支→正味に反映(&L)";
            // 
            // EditItemBudgetAllCopySeparator
            // 
            this.CommandManager.SetCommandItem(this.EditItemBudgetAllCopySeparator, null);
            this.EditItemBudgetAllCopySeparator.Name = "EditItemBudgetAllCopySeparator";
            this.EditItemBudgetAllCopySeparator.Size = new System.Drawing.Size(228, 6);
            // 
            // EditItemBudgetAllCopy
            // 
            this.CommandManager.SetCommandItem(this.EditItemBudgetAllCopy, this.CommandBudgetAllCopy);
            this.EditItemBudgetAllCopy.Name = "EditItemBudgetAllCopy";
            this.EditItemBudgetAllCopy.Size = new System.Drawing.Size(231, 22);
            this.EditItemBudgetAllCopy.Text = "内訳金額の予算一括反映(&I)";
            // 
            // EditItemCutSeparator
            // 
            this.CommandManager.SetCommandItem(this.EditItemCutSeparator, null);
            this.EditItemCutSeparator.Name = "EditItemCutSeparator";
            this.EditItemCutSeparator.Size = new System.Drawing.Size(228, 6);
            // 
            // EditItemCut
            // 
            this.CommandManager.SetCommandItem(this.EditItemCut, this.CommandCut);
            this.EditItemCut.Enabled = false;
            this.EditItemCut.Name = "EditItemCut";
            this.EditItemCut.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.X | System.Windows.Forms.Keys.Control)));
            this.EditItemCut.Size = new System.Drawing.Size(231, 22);
            this.EditItemCut.Text = "切り取り(&T)";
            // 
            // EditItemCopy
            // 
            this.CommandManager.SetCommandItem(this.EditItemCopy, this.CommandCopy);
            this.EditItemCopy.Enabled = false;
            this.EditItemCopy.Name = "EditItemCopy";
            this.EditItemCopy.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.C | System.Windows.Forms.Keys.Control)));
            this.EditItemCopy.Size = new System.Drawing.Size(231, 22);
            this.EditItemCopy.Text = "コピー(&C)";
            // 
            // EditItemPaste
            // 
            this.CommandManager.SetCommandItem(this.EditItemPaste, this.CommandPaste);
            this.EditItemPaste.Enabled = false;
            this.EditItemPaste.Name = "EditItemPaste";
            this.EditItemPaste.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.V | System.Windows.Forms.Keys.Control)));
            this.EditItemPaste.Size = new System.Drawing.Size(231, 22);
            this.EditItemPaste.Text = "貼り付け(&P)";
            // 
            // EditItemRowCopySeparator
            // 
            this.CommandManager.SetCommandItem(this.EditItemRowCopySeparator, null);
            this.EditItemRowCopySeparator.Name = "EditItemRowCopySeparator";
            this.EditItemRowCopySeparator.Size = new System.Drawing.Size(228, 6);
            // 
            // EditItemRowCopy
            // 
            this.CommandManager.SetCommandItem(this.EditItemRowCopy, this.CommandRowCopy);
            this.EditItemRowCopy.Name = "EditItemRowCopy";
            this.EditItemRowCopy.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.G | System.Windows.Forms.Keys.Control)));
            this.EditItemRowCopy.Size = new System.Drawing.Size(231, 22);
            this.EditItemRowCopy.Text = "行コピー(&G)";
            // 
            // EditItemAll
            // 
            this.CommandManager.SetCommandItem(this.EditItemAll, this.CommandSelectAll);
            this.EditItemAll.Name = "EditItemAll";
            this.EditItemAll.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.A | System.Windows.Forms.Keys.Control)));
            this.EditItemAll.Size = new System.Drawing.Size(231, 22);
            this.EditItemAll.Text = "すべて選択(&A)";
            // 
            // EditItemChangeBudgetDateSeparator
            // 
            this.CommandManager.SetCommandItem(this.EditItemChangeBudgetDateSeparator, null);
            this.EditItemChangeBudgetDateSeparator.Name = "EditItemChangeBudgetDateSeparator";
            this.EditItemChangeBudgetDateSeparator.Size = new System.Drawing.Size(228, 6);
            // 
            // EditItemChangeBudgetDate
            // 
            this.CommandManager.SetCommandItem(this.EditItemChangeBudgetDate, this.CommandChangeBudgetDate);
            this.EditItemChangeBudgetDate.Name = "EditItemChangeBudgetDate";
            this.EditItemChangeBudgetDate.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.F2 | System.Windows.Forms.Keys.Shift)));
            this.EditItemChangeBudgetDate.Size = new System.Drawing.Size(231, 22);
            this.EditItemChangeBudgetDate.Text = "予算日付の変更(&Z)...";
            // 
            // EditItemNotesSettingSeparator
            // 
            this.CommandManager.SetCommandItem(this.EditItemNotesSettingSeparator, null);
            this.EditItemNotesSettingSeparator.Name = "EditItemNotesSettingSeparator";
            this.EditItemNotesSettingSeparator.Size = new System.Drawing.Size(228, 6);
            // 
            // EditItemNotesSetting
            // 
            this.CommandManager.SetCommandItem(this.EditItemNotesSetting, this.CommandNotesSetting);
            this.EditItemNotesSetting.Name = "EditItemNotesSetting";
            this.EditItemNotesSetting.Size = new System.Drawing.Size(231, 22);
            this.EditItemNotesSetting.Text = "備考の設定(&B)...";
            // 
            // EditItemNotesCopy
            // 
            this.CommandManager.SetCommandItem(this.EditItemNotesCopy, this.CommandNotesCopy);
            this.EditItemNotesCopy.Name = "EditItemNotesCopy";
            this.EditItemNotesCopy.Size = new System.Drawing.Size(231, 22);
            this.EditItemNotesCopy.Text = "備考の一括複写(&S)...";
            // 
            // EditItemReferenceSeparator
            // 
            this.CommandManager.SetCommandItem(this.EditItemReferenceSeparator, null);
            this.EditItemReferenceSeparator.Name = "EditItemReferenceSeparator";
            this.EditItemReferenceSeparator.Size = new System.Drawing.Size(228, 6);
            // 
            // EditItemReference
            // 
            this.CommandManager.SetCommandItem(this.EditItemReference, this.CommandRefer);
            this.EditItemReference.Enabled = false;
            this.EditItemReference.Name = "EditItemReference";
            this.EditItemReference.ShortcutKeys = System.Windows.Forms.Keys.F8;
            this.EditItemReference.Size = new System.Drawing.Size(231, 22);
            this.EditItemReference.Text = "参照(&U)...";
            // 
            // SettingMenu
            // 
            this.CommandManager.SetCommandItem(this.SettingMenu, null);
            this.SettingMenu.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.SettingItemMonthlyBudgetInput,
            this.SettingItemIsDistributionModeChangeByConfirmingSeparator,
            this.SettingItemIsDistributionModeChangeByConfirming});
            this.SettingMenu.Name = "SettingMenu";
            this.SettingMenu.Size = new System.Drawing.Size(57, 20);
            this.SettingMenu.Text = "設定(&S)";
            // 
            // SettingItemMonthlyBudgetInput
            // 
            this.CommandManager.SetCommandItem(this.SettingItemMonthlyBudgetInput, this.CommandMonthlyBudgetInput);
            this.SettingItemMonthlyBudgetInput.Name = "SettingItemMonthlyBudgetInput";
            this.SettingItemMonthlyBudgetInput.ShortcutKeys = System.Windows.Forms.Keys.F4;
            this.SettingItemMonthlyBudgetInput.Size = new System.Drawing.Size(190, 22);
            this.SettingItemMonthlyBudgetInput.Text = "月次予算入力(&U)...";
            // 
            // SettingItemIsDistributionModeChangeByConfirmingSeparator
            // 
            this.CommandManager.SetCommandItem(this.SettingItemIsDistributionModeChangeByConfirmingSeparator, null);
            this.SettingItemIsDistributionModeChangeByConfirmingSeparator.Name = "SettingItemIsDistributionModeChangeByConfirmingSeparator";
            this.SettingItemIsDistributionModeChangeByConfirmingSeparator.Size = new System.Drawing.Size(187, 6);
            // 
            // SettingItemIsDistributionModeChangeByConfirming
            // 
            this.SettingItemIsDistributionModeChangeByConfirming.Checked = true;
            this.SettingItemIsDistributionModeChangeByConfirming.CheckState = System.Windows.Forms.CheckState.Checked;
            this.CommandManager.SetCommandItem(this.SettingItemIsDistributionModeChangeByConfirming, this.CommandIsDistributionModeChangeByConfirming);
            this.SettingItemIsDistributionModeChangeByConfirming.Name = "SettingItemIsDistributionModeChangeByConfirming";
            this.SettingItemIsDistributionModeChangeByConfirming.Size = new System.Drawing.Size(190, 22);
            this.SettingItemIsDistributionModeChangeByConfirming.Text = "予算配分変更確認(&C)";
            // 
            // ViewMenu
            // 
            this.CommandManager.SetCommandItem(this.ViewMenu, null);
            this.ViewMenu.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ViewItemActiveMenu,
            this.ViewItemDetailsShowSeparator,
            this.ViewItemDetailsShow});
            this.ViewMenu.Name = "ViewMenu";
            this.ViewMenu.Size = new System.Drawing.Size(58, 20);
            this.ViewMenu.Text = "表示(&V)";
            // 
            // ViewItemActiveMenu
            // 
            this.CommandManager.SetCommandItem(this.ViewItemActiveMenu, this.CommandActiveMenu);
            this.ViewItemActiveMenu.Name = "ViewItemActiveMenu";
            this.ViewItemActiveMenu.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.F4 | System.Windows.Forms.Keys.Shift)));
            this.ViewItemActiveMenu.Size = new System.Drawing.Size(235, 22);
            this.ViewItemActiveMenu.Text = "メニュー(&M)";
            // 
            // ViewItemDetailsShowSeparator
            // 
            this.CommandManager.SetCommandItem(this.ViewItemDetailsShowSeparator, null);
            this.ViewItemDetailsShowSeparator.Name = "ViewItemDetailsShowSeparator";
            this.ViewItemDetailsShowSeparator.Size = new System.Drawing.Size(232, 6);
            // 
            // ViewItemDetailsShow
            // 
            this.CommandManager.SetCommandItem(this.ViewItemDetailsShow, this.CommandDetailsShow);
            this.ViewItemDetailsShow.Name = "ViewItemDetailsShow";
            this.ViewItemDetailsShow.Size = new System.Drawing.Size(235, 22);
            this.ViewItemDetailsShow.Text = "内訳(内部取引)の件数を表示(&S)";
            // 
            // HelpMenu
            // 
            this.CommandManager.SetCommandItem(this.HelpMenu, null);
            this.HelpMenu.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.HelpItemContents,
            this.HelpItemSearch,
            this.HelpItemKeyword});
            this.HelpMenu.Name = "HelpMenu";
            this.HelpMenu.Size = new System.Drawing.Size(65, 20);
            this.HelpMenu.Text = "ヘルプ(&H)";
            // 
            // HelpItemContents
            // 
            this.CommandManager.SetCommandItem(this.HelpItemContents, this.CommandHelpContents);
            this.HelpItemContents.Name = "HelpItemContents";
            this.HelpItemContents.ShortcutKeys = System.Windows.Forms.Keys.F1;
            this.HelpItemContents.Size = new System.Drawing.Size(141, 22);
            this.HelpItemContents.Text = "目次(&C)...";
            // 
            // HelpItemSearch
            // 
            this.CommandManager.SetCommandItem(this.HelpItemSearch, this.CommandHelpSearch);
            this.HelpItemSearch.Name = "HelpItemSearch";
            this.HelpItemSearch.Size = new System.Drawing.Size(141, 22);
            this.HelpItemSearch.Text = "検索(&S)...";
            // 
            // HelpItemKeyword
            // 
            this.CommandManager.SetCommandItem(this.HelpItemKeyword, this.CommandHelpKeyword);
            this.HelpItemKeyword.Name = "HelpItemKeyword";
            this.HelpItemKeyword.Size = new System.Drawing.Size(141, 22);
            this.HelpItemKeyword.Text = "キーワード(&I)...";
            // 
            // CommandManager
            // 
            this.CommandManager.CommandItems.AddRange(new TORMETO.Controls.TormetoCommandItem[] {
            this.CommandSave,
            this.CommandPrint,
            this.CommandClose,
            this.CommandRefresh,
            this.CommandStringSearch,
            this.CommandDelete,
            this.CommandDistributionMode,
            this.CommandDistributionNone,
            this.CommandAverage,
            this.CommandSeason,
            this.CommandBudgetCopy,
            this.CommandFirstBudgetCopy,
            this.CommandFinalBudgetCopy,
            this.CommandBudgetAutoCopy,
            this.CommandNvToIe,
            this.CommandIeToNv,
            this.CommandBudgetAllCopy,
            this.CommandCut,
            this.CommandCopy,
            this.CommandPaste,
            this.CommandRowCopy,
            this.CommandSelectAll,
            this.CommandChangeBudgetDate,
            this.CommandRefer,
            this.CommandVerticalMovement,
            this.CommandHorizontalMovement,
            this.CommandNotesSetting,
            this.CommandNotesCopy,
            this.CommandMonthlyBudgetInput,
            this.CommandIsDistributionModeChangeByConfirming,
            this.CommandActiveMenu,
            this.CommandDetailsShow,
            this.CommandHelpContents,
            this.CommandHelpSearch,
            this.CommandHelpKeyword,
            this.CommandTotal});
            this.CommandManager.Parent = this;
            this.CommandManager.Command += new System.EventHandler<TORMETO.Controls.CommandItemEventArgs>(this.CommandManager_Command);
            this.CommandManager.UpdateCommandUI += new System.EventHandler<TORMETO.Controls.CommandItemEventArgs>(this.CommandManager_UpdateCommandUI);
            // 
            // CommandRowCopy
            // 
            this.CommandRowCopy.CommandName = "RowCopy";
            // 
            // CommandSelectAll
            // 
            this.CommandSelectAll.CommandName = "SelectAll";
            // 
            // CommandTotal
            // 
            this.CommandTotal.CommandName = "Total";
            // 
            // CommandHelpContents
            // 
            this.CommandHelpContents.CommandItemType = TORMETO.Controls.CommandItemType.Help;
            this.CommandHelpContents.CommandName = "HelpContents";
            // 
            // CommandActiveMenu
            // 
            this.CommandActiveMenu.CommandName = "ActiveMenu";
            // 
            // CommandRefer
            // 
            this.CommandRefer.CommandItemType = TORMETO.Controls.CommandItemType.FormCommand;
            this.CommandRefer.CommandName = "Refer";
            this.CommandRefer.Enabled = false;
            // 
            // CommandPrint
            // 
            this.CommandPrint.CommandName = "Print";
            // 
            // CommandClose
            // 
            this.CommandClose.CommandName = "Close";
            // 
            // CommandCut
            // 
            this.CommandCut.CommandItemType = TORMETO.Controls.CommandItemType.Cut;
            this.CommandCut.Enabled = false;
            // 
            // CommandCopy
            // 
            this.CommandCopy.CommandItemType = TORMETO.Controls.CommandItemType.Copy;
            this.CommandCopy.Enabled = false;
            // 
            // CommandPaste
            // 
            this.CommandPaste.CommandItemType = TORMETO.Controls.CommandItemType.Paste;
            this.CommandPaste.Enabled = false;
            // 
            // CommandIsDistributionModeChangeByConfirming
            // 
            this.CommandIsDistributionModeChangeByConfirming.Checked = true;
            // 
            // CommandHelpSearch
            // 
            this.CommandHelpSearch.CommandItemType = TORMETO.Controls.CommandItemType.HelpSearch;
            this.CommandHelpSearch.CommandName = "HelpSearch";
            // 
            // CommandHelpKeyword
            // 
            this.CommandHelpKeyword.CommandItemType = TORMETO.Controls.CommandItemType.HelpKeyword;
            this.CommandHelpKeyword.CommandName = "HelpKeyword";
            // 
            // CommandHorizontalMovement
            // 
            this.CommandHorizontalMovement.Checked = true;
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(954, 526);
            this.Controls.Add(this.PanelMain);
            this.Controls.Add(this.HeaderLabel);
            this.Controls.Add(this.FunctionBar);
            this.Controls.Add(this.ToolBar);
            this.Controls.Add(this.MainMenu);
            this.MinimumSize = new System.Drawing.Size(970, 450);
            this.Name = "MainForm";
            this.Text = "当初予算入力";
            this.Controls.SetChildIndex(this.MainMenu, 0);
            this.Controls.SetChildIndex(this.ToolBar, 0);
            this.Controls.SetChildIndex(this.FunctionBar, 0);
            this.Controls.SetChildIndex(this.HeaderLabel, 0);
            this.Controls.SetChildIndex(this.PanelMain, 0);
            this.PanelMain.ResumeLayout(false);
            this.PaperIndexPanel.ResumeLayout(false);
            this.PanelSub.ResumeLayout(false);
            this.PanelSub.PerformLayout();
            this.TabControl.ResumeLayout(false);
            this.TabPageNV.ResumeLayout(false);
            this.ContextMenuMain.ResumeLayout(false);
            this.PanelCondition.ResumeLayout(false);
            this.FlowLayoutPanel.ResumeLayout(false);
            this.FlowLayoutPanel.PerformLayout();
            this.ToolBar.ResumeLayout(false);
            this.ToolBar.PerformLayout();
            this.MainMenu.ResumeLayout(false);
            this.MainMenu.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
