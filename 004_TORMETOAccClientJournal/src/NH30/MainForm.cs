/*
 * Drives the input screen for adjusting internal transactions. The condition controls (transaction
 * type radio, Mgr/Bu code setting, year combo) are copied into the controller's ReportCondition by
 * RetrieveCondition. Total rebuilds the tree table's columns and custom rows and asks the
 * controller to load; the ViewDocument's Cleared, Completed and FailedWithConstraint events then
 * come back, marshalled to the UI thread, to fill or reset the table. Leaving a money cell,
 * saving, expanding or closing pushes the edited value to the controller, after which
 * AdjustDataView and ReCalcReportList redraw rows and the difference footer. Code cells work as a
 * jump box: ValidatingCell caches the key and texts, and ValidatedCell calls Jump. Every menu,
 * toolbar, context and function-key item is routed through one command manager, whose Command and
 * UpdateCommandUI handlers dispatch actions and set enabled state.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using TORMETO.BaseFramework;
using TORMETO.Controls;
using TORMETO.UITools;
using TORMETO.Acc.ClCommon;
using TORMETO.Acc.ClTools;
using TORMETO.Acc.Client.Journal.Properties;
using TORMETO.Acc.BusinessEntity;
using TORMETO.Acc.UIParts;
using TORMETO.Acc.UIParts.CalculateInfo;
using TORMETO.Acc.UIParts.CondSetting;
using TORMETO.Acc.UIParts.TreeTable;
using TORMETO.Acc.UIParts.Label;
using LabelStateType = TORMETO.Acc.UIParts.Label.LabelStateType;
using TORMETO.Acc.Client.Journal.NH30;
using TORMETO.ClientTemplates;
using TORMETO.ClientTemplates.OutputClients;

namespace TORMETO.Acc.Client.Journal.NH30
{
    /// <summary>
    /// 内部取引消去調整入力のメインダイアログです。
    /// </summary>
    /// <remarks>
    /// TORMETO.ClientTemplates.OutputClients.IOutputMainFormを実装します。
    /// TORMETO.ClientTemplates.OutputClients.OutputControllerが係るため基本クラスはOutputClientBaseは使用できません。
    /// </remarks>
    public partial class MainForm : ClientBase, IClientProcess, IOutputMainForm
    {
        #region コントローラ相当

        /// <summary>
        /// CallReceiver, CallerId, ClientGuid and ProgramId hold no state of their own; each reads
        /// and writes the matching member of m_Controller.ClientInfo, so they only work after the
        /// constructor has created m_Controller.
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

        public MovingDirectionType MovingDirectionType
        {
            get
            {
                // Translates the tree table's InputDirection into the MovingDirectionType used by
                // the rest of the client. The local starts as Horizontal and only the Vertical
                // case changes it, so any direction other than Vertical reports Horizontal.
                MovingDirectionType movingDirectionType = MovingDirectionType.Horizontal;
                switch (TreeTable.InputDirection)
                {
                    case InputDirection.Horizontal:
                        movingDirectionType = MovingDirectionType.Horizontal;
                        break;
                    case InputDirection.Vertical:
                        movingDirectionType = MovingDirectionType.Vertical;
                        break;
                }
                return movingDirectionType;
            }
        }

        #endregion

        /// <summary>
        /// 金額入力セルのComboBoxの最大項目数
        /// </summary>
        private const int MaxComboBoxNumberCount = 4;
        /// <summary>
        /// 金額入力セルのComboBoxの項目登録時の最小値
        /// </summary>
        private const int NumberMinValue = 1;

        /// <summary>
        /// コントローラ
        /// </summary>
        private readonly Controller m_Controller;

        /// <summary>
        /// 移動先セルの名称
        /// </summary>
        private string m_Target = string.Empty;
        /// <summary>
        /// 現在のセルの名称
        /// </summary>
        private string m_Current = string.Empty;
        /// <summary>
        /// 強調表示カラムのインデックス
        /// </summary>
        private int m_EmphasisColumnIndex = -1;
        /// <summary>
        /// 帳票表示データ管理オブジェクト
        /// </summary>
        private ViewDocument m_ViewDocument;
        /// <summary>
        /// ViewDocumentで使用するイベントハンドラ
        /// </summary>
        private readonly EventHandler m_ClearedEvent;
        /// <summary>
        /// ViewDocumentで使用するイベントハンドラ
        /// </summary>
        private readonly EventHandler m_CompletedEvent;
        /// <summary>
        /// ViewDocumentで使用するイベントハンドラ
        /// </summary>
        private readonly EventHandler m_FailedWithConstraintEvent;
        /// <summary>
        /// 仕訳区分
        /// </summary>
        private JournalClass m_JournalClass = JournalClass.Normal;
        /// <summary>
        /// 入力方向更新で使用します。
        /// </summary>
        private List<string[]> m_CodeList;
        /// <summary>
        /// 入力方向更新で使用します。
        /// </summary>
        private Keys m_CacheKeyCode;
        /// <summary>
        /// 入力方向更新で使用します。
        /// </summary>
        private object m_CacheData;
        /// <summary>
        /// 事業ロックにより入力が不可能の指定をしている場合 true
        /// </summary>
        private bool m_IsInputLockMgrBu;
        /// <summary>
        /// 自動反映が設定されているか
        /// </summary>
        private bool m_AutoReflect;
        /// <summary>
        /// マスタロードの完了メソッド
        /// </summary>
        private List<Action> m_MasterCompletedAcionList = new List<Action>();
        /// <summary>
        /// マスタロード非対応の非同期化コントロール
        /// </summary>
        private List<Control> m_AsyncEnableControls = new List<Control>();
        /// <summary>
        /// OnShown処理が終了しているかどうか
        /// </summary>
        private bool m_DoneOnShown = false;
        /// <summary>
        /// インスタンスメソッド用正規表現オブジェクト
        /// </summary>
        private Regex m_SpaceRegex = new Regex(@"\s");

        internal ViewDocument ViewDocument
        {
            get
            {
                return m_ViewDocument;
            }
            set
            {
                // Swapping documents moves the three handlers: they are detached from the old
                // instance and attached to the new one, so events from a replaced document never
                // reach this form. The reference check keeps a repeated assignment of the same
                // instance from subscribing twice. The handlers are the delegate instances kept in
                // the readonly fields, which is what lets -= find and remove them.
                if (!object.ReferenceEquals(m_ViewDocument, value))
                {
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
        }

        /// <summary>
        /// 仕訳区分
        /// </summary>
        public JournalClass JournalClass
        {
            get
            {
                return m_JournalClass;
            }
            set
            {
                // Changing the journal class always discards the shown table, because its rows
                // belong to the old class; the lock is released only when rows were displayed.
                // Focus returns to the condition part, the matching command is checked, and calc
                // info slot 0 is rewritten. ShowCondition also assigns this property, so it clears
                // the table too.
                m_JournalClass = value;

                // テーブルのクリア
                ClearView(false, TreeTable.DataRowCount > 0);
                // フォーカスを戻す
                FocusFirst();

                // Exactly one of the five commands ends up checked, acting as a radio group. The
                // toolbar drop-down takes the image of the chosen entry, so the current class is
                // visible without opening the list. A value outside the five cases leaves checks
                // and image unchanged.
                switch (m_JournalClass)
                {
                    case JournalClass.Begin:
                        CommandBegin.Checked = true;
                        CommandMonthly.Checked = false;
                        CommandPeriod1.Checked = false;
                        CommandPeriod2.Checked = false;
                        CommandPeriod3.Checked = false;
                        ToolItemJournalClass.Image = ToolItemBegin.Image;
                        break;
                    case JournalClass.Close1:
                        CommandBegin.Checked = false;
                        CommandMonthly.Checked = false;
                        CommandPeriod1.Checked = true;
                        CommandPeriod2.Checked = false;
                        CommandPeriod3.Checked = false;
                        ToolItemJournalClass.Image = ToolItemPeriod1.Image;
                        break;
                    case JournalClass.Close2:
                        CommandBegin.Checked = false;
                        CommandMonthly.Checked = false;
                        CommandPeriod1.Checked = false;
                        CommandPeriod2.Checked = true;
                        CommandPeriod3.Checked = false;
                        ToolItemJournalClass.Image = ToolItemPeriod2.Image;
                        break;
                    case JournalClass.Close3:
                        CommandBegin.Checked = false;
                        CommandMonthly.Checked = false;
                        CommandPeriod1.Checked = false;
                        CommandPeriod2.Checked = false;
                        CommandPeriod3.Checked = true;
                        ToolItemJournalClass.Image = ToolItemPeriod3.Image;
                        break;
                    case JournalClass.Normal:
                        CommandBegin.Checked = false;
                        CommandMonthly.Checked = true;
                        CommandPeriod1.Checked = false;
                        CommandPeriod2.Checked = false;
                        CommandPeriod3.Checked = false;
                        ToolItemJournalClass.Image = ToolItemMonthly.Image;
                        break;
                }

                // 表示を更新する
                SetCalcInfo(-1);
            }
        }

        /// <summary>
        /// 自動反映が行われているかどうかを取得、設定します。
        /// </summary>
        public bool AutoReflect
        {
            get
            {
                return m_AutoReflect;
            }
            set
            {
                // Only a real change updates the field and the command's checked state, so the
                // toggle in CommandManager_Command (AutoReflect = !AutoReflect) flips both
                // together.
                if (AutoReflect != value)
                {
                    m_AutoReflect = value;
                    CommandAutoReflect.Checked = value;
                }
            }
        }

        #region マスタ非同期化に伴うメソッドのオーバーライド

        /// <summary>
        /// メインのコマンドマネージャを返します。
        /// </summary>
        private TormetoCommandManager MainCommandManager
        {
            get
            {
                // Returns the designer's command manager. OnLoad disables it during asynchronous
                // master loading, and NotifyStartingAsyncMaster enables it again.
                return CommandManager;
            }
        }

        #endregion

        /// <summary>
        /// コンストラクタです。
        /// </summary>
        public MainForm()
        {
            // InitializeComponent must run first: it creates this.components, which the controller
            // receives, and all the controls the controller may touch.
            InitializeComponent();

            m_Controller = new Controller(this, this.components);

            // The three handlers are created once and stored, so the ViewDocument setter can
            // detach exactly the same delegate instances it attached.
            m_ClearedEvent = ViewDocument_Cleared;
            m_CompletedEvent = ViewDocument_Completed;
            m_FailedWithConstraintEvent = ViewDocument_FailedWithConstraint;
        }

        #region 画面制御関する処理

        /// <summary>
        /// 画面の制御
        /// </summary>
        /// <param name="sender">イベントの送信元</param>
        /// <param name="args">イベントの状態</param>
        private void ViewDocument_Cleared(object sender, EventArgs args)
        {
            // Events from a document that is no longer current are ignored. Cleared leads to
            // ClearView(true, false): the table empties and the status bar switches to the
            // aggregating text with the progress bar, without releasing any lock.
            if (sender != m_ViewDocument)
                return;
            if (InvokeRequired)
            {
                // The event may arrive off the UI thread; Invoke runs ClearView on the UI thread
                // and waits for it, and the direct call below is then skipped.
                Invoke(new Action<bool, bool>(ClearView), true, false);
                return;
            }

            ClearView(true, false);
        }

        /// <summary>
        /// フォーカスを条件部先頭項目に設定
        /// </summary>
        public void FocusFirst()
        {
            // Moves focus to the transaction type radio button, the first control of the condition
            // part; FocusConditionPart does the same.
            RadioButtonInTranType.Focus();
            RadioButtonInTranType.Select();
        }

        /// <summary>
        /// クリアボタンをクリックした場合の処理
        /// </summary>
        /// <param name="isInitializeView">集計開始状態への移行か</param>
        /// <param name="unlock">ロック解除をするか</param>
        public void ClearView(bool isInitializeView, bool unlock)
        {
            // ステータスバー表示の変更
            if (isInitializeView)
            {
                // isInitializeView true means aggregation is starting (the Cleared path), so the
                // progress bar and the ESC hint are shown; false resets the status bar to empty.
                StatusGuideText.Text = "集計中です... 実行を中止するにはESCキーを押してください。";
                StatusProgressBar.Visible = true;
            }
            else
            {
                StatusGuideText.Text = string.Empty;
                StatusProgressBar.Visible = false;
            }

            // The table leaves the tab order while it has no rows; FinishView sets TabStop back to
            // true once data is loaded.
            TreeTable.TabStop = false;

            // Unlocking asks the controller to release the adjusted data lock. Callers pass true
            // only when rows were displayed, as the JournalClass setter and the condition change
            // handlers do with DataRowCount > 0.
            if (unlock)
                m_Controller.UnlockInTranAdjustedData();

            TreeTable.TreeItems.Clear();

            // Passing null gives an unlocked footer and blanks every money footer cell;
            // SetCalcInfo(-1) then clears the row-dependent calc info text.
            DrawFotter(null);

            // 表示を更新する
            SetCalcInfo(-1);

            // ヘッダラベルの変更
            HeaderLabel.State = LabelStateType.Normal;
            HeaderLabel.LeftText = string.Empty;
            // The Mgr/Bu input lock flag is reset here so that the next FinishView decides it
            // afresh. While the flag is true, SetHeaderTextKmkInputLock leaves the header text
            // alone.
            m_IsInputLockMgrBu = false;
        }

        /// <summary>
        /// 画面の制御
        /// </summary>
        /// <param name="sender">イベントの送信元</param>
        /// <param name="args">イベントの状態</param>
        private void ViewDocument_Completed(object sender, EventArgs args)
        {
            // Completed is honoured only when it comes from the current document. BeginInvoke
            // queues FinishView on the UI thread without waiting, so the raising thread is not
            // held up; FinishView checks the document again because another one may replace it
            // before the queued call runs.
            ViewDocument viewDocument = sender as ViewDocument;
            if (viewDocument == null)
                return;
            if (viewDocument != this.ViewDocument)
                return;

            if (InvokeRequired)
            {
                BeginInvoke(new Action<bool, ViewDocument>(FinishView), viewDocument.Canceled, viewDocument);
                return;
            }
            FinishView(viewDocument.Canceled, viewDocument);
        }

        /// <summary>
        /// 画面の制御
        /// </summary>
        /// <param name="cancel">中断されているか</param>
        /// <param name="viewDocument">引数として発生したViewDocumentのインスタンス</param>
        private void FinishView(bool cancel, ViewDocument viewDocument)
        {
            // A Total started after this call was queued replaces ViewDocument, and a stale result
            // must not fill the table.
            if (viewDocument != this.ViewDocument)
                return;

            // ステータスバー表示の変更
            StatusProgressBar.Visible = false;
            this.Cursor = Cursors.Default;

            // A cancelled run, as after ESC through CancelView, only stops the busy display and
            // reports the cancellation; the table stays empty.
            if (viewDocument.Canceled)
            {
                StatusGuideText.Text = "集計は中止されました。";
                return;
            }

            // ShowCondition writes the condition that was used back into the controls. It must
            // come before the rows are added, because its JournalClass assignment runs ClearView,
            // which empties TreeItems; at this point there are no rows to lose or unlock.
            ShowCondition();
            StatusGuideText.Text = "集計が完了しました。";

            // データが1件以上存在した場合
            if (viewDocument.ReportList.Count > 0)
            {
                // ヘッダラベルの変更
                if (m_Controller.Condition.MgrBu.Type == MgrBuConditionType.Bu)
                {
                    // For a Bu condition, the selected Bu is looked up in the condition data. An
                    // Input lock on it makes the whole screen read-only through m_IsInputLockMgrBu
                    // and a header message.
                    BEBu beBu = m_Controller.ConditionData.BuList.Find(
                        delegate(BEBu target) { return target.Id == m_Controller.Condition.MgrBu.Id; });
                    if (beBu != null && beBu.BuLockType == MasterLockType.Input)
                    {
                        HeaderLabel.LeftText = string.Format("この{0}に対する入力権限がないため編集できません。", TermTool.事業);
                        m_IsInputLockMgrBu = true;
                    }
                }
                else
                {
                    // For a Mgr condition, the screen is read-only if the Mgr itself has an Input
                    // lock, or if any Bu whose MgrId is that Mgr has one. If the Mgr is not found
                    // in MgrList, no lock is set.
                    BEMgr beMgr = m_Controller.ConditionData.MgrList.Find(
                        delegate(BEMgr target) { return target.Id == m_Controller.Condition.MgrBu.Id; });
                    if (beMgr != null)
                    {
                        if (beMgr.MgrLockType == MasterLockType.Input)
                        {
                            HeaderLabel.LeftText = string.Format("この{0}に対する入力権限がないため編集できません。", TermTool.会計区分);
                            m_IsInputLockMgrBu = true;
                        }
                        else
                        {
                            if (m_Controller.ConditionData.BuList.Any(
                                    bu => bu.MgrId == beMgr.Id && bu.BuLockType == MasterLockType.Input))
                            {
                                HeaderLabel.LeftText = string.Format("入力権限がない{0}が存在するため編集できません。", TermTool.事業);
                                m_IsInputLockMgrBu = true;
                            }
                        }
                    }
                }

                // ツリーテーブルデータの設定
                TreeTable.TreeItems.AddRange(viewDocument.CreateDisplayTreeData().ToArray());

                //タップの割り当てが複雑になるため、個別にセルを指定して登録を抑制しない方針ですが、
                //差額行のセルにタブが割り当てられないように対応
                DrawFotter(viewDocument.ReportList.Find(row => row.DataType == DataType.Difference));

                // Rows now exist, so the table rejoins the tab order and the input frame is placed
                // on the first cell (0, 0) when there is at least one data row.
                TreeTable.TabStop = true;
                if (TreeTable.DataRowCount > 0)
                {
                    TreeTable.InputFrame = new Point(0, 0);
                }

                // Calc info is filled from row 0, where the input frame now sits.
                SetCalcInfo(0);

                // フォーカス保証
                TreeTable.Focus();
                TreeTable.Select();

                // 左上にフォーカスを合わせる。リストの1件目が明細（月次列）にあり、表示されていることに依存したコードです。
                {
                    // If the first report is a KmkLine with no Mgr, Bu or Kmk lock, focus moves to
                    // row 0's money cell for its first monthly item. A locked, group or heading
                    // first row keeps the frame at (0, 0). The cell name comes from
                    // CellNames.GetCellName, the same naming used when the columns were created.
                    BEInTranAdjustedDataReport reportFoot = viewDocument.ReportList[0];
                    if (reportFoot.DataType == DataType.KmkLine
                        && reportFoot.MgrLockType == MasterLockType.None
                        && reportFoot.BuLockType == MasterLockType.None
                        && reportFoot.KmkLockType == MasterLockType.None)
                    {
                        // 白塗りの集計行と見出し行は対象外

                        string strCellName = string.Empty;
                        strCellName = CellNames.GetCellName(reportFoot.MonthlyItem[0].Month);

                        TreeTable.SetCellFocus(0, strCellName);
                    }
                }

                // The header state is Edit when the document reports IsLocked and Refer otherwise.
                // The header text for Kmk-level locks is then computed for the current input row,
                // unless the Mgr/Bu lock message already holds it.
                if (viewDocument.IsLocked)
                {
                    HeaderLabel.State = LabelStateType.Edit;
                }
                else
                {
                    HeaderLabel.State = LabelStateType.Refer;
                }

                // ヘッダテキストの設定
                // 科目ロックされているかどうかの判定
                SetHeaderTextKmkInputLock(TreeTable.InputFrame.Y);

            }
            else // 会計単位が1件など、データが1件も存在しない場合
            {
                // メッセージボックス表示
                TormetoMessageBox.ShowInformation(this, "対象データがありません。", m_Controller.ClientInfo.Caption);

                // With no rows the user is told so and focus returns to the condition part;
                // TabStop stays false from ClearView.
                FocusFirst();
                HeaderLabel.State = LabelStateType.Normal;
            }
        }

        /// <summary>
        /// 合計行を更新します。
        /// </summary>
        /// <param name="difference">合計行のレポートデータ</param>
        private void DrawFotter(BEInTranAdjustedDataReport difference)
        {
            // With a difference report, the footer row is locked when any of its Kmk, Bu or Mgr
            // lock types is Difference. Each monthly money value is then written to the footer
            // cell named after that month.
            if (difference != null)
            {
                SetFooterRow(difference.KmkLockType == MasterLockType.Difference ||
                    difference.BuLockType == MasterLockType.Difference ||
                    difference.MgrLockType == MasterLockType.Difference);

                difference.MonthlyItem.ForEach(delegate(BEInTranAdjustedDataMonthlyItem monthlyItem)
                {
                    TreeTable.SetFootCellValue(CellNames.GetCellName(monthlyItem.Month), monthlyItem.Money);
                });
            }
            else
            {
                SetFooterRow(false);

                // Without a difference report every footer value cell is cleared. The caption
                // column is skipped because its only cell is an unnamed label from
                // CreateCaptionCell, and Dummy because InitializeTreeTableFooter adds it without
                // any cell, so Cells[0] would not exist.
                foreach (TormetoColumn footColumn in TreeTable.FootColumns)
                {
                    if (footColumn.Name == "DifferenceCaptionColumn" || footColumn.Name == "Dummy")
                        continue;

                    TreeTable.SetFootCellValue(footColumn.Cells[0].Name, null);
                }
            }
        }

        /// <summary>
        /// フッター行を設定
        /// </summary>
        /// <param name="isLock">差額行が変更されているかどうか</param>
        private void SetFooterRow(bool isLock)
        {
            // Builds the footer row: when locked, every value column gets a row column holding one
            // Locked cell with that column's cell name; when unlocked, an empty row is assigned,
            // carrying no locked cells. The same two columns as in DrawFotter are skipped for the
            // same reason.
            TormetoRow footRow = new TormetoRow();

            if (isLock)
            {
                foreach (TormetoColumn footColumn in this.TreeTable.FootColumns)
                {
                    if (footColumn.Name == "DifferenceCaptionColumn" || footColumn.Name == "Dummy")
                        continue;

                    TormetoRowColumn rowColumn = new TormetoRowColumn(footColumn.Name);
                    rowColumn.Cells.Add(new TormetoRowCell(footColumn.Cells[0].Name) { Locked = true });

                    footRow.Columns.Add(rowColumn);
                }
            }

            this.TreeTable.FootRow = footRow;
        }

        /// <summary>
        /// 画面の制御
        /// </summary>
        /// <param name="sender">イベントの送信元</param>
        /// <param name="args">イベントの状態</param>
        private void ViewDocument_FailedWithConstraint(object sender, EventArgs args)
        {
            // Constraint failures from a stale document are dropped, as are arguments of any type
            // other than InTranAdjustedDataEventArgs. The result object is passed to the UI thread
            // with Invoke, which waits for it.
            if (sender != m_ViewDocument)
                return;

            // エラー情報の取り出し
            InTranAdjustedDataEventArgs tempArgs = args as InTranAdjustedDataEventArgs;
            if (tempArgs == null)
                return;

            if (InvokeRequired)
            {
                Invoke(new Action<object>(DisplayConstraintError), tempArgs.Result);
                return;
            }
            DisplayConstraintError(tempArgs.Result);
        }

        /// <summary>
        /// 制約エラーが発生した場合の処理
        /// </summary>
        /// <param name="obj">エラー結果情報</param>
        private void DisplayConstraintError(object obj)
        {
            // ステータスバー表示の変更
            StatusProgressBar.Visible = false;
            // Stops the busy display first. The business error box is shown only when the result
            // is a BusinessEntityResult of a report list; any other result returns at once,
            // without a message and without moving focus.
            this.Cursor = Cursors.Default;
            StatusGuideText.Text = string.Empty;

            BusinessEntityResult<List<BEInTranAdjustedDataReport>> tempBusinessResult = obj as BusinessEntityResult<List<BEInTranAdjustedDataReport>>;
            if (tempBusinessResult == null)
                return;

            // 制約エラーボックスの表示
            TormetoBusinessErrorBox.Show(this, tempBusinessResult, m_Controller.Caption);

            FocusFirst();
        }

        /// <summary>
        /// 条件部にフォーカスする
        /// </summary>
        private void FocusConditionPart()
        {
            // Same focus move as FocusFirst; the deferred startup in NotifyStartingAsyncMaster
            // ends with it.
            RadioButtonInTranType.Focus();
            RadioButtonInTranType.Select();
        }

        #endregion

        #region 初期化

        /// <summary>
        /// フォーム初期化
        /// </summary>
        /// <param name="e">イベントデータを格納しているEventArgs</param>
        protected override void OnLoad(EventArgs e)
        {
            // If the controller fails to load outside the designer, the form closes at once and
            // base.OnLoad is not called. The JournalClass self-assignment runs the setter only for
            // its side effects: checked commands, toolbar image and calc info for the initial
            // Normal class.
            if (!base.DesignMode)
            {
                if (!m_Controller.Load())
                {
                    Close();
                    return;
                }
            }

            // 仕訳区分の初期化
            JournalClass = this.JournalClass;

            // プロファイルの復元
            m_Controller.LoadProfile();
            // コントロールの初期化
            InitializeControls();

            //起動中状態処理
            //マスタ読込完了イベントを利用しているため、読み込み終わり次第起動中状態を解除する。
            if (m_Controller.UseStartingAsyncMaster)
            {
                // With asynchronous master loading, the form shows its startup state and all
                // commands stay disabled until NotifyStartingAsyncMaster reverses both.
                UseStartupStatus = true;
                MainCommandManager.Enabled = false;
            }

            // ツリーテーブルの初期化
            bool createBeginningZan = (m_Controller.InTranKind == InTranKind.JournalData);
            // The first build has no month columns (createMonthly false); the year combo is filled
            // later in LoadOnShowEditCondition, and the month columns appear when Total rebuilds
            // the table. Until then only code, name and, for JournalData, the beginning balance
            // column exist.
            InitializeTreeTableCore(createBeginningZan, false);

            //画面幅が足りない場合の対応
            AdjustConditionControls();

            // 親クラスの処理を最後に行う
            base.OnLoad(e);
        }

        /// <summary>
        /// 画面レイアウトの調整
        /// </summary>
        private void AdjustConditionControls()
        {
            // The layout is left alone when the condition controls end left of the total button
            // with the panel margin to spare. Example: Right 473 against Left 736 plus margin 12
            // returns at once. Otherwise they would overlap, so the panel grows by a scroll bar
            // height and scrolls.
            int margin = PanelCondition.Left;

            if (this.FlowLayoutPanel.Right < this.ButtonTotal.Left + margin)
                return;

            this.PanelCondition.Height += DpiAdjustTool.ScrollBarHeight;
            this.PanelCondition.AutoScroll = true;
            // A zero-width label placed past FlowLayoutPanel.Right plus the button width and
            // margin extends the scrollable area, so AutoScroll can reach past the condition
            // controls.
            System.Windows.Forms.Label dummyLabel = new System.Windows.Forms.Label();
            dummyLabel.Width = 0;
            this.PanelCondition.Controls.Add(dummyLabel);
            dummyLabel.Location = new Point(this.FlowLayoutPanel.Right + this.ButtonTotal.Width + margin, 0);
        }

        /// <summary>
        /// フォームの表示の直前に発生します。
        /// </summary>
        /// <param name="e">EventArgs</param>
        protected override void OnShown(EventArgs e)
        {
            AccLog.Lap("NH30MainForm.OnShown() 開始");
            base.OnShown(e);

            // With asynchronous masters, the work of LoadOnShowEditCondition is deferred. Setting
            // m_DoneOnShown releases the wait in NotifyStartingAsyncMaster, which then runs that
            // work on the UI thread. Otherwise it runs here directly and m_DoneOnShown stays
            // false.
            if (m_Controller.UseStartingAsyncMaster)
            {
                // マスターを待つ遅延起動の場合は、マスター準備完了通知メソッドから呼び出し行う
                m_DoneOnShown = true;

                AccLog.Lap("NH30MainForm.OnShown() 終了");

                return;
            }

            LoadOnShowEditCondition();
            AccLog.Lap("NH30MainForm.OnShown() 終了");
        }

        /// <summary>
        /// OnShown内の動的処理を行います
        /// </summary>
        private void LoadOnShowEditCondition()
        {
            //フォーム表示前条件処理
            if (!m_Controller.FormShown())
            {
                // If the controller's pre-show step fails, the form is closed; the year combo is
                // still filled after it, which also selects its first entry.
                Close();
            }

            // 金額入力セルのComboBox項目の定義を確認し必要があれば項目を追加します
            InitComboBoxNumberItems();
        }

        /// <summary>
        /// マスタロード完了通知
        /// </summary>
        public void NotifyStartingAsyncMaster()
        {
            // Polls every 100 ms until OnShown has set m_DoneOnShown, so an early notification
            // waits instead of running the deferred startup before the form is shown. The
            // remaining work is queued with BeginInvoke, and this method returns without waiting
            // for it.
            AccLog.Lap("NH30MainForm.NotifyStartingAsyncMaster() 開始");

            // OnShown動作中はブロックする

            while (!m_DoneOnShown)
                Thread.Sleep(100);

            // On the UI thread, in this order: leave the startup state, enable commands, run the
            // queued master-completed actions such as deferred data binding, finish the OnShown
            // work, re-enable the controls parked in m_AsyncEnableControls, and focus the
            // condition part.
            this.BeginInvoke(new Action(() =>           // メソッド内の処理はUIスレッドで動作する
                {
                    // 起動中状態解除
                    this.UseStartupStatus = false;

                    // マスタ描画完了
                    this.CommandManager.Enabled = true;

                    // マスターロード完了アクション
                    m_MasterCompletedAcionList.ForEach(action => { action(); });

                    // 遅延起動の際は、OnShown内の処理が未完なので処理する
                    LoadOnShowEditCondition();

                    // マスタロード非対応の非同期化コントロール
                    m_AsyncEnableControls.ForEach(c =>
                        {
                            // Only visible controls are re-enabled, so a control hidden in the
                            // meantime stays disabled.
                            if (c.Visible) c.Enabled = true;
                        });

                    FocusConditionPart();
                }));
            AccLog.Lap("NH30MainForm.NotifyStartingAsyncMaster() 終了");
        }

        /// <summary>
        /// マスタロード完了時処理
        /// </summary>
        /// <param name="action">アクション</param>
        protected void MasterCompletedAcion(Action action)
        {
            // With synchronous masters the action runs now; otherwise it is queued, and
            // NotifyStartingAsyncMaster runs the queue in the order actions were added.
            if (m_Controller.UseStartingAsyncMaster)
                m_MasterCompletedAcionList.Add(action);
            else
                action();
        }

        /// <summary>
        /// AccControlのデータバインド処理を遅延させます。
        /// </summary>
        /// <typeparam name="T">対象になるコントロール</typeparam>
        /// <param name="targetControl">対象コントロール</param>
        protected void BindDataToAccControl<T>(T targetControl)
             where T : Control, IAccDataBinding
        {
            // Defers the control's TargetIsSource binding until the masters are available; see
            // MasterCompletedAcion.
            MasterCompletedAcion(
            () =>
            {
                targetControl.BindData(DataBindingDirection.TargetIsSource);
            });
        }

        /// <summary>
        /// フォームの終了前に発生します。
        /// </summary>
        /// <param name="e">イベント</param>
        protected override void OnClosing(CancelEventArgs e)
        {
            // A pending money edit is saved first. If Save fails, through view validation or
            // because the controller refuses, the close is cancelled and the controller is not
            // asked.
            base.OnClosing(e);

            if (TreeTable.IsInputEnabled && CellNames.IsEditMoneyCellName(TreeTable.InputName))
            {
                if (!Save())
                {
                    e.Cancel = true;
                    return;
                }
            }

            // The controller can still veto the close.
            if (!m_Controller.Closing())
                e.Cancel = true;
        }

        /// <summary>
        /// フォームが閉じられた後に発生します。
        /// </summary>
        /// <param name="e">イベント</param>
        protected override void OnClosed(EventArgs e)
        {
            base.OnClosed(e);

            // The profile is stored after the form has closed; LoadProfile in OnLoad reads it
            // back.
            m_Controller.SaveProfile();
        }

        /// <summary>
        /// キーが押されたときに発生します。
        /// </summary>
        /// <param name="e">イベント</param>
        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);

            // ESC asks the controller to cancel a running aggregation; the status text shown
            // during Total tells the user to do this.
            if (e.KeyData == Keys.Escape)
                m_Controller.CancelView();
        }

        /// <summary>
        /// ラジオボタンを初期化します。
        /// </summary>
        private void InitRadioButtonInTranType()
        {
            #region ラジオボタン RadioButtonInTranType

            // Rebuilds the transaction type choices from the controller's name list. When
            // BuManageMode is NotManage, every item except BuGroup is disabled right after being
            // added, using Count - 1 as its index. BuGroup is then selected in every mode.
            RadioButtonInTranType.ItemList.Clear();
            m_Controller.ConditionData.InTranNameList.ForEach(
                delegate(BEInTranName target)
                {
                    RadioButtonInTranType.ItemList.Add(new TormetoMultiRadioButton.Item(target.InTranType, target.Name));
                    if (m_Controller.ConditionData.Comp.BuManageMode == BuManageMode.NotManage)
                    {
                        if (target.InTranType != InTranType.BuGroup)
                        {
                            int index = RadioButtonInTranType.Count - 1;
                            RadioButtonInTranType.SetEnabled(index, false);
                        }
                    }
                });
            RadioButtonInTranType.SelectedValue = InTranType.BuGroup;

            #endregion
        }

        /// <summary>
        /// 事業間のコードを初期化します。
        /// </summary>
        private void InitCodeSettingMgrBu()
        {
            // Wires the Mgr/Bu code control to the controller: caption texts, the filter
            // predicates FilterMgr and FilterBu, and no unspecified choice for either part. The
            // pattern and label depend on BuManageMode: NotManage shows only Mgr, any other mode
            // shows Mgr_Bu.
            LabeledCodeSettingMgrBu.ClientProcess = m_Controller.ClientInfo;
            LabeledCodeSettingMgrBu.MessageCaption = m_Controller.Caption;
            LabeledCodeSettingMgrBu.ProgramName = m_Controller.Caption;
            LabeledCodeSettingMgrBu.PredicateMgr = new Predicate<BEMgr>(m_Controller.FilterMgr);
            LabeledCodeSettingMgrBu.PredicateBu = new Predicate<BEBu>(m_Controller.FilterBu);
            LabeledCodeSettingMgrBu.AllowMgrNoSpecify = false;
            LabeledCodeSettingMgrBu.AllowBuNoSpecify = false;

            if (m_Controller.ConditionData.Comp.BuManageMode == BuManageMode.NotManage)
            {
                LabeledCodeSettingMgrBu.CodeSetPattern = CodeSetPattern.Mgr;
                LabeledCodeSettingMgrBu.LabelText = string.Format("{0}(&M)", TermTool.会計区分);
            }
            else
            {
                LabeledCodeSettingMgrBu.CodeSetPattern = CodeSetPattern.Mgr_Bu;
                LabeledCodeSettingMgrBu.LabelText = string.Format("{0}／{1}(&M)", TermTool.会計区分, TermTool.事業_区分抜き);
            }
            // The control binds to m_Controller.Condition, and its first read from that entity is
            // deferred through BindDataToAccControl until the masters are ready.
            LabeledCodeSettingMgrBu.BindingEntity = m_Controller.Condition;

            //マスターロード完了に伴ったバインド処理の置き換え
            BindDataToAccControl(LabeledCodeSettingMgrBu);
        }

        /// <summary>
        /// 決算期間を初期化します。
        /// </summary>
        private void InitComboBoxNumberItems()
        {
            // Rebuilds the year list, with ThisYear always first. For JournalData the label reads
            // 入力年度 and Before1Year is added only when Comp.Number is above 1; Number 1 leaves a
            // single entry. For BudgetData the label reads 入力予算 and Before1Year is always added.
            // Any other kind keeps only ThisYear.
            this.ComboBoxNumber.Items.Clear();
            // 期首
            this.ComboBoxNumber.Items.Add(new InZanYearInfo() { InZanYear = InZanYear.ThisYear });
            if (m_Controller.InTranKind == InTranKind.JournalData)
            {
                // 入力年度
                ComboBoxNumber.LabelText = "入力年度(&T)";
                // 前年度
                if (1 < m_Controller.XComp.Comp.Number)
                {
                    this.ComboBoxNumber.Items.Add(new InZanYearInfo() { InZanYear = InZanYear.Before1Year });
                }
            }
            else if (m_Controller.InTranKind == InTranKind.BudgetData)
            {
                // 入力予算
                ComboBoxNumber.LabelText = "入力予算(&T)";
                // 前年度予算
                this.ComboBoxNumber.Items.Add(new InZanYearInfo() { InZanYear = InZanYear.Before1Year });
            }

            // ThisYear is always added, so the list is never empty here and the first entry is
            // always selected.
            if (ComboBoxNumber.Items.Count > 0)
                ComboBoxNumber.SelectedIndex = 0;
            //マスタ読込の非同期化に対応したが、待てなくもないので（速い場合は瞬間的）
            if (m_Controller.UseStartingAsyncMaster && !m_DoneOnShown)
            {
                // During an asynchronous startup before OnShown, the combo is disabled and
                // recorded so that NotifyStartingAsyncMaster enables it again.
                this.ComboBoxNumber.Enabled = false;
                m_AsyncEnableControls.Add(this.ComboBoxNumber);
            }
        }

        /// <summary>
        /// メニューの初期化
        /// </summary>
        private void InitializeMenuItem()
        {
            // For BudgetData the Setting menu loses the past-term entry, two separators and the
            // journal class submenu, and the toolbar hides its journal class drop-down and that
            // separator. The move direction and auto-reflect entries remain.
            if (m_Controller.InTranKind == InTranKind.BudgetData)
            {
                // 策定区分の場合（前年度会計期間の設定、仕訳区分、月次仕訳の場合の移動方向、自動更新は不要

                // メニューの移動方向以降のセパレータの削除
                SettingMenu.DropDownItems.Remove(this.EditItemPastCompTerm);
                SettingMenu.DropDownItems.Remove(this.SettingItemMoveDirectionSeparator);
                SettingMenu.DropDownItems.Remove(this.SettingItemMonthlySeparator);
                SettingMenu.DropDownItems.Remove(this.SettingItemJournalClass);
                // ツールバーのセパレータ
                ToolItemJournalClassSeparator.Visible = false;
                // ツールバーの移動方向
                ToolItemJournalClass.Visible = false;
            }
        }

        /// <summary>
        /// コントロールを初期化します。
        /// </summary>
        private void InitializeControls()
        {
            // メニューの初期化
            InitializeMenuItem();

            // ラジオボタンを初期化します。
            InitRadioButtonInTranType();

            // 事業間のコードを初期化します。
            InitCodeSettingMgrBu();

            // ステータスエリアの描画
            SetCalcInfo(-1);

            // ダミーラベルの表示設定
            LabelDummy.Visible = (!m_Controller.UseBu);

            // 描画しているコントロールにフィットさせる
            PanelCondition.Height = FlowLayoutPanel.Height + CalculateInfo.LastRowHeight + 6;
        }

        /// <summary>
        /// データを表示するコントロールを初期化します。
        /// </summary>
        private void InitializeTreeTable()
        {
            // 条件部の値を設定する

            // 事業間のコードを初期化します。
            LabeledCodeSettingMgrBu.BindData(DataBindingDirection.SourceIsTarget);

            // 期首繰越が表示されるか
            bool createBeginningZan = (m_Controller.InTranKind == InTranKind.JournalData);
            // Called by Total and OnRefresh. The Mgr/Bu control's values are first pushed back to
            // its bound condition (SourceIsTarget). The table is then rebuilt with month columns
            // for the selected year, with the beginning balance column only for JournalData.
            InitializeTreeTableCore(createBeginningZan, true);
        }

        /// <summary>
        /// データを表示するコントロールを初期化
        /// </summary>
        private void InitializeTreeTableCore(bool createBeginningZan, bool createMonthly)
        {
            // 基本サイズの設定
            InitializeTreeTableBase();

            // ヘッダの設定を行います
            InitializeTreeTableHeader(createBeginningZan, createMonthly);

            // ボディの設定を行います
            InitializeTreeTableBody(createBeginningZan, createMonthly);

            // フッターの設定を行います
            InitializeTreeTableFooter(createBeginningZan, createMonthly);

            // カスタム行の設定を行います
            InitializeTreeTableCustomRows();

            // 最初の科目コードの部分を何列目から通常列にするかを設定する。グループに1列使われるので、合計すると2
            TreeTable.FixBeginColumnCount = 2;

            // データを表示するコントロールの初期化
            TreeTable.UpdateTable();
        }

        /// <summary>
        /// データを表示するコントロールの基本部分を初期化
        /// </summary>
        private void InitializeTreeTableBase()
        {
            // This is the first step of InitializeTreeTableCore, which always runs base, header,
            // body, footer and custom rows in that order, fixes two leading columns (code and
            // name) and calls UpdateTable. The footer uses the plain row colours for both its
            // normal and alternate styles.
            TreeTable.BodyColumns.DefaultStyle.ForeColor = DefaultLabelStyle.TableRowForeColor;
            TreeTable.BodyColumns.DefaultStyle.BackColor = DefaultLabelStyle.TableRowBackColor;
            TreeTable.BodyColumns.DefaultAltStyle.ForeColor = DefaultLabelStyle.TableRowAltForeColor;
            TreeTable.BodyColumns.DefaultAltStyle.BackColor = DefaultLabelStyle.TableRowAltBackColor;
            TreeTable.FootColumns.DefaultStyle.ForeColor = DefaultLabelStyle.TableRowForeColor;
            TreeTable.FootColumns.DefaultStyle.BackColor = DefaultLabelStyle.TableRowBackColor;
            TreeTable.FootColumns.DefaultAltStyle.ForeColor = DefaultLabelStyle.TableRowForeColor;
            TreeTable.FootColumns.DefaultAltStyle.BackColor = DefaultLabelStyle.TableRowBackColor;
            // IndentWidth must be set before the header, body and footer compute the code column
            // width from it; this value of 1 replaces the designer's 2.
            TreeTable.IndentWidth = 1;
        }

        /// <summary>
        /// データを表示するコントロールのヘッダを初期化します。
        /// </summary>
        /// <param name="createBeginningZan">期首繰越が表示されるか</param>
        /// <param name="createMonthly">月次列を動的に生成するか</param>
        private void InitializeTreeTableHeader(bool createBeginningZan, bool createMonthly)
        {
            // Header, body and footer repeat the same width calculation so that the code column
            // lines up in all three. The width must fit the longest code at its tree depth: a Kmk
            // code with two indents, the longer of Hojo and Cyu codes with three, and a Sho code
            // with four, plus 2 spare.
            TreeTable.HeadColumns.Clear();

            TormetoColumn column;
            TormetoCell cell;

            //列幅計算
            short kmkLength = m_Controller.XComp.Comp.KmkCodeLength;
            short hojoLength = Math.Max(m_Controller.XComp.Comp.HojoCodeLength, m_Controller.XComp.Comp.CyuCodeLength);
            short shoLength = m_Controller.XComp.Comp.ShoCodeLength;

            // Example with IndentWidth 1, Kmk 6, Hojo 4, Cyu 5 and Sho 3: max(6+2, 3+5, 4+3) = 8,
            // plus 2 gives 10, and the column is created 4 wider, at 14.
            float columnWidthLength = kmkLength + TreeTable.IndentWidth * 2f;
            columnWidthLength = Math.Max(columnWidthLength, TreeTable.IndentWidth * 3f + hojoLength);
            columnWidthLength = Math.Max(columnWidthLength, TreeTable.IndentWidth * 4f + shoLength);

            //余裕分（手動で若干長めに）
            columnWidthLength = columnWidthLength + 2;

            column = new TormetoColumn("CodeColumn", columnWidthLength + 4f); //指定された長さの半角文字が表示できる長さ
            column.Style = new TormetoColumnStyle(DefaultLabelStyle.ReportTitleForeColor, DefaultLabelStyle.TitleAltBackColor1, BorderStyle.Fixed3D);
            column.Cells.Add(CreateCaptionCell("コード"));
            TreeTable.HeadColumns.Add(column);

            // 科目名
            column = new TormetoColumn("NameColumn", 26); //全角最高13桁
            column.Style = new TormetoColumnStyle(DefaultLabelStyle.ReportTitleForeColor, DefaultLabelStyle.TitleAltBackColor1, BorderStyle.Fixed3D);
            cell = CreateCaptionCell("科 目 名");
            column.Cells.Add(cell);
            TreeTable.HeadColumns.Add(column);

            // 期首繰越
            if (createBeginningZan)
            {
                column = new TormetoColumn("BeginningBalanceColumn", 18);
                column.Style = new TormetoColumnStyle(DefaultLabelStyle.ReportTitleForeColor, DefaultLabelStyle.TitleAltBackColor1, BorderStyle.Fixed3D);
                column.Cells.Add(CreateCaptionCell("期首残高"));
                TreeTable.HeadColumns.Add(column);
            }

            // 月次列
            if (createMonthly)
            {
                // Month columns exist only when the caller asks for them. Both such callers run
                // RetrieveCondition first, which refuses an empty year selection, so the cast has
                // an item. Ranges whose State is false are skipped, and column names must match
                // those in the body, footer and HeadLineRow.
                InZanYearInfo item = (InZanYearInfo)this.ComboBoxNumber.SelectedItem;

                m_Controller.GetTargetMonthRange(item.InZanYear).ForEach(delegate(BEMonthRange monthRange)
                {
                    if (!monthRange.State)
                        return;

                    column = new TormetoColumn(ColumnNames.GetMonthlyColumnName(monthRange.Month), 18);
                    column.Style = new TormetoColumnStyle(DefaultLabelStyle.ReportTitleForeColor, DefaultLabelStyle.TitleAltBackColor1, BorderStyle.Fixed3D);
                    column.Cells.Add(CreateCaptionCell(string.Format("{0}月度", StringTool.ToZenkakuKana(monthRange.Month.ToString()))));
                    TreeTable.HeadColumns.Add(column);
                });
            }

            // 表示調整用
            column = new TormetoColumn("Dummy", 0);
            column.Style = new TormetoColumnStyle(DefaultLabelStyle.ReportTitleForeColor, DefaultLabelStyle.TitleAltBackColor1, BorderStyle.Fixed3D);
            // The zero-width Dummy column is resizable and holds a non-editable empty caption; the
            // body and footer column lists end with a column of the same name.
            column.CanResize = true;
            cell = CreateCaptionCell(string.Empty);
            cell.CanResize = true;
            cell.EditMode = false;
            column.Cells.Add(cell);
            TreeTable.HeadColumns.Add(column);
        }

        /// <summary>
        /// データを表示するコントロールのボディを初期化
        /// </summary>
        /// <param name="createBeginningZan">期首繰越が表示されるか</param>
        /// <param name="createMonthly">月次列を動的に生成するか</param>
        private void InitializeTreeTableBody(bool createBeginningZan, bool createMonthly)
        {
            // The body cells carry the names that the event handlers, Jump, row copy and the
            // custom rows look up: KmkCodeCell, KmkNameCell, BeginningBalanceCell, and one money
            // cell per month from CellNames.GetCellName.
            TreeTable.BodyColumns.Clear();

            TormetoColumn column;
            TormetoCell cell;

            //列幅計算
            short kmkLength = m_Controller.XComp.Comp.KmkCodeLength;
            short hojoLength = Math.Max(m_Controller.XComp.Comp.HojoCodeLength, m_Controller.XComp.Comp.CyuCodeLength);
            short shoLength = m_Controller.XComp.Comp.ShoCodeLength;

            float columnWidthLength = kmkLength + TreeTable.IndentWidth * 2f;
            columnWidthLength = Math.Max(columnWidthLength, TreeTable.IndentWidth * 3f + hojoLength);
            columnWidthLength = Math.Max(columnWidthLength, TreeTable.IndentWidth * 4f + shoLength);

            //余裕分（手動で若干長めに）
            columnWidthLength = columnWidthLength + 2;

            column = new TormetoColumn("CodeColumn", columnWidthLength + 4f); //指定された長さの半角文字が表示できる長さ
            // The Kmk code cell is editable so a code can be typed for a jump, is limited to
            // KmkCodeLength characters, and is left out of the tab order.
            cell = new TormetoCell("KmkCodeCell", CellType.String);
            cell.TextHeight = 1;
            cell.LimitLength = kmkLength;
            cell.AllowTextFlags = AllowTextFlags.Numeric | AllowTextFlags.Alphabet | AllowTextFlags.ZenkakuAlphanumeric;
            cell.FilterTextFlags = AllowTextFlags.DenyAscii;
            cell.DenyChars = new char[] { ' ' };
            cell.TrimStartMode = false;
            cell.TrimEndMode = false;
            cell.CellStyle.Alignment = StringAlignment.Near;
            cell.EditMode = true;
            cell.TabStop = false;
            // Locked rows show OutputDefine.LockString_KmkCode for the current Comp in place of
            // the code.
            cell.CellStyle.LockText = OutputDefine.LockString_KmkCode(m_Controller.XComp.Comp);
            // Partner links form a chain from KmkCodeCell to HojoCodeCell to ShoCodeCell across
            // the custom rows, and KmkNameCell points to BeginningBalanceCell.
            cell.Partner = "HojoCodeCell";
            column.Cells.Add(cell);
            TreeTable.BodyColumns.Add(column);

            // 科目名
            column = new TormetoColumn("NameColumn", 26);
            cell = new TormetoCell("KmkNameCell", CellType.String);
            cell.TextHeight = 1;
            cell.Partner = "BeginningBalanceCell";
            column.Cells.Add(cell);
            TreeTable.BodyColumns.Add(column);

            // 期首繰越
            if (createBeginningZan)
            {
                column = new TormetoColumn("BeginningBalanceColumn", 18);
                // Beginning balance and every month column use CreateMoneyCell and are editable in
                // the body.
                cell = CreateMoneyCell("BeginningBalanceCell");
                cell.EditMode = true;
                column.Cells.Add(cell);
                TreeTable.BodyColumns.Add(column);
            }

            // 月次列
            if (createMonthly)
            {
                InZanYearInfo item = (InZanYearInfo)this.ComboBoxNumber.SelectedItem;

                m_Controller.GetTargetMonthRange(item.InZanYear).ForEach(delegate(BEMonthRange monthRange)
                {
                    if (!monthRange.State)
                        return;

                    column = new TormetoColumn(ColumnNames.GetMonthlyColumnName(monthRange.Month), 18);

                    cell = CreateMoneyCell(CellNames.GetCellName(monthRange.Month));
                    cell.EditMode = true;

                    column.Cells.Add(cell);
                    TreeTable.BodyColumns.Add(column);
                });
            }

            // 表示調整用
            column = new TormetoColumn("Dummy", 0);
            column.CanResize = true;
            // A label cell with empty fixed text fills the resizable Dummy column.
            cell = new TormetoCell("DummyDummyCell", CellType.Label);
            cell.CellStyle.FixText = string.Empty;
            cell.CanResize = true;
            cell.EditMode = false;
            column.Cells.Add(cell);
            TreeTable.BodyColumns.Add(column);
        }

        /// <summary>
        /// データを表示するコントロールのフッタを初期化
        /// </summary>
        /// <param name="createBeginningZan">期首繰越が表示されるか</param>
        /// <param name="createMonthly">月次列を動的に生成するか</param>
        private void InitializeTreeTableFooter(bool createBeginningZan, bool createMonthly)
        {
            // The footer has no separate code or name column; one caption column spans both.
            TreeTable.FootColumns.Clear();

            TormetoColumn column;
            TormetoCell cell;

            //列幅計算
            short kmkLength = m_Controller.XComp.Comp.KmkCodeLength;
            short hojoLength = Math.Max(m_Controller.XComp.Comp.HojoCodeLength, m_Controller.XComp.Comp.CyuCodeLength);
            short shoLength = m_Controller.XComp.Comp.ShoCodeLength;

            float columnWidthLength = kmkLength + TreeTable.IndentWidth * 2f;
            columnWidthLength = Math.Max(columnWidthLength, TreeTable.IndentWidth * 3f + hojoLength);
            columnWidthLength = Math.Max(columnWidthLength, TreeTable.IndentWidth * 4f + shoLength);

            //余裕分（手動で若干長めに）
            columnWidthLength = columnWidthLength + 2;

            // 表示調整用
            column = new TormetoColumn("DifferenceCaptionColumn", columnWidthLength + 4f + 26);//科目名の幅と合わせる
            // Its width is the code column width plus 4 plus the 26 of the name column. With the
            // header example this is 10 + 4 + 26 = 40, so the money columns below line up with the
            // body.
            column.Style = new TormetoColumnStyle(DefaultLabelStyle.ReportTitleForeColor, DefaultLabelStyle.TitleAltBackColor1, BorderStyle.Fixed3D);
            cell = CreateCaptionCell("差額(借方 - 貸方)");

            column.Cells.Add(cell);
            TreeTable.FootColumns.Add(column);

            // 期首繰越
            if (createBeginningZan)
            {
                column = new TormetoColumn("BeginningBalanceColumn", 18);
                // Footer value columns use a left-to-right gradient and money cells with the same
                // names as the body, which DrawFotter and SetFooterRow address by name.
                column.Gradient = GradientEnabled.LeftToRight;
                cell = CreateMoneyCell("BeginningBalanceCell");

                column.Cells.Add(cell);
                TreeTable.FootColumns.Add(column);
            }

            // 月次列
            if (createMonthly)
            {
                InZanYearInfo item = (InZanYearInfo)this.ComboBoxNumber.SelectedItem;

                m_Controller.GetTargetMonthRange(item.InZanYear).ForEach(delegate(BEMonthRange monthRange)
                {
                    if (!monthRange.State)
                        return;

                    column = new TormetoColumn(ColumnNames.GetMonthlyColumnName(monthRange.Month), 18);
                    column.Gradient = GradientEnabled.LeftToRight;
                    cell = CreateMoneyCell(CellNames.GetCellName(monthRange.Month));

                    column.Cells.Add(cell);
                    TreeTable.FootColumns.Add(column);
                });
            }

            // 表示調整用
            column = new TormetoColumn("Dummy", 0);
            // The footer Dummy column is added without a cell, which is why DrawFotter and
            // SetFooterRow skip it by name.
            column.Gradient = GradientEnabled.LeftToRight;
            column.CanResize = true;
            cell.EditMode = false;
            TreeTable.FootColumns.Add(column);
        }

        /// <summary>
        /// データを表示するコントロールのカスタム行を初期化
        /// </summary>
        private void InitializeTreeTableCustomRows()
        {
            // Custom rows are rebuilt from scratch; when no year is selected the method ends with
            // none at all.
            TreeTable.CustomRows.Clear();
            if (this.ComboBoxNumber.SelectedItem == null)
                return;

            //月次列初期化の際、最終月を得るために先にインスタンスを生成
            InZanYearInfo item = (InZanYearInfo)this.ComboBoxNumber.SelectedItem;
            // The month ranges are fetched once and reused for the HeadLineRow columns and the
            // three month-lock rows.
            List<BEMonthRange> monthRanges = m_Controller.GetTargetMonthRange(item.InZanYear);

            AccCustomRow customRow;
            AccCustomColumn customColumn;
            TormetoCell cell;

            // 明細行補助のカスタム列（コード）
            customColumn = new AccCustomColumn("CodeColumn");

            // HojoRow's code cell allows the longer of HojoCodeLength and CyuCodeLength. It shows
            // the Cyu lock string when Cyu codes are longer, and the Hojo one otherwise, including
            // when the lengths are equal.
            cell = new TormetoCell("HojoCodeCell", CellType.String);
            cell.TextHeight = 1;

            cell.LimitLength = Math.Max(m_Controller.XComp.Comp.HojoCodeLength, m_Controller.XComp.Comp.CyuCodeLength);
            cell.AllowTextFlags = AllowTextFlags.DenyAscii;
            cell.DenyChars = new char[] { ' ' };
            cell.TrimStartMode = false;
            cell.TrimEndMode = false;
            cell.CellStyle.Alignment = StringAlignment.Near;
            cell.EditMode = true;
            cell.TabStop = false;
            cell.CellStyle.LockText = (m_Controller.XComp.Comp.HojoCodeLength < m_Controller.XComp.Comp.CyuCodeLength)
                                      ? OutputDefine.LockString_CyuCode(m_Controller.XComp.Comp)
                                      : OutputDefine.LockString_HojoCode(m_Controller.XComp.Comp);
            cell.Partner = "ShoCodeCell";

            customColumn.Cells.Add(cell);

            // 明細行小科目のカスタム列（コード）
            AccCustomColumn shoCustomColumn = new AccCustomColumn("CodeColumn");

            // ShoRow's code cell is limited to ShoCodeLength and shows the Sho lock string on
            // locked rows.
            cell = new TormetoCell("ShoCodeCell", CellType.String);
            cell.TextHeight = 1;

            cell.LimitLength = m_Controller.XComp.Comp.ShoCodeLength;
            cell.AllowTextFlags = AllowTextFlags.DenyAscii;
            cell.DenyChars = new char[] { ' ' };
            cell.TrimStartMode = false;
            cell.TrimEndMode = false;
            cell.CellStyle.Alignment = StringAlignment.Near;
            cell.EditMode = true;
            cell.TabStop = false;
            cell.CellStyle.LockText = OutputDefine.LockString_ShoCode(m_Controller.XComp.Comp);

            shoCustomColumn.Cells.Add(cell);

            // 科目行
            customRow = new AccCustomRow("KmkGroupRow");
            // KmkGroupRow is fully read-only and draws in the group foreground colour on both the
            // normal and alternate backgrounds.
            customRow.Style = new TormetoColumnStyle(AccColors.TableColors.KmkGroupForeColor, DefaultLabelStyle.TableRowBackColor);
            customRow.AltStyle = new TormetoColumnStyle(AccColors.TableColors.KmkGroupForeColor, DefaultLabelStyle.TableRowAltBackColor);
            customRow.AllNotEdit = true;
            TreeTable.CustomRows.Add(customRow);

            // 明細行補助
            customRow = new AccCustomRow("HojoRow");
            // HojoRow and ShoRow differ from a plain row only by the custom CodeColumn holding
            // HojoCodeCell or ShoCodeCell.
            customRow.CustomColumns.Add(customColumn);
            TreeTable.CustomRows.Add(customRow);

            // 明細行小科目
            customRow = new AccCustomRow("ShoRow");
            customRow.CustomColumns.Add(shoCustomColumn);
            TreeTable.CustomRows.Add(customRow);

            // 明細行見出し
            customRow = new AccCustomRow("HeadLineRow");
            customRow.AllNotEdit = true;
            // HeadLineRow and CalculateRow are fully read-only. HeadLineRow lists custom columns
            // for code, beginning balance (JournalData only) and each month in State, while
            // CalculateRow, the difference row, lists only the code column. GotCellFocus,
            // EnterInputRow, InputFrameChanged and SetCalcInfo all skip CalculateRow by name.
            customRow.CustomColumns.Add(new AccCustomColumn("CodeColumn"));
            if (m_Controller.InTranKind == InTranKind.JournalData)
                customRow.CustomColumns.Add(new AccCustomColumn("BeginningBalanceColumn"));

            monthRanges.ForEach(delegate(BEMonthRange monthRange)
            {
                if (!monthRange.State)
                    return;
                customRow.CustomColumns.Add(new AccCustomColumn(ColumnNames.GetMonthlyColumnName(monthRange.Month)));
            });
            TreeTable.CustomRows.Add(customRow);

            // 差額行
            customRow = new AccCustomRow("CalculateRow");
            customRow.AllNotEdit = true;
            customRow.CustomColumns.Add(new AccCustomColumn("CodeColumn"));
            TreeTable.CustomRows.Add(customRow);

            // 編集不可行　明細行（編集不可セルあり : 期首繰越）
            customRow = new AccCustomRow("CanNotEditBeginningBalanceRow");
            // The CanNotEdit rows name the cells to switch through ModeChangeCellNames: either the
            // beginning balance cell or every month cell in State, in plain, Hojo and Sho
            // variants. GotCellFocus recognises the Hojo and Sho variants by name to send focus
            // back to the right code cell.
            customRow.ModeChangeCellNames.Add("BeginningBalanceCell");
            TreeTable.CustomRows.Add(customRow);

            // 編集不可行　明細行（編集不可セルあり : 各月度）
            customRow = new AccCustomRow("CanNotEditMonthRow");
            monthRanges.ForEach(delegate(BEMonthRange monthRange)
            {
                if (!monthRange.State)
                    return;
                customRow.ModeChangeCellNames.Add(CellNames.GetCellName(monthRange.Month));
            });
            TreeTable.CustomRows.Add(customRow);

            //　編集不可行　明細行補助（編集不可セルあり : 期首繰越）
            customRow = new AccCustomRow("CanNotEditBeginningBalanceHojoRow");
            customRow.ModeChangeCellNames.Add("BeginningBalanceCell");
            // The Hojo and Sho variants reuse the custom column objects created above, so these
            // code cells are configured in one place for every row that shares them.
            customRow.CustomColumns.Add(customColumn);
            TreeTable.CustomRows.Add(customRow);

            //　編集不可行　明細行補助（編集不可セルあり : 各月度）
            customRow = new AccCustomRow("CanNotEditMonthHojoRow");
            monthRanges.ForEach(delegate(BEMonthRange monthRange)
            {
                if (!monthRange.State)
                    return;
                customRow.ModeChangeCellNames.Add(CellNames.GetCellName(monthRange.Month));
            });
            customRow.CustomColumns.Add(customColumn);
            TreeTable.CustomRows.Add(customRow);

            //　編集不可行　明細行小科目（編集不可セルあり : 期首繰越）
            customRow = new AccCustomRow("CanNotEditBeginningBalanceShoRow");
            customRow.ModeChangeCellNames.Add("BeginningBalanceCell");
            customRow.CustomColumns.Add(shoCustomColumn);
            TreeTable.CustomRows.Add(customRow);

            //　編集不可行　明細行小科目（編集不可セルあり : 各月度）
            customRow = new AccCustomRow("CanNotEditMonthShoRow");
            monthRanges.ForEach(delegate(BEMonthRange monthRange)
            {
                if (!monthRange.State)
                    return;
                customRow.ModeChangeCellNames.Add(CellNames.GetCellName(monthRange.Month));
            });
            customRow.CustomColumns.Add(shoCustomColumn);
            TreeTable.CustomRows.Add(customRow);

            // 編集不可行　明細行（全セル編集不可）
            customRow = new AccCustomRow("FixRow");
            // FixRow, FixHojoRow and FixShoRow lock every cell. Jump checks these three names and
            // only moves the input frame onto such a row instead of focusing its code cell.
            customRow.AllNotEdit = true;
            TreeTable.CustomRows.Add(customRow);

            // 編集不可行　明細行補助（全セル編集不可）
            customRow = new AccCustomRow("FixHojoRow");
            customRow.AllNotEdit = true;
            customRow.CustomColumns.Add(customColumn);
            TreeTable.CustomRows.Add(customRow);

            // 編集不可行　明細行小科目（全セル編集不可）
            customRow = new AccCustomRow("FixShoRow");
            customRow.AllNotEdit = true;
            customRow.CustomColumns.Add(shoCustomColumn);
            TreeTable.CustomRows.Add(customRow);
        }

        /// <summary>
        /// ヘッダセルを生成します。
        /// </summary>
        /// <param name="fixText">キャプション</param>
        /// <returns>生成されたヘッダセル</returns>
        private TormetoCell CreateCaptionCell(string fixText)
        {
            // Header and footer caption cells are unnamed, centred, 3D-bordered labels; the empty
            // name is why caption columns are skipped wherever cells are addressed by name.
            return new TormetoCell(string.Empty, CellType.Label)
            {
                CellStyle =
            {
                Alignment = StringAlignment.Center,
                LineAlignment = StringAlignment.Center,
                FixText = fixText,
                Border = BorderStyle.Fixed3D,
                BorderSide = CellBorderSide.All,
            },
            };
        }

        /// <summary>
        /// 明細行月度、合計行用のセルを生成します。
        /// </summary>
        /// <param name="cellName">セル名</param>
        /// <returns>セル</returns>
        private TormetoCell CreateMoneyCell(string cellName)
        {
            // All body and footer money cells share this setup: integers with comma formatting,
            // right-aligned, negatives allowed, LimitLength 12 and MinusLimitLength 11, and a
            // fixed mask shown on locked rows.
            TormetoCell cell = new TormetoCell(cellName, CellType.IntegerWithComma);

            cell.TextHeight = 1;
            cell.TextWidth = 18;
            cell.FormatComma = true;
            cell.CellStyle.Alignment = StringAlignment.Far;
            cell.CellStyle.LineAlignment = StringAlignment.Center;
            cell.LimitLength = 12;
            cell.MinusLimitLength = 11;
            cell.CellStyle.LockText = "***,***,***,***";
            cell.AllowMinus = true;
            return cell;
        }

        #endregion

        #region セルフォーカスを管理する処理

        /// <summary>
        /// 強調表示を解除します。
        /// </summary>
        private void EmphasisCancel()
        {
            // Restores the default style of the header caption that was highlighted. The index is
            // range-checked because the header columns may have been rebuilt since. -1 means
            // nothing is highlighted, and the field always ends at -1.
            if (m_EmphasisColumnIndex > -1 &&
                m_EmphasisColumnIndex < TreeTable.HeadColumns.Count)
            {
                TormetoCell cell = null;
                cell = TreeTable.HeadColumns[m_EmphasisColumnIndex].Cells[0];
                if (cell != null)
                {
                    cell.Style = (TormetoColumnStyle)null;
                }
            }

            m_EmphasisColumnIndex = -1;
        }

        /// <summary>
        /// 入力中の列を強調表示します。
        /// </summary>
        private void EmphasisInputColumnCaption()
        {
            // Finds the body column whose cells include the input cell; if none does, columnIndex
            // ends equal to BodyColumns.Count. The old highlight is removed first, so at most one
            // caption is highlighted. The stored index lets TreeTable_ClickCell tell whether a
            // click hit the highlighted column.
            int columnIndex = 0;

            for (; columnIndex < TreeTable.BodyColumns.Count; columnIndex++)
            {
                if (TreeTable.BodyColumns[columnIndex].Cells.Contains(TreeTable.BodyColumns.GetCell(TreeTable.InputName)))
                {
                    break;
                }
            }

            EmphasisCancel();

            // Columns 0 and 1 (code and name) are never highlighted, nor is anything when no
            // column holds the input cell.
            if (columnIndex < 2 || columnIndex >= TreeTable.BodyColumns.Count)
                return;

            // 列を強調表示にする
            TreeTable.HeadColumns[columnIndex].Cells[0].Style =
                new TormetoColumnStyle(DefaultLabelStyle.TableTitleSelectionForeColor,
                    DefaultLabelStyle.TableTitleSelectionBackColor);
            m_EmphasisColumnIndex = columnIndex;
        }

        /// <summary>
        /// 科目コードリストを作成する
        /// </summary>
        /// <returns>科目コードリスト</returns>
        private List<string[]> CreateCodeList()
        {
            // Builds [index, code] pairs for the rows a code jump can reach. For a top-level row
            // these are all top-level items with their KmkCodeCell value. For a nested row they
            // are all siblings under the same parent, each with the first of KmkCodeCell,
            // HojoCodeCell or ShoCodeCell it has. Rows without a code get an empty string, and the
            // index is kept as text.
            List<string[]> codeList = new List<string[]>();
            if (TreeTable.GetOpenTreeData(TreeTable.SelectedArea.Y).Level == 0)
            {
                for (int dataIndex = 0; dataIndex < TreeTable.TreeItems.Count; dataIndex++)
                {
                    string[] data = new string[2];
                    data[0] = dataIndex.ToString();

                    AccCellData cellKmkdata = TreeTable.TreeItems[dataIndex].CellDatas["KmkCodeCell"];
                    if (cellKmkdata != null && cellKmkdata.Value != null)
                    {
                        data[1] = cellKmkdata.Value.ToString();
                        codeList.Add(data);
                    }
                    else
                    {
                        data[1] = string.Empty;
                        codeList.Add(data);
                    }
                }
            }
            else
            {
                AccTreeData parentData = TreeTable.GetOpenTreeData(TreeTable.SelectedArea.Y).ParentData;
                for (int childIndex = 0; childIndex < parentData.TreeItems.Count; childIndex++)
                {
                    string[] data = new string[2];
                    data[0] = childIndex.ToString();

                    if (parentData.TreeItems[childIndex].CellDatas["KmkCodeCell"] != null)
                    {
                        data[1] = parentData.TreeItems[childIndex].CellDatas["KmkCodeCell"].Value.ToString();
                        codeList.Add(data);
                    }
                    else if (parentData.TreeItems[childIndex].CellDatas["HojoCodeCell"] != null)
                    {
                        data[1] = parentData.TreeItems[childIndex].CellDatas["HojoCodeCell"].Value.ToString();
                        codeList.Add(data);
                    }
                    else if (parentData.TreeItems[childIndex].CellDatas["ShoCodeCell"] != null)
                    {
                        data[1] = parentData.TreeItems[childIndex].CellDatas["ShoCodeCell"].Value.ToString();
                        codeList.Add(data);
                    }
                    else
                    {
                        data[1] = string.Empty;
                        codeList.Add(data);
                    }
                }
            }

            // Sorting by code lets Jump pick the next code after a non-matching input by scanning
            // in order.
            codeList.Sort(CompareCodeListByCode);

            return codeList;
        }

        /// <summary>
        /// コードでCodeListを比較   
        /// </summary>
        /// <param name="target1">比較対象1</param>
        /// <param name="target2">比較対象2</param>
        /// <returns>コードで比較し、等しい場合はインデックスで比較した結果</returns>
        private int CompareCodeListByCode(string[] target1, string[] target2)
        {
            // Codes are compared under the database collation. Equal codes fall back to the row
            // index compared as a number, so index 9 sorts before index 10, not after it as text
            // would.
            int sortCompCode = StringTool.Compare(target1[1], target2[1], m_Controller.DatabaseCollationType);
            if (sortCompCode == 0)
            {
                int code1 = Convert.ToInt32(target1[0]);
                int code2 = Convert.ToInt32(target2[0]);
                return code1.CompareTo(code2);
            }
            else
            {
                return sortCompCode;
            }
        }

        private void Jump(int pointY)
        {
            #region 移動先が同名ボデー項目または空虚
            //移動先の名称が現在の名称と等しい場合と移動先の名称が空虚（都合上この表現）の場合
            if (m_Current == m_Target || string.IsNullOrEmpty(m_Target))
            {
                // Unchanged or empty input does not jump. Focus goes to the same row's money cell
                // for the first monthly item of its report, which is taken from the parent, one
                // level up, when the row is nested. A row whose report is not found stays where it
                // is.
                AccTreeData treeDataOrigin = TreeTable.GetOpenTreeData(pointY);
                if (treeDataOrigin.Level > 0)
                    treeDataOrigin = treeDataOrigin.ParentData;
                BEInTranAdjustedDataReport originReport = treeDataOrigin.Tag as BEInTranAdjustedDataReport;

                if (originReport == null)
                    return;

                int intensiveMonth = originReport.MonthlyItem[0].Month;
                TreeTable.SetCellFocus(pointY, CellNames.GetCellName(intensiveMonth));
                return;
            }
            #endregion

            #region codeList構築
            // Rows without a code can never be targets. The target is searched in three passes
            // over the sorted list: exact match with case distinction, then exact match ignoring
            // case, then the first code not below the input.
            List<string[]> customCodeList = m_CodeList.FindAll(codeItem => !string.IsNullOrEmpty(codeItem[1]));

            string[] targetItem = null;

            //大小比較（区別する）
            for (int found = 0; found < customCodeList.Count; found++)
            {
                if (StringTool.Equals(m_Target, customCodeList[found][1], DatabaseCollationType.Case))
                {
                    targetItem = customCodeList[found];
                    break;
                }
            }

            //大小比較（区別しない）
            if (targetItem == null)
            {
                for (int found = 0; found < customCodeList.Count; found++)
                {
                    if (StringTool.Equals(m_Target, customCodeList[found][1], DatabaseCollationType.Normal))
                    {
                        targetItem = customCodeList[found];
                        break;
                    }
                }
            }

            //一致しない場合は直後のコード（なければ最後のコード）
            if (targetItem == null)
            {
                // Example: with codes 100, 110, 120 and input 105, there is no exact match, and
                // the first code with input <= code is 110. Input 999 satisfies none, so the last
                // code, 120, is taken.
                for (int found = 0; found < customCodeList.Count; found++)
                {
                    if (StringTool.Compare(m_Target, customCodeList[found][1], DatabaseCollationType.Normal) <= 0
                        || found == customCodeList.Count - 1)
                    {
                        targetItem = customCodeList[found];
                        break;
                    }
                }
            }
            #endregion

            #region Jump処理

            //Jumpする対象がなくなる呼び出し方法あるため初期化。
            int pointYKmk = -1;

            // The stored index points into the list CreateCodeList scanned: top-level TreeItems
            // here, the parent's children below. GetOpenTreeDataIndex converts it to the visible
            // row.
            if (TreeTable.GetOpenTreeData(pointY).Level == 0)
            {
                //jump処理
                AccTreeData treeDataDestination = TreeTable.TreeItems[Convert.ToInt32(targetItem[0])];
                pointYKmk = TreeTable.GetOpenTreeDataIndex(treeDataDestination);

                // The typed text was only a search key, so the source cell gets its old value
                // back. A focusable destination gets focus on its code cell; a Fix row only gets
                // the input frame.
                TreeTable.SetCellValue(pointY, "KmkCodeCell", m_Current);
                if (treeDataDestination.CustomRowName != "FixRow")
                {
                    TreeTable.SetCellFocus(pointYKmk, "KmkCodeCell");
                }
                else
                {
                    TreeTable.InputFrame = new Point(0, pointYKmk);
                }
            }
            else
            {
                AccTreeData treeDataParent = TreeTable.GetOpenTreeData(pointY).ParentData;

                //jump処理
                pointYKmk = TreeTable.GetOpenTreeDataIndex(treeDataParent.TreeItems[Convert.ToInt32(targetItem[0])]);

                //親を取得しないと飛ぶ先が小科目で、移動後の判定処理が意図通りに行えない。
                AccTreeData treeDataDestination = TreeTable.GetOpenTreeData(pointYKmk);

                BEInTranAdjustedDataReport reportDestination = treeDataDestination.Tag as BEInTranAdjustedDataReport;
                // The destination's type decides which code cell is restored on the source row and
                // focused on the destination: HojoLine uses HojoCodeCell, ShoLine uses
                // ShoCodeCell, anything else KmkCodeCell, each checked against its own Fix row
                // name.
                if (reportDestination.DataType == DataType.HojoLine) //補助科目へのジャンプ
                {
                    TreeTable.SetCellValue(pointY, "HojoCodeCell", m_Current);
                    if (treeDataDestination.CustomRowName != "FixHojoRow")
                    {
                        TreeTable.SetCellFocus(pointYKmk, "HojoCodeCell");
                    }
                    else
                    {
                        TreeTable.InputFrame = new Point(0, pointYKmk);
                    }
                }
                else if (reportDestination.DataType == DataType.ShoLine)    //小科目へのジャンプ
                {
                    TreeTable.SetCellValue(pointY, "ShoCodeCell", m_Current);
                    if (treeDataDestination.CustomRowName != "FixShoRow")
                    {
                        TreeTable.SetCellFocus(pointYKmk, "ShoCodeCell");
                    }
                    else
                    {
                        TreeTable.InputFrame = new Point(0, pointYKmk);
                    }
                }
                else
                {
                    TreeTable.SetCellValue(pointY, "KmkCodeCell", m_Current);
                    if (treeDataDestination.CustomRowName != "FixRow")
                    {
                        TreeTable.SetCellFocus(pointYKmk, "KmkCodeCell");
                    }
                    else
                    {
                        TreeTable.InputFrame = new Point(0, pointYKmk);
                    }
                }
            }

            #endregion
        }

        /// <summary>
        /// データのフォーカスが改まったときのイベント
        /// </summary>
        /// <param name="sender">イベント発生元</param>
        /// <param name="args">イベント引数</param>
        private void TreeTable_EnterInputRow(object sender, InputRowEventArgs args)
        {
            // Entering a row refreshes the header lock message and, except on the difference row,
            // the Kmk attribute shown in calc info.
            int rowIndex = args.RowIndex;
            // ヘッダテキストの設定
            SetHeaderTextKmkInputLock(rowIndex);

            AccTreeData treeData = TreeTable.GetOpenTreeData(rowIndex);
            if ((treeData != null) && treeData.CustomRowName != "CalculateRow")
                SetCalcInfo(rowIndex);
        }

        /// <summary>
        /// カーソルの進め方が改まったときに発生するイベント
        /// </summary>
        /// <param name="sender">イベント発生元</param>
        /// <param name="e">イベント引数</param>
        private void TreeTable_BottomMoveTargetBaseChanged(object sender, EventArgs e)
        {
            // The column highlight is only shown in vertical mode; SetHorizontalMovement removes
            // it again.
            if (TreeTable.InputDirection == InputDirection.Vertical)
            {
                // 強調表示
                EmphasisInputColumnCaption();
            }
        }

        /// <summary>
        /// セルがフォーカスされた場合のイベント
        /// </summary>
        /// <param name="sender">イベント発生元</param>
        /// <param name="args">イベント引数</param>
        private void TreeTable_GotCellFocus(object sender, CellEventArgs args)
        {
            // Entering a money cell on a row other than the one being modified asks the controller
            // to make that row the modified one. If it refuses, focus is pushed back to the row's
            // code cell and that cell's value is cached. The difference row is never entered this
            // way.
            if (CellNames.IsEditMoneyCellName(args.CellName))
            {
                AccTreeData treeData = TreeTable.GetOpenTreeData(args.Point.Y);
                // 差額行の場合は何もしない
                if (treeData.CustomRowName == "CalculateRow")
                    return;

                if (!object.ReferenceEquals(treeData, m_Controller.ModifiedTreeData))
                {
                    if (!m_Controller.EnterInputModifyEntity(treeData))
                    {
                        // KmkCodeCell is the default; Hojo and Sho rows, including their
                        // CanNotEdit variants, send focus to their own code cell instead.
                        string cellName = "KmkCodeCell";
                        if (treeData.CustomRowName == "HojoRow" ||
                            treeData.CustomRowName == "CanNotEditBeginningBalanceHojoRow" ||
                            treeData.CustomRowName == "CanNotEditMonthHojoRow")
                        {
                            cellName = "HojoCodeCell";
                        }
                        else if (treeData.CustomRowName == "ShoRow" ||
                                 treeData.CustomRowName == "CanNotEditBeginningBalanceShoRow" ||
                                 treeData.CustomRowName == "CanNotEditMonthShoRow")
                        {
                            cellName = "ShoCodeCell";
                        }

                        TreeTable.SetCellFocus(args.Point.Y, cellName);

                        // 科目コードを退避
                        m_CacheData = TreeTable.GetCellValue(args.Point.Y, cellName);
                        return;
                    }
                }
            }

            // 科目コードを退避
            m_CacheData = TreeTable.GetCellValue(args.Point.Y, args.CellName);
        }

        /// <summary>
        /// テーブルヘッダ以外のセルが検証する直前に発生するイベント
        /// </summary>
        /// <param name="sender">イベント発生元</param>
        /// <param name="args">イベント引数</param>
        private void TreeTable_ValidatingCell(object sender, CancelCellEventArgs args)
        {
            // Runs before ValidatedCell and stores what that handler needs: the key that caused
            // validation, and the new and current text. Modifiers are masked off, so Shift+Tab is
            // cached as Tab; validation not caused by a key caches Keys.None.
            if (args.Cause == ValidatingCause.Key)
            {
                m_CacheKeyCode = args.KeyData & ~(Keys.Control | Keys.Shift | Keys.Alt);
            }
            else
            {
                m_CacheKeyCode = Keys.None;
            }

            // An unchanged value is cancelled but the cursor still moves on. With no rows at all,
            // every validation is cancelled this way and nothing more is done.
            if (args.NewValue == args.CurValue)
            {
                args.Cancel = true;
                args.MoveForCancel = true;
            }

            if (TreeTable.DataRowCount == 0)
            {
                args.Cancel = true;
                args.MoveForCancel = true;
                return;
            }

            // Null values become empty strings so that Jump can compare text.
            m_Target = (args.NewValue == null) ? string.Empty : args.NewValue.ToString();
            m_Current = (args.CurValue == null) ? string.Empty : args.CurValue.ToString();

            if (args.Cause == ValidatingCause.Key)
            {
                // For code cells committed by a key: empty input is cancelled, unchanged input
                // needs no list, and otherwise m_CodeList is rebuilt now, from the current
                // selection, for Jump to search.
                if (args.CellName == "KmkCodeCell" ||
                    args.CellName == "HojoCodeCell" ||
                    args.CellName == "ShoCodeCell")
                {
                    if (string.IsNullOrEmpty(m_Target))
                        args.Cancel = true;

                    if (m_Current == m_Target)
                        return;

                    m_CodeList = CreateCodeList();
                }
            }
        }

        /// <summary>
        /// 科目コードセルのキー操作の場合
        /// 入力方向に従ってフォーカス移動を行います。
        /// （科目、補助、小科目より、結果的に上下移動します）
        /// </summary>
        /// <param name="sender">イベント発生元</param>
        /// <param name="args">イベント引数</param>
        private void TreeTable_ValidatedCell(object sender, CellEventArgs args)
        {
            // The cached key is consumed and cleared, so a later validation without a key cannot
            // reuse it. Enter or Tab in a code cell jumps to the typed code; any other way of
            // leaving puts the previous value back, so code cells never keep typed text.
            Keys tempKey = m_CacheKeyCode;
            m_CacheKeyCode = Keys.None;

            if (args.CellName == "KmkCodeCell" ||
                args.CellName == "HojoCodeCell" ||
                args.CellName == "ShoCodeCell")
            {
                if (tempKey == Keys.Return || tempKey == Keys.Tab)
                {
                    // 入力されたコードの位置へ移動
                    Jump(args.Point.Y);
                }
                else
                {
                    // 入力前の値に戻す
                    TreeTable.SetCellValue(args.Point.Y, args.CellName, m_Current);
                }
            }
        }

        /// <summary>
        /// 科目コードセルのフォーカスを失った場合のイベント
        /// </summary>
        /// <param name="sender">イベント発生元</param>
        /// <param name="args">イベント引数</param>
        private void TreeTable_LostCellFocus(object sender, CellEventArgs args)
        {
            // Nothing to do with an empty table.
            if (TreeTable.DataRowCount == 0)
                return;

            if (args.CellName == "KmkCodeCell" ||
                 args.CellName == "HojoCodeCell" ||
                 args.CellName == "ShoCodeCell")
            {
                // A code cell left empty gets back the value cached when focus arrived in
                // GotCellFocus.
                object obj = TreeTable.GetCellValue(args.Point.Y, args.CellName);
                if (obj == null || string.IsNullOrEmpty(obj.ToString()))
                    TreeTable.SetCellValue(args.Point.Y, args.CellName, m_CacheData);
            }

            // 金額セルの場合は、セルの値をViewで確定した後、入力データオブジェクトであるControllerで保持する
            if (CellNames.IsEditMoneyCellName(args.CellName))
            {
                // Leaving a money cell saves that month's value through the controller, then
                // redraws the row and the footer from the document.
                m_Controller.Save(CellNames.GetMonthForCellName(args.CellName));

                AdjustDataView(TreeTable.GetOpenTreeData(args.Point.Y));
            }
        }

        /// <summary>
        /// ツリーテーブルにおいて、セルがクリックされた場合のイベント
        /// </summary>
        /// <param name="sender">イベントの送信元</param>
        /// <param name="args">イベントの状態</param>
        private void TreeTable_ClickCell(object sender, CellEventArgs args)
        {
            // A click on the empty table starts Total, so the table acts as a start trigger before
            // data is loaded.
            if (TreeTable.DataRowCount == 0)
            {
                Total();
                return;
            }
            // Body cell clicks keep focus in the table and move the input to the clicked column on
            // the current input row, or row 0 when there is none.
            if (args.ElementType == ViewElementType.BodyCell)
            {
                // フォーカスが無くならないようにする
                TreeTable.Focus();
                TreeTable.Select();

                //入力中の行
                int inputRowIndex = TreeTable.InputRow;

                if (inputRowIndex < 0)
                {
                    inputRowIndex = 0;
                }

                //入力対象の左側固定列以上
                if (args.Point.X > TreeTable.FixBeginColumnCount - 1)
                {
                    //入力対象の右側固定列以下
                    if (args.Point.X < TreeTable.BodyColumns.Count - 1)
                    {
                        // Only columns from FixBeginColumnCount up to the one before Dummy react.
                        // In vertical mode a click on the highlighted column switches to
                        // horizontal, while other columns keep the mode; in horizontal mode any
                        // such click switches to vertical.
                        if (TreeTable.InputDirection == InputDirection.Vertical)
                        {
                            if (args.Point.X == m_EmphasisColumnIndex)
                            {
                                // 横方向に移動
                                SetHorizontalMovement();
                            }
                        }
                        else if (TreeTable.InputDirection == InputDirection.Horizontal)
                        {
                            // 縦方向に移動
                            SetVerticalMovement();
                        }

                        // The input cell is then set on the kept row in the clicked column, named
                        // after that column's first cell.
                        if (TreeTable.DataRowCount > 0)
                        {
                            //フォーカスの制御
                            TreeTable.SetCellFocus(inputRowIndex,
                                    TreeTable.BodyColumns[args.Point.X].Cells[0].Name);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 開く・・・閉じるの状態が変化する瞬間に発生するイベント
        /// </summary>
        /// <param name="sender">イベントの送信元</param>
        /// <param name="e">イベントの状態</param>
        private void TreeTable_SpreadStateChanging(object sender, CancelChangeSpreadStateArgs e)
        {
            // 入力可能で、かつ、入力対象が金額欄の時
            if (TreeTable.IsInputEnabled && CellNames.IsEditMoneyCellName(TreeTable.InputName))
            {
                // 金額セルの場合は、セルの値をViewで確定した後、入力データオブジェクトであるControllerで保持する
                Save();

                // Expanding or collapsing while a money cell is being edited first saves the value
                // and then validates the input row, so the pending edit reaches the controller
                // before the tree changes.
                TreeTable.ValidateInputRow();
            }
        }

        /// <summary>
        /// 入力フレームが変更された場合のイベントです。
        /// </summary>
        /// <param name="sender">イベント発行元のオブジェクト</param>
        /// <param name="e">イベント引数</param>
        private void TreeTable_InputFrameChanged(object sender, EventArgs e)
        {
            // Ignored while no input row is set (Y below 0); otherwise it makes the same updates
            // as TreeTable_EnterInputRow.
            if (TreeTable.InputFrame.Y < 0)
                return;

            int rowIndex = TreeTable.InputFrame.Y;

            //ヘッダテキストの設定
            //科目ロックされているかどうかの判定
            SetHeaderTextKmkInputLock(rowIndex);

            AccTreeData treeData = TreeTable.GetOpenTreeData(rowIndex);
            if ((treeData != null) && treeData.CustomRowName != "CalculateRow")
                SetCalcInfo(rowIndex);
        }

        /// <summary>
        /// ヘッダテキストを設定
        /// </summary>
        /// <param name="rowIndex">科目ロックされているかどうかを判定する行インデックス</param>
        private void SetHeaderTextKmkInputLock(int rowIndex)
        {
            // 事業ロックにより入力が不可能の指定をしている場合はスルー
            if (m_IsInputLockMgrBu)
                return;
            // Skipped entirely while the Mgr/Bu lock message is shown. The report comes from the
            // row, or from its parent when the row has no report tag. A Kmk input lock on a Kmk,
            // Hojo or Sho line takes precedence; next, a Total or line row with IsReflectTotal
            // false gets the not-in-total message; otherwise the text is cleared.
            AccTreeData treeData = TreeTable.GetOpenTreeData(rowIndex);

            BEInTranAdjustedDataReport report = treeData.Tag as BEInTranAdjustedDataReport;
            if (report == null)
                report = treeData.ParentData.Tag as BEInTranAdjustedDataReport;

            if (report != null)
            {
                // 科目ロックかどうかの判定
                if (report.DataType == DataType.KmkLine ||
                    report.DataType == DataType.HojoLine ||
                    report.DataType == DataType.ShoLine)
                {
                    if (report.KmkLockType == MasterLockType.Input)
                    {
                        HeaderLabel.LeftText = "この科目に対する入力権限がないため編集できません。";
                        return;
                    }
                }
                if (report.DataType == DataType.Total ||
                    report.DataType == DataType.KmkLine ||
                    report.DataType == DataType.HojoLine ||
                    report.DataType == DataType.ShoLine)
                {
                    if (report.IsReflectTotal == false)
                    {
                        HeaderLabel.LeftText = "合計（差額）に含まれない科目です。";
                        return;
                    }
                }
            }

            HeaderLabel.LeftText = string.Empty;

        }

        #endregion

        /// <summary>
        /// ファイルメニュー－印刷プレビュークリック時の処理
        /// </summary>
        private void OnFilePreview()
        {
            // 読込み
            RetrieveCondition(false);

            //出力条件表示モードの記憶
            m_Controller.InitializeOutputPreviewCodeSetting();

            //出力設定画面を飛ばしてプレビュー表示
            m_Controller.ShowPreviewDialogForForm(this);
        }

        /// <summary>
        /// 表示するデータが存在するかどうか
        /// </summary>
        /// <returns>表示するデータが存在すればtrue</returns>
        private bool IsDataDisplay()
        {
            // True when the table has any data row; the condition change handlers use it to decide
            // whether clearing is needed.
            return TreeTable.DataRowCount > 0;
        }

        /// <summary>
        /// 計算情報の表示を更新
        /// </summary>
        /// <param name="rowIndex"></param>
        private void SetCalcInfo(int rowIndex)
        {
            // 仕訳区分の表示
            if (m_Controller.InTranKind == InTranKind.JournalData)
            {
                // Slot 0 shows the journal class name only for JournalData and is empty for any
                // other kind.
                CalculateInfo.SetText(0, JournalClassEx.ToStringEx(JournalClass));
            }
            else
            {
                CalculateInfo.SetText(0, string.Empty);
            }

            // Slot 1 shows the Kmk attribute name of the given row's report. rowIndex -1, an empty
            // table, the difference row or a row without a report tag all leave it empty.
            if (TreeTable.DataRowCount > 0 && rowIndex >= 0)
            {
                AccTreeData treeData = TreeTable.GetOpenTreeData(rowIndex);

                // カスタム行が差額行でないことを保証（差額行ではステータスバーに割り付けてる内容では正確でない）
                if ((treeData != null) && treeData.CustomRowName != "CalculateRow")
                {
                    BEInTranAdjustedDataReport tempbeInTranAdjustedDataReport = treeData.Tag as BEInTranAdjustedDataReport;
                    if (tempbeInTranAdjustedDataReport != null)
                    {
                        CalculateInfo.SetText(1, m_Controller.GetKmkAttributeName(tempbeInTranAdjustedDataReport.Kmk));
                        return;
                    }
                }
            }

            CalculateInfo.SetText(1, string.Empty);

        }

        /// <summary>
        /// 内部取引区分が変更されたときの処理
        /// </summary>
        /// <param name="sender">イベント発生元</param>
        /// <param name="e">イベント引数</param>
        private void RadioButtonInTranType_SelectedValueChanged(object sender, EventArgs e)
        {
            // A new transaction type invalidates the shown table, which is cleared and unlocked.
            // Only once m_DoneOnShown is set is the Mgr/Bu control reconfigured: AllowBuNoSpecify
            // is turned off when the selected Mgr (0 when none) has a locked Mgr/Bu, the filters
            // are reapplied by rebinding, and the output conditions are reset.
            if (IsDataDisplay())
            {
                // テーブルのクリア
                ClearView(false, TreeTable.DataRowCount > 0);
            }

            // 起動時以外の場合
            if (m_DoneOnShown)
            {
                // 選択されている会計区分を退避
                int selectedMgrId = (LabeledCodeSettingMgrBu.SelectedMgr != null ?
                    LabeledCodeSettingMgrBu.SelectedMgr.Id : 0);

                // 入力不可の科目を持っているかどうかで、コードの設定を行う
                LabeledCodeSettingMgrBu.AllowBuNoSpecify = !m_Controller.HasLockMgrBu(selectedMgrId);
                // 取引区分によるフィルタの再適用
                LabeledCodeSettingMgrBu.BindData(DataBindingDirection.TargetIsSource);

                // 出力条件の初期化
                m_Controller.InitializeOutputCodeSettings();
            }
        }

        /// <summary>
        /// 会計区分が変わった場合には入力不可事業が存在するときのみ事業をクリアする
        /// </summary>
        /// <param name="sender">イベントの送信元</param>
        /// <param name="e">イベントの状態</param>
        private void LabeledCodeSettingMgrBu_SelectedMgrChanged(object sender, EventArgs e)
        {
            // The same AllowBuNoSpecify rule is applied when the Mgr changes, and the output code
            // settings are reset.
            AccLabeledCodeSetting control = (AccLabeledCodeSetting)sender;

            //入力不可の科目を持っているかどうかで、コードの設定を行う
            int selectedMgrId = (control.SelectedMgr != null ? control.SelectedMgr.Id : 0);
            control.AllowBuNoSpecify = !m_Controller.HasLockMgrBu(selectedMgrId);

            // 出力条件の初期化
            m_Controller.InitializeOutputCodeSettings();
        }

        /// <summary>
        /// 事業が変更されたときの処理
        /// </summary>
        /// <param name="sender">イベント発生元</param>
        /// <param name="e">イベント引数</param>
        private void LabeledCodeSettingMgrBu_SelectedBuChanged(object sender, EventArgs e)
        {
            // 出力条件の初期化
            m_Controller.InitializeOutputCodeSettings();
        }

        /// <summary>
        /// 内部取引条件が変更されたときの処理
        /// </summary>
        /// <param name="sender">イベント発生元</param>
        /// <param name="e">イベント引数</param>
        private void LabeledCodeSettingMgrBu_CodeChanged(object sender, EventArgs e)
        {
            // A changed code no longer matches the shown table, so a displayed table is cleared
            // and unlocked.
            if (IsDataDisplay())
            {
                // テーブルのクリア
                ClearView(false, TreeTable.DataRowCount > 0);
            }
        }

        /// <summary>
        /// ComboBox変更時の処理
        /// </summary>
        /// <param name="sender">イベント発生源</param>
        /// <param name="e">イベント引数</param>
        private void ComboBoxNumber_SelectedIndexChanged(object sender, EventArgs e)
        {
            // A changed year no longer matches the shown table, so a displayed table is cleared
            // and unlocked.
            if (IsDataDisplay())
            {
                // テーブルのクリア
                ClearView(false, TreeTable.DataRowCount > 0);
            }
        }

        /// <summary>
        /// コマンド処理
        /// </summary>
        /// <param name="sender">イベント発生源</param>
        /// <param name="e">イベント引数</param>
        private void CommandManager_Command(object sender, CommandItemEventArgs e)
        {
            #region メニュー

            // Every menu, toolbar, context and function-key item reaches this one handler through
            // its command item. The branches compare by reference and each returns after handling,
            // so at most one runs.
            if (e.CommandItem == CommandActiveMenu)
            {
                m_Controller.ActivateMenu();
                return;
            }
            
            #endregion

            #region すべて選択

            if (e.CommandItem == CommandAll)
            {
                if (TreeTable.DataRowCount > 0)
                {
                    // Selects all body columns over all data rows; with no rows nothing changes.
                    TreeTable.SelectedArea = new Rectangle(
                        0, 0, TreeTable.BodyColumns.Count, TreeTable.DataRowCount);
                }
                return;
            }
            
            #endregion

            #region 閉じる

            if (e.CommandItem == CommandClose)
            {
                Close();
                return;
            }

            #endregion

            #region 過年度会計期間の設定

            if (e.CommandItem == CommandPastCompTerm)
            {
                // After past terms are edited, the year list is rebuilt, since whether Before1Year
                // is offered depends on Comp.Number.
                m_Controller.EditPastCompTerm();
                InitComboBoxNumberItems();
                return;
            }

            #endregion

            #region 横移動

            if (e.CommandItem == CommandHorizontalMovement)
            {
                SetHorizontalMovement();
                return;
            }

            #endregion

            #region 月初仕訳

            if (e.CommandItem == CommandBegin)
            {
                // The journal class commands go through the JournalClass setter, which also clears
                // the table.
                JournalClass = JournalClass.Begin;
                return;
            }

            #endregion

            #region 月次仕訳

            if (e.CommandItem == CommandMonthly)
            {
                JournalClass = JournalClass.Normal;
                return;
            }

            #endregion

            #region 期末整理

            if (e.CommandItem == CommandPeriod1)
            {
                JournalClass = JournalClass.Close1;
                return;
            }

            if (e.CommandItem == CommandPeriod2)
            {
                JournalClass = JournalClass.Close2;
                return;
            }

            if (e.CommandItem == CommandPeriod3)
            {
                JournalClass = JournalClass.Close3;
                return;
            }

            #endregion

            #region 印刷プレビュー

            if (e.CommandItem == CommandPreview)
            {
                // Preview, print and print settings check the Output permission first and do
                // nothing without it.
                if (!m_Controller.HasPermission(AccPermTypes.Output))  // アクセス権制御
                    return;

                OnFilePreview();
                return;
            }

            #endregion

            #region 印刷

            if (e.CommandItem == CommandPrint)
            {
                if (!m_Controller.HasPermission(AccPermTypes.Output))  // アクセス権制御
                    return;

                // Print opens the output condition dialog only when the screen condition could be
                // copied into the controller.
                if (RetrieveCondition(false))
                {
                    m_Controller.ShowOutputConditionDialog(this, OutputMethodType.Print);
                }
                return;
            }

            #endregion

            #region 印刷設定

            if (e.CommandItem == CommandPrintSettings)
            {
                if (!m_Controller.HasPermission(AccPermTypes.Output))  // アクセス権制御
                    return;

                m_Controller.ShowPrintSettingsDialog(this);
                return;
            }

            #endregion

            #region 全て反映

            if (e.CommandItem == CommandReflectTotalMoneyAll)
            {
                // Reflecting all totals reloads the whole table afterwards, while a single reflect
                // only redraws rows.
                ReflectMoneyAll();
                return;
            }
            #endregion

            #region 行コピー

            if (e.CommandItem == CommandRowCopy)
            {
                OnEditRowCopy();
                return;
            }
            #endregion

            #region 登録

            if (e.CommandItem == CommandSave)
            {
                // After a successful save the input row is validated as well.
                if (Save())
                {
                    TreeTable.ValidateInputRow();
                }
                return;
            }

            #endregion

            #region 省略

            if (e.CommandItem == CommandSkip)
            {
                // Collapse and expand act on the selected tree item; the All variants act on every
                // item.
                TreeTable.CloseSelectedTreeItem();
                return;
            }

            #endregion

            #region すべて省略

            if (e.CommandItem == CommandSkipAll)
            {
                TreeTable.AllClose();
                return;
            }

            #endregion

            #region 展開

            if (e.CommandItem == CommandSpread)
            {
                TreeTable.OpenSelectedTreeItem();
                return;
            }

            #endregion

            #region すべて展開

            if (e.CommandItem == CommandSpreadAll)
            {
                TreeTable.AllOpen();
                return;
            }

            #endregion

            #region 最新の情報に更新

            if (e.CommandItem == CommandRefresh)
            {
                OnRefresh();
                return;
            }

            #endregion

            #region 集計

            if (e.CommandItem == CommandTotal)
            {
                Total();
                return;
            }

            #endregion

            #region 反映

            if (e.CommandItem == CommandReflectTotalMoney)
            {
                ReflectMoney();
                return;
            }

            #endregion

            #region カーソル移動方向 : 縦移動

            if (e.CommandItem == CommandVerticalMovement)
            {
                SetVerticalMovement();
                return;
            }

            #endregion

            #region 自動反映

            if (e.CommandItem == CommandAutoReflect)
            {
                // Toggles automatic reflection; the setter keeps the command's checked state in
                // step.
                AutoReflect = !AutoReflect;
                return;
            }

            #endregion

            #region 全部削除

            if (e.CommandItem == CommandDelete)
            {
                OnDelete();
                return;
            }

            #endregion
        }

        /// <summary>
        /// コマンド状態更新処理
        /// </summary>
        /// <param name="sender">イベント発生源</param>
        /// <param name="e">イベント引数</param>
        private void CommandManager_UpdateCommandUI(object sender, CommandItemEventArgs e)
        {
            #region 印刷等 印刷プレビュー すべて選択

            // Called per command to refresh its enabled state. Print, preview and select-all need
            // data rows.
            if (e.CommandItem == CommandPrint ||
                e.CommandItem == CommandPreview ||
                e.CommandItem == CommandAll)
            {
                e.CommandItem.Enabled = (TreeTable.DataRowCount > 0);
            }

            #endregion

            #region 過年度会計期間の設定

            else if (e.CommandItem == CommandPastCompTerm && m_Controller.InTranKind == InTranKind.JournalData)
            {
                // Past-term editing for JournalData needs Comp.Number above 1. For other kinds
                // this branch is not taken, and the item's state is left as it is.
                e.CommandItem.Enabled = (1 < m_Controller.XComp.Comp.Number);
            }

            #endregion

            #region すべて省略  すべて展開

            else if (e.CommandItem == CommandSkipAll || e.CommandItem == CommandSpreadAll)
            {
                // Expand-all and collapse-all need a report with a non-zero IndentCount, that is,
                // something nested.
                e.CommandItem.Enabled = ViewDocument != null && ViewDocument.ReportList != null
                    && ViewDocument.ReportList.Exists(target => target.IndentCount != 0);
            }

            #endregion

            #region 全合計金額の反映    全部削除

            else if (e.CommandItem == CommandReflectTotalMoneyAll || e.CommandItem == CommandDelete)
            {
                // Reflect-all and delete-all need rows, a document reporting IsLocked, no Mgr/Bu
                // input lock and no Kmk with an input lock.
                if (TreeTable.DataRowCount == 0 || ViewDocument == null || !ViewDocument.IsLocked)
                    e.CommandItem.Enabled = false;
                else if (m_IsInputLockMgrBu)
                    e.CommandItem.Enabled = false;
                else if (m_Controller.IsExistsInputLockKmk)
                    e.CommandItem.Enabled = false;
                else
                    e.CommandItem.Enabled = true;
            }

            #endregion

            #region 登録

            else if (e.CommandItem == CommandSave)
            {
                // Save is enabled exactly when Save() would pass its first check: input enabled on
                // a money cell.
                e.CommandItem.Enabled = TreeTable.IsInputEnabled && CellNames.IsEditMoneyCellName(TreeTable.InputName);
            }

            #endregion

            #region 行コピー

            else if (e.CommandItem == CommandRowCopy)
            {
                // Row copy needs data rows and a selection at least one row high.
                e.CommandItem.Enabled = TreeTable.DataRowCount > 0 && TreeTable.SelectedArea.Height > 0;
            }

            #endregion

            #region 省略

            // Collapse is enabled for a single selected row that has children and is open; expand,
            // below, for one that has children and is closed.
            if (e.CommandItem == CommandSkip)
            {
                bool enabled = false;
                if (TreeTable.SelectedArea.Y >= 0)
                {
                    if (TreeTable.SelectedArea.Height == 1)
                    {
                        AccTreeData treeData = TreeTable.GetOpenTreeData(TreeTable.SelectedArea.Y);
                        if (treeData.TreeItems.Count > 0 && treeData.IsOpen)
                        {
                            enabled = true;
                        }
                    }
                }
                e.CommandItem.Enabled = enabled;
            }

            #endregion

            #region 展開

            if (e.CommandItem == CommandSpread)
            {
                bool enabled = false;
                if (TreeTable.SelectedArea.Y >= 0)
                {
                    if (TreeTable.SelectedArea.Height == 1)
                    {
                        AccTreeData treeData = TreeTable.GetOpenTreeData(TreeTable.SelectedArea.Y);
                        if (treeData.TreeItems.Count > 0 && !treeData.IsOpen)
                        {
                            enabled = true;
                        }
                    }
                }
                e.CommandItem.Enabled = enabled;
            }

            #endregion

            #region 金額反映

            if (e.CommandItem == CommandReflectTotalMoney)
            {
                // A single reflect is judged on the input row, and is disabled without a row,
                // without a report or on a Total row.
                AccTreeData accTreeData = TreeTable.GetOpenTreeData(TreeTable.InputFrame.Y);
                if (accTreeData == null)
                {
                    e.CommandItem.Enabled = false;
                    return;
                }
                BEInTranAdjustedDataReport accReport = (BEInTranAdjustedDataReport)accTreeData.Tag;
                if (accReport == null)
                {
                    e.CommandItem.Enabled = false;
                    return;
                }
                if (accReport.DataType == DataType.Total)
                {
                    e.CommandItem.Enabled = false;
                    return;
                }
                // A row without children must also be a money copy target (IsMoneyCopyKmk). Both
                // kinds of row need the document's IsLocked and no Mgr, Bu or Kmk lock on the
                // report.
                if (accTreeData.TreeItems.Count == 0)
                {
                    // 子要素がない行であって、金額のコピー先（＝入力対象）の科目である場合のみ使用可能
                    bool isCopyMoneySource = m_Controller.IsMoneyCopyKmk(accReport.Kmk);

                    e.CommandItem.Enabled =
                        ViewDocument.IsLocked &&
                        accReport.MgrLockType == MasterLockType.None &&
                        accReport.BuLockType == MasterLockType.None &&
                        accReport.KmkLockType == MasterLockType.None &&
                        isCopyMoneySource;
                }
                else
                {
                    e.CommandItem.Enabled = ViewDocument.IsLocked &&
                        accReport.MgrLockType == MasterLockType.None &&
                        accReport.BuLockType == MasterLockType.None &&
                        accReport.KmkLockType == MasterLockType.None;
                }
            }

            #endregion
        }

        /// <summary>
        /// 集計を行う場合
        /// </summary>
        private void Total()
        {
            // Total empties the table, copies and validates the condition (stopping on errors),
            // rebuilds columns and custom rows for the chosen year, shows the busy status and
            // hands off to the controller. The table is filled later by FinishView, when the
            // current document raises Completed.
            TreeTable.TreeItems.Clear();

            // 条件部からの読込みエラーの場合は処理を中断
            if (!RetrieveCondition(true))
                return;

            // TreeTableの作成等を行う
            InitializeTreeTable();

            // ステータスバー表示の変更
            this.Cursor = Cursors.WaitCursor;
            StatusProgressBar.Style = ProgressBarStyle.Marquee;
            StatusProgressBar.Visible = true;
            StatusGuideText.Text = "集計中です... 実行を中止するにはESCキーを押してください。";
            StatusBar.Update();
            m_Controller.DisplayView(this);
        }

        /// <summary>
        /// コマンド(最新の情報に更新の場合)
        /// </summary>
        private void OnRefresh()
        {
            // Remembers whether data was shown, because only then is the table aggregated again
            // after the reload.
            bool flag = TreeTable.TreeItems.Count > 0;

            TreeTable.TreeItems.Clear();
            this.Cursor = Cursors.WaitCursor;

            // 現時点で選択されている事業を解除
            LabeledCodeSettingMgrBu.CheckItem(false);
            // The Mgr/Bu control is checked with CheckItem(false) and its values written back
            // before ReportCondition takes m_Controller.Condition.MgrBu and the controller reloads
            // its entities.
            LabeledCodeSettingMgrBu.BindData(DataBindingDirection.SourceIsTarget);

            // データを再取得して、再設定する
            m_Controller.ReportCondition.MgrBuCondition = m_Controller.Condition.MgrBu;
            m_Controller.RefreshEntity();

            // After the reload, a Mgr that is no longer in MgrList has its Id reset to 0, and a Bu
            // no longer in BuList is reset to Id 0 and type Mgr. The control is then redisplayed
            // from the condition.
            if (m_Controller.ReportCondition.MgrBuCondition.Type == MgrBuConditionType.Mgr)
            {
                // 表示していた情報の選択できない会計区分を選択していた場合
                if (m_Controller.ConditionData.MgrList.Find(delegate(BEMgr target)
                        {
                            return m_Controller.ReportCondition.MgrBuCondition.Id == target.Id;
                        }) == null)
                {
                    m_Controller.ReportCondition.MgrBuCondition.Id = 0;
                }
            }
            else if (m_Controller.ReportCondition.MgrBuCondition.Type == MgrBuConditionType.Bu)
            {
                // 表示していた情報の選択できない事業を選択していた場合
                if (m_Controller.ConditionData.BuList.Find(delegate(BEBu target)
                        {
                            return m_Controller.ReportCondition.MgrBuCondition.Id == target.Id;
                        }) == null)
                {
                    m_Controller.ReportCondition.MgrBuCondition.Id = 0;
                    m_Controller.ReportCondition.MgrBuCondition.Type = MgrBuConditionType.Mgr;
                }
            }

            // 再描画
            LabeledCodeSettingMgrBu.BindData(DataBindingDirection.TargetIsSource);


            // Re-aggregation repeats Total's steps after the clear; if the condition fails, only
            // the cursor is restored.
            if (flag)
            {
                if (!RetrieveCondition(true))
                {
                    this.Cursor = Cursors.Default;
                    return;
                }

                InitializeTreeTable();

                // ステータスバー表示の変更
                this.Cursor = Cursors.WaitCursor;
                StatusProgressBar.Style = ProgressBarStyle.Marquee;
                StatusProgressBar.Visible = true;
                StatusGuideText.Text = "集計中です... 実行を中止するにはESCキーを押してください。";
                StatusBar.Update();
                m_Controller.DisplayView(this);
            }
            else
            {
                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// コマンド(全部削除の場合)
        /// </summary>
        private void OnDelete()
        {
            // メッセージボックス（全部削除してもよいか確認を促す）
            if (!TormetoMessageBox.ShowQuestion(this, DefMessage.DeleteAllStart, m_Controller.ClientInfo.Caption, false))
                return;

            // 画面条件をコントローラ側に設定した上でデータを削除する。
            if (!m_Controller.BatchErase())
                return;

            // Deletion happens only after confirmation and a successful BatchErase. The view is
            // then cleared without unlocking, and Total loads it again.
            ClearView(false, false);
            // 再集計
            Total();
        }

        /// <summary>
        /// （合計）金額を反映させる
        /// アクティブ行の小項目の合計の1金額を反映する。
        /// </summary>
        /// <remarks>
        /// 選択されたグループに属する各科目に割り当てられていた金額と、差額を加算して最初の科目に割り当てる
        /// 最初の科目の金額を、合計金額と同じにして、2行目以降の科目は0にする
        /// </remarks>
        private void ReflectMoney()
        {
            // 入力可能で、かつ、入力対象が金額欄の時
            if (TreeTable.IsInputEnabled && CellNames.IsEditMoneyCellName(TreeTable.InputName))
            {
                // ここで入力セルの値にアクセスしておかないとgetCellValue()で値が取れない
                // これがないと、グリッド上の金額が加算されて表示される。
                if (!Save())
                {
                    return;
                }
            }

            // 入力行がない場合
            if (TreeTable.InputFrame.Y < 0)
            {
                return;
            }

            // Reflection works on the input row; nothing happens without one or when the
            // controller declines. On success the row is redrawn, and ReCalcReportList recomputes
            // the group and calculation rows and the footer.
            AccTreeData treeData = TreeTable.GetOpenTreeData(TreeTable.InputFrame.Y);
            if (treeData == null)
            {
                return;
            }

            if (!m_Controller.ReflectMoney(treeData))
            {
                return;
            }

            AdjustDataView(treeData);

            ReCalcReportList();
        }

        /// <summary>
        /// 全合計金額を反映させます。
        /// </summary>
        private void ReflectMoneyAll()
        {
            // 入力可能で、かつ、入力対象が金額欄の時
            if (TreeTable.IsInputEnabled && CellNames.IsEditMoneyCellName(TreeTable.InputName))
            {
                // ここで入力セルの値にアクセスしておかないとgetCellValue()で値が取れない
                // これがないと、グリッド上の金額が加算されて表示される。
                if (!Save())
                {
                    return;
                }
            }

            // Null asks the controller to reflect all totals, and the table is then rebuilt by
            // Total rather than patched.
            if (!m_Controller.ReflectMoney(null))
            {
                return;

            }

            // テーブルのクリア
            ClearView(false, false);
            // 再集計
            Total();
        }

        #region カーソル移動方向

        /// <summary>
        /// 横移動を指示した場合の各項目の設定
        /// </summary>
        private void SetHorizontalMovement()
        {
            // Horizontal and vertical movement are mutually exclusive checks; horizontal also
            // removes the column highlight.
            CommandHorizontalMovement.Checked = true;
            CommandVerticalMovement.Checked = false;
            TreeTable.InputDirection = InputDirection.Horizontal;

            EmphasisCancel();
        }

        /// <summary>
        /// 縦移動を指示した場合の項目の設定
        /// </summary>
        private void SetVerticalMovement()
        {
            // Vertical mode only switches the direction; the highlight appears when the table
            // raises BottomMoveTargetBaseChanged.
            CommandVerticalMovement.Checked = true;
            CommandHorizontalMovement.Checked = false;
            TreeTable.InputDirection = InputDirection.Vertical;
        }

        #endregion カーソル移動方向

        /// <summary>
        /// 金額を保存
        /// </summary>
        private bool Save()
        {
            // 入力可能で、かつ、入力対象が金額欄の時以外は何もしない
            if (!TreeTable.IsInputEnabled || !CellNames.IsEditMoneyCellName(TreeTable.InputName))
                return false;

            // 先にViewのValidationを行う
            if (!TreeTable.ValidateInputCellValue())
                return false;

            // The month comes from the input cell name through CellNames.GetMonthForCellName, and
            // the controller stores the validated value for that month. The modified row is
            // redrawn even when the controller returns false.
            int month = CellNames.GetMonthForCellName(TreeTable.InputName);

            // Viewで確定した値をControllerで保持する
            bool retValue = m_Controller.Save(month);

            AdjustDataView(m_Controller.ModifiedTreeData);

            return retValue;
        }

        /// <summary>
        /// インスタンスメソッド用正規表現オブジェクトを取得します。
        /// </summary>
        protected Regex SpaceRegex
        {
            get { return m_SpaceRegex; }
        }

        /// <summary>
        /// 行コピー情報のクラスです
        /// </summary>
        private class RowCopyInfo
        {
            /// <summary>
            /// 見出し
            /// </summary>
            public string Caption { get; set; }
            /// <summary>
            /// セル名
            /// </summary>
            public List<string> CellName { get; set; }
            /// <summary>
            /// 表示する文字数
            /// </summary>
            public List<int> Length { get; set; }
        }

        /// <summary>
        /// 編集-行コピー-クリックのイベント
        /// </summary>
        private void OnEditRowCopy()
        {
            // Copies the selected rows as tab-separated text with a header line, one line per row
            // from SelectedArea.Top up to but not including Bottom, and puts the text on the
            // clipboard.
            StringBuilder sbRowCopy = new StringBuilder();

            List<RowCopyInfo> rowCopyInfoList = GetRowCopyInfoList();

            List<string> headerList = rowCopyInfoList.ConvertAll(info => info.Caption);

            sbRowCopy.AppendLine(string.Join("\t", headerList.ToArray()));

            for (int rowIndex = TreeTable.SelectedArea.Top; rowIndex < TreeTable.SelectedArea.Bottom; rowIndex++)
            {
                List<string> dataList = GetRowCopyData(rowIndex, rowCopyInfoList);

                sbRowCopy.AppendLine(string.Join("\t", dataList.ToArray()));
            }

            ClipboardHelper.SetDataObject(sbRowCopy.ToString(), this, m_Controller.ClientInfo);
        }

        /// <summary>
        ///行コピー情報リストを取得します
        /// </summary>
        /// <returns>行コピー情報リスト</returns>
        private List<RowCopyInfo> GetRowCopyInfoList()
        {
            // Defines the copied columns in order: one code column fed by whichever of the three
            // code cells a row has, the name, the beginning balance for JournalData, and one
            // column per month in State. CellName and Length are parallel lists, and Length gives
            // the mask width for locked rows.
            List<RowCopyInfo> result = new List<RowCopyInfo>();

            RowCopyInfo info = null;

            info = new RowCopyInfo()
            {
                Caption = "科目コード",
                CellName = new List<string>()
                {
                    "KmkCodeCell",
                    "HojoCodeCell",
                    "ShoCodeCell"
                },
                Length = new List<int>()
                {
                    m_Controller.XComp.Comp.KmkCodeLength,
                    Math.Max(m_Controller.XComp.Comp.HojoCodeLength, m_Controller.XComp.Comp.CyuCodeLength),
                    m_Controller.XComp.Comp.ShoCodeLength
                }
            };
            result.Add(info);

            info = new RowCopyInfo()
            {
                Caption = "科目名",
                CellName = new List<string>() { "KmkNameCell" },
                Length = new List<int>() { 14 }
            };
            result.Add(info);

            if (m_Controller.InTranKind == InTranKind.JournalData)
            {
                info = new RowCopyInfo()
                {
                    Caption = "期首残高",
                    CellName = new List<string>() { "BeginningBalanceCell" },
                    Length = new List<int>() { 12 }
                };
                result.Add(info);
            }

            // Months are taken from ReportCondition.InZanYear, the year of the last retrieved
            // condition, which is the one Total built the columns for.
            m_Controller.GetTargetMonthRange(m_Controller.ReportCondition.InZanYear)
                .ForEach(delegate(BEMonthRange monthRange)
                {
                    if (!monthRange.State)
                        return;
                    string month = string.Format("{0}月度", StringTool.ToZenkakuKana(monthRange.Month.ToString()));
                    string monthDesc = "{0} {1}";
                    info = new RowCopyInfo()
                    {
                        Caption = string.Format(monthDesc, month, "(金額)"),
                        CellName = new List<string>() { CellNames.GetCellName(monthRange.Month) },
                        Length = new List<int>() { 12 }
                    };
                    result.Add(info);
                });

            return result;
        }

        /// <summary>
        /// 行コピーで用いる文字列を取得します
        /// </summary>
        /// <param name="rowIndex">行インデックス</param>
        /// <param name="rowCopyInfoList">行コピー情報リスト</param>
        /// <returns>行コピーで用いる文字列リスト</returns>
        private List<string> GetRowCopyData(int rowIndex, List<RowCopyInfo> rowCopyInfoList)
        {
            List<string> result = new List<string>();
            rowCopyInfoList.ForEach(delegate(RowCopyInfo info)
            {
                // Each copy column looks up the row and its lock state from RowStyle.Locked.
                AccTreeData treeData = TreeTable.GetOpenTreeData(rowIndex);
                bool isLocked = (treeData.RowStyle != null && treeData.RowStyle.Locked);
                string cellName = info.CellName[0];
                int length = info.Length[0];

                // For the code column, the first code cell with data on this row is used with its
                // own length; a Hojo row gives HojoCodeCell and the longer of the Hojo and Cyu
                // lengths.
                if (1 < info.CellName.Count())
                {
                    for (int cellCount = 0; cellCount < info.CellName.Count(); cellCount++)
                    {
                        if (treeData.CellDatas[info.CellName[cellCount]] != null)
                        {
                            cellName = info.CellName[cellCount];
                            length = info.Length[cellCount];
                            break;
                        }
                    }
                }

                object value = null;
                value = TreeTable.GetCellValue(rowIndex, cellName);
                TormetoCell tormetoCell = TreeTable.BodyColumns.GetCell(cellName);
                string tmp = null;
                if (value != null)
                {
                    if (isLocked)
                    {
                        // A locked row with a value gets asterisks of the column length, 12 for a
                        // money column; the name is also indented by one space per tree level.
                        tmp = new string('*', length);
                        if (cellName == "KmkNameCell")
                            tmp = string.Format("{0}{1}", new string(' ', treeData.Level), tmp);
                    }
                    else if (tormetoCell.Type == CellType.IntegerWithComma)
                    {
                        // Money values are written with F0, without thousands separators, so
                        // 1234567 stays 1234567.
                        tmp = ((Decimal)value).ToString("F0");
                    }
                    else
                    {
                        tmp = value.ToString();
                        if (isLocked)
                            tmp = tormetoCell.CellStyle.LockText;
                    }
                }
                else if (isLocked)
                {
                    // A null value on a locked row is masked as well.
                    tmp = new string('*', length);
                }
                else
                {
                    // A null value on an unlocked row becomes an empty field.
                    tmp = string.Empty;
                }
                result.Add(tmp);
            });
            return result;
        }

        /// <summary>
        /// カーソル移動方向を設定します。
        /// </summary>
        /// <param name="type">移動方向</param>
        public void SetInputDirection(MovingDirectionType type)
        {
            // Maps the client-wide direction onto the two setters; any other value changes
            // nothing.
            switch (type)
            {
                case MovingDirectionType.Vertical:
                    SetVerticalMovement();
                    break;
                case MovingDirectionType.Horizontal:
                    SetHorizontalMovement();
                    break;
            }
        }

        /// <summary>
        /// 全帳票の明細行、計算行の集計を行い反映します。
        ///　また、合計行も計算を行い表示に反映します。
        /// </summary>
        public void ReCalcReportList()
        {
            // リストの計算行を再設定
            BEInTranAdjustedDataReport.CalcLine(ViewDocument.ReportList,
                m_Controller.ConditionData.Comp, m_Controller.InTranKind);

            // After CalcLine has recomputed the calculation lines in ReportList, tree rows whose
            // Tag is one of the group or calculation reports get their cell data refreshed. Group
            // rows are checked at the top level and one level below, matched by reference. All
            // values are then redrawn and the footer is set from DifferenceReport.
            List<BEInTranAdjustedDataReport> kmkGroupLineList = ViewDocument.KmkGroupLineList;
            List<BEInTranAdjustedDataReport> calcLineList = ViewDocument.CalcLineList;

            // 科目の集計行
            using (IEnumerator<AccTreeData> e = TreeTable.TreeItems.GetEnumerator())
            {
                while (e.MoveNext())
                {
                    AccTreeData treeData = e.Current;

                    // 集計行だったら
                    if (kmkGroupLineList.Exists(target => object.ReferenceEquals(target, treeData.Tag)))
                    {
                        // 行スタイルは塗りつぶされない限り変わらないので再設定しない
                        ViewDocument.AdjustCellDatas(treeData);

                        // 子要素のTreeDataに対する処理
                        using (IEnumerator<AccTreeData> enumerator = treeData.TreeItems.GetEnumerator())
                        {
                            while (enumerator.MoveNext())
                            {
                                AccTreeData nextTreeData = enumerator.Current;

                                // 集計行だったら
                                if (kmkGroupLineList.Exists(target => object.ReferenceEquals(target, nextTreeData.Tag)))
                                {
                                    ViewDocument.AdjustCellDatas(nextTreeData);
                                }
                            }
                        }
                    }
                    // 計算行だったら
                    else if (calcLineList.Exists(target => object.ReferenceEquals(target, treeData.Tag)))
                    {
                        // 行スタイルは塗りつぶされない限り変わらないので再設定しない
                        ViewDocument.AdjustCellDatas(treeData);
                    }
                }
            }

            // 合計、差額行に関する処理
            TreeTable.RefreshCellValues();
            DrawFotter(ViewDocument.DifferenceReport);

        }

        /// <summary>
        /// ツリーデータコレクションから目的の科目ツリーデータを取得します。
        /// </summary>
        /// <param name="treeDataCollection">ツリーデータコレクション</param>
        /// <param name="beInTranAdjustedDataReport">対象の帳票データ</param>
        /// <returns>目的のツリーデータ</returns>
        private AccTreeData GetTargetKmkTreeData(AccTreeDataCollection treeDataCollection,
            BEInTranAdjustedDataReport beInTranAdjustedDataReport)
        {
            // Searches the given level first for a node whose Tag equals the report, then descends
            // into each node's children in order; returns null when none matches.
            AccTreeData accTreeData = treeDataCollection.Find(delegate(AccTreeData target)
            {
                return target.Tag.Equals(beInTranAdjustedDataReport);
            });
            if (accTreeData != null)
            {
                return accTreeData;
            }
            for (int i = 0; i < treeDataCollection.Count(); i++)
            {
                accTreeData = GetTargetKmkTreeData(treeDataCollection[i].TreeItems,
                    beInTranAdjustedDataReport);
                if (accTreeData != null)
                {
                    return accTreeData;
                }
            }
            return null;
        }

        /// <summary>
        /// 指定した科目の表示を変更します。
        /// </summary>
        /// <param name="beInTranAdjustedDataReport">科目</param>
        public void AdjustDataView(BEInTranAdjustedDataReport beInTranAdjustedDataReport)
        {
            // Does nothing when the report is not shown in the table.
            AccTreeData accTreeData = GetTargetKmkTreeData(TreeTable.TreeItems, beInTranAdjustedDataReport);
            if (accTreeData == null)
            {
                return;
            }
            AdjustDataView(accTreeData);
        }

        /// <summary>
        /// 指定したTreeDataの表示を変更します。
        /// </summary>
        /// <param name="treeData">科目</param>
        public void AdjustDataView(AccTreeData treeData)
        {
            // Refreshes the node's cell data from the document. If that node is the active input
            // row on a money cell, the editor gets the new value too and m_CacheData follows it,
            // so the shown input matches the stored one. Values and footer are then redrawn.
            ViewDocument.AdjustCellDatas(treeData);

            // 金額がセットされている可能性があるので、参照先が同じでアクティブセルなら、Treeへ再セット
            int selectRowIndex = TreeTable.GetOpenTreeDataIndex(treeData);
            if (TreeTable.IsInputEnabled && selectRowIndex == TreeTable.InputRow &&
                CellNames.IsEditMoneyCellName(TreeTable.InputName))
            {
                object text = treeData.CellDatas[TreeTable.InputName].Value;
                TreeTable.SetCellValue(selectRowIndex, TreeTable.InputName, text);
                m_CacheData = text;
            }

            // 表示更新
            TreeTable.RefreshCellValues();

            // 合計、差額行に関する処理
            DrawFotter(ViewDocument.DifferenceReport);
        }

        /// <summary>
        /// 出力条件ダイアログを表示します。
        /// </summary>
        private void ShowOutputConditionDialog()
        {
            OutputConditionDialog dlg = new OutputConditionDialog();
            dlg.BindingEntity = m_Controller.OutputCondition;
            if (dlg.ShowDialog(this) != DialogResult.OK)
                return;
        }

        /// <summary>
        /// コントローラが持っている条件（ReportCondition）に今画面が持っている条件を設定します。
        /// </summary>
        /// <param name="total">集計処理で呼ばれているか</param>
        /// <returns>条件を再設定できたかどうか</returns>
        public bool RetrieveCondition(bool total)
        {
            // For Total and Refresh (total true), the Mgr/Bu code must pass CheckItem(true);
            // otherwise focus goes to the erroneous part. An empty year selection is refused with
            // a warning in every case.
            if (total && !LabeledCodeSettingMgrBu.CheckItem(true))
            {
                LabeledCodeSettingMgrBu.SetFocusToErrorItem();

                return false;
            }

            // 決算期のComboBox検証
            if (ComboBoxNumber.SelectedIndex == -1)
            {
                TormetoMessageBox.Show(this,
                    "有効な決算期数が存在しません。\r\n過年度会計期間の設定を行なってください。",
                    m_Controller.ClientInfo.Caption, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }

            // 更新が必要なものを更新
            LabeledCodeSettingMgrBu.BindData(DataBindingDirection.SourceIsTarget);
            // The screen is then copied into ReportCondition: the kind, the transaction type from
            // the radio, InZanYear from the selected combo item, the journal class and the Mgr/Bu
            // condition.
            m_Controller.InitializeOutputCodeSettings();

            // 取引区分の記憶
            m_Controller.ReportCondition.Kind = m_Controller.InTranKind;

            // 内部取引区分
            m_Controller.ReportCondition.Type = (InTranType)RadioButtonInTranType.SelectedValue;
            // 決算期
            m_Controller.ReportCondition.InZanYear = ((InZanYearInfo)ComboBoxNumber.SelectedItem).InZanYear;
            // 仕訳区分
            m_Controller.ReportCondition.JournalClass = JournalClass;
            // コード設定
            m_Controller.ReportCondition.MgrBuCondition = m_Controller.Condition.MgrBu;

            return true;
        }

        /// <summary>
        /// コントローラが持っている条件（ReportCondition）に今画面が持っている更新を行った金額の情報を設定します。
        /// </summary>
        /// <param name="inTranAdjustedData">FormData</param>
        /// <returns>集計データの一部データを登録出来ている場合は<c>true</c></returns>
        public bool RetrieveInTranAdjustedData(BEInTranAdjustedData inTranAdjustedData)
        {
            // Only possible while a row is being modified. The input row's cell for the given
            // month is read: null stores 0, a number such as 1500 stores 1500, and text that is
            // not a decimal throws.
            if (m_Controller.ModifiedTreeData == null)
                return false;

            //入力行から入力中の月度に対応した入力結果を取得
            object text = TreeTable.GetCellValue(TreeTable.InputFrame.Y,
                    CellNames.GetCellName(inTranAdjustedData.Month));
            decimal val = default(decimal);

            if (text != null && !decimal.TryParse(text.ToString(), out val))
            {
                //数値型でなかった場合
                throw new TormetoException("セルに設定された金額が不正です。");
            }

            inTranAdjustedData.Money = val;

            return true;
        }

        public void ShowCondition()
        {
            // The reverse of RetrieveCondition: the controller's ReportCondition is shown in the
            // controls. Setting JournalClass clears the table, which is why FinishView calls this
            // before filling rows.
            BEInTranAdjustedDataReportCondition condition = m_Controller.ReportCondition;

            JournalClass = condition.JournalClass;
            RadioButtonInTranType.SelectedValue = condition.Type;
            ComboBoxNumber.SelectedItem = new InZanYearInfo() { InZanYear = condition.InZanYear };
            LabeledCodeSettingMgrBu.BindData(DataBindingDirection.TargetIsSource);
        }
    }
}
