/*
 * Runs a modal editor for one list-condition pattern, either of departments (部門) with department
 * groups or of remarks (摘要), laid out as pages of 4, 6 or 8 cells in a TormetoTable whose cell
 * text is supplied on demand. Typing, reference-dialog picks, batch set and clear, and the insert,
 * delete and trim menu actions all change the entries of m_ListCondition. Table_DemandCellData
 * then renders each cell back from those entries. The caller fills BuList, BuGroupList, RemList,
 * the code lengths and, for an update, ListCondition before the dialog loads. On OK the dialog
 * closes only after RetrieveData, ValidateData and a successful RequestDBUpdate handler.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Microsoft.VisualBasic;
using TORMETO.Acc.BusinessEntity;
using TORMETO.Acc.ClCommon;
using TORMETO.BaseFramework;
using TORMETO.Controls;
using TORMETO.UITools;
namespace TORMETO.Acc.UIParts.Dialogs
{
    /// <summary>
    /// 部門・摘要登録・変更ダイアログクラス
    /// </summary>
    [SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification = "コントロールクラスは複数のクラスを参照するため。")]
    public partial class AccListEditDialog : TormetoDialog
    {
        /// <summary>部門に値が設定されていた場合の挿入エラーメッセージ。</summary>
        private const string InsertCellErrorMessageFormat = "999ページ目の{0}部門目に部門が指定されているため挿入することはできません。";
        /// <summary>摘要に値が設定されていた場合の挿入エラーメッセージ。</summary>
        private const string InsertRowErrorMessage = "999ページ目に部門が指定されているため挿入することはできません。";
        /// <summary>操作対応するキー配列。</summary>
        private const Keys KeysInsert = Keys.Add | Keys.Control;
        /// <summary>
        /// Ctrl with the numeric keypad minus key. ProcessDialogKey compares keyData with this and
        /// with KeysInsert (Ctrl with keypad plus) by exact equality, so a chord that also holds
        /// Shift or Alt is not matched and falls through to the base handling.
        /// </summary>
        private const Keys KeysDelete = Keys.Subtract | Keys.Control;

        /// <summary>部門：摘要の識別子。</summary>
        private ListConditionType m_ListConditionType;
        /// <summary>部門参照ダイアログ。</summary>
        private AccRefDialog<BEBuEx> m_RefDialogBu;
        /// <summary>摘要参照ダイアログ。</summary>
        private AccRefDialog<BERem> m_RefDialogRem;
        /// <summary>コードセル名の配列。</summary>
        private string[] m_BodyCodeCellNameArr;
        /// <summary>名称セル名の配列。</summary>
        private string[] m_BodyNameCellNameArr;
        /// <summary>部門・部門グループのリスト。</summary>
        private List<BEBuEx> m_BuExList;
        /// <summary>編集中のリスト条件。</summary>
        private BEListCondition m_ListCondition;
        /// <summary>部門IDごとの表示情報。</summary>
        private Dictionary<int, DisplayEntity> m_BuDictionaly;
        /// <summary>部門グループIDごとの表示情報。</summary>
        private Dictionary<int, DisplayEntity> m_BuGroupDictionaly;
        /// <summary>クライアントプロセスインターフェイス。</summary>
        private IClientProcess m_ClientProcess;
        /// <summary>テキスト検索のコンテキスト。</summary>
        private TextSearchContext m_TextSearchContext;
        /// <summary>新規の場合 true。</summary>
        private bool m_IsNew = true;
        /// <summary>プログラム名。</summary>
        private string m_ProgramName = string.Empty;
        /// <summary>一括クリアの確認メッセージ。</summary>
        private readonly string m_BatchClearConfirmMessage = "設定されている部門をすべてクリアします。" + Environment.NewLine + "よろしいですか？";

        /// <summary>
        ///  部門・摘要登録・変更ダイアログクラスのデフォルトコンストラクタ
        /// </summary>
        /// <param name="listConditionType">部門：摘要の識別子。</param>
        /// <param name="isNew">新規の場合（true：はい、false：いいえ）。</param>
        /// <param name="clientProcess">クライアントプロセスインターフェイス。</param>
        public AccListEditDialog(ListConditionType listConditionType, bool isNew, IClientProcess clientProcess)
        {
            // InitializeComponent has to run first because every statement below sets properties
            // on designer-created controls. The designer's radio items and captions are then
            // replaced with the ones for the chosen type.
            InitializeComponent();

            // 変数の設定
            m_ClientProcess = clientProcess;
            // Caption used as the title of TormetoBusinessErrorBox in ClickOkButton and
            // ButtonDelete_Click. It stays empty when no client process is given, but batch insert
            // still reads m_ClientProcess.CallReceiver and needs a non-null client process.
            m_ProgramName = m_ClientProcess == null ? string.Empty : m_ClientProcess.CallReceiver.GetCaption(m_ClientProcess.ClientGuid);
            m_ListConditionType = listConditionType;
            // Only an existing pattern can be deleted. m_IsNew also selects Insert or Update in
            // ClickOkButton and decides whether OnLoad starts from an empty condition or from a
            // clone of ListCondition.
            ButtonDelete.Visible = !isNew;
            m_IsNew = isNew;

            // 部門パターン専用コントロールの制御
            bool isBuPattern = m_ListConditionType == ListConditionType.TrialBalanceMgrBuList;
            // Batch set, batch clear and text search are department-only. Batch insert reads
            // BuList, and the search maps code and name cell pairs that exist only in department
            // columns, so the remark type hides them.
            ButtonBatchInsert.Visible = isBuPattern;
            ButtonBatchClear.Visible = isBuPattern; ;
            AccordionButtonSearch.Visible = isBuPattern;
            // 部門パターンテーブルの右クリックメニューを設定する
            if (isBuPattern)
            {
                // The menu is attached only for departments. ProcessDialogKey also checks the type
                // before calling PerformClick on its items, so the keyboard shortcuts stay off for
                // remarks too.
                Table.ContextMenuStrip = ContextMenuTable;
            }

            // コントロールの初期化
            MultiRadioButton.ItemList.Clear();
            // These placeholder items are replaced for both known types. Any other type adds three
            // empty items, so the radio button still has the three positions that GetColumnCount
            // maps to 4, 6 and 8.
            TormetoMultiRadioButton.Item item1 = new TormetoMultiRadioButton.Item();
            TormetoMultiRadioButton.Item item2 = new TormetoMultiRadioButton.Item();
            TormetoMultiRadioButton.Item item3 = new TormetoMultiRadioButton.Item();
            // Both cases set the same layout and differ only in wording. The table built later
            // also depends on m_ListConditionType, through the column widths and through whether
            // name cells exist.
            switch (m_ListConditionType)
            {
                case ListConditionType.TrialBalanceMgrBuList:
                    LabeledTextBoxPatternName.LabelText = "部門パターン名(&P)";
                    MultiRadioButton.Text = "部門数の選択(&N)";
                    item1 = new TormetoMultiRadioButton.Item("0", "４部門", 11);
                    item2 = new TormetoMultiRadioButton.Item("0", "６部門", 11);
                    item3 = new TormetoMultiRadioButton.Item("0", "８部門", 11);
                    this.Label.Text = "部門(&B):";
                    this.Text = "部門設定";
                    break;

                case ListConditionType.TrialBalanceRemList:
                    LabeledTextBoxPatternName.LabelText = "摘要パターン名(&P)";
                    MultiRadioButton.Text = "摘要数の選択(&N)";
                    item1 = new TormetoMultiRadioButton.Item("0", "４摘要", 11);
                    item2 = new TormetoMultiRadioButton.Item("0", "６摘要", 11);
                    item3 = new TormetoMultiRadioButton.Item("0", "８摘要", 11);
                    this.Label.Text = "摘要(&R):";
                    this.Text = "摘要設定";
                    break;

                default:
                    break;
            }
            // Order matters: indexes 0, 1 and 2 must stay 4, 6 and 8. GetColumnCount,
            // RetrieveData, OnLoad and the focus rule in Table_ClickRefButton all turn the
            // selected index into a count by position.
            MultiRadioButton.ItemList.Add(item1);
            MultiRadioButton.ItemList.Add(item2);
            MultiRadioButton.ItemList.Add(item3);
            // BuList, BuGroupList and RemList have private setters, so the caller fills these same
            // list objects in place after construction. OnLoad reads them once, so items added
            // after load reach neither the lookups nor the reference dialogs.
            BuList = new List<BEBu>();
            BuGroupList = new List<BEBuGroup>();
            RemList = new List<BERem>();
            m_BuExList = new List<BEBuEx>();
            m_ListCondition = new BEListCondition();
            // The two lookups are keyed by Id and filled in OnLoad. Table_DemandCellData uses them
            // to turn a stored department or group id back into code and name text.
            m_BuDictionaly = new Dictionary<int, DisplayEntity>();
            m_BuGroupDictionaly = new Dictionary<int, DisplayEntity>();
        }

        #region プロパティ

        /// <summary>データベースへの更新が要求されたときに発生するイベント。</summary>
        [Description("データベースへの更新が要求されたときに発生するイベントです。")]
        public event EventHandler<RequestDBUpdateArgs<BEListCondition>> RequestDBUpdate;

        /// <summary>
        /// 入力部門のコード長を取得または設定します。
        /// </summary>
        public short BuCodeLength
        {
            // Read whenever columns and code cells are built, so set it before the dialog loads.
            // With BuCodeLength 5 and BuGroupCodeLength 5, the code cell accepts Math.Max(5, 6) =
            // 6 characters and zero-fills to 5.
            get;
            set;
        }

        /// <summary>
        /// 入力部門グループのコード長を取得または設定します。
        /// </summary>
        public short BuGroupCodeLength
        {
            // Every width and limit formula adds 1 to this value. With both code lengths at 0, the
            // code cell still accepts Math.Max(0, 1) = 1 character and a department column is 1 +
            // 30 + 4 = 35 wide.
            get;
            set;
        }

        /// <summary>
        /// 部門リストを取得または設定します。
        /// </summary>
        public List<BEBu> BuList
        {
            // Also the source for batch insert, which sorts a copy of it. In m_BuExList
            // departments come before groups, so they come first in the reference dialog and win
            // ties in FindBuEx.
            get;
            private set;
        }

        /// <summary>
        /// 部門グループリストを取得または設定します。
        /// </summary>
        public List<BEBuGroup> BuGroupList
        {
            // Wrapped after all departments in OnLoad, so groups follow departments in m_BuExList
            // and in the reference dialog.
            get;
            private set;
        }

        /// <summary>
        /// 摘要リストを取得または設定します。
        /// </summary>
        public List<BERem> RemList
        {
            // Fills only the remark reference dialog and FindRem. Typed remark text is stored as
            // free text and is not checked against this list.
            get;
            private set;
        }

        /// <summary>
        /// リスト条件を取得または設定します。
        /// </summary>

        public BEListCondition ListCondition
        {
            // Input for an update and result after OK. OnLoad edits a clone of it, ClickOkButton
            // replaces it with the edited object before raising RequestDBUpdate, and delete sends
            // it unchanged. For an update it must be set before load, because OnLoad calls Clone
            // on it.
            get;
            set;
        }

        #endregion

        #region メソッド

        /// <summary>
        /// コントロールの初期化を行います。
        /// </summary>
        /// <param name="e">イベントデータが格納された EventArgs。</param>
        [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "動作に影響がないため")]
        [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "動作に影響がないため")]
        protected override void OnLoad(EventArgs e)
        {
            // 変数の初期化
            m_BodyCodeCellNameArr = new string[] { TableDef.BodyCode1, TableDef.BodyCode2, TableDef.BodyCode3, TableDef.BodyCode4, TableDef.BodyCode5, TableDef.BodyCode6, TableDef.BodyCode7, TableDef.BodyCode8 };
            // Index i of both arrays holds the cell name for table column i + 1. Handlers get a
            // table column X (1 to 8, with 0 being the page label column) and use
            // m_BodyCodeCellNameArr[X - 1] and m_BodyNameCellNameArr[X - 1].
            m_BodyNameCellNameArr = new string[] { TableDef.BodyName1, TableDef.BodyName2, TableDef.BodyName3, TableDef.BodyName4, TableDef.BodyName5, TableDef.BodyName6, TableDef.BodyName7, TableDef.BodyName8 };

            // Only the department type needs the combined list and the id lookups. Dictionary.Add
            // throws if BuList or BuGroupList holds two items with the same Id.
            if (m_ListConditionType == ListConditionType.TrialBalanceMgrBuList)
            {
                // Each BEBuEx wraps either a department or a group. EntityType says which of
                // BuEntity and BuGroupEntity is set, and every later reader picks code, name and
                // id through that flag.
                m_BuExList = new List<BEBuEx>();
                BuList.ForEach((bu) =>
                {
                    BEBuEx buEx = new BEBuEx();
                    buEx.BuEntity = bu;
                    buEx.EntityType = EntityType.Bu;
                    m_BuExList.Add(buEx);
                    // Only Code and Name are copied, which is all Table_DemandCellData needs to
                    // display an entry that stores nothing but an id.
                    m_BuDictionaly.Add(bu.Id, new DisplayEntity() { Code = bu.Code, Name = bu.Name });
                });
                BuGroupList.ForEach((buGroup) =>
                {
                    BEBuEx buEx = new BEBuEx();
                    buEx.BuGroupEntity = buGroup;
                    buEx.EntityType = EntityType.BuGroup;
                    m_BuExList.Add(buEx);
                    m_BuGroupDictionaly.Add(buGroup.Id, new DisplayEntity() { Code = buGroup.Code, Name = buGroup.Name });
                });
            }
            // 部門、摘要それぞれのダイアログを生成し、データを格納する
            switch (m_ListConditionType)
            {
                // The reference dialog is created after the combined list is built, so Items gets
                // departments then groups. A Manual start position lets Table_ClickRefButton place
                // it next to the clicked reference button through Location.
                case ListConditionType.TrialBalanceMgrBuList:
                    m_RefDialogBu = new AccRefDialog<BEBuEx>(m_ClientProcess);
                    if (m_BuExList != null)
                    {
                        m_RefDialogBu.Items.AddRange(m_BuExList);
                    }
                    m_RefDialogBu.StartPosition = FormStartPosition.Manual;
                    m_RefDialogBu.AutoStartPosition = false;
                    break;

                case ListConditionType.TrialBalanceRemList:
                    m_RefDialogRem = new AccRefDialog<BERem>(m_ClientProcess);
                    // Remarks go into their dialog directly from RemList, with no wrapper type.
                    m_RefDialogRem.Items.AddRange(RemList);
                    m_RefDialogRem.StartPosition = FormStartPosition.Manual;
                    m_RefDialogRem.AutoStartPosition = false;
                    break;

                default:
                    break;
            }

            // 基本クラスの初期化処理を行う
            base.OnLoad(e);

            // 数値に基づきテーブルを初期化する
            int columnCount = GetColumnCount();
            // Built from whatever index the radio button holds at this moment, before the stored
            // count is selected below. MultiRadioButton_SelectedValueChanged is the path that
            // rebuilds the table when the selection changes.
            InitTable(columnCount);

            // サイズを決定する
            Size size = GetMaximumSize();
            // The form width follows the total column width but is capped at the primary screen's
            // working width, and the height stays as designed. For example, a computed width of
            // 900 stays 900 on a 1366-wide work area and becomes 800 on an 800-wide one.
            if (size.Width < System.Windows.Forms.Screen.PrimaryScreen.WorkingArea.Width)
            {
                this.Size = new Size(size.Width, this.Height);
            }
            else
            {
                this.Size = new Size(System.Windows.Forms.Screen.PrimaryScreen.WorkingArea.Width, this.Height);
            }
            // The maximum width stops the user from stretching the form past the columns. The
            // maximum height is the work-area height that GetMaximumSize returns.
            this.MaximumSize = size;

            // 新規なら入力項目を初期化する、更新なら入力項目を反映する
            if (m_IsNew == true)
            {
                // A new pattern starts from an empty condition with the first count, 4.
                m_ListCondition = new BEListCondition();
                MultiRadioButton.SelectedIndex = 0;
            }
            else
            {
                // Edits go to the object returned by Clone. ListCondition itself is reassigned
                // only in ClickOkButton, so cancelling leaves the caller's reference pointing at
                // the unedited object.
                m_ListCondition = this.ListCondition.Clone();
                LabeledTextBoxPatternName.Text = m_ListCondition.Name;
                // A stored count other than 4, 6 or 8 leaves the radio selection as it is.
                if (m_ListCondition.Count == 4)
                {
                    MultiRadioButton.SelectedIndex = 0;
                }
                else if (m_ListCondition.Count == 6)
                {
                    MultiRadioButton.SelectedIndex = 1;
                }
                else if (m_ListCondition.Count == 8)
                {
                    MultiRadioButton.SelectedIndex = 2;
                }
            }
        }

        /// <summary>
        /// [ＯＫ]ボタンのクリック処理を行います。
        /// </summary>
        protected override void ClickOkButton()
        {
            // RetrieveData comes first: it commits the cell being edited, copies the name, type
            // and count, and drops entries beyond the count. Only then does ValidateData inspect
            // the result.
            RetrieveData();
            if (ValidateData() == false)
            {
                // Resetting DialogResult to None keeps the modal dialog open so the user can
                // correct the input. The cancel and error branches below do the same.
                this.DialogResult = DialogResult.None;
                return;
            }
            // Replaced before the event, so the handler gets the edited object as args.Entity and
            // the caller reads the same object from ListCondition after the dialog closes.
            this.ListCondition = m_ListCondition;
            RequestDBUpdateArgs<BEListCondition> args = new RequestDBUpdateArgs<BEListCondition>();
            if (this.RequestDBUpdate != null)
            {
                // Insert for a new pattern, Update otherwise. The handler reports back through
                // args.Cancel and args.BusinessEntityResult.
                args.RequestDBUpdateType = m_IsNew == true ? TORMETO.Acc.ClCommon.RequestDBUpdateTypeEnum.Insert : TORMETO.Acc.ClCommon.RequestDBUpdateTypeEnum.Update;
                args.Entity = this.ListCondition;
                this.RequestDBUpdate(this, args);
            }
            // A handler that sets Cancel keeps the dialog open with no message of its own.
            if (args.Cancel == true)
            {
                this.DialogResult = DialogResult.None;
                return;
            }
            // An error status is shown with the program caption and the dialog stays open.
            // ListCondition already points at the edited object at this point.
            if (args.BusinessEntityResult.Status == BusinessStatus.Error)
            {
                TormetoBusinessErrorBox.Show(this, args.BusinessEntityResult, m_ProgramName);
                this.DialogResult = DialogResult.None;
                return;
            }
            // The base OK handling runs only after input validation and the update handler have
            // both succeeded.
            base.ClickOkButton();
        }

        /// <summary>
        /// ダイアログのキーを処理します。
        /// </summary>
        /// <param name="keyData">処理する Keys を指定します。</param>
        /// <returns>キーイベントを処理した場合は true、それ以外の場合は false。</returns>
        protected override bool ProcessDialogKey(Keys keyData)
        {
            // 部門設定画面のみ以下のキーを有効化する
            if (m_ListConditionType == ListConditionType.TrialBalanceMgrBuList && this.ActiveControl == Table)
            {
                // PerformClick runs the same handler as the context menu item, including its
                // move-type dialog, so the shortcut and the menu share one path. Returning true
                // stops further processing of the key.
                if (keyData == KeysInsert)
                {
                    ContextMenuInsert.PerformClick();
                    return true;
                }
                if (keyData == KeysDelete)
                {
                    ContextMenuDelete.PerformClick();
                    return true;
                }
            }
            // Other keys, other dialog types and keys pressed while another control is active get
            // the normal dialog handling.
            return base.ProcessDialogKey(keyData);
        }

        /// <summary>
        /// Table を初期化します。
        /// </summary>
        /// <param name="columnCount">列数。</param>
        [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "動作に影響がないため")]
        private void InitTable(int columnCount)
        {
            if (m_ListConditionType == ListConditionType.TrialBalanceMgrBuList)
            {
                // Department headers need two text lines: a title over code and name sub-heads.
                // Remark headers have a single title line.
                Table.HeadTextHeight = 2;
            }
            else
            {
                Table.HeadTextHeight = 1;
            }

            // The header and body builders gate columns the same way: positions 1 to 4 always, 5
            // and 6 when the count is above 4, 7 and 8 when it is above 6. A count of -1 from
            // GetColumnCount therefore gives four columns.
            InitHeaderColumns(columnCount);
            InitBodyColumns(columnCount);

            // The page label column, added first by both builders, is the one fixed begin column.
            // UpdateTable then applies the new definitions.
            Table.FixBeginColumnCount = 1;
            Table.UpdateTable();
        }

        /// <summary>
        /// Table ヘッダーを初期化します。
        /// </summary>
        /// <param name="columnCount">列数。</param>
        [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "動作に影響がないため")]
        private void InitHeaderColumns(int columnCount)
        {
            // 定義部メンバーの初期化
            Table.HeadColumns.Clear();

            // column and cell are reused for every header position and added to HeadColumns after
            // each block.
            TormetoColumn column;
            TormetoCell cell;

            // 部門または部門グループのコードのバイト数 + 終端文字 + コードで表示可能な文字数
            float defaultWidth = Math.Max(BuCodeLength, BuGroupCodeLength + 1) + 30 + 4;
            // The defaultWidth above is also used by InitBodyColumns, so header and body
            // department columns line up. With BuCodeLength 4 and BuGroupCodeLength 6 it is
            // Math.Max(4, 7) + 30 + 4 = 41.
            Table.HeadColumns.DefaultStyle.ForeColor = DefaultLabelStyle.TableTitleForeColor;
            Table.HeadColumns.DefaultStyle.BackColor = DefaultLabelStyle.TableTitleBackColor;

            // ヘッダー見出し（行「ページ」位置用）
            column = new TormetoColumn("H0", TableDef.HeaderBlankWidth);
            // H0 sits above the body page column and uses the same HeaderBlankWidth, so the two
            // align.
            cell = new TormetoCell(TableDef.HeadBlank, CellType.Label);
            cell.CellStyle.Border = BorderStyle.None;
            cell.CellStyle.Alignment = StringAlignment.Center;
            cell.CellStyle.LineAlignment = StringAlignment.Center;
            column.Cells.Add(cell);
            Table.HeadColumns.Add(column);

            // Every position repeats this per-type block. A department column gets a title cell
            // plus code and name sub-heads from the helpers. A remark column gets one centered
            // title cell of HeaderRemColumnWidth.
            switch (m_ListConditionType)
            {
                case ListConditionType.TrialBalanceMgrBuList:
                    // 部門１番目
                    column = new TormetoColumn("H1", defaultWidth);
                    // The 0.1 vertical offset puts the title on the first header line, and the
                    // helpers use 1.1 for the sub-heads, matching the HeadTextHeight of 2 that
                    // InitTable sets for departments.
                    cell = new TormetoCell(TableDef.HeadBu1, CellType.Label, 0, 0.1f);
                    cell.TextHeight = 1;
                    cell.CellStyle.Border = BorderStyle.None;
                    cell.CellStyle.Alignment = StringAlignment.Center;
                    cell.CellStyle.LineAlignment = StringAlignment.Center;
                    column.Cells.Add(cell);
                    // コードセル
                    cell = CreateHeaderCell_Code(TableDef.HeadCode);
                    column.Cells.Add(cell);
                    // 名称セル
                    cell = CreateHeaderCell_Name(TableDef.HeadName);
                    column.Cells.Add(cell);
                    break;

                case ListConditionType.TrialBalanceRemList:
                    // 摘要１番目
                    column = new TormetoColumn("H1", TableDef.HeaderRemColumnWidth);
                    cell = new TormetoCell(TableDef.HeadRem1, CellType.Label);
                    cell.CellStyle.Alignment = StringAlignment.Center;
                    cell.CellStyle.LineAlignment = StringAlignment.Center;
                    column.Cells.Add(cell);
                    break;

                default:
                    break;
            }
            Table.HeadColumns.Add(column);

            // Positions 2 to 4 are built unconditionally, like position 1, because every
            // selectable count is at least 4.
            switch (m_ListConditionType)
            {
                case ListConditionType.TrialBalanceMgrBuList:
                    // 部門２番目
                    column = new TormetoColumn("H2", defaultWidth);
                    cell = new TormetoCell(TableDef.HeadBu2, CellType.Label, 0, 0.1f);
                    cell.TextHeight = 1;
                    cell.CellStyle.Border = BorderStyle.None;
                    cell.CellStyle.Alignment = StringAlignment.Center;
                    cell.CellStyle.LineAlignment = StringAlignment.Center;
                    column.Cells.Add(cell);
                    // コードセル
                    cell = CreateHeaderCell_Code(TableDef.HeadCode);
                    column.Cells.Add(cell);
                    // 名称セル
                    cell = CreateHeaderCell_Name(TableDef.HeadName);
                    column.Cells.Add(cell);
                    break;

                case ListConditionType.TrialBalanceRemList:
                    // 摘要２番目
                    column = new TormetoColumn("H2", TableDef.HeaderRemColumnWidth);
                    cell = new TormetoCell(TableDef.HeadRem2, CellType.Label);
                    cell.CellStyle.Alignment = StringAlignment.Center;
                    cell.CellStyle.LineAlignment = StringAlignment.Center;
                    column.Cells.Add(cell);
                    break;

                default:
                    break;
            }
            Table.HeadColumns.Add(column);

            switch (m_ListConditionType)
            {
                case ListConditionType.TrialBalanceMgrBuList:
                    // 部門３番目
                    column = new TormetoColumn("H3", defaultWidth);
                    cell = new TormetoCell(TableDef.HeadBu3, CellType.Label, 0, 0.1f);
                    cell.TextHeight = 1;
                    cell.CellStyle.Border = BorderStyle.None;
                    cell.CellStyle.Alignment = StringAlignment.Center;
                    cell.CellStyle.LineAlignment = StringAlignment.Center;
                    column.Cells.Add(cell);
                    // コードセル
                    cell = CreateHeaderCell_Code(TableDef.HeadCode);
                    column.Cells.Add(cell);
                    // 名称セル
                    cell = CreateHeaderCell_Name(TableDef.HeadName);
                    column.Cells.Add(cell);
                    break;

                case ListConditionType.TrialBalanceRemList:
                    // 摘要３番目
                    column = new TormetoColumn("H3", TableDef.HeaderRemColumnWidth);
                    cell = new TormetoCell(TableDef.HeadRem3, CellType.Label);
                    cell.CellStyle.Alignment = StringAlignment.Center;
                    cell.CellStyle.LineAlignment = StringAlignment.Center;
                    column.Cells.Add(cell);
                    break;

                default:
                    break;
            }
            Table.HeadColumns.Add(column);

            switch (m_ListConditionType)
            {
                case ListConditionType.TrialBalanceMgrBuList:
                    // 部門４番目
                    column = new TormetoColumn("H4", defaultWidth);
                    cell = new TormetoCell(TableDef.HeadBu4, CellType.Label, 0, 0.1f);
                    cell.TextHeight = 1;
                    cell.CellStyle.Border = BorderStyle.None;
                    cell.CellStyle.Alignment = StringAlignment.Center;
                    cell.CellStyle.LineAlignment = StringAlignment.Center;
                    column.Cells.Add(cell);
                    // コードセル
                    cell = CreateHeaderCell_Code(TableDef.HeadCode);
                    column.Cells.Add(cell);
                    // 名称セル
                    cell = CreateHeaderCell_Name(TableDef.HeadName);
                    column.Cells.Add(cell);
                    break;

                case ListConditionType.TrialBalanceRemList:
                    // 摘要４番目
                    column = new TormetoColumn("H4", TableDef.HeaderRemColumnWidth);
                    cell = new TormetoCell(TableDef.HeadRem4, CellType.Label);
                    cell.CellStyle.Alignment = StringAlignment.Center;
                    cell.CellStyle.LineAlignment = StringAlignment.Center;
                    column.Cells.Add(cell);
                    break;

                default:
                    break;
            }
            Table.HeadColumns.Add(column);

            // Positions 5 and 6 are added for counts 6 and 8. For a count of 6 the header ends up
            // with H0 to H6, seven columns in all.
            if (columnCount > 4)
            {
                switch (m_ListConditionType)
                {
                    case ListConditionType.TrialBalanceMgrBuList:
                        // 部門５番目
                        column = new TormetoColumn("H5", defaultWidth);
                        cell = new TormetoCell(TableDef.HeadBu5, CellType.Label, 0, 0.1f);
                        cell.TextHeight = 1;
                        cell.CellStyle.Border = BorderStyle.None;
                        cell.CellStyle.Alignment = StringAlignment.Center;
                        cell.CellStyle.LineAlignment = StringAlignment.Center;
                        column.Cells.Add(cell);
                        // コードセル
                        cell = CreateHeaderCell_Code(TableDef.HeadCode);
                        column.Cells.Add(cell);
                        // 名称セル
                        cell = CreateHeaderCell_Name(TableDef.HeadName);
                        column.Cells.Add(cell);
                        break;

                    case ListConditionType.TrialBalanceRemList:
                        // 摘要５番目
                        column = new TormetoColumn("H5", TableDef.HeaderRemColumnWidth);
                        cell = new TormetoCell(TableDef.HeadRem5, CellType.Label);
                        cell.CellStyle.Alignment = StringAlignment.Center;
                        cell.CellStyle.LineAlignment = StringAlignment.Center;
                        column.Cells.Add(cell);
                        break;

                    default:
                        break;
                }
                Table.HeadColumns.Add(column);

                switch (m_ListConditionType)
                {
                    case ListConditionType.TrialBalanceMgrBuList:
                        // 部門６番目
                        column = new TormetoColumn("H6", defaultWidth);
                        cell = new TormetoCell(TableDef.HeadBu6, CellType.Label, 0, 0.1f);
                        cell.TextHeight = 1;
                        cell.CellStyle.Border = BorderStyle.None;
                        cell.CellStyle.Alignment = StringAlignment.Center;
                        cell.CellStyle.LineAlignment = StringAlignment.Center;
                        column.Cells.Add(cell);
                        // コードセル
                        cell = CreateHeaderCell_Code(TableDef.HeadCode);
                        column.Cells.Add(cell);
                        // 名称セル
                        cell = CreateHeaderCell_Name(TableDef.HeadName);
                        column.Cells.Add(cell);
                        break;

                    case ListConditionType.TrialBalanceRemList:
                        // 摘要６番目
                        column = new TormetoColumn("H6", TableDef.HeaderRemColumnWidth);
                        cell = new TormetoCell(TableDef.HeadRem6, CellType.Label);
                        cell.CellStyle.Alignment = StringAlignment.Center;
                        cell.CellStyle.LineAlignment = StringAlignment.Center;
                        column.Cells.Add(cell);
                        break;

                    default:
                        break;
                }
                Table.HeadColumns.Add(column);

                // Positions 7 and 8 are added only for the count of 8.
                if (columnCount > 6)
                {
                    switch (m_ListConditionType)
                    {
                        case ListConditionType.TrialBalanceMgrBuList:
                            // 部門７番目
                            column = new TormetoColumn("H7", defaultWidth);
                            cell = new TormetoCell(TableDef.HeadBu7, CellType.Label, 0, 0.1f);
                            cell.TextHeight = 1;
                            cell.CellStyle.Border = BorderStyle.None;
                            cell.CellStyle.Alignment = StringAlignment.Center;
                            cell.CellStyle.LineAlignment = StringAlignment.Center;
                            column.Cells.Add(cell);
                            // コードセル
                            cell = CreateHeaderCell_Code(TableDef.HeadCode);
                            column.Cells.Add(cell);
                            // 名称セル
                            cell = CreateHeaderCell_Name(TableDef.HeadName);
                            column.Cells.Add(cell);
                            break;

                        case ListConditionType.TrialBalanceRemList:
                            // 摘要７番目
                            column = new TormetoColumn("H7", TableDef.HeaderRemColumnWidth);
                            cell = new TormetoCell(TableDef.HeadRem7, CellType.Label);
                            cell.CellStyle.Alignment = StringAlignment.Center;
                            cell.CellStyle.LineAlignment = StringAlignment.Center;
                            column.Cells.Add(cell);
                            break;

                        default:
                            break;
                    }
                    Table.HeadColumns.Add(column);

                    switch (m_ListConditionType)
                    {
                        case ListConditionType.TrialBalanceMgrBuList:
                            // 部門８番目
                            column = new TormetoColumn("H8", defaultWidth);
                            cell = new TormetoCell(TableDef.HeadBu8, CellType.Label, 0, 0.1f);
                            cell.TextHeight = 1;
                            cell.CellStyle.Border = BorderStyle.None;
                            cell.CellStyle.Alignment = StringAlignment.Center;
                            cell.CellStyle.LineAlignment = StringAlignment.Center;
                            column.Cells.Add(cell);
                            // コードセル
                            cell = CreateHeaderCell_Code(TableDef.HeadCode);
                            column.Cells.Add(cell);
                            // 名称セル
                            cell = CreateHeaderCell_Name(TableDef.HeadName);
                            column.Cells.Add(cell);
                            break;

                        case ListConditionType.TrialBalanceRemList:
                            // 摘要８番目
                            column = new TormetoColumn("H8", TableDef.HeaderRemColumnWidth);
                            cell = new TormetoCell(TableDef.HeadRem8, CellType.Label);
                            cell.CellStyle.Alignment = StringAlignment.Center;
                            cell.CellStyle.LineAlignment = StringAlignment.Center;
                            column.Cells.Add(cell);
                            break;

                        default:
                            break;
                    }
                    Table.HeadColumns.Add(column);
                }
            }
        }

        /// <summary>
        /// Table 明細を初期化します。
        /// </summary>
        /// <param name="columnCount">列数。</param>
        [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "動作に影響がないため")]
        private void InitBodyColumns(int columnCount)
        {
            // 定義部メンバーの初期化
            Table.BodyColumns.Clear();

            TormetoColumn column;
            TormetoCell cell;

            // 部門または部門グループのコードのバイト数 + 終端文字 + コードで表示可能な文字数
            float defaultWidth = Math.Max(BuCodeLength, BuGroupCodeLength + 1) + 30 + 4;
            // Body rows alternate between the normal and the alternate style colors, while the
            // page column below overrides both with header colors.
            Table.BodyColumns.DefaultStyle.ForeColor = DefaultLabelStyle.TableRowForeColor;
            Table.BodyColumns.DefaultStyle.BackColor = DefaultLabelStyle.TableRowBackColor;
            Table.BodyColumns.DefaultAltStyle.ForeColor = DefaultLabelStyle.TableRowAltForeColor;
            Table.BodyColumns.DefaultAltStyle.BackColor = DefaultLabelStyle.TableRowAltBackColor;

            // ページ
            column = new TormetoColumn("B0", TableDef.HeaderBlankWidth);
            // Header colors and a gradient make the page column look like a row header. Its text
            // comes from Table_DemandCellData, which answers for BodyPage with the page number.
            column.Gradient = GradientEnabled.Gradation;
            column.Style = column.AltStyle = new TormetoColumnStyle(DefaultLabelStyle.TableTitleForeColor, DefaultLabelStyle.TableTitleBackColor, BorderStyle.None);
            cell = new TormetoCell(TableDef.BodyPage, CellType.Textbox);
            cell.CellStyle.Border = BorderStyle.Fixed3D;
            cell.Partner = TableDef.BodyCode1;
            cell.CellStyle.Alignment = StringAlignment.Center;
            cell.CellStyle.LineAlignment = StringAlignment.Center;
            column.Cells.Add(cell);
            Table.BodyColumns.Add(column);

            // Department columns use defaultWidth so the code box and the name box fit side by
            // side. Remark columns use HeaderRemColumnWidth (39) around a 36-wide text box.
            switch (m_ListConditionType)
            {
                case ListConditionType.TrialBalanceMgrBuList:
                    column = new TormetoColumn("B1", defaultWidth);
                    break;

                case ListConditionType.TrialBalanceRemList:
                    column = new TormetoColumn("B1", TableDef.HeaderRemColumnWidth);
                    break;

                default:
                    break;
            }

            // コード１
            cell = CreateBodyCell_Code(TableDef.BodyCode1);
            // Every body column has a code cell, which is the only input cell. For remarks it
            // holds the remark text itself. Its name is one of the TableDef constants that
            // Table_DemandCellData and the handlers compare against.
            column.Cells.Add(cell);

            // 部門名称１
            if (m_ListConditionType == ListConditionType.TrialBalanceMgrBuList)
            {
                // Name cells exist only for departments. Remark entries have no separate name to
                // show.
                cell = CreateBodyCell_Name(TableDef.BodyName1);
                column.Cells.Add(cell);
            }
            Table.BodyColumns.Add(column);

            switch (m_ListConditionType)
            {
                case ListConditionType.TrialBalanceMgrBuList:
                    column = new TormetoColumn("B2", defaultWidth);
                    break;

                case ListConditionType.TrialBalanceRemList:
                    column = new TormetoColumn("B2", TableDef.HeaderRemColumnWidth);
                    break;

                default:
                    break;
            }

            // コード２
            cell = CreateBodyCell_Code(TableDef.BodyCode2);
            column.Cells.Add(cell);

            // 部門名称２
            if (m_ListConditionType == ListConditionType.TrialBalanceMgrBuList)
            {
                cell = CreateBodyCell_Name(TableDef.BodyName2);
                column.Cells.Add(cell);
            }
            Table.BodyColumns.Add(column);

            switch (m_ListConditionType)
            {
                case ListConditionType.TrialBalanceMgrBuList:
                    column = new TormetoColumn("B3", defaultWidth);
                    break;

                case ListConditionType.TrialBalanceRemList:
                    column = new TormetoColumn("B3", TableDef.HeaderRemColumnWidth);
                    break;

                default:
                    break;
            }

            // コード３
            cell = CreateBodyCell_Code(TableDef.BodyCode3);
            column.Cells.Add(cell);

            // 部門名称３
            if (m_ListConditionType == ListConditionType.TrialBalanceMgrBuList)
            {
                cell = CreateBodyCell_Name(TableDef.BodyName3);
                column.Cells.Add(cell);
            }
            Table.BodyColumns.Add(column);

            switch (m_ListConditionType)
            {
                case ListConditionType.TrialBalanceMgrBuList:
                    column = new TormetoColumn("B4", defaultWidth);
                    break;

                case ListConditionType.TrialBalanceRemList:
                    column = new TormetoColumn("B4", TableDef.HeaderRemColumnWidth);
                    break;

                default:
                    break;
            }

            // コード４
            cell = CreateBodyCell_Code(TableDef.BodyCode4);
            column.Cells.Add(cell);

            // 部門名称４
            if (m_ListConditionType == ListConditionType.TrialBalanceMgrBuList)
            {
                cell = CreateBodyCell_Name(TableDef.BodyName4);
                column.Cells.Add(cell);
            }
            Table.BodyColumns.Add(column);

            // Columns 5 and 6 follow the same pattern and appear only for counts above 4.
            if (columnCount > 4)
            {
                switch (m_ListConditionType)
                {
                    case ListConditionType.TrialBalanceMgrBuList:
                        column = new TormetoColumn("B5", defaultWidth);
                        break;

                    case ListConditionType.TrialBalanceRemList:
                        column = new TormetoColumn("B5", TableDef.HeaderRemColumnWidth);
                        break;

                    default:
                        break;
                }

                // コード５
                cell = CreateBodyCell_Code(TableDef.BodyCode5);
                column.Cells.Add(cell);

                // 部門名称５
                if (m_ListConditionType == ListConditionType.TrialBalanceMgrBuList)
                {
                    cell = CreateBodyCell_Name(TableDef.BodyName5);
                    column.Cells.Add(cell);
                }
                Table.BodyColumns.Add(column);

                switch (m_ListConditionType)
                {
                    case ListConditionType.TrialBalanceMgrBuList:
                        column = new TormetoColumn("B5", defaultWidth);
                        break;

                    case ListConditionType.TrialBalanceRemList:
                        column = new TormetoColumn("B5", TableDef.HeaderRemColumnWidth);
                        break;

                    default:
                        break;
                }

                // コード６
                cell = CreateBodyCell_Code(TableDef.BodyCode6);
                column.Cells.Add(cell);

                // 部門名称６
                if (m_ListConditionType == ListConditionType.TrialBalanceMgrBuList)
                {
                    cell = CreateBodyCell_Name(TableDef.BodyName6);
                    column.Cells.Add(cell);
                }
                Table.BodyColumns.Add(column);

                // Columns 7 and 8 appear only for a count of 8.
                if (columnCount > 6)
                {
                    switch (m_ListConditionType)
                    {
                        case ListConditionType.TrialBalanceMgrBuList:
                            column = new TormetoColumn("B7", defaultWidth);
                            break;

                        case ListConditionType.TrialBalanceRemList:
                            column = new TormetoColumn("B7", TableDef.HeaderRemColumnWidth);
                            break;

                        default:
                            break;
                    }

                    // コード７
                    cell = CreateBodyCell_Code(TableDef.BodyCode7);
                    column.Cells.Add(cell);

                    // 部門名称７
                    if (m_ListConditionType == ListConditionType.TrialBalanceMgrBuList)
                    {
                        cell = CreateBodyCell_Name(TableDef.BodyName7);
                        column.Cells.Add(cell);
                    }
                    Table.BodyColumns.Add(column);

                    switch (m_ListConditionType)
                    {
                        case ListConditionType.TrialBalanceMgrBuList:
                            column = new TormetoColumn("B7", defaultWidth);
                            break;

                        case ListConditionType.TrialBalanceRemList:
                            column = new TormetoColumn("B7", TableDef.HeaderRemColumnWidth);
                            break;

                        default:
                            break;
                    }

                    // コード８
                    cell = CreateBodyCell_Code(TableDef.BodyCode8);
                    column.Cells.Add(cell);

                    // 部門名称８
                    if (m_ListConditionType == ListConditionType.TrialBalanceMgrBuList)
                    {
                        cell = CreateBodyCell_Name(TableDef.BodyName8);
                        column.Cells.Add(cell);
                    }
                    Table.BodyColumns.Add(column);
                }
            }
        }

        /// <summary>
        /// ヘッダーコードセルを作成します。
        /// </summary>
        /// <param name="cellText">コードセルテキスト。</param>
        /// <returns>ヘッダーコードセル。</returns>
        private TormetoCell CreateHeaderCell_Code(string cellText)
        {
            // Code sub-head at x 0 on the second header line, aligned left over the code box. The
            // name sub-head from CreateHeaderCell_Name starts at x 8.
            TormetoCell cell = new TormetoCell(cellText, CellType.Label, 0, 1.1f)
            {
                TextHeight = 1,
                CellStyle = { Border = BorderStyle.None, Alignment = StringAlignment.Near, LineAlignment = StringAlignment.Center }
            };
            return cell;
        }

        /// <summary>
        /// ヘッダー名称セルを作成します。
        /// </summary>
        /// <param name="cellText">名称セルテキスト。</param>
        /// <returns>ヘッダー名称セル。</returns>
        private TormetoCell CreateHeaderCell_Name(string cellText)
        {
            // No horizontal alignment is set here, so the name sub-head keeps the cell's default
            // alignment, unlike the code sub-head, which is set to Near.
            TormetoCell cell = new TormetoCell(cellText, CellType.Label, 8f, 1.1f)
            {
                TextHeight = 1,
                CellStyle = { Border = BorderStyle.None, LineAlignment = StringAlignment.Center }
            };

            return cell;
        }

        /// <summary>
        /// ボディーコードセルを作成します。
        /// </summary>
        /// <param name="cellName">セル名。</param>
        /// <returns>ボディーコードセル。</returns>
        private TormetoCell CreateBodyCell_Code(string cellName)
        {
            TormetoCell cell = null;
            // Settings shared by both types: an editable text box whose reference button raises
            // Table_ClickRefButton.
            cell = new TormetoCell(cellName, CellType.Textbox, 0, 0);
            cell.EditMode = true;
            cell.CellStyle.LineAlignment = StringAlignment.Center;
            cell.HasRefButton = true;
            cell.ImeMode = ImeMode.Off;
            cell.CellStyle.Alignment = StringAlignment.Near;
            switch (this.m_ListConditionType)
            {
                case ListConditionType.TrialBalanceMgrBuList:
                    // The box is 2 wider than the input limit. With BuCodeLength 4 and
                    // BuGroupCodeLength 5, the limit is Math.Max(4, 6) = 6 and the text width is
                    // 8.
                    cell.TextWidth = Math.Max(BuCodeLength, BuGroupCodeLength + 1) + 2;
                    // Input is restricted to half-width letters and single-byte symbols, with
                    // HalfNumber set as the filter flag. The exact effect is defined by the cell
                    // class.
                    cell.AllowTextFlags = AllowTextFlags.HalfAlphabet | AllowTextFlags.SingleByteSymbol;
                    cell.FilterTextFlags = AllowTextFlags.HalfNumber;
                    // The limit leaves room for the longer of a department code and a group code
                    // plus one. Zero fill uses the department length only, and both ends are
                    // trimmed before the value reaches Table_ValidatingCell.
                    cell.LimitLength = (short)Math.Max(BuCodeLength, BuGroupCodeLength + 1);
                    cell.FillZeroLength = BuCodeLength;
                    cell.FillZeroFlag = true;
                    cell.ImeMode = ImeMode.Off;
                    cell.TrimStartMode = true;
                    cell.TrimEndMode = true;
                    break;

                case ListConditionType.TrialBalanceRemList:
                    // Remark text gets a 36-wide box with a 34-character limit, hiragana input and
                    // trailing-space trimming. The 34 matches the cut that Table_ClickRefButton
                    // applies to text built from the reference dialog.
                    cell.TextWidth = 36f;
                    cell.LimitLength = (short)34;
                    cell.ImeMode = ImeMode.Hiragana;
                    cell.TrimEndMode = true;
                    break;

                default:
                    break;
            }

            return cell;
        }

        /// <summary>
        /// ボディー名称セルを作成します。
        /// </summary>
        /// <param name="cellName">セル名。</param>
        /// <returns>ボディー名称セル。</returns>
        private TormetoCell CreateBodyCell_Name(string cellName)
        {
            // The name cell starts at the code box width, just right of the code box. It is
            // disabled, so typing never reaches it. The tooltip shows text wider than the cell.
            TormetoCell cell = new TormetoCell(cellName, CellType.Textbox, (float)(Math.Max(BuCodeLength, BuGroupCodeLength + 1) + 2), 0);
            // The x offset above repeats the TextWidth expression from CreateBodyCell_Code, so the
            // two must change together for the name box to stay just right of the code box.
            cell.TextWidth = 32f;
            cell.Enabled = false;
            cell.EditMode = false;
            cell.ToolTipVisible = true;
            cell.ToolTipBehaviour = ToolTipBehaviour.OnlyExceptTextWidth;
            return cell;
        }

        /// <summary>
        /// 列数を取得します。
        /// </summary>
        /// <returns>列数。</returns>
        private int GetColumnCount()
        {
            int columnCount = 0;
            // Indexes 0, 1 and 2 map to 4, 6 and 8; no selection gives -1. With -1, InitTable
            // builds four columns, RetrieveData leaves Count unchanged, and the ColumnNumber <=
            // columnCount filters in the menu handlers match no entry.
            switch (MultiRadioButton.SelectedIndex)
            {
                case 0:
                    columnCount = 4;
                    break;

                case 1:
                    columnCount = 6;
                    break;

                case 2:
                    columnCount = 8;
                    break;

                default:
                    columnCount = -1;
                    break;
            }
            return columnCount;
        }

        /// <summary>
        /// 最大サイズを取得します。
        /// </summary>
        /// <returns>最大サイズ。</returns>
        private Size GetMaximumSize()
        {
            // Width＝ヘッダー合計幅＋左側マージン＋右側スクロールバー領域＋ふちの幅＊２、
            // でちょうどいい横幅になるので、この値でリサイズする
            int width = Table.HeadColumns.ResizingWidth + Table.Left * 2 + SystemInformation.VerticalScrollBarWidth + SystemInformation.HorizontalResizeBorderThickness * 2;

            // Height は一律で現在のスクリーンの作業領域の高さとする
            int height = System.Windows.Forms.Screen.PrimaryScreen.WorkingArea.Height;

            // The width covers the header columns, the table's left margin on both sides, a
            // vertical scroll bar and two resize borders. With ResizingWidth 640, Table.Left 12
            // from the designer, a 17-wide scroll bar and 4-wide borders, it is 640 + 24 + 17 + 8
            // = 689.
            return new Size(width, height);
        }

        /// <summary>
        /// 編集モードにある部門コードを検索キーに未入力または不整合を考慮した部門・摘要データを返す。（対象：部門設定ダイアログ）
        /// </summary>
        /// <param name="code">部門・部門グループコード。</param>
        /// <returns>見つかった部門・部門グループデータ。見つからない場合は null。</returns>
        private BEBuEx FindBuEx(string code)
        {
            // Four stages run in order: department exact, department under the database collation,
            // group exact, group under the database collation. The first stage with any match
            // wins, and List.Find returns the first match in list order. A department therefore
            // beats a group with the same code.
            BEBuEx buExEntity = null;

            // 部門コード完全一致検索
            buExEntity = m_BuExList.Find(buEx =>
            {
                // A null BuEntity marks a group wrapper, which is skipped in the department
                // stages.
                return buEx.BuEntity != null && StringTool.Equals(buEx.BuEntity.Code, code, DatabaseCollationType.CaseSensitive);
            });
            if (buExEntity != null)
            {
                return buExEntity;
            }

            // 部門コード不完全一致検索
            buExEntity = m_BuExList.Find(buEx =>
            {
                return buEx.BuEntity != null && StringTool.Equals(buEx.BuEntity.Code, code, DatabaseCollationType.DatabaseSetting);
            });
            if (buExEntity != null)
            {
                return buExEntity;
            }

            // 部門グループコード完全一致検索
            buExEntity = m_BuExList.Find(buEx =>
            {
                return buEx.BuGroupEntity != null && StringTool.Equals(buEx.BuGroupEntity.Code, code, DatabaseCollationType.CaseSensitive);
            });
            if (buExEntity != null)
            {
                return buExEntity;
            }

            // 部門グループコード不完全一致検索
            buExEntity = m_BuExList.Find(buEx =>
            {
                return buEx.BuGroupEntity != null && StringTool.Equals(buEx.BuGroupEntity.Code, code, DatabaseCollationType.DatabaseSetting);
            });
            // Null when no stage matches. Table_ValidatingCell turns that into its "does not
            // exist" message, and Table_ClickRefButton then opens the dialog with no item
            // selected.
            return buExEntity;
        }

        /// <summary>
        /// 編集モードにある摘要コードを検索キーに未入力または不整合を考慮した部門・摘要データを返す。（対象：摘要設定ダイアログ）
        /// </summary>
        /// <param name="code">摘要コード。</param>
        /// <returns>見つかった摘要データ。見つからない場合は null。</returns>
        private BERem FindRem(string code)
        {
            // Uses plain string equality, which is ordinal and case-sensitive, and returns the
            // first remark whose Code equals the input, or null. There is no collation fallback as
            // in FindBuEx.
            BERem remEntity = null;
            remEntity = this.RemList.Find(rem =>
            {
                return code == rem.Code;
            });
            return remEntity;
        }

        /// <summary>
        /// 入力内容を取得します。
        /// </summary>
        private void RetrieveData()
        {
            List<BEListConditionEntry> removeEntries;

            if (this.ListCondition == null)
            {
                this.ListCondition = new BEListCondition();
            }

            // Commits the cell still in edit mode, so a value being typed is handled by the
            // validation handler before the name, count and entries are read.
            Table.ValidateInputCellValue();

            m_ListCondition.Name = LabeledTextBoxPatternName.Text;
            // Any type other than the department type is stored as the remark type.
            m_ListCondition.Type = m_ListConditionType == ListConditionType.TrialBalanceMgrBuList ? ListConditionType.TrialBalanceMgrBuList : ListConditionType.TrialBalanceRemList;
            // Only indexes 0 to 2 assign Count. With no selection, Count keeps its previous value.
            if (MultiRadioButton.SelectedIndex == 0)
            {
                m_ListCondition.Count = (short)4;
            }
            if (MultiRadioButton.SelectedIndex == 1)
            {
                m_ListCondition.Count = (short)6;
            }
            if (MultiRadioButton.SelectedIndex == 2)
            {
                m_ListCondition.Count = (short)8;
            }
            // 列数よりオーバーしている条件を削除する（4列→8列列に切り替えたあと、4列に戻して登録したときなど）
            removeEntries = m_ListCondition.ListConditionEntryList.FindAll(delegate (BEListConditionEntry target)
            {
                // Keeps entries whose ColumnNumber is at most Count, on any page. With Count 6,
                // entries in columns 7 and 8 are removed and columns 1 to 6 stay.
                if (m_ListCondition.Count >= target.ColumnNumber)
                {
                    return false;
                }
                else
                {
                    return true;
                }
            });
            if (removeEntries != null)
            {
                // The removal runs over the separate list from FindAll, so the entry list is not
                // changed while it is being searched.
                removeEntries.ForEach(target => m_ListCondition.ListConditionEntryList.Remove(target));
            }
        }

        /// <summary>
        /// データの妥当性を調べます。
        /// </summary>
        /// <returns>true：正当である、false：正当でない。</returns>
        [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "動作に影響がないため")]
        private bool ValidateData()
        {
            // typeName only fills in the messages, so both types share the checks below.
            string typeName = m_ListConditionType == ListConditionType.TrialBalanceMgrBuList ? "部門" : "摘要";

            // A pattern name is required. TrimEndMode on the text box means trailing spaces are
            // removed from the entered name.
            if (string.IsNullOrEmpty(LabeledTextBoxPatternName.Text) == true)
            {
                TormetoMessageBox.ShowExclamation(this, typeName + "パターン名を入力してください。", this.Text);
                LabeledTextBoxPatternName.Focus();
                return false;
            }

            // At least one entry is required. Focus goes to the first code cell of the first page.
            if (m_ListCondition.ListConditionEntryList.Count == 0)
            {
                TormetoMessageBox.ShowExclamation(this, typeName + "パターンが設定されていません。", this.Text);
                this.Table.Focus();
                this.Table.SetCellFocus(0, m_BodyCodeCellNameArr[0]);
                return false;
            }

            // ページをまたいで空白を詰めたときの検証
            int page = 0;
            // The sort also reorders the stored entry list. The gap check below works only if the
            // order puts entries in ascending page order.
            m_ListCondition.ListConditionEntryList.Sort(new ListConditionEntryCompare());
            BEListConditionEntry removeEntry = m_ListCondition.ListConditionEntryList.Find(delegate (BEListConditionEntry entity)
            {
                // 現在のページ数と比較して、２ページ以上となったら、ページに空白があると判定する
                if (entity.PageNumber - page > 1)
                {
                    return true;
                }
                // page is updated only while there is no gap, so when the search stops it holds
                // the last page before the missing one. With entries on pages 1, 1, 2 and 4, it
                // stops at the page-4 entry with page = 2. A first entry on page 2 stops at once
                // with page = 0.
                page = entity.PageNumber;
                return false;
            });
            if (removeEntry != null)
            {
                // page + 1 is the first empty page number, and SetCellFocus takes the 0-based row,
                // which is page. In the example above that is page 3, row index 2. Empty cells
                // inside a page are not checked, only fully empty pages.
                TormetoMessageBox.ShowExclamation(this, (page + 1).ToString() + "ページ目に" + typeName + "パターンが設定されていません。", this.Text);
                this.Table.Focus();
                this.Table.SetCellFocus(page, m_BodyCodeCellNameArr[0]);
                return false;
            }
            return true;
        }

        /// <summary>
        /// [MultiRadioButton]の値が変更された時の処理を行います。
        /// </summary>
        /// <param name="sender">イベントの送信元。</param>
        /// <param name="e">イベントデータを格納した EventArgs。</param>
        private void MultiRadioButton_SelectedValueChanged(object sender, EventArgs e)
        {
            // Clears the displayed values, rebuilds the columns for the new count and updates only
            // the maximum size. This handler does not touch m_ListCondition's entries;
            // RetrieveData drops those beyond the count on OK.
            Table.ClearCellValues();
            InitTable(GetColumnCount());
            this.MaximumSize = GetMaximumSize();
        }

        /// <summary>
        /// [Table]のセルが変更された時の処理を行います。
        /// </summary>
        /// <param name="sender">イベントの送信元。</param>
        /// <param name="args">イベントデータを格納した CancelCellEventArgs。</param>
        [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "動作に影響がないため")]
        private void Table_ValidatingCell(object sender, CancelCellEventArgs args)
        {
            // 対象の入力情報を取得する
            BEListConditionEntry conditionEntry = m_ListCondition.GetInputCondition(args.Point.Y + 1, args.Point.X);
            // 入力が空だったら、コードと名称を初期化して、項目を削除して終わる
            if (args.NewValue == null || string.IsNullOrEmpty(args.NewValue.ToString()) == true)
            {
                // args.Point.Y is the 0-based row and pages are 1-based, hence Y + 1. args.Point.X
                // is 1 to 8 for entry columns, hence the X - 1 array index. Empty input clears the
                // name cell and removes the entry; if there is none, List.Remove(null) just
                // returns false.
                Table.SetCellValue(args.Point.Y, m_BodyNameCellNameArr[args.Point.X - 1], null);
                m_ListCondition.ListConditionEntryList.Remove(conditionEntry);
                return;
            }

            // コードに入力があるかチェックする
            bool isSuccess = true;
            // isSuccess and messageText let the lookup failure be reported once, at the end of the
            // method.
            string messageText = string.Empty;
            // Departments are resolved to a stored entity. Remarks further below store whatever
            // was typed.
            if (m_ListConditionType == ListConditionType.TrialBalanceMgrBuList)
            {
                // 対象のデータを検索
                BEBuEx buExEntity = FindBuEx(args.NewValue.ToString());
                // An unknown code leaves the entry as it was and ends in the cancel at the end of
                // the method.
                if (buExEntity == null)
                {
                    isSuccess = false;
                    messageText = "指定された部門または部門グループは存在しません。";
                }
                else
                {
                    // コードを表示する
                    Table.SetCellValue(args.Point.Y, m_BodyCodeCellNameArr[args.Point.X - 1], buExEntity.EntityType == EntityType.Bu ? buExEntity.BuEntity.Code : buExEntity.BuGroupEntity.Code);
                    // 名称を表示する
                    Table.SetCellValue(args.Point.Y, m_BodyNameCellNameArr[args.Point.X - 1], buExEntity.EntityType == EntityType.Bu ? buExEntity.BuEntity.Name : buExEntity.BuGroupEntity.Name);
                    // The code cell above is rewritten with the stored code, so a match found
                    // through the collation or zero fill shows exactly as stored. The name comes
                    // from the same entity.
                    if (conditionEntry == null)
                    {
                        // Only one id is non-zero: the department id for a department, the group
                        // id for a group. Table_DemandCellData tests EntryBuId first, then
                        // EntryBuGroupId.
                        m_ListCondition.ListConditionEntryList.Add(new BEListConditionEntry()
                        {
                            PageNumber = args.Point.Y + 1
                            , ColumnNumber = args.Point.X
                            , EntryBuId = buExEntity.EntityType == EntityType.Bu && buExEntity.BuEntity != null ? buExEntity.BuEntity.Id : 0
                            , EntryBuGroupId = buExEntity.EntityType == EntityType.BuGroup && buExEntity.BuGroupEntity != null ? buExEntity.BuGroupEntity.Id : 0
                        });
                    }
                    else
                    {
                        // Changing a cell from a department to a group, or back, resets the other
                        // id to 0, so the entry never holds both.
                        conditionEntry.EntryBuId = buExEntity.EntityType == EntityType.Bu && buExEntity.BuEntity != null ? buExEntity.BuEntity.Id : 0;
                        conditionEntry.EntryBuGroupId = buExEntity.EntityType == EntityType.BuGroup && buExEntity.BuGroupEntity != null ? buExEntity.BuGroupEntity.Id : 0;
                    }
                }
            }
            else
            {
                // Remark text is stored as EntryRemString, with no lookup against RemList.
                if (conditionEntry == null)
                {
                    m_ListCondition.ListConditionEntryList.Add(new BEListConditionEntry()
                    {
                        PageNumber = args.Point.Y + 1
                        , ColumnNumber = args.Point.X
                        , EntryRemString = args.NewValue.ToString()
                    });
                }
                else
                {
                    conditionEntry.EntryRemString = args.NewValue.ToString();
                }
            }

            // Only the department branch can fail. The value is rejected through args.Cancel, with
            // MoveForCancel cleared as well.
            if (isSuccess == false)
            {
                TormetoMessageBox.ShowInformation(this, messageText, this.Text);
                args.Cancel = true;
                args.MoveForCancel = false;
            }
        }

        /// <summary>
        /// [Table]の参照ボタンがクリックされた時の処理を行います。
        /// </summary>
        /// <param name="sender">イベントの送信元。</param>
        /// <param name="args">イベントデータを格納した CellEventArgs。</param>
        [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "動作に影響がないため")]
        private void Table_ClickRefButton(object sender, CellEventArgs args)
        {
            // 対象セルの現在値を取得する
            object value = Table.GetCellValue(args.Point.Y, args.CellName);
            // The entry is fetched before the dialog opens, so the pick updates or creates the
            // entry for the clicked cell.
            BEListConditionEntry conditionEntry = m_ListCondition.GetInputCondition(args.Point.Y + 1, args.Point.X);

            switch (m_ListConditionType)
            {
                case ListConditionType.TrialBalanceMgrBuList:
                    // An empty reference list shows a message and opens nothing.
                    if (m_RefDialogBu.Items.Count == 0)
                    {
                        TormetoMessageBox.ShowInformation(this, "表示できるデータがありません。", this.Text);
                        return;
                    }
                    // The dialog is moved to the table's reference button. This relies on the
                    // Manual start position set in OnLoad.
                    m_RefDialogBu.Location = ClTool.GetPopupLocation(Table.RefButton);
                    // データが入力済みの場合は選択状態にして表示する
                    if (value != null)
                    {
                        // A cell that already has a code opens with the matching entry
                        // preselected. An unmatched code gives null, meaning no selection.
                        m_RefDialogBu.SelectedItem = FindBuEx(value.ToString());
                    }
                    m_RefDialogBu.ShowDialog(this);
                    // A non-OK result goes to the else branch, which only puts focus back on the
                    // clicked cell.
                    if (m_RefDialogBu.DialogResult == DialogResult.OK)
                    {
                        // 選択されたデータを呼び出し元へ返却する
                        BEBuEx entity = m_RefDialogBu.SelectedItem;
                        // OK with nothing selected returns without changing cells or entries.
                        if (entity == null)
                        {
                            return;
                        }
                        // コード
                        Table.SetCellValue(args.Point.Y, args.CellName, entity.EntityType == EntityType.Bu ? entity.BuEntity.Code : entity.BuGroupEntity.Code);
                        // 名称
                        Table.SetCellValue(args.Point.Y, m_BodyNameCellNameArr[args.Point.X - 1], entity.EntityType == EntityType.Bu ? entity.BuEntity.Name : entity.BuGroupEntity.Name);
                        // コードと部門と連携させる
                        if (conditionEntry == null)
                        {
                            // Same entry bookkeeping as in Table_ValidatingCell, so a pick from
                            // the dialog and a typed code leave identical entries.
                            m_ListCondition.ListConditionEntryList.Add(new BEListConditionEntry()
                            {
                                PageNumber = args.Point.Y + 1
                                , ColumnNumber = args.Point.X
                                , EntryBuId = entity.EntityType == EntityType.Bu && entity.BuEntity != null ? entity.BuEntity.Id : 0
                                , EntryBuGroupId = entity.EntityType == EntityType.BuGroup && entity.BuGroupEntity != null ? entity.BuGroupEntity.Id : 0
                            });
                        }
                        else
                        {
                            conditionEntry.EntryBuId = entity.EntityType == EntityType.Bu && entity.BuEntity != null ? entity.BuEntity.Id : 0;
                            conditionEntry.EntryBuGroupId = entity.EntityType == EntityType.BuGroup && entity.BuGroupEntity != null ? entity.BuGroupEntity.Id : 0;
                        }
                        // A pick in the last column of the selected count jumps to code column 1
                        // of the next row. With 6 columns, a pick in コード６ on row 3 moves to row 4.
                        // On the last row (DataRowCount, 999 in the designer), and in other
                        // columns, the table's NextInputCell decides.
                        if ((MultiRadioButton.SelectedIndex == 0 && args.CellName == TableDef.BodyCode4)
                            || (MultiRadioButton.SelectedIndex == 1 && args.CellName == TableDef.BodyCode6)
                            || (MultiRadioButton.SelectedIndex == 2 && args.CellName == TableDef.BodyCode8))
                        {
                            if (args.Point.Y + 1 < Table.DataRowCount)
                            {                                
                                Table.SetCellFocus(args.Point.Y + 1, TableDef.BodyCode1);                                
                            }
                            else
                            {                                
                                Table.NextInputCell(args.CellName);                                
                            }
                        }
                        else
                        {                            
                            Table.NextInputCell(args.CellName);                            
                        }
                    }
                    else
                    {
                        // After a cancelled dialog, focus returns to the cell the button belongs
                        // to.
                        Table.SetCellFocus(args.Point.Y, args.CellName);
                    }
                    break;

                case ListConditionType.TrialBalanceRemList:
                    // The remark branch has the same empty-list check, placement and focus rules.
                    // It differs in selection and in what is stored.
                    if (m_RefDialogRem.Items.Count == 0)
                    {
                        TormetoMessageBox.ShowInformation(this, "表示できるデータがありません。", this.Text);
                        return;
                    }
                    m_RefDialogRem.Location = ClTool.GetPopupLocation(Table.RefButton);
                    // 選択状態を解除して表示する
                    m_RefDialogRem.SelectedItem = null;
                    // Remarks never preselect an item, because the cell holds free text rather
                    // than a code.
                    m_RefDialogRem.ShowDialog(this);
                    if (m_RefDialogRem.DialogResult == DialogResult.OK)
                    {
                        // 選択されたデータを呼び出し元へ返却する
                        BERem entity = m_RefDialogRem.SelectedItem;
                        if (entity == null)
                        {
                            return;
                        }

                        // 入力された摘要を表示
                        string cellText = value == null ? entity.Name : value.ToString() + entity.Name;
                        // 入力可能な文字数で切り詰める
                        cellText = StringTool.GetSubString(cellText, 0, 34);
                        // The chosen remark's Name is appended to the text already in the cell, or
                        // used alone if the cell is empty. The result is cut with
                        // StringTool.GetSubString to 34, the cell's LimitLength. The remark's Code
                        // is not stored.
                        Table.SetCellValue(args.Point.Y, args.CellName, cellText);

                        // コードと部門と連携させる
                        if (conditionEntry == null)
                        {
                            // The entry stores the combined, shortened text, which is what
                            // Table_DemandCellData shows back in the code cell.
                            m_ListCondition.ListConditionEntryList.Add(new BEListConditionEntry()
                            {
                                PageNumber = args.Point.Y + 1
                                , ColumnNumber = args.Point.X
                                , EntryRemString = cellText
                            });
                        }
                        else
                        {
                            conditionEntry.EntryRemString = cellText;
                        }
                        // Same last-column jump as for departments.
                        if ((MultiRadioButton.SelectedIndex == 0 && args.CellName == TableDef.BodyCode4)
                            || (MultiRadioButton.SelectedIndex == 1 && args.CellName == TableDef.BodyCode6)
                            || (MultiRadioButton.SelectedIndex == 2 && args.CellName == TableDef.BodyCode8))
                        {
                            if (args.Point.Y + 1 < Table.DataRowCount)
                            {
                                Table.SetCellFocus(args.Point.Y + 1, TableDef.BodyCode1);
                            }
                            else
                            {                                
                                Table.NextInputCell(args.CellName);                                
                            }
                        }
                        else
                        {
                            Table.NextInputCell(args.CellName);
                        }
                    }
                    else
                    {
                        Table.SetCellFocus(args.Point.Y, args.CellName);
                    }
                    break;

                default:
                    break;
            }
        }

        /// <summary>
        /// [Table]のセルにデータを表示する必要があるときの処理を行います。
        /// </summary>
        /// <param name="sender">イベントの送信元。</param>
        /// <param name="args">イベントデータを格納した DemandCellEventArgs。</param>
        private void Table_DemandCellData(object sender, DemandCellEventArgs args)
        {
            // For RowIndex 4 the number is "5"; StrConv Wide turns it into the full-width digit
            // and "{0, 3}" right-aligns it in three characters. The cell shows BodyPage, a space
            // and that padded number.
            if (args.Name == TableDef.BodyPage)
            {
                StringBuilder builder = new StringBuilder();
                builder.AppendFormat("{0, 3}", Strings.StrConv((args.RowIndex + 1).ToString(), VbStrConv.Wide, 0));
                args.NewValue = TableDef.BodyPage + " " + builder.ToString();
                return;
            }

            // The code cell and the name cell of position n both read the entry at page RowIndex +
            // 1 and column n.
            BEListConditionEntry condition = null;
            // 対象行の入力情報を確認する
            if (args.Name == TableDef.BodyCode1 || args.Name == TableDef.BodyName1)
            {
                condition = m_ListCondition.GetInputCondition(args.RowIndex + 1, 1);
            }
            else if (args.Name == TableDef.BodyCode2 || args.Name == TableDef.BodyName2)
            {
                condition = m_ListCondition.GetInputCondition(args.RowIndex + 1, 2);
            }
            else if (args.Name == TableDef.BodyCode3 || args.Name == TableDef.BodyName3)
            {
                condition = m_ListCondition.GetInputCondition(args.RowIndex + 1, 3);
            }
            else if (args.Name == TableDef.BodyCode4 || args.Name == TableDef.BodyName4)
            {
                condition = m_ListCondition.GetInputCondition(args.RowIndex + 1, 4);
            }
            else if (args.Name == TableDef.BodyCode5 || args.Name == TableDef.BodyName5)
            {
                condition = m_ListCondition.GetInputCondition(args.RowIndex + 1, 5);
            }
            else if (args.Name == TableDef.BodyCode6 || args.Name == TableDef.BodyName6)
            {
                condition = m_ListCondition.GetInputCondition(args.RowIndex + 1, 6);
            }
            else if (args.Name == TableDef.BodyCode7 || args.Name == TableDef.BodyName7)
            {
                condition = m_ListCondition.GetInputCondition(args.RowIndex + 1, 7);
            }
            else if (args.Name == TableDef.BodyCode8 || args.Name == TableDef.BodyName8)
            {
                condition = m_ListCondition.GetInputCondition(args.RowIndex + 1, 8);
            }

            // 対象行に未入力なら空文字を表示する
            if (condition == null)
            {
                // Cells without an entry show as empty.
                args.NewValue = string.Empty;
                return;
            }

            // コード取得
            if (args.Name == TableDef.BodyCode1 || args.Name == TableDef.BodyCode2 || args.Name == TableDef.BodyCode3 || args.Name == TableDef.BodyCode4 || args.Name == TableDef.BodyCode5 || args.Name == TableDef.BodyCode6 || args.Name == TableDef.BodyCode7 || args.Name == TableDef.BodyCode8)
            {
                // 部門のコードを取得する
                if (condition.EntryBuId != 0)
                {
                    // Code cells show the department code, else the group code, else the remark
                    // text. An id missing from the lookups built in OnLoad shows as an empty
                    // string rather than throwing.
                    args.NewValue = m_BuDictionaly.ContainsKey(condition.EntryBuId) ? m_BuDictionaly[condition.EntryBuId].Code : string.Empty;
                }
                else if (condition.EntryBuGroupId != 0)
                {
                    // 部門グループのコードを取得する
                    args.NewValue = m_BuGroupDictionaly.ContainsKey(condition.EntryBuGroupId) ? (m_BuGroupDictionaly[condition.EntryBuGroupId]).Code : string.Empty;
                }
                else
                {
                    // Remark entries have both ids at 0, so they end up here.
                    args.NewValue = condition.EntryRemString;
                }
            }
            else
            {
                // 表示用テキストを取得する
                if (condition.EntryBuId != 0)
                {
                    // Name cells exist only in department columns. An entry with both ids at 0
                    // leaves NewValue as the table passed it in.
                    args.NewValue = m_BuDictionaly.ContainsKey(condition.EntryBuId) ? m_BuDictionaly[condition.EntryBuId].Name : string.Empty;
                }
                else if (condition.EntryBuGroupId != 0)
                {
                    args.NewValue = m_BuGroupDictionaly.ContainsKey(condition.EntryBuGroupId) ? (m_BuGroupDictionaly[condition.EntryBuGroupId]).Name : string.Empty;
                }
            }
        }

        /// <summary>
        /// [ButtonDelete]のクリック処理を行います。
        /// </summary>
        /// <param name="sender">イベントの送信元。</param>
        /// <param name="e">イベントデータを格納した EventArgs。</param>
        private void ButtonDelete_Click(object sender, EventArgs e)
        {
            // Answering no ends the method with nothing sent and nothing changed.
            if (TormetoMessageBox.ShowQuestion(this, "このパターンを削除してもよろしいですか？", this.Text, false) == false)
            {
                return;
            }

            // Sends ListCondition as given by the caller, not the edited clone, with the Delete
            // type. With no handler attached, the dialog simply closes.
            RequestDBUpdateArgs<BEListCondition> args = new RequestDBUpdateArgs<BEListCondition>();
            if (this.RequestDBUpdate != null)
            {
                args.RequestDBUpdateType = TORMETO.Acc.ClCommon.RequestDBUpdateTypeEnum.Delete;
                args.Entity = this.ListCondition;
                this.RequestDBUpdate(this, args);

                // A cancel or an error status keeps the dialog open. An error is shown with the
                // program caption.
                if (args.Cancel == true)
                {
                    return;
                }
                if (args.BusinessResult.Status == BusinessStatus.Error)
                {
                    TormetoBusinessErrorBox.Show(this, args.BusinessEntityResult, m_ProgramName);
                    return;
                }
            }
            // Close ends the modal dialog without going through ClickOkButton. The deletion itself
            // was carried out by the RequestDBUpdate handler.
            this.Close();
        }

        /// <summary>
        /// Replaces every entry in the visible columns with all departments from BuList, sorted by
        /// the order chosen in AccListEditOrderSelectDialog and laid out row by row. Groups are
        /// never inserted.
        /// </summary>
        [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "可読性のため")]
        private void ButtonBatchInsert_Click(object sender, EventArgs e)
        {
            ListEditOrder order = ListEditOrder.Code;
            // The visible count bounds both which entries are replaced and where the layout wraps.
            int columnCount = GetColumnCount();

            // 既にパターンが入力されている場合のみ、並び順選択ダイアログを表示する
            bool hasValueToPattern = m_ListCondition.ListConditionEntryList.Exists(
                target => (target.ColumnNumber <= columnCount));
            // hasValueToPattern is true when any entry lies within the visible columns. Entries
            // beyond columnCount, left over from a larger count, do not count.
            using (AccListEditOrderSelectDialog dialog = new AccListEditOrderSelectDialog(hasValueToPattern))
            {
                // Closing the order dialog without OK leaves everything unchanged.
                if (dialog.ShowDialog(this) != DialogResult.OK)
                {
                    return;
                }
                order = dialog.SelectedOrder;
            }

            // 部門パターン一括設定
            this.RefocusInputCellScope(
                true,
                () =>
                {
                    // 表示上の部門パターンをクリアした時点で、基礎データの部門パターン情報もクリアする
                    m_ListCondition.ListConditionEntryList.RemoveAll(target => target.ColumnNumber <= columnCount);

                    // 並び順に応じたソートを行う
                    List<BEBu> beBuList = new List<BEBu>(this.BuList);
                    // Sorting a copy leaves BuList's own order as it is. The comparer uses the
                    // client's database collation, so m_ClientProcess must be non-null here.
                    beBuList.Sort(GetBatchInsertBuComparer(order, m_ClientProcess.CallReceiver.Collation));

                    // 挿入の初期位置に移動
                    int pageNumber = 1;
                    // Placement starts at page 1, column 1. With 10 departments and 4 columns,
                    // pages 1 and 2 are full and page 3 holds columns 1 and 2.
                    int columnNumber = 1;

                    // ソート結果から一括挿入
                    beBuList.ForEach(
                        entity =>
                        {
                            // 部門だけの一括設定であり部門グループは設定しない
                            m_ListCondition.ListConditionEntryList.Add(
                                new BEListConditionEntry()
                                {
                                    PageNumber = pageNumber,
                                    ColumnNumber = columnNumber,
                                    EntryBuId = entity.Id,
                                    EntryBuGroupId = 0
                                });

                            // After the last visible column the layout wraps to column 1 of the
                            // next page.
                            columnNumber++;
                            if (columnNumber > columnCount)
                            {
                                pageNumber++;

                                columnNumber = 1;
                            }
                        });

                    // サブルーチン内で元テーブルの値を更新しているので、DataBindingの更新だけ行う
                    Table.RefreshCellValues();
                });
        }

        /// <summary>
        /// After confirmation, removes entries in columns 1 to GetColumnCount(). Entries beyond the
        /// count stay here and are dropped by RetrieveData on OK.
        /// </summary>
        private void ButtonBatchClear_Click(object sender, EventArgs e)
        {
            // A negative answer leaves everything as it was.
            if (TormetoMessageBox.ShowQuestion(this, m_BatchClearConfirmMessage, this.Text, false) == false)
            {
                return;
            }

            // Passing true clears the cell being edited before it is validated, so a half-typed
            // code is not entered back into the list.
            this.RefocusInputCellScope(
                true,
                () =>
                {
                    // 対象列の部分をクリアする
                    m_ListCondition.ListConditionEntryList.RemoveAll(
                        target => target.ColumnNumber <= this.GetColumnCount());

                    // サブルーチン内で元テーブルの値を更新しているので、DataBindingの更新だけ行う
                    Table.RefreshCellValues();
                });
        }

        /// <summary>
        /// Opens an empty gap of one cell (Shift) or one whole page (the other move type) at the
        /// input cell by moving existing entries. No new entry is created.
        /// </summary>
        private void ContextMenuInsert_Click(object sender, EventArgs e)
        {
            // 挿入はアクティブセルが指定されていなければ処理を実施しない
            if (Table.InputFrame.X < 1 || Table.InputFrame.Y < 0)
            {
                // An X below 1 means the page column or no cell, and a Y below 0 means no row, so
                // there is no position to insert at.
                return;
            }

            // The 0-based row becomes a 1-based page, while InputFrame.X is already the 1-based
            // entry column.
            int pageNumber = Table.InputFrame.Y + 1;
            int columnNumber = Table.InputFrame.X;

            int columnCount = GetColumnCount();

            ListEditMoveType moveType = ListEditMoveType.Shift;
            // The move-type dialog decides between the cell shift and the page shift. Anything
            // other than OK cancels.
            using (AccListEditMoveSelectDialog dialog = new AccListEditMoveSelectDialog(ListEditActionType.Insert))
            {
                if (dialog.ShowDialog(this) != DialogResult.OK)
                {
                    return;
                }
                moveType = dialog.MoveType;
            }

            // Passing false keeps the value of the edited cell. It is validated, and its entry is
            // moved with the others.
            this.RefocusInputCellScope(
                    false,
                    () =>
                    {
                        List<BEListConditionEntry> moveEntries = null;

                        // 要求仕様に合わせて、下方向のシフトの場合は「入力セルの行より上」、右方向のシフトの場合は「入力セルの列より左」を入力できないように制限する。
                        // ※このチェックはレイアウトの仕様上、挿入操作を行うに当たり、最低限行わないといけない。
                        if (moveType == ListEditMoveType.Shift)
                        {
                            // A cell shift needs the very last cell free, since its entry would be
                            // pushed past the table. With 999 rows and 4 columns, an entry at page
                            // 999, column 4 blocks the insert and shows the message with the count
                            // filled in.
                            if (m_ListCondition.ListConditionEntryList.Exists(
                               entry => entry.ColumnNumber == columnCount && entry.PageNumber == Table.DataRowCount))
                            {
                                TormetoMessageBox.ShowExclamation(this, string.Format(InsertCellErrorMessageFormat, columnCount), this.Text);
                                return;
                            }

                            // Selects the entries at or after the input cell in reading order,
                            // within the visible columns only.
                            moveEntries = m_ListCondition.ListConditionEntryList.Where(
                                entry => (entry.ColumnNumber <= columnCount)
                                    && (entry.PageNumber > pageNumber
                                        || (entry.PageNumber == pageNumber && entry.ColumnNumber >= columnNumber)))
                                    .ToList();

                            // Each selected entry moves one cell forward. With 4 columns and an
                            // insert at page 2, column 3: (2,3) goes to (2,4), (2,4) to (3,1), and
                            // (3,1) to (3,2). ToList fixes the set before any move, so each entry
                            // moves exactly once.
                            moveEntries.ForEach(
                                entry =>
                                {
                                    // 当該ページ内の横移動
                                    if (entry.ColumnNumber < columnCount)
                                    {
                                        entry.ColumnNumber++;
                                        return;
                                    }

                                    // 下のページへ縦移動
                                    entry.PageNumber++;
                                    // Entries in the last visible column wrap to column 1 of the
                                    // next page.
                                    entry.ColumnNumber = 1;
                                });
                        }
                        else
                        {
                            // A page shift needs the whole last page free of visible entries.
                            if (m_ListCondition.ListConditionEntryList.Exists(
                                entry => (entry.ColumnNumber <= columnCount) && (entry.PageNumber == Table.DataRowCount)))
                            {
                                TormetoMessageBox.ShowExclamation(this, InsertRowErrorMessage, this.Text);
                                return;
                            }

                            moveEntries = m_ListCondition.ListConditionEntryList.Where(
                                entry => (entry.ColumnNumber <= columnCount) && (entry.PageNumber >= pageNumber))
                                    .ToList();

                            // Every visible entry on the input page and after moves down one page.
                            // Inserting at page 5 moves page 5 to 6 and 6 to 7, leaving page 5
                            // empty.
                            moveEntries.ForEach(entry => entry.PageNumber++);
                        }

                        // サブルーチン内で元テーブルの値を更新しているので、DataBindingの更新だけ行う
                        Table.RefreshCellValues();
                    });
        }

        /// <summary>
        /// Removes the input cell's entry (Shift) or all visible entries on its page (the other
        /// move type), then closes the gap by moving the later entries back.
        /// </summary>
        [SuppressMessage("Microsoft.Maintainability", "CA1502: AvoidExcessiveComplexity", Justification = "動作に影響違いため")]
        private void ContextMenuDelete_Click(object sender, EventArgs e)
        {
            // 削除はアクティブセルが指定されていなければ処理を実施しない
            if (Table.InputFrame.X < 1 || Table.InputFrame.Y < 0)
            {
                // Same position check as the insert: without an entry column and row, nothing is
                // deleted.
                return;
            }

            int pageNumber = Table.InputFrame.Y + 1;
            int columnNumber = Table.InputFrame.X;

            int columnCount = GetColumnCount();

            ListEditMoveType moveType = ListEditMoveType.Shift;
            using (AccListEditMoveSelectDialog dialog = new AccListEditMoveSelectDialog(ListEditActionType.Delete))
            {
                if (dialog.ShowDialog(this) != DialogResult.OK)
                {
                    return;
                }
                moveType = dialog.MoveType;
            }

            // Passing true clears the edited cell before validation, so its typed value is not
            // entered back right before the deletion.
            this.RefocusInputCellScope(
                    true,
                    () =>
                    {
                        List<BEListConditionEntry> moveEntries = null;

                        if (moveType == ListEditMoveType.Shift)
                        {
                            // minColumnNumber is the wrap point: an entry in column 1 moves to the
                            // last column of the previous page.
                            int minColumnNumber = 1;

                            // GetInputCondition gives null for an empty cell. Removing null
                            // changes nothing, but the entries after it still move back, so
                            // deleting an empty cell pulls everything after it forward by one.
                            m_ListCondition.ListConditionEntryList.Remove(
                                m_ListCondition.GetInputCondition(pageNumber, columnNumber));
                            // Selects the entries strictly after the deleted cell, within the
                            // visible columns only.
                            moveEntries = m_ListCondition.ListConditionEntryList.Where(
                                entry => (entry.ColumnNumber <= columnCount)
                                    && (entry.PageNumber > pageNumber
                                        || (entry.PageNumber == pageNumber && entry.ColumnNumber > columnNumber))).ToList();

                            // With 4 columns and a delete at page 2, column 3: (2,4) goes to
                            // (2,3), (3,1) to (2,4), and (3,2) to (3,1).
                            moveEntries.ForEach(
                                entry =>
                                {
                                    // 当該ページ内での横移動
                                    if (entry.ColumnNumber > minColumnNumber)
                                    {
                                        entry.ColumnNumber--;
                                        return;
                                    }

                                    // 上のページへの縦移動
                                    entry.PageNumber--;
                                    entry.ColumnNumber = columnCount;
                                });
                        }
                        else
                        {
                            // A page delete removes the visible entries on that page, and every
                            // later page moves up one. Deleting page 3 turns page 4 into page 3.
                            m_ListCondition.ListConditionEntryList.RemoveAll(entry => (entry.ColumnNumber <= columnCount) && (entry.PageNumber == pageNumber));
                            moveEntries = m_ListCondition.ListConditionEntryList.Where(
                                entry => (entry.ColumnNumber <= columnCount) && (entry.PageNumber > pageNumber))
                                .ToList();

                            moveEntries.ForEach(entry => entry.PageNumber--);
                        }

                        // サブルーチン内で元テーブルの値を更新しているので、DataBindingの更新だけ行う
                        Table.RefreshCellValues();
                    });
        }

        /// <summary>
        /// Packs the visible entries into consecutive cells in the order given by
        /// ListConditionEntryCompare, removing every empty cell and empty page between them.
        /// </summary>
        private void ContextMenuTrim_Click(object sender, EventArgs e)
        {
            // Passing false keeps the edited cell's value, so it is validated and packed with the
            // rest.
            this.RefocusInputCellScope(
                false,
                () =>
                {
                    int columnCount = GetColumnCount();

                    // 指定列数にある入力なしの情報を削除する
                    List<BEListConditionEntry> moveEntries = m_ListCondition.ListConditionEntryList
                        .Where(entry => entry.ColumnNumber <= columnCount)
                        .ToList();

                    // 行単位を保障するために、入力順序でソートする
                    moveEntries.Sort(new ListConditionEntryCompare());

                    // 書式を整える
                    int pageNumber = 1;
                    int columnNumber = 1;
                    // With 4 columns, entries at (1,2), (1,4) and (3,1) become (1,1), (1,2) and
                    // (1,3). Entries beyond the count keep their positions.
                    moveEntries.ForEach(
                        entry =>
                        {
                            entry.PageNumber = pageNumber;
                            entry.ColumnNumber = columnNumber;

                            // 次の入力情報のために、入力位置を更新する
                            columnNumber++;
                            if (columnNumber > columnCount)
                            {
                                pageNumber++;
                                columnNumber = 1;
                            }
                        });

                    // サブルーチン内で元テーブルの値を更新しているので、DataBindingの更新だけ行う
                    Table.RefreshCellValues();
                });
        }

        /// <summary>
        /// 編集中のセルの入力内容を再チェックする（validate）するためのスコープを形成する。
        /// </summary>
        /// <param name="withClearInputCellValue">アクティブセルの入力値をクリアするかどうか。</param>
        /// <param name="action">バリデータスコープ内で行う処理。</param>
        private void RefocusInputCellScope(bool withClearInputCellValue, Action action)
        {
            // 編集中セルの入力内容を再チェックさせることでスコープを確立し、
            // 編集中セルの入力内容からコードを特定して行う挿入や破壊的変更に備える

            // 編集セルの行
            int inputRow = this.Table.InputRow;

            // 編集セルの列
            string inputName = this.Table.InputName;

            // Validation, the edit-mode exit and refocusing happen only when a cell is active. The
            // action runs either way.
            if (inputName != null)
            {
                // Clearing first makes the validation see an empty value rather than the text
                // being typed.
                if (withClearInputCellValue)
                {
                    // 編集中のセルの入力値をクリアしておく
                    Table.SetCellValue(inputRow, inputName, string.Empty);
                }

                // Committing before the action means the action works on an entry list that
                // already contains the edited cell's result.
                this.Table.ValidateInputCellValue();

                // データが編集しているコントロールに反映されて、InputRowやInputNameが変化するのを防ぐため、編集モードを解除しておく
                this.Label.Focus();
            }

            // The action changes the entry list. Each caller ends its action with
            // RefreshCellValues so the table redraws from the changed entries.
            action();

            // 編集セルにフォーカスを戻す
            if (inputName != null)
            {
                // Only the row and cell name are remembered. After a move, focus returns to the
                // same position, which may now show a different entry.
                this.Table.SetCellFocus(inputRow, inputName);
            }
        }

        /// <summary>
        /// Code order breaks ties on kana, and kana order breaks ties on code. Any other order
        /// throws TormetoException, which is not caught in ButtonBatchInsert_Click.
        /// </summary>
        private static IComparer<BEBu> GetBatchInsertBuComparer(ListEditOrder order, DatabaseCollationType collation)
        {
            switch (order)
            {
                case ListEditOrder.Code:
                    return new BatchInsertBuCompareCode(collation);

                case ListEditOrder.Kana:
                    return new BatchInsertBuCompareKana(collation);

                default:
                    throw new TormetoException("不正な並び順が指定されました。");
            }
        }

        /// <summary>
        /// Searches the visible columns for text in code and name cells, starting from the input
        /// cell or from the table's start. Focus goes to the last hit once the search dialog
        /// closes.
        /// </summary>
        private void AccordionButtonSearch_Click(object sender, EventArgs e)
        {
            // Moves focus off the table before the modal search dialog opens.
            this.AccordionButtonSearch.Focus();

            // コンテキスト初期化
            if (m_TextSearchContext == null)
            {
                // Created once and kept, so repeated searches continue from the last hit. Column n
                // maps to its code cell and its name cell; a hit in the name cell focuses the code
                // cell, the only input cell.
                m_TextSearchContext = new TextSearchContext(this.Table);
                m_TextSearchContext.ColumnCells[1] = new List<TextSearchCellInfo> { new TextSearchCellInfo(TableDef.BodyCode1), new TextSearchCellInfo(TableDef.BodyName1, TableDef.BodyCode1) };
                m_TextSearchContext.ColumnCells[2] = new List<TextSearchCellInfo> { new TextSearchCellInfo(TableDef.BodyCode2), new TextSearchCellInfo(TableDef.BodyName2, TableDef.BodyCode2) };
                m_TextSearchContext.ColumnCells[3] = new List<TextSearchCellInfo> { new TextSearchCellInfo(TableDef.BodyCode3), new TextSearchCellInfo(TableDef.BodyName3, TableDef.BodyCode3) };
                m_TextSearchContext.ColumnCells[4] = new List<TextSearchCellInfo> { new TextSearchCellInfo(TableDef.BodyCode4), new TextSearchCellInfo(TableDef.BodyName4, TableDef.BodyCode4) };
                m_TextSearchContext.ColumnCells[5] = new List<TextSearchCellInfo> { new TextSearchCellInfo(TableDef.BodyCode5), new TextSearchCellInfo(TableDef.BodyName5, TableDef.BodyCode5) };
                m_TextSearchContext.ColumnCells[6] = new List<TextSearchCellInfo> { new TextSearchCellInfo(TableDef.BodyCode6), new TextSearchCellInfo(TableDef.BodyName6, TableDef.BodyCode6) };
                m_TextSearchContext.ColumnCells[7] = new List<TextSearchCellInfo> { new TextSearchCellInfo(TableDef.BodyCode7), new TextSearchCellInfo(TableDef.BodyName7, TableDef.BodyCode7) };
                m_TextSearchContext.ColumnCells[8] = new List<TextSearchCellInfo> { new TextSearchCellInfo(TableDef.BodyCode8), new TextSearchCellInfo(TableDef.BodyName8, TableDef.BodyCode8) };
            }

            // Refreshed before each search, because the count can change between searches while
            // the context is kept.
            m_TextSearchContext.ColumnCount = GetColumnCount();

            // With an input cell, the search continues from it. Without one, the -1 index makes
            // the handler start at the table's start or end.
            if (Table.InputFrame.X < 1 || Table.InputFrame.Y < 0)
            {
                // 先頭セルから検索する
                m_TextSearchContext.InitializeIndex();
            }
            else
            {
                // 編集中のセルから検索する
                m_TextSearchContext.SetIndex(Table.InputFrame.Y, Table.InputFrame.X);
            }

            // 検索ダイアログ表示
            m_TextSearchContext.InitializeCurrentFocus();
            // The searches run in TextSearchDialog_ClickSearchButton while this modal dialog is
            // open. Code here continues only after it closes.
            this.ShowTextSearchDialog(m_TextSearchContext, sender as Control);

            // 検索して見つかったセルにフォーカスする
            if (m_TextSearchContext.CurrentFocusedRowIndex != -1 &&
                !string.IsNullOrEmpty(m_TextSearchContext.CurrentFocusedCellName))
            {
                // Only a recorded hit is focused. InitializeCurrentFocus above cleared the record,
                // so a session with no hit leaves focus alone.
                Table.SetCellFocus(m_TextSearchContext.CurrentFocusedRowIndex, m_TextSearchContext.CurrentFocusedCellName);
            }
        }

        /// <summary>
        /// A new dialog is created for each session and disposed on close. The search handler is
        /// attached to it and gets the context back through SearchState.
        /// </summary>
        private void ShowTextSearchDialog(TextSearchContext context, Control baseControl)
        {
            using (TextSearchDialog dialog = new TextSearchDialog())
            {
                dialog.BaseControl = baseControl;
                dialog.SearchState = context;
                dialog.ClickSearchButton += new EventHandler(this.TextSearchDialog_ClickSearchButton);
                dialog.ShowDialog(this);
            }
        }

        /// <summary>
        /// パターンテーブルから指定した文言を含む最初のセルを探す。
        /// </summary>
        /// <param name="sender">TextSearchDialog</param>
        /// <param name="e">System.EventArgs</param>
        private void TextSearchDialog_ClickSearchButton(object sender, EventArgs e)
        {
            // Each click continues from the context's RowIndex and ColumnIndex, so repeated clicks
            // step through successive hits.
            TextSearchDialog dialog = (TextSearchDialog)sender;
            TextSearchContext context = (TextSearchContext)dialog.SearchState;

            TormetoTable table = context.Table;
            int rowIndex = context.RowIndex;
            int columnIndex = context.ColumnIndex;

            // next moves one cell and reports whether the position is still inside the table. It
            // runs before the first check, so the starting cell itself is skipped.
            Func<bool> next;
            if (dialog.Direction == TextSearchDirection.MoveNext)
            {
                // 開始地点が見つからなければテーブルの先頭を開始地点とする
                rowIndex = rowIndex == -1 ? 0 : rowIndex;
                // The -1 index becomes (0, 0), so the first next lands on (0, 1), the first entry
                // column. From (3, 4) with 4 columns, next goes to (4, 1).
                columnIndex = columnIndex == -1 ? 0 : columnIndex;

                next = () =>
                {
                    // 右に移動する
                    columnIndex++;
                    if (columnIndex > context.ColumnCount)
                    {
                        // テーブルの右端の場合は左端に折り返して下に移動する
                        rowIndex++;
                        columnIndex = 1;
                    }

                    // テーブルの終端を超えたら検索を終了する
                    return rowIndex <= table.DataRowCount - 1;
                };
            }
            else
            {
                // 開始地点が見つからなければテーブルの最後部を開始地点とする
                rowIndex = rowIndex == -1 ? table.DataRowCount - 1 : rowIndex;
                // The -1 index becomes the last row and ColumnCount + 1. With 999 rows and 8
                // columns, the first next lands on (998, 8).
                columnIndex = columnIndex == -1 ? context.ColumnCount + 1 : columnIndex;

                next = () =>
                {
                    // 左に移動する
                    columnIndex--;
                    if (columnIndex < 1)
                    {
                        // テーブルの左端の場合は右端に折り返して上に移動する
                        rowIndex--;
                        columnIndex = context.ColumnCount;
                    }

                    // テーブルの先頭を超えたら検索を終了する
                    return rowIndex >= 0;
                };
            }

            // Matching is ordinal, either exact or with case ignored. There is no culture- or
            // width-aware comparison.
            StringComparison comparison = dialog.IgnoreCase ? StringComparison.OrdinalIgnoreCase : StringComparison.Ordinal;
            dialog.StatusMessage = string.Empty;
            while (next())
            {
                // Column indexes without a mapping are skipped, which covers the wrap position and
                // the page column.
                List<TextSearchCellInfo> info = null;
                if (context.ColumnCells.ContainsKey(columnIndex))
                {
                    info = context.ColumnCells[columnIndex];
                }

                if (info != null)
                {
                    // Within a column the code cell is checked before the name cell, so if both
                    // contain the text the code cell's hit is reported.
                    foreach (TextSearchCellInfo cell in info)
                    {
                        object cellValue = table.GetCellValue(rowIndex, cell.CellName);
                        if (cellValue != null)
                        {
                            string text = cellValue.ToString();
                            // A substring match anywhere in the cell's text counts as a hit.
                            if (text.IndexOf(dialog.SearchText, comparison) >= 0)
                            {
                                // 見つけたセルにフォーカスをあてる
                                table.SetCellFocus(rowIndex, cell.FocusCellName);

                                // 見つけたセル位置を次回以降の検索開始位置とする
                                context.SetIndex(rowIndex, columnIndex);

                                // 見つけたセルの位置を記録する
                                context.CurrentFocusedRowIndex = rowIndex;
                                context.CurrentFocusedCellName = cell.FocusCellName;

                                return;
                            }
                        }
                    }
                }
            }

            // With no hit, the index is reset, so the next click starts over from the table's
            // start or end. The dialog sets its standard status message.
            context.InitializeIndex();
            dialog.SetStandardStatusMessage();
        }

        #endregion

        /// <summary>
        /// Table の定義。
        /// </summary>
        private struct TableDef
        {
            /// <summary>
            /// HeaderRemColumnWidth is both the header and the body width of remark columns, 3 more
            /// than the remark code cell's text width of 36. HeaderBlankWidth is shared by H0 and
            /// the body page column so they align.
            /// </summary>
            public const float HeaderRemColumnWidth = 39f;
            public const float HeaderBlankWidth = 15f;

            public const string HeadBlank = "";
            /// <summary>
            /// BodyPage is both the page cell's name and the prefix of its text in
            /// Table_DemandCellData.
            /// </summary>
            public const string BodyPage = "ページ";

            /// <summary>
            /// Title texts for the department header cells, one per position.
            /// </summary>
            public const string HeadBu1 = "１部門目";

            public const string HeadBu2 = "２部門目";
            public const string HeadBu3 = "３部門目";
            public const string HeadBu4 = "４部門目";
            public const string HeadBu5 = "５部門目";
            public const string HeadBu6 = "６部門目";
            public const string HeadBu7 = "７部門目";
            public const string HeadBu8 = "８部門目";

            /// <summary>
            /// Title texts for the remark header cells, one per position.
            /// </summary>
            public const string HeadRem1 = "１摘要目";

            public const string HeadRem2 = "２摘要目";
            public const string HeadRem3 = "３摘要目";
            public const string HeadRem4 = "４摘要目";
            public const string HeadRem5 = "５摘要目";
            public const string HeadRem6 = "６摘要目";
            public const string HeadRem7 = "７摘要目";
            public const string HeadRem8 = "８摘要目";

            /// <summary>
            /// Cells are looked up by these names in the arrays built in OnLoad, in
            /// Table_DemandCellData, in the focus rules and in the search mapping. Each value must
            /// stay distinct from the others.
            /// </summary>
            public const string BodyCode1 = "コード１";
            public const string BodyCode2 = "コード２";
            public const string BodyCode3 = "コード３";
            public const string BodyCode4 = "コード４";
            public const string BodyCode5 = "コード５";
            public const string BodyCode6 = "コード６";
            public const string BodyCode7 = "コード７";
            public const string BodyCode8 = "コード８";

            public const string BodyName1 = "名称１";
            public const string BodyName2 = "名称２";
            public const string BodyName3 = "名称３";
            public const string BodyName4 = "名称４";
            public const string BodyName5 = "名称５";
            public const string BodyName6 = "名称６";
            public const string BodyName7 = "名称７";
            public const string BodyName8 = "名称８";

            /// <summary>
            /// Sub-head texts shared by every department header column.
            /// </summary>
            public const string HeadCode = "コード";
            public const string HeadName = "名称";
        }

        /// <summary>
        /// テーブル表示用の表示部情報のクラス
        /// </summary>
        private class DisplayEntity
        {
            /// <summary>
            /// コード。
            /// </summary>
            public string Code
            {
                // A copy of code and name taken in OnLoad. Assigning a new Code or Name to the
                // department or group afterwards is not seen by Table_DemandCellData.
                get;
                set;
            }

            /// <summary>
            /// 名称。
            /// </summary>
            public string Name
            {
                get;
                set;
            }
        }

        /// <summary>
        /// 部門を一括挿入するときに使用するコードの比較処理クラス
        /// </summary>
        private class BatchInsertBuCompareCode : IComparer<BEBu>
        {
            /// <summary>検索ロジック判断のためのデータベースの照合順序定義。</summary>
            private DatabaseCollationType m_Collation;

            /// <summary>
            /// デフォルトコンストラクタ。
            /// </summary>
            public BatchInsertBuCompareCode(DatabaseCollationType collation)
            {
                // The collation is passed on to every StringTool.Compare call.
                m_Collation = collation;
            }

            /// <summary>
            /// 部門コードで比較し、同じ部門コードが出てきたら名称カナで比較する。
            /// </summary>
            /// <param name="x">比較対象。</param>
            /// <param name="y">比較参照。</param>
            /// <returns>処理の結果。</returns>
            public int Compare(BEBu x, BEBu y)
            {
                // Code is the primary key and kana breaks ties. Both use the database collation,
                // so under a case-insensitive collation codes that differ only in case fall
                // through to the kana comparison.
                int compared = 0;

                // コードで比較
                compared = StringTool.Compare(x.Code, y.Code, m_Collation);
                if (compared != 0)
                {
                    return compared;
                }

                // 名称カナで比較
                compared = StringTool.Compare(x.Kana, y.Kana, m_Collation);
                return compared;
            }
        }

        /// <summary>
        /// 部門を一括挿入するときに使用する名称カナの比較処理クラス
        /// </summary>
        private class BatchInsertBuCompareKana : IComparer<BEBu>
        {
            /// <summary>検索ロジック判断のためのデータベースの照合順序定義。</summary>
            private DatabaseCollationType m_Collation;

            /// <summary>
            /// デフォルトコンストラクタ。
            /// </summary>
            public BatchInsertBuCompareKana(DatabaseCollationType collation)
            {
                // Same collation handling as the code comparer.
                m_Collation = collation;
            }

            /// <summary>
            /// 名称カナで比較し、同じ名称カナが出てきたらコードで比較する。
            /// </summary>
            /// <param name="x">比較対象。</param>
            /// <param name="y">比較参照。</param>
            /// <returns>処理の結果。</returns>
            public int Compare(BEBu x, BEBu y)
            {
                // The mirror of the code comparer: kana first, code to break ties. That gives a
                // stable order among departments that share a kana.
                int compared = 0;

                // 名称カナで比較
                compared = StringTool.Compare(x.Kana, y.Kana, m_Collation);
                if (compared != 0)
                {
                    return compared;
                }

                // コードで比較
                compared = StringTool.Compare(x.Code, y.Code, m_Collation);
                return compared;
            }
        }

        /// <summary>
        /// テキスト検索処理に必要な情報を保持するコンテキストクラス
        /// </summary>
        private class TextSearchContext
        {
            /// <summary>
            /// -1 means no position. The search handler turns it into the table's start or end,
            /// depending on the direction.
            /// </summary>
            public const int DefaultRowIndex = -1;
            public const int DefaultColumnIndex = -1;

            /// <summary>
            /// コンストラクタ
            /// </summary>
            /// <param name="table">入力対象のテーブル</param>
            public TextSearchContext(TormetoTable table)
            {
                this.Table = table;
                this.ColumnCells = new Dictionary<int, List<TextSearchCellInfo>>();

                // A new context starts with no search position and no recorded hit.
                this.InitializeIndex();
                this.InitializeCurrentFocus();
            }

            /// <summary>
            /// テーブルの参照。
            /// </summary>
            public TormetoTable Table
            {
                get;
                private set;
            }

            /// <summary>
            /// 検索対象テーブルの情報。
            /// </summary>
            public Dictionary<int, List<TextSearchCellInfo>> ColumnCells
            {
                get;
                private set;
            }

            /// <summary>
            /// 検索対象テーブルの横幅。
            /// </summary>
            public int ColumnCount
            {
                // Set by AccordionButtonSearch_Click before each dialog. The search wraps at this
                // column in both directions.
                get;
                set;
            }

            /// <summary>
            /// 検索開始する行の参照位置。
            /// </summary>
            public int RowIndex
            {
                // Changed only through InitializeIndex and SetIndex, so row and column always
                // change together.
                get;
                private set;
            }

            /// <summary>
            /// 検索開始する列の参照位置。
            /// </summary>
            public int ColumnIndex
            {
                get;
                private set;
            }

            /// <summary>
            /// 前回の検索処理でフォーカスを当てた行の参照位置。
            /// </summary>
            public int CurrentFocusedRowIndex
            {
                // Written by the search handler on a hit and read by AccordionButtonSearch_Click
                // after the dialog closes.
                get;
                set;
            }

            /// <summary>
            /// 前回の検索処理でフォーカスを当てた列の名称。
            /// </summary>
            public string CurrentFocusedCellName
            {
                get;
                set;
            }

            /// <summary>
            /// 参照位置を初期化する。
            /// </summary>
            public void InitializeIndex()
            {
                this.RowIndex = DefaultRowIndex;
                this.ColumnIndex = DefaultColumnIndex;
            }

            /// <summary>
            /// フォーカスを当てた記録を初期化する。
            /// </summary>
            public void InitializeCurrentFocus()
            {
                // A row of -1 marks no hit. The caller also requires a non-empty cell name before
                // it moves focus.
                this.CurrentFocusedRowIndex = -1;
                this.CurrentFocusedCellName = string.Empty;
            }

            /// <summary>
            /// 参照位置を設定する。
            /// </summary>
            /// <param name="row">検索を開始する行。</param>
            /// <param name="column">検索を開始する列。</param>
            public void SetIndex(int row, int column)
            {
                // Stored as the position after which, or before which, the next search continues.
                this.RowIndex = row;
                this.ColumnIndex = column;
            }
        }

        /// <summary>
        /// テキスト検索対象セルの情報（検索対象セル名称と、検索を満たしたときにフォーカスが当たるセルの名称）
        /// </summary>
        private class TextSearchCellInfo
        {
            /// <summary>
            /// 1：1 のセル名称情報を返します。
            /// </summary>
            /// <param name="cellName">検索対象セル名称。</param>
            public TextSearchCellInfo(string cellName)
                : this(cellName, cellName)
            {
            }

            /// <summary>
            /// セル名称情報を返します。
            /// </summary>
            /// <param name="cellName">検索対象セル名称。</param>
            /// <param name="focusCellName">フォーカスを当てるセル名称。</param>
            public TextSearchCellInfo(string cellName, string focusCellName)
            {
                // The one-argument constructor passes the same name twice, so a hit focuses the
                // searched cell. The two-argument form is used for name cells that focus their
                // code cell.
                CellName = cellName;
                FocusCellName = focusCellName;
            }

            /// <summary>
            /// 検索対象セル名称。
            /// </summary>
            public string CellName
            {
                get;
                private set;
            }

            /// <summary>
            /// フォーカスを当てるセルの名称。
            /// </summary>
            public string FocusCellName
            {
                get;
                private set;
            }
        }
    }
}
