namespace TORMETO.Acc.Client.Journal.A210 {
    public partial class MainForm : TORMETO.Acc.ClTools.JournalCommonClientBase, TORMETO.ClientTemplates.OutputClients.IOutputMainForm {
		
		private void InitializeComponent() {
			this.components = new System.ComponentModel.Container();

			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));

			this.ToolStripDropDownButtonTaxItemCrOut = new System.Windows.Forms.ToolStripMenuItem();
			this.ToolStripSeparator37 = new System.Windows.Forms.ToolStripSeparator();
			this.ToolStripDropDownButtonTax = new System.Windows.Forms.ToolStripDropDownButton();
			this.ToolStripDropDownButtonTaxItemDrNo = new System.Windows.Forms.ToolStripMenuItem();
			this.ToolStripDropDownButtonTaxItemDrIn = new System.Windows.Forms.ToolStripMenuItem();
			this.ToolStripDropDownButtonTaxItemDrOut = new System.Windows.Forms.ToolStripMenuItem();
			this.ToolStripDropDownButtonTaxItemCrNo = new System.Windows.Forms.ToolStripMenuItem();
			this.ToolStripDropDownButtonTaxItemCrIn = new System.Windows.Forms.ToolStripMenuItem();
			this.ToolStripSeparator39 = new System.Windows.Forms.ToolStripSeparator();
			this.ToolStripSeparator21 = new System.Windows.Forms.ToolStripSeparator();
			this.ToolStripSeparator24 = new System.Windows.Forms.ToolStripSeparator();
			this.ToolStripButtonClose = new System.Windows.Forms.ToolStripButton();
			this.ToolStripButtonPrevious = new System.Windows.Forms.ToolStripButton();
			this.ToolStripSeparator20 = new System.Windows.Forms.ToolStripSeparator();
			this.ToolStripSeparator29 = new System.Windows.Forms.ToolStripSeparator();
			this.ToolStripButtonSave = new System.Windows.Forms.ToolStripButton();
			this.ToolStripButtonReload = new System.Windows.Forms.ToolStripButton();
			this.ToolStripButtonMaster = new System.Windows.Forms.ToolStripButton();
			this.ToolStripSeparator22 = new System.Windows.Forms.ToolStripSeparator();
			this.ToolStripSeparator26 = new System.Windows.Forms.ToolStripSeparator();
			this.ToolStripButtonNew = new System.Windows.Forms.ToolStripButton();
			this.ToolStripButtonSerach = new System.Windows.Forms.ToolStripButton();
			this.ToolStripButtonModify = new System.Windows.Forms.ToolStripButton();
			this.ToolStripButtonNext = new System.Windows.Forms.ToolStripButton();
			this.ToolStripSeparator23 = new System.Windows.Forms.ToolStripSeparator();
			this.ToolStripButtonBefore = new System.Windows.Forms.ToolStripButton();
			this.ToolStripSeparator35 = new System.Windows.Forms.ToolStripSeparator();
			this.ContextMenuItemSelectAll = new System.Windows.Forms.ToolStripMenuItem();
			this.ToolStripSeparator34 = new System.Windows.Forms.ToolStripSeparator();
			this.ContextMenuItemLinePaste = new System.Windows.Forms.ToolStripMenuItem();
			this.ContextMenuItemLabel = new System.Windows.Forms.ToolStripMenuItem();
			this.ContextMenuItemInsert = new System.Windows.Forms.ToolStripMenuItem();
			this.ContextMenuItemLineCopy = new System.Windows.Forms.ToolStripMenuItem();
			this.ToolStripButtonLineDelete = new System.Windows.Forms.ToolStripButton();
			this.ToolStripButtonJournalDelete = new System.Windows.Forms.ToolStripButton();
			this.ToolStripButtonInsert = new System.Windows.Forms.ToolStripButton();
			this.ToolStripButtonJournalCopy = new System.Windows.Forms.ToolStripButton();
			this.ToolStripSeparator25 = new System.Windows.Forms.ToolStripSeparator();
			this.SettingMenuItemLabel = new System.Windows.Forms.ToolStripMenuItem();
			this.ToolStripButtonAuto = new System.Windows.Forms.ToolStripButton();
			this.ToolStripSeparator30 = new System.Windows.Forms.ToolStripSeparator();
			this.ToolStripButtonLabel = new System.Windows.Forms.ToolStripButton();
			this.FileMenu = new System.Windows.Forms.ToolStripMenuItem();
			this.FileMenuItemSave = new System.Windows.Forms.ToolStripMenuItem();
			this.ToolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
			this.FileMenuItemPrint = new System.Windows.Forms.ToolStripMenuItem();
			this.FileMenuItemPrintRefJournal = new System.Windows.Forms.ToolStripMenuItem();
			this.ToolStripSeparator13 = new System.Windows.Forms.ToolStripSeparator();
			this.FileMenuItemClose = new System.Windows.Forms.ToolStripMenuItem();
			this.ContextMenuStripMain = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.ContextMenuItemSave = new System.Windows.Forms.ToolStripMenuItem();
			this.ToolStripSeparator32 = new System.Windows.Forms.ToolStripSeparator();
			this.ContextMenuItemSearch = new System.Windows.Forms.ToolStripMenuItem();
			this.ToolStripSeparator33 = new System.Windows.Forms.ToolStripSeparator();
			this.ContextMenuItemBefore = new System.Windows.Forms.ToolStripMenuItem();
			this.ToolStripSeparator36 = new System.Windows.Forms.ToolStripSeparator();
			this.ContextMenuItemLineDelete = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator47 = new System.Windows.Forms.ToolStripSeparator();
			this.ContextMenuItemInTran = new System.Windows.Forms.ToolStripMenuItem();
			this.ToolStripSeparator48 = new System.Windows.Forms.ToolStripSeparator();
			this.ContextMenuItemZanInfo = new System.Windows.Forms.ToolStripMenuItem();
			this.ToolStrip = new System.Windows.Forms.ToolStrip();
			this.toolStripSeparator17 = new System.Windows.Forms.ToolStripSeparator();
			this.ToolStripButtonPrint = new System.Windows.Forms.ToolStripButton();
			this.ToolStripButtonPrintRefJournal = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator12 = new System.Windows.Forms.ToolStripSeparator();
			this.ToolStripDropDownButtonJournalClass = new System.Windows.Forms.ToolStripDropDownButton();
			this.ToolStripDropDownButtonJournalClassItemBegin = new System.Windows.Forms.ToolStripMenuItem();
			this.ToolStripDropDownButtonJournalClassItemClosing1 = new System.Windows.Forms.ToolStripMenuItem();
			this.ToolStripDropDownButtonJournalClassItemClosing2 = new System.Windows.Forms.ToolStripMenuItem();
			this.ToolStripDropDownButtonJournalClassItemClosing3 = new System.Windows.Forms.ToolStripMenuItem();
			this.ToolStripSeparator31 = new System.Windows.Forms.ToolStripSeparator();
			this.ToolStripButtonInTran = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator43 = new System.Windows.Forms.ToolStripSeparator();
			this.ToolStripButtonZanInfo = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator46 = new System.Windows.Forms.ToolStripSeparator();
			this.ToolStripButtonHelp = new System.Windows.Forms.ToolStripButton();
			this.MenuStrip = new System.Windows.Forms.MenuStrip();
			this.EditMenu = new System.Windows.Forms.ToolStripMenuItem();
			this.EditMenuItemReload = new System.Windows.Forms.ToolStripMenuItem();
			this.ToolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
			this.EditMenuItemNew = new System.Windows.Forms.ToolStripMenuItem();
			this.EditMenuItemModify = new System.Windows.Forms.ToolStripMenuItem();
			this.EditMenuItemBefore = new System.Windows.Forms.ToolStripMenuItem();
			this.ToolStripSeparator8 = new System.Windows.Forms.ToolStripSeparator();
			this.EditMenuItemPrevious = new System.Windows.Forms.ToolStripMenuItem();
			this.EditMenuItemNext = new System.Windows.Forms.ToolStripMenuItem();
			this.ToolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
			this.EditMenuItemSerach = new System.Windows.Forms.ToolStripMenuItem();
			this.ToolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
			this.EditMenuItemInsert = new System.Windows.Forms.ToolStripMenuItem();
			this.EditMenuItemLineDelete = new System.Windows.Forms.ToolStripMenuItem();
			this.EditMenuItemJournalDelete = new System.Windows.Forms.ToolStripMenuItem();
			this.EditMenuItemJournalCopy = new System.Windows.Forms.ToolStripMenuItem();
			this.ToolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
			this.EditMenuItemCut = new System.Windows.Forms.ToolStripMenuItem();
			this.EditMenuItemCopy = new System.Windows.Forms.ToolStripMenuItem();
			this.EditMenuItemPaste = new System.Windows.Forms.ToolStripMenuItem();
			this.ToolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
			this.EditMenuItemLineCopy = new System.Windows.Forms.ToolStripMenuItem();
			this.EditMenuItemLinePaste = new System.Windows.Forms.ToolStripMenuItem();
			this.EditMenuItemSelectAll = new System.Windows.Forms.ToolStripMenuItem();
			this.ToolStripSeparator7 = new System.Windows.Forms.ToolStripSeparator();
			this.EditMenuItemHojo = new System.Windows.Forms.ToolStripMenuItem();
			this.EditMenuItemNumber = new System.Windows.Forms.ToolStripMenuItem();
			this.EditMenuItemInputDifference = new System.Windows.Forms.ToolStripMenuItem();
			this.ToolStripSeparator10 = new System.Windows.Forms.ToolStripSeparator();
			this.EditMenuItemMaster = new System.Windows.Forms.ToolStripMenuItem();
			this.ToolStripSeparator11 = new System.Windows.Forms.ToolStripSeparator();
			this.EditMenuItemRef = new System.Windows.Forms.ToolStripMenuItem();
			this.SettingMenu = new System.Windows.Forms.ToolStripMenuItem();
			this.SettingMenuItemInputSetting = new System.Windows.Forms.ToolStripMenuItem();
			this.SettingMenuItemIniBuSetting = new System.Windows.Forms.ToolStripMenuItem();
			this.SettingMenuItemBuGroupChange = new System.Windows.Forms.ToolStripMenuItem();
			this.ToolStripSeparator14 = new System.Windows.Forms.ToolStripSeparator();
			this.SettingMenuItemAuto = new System.Windows.Forms.ToolStripMenuItem();
			this.ToolStripSeparator15 = new System.Windows.Forms.ToolStripSeparator();
			this.SettingMenuItemReserve = new System.Windows.Forms.ToolStripMenuItem();
			this.ToolStripSeparator44 = new System.Windows.Forms.ToolStripSeparator();
			this.SettingMenuItemInTran = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator40 = new System.Windows.Forms.ToolStripSeparator();
			this.SettingMenuItemJournalClass = new System.Windows.Forms.ToolStripMenuItem();
			this.SettingMenuJournalClassMenuItemBegin = new System.Windows.Forms.ToolStripMenuItem();
			this.SettingMenuJournalClassMenuItemClosing1 = new System.Windows.Forms.ToolStripMenuItem();
			this.SettingMenuJournalClassMenuItemClosing2 = new System.Windows.Forms.ToolStripMenuItem();
			this.SettingMenuJournalClassMenuItemClosing3 = new System.Windows.Forms.ToolStripMenuItem();
			this.ToolStripSeparatorJournalClass = new System.Windows.Forms.ToolStripSeparator();
			this.SettingMenuItemTax = new System.Windows.Forms.ToolStripMenuItem();
			this.SettingMenuTaxMenuItemDrNo = new System.Windows.Forms.ToolStripMenuItem();
			this.SettingMenuTaxMenuItemDrIn = new System.Windows.Forms.ToolStripMenuItem();
			this.SettingMenuTaxMenuItemDrOut = new System.Windows.Forms.ToolStripMenuItem();
			this.SettingMenuTaxMenuItemCrNo = new System.Windows.Forms.ToolStripMenuItem();
			this.SettingMenuTaxMenuItemCrIn = new System.Windows.Forms.ToolStripMenuItem();
			this.SettingMenuTaxMenuItemCrOut = new System.Windows.Forms.ToolStripMenuItem();
			this.SettingMenuItemBatchSwitchingTax = new System.Windows.Forms.ToolStripMenuItem();
			this.ToolStripSeparator42 = new System.Windows.Forms.ToolStripSeparator();
			this.SettingMenuItemPrintWhenClose = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator19 = new System.Windows.Forms.ToolStripSeparator();
			this.SettingMenuItemNextKickedJournal = new System.Windows.Forms.ToolStripMenuItem();
			this.SettingMenuItemIsUpdateByConfirming = new System.Windows.Forms.ToolStripMenuItem();
			this.SettingMenuItemPrintByConfirming = new System.Windows.Forms.ToolStripMenuItem();
			this.SettingMenuItemLineDeleteByConfirming = new System.Windows.Forms.ToolStripMenuItem();
			this.ViewMenu = new System.Windows.Forms.ToolStripMenuItem();
			this.ViewMenuItemMainMenu = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator45 = new System.Windows.Forms.ToolStripSeparator();
			this.ViewMenuItemDisplaySlipStyle = new System.Windows.Forms.ToolStripMenuItem();
			this.DisplayMenuItemStyle_Normal = new System.Windows.Forms.ToolStripMenuItem();
			this.DisplayMenuItemStyle_V12 = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator41 = new System.Windows.Forms.ToolStripSeparator();
			this.ViewMenuItemZanInfo = new System.Windows.Forms.ToolStripMenuItem();
			this.HelpMenu = new System.Windows.Forms.ToolStripMenuItem();
			this.HelpMenuItemIndex = new System.Windows.Forms.ToolStripMenuItem();
			this.HelpMenuItemSerch = new System.Windows.Forms.ToolStripMenuItem();
			this.HelpMenuItemKeyWord = new System.Windows.Forms.ToolStripMenuItem();
			this.FunctionCommandRef = new TORMETO.Controls.TormetoFunctionCommand();
			this.FunctionCommandAuto = new TORMETO.Controls.TormetoFunctionCommand();
			this.FunctionCommandBefore = new TORMETO.Controls.TormetoFunctionCommand();
			this.FunctionCommandJournalCopy = new TORMETO.Controls.TormetoFunctionCommand();
			this.FunctionCommandSave = new TORMETO.Controls.TormetoFunctionCommand();
			this.FunctionCommandSearch = new TORMETO.Controls.TormetoFunctionCommand();
			this.FunctionCommandClose = new TORMETO.Controls.TormetoFunctionCommand();
			this.FunctionCommandHelp = new TORMETO.Controls.TormetoFunctionCommand();
			this.FunctionCommandReload = new TORMETO.Controls.TormetoFunctionCommand();
			this.FunctionCommandPrevious = new TORMETO.Controls.TormetoFunctionCommand();
			this.FunctionCommandHojo = new TORMETO.Controls.TormetoFunctionCommand();
			this.FunctionCommandNext = new TORMETO.Controls.TormetoFunctionCommand();
			this.FunctionCommandNumber = new TORMETO.Controls.TormetoFunctionCommand();
			this.FunctionCommandMainMenu = new TORMETO.Controls.TormetoFunctionCommand();
			this.FunctionCommandModify = new TORMETO.Controls.TormetoFunctionCommand();
			this.StripStatusLabelInformation = new System.Windows.Forms.ToolStripStatusLabel();
			this.StatusLabelSelectRow = new System.Windows.Forms.ToolStripStatusLabel();
			this.HeaderLabel = new TORMETO.Acc.UIParts.Label.AccHeaderLabel();
			this.StatusStrip = new System.Windows.Forms.StatusStrip();
			this.FunctionBar = new TORMETO.Controls.TormetoFunctionBar();
			this.FunctionCommandPrint = new TORMETO.Controls.TormetoFunctionCommand();
			this.FunctionCommandInputDifference = new TORMETO.Controls.TormetoFunctionCommand();
			this.FunctionCommandBatchSwitchingTax = new TORMETO.Controls.TormetoFunctionCommand();
			this.FunctionCommandPrintRefJournal = new TORMETO.Controls.TormetoFunctionCommand();
			this.Panel = new TORMETO.Controls.TormetoPanel();
			this.TableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
			this.View = new TORMETO.Acc.ClTools.BudgetBalanceView();
			this.PanelInput = new TORMETO.Controls.TormetoPanel();
			this.Table = new TORMETO.Acc.Client.Journal.A210.A210Table();
			this.PanelCondition = new TORMETO.Controls.TormetoPanel();
			this.FlowLayoutPanel = new TORMETO.Controls.TormetoFlowLayoutPanel();
			this.CodeSetMgr = new TORMETO.Acc.UIParts.CodeSet.AccCodeSet();
			this.FlowLayoutPanelJournal = new TORMETO.Controls.TormetoFlowLayoutPanel();
			this.LabeledDate = new TORMETO.Acc.UIParts.Date.AccLabeledDate();
			this.LabeledTextBoxDenpNum = new TORMETO.Controls.TormetoLabeledTextBox();
			this.EDocLinkButton = new TORMETO.EDocIntegration.EDocLinkButton();
			this.CalculateInfo = new TORMETO.Acc.UIParts.CalculateInfo.AccCalculateInfo();
			this.CommandManager = new TORMETO.Controls.TormetoCommandManager(this.components);
			this.CommandItemTaxCrOut = new TORMETO.Controls.TormetoCommandItem();
			this.CommandItemTaxDrNo = new TORMETO.Controls.TormetoCommandItem();
			this.CommandItemTaxDrIn = new TORMETO.Controls.TormetoCommandItem();
			this.CommandItemTaxDrOut = new TORMETO.Controls.TormetoCommandItem();
			this.CommandItemTaxCrNo = new TORMETO.Controls.TormetoCommandItem();
			this.CommandItemTaxCrIn = new TORMETO.Controls.TormetoCommandItem();
			this.CommandItemClose = new TORMETO.Controls.TormetoCommandItem();
			this.CommandItemPrevious = new TORMETO.Controls.TormetoCommandItem();
			this.CommandItemSave = new TORMETO.Controls.TormetoCommandItem();
			this.CommandItemReload = new TORMETO.Controls.TormetoCommandItem();
			this.CommandItemMaster = new TORMETO.Controls.TormetoCommandItem();
			this.CommandItemNew = new TORMETO.Controls.TormetoCommandItem();
			this.CommandItemSeach = new TORMETO.Controls.TormetoCommandItem();
			this.CommandItemModify = new TORMETO.Controls.TormetoCommandItem();
			this.CommandItemNext = new TORMETO.Controls.TormetoCommandItem();
			this.CommandItemBefore = new TORMETO.Controls.TormetoCommandItem();
			this.CommandItemSelectAll = new TORMETO.Controls.TormetoCommandItem();
			this.CommandItemLinePaste = new TORMETO.Controls.TormetoCommandItem();
			this.CommandItemLabel = new TORMETO.Controls.TormetoCommandItem();
			this.CommandItemInsert = new TORMETO.Controls.TormetoCommandItem();
			this.CommandItemLineCopy = new TORMETO.Controls.TormetoCommandItem();
			this.CommandItemLineDelete = new TORMETO.Controls.TormetoCommandItem();
			this.CommandItemJournalDelete = new TORMETO.Controls.TormetoCommandItem();
			this.CommandItemJournalCopy = new TORMETO.Controls.TormetoCommandItem();
			this.CommandItemAuto = new TORMETO.Controls.TormetoCommandItem();
			this.CommandItemPrint = new TORMETO.Controls.TormetoCommandItem();
			this.CommandItemPrintRefJournal = new TORMETO.Controls.TormetoCommandItem();
			this.CommandItemInTran = new TORMETO.Controls.TormetoCommandItem();
			this.CommandItemZanInfo = new TORMETO.Controls.TormetoCommandItem();
			this.CommandItemJournalClass = new TORMETO.Controls.TormetoCommandItem();
			this.CommandItemJournalClassBegin = new TORMETO.Controls.TormetoCommandItem();
			this.CommandItemJournalClassClosing1 = new TORMETO.Controls.TormetoCommandItem();
			this.CommandItemJournalClassClosing2 = new TORMETO.Controls.TormetoCommandItem();
			this.CommandItemJournalClassClosing3 = new TORMETO.Controls.TormetoCommandItem();
			this.CommandItemHelpIndex = new TORMETO.Controls.TormetoCommandItem();
			this.CommandItemCut = new TORMETO.Controls.TormetoCommandItem();
			this.CommandItemCopy = new TORMETO.Controls.TormetoCommandItem();
			this.CommandItemPaste = new TORMETO.Controls.TormetoCommandItem();
			this.CommandItemHojo = new TORMETO.Controls.TormetoCommandItem();
			this.CommandItemNumber = new TORMETO.Controls.TormetoCommandItem();
			this.CommandItemInputDifference = new TORMETO.Controls.TormetoCommandItem();
			this.CommandItemRef = new TORMETO.Controls.TormetoCommandItem();
			this.CommandItemInputSetting = new TORMETO.Controls.TormetoCommandItem();
			this.CommandItemInitBuSetting = new TORMETO.Controls.TormetoCommandItem();
			this.CommandItemBuGroupChange = new TORMETO.Controls.TormetoCommandItem();
			this.CommandItemReserve = new TORMETO.Controls.TormetoCommandItem();
			this.CommandItemBatchSwitchingTax = new TORMETO.Controls.TormetoCommandItem();
			this.CommandItemPrintWhenClose = new TORMETO.Controls.TormetoCommandItem();
			this.CommandItemNextKickedJournal = new TORMETO.Controls.TormetoCommandItem();
			this.CommandItemUpdateByConfirming = new TORMETO.Controls.TormetoCommandItem();
			this.CommandItemPrintByConfirming = new TORMETO.Controls.TormetoCommandItem();
			this.CommandItemLineDeleteByConfirming = new TORMETO.Controls.TormetoCommandItem();
			this.CommandItemMainMenu = new TORMETO.Controls.TormetoCommandItem();
			this.CommandItemDisplaySlipStyle = new TORMETO.Controls.TormetoCommandItem();
			this.CommandItemHelpSearch = new TORMETO.Controls.TormetoCommandItem();
			this.CommandItemHelpKeyWord = new TORMETO.Controls.TormetoCommandItem();
			this.CommandItemBuGroup = new TORMETO.Controls.TormetoCommandItem();
			this.ContextMenuStripMain.SuspendLayout();
			this.ToolStrip.SuspendLayout();
			this.MenuStrip.SuspendLayout();
			this.StatusStrip.SuspendLayout();
			this.Panel.SuspendLayout();
			this.TableLayoutPanel.SuspendLayout();
			this.PanelInput.SuspendLayout();
			this.PanelCondition.SuspendLayout();
			this.FlowLayoutPanel.SuspendLayout();
			this.FlowLayoutPanelJournal.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.CalculateInfo)).BeginInit();
			this.SuspendLayout();
			// 
			// ToolStripDropDownButtonTaxItemCrOut
			// 
			this.ToolStripDropDownButtonTaxItemCrOut.CheckOnClick = true;
			this.CommandManager.SetCommandItem(this.ToolStripDropDownButtonTaxItemCrOut, this.CommandItemTaxCrOut);
			this.ToolStripDropDownButtonTaxItemCrOut.Name = "ToolStripDropDownButtonTaxItemCrOut";
			this.ToolStripDropDownButtonTaxItemCrOut.Size = new System.Drawing.Size(181, 22);
			this.ToolStripDropDownButtonTaxItemCrOut.Text = "貸方 - 外税自動計算";
			// 
			// ToolStripSeparator37
			// 
			this.CommandManager.SetCommandItem(this.ToolStripSeparator37, null);
			this.ToolStripSeparator37.Name = "ToolStripSeparator37";
			this.ToolStripSeparator37.Size = new System.Drawing.Size(6, 47);
			// 
			// ToolStripDropDownButtonTax
			// 
			this.CommandManager.SetCommandItem(this.ToolStripDropDownButtonTax, null);
			this.ToolStripDropDownButtonTax.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ToolStripDropDownButtonTaxItemDrNo,
            this.ToolStripDropDownButtonTaxItemDrIn,
            this.ToolStripDropDownButtonTaxItemDrOut,
            this.ToolStripDropDownButtonTaxItemCrNo,
            this.ToolStripDropDownButtonTaxItemCrIn,
            this.ToolStripDropDownButtonTaxItemCrOut});
			this.ToolStripDropDownButtonTax.Image = global::TORMETO.Acc.Client.Journal.Properties.Resources.Acc_税計算;
			this.ToolStripDropDownButtonTax.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			this.ToolStripDropDownButtonTax.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.ToolStripDropDownButtonTax.Name = "ToolStripDropDownButtonTax";
			this.ToolStripDropDownButtonTax.Size = new System.Drawing.Size(56, 39);
			this.ToolStripDropDownButtonTax.Text = "税計算";
			this.ToolStripDropDownButtonTax.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
			// 
			// ToolStripDropDownButtonTaxItemDrNo
			// 
			this.ToolStripDropDownButtonTaxItemDrNo.CheckOnClick = true;
			this.CommandManager.SetCommandItem(this.ToolStripDropDownButtonTaxItemDrNo, this.CommandItemTaxDrNo);
			this.ToolStripDropDownButtonTaxItemDrNo.Name = "ToolStripDropDownButtonTaxItemDrNo";
			this.ToolStripDropDownButtonTaxItemDrNo.Size = new System.Drawing.Size(181, 22);
			this.ToolStripDropDownButtonTaxItemDrNo.Text = "借方 - 税計算しない";
			// 
			// ToolStripDropDownButtonTaxItemDrIn
			// 
			this.ToolStripDropDownButtonTaxItemDrIn.CheckOnClick = true;
			this.CommandManager.SetCommandItem(this.ToolStripDropDownButtonTaxItemDrIn, this.CommandItemTaxDrIn);
			this.ToolStripDropDownButtonTaxItemDrIn.Name = "ToolStripDropDownButtonTaxItemDrIn";
			this.ToolStripDropDownButtonTaxItemDrIn.Size = new System.Drawing.Size(181, 22);
			this.ToolStripDropDownButtonTaxItemDrIn.Text = "借方 - 内税自動計算";
			// 
			// ToolStripDropDownButtonTaxItemDrOut
			// 
			this.ToolStripDropDownButtonTaxItemDrOut.CheckOnClick = true;
			this.CommandManager.SetCommandItem(this.ToolStripDropDownButtonTaxItemDrOut, this.CommandItemTaxDrOut);
			this.ToolStripDropDownButtonTaxItemDrOut.Name = "ToolStripDropDownButtonTaxItemDrOut";
			this.ToolStripDropDownButtonTaxItemDrOut.Size = new System.Drawing.Size(181, 22);
			this.ToolStripDropDownButtonTaxItemDrOut.Text = "借方 - 外税自動計算";
			// 
			// ToolStripDropDownButtonTaxItemCrNo
			// 
			this.ToolStripDropDownButtonTaxItemCrNo.CheckOnClick = true;
			this.CommandManager.SetCommandItem(this.ToolStripDropDownButtonTaxItemCrNo, this.CommandItemTaxCrNo);
			this.ToolStripDropDownButtonTaxItemCrNo.Name = "ToolStripDropDownButtonTaxItemCrNo";
			this.ToolStripDropDownButtonTaxItemCrNo.Size = new System.Drawing.Size(181, 22);
			this.ToolStripDropDownButtonTaxItemCrNo.Text = "貸方 - 税計算しない";
			// 
			// ToolStripDropDownButtonTaxItemCrIn
			// 
			this.ToolStripDropDownButtonTaxItemCrIn.CheckOnClick = true;
			this.CommandManager.SetCommandItem(this.ToolStripDropDownButtonTaxItemCrIn, this.CommandItemTaxCrIn);
			this.ToolStripDropDownButtonTaxItemCrIn.Name = "ToolStripDropDownButtonTaxItemCrIn";
			this.ToolStripDropDownButtonTaxItemCrIn.Size = new System.Drawing.Size(181, 22);
			this.ToolStripDropDownButtonTaxItemCrIn.Text = "貸方 - 内税自動計算";
			// 
			// ToolStripSeparator39
			// 
			this.CommandManager.SetCommandItem(this.ToolStripSeparator39, null);
			this.ToolStripSeparator39.Name = "ToolStripSeparator39";
			this.ToolStripSeparator39.Size = new System.Drawing.Size(6, 47);
			// 
			// ToolStripSeparator21
			// 
			this.CommandManager.SetCommandItem(this.ToolStripSeparator21, null);
			this.ToolStripSeparator21.Name = "ToolStripSeparator21";
			this.ToolStripSeparator21.Size = new System.Drawing.Size(6, 42);
			// 
			// ToolStripSeparator24
			// 
			this.CommandManager.SetCommandItem(this.ToolStripSeparator24, null);
			this.ToolStripSeparator24.Name = "ToolStripSeparator24";
			this.ToolStripSeparator24.Size = new System.Drawing.Size(6, 42);
			// 
			// ToolStripButtonClose
			// 
			this.CommandManager.SetCommandItem(this.ToolStripButtonClose, this.CommandItemClose);
			this.ToolStripButtonClose.Image = global::TORMETO.Acc.Client.Journal.Properties.Resources.File_閉じる;
			this.ToolStripButtonClose.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			this.ToolStripButtonClose.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.ToolStripButtonClose.Name = "ToolStripButtonClose";
			this.ToolStripButtonClose.Size = new System.Drawing.Size(41, 39);
			this.ToolStripButtonClose.Text = "閉じる";
			this.ToolStripButtonClose.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
			// 
			// ToolStripButtonPrevious
			// 
			this.CommandManager.SetCommandItem(this.ToolStripButtonPrevious, this.CommandItemPrevious);
			this.ToolStripButtonPrevious.Image = global::TORMETO.Acc.Client.Journal.Properties.Resources.Move_前伝票;
			this.ToolStripButtonPrevious.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			this.ToolStripButtonPrevious.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.ToolStripButtonPrevious.Name = "ToolStripButtonPrevious";
			this.ToolStripButtonPrevious.Size = new System.Drawing.Size(47, 39);
			this.ToolStripButtonPrevious.Text = "前伝票";
			this.ToolStripButtonPrevious.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
			// 
			// ToolStripSeparator20
			// 
			this.CommandManager.SetCommandItem(this.ToolStripSeparator20, null);
			this.ToolStripSeparator20.Name = "ToolStripSeparator20";
			this.ToolStripSeparator20.Size = new System.Drawing.Size(6, 42);
			// 
			// ToolStripSeparator29
			// 
			this.CommandManager.SetCommandItem(this.ToolStripSeparator29, null);
			this.ToolStripSeparator29.Name = "ToolStripSeparator29";
			this.ToolStripSeparator29.Size = new System.Drawing.Size(6, 47);
			// 
			// ToolStripButtonSave
			// 
			this.CommandManager.SetCommandItem(this.ToolStripButtonSave, this.CommandItemSave);
			this.ToolStripButtonSave.Image = global::TORMETO.Acc.Client.Journal.Properties.Resources.File_登録;
			this.ToolStripButtonSave.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			this.ToolStripButtonSave.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.ToolStripButtonSave.Name = "ToolStripButtonSave";
			this.ToolStripButtonSave.Size = new System.Drawing.Size(35, 39);
			this.ToolStripButtonSave.Text = "登録";
			this.ToolStripButtonSave.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
			// 
			// ToolStripButtonReload
			// 
			this.CommandManager.SetCommandItem(this.ToolStripButtonReload, this.CommandItemReload);
			this.ToolStripButtonReload.Image = global::TORMETO.Acc.Client.Journal.Properties.Resources.Edit_最新;
			this.ToolStripButtonReload.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			this.ToolStripButtonReload.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.ToolStripButtonReload.Name = "ToolStripButtonReload";
			this.ToolStripButtonReload.Size = new System.Drawing.Size(35, 39);
			this.ToolStripButtonReload.Text = "最新";
			this.ToolStripButtonReload.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
			// 
			// ToolStripButtonMaster
			// 
			this.CommandManager.SetCommandItem(this.ToolStripButtonMaster, this.CommandItemMaster);
			this.ToolStripButtonMaster.Image = global::TORMETO.Acc.Client.Journal.Properties.Resources.Kick_マスター;
			this.ToolStripButtonMaster.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			this.ToolStripButtonMaster.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.ToolStripButtonMaster.Name = "ToolStripButtonMaster";
			this.ToolStripButtonMaster.Size = new System.Drawing.Size(59, 39);
			this.ToolStripButtonMaster.Text = "ﾏｽﾀｰ登録";
			this.ToolStripButtonMaster.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
			// 
			// ToolStripSeparator22
			// 
			this.CommandManager.SetCommandItem(this.ToolStripSeparator22, null);
			this.ToolStripSeparator22.Name = "ToolStripSeparator22";
			this.ToolStripSeparator22.Size = new System.Drawing.Size(6, 42);
			// 
			// ToolStripSeparator26
			// 
			this.CommandManager.SetCommandItem(this.ToolStripSeparator26, null);
			this.ToolStripSeparator26.Name = "ToolStripSeparator26";
			this.ToolStripSeparator26.Size = new System.Drawing.Size(6, 42);
			// 
			// ToolStripButtonNew
			// 
			this.CommandManager.SetCommandItem(this.ToolStripButtonNew, this.CommandItemNew);
			this.ToolStripButtonNew.Enabled = false;
			this.ToolStripButtonNew.Image = global::TORMETO.Acc.Client.Journal.Properties.Resources.Edit_新規;
			this.ToolStripButtonNew.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			this.ToolStripButtonNew.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.ToolStripButtonNew.Name = "ToolStripButtonNew";
			this.ToolStripButtonNew.Size = new System.Drawing.Size(35, 39);
			this.ToolStripButtonNew.Text = "新規";
			this.ToolStripButtonNew.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
			// 
			// ToolStripButtonSerach
			// 
			this.CommandManager.SetCommandItem(this.ToolStripButtonSerach, this.CommandItemSeach);
			this.ToolStripButtonSerach.Image = global::TORMETO.Acc.Client.Journal.Properties.Resources.Edit_検索;
			this.ToolStripButtonSerach.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			this.ToolStripButtonSerach.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.ToolStripButtonSerach.Name = "ToolStripButtonSerach";
			this.ToolStripButtonSerach.Size = new System.Drawing.Size(35, 39);
			this.ToolStripButtonSerach.Text = "検索";
			this.ToolStripButtonSerach.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
			// 
			// ToolStripButtonModify
			// 
			this.CommandManager.SetCommandItem(this.ToolStripButtonModify, this.CommandItemModify);
			this.ToolStripButtonModify.Enabled = false;
			this.ToolStripButtonModify.Image = global::TORMETO.Acc.Client.Journal.Properties.Resources.Edit_修正;
			this.ToolStripButtonModify.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			this.ToolStripButtonModify.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.ToolStripButtonModify.Name = "ToolStripButtonModify";
			this.ToolStripButtonModify.Size = new System.Drawing.Size(35, 39);
			this.ToolStripButtonModify.Text = "修正";
			this.ToolStripButtonModify.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
			// 
			// ToolStripButtonNext
			// 
			this.CommandManager.SetCommandItem(this.ToolStripButtonNext, this.CommandItemNext);
			this.ToolStripButtonNext.Image = global::TORMETO.Acc.Client.Journal.Properties.Resources.Move_次伝票;
			this.ToolStripButtonNext.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			this.ToolStripButtonNext.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.ToolStripButtonNext.Name = "ToolStripButtonNext";
			this.ToolStripButtonNext.Size = new System.Drawing.Size(47, 39);
			this.ToolStripButtonNext.Text = "次伝票";
			this.ToolStripButtonNext.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
			// 
			// ToolStripSeparator23
			// 
			this.CommandManager.SetCommandItem(this.ToolStripSeparator23, null);
			this.ToolStripSeparator23.Name = "ToolStripSeparator23";
			this.ToolStripSeparator23.Size = new System.Drawing.Size(6, 42);
			// 
			// ToolStripButtonBefore
			// 
			this.CommandManager.SetCommandItem(this.ToolStripButtonBefore, this.CommandItemBefore);
			this.ToolStripButtonBefore.Image = global::TORMETO.Acc.Client.Journal.Properties.Resources.Edit_入力前;
			this.ToolStripButtonBefore.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			this.ToolStripButtonBefore.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.ToolStripButtonBefore.Name = "ToolStripButtonBefore";
			this.ToolStripButtonBefore.Size = new System.Drawing.Size(47, 39);
			this.ToolStripButtonBefore.Text = "入力前";
			this.ToolStripButtonBefore.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
			// 
			// ToolStripSeparator35
			// 
			this.CommandManager.SetCommandItem(this.ToolStripSeparator35, null);
			this.ToolStripSeparator35.Name = "ToolStripSeparator35";
			this.ToolStripSeparator35.Size = new System.Drawing.Size(197, 6);
			// 
			// ContextMenuItemSelectAll
			// 
			this.CommandManager.SetCommandItem(this.ContextMenuItemSelectAll, this.CommandItemSelectAll);
			this.ContextMenuItemSelectAll.Name = "ContextMenuItemSelectAll";
			this.ContextMenuItemSelectAll.Size = new System.Drawing.Size(200, 22);
			this.ContextMenuItemSelectAll.Text = "すべて選択(&A)";
			// 
			// ToolStripSeparator34
			// 
			this.CommandManager.SetCommandItem(this.ToolStripSeparator34, null);
			this.ToolStripSeparator34.Name = "ToolStripSeparator34";
			this.ToolStripSeparator34.Size = new System.Drawing.Size(197, 6);
			// 
			// ContextMenuItemLinePaste
			// 
			this.CommandManager.SetCommandItem(this.ContextMenuItemLinePaste, this.CommandItemLinePaste);
			this.ContextMenuItemLinePaste.Name = "ContextMenuItemLinePaste";
			this.ContextMenuItemLinePaste.Size = new System.Drawing.Size(200, 22);
			this.ContextMenuItemLinePaste.Text = "行貼り付け(&E)";
			// 
			// ContextMenuItemLabel
			// 
			this.CommandManager.SetCommandItem(this.ContextMenuItemLabel, this.CommandItemLabel);
			this.ContextMenuItemLabel.Name = "ContextMenuItemLabel";
			this.ContextMenuItemLabel.Size = new System.Drawing.Size(200, 22);
			this.ContextMenuItemLabel.Text = "フセン(&L)...";
			// 
			// ContextMenuItemInsert
			// 
			this.CommandManager.SetCommandItem(this.ContextMenuItemInsert, this.CommandItemInsert);
			this.ContextMenuItemInsert.Name = "ContextMenuItemInsert";
			this.ContextMenuItemInsert.Size = new System.Drawing.Size(200, 22);
			this.ContextMenuItemInsert.Text = "行挿入(&I)";
			// 
			// ContextMenuItemLineCopy
			// 
			this.CommandManager.SetCommandItem(this.ContextMenuItemLineCopy, this.CommandItemLineCopy);
			this.ContextMenuItemLineCopy.Name = "ContextMenuItemLineCopy";
			this.ContextMenuItemLineCopy.Size = new System.Drawing.Size(200, 22);
			this.ContextMenuItemLineCopy.Text = "行コピー(&G)";
			// 
			// ToolStripButtonLineDelete
			// 
			this.CommandManager.SetCommandItem(this.ToolStripButtonLineDelete, this.CommandItemLineDelete);
			this.ToolStripButtonLineDelete.Image = global::TORMETO.Acc.Client.Journal.Properties.Resources.Edit_行削除;
			this.ToolStripButtonLineDelete.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			this.ToolStripButtonLineDelete.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.ToolStripButtonLineDelete.Name = "ToolStripButtonLineDelete";
			this.ToolStripButtonLineDelete.Size = new System.Drawing.Size(47, 39);
			this.ToolStripButtonLineDelete.Text = "行削除";
			this.ToolStripButtonLineDelete.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
			// 
			// ToolStripButtonJournalDelete
			// 
			this.CommandManager.SetCommandItem(this.ToolStripButtonJournalDelete, this.CommandItemJournalDelete);
			this.ToolStripButtonJournalDelete.Image = global::TORMETO.Acc.Client.Journal.Properties.Resources.File_削除;
			this.ToolStripButtonJournalDelete.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			this.ToolStripButtonJournalDelete.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.ToolStripButtonJournalDelete.Name = "ToolStripButtonJournalDelete";
			this.ToolStripButtonJournalDelete.Size = new System.Drawing.Size(59, 39);
			this.ToolStripButtonJournalDelete.Text = "伝票削除";
			this.ToolStripButtonJournalDelete.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
			// 
			// ToolStripButtonInsert
			// 
			this.CommandManager.SetCommandItem(this.ToolStripButtonInsert, this.CommandItemInsert);
			this.ToolStripButtonInsert.Image = global::TORMETO.Acc.Client.Journal.Properties.Resources.Edit_行挿入;
			this.ToolStripButtonInsert.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			this.ToolStripButtonInsert.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.ToolStripButtonInsert.Name = "ToolStripButtonInsert";
			this.ToolStripButtonInsert.Size = new System.Drawing.Size(47, 39);
			this.ToolStripButtonInsert.Text = "行挿入";
			this.ToolStripButtonInsert.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
			// 
			// ToolStripButtonJournalCopy
			// 
			this.CommandManager.SetCommandItem(this.ToolStripButtonJournalCopy, this.CommandItemJournalCopy);
			this.ToolStripButtonJournalCopy.Image = global::TORMETO.Acc.Client.Journal.Properties.Resources.Edit_複写;
			this.ToolStripButtonJournalCopy.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			this.ToolStripButtonJournalCopy.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.ToolStripButtonJournalCopy.Name = "ToolStripButtonJournalCopy";
			this.ToolStripButtonJournalCopy.Size = new System.Drawing.Size(35, 39);
			this.ToolStripButtonJournalCopy.Text = "複写";
			this.ToolStripButtonJournalCopy.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
			// 
			// ToolStripSeparator25
			// 
			this.CommandManager.SetCommandItem(this.ToolStripSeparator25, null);
			this.ToolStripSeparator25.Name = "ToolStripSeparator25";
			this.ToolStripSeparator25.Size = new System.Drawing.Size(231, 6);
			// 
			// SettingMenuItemLabel
			// 
			this.CommandManager.SetCommandItem(this.SettingMenuItemLabel, this.CommandItemLabel);
			this.SettingMenuItemLabel.Name = "SettingMenuItemLabel";
			this.SettingMenuItemLabel.Size = new System.Drawing.Size(234, 22);
			this.SettingMenuItemLabel.Text = "フセン(&L)...";
			// 
			// ToolStripButtonAuto
			// 
			this.CommandManager.SetCommandItem(this.ToolStripButtonAuto, this.CommandItemAuto);
			this.ToolStripButtonAuto.Image = global::TORMETO.Acc.Client.Journal.Properties.Resources.Acc_自動仕訳;
			this.ToolStripButtonAuto.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			this.ToolStripButtonAuto.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.ToolStripButtonAuto.Name = "ToolStripButtonAuto";
			this.ToolStripButtonAuto.Size = new System.Drawing.Size(59, 39);
			this.ToolStripButtonAuto.Text = "自動仕訳";
			this.ToolStripButtonAuto.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
			// 
			// ToolStripSeparator30
			// 
			this.CommandManager.SetCommandItem(this.ToolStripSeparator30, null);
			this.ToolStripSeparator30.Name = "ToolStripSeparator30";
			this.ToolStripSeparator30.Size = new System.Drawing.Size(6, 47);
			// 
			// ToolStripButtonLabel
			// 
			this.CommandManager.SetCommandItem(this.ToolStripButtonLabel, this.CommandItemLabel);
			this.ToolStripButtonLabel.Image = global::TORMETO.Acc.Client.Journal.Properties.Resources.Attr_フセン;
			this.ToolStripButtonLabel.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			this.ToolStripButtonLabel.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.ToolStripButtonLabel.Name = "ToolStripButtonLabel";
			this.ToolStripButtonLabel.Size = new System.Drawing.Size(38, 39);
			this.ToolStripButtonLabel.Text = "フセン";
			this.ToolStripButtonLabel.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
			// 
			// FileMenu
			// 
			this.CommandManager.SetCommandItem(this.FileMenu, null);
			this.FileMenu.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.FileMenuItemSave,
            this.ToolStripSeparator1,
            this.FileMenuItemPrint,
            this.FileMenuItemPrintRefJournal,
            this.ToolStripSeparator13,
            this.FileMenuItemClose});
			this.FileMenu.Name = "FileMenu";
			this.FileMenu.Size = new System.Drawing.Size(67, 20);
			this.FileMenu.Text = "ファイル(&F)";
			// 
			// FileMenuItemSave
			// 
			this.CommandManager.SetCommandItem(this.FileMenuItemSave, this.CommandItemSave);
			this.FileMenuItemSave.Name = "FileMenuItemSave";
			this.FileMenuItemSave.ShortcutKeys = System.Windows.Forms.Keys.F12;
			this.FileMenuItemSave.Size = new System.Drawing.Size(223, 22);
			this.FileMenuItemSave.Text = "登録(&S)";
			// 
			// ToolStripSeparator1
			// 
			this.CommandManager.SetCommandItem(this.ToolStripSeparator1, null);
			this.ToolStripSeparator1.Name = "ToolStripSeparator1";
			this.ToolStripSeparator1.Size = new System.Drawing.Size(220, 6);
			// 
			// FileMenuItemPrint
			// 
			this.CommandManager.SetCommandItem(this.FileMenuItemPrint, this.CommandItemPrint);
			this.FileMenuItemPrint.Name = "FileMenuItemPrint";
			this.FileMenuItemPrint.ShortcutKeys = System.Windows.Forms.Keys.F9;
			this.FileMenuItemPrint.Size = new System.Drawing.Size(223, 22);
			this.FileMenuItemPrint.Text = "印刷等(&P)...";
			// 
			// FileMenuItemPrintRefJournal
			// 
			this.CommandManager.SetCommandItem(this.FileMenuItemPrintRefJournal, this.CommandItemPrintRefJournal);
			this.FileMenuItemPrintRefJournal.Name = "FileMenuItemPrintRefJournal";
			this.FileMenuItemPrintRefJournal.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.F9 | System.Windows.Forms.Keys.Shift)));
			this.FileMenuItemPrintRefJournal.Size = new System.Drawing.Size(223, 22);
			this.FileMenuItemPrintRefJournal.Text = "表示伝票印刷(&Q)...";
			// 
			// ToolStripSeparator13
			// 
			this.CommandManager.SetCommandItem(this.ToolStripSeparator13, null);
			this.ToolStripSeparator13.Name = "ToolStripSeparator13";
			this.ToolStripSeparator13.Size = new System.Drawing.Size(220, 6);
			// 
			// FileMenuItemClose
			// 
			this.CommandManager.SetCommandItem(this.FileMenuItemClose, this.CommandItemClose);
			this.FileMenuItemClose.Name = "FileMenuItemClose";
			this.FileMenuItemClose.Size = new System.Drawing.Size(223, 22);
			this.FileMenuItemClose.Text = "閉じる(&X)";
			// 
			// ContextMenuStripMain
			// 
			this.ContextMenuStripMain.ImageScalingSize = new System.Drawing.Size(20, 20);
			this.ContextMenuStripMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ContextMenuItemSave,
            this.ToolStripSeparator32,
            this.ContextMenuItemSearch,
            this.ToolStripSeparator33,
            this.ContextMenuItemBefore,
            this.ToolStripSeparator36,
            this.ContextMenuItemInsert,
            this.ContextMenuItemLineDelete,
            this.ToolStripSeparator34,
            this.ContextMenuItemLineCopy,
            this.ContextMenuItemLinePaste,
            this.ContextMenuItemSelectAll,
            this.ToolStripSeparator35,
            this.ContextMenuItemLabel,
            this.toolStripSeparator47,
            this.ContextMenuItemInTran,
            this.ToolStripSeparator48,
            this.ContextMenuItemZanInfo});
			this.ContextMenuStripMain.Name = "ContextMenuStrip";
			this.ContextMenuStripMain.Size = new System.Drawing.Size(201, 288);
			// 
			// ContextMenuItemSave
			// 
			this.CommandManager.SetCommandItem(this.ContextMenuItemSave, this.CommandItemSave);
			this.ContextMenuItemSave.Name = "ContextMenuItemSave";
			this.ContextMenuItemSave.Size = new System.Drawing.Size(200, 22);
			this.ContextMenuItemSave.Text = "登録(&S)";
			// 
			// ToolStripSeparator32
			// 
			this.CommandManager.SetCommandItem(this.ToolStripSeparator32, null);
			this.ToolStripSeparator32.Name = "ToolStripSeparator32";
			this.ToolStripSeparator32.Size = new System.Drawing.Size(197, 6);
			// 
			// ContextMenuItemSearch
			// 
			this.CommandManager.SetCommandItem(this.ContextMenuItemSearch, this.CommandItemSeach);
			this.ContextMenuItemSearch.Name = "ContextMenuItemSearch";
			this.ContextMenuItemSearch.Size = new System.Drawing.Size(200, 22);
			this.ContextMenuItemSearch.Text = "検索(&Q)...";
			// 
			// ToolStripSeparator33
			// 
			this.CommandManager.SetCommandItem(this.ToolStripSeparator33, null);
			this.ToolStripSeparator33.Name = "ToolStripSeparator33";
			this.ToolStripSeparator33.Size = new System.Drawing.Size(197, 6);
			// 
			// ContextMenuItemBefore
			// 
			this.CommandManager.SetCommandItem(this.ContextMenuItemBefore, this.CommandItemBefore);
			this.ContextMenuItemBefore.Name = "ContextMenuItemBefore";
			this.ContextMenuItemBefore.Size = new System.Drawing.Size(200, 22);
			this.ContextMenuItemBefore.Text = "入力前に戻る(&O)";
			// 
			// ToolStripSeparator36
			// 
			this.CommandManager.SetCommandItem(this.ToolStripSeparator36, null);
			this.ToolStripSeparator36.Name = "ToolStripSeparator36";
			this.ToolStripSeparator36.Size = new System.Drawing.Size(197, 6);
			// 
			// ContextMenuItemLineDelete
			// 
			this.CommandManager.SetCommandItem(this.ContextMenuItemLineDelete, this.CommandItemLineDelete);
			this.ContextMenuItemLineDelete.Name = "ContextMenuItemLineDelete";
			this.ContextMenuItemLineDelete.Size = new System.Drawing.Size(200, 22);
			this.ContextMenuItemLineDelete.Text = "行削除(&D)";
			// 
			// toolStripSeparator47
			// 
			this.CommandManager.SetCommandItem(this.toolStripSeparator47, null);
			this.toolStripSeparator47.Name = "toolStripSeparator47";
			this.toolStripSeparator47.Size = new System.Drawing.Size(197, 6);
			// 
			// ContextMenuItemInTran
			// 
			this.CommandManager.SetCommandItem(this.ContextMenuItemInTran, this.CommandItemInTran);
			this.ContextMenuItemInTran.Name = "ContextMenuItemInTran";
			this.ContextMenuItemInTran.Size = new System.Drawing.Size(200, 22);
			this.ContextMenuItemInTran.Text = "内部取引区分の設定(&I)...";
			// 
			// ToolStripSeparator48
			// 
			this.CommandManager.SetCommandItem(this.ToolStripSeparator48, null);
			this.ToolStripSeparator48.Name = "ToolStripSeparator48";
			this.ToolStripSeparator48.Size = new System.Drawing.Size(197, 6);
			// 
			// ContextMenuItemZanInfo
			// 
			this.CommandManager.SetCommandItem(this.ContextMenuItemZanInfo, this.CommandItemZanInfo);
			this.ContextMenuItemZanInfo.Name = "ContextMenuItemZanInfo";
			this.ContextMenuItemZanInfo.Size = new System.Drawing.Size(200, 22);
			this.ContextMenuItemZanInfo.Text = "予算残高情報(&B)...";
			// 
			// ToolStrip
			// 
			this.ToolStrip.ImageScalingSize = new System.Drawing.Size(20, 20);
			this.ToolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ToolStripButtonClose,
            this.ToolStripSeparator20,
            this.ToolStripButtonSave,
            this.toolStripSeparator17,
            this.ToolStripButtonPrint,
            this.ToolStripButtonPrintRefJournal,
            this.ToolStripSeparator21,
            this.ToolStripButtonReload,
            this.ToolStripSeparator23,
            this.ToolStripButtonNew,
            this.ToolStripButtonModify,
            this.ToolStripButtonBefore,
            this.ToolStripSeparator26,
            this.ToolStripButtonPrevious,
            this.ToolStripButtonNext,
            this.ToolStripSeparator22,
            this.ToolStripButtonSerach,
            this.ToolStripSeparator24,
            this.ToolStripButtonInsert,
            this.ToolStripButtonLineDelete,
            this.ToolStripButtonJournalDelete,
            this.ToolStripButtonJournalCopy,
            this.toolStripSeparator12,
            this.ToolStripDropDownButtonJournalClass,
            this.ToolStripSeparator37,
            this.ToolStripDropDownButtonTax,
            this.ToolStripSeparator39,
            this.ToolStripButtonMaster,
            this.ToolStripSeparator29,
            this.ToolStripButtonAuto,
            this.ToolStripSeparator30,
            this.ToolStripButtonLabel,
            this.ToolStripSeparator31,
            this.ToolStripButtonInTran,
            this.toolStripSeparator43,
            this.ToolStripButtonZanInfo,
            this.toolStripSeparator46,
            this.ToolStripButtonHelp});
			this.ToolStrip.Location = new System.Drawing.Point(0, 24);
			this.ToolStrip.Name = "ToolStrip";
			this.ToolStrip.Size = new System.Drawing.Size(791, 42);
			this.ToolStrip.TabIndex = 1;
			this.ToolStrip.Text = "toolStrip1";
			// 
			// toolStripSeparator17
			// 
			this.CommandManager.SetCommandItem(this.toolStripSeparator17, null);
			this.toolStripSeparator17.Name = "toolStripSeparator17";
			this.toolStripSeparator17.Size = new System.Drawing.Size(6, 42);
			// 
			// ToolStripButtonPrint
			// 
			this.CommandManager.SetCommandItem(this.ToolStripButtonPrint, this.CommandItemPrint);
			this.ToolStripButtonPrint.Image = global::TORMETO.Acc.Client.Journal.Properties.Resources.Print_印刷;
			this.ToolStripButtonPrint.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			this.ToolStripButtonPrint.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.ToolStripButtonPrint.Name = "ToolStripButtonPrint";
			this.ToolStripButtonPrint.Size = new System.Drawing.Size(47, 39);
			this.ToolStripButtonPrint.Text = "印刷等";
			this.ToolStripButtonPrint.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
			// 
			// ToolStripButtonPrintRefJournal
			// 
			this.CommandManager.SetCommandItem(this.ToolStripButtonPrintRefJournal, this.CommandItemPrintRefJournal);
			this.ToolStripButtonPrintRefJournal.Image = global::TORMETO.Acc.Client.Journal.Properties.Resources.Print_印刷;
			this.ToolStripButtonPrintRefJournal.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			this.ToolStripButtonPrintRefJournal.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.ToolStripButtonPrintRefJournal.Name = "ToolStripButtonPrintRefJournal";
			this.ToolStripButtonPrintRefJournal.Size = new System.Drawing.Size(83, 39);
			this.ToolStripButtonPrintRefJournal.Text = "表示伝票印刷";
			this.ToolStripButtonPrintRefJournal.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
			this.ToolStripButtonPrintRefJournal.ToolTipText = "表示伝票印刷";
			// 
			// toolStripSeparator12
			// 
			this.CommandManager.SetCommandItem(this.toolStripSeparator12, this.CommandItemJournalClass);
			this.toolStripSeparator12.Name = "toolStripSeparator12";
			this.toolStripSeparator12.Size = new System.Drawing.Size(6, 42);
			// 
			// ToolStripDropDownButtonJournalClass
			// 
			this.CommandManager.SetCommandItem(this.ToolStripDropDownButtonJournalClass, this.CommandItemJournalClass);
			this.ToolStripDropDownButtonJournalClass.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ToolStripDropDownButtonJournalClassItemBegin,
            this.ToolStripDropDownButtonJournalClassItemClosing1,
            this.ToolStripDropDownButtonJournalClassItemClosing2,
            this.ToolStripDropDownButtonJournalClassItemClosing3});
			this.ToolStripDropDownButtonJournalClass.Image = ((System.Drawing.Image)(resources.GetObject("ToolStripDropDownButtonJournalClass.Image")));
			this.ToolStripDropDownButtonJournalClass.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			this.ToolStripDropDownButtonJournalClass.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.ToolStripDropDownButtonJournalClass.Name = "ToolStripDropDownButtonJournalClass";
			this.ToolStripDropDownButtonJournalClass.Size = new System.Drawing.Size(68, 35);
			this.ToolStripDropDownButtonJournalClass.Text = "仕訳区分";
			this.ToolStripDropDownButtonJournalClass.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
			// 
			// ToolStripDropDownButtonJournalClassItemBegin
			// 
			this.CommandManager.SetCommandItem(this.ToolStripDropDownButtonJournalClassItemBegin, this.CommandItemJournalClassBegin);
			this.ToolStripDropDownButtonJournalClassItemBegin.Image = global::TORMETO.Acc.Client.Journal.Properties.Resources.Acc_月初;
			this.ToolStripDropDownButtonJournalClassItemBegin.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			this.ToolStripDropDownButtonJournalClassItemBegin.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.ToolStripDropDownButtonJournalClassItemBegin.Name = "ToolStripDropDownButtonJournalClassItemBegin";
			this.ToolStripDropDownButtonJournalClassItemBegin.Size = new System.Drawing.Size(150, 26);
			this.ToolStripDropDownButtonJournalClassItemBegin.Text = "月初仕訳";
			// 
			// ToolStripDropDownButtonJournalClassItemClosing1
			// 
			this.CommandManager.SetCommandItem(this.ToolStripDropDownButtonJournalClassItemClosing1, this.CommandItemJournalClassClosing1);
			this.ToolStripDropDownButtonJournalClassItemClosing1.Image = global::TORMETO.Acc.Client.Journal.Properties.Resources.Acc_決算1;
			this.ToolStripDropDownButtonJournalClassItemClosing1.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			this.ToolStripDropDownButtonJournalClassItemClosing1.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.ToolStripDropDownButtonJournalClassItemClosing1.Name = "ToolStripDropDownButtonJournalClassItemClosing1";
			this.ToolStripDropDownButtonJournalClassItemClosing1.Size = new System.Drawing.Size(150, 26);
			this.ToolStripDropDownButtonJournalClassItemClosing1.Text = "決算整理１次";
			// 
			// ToolStripDropDownButtonJournalClassItemClosing2
			// 
			this.CommandManager.SetCommandItem(this.ToolStripDropDownButtonJournalClassItemClosing2, this.CommandItemJournalClassClosing2);
			this.ToolStripDropDownButtonJournalClassItemClosing2.Image = global::TORMETO.Acc.Client.Journal.Properties.Resources.Acc_決算2;
			this.ToolStripDropDownButtonJournalClassItemClosing2.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			this.ToolStripDropDownButtonJournalClassItemClosing2.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.ToolStripDropDownButtonJournalClassItemClosing2.Name = "ToolStripDropDownButtonJournalClassItemClosing2";
			this.ToolStripDropDownButtonJournalClassItemClosing2.Size = new System.Drawing.Size(150, 26);
			this.ToolStripDropDownButtonJournalClassItemClosing2.Text = "決算整理２次";
			// 
			// ToolStripDropDownButtonJournalClassItemClosing3
			// 
			this.CommandManager.SetCommandItem(this.ToolStripDropDownButtonJournalClassItemClosing3, this.CommandItemJournalClassClosing3);
			this.ToolStripDropDownButtonJournalClassItemClosing3.Image = global::TORMETO.Acc.Client.Journal.Properties.Resources.Acc_決算3;
			this.ToolStripDropDownButtonJournalClassItemClosing3.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			this.ToolStripDropDownButtonJournalClassItemClosing3.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.ToolStripDropDownButtonJournalClassItemClosing3.Name = "ToolStripDropDownButtonJournalClassItemClosing3";
			this.ToolStripDropDownButtonJournalClassItemClosing3.Size = new System.Drawing.Size(150, 26);
			this.ToolStripDropDownButtonJournalClassItemClosing3.Text = "決算整理３次";
			// 
			// ToolStripSeparator31
			// 
			this.CommandManager.SetCommandItem(this.ToolStripSeparator31, null);
			this.ToolStripSeparator31.Name = "ToolStripSeparator31";
			this.ToolStripSeparator31.Size = new System.Drawing.Size(6, 42);
			// 
			// ToolStripButtonInTran
			// 
			this.CommandManager.SetCommandItem(this.ToolStripButtonInTran, this.CommandItemInTran);
			this.ToolStripButtonInTran.Image = global::TORMETO.Acc.Client.Journal.Properties.Resources.Acc_内部取引区分;
			this.ToolStripButtonInTran.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			this.ToolStripButtonInTran.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.ToolStripButtonInTran.Name = "ToolStripButtonInTran";
			this.ToolStripButtonInTran.Size = new System.Drawing.Size(59, 39);
			this.ToolStripButtonInTran.Text = "内部取引";
			this.ToolStripButtonInTran.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
			// 
			// toolStripSeparator43
			// 
			this.CommandManager.SetCommandItem(this.toolStripSeparator43, null);
			this.toolStripSeparator43.Name = "toolStripSeparator43";
			this.toolStripSeparator43.Size = new System.Drawing.Size(6, 45);
			// 
			// ToolStripButtonZanInfo
			// 
			this.CommandManager.SetCommandItem(this.ToolStripButtonZanInfo, this.CommandItemZanInfo);
			this.ToolStripButtonZanInfo.Image = global::TORMETO.Acc.Client.Journal.Properties.Resources.Acc_管理仕訳;
			this.ToolStripButtonZanInfo.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			this.ToolStripButtonZanInfo.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.ToolStripButtonZanInfo.Name = "ToolStripButtonZanInfo";
			this.ToolStripButtonZanInfo.Size = new System.Drawing.Size(59, 39);
			this.ToolStripButtonZanInfo.Text = "予算残高";
			this.ToolStripButtonZanInfo.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
			// 
			// toolStripSeparator46
			// 
			this.CommandManager.SetCommandItem(this.toolStripSeparator46, null);
			this.toolStripSeparator46.Name = "toolStripSeparator46";
			this.toolStripSeparator46.Size = new System.Drawing.Size(6, 45);
			// 
			// ToolStripButtonHelp
			// 
			this.CommandManager.SetCommandItem(this.ToolStripButtonHelp, this.CommandItemHelpIndex);
			this.ToolStripButtonHelp.Image = global::TORMETO.Acc.Client.Journal.Properties.Resources.Help_ヘルプ;
			this.ToolStripButtonHelp.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			this.ToolStripButtonHelp.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.ToolStripButtonHelp.Name = "ToolStripButtonHelp";
			this.ToolStripButtonHelp.Size = new System.Drawing.Size(40, 39);
			this.ToolStripButtonHelp.Text = "ヘルプ";
			this.ToolStripButtonHelp.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
			// 
			// MenuStrip
			// 
			this.MenuStrip.ImageScalingSize = new System.Drawing.Size(20, 20);
			this.MenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.FileMenu,
            this.EditMenu,
            this.SettingMenu,
            this.ViewMenu,
            this.HelpMenu});
			this.MenuStrip.Location = new System.Drawing.Point(0, 0);
			this.MenuStrip.Name = "MenuStrip";
			this.MenuStrip.Padding = new System.Windows.Forms.Padding(4, 2, 0, 2);
			this.MenuStrip.Size = new System.Drawing.Size(791, 24);
			this.MenuStrip.TabIndex = 0;
			this.MenuStrip.Text = "menuStrip1";
			// 
			// EditMenu
			// 
			this.CommandManager.SetCommandItem(this.EditMenu, null);
			this.EditMenu.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.EditMenuItemReload,
            this.ToolStripSeparator3,
            this.EditMenuItemNew,
            this.EditMenuItemModify,
            this.EditMenuItemBefore,
            this.ToolStripSeparator8,
            this.EditMenuItemPrevious,
            this.EditMenuItemNext,
            this.ToolStripSeparator2,
            this.EditMenuItemSerach,
            this.ToolStripSeparator4,
            this.EditMenuItemInsert,
            this.EditMenuItemLineDelete,
            this.EditMenuItemJournalDelete,
            this.EditMenuItemJournalCopy,
            this.ToolStripSeparator5,
            this.EditMenuItemCut,
            this.EditMenuItemCopy,
            this.EditMenuItemPaste,
            this.ToolStripSeparator6,
            this.EditMenuItemLineCopy,
            this.EditMenuItemLinePaste,
            this.EditMenuItemSelectAll,
            this.ToolStripSeparator7,
            this.EditMenuItemHojo,
            this.EditMenuItemNumber,
            this.EditMenuItemInputDifference,
            this.ToolStripSeparator10,
            this.EditMenuItemMaster,
            this.ToolStripSeparator11,
            this.EditMenuItemRef});
			this.EditMenu.Name = "EditMenu";
			this.EditMenu.Size = new System.Drawing.Size(57, 20);
			this.EditMenu.Text = "編集(&E)";
			// 
			// EditMenuItemReload
			// 
			this.CommandManager.SetCommandItem(this.EditMenuItemReload, this.CommandItemReload);
			this.EditMenuItemReload.Name = "EditMenuItemReload";
			this.EditMenuItemReload.ShortcutKeys = System.Windows.Forms.Keys.F5;
			this.EditMenuItemReload.Size = new System.Drawing.Size(208, 22);
			this.EditMenuItemReload.Text = "最新の情報に更新(&R)";
			// 
			// ToolStripSeparator3
			// 
			this.CommandManager.SetCommandItem(this.ToolStripSeparator3, null);
			this.ToolStripSeparator3.Name = "ToolStripSeparator3";
			this.ToolStripSeparator3.Size = new System.Drawing.Size(205, 6);
			// 
			// EditMenuItemNew
			// 
			this.CommandManager.SetCommandItem(this.EditMenuItemNew, this.CommandItemNew);
			this.EditMenuItemNew.Enabled = false;
			this.EditMenuItemNew.Name = "EditMenuItemNew";
			this.EditMenuItemNew.Size = new System.Drawing.Size(208, 22);
			this.EditMenuItemNew.Text = "新規入力(&N)";
			// 
			// EditMenuItemModify
			// 
			this.CommandManager.SetCommandItem(this.EditMenuItemModify, this.CommandItemModify);
			this.EditMenuItemModify.Enabled = false;
			this.EditMenuItemModify.Name = "EditMenuItemModify";
			this.EditMenuItemModify.ShortcutKeys = System.Windows.Forms.Keys.F7;
			this.EditMenuItemModify.Size = new System.Drawing.Size(208, 22);
			this.EditMenuItemModify.Text = "修正入力(&M)";
			// 
			// EditMenuItemBefore
			// 
			this.CommandManager.SetCommandItem(this.EditMenuItemBefore, this.CommandItemBefore);
			this.EditMenuItemBefore.Name = "EditMenuItemBefore";
			this.EditMenuItemBefore.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.F7 | System.Windows.Forms.Keys.Shift)));
			this.EditMenuItemBefore.Size = new System.Drawing.Size(208, 22);
			this.EditMenuItemBefore.Text = "入力前に戻る(&O)";
			// 
			// ToolStripSeparator8
			// 
			this.CommandManager.SetCommandItem(this.ToolStripSeparator8, null);
			this.ToolStripSeparator8.Name = "ToolStripSeparator8";
			this.ToolStripSeparator8.Size = new System.Drawing.Size(205, 6);
			// 
			// EditMenuItemPrevious
			// 
			this.CommandManager.SetCommandItem(this.EditMenuItemPrevious, this.CommandItemPrevious);
			this.EditMenuItemPrevious.Name = "EditMenuItemPrevious";
			this.EditMenuItemPrevious.ShortcutKeys = System.Windows.Forms.Keys.F2;
			this.EditMenuItemPrevious.Size = new System.Drawing.Size(208, 22);
			this.EditMenuItemPrevious.Text = "前伝票(&B)";
			// 
			// EditMenuItemNext
			// 
			this.CommandManager.SetCommandItem(this.EditMenuItemNext, this.CommandItemNext);
			this.EditMenuItemNext.Name = "EditMenuItemNext";
			this.EditMenuItemNext.ShortcutKeys = System.Windows.Forms.Keys.F3;
			this.EditMenuItemNext.Size = new System.Drawing.Size(208, 22);
			this.EditMenuItemNext.Text = "次伝票(&F)";
			// 
			// ToolStripSeparator2
			// 
			this.CommandManager.SetCommandItem(this.ToolStripSeparator2, null);
			this.ToolStripSeparator2.Name = "ToolStripSeparator2";
			this.ToolStripSeparator2.Size = new System.Drawing.Size(205, 6);
			// 
			// EditMenuItemSerach
			// 
			this.CommandManager.SetCommandItem(this.EditMenuItemSerach, this.CommandItemSeach);
			this.EditMenuItemSerach.Name = "EditMenuItemSerach";
			this.EditMenuItemSerach.ShortcutKeys = System.Windows.Forms.Keys.F6;
			this.EditMenuItemSerach.Size = new System.Drawing.Size(208, 22);
			this.EditMenuItemSerach.Text = "検索(&S)...";
			// 
			// ToolStripSeparator4
			// 
			this.CommandManager.SetCommandItem(this.ToolStripSeparator4, null);
			this.ToolStripSeparator4.Name = "ToolStripSeparator4";
			this.ToolStripSeparator4.Size = new System.Drawing.Size(205, 6);
			// 
			// EditMenuItemInsert
			// 
			this.CommandManager.SetCommandItem(this.EditMenuItemInsert, this.CommandItemInsert);
			this.EditMenuItemInsert.Name = "EditMenuItemInsert";
			this.EditMenuItemInsert.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.I | System.Windows.Forms.Keys.Control)));
			this.EditMenuItemInsert.Size = new System.Drawing.Size(208, 22);
			this.EditMenuItemInsert.Text = "行挿入(&I)";
			// 
			// EditMenuItemLineDelete
			// 
			this.CommandManager.SetCommandItem(this.EditMenuItemLineDelete, this.CommandItemLineDelete);
			this.EditMenuItemLineDelete.Name = "EditMenuItemLineDelete";
			this.EditMenuItemLineDelete.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.D | System.Windows.Forms.Keys.Control)));
			this.EditMenuItemLineDelete.Size = new System.Drawing.Size(208, 22);
			this.EditMenuItemLineDelete.Text = "行削除(&D)";
			// 
			// EditMenuItemJournalDelete
			// 
			this.CommandManager.SetCommandItem(this.EditMenuItemJournalDelete, this.CommandItemJournalDelete);
			this.EditMenuItemJournalDelete.Name = "EditMenuItemJournalDelete";
			this.EditMenuItemJournalDelete.Size = new System.Drawing.Size(208, 22);
			this.EditMenuItemJournalDelete.Text = "伝票削除(&X)";
			// 
			// EditMenuItemJournalCopy
			// 
			this.CommandManager.SetCommandItem(this.EditMenuItemJournalCopy, this.CommandItemJournalCopy);
			this.EditMenuItemJournalCopy.Name = "EditMenuItemJournalCopy";
			this.EditMenuItemJournalCopy.ShortcutKeys = System.Windows.Forms.Keys.F11;
			this.EditMenuItemJournalCopy.Size = new System.Drawing.Size(208, 22);
			this.EditMenuItemJournalCopy.Text = "伝票複写(&Y)";
			// 
			// ToolStripSeparator5
			// 
			this.CommandManager.SetCommandItem(this.ToolStripSeparator5, null);
			this.ToolStripSeparator5.Name = "ToolStripSeparator5";
			this.ToolStripSeparator5.Size = new System.Drawing.Size(205, 6);
			// 
			// EditMenuItemCut
			// 
			this.CommandManager.SetCommandItem(this.EditMenuItemCut, this.CommandItemCut);
			this.EditMenuItemCut.Enabled = false;
			this.EditMenuItemCut.Name = "EditMenuItemCut";
			this.EditMenuItemCut.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.X | System.Windows.Forms.Keys.Control)));
			this.EditMenuItemCut.Size = new System.Drawing.Size(208, 22);
			this.EditMenuItemCut.Text = "切り取り(&T)";
			// 
			// EditMenuItemCopy
			// 
			this.CommandManager.SetCommandItem(this.EditMenuItemCopy, this.CommandItemCopy);
			this.EditMenuItemCopy.Enabled = false;
			this.EditMenuItemCopy.Name = "EditMenuItemCopy";
			this.EditMenuItemCopy.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.C | System.Windows.Forms.Keys.Control)));
			this.EditMenuItemCopy.Size = new System.Drawing.Size(208, 22);
			this.EditMenuItemCopy.Text = "コピー(&C)";
			// 
			// EditMenuItemPaste
			// 
			this.CommandManager.SetCommandItem(this.EditMenuItemPaste, this.CommandItemPaste);
			this.EditMenuItemPaste.Enabled = false;
			this.EditMenuItemPaste.Name = "EditMenuItemPaste";
			this.EditMenuItemPaste.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.V | System.Windows.Forms.Keys.Control)));
			this.EditMenuItemPaste.Size = new System.Drawing.Size(208, 22);
			this.EditMenuItemPaste.Text = "貼り付け(&P)";
			// 
			// ToolStripSeparator6
			// 
			this.CommandManager.SetCommandItem(this.ToolStripSeparator6, null);
			this.ToolStripSeparator6.Name = "ToolStripSeparator6";
			this.ToolStripSeparator6.Size = new System.Drawing.Size(205, 6);
			// 
			// EditMenuItemLineCopy
			// 
			this.CommandManager.SetCommandItem(this.EditMenuItemLineCopy, this.CommandItemLineCopy);
			this.EditMenuItemLineCopy.Name = "EditMenuItemLineCopy";
			this.EditMenuItemLineCopy.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.G | System.Windows.Forms.Keys.Control)));
			this.EditMenuItemLineCopy.Size = new System.Drawing.Size(208, 22);
			this.EditMenuItemLineCopy.Text = "行コピー(&G)";
			// 
			// EditMenuItemLinePaste
			// 
			this.CommandManager.SetCommandItem(this.EditMenuItemLinePaste, this.CommandItemLinePaste);
			this.EditMenuItemLinePaste.Name = "EditMenuItemLinePaste";
			this.EditMenuItemLinePaste.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.H | System.Windows.Forms.Keys.Control)));
			this.EditMenuItemLinePaste.Size = new System.Drawing.Size(208, 22);
			this.EditMenuItemLinePaste.Text = "行貼り付け(&E)";
			// 
			// EditMenuItemSelectAll
			// 
			this.CommandManager.SetCommandItem(this.EditMenuItemSelectAll, this.CommandItemSelectAll);
			this.EditMenuItemSelectAll.Name = "EditMenuItemSelectAll";
			this.EditMenuItemSelectAll.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.A | System.Windows.Forms.Keys.Control)));
			this.EditMenuItemSelectAll.Size = new System.Drawing.Size(208, 22);
			this.EditMenuItemSelectAll.Text = "すべて選択(&A)";
			// 
			// ToolStripSeparator7
			// 
			this.CommandManager.SetCommandItem(this.ToolStripSeparator7, null);
			this.ToolStripSeparator7.Name = "ToolStripSeparator7";
			this.ToolStripSeparator7.Size = new System.Drawing.Size(205, 6);
			// 
			// EditMenuItemHojo
			// 
			this.CommandManager.SetCommandItem(this.EditMenuItemHojo, this.CommandItemHojo);
			this.EditMenuItemHojo.Name = "EditMenuItemHojo";
			this.EditMenuItemHojo.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.F2 | System.Windows.Forms.Keys.Shift)));
			this.EditMenuItemHojo.Size = new System.Drawing.Size(208, 22);
			this.EditMenuItemHojo.Text = "補助(&H)...";
			// 
			// EditMenuItemNumber
			// 
			this.CommandManager.SetCommandItem(this.EditMenuItemNumber, this.CommandItemNumber);
			this.EditMenuItemNumber.Name = "EditMenuItemNumber";
			this.EditMenuItemNumber.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.F3 | System.Windows.Forms.Keys.Shift)));
			this.EditMenuItemNumber.Size = new System.Drawing.Size(208, 22);
			this.EditMenuItemNumber.Text = "数字(&L)";
			// 
			// EditMenuItemInputDifference
			// 
			this.CommandManager.SetCommandItem(this.EditMenuItemInputDifference, this.CommandItemInputDifference);
			this.EditMenuItemInputDifference.Name = "EditMenuItemInputDifference";
			this.EditMenuItemInputDifference.ShortcutKeys = System.Windows.Forms.Keys.F4;
			this.EditMenuItemInputDifference.Size = new System.Drawing.Size(208, 22);
			this.EditMenuItemInputDifference.Text = "貸借の差額を入力(&V)";
			// 
			// ToolStripSeparator10
			// 
			this.CommandManager.SetCommandItem(this.ToolStripSeparator10, null);
			this.ToolStripSeparator10.Name = "ToolStripSeparator10";
			this.ToolStripSeparator10.Size = new System.Drawing.Size(205, 6);
			// 
			// EditMenuItemMaster
			// 
			this.CommandManager.SetCommandItem(this.EditMenuItemMaster, this.CommandItemMaster);
			this.EditMenuItemMaster.Name = "EditMenuItemMaster";
			this.EditMenuItemMaster.Size = new System.Drawing.Size(208, 22);
			this.EditMenuItemMaster.Text = "マスター登録(&K)...";
			// 
			// ToolStripSeparator11
			// 
			this.CommandManager.SetCommandItem(this.ToolStripSeparator11, null);
			this.ToolStripSeparator11.Name = "ToolStripSeparator11";
			this.ToolStripSeparator11.Size = new System.Drawing.Size(205, 6);
			// 
			// EditMenuItemRef
			// 
			this.CommandManager.SetCommandItem(this.EditMenuItemRef, this.CommandItemRef);
			this.EditMenuItemRef.Enabled = false;
			this.EditMenuItemRef.Name = "EditMenuItemRef";
			this.EditMenuItemRef.ShortcutKeys = System.Windows.Forms.Keys.F8;
			this.EditMenuItemRef.Size = new System.Drawing.Size(208, 22);
			this.EditMenuItemRef.Text = "参照(&U)...";
			// 
			// SettingMenu
			// 
			this.CommandManager.SetCommandItem(this.SettingMenu, null);
			this.SettingMenu.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.SettingMenuItemInputSetting,
            this.SettingMenuItemIniBuSetting,
            this.SettingMenuItemBuGroupChange,
            this.ToolStripSeparator14,
            this.SettingMenuItemAuto,
            this.ToolStripSeparator15,
            this.SettingMenuItemReserve,
            this.ToolStripSeparator25,
            this.SettingMenuItemLabel,
            this.ToolStripSeparator44,
            this.SettingMenuItemInTran,
            this.toolStripSeparator40,
            this.SettingMenuItemJournalClass,
            this.ToolStripSeparatorJournalClass,
            this.SettingMenuItemTax,
            this.SettingMenuItemBatchSwitchingTax,
            this.ToolStripSeparator42,
            this.SettingMenuItemPrintWhenClose,
            this.toolStripSeparator19,
            this.SettingMenuItemNextKickedJournal,
            this.SettingMenuItemIsUpdateByConfirming,
            this.SettingMenuItemPrintByConfirming,
            this.SettingMenuItemLineDeleteByConfirming});
			this.SettingMenu.Name = "SettingMenu";
			this.SettingMenu.Size = new System.Drawing.Size(57, 20);
			this.SettingMenu.Text = "設定(&S)";
			// 
			// SettingMenuItemInputSetting
			// 
			this.CommandManager.SetCommandItem(this.SettingMenuItemInputSetting, this.CommandItemInputSetting);
			this.SettingMenuItemInputSetting.Name = "SettingMenuItemInputSetting";
			this.SettingMenuItemInputSetting.Size = new System.Drawing.Size(234, 22);
			this.SettingMenuItemInputSetting.Text = "入力機能の設定(&N)...";
			// 
			// SettingMenuItemIniBuSetting
			// 
			this.CommandManager.SetCommandItem(this.SettingMenuItemIniBuSetting, this.CommandItemInitBuSetting);
			this.SettingMenuItemIniBuSetting.Name = "SettingMenuItemIniBuSetting";
			this.SettingMenuItemIniBuSetting.Size = new System.Drawing.Size(234, 22);
			this.SettingMenuItemIniBuSetting.Text = "入力事業の初期値設定(&I)...";
			// 
			// SettingMenuItemBuGroupChange
			// 
			this.CommandManager.SetCommandItem(this.SettingMenuItemBuGroupChange, this.CommandItemBuGroupChange);
			this.SettingMenuItemBuGroupChange.Name = "SettingMenuItemBuGroupChange";
			this.SettingMenuItemBuGroupChange.Size = new System.Drawing.Size(234, 22);
			this.SettingMenuItemBuGroupChange.Text = "所属拠点区分の変更(&B)...";
			// 
			// ToolStripSeparator14
			// 
			this.CommandManager.SetCommandItem(this.ToolStripSeparator14, null);
			this.ToolStripSeparator14.Name = "ToolStripSeparator14";
			this.ToolStripSeparator14.Size = new System.Drawing.Size(231, 6);
			// 
			// SettingMenuItemAuto
			// 
			this.CommandManager.SetCommandItem(this.SettingMenuItemAuto, this.CommandItemAuto);
			this.SettingMenuItemAuto.Name = "SettingMenuItemAuto";
			this.SettingMenuItemAuto.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.F8 | System.Windows.Forms.Keys.Shift)));
			this.SettingMenuItemAuto.Size = new System.Drawing.Size(234, 22);
			this.SettingMenuItemAuto.Text = "自動仕訳(&A)...";
			// 
			// ToolStripSeparator15
			// 
			this.CommandManager.SetCommandItem(this.ToolStripSeparator15, null);
			this.ToolStripSeparator15.Name = "ToolStripSeparator15";
			this.ToolStripSeparator15.Size = new System.Drawing.Size(231, 6);
			// 
			// SettingMenuItemReserve
			// 
			this.CommandManager.SetCommandItem(this.SettingMenuItemReserve, this.CommandItemReserve);
			this.SettingMenuItemReserve.Name = "SettingMenuItemReserve";
			this.SettingMenuItemReserve.Size = new System.Drawing.Size(234, 22);
			this.SettingMenuItemReserve.Text = "予約伝票(&R)...";
			// 
			// ToolStripSeparator44
			// 
			this.CommandManager.SetCommandItem(this.ToolStripSeparator44, null);
			this.ToolStripSeparator44.Name = "ToolStripSeparator44";
			this.ToolStripSeparator44.Size = new System.Drawing.Size(231, 6);
			// 
			// SettingMenuItemInTran
			// 
			this.CommandManager.SetCommandItem(this.SettingMenuItemInTran, this.CommandItemInTran);
			this.SettingMenuItemInTran.Name = "SettingMenuItemInTran";
			this.SettingMenuItemInTran.Size = new System.Drawing.Size(234, 22);
			this.SettingMenuItemInTran.Text = "内部取引区分の設定(&I)...";
			// 
			// toolStripSeparator40
			// 
			this.CommandManager.SetCommandItem(this.toolStripSeparator40, null);
			this.toolStripSeparator40.Name = "toolStripSeparator40";
			this.toolStripSeparator40.Size = new System.Drawing.Size(231, 6);
			// 
			// SettingMenuItemJournalClass
			// 
			this.CommandManager.SetCommandItem(this.SettingMenuItemJournalClass, this.CommandItemJournalClass);
			this.SettingMenuItemJournalClass.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.SettingMenuJournalClassMenuItemBegin,
            this.SettingMenuJournalClassMenuItemClosing1,
            this.SettingMenuJournalClassMenuItemClosing2,
            this.SettingMenuJournalClassMenuItemClosing3});
			this.SettingMenuItemJournalClass.Name = "SettingMenuItemJournalClass";
			this.SettingMenuItemJournalClass.Size = new System.Drawing.Size(234, 22);
			this.SettingMenuItemJournalClass.Text = "仕訳区分(&J)";
			// 
			// SettingMenuJournalClassMenuItemBegin
			// 
			this.SettingMenuJournalClassMenuItemBegin.CheckOnClick = true;
			this.CommandManager.SetCommandItem(this.SettingMenuJournalClassMenuItemBegin, this.CommandItemJournalClassBegin);
			this.SettingMenuJournalClassMenuItemBegin.Name = "SettingMenuJournalClassMenuItemBegin";
			this.SettingMenuJournalClassMenuItemBegin.Size = new System.Drawing.Size(160, 22);
			this.SettingMenuJournalClassMenuItemBegin.Text = "月初仕訳(&B)";
			// 
			// SettingMenuJournalClassMenuItemClosing1
			// 
			this.SettingMenuJournalClassMenuItemClosing1.CheckOnClick = true;
			this.CommandManager.SetCommandItem(this.SettingMenuJournalClassMenuItemClosing1, this.CommandItemJournalClassClosing1);
			this.SettingMenuJournalClassMenuItemClosing1.Name = "SettingMenuJournalClassMenuItemClosing1";
			this.SettingMenuJournalClassMenuItemClosing1.Size = new System.Drawing.Size(160, 22);
			this.SettingMenuJournalClassMenuItemClosing1.Text = "決算整理１次(&1)";
			// 
			// SettingMenuJournalClassMenuItemClosing2
			// 
			this.SettingMenuJournalClassMenuItemClosing2.CheckOnClick = true;
			this.CommandManager.SetCommandItem(this.SettingMenuJournalClassMenuItemClosing2, this.CommandItemJournalClassClosing2);
			this.SettingMenuJournalClassMenuItemClosing2.Name = "SettingMenuJournalClassMenuItemClosing2";
			this.SettingMenuJournalClassMenuItemClosing2.Size = new System.Drawing.Size(160, 22);
			this.SettingMenuJournalClassMenuItemClosing2.Text = "決算整理２次(&2)";
			// 
			// SettingMenuJournalClassMenuItemClosing3
			// 
			this.SettingMenuJournalClassMenuItemClosing3.CheckOnClick = true;
			this.CommandManager.SetCommandItem(this.SettingMenuJournalClassMenuItemClosing3, this.CommandItemJournalClassClosing3);
			this.SettingMenuJournalClassMenuItemClosing3.Name = "SettingMenuJournalClassMenuItemClosing3";
			this.SettingMenuJournalClassMenuItemClosing3.Size = new System.Drawing.Size(160, 22);
			this.SettingMenuJournalClassMenuItemClosing3.Text = "決算整理３次(&3)";
			// 
			// ToolStripSeparatorJournalClass
			// 
			this.CommandManager.SetCommandItem(this.ToolStripSeparatorJournalClass, this.CommandItemJournalClass);
			this.ToolStripSeparatorJournalClass.Name = "ToolStripSeparatorJournalClass";
			this.ToolStripSeparatorJournalClass.Size = new System.Drawing.Size(231, 6);
			// 
			// SettingMenuItemTax
			// 
			this.CommandManager.SetCommandItem(this.SettingMenuItemTax, null);
			this.SettingMenuItemTax.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.SettingMenuTaxMenuItemDrNo,
            this.SettingMenuTaxMenuItemDrIn,
            this.SettingMenuTaxMenuItemDrOut,
            this.SettingMenuTaxMenuItemCrNo,
            this.SettingMenuTaxMenuItemCrIn,
            this.SettingMenuTaxMenuItemCrOut});
			this.SettingMenuItemTax.Name = "SettingMenuItemTax";
			this.SettingMenuItemTax.Size = new System.Drawing.Size(234, 22);
			this.SettingMenuItemTax.Text = "税計算(&T)";
			// 
			// SettingMenuTaxMenuItemDrNo
			// 
			this.SettingMenuTaxMenuItemDrNo.CheckOnClick = true;
			this.CommandManager.SetCommandItem(this.SettingMenuTaxMenuItemDrNo, this.CommandItemTaxDrNo);
			this.SettingMenuTaxMenuItemDrNo.Name = "SettingMenuTaxMenuItemDrNo";
			this.SettingMenuTaxMenuItemDrNo.Size = new System.Drawing.Size(198, 22);
			this.SettingMenuTaxMenuItemDrNo.Text = "借方 - 税計算しない(&D)";
			// 
			// SettingMenuTaxMenuItemDrIn
			// 
			this.SettingMenuTaxMenuItemDrIn.CheckOnClick = true;
			this.CommandManager.SetCommandItem(this.SettingMenuTaxMenuItemDrIn, this.CommandItemTaxDrIn);
			this.SettingMenuTaxMenuItemDrIn.Name = "SettingMenuTaxMenuItemDrIn";
			this.SettingMenuTaxMenuItemDrIn.Size = new System.Drawing.Size(198, 22);
			this.SettingMenuTaxMenuItemDrIn.Text = "借方 - 内税自動計算(&J)";
			// 
			// SettingMenuTaxMenuItemDrOut
			// 
			this.SettingMenuTaxMenuItemDrOut.CheckOnClick = true;
			this.CommandManager.SetCommandItem(this.SettingMenuTaxMenuItemDrOut, this.CommandItemTaxDrOut);
			this.SettingMenuTaxMenuItemDrOut.Name = "SettingMenuTaxMenuItemDrOut";
			this.SettingMenuTaxMenuItemDrOut.Size = new System.Drawing.Size(198, 22);
			this.SettingMenuTaxMenuItemDrOut.Text = "借方 - 外税自動計算(&L)";
			// 
			// SettingMenuTaxMenuItemCrNo
			// 
			this.SettingMenuTaxMenuItemCrNo.CheckOnClick = true;
			this.CommandManager.SetCommandItem(this.SettingMenuTaxMenuItemCrNo, this.CommandItemTaxCrNo);
			this.SettingMenuTaxMenuItemCrNo.Name = "SettingMenuTaxMenuItemCrNo";
			this.SettingMenuTaxMenuItemCrNo.Size = new System.Drawing.Size(198, 22);
			this.SettingMenuTaxMenuItemCrNo.Text = "貸方 - 税計算しない(&E)";
			// 
			// SettingMenuTaxMenuItemCrIn
			// 
			this.SettingMenuTaxMenuItemCrIn.CheckOnClick = true;
			this.CommandManager.SetCommandItem(this.SettingMenuTaxMenuItemCrIn, this.CommandItemTaxCrIn);
			this.SettingMenuTaxMenuItemCrIn.Name = "SettingMenuTaxMenuItemCrIn";
			this.SettingMenuTaxMenuItemCrIn.Size = new System.Drawing.Size(198, 22);
			this.SettingMenuTaxMenuItemCrIn.Text = "貸方 - 内税自動計算(&I)";
			// 
			// SettingMenuTaxMenuItemCrOut
			// 
			this.SettingMenuTaxMenuItemCrOut.CheckOnClick = true;
			this.CommandManager.SetCommandItem(this.SettingMenuTaxMenuItemCrOut, this.CommandItemTaxCrOut);
			this.SettingMenuTaxMenuItemCrOut.Name = "SettingMenuTaxMenuItemCrOut";
			this.SettingMenuTaxMenuItemCrOut.Size = new System.Drawing.Size(198, 22);
			this.SettingMenuTaxMenuItemCrOut.Text = "貸方 - 外税自動計算(&O)";
			// 
			// SettingMenuItemBatchSwitchingTax
			// 
			this.CommandManager.SetCommandItem(this.SettingMenuItemBatchSwitchingTax, this.CommandItemBatchSwitchingTax);
			this.SettingMenuItemBatchSwitchingTax.Name = "SettingMenuItemBatchSwitchingTax";
			this.SettingMenuItemBatchSwitchingTax.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.F4 | System.Windows.Forms.Keys.Control)));
			this.SettingMenuItemBatchSwitchingTax.Size = new System.Drawing.Size(234, 22);
			this.SettingMenuItemBatchSwitchingTax.Text = "税計算一括切替(&C)";
			// 
			// ToolStripSeparator42
			// 
			this.CommandManager.SetCommandItem(this.ToolStripSeparator42, null);
			this.ToolStripSeparator42.Name = "ToolStripSeparator42";
			this.ToolStripSeparator42.Size = new System.Drawing.Size(231, 6);
			// 
			// SettingMenuItemPrintWhenClose
			// 
			this.CommandManager.SetCommandItem(this.SettingMenuItemPrintWhenClose, this.CommandItemPrintWhenClose);
			this.SettingMenuItemPrintWhenClose.Name = "SettingMenuItemPrintWhenClose";
			this.SettingMenuItemPrintWhenClose.Size = new System.Drawing.Size(234, 22);
			this.SettingMenuItemPrintWhenClose.Text = "終了時に振替伝票を発行する(&X)";
			// 
			// toolStripSeparator19
			// 
			this.CommandManager.SetCommandItem(this.toolStripSeparator19, null);
			this.toolStripSeparator19.Name = "toolStripSeparator19";
			this.toolStripSeparator19.Size = new System.Drawing.Size(231, 6);
			// 
			// SettingMenuItemNextKickedJournal
			// 
			this.CommandManager.SetCommandItem(this.SettingMenuItemNextKickedJournal, this.CommandItemNextKickedJournal);
			this.SettingMenuItemNextKickedJournal.Name = "SettingMenuItemNextKickedJournal";
			this.SettingMenuItemNextKickedJournal.Size = new System.Drawing.Size(234, 22);
			this.SettingMenuItemNextKickedJournal.Text = "残り伝票の通知(&K)";
			// 
			// SettingMenuItemIsUpdateByConfirming
			// 
			this.SettingMenuItemIsUpdateByConfirming.CheckOnClick = true;
			this.CommandManager.SetCommandItem(this.SettingMenuItemIsUpdateByConfirming, this.CommandItemUpdateByConfirming);
			this.SettingMenuItemIsUpdateByConfirming.Name = "SettingMenuItemIsUpdateByConfirming";
			this.SettingMenuItemIsUpdateByConfirming.Size = new System.Drawing.Size(234, 22);
			this.SettingMenuItemIsUpdateByConfirming.Text = "登録確認(&S)";
			this.SettingMenuItemIsUpdateByConfirming.Click += new System.EventHandler(this.SettingMenuItemIsUpdateByConfirming_Click);
			// 
			// SettingMenuItemPrintByConfirming
			// 
			this.CommandManager.SetCommandItem(this.SettingMenuItemPrintByConfirming, this.CommandItemPrintByConfirming);
			this.SettingMenuItemPrintByConfirming.Name = "SettingMenuItemPrintByConfirming";
			this.SettingMenuItemPrintByConfirming.Size = new System.Drawing.Size(234, 22);
			this.SettingMenuItemPrintByConfirming.Text = "印刷確認(&O)";
			// 
			// SettingMenuItemLineDeleteByConfirming
			// 
			this.CommandManager.SetCommandItem(this.SettingMenuItemLineDeleteByConfirming, this.CommandItemLineDeleteByConfirming);
			this.SettingMenuItemLineDeleteByConfirming.Name = "SettingMenuItemLineDeleteByConfirming";
			this.SettingMenuItemLineDeleteByConfirming.Size = new System.Drawing.Size(234, 22);
			this.SettingMenuItemLineDeleteByConfirming.Text = "行削除確認(&D)";
			// 
			// ViewMenu
			// 
			this.CommandManager.SetCommandItem(this.ViewMenu, null);
			this.ViewMenu.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ViewMenuItemMainMenu,
            this.toolStripSeparator45,
            this.ViewMenuItemDisplaySlipStyle,
            this.toolStripSeparator41,
            this.ViewMenuItemZanInfo});
			this.ViewMenu.Name = "ViewMenu";
			this.ViewMenu.Size = new System.Drawing.Size(58, 20);
			this.ViewMenu.Text = "表示(&V)";
			// 
			// ViewMenuItemMainMenu
			// 
			this.CommandManager.SetCommandItem(this.ViewMenuItemMainMenu, this.CommandItemMainMenu);
			this.ViewMenuItemMainMenu.Name = "ViewMenuItemMainMenu";
			this.ViewMenuItemMainMenu.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.F4 | System.Windows.Forms.Keys.Shift)));
			this.ViewMenuItemMainMenu.Size = new System.Drawing.Size(177, 22);
			this.ViewMenuItemMainMenu.Text = "メニュー(&M)";
			// 
			// toolStripSeparator45
			// 
			this.CommandManager.SetCommandItem(this.toolStripSeparator45, null);
			this.toolStripSeparator45.Name = "toolStripSeparator45";
			this.toolStripSeparator45.Size = new System.Drawing.Size(174, 6);
			// 
			// ViewMenuItemDisplaySlipStyle
			// 
			this.CommandManager.SetCommandItem(this.ViewMenuItemDisplaySlipStyle, this.CommandItemDisplaySlipStyle);
			this.ViewMenuItemDisplaySlipStyle.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.DisplayMenuItemStyle_Normal,
            this.DisplayMenuItemStyle_V12});
			this.ViewMenuItemDisplaySlipStyle.Name = "ViewMenuItemDisplaySlipStyle";
			this.ViewMenuItemDisplaySlipStyle.Size = new System.Drawing.Size(177, 22);
			this.ViewMenuItemDisplaySlipStyle.Text = "明細形式(&D)";
			// 
			// DisplayMenuItemStyle_Normal
			// 
			this.DisplayMenuItemStyle_Normal.Checked = true;
			this.DisplayMenuItemStyle_Normal.CheckOnClick = true;
			this.DisplayMenuItemStyle_Normal.CheckState = System.Windows.Forms.CheckState.Checked;
			this.CommandManager.SetCommandItem(this.DisplayMenuItemStyle_Normal, null);
			this.DisplayMenuItemStyle_Normal.Name = "DisplayMenuItemStyle_Normal";
			this.DisplayMenuItemStyle_Normal.Size = new System.Drawing.Size(139, 22);
			this.DisplayMenuItemStyle_Normal.Text = "標準形式(&N)";
			this.DisplayMenuItemStyle_Normal.Click += new System.EventHandler(this.DisplayMenuItemSlipStyle_Click);
			// 
			// DisplayMenuItemStyle_V12
			// 
			this.DisplayMenuItemStyle_V12.CheckOnClick = true;
			this.CommandManager.SetCommandItem(this.DisplayMenuItemStyle_V12, null);
			this.DisplayMenuItemStyle_V12.Name = "DisplayMenuItemStyle_V12";
			this.DisplayMenuItemStyle_V12.Size = new System.Drawing.Size(139, 22);
			this.DisplayMenuItemStyle_V12.Text = "V.12形式(&V)";
			this.DisplayMenuItemStyle_V12.Click += new System.EventHandler(this.DisplayMenuItemSlipStyle_Click);
			// 
			// toolStripSeparator41
			// 
			this.CommandManager.SetCommandItem(this.toolStripSeparator41, null);
			this.toolStripSeparator41.Name = "toolStripSeparator41";
			this.toolStripSeparator41.Size = new System.Drawing.Size(174, 6);
			// 
			// ViewMenuItemZanInfo
			// 
			this.CommandManager.SetCommandItem(this.ViewMenuItemZanInfo, this.CommandItemZanInfo);
			this.ViewMenuItemZanInfo.Name = "ViewMenuItemZanInfo";
			this.ViewMenuItemZanInfo.Size = new System.Drawing.Size(177, 22);
			this.ViewMenuItemZanInfo.Text = "予算残高情報(&B)...";
			// 
			// HelpMenu
			// 
			this.CommandManager.SetCommandItem(this.HelpMenu, null);
			this.HelpMenu.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.HelpMenuItemIndex,
            this.HelpMenuItemSerch,
            this.HelpMenuItemKeyWord});
			this.HelpMenu.Name = "HelpMenu";
			this.HelpMenu.Size = new System.Drawing.Size(65, 20);
			this.HelpMenu.Text = "ヘルプ(&H)";
			// 
			// HelpMenuItemIndex
			// 
			this.CommandManager.SetCommandItem(this.HelpMenuItemIndex, this.CommandItemHelpIndex);
			this.HelpMenuItemIndex.Name = "HelpMenuItemIndex";
			this.HelpMenuItemIndex.ShortcutKeys = System.Windows.Forms.Keys.F1;
			this.HelpMenuItemIndex.Size = new System.Drawing.Size(141, 22);
			this.HelpMenuItemIndex.Text = "目次(&C)...";
			// 
			// HelpMenuItemSerch
			// 
			this.CommandManager.SetCommandItem(this.HelpMenuItemSerch, this.CommandItemHelpSearch);
			this.HelpMenuItemSerch.Name = "HelpMenuItemSerch";
			this.HelpMenuItemSerch.Size = new System.Drawing.Size(141, 22);
			this.HelpMenuItemSerch.Text = "検索(&S)...";
			// 
			// HelpMenuItemKeyWord
			// 
			this.CommandManager.SetCommandItem(this.HelpMenuItemKeyWord, this.CommandItemHelpKeyWord);
			this.HelpMenuItemKeyWord.Name = "HelpMenuItemKeyWord";
			this.HelpMenuItemKeyWord.Size = new System.Drawing.Size(141, 22);
			this.HelpMenuItemKeyWord.Text = "キーワード(&I)...";
			// 
			// FunctionCommandRef
			// 
			this.CommandManager.SetCommandItem(this.FunctionCommandRef, this.CommandItemRef);
			this.FunctionCommandRef.Enabled = false;
			this.FunctionCommandRef.FunctionKey = TORMETO.Controls.FunctionKey.F8;
			this.FunctionCommandRef.Tag = null;
			this.FunctionCommandRef.Text = "参照";
			// 
			// FunctionCommandAuto
			// 
			this.CommandManager.SetCommandItem(this.FunctionCommandAuto, this.CommandItemAuto);
			this.FunctionCommandAuto.FunctionKey = TORMETO.Controls.FunctionKey.F8;
			this.FunctionCommandAuto.ModifierKeys = TORMETO.Controls.FunctionModifierKeys.Shift;
			this.FunctionCommandAuto.Tag = null;
			this.FunctionCommandAuto.Text = "自動仕訳";
			// 
			// FunctionCommandBefore
			// 
			this.CommandManager.SetCommandItem(this.FunctionCommandBefore, this.CommandItemBefore);
			this.FunctionCommandBefore.FunctionKey = TORMETO.Controls.FunctionKey.F7;
			this.FunctionCommandBefore.ModifierKeys = TORMETO.Controls.FunctionModifierKeys.Shift;
			this.FunctionCommandBefore.Tag = null;
			this.FunctionCommandBefore.Text = "入力前";
			// 
			// FunctionCommandJournalCopy
			// 
			this.CommandManager.SetCommandItem(this.FunctionCommandJournalCopy, this.CommandItemJournalCopy);
			this.FunctionCommandJournalCopy.FunctionKey = TORMETO.Controls.FunctionKey.F11;
			this.FunctionCommandJournalCopy.Tag = null;
			this.FunctionCommandJournalCopy.Text = "伝票複写";
			// 
			// FunctionCommandSave
			// 
			this.CommandManager.SetCommandItem(this.FunctionCommandSave, this.CommandItemSave);
			this.FunctionCommandSave.FunctionKey = TORMETO.Controls.FunctionKey.F12;
			this.FunctionCommandSave.Tag = null;
			this.FunctionCommandSave.Text = "登録";
			// 
			// FunctionCommandSearch
			// 
			this.CommandManager.SetCommandItem(this.FunctionCommandSearch, this.CommandItemSeach);
			this.FunctionCommandSearch.FunctionKey = TORMETO.Controls.FunctionKey.F6;
			this.FunctionCommandSearch.Tag = null;
			this.FunctionCommandSearch.Text = "検索";
			this.FunctionCommandSearch.ZOrder = 1;
			// 
			// FunctionCommandClose
			// 
			this.CommandManager.SetCommandItem(this.FunctionCommandClose, this.CommandItemClose);
			this.FunctionCommandClose.FunctionKey = TORMETO.Controls.FunctionKey.F12;
			this.FunctionCommandClose.Tag = null;
			this.FunctionCommandClose.Text = "閉じる";
			this.FunctionCommandClose.ZOrder = 1;
			// 
			// FunctionCommandHelp
			// 
			this.CommandManager.SetCommandItem(this.FunctionCommandHelp, this.CommandItemHelpIndex);
			this.FunctionCommandHelp.Tag = null;
			this.FunctionCommandHelp.Text = "ﾍﾙﾌﾟ";
			// 
			// FunctionCommandReload
			// 
			this.CommandManager.SetCommandItem(this.FunctionCommandReload, this.CommandItemReload);
			this.FunctionCommandReload.FunctionKey = TORMETO.Controls.FunctionKey.F5;
			this.FunctionCommandReload.Tag = null;
			this.FunctionCommandReload.Text = "最新";
			// 
			// FunctionCommandPrevious
			// 
			this.CommandManager.SetCommandItem(this.FunctionCommandPrevious, this.CommandItemPrevious);
			this.FunctionCommandPrevious.FunctionKey = TORMETO.Controls.FunctionKey.F2;
			this.FunctionCommandPrevious.Tag = null;
			this.FunctionCommandPrevious.Text = "前伝票";
			// 
			// FunctionCommandHojo
			// 
			this.CommandManager.SetCommandItem(this.FunctionCommandHojo, this.CommandItemHojo);
			this.FunctionCommandHojo.FunctionKey = TORMETO.Controls.FunctionKey.F2;
			this.FunctionCommandHojo.ModifierKeys = TORMETO.Controls.FunctionModifierKeys.Shift;
			this.FunctionCommandHojo.Tag = null;
			this.FunctionCommandHojo.Text = "補助";
			// 
			// FunctionCommandNext
			// 
			this.CommandManager.SetCommandItem(this.FunctionCommandNext, this.CommandItemNext);
			this.FunctionCommandNext.FunctionKey = TORMETO.Controls.FunctionKey.F3;
			this.FunctionCommandNext.Tag = null;
			this.FunctionCommandNext.Text = "次伝票";
			// 
			// FunctionCommandNumber
			// 
			this.CommandManager.SetCommandItem(this.FunctionCommandNumber, this.CommandItemNumber);
			this.FunctionCommandNumber.FunctionKey = TORMETO.Controls.FunctionKey.F3;
			this.FunctionCommandNumber.ModifierKeys = TORMETO.Controls.FunctionModifierKeys.Shift;
			this.FunctionCommandNumber.Tag = null;
			this.FunctionCommandNumber.Text = "数字";
			// 
			// FunctionCommandMainMenu
			// 
			this.CommandManager.SetCommandItem(this.FunctionCommandMainMenu, this.CommandItemMainMenu);
			this.FunctionCommandMainMenu.FunctionKey = TORMETO.Controls.FunctionKey.F4;
			this.FunctionCommandMainMenu.ModifierKeys = TORMETO.Controls.FunctionModifierKeys.Shift;
			this.FunctionCommandMainMenu.Tag = null;
			this.FunctionCommandMainMenu.Text = "ﾒﾆｭｰ";
			// 
			// FunctionCommandModify
			// 
			this.CommandManager.SetCommandItem(this.FunctionCommandModify, this.CommandItemModify);
			this.FunctionCommandModify.Enabled = false;
			this.FunctionCommandModify.FunctionKey = TORMETO.Controls.FunctionKey.F7;
			this.FunctionCommandModify.Tag = null;
			this.FunctionCommandModify.Text = "修正";
			// 
			// StripStatusLabelInformation
			// 
			this.CommandManager.SetCommandItem(this.StripStatusLabelInformation, null);
			this.StripStatusLabelInformation.Name = "StripStatusLabelInformation";
			this.StripStatusLabelInformation.Size = new System.Drawing.Size(734, 17);
			this.StripStatusLabelInformation.Spring = true;
			this.StripStatusLabelInformation.Text = " ";
			this.StripStatusLabelInformation.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// StatusLabelSelectRow
			// 
			this.CommandManager.SetCommandItem(this.StatusLabelSelectRow, null);
			this.StatusLabelSelectRow.Name = "StatusLabelSelectRow";
			this.StatusLabelSelectRow.Size = new System.Drawing.Size(42, 17);
			this.StatusLabelSelectRow.Text = "1 / 999";
			// 
			// HeaderLabel
			// 
			this.HeaderLabel.BackColor = System.Drawing.SystemColors.Control;
			this.HeaderLabel.Location = new System.Drawing.Point(0, 66);
			this.HeaderLabel.Name = "HeaderLabel";
			this.HeaderLabel.Size = new System.Drawing.Size(791, 22);
			this.HeaderLabel.TabIndex = 2;
			this.HeaderLabel.TabStop = false;
			// 
			// StatusStrip
			// 
			this.StatusStrip.ImageScalingSize = new System.Drawing.Size(20, 20);
			this.StatusStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.StripStatusLabelInformation,
            this.StatusLabelSelectRow});
			this.StatusStrip.Location = new System.Drawing.Point(0, 465);
			this.StatusStrip.Name = "StatusStrip";
			this.StatusStrip.Size = new System.Drawing.Size(791, 22);
			this.StatusStrip.TabIndex = 5;
			// 
			// FunctionBar
			// 
			this.FunctionBar.Commands.AddRange(new TORMETO.Controls.TormetoFunctionCommand[] {
            this.FunctionCommandHelp,
            this.FunctionCommandPrevious,
            this.FunctionCommandHojo,
            this.FunctionCommandNext,
            this.FunctionCommandNumber,
            this.FunctionCommandMainMenu,
            this.FunctionCommandReload,
            this.FunctionCommandSearch,
            this.FunctionCommandModify,
            this.FunctionCommandBefore,
            this.FunctionCommandRef,
            this.FunctionCommandAuto,
            this.FunctionCommandJournalCopy,
            this.FunctionCommandClose,
            this.FunctionCommandSave,
            this.FunctionCommandPrint,
            this.FunctionCommandInputDifference,
            this.FunctionCommandBatchSwitchingTax,
            this.FunctionCommandPrintRefJournal});
			this.FunctionBar.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.FunctionBar.Location = new System.Drawing.Point(0, 441);
			this.FunctionBar.Name = "FunctionBar";
			this.FunctionBar.Size = new System.Drawing.Size(791, 24);
			this.FunctionBar.TabIndex = 4;
			this.FunctionBar.TabStop = false;
			// 
			// FunctionCommandPrint
			// 
			this.CommandManager.SetCommandItem(this.FunctionCommandPrint, this.CommandItemPrint);
			this.FunctionCommandPrint.FunctionKey = TORMETO.Controls.FunctionKey.F9;
			this.FunctionCommandPrint.Tag = null;
			this.FunctionCommandPrint.Text = "印刷等";
			// 
			// FunctionCommandInputDifference
			// 
			this.CommandManager.SetCommandItem(this.FunctionCommandInputDifference, this.CommandItemInputDifference);
			this.FunctionCommandInputDifference.FunctionKey = TORMETO.Controls.FunctionKey.F4;
			this.FunctionCommandInputDifference.Tag = null;
			this.FunctionCommandInputDifference.Text = "差額";
			// 
			// FunctionCommandBatchSwitchingTax
			// 
			this.CommandManager.SetCommandItem(this.FunctionCommandBatchSwitchingTax, this.CommandItemBatchSwitchingTax);
			this.FunctionCommandBatchSwitchingTax.FunctionKey = TORMETO.Controls.FunctionKey.F4;
			this.FunctionCommandBatchSwitchingTax.ModifierKeys = TORMETO.Controls.FunctionModifierKeys.Control;
			this.FunctionCommandBatchSwitchingTax.Tag = null;
			this.FunctionCommandBatchSwitchingTax.Text = "税切替";
			// 
			// FunctionCommandPrintRefJournal
			// 
			this.CommandManager.SetCommandItem(this.FunctionCommandPrintRefJournal, this.CommandItemPrintRefJournal);
			this.FunctionCommandPrintRefJournal.FunctionKey = TORMETO.Controls.FunctionKey.F9;
			this.FunctionCommandPrintRefJournal.ModifierKeys = TORMETO.Controls.FunctionModifierKeys.Shift;
			this.FunctionCommandPrintRefJournal.Tag = null;
			this.FunctionCommandPrintRefJournal.Text = "表示伝票印刷";
			// 
			// Panel
			// 
			this.Panel.Controls.Add(this.TableLayoutPanel);
			this.Panel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.Panel.Location = new System.Drawing.Point(0, 88);
			this.Panel.Margin = new System.Windows.Forms.Padding(0);
			this.Panel.Name = "Panel";
			this.Panel.Size = new System.Drawing.Size(791, 353);
			this.Panel.TabIndex = 3;
			// 
			// TableLayoutPanel
			// 
			this.TableLayoutPanel.ColumnCount = 1;
			this.TableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.TableLayoutPanel.Controls.Add(this.View, 0, 1);
			this.TableLayoutPanel.Controls.Add(this.PanelInput, 0, 0);
			this.TableLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.TableLayoutPanel.Location = new System.Drawing.Point(12, 12);
			this.TableLayoutPanel.Margin = new System.Windows.Forms.Padding(0);
			this.TableLayoutPanel.Name = "TableLayoutPanel";
			this.TableLayoutPanel.RowCount = 2;
			this.TableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.TableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.TableLayoutPanel.Size = new System.Drawing.Size(767, 329);
			this.TableLayoutPanel.TabIndex = 3;
			// 
			// View
			// 
			this.View.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.View.AutoSize = true;
			this.View.Location = new System.Drawing.Point(0, 249);
			this.View.Margin = new System.Windows.Forms.Padding(0, 12, 0, 0);
			this.View.Name = "View";
			this.View.Padding = new System.Windows.Forms.Padding(0, 12, 0, 0);
			this.View.Size = new System.Drawing.Size(767, 80);
			this.View.TabIndex = 6;
			this.View.TabStop = false;
			// 
			// PanelInput
			// 
			this.PanelInput.Controls.Add(this.Table);
			this.PanelInput.Controls.Add(this.PanelCondition);
			this.PanelInput.Dock = System.Windows.Forms.DockStyle.Fill;
			this.PanelInput.Location = new System.Drawing.Point(0, 0);
			this.PanelInput.Margin = new System.Windows.Forms.Padding(0);
			this.PanelInput.Name = "PanelInput";
			this.PanelInput.Padding = new System.Windows.Forms.Padding(0);
			this.PanelInput.Size = new System.Drawing.Size(767, 237);
			this.PanelInput.TabIndex = 1;
			// 
			// Table
			// 
			this.Table.AutoInputMode = true;
			this.Table.BodyTextHeight = 2F;
			this.Table.ContextMenu = null;
			this.Table.ContextMenuStrip = this.ContextMenuStripMain;
			this.Table.DataRowCount = 999;
			this.Table.DisabledViewStyle = TORMETO.Controls.DisabledViewStyle.Text;
			this.Table.Dock = System.Windows.Forms.DockStyle.Fill;
			this.Table.FootTextHeight = 1F;
			this.Table.HeadContextMenu = null;
			this.Table.ImeMode = System.Windows.Forms.ImeMode.Disable;
			this.Table.InputFrameMode = true;
			this.Table.Location = new System.Drawing.Point(0, 79);
			this.Table.Margin = new System.Windows.Forms.Padding(2, 0, 2, 3);
			this.Table.Name = "Table";
			this.Table.SelectColumnsMode = true;
			this.Table.SelectedMultiArea = new System.Drawing.Rectangle[0];
			this.Table.Size = new System.Drawing.Size(767, 158);
			this.Table.TabIndex = 1;
			this.Table.VScrollAlwaysVisible = true;
			this.Table.ClickRefButton += new TORMETO.Controls.CellEventHandler(this.Table_ClickRefButton);
			this.Table.GotCellFocus += new TORMETO.Controls.CellEventHandler(this.Table_GotCellFocus);
			this.Table.ValidatingCell += new TORMETO.Controls.CancelCellEventHandler(this.Table_ValidatingCell);
			this.Table.ValidatedCell += new TORMETO.Controls.CellEventHandler(this.Table_ValidatedCell);
			this.Table.LostCellFocus += new TORMETO.Controls.CellEventHandler(this.Table_LostCellFocus);
			this.Table.EnterInputRow += new TORMETO.Controls.InputRowEventHandler(this.Table_EnterInputRow);
			this.Table.InputRowChanged += new System.EventHandler(this.Table_InputRowChanged);
			this.Table.LeaveInputRow += new TORMETO.Controls.InputRowEventHandler(this.Table_LeaveInputRow);
			this.Table.CellValueChanged += new TORMETO.Controls.EditingCellEventHandler(this.Table_CellValueChanged);
			this.Table.SpecialKeyDown += new System.EventHandler<TORMETO.Controls.SpecialKeyEventArgs>(this.Table_SpecialKeyDown);
			this.Table.DemandCellData += new TORMETO.Controls.DemandCellDataEventHandler(this.Table_DemandCellData);
			this.Table.ClickCell += new TORMETO.Controls.CellEventHandler(this.Table_ClickCell);
			this.Table.SelectedAreaChanged += new System.EventHandler(this.Table_SelectedAreaChanged);
			this.Table.PopupTipHelp += new System.EventHandler<TORMETO.Controls.TipHelpEventArgs>(this.Table_PopupTipHelp);
			this.Table.DragDrop += new System.Windows.Forms.DragEventHandler(this.Table_DragDrop);
			this.Table.DragEnter += new System.Windows.Forms.DragEventHandler(this.Table_DragEnter);
			this.Table.DragOver += new System.Windows.Forms.DragEventHandler(this.Table_DragOver);
			this.Table.DragLeave += new System.EventHandler(this.Table_DragLeave);
			// 
			// PanelCondition
			// 
			this.PanelCondition.ContextMenuStrip = this.ContextMenuStripMain;
			this.PanelCondition.Controls.Add(this.FlowLayoutPanel);
			this.PanelCondition.Controls.Add(this.CalculateInfo);
			this.PanelCondition.Dock = System.Windows.Forms.DockStyle.Top;
			this.PanelCondition.Location = new System.Drawing.Point(0, 0);
			this.PanelCondition.Margin = new System.Windows.Forms.Padding(0);
			this.PanelCondition.Name = "PanelCondition";
			this.PanelCondition.Padding = new System.Windows.Forms.Padding(0);
			this.PanelCondition.Size = new System.Drawing.Size(767, 79);
			this.PanelCondition.TabIndex = 0;
			// 
			// FlowLayoutPanel
			// 
			this.FlowLayoutPanel.AutoSize = true;
			this.FlowLayoutPanel.Controls.Add(this.CodeSetMgr);
			this.FlowLayoutPanel.Controls.Add(this.FlowLayoutPanelJournal);
			this.FlowLayoutPanel.Controls.Add(this.EDocLinkButton);
			this.FlowLayoutPanel.Location = new System.Drawing.Point(0, 0);
			this.FlowLayoutPanel.Name = "FlowLayoutPanel";
			this.FlowLayoutPanel.Size = new System.Drawing.Size(384, 70);
			this.FlowLayoutPanel.TabIndex = 0;
			// 
			// CodeSetMgr
			// 
			this.CodeSetMgr.AllowCodeTextFlags = TORMETO.Controls.AllowTextFlags.BCDKO;
			this.CodeSetMgr.AutoLabelText = true;
			this.CodeSetMgr.AutoTopMargin = false;
			this.CodeSetMgr.CodeSetType = TORMETO.Acc.UIParts.CodeSet.CodeSetTypeEnum.Mgr;
			this.CodeSetMgr.FillZeroFlag = true;
			this.CodeSetMgr.FillZeroLength = 3;
			this.CodeSetMgr.FilterCodeTextFlags = TORMETO.Controls.AllowTextFlags.Digit;
			this.FlowLayoutPanel.SetFlowBreak(this.CodeSetMgr, true);
			this.CodeSetMgr.GroupBoxVisible = false;
			this.CodeSetMgr.LimitLength = 3;
			this.CodeSetMgr.LimitUnicodeLength = 32767;
			this.CodeSetMgr.Location = new System.Drawing.Point(0, 0);
			this.CodeSetMgr.MaxCodeLength = 5;
			this.CodeSetMgr.MaxLabelLength = 14;
			this.CodeSetMgr.MaxNameLength = 42;
			this.CodeSetMgr.MessageCaption = "";
			this.CodeSetMgr.Name = "CodeSetMgr";
			this.CodeSetMgr.ProgramName = "";
			this.CodeSetMgr.Shrink1Pixel = true;
			this.CodeSetMgr.Size = new System.Drawing.Size(384, 20);
			this.CodeSetMgr.TabIndex = 0;
			this.CodeSetMgr.Text = "会計区分(&M)";
			this.CodeSetMgr.TrimEndMode = true;
			this.CodeSetMgr.TrimStartMode = true;
			this.CodeSetMgr.SelectedDataChanged += new System.EventHandler(this.CodeSetMgr_SelectedDataChanged);
			this.CodeSetMgr.Enter += new System.EventHandler(this.CodeSetMgr_Enter);
			// 
			// FlowLayoutPanelJournal
			// 
			this.FlowLayoutPanelJournal.AutoSize = true;
			this.FlowLayoutPanelJournal.Controls.Add(this.LabeledDate);
			this.FlowLayoutPanelJournal.Controls.Add(this.LabeledTextBoxDenpNum);
			this.FlowLayoutPanelJournal.Location = new System.Drawing.Point(0, 19);
			this.FlowLayoutPanelJournal.Name = "FlowLayoutPanelJournal";
			this.FlowLayoutPanelJournal.Size = new System.Drawing.Size(202, 39);
			this.FlowLayoutPanelJournal.TabIndex = 11;
			// 
			// LabeledDate
			// 
			this.LabeledDate.AccTermFrom = new System.DateTime(2007, 8, 9, 0, 0, 0, 0);
			this.LabeledDate.AccTermTo = new System.DateTime(2007, 8, 9, 0, 0, 0, 0);
			this.LabeledDate.ClientProcess = null;
			this.LabeledDate.FirstFocusItem = TORMETO.Controls.DateItemType.Day;
			this.FlowLayoutPanelJournal.SetFlowBreak(this.LabeledDate, true);
			this.LabeledDate.GengoEnabled = false;
			this.LabeledDate.Holidays = null;
			this.LabeledDate.ImeMode = System.Windows.Forms.ImeMode.Disable;
			this.LabeledDate.LabelText = "伝票日付(&D)";
			this.LabeledDate.Location = new System.Drawing.Point(0, 0);
			this.LabeledDate.MaxLabelLength = 14;
			this.LabeledDate.MessageCaption = "";
			this.LabeledDate.Name = "LabeledDate";
			this.LabeledDate.ProgramName = "";
			this.LabeledDate.Size = new System.Drawing.Size(202, 20);
			this.LabeledDate.TabIndex = 0;
			this.LabeledDate.DateChanged += new System.EventHandler(this.LabeledDate_DateChanged);
			this.LabeledDate.Enter += new System.EventHandler(this.InputControl_Enter);
			// 
			// LabeledTextBoxDenpNum
			// 
			this.LabeledTextBoxDenpNum.ClientProcess = null;
			this.LabeledTextBoxDenpNum.LabelText = "伝票番号(&N)";
			this.LabeledTextBoxDenpNum.LimitLength = 5;
			this.LabeledTextBoxDenpNum.Location = new System.Drawing.Point(0, 19);
			this.LabeledTextBoxDenpNum.MaxLabelLength = 14;
			this.LabeledTextBoxDenpNum.MaxTextLength = 7;
			this.LabeledTextBoxDenpNum.Name = "LabeledTextBoxDenpNum";
			this.LabeledTextBoxDenpNum.Size = new System.Drawing.Size(126, 20);
			this.LabeledTextBoxDenpNum.TabIndex = 1;
			this.LabeledTextBoxDenpNum.TextChanged += new System.EventHandler(this.LabeledTextBoxDenpNum_TextChanged);
			this.LabeledTextBoxDenpNum.Validating2 += new System.EventHandler<TORMETO.Controls.ValidatingEventArgs>(this.LabeledTextBoxDenpNum_Validating2);
			this.LabeledTextBoxDenpNum.Enter += new System.EventHandler(this.InputControl_Enter);
			// 
			// EDocLinkButton
			// 
			this.EDocLinkButton.DocumentCount = 0;
			this.EDocLinkButton.Location = new System.Drawing.Point(207, 25);
			this.EDocLinkButton.Margin = new System.Windows.Forms.Padding(6, 6, 3, 3);
			this.EDocLinkButton.Name = "EDocLinkButton";
			this.EDocLinkButton.Size = new System.Drawing.Size(146, 42);
			this.EDocLinkButton.TabIndex = 2;
			this.EDocLinkButton.TabStop = false;
			this.EDocLinkButton.Enter += new System.EventHandler(this.InputControl_Enter);
			// 
			// CalculateInfo
			// 
			this.CalculateInfo.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.CalculateInfo.DataRowCount = 3;
			this.CalculateInfo.Location = new System.Drawing.Point(437, 37);
			this.CalculateInfo.Margin = new System.Windows.Forms.Padding(0);
			this.CalculateInfo.Name = "CalculateInfo";
			this.CalculateInfo.Size = new System.Drawing.Size(330, 42);
			this.CalculateInfo.TabIndex = 9;
			this.CalculateInfo.TabStop = false;
			// 
			// CommandManager
			// 
			this.CommandManager.CommandItems.AddRange(new TORMETO.Controls.TormetoCommandItem[] {
            this.CommandItemSave,
            this.CommandItemBefore,
            this.CommandItemClose,
            this.CommandItemReload,
            this.CommandItemSeach,
            this.CommandItemInsert,
            this.CommandItemLineDelete,
            this.CommandItemJournalDelete,
            this.CommandItemJournalCopy,
            this.CommandItemCut,
            this.CommandItemCopy,
            this.CommandItemPaste,
            this.CommandItemLineCopy,
            this.CommandItemLinePaste,
            this.CommandItemSelectAll,
            this.CommandItemPrevious,
            this.CommandItemNext,
            this.CommandItemHojo,
            this.CommandItemNumber,
            this.CommandItemMaster,
            this.CommandItemRef,
            this.CommandItemInputSetting,
            this.CommandItemInitBuSetting,
            this.CommandItemBuGroup,
            this.CommandItemTaxDrNo,
            this.CommandItemTaxDrIn,
            this.CommandItemTaxDrOut,
            this.CommandItemTaxCrNo,
            this.CommandItemTaxCrIn,
            this.CommandItemTaxCrOut,
            this.CommandItemAuto,
            this.CommandItemLabel,
            this.CommandItemInTran,
            this.CommandItemMainMenu,
            this.CommandItemHelpIndex,
            this.CommandItemHelpSearch,
            this.CommandItemHelpKeyWord,
            this.CommandItemReserve,
            this.CommandItemNew,
            this.CommandItemJournalClass,
            this.CommandItemJournalClassBegin,
            this.CommandItemJournalClassClosing1,
            this.CommandItemJournalClassClosing2,
            this.CommandItemJournalClassClosing3,
            this.CommandItemUpdateByConfirming,
            this.CommandItemModify,
            this.CommandItemDisplaySlipStyle,
            this.CommandItemNextKickedJournal,
            this.CommandItemPrint,
            this.CommandItemPrintWhenClose,
            this.CommandItemPrintByConfirming,
            this.CommandItemInputDifference,
            this.CommandItemLineDeleteByConfirming,
            this.CommandItemZanInfo,
            this.CommandItemBatchSwitchingTax,
            this.CommandItemBuGroupChange,
            this.CommandItemPrintRefJournal});
			this.CommandManager.Parent = this;
			this.CommandManager.Command += new System.EventHandler<TORMETO.Controls.CommandItemEventArgs>(this.CommandManager_Command);
			this.CommandManager.UpdateCommandUI += new System.EventHandler<TORMETO.Controls.CommandItemEventArgs>(this.CommandManager_UpdateCommandUI);
			// 
			// CommandItemNew
			// 
			this.CommandItemNew.Enabled = false;
			// 
			// CommandItemModify
			// 
			this.CommandItemModify.Enabled = false;
			// 
			// CommandItemJournalClassBegin
			// 
			this.CommandItemJournalClassBegin.CommandName = "月初";
			// 
			// CommandItemJournalClassClosing1
			// 
			this.CommandItemJournalClassClosing1.CommandName = "決算１";
			// 
			// CommandItemJournalClassClosing2
			// 
			this.CommandItemJournalClassClosing2.CommandName = "決算２";
			// 
			// CommandItemJournalClassClosing3
			// 
			this.CommandItemJournalClassClosing3.CommandName = "決算３";
			// 
			// CommandItemHelpIndex
			// 
			this.CommandItemHelpIndex.CommandItemType = TORMETO.Controls.CommandItemType.Help;
			// 
			// CommandItemCut
			// 
			this.CommandItemCut.CommandItemType = TORMETO.Controls.CommandItemType.Cut;
			this.CommandItemCut.Enabled = false;
			// 
			// CommandItemCopy
			// 
			this.CommandItemCopy.CommandItemType = TORMETO.Controls.CommandItemType.Copy;
			this.CommandItemCopy.Enabled = false;
			// 
			// CommandItemPaste
			// 
			this.CommandItemPaste.CommandItemType = TORMETO.Controls.CommandItemType.Paste;
			this.CommandItemPaste.Enabled = false;
			// 
			// CommandItemRef
			// 
			this.CommandItemRef.CommandItemType = TORMETO.Controls.CommandItemType.Referefence;
			this.CommandItemRef.Enabled = false;
			// 
			// CommandItemHelpSearch
			// 
			this.CommandItemHelpSearch.CommandItemType = TORMETO.Controls.CommandItemType.Search;
			// 
			// CommandItemHelpKeyWord
			// 
			this.CommandItemHelpKeyWord.CommandItemType = TORMETO.Controls.CommandItemType.KeyWord;
			// 
			// MainForm
			// 
			this.AllowDrop = true;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(791, 487);
			this.Controls.Add(this.Panel);
			this.Controls.Add(this.FunctionBar);
			this.Controls.Add(this.StatusStrip);
			this.Controls.Add(this.HeaderLabel);
			this.Controls.Add(this.ToolStrip);
			this.Controls.Add(this.MenuStrip);
			this.Margin = new System.Windows.Forms.Padding(4);
			this.MinimumSize = new System.Drawing.Size(800, 524);
			this.Name = "MainForm";
			this.RefDlgHojoSupport = false;
			this.RefDlgKmkSupport = false;
			this.StateLabel = this.HeaderLabel;
			this.StatusBar = this.StatusStrip;
			this.StatusMessage = "";
			this.Text = "振替伝票入力（コクヨ式）";
			this.DragDrop += new System.Windows.Forms.DragEventHandler(this.MainForm_DragDrop);
			this.DragEnter += new System.Windows.Forms.DragEventHandler(this.MainForm_DragEnter);
			this.ContextMenuStripMain.ResumeLayout(false);
			this.ToolStrip.ResumeLayout(false);
			this.ToolStrip.PerformLayout();
			this.MenuStrip.ResumeLayout(false);
			this.MenuStrip.PerformLayout();
			this.StatusStrip.ResumeLayout(false);
			this.StatusStrip.PerformLayout();
			this.Panel.ResumeLayout(false);
			this.TableLayoutPanel.ResumeLayout(false);
			this.TableLayoutPanel.PerformLayout();
			this.PanelInput.ResumeLayout(false);
			this.PanelCondition.ResumeLayout(false);
			this.FlowLayoutPanel.ResumeLayout(false);
			this.FlowLayoutPanelJournal.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.CalculateInfo)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
    }
}
