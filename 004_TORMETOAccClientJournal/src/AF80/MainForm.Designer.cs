namespace TORMETO.Acc.Client.Journal.AF80
{
    partial class MainForm
    {
        /// <summary>
        /// 必要なデザイナ変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private TORMETO.Controls.TormetoCheckBox CheckBox;
        private System.Windows.Forms.FolderBrowserDialog FolderrBrowserDialog;
        private TORMETO.Controls.TormetoPathSet PathSet;
        private TORMETO.Controls.TormetoPanel Panel;

        #region Menu,Toolbar
        private System.Windows.Forms.MenuStrip MainMenu;
        private System.Windows.Forms.ToolStripMenuItem FileMenu;
        private System.Windows.Forms.ToolStripMenuItem FileItemRun;
        private System.Windows.Forms.ToolStripSeparator FileItemSaveSeparator;
        private System.Windows.Forms.ToolStripMenuItem FileItemClose;
        private System.Windows.Forms.ToolStripMenuItem EditMenu;
        private System.Windows.Forms.ToolStripMenuItem EditItemCut;
        private System.Windows.Forms.ToolStripMenuItem EditItemCopy;
        private System.Windows.Forms.ToolStripMenuItem EditItemPaste;
        private System.Windows.Forms.ToolStripMenuItem ViewMenu;
        private System.Windows.Forms.ToolStripMenuItem ViewItemActiveMenu;
        private System.Windows.Forms.ToolStripMenuItem HelpMenu;
        private System.Windows.Forms.ToolStripMenuItem HelpItemContents;
        private System.Windows.Forms.ToolStripMenuItem HelpItemSearch;
        private System.Windows.Forms.ToolStripMenuItem HelpItemKeyword;
        private System.Windows.Forms.ToolStrip ToolBar;
        private System.Windows.Forms.ToolStripButton ToolItemClose;
        private System.Windows.Forms.ToolStripSeparator ToolItemCloseSeparator;
        private System.Windows.Forms.ToolStripButton ToolItemRun;
        private System.Windows.Forms.ToolStripSeparator ToolItemSaveSeparator;
        private System.Windows.Forms.ToolStripButton ToolItemContents;
        private System.Windows.Forms.StatusStrip StatusBar;
        private TORMETO.Controls.TormetoFunctionBar FunctionBar;
        private TORMETO.Controls.TormetoFunctionCommand FunctionCommandContent;
        private TORMETO.Controls.TormetoCommandManager CommandManager;
        private TORMETO.Controls.TormetoCommandItem CommandItemClose;
        private TORMETO.Controls.TormetoCommandItem CommandItemExecute;
        private TORMETO.Controls.TormetoCommandItem CommandItemCut;
        private TORMETO.Controls.TormetoCommandItem CommandItemCopy;
        private TORMETO.Controls.TormetoCommandItem CommandItemPaste;
        private TORMETO.Controls.TormetoCommandItem CommandItemMenu;
        private TORMETO.Controls.TormetoCommandItem CommandItemHelpContent;
        private TORMETO.Controls.TormetoCommandItem CommandItemHelpSearch;
        private TORMETO.Controls.TormetoCommandItem CommandItemHelpKeyword;
        private TORMETO.Controls.TormetoFunctionCommand FunctionCommandExecute;
        private TORMETO.Controls.TormetoFunctionCommand FunctionCommandMenu;
        private TORMETO.Controls.TormetoFunctionCommand FunctionCommandClose;
        #endregion
        private TORMETO.Controls.TormetoCommandItem CommandItemRefer;
        private System.Windows.Forms.ToolStripSeparator EditMenuSeparator;
        private System.Windows.Forms.ToolStripMenuItem EditItemRefer;
        private TORMETO.Controls.TormetoFunctionCommand FunctionCommandRefer;
        private TORMETO.Controls.TormetoLabeledLine LabeledLineRecieveCondition;
        private System.Windows.Forms.ToolStripStatusLabel StatusLabel;
        private System.Windows.Forms.ToolStripMenuItem SettingMenu;
        private System.Windows.Forms.ToolStripMenuItem SettingItemBuGroupChange;
        private TORMETO.Controls.TormetoCommandItem CommandItemBuGroupChange;
        private TORMETO.Acc.UIParts.CalculateInfo.AccCalculateInfo CalculateInfo;
        private TORMETO.Controls.TormetoFlowLayoutPanel FlowLayoutPanel;

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows フォーム デザイナ生成のコード

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。
        /// このメソッドの内容をコード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.CheckBox = new TORMETO.Controls.TormetoCheckBox();
            this.PathSet = new TORMETO.Controls.TormetoPathSet();
            this.FolderrBrowserDialog = new System.Windows.Forms.FolderBrowserDialog();
            this.Panel = new TORMETO.Controls.TormetoPanel();
            this.FlowLayoutPanel = new TORMETO.Controls.TormetoFlowLayoutPanel();
            this.CalculateInfo = new TORMETO.Acc.UIParts.CalculateInfo.AccCalculateInfo();
            this.LabeledLineRecieveCondition = new TORMETO.Controls.TormetoLabeledLine();
            this.MainMenu = new System.Windows.Forms.MenuStrip();
            this.FileMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.FileItemRun = new System.Windows.Forms.ToolStripMenuItem();
            this.FileItemSaveSeparator = new System.Windows.Forms.ToolStripSeparator();
            this.FileItemClose = new System.Windows.Forms.ToolStripMenuItem();
            this.EditMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.EditItemCut = new System.Windows.Forms.ToolStripMenuItem();
            this.EditItemCopy = new System.Windows.Forms.ToolStripMenuItem();
            this.EditItemPaste = new System.Windows.Forms.ToolStripMenuItem();
            this.EditMenuSeparator = new System.Windows.Forms.ToolStripSeparator();
            this.EditItemRefer = new System.Windows.Forms.ToolStripMenuItem();
            this.SettingMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.SettingItemBuGroupChange = new System.Windows.Forms.ToolStripMenuItem();
            this.ViewMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.ViewItemActiveMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.HelpMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.HelpItemContents = new System.Windows.Forms.ToolStripMenuItem();
            this.HelpItemSearch = new System.Windows.Forms.ToolStripMenuItem();
            this.HelpItemKeyword = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolBar = new System.Windows.Forms.ToolStrip();
            this.ToolItemClose = new System.Windows.Forms.ToolStripButton();
            this.ToolItemCloseSeparator = new System.Windows.Forms.ToolStripSeparator();
            this.ToolItemRun = new System.Windows.Forms.ToolStripButton();
            this.ToolItemSaveSeparator = new System.Windows.Forms.ToolStripSeparator();
            this.ToolItemContents = new System.Windows.Forms.ToolStripButton();
            this.StatusBar = new System.Windows.Forms.StatusStrip();
            this.StatusLabel = new System.Windows.Forms.ToolStripStatusLabel();
            this.FunctionBar = new TORMETO.Controls.TormetoFunctionBar();
            this.FunctionCommandContent = new TORMETO.Controls.TormetoFunctionCommand();
            this.FunctionCommandExecute = new TORMETO.Controls.TormetoFunctionCommand();
            this.FunctionCommandMenu = new TORMETO.Controls.TormetoFunctionCommand();
            this.FunctionCommandClose = new TORMETO.Controls.TormetoFunctionCommand();
            this.FunctionCommandRefer = new TORMETO.Controls.TormetoFunctionCommand();
            this.CommandManager = new TORMETO.Controls.TormetoCommandManager(this.components);
            this.CommandItemExecute = new TORMETO.Controls.TormetoCommandItem();
            this.CommandItemClose = new TORMETO.Controls.TormetoCommandItem();
            this.CommandItemCut = new TORMETO.Controls.TormetoCommandItem();
            this.CommandItemCopy = new TORMETO.Controls.TormetoCommandItem();
            this.CommandItemPaste = new TORMETO.Controls.TormetoCommandItem();
            this.CommandItemRefer = new TORMETO.Controls.TormetoCommandItem();
            this.CommandItemBuGroupChange = new TORMETO.Controls.TormetoCommandItem();
            this.CommandItemMenu = new TORMETO.Controls.TormetoCommandItem();
            this.CommandItemHelpContent = new TORMETO.Controls.TormetoCommandItem();
            this.CommandItemHelpSearch = new TORMETO.Controls.TormetoCommandItem();
            this.CommandItemHelpKeyword = new TORMETO.Controls.TormetoCommandItem();
            this.Panel.SuspendLayout();
            this.FlowLayoutPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.CalculateInfo)).BeginInit();
            this.MainMenu.SuspendLayout();
            this.ToolBar.SuspendLayout();
            this.StatusBar.SuspendLayout();
            this.SuspendLayout();
            // 
            // CheckBox
            // 
            this.CheckBox.Location = new System.Drawing.Point(6, 72);
            this.CheckBox.Margin = new System.Windows.Forms.Padding(6, 0, 0, 0);
            this.CheckBox.MaxTextLength = 40;
            this.CheckBox.Name = "CheckBox";
            this.CheckBox.Size = new System.Drawing.Size(240, 20);
            this.CheckBox.TabIndex = 1;
            this.CheckBox.Text = "集計グループごとに伝票を分割する";
            this.CheckBox.UseVisualStyleBackColor = true;
            // 
            // PathSet
            // 
            this.PathSet.ClientProcess = null;
            this.FlowLayoutPanel.SetFlowBreak(this.PathSet, true);
            this.PathSet.ImeMode = System.Windows.Forms.ImeMode.Off;
            this.PathSet.InitialDirectory = null;
            this.PathSet.Location = new System.Drawing.Point(6, 24);
            this.PathSet.Margin = new System.Windows.Forms.Padding(6, 0, 0, 0);
            this.PathSet.MaxLabelLength = 25;
            this.PathSet.MaxPathLength = 45;
            this.PathSet.Name = "PathSet";
            this.PathSet.PathInputMode = TORMETO.Controls.PathInputMode.Directory;
            this.PathSet.Size = new System.Drawing.Size(438, 20);
            this.PathSet.TabIndex = 0;
            this.PathSet.Text = "給与データフォルダ(&P)";
            this.PathSet.TrimEndMode = true;
            this.PathSet.TrimStartMode = true;
            // 
            // FolderrBrowserDialog
            // 
            this.FolderrBrowserDialog.Description = "フォルダを選択してください";
            // 
            // Panel
            // 
            this.Panel.Controls.Add(this.FlowLayoutPanel);
            this.Panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.Panel.Location = new System.Drawing.Point(0, 66);
            this.Panel.Margin = new System.Windows.Forms.Padding(0);
            this.Panel.Name = "Panel";
            this.Panel.Padding = new System.Windows.Forms.Padding(0);
            this.Panel.Size = new System.Drawing.Size(468, 127);
            this.Panel.TabIndex = 7;
            // 
            // FlowLayoutPanel
            // 
            this.FlowLayoutPanel.Controls.Add(this.CalculateInfo);
            this.FlowLayoutPanel.Controls.Add(this.PathSet);
            this.FlowLayoutPanel.Controls.Add(this.LabeledLineRecieveCondition);
            this.FlowLayoutPanel.Controls.Add(this.CheckBox);
            this.FlowLayoutPanel.Location = new System.Drawing.Point(9, 9);
            this.FlowLayoutPanel.Margin = new System.Windows.Forms.Padding(0, 0, 0, 9);
            this.FlowLayoutPanel.Name = "FlowLayoutPanel";
            this.FlowLayoutPanel.Size = new System.Drawing.Size(450, 100);
            this.FlowLayoutPanel.TabIndex = 3;
            // 
            // CalculateInfo
            // 
            this.FlowLayoutPanel.SetFlowBreak(this.CalculateInfo, true);
            this.CalculateInfo.Location = new System.Drawing.Point(6, 0);
            this.CalculateInfo.Margin = new System.Windows.Forms.Padding(6, 0, 0, 9);
            this.CalculateInfo.Name = "CalculateInfo";
            this.CalculateInfo.Size = new System.Drawing.Size(438, 16);
            this.CalculateInfo.TabIndex = 2;
            this.CalculateInfo.TabStop = false;
            // 
            // LabeledLineRecieveCondition
            // 
            this.FlowLayoutPanel.SetFlowBreak(this.LabeledLineRecieveCondition, true);
            this.LabeledLineRecieveCondition.ForeColor = System.Drawing.Color.Blue;
            this.LabeledLineRecieveCondition.Location = new System.Drawing.Point(0, 52);
            this.LabeledLineRecieveCondition.Margin = new System.Windows.Forms.Padding(0, 9, 0, 1);
            this.LabeledLineRecieveCondition.Name = "LabeledLineRecieveCondition";
            this.LabeledLineRecieveCondition.Size = new System.Drawing.Size(444, 20);
            this.LabeledLineRecieveCondition.TabIndex = 1;
            this.LabeledLineRecieveCondition.Text = "その他の設定(&O)";
            this.LabeledLineRecieveCondition.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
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
            this.MainMenu.Size = new System.Drawing.Size(468, 24);
            this.MainMenu.TabIndex = 8;
            this.MainMenu.Text = "MainMenu";
            // 
            // FileMenu
            // 
            this.CommandManager.SetCommandItem(this.FileMenu, null);
            this.FileMenu.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.FileItemRun,
            this.FileItemSaveSeparator,
            this.FileItemClose});
            this.FileMenu.Name = "FileMenu";
            this.FileMenu.Size = new System.Drawing.Size(70, 20);
            this.FileMenu.Text = "ファイル(&F)";
            // 
            // FileItemRun
            // 
            this.CommandManager.SetCommandItem(this.FileItemRun, this.CommandItemExecute);
            this.FileItemRun.Name = "FileItemRun";
            this.FileItemRun.ShortcutKeys = System.Windows.Forms.Keys.F11;
            this.FileItemRun.Size = new System.Drawing.Size(150, 22);
            this.FileItemRun.Text = "実行(&E)";
            // 
            // FileItemSaveSeparator
            // 
            this.CommandManager.SetCommandItem(this.FileItemSaveSeparator, null);
            this.FileItemSaveSeparator.Name = "FileItemSaveSeparator";
            this.FileItemSaveSeparator.Size = new System.Drawing.Size(147, 6);
            // 
            // FileItemClose
            // 
            this.CommandManager.SetCommandItem(this.FileItemClose, this.CommandItemClose);
            this.FileItemClose.Name = "FileItemClose";
            this.FileItemClose.ShortcutKeys = System.Windows.Forms.Keys.F12;
            this.FileItemClose.Size = new System.Drawing.Size(150, 22);
            this.FileItemClose.Text = "閉じる(&X)";
            // 
            // EditMenu
            // 
            this.CommandManager.SetCommandItem(this.EditMenu, null);
            this.EditMenu.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.EditItemCut,
            this.EditItemCopy,
            this.EditItemPaste,
            this.EditMenuSeparator,
            this.EditItemRefer});
            this.EditMenu.Name = "EditMenu";
            this.EditMenu.Size = new System.Drawing.Size(60, 20);
            this.EditMenu.Text = "編集(&E)";
            // 
            // EditItemCut
            // 
            this.CommandManager.SetCommandItem(this.EditItemCut, this.CommandItemCut);
            this.EditItemCut.Enabled = false;
            this.EditItemCut.Name = "EditItemCut";
            this.EditItemCut.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.X)));
            this.EditItemCut.Size = new System.Drawing.Size(179, 22);
            this.EditItemCut.Text = "切り取り(&T)";
            // 
            // EditItemCopy
            // 
            this.CommandManager.SetCommandItem(this.EditItemCopy, this.CommandItemCopy);
            this.EditItemCopy.Enabled = false;
            this.EditItemCopy.Name = "EditItemCopy";
            this.EditItemCopy.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.C)));
            this.EditItemCopy.Size = new System.Drawing.Size(179, 22);
            this.EditItemCopy.Text = "コピー(&C)";
            // 
            // EditItemPaste
            // 
            this.CommandManager.SetCommandItem(this.EditItemPaste, this.CommandItemPaste);
            this.EditItemPaste.Enabled = false;
            this.EditItemPaste.Name = "EditItemPaste";
            this.EditItemPaste.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.V)));
            this.EditItemPaste.Size = new System.Drawing.Size(179, 22);
            this.EditItemPaste.Text = "貼り付け(&P)";
            // 
            // EditMenuSeparator
            // 
            this.CommandManager.SetCommandItem(this.EditMenuSeparator, null);
            this.EditMenuSeparator.Name = "EditMenuSeparator";
            this.EditMenuSeparator.Size = new System.Drawing.Size(176, 6);
            // 
            // EditItemRefer
            // 
            this.CommandManager.SetCommandItem(this.EditItemRefer, this.CommandItemRefer);
            this.EditItemRefer.Enabled = false;
            this.EditItemRefer.Name = "EditItemRefer";
            this.EditItemRefer.ShortcutKeys = System.Windows.Forms.Keys.F8;
            this.EditItemRefer.Size = new System.Drawing.Size(179, 22);
            this.EditItemRefer.Text = "参照(&U)...";
            // 
            // SettingMenu
            // 
            this.CommandManager.SetCommandItem(this.SettingMenu, null);
            this.SettingMenu.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.SettingItemBuGroupChange});
            this.SettingMenu.Name = "SettingMenu";
            this.SettingMenu.Size = new System.Drawing.Size(61, 20);
            this.SettingMenu.Text = "設定(&S)";
            // 
            // SettingItemBuGroupChange
            // 
            this.CommandManager.SetCommandItem(this.SettingItemBuGroupChange, this.CommandItemBuGroupChange);
            this.SettingItemBuGroupChange.Name = "SettingItemBuGroupChange";
            this.SettingItemBuGroupChange.Size = new System.Drawing.Size(210, 22);
            this.SettingItemBuGroupChange.Text = "所属拠点区分の変更(&B)...";
            // 
            // ViewMenu
            // 
            this.CommandManager.SetCommandItem(this.ViewMenu, null);
            this.ViewMenu.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ViewItemActiveMenu});
            this.ViewMenu.Name = "ViewMenu";
            this.ViewMenu.Size = new System.Drawing.Size(61, 20);
            this.ViewMenu.Text = "表示(&V)";
            // 
            // ViewItemActiveMenu
            // 
            this.CommandManager.SetCommandItem(this.ViewItemActiveMenu, this.CommandItemMenu);
            this.ViewItemActiveMenu.Name = "ViewItemActiveMenu";
            this.ViewItemActiveMenu.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Shift | System.Windows.Forms.Keys.F4)));
            this.ViewItemActiveMenu.Size = new System.Drawing.Size(187, 22);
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
            this.HelpMenu.Size = new System.Drawing.Size(67, 20);
            this.HelpMenu.Text = "ヘルプ(&H)";
            // 
            // HelpItemContents
            // 
            this.CommandManager.SetCommandItem(this.HelpItemContents, this.CommandItemHelpContent);
            this.HelpItemContents.Name = "HelpItemContents";
            this.HelpItemContents.ShortcutKeys = System.Windows.Forms.Keys.F1;
            this.HelpItemContents.Size = new System.Drawing.Size(149, 22);
            this.HelpItemContents.Text = "目次(&C)...";
            // 
            // HelpItemSearch
            // 
            this.CommandManager.SetCommandItem(this.HelpItemSearch, this.CommandItemHelpSearch);
            this.HelpItemSearch.Name = "HelpItemSearch";
            this.HelpItemSearch.Size = new System.Drawing.Size(149, 22);
            this.HelpItemSearch.Text = "検索(&S)...";
            // 
            // HelpItemKeyword
            // 
            this.CommandManager.SetCommandItem(this.HelpItemKeyword, this.CommandItemHelpKeyword);
            this.HelpItemKeyword.Name = "HelpItemKeyword";
            this.HelpItemKeyword.Size = new System.Drawing.Size(149, 22);
            this.HelpItemKeyword.Text = "キーワード(&I)...";
            // 
            // ToolBar
            // 
            this.ToolBar.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ToolItemClose,
            this.ToolItemCloseSeparator,
            this.ToolItemRun,
            this.ToolItemSaveSeparator,
            this.ToolItemContents});
            this.ToolBar.Location = new System.Drawing.Point(0, 24);
            this.ToolBar.Name = "ToolBar";
            this.ToolBar.Size = new System.Drawing.Size(468, 42);
            this.ToolBar.TabIndex = 9;
            this.ToolBar.Text = "ToolBar";
            // 
            // ToolItemClose
            // 
            this.CommandManager.SetCommandItem(this.ToolItemClose, this.CommandItemClose);
            this.ToolItemClose.Image = global::TORMETO.Acc.Client.Journal.Properties.Resources.File_閉じる;
            this.ToolItemClose.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.ToolItemClose.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.ToolItemClose.Name = "ToolItemClose";
            this.ToolItemClose.Size = new System.Drawing.Size(41, 39);
            this.ToolItemClose.Text = "閉じる";
            this.ToolItemClose.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            // 
            // ToolItemCloseSeparator
            // 
            this.CommandManager.SetCommandItem(this.ToolItemCloseSeparator, null);
            this.ToolItemCloseSeparator.Name = "ToolItemCloseSeparator";
            this.ToolItemCloseSeparator.Size = new System.Drawing.Size(6, 42);
            // 
            // ToolItemRun
            // 
            this.CommandManager.SetCommandItem(this.ToolItemRun, this.CommandItemExecute);
            this.ToolItemRun.Image = global::TORMETO.Acc.Client.Journal.Properties.Resources.File_実行;
            this.ToolItemRun.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.ToolItemRun.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.ToolItemRun.Name = "ToolItemRun";
            this.ToolItemRun.Size = new System.Drawing.Size(35, 39);
            this.ToolItemRun.Text = "実行";
            this.ToolItemRun.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            // 
            // ToolItemSaveSeparator
            // 
            this.CommandManager.SetCommandItem(this.ToolItemSaveSeparator, null);
            this.ToolItemSaveSeparator.Name = "ToolItemSaveSeparator";
            this.ToolItemSaveSeparator.Size = new System.Drawing.Size(6, 42);
            // 
            // ToolItemContents
            // 
            this.CommandManager.SetCommandItem(this.ToolItemContents, this.CommandItemHelpContent);
            this.ToolItemContents.Image = global::TORMETO.Acc.Client.Journal.Properties.Resources.Help_ヘルプ;
            this.ToolItemContents.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.ToolItemContents.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.ToolItemContents.Name = "ToolItemContents";
            this.ToolItemContents.Size = new System.Drawing.Size(40, 39);
            this.ToolItemContents.Text = "ヘルプ";
            this.ToolItemContents.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            // 
            // StatusBar
            // 
            this.StatusBar.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.StatusLabel});
            this.StatusBar.Location = new System.Drawing.Point(0, 217);
            this.StatusBar.Name = "StatusBar";
            this.StatusBar.Size = new System.Drawing.Size(468, 22);
            this.StatusBar.SizingGrip = false;
            this.StatusBar.TabIndex = 10;
            this.StatusBar.Text = "StatusBar";
            // 
            // StatusLabel
            // 
            this.CommandManager.SetCommandItem(this.StatusLabel, null);
            this.StatusLabel.Name = "StatusLabel";
            this.StatusLabel.Size = new System.Drawing.Size(11, 17);
            this.StatusLabel.Text = " ";
            // 
            // FunctionBar
            // 
            this.FunctionBar.Commands.AddRange(new TORMETO.Controls.TormetoFunctionCommand[] {
            this.FunctionCommandContent,
            this.FunctionCommandExecute,
            this.FunctionCommandMenu,
            this.FunctionCommandClose,
            this.FunctionCommandRefer});
            this.FunctionBar.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.FunctionBar.Location = new System.Drawing.Point(0, 193);
            this.FunctionBar.Name = "FunctionBar";
            this.FunctionBar.Size = new System.Drawing.Size(468, 24);
            this.FunctionBar.TabIndex = 11;
            this.FunctionBar.TabStop = false;
            // 
            // FunctionCommandContent
            // 
            this.CommandManager.SetCommandItem(this.FunctionCommandContent, this.CommandItemHelpContent);
            this.FunctionCommandContent.Tag = null;
            this.FunctionCommandContent.Text = "ﾍﾙﾌﾟ";
            // 
            // FunctionCommandExecute
            // 
            this.CommandManager.SetCommandItem(this.FunctionCommandExecute, this.CommandItemExecute);
            this.FunctionCommandExecute.EmphasisVisible = true;
            this.FunctionCommandExecute.FunctionKey = TORMETO.Controls.FunctionKey.F11;
            this.FunctionCommandExecute.Tag = null;
            this.FunctionCommandExecute.Text = "実行";
            // 
            // FunctionCommandMenu
            // 
            this.CommandManager.SetCommandItem(this.FunctionCommandMenu, this.CommandItemMenu);
            this.FunctionCommandMenu.FunctionKey = TORMETO.Controls.FunctionKey.F4;
            this.FunctionCommandMenu.ModifierKeys = TORMETO.Controls.FunctionModifierKeys.Shift;
            this.FunctionCommandMenu.Tag = null;
            this.FunctionCommandMenu.Text = "ﾒﾆｭｰ";
            // 
            // FunctionCommandClose
            // 
            this.CommandManager.SetCommandItem(this.FunctionCommandClose, this.CommandItemClose);
            this.FunctionCommandClose.FunctionKey = TORMETO.Controls.FunctionKey.F12;
            this.FunctionCommandClose.Tag = null;
            this.FunctionCommandClose.Text = "閉じる";
            // 
            // FunctionCommandRefer
            // 
            this.CommandManager.SetCommandItem(this.FunctionCommandRefer, this.CommandItemRefer);
            this.FunctionCommandRefer.Enabled = false;
            this.FunctionCommandRefer.FunctionKey = TORMETO.Controls.FunctionKey.F8;
            this.FunctionCommandRefer.Tag = null;
            this.FunctionCommandRefer.Text = "参照";
            // 
            // CommandManager
            // 
            this.CommandManager.CommandItems.AddRange(new TORMETO.Controls.TormetoCommandItem[] {
            this.CommandItemClose,
            this.CommandItemExecute,
            this.CommandItemCut,
            this.CommandItemCopy,
            this.CommandItemPaste,
            this.CommandItemMenu,
            this.CommandItemHelpContent,
            this.CommandItemHelpSearch,
            this.CommandItemHelpKeyword,
            this.CommandItemRefer,
            this.CommandItemBuGroupChange});
            this.CommandManager.Parent = this;
            this.CommandManager.Command += new System.EventHandler<TORMETO.Controls.CommandItemEventArgs>(this.CommandManager_Command);
            // 
            // CommandItemExecute
            // 
            this.CommandItemExecute.CommandName = "Execute";
            // 
            // CommandItemClose
            // 
            this.CommandItemClose.CommandName = "Close";
            // 
            // CommandItemCut
            // 
            this.CommandItemCut.CommandItemType = TORMETO.Controls.CommandItemType.Cut;
            this.CommandItemCut.CommandName = "Cut";
            this.CommandItemCut.Enabled = false;
            // 
            // CommandItemCopy
            // 
            this.CommandItemCopy.CommandItemType = TORMETO.Controls.CommandItemType.Copy;
            this.CommandItemCopy.CommandName = "Copy";
            this.CommandItemCopy.Enabled = false;
            // 
            // CommandItemPaste
            // 
            this.CommandItemPaste.CommandItemType = TORMETO.Controls.CommandItemType.Paste;
            this.CommandItemPaste.CommandName = "Paste";
            this.CommandItemPaste.Enabled = false;
            // 
            // CommandItemRefer
            // 
            this.CommandItemRefer.CommandItemType = TORMETO.Controls.CommandItemType.Jump;
            this.CommandItemRefer.CommandName = "Reference";
            this.CommandItemRefer.Enabled = false;
            // 
            // CommandItemBuGroupChange
            // 
            this.CommandItemBuGroupChange.CommandName = "BuGroupChange";
            // 
            // CommandItemMenu
            // 
            this.CommandItemMenu.CommandName = "Menu";
            // 
            // CommandItemHelpContent
            // 
            this.CommandItemHelpContent.CommandItemType = TORMETO.Controls.CommandItemType.HelpContent;
            this.CommandItemHelpContent.CommandName = "HelpContent";
            // 
            // CommandItemHelpSearch
            // 
            this.CommandItemHelpSearch.CommandItemType = TORMETO.Controls.CommandItemType.HelpSearch;
            this.CommandItemHelpSearch.CommandName = "HelpSearch";
            // 
            // CommandItemHelpKeyword
            // 
            this.CommandItemHelpKeyword.CommandItemType = TORMETO.Controls.CommandItemType.HelpKeyword;
            this.CommandItemHelpKeyword.CommandName = "HelpKeyword";
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BottomControl = this.CheckBox;
            this.ClientSize = new System.Drawing.Size(468, 239);
            this.Controls.Add(this.Panel);
            this.Controls.Add(this.ToolBar);
            this.Controls.Add(this.MainMenu);
            this.Controls.Add(this.FunctionBar);
            this.Controls.Add(this.StatusBar);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Name = "MainForm";
            this.Text = "給与データの受入";
            this.Panel.ResumeLayout(false);
            this.FlowLayoutPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.CalculateInfo)).EndInit();
            this.MainMenu.ResumeLayout(false);
            this.MainMenu.PerformLayout();
            this.ToolBar.ResumeLayout(false);
            this.ToolBar.PerformLayout();
            this.StatusBar.ResumeLayout(false);
            this.StatusBar.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
