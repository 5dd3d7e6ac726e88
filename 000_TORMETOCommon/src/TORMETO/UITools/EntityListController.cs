/*
 * Keeps a master list window in step with an input form: it holds every loaded entity, the current
 * search result and the rows now shown, builds ListView rows from the visible columns, and sorts,
 * filters and searches over them. The form's commands arrive through the base class overrides.
 * New, ShowDetail, SearchCodeRequest and neighbour moves hand an entity to the input controller,
 * and its Saved and Erased events come back to patch the three lists in place without reloading.
 * Each row keeps its entity in Tag, and matching goes through the input controller's
 * EqualEntityKeys, so InputController must be set before those paths run.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using TORMETO.BaseFramework;

namespace TORMETO.UITools
{
    /// <summary>
    /// マスター登録の一覧のフォームを操作するコントローラ。エンティティの一覧（Entities）と検索結果（SearchedEntities）を持ち、
    /// 一覧の列（ListItems）で表示・並べ替えをして、入力コントローラ（InputController）の入力フォームを開きます。
    /// 入力フォームで保存・削除されると一覧を更新します。
    /// </summary>
    /// <typeparam name="T">エンティティの型</typeparam>
    public abstract class EntityListController<T> : EntityListControllerCore where T : BusinessEntityBase, new()
    {
        private EntityInputController<T> m_InputController;
        private ClientProcessInfo m_ClientInfo;
        /// <summary>
        /// True while the rows come from SearchedEntities rather than a view filter.
        /// ShowSearchResult sets it and ShowFilterResult clears it, and sorting and updates check
        /// it to decide whether SearchedEntities must change too.
        /// </summary>
        private bool m_ShowingSearchResult;

        protected EntityListController(EntityListForm listForm)
        {
            this.ListForm = listForm;
            // The form and controller point at each other; the form forwards its commands and
            // column clicks through Controller.
            listForm.Controller = this;
            this.ListItems = new ListItemCollection<T>();
            this.Entities = new List<T>();
            this.SearchedEntities = new List<T>();
        }

        #region プロパティ

        /// <summary>一覧のフォーム</summary>
        protected EntityListForm ListForm { get; private set; }

        /// <summary>一覧の列</summary>
        protected ListItemCollection<T> ListItems { get; private set; }

        /// <summary>すべてのエンティティ</summary>
        protected List<T> Entities { get; set; }

        /// <summary>検索（絞り込み）の結果</summary>
        protected List<T> SearchedEntities { get; set; }

        /// <summary>クライアントの情報（入力コントローラにも渡します）</summary>
        public ClientProcessInfo ClientInfo
        {
            get { return m_ClientInfo; }
            set
            {
                m_ClientInfo = value;
                // The value also goes to an input controller that is already attached, and one
                // attached later picks it up in the InputController setter, so the two properties
                // can be set in either order.
                if (m_InputController != null)
                {
                    m_InputController.ClientInfo = value;
                }
            }
        }

        /// <summary>入力コントローラ</summary>
        public EntityInputController<T> InputController
        {
            get { return m_InputController; }
            set
            {
                m_InputController = value;
                // Null only detaches; nothing is wired and the old field value is simply replaced.
                if (value == null)
                {
                    return;
                }
                // Owner makes the input form belong to the list form. The save, erase and
                // neighbour hooks are then routed back into this controller so that edits on the
                // input form update the list.
                value.Owner = this.ListForm;
                if (m_ClientInfo != null)
                {
                    value.ClientInfo = m_ClientInfo;
                }
                value.Saved += this.InputController_Saved;
                value.Erased += this.InputController_Erased;
                value.NeighborRequested = this.MoveNeighborBy;
            }
        }

        #endregion

        #region 派生クラスが実装する処理

        /// <summary>検索の条件を指定させます。検索するなら true。</summary>
        protected abstract bool ShowSearchDialog();

        /// <summary>指定された条件で検索し、結果を表示します。</summary>
        protected abstract void FindEntitiesBySearch();

        /// <summary>コードでエンティティを探します。見つからなければ entity は null。取得に失敗したら false。</summary>
        protected abstract bool FindEntityByCode(string code, out T entity);

        /// <summary>表示パターンで絞り込みます。</summary>
        protected virtual void FindEntities(ViewFilter<T> viewFilter)
        {
            // The default narrowing applies the filter to all Entities and stores the outcome as
            // the search result; ShowAll calls it before showing the same filter.
            this.SearchedEntities = viewFilter.Filter(this.Entities);
        }

        /// <summary>関連するエンティティ（マスター）を取得し直します。</summary>
        protected virtual void LoadRelativeEntities()
        {
        }

        #endregion

        #region 表示

        /// <summary>既定の表示パターン（すべて）を選びます。</summary>
        protected void SetupDefaultViewPattern()
        {
            this.ListForm.SetSelectedViewFilter(new ViewFilter<T>("すべて", null));
        }

        /// <summary>表示パターンに合うエンティティを一覧に表示します。</summary>
        protected void ShowFilterResult(ViewFilter<T> viewFilter)
        {
            m_ShowingSearchResult = false;
            this.ShowEntities(viewFilter.Filter(this.Entities));
            this.ListForm.StatusMessage = string.Empty;
        }

        /// <summary>検索の結果を一覧に表示します。</summary>
        protected void ShowSearchResult()
        {
            m_ShowingSearchResult = true;
            this.ShowEntities(this.SearchedEntities);
            // Example: 12 matches put 「検索結果 12 件」 in the status bar, while ShowFilterResult clears
            // the message instead.
            this.ListForm.StatusMessage = string.Format("検索結果 {0} 件", this.SearchedEntities.Count);
        }

        private void ShowEntities(List<T> entities)
        {
            ListView listView = this.ListForm.ListEntities;
            // BeginUpdate suspends redrawing while the rows are rebuilt. EndUpdate sits in finally
            // so drawing resumes even if building a row throws.
            listView.BeginUpdate();
            try
            {
                listView.Items.Clear();
                foreach (T entity in entities)
                {
                    listView.Items.Add(this.CreateListViewItem(entity));
                }
            }
            finally
            {
                listView.EndUpdate();
            }
        }

        private ListViewItem CreateListViewItem(T entity)
        {
            ListViewItem viewItem = null;
            foreach (ListItem<T> item in this.ListItems)
            {
                if (!item.Visible)
                {
                    continue;
                }
                // A null cell value becomes an empty string, so every row has a cell for each
                // visible column.
                string value = item.GetValue(entity) ?? string.Empty;
                // The first visible column becomes the row's main text and each later visible one
                // becomes a sub-item, in the order of ListItems; hidden columns are skipped
                // entirely.
                if (viewItem == null)
                {
                    viewItem = new ListViewItem(value);
                }
                else
                {
                    viewItem.SubItems.Add(value);
                }
            }
            // With no visible column at all, an empty row is still made, so every entity still
            // gets a row.
            viewItem = viewItem ?? new ListViewItem(string.Empty);
            // Tag holds the entity itself. ShownEntities, IndexOfShown and the form's
            // GetListEntity all read rows back through it.
            viewItem.Tag = entity;
            return viewItem;
        }

        /// <summary>いま表示しているエンティティの並び</summary>
        private List<T> ShownEntities()
        {
            var shown = new List<T>();
            foreach (ListViewItem item in this.ListForm.ListEntities.Items)
            {
                shown.Add((T)item.Tag);
            }
            return shown;
        }

        private int IndexOfShown(T entity)
        {
            if (entity == null)
            {
                return -1;
            }
            ListView.ListViewItemCollection items = this.ListForm.ListEntities.Items;
            for (int i = 0; i < items.Count; i++)
            {
                // Rows are matched by key, not by reference, so a freshly saved copy of an entity
                // still finds its row. The result is -1 for null or no match, which
                // UpdateListEntityFocused ignores.
                if (this.InputController.EqualEntityKeys((T)items[i].Tag, entity))
                {
                    return i;
                }
            }
            return -1;
        }

        public override void SortByColumn(int columnIndex)
        {
            ColumnHeader column = this.ListForm.ListEntities.Columns[columnIndex];
            ListItem<T> item = column.Tag as ListItem<T>;
            // Only headers whose Tag is a sortable ListItem react; a click on any other header
            // leaves the list as it is.
            if (item == null || !item.Sortable)
            {
                return;
            }
            int index = this.ListItems.IndexOf(item);
            // Clicking the same ListItem again flips the direction, and any other one starts
            // ascending. Example: with SortIndex 2 ascending, another click on it gives
            // descending, and a click on item 0 then gives SortIndex 0 ascending.
            this.ListItems.Ascending = this.ListItems.SortIndex == index ? !this.ListItems.Ascending : true;
            this.ListItems.SortIndex = index;
            // Entities, and SearchedEntities while a search is showing, are sorted too so a later
            // redisplay keeps the order. The shown rows are re-sorted and redrawn without
            // filtering again.
            this.ListItems.Sort(this.Entities);
            if (m_ShowingSearchResult)
            {
                this.ListItems.Sort(this.SearchedEntities);
            }
            List<T> shown = this.ShownEntities();
            this.ListItems.Sort(shown);
            this.ShowEntities(shown);
            this.ListForm.ListEntities.SetMarking(columnIndex, this.ListItems.Ascending ? SortOrder.Ascending : SortOrder.Descending);
        }

        #endregion

        #region 一覧を開く・更新する

        public override bool PreLoad()
        {
            // Opening shows Entities through the form's selected view filter, and this never stops
            // the form from opening.
            this.ShowFilterResult(this.ListForm.GetSelectedViewFilter<T>());
            return true;
        }

        public override void Refresh()
        {
            // Only related masters are reloaded here and the rows stay as they are; the input form
            // refreshes only when it is showing.
            this.LoadRelativeEntities();
            if (this.InputController != null && this.InputController.Form.Visible)
            {
                this.InputController.Refresh();
            }
        }

        public override void Print()
        {
        }

        public override void Search()
        {
            // A cancelled dialog leaves the current rows untouched.
            if (!this.ShowSearchDialog())
            {
                return;
            }
            this.FindEntitiesBySearch();
        }

        public override void ShowAll()
        {
            // FindEntities resets SearchedEntities from the selected filter. ShowFilterResult then
            // shows that same filter over Entities and leaves search mode.
            this.FindEntities(this.ListForm.GetSelectedViewFilter<T>());
            this.ShowFilterResult(this.ListForm.GetSelectedViewFilter<T>());
        }

        /// <summary>変更されたエンティティで一覧を更新します（なければ加えます）。</summary>
        protected virtual void UpdateChangedListItem(T changedEntity, bool itemFocus)
        {
            if (changedEntity == null)
            {
                return;
            }
            // Entities gains the entity if it is new, while SearchedEntities is only updated in
            // place, so a new entity does not join the search result. The shown rows get it either
            // way.
            this.Replace(this.Entities, changedEntity, true);
            if (m_ShowingSearchResult)
            {
                this.Replace(this.SearchedEntities, changedEntity, false);
            }
            List<T> shown = this.ShownEntities();
            this.Replace(shown, changedEntity, true);
            // Entities and the shown rows are re-sorted by the current sort column so the changed
            // row lands in order. Focusing afterwards goes by key because its position may have
            // moved.
            this.ListItems.Sort(this.Entities);
            this.ListItems.Sort(shown);
            this.ShowEntities(shown);
            if (itemFocus)
            {
                this.ListForm.UpdateListEntityFocused(this.IndexOfShown(changedEntity));
            }
        }

        /// <summary>削除されたエンティティを一覧から除きます。</summary>
        protected virtual void UpdateDeletedListItem(T deletedEntity)
        {
            if (deletedEntity == null)
            {
                return;
            }
            // Removal is by key from all three lists, so the entity leaves the rows, the full list
            // and the search result alike.
            Predicate<T> match = entity => this.InputController.EqualEntityKeys(entity, deletedEntity);
            this.Entities.RemoveAll(match);
            this.SearchedEntities.RemoveAll(match);
            List<T> shown = this.ShownEntities();
            shown.RemoveAll(match);
            this.ShowEntities(shown);
        }

        private void Replace(List<T> entities, T changedEntity, bool addIfMissing)
        {
            // Example: with keys A, B, C and a changed B, index 1 is overwritten. A new D is
            // appended only when addIfMissing is true.
            int index = entities.FindIndex(entity => this.InputController.EqualEntityKeys(entity, changedEntity));
            if (index >= 0)
            {
                entities[index] = changedEntity;
            }
            else if (addIfMissing)
            {
                entities.Add(changedEntity);
            }
        }

        /// <summary>入力フォームで保存されたとき、一覧を更新します。</summary>
        protected virtual void InputController_Saved(object sender, EventArgs e)
        {
            // The entity just saved is merged into the lists and its row is selected and focused.
            this.UpdateChangedListItem(this.InputController.ModifiedEntity, true);
        }

        private void InputController_Erased(object sender, EventArgs e)
        {
            this.UpdateDeletedListItem(this.InputController.ModifiedEntity);
        }

        #endregion

        #region 入力フォームを開く

        public override void New()
        {
            // ConfirmDiscard lets the input form keep unsaved edits, and false stops here. The
            // null argument means no code is passed to the new entry.
            if (!this.InputController.ConfirmDiscard())
            {
                return;
            }
            this.InputController.ActiveInputFormNew(null);
        }

        public override void ShowDetail()
        {
            // With no selection the index is -1, GetListEntity returns null, and nothing opens.
            T entity = this.ListForm.GetListEntity<T>(this.FocusedIndex());
            if (entity == null || !this.InputController.ConfirmDiscard())
            {
                return;
            }
            this.ShowEntityInputFormCore(entity);
        }

        /// <summary>エンティティを参照の状態で入力フォームに表示します。</summary>
        protected virtual void ShowEntityInputFormCore(T targetEntity)
        {
            this.InputController.SelectedEntity = targetEntity;
            this.InputController.ActiveInputForm();
        }

        private int FocusedIndex()
        {
            ListView listView = this.ListForm.ListEntities;
            // The focused row wins only if it is also selected. Otherwise the first selected index
            // is used, and -1 means nothing is selected.
            if (listView.FocusedItem != null && listView.FocusedItem.Selected)
            {
                return listView.FocusedItem.Index;
            }
            return listView.SelectedIndices.Count > 0 ? listView.SelectedIndices[0] : -1;
        }

        /// <summary>入力フォームで表示中のエンティティの前後（offset）へ移動します。</summary>
        private bool MoveNeighborBy(int offset)
        {
            // The position comes from the key of the entity on the input form, and the list
            // selection is used if that row is not shown. Example: current 3 with offset -1 opens
            // row 2; at row 0, offset -1 gives -1, GetListEntity returns null and false comes
            // back.
            int current = this.IndexOfShown(this.InputController.SelectedEntity);
            if (current < 0)
            {
                current = this.FocusedIndex();
            }
            if (current < 0)
            {
                return false;
            }
            return this.MoveNeighbor(current + offset);
        }

        /// <summary>一覧の targetIndex 番目のエンティティを入力フォームに表示します。</summary>
        protected virtual bool MoveNeighbor(int targetIndex)
        {
            T entity = this.ListForm.GetListEntity<T>(targetIndex);
            if (entity == null)
            {
                return false;
            }
            // The row is selected before opening so the list selection matches what the input form
            // shows.
            this.ListForm.UpdateListEntityFocused(targetIndex);
            this.InputController.SelectedEntity = entity;
            this.InputController.ActiveInputForm();
            return true;
        }

        public override void SearchCodeRequest(string code)
        {
            if (string.IsNullOrEmpty(code) || !this.InputController.ConfirmDiscard())
            {
                return;
            }
            T entity;
            // False means the lookup failed, so nothing opens. True with a null entity means the
            // code is unused, and a new entry opens with that code.
            if (!this.FindEntityByCode(code, out entity))
            {
                return;
            }
            if (entity == null)
            {
                this.InputController.ActiveInputFormNew(code);
                return;
            }
            // A found entity is selected in the list if it is shown, then opened; if it is not
            // shown, IndexOfShown gives -1 and selecting is skipped.
            this.ListForm.UpdateListEntityFocused(this.IndexOfShown(entity));
            this.ShowEntityInputFormCore(entity);
        }

        #endregion

        #region 削除・閉じる

        public override void Delete()
        {
            // Targets are collected before any change, because each removal rebuilds the rows and
            // drops the selection.
            List<T> targets = new List<T>();
            foreach (int index in this.ListForm.ListEntities.SelectedIndices)
            {
                targets.Add(this.ListForm.GetListEntity<T>(index));
            }
            if (targets.Count == 0)
            {
                return;
            }
            // The dialog caption comes from ClientInfo when it is set, otherwise from the form's
            // title.
            string caption = this.ClientInfo != null ? this.ClientInfo.Caption : this.ListForm.Text;
            string message = targets.Count == 1 ? "選択したデータを削除しますか？" : string.Format("選択した {0} 件のデータを削除しますか？", targets.Count);
            if (!TormetoMessageBox.ShowQuestion(this.ListForm, message, caption, false))
            {
                return;
            }
            // 入力フォームが別のデータをロックしていれば、先に閉じてロックを解除する
            if (this.InputController.Form.Visible)
            {
                if (!this.InputController.ConfirmDiscard())
                {
                    return;
                }
                this.InputController.Form.Hide();
            }
            // Each target is erased in turn and removed from the lists at once. The first failed
            // erase stops the loop, leaving earlier ones removed and the rest untouched.
            foreach (T target in targets)
            {
                if (!this.InputController.EraseEntity(target))
                {
                    break;
                }
                this.UpdateDeletedListItem(target);
            }
        }

        public override bool CanClose()
        {
            // With no input controller, or a hidden input form, there is nothing to confirm.
            // Otherwise the form is hidden after confirmation so the list can close.
            if (this.InputController == null || !this.InputController.Form.Visible)
            {
                return true;
            }
            if (!this.InputController.ConfirmDiscard())
            {
                return false;
            }
            this.InputController.Form.Hide();
            return true;
        }

        #endregion
    }
}
