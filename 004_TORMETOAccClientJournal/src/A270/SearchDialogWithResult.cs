/*
 * A search dialog with its results shown in the same window. When the search button is pressed,
 * RetrieveCondition runs each bound input control's completion and check methods by reflection and
 * stops at the first control in error. If all pass, the list is cleared and OnBeginSerch is raised
 * with BindingEntity, and handlers fill rows through AddSearchResultListItem. Selecting a row
 * stores its journal header id and enables OK, and OK closes the dialog only when exactly one row
 * is selected. Columns and the nested sorter are built in OnCreateControl, which needs
 * ClientProcess and buEnabled from the constructor.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Windows.Forms;
using System.Reflection;
using TORMETO.BaseFramework;
using TORMETO.Acc.UIParts;
using TORMETO.Acc.UIParts.Dialogs;
using TORMETO.Controls;
using TORMETO.Acc.UIParts.CondSetting;
using TORMETO.Acc.ClTools;
using TORMETO.Acc.BusinessEntity;
using TORMETO.Acc.ClCommon;

namespace TORMETO.Acc.Client.Journal.A270
{
    /// <summary>
    /// 検索結果を交えた検索ダイアログ
    /// </summary>
    internal partial class SearchDialogWithResult : AccFindConditionDialogBase
    {
        /// <summary>
        /// 検索開始要求イベント
        /// </summary>
        public event EventHandler<OnBeginSerchEventArgs> OnBeginSerch;

        /// <summary>
        /// 選択された伝票情報
        /// </summary>
        public int SelectedJournalHeaderId
        {
            // Returns 0 when no row is selected, both before any selection and after the selection
            // is cleared.
            get { return m_SelectedJournalHeaderId; }
        }

        /// <summary>
        /// Written only by ListViewResult_SelectedIndexChanged; 0 means no row is selected.
        /// </summary>
        int m_SelectedJournalHeaderId;


        /// <summary>
        /// 検索結果ソート用クラス
        /// </summary>
        ListViewResultSorter m_ListViewSorter;

        /// <summary>
        /// 事業の使用有無
        /// </summary>
        private bool m_BuEnabled = true;

        /// <summary>
        /// コンストラクター
        /// </summary>
        public SearchDialogWithResult(IClientProcess clientProcess,bool buEnabled)
            : base()
        {
            InitializeComponent();

            //検索結果の空行ｸﾘｯｸ対策でOKボタンを初期状態では無効に
            ButtonOK.Enabled = false;
            // Read only in OnCreateControl, so it must be set before the handle is created, as it
            // is here.
            m_BuEnabled = buEnabled;
            // Used in OnCreateControl to get the collation that the sorter applies to text
            // columns.
            ClientProcess = clientProcess;
        }

        /// <summary>
        /// 検索結果を追加
        /// </summary>
        /// <param name="items"></param>
        public void AddSearchResultListItem(string[] items, object tag)
        {
            // Texts follow the column order built in OnCreateControl. The selection handler and
            // the sorter read tag back as a JournalSearchResultInfo, and a null tag sorts before
            // any non-null tag in ascending order.
            ListViewItem item = new ListViewItem(items);
            item.Tag = tag;
            ListViewResult.Items.Add(item);
        }


        #region オーバーライドメソッド

        protected override void OnCreateControl()
        {
            // Columns, the sorter and the number-range layout are set up only once a live handle
            // exists.
            if (IsHandleCreated && !IsDisposed)
            {
                //会計区分名称をさしかえ
                this.CodeSettingMgr.ControlText = TermTool.会計区分.ToString() + "(&M)";

                //リストビューの初期化
                ListViewResult.Columns.Clear();
                // Each column's Tag holds its ColumnType, so the sorter picks the field to compare
                // by type and not by position. Positions shift because the two business columns
                // are optional.
                ListViewResult.Columns.Add(new ColumnHeader() { Text = "伝票日付", Tag = ColumnType.Date });
                ListViewResult.Columns.Add(new ColumnHeader() { Text = "伝票番号", Tag = ColumnType.Number });
                ListViewResult.Columns.Add(new ColumnHeader() { Text = TermTool.会計区分.ToString(), Tag = ColumnType.MgrName });
                // With buEnabled false the list has only three columns, so rows need only three
                // texts.
                if (m_BuEnabled)
                {
                    ListViewResult.Columns.Add(new ColumnHeader() { Text = TermTool.事業コード.ToString(), Tag = ColumnType.BuCode });
                    ListViewResult.Columns.Add(new ColumnHeader() { Text = TermTool.事業名.ToString(), Tag = ColumnType.BuName });
                }
                // In Manually numbering mode the number range is hidden and disabled, and the
                // dialog shrinks by its height so no gap is left.
                if (this.BindingEntity.ConditionData.Comp.JournalNumberMode == JournalNumberMode.Manually)
                {
                    this.RangeTextBoxNumber.Enabled = false;
                    this.RangeTextBoxNumber.Visible = false;
                    this.Height -= this.RangeTextBoxNumber.Height;
                }
                ControlTool.ScaleByDpi(ListViewResult);
                // Shows the ascending mark on the date column to match the sorter's starting state
                // set below.
                ListViewResult.SetMarking(0, SortOrder.Ascending);
                this.m_ListViewSorter = new ListViewResultSorter(this.ClientProcess.CallReceiver.Collation);
                // m_ColumnIndex starts at 0 and m_Order at None, so assigning 0 takes the "same
                // column" branch and flips None to Ascending. After this line the list sorts by
                // date, ascending.
                this.m_ListViewSorter.ColumnIndex = 0;
                this.m_ListViewSorter.SortColumnType = ((ColumnType)ListViewResult.Columns[this.m_ListViewSorter.ColumnIndex].Tag);
                // Assigning the sorter is what makes the list order itself by
                // ListViewResultSorter.Compare.
                ListViewResult.ListViewItemSorter = this.m_ListViewSorter;
            }
            base.OnCreateControl();
            if (IsHandleCreated && !IsDisposed)
            {
                //label等が初期化してからでないとautoresizeが期待と違った挙動をする
                this.ListViewResult.AutoResizeColumns(ColumnHeaderAutoResizeStyle.HeaderSize);
            }
        }

        /// <summary>
        /// OKボタンのクリック
        /// </summary>
        protected override void ClickOkButton()
        {
            // MultiSelect is false, so the count is either 0 or 1.
            if (ListViewResult.SelectedIndices.Count == 1)
            {
                DialogResult = DialogResult.OK;
                this.Close();
            }
            else
            {
                // None keeps the dialog open when no row is selected.
                DialogResult = DialogResult.None;
            }
        }

        /// <summary>
        /// 条件をエンティティへ反映する
        /// </summary>
        /// <returns></returns>
        private bool RetrieveCondition()
        {
            //エラーのある入力コントロールを検索する
            Control errCtrl = GetBindTargetControl(this.Controls).Find(control =>
            {
                // Visible, enabled controls are handled in the order GetBindTargetControl returns
                // them. For each one, Complete, CompleteCurrent and Exchange run if present, then
                // CheckItem(true). Type.GetMethod by name throws AmbiguousMatchException if a
                // control has overloads with one of these names.
                if (control.Visible && control.Enabled)
                {
                    //Completeメソッド呼び出し
                    MethodInfo mi = control.GetType().GetMethod("Complete");
                    if (control.Visible && control.Enabled && mi != null)
                    {
                        mi.Invoke(control, null);
                    }
                    mi = null;

                    //CompleteCurrentメソッド呼び出し
                    mi = control.GetType().GetMethod("CompleteCurrent");
                    if (control.Visible && control.Enabled && mi != null)
                    {
                        mi.Invoke(control, null);
                    }
                    mi = null;

                    //Exchangeメソッド呼び出し
                    mi = control.GetType().GetMethod("Exchange");
                    if (control.Visible && control.Enabled && mi != null)
                    {
                        mi.Invoke(control, null);
                    }
                    mi = null;

                    //CheckItemメソッド呼び出し
                    mi = control.GetType().GetMethod("CheckItem");
                    if (mi != null)
                    {
                        // A false result from CheckItem makes the predicate return true, which
                        // marks this control as the one in error. Controls after it are not
                        // completed or bound.
                        if (!(bool)mi.Invoke(control, new object[] { true }))
                        {
                            return true;
                        }
                    }
                    mi = null;

                    //エンティティ反映
                    PropertyInfo pi = control.GetType().GetProperty("BindingEntity");
                    // Binding runs only for controls that have both a BindingEntity property and a
                    // BindData method.
                    mi = control.GetType().GetMethod("BindData");
                    if (pi != null && mi != null)
                    {
                        //Entityの値を画面表示用のプロパティへセットする
                        object[] args = { DataBindingDirection.EntityToDisplayProperty };
                        mi.Invoke(control, args);
                    }
                    return false;//エラー無し(逐次処理を継続する)
                }
                // Hidden or disabled controls are neither checked nor bound, so a hidden number
                // range can never block the search.
                return false;
            });
            if (errCtrl != null)
            {
                // Focus moves to the failing control so the user can correct it.
                errCtrl.Focus();
                return false;
            }
            return true;
        }

        #endregion

        #region イベントハンドラ

        /// <summary>
        /// 検索実行ボタン
        /// </summary>
        private void ButtonBeginSearch_Click(object sender, EventArgs e)
        {
            // When a condition is invalid the method returns before clearing, so the previous
            // results stay listed.
            if (!this.RetrieveCondition())
                return;

            // Restored in finally, so the wait cursor is cleared even if a search handler throws.
            Cursor origCursor = Cursor;
            try
            {
                Cursor = Cursors.WaitCursor;
                // Cleared before raising the event so handlers append a fresh result set.
                ListViewResult.Items.Clear();
                // With no subscriber the list is left empty.
                if (OnBeginSerch != null)
                {
                    OnBeginSerchEventArgs args = new OnBeginSerchEventArgs();
                    // Handlers receive BindingEntity itself, which RetrieveCondition has just
                    // filled from the controls.
                    args.FindCondition = BindingEntity;
                    OnBeginSerch(this, args);

                    if (ListViewResult.Items.Count > 0)
                    {
                        ListViewResult.AutoResizeColumns(ColumnHeaderAutoResizeStyle.HeaderSize);
                        // Selecting the first row raises SelectedIndexChanged, which stores its id
                        // and enables OK.
                        ListViewResult.Items[0].Selected = true;
                        ListViewResult.Focus();
                    }
                }
            }
            finally
            {
                Cursor = origCursor;
            }
        }

        /// <summary>
        /// 選択位置変更イベント
        /// </summary>
        private void ListViewResult_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (ListViewResult.SelectedItems.Count == 0)
            {
                // Resetting to 0 and disabling OK stops an empty-area click from leaving a stale
                // id that OK could accept.
                m_SelectedJournalHeaderId = 0;
                this.ButtonOK.Enabled = false;
                return;
            }

            // The Tag is cast to JournalSearchResultInfo, so every row added must carry that type
            // as its tag.
            m_SelectedJournalHeaderId = ((JournalSearchResultInfo)this.ListViewResult.SelectedItems[0].Tag).Id;
            this.ButtonOK.Enabled = true;
        }

        /// <summary>
        /// リストダブルクリック
        /// </summary>
        private void ListViewResult_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            // Only a left double click accepts the row; other buttons are ignored.
            if (e.Button == MouseButtons.Left)
                ButtonOK.PerformClick();
        }
        
        /// <summary>
        /// クリックされた列をソート対象に設定する
        /// </summary>
        private void ListViewResult_ColumnClick(object sender, ColumnClickEventArgs e)
        {
            // ColumnIndex is set before SortColumnType because its setter flips the order for a
            // repeated column. Calling Sort re-sorts the list, but setting these properties alone
            // does not.
            this.m_ListViewSorter.ColumnIndex = e.Column;
            this.m_ListViewSorter.SortColumnType = ((ColumnType)ListViewResult.Columns[e.Column].Tag);
            ListViewResult.Sort();
            // Shows the mark with the order left after the ColumnIndex setter's toggle.
            ListViewResult.SetMarking(e.Column, this.m_ListViewSorter.Order);
        }

        #endregion

        /// <summary>
        /// 検索結果表のソート用クラス
        /// </summary>
        class ListViewResultSorter : IComparer
        {
            private ColumnType sortColumnType;
            private int m_ColumnIndex;
            /// <summary>
            /// Starts as None, under which Compare returns 0 for every pair. The first ColumnIndex
            /// assignment changes it.
            /// </summary>
            private SortOrder m_Order;
            /// <summary>
            /// Passed unchanged to StringTool.Compare for the three text columns.
            /// </summary>
            private DatabaseCollationType m_CollationType;

            /// <summary>
            /// ソートに使用するカラムタイプ
            /// </summary>
            public ColumnType SortColumnType
            {
                get { return sortColumnType; } 
                set { sortColumnType = value; }
            }

            /// <summary>
            /// ソート対象列を変更する
            /// </summary>
            public int ColumnIndex
            {
                set
                {
                    // Example: clicking column 1 while sorted by column 0 gives Ascending. A
                    // second click on column 1 gives Descending, and a third gives Ascending
                    // again.
                    if (value == m_ColumnIndex)//同一の場合は昇順降順を変更
                        m_Order = m_Order == SortOrder.Ascending ? SortOrder.Descending : SortOrder.Ascending;
                    else//列の変更時は昇順に変更する
                        m_Order = SortOrder.Ascending;
                    m_ColumnIndex = value;
                }
                get { return m_ColumnIndex; }
            }

            /// <summary>
            /// 現在のソート向き
            /// </summary>
            internal SortOrder Order
            {
                get { return m_Order; }
            }
            
            /// <summary>
            /// 並び替え用クラスのコンストラクタ
            /// </summary>
            /// <param name="collation">比較時のCollation</param>
            public ListViewResultSorter(DatabaseCollationType collation)
            {
                m_CollationType = collation;
            }

            #region IComparer メンバ

            public int Compare(object x, object y)
            {
                ListViewItem lix = (ListViewItem)x;
                ListViewItem liy = (ListViewItem)y;
                // A row with too few texts for the sort column counts as equal to the other row.
                // For example, sorting on column 3 when a row has only three texts.
                if (lix.SubItems.Count <= ColumnIndex
                 || liy.SubItems.Count <= ColumnIndex)
                    return 0;

                //比較処理
                int ret = 0;
                // When tags are missing, a row with no tag sorts before a row with a tag in
                // ascending order. Two rows with no tag count as equal.
                if (lix.Tag == null && liy.Tag == null)
                {
                    ret = 0;
                }
                else if (lix.Tag != null && liy.Tag == null)
                {
                    ret = 1;
                }
                else if (lix.Tag == null && liy.Tag != null)
                {
                    ret = -1;
                }
                else
                {
                    ListViewResultSortItem xVal = ((JournalSearchResultInfo)lix.Tag).SortItem;
                    ListViewResultSortItem yVal = ((JournalSearchResultInfo)liy.Tag).SortItem;
                    ret = this.CompareCore(this.SortColumnType,xVal, yVal);
                }
                //ソート向きに合わせて値を変更する
                switch (this.m_Order)
                {
                    // Negating the result reverses the order without a second comparison routine.
                    case SortOrder.Descending:
                        return -ret;
                    // None makes all rows equal, which happens only before ColumnIndex has first
                    // been assigned.
                    case SortOrder.None:
                        return 0;
                    case SortOrder.Ascending:
                    default:
                        return ret;
                }
            }

            /// <summary>
            /// 値の比較
            /// </summary>
            /// <param name="sortColumnType">比較列種別</param>
            /// <param name="x">比較元</param>
            /// <param name="y">比較対象</param>
            /// <returns>比較結果</returns>
            private int CompareCore(ColumnType sortColumnType, ListViewResultSortItem x, ListViewResultSortItem y)
            {
                // Picks the field of ListViewResultSortItem that matches the clicked column's
                // type.
                switch (sortColumnType)
                {
                    case ColumnType.Date:
                        return IntDate.Compare(x.Date, y.Date);
                    case ColumnType.Number:
                        // Returns 1, -1 or 0 by comparison rather than by subtraction, so extreme
                        // values such as int.MinValue cannot overflow.
                        if (x.Number > y.Number) return 1;
                        if (x.Number < y.Number) return -1;
                        return 0;
                    case ColumnType.MgrName:
                        // Text columns use StringTool with the collation given at construction
                        // rather than the culture's default ordering.
                        return StringTool.Compare(x.MgrName, y.MgrName, m_CollationType);
                    case ColumnType.BuCode:
                        return StringTool.Compare(x.BuCode, y.BuCode, m_CollationType);
                    case ColumnType.BuName:
                        return StringTool.Compare(x.BuName, y.BuName, m_CollationType);
                    default:
                        // All five ColumnType values are handled above, so this is reached only if
                        // a column Tag carries some other value.
                        throw new TormetoArgumentException("想定外のソートタイプが指定されました。");
                }
            }
            #endregion
        }

        /// <summary>
        /// 列種別指定用
        /// </summary>
        private enum ColumnType
        {
            /// <summary>
            /// 日付
            /// </summary>
            Date,
            /// <summary>
            /// 番号
            /// </summary>
            Number,
            /// <summary>
            /// 会計区分
            /// </summary>
            MgrName,
            /// <summary>
            /// 事業コード
            /// </summary>
            BuCode,
            /// <summary>
            /// 事業名称
            /// </summary>
            BuName
        }
    }
}
