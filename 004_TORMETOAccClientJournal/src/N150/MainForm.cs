/*
 * Runs a WinForms screen for entering past-term balance amounts per account row, for one
 * management unit or business unit and one earlier accounting term chosen in the condition panel.
 * Total checks the conditions, rebuilds the tree grid's columns for the chosen term and asks the
 * controller to build a view. The ViewDocument then raises Cleared, Completed or
 * FailedWithConstraint, and the handlers marshal these to the UI thread; FinishView fills the grid
 * and works out lock messages. Leaving a money cell saves that month through the controller and
 * redraws the row and footer. Typing in a code cell does not edit the code; it jumps to the
 * matching row. The term combo box is filled only in OnShown, or after NotifyStartingAsyncMaster
 * when startup master loading is deferred.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;
using TORMETO.Controls;
using TORMETO.Acc.BusinessEntity;
using TORMETO.BaseFramework;
using TORMETO.Acc.ClCommon;
using TORMETO.UITools;
using System.Text;
using TORMETO.Acc.UIParts.TreeTable;
using TORMETO.Acc.UIParts.CondSetting;
using TORMETO.Acc.UIParts.CodeSet;
using TORMETO.Acc.UIParts.Label;
using LabelStateType = TORMETO.Acc.UIParts.Label.LabelStateType;
using TORMETO.ClientTemplates.OutputClients;
using System.Text.RegularExpressions;
using System.Threading;

namespace TORMETO.Acc.Client.Journal.N150
{
    /// <summary>
    ///	N150 過年度実績の登録メインフォーム
    /// </summary>
    public partial class MainForm : ClientBase, IClientProcess, IOutputMainForm
    {
        /// <summary>表示対象の決算期数の最大数(現在の決算期を含む)</summary>
        private const int MaxComboBoxNumberCount = 4;

        /// <summary>
        /// Created once in the constructor and never replaced; every data, lock, save and launch
        /// operation on this form goes through it.
        /// </summary>
        private readonly Controller m_Controller;
        private ViewDocument m_ViewDocument;
        /// <summary>
        /// The three handlers are kept as fields so that the ViewDocument setter can remove the
        /// same delegate instances it added; a new delegate would not unsubscribe anything.
        /// </summary>
        private readonly EventHandler m_ClearedEvent;
        private readonly EventHandler m_CompletedEvent;
        private readonly EventHandler m_FailedWithConstraintEvent;
        /// <summary>
        /// Set to true by OnShown only when startup master loading is deferred;
        /// NotifyStartingAsyncMaster polls this flag before it touches the form.
        /// </summary>
        private bool m_DoneOnShown;

        #region プロパティ

        /// <summary>
		/// 呼出し元依存を断ち切る
		/// </summary>
		public IClientCallReceiver CallReceiver
		{
			// This property and the three that follow store nothing on the form; each one reads
			// and writes the controller's ClientInfo.
			get { return m_Controller.ClientInfo.CallReceiver; }
			set { m_Controller.ClientInfo.CallReceiver = value; }
		}

		/// <summary>
		/// 呼出し元識別Id
		/// </summary>
		public string CallerId
		{
			get { return m_Controller.ClientInfo.CallerId; }
			set { m_Controller.ClientInfo.CallerId = value; }
		}

		/// <summary>
		/// 呼出し元GUID
		/// </summary>
		public Guid ClientGuid
		{
			get { return m_Controller.ClientInfo.ClientGuid; }
			set { m_Controller.ClientInfo.ClientGuid = value; }
		}

		/// <summary>
		/// プログラムID
		/// </summary>
		public string ProgramId
		{
			get { return m_Controller.ClientInfo.ProgramId; }
			set { m_Controller.ClientInfo.ProgramId = value; }
		}

        /// <summary>シートの移動方向</summary>
        public MovingDirectionType MovingDirectionType
        {
            // Any InputDirection other than Right or Down falls through and reports Horizontal,
            // the value the local starts with.
            get
            {
                MovingDirectionType movingDirectionType = MovingDirectionType.Horizontal;
                switch (TreeTable.InputDirection)
                {
                    case InputDirection.Right:
                        movingDirectionType = MovingDirectionType.Horizontal;
                        break;
                    case InputDirection.Down:
                        movingDirectionType = MovingDirectionType.Vertical;
                        break;
                }
                return movingDirectionType;
            }
        }

        /// <summary>
        /// 表示中のビュー。設定時にイベントの付け替えを行う。
        /// </summary>
        internal ViewDocument ViewDocument
        {
            get { return m_ViewDocument; }
            set
            {
                // Assigning the current document again would otherwise subscribe its handlers a
                // second time, and each event would then run twice.
                if (ReferenceEquals(m_ViewDocument, value)) { return; }

                // The old document's handlers are detached first, so a superseded view cannot push
                // its results into the form; the handlers also compare the sender against
                // m_ViewDocument as a second guard.
                if (m_ViewDocument != null)
                {
                    m_ViewDocument.Cleared -= m_ClearedEvent;
                    m_ViewDocument.Completed -= m_CompletedEvent;
                    m_ViewDocument.FailedWithConstraint -= m_FailedWithConstraintEvent;
                }
                m_ViewDocument = value;
                if (m_ViewDocument != null)
                {
                    m_ViewDocument.Cleared += m_ClearedEvent;
                    m_ViewDocument.Completed += m_CompletedEvent;
                    m_ViewDocument.FailedWithConstraint += m_FailedWithConstraintEvent;
                }
            }
        }

        /// <summary>
        /// メインのコマンドマネージャ
        /// </summary>
        private TormetoCommandManager MainCommandManager
        {
            get { return CommandManager; }
        }
        
        /// <summary>
        /// Hold the new and the pre-edit text of a code cell. ValidatingCell captures them, Jump
        /// uses them, and ValidatedCell writes m_Current back, so typed codes are never kept in the
        /// cell.
        /// </summary>
        private string m_Target = string.Empty;
        private string m_Current = string.Empty;
        /// <summary>
        /// A snapshot of [index, code] pairs sorted by code. It is rebuilt in ValidatingCell only
        /// when a code cell actually changes, and Jump searches it.
        /// </summary>
        private List<string[]> m_CodeList;
        /// <summary>
        /// The navigation key from the last move-caused validation, with Shift, Alt and Control
        /// masked off. ValidatedCell reads it once and resets it to Keys.None.
        /// </summary>
        private Keys m_CacheKeyCode = Keys.None;

        /// <summary>コード入力項目設定部品のキャッシュデータ</summary>
        private object m_CacheData;
        /// <summary>
        /// Index into HeadColumns of the caption now highlighted for vertical input; -1 means that
        /// no caption is highlighted.
        /// </summary>
        private int m_EmphasisColumnIndex = -1;

        /// <summary>集計対象仕訳の定義プロパティ</summary>
        public JournalClass JournalClass
        {
            get { return m_JournalClass; }
            set
            {
                // The new class is stored before ClearView, so the calculate info that ClearView
                // writes already shows it. Any displayed rows are dropped and the lock is released
                // only when rows exist.
                m_JournalClass = value;
                ClearView(false, (TreeTable.DataRowCount > 0));
                this.FocusFirst();

                switch (m_JournalClass)
                {
                    // 月初
                    case JournalClass.Begin:
                        // Each case sets exactly one of the five journal-class commands to
                        // checked, so the menu and the toolbar drop-down act as a radio group.
                        CommandBegin.Checked = true;
                        CommandMonthly.Checked = false;
                        CommandPeriod1.Checked = false;
                        CommandPeriod2.Checked = false;
                        CommandPeriod3.Checked = false;
                        // The toolbar drop-down takes the icon of the selected sub-item, so the
                        // button itself shows the current class.
                        ToolItemJournalClass.Image = this.ToolItemBegin.Image;
                        break;
                    // 決算整理１次
                    case JournalClass.Close1:
                        CommandBegin.Checked = false;
                        CommandMonthly.Checked = false;
                        CommandPeriod1.Checked = true;
                        CommandPeriod2.Checked = false;
                        CommandPeriod3.Checked = false;
                        ToolItemJournalClass.Image = this.ToolItemPeriod1.Image;
                        break;
                    // 決算整理２次
                    case JournalClass.Close2:
                        CommandBegin.Checked = false;
                        CommandMonthly.Checked = false;
                        CommandPeriod1.Checked = false;
                        CommandPeriod2.Checked = true;
                        CommandPeriod3.Checked = false;
                        ToolItemJournalClass.Image = this.ToolItemPeriod2.Image;
                        break;
                    // 決算整理３次
                    case JournalClass.Close3:
                        CommandBegin.Checked = false;
                        CommandMonthly.Checked = false;
                        CommandPeriod1.Checked = false;
                        CommandPeriod2.Checked = false;
                        CommandPeriod3.Checked = true;
                        ToolItemJournalClass.Image = this.ToolItemPeriod3.Image;
                        break;
                    // 月次
                    case JournalClass.Normal:
                        CommandBegin.Checked = false;
                        CommandMonthly.Checked = true;
                        CommandPeriod1.Checked = false;
                        CommandPeriod2.Checked = false;
                        CommandPeriod3.Checked = false;
                        ToolItemJournalClass.Image = this.ToolItemMonthly.Image;
                        break;
                }
                SetCalcInfo(-1);
            }
        }
        /// <summary>
        /// Normal is the initial class; OnLoad assigns it back through the setter so that the check
        /// marks and the icon are applied at startup.
        /// </summary>
        private JournalClass m_JournalClass = JournalClass.Normal;

        /// <summary>
        /// Actions deferred by MasterCompletedAcion while startup master loading is pending;
        /// NotifyStartingAsyncMaster runs them in order of addition.
        /// </summary>
        private List<Action> m_MasterCompletedAcionList = new List<Action>();
        //起動可否が保留優先マスター非同期処理待ちの場合に起動時可能にするコントロールリスト
        private List<Control> m_AsyncEnableControls = new List<Control>();
        /// <summary>
        /// 合計金額を自動で転送するかどうか
        /// </summary>
        public bool AutoReflect
        {
            get
            {
                return m_AutoReflect;
            }

            set
            {
                // Only a real change is applied, and the command's check mark is kept equal to the
                // stored flag.
                if (AutoReflect != value)
                {
                    m_AutoReflect = value;
                    CommandAutoReflect.Checked = value;
                }
            }
        }
        private bool m_AutoReflect;
        #endregion

        #region コンストラクタ
        /// <summary>
        /// こちらは通常のコンストラクタです。
        /// </summary>
        public MainForm()
        {
            // この呼び出しはデザイナ用です。
            InitializeComponent();
            // InitializeComponent must run first, because the controller receives this.components,
            // which exists only after it.
            m_Controller = new Controller(this, this.components);
            m_ClearedEvent = new EventHandler(this.ViewDocument_Cleared);
            m_CompletedEvent = new EventHandler(this.ViewDocument_Completed);
            m_FailedWithConstraintEvent = new EventHandler(this.ViewDocument_FailedWithConstraint);
        }
        #endregion

        /// <summary>
        /// ViewDocument側でキャンセルされた際に、フォーム側を変更する
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="args"></param>
        private void ViewDocument_Cleared(object sender, EventArgs args)
        {
            // Events from a document that has already been replaced are ignored.
            if (sender != m_ViewDocument) { return; }

            // Invoke waits for the UI thread, so the display is cleared before the raising code
            // continues; ClearView(true, false) shows the in-progress status and keeps the lock.
            if (this.InvokeRequired)
            {
                this.Invoke(new Action<bool, bool>(this.ClearView), true, false);
            }
            else
            {
                this.ClearView(true, false);
            }
        }

        #region 保留付きの表示/非表示

        /// <summary>
        /// 表示条件一覧部分にフォーカスを設定する。
        /// </summary>
        public void FocusFirst()
        {
            // Focus and Select are both called so that the control gets focus and also becomes the
            // active control.
            LabeledCodeSettingMgrBu.Focus();
            LabeledCodeSettingMgrBu.Select();
        }

        #region ClearView, 主にView関連の初期化

        /// <summary>
        /// 表示をクリアする
        /// </summary>
        /// <param name="isInitializeView">呼び出し元が集計中かどうか</param>
        public void ClearView(bool isInitializeView, bool unlock)
        {
            //集計中はキャンセル可能にする。
            if (isInitializeView)
            {
                // isInitializeView true means aggregation is starting: the progress bar and the
                // ESC hint are shown. Otherwise the status text is emptied.
                this.StatusGuideText.Text = "集計中です... 実行を中止するにはESCキーを押してください。";
                this.StatusProgressBar.Visible = true;
            }
            else
            {
                this.StatusGuideText.Text = string.Empty;
                this.StatusProgressBar.Visible = false;
            }

            // The grid leaves the tab order while it is empty; FinishView sets TabStop back to
            // true once rows are added.
            this.TreeTable.TabStop = false;

            // ロックについては引数で切り替える。
            // (集計中断時にロックを解除してしまうと、処理全体で見たときに
            //  集計失敗している最中にロックを取得している状態になり、とても気持ち悪い)
            if (unlock)
            {
                m_Controller.UnlockPastZan();
            }

            // Rows, footer values, calculate info and header text are all reset together, so no
            // part of an old view remains on screen.
            this.TreeTable.TreeItems.Clear();
            this.DrawFotter(null);
            SetCalcInfo(-1);
                
            this.HeaderLabel.State = LabelStateType.Normal;
            this.HeaderLabel.LeftText = string.Empty;
            // Resetting this flag lets SetHeaderTextKmkInputLock write row-level messages again
            // until FinishView finds a unit-level lock.
            m_IsInputLockMgrBu = false;
        }

        #endregion

        #region 表示・入力不可状態情報
        /// <summary>
        /// True when the selected management unit or business unit, or a business unit under it, is
        /// input-locked. While it is set, row messages are suppressed and Reflect All and Delete
        /// are disabled.
        /// </summary>
        private bool m_IsInputLockMgrBu = false;
        #endregion

        /// <summary>
        /// ViewDocument側で集計が完了した際に、フォーム側を変更する
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="args"></param>
        private void ViewDocument_Completed(object sender, EventArgs args)
        {
            ViewDocument viewDocument = sender as ViewDocument;

            // Only the document currently assigned to the form may finish the view.
            if (viewDocument == null || (viewDocument != ViewDocument)) { return; }

            if (this.InvokeRequired)
            {
                // BeginInvoke queues FinishView without blocking the raising thread; by the time
                // it runs the view may have been replaced, which FinishView checks again.
                this.BeginInvoke(new Action<bool, ViewDocument>(this.FinishView), viewDocument.Canceled, viewDocument);
            }
            else
            {
                this.FinishView(viewDocument.Canceled, viewDocument);
            }
        }

        /// <summary>
        /// 集計後、操作が行えるようにフォーカス設定等を行う。
        /// </summary>
        /// <param name="cancel"></param>
        /// <param name="viewDocument"></param>
        private void FinishView(bool cancel, ViewDocument viewDocument)
        {
            // The second identity check covers a document that was replaced while the BeginInvoke
            // call was queued.
            if (viewDocument != ViewDocument) { return; }

            this.StatusProgressBar.Visible = false;

            this.Cursor = Cursors.Default;

            // On cancellation the grid stays empty as ClearView left it; only the status text
            // reports the stop.
            if (viewDocument.Canceled)
            {
                this.StatusGuideText.Text = "集計は中止されました。";
                return;
            }

            // This must run before the rows are added: ShowCondition sets JournalClass, whose
            // setter calls ClearView, which would clear the rows and reset m_IsInputLockMgrBu.
            this.ShowCondition();

            this.StatusGuideText.Text = "集計が完了しました。";

            // With no report rows the method skips to the information message at its end.
            if (viewDocument.ReportList.Count > 0)
            {
                #region 入力不可状態チェック
                // With a business-unit condition, only that unit's own input lock matters; a unit
                // that is not found leaves the grid editable.
                if (m_Controller.Condition.MgrBu.Type == MgrBuConditionType.Bu)
                {
                    //入力対象の事業
                    BEBu targetBu = m_Controller.ConditionData.BuList.Find(
                        delegate(BEBu target) { return target.Id == m_Controller.Condition.MgrBu.Id; }
                        );
                    if (targetBu != null && targetBu.BuLockType == MasterLockType.Input)
                    {
                        this.HeaderLabel.LeftText = string.Format(
                            "この{0}に対する入力権限がないため編集できません。",
                            TermTool.事業
                            );
                        m_IsInputLockMgrBu = true;
                    }
                }
                else
                {
                    //入力対象の会計区分
                    BEMgr targetMgr = m_Controller.ConditionData.MgrList.Find(
                        delegate(BEMgr target) { return target.Id == m_Controller.Condition.MgrBu.Id; }
                        );
                    // With a management-unit condition, its own input lock is checked first; only
                    // when it is unlocked are the business units under it examined.
                    if (targetMgr != null)
                    {
                        //会計区分入力ロック
                        if (targetMgr.MgrLockType == MasterLockType.Input)
                        {
                            this.HeaderLabel.LeftText = string.Format(
                                "この{0}に対する入力権限がないため編集できません。",
                                TermTool.会計区分
                                );
                            m_IsInputLockMgrBu = true;
                        }
                        else
                        {
                            //会計区分内の入力ロックの事業
                            //事業入力ロックがない場合は、何もなし
                            if (m_Controller.ConditionData.BuList.Any(
                                bu => bu.MgrId == targetMgr.Id && bu.BuLockType == MasterLockType.Input))
                            {
                                // Any single input-locked business unit with this management
                                // unit's Id blocks editing of the whole view.
                                this.HeaderLabel.LeftText = string.Format(
                                    "入力権限がない{0}が存在するため編集できません。",
                                    TermTool.事業
                                    );
                                m_IsInputLockMgrBu = true;
                            }
                        }
                    }
                }
                #endregion


                // The tree rows come from the view document, and the footer takes its values from
                // the report row typed Difference; a null result clears the footer.
                TreeTable.TreeItems.AddRange(viewDocument.CreateDisplayTreeData().ToArray());
                DrawFotter(viewDocument.ReportList.Find(report => report.DataType == DataType.Difference));
                TreeTable.TabStop = true;
                // 入力フレームの表示行位置決定。
                if (TreeTable.DataRowCount > 0)
                {
                    // The input frame starts at the top-left cell whenever at least one row
                    // exists.
                    TreeTable.InputFrame = new Point(0, 0);
                }

                // Row 0 is passed so that the calculate info shows the first row's account
                // attribute.
                SetCalcInfo(0);

                TreeTable.Focus();
                TreeTable.Select();

                // 科目の合計残が存在する場合、月初から数えて最初の有効月にセルフォーカスを設定する。
                TORMETO.Acc.BusinessEntity.BEPastZanReport row = this.ViewDocument.ReportList[0];
                // Cell focus goes to the first monthly cell of row 0 only when that row is an
                // account line with no management, business or account lock; otherwise only the
                // input frame is set.
                if (row.DataType == DataType.KmkLine &&
                    row.MgrLockType == MasterLockType.None &&
                    row.BuLockType == MasterLockType.None &&
                    row.KmkLockType == MasterLockType.None)
                {
                    string cellName = string.Empty;
                    cellName = CellNames.GetCellName(row.MonthlyItem[0].Month);
                    TreeTable.SetCellFocus(0, cellName);
                }

                // Refer is shown when the view document is not locked and Edit when it is; the
                // same IsLocked flag gates Reflect All and Delete in
                // CommandManager_UpdateCommandUI.
                if (viewDocument.IsLocked == false)
                {
                    //Label表示状態を変更
                    HeaderLabel.State = LabelStateType.Refer;
                }
                else
                {
                    //Label表示状態を変更
                    HeaderLabel.State = LabelStateType.Edit;
                }
                //フォーカス行科目の入力ロック状態チェック
                SetHeaderTextKmkInputLock(TreeTable.InputFrame.Y);
                // This return skips the empty-result message below.
                return;
            }

            //対象データがありません。
            TormetoMessageBox.ShowInformation(this, "対象データがありません。", m_Controller.ClientInfo.Caption);
            // When the result is empty, focus goes back to the conditions and the header returns
            // to its Normal state.
            this.FocusFirst();
            HeaderLabel.State = LabelStateType.Normal;
        }

        /// <summary>
        /// フッターの表示内容を設定する
        /// </summary>
        /// <param name="difference"></param>
        private void DrawFotter(TORMETO.Acc.BusinessEntity.BEPastZanReport difference)
        {
            // The footer is locked when the difference row carries a Reference lock at any level;
            // each month's money then goes to the matching foot cell by cell name.
            if (difference != null)
            {
                this.SetFooterRow(
                    (difference.KmkLockType == MasterLockType.Reference ||
                    difference.BuLockType == MasterLockType.Reference ||
                    difference.MgrLockType == MasterLockType.Reference));

                difference.MonthlyItem.ForEach(
                    monthlyItem => this.TreeTable.SetFootCellValue(CellNames.GetCellName(monthlyItem.Month), monthlyItem.Money));
            }
            else
            {
                // With no difference row, every foot money cell is set to null. The caption and
                // Dummy columns are skipped because they hold no money cell.
                this.SetFooterRow(false);

                foreach (TormetoColumn footColumn in this.TreeTable.FootColumns)
                {
                    // The footer Dummy column is created without cells, so reading Cells[0] on it
                    // would fail; both fixed columns are skipped by name.
                    if (footColumn.Name == "DifferenceCaptionColumn") { continue; }
                    if (footColumn.Name == "Dummy") { continue; }
                    TreeTable.SetFootCellValue(footColumn.Cells[0].Name, null);
                }
            }
        }

        /// <summary>
        /// フッター行の金額セルのロック状態を設定する
        /// </summary>
        /// <param name="isLock">ロックするかどうか</param>
        private void SetFooterRow(bool isLock)
        {
            // When isLock is false an empty row is assigned, so no cell carries a lock override.
            TormetoRow footRow = new TormetoRow();

            if (isLock)
            {
                foreach (TormetoColumn footColumn in this.TreeTable.FootColumns)
                {
                    if (footColumn.Name == "DifferenceCaptionColumn") { continue; }
                    if (footColumn.Name == "Dummy") { continue; }

                    TormetoRowColumn rowColumn = new TormetoRowColumn(footColumn.Name);
                    rowColumn.Cells.Add(new TormetoRowCell(footColumn.Cells[0].Name) { Locked = true });
                    footRow.Columns.Add(rowColumn);
                }
            }

            // The foot row is replaced as a whole on each call, so locks from an earlier view do
            // not carry over.
            this.TreeTable.FootRow = footRow;
        }

        /// <summary>
        /// 集計ビュー表示エラー発生時の表示処理
        /// </summary>
        private void ViewDocument_FailedWithConstraint(object sender, EventArgs args)
        {
            // Only PastZanEventArgs carries the business result, so other argument types are
            // ignored.
            if (sender != m_ViewDocument) { return; }
            PastZanEventArgs eventArgs = args as PastZanEventArgs;
            if (eventArgs == null) { return; }
            if (this.InvokeRequired)
            {
                this.Invoke(new Action<object>(this.DisplayConstraintError), eventArgs.Result);
            }
            else
            {
                this.DisplayConstraintError(eventArgs.Result);
            }
        }

        private void DisplayConstraintError(object obj)
        {
            // The waiting UI is reset before the type check, so the form leaves the busy state
            // even when the result cannot be shown.
            this.StatusProgressBar.Visible = false;
            this.Cursor = Cursors.Default;
            this.StatusGuideText.Text = string.Empty;

            // Only a BusinessEntityResult of a BEPastZanReport list is shown in the error box; any
            // other object is dropped silently.
            var result = obj as BusinessEntityResult<List<BEPastZanReport>>;
            if (result == null) { return; }

            TormetoBusinessErrorBox.Show(this, result, m_Controller.Caption);

            this.FocusFirst();
        }

        /// <summary>
        /// 条件指定を行う一覧にフォーカスを設定する。
        /// </summary>
        private void FocusConditionPart()
        {
            // Once a management unit is chosen, focus moves to the next step: the term combo when
            // business units are not managed, otherwise the business-unit part of the code
            // setting.
            if (this.LabeledCodeSettingMgrBu.SelectedMgr != null)
            {
                // 事業管理モードでなければ決算期数コンボボックスの方へ
                if (m_Controller.ConditionData.Comp.BuManageMode == BuManageMode.NotManage)
                {
                    this.ComboBoxNumber.Focus();
                    this.ComboBoxNumber.Select();
                }
                else
                {
                    this.LabeledCodeSettingMgrBu.SetFocus(CodeSetTypeEnum.Bu);
                }
            }
            else
            {
                this.LabeledCodeSettingMgrBu.Focus();
                this.LabeledCodeSettingMgrBu.Select();
            }
        }

        #endregion

        #region フォームライフサイクル

        /// <summary>
        /// フォームのロード前の処理を行う。
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            // When the controller fails to load, the form closes before the grid and the controls
            // are built; the designer skips this check.
            if (!DesignMode && !m_Controller.Load())
            {
                this.Close();
                return;
            }

            // 仕訳区分の初期表示設定
            this.JournalClass = m_JournalClass;

            // The profile is loaded after the journal class is applied and before the controls
            // that depend on it are set up.
            m_Controller.LoadProfile();

            InitializeControls();

            // While masters load in the background, the commands stay disabled until
            // NotifyStartingAsyncMaster enables them.
            if (m_Controller.UseStartingAsyncMaster)
            {
                this.UseStartupStatus = true;
                MainCommandManager.Enabled = false;
            }

            // The first grid build has an opening-balance column but no month columns, because the
            // combo box has no term selected yet; the custom-row setup returns early for the same
            // reason.
            this.InitializeTreeTableCore(true, false);
            base.OnLoad(e);
        }

        /// <summary>
        /// フォームの表示前の処理を行う。
        /// </summary>
        protected override void OnShown(EventArgs e)
        {
            AccLog.Lap("N150MainForm.OnShown() 開始");
            base.OnShown(e);
            // With deferred masters, OnShown only raises the flag, and NotifyStartingAsyncMaster
            // does the condition setup later.
            if (m_Controller.UseStartingAsyncMaster)
            {
                m_DoneOnShown = true;
            }
            else
            {
                LoadOnShowEditCondition();
            }
            AccLog.Lap("N150MainForm.OnShown() 終了");
        }

        /// <summary>OnShown時点の起動時可能有効化対象の制御を行う。</summary>
        private void LoadOnShowEditCondition()
        {
            // When FormShown fails, Close is requested and the combo box is not filled.
            if (m_Controller.FormShown() == false)
            {
                // A false result from FormShown closes the form, and the combo box is left
                // unfilled.
                this.Close();
                return;
            }
            // The term list is filled only after FormShown succeeds, because it reads the
            // controller's past-term data.
            InitComboBoxNumberItems();
        }

        /// <summary>OnShownよりも後に行われる、保留優先マスター非同期処理が終わった際に呼び出される。</summary>
        public void NotifyStartingAsyncMaster()
        {
            AccLog.Lap("N150MainForm.NotifyStartingAsyncMaster() 開始");

            //OnShown()が終わるまで待機する
            while (!m_DoneOnShown)
            {
                // This blocks the calling thread, polling every 100 ms, until OnShown has set the
                // flag; the UI work is then posted to the form.
                Thread.Sleep(100);
            }

            // Everything below runs on the UI thread, in this order: commands enabled, queued
            // master actions run, combo box filled, waiting controls enabled, then focus set.
            BeginInvoke((Action)(() =>
            {
                this.UseStartupStatus = false;
                CommandManager.Enabled = true;

                //起動可否が"保留優先"のマスター対応処理
                m_MasterCompletedAcionList.ForEach(action => { action.Invoke(); });

                // This runs after the queued actions so that the code setting is bound before
                // FormShown runs and the terms are read.
                LoadOnShowEditCondition();

                // Controls disabled while loading are enabled again only if they are visible, so
                // hidden controls stay disabled.
                m_AsyncEnableControls.ForEach(
                    ctrl =>
                    {
                        // 表示されている場合のみ有効化
                        if (ctrl.Visible)
                        {
                            ctrl.Enabled = true;
                        }
                    });

                FocusConditionPart();
            }));
            AccLog.Lap("N150MainForm.NotifyStartingAsyncMaster() 終了");
        }

        /// <summary>
        /// 起動時可能の"保留優先"の処理の場合は、OnShown()より後に行う処理とする様にする。
        /// </summary>
        /// <param name="action">行う処理</param>
        protected void MasterCompletedAcion(Action action)
        {
            // With deferred masters the action is queued until the masters are ready; otherwise it
            // runs at once.
            if (m_Controller.UseStartingAsyncMaster)
            {
                m_MasterCompletedAcionList.Add(action);
            }
            else
            {
                action.Invoke();
            }
        }

        /// <summary>
        /// AccControlで抽象化していないControl用
        /// </summary>
        protected void BindDataToAccControl<T>(T targetControl) where T : Control, TORMETO.Acc.ClCommon.IAccDataBinding
        {
            // The binding to the control is wrapped in an action so that it can wait for deferred
            // master loading like the other startup work.
            Action targetAcion = () =>
                {
                    targetControl.BindData(DataBindingDirection.ToControl);
                };
            MasterCompletedAcion(targetAcion);
        }

        /// <summary>
        /// フォームが終了する前に入力中のデータを保存する。
        /// </summary>
        /// <param name="e"></param>
        protected override void OnClosing(CancelEventArgs e)
        {
            // When a money cell is being edited, it is saved before closing; a failed save cancels
            // the close and keeps the edit on screen.
            base.OnClosing(e);

            // 入力中だったらまず保存させる
            if (this.TreeTable.IsInputEnabled && CellNames.IsEditMoneyCellName((TreeTable.InputName)))
            {
                // Save returns false when validation or the controller save fails, and the close
                // is then cancelled.
                if (!Save())
                {
                    e.Cancel = true; // 保存失敗したら閉じさせない
                    return;
                }
            }

            // The controller gets the last say and can also cancel the close.
            if (!m_Controller.Closing())
            {
                e.Cancel = true;
            }
        }

        /// <summary>
        /// フォームが閉じられた後に画面配置情報のプロファイルを保存する。
        /// </summary>
        /// <param name="e"></param>
        protected override void OnClosed(EventArgs e)
        {
            base.OnClosed(e);

            // The profile is saved only after the form has really closed, not when a close is
            // cancelled.
            m_Controller.SaveProfile();
        }

        /// <summary>
        /// ESCキー押下時は集計を中断する。
        /// </summary>
        /// <param name="e"></param>
        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);

            // ESCは集計中断
            if (e.KeyData == Keys.Escape)
            {
                // ESC asks the controller to cancel the view; the Cleared or Completed path then
                // updates the status.
                m_Controller.CancelView();
            }
        }
        /// <summary>
        /// コード入力項目設定を初期化する。
        /// </summary>
        private void InitCodeSettingMgrBu()
        {
            LabeledCodeSettingMgrBu.ClientProcess = m_Controller.ClientInfo;
            LabeledCodeSettingMgrBu.MessageCaption = m_Controller.Caption;
            LabeledCodeSettingMgrBu.ProgramName = m_Controller.Caption;
            // The controller's predicates decide which management units and business units the
            // setting lists; blank choices are refused for both.
            LabeledCodeSettingMgrBu.PredicateMgr = new Predicate<BEMgr>(m_Controller.FilterMgr);
            LabeledCodeSettingMgrBu.PredicateBu = new Predicate<BEBu>(m_Controller.FilterBu);
            LabeledCodeSettingMgrBu.AllowMgrNoSpecify = false;
            LabeledCodeSettingMgrBu.AllowBuNoSpecify = false;

            // Without business-unit management only a management unit can be picked, and the label
            // drops the business-unit term.
            if (m_Controller.ConditionData.Comp.BuManageMode == BuManageMode.NotManage)
            {
                LabeledCodeSettingMgrBu.CodeSetPattern = CodeSetPattern.Mgr;
                LabeledCodeSettingMgrBu.LabelText = string.Format("{0}(&M)", TermTool.会計区分);
            }
            else
            {
                LabeledCodeSettingMgrBu.CodeSetPattern = CodeSetPattern.MgrBu;
                LabeledCodeSettingMgrBu.LabelText = string.Format("{0}／{1}(&M)", TermTool.会計区分, TermTool.事業_区分抜き);
            }
            // The binding entity is set before the deferred BindData, so data goes from the
            // controller's condition into the control.
            LabeledCodeSettingMgrBu.BindingEntity = m_Controller.Condition;

            // With deferred masters this binding waits in m_MasterCompletedAcionList.
            this.BindDataToAccControl(this.LabeledCodeSettingMgrBu);
        }

        /// <summary>
        /// 決算期数コンボボックスの配置を初期化する。
        /// </summary>
        private void InitComboBoxNumberItems()
        {
            // The items are rebuilt from scratch on each call, including after the past-term
            // settings are edited.
            this.ComboBoxNumber.Items.Clear();

            List<YearBefore> yearBeforeArray = new List<YearBefore>()
            {
                YearBefore.One,
                YearBefore.Two,
                YearBefore.Three,
                YearBefore.Four
            };

            // The current term number limits how far back the list may reach, because a term
            // number below 1 is not offered.
            int currentCompTermNumber = m_Controller.XComp.Comp.Number;

            // Example: with current term number 3, i=0 gives 3-0-1=2, which is added; i=1 gives 1,
            // which is added; i=2 gives 0, which stops the loop. The list holds at most two items
            // even when four past terms exist, and fewer when a term is missing or has no start
            // date.
            for (int i = 0; i < MaxComboBoxNumberCount; i++)
            {
                BEPastCompTerm targetTerm = m_Controller.GetTargetPastCompTerm(yearBeforeArray[i]);

                // 過年度会計期間マスタに対象年度が存在しないか，新会計期間開始日が未設定ならば，それ以降の決算期は存在しない
                if ((targetTerm == null) || (targetTerm.StartDate == IntDate.Empty))
                {
                    break;
                }

                // 過年度会計期間マスタに対象年度が存在していても，決算期数が1未満になる場合は対象外とする
                if (currentCompTermNumber - i - 1 <= 0)
                {
                    break;
                }

                YearNumberInfo info = new YearNumberInfo()
                {
                    YearBefore = yearBeforeArray[i],
                    CurrentTermNumber = currentCompTermNumber
                };
                ComboBoxNumber.Items.Add(info);
            }

            // The nearest past term is preselected; with no items SelectedIndex stays -1, which
            // RetrieveCondition reports as an error.
            if (this.ComboBoxNumber.Items.Count > 0)
            {
                this.ComboBoxNumber.SelectedIndex = 0;
            }

            //保留優先マスターの非同期処理が終わるまでは無効化しておく。
            if (m_Controller.UseStartingAsyncMaster && !m_DoneOnShown)
            {
                // The combo box stays disabled while masters are pending and is listed for
                // NotifyStartingAsyncMaster to enable again.
                ComboBoxNumber.Enabled = false;
                m_AsyncEnableControls.Add(ComboBoxNumber);
            }
        }

        /// <summary>
        /// 表示用のコントロールの初期化処理を行う。
        /// </summary>
        private void InitializeControls()
        {
            // The code setting must be set up first, because the panel height below depends on the
            // layout that follows from its pattern.
            this.InitCodeSettingMgrBu();

            // 画面左下の仕訳区分表示制御
            SetCalcInfo(-1);
            // 会計区分／事業／決算期数の項目設定の初期化
            LabelDummy.Visible = !m_Controller.UseBu;

            // The panel height is the flow panel's auto-sized height plus the last calculate-info
            // row and a margin of 6 pixels.
            this.PanelCondition.Height = this.FlowLayoutPanel.Height + this.CalculateInfo.LastRowHeight + 6;
        }

        /// <summary>
        /// グリッドの初期化を行う
        /// </summary>
        private void InitializeTreeTable()
        {
            // 条件指定部に値を反映後グリッドを初期化する
            this.LabeledCodeSettingMgrBu.BindData(DataBindingDirection.ToEntity);

            // The condition control's values are written into the entity before the grid is
            // rebuilt with month columns for the selected term.
            InitializeTreeTableCore(true, true);
        }

        /// <summary>
        /// グリッドの初期化中コアロジック
        /// 条件指定項目の初期化後以降の初期化処理を行う
        /// </summary>
        private void InitializeTreeTableCore(bool createBeginningZan, bool createMonthly)
        {
            // The base step runs first because it sets IndentWidth to 1, which the width formulas
            // in the following steps use.
            InitializeTreeTableBase();
             
            InitializeTreeTableHeader(createBeginningZan, createMonthly);

            InitializeTreeTableBody(createBeginningZan, createMonthly);

            InitializeTreeTableFooter(createBeginningZan, createMonthly);

            InitializeTreeTableCustomRows();

            // コードセル、科目名セルを固定する
            TreeTable.FixBeginColumnCount = 2;

            // UpdateTable runs once, after every column, footer and custom row is in place; two
            // leading columns, code and name, are frozen.
            TreeTable.UpdateTable();
        }

        /// <summary>
        /// グリッドの初期化中 基礎部分を初期化する
        /// </summary>
        private void InitializeTreeTableBase()
        {
            // The footer uses the normal colours for both plain and alternate rows, so it does not
            // alternate like the body.
            this.TreeTable.BodyColumns.DefaultStyle.ForeColor = DefaultLabelStyle.TableRowForeColor;
            this.TreeTable.BodyColumns.DefaultStyle.BackColor = DefaultLabelStyle.TableRowBackColor;
            this.TreeTable.BodyColumns.DefaultAltStyle.ForeColor = DefaultLabelStyle.TableRowAltForeColor;
            this.TreeTable.BodyColumns.DefaultAltStyle.BackColor = DefaultLabelStyle.TableRowAltBackColor;
            this.TreeTable.FootColumns.DefaultStyle.ForeColor = DefaultLabelStyle.TableRowForeColor;
            this.TreeTable.FootColumns.DefaultStyle.BackColor = DefaultLabelStyle.TableRowBackColor;
            this.TreeTable.FootColumns.DefaultAltStyle.ForeColor = DefaultLabelStyle.TableRowForeColor;
            this.TreeTable.FootColumns.DefaultAltStyle.BackColor = DefaultLabelStyle.TableRowBackColor;

            // 項目の階層表示時のインデント幅を指定
            TreeTable.IndentWidth = 1;
        }

        /// <summary>
        /// グリッドの初期化中 ヘッダ部分を初期化する
        /// </summary>
        private void InitializeTreeTableHeader(bool createBeginningZan, bool createMonthly)
        {
            // Header, body and footer add the same month columns, skipping months whose State is
            // false, so that the column indexes stay aligned across all three.
            this.TreeTable.HeadColumns.Clear();

            // グリッドに追加するカラム
            TormetoColumn addColumn = null;
            // ヘッダ文字カラム(スタイル参照用)
            TormetoCell headerColumn = null;

            // The sub-code length is the longer of the two, so one column holds either kind of
            // code.
            short kmkLen, hojoLen, shoLen;
            kmkLen = m_Controller.XComp.Comp.KmkCodeLength;
            hojoLen = Math.Max(m_Controller.XComp.Comp.HojoCodeLength, m_Controller.XComp.Comp.CyuCodeLength);
            shoLen = m_Controller.XComp.Comp.ShoCodeLength;

            // カラムの表示幅を計算する(列幅は文字幅指定のため実際の列幅にすると小さくなってしまうのでここで調整する)
            float minWidth;
            // Each tree level adds one indent width. Example, with indent 1 and code lengths 5, 6
            // and 4: 5+2=7, then max(7, 3+6)=9, then max(9, 4+4)=9, plus 2 gives 11, so the code
            // column is 15 wide.
            minWidth = kmkLen + (this.TreeTable.IndentWidth * 2);
            minWidth = Math.Max(minWidth, ((this.TreeTable.IndentWidth * 3) + hojoLen));
            minWidth = Math.Max(minWidth, ((this.TreeTable.IndentWidth * 4) + shoLen));
            minWidth += 2;

            //------------------------------------
            // 列ごとの表示タイトル
            //------------------------------------
            // 列:コードヘッダ部
            addColumn = new TormetoColumn("CodeColumn", minWidth + 4);
            addColumn.Style = new TormetoColumnStyle(DefaultLabelStyle.ReportTitleForeColor, DefaultLabelStyle.TitleAltBackColor1, BorderStyle.Fixed3D);
            addColumn.Cells.Add(this.CreateCaptionCell("コード"));
            this.TreeTable.HeadColumns.Add(addColumn);

            // 列:科目名ヘッダ部
            addColumn = new TormetoColumn("NameColumn", 26);
            addColumn.Style = new TormetoColumnStyle(DefaultLabelStyle.ReportTitleForeColor, DefaultLabelStyle.TitleAltBackColor1, BorderStyle.Fixed3D);
            headerColumn = this.CreateCaptionCell("科 目 名");
            addColumn.Cells.Add(headerColumn);
            this.TreeTable.HeadColumns.Add(addColumn);

            // The opening-balance column is optional; custom rows still refer to
            // "BeginningBalanceColumn" by name.
            if (createBeginningZan)
            {
                // 列:期首残高ヘッダ部
                addColumn = new TormetoColumn("BeginningBalanceColumn", 18);
                addColumn.Style = new TormetoColumnStyle(DefaultLabelStyle.ReportTitleForeColor, DefaultLabelStyle.TitleAltBackColor1, BorderStyle.Fixed3D);
                addColumn.Cells.Add(this.CreateCaptionCell("期首残高"));
                this.TreeTable.HeadColumns.Add(addColumn);
            }

            if (createMonthly)
            {
                // The cast assumes that a term is selected; callers pass createMonthly true only
                // after RetrieveCondition has checked SelectedIndex.
                YearNumberInfo info = (YearNumberInfo)this.ComboBoxNumber.SelectedItem;
                // グリッドヘッダ 月別
                m_Controller.GetTargetPastCompTerm(info.YearBefore).PastMonthRangeList.ForEach(monthRange =>
                {
                    // Months with State false get no column, so a term can show fewer than twelve
                    // months.
                    if (!monthRange.State) { return; }

                    addColumn = new TormetoColumn(ColumnNames.GetMonthlyColumnName(monthRange.Month), 18);
                    addColumn.Style = new TormetoColumnStyle(DefaultLabelStyle.ReportTitleForeColor, DefaultLabelStyle.TitleAltBackColor1, BorderStyle.Fixed3D);
                    addColumn.Cells.Add(CreateCaptionCell(string.Format("{0}月度", StringTool.ToZenkakuKana(monthRange.Month.ToString()))));
                    this.TreeTable.HeadColumns.Add(addColumn);
                });
            }

            // 列:ダミー
            addColumn = new TormetoColumn("Dummy", 0F);
            // The zero-width, resizable last column absorbs spare width; the click and selection
            // code treats the last column index as outside the money area.
            addColumn.Style = new TormetoColumnStyle(DefaultLabelStyle.ReportTitleForeColor, DefaultLabelStyle.TitleAltBackColor1, BorderStyle.Fixed3D);
            addColumn.CanResize = true;
            headerColumn = this.CreateCaptionCell(string.Empty);
            headerColumn.CanResize = true;
            headerColumn.EditMode = false;
            addColumn.Cells.Add(headerColumn);
            this.TreeTable.HeadColumns.Add(addColumn);
        }

        /// <summary>
        /// グリッドの初期化中 ボディ部分を初期化する
        /// </summary>
        private void InitializeTreeTableBody(bool createBeginningZan, bool createMonthly)
        {
            // The body column names repeat the header names, and cell names such as "KmkCodeCell"
            // are the keys used by the event handlers.
            this.TreeTable.BodyColumns.Clear();

            // グリッドに追加するカラム
            TormetoColumn addColumn = null;
            TormetoCell addCell = null;

            short kmkLen, hojoLen, shoLen;
            kmkLen = m_Controller.XComp.Comp.KmkCodeLength;
            hojoLen = Math.Max(m_Controller.XComp.Comp.HojoCodeLength, m_Controller.XComp.Comp.CyuCodeLength);
            shoLen = m_Controller.XComp.Comp.ShoCodeLength;

            // カラムの表示幅を計算する(列幅は文字幅指定のため実際の列幅にすると小さくなってしまうのでここで調整する)
            float minWidth;
            minWidth = kmkLen + (this.TreeTable.IndentWidth * 2);
            minWidth = Math.Max(minWidth, ((this.TreeTable.IndentWidth * 3) + hojoLen));
            minWidth = Math.Max(minWidth, ((this.TreeTable.IndentWidth * 4) + shoLen));
            minWidth += 2;

            //------------------------------------
            // 科目のみの行
            //------------------------------------
            // 列:科目コード
            addColumn = new TormetoColumn("CodeColumn", minWidth + 4);
            //着色はカスタムローで制御
            addCell = new TormetoCell("KmkCodeCell", CellType.TextBox);
            // LimitLength follows the company's account code length, so longer input is refused by
            // the cell.
            addCell.TextHeight = 1;
            addCell.LimitLength = kmkLen;
            addCell.AllowTextFlags = AllowTextFlags.MultiByteRange | AllowTextFlags.Ascii | AllowTextFlags.HalfKatakana;
            addCell.FilterTextFlags = AllowTextFlags.Space;                 // 入力フィルタ
            // Space characters are filtered and also denied, so a code can never contain a blank.
            addCell.DenyChars = new char[] { ' ' };    // 禁則文字
            addCell.TrimStartMode = false;
            addCell.TrimEndMode = false;
            addCell.CellStyle.Alignment = StringAlignment.Near;
            addCell.EditMode = true;
            addCell.TabStop = false;
            // Locked rows show the mask text from OutputDefine, built for this company's account
            // code format.
            addCell.CellStyle.LockText = OutputDefine.LockString_KmkCode(m_Controller.XComp.Comp);
            // The partner names chain from the account code to the sub-code cell and then to the
            // sub-sub-code cell that the custom rows place in the same CodeColumn.
            addCell.Partner = "HojoCodeCell";
            addColumn.Cells.Add(addCell);
            this.TreeTable.BodyColumns.Add(addColumn);

            // 列:科目名
            addColumn = new TormetoColumn("NameColumn", 26);
            //着色はカスタムローで制御
            addCell = new TormetoCell("KmkNameCell", CellType.TextBox);
            addCell.TextHeight = 1;
            // The name cell's partner is the opening-balance cell.
            addCell.Partner = "BeginningBalanceCell";
            addColumn.Cells.Add(addCell);
            this.TreeTable.BodyColumns.Add(addColumn);

            if (createBeginningZan)
            {
                // 列:期首残高
                addColumn = new TormetoColumn("BeginningBalanceColumn", 18);
                // Money cells share one factory, so body and footer use the same width, limits and
                // mask.
                addCell = CreateMoneyCell("BeginningBalanceCell");
                addCell.EditMode = true;
                addColumn.Cells.Add(addCell);
                this.TreeTable.BodyColumns.Add(addColumn);
            }

            if (createMonthly)
            {
                // Month cell names come from CellNames.GetCellName(month); IsEditMoneyCellName and
                // GetMonthForCellName must accept these same names.
                YearNumberInfo info = (YearNumberInfo)this.ComboBoxNumber.SelectedItem;
                m_Controller.GetTargetPastCompTerm(info.YearBefore).PastMonthRangeList.ForEach(monthRange =>
                {
                    if (!monthRange.State) { return; }

                    addColumn = new TormetoColumn(ColumnNames.GetMonthlyColumnName(monthRange.Month), 18);
                    addCell = CreateMoneyCell(CellNames.GetCellName(monthRange.Month));
                    addCell.EditMode = true;
                    addColumn.Cells.Add(addCell);
                    this.TreeTable.BodyColumns.Add(addColumn);
                });
            }

            // 列:ダミー
            addColumn = new TormetoColumn("Dummy", 0F);
            addColumn.CanResize = true;
            // A label cell with empty fixed text keeps the filler column from showing any value.
            addCell = new TormetoCell("DummyDummyCell", CellType.Label);
            addCell.CellStyle.FixText = string.Empty;
            addCell.CanResize = true;
            addCell.EditMode = false;
            addColumn.Cells.Add(addCell);
            this.TreeTable.BodyColumns.Add(addColumn);
        }

        /// <summary>
        /// グリッドの初期化中 フッタ部分を初期化する
        /// </summary>
        private void InitializeTreeTableFooter(bool createBeginningZan, bool createMonthly)
        {
            // The footer has no separate code and name columns; a single caption column spans both
            // widths.
            this.TreeTable.FootColumns.Clear();

            // グリッドに追加するカラム
            TormetoColumn addColumn = null;
            TormetoCell addCell = null;

            short kmkLen, hojoLen, shoLen;
            kmkLen = m_Controller.XComp.Comp.KmkCodeLength;
            hojoLen = Math.Max(m_Controller.XComp.Comp.HojoCodeLength, m_Controller.XComp.Comp.CyuCodeLength);
            shoLen = m_Controller.XComp.Comp.ShoCodeLength;

            // カラムの表示幅を計算する(列幅は文字幅指定のため実際の列幅にすると小さくなってしまうのでここで調整する)
            float minWidth;
            minWidth = kmkLen + (this.TreeTable.IndentWidth * 2);
            minWidth = Math.Max(minWidth, ((this.TreeTable.IndentWidth * 3) + hojoLen));
            minWidth = Math.Max(minWidth, ((this.TreeTable.IndentWidth * 4) + shoLen));
            minWidth += 2;

            //------------------------------------
            // 列ごとのタイトル
            //------------------------------------
            // 列:コードヘッダ部
            addColumn = new TormetoColumn("DifferenceCaptionColumn", minWidth + 4 + 26);
            // The width adds the code column (minWidth+4) and the name column (26), so the money
            // columns below line up with the body. In the earlier example it is 15+26=41.
            addColumn.Style = new TormetoColumnStyle(DefaultLabelStyle.ReportTitleForeColor, DefaultLabelStyle.TitleAltBackColor1, BorderStyle.Fixed3D);
            addCell = this.CreateCaptionCell("差額(借方 - 貸方)");
            addColumn.Cells.Add(addCell);
            this.TreeTable.FootColumns.Add(addColumn);

            if (createBeginningZan)
            {
                // 列:期首残高
                addColumn = new TormetoColumn("BeginningBalanceColumn", 18);
                // The gradient is turned on for each footer money column.
                addColumn.Gradient = GradientEnabled.On;
                addCell = CreateMoneyCell("BeginningBalanceCell");
                addColumn.Cells.Add(addCell);
                this.TreeTable.FootColumns.Add(addColumn);
            }

            if (createMonthly)
            {
                YearNumberInfo info = (YearNumberInfo)this.ComboBoxNumber.SelectedItem;
                m_Controller.GetTargetPastCompTerm(info.YearBefore).PastMonthRangeList.ForEach(monthRange =>
                {
                    if (!monthRange.State) { return; }

                    addColumn = new TormetoColumn(ColumnNames.GetMonthlyColumnName(monthRange.Month), 18);
                    addColumn.Gradient = GradientEnabled.On;
                    addCell = CreateMoneyCell(CellNames.GetCellName(monthRange.Month));
                    addColumn.Cells.Add(addCell);
                    this.TreeTable.FootColumns.Add(addColumn);
                });
            }

            // 列:ダミー
            addColumn = new TormetoColumn("Dummy", 0F);
            // This Dummy column gets no cell; DrawFotter and SetFooterRow skip it by name.
            addColumn.Gradient = GradientEnabled.On;
            addColumn.CanResize = true;
            addCell.EditMode = false;
            this.TreeTable.FootColumns.Add(addColumn);
        }

        /// <summary>
        /// グリッドの初期化中 カスタムローを初期化する
        /// </summary>
        private void InitializeTreeTableCustomRows()
        {
            // The custom rows refer to the selected term's months, so they can only be built once
            // a term exists.
            this.TreeTable.CustomRows.Clear();

            // 決算期数コンボボックスの項目が存在していない(表示月の過年度会計期間が存在していない)場合は何もしない
            if (ComboBoxNumber.SelectedItem == null) { return; }

            // The term looked up here must be the same one the header and body used, or the month
            // cell names would not match.
            YearNumberInfo info = (YearNumberInfo)this.ComboBoxNumber.SelectedItem;
            BEPastCompTerm targetTerm = m_Controller.GetTargetPastCompTerm(info.YearBefore);

            //------------------------------------
            // 補助行・コード列
            //------------------------------------
            // 列:補助コード
            AccCustomColumn hojoCustomColumn = new AccCustomColumn("CodeColumn");
            TormetoCell hojoCell = new TormetoCell("HojoCodeCell", CellType.TextBox);
            hojoCell.TextHeight = 1;
            // The sub-code cell uses the same maximum length as the code column width calculation.
            hojoCell.LimitLength = Math.Max(m_Controller.XComp.Comp.HojoCodeLength, m_Controller.XComp.Comp.CyuCodeLength);
            hojoCell.AllowTextFlags = AllowTextFlags.Space;
            hojoCell.DenyChars = new char[] { ' ' };
            hojoCell.TrimStartMode = false;
            hojoCell.TrimEndMode = false;
            hojoCell.CellStyle.Alignment = StringAlignment.Near;
            hojoCell.EditMode = true;
            hojoCell.TabStop = false;
            // The lock mask follows whichever sub-code kind is longer, to match the cell's
            // LimitLength.
            hojoCell.CellStyle.LockText =
                (m_Controller.XComp.Comp.HojoCodeLength < m_Controller.XComp.Comp.CyuCodeLength)
                ? OutputDefine.LockString_CyuCode(m_Controller.XComp.Comp) : OutputDefine.LockString_HojoCode(m_Controller.XComp.Comp);
            hojoCell.Partner = "ShoCodeCell";
            hojoCustomColumn.Cells.Add(hojoCell);

            //------------------------------------
            // 小行・コード列
            //------------------------------------
            // 列:小コード
            AccCustomColumn shoCustomColumn = new AccCustomColumn("CodeColumn");
            TormetoCell shoCell = new TormetoCell("ShoCodeCell", CellType.TextBox);
            shoCell.TextHeight = 1;
            shoCell.LimitLength = m_Controller.XComp.Comp.ShoCodeLength;
            shoCell.AllowTextFlags = AllowTextFlags.Space;
            shoCell.DenyChars = new char[] { ' ' };
            shoCell.TrimStartMode = false;
            shoCell.TrimEndMode = false;
            shoCell.CellStyle.Alignment = StringAlignment.Near;
            shoCell.EditMode = true;
            shoCell.TabStop = false;
            shoCell.CellStyle.LockText = OutputDefine.LockString_ShoCode(m_Controller.XComp.Comp);
            shoCustomColumn.Cells.Add(shoCell);

            //------------------------------------
            // 共通／科目グループ行
            //------------------------------------
            AccCustomRow customRow = null;

            // 科目グループ行
            customRow = new AccCustomRow("KmkGroupRow");
            // Group rows have their own text colour on both the plain and alternate background,
            // and no cell in them can be edited.
            customRow.Style = new TormetoColumnStyle(Acc.ClCommon.AccColors.TableColors.KmkGroupForeColor, DefaultLabelStyle.TableRowBackColor);
            customRow.AltStyle = new TormetoColumnStyle(Acc.ClCommon.AccColors.TableColors.KmkGroupForeColor, DefaultLabelStyle.TableRowAltBackColor);
            customRow.AllNotEdit = true;
            this.TreeTable.CustomRows.Add(customRow);


            // 補助行
            customRow = new AccCustomRow("HojoRow");
            // The sub-code and sub-sub-code rows replace the cell in CodeColumn with their own
            // code cell; the money columns stay as defined in the body.
            customRow.CustomColumns.Add(hojoCustomColumn);
            TreeTable.CustomRows.Add(customRow);

            // 小行
            customRow = new AccCustomRow("ShoRow");
            customRow.CustomColumns.Add(shoCustomColumn);
            TreeTable.CustomRows.Add(customRow);

            // 補助コード列の表示幅調整用。
            customRow = new AccCustomRow("HeadLineRow");
            // Not editable; it lists the code, opening-balance and month columns, and per the
            // existing comment it is used to adjust the sub-code column width.
            customRow.AllNotEdit = true;
            customRow.CustomColumns.Add(new AccCustomColumn("CodeColumn"));
            customRow.CustomColumns.Add(new AccCustomColumn("BeginningBalanceColumn"));
            // The same month filter as in the column setup is applied, so the listed columns
            // exist.
            targetTerm.PastMonthRangeList.ForEach(monthRange =>
            {
                if (!monthRange.State) { return; }

                customRow.CustomColumns.Add(new AccCustomColumn(ColumnNames.GetMonthlyColumnName(monthRange.Month)));
            });
            TreeTable.CustomRows.Add(customRow);

            // 科目行(合計)
            customRow = new AccCustomRow("CalculateRow");
            // Total rows cannot be edited; GotCellFocus, SetCalcInfo and the frame handlers also
            // skip rows with this name.
            customRow.AllNotEdit = true;
            customRow.CustomColumns.Add(new AccCustomColumn("CodeColumn"));
            this.TreeTable.CustomRows.Add(customRow);

            //------------------------------------
            // 科目行
            //------------------------------------
            // 科目[期首残高編集不可]行
            customRow = new AccCustomRow("CanNotEditBeginningBalanceRow");
            // This row lists only the opening-balance cell in ModeChangeCellNames.
            customRow.ModeChangeCellNames.Add("BeginningBalanceCell");
            TreeTable.CustomRows.Add(customRow);

            // 科目[日付編集不可]行
            customRow = new AccCustomRow("CanNotEditMonthRow");
            // This row lists every shown month cell in ModeChangeCellNames, leaving the opening
            // balance out.
            targetTerm.PastMonthRangeList.ForEach(monthRange =>
            {
                if (!monthRange.State) { return; }

                customRow.ModeChangeCellNames.Add(CellNames.GetCellName(monthRange.Month));
            });
            TreeTable.CustomRows.Add(customRow);

            //------------------------------------
            // 補助行
            //------------------------------------
            // 補助［期首残高編集不可，アジャスト系設定無効］行
            customRow = new AccCustomRow("CanNotEditBeginningBalanceHojoRow");
            customRow.ModeChangeCellNames.Add("BeginningBalanceCell");
            // The sub-code and sub-sub-code variants below repeat the same lists and add their own
            // code column.
            customRow.CustomColumns.Add(hojoCustomColumn);
            TreeTable.CustomRows.Add(customRow);

            // 補助［日付編集不可，アジャスト系設定無効］行
            customRow = new AccCustomRow("CanNotEditMonthHojoRow");
            targetTerm.PastMonthRangeList.ForEach(monthRange =>
            {
                if (!monthRange.State) { return; }

                customRow.ModeChangeCellNames.Add(CellNames.GetCellName(monthRange.Month));
            });
            customRow.CustomColumns.Add(hojoCustomColumn);
            TreeTable.CustomRows.Add(customRow);

            //------------------------------------
            // 小行
            //------------------------------------
            // 小［期首残高編集不可，アジャスト系設定無効］行
            customRow = new AccCustomRow("CanNotEditBeginningBalanceShoRow");
            customRow.ModeChangeCellNames.Add("BeginningBalanceCell");
            customRow.CustomColumns.Add(shoCustomColumn);
            TreeTable.CustomRows.Add(customRow);

            // 小［日付編集不可，アジャスト系設定無効］行
            customRow = new AccCustomRow("CanNotEditMonthShoRow");
            targetTerm.PastMonthRangeList.ForEach(monthRange =>
            {
                if (!monthRange.State) { return; }

                customRow.ModeChangeCellNames.Add(CellNames.GetCellName(monthRange.Month));
            });
            customRow.CustomColumns.Add(shoCustomColumn);
            TreeTable.CustomRows.Add(customRow);

            //------------------------------------
            // 固定行
            //------------------------------------
            // 科目[固定行]行
            customRow = new AccCustomRow("FixRow");
            // Fixed rows cannot be edited at all; Jump moves only the input frame onto them
            // instead of setting cell focus.
            customRow.AllNotEdit = true;
            TreeTable.CustomRows.Add(customRow);

            // 補助［固定行，アジャスト系設定無効］行
            customRow = new AccCustomRow("FixHojoRow");
            customRow.AllNotEdit = true;
            customRow.CustomColumns.Add(hojoCustomColumn);
            TreeTable.CustomRows.Add(customRow);

            // 小［固定行，アジャスト系設定無効］行
            customRow = new AccCustomRow("FixShoRow");
            customRow.AllNotEdit = true;
            customRow.CustomColumns.Add(shoCustomColumn);
            TreeTable.CustomRows.Add(customRow);
        }

        /// <summary>
        /// 見出し行用のセルを生成する
        /// </summary>
        /// <param name="fixText"></param>
        /// <returns></returns>
        private TormetoCell CreateCaptionCell(string fixText)
        {
            // Caption cells have no name, so cell-name lookups and the money-cell checks never
            // match them.
            return new TormetoCell(string.Empty, CellType.Label)
            {
                CellStyle =
                {
                    Alignment = StringAlignment.Center,
                    LineAlignment = StringAlignment.Center,
                    FixText = fixText,
                    Border = BorderStyle.Fixed3D,
                    BorderSide = CellBorderSide.Bottom | CellBorderSide.Right
                }
            };
        }

        /// <summary>
        /// 月ごとの金額を入力するセルを生成する
        /// </summary>
        private TormetoCell CreateMoneyCell(string cellName)
        {
            // The same money cell is used in the body and the footer.
            TormetoCell retVal = new TormetoCell(cellName, CellType.MoneyBox);

            // 表示文字幅
            retVal.TextHeight = 1;
            retVal.TextWidth = 18;

            // 金額表示・入力用セル修正
            retVal.FormatComma = true;
            retVal.CellStyle.Alignment = StringAlignment.Far;
            retVal.CellStyle.LineAlignment = StringAlignment.Center;
            // Twelve digits are allowed, one fewer for negatives, and locked cells show a mask in
            // digit groups instead of the amount.
            retVal.LimitLength = 12;
            retVal.MinusLimitLength = 11;
            retVal.CellStyle.LockText = "***,***,***,***";
            retVal.AllowMinus = true;

            return retVal;
        }
        #endregion

        #region 起動とメニューモード関連メソッド

        /// <summary>
        /// 強調表示を解除する。
        /// </summary>
        private void EmphasisCancel()
        {
            // The bounds check allows for a header rebuilt since the index was stored.
            if (-1 < m_EmphasisColumnIndex && m_EmphasisColumnIndex < this.TreeTable.HeadColumns.Count)
            {
                TormetoCell target = null;
                target = this.TreeTable.HeadColumns[m_EmphasisColumnIndex].Cells[0];
                if (target != null)
                {
                    target.Style = null;
                }
            }

            m_EmphasisColumnIndex = -1;
        }

        /// <summary>
        /// 入力対象の列見出しを強調する。
        /// </summary>
        private void EmphasisInputColumnCaption()
        {
            // まず強調対象の列を探す。
            int TargetColumnIndex = 0;
            // After the loop, TargetColumnIndex is the body column holding the input cell, or
            // BodyColumns.Count when none holds it.
            for (TargetColumnIndex = 0; TargetColumnIndex < this.TreeTable.BodyColumns.Count; TargetColumnIndex++)
            {
                if (this.TreeTable.BodyColumns[TargetColumnIndex].Cells.Contains(this.TreeTable.BodyColumns.GetCell(this.TreeTable.InputName)))
                {
                    break;
                }
            }

            // The old highlight is removed even when no new column is highlighted.
            this.EmphasisCancel();

            // 見出しがコード列・科目名列を指していたら以降の処理は行わない。
            if (TargetColumnIndex < 2 || TargetColumnIndex >= this.TreeTable.HeadColumns.Count)
            {
                // Indexes 0 and 1 are the code and name columns, and an index past the header
                // means that no column was found; neither gets a highlight.
                return;
            }

            // 見出しを強調表示する。
            this.TreeTable.HeadColumns[TargetColumnIndex].Cells[0].Style = new TormetoColumnStyle(DefaultLabelStyle.TableTitleSelectionForeColor, DefaultLabelStyle.TableTitleSelectionBackColor);
            // The header column index equals the body column index, because both are built from
            // the same column list.
            m_EmphasisColumnIndex = TargetColumnIndex;
        }

        /// <summary>
        /// グリッド表示用のコードリストを作成する
        /// </summary>
        /// <returns>表示用コードリスト</returns>
        private List<string[]> CreateCodeList()
        {
            // Each entry is [position among its siblings, code text]; the position is kept as a
            // string and parsed again by CompareCodeListByCode and Jump.
            List<string[]> stringList = new List<string[]>();

            // ルートの項目ならば、ツリーデータのコレクションには科目コードが入っている。
            if (TreeTable.GetOpenTreeData(TreeTable.SelectedArea.Y).Level == 0)
            {
                // At the root the siblings are all top-level rows, so a code jump stays on the top
                // level.
                for (int i = 0; i < TreeTable.TreeItems.Count; i++)
                {
                    string[] list = new string[2];
                    list[0] = i.ToString();
                    // コードセルが未出力の科目行
                    AccCellData cellData = TreeTable.TreeItems[i].CellDatas["KmkCodeCell"];
                    // A root row with no code data, such as a group or total row, gets an empty
                    // code; Jump leaves such entries out.
                    if(cellData == null || cellData.Value == null )
                    {
                        list[1] = string.Empty;
                        stringList.Add(list);
                        continue;
                    }
                    // 科目コードが取得できた科目行
                    list[1] = cellData.Value.ToString();
                    stringList.Add(list);
                }
            }
            else
            {
                // For a child row the search covers only the rows under the same parent, so the
                // jump stays inside that account.
                AccTreeData parentTreeData = this.TreeTable.GetOpenTreeData(this.TreeTable.SelectedArea.Y).ParentData;
                for (int i = 0; i < parentTreeData.TreeItems.Count; i++)
                {
                    string[] list = new string[2];
                    list[0] = i.ToString();
                    // Each child is tried as an account, then a sub-code, then a sub-sub-code row,
                    // and the first code cell with data wins.
                    if (parentTreeData.TreeItems[i].CellDatas["KmkCodeCell"] != null)
                    {
                        list[1] = parentTreeData.TreeItems[i].CellDatas["KmkCodeCell"].Value.ToString();
                        stringList.Add(list);
                        continue;
                    }
                    if (parentTreeData.TreeItems[i].CellDatas["HojoCodeCell"] != null)
                    {
                        list[1] = parentTreeData.TreeItems[i].CellDatas["HojoCodeCell"].Value.ToString();
                        stringList.Add(list);
                        continue;
                    }
                    if (parentTreeData.TreeItems[i].CellDatas["ShoCodeCell"] != null)
                    {
                        list[1] = parentTreeData.TreeItems[i].CellDatas["ShoCodeCell"].Value.ToString();
                        stringList.Add(list);
                        continue;
                    }
                    // A child with none of the three code cells is kept with an empty code so that
                    // the positions stay complete.
                    list[1] = string.Empty;
                    stringList.Add(list);
                }
            }

            // Sorting by code lets the nearest-match search in Jump stop at the first code that is
            // not less than the target.
            stringList.Sort(new Comparison<string[]>(this.CompareCodeListByCode));

            return stringList;
        }

        /// <summary>
        /// コードリストソート用
        /// </summary>
        /// <param name="target1"></param>
        /// <param name="target2"></param>
        /// <returns></returns>
        private int CompareCodeListByCode(string[] target1, string[] target2)
        {
            // Codes compare with the database collation; equal codes keep their row order by
            // comparing the parsed positions.
            int result = StringTool.Compare(target1[1], target2[1], m_Controller.DatabaseCollationType);
            if (result == 0)
            {
                // Example: ["3","A"] and ["1","A"] tie on code, and 1 < 3, so ["1","A"] sorts
                // first.
                int target1Int = Convert.ToInt32(target1[0]);
                int target2Int = Convert.ToInt32(target2[0]);
                return target1Int.CompareTo(target2Int);
            }
            return result;
        }

        /// <summary>
        /// コード入力値にそって、コード入力項目へジャンプをする。
        /// </summary>
        /// <param name="pointY"></param>
        private void Jump(int pointY)
        {
            // 入力値と現在の値が同じ、もしくは入力値が無い場合は金額セルへ移動する。
            if (this.m_Current == this.m_Target || string.IsNullOrEmpty(m_Target))
            {
                // 科目の最初の月の金額セルにフォーカスを移す。
                AccTreeData treeData = this.TreeTable.GetOpenTreeData(pointY);
                // Only one level is climbed, so from a child row the first-month focus goes to its
                // parent's row data.
                if (treeData.Level > 0)
                {
                    treeData = treeData.ParentData;
                }
                TORMETO.Acc.BusinessEntity.BEPastZanReport row = treeData.Tag as TORMETO.Acc.BusinessEntity.BEPastZanReport;
                if (row == null) { return; }

                // Focus goes to the first month in the report row's MonthlyItem list, at the row
                // given by pointY.
                int Month = row.MonthlyItem[0].Month;
                this.TreeTable.SetCellFocus(pointY, CellNames.GetCellName(Month));
                return;
            }

            // コードが存在しない行は検索対象外として処理する。
            List<string[]> stringList = m_CodeList.FindAll(delegate(string[] val)
            {
                // Rows without a code cannot be jump targets.
                return !string.IsNullOrEmpty(val[1]);
            });

            string[] targetValues = null;

            // 存在するデータから、入力値と同じ値を持つ要素を探す。
            for (int i = 0; i < stringList.Count; i++)
            {
                // The exact, case-sensitive match is tried first.
                if (StringTool.Equals(m_Target, stringList[i][1], DatabaseCollationType.CS_AS))
                {
                    targetValues = stringList[i];
                    break;
                }
            }

            // 無い場合は、大文字小文字を区別せずに評価する。
            if (targetValues == null)
            {
                // Only when no exact match exists is a match that ignores case accepted.
                for (int i = 0; i < stringList.Count; i++)
                {
                    if (StringTool.Equals(m_Target, stringList[i][1], DatabaseCollationType.CI_AS))
                    {
                        targetValues = stringList[i];
                        break;
                    }
                }
            }

            // それでも無い場合は、入力値と非常に近い値を持つ要素を探す。
            if (targetValues == null)
            {
                for (int i = 0; i < stringList.Count; i++)
                {
                    // Example: with sorted codes "100", "200" and "300", a target of "150" picks
                    // "200", and "400" picks the last entry, "300".
                    if (StringTool.Compare(m_Target, stringList[i][1], DatabaseCollationType.CI_AS) <= 0 ||
                        i == stringList.Count - 1)
                    {
                        targetValues = stringList[i];
                        break;
                    }
                }
            }

            // 入力セルを探検する
            int resultIndex = -1;
            // The position stored in the entry is turned into a visible row index, because rows
            // hidden under closed nodes are not counted.
            if (this.TreeTable.GetOpenTreeData(pointY).Level == 0)
            {
                AccTreeData treeData = this.TreeTable.TreeItems[Convert.ToInt32(targetValues[0])];
                resultIndex = this.TreeTable.GetOpenTreeDataIndex(treeData);

                // The edited row gets its old code back before focus moves, so the typed text
                // works only as a search.
                this.TreeTable.SetCellValue(pointY, "KmkCodeCell", this.m_Current);

                // Fixed rows cannot be edited, so only the input frame is moved there; other rows
                // get focus on their code cell.
                if (treeData.CustomRowName != "FixRow")
                {
                    this.TreeTable.SetCellFocus(resultIndex, "KmkCodeCell");
                }
                else
                {
                    this.TreeTable.InputFrame = new Point(0, resultIndex);
                }
            }
            else
            {
                // For child rows the target is resolved inside the parent's items, and the row's
                // DataType decides which code cell gets its old value back and gets focus.
                AccTreeData parentTreeData = this.TreeTable.GetOpenTreeData(pointY).ParentData;
                resultIndex = this.TreeTable.GetOpenTreeDataIndex(parentTreeData.TreeItems[Convert.ToInt32(targetValues[0])]);
                AccTreeData treeData = this.TreeTable.GetOpenTreeData(resultIndex);

                TORMETO.Acc.BusinessEntity.BEPastZanReport row = treeData.Tag as TORMETO.Acc.BusinessEntity.BEPastZanReport;
                // The edited row at pointY gets its old value back in the code cell that matches
                // the target row's type.
                if (row.DataType == DataType.HojoLine)
                {
                    this.TreeTable.SetCellValue(pointY, "HojoCodeCell", this.m_Current);

                    if (treeData.CustomRowName != "FixHojoRow")
                    {
                        this.TreeTable.SetCellFocus(resultIndex, "HojoCodeCell");
                    }
                    else
                    {
                        this.TreeTable.InputFrame = new Point(0, resultIndex);
                    }
                    return;
                }
                else if (row.DataType == DataType.ShoLine)
                {
                    this.TreeTable.SetCellValue(pointY, "ShoCodeCell", this.m_Current);

                    if (treeData.CustomRowName != "FixShoRow")
                    {
                        this.TreeTable.SetCellFocus(resultIndex, "ShoCodeCell");
                    }
                    else
                    {
                        this.TreeTable.InputFrame = new Point(0, resultIndex);
                    }

                    return;
                }
                else
                {
                    this.TreeTable.SetCellValue(pointY, "KmkCodeCell", this.m_Current);

                    if (treeData.CustomRowName != "FixRow")
                    {
                        this.TreeTable.SetCellFocus(resultIndex, "KmkCodeCell");
                    }
                    else
                    {
                        this.TreeTable.InputFrame = new Point(0, resultIndex);
                    }
                    return;


                }
            }
        }
        #endregion

        #region  イベント処理・キー操作系

        #region コントロールイベント

        /// <summary>
        /// 入力行が変わったとき、ヘッダーと左下の状態表示を更新する
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="args"></param>
        private void TreeTable_EnterInputRow(object sender, InputRowEventArgs args)
        {
            int TargetIndex = args.RowIndex;

            #region 表示・入力不可状態チェック
            // The header lock message and the calculate info follow the row being entered; total
            // rows keep the previous calculate info.
            SetHeaderTextKmkInputLock(TargetIndex);

            AccTreeData treeData = this.TreeTable.GetOpenTreeData(TargetIndex);

            // The row is skipped when it is null or is a total row.
            if (treeData != null && treeData.CustomRowName != "CalculateRow")
            {
                SetCalcInfo(TargetIndex);
            }
            #endregion
        }

        /// <summary>
        /// 縦移動時に入力列が変わると、入力列の見出しを強調する
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void TreeTable_BottomMoveTargetBaseChanged(object sender, EventArgs e)
        {
            // Only vertical input highlights the column caption; horizontal movement never sets a
            // highlight.
            if (this.TreeTable.InputDirection == InputDirection.Down)
            {
                this.EmphasisInputColumnCaption();
            }
        }

        /// <summary>
        /// 入力開始時に値を取得する。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="args"></param>
        private void TreeTable_GotCellFocus(object sender, CellEventArgs args)
        {
            // Entering a money cell on a row other than the one being modified asks the controller
            // to start editing that row first.
            if (CellNames.IsEditMoneyCellName(args.CellName))
            {
                AccTreeData treeData = this.TreeTable.GetOpenTreeData(args.Point.Y);
                if (treeData.CustomRowName == "CalculateRow")
                {
                    //合計ロー
                    return;
                }
                // Re-entering the row already being modified does not call EnterInputModifyEntity
                // again.
                if (!ReferenceEquals(treeData, this.m_Controller.ModifiedTreeData))
                {
                    // When the controller refuses the row, focus is pushed back to the row's own
                    // code cell: account, sub-code or sub-sub-code, chosen by the custom row name.
                    if (!this.m_Controller.EnterInputModifyEntity(treeData))
                    {
                        string returnCellName = "KmkCodeCell";

                        if (treeData.CustomRowName == "HojoRow" ||
                            treeData.CustomRowName == "CanNotEditBeginningBalanceHojoRow" ||
                            treeData.CustomRowName == "CanNotEditMonthHojoRow")
                        {
                            returnCellName = "HojoCodeCell";
                        }

                        if (treeData.CustomRowName == "ShoRow" ||
                            treeData.CustomRowName == "CanNotEditBeginningBalanceShoRow" ||
                            treeData.CustomRowName == "CanNotEditMonthShoRow")
                        {
                            returnCellName = "ShoCodeCell";
                        }

                        // The cached value is taken from the code cell that gets focus, so
                        // LostCellFocus restores that cell and not the refused money cell.
                        this.TreeTable.SetCellFocus(args.Point.Y, returnCellName);
                        this.m_CacheData = this.TreeTable.GetCellValue(args.Point.Y, returnCellName);
                        return;
                    }
                }
            }
            // The value on entry is cached so that LostCellFocus can restore a code cell left
            // blank.
            m_CacheData = this.TreeTable.GetCellValue(args.Point.Y, args.CellName);
        }

        /// <summary>
        /// カーソル移動イベント発行時に押下されているキーを取得する。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="args"></param>
        private void TreeTable_ValidatingCell(object sender, CancelCellEventArgs args)
        {
            if (args.Cause == ValidatingCause.Move)
            {
                // Modifiers are masked, so Shift+Tab is stored as Tab and also triggers a jump in
                // ValidatedCell.
                m_CacheKeyCode = args.KeyData & ~(Keys.Shift | Keys.Alt | Keys.Control);
            }
            else
            {
                m_CacheKeyCode = Keys.None;
            }

            // 値に変更が無ければ、カーソル移動もしない。
            if (args.NewValue == args.CurValue)
            {
                // An unchanged value cancels the validation with MoveForCancel set, so no jump or
                // save takes place.
                args.Cancel = true;
                args.MoveForCancel = true;
            }

            //--------------------------------------------------------------------------
            // ヘッダフォッタ部の入力可能セル等で検証イベントが発生した場合、
            // この後処理は行わない。
            //--------------------------------------------------------------------------
            if (this.TreeTable.DataRowCount == 0)
            {
                // With no data rows only the header and footer cells could raise validation, and
                // it is cancelled there.
                args.Cancel = true;
                args.MoveForCancel = true;
                return;
            }

            // Null values become empty strings, so Jump can compare the two texts directly.
            m_Target = (args.NewValue == null) ? string.Empty : args.NewValue.ToString();
            m_Current = (args.CurValue == null) ? string.Empty : args.CurValue.ToString();

            //--------------------------------------------------------------------------
            // コード入力後のテキストを検証用の値に保持しておく。
            //--------------------------------------------------------------------------
            if (args.Cause == ValidatingCause.Move)
            {
                // Only a move-caused validation on one of the three code cells prepares a jump.
                if (args.CellName == "KmkCodeCell" || args.CellName == "HojoCodeCell" ||
                    args.CellName == "ShoCodeCell")
                {
                    // An emptied code cell is cancelled, but the code list is still built when the
                    // previous value was not empty.
                    if (string.IsNullOrEmpty(m_Target))
                    {
                        args.Cancel = true;
                    }

                    // An unchanged code leaves m_CodeList as it was; Jump then takes its
                    // first-month branch and does not read the list.
                    if (m_Current == m_Target) { return; }

                    // グリッド表示用のコードリストを作成する
                    this.m_CodeList = CreateCodeList();
                }
            }
        }

        /// <summary>
        /// Enter/Tabでコード入力を確定した場合は該当行へジャンプし、それ以外は元の値に戻す。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="args"></param>
        private void TreeTable_ValidatedCell(object sender, CellEventArgs args)
        {
            // The key is read once and cleared, so a later validation without a move cannot reuse
            // it.
            var cacheKeyCode = m_CacheKeyCode;
            m_CacheKeyCode = Keys.None;

            if (args.CellName == "KmkCodeCell" || args.CellName == "HojoCodeCell" ||
                args.CellName == "ShoCodeCell")
            {
                // Enter or Tab confirms a code search; any other exit, such as an arrow key or a
                // click, only puts the old code back.
                if (cacheKeyCode == Keys.Enter || cacheKeyCode == Keys.Tab)
                {
                    this.Jump(args.Point.Y);
                    return;
                }
                else
                {
                    // m_Current is the text captured before the edit, so the typed code is thrown
                    // away.
                    this.TreeTable.SetCellValue(args.Point.Y, args.CellName, m_Current);
                    return;
                }
            }
        }

        /// <summary>
        /// フォーカスが外れたセルの値を復元・保存する。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="args"></param>
        private void TreeTable_LostCellFocus(object sender, CellEventArgs args)
        {
            // With no data rows there is nothing to restore or save.
            if (this.TreeTable.DataRowCount == 0) { return; }

            if (args.CellName == "KmkCodeCell" || args.CellName == "HojoCodeCell" || args.CellName == "ShoCodeCell")
            {
                object cellValue;
                cellValue = this.TreeTable.GetCellValue(args.Point.Y, args.CellName);
                // A code cell left null or empty gets the value cached when the focus entered it.
                if (cellValue == null || string.IsNullOrEmpty(cellValue.ToString()))
                {
                    // 何も入力されなかった場合はキャッシュしていた値をセットさせる。
                    this.TreeTable.SetCellValue(args.Point.Y, args.CellName, m_CacheData);
                }
            }

            // 金額セルであれば保存して表示を調整する
            if (CellNames.IsEditMoneyCellName(args.CellName))
            {
                // Each money cell is saved as soon as it loses focus, keyed by the month taken
                // from its name; the result is not checked and the row is redrawn anyway.
                this.m_Controller.Save(CellNames.GetMonthForCellName(args.CellName));
                AdjustDataView(this.TreeTable.GetOpenTreeData(args.Point.Y));
            }
        }

        /// <summary>
        /// 編集可能セルをクリックした場合は入力フォーカスを設定する。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="args"></param>
        private void TreeTable_ClickCell(object sender, CellEventArgs args)
        {
            // Clicking the empty grid starts aggregation, so a click can stand in for the start
            // button.
            if (this.TreeTable.DataRowCount == 0)
            {
                Total();
                return;
            }

            if (args.ElementType == ViewElementType.DataBody)
            {
                this.TreeTable.Focus();
                this.TreeTable.Select();

                // When no row is being input, row 0 is used.
                int InputIndex = this.TreeTable.InputRow;
                if (InputIndex < 0) { InputIndex = 0; }

                // 選択範囲の変更は金額列でのみ可能
                if (args.Point.X > this.TreeTable.FixBeginColumnCount - 1 && args.Point.X < this.TreeTable.BodyColumns.Count - 1)
                {
                    // Only money columns count: past the two frozen columns and before the last,
                    // Dummy, column.
                    if (this.TreeTable.InputDirection == InputDirection.Down && args.Point.X == m_EmphasisColumnIndex)
                    {
                        SetHorizontalMovement();
                    }
                    else
                    {
                        if (this.TreeTable.InputDirection == InputDirection.Right)
                        {
                            SetVerticalMovement();
                        }
                    }

                    if (this.TreeTable.DataRowCount > 0)
                    {
                        // Clicking the highlighted column in vertical mode switches back to
                        // horizontal, and any money click in horizontal mode switches to vertical;
                        // focus then moves to the clicked column on the current input row.
                        this.TreeTable.SetCellFocus(InputIndex,
                            this.TreeTable.BodyColumns[args.Point.X].Cells[0].Name);
                    }
                }
            }
        }
        #region ツリー表示変更系

        /// <summary>
        /// ツリーの展開状態が変わる前に、金額入力列にフォーカスがある場合は
        /// 値検証と保存を行う。
        /// </summary>
        private void TreeTable_SpreadStateChanging(object sender, CancelChangeSpreadStateArgs e)
        {
            // A pending money edit is saved and the input row is validated before the tree is
            // opened or closed, so the edit is not lost when rows shift.
            if (this.TreeTable.IsInputEnabled && CellNames.IsEditMoneyCellName((this.TreeTable.InputName)))
            {
                Save();
                // ツリー編集後の処理
                this.TreeTable.ValidateInputRow();
            }
        }
        #endregion

        #endregion

        #region その他のイベント及び付帯処理

        #region 移動方向設定切り替え

        /// <summary>
        /// 入力フレームが移動したとき、ヘッダーと左下の状態表示を更新する。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void TreeTable_InputFrameChanged(object sender, EventArgs e)
        {
            #region 表示・入力不可状態チェック

            // A negative frame row means no row is framed, and nothing is updated.
            if (this.TreeTable.InputFrame.Y < 0)
            {
                return;
            }

            int TargetIndex = this.TreeTable.InputFrame.Y;
            SetHeaderTextKmkInputLock(TargetIndex);

            AccTreeData treeData = this.TreeTable.GetOpenTreeData(TargetIndex);

            if (treeData != null && treeData.CustomRowName != "CalculateRow")
            {
                SetCalcInfo(TargetIndex);
            }
            #endregion
        }
        #endregion

        /// <summary>
        /// フォーカス行科目の入力ロック状態チェック
        /// </summary>
        /// <param name="rowIndex"></param>
        private void SetHeaderTextKmkInputLock(int rowIndex)
        {
            // A unit-level lock message set by FinishView has priority and is never overwritten by
            // row messages.
            if (m_IsInputLockMgrBu) { return; }

            AccTreeData treeData = this.TreeTable.GetOpenTreeData(rowIndex);

            // Rows without their own report fall back to the parent's report.
            BEPastZanReport rowBEPastZanReport = treeData.Tag as BEPastZanReport;
            if (rowBEPastZanReport == null)
                rowBEPastZanReport = treeData.ParentData.Tag as BEPastZanReport;

            if (rowBEPastZanReport != null)
            {

                if (rowBEPastZanReport.DataType == DataType.KmkLine ||
                    rowBEPastZanReport.DataType == DataType.HojoLine ||
                    rowBEPastZanReport.DataType == DataType.ShoLine)
                {
                    // An account input lock is reported for account, sub-code and sub-sub-code
                    // rows and ends the checks.
                    if (rowBEPastZanReport.KmkLockType == MasterLockType.Input)
                    {
                        this.HeaderLabel.LeftText = "この科目に対する入力権限がないため編集できません。";
                        return;
                    }
                }

                if (rowBEPastZanReport.DataType == DataType.KmkLine ||
                    rowBEPastZanReport.DataType == DataType.HojoLine ||
                    rowBEPastZanReport.DataType == DataType.ShoLine ||
                    rowBEPastZanReport.DataType == DataType.KmkGroupLine)
                {
                    // Rows excluded from the total are flagged, including group lines; an input
                    // lock found above takes priority.
                    if (rowBEPastZanReport.IsReflectTotal == false)
                    {
                        this.HeaderLabel.LeftText = "合計（差額）に含まれない科目です。";
                        return;
                    }
                }

                
            }

            // Every other case clears the header message.
            this.HeaderLabel.LeftText = string.Empty;
        }

        /// <summary>
        /// 集計済みかどうか
        /// </summary>
        /// <returns></returns>
        private bool IsDataDisplay()
        {
            // Data counts as displayed once the grid has at least one data row.
            return (this.TreeTable.DataRowCount > 0);
        }

        /// <summary>
        /// 左下に状態表示する為の処理。
        /// </summary>
        /// <param name="rowIndex"></param>
        private void SetCalcInfo(int rowIndex)
        {
            // Slot 0 always shows the current journal class; slot 1 shows the framed row's account
            // attribute or nothing.
            this.CalculateInfo.SetText(0, JournalClassEx.ToStringEx(this.JournalClass));

            // データが存在し、行が指定されている状態か
            if (this.TreeTable.DataRowCount > 0 && rowIndex >= 0)
            {
                // Total rows and rows without a report tag leave slot 1 empty.
                AccTreeData accTreeData = this.TreeTable.GetOpenTreeData(rowIndex);
                if (accTreeData != null && accTreeData.CustomRowName != "CalculateRow")
                {
                    BEPastZanReport kmkEntity = accTreeData.Tag as BEPastZanReport;
                    if (kmkEntity != null)
                    {
                        string kmkAttributeName = m_Controller.GetKmkAttributeName(kmkEntity.Kmk);

                        this.CalculateInfo.SetText(1, kmkAttributeName);
                        return;
                    }
                }
            }

            // 科目の属性が表示できない場合は空文字にする
            this.CalculateInfo.SetText(1, string.Empty);
        }

        /// <summary>
        /// 会計区分の選択変更時に、事業の未指定可否を設定する。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void LabeledCodeSettingMgrBu_SelectedMgrChanged(object sender, EventArgs e)
        {
            AccLabeledCodeSetting accLabeledCodeSetting = (AccLabeledCodeSetting)sender;

            // 編集対象事業まで可変にしたので、ここで制御します。
            int mgrId = accLabeledCodeSetting.SelectedMgr != null ? accLabeledCodeSetting.SelectedMgr.Id : 0;
            // A missing management unit is passed as Id 0. A blank business unit is allowed only
            // when the controller reports no locked business unit for that Id.
            accLabeledCodeSetting.AllowBuNoSpecify = !m_Controller.HasLockMgrBu(mgrId);
        }

        /// <summary>
        /// 条件の変更時は、表示をクリアする。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void LabeledCodeSettingMgrBu_CodeChanged(object sender, EventArgs e)
        {
            // A changed condition makes the shown data stale, so it is cleared and the lock
            // released; nothing happens when the grid is already empty.
            if (this.IsDataDisplay())
            {
                this.ClearView(false, (this.TreeTable.DataRowCount > 0));
            }
        }

        /// <summary>
        /// 決算期数_選択時の処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ComboBoxNumber_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The same rule applies to a change of term.
            if (this.IsDataDisplay())
            {
                this.ClearView(false, (this.TreeTable.DataRowCount > 0));
            }
        }

        private void CommandManager_Command(object sender, CommandItemEventArgs e)
        {
            // The commands are matched one by one against the command item fields, and each branch
            // returns after handling its command.
            if (e.CommandItem == this.CommandActiveMenu)
            {
                this.m_Controller.ActivateMenu();
                return;
            }

            if (e.CommandItem == this.CommandAll)
            {
                if (this.TreeTable.DataRowCount > 0)
                {
                    // Select All covers every body column and every data row.
                    this.TreeTable.SelectedArea = new Rectangle(0, 0, this.TreeTable.BodyColumns.Count, this.TreeTable.DataRowCount);
                }
                return;
            }

            if (e.CommandItem == this.CommandClose)
            {
                this.Close();
                return;
            }

            if (e.CommandItem == this.CommandPastCompTerm)
            {
                // After the past terms are edited, the term list is rebuilt, because terms may
                // have been added or may now lack a start date.
                this.m_Controller.EditPastCompTerm();
                // 過年度会計期間設定変更後の表示を反映させる
                this.InitComboBoxNumberItems();
                return;
            }

            if (e.CommandItem == this.CommandHorizontalMovement)
            {
                SetHorizontalMovement();
                return;
            }

            if (e.CommandItem == this.CommandBegin)
            {
                // Each journal-class command goes through the JournalClass setter, which also
                // clears any displayed data.
                this.JournalClass = JournalClass.Begin;
                return;
            }

            if (e.CommandItem == this.CommandMonthly)
            {
                this.JournalClass = JournalClass.Normal;
                return;
            }

            if (e.CommandItem == this.CommandPeriod1)
            {
                this.JournalClass = JournalClass.Close1;
                return;
            }

            if (e.CommandItem == this.CommandPeriod2)
            {
                this.JournalClass = JournalClass.Close2;
                return;
            }

            if (e.CommandItem == this.CommandPeriod3)
            {
                this.JournalClass = JournalClass.Close3;
                return;
            }

            if (e.CommandItem == this.CommandPrint)
            {
                // The print client is launched by program ID; a launch result other than Success
                // is shown to the user.
                ClientLaunchResult result = m_Controller.ClientInfo.LaunchClient("A1A0", null, false);
                if (result != ClientLaunchResult.Success)
                {
                    TormetoMessageBox.ShowLaunchResult(this, result, this.m_Controller.ClientInfo.Caption);
                    return; // 起動に失敗した時は終了する。
                }
                return;
            }

            if (e.CommandItem == this.CommandReflectTotalMoneyAll)
            {
                this.ReflectMoneyAll();
                return;
            }

            if (e.CommandItem == this.CommandRowCopy)
            {
                OnEditRowCopy();
                return;
            }

            if (e.CommandItem == this.CommandSave)
            {
                // The input row is validated only after a successful save.
                if (Save())
                {
                    // ツリー編集後の処理
                    this.TreeTable.ValidateInputRow();
                }
                return;
            }

            if (e.CommandItem == this.CommandSkip)
            {
                this.TreeTable.CloseSelectedTreeItem();
                return;
            }

            if (e.CommandItem == this.CommandSkipAll)
            {
                this.TreeTable.AllClose();
                return;
            }

            if (e.CommandItem == this.CommandSpread)
            {
                this.TreeTable.OpenSelectedTreeItem();
                return;
            }

            if (e.CommandItem == this.CommandSpreadAll)
            {
                this.TreeTable.AllOpen();
                return;
            }

            if (e.CommandItem == this.CommandRefresh)
            {
                OnRefresh();
                return;
            }

            if (e.CommandItem == this.CommandTotal)
            {
                Total();
                return;
            }

            if (e.CommandItem == this.CommandCalculateFromDataArea)
            {
                try
                {
                    this.Cursor = Cursors.WaitCursor;

                    // The wait cursor is reset in finally even when recalculation throws; the view
                    // is aggregated again only on success.
                    if (this.m_Controller.CalculateFromDataArea())
                    {
                        this.Total();
                    }
                }
                finally
                {
                    this.Cursor = Cursors.Default;
                }
                return;
            }

            if (e.CommandItem == this.CommandReflectTotalMoney)
            {
                this.ReflectMoney();
                return;
            }

            if (e.CommandItem == this.CommandVerticalMovement)
            {
                this.SetVerticalMovement();
                return;
            }

            if (e.CommandItem == this.CommandAutoReflect)
            {
                // The command toggles the flag, and the setter updates the check mark.
                AutoReflect = !AutoReflect;
                return;
            }

            if (e.CommandItem == this.CommandDelete)
            {
                OnDelete();
                return;
            }
        }

        private void CommandManager_UpdateCommandUI(object sender, CommandItemEventArgs e)
        {
            // Select All needs at least one data row.
            if (e.CommandItem == this.CommandAll)
            {
                e.CommandItem.Enabled = (this.TreeTable.DataRowCount > 0);
                return;
            }
            if (e.CommandItem == this.CommandSkipAll || e.CommandItem == this.CommandSpreadAll)
            {
                // Expand all and collapse all are offered only when some report row is indented,
                // that is, when the tree has more than one level.
                e.CommandItem.Enabled =
                    this.ViewDocument != null && this.ViewDocument.ReportList != null &&
                    this.ViewDocument.ReportList.Exists(target => target.IndentCount != 0);
                return;
            }

            if (e.CommandItem == this.CommandReflectTotalMoneyAll || e.CommandItem == this.CommandDelete)
            {
                // Reflect All and Delete need displayed rows, a locked view document, no
                // unit-level input lock and no input-locked account.
                if (this.TreeTable.DataRowCount == 0 || this.ViewDocument == null || !this.ViewDocument.IsLocked)
                {
                    e.CommandItem.Enabled = false;
                    return;
                }
                if (m_IsInputLockMgrBu)
                {
                    e.CommandItem.Enabled = false;
                    return;
                }

                if (m_Controller.IsExistsInputLockKmk)
                {
                    e.CommandItem.Enabled = false;
                    return;
                }
                e.CommandItem.Enabled = true;
                return;
            }

            if (e.CommandItem == this.CommandSave)
            {
                // Save is enabled only while a money cell is being edited, the same test that Save
                // itself applies.
                e.CommandItem.Enabled = (this.TreeTable.IsInputEnabled && CellNames.IsEditMoneyCellName((this.TreeTable.InputName)));
                return;
            }

            if (e.CommandItem == this.CommandRowCopy)
            {
                // Row copy needs rows and a non-empty selection.
                e.CommandItem.Enabled = this.TreeTable.DataRowCount > 0 && this.TreeTable.SelectedArea.Height > 0;
            }

            if (e.CommandItem == this.CommandSkip)
            {
                // Collapse needs exactly one selected row that has children and is open; Expand
                // below needs the same but closed.
                bool ret = false;
                if (this.TreeTable.SelectedArea.Y >= 0)
                {
                    if (this.TreeTable.SelectedArea.Height == 1)
                    {
                        AccTreeData selectedTreeData = this.TreeTable.GetOpenTreeData(this.TreeTable.SelectedArea.Y);
                        if (selectedTreeData.TreeItems.Count > 0 && selectedTreeData.IsOpen)
                        {
                            ret = true;
                        }
                    }
                }
                e.CommandItem.Enabled = ret;
                return;
            }

            if (e.CommandItem == this.CommandSpread)
            {
                bool ret = false;
                if (this.TreeTable.SelectedArea.Y >= 0)
                {
                    if (this.TreeTable.SelectedArea.Height == 1)
                    {
                        AccTreeData selectedTreeData = this.TreeTable.GetOpenTreeData(this.TreeTable.SelectedArea.Y);
                        if (selectedTreeData.TreeItems.Count > 0 && !selectedTreeData.IsOpen)
                        {
                            ret = true;
                        }
                    }
                }
                e.CommandItem.Enabled = ret;
                return;
            }

            if (e.CommandItem == this.CommandReflectTotalMoney)
            {
                // Group lines are never reflected; leaf rows also need the account to be one whose
                // money can be copied. Every case needs a locked view document and no lock at any
                // level.
                AccTreeData treeData = this.TreeTable.GetOpenTreeData(this.TreeTable.InputFrame.Y);
                if (treeData == null) { e.CommandItem.Enabled = false; return; }

                BEPastZanReport bePastZanReport = (BEPastZanReport)treeData.Tag;
                if (bePastZanReport == null) { e.CommandItem.Enabled = false; return; }

                if (bePastZanReport.DataType == DataType.KmkGroupLine) { e.CommandItem.Enabled = false; return; }

                // Rows with children skip the copy check and need only the lock conditions.
                if (treeData.TreeItems.Count == 0)
                {
                    bool isMoneyCopyKmk = m_Controller.IsMoneyCopyKmk(bePastZanReport.Kmk);

                    bool isEditable =
                        this.ViewDocument.IsLocked &&
                        bePastZanReport.MgrLockType == MasterLockType.None &&
                        bePastZanReport.BuLockType == MasterLockType.None &&
                        bePastZanReport.KmkLockType == MasterLockType.None;

                    e.CommandItem.Enabled = isMoneyCopyKmk && isEditable;
                    return;
                }

                e.CommandItem.Enabled =
                    this.ViewDocument.IsLocked &&
                    bePastZanReport.MgrLockType == MasterLockType.None &&
                    bePastZanReport.BuLockType == MasterLockType.None &&
                    bePastZanReport.KmkLockType == MasterLockType.None;
                return;
            }
        }

        /// <summary>
        /// 集計またはEnterキー押下時の処理
        /// </summary>
        private void Total()
        {
            // 条件指定エラーの場合グリッドの表示をクリアする
            this.TreeTable.TreeItems.Clear();

            // The rows are cleared before the condition check, so a failed check leaves an empty
            // grid instead of stale data.
            if (!this.RetrieveCondition(true)) { return; }

            this.InitializeTreeTable();

            this.Cursor = Cursors.WaitCursor;

            this.StatusProgressBar.Style = ProgressBarStyle.Marquee;
            this.StatusProgressBar.Visible = true;
            this.StatusGuideText.Text = "集計中です... 実行を中止するにはESCキーを押してください。";
            this.StatusBar.Update();

            // The grid is filled later, in FinishView, which the Completed handler calls for this
            // view document.
            this.m_Controller.DisplayView(this);
        }

        /// <summary>
        /// 最新の情報に更新
        /// </summary>
        private void OnRefresh()
        {
            // 集計されていた場合には、再集計する
            bool result = (TreeTable.TreeItems.Count > 0);
            // Whether data was displayed is recorded before the rows are cleared, and only then is
            // the view aggregated again.
            TreeTable.TreeItems.Clear();

            this.Cursor = Cursors.WaitCursor;

            // CheckItem(false) is called on the code setting before its values are bound.
            this.LabeledCodeSettingMgrBu.CheckItem(false);

            //一覧にないコードを保持しているが、以前の情報のため、条件情報を一覧の情報で更新
            this.LabeledCodeSettingMgrBu.BindData(DataBindingDirection.ToEntity);
            // The condition taken from the control is copied into the report condition before the
            // entities are refreshed.
            this.m_Controller.ReportCondition.MgrBuCondition = this.m_Controller.Condition.MgrBu;

            // After the refresh, a unit that no longer exists is dropped: a missing management
            // unit falls back to Id 0, and a missing business unit falls back to management-unit
            // type with Id 0.
            this.m_Controller.RefreshEntity();

            if (this.m_Controller.ReportCondition.MgrBuCondition.Type == MgrBuConditionType.Mgr)
            {
                if (this.m_Controller.ConditionData.MgrList.Find(
                    target => this.m_Controller.ReportCondition.MgrBuCondition.Id == target.Id) == null)
                    this.m_Controller.ReportCondition.MgrBuCondition.Id = 0;
            }
            else if (this.m_Controller.ReportCondition.MgrBuCondition.Type == MgrBuConditionType.Bu)
            {
                if (this.m_Controller.ConditionData.BuList.Find(
                    target => this.m_Controller.ReportCondition.MgrBuCondition.Id == target.Id) == null)
                {
                    this.m_Controller.ReportCondition.MgrBuCondition.Id = 0;
                    this.m_Controller.ReportCondition.MgrBuCondition.Type = MgrBuConditionType.Mgr;
                }
            }
            // The corrected condition is bound back into the control so that the screen shows what
            // will be aggregated.
            this.LabeledCodeSettingMgrBu.BindData(DataBindingDirection.ToControl);

            //前回、集計していた場合、再集計を行なう。
            if (result)
            {
                // When the conditions fail, the cursor is reset and no view is requested.
                if (!RetrieveCondition(true))
                {
                    this.Cursor = Cursors.Default;
                    return;
                }

                this.InitializeTreeTable();

                //集計中キャンセル可能であることを通知。
                this.Cursor = Cursors.WaitCursor;

                this.StatusProgressBar.Style = ProgressBarStyle.Marquee;
                this.StatusProgressBar.Visible = true;
                this.StatusGuideText.Text = "集計中です... 実行を中止するにはESCキーを押してください。";
                this.StatusBar.Update();

                this.m_Controller.DisplayView(this);
            }
            else
            {
                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// 一括削除メニュー押下時の動作定義
        /// </summary>
        private void OnDelete()
        {
            // Deletion needs explicit confirmation, and a refusal changes nothing.
            if (!TormetoMessageBox.ShowQuestion(this, DefMessage.DeleteAllStart, this.m_Controller.ClientInfo.Caption, false))
            {
                return;
            }

            // On failure the current display is left as it is.
            if (!this.m_Controller.BatchErase()) { return; }

            // The view is cleared without unlocking and then aggregated again.
            this.ClearView(false, false);
            Total();
        }

        /// <summary>
        /// 合計金額の反映処理
        /// </summary>
        private void ReflectMoney()
        {
            // A pending money edit must save first; a failed save stops the reflect.
            if (TreeTable.IsInputEnabled && CellNames.IsEditMoneyCellName(TreeTable.InputName) && !Save())
            {
                return;
            }

            // A framed row is required as the target.
            if (this.TreeTable.InputFrame.Y < 0) { return; }

            AccTreeData treeData = this.TreeTable.GetOpenTreeData(this.TreeTable.InputFrame.Y);
            if (treeData == null) { return; }

            //転送処理
            if (!this.m_Controller.ReflectMoney(treeData)) { return; }

            // The row is redrawn first, then the group and total rows are recalculated from the
            // report list.
            AdjustDataView(treeData);

            ReCalcReportList();
        }

        /// <summary>
        /// 全合計金額の反映処理
        /// </summary>
        private void ReflectMoneyAll()
        {
            if (TreeTable.IsInputEnabled && CellNames.IsEditMoneyCellName(TreeTable.InputName) && !Save())
            {
                return;
            }

            // 全転送処理
            if (!this.m_Controller.ReflectMoney(null)) { return; }

            // 再集計処理
            this.ClearView(false, false);
            // Reflecting every account changes many rows, so the whole view is aggregated again
            // instead of being patched.
            Total();
        }

        /// <summary>
        /// 移動方向を横移動に設定し、移動方向メニューや移動方向ツールボタンの制御を行う。
        /// </summary>
        private void SetHorizontalMovement()
        {
            this.CommandHorizontalMovement.Checked = true;
            this.CommandVerticalMovement.Checked = false;
            this.TreeTable.InputDirection = InputDirection.Right;

            // Horizontal movement removes any caption highlight; vertical movement leaves it to
            // BottomMoveTargetBaseChanged.
            EmphasisCancel();
        }

        /// <summary>
        /// 移動方向を縦移動に設定し、移動方向メニューや移動方向ツールボタンの制御を行う。
        /// </summary>
        private void SetVerticalMovement()
        {
            this.CommandVerticalMovement.Checked = true;
            this.CommandHorizontalMovement.Checked = false;
            // No highlight is set here; the caption is highlighted once the grid raises
            // BottomMoveTargetBaseChanged.
            this.TreeTable.InputDirection = InputDirection.Down;

        }

        /// <summary>
        /// 入力が変更された行のデータを保存する。
        /// </summary>
        /// <returns>保存に成功したかどうか</returns>
        private bool Save()
        {
            // 金額セルに入力中でなければ保存しない
            if (!this.TreeTable.IsInputEnabled || !CellNames.IsEditMoneyCellName(TreeTable.InputName))
            {
                // Returning false when not in a money cell makes callers such as OnClosing treat
                // it as a failed save, so they only call it when a money cell is being edited.
                return false;
            }

            // 入力値の検証
            if (!this.TreeTable.ValidateInputCellValue()) { return false; }

            // The month is taken from the input cell's name and tells the controller which month
            // to save.
            int month = CellNames.GetMonthForCellName(TreeTable.InputName);

            bool val = m_Controller.Save(month);

            // The modified row is redrawn whatever the save result, so the screen shows what the
            // controller now holds.
            AdjustDataView(m_Controller.ModifiedTreeData);

            return val;
        }

        /// <summary>
        /// 空白文字の正規表現
        /// </summary>
        protected Regex SpaceRegex { get { return m_SpaceRegex; } }
        /// <summary>
        /// Matches any single whitespace character.
        /// </summary>
        private Regex m_SpaceRegex = new Regex(@"\s");

        private void OnEditRowCopy()
        {
            // タブ区切りの文字列を作成
            StringBuilder tsvText = new StringBuilder();
            // 列情報
            List<RowCopyInfo> copyInfoList = GetRowCopyInfoList();
            // ヘッダ出力
            var captionList = copyInfoList.ConvertAll(info => info.Caption);
            // The first line holds the captions; each selected row then adds one tab-separated
            // line, from Top up to but not including Bottom.
            tsvText.AppendLine(string.Join("\t", captionList.ToArray()));
            // Rows are taken by visible index, so rows inside closed nodes are not copied.
            for (int rowIndex = TreeTable.SelectedArea.Top; rowIndex < TreeTable.SelectedArea.Bottom; rowIndex++)
            {
                // 列毎のテキストデータを生成する
                List<string> copyTexts = GetRowCopyData(rowIndex, copyInfoList);
                // 行情報出力
                tsvText.AppendLine(string.Join("\t", copyTexts.ToArray()));
            }

            // クリップボードに格納
            ClipboardHelper.SetDataObject(tsvText.ToString(), this, m_Controller.ClientInfo);
        }

        private List<RowCopyInfo> GetRowCopyInfoList()
        {
            List<RowCopyInfo> result = new List<RowCopyInfo>();

            // 行コピー時のデータを生成する
            RowCopyInfo info = null;
            // The code column lists three cell names with matching lengths; each row uses the
            // first one that has data.
            info = new RowCopyInfo()
            {
                Caption = "科目コード",
                CellName = new List<string>() { "KmkCodeCell", "HojoCodeCell", "ShoCodeCell" },
                Length = new List<int>()
                    {m_Controller.XComp.Comp.KmkCodeLength, 
                    Math.Max(m_Controller.XComp.Comp.HojoCodeLength, m_Controller.XComp.Comp.CyuCodeLength),
                    m_Controller.XComp.Comp.ShoCodeLength}
            };
            result.Add(info);

            info = new RowCopyInfo()
            {
                Caption = "科目名",
                CellName = new List<string>() { "KmkNameCell" },
                Length = new List<int>() { 14 }
            };
            result.Add(info);

            info = new RowCopyInfo()
            {
                Caption = "期首残高",
                CellName = new List<string>() { "BeginningBalanceCell" },
                Length = new List<int>() { 12 }
            };
            result.Add(info);

            // The month columns come from the term of the last retrieved condition, which matches
            // the grid columns built by that Total.
            m_Controller.ConditionData.PastCompTermList.Find(
                target => target.YearBefore == m_Controller.ReportCondition.YearBefore).PastMonthRangeList.ForEach(monthRange =>
                {
                    if (!monthRange.State) { return; }

                    // Each caption holds the month, the word for month period, and "(金額)", the
                    // same month label the grid header uses.
                    string monthDate = string.Format("{0}月度", StringTool.ToZenkakuKana(monthRange.Month.ToString()));
                    string captionFormat = "{0} {1}";
                    info = new RowCopyInfo()
                    {
                        Caption = string.Format(captionFormat, monthDate, "(金額)"),
                        CellName = new List<string>() { CellNames.GetCellName(monthRange.Month) },
                        Length = new List<int>() { 12 }
                    };
                    result.Add(info);
                });

            return result;
        }

        private List<string> GetRowCopyData(int rowIndex, List<RowCopyInfo> rowCopyInfoList)
        {
            List<string> result = new List<string>();

            rowCopyInfoList.ForEach(info =>
            {
                AccTreeData treeData = this.TreeTable.GetOpenTreeData(rowIndex);

                // The Locked flag of the row style hides every cell in that row.
                bool isTextLock = (treeData.RowStyle != null && treeData.RowStyle.Locked);
                string cellName = info.CellName[0];
                int cellLength = info.Length[0];
                // With several candidate cells, the first with data chooses both the cell and its
                // mask length.
                if (1 < info.CellName.Count())
                {
                    for (int i = 0; i < info.CellName.Count(); i++)
                    {
                        if (treeData.CellDatas[info.CellName[i]] != null)
                        {
                            cellName = info.CellName[i];
                            cellLength = info.Length[i];
                            break;
                        }
                    }
                }

                object cellValue;
                cellValue = this.TreeTable.GetCellValue(rowIndex, cellName);
                TormetoCell cell = this.TreeTable.BodyColumns.GetCell(cellName);
                string resultText = null;

                if (cellValue != null)
                {
                    // Locked values become asterisks of the code length; the name column also gets
                    // one leading space per tree level.
                    if (isTextLock)
                    {
                        resultText = new string('*', cellLength);
                        if (cellName == "KmkNameCell")
                        {
                            resultText = string.Format("{0}{1}", new string(' ', treeData.Level), resultText);
                        }
                    }
                    else
                    {
                        if (cell.Type == CellType.MoneyBox)
                        {
                            // Money is written with no separators or decimals, for example
                            // 1234567.00 becomes "1234567".
                            resultText = ((decimal)cellValue).ToString("F0");
                        }
                        else
                        {
                            resultText = cellValue.ToString();
                            if (isTextLock)
                            {
                                resultText = cell.CellStyle.LockText;
                            }
                        }
                    }
                }
                else
                {
                    // Null cells give asterisks on locked rows and an empty field otherwise.
                    if (isTextLock)
                    {
                        resultText = new string('*', cellLength);
                    }
                    else
                    {
                        resultText = string.Empty;
                    }
                }

                result.Add(resultText);
            });

            return result;
        }

        /// <summary>
        /// 入力移動方向を設定する
        /// </summary>
        public void SetInputDirection(TORMETO.Acc.ClCommon.MovingDirectionType type)
        {
            // Values other than Vertical and Horizontal are ignored.
            switch (type)
            {
                case MovingDirectionType.Vertical:
                    this.SetVerticalMovement();
                    break;
                case MovingDirectionType.Horizontal:
                    this.SetHorizontalMovement();
                    break;
            }
        }

        /// <summary>
        /// 画面に表示されているビューモデルを再計算を行う
        /// </summary>
        public void ReCalcReportList()
        {
            // The line totals are recomputed in the report list before the tree cells are updated
            // from it.
            BEPastZanReport.CalcLine(this.ViewDocument.ReportList, m_Controller.ConditionData.Comp);

            // ビューの再集計
            List<BEPastZanReport> kmkGroupList = this.ViewDocument.KmkGroupLineList;
            List<BEPastZanReport> calcList = this.ViewDocument.CalcLineList;

            foreach (AccTreeData treeData in this.TreeTable.TreeItems)
            {
                // Group rows are refreshed at the root and one level below; deeper groups are not
                // visited here.
                if (kmkGroupList.Exists(target => ReferenceEquals(target, treeData.Tag)))
                {
                    //科目グループ合計行
                    ViewDocument.AdjustCellDatas(treeData);

                    foreach (AccTreeData nextTreeData in treeData.TreeItems)
                    {
                        if (kmkGroupList.Exists(target => ReferenceEquals(target, nextTreeData.Tag)))
                        {
                            // 配下の科目グループ合計行
                            ViewDocument.AdjustCellDatas(nextTreeData);
                        }
                    }
                    continue;
                }
                // Total rows are refreshed only at the root.
                if (calcList.Exists(target => ReferenceEquals(target, treeData.Tag)))
                {
                    // 合計行
                    ViewDocument.AdjustCellDatas(treeData);
                }
            }

            // Cells are repainted once, after all rows are updated, and the footer shows the
            // recomputed difference.
            this.TreeTable.RefreshCellValues();
            this.DrawFotter(this.ViewDocument.DifferenceReport);
        }

        /// <summary>
        /// 対象の科目に一致するツリーデータを取得する。
        /// </summary>
        /// <param name="treeDataCollection"></param>
        /// <param name="bePastZanReport"></param>
        /// <returns></returns>
        private AccTreeData GetTargetKmkTreeData(AccTreeDataCollection treeDataCollection, BEPastZanReport bePastZanReport)
        {
            // Depth-first search: the current level is checked first, then each child's subtree in
            // order; the first tag equal to the report is returned.
            AccTreeData ret = treeDataCollection.Find(target => ((BEPastZanReport)target.Tag).Equals(bePastZanReport));
            if (ret != null) return ret;
            for (int i = 0; i < treeDataCollection.Count(); i++)
            {
                ret = GetTargetKmkTreeData(treeDataCollection[i].TreeItems, bePastZanReport);
                if (ret != null) return ret;
            }
            return null;
        }


        /// <summary>
        /// 指定された科目の行の表示を更新する。
        /// </summary>
        /// <param name="bePastZanReport"></param>
        public void AdjustDataView(BEPastZanReport bePastZanReport)
        {
            // When the report is not found in the tree, nothing is redrawn.
            AccTreeData treeData = GetTargetKmkTreeData(this.TreeTable.TreeItems, bePastZanReport);

            if (treeData == null) { return; }

            AdjustDataView(treeData);
        }

        /// <summary>
        /// 指定されたツリーデータの行の表示を更新する。
        /// </summary>
        /// <param name="treeData"></param>
        public void AdjustDataView(AccTreeData treeData)
        {
            // The view document first copies the report values into the row's cell data.
            ViewDocument.AdjustCellDatas(treeData);

            int rowIndex = this.TreeTable.GetOpenTreeDataIndex(treeData);

            // 入力中の行の金額セルであれば、表示用クラスの値を投入する
            if (this.TreeTable.IsInputEnabled && rowIndex == this.TreeTable.InputRow && CellNames.IsEditMoneyCellName((this.TreeTable.InputName)))
            {
                // An open editor would keep showing its own text, so the recomputed value is
                // pushed into it and cached as the focus value.
                object result = treeData.CellDatas[this.TreeTable.InputName].Value;
                this.TreeTable.SetCellValue(rowIndex, this.TreeTable.InputName, result);
                m_CacheData = result;
            }

            // Repainting and the footer update run for every row, whether or not it is being
            // input.
            this.TreeTable.RefreshCellValues();
            this.DrawFotter(this.ViewDocument.DifferenceReport);
        }

        /// <summary>
        /// 画面から表示条件を取得する
        /// </summary>
        /// <param name="total">集計処理の判定用</param>
        /// <returns></returns>
        public bool RetrieveCondition(bool total)
        {
            // The code setting is checked only when aggregating, and focus then goes to the first
            // bad item.
            if (total)
            {
                if (!LabeledCodeSettingMgrBu.CheckItem(true))
                {
                    LabeledCodeSettingMgrBu.SetFocusToErrorItem();
                    return false;
                }
            }

            // With no selected term, aggregation cannot start and the user is sent to set up past
            // terms.
            if (this.ComboBoxNumber.SelectedIndex == -1)
            {
                TormetoMessageBox.Show(this, "有効な決算期数が存在しません。\r\n過年度会計期間の設定を行なってください。", this.m_Controller.ClientInfo.Caption, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return false;
            }

            // バインド情報
            LabeledCodeSettingMgrBu.BindData(DataBindingDirection.ToEntity);
            // Unit, term and journal class are copied into the report condition that the
            // controller uses to build the view.
            m_Controller.ReportCondition.MgrBuCondition = m_Controller.Condition.MgrBu;
            m_Controller.ReportCondition.YearBefore = ((YearNumberInfo)this.ComboBoxNumber.SelectedItem).YearBefore;
            m_Controller.ReportCondition.JournalClass = this.JournalClass;
            return true;
        }

        /// <summary>
        /// 画面の入力金額を取得して引数に設定する
        /// </summary>
        /// <param name="pastZan">金額を設定する過年度実績</param>
        public bool RetrievePastZan(BEPastZan pastZan)
        {
            // Without a modified row there is nothing to read, and false is returned.
            if (m_Controller.ModifiedTreeData == null) { return false; }

            object targetValue = this.TreeTable.GetCellValue(this.TreeTable.InputFrame.Y, CellNames.GetCellName(pastZan.Month));
            decimal val;
            val = default(decimal);
            // A null cell leaves val at zero; text that is not a decimal throws a
            // TormetoException.
            if (targetValue != null && !decimal.TryParse(targetValue.ToString(), out val))
            {
                throw new TormetoException("セルに設定された金額が不正です。");
            }

            // Only Money is written; the month stays as set on pastZan, and it chose which cell
            // was read.
            pastZan.Money = val;

            return true;
        }

        /// <summary>
        /// クライアントの表示条件を表示へ投入する。
        /// </summary>
        public void ShowCondition()
        {
            BEPastZanReportCondition reportCondition = m_Controller.ReportCondition;

            // The setter for the journal class clears the grid, which is why FinishView calls this
            // before adding rows.
            this.JournalClass = reportCondition.JournalClass;
            // A new YearNumberInfo holding only the term is assigned; which item becomes selected
            // depends on how the combo box matches it.
            this.ComboBoxNumber.SelectedItem = new YearNumberInfo() { YearBefore = reportCondition.YearBefore };
            this.LabeledCodeSettingMgrBu.BindData(DataBindingDirection.ToControl);
        }

        #endregion

        #endregion

        /// <summary>
        /// The explicit interface method closes through base.Close, so the OnClosing save and the
        /// controller checks still run.
        /// </summary>
        void IOutputMainForm.Close()
        {
            base.Close();
        }

        /// <summary>
        /// 行コピー時の列情報
        /// </summary>
        private class RowCopyInfo
        {
            /// <summary>見出し</summary>
            public string Caption { get; set; }

            /// <summary>対象セル名</summary>
            public List<string> CellName { get; set; }

            /// <summary>セルごとの桁数</summary>
            public List<int> Length { get; set; }
        }
    }
}
