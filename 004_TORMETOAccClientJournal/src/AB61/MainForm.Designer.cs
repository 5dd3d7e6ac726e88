namespace TORMETO.Acc.Client.Journal.AB61
{
    partial class MainForm
    {
        /// <summary>
        /// 必要なデザイナ変数です。
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows フォーム デザイナで生成されたコード

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.MenuStrip = new System.Windows.Forms.MenuStrip();
            this.FileMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.FileMenuItemSave = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripSeparator13 = new System.Windows.Forms.ToolStripSeparator();
            this.FileMenuItemClose = new System.Windows.Forms.ToolStripMenuItem();
            this.EditMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.EditMenuItemReload = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.EditMenuItemInput = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripSeparator8 = new System.Windows.Forms.ToolStripSeparator();
            this.EditMenuItemPrevious = new System.Windows.Forms.ToolStripMenuItem();
            this.EditMenuItemNext = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripSeparator10 = new System.Windows.Forms.ToolStripSeparator();
            this.EditMenuItemReference = new System.Windows.Forms.ToolStripMenuItem();
            this.SettingMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.SettingMenuItemBuGroupChange = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripSeparatorBuGroupChange = new System.Windows.Forms.ToolStripSeparator();
            this.SettingMenuItemJournalPattern = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.SettingMenuItemFeeClass = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.SettingMenuItemIsCheckCreatedSlip = new System.Windows.Forms.ToolStripMenuItem();
            this.SettingMenuItemIsAutoLogIn = new System.Windows.Forms.ToolStripMenuItem();
            this.ViewMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.ViewMenuItemMainMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.HelpMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.HelpMenuItemIndex = new System.Windows.Forms.ToolStripMenuItem();
            this.HelpMenuItemSearch = new System.Windows.Forms.ToolStripMenuItem();
            this.HelpMenuItemKeyWord = new System.Windows.Forms.ToolStripMenuItem();
            this.StatusStrip = new System.Windows.Forms.StatusStrip();
            this.StripStatusLabelInformation = new System.Windows.Forms.ToolStripStatusLabel();
            this.StatusLabelSelectRow = new System.Windows.Forms.ToolStripStatusLabel();
            this.FunctionBar = new TORMETO.Controls.TormetoFunctionBar();
            this.FunctionCommandHelp = new TORMETO.Controls.TormetoFunctionCommand();
            this.FunctionCommandPrevious = new TORMETO.Controls.TormetoFunctionCommand();
            this.FunctionCommandNext = new TORMETO.Controls.TormetoFunctionCommand();
            this.FunctionCommandCallLauncher = new TORMETO.Controls.TormetoFunctionCommand();
            this.FunctionCommandReload = new TORMETO.Controls.TormetoFunctionCommand();
            this.FunctionCommandInput = new TORMETO.Controls.TormetoFunctionCommand();
            this.FunctionCommandJournalPattern = new TORMETO.Controls.TormetoFunctionCommand();
            this.FunctionCommandExecute = new TORMETO.Controls.TormetoFunctionCommand();
            this.FunctionCommandClose = new TORMETO.Controls.TormetoFunctionCommand();
            this.FunctionCommandReference = new TORMETO.Controls.TormetoFunctionCommand();
            this.ToolStrip = new System.Windows.Forms.ToolStrip();
            this.ToolStripButtonClose = new System.Windows.Forms.ToolStripButton();
            this.ToolStripSeparator20 = new System.Windows.Forms.ToolStripSeparator();
            this.ToolStripButtonSave = new System.Windows.Forms.ToolStripButton();
            this.ToolStripSeparator17 = new System.Windows.Forms.ToolStripSeparator();
            this.ToolStripButtonReload = new System.Windows.Forms.ToolStripButton();
            this.ToolStripSeparator23 = new System.Windows.Forms.ToolStripSeparator();
            this.ToolStripButtonInput = new System.Windows.Forms.ToolStripButton();
            this.ToolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.ToolStripButtonPrevious = new System.Windows.Forms.ToolStripButton();
            this.ToolStripButtonNext = new System.Windows.Forms.ToolStripButton();
            this.ToolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            this.ToolStripButtonJournalPattern = new System.Windows.Forms.ToolStripButton();
            this.ToolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
            this.ToolStripButtonFeeClass = new System.Windows.Forms.ToolStripButton();
            this.ToolStripSeparator7 = new System.Windows.Forms.ToolStripSeparator();
            this.ToolStripButtonHelp = new System.Windows.Forms.ToolStripButton();
            this.LabeledLine = new TORMETO.Controls.TormetoLabeledLine();
            this.MainPanel = new TORMETO.Controls.TormetoPanel();
            this.MainViewPanel = new MainViewPanel();
            this.ContextMenuTable = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.ContextMenuItemInput = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripSeparator9 = new System.Windows.Forms.ToolStripSeparator();
            this.ContextMenuItemJournalPattern = new System.Windows.Forms.ToolStripMenuItem();
            this.ConditionPanel = new MainViewConditionPanel();
            this.CommandManager = new TORMETO.Controls.TormetoCommandManager(this.components);
            this.CommandExecute = new TORMETO.Controls.TormetoCommandItem();
            this.CommandClose = new TORMETO.Controls.TormetoCommandItem();
            this.CommandReload = new TORMETO.Controls.TormetoCommandItem();
            this.CommandInput = new TORMETO.Controls.TormetoCommandItem();
            this.CommandPrevious = new TORMETO.Controls.TormetoCommandItem();
            this.CommandNext = new TORMETO.Controls.TormetoCommandItem();
            this.CommandReference = new TORMETO.Controls.TormetoCommandItem();
            this.CommandBuGroupChange = new TORMETO.Controls.TormetoCommandItem();
            this.CommandJournalPattern = new TORMETO.Controls.TormetoCommandItem();
            this.CommandFeeClass = new TORMETO.Controls.TormetoCommandItem();
            this.CommandIsCheckCreatedSlip = new TORMETO.Controls.TormetoCommandItem();
            this.CommandIsAutoLogIn = new TORMETO.Controls.TormetoCommandItem();
            this.CommandCallLauncher = new TORMETO.Controls.TormetoCommandItem();
            this.CommandHelpContents = new TORMETO.Controls.TormetoCommandItem();
            this.CommandHelpSearch = new TORMETO.Controls.TormetoCommandItem();
            this.CommandHelpKeyword = new TORMETO.Controls.TormetoCommandItem();
            this.CommandTransactionDetailReceivedSetting = new TORMETO.Controls.TormetoCommandItem();
            this.toolStripSeparator11 = new System.Windows.Forms.ToolStripSeparator();
            this.SettingMenuItemTransactionDetailReceivedSetting = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuStrip.SuspendLayout();
            this.StatusStrip.SuspendLayout();
            this.ToolStrip.SuspendLayout();
            this.MainPanel.SuspendLayout();
            this.ContextMenuTable.SuspendLayout();
            this.SuspendLayout();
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
            this.MenuStrip.Size = new System.Drawing.Size(784, 24);
            this.MenuStrip.TabIndex = 1;
            this.MenuStrip.Text = "menuStrip1";
            // 
            // FileMenu
            // 
            this.CommandManager.SetCommandItem(this.FileMenu, null);
            this.FileMenu.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.FileMenuItemSave,
            this.ToolStripSeparator13,
            this.FileMenuItemClose});
            this.FileMenu.Name = "FileMenu";
            this.FileMenu.Size = new System.Drawing.Size(70, 20);
            this.FileMenu.Text = "ファイル(&F)";
            // 
            // FileMenuItemSave
            // 
            this.CommandManager.SetCommandItem(this.FileMenuItemSave, this.CommandExecute);
            this.FileMenuItemSave.Name = "FileMenuItemSave";
            this.FileMenuItemSave.ShortcutKeys = System.Windows.Forms.Keys.F11;
            this.FileMenuItemSave.Size = new System.Drawing.Size(150, 22);
            this.FileMenuItemSave.Text = "実行(&R)";
            // 
            // ToolStripSeparator13
            // 
            this.CommandManager.SetCommandItem(this.ToolStripSeparator13, null);
            this.ToolStripSeparator13.Name = "ToolStripSeparator13";
            this.ToolStripSeparator13.Size = new System.Drawing.Size(147, 6);
            // 
            // FileMenuItemClose
            // 
            this.CommandManager.SetCommandItem(this.FileMenuItemClose, this.CommandClose);
            this.FileMenuItemClose.Name = "FileMenuItemClose";
            this.FileMenuItemClose.ShortcutKeys = System.Windows.Forms.Keys.F12;
            this.FileMenuItemClose.Size = new System.Drawing.Size(150, 22);
            this.FileMenuItemClose.Text = "閉じる(&X)";
            // 
            // EditMenu
            // 
            this.CommandManager.SetCommandItem(this.EditMenu, null);
            this.EditMenu.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.EditMenuItemReload,
            this.ToolStripSeparator1,
            this.EditMenuItemInput,
            this.ToolStripSeparator8,
            this.EditMenuItemPrevious,
            this.EditMenuItemNext,
            this.ToolStripSeparator10,
            this.EditMenuItemReference});
            this.EditMenu.Name = "EditMenu";
            this.EditMenu.Size = new System.Drawing.Size(60, 20);
            this.EditMenu.Text = "編集(&E)";
            // 
            // EditMenuItemReload
            // 
            this.CommandManager.SetCommandItem(this.EditMenuItemReload, this.CommandReload);
            this.EditMenuItemReload.Name = "EditMenuItemReload";
            this.EditMenuItemReload.ShortcutKeys = System.Windows.Forms.Keys.F5;
            this.EditMenuItemReload.Size = new System.Drawing.Size(204, 22);
            this.EditMenuItemReload.Text = "最新の情報に更新(&R)";
            // 
            // ToolStripSeparator1
            // 
            this.CommandManager.SetCommandItem(this.ToolStripSeparator1, null);
            this.ToolStripSeparator1.Name = "ToolStripSeparator1";
            this.ToolStripSeparator1.Size = new System.Drawing.Size(201, 6);
            // 
            // EditMenuItemInput
            // 
            this.CommandManager.SetCommandItem(this.EditMenuItemInput, this.CommandInput);
            this.EditMenuItemInput.Name = "EditMenuItemInput";
            this.EditMenuItemInput.ShortcutKeys = System.Windows.Forms.Keys.F6;
            this.EditMenuItemInput.Size = new System.Drawing.Size(204, 22);
            this.EditMenuItemInput.Text = "仕訳入力(&I)...";
            // 
            // ToolStripSeparator8
            // 
            this.CommandManager.SetCommandItem(this.ToolStripSeparator8, null);
            this.ToolStripSeparator8.Name = "ToolStripSeparator8";
            this.ToolStripSeparator8.Size = new System.Drawing.Size(201, 6);
            // 
            // EditMenuItemPrevious
            // 
            this.CommandManager.SetCommandItem(this.EditMenuItemPrevious, this.CommandPrevious);
            this.EditMenuItemPrevious.Name = "EditMenuItemPrevious";
            this.EditMenuItemPrevious.ShortcutKeys = System.Windows.Forms.Keys.F2;
            this.EditMenuItemPrevious.Size = new System.Drawing.Size(204, 22);
            this.EditMenuItemPrevious.Text = "前口座(&B)";
            // 
            // EditMenuItemNext
            // 
            this.CommandManager.SetCommandItem(this.EditMenuItemNext, this.CommandNext);
            this.EditMenuItemNext.Name = "EditMenuItemNext";
            this.EditMenuItemNext.ShortcutKeys = System.Windows.Forms.Keys.F3;
            this.EditMenuItemNext.Size = new System.Drawing.Size(204, 22);
            this.EditMenuItemNext.Text = "次口座(&F)";
            // 
            // ToolStripSeparator10
            // 
            this.CommandManager.SetCommandItem(this.ToolStripSeparator10, null);
            this.ToolStripSeparator10.Name = "ToolStripSeparator10";
            this.ToolStripSeparator10.Size = new System.Drawing.Size(201, 6);
            // 
            // EditMenuItemReference
            // 
            this.CommandManager.SetCommandItem(this.EditMenuItemReference, this.CommandReference);
            this.EditMenuItemReference.Name = "EditMenuItemReference";
            this.EditMenuItemReference.ShortcutKeys = System.Windows.Forms.Keys.F8;
            this.EditMenuItemReference.Size = new System.Drawing.Size(204, 22);
            this.EditMenuItemReference.Text = "参照(&U)...";
            // 
            // SettingMenu
            // 
            this.CommandManager.SetCommandItem(this.SettingMenu, null);
            this.SettingMenu.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.SettingMenuItemBuGroupChange,
            this.ToolStripSeparatorBuGroupChange,
            this.SettingMenuItemJournalPattern,
            this.ToolStripSeparator2,
            this.SettingMenuItemFeeClass,
            this.ToolStripSeparator3,
            this.SettingMenuItemTransactionDetailReceivedSetting,
            this.toolStripSeparator11,
            this.SettingMenuItemIsCheckCreatedSlip,
            this.SettingMenuItemIsAutoLogIn});
            this.SettingMenu.Name = "SettingMenu";
            this.SettingMenu.Size = new System.Drawing.Size(61, 20);
            this.SettingMenu.Text = "設定(&S)";
            // 
            // SettingMenuItemBuGroupChange
            // 
            this.CommandManager.SetCommandItem(this.SettingMenuItemBuGroupChange, this.CommandBuGroupChange);
            this.SettingMenuItemBuGroupChange.Name = "SettingMenuItemBuGroupChange";
            this.SettingMenuItemBuGroupChange.Size = new System.Drawing.Size(249, 22);
            this.SettingMenuItemBuGroupChange.Text = "所属拠点区分の変更(&B)...";
            // 
            // ToolStripSeparatorBuGroupChange
            // 
            this.CommandManager.SetCommandItem(this.ToolStripSeparatorBuGroupChange, this.CommandBuGroupChange);
            this.ToolStripSeparatorBuGroupChange.Name = "ToolStripSeparatorBuGroupChange";
            this.ToolStripSeparatorBuGroupChange.Size = new System.Drawing.Size(246, 6);
            // 
            // SettingMenuItemJournalPattern
            // 
            this.CommandManager.SetCommandItem(this.SettingMenuItemJournalPattern, this.CommandJournalPattern);
            this.SettingMenuItemJournalPattern.Name = "SettingMenuItemJournalPattern";
            this.SettingMenuItemJournalPattern.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Shift | System.Windows.Forms.Keys.F6)));
            this.SettingMenuItemJournalPattern.Size = new System.Drawing.Size(249, 22);
            this.SettingMenuItemJournalPattern.Text = "仕訳設定(&A)...";
            // 
            // ToolStripSeparator2
            // 
            this.CommandManager.SetCommandItem(this.ToolStripSeparator2, null);
            this.ToolStripSeparator2.Name = "ToolStripSeparator2";
            this.ToolStripSeparator2.Size = new System.Drawing.Size(246, 6);
            // 
            // SettingMenuItemFeeClass
            // 
            this.CommandManager.SetCommandItem(this.SettingMenuItemFeeClass, this.CommandFeeClass);
            this.SettingMenuItemFeeClass.Name = "SettingMenuItemFeeClass";
            this.SettingMenuItemFeeClass.Size = new System.Drawing.Size(249, 22);
            this.SettingMenuItemFeeClass.Text = "手数料区分の編集(&F)...";
            // 
            // ToolStripSeparator3
            // 
            this.CommandManager.SetCommandItem(this.ToolStripSeparator3, null);
            this.ToolStripSeparator3.Name = "ToolStripSeparator3";
            this.ToolStripSeparator3.Size = new System.Drawing.Size(246, 6);
            // 
            // SettingMenuItemIsCheckCreatedSlip
            // 
            this.CommandManager.SetCommandItem(this.SettingMenuItemIsCheckCreatedSlip, this.CommandIsCheckCreatedSlip);
            this.SettingMenuItemIsCheckCreatedSlip.Name = "SettingMenuItemIsCheckCreatedSlip";
            this.SettingMenuItemIsCheckCreatedSlip.Size = new System.Drawing.Size(249, 22);
            this.SettingMenuItemIsCheckCreatedSlip.Text = "転送した伝票を確認する(&H)";
            // 
            // SettingMenuItemIsAutoLogIn
            // 
            this.CommandManager.SetCommandItem(this.SettingMenuItemIsAutoLogIn, this.CommandIsAutoLogIn);
            this.SettingMenuItemIsAutoLogIn.Name = "SettingMenuItemIsAutoLogIn";
            this.SettingMenuItemIsAutoLogIn.Size = new System.Drawing.Size(249, 22);
            this.SettingMenuItemIsAutoLogIn.Text = "次回起動時に自動でログインする(&L)";
            // 
            // ViewMenu
            // 
            this.CommandManager.SetCommandItem(this.ViewMenu, null);
            this.ViewMenu.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ViewMenuItemMainMenu});
            this.ViewMenu.Name = "ViewMenu";
            this.ViewMenu.Size = new System.Drawing.Size(61, 20);
            this.ViewMenu.Text = "表示(&V)";
            // 
            // ViewMenuItemMainMenu
            // 
            this.CommandManager.SetCommandItem(this.ViewMenuItemMainMenu, this.CommandCallLauncher);
            this.ViewMenuItemMainMenu.Name = "ViewMenuItemMainMenu";
            this.ViewMenuItemMainMenu.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Shift | System.Windows.Forms.Keys.F4)));
            this.ViewMenuItemMainMenu.Size = new System.Drawing.Size(187, 22);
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
            this.HelpMenu.Size = new System.Drawing.Size(67, 20);
            this.HelpMenu.Text = "ヘルプ(&H)";
            // 
            // HelpMenuItemIndex
            // 
            this.CommandManager.SetCommandItem(this.HelpMenuItemIndex, this.CommandHelpContents);
            this.HelpMenuItemIndex.Name = "HelpMenuItemIndex";
            this.HelpMenuItemIndex.ShortcutKeys = System.Windows.Forms.Keys.F1;
            this.HelpMenuItemIndex.Size = new System.Drawing.Size(149, 22);
            this.HelpMenuItemIndex.Text = "目次(&C)...";
            // 
            // HelpMenuItemSearch
            // 
            this.CommandManager.SetCommandItem(this.HelpMenuItemSearch, this.CommandHelpSearch);
            this.HelpMenuItemSearch.Name = "HelpMenuItemSearch";
            this.HelpMenuItemSearch.Size = new System.Drawing.Size(149, 22);
            this.HelpMenuItemSearch.Text = "検索(&S)...";
            // 
            // HelpMenuItemKeyWord
            // 
            this.CommandManager.SetCommandItem(this.HelpMenuItemKeyWord, this.CommandHelpKeyword);
            this.HelpMenuItemKeyWord.Name = "HelpMenuItemKeyWord";
            this.HelpMenuItemKeyWord.Size = new System.Drawing.Size(149, 22);
            this.HelpMenuItemKeyWord.Text = "キーワード(&I)...";
            // 
            // StatusStrip
            // 
            this.StatusStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.StripStatusLabelInformation,
            this.StatusLabelSelectRow});
            this.StatusStrip.Location = new System.Drawing.Point(0, 459);
            this.StatusStrip.Name = "StatusStrip";
            this.StatusStrip.Size = new System.Drawing.Size(784, 22);
            this.StatusStrip.TabIndex = 6;
            // 
            // StripStatusLabelInformation
            // 
            this.CommandManager.SetCommandItem(this.StripStatusLabelInformation, null);
            this.StripStatusLabelInformation.Name = "StripStatusLabelInformation";
            this.StripStatusLabelInformation.Size = new System.Drawing.Size(735, 17);
            this.StripStatusLabelInformation.Spring = true;
            this.StripStatusLabelInformation.Text = " ";
            this.StripStatusLabelInformation.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // StatusLabelSelectRow
            // 
            this.CommandManager.SetCommandItem(this.StatusLabelSelectRow, null);
            this.StatusLabelSelectRow.Name = "StatusLabelSelectRow";
            this.StatusLabelSelectRow.Size = new System.Drawing.Size(34, 17);
            this.StatusLabelSelectRow.Text = "0 / 0";
            // 
            // FunctionBar
            // 
            this.FunctionBar.Commands.AddRange(new TORMETO.Controls.TormetoFunctionCommand[] {
            this.FunctionCommandHelp,
            this.FunctionCommandPrevious,
            this.FunctionCommandNext,
            this.FunctionCommandCallLauncher,
            this.FunctionCommandReload,
            this.FunctionCommandInput,
            this.FunctionCommandJournalPattern,
            this.FunctionCommandExecute,
            this.FunctionCommandClose,
            this.FunctionCommandReference});
            this.FunctionBar.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.FunctionBar.Location = new System.Drawing.Point(0, 435);
            this.FunctionBar.Name = "FunctionBar";
            this.FunctionBar.Size = new System.Drawing.Size(784, 24);
            this.FunctionBar.TabIndex = 7;
            this.FunctionBar.TabStop = false;
            // 
            // FunctionCommandHelp
            // 
            this.CommandManager.SetCommandItem(this.FunctionCommandHelp, this.CommandHelpContents);
            this.FunctionCommandHelp.Tag = null;
            this.FunctionCommandHelp.Text = "ﾍﾙﾌﾟ";
            // 
            // FunctionCommandPrevious
            // 
            this.CommandManager.SetCommandItem(this.FunctionCommandPrevious, this.CommandPrevious);
            this.FunctionCommandPrevious.FunctionKey = TORMETO.Controls.FunctionKey.F2;
            this.FunctionCommandPrevious.Tag = null;
            this.FunctionCommandPrevious.Text = "前口座";
            // 
            // FunctionCommandNext
            // 
            this.CommandManager.SetCommandItem(this.FunctionCommandNext, this.CommandNext);
            this.FunctionCommandNext.FunctionKey = TORMETO.Controls.FunctionKey.F3;
            this.FunctionCommandNext.Tag = null;
            this.FunctionCommandNext.Text = "次口座";
            // 
            // FunctionCommandCallLauncher
            // 
            this.CommandManager.SetCommandItem(this.FunctionCommandCallLauncher, this.CommandCallLauncher);
            this.FunctionCommandCallLauncher.FunctionKey = TORMETO.Controls.FunctionKey.F4;
            this.FunctionCommandCallLauncher.ModifierKeys = TORMETO.Controls.FunctionModifierKeys.Shift;
            this.FunctionCommandCallLauncher.Tag = null;
            this.FunctionCommandCallLauncher.Text = "ﾒﾆｭｰ";
            // 
            // FunctionCommandReload
            // 
            this.CommandManager.SetCommandItem(this.FunctionCommandReload, this.CommandReload);
            this.FunctionCommandReload.FunctionKey = TORMETO.Controls.FunctionKey.F5;
            this.FunctionCommandReload.Tag = null;
            this.FunctionCommandReload.Text = "最新";
            // 
            // FunctionCommandInput
            // 
            this.CommandManager.SetCommandItem(this.FunctionCommandInput, this.CommandInput);
            this.FunctionCommandInput.FunctionKey = TORMETO.Controls.FunctionKey.F6;
            this.FunctionCommandInput.Tag = null;
            this.FunctionCommandInput.Text = "仕訳入力";
            // 
            // FunctionCommandJournalPattern
            // 
            this.CommandManager.SetCommandItem(this.FunctionCommandJournalPattern, this.CommandJournalPattern);
            this.FunctionCommandJournalPattern.FunctionKey = TORMETO.Controls.FunctionKey.F6;
            this.FunctionCommandJournalPattern.ModifierKeys = TORMETO.Controls.FunctionModifierKeys.Shift;
            this.FunctionCommandJournalPattern.Tag = null;
            this.FunctionCommandJournalPattern.Text = "仕訳設定";
            // 
            // FunctionCommandExecute
            // 
            this.CommandManager.SetCommandItem(this.FunctionCommandExecute, this.CommandExecute);
            this.FunctionCommandExecute.EmphasisVisible = true;
            this.FunctionCommandExecute.FunctionKey = TORMETO.Controls.FunctionKey.F11;
            this.FunctionCommandExecute.Tag = null;
            this.FunctionCommandExecute.Text = "実行";
            // 
            // FunctionCommandClose
            // 
            this.CommandManager.SetCommandItem(this.FunctionCommandClose, this.CommandClose);
            this.FunctionCommandClose.FunctionKey = TORMETO.Controls.FunctionKey.F12;
            this.FunctionCommandClose.Tag = null;
            this.FunctionCommandClose.Text = "閉じる";
            // 
            // FunctionCommandReference
            // 
            this.CommandManager.SetCommandItem(this.FunctionCommandReference, this.CommandReference);
            this.FunctionCommandReference.FunctionKey = TORMETO.Controls.FunctionKey.F8;
            this.FunctionCommandReference.Tag = null;
            this.FunctionCommandReference.Text = "参照";
            // 
            // ToolStrip
            // 
            this.ToolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ToolStripButtonClose,
            this.ToolStripSeparator20,
            this.ToolStripButtonSave,
            this.ToolStripSeparator17,
            this.ToolStripButtonReload,
            this.ToolStripSeparator23,
            this.ToolStripButtonInput,
            this.ToolStripSeparator4,
            this.ToolStripButtonPrevious,
            this.ToolStripButtonNext,
            this.ToolStripSeparator5,
            this.ToolStripButtonJournalPattern,
            this.ToolStripSeparator6,
            this.ToolStripButtonFeeClass,
            this.ToolStripSeparator7,
            this.ToolStripButtonHelp});
            this.ToolStrip.Location = new System.Drawing.Point(0, 24);
            this.ToolStrip.Name = "ToolStrip";
            this.ToolStrip.Size = new System.Drawing.Size(784, 42);
            this.ToolStrip.TabIndex = 8;
            this.ToolStrip.Text = "toolStrip1";
            // 
            // ToolStripButtonClose
            // 
            this.CommandManager.SetCommandItem(this.ToolStripButtonClose, this.CommandClose);
            this.ToolStripButtonClose.Image = Properties.Resources.File_閉じる;
            this.ToolStripButtonClose.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.ToolStripButtonClose.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.ToolStripButtonClose.Name = "ToolStripButtonClose";
            this.ToolStripButtonClose.Size = new System.Drawing.Size(41, 39);
            this.ToolStripButtonClose.Text = "閉じる";
            this.ToolStripButtonClose.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            // 
            // ToolStripSeparator20
            // 
            this.CommandManager.SetCommandItem(this.ToolStripSeparator20, null);
            this.ToolStripSeparator20.Name = "ToolStripSeparator20";
            this.ToolStripSeparator20.Size = new System.Drawing.Size(6, 42);
            // 
            // ToolStripButtonSave
            // 
            this.CommandManager.SetCommandItem(this.ToolStripButtonSave, this.CommandExecute);
            this.ToolStripButtonSave.Image = Properties.Resources.File_実行;
            this.ToolStripButtonSave.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.ToolStripButtonSave.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.ToolStripButtonSave.Name = "ToolStripButtonSave";
            this.ToolStripButtonSave.Size = new System.Drawing.Size(35, 39);
            this.ToolStripButtonSave.Text = "実行";
            this.ToolStripButtonSave.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            // 
            // ToolStripSeparator17
            // 
            this.CommandManager.SetCommandItem(this.ToolStripSeparator17, null);
            this.ToolStripSeparator17.Name = "ToolStripSeparator17";
            this.ToolStripSeparator17.Size = new System.Drawing.Size(6, 42);
            // 
            // ToolStripButtonReload
            // 
            this.CommandManager.SetCommandItem(this.ToolStripButtonReload, this.CommandReload);
            this.ToolStripButtonReload.Image = Properties.Resources.Edit_最新;
            this.ToolStripButtonReload.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.ToolStripButtonReload.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.ToolStripButtonReload.Name = "ToolStripButtonReload";
            this.ToolStripButtonReload.Size = new System.Drawing.Size(35, 39);
            this.ToolStripButtonReload.Text = "最新";
            this.ToolStripButtonReload.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            // 
            // ToolStripSeparator23
            // 
            this.CommandManager.SetCommandItem(this.ToolStripSeparator23, null);
            this.ToolStripSeparator23.Name = "ToolStripSeparator23";
            this.ToolStripSeparator23.Size = new System.Drawing.Size(6, 42);
            // 
            // ToolStripButtonInput
            // 
            this.CommandManager.SetCommandItem(this.ToolStripButtonInput, this.CommandInput);
            this.ToolStripButtonInput.Image = Properties.Resources.Edit_詳細;
            this.ToolStripButtonInput.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.ToolStripButtonInput.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.ToolStripButtonInput.Name = "ToolStripButtonInput";
            this.ToolStripButtonInput.Size = new System.Drawing.Size(59, 39);
            this.ToolStripButtonInput.Text = "仕訳入力";
            this.ToolStripButtonInput.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            // 
            // ToolStripSeparator4
            // 
            this.CommandManager.SetCommandItem(this.ToolStripSeparator4, null);
            this.ToolStripSeparator4.Name = "ToolStripSeparator4";
            this.ToolStripSeparator4.Size = new System.Drawing.Size(6, 42);
            // 
            // ToolStripButtonPrevious
            // 
            this.CommandManager.SetCommandItem(this.ToolStripButtonPrevious, this.CommandPrevious);
            this.ToolStripButtonPrevious.Image = Properties.Resources.Move_左2;
            this.ToolStripButtonPrevious.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.ToolStripButtonPrevious.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.ToolStripButtonPrevious.Name = "ToolStripButtonPrevious";
            this.ToolStripButtonPrevious.Size = new System.Drawing.Size(47, 39);
            this.ToolStripButtonPrevious.Text = "前口座";
            this.ToolStripButtonPrevious.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            // 
            // ToolStripButtonNext
            // 
            this.CommandManager.SetCommandItem(this.ToolStripButtonNext, this.CommandNext);
            this.ToolStripButtonNext.Image = Properties.Resources.Move_右2;
            this.ToolStripButtonNext.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.ToolStripButtonNext.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.ToolStripButtonNext.Name = "ToolStripButtonNext";
            this.ToolStripButtonNext.Size = new System.Drawing.Size(47, 39);
            this.ToolStripButtonNext.Text = "次口座";
            this.ToolStripButtonNext.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            // 
            // ToolStripSeparator5
            // 
            this.CommandManager.SetCommandItem(this.ToolStripSeparator5, null);
            this.ToolStripSeparator5.Name = "ToolStripSeparator5";
            this.ToolStripSeparator5.Size = new System.Drawing.Size(6, 42);
            // 
            // ToolStripButtonJournalPattern
            // 
            this.CommandManager.SetCommandItem(this.ToolStripButtonJournalPattern, this.CommandJournalPattern);
            this.ToolStripButtonJournalPattern.Image = Properties.Resources.Setting_設定;
            this.ToolStripButtonJournalPattern.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.ToolStripButtonJournalPattern.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.ToolStripButtonJournalPattern.Name = "ToolStripButtonJournalPattern";
            this.ToolStripButtonJournalPattern.Size = new System.Drawing.Size(59, 39);
            this.ToolStripButtonJournalPattern.Text = "仕訳設定";
            this.ToolStripButtonJournalPattern.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            // 
            // ToolStripSeparator6
            // 
            this.CommandManager.SetCommandItem(this.ToolStripSeparator6, null);
            this.ToolStripSeparator6.Name = "ToolStripSeparator6";
            this.ToolStripSeparator6.Size = new System.Drawing.Size(6, 42);
            // 
            // ToolStripButtonFeeClass
            // 
            this.CommandManager.SetCommandItem(this.ToolStripButtonFeeClass, this.CommandFeeClass);
            this.ToolStripButtonFeeClass.Image = Properties.Resources.Setting_設定2;
            this.ToolStripButtonFeeClass.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.ToolStripButtonFeeClass.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.ToolStripButtonFeeClass.Name = "ToolStripButtonFeeClass";
            this.ToolStripButtonFeeClass.Size = new System.Drawing.Size(71, 39);
            this.ToolStripButtonFeeClass.Text = "手数料区分";
            this.ToolStripButtonFeeClass.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            // 
            // ToolStripSeparator7
            // 
            this.CommandManager.SetCommandItem(this.ToolStripSeparator7, null);
            this.ToolStripSeparator7.Name = "ToolStripSeparator7";
            this.ToolStripSeparator7.Size = new System.Drawing.Size(6, 42);
            // 
            // ToolStripButtonHelp
            // 
            this.CommandManager.SetCommandItem(this.ToolStripButtonHelp, this.CommandHelpContents);
            this.ToolStripButtonHelp.Image = Properties.Resources.Help_ヘルプ;
            this.ToolStripButtonHelp.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.ToolStripButtonHelp.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.ToolStripButtonHelp.Name = "ToolStripButtonHelp";
            this.ToolStripButtonHelp.Size = new System.Drawing.Size(40, 39);
            this.ToolStripButtonHelp.Text = "ヘルプ";
            this.ToolStripButtonHelp.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            // 
            // LabeledLine
            // 
            this.LabeledLine.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.LabeledLine.ForeColor = System.Drawing.Color.Blue;
            this.LabeledLine.Location = new System.Drawing.Point(10, 101);
            this.LabeledLine.Name = "LabeledLine";
            this.LabeledLine.Size = new System.Drawing.Size(762, 20);
            this.LabeledLine.TabIndex = 1;
            this.LabeledLine.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // MainPanel
            // 
            this.MainPanel.Controls.Add(this.MainViewPanel);
            this.MainPanel.Controls.Add(this.LabeledLine);
            this.MainPanel.Controls.Add(this.ConditionPanel);
            this.MainPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.MainPanel.Location = new System.Drawing.Point(0, 66);
            this.MainPanel.Name = "MainPanel";
            this.MainPanel.Size = new System.Drawing.Size(784, 369);
            this.MainPanel.TabIndex = 10;
            // 
            // MainViewPanel
            // 
            this.MainViewPanel.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.MainViewPanel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.MainViewPanel.Location = new System.Drawing.Point(12, 124);
            this.MainViewPanel.Name = "MainViewPanel";
            this.MainViewPanel.Size = new System.Drawing.Size(760, 233);
            this.MainViewPanel.TabIndex = 2;
            this.MainViewPanel.TableContextMenuStrip = this.ContextMenuTable;
            this.MainViewPanel.ClickTable += new System.EventHandler<System.EventArgs>(this.MainViewPanel_ClickTable);
            this.MainViewPanel.RequestInputReceivedJournal += new System.EventHandler<RequestInputEventArgs>(this.MainViewPanel_DoubleClickRow);
            this.MainViewPanel.SelectedRowChanged += new System.EventHandler<SelectedRowChangedEventArgs>(this.MainViewPanel_SelectedRowChanged);
            // 
            // ContextMenuTable
            // 
            this.ContextMenuTable.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ContextMenuItemInput,
            this.ToolStripSeparator9,
            this.ContextMenuItemJournalPattern});
            this.ContextMenuTable.Name = "ContextMenuTable";
            this.ContextMenuTable.Size = new System.Drawing.Size(153, 54);
            // 
            // ContextMenuItemInput
            // 
            this.CommandManager.SetCommandItem(this.ContextMenuItemInput, this.CommandInput);
            this.ContextMenuItemInput.Name = "ContextMenuItemInput";
            this.ContextMenuItemInput.Size = new System.Drawing.Size(152, 22);
            this.ContextMenuItemInput.Text = "仕訳入力(&I)...";
            // 
            // ToolStripSeparator9
            // 
            this.CommandManager.SetCommandItem(this.ToolStripSeparator9, null);
            this.ToolStripSeparator9.Name = "ToolStripSeparator9";
            this.ToolStripSeparator9.Size = new System.Drawing.Size(149, 6);
            // 
            // ContextMenuItemJournalPattern
            // 
            this.CommandManager.SetCommandItem(this.ContextMenuItemJournalPattern, this.CommandJournalPattern);
            this.ContextMenuItemJournalPattern.Name = "ContextMenuItemJournalPattern";
            this.ContextMenuItemJournalPattern.Size = new System.Drawing.Size(152, 22);
            this.ContextMenuItemJournalPattern.Text = "仕訳設定(&A)...";
            // 
            // ConditionPanel
            // 
            this.ConditionPanel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ConditionPanel.Location = new System.Drawing.Point(12, 12);
            this.ConditionPanel.Name = "ConditionPanel";
            this.ConditionPanel.Size = new System.Drawing.Size(760, 78);
            this.ConditionPanel.TabIndex = 0;
            this.ConditionPanel.ConditionChanged += new System.EventHandler<ConditionChangedEventArgs>(this.ConditionPanel_ConditionChanged);
            this.ConditionPanel.FindTransactionDetails += new System.EventHandler<FindTransactionDetailsEventArgs>(this.ConditionPanel_Find);
            // 
            // CommandManager
            // 
            this.CommandManager.CommandItems.AddRange(new TORMETO.Controls.TormetoCommandItem[] {
            this.CommandExecute,
            this.CommandClose,
            this.CommandReload,
            this.CommandInput,
            this.CommandPrevious,
            this.CommandNext,
            this.CommandJournalPattern,
            this.CommandFeeClass,
            this.CommandIsCheckCreatedSlip,
            this.CommandCallLauncher,
            this.CommandHelpContents,
            this.CommandHelpSearch,
            this.CommandHelpKeyword,
            this.CommandIsAutoLogIn,
            this.CommandReference,
            this.CommandBuGroupChange,
            this.CommandTransactionDetailReceivedSetting});
            this.CommandManager.Parent = this;
            this.CommandManager.Command += new System.EventHandler<TORMETO.Controls.CommandItemEventArgs>(this.CommandManager_Command);
            this.CommandManager.UpdateCommandUI += new System.EventHandler<TORMETO.Controls.CommandItemEventArgs>(this.CommandManager_UpdateCommandUI);
            // 
            // CommandReference
            // 
            this.CommandReference.CommandItemType = TORMETO.Controls.CommandItemType.Reference;
            // 
            // CommandHelpContents
            // 
            this.CommandHelpContents.CommandItemType = TORMETO.Controls.CommandItemType.HelpContents;
            // 
            // CommandHelpSearch
            // 
            this.CommandHelpSearch.CommandItemType = TORMETO.Controls.CommandItemType.HelpSearch;
            // 
            // CommandHelpKeyword
            // 
            this.CommandHelpKeyword.CommandItemType = TORMETO.Controls.CommandItemType.HelpKeyword;
            // 
            // CommandTransactionDetailReceivedSetting
            // 
            this.CommandTransactionDetailReceivedSetting.CommandName = "CommandTransactionDetailReceivedSetting";
            // 
            // toolStripSeparator11
            // 
            this.CommandManager.SetCommandItem(this.toolStripSeparator11, null);
            this.toolStripSeparator11.Name = "toolStripSeparator11";
            this.toolStripSeparator11.Size = new System.Drawing.Size(243, 6);
            // 
            // SettingMenuItemTransactionDetailReceivedSetting
            // 
            this.CommandManager.SetCommandItem(this.SettingMenuItemTransactionDetailReceivedSetting, this.CommandTransactionDetailReceivedSetting);
            this.SettingMenuItemTransactionDetailReceivedSetting.Name = "SettingMenuItemTransactionDetailReceivedSetting";
            this.SettingMenuItemTransactionDetailReceivedSetting.Size = new System.Drawing.Size(246, 22);
            this.SettingMenuItemTransactionDetailReceivedSetting.Text = "受入設定(&R)...";
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(784, 481);
            this.Controls.Add(this.MainPanel);
            this.Controls.Add(this.ToolStrip);
            this.Controls.Add(this.FunctionBar);
            this.Controls.Add(this.StatusStrip);
            this.Controls.Add(this.MenuStrip);
            this.MinimumSize = new System.Drawing.Size(800, 520);
            this.Name = "MainForm";
            this.Text = "MainForm";
            this.MenuStrip.ResumeLayout(false);
            this.MenuStrip.PerformLayout();
            this.StatusStrip.ResumeLayout(false);
            this.StatusStrip.PerformLayout();
            this.ToolStrip.ResumeLayout(false);
            this.ToolStrip.PerformLayout();
            this.MainPanel.ResumeLayout(false);
            this.ContextMenuTable.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.MenuStrip MenuStrip;
        private System.Windows.Forms.ToolStripMenuItem FileMenu;
        private System.Windows.Forms.ToolStripMenuItem FileMenuItemSave;
        private System.Windows.Forms.ToolStripSeparator ToolStripSeparator13;
        private System.Windows.Forms.ToolStripMenuItem FileMenuItemClose;
        private System.Windows.Forms.ToolStripMenuItem EditMenu;
        private System.Windows.Forms.ToolStripMenuItem EditMenuItemReload;
        private System.Windows.Forms.ToolStripSeparator ToolStripSeparator8;
        private System.Windows.Forms.ToolStripMenuItem EditMenuItemPrevious;
        private System.Windows.Forms.ToolStripMenuItem EditMenuItemNext;
        private System.Windows.Forms.ToolStripMenuItem SettingMenu;
        private System.Windows.Forms.ToolStripMenuItem ViewMenu;
        private System.Windows.Forms.ToolStripMenuItem ViewMenuItemMainMenu;
        private System.Windows.Forms.ToolStripMenuItem HelpMenu;
        private System.Windows.Forms.ToolStripMenuItem HelpMenuItemIndex;
        private System.Windows.Forms.ToolStripMenuItem HelpMenuItemSearch;
        private System.Windows.Forms.ToolStripMenuItem HelpMenuItemKeyWord;
        private System.Windows.Forms.StatusStrip StatusStrip;
        private System.Windows.Forms.ToolStripStatusLabel StripStatusLabelInformation;
        private System.Windows.Forms.ToolStripStatusLabel StatusLabelSelectRow;
        private TORMETO.Controls.TormetoFunctionBar FunctionBar;
        private System.Windows.Forms.ToolStrip ToolStrip;
        private System.Windows.Forms.ToolStripButton ToolStripButtonClose;
        private System.Windows.Forms.ToolStripSeparator ToolStripSeparator20;
        private System.Windows.Forms.ToolStripButton ToolStripButtonSave;
        private System.Windows.Forms.ToolStripSeparator ToolStripSeparator17;
        private System.Windows.Forms.ToolStripButton ToolStripButtonReload;
        private System.Windows.Forms.ToolStripSeparator ToolStripSeparator23;
        private System.Windows.Forms.ToolStripButton ToolStripButtonHelp;
        private MainViewConditionPanel ConditionPanel;
        private TORMETO.Controls.TormetoLabeledLine LabeledLine;
        private MainViewPanel MainViewPanel;
        private TORMETO.Controls.TormetoPanel MainPanel;
        private TORMETO.Controls.TormetoCommandManager CommandManager;
        private System.Windows.Forms.ToolStripSeparator ToolStripSeparator1;
        private System.Windows.Forms.ToolStripMenuItem EditMenuItemInput;
        private System.Windows.Forms.ToolStripMenuItem SettingMenuItemJournalPattern;
        private System.Windows.Forms.ToolStripSeparator ToolStripSeparator2;
        private System.Windows.Forms.ToolStripMenuItem SettingMenuItemFeeClass;
        private System.Windows.Forms.ToolStripSeparator ToolStripSeparator3;
        private System.Windows.Forms.ToolStripMenuItem SettingMenuItemIsCheckCreatedSlip;
        private TORMETO.Controls.TormetoCommandItem CommandExecute;
        private TORMETO.Controls.TormetoCommandItem CommandClose;
        private TORMETO.Controls.TormetoCommandItem CommandReload;
        private TORMETO.Controls.TormetoCommandItem CommandInput;
        private TORMETO.Controls.TormetoCommandItem CommandPrevious;
        private TORMETO.Controls.TormetoCommandItem CommandNext;
        private TORMETO.Controls.TormetoCommandItem CommandJournalPattern;
        private TORMETO.Controls.TormetoCommandItem CommandFeeClass;
        private TORMETO.Controls.TormetoCommandItem CommandIsCheckCreatedSlip;
        private TORMETO.Controls.TormetoCommandItem CommandCallLauncher;
        private TORMETO.Controls.TormetoCommandItem CommandHelpContents;
        private TORMETO.Controls.TormetoCommandItem CommandHelpSearch;
        private TORMETO.Controls.TormetoCommandItem CommandHelpKeyword;
        private TORMETO.Controls.TormetoFunctionCommand FunctionCommandHelp;
        private TORMETO.Controls.TormetoFunctionCommand FunctionCommandPrevious;
        private TORMETO.Controls.TormetoFunctionCommand FunctionCommandNext;
        private TORMETO.Controls.TormetoFunctionCommand FunctionCommandCallLauncher;
        private TORMETO.Controls.TormetoFunctionCommand FunctionCommandReload;
        private TORMETO.Controls.TormetoFunctionCommand FunctionCommandInput;
        private TORMETO.Controls.TormetoFunctionCommand FunctionCommandJournalPattern;
        private TORMETO.Controls.TormetoFunctionCommand FunctionCommandExecute;
        private TORMETO.Controls.TormetoFunctionCommand FunctionCommandClose;
        private System.Windows.Forms.ToolStripButton ToolStripButtonInput;
        private System.Windows.Forms.ToolStripSeparator ToolStripSeparator4;
        private System.Windows.Forms.ToolStripButton ToolStripButtonPrevious;
        private System.Windows.Forms.ToolStripButton ToolStripButtonNext;
        private System.Windows.Forms.ToolStripSeparator ToolStripSeparator5;
        private System.Windows.Forms.ToolStripButton ToolStripButtonJournalPattern;
        private System.Windows.Forms.ToolStripSeparator ToolStripSeparator6;
        private System.Windows.Forms.ToolStripButton ToolStripButtonFeeClass;
        private System.Windows.Forms.ToolStripSeparator ToolStripSeparator7;
        private System.Windows.Forms.ContextMenuStrip ContextMenuTable;
        private System.Windows.Forms.ToolStripMenuItem ContextMenuItemInput;
        private System.Windows.Forms.ToolStripSeparator ToolStripSeparator9;
        private System.Windows.Forms.ToolStripMenuItem ContextMenuItemJournalPattern;
        private System.Windows.Forms.ToolStripMenuItem SettingMenuItemIsAutoLogIn;
        private TORMETO.Controls.TormetoCommandItem CommandIsAutoLogIn;
        private TORMETO.Controls.TormetoCommandItem CommandReference;
        private TORMETO.Controls.TormetoFunctionCommand FunctionCommandReference;
        private System.Windows.Forms.ToolStripSeparator ToolStripSeparator10;
        private System.Windows.Forms.ToolStripMenuItem EditMenuItemReference;
        private TORMETO.Controls.TormetoCommandItem CommandBuGroupChange;
        private System.Windows.Forms.ToolStripMenuItem SettingMenuItemBuGroupChange;
        private System.Windows.Forms.ToolStripSeparator ToolStripSeparatorBuGroupChange;
        private TORMETO.Controls.TormetoCommandItem CommandTransactionDetailReceivedSetting;
        private System.Windows.Forms.ToolStripMenuItem SettingMenuItemTransactionDetailReceivedSetting;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator11;
    }
}
