namespace TORMETO.Acc.Client.Journal.A250
{
	partial class MainForm
	{
		// 入出金伝票入力の表のセル（InitializeTable が作る列のセル名）
		private const string DateCell = "Date";
		private const string JournalNumCell = "JournalNum";
		private const string MainBuCodeCell = "MainBuCode";
		private const string MainBuTextCell = "MainBuText";
		private const string MainTaxClassCodeCell = "MainTaxClassCode";
		private const string KmkCodeCell = "KmkCode";
		private const string BuCodeCell = "BuCode";
		private const string TaxClassCodeCell = "TaxClassCode";
		private const string LabelCell = "Label";
		private const string LeftMoneyCell = "LeftMoney";
		private const string RightMoneyCell = "RightMoney";

		/// <summary>
		/// 画面の部品を作ります（メニュー、ツールバー、条件の欄、出納帳のタブと表、機能キー、ステータスバー）。
		/// 表の列とセルは InitializeTable が作り、表は画面を開くときに表示するタブに置きます。
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.CommandManager = new TORMETO.Controls.TormetoCommandManager(this.components);
			this.CommandItemSave = new TORMETO.Controls.TormetoCommandItem();
			this.CommandItemBefore = new TORMETO.Controls.TormetoCommandItem();
			this.CommandItemClose = new TORMETO.Controls.TormetoCommandItem();
			this.CommandItemReload = new TORMETO.Controls.TormetoCommandItem();
			this.CommandItemInsert = new TORMETO.Controls.TormetoCommandItem();
			this.CommandItemLineDelete = new TORMETO.Controls.TormetoCommandItem();
			this.CommandItemCut = new TORMETO.Controls.TormetoCommandItem();
			this.CommandItemCopy = new TORMETO.Controls.TormetoCommandItem();
			this.CommandItemPaste = new TORMETO.Controls.TormetoCommandItem();
			this.CommandItemLineCopy = new TORMETO.Controls.TormetoCommandItem();
			this.CommandItemLinePaste = new TORMETO.Controls.TormetoCommandItem();
			this.CommandItemHojo = new TORMETO.Controls.TormetoCommandItem();
			this.CommandItemNumber = new TORMETO.Controls.TormetoCommandItem();
			this.CommandItemMaster = new TORMETO.Controls.TormetoCommandItem();
			this.CommandItemRef = new TORMETO.Controls.TormetoCommandItem();
			this.CommandItemInputSetting = new TORMETO.Controls.TormetoCommandItem();
			this.CommandItemAuto = new TORMETO.Controls.TormetoCommandItem();
			this.CommandItemLabel = new TORMETO.Controls.TormetoCommandItem();
			this.CommandItemMainMenu = new TORMETO.Controls.TormetoCommandItem();
			this.CommandItemHelpIndex = new TORMETO.Controls.TormetoCommandItem();
			this.CommandItemHelpSearch = new TORMETO.Controls.TormetoCommandItem();
			this.CommandItemHelpKeyWord = new TORMETO.Controls.TormetoCommandItem();
			this.CommandItemChangeDrCr = new TORMETO.Controls.TormetoCommandItem();
			this.CommandItemSort = new TORMETO.Controls.TormetoCommandItem();
			this.CommandItemTaxMatchNo = new TORMETO.Controls.TormetoCommandItem();
			this.CommandItemTaxMatchIn = new TORMETO.Controls.TormetoCommandItem();
			this.CommandItemTaxMatchOut = new TORMETO.Controls.TormetoCommandItem();
			this.CommandItemDisplaySlipStyle = new TORMETO.Controls.TormetoCommandItem();
			this.ToolStripSeparator39 = new System.Windows.Forms.ToolStripSeparator();
			this.ToolStripSeparator21 = new System.Windows.Forms.ToolStripSeparator();
			this.ToolStripSeparator24 = new System.Windows.Forms.ToolStripSeparator();
			this.ToolStripButtonClose = new System.Windows.Forms.ToolStripButton();
			this.ToolStripSeparator20 = new System.Windows.Forms.ToolStripSeparator();
			this.ToolStripButtonSave = new System.Windows.Forms.ToolStripButton();
			this.ToolStripButtonReload = new System.Windows.Forms.ToolStripButton();
			this.ToolStripButtonMaster = new System.Windows.Forms.ToolStripButton();
			this.ToolStripSeparator23 = new System.Windows.Forms.ToolStripSeparator();
			this.ToolStripButtonBefore = new System.Windows.Forms.ToolStripButton();
			this.ToolStripSeparator34 = new System.Windows.Forms.ToolStripSeparator();
			this.ContextMenuItemLinePaste = new System.Windows.Forms.ToolStripMenuItem();
			this.ContextMenuItemLabel = new System.Windows.Forms.ToolStripMenuItem();
			this.ContextMenuItemInsert = new System.Windows.Forms.ToolStripMenuItem();
			this.ContextMenuItemLineCopy = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator46 = new System.Windows.Forms.ToolStripSeparator();
			this.ToolStripButtonLineDelete = new System.Windows.Forms.ToolStripButton();
			this.ToolStripButtonInsert = new System.Windows.Forms.ToolStripButton();
			this.ToolStripSeparator40 = new System.Windows.Forms.ToolStripSeparator();
			this.ToolStripSeparator25 = new System.Windows.Forms.ToolStripSeparator();
			this.SettingMenuItemLabel = new System.Windows.Forms.ToolStripMenuItem();
			this.ToolStripSeparator30 = new System.Windows.Forms.ToolStripSeparator();
			this.ToolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
			this.ToolStripButtonLabel = new System.Windows.Forms.ToolStripButton();
			this.EditMenuItemSort = new System.Windows.Forms.ToolStripMenuItem();
			this.EditMenuItemBefore = new System.Windows.Forms.ToolStripMenuItem();
			this.ToolStripSeparator41 = new System.Windows.Forms.ToolStripSeparator();
			this.FileMenu = new System.Windows.Forms.ToolStripMenuItem();
			this.FileMenuItemSave = new System.Windows.Forms.ToolStripMenuItem();
			this.ToolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
			this.FileMenuItemClose = new System.Windows.Forms.ToolStripMenuItem();
			this.EditMenuItemReload = new System.Windows.Forms.ToolStripMenuItem();
			this.EditMenu = new System.Windows.Forms.ToolStripMenuItem();
			this.ToolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
			this.EditMenuItemInsert = new System.Windows.Forms.ToolStripMenuItem();
			this.EditMenuItemLineDelete = new System.Windows.Forms.ToolStripMenuItem();
			this.ToolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
			this.EditMenuItemCut = new System.Windows.Forms.ToolStripMenuItem();
			this.EditMenuItemCopy = new System.Windows.Forms.ToolStripMenuItem();
			this.EditMenuItemPaste = new System.Windows.Forms.ToolStripMenuItem();
			this.ToolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
			this.EditMenuItemLineCopy = new System.Windows.Forms.ToolStripMenuItem();
			this.EditMenuItemLinePaste = new System.Windows.Forms.ToolStripMenuItem();
			this.ToolStripSeparator7 = new System.Windows.Forms.ToolStripSeparator();
			this.EditMenuItemHojo = new System.Windows.Forms.ToolStripMenuItem();
			this.EditMenuItemNumber = new System.Windows.Forms.ToolStripMenuItem();
			this.EditMenuItemChangeDrCr = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator12 = new System.Windows.Forms.ToolStripSeparator();
			this.EditMenuItemMaster = new System.Windows.Forms.ToolStripMenuItem();
			this.ToolStripSeparator13 = new System.Windows.Forms.ToolStripSeparator();
			this.EditMenuItemRef = new System.Windows.Forms.ToolStripMenuItem();
			this.StripStatusLabelInformation = new System.Windows.Forms.ToolStripStatusLabel();
			this.ToolStripProgressBar = new System.Windows.Forms.ToolStripProgressBar();
			this.ContextMenuStripMain = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.ContextMenuItemSave = new System.Windows.Forms.ToolStripMenuItem();
			this.ToolStripSeparator33 = new System.Windows.Forms.ToolStripSeparator();
			this.ContextMenuItemBefore = new System.Windows.Forms.ToolStripMenuItem();
			this.ToolStripSeparator36 = new System.Windows.Forms.ToolStripSeparator();
			this.ContextMenuItemLineDelete = new System.Windows.Forms.ToolStripMenuItem();
			this.ToolStrip = new System.Windows.Forms.ToolStrip();
			this.ToolStripSeparator31 = new System.Windows.Forms.ToolStripSeparator();
			this.ToolStripButtonHelp = new System.Windows.Forms.ToolStripButton();
			this.MenuStrip = new System.Windows.Forms.MenuStrip();
			this.SettingMenu = new System.Windows.Forms.ToolStripMenuItem();
			this.SettingMenuItemInputSetting = new System.Windows.Forms.ToolStripMenuItem();
			this.ToolStripSeparator14 = new System.Windows.Forms.ToolStripSeparator();
			this.SettingMenuItemAuto = new System.Windows.Forms.ToolStripMenuItem();
			this.ToolStripSeparator16 = new System.Windows.Forms.ToolStripSeparator();
			this.SettingMenuItemTaxBoth = new System.Windows.Forms.ToolStripMenuItem();
			this.SettingMenuTaxItemMatchNo = new System.Windows.Forms.ToolStripMenuItem();
			this.SettingMenuTaxItemMatchIn = new System.Windows.Forms.ToolStripMenuItem();
			this.SettingMenuTaxItemMatchOut = new System.Windows.Forms.ToolStripMenuItem();
			this.ViewMenu = new System.Windows.Forms.ToolStripMenuItem();
			this.ViewMenuItemMainMenu = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator45 = new System.Windows.Forms.ToolStripSeparator();
			this.ViewMenuItemDisplaySlipStyle = new System.Windows.Forms.ToolStripMenuItem();
			this.DisplayMenuItemStyle_V12 = new System.Windows.Forms.ToolStripMenuItem();
			this.DisplayMenuItemStyle_Normal = new System.Windows.Forms.ToolStripMenuItem();
			this.HelpMenu = new System.Windows.Forms.ToolStripMenuItem();
			this.HelpMenuItemIndex = new System.Windows.Forms.ToolStripMenuItem();
			this.HelpMenuItemSerch = new System.Windows.Forms.ToolStripMenuItem();
			this.HelpMenuItemKeyWord = new System.Windows.Forms.ToolStripMenuItem();
			this.StatusStrip = new System.Windows.Forms.StatusStrip();
			this.FunctionCommandRef = new TORMETO.Controls.TormetoFunctionCommand();
			this.FunctionCommandAuto = new TORMETO.Controls.TormetoFunctionCommand();
			this.FunctionCommandBefore = new TORMETO.Controls.TormetoFunctionCommand();
			this.FunctionCommandSave = new TORMETO.Controls.TormetoFunctionCommand();
			this.FunctionCommandClose = new TORMETO.Controls.TormetoFunctionCommand();
			this.FunctionCommandHelp = new TORMETO.Controls.TormetoFunctionCommand();
			this.FunctionCommandReload = new TORMETO.Controls.TormetoFunctionCommand();
			this.FunctionCommandHojo = new TORMETO.Controls.TormetoFunctionCommand();
			this.FunctionCommandNumber = new TORMETO.Controls.TormetoFunctionCommand();
			this.FunctionCommandMainMenu = new TORMETO.Controls.TormetoFunctionCommand();
			this.FunctionCommandChangeDrCr = new TORMETO.Controls.TormetoFunctionCommand();
			this.FunctionCommandSort = new TORMETO.Controls.TormetoFunctionCommand();
			this.HeaderLabel = new TORMETO.Acc.UIParts.Label.AccHeaderLabel();
			this.ToolStripSeparator29 = new System.Windows.Forms.ToolStripSeparator();
			this.ToolStripButtonAuto = new System.Windows.Forms.ToolStripButton();
			this.FunctionBar = new TORMETO.Controls.TormetoFunctionBar();
			this.Panel = new TORMETO.Controls.TormetoPanel();
			this.FlowLayoutPanel = new TORMETO.Controls.TormetoFlowLayoutPanel();
			this.CodeSetBu = new TORMETO.Acc.UIParts.CodeSet.AccCodeSet();
			this.RangeDate = new TORMETO.Acc.UIParts.Date.AccRangeDate();
			this.ButtonCalc = new TORMETO.Controls.TormetoButton();
			this.PanelCondition = new TORMETO.Controls.TormetoPanel();
			this.CalculateInfo = new TORMETO.Acc.UIParts.CalculateInfo.AccCalculateInfo();
			this.ToolStripDropDownButtonTax = new System.Windows.Forms.ToolStripDropDownButton();
			this.ToolStripDropDownButtonTaxItemMatchNo = new System.Windows.Forms.ToolStripMenuItem();
			this.ToolStripDropDownButtonTaxItemMatchIn = new System.Windows.Forms.ToolStripMenuItem();
			this.ToolStripDropDownButtonTaxItemMatchOut = new System.Windows.Forms.ToolStripMenuItem();
			this.CodeSetMgr = new TORMETO.Acc.UIParts.CodeSet.AccCodeSet();
			this.ToolStripButtonInTran = new System.Windows.Forms.ToolStripButton();
			this.ToolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
			this.SettingMenuItemInTran = new System.Windows.Forms.ToolStripMenuItem();
			this.ToolStripSeparator8 = new System.Windows.Forms.ToolStripSeparator();
			this.SettingMenuItemIniBuSetting = new System.Windows.Forms.ToolStripMenuItem();
			this.SettingMenuItemBuGroupChange = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator9 = new System.Windows.Forms.ToolStripSeparator();
			this.ViewMenuItemZanInfo = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator10 = new System.Windows.Forms.ToolStripSeparator();
			this.ContextMenuItemInTran = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator11 = new System.Windows.Forms.ToolStripSeparator();
			this.ContextMenuItemZanInfo = new System.Windows.Forms.ToolStripMenuItem();
			this.CommandItemInitBuSetting = new TORMETO.Controls.TormetoCommandItem();
			this.CommandItemBuGroupChange = new TORMETO.Controls.TormetoCommandItem();
			this.CommandItemInTran = new TORMETO.Controls.TormetoCommandItem();
			this.CommandItemZanInfo = new TORMETO.Controls.TormetoCommandItem();
			this.TabControl = new TORMETO.Controls.TormetoTabControl();
			this.TabPageGenkin = new System.Windows.Forms.TabPage();
			this.Table = new TORMETO.Controls.TormetoTable();
			this.TabPageYokin = new System.Windows.Forms.TabPage();
			this.CodeSettingKmk = new TORMETO.Acc.UIParts.CondSetting.AccLabeledCodeSetting();
			this.ToolStripButtonZanInfo = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator15 = new System.Windows.Forms.ToolStripSeparator();
			this.View = new TORMETO.Acc.ClTools.BudgetBalanceView();
			this.LabelBlank = new TORMETO.Controls.TormetoLabel();
			this.tormetoPanel1 = new TORMETO.Controls.TormetoPanel();
			this.CommandItemQuickSearch = new TORMETO.Controls.TormetoCommandItem();
			this.toolStripSeparator17 = new System.Windows.Forms.ToolStripSeparator();
			this.ToolStripButtonQuickSearch = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator18 = new System.Windows.Forms.ToolStripSeparator();
			this.EditMenuItemQuickSearch = new System.Windows.Forms.ToolStripMenuItem();
			((System.ComponentModel.ISupportInitialize)(this.CalculateInfo)).BeginInit();
			this.SuspendLayout();
			this.CommandManager.CommandItems.AddRange(new TORMETO.Controls.TormetoCommandItem[] {
			this.CommandItemSave,
			this.CommandItemBefore,
			this.CommandItemClose,
			this.CommandItemReload,
			this.CommandItemInsert,
			this.CommandItemLineDelete,
			this.CommandItemCut,
			this.CommandItemCopy,
			this.CommandItemPaste,
			this.CommandItemLineCopy,
			this.CommandItemLinePaste,
			this.CommandItemHojo,
			this.CommandItemNumber,
			this.CommandItemMaster,
			this.CommandItemRef,
			this.CommandItemInputSetting,
			this.CommandItemAuto,
			this.CommandItemLabel,
			this.CommandItemMainMenu,
			this.CommandItemHelpIndex,
			this.CommandItemHelpSearch,
			this.CommandItemHelpKeyWord,
			this.CommandItemChangeDrCr,
			this.CommandItemSort,
			this.CommandItemTaxMatchNo,
			this.CommandItemTaxMatchIn,
			this.CommandItemTaxMatchOut,
			this.CommandItemDisplaySlipStyle,
			this.CommandItemInitBuSetting,
			this.CommandItemBuGroupChange,
			this.CommandItemInTran,
			this.CommandItemZanInfo,
			this.CommandItemQuickSearch});
			this.CommandItemCut.CommandItemType = TORMETO.Controls.CommandItemType.Cut;
			this.CommandItemCopy.CommandItemType = TORMETO.Controls.CommandItemType.Copy;
			this.CommandItemPaste.CommandItemType = TORMETO.Controls.CommandItemType.Paste;
			this.CommandItemHelpIndex.CommandItemType = TORMETO.Controls.CommandItemType.HelpContents;
			this.CommandItemHelpSearch.CommandItemType = TORMETO.Controls.CommandItemType.HelpSearch;
			this.CommandItemHelpKeyWord.CommandItemType = TORMETO.Controls.CommandItemType.HelpKeyword;
			this.CommandManager.Parent = this;
			this.CommandManager.Command += new System.EventHandler<TORMETO.Controls.CommandItemEventArgs>(this.CommandManager_Command);
			this.CommandManager.UpdateCommandUI += new System.EventHandler<TORMETO.Controls.CommandItemEventArgs>(this.CommandManager_UpdateCommandUI);
			// 
			// ToolStripButtonClose
			// 
			this.CommandManager.SetCommandItem(this.ToolStripButtonClose, this.CommandItemClose);
			this.ToolStripButtonClose.Name = "ToolStripButtonClose";
			this.ToolStripButtonClose.Text = "閉じる";
			this.ToolStripButtonClose.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			// 
			// ToolStripButtonSave
			// 
			this.CommandManager.SetCommandItem(this.ToolStripButtonSave, this.CommandItemSave);
			this.ToolStripButtonSave.Name = "ToolStripButtonSave";
			this.ToolStripButtonSave.Text = "登録";
			this.ToolStripButtonSave.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			// 
			// ToolStripButtonReload
			// 
			this.CommandManager.SetCommandItem(this.ToolStripButtonReload, this.CommandItemReload);
			this.ToolStripButtonReload.Name = "ToolStripButtonReload";
			this.ToolStripButtonReload.Text = "最新";
			this.ToolStripButtonReload.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			// 
			// ToolStripButtonMaster
			// 
			this.CommandManager.SetCommandItem(this.ToolStripButtonMaster, this.CommandItemMaster);
			this.ToolStripButtonMaster.Name = "ToolStripButtonMaster";
			this.ToolStripButtonMaster.Text = "マスタ";
			this.ToolStripButtonMaster.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			// 
			// ToolStripButtonBefore
			// 
			this.CommandManager.SetCommandItem(this.ToolStripButtonBefore, this.CommandItemBefore);
			this.ToolStripButtonBefore.Name = "ToolStripButtonBefore";
			this.ToolStripButtonBefore.Text = "入力前";
			this.ToolStripButtonBefore.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			// 
			// ContextMenuItemLinePaste
			// 
			this.CommandManager.SetCommandItem(this.ContextMenuItemLinePaste, this.CommandItemLinePaste);
			this.ContextMenuItemLinePaste.Name = "ContextMenuItemLinePaste";
			this.ContextMenuItemLinePaste.Text = "行貼り付け(&E)";
			// 
			// ContextMenuItemLabel
			// 
			this.CommandManager.SetCommandItem(this.ContextMenuItemLabel, this.CommandItemLabel);
			this.ContextMenuItemLabel.Name = "ContextMenuItemLabel";
			this.ContextMenuItemLabel.Text = "フセン(&L)...";
			// 
			// ContextMenuItemInsert
			// 
			this.CommandManager.SetCommandItem(this.ContextMenuItemInsert, this.CommandItemInsert);
			this.ContextMenuItemInsert.Name = "ContextMenuItemInsert";
			this.ContextMenuItemInsert.Text = "行挿入(&I)";
			// 
			// ContextMenuItemLineCopy
			// 
			this.CommandManager.SetCommandItem(this.ContextMenuItemLineCopy, this.CommandItemLineCopy);
			this.ContextMenuItemLineCopy.Name = "ContextMenuItemLineCopy";
			this.ContextMenuItemLineCopy.Text = "行コピー(&G)";
			// 
			// ToolStripButtonLineDelete
			// 
			this.CommandManager.SetCommandItem(this.ToolStripButtonLineDelete, this.CommandItemLineDelete);
			this.ToolStripButtonLineDelete.Name = "ToolStripButtonLineDelete";
			this.ToolStripButtonLineDelete.Text = "行削除";
			this.ToolStripButtonLineDelete.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			// 
			// ToolStripButtonInsert
			// 
			this.CommandManager.SetCommandItem(this.ToolStripButtonInsert, this.CommandItemInsert);
			this.ToolStripButtonInsert.Name = "ToolStripButtonInsert";
			this.ToolStripButtonInsert.Text = "行挿入";
			this.ToolStripButtonInsert.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			// 
			// SettingMenuItemLabel
			// 
			this.CommandManager.SetCommandItem(this.SettingMenuItemLabel, this.CommandItemLabel);
			this.SettingMenuItemLabel.Name = "SettingMenuItemLabel";
			this.SettingMenuItemLabel.Text = "フセン(&L)...";
			// 
			// ToolStripButtonLabel
			// 
			this.CommandManager.SetCommandItem(this.ToolStripButtonLabel, this.CommandItemLabel);
			this.ToolStripButtonLabel.Name = "ToolStripButtonLabel";
			this.ToolStripButtonLabel.Text = "フセン";
			this.ToolStripButtonLabel.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			// 
			// EditMenuItemSort
			// 
			this.CommandManager.SetCommandItem(this.EditMenuItemSort, this.CommandItemSort);
			this.EditMenuItemSort.Name = "EditMenuItemSort";
			this.EditMenuItemSort.Text = "並べ替え(&O)";
			// 
			// EditMenuItemBefore
			// 
			this.CommandManager.SetCommandItem(this.EditMenuItemBefore, this.CommandItemBefore);
			this.EditMenuItemBefore.Name = "EditMenuItemBefore";
			this.EditMenuItemBefore.Text = "入力前に戻る(&O)";
			this.EditMenuItemBefore.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.F7 | System.Windows.Forms.Keys.Shift)));
			// 
			// FileMenu
			// 
			this.FileMenu.Name = "FileMenu";
			this.FileMenu.Text = "ファイル(&F)";
			// 
			// FileMenuItemSave
			// 
			this.CommandManager.SetCommandItem(this.FileMenuItemSave, this.CommandItemSave);
			this.FileMenuItemSave.Name = "FileMenuItemSave";
			this.FileMenuItemSave.Text = "登録(&S)";
			this.FileMenuItemSave.ShortcutKeys = System.Windows.Forms.Keys.F12;
			// 
			// FileMenuItemClose
			// 
			this.CommandManager.SetCommandItem(this.FileMenuItemClose, this.CommandItemClose);
			this.FileMenuItemClose.Name = "FileMenuItemClose";
			this.FileMenuItemClose.Text = "閉じる(&X)";
			// 
			// EditMenuItemReload
			// 
			this.CommandManager.SetCommandItem(this.EditMenuItemReload, this.CommandItemReload);
			this.EditMenuItemReload.Name = "EditMenuItemReload";
			this.EditMenuItemReload.Text = "最新の情報に更新(&R)";
			this.EditMenuItemReload.ShortcutKeys = System.Windows.Forms.Keys.F5;
			// 
			// EditMenu
			// 
			this.EditMenu.Name = "EditMenu";
			this.EditMenu.Text = "編集(&E)";
			// 
			// EditMenuItemInsert
			// 
			this.CommandManager.SetCommandItem(this.EditMenuItemInsert, this.CommandItemInsert);
			this.EditMenuItemInsert.Name = "EditMenuItemInsert";
			this.EditMenuItemInsert.Text = "行挿入(&I)";
			this.EditMenuItemInsert.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.I | System.Windows.Forms.Keys.Control)));
			// 
			// EditMenuItemLineDelete
			// 
			this.CommandManager.SetCommandItem(this.EditMenuItemLineDelete, this.CommandItemLineDelete);
			this.EditMenuItemLineDelete.Name = "EditMenuItemLineDelete";
			this.EditMenuItemLineDelete.Text = "行削除(&D)";
			this.EditMenuItemLineDelete.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.D | System.Windows.Forms.Keys.Control)));
			// 
			// EditMenuItemCut
			// 
			this.CommandManager.SetCommandItem(this.EditMenuItemCut, this.CommandItemCut);
			this.EditMenuItemCut.Name = "EditMenuItemCut";
			this.EditMenuItemCut.Text = "切り取り(&T)";
			this.EditMenuItemCut.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.X | System.Windows.Forms.Keys.Control)));
			// 
			// EditMenuItemCopy
			// 
			this.CommandManager.SetCommandItem(this.EditMenuItemCopy, this.CommandItemCopy);
			this.EditMenuItemCopy.Name = "EditMenuItemCopy";
			this.EditMenuItemCopy.Text = "コピー(&C)";
			this.EditMenuItemCopy.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.C | System.Windows.Forms.Keys.Control)));
			// 
			// EditMenuItemPaste
			// 
			this.CommandManager.SetCommandItem(this.EditMenuItemPaste, this.CommandItemPaste);
			this.EditMenuItemPaste.Name = "EditMenuItemPaste";
			this.EditMenuItemPaste.Text = "貼り付け(&P)";
			this.EditMenuItemPaste.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.V | System.Windows.Forms.Keys.Control)));
			// 
			// EditMenuItemLineCopy
			// 
			this.CommandManager.SetCommandItem(this.EditMenuItemLineCopy, this.CommandItemLineCopy);
			this.EditMenuItemLineCopy.Name = "EditMenuItemLineCopy";
			this.EditMenuItemLineCopy.Text = "行コピー(&G)";
			this.EditMenuItemLineCopy.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.G | System.Windows.Forms.Keys.Control)));
			// 
			// EditMenuItemLinePaste
			// 
			this.CommandManager.SetCommandItem(this.EditMenuItemLinePaste, this.CommandItemLinePaste);
			this.EditMenuItemLinePaste.Name = "EditMenuItemLinePaste";
			this.EditMenuItemLinePaste.Text = "行貼り付け(&E)";
			this.EditMenuItemLinePaste.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.H | System.Windows.Forms.Keys.Control)));
			// 
			// EditMenuItemHojo
			// 
			this.CommandManager.SetCommandItem(this.EditMenuItemHojo, this.CommandItemHojo);
			this.EditMenuItemHojo.Name = "EditMenuItemHojo";
			this.EditMenuItemHojo.Text = "補助(&H)...";
			this.EditMenuItemHojo.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.F2 | System.Windows.Forms.Keys.Shift)));
			// 
			// EditMenuItemNumber
			// 
			this.CommandManager.SetCommandItem(this.EditMenuItemNumber, this.CommandItemNumber);
			this.EditMenuItemNumber.Name = "EditMenuItemNumber";
			this.EditMenuItemNumber.Text = "数字(&L)";
			this.EditMenuItemNumber.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.F3 | System.Windows.Forms.Keys.Shift)));
			// 
			// EditMenuItemChangeDrCr
			// 
			this.CommandManager.SetCommandItem(this.EditMenuItemChangeDrCr, this.CommandItemChangeDrCr);
			this.EditMenuItemChangeDrCr.Name = "EditMenuItemChangeDrCr";
			this.EditMenuItemChangeDrCr.Text = "貸借切替(&W)";
			// 
			// EditMenuItemMaster
			// 
			this.CommandManager.SetCommandItem(this.EditMenuItemMaster, this.CommandItemMaster);
			this.EditMenuItemMaster.Name = "EditMenuItemMaster";
			this.EditMenuItemMaster.Text = "マスタ登録(&M)...";
			// 
			// EditMenuItemRef
			// 
			this.CommandManager.SetCommandItem(this.EditMenuItemRef, this.CommandItemRef);
			this.EditMenuItemRef.Name = "EditMenuItemRef";
			this.EditMenuItemRef.Text = "参照(&U)...";
			this.EditMenuItemRef.ShortcutKeys = System.Windows.Forms.Keys.F8;
			// 
			// ContextMenuItemSave
			// 
			this.CommandManager.SetCommandItem(this.ContextMenuItemSave, this.CommandItemSave);
			this.ContextMenuItemSave.Name = "ContextMenuItemSave";
			this.ContextMenuItemSave.Text = "登録(&S)";
			// 
			// ContextMenuItemBefore
			// 
			this.CommandManager.SetCommandItem(this.ContextMenuItemBefore, this.CommandItemBefore);
			this.ContextMenuItemBefore.Name = "ContextMenuItemBefore";
			this.ContextMenuItemBefore.Text = "入力前に戻る(&O)";
			// 
			// ContextMenuItemLineDelete
			// 
			this.CommandManager.SetCommandItem(this.ContextMenuItemLineDelete, this.CommandItemLineDelete);
			this.ContextMenuItemLineDelete.Name = "ContextMenuItemLineDelete";
			this.ContextMenuItemLineDelete.Text = "行削除(&D)";
			// 
			// ToolStripButtonHelp
			// 
			this.CommandManager.SetCommandItem(this.ToolStripButtonHelp, this.CommandItemHelpIndex);
			this.ToolStripButtonHelp.Name = "ToolStripButtonHelp";
			this.ToolStripButtonHelp.Text = "ヘルプ";
			this.ToolStripButtonHelp.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			// 
			// SettingMenu
			// 
			this.SettingMenu.Name = "SettingMenu";
			this.SettingMenu.Text = "設定(&S)";
			// 
			// SettingMenuItemInputSetting
			// 
			this.CommandManager.SetCommandItem(this.SettingMenuItemInputSetting, this.CommandItemInputSetting);
			this.SettingMenuItemInputSetting.Name = "SettingMenuItemInputSetting";
			this.SettingMenuItemInputSetting.Text = "入力機能の設定(&N)...";
			// 
			// SettingMenuItemAuto
			// 
			this.CommandManager.SetCommandItem(this.SettingMenuItemAuto, this.CommandItemAuto);
			this.SettingMenuItemAuto.Name = "SettingMenuItemAuto";
			this.SettingMenuItemAuto.Text = "自動仕訳(&A)...";
			this.SettingMenuItemAuto.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.F8 | System.Windows.Forms.Keys.Shift)));
			// 
			// SettingMenuItemTaxBoth
			// 
			this.SettingMenuItemTaxBoth.Name = "SettingMenuItemTaxBoth";
			this.SettingMenuItemTaxBoth.Text = "税計算(&T)";
			// 
			// SettingMenuTaxItemMatchNo
			// 
			this.CommandManager.SetCommandItem(this.SettingMenuTaxItemMatchNo, this.CommandItemTaxMatchNo);
			this.SettingMenuTaxItemMatchNo.Name = "SettingMenuTaxItemMatchNo";
			this.SettingMenuTaxItemMatchNo.Text = "相手 - 税計算しない(&N)";
			// 
			// SettingMenuTaxItemMatchIn
			// 
			this.CommandManager.SetCommandItem(this.SettingMenuTaxItemMatchIn, this.CommandItemTaxMatchIn);
			this.SettingMenuTaxItemMatchIn.Name = "SettingMenuTaxItemMatchIn";
			this.SettingMenuTaxItemMatchIn.Text = "相手 - 内税自動計算(&I)";
			// 
			// SettingMenuTaxItemMatchOut
			// 
			this.CommandManager.SetCommandItem(this.SettingMenuTaxItemMatchOut, this.CommandItemTaxMatchOut);
			this.SettingMenuTaxItemMatchOut.Name = "SettingMenuTaxItemMatchOut";
			this.SettingMenuTaxItemMatchOut.Text = "相手 - 外税自動計算(&O)";
			// 
			// ViewMenu
			// 
			this.ViewMenu.Name = "ViewMenu";
			this.ViewMenu.Text = "表示(&V)";
			// 
			// ViewMenuItemMainMenu
			// 
			this.CommandManager.SetCommandItem(this.ViewMenuItemMainMenu, this.CommandItemMainMenu);
			this.ViewMenuItemMainMenu.Name = "ViewMenuItemMainMenu";
			this.ViewMenuItemMainMenu.Text = "メニュー(&M)";
			this.ViewMenuItemMainMenu.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.F4 | System.Windows.Forms.Keys.Shift)));
			// 
			// ViewMenuItemDisplaySlipStyle
			// 
			this.CommandManager.SetCommandItem(this.ViewMenuItemDisplaySlipStyle, this.CommandItemDisplaySlipStyle);
			this.ViewMenuItemDisplaySlipStyle.Name = "ViewMenuItemDisplaySlipStyle";
			this.ViewMenuItemDisplaySlipStyle.Text = "明細形式(&D)";
			// 
			// DisplayMenuItemStyle_V12
			// 
			this.DisplayMenuItemStyle_V12.Name = "DisplayMenuItemStyle_V12";
			this.DisplayMenuItemStyle_V12.Text = "V.12形式(&V)";
			// 
			// DisplayMenuItemStyle_Normal
			// 
			this.DisplayMenuItemStyle_Normal.Name = "DisplayMenuItemStyle_Normal";
			this.DisplayMenuItemStyle_Normal.Text = "標準形式(&N)";
			// 
			// HelpMenu
			// 
			this.HelpMenu.Name = "HelpMenu";
			this.HelpMenu.Text = "ヘルプ(&H)";
			// 
			// HelpMenuItemIndex
			// 
			this.CommandManager.SetCommandItem(this.HelpMenuItemIndex, this.CommandItemHelpIndex);
			this.HelpMenuItemIndex.Name = "HelpMenuItemIndex";
			this.HelpMenuItemIndex.Text = "目次(&C)...";
			this.HelpMenuItemIndex.ShortcutKeys = System.Windows.Forms.Keys.F1;
			// 
			// HelpMenuItemSerch
			// 
			this.CommandManager.SetCommandItem(this.HelpMenuItemSerch, this.CommandItemHelpSearch);
			this.HelpMenuItemSerch.Name = "HelpMenuItemSerch";
			this.HelpMenuItemSerch.Text = "検索(&S)...";
			// 
			// HelpMenuItemKeyWord
			// 
			this.CommandManager.SetCommandItem(this.HelpMenuItemKeyWord, this.CommandItemHelpKeyWord);
			this.HelpMenuItemKeyWord.Name = "HelpMenuItemKeyWord";
			this.HelpMenuItemKeyWord.Text = "キーワード(&I)...";
			// 
			// FunctionCommandRef
			// 
			this.CommandManager.SetCommandItem(this.FunctionCommandRef, this.CommandItemRef);
			this.FunctionCommandRef.Text = "参照";
			this.FunctionCommandRef.FunctionKey = TORMETO.Controls.FunctionKey.F8;
			// 
			// FunctionCommandAuto
			// 
			this.CommandManager.SetCommandItem(this.FunctionCommandAuto, this.CommandItemAuto);
			this.FunctionCommandAuto.Text = "自動仕訳";
			this.FunctionCommandAuto.FunctionKey = TORMETO.Controls.FunctionKey.F9;
			// 
			// FunctionCommandBefore
			// 
			this.CommandManager.SetCommandItem(this.FunctionCommandBefore, this.CommandItemBefore);
			this.FunctionCommandBefore.Text = "入力前";
			this.FunctionCommandBefore.FunctionKey = TORMETO.Controls.FunctionKey.F7;
			// 
			// FunctionCommandSave
			// 
			this.CommandManager.SetCommandItem(this.FunctionCommandSave, this.CommandItemSave);
			this.FunctionCommandSave.Text = "登録";
			this.FunctionCommandSave.FunctionKey = TORMETO.Controls.FunctionKey.F12;
			// 
			// FunctionCommandClose
			// 
			this.CommandManager.SetCommandItem(this.FunctionCommandClose, this.CommandItemClose);
			this.FunctionCommandClose.Text = "閉じる";
			this.FunctionCommandClose.FunctionKey = TORMETO.Controls.FunctionKey.F10;
			// 
			// FunctionCommandHelp
			// 
			this.CommandManager.SetCommandItem(this.FunctionCommandHelp, this.CommandItemHelpIndex);
			this.FunctionCommandHelp.Text = "ﾍﾙﾌﾟ";
			this.FunctionCommandHelp.FunctionKey = TORMETO.Controls.FunctionKey.F1;
			// 
			// FunctionCommandReload
			// 
			this.CommandManager.SetCommandItem(this.FunctionCommandReload, this.CommandItemReload);
			this.FunctionCommandReload.Text = "最新";
			this.FunctionCommandReload.FunctionKey = TORMETO.Controls.FunctionKey.F5;
			// 
			// FunctionCommandHojo
			// 
			this.CommandManager.SetCommandItem(this.FunctionCommandHojo, this.CommandItemHojo);
			this.FunctionCommandHojo.Text = "補助";
			this.FunctionCommandHojo.FunctionKey = TORMETO.Controls.FunctionKey.F2;
			// 
			// FunctionCommandNumber
			// 
			this.CommandManager.SetCommandItem(this.FunctionCommandNumber, this.CommandItemNumber);
			this.FunctionCommandNumber.Text = "数字";
			this.FunctionCommandNumber.FunctionKey = TORMETO.Controls.FunctionKey.F3;
			// 
			// FunctionCommandMainMenu
			// 
			this.CommandManager.SetCommandItem(this.FunctionCommandMainMenu, this.CommandItemMainMenu);
			this.FunctionCommandMainMenu.Text = "ﾒﾆｭｰ";
			this.FunctionCommandMainMenu.FunctionKey = TORMETO.Controls.FunctionKey.F4;
			// 
			// FunctionCommandChangeDrCr
			// 
			this.CommandManager.SetCommandItem(this.FunctionCommandChangeDrCr, this.CommandItemChangeDrCr);
			this.FunctionCommandChangeDrCr.Text = "貸借";
			this.FunctionCommandChangeDrCr.FunctionKey = TORMETO.Controls.FunctionKey.F6;
			// 
			// FunctionCommandSort
			// 
			this.CommandManager.SetCommandItem(this.FunctionCommandSort, this.CommandItemSort);
			this.FunctionCommandSort.Text = "並替";
			this.FunctionCommandSort.FunctionKey = TORMETO.Controls.FunctionKey.F11;
			// 
			// ToolStripButtonAuto
			// 
			this.CommandManager.SetCommandItem(this.ToolStripButtonAuto, this.CommandItemAuto);
			this.ToolStripButtonAuto.Name = "ToolStripButtonAuto";
			this.ToolStripButtonAuto.Text = "自動仕訳";
			this.ToolStripButtonAuto.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			// 
			// ToolStripDropDownButtonTax
			// 
			this.ToolStripDropDownButtonTax.Name = "ToolStripDropDownButtonTax";
			this.ToolStripDropDownButtonTax.Text = "税計算";
			// 
			// ToolStripDropDownButtonTaxItemMatchNo
			// 
			this.CommandManager.SetCommandItem(this.ToolStripDropDownButtonTaxItemMatchNo, this.CommandItemTaxMatchNo);
			this.ToolStripDropDownButtonTaxItemMatchNo.Name = "ToolStripDropDownButtonTaxItemMatchNo";
			this.ToolStripDropDownButtonTaxItemMatchNo.Text = "相手 - 税計算しない";
			// 
			// ToolStripDropDownButtonTaxItemMatchIn
			// 
			this.CommandManager.SetCommandItem(this.ToolStripDropDownButtonTaxItemMatchIn, this.CommandItemTaxMatchIn);
			this.ToolStripDropDownButtonTaxItemMatchIn.Name = "ToolStripDropDownButtonTaxItemMatchIn";
			this.ToolStripDropDownButtonTaxItemMatchIn.Text = "相手 - 内税自動計算";
			// 
			// ToolStripDropDownButtonTaxItemMatchOut
			// 
			this.CommandManager.SetCommandItem(this.ToolStripDropDownButtonTaxItemMatchOut, this.CommandItemTaxMatchOut);
			this.ToolStripDropDownButtonTaxItemMatchOut.Name = "ToolStripDropDownButtonTaxItemMatchOut";
			this.ToolStripDropDownButtonTaxItemMatchOut.Text = "相手 - 外税自動計算";
			// 
			// ToolStripButtonInTran
			// 
			this.CommandManager.SetCommandItem(this.ToolStripButtonInTran, this.CommandItemInTran);
			this.ToolStripButtonInTran.Name = "ToolStripButtonInTran";
			this.ToolStripButtonInTran.Text = "内部取引";
			this.ToolStripButtonInTran.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			// 
			// SettingMenuItemInTran
			// 
			this.CommandManager.SetCommandItem(this.SettingMenuItemInTran, this.CommandItemInTran);
			this.SettingMenuItemInTran.Name = "SettingMenuItemInTran";
			this.SettingMenuItemInTran.Text = "内部取引区分の設定(&I)...";
			// 
			// SettingMenuItemIniBuSetting
			// 
			this.CommandManager.SetCommandItem(this.SettingMenuItemIniBuSetting, this.CommandItemInitBuSetting);
			this.SettingMenuItemIniBuSetting.Name = "SettingMenuItemIniBuSetting";
			this.SettingMenuItemIniBuSetting.Text = "入力事業の初期値設定(&I)...";
			// 
			// SettingMenuItemBuGroupChange
			// 
			this.CommandManager.SetCommandItem(this.SettingMenuItemBuGroupChange, this.CommandItemBuGroupChange);
			this.SettingMenuItemBuGroupChange.Name = "SettingMenuItemBuGroupChange";
			this.SettingMenuItemBuGroupChange.Text = "所属拠点の変更(&B)...";
			// 
			// ViewMenuItemZanInfo
			// 
			this.CommandManager.SetCommandItem(this.ViewMenuItemZanInfo, this.CommandItemZanInfo);
			this.ViewMenuItemZanInfo.Name = "ViewMenuItemZanInfo";
			this.ViewMenuItemZanInfo.Text = "残高情報(&Z)";
			// 
			// ContextMenuItemInTran
			// 
			this.CommandManager.SetCommandItem(this.ContextMenuItemInTran, this.CommandItemInTran);
			this.ContextMenuItemInTran.Name = "ContextMenuItemInTran";
			this.ContextMenuItemInTran.Text = "内部取引区分の設定(&I)...";
			// 
			// ContextMenuItemZanInfo
			// 
			this.CommandManager.SetCommandItem(this.ContextMenuItemZanInfo, this.CommandItemZanInfo);
			this.ContextMenuItemZanInfo.Name = "ContextMenuItemZanInfo";
			this.ContextMenuItemZanInfo.Text = "残高情報(&Z)";
			// 
			// ToolStripButtonZanInfo
			// 
			this.CommandManager.SetCommandItem(this.ToolStripButtonZanInfo, this.CommandItemZanInfo);
			this.ToolStripButtonZanInfo.Name = "ToolStripButtonZanInfo";
			this.ToolStripButtonZanInfo.Text = "残高";
			this.ToolStripButtonZanInfo.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			// 
			// ToolStripButtonQuickSearch
			// 
			this.CommandManager.SetCommandItem(this.ToolStripButtonQuickSearch, this.CommandItemQuickSearch);
			this.ToolStripButtonQuickSearch.Name = "ToolStripButtonQuickSearch";
			this.ToolStripButtonQuickSearch.Text = "検索";
			this.ToolStripButtonQuickSearch.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			// 
			// EditMenuItemQuickSearch
			// 
			this.CommandManager.SetCommandItem(this.EditMenuItemQuickSearch, this.CommandItemQuickSearch);
			this.EditMenuItemQuickSearch.Name = "EditMenuItemQuickSearch";
			this.EditMenuItemQuickSearch.Text = "クイック検索(&Q)";
			this.DisplayMenuItemStyle_V12.Click += new System.EventHandler(this.DisplayMenuItemSlipStyle_Click);
			this.DisplayMenuItemStyle_Normal.Click += new System.EventHandler(this.DisplayMenuItemSlipStyle_Click);
			this.DisplayMenuItemStyle_Normal.Text = "標準形式(&N)";
			this.FileMenu.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.FileMenuItemSave,
			this.FileMenuItemClose});
			this.EditMenu.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.EditMenuItemSort,
			this.EditMenuItemBefore,
			this.EditMenuItemReload,
			this.EditMenuItemInsert,
			this.EditMenuItemLineDelete,
			this.EditMenuItemCut,
			this.EditMenuItemCopy,
			this.EditMenuItemPaste,
			this.EditMenuItemLineCopy,
			this.EditMenuItemLinePaste,
			this.EditMenuItemHojo,
			this.EditMenuItemNumber,
			this.EditMenuItemChangeDrCr,
			this.EditMenuItemMaster,
			this.EditMenuItemRef,
			this.EditMenuItemQuickSearch});
			this.ViewMenu.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.ViewMenuItemMainMenu,
			this.ViewMenuItemDisplaySlipStyle,
			this.ViewMenuItemZanInfo});
			this.HelpMenu.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.HelpMenuItemIndex,
			this.HelpMenuItemSerch,
			this.HelpMenuItemKeyWord});
			this.SettingMenu.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.SettingMenuItemLabel,
			this.SettingMenuItemInputSetting,
			this.SettingMenuItemAuto,
			this.SettingMenuItemTaxBoth,
			this.SettingMenuItemInTran,
			this.SettingMenuItemIniBuSetting,
			this.SettingMenuItemBuGroupChange});
			this.SettingMenuItemTaxBoth.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.SettingMenuTaxItemMatchNo,
			this.SettingMenuTaxItemMatchIn,
			this.SettingMenuTaxItemMatchOut});
			this.ViewMenuItemDisplaySlipStyle.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.DisplayMenuItemStyle_Normal,
			this.DisplayMenuItemStyle_V12});
			this.ToolStripDropDownButtonTax.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.ToolStripDropDownButtonTaxItemMatchNo,
			this.ToolStripDropDownButtonTaxItemMatchIn,
			this.ToolStripDropDownButtonTaxItemMatchOut});
			this.MenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.FileMenu,
			this.EditMenu,
			this.SettingMenu,
			this.ViewMenu,
			this.HelpMenu});
			this.ContextMenuStripMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.ContextMenuItemLinePaste,
			this.ContextMenuItemLabel,
			this.ContextMenuItemInsert,
			this.ContextMenuItemLineCopy,
			this.ContextMenuItemSave,
			this.ContextMenuItemBefore,
			this.ContextMenuItemLineDelete,
			this.ContextMenuItemInTran,
			this.ContextMenuItemZanInfo});
			this.ToolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.ToolStripButtonClose,
			this.ToolStripButtonSave,
			this.ToolStripButtonReload,
			this.ToolStripButtonMaster,
			this.ToolStripButtonBefore,
			this.ToolStripButtonLineDelete,
			this.ToolStripButtonInsert,
			this.ToolStripButtonLabel,
			this.ToolStripButtonHelp,
			this.ToolStripButtonAuto,
			this.ToolStripButtonInTran,
			this.ToolStripButtonZanInfo,
			this.ToolStripButtonQuickSearch,
			this.ToolStripDropDownButtonTax});
			this.StatusStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.StripStatusLabelInformation,
			this.ToolStripProgressBar});
			// 
			// HeaderLabel
			// 
			this.HeaderLabel.Dock = System.Windows.Forms.DockStyle.Top;
			this.HeaderLabel.Name = "HeaderLabel";
			this.HeaderLabel.Size = new System.Drawing.Size(1006, 24);
			this.HeaderLabel.TabIndex = 0;
			this.HeaderLabel.TabStop = false;
			// 
			// MenuStrip
			// 
			this.MenuStrip.Name = "MenuStrip";
			this.MenuStrip.TabIndex = 0;
			this.MenuStrip.Text = "MenuStrip";
			// 
			// ToolStrip
			// 
			this.ToolStrip.Name = "ToolStrip";
			this.ToolStrip.TabIndex = 1;
			this.ToolStrip.Text = "ToolStrip";
			// 
			// StatusStrip
			// 
			this.StatusStrip.Name = "StatusStrip";
			this.StatusStrip.TabIndex = 5;
			// 
			// StripStatusLabelInformation
			// 
			this.StripStatusLabelInformation.Name = "StripStatusLabelInformation";
			this.StripStatusLabelInformation.Spring = true;
			this.StripStatusLabelInformation.Text = "";
			this.StripStatusLabelInformation.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// ToolStripProgressBar
			// 
			this.ToolStripProgressBar.Name = "ToolStripProgressBar";
			this.ToolStripProgressBar.Size = new System.Drawing.Size(200, 16);
			// 
			// FunctionBar
			// 
			this.FunctionBar.Commands.AddRange(new TORMETO.Controls.TormetoFunctionCommand[] {
			this.FunctionCommandHelp,
			this.FunctionCommandHojo,
			this.FunctionCommandNumber,
			this.FunctionCommandMainMenu,
			this.FunctionCommandReload,
			this.FunctionCommandChangeDrCr,
			this.FunctionCommandBefore,
			this.FunctionCommandRef,
			this.FunctionCommandAuto,
			this.FunctionCommandClose,
			this.FunctionCommandSort,
			this.FunctionCommandSave});
			this.FunctionBar.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.FunctionBar.Name = "FunctionBar";
			this.FunctionBar.Size = new System.Drawing.Size(1006, 24);
			this.FunctionBar.TabIndex = 4;
			this.FunctionBar.TabStop = false;
			// 
			// CodeSetMgr
			// 
			this.CodeSetMgr.AutoLabelText = true;
			this.CodeSetMgr.CodeSetType = TORMETO.Acc.UIParts.CodeSet.CodeSetTypeEnum.Mgr;
			this.CodeSetMgr.Name = "CodeSetMgr";
			this.CodeSetMgr.TabIndex = 0;
			this.CodeSetMgr.SelectedDataChanged += new System.EventHandler(this.CodeSetMgr_SelectedDataChanged);
			// 
			// CodeSettingKmk
			// 
			this.CodeSettingKmk.AutoSize = true;
			this.CodeSettingKmk.CodeSetPattern = TORMETO.Acc.UIParts.CondSetting.CodeSetPattern.KmkHojo;
			this.CodeSettingKmk.LabelText = "科目(&K)";
			this.CodeSettingKmk.Name = "CodeSettingKmk";
			this.CodeSettingKmk.TabIndex = 1;
			this.CodeSettingKmk.SelectedKmkChanged += new System.EventHandler(this.CodeSettingKmk_SelectedKmkChanged);
			this.CodeSettingKmk.SelectedHojoChanged += new System.EventHandler(this.CodeSettingKmk_SelectedHojoChanged);
			// 
			// CodeSetBu
			// 
			this.CodeSetBu.AutoLabelText = true;
			this.CodeSetBu.CodeSetType = TORMETO.Acc.UIParts.CodeSet.CodeSetTypeEnum.Bu;
			this.CodeSetBu.Name = "CodeSetBu";
			this.CodeSetBu.TabIndex = 2;
			this.CodeSetBu.SelectedDataChanged += new System.EventHandler(this.CodeSetBu_SelectedDataChanged);
			// 
			// RangeDate
			// 
			this.RangeDate.Name = "RangeDate";
			this.RangeDate.TabIndex = 3;
			this.RangeDate.DateChangedFrom += new System.EventHandler(this.RangeDate_DateChangedFrom);
			this.RangeDate.DateChangedTo += new System.EventHandler(this.RangeDate_DateChangedTo);
			// 
			// ButtonCalc
			// 
			this.ButtonCalc.Name = "ButtonCalc";
			this.ButtonCalc.Size = new System.Drawing.Size(90, 24);
			this.ButtonCalc.TabIndex = 4;
			this.ButtonCalc.Text = "集計開始";
			this.ButtonCalc.Click += new System.EventHandler(this.ButtonCalc_Click);
			// 
			// LabelBlank
			// 
			this.LabelBlank.Name = "LabelBlank";
			this.LabelBlank.Size = new System.Drawing.Size(8, 24);
			this.LabelBlank.TabIndex = 5;
			this.LabelBlank.Text = "";
			// 
			// FlowLayoutPanel
			// 
			this.FlowLayoutPanel.AutoSize = true;
			this.FlowLayoutPanel.Controls.Add(this.CodeSetMgr);
			this.FlowLayoutPanel.Controls.Add(this.CodeSettingKmk);
			this.FlowLayoutPanel.Controls.Add(this.CodeSetBu);
			this.FlowLayoutPanel.Controls.Add(this.RangeDate);
			this.FlowLayoutPanel.Controls.Add(this.ButtonCalc);
			this.FlowLayoutPanel.Controls.Add(this.LabelBlank);
			this.FlowLayoutPanel.Dock = System.Windows.Forms.DockStyle.Top;
			this.FlowLayoutPanel.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
			this.FlowLayoutPanel.Name = "FlowLayoutPanel";
			this.FlowLayoutPanel.TabIndex = 0;
			// 
			// CalculateInfo
			// 
			this.CalculateInfo.DataRowCount = 2;
			this.CalculateInfo.Dock = System.Windows.Forms.DockStyle.Fill;
			this.CalculateInfo.Name = "CalculateInfo";
			this.CalculateInfo.TabIndex = 0;
			this.CalculateInfo.TabStop = false;
			// 
			// tormetoPanel1
			// 
			this.tormetoPanel1.Controls.Add(this.CalculateInfo);
			this.tormetoPanel1.Dock = System.Windows.Forms.DockStyle.Right;
			this.tormetoPanel1.Name = "tormetoPanel1";
			this.tormetoPanel1.Size = new System.Drawing.Size(360, 120);
			this.tormetoPanel1.TabIndex = 1;
			// 
			// PanelCondition
			// 
			this.PanelCondition.Controls.Add(this.FlowLayoutPanel);
			this.PanelCondition.Controls.Add(this.tormetoPanel1);
			this.PanelCondition.Dock = System.Windows.Forms.DockStyle.Top;
			this.PanelCondition.Name = "PanelCondition";
			this.PanelCondition.Size = new System.Drawing.Size(1006, 120);
			this.PanelCondition.TabIndex = 0;
			// 
			// Table
			// 
			this.Table.BodyTextHeight = 4F;
			this.Table.ContextMenuStrip = this.ContextMenuStripMain;
			this.Table.Dock = System.Windows.Forms.DockStyle.Fill;
			this.Table.ImeMode = System.Windows.Forms.ImeMode.Disable;
			this.Table.InputFrameMode = true;
			this.Table.Name = "Table";
			this.Table.TabIndex = 0;
			this.Table.ClickRefButton += new TORMETO.Controls.CellEventHandler(this.Table_ClickRefButton);
			this.Table.ValidatingCell += new TORMETO.Controls.CancelCellEventHandler(this.Table_ValidatingCell);
			this.Table.ValidatedCell += new TORMETO.Controls.CellEventHandler(this.Table_ValidatedCell);
			this.Table.LostCellFocus += new TORMETO.Controls.CellEventHandler(this.Table_LostCellFocus);
			this.Table.CellValueChanged += new TORMETO.Controls.EditingCellEventHandler(this.Table_CellValueChanged);
			this.Table.GotCellFocus += new TORMETO.Controls.CellEventHandler(this.Table_GotCellFocus);
			this.Table.SpecialKeyDown += new System.EventHandler<TORMETO.Controls.SpecialKeyEventArgs>(this.Table_SpecialKeyDown);
			this.Table.ClickCell += new TORMETO.Controls.CellEventHandler(this.Table_ClickCell);
			this.Table.PopupTipHelp += new System.EventHandler<TORMETO.Controls.TipHelpEventArgs>(this.Table_PopupTipHelp);
			this.Table.EnterInputRow += new TORMETO.Controls.InputRowEventHandler(this.Table_EnterInputRow);
			this.Table.LeaveInputRow += new TORMETO.Controls.InputRowEventHandler(this.Table_LeaveInputRow);
			this.Table.BeganInsertingRow += new System.EventHandler(this.Table_BeganInsertingRow);
			this.Table.CommittedInsertingRow += new System.EventHandler(this.Table_CommittedInsertingRow);
			this.Table.RollbackedInsertingRow += new System.EventHandler(this.Table_RollbackedInsertingRow);
			this.Table.FixInputDateCell += new System.EventHandler<TORMETO.Controls.DateCellFixInputDateEventArgs>(this.Table_FixInputDateCell);
			this.Table.InputFrameChanged += new System.EventHandler(this.Table_InputFrameChanged);
			this.Table.SelectedAreaChanged += new System.EventHandler(this.Table_SelectedAreaChanged);
			this.Table.DemandCellData += new TORMETO.Controls.DemandCellDataEventHandler(this.Table_DemandCellData);
			this.Table.Leave += new System.EventHandler(this.Table_Leave);
			this.Table.ViewRowStartChanged += new System.EventHandler(this.Table_ViewRowStartChanged);
			// 
			// TabPageGenkin
			// 
			this.TabPageGenkin.Name = "TabPageGenkin";
			this.TabPageGenkin.TabIndex = 0;
			this.TabPageGenkin.Text = "現金出納帳入力";
			this.TabPageGenkin.UseVisualStyleBackColor = true;
			// 
			// TabPageYokin
			// 
			this.TabPageYokin.Name = "TabPageYokin";
			this.TabPageYokin.TabIndex = 1;
			this.TabPageYokin.Text = "預金通帳入力";
			this.TabPageYokin.UseVisualStyleBackColor = true;
			// 
			// TabControl
			// 
			this.TabControl.Controls.Add(this.TabPageGenkin);
			this.TabControl.Controls.Add(this.TabPageYokin);
			this.TabControl.Dock = System.Windows.Forms.DockStyle.Fill;
			this.TabControl.Name = "TabControl";
			this.TabControl.SelectedIndex = 0;
			this.TabControl.TabIndex = 1;
			// 
			// View
			// 
			this.View.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.View.Name = "View";
			this.View.Size = new System.Drawing.Size(1006, 48);
			this.View.TabIndex = 2;
			this.View.TabStop = false;
			// 
			// Panel
			// 
			this.Panel.Controls.Add(this.TabControl);
			this.Panel.Controls.Add(this.View);
			this.Panel.Controls.Add(this.PanelCondition);
			this.Panel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.Panel.Name = "Panel";
			this.Panel.TabIndex = 3;
			// 
			// MainForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(1006, 640);
			this.Controls.Add(this.Panel);
			this.Controls.Add(this.FunctionBar);
			this.Controls.Add(this.HeaderLabel);
			this.Controls.Add(this.ToolStrip);
			this.Controls.Add(this.MenuStrip);
			this.Controls.Add(this.StatusStrip);
			this.MainMenuStrip = this.MenuStrip;
			this.Name = "MainForm";
			this.StateLabel = this.HeaderLabel;
			this.StatusBar = this.StatusStrip;
			this.Text = "入出金伝票入力";
			((System.ComponentModel.ISupportInitialize)(this.CalculateInfo)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
