namespace TORMETO.Acc.Client.Journal.N810
{
    public partial class MainForm
    {
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.CommandManager = new TORMETO.Controls.TormetoCommandManager(this.components);
            this.CommandItemSave = new TORMETO.Controls.TormetoCommandItem();
            this.CommandItemBefore = new TORMETO.Controls.TormetoCommandItem();
            this.CommandItemClose = new TORMETO.Controls.TormetoCommandItem();
            this.CommandItemReload = new TORMETO.Controls.TormetoCommandItem();
            this.CommandItemSeach = new TORMETO.Controls.TormetoCommandItem();
            this.CommandItemInsert = new TORMETO.Controls.TormetoCommandItem();
            this.CommandItemLineDelete = new TORMETO.Controls.TormetoCommandItem();
            this.CommandItemJournalDelete = new TORMETO.Controls.TormetoCommandItem();
            this.CommandItemJournalCopy = new TORMETO.Controls.TormetoCommandItem();
            this.CommandItemCut = new TORMETO.Controls.TormetoCommandItem();
            this.CommandItemCopy = new TORMETO.Controls.TormetoCommandItem();
            this.CommandItemPaste = new TORMETO.Controls.TormetoCommandItem();
            this.CommandItemLineCopy = new TORMETO.Controls.TormetoCommandItem();
            this.CommandItemLinePaste = new TORMETO.Controls.TormetoCommandItem();
            this.CommandItemSelectAll = new TORMETO.Controls.TormetoCommandItem();
            this.CommandItemPrevious = new TORMETO.Controls.TormetoCommandItem();
            this.CommandItemNext = new TORMETO.Controls.TormetoCommandItem();
            this.CommandItemNumber = new TORMETO.Controls.TormetoCommandItem();
            this.CommandItemRef = new TORMETO.Controls.TormetoCommandItem();
            this.CommandItemInputSetting = new TORMETO.Controls.TormetoCommandItem();
            this.CommandItemInitBuSetting = new TORMETO.Controls.TormetoCommandItem();
            this.CommandItemLabel = new TORMETO.Controls.TormetoCommandItem();
            this.CommandItemMainMenu = new TORMETO.Controls.TormetoCommandItem();
            this.CommandItemHelpIndex = new TORMETO.Controls.TormetoCommandItem();
            this.CommandItemHelpSearch = new TORMETO.Controls.TormetoCommandItem();
            this.CommandItemHelpKeyWord = new TORMETO.Controls.TormetoCommandItem();
            this.CommandItemNew = new TORMETO.Controls.TormetoCommandItem();
            this.CommandItemUpdateByConfirming = new TORMETO.Controls.TormetoCommandItem();
            this.CommandItemModify = new TORMETO.Controls.TormetoCommandItem();
            this.CommandItemInputDifference = new TORMETO.Controls.TormetoCommandItem();
            this.CommandItemLineDeleteByConfirming = new TORMETO.Controls.TormetoCommandItem();
            this.CommandItemDirectKmk = new TORMETO.Controls.TormetoCommandItem();
            this.CommandItemIndirectKmk = new TORMETO.Controls.TormetoCommandItem();
            this.StripStatusLabelInformation = new System.Windows.Forms.ToolStripStatusLabel();
            this.StatusLabelSelectRow = new System.Windows.Forms.ToolStripStatusLabel();
            this.ToolStripButtonClose = new System.Windows.Forms.ToolStripButton();
            this.ToolStripSeparatorSave = new System.Windows.Forms.ToolStripSeparator();
            this.ToolStripButtonSave = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparatorReload = new System.Windows.Forms.ToolStripSeparator();
            this.ToolStripButtonReload = new System.Windows.Forms.ToolStripButton();
            this.ToolStripSeparatorNew = new System.Windows.Forms.ToolStripSeparator();
            this.ToolStripButtonNew = new System.Windows.Forms.ToolStripButton();
            this.ToolStripButtonModify = new System.Windows.Forms.ToolStripButton();
            this.ToolStripButtonBefore = new System.Windows.Forms.ToolStripButton();
            this.ToolStripSeparatorPrevious = new System.Windows.Forms.ToolStripSeparator();
            this.ToolStripButtonPrevious = new System.Windows.Forms.ToolStripButton();
            this.ToolStripButtonNext = new System.Windows.Forms.ToolStripButton();
            this.ToolStripSeparatorSearch = new System.Windows.Forms.ToolStripSeparator();
            this.ToolStripButtonSerch = new System.Windows.Forms.ToolStripButton();
            this.ToolStripSeparatorInsert = new System.Windows.Forms.ToolStripSeparator();
            this.ToolStripButtonInsert = new System.Windows.Forms.ToolStripButton();
            this.ToolStripButtonLineDelete = new System.Windows.Forms.ToolStripButton();
            this.ToolStripButtonJournalDelete = new System.Windows.Forms.ToolStripButton();
            this.ToolStripButtonJournalCopy = new System.Windows.Forms.ToolStripButton();
            this.ToolStripSeparatorLabel = new System.Windows.Forms.ToolStripSeparator();
            this.ToolStripButtonLabel = new System.Windows.Forms.ToolStripButton();
            this.ToolStripSeparatorHelp = new System.Windows.Forms.ToolStripSeparator();
            this.ToolStripButtonHelp = new System.Windows.Forms.ToolStripButton();
            this.FileMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.FileMenuItemSave = new System.Windows.Forms.ToolStripMenuItem();
            this.FileMenuSeparatorClose = new System.Windows.Forms.ToolStripSeparator();
            this.FileMenuItemClose = new System.Windows.Forms.ToolStripMenuItem();
            this.EditMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.EditMenuItemReload = new System.Windows.Forms.ToolStripMenuItem();
            this.EditMenuSeparatorNew = new System.Windows.Forms.ToolStripSeparator();
            this.EditMenuItemNew = new System.Windows.Forms.ToolStripMenuItem();
            this.EditMenuItemModify = new System.Windows.Forms.ToolStripMenuItem();
            this.EditMenuItemBefore = new System.Windows.Forms.ToolStripMenuItem();
            this.EditMenuSeparatorPrevious = new System.Windows.Forms.ToolStripSeparator();
            this.EditMenuItemPrevious = new System.Windows.Forms.ToolStripMenuItem();
            this.EditMenuItemNext = new System.Windows.Forms.ToolStripMenuItem();
            this.EditMenuSeparatorSearch = new System.Windows.Forms.ToolStripSeparator();
            this.EditMenuItemSerch = new System.Windows.Forms.ToolStripMenuItem();
            this.EditMenuSeparatorInsert = new System.Windows.Forms.ToolStripSeparator();
            this.EditMenuItemInsert = new System.Windows.Forms.ToolStripMenuItem();
            this.EditMenuItemLineDelete = new System.Windows.Forms.ToolStripMenuItem();
            this.EditMenuItemJournalDelete = new System.Windows.Forms.ToolStripMenuItem();
            this.EditMenuItemJournalCopy = new System.Windows.Forms.ToolStripMenuItem();
            this.EditMenuSeparatorCut = new System.Windows.Forms.ToolStripSeparator();
            this.EditMenuItemCut = new System.Windows.Forms.ToolStripMenuItem();
            this.EditMenuItemCopy = new System.Windows.Forms.ToolStripMenuItem();
            this.EditMenuItemPaste = new System.Windows.Forms.ToolStripMenuItem();
            this.EditMenuSeparatorLineCopy = new System.Windows.Forms.ToolStripSeparator();
            this.EditMenuItemLineCopy = new System.Windows.Forms.ToolStripMenuItem();
            this.EditMenuItemLinePaste = new System.Windows.Forms.ToolStripMenuItem();
            this.EditMenuItemSelectAll = new System.Windows.Forms.ToolStripMenuItem();
            this.EditMenuSeparatorNumber = new System.Windows.Forms.ToolStripSeparator();
            this.EditMenuItemNumber = new System.Windows.Forms.ToolStripMenuItem();
            this.EditMenuItemInputDifference = new System.Windows.Forms.ToolStripMenuItem();
            this.EditMenuSeparatorRef = new System.Windows.Forms.ToolStripSeparator();
            this.EditMenuItemRef = new System.Windows.Forms.ToolStripMenuItem();
            this.SettingMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.SettingMenuItemInputSetting = new System.Windows.Forms.ToolStripMenuItem();
            this.SettingMenuItemIniBuSetting = new System.Windows.Forms.ToolStripMenuItem();
            this.SettingMenuSeparatorLabel = new System.Windows.Forms.ToolStripSeparator();
            this.SettingMenuItemLabel = new System.Windows.Forms.ToolStripMenuItem();
            this.SettingMenuSeparatorReferenceKmk = new System.Windows.Forms.ToolStripSeparator();
            this.SettingMenuItemReferenceKmk = new System.Windows.Forms.ToolStripMenuItem();
            this.SettingMenuDirectKmk = new System.Windows.Forms.ToolStripMenuItem();
            this.SettingMenuIndirectKmk = new System.Windows.Forms.ToolStripMenuItem();
            this.SettingMenuSeparatorIsUpdateByConfirming = new System.Windows.Forms.ToolStripSeparator();
            this.SettingMenuItemIsUpdateByConfirming = new System.Windows.Forms.ToolStripMenuItem();
            this.SettingMenuItemLineDeleteByConfirming = new System.Windows.Forms.ToolStripMenuItem();
            this.ViewMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.ViewMenuItemMainMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.HelpMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.HelpMenuItemIndex = new System.Windows.Forms.ToolStripMenuItem();
            this.HelpMenuItemSerch = new System.Windows.Forms.ToolStripMenuItem();
            this.HelpMenuItemKeyWord = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripDropDownButtonReferenceKmk = new System.Windows.Forms.ToolStripDropDownButton();
            this.ToolStripDropDownButtonDirectKmk = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripDropDownButtonIndirectKmk = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripSeparatorReferenceKmk = new System.Windows.Forms.ToolStripSeparator();
            this.FunctionCommandHelp = new TORMETO.Controls.TormetoFunctionCommand();
            this.FunctionCommandPrevious = new TORMETO.Controls.TormetoFunctionCommand();
            this.FunctionCommandNext = new TORMETO.Controls.TormetoFunctionCommand();
            this.FunctionCommandNumber = new TORMETO.Controls.TormetoFunctionCommand();
            this.FunctionCommandInputDifference = new TORMETO.Controls.TormetoFunctionCommand();
            this.FunctionCommandMainMenu = new TORMETO.Controls.TormetoFunctionCommand();
            this.FunctionCommandReload = new TORMETO.Controls.TormetoFunctionCommand();
            this.FunctionCommandSearch = new TORMETO.Controls.TormetoFunctionCommand();
            this.FunctionCommandModify = new TORMETO.Controls.TormetoFunctionCommand();
            this.FunctionCommandBefore = new TORMETO.Controls.TormetoFunctionCommand();
            this.FunctionCommandRef = new TORMETO.Controls.TormetoFunctionCommand();
            this.FunctionCommandJournalCopy = new TORMETO.Controls.TormetoFunctionCommand();
            this.FunctionCommandClose = new TORMETO.Controls.TormetoFunctionCommand();
            this.FunctionCommandSave = new TORMETO.Controls.TormetoFunctionCommand();
            this.ToolStripDropDownButton = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripDropDownButtonJournalClassItemBegin = new System.Windows.Forms.ToolStripMenuItem();
            this.ContextMenuItemSave = new System.Windows.Forms.ToolStripMenuItem();
            this.ContextMenuSeparatorSearch = new System.Windows.Forms.ToolStripSeparator();
            this.ContextMenuItemSerch = new System.Windows.Forms.ToolStripMenuItem();
            this.ContextMenuSeparatorBefore = new System.Windows.Forms.ToolStripSeparator();
            this.ContextMenuItemBefore = new System.Windows.Forms.ToolStripMenuItem();
            this.ContextMenuSeparatorInsert = new System.Windows.Forms.ToolStripSeparator();
            this.ContextMenuItemInsert = new System.Windows.Forms.ToolStripMenuItem();
            this.ContextMenuItemLineDelete = new System.Windows.Forms.ToolStripMenuItem();
            this.ContextMenuSeparatorLineCopy = new System.Windows.Forms.ToolStripSeparator();
            this.ContextMenuItemLineCopy = new System.Windows.Forms.ToolStripMenuItem();
            this.ContextMenuItemLinePaste = new System.Windows.Forms.ToolStripMenuItem();
            this.ContextMenuItemSelectAll = new System.Windows.Forms.ToolStripMenuItem();
            this.ContextMenuSeparatorLabel = new System.Windows.Forms.ToolStripSeparator();
            this.ContextMenuItemLabel = new System.Windows.Forms.ToolStripMenuItem();
            this.Panel = new TORMETO.Controls.TormetoPanel();
            this.Table = new TORMETO.Controls.TormetoTable();
            this.ContextMenuStripMain = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.PanelCondition = new TORMETO.Controls.TormetoPanel();
            this.FlowLayoutPanel = new TORMETO.Controls.TormetoFlowLayoutPanel();
            this.CodeSetMgr = new TORMETO.Acc.UIParts.CodeSet.AccCodeSet();
            this.FlowLayoutPanelJournal = new TORMETO.Controls.TormetoFlowLayoutPanel();
            this.LabeledDate = new TORMETO.Acc.UIParts.Date.AccLabeledDate();
            this.LabeledTextBoxDenpNum = new TORMETO.Controls.TormetoLabeledTextBox();
            this.CalculateInfo = new TORMETO.Acc.UIParts.CalculateInfo.AccCalculateInfo();
            this.FunctionBar = new TORMETO.Controls.TormetoFunctionBar();
            this.StatusStrip = new System.Windows.Forms.StatusStrip();
            this.HeaderLabel = new TORMETO.Acc.UIParts.Label.AccHeaderLabel();
            this.ToolStrip = new System.Windows.Forms.ToolStrip();
            this.MenuStrip = new System.Windows.Forms.MenuStrip();
            this.Panel.SuspendLayout();
            this.ContextMenuStripMain.SuspendLayout();
            this.PanelCondition.SuspendLayout();
            this.FlowLayoutPanel.SuspendLayout();
            this.FlowLayoutPanelJournal.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.CalculateInfo)).BeginInit();
            this.StatusStrip.SuspendLayout();
            this.ToolStrip.SuspendLayout();
            this.MenuStrip.SuspendLayout();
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
            this.CommandItemJournalCopy,
            this.CommandItemCut,
            this.CommandItemCopy,
            this.CommandItemPaste,
            this.CommandItemLineCopy,
            this.CommandItemLinePaste,
            this.CommandItemSelectAll,
            this.CommandItemPrevious,
            this.CommandItemNext,
            this.CommandItemNumber,
            this.CommandItemRef,
            this.CommandItemInputSetting,
            this.CommandItemInitBuSetting,
            this.CommandItemLabel,
            this.CommandItemMainMenu,
            this.CommandItemHelpIndex,
            this.CommandItemHelpSearch,
            this.CommandItemHelpKeyWord,
            this.CommandItemNew,
            this.CommandItemUpdateByConfirming,
            this.CommandItemModify,
            this.CommandItemInputDifference,
            this.CommandItemLineDeleteByConfirming,
            this.CommandItemDirectKmk,
            this.CommandItemIndirectKmk});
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
            this.CommandItemRef.CommandItemType = TORMETO.Controls.CommandItemType.Ref;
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
            // CommandItemModify
            // 
            this.CommandItemModify.Enabled = false;
            // 
            // StripStatusLabelInformation
            // 
            this.CommandManager.SetCommandItem(this.StripStatusLabelInformation, null);
            this.StripStatusLabelInformation.Name = "StripStatusLabelInformation";
            this.StripStatusLabelInformation.Size = new System.Drawing.Size(733, 18);
            this.StripStatusLabelInformation.Spring = true;
            this.StripStatusLabelInformation.Text = " ";
            this.StripStatusLabelInformation.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // StatusLabelSelectRow
            // 
            this.CommandManager.SetCommandItem(this.StatusLabelSelectRow, null);
            this.StatusLabelSelectRow.Name = "StatusLabelSelectRow";
            this.StatusLabelSelectRow.Size = new System.Drawing.Size(49, 18);
            this.StatusLabelSelectRow.Text = "1 / 999";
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
            // ToolStripSeparatorSave
            // 
            this.CommandManager.SetCommandItem(this.ToolStripSeparatorSave, null);
            this.ToolStripSeparatorSave.Name = "ToolStripSeparatorSave";
            this.ToolStripSeparatorSave.Size = new System.Drawing.Size(6, 45);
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
            // toolStripSeparatorReload
            // 
            this.CommandManager.SetCommandItem(this.toolStripSeparatorReload, null);
            this.toolStripSeparatorReload.Name = "toolStripSeparatorReload";
            this.toolStripSeparatorReload.Size = new System.Drawing.Size(6, 45);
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
            // ToolStripSeparatorNew
            // 
            this.CommandManager.SetCommandItem(this.ToolStripSeparatorNew, null);
            this.ToolStripSeparatorNew.Name = "ToolStripSeparatorNew";
            this.ToolStripSeparatorNew.Size = new System.Drawing.Size(6, 45);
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
            // ToolStripSeparatorPrevious
            // 
            this.CommandManager.SetCommandItem(this.ToolStripSeparatorPrevious, null);
            this.ToolStripSeparatorPrevious.Name = "ToolStripSeparatorPrevious";
            this.ToolStripSeparatorPrevious.Size = new System.Drawing.Size(6, 45);
            // 
            // ToolStripButtonPrevious
            // 
            this.CommandManager.SetCommandItem(this.ToolStripButtonPrevious, this.CommandItemPrevious);
            this.ToolStripButtonPrevious.Image = global::TORMETO.Acc.Client.Journal.Properties.Resources.Move_前伝票;
            this.ToolStripButtonPrevious.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.ToolStripButtonPrevious.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.ToolStripButtonPrevious.Name = "ToolStripButtonPrevious";
            this.ToolStripButtonPrevious.Size = new System.Drawing.Size(48, 42);
            this.ToolStripButtonPrevious.Text = "前伝票";
            this.ToolStripButtonPrevious.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            // 
            // ToolStripButtonNext
            // 
            this.CommandManager.SetCommandItem(this.ToolStripButtonNext, this.CommandItemNext);
            this.ToolStripButtonNext.Image = global::TORMETO.Acc.Client.Journal.Properties.Resources.Move_次伝票;
            this.ToolStripButtonNext.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.ToolStripButtonNext.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.ToolStripButtonNext.Name = "ToolStripButtonNext";
            this.ToolStripButtonNext.Size = new System.Drawing.Size(48, 42);
            this.ToolStripButtonNext.Text = "次伝票";
            this.ToolStripButtonNext.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            // 
            // ToolStripSeparatorSearch
            // 
            this.CommandManager.SetCommandItem(this.ToolStripSeparatorSearch, null);
            this.ToolStripSeparatorSearch.Name = "ToolStripSeparatorSearch";
            this.ToolStripSeparatorSearch.Size = new System.Drawing.Size(6, 45);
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
            // ToolStripSeparatorInsert
            // 
            this.CommandManager.SetCommandItem(this.ToolStripSeparatorInsert, null);
            this.ToolStripSeparatorInsert.Name = "ToolStripSeparatorInsert";
            this.ToolStripSeparatorInsert.Size = new System.Drawing.Size(6, 45);
            // 
            // ToolStripButtonInsert
            // 
            this.CommandManager.SetCommandItem(this.ToolStripButtonInsert, this.CommandItemInsert);
            this.ToolStripButtonInsert.Image = global::TORMETO.Acc.Client.Journal.Properties.Resources.Edit_行挿入;
            this.ToolStripButtonInsert.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.ToolStripButtonInsert.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.ToolStripButtonInsert.Name = "ToolStripButtonInsert";
            this.ToolStripButtonInsert.Size = new System.Drawing.Size(48, 42);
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
            this.ToolStripButtonLineDelete.Size = new System.Drawing.Size(48, 42);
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
            this.ToolStripButtonJournalDelete.Size = new System.Drawing.Size(60, 42);
            this.ToolStripButtonJournalDelete.Text = "伝票削除";
            this.ToolStripButtonJournalDelete.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            // 
            // ToolStripButtonJournalCopy
            // 
            this.CommandManager.SetCommandItem(this.ToolStripButtonJournalCopy, this.CommandItemJournalCopy);
            this.ToolStripButtonJournalCopy.Image = global::TORMETO.Acc.Client.Journal.Properties.Resources.Edit_複写;
            this.ToolStripButtonJournalCopy.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.ToolStripButtonJournalCopy.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.ToolStripButtonJournalCopy.Name = "ToolStripButtonJournalCopy";
            this.ToolStripButtonJournalCopy.Size = new System.Drawing.Size(36, 42);
            this.ToolStripButtonJournalCopy.Text = "複写";
            this.ToolStripButtonJournalCopy.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            // 
            // ToolStripSeparatorLabel
            // 
            this.CommandManager.SetCommandItem(this.ToolStripSeparatorLabel, null);
            this.ToolStripSeparatorLabel.Name = "ToolStripSeparatorLabel";
            this.ToolStripSeparatorLabel.Size = new System.Drawing.Size(6, 45);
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
            // ToolStripSeparatorHelp
            // 
            this.CommandManager.SetCommandItem(this.ToolStripSeparatorHelp, null);
            this.ToolStripSeparatorHelp.Name = "ToolStripSeparatorHelp";
            this.ToolStripSeparatorHelp.Size = new System.Drawing.Size(6, 45);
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
            // FileMenu
            // 
            this.CommandManager.SetCommandItem(this.FileMenu, null);
            this.FileMenu.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.FileMenuItemSave,
            this.FileMenuSeparatorClose,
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
            // FileMenuSeparatorClose
            // 
            this.CommandManager.SetCommandItem(this.FileMenuSeparatorClose, null);
            this.FileMenuSeparatorClose.Name = "FileMenuSeparatorClose";
            this.FileMenuSeparatorClose.Size = new System.Drawing.Size(144, 6);
            // 
            // FileMenuItemClose
            // 
            this.CommandManager.SetCommandItem(this.FileMenuItemClose, this.CommandItemClose);
            this.FileMenuItemClose.Name = "FileMenuItemClose";
            this.FileMenuItemClose.Size = new System.Drawing.Size(147, 22);
            this.FileMenuItemClose.Text = "閉じる(&X)";
            // 
            // EditMenu
            // 
            this.CommandManager.SetCommandItem(this.EditMenu, null);
            this.EditMenu.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.EditMenuItemReload,
            this.EditMenuSeparatorNew,
            this.EditMenuItemNew,
            this.EditMenuItemModify,
            this.EditMenuItemBefore,
            this.EditMenuSeparatorPrevious,
            this.EditMenuItemPrevious,
            this.EditMenuItemNext,
            this.EditMenuSeparatorSearch,
            this.EditMenuItemSerch,
            this.EditMenuSeparatorInsert,
            this.EditMenuItemInsert,
            this.EditMenuItemLineDelete,
            this.EditMenuItemJournalDelete,
            this.EditMenuItemJournalCopy,
            this.EditMenuSeparatorCut,
            this.EditMenuItemCut,
            this.EditMenuItemCopy,
            this.EditMenuItemPaste,
            this.EditMenuSeparatorLineCopy,
            this.EditMenuItemLineCopy,
            this.EditMenuItemLinePaste,
            this.EditMenuItemSelectAll,
            this.EditMenuSeparatorNumber,
            this.EditMenuItemNumber,
            this.EditMenuItemInputDifference,
            this.EditMenuSeparatorRef,
            this.EditMenuItemRef});
            this.EditMenu.Name = "EditMenu";
            this.EditMenu.Size = new System.Drawing.Size(61, 22);
            this.EditMenu.Text = "編集(&E)";
            // 
            // EditMenuItemReload
            // 
            this.CommandManager.SetCommandItem(this.EditMenuItemReload, this.CommandItemReload);
            this.EditMenuItemReload.Name = "EditMenuItemReload";
            this.EditMenuItemReload.ShortcutKeys = System.Windows.Forms.Keys.F5;
            this.EditMenuItemReload.Size = new System.Drawing.Size(226, 22);
            this.EditMenuItemReload.Text = "最新の情報に更新(&R)";
            // 
            // EditMenuSeparatorNew
            // 
            this.CommandManager.SetCommandItem(this.EditMenuSeparatorNew, null);
            this.EditMenuSeparatorNew.Name = "EditMenuSeparatorNew";
            this.EditMenuSeparatorNew.Size = new System.Drawing.Size(223, 6);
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
            this.EditMenuItemBefore.ShortcutKeys = System.Windows.Forms.Keys.F7 | System.Windows.Forms.Keys.Shift;
            this.EditMenuItemBefore.Size = new System.Drawing.Size(226, 22);
            this.EditMenuItemBefore.Text = "入力前に戻る(&O)";
            // 
            // EditMenuSeparatorPrevious
            // 
            this.CommandManager.SetCommandItem(this.EditMenuSeparatorPrevious, null);
            this.EditMenuSeparatorPrevious.Name = "EditMenuSeparatorPrevious";
            this.EditMenuSeparatorPrevious.Size = new System.Drawing.Size(223, 6);
            // 
            // EditMenuItemPrevious
            // 
            this.CommandManager.SetCommandItem(this.EditMenuItemPrevious, this.CommandItemPrevious);
            this.EditMenuItemPrevious.Name = "EditMenuItemPrevious";
            this.EditMenuItemPrevious.ShortcutKeys = System.Windows.Forms.Keys.F2;
            this.EditMenuItemPrevious.Size = new System.Drawing.Size(226, 22);
            this.EditMenuItemPrevious.Text = "前伝票(&B)";
            // 
            // EditMenuItemNext
            // 
            this.CommandManager.SetCommandItem(this.EditMenuItemNext, this.CommandItemNext);
            this.EditMenuItemNext.Name = "EditMenuItemNext";
            this.EditMenuItemNext.ShortcutKeys = System.Windows.Forms.Keys.F3;
            this.EditMenuItemNext.Size = new System.Drawing.Size(226, 22);
            this.EditMenuItemNext.Text = "次伝票(&F)";
            // 
            // EditMenuSeparatorSearch
            // 
            this.CommandManager.SetCommandItem(this.EditMenuSeparatorSearch, null);
            this.EditMenuSeparatorSearch.Name = "EditMenuSeparatorSearch";
            this.EditMenuSeparatorSearch.Size = new System.Drawing.Size(223, 6);
            // 
            // EditMenuItemSerch
            // 
            this.CommandManager.SetCommandItem(this.EditMenuItemSerch, this.CommandItemSeach);
            this.EditMenuItemSerch.Name = "EditMenuItemSerch";
            this.EditMenuItemSerch.ShortcutKeys = System.Windows.Forms.Keys.F6;
            this.EditMenuItemSerch.Size = new System.Drawing.Size(226, 22);
            this.EditMenuItemSerch.Text = "検索(&S)...";
            // 
            // EditMenuSeparatorInsert
            // 
            this.CommandManager.SetCommandItem(this.EditMenuSeparatorInsert, null);
            this.EditMenuSeparatorInsert.Name = "EditMenuSeparatorInsert";
            this.EditMenuSeparatorInsert.Size = new System.Drawing.Size(223, 6);
            // 
            // EditMenuItemInsert
            // 
            this.CommandManager.SetCommandItem(this.EditMenuItemInsert, this.CommandItemInsert);
            this.EditMenuItemInsert.Name = "EditMenuItemInsert";
            this.EditMenuItemInsert.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.I | System.Windows.Forms.Keys.Control)));
            this.EditMenuItemInsert.Size = new System.Drawing.Size(226, 22);
            this.EditMenuItemInsert.Text = "行挿入(&I)";
            // 
            // EditMenuItemLineDelete
            // 
            this.CommandManager.SetCommandItem(this.EditMenuItemLineDelete, this.CommandItemLineDelete);
            this.EditMenuItemLineDelete.Name = "EditMenuItemLineDelete";
            this.EditMenuItemLineDelete.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.D | System.Windows.Forms.Keys.Control)));
            this.EditMenuItemLineDelete.Size = new System.Drawing.Size(226, 22);
            this.EditMenuItemLineDelete.Text = "行削除(&D)";
            // 
            // EditMenuItemJournalDelete
            // 
            this.CommandManager.SetCommandItem(this.EditMenuItemJournalDelete, this.CommandItemJournalDelete);
            this.EditMenuItemJournalDelete.Name = "EditMenuItemJournalDelete";
            this.EditMenuItemJournalDelete.Size = new System.Drawing.Size(226, 22);
            this.EditMenuItemJournalDelete.Text = "伝票削除(&X)";
            // 
            // EditMenuItemJournalCopy
            // 
            this.CommandManager.SetCommandItem(this.EditMenuItemJournalCopy, this.CommandItemJournalCopy);
            this.EditMenuItemJournalCopy.Name = "EditMenuItemJournalCopy";
            this.EditMenuItemJournalCopy.ShortcutKeys = System.Windows.Forms.Keys.F11;
            this.EditMenuItemJournalCopy.Size = new System.Drawing.Size(226, 22);
            this.EditMenuItemJournalCopy.Text = "伝票複写(&Y)";
            // 
            // EditMenuSeparatorCut
            // 
            this.CommandManager.SetCommandItem(this.EditMenuSeparatorCut, null);
            this.EditMenuSeparatorCut.Name = "EditMenuSeparatorCut";
            this.EditMenuSeparatorCut.Size = new System.Drawing.Size(223, 6);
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
            // EditMenuSeparatorLineCopy
            // 
            this.CommandManager.SetCommandItem(this.EditMenuSeparatorLineCopy, null);
            this.EditMenuSeparatorLineCopy.Name = "EditMenuSeparatorLineCopy";
            this.EditMenuSeparatorLineCopy.Size = new System.Drawing.Size(223, 6);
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
            // EditMenuSeparatorNumber
            // 
            this.CommandManager.SetCommandItem(this.EditMenuSeparatorNumber, null);
            this.EditMenuSeparatorNumber.Name = "EditMenuSeparatorNumber";
            this.EditMenuSeparatorNumber.Size = new System.Drawing.Size(223, 6);
            // 
            // EditMenuItemNumber
            // 
            this.CommandManager.SetCommandItem(this.EditMenuItemNumber, this.CommandItemNumber);
            this.EditMenuItemNumber.Name = "EditMenuItemNumber";
            this.EditMenuItemNumber.ShortcutKeys = System.Windows.Forms.Keys.F3 | System.Windows.Forms.Keys.Shift;
            this.EditMenuItemNumber.Size = new System.Drawing.Size(226, 22);
            this.EditMenuItemNumber.Text = "数字(&L)";
            // 
            // EditMenuItemInputDifference
            // 
            this.CommandManager.SetCommandItem(this.EditMenuItemInputDifference, this.CommandItemInputDifference);
            this.EditMenuItemInputDifference.Name = "EditMenuItemInputDifference";
            this.EditMenuItemInputDifference.ShortcutKeys = System.Windows.Forms.Keys.F4;
            this.EditMenuItemInputDifference.Size = new System.Drawing.Size(226, 22);
            this.EditMenuItemInputDifference.Text = "貸借の差額を入力(&V)";
            // 
            // EditMenuSeparatorRef
            // 
            this.CommandManager.SetCommandItem(this.EditMenuSeparatorRef, null);
            this.EditMenuSeparatorRef.Name = "EditMenuSeparatorRef";
            this.EditMenuSeparatorRef.Size = new System.Drawing.Size(223, 6);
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
            // SettingMenu
            // 
            this.CommandManager.SetCommandItem(this.SettingMenu, null);
            this.SettingMenu.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.SettingMenuItemInputSetting,
            this.SettingMenuItemIniBuSetting,
            this.SettingMenuSeparatorLabel,
            this.SettingMenuItemLabel,
            this.SettingMenuSeparatorReferenceKmk,
            this.SettingMenuItemReferenceKmk,
            this.SettingMenuSeparatorIsUpdateByConfirming,
            this.SettingMenuItemIsUpdateByConfirming,
            this.SettingMenuItemLineDeleteByConfirming});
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
            // SettingMenuItemIniBuSetting
            // 
            this.CommandManager.SetCommandItem(this.SettingMenuItemIniBuSetting, this.CommandItemInitBuSetting);
            this.SettingMenuItemIniBuSetting.Name = "SettingMenuItemIniBuSetting";
            this.SettingMenuItemIniBuSetting.Size = new System.Drawing.Size(223, 22);
            this.SettingMenuItemIniBuSetting.Text = "入力事業の初期値設定(&I)...";
            // 
            // SettingMenuSeparatorLabel
            // 
            this.CommandManager.SetCommandItem(this.SettingMenuSeparatorLabel, null);
            this.SettingMenuSeparatorLabel.Name = "SettingMenuSeparatorLabel";
            this.SettingMenuSeparatorLabel.Size = new System.Drawing.Size(220, 6);
            // 
            // SettingMenuItemLabel
            // 
            this.CommandManager.SetCommandItem(this.SettingMenuItemLabel, this.CommandItemLabel);
            this.SettingMenuItemLabel.Name = "SettingMenuItemLabel";
            this.SettingMenuItemLabel.Size = new System.Drawing.Size(223, 22);
            this.SettingMenuItemLabel.Text = "フセン(&L)...";
            // 
            // SettingMenuSeparatorReferenceKmk
            // 
            this.CommandManager.SetCommandItem(this.SettingMenuSeparatorReferenceKmk, null);
            this.SettingMenuSeparatorReferenceKmk.Name = "SettingMenuSeparatorReferenceKmk";
            this.SettingMenuSeparatorReferenceKmk.Size = new System.Drawing.Size(220, 6);
            // 
            // SettingMenuItemReferenceKmk
            // 
            this.CommandManager.SetCommandItem(this.SettingMenuItemReferenceKmk, null);
            this.SettingMenuItemReferenceKmk.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.SettingMenuDirectKmk,
            this.SettingMenuIndirectKmk});
            this.SettingMenuItemReferenceKmk.Name = "SettingMenuItemReferenceKmk";
            this.SettingMenuItemReferenceKmk.Size = new System.Drawing.Size(223, 22);
            this.SettingMenuItemReferenceKmk.Text = "参照科目(&R)";
            // 
            // SettingMenuDirectKmk
            // 
            this.SettingMenuDirectKmk.CheckOnClick = true;
            this.CommandManager.SetCommandItem(this.SettingMenuDirectKmk, this.CommandItemDirectKmk);
            this.SettingMenuDirectKmk.Name = "SettingMenuDirectKmk";
            this.SettingMenuDirectKmk.Size = new System.Drawing.Size(131, 22);
            this.SettingMenuDirectKmk.Text = "直接法(&D)";
            // 
            // SettingMenuIndirectKmk
            // 
            this.SettingMenuIndirectKmk.CheckOnClick = true;
            this.CommandManager.SetCommandItem(this.SettingMenuIndirectKmk, this.CommandItemIndirectKmk);
            this.SettingMenuIndirectKmk.Name = "SettingMenuIndirectKmk";
            this.SettingMenuIndirectKmk.Size = new System.Drawing.Size(131, 22);
            this.SettingMenuIndirectKmk.Text = "間接法(&I)";
            // 
            // SettingMenuSeparatorIsUpdateByConfirming
            // 
            this.CommandManager.SetCommandItem(this.SettingMenuSeparatorIsUpdateByConfirming, null);
            this.SettingMenuSeparatorIsUpdateByConfirming.Name = "SettingMenuSeparatorIsUpdateByConfirming";
            this.SettingMenuSeparatorIsUpdateByConfirming.Size = new System.Drawing.Size(220, 6);
            // 
            // SettingMenuItemIsUpdateByConfirming
            // 
            this.SettingMenuItemIsUpdateByConfirming.CheckOnClick = true;
            this.CommandManager.SetCommandItem(this.SettingMenuItemIsUpdateByConfirming, this.CommandItemUpdateByConfirming);
            this.SettingMenuItemIsUpdateByConfirming.Name = "SettingMenuItemIsUpdateByConfirming";
            this.SettingMenuItemIsUpdateByConfirming.Size = new System.Drawing.Size(223, 22);
            this.SettingMenuItemIsUpdateByConfirming.Text = "登録確認(&S)";
            this.SettingMenuItemIsUpdateByConfirming.Click += new System.EventHandler(this.SettingMenuItemIsUpdateByConfirming_Click);
            // 
            // SettingMenuItemLineDeleteByConfirming
            // 
            this.CommandManager.SetCommandItem(this.SettingMenuItemLineDeleteByConfirming, this.CommandItemLineDeleteByConfirming);
            this.SettingMenuItemLineDeleteByConfirming.Name = "SettingMenuItemLineDeleteByConfirming";
            this.SettingMenuItemLineDeleteByConfirming.Size = new System.Drawing.Size(223, 22);
            this.SettingMenuItemLineDeleteByConfirming.Text = "行削除確認(&D)";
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
            this.ViewMenuItemMainMenu.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.F4 | System.Windows.Forms.Keys.Shift)));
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
            // ToolStripDropDownButtonReferenceKmk
            // 
            this.CommandManager.SetCommandItem(this.ToolStripDropDownButtonReferenceKmk, null);
            this.ToolStripDropDownButtonReferenceKmk.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ToolStripDropDownButtonDirectKmk,
            this.ToolStripDropDownButtonIndirectKmk});
            this.ToolStripDropDownButtonReferenceKmk.Image = global::TORMETO.Acc.Client.Journal.Properties.Resources.Setting_設定;
            this.ToolStripDropDownButtonReferenceKmk.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.ToolStripDropDownButtonReferenceKmk.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.ToolStripDropDownButtonReferenceKmk.Name = "ToolStripDropDownButtonReferenceKmk";
            this.ToolStripDropDownButtonReferenceKmk.Size = new System.Drawing.Size(69, 42);
            this.ToolStripDropDownButtonReferenceKmk.Text = "参照科目";
            this.ToolStripDropDownButtonReferenceKmk.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            // 
            // ToolStripDropDownButtonDirectKmk
            // 
            this.ToolStripDropDownButtonDirectKmk.CheckOnClick = true;
            this.CommandManager.SetCommandItem(this.ToolStripDropDownButtonDirectKmk, this.CommandItemDirectKmk);
            this.ToolStripDropDownButtonDirectKmk.Name = "ToolStripDropDownButtonDirectKmk";
            this.ToolStripDropDownButtonDirectKmk.Size = new System.Drawing.Size(112, 22);
            this.ToolStripDropDownButtonDirectKmk.Text = "直接法";
            // 
            // ToolStripDropDownButtonIndirectKmk
            // 
            this.ToolStripDropDownButtonIndirectKmk.CheckOnClick = true;
            this.CommandManager.SetCommandItem(this.ToolStripDropDownButtonIndirectKmk, this.CommandItemIndirectKmk);
            this.ToolStripDropDownButtonIndirectKmk.Name = "ToolStripDropDownButtonIndirectKmk";
            this.ToolStripDropDownButtonIndirectKmk.Size = new System.Drawing.Size(112, 22);
            this.ToolStripDropDownButtonIndirectKmk.Text = "間接法";
            // 
            // ToolStripSeparatorReferenceKmk
            // 
            this.CommandManager.SetCommandItem(this.ToolStripSeparatorReferenceKmk, null);
            this.ToolStripSeparatorReferenceKmk.Name = "ToolStripSeparatorReferenceKmk";
            this.ToolStripSeparatorReferenceKmk.Size = new System.Drawing.Size(6, 45);
            // 
            // FunctionCommandHelp
            // 
            this.CommandManager.SetCommandItem(this.FunctionCommandHelp, this.CommandItemHelpIndex);
            this.FunctionCommandHelp.Tag = null;
            this.FunctionCommandHelp.Text = "ﾍﾙﾌﾟ";
            // 
            // FunctionCommandPrevious
            // 
            this.CommandManager.SetCommandItem(this.FunctionCommandPrevious, this.CommandItemPrevious);
            this.FunctionCommandPrevious.FunctionKey = TORMETO.Controls.FunctionKey.F2;
            this.FunctionCommandPrevious.Tag = null;
            this.FunctionCommandPrevious.Text = "前伝票";
            // 
            // FunctionCommandNext
            // 
            this.CommandManager.SetCommandItem(this.FunctionCommandNext, this.CommandItemNext);
            this.FunctionCommandNext.FunctionKey = TORMETO.Controls.FunctionKey.F3;
            this.FunctionCommandNext.Tag = null;
            this.FunctionCommandNext.Text = "次伝票";
            // 
            // FunctionCommandNumber
            // 
            this.CommandManager.SetCommandItem(this.FunctionCommandNumber, this.CommandItemNumber);
            this.FunctionCommandNumber.FunctionKey = TORMETO.Controls.FunctionKey.F3;
            this.FunctionCommandNumber.ModifierKeys = TORMETO.Controls.FunctionModifierKeys.Shift;
            this.FunctionCommandNumber.Tag = null;
            this.FunctionCommandNumber.Text = "数字";
            // 
            // FunctionCommandInputDifference
            // 
            this.CommandManager.SetCommandItem(this.FunctionCommandInputDifference, this.CommandItemInputDifference);
            this.FunctionCommandInputDifference.FunctionKey = TORMETO.Controls.FunctionKey.F4;
            this.FunctionCommandInputDifference.Tag = null;
            this.FunctionCommandInputDifference.Text = "差額";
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
            // FunctionCommandJournalCopy
            // 
            this.CommandManager.SetCommandItem(this.FunctionCommandJournalCopy, this.CommandItemJournalCopy);
            this.FunctionCommandJournalCopy.FunctionKey = TORMETO.Controls.FunctionKey.F11;
            this.FunctionCommandJournalCopy.Tag = null;
            this.FunctionCommandJournalCopy.Text = "伝票複写";
            // 
            // FunctionCommandClose
            // 
            this.CommandManager.SetCommandItem(this.FunctionCommandClose, this.CommandItemClose);
            this.FunctionCommandClose.FunctionKey = TORMETO.Controls.FunctionKey.F12;
            this.FunctionCommandClose.Tag = null;
            this.FunctionCommandClose.Text = "閉じる";
            this.FunctionCommandClose.ZOrder = ((short)(1));
            // 
            // FunctionCommandSave
            // 
            this.CommandManager.SetCommandItem(this.FunctionCommandSave, this.CommandItemSave);
            this.FunctionCommandSave.FunctionKey = TORMETO.Controls.FunctionKey.F12;
            this.FunctionCommandSave.Tag = null;
            this.FunctionCommandSave.Text = "登録";
            // 
            // ToolStripDropDownButton
            // 
            this.CommandManager.SetCommandItem(this.ToolStripDropDownButton, null);
            this.ToolStripDropDownButton.Name = "ToolStripDropDownButton";
            this.ToolStripDropDownButton.Size = new System.Drawing.Size(32, 19);
            // 
            // ToolStripDropDownButtonJournalClassItemBegin
            // 
            this.CommandManager.SetCommandItem(this.ToolStripDropDownButtonJournalClassItemBegin, null);
            this.ToolStripDropDownButtonJournalClassItemBegin.Name = "ToolStripDropDownButtonJournalClassItemBegin";
            this.ToolStripDropDownButtonJournalClassItemBegin.Size = new System.Drawing.Size(32, 19);
            // 
            // ContextMenuItemSave
            // 
            this.CommandManager.SetCommandItem(this.ContextMenuItemSave, this.CommandItemSave);
            this.ContextMenuItemSave.Name = "ContextMenuItemSave";
            this.ContextMenuItemSave.Size = new System.Drawing.Size(167, 22);
            this.ContextMenuItemSave.Text = "登録(&S)";
            // 
            // ContextMenuSeparatorSearch
            // 
            this.CommandManager.SetCommandItem(this.ContextMenuSeparatorSearch, null);
            this.ContextMenuSeparatorSearch.Name = "ContextMenuSeparatorSearch";
            this.ContextMenuSeparatorSearch.Size = new System.Drawing.Size(164, 6);
            // 
            // ContextMenuItemSerch
            // 
            this.CommandManager.SetCommandItem(this.ContextMenuItemSerch, this.CommandItemSeach);
            this.ContextMenuItemSerch.Name = "ContextMenuItemSerch";
            this.ContextMenuItemSerch.Size = new System.Drawing.Size(167, 22);
            this.ContextMenuItemSerch.Text = "検索(&Q)...";
            // 
            // ContextMenuSeparatorBefore
            // 
            this.CommandManager.SetCommandItem(this.ContextMenuSeparatorBefore, null);
            this.ContextMenuSeparatorBefore.Name = "ContextMenuSeparatorBefore";
            this.ContextMenuSeparatorBefore.Size = new System.Drawing.Size(164, 6);
            // 
            // ContextMenuItemBefore
            // 
            this.CommandManager.SetCommandItem(this.ContextMenuItemBefore, this.CommandItemBefore);
            this.ContextMenuItemBefore.Name = "ContextMenuItemBefore";
            this.ContextMenuItemBefore.Size = new System.Drawing.Size(167, 22);
            this.ContextMenuItemBefore.Text = "入力前に戻る(&O)";
            // 
            // ContextMenuSeparatorInsert
            // 
            this.CommandManager.SetCommandItem(this.ContextMenuSeparatorInsert, null);
            this.ContextMenuSeparatorInsert.Name = "ContextMenuSeparatorInsert";
            this.ContextMenuSeparatorInsert.Size = new System.Drawing.Size(164, 6);
            // 
            // ContextMenuItemInsert
            // 
            this.CommandManager.SetCommandItem(this.ContextMenuItemInsert, this.CommandItemInsert);
            this.ContextMenuItemInsert.Name = "ContextMenuItemInsert";
            this.ContextMenuItemInsert.Size = new System.Drawing.Size(167, 22);
            this.ContextMenuItemInsert.Text = "行挿入(&I)";
            // 
            // ContextMenuItemLineDelete
            // 
            this.CommandManager.SetCommandItem(this.ContextMenuItemLineDelete, this.CommandItemLineDelete);
            this.ContextMenuItemLineDelete.Name = "ContextMenuItemLineDelete";
            this.ContextMenuItemLineDelete.Size = new System.Drawing.Size(167, 22);
            this.ContextMenuItemLineDelete.Text = "行削除(&D)";
            // 
            // ContextMenuSeparatorLineCopy
            // 
            this.CommandManager.SetCommandItem(this.ContextMenuSeparatorLineCopy, null);
            this.ContextMenuSeparatorLineCopy.Name = "ContextMenuSeparatorLineCopy";
            this.ContextMenuSeparatorLineCopy.Size = new System.Drawing.Size(164, 6);
            // 
            // ContextMenuItemLineCopy
            // 
            this.CommandManager.SetCommandItem(this.ContextMenuItemLineCopy, this.CommandItemLineCopy);
            this.ContextMenuItemLineCopy.Name = "ContextMenuItemLineCopy";
            this.ContextMenuItemLineCopy.Size = new System.Drawing.Size(167, 22);
            this.ContextMenuItemLineCopy.Text = "行コピー(&G)";
            // 
            // ContextMenuItemLinePaste
            // 
            this.CommandManager.SetCommandItem(this.ContextMenuItemLinePaste, this.CommandItemLinePaste);
            this.ContextMenuItemLinePaste.Name = "ContextMenuItemLinePaste";
            this.ContextMenuItemLinePaste.Size = new System.Drawing.Size(167, 22);
            this.ContextMenuItemLinePaste.Text = "行貼り付け(&E)";
            // 
            // ContextMenuItemSelectAll
            // 
            this.CommandManager.SetCommandItem(this.ContextMenuItemSelectAll, this.CommandItemSelectAll);
            this.ContextMenuItemSelectAll.Name = "ContextMenuItemSelectAll";
            this.ContextMenuItemSelectAll.Size = new System.Drawing.Size(167, 22);
            this.ContextMenuItemSelectAll.Text = "すべて選択(&A)";
            // 
            // ContextMenuSeparatorLabel
            // 
            this.CommandManager.SetCommandItem(this.ContextMenuSeparatorLabel, null);
            this.ContextMenuSeparatorLabel.Name = "ContextMenuSeparatorLabel";
            this.ContextMenuSeparatorLabel.Size = new System.Drawing.Size(164, 6);
            // 
            // ContextMenuItemLabel
            // 
            this.CommandManager.SetCommandItem(this.ContextMenuItemLabel, this.CommandItemLabel);
            this.ContextMenuItemLabel.Name = "ContextMenuItemLabel";
            this.ContextMenuItemLabel.Size = new System.Drawing.Size(167, 22);
            this.ContextMenuItemLabel.Text = "フセン(&L)...";
            // 
            // Panel
            // 
            this.Panel.Controls.Add(this.Table);
            this.Panel.Controls.Add(this.PanelCondition);
            this.Panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.Panel.Location = new System.Drawing.Point(0, 93);
            this.Panel.Name = "Panel";
            this.Panel.Size = new System.Drawing.Size(797, 293);
            this.Panel.TabIndex = 9;
            // 
            // Table
            // 
            this.Table.AutoInputMode = true;
            this.Table.BodyTextHeight = 2F;
            this.Table.ContextMenu = null;
            this.Table.ContextMenuStrip = this.ContextMenuStripMain;
            this.Table.DataRowCount = 999;
            this.Table.DisabledViewStyle = TORMETO.Controls.DisabledViewStyle.Normal;
            this.Table.Dock = System.Windows.Forms.DockStyle.Fill;
            this.Table.FootTextHeight = 1F;
            this.Table.HeadContextMenu = null;
            this.Table.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.Table.InputFrameMode = true;
            this.Table.Location = new System.Drawing.Point(12, 91);
            this.Table.Margin = new System.Windows.Forms.Padding(2, 0, 2, 3);
            this.Table.Name = "Table";
            this.Table.SelectColumnsMode = true;
            this.Table.SelectedMultiArea = new System.Drawing.Rectangle[0];
            this.Table.Size = new System.Drawing.Size(773, 190);
            this.Table.TabIndex = 1;
            this.Table.VScrollAlwaysVisible = true;
            this.Table.ClickRefButton += new TORMETO.Controls.CellEventHandler(this.Table_ClickRefButton);
            this.Table.GotCellFocus += new TORMETO.Controls.CellEventHandler(this.Table_GotCellFocus);
            this.Table.ValidatingCell += new TORMETO.Controls.CancelCellEventHandler(this.Table_ValidatingCell);
            this.Table.ValidatedCell += new TORMETO.Controls.CellEventHandler(this.Table_ValidatedCell);
            this.Table.LostCellFocus += new TORMETO.Controls.CellEventHandler(this.Table_LostCellFocus);
            this.Table.EnterInputRow += new TORMETO.Controls.InputRowEventHandler(this.Table_EnterInputRow);
            this.Table.LeaveInputRow += new TORMETO.Controls.InputRowEventHandler(this.Table_LeaveInputRow);
            this.Table.CellValueChanged += new TORMETO.Controls.EditingCellEventHandler(this.Table_CellValueChanged);
            this.Table.SpecialKeyDown += new System.EventHandler<TORMETO.Controls.SpecialKeyEventArgs>(this.Table_SpecialKeyDown);
            this.Table.DemandCellData += new TORMETO.Controls.DemandCellDataEventHandler(this.Table_DemandCellData);
            this.Table.SelectedAreaChanged += new System.EventHandler(this.Table_SelectedAreaChanged);
            this.Table.PopupTipHelp += new System.EventHandler<TORMETO.Controls.TipHelpEventArgs>(this.Table_PopupTipHelp);
            // 
            // ContextMenuStripMain
            // 
            this.ContextMenuStripMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ContextMenuItemSave,
            this.ContextMenuSeparatorSearch,
            this.ContextMenuItemSerch,
            this.ContextMenuSeparatorBefore,
            this.ContextMenuItemBefore,
            this.ContextMenuSeparatorInsert,
            this.ContextMenuItemInsert,
            this.ContextMenuItemLineDelete,
            this.ContextMenuSeparatorLineCopy,
            this.ContextMenuItemLineCopy,
            this.ContextMenuItemLinePaste,
            this.ContextMenuItemSelectAll,
            this.ContextMenuSeparatorLabel,
            this.ContextMenuItemLabel});
            this.ContextMenuStripMain.Name = "ContextMenuStrip";
            this.ContextMenuStripMain.Size = new System.Drawing.Size(168, 232);
            // 
            // PanelCondition
            // 
            this.PanelCondition.Controls.Add(this.FlowLayoutPanel);
            this.PanelCondition.Controls.Add(this.CalculateInfo);
            this.PanelCondition.Dock = System.Windows.Forms.DockStyle.Top;
            this.PanelCondition.Location = new System.Drawing.Point(12, 12);
            this.PanelCondition.Margin = new System.Windows.Forms.Padding(0);
            this.PanelCondition.Name = "PanelCondition";
            this.PanelCondition.Padding = new System.Windows.Forms.Padding(0);
            this.PanelCondition.Size = new System.Drawing.Size(773, 79);
            this.PanelCondition.TabIndex = 0;
            // 
            // FlowLayoutPanel
            // 
            this.FlowLayoutPanel.AutoSize = true;
            this.FlowLayoutPanel.Controls.Add(this.CodeSetMgr);
            this.FlowLayoutPanel.Controls.Add(this.FlowLayoutPanelJournal);
            this.FlowLayoutPanel.Location = new System.Drawing.Point(0, 0);
            this.FlowLayoutPanel.Name = "FlowLayoutPanel";
            this.FlowLayoutPanel.Size = new System.Drawing.Size(384, 58);
            this.FlowLayoutPanel.TabIndex = 0;
            // 
            // CodeSetMgr
            // 
            this.CodeSetMgr.AllowCodeTextFlags = TORMETO.Controls.AllowTextFlags.Numeric;
            this.CodeSetMgr.AutoTopMargin = false;
            this.CodeSetMgr.CodeSetType = TORMETO.Acc.UIParts.CodeSet.CodeSetTypeEnum.Mgr;
            this.CodeSetMgr.FillZeroFlag = true;
            this.CodeSetMgr.FillZeroLength = 3;
            this.CodeSetMgr.FilterCodeTextFlags = TORMETO.Controls.AllowTextFlags.Is;
            this.FlowLayoutPanel.SetFlowBreak(this.CodeSetMgr, true);
            this.CodeSetMgr.GroupBoxVisible = false;
            this.CodeSetMgr.LimitLength = 3;
            this.CodeSetMgr.LimitUnicodeLength = 32767;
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
            this.CodeSetMgr.Enter += new System.EventHandler(this.CodeSetMgr_Enter);
            // 
            // FlowLayoutPanelJournal
            // 
            this.FlowLayoutPanelJournal.AutoSize = true;
            this.FlowLayoutPanelJournal.Controls.Add(this.LabeledDate);
            this.FlowLayoutPanelJournal.Controls.Add(this.LabeledTextBoxDenpNum);
            this.FlowLayoutPanelJournal.Location = new System.Drawing.Point(0, 19);
            this.FlowLayoutPanelJournal.Name = "FlowLayoutPanelJournal";
            this.FlowLayoutPanelJournal.Size = new System.Drawing.Size(202, 39);
            this.FlowLayoutPanelJournal.TabIndex = 11;
            // 
            // LabeledDate
            // 
            this.LabeledDate.AccTermFrom = new System.DateTime(2007, 8, 9, 0, 0, 0, 0);
            this.LabeledDate.AccTermTo = new System.DateTime(2007, 8, 9, 0, 0, 0, 0);
            this.LabeledDate.ClientProcess = null;
            this.LabeledDate.FirstFocusItem = TORMETO.Controls.DateItemType.Day;
            this.FlowLayoutPanelJournal.SetFlowBreak(this.LabeledDate, true);
            this.LabeledDate.GengoEnabled = false;
            this.LabeledDate.Holidays = null;
            this.LabeledDate.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.LabeledDate.LabelText = "伝票日付(&D)";
            this.LabeledDate.Location = new System.Drawing.Point(0, 0);
            this.LabeledDate.MaxLabelLength = 14;
            this.LabeledDate.MessageCaption = "";
            this.LabeledDate.Name = "LabeledDate";
            this.LabeledDate.ProgramName = "";
            this.LabeledDate.Size = new System.Drawing.Size(202, 20);
            this.LabeledDate.TabIndex = 0;
            this.LabeledDate.DateChanged += new System.EventHandler(this.LabeledDate_DateChanged);
            this.LabeledDate.Enter += new System.EventHandler(this.InputControl_Enter);
            // 
            // LabeledTextBoxDenpNum
            // 
            this.LabeledTextBoxDenpNum.AllowTextFlags = TORMETO.Controls.AllowTextFlags.Numeric;
            this.LabeledTextBoxDenpNum.ClientProcess = null;
            this.LabeledTextBoxDenpNum.LabelText = "伝票番号(&N)";
            this.LabeledTextBoxDenpNum.LimitLength = 5;
            this.LabeledTextBoxDenpNum.Location = new System.Drawing.Point(0, 19);
            this.LabeledTextBoxDenpNum.MaxLabelLength = 14;
            this.LabeledTextBoxDenpNum.MaxTextLength = 7;
            this.LabeledTextBoxDenpNum.Name = "LabeledTextBoxDenpNum";
            this.LabeledTextBoxDenpNum.Size = new System.Drawing.Size(126, 20);
            this.LabeledTextBoxDenpNum.TabIndex = 1;
            this.LabeledTextBoxDenpNum.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.LabeledTextBoxDenpNum.TextChanged += new System.EventHandler(this.LabeledTextBoxDenpNum_TextChanged);
            this.LabeledTextBoxDenpNum.Validating2 += new System.EventHandler<TORMETO.Controls.ValidatingEventArgs>(this.LabeledTextBoxDenpNum_Validating2);
            this.LabeledTextBoxDenpNum.Enter += new System.EventHandler(this.InputControl_Enter);
            // 
            // CalculateInfo
            // 
            this.CalculateInfo.Anchor = (((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
            this.CalculateInfo.DataRowCount = 3;
            this.CalculateInfo.Location = new System.Drawing.Point(437, 37);
            this.CalculateInfo.Margin = new System.Windows.Forms.Padding(0);
            this.CalculateInfo.Name = "CalculateInfo";
            this.CalculateInfo.Size = new System.Drawing.Size(336, 42);
            this.CalculateInfo.TabIndex = 9;
            this.CalculateInfo.TabStop = false;
            // 
            // FunctionBar
            // 
            this.FunctionBar.Commands.AddRange(new TORMETO.Controls.TormetoFunctionCommand[] {
            this.FunctionCommandHelp,
            this.FunctionCommandPrevious,
            this.FunctionCommandNext,
            this.FunctionCommandNumber,
            this.FunctionCommandInputDifference,
            this.FunctionCommandMainMenu,
            this.FunctionCommandReload,
            this.FunctionCommandSearch,
            this.FunctionCommandModify,
            this.FunctionCommandBefore,
            this.FunctionCommandRef,
            this.FunctionCommandJournalCopy,
            this.FunctionCommandClose,
            this.FunctionCommandSave});
            this.FunctionBar.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.FunctionBar.Location = new System.Drawing.Point(0, 386);
            this.FunctionBar.Name = "FunctionBar";
            this.FunctionBar.Size = new System.Drawing.Size(797, 24);
            this.FunctionBar.TabIndex = 10;
            this.FunctionBar.TabStop = false;
            // 
            // StatusStrip
            // 
            this.StatusStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.StripStatusLabelInformation,
            this.StatusLabelSelectRow});
            this.StatusStrip.Location = new System.Drawing.Point(0, 410);
            this.StatusStrip.Name = "StatusStrip";
            this.StatusStrip.Size = new System.Drawing.Size(797, 23);
            this.StatusStrip.TabIndex = 11;
            // 
            // HeaderLabel
            // 
            this.HeaderLabel.BackColor = System.Drawing.SystemColors.Control;
            this.HeaderLabel.Location = new System.Drawing.Point(0, 71);
            this.HeaderLabel.Name = "HeaderLabel";
            this.HeaderLabel.Size = new System.Drawing.Size(797, 22);
            this.HeaderLabel.TabIndex = 8;
            this.HeaderLabel.TabStop = false;
            // 
            // ToolStrip
            // 
            this.ToolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ToolStripButtonClose,
            this.ToolStripSeparatorSave,
            this.ToolStripButtonSave,
            this.toolStripSeparatorReload,
            this.ToolStripButtonReload,
            this.ToolStripSeparatorNew,
            this.ToolStripButtonNew,
            this.ToolStripButtonModify,
            this.ToolStripButtonBefore,
            this.ToolStripSeparatorPrevious,
            this.ToolStripButtonPrevious,
            this.ToolStripButtonNext,
            this.ToolStripSeparatorSearch,
            this.ToolStripButtonSerch,
            this.ToolStripSeparatorInsert,
            this.ToolStripButtonInsert,
            this.ToolStripButtonLineDelete,
            this.ToolStripButtonJournalDelete,
            this.ToolStripButtonJournalCopy,
            this.ToolStripSeparatorReferenceKmk,
            this.ToolStripDropDownButtonReferenceKmk,
            this.ToolStripSeparatorLabel,
            this.ToolStripButtonLabel,
            this.ToolStripSeparatorHelp,
            this.ToolStripButtonHelp});
            this.ToolStrip.Location = new System.Drawing.Point(0, 26);
            this.ToolStrip.Name = "ToolStrip";
            this.ToolStrip.Size = new System.Drawing.Size(797, 45);
            this.ToolStrip.TabIndex = 7;
            this.ToolStrip.Text = "toolStrip1";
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
            this.MenuStrip.Size = new System.Drawing.Size(797, 26);
            this.MenuStrip.TabIndex = 6;
            this.MenuStrip.Text = "menuStrip1";
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(797, 433);
            this.Controls.Add(this.Panel);
            this.Controls.Add(this.FunctionBar);
            this.Controls.Add(this.StatusStrip);
            this.Controls.Add(this.HeaderLabel);
            this.Controls.Add(this.ToolStrip);
            this.Controls.Add(this.MenuStrip);
            this.MinimumSize = new System.Drawing.Size(800, 425);
            this.Name = "MainForm";
            this.RefDlgAutoSupport = false;
            this.RefDlgHojoSupport = false;
            this.RefDlgKmkSupport = false;
            this.RefDlgReserveSupport = false;
            this.RefDlgTaxClassSupport = false;
            this.StateLabel = this.HeaderLabel;
            this.StatusBar = this.StatusStrip;
            this.StatusMessage = "";
            this.Text = "キャッシュ・フロー調整仕訳入力";
            this.Panel.ResumeLayout(false);
            this.ContextMenuStripMain.ResumeLayout(false);
            this.PanelCondition.ResumeLayout(false);
            this.FlowLayoutPanel.ResumeLayout(false);
            this.FlowLayoutPanelJournal.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.CalculateInfo)).EndInit();
            this.StatusStrip.ResumeLayout(false);
            this.StatusStrip.PerformLayout();
            this.ToolStrip.ResumeLayout(false);
            this.ToolStrip.PerformLayout();
            this.MenuStrip.ResumeLayout(false);
            this.MenuStrip.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

    }
}
