// ReSharper disable All
namespace TORMETO.Acc.Client.Journal.A270
{
    public partial class MainForm
    {
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.ToolStripSeparator37 = new System.Windows.Forms.ToolStripSeparator();
            this.ToolStripSeparator21 = new System.Windows.Forms.ToolStripSeparator();
            this.ToolStripSeparator24 = new System.Windows.Forms.ToolStripSeparator();
            this.ToolStripButtonClose = new System.Windows.Forms.ToolStripButton();
            this.ToolStripSeparator20 = new System.Windows.Forms.ToolStripSeparator();
            this.ToolStripSeparator29 = new System.Windows.Forms.ToolStripSeparator();
            this.ToolStripButtonSave = new System.Windows.Forms.ToolStripButton();
            this.ToolStripButtonReload = new System.Windows.Forms.ToolStripButton();
            this.ToolStripSeparator22 = new System.Windows.Forms.ToolStripSeparator();
            this.ToolStripButtonNew = new System.Windows.Forms.ToolStripButton();
            this.ToolStripButtonSerch = new System.Windows.Forms.ToolStripButton();
            this.ToolStripButtonModify = new System.Windows.Forms.ToolStripButton();
            this.ToolStripSeparator23 = new System.Windows.Forms.ToolStripSeparator();
            this.ToolStripButtonBefore = new System.Windows.Forms.ToolStripButton();
            this.ToolStripButtonJournalDelete = new System.Windows.Forms.ToolStripButton();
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
            this.EditMenuItemJournalDelete = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            this.EditMenuItemCalculateOutputSyushiAndCashFlow = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
            this.EditMenuItemCut = new System.Windows.Forms.ToolStripMenuItem();
            this.EditMenuItemCopy = new System.Windows.Forms.ToolStripMenuItem();
            this.EditMenuItemPaste = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripSeparator13 = new System.Windows.Forms.ToolStripSeparator();
            this.EditMenuItemRef = new System.Windows.Forms.ToolStripMenuItem();
            this.StripStatusLabelInformation = new System.Windows.Forms.ToolStripStatusLabel();
            this.ContextMenuStripMain = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.ContextMenuItemSave = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripSeparator32 = new System.Windows.Forms.ToolStripSeparator();
            this.ContextMenuItemSerch = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripSeparator33 = new System.Windows.Forms.ToolStripSeparator();
            this.ContextMenuItemBefore = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStrip = new System.Windows.Forms.ToolStrip();
            this.ToolStripButtonCalculateOutputSyushiAndCashFlow = new System.Windows.Forms.ToolStripButton();
            this.ToolStripButtonHelp = new System.Windows.Forms.ToolStripButton();
            this.MenuStrip = new System.Windows.Forms.MenuStrip();
            this.SettingMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.SettingMenuItemInputSetting = new System.Windows.Forms.ToolStripMenuItem();
            this.SettingMenuItemBuGroupChange = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripSeparator17 = new System.Windows.Forms.ToolStripSeparator();
            this.SettingMenuItemTaxBoth = new System.Windows.Forms.ToolStripMenuItem();
            this.SettingMenuTaxBothItemNo = new System.Windows.Forms.ToolStripMenuItem();
            this.SettingMenuTaxBothItemIn = new System.Windows.Forms.ToolStripMenuItem();
            this.SettingMenuTaxBothItemOut = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripSeparator42 = new System.Windows.Forms.ToolStripSeparator();
            this.SettingMenuItemIsUpdateByConfirming = new System.Windows.Forms.ToolStripMenuItem();
            this.ViewMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.ViewMenuItemMainMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.HelpMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.HelpMenuItemIndex = new System.Windows.Forms.ToolStripMenuItem();
            this.HelpMenuItemSerch = new System.Windows.Forms.ToolStripMenuItem();
            this.HelpMenuItemKeyWord = new System.Windows.Forms.ToolStripMenuItem();
            this.StatusStrip = new System.Windows.Forms.StatusStrip();
            this.FunctionCommandRef = new TORMETO.Controls.TormetoFunctionCommand();
            this.FunctionCommandBefore = new TORMETO.Controls.TormetoFunctionCommand();
            this.FunctionCommandSave = new TORMETO.Controls.TormetoFunctionCommand();
            this.FunctionCommandSearch = new TORMETO.Controls.TormetoFunctionCommand();
            this.FunctionCommandClose = new TORMETO.Controls.TormetoFunctionCommand();
            this.FunctionCommandHelp = new TORMETO.Controls.TormetoFunctionCommand();
            this.FunctionCommandReload = new TORMETO.Controls.TormetoFunctionCommand();
            this.FunctionCommandMainMenu = new TORMETO.Controls.TormetoFunctionCommand();
            this.FunctionCommandModify = new TORMETO.Controls.TormetoFunctionCommand();
            this.CommandManager = new TORMETO.Controls.TormetoCommandManager(this.components);
            this.CommandItemClose = new TORMETO.Controls.TormetoCommandItem();
            this.CommandItemCalculateOutputSyushiAndCashFlow = new TORMETO.Controls.TormetoCommandItem();
            this.CommandItemSave = new TORMETO.Controls.TormetoCommandItem();
            this.CommandItemReload = new TORMETO.Controls.TormetoCommandItem();
            this.CommandItemNew = new TORMETO.Controls.TormetoCommandItem();
            this.CommandItemSeach = new TORMETO.Controls.TormetoCommandItem();
            this.CommandItemModify = new TORMETO.Controls.TormetoCommandItem();
            this.CommandItemBefore = new TORMETO.Controls.TormetoCommandItem();
            this.CommandItemJournalDelete = new TORMETO.Controls.TormetoCommandItem();
            this.CommandItemCut = new TORMETO.Controls.TormetoCommandItem();
            this.CommandItemCopy = new TORMETO.Controls.TormetoCommandItem();
            this.CommandItemPaste = new TORMETO.Controls.TormetoCommandItem();
            this.CommandItemRef = new TORMETO.Controls.TormetoCommandItem();
            this.CommandItemHelpIndex = new TORMETO.Controls.TormetoCommandItem();
            this.CommandItemInputSetting = new TORMETO.Controls.TormetoCommandItem();
            this.CommandItemBuGroupChange = new TORMETO.Controls.TormetoCommandItem();
            this.CommandItemTaxBothNo = new TORMETO.Controls.TormetoCommandItem();
            this.CommandItemTaxBothIn = new TORMETO.Controls.TormetoCommandItem();
            this.CommandItemTaxBothOut = new TORMETO.Controls.TormetoCommandItem();
            this.CommandItemUpdateByConfirming = new TORMETO.Controls.TormetoCommandItem();
            this.CommandItemMainMenu = new TORMETO.Controls.TormetoCommandItem();
            this.CommandItemHelpSearch = new TORMETO.Controls.TormetoCommandItem();
            this.CommandItemHelpKeyWord = new TORMETO.Controls.TormetoCommandItem();
            this.CommandItemVersion = new TORMETO.Controls.TormetoCommandItem();
            this.FunctionCommandCalculateOutputSyushiAndCashFlow = new TORMETO.Controls.TormetoFunctionCommand();
            this.HeaderLabel = new TORMETO.Acc.UIParts.Label.AccHeaderLabel();
            this.FunctionBar = new TORMETO.Controls.TormetoFunctionBar();
            this.PanelCondition = new TORMETO.Controls.TormetoPanel();
            this.PanelTable = new TORMETO.Controls.TormetoPanel();
            this.TabControl = new TORMETO.Controls.TormetoTabControl();
            this.TabPageJournal = new System.Windows.Forms.TabPage();
            this.Table = new TORMETO.Controls.TormetoTable();
            this.TabPageJournalSyushi = new System.Windows.Forms.TabPage();
            this.TableSyushi = new TORMETO.Controls.TormetoTable();
            this.TabPageJournalCfDirect = new System.Windows.Forms.TabPage();
            this.TableCfDirect = new TORMETO.Controls.TormetoTable();
            this.TabPageJournalCfIndirect = new System.Windows.Forms.TabPage();
            this.TableCfIndirect = new TORMETO.Controls.TormetoTable();
            this.FlowLayoutPanel = new TORMETO.Controls.TormetoFlowLayoutPanel();
            this.CodeSetMgr = new TORMETO.Acc.UIParts.CodeSet.AccCodeSet();
            this.LabeledDate = new TORMETO.Acc.UIParts.Date.AccLabeledDate();
            this.LabeledTextBoxDenpNum = new TORMETO.Controls.TormetoLabeledTextBox();
            this.CodeSetBu = new TORMETO.Acc.UIParts.CodeSet.AccCodeSet();
            this.EditCodeSetRem = new TORMETO.Acc.UIParts.CodeSet.AccRemCodeSet();
            this.CalculateInfo = new TORMETO.Acc.UIParts.CalculateInfo.AccCalculateInfo();
            this.ContextMenuStripMain.SuspendLayout();
            this.ToolStrip.SuspendLayout();
            this.MenuStrip.SuspendLayout();
            this.StatusStrip.SuspendLayout();
            this.PanelCondition.SuspendLayout();
            this.PanelTable.SuspendLayout();
            this.TabControl.SuspendLayout();
            this.TabPageJournal.SuspendLayout();
            this.TabPageJournalSyushi.SuspendLayout();
            this.TabPageJournalCfDirect.SuspendLayout();
            this.TabPageJournalCfIndirect.SuspendLayout();
            this.FlowLayoutPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.CalculateInfo)).BeginInit();
            this.SuspendLayout();
            // 
            // ToolStripSeparator37
            // 
            this.CommandManager.SetCommandItem(this.ToolStripSeparator37, null);
            this.ToolStripSeparator37.Name = "ToolStripSeparator37";
            this.ToolStripSeparator37.Size = new System.Drawing.Size(6, 45);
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
            // ToolStripSeparator29
            // 
            this.CommandManager.SetCommandItem(this.ToolStripSeparator29, this.CommandItemCalculateOutputSyushiAndCashFlow);
            this.ToolStripSeparator29.Name = "ToolStripSeparator29";
            this.ToolStripSeparator29.Size = new System.Drawing.Size(6, 45);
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
            // ToolStripSeparator22
            // 
            this.CommandManager.SetCommandItem(this.ToolStripSeparator22, null);
            this.ToolStripSeparator22.Name = "ToolStripSeparator22";
            this.ToolStripSeparator22.Size = new System.Drawing.Size(6, 45);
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
            // ToolStripSeparator23
            // 
            this.CommandManager.SetCommandItem(this.ToolStripSeparator23, null);
            this.ToolStripSeparator23.Name = "ToolStripSeparator23";
            this.ToolStripSeparator23.Size = new System.Drawing.Size(6, 45);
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
            // ToolStripSeparator3
            // 
            this.CommandManager.SetCommandItem(this.ToolStripSeparator3, null);
            this.ToolStripSeparator3.Name = "ToolStripSeparator3";
            this.ToolStripSeparator3.Size = new System.Drawing.Size(338, 6);
            // 
            // EditMenuItemNew
            // 
            this.CommandManager.SetCommandItem(this.EditMenuItemNew, this.CommandItemNew);
            this.EditMenuItemNew.Enabled = false;
            this.EditMenuItemNew.Name = "EditMenuItemNew";
            this.EditMenuItemNew.Size = new System.Drawing.Size(341, 22);
            this.EditMenuItemNew.Text = "新規入力(&N)";
            // 
            // EditMenuItemModify
            // 
            this.CommandManager.SetCommandItem(this.EditMenuItemModify, this.CommandItemModify);
            this.EditMenuItemModify.Enabled = false;
            this.EditMenuItemModify.Name = "EditMenuItemModify";
            this.EditMenuItemModify.ShortcutKeys = ((System.Windows.Forms.Keys)(System.Windows.Forms.Keys.F7));
            this.EditMenuItemModify.Size = new System.Drawing.Size(341, 22);
            this.EditMenuItemModify.Text = "修正入力(&M)";
            // 
            // EditMenuItemBefore
            // 
            this.CommandManager.SetCommandItem(this.EditMenuItemBefore, this.CommandItemBefore);
            this.EditMenuItemBefore.Name = "EditMenuItemBefore";
            this.EditMenuItemBefore.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Shift | System.Windows.Forms.Keys.F7)));
            this.EditMenuItemBefore.Size = new System.Drawing.Size(341, 22);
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
            this.EditMenuItemReload.Size = new System.Drawing.Size(341, 22);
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
            this.EditMenuItemJournalDelete,
            this.ToolStripSeparator5,
            this.EditMenuItemCalculateOutputSyushiAndCashFlow,
            this.toolStripSeparator6,
            this.EditMenuItemCut,
            this.EditMenuItemCopy,
            this.EditMenuItemPaste,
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
            this.ToolStripSeparator2.Size = new System.Drawing.Size(338, 6);
            // 
            // EditMenuItemSerch
            // 
            this.CommandManager.SetCommandItem(this.EditMenuItemSerch, this.CommandItemSeach);
            this.EditMenuItemSerch.Name = "EditMenuItemSerch";
            this.EditMenuItemSerch.ShortcutKeys = System.Windows.Forms.Keys.F6;
            this.EditMenuItemSerch.Size = new System.Drawing.Size(341, 22);
            this.EditMenuItemSerch.Text = "検索(&S)...";
            // 
            // ToolStripSeparator4
            // 
            this.CommandManager.SetCommandItem(this.ToolStripSeparator4, null);
            this.ToolStripSeparator4.Name = "ToolStripSeparator4";
            this.ToolStripSeparator4.Size = new System.Drawing.Size(338, 6);
            // 
            // EditMenuItemJournalDelete
            // 
            this.CommandManager.SetCommandItem(this.EditMenuItemJournalDelete, this.CommandItemJournalDelete);
            this.EditMenuItemJournalDelete.Name = "EditMenuItemJournalDelete";
            this.EditMenuItemJournalDelete.Size = new System.Drawing.Size(341, 22);
            this.EditMenuItemJournalDelete.Text = "伝票削除(&X)";
            // 
            // ToolStripSeparator5
            // 
            this.CommandManager.SetCommandItem(this.ToolStripSeparator5, null);
            this.ToolStripSeparator5.Name = "ToolStripSeparator5";
            this.ToolStripSeparator5.Size = new System.Drawing.Size(338, 6);
            // 
            // EditMenuItemCalculateOutputSyushiAndCashFlow
            // 
            this.CommandManager.SetCommandItem(this.EditMenuItemCalculateOutputSyushiAndCashFlow, this.CommandItemCalculateOutputSyushiAndCashFlow);
            this.EditMenuItemCalculateOutputSyushiAndCashFlow.Name = "EditMenuItemCalculateOutputSyushiAndCashFlow";
            this.EditMenuItemCalculateOutputSyushiAndCashFlow.ShortcutKeys = System.Windows.Forms.Keys.F2;
            this.EditMenuItemCalculateOutputSyushiAndCashFlow.Size = new System.Drawing.Size(341, 22);
            this.EditMenuItemCalculateOutputSyushiAndCashFlow.Text = "収支・キャッシュ・フロー仕訳の読み替え(&J)";
            // 
            // toolStripSeparator6
            // 
            this.CommandManager.SetCommandItem(this.toolStripSeparator6, this.CommandItemCalculateOutputSyushiAndCashFlow);
            this.toolStripSeparator6.Name = "toolStripSeparator6";
            this.toolStripSeparator6.Size = new System.Drawing.Size(338, 6);
            // 
            // EditMenuItemCut
            // 
            this.CommandManager.SetCommandItem(this.EditMenuItemCut, this.CommandItemCut);
            this.EditMenuItemCut.Enabled = false;
            this.EditMenuItemCut.Name = "EditMenuItemCut";
            this.EditMenuItemCut.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.X)));
            this.EditMenuItemCut.Size = new System.Drawing.Size(341, 22);
            this.EditMenuItemCut.Text = "切り取り(&T)";
            // 
            // EditMenuItemCopy
            // 
            this.CommandManager.SetCommandItem(this.EditMenuItemCopy, this.CommandItemCopy);
            this.EditMenuItemCopy.Enabled = false;
            this.EditMenuItemCopy.Name = "EditMenuItemCopy";
            this.EditMenuItemCopy.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.C)));
            this.EditMenuItemCopy.Size = new System.Drawing.Size(341, 22);
            this.EditMenuItemCopy.Text = "コピー(&C)";
            // 
            // EditMenuItemPaste
            // 
            this.CommandManager.SetCommandItem(this.EditMenuItemPaste, this.CommandItemPaste);
            this.EditMenuItemPaste.Enabled = false;
            this.EditMenuItemPaste.Name = "EditMenuItemPaste";
            this.EditMenuItemPaste.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.V)));
            this.EditMenuItemPaste.Size = new System.Drawing.Size(341, 22);
            this.EditMenuItemPaste.Text = "貼り付け(&P)";
            // 
            // ToolStripSeparator13
            // 
            this.CommandManager.SetCommandItem(this.ToolStripSeparator13, null);
            this.ToolStripSeparator13.Name = "ToolStripSeparator13";
            this.ToolStripSeparator13.Size = new System.Drawing.Size(338, 6);
            // 
            // EditMenuItemRef
            // 
            this.CommandManager.SetCommandItem(this.EditMenuItemRef, this.CommandItemRef);
            this.EditMenuItemRef.Enabled = false;
            this.EditMenuItemRef.Name = "EditMenuItemRef";
            this.EditMenuItemRef.ShortcutKeys = System.Windows.Forms.Keys.F8;
            this.EditMenuItemRef.Size = new System.Drawing.Size(341, 22);
            this.EditMenuItemRef.Text = "参照(&U)...";
            // 
            // StripStatusLabelInformation
            // 
            this.CommandManager.SetCommandItem(this.StripStatusLabelInformation, null);
            this.StripStatusLabelInformation.Name = "StripStatusLabelInformation";
            this.StripStatusLabelInformation.Size = new System.Drawing.Size(629, 18);
            this.StripStatusLabelInformation.Spring = true;
            this.StripStatusLabelInformation.Text = " ";
            this.StripStatusLabelInformation.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // ContextMenuStripMain
            // 
            this.ContextMenuStripMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ContextMenuItemSave,
            this.ToolStripSeparator32,
            this.ContextMenuItemSerch,
            this.ToolStripSeparator33,
            this.ContextMenuItemBefore});
            this.ContextMenuStripMain.Name = "ContextMenuStrip";
            this.ContextMenuStripMain.Size = new System.Drawing.Size(168, 82);
            // 
            // ContextMenuItemSave
            // 
            this.CommandManager.SetCommandItem(this.ContextMenuItemSave, this.CommandItemSave);
            this.ContextMenuItemSave.Name = "ContextMenuItemSave";
            this.ContextMenuItemSave.Size = new System.Drawing.Size(167, 22);
            this.ContextMenuItemSave.Text = "登録(&S)";
            // 
            // ToolStripSeparator32
            // 
            this.CommandManager.SetCommandItem(this.ToolStripSeparator32, null);
            this.ToolStripSeparator32.Name = "ToolStripSeparator32";
            this.ToolStripSeparator32.Size = new System.Drawing.Size(164, 6);
            // 
            // ContextMenuItemSerch
            // 
            this.CommandManager.SetCommandItem(this.ContextMenuItemSerch, this.CommandItemSeach);
            this.ContextMenuItemSerch.Name = "ContextMenuItemSerch";
            this.ContextMenuItemSerch.Size = new System.Drawing.Size(167, 22);
            this.ContextMenuItemSerch.Text = "検索(&Q)...";
            // 
            // ToolStripSeparator33
            // 
            this.CommandManager.SetCommandItem(this.ToolStripSeparator33, null);
            this.ToolStripSeparator33.Name = "ToolStripSeparator33";
            this.ToolStripSeparator33.Size = new System.Drawing.Size(164, 6);
            // 
            // ContextMenuItemBefore
            // 
            this.CommandManager.SetCommandItem(this.ContextMenuItemBefore, this.CommandItemBefore);
            this.ContextMenuItemBefore.Name = "ContextMenuItemBefore";
            this.ContextMenuItemBefore.Size = new System.Drawing.Size(167, 22);
            this.ContextMenuItemBefore.Text = "入力前に戻る(&O)";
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
            this.ToolStripButtonJournalDelete,
            this.ToolStripSeparator37,
            this.ToolStripButtonCalculateOutputSyushiAndCashFlow,
            this.ToolStripSeparator29,
            this.ToolStripButtonHelp});
            this.ToolStrip.Location = new System.Drawing.Point(0, 26);
            this.ToolStrip.Name = "ToolStrip";
            this.ToolStrip.Size = new System.Drawing.Size(644, 45);
            this.ToolStrip.TabIndex = 1;
            this.ToolStrip.Text = "toolStrip1";
            // 
            // ToolStripButtonCalculateOutputSyushiAndCashFlow
            // 
            this.CommandManager.SetCommandItem(this.ToolStripButtonCalculateOutputSyushiAndCashFlow, this.CommandItemCalculateOutputSyushiAndCashFlow);
            this.ToolStripButtonCalculateOutputSyushiAndCashFlow.Image = global::TORMETO.Acc.Client.Journal.Properties.Resources.Edit_変更;
            this.ToolStripButtonCalculateOutputSyushiAndCashFlow.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.ToolStripButtonCalculateOutputSyushiAndCashFlow.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.ToolStripButtonCalculateOutputSyushiAndCashFlow.Name = "ToolStripButtonCalculateOutputSyushiAndCashFlow";
            this.ToolStripButtonCalculateOutputSyushiAndCashFlow.Size = new System.Drawing.Size(36, 42);
            this.ToolStripButtonCalculateOutputSyushiAndCashFlow.Text = "読替";
            this.ToolStripButtonCalculateOutputSyushiAndCashFlow.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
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
            this.MenuStrip.Size = new System.Drawing.Size(644, 26);
            this.MenuStrip.TabIndex = 0;
            this.MenuStrip.Text = "menuStrip1";
            // 
            // SettingMenu
            // 
            this.CommandManager.SetCommandItem(this.SettingMenu, null);
            this.SettingMenu.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.SettingMenuItemInputSetting,
            this.SettingMenuItemBuGroupChange,
            this.ToolStripSeparator17,
            this.SettingMenuItemTaxBoth,
            this.ToolStripSeparator42,
            this.SettingMenuItemIsUpdateByConfirming});
            this.SettingMenu.Name = "SettingMenu";
            this.SettingMenu.Size = new System.Drawing.Size(62, 22);
            this.SettingMenu.Text = "設定(&S)";
            // 
            // SettingMenuItemInputSetting
            // 
            this.CommandManager.SetCommandItem(this.SettingMenuItemInputSetting, this.CommandItemInputSetting);
            this.SettingMenuItemInputSetting.Name = "SettingMenuItemInputSetting";
            this.SettingMenuItemInputSetting.Size = new System.Drawing.Size(214, 22);
            this.SettingMenuItemInputSetting.Text = "入力機能の設定(&N)...";
            // 
            // SettingMenuItemBuGroupChange
            // 
            this.CommandManager.SetCommandItem(this.SettingMenuItemBuGroupChange, this.CommandItemBuGroupChange);
            this.SettingMenuItemBuGroupChange.Name = "SettingMenuItemBuGroupChange";
            this.SettingMenuItemBuGroupChange.Size = new System.Drawing.Size(214, 22);
            this.SettingMenuItemBuGroupChange.Text = "所属拠点区分の変更(&B)...";
            //
            // ToolStripSeparator17
            // 
            this.CommandManager.SetCommandItem(this.ToolStripSeparator17, null);
            this.ToolStripSeparator17.Name = "ToolStripSeparator17";
            this.ToolStripSeparator17.Size = new System.Drawing.Size(211, 6);
            // 
            // SettingMenuItemTaxBoth
            // 
            this.CommandManager.SetCommandItem(this.SettingMenuItemTaxBoth, null);
            this.SettingMenuItemTaxBoth.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.SettingMenuTaxBothItemNo,
            this.SettingMenuTaxBothItemIn,
            this.SettingMenuTaxBothItemOut});
            this.SettingMenuItemTaxBoth.Name = "SettingMenuItemTaxBoth";
            this.SettingMenuItemTaxBoth.Size = new System.Drawing.Size(214, 22);
            this.SettingMenuItemTaxBoth.Text = "税計算(&T)";
            // 
            // SettingMenuTaxBothItemNo
            // 
            this.SettingMenuTaxBothItemNo.CheckOnClick = true;
            this.CommandManager.SetCommandItem(this.SettingMenuTaxBothItemNo, this.CommandItemTaxBothNo);
            this.SettingMenuTaxBothItemNo.Name = "SettingMenuTaxBothItemNo";
            this.SettingMenuTaxBothItemNo.Size = new System.Drawing.Size(167, 22);
            this.SettingMenuTaxBothItemNo.Text = "税計算しない(&E)";
            // 
            // SettingMenuTaxBothItemIn
            // 
            this.SettingMenuTaxBothItemIn.CheckOnClick = true;
            this.CommandManager.SetCommandItem(this.SettingMenuTaxBothItemIn, this.CommandItemTaxBothIn);
            this.SettingMenuTaxBothItemIn.Name = "SettingMenuTaxBothItemIn";
            this.SettingMenuTaxBothItemIn.Size = new System.Drawing.Size(167, 22);
            this.SettingMenuTaxBothItemIn.Text = "内税自動計算(&I)";
            // 
            // SettingMenuTaxBothItemOut
            // 
            this.SettingMenuTaxBothItemOut.CheckOnClick = true;
            this.CommandManager.SetCommandItem(this.SettingMenuTaxBothItemOut, this.CommandItemTaxBothOut);
            this.SettingMenuTaxBothItemOut.Name = "SettingMenuTaxBothItemOut";
            this.SettingMenuTaxBothItemOut.Size = new System.Drawing.Size(167, 22);
            this.SettingMenuTaxBothItemOut.Text = "外税自動計算(&O)";
            // 
            // ToolStripSeparator42
            // 
            this.CommandManager.SetCommandItem(this.ToolStripSeparator42, null);
            this.ToolStripSeparator42.Name = "ToolStripSeparator42";
            this.ToolStripSeparator42.Size = new System.Drawing.Size(211, 6);
            // 
            // SettingMenuItemIsUpdateByConfirming
            // 
            this.SettingMenuItemIsUpdateByConfirming.CheckOnClick = true;
            this.CommandManager.SetCommandItem(this.SettingMenuItemIsUpdateByConfirming, this.CommandItemUpdateByConfirming);
            this.SettingMenuItemIsUpdateByConfirming.Name = "SettingMenuItemIsUpdateByConfirming";
            this.SettingMenuItemIsUpdateByConfirming.Size = new System.Drawing.Size(214, 22);
            this.SettingMenuItemIsUpdateByConfirming.Text = "登録確認(&S)";
            this.SettingMenuItemIsUpdateByConfirming.Click += new System.EventHandler(this.SettingMenuItemIsUpdateByConfirming_Click);
            // 
            // ViewMenu
            // 
            this.CommandManager.SetCommandItem(this.ViewMenu, null);
            this.ViewMenu.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ViewMenuItemMainMenu});
            this.ViewMenu.Name = "ViewMenu";
            this.ViewMenu.Size = new System.Drawing.Size(62, 22);
            this.ViewMenu.Text = "表示(&V)";
            // 
            // ViewMenuItemMainMenu
            // 
            this.CommandManager.SetCommandItem(this.ViewMenuItemMainMenu, this.CommandItemMainMenu);
            this.ViewMenuItemMainMenu.Name = "ViewMenuItemMainMenu";
            this.ViewMenuItemMainMenu.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Shift | System.Windows.Forms.Keys.F4)));
            this.ViewMenuItemMainMenu.Size = new System.Drawing.Size(203, 22);
            this.ViewMenuItemMainMenu.Text = "メニュー(&M)";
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
            this.StripStatusLabelInformation});
            this.StatusStrip.Location = new System.Drawing.Point(0, 712);
            this.StatusStrip.Name = "StatusStrip";
            this.StatusStrip.Size = new System.Drawing.Size(644, 23);
            this.StatusStrip.TabIndex = 5;
            // 
            // FunctionCommandRef
            // 
            this.CommandManager.SetCommandItem(this.FunctionCommandRef, this.CommandItemRef);
            this.FunctionCommandRef.Enabled = false;
            this.FunctionCommandRef.FunctionKey = ((TORMETO.Controls.FunctionKey)(119));
            this.FunctionCommandRef.Tag = null;
            this.FunctionCommandRef.Text = "参照";
            // 
            // FunctionCommandBefore
            // 
            this.CommandManager.SetCommandItem(this.FunctionCommandBefore, this.CommandItemBefore);
            this.FunctionCommandBefore.FunctionKey = ((TORMETO.Controls.FunctionKey)(118));
            this.FunctionCommandBefore.ModifierKeys = ((TORMETO.Controls.FunctionModifierKeys)(65536));
            this.FunctionCommandBefore.Tag = null;
            this.FunctionCommandBefore.Text = "入力前";
            // 
            // FunctionCommandSave
            // 
            this.CommandManager.SetCommandItem(this.FunctionCommandSave, this.CommandItemSave);
            this.FunctionCommandSave.FunctionKey = ((TORMETO.Controls.FunctionKey)(123));
            this.FunctionCommandSave.Tag = null;
            this.FunctionCommandSave.Text = "登録";
            // 
            // FunctionCommandSearch
            // 
            this.CommandManager.SetCommandItem(this.FunctionCommandSearch, this.CommandItemSeach);
            this.FunctionCommandSearch.FunctionKey = ((TORMETO.Controls.FunctionKey)(117));
            this.FunctionCommandSearch.Tag = null;
            this.FunctionCommandSearch.Text = "検索";
            this.FunctionCommandSearch.ZOrder = ((short)(1));
            // 
            // FunctionCommandClose
            // 
            this.CommandManager.SetCommandItem(this.FunctionCommandClose, this.CommandItemClose);
            this.FunctionCommandClose.FunctionKey = ((TORMETO.Controls.FunctionKey)(123));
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
            this.FunctionCommandReload.FunctionKey = ((TORMETO.Controls.FunctionKey)(116));
            this.FunctionCommandReload.Tag = null;
            this.FunctionCommandReload.Text = "最新";
            // 
            // FunctionCommandMainMenu
            // 
            this.CommandManager.SetCommandItem(this.FunctionCommandMainMenu, this.CommandItemMainMenu);
            this.FunctionCommandMainMenu.FunctionKey = ((TORMETO.Controls.FunctionKey)(115));
            this.FunctionCommandMainMenu.ModifierKeys = ((TORMETO.Controls.FunctionModifierKeys)(65536));
            this.FunctionCommandMainMenu.Tag = null;
            this.FunctionCommandMainMenu.Text = "ﾒﾆｭｰ";
            // 
            // FunctionCommandModify
            // 
            this.CommandManager.SetCommandItem(this.FunctionCommandModify, this.CommandItemModify);
            this.FunctionCommandModify.Enabled = false;
            this.FunctionCommandModify.FunctionKey = ((TORMETO.Controls.FunctionKey)(118));
            this.FunctionCommandModify.Tag = null;
            this.FunctionCommandModify.Text = "修正";
            // CommandManager
            // 
            this.CommandManager.CommandItems.AddRange(new TORMETO.Controls.TormetoCommandItem[] {
            this.CommandItemSave,
            this.CommandItemBefore,
            this.CommandItemClose,
            this.CommandItemReload,
            this.CommandItemSeach,
            this.CommandItemJournalDelete,
            this.CommandItemCut,
            this.CommandItemCopy,
            this.CommandItemPaste,
            this.CommandItemRef,
            this.CommandItemInputSetting,
            this.CommandItemMainMenu,
            this.CommandItemHelpIndex,
            this.CommandItemHelpSearch,
            this.CommandItemHelpKeyWord,
            this.CommandItemVersion,
            this.CommandItemNew,
            this.CommandItemTaxBothNo,
            this.CommandItemTaxBothIn,
            this.CommandItemTaxBothOut,
            this.CommandItemUpdateByConfirming,
            this.CommandItemModify,
            this.CommandItemCalculateOutputSyushiAndCashFlow,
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
            this.CommandItemRef.CommandItemType = TORMETO.Controls.CommandItemType.Reserve;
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
            // FunctionCommandCalculateOutputSyushiAndCashFlow
            // 
            this.CommandManager.SetCommandItem(this.FunctionCommandCalculateOutputSyushiAndCashFlow, this.CommandItemCalculateOutputSyushiAndCashFlow);
            this.FunctionCommandCalculateOutputSyushiAndCashFlow.FunctionKey = ((TORMETO.Controls.FunctionKey)(113));
            this.FunctionCommandCalculateOutputSyushiAndCashFlow.Tag = null;
            this.FunctionCommandCalculateOutputSyushiAndCashFlow.Text = "読替";
            // 
            // HeaderLabel
            // 
            this.HeaderLabel.BackColor = System.Drawing.SystemColors.Control;
            this.HeaderLabel.Location = new System.Drawing.Point(0, 71);
            this.HeaderLabel.Name = "HeaderLabel";
            this.HeaderLabel.Size = new System.Drawing.Size(644, 22);
            this.HeaderLabel.TabIndex = 2;
            this.HeaderLabel.TabStop = false;
            // 
            // FunctionBar
            // 
            this.FunctionBar.Commands.AddRange(new TORMETO.Controls.TormetoFunctionCommand[] {
            this.FunctionCommandHelp,
            this.FunctionCommandCalculateOutputSyushiAndCashFlow,
            this.FunctionCommandMainMenu,
            this.FunctionCommandReload,
            this.FunctionCommandSearch,
            this.FunctionCommandModify,
            this.FunctionCommandBefore,
            this.FunctionCommandRef,
            this.FunctionCommandClose,
            this.FunctionCommandSave});
            this.FunctionBar.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.FunctionBar.Location = new System.Drawing.Point(0, 688);
            this.FunctionBar.Name = "FunctionBar";
            this.FunctionBar.Size = new System.Drawing.Size(644, 24);
            this.FunctionBar.TabIndex = 4;
            this.FunctionBar.TabStop = false;
            // 
            // PanelCondition
            // 
            this.PanelCondition.Controls.Add(this.PanelTable);
            this.PanelCondition.Controls.Add(this.FlowLayoutPanel);
            this.PanelCondition.Dock = System.Windows.Forms.DockStyle.Fill;
            this.PanelCondition.Location = new System.Drawing.Point(0, 93);
            this.PanelCondition.Margin = new System.Windows.Forms.Padding(0);
            this.PanelCondition.Name = "PanelCondition";
            this.PanelCondition.Size = new System.Drawing.Size(644, 595);
            this.PanelCondition.TabIndex = 5;
            // 
            // PanelTable
            // 
            this.PanelTable.Controls.Add(this.TabControl);
            this.PanelTable.Dock = System.Windows.Forms.DockStyle.Fill;
            this.PanelTable.Location = new System.Drawing.Point(12, 142);
            this.PanelTable.Name = "PanelTable";
            this.PanelTable.Padding = new System.Windows.Forms.Padding(0);
            this.PanelTable.Size = new System.Drawing.Size(620, 441);
            this.PanelTable.TabIndex = 1;
            // 
            // TabControl
            // 
            this.TabControl.Controls.Add(this.TabPageJournal);
            this.TabControl.Controls.Add(this.TabPageJournalSyushi);
            this.TabControl.Controls.Add(this.TabPageJournalCfDirect);
            this.TabControl.Controls.Add(this.TabPageJournalCfIndirect);
            this.TabControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.TabControl.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.TabControl.Location = new System.Drawing.Point(0, 0);
            this.TabControl.Name = "TabControl";
            this.TabControl.SelectedIndex = 0;
            this.TabControl.Size = new System.Drawing.Size(620, 441);
            this.TabControl.TabIndex = 0;
            this.TabControl.SelectedIndexChanged += new System.EventHandler(this.TabControl_SelectedIndexChanged);
            // 
            // TabPageJournal
            // 
            this.TabPageJournal.BackColor = System.Drawing.Color.White;
            this.TabPageJournal.Controls.Add(this.Table);
            this.TabPageJournal.Location = new System.Drawing.Point(4, 22);
            this.TabPageJournal.Margin = new System.Windows.Forms.Padding(0);
            this.TabPageJournal.Name = "TabPageJournal";
            this.TabPageJournal.Padding = new System.Windows.Forms.Padding(3);
            this.TabPageJournal.Size = new System.Drawing.Size(612, 415);
            this.TabPageJournal.TabIndex = 0;
            this.TabPageJournal.Text = "通常仕訳";
            // 
            // Table
            // 
            this.Table.AutoInputMode = true;
            this.Table.BackColor = System.Drawing.Color.White;
            this.Table.BodyTextHeight = 2F;
            this.Table.ContextMenu = null;
            this.Table.ContextMenuStrip = this.ContextMenuStripMain;
            this.Table.DataRowCount = 100;
            this.Table.DisabledViewStyle = TORMETO.Controls.DisabledViewStyle.Off;
            this.Table.Dock = System.Windows.Forms.DockStyle.Fill;
            this.Table.FootTextHeight = 4F;
            this.Table.HeadContextMenu = null;
            this.Table.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.Table.InputFrameMode = true;
            this.Table.Location = new System.Drawing.Point(3, 3);
            this.Table.Margin = new System.Windows.Forms.Padding(0);
            this.Table.Name = "Table";
            this.Table.SelectColumnsMode = true;
            this.Table.SelectedMultiArea = new System.Drawing.Rectangle[0];
            this.Table.Size = new System.Drawing.Size(606, 409);
            this.Table.TabIndex = 0;
            this.Table.ClickRefButton += new TORMETO.Controls.CellEventHandler(this.Table_ClickRefButton);
            this.Table.GotCellFocus += new TORMETO.Controls.CellEventHandler(this.Table_GotCellFocus);
            this.Table.ValidatingCell += new TORMETO.Controls.CancelCellEventHandler(this.Table_ValidatingCell);
            this.Table.ValidatedCell += new TORMETO.Controls.CellEventHandler(this.Table_ValidatedCell);
            this.Table.LostCellFocus += new TORMETO.Controls.CellEventHandler(this.Table_LostCellFocus);
            this.Table.EnterInputRow += new TORMETO.Controls.InputRowEventHandler(this.Table_EnterInputRow);
            this.Table.LeaveInputRow += new TORMETO.Controls.InputRowEventHandler(this.Table_LeaveInputRow);
            this.Table.CellValueChanged += new TORMETO.Controls.EditingCellEventHandler(this.Table_CellValueChanged);
            this.Table.DemandCellData += new TORMETO.Controls.DemandCellDataEventHandler(this.Table_DemandCellData);
            this.Table.PopupTipHelp += new System.EventHandler<TORMETO.Controls.TipHelpEventArgs>(this.Table_PopupTipHelp);
            this.Table.MouseDownHeadColumn += new System.EventHandler<TORMETO.Controls.ViewRectEventArgs>(this.Table_MouseDownHeadColumn);
            // 
            // TabPageJournalSyushi
            // 
            this.TabPageJournalSyushi.BackColor = System.Drawing.Color.White;
            this.TabPageJournalSyushi.Controls.Add(this.TableSyushi);
            this.TabPageJournalSyushi.Location = new System.Drawing.Point(4, 22);
            this.TabPageJournalSyushi.Margin = new System.Windows.Forms.Padding(0);
            this.TabPageJournalSyushi.Name = "TabPageJournalSyushi";
            this.TabPageJournalSyushi.Padding = new System.Windows.Forms.Padding(3);
            this.TabPageJournalSyushi.Size = new System.Drawing.Size(612, 421);
            this.TabPageJournalSyushi.TabIndex = 1;
            this.TabPageJournalSyushi.Text = "収支仕訳";
            // 
            // TableSyushi
            // 
            this.TableSyushi.AutoInputMode = true;
            this.TableSyushi.BackColor = System.Drawing.Color.White;
            this.TableSyushi.BodyTextHeight = 2F;
            this.TableSyushi.ContextMenu = null;
            this.TableSyushi.ContextMenuStrip = this.ContextMenuStripMain;
            this.TableSyushi.DataRowCount = 100;
            this.TableSyushi.DisabledViewStyle = TORMETO.Controls.DisabledViewStyle.Off;
            this.TableSyushi.Dock = System.Windows.Forms.DockStyle.Fill;
            this.TableSyushi.FootTextHeight = 5F;
            this.TableSyushi.HeadContextMenu = null;
            this.TableSyushi.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.TableSyushi.InputFrameMode = true;
            this.TableSyushi.Location = new System.Drawing.Point(3, 3);
            this.TableSyushi.Margin = new System.Windows.Forms.Padding(0);
            this.TableSyushi.Name = "TableSyushi";
            this.TableSyushi.SelectColumnsMode = true;
            this.TableSyushi.SelectedMultiArea = new System.Drawing.Rectangle[0];
            this.TableSyushi.Size = new System.Drawing.Size(606, 415);
            this.TableSyushi.TabIndex = 2;
            this.TableSyushi.GotCellFocus += new TORMETO.Controls.CellEventHandler(this.Table_GotCellFocus);
            this.TableSyushi.ValidatingCell += new TORMETO.Controls.CancelCellEventHandler(this.Table_ValidatingCell);
            this.TableSyushi.ValidatedCell += new TORMETO.Controls.CellEventHandler(this.Table_ValidatedCell);
            this.TableSyushi.LostCellFocus += new TORMETO.Controls.CellEventHandler(this.Table_LostCellFocus);
            this.TableSyushi.EnterInputRow += new TORMETO.Controls.InputRowEventHandler(this.Table_EnterInputRow);
            this.TableSyushi.LeaveInputRow += new TORMETO.Controls.InputRowEventHandler(this.Table_LeaveInputRow);
            this.TableSyushi.CellValueChanged += new TORMETO.Controls.EditingCellEventHandler(this.Table_CellValueChanged);
            this.TableSyushi.DemandCellData += new TORMETO.Controls.DemandCellDataEventHandler(this.Table_DemandCellData);
            this.TableSyushi.MouseDownHeadColumn += new System.EventHandler<TORMETO.Controls.ViewRectEventArgs>(this.Table_MouseDownHeadColumn);
            // 
            // TabPageJournalCfDirect
            // 
            this.TabPageJournalCfDirect.BackColor = System.Drawing.Color.White;
            this.TabPageJournalCfDirect.Controls.Add(this.TableCfDirect);
            this.TabPageJournalCfDirect.Location = new System.Drawing.Point(4, 22);
            this.TabPageJournalCfDirect.Margin = new System.Windows.Forms.Padding(0);
            this.TabPageJournalCfDirect.Name = "TabPageJournalCfDirect";
            this.TabPageJournalCfDirect.Padding = new System.Windows.Forms.Padding(3);
            this.TabPageJournalCfDirect.Size = new System.Drawing.Size(612, 421);
            this.TabPageJournalCfDirect.TabIndex = 2;
            this.TabPageJournalCfDirect.Text = "CF仕訳[直接法]";
            // 
            // TableCfDirect
            // 
            this.TableCfDirect.AutoInputMode = true;
            this.TableCfDirect.BackColor = System.Drawing.Color.White;
            this.TableCfDirect.BodyTextHeight = 2F;
            this.TableCfDirect.ContextMenu = null;
            this.TableCfDirect.ContextMenuStrip = this.ContextMenuStripMain;
            this.TableCfDirect.DataRowCount = 100;
            this.TableCfDirect.DisabledViewStyle = TORMETO.Controls.DisabledViewStyle.Off;
            this.TableCfDirect.Dock = System.Windows.Forms.DockStyle.Fill;
            this.TableCfDirect.FootTextHeight = 5F;
            this.TableCfDirect.HeadContextMenu = null;
            this.TableCfDirect.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.TableCfDirect.InputFrameMode = true;
            this.TableCfDirect.Location = new System.Drawing.Point(3, 3);
            this.TableCfDirect.Margin = new System.Windows.Forms.Padding(0);
            this.TableCfDirect.Name = "TableCfDirect";
            this.TableCfDirect.SelectColumnsMode = true;
            this.TableCfDirect.SelectedMultiArea = new System.Drawing.Rectangle[0];
            this.TableCfDirect.Size = new System.Drawing.Size(606, 415);
            this.TableCfDirect.TabIndex = 3;
            this.TableCfDirect.GotCellFocus += new TORMETO.Controls.CellEventHandler(this.Table_GotCellFocus);
            this.TableCfDirect.ValidatingCell += new TORMETO.Controls.CancelCellEventHandler(this.Table_ValidatingCell);
            this.TableCfDirect.ValidatedCell += new TORMETO.Controls.CellEventHandler(this.Table_ValidatedCell);
            this.TableCfDirect.LostCellFocus += new TORMETO.Controls.CellEventHandler(this.Table_LostCellFocus);
            this.TableCfDirect.EnterInputRow += new TORMETO.Controls.InputRowEventHandler(this.Table_EnterInputRow);
            this.TableCfDirect.LeaveInputRow += new TORMETO.Controls.InputRowEventHandler(this.Table_LeaveInputRow);
            this.TableCfDirect.CellValueChanged += new TORMETO.Controls.EditingCellEventHandler(this.Table_CellValueChanged);
            this.TableCfDirect.DemandCellData += new TORMETO.Controls.DemandCellDataEventHandler(this.Table_DemandCellData);
            this.TableCfDirect.MouseDownHeadColumn += new System.EventHandler<TORMETO.Controls.ViewRectEventArgs>(this.Table_MouseDownHeadColumn);
            // 
            // TabPageJournalCfIndirect
            // 
            this.TabPageJournalCfIndirect.BackColor = System.Drawing.Color.White;
            this.TabPageJournalCfIndirect.Controls.Add(this.TableCfIndirect);
            this.TabPageJournalCfIndirect.Location = new System.Drawing.Point(4, 22);
            this.TabPageJournalCfIndirect.Margin = new System.Windows.Forms.Padding(0);
            this.TabPageJournalCfIndirect.Name = "TabPageJournalCfIndirect";
            this.TabPageJournalCfIndirect.Padding = new System.Windows.Forms.Padding(3);
            this.TabPageJournalCfIndirect.Size = new System.Drawing.Size(612, 421);
            this.TabPageJournalCfIndirect.TabIndex = 3;
            this.TabPageJournalCfIndirect.Text = "CF仕訳[間接法]";
            // 
            // TableCfIndirect
            // 
            this.TableCfIndirect.AutoInputMode = true;
            this.TableCfIndirect.BackColor = System.Drawing.Color.White;
            this.TableCfIndirect.BodyTextHeight = 2F;
            this.TableCfIndirect.ContextMenu = null;
            this.TableCfIndirect.ContextMenuStrip = this.ContextMenuStripMain;
            this.TableCfIndirect.DataRowCount = 100;
            this.TableCfIndirect.DisabledViewStyle = TORMETO.Controls.DisabledViewStyle.Off;
            this.TableCfIndirect.Dock = System.Windows.Forms.DockStyle.Fill;
            this.TableCfIndirect.FootTextHeight = 5F;
            this.TableCfIndirect.HeadContextMenu = null;
            this.TableCfIndirect.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.TableCfIndirect.InputFrameMode = true;
            this.TableCfIndirect.Location = new System.Drawing.Point(3, 3);
            this.TableCfIndirect.Margin = new System.Windows.Forms.Padding(0);
            this.TableCfIndirect.Name = "TableCfIndirect";
            this.TableCfIndirect.SelectColumnsMode = true;
            this.TableCfIndirect.SelectedMultiArea = new System.Drawing.Rectangle[0];
            this.TableCfIndirect.Size = new System.Drawing.Size(606, 415);
            this.TableCfIndirect.TabIndex = 4;
            this.TableCfIndirect.GotCellFocus += new TORMETO.Controls.CellEventHandler(this.Table_GotCellFocus);
            this.TableCfIndirect.ValidatingCell += new TORMETO.Controls.CancelCellEventHandler(this.Table_ValidatingCell);
            this.TableCfIndirect.ValidatedCell += new TORMETO.Controls.CellEventHandler(this.Table_ValidatedCell);
            this.TableCfIndirect.LostCellFocus += new TORMETO.Controls.CellEventHandler(this.Table_LostCellFocus);
            this.TableCfIndirect.EnterInputRow += new TORMETO.Controls.InputRowEventHandler(this.Table_EnterInputRow);
            this.TableCfIndirect.LeaveInputRow += new TORMETO.Controls.InputRowEventHandler(this.Table_LeaveInputRow);
            this.TableCfIndirect.CellValueChanged += new TORMETO.Controls.EditingCellEventHandler(this.Table_CellValueChanged);
            this.TableCfIndirect.DemandCellData += new TORMETO.Controls.DemandCellDataEventHandler(this.Table_DemandCellData);
            this.TableCfIndirect.MouseDownHeadColumn += new System.EventHandler<TORMETO.Controls.ViewRectEventArgs>(this.Table_MouseDownHeadColumn);
            // 
            // FlowLayoutPanel
            // 
            this.FlowLayoutPanel.AutoSize = true;
            this.FlowLayoutPanel.Controls.Add(this.CodeSetMgr);
            this.FlowLayoutPanel.Controls.Add(this.LabeledDate);
            this.FlowLayoutPanel.Controls.Add(this.LabeledTextBoxDenpNum);
            this.FlowLayoutPanel.Controls.Add(this.CodeSetBu);
            this.FlowLayoutPanel.Controls.Add(this.EditCodeSetRem);
            this.FlowLayoutPanel.Controls.Add(this.CalculateInfo);
            this.FlowLayoutPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.FlowLayoutPanel.Location = new System.Drawing.Point(12, 12);
            this.FlowLayoutPanel.Name = "FlowLayoutPanel";
            this.FlowLayoutPanel.Size = new System.Drawing.Size(620, 130);
            this.FlowLayoutPanel.TabIndex = 0;
            // 
            // CodeSetMgr
            // 
            this.CodeSetMgr.AllowCodeTextFlags = ((TORMETO.Controls.AllowTextFlags)(TORMETO.Controls.AllowTextFlags.Alphabet));
            this.CodeSetMgr.AutoLabelText = true;
            this.CodeSetMgr.AutoTopMargin = false;
            this.CodeSetMgr.CodeSetType = TORMETO.Acc.UIParts.CodeSet.CodeSetTypeEnum.Mgr;
            this.CodeSetMgr.FillZeroFlag = true;
            this.CodeSetMgr.FillZeroLength = 3;
            this.CodeSetMgr.FilterCodeTextFlags = ((TORMETO.Controls.AllowTextFlags)(TORMETO.Controls.AllowTextFlags.VariableByte));
            this.FlowLayoutPanel.SetFlowBreak(this.CodeSetMgr, true);
            this.CodeSetMgr.GroupBoxVisible = false;
            this.CodeSetMgr.LimitLength = ((short)(3));
            this.CodeSetMgr.LimitUnicodeLength = ((short)(32767));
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
            this.CodeSetMgr.Enter += new System.EventHandler(this.InputControl_Enter);
            // 
            // LabeledDate
            // 
            this.LabeledDate.AccTermFrom = new System.DateTime(2007, 8, 9, 0, 0, 0, 0);
            this.LabeledDate.AccTermTo = new System.DateTime(2007, 8, 9, 0, 0, 0, 0);
            this.LabeledDate.ClientProcess = null;
            this.LabeledDate.GengoEnabled = false;
            this.LabeledDate.Holidays = null;
            this.LabeledDate.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.LabeledDate.LabelText = "伝票日付(&D)";
            this.LabeledDate.Location = new System.Drawing.Point(0, 19);
            this.LabeledDate.MaxLabelLength = 14;
            this.LabeledDate.MessageCaption = "";
            this.LabeledDate.Name = "LabeledDate";
            this.LabeledDate.ProgramName = "";
            this.LabeledDate.Size = new System.Drawing.Size(202, 20);
            this.LabeledDate.TabIndex = 1;
            this.LabeledDate.DateChanged += new System.EventHandler(this.LabeledDate_DateChanged);
            this.LabeledDate.Enter += new System.EventHandler(this.InputControl_Enter);
            // 
            // LabeledTextBoxDenpNum
            // 
            this.LabeledTextBoxDenpNum.AllowTextFlags = ((TORMETO.Controls.AllowTextFlags)(TORMETO.Controls.AllowTextFlags.Alphabet));
            this.LabeledTextBoxDenpNum.ClientProcess = null;
            this.FlowLayoutPanel.SetFlowBreak(this.LabeledTextBoxDenpNum, true);
            this.LabeledTextBoxDenpNum.LabelText = "伝票番号(&N)";
            this.LabeledTextBoxDenpNum.LimitLength = ((short)(5));
            this.LabeledTextBoxDenpNum.Location = new System.Drawing.Point(201, 19);
            this.LabeledTextBoxDenpNum.MaxLabelLength = 14;
            this.LabeledTextBoxDenpNum.MaxTextLength = 7;
            this.LabeledTextBoxDenpNum.Name = "LabeledTextBoxDenpNum";
            this.LabeledTextBoxDenpNum.Size = new System.Drawing.Size(126, 20);
            this.LabeledTextBoxDenpNum.TabIndex = 2;
            this.LabeledTextBoxDenpNum.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.LabeledTextBoxDenpNum.TextChanged += new System.EventHandler(this.LabeledTextBoxDenpNum_TextChanged);
            this.LabeledTextBoxDenpNum.Validating2 += new System.EventHandler<TORMETO.Controls.ValidatingEventArgs>(this.LabeledTextBoxDenpNum_Validating2);
            this.LabeledTextBoxDenpNum.Enter += new System.EventHandler(this.InputControl_Enter);
            // 
            // CodeSetBu
            // 
            this.CodeSetBu.AllowCodeTextFlags = ((TORMETO.Controls.AllowTextFlags)(527));
            this.CodeSetBu.AutoLabelText = true;
            this.CodeSetBu.AutoTopMargin = false;
            this.CodeSetBu.CodeSetType = TORMETO.Acc.UIParts.CodeSet.CodeSetTypeEnum.Bu;
            this.CodeSetBu.FillZeroFlag = true;
            this.CodeSetBu.FillZeroLength = 3;
            this.CodeSetBu.FilterCodeTextFlags = ((TORMETO.Controls.AllowTextFlags)(TORMETO.Controls.AllowTextFlags.VariableByte));
            this.CodeSetBu.FilterMode = true;
            this.FlowLayoutPanel.SetFlowBreak(this.CodeSetBu, true);
            this.CodeSetBu.GroupBoxVisible = false;
            this.CodeSetBu.ImeMode = System.Windows.Forms.ImeMode.Off;
            this.CodeSetBu.LimitLength = ((short)(3));
            this.CodeSetBu.LimitUnicodeLength = ((short)(32767));
            this.CodeSetBu.Location = new System.Drawing.Point(0, 57);
            this.CodeSetBu.MaxCodeLength = 6;
            this.CodeSetBu.MaxLabelLength = 14;
            this.CodeSetBu.MaxNameLength = 33;
            this.CodeSetBu.MessageCaption = "";
            this.CodeSetBu.Name = "CodeSetBu";
            this.CodeSetBu.ProgramName = "";
            this.CodeSetBu.Shrink1Pixel = true;
            this.CodeSetBu.Size = new System.Drawing.Size(336, 20);
            this.CodeSetBu.TabIndex = 3;
            this.CodeSetBu.Text = "事業(&B)";
            this.FlowLayoutPanel.SetTopBlank(this.CodeSetBu, 1);
            this.CodeSetBu.TrimEndMode = true;
            this.CodeSetBu.TrimStartMode = true;
            this.CodeSetBu.SelectedDataChanged += new System.EventHandler(this.CodeSetBu_SelectedDataChanged);
            this.CodeSetBu.Enter += new System.EventHandler(this.InputControl_Enter);
            // 
            // EditCodeSetRem
            // 
            this.EditCodeSetRem.ClientProcess = null;
            this.EditCodeSetRem.CodeText = "";
            this.EditCodeSetRem.EditMaxTextLength = 105;
            this.EditCodeSetRem.EditText = "";
            this.EditCodeSetRem.EditTextLimitLength = 256;
            this.FlowLayoutPanel.SetFlowBreak(this.EditCodeSetRem, true);
            this.EditCodeSetRem.LabelMaxTextLength = 14;
            this.EditCodeSetRem.LabelText = "摘要(&T)";
            this.EditCodeSetRem.Location = new System.Drawing.Point(0, 76);
            this.EditCodeSetRem.MessageCaption = "";
            this.EditCodeSetRem.Name = "EditCodeSetRem";
            this.EditCodeSetRem.ProgramName = "";
            this.EditCodeSetRem.ResizeEditText = true;
            this.EditCodeSetRem.SelfCheckItemFunc = null;
            this.EditCodeSetRem.Size = new System.Drawing.Size(598, 20);
            this.EditCodeSetRem.TabIndex = 4;
            this.EditCodeSetRem.TrimEndRemEdit = false;
            this.EditCodeSetRem.RemTextChanged += new System.EventHandler<System.EventArgs>(this.EditCodeSetRem_RemTextChanged);
            this.EditCodeSetRem.Enter += new System.EventHandler(this.InputControl_Enter);
            // 
            // CalculateInfo
            // 
            this.CalculateInfo.DataRowCount = 2;
            this.FlowLayoutPanel.SetFlowBreak(this.CalculateInfo, true);
            this.CalculateInfo.Location = new System.Drawing.Point(0, 101);
            this.CalculateInfo.Margin = new System.Windows.Forms.Padding(0, 6, 0, 0);
            this.CalculateInfo.Name = "CalculateInfo";
            this.CalculateInfo.Size = new System.Drawing.Size(598, 29);
            this.CalculateInfo.TabIndex = 3;
            this.CalculateInfo.TabStop = false;
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(644, 735);
            this.Controls.Add(this.PanelCondition);
            this.Controls.Add(this.FunctionBar);
            this.Controls.Add(this.HeaderLabel);
            this.Controls.Add(this.ToolStrip);
            this.Controls.Add(this.MenuStrip);
            this.Controls.Add(this.StatusStrip);
            this.MinimumSize = new System.Drawing.Size(660, 770);
            this.Name = "MainForm";
            this.RefDlgAutoSupport = false;
            this.RefDlgBuSupport = false;
            this.RefDlgEntityExSupport = false;
            this.RefDlgHojoExSupport = false;
            this.RefDlgHojoSupport = false;
            this.RefDlgKmkSupport = false;
            this.RefDlgRemSupport = false;
            this.RefDlgReserveSupport = false;
            this.StateLabel = this.HeaderLabel;
            this.StatusBar = this.StatusStrip;
            this.StatusMessage = "";
            this.Text = "取引合計入力";
            this.ContextMenuStripMain.ResumeLayout(false);
            this.ToolStrip.ResumeLayout(false);
            this.ToolStrip.PerformLayout();
            this.MenuStrip.ResumeLayout(false);
            this.MenuStrip.PerformLayout();
            this.StatusStrip.ResumeLayout(false);
            this.StatusStrip.PerformLayout();
            this.PanelCondition.ResumeLayout(false);
            this.PanelTable.ResumeLayout(false);
            this.TabControl.ResumeLayout(false);
            this.TabPageJournal.ResumeLayout(false);
            this.TabPageJournalSyushi.ResumeLayout(false);
            this.TabPageJournalCfDirect.ResumeLayout(false);
            this.TabPageJournalCfIndirect.ResumeLayout(false);
            this.FlowLayoutPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.CalculateInfo)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
