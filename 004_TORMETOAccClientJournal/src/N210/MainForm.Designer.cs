using System;
using System.Collections.Generic;
using System.Windows.Forms;

using TORMETO.Controls;
using TORMETO.Acc.ClTools;
using TORMETO.OutputTools;
using TORMETO.ClientTemplates;
using TORMETO.Acc.ClientProxy;
using TORMETO.BaseFramework;
using TORMETO.Acc.ClCommon;
using TORMETO.BusinessEntity;
using TORMETO.Acc.BusinessEntity;
using TORMETO.UITools.ValidateTools;
using TORMETO.Acc.UIParts;
using TORMETO.Acc.UIParts.ViewModel;
using TORMETO.Acc.UIParts.ViewLogic;

namespace TORMETO.Acc.Client.Journal.N210
{
    public partial class MainForm : JournalCommonClientBase
    {
        /// <summary>
        /// Every menu, toolbar, context and function-key item is bound to a shared command item, so
        /// one CommandManager handler runs and enables all entry points together.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
            this.CommandManager = new TORMETO.Controls.TormetoCommandManager(this.components);
            this.CommandItemSave = new TORMETO.Controls.TormetoCommandItem();
            this.CommandItemBefore = new TORMETO.Controls.TormetoCommandItem();
            this.CommandItemClose = new TORMETO.Controls.TormetoCommandItem();
            this.CommandItemReload = new TORMETO.Controls.TormetoCommandItem();
            this.CommandItemSeach = new TORMETO.Controls.TormetoCommandItem();
            this.CommandItemInsert = new TORMETO.Controls.TormetoCommandItem();
            this.CommandItemLineDelete = new TORMETO.Controls.TormetoCommandItem();
            this.CommandItemJournalDelete = new TORMETO.Controls.TormetoCommandItem();
            this.CommandItemCut = new TORMETO.Controls.TormetoCommandItem();
            this.CommandItemCopy = new TORMETO.Controls.TormetoCommandItem();
            this.CommandItemPaste = new TORMETO.Controls.TormetoCommandItem();
            this.CommandItemLineCopy = new TORMETO.Controls.TormetoCommandItem();
            this.CommandItemLinePaste = new TORMETO.Controls.TormetoCommandItem();
            this.CommandItemSelectAll = new TORMETO.Controls.TormetoCommandItem();
            this.CommandItemHojo = new TORMETO.Controls.TormetoCommandItem();
            this.CommandItemRef = new TORMETO.Controls.TormetoCommandItem();
            this.CommandItemInputSetting = new TORMETO.Controls.TormetoCommandItem();
            this.CommandItemLabel = new TORMETO.Controls.TormetoCommandItem();
            this.CommandItemInTran = new TORMETO.Controls.TormetoCommandItem();
            this.CommandItemMainMenu = new TORMETO.Controls.TormetoCommandItem();
            this.CommandItemHelpIndex = new TORMETO.Controls.TormetoCommandItem();
            this.CommandItemHelpSearch = new TORMETO.Controls.TormetoCommandItem();
            this.CommandItemHelpKeyWord = new TORMETO.Controls.TormetoCommandItem();
            this.CommandItemNew = new TORMETO.Controls.TormetoCommandItem();
            this.CommandItemJournalClass = new TORMETO.Controls.TormetoCommandItem();
            this.CommandItemJournalClassBegin = new TORMETO.Controls.TormetoCommandItem();
            this.CommandItemJournalClassNormal = new TORMETO.Controls.TormetoCommandItem();
            this.CommandItemJournalClassClosing1 = new TORMETO.Controls.TormetoCommandItem();
            this.CommandItemJournalClassClosing2 = new TORMETO.Controls.TormetoCommandItem();
            this.CommandItemJournalClassClosing3 = new TORMETO.Controls.TormetoCommandItem();
            this.CommandItemUpdateByConfirming = new TORMETO.Controls.TormetoCommandItem();
            this.CommandItemModify = new TORMETO.Controls.TormetoCommandItem();
            this.CommandItemAllocationBasis = new TORMETO.Controls.TormetoCommandItem();
            this.CommandItemAllocationCondition = new TORMETO.Controls.TormetoCommandItem();
            this.CommandItemAllocationDestination = new TORMETO.Controls.TormetoCommandItem();
            this.CommandItemReCalcAllocationMoney = new TORMETO.Controls.TormetoCommandItem();
            this.CommandItemChangeResultSetting = new TORMETO.Controls.TormetoCommandItem();
            this.CommandItemContinuousInput = new TORMETO.Controls.TormetoCommandItem();
            this.CommandItemSortDataList = new TORMETO.Controls.TormetoCommandItem();
            this.CommandItemBuGroupChange = new TORMETO.Controls.TormetoCommandItem();
            this.CommandItemAllocationSourceCopy = new TORMETO.Controls.TormetoCommandItem();
            this.CommandItemCheckInputSlip = new TORMETO.Controls.TormetoCommandItem();
            this.CommandItemIsAutoShowAllocationSetting = new TORMETO.Controls.TormetoCommandItem();
            this.CommandItemJournalCopy = new TORMETO.Controls.TormetoCommandItem();
            this.StripStatusLabelInformation = new System.Windows.Forms.ToolStripStatusLabel();
            this.FileMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.FileMenuItemSave = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuStripSeparatorClose = new System.Windows.Forms.ToolStripSeparator();
            this.FileMenuItemClose = new System.Windows.Forms.ToolStripMenuItem();
            this.EditMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.EditMenuItemReload = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuStripSeparatorNew = new System.Windows.Forms.ToolStripSeparator();
            this.EditMenuItemNew = new System.Windows.Forms.ToolStripMenuItem();
            this.EditMenuItemModify = new System.Windows.Forms.ToolStripMenuItem();
            this.EditMenuItemBefore = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuStripSeparatorSearch = new System.Windows.Forms.ToolStripSeparator();
            this.EditMenuItemSerch = new System.Windows.Forms.ToolStripMenuItem();
            this.EditMenuItemCheckInputSlip = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuStripSeparatorSortDataList = new System.Windows.Forms.ToolStripSeparator();
            this.EditMenuItemSortDataList = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuStripSeparatorAllocationBasis = new System.Windows.Forms.ToolStripSeparator();
            this.EditMenuItemAllocationBasis = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuStripSeparatorAllocationCondition = new System.Windows.Forms.ToolStripSeparator();
            this.EditMenuItemAllocationCondition = new System.Windows.Forms.ToolStripMenuItem();
            this.EditMenuItemReCalcAllocationMoney = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuStripSeparatorAllocationDestination = new System.Windows.Forms.ToolStripSeparator();
            this.EditMenuItemAllocationDestination = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuStripSeparatorChangeResultSetting = new System.Windows.Forms.ToolStripSeparator();
            this.EditMenuItemChangeResultSetting = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuStripSeparatorInseart = new System.Windows.Forms.ToolStripSeparator();
            this.EditMenuItemInsert = new System.Windows.Forms.ToolStripMenuItem();
            this.EditMenuItemLineDelete = new System.Windows.Forms.ToolStripMenuItem();
            this.EditMenuItemJournalDelete = new System.Windows.Forms.ToolStripMenuItem();
            this.EditMenuItemJournalCopy = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuStripSeparatorCut = new System.Windows.Forms.ToolStripSeparator();
            this.EditMenuItemCut = new System.Windows.Forms.ToolStripMenuItem();
            this.EditMenuItemCopy = new System.Windows.Forms.ToolStripMenuItem();
            this.EditMenuItemPaste = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuStripSeparatorLineCopy = new System.Windows.Forms.ToolStripSeparator();
            this.EditMenuItemLineCopy = new System.Windows.Forms.ToolStripMenuItem();
            this.EditMenuItemLinePaste = new System.Windows.Forms.ToolStripMenuItem();
            this.EditMenuItemSelectAll = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuStripSeparatorHojo = new System.Windows.Forms.ToolStripSeparator();
            this.EditMenuItemHojo = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuStripSeparatorRef = new System.Windows.Forms.ToolStripSeparator();
            this.EditMenuItemRef = new System.Windows.Forms.ToolStripMenuItem();
            this.SettingMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.SettingMenuItemInputSetting = new System.Windows.Forms.ToolStripMenuItem();
            this.SettingMenuItemBuGroupChange = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuStripSeparatorJournalClass = new System.Windows.Forms.ToolStripSeparator();
            this.SettingMenuItemJournalClass = new System.Windows.Forms.ToolStripMenuItem();
            this.SettingMenuJournalClassMenuItemBegin = new System.Windows.Forms.ToolStripMenuItem();
            this.SettingMenuJournalClassMenuItemNormal = new System.Windows.Forms.ToolStripMenuItem();
            this.SettingMenuJournalClassMenuItemClosing1 = new System.Windows.Forms.ToolStripMenuItem();
            this.SettingMenuJournalClassMenuItemClosing2 = new System.Windows.Forms.ToolStripMenuItem();
            this.SettingMenuJournalClassMenuItemClosing3 = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuStripSeparatorLabel = new System.Windows.Forms.ToolStripSeparator();
            this.SettingMenuItemLabel = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuStripSeparatorInTran = new System.Windows.Forms.ToolStripSeparator();
            this.SettingMenuItemInTran = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuStripSeparatorContinuousInput = new System.Windows.Forms.ToolStripSeparator();
            this.SettingMenuItemContinuousInput = new System.Windows.Forms.ToolStripMenuItem();
            this.SettingMenuItemIsUpdateByConfirming = new System.Windows.Forms.ToolStripMenuItem();
            this.SettingMenuItemIsAutoShowAllocationSetting = new System.Windows.Forms.ToolStripMenuItem();
            this.ViewMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.ViewMenuItemMainMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.HelpMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.HelpMenuItemIndex = new System.Windows.Forms.ToolStripMenuItem();
            this.HelpMenuItemSearch = new System.Windows.Forms.ToolStripMenuItem();
            this.HelpMenuItemKeyWord = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripSeparatorSave = new System.Windows.Forms.ToolStripSeparator();
            this.ToolStripSeparatorReload = new System.Windows.Forms.ToolStripSeparator();
            this.ToolStripSeparatorNew = new System.Windows.Forms.ToolStripSeparator();
            this.ToolStripSeparatorSearch = new System.Windows.Forms.ToolStripSeparator();
            this.ToolStripSeparatorInsert = new System.Windows.Forms.ToolStripSeparator();
            this.ToolStripSeparatorAllocationBasis = new System.Windows.Forms.ToolStripSeparator();
            this.ToolStripSeparatorLabel = new System.Windows.Forms.ToolStripSeparator();
            this.ToolStripSeparatorInTran = new System.Windows.Forms.ToolStripSeparator();
            this.ToolStripSeparatorHelp = new System.Windows.Forms.ToolStripSeparator();
            this.ToolStripSeparatorAllocationCondition = new System.Windows.Forms.ToolStripSeparator();
            this.ToolStripSeparatorJournalClass = new System.Windows.Forms.ToolStripSeparator();
            this.FunctionCommandHelp = new TORMETO.Controls.TormetoFunctionCommand();
            this.FunctionCommandAllocationCondition = new TORMETO.Controls.TormetoFunctionCommand();
            this.FunctionCommandHojo = new TORMETO.Controls.TormetoFunctionCommand();
            this.FunctionCommandMainMenu = new TORMETO.Controls.TormetoFunctionCommand();
            this.FunctionCommandReload = new TORMETO.Controls.TormetoFunctionCommand();
            this.FunctionCommandSearch = new TORMETO.Controls.TormetoFunctionCommand();
            this.FunctionCommandModify = new TORMETO.Controls.TormetoFunctionCommand();
            this.FunctionCommandBefore = new TORMETO.Controls.TormetoFunctionCommand();
            this.FunctionCommandRef = new TORMETO.Controls.TormetoFunctionCommand();
            this.FunctionCommandSave = new TORMETO.Controls.TormetoFunctionCommand();
            this.FunctionCommandClose = new TORMETO.Controls.TormetoFunctionCommand();
            this.ContextMenuItemSave = new System.Windows.Forms.ToolStripMenuItem();
            this.ContextMenuSeparatorSearch = new System.Windows.Forms.ToolStripSeparator();
            this.ContextMenuItemSearch = new System.Windows.Forms.ToolStripMenuItem();
            this.ContextMenuSeparatorBefore = new System.Windows.Forms.ToolStripSeparator();
            this.ContextMenuItemBefore = new System.Windows.Forms.ToolStripMenuItem();
            this.ContextMenuSeparatorInsert = new System.Windows.Forms.ToolStripSeparator();
            this.ContextMenuItemInsert = new System.Windows.Forms.ToolStripMenuItem();
            this.ContextMenuItemLineDelete = new System.Windows.Forms.ToolStripMenuItem();
            this.ContextMenuSeparatorCopy = new System.Windows.Forms.ToolStripSeparator();
            this.ContextMenuItemLineCopy = new System.Windows.Forms.ToolStripMenuItem();
            this.ContextMenuItemLinePaste = new System.Windows.Forms.ToolStripMenuItem();
            this.ContextMenuItemSelectAll = new System.Windows.Forms.ToolStripMenuItem();
            this.ContextMenuSeparatorLabel = new System.Windows.Forms.ToolStripSeparator();
            this.ContextMenuItemLabel = new System.Windows.Forms.ToolStripMenuItem();
            this.ContextMenuSeparatorInTran = new System.Windows.Forms.ToolStripSeparator();
            this.ContextMenuItemInTran = new System.Windows.Forms.ToolStripMenuItem();
            this.ContextMenuSeparatorAllocationCondition = new System.Windows.Forms.ToolStripSeparator();
            this.ContextMenuItemAllocationCondition = new System.Windows.Forms.ToolStripMenuItem();
            this.ContextMenuItemReCalcAllocationMoney = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripSeparatorChangeResultSetting = new System.Windows.Forms.ToolStripSeparator();
            this.FunctionCommandChangeResultSetting = new TORMETO.Controls.TormetoFunctionCommand();
            this.ContextMenuItemChangeResultSetting = new System.Windows.Forms.ToolStripMenuItem();
            this.ContextMenuSeparatorChangeAllocationBasis = new System.Windows.Forms.ToolStripSeparator();
            this.ContextMenuItemSaveAllocationSource = new System.Windows.Forms.ToolStripMenuItem();
            this.ContextMenuSeparatorSearchAllocationSource = new System.Windows.Forms.ToolStripSeparator();
            this.ContextMenuItemSearchAllocationSource = new System.Windows.Forms.ToolStripMenuItem();
            this.ContextMenuSeparatorBeforeAllocationSource = new System.Windows.Forms.ToolStripSeparator();
            this.ContextMenuItemBeforeAllocationSource = new System.Windows.Forms.ToolStripMenuItem();
            this.ContextMenuSeparatorLineCopyAllocationSource = new System.Windows.Forms.ToolStripSeparator();
            this.ContextMenuItemLineCopyAllocationSource = new System.Windows.Forms.ToolStripMenuItem();
            this.FunctionCommandSortDataList = new TORMETO.Controls.TormetoFunctionCommand();
            this.ToolStripSeparatorAllocationDestination = new System.Windows.Forms.ToolStripSeparator();
            this.FunctionCommandAllocationDestination = new TORMETO.Controls.TormetoFunctionCommand();
            this.ToolStripButtonClose = new System.Windows.Forms.ToolStripButton();
            this.ToolStripButtonSave = new System.Windows.Forms.ToolStripButton();
            this.ToolStripButtonReload = new System.Windows.Forms.ToolStripButton();
            this.ToolStripButtonNew = new System.Windows.Forms.ToolStripButton();
            this.ToolStripButtonModify = new System.Windows.Forms.ToolStripButton();
            this.ToolStripButtonBefore = new System.Windows.Forms.ToolStripButton();
            this.ToolStripButtonSearch = new System.Windows.Forms.ToolStripButton();
            this.ToolStripButtonCheckInputSlip = new System.Windows.Forms.ToolStripButton();
            this.ToolStripButtonInsert = new System.Windows.Forms.ToolStripButton();
            this.ToolStripButtonLineDelete = new System.Windows.Forms.ToolStripButton();
            this.ToolStripButtonJournalDelete = new System.Windows.Forms.ToolStripButton();
            this.ToolStripButtonAllocationBasis = new System.Windows.Forms.ToolStripButton();
            this.ToolStripButtonAllocationCondition = new System.Windows.Forms.ToolStripButton();
            this.ToolStripButtonReCalcAllocationMoney = new System.Windows.Forms.ToolStripButton();
            this.ToolStripButtonAllocationDestination = new System.Windows.Forms.ToolStripButton();
            this.ToolStripButtonChangeResultSetting = new System.Windows.Forms.ToolStripButton();
            this.ToolStripDropDownButtonJournalClass = new System.Windows.Forms.ToolStripDropDownButton();
            this.ToolStripDropDownButtonJournalClassItemBegin = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripDropDownButtonJournalClassItemNormal = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripDropDownButtonJournalClassItemClosing1 = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripDropDownButtonJournalClassItemClosing2 = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripDropDownButtonJournalClassItemClosing3 = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripButtonLabel = new System.Windows.Forms.ToolStripButton();
            this.ToolStripButtonInTran = new System.Windows.Forms.ToolStripButton();
            this.ToolStripButtonHelp = new System.Windows.Forms.ToolStripButton();
            this.ToolStripButtonJournalCopy = new System.Windows.Forms.ToolStripButton();
            this.FunctionCommandJournalCopy = new TORMETO.Controls.TormetoFunctionCommand();
            this.StatusStrip = new System.Windows.Forms.StatusStrip();
            this.FunctionBar = new TORMETO.Controls.TormetoFunctionBar();
            this.MenuStrip = new System.Windows.Forms.MenuStrip();
            this.ToolStrip = new System.Windows.Forms.ToolStrip();
            this.HeaderLabel = new TORMETO.Acc.UIParts.Label.AccHeaderLabel();
            this.Panel = new TORMETO.Controls.TormetoPanel();
            this.TabControl = new TORMETO.Controls.TormetoTabControl();
            this.TabPage = new System.Windows.Forms.TabPage();
            this.TableAllocationDestination = new TORMETO.Controls.TormetoTable();
            this.ContextMenuStripMain = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.FlowLayoutPanelAllocationDestination = new TORMETO.Controls.TormetoFlowLayoutPanel();
            this.LabeledLabelAllocationBasis = new TORMETO.Acc.UIParts.Label.AccLabeledLabel();
            this.LabeledLabelResultSetting = new TORMETO.Acc.UIParts.Label.AccLabeledLabel();
            this.LabeledDate = new TORMETO.Acc.UIParts.Date.AccLabeledDate();
            this.PanelAllocationSource = new TORMETO.Controls.TormetoPanel();
            this.ViewAllocationSource = new TORMETO.Controls.TormetoView();
            this.ContextMenuStripAllocationSource = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.PanelHeader = new TORMETO.Controls.TormetoPanel();
            this.LabeledLabelMgr = new TORMETO.Acc.UIParts.Label.AccLabeledLabel();
            this.CalculateInfo = new TORMETO.Acc.UIParts.CalculateInfo.AccCalculateInfo();
            this.FlowLayoutPanelAllocationSource = new TORMETO.Controls.TormetoFlowLayoutPanel();
            this.LabeledLabelAnother = new TORMETO.Acc.UIParts.Label.AccLabeledLabel();
            this.StatusStrip.SuspendLayout();
            this.MenuStrip.SuspendLayout();
            this.ToolStrip.SuspendLayout();
            this.Panel.SuspendLayout();
            this.TabControl.SuspendLayout();
            this.TabPage.SuspendLayout();
            this.ContextMenuStripMain.SuspendLayout();
            this.FlowLayoutPanelAllocationDestination.SuspendLayout();
            this.PanelAllocationSource.SuspendLayout();
            this.ContextMenuStripAllocationSource.SuspendLayout();
            this.PanelHeader.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.CalculateInfo)).BeginInit();
            this.FlowLayoutPanelAllocationSource.SuspendLayout();
            this.SuspendLayout();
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
            this.CommandItemCut,
            this.CommandItemCopy,
            this.CommandItemPaste,
            this.CommandItemLineCopy,
            this.CommandItemLinePaste,
            this.CommandItemSelectAll,
            this.CommandItemHojo,
            this.CommandItemRef,
            this.CommandItemInputSetting,
            this.CommandItemLabel,
            this.CommandItemInTran,
            this.CommandItemMainMenu,
            this.CommandItemHelpIndex,
            this.CommandItemHelpSearch,
            this.CommandItemHelpKeyWord,
            this.CommandItemNew,
            this.CommandItemJournalClass,
            this.CommandItemJournalClassBegin,
            this.CommandItemJournalClassNormal,
            this.CommandItemJournalClassClosing1,
            this.CommandItemJournalClassClosing2,
            this.CommandItemJournalClassClosing3,
            this.CommandItemUpdateByConfirming,
            this.CommandItemModify,
            this.CommandItemAllocationBasis,
            this.CommandItemAllocationCondition,
            this.CommandItemAllocationDestination,
            this.CommandItemReCalcAllocationMoney,
            this.CommandItemChangeResultSetting,
            this.CommandItemContinuousInput,
            this.CommandItemSortDataList,
            this.CommandItemBuGroupChange,
            this.CommandItemAllocationSourceCopy,
            this.CommandItemCheckInputSlip,
            this.CommandItemIsAutoShowAllocationSetting,
            this.CommandItemJournalCopy});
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
            this.CommandItemRef.CommandItemType = TORMETO.Controls.CommandItemType.RefDialogLink;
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
            // CommandItemNew
            // 
            this.CommandItemNew.Enabled = false;
            // 
            // CommandItemJournalClassBegin
            // 
            this.CommandItemJournalClassBegin.CommandName = "月初";
            // 
            // CommandItemJournalClassNormal
            // 
            this.CommandItemJournalClassNormal.CommandName = "月次";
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
            // CommandItemModify
            // 
            this.CommandItemModify.Enabled = false;
            // 
            // CommandItemAllocationBasis
            // 
            this.CommandItemAllocationBasis.CommandName = "配賦基準";
            // 
            // CommandItemAllocationCondition
            // 
            this.CommandItemAllocationCondition.CommandName = "配賦条件";
            // 
            // CommandItemAllocationDestination
            // 
            this.CommandItemAllocationDestination.CommandName = "配賦先";
            // 
            // StripStatusLabelInformation
            // 
            this.CommandManager.SetCommandItem(this.StripStatusLabelInformation, null);
            this.StripStatusLabelInformation.Name = "StripStatusLabelInformation";
            this.StripStatusLabelInformation.Size = new System.Drawing.Size(993, 17);
            this.StripStatusLabelInformation.Spring = true;
            this.StripStatusLabelInformation.Text = " ";
            this.StripStatusLabelInformation.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // FileMenu
            // 
            this.CommandManager.SetCommandItem(this.FileMenu, null);
            this.FileMenu.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.FileMenuItemSave,
            this.MenuStripSeparatorClose,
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
            this.FileMenuItemSave.Size = new System.Drawing.Size(137, 22);
            this.FileMenuItemSave.Text = "登録(&S)";
            // 
            // MenuStripSeparatorClose
            // 
            this.CommandManager.SetCommandItem(this.MenuStripSeparatorClose, null);
            this.MenuStripSeparatorClose.Name = "MenuStripSeparatorClose";
            this.MenuStripSeparatorClose.Size = new System.Drawing.Size(134, 6);
            // 
            // FileMenuItemClose
            // 
            this.CommandManager.SetCommandItem(this.FileMenuItemClose, this.CommandItemClose);
            this.FileMenuItemClose.Name = "FileMenuItemClose";
            this.FileMenuItemClose.Size = new System.Drawing.Size(137, 22);
            this.FileMenuItemClose.Text = "閉じる(&X)";
            // 
            // EditMenu
            // 
            this.CommandManager.SetCommandItem(this.EditMenu, null);
            this.EditMenu.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.EditMenuItemReload,
            this.MenuStripSeparatorNew,
            this.EditMenuItemNew,
            this.EditMenuItemModify,
            this.EditMenuItemBefore,
            this.MenuStripSeparatorSearch,
            this.EditMenuItemSerch,
            this.EditMenuItemCheckInputSlip,
            this.MenuStripSeparatorSortDataList,
            this.EditMenuItemSortDataList,
            this.MenuStripSeparatorAllocationBasis,
            this.EditMenuItemAllocationBasis,
            this.MenuStripSeparatorAllocationCondition,
            this.EditMenuItemAllocationCondition,
            this.EditMenuItemReCalcAllocationMoney,
            this.MenuStripSeparatorAllocationDestination,
            this.EditMenuItemAllocationDestination,
            this.MenuStripSeparatorChangeResultSetting,
            this.EditMenuItemChangeResultSetting,
            this.MenuStripSeparatorInseart,
            this.EditMenuItemInsert,
            this.EditMenuItemLineDelete,
            this.EditMenuItemJournalDelete,
            this.EditMenuItemJournalCopy,
            this.MenuStripSeparatorCut,
            this.EditMenuItemCut,
            this.EditMenuItemCopy,
            this.EditMenuItemPaste,
            this.MenuStripSeparatorLineCopy,
            this.EditMenuItemLineCopy,
            this.EditMenuItemLinePaste,
            this.EditMenuItemSelectAll,
            this.MenuStripSeparatorHojo,
            this.EditMenuItemHojo,
            this.MenuStripSeparatorRef,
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
            // MenuStripSeparatorNew
            // 
            this.CommandManager.SetCommandItem(this.MenuStripSeparatorNew, null);
            this.MenuStripSeparatorNew.Name = "MenuStripSeparatorNew";
            this.MenuStripSeparatorNew.Size = new System.Drawing.Size(205, 6);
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
            // MenuStripSeparatorSearch
            // 
            this.CommandManager.SetCommandItem(this.MenuStripSeparatorSearch, null);
            this.MenuStripSeparatorSearch.Name = "MenuStripSeparatorSearch";
            this.MenuStripSeparatorSearch.Size = new System.Drawing.Size(205, 6);
            // 
            // EditMenuItemSerch
            // 
            this.CommandManager.SetCommandItem(this.EditMenuItemSerch, this.CommandItemSeach);
            this.EditMenuItemSerch.Name = "EditMenuItemSerch";
            this.EditMenuItemSerch.ShortcutKeys = System.Windows.Forms.Keys.F6;
            this.EditMenuItemSerch.Size = new System.Drawing.Size(208, 22);
            this.EditMenuItemSerch.Text = "検索(&S)...";
            // 
            // EditMenuItemCheckInputSlip
            // 
            this.CommandManager.SetCommandItem(this.EditMenuItemCheckInputSlip, this.CommandItemCheckInputSlip);
            this.EditMenuItemCheckInputSlip.Name = "EditMenuItemCheckInputSlip";
            this.EditMenuItemCheckInputSlip.Size = new System.Drawing.Size(208, 22);
            this.EditMenuItemCheckInputSlip.Text = "伝票確認(&S)...";
            // 
            // MenuStripSeparatorSortDataList
            // 
            this.CommandManager.SetCommandItem(this.MenuStripSeparatorSortDataList, null);
            this.MenuStripSeparatorSortDataList.Name = "MenuStripSeparatorSortDataList";
            this.MenuStripSeparatorSortDataList.Size = new System.Drawing.Size(205, 6);
            // 
            // EditMenuItemSortDataList
            // 
            this.CommandManager.SetCommandItem(this.EditMenuItemSortDataList, this.CommandItemSortDataList);
            this.EditMenuItemSortDataList.Name = "EditMenuItemSortDataList";
            this.EditMenuItemSortDataList.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.F5 | System.Windows.Forms.Keys.Shift)));
            this.EditMenuItemSortDataList.Size = new System.Drawing.Size(208, 22);
            this.EditMenuItemSortDataList.Text = "並び替え(&B)";
            // 
            // MenuStripSeparatorAllocationBasis
            // 
            this.CommandManager.SetCommandItem(this.MenuStripSeparatorAllocationBasis, null);
            this.MenuStripSeparatorAllocationBasis.Name = "MenuStripSeparatorAllocationBasis";
            this.MenuStripSeparatorAllocationBasis.Size = new System.Drawing.Size(205, 6);
            // 
            // EditMenuItemAllocationBasis
            // 
            this.CommandManager.SetCommandItem(this.EditMenuItemAllocationBasis, this.CommandItemAllocationBasis);
            this.EditMenuItemAllocationBasis.Name = "EditMenuItemAllocationBasis";
            this.EditMenuItemAllocationBasis.Size = new System.Drawing.Size(208, 22);
            this.EditMenuItemAllocationBasis.Text = "配賦基準の登録(&J)...";
            // 
            // MenuStripSeparatorAllocationCondition
            // 
            this.CommandManager.SetCommandItem(this.MenuStripSeparatorAllocationCondition, null);
            this.MenuStripSeparatorAllocationCondition.Name = "MenuStripSeparatorAllocationCondition";
            this.MenuStripSeparatorAllocationCondition.Size = new System.Drawing.Size(205, 6);
            // 
            // EditMenuItemAllocationCondition
            // 
            this.CommandManager.SetCommandItem(this.EditMenuItemAllocationCondition, this.CommandItemAllocationCondition);
            this.EditMenuItemAllocationCondition.Name = "EditMenuItemAllocationCondition";
            this.EditMenuItemAllocationCondition.ShortcutKeys = System.Windows.Forms.Keys.F2;
            this.EditMenuItemAllocationCondition.Size = new System.Drawing.Size(208, 22);
            this.EditMenuItemAllocationCondition.Text = "配賦条件の変更(&F)...";
            // 
            // EditMenuItemReCalcAllocationMoney
            // 
            this.CommandManager.SetCommandItem(this.EditMenuItemReCalcAllocationMoney, this.CommandItemReCalcAllocationMoney);
            this.EditMenuItemReCalcAllocationMoney.Name = "EditMenuItemReCalcAllocationMoney";
            this.EditMenuItemReCalcAllocationMoney.Size = new System.Drawing.Size(208, 22);
            this.EditMenuItemReCalcAllocationMoney.Text = "配賦金額の再計算(&E)";
            // 
            // MenuStripSeparatorAllocationDestination
            // 
            this.CommandManager.SetCommandItem(this.MenuStripSeparatorAllocationDestination, null);
            this.MenuStripSeparatorAllocationDestination.Name = "MenuStripSeparatorAllocationDestination";
            this.MenuStripSeparatorAllocationDestination.Size = new System.Drawing.Size(205, 6);
            // 
            // EditMenuItemAllocationDestination
            // 
            this.CommandManager.SetCommandItem(this.EditMenuItemAllocationDestination, this.CommandItemAllocationDestination);
            this.EditMenuItemAllocationDestination.Name = "EditMenuItemAllocationDestination";
            this.EditMenuItemAllocationDestination.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.F3 | System.Windows.Forms.Keys.Shift)));
            this.EditMenuItemAllocationDestination.Size = new System.Drawing.Size(208, 22);
            this.EditMenuItemAllocationDestination.Text = "配賦先設定(&L)...";
            // 
            // MenuStripSeparatorChangeResultSetting
            // 
            this.CommandManager.SetCommandItem(this.MenuStripSeparatorChangeResultSetting, null);
            this.MenuStripSeparatorChangeResultSetting.Name = "MenuStripSeparatorChangeResultSetting";
            this.MenuStripSeparatorChangeResultSetting.Size = new System.Drawing.Size(205, 6);
            // 
            // EditMenuItemChangeResultSetting
            // 
            this.CommandManager.SetCommandItem(this.EditMenuItemChangeResultSetting, this.CommandItemChangeResultSetting);
            this.EditMenuItemChangeResultSetting.Name = "EditMenuItemChangeResultSetting";
            this.EditMenuItemChangeResultSetting.ShortcutKeys = System.Windows.Forms.Keys.F3;
            this.EditMenuItemChangeResultSetting.Size = new System.Drawing.Size(208, 22);
            this.EditMenuItemChangeResultSetting.Text = "実績基準(&K)...";
            // 
            // MenuStripSeparatorInseart
            // 
            this.CommandManager.SetCommandItem(this.MenuStripSeparatorInseart, null);
            this.MenuStripSeparatorInseart.Name = "MenuStripSeparatorInseart";
            this.MenuStripSeparatorInseart.Size = new System.Drawing.Size(205, 6);
            // 
            // EditMenuItemInsert
            // 
            this.CommandManager.SetCommandItem(this.EditMenuItemInsert, this.CommandItemInsert);
            this.EditMenuItemInsert.Name = "EditMenuItemInsert";
            this.EditMenuItemInsert.ShortcutKeys = System.Windows.Forms.Keys.I | System.Windows.Forms.Keys.Control;
            this.EditMenuItemInsert.Size = new System.Drawing.Size(208, 22);
            this.EditMenuItemInsert.Text = "行挿入(&I)";
            // 
            // EditMenuItemLineDelete
            // 
            this.CommandManager.SetCommandItem(this.EditMenuItemLineDelete, this.CommandItemLineDelete);
            this.EditMenuItemLineDelete.Name = "EditMenuItemLineDelete";
            this.EditMenuItemLineDelete.ShortcutKeys = System.Windows.Forms.Keys.D | System.Windows.Forms.Keys.Control;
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
            // MenuStripSeparatorCut
            // 
            this.CommandManager.SetCommandItem(this.MenuStripSeparatorCut, null);
            this.MenuStripSeparatorCut.Name = "MenuStripSeparatorCut";
            this.MenuStripSeparatorCut.Size = new System.Drawing.Size(205, 6);
            // 
            // EditMenuItemCut
            // 
            this.CommandManager.SetCommandItem(this.EditMenuItemCut, this.CommandItemCut);
            this.EditMenuItemCut.Enabled = false;
            this.EditMenuItemCut.Name = "EditMenuItemCut";
            this.EditMenuItemCut.ShortcutKeys = System.Windows.Forms.Keys.X | System.Windows.Forms.Keys.Control;
            this.EditMenuItemCut.Size = new System.Drawing.Size(208, 22);
            this.EditMenuItemCut.Text = "切り取り(&T)";
            // 
            // EditMenuItemCopy
            // 
            this.CommandManager.SetCommandItem(this.EditMenuItemCopy, this.CommandItemCopy);
            this.EditMenuItemCopy.Enabled = false;
            this.EditMenuItemCopy.Name = "EditMenuItemCopy";
            this.EditMenuItemCopy.ShortcutKeys = System.Windows.Forms.Keys.C | System.Windows.Forms.Keys.Control;
            this.EditMenuItemCopy.Size = new System.Drawing.Size(208, 22);
            this.EditMenuItemCopy.Text = "コピー(&C)";
            // 
            // EditMenuItemPaste
            // 
            this.CommandManager.SetCommandItem(this.EditMenuItemPaste, this.CommandItemPaste);
            this.EditMenuItemPaste.Enabled = false;
            this.EditMenuItemPaste.Name = "EditMenuItemPaste";
            this.EditMenuItemPaste.ShortcutKeys = System.Windows.Forms.Keys.V | System.Windows.Forms.Keys.Control;
            this.EditMenuItemPaste.Size = new System.Drawing.Size(208, 22);
            this.EditMenuItemPaste.Text = "貼り付け(&P)";
            // 
            // MenuStripSeparatorLineCopy
            // 
            this.CommandManager.SetCommandItem(this.MenuStripSeparatorLineCopy, null);
            this.MenuStripSeparatorLineCopy.Name = "MenuStripSeparatorLineCopy";
            this.MenuStripSeparatorLineCopy.Size = new System.Drawing.Size(205, 6);
            // 
            // EditMenuItemLineCopy
            // 
            this.CommandManager.SetCommandItem(this.EditMenuItemLineCopy, this.CommandItemLineCopy);
            this.EditMenuItemLineCopy.Name = "EditMenuItemLineCopy";
            this.EditMenuItemLineCopy.ShortcutKeys = System.Windows.Forms.Keys.G | System.Windows.Forms.Keys.Control;
            this.EditMenuItemLineCopy.Size = new System.Drawing.Size(208, 22);
            this.EditMenuItemLineCopy.Text = "行コピー(&G)";
            // 
            // EditMenuItemLinePaste
            // 
            this.CommandManager.SetCommandItem(this.EditMenuItemLinePaste, this.CommandItemLinePaste);
            this.EditMenuItemLinePaste.Name = "EditMenuItemLinePaste";
            this.EditMenuItemLinePaste.ShortcutKeys = System.Windows.Forms.Keys.H | System.Windows.Forms.Keys.Control;
            this.EditMenuItemLinePaste.Size = new System.Drawing.Size(208, 22);
            this.EditMenuItemLinePaste.Text = "行貼り付け(&E)";
            // 
            // EditMenuItemSelectAll
            // 
            this.CommandManager.SetCommandItem(this.EditMenuItemSelectAll, this.CommandItemSelectAll);
            this.EditMenuItemSelectAll.Name = "EditMenuItemSelectAll";
            this.EditMenuItemSelectAll.ShortcutKeys = System.Windows.Forms.Keys.A | System.Windows.Forms.Keys.Control;
            this.EditMenuItemSelectAll.Size = new System.Drawing.Size(208, 22);
            this.EditMenuItemSelectAll.Text = "すべて選択(&A)";
            // 
            // MenuStripSeparatorHojo
            // 
            this.CommandManager.SetCommandItem(this.MenuStripSeparatorHojo, null);
            this.MenuStripSeparatorHojo.Name = "MenuStripSeparatorHojo";
            this.MenuStripSeparatorHojo.Size = new System.Drawing.Size(205, 6);
            // 
            // EditMenuItemHojo
            // 
            this.CommandManager.SetCommandItem(this.EditMenuItemHojo, this.CommandItemHojo);
            this.EditMenuItemHojo.Name = "EditMenuItemHojo";
            this.EditMenuItemHojo.ShortcutKeys = System.Windows.Forms.Keys.F2 | System.Windows.Forms.Keys.Shift;
            this.EditMenuItemHojo.Size = new System.Drawing.Size(208, 22);
            this.EditMenuItemHojo.Text = "補助(&H)...";
            // 
            // MenuStripSeparatorRef
            // 
            this.CommandManager.SetCommandItem(this.MenuStripSeparatorRef, this.CommandItemRef);
            this.MenuStripSeparatorRef.Name = "MenuStripSeparatorRef";
            this.MenuStripSeparatorRef.Size = new System.Drawing.Size(205, 6);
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
            this.SettingMenuItemBuGroupChange,
            this.MenuStripSeparatorJournalClass,
            this.SettingMenuItemJournalClass,
            this.MenuStripSeparatorLabel,
            this.SettingMenuItemLabel,
            this.MenuStripSeparatorInTran,
            this.SettingMenuItemInTran,
            this.MenuStripSeparatorContinuousInput,
            this.SettingMenuItemContinuousInput,
            this.SettingMenuItemIsUpdateByConfirming,
            this.SettingMenuItemIsAutoShowAllocationSetting});
            this.SettingMenu.Name = "SettingMenu";
            this.SettingMenu.Size = new System.Drawing.Size(57, 20);
            this.SettingMenu.Text = "設定(&S)";
            // 
            // SettingMenuItemInputSetting
            // 
            this.CommandManager.SetCommandItem(this.SettingMenuItemInputSetting, this.CommandItemInputSetting);
            this.SettingMenuItemInputSetting.Name = "SettingMenuItemInputSetting";
            this.SettingMenuItemInputSetting.Size = new System.Drawing.Size(204, 22);
            this.SettingMenuItemInputSetting.Text = "入力機能の設定(&N)...";
            // 
            // SettingMenuItemBuGroupChange
            // 
            this.CommandManager.SetCommandItem(this.SettingMenuItemBuGroupChange, this.CommandItemBuGroupChange);
            this.SettingMenuItemBuGroupChange.Name = "SettingMenuItemBuGroupChange";
            this.SettingMenuItemBuGroupChange.Size = new System.Drawing.Size(204, 22);
            this.SettingMenuItemBuGroupChange.Text = "所属拠点区分の変更(&B)...";
            // 
            // MenuStripSeparatorJournalClass
            // 
            this.CommandManager.SetCommandItem(this.MenuStripSeparatorJournalClass, this.CommandItemJournalClass);
            this.MenuStripSeparatorJournalClass.Name = "MenuStripSeparatorJournalClass";
            this.MenuStripSeparatorJournalClass.Size = new System.Drawing.Size(201, 6);
            // 
            // SettingMenuItemJournalClass
            // 
            this.CommandManager.SetCommandItem(this.SettingMenuItemJournalClass, this.CommandItemJournalClass);
            this.SettingMenuItemJournalClass.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.SettingMenuJournalClassMenuItemBegin,
            this.SettingMenuJournalClassMenuItemNormal,
            this.SettingMenuJournalClassMenuItemClosing1,
            this.SettingMenuJournalClassMenuItemClosing2,
            this.SettingMenuJournalClassMenuItemClosing3});
            this.SettingMenuItemJournalClass.Name = "SettingMenuItemJournalClass";
            this.SettingMenuItemJournalClass.Size = new System.Drawing.Size(204, 22);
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
            // SettingMenuJournalClassMenuItemNormal
            // 
            this.CommandManager.SetCommandItem(this.SettingMenuJournalClassMenuItemNormal, this.CommandItemJournalClassNormal);
            this.SettingMenuJournalClassMenuItemNormal.Name = "SettingMenuJournalClassMenuItemNormal";
            this.SettingMenuJournalClassMenuItemNormal.Size = new System.Drawing.Size(160, 22);
            this.SettingMenuJournalClassMenuItemNormal.Text = "月次仕訳(&M)";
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
            // MenuStripSeparatorLabel
            // 
            this.CommandManager.SetCommandItem(this.MenuStripSeparatorLabel, null);
            this.MenuStripSeparatorLabel.Name = "MenuStripSeparatorLabel";
            this.MenuStripSeparatorLabel.Size = new System.Drawing.Size(201, 6);
            // 
            // SettingMenuItemLabel
            // 
            this.CommandManager.SetCommandItem(this.SettingMenuItemLabel, this.CommandItemLabel);
            this.SettingMenuItemLabel.Name = "SettingMenuItemLabel";
            this.SettingMenuItemLabel.Size = new System.Drawing.Size(204, 22);
            this.SettingMenuItemLabel.Text = "フセン(&L)...";
            // 
            // MenuStripSeparatorInTran
            // 
            this.CommandManager.SetCommandItem(this.MenuStripSeparatorInTran, null);
            this.MenuStripSeparatorInTran.Name = "MenuStripSeparatorInTran";
            this.MenuStripSeparatorInTran.Size = new System.Drawing.Size(201, 6);
            // 
            // SettingMenuItemInTran
            // 
            this.CommandManager.SetCommandItem(this.SettingMenuItemInTran, this.CommandItemInTran);
            this.SettingMenuItemInTran.Name = "SettingMenuItemInTran";
            this.SettingMenuItemInTran.Size = new System.Drawing.Size(204, 22);
            this.SettingMenuItemInTran.Text = "内部取引区分の設定(&I)...";
            // 
            // MenuStripSeparatorContinuousInput
            // 
            this.CommandManager.SetCommandItem(this.MenuStripSeparatorContinuousInput, null);
            this.MenuStripSeparatorContinuousInput.Name = "MenuStripSeparatorContinuousInput";
            this.MenuStripSeparatorContinuousInput.Size = new System.Drawing.Size(201, 6);
            // 
            // SettingMenuItemContinuousInput
            // 
            this.SettingMenuItemContinuousInput.CheckOnClick = true;
            this.CommandManager.SetCommandItem(this.SettingMenuItemContinuousInput, this.CommandItemContinuousInput);
            this.SettingMenuItemContinuousInput.Name = "SettingMenuItemContinuousInput";
            this.SettingMenuItemContinuousInput.Size = new System.Drawing.Size(204, 22);
            this.SettingMenuItemContinuousInput.Text = "連続入力(&C)";
            this.SettingMenuItemContinuousInput.Click += new System.EventHandler(this.SettingMenuItemContinuousInput_Click);
            // 
            // SettingMenuItemIsUpdateByConfirming
            // 
            this.SettingMenuItemIsUpdateByConfirming.CheckOnClick = true;
            this.CommandManager.SetCommandItem(this.SettingMenuItemIsUpdateByConfirming, this.CommandItemUpdateByConfirming);
            this.SettingMenuItemIsUpdateByConfirming.Name = "SettingMenuItemIsUpdateByConfirming";
            this.SettingMenuItemIsUpdateByConfirming.Size = new System.Drawing.Size(204, 22);
            this.SettingMenuItemIsUpdateByConfirming.Text = "登録確認(&S)";
            this.SettingMenuItemIsUpdateByConfirming.Click += new System.EventHandler(this.SettingMenuItemIsUpdateByConfirming_Click);
            // 
            // SettingMenuItemIsAutoShowAllocationSetting
            // 
            this.SettingMenuItemIsAutoShowAllocationSetting.CheckOnClick = true;
            this.CommandManager.SetCommandItem(this.SettingMenuItemIsAutoShowAllocationSetting, this.CommandItemIsAutoShowAllocationSetting);
            this.SettingMenuItemIsAutoShowAllocationSetting.Name = "SettingMenuItemIsAutoShowAllocationSetting";
            this.SettingMenuItemIsAutoShowAllocationSetting.Size = new System.Drawing.Size(204, 22);
            this.SettingMenuItemIsAutoShowAllocationSetting.Text = "配賦先設定自動表示(&D)";
            // 
            // ViewMenu
            // 
            this.CommandManager.SetCommandItem(this.ViewMenu, null);
            this.ViewMenu.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ViewMenuItemMainMenu});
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
            // HelpMenu
            // 
            this.CommandManager.SetCommandItem(this.HelpMenu, null);
            this.HelpMenu.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.HelpMenuItemIndex,
            this.HelpMenuItemSearch,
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
            // HelpMenuItemSearch
            // 
            this.CommandManager.SetCommandItem(this.HelpMenuItemSearch, this.CommandItemHelpSearch);
            this.HelpMenuItemSearch.Name = "HelpMenuItemSearch";
            this.HelpMenuItemSearch.Size = new System.Drawing.Size(141, 22);
            this.HelpMenuItemSearch.Text = "検索(&S)...";
            // 
            // HelpMenuItemKeyWord
            // 
            this.CommandManager.SetCommandItem(this.HelpMenuItemKeyWord, this.CommandItemHelpKeyWord);
            this.HelpMenuItemKeyWord.Name = "HelpMenuItemKeyWord";
            this.HelpMenuItemKeyWord.Size = new System.Drawing.Size(141, 22);
            this.HelpMenuItemKeyWord.Text = "キーワード(&I)...";
            // 
            // ToolStripSeparatorSave
            // 
            this.CommandManager.SetCommandItem(this.ToolStripSeparatorSave, null);
            this.ToolStripSeparatorSave.Name = "ToolStripSeparatorSave";
            this.ToolStripSeparatorSave.Size = new System.Drawing.Size(6, 42);
            // 
            // ToolStripSeparatorReload
            // 
            this.CommandManager.SetCommandItem(this.ToolStripSeparatorReload, null);
            this.ToolStripSeparatorReload.Name = "ToolStripSeparatorReload";
            this.ToolStripSeparatorReload.Size = new System.Drawing.Size(6, 42);
            // 
            // ToolStripSeparatorNew
            // 
            this.CommandManager.SetCommandItem(this.ToolStripSeparatorNew, null);
            this.ToolStripSeparatorNew.Name = "ToolStripSeparatorNew";
            this.ToolStripSeparatorNew.Size = new System.Drawing.Size(6, 42);
            // 
            // ToolStripSeparatorSearch
            // 
            this.CommandManager.SetCommandItem(this.ToolStripSeparatorSearch, null);
            this.ToolStripSeparatorSearch.Name = "ToolStripSeparatorSearch";
            this.ToolStripSeparatorSearch.Size = new System.Drawing.Size(6, 42);
            // 
            // ToolStripSeparatorInsert
            // 
            this.CommandManager.SetCommandItem(this.ToolStripSeparatorInsert, null);
            this.ToolStripSeparatorInsert.Name = "ToolStripSeparatorInsert";
            this.ToolStripSeparatorInsert.Size = new System.Drawing.Size(6, 42);
            // 
            // ToolStripSeparatorAllocationBasis
            // 
            this.CommandManager.SetCommandItem(this.ToolStripSeparatorAllocationBasis, this.CommandItemAllocationBasis);
            this.ToolStripSeparatorAllocationBasis.Name = "ToolStripSeparatorAllocationBasis";
            this.ToolStripSeparatorAllocationBasis.Size = new System.Drawing.Size(6, 42);
            // 
            // ToolStripSeparatorLabel
            // 
            this.CommandManager.SetCommandItem(this.ToolStripSeparatorLabel, null);
            this.ToolStripSeparatorLabel.Name = "ToolStripSeparatorLabel";
            this.ToolStripSeparatorLabel.Size = new System.Drawing.Size(6, 42);
            // 
            // ToolStripSeparatorInTran
            // 
            this.CommandManager.SetCommandItem(this.ToolStripSeparatorInTran, null);
            this.ToolStripSeparatorInTran.Name = "ToolStripSeparatorInTran";
            this.ToolStripSeparatorInTran.Size = new System.Drawing.Size(6, 45);
            // 
            // ToolStripSeparatorHelp
            // 
            this.CommandManager.SetCommandItem(this.ToolStripSeparatorHelp, null);
            this.ToolStripSeparatorHelp.Name = "ToolStripSeparatorHelp";
            this.ToolStripSeparatorHelp.Size = new System.Drawing.Size(6, 42);
            // 
            // ToolStripSeparatorAllocationCondition
            // 
            this.CommandManager.SetCommandItem(this.ToolStripSeparatorAllocationCondition, null);
            this.ToolStripSeparatorAllocationCondition.Name = "ToolStripSeparatorAllocationCondition";
            this.ToolStripSeparatorAllocationCondition.Size = new System.Drawing.Size(6, 42);
            // 
            // ToolStripSeparatorJournalClass
            // 
            this.CommandManager.SetCommandItem(this.ToolStripSeparatorJournalClass, this.CommandItemJournalClass);
            this.ToolStripSeparatorJournalClass.Name = "ToolStripSeparatorJournalClass";
            this.ToolStripSeparatorJournalClass.Size = new System.Drawing.Size(6, 42);
            // 
            // FunctionCommandHelp
            // 
            this.CommandManager.SetCommandItem(this.FunctionCommandHelp, this.CommandItemHelpIndex);
            this.FunctionCommandHelp.Tag = null;
            this.FunctionCommandHelp.Text = "ﾍﾙﾌﾟ";
            // 
            // FunctionCommandAllocationCondition
            // 
            this.CommandManager.SetCommandItem(this.FunctionCommandAllocationCondition, this.CommandItemAllocationCondition);
            this.FunctionCommandAllocationCondition.FunctionKey = TORMETO.Controls.FunctionKey.F2;
            this.FunctionCommandAllocationCondition.Tag = null;
            this.FunctionCommandAllocationCondition.Text = "配賦条件";
            // 
            // FunctionCommandHojo
            // 
            this.CommandManager.SetCommandItem(this.FunctionCommandHojo, this.CommandItemHojo);
            this.FunctionCommandHojo.FunctionKey = TORMETO.Controls.FunctionKey.F2;
            this.FunctionCommandHojo.ModifierKeys = TORMETO.Controls.FunctionModifierKeys.Shift;
            this.FunctionCommandHojo.Tag = null;
            this.FunctionCommandHojo.Text = "補助";
            // 
            // FunctionCommandMainMenu
            // 
            this.CommandManager.SetCommandItem(this.FunctionCommandMainMenu, this.CommandItemMainMenu);
            this.FunctionCommandMainMenu.FunctionKey = TORMETO.Controls.FunctionKey.F4;
            this.FunctionCommandMainMenu.ModifierKeys = TORMETO.Controls.FunctionModifierKeys.Shift;
            this.FunctionCommandMainMenu.Tag = null;
            this.FunctionCommandMainMenu.Text = "ﾒﾆｭｰ";
            // 
            // FunctionCommandReload
            // 
            this.CommandManager.SetCommandItem(this.FunctionCommandReload, this.CommandItemReload);
            this.FunctionCommandReload.FunctionKey = TORMETO.Controls.FunctionKey.F5;
            this.FunctionCommandReload.Tag = null;
            this.FunctionCommandReload.Text = "最新";
            // 
            // FunctionCommandSearch
            // 
            this.CommandManager.SetCommandItem(this.FunctionCommandSearch, this.CommandItemSeach);
            this.FunctionCommandSearch.FunctionKey = TORMETO.Controls.FunctionKey.F6;
            this.FunctionCommandSearch.Tag = null;
            this.FunctionCommandSearch.Text = "検索";
            // 
            // FunctionCommandModify
            // 
            this.CommandManager.SetCommandItem(this.FunctionCommandModify, this.CommandItemModify);
            this.FunctionCommandModify.Enabled = false;
            this.FunctionCommandModify.FunctionKey = TORMETO.Controls.FunctionKey.F7;
            this.FunctionCommandModify.Tag = null;
            this.FunctionCommandModify.Text = "修正";
            // 
            // FunctionCommandBefore
            // 
            this.CommandManager.SetCommandItem(this.FunctionCommandBefore, this.CommandItemBefore);
            this.FunctionCommandBefore.FunctionKey = TORMETO.Controls.FunctionKey.F7;
            this.FunctionCommandBefore.ModifierKeys = TORMETO.Controls.FunctionModifierKeys.Shift;
            this.FunctionCommandBefore.Tag = null;
            this.FunctionCommandBefore.Text = "入力前";
            // 
            // FunctionCommandRef
            // 
            this.CommandManager.SetCommandItem(this.FunctionCommandRef, this.CommandItemRef);
            this.FunctionCommandRef.Enabled = false;
            this.FunctionCommandRef.FunctionKey = TORMETO.Controls.FunctionKey.F8;
            this.FunctionCommandRef.Tag = null;
            this.FunctionCommandRef.Text = "参照";
            // 
            // FunctionCommandSave
            // 
            this.CommandManager.SetCommandItem(this.FunctionCommandSave, this.CommandItemSave);
            this.FunctionCommandSave.FunctionKey = TORMETO.Controls.FunctionKey.F12;
            this.FunctionCommandSave.Tag = null;
            this.FunctionCommandSave.Text = "登録";
            // 
            // FunctionCommandClose
            // 
            this.CommandManager.SetCommandItem(this.FunctionCommandClose, this.CommandItemClose);
            this.FunctionCommandClose.FunctionKey = TORMETO.Controls.FunctionKey.F12;
            this.FunctionCommandClose.Tag = null;
            this.FunctionCommandClose.Text = "閉じる";
            this.FunctionCommandClose.ZOrder = ((short)(1));
            // 
            // ContextMenuItemSave
            // 
            this.CommandManager.SetCommandItem(this.ContextMenuItemSave, this.CommandItemSave);
            this.ContextMenuItemSave.Name = "ContextMenuItemSave";
            this.ContextMenuItemSave.Size = new System.Drawing.Size(200, 22);
            this.ContextMenuItemSave.Text = "登録(&S)";
            // 
            // ContextMenuSeparatorSearch
            // 
            this.CommandManager.SetCommandItem(this.ContextMenuSeparatorSearch, null);
            this.ContextMenuSeparatorSearch.Name = "ContextMenuSeparatorSearch";
            this.ContextMenuSeparatorSearch.Size = new System.Drawing.Size(197, 6);
            // 
            // ContextMenuItemSearch
            // 
            this.CommandManager.SetCommandItem(this.ContextMenuItemSearch, this.CommandItemSeach);
            this.ContextMenuItemSearch.Name = "ContextMenuItemSearch";
            this.ContextMenuItemSearch.Size = new System.Drawing.Size(200, 22);
            this.ContextMenuItemSearch.Text = "検索(&Q)...";
            // 
            // ContextMenuSeparatorBefore
            // 
            this.CommandManager.SetCommandItem(this.ContextMenuSeparatorBefore, null);
            this.ContextMenuSeparatorBefore.Name = "ContextMenuSeparatorBefore";
            this.ContextMenuSeparatorBefore.Size = new System.Drawing.Size(197, 6);
            // 
            // ContextMenuItemBefore
            // 
            this.CommandManager.SetCommandItem(this.ContextMenuItemBefore, this.CommandItemBefore);
            this.ContextMenuItemBefore.Name = "ContextMenuItemBefore";
            this.ContextMenuItemBefore.Size = new System.Drawing.Size(200, 22);
            this.ContextMenuItemBefore.Text = "入力前に戻る(&O)";
            // 
            // ContextMenuSeparatorInsert
            // 
            this.CommandManager.SetCommandItem(this.ContextMenuSeparatorInsert, null);
            this.ContextMenuSeparatorInsert.Name = "ContextMenuSeparatorInsert";
            this.ContextMenuSeparatorInsert.Size = new System.Drawing.Size(197, 6);
            // 
            // ContextMenuItemInsert
            // 
            this.CommandManager.SetCommandItem(this.ContextMenuItemInsert, this.CommandItemInsert);
            this.ContextMenuItemInsert.Name = "ContextMenuItemInsert";
            this.ContextMenuItemInsert.Size = new System.Drawing.Size(200, 22);
            this.ContextMenuItemInsert.Text = "行挿入(&I)";
            // 
            // ContextMenuItemLineDelete
            // 
            this.CommandManager.SetCommandItem(this.ContextMenuItemLineDelete, this.CommandItemLineDelete);
            this.ContextMenuItemLineDelete.Name = "ContextMenuItemLineDelete";
            this.ContextMenuItemLineDelete.Size = new System.Drawing.Size(200, 22);
            this.ContextMenuItemLineDelete.Text = "行削除(&D)";
            // 
            // ContextMenuSeparatorCopy
            // 
            this.CommandManager.SetCommandItem(this.ContextMenuSeparatorCopy, null);
            this.ContextMenuSeparatorCopy.Name = "ContextMenuSeparatorCopy";
            this.ContextMenuSeparatorCopy.Size = new System.Drawing.Size(197, 6);
            // 
            // ContextMenuItemLineCopy
            // 
            this.CommandManager.SetCommandItem(this.ContextMenuItemLineCopy, this.CommandItemLineCopy);
            this.ContextMenuItemLineCopy.Name = "ContextMenuItemLineCopy";
            this.ContextMenuItemLineCopy.Size = new System.Drawing.Size(200, 22);
            this.ContextMenuItemLineCopy.Text = "行コピー(&G)";
            // 
            // ContextMenuItemLinePaste
            // 
            this.CommandManager.SetCommandItem(this.ContextMenuItemLinePaste, this.CommandItemLinePaste);
            this.ContextMenuItemLinePaste.Name = "ContextMenuItemLinePaste";
            this.ContextMenuItemLinePaste.Size = new System.Drawing.Size(200, 22);
            this.ContextMenuItemLinePaste.Text = "行貼り付け(&E)";
            // 
            // ContextMenuItemSelectAll
            // 
            this.CommandManager.SetCommandItem(this.ContextMenuItemSelectAll, this.CommandItemSelectAll);
            this.ContextMenuItemSelectAll.Name = "ContextMenuItemSelectAll";
            this.ContextMenuItemSelectAll.Size = new System.Drawing.Size(200, 22);
            this.ContextMenuItemSelectAll.Text = "すべて選択(&A)";
            // 
            // ContextMenuSeparatorLabel
            // 
            this.CommandManager.SetCommandItem(this.ContextMenuSeparatorLabel, null);
            this.ContextMenuSeparatorLabel.Name = "ContextMenuSeparatorLabel";
            this.ContextMenuSeparatorLabel.Size = new System.Drawing.Size(197, 6);
            // 
            // ContextMenuItemLabel
            // 
            this.CommandManager.SetCommandItem(this.ContextMenuItemLabel, this.CommandItemLabel);
            this.ContextMenuItemLabel.Name = "ContextMenuItemLabel";
            this.ContextMenuItemLabel.Size = new System.Drawing.Size(200, 22);
            this.ContextMenuItemLabel.Text = "フセン(&L)...";
            // 
            // ContextMenuSeparatorInTran
            // 
            this.CommandManager.SetCommandItem(this.ContextMenuSeparatorInTran, null);
            this.ContextMenuSeparatorInTran.Name = "ContextMenuSeparatorInTran";
            this.ContextMenuSeparatorInTran.Size = new System.Drawing.Size(197, 6);
            // 
            // ContextMenuItemInTran
            // 
            this.CommandManager.SetCommandItem(this.ContextMenuItemInTran, this.CommandItemInTran);
            this.ContextMenuItemInTran.Name = "ContextMenuItemInTran";
            this.ContextMenuItemInTran.Size = new System.Drawing.Size(200, 22);
            this.ContextMenuItemInTran.Text = "内部取引区分の設定(&I)...";
            // 
            // ContextMenuSeparatorAllocationCondition
            // 
            this.CommandManager.SetCommandItem(this.ContextMenuSeparatorAllocationCondition, null);
            this.ContextMenuSeparatorAllocationCondition.Name = "ContextMenuSeparatorAllocationCondition";
            this.ContextMenuSeparatorAllocationCondition.Size = new System.Drawing.Size(197, 6);
            // 
            // ContextMenuItemAllocationCondition
            // 
            this.CommandManager.SetCommandItem(this.ContextMenuItemAllocationCondition, this.CommandItemAllocationCondition);
            this.ContextMenuItemAllocationCondition.Name = "ContextMenuItemAllocationCondition";
            this.ContextMenuItemAllocationCondition.Size = new System.Drawing.Size(200, 22);
            this.ContextMenuItemAllocationCondition.Text = "配賦条件の変更(&F)...";
            // 
            // ContextMenuItemReCalcAllocationMoney
            // 
            this.CommandManager.SetCommandItem(this.ContextMenuItemReCalcAllocationMoney, this.CommandItemReCalcAllocationMoney);
            this.ContextMenuItemReCalcAllocationMoney.Name = "ContextMenuItemReCalcAllocationMoney";
            this.ContextMenuItemReCalcAllocationMoney.Size = new System.Drawing.Size(200, 22);
            this.ContextMenuItemReCalcAllocationMoney.Text = "配賦金額の再計算(&E)";
            // 
            // ToolStripSeparatorChangeResultSetting
            // 
            this.CommandManager.SetCommandItem(this.ToolStripSeparatorChangeResultSetting, null);
            this.ToolStripSeparatorChangeResultSetting.Name = "ToolStripSeparatorChangeResultSetting";
            this.ToolStripSeparatorChangeResultSetting.Size = new System.Drawing.Size(6, 42);
            // 
            // FunctionCommandChangeResultSetting
            // 
            this.CommandManager.SetCommandItem(this.FunctionCommandChangeResultSetting, this.CommandItemChangeResultSetting);
            this.FunctionCommandChangeResultSetting.FunctionKey = TORMETO.Controls.FunctionKey.F3;
            this.FunctionCommandChangeResultSetting.Tag = null;
            this.FunctionCommandChangeResultSetting.Text = "実績基準";
            // 
            // ContextMenuItemChangeResultSetting
            // 
            this.CommandManager.SetCommandItem(this.ContextMenuItemChangeResultSetting, this.CommandItemChangeResultSetting);
            this.ContextMenuItemChangeResultSetting.Name = "ContextMenuItemChangeResultSetting";
            this.ContextMenuItemChangeResultSetting.Size = new System.Drawing.Size(200, 22);
            this.ContextMenuItemChangeResultSetting.Text = "実績基準(&K)...";
            // 
            // ContextMenuSeparatorChangeAllocationBasis
            // 
            this.CommandManager.SetCommandItem(this.ContextMenuSeparatorChangeAllocationBasis, null);
            this.ContextMenuSeparatorChangeAllocationBasis.Name = "ContextMenuSeparatorChangeAllocationBasis";
            this.ContextMenuSeparatorChangeAllocationBasis.Size = new System.Drawing.Size(197, 6);
            // 
            // ContextMenuItemSaveAllocationSource
            // 
            this.CommandManager.SetCommandItem(this.ContextMenuItemSaveAllocationSource, this.CommandItemSave);
            this.ContextMenuItemSaveAllocationSource.Name = "ContextMenuItemSaveAllocationSource";
            this.ContextMenuItemSaveAllocationSource.Size = new System.Drawing.Size(157, 22);
            this.ContextMenuItemSaveAllocationSource.Text = "登録(&S)";
            // 
            // ContextMenuSeparatorSearchAllocationSource
            // 
            this.CommandManager.SetCommandItem(this.ContextMenuSeparatorSearchAllocationSource, null);
            this.ContextMenuSeparatorSearchAllocationSource.Name = "ContextMenuSeparatorSearchAllocationSource";
            this.ContextMenuSeparatorSearchAllocationSource.Size = new System.Drawing.Size(154, 6);
            // 
            // ContextMenuItemSearchAllocationSource
            // 
            this.CommandManager.SetCommandItem(this.ContextMenuItemSearchAllocationSource, this.CommandItemSeach);
            this.ContextMenuItemSearchAllocationSource.Name = "ContextMenuItemSearchAllocationSource";
            this.ContextMenuItemSearchAllocationSource.Size = new System.Drawing.Size(157, 22);
            this.ContextMenuItemSearchAllocationSource.Text = "検索(&Q)...";
            // 
            // ContextMenuSeparatorBeforeAllocationSource
            // 
            this.CommandManager.SetCommandItem(this.ContextMenuSeparatorBeforeAllocationSource, null);
            this.ContextMenuSeparatorBeforeAllocationSource.Name = "ContextMenuSeparatorBeforeAllocationSource";
            this.ContextMenuSeparatorBeforeAllocationSource.Size = new System.Drawing.Size(154, 6);
            // 
            // ContextMenuItemBeforeAllocationSource
            // 
            this.CommandManager.SetCommandItem(this.ContextMenuItemBeforeAllocationSource, this.CommandItemBefore);
            this.ContextMenuItemBeforeAllocationSource.Name = "ContextMenuItemBeforeAllocationSource";
            this.ContextMenuItemBeforeAllocationSource.Size = new System.Drawing.Size(157, 22);
            this.ContextMenuItemBeforeAllocationSource.Text = "入力前に戻る(&O)";
            // 
            // ContextMenuSeparatorLineCopyAllocationSource
            // 
            this.CommandManager.SetCommandItem(this.ContextMenuSeparatorLineCopyAllocationSource, null);
            this.ContextMenuSeparatorLineCopyAllocationSource.Name = "ContextMenuSeparatorLineCopyAllocationSource";
            this.ContextMenuSeparatorLineCopyAllocationSource.Size = new System.Drawing.Size(154, 6);
            // 
            // ContextMenuItemLineCopyAllocationSource
            // 
            this.CommandManager.SetCommandItem(this.ContextMenuItemLineCopyAllocationSource, this.CommandItemAllocationSourceCopy);
            this.ContextMenuItemLineCopyAllocationSource.Name = "ContextMenuItemLineCopyAllocationSource";
            this.ContextMenuItemLineCopyAllocationSource.Size = new System.Drawing.Size(157, 22);
            this.ContextMenuItemLineCopyAllocationSource.Text = "行コピー(&G)";
            this.ContextMenuItemLineCopyAllocationSource.Click += new System.EventHandler(this.ContextMenuItemLineCopyAllocationSource_Click);
            // 
            // FunctionCommandSortDataList
            // 
            this.CommandManager.SetCommandItem(this.FunctionCommandSortDataList, this.CommandItemSortDataList);
            this.FunctionCommandSortDataList.FunctionKey = TORMETO.Controls.FunctionKey.F5;
            this.FunctionCommandSortDataList.ModifierKeys = TORMETO.Controls.FunctionModifierKeys.Shift;
            this.FunctionCommandSortDataList.Tag = null;
            this.FunctionCommandSortDataList.Text = "並び替え";
            // 
            // ToolStripSeparatorAllocationDestination
            // 
            this.CommandManager.SetCommandItem(this.ToolStripSeparatorAllocationDestination, null);
            this.ToolStripSeparatorAllocationDestination.Name = "ToolStripSeparatorAllocationDestination";
            this.ToolStripSeparatorAllocationDestination.Size = new System.Drawing.Size(6, 42);
            // 
            // FunctionCommandAllocationDestination
            // 
            this.CommandManager.SetCommandItem(this.FunctionCommandAllocationDestination, this.CommandItemAllocationDestination);
            this.FunctionCommandAllocationDestination.FunctionKey = TORMETO.Controls.FunctionKey.F3;
            this.FunctionCommandAllocationDestination.ModifierKeys = TORMETO.Controls.FunctionModifierKeys.Shift;
            this.FunctionCommandAllocationDestination.Tag = null;
            this.FunctionCommandAllocationDestination.Text = "配賦先設定";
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
            // ToolStripButtonSearch
            // 
            this.CommandManager.SetCommandItem(this.ToolStripButtonSearch, this.CommandItemSeach);
            this.ToolStripButtonSearch.Image = global::TORMETO.Acc.Client.Journal.Properties.Resources.Edit_検索;
            this.ToolStripButtonSearch.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.ToolStripButtonSearch.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.ToolStripButtonSearch.Name = "ToolStripButtonSearch";
            this.ToolStripButtonSearch.Size = new System.Drawing.Size(35, 39);
            this.ToolStripButtonSearch.Text = "検索";
            this.ToolStripButtonSearch.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            // 
            // ToolStripButtonCheckInputSlip
            // 
            this.CommandManager.SetCommandItem(this.ToolStripButtonCheckInputSlip, this.CommandItemCheckInputSlip);
            this.ToolStripButtonCheckInputSlip.Image = global::TORMETO.Acc.Client.Journal.Properties.Resources.Edit_詳細;
            this.ToolStripButtonCheckInputSlip.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.ToolStripButtonCheckInputSlip.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.ToolStripButtonCheckInputSlip.Name = "ToolStripButtonCheckInputSlip";
            this.ToolStripButtonCheckInputSlip.Size = new System.Drawing.Size(59, 39);
            this.ToolStripButtonCheckInputSlip.Text = "伝票確認";
            this.ToolStripButtonCheckInputSlip.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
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
            // ToolStripButtonAllocationBasis
            // 
            this.CommandManager.SetCommandItem(this.ToolStripButtonAllocationBasis, this.CommandItemAllocationBasis);
            this.ToolStripButtonAllocationBasis.Image = global::TORMETO.Acc.Client.Journal.Properties.Resources.Kick_マスター;
            this.ToolStripButtonAllocationBasis.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.ToolStripButtonAllocationBasis.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.ToolStripButtonAllocationBasis.Name = "ToolStripButtonAllocationBasis";
            this.ToolStripButtonAllocationBasis.Size = new System.Drawing.Size(59, 39);
            this.ToolStripButtonAllocationBasis.Text = "配賦基準";
            this.ToolStripButtonAllocationBasis.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            // 
            // ToolStripButtonAllocationCondition
            // 
            this.CommandManager.SetCommandItem(this.ToolStripButtonAllocationCondition, this.CommandItemAllocationCondition);
            this.ToolStripButtonAllocationCondition.Image = global::TORMETO.Acc.Client.Journal.Properties.Resources.Calc_条件;
            this.ToolStripButtonAllocationCondition.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.ToolStripButtonAllocationCondition.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.ToolStripButtonAllocationCondition.Name = "ToolStripButtonAllocationCondition";
            this.ToolStripButtonAllocationCondition.Size = new System.Drawing.Size(59, 39);
            this.ToolStripButtonAllocationCondition.Text = "配賦条件";
            this.ToolStripButtonAllocationCondition.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            // 
            // ToolStripButtonReCalcAllocationMoney
            // 
            this.CommandManager.SetCommandItem(this.ToolStripButtonReCalcAllocationMoney, this.CommandItemReCalcAllocationMoney);
            this.ToolStripButtonReCalcAllocationMoney.Image = global::TORMETO.Acc.Client.Journal.Properties.Resources.Calc_計算;
            this.ToolStripButtonReCalcAllocationMoney.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.ToolStripButtonReCalcAllocationMoney.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.ToolStripButtonReCalcAllocationMoney.Name = "ToolStripButtonReCalcAllocationMoney";
            this.ToolStripButtonReCalcAllocationMoney.Size = new System.Drawing.Size(47, 39);
            this.ToolStripButtonReCalcAllocationMoney.Text = "再計算";
            this.ToolStripButtonReCalcAllocationMoney.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            // 
            // ToolStripButtonAllocationDestination
            // 
            this.CommandManager.SetCommandItem(this.ToolStripButtonAllocationDestination, this.CommandItemAllocationDestination);
            this.ToolStripButtonAllocationDestination.Image = global::TORMETO.Acc.Client.Journal.Properties.Resources.Setting_設定;
            this.ToolStripButtonAllocationDestination.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.ToolStripButtonAllocationDestination.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.ToolStripButtonAllocationDestination.Name = "ToolStripButtonAllocationDestination";
            this.ToolStripButtonAllocationDestination.Size = new System.Drawing.Size(71, 39);
            this.ToolStripButtonAllocationDestination.Text = "配賦先設定";
            this.ToolStripButtonAllocationDestination.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.ToolStripButtonAllocationDestination.ToolTipText = "配賦先設定";
            // 
            // ToolStripButtonChangeResultSetting
            // 
            this.CommandManager.SetCommandItem(this.ToolStripButtonChangeResultSetting, this.CommandItemChangeResultSetting);
            this.ToolStripButtonChangeResultSetting.Image = global::TORMETO.Acc.Client.Journal.Properties.Resources.Calc_集計;
            this.ToolStripButtonChangeResultSetting.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.ToolStripButtonChangeResultSetting.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.ToolStripButtonChangeResultSetting.Name = "ToolStripButtonChangeResultSetting";
            this.ToolStripButtonChangeResultSetting.Size = new System.Drawing.Size(59, 39);
            this.ToolStripButtonChangeResultSetting.Text = "実績基準";
            this.ToolStripButtonChangeResultSetting.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.ToolStripButtonChangeResultSetting.ToolTipText = "実績基準の変更";
            // 
            // ToolStripDropDownButtonJournalClass
            // 
            this.CommandManager.SetCommandItem(this.ToolStripDropDownButtonJournalClass, this.CommandItemJournalClass);
            this.ToolStripDropDownButtonJournalClass.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ToolStripDropDownButtonJournalClassItemBegin,
            this.ToolStripDropDownButtonJournalClassItemNormal,
            this.ToolStripDropDownButtonJournalClassItemClosing1,
            this.ToolStripDropDownButtonJournalClassItemClosing2,
            this.ToolStripDropDownButtonJournalClassItemClosing3});
            this.ToolStripDropDownButtonJournalClass.Image = ((System.Drawing.Image)(resources.GetObject("ToolStripDropDownButtonJournalClass.Image")));
            this.ToolStripDropDownButtonJournalClass.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.ToolStripDropDownButtonJournalClass.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.ToolStripDropDownButtonJournalClass.Name = "ToolStripDropDownButtonJournalClass";
            this.ToolStripDropDownButtonJournalClass.Size = new System.Drawing.Size(68, 39);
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
            // ToolStripDropDownButtonJournalClassItemNormal
            // 
            this.CommandManager.SetCommandItem(this.ToolStripDropDownButtonJournalClassItemNormal, this.CommandItemJournalClassNormal);
            this.ToolStripDropDownButtonJournalClassItemNormal.Image = global::TORMETO.Acc.Client.Journal.Properties.Resources.Acc_月次;
            this.ToolStripDropDownButtonJournalClassItemNormal.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.ToolStripDropDownButtonJournalClassItemNormal.Name = "ToolStripDropDownButtonJournalClassItemNormal";
            this.ToolStripDropDownButtonJournalClassItemNormal.Size = new System.Drawing.Size(150, 26);
            this.ToolStripDropDownButtonJournalClassItemNormal.Text = "月次仕訳";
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
            // FunctionCommandJournalCopy
            // 
            this.CommandManager.SetCommandItem(this.FunctionCommandJournalCopy, this.CommandItemJournalCopy);
            this.FunctionCommandJournalCopy.FunctionKey = TORMETO.Controls.FunctionKey.F11;
            this.FunctionCommandJournalCopy.Tag = null;
            this.FunctionCommandJournalCopy.Text = "伝票複写";
            // 
            // StatusStrip
            // 
            this.StatusStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.StripStatusLabelInformation});
            this.StatusStrip.Location = new System.Drawing.Point(0, 688);
            this.StatusStrip.Name = "StatusStrip";
            this.StatusStrip.Size = new System.Drawing.Size(1008, 22);
            this.StatusStrip.TabIndex = 5;
            // 
            // FunctionBar
            // 
            this.FunctionBar.Commands.AddRange(new TORMETO.Controls.TormetoFunctionCommand[] {
            this.FunctionCommandHelp,
            this.FunctionCommandAllocationCondition,
            this.FunctionCommandHojo,
            this.FunctionCommandChangeResultSetting,
            this.FunctionCommandAllocationDestination,
            this.FunctionCommandMainMenu,
            this.FunctionCommandReload,
            this.FunctionCommandSortDataList,
            this.FunctionCommandSearch,
            this.FunctionCommandModify,
            this.FunctionCommandBefore,
            this.FunctionCommandRef,
            this.FunctionCommandSave,
            this.FunctionCommandClose,
            this.FunctionCommandJournalCopy});
            this.FunctionBar.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.FunctionBar.Location = new System.Drawing.Point(0, 664);
            this.FunctionBar.Name = "FunctionBar";
            this.FunctionBar.Size = new System.Drawing.Size(1008, 24);
            this.FunctionBar.TabIndex = 4;
            this.FunctionBar.TabStop = false;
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
            this.MenuStrip.Size = new System.Drawing.Size(1008, 24);
            this.MenuStrip.TabIndex = 0;
            this.MenuStrip.Text = "menuStrip1";
            // 
            // ToolStrip
            // 
            this.ToolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ToolStripButtonClose,
            this.ToolStripSeparatorSave,
            this.ToolStripButtonSave,
            this.ToolStripSeparatorReload,
            this.ToolStripButtonReload,
            this.ToolStripSeparatorNew,
            this.ToolStripButtonNew,
            this.ToolStripButtonModify,
            this.ToolStripButtonBefore,
            this.ToolStripSeparatorSearch,
            this.ToolStripButtonSearch,
            this.ToolStripButtonCheckInputSlip,
            this.ToolStripSeparatorInsert,
            this.ToolStripButtonInsert,
            this.ToolStripButtonLineDelete,
            this.ToolStripButtonJournalDelete,
            this.ToolStripButtonJournalCopy,
            this.ToolStripSeparatorAllocationBasis,
            this.ToolStripButtonAllocationBasis,
            this.ToolStripSeparatorAllocationCondition,
            this.ToolStripButtonAllocationCondition,
            this.ToolStripButtonReCalcAllocationMoney,
            this.ToolStripSeparatorAllocationDestination,
            this.ToolStripButtonAllocationDestination,
            this.ToolStripSeparatorChangeResultSetting,
            this.ToolStripButtonChangeResultSetting,
            this.ToolStripSeparatorJournalClass,
            this.ToolStripDropDownButtonJournalClass,
            this.ToolStripSeparatorLabel,
            this.ToolStripButtonLabel,
            this.ToolStripSeparatorInTran,
            this.ToolStripButtonInTran,
            this.ToolStripSeparatorHelp,
            this.ToolStripButtonHelp});
            this.ToolStrip.Location = new System.Drawing.Point(0, 24);
            this.ToolStrip.Name = "ToolStrip";
            this.ToolStrip.Size = new System.Drawing.Size(1008, 42);
            this.ToolStrip.TabIndex = 1;
            this.ToolStrip.Text = "toolStrip1";
            // 
            // HeaderLabel
            // 
            this.HeaderLabel.BackColor = System.Drawing.SystemColors.Control;
            this.HeaderLabel.Location = new System.Drawing.Point(0, 66);
            this.HeaderLabel.Name = "HeaderLabel";
            this.HeaderLabel.RightText = "【月次】";
            this.HeaderLabel.Size = new System.Drawing.Size(1008, 22);
            this.HeaderLabel.TabIndex = 2;
            this.HeaderLabel.TabStop = false;
            // 
            // Panel
            // 
            this.Panel.Controls.Add(this.TabControl);
            this.Panel.Controls.Add(this.PanelAllocationSource);
            this.Panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.Panel.Location = new System.Drawing.Point(0, 88);
            this.Panel.Name = "Panel";
            this.Panel.Size = new System.Drawing.Size(1008, 576);
            this.Panel.TabIndex = 3;
            // 
            // TabControl
            // 
            this.TabControl.AutoMoveFocus = false;
            this.TabControl.CausesValidation = false;
            this.TabControl.Controls.Add(this.TabPage);
            this.TabControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.TabControl.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.TabControl.Location = new System.Drawing.Point(12, 189);
            this.TabControl.Name = "TabControl";
            this.TabControl.SelectedIndex = 0;
            this.TabControl.Size = new System.Drawing.Size(984, 375);
            this.TabControl.TabIndex = 0;
            this.TabControl.TabStop = false;
            this.TabControl.Click += new System.EventHandler(this.InputControl_Enter);
            // 
            // TabPage
            // 
            this.TabPage.Controls.Add(this.TableAllocationDestination);
            this.TabPage.Controls.Add(this.FlowLayoutPanelAllocationDestination);
            this.TabPage.Location = new System.Drawing.Point(4, 22);
            this.TabPage.Margin = new System.Windows.Forms.Padding(0);
            this.TabPage.Name = "TabPage";
            this.TabPage.Padding = new System.Windows.Forms.Padding(3);
            this.TabPage.Size = new System.Drawing.Size(976, 349);
            this.TabPage.TabIndex = 0;
            this.TabPage.UseVisualStyleBackColor = true;
            // 
            // TableAllocationDestination
            // 
            this.TableAllocationDestination.ContextMenu = null;
            this.TableAllocationDestination.ContextMenuStrip = this.ContextMenuStripMain;
            this.TableAllocationDestination.Dock = System.Windows.Forms.DockStyle.Fill;
            this.TableAllocationDestination.HeadContextMenu = null;
            this.TableAllocationDestination.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.TableAllocationDestination.InputFrameMode = true;
            this.TableAllocationDestination.Location = new System.Drawing.Point(3, 98);
            this.TableAllocationDestination.LockedForNull = true;
            this.TableAllocationDestination.Name = "TableAllocationDestination";
            this.TableAllocationDestination.SelectColumnsMode = true;
            this.TableAllocationDestination.SelectedMultiArea = new System.Drawing.Rectangle[0];
            this.TableAllocationDestination.Size = new System.Drawing.Size(970, 248);
            this.TableAllocationDestination.TabIndex = 1;
            this.TableAllocationDestination.ClickRefButton += new TORMETO.Controls.CellEventHandler(this.TableAllocationDestination_ClickRefButton);
            this.TableAllocationDestination.GotCellFocus += new TORMETO.Controls.CellEventHandler(this.TableAllocationDestination_GotCellFocus);
            this.TableAllocationDestination.ValidatingCell += new TORMETO.Controls.CancelCellEventHandler(this.TableAllocationDestination_ValidatingCell);
            this.TableAllocationDestination.ValidatedCell += new TORMETO.Controls.CellEventHandler(this.TableAllocationDestination_ValidatedCell);
            this.TableAllocationDestination.LostCellFocus += new TORMETO.Controls.CellEventHandler(this.TableAllocationDestination_LostCellFocus);
            this.TableAllocationDestination.EnterInputRow += new TORMETO.Controls.InputRowEventHandler(this.TableAllocationDestination_EnterInputRow);
            this.TableAllocationDestination.LeaveInputRow += new TORMETO.Controls.InputRowEventHandler(this.TableAllocationDestination_LeaveInputRow);
            this.TableAllocationDestination.CellValueChanged += new TORMETO.Controls.EditingCellEventHandler(this.TableAllocationDestination_CellValueChanged);
            this.TableAllocationDestination.SpecialKeyDown += new System.EventHandler<TORMETO.Controls.SpecialKeyEventArgs>(this.TableAllocationDestination_SpecialKeyDown);
            this.TableAllocationDestination.DemandCellData += new TORMETO.Controls.DemandCellDataEventHandler(this.TableAllocationDestination_DemandCellData);
            this.TableAllocationDestination.BeganInsertingRow += new System.EventHandler(this.TableAllocationDestination_BeganInsertingRow);
            this.TableAllocationDestination.RollbackedInsertingRow += new System.EventHandler(this.TableAllocationDestination_RollbackedInsertingRow);
            this.TableAllocationDestination.PopupTipHelp += new System.EventHandler<TORMETO.Controls.TipHelpEventArgs>(this.TableAllocationDestination_PopupTipHelp);
            this.TableAllocationDestination.Resize += new System.EventHandler(this.TableAllocationDestination_Resize);
            // 
            // ContextMenuStripMain
            // 
            this.ContextMenuStripMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ContextMenuItemSave,
            this.ContextMenuSeparatorSearch,
            this.ContextMenuItemSearch,
            this.ContextMenuSeparatorBefore,
            this.ContextMenuItemBefore,
            this.ContextMenuSeparatorAllocationCondition,
            this.ContextMenuItemAllocationCondition,
            this.ContextMenuItemReCalcAllocationMoney,
            this.ContextMenuSeparatorChangeAllocationBasis,
            this.ContextMenuItemChangeResultSetting,
            this.ContextMenuSeparatorInsert,
            this.ContextMenuItemInsert,
            this.ContextMenuItemLineDelete,
            this.ContextMenuSeparatorCopy,
            this.ContextMenuItemLineCopy,
            this.ContextMenuItemLinePaste,
            this.ContextMenuItemSelectAll,
            this.ContextMenuSeparatorLabel,
            this.ContextMenuItemLabel,
            this.ContextMenuSeparatorInTran,
            this.ContextMenuItemInTran});
            this.ContextMenuStripMain.Name = "ContextMenuStrip";
            this.ContextMenuStripMain.Size = new System.Drawing.Size(201, 338);
            // 
            // FlowLayoutPanelAllocationDestination
            // 
            this.FlowLayoutPanelAllocationDestination.Controls.Add(this.LabeledLabelAllocationBasis);
            this.FlowLayoutPanelAllocationDestination.Controls.Add(this.LabeledLabelResultSetting);
            this.FlowLayoutPanelAllocationDestination.Controls.Add(this.LabeledDate);
            this.FlowLayoutPanelAllocationDestination.Dock = System.Windows.Forms.DockStyle.Top;
            this.FlowLayoutPanelAllocationDestination.Location = new System.Drawing.Point(3, 3);
            this.FlowLayoutPanelAllocationDestination.Name = "FlowLayoutPanelAllocationDestination";
            this.FlowLayoutPanelAllocationDestination.Size = new System.Drawing.Size(970, 95);
            this.FlowLayoutPanelAllocationDestination.TabIndex = 0;
            this.FlowLayoutPanelAllocationDestination.SetFlowBreak(this.LabeledLabelAllocationBasis, true);
            // 
            // LabeledLabelAllocationBasis
            // 
            this.LabeledLabelAllocationBasis.LabelText = "配賦基準";
            this.LabeledLabelAllocationBasis.LabelTextLength = 15;
            this.LabeledLabelAllocationBasis.Location = new System.Drawing.Point(0, 0);
            this.LabeledLabelAllocationBasis.Name = "LabeledLabelAllocationBasis";
            this.LabeledLabelAllocationBasis.NameTextForeColor = System.Drawing.SystemColors.ControlText;
            this.LabeledLabelAllocationBasis.NameTextLength = 48;
            this.LabeledLabelAllocationBasis.Size = new System.Drawing.Size(378, 20);
            this.LabeledLabelAllocationBasis.TabIndex = 0;
            this.LabeledLabelAllocationBasis.TabStop = false;
            // 
            // LabeledLabelResultSetting
            // 
            this.FlowLayoutPanelAllocationDestination.SetFlowBreak(this.LabeledLabelResultSetting, true);
            this.LabeledLabelResultSetting.LabelText = "実績科目";
            this.LabeledLabelResultSetting.LabelTextLength = 15;
            this.LabeledLabelResultSetting.Location = new System.Drawing.Point(0, 19);
            this.LabeledLabelResultSetting.Name = "LabeledLabelResultSetting";
            this.LabeledLabelResultSetting.NameTextForeColor = System.Drawing.SystemColors.ControlText;
            this.LabeledLabelResultSetting.NameTextLength = 50;
            this.LabeledLabelResultSetting.Size = new System.Drawing.Size(390, 20);
            this.LabeledLabelResultSetting.TabIndex = 1;
            this.LabeledLabelResultSetting.TabStop = false;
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
            this.LabeledDate.Location = new System.Drawing.Point(0, 57);
            this.LabeledDate.Margin = new System.Windows.Forms.Padding(0, 0, 0, 18);
            this.LabeledDate.MaxLabelLength = 14;
            this.LabeledDate.MessageCaption = "";
            this.LabeledDate.Name = "LabeledDate";
            this.LabeledDate.ProgramName = "";
            this.LabeledDate.Size = new System.Drawing.Size(202, 20);
            this.LabeledDate.TabIndex = 2;
            this.FlowLayoutPanelAllocationDestination.SetTopBlank(this.LabeledDate, 1);
            this.LabeledDate.DateChanged += new System.EventHandler(this.LabeledDate_DateChanged);
            this.LabeledDate.Enter += new System.EventHandler(this.InputControl_Enter);
            // 
            // PanelAllocationSource
            // 
            this.PanelAllocationSource.Controls.Add(this.ViewAllocationSource);
            this.PanelAllocationSource.Controls.Add(this.PanelHeader);
            this.PanelAllocationSource.Controls.Add(this.FlowLayoutPanelAllocationSource);
            this.PanelAllocationSource.Dock = System.Windows.Forms.DockStyle.Top;
            this.PanelAllocationSource.Location = new System.Drawing.Point(12, 12);
            this.PanelAllocationSource.Name = "PanelAllocationSource";
            this.PanelAllocationSource.Padding = new System.Windows.Forms.Padding(0);
            this.PanelAllocationSource.Size = new System.Drawing.Size(984, 177);
            this.PanelAllocationSource.TabIndex = 16;
            // 
            // ViewAllocationSource
            // 
            this.ViewAllocationSource.BodyRowCount = 1;
            this.ViewAllocationSource.BodyTextHeight = 3F;
            this.ViewAllocationSource.BufferRowCount = 0;
            this.ViewAllocationSource.ContextMenu = null;
            this.ViewAllocationSource.ContextMenuStrip = this.ContextMenuStripAllocationSource;
            this.ViewAllocationSource.DataRowCount = 1;
            this.ViewAllocationSource.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ViewAllocationSource.HeadContextMenu = null;
            this.ViewAllocationSource.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.ViewAllocationSource.Location = new System.Drawing.Point(0, 40);
            this.ViewAllocationSource.LockedForNull = true;
            this.ViewAllocationSource.Name = "ViewAllocationSource";
            this.ViewAllocationSource.SelectedMultiArea = new System.Drawing.Rectangle[0];
            this.ViewAllocationSource.Size = new System.Drawing.Size(984, 80);
            this.ViewAllocationSource.TabIndex = 0;
            this.ViewAllocationSource.TabStop = false;
            // 
            // ContextMenuStripAllocationSource
            // 
            this.ContextMenuStripAllocationSource.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ContextMenuItemSaveAllocationSource,
            this.ContextMenuSeparatorSearchAllocationSource,
            this.ContextMenuItemSearchAllocationSource,
            this.ContextMenuSeparatorBeforeAllocationSource,
            this.ContextMenuItemBeforeAllocationSource,
            this.ContextMenuSeparatorLineCopyAllocationSource,
            this.ContextMenuItemLineCopyAllocationSource});
            this.ContextMenuStripAllocationSource.Name = "ContextMenuStrip";
            this.ContextMenuStripAllocationSource.Size = new System.Drawing.Size(158, 110);
            // 
            // PanelHeader
            // 
            this.PanelHeader.Controls.Add(this.LabeledLabelMgr);
            this.PanelHeader.Controls.Add(this.CalculateInfo);
            this.PanelHeader.Dock = System.Windows.Forms.DockStyle.Top;
            this.PanelHeader.Location = new System.Drawing.Point(0, 0);
            this.PanelHeader.Name = "PanelHeader";
            this.PanelHeader.Padding = new System.Windows.Forms.Padding(0);
            this.PanelHeader.Size = new System.Drawing.Size(984, 40);
            this.PanelHeader.TabIndex = 15;
            // 
            // LabeledLabelMgr
            // 
            this.LabeledLabelMgr.LabelText = "会計区分";
            this.LabeledLabelMgr.LabelTextLength = 15;
            this.LabeledLabelMgr.Location = new System.Drawing.Point(0, 0);
            this.LabeledLabelMgr.Name = "LabeledLabelMgr";
            this.LabeledLabelMgr.NameTextForeColor = System.Drawing.SystemColors.ControlText;
            this.LabeledLabelMgr.NameTextLength = 42;
            this.LabeledLabelMgr.Size = new System.Drawing.Size(342, 20);
            this.LabeledLabelMgr.TabIndex = 0;
            this.LabeledLabelMgr.TabStop = false;
            // 
            // CalculateInfo
            // 
            this.CalculateInfo.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.CalculateInfo.DataRowCount = 3;
            this.CalculateInfo.Location = new System.Drawing.Point(390, 0);
            this.CalculateInfo.Margin = new System.Windows.Forms.Padding(0);
            this.CalculateInfo.Name = "CalculateInfo";
            this.CalculateInfo.Size = new System.Drawing.Size(594, 42);
            this.CalculateInfo.TabIndex = 10;
            this.CalculateInfo.TabStop = false;
            // 
            // FlowLayoutPanelAllocationSource
            // 
            this.FlowLayoutPanelAllocationSource.Controls.Add(this.LabeledLabelAnother);
            this.FlowLayoutPanelAllocationSource.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.FlowLayoutPanelAllocationSource.Location = new System.Drawing.Point(0, 120);
            this.FlowLayoutPanelAllocationSource.Margin = new System.Windows.Forms.Padding(0, 0, 0, 20);
            this.FlowLayoutPanelAllocationSource.Name = "FlowLayoutPanelAllocationSource";
            this.FlowLayoutPanelAllocationSource.Size = new System.Drawing.Size(984, 57);
            this.FlowLayoutPanelAllocationSource.TabIndex = 1;
            // 
            // LabeledLabelAnother
            // 
            this.LabeledLabelAnother.LabelText = "その他";
            this.LabeledLabelAnother.LabelTextLength = 15;
            this.LabeledLabelAnother.Location = new System.Drawing.Point(0, 19);
            this.LabeledLabelAnother.Margin = new System.Windows.Forms.Padding(0, 0, 0, 18);
            this.LabeledLabelAnother.Name = "LabeledLabelAnother";
            this.LabeledLabelAnother.NameTextForeColor = System.Drawing.SystemColors.ControlText;
            this.LabeledLabelAnother.NameTextLength = 26;
            this.LabeledLabelAnother.Size = new System.Drawing.Size(246, 20);
            this.LabeledLabelAnother.TabIndex = 1;
            this.LabeledLabelAnother.TabStop = false;
            this.FlowLayoutPanelAllocationSource.SetTopBlank(this.LabeledLabelAnother, 1);
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BusyStatusLabel = this.StripStatusLabelInformation;
            this.ClientSize = new System.Drawing.Size(1008, 710);
            this.Controls.Add(this.Panel);
            this.Controls.Add(this.HeaderLabel);
            this.Controls.Add(this.ToolStrip);
            this.Controls.Add(this.MenuStrip);
            this.Controls.Add(this.FunctionBar);
            this.Controls.Add(this.StatusStrip);
            this.MinimumSize = new System.Drawing.Size(1022, 720);
            this.Name = "MainForm";
            this.RefDlgAutoSupport = false;
            this.RefDlgHojoSupport = false;
            this.RefDlgKmkSupport = false;
            this.RefDlgMgrBuEntityExSupport = true;
            this.RefDlgReserveSupport = false;
            this.StateLabel = this.HeaderLabel;
            this.StatusBar = this.StatusStrip;
            this.StatusMessage = "";
            this.Text = "簡単配賦入力";
            this.StatusStrip.ResumeLayout(false);
            this.StatusStrip.PerformLayout();
            this.MenuStrip.ResumeLayout(false);
            this.MenuStrip.PerformLayout();
            this.ToolStrip.ResumeLayout(false);
            this.ToolStrip.PerformLayout();
            this.Panel.ResumeLayout(false);
            this.TabControl.ResumeLayout(false);
            this.TabPage.ResumeLayout(false);
            this.ContextMenuStripMain.ResumeLayout(false);
            this.FlowLayoutPanelAllocationDestination.ResumeLayout(false);
            this.PanelAllocationSource.ResumeLayout(false);
            this.ContextMenuStripAllocationSource.ResumeLayout(false);
            this.PanelHeader.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.CalculateInfo)).EndInit();
            this.FlowLayoutPanelAllocationSource.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

    }
}
