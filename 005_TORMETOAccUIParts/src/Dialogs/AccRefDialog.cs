/*
 * Builds a reusable lookup dialog that lists entities of type T in a details ListView, lets the
 * user search, sort and pick one or more of them, and returns the choice through SelectedItem or
 * SelectedItems. Entity-specific behaviour comes from an IRefEntityAdapter<T> that a constructor
 * gets from the AccRefDialogAdapter attribute on the dialog's runtime type: columns, row texts,
 * key comparison, sorting, groups and profile section names all go through it. Callers assign
 * Items and options and then show the dialog. Each time it becomes visible, OnVisibleChanged lays
 * out the optional controls again, restores the sort, re-matches SelectedItem and rebuilds the
 * rows with InitializeRows. Typing in the search box runs FindText, which replaces the rows with
 * the matches, and window size, column widths, sort column and check states are kept through
 * ProfileSettings. A modeless instance is hidden instead of closed, so the same object can be
 * shown again.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using TORMETO.Acc.BusinessEntity;
using TORMETO.BaseFramework;
using TORMETO.Controls;
using TORMETO.UITools;

namespace TORMETO.Acc.UIParts.Dialogs
{
	///-------------------------------------------------------
	/// Program		アカウンティング基本機能(汎用：参照系)
	/// Module		ダイアログ定義：参照ウィンドウ
	///		Title	EDocRefDialog・SendRefDialog・AccRefDialog ダイアログ共用クラス
	///		Explanation
	///			マスタメンテや参照ウィンドウで使うダイアログ機能を定義します。
	[AccRefDialogAdapter]
	public partial class AccRefDialog<T> : TormetoDialog where T : BusinessEntityBase, new()
    {
        /// <summary>
        /// Builds the dialog for the server behind clientProcess: creates the controls, takes the
        /// entity adapter from the class attribute, sets defaults and builds the columns. The other
        /// two constructors repeat these steps and differ only in how the adapter is created or in
        /// setting IsExMode.
        /// </summary>
        public AccRefDialog(IClientProcess clientProcess)
        {
            InitializeComponent();

            // 接続先となるサーバーの情報にアクセスできるように
            m_ClientProcess = clientProcess;
            // The collation is kept in m_Collation for searching and sorting, and is also handed
            // to the adapter factory below.
            m_Collation = m_ClientProcess.CallReceiver.Collation;

            DatabaseCollationType dbCollationType = m_ClientProcess.CallReceiver.Collation;

            // 参照ウィンドウのエンティティ特性から
            // サーバーから送られてきたカルチャー情報を利用するように
            foreach (object attr in this.GetType().GetCustomAttributes(false))
            {
                // GetCustomAttributes(false) reads the attributes declared on the runtime type of
                // this instance; the first AccRefDialogAdapterAttribute found creates the adapter
                // and ends the loop.
                AccRefDialogAdapterAttribute attrAdapter = attr as AccRefDialogAdapterAttribute;
                if (attrAdapter != null)
                {
                    EntityAdapter = attrAdapter.CreateAdapter<T>(dbCollationType);
                    break;
                }
            }

            // 参照ウィンドウのエンティティ特性が定義されていない場合、
            // 以下の処理を続けられないので初期化を強制的に終了
            if (EntityAdapter == null)
            {
                // Without an adapter there are no columns, texts or comparisons, so construction
                // stops here rather than failing later.
                throw new TormetoArgumentException("参照ウィンドウ:型パラメータ T にサポートしていない型を指定して初期化されました。");
            }

            // The window title is taken from the adapter, so it can only be read after the null
            // check.
            Text = EntityAdapter.Text;
            ShowAllEntityCheckBoxEnabled = false;
            SetItemType = SetItemType.Name;

            // Items starts as an empty list so that Find, InitializeRows and FindText can run
            // before the caller assigns real entities.
            Items = new List<T>();
            FilterItems = new List<string>();

            IsReferenceOnly = false;

            // Only the tax-class adapter gets the show-all checkbox, with its label set here.
            if (EntityAdapter is RefTaxClassAdapter)
            {
                ShowAllEntityCheckBoxEnabled = true;
                ShowAllEntityCheckBoxText = "全税区分を表示する(&A)";
            }

            // Clearing the text raises TextChanged, and FindText with an empty string restores the
            // full list.
            FindToolStripTextBox.TextBox.StopSearch += (sender, e) => FindToolStripTextBox.Text = string.Empty;

            // InitializeColumn needs EntityAdapter, so it comes last; it also makes the adapter's
            // first column the initial SortColumn.
            InitializeColumn();

        }

        /// <summary>
        /// Same steps as the first constructor, and in addition stores isExMode on the adapter.
        /// </summary>
        public AccRefDialog(bool isExMode, IClientProcess clientProcess)
        {
            InitializeComponent();

            // 接続先となるサーバーの情報にアクセスできるように
            m_ClientProcess = clientProcess;
            m_Collation = m_ClientProcess.CallReceiver.Collation;

            DatabaseCollationType dbCollationType = m_ClientProcess.CallReceiver.Collation;

            // 参照ウィンドウのエンティティ特性から
            // サーバーから送られてきたカルチャー情報を利用するように
            foreach (object attr in this.GetType().GetCustomAttributes(false))
            {
                AccRefDialogAdapterAttribute attrAdapter = attr as AccRefDialogAdapterAttribute;
                if (attrAdapter != null)
                {
                    EntityAdapter = attrAdapter.CreateAdapter<T>(dbCollationType);
                    break;
                }
            }

            // 参照ウィンドウのエンティティ特性が定義されていない場合、
            // 以下の処理を続けられないので初期化を強制的に終了
            if (EntityAdapter == null)
            {
                throw new TormetoArgumentException("参照ウィンドウ:型パラメータ T にサポートしていない型を指定して初期化されました。");
            }

            // IsExMode forwards to EntityAdapter, so it can only be assigned after the adapter
            // exists; an earlier assignment would dereference a null adapter.
            IsExMode = isExMode;
            Text = EntityAdapter.Text;
            ShowAllEntityCheckBoxEnabled = false;
            SetItemType = SetItemType.Name;

            Items = new List<T>();
            FilterItems = new List<string>();

            IsReferenceOnly = false;

            if (EntityAdapter is RefTaxClassAdapter)
            {
                ShowAllEntityCheckBoxEnabled = true;
                ShowAllEntityCheckBoxText = "全税区分を表示する(&A)";
            }

            FindToolStripTextBox.TextBox.StopSearch += (sender, e) => FindToolStripTextBox.Text = string.Empty;

            InitializeColumn();

        }

        /// <summary>
        /// Same steps as the first constructor, except that comp is passed to CreateAdapter
        /// together with the collation.
        /// </summary>
        public AccRefDialog(BEComp comp, IClientProcess clientProcess)
        {
            InitializeComponent();

            // 接続先となるサーバーの情報にアクセスできるように
            m_ClientProcess = clientProcess;
            m_Collation = m_ClientProcess.CallReceiver.Collation;

            DatabaseCollationType dbCollationType = m_ClientProcess.CallReceiver.Collation;

            // 参照ウィンドウのエンティティ特性から
            // サーバーから送られてきたカルチャー情報を利用するように
            foreach (object attr in this.GetType().GetCustomAttributes(false))
            {
                AccRefDialogAdapterAttribute attrAdapter = attr as AccRefDialogAdapterAttribute;
                if (attrAdapter != null)
                {
                    EntityAdapter = attrAdapter.CreateAdapter<T>(comp, dbCollationType);
                    break;
                }
            }

            // 参照ウィンドウのエンティティ特性が定義されていない場合、
            // 以下の処理を続けられないので初期化を強制的に終了
            if (EntityAdapter == null)
            {
                throw new TormetoArgumentException("参照ウィンドウ:型パラメータ T にサポートしていない型を指定して初期化されました。");
            }

            Text = EntityAdapter.Text;
            ShowAllEntityCheckBoxEnabled = false;
            SetItemType = SetItemType.Name;

            Items = new List<T>();
            FilterItems = new List<string>();

            IsReferenceOnly = false;

            if (EntityAdapter is RefTaxClassAdapter)
            {
                ShowAllEntityCheckBoxEnabled = true;
                ShowAllEntityCheckBoxText = "全税区分を表示する(&A)";
            }

            FindToolStripTextBox.TextBox.StopSearch += (sender, e) => FindToolStripTextBox.Text = string.Empty;

            InitializeColumn();

        }

        /// <summary>
        /// 選択状態の時にコントロールの表示位置を下げる
        /// </summary>
        private void OffsetControls()
        {
            // 選択状態の時だけReferenceSetFlowLayoutPanelを表示する
            m_OffsetMarge = 0;
            // Both offsets are worked out again on every show. OnVisibleChanged undoes the
            // previous values just before calling this method, so the ListView starts from its
            // unshifted position.
            m_OffsetHeight = 0;

            // The set-item radio group appears only for RefHojoAdapter in ex mode. Its selection
            // is restored from SetItemType, whose integer value is used as the radio index.
            if (EntityAdapter is RefHojoAdapter && IsExMode)
            {
                MultiRadioButtonSetItem.Enabled = true;
                MultiRadioButtonSetItem.Visible = true;
                MultiRadioButtonSetItem.SelectedIndex = (int)this.SetItemType;
            }
            else
            {
                MultiRadioButtonSetItem.Enabled = false;
                MultiRadioButtonSetItem.Visible = false;
            }

            // 全税区分のReferenceSetFlowLayoutPanel
            CheckBoxShowAllEntity.Enabled = ShowAllEntityCheckBoxEnabled;
            // Visibility needs both the enabled flag and ShowAllEntityCheckBoxVisible; when the
            // flag is false the checkbox is both disabled and hidden.
            CheckBoxShowAllEntity.Visible = ShowAllEntityCheckBoxEnabled && ShowAllEntityCheckBoxVisible;
            // For any other adapter the check state is forced off, so the checkbox is never left
            // checked for a list that is not a tax-class list.
            if (!(EntityAdapter is RefTaxClassAdapter))
            {
                CheckBoxShowAllEntity.Checked = false;
            }

            // 元帳照会(集計条件)の場合はSortOrderが使用不可
            if (EntityAdapter is RefReserveAdapter)
            {
                // For RefReserveAdapter the whole tool strip, with its sort button and search box,
                // and the partial-match checkbox are hidden; the space they free is given to the
                // ListView below.
                ToolStrip.Enabled = false;
                ToolStrip.Visible = false;

                // 部分一致も使用できない
                CheckBoxContainPartly.Enabled = false;
                CheckBoxContainPartly.Visible = false;
            }

            if (FilterItems != null && FilterItems.Count > 0)
            {
                LabeledComboBoxFilter.Items.Clear();
                FilterItems.ForEach(item =>
                {
                    LabeledComboBoxFilter.Items.Add(item);
                });

                // Selecting index 0 can raise SelectedIndexChanged, which the handler turns into
                // FilteredItemChanged for the first filter entry.
                LabeledComboBoxFilter.SelectedIndex = 0;
            }
            else
            {
                // With no filter items the combo is both disabled and hidden.
                LabeledComboBoxFilter.Enabled = false;
                LabeledComboBoxFilter.Visible = false;
            }

            // The ListView's new top is worked out from the flow panel: its Y, plus its height and
            // margins when it still shows something, minus the tool strip height when that is
            // hidden.
            Point hiddenFlowLayoutPanelLocation = FlowLayoutPanel.Location;
            int topBaseLocation = hiddenFlowLayoutPanelLocation.Y;

            if (FlowLayoutPanel.Height > 0)
            {
                // Worked numbers with the InitializeComponent layout: the panel sits at Y=37 with
                // bottom margin 9 and the ListView has top margin 0, so a panel 20 high gives
                // 37+20+9+0 = 66.
                topBaseLocation += FlowLayoutPanel.Height + FlowLayoutPanel.Margin.Bottom + ListView.Margin.Top;
            }

            if (!ToolStrip.Visible)
            {
                topBaseLocation -= ToolStrip.Height + ToolStrip.Margin.Bottom;
            }

            // With the ListView at Y=132 and a new top of 66, m_OffsetMarge is 132-66 = 66. The
            // list moves up by that much and grows by the same amount, so its bottom edge stays in
            // place.
            m_OffsetMarge = ListView.Location.Y - topBaseLocation;
            ListView.Location = new Point(ListView.Left, topBaseLocation);
            m_OffsetHeight = m_OffsetMarge;

            if (EntityAdapter is RefReserveAdapter)
            {
                // The hidden partial-match checkbox frees its height too, so for RefReserveAdapter
                // the list grows by that extra amount while keeping the same top.
                m_OffsetHeight += CheckBoxContainPartly.Height;
            }

            // m_OffsetHeight is remembered so that the next show can shrink the list back by
            // exactly this amount.
            ListView.Size = new Size(ListView.Width, ListView.Height + m_OffsetHeight);

        }

        /// <summary>
        /// エンティティの情報を最新にする
        /// </summary>
        public void UpdateListEntities()
        {
            // Rebuilds the rows from Items while keeping SelectedItem selected; call it after
            // Items or its entities change while the dialog is shown.
            InitializeRows(this.SelectedItem);
        }

        /// <summary>
        /// The profile is saved before the timer is stopped and before the base class raises
        /// Closed.
        /// </summary>
        protected override void OnClosed(EventArgs e)
        {
            // ファイルに書き込む
            SetProfileSettings();

            if (m_Timer != null)
            {
                m_Timer.Stop();
            }

            base.OnClosed(e);
        }

        protected override void OnLoad(EventArgs e)
        {
            // m_Bootup stays true for the whole load. This keeps the SortColumn setter and the
            // partial-match handler, both triggered by LoadProfileSettings, from rebuilding or
            // searching the rows again.
            m_Bootup = true;

            // フォーム起動時にリストを初期化
            m_Timer = new Timer();
            // The 200 ms interval is how long a freshly activated dialog ignores deactivation; see
            // Timer_Tick.
            if (UseCloseTimer)
            {
                m_Timer.Interval = 200;
                m_Timer.Tick += new EventHandler(Timer_Tick);
            }

            // Rows and groups are emptied here and filled when the dialog becomes visible.
            ListView.Items.Clear();
            ListView.Groups.Clear();

            base.OnLoad(e);

            // Windowタイプが固定のダイアログは削る
            // サイズ可変のフォームがフォントサイズ可変となる
            if (FormBorderStyle == FormBorderStyle.Sizable
                || FormBorderStyle == FormBorderStyle.SizableToolWindow)
            {
                // Only a resizable dialog takes the font of its topmost owner; with no owner the
                // font is left as it is.
                Form owner = this.GetBaseOwner();

                if (owner != null)
                {
                    this.Font = owner.Font;
                    this.ToolStrip.Font = owner.Font;
                }
            }

            // XMLファイルから読み取る
            LoadProfileSettings();

            m_Bootup = false;
        }

        /// <summary>
        /// ProcessCommandKeyをオーバーライド
        /// </summary>
        /// <param name="msg"></param>
        /// <param name="keyData"></param>
        /// <returns></returns>
        [System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityAction.LinkDemand, Flags = System.Security.Permissions.SecurityPermissionFlag.UnmanagedCode)]
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            // 「Esc」で取り消し
            if (keyData == Keys.Escape)
            {
                // Esc cancels and closes from any control, and it is checked before every other
                // key rule.
                this.DialogResult = DialogResult.Cancel;
                Close();
                return true;
            }

            // 並び順を変更するボタン
            if (ToolStripDropDownButtonSortOrder.Selected)
            {
                // While the sort drop-down button is selected, Tab or Right moves to the search
                // box and Shift+Tab or Left wraps back to Cancel, which makes the focus order
                // circular.
                if (keyData == Keys.Tab || keyData == (Keys.Right))
                {
                    this.Focus();
                    ToolStrip.Focus();
                    FindToolStripTextBox.TextBox.Focus();

                    return true;
                }
                else if (keyData == (Keys.Shift | Keys.Tab) || keyData == Keys.Left)
                {
                    ButtonCancel.Focus();

                    return true;
                }
            }

            // 検索文字列テキストボックスでのKeyDown処理
            if (FindToolStripTextBox.TextBox.ContainsFocus)
            {
                // カーソルのないところに処理が移る場合は
                // TreatAsInputKeyを含むキーコードに入れなおす
                if (keyData == Keys.Left)
                {
                    // In the search box, Left at the start or Right at the end of the text, with
                    // nothing selected, is rewritten into Shift+Tab or Tab so that focus leaves
                    // the box. Otherwise returning false lets the text box move its caret as
                    // usual.
                    if (IsMoveFocusCursor(keyData))
                    {
                        // keyData equals Keys.Left here, so clearing that bit leaves Keys.None and
                        // the result is exactly Shift+Tab.
                        keyData &= ~( Keys.Left);
                        keyData |= Keys.Shift | Keys.Tab;
                    }
                    else
                    {
                        return false;
                    }
                }
                else if (keyData == (Keys.Right))
                {
                    if (IsMoveFocusCursor(keyData))
                    {
                        // Right becomes plain Tab; the Shift bit is cleared as well so that the
                        // Tab branch below matches.
                        keyData &= ~(Keys.Right);
                        keyData &= ~Keys.Shift;
                        keyData |= Keys.Tab;
                    }
                    else
                    {
                        return false;
                    }
                }

                // Tab from the search box goes to the first visible option control, in the order
                // show-all checkbox, set-item radio group, filter combo. If none is visible it
                // goes into the list, with the selected row focused.
                if (keyData == Keys.Tab)
                {
                    // 全税区分チェックボックスか、備考チェックボックスがあったらそのフォーカスを
                    // なかったら並び順フォーカスへ
                    if (CheckBoxShowAllEntity.Visible)
                    {
                        CheckBoxShowAllEntity.Focus();
                    }
                    else if (MultiRadioButtonSetItem.Visible)
                    {
                        MultiRadioButtonSetItem.Focus();
                    }
                    else if (LabeledComboBoxFilter.Visible)
                    {
                        LabeledComboBoxFilter.Focus();
                    }
                    else
                    {
                        ListView.Focus();
                        if (ListView.SelectedItems.Count > 0)
                        {
                            ListView.SelectedItems[0].Focused = true;
                        }
                    }

                    return true;
                }
                else if (keyData == (Keys.Shift | Keys.Tab))
                {
                    // Shift+Tab from the search box goes back to the sort drop-down button.
                    ToolStrip.Focus();
                    ToolStripDropDownButtonSortOrder.Select();

                    return true;

                }

                // 上下キーで上下の移動
                if (keyData == Keys.Down || keyData == Keys.Up)
                {
                    // 選択されてるListViewItemがない時は何もしない
                    if (ListView.SelectedItems.Count == 0)
                    {
                        // Up and Down always return true in the search box, so the caret never
                        // moves and focus stays there; they move the list's selection instead.
                        return true;
                    }

                    // グループがある時
                    if (EnableGroup)
                    {
                        // With groups, the selection moves inside ListViewGroup.Items and crosses
                        // into the next non-empty group at either end.
                        ListViewGroup group = ListView.SelectedItems[0].Group;
                        int groupIndex = ListView.Groups.IndexOf(group);
                        int itemIndex = group.Items.IndexOf(ListView.SelectedItems[0]);

                        if (keyData == Keys.Up)
                        {
                            itemIndex--;
                        }
                        else
                        {
                            itemIndex++;
                        }

                        // Example: groups A (2 rows), B (0 rows) and C (3 rows), with A's second
                        // row selected. Down gives itemIndex 2, which is past A, so empty B is
                        // skipped and C's first row is selected; Up from A's first row finds no
                        // earlier group and does nothing.
                        if (itemIndex < 0)
                        {
                            groupIndex--;
                            while (groupIndex >= 0)
                            {
                                ListViewGroup prevGroup = ListView.Groups[groupIndex];
                                if (prevGroup.Items.Count > 0)
                                {
                                    break;
                                }
                                groupIndex--;
                            }
                            if (groupIndex < 0)
                            {
                                return true;
                            }
                            // Moving up into an earlier group lands on that group's last row.
                            itemIndex = ListView.Groups[groupIndex].Items.Count - 1;
                        }
                        else if (group.Items.Count <= itemIndex)
                        {
                            groupIndex++;
                            while (groupIndex < ListView.Groups.Count)
                            {
                                ListViewGroup nextGroup = ListView.Groups[groupIndex];
                                if (nextGroup.Items.Count > 0)
                                {
                                    break;
                                }
                                groupIndex++;
                            }
                            if (groupIndex >= ListView.Groups.Count)
                            {
                                return true;
                            }
                            // Moving down into a later group lands on that group's first row.
                            itemIndex = 0;
                        }

                        if (ListView.Groups[groupIndex].Items.Count == 0)
                        {
                            return true;
                        }
                        // Earlier selections are cleared first, so only the new row stays selected
                        // when MultiSelect is on.
                        ListView.SelectedIndices.Clear();
                        ListView.Groups[groupIndex].Items[itemIndex].Selected = true;
                        ListView.Groups[groupIndex].Items[itemIndex].Focused = true;
                        ListView.Groups[groupIndex].Items[itemIndex].EnsureVisible();
                    }
                    else
                    {
                        // Without groups the move follows the ListView item indices and stops at
                        // either end without wrapping.
                        int nextIndex = ListView.SelectedItems[0].Index;

                        if (keyData == Keys.Up)
                        {
                            nextIndex--;
                        }
                        else
                        {
                            nextIndex++;
                        }
                        if (nextIndex < 0 || ListView.Items.Count <= nextIndex)
                        {
                            return true;
                        }

                        // Focused and EnsureVisible put the list's focus mark and scroll position
                        // on the new row while keyboard focus stays in the search box.
                        ListView.Items[nextIndex].Selected = true;
                        ListView.Items[nextIndex].Focused = true;
                        ListView.Items[nextIndex].EnsureVisible();
                    }

                    return true;
                }

            }

            // ListViewでのShift + Tab動作
            if (ListView.Focused && keyData == (Keys.Shift | Keys.Tab))
            {
                // Shift+Tab from the list returns to the search box; the tool strip is focused
                // before its hosted text box.
                ToolStrip.Focus();
                FindToolStripTextBox.TextBox.Focus();

                return true;
            }

            if (ButtonCancel.Focused)
            {
                // Tab, Right or Down on Cancel wraps round to the sort drop-down button at the
                // top.
                if(keyData == Keys.Tab 
                    || keyData == Keys.Right
                    || keyData == Keys.Down
                    )
                { 
                    ToolStrip.Focus();
                    ToolStripDropDownButtonSortOrder.Select();
                    return true;
                }
            }

            // F5, or Enter anywhere except on Cancel, clicks OK; the key is then still passed on
            // to the base implementation.
            if (keyData == Keys.F5 || (keyData == Keys.Enter && !ButtonCancel.Focused))
            {
                this.Focus();
                ButtonOK.PerformClick();
            }

            if (keyData == Keys.F8)
            {
                // F8 flips the show-all checkbox, and its CheckedChanged handler then raises
                // ShowAllEntityCheckedChanged.
                CheckBoxShowAllEntity.Checked = !CheckBoxShowAllEntity.Checked;
            }

            return base.ProcessCmdKey(ref msg, keyData);
        }


        /// <summary>
        /// A modal dialog closes normally. A modeless one closed by the user is hidden and kept so
        /// the same instance can be shown again, reporting Cancel unless OK was already set.
        /// </summary>
        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            // base.OnFormClosing is called only in the modal case, so FormClosing handlers run
            // only then.
            if (this.Modal)
            {
                base.OnFormClosing(e);
            }
            else if (e.CloseReason == CloseReason.UserClosing)
            {
                if (this.DialogResult != DialogResult.OK)
                {
                    this.DialogResult = DialogResult.Cancel;
                }
                // Cancelling the close and hiding raises OnVisibleChanged, which saves the
                // tax-class profile and resets m_CloseByDeactivate.
                e.Cancel = true;
                this.Hide();
            }

        }

        /// <summary>
        /// Every activation restarts the close timer when it is in use; its tick then allows
        /// deactivation to hide the dialog.
        /// </summary>
        protected override void OnActivated(EventArgs e)
        {
            this.AjustInScreen();

            base.OnActivated(e);
            // The timer has a Tick handler only when UseCloseTimer was set before load, so it is
            // started only when the close timer is used.
            if (UseCloseTimer)
            {
                m_Timer.Start();
            }
        }

        /// <summary>
        /// A modeless dialog hides itself when it loses activation, but only once
        /// m_CloseByDeactivate is true. Hide is posted with BeginInvoke so that it runs after the
        /// current deactivation handling.
        /// </summary>
        protected override void OnDeactivate(EventArgs e)
        {
            if (!this.Modal && m_CloseByDeactivate)
            {
                this.BeginInvoke(new Action(this.Hide));
            }

            base.OnDeactivate(e);
        }

        /// <summary>
        /// Runs on both show and hide. The show path prepares the dialog again from scratch, so
        /// callers only set Items and options and then show it.
        /// </summary>
        protected override void OnVisibleChanged(EventArgs e)
        {
            base.OnVisibleChanged(e);

            // 参照ウィンドウを表示するときにRefTaxClassAdapterかつ非モーダルの場合に、こちらを呼び出す
            if (!this.Modal && EntityAdapter is RefTaxClassAdapter)
            {
                // A modeless dialog that is hidden does not pass through OnClosed, so here the
                // profile is also loaded on each show and saved on each hide.
                if (Visible)
                {
                    LoadProfileSettings();
                }
                else
                {
                    SetProfileSettings();
                }
            }

            // On hide the deactivation flag is cleared, so the next show decides afresh whether
            // deactivation may hide the dialog.
            if (!Visible)
            {
                m_CloseByDeactivate = false;
                return;
            }

            try
            {
                if (!m_CloseByDeactivate)
                {
                    // Without the close timer, deactivation may hide the dialog at once. With the
                    // timer, the flag stays false until Timer_Tick sets it 200 ms after
                    // activation.
                    m_CloseByDeactivate = !UseCloseTimer;
                }

                DialogResult = DialogResult.None;

                // m_PreCursor is set to Cursors.Default, so the finally block restores the default
                // cursor.
                m_PreCursor = Cursors.Default;
                Cursor = Cursors.WaitCursor;

                // Both option controls are enabled and shown again, so OffsetControls starts from
                // all of them shown before it hides the ones not needed.
                MultiRadioButtonSetItem.Enabled = true;
                MultiRadioButtonSetItem.Visible = true;
                CheckBoxShowAllEntity.Enabled = true;
                CheckBoxShowAllEntity.Visible = true;

                // Undoes the offsets of the previous show (zero on the first show), so
                // OffsetControls measures from the InitializeComponent position.
                ListView.Location = new Point(ListView.Left, ListView.Top + m_OffsetMarge);
                ListView.Size = new Size(ListView.Width, ListView.Height - m_OffsetHeight);

                // In reference-only mode the OK button is hidden and Cancel gets a close label.
                if (IsReferenceOnly)
                {
                    ButtonOK.Visible = false;
                    CancelText = "閉じる";
                }
                else
                {
                    ButtonOK.Visible = true;
                    CancelText = "キャンセル";
                }

                OffsetControls();

                // ソート列の初期化
                foreach (ColumnHeader header in ListView.Columns)
                {
                    // The header whose Tag is the current SortColumn gets the ascending mark and
                    // the sorter is pointed at it, which discards any header-click sort from the
                    // previous show.
                    RefColumn refColumn = header.Tag as RefColumn;
                    if (refColumn == SortColumn)
                    {
                        ListView.SetMarking(header.Index, SortOrder.Ascending);
                        m_ListViewSorter.Order = SortOrder.Ascending;
                        m_ListViewSorter.ColumnIndex = header.Index;
                    }
                }

                // 元帳照会(集計条件)の初期値は未選択させる
                if (EntityAdapter is RefReserveAdapter)
                {
                    // For RefReserveAdapter nothing is preselected.
                    this.SelectedItem = null;
                }
                else
                {
                    // For other adapters SelectedItem is matched again by key against the current
                    // Items, and becomes null when no entity matches.
                    SelectedItem = Find(SelectedItem);
                }

                // 検索ボックスをクリアする
                FindToolStripTextBox.Text = string.Empty;

                // The account-attribute list cannot be sorted by header clicks: the mark is turned
                // off and the headers are not clickable, so the sorter below is not installed.
                if (EntityAdapter is RefKmkAttributeAdapter)
                {
                    ListView.SortMarkEnabled = false;
                    ListView.HeaderStyle = ColumnHeaderStyle.Nonclickable;
                }

                // リストビューアイテムのソートを初期化
                if (ListView.HeaderStyle == ColumnHeaderStyle.Clickable)
                {
                    // Header-click sorting compares tax classes ordinally and everything else with
                    // the server collation; the sorter also receives the adapter.
                    if (EntityAdapter is RefTaxClassAdapter)
                    {
                        m_ListViewSorter.Type = DatabaseCollationType.ordinal;
                    }
                    else
                    {
                        m_ListViewSorter.Type = m_Collation;
                    }
                    m_ListViewSorter.EntityAdapter = EntityAdapter;
                    this.ListView.ListViewItemSorter = m_ListViewSorter;
                }

                // リストの初期化
                InitializeRows(this.SelectedItem);

                // After the rows are rebuilt, the selected row is scrolled to the top of the list;
                // TopItem is assigned a second time when the first assignment did not take effect.
                if (ListView.SelectedItems.Count > 0  && ListView.SelectedItems[ 0 ] != null)
                {
                    // 先頭へ移動
                    ListViewItem offset = ListView.SelectedItems[0];
                    ListView.TopItem = offset;
                    if (ListView.TopItem != offset)
                    {
                        ListView.TopItem = offset;
                    }
                    ListView.SelectedItems[ 0 ].EnsureVisible();
                }

                // 画面サイズをディスプレイサイズに合わせる
                AdjustFormSize();

                // AutoStartPosition centres the dialog on its parent. Otherwise focus is moved to
                // the search box after the current message through BeginInvoke, tool strip first
                // and then its text box.
                if (AutoStartPosition)
                {
                    this.CenterToParent();
                }
                else
                {
                    this.BeginInvoke(new Func<bool>(ToolStrip.Focus));
                    this.BeginInvoke(new Action(FindToolStripTextBox.Focus));
                }
            }
            finally
            {
                if (m_PreCursor != null)
                {
                    this.Cursor = m_PreCursor;
                }
            }
        }

        /// <summary>
        /// Set by the constructors, which throw when no adapter is created. Every column, row text,
        /// comparison and profile section name comes from it.
        /// </summary>
        private IRefEntityAdapter<T> EntityAdapter {
			get;
			set;
		}

        /// <summary>
        /// 非アクティブ時に閉じる処理を遅延させるタイマーを使用するか
        /// </summary>
        public bool UseCloseTimer
        {
            // When true, a modeless dialog is not hidden by deactivation until 200 ms after
            // activation. The value is read at load, on each activation and on each show.
            get;
            set;
        }

        /// <summary>
        /// リストビューに表示させるアイテム内容を指定します。
        /// </summary>
        public List<T> Items {
			// InitializeRows sorts this list in place by SortColumn, so the caller's list is
			// reordered. SelectedItem and Find only ever return elements of it.
			get;
			set;
		}

        /// <summary>
        /// 検索指定コンボボックスの選択肢項目
        /// </summary>
        public List<String> FilterItems
        {
            // Read by OffsetControls on every show: a null or empty list hides the filter combo;
            // otherwise the combo is refilled and its first entry selected.
            get;
            set;
        }

        /// <summary>
        /// 摘要属性ラベルのテキスト
        /// </summary>
        public String FilterTitleName
        {
            get { return LabeledComboBoxFilter.LabelText; }
            set
            {
                LabeledComboBoxFilter.LabelText = value;
                // The label limit is set one above the length of the new text as measured by
                // StringTool.GetStringLength.
                LabeledComboBoxFilter.MaxLabelLength = StringTool.GetStringLength(LabeledComboBoxFilter.LabelText) + 1;
            }
        }

        // SelectedItemプロパティ用の変数
        private T m_SelectedItem = null;

        /// <summary>
        /// 選択されたエンティティです！
        /// </summary>
        public T SelectedItem {
            get { return m_SelectedItem; }
            set
            {
                // The setter stores the matching element of Items, not the object given. A copy
                // with equal keys therefore selects the listed instance, while a value that is
                // absent, null, or given when Items is null stores null.
                T nextSelectedItem = Find(value);
                if (m_SelectedItem != nextSelectedItem)
                {
                    m_SelectedItem = nextSelectedItem;
                }
            }
        }

        /// <summary>
        /// Built from the Tag of each selected row; the unspecified row has a null Tag, so it adds
        /// null to the array.
        /// </summary>
        public T[] SelectedItems {
			get {
				List< T > listViewItems = new List< T >();
				foreach (ListViewItem item in this.ListView.SelectedItems)
				{
					listViewItems.Add( ( T )item.Tag );
				}
				return listViewItems.ToArray();
			}
		}

        /// <summary>
        /// 補助科目の設定項目を指定します。
        /// </summary>
        public SetItemType SetItemType {
			// Its integer value is the index into the set-item radio group, whose four entries are
			// added in InitializeComponent. The radio handler writes it back when the user changes
			// the choice.
			get;
			set;
		}

        /// <summary>
        /// 全税区分を表示の"見える化"
        /// </summary>
        public bool ShowAllEntityCheckBoxEnabled {
			// The constructors set this true only for the tax-class adapter; OffsetControls uses
			// it as the checkbox's Enabled state.
			get;
			set;
		}

        /// <summary>
        /// 全税区分を表示のチェック状態
        /// </summary>
        public bool ShowAllEntityCheckBoxChecked {
			get
			{
				// Reads and writes the checkbox itself, so setting it raises
				// ShowAllEntityCheckedChanged when the value changes.
				return this.CheckBoxShowAllEntity.Checked;
			}
			set
			{
				this.CheckBoxShowAllEntity.Checked = value;
			}
		}

        /// <summary>
        /// 全税区分を表示のラベルのテキスト
        /// </summary>
        public string ShowAllEntityCheckBoxText {
			get
			{
				return this.CheckBoxShowAllEntity.Text;
			}
			set
			{
				this.CheckBoxShowAllEntity.Text = value;
			}
		}

        public bool IsSupportUnspecifiedItem {
			get
			{
				// True when the adapter can supply an unspecified entity; ShowUnspecifiedItem may
				// be turned on only then.
				return EntityAdapter as IRefEntityAdapterUnspecifiedItem<T> != null;
			}
		}

        public bool ShowUnspecifiedItem {
            get { return m_EnableUnspecifiedItem; }
            set
            {
                // Turning the option on for an adapter without unspecified-item support throws;
                // turning it off is always accepted. The row itself is added by InitializeRows.
                if (value)
                {
                    if (!IsSupportUnspecifiedItem)
                    {
                        throw new TormetoArgumentException(
                            string.Format("EDocRefDialog<{0}> は EnableUnspecifiedItem をサポートしていません。", typeof(T).Name)
                        );
                    }
                }
                m_EnableUnspecifiedItem = value;
            }
        }

        private bool m_EnableUnspecifiedItem = false;

        /// <summary>
        /// True when the adapter can supply groups. EnableGroup may be turned on only then, because
        /// the row-building code and FindText cast the adapter to the group interface when grouping
        /// is on.
        /// </summary>
        public bool IsSupportGroup {
			get
			{
				return ( EntityAdapter as IRefEntityAdapterGroup<T> ) != null;
			}
		}

        /// <summary>
        /// Same rule as ShowUnspecifiedItem: enabling throws unless IsSupportGroup is true, and the
        /// new value takes effect at the next rebuild of the rows.
        /// </summary>
        public bool EnableGroup {
            get { return m_EnableGroup; }
            set
            {
                if (value)
                {
                    if (!IsSupportGroup)
                    {
                        throw new TormetoArgumentException(
                            string.Format("EDocRefDialog<{0}> は EnableGroup をサポートしていません。", typeof(T).Name)
                        );
                    }
                }
                m_EnableGroup = value;
            }
        }

        private bool m_EnableGroup = false;

        /// <summary>
        /// Stored on the adapter, not on the dialog, so it needs a constructed adapter.
        /// OffsetControls shows the set-item radio group only for RefHojoAdapter in this mode.
        /// </summary>
        public bool IsExMode {
			get
			{
				return EntityAdapter.IsExMode;
			}
			set
			{
				EntityAdapter.IsExMode = value;
			}
		}

        /// <summary>
        /// ソートに使用するカラムタイプを指定します。
        /// </summary>
        public RefColumnType SortColumnType
        {
            get
            {
                // Reads the type of the current SortColumn, which InitializeColumn sets to the
                // adapter's first column.
                return SortColumn.Type;
            }
            set
            {
                // 要求されたソートタイプを含むコラムを取得する
                RefColumn matchedColumn = Array.Find(EntityAdapter.Columns, c => c.Type == value);

                // 該当する物がないときは、例外スロー
                if (matchedColumn == null)
                {
                    // The setter takes the first adapter column of the requested type, whether or
                    // not it is sortable; with no such column it throws here and SortColumn is
                    // left unchanged.
                    throw new TormetoArgumentException(
                        string.Format("EDocRefDialog<{0}> は要求されたカラム種類をサポートしていません。", typeof(T).Name)
                    );
                }

                // 該当するカラムを自動ソートカラムに設定
                SortColumn = matchedColumn;

            }
        }

        private RefColumn m_SortColumn = null;

        /// <summary>
        /// Assigning always marks the header again and resets the sorter to ascending, even for the
        /// same column. Only a real change updates the sort menu, the search box and the rows.
        /// </summary>
        private RefColumn SortColumn {
            get { return m_SortColumn; }
            set
            {
                foreach (ColumnHeader header in ListView.Columns)
                {
                    RefColumn refColumn = header.Tag as RefColumn;
                    if (refColumn == value)
                    {
                        ListView.SetMarking(header.Index, SortOrder.Ascending);
                        m_ListViewSorter.Order = SortOrder.Ascending;
                        m_ListViewSorter.ColumnIndex = header.Index;
                    }
                }

                if (m_SortColumn == value)
                {
                    return;
                }
                m_SortColumn = value;

                foreach (ToolStripItem item in ToolStripDropDownButtonSortOrder.DropDownItems)
                {
                    ToolStripMenuItem menu = item as ToolStripMenuItem;
                    // The menu item whose Tag is the new column is checked, and continue skips the
                    // unchecking at the bottom for it; every other item is unchecked.
                    if (menu.Tag == value)
                    {
                        menu.Select();

                        ToolStripDropDownButtonSortOrder.Text = menu.Text;
                        menu.Checked = true;

                        // The search box's IME mode and the column order follow the new sort
                        // column, which is put first on screen; FindText searches the column shown
                        // first.
                        FindToolStripTextBox.TextBox.ImeMode = value.ImeMode;
                        SetColumnDisplayIndexies(value);

                        // The rows are rebuilt in the new order, keeping the currently selected
                        // entity, except while m_Bootup is set during load.
                        if (!m_Bootup)
                        {
                            T selectItem = ListView.SelectedItems.Count > 0 ? (T)ListView.SelectedItems[0].Tag : default(T);
                            InitializeRows(selectItem);
                        }

                        var searchBox = FindToolStripTextBox.TextBox;
                        searchBox.OverlayText = string.Format("検索する{0}を入力してください。", value.Text);

                        continue;
                    }
                    menu.Checked = false;
                }
            }
        }

        /// <summary>
        /// 複数選択が可能なリストであるときに使用する
        /// </summary>
        [DefaultValue(false)]
        public bool MultiSelect {
            get { return m_MultiSelect; }
            set
            {
                // Setting the same value again does nothing; otherwise the ListView's selection
                // mode follows it.
                if (m_MultiSelect == value)
                {
                    return;
                }
                m_MultiSelect = value;

                ListView.MultiSelect = value;
            }
        }
        
        private bool m_MultiSelect = false;

        /// <summary>
        /// FindText reads this to choose substring matching over prefix matching, and
        /// SetProfileSettings saves it.
        /// </summary>
        private bool IsContainPartly {
            get { return CheckBoxContainPartly.Checked; }
        }

        /// <summary>
        /// When true, each show hides OK and changes the Cancel label, so the dialog only displays
        /// the list.
        /// </summary>
        public bool IsReferenceOnly
        {
            get;
            set;
        }

        #region フィールド宣言

        /// <summary>
        /// Entry names inside the adapter's profile section; column widths use the keys from
        /// GetProfileSettingsKey. Renaming any of them makes previously stored values unreachable.
        /// </summary>
        private const string KeyWindowSize = "WindowSize";
        private const string KeySortColumnIndex = "SortColumnIndex";
        private const string KeyIsContainPartly = "IsContainPartly";
        private const string KeyIsShowAllTaxClass = "IsShowAllTaxClass";

        /// <summary>オフセットしたマージン</summary>
        private int m_OffsetMarge;

        /// <summary>表示処理前のカーソル</summary>
        private Cursor m_PreCursor;

        /// <summary>
        /// インクリメンタルサーチ中の２バイトコードの最大数を管理するもの
        /// </summary>
        private int m_SearchTextCount;

        /// <summary>
        /// 接続先となるサーバープロセスの情報
        /// </summary>
        private IClientProcess m_ClientProcess;

        /// <summary>
        /// サーバーから送られてきたカルチャー情報
        /// </summary>
        private DatabaseCollationType m_Collation;

        /// <summary>
        /// Falseのとき参照ウィンドウを表示しません。
        /// </summary>
        private bool m_CloseByDeactivate;

        /// <summary>
        /// 非アクティブのときに参照ウィンドウが開いてる問題の対処
        /// </summary>
        private Timer m_Timer;

        /// <summary>
        /// 参照ウィンドウ初期表示フラグ
        /// </summary>
        private bool m_Bootup;

        /// <summary>
        /// リストビューのソート処理
        /// </summary>
        private RefListViewSorter<T> m_ListViewSorter = new RefListViewSorter<T>();
        #endregion

        #region イベント宣言
        /// <summary>
        /// "全税区分を含む"チェックボックスの、値の変更時処理(FilteredItemChangedIncludeCheckBoxから移設)
        /// </summary>
        public event EventHandler<ShowAllEntityCheckedChangedEventArgs> ShowAllEntityCheckedChanged;

        /// <summary>
        /// リストの絞込み指定値の、値の変更時処理(FilteredItemDropDownListＢｏｘから移設)
        /// </summary>
        public event EventHandler<FilteredItemChangedEventArgs> FilteredItemChanged;
        #endregion

        #region private メソッド

        /// <summary>
        /// Shrinks the window to the working area of its screen, one dimension at a time. For
        /// example, an 800x1200 window on a 1920x1040 working area becomes 800x1040; the window is
        /// never enlarged or moved here.
        /// </summary>
        private void AdjustFormSize()
        {
            Size screenSize = Screen.GetWorkingArea(this).Size;

            if (this.Width > screenSize.Width)
            {
                this.Width = screenSize.Width;
            }
            if (this.Height > screenSize.Height)
            {
                this.Height = screenSize.Height;
            }
        }

        /// <summary>
        /// ファイルにプロフィールを保存する
        /// </summary>
        private void SetProfileSettings()
        {
            // Nothing is saved without a client process, because the profile is created from it.
            if (m_ClientProcess != null)
            {
                using (ProfileSettings settings = ProfileSettings.CreateRoamingUserProfile(m_ClientProcess))
                {
                    // The unit size converts pixel column widths into tenths of a unit, the same
                    // scale ConvertColumnSize reads back on load.
                    var candidateStandardSize = ControlSizeUnit.CalculateSize(this);
                    var sectionName = EntityAdapter.SectionName;

                    // ウィンドウサイズを保存
                    var windowSize = this.Size;
                    settings.Sections[sectionName].Entries[KeyWindowSize].SetSize(windowSize);

                    // ソート列を保存
                    int index = 0;
                    // The sort column is stored as the position of its item in the sort menu, not
                    // by column type, so restoring it depends on the adapter giving the same
                    // sortable columns in the same order.
                    foreach (ToolStripItem resultItem in this.ToolStripDropDownButtonSortOrder.DropDownItems)
                    {
                        ToolStripMenuItem menuItem = resultItem as ToolStripMenuItem;
                        if (menuItem.Tag == this.SortColumn)
                        {
                            break;
                        }
                        index++;
                    }
                    settings.Sections[sectionName].Entries[KeySortColumnIndex].SetInt(index);

                    // コラム幅を保存
                    foreach (ColumnHeader column in this.ListView.Columns)
                    {
                        var profileKey = GetProfileSettingsKey(((RefColumn)column.Tag).Type);
                        // Example: with a unit width of 7 and a 100 px column, 100 / 7 * 10 is
                        // about 142.86 and is stored as 142. On load, ConvertColumnSize turns 142
                        // back into ceil(142 * 7 / 10) = 100 px.
                        var columnWidth = (float)column.Width / candidateStandardSize.Width * 10f;

                        settings.Sections[sectionName].Entries[profileKey].SetInt((int)columnWidth);
                    }

                    // 部分一致にチェックをつける
                    settings.Sections[sectionName].Entries[KeyIsContainPartly].SetBool(this.IsContainPartly);

                    // The show-all state is saved only for the tax-class adapter, matching the
                    // restore in LoadProfileSettings.
                    if (EntityAdapter is RefTaxClassAdapter)
                    {
                        settings.Sections[sectionName].Entries[KeyIsShowAllTaxClass].SetBool(this.CheckBoxShowAllEntity.Checked);
                    }

                    settings.Save();
                }
            }
        }

        /// <summary>
        /// Maps a column type to its width key. A column type with no case here makes saving and
        /// loading throw TormetoException, so every RefColumnType an adapter uses needs an entry.
        /// </summary>
        private string GetProfileSettingsKey(RefColumnType type)
        {
            switch (type)
            {
                case RefColumnType.Code:
                    return "ColumnCodeWidth";
                case RefColumnType.StringId:
                    return "ColumnStringIdWidth";
                case RefColumnType.Name:
                    return "ColumnNameWidth";
                case RefColumnType.Kana:
                    return "ColumnKanaWidth";
                // Text1 is stored under a key without the digit; changing that key would make
                // earlier stored widths unreachable.
                case RefColumnType.Text1:
                    return "ColumnTextWidth";
                case RefColumnType.Text2:
                    return "ColumnText2Width";
                case RefColumnType.Text3:
                    return "ColumnText3Width";
                case RefColumnType.FormalName:
                    return "ColumnFormalNameWidth";
                case RefColumnType.Date:
                    return "ColumnDateWidth";
                case RefColumnType.Enum:
                    return "ColumnEnumWidth";
                default:
                    throw new TormetoException();
            }
        }

        /// <summary>
        /// ファイルからプロフィールを取得して設定する
        /// </summary>
        private void LoadProfileSettings()
        {
            // Runs during OnLoad, and on each show of a modeless tax-class dialog. With a client
            // process, stored values replace the adapter defaults; without one, only the adapter
            // defaults are applied.
            if (m_ClientProcess != null)
            {
                // XMLファイルから読み取るため
                using (ProfileSettings settings = ProfileSettings.CreateRoamingUserProfile(m_ClientProcess))
                {
                    int columnWidth = 0;
                    var sectionName = EntityAdapter.SectionName;
                    foreach (ColumnHeader header in this.ListView.Columns)
                    {
                        RefColumn refColumn = (RefColumn)header.Tag;
                        var profileKey = GetProfileSettingsKey(refColumn.Type);
                        // The adapter column's Width is passed to GetInt. Both it and the stored
                        // value are in the tenth-of-unit scale that ConvertColumnSize expects.
                        columnWidth = settings.Sections[sectionName].Entries[profileKey].GetInt(refColumn.Width);
                        header.Width = ConvertColumnSize(columnWidth);
                    }

                    // The default size is computed after the column widths are applied, so it fits
                    // the restored columns.
                    this.Size = settings.Sections[sectionName].Entries[KeyWindowSize].GetSize(this.GetDefaultWindowSize());

                    // ソート列を取得する
                    int selectRefColumn = settings.Sections[sectionName].Entries[KeySortColumnIndex].GetInt(0);

                    // 前とソート指定が違うとき、呼ばれた選択が空の場合
                    bool isNeedSelect = false;
                    // isNeedSelect records whether the sort column changes while nothing is
                    // selected, in which case the first row is selected afterwards.
                    RefColumn column = (RefColumn)this.ToolStripDropDownButtonSortOrder.DropDownItems[selectRefColumn].Tag;
                    if (column != this.SortColumn && this.SelectedItem == null)
                    {
                        isNeedSelect = true;
                    }

                    // During OnLoad, m_Bootup keeps this assignment from rebuilding the rows; on a
                    // later show it does rebuild them.
                    this.SortColumn = (RefColumn)this.ToolStripDropDownButtonSortOrder.DropDownItems[selectRefColumn].Tag;

                    // 選択項目を最初にする
                    if (isNeedSelect && this.ListView.Items.Count > 0)
                    {
                        this.ListView.Items[0].Selected = true;
                        this.ListView.Items[0].EnsureVisible();
                    }

                    // 部分一致にチェックされてるか
                    this.CheckBoxContainPartly.Checked = settings.Sections[sectionName].Entries[KeyIsContainPartly].GetBool(false);

                    if (this.EntityAdapter is RefTaxClassAdapter)
                    {
                        // Assigning Checked raises ShowAllEntityCheckedChanged when the stored
                        // value differs from the current state.
                        this.CheckBoxShowAllEntity.Checked = settings.Sections[sectionName].Entries[KeyIsShowAllTaxClass].GetBool(false);
                    }
                }
            }
            else          
            {
                // Without a client process the default window size and the adapter's column widths
                // are used.
                this.Size = this.GetDefaultWindowSize();
                // コラム幅を設定する
                foreach (ColumnHeader header in this.ListView.Columns)
                {                   
                    RefColumn column = (RefColumn)header.Tag;
                    header.Width = ConvertColumnSize(column.Width);
                }
            }
        }

        /// <summary>
        /// 参照ウィンドウのデフォルトサイズ取得
        /// </summary>
        /// <returns></returns>
        private Size GetDefaultWindowSize()
        {
            // The default width is the sum of the column widths plus the form's width outside the
            // list's display area; the default height is 33 unit heights. Example: columns of
            // 100+150+80 = 330 px and 24 px outside the list give 354 px.
            int listWidth = 0;

            foreach (ColumnHeader header in this.ListView.Columns)
            {
                listWidth += header.Width;
            }

            var expected = new Size();
            expected.Width = listWidth + (this.Width - this.ListView.DisplayRectangle.Width);
            expected.Height = ControlSizeUnit.CalculateSize(this).Height * 33;

            return expected;
        }

        /// <summary>
        /// Converts tenths of a unit into pixels, rounding up; for example, 15 with a unit width of
        /// 7 gives ceil(10.5) = 11 px.
        /// </summary>
        private int ConvertColumnSize(float columnBaseWidth)
        {
            if (columnBaseWidth < 0)
            {
                // A negative width becomes -2, which a WinForms ListView column treats as sizing
                // to fit its header.
                return -2;
            }
            var candidateStandardSize = ControlSizeUnit.CalculateSize(this);
            float resultColumnWidth = columnBaseWidth * candidateStandardSize.Width / 10f;

            return (int)Math.Ceiling(resultColumnWidth);
        }

        private void SetColumnDisplayIndexies(RefColumn sortColumn)
        {
            ListView.BeginUpdate();

            int offset = 1;
            foreach (ColumnHeader header in ListView.Columns)
            {
                RefColumn refColumn = header.Tag as RefColumn;
                // The sort column gets DisplayIndex 0 and the others keep their relative order
                // from 1. For Code, Name and Kana with Name as sort column, Name is shown first,
                // then Code, then Kana; column indices and row texts do not change.
                header.DisplayIndex = (refColumn == sortColumn) ? 0 : offset++;
            }

            ListView.EndUpdate();
        }


        /// <summary>
        /// 指定されたエンティティに等しい再要素をリストから探索して返す。
        /// 該当する要素がない場合、null を返す。
        /// </summary>
        /// <param name="target"></param>
        /// <returns></returns>
        public T Find(T target)
        {
            // Returns null for a null target or null Items; otherwise returns the first element of
            // Items that the adapter reports as having the same key, or null.
            if (Items == null || target == null)
            {
                return default(T);
            }

            T result = Items.Find(delegate(T i)
            {
                return target == null && i == null ? true : EntityAdapter.EqualsByKey(target, i);
            });

            return result;
        }



        /// <summary>
        /// リストビューカラムヘッダーを初期化
        /// </summary>
        private void InitializeColumn()
        {
            // Clears rows, groups, columns and the sort menu, then creates one header per adapter
            // column with its RefColumn in Tag, which later methods cast back.
            ListView.BeginUpdate();
            ListView.Columns.Clear();
            ListView.Groups.Clear();
            ListView.Items.Clear();

            this.ToolStripDropDownButtonSortOrder.DropDownItems.Clear();

            foreach (RefColumn refColumn in EntityAdapter.Columns)
            {
                ColumnHeader header = new ColumnHeader() { Text = refColumn.Text, Tag = refColumn };
                ListView.Columns.Add(header);

                // Only sortable columns get a sort menu item, each tagged with the same RefColumn
                // so that menu items and headers can be matched by reference.
                if (refColumn.IsSortable)
                {
                    ToolStripMenuItem item = new ToolStripMenuItem(refColumn.Text);
                    item.Tag = refColumn;

                    this.ToolStripDropDownButtonSortOrder.DropDownItems.Add(item);
                }

                // The first adapter column becomes the initial SortColumn; LoadProfileSettings may
                // replace it.
                if (SortColumn == null) SortColumn = refColumn;
            }

            ListView.EndUpdate();
        }

        /// <summary>
        /// リストビューアイテムを初期化
        /// </summary>
        private void InitializeRows(T selectItem)
        {
            // Takes the wait cursor only when it is not already showing and then restores the
            // default cursor. When OnVisibleChanged has already set the wait cursor, restoring it
            // is left to that caller.
            Cursor originalCursor = null;
            try
            {
                if (Cursor != Cursors.WaitCursor)
                {
                    originalCursor = Cursors.Default;
                    Cursor = Cursors.WaitCursor;
                }
                ListView.BeginUpdate();

                // リストビューを初期化
                ListView.Groups.Clear();
                ListView.Items.Clear();

                if (EnableGroup)
                {
                    // Groups for the current sort column are created before any row is added,
                    // because rows are put into groups by index as they are added.
                    this.ListView.Groups.AddRange(((IRefEntityAdapterGroup<T>)EntityAdapter).GetGroups(SortColumn));
                }

                // Nothing is added when Items is null or empty, not even the unspecified row.
                // Otherwise Items is sorted in place with the adapter's comparison on SortColumn,
                // so rows and Items share the same order.
                if (Items != null && Items.Count > 0)
                {
                    // Items に含まれる要素をリストビューに追加
                    Items.Sort((x, y) => EntityAdapter.Compare(SortColumn, x, y));

                    // "登録なし" のアイテム(未指定項目)を初期項目にする
                    if (ShowUnspecifiedItem)
                    {
                        // The unspecified entity goes first with a null Tag and is selected when
                        // no entity was requested; choosing it therefore yields a null
                        // SelectedItem.
                        T unspecifiedItem = ((IRefEntityAdapterUnspecifiedItem<T>)EntityAdapter).UnspecifiedItem;
                        this.AddItem(unspecifiedItem, selectItem == null, null);
                    }
                    else if (selectItem == null)
                    {
                        // 何も選択されなかった場合にリストの先頭から
                        // 要素を選択した状態添リストを初期化するように
                        selectItem = Items[0];
                    }

                    // selectItem must be the same instance as an element of Items, because
                    // AddItems matches it by reference.
                    AddItems(Items, selectItem);
                }

                ListView.EndUpdate();
            }
            finally
            {
                if (originalCursor != null)
                {
                    this.Cursor = originalCursor;
                }
            }
        }

        /// <summary>
        /// リストビューアイテムを追加
        /// </summary>
        /// <param name="entity"></param>
        private void AddItem(T entity, bool selected, object tag)
        {
            // Entities the adapter marks as not displayed, or that IsMgrDisplayItem rejects, get
            // no row.
            if (!EntityAdapter.GetDisplayMode(entity) || !this.IsMgrDisplayItem(entity))
            {
                return;
            }
            List<string> itemTexts = new List<string>();
            foreach (RefColumn column in EntityAdapter.Columns)
            {
                itemTexts.Add(EntityAdapter.ColumnText(column, entity));
            }

            ListViewItem item = new ListViewItem(itemTexts.ToArray());
            ListViewItem listViewItem = ListView.Items.Add(item);
            // The Tag comes from the caller, so this row need not carry its entity; InitializeRows
            // passes null.
            listViewItem.Tag = tag;
            
            if (EnableGroup)
            {
                int groupIndex = ((IRefEntityAdapterGroup<T>)EntityAdapter).GetGroupIndex(SortColumn, entity);
                // A group index beyond the existing groups leaves the row without a group.
                if (groupIndex < ListView.Groups.Count)
                {
                    listViewItem.Group = ListView.Groups[groupIndex];
                }

                // 行摘要勘定科目属性の現行法で使用可/不可
                // 現行法設定プロパティ
                BEKmkAttribute bekmkAttribute = entity as BEKmkAttribute;

                // With grouping on, account attributes not usable under the current law are greyed
                // but stay selectable; ButtonOK_Click asks for confirmation when one is chosen.
                if (bekmkAttribute != null
                    && EntityAdapter is RefKmkAttributeAdapter)
                {
                    if (!bekmkAttribute.ActiveLawsMode)
                    {
                        listViewItem.ForeColor = SystemColors.ControlDark;
                    }
                }
            }

            if (selected)
            {
                listViewItem.Selected = true;
            }
        }
        /// <summary>
        /// Builds all rows first and adds them with one AddRange, then selects the row of
        /// selectItem.
        /// </summary>
        private void AddItems(List<T> entityList, T selectItem)
        {
            // The array is sized by the number of entities the adapter displays.
            int count = entityList.Where(entity => EntityAdapter.GetDisplayMode(entity)).Count();
            var items = new ListViewItem[count];
            int row = 0;
            int selectedRow = -1;

            entityList.ForEach(entity =>
            {
                if (!EntityAdapter.GetDisplayMode(entity) || !this.IsMgrDisplayItem(entity))
                {
                    return;
                }

                // ListViewItemにテキストを登録する
                ListViewItem item = null;

                int columnsIndexies = 0;
                string[] itemTexts = new string[EntityAdapter.Columns.Length];

                foreach (RefColumn column in EntityAdapter.Columns)
                {
                    itemTexts[columnsIndexies] = EntityAdapter.ColumnText(column, entity);
                    columnsIndexies++;
                }

                item = new ListViewItem(itemTexts);
                // Each row's Tag is its entity, which SelectedItems, ButtonOK_Click and the
                // SortColumn setter cast back to T.
                item.Tag = entity;

                if (EnableGroup)
                {
                    int groupIndex = ((IRefEntityAdapterGroup<T>)EntityAdapter).GetGroupIndex(SortColumn, entity);
                    if (groupIndex < ListView.Groups.Count)
                    {
                        item.Group = ListView.Groups[groupIndex];
                    }


                    // 行摘要勘定科目属性の現行法で使用可/不可
                    // 現行法設定プロパティ
                    BEKmkAttribute bekmkAttribute = entity as BEKmkAttribute;

                    if (bekmkAttribute != null
                        && EntityAdapter is RefKmkAttributeAdapter)
                    {
                        if (!bekmkAttribute.ActiveLawsMode)
                        {
                            item.ForeColor = SystemColors.ControlDark;
                        }
                    }

                }
                items[row] = item;
                // Reference equality, not key equality, decides which row is selected.
                if (entity == selectItem)
                {
                    selectedRow = row;
                }
                row++;

            });
            this.ListView.Items.AddRange(items);

            // 事前に下位互換性で持たせている選択対象のインデックスを取得
            if (selectedRow >= 0)
            {
                // 未指定項目を取得対象にしている時は行数を1つ増やす
                if (this.ShowUnspecifiedItem)
                {
                    // The unspecified row that InitializeRows added earlier sits at index 0, so
                    // the entity rows are shifted down by one.
                    selectedRow++;
                }

                // すべての処理が終わってから選択させないとダメ
                ListView.Items[selectedRow].Selected = true;
            }
        }
        #endregion
        #region イベントハンドラ
        /// <summary>
        /// 並び順ボタンクリック
        /// </summary>
        private void ToolStripDropDownButtonSortOrder_DropDownItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            // When the column changes, the SortColumn setter rebuilds the full list in the new
            // order, so a non-empty search is then run again on the new first column.
            RefColumn column = e.ClickedItem.Tag as RefColumn;
            SortColumn = column;

            this.ToolStrip.Focus();
            this.FindToolStripTextBox.TextBox.Focus();

            if (!string.IsNullOrEmpty(this.FindToolStripTextBox.Text))
            {
                this.FindText(this.FindToolStripTextBox.Text);
            }
        }

        /// <summary>
        /// リストの選択状態に応じてＯＫボタンの状態を変える
        /// </summary>
        private void CheckListViewSelected(object sender, EventArgs e)
        {
            // OK is enabled exactly when at least one row is selected; this handler is wired to
            // SelectedIndexChanged.
            if (ListView.SelectedItems.Count > 0)
            {
                ButtonOK.Enabled = true;
            }
            else
            {
                ButtonOK.Enabled = false;
            }
        }

        /// <summary>
        /// 現行法で使用されないエンティティを選択しようとしたときの確認メッセージを出力する
        /// </summary>
        private void ButtonOK_Click(object sender, EventArgs e)
        {
            // SelectedItem is taken from the first selected row and matched again through Find, so
            // the unspecified row, whose Tag is null, gives null.
            SelectedItem = ListView.SelectedItems.Count > 0 ? (T)ListView.SelectedItems[0].Tag : default(T);

            // Choosing an account attribute not valid under the current law needs confirmation;
            // declining keeps the dialog open with nothing chosen.
            if (EntityAdapter is RefKmkAttributeAdapter)
            {
                var kmkAttribute = SelectedItem as BEKmkAttribute;
                if (kmkAttribute != null && !kmkAttribute.ActiveLawsMode)
                {
                    string message = "現行法では使用されない勘定科目属性が選択されました。\r\n登録してよろしいですか？";
                    bool result = TormetoMessageBox.ShowQuestion(this, message, this.Text, true);
                    if (!result)
                    {
                        // Resetting DialogResult to None keeps a modal form open after this click.
                        this.DialogResult = DialogResult.None;
                        this.SelectedItem = null;
                        return;
                    }
                }
            }

            // A modal dialog returns through its DialogResult; a modeless one is closed here, and
            // OnFormClosing turns that close into a hide when it counts as user closing.
            if (!this.Modal)
            {
                this.Close();
            }
        }

        /// <summary>
        /// 決定ボタン処理
        /// </summary>
        private void ListView_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            // A left-button double-click acts like OK, including the confirmation above.
            if (e.Button == MouseButtons.Left)
            {
                this.ButtonOK.PerformClick();
            }
        }

        /// <summary>
        /// 指定された文字列をリストビューから探索し、
        /// 該当する要素があれば選択状態にする。
        /// </summary>
        /// <param name="text"></param>
        /// <returns></returns>
        private void FindText(string text)
        {
            ListView.SelectedItems.Clear();

            // Code columns are searched ordinally and kana columns with the Japanese dictionary
            // collation; all other columns use the server collation.
            DatabaseCollationType collation = m_Collation;

            if (this.SortColumnType == RefColumnType.Code)
            {
                collation = DatabaseCollationType.ordinal;
            }
            else if (this.SortColumnType == RefColumnType.Kana)
            {
                collation = DatabaseCollationType.JapaneseDictionary;
            }

            var filterTextBox = FindToolStripTextBox.TextBox;
            // An empty search puts the box in normal mode without the clickable button; any text
            // turns both on.
            filterTextBox.SearchBoxMode = (string.IsNullOrEmpty(text)) ? SearchBoxMode.Normal : SearchBoxMode.Enabled;
            filterTextBox.ClickableButton = (string.IsNullOrEmpty(text)) ? false : true;

            RefColumn col = null;
            // The searched column is the one shown first, which SetColumnDisplayIndexies makes the
            // sort column.
            foreach (ColumnHeader header in ListView.Columns)
            {
                if (header.DisplayIndex == 0)
                {
                    col = header.Tag as RefColumn;
                    break;
                }
            }

            // Matches are collected from Items in its current sorted order, skipping entities the
            // adapter does not display.
            List<T> findIndexies = new List<T>();

            if (!string.IsNullOrEmpty(text))
            {
                int targetLength = 0;

                // 検索条件に合致するリスト値をIndex番号として取得
                findIndexies.AddRange(Items.FindAll(item =>
                {
                    if (!EntityAdapter.GetDisplayMode(item))
                    {
                        return false;
                    }
                    string targetText = EntityAdapter.ColumnText(col, item);

                    // 文字列数が少なかった場合は文字列数を変更
                    if (targetLength > targetText.Length)
                    {
                        targetLength = targetText.Length;
                    }
                    else
                    {
                        targetLength = text.Length;
                    }

                    // Column texts shorter than the comparison length are rejected before any
                    // matching.
                    if (targetText.Length < targetLength)
                    {
                        return false;
                    }

                    // With partial matching on, the search text may occur anywhere in the column
                    // text. Otherwise the text is first cut to the comparison length, so in effect
                    // it must begin with the search text; for example, with "ab", "abc" matches
                    // either way and "xab" matches only with partial matching.
                    if (IsContainPartly)
                    {
                        return StringTool.Contains(targetText, text, collation);
                    }
                    else
                    {
                        // 入力した文字数より多く文字があれば文字位置を指定する
                        targetText = targetText.Substring(0, targetLength);
                        return StringTool.Contains(targetText, text, collation);
                    }
                }));
            }

            // An empty search, or one with no match, restores the full list with its default
            // selection of the first row or the unspecified row.
            if (findIndexies.Count <= 0)
            {
                // 一致する摘要が見つからなかった場合は先頭か、部分一致サーチにも見つからなかった場合に未選択に戻す
                InitializeRows(default(T));
                return;
            }

            // アイテムを選択を行う
            ListView.BeginUpdate();

            // リストビューを初期化
            ListView.Groups.Clear();
            ListView.Items.Clear();

            if (EnableGroup)
            {
                this.ListView.Groups.AddRange(((IRefEntityAdapterGroup<T>)EntityAdapter).GetGroups(SortColumn));
            }

            // Matches are added without a preselected row; the top row is then selected and
            // focused instead.
            this.AddItems(findIndexies, default(T));

            ListView.TopItem.Selected = true;
            ListView.TopItem.Focused = true;
            ListView.TopItem.EnsureVisible();

            ListView.EndUpdate();
        }

        /// <summary>
        /// ShowAllEntityCheckedChangedイベントをここで起こす。
        /// TormetoCheckBox.CheckedChangedから移設。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CheckBoxShowAllEntity_CheckedChanged(object sender, EventArgs e)
        {
            // The event is raised only when there is a subscriber; the args carry the new check
            // state.
            if (ShowAllEntityCheckedChanged != null)
            {
                ShowAllEntityCheckedChangedEventArgs args = new ShowAllEntityCheckedChangedEventArgs();
                args.Checked = CheckBoxShowAllEntity.Checked;

                ShowAllEntityCheckedChanged(this, args);
            }
        }

        /// <summary>
        /// 設定する項目のラジオボタンが切り替わったとき
        /// </summary>
        private void MultiRadioButtonSetItem_SelectedValueChanged(object sender, EventArgs e)
        {
            // Relies on the radio index matching the SetItemType values.
            SetItemType = (SetItemType)MultiRadioButtonSetItem.SelectedIndex;
        }

        /// <summary>
        /// FilteredItemChangedをここで起こす。
        /// TormetoDropDownList.FilterdItemChangedから移設。
        /// </summary>
        private void LabeledComboBoxRemAtt_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (FilteredItemChanged != null)
            {
                FilteredItemChangedEventArgs args = new FilteredItemChangedEventArgs();
                args.SelectedIndex = LabeledComboBoxFilter.SelectedIndex;
                // The text of the selected entry is sent along with its index.
                args.SelectedItemName = LabeledComboBoxFilter.Items[LabeledComboBoxFilter.SelectedIndex].ToString();

                FilteredItemChanged(this, args);
            }
        }

        #endregion
        #region カーソル判定処理

        /// <summary>
        /// KeyDownイベント発生時に前後の移動ができるか判定する
        /// true: カーソル移動可、false: カーソル移動不可
        /// </summary>
        /// <param name="keyData">押下されたキー</param>
        /// <returns>カーソルを移動できるか？</returns>
        private bool IsMoveFocusCursor(Keys keyData)
        {
            // 上下キーは今回責務外。
            if (keyData == Keys.Up || keyData == Keys.Down)
            {
                // Up and Down never move focus out of the search box; ProcessCmdKey handles them
                // on their own.
                return false;
            }

            // Modifier bits are removed first, so Shift+Left is treated like Left here.
            Keys key = keyData & ~(Keys.Shift | Keys.Control | Keys.Alt);
            switch (key)
            {
                case Keys.Left:

                    // Left may leave the box only when the caret is at the very start and nothing
                    // is selected.
                    if (0 == FindToolStripTextBox.TextBox.SelectedText.Length
                        && 0 == FindToolStripTextBox.TextBox.SelectionStart)
                    {
                        return true;
                    }
                    break;

                case Keys.Right:

                    // Right may leave the box only when the caret is at the end of the text and
                    // nothing is selected.
                    if (0 == FindToolStripTextBox.TextBox.SelectedText.Length
                        && FindToolStripTextBox.TextBox.SelectionStart == FindToolStripTextBox.TextBox.Text.Length)
                    {
                        return true;
                    }
                    break;
            }
            return false;
        }
        #endregion
        #region イベントハンドラ

        /// <summary>
        /// テキストボックのイベント
        /// 一旦処理をやめる時の文章の数
        /// 全角のひらがなやカタカナを入力しない限り処理が破綻するので
        /// まだ半角のForm hiraganaは未対処
        /// </summary>
        private void FindToolStripTextBox_ImeComposed(object sender, ImeComposedEventArgs e)
        {
            // 第２関数 変換候補文字列の設定値から全選択のボールドされた長さを引く
            int selectedLength = FindToolStripTextBox.TextBox.SelectedText.Length;

            // 第１関数 IME変換確定後の文字列数と今まで書いてあった文字列数の合計数を比較に使う
            m_SearchTextCount = e.ResultText.Length + FindToolStripTextBox.Text.Length - selectedLength;
        }

        /// <summary>
        /// 検索指定テキストボックスで絞込みの処理
        /// </summary>
        private void FindToolStripTextBox_TextChanged(object sender, EventArgs e)
        {

            // The text is trimmed before FindText, so leading or trailing spaces never affect
            // matching.
            var searchText = FindToolStripTextBox.Text;

            // if文以下の処理でコメントで記している「一旦処理を辞める時の文章の数」が
            // 設定されているのであって、かつ「1つの処理の開始時の文字数の数」より
            // 多かったらこの関数を抜け、m_SearchTextCountが「１つの処理の開始時の文字数の数」
            // 以下だったら「操作終了時の文字数の数」をデフォルトにする
            if (m_SearchTextCount > 0)
            {
                // The IME composition handler sets m_SearchTextCount to the current length plus
                // the committed text minus the selected text, and searching waits until the text
                // reaches that length. Example: "ab" with nothing selected and two characters
                // committed gives 4; shorter texts return here, and the first text of 4 or more
                // resets the count and searches.
                if (m_SearchTextCount > searchText.Length)
                {
                    return;
                }
                m_SearchTextCount = 0;
            }

            // 空白を省く
            this.FindText(searchText.Trim());
        }

        /// <summary>
        /// 参照ウィンドウ再表示処理
        /// </summary>
        private void CheckBoxFindByFiltering_CheckedChanged(object sender, EventArgs e)
        {
            //検索中のテキストを表示する
            if (!m_Bootup)
            {
                // Toggling partial matching runs the current search again, except during load,
                // when LoadProfileSettings restores the checkbox.
                FindText(this.FindToolStripTextBox.Text.Trim());
            }
        }

        /// <summary>
        /// "この列でソート"への対応
        /// </summary>
        private void ListView_ColumnClick(object sender, ColumnClickEventArgs e)
        {
            // キーボード操作できるようにフォーカスをListViewに持ってくる
            ListView.Focus();
            // The list takes focus so the arrow keys act on it after a header click.
            if (ListView.SelectedItems.Count > 0)
            {
                ListView.SelectedItems[0].Focused = true;
            }

            // ソート処理
            if (m_ListViewSorter.ColumnIndex == e.Column)
            {
                // Clicking the same column reverses the direction, while a different column starts
                // ascending. Only the displayed rows are reordered: Items and SortColumn stay as
                // they are, and the next InitializeRows brings back the SortColumn order.
                m_ListViewSorter.Order = (m_ListViewSorter.Order == SortOrder.Ascending) ?
                    SortOrder.Descending : SortOrder.Ascending;
            }
            else
            {
                m_ListViewSorter.Order = SortOrder.Ascending;
            }
            m_ListViewSorter.ColumnIndex = e.Column;
            // Sorting goes through the sorter installed as ListViewItemSorter in OnVisibleChanged,
            // and the header mark follows the new direction.
            ListView.Sort();
            ListView.SetMarking(e.Column, m_ListViewSorter.Order);
        }

        /// <summary>
        /// Works once per activation: the first tick allows deactivation to hide the dialog, then
        /// stops the timer until the next activation.
        /// </summary>
        private void Timer_Tick(object sender, EventArgs e)
        {
            m_CloseByDeactivate = true;

            // 別スレッドで起こされた場合は、こっちに記述
            if (this.InvokeRequired)
            {
                // When called off the UI thread, stopping the timer is passed to the UI thread
                // with Invoke.
                this.Invoke(new Action(m_Timer.Stop));
                return;
            }
            m_Timer.Stop();
        }

        #endregion

        #region 親フォームのフォントを継承

        /// <summary>
        /// フォントサイズの継承元となる最上位のオーナーフォームを取得します。
        /// </summary>
        /// <returns></returns>
        private Form GetBaseOwner()
        {
            // Walks the Owner chain to its top: if A owns B and B owns this dialog, A is returned.
            // Without an owner the result is null and the font is left unchanged.
            Form baseOwner = this.Owner;

            if (baseOwner != null)
            {
                for (Form temp = baseOwner.Owner; temp != null; temp = temp.Owner)
                {
                    baseOwner = temp;
                }
            }

            return baseOwner;
        }

        #endregion


        /// <summary>
        /// Also disposes the timer created in OnLoad.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            if (disposing && m_Timer != null)
            {
                m_Timer.Dispose();
            }
            base.Dispose(disposing);
        }
        
        /// <summary>
        /// Control layout: the flow panel at Y=37 and the ListView at Y=132 are the positions
        /// OffsetControls shifts from. ButtonOK, ButtonCancel and ButtonHelp are only configured
        /// here, not created.
        /// </summary>
        private void InitializeComponent()
        {
            this.ToolStrip = new System.Windows.Forms.ToolStrip();
            this.ToolStripDropDownButtonSortOrder = new System.Windows.Forms.ToolStripDropDownButton();
            this.FindToolStripTextBox = new TORMETO.Controls.TormetoToolStripTextBox();
            this.ListView = new TORMETO.Controls.TormetoListView();
            this.FlowLayoutPanel = new TORMETO.Controls.TormetoFlowLayoutPanel();
            this.CheckBoxShowAllEntity = new TORMETO.Controls.TormetoCheckBox();
            this.MultiRadioButtonSetItem = new TORMETO.Controls.TormetoMultiRadioButton();
            this.LabeledComboBoxFilter = new TORMETO.Controls.TormetoLabeledComboBox();
            this.CheckBoxContainPartly = new TORMETO.Controls.TormetoCheckBox();
            this.ToolStrip.SuspendLayout();
            this.FlowLayoutPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // ButtonOK
            // 
            this.ButtonOK.Location = new System.Drawing.Point(240, 346);
            this.ButtonOK.Margin = new System.Windows.Forms.Padding(0, 12, 3, 3);
            this.ButtonOK.TabIndex = 4;
            this.ButtonOK.Click += new System.EventHandler(this.ButtonOK_Click);
            // 
            // ButtonCancel
            // 
            this.ButtonCancel.Location = new System.Drawing.Point(318, 346);
            this.ButtonCancel.Margin = new System.Windows.Forms.Padding(3, 12, 3, 3);
            this.ButtonCancel.TabIndex = 5;
            // 
            // ButtonHelp
            // 
            this.ButtonHelp.Location = new System.Drawing.Point(318, 346);
            // 
            // ToolStrip
            // 
            this.ToolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ToolStripDropDownButtonSortOrder,
            this.FindToolStripTextBox});
            this.ToolStrip.Location = new System.Drawing.Point(0, 0);
            this.ToolStrip.Name = "ToolStrip";
            this.ToolStrip.Size = new System.Drawing.Size(402, 25);
            this.ToolStrip.TabIndex = 0;
            this.ToolStrip.Text = "toolStrip1";
            // 
            // ToolStripDropDownButtonSortOrder
            // 
            this.ToolStripDropDownButtonSortOrder.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.ToolStripDropDownButtonSortOrder.Name = "ToolStripDropDownButtonSortOrder";
            this.ToolStripDropDownButtonSortOrder.Overflow = System.Windows.Forms.ToolStripItemOverflow.Never;
            this.ToolStripDropDownButtonSortOrder.Size = new System.Drawing.Size(57, 22);
            this.ToolStripDropDownButtonSortOrder.Text = "コード";
            this.ToolStripDropDownButtonSortOrder.DropDownItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.ToolStripDropDownButtonSortOrder_DropDownItemClicked);
            // 
            // FindToolStripTextBox
            // 
            this.FindToolStripTextBox.BackColor = System.Drawing.SystemColors.Window;
            this.FindToolStripTextBox.Font = new System.Drawing.Font("ＭＳ ゴシック", 9F);
            this.FindToolStripTextBox.Margin = new System.Windows.Forms.Padding(4, 0, 4, 2);
            this.FindToolStripTextBox.Name = "FindToolStripTextBox";
            this.FindToolStripTextBox.Overflow = System.Windows.Forms.ToolStripItemOverflow.Never;
            this.FindToolStripTextBox.Size = new System.Drawing.Size(296, 23);
            this.FindToolStripTextBox.TextChanged += new System.EventHandler(this.FindToolStripTextBox_TextChanged);
            this.FindToolStripTextBox.ImeComposed += new TORMETO.Controls.ImeComposedEventHandler(this.FindToolStripTextBox_ImeComposed);
            // 
            // ListView
            // 
            this.ListView.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ListView.DeactiveSelectionBackColor = System.Drawing.Color.Empty;
            this.ListView.FullRowSelect = true;
            this.ListView.HideSelection = false;
            this.ListView.Location = new System.Drawing.Point(12, 132);
            this.ListView.Margin = new System.Windows.Forms.Padding(3, 0, 3, 9);
            this.ListView.MultiSelect = false;
            this.ListView.Name = "ListView";
            this.ListView.OwnerDraw = true;
            this.ListView.Size = new System.Drawing.Size(378, 173);
            this.ListView.SortMarkEnabled = true;
            this.ListView.TabIndex = 2;
            this.ListView.UseBaseOwnerDraw = true;
            this.ListView.UseCompatibleStateImageBehavior = false;
            this.ListView.View = System.Windows.Forms.View.Details;
            this.ListView.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.ListView_ColumnClick);
            this.ListView.SelectedIndexChanged += new System.EventHandler(this.CheckListViewSelected);
            this.ListView.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.ListView_MouseDoubleClick);
            // 
            // FlowLayoutPanel
            // 
            this.FlowLayoutPanel.AutoSize = true;
            this.FlowLayoutPanel.Controls.Add(this.CheckBoxShowAllEntity);
            this.FlowLayoutPanel.Controls.Add(this.MultiRadioButtonSetItem);
            this.FlowLayoutPanel.Controls.Add(this.LabeledComboBoxFilter);
            this.FlowLayoutPanel.EdgeOverSize = new System.Drawing.Size(1, 0);
            this.FlowLayoutPanel.Location = new System.Drawing.Point(12, 37);
            this.FlowLayoutPanel.Margin = new System.Windows.Forms.Padding(3, 12, 0, 9);
            this.FlowLayoutPanel.Name = "FlowLayoutPanel";
            this.FlowLayoutPanel.Size = new System.Drawing.Size(294, 86);
            this.FlowLayoutPanel.TabIndex = 1;
            // 
            // CheckBoxShowAllEntity
            // 
            this.CheckBoxShowAllEntity.Enabled = false;
            this.FlowLayoutPanel.SetFlowBreak(this.CheckBoxShowAllEntity, true);
            this.CheckBoxShowAllEntity.Location = new System.Drawing.Point(0, 0);
            this.CheckBoxShowAllEntity.MaxTextLength = 30;
            this.CheckBoxShowAllEntity.Name = "CheckBoxShowAllEntity";
            this.CheckBoxShowAllEntity.Size = new System.Drawing.Size(180, 20);
            this.CheckBoxShowAllEntity.TabIndex = 0;
            this.CheckBoxShowAllEntity.Text = "全税区分を表示する(&A)";
            this.CheckBoxShowAllEntity.UseVisualStyleBackColor = true;
            this.CheckBoxShowAllEntity.Visible = false;
            this.CheckBoxShowAllEntity.CheckedChanged += new System.EventHandler(this.CheckBoxShowAllEntity_CheckedChanged);
            // 
            // MultiRadioButtonSetItem
            // 
            this.MultiRadioButtonSetItem.AutoTopMargin = false;
            this.MultiRadioButtonSetItem.BindingEntity = null;
            this.MultiRadioButtonSetItem.ClientProcess = null;
            this.MultiRadioButtonSetItem.Enabled = false;
            this.FlowLayoutPanel.SetFlowBreak(this.MultiRadioButtonSetItem, true);
            this.MultiRadioButtonSetItem.GroupBoxVisible = true;
            this.MultiRadioButtonSetItem.ItemList.Add(new TORMETO.Controls.TormetoMultiRadioButton.Item("0", "補助科目名", 0, ""));
            this.MultiRadioButtonSetItem.ItemList.Add(new TORMETO.Controls.TormetoMultiRadioButton.Item("0", "住所", 0, ""));
            this.MultiRadioButtonSetItem.ItemList.Add(new TORMETO.Controls.TormetoMultiRadioButton.Item("0", "電話番号", 0, ""));
            this.MultiRadioButtonSetItem.ItemList.Add(new TORMETO.Controls.TormetoMultiRadioButton.Item("0", "FAX", 0, ""));
            this.MultiRadioButtonSetItem.Location = new System.Drawing.Point(0, 20);
            this.MultiRadioButtonSetItem.MaxLabelLength = 18;
            this.MultiRadioButtonSetItem.Name = "MultiRadioButtonSetItem";
            this.MultiRadioButtonSetItem.Size = new System.Drawing.Size(270, 46);
            this.MultiRadioButtonSetItem.TabIndex = 1;
            this.MultiRadioButtonSetItem.TargetProperty = null;
            this.MultiRadioButtonSetItem.Text = "設定する項目(&I)";
            this.MultiRadioButtonSetItem.Visible = false;
            this.MultiRadioButtonSetItem.XMargin = 12;
            this.MultiRadioButtonSetItem.YMargin = 6;
            this.MultiRadioButtonSetItem.SelectedValueChanged += new System.EventHandler(this.MultiRadioButtonSetItem_SelectedValueChanged);
            // 
            // LabeledComboBoxFilter
            // 
            this.LabeledComboBoxFilter.ClientProcess = null;
            this.LabeledComboBoxFilter.DropDownWidth = 216;
            this.FlowLayoutPanel.SetFlowBreak(this.LabeledComboBoxFilter, true);
            this.LabeledComboBoxFilter.LabelText = "摘要属性(&A)";
            this.LabeledComboBoxFilter.Location = new System.Drawing.Point(0, 66);
            this.LabeledComboBoxFilter.MaxLabelLength = 13;
            this.LabeledComboBoxFilter.MaxTextLength = 36;
            this.LabeledComboBoxFilter.Name = "LabeledComboBoxFilter";
            this.LabeledComboBoxFilter.SelectedIndex = -1;
            this.LabeledComboBoxFilter.SelectedItem = null;
            this.LabeledComboBoxFilter.SelectedText = "";
            this.LabeledComboBoxFilter.SelectedValue = null;
            this.LabeledComboBoxFilter.Size = new System.Drawing.Size(294, 20);
            this.LabeledComboBoxFilter.TabIndex = 2;
            this.LabeledComboBoxFilter.SelectedIndexChanged += new System.EventHandler(this.LabeledComboBoxRemAtt_SelectedIndexChanged);
            // 
            // CheckBoxContainPartly
            // 
            this.CheckBoxContainPartly.Anchor = (System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left));
            this.CheckBoxContainPartly.Location = new System.Drawing.Point(12, 314);
            this.CheckBoxContainPartly.Margin = new System.Windows.Forms.Padding(3, 0, 168, 0);
            this.CheckBoxContainPartly.MaxTextLength = 35;
            this.CheckBoxContainPartly.Name = "CheckBoxContainPartly";
            this.CheckBoxContainPartly.Size = new System.Drawing.Size(210, 20);
            this.CheckBoxContainPartly.TabIndex = 3;
            this.CheckBoxContainPartly.Text = "検索結果に部分一致を含める(&M)";
            this.CheckBoxContainPartly.UseVisualStyleBackColor = true;
            this.CheckBoxContainPartly.CheckedChanged += new System.EventHandler(this.CheckBoxFindByFiltering_CheckedChanged);
            // 
            // AccRefDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ButtonAutoLayout = false;
            this.ClientSize = new System.Drawing.Size(402, 380);
            this.Controls.Add(this.CheckBoxContainPartly);
            this.Controls.Add(this.ListView);
            this.Controls.Add(this.ToolStrip);
            this.Controls.Add(this.FlowLayoutPanel);
            this.FontSizeLimited = false;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Sizable;
            this.HelpVisible = false;
            this.MinimumSize = new System.Drawing.Size(410, 380);
            this.Name = "AccRefDialog";
            this.ShowIcon = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.StatusBarVisible = false;
            this.Text = "参照ウィンドウ";
            this.Controls.SetChildIndex(this.FlowLayoutPanel, 0);
            this.Controls.SetChildIndex(this.ToolStrip, 0);
            this.Controls.SetChildIndex(this.ListView, 0);
            this.Controls.SetChildIndex(this.ButtonOK, 0);
            this.Controls.SetChildIndex(this.ButtonCancel, 0);
            this.Controls.SetChildIndex(this.ButtonHelp, 0);
            this.Controls.SetChildIndex(this.CheckBoxContainPartly, 0);
            this.ToolStrip.ResumeLayout(false);
            this.ToolStrip.PerformLayout();
            this.FlowLayoutPanel.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        /// <summary>オフセットした高さ</summary>
        private int m_OffsetHeight;

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.ToolStrip ToolStrip;
        private System.Windows.Forms.ToolStripDropDownButton ToolStripDropDownButtonSortOrder;
        private TORMETO.Controls.TormetoToolStripTextBox FindToolStripTextBox;
        /// <summary>
        /// Column headers carry their RefColumn in Tag, and rows carry their entity (null for the
        /// unspecified row); most methods cast these Tags back.
        /// </summary>
        private TORMETO.Controls.TormetoListView ListView;
        private TORMETO.Controls.TormetoFlowLayoutPanel FlowLayoutPanel;
        private TORMETO.Controls.TormetoCheckBox CheckBoxShowAllEntity;
        private TORMETO.Controls.TormetoMultiRadioButton MultiRadioButtonSetItem;
        private TORMETO.Controls.TormetoLabeledComboBox LabeledComboBoxFilter;
        private TORMETO.Controls.TormetoCheckBox CheckBoxContainPartly;
    }
}
