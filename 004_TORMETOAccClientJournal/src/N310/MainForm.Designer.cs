namespace TORMETO.Acc.Client.Journal.N310
{
    /// <summary>
    /// 経理規程伝票フォーム
    /// </summary>
    public partial class MainForm : TORMETO.Acc.ClTools.JournalCommonClientBase, TORMETO.ClientTemplates.OutputClients.IOutputMainForm
    {
        /// <summary>
		/// フォームデザイナを使用するための専用メソッドです。
		/// コード エディタを使用して内容を変更しないでください。
		/// </summary>
		private void InitializeComponent() {
			this.components = new System.ComponentModel.Container();
			this.StatusStrip = new System.Windows.Forms.StatusStrip();
			this.StripStatusLabelInformation = new System.Windows.Forms.ToolStripStatusLabel();
			this.StatusLabelSelectRow = new System.Windows.Forms.ToolStripStatusLabel();
			this.HeaderLabel = new TORMETO.Acc.UIParts.Label.AccHeaderLabel();
			this.CommandManager = new TORMETO.Controls.TormetoCommandManager(this.components);
			this.CommandItemSave = new TORMETO.Controls.TormetoCommandItem();
			this.CommandItemBefore = new TORMETO.Controls.TormetoCommandItem();
			this.CommandItemClose = new TORMETO.Controls.TormetoCommandItem();
			this.CommandItemReload = new TORMETO.Controls.TormetoCommandItem();
			this.CommandItemSeach = new TORMETO.Controls.TormetoCommandItem();
			this.CommandItemInsert = new TORMETO.Controls.TormetoCommandItem();
			this.CommandItemLineDelete = new TORMETO.Controls.TormetoCommandItem();
			this.CommandItemJournalDelete = new TORMETO.Controls.TormetoCommandItem();
			this.CommandItemJournalCopy = new TORMETO.Controls.TormetoCommandItem();
			this.CommandItemCut = new TORMETO.Controls.TormetoCommandItem();
			this.CommandItemCopy = new TORMETO.Controls.TormetoCommandItem();
			this.CommandItemPaste = new TORMETO.Controls.TormetoCommandItem();
			this.CommandItemLineCopy = new TORMETO.Controls.TormetoCommandItem();
			this.CommandItemLinePaste = new TORMETO.Controls.TormetoCommandItem();
			this.CommandItemSelectAll = new TORMETO.Controls.TormetoCommandItem();
			this.CommandItemPrevious = new TORMETO.Controls.TormetoCommandItem();
			this.CommandItemNext = new TORMETO.Controls.TormetoCommandItem();
			this.CommandItemHojo = new TORMETO.Controls.TormetoCommandItem();
			this.CommandItemMaster = new TORMETO.Controls.TormetoCommandItem();
			this.CommandItemRef = new TORMETO.Controls.TormetoCommandItem();
			this.CommandItemInputSetting = new TORMETO.Controls.TormetoCommandItem();
			this.CommandItemBuGroup = new TORMETO.Controls.TormetoCommandItem();
			this.CommandItemAuto = new TORMETO.Controls.TormetoCommandItem();
			this.CommandItemLabel = new TORMETO.Controls.TormetoCommandItem();
			this.CommandItemInTran = new TORMETO.Controls.TormetoCommandItem();
			this.CommandItemMainMenu = new TORMETO.Controls.TormetoCommandItem();
			this.CommandItemHelpIndex = new TORMETO.Controls.TormetoCommandItem();
			this.CommandItemHelpSearch = new TORMETO.Controls.TormetoCommandItem();
			this.CommandItemHelpKeyWord = new TORMETO.Controls.TormetoCommandItem();
			this.CommandItemNew = new TORMETO.Controls.TormetoCommandItem();
			this.CommandItemUpdateByConfirming = new TORMETO.Controls.TormetoCommandItem();
			this.CommandItemModify = new TORMETO.Controls.TormetoCommandItem();
			this.CommandItemDisplaySlipStyle = new TORMETO.Controls.TormetoCommandItem();
			this.CommandItemNextKickedJournal = new TORMETO.Controls.TormetoCommandItem();
			this.CommandItemPrint = new TORMETO.Controls.TormetoCommandItem();
			this.CommandItemPrintWhenClose = new TORMETO.Controls.TormetoCommandItem();
			this.CommandItemPrintByConfirming = new TORMETO.Controls.TormetoCommandItem();
			this.CommandItemLineDeleteByConfirming = new TORMETO.Controls.TormetoCommandItem();
			this.CommandItemZanInfo = new TORMETO.Controls.TormetoCommandItem();
			this.CommandItemBuGroupChange = new TORMETO.Controls.TormetoCommandItem();
			this.CommandItemDrCrChange = new TORMETO.Controls.TormetoCommandItem();
			this.CommandItemPrintRefJournal = new TORMETO.Controls.TormetoCommandItem();
			this.CommandItemTaxNo = new TORMETO.Controls.TormetoCommandItem();
			this.CommandItemTaxIn = new TORMETO.Controls.TormetoCommandItem();
			this.CommandItemTaxOut = new TORMETO.Controls.TormetoCommandItem();
			this.ToolStripButtonClose = new System.Windows.Forms.ToolStripButton();
			this.ToolStripSeparator20 = new System.Windows.Forms.ToolStripSeparator();
			this.ToolStripButtonSave = new System.Windows.Forms.ToolStripButton();
			this.ToolStripSeparator17 = new System.Windows.Forms.ToolStripSeparator();
			this.ToolStripButtonPrint = new System.Windows.Forms.ToolStripButton();
			this.ToolStripSeparator21 = new System.Windows.Forms.ToolStripSeparator();
			this.ToolStripButtonReload = new System.Windows.Forms.ToolStripButton();
			this.ToolStripSeparator23 = new System.Windows.Forms.ToolStripSeparator();
			this.ToolStripButtonNew = new System.Windows.Forms.ToolStripButton();
			this.ToolStripButtonModify = new System.Windows.Forms.ToolStripButton();
			this.ToolStripButtonBefore = new System.Windows.Forms.ToolStripButton();
			this.ToolStripSeparator26 = new System.Windows.Forms.ToolStripSeparator();
			this.ToolStripButtonPrevious = new System.Windows.Forms.ToolStripButton();
			this.ToolStripButtonNext = new System.Windows.Forms.ToolStripButton();
			this.ToolStripSeparator22 = new System.Windows.Forms.ToolStripSeparator();
			this.ToolStripButtonSerch = new System.Windows.Forms.ToolStripButton();
			this.ToolStripSeparator24 = new System.Windows.Forms.ToolStripSeparator();
			this.ToolStripButtonInsert = new System.Windows.Forms.ToolStripButton();
			this.ToolStripButtonLineDelete = new System.Windows.Forms.ToolStripButton();
			this.ToolStripButtonJournalDelete = new System.Windows.Forms.ToolStripButton();
			this.ToolStripButtonJournalCopy = new System.Windows.Forms.ToolStripButton();
			this.ToolStripSeparator37 = new System.Windows.Forms.ToolStripSeparator();
			this.ToolStripDropDownButtonTax = new System.Windows.Forms.ToolStripDropDownButton();
			this.ToolStripDropDownButtonTaxItemNo = new System.Windows.Forms.ToolStripMenuItem();
			this.ToolStripDropDownButtonTaxItemIn = new System.Windows.Forms.ToolStripMenuItem();
			this.ToolStripDropDownButtonTaxItemOut = new System.Windows.Forms.ToolStripMenuItem();
			this.ToolStripSeparator39 = new System.Windows.Forms.ToolStripSeparator();
			this.ToolStripButtonMaster = new System.Windows.Forms.ToolStripButton();
			this.ToolStripSeparator29 = new System.Windows.Forms.ToolStripSeparator();
			this.ToolStripButtonAuto = new System.Windows.Forms.ToolStripButton();
			this.ToolStripSeparator30 = new System.Windows.Forms.ToolStripSeparator();
			this.ToolStripButtonLabel = new System.Windows.Forms.ToolStripButton();
			this.ToolStripSeparator31 = new System.Windows.Forms.ToolStripSeparator();
			this.ToolStripButtonInTran = new System.Windows.Forms.ToolStripButton();
			this.ToolStripSeparator43 = new System.Windows.Forms.ToolStripSeparator();
			this.ToolStripButtonZanInfo = new System.Windows.Forms.ToolStripButton();
			this.ToolStripSeparator46 = new System.Windows.Forms.ToolStripSeparator();
			this.ToolStripButtonHelp = new System.Windows.Forms.ToolStripButton();
			this.FileMenuItemPrint = new System.Windows.Forms.ToolStripMenuItem();
			this.FileMenu = new System.Windows.Forms.ToolStripMenuItem();
			this.FileMenuItemSave = new System.Windows.Forms.ToolStripMenuItem();
			this.ToolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
			this.FileMenuItemPrintRefJournal = new System.Windows.Forms.ToolStripMenuItem();
			this.ToolStripSeparator13 = new System.Windows.Forms.ToolStripSeparator();
			this.FileMenuItemClose = new System.Windows.Forms.ToolStripMenuItem();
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
			this.EditMenuItemSerch = new System.Windows.Forms.ToolStripMenuItem();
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
			this.ToolStripSeparator10 = new System.Windows.Forms.ToolStripSeparator();
			this.EditMenuItemMaster = new System.Windows.Forms.ToolStripMenuItem();
			this.ToolStripSeparator11 = new System.Windows.Forms.ToolStripSeparator();
			this.EditMenuItemRef = new System.Windows.Forms.ToolStripMenuItem();
			this.SettingMenu = new System.Windows.Forms.ToolStripMenuItem();
			this.SettingMenuItemInputSetting = new System.Windows.Forms.ToolStripMenuItem();
			this.SettingMenuItemBuGroupChange = new System.Windows.Forms.ToolStripMenuItem();
			this.ToolStripSeparator14 = new System.Windows.Forms.ToolStripSeparator();
			this.SettingMenuItemAuto = new System.Windows.Forms.ToolStripMenuItem();
			this.ToolStripSeparator15 = new System.Windows.Forms.ToolStripSeparator();
			this.SettingMenuItemLabel = new System.Windows.Forms.ToolStripMenuItem();
			this.ToolStripSeparator44 = new System.Windows.Forms.ToolStripSeparator();
			this.SettingMenuItemInTran = new System.Windows.Forms.ToolStripMenuItem();
			this.ToolStripSeparator40 = new System.Windows.Forms.ToolStripSeparator();
			this.SettingMenuItemDrCrChange = new System.Windows.Forms.ToolStripMenuItem();
			this.ToolStripSeparatorJournalClass = new System.Windows.Forms.ToolStripSeparator();
			this.SettingMenuItemTax = new System.Windows.Forms.ToolStripMenuItem();
			this.SettingMenuTaxMenuItemNo = new System.Windows.Forms.ToolStripMenuItem();
			this.SettingMenuTaxMenuItemIn = new System.Windows.Forms.ToolStripMenuItem();
			this.SettingMenuTaxMenuItemOut = new System.Windows.Forms.ToolStripMenuItem();
			this.ToolStripSeparator42 = new System.Windows.Forms.ToolStripSeparator();
			this.SettingMenuItemPrintWhenClose = new System.Windows.Forms.ToolStripMenuItem();
			this.ToolStripSeparator19 = new System.Windows.Forms.ToolStripSeparator();
			this.SettingMenuItemIsUpdateByConfirming = new System.Windows.Forms.ToolStripMenuItem();
			this.SettingMenuItemPrintByConfirming = new System.Windows.Forms.ToolStripMenuItem();
			this.SettingMenuItemLineDeleteByConfirming = new System.Windows.Forms.ToolStripMenuItem();
			this.ViewMenu = new System.Windows.Forms.ToolStripMenuItem();
			this.ViewMenuItemMainMenu = new System.Windows.Forms.ToolStripMenuItem();
			this.ToolStripSeparator45 = new System.Windows.Forms.ToolStripSeparator();
			this.ViewMenuItemZanInfo = new System.Windows.Forms.ToolStripMenuItem();
			this.HelpMenu = new System.Windows.Forms.ToolStripMenuItem();
			this.HelpMenuItemIndex = new System.Windows.Forms.ToolStripMenuItem();
			this.HelpMenuItemSerch = new System.Windows.Forms.ToolStripMenuItem();
			this.HelpMenuItemKeyWord = new System.Windows.Forms.ToolStripMenuItem();
			this.ContextMenuItemSave = new System.Windows.Forms.ToolStripMenuItem();
			this.ToolStripSeparator32 = new System.Windows.Forms.ToolStripSeparator();
			this.ContextMenuItemSerch = new System.Windows.Forms.ToolStripMenuItem();
			this.ToolStripSeparator33 = new System.Windows.Forms.ToolStripSeparator();
			this.ContextMenuItemBefore = new System.Windows.Forms.ToolStripMenuItem();
			this.ToolStripSeparator36 = new System.Windows.Forms.ToolStripSeparator();
			this.ContextMenuItemInsert = new System.Windows.Forms.ToolStripMenuItem();
			this.ContextMenuItemLineDelete = new System.Windows.Forms.ToolStripMenuItem();
			this.ToolStripSeparator34 = new System.Windows.Forms.ToolStripSeparator();
			this.ContextMenuItemLineCopy = new System.Windows.Forms.ToolStripMenuItem();
			this.ContextMenuItemLinePaste = new System.Windows.Forms.ToolStripMenuItem();
			this.ContextMenuItemSelectAll = new System.Windows.Forms.ToolStripMenuItem();
			this.ToolStripSeparator38 = new System.Windows.Forms.ToolStripSeparator();
			this.ContextMenuItemLabel = new System.Windows.Forms.ToolStripMenuItem();
			this.ToolStripSeparator47 = new System.Windows.Forms.ToolStripSeparator();
			this.ContextMenuItemInTran = new System.Windows.Forms.ToolStripMenuItem();
			this.ToolStripSeparator48 = new System.Windows.Forms.ToolStripSeparator();
			this.ContextMenuItemZanInfo = new System.Windows.Forms.ToolStripMenuItem();
			this.FunctionCommandPrint = new TORMETO.Controls.TormetoFunctionCommand();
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
			this.FunctionCommandMainMenu = new TORMETO.Controls.TormetoFunctionCommand();
			this.FunctionCommandModify = new TORMETO.Controls.TormetoFunctionCommand();
			this.FunctionCommandDrCrChange = new TORMETO.Controls.TormetoFunctionCommand();
			this.ToolStripButtonDrCrChange = new System.Windows.Forms.ToolStripButton();
			this.ToolStripSeparator9 = new System.Windows.Forms.ToolStripSeparator();
			this.ToolStripButtonPrintRefJournal = new System.Windows.Forms.ToolStripButton();
			this.FunctionCommandPrintRefJournal = new TORMETO.Controls.TormetoFunctionCommand();
			this.ToolStrip = new System.Windows.Forms.ToolStrip();
			this.MenuStrip = new System.Windows.Forms.MenuStrip();
			this.ContextMenuStripMain = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.FunctionBar = new TORMETO.Controls.TormetoFunctionBar();
			this.PanelInput = new TORMETO.Controls.TormetoPanel();
			this.Table = new TORMETO.Acc.Client.Journal.N310.N310TormetoTable();
			this.PanelCondition = new TORMETO.Controls.TormetoPanel();
			this.FlowLayoutPanelJournal = new TORMETO.Controls.TormetoFlowLayoutPanel();
			this.CodeSetMgr = new TORMETO.Acc.UIParts.CodeSet.AccCodeSet();
			this.LabeledDate = new TORMETO.Acc.UIParts.Date.AccLabeledDate();
			this.LabeledTextBoxDenpNum = new TORMETO.Controls.TormetoLabeledTextBox();
			this.CodeSetService = new TORMETO.Acc.UIParts.CodeSet.AccCodeSet();
			this.FlowLayoutPanelKmk = new TORMETO.Controls.TormetoFlowLayoutPanel();
			this.CodeSettingDr = new TORMETO.Acc.UIParts.CondSetting.AccLabeledCodeSetting();
			this.CodeSettingCr = new TORMETO.Acc.UIParts.CondSetting.AccLabeledCodeSetting();
			this.CalculateInfo = new TORMETO.Acc.UIParts.CalculateInfo.AccCalculateInfo();
			this.FlowLayoutPanel = new TORMETO.Controls.TormetoFlowLayoutPanel();
			this.TableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
			this.View = new TORMETO.Acc.ClTools.BudgetBalanceView();
			this.Panel = new TORMETO.Controls.TormetoPanel();
			this.StatusStrip.SuspendLayout();
			this.ToolStrip.SuspendLayout();
			this.MenuStrip.SuspendLayout();
			this.ContextMenuStripMain.SuspendLayout();
			this.PanelInput.SuspendLayout();
			this.PanelCondition.SuspendLayout();
			this.FlowLayoutPanelJournal.SuspendLayout();
			this.FlowLayoutPanelKmk.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.CalculateInfo)).BeginInit();
			this.TableLayoutPanel.SuspendLayout();
			this.Panel.SuspendLayout();
			this.SuspendLayout();
			// 
			// StatusStrip
			// 
			this.StatusStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.StripStatusLabelInformation,
            this.StatusLabelSelectRow});
			this.StatusStrip.Location = new System.Drawing.Point(0, 540);
			this.StatusStrip.Name = "StatusStrip";
			this.StatusStrip.Size = new System.Drawing.Size(1275, 23);
			this.StatusStrip.TabIndex = 8;
			this.CommandManager.SetCommandItem(this.StripStatusLabelInformation, null);
			this.StripStatusLabelInformation.Name = "StripStatusLabelInformation";
			this.StripStatusLabelInformation.Size = new System.Drawing.Size(1211, 18);
			this.StripStatusLabelInformation.Spring = true;
			this.StripStatusLabelInformation.Text = " ";
			this.StripStatusLabelInformation.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.CommandManager.SetCommandItem(this.StatusLabelSelectRow, null);
			this.StatusLabelSelectRow.Name = "StatusLabelSelectRow";
			this.StatusLabelSelectRow.Size = new System.Drawing.Size(49, 18);
			this.StatusLabelSelectRow.Text = "1 / 999";
			// 
			// HeaderLabel
			// 
			this.HeaderLabel.BackColor = System.Drawing.SystemColors.Control;
			this.HeaderLabel.Location = new System.Drawing.Point(0, 71);
			this.HeaderLabel.Name = "HeaderLabel";
			this.HeaderLabel.Size = new System.Drawing.Size(1275, 22);
			this.HeaderLabel.State = TORMETO.Acc.UIParts.Label.LabelStateType.DataHold;
			this.HeaderLabel.TabIndex = 9;
			this.HeaderLabel.TabStop = false;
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
            this.CommandItemMaster,
            this.CommandItemRef,
            this.CommandItemInputSetting,
            this.CommandItemBuGroup,
            this.CommandItemAuto,
            this.CommandItemLabel,
            this.CommandItemInTran,
            this.CommandItemMainMenu,
            this.CommandItemHelpIndex,
            this.CommandItemHelpSearch,
            this.CommandItemHelpKeyWord,
            this.CommandItemNew,
            this.CommandItemUpdateByConfirming,
            this.CommandItemModify,
            this.CommandItemDisplaySlipStyle,
            this.CommandItemNextKickedJournal,
            this.CommandItemPrint,
            this.CommandItemPrintWhenClose,
            this.CommandItemPrintByConfirming,
            this.CommandItemLineDeleteByConfirming,
            this.CommandItemZanInfo,
            this.CommandItemBuGroupChange,
            this.CommandItemDrCrChange,
            this.CommandItemPrintRefJournal,
            this.CommandItemTaxNo,
            this.CommandItemTaxIn,
            this.CommandItemTaxOut});
			this.CommandManager.Parent = this;
			this.CommandManager.Command += new System.EventHandler<TORMETO.Controls.CommandItemEventArgs>(this.CommandManager_Command);
			this.CommandManager.UpdateCommandUI += new System.EventHandler<TORMETO.Controls.CommandItemEventArgs>(this.CommandManager_UpdateCommandUI);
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
			this.CommandItemRef.CommandItemType = TORMETO.Controls.CommandItemType.Reference;
			this.CommandItemRef.Enabled = false;
			// 
			// CommandItemHelpIndex
			// 
			this.CommandItemHelpIndex.CommandItemType = TORMETO.Controls.CommandItemType.HelpIndex;
			// 
			// CommandItemHelpSearch
			// 
			this.CommandItemHelpSearch.CommandItemType = TORMETO.Controls.CommandItemType.HelpSearch;
			//
			// CommandItemHelpKeyword
			//
			this.CommandItemHelpKeyWord.CommandItemType = TORMETO.Controls.CommandItemType.HelpKeyword;

			// CommandItemNew
			// 
			this.CommandItemNew.Enabled = false;
			// 
			// CommandItemModify
			// 
			this.CommandItemModify.Enabled = false;
			//
			// ToolStripButtonClose
			// 
			this.CommandManager.SetCommandItem(this.ToolStripButtonClose, this.CommandItemClose);
			this.ToolStripButtonClose.Image = global::TORMETO.Acc.Client.Journal.Properties.Resources.File_閉じる;
			this.ToolStripButtonClose.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			this.ToolStripButtonClose.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.ToolStripButtonClose.Name = "ToolStripButtonClose";
			this.ToolStripButtonClose.Size = new System.Drawing.Size(48, 42);
			this.ToolStripButtonClose.Text = "閉じる";
			this.ToolStripButtonClose.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
			// 
			// ToolStripSeparator20
			// 
			this.CommandManager.SetCommandItem(this.ToolStripSeparator20, null);
			this.ToolStripSeparator20.Name = "ToolStripSeparator20";
			this.ToolStripSeparator20.Size = new System.Drawing.Size(6, 45);
			// 
			// ToolStripButtonSave
			// 
			this.CommandManager.SetCommandItem(this.ToolStripButtonSave, this.CommandItemSave);
			this.ToolStripButtonSave.Image = global::TORMETO.Acc.Client.Journal.Properties.Resources.File_登録;
			this.ToolStripButtonSave.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			this.ToolStripButtonSave.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.ToolStripButtonSave.Name = "ToolStripButtonSave";
			this.ToolStripButtonSave.Size = new System.Drawing.Size(36, 42);
			this.ToolStripButtonSave.Text = "登録";
			this.ToolStripButtonSave.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
			// 
			// ToolStripSeparator17
			// 
			this.CommandManager.SetCommandItem(this.ToolStripSeparator17, null);
			this.ToolStripSeparator17.Name = "ToolStripSeparator17";
			this.ToolStripSeparator17.Size = new System.Drawing.Size(6, 45);
			// 
			// ToolStripButtonPrint
			// 
			this.CommandManager.SetCommandItem(this.ToolStripButtonPrint, this.CommandItemPrint);
			this.ToolStripButtonPrint.Image = global::TORMETO.Acc.Client.Journal.Properties.Resources.Print_印刷;
			this.ToolStripButtonPrint.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			this.ToolStripButtonPrint.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.ToolStripButtonPrint.Name = "ToolStripButtonPrint";
			this.ToolStripButtonPrint.Size = new System.Drawing.Size(48, 42);
			this.ToolStripButtonPrint.Text = "印刷等";
			this.ToolStripButtonPrint.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
			// 
			// ToolStripSeparator21
			// 
			this.CommandManager.SetCommandItem(this.ToolStripSeparator21, null);
			this.ToolStripSeparator21.Name = "ToolStripSeparator21";
			this.ToolStripSeparator21.Size = new System.Drawing.Size(6, 45);
			// 
			// ToolStripButtonReload
			// 
			this.CommandManager.SetCommandItem(this.ToolStripButtonReload, this.CommandItemReload);
			this.ToolStripButtonReload.Image = global::TORMETO.Acc.Client.Journal.Properties.Resources.Edit_最新;
			this.ToolStripButtonReload.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			this.ToolStripButtonReload.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.ToolStripButtonReload.Name = "ToolStripButtonReload";
			this.ToolStripButtonReload.Size = new System.Drawing.Size(36, 42);
			this.ToolStripButtonReload.Text = "最新";
			this.ToolStripButtonReload.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
			// 
			// ToolStripSeparator23
			// 
			this.CommandManager.SetCommandItem(this.ToolStripSeparator23, null);
			this.ToolStripSeparator23.Name = "ToolStripSeparator23";
			this.ToolStripSeparator23.Size = new System.Drawing.Size(6, 45);
			// 
			// ToolStripButtonNew
			// 
			this.CommandManager.SetCommandItem(this.ToolStripButtonNew, this.CommandItemNew);
			this.ToolStripButtonNew.Enabled = false;
			this.ToolStripButtonNew.Image = global::TORMETO.Acc.Client.Journal.Properties.Resources.Edit_新規;
			this.ToolStripButtonNew.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			this.ToolStripButtonNew.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.ToolStripButtonNew.Name = "ToolStripButtonNew";
			this.ToolStripButtonNew.Size = new System.Drawing.Size(36, 42);
			this.ToolStripButtonNew.Text = "新規";
			this.ToolStripButtonNew.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
			// 
			// ToolStripButtonModify
			// 
			this.CommandManager.SetCommandItem(this.ToolStripButtonModify, this.CommandItemModify);
			this.ToolStripButtonModify.Enabled = false;
			this.ToolStripButtonModify.Image = global::TORMETO.Acc.Client.Journal.Properties.Resources.Edit_修正;
			this.ToolStripButtonModify.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			this.ToolStripButtonModify.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.ToolStripButtonModify.Name = "ToolStripButtonModify";
			this.ToolStripButtonModify.Size = new System.Drawing.Size(36, 42);
			this.ToolStripButtonModify.Text = "修正";
			this.ToolStripButtonModify.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
			// 
			// ToolStripButtonBefore
			// 
			this.CommandManager.SetCommandItem(this.ToolStripButtonBefore, this.CommandItemBefore);
			this.ToolStripButtonBefore.Image = global::TORMETO.Acc.Client.Journal.Properties.Resources.Edit_入力前;
			this.ToolStripButtonBefore.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			this.ToolStripButtonBefore.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.ToolStripButtonBefore.Name = "ToolStripButtonBefore";
			this.ToolStripButtonBefore.Size = new System.Drawing.Size(48, 42);
			this.ToolStripButtonBefore.Text = "入力前";
			this.ToolStripButtonBefore.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
			// 
			// ToolStripSeparator26
			// 
			this.CommandManager.SetCommandItem(this.ToolStripSeparator26, null);
			this.ToolStripSeparator26.Name = "ToolStripSeparator26";
			this.ToolStripSeparator26.Size = new System.Drawing.Size(6, 45);
			// 
			// ToolStripButtonPrevious
			// 
			this.CommandManager.SetCommandItem(this.ToolStripButtonPrevious, this.CommandItemPrevious);
			this.ToolStripButtonPrevious.Image = global::TORMETO.Acc.Client.Journal.Properties.Resources.Move_前伝票;
			this.ToolStripButtonPrevious.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			this.ToolStripButtonPrevious.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.ToolStripButtonPrevious.Name = "ToolStripButtonPrevious";
			this.ToolStripButtonPrevious.Size = new System.Drawing.Size(48, 42);
			this.ToolStripButtonPrevious.Text = "前伝票";
			this.ToolStripButtonPrevious.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
			// 
			// ToolStripButtonNext
			// 
			this.CommandManager.SetCommandItem(this.ToolStripButtonNext, this.CommandItemNext);
			this.ToolStripButtonNext.Image = global::TORMETO.Acc.Client.Journal.Properties.Resources.Move_次伝票;
			this.ToolStripButtonNext.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			this.ToolStripButtonNext.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.ToolStripButtonNext.Name = "ToolStripButtonNext";
			this.ToolStripButtonNext.Size = new System.Drawing.Size(48, 42);
			this.ToolStripButtonNext.Text = "次伝票";
			this.ToolStripButtonNext.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
			// 
			// ToolStripSeparator22
			// 
			this.CommandManager.SetCommandItem(this.ToolStripSeparator22, null);
			this.ToolStripSeparator22.Name = "ToolStripSeparator22";
			this.ToolStripSeparator22.Size = new System.Drawing.Size(6, 45);
			// 
			// ToolStripButtonSerch
			// 
			this.CommandManager.SetCommandItem(this.ToolStripButtonSerch, this.CommandItemSeach);
			this.ToolStripButtonSerch.Image = global::TORMETO.Acc.Client.Journal.Properties.Resources.Edit_検索;
			this.ToolStripButtonSerch.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			this.ToolStripButtonSerch.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.ToolStripButtonSerch.Name = "ToolStripButtonSerch";
			this.ToolStripButtonSerch.Size = new System.Drawing.Size(36, 42);
			this.ToolStripButtonSerch.Text = "検索";
			this.ToolStripButtonSerch.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
			// 
			// ToolStripSeparator24
			// 
			this.CommandManager.SetCommandItem(this.ToolStripSeparator24, null);
			this.ToolStripSeparator24.Name = "ToolStripSeparator24";
			this.ToolStripSeparator24.Size = new System.Drawing.Size(6, 45);
			// 
			// ToolStripButtonInsert
			// 
			this.CommandManager.SetCommandItem(this.ToolStripButtonInsert, this.CommandItemInsert);
			this.ToolStripButtonInsert.Image = global::TORMETO.Acc.Client.Journal.Properties.Resources.Edit_行挿入;
			this.ToolStripButtonInsert.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			this.ToolStripButtonInsert.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.ToolStripButtonInsert.Name = "ToolStripButtonInsert";
			this.ToolStripButtonInsert.Size = new System.Drawing.Size(48, 42);
			this.ToolStripButtonInsert.Text = "行挿入";
			this.ToolStripButtonInsert.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
			// 
			// ToolStripButtonLineDelete
			// 
			this.CommandManager.SetCommandItem(this.ToolStripButtonLineDelete, this.CommandItemLineDelete);
			this.ToolStripButtonLineDelete.Image = global::TORMETO.Acc.Client.Journal.Properties.Resources.Edit_行削除;
			this.ToolStripButtonLineDelete.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			this.ToolStripButtonLineDelete.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.ToolStripButtonLineDelete.Name = "ToolStripButtonLineDelete";
			this.ToolStripButtonLineDelete.Size = new System.Drawing.Size(48, 42);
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
			this.ToolStripButtonJournalDelete.Size = new System.Drawing.Size(60, 42);
			this.ToolStripButtonJournalDelete.Text = "伝票削除";
			this.ToolStripButtonJournalDelete.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
			// 
			// ToolStripButtonJournalCopy
			// 
			this.CommandManager.SetCommandItem(this.ToolStripButtonJournalCopy, this.CommandItemJournalCopy);
			this.ToolStripButtonJournalCopy.Image = global::TORMETO.Acc.Client.Journal.Properties.Resources.Edit_複写;
			this.ToolStripButtonJournalCopy.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			this.ToolStripButtonJournalCopy.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.ToolStripButtonJournalCopy.Name = "ToolStripButtonJournalCopy";
			this.ToolStripButtonJournalCopy.Size = new System.Drawing.Size(36, 42);
			this.ToolStripButtonJournalCopy.Text = "複写";
			this.ToolStripButtonJournalCopy.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
			// 
			// ToolStripSeparator37
			// 
			this.CommandManager.SetCommandItem(this.ToolStripSeparator37, null);
			this.ToolStripSeparator37.Name = "ToolStripSeparator37";
			this.ToolStripSeparator37.Size = new System.Drawing.Size(6, 45);
			// 
			// ToolStripDropDownButtonTax
			// 
			this.CommandManager.SetCommandItem(this.ToolStripDropDownButtonTax, null);
			this.ToolStripDropDownButtonTax.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ToolStripDropDownButtonTaxItemNo,
            this.ToolStripDropDownButtonTaxItemIn,
            this.ToolStripDropDownButtonTaxItemOut});
			this.ToolStripDropDownButtonTax.Image = global::TORMETO.Acc.Client.Journal.Properties.Resources.Acc_税計算;
			this.ToolStripDropDownButtonTax.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			this.ToolStripDropDownButtonTax.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.ToolStripDropDownButtonTax.Name = "ToolStripDropDownButtonTax";
			this.ToolStripDropDownButtonTax.Size = new System.Drawing.Size(57, 42);
			this.ToolStripDropDownButtonTax.Text = "税計算";
			this.ToolStripDropDownButtonTax.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
			// 
			// ToolStripDropDownButtonTaxItemNo
			// 
			this.ToolStripDropDownButtonTaxItemNo.CheckOnClick = true;
			this.CommandManager.SetCommandItem(this.ToolStripDropDownButtonTaxItemNo, this.CommandItemTaxNo);
			this.ToolStripDropDownButtonTaxItemNo.Name = "ToolStripDropDownButtonTaxItemNo";
			this.ToolStripDropDownButtonTaxItemNo.Size = new System.Drawing.Size(148, 22);
			this.ToolStripDropDownButtonTaxItemNo.Text = "税計算しない";
			// 
			// ToolStripDropDownButtonTaxItemIn
			// 
			this.ToolStripDropDownButtonTaxItemIn.CheckOnClick = true;
			this.CommandManager.SetCommandItem(this.ToolStripDropDownButtonTaxItemIn, this.CommandItemTaxIn);
			this.ToolStripDropDownButtonTaxItemIn.Name = "ToolStripDropDownButtonTaxItemIn";
			this.ToolStripDropDownButtonTaxItemIn.Size = new System.Drawing.Size(148, 22);
			this.ToolStripDropDownButtonTaxItemIn.Text = "内税自動計算";
			// 
			// ToolStripDropDownButtonTaxItemOut
			// 
			this.ToolStripDropDownButtonTaxItemOut.CheckOnClick = true;
			this.CommandManager.SetCommandItem(this.ToolStripDropDownButtonTaxItemOut, this.CommandItemTaxOut);
			this.ToolStripDropDownButtonTaxItemOut.Name = "ToolStripDropDownButtonTaxItemOut";
			this.ToolStripDropDownButtonTaxItemOut.Size = new System.Drawing.Size(148, 22);
			this.ToolStripDropDownButtonTaxItemOut.Text = "外税自動計算";
			// 
			// ToolStripSeparator39
			// 
			this.CommandManager.SetCommandItem(this.ToolStripSeparator39, null);
			this.ToolStripSeparator39.Name = "ToolStripSeparator39";
			this.ToolStripSeparator39.Size = new System.Drawing.Size(6, 45);
			// 
			// ToolStripButtonMaster
			// 
			this.CommandManager.SetCommandItem(this.ToolStripButtonMaster, this.CommandItemMaster);
			this.ToolStripButtonMaster.Image = global::TORMETO.Acc.Client.Journal.Properties.Resources.Kick_マスター;
			this.ToolStripButtonMaster.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			this.ToolStripButtonMaster.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.ToolStripButtonMaster.Name = "ToolStripButtonMaster";
			this.ToolStripButtonMaster.Size = new System.Drawing.Size(60, 42);
			this.ToolStripButtonMaster.Text = "ﾏｽﾀｰ登録";
			this.ToolStripButtonMaster.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
			// 
			// ToolStripSeparator29
			// 
			this.CommandManager.SetCommandItem(this.ToolStripSeparator29, null);
			this.ToolStripSeparator29.Name = "ToolStripSeparator29";
			this.ToolStripSeparator29.Size = new System.Drawing.Size(6, 45);
			// 
			// ToolStripButtonAuto
			// 
			this.CommandManager.SetCommandItem(this.ToolStripButtonAuto, this.CommandItemAuto);
			this.ToolStripButtonAuto.Image = global::TORMETO.Acc.Client.Journal.Properties.Resources.Acc_自動仕訳;
			this.ToolStripButtonAuto.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			this.ToolStripButtonAuto.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.ToolStripButtonAuto.Name = "ToolStripButtonAuto";
			this.ToolStripButtonAuto.Size = new System.Drawing.Size(60, 42);
			this.ToolStripButtonAuto.Text = "自動仕訳";
			this.ToolStripButtonAuto.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
			// 
			// ToolStripSeparator30
			// 
			this.CommandManager.SetCommandItem(this.ToolStripSeparator30, null);
			this.ToolStripSeparator30.Name = "ToolStripSeparator30";
			this.ToolStripSeparator30.Size = new System.Drawing.Size(6, 45);
			// 
			// ToolStripButtonLabel
			// 
			this.CommandManager.SetCommandItem(this.ToolStripButtonLabel, this.CommandItemLabel);
			this.ToolStripButtonLabel.Image = global::TORMETO.Acc.Client.Journal.Properties.Resources.Attr_フセン;
			this.ToolStripButtonLabel.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			this.ToolStripButtonLabel.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.ToolStripButtonLabel.Name = "ToolStripButtonLabel";
			this.ToolStripButtonLabel.Size = new System.Drawing.Size(48, 42);
			this.ToolStripButtonLabel.Text = "フセン";
			this.ToolStripButtonLabel.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
			// 
			// ToolStripSeparator31
			// 
			this.CommandManager.SetCommandItem(this.ToolStripSeparator31, null);
			this.ToolStripSeparator31.Name = "ToolStripSeparator31";
			this.ToolStripSeparator31.Size = new System.Drawing.Size(6, 45);
			// 
			// ToolStripButtonInTran
			// 
			this.CommandManager.SetCommandItem(this.ToolStripButtonInTran, this.CommandItemInTran);
			this.ToolStripButtonInTran.Image = global::TORMETO.Acc.Client.Journal.Properties.Resources.Acc_内部取引区分;
			this.ToolStripButtonInTran.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			this.ToolStripButtonInTran.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.ToolStripButtonInTran.Name = "ToolStripButtonInTran";
			this.ToolStripButtonInTran.Size = new System.Drawing.Size(60, 42);
			this.ToolStripButtonInTran.Text = "内部取引";
			this.ToolStripButtonInTran.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
			// 
			// ToolStripSeparator43
			// 
			this.CommandManager.SetCommandItem(this.ToolStripSeparator43, null);
			this.ToolStripSeparator43.Name = "ToolStripSeparator43";
			this.ToolStripSeparator43.Size = new System.Drawing.Size(6, 45);
			// 
			// ToolStripButtonZanInfo
			// 
			this.CommandManager.SetCommandItem(this.ToolStripButtonZanInfo, this.CommandItemZanInfo);
			this.ToolStripButtonZanInfo.Image = global::TORMETO.Acc.Client.Journal.Properties.Resources.Acc_管理仕訳;
			this.ToolStripButtonZanInfo.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			this.ToolStripButtonZanInfo.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.ToolStripButtonZanInfo.Name = "ToolStripButtonZanInfo";
			this.ToolStripButtonZanInfo.Size = new System.Drawing.Size(60, 42);
			this.ToolStripButtonZanInfo.Text = "予算残高";
			this.ToolStripButtonZanInfo.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
			// 
			// ToolStripSeparator46
			// 
			this.CommandManager.SetCommandItem(this.ToolStripSeparator46, null);
			this.ToolStripSeparator46.Name = "ToolStripSeparator46";
			this.ToolStripSeparator46.Size = new System.Drawing.Size(6, 45);
			// 
			// ToolStripButtonHelp
			// 
			this.CommandManager.SetCommandItem(this.ToolStripButtonHelp, this.CommandItemHelpIndex);
			this.ToolStripButtonHelp.Image = global::TORMETO.Acc.Client.Journal.Properties.Resources.Help_ヘルプ;
			this.ToolStripButtonHelp.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			this.ToolStripButtonHelp.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.ToolStripButtonHelp.Name = "ToolStripButtonHelp";
			this.ToolStripButtonHelp.Size = new System.Drawing.Size(48, 42);
			this.ToolStripButtonHelp.Text = "ヘルプ";
			this.ToolStripButtonHelp.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
			// 
			// FileMenuItemPrint
			// 
			this.CommandManager.SetCommandItem(this.FileMenuItemPrint, this.CommandItemPrint);
			this.FileMenuItemPrint.Name = "FileMenuItemPrint";
			this.FileMenuItemPrint.ShortcutKeys = System.Windows.Forms.Keys.F9;
			this.FileMenuItemPrint.Size = new System.Drawing.Size(238, 22);
			this.FileMenuItemPrint.Text = "印刷等(&P)...";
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
			this.FileMenu.Size = new System.Drawing.Size(85, 22);
			this.FileMenu.Text = "ファイル(&F)";
			// 
			// FileMenuItemSave
			// 
			this.CommandManager.SetCommandItem(this.FileMenuItemSave, this.CommandItemSave);
			this.FileMenuItemSave.Name = "FileMenuItemSave";
			this.FileMenuItemSave.ShortcutKeys = System.Windows.Forms.Keys.F12;
			this.FileMenuItemSave.Size = new System.Drawing.Size(238, 22);
			this.FileMenuItemSave.Text = "登録(&S)";
			// 
			// ToolStripSeparator1
			// 
			this.CommandManager.SetCommandItem(this.ToolStripSeparator1, null);
			this.ToolStripSeparator1.Name = "ToolStripSeparator1";
			this.ToolStripSeparator1.Size = new System.Drawing.Size(235, 6);
			// 
			// FileMenuItemPrintRefJournal
			// 
			this.CommandManager.SetCommandItem(this.FileMenuItemPrintRefJournal, this.CommandItemPrintRefJournal);
			this.FileMenuItemPrintRefJournal.Name = "FileMenuItemPrintRefJournal";
			this.FileMenuItemPrintRefJournal.ShortcutKeys = ((System.Windows.Forms.Keys)(System.Windows.Forms.Keys.F9 | System.Windows.Forms.Keys.Shift));
			this.FileMenuItemPrintRefJournal.Size = new System.Drawing.Size(238, 22);
			this.FileMenuItemPrintRefJournal.Text = "表示伝票印刷(&Q)...";
			// 
			// ToolStripSeparator13
			// 
			this.CommandManager.SetCommandItem(this.ToolStripSeparator13, null);
			this.ToolStripSeparator13.Name = "ToolStripSeparator13";
			this.ToolStripSeparator13.Size = new System.Drawing.Size(235, 6);
			// 
			// FileMenuItemClose
			// 
			this.CommandManager.SetCommandItem(this.FileMenuItemClose, this.CommandItemClose);
			this.FileMenuItemClose.Name = "FileMenuItemClose";
			this.FileMenuItemClose.Size = new System.Drawing.Size(238, 22);
			this.FileMenuItemClose.Text = "閉じる(&X)";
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
            this.EditMenuItemSerch,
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
            this.ToolStripSeparator10,
            this.EditMenuItemMaster,
            this.ToolStripSeparator11,
            this.EditMenuItemRef});
			this.EditMenu.Name = "EditMenu";
			this.EditMenu.Size = new System.Drawing.Size(61, 22);
			this.EditMenu.Text = "編集(&E)";
			// 
			// EditMenuItemReload
			// 
			this.CommandManager.SetCommandItem(this.EditMenuItemReload, this.CommandItemReload);
			this.EditMenuItemReload.Name = "EditMenuItemReload";
			this.EditMenuItemReload.ShortcutKeys = System.Windows.Forms.Keys.F5;
			this.EditMenuItemReload.Size = new System.Drawing.Size(226, 22);
			this.EditMenuItemReload.Text = "最新の情報に更新(&R)";
			// 
			// ToolStripSeparator3
			// 
			this.CommandManager.SetCommandItem(this.ToolStripSeparator3, null);
			this.ToolStripSeparator3.Name = "ToolStripSeparator3";
			this.ToolStripSeparator3.Size = new System.Drawing.Size(223, 6);
			// 
			// EditMenuItemNew
			// 
			this.CommandManager.SetCommandItem(this.EditMenuItemNew, this.CommandItemNew);
			this.EditMenuItemNew.Enabled = false;
			this.EditMenuItemNew.Name = "EditMenuItemNew";
			this.EditMenuItemNew.Size = new System.Drawing.Size(226, 22);
			this.EditMenuItemNew.Text = "新規入力(&N)";
			// 
			// EditMenuItemModify
			// 
			this.CommandManager.SetCommandItem(this.EditMenuItemModify, this.CommandItemModify);
			this.EditMenuItemModify.Enabled = false;
			this.EditMenuItemModify.Name = "EditMenuItemModify";
			this.EditMenuItemModify.ShortcutKeys = System.Windows.Forms.Keys.F7;
			this.EditMenuItemModify.Size = new System.Drawing.Size(226, 22);
			this.EditMenuItemModify.Text = "修正入力(&M)";
			// 
			// EditMenuItemBefore
			// 
			this.CommandManager.SetCommandItem(this.EditMenuItemBefore, this.CommandItemBefore); 
			this.EditMenuItemBefore.Name = "EditMenuItemBefore";
			this.EditMenuItemBefore.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.F7 |
						System.Windows.Forms.Keys.Shift)));
			this.EditMenuItemBefore.Size = new System.Drawing.Size(226, 22);
			this.EditMenuItemBefore.Text = "入力前に戻る(&O)";
			// 
			// ToolStripSeparator8
			// 
			this.CommandManager.SetCommandItem(this.ToolStripSeparator8, null);
			this.ToolStripSeparator8.Name = "ToolStripSeparator8";
			this.ToolStripSeparator8.Size = new System.Drawing.Size(223, 6);
			// 
			// EditMenuItemPrevious
			// 
			this.CommandManager.SetCommandItem(this.EditMenuItemPrevious, this.CommandItemPrevious);
			this.EditMenuItemPrevious.Name = "EditMenuItemPrevious";
			this.EditMenuItemPrevious.ShortcutKeys = System.Windows.Forms.Keys.F2;
			this.EditMenuItemPrevious.Size = new System.Drawing.Size(226, 22);
			this.EditMenuItemPrevious.Text = "前伝票(&B)";
			// 
			// EditMenuItemNext
			// 
			this.CommandManager.SetCommandItem(this.EditMenuItemNext, this.CommandItemNext);
			this.EditMenuItemNext.Name = "EditMenuItemNext";
			this.EditMenuItemNext.ShortcutKeys = System.Windows.Forms.Keys.F3;
			this.EditMenuItemNext.Size = new System.Drawing.Size(226, 22);
			this.EditMenuItemNext.Text = "次伝票(&F)";
			// 
			// ToolStripSeparator2
			// 
			this.CommandManager.SetCommandItem(this.ToolStripSeparator2, null);
			this.ToolStripSeparator2.Name = "ToolStripSeparator2";
			this.ToolStripSeparator2.Size = new System.Drawing.Size(223, 6);
			// 
			// EditMenuItemSerch
			// 
			this.CommandManager.SetCommandItem(this.EditMenuItemSerch, this.CommandItemSeach);
			this.EditMenuItemSerch.Name = "EditMenuItemSerch";
			this.EditMenuItemSerch.ShortcutKeys = System.Windows.Forms.Keys.F6;
			this.EditMenuItemSerch.Size = new System.Drawing.Size(226, 22);
			this.EditMenuItemSerch.Text = "検索(&S)...";
			// 
			// ToolStripSeparator4
			// 
			this.CommandManager.SetCommandItem(this.ToolStripSeparator4, null);
			this.ToolStripSeparator4.Name = "ToolStripSeparator4";
			this.ToolStripSeparator4.Size = new System.Drawing.Size(223, 6);
			// 
			// EditMenuItemInsert
			// 
			this.CommandManager.SetCommandItem(this.EditMenuItemInsert, this.CommandItemInsert);
			this.EditMenuItemInsert.Name = "EditMenuItemInsert";
			this.EditMenuItemInsert.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.I)));
			this.EditMenuItemInsert.Size = new System.Drawing.Size(226, 22);
			this.EditMenuItemInsert.Text = "行挿入(&I)";
			// 
			// EditMenuItemLineDelete
			// 
			this.CommandManager.SetCommandItem(this.EditMenuItemLineDelete, this.CommandItemLineDelete);
			this.EditMenuItemLineDelete.Name = "EditMenuItemLineDelete";
			this.EditMenuItemLineDelete.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.D)));
			this.EditMenuItemLineDelete.Size = new System.Drawing.Size(226, 22);
			this.EditMenuItemLineDelete.Text = "行削除(&D)";
			// 
			// EditMenuItemJournalDelete
			// 
			this.CommandManager.SetCommandItem(this.EditMenuItemJournalDelete, this.CommandItemJournalDelete);
			this.EditMenuItemJournalDelete.Name = "EditMenuItemJournalDelete";
			this.EditMenuItemJournalDelete.Size = new System.Drawing.Size(226, 22);
			this.EditMenuItemJournalDelete.Text = "伝票削除(&X)";
			// 
			// EditMenuItemJournalCopy
			// 
			this.CommandManager.SetCommandItem(this.EditMenuItemJournalCopy, this.CommandItemJournalCopy);
			this.EditMenuItemJournalCopy.Name = "EditMenuItemJournalCopy";
			this.EditMenuItemJournalCopy.ShortcutKeys = System.Windows.Forms.Keys.F11;
			this.EditMenuItemJournalCopy.Size = new System.Drawing.Size(226, 22);
			this.EditMenuItemJournalCopy.Text = "伝票複写(&Y)";
			// 
			// ToolStripSeparator5
			// 
			this.CommandManager.SetCommandItem(this.ToolStripSeparator5, null);
			this.ToolStripSeparator5.Name = "ToolStripSeparator5";
			this.ToolStripSeparator5.Size = new System.Drawing.Size(223, 6);
			// 
			// EditMenuItemCut
			// 
			this.CommandManager.SetCommandItem(this.EditMenuItemCut, this.CommandItemCut);
			this.EditMenuItemCut.Enabled = false;
			this.EditMenuItemCut.Name = "EditMenuItemCut";
			this.EditMenuItemCut.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.X))); 
			this.EditMenuItemCut.Size = new System.Drawing.Size(226, 22);
			this.EditMenuItemCut.Text = "切り取り(&T)";
			// 
			// EditMenuItemCopy
			// 
			this.CommandManager.SetCommandItem(this.EditMenuItemCopy, this.CommandItemCopy);
			this.EditMenuItemCopy.Enabled = false;
			this.EditMenuItemCopy.Name = "EditMenuItemCopy";
			this.EditMenuItemCopy.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.C)));
			this.EditMenuItemCopy.Size = new System.Drawing.Size(226, 22);
			this.EditMenuItemCopy.Text = "コピー(&C)";
			// 
			// EditMenuItemPaste
			// 
			this.CommandManager.SetCommandItem(this.EditMenuItemPaste, this.CommandItemPaste);
			this.EditMenuItemPaste.Enabled = false;
			this.EditMenuItemPaste.Name = "EditMenuItemPaste";
			this.EditMenuItemPaste.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.V)));
			this.EditMenuItemPaste.Size = new System.Drawing.Size(226, 22);
			this.EditMenuItemPaste.Text = "貼り付け(&P)";
			// 
			// ToolStripSeparator6
			// 
			this.CommandManager.SetCommandItem(this.ToolStripSeparator6, null);
			this.ToolStripSeparator6.Name = "ToolStripSeparator6";
			this.ToolStripSeparator6.Size = new System.Drawing.Size(223, 6);
			// 
			// EditMenuItemLineCopy
			// 
			this.CommandManager.SetCommandItem(this.EditMenuItemLineCopy, this.CommandItemLineCopy);
			this.EditMenuItemLineCopy.Name = "EditMenuItemLineCopy";
			this.EditMenuItemLineCopy.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.G)));
			this.EditMenuItemLineCopy.Size = new System.Drawing.Size(226, 22);
			this.EditMenuItemLineCopy.Text = "行コピー(&G)";
			// 
			// EditMenuItemLinePaste
			// 
			this.CommandManager.SetCommandItem(this.EditMenuItemLinePaste, this.CommandItemLinePaste);
			this.EditMenuItemLinePaste.Name = "EditMenuItemLinePaste";
			this.EditMenuItemLinePaste.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.H)));
			this.EditMenuItemLinePaste.Size = new System.Drawing.Size(226, 22);
			this.EditMenuItemLinePaste.Text = "行貼り付け(&E)";
			// 
			// EditMenuItemSelectAll
			// 
			this.CommandManager.SetCommandItem(this.EditMenuItemSelectAll, this.CommandItemSelectAll);
			this.EditMenuItemSelectAll.Name = "EditMenuItemSelectAll";
			this.EditMenuItemSelectAll.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.A)));
			this.EditMenuItemSelectAll.Size = new System.Drawing.Size(226, 22);
			this.EditMenuItemSelectAll.Text = "すべて選択(&A)";
			// 
			// ToolStripSeparator7
			// 
			this.CommandManager.SetCommandItem(this.ToolStripSeparator7, null);
			this.ToolStripSeparator7.Name = "ToolStripSeparator7";
			this.ToolStripSeparator7.Size = new System.Drawing.Size(223, 6);
			// 
			// EditMenuItemHojo
			// 
			this.CommandManager.SetCommandItem(this.EditMenuItemHojo, this.CommandItemHojo);
			this.EditMenuItemHojo.Name = "EditMenuItemHojo";
			this.EditMenuItemHojo.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.F2 | System.Windows.Forms.Keys.Shift)));
			this.EditMenuItemHojo.Size = new System.Drawing.Size(226, 22);
			this.EditMenuItemHojo.Text = "補助(&H)...";
			// 
			// ToolStripSeparator10
			// 
			this.CommandManager.SetCommandItem(this.ToolStripSeparator10, null);
			this.ToolStripSeparator10.Name = "ToolStripSeparator10";
			this.ToolStripSeparator10.Size = new System.Drawing.Size(223, 6);
			// 
			// EditMenuItemMaster
			// 
			this.CommandManager.SetCommandItem(this.EditMenuItemMaster, this.CommandItemMaster);
			this.EditMenuItemMaster.Name = "EditMenuItemMaster";
			this.EditMenuItemMaster.Size = new System.Drawing.Size(226, 22);
			this.EditMenuItemMaster.Text = "マスター登録(&K)...";
			// 
			// ToolStripSeparator11
			// 
			this.CommandManager.SetCommandItem(this.ToolStripSeparator11, null);
			this.ToolStripSeparator11.Name = "ToolStripSeparator11";
			this.ToolStripSeparator11.Size = new System.Drawing.Size(223, 6);
			// 
			// EditMenuItemRef
			// 
			this.CommandManager.SetCommandItem(this.EditMenuItemRef, this.CommandItemRef);
			this.EditMenuItemRef.Enabled = false;
			this.EditMenuItemRef.Name = "EditMenuItemRef";
			this.EditMenuItemRef.ShortcutKeys = System.Windows.Forms.Keys.F8;
			this.EditMenuItemRef.Size = new System.Drawing.Size(226, 22);
			this.EditMenuItemRef.Text = "参照(&U)...";
			// 
			// SettingMenu
			// 
			this.CommandManager.SetCommandItem(this.SettingMenu, null);
			this.SettingMenu.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.SettingMenuItemInputSetting,
            this.SettingMenuItemBuGroupChange,
            this.ToolStripSeparator14,
            this.SettingMenuItemAuto,
            this.ToolStripSeparator15,
            this.SettingMenuItemLabel,
            this.ToolStripSeparator44,
            this.SettingMenuItemInTran,
            this.ToolStripSeparator40,
            this.SettingMenuItemDrCrChange,
            this.ToolStripSeparatorJournalClass,
            this.SettingMenuItemTax,
            this.ToolStripSeparator42,
            this.SettingMenuItemPrintWhenClose,
            this.ToolStripSeparator19,
            this.SettingMenuItemIsUpdateByConfirming,
            this.SettingMenuItemPrintByConfirming,
            this.SettingMenuItemLineDeleteByConfirming});
			this.SettingMenu.Name = "SettingMenu";
			this.SettingMenu.Size = new System.Drawing.Size(62, 22);
			this.SettingMenu.Text = "設定(&S)";
			// 
			// SettingMenuItemInputSetting
			// 
			this.CommandManager.SetCommandItem(this.SettingMenuItemInputSetting, this.CommandItemInputSetting);
			this.SettingMenuItemInputSetting.Name = "SettingMenuItemInputSetting";
			this.SettingMenuItemInputSetting.Size = new System.Drawing.Size(250, 22);
			this.SettingMenuItemInputSetting.Text = "入力機能の設定(&N)...";
			// 
			// SettingMenuItemBuGroupChange
			// 
			this.CommandManager.SetCommandItem(this.SettingMenuItemBuGroupChange, this.CommandItemBuGroupChange);
			this.SettingMenuItemBuGroupChange.Name = "SettingMenuItemBuGroupChange";
			this.SettingMenuItemBuGroupChange.Size = new System.Drawing.Size(250, 22);
			this.SettingMenuItemBuGroupChange.Text = "所属拠点区分の変更(&B)...";
			// 
			// ToolStripSeparator14
			// 
			this.CommandManager.SetCommandItem(this.ToolStripSeparator14, null);
			this.ToolStripSeparator14.Name = "ToolStripSeparator14";
			this.ToolStripSeparator14.Size = new System.Drawing.Size(247, 6);
			// 
			// SettingMenuItemAuto
			// 
			this.CommandManager.SetCommandItem(this.SettingMenuItemAuto, this.CommandItemAuto);
			this.SettingMenuItemAuto.Name = "SettingMenuItemAuto";
			this.SettingMenuItemAuto.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.F8 | System.Windows.Forms.Keys.Shift)));
			this.SettingMenuItemAuto.Size = new System.Drawing.Size(250, 22);
			this.SettingMenuItemAuto.Text = "自動仕訳(&A)...";
			// 
			// ToolStripSeparator15
			// 
			this.CommandManager.SetCommandItem(this.ToolStripSeparator15, null);
			this.ToolStripSeparator15.Name = "ToolStripSeparator15";
			this.ToolStripSeparator15.Size = new System.Drawing.Size(247, 6);
			// 
			// SettingMenuItemLabel
			// 
			this.CommandManager.SetCommandItem(this.SettingMenuItemLabel, this.CommandItemLabel);
			this.SettingMenuItemLabel.Name = "SettingMenuItemLabel";
			this.SettingMenuItemLabel.Size = new System.Drawing.Size(250, 22);
			this.SettingMenuItemLabel.Text = "フセン(&L)...";
			// 
			// ToolStripSeparator44
			// 
			this.CommandManager.SetCommandItem(this.ToolStripSeparator44, null);
			this.ToolStripSeparator44.Name = "ToolStripSeparator44";
			this.ToolStripSeparator44.Size = new System.Drawing.Size(247, 6);
			// 
			// SettingMenuItemInTran
			// 
			this.CommandManager.SetCommandItem(this.SettingMenuItemInTran, this.CommandItemInTran);
			this.SettingMenuItemInTran.Name = "SettingMenuItemInTran";
			this.SettingMenuItemInTran.Size = new System.Drawing.Size(250, 22);
			this.SettingMenuItemInTran.Text = "内部取引区分の設定(&I)...";
			// 
			// ToolStripSeparator40
			// 
			this.CommandManager.SetCommandItem(this.ToolStripSeparator40, null);
			this.ToolStripSeparator40.Name = "ToolStripSeparator40";
			this.ToolStripSeparator40.Size = new System.Drawing.Size(247, 6);
			// 
			// SettingMenuItemDrCrChange
			// 
			this.CommandManager.SetCommandItem(this.SettingMenuItemDrCrChange, this.CommandItemDrCrChange);
			this.SettingMenuItemDrCrChange.Name = "SettingMenuItemDrCrChange";
			this.SettingMenuItemDrCrChange.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.F2 | System.Windows.Forms.Keys.Control)));
			this.SettingMenuItemDrCrChange.Size = new System.Drawing.Size(250, 22);
			this.SettingMenuItemDrCrChange.Text = "貸借切替(&C)";
			// 
			// ToolStripSeparatorJournalClass
			// 
			this.CommandManager.SetCommandItem(this.ToolStripSeparatorJournalClass, null);
			this.ToolStripSeparatorJournalClass.Name = "ToolStripSeparatorJournalClass";
			this.ToolStripSeparatorJournalClass.Size = new System.Drawing.Size(247, 6);
			// 
			// SettingMenuItemTax
			// 
			this.CommandManager.SetCommandItem(this.SettingMenuItemTax, null);
			this.SettingMenuItemTax.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.SettingMenuTaxMenuItemNo,
            this.SettingMenuTaxMenuItemIn,
            this.SettingMenuTaxMenuItemOut});
			this.SettingMenuItemTax.Name = "SettingMenuItemTax";
			this.SettingMenuItemTax.Size = new System.Drawing.Size(250, 22);
			this.SettingMenuItemTax.Text = "税計算(&T)";
			// 
			// SettingMenuTaxMenuItemNo
			// 
			this.SettingMenuTaxMenuItemNo.CheckOnClick = true;
			this.CommandManager.SetCommandItem(this.SettingMenuTaxMenuItemNo, this.CommandItemTaxNo);
			this.SettingMenuTaxMenuItemNo.Name = "SettingMenuTaxMenuItemNo";
			this.SettingMenuTaxMenuItemNo.Size = new System.Drawing.Size(167, 22);
			this.SettingMenuTaxMenuItemNo.Text = "税計算しない(&E)";
			// SettingMenuTaxMenuItemIn
			// 
			this.SettingMenuTaxMenuItemIn.CheckOnClick = true;
			this.CommandManager.SetCommandItem(this.SettingMenuTaxMenuItemIn, this.CommandItemTaxIn);
			this.SettingMenuTaxMenuItemIn.Name = "SettingMenuTaxMenuItemIn";
			this.SettingMenuTaxMenuItemIn.Size = new System.Drawing.Size(167, 22);
			this.SettingMenuTaxMenuItemIn.Text = "内税自動計算(&I)";
			// 
			// SettingMenuTaxMenuItemOut
			// 
			this.SettingMenuTaxMenuItemOut.CheckOnClick = true;
			this.CommandManager.SetCommandItem(this.SettingMenuTaxMenuItemOut, this.CommandItemTaxOut);
			this.SettingMenuTaxMenuItemOut.Name = "SettingMenuTaxMenuItemOut";
			this.SettingMenuTaxMenuItemOut.Size = new System.Drawing.Size(167, 22);
			this.SettingMenuTaxMenuItemOut.Text = "外税自動計算(&O)";
			// 
			// ToolStripSeparator42
			// 
			this.CommandManager.SetCommandItem(this.ToolStripSeparator42, null);
			this.ToolStripSeparator42.Name = "ToolStripSeparator42";
			this.ToolStripSeparator42.Size = new System.Drawing.Size(247, 6);
			// 
			// SettingMenuItemPrintWhenClose
			// 
			this.CommandManager.SetCommandItem(this.SettingMenuItemPrintWhenClose, this.CommandItemPrintWhenClose);
			this.SettingMenuItemPrintWhenClose.Name = "SettingMenuItemPrintWhenClose";
			this.SettingMenuItemPrintWhenClose.Size = new System.Drawing.Size(250, 22);
			this.SettingMenuItemPrintWhenClose.Text = "終了時に仕訳伝票を発行する(&X)";
			// 
			// ToolStripSeparator19
			// 
			this.CommandManager.SetCommandItem(this.ToolStripSeparator19, null);
			this.ToolStripSeparator19.Name = "ToolStripSeparator19";
			this.ToolStripSeparator19.Size = new System.Drawing.Size(247, 6);
			// 
			// SettingMenuItemIsUpdateByConfirming
			// 
			this.SettingMenuItemIsUpdateByConfirming.CheckOnClick = true;
			this.CommandManager.SetCommandItem(this.SettingMenuItemIsUpdateByConfirming, this.CommandItemUpdateByConfirming);
			this.SettingMenuItemIsUpdateByConfirming.Name = "SettingMenuItemIsUpdateByConfirming";
			this.SettingMenuItemIsUpdateByConfirming.Size = new System.Drawing.Size(250, 22);
			this.SettingMenuItemIsUpdateByConfirming.Text = "登録確認(&S)";
			// 
			// SettingMenuItemPrintByConfirming
			// 
			this.CommandManager.SetCommandItem(this.SettingMenuItemPrintByConfirming, this.CommandItemPrintByConfirming);
			this.SettingMenuItemPrintByConfirming.Name = "SettingMenuItemPrintByConfirming";
			this.SettingMenuItemPrintByConfirming.Size = new System.Drawing.Size(250, 22);
			this.SettingMenuItemPrintByConfirming.Text = "印刷確認(&O)";
			// 
			// SettingMenuItemLineDeleteByConfirming
			// 
			this.CommandManager.SetCommandItem(this.SettingMenuItemLineDeleteByConfirming, this.CommandItemLineDeleteByConfirming);
			this.SettingMenuItemLineDeleteByConfirming.Name = "SettingMenuItemLineDeleteByConfirming";
			this.SettingMenuItemLineDeleteByConfirming.Size = new System.Drawing.Size(250, 22);
			this.SettingMenuItemLineDeleteByConfirming.Text = "行削除確認(&D)";
			// 
			// ViewMenu
			// 
			this.CommandManager.SetCommandItem(this.ViewMenu, null);
			this.ViewMenu.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ViewMenuItemMainMenu,
            this.ToolStripSeparator45,
            this.ViewMenuItemZanInfo});
			this.ViewMenu.Name = "ViewMenu";
			this.ViewMenu.Size = new System.Drawing.Size(62, 22);
			this.ViewMenu.Text = "表示(&V)";
			// 
			// ViewMenuItemMainMenu
			// 
			this.CommandManager.SetCommandItem(this.ViewMenuItemMainMenu, this.CommandItemMainMenu);
			this.ViewMenuItemMainMenu.Name = "ViewMenuItemMainMenu";
			this.ViewMenuItemMainMenu.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.F4 | System.Windows.Forms.Keys.Shift)));
			this.ViewMenuItemMainMenu.Size = new System.Drawing.Size(203, 22);
			this.ViewMenuItemMainMenu.Text = "メニュー(&M)";
			// 
			// ToolStripSeparator45
			// 
			this.CommandManager.SetCommandItem(this.ToolStripSeparator45, null);
			this.ToolStripSeparator45.Name = "ToolStripSeparator45";
			this.ToolStripSeparator45.Size = new System.Drawing.Size(200, 6);
			// 
			// ViewMenuItemZanInfo
			// 
			this.CommandManager.SetCommandItem(this.ViewMenuItemZanInfo, this.CommandItemZanInfo);
			this.ViewMenuItemZanInfo.Name = "ViewMenuItemZanInfo";
			this.ViewMenuItemZanInfo.Size = new System.Drawing.Size(203, 22);
			this.ViewMenuItemZanInfo.Text = "予算残高情報(&B)...";
			// 
			// HelpMenu
			// 
			this.CommandManager.SetCommandItem(this.HelpMenu, null);
			this.HelpMenu.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.HelpMenuItemIndex,
            this.HelpMenuItemSerch,
			this.HelpMenuItemKeyWord
			});
			this.HelpMenu.Name = "HelpMenu";
			this.HelpMenu.Size = new System.Drawing.Size(75, 22);
			this.HelpMenu.Text = "ヘルプ(&H)";
			// 
			// HelpMenuItemIndex
			// 
			this.CommandManager.SetCommandItem(this.HelpMenuItemIndex, this.CommandItemHelpIndex);
			this.HelpMenuItemIndex.Name = "HelpMenuItemIndex";
			this.HelpMenuItemIndex.ShortcutKeys = System.Windows.Forms.Keys.F1;
			this.HelpMenuItemIndex.Size = new System.Drawing.Size(163, 22);
			this.HelpMenuItemIndex.Text = "目次(&C)...";
			// 
			// HelpMenuItemSerch
			// 
			this.CommandManager.SetCommandItem(this.HelpMenuItemSerch, this.CommandItemHelpSearch);
			this.HelpMenuItemSerch.Name = "HelpMenuItemSerch";
			this.HelpMenuItemSerch.Size = new System.Drawing.Size(163, 22);
			this.HelpMenuItemSerch.Text = "検索(&S)...";
			//
			// HelpMenuItemKeyWord
			//
			this.CommandManager.SetCommandItem(this.HelpMenuItemKeyWord, this.CommandItemHelpKeyWord);
			this.HelpMenuItemKeyWord.Name = "HelpMenuItemKeyWord";
			this.HelpMenuItemKeyWord.Size = new System.Drawing.Size(163, 22);
			this.HelpMenuItemKeyWord.Text = "キーワード(&I)...";

			// 
			// ContextMenuItemSave
			// 
			this.CommandManager.SetCommandItem(this.ContextMenuItemSave, this.CommandItemSave);
			this.ContextMenuItemSave.Name = "ContextMenuItemSave";
			this.ContextMenuItemSave.Size = new System.Drawing.Size(211, 22);
			this.ContextMenuItemSave.Text = "登録(&S)";
			// 
			// ToolStripSeparator32
			// 
			this.CommandManager.SetCommandItem(this.ToolStripSeparator32, null);
			this.ToolStripSeparator32.Name = "ToolStripSeparator32";
			this.ToolStripSeparator32.Size = new System.Drawing.Size(208, 6);
			// 
			// ContextMenuItemSerch
			// 
			this.CommandManager.SetCommandItem(this.ContextMenuItemSerch, this.CommandItemSeach);
			this.ContextMenuItemSerch.Name = "ContextMenuItemSerch";
			this.ContextMenuItemSerch.Size = new System.Drawing.Size(211, 22);
			this.ContextMenuItemSerch.Text = "検索(&Q)...";
			// 
			// ToolStripSeparator33
			// 
			this.CommandManager.SetCommandItem(this.ToolStripSeparator33, null);
			this.ToolStripSeparator33.Name = "ToolStripSeparator33";
			this.ToolStripSeparator33.Size = new System.Drawing.Size(208, 6);
			// 
			// ContextMenuItemBefore
			// 
			this.CommandManager.SetCommandItem(this.ContextMenuItemBefore, this.CommandItemBefore);
			this.ContextMenuItemBefore.Name = "ContextMenuItemBefore";
			this.ContextMenuItemBefore.Size = new System.Drawing.Size(211, 22);
			this.ContextMenuItemBefore.Text = "入力前に戻る(&O)";
			// 
			// ToolStripSeparator36
			// 
			this.CommandManager.SetCommandItem(this.ToolStripSeparator36, null);
			this.ToolStripSeparator36.Name = "ToolStripSeparator36";
			this.ToolStripSeparator36.Size = new System.Drawing.Size(208, 6);
			// 
			// ContextMenuItemInsert
			// 
			this.CommandManager.SetCommandItem(this.ContextMenuItemInsert, this.CommandItemInsert);
			this.ContextMenuItemInsert.Name = "ContextMenuItemInsert";
			this.ContextMenuItemInsert.Size = new System.Drawing.Size(211, 22);
			this.ContextMenuItemInsert.Text = "行挿入(&I)";
			// 
			// ContextMenuItemLineDelete
			// 
			this.CommandManager.SetCommandItem(this.ContextMenuItemLineDelete, this.CommandItemLineDelete);
			this.ContextMenuItemLineDelete.Name = "ContextMenuItemLineDelete";
			this.ContextMenuItemLineDelete.Size = new System.Drawing.Size(211, 22);
			this.ContextMenuItemLineDelete.Text = "行削除(&D)";
			// 
			// ToolStripSeparator34
			// 
			this.CommandManager.SetCommandItem(this.ToolStripSeparator34, null);
			this.ToolStripSeparator34.Name = "ToolStripSeparator34";
			this.ToolStripSeparator34.Size = new System.Drawing.Size(208, 6);
			// 
			// ContextMenuItemLineCopy
			// 
			this.CommandManager.SetCommandItem(this.ContextMenuItemLineCopy, this.CommandItemLineCopy);
			this.ContextMenuItemLineCopy.Name = "ContextMenuItemLineCopy";
			this.ContextMenuItemLineCopy.Size = new System.Drawing.Size(211, 22);
			this.ContextMenuItemLineCopy.Text = "行コピー(&G)";
			// 
			// ContextMenuItemLinePaste
			// 
			this.CommandManager.SetCommandItem(this.ContextMenuItemLinePaste, this.CommandItemLinePaste);
			this.ContextMenuItemLinePaste.Name = "ContextMenuItemLinePaste";
			this.ContextMenuItemLinePaste.Size = new System.Drawing.Size(211, 22);
			this.ContextMenuItemLinePaste.Text = "行貼り付け(&E)";
			// 
			// ContextMenuItemSelectAll
			// 
			this.CommandManager.SetCommandItem(this.ContextMenuItemSelectAll, this.CommandItemSelectAll);
			this.ContextMenuItemSelectAll.Name = "ContextMenuItemSelectAll";
			this.ContextMenuItemSelectAll.Size = new System.Drawing.Size(211, 22);
			this.ContextMenuItemSelectAll.Text = "すべて選択(&A)";
			// 
			// ToolStripSeparator38
			// 
			this.CommandManager.SetCommandItem(this.ToolStripSeparator38, null);
			this.ToolStripSeparator38.Name = "ToolStripSeparator38";
			this.ToolStripSeparator38.Size = new System.Drawing.Size(208, 6);
			// 
			// ContextMenuItemLabel
			// 
			this.CommandManager.SetCommandItem(this.ContextMenuItemLabel, this.CommandItemLabel);
			this.ContextMenuItemLabel.Name = "ContextMenuItemLabel";
			this.ContextMenuItemLabel.Size = new System.Drawing.Size(211, 22);
			this.ContextMenuItemLabel.Text = "フセン(&L)...";
			// 
			// ToolStripSeparator47
			// 
			this.CommandManager.SetCommandItem(this.ToolStripSeparator47, null);
			this.ToolStripSeparator47.Name = "ToolStripSeparator47";
			this.ToolStripSeparator47.Size = new System.Drawing.Size(208, 6);
			// 
			// ContextMenuItemInTran
			// 
			this.CommandManager.SetCommandItem(this.ContextMenuItemInTran, this.CommandItemInTran);
			this.ContextMenuItemInTran.Name = "ContextMenuItemInTran";
			this.ContextMenuItemInTran.Size = new System.Drawing.Size(211, 22);
			this.ContextMenuItemInTran.Text = "内部取引区分の設定(&I)...";
			// 
			// ToolStripSeparator48
			// 
			this.CommandManager.SetCommandItem(this.ToolStripSeparator48, null);
			this.ToolStripSeparator48.Name = "ToolStripSeparator48";
			this.ToolStripSeparator48.Size = new System.Drawing.Size(208, 6);
			// 
			// ContextMenuItemZanInfo
			// 
			this.CommandManager.SetCommandItem(this.ContextMenuItemZanInfo, this.CommandItemZanInfo);
			this.ContextMenuItemZanInfo.Name = "ContextMenuItemZanInfo";
			this.ContextMenuItemZanInfo.Size = new System.Drawing.Size(211, 22);
			this.ContextMenuItemZanInfo.Text = "予算残高情報(&B)...";
			// 
			// FunctionCommandPrint
			// 
			this.CommandManager.SetCommandItem(this.FunctionCommandPrint, this.CommandItemPrint);
			this.FunctionCommandPrint.FunctionKey = TORMETO.Controls.FunctionKey.F9;
			this.FunctionCommandPrint.Tag = null;
			this.FunctionCommandPrint.Text = "印刷等";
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
			this.FunctionCommandSearch.ZOrder = ((short)(1));
			// 
			// FunctionCommandClose
			// 
			this.CommandManager.SetCommandItem(this.FunctionCommandClose, this.CommandItemClose);
			this.FunctionCommandClose.FunctionKey = TORMETO.Controls.FunctionKey.F12;
			this.FunctionCommandClose.Tag = null;
			this.FunctionCommandClose.Text = "閉じる";
			this.FunctionCommandClose.ZOrder = ((short)(1));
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
			// FunctionCommandDrCrChange
			// 
			this.CommandManager.SetCommandItem(this.FunctionCommandDrCrChange, this.CommandItemDrCrChange);
			this.FunctionCommandDrCrChange.FunctionKey = TORMETO.Controls.FunctionKey.F2;
			this.FunctionCommandDrCrChange.ModifierKeys = TORMETO.Controls.FunctionModifierKeys.Control;
			this.FunctionCommandDrCrChange.Tag = null;
			this.FunctionCommandDrCrChange.Text = "貸借切替";
			// 
			// ToolStripButtonDrCrChange
			// 
			this.CommandManager.SetCommandItem(this.ToolStripButtonDrCrChange, this.CommandItemDrCrChange);
			this.ToolStripButtonDrCrChange.Image = global::TORMETO.Acc.Client.Journal.Properties.Resources.Edit_切替;
			this.ToolStripButtonDrCrChange.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			this.ToolStripButtonDrCrChange.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.ToolStripButtonDrCrChange.Name = "ToolStripButtonDrCrChange";
			this.ToolStripButtonDrCrChange.Size = new System.Drawing.Size(60, 42);
			this.ToolStripButtonDrCrChange.Text = "貸借切替";
			this.ToolStripButtonDrCrChange.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
			// 
			// ToolStripSeparator9
			// 
			this.CommandManager.SetCommandItem(this.ToolStripSeparator9, null);
			this.ToolStripSeparator9.Name = "ToolStripSeparator9";
			this.ToolStripSeparator9.Size = new System.Drawing.Size(6, 45);
			// 
			// ToolStripButtonPrintRefJournal
			// 
			this.CommandManager.SetCommandItem(this.ToolStripButtonPrintRefJournal, this.CommandItemPrintRefJournal);
			this.ToolStripButtonPrintRefJournal.Image = global::TORMETO.Acc.Client.Journal.Properties.Resources.Print_印刷;
			this.ToolStripButtonPrintRefJournal.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			this.ToolStripButtonPrintRefJournal.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.ToolStripButtonPrintRefJournal.Name = "ToolStripButtonPrintRefJournal";
			this.ToolStripButtonPrintRefJournal.Size = new System.Drawing.Size(84, 42);
			this.ToolStripButtonPrintRefJournal.Text = "表示伝票印刷";
			this.ToolStripButtonPrintRefJournal.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
			this.ToolStripButtonPrintRefJournal.ToolTipText = "表示伝票印刷";
			// 
			// FunctionCommandPrintRefJournal
			// 
			this.CommandManager.SetCommandItem(this.FunctionCommandPrintRefJournal, this.CommandItemPrintRefJournal);
			this.FunctionCommandPrintRefJournal.FunctionKey = TORMETO.Controls.FunctionKey.F9;
			this.FunctionCommandPrintRefJournal.ModifierKeys = TORMETO.Controls.FunctionModifierKeys.Shift;
			this.FunctionCommandPrintRefJournal.Tag = null;
			this.FunctionCommandPrintRefJournal.Text = "表示伝票印刷";
			// 
			// ToolStrip
			// 
			this.ToolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ToolStripButtonClose,
            this.ToolStripSeparator20,
            this.ToolStripButtonSave,
            this.ToolStripSeparator17,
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
            this.ToolStripButtonSerch,
            this.ToolStripSeparator24,
            this.ToolStripButtonInsert,
            this.ToolStripButtonLineDelete,
            this.ToolStripButtonJournalDelete,
            this.ToolStripButtonJournalCopy,
            this.ToolStripSeparator37,
            this.ToolStripDropDownButtonTax,
            this.ToolStripSeparator39,
            this.ToolStripButtonDrCrChange,
            this.ToolStripSeparator9,
            this.ToolStripButtonMaster,
            this.ToolStripSeparator29,
            this.ToolStripButtonAuto,
            this.ToolStripSeparator30,
            this.ToolStripButtonLabel,
            this.ToolStripSeparator31,
            this.ToolStripButtonInTran,
            this.ToolStripSeparator43,
            this.ToolStripButtonZanInfo,
            this.ToolStripSeparator46,
            this.ToolStripButtonHelp});
			this.ToolStrip.Location = new System.Drawing.Point(0, 26);
			this.ToolStrip.Name = "ToolStrip";
			this.ToolStrip.Size = new System.Drawing.Size(1275, 45);
			this.ToolStrip.TabIndex = 12;
			this.ToolStrip.Text = "toolStrip1";
			// 
			// MenuStrip
			// 
			this.MenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.FileMenu,
            this.EditMenu,
            this.SettingMenu,
            this.ViewMenu,
            this.HelpMenu});
			this.MenuStrip.Location = new System.Drawing.Point(0, 0);
			this.MenuStrip.Name = "MenuStrip";
			this.MenuStrip.Size = new System.Drawing.Size(1275, 26);
			this.MenuStrip.TabIndex = 11;
			this.MenuStrip.Text = "menuStrip1";
			// 
			// ContextMenuStripMain
			// 
			this.ContextMenuStripMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ContextMenuItemSave,
            this.ToolStripSeparator32,
            this.ContextMenuItemSerch,
            this.ToolStripSeparator33,
            this.ContextMenuItemBefore,
            this.ToolStripSeparator36,
            this.ContextMenuItemInsert,
            this.ContextMenuItemLineDelete,
            this.ToolStripSeparator34,
            this.ContextMenuItemLineCopy,
            this.ContextMenuItemLinePaste,
            this.ContextMenuItemSelectAll,
            this.ToolStripSeparator38,
            this.ContextMenuItemLabel,
            this.ToolStripSeparator47,
            this.ContextMenuItemInTran,
            this.ToolStripSeparator48,
            this.ContextMenuItemZanInfo});
			this.ContextMenuStripMain.Name = "ContextMenuStrip";
			this.ContextMenuStripMain.Size = new System.Drawing.Size(212, 288);
			// 
			// FunctionBar
			// 
			this.FunctionBar.Commands.AddRange(new TORMETO.Controls.TormetoFunctionCommand[] {
            this.FunctionCommandHelp,
            this.FunctionCommandPrevious,
            this.FunctionCommandHojo,
            this.FunctionCommandDrCrChange,
            this.FunctionCommandNext,
            this.FunctionCommandMainMenu,
            this.FunctionCommandReload,
            this.FunctionCommandSearch,
            this.FunctionCommandModify,
            this.FunctionCommandBefore,
            this.FunctionCommandRef,
            this.FunctionCommandAuto,
            this.FunctionCommandPrint,
            this.FunctionCommandJournalCopy,
            this.FunctionCommandClose,
            this.FunctionCommandSave,
			this.FunctionCommandPrintRefJournal});
			this.FunctionBar.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.FunctionBar.Location = new System.Drawing.Point(0, 516);
			this.FunctionBar.Name = "FunctionBar";
			this.FunctionBar.Size = new System.Drawing.Size(1275, 24);
			this.FunctionBar.TabIndex = 4;
			this.FunctionBar.TabStop = false;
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
			this.PanelInput.Size = new System.Drawing.Size(1251, 307);
			this.PanelInput.TabIndex = 13;
			// 
			// Table
			// 
			this.Table.CheckNumberText = "";
			this.Table.ContextMenuStrip = this.ContextMenuStripMain;
			this.Table.Dock = System.Windows.Forms.DockStyle.Fill;
			this.Table.ImeMode = System.Windows.Forms.ImeMode.Disable;
			this.Table.IsSelectControl = null;
			this.Table.Location = new System.Drawing.Point(0, 154);
			this.Table.Name = "Table";
			this.Table.OldControlSize = new System.Drawing.Size(498, 40);
			this.Table.RemarksText = "";
			this.Table.Size = new System.Drawing.Size(1251, 153);
			this.Table.TabIndex = 1;
			this.Table.TableMinimumWidth = 0; 
			this.Table.VoucherText = "";
			this.Table.ClickReferButton += new TORMETO.Controls.CellEventHandler(this.Table_ClickReferButton);
			this.Table.InputRowChanged += new System.EventHandler(this.Table_InputRowChanged);
			this.Table.ValidatingCell += new TORMETO.Controls.CancelCellEventHandler(this.Table_ValidatingCell);
			this.Table.ValidatedCell += new TORMETO.Controls.CellEventHandler(this.Table_ValidatedCell);
			this.Table.LostCellFocus += new TORMETO.Controls.CellEventHandler(this.Table_LostCellFocus);
			this.Table.EnterInputRow += new TORMETO.Controls.InputRowEventHandler(this.Table_EnterInputRow);
			this.Table.CellValueChanged += new TORMETO.Controls.EditingCellEventHandler(this.Table_CellValueChanged);
			this.Table.GotCellFocus += new TORMETO.Controls.CellEventHandler(this.Table_GotCellFocus);
			this.Table.SpecialKeyDown += new System.EventHandler<TORMETO.Controls.SpecialKeyEventArgs>(this.Table_SpecialKeyDown);
			this.Table.SelectedAreaChanged += new System.EventHandler(this.Table_SelectedAreaChanged);
			this.Table.PopupTipHelp += new System.EventHandler<TORMETO.Controls.TipHelpEventArgs>(this.Table_PopupTipHelp);
			this.Table.LeaveInputRow += new TORMETO.Controls.InputRowEventHandler(this.Table_LeaveInputRow);
			this.Table.ClickRefButtonRemarks += new System.EventHandler(this.Table_ClickRefButtonRemarks);
			this.Table.RemarksTextChanged += new System.EventHandler(this.Table_RemarksTextChanged);
			this.Table.VoucherTextChanged += new System.EventHandler(this.Table_VoucherTextChanged);
			this.Table.CheckNumberTextChanged += new System.EventHandler(this.Table_CheckNumberTextChanged);
			this.Table.Enter += new System.EventHandler(this.Table_Enter);
			// 
			// PanelCondition
			// 
			this.PanelCondition.Controls.Add(this.FlowLayoutPanelJournal);
			this.PanelCondition.Controls.Add(this.FlowLayoutPanelKmk);
			this.PanelCondition.Controls.Add(this.CalculateInfo);
			this.PanelCondition.Controls.Add(this.FlowLayoutPanel);
			this.PanelCondition.Dock = System.Windows.Forms.DockStyle.Top;
			this.PanelCondition.Location = new System.Drawing.Point(0, 0);
			this.PanelCondition.Margin = new System.Windows.Forms.Padding(0);
			this.PanelCondition.Name = "PanelCondition";
			this.PanelCondition.Padding = new System.Windows.Forms.Padding(0, 0, 0, 6);
			this.PanelCondition.Size = new System.Drawing.Size(1251, 154);
			this.PanelCondition.TabIndex = 0;
			// 
			// FlowLayoutPanelJournal
			// 
			this.FlowLayoutPanelJournal.AutoSize = true;
			this.FlowLayoutPanelJournal.Controls.Add(this.CodeSetMgr);
			this.FlowLayoutPanelJournal.Controls.Add(this.LabeledDate);
			this.FlowLayoutPanelJournal.Controls.Add(this.LabeledTextBoxDenpNum);
			this.FlowLayoutPanelJournal.Controls.Add(this.CodeSetService);
			this.FlowLayoutPanelJournal.Location = new System.Drawing.Point(0, 0);
			this.FlowLayoutPanelJournal.Margin = new System.Windows.Forms.Padding(0, 0, 0, 12);
			this.FlowLayoutPanelJournal.Name = "FlowLayoutPanelJournal";
			this.FlowLayoutPanelJournal.Size = new System.Drawing.Size(438, 58);
			this.FlowLayoutPanelJournal.TabIndex = 11;
			// 
			// CodeSetMgr
			// 
			this.CodeSetMgr.AllowCodeTextFlags = TORMETO.Controls.AllowTextFlags.Number;
			this.CodeSetMgr.AutoTopMargin = false;
			this.CodeSetMgr.CodeSetType = TORMETO.Acc.UIParts.CodeSet.CodeSetTypeEnum.Mgr;
			this.CodeSetMgr.FillZeroFlag = true;
			this.CodeSetMgr.FillZeroLength = 3;
			this.CodeSetMgr.FilterCodeTextFlags = TORMETO.Controls.AllowTextFlags.Space;
			this.FlowLayoutPanelJournal.SetFlowBreak(this.CodeSetMgr, true);
			this.CodeSetMgr.GroupBoxVisible = false;
			this.CodeSetMgr.ImeMode = System.Windows.Forms.ImeMode.Off;
			this.CodeSetMgr.LimitLength = 3;
			this.CodeSetMgr.LimitUnicodeLength = ((short)(32767));
			this.CodeSetMgr.Location = new System.Drawing.Point(0, 0);
			this.CodeSetMgr.MaxCodeLength = 5;
			this.CodeSetMgr.MaxLabelLength = 16;
			this.CodeSetMgr.MaxNameLength = 42;
			this.CodeSetMgr.MessageCaption = "";
			this.CodeSetMgr.Name = "CodeSetMgr";
			this.CodeSetMgr.ProgramName = "";
			this.CodeSetMgr.Shrink1Pixel = true;
			this.CodeSetMgr.Size = new System.Drawing.Size(396, 20);
			this.CodeSetMgr.TabIndex = 0;
			this.CodeSetMgr.Text = "事業区分(&M)";
			this.CodeSetMgr.TrimEndMode = true;
			this.CodeSetMgr.TrimStartMode = true;
			this.CodeSetMgr.SelectedDataChanged += new System.EventHandler(this.CodeSetMgr_SelectedDataChanged);
			this.CodeSetMgr.Enter += new System.EventHandler(this.CodeSetMgr_Enter);
			// 
			// LabeledDate
			// 
			this.LabeledDate.AccTermFrom = new System.DateTime(2007, 8, 9, 0, 0, 0, 0);
			this.LabeledDate.AccTermTo = new System.DateTime(2007, 8, 9, 0, 0, 0, 0);
			this.LabeledDate.ClientProcess = null;
			this.LabeledDate.FirstFocusItem = TORMETO.Controls.DateItemType.Day;
			this.LabeledDate.GengoEnabled = false;
			this.LabeledDate.Holidays = null;
			this.LabeledDate.ImeMode = System.Windows.Forms.ImeMode.Disable;
			this.LabeledDate.LabelText = "伝票日付(&D)";
			this.LabeledDate.Location = new System.Drawing.Point(0, 19);
			this.LabeledDate.MaxLabelLength = 16;
			this.LabeledDate.MessageCaption = "";
			this.LabeledDate.Name = "LabeledDate";
			this.LabeledDate.ProgramName = "";
			this.LabeledDate.Size = new System.Drawing.Size(214, 20);
			this.LabeledDate.TabIndex = 0;
			this.LabeledDate.DateChanged += new System.EventHandler(this.LabeledDate_DateChanged);
			this.LabeledDate.Enter += new System.EventHandler(this.InputControl_Enter);
			// 
			// LabeledTextBoxDenpNum
			// 
			this.LabeledTextBoxDenpNum.ClientProcess = null;
			this.FlowLayoutPanelJournal.SetFlowBreak(this.LabeledTextBoxDenpNum, true);
			this.LabeledTextBoxDenpNum.ImeMode = System.Windows.Forms.ImeMode.Disable;
			this.LabeledTextBoxDenpNum.LabelText = "伝票番号(&N)";
			this.LabeledTextBoxDenpNum.LimitLength = 5;
			this.LabeledTextBoxDenpNum.Location = new System.Drawing.Point(213, 19);
			this.LabeledTextBoxDenpNum.MaxLabelLength = 14;
			this.LabeledTextBoxDenpNum.MaxTextLength = 7;
			this.LabeledTextBoxDenpNum.Name = "LabeledTextBoxDenpNum";
			this.LabeledTextBoxDenpNum.Size = new System.Drawing.Size(126, 20);
			this.LabeledTextBoxDenpNum.TabIndex = 1;
			this.LabeledTextBoxDenpNum.TextChanged += new System.EventHandler(this.LabeledTextBoxDenpNum_TextChanged);
			this.LabeledTextBoxDenpNum.Validating2 += new System.EventHandler<TORMETO.Controls.ValidatingEventArgs>(this.LabeledTextBoxDenpNum_Validating2);
			this.LabeledTextBoxDenpNum.Enter += new System.EventHandler(this.InputControl_Enter);
			// 
			// CodeSetService
			// 
			this.CodeSetService.AllowCodeTextFlags = TORMETO.Controls.AllowTextFlags.Number | TORMETO.Controls.AllowTextFlags.Alphabet;
			this.CodeSetService.AutoTopMargin = false;
			this.CodeSetService.CodeSetType = TORMETO.Acc.UIParts.CodeSet.CodeSetTypeEnum.Bu;
			this.CodeSetService.FillZeroFlag = true;
			this.CodeSetService.FillZeroLength = 3;
			this.CodeSetService.FilterCodeTextFlags = TORMETO.Controls.AllowTextFlags.Space;
			this.FlowLayoutPanelJournal.SetFlowBreak(this.CodeSetService, true);
			this.CodeSetService.GroupBoxVisible = false;
			this.CodeSetService.ImeMode = System.Windows.Forms.ImeMode.Off;
			this.CodeSetService.LimitLength = 3;
			this.CodeSetService.LimitUnicodeLength = ((short)(32767));
			this.CodeSetService.Location = new System.Drawing.Point(0, 38);
			this.CodeSetService.MaxCodeLength = 12;
			this.CodeSetService.MaxLabelLength = 16;
			this.CodeSetService.MaxNameLength = 42;
			this.CodeSetService.MessageCaption = "";
			this.CodeSetService.Name = "CodeSetService";
			this.CodeSetService.ProgramName = "";
			this.CodeSetService.Shrink1Pixel = true;
			this.CodeSetService.Size = new System.Drawing.Size(438, 20);
			this.CodeSetService.TabIndex = 2;
			this.CodeSetService.Text = "サービス区分(&B)";
			this.CodeSetService.TrimEndMode = true;
			this.CodeSetService.TrimStartMode = true;
			this.CodeSetService.SelectedDataChanged += new System.EventHandler(this.CodeSetService_SelectedDataChanged);
			this.CodeSetService.Enter += new System.EventHandler(this.CodeSetService_Enter);
			// 
			// FlowLayoutPanelKmk
			// 
			this.FlowLayoutPanelKmk.AutoSize = true;
			this.FlowLayoutPanelKmk.Controls.Add(this.CodeSettingDr);
			this.FlowLayoutPanelKmk.Controls.Add(this.CodeSettingCr);
			this.FlowLayoutPanelKmk.Location = new System.Drawing.Point(0, 70);
			this.FlowLayoutPanelKmk.Name = "FlowLayoutPanelKmk";
			this.FlowLayoutPanelKmk.Size = new System.Drawing.Size(311, 77);
			this.FlowLayoutPanelKmk.TabIndex = 13;
			// 
			// CodeSettingDr
			// 
			this.CodeSettingDr.AllowChuNoSpecify = true;
			this.CodeSettingDr.AllowShoNoSpecify = true;
			this.CodeSettingDr.AutoSelectChild = true;
			this.CodeSettingDr.AutoSize = true;
			this.CodeSettingDr.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.CodeSettingDr.CanMoveFocus = false;
			this.CodeSettingDr.CodeSetPattern = TORMETO.Acc.UIParts.CondSetting.CodeSetPattern.KmkHojo;
			this.CodeSettingDr.EnableKmkFilter = true;
			this.CodeSettingDr.HojoUnspecifiedItemName = "※明細行指定";
			this.CodeSettingDr.ImeMode = System.Windows.Forms.ImeMode.Off;
			this.CodeSettingDr.IsValidateAlways = false;
			this.CodeSettingDr.KmkUnspecifiedItemName = "";
			this.CodeSettingDr.LabelText = "借方科目(&L)";
			this.CodeSettingDr.LabelTextLength = 10;
			this.CodeSettingDr.Location = new System.Drawing.Point(0, 0);
			this.CodeSettingDr.Name = "CodeSettingDr";
			this.CodeSettingDr.ProgramName = "経理規程伝票入力";
			this.CodeSettingDr.SelfShowRefDialog = true;
			this.CodeSettingDr.ShoUnspecifiedItemName = "※明細行指定";
			this.CodeSettingDr.Size = new System.Drawing.Size(156, 77);
			this.CodeSettingDr.TabIndex = 0;
			this.CodeSettingDr.TopLabel = true;
			this.CodeSettingDr.WindLockUnspecifiedItem = true;
			this.CodeSettingDr.ClickReferButton += new System.EventHandler<TORMETO.Acc.UIParts.CondSetting.ClickRefButtonEventArgs>(this.CodeSetting_ClickReferButton);
			this.CodeSettingDr.CodeTextValidated += new System.EventHandler<TORMETO.Acc.UIParts.CondSetting.CodeTextValidatedEventArgs>(this.CodeSetting_CodeTextValidated);
			this.CodeSettingDr.MoveFocusCanceled += new System.EventHandler<TORMETO.Acc.UIParts.CodeSet.MoveFocusCanceledEventArgs>(this.CodeSettingDr_MoveFocusCanceled);
			this.CodeSettingDr.SelectedKmkChanged += new System.EventHandler(this.CodeSetting_SelectedKmkChanged);
			this.CodeSettingDr.SelectedHojoChanged += new System.EventHandler(this.CodeSetting_SelectedHojoCyuShoChanged);
			this.CodeSettingDr.SelectedShoChanged += new System.EventHandler(this.CodeSetting_SelectedHojoCyuShoChanged);
			this.CodeSettingDr.Enter += new System.EventHandler(this.CodeSetting_Enter);
			// 
			// CodeSettingCr
			// 
			this.CodeSettingCr.AllowChuNoSpecify = true;
			this.CodeSettingCr.AllowShoNoSpecify = true;
			this.CodeSettingCr.AutoSelectChild = true;
			this.CodeSettingCr.AutoSize = true;
			this.CodeSettingCr.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.CodeSettingCr.CanMoveFocus = false;
			this.CodeSettingCr.CodeSetPattern = TORMETO.Acc.UIParts.CondSetting.CodeSetPattern.KmkHojo;
			this.CodeSettingCr.EnableKmkFilter = true;
			this.CodeSettingCr.HojoUnspecifiedItemName = "※明細行指定";
			this.CodeSettingCr.ImeMode = System.Windows.Forms.ImeMode.Off;
			this.CodeSettingCr.IsValidateAlways = false;
			this.CodeSettingCr.KmkUnspecifiedItemName = "";
			this.CodeSettingCr.LabelText = "貸方科目(&R)";
			this.CodeSettingCr.LabelTextLength = 0;
			this.CodeSettingCr.Location = new System.Drawing.Point(155, 0);
			this.CodeSettingCr.Name = "CodeSettingCr";
			this.CodeSettingCr.ProgramName = "経理規程伝票入力";
			this.CodeSettingCr.SelfShowRefDialog = true;
			this.CodeSettingCr.ShoUnspecifiedItemName = "※明細行指定";
			this.CodeSettingCr.Size = new System.Drawing.Size(156, 77);
			this.CodeSettingCr.TabIndex = 1;
			this.CodeSettingCr.TopLabel = true;
			this.CodeSettingCr.WindLockUnspecifiedItem = true;
			this.CodeSettingCr.ClickReferButton += new System.EventHandler<TORMETO.Acc.UIParts.CondSetting.ClickRefButtonEventArgs>(this.CodeSetting_ClickReferButton);
			this.CodeSettingCr.CodeTextValidated += new System.EventHandler<TORMETO.Acc.UIParts.CondSetting.CodeTextValidatedEventArgs>(this.CodeSetting_CodeTextValidated);
			this.CodeSettingCr.MoveFocusCanceled += new System.EventHandler<TORMETO.Acc.UIParts.CodeSet.MoveFocusCanceledEventArgs>(this.CodeSettingCr_MoveFocusCanceled);
			this.CodeSettingCr.SelectedKmkChanged += new System.EventHandler(this.CodeSetting_SelectedKmkChanged);
			this.CodeSettingCr.SelectedHojoChanged += new System.EventHandler(this.CodeSetting_SelectedHojoCyuShoChanged);
			this.CodeSettingCr.SelectedShoChanged += new System.EventHandler(this.CodeSetting_SelectedHojoCyuShoChanged);
			this.CodeSettingCr.Enter += new System.EventHandler(this.CodeSetting_Enter);
			// 
			// CalculateInfo
			// 
			this.CalculateInfo.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));

			this.CalculateInfo.DataRowCount = 2;
			this.CalculateInfo.Location = new System.Drawing.Point(313, 118);
			this.CalculateInfo.Margin = new System.Windows.Forms.Padding(2, 0, 0, 0);
			this.CalculateInfo.Name = "CalculateInfo";
			this.CalculateInfo.Size = new System.Drawing.Size(938, 29);
			this.CalculateInfo.TabIndex = 9;
			this.CalculateInfo.TabStop = false;
			// 
			// FlowLayoutPanel
			// 
			this.FlowLayoutPanel.AutoSize = true;
			this.FlowLayoutPanel.Location = new System.Drawing.Point(0, 0);
			this.FlowLayoutPanel.Name = "FlowLayoutPanel";
			this.FlowLayoutPanel.Size = new System.Drawing.Size(0, 0);
			this.FlowLayoutPanel.TabIndex = 0;
			// 
			// TableLayoutPanel
			// 
			this.TableLayoutPanel.ColumnCount = 1;
			this.TableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.TableLayoutPanel.Controls.Add(this.View, 0, 1);
			this.TableLayoutPanel.Controls.Add(this.PanelInput, 0, 0);
			this.TableLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.TableLayoutPanel.Location = new System.Drawing.Point(12, 12);
			this.TableLayoutPanel.Name = "TableLayoutPanel";
			this.TableLayoutPanel.RowCount = 2;
			this.TableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.TableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
			this.TableLayoutPanel.Size = new System.Drawing.Size(1251, 399);
			this.TableLayoutPanel.TabIndex = 2;
			// 
			// View
			// 
			this.View.AutoSize = true;
			this.View.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.View.Location = new System.Drawing.Point(0, 319);
			this.View.Margin = new System.Windows.Forms.Padding(0, 12, 0, 0);
			this.View.Name = "View";
			this.View.Size = new System.Drawing.Size(1251, 80);
			this.View.TabIndex = 3;
			this.View.TabStop = false;
			// 
			// Panel
			// 
			this.Panel.Controls.Add(this.TableLayoutPanel);
			this.Panel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.Panel.Location = new System.Drawing.Point(0, 93);
			this.Panel.Margin = new System.Windows.Forms.Padding(0);
			this.Panel.Name = "Panel";
			this.Panel.Size = new System.Drawing.Size(1275, 423);
			this.Panel.TabIndex = 13;
			
			// 
			// MainForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(1275, 563);
			this.Controls.Add(this.Panel);
			this.Controls.Add(this.FunctionBar);
			this.Controls.Add(this.HeaderLabel);
			this.Controls.Add(this.StatusStrip);
			this.Controls.Add(this.ToolStrip);
			this.Controls.Add(this.MenuStrip);
			this.MinimumSize = new System.Drawing.Size(735, 565);
			this.Name = "MainForm";
			this.RefDlgBuSupport = false;
			this.RefDlgEntityExSupport = false;
			this.RefDlgKmkSupport = false;
			this.RefDlgReserveSupport = false;
			this.StateLabel = this.HeaderLabel;
			this.StatusBar = this.StatusStrip;
			this.StatusMessage = "";
			this.Text = "経理規程伝票入力";
			this.DragDrop += new System.Windows.Forms.DragEventHandler(this.MainForm_DragDrop);
			this.DragEnter += new System.Windows.Forms.DragEventHandler(this.MainForm_DragEnter);
			this.StatusStrip.ResumeLayout(false);
			this.StatusStrip.PerformLayout();
			this.ToolStrip.ResumeLayout(false);
			this.ToolStrip.PerformLayout();
			this.MenuStrip.ResumeLayout(false);
			this.MenuStrip.PerformLayout();
			this.ContextMenuStripMain.ResumeLayout(false);
			this.PanelInput.ResumeLayout(false);
			this.PanelCondition.ResumeLayout(false);
			this.FlowLayoutPanelJournal.ResumeLayout(false);
			this.FlowLayoutPanelKmk.ResumeLayout(false);
			this.FlowLayoutPanelKmk.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.CalculateInfo)).EndInit();
			this.TableLayoutPanel.ResumeLayout(false);
			this.TableLayoutPanel.PerformLayout();
			this.Panel.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();

		}
    }
}
