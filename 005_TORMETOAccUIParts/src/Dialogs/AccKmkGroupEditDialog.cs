/*
 * Shows a two-list editor for an account-item group: items in the group sit in ListViewTarget, and
 * all other entries of KmkList sit in ListViewBase. OnLoad fills both lists from KmkGroup and
 * KmkList, so callers must set KmkGroup and fill KmkList before the dialog is shown. Items move
 * between the lists through the Add/Remove buttons or drag and drop, and both routes end in
 * AddKmkGroup or RemoveKmkGroup. Every editing action first calls StateControl, which switches a
 * NonLock header state to Updateable. Pressing OK validates the name and the target list, and
 * m_CheckData carries that result into OnClosing so that a failed check keeps the dialog open.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using TORMETO.BaseFramework;
using TORMETO.Acc.BusinessEntity;
using TORMETO.Acc.ClCommon;
using TORMETO.Controls;
using TORMETO.UITools;

namespace TORMETO.Acc.UIParts.Dialogs {
    /// <summary>
    /// 科目グループ編集ダイアログ
    /// </summary>
    internal partial class AccKmkGroupEditDialog : TormetoDialog {

        /// <summary>
        /// Set by ClickOkButton to the validation result; OnClosing reads it to decide whether to
        /// cancel the close, then resets it to true.
        /// </summary>
        private bool m_CheckData = true;                                        // データチェックのフラグ
        /// <summary>
        /// Token for the drag in progress: each ItemDrag creates a new Guid and embeds it in the
        /// DropItem, DragEnter accepts only data carrying the same Guid, and DragDrop resets it to
        /// Guid.Empty.
        /// </summary>
        private Guid m_DraggingItemGuid = Guid.Empty;                           // ドラッグデータのキー

        /// <summary>
        /// ダイアログクラスのコンストラクタ
        /// </summary>
        public AccKmkGroupEditDialog() {
            // Designer controls must exist before anything else touches them.
            InitializeComponent();

            // The list is created empty here and only its contents can be changed from outside;
            // callers add entries before the dialog loads, because InitializeDialog reads it.
            KmkList = new List<BEKmk>();
        }
        #region 公開プロパティ
        /// <summary>基本科目グループ</summary>
        public BEKmkGroup KmkGroup { get; set; }
        /// <summary>基本科目一覧</summary>
        public List<BEKmk> KmkList { get; private set; }
        /// <summary>画面状態を取得または設定</summary>
        public LabelStateType State {
            // The header label holds the dialog state, so StateControl and callers share one
            // value.
            get { return HeaderLabel.State; }
            set { HeaderLabel.State = value; }
        }
        /// <summary>処理対象データ</summary>
        /// <remarks>未設定時ローカルデータ</remarks>
        [Browsable(false)]
        public DatabaseCollationType DatabaseCollationType { get; set; }
        #endregion

        #region 画面の制御

        /// <summary>
        /// コントロールの有効無効
        /// </summary>
        /// <param name="enabled">有効導無効</param>
        private void SetControlsEnabled(bool enabled) {
            // Turns every editing control on or off at once; StateControl uses it with false to
            // leave the dialog read-only.
            LabeledTextBoxName.Enabled = enabled;
            ButtonAdd.Enabled = enabled;
            ButtonRemove.Enabled = enabled;
            ButtonUp.Enabled = enabled;
            ButtonDown.Enabled = enabled;
            ListViewTarget.Enabled = enabled;
            ListViewBase.Enabled = enabled;
        }

        /// <summary>
        /// ボタンの状態変更
        /// </summary>
        private void ChangeBottonState() {
            // Remove needs at least one selected item in the target list, and Add needs one in the
            // base list; Up/Down are left to ListViewTarget_SelectedIndexChanged.
            if (this.ListViewTarget.Items.Count == 0 || this.ListViewTarget.SelectedItems.Count == 0) {
                this.ButtonRemove.Enabled = false;
            } else {
                this.ButtonRemove.Enabled = true;
            }
            if (this.ListViewBase.Items.Count == 0 || this.ListViewBase.SelectedItems.Count == 0) {
                this.ButtonAdd.Enabled = false;
            } else {
                this.ButtonAdd.Enabled = true;
            }
        }

        /// <summary>
        /// マスタロック処理
        /// </summary>
        /// <remarks>
        /// 不要処理
        /// </remarks>
        /// <returns>処理成功時 true、ロック失敗時 false</returns>
        private bool LockMaster() {

            // Returns true without doing any work, so StateControl always takes its success
            // branch.
            return true;
        }

        /// <summary>
        /// マスタロック解除処理
        /// </summary>
        /// <remarks>
        /// 不要処理
        /// </remarks>
        /// <returns>処理成功時 true、ロック解除失敗時 false</returns>
        private bool UnLockMaster() {

            // Returns true without doing any work.
            return true;
        }

        /// <summary>
        /// ロック処理
        /// </summary>
        /// <returns>true:ロック成功、false：ロック失敗</returns>
        private bool StateControl() {

            // Acts only while the header state is NonLock; in any other state it returns true and
            // changes nothing, so the first edit moves the state to Updateable and later edits
            // pass straight through.
            bool result = true;
            if (this.HeaderLabel.State == LabelStateType.NonLock) {
                result = LockMaster();
                if (result) {
                    this.HeaderLabel.State = LabelStateType.Updateable;
                } else {
                    // If locking fails, the dialog becomes view-only: editing is disabled, OK is
                    // hidden, and Cancel is relabelled to close.
                    this.SetControlsEnabled(false);
                    this.ButtonOK.Visible = false;
                    this.ButtonOK.Enabled = false;
                    this.ButtonCancel.Text = "閉じる";
                }
            }
            return result;
        }

        #endregion

        #region ダイアログ制御

        /// <summary>
        /// ダイアログが表示される前に発生します。
        /// </summary>
        /// <param name="e">イベントデータを格納している EventArgs</param>
        protected override void OnLoad(EventArgs e) {

            // Fills the lists before the base Load logic and the Load event run.
            InitializeDialog();

            base.OnLoad(e);
        }

        /// <summary>
        /// ダイアログが閉じられる前に発生します。
        /// </summary>
        /// <param name="e">イベントデータを格納している CancelEventArgs</param>
        protected override void OnClosing(CancelEventArgs e) {

            // A false flag means the last OK press failed validation, so this close is cancelled;
            // resetting the flag lets the next close (for example Cancel) proceed.
            if (!m_CheckData) {
                e.Cancel = true;
                m_CheckData = true;
            }

            base.OnClosing(e);

        }

        /// <summary>
        /// フォーム上の[取消]ボタンが押下された時に反応するイベントハンドラです。
        /// </summary>
        protected override void ClickCancelButton() {
            
            // Clears any leftover failed-validation flag so cancelling always closes.
            m_CheckData = true;

            base.ClickCancelButton();
        }

        /// <summary>
        /// フォーム上の[ＯＫ]ボタンが押下された時に反応するイベントハンドラです。
        /// </summary>
        protected override void ClickOkButton() {

            // The result must be stored before the base handler runs, because OnClosing reads it
            // while the form closes.
            m_CheckData = CheckSetting();
            
            base.ClickOkButton();
        }

        /// <summary>
        /// 画面項目の初期化
        /// </summary>
        private void InitializeDialog() {
            
            // Both lists are cleared so that repeated loads do not duplicate rows.
            ListViewTarget.Items.Clear();
            ListViewBase.Items.Clear();

            // 対象科目グループ
            if (KmkGroup != null) {

                // When KmkGroup is null (a new group), the name and target list stay empty, and
                // every KmkList entry goes to the base list.
                this.LabeledTextBoxName.Text = KmkGroup.Name;

                // Target rows follow the order of KmkIdList; ids with no matching entry in KmkList
                // are skipped, and each row keeps its BEKmk in Tag for later moves.
                KmkGroup.KmkIdList.ForEach(
                    kmkId => {

                        BEKmk kmkGroup = KmkList.Find(target => target.Id == kmkId);
                        if (kmkGroup != null) {
                            ListViewItem item = new ListViewItem(new string[] { kmkGroup.Code, kmkGroup.Name });
                            item.Tag = kmkGroup;
                            this.ListViewTarget.Items.Add(item);
                        }
                    });
                // Column 0 is the code column, which gets the ascending marking.
                this.ListViewTarget.SetMarking(0, SortOrder.Ascending);
            }

            // 基本科目グループ
            if (KmkList != null) {

                KmkList.ForEach(
                    kmk => {

                        // Entries whose Id is already in the group are left out, so each BEKmk
                        // appears in only one of the two lists.
                        bool exists = KmkGroup != null && KmkGroup.KmkIdList.Exists(target => target == kmk.Id);
                        if (exists) {
                            return;
                        }
                        
                        ListViewItem item = new ListViewItem(
                                new string[] {kmk.Code, kmk.Name});
                        item.Tag = kmk;
                        this.ListViewBase.Items.Add(item);
                });
                this.ListViewBase.SetMarking(0, SortOrder.Ascending);
            }
        }

        /// <summary>
        /// 設定内容のチェック
        /// </summary>
        /// <returns>入力チェック結果</returns>
        private bool CheckSetting() {

            // Empty or null names are rejected; because TrimEndMode is set, a name of only
            // trailing spaces is also rejected.
            if (string.IsNullOrEmpty(this.LabeledTextBoxName.Text) || this.LabeledTextBoxName.Text.Length <= 0) {

                TormetoMessageBox.Show(this, "グループ名を入力してください。",
                    "科目グループ編集", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return false;
            }

            // A group must contain at least one item.
            if (this.ListViewTarget.Items.Count == 0) {

                TormetoMessageBox.Show(this, "集計対象科目を１つ以上選択してください。",
                    "科目グループ編集", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return false;
            }

            return true;
        }

        /// <summary>
        /// 科目グループへ科目を追加処理を行います。
        /// </summary>
        /// <param name="addItems">処理対象</param>
        private void AddKmkGroup(ListView.SelectedListViewItemCollection addItems) {
            
            // Collects the new row positions in the target list so the moved rows can be selected
            // afterwards.
            List<int> indecies = new List<int>();

            foreach (ListViewItem item in addItems) {

                // Rows whose Tag is not a BEKmk are skipped and stay in the base list.
                BEKmk kmk = item.Tag as BEKmk;

                if (kmk != null) {
                    var newItem = new ListViewItem(new string[] { kmk.Code, kmk.Name });
                    newItem.Tag = kmk;
                    var addedItem = this.ListViewTarget.Items.Add(newItem);
                    indecies.Add(addedItem.Index);
                    // Removing from the list that owns the selected collection also removes the
                    // row from that collection while the loop is reading it.
                    this.ListViewBase.Items.Remove(item);
                }
            }
            // Only the rows that were just moved end up selected, and focus passes to the target
            // list.
            this.ListViewTarget.SelectedIndices.Clear();
            indecies.ForEach(index => {
                this.ListViewTarget.SelectedIndices.Add(index);
            });

            this.ListViewTarget.Focus();
            // The first moved row gets the focus rectangle.
            this.ListViewTarget.Items[indecies[0]].Focused = true;
        }

        /// <summary>
        /// 除外処理を行います。
        /// </summary>
        /// <param name="removeItems">処理対象</param>
        private void RemoveKmkGroup(ListView.SelectedListViewItemCollection removeItems) {

            // Mirror image of AddKmkGroup: rows go from the target list back to the base list, and
            // the moved rows end up selected there.
            List<int> indecies = new List<int>();
            foreach (ListViewItem item in removeItems) {

                BEKmk kmk = item.Tag as BEKmk;

                if (kmk != null) {
                    // The row is taken out of the target list before Add is called, because a
                    // ListViewItem can belong to only one ListView at a time.
                    this.ListViewTarget.Items.Remove(item);
                    var newItem = new ListViewItem(new string[] { kmk.Code, kmk.Name });
                    newItem.Tag = kmk;
                    var addedItem = this.ListViewBase.Items.Add(item);
                    indecies.Add(addedItem.Index);
                }
            }
            // Only the moved rows end up selected, and focus passes to the base list.
            this.ListViewBase.SelectedIndices.Clear();
            indecies.ForEach(index => {
                this.ListViewBase.SelectedIndices.Add(index);
            });

            this.ListViewBase.Focus();
            this.ListViewBase.Items[indecies[0]].Focused = true;
        }
        #endregion

        #region イベント処理
        /// <summary>
        /// 追加ボタンクリック
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ButtonAdd_Click(object sender, EventArgs e) {

            // Each editing action goes through StateControl first; if it returns false the edit is
            // not performed.
            if (!StateControl()) {
                return;
            }

            AddKmkGroup(this.ListViewBase.SelectedItems);

            // Add/Remove enablement is recomputed from the new selections after the move.
            ChangeBottonState();
        }

        /// <summary>
        /// 除外ボタンクリック
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ButtonRemove_Click(object sender, EventArgs e) {

            if (!StateControl()) {
                return;
            }

            RemoveKmkGroup(this.ListViewTarget.SelectedItems);

            ChangeBottonState();
        }

        /// <summary>
        /// 上へボタンクリック
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ButtonUp_Click(object sender, EventArgs e) {

            if (!StateControl()) {
                return;
            }

            // Nothing moves if the list is empty or the first selected row is already at the top.
            if (this.ListViewTarget.Items.Count == 0 || this.ListViewTarget.SelectedIndices[0] == 0) {
                return;
            }
            // 選択項目を上へ移動する（複数選択も考慮）
            int iInsertIndex = this.ListViewTarget.SelectedIndices[0] - 1;

            // Selected items are copied to an array first, because removing them from the list
            // also empties SelectedItems.
            ListViewItem[] items = new ListViewItem[this.ListViewTarget.SelectedItems.Count];
            this.ListViewTarget.SelectedItems.CopyTo(items, 0);

            // Items are re-inserted one after another from one row above the first selected row.
            // Example: A,B,C,D with C selected gives insert index 1; removal leaves A,B,D;
            // inserting gives A,C,B,D.
            foreach (ListViewItem item in items) {
                this.ListViewTarget.Items.Remove(item);
            }

            this.ListViewTarget.SelectedIndices.Clear();
            foreach (ListViewItem item in items) {
                this.ListViewTarget.Items.Insert(iInsertIndex, item);
                item.Selected = true;
                iInsertIndex++;
            }

            items[0].Focused = true;
        }

        /// <summary>
        /// 下へボタンクリック
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ButtonDown_Click(object sender, EventArgs e) {

            // Each editing action goes through StateControl first.
            if (!StateControl()) {
                return;
            }

            // Nothing moves if the list is empty or the last selected row is already at the
            // bottom.
            if (this.ListViewTarget.Items.Count == 0 || 
                this.ListViewTarget.SelectedIndices[this.ListViewTarget.SelectedIndices.Count-1] == 
                this.ListViewTarget.Items.Count - 1) {
                return;
            }
            // 選択項目を下へ移動する（複数選択も考慮）
            int iInsertIndex = this.ListViewTarget.SelectedIndices[0] + 1;

            // Items are copied out before removal for the same reason as in ButtonUp_Click.
            ListViewItem[] items = new ListViewItem[this.ListViewTarget.SelectedItems.Count];
            this.ListViewTarget.SelectedItems.CopyTo(items, 0);

            // After removal, insertion starts one past the first selected row's old index.
            // Example: A,B,C,D with B selected gives index 2; removal leaves A,C,D; inserting
            // gives A,C,B,D.
            foreach (ListViewItem item in items) {
                this.ListViewTarget.Items.Remove(item);
            }

            this.ListViewTarget.SelectedIndices.Clear();
            foreach (ListViewItem item in items) {
                this.ListViewTarget.Items.Insert(iInsertIndex, item);
                item.Selected = true;
                iInsertIndex++;
            }

            items[0].Focused = true;
        }

        private void LabeledTextBoxName_Enter(object sender, EventArgs e) {

            // Entering the name box counts as starting an edit, so the state moves to Updateable
            // just as with the buttons.
            StateControl();
        }

        private void ListViewBase_SelectedIndexChanged(object sender, EventArgs e) {

            // Add is enabled whenever the base list has a selection.
            if (ListViewBase.SelectedIndices.Count > 0) {
                ButtonAdd.Enabled = true;
            } else {
                ButtonAdd.Enabled = false;
            }
        }

        private void ListViewTarget_SelectedIndexChanged(object sender, EventArgs e) {

            // Up/Down are enabled only when some, but not all, rows are selected. Example: with 3
            // rows and 3 selected, they are disabled because moving the whole list changes
            // nothing.
            if (ListViewTarget.SelectedIndices.Count > 0) {
                ButtonRemove.Enabled = true;
                if (ListViewTarget.SelectedIndices.Count < ListViewTarget.Items.Count) {
                    ButtonUp.Enabled = true;
                    ButtonDown.Enabled = true;
                } else {
                    ButtonUp.Enabled = false;
                    ButtonDown.Enabled = false;
                }
            } else {
                ButtonRemove.Enabled = false;
                ButtonUp.Enabled = false;
                ButtonDown.Enabled = false;
            }
        }
        #endregion

        #region ドラッグドロップ

        /// <summary>
        /// 基本科目グループのドラッグ処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ListViewBase_ItemDrag(object sender, ItemDragEventArgs e) {

            ((ListViewItem)e.Item).Selected = true;
            // The dragged row is selected first, so the DropItem's SelectedItems includes it even
            // if the drag began on an unselected row.
            this.ListViewBase.Focus();

            m_DraggingItemGuid = Guid.NewGuid();

            DropItem dragItem = new DropItem(m_DraggingItemGuid, ListViewBase.SelectedItems,
                DropDirection.BaseListView);

            // The DropItem carries the live selection collection of the source list, so the drop
            // handler moves whatever is selected when the drop happens.
            this.ListViewBase.DoDragDrop(dragItem, DragDropEffects.Move);
        }

        /// <summary>
        /// 基本科目グループのドラッグ時処理（移動許可）
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ListViewBase_DragEnter(object sender, DragEventArgs e) {

            // The base list accepts only drags from this dialog's current drag (matching Guid)
            // that began in the target list; all other data shows the no-drop cursor.
            bool enabled = false;
            if (e.Data.GetDataPresent(typeof(DropItem))) {

                DropItem dragItem = (DropItem)e.Data.GetData(typeof(DropItem));

                enabled = dragItem.Guid == m_DraggingItemGuid
                    && dragItem.DropDirection == DropDirection.TargetListView;
            }

            if (enabled) {
                e.Effect = DragDropEffects.Move;
            } else {
                e.Effect = DragDropEffects.None;
            }
        }

        /// <summary>
        /// 基本科目グループのドロップ処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ListViewBase_DragDrop(object sender, DragEventArgs e) {

            DropItem dragItem = (DropItem)e.Data.GetData(typeof(DropItem));

            ListView.SelectedListViewItemCollection listViewItem = dragItem.Data as
                ListView.SelectedListViewItemCollection;

            if (listViewItem != null) {
                // Dropping target-list rows on the base list removes them from the group.
                this.RemoveKmkGroup(listViewItem);
            }
            
            e.Effect = DragDropEffects.None;
            
            // Clearing the token makes any later DragEnter with this DropItem's Guid fail the
            // check.
            m_DraggingItemGuid = Guid.Empty;
        }

        /// <summary>
        /// 科目グループのドラッグ処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ListViewTarget_ItemDrag(object sender, ItemDragEventArgs e) {
            
            ((ListViewItem)e.Item).Selected = true;
            this.ListViewTarget.Focus();

            // A new token for this drag; DropDirection.TargetListView is what
            // ListViewBase_DragEnter checks for.
            m_DraggingItemGuid = Guid.NewGuid();

            DropItem dragItem = new DropItem(m_DraggingItemGuid, ListViewTarget.SelectedItems,
                DropDirection.TargetListView);

            this.ListViewBase.DoDragDrop(dragItem, DragDropEffects.Move);
        }

        /// <summary>
        /// 科目グループのドラッグ時処理（移動許可）
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ListViewTarget_DragEnter(object sender, DragEventArgs e) {

            // The target list accepts only this dialog's current drag when it began in the base
            // list.
            bool enabled = false;
            if (e.Data.GetDataPresent(typeof(DropItem))) {

                DropItem dragItem = (DropItem)e.Data.GetData(typeof(DropItem));

                enabled = dragItem.Guid == m_DraggingItemGuid 
                    && dragItem.DropDirection == DropDirection.BaseListView;
            }

            if (enabled) {
                e.Effect = DragDropEffects.Move;
            } else {
                e.Effect = DragDropEffects.None;
            }
        }

        /// <summary>
        /// 科目グループのドロップ処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ListViewTarget_DragDrop(object sender, DragEventArgs e) {
            DropItem dragItem = (DropItem)e.Data.GetData(typeof(DropItem));

            ListView.SelectedListViewItemCollection listViewItem = dragItem.Data as
                ListView.SelectedListViewItemCollection;

            if (listViewItem != null) {
                // Dropping base-list rows on the target list adds them to the group.
                this.AddKmkGroup(listViewItem);
            }
            
            e.Effect = DragDropEffects.None;

            // Ends the drag by clearing the token, as in ListViewBase_DragDrop.
            m_DraggingItemGuid = Guid.Empty;
        }
        #endregion
    }
}
