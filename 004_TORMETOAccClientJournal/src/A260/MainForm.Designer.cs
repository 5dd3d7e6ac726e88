using System;
using System.Windows.Forms;

namespace TORMETO.Acc.Client.Journal.A260
{
	public partial class MainForm : TORMETO.Acc.ClTools.JournalCommonClientBase
	{
		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
			this.BackgroundWorkerRegistJournal = new System.ComponentModel.BackgroundWorker();
			this.ToolStripSeparator28 = new System.Windows.Forms.ToolStripSeparator();
			this.ToolStripSeparator21 = new System.Windows.Forms.ToolStripSeparator();
			this.ToolStripSeparator24 = new System.Windows.Forms.ToolStripSeparator();
			this.ToolStripSeparator20 = new System.Windows.Forms.ToolStripSeparator();
			this.ToolStripSeparator29 = new System.Windows.Forms.ToolStripSeparator();
			this.ToolStripSeparator22 = new System.Windows.Forms.ToolStripSeparator();
			this.ToolStripSeparator23 = new System.Windows.Forms.ToolStripSeparator();
			this.ContextMenuItemSelectAll = new System.Windows.Forms.ToolStripMenuItem();
			this.ToolStripSeparator34 = new System.Windows.Forms.ToolStripSeparator();
			this.ContextMenuItemLinePaste = new System.Windows.Forms.ToolStripMenuItem();
			this.ContextMenuItemLabel = new System.Windows.Forms.ToolStripMenuItem();
			this.ContextMenuItemLineCopy = new System.Windows.Forms.ToolStripMenuItem();
			this.ToolStripSeparator38 = new System.Windows.Forms.ToolStripSeparator();
			this.ToolStripSeparator40 = new System.Windows.Forms.ToolStripSeparator();
			this.ToolStripSeparator25 = new System.Windows.Forms.ToolStripSeparator();
			this.SettingMenuItemLabel = new System.Windows.Forms.ToolStripMenuItem();
			this.ToolStripSeparator30 = new System.Windows.Forms.ToolStripSeparator();
			this.ToolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
			this.EditMenuItemNew = new System.Windows.Forms.ToolStripMenuItem();
			this.EditMenuItemModify = new System.Windows.Forms.ToolStripMenuItem();
			this.EditMenuItemBefore = new System.Windows.Forms.ToolStripMenuItem();
			this.FileMenu = new System.Windows.Forms.ToolStripMenuItem();
			this.FileMenuItemSave = new System.Windows.Forms.ToolStripMenuItem();
			this.ToolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
			this.FileMenuItemClose = new System.Windows.Forms.ToolStripMenuItem();
			this.EditMenuItemReload = new System.Windows.Forms.ToolStripMenuItem();
			this.EditMenu = new System.Windows.Forms.ToolStripMenuItem();
			this.ToolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
			this.EditMenuItemSerch = new System.Windows.Forms.ToolStripMenuItem();
			this.ToolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
			this.EditMenuItemLineDelete = new System.Windows.Forms.ToolStripMenuItem();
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
			this.EditMenuItemSeparatorSwitch = new System.Windows.Forms.ToolStripSeparator();
			this.EditMenuItemSwitch = new System.Windows.Forms.ToolStripMenuItem();
			this.ToolStripSeparator13 = new System.Windows.Forms.ToolStripSeparator();
			this.EditMenuItemRef = new System.Windows.Forms.ToolStripMenuItem();
			this.StatusLabelSelectRow = new System.Windows.Forms.ToolStripStatusLabel();
			this.StripStatusLabelInformation = new System.Windows.Forms.ToolStripStatusLabel();
			this.ToolStripProgressBar = new System.Windows.Forms.ToolStripProgressBar();
			this.ContextMenuStripMain = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.ContextMenuItemSave = new System.Windows.Forms.ToolStripMenuItem();
			this.ToolStripSeparator32 = new System.Windows.Forms.ToolStripSeparator();
			this.ContextMenuItemSerch = new System.Windows.Forms.ToolStripMenuItem();
			this.ToolStripSeparator33 = new System.Windows.Forms.ToolStripSeparator();
			this.ContextMenuItemBefore = new System.Windows.Forms.ToolStripMenuItem();
			this.ToolStripSeparator36 = new System.Windows.Forms.ToolStripSeparator();
			this.ContextMenuItemLineDelete = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator8 = new System.Windows.Forms.ToolStripSeparator();
			this.ContextMenuItemInTran = new System.Windows.Forms.ToolStripMenuItem();
			this.ToolStrip = new System.Windows.Forms.ToolStrip();
			this.ToolStripButtonClose = new System.Windows.Forms.ToolStripButton();
			this.ToolStripButtonSave = new System.Windows.Forms.ToolStripButton();
			this.ToolStripButtonReload = new System.Windows.Forms.ToolStripButton();
			this.ToolStripButtonNew = new System.Windows.Forms.ToolStripButton();
			this.ToolStripButtonModify = new System.Windows.Forms.ToolStripButton();
			this.ToolStripButtonBefore = new System.Windows.Forms.ToolStripButton();
			this.ToolStripButtonSerch = new System.Windows.Forms.ToolStripButton();
			this.ToolStripButtonLineDelete = new System.Windows.Forms.ToolStripButton();
			this.ToolStripDropDownButtonTax = new System.Windows.Forms.ToolStripDropDownButton();
			this.ToolStripDropDownButtonTaxItemDrNo = new System.Windows.Forms.ToolStripMenuItem();
			this.ToolStripDropDownButtonTaxItemDrIn = new System.Windows.Forms.ToolStripMenuItem();
			this.ToolStripDropDownButtonTaxItemCrNo = new System.Windows.Forms.ToolStripMenuItem();
			this.ToolStripDropDownButtonTaxItemCrIn = new System.Windows.Forms.ToolStripMenuItem();
			this.ToolStripButtonAuto = new System.Windows.Forms.ToolStripButton();
			this.ToolStripButtonLabel = new System.Windows.Forms.ToolStripButton();
			this.ToolStripButtonInTran = new System.Windows.Forms.ToolStripButton();
			this.ToolStripSeparator31 = new System.Windows.Forms.ToolStripSeparator();
			this.ToolStripButtonHelp = new System.Windows.Forms.ToolStripButton();
			this.MenuStrip = new System.Windows.Forms.MenuStrip();
			this.SettingMenu = new System.Windows.Forms.ToolStripMenuItem();
			this.SettingMenuItemInputSetting = new System.Windows.Forms.ToolStripMenuItem();
			this.SettingMenuItemInitBuSetting = new System.Windows.Forms.ToolStripMenuItem();
			this.SettingMenuItemBuGroupChange = new System.Windows.Forms.ToolStripMenuItem();
			this.SettingMenuItemFixItemSetting = new System.Windows.Forms.ToolStripMenuItem();
			this.ToolStripSeparator14 = new System.Windows.Forms.ToolStripSeparator();
			this.SettingMenuItemAuto = new System.Windows.Forms.ToolStripMenuItem();
			this.ToolStripSeparator16 = new System.Windows.Forms.ToolStripSeparator();
			this.SettingMenuItemInTran = new System.Windows.Forms.ToolStripMenuItem();
			this.ToolStripSeparator43 = new System.Windows.Forms.ToolStripSeparator();
			this.SettingMenuItemTax = new System.Windows.Forms.ToolStripMenuItem();
			this.SettingMenuTaxMenuItemDrNo = new System.Windows.Forms.ToolStripMenuItem();
			this.SettingMenuTaxMenuItemDrIn = new System.Windows.Forms.ToolStripMenuItem();
			this.SettingMenuTaxMenuItemCrNo = new System.Windows.Forms.ToolStripMenuItem();
			this.SettingMenuTaxMenuItemCrIn = new System.Windows.Forms.ToolStripMenuItem();
			this.ViewMenu = new System.Windows.Forms.ToolStripMenuItem();
			this.ViewMenuItemMainMenu = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator45 = new System.Windows.Forms.ToolStripSeparator();
			this.ViewMenuItemDisplaySlipStyle = new System.Windows.Forms.ToolStripMenuItem();
			this.DisplayMenuItemStyle_Normal = new System.Windows.Forms.ToolStripMenuItem();
			this.DisplayMenuItemStyle_V12 = new System.Windows.Forms.ToolStripMenuItem();
			this.HelpMenu = new System.Windows.Forms.ToolStripMenuItem();
			this.HelpMenuItemIndex = new System.Windows.Forms.ToolStripMenuItem();
			this.HelpMenuItemSerch = new System.Windows.Forms.ToolStripMenuItem();
			this.HelpMenuItemKeyWord = new System.Windows.Forms.ToolStripMenuItem();
			this.StatusStrip = new System.Windows.Forms.StatusStrip();
			this.FunctionCommandRef = new TORMETO.Controls.TormetoFunctionCommand();
			this.FunctionCommandAuto = new TORMETO.Controls.TormetoFunctionCommand();
			this.FunctionCommandBefore = new TORMETO.Controls.TormetoFunctionCommand();
			this.FunctionCommandSave = new TORMETO.Controls.TormetoFunctionCommand();
			this.FunctionCommandSearch = new TORMETO.Controls.TormetoFunctionCommand();
			this.FunctionCommandClose = new TORMETO.Controls.TormetoFunctionCommand();
			this.FunctionCommandHelp = new TORMETO.Controls.TormetoFunctionCommand();
			this.FunctionCommandReload = new TORMETO.Controls.TormetoFunctionCommand();
			this.FunctionCommandHojo = new TORMETO.Controls.TormetoFunctionCommand();
			this.FunctionCommandNumber = new TORMETO.Controls.TormetoFunctionCommand();
			this.FunctionCommandSwitch = new TORMETO.Controls.TormetoFunctionCommand();
			this.FunctionCommandMainMenu = new TORMETO.Controls.TormetoFunctionCommand();
			this.FunctionCommandModify = new TORMETO.Controls.TormetoFunctionCommand();
			this.CommandManager = new TORMETO.Controls.TormetoCommandManager(this.components);
			this.CommandItemSelectAll = new TORMETO.Controls.TormetoCommandItem();
			this.CommandItemLinePaste = new TORMETO.Controls.TormetoCommandItem();
			this.CommandItemLabel = new TORMETO.Controls.TormetoCommandItem();
			this.CommandItemLineCopy = new TORMETO.Controls.TormetoCommandItem();
			this.CommandItemNew = new TORMETO.Controls.TormetoCommandItem();
			this.CommandItemModify = new TORMETO.Controls.TormetoCommandItem();
			this.CommandItemBefore = new TORMETO.Controls.TormetoCommandItem();
			this.CommandItemSave = new TORMETO.Controls.TormetoCommandItem();
			this.CommandItemClose = new TORMETO.Controls.TormetoCommandItem();
			this.CommandItemReload = new TORMETO.Controls.TormetoCommandItem();
			this.CommandItemSeach = new TORMETO.Controls.TormetoCommandItem();
			this.CommandItemLineDelete = new TORMETO.Controls.TormetoCommandItem();
			this.CommandItemCut = new TORMETO.Controls.TormetoCommandItem();
			this.CommandItemCopy = new TORMETO.Controls.TormetoCommandItem();
			this.CommandItemPaste = new TORMETO.Controls.TormetoCommandItem();
			this.CommandItemHojo = new TORMETO.Controls.TormetoCommandItem();
			this.CommandItemNumber = new TORMETO.Controls.TormetoCommandItem();
			this.CommandItemSwitch = new TORMETO.Controls.TormetoCommandItem();
			this.CommandItemRef = new TORMETO.Controls.TormetoCommandItem();
			this.CommandItemInTran = new TORMETO.Controls.TormetoCommandItem();
			this.CommandItemTaxDrNo = new TORMETO.Controls.TormetoCommandItem();
			this.CommandItemTaxDrIn = new TORMETO.Controls.TormetoCommandItem();
			this.CommandItemTaxCrNo = new TORMETO.Controls.TormetoCommandItem();
			this.CommandItemTaxCrIn = new TORMETO.Controls.TormetoCommandItem();
			this.CommandItemAuto = new TORMETO.Controls.TormetoCommandItem();
			this.CommandItemHelpIndex = new TORMETO.Controls.TormetoCommandItem();
			this.CommandItemInputSetting = new TORMETO.Controls.TormetoCommandItem();
			this.CommandItemInitBuSetting = new TORMETO.Controls.TormetoCommandItem();
			this.CommandItemBuGroupChange = new TORMETO.Controls.TormetoCommandItem();
			this.CommandItemFixItemSetting = new TORMETO.Controls.TormetoCommandItem();
			this.CommandItemMainMenu = new TORMETO.Controls.TormetoCommandItem();
			this.CommandItemDisplaySlipStyle = new TORMETO.Controls.TormetoCommandItem();
			this.CommandItemHelpSearch = new TORMETO.Controls.TormetoCommandItem();
			this.CommandItemHelpKeyWord = new TORMETO.Controls.TormetoCommandItem();
			this.HeaderLabel = new TORMETO.Acc.UIParts.Label.AccHeaderLabel();
			this.FunctionBar = new TORMETO.Controls.TormetoFunctionBar();
			this.Panel = new TORMETO.Controls.TormetoPanel();
			this.TableView = new TORMETO.Controls.TormetoView();
			this.CalculateInfo = new TORMETO.Acc.UIParts.CalculateInfo.AccCalculateInfo();
			this.TableInput = new TORMETO.Controls.TormetoTable();
			this.ContextMenuStripMain.SuspendLayout();
			this.ToolStrip.SuspendLayout();
			this.MenuStrip.SuspendLayout();
			this.StatusStrip.SuspendLayout();
			this.Panel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.CalculateInfo)).BeginInit();
			this.SuspendLayout();
			// 
			// BackgroundWorkerRegistJournal
			// 
			this.BackgroundWorkerRegistJournal.DoWork += new System.ComponentModel.DoWorkEventHandler(this.BackgroundWorkerRegistJournal_DoWork);
			this.BackgroundWorkerRegistJournal.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.BackgroundWorkerRegistJournal_RunWorkerCompleted);
			// 
			// ToolStripSeparator28
			// 
			this.CommandManager.SetCommandItem(this.ToolStripSeparator28, null);
			this.ToolStripSeparator28.Name = "ToolStripSeparator28";
			this.ToolStripSeparator28.Size = new System.Drawing.Size(6, 45);
			// 
			// ToolStripSeparator21
			// 
			this.CommandManager.SetCommandItem(this.ToolStripSeparator21, null);
			this.ToolStripSeparator21.Name = "ToolStripSeparator21";
			this.ToolStripSeparator21.Size = new System.Drawing.Size(6, 45);
			// 
			// ToolStripSeparator24
			// 
			this.CommandManager.SetCommandItem(this.ToolStripSeparator24, null);
			this.ToolStripSeparator24.Name = "ToolStripSeparator24";
			this.ToolStripSeparator24.Size = new System.Drawing.Size(6, 45);
			// 
			// ToolStripSeparator20
			// 
			this.CommandManager.SetCommandItem(this.ToolStripSeparator20, null);
			this.ToolStripSeparator20.Name = "ToolStripSeparator20";
			this.ToolStripSeparator20.Size = new System.Drawing.Size(6, 45);
			// 
			// ToolStripSeparator29
			// 
			this.CommandManager.SetCommandItem(this.ToolStripSeparator29, null);
			this.ToolStripSeparator29.Name = "ToolStripSeparator29";
			this.ToolStripSeparator29.Size = new System.Drawing.Size(6, 45);
			// 
			// ToolStripSeparator22
			// 
			this.CommandManager.SetCommandItem(this.ToolStripSeparator22, null);
			this.ToolStripSeparator22.Name = "ToolStripSeparator22";
			this.ToolStripSeparator22.Size = new System.Drawing.Size(6, 45);
			// 
			// ToolStripSeparator23
			// 
			this.CommandManager.SetCommandItem(this.ToolStripSeparator23, null);
			this.ToolStripSeparator23.Name = "ToolStripSeparator23";
			this.ToolStripSeparator23.Size = new System.Drawing.Size(6, 45);
			// 
			// ContextMenuItemSelectAll
			// 
			this.CommandManager.SetCommandItem(this.ContextMenuItemSelectAll, this.CommandItemSelectAll);
			this.ContextMenuItemSelectAll.Name = "ContextMenuItemSelectAll";
			this.ContextMenuItemSelectAll.Size = new System.Drawing.Size(211, 22);
			this.ContextMenuItemSelectAll.Text = "すべて選択(&A)";
			// 
			// ToolStripSeparator34
			// 
			this.CommandManager.SetCommandItem(this.ToolStripSeparator34, null);
			this.ToolStripSeparator34.Name = "ToolStripSeparator34";
			this.ToolStripSeparator34.Size = new System.Drawing.Size(208, 6);
			// 
			// ContextMenuItemLinePaste
			// 
			this.CommandManager.SetCommandItem(this.ContextMenuItemLinePaste, this.CommandItemLinePaste);
			this.ContextMenuItemLinePaste.Name = "ContextMenuItemLinePaste";
			this.ContextMenuItemLinePaste.Size = new System.Drawing.Size(211, 22);
			this.ContextMenuItemLinePaste.Text = "行貼り付け(&E)";
			// 
			// ContextMenuItemLabel
			// 
			this.CommandManager.SetCommandItem(this.ContextMenuItemLabel, this.CommandItemLabel);
			this.ContextMenuItemLabel.Name = "ContextMenuItemLabel";
			this.ContextMenuItemLabel.Size = new System.Drawing.Size(211, 22);
			this.ContextMenuItemLabel.Text = "フセン(&L)...";
			// 
			// ContextMenuItemLineCopy
			// 
			this.CommandManager.SetCommandItem(this.ContextMenuItemLineCopy, this.CommandItemLineCopy);
			this.ContextMenuItemLineCopy.Name = "ContextMenuItemLineCopy";
			this.ContextMenuItemLineCopy.Size = new System.Drawing.Size(211, 22);
			this.ContextMenuItemLineCopy.Text = "行コピー(&G)";
			// 
			// ToolStripSeparator38
			// 
			this.CommandManager.SetCommandItem(this.ToolStripSeparator38, null);
			this.ToolStripSeparator38.Name = "ToolStripSeparator38";
			this.ToolStripSeparator38.Size = new System.Drawing.Size(208, 6);
			// 
			// ToolStripSeparator40
			// 
			this.CommandManager.SetCommandItem(this.ToolStripSeparator40, null);
			this.ToolStripSeparator40.Name = "ToolStripSeparator40";
			this.ToolStripSeparator40.Size = new System.Drawing.Size(6, 45);
			// 
			// ToolStripSeparator25
			// 
			this.CommandManager.SetCommandItem(this.ToolStripSeparator25, null);
			this.ToolStripSeparator25.Name = "ToolStripSeparator25";
			this.ToolStripSeparator25.Size = new System.Drawing.Size(220, 6);
			// 
			// SettingMenuItemLabel
			// 
			this.CommandManager.SetCommandItem(this.SettingMenuItemLabel, this.CommandItemLabel);
			this.SettingMenuItemLabel.Name = "SettingMenuItemLabel";
			this.SettingMenuItemLabel.Size = new System.Drawing.Size(223, 22);
			this.SettingMenuItemLabel.Text = "フセン(&L)...";
			// 
			// ToolStripSeparator30
			// 
			this.CommandManager.SetCommandItem(this.ToolStripSeparator30, null);
			this.ToolStripSeparator30.Name = "ToolStripSeparator30";
			this.ToolStripSeparator30.Size = new System.Drawing.Size(6, 45);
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
			this.EditMenuItemBefore.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.F7 | System.Windows.Forms.Keys.Shift)));
			this.EditMenuItemBefore.Size = new System.Drawing.Size(226, 22);
			this.EditMenuItemBefore.Text = "入力前に戻る(&O)";
			// 
			// FileMenu
			// 
			this.CommandManager.SetCommandItem(this.FileMenu, null);
			this.FileMenu.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.FileMenuItemSave,
            this.ToolStripSeparator1,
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
			this.FileMenuItemSave.Size = new System.Drawing.Size(147, 22);
			this.FileMenuItemSave.Text = "登録(&S)";
			// 
			// ToolStripSeparator1
			// 
			this.CommandManager.SetCommandItem(this.ToolStripSeparator1, null);
			this.ToolStripSeparator1.Name = "ToolStripSeparator1";
			this.ToolStripSeparator1.Size = new System.Drawing.Size(144, 6);
			// 
			// FileMenuItemClose
			// 
			this.CommandManager.SetCommandItem(this.FileMenuItemClose, this.CommandItemClose);
			this.FileMenuItemClose.Name = "FileMenuItemClose";
			this.FileMenuItemClose.Size = new System.Drawing.Size(147, 22);
			this.FileMenuItemClose.Text = "閉じる(&X)";
			// 
			// EditMenuItemReload
			// 
			this.CommandManager.SetCommandItem(this.EditMenuItemReload, this.CommandItemReload);
			this.EditMenuItemReload.Name = "EditMenuItemReload";
			this.EditMenuItemReload.ShortcutKeys = System.Windows.Forms.Keys.F5;
			this.EditMenuItemReload.Size = new System.Drawing.Size(226, 22);
			this.EditMenuItemReload.Text = "最新の情報に更新(&R)";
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
            this.ToolStripSeparator2,
            this.EditMenuItemSerch,
            this.ToolStripSeparator4,
            this.EditMenuItemLineDelete,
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
            this.EditMenuItemSeparatorSwitch,
            this.EditMenuItemSwitch,
            this.ToolStripSeparator13,
            this.EditMenuItemRef});
			this.EditMenu.Name = "EditMenu";
			this.EditMenu.Size = new System.Drawing.Size(61, 22);
			this.EditMenu.Text = "編集(&E)";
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
			// EditMenuItemLineDelete
			// 
			this.CommandManager.SetCommandItem(this.EditMenuItemLineDelete, this.CommandItemLineDelete);
			this.EditMenuItemLineDelete.Name = "EditMenuItemLineDelete";
			this.EditMenuItemLineDelete.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.D | System.Windows.Forms.Keys.Control)));
			this.EditMenuItemLineDelete.Size = new System.Drawing.Size(226, 22);
			this.EditMenuItemLineDelete.Text = "行削除(&D)";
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
			this.EditMenuItemCut.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.X | System.Windows.Forms.Keys.Control)));
			this.EditMenuItemCut.Size = new System.Drawing.Size(226, 22);
			this.EditMenuItemCut.Text = "切り取り(&T)";
			// 
			// EditMenuItemCopy
			// 
			this.CommandManager.SetCommandItem(this.EditMenuItemCopy, this.CommandItemCopy);
			this.EditMenuItemCopy.Enabled = false;
			this.EditMenuItemCopy.Name = "EditMenuItemCopy";
			this.EditMenuItemCopy.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.C | System.Windows.Forms.Keys.Control)));
			this.EditMenuItemCopy.Size = new System.Drawing.Size(226, 22);
			this.EditMenuItemCopy.Text = "コピー(&C)";
			// 
			// EditMenuItemPaste
			// 
			this.CommandManager.SetCommandItem(this.EditMenuItemPaste, this.CommandItemPaste);
			this.EditMenuItemPaste.Enabled = false;
			this.EditMenuItemPaste.Name = "EditMenuItemPaste";
			this.EditMenuItemPaste.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.V | System.Windows.Forms.Keys.Control)));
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
			this.EditMenuItemLineCopy.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.G | System.Windows.Forms.Keys.Control)));
			this.EditMenuItemLineCopy.Size = new System.Drawing.Size(226, 22);
			this.EditMenuItemLineCopy.Text = "行コピー(&G)";
			// 
			// EditMenuItemLinePaste
			// 
			this.CommandManager.SetCommandItem(this.EditMenuItemLinePaste, this.CommandItemLinePaste);
			this.EditMenuItemLinePaste.Name = "EditMenuItemLinePaste";
			this.EditMenuItemLinePaste.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.H | System.Windows.Forms.Keys.Control)));
			this.EditMenuItemLinePaste.Size = new System.Drawing.Size(226, 22);
			this.EditMenuItemLinePaste.Text = "行貼り付け(&E)";
			// 
			// EditMenuItemSelectAll
			// 
			this.CommandManager.SetCommandItem(this.EditMenuItemSelectAll, this.CommandItemSelectAll);
			this.EditMenuItemSelectAll.Name = "EditMenuItemSelectAll";
			this.EditMenuItemSelectAll.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.A | System.Windows.Forms.Keys.Control)));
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
			// EditMenuItemNumber
			// 
			this.CommandManager.SetCommandItem(this.EditMenuItemNumber, this.CommandItemNumber);
			this.EditMenuItemNumber.Name = "EditMenuItemNumber";
			this.EditMenuItemNumber.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.F3 | System.Windows.Forms.Keys.Shift)));
			this.EditMenuItemNumber.Size = new System.Drawing.Size(226, 22);
			this.EditMenuItemNumber.Text = "数字(&L)";
			// 
			// EditMenuItemSeparatorSwitch
			// 
			this.CommandManager.SetCommandItem(this.EditMenuItemSeparatorSwitch, null);
			this.EditMenuItemSeparatorSwitch.Name = "EditMenuItemSeparatorSwitch";
			this.EditMenuItemSeparatorSwitch.Size = new System.Drawing.Size(223, 6);
			// 
			// EditMenuItemSwitch
			// 
			this.CommandManager.SetCommandItem(this.EditMenuItemSwitch, this.CommandItemSwitch);
			this.EditMenuItemSwitch.Name = "EditMenuItemSwitch";
			this.EditMenuItemSwitch.ShortcutKeys = System.Windows.Forms.Keys.F4;
			this.EditMenuItemSwitch.Size = new System.Drawing.Size(226, 22);
			this.EditMenuItemSwitch.Text = "切替(&B)";
			// 
			// ToolStripSeparator13
			// 
			this.CommandManager.SetCommandItem(this.ToolStripSeparator13, null);
			this.ToolStripSeparator13.Name = "ToolStripSeparator13";
			this.ToolStripSeparator13.Size = new System.Drawing.Size(223, 6);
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
			// StatusLabelSelectRow
			// 
			this.CommandManager.SetCommandItem(this.StatusLabelSelectRow, null);
			this.StatusLabelSelectRow.Name = "StatusLabelSelectRow";
			this.StatusLabelSelectRow.Size = new System.Drawing.Size(49, 18);
			this.StatusLabelSelectRow.Text = "1 / 999";
			// 
			// StripStatusLabelInformation
			// 
			this.CommandManager.SetCommandItem(this.StripStatusLabelInformation, null);
			this.StripStatusLabelInformation.Name = "StripStatusLabelInformation";
			this.StripStatusLabelInformation.Size = new System.Drawing.Size(942, 18);
			this.StripStatusLabelInformation.Spring = true;
			this.StripStatusLabelInformation.Text = "ステータスメッセージ";
			this.StripStatusLabelInformation.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// ToolStripProgressBar
			// 
			this.CommandManager.SetCommandItem(this.ToolStripProgressBar, null);
			this.ToolStripProgressBar.Name = "ToolStripProgressBar";
			this.ToolStripProgressBar.Size = new System.Drawing.Size(100, 17);
			this.ToolStripProgressBar.Style = System.Windows.Forms.ProgressBarStyle.Marquee;
			this.ToolStripProgressBar.Visible = false;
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
            this.ContextMenuItemLineDelete,
            this.ToolStripSeparator34,
            this.ContextMenuItemLineCopy,
            this.ContextMenuItemLinePaste,
            this.ContextMenuItemSelectAll,
            this.ToolStripSeparator38,
            this.ContextMenuItemLabel,
            this.toolStripSeparator8,
            this.ContextMenuItemInTran});
			this.ContextMenuStripMain.Name = "ContextMenuStrip";
			this.ContextMenuStripMain.Size = new System.Drawing.Size(212, 238);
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
			// ContextMenuItemLineDelete
			// 
			this.CommandManager.SetCommandItem(this.ContextMenuItemLineDelete, this.CommandItemLineDelete);
			this.ContextMenuItemLineDelete.Name = "ContextMenuItemLineDelete";
			this.ContextMenuItemLineDelete.Size = new System.Drawing.Size(211, 22);
			this.ContextMenuItemLineDelete.Text = "行削除(&D)";
			// 
			// toolStripSeparator8
			// 
			this.CommandManager.SetCommandItem(this.toolStripSeparator8, null);
			this.toolStripSeparator8.Name = "toolStripSeparator8";
			this.toolStripSeparator8.Size = new System.Drawing.Size(208, 6);
			// 
			// ContextMenuItemInTran
			// 
			this.CommandManager.SetCommandItem(this.ContextMenuItemInTran, this.CommandItemInTran);
			this.ContextMenuItemInTran.Name = "ContextMenuItemInTran";
			this.ContextMenuItemInTran.Size = new System.Drawing.Size(211, 22);
			this.ContextMenuItemInTran.Text = "内部取引区分の設定(&I)...";
			// 
			// ToolStrip
			// 
			this.ToolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ToolStripButtonClose,
            this.ToolStripSeparator20,
            this.ToolStripButtonSave,
            this.ToolStripSeparator21,
            this.ToolStripButtonReload,
            this.ToolStripSeparator23,
            this.ToolStripButtonNew,
            this.ToolStripButtonModify,
            this.ToolStripButtonBefore,
            this.ToolStripSeparator22,
            this.ToolStripButtonSerch,
            this.ToolStripSeparator24,
            this.ToolStripButtonLineDelete,
            this.ToolStripSeparator40,
            this.ToolStripDropDownButtonTax,
            this.ToolStripSeparator29,
            this.ToolStripButtonAuto,
            this.ToolStripSeparator30,
            this.ToolStripButtonLabel,
            this.ToolStripSeparator28,
            this.ToolStripButtonInTran,
            this.ToolStripSeparator31,
            this.ToolStripButtonHelp});
			this.ToolStrip.Location = new System.Drawing.Point(0, 26);
			this.ToolStrip.Name = "ToolStrip";
			this.ToolStrip.Size = new System.Drawing.Size(1006, 45);
			this.ToolStrip.TabIndex = 1;
			this.ToolStrip.Text = "toolStrip1";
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
			// ToolStripDropDownButtonTax
			// 
			this.CommandManager.SetCommandItem(this.ToolStripDropDownButtonTax, null);
			this.ToolStripDropDownButtonTax.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ToolStripDropDownButtonTaxItemDrNo,
            this.ToolStripDropDownButtonTaxItemDrIn,
            this.ToolStripDropDownButtonTaxItemCrNo,
            this.ToolStripDropDownButtonTaxItemCrIn});
			this.ToolStripDropDownButtonTax.Image = global::TORMETO.Acc.Client.Journal.Properties.Resources.Acc_税計算;
			this.ToolStripDropDownButtonTax.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			this.ToolStripDropDownButtonTax.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.ToolStripDropDownButtonTax.Name = "ToolStripDropDownButtonTax";
			this.ToolStripDropDownButtonTax.Size = new System.Drawing.Size(57, 42);
			this.ToolStripDropDownButtonTax.Text = "税計算";
			this.ToolStripDropDownButtonTax.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
			// 
			// ToolStripDropDownButtonTaxItemDrNo
			// 
			this.ToolStripDropDownButtonTaxItemDrNo.CheckOnClick = true;
			this.CommandManager.SetCommandItem(this.ToolStripDropDownButtonTaxItemDrNo, this.CommandItemTaxDrNo);
			this.ToolStripDropDownButtonTaxItemDrNo.Name = "ToolStripDropDownButtonTaxItemDrNo";
			this.ToolStripDropDownButtonTaxItemDrNo.Size = new System.Drawing.Size(185, 22);
			this.ToolStripDropDownButtonTaxItemDrNo.Text = "借方 - 税計算しない";
			// 
			// ToolStripDropDownButtonTaxItemDrIn
			// 
			this.ToolStripDropDownButtonTaxItemDrIn.CheckOnClick = true;
			this.CommandManager.SetCommandItem(this.ToolStripDropDownButtonTaxItemDrIn, this.CommandItemTaxDrIn);
			this.ToolStripDropDownButtonTaxItemDrIn.Name = "ToolStripDropDownButtonTaxItemDrIn";
			this.ToolStripDropDownButtonTaxItemDrIn.Size = new System.Drawing.Size(185, 22);
			this.ToolStripDropDownButtonTaxItemDrIn.Text = "借方 - 内税自動計算";
			// 
			// ToolStripDropDownButtonTaxItemCrNo
			// 
			this.ToolStripDropDownButtonTaxItemCrNo.CheckOnClick = true;
			this.CommandManager.SetCommandItem(this.ToolStripDropDownButtonTaxItemCrNo, this.CommandItemTaxCrNo);
			this.ToolStripDropDownButtonTaxItemCrNo.Name = "ToolStripDropDownButtonTaxItemCrNo";
			this.ToolStripDropDownButtonTaxItemCrNo.Size = new System.Drawing.Size(185, 22);
			this.ToolStripDropDownButtonTaxItemCrNo.Text = "貸方 - 税計算しない";
			// 
			// ToolStripDropDownButtonTaxItemCrIn
			// 
			this.ToolStripDropDownButtonTaxItemCrIn.CheckOnClick = true;
			this.CommandManager.SetCommandItem(this.ToolStripDropDownButtonTaxItemCrIn, this.CommandItemTaxCrIn);
			this.ToolStripDropDownButtonTaxItemCrIn.Name = "ToolStripDropDownButtonTaxItemCrIn";
			this.ToolStripDropDownButtonTaxItemCrIn.Size = new System.Drawing.Size(185, 22);
			this.ToolStripDropDownButtonTaxItemCrIn.Text = "貸方 - 内税自動計算";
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
			// ToolStripSeparator31
			// 
			this.CommandManager.SetCommandItem(this.ToolStripSeparator31, null);
			this.ToolStripSeparator31.Name = "ToolStripSeparator31";
			this.ToolStripSeparator31.Size = new System.Drawing.Size(6, 45);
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
			this.MenuStrip.Size = new System.Drawing.Size(1006, 26);
			this.MenuStrip.TabIndex = 0;
			this.MenuStrip.Text = "menuStrip1";
			// 
			// SettingMenu
			// 
			this.CommandManager.SetCommandItem(this.SettingMenu, null);
			this.SettingMenu.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.SettingMenuItemInputSetting,
            this.SettingMenuItemInitBuSetting,
            this.SettingMenuItemBuGroupChange,
            this.SettingMenuItemFixItemSetting,
            this.ToolStripSeparator14,
            this.SettingMenuItemAuto,
            this.ToolStripSeparator25,
            this.SettingMenuItemLabel,
            this.ToolStripSeparator16,
            this.SettingMenuItemInTran,
            this.ToolStripSeparator43,
            this.SettingMenuItemTax});
			this.SettingMenu.Name = "SettingMenu";
			this.SettingMenu.Size = new System.Drawing.Size(62, 22);
			this.SettingMenu.Text = "設定(&S)";
			// 
			// SettingMenuItemInputSetting
			// 
			this.CommandManager.SetCommandItem(this.SettingMenuItemInputSetting, this.CommandItemInputSetting);
			this.SettingMenuItemInputSetting.Name = "SettingMenuItemInputSetting";
			this.SettingMenuItemInputSetting.Size = new System.Drawing.Size(223, 22);
			this.SettingMenuItemInputSetting.Text = "入力機能の設定(&N)...";
			// 
			// SettingMenuItemInitBuSetting
			// 
			this.CommandManager.SetCommandItem(this.SettingMenuItemInitBuSetting, this.CommandItemInitBuSetting);
			this.SettingMenuItemInitBuSetting.Name = "SettingMenuItemInitBuSetting";
			this.SettingMenuItemInitBuSetting.Size = new System.Drawing.Size(223, 22);
			this.SettingMenuItemInitBuSetting.Text = "入力事業の初期値設定(&I)...";
			// 
			// SettingMenuItemBuGroupChange
			// 
			this.CommandManager.SetCommandItem(this.SettingMenuItemBuGroupChange, this.CommandItemBuGroupChange);
			this.SettingMenuItemBuGroupChange.Name = "SettingMenuItemBuGroupChange";
			this.SettingMenuItemBuGroupChange.Size = new System.Drawing.Size(223, 22);
			this.SettingMenuItemBuGroupChange.Text = "所属拠点の変更(&B)...";
			// 
			// SettingMenuItemFixItemSetting
			// 
			this.CommandManager.SetCommandItem(this.SettingMenuItemFixItemSetting, this.CommandItemFixItemSetting);
			this.SettingMenuItemFixItemSetting.Name = "SettingMenuItemFixItemSetting";
			this.SettingMenuItemFixItemSetting.Size = new System.Drawing.Size(223, 22);
			this.SettingMenuItemFixItemSetting.Text = "固定項目の設定(&K)...";
			// 
			// ToolStripSeparator14
			// 
			this.CommandManager.SetCommandItem(this.ToolStripSeparator14, null);
			this.ToolStripSeparator14.Name = "ToolStripSeparator14";
			this.ToolStripSeparator14.Size = new System.Drawing.Size(220, 6);
			// 
			// SettingMenuItemAuto
			// 
			this.CommandManager.SetCommandItem(this.SettingMenuItemAuto, this.CommandItemAuto);
			this.SettingMenuItemAuto.Name = "SettingMenuItemAuto";
			this.SettingMenuItemAuto.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.F8 | System.Windows.Forms.Keys.Shift)));
			this.SettingMenuItemAuto.Size = new System.Drawing.Size(223, 22);
			this.SettingMenuItemAuto.Text = "自動仕訳(&A)...";
			// 
			// ToolStripSeparator16
			// 
			this.CommandManager.SetCommandItem(this.ToolStripSeparator16, null);
			this.ToolStripSeparator16.Name = "ToolStripSeparator16";
			this.ToolStripSeparator16.Size = new System.Drawing.Size(220, 6);
			// 
			// SettingMenuItemInTran
			// 
			this.CommandManager.SetCommandItem(this.SettingMenuItemInTran, this.CommandItemInTran);
			this.SettingMenuItemInTran.Name = "SettingMenuItemInTran";
			this.SettingMenuItemInTran.Size = new System.Drawing.Size(223, 22);
			this.SettingMenuItemInTran.Text = "内部取引区分の設定(&I)...";
			// 
			// ToolStripSeparator43
			// 
			this.CommandManager.SetCommandItem(this.ToolStripSeparator43, null);
			this.ToolStripSeparator43.Name = "ToolStripSeparator43";
			this.ToolStripSeparator43.Size = new System.Drawing.Size(220, 6);
			// 
			// SettingMenuItemTax
			// 
			this.CommandManager.SetCommandItem(this.SettingMenuItemTax, null);
			this.SettingMenuItemTax.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.SettingMenuTaxMenuItemDrNo,
            this.SettingMenuTaxMenuItemDrIn,
            this.SettingMenuTaxMenuItemCrNo,
            this.SettingMenuTaxMenuItemCrIn});
			this.SettingMenuItemTax.Name = "SettingMenuItemTax";
			this.SettingMenuItemTax.Size = new System.Drawing.Size(223, 22);
			this.SettingMenuItemTax.Text = "税計算(&T)";
			// 
			// SettingMenuTaxMenuItemDrNo
			// 
			this.SettingMenuTaxMenuItemDrNo.CheckOnClick = true;
			this.CommandManager.SetCommandItem(this.SettingMenuTaxMenuItemDrNo, this.CommandItemTaxDrNo);
			this.SettingMenuTaxMenuItemDrNo.Name = "SettingMenuTaxMenuItemDrNo";
			this.SettingMenuTaxMenuItemDrNo.Size = new System.Drawing.Size(204, 22);
			this.SettingMenuTaxMenuItemDrNo.Text = "借方 - 税計算しない(&D)";
			// 
			// SettingMenuTaxMenuItemDrIn
			// 
			this.SettingMenuTaxMenuItemDrIn.CheckOnClick = true;
			this.CommandManager.SetCommandItem(this.SettingMenuTaxMenuItemDrIn, this.CommandItemTaxDrIn);
			this.SettingMenuTaxMenuItemDrIn.Name = "SettingMenuTaxMenuItemDrIn";
			this.SettingMenuTaxMenuItemDrIn.Size = new System.Drawing.Size(204, 22);
			this.SettingMenuTaxMenuItemDrIn.Text = "借方 - 内税自動計算(&J)";
			// 
			// SettingMenuTaxMenuItemCrNo
			// 
			this.SettingMenuTaxMenuItemCrNo.CheckOnClick = true;
			this.CommandManager.SetCommandItem(this.SettingMenuTaxMenuItemCrNo, this.CommandItemTaxCrNo);
			this.SettingMenuTaxMenuItemCrNo.Name = "SettingMenuTaxMenuItemCrNo";
			this.SettingMenuTaxMenuItemCrNo.Size = new System.Drawing.Size(204, 22);
			this.SettingMenuTaxMenuItemCrNo.Text = "貸方 - 税計算しない(&E)";
			// 
			// SettingMenuTaxMenuItemCrIn
			// 
			this.SettingMenuTaxMenuItemCrIn.CheckOnClick = true;
			this.CommandManager.SetCommandItem(this.SettingMenuTaxMenuItemCrIn, this.CommandItemTaxCrIn);
			this.SettingMenuTaxMenuItemCrIn.Name = "SettingMenuTaxMenuItemCrIn";
			this.SettingMenuTaxMenuItemCrIn.Size = new System.Drawing.Size(204, 22);
			this.SettingMenuTaxMenuItemCrIn.Text = "貸方 - 内税自動計算(&I)";
			// 
			// ViewMenu
			// 
			this.CommandManager.SetCommandItem(this.ViewMenu, null);
			this.ViewMenu.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ViewMenuItemMainMenu,
            this.toolStripSeparator45,
            this.ViewMenuItemDisplaySlipStyle});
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
			// toolStripSeparator45
			// 
			this.CommandManager.SetCommandItem(this.toolStripSeparator45, null);
			this.toolStripSeparator45.Name = "toolStripSeparator45";
			this.toolStripSeparator45.Size = new System.Drawing.Size(200, 6);
			// 
			// ViewMenuItemDisplaySlipStyle
			// 
			this.CommandManager.SetCommandItem(this.ViewMenuItemDisplaySlipStyle, this.CommandItemDisplaySlipStyle);
			this.ViewMenuItemDisplaySlipStyle.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.DisplayMenuItemStyle_Normal,
            this.DisplayMenuItemStyle_V12});
			this.ViewMenuItemDisplaySlipStyle.Name = "ViewMenuItemDisplaySlipStyle";
			this.ViewMenuItemDisplaySlipStyle.Size = new System.Drawing.Size(203, 22);
			this.ViewMenuItemDisplaySlipStyle.Text = "明細形式(&D)";
			// 
			// DisplayMenuItemStyle_Normal
			// 
			this.DisplayMenuItemStyle_Normal.Checked = true;
			this.DisplayMenuItemStyle_Normal.CheckOnClick = true;
			this.DisplayMenuItemStyle_Normal.CheckState = System.Windows.Forms.CheckState.Checked;
			this.CommandManager.SetCommandItem(this.DisplayMenuItemStyle_Normal, null);
			this.DisplayMenuItemStyle_Normal.Name = "DisplayMenuItemStyle_Normal";
			this.DisplayMenuItemStyle_Normal.Size = new System.Drawing.Size(143, 22);
			this.DisplayMenuItemStyle_Normal.Text = "標準形式(&N)";
			this.DisplayMenuItemStyle_Normal.Click += new System.EventHandler(this.DisplayMenuItemSlipStyle_Click);
			// 
			// DisplayMenuItemStyle_V12
			// 
			this.DisplayMenuItemStyle_V12.CheckOnClick = true;
			this.CommandManager.SetCommandItem(this.DisplayMenuItemStyle_V12, null);
			this.DisplayMenuItemStyle_V12.Name = "DisplayMenuItemStyle_V12";
			this.DisplayMenuItemStyle_V12.Size = new System.Drawing.Size(143, 22);
			this.DisplayMenuItemStyle_V12.Text = "V.12形式(&V)";
			this.DisplayMenuItemStyle_V12.Click += new System.EventHandler(this.DisplayMenuItemSlipStyle_Click);
			// 
			// HelpMenu
			// 
			this.CommandManager.SetCommandItem(this.HelpMenu, null);
			this.HelpMenu.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.HelpMenuItemIndex,
            this.HelpMenuItemSerch,
            this.HelpMenuItemKeyWord});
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
			// StatusStrip
			// 
			this.StatusStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.StripStatusLabelInformation,
            this.StatusLabelSelectRow,
            this.ToolStripProgressBar});
			this.StatusStrip.Location = new System.Drawing.Point(0, 539);
			this.StatusStrip.Name = "StatusStrip";
			this.StatusStrip.Size = new System.Drawing.Size(1006, 23);
			this.StatusStrip.TabIndex = 5;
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
			// FunctionCommandHojo
			// 
			this.CommandManager.SetCommandItem(this.FunctionCommandHojo, this.CommandItemHojo);
			this.FunctionCommandHojo.FunctionKey = TORMETO.Controls.FunctionKey.F2;
			this.FunctionCommandHojo.ModifierKeys = TORMETO.Controls.FunctionModifierKeys.Shift;
			this.FunctionCommandHojo.Tag = null;
			this.FunctionCommandHojo.Text = "補助";
			// 
			// FunctionCommandNumber
			// 
			this.CommandManager.SetCommandItem(this.FunctionCommandNumber, this.CommandItemNumber);
			this.FunctionCommandNumber.FunctionKey = TORMETO.Controls.FunctionKey.F3;
			this.FunctionCommandNumber.ModifierKeys = TORMETO.Controls.FunctionModifierKeys.Shift;
			this.FunctionCommandNumber.Tag = null;
			this.FunctionCommandNumber.Text = "数字";
			// 
			// FunctionCommandSwitch
			// 
			this.CommandManager.SetCommandItem(this.FunctionCommandSwitch, this.CommandItemSwitch);
			this.FunctionCommandSwitch.FunctionKey = TORMETO.Controls.FunctionKey.F4;
			this.FunctionCommandSwitch.Tag = null;
			this.FunctionCommandSwitch.Text = "切替";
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
			// CommandManager
			// 
			this.CommandManager.CommandItems.AddRange(new TORMETO.Controls.TormetoCommandItem[] {
            this.CommandItemSave,
            this.CommandItemBefore,
            this.CommandItemClose,
            this.CommandItemReload,
            this.CommandItemSeach,
            this.CommandItemLineDelete,
            this.CommandItemCut,
            this.CommandItemCopy,
            this.CommandItemPaste,
            this.CommandItemLineCopy,
            this.CommandItemLinePaste,
            this.CommandItemSelectAll,
            this.CommandItemHojo,
            this.CommandItemNumber,
            this.CommandItemRef,
            this.CommandItemInputSetting,
            this.CommandItemTaxDrNo,
            this.CommandItemTaxDrIn,
            this.CommandItemTaxCrNo,
            this.CommandItemTaxCrIn,
            this.CommandItemAuto,
            this.CommandItemLabel,
            this.CommandItemMainMenu,
            this.CommandItemHelpIndex,
            this.CommandItemHelpSearch,
            this.CommandItemHelpKeyWord,
            this.CommandItemFixItemSetting,
            this.CommandItemSwitch,
            this.CommandItemNew,
            this.CommandItemModify,
            this.CommandItemDisplaySlipStyle,
            this.CommandItemInTran,
            this.CommandItemInitBuSetting,
            this.CommandItemBuGroupChange});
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
			// CommandItemHelpKeyWord
			// 
			this.CommandItemHelpKeyWord.CommandItemType = TORMETO.Controls.CommandItemType.HelpKeyWord;
			// 
			// HeaderLabel
			// 
			this.HeaderLabel.BackColor = System.Drawing.SystemColors.Control;
			this.HeaderLabel.Location = new System.Drawing.Point(0, 71);
			this.HeaderLabel.Name = "HeaderLabel";
			this.HeaderLabel.Size = new System.Drawing.Size(1006, 22);
			this.HeaderLabel.TabIndex = 2;
			this.HeaderLabel.TabStop = false;
			// 
			// FunctionBar
			// 
			this.FunctionBar.Commands.AddRange(new TORMETO.Controls.TormetoFunctionCommand[] {
            this.FunctionCommandHelp,
            this.FunctionCommandHojo,
            this.FunctionCommandNumber,
            this.FunctionCommandSwitch,
            this.FunctionCommandMainMenu,
            this.FunctionCommandReload,
            this.FunctionCommandSearch,
            this.FunctionCommandModify,
            this.FunctionCommandBefore,
            this.FunctionCommandRef,
            this.FunctionCommandAuto,
            this.FunctionCommandClose,
            this.FunctionCommandSave});
			this.FunctionBar.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.FunctionBar.Location = new System.Drawing.Point(0, 515);
			this.FunctionBar.Name = "FunctionBar";
			this.FunctionBar.Size = new System.Drawing.Size(1006, 24);
			this.FunctionBar.TabIndex = 4;
			this.FunctionBar.TabStop = false;
			// 
			// Panel
			// 
			this.Panel.Controls.Add(this.TableView);
			this.Panel.Controls.Add(this.CalculateInfo);
			this.Panel.Controls.Add(this.TableInput);
			this.Panel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.Panel.Location = new System.Drawing.Point(0, 93);
			this.Panel.Name = "Panel";
			this.Panel.Size = new System.Drawing.Size(1006, 422);
			this.Panel.TabIndex = 3;
			// 
			// TableView
			// 
			this.TableView.BodyRowCount = 300;
			this.TableView.BodyTextHeight = 2F;
			this.TableView.ContextMenu = null;
			this.TableView.ContextMenuStrip = this.ContextMenuStripMain;
			this.TableView.DisabledViewStyle = TORMETO.Controls.DisabledViewStyle.Invisible;
			this.TableView.Dock = System.Windows.Forms.DockStyle.Fill;
			this.TableView.Enabled = false;
			this.TableView.HeadContextMenu = null;
			this.TableView.HeadTextHeight = 0F;
			this.TableView.ImeMode = System.Windows.Forms.ImeMode.Disable;
			this.TableView.InputFrameMode = true;
			this.TableView.Location = new System.Drawing.Point(12, 12);
			this.TableView.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
			this.TableView.Name = "TableView";
			this.TableView.SelectColumnsMode = true;
			this.TableView.SelectedMultiArea = new System.Drawing.Rectangle[0];
			this.TableView.Size = new System.Drawing.Size(982, 262);
			this.TableView.TabIndex = 0;
			this.TableView.TabStop = false;
			this.TableView.DemandCellData += new TORMETO.Controls.DemandCellDataEventHandler(this.TableView_DemandCellData);
			this.TableView.ClickCell += new TORMETO.Controls.CellEventHandler(this.TableView_ClickCell);
			this.TableView.RightClickCell += new TORMETO.Controls.CellEventHandler(this.TableView_RightClickCell);
			this.TableView.SelectedAreaChanged += new System.EventHandler(this.TableView_SelectedAreaChanged);
			this.TableView.PopupTipHelp += new System.EventHandler<TORMETO.Controls.TipHelpEventArgs>(this.TableView_PopupTipHelp);
			this.TableView.Enter += new System.EventHandler(this.TableView_Enter);
			this.TableView.KeyDown += new System.Windows.Forms.KeyEventHandler(this.TableView_KeyDown);
			this.TableView.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.TableView_MouseDoubleClick);
			// 
			// CalculateInfo
			// 
			this.CalculateInfo.DataRowCount = 3;
			this.CalculateInfo.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.CalculateInfo.Location = new System.Drawing.Point(12, 274);
			this.CalculateInfo.Margin = new System.Windows.Forms.Padding(0);
			this.CalculateInfo.Name = "CalculateInfo";
			this.CalculateInfo.Size = new System.Drawing.Size(982, 42);
			this.CalculateInfo.TabIndex = 10;
			this.CalculateInfo.TabStop = false;
			// 
			// TableInput
			// 
			this.TableInput.AutoInputMode = true;
			this.TableInput.BodyTextHeight = 2F;
			this.TableInput.BufferRowCount = 1;
			this.TableInput.ContextMenu = null;
			this.TableInput.ContextMenuStrip = this.ContextMenuStripMain;
			this.TableInput.DataRowCount = 1;
			this.TableInput.DisabledViewStyle = TORMETO.Controls.DisabledViewStyle.Invisible;
			this.TableInput.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.TableInput.HeadContextMenu = null;
			this.TableInput.ImeMode = System.Windows.Forms.ImeMode.Disable;
			this.TableInput.Location = new System.Drawing.Point(12, 316);
			this.TableInput.Margin = new System.Windows.Forms.Padding(2, 0, 2, 12);
			this.TableInput.Name = "TableInput";
			this.TableInput.SelectedMultiArea = new System.Drawing.Rectangle[0];
			this.TableInput.Size = new System.Drawing.Size(982, 94);
			this.TableInput.TabIndex = 1;
			this.TableInput.ClickRefButton += new TORMETO.Controls.CellEventHandler(this.TableInput_ClickRefButton);
			this.TableInput.GotCellFocus += new TORMETO.Controls.CellEventHandler(this.TableInput_GotCellFocus);
			this.TableInput.ValidatingCell += new TORMETO.Controls.CancelCellEventHandler(this.TableInput_ValidatingCell);
			this.TableInput.ValidatedCell += new TORMETO.Controls.CellEventHandler(this.TableInput_ValidatedCell);
			this.TableInput.LostCellFocus += new TORMETO.Controls.CellEventHandler(this.TableInput_LostCellFocus);
			this.TableInput.EnterInputRow += new TORMETO.Controls.InputRowEventHandler(this.TableInput_EnterInputRow);
			this.TableInput.LeaveInputRow += new TORMETO.Controls.InputRowEventHandler(this.TableInput_LeaveInputRow);
			this.TableInput.CellValueChanged += new TORMETO.Controls.EditingCellEventHandler(this.TableInput_CellValueChanged);
			this.TableInput.SpecialKeyDown += new System.EventHandler<TORMETO.Controls.SpecialKeyEventArgs>(this.Table_SpecialKeyDown);
			this.TableInput.FixInputDateCell += new System.EventHandler<TORMETO.Controls.DateCellFixInputDateEventArgs>(this.TableInput_FixInputDateCell);
			this.TableInput.ClickF8Key += new TORMETO.Controls.CellEventHandler(this.TableInput_ClickF8Key);
			this.TableInput.DemandCellData += new TORMETO.Controls.DemandCellDataEventHandler(this.TableInput_DemandCellData);
			this.TableInput.PopupTipHelp += new System.EventHandler<TORMETO.Controls.TipHelpEventArgs>(this.TableInput_PopupTipHelp);
			this.TableInput.ColumnUserResized += new System.EventHandler<TORMETO.Controls.ColumnUserResizedEventArgs>(this.TableInput_ColumnUserResized);
			this.TableInput.Enter += new System.EventHandler(this.TableInput_Enter);
			// 
			// MainForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(1006, 562);
			this.Controls.Add(this.Panel);
			this.Controls.Add(this.FunctionBar);
			this.Controls.Add(this.HeaderLabel);
			this.Controls.Add(this.ToolStrip);
			this.Controls.Add(this.MenuStrip);
			this.Controls.Add(this.StatusStrip);
			this.MinimumSize = new System.Drawing.Size(644, 600);
			this.Name = "MainForm";
			this.RefDlgHojoSupport = false;
			this.RefDlgKmkSupport = false;
			this.RefDlgMgrSupport = true;
			this.RefDlgReserveSupport = false;
			this.StateLabel = this.HeaderLabel;
			this.StatusBar = this.StatusStrip;
			this.StatusMessage = "";
			this.Text = "高速入力";
			this.ContextMenuStripMain.ResumeLayout(false);
			this.ToolStrip.ResumeLayout(false);
			this.ToolStrip.PerformLayout();
			this.MenuStrip.ResumeLayout(false);
			this.MenuStrip.PerformLayout();
			this.StatusStrip.ResumeLayout(false);
			this.StatusStrip.PerformLayout();
			this.Panel.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.CalculateInfo)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
	}
}
