using System;
using System.Windows.Forms;

using TORMETO.Controls;
using TORMETO.Acc.ClTools;
using TormetoCommon = TORMETO.Acc.ClCommon;

namespace TORMETO.Acc.Client.Journal.AI40 {
    public sealed partial class MainForm : TORMETO.Acc.ClTools.ReportOutputMainFormBase, TormetoCommon.ICursorOwner {
        /// <summary>
        /// フォームの初期化
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            this.MainMenu = new System.Windows.Forms.MenuStrip();
            this.FileMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.FileItemExecute = new System.Windows.Forms.ToolStripMenuItem();
            this.FileItemCloseSeparator = new System.Windows.Forms.ToolStripSeparator();
            this.FileItemClose = new System.Windows.Forms.ToolStripMenuItem();
            this.EditMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.EditItemCondition = new System.Windows.Forms.ToolStripMenuItem();
            this.EditItemTotal = new System.Windows.Forms.ToolStripMenuItem();
            this.EditItemNextPreviousSeparator = new System.Windows.Forms.ToolStripSeparator();
            this.EditItemPreviousDealData = new System.Windows.Forms.ToolStripMenuItem();
            this.EditItemNextDealData = new System.Windows.Forms.ToolStripMenuItem();
            this.EditItemRowDeleteSeparator = new System.Windows.Forms.ToolStripSeparator();
            this.EditItemRowInsert = new System.Windows.Forms.ToolStripMenuItem();
            this.EditItemRowDelete = new System.Windows.Forms.ToolStripMenuItem();
            this.EditItemRowModeSeparator = new System.Windows.Forms.ToolStripSeparator();
            this.EditMenuItemCut = new System.Windows.Forms.ToolStripMenuItem();
            this.EditMenuItemCopy = new System.Windows.Forms.ToolStripMenuItem();
            this.EditMenuItemPaste = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
            this.EditMenuItemLineCopy = new System.Windows.Forms.ToolStripMenuItem();
            this.EditMenuItemLinePaste = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.EditItemTransmitDiv = new System.Windows.Forms.ToolStripMenuItem();
            this.EditDropDownItemTransmit = new System.Windows.Forms.ToolStripMenuItem();
            this.EditDropDownItemDoNotTransmit = new System.Windows.Forms.ToolStripMenuItem();
            this.EditDropDownItemHaveTransmitted = new System.Windows.Forms.ToolStripMenuItem();
            this.EditItemActiveSwitchSeparator = new System.Windows.Forms.ToolStripSeparator();
            this.EditItemSwitch = new System.Windows.Forms.ToolStripMenuItem();
            this.EditItamReferenceSeparator = new System.Windows.Forms.ToolStripSeparator();
            this.EditItemReference = new System.Windows.Forms.ToolStripMenuItem();
            this.SettingMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.SettingMenuItemIniBuSetting = new System.Windows.Forms.ToolStripMenuItem();
            this.SettingMenuItemBuGroupChange = new System.Windows.Forms.ToolStripMenuItem();
            this.SettingSeparator = new System.Windows.Forms.ToolStripSeparator();
            this.SettingItemDetail = new System.Windows.Forms.ToolStripMenuItem();
            this.SettingSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.SettingMenuItemAuto = new System.Windows.Forms.ToolStripMenuItem();
            this.SettingItemLabel = new System.Windows.Forms.ToolStripMenuItem();
            this.SettingSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.SettingItemInTranSetting = new System.Windows.Forms.ToolStripMenuItem();
            this.SettingItemTax = new System.Windows.Forms.ToolStripSeparator();
            this.SettingMenuItemTax = new System.Windows.Forms.ToolStripMenuItem();
            this.SettingMenuTaxMenuItemDrNo = new System.Windows.Forms.ToolStripMenuItem();
            this.SettingMenuTaxMenuItemDrIn = new System.Windows.Forms.ToolStripMenuItem();
            this.SettingMenuTaxMenuItemDrOut = new System.Windows.Forms.ToolStripMenuItem();
            this.SettingMenuTaxMenuItemCrNo = new System.Windows.Forms.ToolStripMenuItem();
            this.SettingMenuTaxMenuItemCrIn = new System.Windows.Forms.ToolStripMenuItem();
            this.SettingMenuTaxMenuItemCrOut = new System.Windows.Forms.ToolStripMenuItem();
            this.SettingRowDeleteByConfirming = new System.Windows.Forms.ToolStripSeparator();
            this.SettingItemRowDeleteByConfirming = new System.Windows.Forms.ToolStripMenuItem();
            this.ViewMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.ViewItemActiveMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.HelpMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.HelpItemContents = new System.Windows.Forms.ToolStripMenuItem();
            this.HelpItemSearch = new System.Windows.Forms.ToolStripMenuItem();
            this.HelpItemKeyword = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolBar = new System.Windows.Forms.ToolStrip();
            this.ToolItemClose = new System.Windows.Forms.ToolStripButton();
            this.ToolItemExecuteSeparator = new System.Windows.Forms.ToolStripSeparator();
            this.ToolItemExecute = new System.Windows.Forms.ToolStripButton();
            this.ToolItemConditionSeparator = new System.Windows.Forms.ToolStripSeparator();
            this.ToolItemCondition = new System.Windows.Forms.ToolStripButton();
            this.ToolItemTotal = new System.Windows.Forms.ToolStripButton();
            this.ToolItemNextPreviousSeparator = new System.Windows.Forms.ToolStripSeparator();
            this.ToolButtonPreviousDealData = new System.Windows.Forms.ToolStripButton();
            this.ToolButtonNextDealData = new System.Windows.Forms.ToolStripButton();
            this.ToolItemDeleteSeparator = new System.Windows.Forms.ToolStripSeparator();
            this.ToolStripButtonInsert = new System.Windows.Forms.ToolStripButton();
            this.ToolItemRowDelete = new System.Windows.Forms.ToolStripButton();
            this.ToolItemDisplayLineModeSeparator = new System.Windows.Forms.ToolStripSeparator();
            this.ToolStripDropDownTransmitDiv = new System.Windows.Forms.ToolStripDropDownButton();
            this.ToolItemTransmit = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolItemDoNotTransmit = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolItemHaveTransmitted = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolItemDetailSeparator = new System.Windows.Forms.ToolStripSeparator();
            this.ToolItemDetail = new System.Windows.Forms.ToolStripButton();
            this.ToolItemTaxSeparator = new System.Windows.Forms.ToolStripSeparator();
            this.ToolStripDropDownButtonTax = new System.Windows.Forms.ToolStripDropDownButton();
            this.ToolStripDropDownButtonTaxItemDrNo = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripDropDownButtonTaxItemDrIn = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripDropDownButtonTaxItemDrOut = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripDropDownButtonTaxItemCrNo = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripDropDownButtonTaxItemCrIn = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripDropDownButtonTaxItemCrOut = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolItemAutoSeparator = new System.Windows.Forms.ToolStripSeparator();
            this.ToolItemButtonAuto = new System.Windows.Forms.ToolStripButton();
            this.ToolItemLabelSeparator = new System.Windows.Forms.ToolStripSeparator();
            this.ToolItemLabel = new System.Windows.Forms.ToolStripButton();
            this.ToolItemIntranSeparator = new System.Windows.Forms.ToolStripSeparator();
            this.ToolItemButtonInTran = new System.Windows.Forms.ToolStripButton();
            this.ToolItemHelpSeparator = new System.Windows.Forms.ToolStripSeparator();
            this.ToolItemHelp = new System.Windows.Forms.ToolStripButton();
            this.FunctionItemPrevious = new TORMETO.Controls.TormetoFunctionCommand();
            this.FunctionItemNext = new TORMETO.Controls.TormetoFunctionCommand();
            this.FunctionItemAuto = new TORMETO.Controls.TormetoFunctionCommand();
            this.FunctionItemHelp = new TORMETO.Controls.TormetoFunctionCommand();
            this.FunctionItemCondition = new TORMETO.Controls.TormetoFunctionCommand();
            this.FunctionItemExecute = new TORMETO.Controls.TormetoFunctionCommand();
            this.FunctionItemClose = new TORMETO.Controls.TormetoFunctionCommand();
            this.SelectedViewWorker = new System.ComponentModel.BackgroundWorker();
            this.ContextMenuDenp = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.ContextItemTotal = new System.Windows.Forms.ToolStripMenuItem();
            this.ContextListItemTotal = new System.Windows.Forms.ToolStripMenuItem();
            this.ContextItemDenpDeleteSeparator = new System.Windows.Forms.ToolStripSeparator();
            this.ContextItemRowInsert = new System.Windows.Forms.ToolStripMenuItem();
            this.ContextItemRowDelete = new System.Windows.Forms.ToolStripMenuItem();
            this.ContextItemDenpRowModeSeparator = new System.Windows.Forms.ToolStripSeparator();
            this.ContextMenuItemLineCopy = new System.Windows.Forms.ToolStripMenuItem();
            this.ContextMenuItemLinePaste = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.ContextItemDenpTransmitDiv = new System.Windows.Forms.ToolStripMenuItem();
            this.ContextItemTransmit = new System.Windows.Forms.ToolStripMenuItem();
            this.ContextItemDoNotTransmit = new System.Windows.Forms.ToolStripMenuItem();
            this.ContextItemHaveTransmitted = new System.Windows.Forms.ToolStripMenuItem();
            this.AmountBreakdownButton = new TORMETO.Controls.TormetoButton();
            this.ContextItemDenpLabelSeparator = new System.Windows.Forms.ToolStripSeparator();
            this.ContextItemDenpLabel = new System.Windows.Forms.ToolStripMenuItem();
            this.ContextItemInTranSettingSeparator = new System.Windows.Forms.ToolStripSeparator();
            this.ContextItemInTranSetting = new System.Windows.Forms.ToolStripMenuItem();
            this.CommandItemRef = new TORMETO.Controls.TormetoCommandItem();
            this.CommandHelpKeyword = new TORMETO.Controls.TormetoCommandItem();
            this.CommandHelpSearch = new TORMETO.Controls.TormetoCommandItem();
            this.CommandHelpContents = new TORMETO.Controls.TormetoCommandItem();
            this.CommandRemarks = new TORMETO.Controls.TormetoCommandItem();
            this.CommandLabel = new TORMETO.Controls.TormetoCommandItem();
            this.CommandIntran = new TORMETO.Controls.TormetoCommandItem();
            this.CommandChange = new TORMETO.Controls.TormetoCommandItem();
            this.CommandAllSelect = new TORMETO.Controls.TormetoCommandItem();
            this.CommandRowCopy = new TORMETO.Controls.TormetoCommandItem();
            this.CommandRowPaste = new TORMETO.Controls.TormetoCommandItem();
            this.CommandTax = new TORMETO.Controls.TormetoCommandItem();
            this.CommandTaxDrNo = new TORMETO.Controls.TormetoCommandItem();
            this.CommandTaxDrIn = new TORMETO.Controls.TormetoCommandItem();
            this.CommandTaxDrOut = new TORMETO.Controls.TormetoCommandItem();
            this.CommandTaxCrNo = new TORMETO.Controls.TormetoCommandItem();
            this.CommandTaxCrIn = new TORMETO.Controls.TormetoCommandItem();
            this.CommandTaxCrOut = new TORMETO.Controls.TormetoCommandItem();
            this.CommandAuto = new TORMETO.Controls.TormetoCommandItem();
            this.CommandSwitch = new TORMETO.Controls.TormetoCommandItem();
            this.CommandCopy = new TORMETO.Controls.TormetoCommandItem();
            this.CommandItemCut = new TORMETO.Controls.TormetoCommandItem();
            this.CommandItemCopy = new TORMETO.Controls.TormetoCommandItem();
            this.CommandItemPaste = new TORMETO.Controls.TormetoCommandItem();
            this.CommandModify = new TORMETO.Controls.TormetoCommandItem();
            this.CommandTotal = new TORMETO.Controls.TormetoCommandItem();
            this.CommandCondition = new TORMETO.Controls.TormetoCommandItem();
            this.CommandClose = new TORMETO.Controls.TormetoCommandItem();
            this.CommandExecute = new TORMETO.Controls.TormetoCommandItem();
            this.CommandDisplayAllRow = new TORMETO.Controls.TormetoCommandItem();
            this.CommandDisplayExecuteRow = new TORMETO.Controls.TormetoCommandItem();
            this.CommandDisplayNoExecuteRow = new TORMETO.Controls.TormetoCommandItem();
            this.CommandActiveMenu = new TORMETO.Controls.TormetoCommandItem();
            this.CommandPreviousDealData = new TORMETO.Controls.TormetoCommandItem();
            this.CommandNextDealData = new TORMETO.Controls.TormetoCommandItem();
            this.CommandRowDelete = new TORMETO.Controls.TormetoCommandItem();
            this.CommandRowDeleteByConfirming = new TORMETO.Controls.TormetoCommandItem();
            this.CommandRowInsert = new TORMETO.Controls.TormetoCommandItem();
            this.CommandTransmitDiv = new TORMETO.Controls.TormetoCommandItem();
            this.CommandTransmit = new TORMETO.Controls.TormetoCommandItem();
            this.CommandDoNotTransmit = new TORMETO.Controls.TormetoCommandItem();
            this.CommandHaveTransmitted = new TORMETO.Controls.TormetoCommandItem();
            this.CommandItemInitBuSetting = new TORMETO.Controls.TormetoCommandItem();
            this.CommandItemBuGroupChange = new TORMETO.Controls.TormetoCommandItem();
            this.CommandDetail = new TORMETO.Controls.TormetoCommandItem();
            this.CommandOkDenp = new TORMETO.Controls.TormetoCommandItem();
            this.CommandTotalCompany = new TORMETO.Controls.TormetoCommandItem();
            this.CommandHappendDate = new TORMETO.Controls.TormetoCommandItem();
            this.CommandNumber = new TORMETO.Controls.TormetoCommandItem();
            this.CommandNull = new TORMETO.Controls.TormetoCommandItem();
            this.CommandSelectJournal = new TORMETO.Controls.TormetoCommandItem();
            this.CommandAmountBreakdown = new TORMETO.Controls.TormetoCommandItem();
            this.CommandStatusMessage = new TORMETO.Controls.TormetoCommandItem();
            this.CommandStatusListItemCount = new TORMETO.Controls.TormetoCommandItem();
            this.CommandManager = new TORMETO.Controls.TormetoCommandManager(this.components);
            this.CommandViewListResize = new TORMETO.Controls.TormetoCommandItem();
            this.FunctionItemSwitch = new TORMETO.Controls.TormetoFunctionCommand();
            this.FunctionItemDetail = new TORMETO.Controls.TormetoFunctionCommand();
            this.FunctionItemMenu = new TORMETO.Controls.TormetoFunctionCommand();
            this.FunctionItemTotal = new TORMETO.Controls.TormetoFunctionCommand();
            this.FunctionItemReference = new TORMETO.Controls.TormetoFunctionCommand();
            this.ButtonAllSelect = new TORMETO.Controls.TormetoButton();
            this.ButtonAllCancel = new TORMETO.Controls.TormetoButton();
            this.SelectButton = new TORMETO.Controls.TormetoButton();
            this.FunctionBar = new TORMETO.Controls.TormetoFunctionBar();
            this.SplitContainer = new TORMETO.Controls.TormetoSplitContainer();
            this.BorderLine = new TORMETO.Controls.TormetoLine();
            this.TableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.ViewList = new TORMETO.Controls.TormetoView();
            this.ContextMenuList = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.PanelButton = new TORMETO.Controls.TormetoPanel();
            this.SameDataGuideLabel = new TORMETO.Controls.TormetoGuideLabel();
            this.RadioDuplicateData = new TORMETO.Controls.TormetoRadioButton();
            this.RadioDataList = new TORMETO.Controls.TormetoRadioButton();
            this.FlowLayoutPanelButtonAlls = new TORMETO.Controls.TormetoFlowLayoutPanel();
            this.TableDenp = new AI40Table();
            this.PanelDenpInfo = new TORMETO.Controls.TormetoPanel();
            this.CodeSetMgr = new TORMETO.Acc.UIParts.CodeSet.AccCodeSet();
            this.TransferInfoLabel = new TORMETO.Controls.TormetoLabel();
            this.TormetoFlowLayoutPanel = new TORMETO.Controls.TormetoFlowLayoutPanel();
            this.TaxBreakdownTormetoLabel = new TORMETO.Controls.TormetoLabel();
            this.PanelDate = new TORMETO.Controls.TormetoPanel();
            this.FlowLayoutPanel = new TORMETO.Controls.TormetoFlowLayoutPanel();
            this.HappendRangeDate = new TORMETO.Acc.UIParts.Date.AccRangeDate();
            this.InputRangeDate = new TORMETO.Acc.UIParts.Date.AccRangeDate();
            this.CalculateInfo = new TORMETO.Acc.UIParts.CalculateInfo.AccCalculateInfo();
            this.MainMenu.SuspendLayout();
            this.ToolBar.SuspendLayout();
            this.ContextMenuDenp.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.SplitContainer)).BeginInit();
            this.SplitContainer.Panel1.SuspendLayout();
            this.SplitContainer.Panel2.SuspendLayout();
            this.SplitContainer.SuspendLayout();
            this.TableLayoutPanel.SuspendLayout();
            this.ContextMenuList.SuspendLayout();
            this.PanelButton.SuspendLayout();
            this.FlowLayoutPanelButtonAlls.SuspendLayout();
            this.PanelDenpInfo.SuspendLayout();
            this.PanelDate.SuspendLayout();
            this.FlowLayoutPanel.SuspendLayout();
            this.EDocImageList = new System.Windows.Forms.ImageList(this.components);
            this.TormetoFlowLayoutPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.CalculateInfo)).BeginInit();
            this.SuspendLayout();
            // 
            // MainMenu
            // 
            this.MainMenu.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.MainMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.FileMenu,
            this.EditMenu,
            this.SettingMenu,
            this.ViewMenu,
            this.HelpMenu});
            this.MainMenu.Location = new System.Drawing.Point(0, 0);
            this.MainMenu.Name = "MainMenu";
            this.MainMenu.Size = new System.Drawing.Size(1138, 24);
            this.MainMenu.TabIndex = 7;
            this.MainMenu.Text = "menuStrip1";
            this.MainMenu.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Control_MouseUp);
            // 
            // FileMenu
            // 
            this.CommandManager.SetCommandItem(this.FileMenu, null);
            this.FileMenu.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.FileItemExecute,
            this.FileItemCloseSeparator,
            this.FileItemClose});
            this.FileMenu.Name = "FileMenu";
            this.FileMenu.Size = new System.Drawing.Size(67, 20);
            this.FileMenu.Text = "ファイル(&F)";
            // 
            // FileItemExecute
            // 
            this.CommandManager.SetCommandItem(this.FileItemExecute, this.CommandExecute);
            this.FileItemExecute.Name = "FileItemExecute";
            this.FileItemExecute.ShortcutKeys = System.Windows.Forms.Keys.F11;
            this.FileItemExecute.Size = new System.Drawing.Size(147, 22);
            this.FileItemExecute.Text = "実行(&R)...";
            // 
            // FileItemCloseSeparator
            // 
            this.CommandManager.SetCommandItem(this.FileItemCloseSeparator, null);
            this.FileItemCloseSeparator.Name = "FileItemCloseSeparator";
            this.FileItemCloseSeparator.Size = new System.Drawing.Size(144, 6);
            // 
            // FileItemClose
            // 
            this.CommandManager.SetCommandItem(this.FileItemClose, this.CommandClose);
            this.FileItemClose.Name = "FileItemClose";
            this.FileItemClose.ShortcutKeys = System.Windows.Forms.Keys.F12;
            this.FileItemClose.Size = new System.Drawing.Size(147, 22);
            this.FileItemClose.Text = "閉じる(&X)";
            // 
            // EditMenu
            // 
            this.CommandManager.SetCommandItem(this.EditMenu, null);
            this.EditMenu.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.EditItemCondition,
            this.EditItemTotal,
            this.EditItemNextPreviousSeparator,
            this.EditItemPreviousDealData,
            this.EditItemNextDealData,
            this.EditItemRowDeleteSeparator,
            this.EditItemRowInsert,
            this.EditItemRowDelete,
            this.EditItemRowModeSeparator,
            this.EditMenuItemCut,
            this.EditMenuItemCopy,
            this.EditMenuItemPaste,
            this.ToolStripSeparator6,
            this.EditMenuItemLineCopy,
            this.EditMenuItemLinePaste,
            this.toolStripSeparator1,
            this.EditItemTransmitDiv,
            this.EditItemActiveSwitchSeparator,
            this.EditItemSwitch,
            this.EditItamReferenceSeparator,
            this.EditItemReference});
            this.EditMenu.Name = "EditMenu";
            this.EditMenu.Size = new System.Drawing.Size(57, 20);
            this.EditMenu.Text = "編集(&E)";
            // 
            // EditItemCondition
            // 
            this.CommandManager.SetCommandItem(this.EditItemCondition, this.CommandCondition);
            this.EditItemCondition.Name = "EditItemCondition";
            this.EditItemCondition.ShortcutKeys = System.Windows.Forms.Keys.F7;
            this.EditItemCondition.Size = new System.Drawing.Size(202, 22);
            this.EditItemCondition.Text = "集計条件(&J)...";
            // 
            // EditItemTotal
            // 
            this.CommandManager.SetCommandItem(this.EditItemTotal, this.CommandTotal);
            this.EditItemTotal.Name = "EditItemTotal";
            this.EditItemTotal.ShortcutKeys = System.Windows.Forms.Keys.F5;
            this.EditItemTotal.Size = new System.Drawing.Size(202, 22);
            this.EditItemTotal.Text = "最新の情報に更新(&R) ";
            // 
            // EditItemNextPreviousSeparator
            // 
            this.CommandManager.SetCommandItem(this.EditItemNextPreviousSeparator, null);
            this.EditItemNextPreviousSeparator.Name = "EditItemNextPreviousSeparator";
            this.EditItemNextPreviousSeparator.Size = new System.Drawing.Size(199, 6);
            // 
            // EditItemPreviousDealData
            // 
            this.CommandManager.SetCommandItem(this.EditItemPreviousDealData, this.CommandPreviousDealData);
            this.EditItemPreviousDealData.Enabled = false;
            this.EditItemPreviousDealData.Name = "EditItemPreviousDealData";
            this.EditItemPreviousDealData.ShortcutKeys = System.Windows.Forms.Keys.F2;
            this.EditItemPreviousDealData.Size = new System.Drawing.Size(202, 22);
            this.EditItemPreviousDealData.Text = "前取引(&B)";
            // 
            // EditItemNextDealData
            // 
            this.CommandManager.SetCommandItem(this.EditItemNextDealData, this.CommandNextDealData);
            this.EditItemNextDealData.Enabled = false;
            this.EditItemNextDealData.Name = "EditItemNextDealData";
            this.EditItemNextDealData.ShortcutKeys = System.Windows.Forms.Keys.F3;
            this.EditItemNextDealData.Size = new System.Drawing.Size(202, 22);
            this.EditItemNextDealData.Text = "次取引(&F)";
            // 
            // EditItemRowDeleteSeparator
            // 
            this.CommandManager.SetCommandItem(this.EditItemRowDeleteSeparator, null);
            this.EditItemRowDeleteSeparator.Name = "EditItemRowDeleteSeparator";
            this.EditItemRowDeleteSeparator.Size = new System.Drawing.Size(199, 6);
            // 
            // EditItemRowInsert
            // 
            this.CommandManager.SetCommandItem(this.EditItemRowInsert, this.CommandRowInsert);
            this.EditItemRowInsert.Enabled = false;
            this.EditItemRowInsert.Name = "EditItemRowInsert";
            this.EditItemRowInsert.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.I)));
            this.EditItemRowInsert.Size = new System.Drawing.Size(202, 22);
            this.EditItemRowInsert.Text = "行挿入(&I)";
            // 
            // EditItemRowDelete
            // 
            this.CommandManager.SetCommandItem(this.EditItemRowDelete, this.CommandRowDelete);
            this.EditItemRowDelete.Enabled = false;
            this.EditItemRowDelete.Name = "EditItemRowDelete";
            this.EditItemRowDelete.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.D)));
            this.EditItemRowDelete.Size = new System.Drawing.Size(202, 22);
            this.EditItemRowDelete.Text = "行削除(&D) ";
            // 
            // EditItemRowModeSeparator
            // 
            this.CommandManager.SetCommandItem(this.EditItemRowModeSeparator, null);
            this.EditItemRowModeSeparator.Name = "EditItemRowModeSeparator";
            this.EditItemRowModeSeparator.Size = new System.Drawing.Size(199, 6);
            // 
            // EditMenuItemCut
            // 
            this.CommandManager.SetCommandItem(this.EditMenuItemCut, this.CommandItemCut);
            this.EditMenuItemCut.Enabled = false;
            this.EditMenuItemCut.Name = "EditMenuItemCut";
            this.EditMenuItemCut.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.X)));
            this.EditMenuItemCut.Size = new System.Drawing.Size(202, 22);
            this.EditMenuItemCut.Text = "切り取り(&T)";
            // 
            // EditMenuItemCopy
            // 
            this.CommandManager.SetCommandItem(this.EditMenuItemCopy, this.CommandItemCopy);
            this.EditMenuItemCopy.Enabled = false;
            this.EditMenuItemCopy.Name = "EditMenuItemCopy";
            this.EditMenuItemCopy.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.C)));
            this.EditMenuItemCopy.Size = new System.Drawing.Size(202, 22);
            this.EditMenuItemCopy.Text = "コピー(&C)";
            // 
            // EditMenuItemPaste
            // 
            this.CommandManager.SetCommandItem(this.EditMenuItemPaste, this.CommandItemPaste);
            this.EditMenuItemPaste.Enabled = false;
            this.EditMenuItemPaste.Name = "EditMenuItemPaste";
            this.EditMenuItemPaste.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.V)));
            this.EditMenuItemPaste.Size = new System.Drawing.Size(202, 22);
            this.EditMenuItemPaste.Text = "貼り付け(&P)";
            // 
            // ToolStripSeparator6
            // 
            this.CommandManager.SetCommandItem(this.ToolStripSeparator6, null);
            this.ToolStripSeparator6.Name = "ToolStripSeparator6";
            this.ToolStripSeparator6.Size = new System.Drawing.Size(199, 6);
            // 
            // EditMenuItemLineCopy
            // 
            this.CommandManager.SetCommandItem(this.EditMenuItemLineCopy, this.CommandRowCopy);
            this.EditMenuItemLineCopy.Name = "EditMenuItemLineCopy";
            this.EditMenuItemLineCopy.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.G)));
            this.EditMenuItemLineCopy.Size = new System.Drawing.Size(202, 22);
            this.EditMenuItemLineCopy.Text = "行コピー(&G)";
            // 
            // EditMenuItemLinePaste
            // 
            this.CommandManager.SetCommandItem(this.EditMenuItemLinePaste, this.CommandRowPaste);
            this.EditMenuItemLinePaste.Name = "EditMenuItemLinePaste";
            this.EditMenuItemLinePaste.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.H)));
            this.EditMenuItemLinePaste.Size = new System.Drawing.Size(202, 22);
            this.EditMenuItemLinePaste.Text = "行貼り付け(&E)";
            // 
            // toolStripSeparator1
            // 
            this.CommandManager.SetCommandItem(this.toolStripSeparator1, null);
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(199, 6);
            // 
            // EditItemTransmitDiv
            // 
            this.CommandManager.SetCommandItem(this.EditItemTransmitDiv, this.CommandTransmitDiv);
            this.EditItemTransmitDiv.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.EditDropDownItemTransmit,
            this.EditDropDownItemDoNotTransmit,
            this.EditDropDownItemHaveTransmitted});
            this.EditItemTransmitDiv.Enabled = false;
            this.EditItemTransmitDiv.Name = "EditItemTransmitDiv";
            this.EditItemTransmitDiv.Size = new System.Drawing.Size(202, 22);
            this.EditItemTransmitDiv.Text = "転送区分(&K) ";
            // 
            // EditDropDownItemTransmit
            // 
            this.CommandManager.SetCommandItem(this.EditDropDownItemTransmit, this.CommandTransmit);
            this.EditDropDownItemTransmit.Enabled = false;
            this.EditDropDownItemTransmit.Name = "EditDropDownItemTransmit";
            this.EditDropDownItemTransmit.Size = new System.Drawing.Size(126, 22);
            this.EditDropDownItemTransmit.Text = "転送する";
            // 
            // EditDropDownItemDoNotTransmit
            // 
            this.CommandManager.SetCommandItem(this.EditDropDownItemDoNotTransmit, this.CommandDoNotTransmit);
            this.EditDropDownItemDoNotTransmit.Enabled = false;
            this.EditDropDownItemDoNotTransmit.Name = "EditDropDownItemDoNotTransmit";
            this.EditDropDownItemDoNotTransmit.Size = new System.Drawing.Size(126, 22);
            this.EditDropDownItemDoNotTransmit.Text = "転送しない";
            // 
            // EditDropDownItemHaveTransmitted
            // 
            this.CommandManager.SetCommandItem(this.EditDropDownItemHaveTransmitted, this.CommandHaveTransmitted);
            this.EditDropDownItemHaveTransmitted.Enabled = false;
            this.EditDropDownItemHaveTransmitted.Name = "EditDropDownItemHaveTransmitted";
            this.EditDropDownItemHaveTransmitted.Size = new System.Drawing.Size(126, 22);
            this.EditDropDownItemHaveTransmitted.Text = "転送済み";
            // 
            // EditItemActiveSwitchSeparator
            // 
            this.CommandManager.SetCommandItem(this.EditItemActiveSwitchSeparator, null);
            this.EditItemActiveSwitchSeparator.Name = "EditItemActiveSwitchSeparator";
            this.EditItemActiveSwitchSeparator.Size = new System.Drawing.Size(199, 6);
            // 
            // EditItemSwitch
            // 
            this.CommandManager.SetCommandItem(this.EditItemSwitch, this.CommandSwitch);
            this.EditItemSwitch.Name = "EditItemSwitch";
            this.EditItemSwitch.ShortcutKeys = System.Windows.Forms.Keys.F4;
            this.EditItemSwitch.Size = new System.Drawing.Size(202, 22);
            this.EditItemSwitch.Text = "切替(&S)";
            // 
            // EditItamReferenceSeparator
            // 
            this.CommandManager.SetCommandItem(this.EditItamReferenceSeparator, null);
            this.EditItamReferenceSeparator.Name = "EditItamReferenceSeparator";
            this.EditItamReferenceSeparator.Size = new System.Drawing.Size(199, 6);
            // 
            // EditItemReference
            // 
            this.CommandManager.SetCommandItem(this.EditItemReference, this.CommandItemRef);
            this.EditItemReference.Enabled = false;
            this.EditItemReference.Name = "EditItemReference";
            this.EditItemReference.ShortcutKeys = System.Windows.Forms.Keys.F8;
            this.EditItemReference.Size = new System.Drawing.Size(202, 22);
            this.EditItemReference.Text = "参照(&U)...";
            // 
            // SettingMenu
            // 
            this.CommandManager.SetCommandItem(this.SettingMenu, null);
            this.SettingMenu.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.SettingMenuItemIniBuSetting,
            this.SettingMenuItemBuGroupChange,
            this.SettingSeparator,
            this.SettingItemDetail,
            this.SettingSeparator2,
            this.SettingMenuItemAuto,
            this.SettingItemLabel,
            this.SettingSeparator4,
            this.SettingItemInTranSetting,
            this.SettingItemTax,
            this.SettingMenuItemTax,
            this.SettingRowDeleteByConfirming,
            this.SettingItemRowDeleteByConfirming});
            this.SettingMenu.Name = "SettingMenu";
            this.SettingMenu.Size = new System.Drawing.Size(57, 20);
            this.SettingMenu.Text = "設定(&S)";
            // 
            // SettingMenuItemIniBuSetting
            // 
            this.CommandManager.SetCommandItem(this.SettingMenuItemIniBuSetting, this.CommandItemInitBuSetting);
            this.SettingMenuItemIniBuSetting.Name = "SettingMenuItemIniBuSetting";
            this.SettingMenuItemIniBuSetting.Size = new System.Drawing.Size(212, 22);
            this.SettingMenuItemIniBuSetting.Text = "入力事業の初期値設定(&I)...";
            // 
            // SettingMenuItemBuGroupChange
            // 
            this.CommandManager.SetCommandItem(this.SettingMenuItemBuGroupChange, this.CommandItemBuGroupChange);
            this.SettingMenuItemBuGroupChange.Name = "SettingMenuItemBuGroupChange";
            this.SettingMenuItemBuGroupChange.Size = new System.Drawing.Size(212, 22);
            this.SettingMenuItemBuGroupChange.Text = "所属拠点区分の変更(&B)...";
            // 
            // SettingSeparator
            // 
            this.CommandManager.SetCommandItem(this.SettingSeparator, null);
            this.SettingSeparator.Name = "SettingSeparator";
            this.SettingSeparator.Size = new System.Drawing.Size(209, 6);
            // 
            // SettingItemDetail
            // 
            this.CommandManager.SetCommandItem(this.SettingItemDetail, this.CommandDetail);
            this.SettingItemDetail.Enabled = false;
            this.SettingItemDetail.Name = "SettingItemDetail";
            this.SettingItemDetail.ShortcutKeys = System.Windows.Forms.Keys.F9;
            this.SettingItemDetail.Size = new System.Drawing.Size(212, 22);
            this.SettingItemDetail.Text = "詳細確認(&N)... ";
            // 
            // SettingSeparator2
            // 
            this.CommandManager.SetCommandItem(this.SettingSeparator2, null);
            this.SettingSeparator2.Name = "SettingSeparator2";
            this.SettingSeparator2.Size = new System.Drawing.Size(209, 6);
            // 
            // SettingMenuItemAuto
            // 
            this.CommandManager.SetCommandItem(this.SettingMenuItemAuto, this.CommandAuto);
            this.SettingMenuItemAuto.Name = "SettingMenuItemAuto";
            this.SettingMenuItemAuto.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Shift | System.Windows.Forms.Keys.F8)));
            this.SettingMenuItemAuto.Size = new System.Drawing.Size(212, 22);
            this.SettingMenuItemAuto.Text = "自動仕訳(&A)...";
            // 
            // SettingItemLabel
            // 
            this.CommandManager.SetCommandItem(this.SettingItemLabel, this.CommandLabel);
            this.SettingItemLabel.Enabled = false;
            this.SettingItemLabel.Name = "SettingItemLabel";
            this.SettingItemLabel.Size = new System.Drawing.Size(212, 22);
            this.SettingItemLabel.Text = "フセン(&L)...";
            // 
            // SettingSeparator4
            // 
            this.CommandManager.SetCommandItem(this.SettingSeparator4, this.CommandIntran);
            this.SettingSeparator4.Name = "SettingSeparator4";
            this.SettingSeparator4.Size = new System.Drawing.Size(209, 6);
            // 
            // SettingItemInTranSetting
            // 
            this.CommandManager.SetCommandItem(this.SettingItemInTranSetting, this.CommandIntran);
            this.SettingItemInTranSetting.Enabled = false;
            this.SettingItemInTranSetting.Name = "SettingItemInTranSetting";
            this.SettingItemInTranSetting.Size = new System.Drawing.Size(212, 22);
            this.SettingItemInTranSetting.Text = "内部取引区分の設定(&I)...";
            // 
            // SettingItemTax
            // 
            this.CommandManager.SetCommandItem(this.SettingItemTax, null);
            this.SettingItemTax.Name = "SettingItemTax";
            this.SettingItemTax.Size = new System.Drawing.Size(209, 6);
            // 
            // SettingMenuItemTax
            // 
            this.CommandManager.SetCommandItem(this.SettingMenuItemTax, this.CommandTax);
            this.SettingMenuItemTax.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.SettingMenuTaxMenuItemDrNo,
            this.SettingMenuTaxMenuItemDrIn,
            this.SettingMenuTaxMenuItemDrOut,
            this.SettingMenuTaxMenuItemCrNo,
            this.SettingMenuTaxMenuItemCrIn,
            this.SettingMenuTaxMenuItemCrOut});
            this.SettingMenuItemTax.Name = "SettingMenuItemTax";
            this.SettingMenuItemTax.Size = new System.Drawing.Size(212, 22);
            this.SettingMenuItemTax.Text = "税計算(&T)";
            // 
            // SettingMenuTaxMenuItemDrNo
            // 
            this.CommandManager.SetCommandItem(this.SettingMenuTaxMenuItemDrNo, this.CommandTaxDrNo);
            this.SettingMenuTaxMenuItemDrNo.Name = "SettingMenuTaxMenuItemDrNo";
            this.SettingMenuTaxMenuItemDrNo.Size = new System.Drawing.Size(198, 22);
            this.SettingMenuTaxMenuItemDrNo.Text = "借方 - 税計算しない(&D)";
            // 
            // SettingMenuTaxMenuItemDrIn
            // 
            this.CommandManager.SetCommandItem(this.SettingMenuTaxMenuItemDrIn, this.CommandTaxDrIn);
            this.SettingMenuTaxMenuItemDrIn.Name = "SettingMenuTaxMenuItemDrIn";
            this.SettingMenuTaxMenuItemDrIn.Size = new System.Drawing.Size(198, 22);
            this.SettingMenuTaxMenuItemDrIn.Text = "借方 - 内税自動計算(&J)";
            // 
            // SettingMenuTaxMenuItemDrOut
            // 
            this.CommandManager.SetCommandItem(this.SettingMenuTaxMenuItemDrOut, this.CommandTaxDrOut);
            this.SettingMenuTaxMenuItemDrOut.Name = "SettingMenuTaxMenuItemDrOut";
            this.SettingMenuTaxMenuItemDrOut.Size = new System.Drawing.Size(198, 22);
            this.SettingMenuTaxMenuItemDrOut.Text = "借方 - 外税自動計算(&L)";
            // 
            // SettingMenuTaxMenuItemCrNo
            // 
            this.CommandManager.SetCommandItem(this.SettingMenuTaxMenuItemCrNo, this.CommandTaxCrNo);
            this.SettingMenuTaxMenuItemCrNo.Name = "SettingMenuTaxMenuItemCrNo";
            this.SettingMenuTaxMenuItemCrNo.Size = new System.Drawing.Size(198, 22);
            this.SettingMenuTaxMenuItemCrNo.Text = "貸方 - 税計算しない(&E)";
            // 
            // SettingMenuTaxMenuItemCrIn
            // 
            this.CommandManager.SetCommandItem(this.SettingMenuTaxMenuItemCrIn, this.CommandTaxCrIn);
            this.SettingMenuTaxMenuItemCrIn.Name = "SettingMenuTaxMenuItemCrIn";
            this.SettingMenuTaxMenuItemCrIn.Size = new System.Drawing.Size(198, 22);
            this.SettingMenuTaxMenuItemCrIn.Text = "貸方 - 内税自動計算(&I)";
            // 
            // SettingMenuTaxMenuItemCrOut
            // 
            this.CommandManager.SetCommandItem(this.SettingMenuTaxMenuItemCrOut, this.CommandTaxCrOut);
            this.SettingMenuTaxMenuItemCrOut.Name = "SettingMenuTaxMenuItemCrOut";
            this.SettingMenuTaxMenuItemCrOut.Size = new System.Drawing.Size(198, 22);
            this.SettingMenuTaxMenuItemCrOut.Text = "貸方 - 外税自動計算(&O)";
            // 
            // SettingRowDeleteByConfirming
            // 
            this.CommandManager.SetCommandItem(this.SettingRowDeleteByConfirming, null);
            this.SettingRowDeleteByConfirming.Name = "SettingRowDeleteByConfirming";
            this.SettingRowDeleteByConfirming.Size = new System.Drawing.Size(209, 6);
            // 
            // SettingItemRowDeleteByConfirming
            // 
            this.CommandManager.SetCommandItem(this.SettingItemRowDeleteByConfirming, this.CommandRowDeleteByConfirming);
            this.SettingItemRowDeleteByConfirming.Name = "SettingItemRowDeleteByConfirming";
            this.SettingItemRowDeleteByConfirming.Size = new System.Drawing.Size(212, 22);
            this.SettingItemRowDeleteByConfirming.Text = "行削除確認(&D)";
            // 
            // ViewMenu
            // 
            this.CommandManager.SetCommandItem(this.ViewMenu, null);
            this.ViewMenu.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ViewItemActiveMenu});
            this.ViewMenu.Name = "ViewMenu";
            this.ViewMenu.Size = new System.Drawing.Size(58, 20);
            this.ViewMenu.Text = "表示(&V)";
            // 
            // ViewItemActiveMenu
            // 
            this.CommandManager.SetCommandItem(this.ViewItemActiveMenu, this.CommandActiveMenu);
            this.ViewItemActiveMenu.Name = "ViewItemActiveMenu";
            this.ViewItemActiveMenu.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Shift | System.Windows.Forms.Keys.F4)));
            this.ViewItemActiveMenu.Size = new System.Drawing.Size(177, 22);
            this.ViewItemActiveMenu.Text = "メニュー(&M)";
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
            // ToolBar
            // 
            this.ToolBar.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.ToolBar.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ToolItemClose,
            this.ToolItemExecuteSeparator,
            this.ToolItemExecute,
            this.ToolItemConditionSeparator,
            this.ToolItemCondition,
            this.ToolItemTotal,
            this.ToolItemNextPreviousSeparator,
            this.ToolButtonPreviousDealData,
            this.ToolButtonNextDealData,
            this.ToolItemDeleteSeparator,
            this.ToolStripButtonInsert,
            this.ToolItemRowDelete,
            this.ToolItemDisplayLineModeSeparator,
            this.ToolStripDropDownTransmitDiv,
            this.ToolItemDetailSeparator,
            this.ToolItemDetail,
            this.ToolItemTaxSeparator,
            this.ToolStripDropDownButtonTax,
            this.ToolItemAutoSeparator,
            this.ToolItemButtonAuto,
            this.ToolItemLabelSeparator,
            this.ToolItemLabel,
            this.ToolItemIntranSeparator,
            this.ToolItemButtonInTran,
            this.ToolItemHelpSeparator,
            this.ToolItemHelp});
            this.ToolBar.Location = new System.Drawing.Point(0, 24);
            this.ToolBar.Name = "ToolBar";
            this.ToolBar.Size = new System.Drawing.Size(1138, 42);
            this.ToolBar.TabIndex = 8;
            this.ToolBar.Text = "toolStrip1";
            this.ToolBar.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Control_MouseUp);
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
            // ToolItemExecuteSeparator
            // 
            this.CommandManager.SetCommandItem(this.ToolItemExecuteSeparator, null);
            this.ToolItemExecuteSeparator.Name = "ToolItemExecuteSeparator";
            this.ToolItemExecuteSeparator.Size = new System.Drawing.Size(6, 42);
            // 
            // ToolItemExecute
            // 
            this.CommandManager.SetCommandItem(this.ToolItemExecute, this.CommandExecute);
            this.ToolItemExecute.Image = global::TORMETO.Acc.Client.Journal.Properties.Resources.File_実行;
            this.ToolItemExecute.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.ToolItemExecute.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.ToolItemExecute.Name = "ToolItemExecute";
            this.ToolItemExecute.Size = new System.Drawing.Size(35, 39);
            this.ToolItemExecute.Text = "実行";
            this.ToolItemExecute.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            // 
            // ToolItemConditionSeparator
            // 
            this.CommandManager.SetCommandItem(this.ToolItemConditionSeparator, null);
            this.ToolItemConditionSeparator.Name = "ToolItemConditionSeparator";
            this.ToolItemConditionSeparator.Size = new System.Drawing.Size(6, 42);
            // 
            // ToolItemCondition
            // 
            this.CommandManager.SetCommandItem(this.ToolItemCondition, this.CommandCondition);
            this.ToolItemCondition.Image = global::TORMETO.Acc.Client.Journal.Properties.Resources.Calc_条件;
            this.ToolItemCondition.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.ToolItemCondition.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.ToolItemCondition.Name = "ToolItemCondition";
            this.ToolItemCondition.Size = new System.Drawing.Size(59, 39);
            this.ToolItemCondition.Text = "集計条件";
            this.ToolItemCondition.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            // 
            // ToolItemTotal
            // 
            this.CommandManager.SetCommandItem(this.ToolItemTotal, this.CommandTotal);
            this.ToolItemTotal.Image = global::TORMETO.Acc.Client.Journal.Properties.Resources.Edit_最新;
            this.ToolItemTotal.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.ToolItemTotal.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.ToolItemTotal.Name = "ToolItemTotal";
            this.ToolItemTotal.Size = new System.Drawing.Size(38, 39);
            this.ToolItemTotal.Text = "最新 ";
            this.ToolItemTotal.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            // 
            // ToolItemNextPreviousSeparator
            // 
            this.CommandManager.SetCommandItem(this.ToolItemNextPreviousSeparator, null);
            this.ToolItemNextPreviousSeparator.Name = "ToolItemNextPreviousSeparator";
            this.ToolItemNextPreviousSeparator.Size = new System.Drawing.Size(6, 42);
            // 
            // ToolButtonPreviousDealData
            // 
            this.CommandManager.SetCommandItem(this.ToolButtonPreviousDealData, this.CommandPreviousDealData);
            this.ToolButtonPreviousDealData.Enabled = false;
            this.ToolButtonPreviousDealData.Image = global::TORMETO.Acc.Client.Journal.Properties.Resources.Move_前伝票;
            this.ToolButtonPreviousDealData.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.ToolButtonPreviousDealData.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.ToolButtonPreviousDealData.Name = "ToolButtonPreviousDealData";
            this.ToolButtonPreviousDealData.Size = new System.Drawing.Size(47, 39);
            this.ToolButtonPreviousDealData.Text = "前取引";
            this.ToolButtonPreviousDealData.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            // 
            // ToolButtonNextDealData
            // 
            this.CommandManager.SetCommandItem(this.ToolButtonNextDealData, this.CommandNextDealData);
            this.ToolButtonNextDealData.Enabled = false;
            this.ToolButtonNextDealData.Image = global::TORMETO.Acc.Client.Journal.Properties.Resources.Move_次伝票;
            this.ToolButtonNextDealData.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.ToolButtonNextDealData.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.ToolButtonNextDealData.Name = "ToolButtonNextDealData";
            this.ToolButtonNextDealData.Size = new System.Drawing.Size(47, 39);
            this.ToolButtonNextDealData.Text = "次取引";
            this.ToolButtonNextDealData.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            // 
            // ToolItemDeleteSeparator
            // 
            this.CommandManager.SetCommandItem(this.ToolItemDeleteSeparator, null);
            this.ToolItemDeleteSeparator.Name = "ToolItemDeleteSeparator";
            this.ToolItemDeleteSeparator.Size = new System.Drawing.Size(6, 42);
            // 
            // ToolStripButtonInsert
            // 
            this.CommandManager.SetCommandItem(this.ToolStripButtonInsert, this.CommandRowInsert);
            this.ToolStripButtonInsert.Enabled = false;
            this.ToolStripButtonInsert.Image = global::TORMETO.Acc.Client.Journal.Properties.Resources.Edit_行挿入;
            this.ToolStripButtonInsert.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.ToolStripButtonInsert.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.ToolStripButtonInsert.Name = "ToolStripButtonInsert";
            this.ToolStripButtonInsert.Size = new System.Drawing.Size(47, 39);
            this.ToolStripButtonInsert.Text = "行挿入";
            this.ToolStripButtonInsert.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            // 
            // ToolItemRowDelete
            // 
            this.CommandManager.SetCommandItem(this.ToolItemRowDelete, this.CommandRowDelete);
            this.ToolItemRowDelete.Enabled = false;
            this.ToolItemRowDelete.Image = global::TORMETO.Acc.Client.Journal.Properties.Resources.Edit_行削除;
            this.ToolItemRowDelete.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.ToolItemRowDelete.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.ToolItemRowDelete.Name = "ToolItemRowDelete";
            this.ToolItemRowDelete.Size = new System.Drawing.Size(50, 39);
            this.ToolItemRowDelete.Text = "行削除 ";
            this.ToolItemRowDelete.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            // 
            // ToolItemDisplayLineModeSeparator
            // 
            this.CommandManager.SetCommandItem(this.ToolItemDisplayLineModeSeparator, null);
            this.ToolItemDisplayLineModeSeparator.Name = "ToolItemDisplayLineModeSeparator";
            this.ToolItemDisplayLineModeSeparator.Size = new System.Drawing.Size(6, 42);
            // 
            // ToolStripDropDownTransmitDiv
            // 
            this.CommandManager.SetCommandItem(this.ToolStripDropDownTransmitDiv, this.CommandTransmitDiv);
            this.ToolStripDropDownTransmitDiv.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ToolItemTransmit,
            this.ToolItemDoNotTransmit,
            this.ToolItemHaveTransmitted});
            this.ToolStripDropDownTransmitDiv.Enabled = false;
            this.ToolStripDropDownTransmitDiv.Image = global::TORMETO.Acc.Client.Journal.Properties.Resources.Calc_条件2;
            this.ToolStripDropDownTransmitDiv.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.ToolStripDropDownTransmitDiv.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.ToolStripDropDownTransmitDiv.Name = "ToolStripDropDownTransmitDiv";
            this.ToolStripDropDownTransmitDiv.Size = new System.Drawing.Size(68, 39);
            this.ToolStripDropDownTransmitDiv.Text = "転送区分";
            this.ToolStripDropDownTransmitDiv.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.ToolStripDropDownTransmitDiv.ToolTipText = "転送区分";
            // 
            // ToolItemTransmit
            // 
            this.CommandManager.SetCommandItem(this.ToolItemTransmit, this.CommandTransmit);
            this.ToolItemTransmit.Enabled = false;
            this.ToolItemTransmit.Name = "ToolItemTransmit";
            this.ToolItemTransmit.Size = new System.Drawing.Size(129, 22);
            this.ToolItemTransmit.Text = "転送する ";
            // 
            // ToolItemDoNotTransmit
            // 
            this.CommandManager.SetCommandItem(this.ToolItemDoNotTransmit, this.CommandDoNotTransmit);
            this.ToolItemDoNotTransmit.Enabled = false;
            this.ToolItemDoNotTransmit.Name = "ToolItemDoNotTransmit";
            this.ToolItemDoNotTransmit.Size = new System.Drawing.Size(129, 22);
            this.ToolItemDoNotTransmit.Text = "転送しない ";
            // 
            // ToolItemHaveTransmitted
            // 
            this.CommandManager.SetCommandItem(this.ToolItemHaveTransmitted, this.CommandHaveTransmitted);
            this.ToolItemHaveTransmitted.Enabled = false;
            this.ToolItemHaveTransmitted.Name = "ToolItemHaveTransmitted";
            this.ToolItemHaveTransmitted.Size = new System.Drawing.Size(129, 22);
            this.ToolItemHaveTransmitted.Text = "転送済み";
            // 
            // ToolItemDetailSeparator
            // 
            this.CommandManager.SetCommandItem(this.ToolItemDetailSeparator, null);
            this.ToolItemDetailSeparator.Name = "ToolItemDetailSeparator";
            this.ToolItemDetailSeparator.Size = new System.Drawing.Size(6, 42);
            // 
            // ToolItemDetail
            // 
            this.CommandManager.SetCommandItem(this.ToolItemDetail, this.CommandDetail);
            this.ToolItemDetail.Enabled = false;
            this.ToolItemDetail.Image = global::TORMETO.Acc.Client.Journal.Properties.Resources.Edit_詳細;
            this.ToolItemDetail.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.ToolItemDetail.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.ToolItemDetail.Name = "ToolItemDetail";
            this.ToolItemDetail.Size = new System.Drawing.Size(59, 39);
            this.ToolItemDetail.Text = "詳細確認";
            this.ToolItemDetail.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            // 
            // ToolItemTaxSeparator
            // 
            this.CommandManager.SetCommandItem(this.ToolItemTaxSeparator, null);
            this.ToolItemTaxSeparator.Name = "ToolItemTaxSeparator";
            this.ToolItemTaxSeparator.Size = new System.Drawing.Size(6, 42);
            // 
            // ToolStripDropDownButtonTax
            // 
            this.CommandManager.SetCommandItem(this.ToolStripDropDownButtonTax, this.CommandTax);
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
            this.CommandManager.SetCommandItem(this.ToolStripDropDownButtonTaxItemDrNo, this.CommandTaxDrNo);
            this.ToolStripDropDownButtonTaxItemDrNo.Name = "ToolStripDropDownButtonTaxItemDrNo";
            this.ToolStripDropDownButtonTaxItemDrNo.Size = new System.Drawing.Size(181, 22);
            this.ToolStripDropDownButtonTaxItemDrNo.Text = "借方 - 税計算しない";
            // 
            // ToolStripDropDownButtonTaxItemDrIn
            // 
            this.CommandManager.SetCommandItem(this.ToolStripDropDownButtonTaxItemDrIn, this.CommandTaxDrIn);
            this.ToolStripDropDownButtonTaxItemDrIn.Name = "ToolStripDropDownButtonTaxItemDrIn";
            this.ToolStripDropDownButtonTaxItemDrIn.Size = new System.Drawing.Size(181, 22);
            this.ToolStripDropDownButtonTaxItemDrIn.Text = "借方 - 内税自動計算";
            // 
            // ToolStripDropDownButtonTaxItemDrOut
            // 
            this.CommandManager.SetCommandItem(this.ToolStripDropDownButtonTaxItemDrOut, this.CommandTaxDrOut);
            this.ToolStripDropDownButtonTaxItemDrOut.Name = "ToolStripDropDownButtonTaxItemDrOut";
            this.ToolStripDropDownButtonTaxItemDrOut.Size = new System.Drawing.Size(181, 22);
            this.ToolStripDropDownButtonTaxItemDrOut.Text = "借方 - 外税自動計算";
            // 
            // ToolStripDropDownButtonTaxItemCrNo
            // 
            this.CommandManager.SetCommandItem(this.ToolStripDropDownButtonTaxItemCrNo, this.CommandTaxCrNo);
            this.ToolStripDropDownButtonTaxItemCrNo.Name = "ToolStripDropDownButtonTaxItemCrNo";
            this.ToolStripDropDownButtonTaxItemCrNo.Size = new System.Drawing.Size(181, 22);
            this.ToolStripDropDownButtonTaxItemCrNo.Text = "貸方 - 税計算しない";
            // 
            // ToolStripDropDownButtonTaxItemCrIn
            // 
            this.CommandManager.SetCommandItem(this.ToolStripDropDownButtonTaxItemCrIn, this.CommandTaxCrIn);
            this.ToolStripDropDownButtonTaxItemCrIn.Name = "ToolStripDropDownButtonTaxItemCrIn";
            this.ToolStripDropDownButtonTaxItemCrIn.Size = new System.Drawing.Size(181, 22);
            this.ToolStripDropDownButtonTaxItemCrIn.Text = "貸方 - 内税自動計算";
            // 
            // ToolStripDropDownButtonTaxItemCrOut
            // 
            this.CommandManager.SetCommandItem(this.ToolStripDropDownButtonTaxItemCrOut, this.CommandTaxCrOut);
            this.ToolStripDropDownButtonTaxItemCrOut.Name = "ToolStripDropDownButtonTaxItemCrOut";
            this.ToolStripDropDownButtonTaxItemCrOut.Size = new System.Drawing.Size(181, 22);
            this.ToolStripDropDownButtonTaxItemCrOut.Text = "貸方 - 外税自動計算";
            // 
            // ToolItemAutoSeparator
            // 
            this.CommandManager.SetCommandItem(this.ToolItemAutoSeparator, null);
            this.ToolItemAutoSeparator.Name = "ToolItemAutoSeparator";
            this.ToolItemAutoSeparator.Size = new System.Drawing.Size(6, 42);
            // 
            // ToolItemButtonAuto
            // 
            this.CommandManager.SetCommandItem(this.ToolItemButtonAuto, this.CommandAuto);
            this.ToolItemButtonAuto.Image = global::TORMETO.Acc.Client.Journal.Properties.Resources.Acc_自動仕訳;
            this.ToolItemButtonAuto.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.ToolItemButtonAuto.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.ToolItemButtonAuto.Name = "ToolItemButtonAuto";
            this.ToolItemButtonAuto.Size = new System.Drawing.Size(59, 39);
            this.ToolItemButtonAuto.Text = "自動仕訳";
            this.ToolItemButtonAuto.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            // 
            // ToolItemLabelSeparator
            // 
            this.CommandManager.SetCommandItem(this.ToolItemLabelSeparator, null);
            this.ToolItemLabelSeparator.Name = "ToolItemLabelSeparator";
            this.ToolItemLabelSeparator.Size = new System.Drawing.Size(6, 42);
            // 
            // ToolItemLabel
            // 
            this.CommandManager.SetCommandItem(this.ToolItemLabel, this.CommandLabel);
            this.ToolItemLabel.Enabled = false;
            this.ToolItemLabel.Image = global::TORMETO.Acc.Client.Journal.Properties.Resources.Attr_フセン;
            this.ToolItemLabel.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.ToolItemLabel.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.ToolItemLabel.Name = "ToolItemLabel";
            this.ToolItemLabel.Size = new System.Drawing.Size(38, 39);
            this.ToolItemLabel.Text = "フセン";
            this.ToolItemLabel.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            // 
            // ToolItemIntranSeparator
            // 
            this.CommandManager.SetCommandItem(this.ToolItemIntranSeparator, null);
            this.ToolItemIntranSeparator.Name = "ToolItemIntranSeparator";
            this.ToolItemIntranSeparator.Size = new System.Drawing.Size(6, 42);
            // 
            // ToolItemButtonInTran
            // 
            this.CommandManager.SetCommandItem(this.ToolItemButtonInTran, this.CommandIntran);
            this.ToolItemButtonInTran.Enabled = false;
            this.ToolItemButtonInTran.Image = global::TORMETO.Acc.Client.Journal.Properties.Resources.Acc_内部取引区分;
            this.ToolItemButtonInTran.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.ToolItemButtonInTran.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.ToolItemButtonInTran.Name = "ToolItemButtonInTran";
            this.ToolItemButtonInTran.Size = new System.Drawing.Size(59, 39);
            this.ToolItemButtonInTran.Text = "内部取引";
            this.ToolItemButtonInTran.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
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
            // FunctionItemPrevious
            // 
            this.CommandManager.SetCommandItem(this.FunctionItemPrevious, this.CommandPreviousDealData);
            this.FunctionItemPrevious.Enabled = false;
            this.FunctionItemPrevious.FunctionKey = TORMETO.Controls.FunctionKey.F2;
            this.FunctionItemPrevious.Tag = null;
            this.FunctionItemPrevious.Text = "前取引";
            this.FunctionItemPrevious.ToolTipText = "前取引";
            // 
            // FunctionItemNext
            // 
            this.CommandManager.SetCommandItem(this.FunctionItemNext, this.CommandNextDealData);
            this.FunctionItemNext.Enabled = false;
            this.FunctionItemNext.FunctionKey = TORMETO.Controls.FunctionKey.F3;
            this.FunctionItemNext.Tag = null;
            this.FunctionItemNext.Text = "次取引";
            this.FunctionItemNext.ToolTipText = "次取引";
            // 
            // FunctionItemAuto
            // 
            this.CommandManager.SetCommandItem(this.FunctionItemAuto, this.CommandAuto);
            this.FunctionItemAuto.FunctionKey = TORMETO.Controls.FunctionKey.F8;
            this.FunctionItemAuto.ModifierKeys = TORMETO.Controls.FunctionModifierKeys.Shift;
            this.FunctionItemAuto.Tag = null;
            this.FunctionItemAuto.Text = "自動仕訳";
            this.FunctionItemAuto.ToolTipText = "自動仕訳";
            // 
            // FunctionItemHelp
            // 
            this.CommandManager.SetCommandItem(this.FunctionItemHelp, this.CommandHelpContents);
            this.FunctionItemHelp.Tag = null;
            this.FunctionItemHelp.Text = "ﾍﾙﾌﾟ";
            this.FunctionItemHelp.ToolTipText = "ﾍﾙﾌﾟ";
            // 
            // FunctionItemCondition
            // 
            this.CommandManager.SetCommandItem(this.FunctionItemCondition, this.CommandCondition);
            this.FunctionItemCondition.FunctionKey = TORMETO.Controls.FunctionKey.F7;
            this.FunctionItemCondition.Tag = null;
            this.FunctionItemCondition.Text = "集計条件";
            this.FunctionItemCondition.ToolTipText = "集計条件";
            // 
            // FunctionItemExecute
            // 
            this.CommandManager.SetCommandItem(this.FunctionItemExecute, this.CommandExecute);
            this.FunctionItemExecute.FunctionKey = TORMETO.Controls.FunctionKey.F11;
            this.FunctionItemExecute.Tag = null;
            this.FunctionItemExecute.Text = "実行";
            this.FunctionItemExecute.ToolTipText = "実行";
            // 
            // FunctionItemClose
            // 
            this.CommandManager.SetCommandItem(this.FunctionItemClose, this.CommandClose);
            this.FunctionItemClose.FunctionKey = TORMETO.Controls.FunctionKey.F12;
            this.FunctionItemClose.Tag = null;
            this.FunctionItemClose.Text = "閉じる";
            // 
            // SelectedViewWorker
            // 
            this.SelectedViewWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(this.SelectedViewWorker_DoWork);
            this.SelectedViewWorker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.SelectedViewWorker_RunWorkerCompleted);
            // 
            // ContextMenuDenp
            // 
            this.ContextMenuDenp.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.ContextMenuDenp.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ContextItemTotal,
            this.ContextItemDenpDeleteSeparator,
            this.ContextItemRowInsert,
            this.ContextItemRowDelete,
            this.ContextItemDenpRowModeSeparator,
            this.ContextMenuItemLineCopy,
            this.ContextMenuItemLinePaste,
            this.ContextItemDenpLabelSeparator,
            this.ContextItemDenpLabel,
            this.ContextItemInTranSettingSeparator,
            this.ContextItemInTranSetting});
            this.ContextMenuDenp.Name = "ContextMenuDenp";
            this.ContextMenuDenp.Size = new System.Drawing.Size(184, 182);
            // 
            // ContextItemTotal
            // 
            this.CommandManager.SetCommandItem(this.ContextItemTotal, this.CommandTotal);
            this.ContextItemTotal.Name = "ContextItemTotal";
            this.ContextItemTotal.Size = new System.Drawing.Size(183, 22);
            this.ContextItemTotal.Text = "最新の情報に更新(&R) ";
            // 
            // ContextItemDenpDeleteSeparator
            // 
            this.CommandManager.SetCommandItem(this.ContextItemDenpDeleteSeparator, null);
            this.ContextItemDenpDeleteSeparator.Name = "ContextItemDenpDeleteSeparator";
            this.ContextItemDenpDeleteSeparator.Size = new System.Drawing.Size(180, 6);
            // 
            // ContextItemRowInsert
            // 
            this.CommandManager.SetCommandItem(this.ContextItemRowInsert, this.CommandRowInsert);
            this.ContextItemRowInsert.Enabled = false;
            this.ContextItemRowInsert.Name = "ContextItemRowInsert";
            this.ContextItemRowInsert.Size = new System.Drawing.Size(183, 22);
            this.ContextItemRowInsert.Text = "行挿入(&I)";
            // 
            // ContextItemRowDelete
            // 
            this.CommandManager.SetCommandItem(this.ContextItemRowDelete, this.CommandRowDelete);
            this.ContextItemRowDelete.Enabled = false;
            this.ContextItemRowDelete.Name = "ContextItemRowDelete";
            this.ContextItemRowDelete.Size = new System.Drawing.Size(183, 22);
            this.ContextItemRowDelete.Text = "行削除(&D) ";
            // 
            // ContextItemDenpRowModeSeparator
            // 
            this.CommandManager.SetCommandItem(this.ContextItemDenpRowModeSeparator, null);
            this.ContextItemDenpRowModeSeparator.Name = "ContextItemDenpRowModeSeparator";
            this.ContextItemDenpRowModeSeparator.Size = new System.Drawing.Size(180, 6);
            // 
            // ContextMenuItemLineCopy
            // 
            this.CommandManager.SetCommandItem(this.ContextMenuItemLineCopy, this.CommandRowCopy);
            this.ContextMenuItemLineCopy.Name = "ContextMenuItemLineCopy";
            this.ContextMenuItemLineCopy.Size = new System.Drawing.Size(183, 22);
            this.ContextMenuItemLineCopy.Text = "行コピー(&G)";
            // 
            // ContextMenuItemLinePaste
            // 
            this.CommandManager.SetCommandItem(this.ContextMenuItemLinePaste, this.CommandRowPaste);
            this.ContextMenuItemLinePaste.Name = "ContextMenuItemLinePaste";
            this.ContextMenuItemLinePaste.Size = new System.Drawing.Size(183, 22);
            this.ContextMenuItemLinePaste.Text = "行貼り付け(&E)";
            // 
            // ContextItemDenpLabelSeparator
            // 
            this.CommandManager.SetCommandItem(this.ContextItemDenpLabelSeparator, null);
            this.ContextItemDenpLabelSeparator.Name = "ContextItemDenpLabelSeparator";
            this.ContextItemDenpLabelSeparator.Size = new System.Drawing.Size(180, 6);
            // 
            // ContextItemDenpLabel
            // 
            this.CommandManager.SetCommandItem(this.ContextItemDenpLabel, this.CommandLabel);
            this.ContextItemDenpLabel.Enabled = false;
            this.ContextItemDenpLabel.Name = "ContextItemDenpLabel";
            this.ContextItemDenpLabel.Size = new System.Drawing.Size(183, 22);
            this.ContextItemDenpLabel.Text = "フセン(&L)...";
            // 
            // ContextItemInTranSettingSeparator
            // 
            this.CommandManager.SetCommandItem(this.ContextItemInTranSettingSeparator, null);
            this.ContextItemInTranSettingSeparator.Name = "ContextItemDenpRowModeSeparator";
            this.ContextItemInTranSettingSeparator.Size = new System.Drawing.Size(180, 6);
            // 
            // ContextItemInTranSetting
            // 
            this.CommandManager.SetCommandItem(this.ContextItemInTranSetting, this.CommandIntran);
            this.ContextItemInTranSetting.Enabled = false;
            this.ContextItemInTranSetting.Name = "ContextItemInTranSetting";
            this.ContextItemInTranSetting.Size = new System.Drawing.Size(212, 22);
            this.ContextItemInTranSetting.Text = "内部取引区分の設定(&I)...";
            // 
            // ContextListItemTotal
            // 
            this.CommandManager.SetCommandItem(this.ContextListItemTotal, this.CommandTotal);
            this.ContextListItemTotal.Name = "ContextListItemTotal";
            this.ContextListItemTotal.Size = new System.Drawing.Size(183, 22);
            this.ContextListItemTotal.Text = "最新の情報に更新(&R) ";
            // 
            // toolStripSeparator3
            // 
            this.CommandManager.SetCommandItem(this.toolStripSeparator3, null);
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(180, 6);
            // 
            // ContextItemDenpTransmitDiv
            // 
            this.CommandManager.SetCommandItem(this.ContextItemDenpTransmitDiv, this.CommandTransmitDiv);
            this.ContextItemDenpTransmitDiv.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ContextItemTransmit,
            this.ContextItemDoNotTransmit,
            this.ContextItemHaveTransmitted});
            this.ContextItemDenpTransmitDiv.Enabled = false;
            this.ContextItemDenpTransmitDiv.Name = "ContextItemDenpTransmitDiv";
            this.ContextItemDenpTransmitDiv.Size = new System.Drawing.Size(183, 22);
            this.ContextItemDenpTransmitDiv.Text = "転送区分(&K) ";
            // 
            // ContextItemTransmit
            // 
            this.CommandManager.SetCommandItem(this.ContextItemTransmit, this.CommandTransmit);
            this.ContextItemTransmit.Enabled = false;
            this.ContextItemTransmit.Name = "ContextItemTransmit";
            this.ContextItemTransmit.Size = new System.Drawing.Size(129, 22);
            this.ContextItemTransmit.Text = "転送する ";
            // 
            // ContextItemDoNotTransmit
            // 
            this.CommandManager.SetCommandItem(this.ContextItemDoNotTransmit, this.CommandDoNotTransmit);
            this.ContextItemDoNotTransmit.Enabled = false;
            this.ContextItemDoNotTransmit.Name = "ContextItemDoNotTransmit";
            this.ContextItemDoNotTransmit.Size = new System.Drawing.Size(129, 22);
            this.ContextItemDoNotTransmit.Text = "転送しない ";
            // 
            // ContextItemHaveTransmitted
            // 
            this.CommandManager.SetCommandItem(this.ContextItemHaveTransmitted, this.CommandHaveTransmitted);
            this.ContextItemHaveTransmitted.Enabled = false;
            this.ContextItemHaveTransmitted.Name = "ContextItemHaveTransmitted";
            this.ContextItemHaveTransmitted.Size = new System.Drawing.Size(129, 22);
            this.ContextItemHaveTransmitted.Text = "転送済み ";
            // 
            // ContextMenuList
            // 
            this.ContextMenuList.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ContextListItemTotal,
            this.toolStripSeparator3,
            this.ContextItemDenpTransmitDiv});
            this.ContextMenuList.Name = "ContextMenuList";
            this.ContextMenuList.Size = new System.Drawing.Size(184, 54);
            // 
            // AmountBreakdownButton
            // 
            this.AmountBreakdownButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.CommandManager.SetCommandItem(this.AmountBreakdownButton, this.CommandAmountBreakdown);
            this.AmountBreakdownButton.Location = new System.Drawing.Point(138, 24);
            this.AmountBreakdownButton.Margin = new System.Windows.Forms.Padding(0, 3, 0, 0);
            this.AmountBreakdownButton.MaxTextLength = 16;
            this.AmountBreakdownButton.Name = "AmountBreakdownButton";
            this.AmountBreakdownButton.Size = new System.Drawing.Size(96, 22);
            this.AmountBreakdownButton.TabIndex = 17;
            this.AmountBreakdownButton.Text = "金額の内訳(&D)...";
            this.AmountBreakdownButton.UseVisualStyleBackColor = true;
            this.AmountBreakdownButton.Click += new System.EventHandler(this.ShowAmountBreakdownDialog);
            // 
            // CommandItemRef
            // 
            this.CommandItemRef.CommandItemType = TORMETO.Controls.CommandItemType.Reference;
            this.CommandItemRef.CommandName = "Reference";
            this.CommandItemRef.Enabled = false;
            // 
            // CommandHelpKeyword
            // 
            this.CommandHelpKeyword.CommandItemType = TORMETO.Controls.CommandItemType.HelpKeyword;
            this.CommandHelpKeyword.CommandName = "HelpKeyword";
            // 
            // CommandHelpSearch
            // 
            this.CommandHelpSearch.CommandItemType = TORMETO.Controls.CommandItemType.HelpSearch;
            this.CommandHelpSearch.CommandName = "HelpSearch";
            // 
            // CommandHelpContents
            // 
            this.CommandHelpContents.CommandItemType = TORMETO.Controls.CommandItemType.HelpContents;
            this.CommandHelpContents.CommandName = "HelpContents";
            // 
            // CommandRemarks
            // 
            this.CommandRemarks.CommandName = "Remarks";
            this.CommandRemarks.Enabled = false;
            // 
            // CommandLabel
            // 
            this.CommandLabel.CommandName = "Label";
            this.CommandLabel.Enabled = false;
            // 
            // CommandIntran
            // 
            this.CommandIntran.CommandName = "Intran";
            this.CommandIntran.Enabled = false;
            // 
            // CommandChange
            // 
            this.CommandChange.CommandName = "Change";
            // 
            // CommandAllSelect
            // 
            this.CommandAllSelect.CommandName = "AllSelect";
            // 
            // CommandRowCopy
            // 
            this.CommandRowCopy.CommandName = "RowCopy";
            // 
            // CommandRowPaste
            // 
            this.CommandRowPaste.CommandName = "RowPaste";
            // 
            // CommandAuto
            // 
            this.CommandAuto.CommandName = "Auto";
            // 
            // CommandSwitch
            // 
            this.CommandSwitch.CommandName = "Switch";
            // 
            // CommandCopy
            // 
            this.CommandCopy.CommandItemType = TORMETO.Controls.CommandItemType.Copy;
            this.CommandCopy.CommandName = "Copy";
            this.CommandCopy.Enabled = false;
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
            // CommandModify
            // 
            this.CommandModify.CommandName = "Modify";
            this.CommandModify.Enabled = false;
            // 
            // CommandTotal
            // 
            this.CommandTotal.CommandName = "Total";
            // 
            // CommandCondition
            // 
            this.CommandCondition.CommandName = "Condition";
            // 
            // CommandClose
            // 
            this.CommandClose.CommandName = "Close";
            // 
            // CommandExecute
            // 
            this.CommandExecute.CommandName = "Execute";
            // 
            // CommandDisplayAllRow
            // 
            this.CommandDisplayAllRow.Checked = true;
            this.CommandDisplayAllRow.CommandName = "DisplayAllRow";
            this.CommandDisplayAllRow.Enabled = false;
            // 
            // CommandDisplayExecuteRow
            // 
            this.CommandDisplayExecuteRow.CommandName = "DisplayExecuteRow";
            this.CommandDisplayExecuteRow.Enabled = false;
            // 
            // CommandDisplayNoExecuteRow
            // 
            this.CommandDisplayNoExecuteRow.CommandName = "DisplayNoExecuteRow";
            this.CommandDisplayNoExecuteRow.Enabled = false;
            // 
            // CommandActiveMenu
            // 
            this.CommandActiveMenu.CommandName = "ActiveMenu";
            // 
            // CommandPreviousDealData
            // 
            this.CommandPreviousDealData.CommandName = "PreviousDealData";
            this.CommandPreviousDealData.Enabled = false;
            // 
            // CommandNextDealData
            // 
            this.CommandNextDealData.CommandName = "NextDealData";
            this.CommandNextDealData.Enabled = false;
            // 
            // CommandRowDelete
            // 
            this.CommandRowDelete.CommandName = "RowDelete";
            this.CommandRowDelete.Enabled = false;
            // 
            // CommandRowDeleteByConfirming
            // 
            this.CommandRowDeleteByConfirming.CommandName = "RowDeleteByConfirming";
            // 
            // CommandRowInsert
            // 
            this.CommandRowInsert.CommandName = "RowInsert";
            this.CommandRowInsert.Enabled = false;
            // 
            // CommandTransmitDiv
            // 
            this.CommandTransmitDiv.CommandName = "TransmitDiv";
            this.CommandTransmitDiv.Enabled = false;
            // 
            // CommandTransmit
            // 
            this.CommandTransmit.CommandName = "Transmit";
            this.CommandTransmit.Enabled = false;
            // 
            // CommandDoNotTransmit
            // 
            this.CommandDoNotTransmit.CommandName = "DoNotTransmit";
            this.CommandDoNotTransmit.Enabled = false;
            // 
            // CommandHaveTransmitted
            // 
            this.CommandHaveTransmitted.CommandName = "HaveTransmitted";
            this.CommandHaveTransmitted.Enabled = false;
            // 
            // CommandItemInitBuSetting
            // 
            this.CommandItemInitBuSetting.CommandName = "InitBuSetting";
            // 
            // CommandItemBuGroupChange
            // 
            this.CommandItemBuGroupChange.CommandName = "BuGroupChange";
            // 
            // CommandDetail
            // 
            this.CommandDetail.CommandName = "Detail";
            this.CommandDetail.Enabled = false;
            // 
            // CommandOkDenp
            // 
            this.CommandOkDenp.Checked = true;
            this.CommandOkDenp.CommandName = "OkDenp";
            // 
            // CommandTotalCompany
            // 
            this.CommandTotalCompany.CommandName = "TotalCompany";
            // 
            // CommandHappendDate
            // 
            this.CommandHappendDate.CommandName = "HappendDate";
            // 
            // CommandNumber
            // 
            this.CommandNumber.CommandName = "Number";
            // 
            // CommandNull
            // 
            this.CommandNull.Checked = true;
            this.CommandNull.CommandName = "Null";
            // 
            // CommandSelectJournal
            // 
            this.CommandSelectJournal.CommandName = "SelectJournal";
            // 
            // CommandAmountBreakdown
            // 
            this.CommandAmountBreakdown.CommandName = "AmountBreakdown";
            // 
            // CommandStatusMessage
            // 
            this.CommandStatusMessage.CommandName = "StatusMessage";
            this.CommandStatusMessage.Visible = false;
            // 
            // CommandStatusListItemCount
            // 
            this.CommandStatusListItemCount.CommandName = "StatusListItemCount";
            this.CommandStatusListItemCount.Visible = false;
            // 
            // CommandManager
            // 
            this.CommandManager.CommandItems.AddRange(new TORMETO.Controls.TormetoCommandItem[] {
            this.CommandClose,
            this.CommandCondition,
            this.CommandTotal,
            this.CommandModify,
            this.CommandCopy,
            this.CommandRowCopy,
            this.CommandRowPaste,
            this.CommandItemCut,
            this.CommandItemCopy,
            this.CommandItemRef,
            this.CommandItemPaste,
            this.CommandAllSelect,
            this.CommandTax,
            this.CommandTaxDrNo,
            this.CommandTaxDrIn,
            this.CommandTaxDrOut,
            this.CommandTaxCrNo,
            this.CommandTaxCrIn,
            this.CommandTaxCrOut,
            this.CommandAuto,
            this.CommandSwitch,
            this.CommandAllSelect,
            this.CommandExecute,
            this.CommandChange,
            this.CommandLabel,
            this.CommandIntran,
            this.CommandRemarks,
            this.CommandHelpContents,
            this.CommandHelpSearch,
            this.CommandHelpKeyword,
            this.CommandActiveMenu,
            this.CommandDisplayAllRow,
            this.CommandDisplayExecuteRow,
            this.CommandDisplayNoExecuteRow,
            this.CommandNextDealData,
            this.CommandPreviousDealData,
            this.CommandRowInsert,
            this.CommandRowDelete,
            this.CommandRowDeleteByConfirming,
            this.CommandTransmitDiv,
            this.CommandTransmit,
            this.CommandDoNotTransmit,
            this.CommandHaveTransmitted,
            this.CommandItemInitBuSetting,
            this.CommandItemBuGroupChange,
            this.CommandDetail,
            this.CommandOkDenp,
            this.CommandTotalCompany,
            this.CommandHappendDate,
            this.CommandNumber,
            this.CommandNull,
            this.CommandSelectJournal,
            this.CommandAmountBreakdown,
            this.CommandStatusMessage,
            this.CommandStatusListItemCount,
            this.CommandViewListResize});
            this.CommandManager.Parent = this;
            this.CommandManager.Command += new System.EventHandler<TORMETO.Controls.CommandItemEventArgs>(this.CommandManager_Command);
            this.CommandManager.UpdateCommandUI += new System.EventHandler<TORMETO.Controls.CommandItemEventArgs>(this.CommandManager_UpdateCommandUI);
            // 
            // CommandViewListResize
            // 
            this.CommandViewListResize.CommandName = "ViewListResize";
            this.CommandViewListResize.Visible = false;
            // 
            // FunctionItemSwitch
            // 
            this.CommandManager.SetCommandItem(this.FunctionItemSwitch, this.CommandSwitch);
            this.FunctionItemSwitch.FunctionKey = TORMETO.Controls.FunctionKey.F4;
            this.FunctionItemSwitch.Tag = null;
            this.FunctionItemSwitch.Text = "切替";
            this.FunctionItemSwitch.ToolTipText = "切替";
            // 
            // FunctionItemDetail
            // 
            this.CommandManager.SetCommandItem(this.FunctionItemDetail, this.CommandDetail);
            this.FunctionItemDetail.Enabled = false;
            this.FunctionItemDetail.FunctionKey = TORMETO.Controls.FunctionKey.F9;
            this.FunctionItemDetail.Tag = null;
            this.FunctionItemDetail.Text = "詳細確認";
            this.FunctionItemDetail.ToolTipText = "詳細確認";
            // 
            // FunctionItemMenu
            // 
            this.CommandManager.SetCommandItem(this.FunctionItemMenu, this.CommandActiveMenu);
            this.FunctionItemMenu.FunctionKey = TORMETO.Controls.FunctionKey.F4;
            this.FunctionItemMenu.ModifierKeys = TORMETO.Controls.FunctionModifierKeys.Shift;
            this.FunctionItemMenu.Tag = null;
            this.FunctionItemMenu.Text = "ﾒﾆｭｰ";
            this.FunctionItemMenu.ToolTipText = "ﾒﾆｭｰ";
            // 
            // FunctionItemTotal
            // 
            this.CommandManager.SetCommandItem(this.FunctionItemTotal, this.CommandTotal);
            this.FunctionItemTotal.FunctionKey = TORMETO.Controls.FunctionKey.F5;
            this.FunctionItemTotal.Tag = null;
            this.FunctionItemTotal.Text = "最新";
            this.FunctionItemTotal.ToolTipText = "最新";
            // 
            // FunctionItemReference
            // 
            this.CommandManager.SetCommandItem(this.FunctionItemReference, this.CommandItemRef);
            this.FunctionItemReference.Enabled = false;
            this.FunctionItemReference.FunctionKey = TORMETO.Controls.FunctionKey.F8;
            this.FunctionItemReference.Tag = null;
            this.FunctionItemReference.Text = "参照";
            this.FunctionItemReference.ToolTipText = "参照";
            // 
            // ButtonAllSelect
            // 
            this.ButtonAllSelect.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.CommandManager.SetCommandItem(this.ButtonAllSelect, null);
            this.ButtonAllSelect.Enabled = false;
            this.ButtonAllSelect.Location = new System.Drawing.Point(0, 0);
            this.ButtonAllSelect.Margin = new System.Windows.Forms.Padding(0, 0, 3, 0);
            this.ButtonAllSelect.Name = "ButtonAllSelect";
            this.ButtonAllSelect.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.ButtonAllSelect.Size = new System.Drawing.Size(72, 22);
            this.ButtonAllSelect.TabIndex = 3;
            this.ButtonAllSelect.Text = "全選択(&B)";
            this.ButtonAllSelect.UseVisualStyleBackColor = true;
            this.ButtonAllSelect.Click += new System.EventHandler(this.ButtonAllSelect_Click);
            // 
            // ButtonAllCancel
            // 
            this.ButtonAllCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.CommandManager.SetCommandItem(this.ButtonAllCancel, null);
            this.ButtonAllCancel.Enabled = false;
            this.ButtonAllCancel.Location = new System.Drawing.Point(74, 0);
            this.ButtonAllCancel.Name = "ButtonAllCancel";
            this.ButtonAllCancel.Size = new System.Drawing.Size(72, 22);
            this.ButtonAllCancel.TabIndex = 4;
            this.ButtonAllCancel.Text = "全解除(&C)";
            this.ButtonAllCancel.UseVisualStyleBackColor = true;
            this.ButtonAllCancel.Click += new System.EventHandler(this.ButtonAllCancel_Click);
            // 
            // SelectButton
            // 
            this.CommandManager.SetCommandItem(this.SelectButton, this.CommandSelectJournal);
            this.TormetoFlowLayoutPanel.SetFlowBreak(this.SelectButton, true);
            this.SelectButton.Location = new System.Drawing.Point(138, 0);
            this.SelectButton.MaxTextLength = 16;
            this.SelectButton.Name = "SelectButton";
            this.SelectButton.Size = new System.Drawing.Size(96, 22);
            this.SelectButton.TabIndex = 13;
            this.SelectButton.Text = "仕訳選択(&J)...";
            this.SelectButton.UseVisualStyleBackColor = true;
            this.SelectButton.Click += new System.EventHandler(this.SelectButton_Click);
            // 
            // FunctionBar
            // 
            this.FunctionBar.Commands.AddRange(new TORMETO.Controls.TormetoFunctionCommand[] {
            this.FunctionItemHelp,
            this.FunctionItemDetail,
            this.FunctionItemPrevious,
            this.FunctionItemNext,
            this.FunctionItemSwitch,
            this.FunctionItemAuto,
            this.FunctionItemMenu,
            this.FunctionItemTotal,
            this.FunctionItemCondition,
            this.FunctionItemReference,
            this.FunctionItemExecute,
            this.FunctionItemClose});
            this.FunctionBar.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.FunctionBar.Location = new System.Drawing.Point(0, 575);
            this.FunctionBar.Name = "FunctionBar";
            this.FunctionBar.Size = new System.Drawing.Size(1138, 24);
            this.FunctionBar.TabIndex = 26;
            this.FunctionBar.TabStop = false;
            this.FunctionBar.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Control_MouseUp);
            // 
            // SplitContainer
            // 
            this.SplitContainer.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.SplitContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.SplitContainer.Location = new System.Drawing.Point(0, 110);
            this.SplitContainer.Margin = new System.Windows.Forms.Padding(3, 0, 3, 3);
            this.SplitContainer.Name = "SplitContainer";
            this.SplitContainer.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // SplitContainer.Panel1
            // 
            this.SplitContainer.Panel1.Controls.Add(this.BorderLine);
            this.SplitContainer.Panel1.Controls.Add(this.TableLayoutPanel);
            this.SplitContainer.Panel1.Padding = new System.Windows.Forms.Padding(12, 6, 12, 12);
            this.SplitContainer.Panel1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Control_MouseUp);
            this.SplitContainer.Panel1.MouseLeave += new System.EventHandler(this.Control_MouseSuspendStart);
            this.SplitContainer.Panel1.MouseMove += new System.Windows.Forms.MouseEventHandler(this.Control_MouseSuspendEnd);
            this.SplitContainer.Panel1MinSize = 185;
            // 
            // SplitContainer.Panel2
            // 
            this.SplitContainer.Panel2.AllowDrop = true;
            this.SplitContainer.Panel2.Controls.Add(this.TableDenp);
            this.SplitContainer.Panel2.Controls.Add(this.PanelDenpInfo);
            this.SplitContainer.Panel2.Padding = new System.Windows.Forms.Padding(12, 6, 12, 12);
            this.SplitContainer.Panel2.DragDrop += new System.Windows.Forms.DragEventHandler(this.SplitContainer_Panel2_DragDrop);
            this.SplitContainer.Panel2.DragEnter += new System.Windows.Forms.DragEventHandler(this.SplitContainer_Panel2_DragEnter);
            this.SplitContainer.Panel2.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Control_MouseUp);
            this.SplitContainer.Panel2.MouseLeave += new System.EventHandler(this.Control_MouseSuspendStart);
            this.SplitContainer.Panel2.MouseMove += new System.Windows.Forms.MouseEventHandler(this.Control_MouseSuspendEnd);
            this.SplitContainer.Panel2MinSize = 50;
            this.SplitContainer.Size = new System.Drawing.Size(1138, 465);
            this.SplitContainer.SplitterDistance = 192;
            this.SplitContainer.SplitterWidth = 3;
            this.SplitContainer.TabIndex = 28;
            this.SplitContainer.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Control_MouseUp);
            // 
            // BorderLine
            // 
            this.BorderLine.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.BorderLine.Location = new System.Drawing.Point(13, 149);
            this.BorderLine.Name = "BorderLine";
            this.BorderLine.Size = new System.Drawing.Size(1052, 4);
            this.BorderLine.TabIndex = 5;
            this.BorderLine.TabStop = false;
            // 
            // TableLayoutPanel
            // 
            this.TableLayoutPanel.ColumnCount = 1;
            this.TableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.TableLayoutPanel.Controls.Add(this.ViewList, 0, 1);
            this.TableLayoutPanel.Controls.Add(this.PanelButton, 0, 0);
            this.TableLayoutPanel.Controls.Add(this.FlowLayoutPanelButtonAlls, 0, 2);
            this.TableLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.TableLayoutPanel.Location = new System.Drawing.Point(12, 6);
            this.TableLayoutPanel.Margin = new System.Windows.Forms.Padding(0);
            this.TableLayoutPanel.Name = "TableLayoutPanel";
            this.TableLayoutPanel.RowCount = 3;
            this.TableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.TableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.TableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.TableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.TableLayoutPanel.Size = new System.Drawing.Size(1114, 174);
            this.TableLayoutPanel.TabIndex = 19;
            // 
            // ViewList
            // 
            this.ViewList.AutoScrollMargin = new System.Drawing.Size(500, 0);
            this.ViewList.ContextMenu = null;
            this.ViewList.ContextMenuStrip = this.ContextMenuList;
            this.ViewList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ViewList.HeadContextMenu = null;
            this.ViewList.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.ViewList.InputFrameMode = true;
            this.ViewList.Location = new System.Drawing.Point(0, 26);
            this.ViewList.Margin = new System.Windows.Forms.Padding(0);
            this.ViewList.Name = "ViewList";
            this.ViewList.SelectColumnsMode = true;
            this.ViewList.SelectedMultiArea = new System.Drawing.Rectangle[0];
            this.ViewList.Size = new System.Drawing.Size(1114, 126);
            this.ViewList.TabIndex = 2;
            this.ViewList.VScrollAlwaysVisible = true;
            this.ViewList.DemandCellData += new TORMETO.Controls.DemandCellDataEventHandler(this.ViewList_DemandCellData);
            this.ViewList.ClickCell += new TORMETO.Controls.CellEventHandler(this.ViewList_ClickCell);
            this.ViewList.DoubleClickCell += new TORMETO.Controls.CellEventHandler(this.ViewList_DoubleClickCell);
            this.ViewList.SelectedAreaChanged += new System.EventHandler(this.ViewList_SelectedAreaChanged);
            this.ViewList.PopupTipHelp += new System.EventHandler<TORMETO.Controls.TipHelpEventArgs>(this.ViewList_PopupTipHelp);
            this.ViewList.Enter += new System.EventHandler(this.ViewList_Enter);
            this.ViewList.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ViewList_KeyDown);
            this.ViewList.MouseLeave += new System.EventHandler(this.Control_MouseSuspendStart);
            this.ViewList.MouseMove += new System.Windows.Forms.MouseEventHandler(this.Control_MouseSuspendEnd);
            this.ViewList.MouseUp += new System.Windows.Forms.MouseEventHandler(this.Control_MouseUp);
            // 
            // PanelButton
            // 
            this.PanelButton.Controls.Add(this.SameDataGuideLabel);
            this.PanelButton.Controls.Add(this.RadioDuplicateData);
            this.PanelButton.Controls.Add(this.RadioDataList);
            this.PanelButton.Dock = System.Windows.Forms.DockStyle.Fill;
            this.PanelButton.Location = new System.Drawing.Point(0, 0);
            this.PanelButton.Margin = new System.Windows.Forms.Padding(0);
            this.PanelButton.Name = "PanelButton";
            this.PanelButton.Size = new System.Drawing.Size(1114, 26);
            this.PanelButton.TabIndex = 0;
            this.PanelButton.MouseLeave += new System.EventHandler(this.Control_MouseSuspendStart);
            this.PanelButton.MouseMove += new System.Windows.Forms.MouseEventHandler(this.Control_MouseSuspendEnd);
            this.PanelButton.MouseUp += new System.Windows.Forms.MouseEventHandler(this.Control_MouseUp);
            // 
            // SameDataGuideLabel
            // 
            this.SameDataGuideLabel.BackColor = System.Drawing.Color.FromArgb(243, 247, 251);
            this.SameDataGuideLabel.ForeColor = System.Drawing.Color.Black;
            this.SameDataGuideLabel.Location = new System.Drawing.Point(220, 5);
            this.SameDataGuideLabel.Margin = new System.Windows.Forms.Padding(0);
            this.SameDataGuideLabel.MaxTextLength = 32;
            this.SameDataGuideLabel.Name = "SameDataGuideLabel";
            this.SameDataGuideLabel.Size = new System.Drawing.Size(217, 20);
            this.SameDataGuideLabel.TabIndex = 14;
            this.SameDataGuideLabel.Text = "重複するデータはありません。";
            this.SameDataGuideLabel.Visible = false;
            // 
            // RadioDuplicateData
            // 
            this.RadioDuplicateData.Appearance = System.Windows.Forms.Appearance.Button;
            this.RadioDuplicateData.AutoTextSize = false;
            this.RadioDuplicateData.BackColor = System.Drawing.SystemColors.Control;
            this.RadioDuplicateData.Enabled = false;
            this.RadioDuplicateData.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.RadioDuplicateData.Image = global::TORMETO.Acc.Client.Journal.Properties.Resources.Edit_検索;
            this.RadioDuplicateData.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.RadioDuplicateData.Location = new System.Drawing.Point(110, 0);
            this.RadioDuplicateData.Name = "RadioDuplicateData";
            this.RadioDuplicateData.Size = new System.Drawing.Size(110, 26);
            this.RadioDuplicateData.TabIndex = 1;
            this.RadioDuplicateData.Text = "重複データ";
            this.RadioDuplicateData.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.RadioDuplicateData.UseVisualStyleBackColor = true;
            this.RadioDuplicateData.CheckedChanged += new System.EventHandler(this.RadioDuplicateData_CheckedChanged);
            // 
            // RadioDataList
            // 
            this.RadioDataList.Appearance = System.Windows.Forms.Appearance.Button;
            this.RadioDataList.AutoTextSize = false;
            this.RadioDataList.BackColor = System.Drawing.Color.FromArgb(255, 224, 192);
            this.RadioDataList.Checked = true;
            this.RadioDataList.Enabled = false;
            this.RadioDataList.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.RadioDataList.Image = global::TORMETO.Acc.Client.Journal.Properties.Resources.Edit_詳細;
            this.RadioDataList.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.RadioDataList.Location = new System.Drawing.Point(0, 0);
            this.RadioDataList.Name = "RadioDataList";
            this.RadioDataList.Size = new System.Drawing.Size(110, 26);
            this.RadioDataList.TabIndex = 0;
            this.RadioDataList.TabStop = true;
            this.RadioDataList.Text = "データ一覧";
            this.RadioDataList.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.RadioDataList.UseVisualStyleBackColor = false;
            this.RadioDataList.CheckedChanged += new System.EventHandler(this.RadioDataList_CheckedChanged);
            // 
            // FlowLayoutPanelButtonAlls
            // 
            this.FlowLayoutPanelButtonAlls.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.FlowLayoutPanelButtonAlls.AutoSize = true;
            this.FlowLayoutPanelButtonAlls.Controls.Add(this.ButtonAllSelect);
            this.FlowLayoutPanelButtonAlls.Controls.Add(this.ButtonAllCancel);
            this.FlowLayoutPanelButtonAlls.Location = new System.Drawing.Point(0, 152);
            this.FlowLayoutPanelButtonAlls.Name = "FlowLayoutPanelButtonAlls";
            this.FlowLayoutPanelButtonAlls.Size = new System.Drawing.Size(146, 22);
            this.FlowLayoutPanelButtonAlls.TabIndex = 5;
            // 
            // TableDenp
            // 
            this.TableDenp.AllowDrop = true;
            this.TableDenp.AutoInputMode = true;
            this.TableDenp.BodyTextHeight = 2F;
            this.TableDenp.ContextMenu = null;
            this.TableDenp.ContextMenuStrip = this.ContextMenuDenp;
            this.TableDenp.Dock = System.Windows.Forms.DockStyle.Fill;
            this.TableDenp.FootTextHeight = 1F;
            this.TableDenp.HeadContextMenu = null;
            this.TableDenp.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.TableDenp.InputFrameMode = true;
            this.TableDenp.Location = new System.Drawing.Point(12, 54);
            this.TableDenp.Margin = new System.Windows.Forms.Padding(2, 0, 2, 3);
            this.TableDenp.Name = "TableDenp";
            this.TableDenp.SelectColumnsMode = true;
            this.TableDenp.SelectedMultiArea = new System.Drawing.Rectangle[0];
            this.TableDenp.Size = new System.Drawing.Size(1114, 204);
            this.TableDenp.TabIndex = 8;
            this.TableDenp.VScrollAlwaysVisible = true;
            this.TableDenp.ClickRefButton += new TORMETO.Controls.CellEventHandler(this.TableDenp_ClickRefButton);
            this.TableDenp.GotCellFocus += new TORMETO.Controls.CellEventHandler(this.TableDenp_GotCellFocus);
            this.TableDenp.ValidatingCell += new TORMETO.Controls.CancelCellEventHandler(this.TableDenp_ValidatingCell);
            this.TableDenp.LostCellFocus += new TORMETO.Controls.CellEventHandler(this.TableDenp_LostCellFocus);
            this.TableDenp.EnterInputRow += new TORMETO.Controls.InputRowEventHandler(this.TableDenp_EnterInputRow);
            this.TableDenp.LeaveInputRow += new TORMETO.Controls.InputRowEventHandler(this.TableDenp_LeaveInputRow);
            this.TableDenp.DemandCellData += new TORMETO.Controls.DemandCellDataEventHandler(this.TableDenp_DemandCellData);
            this.TableDenp.ClickCell += new TORMETO.Controls.CellEventHandler(this.TableDenp_ClickCell);
            this.TableDenp.SelectedAreaChanged += new System.EventHandler(this.TableDenp_SelectedAreaChanged);
            this.TableDenp.PopupTipHelp += new System.EventHandler<TORMETO.Controls.TipHelpEventArgs>(this.TableDenp_PopupTipHelp);
            this.TableDenp.DragDrop += new System.Windows.Forms.DragEventHandler(this.TableDenp_DragDrop);
            this.TableDenp.DragEnter += new System.Windows.Forms.DragEventHandler(this.TableDenp_DragEnter);
            this.TableDenp.DragOver += new System.Windows.Forms.DragEventHandler(this.TableDenp_DragOver);
            this.TableDenp.DragLeave += new System.EventHandler(this.TableDenp_DragLeave);
            this.TableDenp.Enter += new System.EventHandler(this.TableDenp_Enter);
            this.TableDenp.MouseLeave += new System.EventHandler(this.Control_MouseSuspendStart);
            this.TableDenp.MouseMove += new System.Windows.Forms.MouseEventHandler(this.Control_MouseSuspendEnd);
            this.TableDenp.MouseUp += new System.Windows.Forms.MouseEventHandler(this.Control_MouseUp);
            // 
            // PanelDenpInfo
            // 
            this.PanelDenpInfo.Controls.Add(this.CodeSetMgr);
            this.PanelDenpInfo.Controls.Add(this.TransferInfoLabel);
            this.PanelDenpInfo.Controls.Add(this.TormetoFlowLayoutPanel);
            this.PanelDenpInfo.Dock = System.Windows.Forms.DockStyle.Top;
            this.PanelDenpInfo.Location = new System.Drawing.Point(12, 6);
            this.PanelDenpInfo.Margin = new System.Windows.Forms.Padding(0);
            this.PanelDenpInfo.Name = "PanelDenpInfo";
            this.PanelDenpInfo.Padding = new System.Windows.Forms.Padding(0);
            this.PanelDenpInfo.Size = new System.Drawing.Size(1114, 48);
            this.PanelDenpInfo.TabIndex = 4;
            this.PanelDenpInfo.MouseLeave += new System.EventHandler(this.Control_MouseSuspendStart);
            this.PanelDenpInfo.MouseMove += new System.Windows.Forms.MouseEventHandler(this.Control_MouseSuspendEnd);
            this.PanelDenpInfo.MouseUp += new System.Windows.Forms.MouseEventHandler(this.Control_MouseUp);
            // 
            // CodeSetMgr
            // 
            this.CodeSetMgr.AllowCodeTextFlags = TORMETO.Controls.AllowTextFlags.Digit;
            this.CodeSetMgr.AutoLabelText = true;
            this.CodeSetMgr.AutoTopMargin = false;
            this.CodeSetMgr.CodeSetType = TORMETO.Acc.UIParts.CodeSet.CodeSetTypeEnum.Mgr;
            this.CodeSetMgr.FillZeroFlag = true;
            this.CodeSetMgr.FillZeroLength = 3;
            this.CodeSetMgr.FilterCodeTextFlags = TORMETO.Controls.AllowTextFlags.Space;
            this.CodeSetMgr.GroupBoxVisible = false;
            this.CodeSetMgr.ImeMode = System.Windows.Forms.ImeMode.Off;
            this.CodeSetMgr.LimitLength = 3;
            this.CodeSetMgr.LimitUnicodeLength = 32767;
            this.CodeSetMgr.Location = new System.Drawing.Point(1, 2);
            this.CodeSetMgr.MaxCodeLength = 7;
            this.CodeSetMgr.MaxLabelLength = 16;
            this.CodeSetMgr.MaxNameLength = 42;
            this.CodeSetMgr.MessageCaption = "";
            this.CodeSetMgr.Name = "CodeSetMgr";
            this.CodeSetMgr.ProgramName = "";
            this.CodeSetMgr.Shrink1Pixel = true;
            this.CodeSetMgr.Size = new System.Drawing.Size(408, 20);
            this.CodeSetMgr.TabIndex = 8;
            this.CodeSetMgr.Text = "会計区分(&M)";
            this.CodeSetMgr.TrimEndMode = true;
            this.CodeSetMgr.TrimStartMode = true;
            this.CodeSetMgr.SelectedDataChanged += new System.EventHandler(this.CodeSetMgr_SelectedDataChanged);
            this.CodeSetMgr.Enter += new System.EventHandler(this.CodeSetMgr_Enter);
            // 
            // TransferInfoLabel
            // 
            this.TransferInfoLabel.ForeColor = System.Drawing.SystemColors.Highlight;
            this.TransferInfoLabel.Location = new System.Drawing.Point(1, 24);
            this.TransferInfoLabel.MaxTextLength = 40;
            this.TransferInfoLabel.Name = "TransferInfoLabel";
            this.TransferInfoLabel.Size = new System.Drawing.Size(240, 20);
            this.TransferInfoLabel.TabIndex = 6;
            this.TransferInfoLabel.UseDisabledColor = false;
            // 
            // TormetoFlowLayoutPanel
            // 
            this.TormetoFlowLayoutPanel.Controls.Add(this.SelectButton);
            this.TormetoFlowLayoutPanel.Controls.Add(this.AmountBreakdownButton);
            this.TormetoFlowLayoutPanel.Controls.Add(this.TaxBreakdownTormetoLabel);
            this.TormetoFlowLayoutPanel.Dock = System.Windows.Forms.DockStyle.Right;
            this.TormetoFlowLayoutPanel.FlowDirection = System.Windows.Forms.FlowDirection.RightToLeft;
            this.TormetoFlowLayoutPanel.Location = new System.Drawing.Point(880, 0);
            this.TormetoFlowLayoutPanel.Name = "TormetoFlowLayoutPanel";
            this.TormetoFlowLayoutPanel.Size = new System.Drawing.Size(234, 48);
            this.TormetoFlowLayoutPanel.TabIndex = 12;
            // 
            // TaxBreakdownTormetoLabel
            // 
            this.TaxBreakdownTormetoLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.TaxBreakdownTormetoLabel.BackColor = System.Drawing.Color.Transparent;
            this.TaxBreakdownTormetoLabel.ForeColor = System.Drawing.SystemColors.ControlText;
            this.TaxBreakdownTormetoLabel.Location = new System.Drawing.Point(28, 24);
            this.TaxBreakdownTormetoLabel.Margin = new System.Windows.Forms.Padding(0, 3, 3, 0);
            this.TaxBreakdownTormetoLabel.MaxTextLength = 18;
            this.TaxBreakdownTormetoLabel.Name = "TaxBreakdownTormetoLabel";
            this.TaxBreakdownTormetoLabel.Padding = new System.Windows.Forms.Padding(1, 0, 1, 0);
            this.TaxBreakdownTormetoLabel.Size = new System.Drawing.Size(108, 20);
            this.TaxBreakdownTormetoLabel.TabIndex = 15;
            this.TaxBreakdownTormetoLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // PanelDate
            // 
            this.PanelDate.Controls.Add(this.FlowLayoutPanel);
            this.PanelDate.Controls.Add(this.CalculateInfo);
            this.PanelDate.Dock = System.Windows.Forms.DockStyle.Top;
            this.PanelDate.Location = new System.Drawing.Point(0, 66);
            this.PanelDate.Margin = new System.Windows.Forms.Padding(0);
            this.PanelDate.Name = "PanelDate";
            this.PanelDate.Size = new System.Drawing.Size(1138, 44);
            this.PanelDate.TabIndex = 27;
            // 
            // FlowLayoutPanel
            // 
            this.FlowLayoutPanel.AutoSize = true;
            this.FlowLayoutPanel.Controls.Add(this.HappendRangeDate);
            this.FlowLayoutPanel.Controls.Add(this.InputRangeDate);
            this.FlowLayoutPanel.Location = new System.Drawing.Point(9, 4);
            this.FlowLayoutPanel.Name = "FlowLayoutPanel";
            this.FlowLayoutPanel.Size = new System.Drawing.Size(390, 39);
            this.FlowLayoutPanel.TabIndex = 6;
            // 
            // HappendRangeDate
            // 
            this.HappendRangeDate.AccTermFrom = new System.DateTime(1868, 9, 8, 0, 0, 0, 0);
            this.HappendRangeDate.AccTermTo = new System.DateTime(2087, 12, 31, 0, 0, 0, 0);
            this.HappendRangeDate.AllowEmpty = true;
            this.HappendRangeDate.AutoTopMargin = false;
            this.HappendRangeDate.ClientProcess = null;
            this.HappendRangeDate.Enabled = false;
            this.FlowLayoutPanel.SetFlowBreak(this.HappendRangeDate, true);
            this.HappendRangeDate.Holidays = null;
            this.HappendRangeDate.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.HappendRangeDate.Location = new System.Drawing.Point(0, 0);
            this.HappendRangeDate.MaxLabelLength = 14;
            this.HappendRangeDate.MessageCaption = "";
            this.HappendRangeDate.Name = "HappendRangeDate";
            this.HappendRangeDate.ProgramName = "";
            this.HappendRangeDate.RangeGroupBoxText = "発生日";
            this.HappendRangeDate.RangeGroupBoxVisible = false;
            this.HappendRangeDate.Size = new System.Drawing.Size(390, 20);
            this.HappendRangeDate.TabIndex = 2;
            // 
            // InputRangeDate
            // 
            this.InputRangeDate.AccTermFrom = new System.DateTime(1868, 9, 8, 0, 0, 0, 0);
            this.InputRangeDate.AccTermTo = new System.DateTime(2087, 12, 31, 0, 0, 0, 0);
            this.InputRangeDate.AllowEmpty = true;
            this.InputRangeDate.AutoTopMargin = false;
            this.InputRangeDate.ClientProcess = null;
            this.InputRangeDate.Enabled = false;
            this.InputRangeDate.Holidays = null;
            this.InputRangeDate.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.InputRangeDate.Location = new System.Drawing.Point(0, 19);
            this.InputRangeDate.MaxLabelLength = 14;
            this.InputRangeDate.MessageCaption = "";
            this.InputRangeDate.Name = "InputRangeDate";
            this.InputRangeDate.ProgramName = "";
            this.InputRangeDate.RangeGroupBoxText = "受入日";
            this.InputRangeDate.RangeGroupBoxVisible = false;
            this.InputRangeDate.Size = new System.Drawing.Size(390, 20);
            this.InputRangeDate.TabIndex = 3;
            // 
            // CalculateInfo
            // 
            this.CalculateInfo.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.CalculateInfo.DataRowCount = 3;
            this.CalculateInfo.Location = new System.Drawing.Point(440, 28);
            this.CalculateInfo.Margin = new System.Windows.Forms.Padding(0);
            this.CalculateInfo.Name = "CalculateInfo";
            this.CalculateInfo.Size = new System.Drawing.Size(690, 42);
            this.CalculateInfo.TabIndex = 5;
            this.CalculateInfo.TabStop = false;
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1138, 621);
            this.Controls.Add(this.SplitContainer);
            this.Controls.Add(this.PanelDate);
            this.Controls.Add(this.FunctionBar);
            this.Controls.Add(this.ToolBar);
            this.Controls.Add(this.MainMenu);
            this.MainMenuStrip = this.MainMenu;
            this.Margin = new System.Windows.Forms.Padding(4);
            this.MinimumSize = new System.Drawing.Size(1042, 660);
            this.Name = "MainForm";
            this.Text = "取引データ一覧・仕訳転送処理";
            this.Controls.SetChildIndex(this.MainMenu, 0);
            this.Controls.SetChildIndex(this.ToolBar, 0);
            this.Controls.SetChildIndex(this.FunctionBar, 0);
            this.Controls.SetChildIndex(this.PanelDate, 0);
            this.Controls.SetChildIndex(this.SplitContainer, 0);
            this.MainMenu.ResumeLayout(false);
            this.MainMenu.PerformLayout();
            this.ToolBar.ResumeLayout(false);
            this.ToolBar.PerformLayout();
            this.ContextMenuDenp.ResumeLayout(false);
            this.SplitContainer.Panel1.ResumeLayout(false);
            this.SplitContainer.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.SplitContainer)).EndInit();
            this.SplitContainer.ResumeLayout(false);
            this.TableLayoutPanel.ResumeLayout(false);
            this.ContextMenuList.ResumeLayout(false);
            this.PanelButton.ResumeLayout(false);
            this.FlowLayoutPanelButtonAlls.ResumeLayout(false);
            this.PanelDenpInfo.ResumeLayout(false);
            this.PanelDate.ResumeLayout(false);
            this.FlowLayoutPanel.ResumeLayout(false);
            this.TormetoFlowLayoutPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.CalculateInfo)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
