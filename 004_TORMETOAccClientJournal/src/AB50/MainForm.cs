/*
 * Shows bank-statement detail rows held by a Controller in a grid, lets the user tick rows for
 * transfer, and opens the related setting dialogs. Grid columns are built from controller state
 * (TargetType, BuManageMode, ReadTargetType, KoyomiMode), and the grid pulls each cell value on
 * demand from m_Controller.GetEBData(rowIndex). The controller pushes changes back through
 * SetDataRowCount, RefreshViewData and ClearView. These rebuild or repaint the grid, then gray out
 * rows with an error message and highlight rows that have no bank account. Menu items, toolbar
 * buttons, function keys, context items and buttons share TormetoCommandItem objects, so one
 * handler dispatches every command and another computes enabled state. Load, Shown, Closing and
 * Closed are forwarded to the controller, and a failed Load closes the form.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using TORMETO.Acc.BusinessEntity;
using TORMETO.Acc.ClCommon;
using TORMETO.BaseFramework;
using TORMETO.Controls;

namespace TORMETO.Acc.Client.Journal.AB50
{
    /// <summary>
    /// Implements IClientProcess only by forwarding its four properties to m_Controller.ClientInfo;
    /// the form keeps no data of its own beyond the controls.
    /// </summary>
    public class MainForm : ClientBase, IClientProcess
    {
        #region Constants
        /// <summary>
        /// Duration passed to HeaderLabel.SetToolTip when the unlinked-account warning is shown;
        /// clearing the tip passes 0 instead.
        /// </summary>
        private const int HeaderToolTipDuration = 2000;
        #endregion

        #region 画面項目

        /// <summary>
        /// Created in the constructor with this form as its argument, and added to components so it
        /// is disposed together with the form.
        /// </summary>
        private Controller m_Controller;

        /// <summary>
        /// Container created first in InitializeComponent; CommandManager and ContextMenuMain are
        /// constructed into it, and the constructor adds the controller, so Dispose(true) releases
        /// all of them.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.MenuStrip MenuBar;
        private System.Windows.Forms.ToolStripMenuItem FileMenu;
        private System.Windows.Forms.ToolStripMenuItem FileMenuItemReadSetting;
        private System.Windows.Forms.ToolStripSeparator FileMenuItemReadSettingSeparator;
        private System.Windows.Forms.ToolStripMenuItem FileMenuItemTransfer;
        private System.Windows.Forms.ToolStripSeparator FileMenuItemHandlingFolderSeparator;
        private System.Windows.Forms.ToolStripMenuItem FileMenuItemClose;
        private System.Windows.Forms.ToolStripMenuItem EditMenu;
        private System.Windows.Forms.ToolStripMenuItem EditMenuItemReload;
        private System.Windows.Forms.ToolStripMenuItem SettingMenu;
        private System.Windows.Forms.ToolStripMenuItem SettingMenuEBBankSetting;
        private System.Windows.Forms.ToolStripMenuItem SettingMenuEBJournalSettingAdd;
        private System.Windows.Forms.ToolStripMenuItem SettingMenuEBJournalSettingEdit;
        private System.Windows.Forms.ToolStripSeparator SettingMenuEBJournalSettingEditSeparator;
        private System.Windows.Forms.ToolStripMenuItem SettingMenuEBJournalSettingBatchErase;
        private System.Windows.Forms.ToolStripMenuItem ViewMenu;
        private System.Windows.Forms.ToolStripMenuItem ViewMenuItemActiveMenu;
        private System.Windows.Forms.ToolStripMenuItem HelpMenu;
        private System.Windows.Forms.ToolStripMenuItem HelpMenuItemContents;
        private System.Windows.Forms.ToolStripMenuItem HelpMenuItemSearch;
        private System.Windows.Forms.ToolStripMenuItem HelpMenuItemKeyWord;
        private System.Windows.Forms.ToolStrip ToolBar;
        private System.Windows.Forms.ToolStripButton ToolStripButtonClose;
        private System.Windows.Forms.ToolStripSeparator ToolStripButtonCloseSeparator;
        private System.Windows.Forms.ToolStripButton ToolStripButtonTransfer;
        private System.Windows.Forms.ToolStripSeparator ToolStripButtonTransferSeparator;
        private System.Windows.Forms.ToolStripButton ToolStripButtonReload;
        private System.Windows.Forms.ToolStripSeparator ToolStripButtonReloadSeparator;
        private System.Windows.Forms.ToolStripButton ToolStripButtonReadSetting;
        private System.Windows.Forms.ToolStripSeparator ToolStripButtonReadSettingSeparator;
        private System.Windows.Forms.ToolStripButton ToolStripButtonEBBankSetting;
        private System.Windows.Forms.ToolStripButton ToolStripButtonEBJournalSettingAdd;
        private System.Windows.Forms.ToolStripButton ToolStripButtonEBJournalSettingEdit;
        private System.Windows.Forms.ToolStripSeparator ToolStripButtonEBJournalSettingEditSeparator;
        private System.Windows.Forms.ToolStripButton ToolStripButtonHelp;
        private System.Windows.Forms.StatusStrip StatusBar;
        private System.Windows.Forms.ToolStripStatusLabel StatusLabel;
        private TORMETO.Controls.TormetoCommandManager CommandManager;
        private TORMETO.Controls.TormetoCommandItem CommandItemReadSetting;
        private TORMETO.Controls.TormetoCommandItem CommandItemTransfer;
        private TORMETO.Controls.TormetoCommandItem CommandItemClose;
        private TORMETO.Controls.TormetoCommandItem CommandItemReload;
        private TORMETO.Controls.TormetoCommandItem CommandItemEBBankSetting;
        private TORMETO.Controls.TormetoCommandItem CommandItemEBJournalSettingAdd;
        private TORMETO.Controls.TormetoCommandItem CommandItemEBJournalSettingEdit;
        private TORMETO.Controls.TormetoCommandItem CommandItemEBJournalSettingBatchErase;
        private TORMETO.Controls.TormetoCommandItem CommandItemActiveMenu;
        private TORMETO.Controls.TormetoCommandItem CommandItemHelpContents;
        private TORMETO.Controls.TormetoCommandItem CommandItemHelpSearch;
        private TORMETO.Controls.TormetoCommandItem CommandItemHelpKeyWord;
        private TORMETO.Controls.TormetoFunctionBar FunctionBar;
        private TORMETO.Controls.TormetoFunctionCommand FunctionCommandHelp;
        private TORMETO.Controls.TormetoFunctionCommand FunctionCommandActiveMenu;
        private TORMETO.Controls.TormetoFunctionCommand FunctionCommandReload;
        private TORMETO.Controls.TormetoFunctionCommand FunctionCommandEBJournalSettingAdd;
        private TORMETO.Controls.TormetoFunctionCommand FunctionCommandEBJournalSettingEdit;
        private TORMETO.Controls.TormetoFunctionCommand FunctionCommandReadSetting;
        private TORMETO.Controls.TormetoFunctionCommand FunctionCommandEBBankSetting;
        private TORMETO.Controls.TormetoFunctionCommand FunctionCommandTransfer;
        private TORMETO.Controls.TormetoFunctionCommand FunctionCommandClose;
        private System.Windows.Forms.ContextMenuStrip ContextMenuMain;
        private System.Windows.Forms.ToolStripMenuItem ContextMenuItemEBBankSetting;
        private System.Windows.Forms.ToolStripMenuItem ContextMenuItemEBJournalSettingAdd;
        private System.Windows.Forms.ToolStripMenuItem ContextMenuItemEBJournalSettingEdit;
        private TORMETO.Controls.TormetoCommandItem CommandItemEditFeeClass;
        private System.Windows.Forms.ToolStripMenuItem SettingMenuEditFeeClass;
        private System.Windows.Forms.ToolStripSeparator SettingMenuEditFeeClassSeparator;
        private System.Windows.Forms.ToolStripButton ToolStripButtonEditFeeClass;
        private System.Windows.Forms.ToolStripSeparator ToolStripButtonEditFeeClassSeparator;
        private TORMETO.Controls.TormetoPanel PanelMain;
        private TORMETO.Controls.TormetoView ViewMain;
        private TORMETO.Controls.TormetoMultiRadioButton MultiRadioButtonTargetType;
        private TORMETO.Acc.UIParts.Label.AccHeaderLabel HeaderLabel;
        private System.Windows.Forms.TableLayoutPanel TableLayoutPanel;
        private TORMETO.Controls.TormetoFlowLayoutPanel tormetoFlowLayoutPanel1;
        private TORMETO.Controls.TormetoLabel LabelDummy;
        private TORMETO.Controls.TormetoFlowLayoutPanel tormetoFlowLayoutPanel2;
        private TORMETO.Controls.TormetoButton ButtonAllCheckOn;
        private TORMETO.Controls.TormetoButton ButtonAllCheckOff;
        private TORMETO.Controls.TormetoCommandItem CommandItemAllCheckOn;
        private TORMETO.Controls.TormetoCommandItem CommandItemAllCheckOff;
        private System.Windows.Forms.ToolStripSeparator SettingMenuuEBJournalSettingBatchEraseSeparator1;
        private System.Windows.Forms.ToolStripMenuItem SettingMenuReceiveComfirm;
        private TORMETO.Controls.TormetoCommandItem CommandItemFolderHandling;
        private System.Windows.Forms.ToolStripMenuItem FileMenuItemFolderHandling;
        private System.Windows.Forms.ToolStripSeparator FileMenuItemTransferSeparator;

        #endregion

        #region 初期化

        public MainForm()
        {
            // Must run before the controller is created, because components is only assigned
            // inside InitializeComponent and the Add below would otherwise fail.
            InitializeComponent();

            m_Controller = new Controller( this );
            this.components.Add( m_Controller );
        }

        #endregion

        #region ライフサイクルに関するメソッド

        protected override void OnLoad( EventArgs e )
        {
            // Skips all controller work in the designer, where no controller data is available.
            if( DesignMode == false )
            {
                // A false Load closes the form and returns before base.OnLoad, so the Load event
                // is not raised and no columns are built.
                if( m_Controller.Load() == false )
                {
                    Close();
                    return;
                }

                // Tags the radio items with TargetType values first, so a selection change can be
                // mapped to a type; InitializeView then builds columns from the controller's
                // current modes.
                this.InitializeMultiRadioButton();
                this.InitializeView();
                SettingMenuReceiveComfirm.Checked = ReceiveComfirmChecked;
            }

            base.OnLoad( e );
        }

        protected override void OnShown( EventArgs e )
        {
            // The base call runs first so the Shown event has been raised before the controller's
            // Shown step.
            base.OnShown( e );

            m_Controller.Shown();
        }

        protected override void OnClosed( EventArgs e )
        {
            base.OnClosed( e );

            ReceiveComfirmChecked = SettingMenuReceiveComfirm.Checked;
            // The controller's Closed step is skipped unless the base class reports IsLoaded.
            if( IsLoaded )
            {
                m_Controller.Closed();
            }
        }

        protected override void OnClosing( CancelEventArgs e )
        {
            // The controller can veto closing by returning false. Cancel is only ever set to true
            // here, so a cancel set elsewhere is never cleared, and it is set before
            // base.OnClosing so Closing handlers see it.
            if( m_Controller.Closing() == false )
            {
                e.Cancel = true;
            }

            base.OnClosing( e );
        }

        protected override void Dispose( bool disposing )
        {
            // Components are released only on an explicit dispose, not from the finalizer path.
            if( disposing && ( components != null ) )
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        #endregion

        #region IClientProcess メンバ

        /// <summary>
        /// These four properties store nothing on the form. They read and write
        /// m_Controller.ClientInfo, so they work only after the constructor has created the
        /// controller.
        /// </summary>
        public IClientCallReceiver CallReceiver
        {
            get
            {
                return m_Controller.ClientInfo.CallReceiver;
            }
            set
            {
                m_Controller.ClientInfo.CallReceiver = value;
            }
        }

        public string CallerId
        {
            get
            {
                return m_Controller.ClientInfo.CallerId;
            }
            set
            {
                m_Controller.ClientInfo.CallerId = value;
            }
        }

        public Guid ClientGuid
        {
            get
            {
                return m_Controller.ClientInfo.ClientGuid;
            }
            set
            {
                m_Controller.ClientInfo.ClientGuid = value;
            }
        }

        public string ProgramId
        {
            get
            {
                return m_Controller.ClientInfo.ProgramId;
            }
            set
            {
                m_Controller.ClientInfo.ProgramId = value;
            }
        }

        #endregion

        #region 口座の種類ラジオボタンに関するメソッド

        /// <summary>
        /// The tags follow the item order added in InitializeComponent: index 0 both directions
        /// maps to Both, index 1 withdrawals only maps to Contribute, and index 2 deposits only
        /// maps to Receive. Index 0 makes Both the initial choice.
        /// </summary>
        private void InitializeMultiRadioButton()
        {
            MultiRadioButtonTargetType.ItemList[0].Tag = TargetType.Both;
            MultiRadioButtonTargetType.ItemList[1].Tag = TargetType.Contribute;
            MultiRadioButtonTargetType.ItemList[2].Tag = TargetType.Receive;
            MultiRadioButtonTargetType.SelectedIndex = 0;
        }

        /// <summary>
        /// The view is cleared before the type changes so no row is drawn against the old columns.
        /// SetTargetType must precede InitializeView because the column builders read
        /// m_Controller.TargetType.
        /// </summary>
        private void MultiRadioButtonTargetType_SelectedValueChanged( object sender, EventArgs e )
        {
            this.ClearView();
            m_Controller.SetTargetType( (TargetType)MultiRadioButtonTargetType.SelectedValue );
            InitializeView();
        }

        #endregion

        #region InitializeView

        /// <summary>
        /// Clears and rebuilds header and body columns together. The two builders must add columns
        /// with the same names and widths under the same conditions, or header and body fall out of
        /// step. Rows and DataRowCount are not touched here.
        /// </summary>
        private void InitializeView()
        {
            ViewMain.HeadColumns.Clear();
            ViewMain.BodyColumns.Clear();

            this.InitializeViewHeader();
            this.InitializeViewBody();

            ViewMain.UpdateView();
        }

        /// <summary>
        /// Header captions use CreateCaptionCell; every conditional column here has a matching
        /// condition in InitializeViewBody.
        /// </summary>
        private void InitializeViewHeader()
        {
            TormetoColumn column;

            ViewMain.HeadColumns.DefaultStyle.ForeColor = DefaultLabelStyle.ReportTitleForeColor;
            ViewMain.HeadColumns.DefaultStyle.BackColor = DefaultLabelStyle.ReportTitleBackColor;

            column = new TormetoColumn( "ColumnTransferTarget", 8 );
            column.Cells.Add( CreateCaptionCell( "転送" ) );
            ViewMain.HeadColumns.Add( column );

            column = new TormetoColumn( "ColumnBankAccountName", 42 );
            column.CanResize = true;
            column.Cells.Add( CreateCaptionCell( "口 座 名" ) );
            ViewMain.HeadColumns.Add( column );

            column = new TormetoColumn( "ColumnDate", 22 );
            column.Cells.Add( CreateCaptionCell( "日　　付" ) );
            ViewMain.HeadColumns.Add( column );

            // Example: with Receive only the deposit column is added, with Contribute only the
            // withdrawal column, and with Both both columns appear, withdrawal first.
            if( m_Controller.TargetType != TargetType.Receive )
            {
                column = new TormetoColumn( "ColumnContribute", 20 );
                column.Cells.Add( CreateCaptionCell( "出　　金" ) );
                ViewMain.HeadColumns.Add( column );
            }

            if( m_Controller.TargetType != TargetType.Contribute )
            {
                column = new TormetoColumn( "ColumnReceive", 20 );
                column.Cells.Add( CreateCaptionCell( "入　　金" ) );
                ViewMain.HeadColumns.Add( column );
            }

            column = new TormetoColumn( "ColumnTradeClass", 15 );
            column.Cells.Add( CreateCaptionCell( "取引区分" ) );
            ViewMain.HeadColumns.Add( column );

            column = new TormetoColumn( "ColumnPayerMyNumber", 22 );
            column.Cells.Add( CreateCaptionCell( "支払人企業法人コード" ) );
            ViewMain.HeadColumns.Add( column );

            column = new TormetoColumn( "ColumnSenderName", 52 );
            column.Cells.Add( CreateCaptionCell( "振込依頼人名" ) );
            ViewMain.HeadColumns.Add( column );

            column = new TormetoColumn( "ColumnEDIInformation", 22 );
            column.Cells.Add( CreateCaptionCell( "EDI情報" ) );
            ViewMain.HeadColumns.Add( column );

            column = new TormetoColumn( "ColumnRem", 52 );
            column.Cells.Add( CreateCaptionCell( "摘　　　　　要" ) );
            ViewMain.HeadColumns.Add( column );

            column = new TormetoColumn( "ColumnKmk", 16 );
            column.Cells.Add( CreateCaptionCell( "主科目" ) );
            ViewMain.HeadColumns.Add( column );

            column = new TormetoColumn( "ColumnHojo", 16 );
            column.Cells.Add( CreateCaptionCell( "補助・中科目" ) );
            ViewMain.HeadColumns.Add( column );

            column = new TormetoColumn( "ColumnSho", 16 );
            column.Cells.Add( CreateCaptionCell( "小科目" ) );
            ViewMain.HeadColumns.Add( column );

            // The division column appears only when BuManageMode is not NotManage. Its caption is
            // a fixed text when ApplicationConfig.AppId equals "Psc20", and TermTool.事業 otherwise.
            if( m_Controller.BuManageMode != BuManageMode.NotManage )
            {
                string buText = (ApplicationConfig.AppId == "Psc20")
                    ? "事　　業"
                    : TermTool.事業;
                column = new TormetoColumn( "ColumnBu", 42 );
                column.Cells.Add( CreateCaptionCell( buText ) );
                ViewMain.HeadColumns.Add( column );
            }

            // The file-information column exists only when data is read from a FilePath. Its
            // column and cell are both named FileInformationText, which DemandCellData matches.
            if( m_Controller.ReadTargetType == ReadTargetType.FilePath )
            {
                column = new TormetoColumn( "FileInformationText", 40 );
                column.Cells.Add( CreateCaptionCell( "ファイル情報" ) );
                ViewMain.HeadColumns.Add( column );
            }
        }

        private void InitializeViewBody()
        {
            TormetoColumn column;
            TormetoCell cell;

            // Sets the normal and the Alt row colour pairs for the body; rows assigned by
            // SetErrorInformation override them with their own Style.
            ViewMain.BodyColumns.DefaultStyle.ForeColor = DefaultLabelStyle.ReportRowForeColor;
            ViewMain.BodyColumns.DefaultStyle.BackColor = DefaultLabelStyle.ReportRowBackColor;
            ViewMain.BodyColumns.DefaultAltStyle.ForeColor = DefaultLabelStyle.ReportRowAltForeColor;
            ViewMain.BodyColumns.DefaultAltStyle.BackColor = DefaultLabelStyle.ReportRowAltBackColor;

            // The check cell is the only cell whose click toggles IsTransferTarget
            // (ViewMain_ClickCell), and double-clicks on it are ignored by
            // ViewMain_DoubleClickCell.
            column = new TormetoColumn( "ColumnTransferTarget", 8 );
            cell = new TormetoCell( "CellTransferTarget", CellType.Check );
            cell.TextHeight = 1;
            cell.TextWidth = 8;
            cell.ToolTipVisible = true;
            cell.ToolTipBehaviour = ToolTipBehaviour.Always;
            column.Cells.Add( cell );
            ViewMain.BodyColumns.Add( column );

            column = new TormetoColumn( "ColumnBankAccountName", 42 );
            column.CanResize = true;
            cell = CreateTextCell( "CellBankAccountName", 42 );
            cell.CanResize = true;
            column.Cells.Add( cell );
            ViewMain.BodyColumns.Add( column );

            column = new TormetoColumn( "ColumnDate", 22 );
            cell = new TormetoCell( "CellDate", CellType.Date );
            cell.CellStyle.Alignment = StringAlignment.Near;
            cell.CellStyle.LineAlignment = StringAlignment.Center;

            // Drop gives a drop-down calendar; any other KoyomiMode value falls back to the static
            // calendar.
            if( m_Controller.KoyomiMode == KoyomiMode.Drop )
            {
                cell.DateCalendarStyle = CalendarStyle.DropDownCalendar;
            }
            else
            {
                cell.DateCalendarStyle = CalendarStyle.StaticCalendar;
            }

            cell.TextHeight = 1;
            cell.TextWidth = 22;
            cell.ToolTipVisible = true;
            cell.ToolTipBehaviour = ToolTipBehaviour.Always;
            column.Cells.Add( cell );
            ViewMain.BodyColumns.Add( column );

            // Same conditions as the header. DemandCellData fills CellContribute only for Output
            // rows and CellReceive only for Input rows, so under Both each amount shows in one
            // column only.
            if( m_Controller.TargetType != TargetType.Receive )
            {
                column = new TormetoColumn( "ColumnContribute", 20 );
                column.Cells.Add( CreateMoneyCell( "CellContribute" ) );
                ViewMain.BodyColumns.Add( column );
            }

            if( m_Controller.TargetType != TargetType.Contribute )
            {
                column = new TormetoColumn( "ColumnReceive", 20 );
                column.Cells.Add( CreateMoneyCell( "CellReceive" ) );
                ViewMain.BodyColumns.Add( column );
            }

            column = new TormetoColumn( "ColumnTradeClass", 15 );
            column.Cells.Add( CreateTextCell( "CellTradeClass", 15 ) );
            ViewMain.BodyColumns.Add( column );

            column = new TormetoColumn( "ColumnPayerMyNumber", 22 );
            column.Cells.Add( CreateTextCell( "CellPayerMyNumber", 22 ) );
            ViewMain.BodyColumns.Add( column );

            column = new TormetoColumn( "ColumnSenderName", 52 );
            column.Cells.Add( CreateTextCell( "CellSenderName", 52 ) );
            ViewMain.BodyColumns.Add( column );

            column = new TormetoColumn( "ColumnEDIInformation", 22 );
            column.Cells.Add( CreateTextCell( "CellEDIInformation", 22 ) );
            ViewMain.BodyColumns.Add( column );

            column = new TormetoColumn( "ColumnRem", 52 );
            column.Cells.Add( CreateTextCell( "CellRem", 52 ) );
            ViewMain.BodyColumns.Add( column );

            column = new TormetoColumn( "ColumnKmk", 16 );
            column.Cells.Add( CreateTextCell( "CellKmk", 16 ) );
            ViewMain.BodyColumns.Add( column );

            column = new TormetoColumn( "ColumnHojo", 16 );
            column.Cells.Add( CreateTextCell( "CellHojo", 16 ) );
            ViewMain.BodyColumns.Add( column );

            column = new TormetoColumn( "ColumnSho", 16 );
            column.Cells.Add( CreateTextCell( "CellSho", 16 ) );
            ViewMain.BodyColumns.Add( column );

            // Must match the header's BuManageMode check, or the CellBu column count differs
            // between header and body.
            if( m_Controller.BuManageMode != BuManageMode.NotManage )
            {
                column = new TormetoColumn( "ColumnBu", 42 );
                column.Cells.Add( CreateTextCell( "CellBu", 42 ) );
                ViewMain.BodyColumns.Add( column );
            }

            if( m_Controller.ReadTargetType == ReadTargetType.FilePath )
            {
                column = new TormetoColumn( "FileInformationText", 40 );
                column.Cells.Add( CreateTextCell( "FileInformationText", 40 ) );
                ViewMain.BodyColumns.Add( column );
            }
        }

        /// <summary>
        /// The caption is fixed text via FixText, and the cell name is empty, so it matches no case
        /// in ViewMain_DemandCellData.
        /// </summary>
        private static TormetoCell CreateCaptionCell( string caption )
        {
            TormetoCell cell = new TormetoCell( string.Empty, CellType.Label );
            cell.CellStyle.LineAlignment = StringAlignment.Center;
            cell.CellStyle.Alignment = StringAlignment.Center;
            cell.CellStyle.FixText = caption;
            cell.TextHeight = 1;
            cell.CellStyle.Border = BorderStyle.Fixed3D;
            return cell;
        }

        /// <summary>
        /// The width is in text units and becomes TextWidth. Callers pass the same number they give
        /// the column, e.g. 42 for the account name, so cell and column line up.
        /// </summary>
        private static TormetoCell CreateTextCell( string cellName, float width )
        {
            TormetoCell cell = new TormetoCell( cellName, CellType.Text );
            cell.CellStyle.Alignment = StringAlignment.Near;
            cell.CellStyle.LineAlignment = StringAlignment.Center;
            cell.CellStyle.Anchor = CellAnchorStyles.Top | CellAnchorStyles.Bottom;
            cell.TextHeight = 1;
            cell.TextWidth = width;
            cell.ToolTipVisible = true;
            cell.ToolTipBehaviour = ToolTipBehaviour.Always;
            return cell;
        }

        /// <summary>
        /// Money cells are right-aligned with comma grouping. The fixed TextWidth of 20 matches the
        /// width 20 used for both money columns.
        /// </summary>
        private static TormetoCell CreateMoneyCell( string cellName )
        {
            TormetoCell cell = new TormetoCell( cellName, CellType.Money );
            cell.CellStyle.Alignment = StringAlignment.Far;
            cell.CellStyle.LineAlignment = StringAlignment.Center;
            cell.CellStyle.Anchor = CellAnchorStyles.Top | CellAnchorStyles.Bottom;
            cell.TextHeight = 1;
            cell.TextWidth = 20;
            cell.FormatComma = true;
            cell.ToolTipVisible = true;
            cell.ToolTipBehaviour = ToolTipBehaviour.Always;
            return cell;
        }

        /// <summary>
        /// Gray row used for detail rows with an error message; it also disables the check cell.
        /// ClickCell and the Space key check ErrorMessage themselves as well.
        /// </summary>
        private TormetoRow CreateDisableRow()
        {
            TormetoRow row = new TormetoRow();
            row.Style = new TormetoColumnStyle( SystemColors.GrayText, SystemColors.Control );

            TormetoRowColumn column = new TormetoRowColumn( "ColumnTransferTarget" );
            column.Cells.Add( new TormetoRowCell( "CellTransferTarget" ) { Enabled = false } );

            row.Columns.Add( column );
            return row;
        }

        /// <summary>
        /// Highlight row used for detail rows without a bank account; only the background differs
        /// from the normal row colour.
        /// </summary>
        private TormetoRow CreateWorningRow()
        {
            return new TormetoRow()
            { 
                Style = new TormetoColumnStyle( DefaultLabelStyle.ReportRowForeColor, AccColors.TableRowHighlightColors.WorningBackColor )
            };
        }

        /// <summary>
        /// Recomputes row styling from the controller's data for every index below DataRowCount. It
        /// clears the header text first, so the warning disappears once no unlinked row remains.
        /// </summary>
        private void SetErrorInformation()
        {
            HeaderLabel.LeftText = string.Empty;
            HeaderLabel.SetToolTip( string.Empty, 0 );
            ViewMain.Rows.Clear();

            // One instance of each style row is created and the same object is assigned to every
            // matching index.
            TormetoRow row = CreateDisableRow();
            TormetoRow worningRow = CreateWorningRow();
            bool isExistWorning = false;

            for( int rowIndex = 0; rowIndex < ViewMain.DataRowCount; rowIndex++ )
            {
                EBData targetData = m_Controller.GetEBData( rowIndex );
                // A non-empty ErrorMessage marks the row gray, whether or not it has a bank
                // account.
                if( string.IsNullOrEmpty( targetData.ErrorMessage ) == false )
                {
                    ViewMain.Rows[ rowIndex ] = row;
                }
                // 口座の選択不備
                if( targetData.BankAccount == null )
                {
                    // Rows were cleared above, so null means the row is not styled yet. An error
                    // row therefore stays gray instead of turning yellow, but it still sets
                    // isExistWorning, so the header message appears.
                    if( ViewMain.Rows[rowIndex] == null )
                    {
                        ViewMain.Rows[ rowIndex ] = worningRow;
                    }

                    isExistWorning = true;
                }
            }

            // The header warning and its tool tip are shown once, however many rows lack an
            // account.
            if( isExistWorning == true )
            {
                HeaderLabel.LeftText = "法人口座と結びついていない明細が存在します。";
                HeaderLabel.SetToolTip( "黄色の明細行の仕訳を作成する場合は [入出金口座の設定] から法人口座を指定してください。", HeaderToolTipDuration );
            }
        }

        /// <summary>
        /// Resets the grid to an empty state. InputFrame (-1, -1) makes IsValidRangeSelect false,
        /// so the bank-setting command and the Space toggle are inactive until a row is selected
        /// again.
        /// </summary>
        public void ClearView()
        {
            HeaderLabel.LeftText = string.Empty;
            HeaderLabel.SetToolTip( string.Empty, 0 );
            ViewMain.InputFrame = new Point( -1, -1 );
            ViewMain.DataRowCount = 0;
            ViewMain.Rows.Clear();
        }

        public void FocusFirst()
        {
            MultiRadioButtonTargetType.Focus();
        }

        /// <summary>
        /// Full refresh for a new row count: clear, rebuild columns, set the count, then style
        /// rows. SetErrorInformation must run after DataRowCount is set because its loop is bounded
        /// by it; with a count of 0 the loop is skipped and the header stays empty.
        /// </summary>
        public void SetDataRowCount( int count )
        {
            this.ClearView();
            InitializeView();

            ViewMain.DataRowCount = count;
            this.SetErrorInformation();
            ViewMain.RefreshCellValues();
        }

        /// <summary>
        /// Light refresh for data changes that keep the row count: the columns stay, row styles are
        /// recomputed, and the grid re-requests cell values.
        /// </summary>
        public void RefreshViewData()
        {
            this.SetErrorInformation();
            ViewMain.RefreshCellValues();
        }

        #endregion

        #region ViewMain上でのイベント

        /// <summary>
        /// The grid asks for each visible cell by name and row index. Unlisted names leave NewValue
        /// unset, and null references (account, subjects, division, file information) become an
        /// empty string.
        /// </summary>
        private void ViewMain_DemandCellData( object sender, DemandCellEventArgs args )
        {
            EBData targetData = m_Controller.GetEBData( args.RowIndex );

            switch( args.Name )
            {
                case "CellTransferTarget":
                    args.NewValue = targetData.IsTransferTarget;
                    break;
                case "CellBankAccountName":
                    if( targetData.BankAccount == null )
                    {
                        args.NewValue = string.Empty;
                    }
                    else
                    {
                        // The displayed name comes from the nested BankAccount inside the row's
                        // BankAccount entry.
                        args.NewValue = targetData.BankAccount.BankAccount.Name;
                    }
                    break;
                case "CellDate":
                    args.NewValue = targetData.Date;
                    break;
                case "CellContribute":
                    // Output rows fill only the withdrawal cell; for other rows NewValue is left
                    // unset here.
                    if( targetData.InputOutputType == InputOutputType.Output )
                    {
                        args.NewValue = targetData.Money;
                    }
                    break;
                case "CellReceive":
                    // Input rows fill only the deposit cell, mirroring the withdrawal case.
                    if( targetData.InputOutputType == InputOutputType.Input )
                    {
                        args.NewValue = targetData.Money;
                    }
                    break;
                case "CellTradeClass":
                    args.NewValue = targetData.TradeClass;
                    break;
                case "CellPayerMyNumber":
                    args.NewValue = targetData.PayerMyNumber;
                    break;
                case "CellSenderName":
                    args.NewValue = targetData.SenderName;
                    break;
                case "CellEDIInformation":
                    args.NewValue = targetData.EDIInformation;
                    break;
                case "CellRem":
                    args.NewValue = targetData.Summary;
                    break;
                case "CellKmk":
                    if( targetData.Kmk == null )
                    {
                        args.NewValue = string.Empty;
                    }
                    else
                    {
                        args.NewValue = targetData.Kmk.Name;
                    }
                    break;
                case "CellHojo":
                    if( targetData.Hojo == null )
                    {
                        args.NewValue = string.Empty;
                    }
                    else
                    {
                        args.NewValue = targetData.Hojo.Name;
                    }
                    break;
                case "CellSho":
                    if( targetData.Sho == null )
                    {
                        args.NewValue = string.Empty;
                    }
                    else
                    {
                        args.NewValue = targetData.Sho.Name;
                    }
                    break;
                case "CellBu":
                    if( targetData.Bu == null )
                    {
                        args.NewValue = string.Empty;
                    }
                    else
                    {
                        args.NewValue = targetData.Bu.Name;
                    }
                    break;
                case "FileInformationText":
                    if( targetData.FileInformation == null )
                    {
                        args.NewValue = string.Empty;
                    }
                    else
                    {
                        args.NewValue = targetData.FileInformation.FileInfomationText_TableDisplay;
                    }
                    break;
            }
        }

        private void ViewMain_ClickCell( object sender, CellEventArgs args )
        {
            // Only clicks on the body's check cell toggle the row; Point.Y is used as the data row
            // index.
            if( ( args.ElementType == ViewElementType.Body ) &&
                ( args.CellName == "CellTransferTarget" ) )
            {
                EBData rowData = m_Controller.GetEBData( args.Point.Y );
                // Rows with an error message cannot be toggled; a successful toggle repaints all
                // values so the check mark updates.
                if( string.IsNullOrEmpty( rowData.ErrorMessage ) == true )
                {
                    rowData.IsTransferTarget = !rowData.IsTransferTarget;
                    ViewMain.RefreshCellValues();
                }
            }
        }

        private void ViewMain_PopupTipHelp( object sender, TipHelpEventArgs e )
        {
            // A tip is shown only for body rows below DataRowCount that carry an error message,
            // with that message as text; every other case cancels the tip.
            if( e.ElementType == ViewElementType.Body )
            {
                if( e.Point.Y < ViewMain.DataRowCount )
                {
                    EBData rowData = m_Controller.GetEBData( e.Point.Y );
                    if (string.IsNullOrEmpty(rowData.ErrorMessage) == false)
                    {
                        e.TipText = rowData.ErrorMessage;
                        return;
                    }
                }
            }
            e.Cancel = true;
        }

        private void ViewMain_DoubleClickCell( object sender, CellEventArgs args )
        {
            // Double-clicking any body cell except the check cell opens the journal setting for
            // that row: Add when it has none yet, Edit otherwise.
            if( (args.ElementType == ViewElementType.Body) &&
                (args.CellName != "CellTransferTarget") )
            {
                EBData rowData = m_Controller.GetEBData( args.Point.Y );
                if( rowData.JournalSetting == null )
                {
                    m_Controller.AddEBJournalSetting( args.Point.Y );
                }
                else
                {
                    m_Controller.EditEBJournalSetting( args.Point.Y );
                }
            }
        }

        private void ViewMain_PreviewKeyDown( object sender, PreviewKeyDownEventArgs e )
        {
            // Space toggles the row under the input frame, only while that row is inside the data
            // range; rows with an error message are left unchanged, as in ClickCell.
            if( ( e.KeyCode == Keys.Space ) && this.IsValidRangeSelect )
            {
                EBData rowData = m_Controller.GetEBData( ViewMain.InputFrame.Y );
                if( string.IsNullOrEmpty( rowData.ErrorMessage ) == true )
                {
                    rowData.IsTransferTarget = !rowData.IsTransferTarget;
                    ViewMain.RefreshCellValues();
                }
            }
        }

        #endregion

        #region コマンド関係

        /// <summary>
        /// True when InputFrame.Y is in [0, DataRowCount). Example: with 5 rows, Y values 0 to 4
        /// are valid, while -1 after ClearView or 5 are not.
        /// </summary>
        private bool IsValidRangeSelect
        {
            get
            {
                return
                    (0 <= ViewMain.InputFrame.Y) &&
                    (ViewMain.InputFrame.Y < ViewMain.DataRowCount);
            }
        }

        /// <summary>
        /// Every menu item, toolbar button, function key, context item and button bound to a
        /// command item arrives here, so each action has a single entry point. The three help
        /// command items have no branch here.
        /// </summary>
        private void CommandManager_Command( object sender, CommandItemEventArgs e )
        {
            if( e.CommandItem == CommandItemReadSetting )
            {
                this.OnReadSetting();
            }
            else if( e.CommandItem == CommandItemTransfer )
            {
                this.OnTransfer();
            }
            else if( e.CommandItem == CommandItemClose )
            {
                this.Close();
            }
            else if( e.CommandItem == CommandItemReload )
            {
                this.OnReload();
            }
            else if( e.CommandItem == CommandItemEBBankSetting )
            {
                this.OnEBBankSetting();
            }
            else if( e.CommandItem == CommandItemEBJournalSettingAdd )
            {
                this.OnEBJournalSettingAdd();
            }
            else if( e.CommandItem == CommandItemEBJournalSettingEdit )
            {
                this.OnEBJournalSettingEdit();
            }
            else if( e.CommandItem == CommandItemEditFeeClass )
            {
                this.OnEditFeeClass();
            }
            else if( e.CommandItem == CommandItemEBJournalSettingBatchErase )
            {
                this.OnEBJournalSettingBatchErase();
            }
            else if( e.CommandItem == CommandItemAllCheckOn )
            {
                this.OnCheckOnAll();
            }
            else if( e.CommandItem == CommandItemAllCheckOff )
            {
                this.OnCheckOffAll();
            }
            else if( e.CommandItem == CommandItemActiveMenu )
            {
                m_Controller.ClientInfo.ActivateLauncherMenu();
            }
            else if ( e.CommandItem == CommandItemFolderHandling )
            {
                this.OnFolderHandling();
            }
        }

        /// <summary>
        /// Only three commands get computed enabled state here: bank setting follows
        /// IsValidRangeSelect, journal-setting edit needs JournalSettingCount above 0, and transfer
        /// asks m_Controller.CanTransfer().
        /// </summary>
        private void CommandManager_UpdateCommandUI( object sender, CommandItemEventArgs e )
        {
            if( e.CommandItem == CommandItemEBBankSetting )
            {
                e.CommandItem.Enabled = IsValidRangeSelect;
            }
            else if( e.CommandItem == CommandItemEBJournalSettingEdit )
            {
                e.CommandItem.Enabled = m_Controller.JournalSettingCount > 0;
            }
            else if( e.CommandItem == CommandItemTransfer )
            {
                e.CommandItem.Enabled = m_Controller.CanTransfer();
            }
        }

        /// <summary>
        /// Backed directly by the setting menu item, which toggles itself through CheckOnClick.
        /// </summary>
        public bool ReceiveComfirmChecked
        {
            get { return SettingMenuReceiveComfirm.Checked; }
            set { SettingMenuReceiveComfirm.Checked = value; }
        }
        #endregion

        #region コマンド：読込先の設定

        private void OnReadSetting()
        {
            m_Controller.ShowReadSettingDialog();
        }

        #endregion

        #region コマンド：フォルダ管理

        private void OnFolderHandling()
        {
            m_Controller.ShowFolderHandlingDialog();
        }

        #endregion

        #region コマンド：転送

        private void OnTransfer()
        {
            m_Controller.Transfer();
        }

        #endregion

        #region コマンド：更新

        private void OnReload()
        {
            // Reload runs inside WaitCursorScope so the wait cursor is shown while the controller
            // reloads.
            this.WaitCursorScope( () => { m_Controller.Reload(); } );
        }

        #endregion

        #region コマンド：入出金口座の設定

        private void OnEBBankSetting()
        {
            // Passes the input-frame row; UpdateCommandUI enables this command only while
            // IsValidRangeSelect is true.
            m_Controller.EditEBBankSetting( ViewMain.InputFrame.Y );
        }

        #endregion

        #region コマンド：入出金仕訳設定の追加

        private void OnEBJournalSettingAdd()
        {
            // The input-frame row is passed as is; unlike bank setting, enabled state for add is
            // not computed in UpdateCommandUI.
            m_Controller.AddEBJournalSetting( ViewMain.InputFrame.Y );
        }

        #endregion

        #region コマンド：入出金仕訳設定の編集

        private void OnEBJournalSettingEdit()
        {
            // Edit's enabled state depends only on JournalSettingCount, not on the selected row.
            m_Controller.EditEBJournalSetting( ViewMain.InputFrame.Y );
        }

        #endregion

        #region コマンド：手数料区分の編集

        private void OnEditFeeClass()
        {
            m_Controller.EditFeeClass();
        }

        #endregion

        #region コマンド：入出金仕訳設定の一括削除

        private void OnEBJournalSettingBatchErase()
        {
            m_Controller.BatchEraseEBJournalSetting();
        }

        #endregion

        #region コマンド：全選択

        private void OnCheckOnAll()
        {
            // Marking and unmarking all rows is left to the controller, which owns the EBData
            // rows.
            m_Controller.IncludeAllTransferTarget();
        }

        #endregion

        #region コマンド：全解除

        private void OnCheckOffAll()
        {
            m_Controller.ExcludeAllTransferTarget();
        }

        #endregion

        #region Windows フォーム デザイナで生成されたコード

        /// <summary>
        /// Builds the layout and binds each UI element to a shared command item with
        /// SetCommandItem. Shortcuts: F1 help, Shift+F4 menu, F5 reload, F6 add, Shift+F6 edit, F7
        /// read setting, F9 bank setting, F11 transfer, F12 close. It also adds the three radio
        /// items that InitializeMultiRadioButton tags, and wires the grid's data, click, tip and
        /// key events.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.MenuBar = new System.Windows.Forms.MenuStrip();
            this.FileMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.FileMenuItemReadSetting = new System.Windows.Forms.ToolStripMenuItem();
            this.FileMenuItemReadSettingSeparator = new System.Windows.Forms.ToolStripSeparator();
            this.FileMenuItemTransfer = new System.Windows.Forms.ToolStripMenuItem();
            this.FileMenuItemTransferSeparator = new System.Windows.Forms.ToolStripSeparator();
            this.FileMenuItemFolderHandling = new System.Windows.Forms.ToolStripMenuItem();
            this.FileMenuItemHandlingFolderSeparator = new System.Windows.Forms.ToolStripSeparator();
            this.FileMenuItemClose = new System.Windows.Forms.ToolStripMenuItem();
            this.EditMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.EditMenuItemReload = new System.Windows.Forms.ToolStripMenuItem();
            this.SettingMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.SettingMenuEBBankSetting = new System.Windows.Forms.ToolStripMenuItem();
            this.SettingMenuEBJournalSettingAdd = new System.Windows.Forms.ToolStripMenuItem();
            this.SettingMenuEBJournalSettingEdit = new System.Windows.Forms.ToolStripMenuItem();
            this.SettingMenuEBJournalSettingEditSeparator = new System.Windows.Forms.ToolStripSeparator();
            this.SettingMenuEditFeeClass = new System.Windows.Forms.ToolStripMenuItem();
            this.SettingMenuEditFeeClassSeparator = new System.Windows.Forms.ToolStripSeparator();
            this.SettingMenuEBJournalSettingBatchErase = new System.Windows.Forms.ToolStripMenuItem();
            this.SettingMenuuEBJournalSettingBatchEraseSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.SettingMenuReceiveComfirm = new System.Windows.Forms.ToolStripMenuItem();
            this.ViewMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.ViewMenuItemActiveMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.HelpMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.HelpMenuItemContents = new System.Windows.Forms.ToolStripMenuItem();
            this.HelpMenuItemSearch = new System.Windows.Forms.ToolStripMenuItem();
            this.HelpMenuItemKeyWord = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolBar = new System.Windows.Forms.ToolStrip();
            this.ToolStripButtonClose = new System.Windows.Forms.ToolStripButton();
            this.ToolStripButtonCloseSeparator = new System.Windows.Forms.ToolStripSeparator();
            this.ToolStripButtonTransfer = new System.Windows.Forms.ToolStripButton();
            this.ToolStripButtonTransferSeparator = new System.Windows.Forms.ToolStripSeparator();
            this.ToolStripButtonReload = new System.Windows.Forms.ToolStripButton();
            this.ToolStripButtonReloadSeparator = new System.Windows.Forms.ToolStripSeparator();
            this.ToolStripButtonReadSetting = new System.Windows.Forms.ToolStripButton();
            this.ToolStripButtonReadSettingSeparator = new System.Windows.Forms.ToolStripSeparator();
            this.ToolStripButtonEBBankSetting = new System.Windows.Forms.ToolStripButton();
            this.ToolStripButtonEBJournalSettingAdd = new System.Windows.Forms.ToolStripButton();
            this.ToolStripButtonEBJournalSettingEdit = new System.Windows.Forms.ToolStripButton();
            this.ToolStripButtonEBJournalSettingEditSeparator = new System.Windows.Forms.ToolStripSeparator();
            this.ToolStripButtonEditFeeClass = new System.Windows.Forms.ToolStripButton();
            this.ToolStripButtonEditFeeClassSeparator = new System.Windows.Forms.ToolStripSeparator();
            this.ToolStripButtonHelp = new System.Windows.Forms.ToolStripButton();
            this.StatusBar = new System.Windows.Forms.StatusStrip();
            this.StatusLabel = new System.Windows.Forms.ToolStripStatusLabel();
            this.FunctionBar = new TORMETO.Controls.TormetoFunctionBar();
            this.FunctionCommandHelp = new TORMETO.Controls.TormetoFunctionCommand();
            this.FunctionCommandActiveMenu = new TORMETO.Controls.TormetoFunctionCommand();
            this.FunctionCommandReload = new TORMETO.Controls.TormetoFunctionCommand();
            this.FunctionCommandEBJournalSettingAdd = new TORMETO.Controls.TormetoFunctionCommand();
            this.FunctionCommandEBJournalSettingEdit = new TORMETO.Controls.TormetoFunctionCommand();
            this.FunctionCommandReadSetting = new TORMETO.Controls.TormetoFunctionCommand();
            this.FunctionCommandEBBankSetting = new TORMETO.Controls.TormetoFunctionCommand();
            this.FunctionCommandTransfer = new TORMETO.Controls.TormetoFunctionCommand();
            this.FunctionCommandClose = new TORMETO.Controls.TormetoFunctionCommand();
            this.CommandManager = new TORMETO.Controls.TormetoCommandManager( this.components );
            this.CommandItemReadSetting = new TORMETO.Controls.TormetoCommandItem();
            this.CommandItemTransfer = new TORMETO.Controls.TormetoCommandItem();
            this.CommandItemFolderHandling = new TORMETO.Controls.TormetoCommandItem();
            this.CommandItemClose = new TORMETO.Controls.TormetoCommandItem();
            this.CommandItemReload = new TORMETO.Controls.TormetoCommandItem();
            this.CommandItemEBBankSetting = new TORMETO.Controls.TormetoCommandItem();
            this.CommandItemEBJournalSettingAdd = new TORMETO.Controls.TormetoCommandItem();
            this.CommandItemEBJournalSettingEdit = new TORMETO.Controls.TormetoCommandItem();
            this.CommandItemEditFeeClass = new TORMETO.Controls.TormetoCommandItem();
            this.CommandItemEBJournalSettingBatchErase = new TORMETO.Controls.TormetoCommandItem();
            this.CommandItemActiveMenu = new TORMETO.Controls.TormetoCommandItem();
            this.CommandItemHelpContents = new TORMETO.Controls.TormetoCommandItem();
            this.CommandItemHelpSearch = new TORMETO.Controls.TormetoCommandItem();
            this.CommandItemHelpKeyWord = new TORMETO.Controls.TormetoCommandItem();
            this.CommandItemAllCheckOn = new TORMETO.Controls.TormetoCommandItem();
            this.CommandItemAllCheckOff = new TORMETO.Controls.TormetoCommandItem();
            this.ContextMenuItemEBBankSetting = new System.Windows.Forms.ToolStripMenuItem();
            this.ContextMenuItemEBJournalSettingAdd = new System.Windows.Forms.ToolStripMenuItem();
            this.ContextMenuItemEBJournalSettingEdit = new System.Windows.Forms.ToolStripMenuItem();
            this.ButtonAllCheckOn = new TORMETO.Controls.TormetoButton();
            this.ButtonAllCheckOff = new TORMETO.Controls.TormetoButton();
            this.ContextMenuMain = new System.Windows.Forms.ContextMenuStrip( this.components );
            this.MultiRadioButtonTargetType = new TORMETO.Controls.TormetoMultiRadioButton();
            this.ViewMain = new TORMETO.Controls.TormetoView();
            this.PanelMain = new TORMETO.Controls.TormetoPanel();
            this.TableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.tormetoFlowLayoutPanel1 = new TORMETO.Controls.TormetoFlowLayoutPanel();
            this.LabelDummy = new TORMETO.Controls.TormetoLabel();
            this.tormetoFlowLayoutPanel2 = new TORMETO.Controls.TormetoFlowLayoutPanel();
            this.HeaderLabel = new TORMETO.Acc.UIParts.Label.AccHeaderLabel();
            this.MenuBar.SuspendLayout();
            this.ToolBar.SuspendLayout();
            this.StatusBar.SuspendLayout();
            this.ContextMenuMain.SuspendLayout();
            this.PanelMain.SuspendLayout();
            this.TableLayoutPanel.SuspendLayout();
            this.tormetoFlowLayoutPanel1.SuspendLayout();
            this.tormetoFlowLayoutPanel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // MenuBar
            // 
            this.MenuBar.ImageScalingSize = new System.Drawing.Size( 20, 20 );
            this.MenuBar.Items.AddRange( new System.Windows.Forms.ToolStripItem[] {
            this.FileMenu,
            this.EditMenu,
            this.SettingMenu,
            this.ViewMenu,
            this.HelpMenu} );
            this.MenuBar.Location = new System.Drawing.Point( 0, 0 );
            this.MenuBar.Name = "MenuBar";
            this.MenuBar.Size = new System.Drawing.Size( 625, 24 );
            this.MenuBar.TabIndex = 0;
            this.MenuBar.Text = "menuStrip1";
            // 
            // FileMenu
            // 
            this.CommandManager.SetCommandItem( this.FileMenu, null );
            this.FileMenu.DropDownItems.AddRange( new System.Windows.Forms.ToolStripItem[] {
            this.FileMenuItemReadSetting,
            this.FileMenuItemReadSettingSeparator,
            this.FileMenuItemTransfer,
            this.FileMenuItemTransferSeparator,
            this.FileMenuItemFolderHandling,
            this.FileMenuItemHandlingFolderSeparator,
            this.FileMenuItemClose} );
            this.FileMenu.Name = "FileMenu";
            this.FileMenu.Size = new System.Drawing.Size( 67, 20 );
            this.FileMenu.Text = "ファイル(&F)";
            // 
            // FileMenuItemReadSetting
            // 
            this.CommandManager.SetCommandItem( this.FileMenuItemReadSetting, this.CommandItemReadSetting );
            this.FileMenuItemReadSetting.Name = "FileMenuItemReadSetting";
            this.FileMenuItemReadSetting.ShortcutKeys = System.Windows.Forms.Keys.F7;
            this.FileMenuItemReadSetting.Size = new System.Drawing.Size( 252, 22 );
            this.FileMenuItemReadSetting.Text = "読込先の設定(&R)...";
            // 
            // FileMenuItemReadSettingSeparator
            // 
            this.CommandManager.SetCommandItem( this.FileMenuItemReadSettingSeparator, null );
            this.FileMenuItemReadSettingSeparator.Name = "FileMenuItemReadSettingSeparator";
            this.FileMenuItemReadSettingSeparator.Size = new System.Drawing.Size( 249, 6 );
            // 
            // FileMenuItemTransfer
            // 
            this.CommandManager.SetCommandItem( this.FileMenuItemTransfer, this.CommandItemTransfer );
            this.FileMenuItemTransfer.Name = "FileMenuItemTransfer";
            this.FileMenuItemTransfer.ShortcutKeys = System.Windows.Forms.Keys.F11;
            this.FileMenuItemTransfer.Size = new System.Drawing.Size( 252, 22 );
            this.FileMenuItemTransfer.Text = "転送(&T)";
            // 
            // FileMenuItemTransferSeparator
            // 
            this.CommandManager.SetCommandItem( this.FileMenuItemTransferSeparator, null );
            this.FileMenuItemTransferSeparator.Name = "FileMenuItemTransferSeparator";
            this.FileMenuItemTransferSeparator.Size = new System.Drawing.Size( 249, 6 );
            // 
            // FileMenuItemFolderHandling
            // 
            this.CommandManager.SetCommandItem( this.FileMenuItemFolderHandling, this.CommandItemFolderHandling );
            this.FileMenuItemFolderHandling.Name = "FileMenuItemFolderHandling";
            this.FileMenuItemFolderHandling.Size = new System.Drawing.Size( 252, 22 );
            this.FileMenuItemFolderHandling.Text = "EBNext2DX 連携フォルダの管理(&E)...";
            // 
            // FileMenuItemHandlingFolderSeparator
            // 
            this.CommandManager.SetCommandItem( this.FileMenuItemHandlingFolderSeparator, null );
            this.FileMenuItemHandlingFolderSeparator.Name = "FileMenuItemHandlingFolderSeparator";
            this.FileMenuItemHandlingFolderSeparator.Size = new System.Drawing.Size( 249, 6 );
            // 
            // FileMenuItemClose
            // 
            this.CommandManager.SetCommandItem( this.FileMenuItemClose, this.CommandItemClose );
            this.FileMenuItemClose.Name = "FileMenuItemClose";
            this.FileMenuItemClose.ShortcutKeys = System.Windows.Forms.Keys.F12;
            this.FileMenuItemClose.Size = new System.Drawing.Size( 252, 22 );
            this.FileMenuItemClose.Text = "閉じる(&X)";
            // 
            // EditMenu
            // 
            this.CommandManager.SetCommandItem( this.EditMenu, null );
            this.EditMenu.DropDownItems.AddRange( new System.Windows.Forms.ToolStripItem[] {
            this.EditMenuItemReload} );
            this.EditMenu.Name = "EditMenu";
            this.EditMenu.Size = new System.Drawing.Size( 57, 20 );
            this.EditMenu.Text = "編集(&E)";
            // 
            // EditMenuItemReload
            // 
            this.CommandManager.SetCommandItem( this.EditMenuItemReload, this.CommandItemReload );
            this.EditMenuItemReload.Name = "EditMenuItemReload";
            this.EditMenuItemReload.ShortcutKeys = System.Windows.Forms.Keys.F5;
            this.EditMenuItemReload.Size = new System.Drawing.Size( 199, 22 );
            this.EditMenuItemReload.Text = "最新の情報に更新(&R)";
            // 
            // SettingMenu
            // 
            this.CommandManager.SetCommandItem( this.SettingMenu, null );
            this.SettingMenu.DropDownItems.AddRange( new System.Windows.Forms.ToolStripItem[] {
            this.SettingMenuEBBankSetting,
            this.SettingMenuEBJournalSettingAdd,
            this.SettingMenuEBJournalSettingEdit,
            this.SettingMenuEBJournalSettingEditSeparator,
            this.SettingMenuEditFeeClass,
            this.SettingMenuEditFeeClassSeparator,
            this.SettingMenuEBJournalSettingBatchErase,
            this.SettingMenuuEBJournalSettingBatchEraseSeparator1,
            this.SettingMenuReceiveComfirm} );
            this.SettingMenu.Name = "SettingMenu";
            this.SettingMenu.Size = new System.Drawing.Size( 57, 20 );
            this.SettingMenu.Text = "設定(&S)";
            // 
            // SettingMenuEBBankSetting
            // 
            this.CommandManager.SetCommandItem( this.SettingMenuEBBankSetting, this.CommandItemEBBankSetting );
            this.SettingMenuEBBankSetting.Name = "SettingMenuEBBankSetting";
            this.SettingMenuEBBankSetting.ShortcutKeys = System.Windows.Forms.Keys.F9;
            this.SettingMenuEBBankSetting.Size = new System.Drawing.Size( 307, 22 );
            this.SettingMenuEBBankSetting.Text = "入出金口座の設定(&N)...";
            // 
            // SettingMenuEBJournalSettingAdd
            // 
            this.CommandManager.SetCommandItem( this.SettingMenuEBJournalSettingAdd, this.CommandItemEBJournalSettingAdd );
            this.SettingMenuEBJournalSettingAdd.Name = "SettingMenuEBJournalSettingAdd";
            this.SettingMenuEBJournalSettingAdd.ShortcutKeys = System.Windows.Forms.Keys.F6;
            this.SettingMenuEBJournalSettingAdd.Size = new System.Drawing.Size( 307, 22 );
            this.SettingMenuEBJournalSettingAdd.Text = "入出金仕訳設定の追加(&A)...";
            // 
            // SettingMenuEBJournalSettingEdit
            // 
            this.CommandManager.SetCommandItem( this.SettingMenuEBJournalSettingEdit, this.CommandItemEBJournalSettingEdit );
            this.SettingMenuEBJournalSettingEdit.Name = "SettingMenuEBJournalSettingEdit";
            this.SettingMenuEBJournalSettingEdit.ShortcutKeys = ( (System.Windows.Forms.Keys)( ( System.Windows.Forms.Keys.Shift | System.Windows.Forms.Keys.F6 ) ) );
            this.SettingMenuEBJournalSettingEdit.Size = new System.Drawing.Size( 307, 22 );
            this.SettingMenuEBJournalSettingEdit.Text = "入出金仕訳設定の編集(&D)...";
            // 
            // SettingMenuEBJournalSettingEditSeparator
            // 
            this.CommandManager.SetCommandItem( this.SettingMenuEBJournalSettingEditSeparator, null );
            this.SettingMenuEBJournalSettingEditSeparator.Name = "SettingMenuEBJournalSettingEditSeparator";
            this.SettingMenuEBJournalSettingEditSeparator.Size = new System.Drawing.Size( 304, 6 );
            // 
            // SettingMenuEditFeeClass
            // 
            this.CommandManager.SetCommandItem( this.SettingMenuEditFeeClass, this.CommandItemEditFeeClass );
            this.SettingMenuEditFeeClass.Name = "SettingMenuEditFeeClass";
            this.SettingMenuEditFeeClass.Size = new System.Drawing.Size( 307, 22 );
            this.SettingMenuEditFeeClass.Text = "手数料区分の編集(&F)...";
            // 
            // SettingMenuEditFeeClassSeparator
            // 
            this.CommandManager.SetCommandItem( this.SettingMenuEditFeeClassSeparator, null );
            this.SettingMenuEditFeeClassSeparator.Name = "SettingMenuEditFeeClassSeparator";
            this.SettingMenuEditFeeClassSeparator.Size = new System.Drawing.Size( 304, 6 );
            // 
            // SettingMenuEBJournalSettingBatchErase
            // 
            this.CommandManager.SetCommandItem( this.SettingMenuEBJournalSettingBatchErase, this.CommandItemEBJournalSettingBatchErase );
            this.SettingMenuEBJournalSettingBatchErase.Name = "SettingMenuEBJournalSettingBatchErase";
            this.SettingMenuEBJournalSettingBatchErase.Size = new System.Drawing.Size( 307, 22 );
            this.SettingMenuEBJournalSettingBatchErase.Text = "入出金仕訳設定の一括削除(&B)";
            // 
            // SettingMenuuEBJournalSettingBatchEraseSeparator1
            // 
            this.CommandManager.SetCommandItem( this.SettingMenuuEBJournalSettingBatchEraseSeparator1, null );
            this.SettingMenuuEBJournalSettingBatchEraseSeparator1.Name = "SettingMenuuEBJournalSettingBatchEraseSeparator1";
            this.SettingMenuuEBJournalSettingBatchEraseSeparator1.Size = new System.Drawing.Size( 304, 6 );
            // 
            // SettingMenuReceiveComfirm
            // 
            this.SettingMenuReceiveComfirm.CheckOnClick = true;
            this.CommandManager.SetCommandItem( this.SettingMenuReceiveComfirm, null );
            this.SettingMenuReceiveComfirm.Name = "SettingMenuReceiveComfirm";
            this.SettingMenuReceiveComfirm.Size = new System.Drawing.Size( 307, 22 );
            this.SettingMenuReceiveComfirm.Text = "領域の選択・メニュー終了時に受入確認を行う(&S)";
            // 
            // ViewMenu
            // 
            this.CommandManager.SetCommandItem( this.ViewMenu, null );
            this.ViewMenu.DropDownItems.AddRange( new System.Windows.Forms.ToolStripItem[] {
            this.ViewMenuItemActiveMenu} );
            this.ViewMenu.Name = "ViewMenu";
            this.ViewMenu.Size = new System.Drawing.Size( 58, 20 );
            this.ViewMenu.Text = "表示(&V)";
            // 
            // ViewMenuItemActiveMenu
            // 
            this.CommandManager.SetCommandItem( this.ViewMenuItemActiveMenu, this.CommandItemActiveMenu );
            this.ViewMenuItemActiveMenu.Name = "ViewMenuItemActiveMenu";
            this.ViewMenuItemActiveMenu.ShortcutKeys = ( (System.Windows.Forms.Keys)( ( System.Windows.Forms.Keys.Shift | System.Windows.Forms.Keys.F4 ) ) );
            this.ViewMenuItemActiveMenu.Size = new System.Drawing.Size( 177, 22 );
            this.ViewMenuItemActiveMenu.Text = "メニュー(&M)";
            // 
            // HelpMenu
            // 
            this.CommandManager.SetCommandItem( this.HelpMenu, null );
            this.HelpMenu.DropDownItems.AddRange( new System.Windows.Forms.ToolStripItem[] {
            this.HelpMenuItemContents,
            this.HelpMenuItemSearch,
            this.HelpMenuItemKeyWord} );
            this.HelpMenu.Name = "HelpMenu";
            this.HelpMenu.Size = new System.Drawing.Size( 65, 20 );
            this.HelpMenu.Text = "ヘルプ(&H)";
            // 
            // HelpMenuItemContents
            // 
            this.CommandManager.SetCommandItem( this.HelpMenuItemContents, this.CommandItemHelpContents );
            this.HelpMenuItemContents.Name = "HelpMenuItemContents";
            this.HelpMenuItemContents.ShortcutKeys = System.Windows.Forms.Keys.F1;
            this.HelpMenuItemContents.Size = new System.Drawing.Size( 141, 22 );
            this.HelpMenuItemContents.Text = "目次(&C)...";
            // 
            // HelpMenuItemSearch
            // 
            this.CommandManager.SetCommandItem( this.HelpMenuItemSearch, this.CommandItemHelpSearch );
            this.HelpMenuItemSearch.Name = "HelpMenuItemSearch";
            this.HelpMenuItemSearch.Size = new System.Drawing.Size( 141, 22 );
            this.HelpMenuItemSearch.Text = "検索(&S)...";
            // 
            // HelpMenuItemKeyWord
            // 
            this.CommandManager.SetCommandItem( this.HelpMenuItemKeyWord, this.CommandItemHelpKeyWord );
            this.HelpMenuItemKeyWord.Name = "HelpMenuItemKeyWord";
            this.HelpMenuItemKeyWord.Size = new System.Drawing.Size( 141, 22 );
            this.HelpMenuItemKeyWord.Text = "キーワード(&I)...";
            // 
            // ToolBar
            // 
            this.ToolBar.ImageScalingSize = new System.Drawing.Size( 20, 20 );
            this.ToolBar.Items.AddRange( new System.Windows.Forms.ToolStripItem[] {
            this.ToolStripButtonClose,
            this.ToolStripButtonCloseSeparator,
            this.ToolStripButtonTransfer,
            this.ToolStripButtonTransferSeparator,
            this.ToolStripButtonReload,
            this.ToolStripButtonReloadSeparator,
            this.ToolStripButtonReadSetting,
            this.ToolStripButtonReadSettingSeparator,
            this.ToolStripButtonEBBankSetting,
            this.ToolStripButtonEBJournalSettingAdd,
            this.ToolStripButtonEBJournalSettingEdit,
            this.ToolStripButtonEBJournalSettingEditSeparator,
            this.ToolStripButtonEditFeeClass,
            this.ToolStripButtonEditFeeClassSeparator,
            this.ToolStripButtonHelp} );
            this.ToolBar.Location = new System.Drawing.Point( 0, 24 );
            this.ToolBar.Name = "ToolBar";
            this.ToolBar.Size = new System.Drawing.Size( 625, 42 );
            this.ToolBar.TabIndex = 1;
            this.ToolBar.Text = "toolStrip1";
            // 
            // ToolStripButtonClose
            // 
            this.CommandManager.SetCommandItem( this.ToolStripButtonClose, this.CommandItemClose );
            this.ToolStripButtonClose.Image = Properties.Resources.File_閉じる;
            this.ToolStripButtonClose.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.ToolStripButtonClose.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.ToolStripButtonClose.Name = "ToolStripButtonClose";
            this.ToolStripButtonClose.Size = new System.Drawing.Size( 41, 39 );
            this.ToolStripButtonClose.Text = "閉じる";
            this.ToolStripButtonClose.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            // 
            // ToolStripButtonCloseSeparator
            // 
            this.CommandManager.SetCommandItem( this.ToolStripButtonCloseSeparator, null );
            this.ToolStripButtonCloseSeparator.Name = "ToolStripButtonCloseSeparator";
            this.ToolStripButtonCloseSeparator.Size = new System.Drawing.Size( 6, 42 );
            // 
            // ToolStripButtonTransfer
            // 
            this.CommandManager.SetCommandItem( this.ToolStripButtonTransfer, this.CommandItemTransfer );
            this.ToolStripButtonTransfer.Image = Properties.Resources.File_実行;
            this.ToolStripButtonTransfer.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.ToolStripButtonTransfer.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.ToolStripButtonTransfer.Name = "ToolStripButtonTransfer";
            this.ToolStripButtonTransfer.Size = new System.Drawing.Size( 35, 39 );
            this.ToolStripButtonTransfer.Text = "転送";
            this.ToolStripButtonTransfer.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            // 
            // ToolStripButtonTransferSeparator
            // 
            this.CommandManager.SetCommandItem( this.ToolStripButtonTransferSeparator, null );
            this.ToolStripButtonTransferSeparator.Name = "ToolStripButtonTransferSeparator";
            this.ToolStripButtonTransferSeparator.Size = new System.Drawing.Size( 6, 42 );
            // 
            // ToolStripButtonReload
            // 
            this.CommandManager.SetCommandItem( this.ToolStripButtonReload, this.CommandItemReload );
            this.ToolStripButtonReload.Image = Properties.Resources.Edit_最新;
            this.ToolStripButtonReload.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.ToolStripButtonReload.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.ToolStripButtonReload.Name = "ToolStripButtonReload";
            this.ToolStripButtonReload.Size = new System.Drawing.Size( 35, 39 );
            this.ToolStripButtonReload.Text = "最新";
            this.ToolStripButtonReload.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            // 
            // ToolStripButtonReloadSeparator
            // 
            this.CommandManager.SetCommandItem( this.ToolStripButtonReloadSeparator, null );
            this.ToolStripButtonReloadSeparator.Name = "ToolStripButtonReloadSeparator";
            this.ToolStripButtonReloadSeparator.Size = new System.Drawing.Size( 6, 42 );
            // 
            // ToolStripButtonReadSetting
            // 
            this.CommandManager.SetCommandItem( this.ToolStripButtonReadSetting, this.CommandItemReadSetting );
            this.ToolStripButtonReadSetting.Image = Properties.Resources.File_開く;
            this.ToolStripButtonReadSetting.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.ToolStripButtonReadSetting.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.ToolStripButtonReadSetting.Name = "ToolStripButtonReadSetting";
            this.ToolStripButtonReadSetting.Size = new System.Drawing.Size( 47, 39 );
            this.ToolStripButtonReadSetting.Text = "読込先";
            this.ToolStripButtonReadSetting.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            // 
            // ToolStripButtonReadSettingSeparator
            // 
            this.CommandManager.SetCommandItem( this.ToolStripButtonReadSettingSeparator, null );
            this.ToolStripButtonReadSettingSeparator.Name = "ToolStripButtonReadSettingSeparator";
            this.ToolStripButtonReadSettingSeparator.Size = new System.Drawing.Size( 6, 42 );
            // 
            // ToolStripButtonEBBankSetting
            // 
            this.CommandManager.SetCommandItem( this.ToolStripButtonEBBankSetting, this.CommandItemEBBankSetting );
            this.ToolStripButtonEBBankSetting.Image = Properties.Resources.Setting_設定;
            this.ToolStripButtonEBBankSetting.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.ToolStripButtonEBBankSetting.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.ToolStripButtonEBBankSetting.Name = "ToolStripButtonEBBankSetting";
            this.ToolStripButtonEBBankSetting.Size = new System.Drawing.Size( 59, 39 );
            this.ToolStripButtonEBBankSetting.Text = "口座設定";
            this.ToolStripButtonEBBankSetting.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            // 
            // ToolStripButtonEBJournalSettingAdd
            // 
            this.CommandManager.SetCommandItem( this.ToolStripButtonEBJournalSettingAdd, this.CommandItemEBJournalSettingAdd );
            this.ToolStripButtonEBJournalSettingAdd.Image = Properties.Resources.Edit_新規;
            this.ToolStripButtonEBJournalSettingAdd.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.ToolStripButtonEBJournalSettingAdd.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.ToolStripButtonEBJournalSettingAdd.Name = "ToolStripButtonEBJournalSettingAdd";
            this.ToolStripButtonEBJournalSettingAdd.Size = new System.Drawing.Size( 83, 39 );
            this.ToolStripButtonEBJournalSettingAdd.Text = "仕訳設定追加";
            this.ToolStripButtonEBJournalSettingAdd.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            // 
            // ToolStripButtonEBJournalSettingEdit
            // 
            this.CommandManager.SetCommandItem( this.ToolStripButtonEBJournalSettingEdit, this.CommandItemEBJournalSettingEdit );
            this.ToolStripButtonEBJournalSettingEdit.Image = Properties.Resources.Edit_変更;
            this.ToolStripButtonEBJournalSettingEdit.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.ToolStripButtonEBJournalSettingEdit.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.ToolStripButtonEBJournalSettingEdit.Name = "ToolStripButtonEBJournalSettingEdit";
            this.ToolStripButtonEBJournalSettingEdit.Size = new System.Drawing.Size( 83, 39 );
            this.ToolStripButtonEBJournalSettingEdit.Text = "仕訳設定編集";
            this.ToolStripButtonEBJournalSettingEdit.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            // 
            // ToolStripButtonEBJournalSettingEditSeparator
            // 
            this.CommandManager.SetCommandItem( this.ToolStripButtonEBJournalSettingEditSeparator, null );
            this.ToolStripButtonEBJournalSettingEditSeparator.Name = "ToolStripButtonEBJournalSettingEditSeparator";
            this.ToolStripButtonEBJournalSettingEditSeparator.Size = new System.Drawing.Size( 6, 42 );
            // 
            // ToolStripButtonEditFeeClass
            // 
            this.CommandManager.SetCommandItem( this.ToolStripButtonEditFeeClass, this.CommandItemEditFeeClass );
            this.ToolStripButtonEditFeeClass.Image = Properties.Resources.Setting_設定2;
            this.ToolStripButtonEditFeeClass.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.ToolStripButtonEditFeeClass.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.ToolStripButtonEditFeeClass.Name = "ToolStripButtonEditFeeClass";
            this.ToolStripButtonEditFeeClass.Size = new System.Drawing.Size( 71, 39 );
            this.ToolStripButtonEditFeeClass.Text = "手数料区分";
            this.ToolStripButtonEditFeeClass.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            // 
            // ToolStripButtonEditFeeClassSeparator
            // 
            this.CommandManager.SetCommandItem( this.ToolStripButtonEditFeeClassSeparator, null );
            this.ToolStripButtonEditFeeClassSeparator.Name = "ToolStripButtonEditFeeClassSeparator";
            this.ToolStripButtonEditFeeClassSeparator.Size = new System.Drawing.Size( 6, 42 );
            // 
            // ToolStripButtonHelp
            // 
            this.CommandManager.SetCommandItem( this.ToolStripButtonHelp, this.CommandItemHelpContents );
            this.ToolStripButtonHelp.Image = Properties.Resources.Help_ヘルプ;
            this.ToolStripButtonHelp.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.ToolStripButtonHelp.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.ToolStripButtonHelp.Name = "ToolStripButtonHelp";
            this.ToolStripButtonHelp.Size = new System.Drawing.Size( 40, 39 );
            this.ToolStripButtonHelp.Text = "ヘルプ";
            this.ToolStripButtonHelp.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            // 
            // StatusBar
            // 
            this.StatusBar.ImageScalingSize = new System.Drawing.Size( 20, 20 );
            this.StatusBar.Items.AddRange( new System.Windows.Forms.ToolStripItem[] {
            this.StatusLabel} );
            this.StatusBar.Location = new System.Drawing.Point( 0, 377 );
            this.StatusBar.Name = "StatusBar";
            this.StatusBar.Size = new System.Drawing.Size( 625, 22 );
            this.StatusBar.TabIndex = 5;
            this.StatusBar.Text = "statusStrip1";
            // 
            // StatusLabel
            // 
            this.CommandManager.SetCommandItem( this.StatusLabel, null );
            this.StatusLabel.Name = "StatusLabel";
            this.StatusLabel.Size = new System.Drawing.Size( 10, 17 );
            this.StatusLabel.Text = " ";
            // 
            // FunctionBar
            // 
            this.FunctionBar.Commands.AddRange( new TORMETO.Controls.TormetoFunctionCommand[] {
            this.FunctionCommandHelp,
            this.FunctionCommandActiveMenu,
            this.FunctionCommandReload,
            this.FunctionCommandEBJournalSettingAdd,
            this.FunctionCommandEBJournalSettingEdit,
            this.FunctionCommandReadSetting,
            this.FunctionCommandEBBankSetting,
            this.FunctionCommandTransfer,
            this.FunctionCommandClose} );
            this.FunctionBar.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.FunctionBar.Location = new System.Drawing.Point( 0, 353 );
            this.FunctionBar.Name = "FunctionBar";
            this.FunctionBar.Size = new System.Drawing.Size( 625, 24 );
            this.FunctionBar.TabIndex = 4;
            this.FunctionBar.TabStop = false;
            // 
            // FunctionCommandHelp
            // 
            this.CommandManager.SetCommandItem( this.FunctionCommandHelp, this.CommandItemHelpContents );
            this.FunctionCommandHelp.Tag = null;
            this.FunctionCommandHelp.Text = "ﾍﾙﾌﾟ";
            // 
            // FunctionCommandActiveMenu
            // 
            this.CommandManager.SetCommandItem( this.FunctionCommandActiveMenu, this.CommandItemActiveMenu );
            this.FunctionCommandActiveMenu.FunctionKey = TORMETO.Controls.FunctionKey.F4;
            this.FunctionCommandActiveMenu.ModifierKeys = TORMETO.Controls.FunctionModifierKeys.Shift;
            this.FunctionCommandActiveMenu.Tag = null;
            this.FunctionCommandActiveMenu.Text = "ﾒﾆｭｰ";
            // 
            // FunctionCommandReload
            // 
            this.CommandManager.SetCommandItem( this.FunctionCommandReload, this.CommandItemReload );
            this.FunctionCommandReload.FunctionKey = TORMETO.Controls.FunctionKey.F5;
            this.FunctionCommandReload.Tag = null;
            this.FunctionCommandReload.Text = "最新";
            // 
            // FunctionCommandEBJournalSettingAdd
            // 
            this.CommandManager.SetCommandItem( this.FunctionCommandEBJournalSettingAdd, this.CommandItemEBJournalSettingAdd );
            this.FunctionCommandEBJournalSettingAdd.FunctionKey = TORMETO.Controls.FunctionKey.F6;
            this.FunctionCommandEBJournalSettingAdd.Tag = null;
            this.FunctionCommandEBJournalSettingAdd.Text = "仕訳設定追加";
            // 
            // FunctionCommandEBJournalSettingEdit
            // 
            this.CommandManager.SetCommandItem( this.FunctionCommandEBJournalSettingEdit, this.CommandItemEBJournalSettingEdit );
            this.FunctionCommandEBJournalSettingEdit.FunctionKey = TORMETO.Controls.FunctionKey.F6;
            this.FunctionCommandEBJournalSettingEdit.ModifierKeys = TORMETO.Controls.FunctionModifierKeys.Shift;
            this.FunctionCommandEBJournalSettingEdit.Tag = null;
            this.FunctionCommandEBJournalSettingEdit.Text = "仕訳設定編集";
            // 
            // FunctionCommandReadSetting
            // 
            this.CommandManager.SetCommandItem( this.FunctionCommandReadSetting, this.CommandItemReadSetting );
            this.FunctionCommandReadSetting.FunctionKey = TORMETO.Controls.FunctionKey.F7;
            this.FunctionCommandReadSetting.Tag = null;
            this.FunctionCommandReadSetting.Text = "読込先";
            // 
            // FunctionCommandEBBankSetting
            // 
            this.CommandManager.SetCommandItem( this.FunctionCommandEBBankSetting, this.CommandItemEBBankSetting );
            this.FunctionCommandEBBankSetting.FunctionKey = TORMETO.Controls.FunctionKey.F9;
            this.FunctionCommandEBBankSetting.Tag = null;
            this.FunctionCommandEBBankSetting.Text = "口座設定";
            // 
            // FunctionCommandTransfer
            // 
            this.CommandManager.SetCommandItem( this.FunctionCommandTransfer, this.CommandItemTransfer );
            this.FunctionCommandTransfer.EmphasisVisible = true;
            this.FunctionCommandTransfer.FunctionKey = TORMETO.Controls.FunctionKey.F11;
            this.FunctionCommandTransfer.Tag = null;
            this.FunctionCommandTransfer.Text = "転送";
            // 
            // FunctionCommandClose
            // 
            this.CommandManager.SetCommandItem( this.FunctionCommandClose, this.CommandItemClose );
            this.FunctionCommandClose.FunctionKey = TORMETO.Controls.FunctionKey.F12;
            this.FunctionCommandClose.Tag = null;
            this.FunctionCommandClose.Text = "閉じる";
            // 
            // CommandManager
            // 
            this.CommandManager.CommandItems.AddRange( new TORMETO.Controls.TormetoCommandItem[] {
            this.CommandItemReadSetting,
            this.CommandItemTransfer,
            this.CommandItemClose,
            this.CommandItemReload,
            this.CommandItemEBBankSetting,
            this.CommandItemEBJournalSettingAdd,
            this.CommandItemEBJournalSettingEdit,
            this.CommandItemEBJournalSettingBatchErase,
            this.CommandItemActiveMenu,
            this.CommandItemHelpContents,
            this.CommandItemHelpSearch,
            this.CommandItemHelpKeyWord,
            this.CommandItemEditFeeClass,
            this.CommandItemAllCheckOn,
            this.CommandItemAllCheckOff,
            this.CommandItemFolderHandling} );
            this.CommandManager.Parent = this;
            this.CommandManager.Command += new System.EventHandler<TORMETO.Controls.CommandItemEventArgs>( this.CommandManager_Command );
            this.CommandManager.UpdateCommandUI += new System.EventHandler<TORMETO.Controls.CommandItemEventArgs>( this.CommandManager_UpdateCommandUI );
            // 
            // CommandItemHelpContents
            // 
            this.CommandItemHelpContents.CommandItemType = TORMETO.Controls.CommandItemType.HelpContents;
            // 
            // CommandItemHelpSearch
            // 
            this.CommandItemHelpSearch.CommandItemType = TORMETO.Controls.CommandItemType.HelpSearch;
            // 
            // CommandItemHelpKeyWord
            // 
            this.CommandItemHelpKeyWord.CommandItemType = TORMETO.Controls.CommandItemType.HelpKeyWord;
            // 
            // ContextMenuItemEBBankSetting
            // 
            this.CommandManager.SetCommandItem( this.ContextMenuItemEBBankSetting, this.CommandItemEBBankSetting );
            this.ContextMenuItemEBBankSetting.Name = "ContextMenuItemEBBankSetting";
            this.ContextMenuItemEBBankSetting.Size = new System.Drawing.Size( 217, 22 );
            this.ContextMenuItemEBBankSetting.Text = "入出金口座の設定(&N)...";
            // 
            // ContextMenuItemEBJournalSettingAdd
            // 
            this.CommandManager.SetCommandItem( this.ContextMenuItemEBJournalSettingAdd, this.CommandItemEBJournalSettingAdd );
            this.ContextMenuItemEBJournalSettingAdd.Name = "ContextMenuItemEBJournalSettingAdd";
            this.ContextMenuItemEBJournalSettingAdd.Size = new System.Drawing.Size( 217, 22 );
            this.ContextMenuItemEBJournalSettingAdd.Text = "入出金仕訳設定の追加(&A)...";
            // 
            // ContextMenuItemEBJournalSettingEdit
            // 
            this.CommandManager.SetCommandItem( this.ContextMenuItemEBJournalSettingEdit, this.CommandItemEBJournalSettingEdit );
            this.ContextMenuItemEBJournalSettingEdit.Name = "ContextMenuItemEBJournalSettingEdit";
            this.ContextMenuItemEBJournalSettingEdit.Size = new System.Drawing.Size( 217, 22 );
            this.ContextMenuItemEBJournalSettingEdit.Text = "入出金仕訳設定の編集(&D)...";
            // 
            // ButtonAllCheckOn
            // 
            this.CommandManager.SetCommandItem( this.ButtonAllCheckOn, this.CommandItemAllCheckOn );
            this.ButtonAllCheckOn.Location = new System.Drawing.Point( 0, 6 );
            this.ButtonAllCheckOn.Margin = new System.Windows.Forms.Padding( 0, 6, 6, 0 );
            this.ButtonAllCheckOn.Name = "ButtonAllCheckOn";
            this.ButtonAllCheckOn.Size = new System.Drawing.Size( 72, 22 );
            this.ButtonAllCheckOn.TabIndex = 0;
            this.ButtonAllCheckOn.Text = "全選択(&B)";
            this.ButtonAllCheckOn.UseVisualStyleBackColor = true;
            // 
            // ButtonAllCheckOff
            // 
            this.CommandManager.SetCommandItem( this.ButtonAllCheckOff, this.CommandItemAllCheckOff );
            this.ButtonAllCheckOff.Location = new System.Drawing.Point( 77, 6 );
            this.ButtonAllCheckOff.Margin = new System.Windows.Forms.Padding( 0, 6, 0, 0 );
            this.ButtonAllCheckOff.Name = "ButtonAllCheckOff";
            this.ButtonAllCheckOff.Size = new System.Drawing.Size( 72, 22 );
            this.ButtonAllCheckOff.TabIndex = 1;
            this.ButtonAllCheckOff.Text = "全解除(&C)";
            this.ButtonAllCheckOff.UseVisualStyleBackColor = true;
            // 
            // ContextMenuMain
            // 
            this.ContextMenuMain.ImageScalingSize = new System.Drawing.Size( 20, 20 );
            this.ContextMenuMain.Items.AddRange( new System.Windows.Forms.ToolStripItem[] {
            this.ContextMenuItemEBBankSetting,
            this.ContextMenuItemEBJournalSettingAdd,
            this.ContextMenuItemEBJournalSettingEdit} );
            this.ContextMenuMain.Name = "ContextMenuMain";
            this.ContextMenuMain.Size = new System.Drawing.Size( 218, 70 );
            // 
            // MultiRadioButtonTargetType
            // 
            this.MultiRadioButtonTargetType.AutoTopMargin = false;
            this.MultiRadioButtonTargetType.BindingEntity = null;
            this.MultiRadioButtonTargetType.ClientProcess = null;
            this.tormetoFlowLayoutPanel1.SetFlowBreak( this.MultiRadioButtonTargetType, true );
            this.MultiRadioButtonTargetType.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.MultiRadioButtonTargetType.ItemList.Add( new TORMETO.Controls.TormetoMultiRadioButton.Item( "0", "入出金両方", 0, "" ) );
            this.MultiRadioButtonTargetType.ItemList.Add( new TORMETO.Controls.TormetoMultiRadioButton.Item( "0", "出金のみ", 0, "" ) );
            this.MultiRadioButtonTargetType.ItemList.Add( new TORMETO.Controls.TormetoMultiRadioButton.Item( "0", "入金のみ", 0, "" ) );
            this.MultiRadioButtonTargetType.Location = new System.Drawing.Point( 0, 0 );
            this.MultiRadioButtonTargetType.MaxLabelLength = 25;
            this.MultiRadioButtonTargetType.Name = "MultiRadioButtonTargetType";
            this.MultiRadioButtonTargetType.Size = new System.Drawing.Size( 383, 20 );
            this.MultiRadioButtonTargetType.TabIndex = 0;
            this.MultiRadioButtonTargetType.TargetProperty = null;
            this.MultiRadioButtonTargetType.Text = "出力対象明細(&T)";
            this.MultiRadioButtonTargetType.SelectedValueChanged += new System.EventHandler( this.MultiRadioButtonTargetType_SelectedValueChanged );
            // 
            // ViewMain
            // 
            this.ViewMain.ContextMenu = null;
            this.ViewMain.ContextMenuStrip = this.ContextMenuMain;
            this.ViewMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ViewMain.HeadContextMenu = null;
            this.ViewMain.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.ViewMain.InputFrameMode = true;
            this.ViewMain.Location = new System.Drawing.Point( 0, 39 );
            this.ViewMain.Margin = new System.Windows.Forms.Padding( 0 );
            this.ViewMain.Name = "ViewMain";
            this.ViewMain.SelectedMultiArea = new System.Drawing.Rectangle[0];
            this.ViewMain.Size = new System.Drawing.Size( 601, 174 );
            this.ViewMain.TabIndex = 2;
            this.ViewMain.DemandCellData += new TORMETO.Controls.DemandCellDataEventHandler( this.ViewMain_DemandCellData );
            this.ViewMain.ClickCell += new TORMETO.Controls.CellEventHandler( this.ViewMain_ClickCell );
            this.ViewMain.DoubleClickCell += new TORMETO.Controls.CellEventHandler( this.ViewMain_DoubleClickCell );
            this.ViewMain.PopupTipHelp += new System.EventHandler<TORMETO.Controls.TipHelpEventArgs>( this.ViewMain_PopupTipHelp );
            this.ViewMain.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler( this.ViewMain_PreviewKeyDown );
            // 
            // PanelMain
            // 
            this.PanelMain.Controls.Add( this.TableLayoutPanel );
            this.PanelMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.PanelMain.Location = new System.Drawing.Point( 0, 88 );
            this.PanelMain.Name = "PanelMain";
            this.PanelMain.Size = new System.Drawing.Size( 625, 265 );
            this.PanelMain.TabIndex = 3;
            // 
            // TableLayoutPanel
            // 
            this.TableLayoutPanel.ColumnCount = 1;
            this.TableLayoutPanel.ColumnStyles.Add( new System.Windows.Forms.ColumnStyle( System.Windows.Forms.SizeType.Percent, 100F ) );
            this.TableLayoutPanel.Controls.Add( this.ViewMain, 0, 1 );
            this.TableLayoutPanel.Controls.Add( this.tormetoFlowLayoutPanel1, 0, 0 );
            this.TableLayoutPanel.Controls.Add( this.tormetoFlowLayoutPanel2, 0, 2 );
            this.TableLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.TableLayoutPanel.Location = new System.Drawing.Point( 12, 12 );
            this.TableLayoutPanel.Name = "TableLayoutPanel";
            this.TableLayoutPanel.RowCount = 3;
            this.TableLayoutPanel.RowStyles.Add( new System.Windows.Forms.RowStyle() );
            this.TableLayoutPanel.RowStyles.Add( new System.Windows.Forms.RowStyle( System.Windows.Forms.SizeType.Percent, 100F ) );
            this.TableLayoutPanel.RowStyles.Add( new System.Windows.Forms.RowStyle() );
            this.TableLayoutPanel.RowStyles.Add( new System.Windows.Forms.RowStyle( System.Windows.Forms.SizeType.Absolute, 20F ) );
            this.TableLayoutPanel.Size = new System.Drawing.Size( 601, 241 );
            this.TableLayoutPanel.TabIndex = 0;
            // 
            // tormetoFlowLayoutPanel1
            // 
            this.tormetoFlowLayoutPanel1.AutoSize = true;
            this.tormetoFlowLayoutPanel1.Controls.Add( this.MultiRadioButtonTargetType );
            this.tormetoFlowLayoutPanel1.Controls.Add( this.LabelDummy );
            this.tormetoFlowLayoutPanel1.Location = new System.Drawing.Point( 0, 0 );
            this.tormetoFlowLayoutPanel1.Name = "tormetoFlowLayoutPanel1";
            this.tormetoFlowLayoutPanel1.Size = new System.Drawing.Size( 383, 39 );
            this.tormetoFlowLayoutPanel1.TabIndex = 1;
            // 
            // LabelDummy
            // 
            this.LabelDummy.Location = new System.Drawing.Point( 0, 19 );
            this.LabelDummy.Name = "LabelDummy";
            this.LabelDummy.Size = new System.Drawing.Size( 120, 20 );
            this.LabelDummy.TabIndex = 1;
            // 
            // tormetoFlowLayoutPanel2
            // 
            this.tormetoFlowLayoutPanel2.AutoSize = true;
            this.tormetoFlowLayoutPanel2.Controls.Add( this.ButtonAllCheckOn );
            this.tormetoFlowLayoutPanel2.Controls.Add( this.ButtonAllCheckOff );
            this.tormetoFlowLayoutPanel2.Location = new System.Drawing.Point( 0, 213 );
            this.tormetoFlowLayoutPanel2.Name = "tormetoFlowLayoutPanel2";
            this.tormetoFlowLayoutPanel2.Size = new System.Drawing.Size( 149, 28 );
            this.tormetoFlowLayoutPanel2.TabIndex = 3;
            // 
            // HeaderLabel
            // 
            this.HeaderLabel.BackColor = System.Drawing.SystemColors.Control;
            this.HeaderLabel.Location = new System.Drawing.Point( 0, 66 );
            this.HeaderLabel.Name = "HeaderLabel";
            this.HeaderLabel.RightTextLength = 1;
            this.HeaderLabel.Size = new System.Drawing.Size( 625, 22 );
            this.HeaderLabel.StateVisible = false;
            this.HeaderLabel.TabIndex = 2;
            this.HeaderLabel.TabStop = false;
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF( 6F, 12F );
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size( 625, 399 );
            this.Controls.Add( this.PanelMain );
            this.Controls.Add( this.HeaderLabel );
            this.Controls.Add( this.FunctionBar );
            this.Controls.Add( this.StatusBar );
            this.Controls.Add( this.ToolBar );
            this.Controls.Add( this.MenuBar );
            this.MainMenuStrip = this.MenuBar;
            this.MinimumSize = new System.Drawing.Size( 641, 437 );
            this.Name = "MainForm";
            this.Text = "入出金データの受入(EB連携)";
            this.MenuBar.ResumeLayout( false );
            this.MenuBar.PerformLayout();
            this.ToolBar.ResumeLayout( false );
            this.ToolBar.PerformLayout();
            this.StatusBar.ResumeLayout( false );
            this.StatusBar.PerformLayout();
            this.ContextMenuMain.ResumeLayout( false );
            this.PanelMain.ResumeLayout( false );
            this.TableLayoutPanel.ResumeLayout( false );
            this.tormetoFlowLayoutPanel1.ResumeLayout( false );
            this.tormetoFlowLayoutPanel2.ResumeLayout( false );
            this.ResumeLayout( false );
            this.PerformLayout();
        }

        #endregion
    }
}
