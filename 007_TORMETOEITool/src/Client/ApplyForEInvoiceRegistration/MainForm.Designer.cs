using System.Windows.Forms;
using TORMETO.Controls;
using TORMETO.EITool.Properties;

namespace TORMETO.EITool.Client.ApplyForEInvoiceRegistration
{
	partial class MainForm
	{
		private System.ComponentModel.IContainer components = null;

		private TormetoCommandManager CommandManager;
		private MenuStrip MenuStrip;
		private ToolStrip ToolStrip;
		private StatusStrip StatusBar;
		private TormetoFunctionBar FunctionBar;
		private ToolStripMenuItem FileMenuItem;
		private ToolStripMenuItem MenuItemUsageInformation;
		private ToolStripSeparator toolStripSeparator1;
		private ToolStripMenuItem MenuItemClose;
		private ToolStripMenuItem MenuItemEdit;
		private ToolStripMenuItem MenuItemView;
		private ToolStripMenuItem MenuItemHelp;
		private ToolStripMenuItem MenuItemCut;
		private ToolStripMenuItem MenuItemCopy;
		private ToolStripMenuItem MenuItemPaste;
		private ToolStripSeparator toolStripSeparator2;
		private ToolStripMenuItem MenuItemDelete;
		private ToolStripMenuItem MenuItemMenu;
		private ToolStripMenuItem MenuItemHelpContents;
		private ToolStripMenuItem MenuItemSearch;
		private ToolStripMenuItem MenuItemKeyword;

		private TormetoCommandItem CommandApply;
		private TormetoCommandItem CommandActivate;
		private TormetoCommandItem CommandUsageInformation;
		private TormetoCommandItem CommandDelete;
		private TormetoCommandItem CommandClose;
		private TormetoCommandItem CommandCut;
		private TormetoCommandItem CommandCopy;
		private TormetoCommandItem CommandPaste;
		private TormetoCommandItem CommandMenu;
		private TormetoCommandItem CommandHelpContents;
		private TormetoCommandItem CommandHelpSearch;
		private TormetoCommandItem CommandHelpKeyword;

		private ToolStripButton ToolButtonClose;
		private TormetoFunctionCommand FunctionCommandHelpContents;
		private TormetoFunctionCommand FunctionCommandMenu;
		private TormetoFunctionCommand FunctionCommandSave;
		private TormetoFunctionCommand FunctionCommandClose;
		private ToolStripSeparator toolStripSeparator3;
		private ToolStripButton ToolButtonUsageInformation;
		private ToolStripSeparator toolStripSeparator4;
		private ToolStripButton ToolButtonDelete;
		private ToolStripSeparator toolStripSeparator5;
		private ToolStripButton ToolButtonHelpContents;
		private TormetoPanel MainPanel;
		private TormetoGuideLabel DescriptionGuideLabel;
		private EILabeledLabel StateLabel;
		private TormetoGroupBox ApplyInfoGroupBox;
		private TormetoFlowLayoutPanel ApplyInfoPanel;
		private TormetoLabeledTextBox CompanyNameTextBox;
		private TormetoLabeledTextBox DepartmentTextBox;
		private TormetoLabeledTextBox NameTextBox;
		private TormetoLabeledTextBox MailAddressTextBox;
		private EInvoiceLabeledTextBoxWithoutPaste ReEnterMailAddressTextBox;
		private TormetoLabeledTextBox TelTextBox;
		private EILabeledLabel RegistrationNumberLabel;
		private TormetoGuideLabel RuleGuideLabel;
		private TormetoCheckBox RuleCheckBox;
		private TormetoButton ApplyButton;
		private TormetoLine Line;
		private TormetoGroupBox ActiovationGroupBox;
		private ActivationCodeControl ActivationCodeControl;
		private TormetoButton ActivateButton;
		private TormetoScrollPanel ScrollPanel;
		private TormetoCommandItem CommandShowIssuerInfoDialog;
		private TormetoButton RegistrationNumberConfirmButton;
		private TormetoFlowLayoutPanel RulePanel;
		private TormetoFlowLayoutPanel DescriptionPanel;
		private TormetoLabeledTextBox EnglishCompanyNameTextBox;
		private TormetoLabeledTextBox EnglishNameTextBox;
		private ToolStripStatusLabel StatusMessage;
		private TormetoLinkLabel RuleLinkLabel;
		private TormetoLinkLabel DescriptionLinkLabel;
		private EILabeledLabel LegalNumberLabel;
		private TormetoCommandItem CommandReissueKey;
		private TormetoCommandItem CommandImport;
		private TormetoCommandItem CommandExport;
		private ToolStripMenuItem MenuItemExport;
		private ToolStripMenuItem MenuItemImport;
		private ToolStripSeparator toolStripSeparator6;
		private ToolStripSeparator toolStripSeparator7;
		private ToolStripMenuItem MenuItemRecreateKey;

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows フォーム デザイナで生成されたコード

		/// <summary>
		///  デザイナ サポートに必要なメソッドです。このメソッドの内容を 
		///  コード エディタで変更しないでください。
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            this.CommandManager = new TORMETO.Controls.TormetoCommandManager(this.components);
            this.CommandApply = new TORMETO.Controls.TormetoCommandItem();
            this.CommandActivate = new TORMETO.Controls.TormetoCommandItem();
            this.CommandUsageInformation = new TORMETO.Controls.TormetoCommandItem();
            this.CommandDelete = new TORMETO.Controls.TormetoCommandItem();
            this.CommandClose = new TORMETO.Controls.TormetoCommandItem();
            this.CommandCut = new TORMETO.Controls.TormetoCommandItem();
            this.CommandCopy = new TORMETO.Controls.TormetoCommandItem();
            this.CommandPaste = new TORMETO.Controls.TormetoCommandItem();
            this.CommandMenu = new TORMETO.Controls.TormetoCommandItem();
            this.CommandHelpContents = new TORMETO.Controls.TormetoCommandItem();
            this.CommandHelpSearch = new TORMETO.Controls.TormetoCommandItem();
            this.CommandHelpKeyword = new TORMETO.Controls.TormetoCommandItem();
            this.CommandShowIssuerInfoDialog = new TORMETO.Controls.TormetoCommandItem();
            this.CommandReissueKey = new TORMETO.Controls.TormetoCommandItem();
            this.CommandImport = new TORMETO.Controls.TormetoCommandItem();
            this.CommandExport = new TORMETO.Controls.TormetoCommandItem();
            this.FileMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuItemUsageInformation = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.MenuItemExport = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuItemImport = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
            this.MenuItemClose = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuItemEdit = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuItemCut = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuItemCopy = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuItemPaste = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.MenuItemDelete = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator7 = new System.Windows.Forms.ToolStripSeparator();
            this.MenuItemRecreateKey = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuItemView = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuItemMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuItemHelp = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuItemHelpContents = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuItemSearch = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuItemKeyword = new System.Windows.Forms.ToolStripMenuItem();
            this.FunctionCommandHelpContents = new TORMETO.Controls.TormetoFunctionCommand();
            this.FunctionCommandMenu = new TORMETO.Controls.TormetoFunctionCommand();
            this.FunctionCommandSave = new TORMETO.Controls.TormetoFunctionCommand();
            this.FunctionCommandClose = new TORMETO.Controls.TormetoFunctionCommand();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.ToolButtonUsageInformation = new System.Windows.Forms.ToolStripButton();
            this.ToolButtonClose = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.ToolButtonDelete = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            this.ToolButtonHelpContents = new System.Windows.Forms.ToolStripButton();
            this.ApplyButton = new TORMETO.Controls.TormetoButton();
            this.ActivateButton = new TORMETO.Controls.TormetoButton();
            this.RegistrationNumberConfirmButton = new TORMETO.Controls.TormetoButton();
            this.StatusMessage = new System.Windows.Forms.ToolStripStatusLabel();
            this.MenuStrip = new System.Windows.Forms.MenuStrip();
            this.ToolStrip = new System.Windows.Forms.ToolStrip();
            this.StatusBar = new System.Windows.Forms.StatusStrip();
            this.FunctionBar = new TORMETO.Controls.TormetoFunctionBar();
            this.MainPanel = new TORMETO.Controls.TormetoPanel();
            this.RulePanel = new TORMETO.Controls.TormetoFlowLayoutPanel();
            this.RuleGuideLabel = new TORMETO.Controls.TormetoGuideLabel();
            this.RuleLinkLabel = new TORMETO.Controls.TormetoLinkLabel();
            this.DescriptionPanel = new TORMETO.Controls.TormetoFlowLayoutPanel();
            this.DescriptionGuideLabel = new TORMETO.Controls.TormetoGuideLabel();
            this.DescriptionLinkLabel = new TORMETO.Controls.TormetoLinkLabel();
            this.StateLabel = new TORMETO.EITool.EILabeledLabel();
            this.ApplyInfoGroupBox = new TORMETO.Controls.TormetoGroupBox();
            this.ApplyInfoPanel = new TORMETO.Controls.TormetoFlowLayoutPanel();
            this.CompanyNameTextBox = new TORMETO.Controls.TormetoLabeledTextBox();
            this.EnglishCompanyNameTextBox = new TORMETO.Controls.TormetoLabeledTextBox();
            this.DepartmentTextBox = new TORMETO.Controls.TormetoLabeledTextBox();
            this.NameTextBox = new TORMETO.Controls.TormetoLabeledTextBox();
            this.EnglishNameTextBox = new TORMETO.Controls.TormetoLabeledTextBox();
            this.MailAddressTextBox = new TORMETO.Controls.TormetoLabeledTextBox();
            this.ReEnterMailAddressTextBox = new TORMETO.EITool.Client.ApplyForEInvoiceRegistration.EInvoiceLabeledTextBoxWithoutPaste();
            this.TelTextBox = new TORMETO.Controls.TormetoLabeledTextBox();
            this.LegalNumberLabel = new TORMETO.EITool.EILabeledLabel();
            this.RegistrationNumberLabel = new TORMETO.EITool.EILabeledLabel();
            this.RuleCheckBox = new TORMETO.Controls.TormetoCheckBox();
            this.Line = new TORMETO.Controls.TormetoLine();
            this.ActiovationGroupBox = new TORMETO.Controls.TormetoGroupBox();
            this.ActivationCodeControl = new TORMETO.EITool.Client.ApplyForEInvoiceRegistration.ActivationCodeControl();
            this.ScrollPanel = new TORMETO.Controls.TormetoScrollPanel();
            this.MenuStrip.SuspendLayout();
            this.ToolStrip.SuspendLayout();
            this.StatusBar.SuspendLayout();
            this.MainPanel.SuspendLayout();
            this.RulePanel.SuspendLayout();
            this.DescriptionPanel.SuspendLayout();
            this.ApplyInfoGroupBox.SuspendLayout();
            this.ApplyInfoPanel.SuspendLayout();
            this.ActiovationGroupBox.SuspendLayout();
            this.ScrollPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // CommandManager
            // 
            this.CommandManager.CommandItems.AddRange(new TORMETO.Controls.TormetoCommandItem[] {
            this.CommandApply,
            this.CommandActivate,
            this.CommandUsageInformation,
            this.CommandDelete,
            this.CommandClose,
            this.CommandCut,
            this.CommandCopy,
            this.CommandPaste,
            this.CommandMenu,
            this.CommandHelpContents,
            this.CommandHelpSearch,
            this.CommandHelpKeyword,
            this.CommandShowIssuerInfoDialog,
            this.CommandReissueKey,
            this.CommandImport,
            this.CommandExport});
            this.CommandManager.Parent = this;
            this.CommandManager.Command += new System.EventHandler<TORMETO.Controls.CommandItemEventArgs>(this.CommandManager_Command);
            this.CommandManager.UpdateCommandUI += new System.EventHandler<TORMETO.Controls.CommandItemEventArgs>(this.CommandManager_UpdateCommandUI);
            // 
            // CommandApply
            // 
            this.CommandApply.CommandName = "Apply";
            // 
            // CommandActivate
            // 
            this.CommandActivate.CommandId = 1;
            this.CommandActivate.CommandName = "Activate";
            // 
            // CommandUsageInformation
            // 
            this.CommandUsageInformation.CommandId = 2;
            this.CommandUsageInformation.CommandName = "Save";
            // 
            // CommandDelete
            // 
            this.CommandDelete.CommandId = 3;
            this.CommandDelete.CommandName = "Delete";
            // 
            // CommandClose
            // 
            this.CommandClose.CommandId = 4;
            this.CommandClose.CommandName = "Close";
            // 
            // CommandCut
            // 
            this.CommandCut.CommandId = 5;
            this.CommandCut.CommandItemType = TORMETO.Controls.CommandItemType.Cut;
            this.CommandCut.CommandName = "Cut";
            // 
            // CommandCopy
            // 
            this.CommandCopy.CommandId = 6;
            this.CommandCopy.CommandItemType = TORMETO.Controls.CommandItemType.Copy;
            this.CommandCopy.CommandName = "Copy";
            // 
            // CommandPaste
            // 
            this.CommandPaste.CommandId = 7;
            this.CommandPaste.CommandName = "Paste";
            // 
            // CommandMenu
            // 
            this.CommandMenu.CommandId = 8;
            this.CommandMenu.CommandName = "Menu";
            // 
            // CommandHelpContents
            // 
            this.CommandHelpContents.CommandId = 9;
            this.CommandHelpContents.CommandItemType = TORMETO.Controls.CommandItemType.HelpContents;
            this.CommandHelpContents.CommandName = "HelpContents";
            // 
            // CommandHelpSearch
            // 
            this.CommandHelpSearch.CommandId = 10;
            this.CommandHelpSearch.CommandItemType = TORMETO.Controls.CommandItemType.HelpSearch;
            this.CommandHelpSearch.CommandName = "HelpSearch";
            // 
            // CommandHelpKeyword
            // 
            this.CommandHelpKeyword.CommandId = 11;
            this.CommandHelpKeyword.CommandItemType = TORMETO.Controls.CommandItemType.HelpKeyword;
            this.CommandHelpKeyword.CommandName = "HelpKeyword";
            // 
            // CommandShowIssuerInfoDialog
            // 
            this.CommandShowIssuerInfoDialog.CommandId = 12;
            // 
            // CommandReissueKey
            // 
            this.CommandReissueKey.CommandId = 14;
            this.CommandReissueKey.CommandName = "CommandRecreateKey";
            // 
            // CommandImport
            // 
            this.CommandImport.CommandId = 15;
            this.CommandImport.CommandName = "CommandImport";
            // 
            // CommandExport
            // 
            this.CommandExport.CommandId = 16;
            this.CommandExport.CommandName = "CommandExport";
            // 
            // FileMenuItem
            // 
            this.CommandManager.SetCommandItem(this.FileMenuItem, null);
            this.FileMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.MenuItemUsageInformation,
            this.toolStripSeparator1,
            this.MenuItemExport,
            this.MenuItemImport,
            this.toolStripSeparator6,
            this.MenuItemClose});
            this.FileMenuItem.Name = "FileMenuItem";
            this.FileMenuItem.Size = new System.Drawing.Size(67, 20);
            this.FileMenuItem.Text = "ファイル(&F)";
            // 
            // MenuItemUsageInformation
            // 
            this.CommandManager.SetCommandItem(this.MenuItemUsageInformation, this.CommandUsageInformation);
            this.MenuItemUsageInformation.Name = "MenuItemUsageInformation";
            this.MenuItemUsageInformation.Size = new System.Drawing.Size(268, 22);
            this.MenuItemUsageInformation.Text = "利用情報登録(&S)...";
            // 
            // toolStripSeparator1
            // 
            this.CommandManager.SetCommandItem(this.toolStripSeparator1, null);
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(265, 6);
            // 
            // MenuItemExport
            // 
            this.CommandManager.SetCommandItem(this.MenuItemExport, this.CommandExport);
            this.MenuItemExport.Name = "MenuItemExport";
            this.MenuItemExport.Size = new System.Drawing.Size(268, 22);
            this.MenuItemExport.Text = "デジタルインボイス情報のエクスポート(&E)...";
            // 
            // MenuItemImport
            // 
            this.CommandManager.SetCommandItem(this.MenuItemImport, this.CommandImport);
            this.MenuItemImport.Name = "MenuItemImport";
            this.MenuItemImport.Size = new System.Drawing.Size(268, 22);
            this.MenuItemImport.Text = "デジタルインボイス情報のインポート(&I)...";
            // 
            // toolStripSeparator6
            // 
            this.CommandManager.SetCommandItem(this.toolStripSeparator6, null);
            this.toolStripSeparator6.Name = "toolStripSeparator6";
            this.toolStripSeparator6.Size = new System.Drawing.Size(265, 6);
            // 
            // MenuItemClose
            // 
            this.CommandManager.SetCommandItem(this.MenuItemClose, this.CommandClose);
            this.MenuItemClose.Name = "MenuItemClose";
            this.MenuItemClose.Size = new System.Drawing.Size(268, 22);
            this.MenuItemClose.Text = "閉じる(&X)";
            // 
            // MenuItemEdit
            // 
            this.CommandManager.SetCommandItem(this.MenuItemEdit, null);
            this.MenuItemEdit.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.MenuItemCut,
            this.MenuItemCopy,
            this.MenuItemPaste,
            this.toolStripSeparator2,
            this.MenuItemDelete,
            this.toolStripSeparator7,
            this.MenuItemRecreateKey});
            this.MenuItemEdit.Name = "MenuItemEdit";
            this.MenuItemEdit.Size = new System.Drawing.Size(57, 20);
            this.MenuItemEdit.Text = "編集(&E)";
            // 
            // MenuItemCut
            // 
            this.CommandManager.SetCommandItem(this.MenuItemCut, this.CommandCut);
            this.MenuItemCut.Name = "MenuItemCut";
            this.MenuItemCut.Size = new System.Drawing.Size(199, 22);
            this.MenuItemCut.Text = "切り取り(&T)";
            // 
            // MenuItemCopy
            // 
            this.CommandManager.SetCommandItem(this.MenuItemCopy, this.CommandCopy);
            this.MenuItemCopy.Name = "MenuItemCopy";
            this.MenuItemCopy.Size = new System.Drawing.Size(199, 22);
            this.MenuItemCopy.Text = "コピー(&C)";
            // 
            // MenuItemPaste
            // 
            this.CommandManager.SetCommandItem(this.MenuItemPaste, this.CommandPaste);
            this.MenuItemPaste.Name = "MenuItemPaste";
            this.MenuItemPaste.Size = new System.Drawing.Size(199, 22);
            this.MenuItemPaste.Text = "貼り付け(&P)";
            // 
            // toolStripSeparator2
            // 
            this.CommandManager.SetCommandItem(this.toolStripSeparator2, null);
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(196, 6);
            // 
            // MenuItemDelete
            // 
            this.CommandManager.SetCommandItem(this.MenuItemDelete, this.CommandDelete);
            this.MenuItemDelete.Name = "MenuItemDelete";
            this.MenuItemDelete.Size = new System.Drawing.Size(199, 22);
            this.MenuItemDelete.Text = "削除申請(&D)";
            // 
            // toolStripSeparator7
            // 
            this.CommandManager.SetCommandItem(this.toolStripSeparator7, null);
            this.toolStripSeparator7.Name = "toolStripSeparator7";
            this.toolStripSeparator7.Size = new System.Drawing.Size(196, 6);
            // 
            // MenuItemRecreateKey
            // 
            this.CommandManager.SetCommandItem(this.MenuItemRecreateKey, this.CommandReissueKey);
            this.MenuItemRecreateKey.Name = "MenuItemRecreateKey";
            this.MenuItemRecreateKey.Size = new System.Drawing.Size(199, 22);
            this.MenuItemRecreateKey.Text = "セキュリティ情報の更新(&U)";
            // 
            // MenuItemView
            // 
            this.CommandManager.SetCommandItem(this.MenuItemView, null);
            this.MenuItemView.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.MenuItemMenu});
            this.MenuItemView.Name = "MenuItemView";
            this.MenuItemView.Size = new System.Drawing.Size(58, 20);
            this.MenuItemView.Text = "表示(&V)";
            // 
            // MenuItemMenu
            // 
            this.CommandManager.SetCommandItem(this.MenuItemMenu, this.CommandMenu);
            this.MenuItemMenu.Name = "MenuItemMenu";
            this.MenuItemMenu.Size = new System.Drawing.Size(126, 22);
            this.MenuItemMenu.Text = "メニュー(&M)";
            // 
            // MenuItemHelp
            // 
            this.CommandManager.SetCommandItem(this.MenuItemHelp, null);
            this.MenuItemHelp.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.MenuItemHelpContents,
            this.MenuItemSearch,
            this.MenuItemKeyword});
            this.MenuItemHelp.Name = "MenuItemHelp";
            this.MenuItemHelp.Size = new System.Drawing.Size(65, 20);
            this.MenuItemHelp.Text = "ヘルプ(&H)";
            // 
            // MenuItemHelpContents
            // 
            this.CommandManager.SetCommandItem(this.MenuItemHelpContents, this.CommandHelpContents);
            this.MenuItemHelpContents.Name = "MenuItemHelpContents";
            this.MenuItemHelpContents.Size = new System.Drawing.Size(136, 22);
            this.MenuItemHelpContents.Text = "目次(&C)...";
            // 
            // MenuItemSearch
            // 
            this.CommandManager.SetCommandItem(this.MenuItemSearch, this.CommandHelpSearch);
            this.MenuItemSearch.Name = "MenuItemSearch";
            this.MenuItemSearch.Size = new System.Drawing.Size(136, 22);
            this.MenuItemSearch.Text = "検索(&S)...";
            // 
            // MenuItemKeyword
            // 
            this.CommandManager.SetCommandItem(this.MenuItemKeyword, this.CommandHelpKeyword);
            this.MenuItemKeyword.Name = "MenuItemKeyword";
            this.MenuItemKeyword.Size = new System.Drawing.Size(136, 22);
            this.MenuItemKeyword.Text = "キーワード(&I)...";
            // 
            // FunctionCommandHelpContents
            // 
            this.CommandManager.SetCommandItem(this.FunctionCommandHelpContents, this.CommandHelpContents);
            this.FunctionCommandHelpContents.Tag = null;
            this.FunctionCommandHelpContents.Text = "ﾍﾙﾌﾟ";
            // 
            // FunctionCommandMenu
            // 
            this.CommandManager.SetCommandItem(this.FunctionCommandMenu, this.CommandMenu);
            this.FunctionCommandMenu.FunctionKey = TORMETO.Controls.FunctionKey.F4;
            this.FunctionCommandMenu.ModifierKeys = TORMETO.Controls.FunctionModifierKeys.Shift;
            this.FunctionCommandMenu.Tag = null;
            this.FunctionCommandMenu.Text = "ﾒﾆｭｰ";
            // 
            // FunctionCommandSave
            // 
            this.CommandManager.SetCommandItem(this.FunctionCommandSave, this.CommandUsageInformation);
            this.FunctionCommandSave.FunctionKey = TORMETO.Controls.FunctionKey.F10;
            this.FunctionCommandSave.Tag = null;
            this.FunctionCommandSave.Text = "利用情報登録";
            // 
            // FunctionCommandClose
            // 
            this.CommandManager.SetCommandItem(this.FunctionCommandClose, this.CommandClose);
            this.FunctionCommandClose.FunctionKey = TORMETO.Controls.FunctionKey.F12;
            this.FunctionCommandClose.Tag = null;
            this.FunctionCommandClose.Text = "閉じる";
            // 
            // toolStripSeparator3
            // 
            this.CommandManager.SetCommandItem(this.toolStripSeparator3, null);
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(6, 42);
            // 
            // ToolButtonUsageInformation
            // 
            this.CommandManager.SetCommandItem(this.ToolButtonUsageInformation, this.CommandUsageInformation);
            this.ToolButtonUsageInformation.Image = global::TORMETO.EITool.Properties.Resources.File_情報登録;
            this.ToolButtonUsageInformation.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.ToolButtonUsageInformation.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.ToolButtonUsageInformation.Name = "ToolButtonUsageInformation";
            this.ToolButtonUsageInformation.Size = new System.Drawing.Size(83, 39);
            this.ToolButtonUsageInformation.Text = "利用情報登録";
            this.ToolButtonUsageInformation.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            // 
            // ToolButtonClose
            // 
            this.CommandManager.SetCommandItem(this.ToolButtonClose, this.CommandClose);
            this.ToolButtonClose.Image = global::TORMETO.EITool.Properties.Resources.File_閉じる;
            this.ToolButtonClose.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.ToolButtonClose.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.ToolButtonClose.Name = "ToolButtonClose";
            this.ToolButtonClose.Size = new System.Drawing.Size(41, 39);
            this.ToolButtonClose.Text = "閉じる";
            this.ToolButtonClose.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            // 
            // toolStripSeparator4
            // 
            this.CommandManager.SetCommandItem(this.toolStripSeparator4, null);
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new System.Drawing.Size(6, 42);
            // 
            // ToolButtonDelete
            // 
            this.CommandManager.SetCommandItem(this.ToolButtonDelete, this.CommandDelete);
            this.ToolButtonDelete.Image = global::TORMETO.EITool.Properties.Resources.File_削除;
            this.ToolButtonDelete.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.ToolButtonDelete.Name = "ToolButtonDelete";
            this.ToolButtonDelete.Size = new System.Drawing.Size(59, 39);
            this.ToolButtonDelete.Text = "削除申請";
            this.ToolButtonDelete.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            // 
            // toolStripSeparator5
            // 
            this.CommandManager.SetCommandItem(this.toolStripSeparator5, null);
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            this.toolStripSeparator5.Size = new System.Drawing.Size(6, 42);
            // 
            // ToolButtonHelpContents
            // 
            this.CommandManager.SetCommandItem(this.ToolButtonHelpContents, this.CommandHelpContents);
            this.ToolButtonHelpContents.Image = global::TORMETO.EITool.Properties.Resources.Help_ヘルプ;
            this.ToolButtonHelpContents.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.ToolButtonHelpContents.Name = "ToolButtonHelpContents";
            this.ToolButtonHelpContents.Size = new System.Drawing.Size(40, 39);
            this.ToolButtonHelpContents.Text = "ヘルプ";
            this.ToolButtonHelpContents.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            // 
            // ApplyButton
            // 
            this.CommandManager.SetCommandItem(this.ApplyButton, this.CommandApply);
            this.ApplyButton.Location = new System.Drawing.Point(540, 429);
            this.ApplyButton.Margin = new System.Windows.Forms.Padding(540, 0, 0, 0);
            this.ApplyButton.MaxTextLength = 20;
            this.ApplyButton.Name = "ApplyButton";
            this.ApplyButton.Size = new System.Drawing.Size(120, 22);
            this.ApplyButton.TabIndex = 7;
            this.ApplyButton.Text = "再申請(&R)";
            this.ApplyButton.UseVisualStyleBackColor = true;
            // 
            // ActivateButton
            // 
            this.CommandManager.SetCommandItem(this.ActivateButton, this.CommandActivate);
            this.ActivateButton.Location = new System.Drawing.Point(540, 529);
            this.ActivateButton.Margin = new System.Windows.Forms.Padding(540, 0, 0, 0);
            this.ActivateButton.MaxTextLength = 20;
            this.ActivateButton.Name = "ActivateButton";
            this.ActivateButton.Size = new System.Drawing.Size(120, 22);
            this.ActivateButton.TabIndex = 9;
            this.ActivateButton.Text = "アクティベート(&S)";
            this.ActivateButton.UseVisualStyleBackColor = true;
            // 
            // RegistrationNumberConfirmButton
            // 
            this.CommandManager.SetCommandItem(this.RegistrationNumberConfirmButton, this.CommandShowIssuerInfoDialog);
            this.ApplyInfoPanel.SetFlowBreak(this.RegistrationNumberConfirmButton, true);
            this.RegistrationNumberConfirmButton.Location = new System.Drawing.Point(283, 171);
            this.RegistrationNumberConfirmButton.Margin = new System.Windows.Forms.Padding(2, 0, 0, 0);
            this.RegistrationNumberConfirmButton.MaxTextLength = 10;
            this.RegistrationNumberConfirmButton.Name = "RegistrationNumberConfirmButton";
            this.RegistrationNumberConfirmButton.Size = new System.Drawing.Size(60, 22);
            this.RegistrationNumberConfirmButton.TabIndex = 9;
            this.RegistrationNumberConfirmButton.Text = "確認(&G)...";
            this.RegistrationNumberConfirmButton.UseVisualStyleBackColor = true;
            // 
            // StatusMessage
            // 
            this.CommandManager.SetCommandItem(this.StatusMessage, null);
            this.StatusMessage.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.StatusMessage.Name = "StatusMessage";
            this.StatusMessage.Size = new System.Drawing.Size(648, 17);
            this.StatusMessage.Spring = true;
            this.StatusMessage.Text = " ";
            this.StatusMessage.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // MenuStrip
            // 
            this.MenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.FileMenuItem,
            this.MenuItemEdit,
            this.MenuItemView,
            this.MenuItemHelp});
            this.MenuStrip.Location = new System.Drawing.Point(0, 0);
            this.MenuStrip.Name = "MenuStrip";
            this.MenuStrip.Size = new System.Drawing.Size(694, 24);
            this.MenuStrip.TabIndex = 0;
            this.MenuStrip.Text = "menuStrip1";
            // 
            // ToolStrip
            // 
            this.ToolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ToolButtonClose,
            this.toolStripSeparator3,
            this.ToolButtonUsageInformation,
            this.toolStripSeparator4,
            this.ToolButtonDelete,
            this.toolStripSeparator5,
            this.ToolButtonHelpContents});
            this.ToolStrip.Location = new System.Drawing.Point(0, 24);
            this.ToolStrip.Name = "ToolStrip";
            this.ToolStrip.Size = new System.Drawing.Size(694, 42);
            this.ToolStrip.TabIndex = 1;
            this.ToolStrip.Text = "toolStrip1";
            // 
            // StatusBar
            // 
            this.StatusBar.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.StatusMessage});
            this.StatusBar.Location = new System.Drawing.Point(0, 665);
            this.StatusBar.Name = "StatusBar";
            this.StatusBar.Size = new System.Drawing.Size(694, 22);
            this.StatusBar.SizingGrip = false;
            this.StatusBar.TabIndex = 2;
            this.StatusBar.Text = "statusStrip1";
            // 
            // FunctionBar
            // 
            this.FunctionBar.Commands.AddRange(new TORMETO.Controls.TormetoFunctionCommand[] {
            this.FunctionCommandHelpContents,
            this.FunctionCommandMenu,
            this.FunctionCommandSave,
            this.FunctionCommandClose});
            this.FunctionBar.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.FunctionBar.Location = new System.Drawing.Point(0, 641);
            this.FunctionBar.Name = "FunctionBar";
            this.FunctionBar.Size = new System.Drawing.Size(694, 24);
            this.FunctionBar.TabIndex = 3;
            this.FunctionBar.TabStop = false;
            // 
            // MainPanel
            // 
            this.MainPanel.Controls.Add(this.RulePanel);
            this.MainPanel.Controls.Add(this.DescriptionPanel);
            this.MainPanel.Controls.Add(this.ActivateButton);
            this.MainPanel.Controls.Add(this.StateLabel);
            this.MainPanel.Controls.Add(this.ApplyInfoGroupBox);
            this.MainPanel.Controls.Add(this.RuleCheckBox);
            this.MainPanel.Controls.Add(this.ApplyButton);
            this.MainPanel.Controls.Add(this.Line);
            this.MainPanel.Controls.Add(this.ActiovationGroupBox);
            this.MainPanel.Location = new System.Drawing.Point(0, 0);
            this.MainPanel.Name = "MainPanel";
            this.MainPanel.Size = new System.Drawing.Size(694, 575);
            this.MainPanel.TabIndex = 4;
            // 
            // RulePanel
            // 
            this.RulePanel.AutoSize = true;
            this.RulePanel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(243)))), ((int)(((byte)(247)))), ((int)(((byte)(251)))));
            this.RulePanel.Controls.Add(this.RuleGuideLabel);
            this.RulePanel.Controls.Add(this.RuleLinkLabel);
            this.RulePanel.Location = new System.Drawing.Point(9, 352);
            this.RulePanel.Margin = new System.Windows.Forms.Padding(0, 18, 0, 0);
            this.RulePanel.Name = "RulePanel";
            this.RulePanel.Size = new System.Drawing.Size(625, 39);
            this.RulePanel.TabIndex = 4;
            // 
            // RuleGuideLabel
            // 
            this.RuleGuideLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(243)))), ((int)(((byte)(247)))), ((int)(((byte)(251)))));
            this.RulePanel.SetFlowBreak(this.RuleGuideLabel, true);
            this.RuleGuideLabel.ForeColor = System.Drawing.Color.Black;
            this.RuleGuideLabel.Location = new System.Drawing.Point(0, 0);
            this.RuleGuideLabel.Margin = new System.Windows.Forms.Padding(0);
            this.RuleGuideLabel.MaxTextLength = 100;
            this.RuleGuideLabel.Name = "RuleGuideLabel";
            this.RuleGuideLabel.Size = new System.Drawing.Size(625, 20);
            this.RuleGuideLabel.TabIndex = 4;
            this.RuleGuideLabel.Text = "下記利用規約をご確認の後、「利用規約に同意します。」にチェックを入れ申請をしてください。";
            // 
            // RuleLinkLabel
            // 
            this.RuleLinkLabel.CellValue = null;
            this.RuleLinkLabel.DisabledLinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(82)))), ((int)(((byte)(123)))));
            this.RuleLinkLabel.Location = new System.Drawing.Point(23, 19);
            this.RuleLinkLabel.Margin = new System.Windows.Forms.Padding(23, 0, 0, 0);
            this.RuleLinkLabel.MaxTextLength = 100;
            this.RuleLinkLabel.Name = "RuleLinkLabel";
            this.RuleLinkLabel.Size = new System.Drawing.Size(600, 20);
            this.RuleLinkLabel.TabIndex = 5;
            this.RuleLinkLabel.TabStop = true;
            this.RuleLinkLabel.Text = "https://einvoice-rules.example/area_product/pdf/digitalinvoice_rule.pdf";
            this.RuleLinkLabel.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.RuleLinkLabel_LinkClicked);
            // 
            // DescriptionPanel
            // 
            this.DescriptionPanel.AutoSize = true;
            this.DescriptionPanel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(243)))), ((int)(((byte)(247)))), ((int)(((byte)(251)))));
            this.DescriptionPanel.Controls.Add(this.DescriptionGuideLabel);
            this.DescriptionPanel.Controls.Add(this.DescriptionLinkLabel);
            this.DescriptionPanel.Location = new System.Drawing.Point(12, 12);
            this.DescriptionPanel.Name = "DescriptionPanel";
            this.DescriptionPanel.Size = new System.Drawing.Size(625, 51);
            this.DescriptionPanel.TabIndex = 0;
            // 
            // DescriptionGuideLabel
            // 
            this.DescriptionGuideLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(243)))), ((int)(((byte)(247)))), ((int)(((byte)(251)))));
            this.DescriptionPanel.SetFlowBreak(this.DescriptionGuideLabel, true);
            this.DescriptionGuideLabel.ForeColor = System.Drawing.Color.Black;
            this.DescriptionGuideLabel.Location = new System.Drawing.Point(0, 0);
            this.DescriptionGuideLabel.Margin = new System.Windows.Forms.Padding(0);
            this.DescriptionGuideLabel.MaxLine = 2;
            this.DescriptionGuideLabel.MaxTextLength = 100;
            this.DescriptionGuideLabel.Name = "DescriptionGuideLabel";
            this.DescriptionGuideLabel.Size = new System.Drawing.Size(625, 32);
            this.DescriptionGuideLabel.TabIndex = 0;
            this.DescriptionGuideLabel.Text = "デジタルインボイス(Peppol)を利用するために必要な接続情報の申請を行うための処理となります。\r\n申請フローについては製品ヘルプを下記リンクよりご確認ください。\r\n";
            // 
            // DescriptionLinkLabel
            // 
            this.DescriptionLinkLabel.CellValue = null;
            this.DescriptionLinkLabel.Location = new System.Drawing.Point(23, 31);
            this.DescriptionLinkLabel.Margin = new System.Windows.Forms.Padding(23, 0, 0, 0);
            this.DescriptionLinkLabel.MaxTextLength = 100;
            this.DescriptionLinkLabel.Name = "DescriptionLinkLabel";
            this.DescriptionLinkLabel.Size = new System.Drawing.Size(600, 20);
            this.DescriptionLinkLabel.TabIndex = 1;
            this.DescriptionLinkLabel.TabStop = true;
            this.DescriptionLinkLabel.Text = "ヘルプへのリンク";
            this.DescriptionLinkLabel.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.DescriptionLinkLabel_LinkClicked);
            // 
            // StateLabel
            // 
            this.StateLabel.BorderColor = System.Drawing.SystemColors.ControlText;
            this.StateLabel.Location = new System.Drawing.Point(12, 81);
            this.StateLabel.Margin = new System.Windows.Forms.Padding(0, 18, 0, 0);
            this.StateLabel.Name = "StateLabel";
            this.StateLabel.Size = new System.Drawing.Size(240, 20);
            this.StateLabel.TabIndex = 2;
            this.StateLabel.TabStop = false;
            this.StateLabel.Text = "未申請";
            this.StateLabel.TextBackColor = System.Drawing.SystemColors.Control;
            this.StateLabel.TextBorder = true;
            this.StateLabel.TextBorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.StateLabel.TextForeColor = System.Drawing.SystemColors.ControlText;
            this.StateLabel.TitleText = "申請状態";
            this.StateLabel.TitleUseMnemonic = true;
            this.StateLabel.ToolTipVisible = false;
            // 
            // ApplyInfoGroupBox
            // 
            this.ApplyInfoGroupBox.BottomControl = null;
            this.ApplyInfoGroupBox.Controls.Add(this.ApplyInfoPanel);
            this.ApplyInfoGroupBox.LabeledLineVisible = true;
            this.ApplyInfoGroupBox.Location = new System.Drawing.Point(12, 119);
            this.ApplyInfoGroupBox.Name = "ApplyInfoGroupBox";
            this.ApplyInfoGroupBox.Padding = new System.Windows.Forms.Padding(6, 8, 0, 0);
            this.ApplyInfoGroupBox.Size = new System.Drawing.Size(665, 218);
            this.ApplyInfoGroupBox.TabIndex = 3;
            this.ApplyInfoGroupBox.TabStop = false;
            this.ApplyInfoGroupBox.Text = "申請内容(&A)：";
            // 
            // ApplyInfoPanel
            // 
            this.ApplyInfoPanel.Controls.Add(this.CompanyNameTextBox);
            this.ApplyInfoPanel.Controls.Add(this.EnglishCompanyNameTextBox);
            this.ApplyInfoPanel.Controls.Add(this.DepartmentTextBox);
            this.ApplyInfoPanel.Controls.Add(this.NameTextBox);
            this.ApplyInfoPanel.Controls.Add(this.EnglishNameTextBox);
            this.ApplyInfoPanel.Controls.Add(this.MailAddressTextBox);
            this.ApplyInfoPanel.Controls.Add(this.ReEnterMailAddressTextBox);
            this.ApplyInfoPanel.Controls.Add(this.TelTextBox);
            this.ApplyInfoPanel.Controls.Add(this.LegalNumberLabel);
            this.ApplyInfoPanel.Controls.Add(this.RegistrationNumberLabel);
            this.ApplyInfoPanel.Controls.Add(this.RegistrationNumberConfirmButton);
            this.ApplyInfoPanel.Location = new System.Drawing.Point(6, 20);
            this.ApplyInfoPanel.Name = "ApplyInfoPanel";
            this.ApplyInfoPanel.Size = new System.Drawing.Size(642, 195);
            this.ApplyInfoPanel.TabIndex = 0;
            // 
            // CompanyNameTextBox
            // 
            this.CompanyNameTextBox.ClientProcess = null;
            this.ApplyInfoPanel.SetFlowBreak(this.CompanyNameTextBox, true);
            this.CompanyNameTextBox.ImeMode = System.Windows.Forms.ImeMode.Hiragana;
            this.CompanyNameTextBox.LabelText = "社名";
            this.CompanyNameTextBox.LimitLength = 128;
            this.CompanyNameTextBox.Location = new System.Drawing.Point(0, 0);
            this.CompanyNameTextBox.MaxLabelLength = 32;
            this.CompanyNameTextBox.MaxTextLength = 75;
            this.CompanyNameTextBox.Name = "CompanyNameTextBox";
            this.CompanyNameTextBox.Size = new System.Drawing.Size(642, 20);
            this.CompanyNameTextBox.TabIndex = 0;
            this.CompanyNameTextBox.TrimEndMode = true;
            this.CompanyNameTextBox.TrimStartMode = true;
            // 
            // EnglishCompanyNameTextBox
            // 
            this.EnglishCompanyNameTextBox.ClientProcess = null;
            this.ApplyInfoPanel.SetFlowBreak(this.EnglishCompanyNameTextBox, true);
            this.EnglishCompanyNameTextBox.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.EnglishCompanyNameTextBox.LabelText = "社名(英語)";
            this.EnglishCompanyNameTextBox.LimitLength = 128;
            this.EnglishCompanyNameTextBox.Location = new System.Drawing.Point(0, 19);
            this.EnglishCompanyNameTextBox.MaxLabelLength = 32;
            this.EnglishCompanyNameTextBox.MaxTextLength = 75;
            this.EnglishCompanyNameTextBox.Name = "EnglishCompanyNameTextBox";
            this.EnglishCompanyNameTextBox.Size = new System.Drawing.Size(642, 20);
            this.EnglishCompanyNameTextBox.TabIndex = 1;
            this.EnglishCompanyNameTextBox.TrimEndMode = true;
            this.EnglishCompanyNameTextBox.TrimStartMode = true;
            // 
            // DepartmentTextBox
            // 
            this.DepartmentTextBox.ClientProcess = null;
            this.ApplyInfoPanel.SetFlowBreak(this.DepartmentTextBox, true);
            this.DepartmentTextBox.ImeMode = System.Windows.Forms.ImeMode.Hiragana;
            this.DepartmentTextBox.LabelText = "担当部署";
            this.DepartmentTextBox.LimitLength = 32;
            this.DepartmentTextBox.Location = new System.Drawing.Point(0, 38);
            this.DepartmentTextBox.MaxLabelLength = 32;
            this.DepartmentTextBox.MaxTextLength = 35;
            this.DepartmentTextBox.Name = "DepartmentTextBox";
            this.DepartmentTextBox.Size = new System.Drawing.Size(402, 20);
            this.DepartmentTextBox.TabIndex = 2;
            this.DepartmentTextBox.TrimEndMode = true;
            this.DepartmentTextBox.TrimStartMode = true;
            // 
            // NameTextBox
            // 
            this.NameTextBox.ClientProcess = null;
            this.ApplyInfoPanel.SetFlowBreak(this.NameTextBox, true);
            this.NameTextBox.ImeMode = System.Windows.Forms.ImeMode.Hiragana;
            this.NameTextBox.LabelText = "担当者名";
            this.NameTextBox.LimitLength = 32;
            this.NameTextBox.Location = new System.Drawing.Point(0, 57);
            this.NameTextBox.MaxLabelLength = 32;
            this.NameTextBox.MaxTextLength = 35;
            this.NameTextBox.Name = "NameTextBox";
            this.NameTextBox.Size = new System.Drawing.Size(402, 20);
            this.NameTextBox.TabIndex = 3;
            this.NameTextBox.TrimEndMode = true;
            this.NameTextBox.TrimStartMode = true;
            // 
            // EnglishNameTextBox
            // 
            this.EnglishNameTextBox.ClientProcess = null;
            this.ApplyInfoPanel.SetFlowBreak(this.EnglishNameTextBox, true);
            this.EnglishNameTextBox.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.EnglishNameTextBox.LabelText = "担当者名(英語)";
            this.EnglishNameTextBox.LimitLength = 128;
            this.EnglishNameTextBox.Location = new System.Drawing.Point(0, 76);
            this.EnglishNameTextBox.MaxLabelLength = 32;
            this.EnglishNameTextBox.MaxTextLength = 75;
            this.EnglishNameTextBox.Name = "EnglishNameTextBox";
            this.EnglishNameTextBox.Size = new System.Drawing.Size(642, 20);
            this.EnglishNameTextBox.TabIndex = 4;
            this.EnglishNameTextBox.TrimEndMode = true;
            this.EnglishNameTextBox.TrimStartMode = true;
            // 
            // MailAddressTextBox
            // 
            this.MailAddressTextBox.ClientProcess = null;
            this.ApplyInfoPanel.SetFlowBreak(this.MailAddressTextBox, true);
            this.MailAddressTextBox.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.MailAddressTextBox.LabelText = "担当者メールアドレス";
            this.MailAddressTextBox.LimitLength = 256;
            this.MailAddressTextBox.Location = new System.Drawing.Point(0, 95);
            this.MailAddressTextBox.MaxLabelLength = 32;
            this.MailAddressTextBox.MaxTextLength = 75;
            this.MailAddressTextBox.Name = "MailAddressTextBox";
            this.MailAddressTextBox.Size = new System.Drawing.Size(642, 20);
            this.MailAddressTextBox.TabIndex = 5;
            this.MailAddressTextBox.TrimEndMode = true;
            this.MailAddressTextBox.TrimStartMode = true;
            // 
            // ReEnterMailAddressTextBox
            // 
            this.ReEnterMailAddressTextBox.ClientProcess = null;
            this.ApplyInfoPanel.SetFlowBreak(this.ReEnterMailAddressTextBox, true);
            this.ReEnterMailAddressTextBox.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.ReEnterMailAddressTextBox.LabelText = "担当者メールアドレス（再入力）";
            this.ReEnterMailAddressTextBox.LimitLength = 256;
            this.ReEnterMailAddressTextBox.Location = new System.Drawing.Point(0, 114);
            this.ReEnterMailAddressTextBox.MaxLabelLength = 32;
            this.ReEnterMailAddressTextBox.MaxTextLength = 75;
            this.ReEnterMailAddressTextBox.Name = "ReEnterMailAddressTextBox";
            this.ReEnterMailAddressTextBox.Size = new System.Drawing.Size(642, 20);
            this.ReEnterMailAddressTextBox.TabIndex = 6;
            this.ReEnterMailAddressTextBox.TrimEndMode = true;
            this.ReEnterMailAddressTextBox.TrimStartMode = true;
            this.ReEnterMailAddressTextBox.Validating2 += new System.EventHandler<TORMETO.Controls.ValidatingEventArgs>(this.ReEnterMailAddressTextBox_Validating2);
            // 
            // TelTextBox
            // 
            this.TelTextBox.AllowChars = new char[] {
        '-',
        '(',
        ')'};
            this.TelTextBox.AllowTextFlags = TORMETO.Controls.AllowTextFlags.HalfPitch;
            this.TelTextBox.ClientProcess = null;
            this.ApplyInfoPanel.SetFlowBreak(this.TelTextBox, true);
            this.TelTextBox.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.TelTextBox.LabelText = "担当者電話番号";
            this.TelTextBox.LimitLength = 26;
            this.TelTextBox.Location = new System.Drawing.Point(0, 133);
            this.TelTextBox.MaxLabelLength = 32;
            this.TelTextBox.MaxLength = 32676;
            this.TelTextBox.MaxTextLength = 30;
            this.TelTextBox.Name = "TelTextBox";
            this.TelTextBox.Size = new System.Drawing.Size(372, 20);
            this.TelTextBox.TabIndex = 7;
            this.TelTextBox.TrimEndMode = true;
            this.TelTextBox.TrimStartMode = true;
            // 
            // LegalNumberLabel
            // 
            this.LegalNumberLabel.BorderColor = System.Drawing.SystemColors.ControlText;
            this.ApplyInfoPanel.SetFlowBreak(this.LegalNumberLabel, true);
            this.LegalNumberLabel.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.LegalNumberLabel.Location = new System.Drawing.Point(0, 152);
            this.LegalNumberLabel.MaxLabelLength = 32;
            this.LegalNumberLabel.MaxTextLength = 15;
            this.LegalNumberLabel.Name = "LegalNumberLabel";
            this.LegalNumberLabel.Size = new System.Drawing.Size(282, 20);
            this.LegalNumberLabel.TabIndex = 10;
            this.LegalNumberLabel.TabStop = false;
            this.LegalNumberLabel.TextBackColor = System.Drawing.SystemColors.Control;
            this.LegalNumberLabel.TextBorder = true;
            this.LegalNumberLabel.TextBorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.LegalNumberLabel.TextForeColor = System.Drawing.SystemColors.ControlText;
            this.LegalNumberLabel.TitleText = "法人番号";
            this.LegalNumberLabel.TitleUseMnemonic = true;
            this.LegalNumberLabel.ToolTipVisible = false;
            // 
            // RegistrationNumberLabel
            // 
            this.RegistrationNumberLabel.BorderColor = System.Drawing.SystemColors.ControlText;
            this.RegistrationNumberLabel.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.RegistrationNumberLabel.Location = new System.Drawing.Point(0, 171);
            this.RegistrationNumberLabel.MaxLabelLength = 32;
            this.RegistrationNumberLabel.MaxTextLength = 15;
            this.RegistrationNumberLabel.Name = "RegistrationNumberLabel";
            this.RegistrationNumberLabel.Size = new System.Drawing.Size(282, 20);
            this.RegistrationNumberLabel.TabIndex = 8;
            this.RegistrationNumberLabel.TabStop = false;
            this.RegistrationNumberLabel.TextBackColor = System.Drawing.SystemColors.Control;
            this.RegistrationNumberLabel.TextBorder = true;
            this.RegistrationNumberLabel.TextBorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.RegistrationNumberLabel.TextForeColor = System.Drawing.SystemColors.ControlText;
            this.RegistrationNumberLabel.TitleText = "事業者登録番号";
            this.RegistrationNumberLabel.TitleUseMnemonic = true;
            this.RegistrationNumberLabel.ToolTipVisible = false;
            // 
            // RuleCheckBox
            // 
            this.RuleCheckBox.Location = new System.Drawing.Point(9, 409);
            this.RuleCheckBox.Margin = new System.Windows.Forms.Padding(0, 18, 0, 0);
            this.RuleCheckBox.MaxTextLength = 32;
            this.RuleCheckBox.Name = "RuleCheckBox";
            this.RuleCheckBox.Size = new System.Drawing.Size(192, 20);
            this.RuleCheckBox.TabIndex = 6;
            this.RuleCheckBox.Text = "利用規約に同意します。";
            this.RuleCheckBox.UseVisualStyleBackColor = true;
            // 
            // Line
            // 
            this.Line.Location = new System.Drawing.Point(12, 469);
            this.Line.Margin = new System.Windows.Forms.Padding(0, 18, 0, 0);
            this.Line.Name = "Line";
            this.Line.Size = new System.Drawing.Size(665, 4);
            this.Line.TabIndex = 7;
            this.Line.TabStop = false;
            this.Line.Text = "tormetoLine1";
            // 
            // ActiovationGroupBox
            // 
            this.ActiovationGroupBox.BottomControl = null;
            this.ActiovationGroupBox.Controls.Add(this.ActivationCodeControl);
            this.ActiovationGroupBox.LabeledLineVisible = true;
            this.ActiovationGroupBox.Location = new System.Drawing.Point(12, 483);
            this.ActiovationGroupBox.Margin = new System.Windows.Forms.Padding(0, 10, 0, 0);
            this.ActiovationGroupBox.Name = "ActiovationGroupBox";
            this.ActiovationGroupBox.Padding = new System.Windows.Forms.Padding(6, 8, 0, 0);
            this.ActiovationGroupBox.Size = new System.Drawing.Size(665, 46);
            this.ActiovationGroupBox.TabIndex = 8;
            this.ActiovationGroupBox.TabStop = false;
            this.ActiovationGroupBox.Text = "アクティベート(&B)：";
            // 
            // ActivationCodeControl
            // 
            this.ActivationCodeControl.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.ActivationCodeControl.LabelText = "アクティベーションコード";
            this.ActivationCodeControl.Location = new System.Drawing.Point(6, 20);
            this.ActivationCodeControl.MaxLabelTextLength = 28;
            this.ActivationCodeControl.Name = "ActivationCodeControl";
            this.ActivationCodeControl.Size = new System.Drawing.Size(312, 20);
            this.ActivationCodeControl.TabIndex = 0;
            // 
            // ScrollPanel
            // 
            this.ScrollPanel.Controls.Add(this.MainPanel);
            this.ScrollPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ScrollPanel.InnerPanel = this.MainPanel;
            this.ScrollPanel.Location = new System.Drawing.Point(0, 66);
            this.ScrollPanel.Name = "ScrollPanel";
            this.ScrollPanel.Size = new System.Drawing.Size(694, 575);
            this.ScrollPanel.TabIndex = 5;
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(694, 687);
            this.Controls.Add(this.ScrollPanel);
            this.Controls.Add(this.FunctionBar);
            this.Controls.Add(this.StatusBar);
            this.Controls.Add(this.ToolStrip);
            this.Controls.Add(this.MenuStrip);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MainMenuStrip = this.MenuStrip;
            this.MaximizeBox = false;
            this.Name = "MainForm";
            this.Text = "デジタルインボイスの利用申請";
            this.MenuStrip.ResumeLayout(false);
            this.MenuStrip.PerformLayout();
            this.ToolStrip.ResumeLayout(false);
            this.ToolStrip.PerformLayout();
            this.StatusBar.ResumeLayout(false);
            this.StatusBar.PerformLayout();
            this.MainPanel.ResumeLayout(false);
            this.RulePanel.ResumeLayout(false);
            this.DescriptionPanel.ResumeLayout(false);
            this.ApplyInfoGroupBox.ResumeLayout(false);
            this.ApplyInfoPanel.ResumeLayout(false);
            this.ActiovationGroupBox.ResumeLayout(false);
            this.ScrollPanel.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

		}

		#endregion
	}
}
