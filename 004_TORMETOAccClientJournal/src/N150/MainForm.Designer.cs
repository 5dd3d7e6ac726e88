using TORMETO.Acc.UIParts.CalculateInfo;
using TORMETO.Acc.UIParts.CondSetting;
using TORMETO.Acc.UIParts.Label;
using TORMETO.Acc.UIParts.TreeTable;
using TORMETO.Controls;
namespace TORMETO.Acc.Client.Journal.N150
{
    partial class MainForm
    {
        private TormetoFunctionBar FunctionBar;
        private System.Windows.Forms.StatusStrip StatusBar;
        private System.Windows.Forms.ToolStripStatusLabel StatusGuideText;
        private System.Windows.Forms.ToolStrip ToolBar;
        private System.Windows.Forms.ToolStripButton ToolItemClose;
        private System.Windows.Forms.ToolStripSeparator ToolItemPrintSeparator;
        private System.Windows.Forms.ToolStripButton ToolItemPrint;
        private System.Windows.Forms.ToolStripSeparator ToolItemHelpSeparator;
        private System.Windows.Forms.ToolStripButton ToolItemHelp;
        private System.Windows.Forms.MenuStrip MainMenu;
        private System.Windows.Forms.ToolStripMenuItem FileMenu;
        private System.Windows.Forms.ToolStripMenuItem FileItemPrint;
        private System.Windows.Forms.ToolStripSeparator FileItemCloseSeparator;
        private System.Windows.Forms.ToolStripMenuItem FileItemClose;
        private System.Windows.Forms.ToolStripMenuItem EditMenu;
        private System.Windows.Forms.ToolStripMenuItem EditItemCalculateFromDataArea;
        private System.Windows.Forms.ToolStripSeparator EditItemCutSeparator;
        private System.Windows.Forms.ToolStripMenuItem EditItemCut;
        private System.Windows.Forms.ToolStripMenuItem EditItemCopy;
        private System.Windows.Forms.ToolStripMenuItem EditItemPaste;
        private System.Windows.Forms.ToolStripSeparator EditItemRowCopySeparator;
        private System.Windows.Forms.ToolStripMenuItem EditItemRowCopy;
        private System.Windows.Forms.ToolStripMenuItem EditItemAll;
        private System.Windows.Forms.ToolStripMenuItem SettingMenu;
        private System.Windows.Forms.ToolStripMenuItem ViewMenu;
        private System.Windows.Forms.ToolStripMenuItem ViewItemMenuActive;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator6;
        private System.Windows.Forms.ToolStripMenuItem ViewItemSpread;
        private System.Windows.Forms.ToolStripMenuItem ViewItemSkip;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator7;
        private System.Windows.Forms.ToolStripMenuItem ViewItemSpreadAll;
        private System.Windows.Forms.ToolStripMenuItem ViewItemSkipAll;
        private System.Windows.Forms.ToolStripMenuItem HelpMenu;
        private System.Windows.Forms.ToolStripMenuItem HelpItemContents;
        private System.Windows.Forms.ToolStripMenuItem HelpItemSearch;
        private System.Windows.Forms.ToolStripMenuItem HelpItemKeyword;
        private TormetoPanel PanelMain;
        private TormetoFlowLayoutPanel FlowLayoutPanel;
        private TormetoLabeledComboBox ComboBoxNumber;
        private TormetoButton ButtonTotal;

        private AccTreeTable TreeTable;
        private AccCalculateInfo CalculateInfo;
        private System.Windows.Forms.ToolStripSeparator EditItemEditTotalMoneySeparator;
        private System.Windows.Forms.ToolStripMenuItem EditItemReflectTotalMoney;
        private System.Windows.Forms.ToolStripMenuItem EditItemReflectTotalMoneyAll;
        private System.Windows.Forms.ToolStripSeparator SettingItemMonthlySeparator;
        private System.Windows.Forms.ToolStripSeparator SettingItemAutoReflectSeparator;

        private TormetoCommandManager CommandManager;
        private TormetoCommandItem CommandPrint;
        private TormetoCommandItem CommandClose;
        private TormetoCommandItem CommandRefresh;
        private TormetoCommandItem CommandCut;
        private TormetoCommandItem CommandCopy;
        private TormetoCommandItem CommandPaste;
        private TormetoCommandItem CommandRowCopy;
        private TormetoCommandItem CommandAll;
        private TormetoCommandItem CommandReference;
        private TormetoCommandItem CommandActiveMenu;
        private TormetoCommandItem CommandHelpContents;
        private TormetoCommandItem CommandHelpSearch;
        private TormetoCommandItem CommandHelpKeyword;

        private System.Windows.Forms.ToolStripSeparator EditItemReferenceSeparator;
        private System.Windows.Forms.ToolStripMenuItem EditItemReference;

        private TormetoCommandItem CommandReflectTotalMoney;
        private TormetoCommandItem CommandReflectTotalMoneyAll;
        private TormetoCommandItem CommandVerticalMovement;
        private TormetoCommandItem CommandHorizontalMovement;
        private TormetoCommandItem CommandMonthly;
        private TormetoCommandItem CommandPeriod1;
        private TormetoCommandItem CommandPeriod2;
        private TormetoCommandItem CommandPeriod3;
        private TormetoCommandItem CommandSpread;
        private TormetoCommandItem CommandSkip;
        private TormetoCommandItem CommandSpreadAll;
        private TormetoCommandItem CommandSkipAll;

        private System.Windows.Forms.ToolStripMenuItem FileItemSave;
        private System.Windows.Forms.ToolStripSeparator FileItemPrintSeparator;
        private TormetoCommandItem CommandSave;
        private TormetoFunctionCommand FunctionHelp;
        private TormetoFunctionCommand FunctionReference;
        private TormetoFunctionCommand FunctionPrint;
        private TormetoFunctionCommand FunctionClose;
        private TormetoFunctionCommand FunctionSave;
        private TormetoFunctionCommand FunctionActiveMenu;
        private System.Windows.Forms.ToolStripSeparator ToolItemSaveSeparator;
        private System.Windows.Forms.ToolStripButton ToolItemSave;
        private System.Windows.Forms.ToolStripSeparator ToolItemReflectSeparator;
        private System.Windows.Forms.ToolStripButton ToolItemReflectTotalManey;
        private System.Windows.Forms.ToolStripSeparator ToolItemTotalSeparator;
        private System.Windows.Forms.ToolStripButton ToolItemTotal;
        private System.Windows.Forms.ContextMenuStrip ContextMenuMain;
        private System.Windows.Forms.ToolStripMenuItem ContextItemRowCopy;
        private System.Windows.Forms.ToolStripMenuItem ContextItemAll;
        private System.Windows.Forms.ToolStripSeparator ContextItemTotalSeparator1;
        private System.Windows.Forms.ToolStripMenuItem ContextItemTotal;
        private System.Windows.Forms.ToolStripSeparator ContextReflectTotalMoneySeparator;
        private System.Windows.Forms.ToolStripMenuItem ContextReflectTotalMoney;
        private System.Windows.Forms.ToolStripMenuItem ContextReflectTotalMoneyAll;
        private TormetoFunctionCommand FunctionTotal;
        private TormetoPanel PanelCondition;
        private TormetoLabel LabelDummy;

        private TormetoCommandItem CommandPastCompTerm;
        private TormetoCommandItem CommandCalculateFromDataArea;
        private TormetoCommandItem CommandBegin;
        private System.Windows.Forms.ToolStripMenuItem EditItemTotal;

        private System.Windows.Forms.ToolStripSeparator EditItemPastCompTermSeparator;
        private System.Windows.Forms.ToolStripMenuItem SettingItemMoveDirection;
        private System.Windows.Forms.ToolStripMenuItem SettingItemVerticalMovement;
        private System.Windows.Forms.ToolStripMenuItem SettingItemHorizontalMovement;
        private System.Windows.Forms.ToolStripMenuItem SettingItemJournalClass;
        private System.Windows.Forms.ToolStripMenuItem SettingItemBegin;
        private System.Windows.Forms.ToolStripMenuItem SettingItemMonthly;
        private System.Windows.Forms.ToolStripMenuItem SettingItemPeriod1;
        private System.Windows.Forms.ToolStripMenuItem SettingItemPeriod2;
        private System.Windows.Forms.ToolStripMenuItem SettingItemPeriod3;

        private System.Windows.Forms.ToolStripProgressBar StatusProgressBar;

        private AccHeaderLabel HeaderLabel;
        private System.Windows.Forms.ToolStripMenuItem EditItemPastCompTerm;
        private System.Windows.Forms.ToolStripSeparator SettingItemMoveDirectionSeparator;
        private System.Windows.Forms.ToolStripSeparator ToolItemJournalClassSeparator;
        private System.Windows.Forms.ToolStripDropDownButton ToolItemJournalClass;
        private System.Windows.Forms.ToolStripMenuItem ToolItemBegin;
        private System.Windows.Forms.ToolStripMenuItem ToolItemMonthly;
        private System.Windows.Forms.ToolStripMenuItem ToolItemPeriod1;
        private System.Windows.Forms.ToolStripMenuItem ToolItemPeriod2;
        private System.Windows.Forms.ToolStripMenuItem ToolItemPeriod3;
        private TormetoCommandItem CommandTotal;
        private TormetoCommandItem CommandAutoReflect;
        private System.Windows.Forms.ToolStripMenuItem EditItemAutoReflect;
        private AccLabeledCodeSetting LabeledCodeSettingMgrBu;

        private TORMETO.Controls.TormetoCommandItem CommandDelete;
        private System.Windows.Forms.ToolStripSeparator ToolItemDeleteSeparator;
        private System.Windows.Forms.ToolStripButton ToolItemDelete;
        private System.Windows.Forms.ToolStripSeparator EditItemDeleteSeparator;
        private System.Windows.Forms.ToolStripMenuItem EditItemDelete;
        private TORMETO.Controls.TormetoFunctionCommand FunctionDelete;

        /// <summary>
        /// 必要なデザイナ変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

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

        #region コントロール定義
        /// <summary>
        /// デザイナ サポートに必要なメソッドです。<br/>
        /// このメソッドの内容をコード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
            this.FunctionBar = new TORMETO.Controls.TormetoFunctionBar();
            this.FunctionHelp = new TORMETO.Controls.TormetoFunctionCommand();
            this.FunctionTotal = new TORMETO.Controls.TormetoFunctionCommand();
            this.FunctionReference = new TORMETO.Controls.TormetoFunctionCommand();
            this.FunctionPrint = new TORMETO.Controls.TormetoFunctionCommand();
            this.FunctionClose = new TORMETO.Controls.TormetoFunctionCommand();
            this.FunctionSave = new TORMETO.Controls.TormetoFunctionCommand();
            this.FunctionActiveMenu = new TORMETO.Controls.TormetoFunctionCommand();
            this.FunctionDelete = new TORMETO.Controls.TormetoFunctionCommand();
            this.StatusBar = new System.Windows.Forms.StatusStrip();
            this.StatusGuideText = new System.Windows.Forms.ToolStripStatusLabel();
            this.StatusProgressBar = new System.Windows.Forms.ToolStripProgressBar();
            this.ToolBar = new System.Windows.Forms.ToolStrip();
            this.ToolItemClose = new System.Windows.Forms.ToolStripButton();
            this.ToolItemSaveSeparator = new System.Windows.Forms.ToolStripSeparator();
            this.ToolItemSave = new System.Windows.Forms.ToolStripButton();
            this.ToolItemPrintSeparator = new System.Windows.Forms.ToolStripSeparator();
            this.ToolItemPrint = new System.Windows.Forms.ToolStripButton();
            this.ToolItemTotalSeparator = new System.Windows.Forms.ToolStripSeparator();
            this.ToolItemTotal = new System.Windows.Forms.ToolStripButton();
            this.ToolItemDeleteSeparator = new System.Windows.Forms.ToolStripSeparator();
            this.ToolItemDelete = new System.Windows.Forms.ToolStripButton();
            this.ToolItemReflectSeparator = new System.Windows.Forms.ToolStripSeparator();
            this.ToolItemReflectTotalManey = new System.Windows.Forms.ToolStripButton();
            this.ToolItemJournalClassSeparator = new System.Windows.Forms.ToolStripSeparator();
            this.ToolItemJournalClass = new System.Windows.Forms.ToolStripDropDownButton();
            this.ToolItemBegin = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolItemMonthly = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolItemPeriod1 = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolItemPeriod2 = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolItemPeriod3 = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolItemHelpSeparator = new System.Windows.Forms.ToolStripSeparator();
            this.ToolItemHelp = new System.Windows.Forms.ToolStripButton();
            this.MainMenu = new System.Windows.Forms.MenuStrip();
            this.FileMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.FileItemSave = new System.Windows.Forms.ToolStripMenuItem();
            this.FileItemPrintSeparator = new System.Windows.Forms.ToolStripSeparator();
            this.FileItemPrint = new System.Windows.Forms.ToolStripMenuItem();
            this.FileItemCloseSeparator = new System.Windows.Forms.ToolStripSeparator();
            this.FileItemClose = new System.Windows.Forms.ToolStripMenuItem();
            this.EditMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.EditItemTotal = new System.Windows.Forms.ToolStripMenuItem();
            this.EditItemDeleteSeparator = new System.Windows.Forms.ToolStripSeparator();
            this.EditItemDelete = new System.Windows.Forms.ToolStripMenuItem();
            this.EditItemPastCompTermSeparator = new System.Windows.Forms.ToolStripSeparator();
            this.EditItemCalculateFromDataArea = new System.Windows.Forms.ToolStripMenuItem();
            this.EditItemCutSeparator = new System.Windows.Forms.ToolStripSeparator();
            this.EditItemCut = new System.Windows.Forms.ToolStripMenuItem();
            this.EditItemCopy = new System.Windows.Forms.ToolStripMenuItem();
            this.EditItemPaste = new System.Windows.Forms.ToolStripMenuItem();
            this.EditItemRowCopySeparator = new System.Windows.Forms.ToolStripSeparator();
            this.EditItemRowCopy = new System.Windows.Forms.ToolStripMenuItem();
            this.EditItemAll = new System.Windows.Forms.ToolStripMenuItem();
            this.EditItemEditTotalMoneySeparator = new System.Windows.Forms.ToolStripSeparator();
            this.EditItemReflectTotalMoney = new System.Windows.Forms.ToolStripMenuItem();
            this.EditItemReflectTotalMoneyAll = new System.Windows.Forms.ToolStripMenuItem();
            this.EditItemReferenceSeparator = new System.Windows.Forms.ToolStripSeparator();
            this.EditItemReference = new System.Windows.Forms.ToolStripMenuItem();
            this.SettingMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.EditItemPastCompTerm = new System.Windows.Forms.ToolStripMenuItem();
            this.SettingItemMoveDirectionSeparator = new System.Windows.Forms.ToolStripSeparator();
            this.SettingItemMoveDirection = new System.Windows.Forms.ToolStripMenuItem();
            this.SettingItemVerticalMovement = new System.Windows.Forms.ToolStripMenuItem();
            this.SettingItemHorizontalMovement = new System.Windows.Forms.ToolStripMenuItem();
            this.SettingItemMonthlySeparator = new System.Windows.Forms.ToolStripSeparator();
            this.SettingItemJournalClass = new System.Windows.Forms.ToolStripMenuItem();
            this.SettingItemBegin = new System.Windows.Forms.ToolStripMenuItem();
            this.SettingItemMonthly = new System.Windows.Forms.ToolStripMenuItem();
            this.SettingItemPeriod1 = new System.Windows.Forms.ToolStripMenuItem();
            this.SettingItemPeriod2 = new System.Windows.Forms.ToolStripMenuItem();
            this.SettingItemPeriod3 = new System.Windows.Forms.ToolStripMenuItem();
            this.SettingItemAutoReflectSeparator = new System.Windows.Forms.ToolStripSeparator();
            this.EditItemAutoReflect = new System.Windows.Forms.ToolStripMenuItem();
            this.ViewMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.ViewItemMenuActive = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
            this.ViewItemSpread = new System.Windows.Forms.ToolStripMenuItem();
            this.ViewItemSkip = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator7 = new System.Windows.Forms.ToolStripSeparator();
            this.ViewItemSpreadAll = new System.Windows.Forms.ToolStripMenuItem();
            this.ViewItemSkipAll = new System.Windows.Forms.ToolStripMenuItem();
            this.HelpMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.HelpItemContents = new System.Windows.Forms.ToolStripMenuItem();
            this.HelpItemSearch = new System.Windows.Forms.ToolStripMenuItem();
            this.HelpItemKeyword = new System.Windows.Forms.ToolStripMenuItem();
            this.PanelMain = new TORMETO.Controls.TormetoPanel();
            this.TreeTable = new AccTreeTable();
            this.ContextMenuMain = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.ContextItemRowCopy = new System.Windows.Forms.ToolStripMenuItem();
            this.ContextItemAll = new System.Windows.Forms.ToolStripMenuItem();
            this.ContextItemTotalSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.ContextItemTotal = new System.Windows.Forms.ToolStripMenuItem();
            this.ContextReflectTotalMoneySeparator = new System.Windows.Forms.ToolStripSeparator();
            this.ContextReflectTotalMoney = new System.Windows.Forms.ToolStripMenuItem();
            this.ContextReflectTotalMoneyAll = new System.Windows.Forms.ToolStripMenuItem();
            this.PanelCondition = new TORMETO.Controls.TormetoPanel();
            this.FlowLayoutPanel = new TORMETO.Controls.TormetoFlowLayoutPanel();
            this.LabeledCodeSettingMgrBu = new AccLabeledCodeSetting();
            this.ComboBoxNumber = new TORMETO.Controls.TormetoLabeledComboBox();
            this.LabelDummy = new TORMETO.Controls.TormetoLabel();
            this.ButtonTotal = new TORMETO.Controls.TormetoButton();
            this.CalculateInfo = new AccCalculateInfo();
            this.CommandManager = new TORMETO.Controls.TormetoCommandManager(this.components);
            this.CommandHelpContents = new TORMETO.Controls.TormetoCommandItem();
            this.CommandRefresh = new TORMETO.Controls.TormetoCommandItem();
            this.CommandReference = new TORMETO.Controls.TormetoCommandItem();
            this.CommandPrint = new TORMETO.Controls.TormetoCommandItem();
            this.CommandClose = new TORMETO.Controls.TormetoCommandItem();
            this.CommandSave = new TORMETO.Controls.TormetoCommandItem();
            this.CommandActiveMenu = new TORMETO.Controls.TormetoCommandItem();
            this.CommandDelete = new TORMETO.Controls.TormetoCommandItem();
            this.CommandReflectTotalMoney = new TORMETO.Controls.TormetoCommandItem();
            this.CommandBegin = new TORMETO.Controls.TormetoCommandItem();
            this.CommandMonthly = new TORMETO.Controls.TormetoCommandItem();
            this.CommandPeriod1 = new TORMETO.Controls.TormetoCommandItem();
            this.CommandPeriod2 = new TORMETO.Controls.TormetoCommandItem();
            this.CommandPeriod3 = new TORMETO.Controls.TormetoCommandItem();
            this.CommandCalculateFromDataArea = new TORMETO.Controls.TormetoCommandItem();
            this.CommandCut = new TORMETO.Controls.TormetoCommandItem();
            this.CommandCopy = new TORMETO.Controls.TormetoCommandItem();
            this.CommandPaste = new TORMETO.Controls.TormetoCommandItem();
            this.CommandRowCopy = new TORMETO.Controls.TormetoCommandItem();
            this.CommandAll = new TORMETO.Controls.TormetoCommandItem();
            this.CommandReflectTotalMoneyAll = new TORMETO.Controls.TormetoCommandItem();
            this.CommandPastCompTerm = new TORMETO.Controls.TormetoCommandItem();
            this.CommandVerticalMovement = new TORMETO.Controls.TormetoCommandItem();
            this.CommandHorizontalMovement = new TORMETO.Controls.TormetoCommandItem();
            this.CommandAutoReflect = new TORMETO.Controls.TormetoCommandItem();
            this.CommandSpread = new TORMETO.Controls.TormetoCommandItem();
            this.CommandSkip = new TORMETO.Controls.TormetoCommandItem();
            this.CommandSpreadAll = new TORMETO.Controls.TormetoCommandItem();
            this.CommandSkipAll = new TORMETO.Controls.TormetoCommandItem();
            this.CommandHelpSearch = new TORMETO.Controls.TormetoCommandItem();
            this.CommandHelpKeyword = new TORMETO.Controls.TormetoCommandItem();
            this.CommandTotal = new TORMETO.Controls.TormetoCommandItem();
            this.HeaderLabel = new AccHeaderLabel();
            this.StatusBar.SuspendLayout();
            this.ToolBar.SuspendLayout();
            this.MainMenu.SuspendLayout();
            this.PanelMain.SuspendLayout();
            this.ContextMenuMain.SuspendLayout();
            this.PanelCondition.SuspendLayout();
            this.FlowLayoutPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.CalculateInfo)).BeginInit();
            this.SuspendLayout();
            // 
            // FunctionBar
            // 
            this.FunctionBar.Commands.AddRange(new TORMETO.Controls.TormetoFunctionCommand[] {
            this.FunctionHelp,
            this.FunctionTotal,
            this.FunctionReference,
            this.FunctionPrint,
            this.FunctionClose,
            this.FunctionSave,
            this.FunctionActiveMenu,
            this.FunctionDelete});
            this.FunctionBar.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.FunctionBar.Location = new System.Drawing.Point(0, 478);
            this.FunctionBar.Name = "FunctionBar";
            this.FunctionBar.Size = new System.Drawing.Size(844, 24);
            this.FunctionBar.TabIndex = 14;
            this.FunctionBar.TabStop = false;
            // 
            // FunctionHelp
            // 
            this.CommandManager.SetCommandItem(this.FunctionHelp, this.CommandHelpContents);
            this.FunctionHelp.Tag = null;
            this.FunctionHelp.Text = "ﾍﾙﾌﾟ";
            // 
            // FunctionTotal
            // 
            this.CommandManager.SetCommandItem(this.FunctionTotal, this.CommandRefresh);
            this.FunctionTotal.FunctionKey = TORMETO.Controls.FunctionKey.F5;
            this.FunctionTotal.Tag = null;
            this.FunctionTotal.Text = "最新";
            // 
            // FunctionReference
            // 
            this.CommandManager.SetCommandItem(this.FunctionReference, this.CommandReference);
            this.FunctionReference.Enabled = false;
            this.FunctionReference.FunctionKey = TORMETO.Controls.FunctionKey.F8;
            this.FunctionReference.Tag = null;
            this.FunctionReference.Text = "参照";
            // 
            // FunctionPrint
            // 
            this.CommandManager.SetCommandItem(this.FunctionPrint, this.CommandPrint);
            this.FunctionPrint.FunctionKey = TORMETO.Controls.FunctionKey.F9;
            this.FunctionPrint.Tag = null;
            this.FunctionPrint.Text = "印刷等";
            // 
            // FunctionClose
            // 
            this.CommandManager.SetCommandItem(this.FunctionClose, this.CommandClose);
            this.FunctionClose.FunctionKey = TORMETO.Controls.FunctionKey.F12;
            this.FunctionClose.Tag = null;
            this.FunctionClose.Text = "閉じる";
            // 
            // FunctionSave
            // 
            this.CommandManager.SetCommandItem(this.FunctionSave, this.CommandSave);
            this.FunctionSave.Enabled = false;
            this.FunctionSave.FunctionKey = TORMETO.Controls.FunctionKey.F12;
            this.FunctionSave.Tag = null;
            this.FunctionSave.Text = "登録";
            // 
            // FunctionActiveMenu
            // 
            this.CommandManager.SetCommandItem(this.FunctionActiveMenu, this.CommandActiveMenu);
            this.FunctionActiveMenu.FunctionKey = TORMETO.Controls.FunctionKey.F4;
            this.FunctionActiveMenu.ModifierKeys = TORMETO.Controls.FunctionModifierKeys.Shift;
            this.FunctionActiveMenu.Tag = null;
            this.FunctionActiveMenu.Text = "ﾒﾆｭｰ";
            // 
            // FunctionDelete
            // 
            this.CommandManager.SetCommandItem(this.FunctionDelete, this.CommandDelete);
            this.FunctionDelete.FunctionKey = TORMETO.Controls.FunctionKey.F6;
            this.FunctionDelete.ModifierKeys = TORMETO.Controls.FunctionModifierKeys.Shift;
            this.FunctionDelete.Tag = null;
            this.FunctionDelete.Text = "全部削除";
            // 
            // StatusBar
            // 
            this.StatusBar.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.StatusGuideText,
            this.StatusProgressBar});
            this.StatusBar.Location = new System.Drawing.Point(0, 502);
            this.StatusBar.Name = "StatusBar";
            this.StatusBar.Size = new System.Drawing.Size(844, 22);
            this.StatusBar.TabIndex = 13;
            this.StatusBar.Text = "statusStrip1";
            // 
            // StatusGuideText
            // 
            this.CommandManager.SetCommandItem(this.StatusGuideText, null);
            this.StatusGuideText.Name = "StatusGuideText";
            this.StatusGuideText.Size = new System.Drawing.Size(829, 17);
            this.StatusGuideText.Spring = true;
            this.StatusGuideText.Text = " ";
            this.StatusGuideText.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // StatusProgressBar
            // 
            this.CommandManager.SetCommandItem(this.StatusProgressBar, null);
            this.StatusProgressBar.Name = "StatusProgressBar";
            this.StatusProgressBar.Size = new System.Drawing.Size(100, 17);
            this.StatusProgressBar.Visible = false;
            // 
            // ToolBar
            // 
            this.ToolBar.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ToolItemClose,
            this.ToolItemSaveSeparator,
            this.ToolItemSave,
            this.ToolItemPrintSeparator,
            this.ToolItemPrint,
            this.ToolItemTotalSeparator,
            this.ToolItemTotal,
            this.ToolItemDeleteSeparator,
            this.ToolItemDelete,
            this.ToolItemReflectSeparator,
            this.ToolItemReflectTotalManey,
            this.ToolItemJournalClassSeparator,
            this.ToolItemJournalClass,
            this.ToolItemHelpSeparator,
            this.ToolItemHelp});
            this.ToolBar.Location = new System.Drawing.Point(0, 24);
            this.ToolBar.Name = "ToolBar";
            this.ToolBar.Size = new System.Drawing.Size(844, 42);
            this.ToolBar.TabIndex = 12;
            this.ToolBar.Text = "toolStrip1";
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
            // ToolItemSaveSeparator
            // 
            this.CommandManager.SetCommandItem(this.ToolItemSaveSeparator, null);
            this.ToolItemSaveSeparator.Name = "ToolItemSaveSeparator";
            this.ToolItemSaveSeparator.Size = new System.Drawing.Size(6, 42);
            // 
            // ToolItemSave
            // 
            this.CommandManager.SetCommandItem(this.ToolItemSave, this.CommandSave);
            this.ToolItemSave.Enabled = false;
            this.ToolItemSave.Image = global::TORMETO.Acc.Client.Journal.Properties.Resources.File_登録;
            this.ToolItemSave.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.ToolItemSave.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.ToolItemSave.Name = "ToolItemSave";
            this.ToolItemSave.Size = new System.Drawing.Size(35, 39);
            this.ToolItemSave.Text = "登録";
            this.ToolItemSave.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            // 
            // ToolItemPrintSeparator
            // 
            this.CommandManager.SetCommandItem(this.ToolItemPrintSeparator, null);
            this.ToolItemPrintSeparator.Name = "ToolItemPrintSeparator";
            this.ToolItemPrintSeparator.Size = new System.Drawing.Size(6, 42);
            // 
            // ToolItemPrint
            // 
            this.CommandManager.SetCommandItem(this.ToolItemPrint, this.CommandPrint);
            this.ToolItemPrint.Image = global::TORMETO.Acc.Client.Journal.Properties.Resources.Print_印刷;
            this.ToolItemPrint.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.ToolItemPrint.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.ToolItemPrint.Name = "ToolItemPrint";
            this.ToolItemPrint.Size = new System.Drawing.Size(47, 39);
            this.ToolItemPrint.Text = "印刷等";
            this.ToolItemPrint.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            // 
            // ToolItemTotalSeparator
            // 
            this.CommandManager.SetCommandItem(this.ToolItemTotalSeparator, null);
            this.ToolItemTotalSeparator.Name = "ToolItemTotalSeparator";
            this.ToolItemTotalSeparator.Size = new System.Drawing.Size(6, 42);
            // 
            // ToolItemTotal
            // 
            this.CommandManager.SetCommandItem(this.ToolItemTotal, this.CommandRefresh);
            this.ToolItemTotal.Image = global::TORMETO.Acc.Client.Journal.Properties.Resources.Edit_最新;
            this.ToolItemTotal.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.ToolItemTotal.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.ToolItemTotal.Name = "ToolItemTotal";
            this.ToolItemTotal.Size = new System.Drawing.Size(35, 39);
            this.ToolItemTotal.Text = "最新";
            this.ToolItemTotal.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            // 
            // ToolItemDeleteSeparator
            // 
            this.CommandManager.SetCommandItem(this.ToolItemDeleteSeparator, null);
            this.ToolItemDeleteSeparator.Name = "ToolItemDeleteSeparator";
            this.ToolItemDeleteSeparator.Size = new System.Drawing.Size(6, 42);
            // 
            // ToolItemDelete
            // 
            this.CommandManager.SetCommandItem(this.ToolItemDelete, this.CommandDelete);
            this.ToolItemDelete.Image = global::TORMETO.Acc.Client.Journal.Properties.Resources.File_削除;
            this.ToolItemDelete.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.ToolItemDelete.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.ToolItemDelete.Name = "ToolItemDelete";
            this.ToolItemDelete.Size = new System.Drawing.Size(59, 39);
            this.ToolItemDelete.Text = "全部削除";
            this.ToolItemDelete.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            // 
            // ToolItemReflectSeparator
            // 
            this.CommandManager.SetCommandItem(this.ToolItemReflectSeparator, null);
            this.ToolItemReflectSeparator.Name = "ToolItemReflectSeparator";
            this.ToolItemReflectSeparator.Size = new System.Drawing.Size(6, 42);
            // 
            // ToolItemReflectTotalManey
            // 
            this.CommandManager.SetCommandItem(this.ToolItemReflectTotalManey, this.CommandReflectTotalMoney);
            this.ToolItemReflectTotalManey.Image = global::TORMETO.Acc.Client.Journal.Properties.Resources.Calc_転送;
            this.ToolItemReflectTotalManey.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.ToolItemReflectTotalManey.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.ToolItemReflectTotalManey.Name = "ToolItemReflectTotalManey";
            this.ToolItemReflectTotalManey.Size = new System.Drawing.Size(59, 39);
            this.ToolItemReflectTotalManey.Text = "金額反映";
            this.ToolItemReflectTotalManey.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.ToolItemReflectTotalManey.ToolTipText = "合計金額の反映";
            // 
            // ToolItemJournalClassSeparator
            // 
            this.CommandManager.SetCommandItem(this.ToolItemJournalClassSeparator, null);
            this.ToolItemJournalClassSeparator.Name = "ToolItemJournalClassSeparator";
            this.ToolItemJournalClassSeparator.Size = new System.Drawing.Size(6, 42);
            // 
            // ToolItemJournalClass
            // 
            this.CommandManager.SetCommandItem(this.ToolItemJournalClass, null);
            this.ToolItemJournalClass.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ToolItemBegin,
            this.ToolItemMonthly,
            this.ToolItemPeriod1,
            this.ToolItemPeriod2,
            this.ToolItemPeriod3});
            this.ToolItemJournalClass.Image = ((System.Drawing.Image)(resources.GetObject("ToolItemJournalClass.Image")));
            this.ToolItemJournalClass.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.ToolItemJournalClass.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.ToolItemJournalClass.Name = "ToolItemJournalClass";
            this.ToolItemJournalClass.Size = new System.Drawing.Size(68, 39);
            this.ToolItemJournalClass.Text = "仕訳区分";
            this.ToolItemJournalClass.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            // 
            // ToolItemBegin
            // 
            this.CommandManager.SetCommandItem(this.ToolItemBegin, this.CommandBegin);
            this.ToolItemBegin.Image = global::TORMETO.Acc.Client.Journal.Properties.Resources.Acc_月初;
            this.ToolItemBegin.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.ToolItemBegin.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.ToolItemBegin.Name = "ToolItemBegin";
            this.ToolItemBegin.Size = new System.Drawing.Size(150, 26);
            this.ToolItemBegin.Text = "月初仕訳";
            // 
            // ToolItemMonthly
            // 
            this.ToolItemMonthly.Checked = true;
            this.ToolItemMonthly.CheckState = System.Windows.Forms.CheckState.Checked;
            this.CommandManager.SetCommandItem(this.ToolItemMonthly, this.CommandMonthly);
            this.ToolItemMonthly.Image = global::TORMETO.Acc.Client.Journal.Properties.Resources.Acc_月次;
            this.ToolItemMonthly.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.ToolItemMonthly.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.ToolItemMonthly.Name = "ToolItemMonthly";
            this.ToolItemMonthly.Size = new System.Drawing.Size(150, 26);
            this.ToolItemMonthly.Text = "月次仕訳";
            // 
            // ToolItemPeriod1
            // 
            this.CommandManager.SetCommandItem(this.ToolItemPeriod1, this.CommandPeriod1);
            this.ToolItemPeriod1.Image = global::TORMETO.Acc.Client.Journal.Properties.Resources.Acc_決算1;
            this.ToolItemPeriod1.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.ToolItemPeriod1.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.ToolItemPeriod1.Name = "ToolItemPeriod1";
            this.ToolItemPeriod1.Size = new System.Drawing.Size(150, 26);
            this.ToolItemPeriod1.Text = "決算整理１次";
            // 
            // ToolItemPeriod2
            // 
            this.CommandManager.SetCommandItem(this.ToolItemPeriod2, this.CommandPeriod2);
            this.ToolItemPeriod2.Image = global::TORMETO.Acc.Client.Journal.Properties.Resources.Acc_決算2;
            this.ToolItemPeriod2.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.ToolItemPeriod2.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.ToolItemPeriod2.Name = "ToolItemPeriod2";
            this.ToolItemPeriod2.Size = new System.Drawing.Size(150, 26);
            this.ToolItemPeriod2.Text = "決算整理２次";
            // 
            // ToolItemPeriod3
            // 
            this.CommandManager.SetCommandItem(this.ToolItemPeriod3, this.CommandPeriod3);
            this.ToolItemPeriod3.Image = global::TORMETO.Acc.Client.Journal.Properties.Resources.Acc_決算3;
            this.ToolItemPeriod3.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.ToolItemPeriod3.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.ToolItemPeriod3.Name = "ToolItemPeriod3";
            this.ToolItemPeriod3.Size = new System.Drawing.Size(150, 26);
            this.ToolItemPeriod3.Text = "決算整理３次";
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
            this.MainMenu.Size = new System.Drawing.Size(844, 24);
            this.MainMenu.TabIndex = 11;
            this.MainMenu.Text = "menuStrip1";
            // 
            // FileMenu
            // 
            this.CommandManager.SetCommandItem(this.FileMenu, null);
            this.FileMenu.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.FileItemSave,
            this.FileItemPrintSeparator,
            this.FileItemPrint,
            this.FileItemCloseSeparator,
            this.FileItemClose});
            this.FileMenu.Name = "FileMenu";
            this.FileMenu.Size = new System.Drawing.Size(67, 20);
            this.FileMenu.Text = "ファイル(&F)";
            // 
            // FileItemSave
            // 
            this.CommandManager.SetCommandItem(this.FileItemSave, this.CommandSave);
            this.FileItemSave.Enabled = false;
            this.FileItemSave.Name = "FileItemSave";
            this.FileItemSave.ShortcutKeys = System.Windows.Forms.Keys.F12;
            this.FileItemSave.Size = new System.Drawing.Size(153, 22);
            this.FileItemSave.Text = "登録(&S)";
            // 
            // FileItemPrintSeparator
            // 
            this.CommandManager.SetCommandItem(this.FileItemPrintSeparator, null);
            this.FileItemPrintSeparator.Name = "FileItemPrintSeparator";
            this.FileItemPrintSeparator.Size = new System.Drawing.Size(150, 6);
            // 
            // FileItemPrint
            // 
            this.CommandManager.SetCommandItem(this.FileItemPrint, this.CommandPrint);
            this.FileItemPrint.Name = "FileItemPrint";
            this.FileItemPrint.ShortcutKeys = System.Windows.Forms.Keys.F9;
            this.FileItemPrint.Size = new System.Drawing.Size(153, 22);
            this.FileItemPrint.Text = "印刷等(&P)...";
            // 
            // FileItemCloseSeparator
            // 
            this.CommandManager.SetCommandItem(this.FileItemCloseSeparator, null);
            this.FileItemCloseSeparator.Name = "FileItemCloseSeparator";
            this.FileItemCloseSeparator.Size = new System.Drawing.Size(150, 6);
            // 
            // FileItemClose
            // 
            this.CommandManager.SetCommandItem(this.FileItemClose, this.CommandClose);
            this.FileItemClose.Name = "FileItemClose";
            this.FileItemClose.Size = new System.Drawing.Size(153, 22);
            this.FileItemClose.Text = "閉じる(&X)";
            // 
            // EditMenu
            // 
            this.CommandManager.SetCommandItem(this.EditMenu, null);
            this.EditMenu.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.EditItemTotal,
            this.EditItemDeleteSeparator,
            this.EditItemDelete,
            this.EditItemPastCompTermSeparator,
            this.EditItemCalculateFromDataArea,
            this.EditItemCutSeparator,
            this.EditItemCut,
            this.EditItemCopy,
            this.EditItemPaste,
            this.EditItemRowCopySeparator,
            this.EditItemRowCopy,
            this.EditItemAll,
            this.EditItemEditTotalMoneySeparator,
            this.EditItemReflectTotalMoney,
            this.EditItemReflectTotalMoneyAll,
            this.EditItemReferenceSeparator,
            this.EditItemReference});
            this.EditMenu.Name = "EditMenu";
            this.EditMenu.Size = new System.Drawing.Size(57, 20);
            this.EditMenu.Text = "編集(&E)";
            // 
            // EditItemTotal
            // 
            this.CommandManager.SetCommandItem(this.EditItemTotal, this.CommandRefresh);
            this.EditItemTotal.Name = "EditItemTotal";
            this.EditItemTotal.ShortcutKeys = System.Windows.Forms.Keys.F5;
            this.EditItemTotal.Size = new System.Drawing.Size(200, 22);
            this.EditItemTotal.Text = "最新の情報に更新(&R)";
            // 
            // EditItemDeleteSeparator
            // 
            this.CommandManager.SetCommandItem(this.EditItemDeleteSeparator, null);
            this.EditItemDeleteSeparator.Name = "EditItemDeleteSeparator";
            this.EditItemDeleteSeparator.Size = new System.Drawing.Size(197, 6);
            // 
            // EditItemDelete
            // 
            this.CommandManager.SetCommandItem(this.EditItemDelete, this.CommandDelete);
            this.EditItemDelete.Name = "EditItemDelete";
            this.EditItemDelete.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Shift | System.Windows.Forms.Keys.F6)));
            this.EditItemDelete.Size = new System.Drawing.Size(200, 22);
            this.EditItemDelete.Text = "全部削除(&D)";
            // 
            // EditItemPastCompTermSeparator
            // 
            this.CommandManager.SetCommandItem(this.EditItemPastCompTermSeparator, null);
            this.EditItemPastCompTermSeparator.Name = "EditItemPastCompTermSeparator";
            this.EditItemPastCompTermSeparator.Size = new System.Drawing.Size(197, 6);
            // 
            // EditItemCalculateFromDataArea
            // 
            this.CommandManager.SetCommandItem(this.EditItemCalculateFromDataArea, this.CommandCalculateFromDataArea);
            this.EditItemCalculateFromDataArea.Name = "EditItemCalculateFromDataArea";
            this.EditItemCalculateFromDataArea.Size = new System.Drawing.Size(200, 22);
            this.EditItemCalculateFromDataArea.Text = "データ領域から再集計(&J)...";
            // 
            // EditItemCutSeparator
            // 
            this.CommandManager.SetCommandItem(this.EditItemCutSeparator, null);
            this.EditItemCutSeparator.Name = "EditItemCutSeparator";
            this.EditItemCutSeparator.Size = new System.Drawing.Size(197, 6);
            // 
            // EditItemCut
            // 
            this.CommandManager.SetCommandItem(this.EditItemCut, this.CommandCut);
            this.EditItemCut.Enabled = false;
            this.EditItemCut.Name = "EditItemCut";
            this.EditItemCut.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.X)));
            this.EditItemCut.Size = new System.Drawing.Size(200, 22);
            this.EditItemCut.Text = "切り取り(&T)";
            // 
            // EditItemCopy
            // 
            this.CommandManager.SetCommandItem(this.EditItemCopy, this.CommandCopy);
            this.EditItemCopy.Enabled = false;
            this.EditItemCopy.Name = "EditItemCopy";
            this.EditItemCopy.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.C)));
            this.EditItemCopy.Size = new System.Drawing.Size(200, 22);
            this.EditItemCopy.Text = "コピー(&C)";
            // 
            // EditItemPaste
            // 
            this.CommandManager.SetCommandItem(this.EditItemPaste, this.CommandPaste);
            this.EditItemPaste.Enabled = false;
            this.EditItemPaste.Name = "EditItemPaste";
            this.EditItemPaste.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.V)));
            this.EditItemPaste.Size = new System.Drawing.Size(200, 22);
            this.EditItemPaste.Text = "貼り付け(&P)";
            // 
            // EditItemRowCopySeparator
            // 
            this.CommandManager.SetCommandItem(this.EditItemRowCopySeparator, null);
            this.EditItemRowCopySeparator.Name = "EditItemRowCopySeparator";
            this.EditItemRowCopySeparator.Size = new System.Drawing.Size(197, 6);
            // 
            // EditItemRowCopy
            // 
            this.CommandManager.SetCommandItem(this.EditItemRowCopy, this.CommandRowCopy);
            this.EditItemRowCopy.Name = "EditItemRowCopy";
            this.EditItemRowCopy.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.G)));
            this.EditItemRowCopy.Size = new System.Drawing.Size(200, 22);
            this.EditItemRowCopy.Text = "行コピー(&G)";
            // 
            // EditItemAll
            // 
            this.CommandManager.SetCommandItem(this.EditItemAll, this.CommandAll);
            this.EditItemAll.Name = "EditItemAll";
            this.EditItemAll.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.A)));
            this.EditItemAll.Size = new System.Drawing.Size(200, 22);
            this.EditItemAll.Text = "すべて選択(&A)";
            // 
            // EditItemEditTotalMoneySeparator
            // 
            this.CommandManager.SetCommandItem(this.EditItemEditTotalMoneySeparator, null);
            this.EditItemEditTotalMoneySeparator.Name = "EditItemEditTotalMoneySeparator";
            this.EditItemEditTotalMoneySeparator.Size = new System.Drawing.Size(197, 6);
            // 
            // EditItemReflectTotalMoney
            // 
            this.CommandManager.SetCommandItem(this.EditItemReflectTotalMoney, this.CommandReflectTotalMoney);
            this.EditItemReflectTotalMoney.Name = "EditItemReflectTotalMoney";
            this.EditItemReflectTotalMoney.Size = new System.Drawing.Size(200, 22);
            this.EditItemReflectTotalMoney.Text = "合計金額の反映(&E)";
            // 
            // EditItemReflectTotalMoneyAll
            // 
            this.CommandManager.SetCommandItem(this.EditItemReflectTotalMoneyAll, this.CommandReflectTotalMoneyAll);
            this.EditItemReflectTotalMoneyAll.Name = "EditItemReflectTotalMoneyAll";
            this.EditItemReflectTotalMoneyAll.Size = new System.Drawing.Size(200, 22);
            this.EditItemReflectTotalMoneyAll.Text = "全合計金額の反映(&K)";
            // 
            // EditItemReferenceSeparator
            // 
            this.CommandManager.SetCommandItem(this.EditItemReferenceSeparator, null);
            this.EditItemReferenceSeparator.Name = "EditItemReferenceSeparator";
            this.EditItemReferenceSeparator.Size = new System.Drawing.Size(197, 6);
            // 
            // EditItemReference
            // 
            this.CommandManager.SetCommandItem(this.EditItemReference, this.CommandReference);
            this.EditItemReference.Enabled = false;
            this.EditItemReference.Name = "EditItemReference";
            this.EditItemReference.ShortcutKeys = System.Windows.Forms.Keys.F8;
            this.EditItemReference.Size = new System.Drawing.Size(200, 22);
            this.EditItemReference.Text = "参照(&U)...";
            // 
            // SettingMenu
            // 
            this.CommandManager.SetCommandItem(this.SettingMenu, null);
            this.SettingMenu.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.EditItemPastCompTerm,
            this.SettingItemMoveDirectionSeparator,
            this.SettingItemMoveDirection,
            this.SettingItemMonthlySeparator,
            this.SettingItemJournalClass,
            this.SettingItemAutoReflectSeparator,
            this.EditItemAutoReflect});
            this.SettingMenu.Name = "SettingMenu";
            this.SettingMenu.Size = new System.Drawing.Size(57, 20);
            this.SettingMenu.Text = "設定(&S)";
            // 
            // EditItemPastCompTerm
            // 
            this.CommandManager.SetCommandItem(this.EditItemPastCompTerm, this.CommandPastCompTerm);
            this.EditItemPastCompTerm.Name = "EditItemPastCompTerm";
            this.EditItemPastCompTerm.Size = new System.Drawing.Size(215, 22);
            this.EditItemPastCompTerm.Text = "過年度会計期間の設定(&S)...";
            // 
            // SettingItemMoveDirectionSeparator
            // 
            this.CommandManager.SetCommandItem(this.SettingItemMoveDirectionSeparator, null);
            this.SettingItemMoveDirectionSeparator.Name = "SettingItemMoveDirectionSeparator";
            this.SettingItemMoveDirectionSeparator.Size = new System.Drawing.Size(212, 6);
            // 
            // SettingItemMoveDirection
            // 
            this.CommandManager.SetCommandItem(this.SettingItemMoveDirection, null);
            this.SettingItemMoveDirection.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.SettingItemVerticalMovement,
            this.SettingItemHorizontalMovement});
            this.SettingItemMoveDirection.Name = "SettingItemMoveDirection";
            this.SettingItemMoveDirection.Size = new System.Drawing.Size(215, 22);
            this.SettingItemMoveDirection.Text = "移動方向(&A)";
            // 
            // SettingItemVerticalMovement
            // 
            this.CommandManager.SetCommandItem(this.SettingItemVerticalMovement, this.CommandVerticalMovement);
            this.SettingItemVerticalMovement.Name = "SettingItemVerticalMovement";
            this.SettingItemVerticalMovement.Size = new System.Drawing.Size(127, 22);
            this.SettingItemVerticalMovement.Text = "縦移動(&V)";
            // 
            // SettingItemHorizontalMovement
            // 
            this.SettingItemHorizontalMovement.Checked = true;
            this.SettingItemHorizontalMovement.CheckState = System.Windows.Forms.CheckState.Checked;
            this.CommandManager.SetCommandItem(this.SettingItemHorizontalMovement, this.CommandHorizontalMovement);
            this.SettingItemHorizontalMovement.Name = "SettingItemHorizontalMovement";
            this.SettingItemHorizontalMovement.Size = new System.Drawing.Size(127, 22);
            this.SettingItemHorizontalMovement.Text = "横移動(&H)";
            // 
            // SettingItemMonthlySeparator
            // 
            this.CommandManager.SetCommandItem(this.SettingItemMonthlySeparator, null);
            this.SettingItemMonthlySeparator.Name = "SettingItemMonthlySeparator";
            this.SettingItemMonthlySeparator.Size = new System.Drawing.Size(212, 6);
            // 
            // SettingItemJournalClass
            // 
            this.CommandManager.SetCommandItem(this.SettingItemJournalClass, null);
            this.SettingItemJournalClass.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.SettingItemBegin,
            this.SettingItemMonthly,
            this.SettingItemPeriod1,
            this.SettingItemPeriod2,
            this.SettingItemPeriod3});
            this.SettingItemJournalClass.Name = "SettingItemJournalClass";
            this.SettingItemJournalClass.Size = new System.Drawing.Size(215, 22);
            this.SettingItemJournalClass.Text = "仕訳区分(&J)";
            // 
            // SettingItemBegin
            // 
            this.CommandManager.SetCommandItem(this.SettingItemBegin, this.CommandBegin);
            this.SettingItemBegin.Name = "SettingItemBegin";
            this.SettingItemBegin.Size = new System.Drawing.Size(160, 22);
            this.SettingItemBegin.Text = "月初仕訳(&B)";
            // 
            // SettingItemMonthly
            // 
            this.SettingItemMonthly.Checked = true;
            this.SettingItemMonthly.CheckState = System.Windows.Forms.CheckState.Checked;
            this.CommandManager.SetCommandItem(this.SettingItemMonthly, this.CommandMonthly);
            this.SettingItemMonthly.Name = "SettingItemMonthly";
            this.SettingItemMonthly.Size = new System.Drawing.Size(160, 22);
            this.SettingItemMonthly.Text = "月次仕訳(&0)";
            // 
            // SettingItemPeriod1
            // 
            this.CommandManager.SetCommandItem(this.SettingItemPeriod1, this.CommandPeriod1);
            this.SettingItemPeriod1.Name = "SettingItemPeriod1";
            this.SettingItemPeriod1.Size = new System.Drawing.Size(160, 22);
            this.SettingItemPeriod1.Text = "決算整理１次(&1)";
            // 
            // SettingItemPeriod2
            // 
            this.CommandManager.SetCommandItem(this.SettingItemPeriod2, this.CommandPeriod2);
            this.SettingItemPeriod2.Name = "SettingItemPeriod2";
            this.SettingItemPeriod2.Size = new System.Drawing.Size(160, 22);
            this.SettingItemPeriod2.Text = "決算整理２次(&2)";
            // 
            // SettingItemPeriod3
            // 
            this.CommandManager.SetCommandItem(this.SettingItemPeriod3, this.CommandPeriod3);
            this.SettingItemPeriod3.Name = "SettingItemPeriod3";
            this.SettingItemPeriod3.Size = new System.Drawing.Size(160, 22);
            this.SettingItemPeriod3.Text = "決算整理３次(&3)";
            // 
            // SettingItemAutoReflectSeparator
            // 
            this.CommandManager.SetCommandItem(this.SettingItemAutoReflectSeparator, null);
            this.SettingItemAutoReflectSeparator.Name = "SettingItemAutoReflectSeparator";
            this.SettingItemAutoReflectSeparator.Size = new System.Drawing.Size(212, 6);
            // 
            // EditItemAutoReflect
            // 
            this.CommandManager.SetCommandItem(this.EditItemAutoReflect, this.CommandAutoReflect);
            this.EditItemAutoReflect.Name = "EditItemAutoReflect";
            this.EditItemAutoReflect.Size = new System.Drawing.Size(215, 22);
            this.EditItemAutoReflect.Text = "合計金額の自動反映(&U)";
            // 
            // ViewMenu
            // 
            this.CommandManager.SetCommandItem(this.ViewMenu, null);
            this.ViewMenu.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ViewItemMenuActive,
            this.toolStripSeparator6,
            this.ViewItemSpread,
            this.ViewItemSkip,
            this.toolStripSeparator7,
            this.ViewItemSpreadAll,
            this.ViewItemSkipAll});
            this.ViewMenu.Name = "ViewMenu";
            this.ViewMenu.Size = new System.Drawing.Size(58, 20);
            this.ViewMenu.Text = "表示(&V)";
            // 
            // ViewItemMenuActive
            // 
            this.CommandManager.SetCommandItem(this.ViewItemMenuActive, this.CommandActiveMenu);
            this.ViewItemMenuActive.Name = "ViewItemMenuActive";
            this.ViewItemMenuActive.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Shift | System.Windows.Forms.Keys.F4)));
            this.ViewItemMenuActive.Size = new System.Drawing.Size(242, 22);
            this.ViewItemMenuActive.Text = "メニュー(&M)";
            // 
            // toolStripSeparator6
            // 
            this.CommandManager.SetCommandItem(this.toolStripSeparator6, null);
            this.toolStripSeparator6.Name = "toolStripSeparator6";
            this.toolStripSeparator6.Size = new System.Drawing.Size(239, 6);
            // 
            // ViewItemSpread
            // 
            this.CommandManager.SetCommandItem(this.ViewItemSpread, this.CommandSpread);
            this.ViewItemSpread.Name = "ViewItemSpread";
            this.ViewItemSpread.ShortcutKeyDisplayString = "Ctrl+Num+";
            this.ViewItemSpread.Size = new System.Drawing.Size(242, 22);
            this.ViewItemSpread.Text = "展開(&E)";
            // 
            // ViewItemSkip
            // 
            this.CommandManager.SetCommandItem(this.ViewItemSkip, this.CommandSkip);
            this.ViewItemSkip.Name = "ViewItemSkip";
            this.ViewItemSkip.ShortcutKeyDisplayString = "Ctrl+Num-";
            this.ViewItemSkip.Size = new System.Drawing.Size(242, 22);
            this.ViewItemSkip.Text = "省略(&C)";
            // 
            // toolStripSeparator7
            // 
            this.CommandManager.SetCommandItem(this.toolStripSeparator7, null);
            this.toolStripSeparator7.Name = "toolStripSeparator7";
            this.toolStripSeparator7.Size = new System.Drawing.Size(239, 6);
            // 
            // ViewItemSpreadAll
            // 
            this.CommandManager.SetCommandItem(this.ViewItemSpreadAll, this.CommandSpreadAll);
            this.ViewItemSpreadAll.Name = "ViewItemSpreadAll";
            this.ViewItemSpreadAll.ShortcutKeyDisplayString = "Ctrl+Shift+Num+";
            this.ViewItemSpreadAll.Size = new System.Drawing.Size(242, 22);
            this.ViewItemSpreadAll.Text = "すべて展開(&A)";
            // 
            // ViewItemSkipAll
            // 
            this.CommandManager.SetCommandItem(this.ViewItemSkipAll, this.CommandSkipAll);
            this.ViewItemSkipAll.Name = "ViewItemSkipAll";
            this.ViewItemSkipAll.ShortcutKeyDisplayString = "Ctrl+Shift+Num-";
            this.ViewItemSkipAll.Size = new System.Drawing.Size(242, 22);
            this.ViewItemSkipAll.Text = "すべて省略(&L)";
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
            // PanelMain
            // 
            this.PanelMain.Controls.Add(this.TreeTable);
            this.PanelMain.Controls.Add(this.PanelCondition);
            this.PanelMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.PanelMain.Location = new System.Drawing.Point(0, 88);
            this.PanelMain.Name = "PanelMain";
            this.PanelMain.Size = new System.Drawing.Size(844, 390);
            this.PanelMain.TabIndex = 0;
            // 
            // TreeTable
            // 
            this.TreeTable.CellBorderColor = System.Drawing.SystemColors.ControlDark;
            this.TreeTable.ContextMenu = null;
            this.TreeTable.ContextMenuStrip = this.ContextMenuMain;
            this.TreeTable.Dock = System.Windows.Forms.DockStyle.Fill;
            this.TreeTable.FootTextHeight = 1F;
            this.TreeTable.HeadContextMenu = null;
            this.TreeTable.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.TreeTable.IndentWidth = 2F;
            this.TreeTable.InputFrameMode = true;
            this.TreeTable.IsBackColorZebraRegardlessOfLevel = true;
            this.TreeTable.IsCellBaseMoveBottom = false;
            this.TreeTable.IsTreeStateChangeKeyAppendCtrlKey = true;
            this.TreeTable.Location = new System.Drawing.Point(12, 105);
            this.TreeTable.Margin = new System.Windows.Forms.Padding(0);
            this.TreeTable.MoveFocusHalfEndColumnIndex = 0;
            this.TreeTable.Name = "TreeTable";
            this.TreeTable.SelectColumnsMode = true;
            this.TreeTable.SelectedMultiArea = new System.Drawing.Rectangle[0];
            this.TreeTable.Size = new System.Drawing.Size(820, 273);
            this.TreeTable.TabIndex = 1;
            this.TreeTable.TabStop = false;
            this.TreeTable.TreeImageCellHeight = 1F;
            this.TreeTable.VScrollAlwaysVisible = true;
            this.TreeTable.BottomMoveTargetBaseChanged += new System.EventHandler(this.TreeTable_BottomMoveTargetBaseChanged);
            this.TreeTable.ValidatingCell += new TORMETO.Controls.CancelCellEventHandler(this.TreeTable_ValidatingCell);
            this.TreeTable.LostCellFocus += new TORMETO.Controls.CellEventHandler(this.TreeTable_LostCellFocus);
            this.TreeTable.EnterInputRow += new TORMETO.Controls.InputRowEventHandler(this.TreeTable_EnterInputRow);
            this.TreeTable.SpreadStateChanging += new System.EventHandler<TORMETO.Acc.UIParts.TreeTable.CancelChangeSpreadStateArgs>(this.TreeTable_SpreadStateChanging);
            this.TreeTable.GotCellFocus += new TORMETO.Controls.CellEventHandler(this.TreeTable_GotCellFocus);
            this.TreeTable.ValidatedCell += new TORMETO.Controls.CellEventHandler(this.TreeTable_ValidatedCell);
            this.TreeTable.ClickCell += new TORMETO.Controls.CellEventHandler(this.TreeTable_ClickCell);
            this.TreeTable.InputFrameChanged += new System.EventHandler(this.TreeTable_InputFrameChanged);
            // 
            // ContextMenuMain
            // 
            this.ContextMenuMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ContextItemRowCopy,
            this.ContextItemAll,
            this.ContextItemTotalSeparator1,
            this.ContextItemTotal,
            this.ContextReflectTotalMoneySeparator,
            this.ContextReflectTotalMoney,
            this.ContextReflectTotalMoneyAll});
            this.ContextMenuMain.Name = "ContextMenu";
            this.ContextMenuMain.Size = new System.Drawing.Size(184, 126);
            // 
            // ContextItemRowCopy
            // 
            this.CommandManager.SetCommandItem(this.ContextItemRowCopy, this.CommandRowCopy);
            this.ContextItemRowCopy.Name = "ContextItemRowCopy";
            this.ContextItemRowCopy.Size = new System.Drawing.Size(183, 22);
            this.ContextItemRowCopy.Text = "行コピー(&G)";
            // 
            // ContextItemAll
            // 
            this.CommandManager.SetCommandItem(this.ContextItemAll, this.CommandAll);
            this.ContextItemAll.Name = "ContextItemAll";
            this.ContextItemAll.Size = new System.Drawing.Size(183, 22);
            this.ContextItemAll.Text = "すべて選択(&A)";
            // 
            // ContextItemTotalSeparator1
            // 
            this.CommandManager.SetCommandItem(this.ContextItemTotalSeparator1, null);
            this.ContextItemTotalSeparator1.Name = "ContextItemTotalSeparator1";
            this.ContextItemTotalSeparator1.Size = new System.Drawing.Size(180, 6);
            // 
            // ContextItemTotal
            // 
            this.CommandManager.SetCommandItem(this.ContextItemTotal, this.CommandRefresh);
            this.ContextItemTotal.Name = "ContextItemTotal";
            this.ContextItemTotal.Size = new System.Drawing.Size(183, 22);
            this.ContextItemTotal.Text = "実績の再集計(&R)";
            // 
            // ContextReflectTotalMoneySeparator
            // 
            this.CommandManager.SetCommandItem(this.ContextReflectTotalMoneySeparator, null);
            this.ContextReflectTotalMoneySeparator.Name = "ContextReflectTotalMoneySeparator";
            this.ContextReflectTotalMoneySeparator.Size = new System.Drawing.Size(180, 6);
            // 
            // ContextReflectTotalMoney
            // 
            this.CommandManager.SetCommandItem(this.ContextReflectTotalMoney, this.CommandReflectTotalMoney);
            this.ContextReflectTotalMoney.Name = "ContextReflectTotalMoney";
            this.ContextReflectTotalMoney.Size = new System.Drawing.Size(183, 22);
            this.ContextReflectTotalMoney.Text = "合計金額の反映(&E)";
            // 
            // ContextReflectTotalMoneyAll
            // 
            this.CommandManager.SetCommandItem(this.ContextReflectTotalMoneyAll, this.CommandReflectTotalMoneyAll);
            this.ContextReflectTotalMoneyAll.Name = "ContextReflectTotalMoneyAll";
            this.ContextReflectTotalMoneyAll.Size = new System.Drawing.Size(183, 22);
            this.ContextReflectTotalMoneyAll.Text = "全合計金額の反映(&K)";
            // 
            // PanelCondition
            // 
            this.PanelCondition.Controls.Add(this.ButtonTotal);
            this.PanelCondition.Controls.Add(this.FlowLayoutPanel);
            this.PanelCondition.Controls.Add(this.CalculateInfo);
            this.PanelCondition.Dock = System.Windows.Forms.DockStyle.Top;
            this.PanelCondition.Location = new System.Drawing.Point(12, 12);
            this.PanelCondition.Margin = new System.Windows.Forms.Padding(0);
            this.PanelCondition.Name = "PanelCondition";
            this.PanelCondition.Size = new System.Drawing.Size(820, 93);
            this.PanelCondition.TabIndex = 0;
            // 
            // FlowLayoutPanel
            // 
            this.FlowLayoutPanel.AutoSize = true;
            this.FlowLayoutPanel.Controls.Add(this.LabeledCodeSettingMgrBu);
            this.FlowLayoutPanel.Controls.Add(this.ComboBoxNumber);
            this.FlowLayoutPanel.Controls.Add(this.LabelDummy);
            this.FlowLayoutPanel.Location = new System.Drawing.Point(0, 0);
            this.FlowLayoutPanel.Name = "FlowLayoutPanel";
            this.FlowLayoutPanel.Size = new System.Drawing.Size(444, 83);
            this.FlowLayoutPanel.TabIndex = 0;
            // 
            // LabeledCodeSettingMgrBu
            // 
            this.LabeledCodeSettingMgrBu.AutoSize = true;
            this.LabeledCodeSettingMgrBu.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.LabeledCodeSettingMgrBu.CanMoveFocus = false;
            this.LabeledCodeSettingMgrBu.CodeSetPattern = TORMETO.Acc.UIParts.CondSetting.CodeSetPattern.MgrBu;
            this.FlowLayoutPanel.SetFlowBreak(this.LabeledCodeSettingMgrBu, true);
            this.LabeledCodeSettingMgrBu.ImeMode = System.Windows.Forms.ImeMode.Off;
            this.LabeledCodeSettingMgrBu.IsValidateAlways = false;
            this.LabeledCodeSettingMgrBu.LabelText = "会計区分／事業(&M)";
            this.LabeledCodeSettingMgrBu.LabelTextLength = 24;
            this.LabeledCodeSettingMgrBu.Location = new System.Drawing.Point(0, 0);
            this.LabeledCodeSettingMgrBu.Margin = new System.Windows.Forms.Padding(0, 0, 0, 6);
            this.LabeledCodeSettingMgrBu.Name = "LabeledCodeSettingMgrBu";
            this.LabeledCodeSettingMgrBu.Size = new System.Drawing.Size(444, 39);
            this.LabeledCodeSettingMgrBu.TabIndex = 0;
            this.LabeledCodeSettingMgrBu.UseMgrBuCondition = true;
            this.LabeledCodeSettingMgrBu.CodeChanged += new System.EventHandler(this.LabeledCodeSettingMgrBu_CodeChanged);
            this.LabeledCodeSettingMgrBu.SelectedMgrChanged += new System.EventHandler(this.LabeledCodeSettingMgrBu_SelectedMgrChanged);
            // 
            // ComboBoxNumber
            // 
            this.ComboBoxNumber.ClientProcess = null;
            this.ComboBoxNumber.DropDownWidth = 96;
            this.FlowLayoutPanel.SetFlowBreak(this.ComboBoxNumber, true);
            this.ComboBoxNumber.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.ComboBoxNumber.LabelText = "決算期数(&T)";
            this.ComboBoxNumber.Location = new System.Drawing.Point(0, 44);
            this.ComboBoxNumber.MaxLabelLength = 24;
            this.ComboBoxNumber.MaxTextLength = 16;
            this.ComboBoxNumber.Name = "ComboBoxNumber";
            this.ComboBoxNumber.SelectedIndex = -1;
            this.ComboBoxNumber.SelectedItem = null;
            this.ComboBoxNumber.SelectedText = "";
            this.ComboBoxNumber.SelectedValue = null;
            this.ComboBoxNumber.Size = new System.Drawing.Size(240, 20);
            this.ComboBoxNumber.TabIndex = 1;
            this.ComboBoxNumber.SelectedIndexChanged += new System.EventHandler(this.ComboBoxNumber_SelectedIndexChanged);
            // 
            // LabelDummy
            // 
            this.LabelDummy.Location = new System.Drawing.Point(0, 63);
            this.LabelDummy.Name = "LabelDummy";
            this.LabelDummy.Size = new System.Drawing.Size(120, 20);
            this.LabelDummy.TabIndex = 0;
            // 
            // ButtonTotal
            // 
            this.ButtonTotal.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.CommandManager.SetCommandItem(this.ButtonTotal, this.CommandTotal);
            this.ButtonTotal.Location = new System.Drawing.Point(736, 0);
            this.ButtonTotal.MaxTextLength = 14;
            this.ButtonTotal.Name = "ButtonTotal";
            this.ButtonTotal.Size = new System.Drawing.Size(84, 22);
            this.ButtonTotal.TabIndex = 1;
            this.ButtonTotal.Text = "入力開始";
            this.ButtonTotal.UseVisualStyleBackColor = true;
            // 
            // CalculateInfo
            // 
            this.CalculateInfo.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.CalculateInfo.DataRowCount = 2;
            this.CalculateInfo.Location = new System.Drawing.Point(249, 64);
            this.CalculateInfo.Margin = new System.Windows.Forms.Padding(0);
            this.CalculateInfo.Name = "CalculateInfo";
            this.CalculateInfo.Size = new System.Drawing.Size(571, 29);
            this.CalculateInfo.TabIndex = 11;
            this.CalculateInfo.TabStop = false;
            // 
            // CommandManager
            // 
            this.CommandManager.CommandItems.AddRange(new TORMETO.Controls.TormetoCommandItem[] {
            this.CommandSave,
            this.CommandPrint,
            this.CommandClose,
            this.CommandPastCompTerm,
            this.CommandRefresh,
            this.CommandCut,
            this.CommandCopy,
            this.CommandPaste,
            this.CommandRowCopy,
            this.CommandAll,
            this.CommandReflectTotalMoney,
            this.CommandReflectTotalMoneyAll,
            this.CommandReference,
            this.CommandVerticalMovement,
            this.CommandHorizontalMovement,
            this.CommandBegin,
            this.CommandMonthly,
            this.CommandPeriod1,
            this.CommandPeriod2,
            this.CommandPeriod3,
            this.CommandActiveMenu,
            this.CommandSpread,
            this.CommandSkip,
            this.CommandSpreadAll,
            this.CommandSkipAll,
            this.CommandHelpContents,
            this.CommandHelpSearch,
            this.CommandHelpKeyword,
            this.CommandCalculateFromDataArea,
            this.CommandTotal,
            this.CommandAutoReflect,
            this.CommandDelete});
            this.CommandManager.Parent = this;
            this.CommandManager.Command += new System.EventHandler<TORMETO.Controls.CommandItemEventArgs>(this.CommandManager_Command);
            this.CommandManager.UpdateCommandUI += new System.EventHandler<TORMETO.Controls.CommandItemEventArgs>(this.CommandManager_UpdateCommandUI);
            // 
            // CommandHelpContents
            // 
            this.CommandHelpContents.CommandItemType = TORMETO.Controls.CommandItemType.Help;
            // 
            // CommandReference
            // 
            this.CommandReference.CommandItemType = TORMETO.Controls.CommandItemType.Find;
            this.CommandReference.CommandName = "Reference";
            this.CommandReference.Enabled = false;
            // 
            // CommandSave
            // 
            this.CommandSave.Enabled = false;
            // 
            // CommandMonthly
            // 
            this.CommandMonthly.Checked = true;
            // 
            // CommandCut
            // 
            this.CommandCut.CommandItemType = TORMETO.Controls.CommandItemType.Cut;
            this.CommandCut.Enabled = false;
            // 
            // CommandCopy
            // 
            this.CommandCopy.CommandItemType = TORMETO.Controls.CommandItemType.Copy;
            this.CommandCopy.Enabled = false;
            // 
            // CommandPaste
            // 
            this.CommandPaste.CommandItemType = TORMETO.Controls.CommandItemType.Paste;
            this.CommandPaste.Enabled = false;
            // 
            // CommandHorizontalMovement
            // 
            this.CommandHorizontalMovement.Checked = true;
            // 
            // CommandHelpSearch
            // 
            this.CommandHelpSearch.CommandItemType = TORMETO.Controls.CommandItemType.HelpSearch;
            // 
            // CommandHelpKeyword
            // 
            this.CommandHelpKeyword.CommandItemType = TORMETO.Controls.CommandItemType.HelpIndex;
            // 
            // HeaderLabel
            // 
            this.HeaderLabel.BackColor = System.Drawing.SystemColors.Control;
            this.HeaderLabel.Location = new System.Drawing.Point(0, 66);
            this.HeaderLabel.Name = "HeaderLabel";
            this.HeaderLabel.RightTextLength = 160;
            this.HeaderLabel.Size = new System.Drawing.Size(844, 22);
            this.HeaderLabel.TabIndex = 15;
            this.HeaderLabel.TabStop = false;
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(844, 524);
            this.Controls.Add(this.PanelMain);
            this.Controls.Add(this.HeaderLabel);
            this.Controls.Add(this.FunctionBar);
            this.Controls.Add(this.StatusBar);
            this.Controls.Add(this.ToolBar);
            this.Controls.Add(this.MainMenu);
            this.MinimumSize = new System.Drawing.Size(744, 430);
            this.Name = "MainForm";
            this.Text = "過年度実績の登録";
            this.StatusBar.ResumeLayout(false);
            this.StatusBar.PerformLayout();
            this.ToolBar.ResumeLayout(false);
            this.ToolBar.PerformLayout();
            this.MainMenu.ResumeLayout(false);
            this.MainMenu.PerformLayout();
            this.PanelMain.ResumeLayout(false);
            this.ContextMenuMain.ResumeLayout(false);
            this.PanelCondition.ResumeLayout(false);
            this.FlowLayoutPanel.ResumeLayout(false);
            this.FlowLayoutPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.CalculateInfo)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
