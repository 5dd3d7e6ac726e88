/*
 * Builds and starts the journal slip entry window: the slip data sits in a table with debit and
 * credit code settings, a date field, a summary area and a budget balance view. The constructor
 * creates the Controller and fixes the debit/credit definitions, and the properties read their
 * values from the table selection, the slip data and the Controller. OnLoad takes one of two
 * paths, chosen by the Controller's CanAsyncLoad and IsAsyncLoad flags. The asynchronous path
 * disables commands and initializes the table, while the synchronous path loads output conditions,
 * calculates amounts and locks the footer for read-only display. Both paths then set the
 * accounting term, the electronic document button and the minimum window width.
 */
using TORMETO.Acc.BusinessEntity;
using TORMETO.Acc.Client.BankShiwakeService;
using TORMETO.Acc.Client.BaseObject;
using TORMETO.Acc.Client.Journal.BusinessLogic;
using TORMETO.Acc.Client.KaikakeService;
using TORMETO.Acc.Client.KariukeService;
using TORMETO.Acc.Client.Shiwake.BusinessLogic;
using TORMETO.Acc.ClientProxy;
using TORMETO.Acc.ClientProxy.JournalCommon;
using TORMETO.Acc.ClientProxy.JournalFindList;
using TORMETO.Acc.ClientProxy.JournalServiceProxys;
using TORMETO.Acc.ClientProxy.MasterCommon;
using TORMETO.Acc.ClColor;
using TORMETO.Acc.ClCommon;
using TORMETO.Acc.ClTools;
using TORMETO.Acc.ClTools.BudgetBalanceSimulation;
using TORMETO.Acc.UIParts;
using TORMETO.Acc.UIParts.CalculateInfo;
using TORMETO.Acc.UIParts.CodeSet;
using TORMETO.Acc.UIParts.CondSetting;
using TORMETO.Acc.UIParts.Date;
using TORMETO.Acc.UIParts.Dialogs;
using TORMETO.Acc.UIParts.Label;
using TORMETO.AccServices.TaxCalcService;
using TORMETO.AppController.AccClient;
using TORMETO.AppController.Factories;
using TORMETO.ApplicationPackController.Current;
using TORMETO.ApplicationPackController.Menus;
using TORMETO.BaseFramework;
using TORMETO.Controls;
using TORMETO.ClientTemplates.OutputClients;
using TORMETO.OutputTools;
using TORMETO.Reporting.ListReporting;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace TORMETO.Acc.Client.Journal.N310
{
    public partial class MainForm : JournalCommonClientBase, IOutputMainForm
    {
        #region Fields

        /// <summary>
        /// Name of the cell that focus should move to next; starts empty rather than null.
        /// </summary>
        private string m_NextCellName = string.Empty;
        private N310TableController m_TableController;
        private string m_ValidatingCellName;
        /// <summary>
        /// Starts as Unknown, meaning no validation cause has been recorded yet.
        /// </summary>
        private ValidatingCause m_ValidatingCause = ValidatingCause.Unknown;
        /// <summary>
        /// -1 stands for no row being validated, since table rows start at 0.
        /// </summary>
        private int m_ValidatingRow = -1;
        private bool m_IsStateChanging;
        private bool m_ShowAuto;
        /// <summary>
        /// Slip being edited, created empty so that ActiveSummary can index its DataList before any
        /// load has filled it.
        /// </summary>
        private BEInputSlip m_BEInputSlip = new BEInputSlip();
        private bool m_IsUpdating;
        private bool m_IsAutoEntitySetting;
        /// <summary>
        /// The debit and credit account and sub-account holders start as empty entities, so they
        /// are never null.
        /// </summary>
        private BEKmk m_DetailLineDrKmk = new BEKmk();
        private BEHojo m_DetailLineDrHojoCyuSho = new BEHojo();
        private BEKmk m_DetailLineCrKmk = new BEKmk();
        private BEHojo m_DetailLineCrHojoCyuSho = new BEHojo();
        private Control m_ErrorControl;
        private string m_ErrorMessage;
        private BEBu m_Bu;
        /// <summary>
        /// The general, debit and credit condition objects are all created up front, so none of
        /// them is null.
        /// </summary>
        private ConditionEx m_ConditionEx = new ConditionEx();
        private ConditionEx m_ConditionExDr = new ConditionEx();
        private ConditionEx m_ConditionExCr = new ConditionEx();
        private ConditionData m_ConditionData = new ConditionData();
        private bool m_Direction = true;
        private bool m_MoveFocusCanceledByCodeSettingCr;
        private CodeSetTypeEnum m_CodeSettingCrErrerCodeSetType;
        /// <summary>
        /// Tax calculation follows the header setting until another mode is chosen.
        /// </summary>
        private TaxCalcMode m_TaxCalcMode = TaxCalcMode.FromHeaderSetting;
        private AccRefDialog<BERefEntityEx> m_RefDialogEx;
        private bool m_ShowingRefDialogEx;
        private bool m_IsChangedKmk;
        /// <summary>
        /// Both side definitions are readonly and are assigned once in the constructor from their
        /// shared Instance objects.
        /// </summary>
        private readonly IDrCrDefine m_DrDefine;
        private readonly IDrCrDefine m_CrDefine;
        /// <summary>
        /// Readonly holder for swap settings; the constructor sizes it with 6, the same count that
        /// OnLoad gives Table as DataRowCount.
        /// </summary>
        private readonly InTranSettings m_InTranSettings = new InTranSettings();

        #endregion

        #region Designer Fields

        /// <summary>
        /// Container for designer-created components that need disposing with the form.
        /// </summary>
        private IContainer components;
        private StatusStrip StatusStrip;
        private ToolStripStatusLabel StripStatusLabelInformation;
        private ToolStripStatusLabel StatusLabelSelectRow;
        private AccHeaderLabel HeaderLabel;
        private TormetoCommandManager CommandManager;
        private TormetoCommandItem CommandItemSave;
        private TormetoCommandItem CommandItemBefore;
        private TormetoCommandItem CommandItemClose;
        private TormetoCommandItem CommandItemReload;
        private TormetoCommandItem CommandItemSeach;
        private TormetoCommandItem CommandItemInsert;
        private TormetoCommandItem CommandItemLineDelete;
        private TormetoCommandItem CommandItemJournalDelete;
        private TormetoCommandItem CommandItemJournalCopy;
        private TormetoCommandItem CommandItemCut;
        private TormetoCommandItem CommandItemCopy;
        private TormetoCommandItem CommandItemPaste;
        private TormetoCommandItem CommandItemLineCopy;
        private TormetoCommandItem CommandItemLinePaste;
        private TormetoCommandItem CommandItemSelectAll;
        private TormetoCommandItem CommandItemPrevious;
        private TormetoCommandItem CommandItemNext;
        private TormetoCommandItem CommandItemHojo;
        private TormetoCommandItem CommandItemMaster;
        private TormetoCommandItem CommandItemRef;
        private TormetoCommandItem CommandItemInputSetting;
        private TormetoCommandItem CommandItemBuGroup;
        private TormetoCommandItem CommandItemAuto;
        private TormetoCommandItem CommandItemLabel;
        private TormetoCommandItem CommandItemInTran;
        private TormetoCommandItem CommandItemMainMenu;
        private TormetoCommandItem CommandItemHelpIndex;
        private TormetoCommandItem CommandItemHelpSearch;
        private TormetoCommandItem CommandItemHelpKeyWord;
        private TormetoCommandItem CommandItemNew;
        private TormetoCommandItem CommandItemUpdateByConfirming;
        private TormetoCommandItem CommandItemModify;
        private TormetoCommandItem CommandItemDisplaySlipStyle;
        private TormetoCommandItem CommandItemNextKickedJournal;
        private TormetoCommandItem CommandItemPrint;
        private TormetoCommandItem CommandItemPrintWhenClose;
        private TormetoCommandItem CommandItemPrintByConfirming;
        private TormetoCommandItem CommandItemLineDeleteByConfirming;
        private TormetoCommandItem CommandItemZanInfo;
        private TormetoCommandItem CommandItemBuGroupChange;
        private ToolStrip ToolStrip;
        private ToolStripButton ToolStripButtonClose;
        private ToolStripSeparator ToolStripSeparator20;
        private ToolStripButton ToolStripButtonSave;
        private ToolStripSeparator ToolStripSeparator17;
        private ToolStripButton ToolStripButtonPrint;
        private ToolStripSeparator ToolStripSeparator21;
        private ToolStripButton ToolStripButtonReload;
        private ToolStripSeparator ToolStripSeparator23;
        private ToolStripButton ToolStripButtonNew;
        private ToolStripButton ToolStripButtonModify;
        private ToolStripButton ToolStripButtonBefore;
        private ToolStripSeparator ToolStripSeparator26;
        private ToolStripButton ToolStripButtonPrevious;
        private ToolStripButton ToolStripButtonNext;
        private ToolStripSeparator ToolStripSeparator22;
        private ToolStripButton ToolStripButtonSerch;
        private ToolStripSeparator ToolStripSeparator24;
        private ToolStripButton ToolStripButtonInsert;
        private ToolStripButton ToolStripButtonLineDelete;
        private ToolStripButton ToolStripButtonJournalDelete;
        private ToolStripButton ToolStripButtonJournalCopy;
        private ToolStripSeparator ToolStripSeparator37;
        private ToolStripDropDownButton ToolStripDropDownButtonTax;
        private ToolStripSeparator ToolStripSeparator39;
        private ToolStripButton ToolStripButtonMaster;
        private ToolStripSeparator ToolStripSeparator29;
        private ToolStripButton ToolStripButtonAuto;
        private ToolStripSeparator ToolStripSeparator30;
        private ToolStripButton ToolStripButtonLabel;
        private ToolStripSeparator ToolStripSeparator31;
        private ToolStripButton ToolStripButtonInTran;
        private ToolStripSeparator ToolStripSeparator43;
        private ToolStripButton ToolStripButtonZanInfo;
        private ToolStripSeparator ToolStripSeparator46;
        private ToolStripButton ToolStripButtonHelp;
        private MenuStrip MenuStrip;
        private ToolStripMenuItem FileMenu;
        private ToolStripMenuItem FileMenuItemSave;
        private ToolStripSeparator ToolStripSeparator1;
        private ToolStripMenuItem FileMenuItemPrint;
        private ToolStripSeparator ToolStripSeparator13;
        private ToolStripMenuItem FileMenuItemClose;
        private ToolStripMenuItem EditMenu;
        private ToolStripMenuItem EditMenuItemReload;
        private ToolStripSeparator ToolStripSeparator3;
        private ToolStripMenuItem EditMenuItemNew;
        private ToolStripMenuItem EditMenuItemModify;
        private ToolStripMenuItem EditMenuItemBefore;
        private ToolStripSeparator ToolStripSeparator8;
        private ToolStripMenuItem EditMenuItemPrevious;
        private ToolStripMenuItem EditMenuItemNext;
        private ToolStripSeparator ToolStripSeparator2;
        private ToolStripMenuItem EditMenuItemSerch;
        private ToolStripSeparator ToolStripSeparator4;
        private ToolStripMenuItem EditMenuItemInsert;
        private ToolStripMenuItem EditMenuItemLineDelete;
        private ToolStripMenuItem EditMenuItemJournalDelete;
        private ToolStripMenuItem EditMenuItemJournalCopy;
        private ToolStripSeparator ToolStripSeparator5;
        private ToolStripMenuItem EditMenuItemCut;
        private ToolStripMenuItem EditMenuItemCopy;
        private ToolStripMenuItem EditMenuItemPaste;
        private ToolStripSeparator ToolStripSeparator6;
        private ToolStripMenuItem EditMenuItemLineCopy;
        private ToolStripMenuItem EditMenuItemLinePaste;
        private ToolStripMenuItem EditMenuItemSelectAll;
        private ToolStripSeparator ToolStripSeparator7;
        private ToolStripMenuItem EditMenuItemHojo;
        private ToolStripSeparator ToolStripSeparator10;
        private ToolStripMenuItem EditMenuItemMaster;
        private ToolStripSeparator ToolStripSeparator11;
        private ToolStripMenuItem EditMenuItemRef;
        private ToolStripMenuItem SettingMenu;
        private ToolStripMenuItem SettingMenuItemInputSetting;
        private ToolStripMenuItem SettingMenuItemBuGroupChange;
        private ToolStripSeparator ToolStripSeparator14;
        private ToolStripMenuItem SettingMenuItemAuto;
        private ToolStripSeparator ToolStripSeparator15;
        private ToolStripMenuItem SettingMenuItemLabel;
        private ToolStripSeparator ToolStripSeparator44;
        private ToolStripMenuItem SettingMenuItemInTran;
        private ToolStripSeparator ToolStripSeparator40;
        private ToolStripMenuItem SettingMenuItemDrCrChange;
        private ToolStripSeparator ToolStripSeparatorJournalClass;
        private ToolStripMenuItem SettingMenuItemTax;
        private ToolStripSeparator ToolStripSeparator42;
        private ToolStripMenuItem SettingMenuItemPrintWhenClose;
        private ToolStripSeparator ToolStripSeparator19;
        private ToolStripMenuItem SettingMenuItemIsUpdateByConfirming;
        private ToolStripMenuItem SettingMenuItemPrintByConfirming;
        private ToolStripMenuItem SettingMenuItemLineDeleteByConfirming;
        private ToolStripMenuItem ViewMenu;
        private ToolStripMenuItem ViewMenuItemMainMenu;
        private ToolStripSeparator ToolStripSeparator45;
        private ToolStripMenuItem ViewMenuItemZanInfo;
        private ToolStripMenuItem HelpMenu;
        private ToolStripMenuItem HelpMenuItemIndex;
        private ToolStripMenuItem HelpMenuItemSerch;
        private ToolStripMenuItem HelpMenuItemKeyWord;
        private ContextMenuStrip ContextMenuStripMain;
        private ToolStripMenuItem ContextMenuItemSave;
        private ToolStripSeparator ToolStripSeparator32;
        private ToolStripMenuItem ContextMenuItemSerch;
        private ToolStripSeparator ToolStripSeparator33;
        private ToolStripMenuItem ContextMenuItemBefore;
        private ToolStripSeparator ToolStripSeparator36;
        private ToolStripMenuItem ContextMenuItemInsert;
        private ToolStripMenuItem ContextMenuItemLineDelete;
        private ToolStripSeparator ToolStripSeparator34;
        private ToolStripMenuItem ContextMenuItemLineCopy;
        private ToolStripMenuItem ContextMenuItemLinePaste;
        private ToolStripMenuItem ContextMenuItemSelectAll;
        private ToolStripSeparator ToolStripSeparator38;
        private ToolStripMenuItem ContextMenuItemLabel;
        private ToolStripSeparator ToolStripSeparator47;
        private ToolStripMenuItem ContextMenuItemInTran;
        private ToolStripSeparator ToolStripSeparator48;
        private ToolStripMenuItem ContextMenuItemZanInfo;
        private TormetoFunctionBar FunctionBar;
        private TormetoFunctionCommand FunctionCommandRef;
        private TormetoFunctionCommand FunctionCommandAuto;
        private TormetoFunctionCommand FunctionCommandBefore;
        private TormetoFunctionCommand FunctionCommandJournalCopy;
        private TormetoFunctionCommand FunctionCommandSave;
        private TormetoFunctionCommand FunctionCommandSearch;
        private TormetoFunctionCommand FunctionCommandClose;
        private TormetoFunctionCommand FunctionCommandHelp;
        private TormetoFunctionCommand FunctionCommandReload;
        private TormetoFunctionCommand FunctionCommandPrevious;
        private TormetoFunctionCommand FunctionCommandHojo;
        private TormetoFunctionCommand FunctionCommandNext;
        private TormetoFunctionCommand FunctionCommandMainMenu;
        private TormetoFunctionCommand FunctionCommandModify;
        private TormetoFunctionCommand FunctionCommandPrint;
        private TormetoFunctionCommand FunctionCommandDrCrChange;
        /// <summary>
        /// PanelInput and Panel give the coordinates for PanelLowerRightPoint, and PanelInput's
        /// width goes into the minimum-size calculation in OnLoad.
        /// </summary>
        private TormetoPanel PanelInput;
        private TormetoPanel PanelCondition;
        private TormetoFlowLayoutPanel FlowLayoutPanel;
        private AccCodeSet CodeSetMgr;
        private TormetoFlowLayoutPanel FlowLayoutPanelJournal;
        /// <summary>
        /// Receives first focus and, in OnLoad, the accounting term bounds and calendar style.
        /// </summary>
        private AccLabeledDate LabeledDate;
        private TormetoLabeledTextBox LabeledTextBoxDenpNum;
        private AccCalculateInfo CalculateInfo;
        private AccCodeSet CodeSetService;
        private TormetoFlowLayoutPanel FlowLayoutPanelKmk;
        private TormetoCommandItem CommandItemDrCrChange;
        private ToolStripButton ToolStripButtonDrCrChange;
        private ToolStripSeparator ToolStripSeparator9;
        /// <summary>
        /// The debit and credit code settings are internal, so other types in the assembly can
        /// reach them; the constructor marks each one with its side in Tag.
        /// </summary>
        internal AccLabeledCodeSetting CodeSettingDr;
        internal AccLabeledCodeSetting CodeSettingCr;
        /// <summary>
        /// Main entry grid: its selection drives ActiveSummary, and OnLoad sets its row count,
        /// input frame, footer locks and width.
        /// </summary>
        private N310TormetoTable Table;
        private ToolStripButton ToolStripButtonPrintRefJournal;
        private TormetoCommandItem CommandItemPrintRefJournal;
        private TormetoFunctionCommand FunctionCommandPrintRefJournal;
        private ToolStripMenuItem FileMenuItemPrintRefJournal;
        private TableLayoutPanel TableLayoutPanel;
        private TormetoPanel Panel;
        /// <summary>
        /// Returned by the BudgetView override.
        /// </summary>
        private BudgetBalanceView View;
        private TormetoCommandItem CommandItemTaxNo;
        private TormetoCommandItem CommandItemTaxIn;
        private TormetoCommandItem CommandItemTaxOut;
        private ToolStripMenuItem ToolStripDropDownButtonTaxItemNo;
        private ToolStripMenuItem ToolStripDropDownButtonTaxItemIn;
        private ToolStripMenuItem ToolStripDropDownButtonTaxItemOut;
        private ToolStripMenuItem SettingMenuTaxMenuItemNo;
        private ToolStripMenuItem SettingMenuTaxMenuItemIn;
        private ToolStripMenuItem SettingMenuTaxMenuItemOut;

        #endregion

        #region Constructor

        /// <summary>
        /// Order matters here: controls must exist before they are referenced, and the Controller
        /// is created before anything else reads it.
        /// </summary>
        public MainForm()
        {
            // Creates all designer controls; the assignments below dereference LabeledDate and the
            // code settings, so they must come after this call.
            InitializeComponent();

            // Focus first lands on the date field.
            this.FirstFocusControl = LabeledDate;

            // m_BuGroup初期化のために先に呼び出す必要がある
            base.Controller = new Controller(this);

            // 借方・貸方科目控えの生成
            this.m_DrDefine = DrDefineClass.Instance;
            // Both definitions come from shared singletons, so every form instance uses the same
            // debit and credit objects.
            this.m_CrDefine = CrDefineClass.Instance;

            // Tag each code setting with its side, so code holding only the control can tell Dr
            // from Cr.
            this.CodeSettingDr.Tag = DrCrMode.Dr;
            this.CodeSettingCr.Tag = DrCrMode.Cr;

            // 入替設定の初期化
            m_InTranSettings.Initialize(6);
        }

        #endregion

        #region Properties

        /// <summary>
        /// Not cached: each read calls GetAutoEntity again.
        /// </summary>
        public override BEAuto AutoEntity
        {
            get
            {
                return GetAutoEntity();
            }
        }

        public override string ActiveSummary
        {
            get
            {
                // Y of the selected area is the selected row index; a negative value means nothing
                // is selected.
                int row = Table.TableControl.SelectedArea.Y;
                if (row < 0)
                {
                    // With no selected row there is no summary, so an empty string comes back
                    // rather than null.
                    return string.Empty;
                }
                else
                {
                    // A row of 0 or more is used directly as an index into DataList, so this
                    // relies on table rows and DataList entries being in step.
                    return m_BEInputSlip.DataList[row].Summary;
                }
            }
        }

        public DrCrMode DrCrMoneyMode
        {
            get
            {
                // Taken from the table controller on each read, so m_TableController must be set
                // before this is read.
                return m_TableController.DrCrMoneyMode;
            }
        }

        public override BudgetBalanceView BudgetView
        {
            get
            {
                return View;
            }
        }

        /// <summary>
        /// This form always reports no focused side, whichever control has focus.
        /// </summary>
        protected override DrCrMode FocusDrCrMode
        {
            get
            {
                return DrCrMode.None;
            }
        }

        /// <summary>
        /// Screen coordinates of the point whose x is Panel's right edge and whose y is
        /// PanelInput's bottom edge, both first taken in form client coordinates.
        /// </summary>
        public Point PanelLowerRightPoint
        {
            get
            {
                return PointToScreen(new Point(Panel.Right, PanelInput.Bottom));
            }
        }

        /// <summary>
        /// Hides the base property with a typed view; the cast succeeds because the constructor
        /// stores a Controller there.
        /// </summary>
        public new Controller Controller
        {
            get
            {
                return (Controller)base.Controller;
            }
        }

        #endregion

        #region Private Properties

        /// <summary>
        /// 科目の入力可能条件述語
        /// </summary>
        private Predicate<BEKmk> PredicateKmk
        {
            get
            {
                // With no Controller, or an entity that cannot be modified, no predicate is
                // returned, so account choice is not filtered.
                if (Controller == null || !Controller.ModifiableEntity)
                {
                    return null;
                }
                else
                {
                    return delegate(BEKmk kmk)
                    {
                        // In an editable entity, an account is accepted only if its lock type is
                        // not Reference.
                        return kmk.KmkLockType != MasterLockType.Reference;
                    };
                }
            }
        }

        #endregion

        #region Protected Methods

        protected override void OnLoad(EventArgs e)
        {
            // 実行状態表示ラベル
            this.BusyStatusLabel = this.CreateBusyStatusLabel("BusyStatusLabel", ToolStripItemDisplayStyle.ImageAndText);
            // The busy label stays hidden until work is in progress.
            this.BusyStatusLabel.Visible = false;
            // 左から2番目くらいに差し込みたいが位置が不定なのでとりあえず末尾から2個目
            this.StatusBar.Items.Insert(this.StatusBar.Items.Count - 1, this.BusyStatusLabel);

            // The Controller is initialized before any of its load flags, lists or settings are
            // read below.
            this.Controller.Initialize();

            // Asynchronous start: commands are disabled and startup status is used until loading
            // ends, and the table gets its 6 rows before base loading.
            if (this.Controller.CanAsyncLoad
                && this.Controller.IsAsyncLoad)
            {
                this.CommandManager.Enabled = false;
                this.UseStartupStatus = true;
                Table.TableControl.DataRowCount = 6;
            }

            // Search conditions are set up before base loading, on both paths.
            this.Controller.InitSearchCondition();

            // Base load handling runs between the two path-specific blocks, so the steps above
            // come before it and those below come after it.
            base.OnLoad(e);

            // Exact negation of the condition at 428, so on each load only one of the two blocks
            // runs; the same holds for the pairs at 462 and 469.
            if (!this.Controller.CanAsyncLoad
                || !this.Controller.IsAsyncLoad)
            {
                Table.TableControl.DataRowCount = 6;

                // 起動方法の変更
                if (!this.Controller.IsLaunchedByClient)
                {
                    // A slip window that was not opened from another client screen starts in the
                    // new-slip state.
                    ChangeNewState();
                }
            }

            // Two summary rows; row 0 receives the aggregate company and business-unit group text
            // below.
            CalculateInfo.DataRowCount = 2;

            // 集計会社名を取得して表示
            BEMgr mgr = this.Controller.MgrList.Find(delegate(BEMgr mgr2)
            {
                // Picks the company whose Id equals the logged-on user's MgrId.
                return mgr2.Id == this.Controller.LogOnUser.MgrId;
            });

            // The group text is formed from the matched company and the Controller's BuGroup.
            this.CalculateInfo.SetText(0, JournalCommonTools.GetAttachedBuGroupText(mgr, this.Controller.BuGroup));

            if (this.Controller.CanAsyncLoad
                && this.Controller.IsAsyncLoad)
            {
                // The asynchronous path sets up the table only after base loading has run.
                InitializeTable();
            }

            // 起動方法の変更
            if (!this.Controller.CanAsyncLoad
                || !this.Controller.IsAsyncLoad)
            {
                // Synchronous path: output conditions are loaded before the input frame is placed
                // and amounts are calculated.
                this.Controller.LoadOutputCondition();
                if (this.Controller.IsLaunchedByReport)
                {
                    // When opened from a report, the input frame moves to column 0 of the line the
                    // report points to.
                    Table.TableControl.InputFrame = new System.Drawing.Point(0, this.Controller.LaunchedLine);
                }
                // Totals are recomputed once the slip and its conditions are in place.
                this.CalcMoney();

                // 起動方法の変更に伴う対応 --- Start ---
                if (this.Controller.IsLaunchedByClient
                    && !this.Controller.ModifiableEntity)
                {
                    // Controls stay enabled only when the header's lock type is not Input; this
                    // value goes in as the second argument, while the first is always false here.
                    bool enabledControl = (m_BEInputSlip.Header.LockType != MasterLockType.Input);
                    this.ChangeControlsEnabled(false, enabledControl);

                    // In the plain display state (SlipState None) every footer cell is locked
                    // below.
                    if (this.Controller.SlipState == SlipState.None)
                    {
                        // 入力制御の反映漏れ回避（表示状態でスクロールバーが表示する場合の対応）
                        if (this.Table.TableControl.FootRow == null)
                        {
                            // A footer row is created when missing, so the loop below always has a
                            // row to walk.
                            this.Table.TableControl.FootRow = new TormetoRow();
                        }
                        foreach (TormetoRowColumn rowCol in this.Table.TableControl.FootRow.Columns)
                        {
                            foreach (TormetoRowCell cell in rowCol.Cells)
                            {
                                // Every cell in every footer column is locked, so nothing can be
                                // typed in the footer while displaying.
                                cell.Locked = true;
                            }
                        }
                    }
                }
                // 起動方法の変更に伴う対応 ---  End  ---
            }

            // The date field's term runs from the company's StartDate to its EndDate.
            LabeledDate.AccTermTo = (DateTime)this.Controller.XComp.Comp.EndDate;
            LabeledDate.AccTermFrom = (DateTime)this.Controller.XComp.Comp.StartDate;
            // A JPN calendar mode gives the JPN calendar style; every other mode gives USA.
            LabeledDate.CalendarStyle = this.Controller.XComp.Comp.KoyomiMode == KoyomiMode.JPN ? CalendarStyle.JPN : CalendarStyle.USA;

            // 電子証憑連携アイコンの位置、表示切替
            Rectangle clientRect = FlowLayoutPanel.ClientRectangle;
            // The button sits 16 pixels right of the flow panel's client area, level with its top
            // edge.
            Table.EDocButton.Location = new Point(clientRect.Right + 16, clientRect.Top);
            // Shown only when a Controller exists, it has an upload data area, and that area is
            // enabled.
            Table.EDocButton.Visible = this.Controller != null
                && (this.Controller.EDocUploadDataArea != null)
                && (this.Controller.EDocUploadDataArea.Enabled);
            // The handler runs at click time, so it checks the Controller and integrator again
            // rather than relying on the state at load.
            Table.EDocButton.Click += (sender, e2) =>
                {
                    if (this.Controller != null
                        && this.Controller.EDocIntegrator != null)
                    {
                        // ヘッダ項目部分連携
                        BEInputSlipHeader header = this.Controller.SelectedEntity.Header;
                        // A header with the Input lock type gets no popup; the click does nothing.
                        if (header.LockType == MasterLockType.Input)
                        {
                            return;
                        }
                        Control invoker = sender as Control;
                        // The popup opens just below the clicked control, at x 0 and y equal to
                        // its height, for the selected entity's header.
                        this.Controller.EDocIntegrator.ShowPopup(invoker, new Point(0, invoker.Height),
                                                                    ToolStripDropDownDirection.Default, header,
                                                                    TORMETO.EDocIntegration.ShowPopupOptions.Standard,
                                                                    null);
                    }
                };

            // 最小限のTable表示幅を設定する
            if (this.Controller.CanAsyncLoad
                && this.Controller.IsAsyncLoad)
            {
                // Only the asynchronous path sets the table width here, before the text width is
                // adjusted.
                Table.InitializeTableWidth();
                // 検索結果枚数によって、テーブル表示領域を変更する
                m_TableController.ChangeTextWidth();
            }

            // The check compares the current minimum width with the table's minimum width alone,
            // and only widens the window; the minimum height is left unchanged.
            if (MinimumSize.Width < Table.TableMinimumWidth)
            {
                // Reduces to Width - Table.Width + TableMinimumWidth, the current window width
                // with the table shrunk or grown to its minimum; for example Width 1000,
                // Table.Width 800 and TableMinimumWidth 900 give 1100.
                MinimumSize = new Size(Width - PanelInput.Width + (PanelInput.Width - Table.Width) + Table.TableMinimumWidth, MinimumSize.Height);
            }
        }
        #endregion
    }
}
