/*
 * Drives a cash journal entry screen with two grids: TableView lists the input slips and
 * TableInput edits one slip at a time. A Controller tracks the screen state (New, Modify or Refer)
 * and the master data. The form keeps its own working copy of the slip being edited in
 * m_BEInputSlip. UpdateLocalEntity clones the incoming slip into that copy, the label and
 * internal-transaction callbacks change its first line, and RetrieveFormItemValues copies the
 * header and first line back into the entity that gets validated and saved. OnLoad sets up the
 * controller before the grids, then ends in ChangeNewState, which builds an initial slip and shows
 * it. BackupLastFocus and RestoreLastFocus share FocusInfo to return focus to the same grid row
 * and cell.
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
using TORMETO.Acc.UIParts.Label;
using TORMETO.BaseFramework;
using TORMETO.Controls;
using LabelStateType = TORMETO.Acc.UIParts.Label.LabelStateType;

namespace TORMETO.Acc.Client.Journal.A260
{
    public partial class MainForm : JournalCommonClientBase
    {
        #region Contructor

        /// <summary>
        /// Creates the controller, the debit/credit definitions and the per-row settings lists. All
        /// grid-dependent sizing happens here, before OnLoad runs.
        /// </summary>
        public MainForm()
        {
            // Must run first, because the following lines read TableView and TableInput, which
            // InitializeComponent creates.
            this.InitializeComponent();

            // The list grid's body height is fixed by A260Define.RowCount. ChangeNewState shows
            // the same value as the denominator of the slip count.
            this.TableView.BodyRowCount = A260Define.RowCount;
            //プロパティ初期化
            CashInputSlipList = new CashInputSlipList();

            m_InputFocusOrderDic = new Dictionary<string, int>();

            FirstFocusControl = null; //現金出納帳ではfirstfocuscontrolは設定しない

            IsRegisting = false;
            IsForceClose = false;

            // The controller receives this form, so it exists before any override below asks for
            // Controller.State or its masters.
            Controller = new Controller(this);

            m_DrDefine = new DrDefineClass();
            m_CrDefine = new CrDefineClass();

            // One tax calculation mode entry per input-grid row. ClearFormItemValues resizes the
            // list to the same count again, so the two must stay in step with
            // TableInput.DataRowCount.
            m_TaxCalcModeSettingInfoList.InitializeListItems(TableInput.DataRowCount);
            // Sized like the tax list. UpdateLocalEntity and ChangeModifyState re-initialize it
            // and index it by slip line, so a slip with more lines than TableInput.DataRowCount
            // would overrun it.
            m_InTranSettings.Initialize(TableInput.DataRowCount);
        }

        #endregion

        #region Property

        /// <summary>現金出納帳伝票一覧</summary>
        public CashInputSlipList CashInputSlipList { get; private set; }
        /// <summary>制御</summary>
        public Controller Controller { get; private set; }
        /// <summary>登録中かどうかを取得します。</summary>
        public bool IsRegisting { get; private set; }
        /// <summary>閉じるボタンが押されたかどうかを取得します。</summary>
        public bool IsForceClose { get; private set; }
        /// <summary>補助科目属性ID</summary>
        public int FixMgrId
        {
            // Returns 0 rather than throwing when m_FixItem is null. The field starts as a new
            // FixItem, so it only becomes null if it is reassigned.
            get { return m_FixItem == null ? 0 : m_FixItem.MgrId; }
        }
        /// <summary>表示データ数</summary>
        public int ViewDataCount
        {
            // Passes through the list grid's data row count.
            get { return TableView.DataRowCount; }
        }
        /// <summary>入力中の伝票</summary>
        private BEInputSlip m_BEInputSlip;
        /// <summary>変更前のカーソル</summary>
        private Cursor m_OldCursor;
        /// <summary>最後にベースグリッドからのキーアップされた値保持用</summary>
        private string m_NextCellName = string.Empty;
        private ValidatingCause m_ValidatingCause = ValidatingCause.Cancel;
        /// <summary>入力順制御ディクショナリ</summary>
        private Dictionary<string, int> m_InputFocusOrderDic;
        /// <summary>補助情報属性額</summary>
        private FixItem m_FixItem = new FixItem();
        /// <summary>データ保存フラグ</summary>
        private bool m_DoSave;
        /// <summary>残伝票数表示用</summary>
        private int m_BlankNum;

        /// <summary>
        /// Per-input-row tax calculation mode settings. Reset to the input grid's row count on
        /// construction and on every clear.
        /// </summary>
        private TaxCalcModeSettingInfoList m_TaxCalcModeSettingInfoList = new TaxCalcModeSettingInfoList();

        /// <summary>
        /// Debit-side and credit-side definition objects, created once in the constructor. Being
        /// readonly, they stay fixed for the form's lifetime.
        /// </summary>
        private readonly IDrCrDefine m_DrDefine;
        private readonly IDrCrDefine m_CrDefine;
        /// <summary>
        /// Per-row internal-transaction flags. A row's Existing is true when the matching slip
        /// line's InTranType is anything other than None.
        /// </summary>
        private readonly InTranSettings m_InTranSettings = new InTranSettings();

        #region 登録中フラグ制御用プロパティ
        /// <summary>キャンセル以外ならば入力可能</summary>
        private bool CanInput
        {
            // The rule is checked in order. Any registered input slip row blocks input. New and
            // Modify allow it. Refer allows it only when the list selection is exactly one row
            // high; for example, a 3-row selection gives false. Every other state gives false.
            get
            {
                if (ContainsRegisteredInputSlipRow())
                    return false;

                if (Controller.State == JournalClientState.New || Controller.State == JournalClientState.Modify)
                {
                    return true;
                }
                if (Controller.State == JournalClientState.Refer)
                {
                    if (TableView.SelectedArea.Height == 1)
                        return true;
                    return false;
                }
                return false;
            }
        }
        #endregion
        #endregion

        /// <summary>
        /// ロード処理
        /// </summary>
        /// <param name="e">e</param> 
        protected override void OnLoad(EventArgs e)
        {
            // The controller is initialized and its search condition set before base.OnLoad. The
            // grids are built only after base.OnLoad returns.
            Controller.Initialize();

            // 検索条件初期化
            Controller.InitSearchCondition();

            base.OnLoad(e);

            //View初期化
            InitTableView();
            InitTableInput();

            // If the user chooses to continue with unregistered slips, they are loaded and the
            // list is redrawn. Otherwise the controller's temporary-file deletion runs instead,
            // and nothing is loaded.
            if (Controller.ConfirmContinueInputUnRegistered())
            {
                Controller.LoadUnRegisteredInputSlipList();
                RefreshViewTable(false);
            }
            else
            {
                Controller.DeleteUnRegisteredInputSlipTempFile();
            }
            
            // Runs after any reload, so the input grid always starts in New state with a fresh
            // initial slip, even when the list has restored rows.
            ChangeNewState();

            //FormSettingの初期化の後に行なう
            if (Controller.JournalMasters.GetMgr(Controller.MgrId, false) != null)
            {
                // Reached only when the manager record for Controller.MgrId is found. The
                // business-unit reference items and InitialBu are refreshed only if the company
                // manages business units.
                this.UpdateKmkWindLock();
                if (Controller.Comp.BuManageMode != BuManageMode.NotManage)
                {
                    base.UpdateRefDialogBuItem();
                    Controller.InitialBu = Controller.JournalMasters.GetInitialBu(Controller.MgrId, false);
                }
            }

            // The V12 style menu text comes from TermTool, with &V as its keyboard accelerator.
            this.DisplayMenuItemStyle_V12.Text = string.Format("{0}(&V)", TermTool.V12形式);

            // Under the Ssc20 application ID, the calculation panel gets a third row, and row 0
            // shows the business-unit group text for the logged-on user's manager record. Under
            // any other ID it has two rows.
            if (ApplicationConfig.AppId == "Ssc20")
            {
                this.CalculateInfo.DataRowCount = 3;
                BEMgr mgr = Controller.MgrList.Find(m => m.Id == Controller.LogOnUser.MgrId);
                this.CalculateInfo.SetText(0, JournalCommonTools.GetAttachedBuGroupText(mgr, Controller.BuGroup));
            }
            else
            {
                this.CalculateInfo.DataRowCount = 2;
            }
            
        }

        /// <summary>
        /// エンティティ情報を画面に設定をします（現金出納帳での共通の画面表示を行う）
        /// </summary>
        /// <typeparam name="T">BEBase</typeparam>
        /// <param name="entity">基底エンティティ</param>
        public override void InitializeFormItemValues<T>(T entity)
        {
            // The base fills the shared fields first. Clicking the matching style menu item then
            // runs that item's Click handlers. Any other DisplaySlipStyle value leaves the current
            // style as it is.
            base.InitializeFormItemValues(entity);

            switch (Controller.DisplaySlipStyle)
            {
                case DisplaySlipStyle.従来Ver12:
                    this.DisplayMenuItemStyle_V12.PerformClick();
                    break;
                case DisplaySlipStyle.標準:
                    this.DisplayMenuItemStyle_Normal.PerformClick();
                    break;
                default:
                    break;
            }

            // The entity is expected to be a BEInputSlip; its header and first line drive the
            // values written below.
            BEInputSlip slip = entity as BEInputSlip;

            // When numbering is automatic, the number cell of input row 0 shows the text 自動
            // instead of a number.
            if (Controller.AutoNumberMode)
            {
                TableInput.SetCellValue(0, "JournalNum", "自動");
            }
            // An empty slip date is replaced by Controller.DefaultDate, so the date cell is never
            // shown blank.
            TableInput.SetCellValue(0, "Date", slip.Header.Date == IntDate.Empty ? Controller.DefaultDate : slip.Header.Date );
            Controller.InitialBu = Controller.JournalMasters.GetInitialBu(Controller.MgrId, false);

            this.UpdateKmkWindLock();

            // The tax toggles follow the first slip line, with each side decided separately. An
            // account ID of 0 selects 設定なし and passes false as the second argument. 自動設定 is shown
            // as 課税. Any other mode is shown as it is. For example, a debit account of 0 with a
            // credit mode of 自動設定 gives debit 設定なし and credit 課税.
            if (slip.DataList.Count > 0)
            {
                #region 科目税計算方式
                if (slip.DataList[0].DrKmkId == 0)
                {
                    OnTaxDr(TaxCalcMode.設定なし, false);
                }
                else
                {
                    //税コードが自動でトップが課税なら課税扱いにする
                    if (slip.DataList[0].DrTaxCalcMode == TaxCalcMode.自動設定)
                    {
                        OnTaxDr(TaxCalcMode.課税);
                    }
                    else
                    {
                        OnTaxDr(slip.DataList[0].DrTaxCalcMode);
                    }
                }
                if (slip.DataList[0].CrKmkId == 0)
                {
                    OnTaxCr(TaxCalcMode.設定なし, false);
                }
                else
                {
                    //税コードが自動でトップが課税なら課税扱いにする
                    if (slip.DataList[0].CrTaxCalcMode == TaxCalcMode.自動設定)
                    {
                        OnTaxCr(TaxCalcMode.課税);
                    }
                    else
                    {
                        OnTaxCr(slip.DataList[0].CrTaxCalcMode);
                    }
                }
                #endregion
            }
        }

        /// <summary>
        /// After the base creates the control, this shows or hides the business-unit commands. It
        /// returns early when there is no window handle or the form is already disposed.
        /// </summary>
        protected override void OnCreateControl()
        {
            base.OnCreateControl();

            if (!this.IsHandleCreated || this.IsDisposed)
                return;

            // The initial business-unit setting command is hidden and disabled when the company
            // does not manage business units. Otherwise it is enabled, and its menu text is built
            // from TermTool.事業.
            if (Controller.XComp.Comp.BuManageMode == BuManageMode.NotManage)
            {
                this.CommandItemInitBuSetting.Visible = false;
                this.CommandItemInitBuSetting.Enabled = false;
            }
            else
            {
                this.CommandItemInitBuSetting.Visible = true;
                this.CommandItemInitBuSetting.Enabled = true;
                this.SettingMenuItemInitBuSetting.Text = string.Format("入力{0}の初期値設定(&I)...", TermTool.事業);
            }

            // The business-unit group change command is available only under the Ssc20 application
            // ID, matching the third calculation-panel row set up in OnLoad.
            if (ApplicationConfig.AppId != "Ssc20")
            {
                this.CommandItemBuGroupChange.Enabled = false;
                this.CommandItemBuGroupChange.Visible = false;
            }
            else
            {
                this.CommandItemBuGroupChange.Enabled = true;
                this.CommandItemBuGroupChange.Visible = true;
            }
        }

        /// <summary>
        /// 画面上の入力項目の値をクリアします。
        /// </summary>
        public override void ClearFormItemValues()
        {
            // Clears the input cells, then resets the per-row tax modes so that settings from the
            // previous slip do not carry over.
            TableInput.ClearCellValues(false);
            m_TaxCalcModeSettingInfoList.InitializeListItems(TableInput.DataRowCount);
        }

        /// <summary>
        /// 画面上の値からEntityに値をセットします。
        /// </summary>
        public override void RetrieveFormItemValues<T>(T entity)
        {
            // Pending cell input is validated before the working copy is read, so the cell still
            // being edited is checked first.
            this.TableInput.ValidateInputCellValue();

            BEInputSlip slip = entity as BEInputSlip;
            slip.Header.MgrId = Controller.MgrId;
            // The date comes from the working copy, with Controller.DefaultDate as the fallback
            // when it is empty.
            slip.Header.Date = m_BEInputSlip.Header.Date;
            if (slip.Header.Date == IntDate.Empty)
                slip.Header.Date = Controller.DefaultDate;//デフォルトの日付を入力

            // The number is taken from the working copy, and echoed to Controller.JournalNumber,
            // only when the company numbers journals manually. In other modes the entity's
            // existing number is left as it is.
            if (Controller.XComp.Comp.JournalNumberMode == JournalNumberMode.Manually)
            {
                slip.Header.Number = m_BEInputSlip.Header.Number;
                Controller.JournalNumber = m_BEInputSlip.Header.Number;
            }
            // The journal class is always set to Normal here, whatever the entity held before.
            slip.Header.JournalClass = JournalClass.Normal;

            // The entity ends up with exactly one data line, the working copy's first line. Any
            // other lines it had are dropped.
            slip.DataList.Clear();
            slip.DataList.Add(m_BEInputSlip.DataList[0]);
        }

        /// <summary>
        /// 画面上の値の検証を行う
        /// </summary>
        /// <typeparam name="T">BEBase</typeparam>
        /// <param name="entity">基底エンティティ</param>
        public override bool ValidateFormItemValues<T>(T entity)
        {
            // Header checks, data checks and the accounting check run in that order. The first one
            // that fails returns false, so the later checks are skipped.
            BEInputSlip slip = entity as BEInputSlip;

            if (!ValidateHeader(slip))
                return false;
            if (!ValidateData(slip))
                return false;

            //会計チェック
            if (!CheckJournalErrorMessage(slip))
                return false;
            return true;
        }

        /// <summary>
        /// インターフェースから呼ばれるラベル情報の更新
        /// </summary>
        public override void UpdateLocalLabel(TORMETO.Acc.BusinessEntity.BEJournalLabel beJournalLabel, int row)
        {
            //ラベル情報の更新
            m_BEInputSlip.DataList[0].LabelId = beJournalLabel.LabelId;
            m_BEInputSlip.DataList[0].LabelString = beJournalLabel.LabelString;

            // Input-grid row 0 always has its label icon redrawn (second argument true). The list
            // row is redrawn (argument false) only when row is a valid list index, so passing -1
            // skips it.
            UpdateLabelIcon(0, true);
            if (row >= 0 && row<TableView.DataRowCount)
            {
                UpdateLabelIcon(row, false);
            }
        }

        /// <summary>
        /// インターフェースから呼ばれる内部取引情報の更新
        /// </summary>
        public override void UpdateLocalInTran(TORMETO.Acc.BusinessEntity.BEJournalInTran beJournalInTran, int row)
        {
            //内部取引情報の更新
            m_BEInputSlip.DataList[0].InTranType = beJournalInTran.InTranType;

            // Same pattern as UpdateLocalLabel: input row 0 is always redrawn, and the list row
            // only when row is within 0 to DataRowCount - 1.
            UpdateInTranIcon(0, true);
            if (row >= 0 && row < TableView.DataRowCount)
            {
                UpdateInTranIcon(row, false);
            }
        }

        /// <summary>
        /// UpdateLocalEntityで使われているEntityを画面表示へ反映する
        /// </summary>
        public override void RefrectMaster()
        {
            // Both grids re-read their cell values, so master changes stored by UpdateLocalEntity
            // appear on screen.
            this.TableView.RefreshCellValues();
            this.TableInput.RefreshCellValues();
        }

        /// <summary>
        /// 引数で渡されたEntityをローカルで保持しておく
        /// 主に新規時、登録時にローカルで保持しているMasterを更新するのに利用。
        /// </summary>
        /// <typeparam name="T">BEBase</typeparam>
        /// <param name="entity">基底エンティティ</param>
        public override void UpdateLocalEntity<T>(T entity)
        {
            // The form works on a clone of the entity it is given. RetrieveFormItemValues later
            // reads from that clone, not from the entity passed in here.
            BEInputSlip slip = entity as BEInputSlip;
            m_BEInputSlip = slip.Clone();

            // The internal-transaction flags are rebuilt from the clone's lines before any
            // padding, so padded blank lines keep the default flag.
            m_InTranSettings.Initialize(TableInput.DataRowCount);
            for (var i = 0; i < m_BEInputSlip.DataList.Count; ++i)
            {
                m_InTranSettings[i].Existing = m_BEInputSlip.DataList[i].InTranType != InTranType.None;
            }

            // Pads the slip to at least one line. With 0 lines, missingLineCount is 1 and one
            // blank line is added. With 1 or more lines the count is 0 or negative, so the loop
            // does not run.
            int missingLineCount = 1 - m_BEInputSlip.DataList.Count;
            for (int i = 0; i < missingLineCount; i++)
            {
                BEInputSlipData slipData = new BEInputSlipData();

                // A blank line takes the company tax mode on both sides, except that 自動設定 becomes
                // 課税, the same mapping InitializeFormItemValues applies to the toggles.
                if (Controller.XComp.Comp.TaxCalcMode == TaxCalcMode.自動設定)
                {
                    slipData.DrTaxCalcMode = TaxCalcMode.課税;
                    slipData.CrTaxCalcMode = TaxCalcMode.課税;
                }
                else
                {
                    slipData.DrTaxCalcMode = Controller.XComp.Comp.TaxCalcMode;
                    slipData.CrTaxCalcMode = Controller.XComp.Comp.TaxCalcMode;
                }
                m_BEInputSlip.DataList.Add(slipData);
            }
            // Line numbers are assigned after padding, so the added blank line is numbered too.
            m_BEInputSlip.SetDataLineNumber();

            //伝票を登録する際のIDを他の区分を考慮して取得し、最新のマスターを取得します（画面上のマスターが古い場合は他の区分による修正が反映されないため）
            Controller.Mgr = Controller.JournalMasters.GetMgr(m_BEInputSlip.Header.MgrId, true);
        }

        /// <summary>
        /// フォーカスされているコントロールをバックアップ
        /// </summary>
        public override void BackupLastFocus()
        {
            //Col変更前にコントロールを取得(合っている）
            Control focusedControl = FindFocusedControl(this.Controls);
            // For the input grid, the saved row is InputRow, or SelectedArea.Y when no row is
            // being input (InputRow < 0). In Modify state the list's selected row is saved as
            // well, so both grids can be restored.
            if (focusedControl is TormetoTable)
            {
                if (TableInput.InputRow < 0) //入力行でなかったら選択行
                {
                    FocusInfo = new FocusInfo() { FocusedControl = focusedControl, IsTable = true, TableRow = TableInput.SelectedArea.Y, FocusCellName = TableInput.InputName };
                }
                else
                {
                    FocusInfo = new FocusInfo() { FocusedControl = focusedControl, IsTable = true, TableRow = TableInput.InputRow, FocusCellName = TableInput.InputName };
                }

                //変更時は一覧の選択行も保持
                if (Controller.State == JournalClientState.Modify)
                {
                    FocusInfo.IsView = true;
                    FocusInfo.ViewRow = TableView.SelectedArea.Y;
                }
            }
            else if (focusedControl is TormetoView)
            {
                // For the list grid, only its selected row is saved; the empty cell name tells
                // RestoreLastFocus there is no input cell to return to.
                FocusInfo = new FocusInfo() { FocusedControl = focusedControl, IsView = true, ViewRow = TableView.SelectedArea.Y, FocusCellName = String.Empty };
            }
            else
            {
                FocusInfo = new FocusInfo() { FocusedControl = focusedControl };
            }
        }

        /// <summary>
        /// フォーカスを回復
        /// </summary>
        public override void RestoreLastFocus()
        {
            // With nothing saved, or no saved control, focus falls back to FocusFirst.
            if (FocusInfo == null || FocusInfo.FocusedControl == null)
            {
                FocusFirst();
                return;
            }

            // The saved control is reused only if it can still both focus and be selected.
            // Otherwise FocusFirst is used as for an empty backup.
            if (FocusInfo.FocusedControl.CanFocus &&
               FocusInfo.FocusedControl.CanSelect)
            {
                FocusInfo.FocusedControl.Focus();
                if (FocusInfo.IsTable)
                {
                    // A saved cell name restores that exact cell. Without one, the input frame
                    // moves to column 0 of the saved row.
                    if (!string.IsNullOrEmpty(FocusInfo.FocusCellName))
                    {
                        SetCellFocus(FocusInfo.TableRow, FocusInfo.FocusCellName);
                    }
                    else
                    {
                        TableInput.InputFrame = new System.Drawing.Point(0, FocusInfo.TableRow);
                    }
                }
                if (FocusInfo.IsView)
                {
                    // In New and Modify, IsInitializing is raised while the list frame moves. The
                    // finally block then sets it to false in every state, even when it was not
                    // raised and even if the move throws.
                    try
                    {
                        if (Controller.State == JournalClientState.New ||
                            Controller.State == JournalClientState.Modify)
                        {
                            Controller.IsInitializing = true;
                        }

                        TableView.InputFrame = new System.Drawing.Point(0, FocusInfo.ViewRow);
                    }
                    finally
                    {
                        Controller.IsInitializing = false;
                    }
                }
            }
            else
            {
                FocusFirst();
            }
        }

        /// <summary>
        /// 新規状態に変更します。
        /// </summary>
        public override void ChangeNewState()
        {
            // Clears the list selection by moving its frame to (-1, -1) with an empty area. The
            // status bar shows the slip count over A260Define.RowCount; for example, with 5 slips
            // listed it shows 5 followed by a slash and RowCount.
            base.ChangeNewState();
            this.SetHeaderLabelLeftText();
            this.TableView.InputFrame = new Point(-1, -1);
            this.TableView.SelectedArea = new Rectangle(-1, -1, 0,0);
            StatusLabelSelectRow.Text = string.Format("{0} / {1}", CashInputSlipList.Count, A260Define.RowCount.ToString()); // 件数          

            // The fresh slip is made the controller's active entity before it is displayed.
            // IsEditing is cleared and EndChanged is called only after the display has been
            // filled.
            BEInputSlip slip = this.Controller.CreateInitialEntity();
            this.Controller.UpdateActiveEntity(slip, slip.SlipState);
            this.InitializeFormItemValues(slip);

            Controller.IsEditing = false;
            Controller.EndChanged();
        }

        /// <summary>
        /// 参照状態に変更します。
        /// </summary>
        public override void ChangeReferState()
        {
            // The header label is set to Refer before focus moves, then switched to ReferSearch
            // once focus is settled if search mode is on.
            Controller.State = JournalClientState.Refer;

            HeaderLabel.State = LabelStateType.Refer;
            SetHeaderLabelLeftText();

            // Focus moves to the list grid only when neither the grid nor any of its children
            // already holds it.
            if (!TableView.ContainsFocus)
            {
                TableView.Focus();
            }

            HeaderLabel.State = Controller.IsSearchModeOn ? LabelStateType.ReferSearch : LabelStateType.Refer;

            Controller.IsEditing = false;
            Controller.EndChanged();
        }

        /// <summary>
        /// 変更状態に変更します。
        /// </summary>
        public override void ChangeModifyState()
        {
            // The internal-transaction flags are rebuilt from the working copy before the base
            // switches state, so modify mode starts from that slip's lines.
            m_InTranSettings.Initialize(TableInput.DataRowCount);
            for (var i = 0; i < m_BEInputSlip.DataList.Count; ++i)
            {
                m_InTranSettings[i].Existing = m_BEInputSlip.DataList[i].InTranType != InTranType.None;
            }

            base.ChangeModifyState();
            // The header label shows ModifySearch or Modify depending on search mode, and is set
            // after the base has changed state.
            HeaderLabel.State = Controller.IsSearchModeOn ? LabelStateType.ModifySearch : LabelStateType.Modify;
            this.SetHeaderLabelLeftText();
        }

        protected override void OnDisplaySlipStyleChanged()
        {
            base.OnDisplaySlipStyleChanged();

            try
            {
                // Both grids are rebuilt with IsInitializing raised, and the flag is cleared in
                // finally even if a rebuild throws.
                this.Controller.IsInitializing = true;

                InitTableView(); // 空の電卓を更新のため、標準用に変更された列の情報で初期化する
                InitTableInput();
            }
            finally
            {
                this.Controller.IsInitializing = false;
            }
        }

        #region コントロール

        /// <summary>
        /// Fields from here to the end of this region are the form's controls and command items,
        /// created by InitializeComponent, which the constructor calls first.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private System.ComponentModel.BackgroundWorker BackgroundWorkerRegistJournal;
        private System.Windows.Forms.ToolStripSeparator ToolStripSeparator28;
        private TORMETO.Controls.TormetoCommandManager CommandManager;
        private TORMETO.Controls.TormetoCommandItem CommandItemSave;
        private TORMETO.Controls.TormetoCommandItem CommandItemBefore;
        private TORMETO.Controls.TormetoCommandItem CommandItemClose;
        private TORMETO.Controls.TormetoCommandItem CommandItemReload;
        private TORMETO.Controls.TormetoCommandItem CommandItemSeach;
        private TORMETO.Controls.TormetoCommandItem CommandItemLineDelete;
        private TORMETO.Controls.TormetoCommandItem CommandItemCut;
        private TORMETO.Controls.TormetoCommandItem CommandItemCopy;
        private TORMETO.Controls.TormetoCommandItem CommandItemPaste;
        private TORMETO.Controls.TormetoCommandItem CommandItemLineCopy;
        private TORMETO.Controls.TormetoCommandItem CommandItemLinePaste;
        private TORMETO.Controls.TormetoCommandItem CommandItemSelectAll;
        private TORMETO.Controls.TormetoCommandItem CommandItemHojo;
        private TORMETO.Controls.TormetoCommandItem CommandItemNumber;
        private TORMETO.Controls.TormetoCommandItem CommandItemRef;
        private TORMETO.Controls.TormetoCommandItem CommandItemInputSetting;
        /// <summary>
        /// The four tax commands come in pairs: No and In for the debit side (Dr) and for the
        /// credit side (Cr), each mirrored in the toolbar drop-down and the settings menu below.
        /// </summary>
        private TORMETO.Controls.TormetoCommandItem CommandItemTaxDrNo;
        private TORMETO.Controls.TormetoCommandItem CommandItemTaxDrIn;
        private TORMETO.Controls.TormetoCommandItem CommandItemTaxCrNo;
        private TORMETO.Controls.TormetoCommandItem CommandItemTaxCrIn;
        private TORMETO.Controls.TormetoCommandItem CommandItemAuto;
        private TORMETO.Controls.TormetoCommandItem CommandItemLabel;
        private TORMETO.Controls.TormetoCommandItem CommandItemMainMenu;
        private TORMETO.Controls.TormetoCommandItem CommandItemHelpIndex;
        private TORMETO.Controls.TormetoCommandItem CommandItemHelpSearch;
        private TORMETO.Controls.TormetoCommandItem CommandItemHelpKeyWord;
        private TORMETO.Controls.TormetoCommandItem CommandItemFixItemSetting;
        private TORMETO.Controls.TormetoCommandItem CommandItemSwitch;
        private TORMETO.Controls.TormetoCommandItem CommandItemNew;
        private TORMETO.Controls.TormetoCommandItem CommandItemModify;
        private TORMETO.Controls.TormetoCommandItem CommandItemDisplaySlipStyle;
        private System.Windows.Forms.ToolStripDropDownButton ToolStripDropDownButtonTax;
        private System.Windows.Forms.ToolStripMenuItem ToolStripDropDownButtonTaxItemDrNo;
        private System.Windows.Forms.ToolStripMenuItem ToolStripDropDownButtonTaxItemDrIn;
        private System.Windows.Forms.ToolStripMenuItem ToolStripDropDownButtonTaxItemCrNo;
        private System.Windows.Forms.ToolStripMenuItem ToolStripDropDownButtonTaxItemCrIn;
        private System.Windows.Forms.ToolStripSeparator ToolStripSeparator21;
        private System.Windows.Forms.ToolStripSeparator ToolStripSeparator24;
        private System.Windows.Forms.ToolStripButton ToolStripButtonClose;
        private System.Windows.Forms.ToolStripSeparator ToolStripSeparator20;
        private System.Windows.Forms.ToolStripSeparator ToolStripSeparator29;
        private System.Windows.Forms.ToolStripButton ToolStripButtonSave;
        private System.Windows.Forms.ToolStripButton ToolStripButtonReload;
        private System.Windows.Forms.ToolStripSeparator ToolStripSeparator22;
        private System.Windows.Forms.ToolStripButton ToolStripButtonNew;
        private System.Windows.Forms.ToolStripButton ToolStripButtonSerch;
        private System.Windows.Forms.ToolStripButton ToolStripButtonModify;
        private System.Windows.Forms.ToolStripSeparator ToolStripSeparator23;
        private System.Windows.Forms.ToolStripButton ToolStripButtonBefore;
        private System.Windows.Forms.ToolStripMenuItem ContextMenuItemSelectAll;
        private System.Windows.Forms.ToolStripSeparator ToolStripSeparator34;
        private System.Windows.Forms.ToolStripMenuItem ContextMenuItemLinePaste;
        private System.Windows.Forms.ToolStripMenuItem ContextMenuItemLabel;
        private System.Windows.Forms.ToolStripMenuItem ContextMenuItemLineCopy;
        private System.Windows.Forms.ToolStripSeparator ToolStripSeparator38;
        private System.Windows.Forms.ToolStripButton ToolStripButtonLineDelete;
        private System.Windows.Forms.ToolStripSeparator ToolStripSeparator40;
        private System.Windows.Forms.ToolStripSeparator ToolStripSeparator25;
        private System.Windows.Forms.ToolStripMenuItem SettingMenuItemLabel;
        private System.Windows.Forms.ToolStripButton ToolStripButtonAuto;
        private System.Windows.Forms.ToolStripSeparator ToolStripSeparator30;
        private System.Windows.Forms.ToolStripSeparator ToolStripSeparator3;
        private System.Windows.Forms.ToolStripButton ToolStripButtonLabel;
        private System.Windows.Forms.ToolStripMenuItem EditMenuItemNew;
        private System.Windows.Forms.ToolStripMenuItem EditMenuItemModify;
        private System.Windows.Forms.ToolStripMenuItem EditMenuItemBefore;
        private System.Windows.Forms.ToolStripMenuItem FileMenu;
        private System.Windows.Forms.ToolStripMenuItem FileMenuItemSave;
        private System.Windows.Forms.ToolStripMenuItem FileMenuItemClose;
        private System.Windows.Forms.ToolStripMenuItem EditMenuItemReload;
        private System.Windows.Forms.ToolStripMenuItem EditMenu;
        private System.Windows.Forms.ToolStripSeparator ToolStripSeparator2;
        private System.Windows.Forms.ToolStripMenuItem EditMenuItemSerch;
        private System.Windows.Forms.ToolStripSeparator ToolStripSeparator4;
        private System.Windows.Forms.ToolStripMenuItem EditMenuItemLineDelete;
        private System.Windows.Forms.ToolStripSeparator ToolStripSeparator5;
        private System.Windows.Forms.ToolStripMenuItem EditMenuItemCut;
        private System.Windows.Forms.ToolStripMenuItem EditMenuItemCopy;
        private System.Windows.Forms.ToolStripMenuItem EditMenuItemPaste;
        private System.Windows.Forms.ToolStripSeparator ToolStripSeparator6;
        private System.Windows.Forms.ToolStripMenuItem EditMenuItemLineCopy;
        private System.Windows.Forms.ToolStripMenuItem EditMenuItemLinePaste;
        private System.Windows.Forms.ToolStripMenuItem EditMenuItemSelectAll;
        private System.Windows.Forms.ToolStripSeparator ToolStripSeparator7;
        private System.Windows.Forms.ToolStripMenuItem EditMenuItemHojo;
        private System.Windows.Forms.ToolStripMenuItem EditMenuItemNumber;
        private System.Windows.Forms.ToolStripSeparator ToolStripSeparator13;
        private System.Windows.Forms.ToolStripMenuItem EditMenuItemRef;
        /// <summary>
        /// Written by ChangeNewState with the listed slip count over A260Define.RowCount.
        /// </summary>
        private System.Windows.Forms.ToolStripStatusLabel StatusLabelSelectRow;
        private System.Windows.Forms.ToolStripStatusLabel StripStatusLabelInformation;
        private System.Windows.Forms.ToolStripProgressBar ToolStripProgressBar;
        private System.Windows.Forms.ContextMenuStrip ContextMenuStripMain;
        private System.Windows.Forms.ToolStripMenuItem ContextMenuItemSave;
        private System.Windows.Forms.ToolStripSeparator ToolStripSeparator32;
        private System.Windows.Forms.ToolStripMenuItem ContextMenuItemSerch;
        private System.Windows.Forms.ToolStripSeparator ToolStripSeparator33;
        private System.Windows.Forms.ToolStripMenuItem ContextMenuItemBefore;
        private System.Windows.Forms.ToolStripSeparator ToolStripSeparator36;
        private System.Windows.Forms.ToolStripMenuItem ContextMenuItemLineDelete;
        private System.Windows.Forms.ToolStrip ToolStrip;
        private System.Windows.Forms.ToolStripSeparator ToolStripSeparator31;
        private System.Windows.Forms.ToolStripButton ToolStripButtonHelp;
        private System.Windows.Forms.MenuStrip MenuStrip;
        private System.Windows.Forms.ToolStripMenuItem SettingMenu;
        private System.Windows.Forms.ToolStripMenuItem SettingMenuItemInputSetting;
        private System.Windows.Forms.ToolStripMenuItem SettingMenuItemFixItemSetting;
        private System.Windows.Forms.ToolStripSeparator ToolStripSeparator14;
        private System.Windows.Forms.ToolStripMenuItem SettingMenuItemAuto;
        private System.Windows.Forms.ToolStripSeparator ToolStripSeparator16;
        private System.Windows.Forms.ToolStripSeparator ToolStripSeparator43;
        private System.Windows.Forms.ToolStripMenuItem SettingMenuItemTax;
        private System.Windows.Forms.ToolStripMenuItem SettingMenuTaxMenuItemDrNo;
        private System.Windows.Forms.ToolStripMenuItem SettingMenuTaxMenuItemDrIn;
        private System.Windows.Forms.ToolStripMenuItem SettingMenuTaxMenuItemCrNo;
        private System.Windows.Forms.ToolStripMenuItem SettingMenuTaxMenuItemCrIn;
        private System.Windows.Forms.ToolStripMenuItem ViewMenu;
        private System.Windows.Forms.ToolStripMenuItem ViewMenuItemMainMenu;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator45;
        private System.Windows.Forms.ToolStripMenuItem ViewMenuItemDisplaySlipStyle;
        /// <summary>
        /// These are the two items InitializeFormItemValues clicks to apply
        /// Controller.DisplaySlipStyle. The V12 item's text is set in OnLoad.
        /// </summary>
        private System.Windows.Forms.ToolStripMenuItem DisplayMenuItemStyle_V12;
        private System.Windows.Forms.ToolStripMenuItem DisplayMenuItemStyle_Normal;
        private System.Windows.Forms.ToolStripMenuItem HelpMenu;
        private System.Windows.Forms.ToolStripMenuItem HelpMenuItemIndex;
        private System.Windows.Forms.ToolStripMenuItem HelpMenuItemSerch;
        private System.Windows.Forms.ToolStripMenuItem HelpMenuItemKeyWord;
        private System.Windows.Forms.StatusStrip StatusStrip;
        private TORMETO.Controls.TormetoFunctionCommand FunctionCommandRef;
        private TORMETO.Controls.TormetoFunctionCommand FunctionCommandAuto;
        private TORMETO.Controls.TormetoFunctionCommand FunctionCommandBefore;
        private TORMETO.Controls.TormetoFunctionCommand FunctionCommandSave;
        private TORMETO.Controls.TormetoFunctionCommand FunctionCommandSearch;
        private TORMETO.Controls.TormetoFunctionCommand FunctionCommandClose;
        private TORMETO.Controls.TormetoFunctionCommand FunctionCommandHelp;
        private TORMETO.Controls.TormetoFunctionCommand FunctionCommandReload;
        private TORMETO.Controls.TormetoFunctionCommand FunctionCommandHojo;
        private TORMETO.Controls.TormetoFunctionCommand FunctionCommandNumber;
        private TORMETO.Controls.TormetoFunctionCommand FunctionCommandMainMenu;
        private TORMETO.Controls.TormetoFunctionCommand FunctionCommandSwitch;
        private TORMETO.Controls.TormetoFunctionCommand FunctionCommandModify;
        /// <summary>
        /// The header label's state is switched between Refer, ReferSearch, Modify and ModifySearch
        /// by the state-change overrides.
        /// </summary>
        private TORMETO.Acc.UIParts.Label.AccHeaderLabel HeaderLabel;
        private TORMETO.Controls.TormetoFunctionBar FunctionBar;
        private TORMETO.Controls.TormetoPanel Panel;
        /// <summary>
        /// TableView is the slip list, CalculateInfo shows two or three rows depending on the
        /// application ID, and TableInput is the editing grid for the current slip.
        /// </summary>
        private TORMETO.Controls.TormetoView TableView;
        private TORMETO.Acc.UIParts.CalculateInfo.AccCalculateInfo CalculateInfo;
        private TORMETO.Controls.TormetoTable TableInput;
        private System.Windows.Forms.ToolStripSeparator EditMenuItemSeparatorSwitch;
        private System.Windows.Forms.ToolStripMenuItem EditMenuItemSwitch;
        private TORMETO.Controls.TormetoCommandItem CommandItemInTran;
        private System.Windows.Forms.ToolStripButton ToolStripButtonInTran;
        private System.Windows.Forms.ToolStripMenuItem SettingMenuItemInTran;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator8;
        private System.Windows.Forms.ToolStripMenuItem ContextMenuItemInTran;
        /// <summary>
        /// The initial business-unit setting and business-unit group change commands are shown or
        /// hidden in OnCreateControl, depending on the company's business-unit mode and the
        /// application ID.
        /// </summary>
        private TORMETO.Controls.TormetoCommandItem CommandItemInitBuSetting;
        private TORMETO.Controls.TormetoCommandItem CommandItemBuGroupChange;
        private System.Windows.Forms.ToolStripMenuItem SettingMenuItemInitBuSetting;
        private System.Windows.Forms.ToolStripMenuItem SettingMenuItemBuGroupChange;
        private System.Windows.Forms.ToolStripSeparator ToolStripSeparator1;

        #endregion
    }
}
