using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System;
using TORMETO.Acc.BusinessEntity;
using TORMETO.Acc.ClCommon;
using TORMETO.Acc.ClTools;
using TORMETO.Acc.ClientProxy.AccountService;
using TORMETO.Acc.ClientProxy.JournalService;
using TORMETO.Acc.ClientProxy.LoginService;
using TORMETO.Acc.ClientProxy;
using TORMETO.Acc.UIParts.CalculateInfo;
using TORMETO.Acc.UIParts.Date;
using TORMETO.Acc.UIParts.Label;
using TORMETO.Acc.UIParts;
using TORMETO.BaseFramework;
using TORMETO.Controls;
using TORMETO.EBTool;
using TORMETO.OutputTools;
using TORMETO.Services;

namespace TORMETO.Acc.Client.Journal.A280
{
    public partial class MainForm
    {
        /// <summary>
        /// 画面の部品を作ります。この画面の設計ファイルはないので、同じ配賦の画面（N210 配賦仕訳入力）の設計のうちこの画面にもある部品の設定を写し、
        /// この画面だけの部品は作って名前を付け、メニュー・ツール バー・ファンクション キーと同じ名前のコマンドに結び付けます。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.CommandManager = new TORMETO.Controls.TormetoCommandManager(this.components);
            this.ContextMenuStripMain = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.ContextMenuStripAllocationSource = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.CommandItemReverseOnlyNormal = new TormetoCommandItem();
            this.CommandItemMaster = new TormetoCommandItem();
            this.CommandItemResult = new TormetoCommandItem();
            this.ToolStripSeparator37 = new System.Windows.Forms.ToolStripSeparator();
            this.ToolStripSeparator21 = new System.Windows.Forms.ToolStripSeparator();
            this.ToolStripSeparator24 = new System.Windows.Forms.ToolStripSeparator();
            this.ToolStripSeparator20 = new System.Windows.Forms.ToolStripSeparator();
            this.ToolStripSeparator22 = new System.Windows.Forms.ToolStripSeparator();
            this.ToolStripButtonSerch = new System.Windows.Forms.ToolStripButton();
            this.ToolStripSeparator23 = new System.Windows.Forms.ToolStripSeparator();
            this.ToolStripButtonPattern = new System.Windows.Forms.ToolStripButton();
            this.ToolStripSeparator51 = new System.Windows.Forms.ToolStripSeparator();
            this.ToolStripSeparator34 = new System.Windows.Forms.ToolStripSeparator();
            this.ContextMenuItemResultSetting = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripSeparator52 = new System.Windows.Forms.ToolStripSeparator();
            this.ToolStripSeparator50 = new System.Windows.Forms.ToolStripSeparator();
            this.ToolStripSeparator40 = new System.Windows.Forms.ToolStripSeparator();
            this.ToolStripSeparator41 = new System.Windows.Forms.ToolStripSeparator();
            this.ToolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.ToolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.ToolStripSeparator48 = new System.Windows.Forms.ToolStripSeparator();
            this.EditMenuItemMaster = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripSeparator49 = new System.Windows.Forms.ToolStripSeparator();
            this.ToolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.ToolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            this.ToolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
            this.ToolStripSeparator7 = new System.Windows.Forms.ToolStripSeparator();
            this.ToolStripSeparator32 = new System.Windows.Forms.ToolStripSeparator();
            this.ContextMenuItemSerch = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripSeparator33 = new System.Windows.Forms.ToolStripSeparator();
            this.ToolStripSeparator36 = new System.Windows.Forms.ToolStripSeparator();
            this.ToolStripSeparator31 = new System.Windows.Forms.ToolStripSeparator();
            this.StatusLabelDataCount = new System.Windows.Forms.ToolStripStatusLabel();
            this.ToolStripSeparator16 = new System.Windows.Forms.ToolStripSeparator();
            this.ToolStripSeparator42 = new System.Windows.Forms.ToolStripSeparator();
            this.HelpMenuItemSerch = new System.Windows.Forms.ToolStripMenuItem();
            this.PanelTabPage = new TormetoPanel();
            this.FlowLayoutPanelInput = new TormetoFlowLayoutPanel();
            this.LabeledTextBoxDenpNum = new TormetoLabeledTextBox();
            this.CommandItemBacthSetting = new TormetoCommandItem();
            this.EditMenuItemBatchSetting = new System.Windows.Forms.ToolStripMenuItem();
            this.PanelConditionDirect = new TormetoPanel();
            this.CalculateInfo_Direct = new AccCalculateInfo();
            this.LabeledLabelOther_Direct = new AccLabeledLabel();
            this.LabeledLabelTerm = new AccLabeledLabel();
            this.LabeledLabelOther_Batch = new AccLabeledLabel();
            this.PanelConditionBatch = new TormetoPanel();
            this.CalculateInfo_Batch = new AccCalculateInfo();
            this.LabeledTextBoxBu = new TormetoLabeledTextBox();
            this.LabelBlank = new TormetoLabel();
            this.TableAllocation = new TormetoTable();
            this.EditMenuItemCalcCondition = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripSeparator8 = new System.Windows.Forms.ToolStripSeparator();
            this.EditMenuItemChangeMoney = new System.Windows.Forms.ToolStripMenuItem();
            this.SettingMenuItemChangeBuGroup = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripSeparator9 = new System.Windows.Forms.ToolStripSeparator();
            this.SettingMenuItemTempKmk = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripSeparator13 = new System.Windows.Forms.ToolStripSeparator();
            this.ToolStripSeparator11 = new System.Windows.Forms.ToolStripSeparator();
            this.ToolStripSeparator10 = new System.Windows.Forms.ToolStripSeparator();
            this.SettingMenuItemSelectKmk = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripButtonResultSetting = new System.Windows.Forms.ToolStripButton();
            this.ToolStripSeparator14 = new System.Windows.Forms.ToolStripSeparator();
            this.ToolStripSeparator15 = new System.Windows.Forms.ToolStripSeparator();
            this.ToolStripDropDownButtonInTran = new System.Windows.Forms.ToolStripDropDownButton();
            this.CommandItemResultSetting = new TormetoCommandItem();
            this.CommandItemSort = new TormetoCommandItem();
            this.CommandItemSelectTargetKmk = new TormetoCommandItem();
            this.FunctionCommandSort = new TormetoFunctionCommand();
            this.FunctionCommandCondition = new TormetoFunctionCommand();
            this.FunctionCommandResultSetting = new TormetoFunctionCommand();
            this.FunctionCommandSelectTargetKmk = new TormetoFunctionCommand();
            this.CommandItemSetTempKmk = new TormetoCommandItem();
            this.FunctionCommandBatchSetting = new TormetoFunctionCommand();
            this.ToolStripButtonBatchSetting = new System.Windows.Forms.ToolStripButton();
            this.CommandItemLineCopySource = new TormetoCommandItem();
            this.CommandItemChangeBuGroup = new TormetoCommandItem();
            this.SettingMenuItemIniBuSetting = new System.Windows.Forms.ToolStripMenuItem();
            this.CommandItemInitBuSetting = new TormetoCommandItem();
            this.EditMenuItemResultSetting = new System.Windows.Forms.ToolStripMenuItem();
            this.CommandItemChangeMoney = new TormetoCommandItem();
            this.ContextMenuItemChangeMoney = new System.Windows.Forms.ToolStripMenuItem();
            this.CommandItemTempKmkInTran = new TormetoCommandItem();
            this.ToolStripDropDownButtonJournalInTran = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripDropDownButtonTempKmkInTran = new System.Windows.Forms.ToolStripMenuItem();
            this.SettingMenuItemJournalInTran = new System.Windows.Forms.ToolStripMenuItem();
            this.SettingMenuItemTempKmkInTran = new System.Windows.Forms.ToolStripMenuItem();
            this.ContextMenuItemJournalInTran = new System.Windows.Forms.ToolStripMenuItem();
            this.ContextMenuItemTempKmkInTran = new System.Windows.Forms.ToolStripMenuItem();
            this.CommandItemChangeJournalNumber = new TormetoCommandItem();
            this.EditMenuItemChangeJournalNumber = new System.Windows.Forms.ToolStripMenuItem();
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
            this.CommandItemAllocationCondition = new TORMETO.Controls.TormetoCommandItem();
            this.CommandItemReCalcAllocationMoney = new TORMETO.Controls.TormetoCommandItem();
            this.CommandItemContinuousInput = new TORMETO.Controls.TormetoCommandItem();
            this.CommandItemCheckInputSlip = new TORMETO.Controls.TormetoCommandItem();
            this.CommandItemJournalCopy = new TORMETO.Controls.TormetoCommandItem();
            this.StripStatusLabelInformation = new System.Windows.Forms.ToolStripStatusLabel();
            this.FileMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.FileMenuItemSave = new System.Windows.Forms.ToolStripMenuItem();
            this.FileMenuItemClose = new System.Windows.Forms.ToolStripMenuItem();
            this.EditMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.EditMenuItemReload = new System.Windows.Forms.ToolStripMenuItem();
            this.EditMenuItemNew = new System.Windows.Forms.ToolStripMenuItem();
            this.EditMenuItemModify = new System.Windows.Forms.ToolStripMenuItem();
            this.EditMenuItemBefore = new System.Windows.Forms.ToolStripMenuItem();
            this.EditMenuItemSerch = new System.Windows.Forms.ToolStripMenuItem();
            this.EditMenuItemCheckInputSlip = new System.Windows.Forms.ToolStripMenuItem();
            this.EditMenuItemReCalcAllocationMoney = new System.Windows.Forms.ToolStripMenuItem();
            this.EditMenuItemInsert = new System.Windows.Forms.ToolStripMenuItem();
            this.EditMenuItemLineDelete = new System.Windows.Forms.ToolStripMenuItem();
            this.EditMenuItemJournalDelete = new System.Windows.Forms.ToolStripMenuItem();
            this.EditMenuItemJournalCopy = new System.Windows.Forms.ToolStripMenuItem();
            this.EditMenuItemCut = new System.Windows.Forms.ToolStripMenuItem();
            this.EditMenuItemCopy = new System.Windows.Forms.ToolStripMenuItem();
            this.EditMenuItemPaste = new System.Windows.Forms.ToolStripMenuItem();
            this.EditMenuItemLineCopy = new System.Windows.Forms.ToolStripMenuItem();
            this.EditMenuItemSelectAll = new System.Windows.Forms.ToolStripMenuItem();
            this.EditMenuItemHojo = new System.Windows.Forms.ToolStripMenuItem();
            this.EditMenuItemRef = new System.Windows.Forms.ToolStripMenuItem();
            this.SettingMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.SettingMenuItemInputSetting = new System.Windows.Forms.ToolStripMenuItem();
            this.SettingMenuItemJournalClass = new System.Windows.Forms.ToolStripMenuItem();
            this.SettingMenuJournalClassMenuItemBegin = new System.Windows.Forms.ToolStripMenuItem();
            this.SettingMenuJournalClassMenuItemNormal = new System.Windows.Forms.ToolStripMenuItem();
            this.SettingMenuJournalClassMenuItemClosing1 = new System.Windows.Forms.ToolStripMenuItem();
            this.SettingMenuJournalClassMenuItemClosing2 = new System.Windows.Forms.ToolStripMenuItem();
            this.SettingMenuJournalClassMenuItemClosing3 = new System.Windows.Forms.ToolStripMenuItem();
            this.SettingMenuItemLabel = new System.Windows.Forms.ToolStripMenuItem();
            this.SettingMenuItemInTran = new System.Windows.Forms.ToolStripMenuItem();
            this.SettingMenuItemContinuousInput = new System.Windows.Forms.ToolStripMenuItem();
            this.SettingMenuItemIsUpdateByConfirming = new System.Windows.Forms.ToolStripMenuItem();
            this.SettingMenuItemIsAutoShowAllocationSetting = new System.Windows.Forms.ToolStripMenuItem();
            this.ViewMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.ViewMenuItemMainMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.HelpMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.HelpMenuItemIndex = new System.Windows.Forms.ToolStripMenuItem();
            this.HelpMenuItemKeyWord = new System.Windows.Forms.ToolStripMenuItem();
            this.FunctionCommandHelp = new TORMETO.Controls.TormetoFunctionCommand();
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
            this.ContextMenuItemBefore = new System.Windows.Forms.ToolStripMenuItem();
            this.ContextMenuItemInsert = new System.Windows.Forms.ToolStripMenuItem();
            this.ContextMenuItemLineDelete = new System.Windows.Forms.ToolStripMenuItem();
            this.ContextMenuItemLineCopy = new System.Windows.Forms.ToolStripMenuItem();
            this.ContextMenuItemSelectAll = new System.Windows.Forms.ToolStripMenuItem();
            this.ContextMenuItemLabel = new System.Windows.Forms.ToolStripMenuItem();
            this.ContextMenuItemInTran = new System.Windows.Forms.ToolStripMenuItem();
            this.ContextMenuItemAllocationCondition = new System.Windows.Forms.ToolStripMenuItem();
            this.ContextMenuItemReCalcAllocationMoney = new System.Windows.Forms.ToolStripMenuItem();
            this.ContextMenuItemSaveAllocationSource = new System.Windows.Forms.ToolStripMenuItem();
            this.ContextMenuSeparatorSearchAllocationSource = new System.Windows.Forms.ToolStripSeparator();
            this.ContextMenuItemSearchAllocationSource = new System.Windows.Forms.ToolStripMenuItem();
            this.ContextMenuSeparatorBeforeAllocationSource = new System.Windows.Forms.ToolStripSeparator();
            this.ContextMenuItemBeforeAllocationSource = new System.Windows.Forms.ToolStripMenuItem();
            this.ContextMenuSeparatorLineCopyAllocationSource = new System.Windows.Forms.ToolStripSeparator();
            this.ContextMenuItemLineCopyAllocationSource = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripButtonClose = new System.Windows.Forms.ToolStripButton();
            this.ToolStripButtonSave = new System.Windows.Forms.ToolStripButton();
            this.ToolStripButtonReload = new System.Windows.Forms.ToolStripButton();
            this.ToolStripButtonNew = new System.Windows.Forms.ToolStripButton();
            this.ToolStripButtonModify = new System.Windows.Forms.ToolStripButton();
            this.ToolStripButtonBefore = new System.Windows.Forms.ToolStripButton();
            this.ToolStripButtonCheckInputSlip = new System.Windows.Forms.ToolStripButton();
            this.ToolStripButtonInsert = new System.Windows.Forms.ToolStripButton();
            this.ToolStripButtonLineDelete = new System.Windows.Forms.ToolStripButton();
            this.ToolStripButtonJournalDelete = new System.Windows.Forms.ToolStripButton();
            this.ToolStripButtonAllocationCondition = new System.Windows.Forms.ToolStripButton();
            this.ToolStripButtonReCalcAllocationMoney = new System.Windows.Forms.ToolStripButton();
            this.ToolStripDropDownButtonJournalClass = new System.Windows.Forms.ToolStripDropDownButton();
            this.ToolStripDropDownButtonJournalClassItemBegin = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripDropDownButtonJournalClassItemNormal = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripDropDownButtonJournalClassItemClosing1 = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripDropDownButtonJournalClassItemClosing2 = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripDropDownButtonJournalClassItemClosing3 = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripButtonLabel = new System.Windows.Forms.ToolStripButton();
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
            this.TableAllocationDestination = new TORMETO.Controls.TormetoTable();
            this.LabeledLabelAllocationBasis = new TORMETO.Acc.UIParts.Label.AccLabeledLabel();
            this.LabeledLabelResultSetting = new TORMETO.Acc.UIParts.Label.AccLabeledLabel();
            this.LabeledDate = new TORMETO.Acc.UIParts.Date.AccLabeledDate();
            this.PanelAllocationSource = new TORMETO.Controls.TormetoPanel();
            this.ViewAllocationSource = new TORMETO.Controls.TormetoView();
            this.PanelHeader = new TORMETO.Controls.TormetoPanel();
            this.LabeledLabelMgr = new TORMETO.Acc.UIParts.Label.AccLabeledLabel();
            this.FlowLayoutPanelAllocationSource = new TORMETO.Controls.TormetoFlowLayoutPanel();
            this.StatusStrip.SuspendLayout();
            this.MenuStrip.SuspendLayout();
            this.ToolStrip.SuspendLayout();
            this.Panel.SuspendLayout();
            this.TabControl.SuspendLayout();
            this.ContextMenuStripMain.SuspendLayout();
            this.PanelAllocationSource.SuspendLayout();
            this.ContextMenuStripAllocationSource.SuspendLayout();
            this.PanelHeader.SuspendLayout();
            this.FlowLayoutPanelAllocationSource.SuspendLayout();
            this.SuspendLayout();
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
            this.CommandItemAllocationCondition,
            this.CommandItemReCalcAllocationMoney,
            this.CommandItemContinuousInput,
            this.CommandItemCheckInputSlip,
            this.CommandItemJournalCopy});
            this.CommandManager.Parent = this;
            this.CommandManager.Command += new System.EventHandler<TORMETO.Controls.CommandItemEventArgs>(this.CommandManager_Command);
            this.CommandManager.UpdateCommandUI += new System.EventHandler<TORMETO.Controls.CommandItemEventArgs>(this.CommandManager_UpdateCommandUI);
            this.CommandItemCut.CommandItemType = TORMETO.Controls.CommandItemType.Cut;
            this.CommandItemCut.Enabled = false;
            this.CommandItemCopy.CommandItemType = TORMETO.Controls.CommandItemType.Copy;
            this.CommandItemCopy.Enabled = false;
            this.CommandItemPaste.CommandItemType = TORMETO.Controls.CommandItemType.Paste;
            this.CommandItemPaste.Enabled = false;
            this.CommandItemRef.CommandItemType = TORMETO.Controls.CommandItemType.RefDialogLink;
            this.CommandItemRef.Enabled = false;
            this.CommandItemHelpIndex.CommandItemType = TORMETO.Controls.CommandItemType.HelpIndex;
            this.CommandItemHelpSearch.CommandItemType = TORMETO.Controls.CommandItemType.HelpSearch;
            this.CommandItemHelpKeyWord.CommandItemType = TORMETO.Controls.CommandItemType.HelpKeyWord;
            this.CommandItemNew.Enabled = false;
            this.CommandItemJournalClassBegin.CommandName = "月初";
            this.CommandItemJournalClassNormal.CommandName = "月次";
            this.CommandItemJournalClassClosing1.CommandName = "決算１";
            this.CommandItemJournalClassClosing2.CommandName = "決算２";
            this.CommandItemJournalClassClosing3.CommandName = "決算３";
            this.CommandItemModify.Enabled = false;
            this.CommandItemAllocationCondition.CommandName = "配賦条件";
            this.CommandManager.SetCommandItem(this.StripStatusLabelInformation, null);
            this.StripStatusLabelInformation.Name = "StripStatusLabelInformation";
            this.StripStatusLabelInformation.Size = new System.Drawing.Size(993, 17);
            this.StripStatusLabelInformation.Spring = true;
            this.StripStatusLabelInformation.Text = " ";
            this.StripStatusLabelInformation.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.CommandManager.SetCommandItem(this.FileMenu, null);
            this.FileMenu.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.FileMenuItemSave,
            this.FileMenuItemClose});
            this.FileMenu.Name = "FileMenu";
            this.FileMenu.Size = new System.Drawing.Size(67, 20);
            this.FileMenu.Text = "ファイル(&F)";
            this.CommandManager.SetCommandItem(this.FileMenuItemSave, this.CommandItemSave);
            this.FileMenuItemSave.Name = "FileMenuItemSave";
            this.FileMenuItemSave.ShortcutKeys = System.Windows.Forms.Keys.F12;
            this.FileMenuItemSave.Size = new System.Drawing.Size(137, 22);
            this.FileMenuItemSave.Text = "登録(&S)";
            this.CommandManager.SetCommandItem(this.FileMenuItemClose, this.CommandItemClose);
            this.FileMenuItemClose.Name = "FileMenuItemClose";
            this.FileMenuItemClose.Size = new System.Drawing.Size(137, 22);
            this.FileMenuItemClose.Text = "閉じる(&X)";
            this.CommandManager.SetCommandItem(this.EditMenu, null);
            this.EditMenu.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.EditMenuItemReload,
            this.EditMenuItemNew,
            this.EditMenuItemModify,
            this.EditMenuItemBefore,
            this.EditMenuItemSerch,
            this.EditMenuItemCheckInputSlip,
            this.EditMenuItemReCalcAllocationMoney,
            this.EditMenuItemInsert,
            this.EditMenuItemLineDelete,
            this.EditMenuItemJournalDelete,
            this.EditMenuItemJournalCopy,
            this.EditMenuItemCut,
            this.EditMenuItemCopy,
            this.EditMenuItemPaste,
            this.EditMenuItemLineCopy,
            this.EditMenuItemSelectAll,
            this.EditMenuItemHojo,
            this.EditMenuItemRef});
            this.EditMenu.Name = "EditMenu";
            this.EditMenu.Size = new System.Drawing.Size(57, 20);
            this.EditMenu.Text = "編集(&E)";
            this.CommandManager.SetCommandItem(this.EditMenuItemReload, this.CommandItemReload);
            this.EditMenuItemReload.Name = "EditMenuItemReload";
            this.EditMenuItemReload.ShortcutKeys = System.Windows.Forms.Keys.F5;
            this.EditMenuItemReload.Size = new System.Drawing.Size(208, 22);
            this.EditMenuItemReload.Text = "最新の情報に更新(&R)";
            this.CommandManager.SetCommandItem(this.EditMenuItemNew, this.CommandItemNew);
            this.EditMenuItemNew.Enabled = false;
            this.EditMenuItemNew.Name = "EditMenuItemNew";
            this.EditMenuItemNew.Size = new System.Drawing.Size(208, 22);
            this.EditMenuItemNew.Text = "新規入力(&N)";
            this.CommandManager.SetCommandItem(this.EditMenuItemModify, this.CommandItemModify);
            this.EditMenuItemModify.Enabled = false;
            this.EditMenuItemModify.Name = "EditMenuItemModify";
            this.EditMenuItemModify.ShortcutKeys = System.Windows.Forms.Keys.F7;
            this.EditMenuItemModify.Size = new System.Drawing.Size(208, 22);
            this.EditMenuItemModify.Text = "修正入力(&M)";
            this.CommandManager.SetCommandItem(this.EditMenuItemBefore, this.CommandItemBefore);
            this.EditMenuItemBefore.Name = "EditMenuItemBefore";
            this.EditMenuItemBefore.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.F7 | System.Windows.Forms.Keys.Shift)));
            this.EditMenuItemBefore.Size = new System.Drawing.Size(208, 22);
            this.EditMenuItemBefore.Text = "入力前に戻る(&O)";
            this.CommandManager.SetCommandItem(this.EditMenuItemSerch, this.CommandItemSeach);
            this.EditMenuItemSerch.Name = "EditMenuItemSerch";
            this.EditMenuItemSerch.ShortcutKeys = System.Windows.Forms.Keys.F6;
            this.EditMenuItemSerch.Size = new System.Drawing.Size(208, 22);
            this.EditMenuItemSerch.Text = "検索(&S)...";
            this.CommandManager.SetCommandItem(this.EditMenuItemCheckInputSlip, this.CommandItemCheckInputSlip);
            this.EditMenuItemCheckInputSlip.Name = "EditMenuItemCheckInputSlip";
            this.EditMenuItemCheckInputSlip.Size = new System.Drawing.Size(208, 22);
            this.EditMenuItemCheckInputSlip.Text = "伝票確認(&S)...";
            this.CommandManager.SetCommandItem(this.EditMenuItemReCalcAllocationMoney, this.CommandItemReCalcAllocationMoney);
            this.EditMenuItemReCalcAllocationMoney.Name = "EditMenuItemReCalcAllocationMoney";
            this.EditMenuItemReCalcAllocationMoney.Size = new System.Drawing.Size(208, 22);
            this.EditMenuItemReCalcAllocationMoney.Text = "配賦金額の再計算(&E)";
            this.CommandManager.SetCommandItem(this.EditMenuItemInsert, this.CommandItemInsert);
            this.EditMenuItemInsert.Name = "EditMenuItemInsert";
            this.EditMenuItemInsert.ShortcutKeys = System.Windows.Forms.Keys.I | System.Windows.Forms.Keys.Control;
            this.EditMenuItemInsert.Size = new System.Drawing.Size(208, 22);
            this.EditMenuItemInsert.Text = "行挿入(&I)";
            this.CommandManager.SetCommandItem(this.EditMenuItemLineDelete, this.CommandItemLineDelete);
            this.EditMenuItemLineDelete.Name = "EditMenuItemLineDelete";
            this.EditMenuItemLineDelete.ShortcutKeys = System.Windows.Forms.Keys.D | System.Windows.Forms.Keys.Control;
            this.EditMenuItemLineDelete.Size = new System.Drawing.Size(208, 22);
            this.EditMenuItemLineDelete.Text = "行削除(&D)";
            this.CommandManager.SetCommandItem(this.EditMenuItemJournalDelete, this.CommandItemJournalDelete);
            this.EditMenuItemJournalDelete.Name = "EditMenuItemJournalDelete";
            this.EditMenuItemJournalDelete.Size = new System.Drawing.Size(208, 22);
            this.EditMenuItemJournalDelete.Text = "伝票削除(&X)";
            this.CommandManager.SetCommandItem(this.EditMenuItemJournalCopy, this.CommandItemJournalCopy);
            this.EditMenuItemJournalCopy.Name = "EditMenuItemJournalCopy";
            this.EditMenuItemJournalCopy.ShortcutKeys = System.Windows.Forms.Keys.F11;
            this.EditMenuItemJournalCopy.Size = new System.Drawing.Size(208, 22);
            this.EditMenuItemJournalCopy.Text = "伝票複写(&Y)";
            this.CommandManager.SetCommandItem(this.EditMenuItemCut, this.CommandItemCut);
            this.EditMenuItemCut.Enabled = false;
            this.EditMenuItemCut.Name = "EditMenuItemCut";
            this.EditMenuItemCut.ShortcutKeys = System.Windows.Forms.Keys.X | System.Windows.Forms.Keys.Control;
            this.EditMenuItemCut.Size = new System.Drawing.Size(208, 22);
            this.EditMenuItemCut.Text = "切り取り(&T)";
            this.CommandManager.SetCommandItem(this.EditMenuItemCopy, this.CommandItemCopy);
            this.EditMenuItemCopy.Enabled = false;
            this.EditMenuItemCopy.Name = "EditMenuItemCopy";
            this.EditMenuItemCopy.ShortcutKeys = System.Windows.Forms.Keys.C | System.Windows.Forms.Keys.Control;
            this.EditMenuItemCopy.Size = new System.Drawing.Size(208, 22);
            this.EditMenuItemCopy.Text = "コピー(&C)";
            this.CommandManager.SetCommandItem(this.EditMenuItemPaste, this.CommandItemPaste);
            this.EditMenuItemPaste.Enabled = false;
            this.EditMenuItemPaste.Name = "EditMenuItemPaste";
            this.EditMenuItemPaste.ShortcutKeys = System.Windows.Forms.Keys.V | System.Windows.Forms.Keys.Control;
            this.EditMenuItemPaste.Size = new System.Drawing.Size(208, 22);
            this.EditMenuItemPaste.Text = "貼り付け(&P)";
            this.CommandManager.SetCommandItem(this.EditMenuItemLineCopy, this.CommandItemLineCopy);
            this.EditMenuItemLineCopy.Name = "EditMenuItemLineCopy";
            this.EditMenuItemLineCopy.ShortcutKeys = System.Windows.Forms.Keys.G | System.Windows.Forms.Keys.Control;
            this.EditMenuItemLineCopy.Size = new System.Drawing.Size(208, 22);
            this.EditMenuItemLineCopy.Text = "行コピー(&G)";
            this.CommandManager.SetCommandItem(this.EditMenuItemSelectAll, this.CommandItemSelectAll);
            this.EditMenuItemSelectAll.Name = "EditMenuItemSelectAll";
            this.EditMenuItemSelectAll.ShortcutKeys = System.Windows.Forms.Keys.A | System.Windows.Forms.Keys.Control;
            this.EditMenuItemSelectAll.Size = new System.Drawing.Size(208, 22);
            this.EditMenuItemSelectAll.Text = "すべて選択(&A)";
            this.CommandManager.SetCommandItem(this.EditMenuItemHojo, this.CommandItemHojo);
            this.EditMenuItemHojo.Name = "EditMenuItemHojo";
            this.EditMenuItemHojo.ShortcutKeys = System.Windows.Forms.Keys.F2 | System.Windows.Forms.Keys.Shift;
            this.EditMenuItemHojo.Size = new System.Drawing.Size(208, 22);
            this.EditMenuItemHojo.Text = "補助(&H)...";
            this.CommandManager.SetCommandItem(this.EditMenuItemRef, this.CommandItemRef);
            this.EditMenuItemRef.Enabled = false;
            this.EditMenuItemRef.Name = "EditMenuItemRef";
            this.EditMenuItemRef.ShortcutKeys = System.Windows.Forms.Keys.F8;
            this.EditMenuItemRef.Size = new System.Drawing.Size(208, 22);
            this.EditMenuItemRef.Text = "参照(&U)...";
            this.CommandManager.SetCommandItem(this.SettingMenu, null);
            this.SettingMenu.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.SettingMenuItemInputSetting,
            this.SettingMenuItemJournalClass,
            this.SettingMenuItemLabel,
            this.SettingMenuItemInTran,
            this.SettingMenuItemContinuousInput,
            this.SettingMenuItemIsUpdateByConfirming,
            this.SettingMenuItemIsAutoShowAllocationSetting});
            this.SettingMenu.Name = "SettingMenu";
            this.SettingMenu.Size = new System.Drawing.Size(57, 20);
            this.SettingMenu.Text = "設定(&S)";
            this.CommandManager.SetCommandItem(this.SettingMenuItemInputSetting, this.CommandItemInputSetting);
            this.SettingMenuItemInputSetting.Name = "SettingMenuItemInputSetting";
            this.SettingMenuItemInputSetting.Size = new System.Drawing.Size(204, 22);
            this.SettingMenuItemInputSetting.Text = "入力機能の設定(&N)...";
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
            this.SettingMenuJournalClassMenuItemBegin.CheckOnClick = true;
            this.CommandManager.SetCommandItem(this.SettingMenuJournalClassMenuItemBegin, this.CommandItemJournalClassBegin);
            this.SettingMenuJournalClassMenuItemBegin.Name = "SettingMenuJournalClassMenuItemBegin";
            this.SettingMenuJournalClassMenuItemBegin.Size = new System.Drawing.Size(160, 22);
            this.SettingMenuJournalClassMenuItemBegin.Text = "月初仕訳(&B)";
            this.CommandManager.SetCommandItem(this.SettingMenuJournalClassMenuItemNormal, this.CommandItemJournalClassNormal);
            this.SettingMenuJournalClassMenuItemNormal.Name = "SettingMenuJournalClassMenuItemNormal";
            this.SettingMenuJournalClassMenuItemNormal.Size = new System.Drawing.Size(160, 22);
            this.SettingMenuJournalClassMenuItemNormal.Text = "月次仕訳(&M)";
            this.SettingMenuJournalClassMenuItemClosing1.CheckOnClick = true;
            this.CommandManager.SetCommandItem(this.SettingMenuJournalClassMenuItemClosing1, this.CommandItemJournalClassClosing1);
            this.SettingMenuJournalClassMenuItemClosing1.Name = "SettingMenuJournalClassMenuItemClosing1";
            this.SettingMenuJournalClassMenuItemClosing1.Size = new System.Drawing.Size(160, 22);
            this.SettingMenuJournalClassMenuItemClosing1.Text = "決算整理１次(&1)";
            this.SettingMenuJournalClassMenuItemClosing2.CheckOnClick = true;
            this.CommandManager.SetCommandItem(this.SettingMenuJournalClassMenuItemClosing2, this.CommandItemJournalClassClosing2);
            this.SettingMenuJournalClassMenuItemClosing2.Name = "SettingMenuJournalClassMenuItemClosing2";
            this.SettingMenuJournalClassMenuItemClosing2.Size = new System.Drawing.Size(160, 22);
            this.SettingMenuJournalClassMenuItemClosing2.Text = "決算整理２次(&2)";
            this.SettingMenuJournalClassMenuItemClosing3.CheckOnClick = true;
            this.CommandManager.SetCommandItem(this.SettingMenuJournalClassMenuItemClosing3, this.CommandItemJournalClassClosing3);
            this.SettingMenuJournalClassMenuItemClosing3.Name = "SettingMenuJournalClassMenuItemClosing3";
            this.SettingMenuJournalClassMenuItemClosing3.Size = new System.Drawing.Size(160, 22);
            this.SettingMenuJournalClassMenuItemClosing3.Text = "決算整理３次(&3)";
            this.CommandManager.SetCommandItem(this.SettingMenuItemLabel, this.CommandItemLabel);
            this.SettingMenuItemLabel.Name = "SettingMenuItemLabel";
            this.SettingMenuItemLabel.Size = new System.Drawing.Size(204, 22);
            this.SettingMenuItemLabel.Text = "フセン(&L)...";
            this.CommandManager.SetCommandItem(this.SettingMenuItemInTran, this.CommandItemInTran);
            this.SettingMenuItemInTran.Name = "SettingMenuItemInTran";
            this.SettingMenuItemInTran.Size = new System.Drawing.Size(204, 22);
            this.SettingMenuItemInTran.Text = "内部取引区分の設定(&I)...";
            this.SettingMenuItemContinuousInput.CheckOnClick = true;
            this.CommandManager.SetCommandItem(this.SettingMenuItemContinuousInput, this.CommandItemContinuousInput);
            this.SettingMenuItemContinuousInput.Name = "SettingMenuItemContinuousInput";
            this.SettingMenuItemContinuousInput.Size = new System.Drawing.Size(204, 22);
            this.SettingMenuItemContinuousInput.Text = "連続入力(&C)";
            this.SettingMenuItemContinuousInput.Click += new System.EventHandler(this.SettingMenuItemContinuousInput_Click);
            this.SettingMenuItemIsUpdateByConfirming.CheckOnClick = true;
            this.CommandManager.SetCommandItem(this.SettingMenuItemIsUpdateByConfirming, this.CommandItemUpdateByConfirming);
            this.SettingMenuItemIsUpdateByConfirming.Name = "SettingMenuItemIsUpdateByConfirming";
            this.SettingMenuItemIsUpdateByConfirming.Size = new System.Drawing.Size(204, 22);
            this.SettingMenuItemIsUpdateByConfirming.Text = "登録確認(&S)";
            this.SettingMenuItemIsUpdateByConfirming.Click += new System.EventHandler(this.SettingMenuItemIsUpdateByConfirming_Click);
            this.SettingMenuItemIsAutoShowAllocationSetting.CheckOnClick = true;
            this.SettingMenuItemIsAutoShowAllocationSetting.Name = "SettingMenuItemIsAutoShowAllocationSetting";
            this.SettingMenuItemIsAutoShowAllocationSetting.Size = new System.Drawing.Size(204, 22);
            this.SettingMenuItemIsAutoShowAllocationSetting.Text = "配賦先設定自動表示(&D)";
            this.CommandManager.SetCommandItem(this.ViewMenu, null);
            this.ViewMenu.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ViewMenuItemMainMenu});
            this.ViewMenu.Name = "ViewMenu";
            this.ViewMenu.Size = new System.Drawing.Size(58, 20);
            this.ViewMenu.Text = "表示(&V)";
            this.CommandManager.SetCommandItem(this.ViewMenuItemMainMenu, this.CommandItemMainMenu);
            this.ViewMenuItemMainMenu.Name = "ViewMenuItemMainMenu";
            this.ViewMenuItemMainMenu.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.F4 | System.Windows.Forms.Keys.Shift)));
            this.ViewMenuItemMainMenu.Size = new System.Drawing.Size(177, 22);
            this.ViewMenuItemMainMenu.Text = "メニュー(&M)";
            this.CommandManager.SetCommandItem(this.HelpMenu, null);
            this.HelpMenu.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.HelpMenuItemIndex,
            this.HelpMenuItemKeyWord});
            this.HelpMenu.Name = "HelpMenu";
            this.HelpMenu.Size = new System.Drawing.Size(65, 20);
            this.HelpMenu.Text = "ヘルプ(&H)";
            this.CommandManager.SetCommandItem(this.HelpMenuItemIndex, this.CommandItemHelpIndex);
            this.HelpMenuItemIndex.Name = "HelpMenuItemIndex";
            this.HelpMenuItemIndex.ShortcutKeys = System.Windows.Forms.Keys.F1;
            this.HelpMenuItemIndex.Size = new System.Drawing.Size(141, 22);
            this.HelpMenuItemIndex.Text = "目次(&C)...";
            this.CommandManager.SetCommandItem(this.HelpMenuItemKeyWord, this.CommandItemHelpKeyWord);
            this.HelpMenuItemKeyWord.Name = "HelpMenuItemKeyWord";
            this.HelpMenuItemKeyWord.Size = new System.Drawing.Size(141, 22);
            this.HelpMenuItemKeyWord.Text = "キーワード(&I)...";
            this.CommandManager.SetCommandItem(this.FunctionCommandHelp, this.CommandItemHelpIndex);
            this.FunctionCommandHelp.Tag = null;
            this.FunctionCommandHelp.Text = "ﾍﾙﾌﾟ";
            this.CommandManager.SetCommandItem(this.FunctionCommandHojo, this.CommandItemHojo);
            this.FunctionCommandHojo.FunctionKey = TORMETO.Controls.FunctionKey.F2;
            this.FunctionCommandHojo.ModifierKeys = TORMETO.Controls.FunctionModifierKeys.Shift;
            this.FunctionCommandHojo.Tag = null;
            this.FunctionCommandHojo.Text = "補助";
            this.CommandManager.SetCommandItem(this.FunctionCommandMainMenu, this.CommandItemMainMenu);
            this.FunctionCommandMainMenu.FunctionKey = TORMETO.Controls.FunctionKey.F4;
            this.FunctionCommandMainMenu.ModifierKeys = TORMETO.Controls.FunctionModifierKeys.Shift;
            this.FunctionCommandMainMenu.Tag = null;
            this.FunctionCommandMainMenu.Text = "ﾒﾆｭｰ";
            this.CommandManager.SetCommandItem(this.FunctionCommandReload, this.CommandItemReload);
            this.FunctionCommandReload.FunctionKey = TORMETO.Controls.FunctionKey.F5;
            this.FunctionCommandReload.Tag = null;
            this.FunctionCommandReload.Text = "最新";
            this.CommandManager.SetCommandItem(this.FunctionCommandSearch, this.CommandItemSeach);
            this.FunctionCommandSearch.FunctionKey = TORMETO.Controls.FunctionKey.F6;
            this.FunctionCommandSearch.Tag = null;
            this.FunctionCommandSearch.Text = "検索";
            this.CommandManager.SetCommandItem(this.FunctionCommandModify, this.CommandItemModify);
            this.FunctionCommandModify.Enabled = false;
            this.FunctionCommandModify.FunctionKey = TORMETO.Controls.FunctionKey.F7;
            this.FunctionCommandModify.Tag = null;
            this.FunctionCommandModify.Text = "修正";
            this.CommandManager.SetCommandItem(this.FunctionCommandBefore, this.CommandItemBefore);
            this.FunctionCommandBefore.FunctionKey = TORMETO.Controls.FunctionKey.F7;
            this.FunctionCommandBefore.ModifierKeys = TORMETO.Controls.FunctionModifierKeys.Shift;
            this.FunctionCommandBefore.Tag = null;
            this.FunctionCommandBefore.Text = "入力前";
            this.CommandManager.SetCommandItem(this.FunctionCommandRef, this.CommandItemRef);
            this.FunctionCommandRef.Enabled = false;
            this.FunctionCommandRef.FunctionKey = TORMETO.Controls.FunctionKey.F8;
            this.FunctionCommandRef.Tag = null;
            this.FunctionCommandRef.Text = "参照";
            this.CommandManager.SetCommandItem(this.FunctionCommandSave, this.CommandItemSave);
            this.FunctionCommandSave.FunctionKey = TORMETO.Controls.FunctionKey.F12;
            this.FunctionCommandSave.Tag = null;
            this.FunctionCommandSave.Text = "登録";
            this.CommandManager.SetCommandItem(this.FunctionCommandClose, this.CommandItemClose);
            this.FunctionCommandClose.FunctionKey = TORMETO.Controls.FunctionKey.F12;
            this.FunctionCommandClose.Tag = null;
            this.FunctionCommandClose.Text = "閉じる";
            this.FunctionCommandClose.ZOrder = ((short)(1));
            this.CommandManager.SetCommandItem(this.ContextMenuItemSave, this.CommandItemSave);
            this.ContextMenuItemSave.Name = "ContextMenuItemSave";
            this.ContextMenuItemSave.Size = new System.Drawing.Size(200, 22);
            this.ContextMenuItemSave.Text = "登録(&S)";
            this.CommandManager.SetCommandItem(this.ContextMenuItemBefore, this.CommandItemBefore);
            this.ContextMenuItemBefore.Name = "ContextMenuItemBefore";
            this.ContextMenuItemBefore.Size = new System.Drawing.Size(200, 22);
            this.ContextMenuItemBefore.Text = "入力前に戻る(&O)";
            this.CommandManager.SetCommandItem(this.ContextMenuItemInsert, this.CommandItemInsert);
            this.ContextMenuItemInsert.Name = "ContextMenuItemInsert";
            this.ContextMenuItemInsert.Size = new System.Drawing.Size(200, 22);
            this.ContextMenuItemInsert.Text = "行挿入(&I)";
            this.CommandManager.SetCommandItem(this.ContextMenuItemLineDelete, this.CommandItemLineDelete);
            this.ContextMenuItemLineDelete.Name = "ContextMenuItemLineDelete";
            this.ContextMenuItemLineDelete.Size = new System.Drawing.Size(200, 22);
            this.ContextMenuItemLineDelete.Text = "行削除(&D)";
            this.CommandManager.SetCommandItem(this.ContextMenuItemLineCopy, this.CommandItemLineCopy);
            this.ContextMenuItemLineCopy.Name = "ContextMenuItemLineCopy";
            this.ContextMenuItemLineCopy.Size = new System.Drawing.Size(200, 22);
            this.ContextMenuItemLineCopy.Text = "行コピー(&G)";
            this.CommandManager.SetCommandItem(this.ContextMenuItemSelectAll, this.CommandItemSelectAll);
            this.ContextMenuItemSelectAll.Name = "ContextMenuItemSelectAll";
            this.ContextMenuItemSelectAll.Size = new System.Drawing.Size(200, 22);
            this.ContextMenuItemSelectAll.Text = "すべて選択(&A)";
            this.CommandManager.SetCommandItem(this.ContextMenuItemLabel, this.CommandItemLabel);
            this.ContextMenuItemLabel.Name = "ContextMenuItemLabel";
            this.ContextMenuItemLabel.Size = new System.Drawing.Size(200, 22);
            this.ContextMenuItemLabel.Text = "フセン(&L)...";
            this.CommandManager.SetCommandItem(this.ContextMenuItemInTran, this.CommandItemInTran);
            this.ContextMenuItemInTran.Name = "ContextMenuItemInTran";
            this.ContextMenuItemInTran.Size = new System.Drawing.Size(200, 22);
            this.ContextMenuItemInTran.Text = "内部取引区分の設定(&I)...";
            this.CommandManager.SetCommandItem(this.ContextMenuItemAllocationCondition, this.CommandItemAllocationCondition);
            this.ContextMenuItemAllocationCondition.Name = "ContextMenuItemAllocationCondition";
            this.ContextMenuItemAllocationCondition.Size = new System.Drawing.Size(200, 22);
            this.ContextMenuItemAllocationCondition.Text = "配賦条件の変更(&F)...";
            this.CommandManager.SetCommandItem(this.ContextMenuItemReCalcAllocationMoney, this.CommandItemReCalcAllocationMoney);
            this.ContextMenuItemReCalcAllocationMoney.Name = "ContextMenuItemReCalcAllocationMoney";
            this.ContextMenuItemReCalcAllocationMoney.Size = new System.Drawing.Size(200, 22);
            this.ContextMenuItemReCalcAllocationMoney.Text = "配賦金額の再計算(&E)";
            this.CommandManager.SetCommandItem(this.ContextMenuItemSaveAllocationSource, this.CommandItemSave);
            this.ContextMenuItemSaveAllocationSource.Name = "ContextMenuItemSaveAllocationSource";
            this.ContextMenuItemSaveAllocationSource.Size = new System.Drawing.Size(157, 22);
            this.ContextMenuItemSaveAllocationSource.Text = "登録(&S)";
            this.CommandManager.SetCommandItem(this.ContextMenuSeparatorSearchAllocationSource, null);
            this.ContextMenuSeparatorSearchAllocationSource.Name = "ContextMenuSeparatorSearchAllocationSource";
            this.ContextMenuSeparatorSearchAllocationSource.Size = new System.Drawing.Size(154, 6);
            this.CommandManager.SetCommandItem(this.ContextMenuItemSearchAllocationSource, this.CommandItemSeach);
            this.ContextMenuItemSearchAllocationSource.Name = "ContextMenuItemSearchAllocationSource";
            this.ContextMenuItemSearchAllocationSource.Size = new System.Drawing.Size(157, 22);
            this.ContextMenuItemSearchAllocationSource.Text = "検索(&Q)...";
            this.CommandManager.SetCommandItem(this.ContextMenuSeparatorBeforeAllocationSource, null);
            this.ContextMenuSeparatorBeforeAllocationSource.Name = "ContextMenuSeparatorBeforeAllocationSource";
            this.ContextMenuSeparatorBeforeAllocationSource.Size = new System.Drawing.Size(154, 6);
            this.CommandManager.SetCommandItem(this.ContextMenuItemBeforeAllocationSource, this.CommandItemBefore);
            this.ContextMenuItemBeforeAllocationSource.Name = "ContextMenuItemBeforeAllocationSource";
            this.ContextMenuItemBeforeAllocationSource.Size = new System.Drawing.Size(157, 22);
            this.ContextMenuItemBeforeAllocationSource.Text = "入力前に戻る(&O)";
            this.CommandManager.SetCommandItem(this.ContextMenuSeparatorLineCopyAllocationSource, null);
            this.ContextMenuSeparatorLineCopyAllocationSource.Name = "ContextMenuSeparatorLineCopyAllocationSource";
            this.ContextMenuSeparatorLineCopyAllocationSource.Size = new System.Drawing.Size(154, 6);
            this.ContextMenuItemLineCopyAllocationSource.Name = "ContextMenuItemLineCopyAllocationSource";
            this.ContextMenuItemLineCopyAllocationSource.Size = new System.Drawing.Size(157, 22);
            this.ContextMenuItemLineCopyAllocationSource.Text = "行コピー(&G)";
            this.CommandManager.SetCommandItem(this.ToolStripButtonClose, this.CommandItemClose);
            this.ToolStripButtonClose.Image = global::TORMETO.Acc.Client.Journal.Properties.Resources.File_閉じる;
            this.ToolStripButtonClose.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.ToolStripButtonClose.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.ToolStripButtonClose.Name = "ToolStripButtonClose";
            this.ToolStripButtonClose.Size = new System.Drawing.Size(41, 39);
            this.ToolStripButtonClose.Text = "閉じる";
            this.ToolStripButtonClose.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.CommandManager.SetCommandItem(this.ToolStripButtonSave, this.CommandItemSave);
            this.ToolStripButtonSave.Image = global::TORMETO.Acc.Client.Journal.Properties.Resources.File_登録;
            this.ToolStripButtonSave.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.ToolStripButtonSave.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.ToolStripButtonSave.Name = "ToolStripButtonSave";
            this.ToolStripButtonSave.Size = new System.Drawing.Size(35, 39);
            this.ToolStripButtonSave.Text = "登録";
            this.ToolStripButtonSave.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.CommandManager.SetCommandItem(this.ToolStripButtonReload, this.CommandItemReload);
            this.ToolStripButtonReload.Image = global::TORMETO.Acc.Client.Journal.Properties.Resources.Edit_最新;
            this.ToolStripButtonReload.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.ToolStripButtonReload.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.ToolStripButtonReload.Name = "ToolStripButtonReload";
            this.ToolStripButtonReload.Size = new System.Drawing.Size(35, 39);
            this.ToolStripButtonReload.Text = "最新";
            this.ToolStripButtonReload.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.CommandManager.SetCommandItem(this.ToolStripButtonNew, this.CommandItemNew);
            this.ToolStripButtonNew.Enabled = false;
            this.ToolStripButtonNew.Image = global::TORMETO.Acc.Client.Journal.Properties.Resources.Edit_新規;
            this.ToolStripButtonNew.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.ToolStripButtonNew.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.ToolStripButtonNew.Name = "ToolStripButtonNew";
            this.ToolStripButtonNew.Size = new System.Drawing.Size(35, 39);
            this.ToolStripButtonNew.Text = "新規";
            this.ToolStripButtonNew.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.CommandManager.SetCommandItem(this.ToolStripButtonModify, this.CommandItemModify);
            this.ToolStripButtonModify.Enabled = false;
            this.ToolStripButtonModify.Image = global::TORMETO.Acc.Client.Journal.Properties.Resources.Edit_修正;
            this.ToolStripButtonModify.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.ToolStripButtonModify.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.ToolStripButtonModify.Name = "ToolStripButtonModify";
            this.ToolStripButtonModify.Size = new System.Drawing.Size(35, 39);
            this.ToolStripButtonModify.Text = "修正";
            this.ToolStripButtonModify.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.CommandManager.SetCommandItem(this.ToolStripButtonBefore, this.CommandItemBefore);
            this.ToolStripButtonBefore.Image = global::TORMETO.Acc.Client.Journal.Properties.Resources.Edit_入力前;
            this.ToolStripButtonBefore.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.ToolStripButtonBefore.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.ToolStripButtonBefore.Name = "ToolStripButtonBefore";
            this.ToolStripButtonBefore.Size = new System.Drawing.Size(47, 39);
            this.ToolStripButtonBefore.Text = "入力前";
            this.ToolStripButtonBefore.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.CommandManager.SetCommandItem(this.ToolStripButtonCheckInputSlip, this.CommandItemCheckInputSlip);
            this.ToolStripButtonCheckInputSlip.Image = global::TORMETO.Acc.Client.Journal.Properties.Resources.Edit_詳細;
            this.ToolStripButtonCheckInputSlip.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.ToolStripButtonCheckInputSlip.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.ToolStripButtonCheckInputSlip.Name = "ToolStripButtonCheckInputSlip";
            this.ToolStripButtonCheckInputSlip.Size = new System.Drawing.Size(59, 39);
            this.ToolStripButtonCheckInputSlip.Text = "伝票確認";
            this.ToolStripButtonCheckInputSlip.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.CommandManager.SetCommandItem(this.ToolStripButtonInsert, this.CommandItemInsert);
            this.ToolStripButtonInsert.Image = global::TORMETO.Acc.Client.Journal.Properties.Resources.Edit_行挿入;
            this.ToolStripButtonInsert.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.ToolStripButtonInsert.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.ToolStripButtonInsert.Name = "ToolStripButtonInsert";
            this.ToolStripButtonInsert.Size = new System.Drawing.Size(47, 39);
            this.ToolStripButtonInsert.Text = "行挿入";
            this.ToolStripButtonInsert.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.CommandManager.SetCommandItem(this.ToolStripButtonLineDelete, this.CommandItemLineDelete);
            this.ToolStripButtonLineDelete.Image = global::TORMETO.Acc.Client.Journal.Properties.Resources.Edit_行削除;
            this.ToolStripButtonLineDelete.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.ToolStripButtonLineDelete.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.ToolStripButtonLineDelete.Name = "ToolStripButtonLineDelete";
            this.ToolStripButtonLineDelete.Size = new System.Drawing.Size(47, 39);
            this.ToolStripButtonLineDelete.Text = "行削除";
            this.ToolStripButtonLineDelete.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.CommandManager.SetCommandItem(this.ToolStripButtonJournalDelete, this.CommandItemJournalDelete);
            this.ToolStripButtonJournalDelete.Image = global::TORMETO.Acc.Client.Journal.Properties.Resources.File_削除;
            this.ToolStripButtonJournalDelete.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.ToolStripButtonJournalDelete.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.ToolStripButtonJournalDelete.Name = "ToolStripButtonJournalDelete";
            this.ToolStripButtonJournalDelete.Size = new System.Drawing.Size(59, 39);
            this.ToolStripButtonJournalDelete.Text = "伝票削除";
            this.ToolStripButtonJournalDelete.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.CommandManager.SetCommandItem(this.ToolStripButtonAllocationCondition, this.CommandItemAllocationCondition);
            this.ToolStripButtonAllocationCondition.Image = global::TORMETO.Acc.Client.Journal.Properties.Resources.Calc_条件;
            this.ToolStripButtonAllocationCondition.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.ToolStripButtonAllocationCondition.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.ToolStripButtonAllocationCondition.Name = "ToolStripButtonAllocationCondition";
            this.ToolStripButtonAllocationCondition.Size = new System.Drawing.Size(59, 39);
            this.ToolStripButtonAllocationCondition.Text = "配賦条件";
            this.ToolStripButtonAllocationCondition.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.CommandManager.SetCommandItem(this.ToolStripButtonReCalcAllocationMoney, this.CommandItemReCalcAllocationMoney);
            this.ToolStripButtonReCalcAllocationMoney.Image = global::TORMETO.Acc.Client.Journal.Properties.Resources.Calc_計算;
            this.ToolStripButtonReCalcAllocationMoney.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.ToolStripButtonReCalcAllocationMoney.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.ToolStripButtonReCalcAllocationMoney.Name = "ToolStripButtonReCalcAllocationMoney";
            this.ToolStripButtonReCalcAllocationMoney.Size = new System.Drawing.Size(47, 39);
            this.ToolStripButtonReCalcAllocationMoney.Text = "再計算";
            this.ToolStripButtonReCalcAllocationMoney.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.CommandManager.SetCommandItem(this.ToolStripDropDownButtonJournalClass, this.CommandItemJournalClass);
            this.ToolStripDropDownButtonJournalClass.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ToolStripDropDownButtonJournalClassItemBegin,
            this.ToolStripDropDownButtonJournalClassItemNormal,
            this.ToolStripDropDownButtonJournalClassItemClosing1,
            this.ToolStripDropDownButtonJournalClassItemClosing2,
            this.ToolStripDropDownButtonJournalClassItemClosing3});
            this.ToolStripDropDownButtonJournalClass.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.ToolStripDropDownButtonJournalClass.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.ToolStripDropDownButtonJournalClass.Name = "ToolStripDropDownButtonJournalClass";
            this.ToolStripDropDownButtonJournalClass.Size = new System.Drawing.Size(68, 39);
            this.ToolStripDropDownButtonJournalClass.Text = "仕訳区分";
            this.ToolStripDropDownButtonJournalClass.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.CommandManager.SetCommandItem(this.ToolStripDropDownButtonJournalClassItemBegin, this.CommandItemJournalClassBegin);
            this.ToolStripDropDownButtonJournalClassItemBegin.Image = global::TORMETO.Acc.Client.Journal.Properties.Resources.Acc_月初;
            this.ToolStripDropDownButtonJournalClassItemBegin.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.ToolStripDropDownButtonJournalClassItemBegin.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.ToolStripDropDownButtonJournalClassItemBegin.Name = "ToolStripDropDownButtonJournalClassItemBegin";
            this.ToolStripDropDownButtonJournalClassItemBegin.Size = new System.Drawing.Size(150, 26);
            this.ToolStripDropDownButtonJournalClassItemBegin.Text = "月初仕訳";
            this.CommandManager.SetCommandItem(this.ToolStripDropDownButtonJournalClassItemNormal, this.CommandItemJournalClassNormal);
            this.ToolStripDropDownButtonJournalClassItemNormal.Image = global::TORMETO.Acc.Client.Journal.Properties.Resources.Acc_月次;
            this.ToolStripDropDownButtonJournalClassItemNormal.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.ToolStripDropDownButtonJournalClassItemNormal.Name = "ToolStripDropDownButtonJournalClassItemNormal";
            this.ToolStripDropDownButtonJournalClassItemNormal.Size = new System.Drawing.Size(150, 26);
            this.ToolStripDropDownButtonJournalClassItemNormal.Text = "月次仕訳";
            this.CommandManager.SetCommandItem(this.ToolStripDropDownButtonJournalClassItemClosing1, this.CommandItemJournalClassClosing1);
            this.ToolStripDropDownButtonJournalClassItemClosing1.Image = global::TORMETO.Acc.Client.Journal.Properties.Resources.Acc_決算1;
            this.ToolStripDropDownButtonJournalClassItemClosing1.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.ToolStripDropDownButtonJournalClassItemClosing1.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.ToolStripDropDownButtonJournalClassItemClosing1.Name = "ToolStripDropDownButtonJournalClassItemClosing1";
            this.ToolStripDropDownButtonJournalClassItemClosing1.Size = new System.Drawing.Size(150, 26);
            this.ToolStripDropDownButtonJournalClassItemClosing1.Text = "決算整理１次";
            this.CommandManager.SetCommandItem(this.ToolStripDropDownButtonJournalClassItemClosing2, this.CommandItemJournalClassClosing2);
            this.ToolStripDropDownButtonJournalClassItemClosing2.Image = global::TORMETO.Acc.Client.Journal.Properties.Resources.Acc_決算2;
            this.ToolStripDropDownButtonJournalClassItemClosing2.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.ToolStripDropDownButtonJournalClassItemClosing2.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.ToolStripDropDownButtonJournalClassItemClosing2.Name = "ToolStripDropDownButtonJournalClassItemClosing2";
            this.ToolStripDropDownButtonJournalClassItemClosing2.Size = new System.Drawing.Size(150, 26);
            this.ToolStripDropDownButtonJournalClassItemClosing2.Text = "決算整理２次";
            this.CommandManager.SetCommandItem(this.ToolStripDropDownButtonJournalClassItemClosing3, this.CommandItemJournalClassClosing3);
            this.ToolStripDropDownButtonJournalClassItemClosing3.Image = global::TORMETO.Acc.Client.Journal.Properties.Resources.Acc_決算3;
            this.ToolStripDropDownButtonJournalClassItemClosing3.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.ToolStripDropDownButtonJournalClassItemClosing3.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.ToolStripDropDownButtonJournalClassItemClosing3.Name = "ToolStripDropDownButtonJournalClassItemClosing3";
            this.ToolStripDropDownButtonJournalClassItemClosing3.Size = new System.Drawing.Size(150, 26);
            this.ToolStripDropDownButtonJournalClassItemClosing3.Text = "決算整理３次";
            this.CommandManager.SetCommandItem(this.ToolStripButtonLabel, this.CommandItemLabel);
            this.ToolStripButtonLabel.Image = global::TORMETO.Acc.Client.Journal.Properties.Resources.Attr_フセン;
            this.ToolStripButtonLabel.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.ToolStripButtonLabel.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.ToolStripButtonLabel.Name = "ToolStripButtonLabel";
            this.ToolStripButtonLabel.Size = new System.Drawing.Size(38, 39);
            this.ToolStripButtonLabel.Text = "フセン";
            this.ToolStripButtonLabel.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.CommandManager.SetCommandItem(this.ToolStripButtonHelp, this.CommandItemHelpIndex);
            this.ToolStripButtonHelp.Image = global::TORMETO.Acc.Client.Journal.Properties.Resources.Help_ヘルプ;
            this.ToolStripButtonHelp.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.ToolStripButtonHelp.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.ToolStripButtonHelp.Name = "ToolStripButtonHelp";
            this.ToolStripButtonHelp.Size = new System.Drawing.Size(40, 39);
            this.ToolStripButtonHelp.Text = "ヘルプ";
            this.ToolStripButtonHelp.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.CommandManager.SetCommandItem(this.ToolStripButtonJournalCopy, this.CommandItemJournalCopy);
            this.ToolStripButtonJournalCopy.Image = global::TORMETO.Acc.Client.Journal.Properties.Resources.Edit_複写;
            this.ToolStripButtonJournalCopy.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.ToolStripButtonJournalCopy.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.ToolStripButtonJournalCopy.Name = "ToolStripButtonJournalCopy";
            this.ToolStripButtonJournalCopy.Size = new System.Drawing.Size(35, 39);
            this.ToolStripButtonJournalCopy.Text = "複写";
            this.ToolStripButtonJournalCopy.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.CommandManager.SetCommandItem(this.FunctionCommandJournalCopy, this.CommandItemJournalCopy);
            this.FunctionCommandJournalCopy.FunctionKey = TORMETO.Controls.FunctionKey.F11;
            this.FunctionCommandJournalCopy.Tag = null;
            this.FunctionCommandJournalCopy.Text = "伝票複写";
            this.StatusStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.StripStatusLabelInformation});
            this.StatusStrip.Location = new System.Drawing.Point(0, 688);
            this.StatusStrip.Name = "StatusStrip";
            this.StatusStrip.Size = new System.Drawing.Size(1008, 22);
            this.StatusStrip.TabIndex = 5;
            this.FunctionBar.Commands.AddRange(new TORMETO.Controls.TormetoFunctionCommand[] {
            this.FunctionCommandHelp,
            this.FunctionCommandHojo,
            this.FunctionCommandMainMenu,
            this.FunctionCommandReload,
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
            this.ToolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ToolStripButtonClose,
            this.ToolStripButtonSave,
            this.ToolStripButtonReload,
            this.ToolStripButtonNew,
            this.ToolStripButtonModify,
            this.ToolStripButtonBefore,
            this.ToolStripButtonCheckInputSlip,
            this.ToolStripButtonInsert,
            this.ToolStripButtonLineDelete,
            this.ToolStripButtonJournalDelete,
            this.ToolStripButtonJournalCopy,
            this.ToolStripButtonAllocationCondition,
            this.ToolStripButtonReCalcAllocationMoney,
            this.ToolStripDropDownButtonJournalClass,
            this.ToolStripButtonLabel,
            this.ToolStripButtonHelp});
            this.ToolStrip.Location = new System.Drawing.Point(0, 24);
            this.ToolStrip.Name = "ToolStrip";
            this.ToolStrip.Size = new System.Drawing.Size(1008, 42);
            this.ToolStrip.TabIndex = 1;
            this.ToolStrip.Text = "toolStrip1";
            this.HeaderLabel.BackColor = System.Drawing.SystemColors.Control;
            this.HeaderLabel.Location = new System.Drawing.Point(0, 66);
            this.HeaderLabel.Name = "HeaderLabel";
            this.HeaderLabel.RightText = "【月次】";
            this.HeaderLabel.Size = new System.Drawing.Size(1008, 22);
            this.HeaderLabel.TabIndex = 2;
            this.HeaderLabel.TabStop = false;
            this.Panel.Controls.Add(this.TabControl);
            this.Panel.Controls.Add(this.PanelAllocationSource);
            this.Panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.Panel.Location = new System.Drawing.Point(0, 88);
            this.Panel.Name = "Panel";
            this.Panel.Size = new System.Drawing.Size(1008, 576);
            this.Panel.TabIndex = 3;
            this.TabControl.AutoMoveFocus = false;
            this.TabControl.CausesValidation = false;
            this.TabControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.TabControl.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.TabControl.Location = new System.Drawing.Point(12, 189);
            this.TabControl.Name = "TabControl";
            this.TabControl.SelectedIndex = 0;
            this.TabControl.Size = new System.Drawing.Size(984, 375);
            this.TabControl.TabIndex = 0;
            this.TabControl.TabStop = false;
            this.TabControl.Click += new System.EventHandler(this.InputControl_Enter);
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
            this.TableAllocationDestination.ClickRefButton += new TORMETO.Controls.CellEventHandler(this.Table_ClickRefButton);
            this.TableAllocationDestination.GotCellFocus += new TORMETO.Controls.CellEventHandler(this.Table_GotCellFocus);
            this.TableAllocationDestination.ValidatingCell += new TORMETO.Controls.CancelCellEventHandler(this.Table_ValidatingCell);
            this.TableAllocationDestination.ValidatedCell += new TORMETO.Controls.CellEventHandler(this.Table_ValidatedCell);
            this.TableAllocationDestination.LostCellFocus += new TORMETO.Controls.CellEventHandler(this.Table_LostCellFocus);
            this.TableAllocationDestination.EnterInputRow += new TORMETO.Controls.InputRowEventHandler(this.Table_EnterInputRow);
            this.TableAllocationDestination.LeaveInputRow += new TORMETO.Controls.InputRowEventHandler(this.Table_LeaveInputRow);
            this.TableAllocationDestination.CellValueChanged += new TORMETO.Controls.EditingCellEventHandler(this.Table_CellValueChanged);
            this.TableAllocationDestination.SpecialKeyDown += new System.EventHandler<TORMETO.Controls.SpecialKeyEventArgs>(this.Table_SpecialKeyDown);
            this.TableAllocationDestination.DemandCellData += new TORMETO.Controls.DemandCellDataEventHandler(this.Table_DemandCellData);
            this.TableAllocationDestination.BeganInsertingRow += new System.EventHandler(this.Table_BeganInsertingRow);
            this.TableAllocationDestination.RollbackedInsertingRow += new System.EventHandler(this.Table_RollbackedInsertingRow);
            this.TableAllocationDestination.RemovedRow += new TORMETO.Controls.RowEventHandler(this.Table_RemovedRow);
            this.TableAllocationDestination.PopupTipHelp += new System.EventHandler<TORMETO.Controls.TipHelpEventArgs>(this.Table_PopupTipHelp);
            this.TableAllocationDestination.Resize += new System.EventHandler(this.Table_Resize);
            this.ContextMenuStripMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ContextMenuItemSave,
            this.ContextMenuItemBefore,
            this.ContextMenuItemAllocationCondition,
            this.ContextMenuItemReCalcAllocationMoney,
            this.ContextMenuItemInsert,
            this.ContextMenuItemLineDelete,
            this.ContextMenuItemLineCopy,
            this.ContextMenuItemSelectAll,
            this.ContextMenuItemLabel,
            this.ContextMenuItemInTran});
            this.ContextMenuStripMain.Name = "ContextMenuStrip";
            this.ContextMenuStripMain.Size = new System.Drawing.Size(201, 338);
            this.LabeledLabelAllocationBasis.LabelText = "配賦基準";
            this.LabeledLabelAllocationBasis.LabelTextLength = 15;
            this.LabeledLabelAllocationBasis.Location = new System.Drawing.Point(0, 0);
            this.LabeledLabelAllocationBasis.Name = "LabeledLabelAllocationBasis";
            this.LabeledLabelAllocationBasis.NameTextForeColor = System.Drawing.SystemColors.ControlText;
            this.LabeledLabelAllocationBasis.NameTextLength = 48;
            this.LabeledLabelAllocationBasis.Size = new System.Drawing.Size(378, 20);
            this.LabeledLabelAllocationBasis.TabIndex = 0;
            this.LabeledLabelAllocationBasis.TabStop = false;
            this.LabeledLabelResultSetting.LabelText = "実績科目";
            this.LabeledLabelResultSetting.LabelTextLength = 15;
            this.LabeledLabelResultSetting.Location = new System.Drawing.Point(0, 19);
            this.LabeledLabelResultSetting.Name = "LabeledLabelResultSetting";
            this.LabeledLabelResultSetting.NameTextForeColor = System.Drawing.SystemColors.ControlText;
            this.LabeledLabelResultSetting.NameTextLength = 50;
            this.LabeledLabelResultSetting.Size = new System.Drawing.Size(390, 20);
            this.LabeledLabelResultSetting.TabIndex = 1;
            this.LabeledLabelResultSetting.TabStop = false;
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
            this.LabeledDate.DateChanged += new System.EventHandler(this.LabeledDate_DateChanged);
            this.LabeledDate.Enter += new System.EventHandler(this.InputControl_Enter);
            this.PanelAllocationSource.Controls.Add(this.ViewAllocationSource);
            this.PanelAllocationSource.Controls.Add(this.PanelHeader);
            this.PanelAllocationSource.Controls.Add(this.FlowLayoutPanelAllocationSource);
            this.PanelAllocationSource.Dock = System.Windows.Forms.DockStyle.Top;
            this.PanelAllocationSource.Location = new System.Drawing.Point(12, 12);
            this.PanelAllocationSource.Name = "PanelAllocationSource";
            this.PanelAllocationSource.Padding = new System.Windows.Forms.Padding(0);
            this.PanelAllocationSource.Size = new System.Drawing.Size(984, 177);
            this.PanelAllocationSource.TabIndex = 16;
            this.ViewAllocationSource.BodyRowCount = 1;
            this.ViewAllocationSource.BodyTextHeight = 3F;
            this.ViewAllocationSource.BufferRowCount = 0;
            this.ViewAllocationSource.ContextMenu = null;
            this.ViewAllocationSource.ContextMenuStrip = this.ContextMenuStripAllocationSource;
            this.ViewAllocationSource.DataRowCount = 1;
            this.ViewAllocationSource.DemandCellData += new TORMETO.Controls.DemandCellDataEventHandler(this.ViewAllocationSource_DemandCellData);
            this.ViewAllocationSource.ClickCell += new TORMETO.Controls.CellEventHandler(this.ViewAllocationSource_ClickCell);
            this.ViewAllocationSource.PopupTipHelp += new System.EventHandler<TORMETO.Controls.TipHelpEventArgs>(this.ViewAllocationSource_PopupTipHelp);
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
            this.PanelHeader.Controls.Add(this.LabeledLabelMgr);
            this.PanelHeader.Dock = System.Windows.Forms.DockStyle.Top;
            this.PanelHeader.Location = new System.Drawing.Point(0, 0);
            this.PanelHeader.Name = "PanelHeader";
            this.PanelHeader.Padding = new System.Windows.Forms.Padding(0);
            this.PanelHeader.Size = new System.Drawing.Size(984, 40);
            this.PanelHeader.TabIndex = 15;
            this.LabeledLabelMgr.LabelText = "会計区分";
            this.LabeledLabelMgr.LabelTextLength = 15;
            this.LabeledLabelMgr.Location = new System.Drawing.Point(0, 0);
            this.LabeledLabelMgr.Name = "LabeledLabelMgr";
            this.LabeledLabelMgr.NameTextForeColor = System.Drawing.SystemColors.ControlText;
            this.LabeledLabelMgr.NameTextLength = 42;
            this.LabeledLabelMgr.Size = new System.Drawing.Size(342, 20);
            this.LabeledLabelMgr.TabIndex = 0;
            this.LabeledLabelMgr.TabStop = false;
            this.FlowLayoutPanelAllocationSource.Controls.Add(this.TableAllocation);
            this.FlowLayoutPanelAllocationSource.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.FlowLayoutPanelAllocationSource.Location = new System.Drawing.Point(0, 120);
            this.FlowLayoutPanelAllocationSource.Margin = new System.Windows.Forms.Padding(0, 0, 0, 20);
            this.FlowLayoutPanelAllocationSource.Name = "FlowLayoutPanelAllocationSource";
            this.FlowLayoutPanelAllocationSource.Size = new System.Drawing.Size(984, 57);
            this.FlowLayoutPanelAllocationSource.TabIndex = 1;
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
            this.ContextMenuStripMain.ResumeLayout(false);
            this.PanelAllocationSource.ResumeLayout(false);
            this.ContextMenuStripAllocationSource.ResumeLayout(false);
            this.PanelHeader.ResumeLayout(false);
            this.FlowLayoutPanelAllocationSource.ResumeLayout(false);
            this.CommandManager.CommandItems.Add(this.CommandItemReverseOnlyNormal);
            this.CommandManager.CommandItems.Add(this.CommandItemMaster);
            this.CommandManager.CommandItems.Add(this.CommandItemResult);
            this.ToolStripSeparator37.Name = "ToolStripSeparator37";
            this.ToolStrip.Items.Add(this.ToolStripSeparator37);
            this.ToolStripSeparator21.Name = "ToolStripSeparator21";
            this.ToolStrip.Items.Add(this.ToolStripSeparator21);
            this.ToolStripSeparator24.Name = "ToolStripSeparator24";
            this.ToolStrip.Items.Add(this.ToolStripSeparator24);
            this.ToolStripSeparator20.Name = "ToolStripSeparator20";
            this.ToolStrip.Items.Add(this.ToolStripSeparator20);
            this.ToolStripSeparator22.Name = "ToolStripSeparator22";
            this.ToolStrip.Items.Add(this.ToolStripSeparator22);
            this.ToolStripButtonSerch.Name = "ToolStripButtonSerch";
            this.ToolStrip.Items.Add(this.ToolStripButtonSerch);
            this.ToolStripSeparator23.Name = "ToolStripSeparator23";
            this.ToolStrip.Items.Add(this.ToolStripSeparator23);
            this.ToolStripButtonPattern.Name = "ToolStripButtonPattern";
            this.ToolStrip.Items.Add(this.ToolStripButtonPattern);
            this.ToolStripSeparator51.Name = "ToolStripSeparator51";
            this.ToolStrip.Items.Add(this.ToolStripSeparator51);
            this.ToolStripSeparator34.Name = "ToolStripSeparator34";
            this.ToolStrip.Items.Add(this.ToolStripSeparator34);
            this.ContextMenuItemResultSetting.Name = "ContextMenuItemResultSetting";
            this.CommandManager.SetCommandItem(this.ContextMenuItemResultSetting, this.CommandItemResultSetting);
            this.ContextMenuStripMain.Items.Add(this.ContextMenuItemResultSetting);
            this.ToolStripSeparator52.Name = "ToolStripSeparator52";
            this.ToolStrip.Items.Add(this.ToolStripSeparator52);
            this.ToolStripSeparator50.Name = "ToolStripSeparator50";
            this.ToolStrip.Items.Add(this.ToolStripSeparator50);
            this.ToolStripSeparator40.Name = "ToolStripSeparator40";
            this.ToolStrip.Items.Add(this.ToolStripSeparator40);
            this.ToolStripSeparator41.Name = "ToolStripSeparator41";
            this.ToolStrip.Items.Add(this.ToolStripSeparator41);
            this.ToolStripSeparator1.Name = "ToolStripSeparator1";
            this.ToolStrip.Items.Add(this.ToolStripSeparator1);
            this.ToolStripSeparator2.Name = "ToolStripSeparator2";
            this.ToolStrip.Items.Add(this.ToolStripSeparator2);
            this.ToolStripSeparator48.Name = "ToolStripSeparator48";
            this.ToolStrip.Items.Add(this.ToolStripSeparator48);
            this.EditMenuItemMaster.Name = "EditMenuItemMaster";
            this.CommandManager.SetCommandItem(this.EditMenuItemMaster, this.CommandItemMaster);
            this.EditMenu.DropDownItems.Add(this.EditMenuItemMaster);
            this.ToolStripSeparator49.Name = "ToolStripSeparator49";
            this.ToolStrip.Items.Add(this.ToolStripSeparator49);
            this.ToolStripSeparator4.Name = "ToolStripSeparator4";
            this.ToolStrip.Items.Add(this.ToolStripSeparator4);
            this.ToolStripSeparator5.Name = "ToolStripSeparator5";
            this.ToolStrip.Items.Add(this.ToolStripSeparator5);
            this.ToolStripSeparator6.Name = "ToolStripSeparator6";
            this.ToolStrip.Items.Add(this.ToolStripSeparator6);
            this.ToolStripSeparator7.Name = "ToolStripSeparator7";
            this.ToolStrip.Items.Add(this.ToolStripSeparator7);
            this.ToolStripSeparator32.Name = "ToolStripSeparator32";
            this.ToolStrip.Items.Add(this.ToolStripSeparator32);
            this.ContextMenuItemSerch.Name = "ContextMenuItemSerch";
            this.ContextMenuStripMain.Items.Add(this.ContextMenuItemSerch);
            this.ToolStripSeparator33.Name = "ToolStripSeparator33";
            this.ToolStrip.Items.Add(this.ToolStripSeparator33);
            this.ToolStripSeparator36.Name = "ToolStripSeparator36";
            this.ToolStrip.Items.Add(this.ToolStripSeparator36);
            this.ToolStripSeparator31.Name = "ToolStripSeparator31";
            this.ToolStrip.Items.Add(this.ToolStripSeparator31);
            this.StatusLabelDataCount.Name = "StatusLabelDataCount";
            this.StatusStrip.Items.Add(this.StatusLabelDataCount);
            this.ToolStripSeparator16.Name = "ToolStripSeparator16";
            this.ToolStrip.Items.Add(this.ToolStripSeparator16);
            this.ToolStripSeparator42.Name = "ToolStripSeparator42";
            this.ToolStrip.Items.Add(this.ToolStripSeparator42);
            this.HelpMenuItemSerch.Name = "HelpMenuItemSerch";
            this.HelpMenu.DropDownItems.Add(this.HelpMenuItemSerch);
            this.PanelTabPage.Controls.Add(this.TableAllocationDestination);
            this.PanelTabPage.Dock = System.Windows.Forms.DockStyle.Fill;
            this.PanelTabPage.Name = "PanelTabPage";
            this.FlowLayoutPanelInput.Name = "FlowLayoutPanelInput";
            this.LabeledTextBoxDenpNum.Name = "LabeledTextBoxDenpNum";
            this.LabeledTextBoxDenpNum.TextChanged += this.LabeledTextBoxDenpNum_TextChanged;
            this.CommandManager.CommandItems.Add(this.CommandItemBacthSetting);
            this.EditMenuItemBatchSetting.Name = "EditMenuItemBatchSetting";
            this.CommandManager.SetCommandItem(this.EditMenuItemBatchSetting, this.CommandItemBacthSetting);
            this.EditMenu.DropDownItems.Add(this.EditMenuItemBatchSetting);
            this.PanelConditionDirect.Name = "PanelConditionDirect";
            this.CalculateInfo_Direct.Name = "CalculateInfo_Direct";
            this.LabeledLabelOther_Direct.Name = "LabeledLabelOther_Direct";
            this.LabeledLabelTerm.Name = "LabeledLabelTerm";
            this.LabeledLabelOther_Batch.Name = "LabeledLabelOther_Batch";
            this.PanelConditionBatch.Name = "PanelConditionBatch";
            this.CalculateInfo_Batch.Name = "CalculateInfo_Batch";
            this.LabeledTextBoxBu.Name = "LabeledTextBoxBu";
            this.LabelBlank.Name = "LabelBlank";
            this.TableAllocation.Name = "TableAllocation";
            this.TableAllocation.BodyRowCount = 1;
            this.TableAllocation.DataRowCount = 1;
            this.TableAllocation.DemandCellData += new TORMETO.Controls.DemandCellDataEventHandler(this.TableAllocation_DemandCellData);
            this.TableAllocation.ValidatingCell += new TORMETO.Controls.CancelCellEventHandler(this.TableAllocation_ValidatingCell);
            this.TableAllocation.EnterInputRow += new TORMETO.Controls.InputRowEventHandler(this.TableAllocation_EnterInputRow);
            this.EditMenuItemCalcCondition.Name = "EditMenuItemCalcCondition";
            this.EditMenu.DropDownItems.Add(this.EditMenuItemCalcCondition);
            this.ToolStripSeparator8.Name = "ToolStripSeparator8";
            this.ToolStrip.Items.Add(this.ToolStripSeparator8);
            this.EditMenuItemChangeMoney.Name = "EditMenuItemChangeMoney";
            this.CommandManager.SetCommandItem(this.EditMenuItemChangeMoney, this.CommandItemChangeMoney);
            this.EditMenu.DropDownItems.Add(this.EditMenuItemChangeMoney);
            this.SettingMenuItemChangeBuGroup.Name = "SettingMenuItemChangeBuGroup";
            this.CommandManager.SetCommandItem(this.SettingMenuItemChangeBuGroup, this.CommandItemChangeBuGroup);
            this.SettingMenu.DropDownItems.Add(this.SettingMenuItemChangeBuGroup);
            this.ToolStripSeparator9.Name = "ToolStripSeparator9";
            this.ToolStrip.Items.Add(this.ToolStripSeparator9);
            this.SettingMenuItemTempKmk.Name = "SettingMenuItemTempKmk";
            this.SettingMenu.DropDownItems.Add(this.SettingMenuItemTempKmk);
            this.ToolStripSeparator13.Name = "ToolStripSeparator13";
            this.ToolStrip.Items.Add(this.ToolStripSeparator13);
            this.ToolStripSeparator11.Name = "ToolStripSeparator11";
            this.ToolStrip.Items.Add(this.ToolStripSeparator11);
            this.ToolStripSeparator10.Name = "ToolStripSeparator10";
            this.ToolStrip.Items.Add(this.ToolStripSeparator10);
            this.SettingMenuItemSelectKmk.Name = "SettingMenuItemSelectKmk";
            this.SettingMenu.DropDownItems.Add(this.SettingMenuItemSelectKmk);
            this.ToolStripButtonResultSetting.Name = "ToolStripButtonResultSetting";
            this.CommandManager.SetCommandItem(this.ToolStripButtonResultSetting, this.CommandItemResultSetting);
            this.ToolStrip.Items.Add(this.ToolStripButtonResultSetting);
            this.ToolStripSeparator14.Name = "ToolStripSeparator14";
            this.ToolStrip.Items.Add(this.ToolStripSeparator14);
            this.ToolStripSeparator15.Name = "ToolStripSeparator15";
            this.ToolStrip.Items.Add(this.ToolStripSeparator15);
            this.ToolStripDropDownButtonInTran.Name = "ToolStripDropDownButtonInTran";
            this.ToolStrip.Items.Add(this.ToolStripDropDownButtonInTran);
            this.CommandManager.CommandItems.Add(this.CommandItemResultSetting);
            this.CommandManager.CommandItems.Add(this.CommandItemSort);
            this.CommandManager.CommandItems.Add(this.CommandItemSelectTargetKmk);
            this.CommandManager.SetCommandItem(this.FunctionCommandSort, this.CommandItemSort);
            this.FunctionBar.Commands.Add(this.FunctionCommandSort);
            this.FunctionBar.Commands.Add(this.FunctionCommandCondition);
            this.CommandManager.SetCommandItem(this.FunctionCommandResultSetting, this.CommandItemResultSetting);
            this.FunctionBar.Commands.Add(this.FunctionCommandResultSetting);
            this.CommandManager.SetCommandItem(this.FunctionCommandSelectTargetKmk, this.CommandItemSelectTargetKmk);
            this.FunctionBar.Commands.Add(this.FunctionCommandSelectTargetKmk);
            this.CommandManager.CommandItems.Add(this.CommandItemSetTempKmk);
            this.CommandManager.SetCommandItem(this.FunctionCommandBatchSetting, this.CommandItemBacthSetting);
            this.FunctionBar.Commands.Add(this.FunctionCommandBatchSetting);
            this.ToolStripButtonBatchSetting.Name = "ToolStripButtonBatchSetting";
            this.CommandManager.SetCommandItem(this.ToolStripButtonBatchSetting, this.CommandItemBacthSetting);
            this.ToolStrip.Items.Add(this.ToolStripButtonBatchSetting);
            this.CommandManager.CommandItems.Add(this.CommandItemLineCopySource);
            this.CommandManager.CommandItems.Add(this.CommandItemChangeBuGroup);
            this.SettingMenuItemIniBuSetting.Name = "SettingMenuItemIniBuSetting";
            this.SettingMenu.DropDownItems.Add(this.SettingMenuItemIniBuSetting);
            this.CommandManager.CommandItems.Add(this.CommandItemInitBuSetting);
            this.EditMenuItemResultSetting.Name = "EditMenuItemResultSetting";
            this.CommandManager.SetCommandItem(this.EditMenuItemResultSetting, this.CommandItemResultSetting);
            this.EditMenu.DropDownItems.Add(this.EditMenuItemResultSetting);
            this.CommandManager.CommandItems.Add(this.CommandItemChangeMoney);
            this.ContextMenuItemChangeMoney.Name = "ContextMenuItemChangeMoney";
            this.CommandManager.SetCommandItem(this.ContextMenuItemChangeMoney, this.CommandItemChangeMoney);
            this.ContextMenuStripMain.Items.Add(this.ContextMenuItemChangeMoney);
            this.CommandManager.CommandItems.Add(this.CommandItemTempKmkInTran);
            this.ToolStripDropDownButtonJournalInTran.Name = "ToolStripDropDownButtonJournalInTran";
            this.ToolStripDropDownButtonTempKmkInTran.Name = "ToolStripDropDownButtonTempKmkInTran";
            this.SettingMenuItemJournalInTran.Name = "SettingMenuItemJournalInTran";
            this.SettingMenu.DropDownItems.Add(this.SettingMenuItemJournalInTran);
            this.SettingMenuItemTempKmkInTran.Name = "SettingMenuItemTempKmkInTran";
            this.CommandManager.SetCommandItem(this.SettingMenuItemTempKmkInTran, this.CommandItemTempKmkInTran);
            this.SettingMenu.DropDownItems.Add(this.SettingMenuItemTempKmkInTran);
            this.ContextMenuItemJournalInTran.Name = "ContextMenuItemJournalInTran";
            this.ContextMenuStripMain.Items.Add(this.ContextMenuItemJournalInTran);
            this.ContextMenuItemTempKmkInTran.Name = "ContextMenuItemTempKmkInTran";
            this.CommandManager.SetCommandItem(this.ContextMenuItemTempKmkInTran, this.CommandItemTempKmkInTran);
            this.ContextMenuStripMain.Items.Add(this.ContextMenuItemTempKmkInTran);
            this.CommandManager.CommandItems.Add(this.CommandItemChangeJournalNumber);
            this.EditMenuItemChangeJournalNumber.Name = "EditMenuItemChangeJournalNumber";
            this.CommandManager.SetCommandItem(this.EditMenuItemChangeJournalNumber, this.CommandItemChangeJournalNumber);
            this.EditMenu.DropDownItems.Add(this.EditMenuItemChangeJournalNumber);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
