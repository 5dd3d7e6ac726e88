using System;
using System.Collections.Generic;
using System.Windows.Forms;
using TORMETO.Controls;

namespace TORMETO.EITool.Client.ReceivedEInvoice
{
    partial class MainForm
    {
        private Dictionary<TormetoCommandItem, Action> m_Commands;
        private Dictionary<TormetoCommandItem, Action> m_UpdateUICommands;

        /// <summary>
        /// 必要なデザイナー変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージド リソースを破棄する場合は true を指定し、その他の場合は false を指定します。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows フォーム デザイナーで生成されたコード

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.CommandManager = new TORMETO.Controls.TormetoCommandManager(this.components);
            this.CommandReceive = new TORMETO.Controls.TormetoCommandItem();
            this.CommandDelete = new TORMETO.Controls.TormetoCommandItem();
            this.CommandClose = new TORMETO.Controls.TormetoCommandItem();
            this.CommandRecount = new TORMETO.Controls.TormetoCommandItem();
            this.CommandCondition = new TORMETO.Controls.TormetoCommandItem();
            this.CommandCut = new TORMETO.Controls.TormetoCommandItem();
            this.CommandCopy = new TORMETO.Controls.TormetoCommandItem();
            this.CommandPaste = new TORMETO.Controls.TormetoCommandItem();
            this.CommandLineCopy = new TORMETO.Controls.TormetoCommandItem();
            this.CommandSelectAll = new TORMETO.Controls.TormetoCommandItem();
            this.CommandEIDetail = new TORMETO.Controls.TormetoCommandItem();
            this.CommandeDoc = new TORMETO.Controls.TormetoCommandItem();
            this.CommandImport = new TORMETO.Controls.TormetoCommandItem();
            this.CommandExport = new TORMETO.Controls.TormetoCommandItem();
            this.CommandMenu = new TORMETO.Controls.TormetoCommandItem();
            this.CommandHelpContents = new TORMETO.Controls.TormetoCommandItem();
            this.CommandHelpSearch = new TORMETO.Controls.TormetoCommandItem();
            this.CommandHelpKeyword = new TORMETO.Controls.TormetoCommandItem();
            this.CommandMemo = new TORMETO.Controls.TormetoCommandItem();
            this.CommandUsageConfirmed = new TORMETO.Controls.TormetoCommandItem();
            this.CommandUsageUnavailable = new TORMETO.Controls.TormetoCommandItem();
            this.CommandUsageUnconfirmed = new TORMETO.Controls.TormetoCommandItem();
            this.CommandUsage = new TORMETO.Controls.TormetoCommandItem();
            this.CommandAutoEDoc = new TORMETO.Controls.TormetoCommandItem();
            this.MenuStripFile = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuStripReceive = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.MenulStripDelete = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.MenuStripeDoc = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.MenuStripImport = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuStripExport = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuStripClose = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuStripEdit = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuStripCondition = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuStripRecount = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.MenuStripCut = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuStripCopy = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuStripPaste = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            this.MenuStripLineCopy = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuStripSelectAll = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuStripSetting = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuStripMemo = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuStripSeparator10 = new System.Windows.Forms.ToolStripSeparator();
            this.MenuStripStateEdit = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuStripUnconfirmed = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuStripConfirmed = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuStripUnavailable = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
            this.MenuStripReceivedTarget = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuStripView = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuStripMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuStripSeparator7 = new System.Windows.Forms.ToolStripSeparator();
            this.MenuStripEIDetail = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuStripHelp = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuStripHelpContents = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuStripHelpSearch = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuStripKeyword = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.ToolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.ToolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.ToolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.ToolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            this.ToolStripSeparator7 = new System.Windows.Forms.ToolStripSeparator();
            this.ToolStripSeparator8 = new System.Windows.Forms.ToolStripSeparator();
            this.ToolStripSeparator9 = new System.Windows.Forms.ToolStripSeparator();
            this.ToolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
            this.ContextMenuItemLineCopy = new System.Windows.Forms.ToolStripMenuItem();
            this.ContextMenuItemSelectAll = new System.Windows.Forms.ToolStripMenuItem();
            this.ContextMenuSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.ContextMenuItemCondition = new System.Windows.Forms.ToolStripMenuItem();
            this.ContextMenuItemRecount = new System.Windows.Forms.ToolStripMenuItem();
            this.ContextMenuSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.ContextMenuItemEIDetail = new System.Windows.Forms.ToolStripMenuItem();
            this.ContextMenuSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.ContextMenuItemMemo = new System.Windows.Forms.ToolStripMenuItem();
            this.ContextMenuSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.ToolStripClose = new System.Windows.Forms.ToolStripButton();
            this.ToolStripReceive = new System.Windows.Forms.ToolStripButton();
            this.ToolStripeDoc = new System.Windows.Forms.ToolStripButton();
            this.ToolStripCondition = new System.Windows.Forms.ToolStripButton();
            this.ToolStripRecount = new System.Windows.Forms.ToolStripButton();
            this.ToolStripLineCopy = new System.Windows.Forms.ToolStripButton();
            this.ToolStripMemo = new System.Windows.Forms.ToolStripButton();
            this.ToolStripUnconfirmed = new System.Windows.Forms.ToolStripButton();
            this.ToolStripConfirmed = new System.Windows.Forms.ToolStripButton();
            this.ToolStripUnavailable = new System.Windows.Forms.ToolStripButton();
            this.ToolStripEIDetail = new System.Windows.Forms.ToolStripButton();
            this.ToolStripDelete = new System.Windows.Forms.ToolStripButton();
            this.ToolStripHelp = new System.Windows.Forms.ToolStripButton();
            this.ContextMenuItemUsageUnconfirmed = new System.Windows.Forms.ToolStripMenuItem();
            this.ContextMenuItemUsageConfirmed = new System.Windows.Forms.ToolStripMenuItem();
            this.ContextMenuItemUsageUnavailable = new System.Windows.Forms.ToolStripMenuItem();
            this.ContextMenuItemStateEdit = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripStatusLabel = new System.Windows.Forms.ToolStripStatusLabel();
            this.MenuStrip = new System.Windows.Forms.MenuStrip();
            this.StatusStrip = new System.Windows.Forms.StatusStrip();
            this.ToolStrip = new System.Windows.Forms.ToolStrip();
            this.GuideLabel = new TORMETO.Controls.TormetoGuideLabel();
            this.FunctionBar = new TORMETO.Controls.TormetoFunctionBar();
            this.ContextStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.PanelMain = new TORMETO.Controls.TormetoPanel();
            this.TableMain = new ReceivedListTable();
            this.MenuStrip.SuspendLayout();
            this.StatusStrip.SuspendLayout();
            this.ToolStrip.SuspendLayout();
            this.ContextStrip.SuspendLayout();
            this.PanelMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // CommandManager
            // 
            this.CommandManager.CommandItems.AddRange(new TORMETO.Controls.TormetoCommandItem[] {
            this.CommandReceive,
            this.CommandDelete,
            this.CommandClose,
            this.CommandRecount,
            this.CommandCondition,
            this.CommandCut,
            this.CommandCopy,
            this.CommandPaste,
            this.CommandLineCopy,
            this.CommandSelectAll,
            this.CommandEIDetail,
            this.CommandeDoc,
            this.CommandImport,
            this.CommandExport,
            this.CommandMenu,
            this.CommandHelpContents,
            this.CommandHelpSearch,
            this.CommandHelpKeyword,
            this.CommandMemo,
            this.CommandUsageConfirmed,
            this.CommandUsageUnavailable,
            this.CommandUsageUnconfirmed,
            this.CommandUsage,
            this.CommandAutoEDoc});
            this.CommandManager.Parent = this;
            this.CommandManager.Command += new System.EventHandler<TORMETO.Controls.CommandItemEventArgs>(this.CommandManager_Command);
            this.CommandManager.UpdateCommandUI += new System.EventHandler<TORMETO.Controls.CommandItemEventArgs>(this.CommandManager_UpdateCommandUI);
            // 
            // Command items
            // 
            this.CommandReceive.CommandName = "Receive";
            this.CommandDelete.CommandId = 1;
            this.CommandDelete.CommandName = "Delete";
            this.CommandClose.CommandId = 2;
            this.CommandClose.CommandName = "Close";
            this.CommandRecount.CommandId = 3;
            this.CommandRecount.CommandName = "Recount";
            this.CommandCondition.CommandId = 4;
            this.CommandCondition.CommandName = "Condition";
            this.CommandCut.CommandId = 5;
            this.CommandCut.CommandItemType = TORMETO.Controls.CommandItemType.Cut;
            this.CommandCut.CommandName = "Cut";
            this.CommandCopy.CommandId = 6;
            this.CommandCopy.CommandItemType = TORMETO.Controls.CommandItemType.Copy;
            this.CommandCopy.CommandName = "Copy";
            this.CommandPaste.CommandId = 7;
            this.CommandPaste.CommandItemType = TORMETO.Controls.CommandItemType.Paste;
            this.CommandPaste.CommandName = "Paste";
            this.CommandLineCopy.CommandId = 8;
            this.CommandLineCopy.CommandName = "LineCopy";
            this.CommandSelectAll.CommandId = 9;
            this.CommandSelectAll.CommandName = "SelectAll";
            this.CommandEIDetail.CommandId = 10;
            this.CommandEIDetail.CommandName = "EIDetail";
            this.CommandeDoc.CommandId = 11;
            this.CommandeDoc.CommandName = "eDoc";
            this.CommandImport.CommandId = 16;
            this.CommandImport.CommandName = "Import";
            this.CommandExport.CommandId = 17;
            this.CommandExport.CommandName = "Export";
            this.CommandMenu.CommandId = 18;
            this.CommandMenu.CommandName = "Menu";
            this.CommandHelpContents.CommandId = 19;
            this.CommandHelpContents.CommandItemType = TORMETO.Controls.CommandItemType.HelpContents;
            this.CommandHelpContents.CommandName = "HelpContents";
            this.CommandHelpSearch.CommandId = 20;
            this.CommandHelpSearch.CommandItemType = TORMETO.Controls.CommandItemType.HelpSearch;
            this.CommandHelpSearch.CommandName = "HelpSearch";
            this.CommandHelpKeyword.CommandId = 21;
            this.CommandHelpKeyword.CommandItemType = TORMETO.Controls.CommandItemType.HelpKeyword;
            this.CommandHelpKeyword.CommandName = "HelpKeyword";
            this.CommandMemo.CommandId = 22;
            this.CommandMemo.CommandName = "Memo";
            this.CommandUsageConfirmed.CommandName = "UsageConfirmed";
            this.CommandUsageUnavailable.CommandName = "UsageUnavailable";
            this.CommandUsageUnconfirmed.CommandName = "UsageUnconfirmed";
            this.CommandUsage.CommandName = "Usage";
            this.CommandAutoEDoc.CommandName = "AutoEDoc";
            // 
            // MenuStripFile
            // 
            this.CommandManager.SetCommandItem(this.MenuStripFile, null);
            this.MenuStripFile.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.MenuStripReceive,
            this.MenuStripSeparator1,
            this.MenulStripDelete,
            this.MenuStripSeparator2,
            this.MenuStripeDoc,
            this.MenuStripSeparator3,
            this.MenuStripImport,
            this.MenuStripExport,
            this.MenuStripClose});
            this.MenuStripFile.Name = "MenuStripFile";
            this.MenuStripFile.Size = new System.Drawing.Size(98, 29);
            this.MenuStripFile.Text = "ファイル(&F)";
            // 
            // MenuStripReceive
            // 
            this.CommandManager.SetCommandItem(this.MenuStripReceive, this.CommandReceive);
            this.MenuStripReceive.Name = "MenuStripReceive";
            this.MenuStripReceive.Size = new System.Drawing.Size(214, 34);
            this.MenuStripReceive.Text = "受信(&S)";
            // 
            // MenuStripSeparator1
            // 
            this.CommandManager.SetCommandItem(this.MenuStripSeparator1, null);
            this.MenuStripSeparator1.Name = "MenuStripSeparator1";
            this.MenuStripSeparator1.Size = new System.Drawing.Size(211, 6);
            // 
            // MenulStripDelete
            // 
            this.CommandManager.SetCommandItem(this.MenulStripDelete, this.CommandDelete);
            this.MenulStripDelete.Name = "MenulStripDelete";
            this.MenulStripDelete.Size = new System.Drawing.Size(214, 34);
            this.MenulStripDelete.Text = "削除(&D)";
            // 
            // MenuStripSeparator2
            // 
            this.CommandManager.SetCommandItem(this.MenuStripSeparator2, null);
            this.MenuStripSeparator2.Name = "MenuStripSeparator2";
            this.MenuStripSeparator2.Size = new System.Drawing.Size(211, 6);
            // 
            // MenuStripeDoc
            // 
            this.CommandManager.SetCommandItem(this.MenuStripeDoc, this.CommandeDoc);
            this.MenuStripeDoc.Name = "MenuStripeDoc";
            this.MenuStripeDoc.Size = new System.Drawing.Size(214, 34);
            this.MenuStripeDoc.Text = "アップロード(&U)";
            // 
            // MenuStripSeparator3
            // 
            this.CommandManager.SetCommandItem(this.MenuStripSeparator3, null);
            this.MenuStripSeparator3.Name = "MenuStripSeparator3";
            this.MenuStripSeparator3.Size = new System.Drawing.Size(211, 6);
            // 
            // MenuStripImport
            // 
            this.CommandManager.SetCommandItem(this.MenuStripImport, this.CommandImport);
            this.MenuStripImport.Name = "MenuStripImport";
            this.MenuStripImport.Size = new System.Drawing.Size(214, 34);
            this.MenuStripImport.Text = "インポート";
            // 
            // MenuStripExport
            // 
            this.CommandManager.SetCommandItem(this.MenuStripExport, this.CommandExport);
            this.MenuStripExport.Name = "MenuStripExport";
            this.MenuStripExport.Size = new System.Drawing.Size(214, 34);
            this.MenuStripExport.Text = "エクスポート";
            // 
            // MenuStripClose
            // 
            this.CommandManager.SetCommandItem(this.MenuStripClose, this.CommandClose);
            this.MenuStripClose.Name = "MenuStripClose";
            this.MenuStripClose.Size = new System.Drawing.Size(214, 34);
            this.MenuStripClose.Text = "閉じる(&X)";
            // 
            // MenuStripEdit
            // 
            this.CommandManager.SetCommandItem(this.MenuStripEdit, null);
            this.MenuStripEdit.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.MenuStripCondition,
            this.MenuStripRecount,
            this.MenuStripSeparator4,
            this.MenuStripCut,
            this.MenuStripCopy,
            this.MenuStripPaste,
            this.MenuStripSeparator5,
            this.MenuStripLineCopy,
            this.MenuStripSelectAll});
            this.MenuStripEdit.Name = "MenuStripEdit";
            this.MenuStripEdit.Size = new System.Drawing.Size(83, 29);
            this.MenuStripEdit.Text = "編集(&E)";
            // 
            // MenuStripCondition
            // 
            this.CommandManager.SetCommandItem(this.MenuStripCondition, this.CommandCondition);
            this.MenuStripCondition.Name = "MenuStripCondition";
            this.MenuStripCondition.Size = new System.Drawing.Size(215, 34);
            this.MenuStripCondition.Text = "表示条件(&J)...";
            // 
            // MenuStripRecount
            // 
            this.CommandManager.SetCommandItem(this.MenuStripRecount, this.CommandRecount);
            this.MenuStripRecount.Name = "MenuStripRecount";
            this.MenuStripRecount.Size = new System.Drawing.Size(215, 34);
            this.MenuStripRecount.Text = "再集計";
            // 
            // MenuStripSeparator4
            // 
            this.CommandManager.SetCommandItem(this.MenuStripSeparator4, null);
            this.MenuStripSeparator4.Name = "MenuStripSeparator4";
            this.MenuStripSeparator4.Size = new System.Drawing.Size(212, 6);
            // 
            // MenuStripCut
            // 
            this.CommandManager.SetCommandItem(this.MenuStripCut, this.CommandCut);
            this.MenuStripCut.Name = "MenuStripCut";
            this.MenuStripCut.Size = new System.Drawing.Size(215, 34);
            this.MenuStripCut.Text = "切り取り(&T)";
            // 
            // MenuStripCopy
            // 
            this.CommandManager.SetCommandItem(this.MenuStripCopy, this.CommandCopy);
            this.MenuStripCopy.Name = "MenuStripCopy";
            this.MenuStripCopy.Size = new System.Drawing.Size(215, 34);
            this.MenuStripCopy.Text = "コピー(&C)";
            // 
            // MenuStripPaste
            // 
            this.CommandManager.SetCommandItem(this.MenuStripPaste, this.CommandPaste);
            this.MenuStripPaste.Name = "MenuStripPaste";
            this.MenuStripPaste.Size = new System.Drawing.Size(215, 34);
            this.MenuStripPaste.Text = "貼り付け(&P)";
            // 
            // MenuStripSeparator5
            // 
            this.CommandManager.SetCommandItem(this.MenuStripSeparator5, null);
            this.MenuStripSeparator5.Name = "MenuStripSeparator5";
            this.MenuStripSeparator5.Size = new System.Drawing.Size(212, 6);
            // 
            // MenuStripLineCopy
            // 
            this.CommandManager.SetCommandItem(this.MenuStripLineCopy, this.CommandLineCopy);
            this.MenuStripLineCopy.Name = "MenuStripLineCopy";
            this.MenuStripLineCopy.Size = new System.Drawing.Size(215, 34);
            this.MenuStripLineCopy.Text = "行コピー(&G)";
            // 
            // MenuStripSelectAll
            // 
            this.CommandManager.SetCommandItem(this.MenuStripSelectAll, this.CommandSelectAll);
            this.MenuStripSelectAll.Name = "MenuStripSelectAll";
            this.MenuStripSelectAll.Size = new System.Drawing.Size(215, 34);
            this.MenuStripSelectAll.Text = "すべて選択(&A)";
            // 
            // MenuStripSetting
            // 
            this.CommandManager.SetCommandItem(this.MenuStripSetting, null);
            this.MenuStripSetting.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.MenuStripMemo,
            this.MenuStripSeparator10,
            this.MenuStripStateEdit,
            this.MenuStripSeparator6,
            this.MenuStripReceivedTarget});
            this.MenuStripSetting.Name = "MenuStripSetting";
            this.MenuStripSetting.Size = new System.Drawing.Size(84, 29);
            this.MenuStripSetting.Text = "設定(&S)";
            // 
            // MenuStripMemo
            // 
            this.CommandManager.SetCommandItem(this.MenuStripMemo, this.CommandMemo);
            this.MenuStripMemo.Name = "MenuStripMemo";
            this.MenuStripMemo.Size = new System.Drawing.Size(206, 34);
            this.MenuStripMemo.Text = "コメント(&L)";
            // 
            // MenuStripSeparator10
            // 
            this.CommandManager.SetCommandItem(this.MenuStripSeparator10, null);
            this.MenuStripSeparator10.Name = "MenuStripSeparator10";
            this.MenuStripSeparator10.Size = new System.Drawing.Size(203, 6);
            // 
            // MenuStripStateEdit
            // 
            this.CommandManager.SetCommandItem(this.MenuStripStateEdit, null);
            this.MenuStripStateEdit.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.MenuStripUnconfirmed,
            this.MenuStripConfirmed,
            this.MenuStripUnavailable});
            this.MenuStripStateEdit.Name = "MenuStripStateEdit";
            this.MenuStripStateEdit.Size = new System.Drawing.Size(206, 34);
            this.MenuStripStateEdit.Text = "状態変更(&S)";
            // 
            // MenuStripUnconfirmed
            // 
            this.CommandManager.SetCommandItem(this.MenuStripUnconfirmed, this.CommandUsageUnconfirmed);
            this.MenuStripUnconfirmed.Name = "MenuStripUnconfirmed";
            this.MenuStripUnconfirmed.Size = new System.Drawing.Size(204, 34);
            this.MenuStripUnconfirmed.Text = "未確認";
            // 
            // MenuStripConfirmed
            // 
            this.CommandManager.SetCommandItem(this.MenuStripConfirmed, this.CommandUsageConfirmed);
            this.MenuStripConfirmed.Name = "MenuStripConfirmed";
            this.MenuStripConfirmed.Size = new System.Drawing.Size(204, 34);
            this.MenuStripConfirmed.Text = "確認済";
            // 
            // MenuStripUnavailable
            // 
            this.CommandManager.SetCommandItem(this.MenuStripUnavailable, this.CommandUsageUnavailable);
            this.MenuStripUnavailable.Name = "MenuStripUnavailable";
            this.MenuStripUnavailable.Size = new System.Drawing.Size(204, 34);
            this.MenuStripUnavailable.Text = "利活用不可";
            // 
            // MenuStripSeparator6
            // 
            this.CommandManager.SetCommandItem(this.MenuStripSeparator6, null);
            this.MenuStripSeparator6.Name = "MenuStripSeparator6";
            this.MenuStripSeparator6.Size = new System.Drawing.Size(203, 6);
            // 
            // MenuStripReceivedTarget
            // 
            this.CommandManager.SetCommandItem(this.MenuStripReceivedTarget, null);
            this.MenuStripReceivedTarget.Name = "MenuStripReceivedTarget";
            this.MenuStripReceivedTarget.Size = new System.Drawing.Size(206, 34);
            // 
            // MenuStripView
            // 
            this.CommandManager.SetCommandItem(this.MenuStripView, null);
            this.MenuStripView.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.MenuStripMenu,
            this.MenuStripSeparator7,
            this.MenuStripEIDetail});
            this.MenuStripView.Name = "MenuStripView";
            this.MenuStripView.Size = new System.Drawing.Size(85, 29);
            this.MenuStripView.Text = "表示(&V)";
            // 
            // MenuStripMenu
            // 
            this.CommandManager.SetCommandItem(this.MenuStripMenu, this.CommandMenu);
            this.MenuStripMenu.Name = "MenuStripMenu";
            this.MenuStripMenu.Size = new System.Drawing.Size(190, 34);
            this.MenuStripMenu.Text = "メニュー(&M)";
            // 
            // MenuStripSeparator7
            // 
            this.CommandManager.SetCommandItem(this.MenuStripSeparator7, null);
            this.MenuStripSeparator7.Name = "MenuStripSeparator7";
            this.MenuStripSeparator7.Size = new System.Drawing.Size(187, 6);
            // 
            // MenuStripEIDetail
            // 
            this.CommandManager.SetCommandItem(this.MenuStripEIDetail, this.CommandEIDetail);
            this.MenuStripEIDetail.Name = "MenuStripEIDetail";
            this.MenuStripEIDetail.Size = new System.Drawing.Size(190, 34);
            this.MenuStripEIDetail.Text = "詳細(&D)";
            // 
            // MenuStripHelp
            // 
            this.CommandManager.SetCommandItem(this.MenuStripHelp, null);
            this.MenuStripHelp.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.MenuStripHelpContents,
            this.MenuStripHelpSearch,
            this.MenuStripKeyword});
            this.MenuStripHelp.Name = "MenuStripHelp";
            this.MenuStripHelp.Size = new System.Drawing.Size(95, 29);
            this.MenuStripHelp.Text = "ヘルプ(&H)";
            // 
            // MenuStripHelpContents
            // 
            this.CommandManager.SetCommandItem(this.MenuStripHelpContents, this.CommandHelpContents);
            this.MenuStripHelpContents.Name = "MenuStripHelpContents";
            this.MenuStripHelpContents.Size = new System.Drawing.Size(205, 34);
            this.MenuStripHelpContents.Text = "目次(&C)...";
            // 
            // MenuStripHelpSearch
            // 
            this.CommandManager.SetCommandItem(this.MenuStripHelpSearch, this.CommandHelpSearch);
            this.MenuStripHelpSearch.Name = "MenuStripHelpSearch";
            this.MenuStripHelpSearch.Size = new System.Drawing.Size(205, 34);
            this.MenuStripHelpSearch.Text = "検索(&S)...";
            // 
            // MenuStripKeyword
            // 
            this.CommandManager.SetCommandItem(this.MenuStripKeyword, this.CommandHelpKeyword);
            this.MenuStripKeyword.Name = "MenuStripKeyword";
            this.MenuStripKeyword.Size = new System.Drawing.Size(205, 34);
            this.MenuStripKeyword.Text = "キーワード(&I)...";
            // 
            // ToolStripSeparator1
            // 
            this.CommandManager.SetCommandItem(this.ToolStripSeparator1, null);
            this.ToolStripSeparator1.Name = "ToolStripSeparator1";
            this.ToolStripSeparator1.Size = new System.Drawing.Size(6, 58);
            // 
            // ToolStripSeparator2
            // 
            this.CommandManager.SetCommandItem(this.ToolStripSeparator2, null);
            this.ToolStripSeparator2.Name = "ToolStripSeparator2";
            this.ToolStripSeparator2.Size = new System.Drawing.Size(6, 58);
            // 
            // ToolStripSeparator3
            // 
            this.CommandManager.SetCommandItem(this.ToolStripSeparator3, null);
            this.ToolStripSeparator3.Name = "ToolStripSeparator3";
            this.ToolStripSeparator3.Size = new System.Drawing.Size(6, 58);
            // 
            // ToolStripSeparator4
            // 
            this.CommandManager.SetCommandItem(this.ToolStripSeparator4, null);
            this.ToolStripSeparator4.Name = "ToolStripSeparator4";
            this.ToolStripSeparator4.Size = new System.Drawing.Size(6, 58);
            // 
            // ToolStripSeparator5
            // 
            this.CommandManager.SetCommandItem(this.ToolStripSeparator5, null);
            this.ToolStripSeparator5.Name = "ToolStripSeparator5";
            this.ToolStripSeparator5.Size = new System.Drawing.Size(6, 58);
            // 
            // ToolStripSeparator7
            // 
            this.CommandManager.SetCommandItem(this.ToolStripSeparator7, null);
            this.ToolStripSeparator7.Name = "ToolStripSeparator7";
            this.ToolStripSeparator7.Size = new System.Drawing.Size(6, 58);
            // 
            // ToolStripSeparator8
            // 
            this.CommandManager.SetCommandItem(this.ToolStripSeparator8, null);
            this.ToolStripSeparator8.Name = "ToolStripSeparator8";
            this.ToolStripSeparator8.Size = new System.Drawing.Size(6, 58);
            // 
            // ToolStripSeparator9
            // 
            this.CommandManager.SetCommandItem(this.ToolStripSeparator9, null);
            this.ToolStripSeparator9.Name = "ToolStripSeparator9";
            this.ToolStripSeparator9.Size = new System.Drawing.Size(6, 58);
            // 
            // ToolStripSeparator6
            // 
            this.CommandManager.SetCommandItem(this.ToolStripSeparator6, null);
            this.ToolStripSeparator6.Name = "ToolStripSeparator6";
            this.ToolStripSeparator6.Size = new System.Drawing.Size(6, 58);
            // 
            // ContextMenuItemLineCopy
            // 
            this.CommandManager.SetCommandItem(this.ContextMenuItemLineCopy, this.CommandLineCopy);
            this.ContextMenuItemLineCopy.Name = "ContextMenuItemLineCopy";
            this.ContextMenuItemLineCopy.Size = new System.Drawing.Size(185, 32);
            this.ContextMenuItemLineCopy.Text = "行コピー(&G)";
            // 
            // ContextMenuItemSelectAll
            // 
            this.CommandManager.SetCommandItem(this.ContextMenuItemSelectAll, this.CommandSelectAll);
            this.ContextMenuItemSelectAll.Name = "ContextMenuItemSelectAll";
            this.ContextMenuItemSelectAll.Size = new System.Drawing.Size(185, 32);
            this.ContextMenuItemSelectAll.Text = "すべて選択(&A)";
            // 
            // ContextMenuSeparator1
            // 
            this.CommandManager.SetCommandItem(this.ContextMenuSeparator1, null);
            this.ContextMenuSeparator1.Name = "ContextMenuSeparator1";
            this.ContextMenuSeparator1.Size = new System.Drawing.Size(182, 6);
            // 
            // ContextMenuItemCondition
            // 
            this.CommandManager.SetCommandItem(this.ContextMenuItemCondition, this.CommandCondition);
            this.ContextMenuItemCondition.Name = "ContextMenuItemCondition";
            this.ContextMenuItemCondition.Size = new System.Drawing.Size(185, 32);
            this.ContextMenuItemCondition.Text = "表示条件(&J)";
            // 
            // ContextMenuItemRecount
            // 
            this.CommandManager.SetCommandItem(this.ContextMenuItemRecount, this.CommandRecount);
            this.ContextMenuItemRecount.Name = "ContextMenuItemRecount";
            this.ContextMenuItemRecount.Size = new System.Drawing.Size(185, 32);
            this.ContextMenuItemRecount.Text = "再集計(&R)";
            // 
            // ContextMenuSeparator2
            // 
            this.CommandManager.SetCommandItem(this.ContextMenuSeparator2, null);
            this.ContextMenuSeparator2.Name = "ContextMenuSeparator2";
            this.ContextMenuSeparator2.Size = new System.Drawing.Size(182, 6);
            // 
            // ContextMenuItemEIDetail
            // 
            this.CommandManager.SetCommandItem(this.ContextMenuItemEIDetail, this.CommandEIDetail);
            this.ContextMenuItemEIDetail.Name = "ContextMenuItemEIDetail";
            this.ContextMenuItemEIDetail.Size = new System.Drawing.Size(185, 32);
            this.ContextMenuItemEIDetail.Text = "詳細(&Y)...";
            // 
            // ContextMenuSeparator3
            // 
            this.CommandManager.SetCommandItem(this.ContextMenuSeparator3, null);
            this.ContextMenuSeparator3.Name = "ContextMenuSeparator3";
            this.ContextMenuSeparator3.Size = new System.Drawing.Size(182, 6);
            // 
            // ContextMenuItemMemo
            // 
            this.CommandManager.SetCommandItem(this.ContextMenuItemMemo, this.CommandMemo);
            this.ContextMenuItemMemo.Name = "ContextMenuItemMemo";
            this.ContextMenuItemMemo.Size = new System.Drawing.Size(185, 32);
            this.ContextMenuItemMemo.Text = "コメント";
            // 
            // ContextMenuSeparator4
            // 
            this.CommandManager.SetCommandItem(this.ContextMenuSeparator4, null);
            this.ContextMenuSeparator4.Name = "ContextMenuSeparator4";
            this.ContextMenuSeparator4.Size = new System.Drawing.Size(182, 6);
            // 
            // ToolStripClose
            // 
            this.CommandManager.SetCommandItem(this.ToolStripClose, this.CommandClose);
            this.ToolStripClose.Image = global::TORMETO.EITool.Properties.Resources.File_閉じる;
            this.ToolStripClose.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.ToolStripClose.Name = "ToolStripClose";
            this.ToolStripClose.Size = new System.Drawing.Size(61, 53);
            this.ToolStripClose.Text = "閉じる";
            this.ToolStripClose.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            // 
            // ToolStripReceive
            // 
            this.CommandManager.SetCommandItem(this.ToolStripReceive, this.CommandReceive);
            this.ToolStripReceive.Image = global::TORMETO.EITool.Properties.Resources.データインポート;
            this.ToolStripReceive.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.ToolStripReceive.Name = "ToolStripReceive";
            this.ToolStripReceive.Size = new System.Drawing.Size(52, 53);
            this.ToolStripReceive.Text = "受信";
            this.ToolStripReceive.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            // 
            // ToolStripeDoc
            // 
            this.CommandManager.SetCommandItem(this.ToolStripeDoc, this.CommandeDoc);
            this.ToolStripeDoc.Image = global::TORMETO.EITool.Properties.Resources.EDoc_リンクあり;
            this.ToolStripeDoc.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.ToolStripeDoc.Name = "ToolStripeDoc";
            this.ToolStripeDoc.Size = new System.Drawing.Size(94, 53);
            this.ToolStripeDoc.Text = "アップロード";
            this.ToolStripeDoc.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            // 
            // ToolStripCondition
            // 
            this.CommandManager.SetCommandItem(this.ToolStripCondition, this.CommandCondition);
            this.ToolStripCondition.Image = global::TORMETO.EITool.Properties.Resources.Calc_条件2;
            this.ToolStripCondition.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.ToolStripCondition.Name = "ToolStripCondition";
            this.ToolStripCondition.Size = new System.Drawing.Size(88, 53);
            this.ToolStripCondition.Text = "表示条件";
            this.ToolStripCondition.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            // 
            // ToolStripRecount
            // 
            this.CommandManager.SetCommandItem(this.ToolStripRecount, this.CommandRecount);
            this.ToolStripRecount.Image = global::TORMETO.EITool.Properties.Resources.Calc_集計;
            this.ToolStripRecount.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.ToolStripRecount.Name = "ToolStripRecount";
            this.ToolStripRecount.Size = new System.Drawing.Size(70, 53);
            this.ToolStripRecount.Text = "再集計";
            this.ToolStripRecount.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            // 
            // ToolStripLineCopy
            // 
            this.CommandManager.SetCommandItem(this.ToolStripLineCopy, this.CommandLineCopy);
            this.ToolStripLineCopy.Image = global::TORMETO.EITool.Properties.Resources.Edit_行コピー;
            this.ToolStripLineCopy.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.ToolStripLineCopy.Name = "ToolStripLineCopy";
            this.ToolStripLineCopy.Size = new System.Drawing.Size(72, 53);
            this.ToolStripLineCopy.Text = "行コピー";
            this.ToolStripLineCopy.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            // 
            // ToolStripMemo
            // 
            this.CommandManager.SetCommandItem(this.ToolStripMemo, this.CommandMemo);
            this.ToolStripMemo.Image = global::TORMETO.EITool.Properties.Resources.Attr_摘要;
            this.ToolStripMemo.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.ToolStripMemo.Name = "ToolStripMemo";
            this.ToolStripMemo.Size = new System.Drawing.Size(67, 53);
            this.ToolStripMemo.Text = "コメント";
            this.ToolStripMemo.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.ToolStripMemo.ToolTipText = "コメント";
            // 
            // ToolStripUnconfirmed
            // 
            this.CommandManager.SetCommandItem(this.ToolStripUnconfirmed, this.CommandUsageUnconfirmed);
            this.ToolStripUnconfirmed.Image = global::TORMETO.EITool.Properties.Resources.Calc_集計対象;
            this.ToolStripUnconfirmed.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.ToolStripUnconfirmed.Name = "ToolStripUnconfirmed";
            this.ToolStripUnconfirmed.Size = new System.Drawing.Size(70, 53);
            this.ToolStripUnconfirmed.Text = "未確認";
            this.ToolStripUnconfirmed.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            // 
            // ToolStripConfirmed
            // 
            this.CommandManager.SetCommandItem(this.ToolStripConfirmed, this.CommandUsageConfirmed);
            this.ToolStripConfirmed.Image = global::TORMETO.EITool.Properties.Resources.Calc_転送2;
            this.ToolStripConfirmed.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.ToolStripConfirmed.Name = "ToolStripConfirmed";
            this.ToolStripConfirmed.Size = new System.Drawing.Size(70, 53);
            this.ToolStripConfirmed.Text = "確認済";
            this.ToolStripConfirmed.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            // 
            // ToolStripUnavailable
            // 
            this.CommandManager.SetCommandItem(this.ToolStripUnavailable, this.CommandUsageUnavailable);
            this.ToolStripUnavailable.Image = global::TORMETO.EITool.Properties.Resources.Calc_集計対象外;
            this.ToolStripUnavailable.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.ToolStripUnavailable.Name = "ToolStripUnavailable";
            this.ToolStripUnavailable.Size = new System.Drawing.Size(106, 53);
            this.ToolStripUnavailable.Text = "利活用不可";
            this.ToolStripUnavailable.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            // 
            // ToolStripEIDetail
            // 
            this.CommandManager.SetCommandItem(this.ToolStripEIDetail, this.CommandEIDetail);
            this.ToolStripEIDetail.Image = global::TORMETO.EITool.Properties.Resources.Edit_詳細;
            this.ToolStripEIDetail.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.ToolStripEIDetail.Name = "ToolStripEIDetail";
            this.ToolStripEIDetail.Size = new System.Drawing.Size(52, 53);
            this.ToolStripEIDetail.Text = "詳細";
            this.ToolStripEIDetail.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            // 
            // ToolStripDelete
            // 
            this.CommandManager.SetCommandItem(this.ToolStripDelete, this.CommandDelete);
            this.ToolStripDelete.Image = global::TORMETO.EITool.Properties.Resources.File_削除;
            this.ToolStripDelete.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.ToolStripDelete.Name = "ToolStripDelete";
            this.ToolStripDelete.Size = new System.Drawing.Size(52, 53);
            this.ToolStripDelete.Text = "削除";
            this.ToolStripDelete.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            // 
            // ToolStripHelp
            // 
            this.CommandManager.SetCommandItem(this.ToolStripHelp, this.CommandHelpContents);
            this.ToolStripHelp.Image = global::TORMETO.EITool.Properties.Resources.Help_ヘルプ;
            this.ToolStripHelp.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.ToolStripHelp.Name = "ToolStripHelp";
            this.ToolStripHelp.Size = new System.Drawing.Size(60, 53);
            this.ToolStripHelp.Text = "ヘルプ";
            this.ToolStripHelp.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            // 
            // ContextMenuItemUsageUnconfirmed
            // 
            this.CommandManager.SetCommandItem(this.ContextMenuItemUsageUnconfirmed, this.CommandUsageUnconfirmed);
            this.ContextMenuItemUsageUnconfirmed.Name = "ContextMenuItemUsageUnconfirmed";
            this.ContextMenuItemUsageUnconfirmed.Size = new System.Drawing.Size(204, 34);
            this.ContextMenuItemUsageUnconfirmed.Text = "未確認";
            // 
            // ContextMenuItemUsageConfirmed
            // 
            this.CommandManager.SetCommandItem(this.ContextMenuItemUsageConfirmed, this.CommandUsageConfirmed);
            this.ContextMenuItemUsageConfirmed.Name = "ContextMenuItemUsageConfirmed";
            this.ContextMenuItemUsageConfirmed.Size = new System.Drawing.Size(204, 34);
            this.ContextMenuItemUsageConfirmed.Text = "確認済";
            // 
            // ContextMenuItemUsageUnavailable
            // 
            this.CommandManager.SetCommandItem(this.ContextMenuItemUsageUnavailable, this.CommandUsageUnavailable);
            this.ContextMenuItemUsageUnavailable.Name = "ContextMenuItemUsageUnavailable";
            this.ContextMenuItemUsageUnavailable.Size = new System.Drawing.Size(204, 34);
            this.ContextMenuItemUsageUnavailable.Text = "利活用不可";
            // 
            // ContextMenuItemStateEdit
            // 
            this.CommandManager.SetCommandItem(this.ContextMenuItemStateEdit, null);
            this.ContextMenuItemStateEdit.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ContextMenuItemUsageUnconfirmed,
            this.ContextMenuItemUsageConfirmed,
            this.ContextMenuItemUsageUnavailable});
            this.ContextMenuItemStateEdit.Name = "ContextMenuItemStateEdit";
            this.ContextMenuItemStateEdit.Size = new System.Drawing.Size(185, 32);
            this.ContextMenuItemStateEdit.Text = "状態変更";
            // 
            // ToolStripStatusLabel
            // 
            this.ToolStripStatusLabel.BackColor = System.Drawing.SystemColors.Control;
            this.CommandManager.SetCommandItem(this.ToolStripStatusLabel, null);
            this.ToolStripStatusLabel.Name = "ToolStripStatusLabel";
            this.ToolStripStatusLabel.Size = new System.Drawing.Size(1099, 15);
            this.ToolStripStatusLabel.Spring = true;
            this.ToolStripStatusLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // MenuStrip
            // 
            this.MenuStrip.GripMargin = new System.Windows.Forms.Padding(2, 2, 0, 2);
            this.MenuStrip.ImageScalingSize = new System.Drawing.Size(24, 24);
            this.MenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.MenuStripFile,
            this.MenuStripEdit,
            this.MenuStripSetting,
            this.MenuStripView,
            this.MenuStripHelp});
            this.MenuStrip.Location = new System.Drawing.Point(0, 0);
            this.MenuStrip.Name = "MenuStrip";
            this.MenuStrip.Padding = new System.Windows.Forms.Padding(4, 1, 0, 1);
            this.MenuStrip.Size = new System.Drawing.Size(1114, 31);
            this.MenuStrip.TabIndex = 0;
            this.MenuStrip.Text = "menuStrip1";
            // 
            // StatusStrip
            // 
            this.StatusStrip.ImageScalingSize = new System.Drawing.Size(24, 24);
            this.StatusStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ToolStripStatusLabel});
            this.StatusStrip.Location = new System.Drawing.Point(0, 711);
            this.StatusStrip.Name = "StatusStrip";
            this.StatusStrip.Size = new System.Drawing.Size(1114, 22);
            this.StatusStrip.TabIndex = 1;
            this.StatusStrip.Text = "statusStrip1";
            // 
            // ToolStrip
            // 
            this.ToolStrip.ImageScalingSize = new System.Drawing.Size(24, 24);
            this.ToolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ToolStripClose,
            this.ToolStripSeparator1,
            this.ToolStripReceive,
            this.ToolStripSeparator2,
            this.ToolStripeDoc,
            this.ToolStripSeparator3,
            this.ToolStripCondition,
            this.ToolStripRecount,
            this.ToolStripSeparator4,
            this.ToolStripLineCopy,
            this.ToolStripSeparator5,
            this.ToolStripMemo,
            this.ToolStripSeparator6,
            this.ToolStripUnconfirmed,
            this.ToolStripConfirmed,
            this.ToolStripUnavailable,
            this.ToolStripSeparator7,
            this.ToolStripEIDetail,
            this.ToolStripSeparator8,
            this.ToolStripDelete,
            this.ToolStripSeparator9,
            this.ToolStripHelp});
            this.ToolStrip.Location = new System.Drawing.Point(0, 31);
            this.ToolStrip.Name = "ToolStrip";
            this.ToolStrip.Size = new System.Drawing.Size(1114, 58);
            this.ToolStrip.TabIndex = 2;
            this.ToolStrip.Text = "toolStrip1";
            // 
            // GuideLabel
            // 
            this.GuideLabel.BackColor = System.Drawing.Color.FromArgb(243, 247, 251);
            this.GuideLabel.ForeColor = System.Drawing.Color.Black;
            this.GuideLabel.Location = new System.Drawing.Point(12, 12);
            this.GuideLabel.Margin = new System.Windows.Forms.Padding(12, 12, 0, 0);
            this.GuideLabel.MaxTextLength = 40;
            this.GuideLabel.Name = "GuideLabel";
            this.GuideLabel.Size = new System.Drawing.Size(265, 20);
            this.GuideLabel.TabIndex = 1;
            this.GuideLabel.Text = "削除済のデジタルインボイス一覧を表示";
            // 
            // FunctionBar
            // 
            this.FunctionBar.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.FunctionBar.Location = new System.Drawing.Point(0, 687);
            this.FunctionBar.Margin = new System.Windows.Forms.Padding(2);
            this.FunctionBar.Name = "FunctionBar";
            this.FunctionBar.Size = new System.Drawing.Size(1114, 24);
            this.FunctionBar.TabIndex = 1;
            this.FunctionBar.TabStop = false;
            // 
            // ContextStrip
            // 
            this.ContextStrip.ImageScalingSize = new System.Drawing.Size(24, 24);
            this.ContextStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ContextMenuItemLineCopy,
            this.ContextMenuItemSelectAll,
            this.ContextMenuSeparator1,
            this.ContextMenuItemCondition,
            this.ContextMenuItemRecount,
            this.ContextMenuSeparator2,
            this.ContextMenuItemEIDetail,
            this.ContextMenuSeparator3,
            this.ContextMenuItemMemo,
            this.ContextMenuSeparator4,
            this.ContextMenuItemStateEdit});
            this.ContextStrip.Name = "ContextMenuStrip";
            this.ContextStrip.Size = new System.Drawing.Size(186, 252);
            // 
            // PanelMain
            // 
            this.PanelMain.Controls.Add(this.GuideLabel);
            this.PanelMain.Controls.Add(this.TableMain);
            this.PanelMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.PanelMain.Location = new System.Drawing.Point(0, 89);
            this.PanelMain.Margin = new System.Windows.Forms.Padding(0);
            this.PanelMain.Name = "PanelMain";
            this.PanelMain.Padding = new System.Windows.Forms.Padding(0);
            this.PanelMain.Size = new System.Drawing.Size(1114, 598);
            this.PanelMain.TabIndex = 3;
            // 
            // TableMain
            // 
            this.TableMain.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.TableMain.Location = new System.Drawing.Point(12, 44);
            this.TableMain.Margin = new System.Windows.Forms.Padding(12);
            this.TableMain.Name = "TableMain";
            this.TableMain.Size = new System.Drawing.Size(1090, 540);
            this.TableMain.TabIndex = 0;
            this.TableMain.DoubleClickRow += new System.EventHandler<System.EventArgs>(this.TableMain_DoubleClickRow);
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1114, 733);
            this.ContextMenuStrip = this.ContextStrip;
            this.Controls.Add(this.PanelMain);
            this.Controls.Add(this.ToolStrip);
            this.Controls.Add(this.FunctionBar);
            this.Controls.Add(this.StatusStrip);
            this.Controls.Add(this.MenuStrip);
            this.MainMenuStrip = this.MenuStrip;
            this.Margin = new System.Windows.Forms.Padding(2);
            this.MinimumSize = new System.Drawing.Size(470, 360);
            this.Name = "MainForm";
            this.Text = "一覧画面";
            this.MenuStrip.ResumeLayout(false);
            this.MenuStrip.PerformLayout();
            this.StatusStrip.ResumeLayout(false);
            this.StatusStrip.PerformLayout();
            this.ToolStrip.ResumeLayout(false);
            this.ToolStrip.PerformLayout();
            this.ContextStrip.ResumeLayout(false);
            this.PanelMain.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.MenuStrip MenuStrip;
        private System.Windows.Forms.ToolStripMenuItem MenuStripFile;
        private System.Windows.Forms.ToolStripMenuItem MenuStripReceive;
        private System.Windows.Forms.ToolStripSeparator MenuStripSeparator1;
        private System.Windows.Forms.ToolStripMenuItem MenulStripDelete;
        private System.Windows.Forms.ToolStripSeparator MenuStripSeparator2;
        private System.Windows.Forms.ToolStripMenuItem MenuStripeDoc;
        private System.Windows.Forms.ToolStripSeparator MenuStripSeparator3;
        private System.Windows.Forms.ToolStripMenuItem MenuStripClose;
        private System.Windows.Forms.ToolStripMenuItem MenuStripEdit;
        private System.Windows.Forms.ToolStripMenuItem MenuStripCondition;
        private System.Windows.Forms.ToolStripMenuItem MenuStripRecount;
        private System.Windows.Forms.ToolStripSeparator MenuStripSeparator4;
        private System.Windows.Forms.ToolStripMenuItem MenuStripCut;
        private System.Windows.Forms.ToolStripMenuItem MenuStripCopy;
        private System.Windows.Forms.ToolStripMenuItem MenuStripPaste;
        private System.Windows.Forms.ToolStripSeparator MenuStripSeparator5;
        private System.Windows.Forms.ToolStripMenuItem MenuStripLineCopy;
        private System.Windows.Forms.ToolStripMenuItem MenuStripSelectAll;
        private System.Windows.Forms.ToolStripMenuItem MenuStripSetting;
        private System.Windows.Forms.ToolStripSeparator MenuStripSeparator6;
        private System.Windows.Forms.ToolStripMenuItem MenuStripReceivedTarget;
        private System.Windows.Forms.ToolStripMenuItem MenuStripView;
        private System.Windows.Forms.ToolStripMenuItem MenuStripMenu;
        private System.Windows.Forms.ToolStripSeparator MenuStripSeparator7;
        private System.Windows.Forms.ToolStripMenuItem MenuStripEIDetail;
        private System.Windows.Forms.ToolStripMenuItem MenuStripHelp;
        private System.Windows.Forms.ToolStripMenuItem MenuStripHelpContents;
        private System.Windows.Forms.ToolStripMenuItem MenuStripHelpSearch;
        private System.Windows.Forms.ToolStripMenuItem MenuStripKeyword;
        private System.Windows.Forms.StatusStrip StatusStrip;
        private System.Windows.Forms.ToolStrip ToolStrip;
        private System.Windows.Forms.ToolStripButton ToolStripClose;
        private System.Windows.Forms.ToolStripSeparator ToolStripSeparator1;
        private System.Windows.Forms.ToolStripButton ToolStripReceive;
        private System.Windows.Forms.ToolStripSeparator ToolStripSeparator2;
        private System.Windows.Forms.ToolStripButton ToolStripeDoc;
        private System.Windows.Forms.ToolStripSeparator ToolStripSeparator3;
        private System.Windows.Forms.ToolStripButton ToolStripCondition;
        private System.Windows.Forms.ToolStripButton ToolStripRecount;
        private System.Windows.Forms.ToolStripSeparator ToolStripSeparator4;
        private System.Windows.Forms.ToolStripButton ToolStripLineCopy;
        private System.Windows.Forms.ToolStripSeparator ToolStripSeparator5;
        private System.Windows.Forms.ToolStripButton ToolStripUnconfirmed;
        private System.Windows.Forms.ToolStripButton ToolStripConfirmed;
        private System.Windows.Forms.ToolStripSeparator ToolStripSeparator7;
        private System.Windows.Forms.ToolStripButton ToolStripEIDetail;
        private System.Windows.Forms.ToolStripSeparator ToolStripSeparator8;
        private System.Windows.Forms.ToolStripButton ToolStripDelete;
        private System.Windows.Forms.ToolStripSeparator ToolStripSeparator9;
        private System.Windows.Forms.ToolStripButton ToolStripHelp;
        private TORMETO.Controls.TormetoFunctionBar FunctionBar;
        private System.Windows.Forms.ContextMenuStrip ContextStrip;
        private TORMETO.Controls.TormetoGuideLabel GuideLabel;
        private System.Windows.Forms.ToolStripMenuItem MenuStripImport;
        private System.Windows.Forms.ToolStripMenuItem MenuStripExport;
        private TORMETO.Controls.TormetoPanel PanelMain;
        private System.Windows.Forms.ToolStripButton ToolStripMemo;
        private System.Windows.Forms.ToolStripSeparator ToolStripSeparator6;
        private System.Windows.Forms.ToolStripMenuItem MenuStripMemo;
        private System.Windows.Forms.ToolStripSeparator MenuStripSeparator10;
        private System.Windows.Forms.ToolStripMenuItem ContextMenuItemLineCopy;
        private System.Windows.Forms.ToolStripMenuItem ContextMenuItemSelectAll;
        private System.Windows.Forms.ToolStripSeparator ContextMenuSeparator1;
        private System.Windows.Forms.ToolStripMenuItem ContextMenuItemCondition;
        private System.Windows.Forms.ToolStripMenuItem ContextMenuItemRecount;
        private System.Windows.Forms.ToolStripSeparator ContextMenuSeparator2;
        private System.Windows.Forms.ToolStripMenuItem ContextMenuItemEIDetail;
        private System.Windows.Forms.ToolStripSeparator ContextMenuSeparator3;
        private System.Windows.Forms.ToolStripMenuItem ContextMenuItemMemo;
        private System.Windows.Forms.ToolStripSeparator ContextMenuSeparator4;
        private System.Windows.Forms.ToolStripMenuItem ContextMenuItemStateEdit;
        private System.Windows.Forms.ToolStripMenuItem MenuStripStateEdit;
        private System.Windows.Forms.ToolStripMenuItem MenuStripUnconfirmed;
        private System.Windows.Forms.ToolStripMenuItem MenuStripConfirmed;
        private System.Windows.Forms.ToolStripMenuItem MenuStripUnavailable;
        private System.Windows.Forms.ToolStripButton ToolStripUnavailable;
        private System.Windows.Forms.ToolStripMenuItem ContextMenuItemUsageUnconfirmed;
        private System.Windows.Forms.ToolStripMenuItem ContextMenuItemUsageConfirmed;
        private System.Windows.Forms.ToolStripMenuItem ContextMenuItemUsageUnavailable;
        protected TORMETO.Controls.TormetoCommandItem CommandReceive;
        protected TORMETO.Controls.TormetoCommandItem CommandDelete;
        protected TORMETO.Controls.TormetoCommandItem CommandClose;
        protected TORMETO.Controls.TormetoCommandItem CommandRecount;
        protected TORMETO.Controls.TormetoCommandItem CommandCondition;
        protected TORMETO.Controls.TormetoCommandItem CommandCut;
        protected TORMETO.Controls.TormetoCommandItem CommandCopy;
        protected TORMETO.Controls.TormetoCommandItem CommandPaste;
        protected TORMETO.Controls.TormetoCommandItem CommandLineCopy;
        protected TORMETO.Controls.TormetoCommandItem CommandSelectAll;
        protected TORMETO.Controls.TormetoCommandItem CommandEIDetail;
        protected TORMETO.Controls.TormetoCommandItem CommandeDoc;
        protected TORMETO.Controls.TormetoCommandItem CommandImport;
        protected TORMETO.Controls.TormetoCommandItem CommandExport;
        protected TORMETO.Controls.TormetoCommandItem CommandMenu;
        protected TORMETO.Controls.TormetoCommandItem CommandHelpContents;
        protected TORMETO.Controls.TormetoCommandItem CommandHelpSearch;
        protected TORMETO.Controls.TormetoCommandItem CommandHelpKeyword;
        protected TORMETO.Controls.TormetoCommandItem CommandMemo;
        protected TORMETO.Controls.TormetoCommandItem CommandUsageConfirmed;
        protected TORMETO.Controls.TormetoCommandItem CommandUsageUnavailable;
        protected TORMETO.Controls.TormetoCommandItem CommandUsageUnconfirmed;
        private TORMETO.Controls.TormetoCommandItem CommandUsage;
        protected TORMETO.Controls.TormetoCommandManager CommandManager;
        private TORMETO.Controls.TormetoCommandItem CommandAutoEDoc;
        private System.Windows.Forms.ToolStripStatusLabel ToolStripStatusLabel;
        protected ReceivedListTable TableMain;
    }
}
