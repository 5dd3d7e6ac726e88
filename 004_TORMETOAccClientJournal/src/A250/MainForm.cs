/*
 * Runs a journal entry form built on JournalCommonClientBase: the constructor sets up the designer
 * controls, a Controller bound to this form and a quick search controller over Table. OnLoad
 * starts the Controller, subscribes to its calculation events, keeps one tab page and sets
 * BookType from ProgramId, sizes CalculateInfo from ApplicationConfig.AppId, then places Table on
 * the first tab before calling base.OnLoad. When the Controller loads asynchronously, the command
 * manager stays disabled until InitializeForm_AsyncLoadCallbackCore re-enables it and fills the
 * code-setting lists, cell images and Bu list. The current m_RegistCause decides whether a row
 * edit is undone and whether an error message is shown, and AutoEntity turns the shared
 * m_DisplayEntity into a one-entry BEAuto.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using TORMETO.Acc.BusinessEntity;
using TORMETO.Acc.ClCommon;
using TORMETO.Acc.ClTools;
using TORMETO.Acc.UIParts.CalculateInfo;
using TORMETO.Acc.UIParts.CodeSet;
using TORMETO.Acc.UIParts.CondSetting;
using TORMETO.Acc.UIParts.Date;
using TORMETO.Acc.UIParts.Dialogs;
using TORMETO.Acc.UIParts.Label;
using TORMETO.BaseFramework;
using TORMETO.Controls;
using TORMETO.TransactionProcess;

namespace TORMETO.Acc.Client.Journal.A250
{
    /// <summary>
    /// 入出金伝票入力・メインフォーム
    /// </summary>
    public partial class MainForm : JournalCommonClientBase
    {
        #region Posive, Control
        private string m_HeadCellName_Left = string.Empty;

        private string m_HeadCellName_Right = string.Empty;

        private Color m_HeaderColor = DefaultLabelStyle.TitleAltBackColor1;

        private string m_NextCellName = string.Empty;

        private ValidatingCause m_ValidatingCause = ValidatingCause.CellEditEnded;

        private List<LineTotalInfo> m_LineTotalMoneyList;

        private DisplayEntity_A250 m_DisplayEntity;

        private string m_ValidatingCellName;

        private RegistCause m_RegistCause;

        /// <summary>
        /// Starts at -1, which is below any row index, so no row counts as selected until one is
        /// recorded.
        /// </summary>
        private int m_LastSelectRow = -1;

        /// <summary>
        /// Readonly and exposed through MainBu, so callers change the contents of this one
        /// BuCondition instead of replacing it.
        /// </summary>
        private readonly BuCondition m_MainBu = new BuCondition();

        private bool m_DoSave = false;
        private bool m_SaveSuccess = false;

        private int m_BlankNum = 0;

        private bool m_IsCalclating = false;

        private bool m_MainMasterDeletedByReload = false;

        private ValidatingCause m_ValidatingCausePrevRetrieve = ValidatingCause.CellEditEnded;

        /// <summary>
        /// Assigned once in the constructor after Table exists; the field initializer value is
        /// replaced there.
        /// </summary>
        private readonly AccQuickSearchController m_QuickSearchController = null;
        #endregion

        #region Designer Controls
        private IContainer components;
        private TormetoCommandManager CommandManager;
        private TormetoCommandItem CommandItemSave;
        private TormetoCommandItem CommandItemBefore;
        private TormetoCommandItem CommandItemClose;
        private TormetoCommandItem CommandItemReload;
        private TormetoCommandItem CommandItemInsert;
        private TormetoCommandItem CommandItemLineDelete;
        private TormetoCommandItem CommandItemCut;
        private TormetoCommandItem CommandItemCopy;
        private TormetoCommandItem CommandItemPaste;
        private TormetoCommandItem CommandItemLineCopy;
        private TormetoCommandItem CommandItemLinePaste;
        private TormetoCommandItem CommandItemHojo;
        private TormetoCommandItem CommandItemNumber;
        private TormetoCommandItem CommandItemMaster;
        private TormetoCommandItem CommandItemRef;
        private TormetoCommandItem CommandItemInputSetting;
        private TormetoCommandItem CommandItemAuto;
        private TormetoCommandItem CommandItemLabel;
        private TormetoCommandItem CommandItemMainMenu;
        private TormetoCommandItem CommandItemHelpIndex;
        private TormetoCommandItem CommandItemHelpSearch;
        private TormetoCommandItem CommandItemHelpKeyWord;
        private TormetoCommandItem CommandItemChangeDrCr;
        private TormetoCommandItem CommandItemSort;
        private TormetoCommandItem CommandItemTaxMatchNo;
        private TormetoCommandItem CommandItemTaxMatchIn;
        private TormetoCommandItem CommandItemTaxMatchOut;
        private TormetoCommandItem CommandItemDisplaySlipStyle;
        private ToolStripSeparator ToolStripSeparator39;
        private ToolStripSeparator ToolStripSeparator21;
        private ToolStripSeparator ToolStripSeparator24;
        private ToolStripButton ToolStripButtonClose;
        private ToolStripSeparator ToolStripSeparator20;
        private ToolStripButton ToolStripButtonSave;
        private ToolStripButton ToolStripButtonReload;
        private ToolStripButton ToolStripButtonMaster;
        private ToolStripSeparator ToolStripSeparator23;
        private ToolStripButton ToolStripButtonBefore;
        private ToolStripSeparator ToolStripSeparator34;
        private ToolStripMenuItem ContextMenuItemLinePaste;
        private ToolStripMenuItem ContextMenuItemLabel;
        private ToolStripMenuItem ContextMenuItemInsert;
        private ToolStripMenuItem ContextMenuItemLineCopy;
        private ToolStripSeparator toolStripSeparator46;
        private ToolStripButton ToolStripButtonLineDelete;
        private ToolStripButton ToolStripButtonInsert;
        private ToolStripSeparator ToolStripSeparator40;
        private ToolStripSeparator ToolStripSeparator25;
        private ToolStripMenuItem SettingMenuItemLabel;
        private ToolStripSeparator ToolStripSeparator30;
        private ToolStripSeparator ToolStripSeparator3;
        private ToolStripButton ToolStripButtonLabel;
        private ToolStripMenuItem EditMenuItemSort;
        private ToolStripMenuItem EditMenuItemBefore;
        private ToolStripSeparator ToolStripSeparator41;
        private ToolStripMenuItem FileMenu;
        private ToolStripMenuItem FileMenuItemSave;
        private ToolStripSeparator ToolStripSeparator1;
        private ToolStripMenuItem FileMenuItemClose;
        private ToolStripMenuItem EditMenuItemReload;
        private ToolStripMenuItem EditMenu;
        private ToolStripSeparator ToolStripSeparator4;
        private ToolStripMenuItem EditMenuItemInsert;
        private ToolStripMenuItem EditMenuItemLineDelete;
        private ToolStripSeparator ToolStripSeparator5;
        private ToolStripMenuItem EditMenuItemCut;
        private ToolStripMenuItem EditMenuItemCopy;
        private ToolStripMenuItem EditMenuItemPaste;
        private ToolStripSeparator ToolStripSeparator6;
        private ToolStripMenuItem EditMenuItemLineCopy;
        private ToolStripMenuItem EditMenuItemLinePaste;
        private ToolStripSeparator ToolStripSeparator7;
        private ToolStripMenuItem EditMenuItemHojo;
        private ToolStripMenuItem EditMenuItemNumber;
        private ToolStripMenuItem EditMenuItemChangeDrCr;
        private ToolStripSeparator toolStripSeparator12;
        private ToolStripMenuItem EditMenuItemMaster;
        private ToolStripSeparator ToolStripSeparator13;
        private ToolStripMenuItem EditMenuItemRef;
        private ToolStripStatusLabel StripStatusLabelInformation;
        private ToolStripProgressBar ToolStripProgressBar;
        private ContextMenuStrip ContextMenuStripMain;
        private ToolStripMenuItem ContextMenuItemSave;
        private ToolStripSeparator ToolStripSeparator33;
        private ToolStripMenuItem ContextMenuItemBefore;
        private ToolStripSeparator ToolStripSeparator36;
        private ToolStripMenuItem ContextMenuItemLineDelete;
        private ToolStrip ToolStrip;
        private ToolStripSeparator ToolStripSeparator31;
        private ToolStripButton ToolStripButtonHelp;
        private MenuStrip MenuStrip;
        private ToolStripMenuItem SettingMenu;
        private ToolStripMenuItem SettingMenuItemInputSetting;
        private ToolStripSeparator ToolStripSeparator14;
        private ToolStripMenuItem SettingMenuItemAuto;
        private ToolStripSeparator ToolStripSeparator16;
        private ToolStripMenuItem SettingMenuItemTaxBoth;
        private ToolStripMenuItem SettingMenuTaxItemMatchNo;
        private ToolStripMenuItem SettingMenuTaxItemMatchIn;
        private ToolStripMenuItem SettingMenuTaxItemMatchOut;
        private ToolStripMenuItem ViewMenu;
        private ToolStripMenuItem ViewMenuItemMainMenu;
        private ToolStripSeparator toolStripSeparator45;
        private ToolStripMenuItem ViewMenuItemDisplaySlipStyle;
        private ToolStripMenuItem DisplayMenuItemStyle_V12;
        private ToolStripMenuItem DisplayMenuItemStyle_Normal;
        private ToolStripMenuItem HelpMenu;
        private ToolStripMenuItem HelpMenuItemIndex;
        private ToolStripMenuItem HelpMenuItemSerch;
        private ToolStripMenuItem HelpMenuItemKeyWord;
        private StatusStrip StatusStrip;
        private TormetoFunctionCommand FunctionCommandRef;
        private TormetoFunctionCommand FunctionCommandAuto;
        private TormetoFunctionCommand FunctionCommandBefore;
        private TormetoFunctionCommand FunctionCommandSave;
        private TormetoFunctionCommand FunctionCommandClose;
        private TormetoFunctionCommand FunctionCommandHelp;
        private TormetoFunctionCommand FunctionCommandReload;
        private TormetoFunctionCommand FunctionCommandHojo;
        private TormetoFunctionCommand FunctionCommandNumber;
        private TormetoFunctionCommand FunctionCommandMainMenu;
        private TormetoFunctionCommand FunctionCommandChangeDrCr;
        private TormetoFunctionCommand FunctionCommandSort;
        private AccHeaderLabel HeaderLabel;
        private ToolStripSeparator ToolStripSeparator29;
        private ToolStripButton ToolStripButtonAuto;
        private TormetoFunctionBar FunctionBar;
        private TormetoPanel Panel;
        private TormetoFlowLayoutPanel FlowLayoutPanel;
        private AccCodeSet CodeSetBu;
        private AccRangeDate RangeDate;
        private TormetoButton ButtonCalc;
        private TormetoPanel PanelCondition;
        private AccCalculateInfo CalculateInfo;
        private ToolStripDropDownButton ToolStripDropDownButtonTax;
        private ToolStripMenuItem ToolStripDropDownButtonTaxItemMatchNo;
        private ToolStripMenuItem ToolStripDropDownButtonTaxItemMatchIn;
        private ToolStripMenuItem ToolStripDropDownButtonTaxItemMatchOut;
        private AccCodeSet CodeSetMgr;
        private ToolStripButton ToolStripButtonInTran;
        private ToolStripSeparator ToolStripSeparator2;
        private ToolStripMenuItem SettingMenuItemInTran;
        private ToolStripSeparator ToolStripSeparator8;
        private ToolStripMenuItem SettingMenuItemIniBuSetting;
        private ToolStripMenuItem SettingMenuItemBuGroupChange;
        private ToolStripSeparator toolStripSeparator9;
        private ToolStripMenuItem ViewMenuItemZanInfo;
        private ToolStripSeparator toolStripSeparator10;
        private ToolStripMenuItem ContextMenuItemInTran;
        private ToolStripSeparator toolStripSeparator11;
        private ToolStripMenuItem ContextMenuItemZanInfo;
        private TormetoCommandItem CommandItemInitBuSetting;
        private TormetoCommandItem CommandItemBuGroupChange;
        private TormetoCommandItem CommandItemInTran;
        private TormetoCommandItem CommandItemZanInfo;
        private TormetoTabControl TabControl;
        private TabPage TabPageGenkin;
        private TormetoTable Table;
        private TabPage TabPageYokin;
        private AccLabeledCodeSetting CodeSettingKmk;
        private ToolStripButton ToolStripButtonZanInfo;
        private ToolStripSeparator toolStripSeparator15;
        private BudgetBalanceView View;
        private TormetoLabel LabelBlank;
        private TormetoPanel tormetoPanel1;
        private TormetoCommandItem CommandItemQuickSearch;
        private ToolStripSeparator toolStripSeparator17;
        private ToolStripButton ToolStripButtonQuickSearch;
        private ToolStripSeparator toolStripSeparator18;
        private ToolStripMenuItem EditMenuItemQuickSearch;
        #endregion

        #region Constructor
        /// <summary>
        /// 入出金伝票入力・初期化
        /// </summary>
        public MainForm()
        {
            #region 初期化
            // Must run first: every following line reads a designer control (RangeDate,
            // CodeSettingKmk, ToolStripProgressBar, Table) that is null until this call creates
            // it.
            InitializeComponent();

            // Opens the date range control to the full span TormetoDate supports, so the control
            // itself restricts no term.
            RangeDate.AccTermFrom = TormetoDate.SupportMinDate;
            RangeDate.AccTermTo = TormetoDate.SupportMaxDate;

            this.m_DisplayEntity = new DisplayEntity_A250();

            // Default book type; OnLoad sets it again from ProgramId, switching to
            // NyushuhucyoYokin for "A240".
            this.BookType = JournalBookType.NyushuhucyoGenki;
            this.FirstFocusControl = this.CodeSettingKmk;

            // The progress bar stays hidden until other code shows it; the Blocks style draws it
            // in discrete steps.
            this.ToolStripProgressBar.Visible = false;
            this.ToolStripProgressBar.Style = ProgressBarStyle.Blocks;
            #endregion

            // Created after the form's own fields are set, because the Controller receives this
            // form and can reach its controls and m_DisplayEntity.
            this.Controller = new Controller(this);
            this.m_QuickSearchController = new AccQuickSearchController(Table);
        }
        #endregion

        #region Property
        /// <summary>
        /// プログレスバー
        /// </summary>
        public ToolStripProgressBar ProgressBar
        {
            get
            {
                return this.ToolStripProgressBar;
            }
        }

        /// <summary>
        /// Set in the constructor; the private setter keeps code outside this class from replacing
        /// it.
        /// </summary>
        public Controller Controller
        {
            get;
            private set;
        }

        public JournalBookType BookType
        {
            get;
            set;
        }

        /// <summary>
        /// 科目画面入力値
        /// </summary>
        public BEKmk MainKmk
        {
            get;
            set;
        }

        /// <summary>
        /// 補助画面入力値
        /// </summary>
        public BEHojo MainHojo
        {
            get;
            set;
        }

        /// <summary>
        /// 事業画面入力値
        /// </summary>
        public BuCondition MainBu
        {
            get { return this.m_MainBu; }
        }

        /// <summary>
        /// 行選択変更で、前行の取消を行うか判定のオプション
        /// 行選択変更＆入力セルで有る場合、セルへの入力を取り消して、再入力して登録をしている。
        /// （この処理の煩わしさから、一体型会計での再入力を要求するタイプの仕切りとはならなかった）
        /// # 入力セルに対しての再入力再登録の要求があった場合、現在は行を変更させているので、行選択変更で取消をしてはならない
        /// # 仕切り行（項目名行、消費税額行）の場合には取り消しをしても良いが追加で考慮開始
        /// # 現在は「再入力の仕掛け」を確認して取り消しを行わないように判定
        /// </summary>
        private bool WhetherToUndoRow
        {
            get
            {
                // Starts true, so RegistCause.UnKuown and any value without its own case both lead
                // to the row being undone.
                bool whetherUndoRow = true;
                switch (this.m_RegistCause)
                {
                    case RegistCause.RegistFunc:
                    case RegistCause.MoveForeAtMoneyCell:
                        // 機能からの登録、もしくは金額入力後の前方移動
                        whetherUndoRow = false;
                        break;

                    case RegistCause.SelectLineChange:
                        // 明細行の選択変更
                        whetherUndoRow = true;
                        break;

                    case RegistCause.UnKuown:
                        break;
                }

                return whetherUndoRow;
            }
        }

        private bool WhetherToShowErrorMessage
        {
            get
            {
                // Starts false; for every RegistCause value, including UnKuown and values not
                // listed, the result is the opposite of WhetherToUndoRow.
                bool whetherShowMessage = false;
                switch (this.m_RegistCause)
                {
                    case RegistCause.RegistFunc:
                    case RegistCause.MoveForeAtMoneyCell:
                        // 機能からの登録、もしくは金額入力後の前方移動
                        whetherShowMessage = true;
                        break;

                    case RegistCause.SelectLineChange:
                        // 明細行の選択変更
                        whetherShowMessage = false;
                        break;

                    case RegistCause.UnKuown:
                        break;
                }
                return whetherShowMessage;
            }
        }

        public override BEAuto AutoEntity
        {
            get
            {
                // Commits a pending cell edit first when the table has focus, so the values read
                // below include what the user is still typing.
                if (this.Table.ContainsFocus)
                {
                    this.Table.ValidateInputCellValue();
                }

                // With no main tax class the result is an empty BEAuto: no MgrId and no entries in
                // DataList.
                if (m_DisplayEntity.MainTaxClassId == 0)
                {
                    return new BEAuto(); 
                }

                BEAuto entity = new BEAuto();
                entity.MgrId = this.Controller.MgrId;
                BEAutoEntry autoEntity = null;

                // The main side goes to the debit or credit fields according to MainDrCrMode, and
                // the match side to the other one. Example: mode Cr, MainKmkId 10, MatchKmkId 20,
                // Money 5000 gives CrKmkId 10 and DrKmkId 20, both sides with money 5000. Any mode
                // other than Dr or Cr adds no entry, so the result has a MgrId but an empty
                // DataList.
                switch (this.m_DisplayEntity.MainDrCrMode)
                {
                    case DrCrMode.Dr:
                        autoEntity = new BEAutoEntry()
                        {
                            DrKmkId = this.m_DisplayEntity.MainKmkId,
                            DrHojoId = this.m_DisplayEntity.MainHojoId,
                            DrBuId = this.m_DisplayEntity.MainBuId,
                            DrTaxClassId = this.m_DisplayEntity.MainTaxClassId,
                            DrMoney = this.m_DisplayEntity.Money,
                            CrKmkId = this.m_DisplayEntity.MatchKmkId,
                            CrHojoId = this.m_DisplayEntity.MatchHojoId,
                            CrShoId = this.m_DisplayEntity.MatchShoId,
                            CrBuId = this.m_DisplayEntity.MatchBuId,
                            CrTaxClassId = this.m_DisplayEntity.MatchTaxClassId,
                            CrMoney = this.m_DisplayEntity.Money,
                            Summary = this.m_DisplayEntity.Summary,
                            Number1 = this.m_DisplayEntity.Number1,
                            Number2 = this.m_DisplayEntity.Number2,
                        };

                        // A tax calculation mode is copied only when it was set by hand and that
                        // side has a Kmk; otherwise the entry keeps its own default for that
                        // field.
                        if (this.m_DisplayEntity.IsTaxCalcModeManualSetting_Main && this.m_DisplayEntity.MainKmkId != 0)
                        {
                            autoEntity.DrTaxCalcMode = this.m_DisplayEntity.MainTaxCalcMode;
                        }
                        if (this.m_DisplayEntity.IsTaxCalcModeManualSetting_Match && this.m_DisplayEntity.MatchKmkId != 0)
                        {
                            autoEntity.CrTaxCalcMode = this.m_DisplayEntity.MatchTaxCalcMode;
                        }
                        entity.DataList.Add(autoEntity);
                        break;

                    // Mirror of the Dr case with the sides swapped; as there, only the match side
                    // carries a ShoId.
                    case DrCrMode.Cr:
                        autoEntity = new BEAutoEntry()
                        {
                            CrKmkId = this.m_DisplayEntity.MainKmkId,
                            CrHojoId = this.m_DisplayEntity.MainHojoId,
                            CrBuId = this.m_DisplayEntity.MainBuId,
                            CrTaxClassId = this.m_DisplayEntity.MainTaxClassId,
                            CrMoney = this.m_DisplayEntity.Money,
                            DrKmkId = this.m_DisplayEntity.MatchKmkId,
                            DrHojoId = this.m_DisplayEntity.MatchHojoId,
                            DrShoId = this.m_DisplayEntity.MatchShoId,
                            DrBuId = this.m_DisplayEntity.MatchBuId,
                            DrTaxClassId = this.m_DisplayEntity.MatchTaxClassId,
                            DrMoney = this.m_DisplayEntity.Money,
                            Summary = this.m_DisplayEntity.Summary,
                            Number1 = this.m_DisplayEntity.Number1,
                            Number2 = this.m_DisplayEntity.Number2,
                        };

                        if (this.m_DisplayEntity.IsTaxCalcModeManualSetting_Main && this.m_DisplayEntity.MainKmkId != 0)
                        {
                            autoEntity.CrTaxCalcMode = this.m_DisplayEntity.MainTaxCalcMode;
                        }
                        if (this.m_DisplayEntity.IsTaxCalcModeManualSetting_Match && this.m_DisplayEntity.MatchKmkId != 0)
                        {
                            autoEntity.DrTaxCalcMode = this.m_DisplayEntity.MatchTaxCalcMode;
                        }
                        entity.DataList.Add(autoEntity);
                        break;
                }

                return entity;
            }
        }

        public override string ActiveSummary
        {
            get
            {
                return this.m_DisplayEntity.Summary;
            }
        }

        public override BudgetBalanceView BudgetView
        {
            get
            {
                return this.View;
            }
        }

        /// <summary>
        /// フォーカスを持つ借方・貸方を返却
        /// </summary>
        protected override DrCrMode FocusDrCrMode
        {
            get
            {
                // Once a match Kmk is set, focus counts as being on the opposite side. Example:
                // MainDrCrMode Dr with MatchKmkId 7 returns Cr; MainDrCrMode Cr returns Dr. With
                // no match Kmk the main side's mode is returned unchanged.
                if (this.m_DisplayEntity.MatchKmkId != 0)
                {
                    return this.m_DisplayEntity.MainDrCrMode != DrCrMode.Cr ? DrCrMode.Cr : DrCrMode.Dr;
                }
                else
                {
                    return this.m_DisplayEntity.MainDrCrMode;
                }
            }
        }
        #endregion

        #region Protected Method
        /// <summary>
        /// ロード処理
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            // The busy label is inserted before the last status bar item, so that last item stays
            // at the far end. It stays hidden until shown.
            this.BusyStatusLabel = this.CreateBusyStatusLabel("BusyStatusLabel", ToolStripItemDisplayStyle.ImageAndText);
            this.BusyStatusLabel.Visible = false;
            this.StatusBar.Items.Insert(this.StatusBar.Items.Count - 1, this.BusyStatusLabel);

            // Initialize runs before InitSearchCondition, and the calculation handlers are
            // attached only after both have run.
            this.Controller.Initialize();
            this.Controller.InitSearchCondition();

            this.Controller.CalcResultChanged += Controller_CalcResultChanged;
            this.Controller.CalcFinished += Controller_CalcFinished;

            // Preselects the logged-on user's initial MgrId; InitializeMgrItems sets the same
            // selection again after it rebinds the list.
            this.CodeSetMgr.SetSelectedData(this.Controller.LogOnUser.InitMgrId, false);

            // During an asynchronous load every command is disabled and the startup status is
            // shown; InitializeForm_AsyncLoadCallbackCore reverses both.
            if (this.Controller.CanAsyncLoad && this.Controller.IsAsyncLoad)
            {
                this.CommandManager.Enabled = false;
                this.UseStartupStatus = true;
            }

            #region 初期化(オーバーライドしてはならない)
            // "A230" keeps only the Genkin page and "A240" only the Yokin page; any other
            // ProgramId leaves the tab pages and the constructor's BookType unchanged.
            switch (this.ProgramId)
            {
                case "A230":
                    this.TabControl.TabPages.Clear();
                    this.TabControl.TabPages.Add(this.TabPageGenkin);
                    this.BookType = JournalBookType.NyushuhucyoGenki;
                    break;
                case "A240":
                    this.TabControl.TabPages.Clear();
                    this.TabControl.TabPages.Add(this.TabPageYokin);
                    this.BookType = JournalBookType.NyushuhucyoYokin;
                    break;
            }
            // Selects the first page, which is also the page that receives Table below.
            this.TabControl.SelectedIndex = 0;

            // The extra third row holds the business-unit group text. It is found from the MgrId
            // of the logged-on user. If no match is found, logOnMgr is null.
            if (ApplicationConfig.AppId == "Ssc20")
            {
                this.CalculateInfo.DataRowCount = 3;

                // Find returns null when no Mgr in MgrList has the logged-on user's MgrId; that
                // null is passed on as it is.
                BEMgr logOnMgr = this.Controller.MgrList.Find(mgr => mgr.Id == this.Controller.LogOnUser.MgrId);

                this.CalculateInfo.SetText(0, JournalCommonTools.GetAttachedBuGroupText(logOnMgr, this.Controller.BuGroup));
            }
            else
            {
                // Without the extra group row the calculation info uses two rows.
                this.CalculateInfo.DataRowCount = 2;
            }

            // The table is set up and moved onto the first tab page before base.OnLoad runs, so
            // base loading sees it in place.
            this.InitializeTable(false);
            this.TabControl.TabPages[0].Controls.Add(this.Table);
            base.OnLoad(e);

            // Matched to the flow layout panel's height only after base.OnLoad has run.
            this.PanelCondition.Height = this.FlowLayoutPanel.Height;


            // The "(&V)" suffix gives the menu item an Alt+V access key.
            this.DisplayMenuItemStyle_V12.Text = string.Format("{0}(&V)", TermTool.V12形式);

            // The same ProgramName goes to all three code controls on the condition panel.
            this.CodeSetMgr.ProgramName = this.ProgramName;
            this.CodeSettingKmk.ProgramName = this.ProgramName;
            this.CodeSetBu.ProgramName = this.ProgramName;
            #endregion
        }

        protected override void InitializeForm_AsyncLoadCallbackCore()
        {
            // Undoes the startup lock set in OnLoad when async loading was used.
            this.CommandManager.Enabled = true;
            this.UseStartupStatus = false;

            #region 初期化(オーバーライドしてはならない)
            base.InitializeForm_AsyncLoadCallbackCore();
            #endregion

            // Runs after the base callback, because it reads the Controller's KmkList, HojoList
            // and XComp.
            this.InitializeCodeSettingItems();

            // Label bitmaps are added first and InTran bitmaps after them, so the index of each
            // InTran image depends on how many labels LabelList holds; changing this order shifts
            // every index.
            this.Table.CellIamgeList = new ImageList();
            this.Table.CellIamgeList.ImageSize = new Size(20, 20);
            this.Table.CellIamgeList.ColorDepth = ColorDepth.Depth32Bit;
            this.Table.CellIamgeList.Images.AddRange(ResourceManager.GetLabelBitmapList(this.Controller.LabelList).ToArray());
            this.Table.CellIamgeList.Images.AddRange(ResourceManager.GetInTranBitmapList().ToArray());

            // 事業コードセットに値を再セットする為にリストもセットする
            if (this.Controller.Mgr != null && this.Controller.Comp.BuManageMode != BuManageMode.NotManage)
            {
                // The list is cleared before it is refilled, so calling this again does not
                // duplicate Bu entries.
                this.RefDialogBu.Items.Clear();
                this.RefDialogBu.Items.AddRange(this.Controller.JournalMasters.GetFilteredBuExList(this.Controller.MgrId));
                this.Controller.InitialBu = this.Controller.JournalMasters.GetInitialBu(
                    this.Controller.MgrId, false);
            }

            // Runs after RefDialogBu and InitialBu are filled, since the default Bu value is taken
            // from them.
            this.SetCodeSetBuDefaultValue();

            this.UpdateKmkWindLock();
        }

        protected override void OnCreateControl()
        {
            base.OnCreateControl();

            // Guards against running before the handle exists or after disposal, when the command
            // items and menu must not be changed.
            if (this.IsHandleCreated && !this.IsDisposed)
            {
                // Without Bu management the initial Bu setting command is hidden and disabled;
                // otherwise it is shown and its menu text is built from TermTool.事業.
                if (this.Controller.XComp.Comp.BuManageMode == BuManageMode.NotManage)
                {
                    this.CommandItemInitBuSetting.Visible = false;
                    this.CommandItemInitBuSetting.Enabled = false;
                }
                else
                {
                    this.CommandItemInitBuSetting.Visible = true;
                    this.CommandItemInitBuSetting.Enabled = true;

                    this.SettingMenuItemIniBuSetting.Text = string.Format("入力{0}の初期値設定(&I)...", TermTool.事業);
                }

                // The Bu group change command is available only when AppId is "Ssc20", the same
                // check OnLoad uses for the extra calculation row.
                if (ApplicationConfig.AppId == "Ssc20")
                {
                    this.CommandItemBuGroupChange.Enabled = true;
                    this.CommandItemBuGroupChange.Visible = true;

                }
                else
                {
                    this.CommandItemBuGroupChange.Enabled = false;
                    this.CommandItemBuGroupChange.Visible = false;
                }
            }
        }

        public override void InitializeMgrItems()
        {
            base.InitializeMgrItems();

            ConditionEx condition = new ConditionEx();
            condition.ConditionData = new ConditionData();
            // Only Mgr records whose MgrLockType is None are offered for selection.
            condition.ConditionData.MgrList.AddRange(this.Controller.MgrList.FindAll(mgr => mgr.MgrLockType == MasterLockType.None));

            this.CodeSetMgr.BindingEntity = condition;
            this.CodeSetMgr.ClientProcess = this.Controller.ClientInfo;
            this.CodeSetMgr.BindData(DataBindingDirection.MasterToControl);
            // Reapplies the initial MgrId after binding, because binding replaces the list the
            // earlier selection was made in.
            this.CodeSetMgr.SetSelectedData(this.Controller.LogOnUser.InitMgrId, false);
        }

        private void InitializeCodeSettingItems()
        {
            ConditionEx condition = new ConditionEx();
            condition.ConditionData = new ConditionData();
            // The Kmk list keeps unlocked entries that pass CheckKmkAtt for the book type of the
            // program; any ProgramId other than "A230" or "A240" leaves the list empty.
            if (this.ProgramId == "A230")
            {
                condition.ConditionData.KmkList.AddRange(this.Controller.KmkList.FindAll(kmk => kmk.KmkLockType == MasterLockType.None && this.CheckKmkAtt(JournalBookType.NyushuhucyoGenki, kmk)));
            }
            else if (this.ProgramId == "A240")
            {
                condition.ConditionData.KmkList.AddRange(this.Controller.KmkList.FindAll(kmk => kmk.KmkLockType == MasterLockType.None && this.CheckKmkAtt(JournalBookType.NyushuhucyoYokin, kmk)));
            }
            // Hojo entries are added without filtering, unlike the Kmk list.
            condition.ConditionData.HojoList.AddRange(this.Controller.HojoList);
            condition.ConditionData.Comp = this.Controller.XComp.Comp;
            // Carries the current selection into the new condition, using 0 when nothing is
            // selected, so binding starts from the ids already chosen.
            condition.Kmk = this.CodeSettingKmk.SelectedKmk != null ? this.CodeSettingKmk.SelectedKmk.Id : 0;
            condition.Hojo = this.CodeSettingKmk.SelectedHojo != null ? this.CodeSettingKmk.SelectedHojo.Id : 0;

            this.CodeSettingKmk.BindingEntity = condition;
            this.CodeSettingKmk.ClientProcess = this.Controller.ClientInfo;
            this.CodeSettingKmk.BindData(DataBindingDirection.MasterToControl);
        }
        #endregion
    }
}
