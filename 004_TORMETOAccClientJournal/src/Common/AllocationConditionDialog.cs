/*
 * Drives a modal dialog that collects the conditions for allocation transfer slips, generic over
 * the controller's entity type. It offers up to three tab pages: the allocation condition, the
 * calculation from the source journals, and a search. The constructor stores the program class and
 * the controller, and OnCreateControl fills the pages that suit that class. OnLoad clones the
 * caller's InputAllocation into a working copy and, for batch allocation, seeds CalcCondition. On
 * OK the active page's input is read into a clone and validated, and the validated clone then
 * reaches both the working copy and InputAllocation, or replaces CalcCondition. The reference
 * dialogs and the one-row input table take their data from the AllocationMasters cache and the
 * controller's lists.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Diagnostics.Contracts;
using System.Linq;
using System.Windows.Forms;
using TORMETO.Acc.BusinessEntity;
using TORMETO.Acc.Client.Journal.A280;
using TORMETO.Acc.ClCommon;
using TORMETO.Acc.ClTools;
using TORMETO.Acc.UIParts.CodeSet;
using TORMETO.Acc.UIParts.CondSetting;
using TORMETO.Acc.UIParts.Date;
using TORMETO.Acc.UIParts.Dialogs;
using TORMETO.BaseFramework;
using TORMETO.BusinessEntity;
using TORMETO.Controls;
using TORMETO.UITools;

namespace TORMETO.Acc.Client.Journal.Common
{
    /// <summary>
    /// 振替伝票仕訳の条件設定ダイアログクラスです。
    /// </summary>
    public partial class AllocationConditionDialog<T> : TormetoDialog where T : class, ICloneable, new()
    {
        #region フィールド

        /// <summary>検索時の「OK」ボタンに使用するテキスト。</summary>
        private const string SearchOKButtonText = "詳細";
        /// <summary>即時作成時の「OK」ボタンに使用するテキスト。</summary>
        private const string NormalOKButtonText = "実行";
        /// <summary>初回の呼び出しであるか。</summary>
        private bool m_IsFirstShow = true;
        /// <summary>テーブルの初期化中であるか。</summary>
        private bool m_IsInitializing;

        /// <summary>振替伝票作成用の条件。</summary>
        private ConditionEx m_AllocationCondition = new ConditionEx();
        /// <summary>税計算モード設定情報。</summary>
        private TaxCalcModeSettingInfo m_TaxCalcModeSettingInfo = new TaxCalcModeSettingInfo();
        /// <summary>借方設定。</summary>
        private readonly DrDefineClass m_DrDefine;
        /// <summary>貸方設定。</summary>
        private readonly CrDefineClass m_CrDefine;
        /// <summary>最後に選択された部門が「全体」であるか。</summary>
        private bool m_LastSelectedBuIsNoSpecify = true;
        /// <summary>フォーカス情報。</summary>
        private FocusInfo m_FocusInfo = new FocusInfo();

        /// <summary>入力振替伝票情報オブジェクト。</summary>
        private BEInputAllocation m_BEInputAllocation;
        /// <summary>テーブルのタイトル表示に使用するプログラム区分。</summary>
        private InputProgramClass m_InputProgramClass;
        /// <summary>ジャーナルコントローラー。</summary>
        private JournalControllerBase<T> m_Controller;
        /// <summary>検索条件オブジェクト。</summary>
        private FindConditionEx m_FindCondition;
        /// <summary>選択中の振替伝票ID。</summary>
        private int m_SelectedInputSlipAllocationId;
        /// <summary>プログラム名。</summary>
        private string m_ProgramName;
        /// <summary>科目ダイアログオブジェクト。</summary>
        private AccRefDialog<BERefEntityEx> m_RefDialogEx;
        /// <summary>部門ダイアログオブジェクト。</summary>
        private AccRefDialog<BEBuEx> m_RefDialogBu;
        /// <summary>税区分ダイアログオブジェクト。</summary>
        private AccRefDialog<BETaxClass> m_RefDialogTax;
        /// <summary>摘要ダイアログオブジェクト。</summary>
        private AccRefDialog<BERem> m_RefDialogRem;
        /// <summary>自動仕訳ダイアログオブジェクト。</summary>
        private AccRefDialog<BEAuto> m_RefDialogAuto;
        /// <summary>結果ダイアログオブジェクト。</summary>
        private ResultRefDialog m_RefDialogResult;
        /// <summary>結果ダイアログオブジェクト (仕訳元計算)。</summary>
        private ResultRefDialog m_RefDialogResultSourceCalc;
        /// <summary>リストビュー表のソータオブジェクト。</summary>
        private ListViewResultSorterBase m_ListViewSorter;
        /// <summary>タブページリストである。</summary>
        private List<TabPage> m_TabPageList = new List<TabPage>();
        /// <summary>入力した次のセル名。</summary>
        private string m_NextCellName = string.Empty;
        #endregion

        #region コントロール

        /// <summary>
        /// Holds the designer-created components; the control fields after it are built by
        /// InitializeComponent, which the constructor calls before it reads any of them.
        /// </summary>
        private IContainer components;
        private TormetoPanel Panel;
        private TormetoTabControl TabControl;
        private TabPage TabPageAllocationCondition;
        private TormetoPanel PanelTabPage;
        private TormetoFlowLayoutPanel FlowLayoutPanelInput;
        private AccCodeSet CodeSetMgr;
        private TormetoLabeledComboBox LabeledComboBoxCrTaxCalcMode;
        private TormetoLabeledComboBox LabeledComboBoxDrTaxCalcMode;
        /// <summary>
        /// One-row input table: SetTableItems writes every cell at row index 0, with one set of
        /// cell names for the debit side and one for the credit side.
        /// </summary>
        private TormetoTable Table;
        private TormetoFlowLayoutPanel FlowLayoutPanelAllocationInfo;
        private AccCodeSet CodeSetAllocationBasis;
        private TormetoMultiRadioButton MultiRadioButtonAllocationBasis;
        private AllocationResultSetting AllocationResultSetting;
        private TormetoMultiRadioButton MultiRadioButtonAllocationSplitMode;
        private TabPage TabPageSearch;
        private AccJournalClassSetting JournalClassSetting;
        private AccRangeDateSetting RangeDateSetting;
        private TormetoMultiRadioButton MultiRadioButtonDrCr;
        private TabPage TabPageAllocationSourseCalc;
        private ContextMenuStrip ContextMenuTable;
        private ToolStripMenuItem ContextMenuItemLineCopy;
        private ToolStripMenuItem ContextMenuItemLinePaste;
        private TormetoScrollPanel PanelTabPageSearch;
        private AccRangeDateSetting RangeDateSettingSearch;
        private TormetoButton ButtonBeginSearch;
        private TormetoLabeledLine LabeledLineResult;
        /// <summary>
        /// Search result list. AddSearchResultListItem appends rows that carry the caller's object
        /// in Tag, and OnCreateControl sizes its columns to the header width after the search page
        /// is initialised.
        /// </summary>
        private TormetoListView ListViewResult;
        private AccCodeSet CodeSetAllocationBasisSearch;
        private TormetoLabeledLine LabeledLineRem;
        private AccRemCodeSet RemCodeSet;
        private TormetoLabeledLine LabeledLineAllocationBasis;
        private TormetoFlowLayoutPanel FlowLayoutPanelSearchCondition;
        private TormetoFlowLayoutPanel FlowLayoutPanelRem;
        private ToolStripSeparator ContextMenuSeparatorLabel;
        private ToolStripMenuItem ContextMenuItemLabel;
        private ToolStripSeparator ContextMenuSeparatorInTran;
        private ToolStripMenuItem ContextMenuItemInTran;
        private TormetoFlowLayoutPanel FlowLayoutPanelRangeDate;
        private TormetoCommandManager CommandManager;
        private AccRangeDateSetting RangeDateSettingSourseCalc;
        private TormetoMultiRadioButton MultiRadioButtonAllocationTempKmkUseMode;
        private TormetoFlowLayoutPanel FlowLayoutPanelSourceCalc;
        private AccJournalClassSetting JournalClassSettingSourceCalc;
        private TormetoFlowLayoutPanel FlowLayoutPanelOtherSetting;
        private TormetoLabeledLine LabeledLineOtherSetting;
        private TormetoMultiRadioButton MultiRadioButtonAllocationSplitModeSourceCalc;
        private TormetoMultiRadioButton MultiRadioButtonAllocationTempKmkUseModeSourceCalc;
        private TormetoLabeledComboBox LabeledComboBoxTaxCalcModeSourceCalc;
        private AccRemCodeSet RemCodeSetSourceCalc;
        private TormetoFlowLayoutPanel FlowLayoutPanelOtherSettingCore;
        private TormetoFlowLayoutPanel FlowLayoutPanelSource;
        private AccLabeledCodeSetting LabeledCodeSettingMgrBuSourceCalc;
        private AllocationBaseKmkSetting AllocationBaseKmkSetting;
        private AccCodeSet CodeSetAllocationBasisSourceCalc;
        private TormetoMultiRadioButton MultiRadioButtonAllocationPattern;
        private AccCodeSet CodeSetAllocationPattern;
        private TormetoFlowLayoutPanel FlowLayoutPanelSourceCore;
        private AccCodeSetting CodeSettingMgrBuKmk;
        private TormetoMultiRadioButton MultiRadioButtonAllocationBasisSourceCalc;
        private AllocationResultSetting AllocationResultSettingSourceCalc;
        private TormetoPanel PanelTaxCalcMode;
        private TormetoPanel PanelResult;
        private AccLabeledDate LabeledDate;
        #endregion

        #region プロパティ

        /// <summary>
        /// 選択中の振替伝票ID。
        /// </summary>
        public int SelectedInputSlipAllocationId { get { return m_SelectedInputSlipAllocationId; } }

        /// <summary>
        /// 選択中のタブページ。
        /// </summary>
        public AllocationConditionTabPageName SelectedTabPage
        {
            // The Tag of the selected page is cast to the enum, so this only works when that
            // page's Tag holds an AllocationConditionTabPageName value.
            get
            {
                return (AllocationConditionTabPageName)TabControl.SelectedTab.Tag;
            }
            set
            {
                // Puts back every page from m_TabPageList before selecting, because
                // OnCreateControl removes a page from TabControl on later shows; clearing first
                // keeps pages from being added twice.
                TabControl.TabPages.Clear();
                TabControl.TabPages.AddRange(m_TabPageList.ToArray());
                // The page is picked by control name, which is "TabPage" plus the enum member
                // name; for example, AllocationSourseCalc selects "TabPageAllocationSourseCalc",
                // so page names must keep that spelling.
                TabControl.SelectTab("TabPage" + Enum.GetName(typeof(AllocationConditionTabPageName), value));
            }
        }

        /// <summary>
        /// 作成元条件。
        /// </summary>
        public CalcCondition CalcCondition { get; private set; }

        /// <summary>
        /// 初回の表示であるか。
        /// </summary>
        public bool IsFirstShow
        {
            get { return m_IsFirstShow; }
            set
            {
                // Besides changing the button text, this flag decides whether OnCreateControl
                // initialises all pages or only the selected one.
                m_IsFirstShow = value;
                // The cancel button reads 閉じる (close) on the first show and キャンセル (cancel) after
                // that.
                ButtonCancel.Text = value ? "閉じる" : "キャンセル";
            }
        }

        /// <summary>
        /// 部門管理を行うかどうか。
        /// </summary>
        private bool IsBuManage
        {
            // Departments count only when the company manages them and the dialog is not the
            // InputAllocationDialog variant. This gates the department cells in SetTableItems and
            // the department list in InitRefDialogItem.
            get { return m_Controller.Comp.BuManageMode != BuManageMode.NotManage && m_InputProgramClass != InputProgramClass.InputAllocationDialog; }
        }

        /// <summary>
        /// 選択中の振替パターン。
        /// </summary>
        private AllocationBasis SelectedAllocationBasis
        {
            // Unboxes the radio group's SelectedValue, so the group's values must be
            // AllocationBasis members; a null value throws on unboxing.
            get { return (AllocationBasis)MultiRadioButtonAllocationBasis.SelectedValue; }
        }

        /// <summary>
        /// 選択中の振替パターン (仕訳元計算)。
        /// </summary>
        private AllocationBasis SelectedAllocationBasisSourceCalc
        {
            get { return (AllocationBasis)MultiRadioButtonAllocationBasisSourceCalc.SelectedValue; }
        }

        /// <summary>
        /// 選択中の配分元基準。
        /// </summary>
        private AllocationBaseType SelectedAllocationBaseType
        {
            // Same unboxing rule, applied to the AllocationBaseType values of the pattern radio
            // group.
            get { return (AllocationBaseType)MultiRadioButtonAllocationPattern.SelectedValue; }
        }

        /// <summary>
        /// 最初にフォーカスを設定するコントロール。
        /// </summary>
        [ExcludeFromCodeCoverage]
        private Control FirstFocusControl
        {
            get
            {
                // Focus starts on the manager code set on the condition page and on the date range
                // on the source-calculation and search pages; any other value gives null.
                switch (SelectedTabPage)
                {
                    case AllocationConditionTabPageName.AllocationCondition:
                        return CodeSetMgr;
                    case AllocationConditionTabPageName.AllocationSourseCalc:
                        return RangeDateSettingSourseCalc;
                    case AllocationConditionTabPageName.Search:
                        return RangeDateSettingSearch;
                    default:
                        return null;
                }
            }
        }

        /// <summary>
        /// 振替伝票のマスタキャッシュオブジェクト。
        /// </summary>
        private AllocationMasters AllocationMasters
        {
            get
            {
                // Uses the controller's master cache when it is an AllocationMasters. Otherwise a
                // new instance is built from ClientInfo on every access, so repeated reads such as
                // those in SetTableItems each get a separate object.
                var masters = m_Controller.JournalMasters as AllocationMasters;
                return masters ?? new AllocationMasters(m_Controller.ClientInfo);
            }
        }

        /// <summary>
        /// 手動配分が選択されているか。
        /// </summary>
        private bool IsManual
        {
            // True when the basis is Manual; ClickOkButton then skips completing and exchanging
            // the date range.
            get { return (AllocationBasis)MultiRadioButtonAllocationBasis.SelectedValue == AllocationBasis.Manual; }
        }

        /// <summary>
        /// 手動配分が選択されているか (仕訳元計算)。
        /// </summary>
        private bool IsManualSourceCalc
        {
            // Manual test for the source-calculation basis group, separate from the one on the
            // condition page.
            get { return (AllocationBasis)MultiRadioButtonAllocationBasisSourceCalc.SelectedValue == AllocationBasis.Manual; }
        }
        #endregion

        #region コンストラクタ

        /// <summary>
        /// コンストラクタです。
        /// </summary>
        /// <param name="inputProgramClass">入力プログラム種別。</param>
        /// <param name="controller">ジャーナルコントローラー。</param>
        public AllocationConditionDialog(InputProgramClass inputProgramClass, JournalControllerBase<T> controller)
        {
            // The controls must exist before anything below reads them.
            InitializeComponent();
            m_DrDefine = new DrDefineClass();
            m_CrDefine = new CrDefineClass();
            m_InputProgramClass = inputProgramClass;
            m_Controller = controller;
            // Reads the controller at once, so a null controller throws here.
            m_ProgramName = m_Controller.ClientInfo.Caption;
            // Runs last, after the program class and controller are stored.
            InitializeTabPage();
        }
        #endregion

        #region パブリック メソッド

        /// <summary>
        /// 検索結果のリストビュー表にデータを追加します。
        /// </summary>
        /// <param name="items">項目配列。</param>
        /// <param name="tag">タグオブジェクト。</param>
        public void AddSearchResultListItem(string[] items, object tag)
        {
            // items must not be null. ListViewItem(string[]) makes items[0] the row text and the
            // rest sub-items in column order.
            Contract.Requires(items != null);

            // The tag stays on the row so a selected row can be mapped back to the caller's data.
            var item = new ListViewItem(items) { Tag = tag };
            ListViewResult.Items.Add(item);
        }

        /// <summary>
        /// 選択中の振替伝票にラベル情報を設定します。
        /// </summary>
        /// <param name="beJournalLabel">振替伝票ラベル情報オブジェクト。</param>
        public void UpdateLocalLabel(BEJournalLabel beJournalLabel)
        {
            // Takes the label's update time with its id and text. m_BEInputAllocation is only
            // assigned in OnLoad, so this must not be called before the dialog has loaded.
            m_BEInputAllocation.JournalUpdateTime = beJournalLabel.UpdateTime;
            m_BEInputAllocation.LabelId = beJournalLabel.LabelId;
            m_BEInputAllocation.LabelString = beJournalLabel.LabelString;
            // Redraws the label icon from the fields just set.
            UpdateLabelIcon();
        }

        /// <summary>
        /// 選択中の振替伝票に再仕訳を設定します。
        /// </summary>
        /// <param name="beJournalInTran">振替伝票再仕訳情報クラス。</param>
        public void UpdateLocalInTran(BEJournalInTran beJournalInTran)
        {
            // Same pattern as UpdateLocalLabel: the update time and the in-transfer type go into
            // the working copy, which must already exist.
            m_BEInputAllocation.JournalUpdateTime = beJournalInTran.UpdateTime;
            m_BEInputAllocation.JournalInTranType = beJournalInTran.InTranType;
            // Redraws the in-transfer icon from the new type.
            UpdateInTranIcon();
        }
        #endregion

        #region パブリック プロパティ

        /// <summary>
        /// 入力振替伝票情報オブジェクト。
        /// </summary>
        public BEInputAllocation InputAllocation { get; set; }

        #endregion

        #region イベント

        /// <summary>
        /// 検索の開始時に発生します。
        /// </summary>
        public event EventHandler<OnBeginSerchEventArgs> OnBeginSerch;

        #endregion

        #region プロテクテッド メソッド

        /// <summary>
        /// <see cref="F:System.Windows.Forms.Form.Load"/> イベントを発生させます。
        /// </summary>
        /// <param name="e">イベントのデータを格納している <see cref="T:System.EventArgs"/>。</param>
        [ExcludeFromCodeCoverage]
        protected override void OnLoad(EventArgs e)
        {
            // The base raises Load first; the working state is built after that.
            base.OnLoad(e);

            // Edits go to a clone, so the caller's InputAllocation changes only when OK passes
            // validation; without an InputAllocation a new empty entity is used.
            m_BEInputAllocation = InputAllocation != null ? InputAllocation.Clone() : new BEInputAllocation();
            // Outside the InputAllocationDialog variant, the Mgr split mode always forces
            // temporary-account use to NotUse.
            if (m_InputProgramClass != InputProgramClass.InputAllocationDialog &&
              m_BEInputAllocation.AllocationSplitMode == AllocationSplitMode.Mgr)
            {
                m_BEInputAllocation.AllocationTempKmkUseMode = AllocationTempKmkUseMode.NotUse;
            }

            // Only batch allocation seeds CalcCondition, from the working copy's split mode,
            // temporary-account mode and tax mode (taken after the adjustment above). The
            // source-calculation branch of ClickOkButton clones CalcCondition, so it depends on
            // this having run.
            if (m_InputProgramClass == InputProgramClass.BatchAllocation)
            {
                CalcCondition = new CalcCondition
                                {
                                    AllocationSplitMode = m_BEInputAllocation.AllocationSplitMode,
                                    AllocationTempKmkUseMode = m_BEInputAllocation.AllocationTempKmkUseMode,
                                    TaxCalcMode = m_BEInputAllocation.TaxCalcMode
                                };
            }

            // OKボタンのテキスト設定
            OkText = SelectedTabPage == AllocationConditionTabPageName.Search ?
              SearchOKButtonText : NormalOKButtonText;
        }

        /// <summary>
        /// ダイアログの表示時に呼ばれます。
        /// </summary>
        /// <param name="e">イベント引数。</param>
        [ExcludeFromCodeCoverage]
        protected override void OnShown(EventArgs e)
        {
            // The base Shown handling runs first, so the form is already visible when focus is
            // set.
            base.OnShown(e);
            // Focus is set only at run time, never in the designer.
            if (!DesignMode)
                FocusFirst();
        }

        /// <summary>
        /// <see cref="T:TORMETO.UITools.TormetoDialog"/> の [OK] ボタンが押された時の処理です。
        /// </summary>
        protected override void ClickOkButton()
        {
            // Commits a cell still being edited so that its value is in the table before the
            // condition is read back.
            if (Table.ContainsFocus)
                Table.ValidateInputCellValue();
            switch (SelectedTabPage)
            {
                case AllocationConditionTabPageName.AllocationCondition:
                    {
                        // The date range is completed and exchanged only for a non-manual basis.
                        if (!IsManual)
                        {
                            RangeDateSetting.CompleteCurrent();
                            RangeDateSetting.Exchange();
                        }
                        // 検証対象はコピーしたものを使う
                        var clone = m_BEInputAllocation.Clone();
                        // The controls are read into the clone. If validation fails, DialogResult
                        // None keeps the dialog open, and neither the working copy nor
                        // InputAllocation has changed.
                        RetrieveAllocationCondition(clone);
                        if (!ValidateAllocationCondition(clone))
                        {
                            DialogResult = DialogResult.None;
                            return;
                        }
                        // 検証した結果も戻す
                        clone.CopyTo(m_BEInputAllocation);
                        // CopyTo writes into the caller's own object, so the caller sees the
                        // result through the InputAllocation it supplied.
                        clone.CopyTo(InputAllocation);
                    }
                    break;
                case AllocationConditionTabPageName.AllocationSourseCalc:
                    {
                        // 検証対象はコピーしたものを使う
                        var clone = CalcCondition.Clone();
                        // Same read-then-validate pattern; on success CalcCondition is replaced by
                        // the clone rather than copied into, so earlier references keep the old
                        // values.
                        RetrieveCalcCondition(clone);
                        if (!ValidateAllocationSourseCalc(clone))
                        {
                            DialogResult = DialogResult.None;
                            return;
                        }
                        // 検証した結果も戻す
                        CalcCondition = clone;
                    }
                    break;
                // The search page has nothing to validate and goes straight to the base OK
                // handling.
                case AllocationConditionTabPageName.Search:
                    break;
                default:
                    // Any other page value throws, and the base OK handling is not reached.
                    throw new TormetoException("想定外のタブページが選択されました。");
            }
            // Reached only after the active page passed validation or needed none.
            base.ClickOkButton();
        }

        /// <summary>
        /// コントロールの表示時に呼ばれます。
        /// </summary>
        protected override void OnCreateControl()
        {
            // The base runs first so the control is created before the pages are filled.
            base.OnCreateControl();
            // Pages are initialised only with a live handle on an undisposed form.
            // m_IsInitializing stays true for the whole block and is cleared only at its end, so
            // an exception from an initialiser leaves it true.
            if (IsHandleCreated && !IsDisposed)
            {
                m_IsInitializing = true;
                if (IsFirstShow)
                {
                    // On the first show, simple and input-dialog allocation fill the condition
                    // page and batch allocation fills the source-calculation page. Other program
                    // classes fill neither, and the search page is filled in every case.
                    if (m_InputProgramClass == InputProgramClass.SimpleAllocation ||
                        m_InputProgramClass == InputProgramClass.InputAllocationDialog)
                    {
                        InitializeAllocationCondition();
                    }
                    else if (m_InputProgramClass == InputProgramClass.BatchAllocation)
                    {
                        // The source-calculation page is filled before
                        // AdjustCalcConditionWhenBootup applies the source condition to the search
                        // page.
                        InitializeAllocationSourseCalc();

                        // 作成元条件を検索条件タブページに反映
                        AdjustCalcConditionWhenBootup();
                    }

                    // 検索条件を初期化
                    InitializeSearch();

                    //  リストビューをヘッダに合わせる
                    ListViewResult.AutoResizeColumns(ColumnHeaderAutoResizeStyle.HeaderSize);
                }
                else
                {
                    // Later shows initialise only the selected page and take one page out of
                    // TabControl: index 1 for the condition and source-calculation pages, index 0
                    // for the search page. The SelectedTabPage setter restores all pages before
                    // the next selection.
                    switch (SelectedTabPage)
                    {
                        case AllocationConditionTabPageName.AllocationCondition:
                            // 掛けなおすタブページの初期化を行う。
                            TabControl.TabPages.RemoveAt(1);
                            InitializeAllocationCondition();
                            break;
                        case AllocationConditionTabPageName.AllocationSourseCalc:
                            // 掛けなおすタブページの初期化を行う。
                            TabControl.TabPages.RemoveAt(1);
                            InitializeAllocationSourseCalc();

                            // 作成元条件を検索条件タブページに反映
                            AdjustCalcConditionWhenBootup();
                            break;
                        case AllocationConditionTabPageName.Search:
                            // 検索タブページの初期化を行う。
                            TabControl.TabPages.RemoveAt(0);
                            InitializeSearch();
                            //  リストビューをヘッダに合わせる
                            ListViewResult.AutoResizeColumns(ColumnHeaderAutoResizeStyle.HeaderSize);
                            break;
                        default:
                            // Any other selected page throws, leaving m_IsInitializing true.
                            throw new TormetoException("想定していないタブページが渡されました。");
                    }
                }
                // Set back only after the chosen pages have been filled.
                m_IsInitializing = false;
            }
        }
        #endregion

        #region プライベート メソッド

        /// <summary>
        /// 入力テーブルの初期化を行います。
        /// </summary>
        private void InitializeTable()
        {
            // A new table controller builds the standard-style columns and the label image list
            // from the controller's LabelList.
            var tableController = new AllocationConditionTableController(Table, m_InputProgramClass, m_Controller);
            tableController.InitializeTable(DisplaySlipStyle.Standard, true, false);
            tableController.InitializeTableImageList(m_Controller.LabelList);
            Table.UpdateTable();
            // The height covers the header, the body and a horizontal scroll bar, so the single
            // row stays visible when the scroll bar is shown.
            Table.Height = Table.HeadHeight + Table.BodyHeight + SystemInformation.HorizontalScrollBarHeight;
            // Cells are filled only after the layout above has been built and updated.
            SetTableItems();
        }

        /// <summary>
        /// 入力テーブルにアイテムを設定します。
        /// </summary>
        private void SetTableItems()
        {
            // One action fills one side. GetDrCrDefine supplies that side's cell names, and each
            // id and amount getter takes the same side.
            var setCell = new Action<DrCrMode>(drCr =>
            {
                var drCrDefine = GetDrCrDefine(drCr);
                // A missing account leaves both code and name empty; the account is reused below
                // to decide whether department cells apply.
                var kmk = AllocationMasters.GetKmk(GetKmkId(drCr), false);
                Table.SetCellValue(0, drCrDefine.BodyKmkCodeName, kmk != null ? kmk.Code : string.Empty);
                Table.SetCellValue(0, drCrDefine.BodyKmkTextName, kmk != null ? kmk.Name : string.Empty);
                
                // 補助科目項目
                var hojo = AllocationMasters.GetHojo(GetHojoId(drCr));
                Table.SetCellValue(0, drCrDefine.BodyHojoTextName, hojo != null ? hojo.Name : string.Empty);
                // A Hojo-type entry puts its code in the Hojo cell and a Cyu-type entry in the Cyu
                // cell; with neither, both code cells are cleared.
                if (hojo != null && hojo.HojoType == HojoType.Hojo)
                    Table.SetCellValue(0, drCrDefine.BodyHojoCodeName, hojo.Code);
                else if (hojo != null && hojo.HojoType == HojoType.Cyu)
                    Table.SetCellValue(0, drCrDefine.BodyCyuCodeName, hojo.Code);
                else
                {
                    Table.SetCellValue(0, drCrDefine.BodyHojoCodeName, string.Empty);
                    Table.SetCellValue(0, drCrDefine.BodyCyuCodeName, string.Empty);
                }

                // A missing entry leaves both the code and name cells empty.
                var sho = AllocationMasters.GetHojo(GetShoId(drCr));
                Table.SetCellValue(0, drCrDefine.BodyShoCodeName, sho != null ? sho.Code : string.Empty);
                Table.SetCellValue(0, drCrDefine.BodyShoTextName, sho != null ? sho.Name : string.Empty);

                // 税区分項目
                var taxClass = AllocationMasters.GetTaxClass(GetTaxClassId(drCr));
                // Only the tax class name is written, with empty text when no class is found.
                Table.SetCellValue(0, drCrDefine.BodyTaxClassTextName, taxClass != null ? taxClass.Name : string.Empty);

                // 部門項目
                if (IsBuManage && JournalCommonTools.GetBuEnabled(kmk, m_Controller.Comp))
                {
                    // Department cells are written only when departments are managed and the
                    // account allows one; otherwise they keep their earlier values.
                    var bu = AllocationMasters.GetBu(GetBuId(drCr), false);
                    Table.SetCellValue(0, drCrDefine.BodyBuCodeName, bu != null ? bu.Code : string.Empty);
                    Table.SetCellValue(0, drCrDefine.BodyBuTextName, bu != null ? bu.Name : string.Empty);
                }

                // 金額
                var money = GetMoney(drCr);
                // A zero amount shows as an empty cell instead of 0; for example, 1500 is written
                // as the decimal 1500 and 0 as an empty string.
                if (money != decimal.Zero)
                    Table.SetCellValue(0, drCrDefine.BodyMoneyName, money);
                else
                    Table.SetCellValue(0, drCrDefine.BodyMoneyName, string.Empty);
                // 消費税額
                var taxMoney = GetTaxMoney(drCr);
                Table.SetCellValue(0, drCrDefine.BodyTaxMoneyName, taxMoney != decimal.Zero ? taxMoney.ToString() : string.Empty);
                // The tax amount follows the same rule, blank for zero and the decimal otherwise.
                if (taxMoney != decimal.Zero)
                    Table.SetCellValue(0, drCrDefine.BodyTaxMoneyName, taxMoney);
                else
                    Table.SetCellValue(0, drCrDefine.BodyTaxMoneyName, string.Empty);
                // 課税方式
                if (GetTaxMoney(drCr) == decimal.Zero) return;
                // Reached only for a non-zero tax amount, because the return above ends the action
                // for this side and leaves the tax mode cell untouched; the credit call still runs
                // after a debit return.
                var taxCalcMode = GetTaxCalcMode(drCr);
                // 内税 (In) shows "(" and 外税 (Out) shows ">". Other modes leave the cell untouched.
                if (taxCalcMode == TaxCalcMode.In)
                    Table.SetCellValue(0, drCrDefine.BodyTaxCalcModeName, "(");
                else if (taxCalcMode == TaxCalcMode.Out)
                    Table.SetCellValue(0, drCrDefine.BodyTaxCalcModeName, ">");
            });
            // 借方
            setCell(DrCrMode.Dr);
            // 貸方
            setCell(DrCrMode.Cr);

            // ラベル
            if (m_InputProgramClass == InputProgramClass.SimpleAllocation)
            {
                // LabelId 0 is written as -1 and any other id as LabelId minus 1; for example,
                // LabelId 3 gives 2. Label cells are filled only for simple allocation.
                if (m_BEInputAllocation.LabelId == 0)
                    Table.SetCellValue(0, "Label", -1);
                else
                    Table.SetCellValue(0, "Label", m_BEInputAllocation.LabelId - 1);

                // The label text cell is set from the working copy's LabelString, and the
                // in-transfer cell from an image index that JournalCommonTools derives from the
                // in-transfer type.
                Table.SetCellValue(0, "LabelString", m_BEInputAllocation.LabelString);
                Table.SetCellValue(0, "InTranName", JournalCommonTools.GetInTranImageIndex(m_BEInputAllocation.JournalInTranType));
            }

            // 摘要
            Table.SetCellValue(0, "RemText", m_BEInputAllocation.JournalSummary);
        }

        /// <summary>
        /// 参考ダイアログに表示するアイテムの初期化を行います。
        /// </summary>
        private void InitRefDialogItem()
        {
            // Without a controller the reference dialogs are left as they are.
            if (m_Controller == null) return;
            // 科目
            var kmkList = AllocationMasters.GetFilteredKmkList();
            // A set of the filtered account ids lets each sub-account be checked for membership
            // without scanning the list again.
            var filteredKmkSet = new HashSet<int>(kmkList.Select(kmk => kmk.Id));
            // A sub-account is kept only when it is unlocked and belongs to an account in the
            // filtered list.
            var hojoList = m_Controller.HojoList.FindAll(hojo => hojo.KmkLockType == MasterLockType.None && filteredKmkSet.Contains(hojo.KmkId));
            var list = new List<BERefEntityEx>();
            // Accounts come first and their sub-accounts follow, combined into one list for the
            // account dialog.
            list.AddRange(RefDialogCommonTools.ConvertKmkToEntityEx(kmkList));
            list.AddRange(RefDialogCommonTools.ConvertHojoToEntityEx(hojoList));
            // Items are cleared before AddRange, so repeated calls replace the entries rather than
            // duplicating them.
            m_RefDialogEx.Items.Clear();
            m_RefDialogEx.Items.AddRange(list);
            // The account lock, the account list and the attribute filter are refreshed from the
            // working copy's manager id and the controller's groups.
            m_RefDialogEx.UpdateKmkWindLock(m_BEInputAllocation.MgrId);
            m_RefDialogEx.UpdateKmk(kmkList);
            m_RefDialogEx.UpdateKmkFilter(m_Controller.KmkAttributeGroupList);

            // 部門
            if (IsBuManage)
            {
                // Departments are filtered by the slip's manager id, or by the logged-on user's
                // initial manager id when MgrId is 0.
                m_RefDialogBu.Items.Clear();
                m_RefDialogBu.Items.AddRange(
                  AllocationMasters.GetFilteredBuExList(
                    m_BEInputAllocation.MgrId != 0 ? m_BEInputAllocation.MgrId : m_Controller.LogOnUser.InitMgrId));
            }
        }
        #endregion
    }
}
