/*
 * A Windows Forms dialog where the user assigns items to up to ten numbered reserve slots by
 * moving them between a left list of base items and a right list of reserved items, one slot at a
 * time as chosen in a combo box. OnCreateControl builds the slot list from ReserveKmkHojoList,
 * selects the first slot, then calls the virtual InitializeLayout and InitializeListViewItem hooks
 * that derived dialogs use to fill both lists. Buttons and drag-and-drop move the selected items
 * through MoveListViewItem, and ChangeBottonState recomputes which buttons are enabled. Before a
 * slot switch and before OK, RetrieveEntityFromListView writes the right list's ids back into the
 * selected slot's ReserveIdList. OK then raises RequestDBUpdate with every slot and keeps the
 * dialog open when the result status is Error.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Linq;
using TORMETO.Acc.BusinessEntity;
using TORMETO.Acc.ClCommon;
using TORMETO.BaseFramework;
using TORMETO.Controls;
using TORMETO.UITools;

namespace TORMETO.Acc.UIParts.Dialogs
{
    /// <summary>
    /// 予約科目設定ダイアログの基底クラスです。
    /// </summary>
    public class AccReserveSettingDialogBase : TormetoDialog
    {
        /// <summary>
        /// Number of slots the combo box offers; InitializeReserveKmkNameComboBox always produces
        /// exactly this many entries, with OrderNumber 0 to 9.
        /// </summary>
        private const int s_MaxComboBoxItemCount = 10;

        /// <summary>
        /// Stamped as AreaUserId on each placeholder slot entity created for a missing OrderNumber.
        /// </summary>
        private int m_AreaUserId;

        /// <summary>
        /// Token for the drag currently started in this dialog; DragEnter accepts only data
        /// carrying the same Guid, and it stays Guid.Empty until the first drag.
        /// </summary>
        private Guid m_DraggingItemGuid = Guid.Empty;

        /// <summary>
        /// Slot entities keyed by OrderNumber, rebuilt from ReserveKmkHojoList when the combo box
        /// is initialized; ToDictionary throws if two entities share an OrderNumber.
        /// </summary>
        private Dictionary<short, BEReserveKmkHojo> m_ReserveKmkHojoDict = new Dictionary<short, BEReserveKmkHojo>();

        /// <summary>
        /// 呼び出し先にデータベースへの更新を依頼します。
        /// </summary>
        [Description("データベースへの更新が要求されたときに発生するイベントです。")]
        public event EventHandler<RequestDBUpdateCollectionArgs<BEReserveKmkHojo>> RequestDBUpdate;

        /// <summary>
        /// 選択した予約科目を取得します。
        /// </summary>
        [Browsable(false)]
        public BEReserveKmkHojo SelectedReserveKmkHojo { get; set; }

        /// <summary>
        /// 勘定科目リストを取得します。
        /// </summary>
        [Browsable(false)]
        public List<BEKmk> KmkList { get; private set; }

        /// <summary>
        /// 補助簡易リストを取得します。
        /// </summary>
        [Browsable(false)]
        public List<BEHojoSimple> HojoSimpleList { get; private set; }

        /// <summary>
        /// 予約科目補助リストを取得します。
        /// </summary>
        [Browsable(false)]
        public List<BEReserveKmkHojo> ReserveKmkHojoList { get; private set; }

        /// <summary>
        /// 左一覧の項目名のテキストを取得または設定します。
        /// </summary>
        protected string LabelBaseItemsText
        {
            get
            {
                return this.LabelBaseItems.Text;
            }

            set
            {
                this.LabelBaseItems.Text = value;
            }
        }

        /// <summary>
        /// 左一覧のコードカラムのテキストを取得または設定します。
        /// </summary>
        protected string ListViewBaseItemsCodeColumnText
        {
            get
            {
                // Column 0 is the code column and column 1 the name column; both exist because the
                // designer adds exactly two headers to each list.
                return this.ListViewBaseItems.Columns[0].Text;
            }

            set
            {
                this.ListViewBaseItems.Columns[0].Text = value;
            }
        }

        /// <summary>
        /// 左一覧の名称カラムのテキストを取得または設定します。
        /// </summary>
        protected string ListViewBaseItemsNameColumnText
        {
            get
            {
                return this.ListViewBaseItems.Columns[1].Text;
            }

            set
            {
                this.ListViewBaseItems.Columns[1].Text = value;
            }
        }

        /// <summary>
        /// 右一覧のコードカラムのテキストを取得または設定します。
        /// </summary>
        protected string ListViewReserveCodeColumnText
        {
            get
            {
                return this.ListViewReserve.Columns[0].Text;
            }

            set
            {
                this.ListViewReserve.Columns[0].Text = value;
            }
        }

        /// <summary>
        /// 右一覧の名称カラムのテキストを取得または設定します。
        /// </summary>
        protected string ListViewReserveNameColumnText
        {
            get
            {
                return this.ListViewReserve.Columns[1].Text;
            }

            set
            {
                this.ListViewReserve.Columns[1].Text = value;
            }
        }

        /// <summary>
        /// 左一覧の項目コレクションを取得します。
        /// </summary>
        protected ListView.ListViewItemCollection ListViewBaseItemsItemCollection
        {
            get
            {
                return this.ListViewBaseItems.Items;
            }
        }

        /// <summary>
        /// 右一覧の項目コレクションを取得します。
        /// </summary>
        protected ListView.ListViewItemCollection ListViewReserveItemCollection
        {
            get
            {
                return this.ListViewReserve.Items;
            }
        }

        /// <summary>
        /// 左一覧のグループコレクションを取得します。
        /// </summary>
        protected ListViewGroupCollection ListViewBaseItemsGroups
        {
            get
            {
                return this.ListViewBaseItems.Groups;
            }
        }

        /// <summary>
        /// 右一覧のグループコレクションを取得します。
        /// </summary>
        protected ListViewGroupCollection ListViewReserveGroups
        {
            get
            {
                return this.ListViewReserve.Groups;
            }
        }

        /// <summary>
        /// コンストラクタです。
        /// </summary>
        /// <param name="areaUserId">地区利用者IDです。</param>
        public AccReserveSettingDialogBase(int areaUserId)
        {
            this.InitializeComponent();
            this.m_AreaUserId = areaUserId;
            // The lists start empty so the caller can fill them after construction;
            // ReserveKmkHojoList is only read once the control is created.
            this.KmkList = new List<BEKmk>();
            this.HojoSimpleList = new List<BEHojoSimple>();
            this.ReserveKmkHojoList = new List<BEReserveKmkHojo>();
        }

        /// <summary>
        /// コントロールの作成時の処理です。
        /// </summary>
        protected override void OnCreateControl()
        {
            this.WaitCursorScope(() =>
            {
                // Initialization runs only when a live window handle exists, so a disposed or
                // handle-less dialog skips it but still calls the base method.
                if (this.IsHandleCreated && (!this.IsDisposed))
                {
                    // The combo box must be filled first; it always holds ten entries, so index 0
                    // below is always valid.
                    this.InitializeReserveKmkNameComboBox();

                    this.LabeledComboBoxReserveName.SelectedIndex = 0;
                    // Derived InitializeListViewItem overrides can rely on SelectedReserveKmkHojo
                    // being set before they run.
                    this.SelectedReserveKmkHojo = this.LabeledComboBoxReserveName.SelectedItem as BEReserveKmkHojo;

                    this.InitializeLayout();
                    this.InitializeListViewItem();
                    // Button state is computed after the lists are filled, because every rule in
                    // ChangeBottonState reads item counts.
                    this.ChangeBottonState();

                    this.ListViewBaseItems.SetMarking(0, SortOrder.Ascending);
                    this.ListViewReserve.SetMarking(0, SortOrder.Ascending);
                }

                base.OnCreateControl();
                if (this.IsHandleCreated && (!this.IsDisposed))
                {
                    // Columns are resized to their header text only after the base creation has
                    // run.
                    this.ListViewBaseItems.AutoResizeColumns(ColumnHeaderAutoResizeStyle.HeaderSize);
                    this.ListViewReserve.AutoResizeColumns(ColumnHeaderAutoResizeStyle.HeaderSize);
                }
            });
        }

        /// <summary>
        /// レイアウト初期化処理です。
        /// </summary>
        protected virtual void InitializeLayout()
        {
        }

        /// <summary>
        /// リストビュー項目初期化処理です。
        /// </summary>
        protected virtual void InitializeListViewItem()
        {
        }

        /// <summary>
        /// OKボタンのクリック時の処理です。
        /// </summary>
        protected override void ClickOkButton()
        {
            this.WaitCursorScope(() =>
            {
                // Copies the right list into the selected slot first, so the edits for the slot on
                // screen are included in the update.
                this.RetrieveEntityFromListView();
                RequestDBUpdateCollectionArgs<BEReserveKmkHojo> e = new RequestDBUpdateCollectionArgs<BEReserveKmkHojo>();
                if (RequestDBUpdate != null)
                {
                    // The whole slot list is sent, not only the selected slot, because earlier
                    // slot switches have already written their edits into it.
                    e.EntityList = this.ReserveKmkHojoList;
                    RequestDBUpdate(this, e);
                }

                // On an Error status the error box is shown and DialogResult is reset to None, so
                // the dialog stays open; base.ClickOkButton runs only on other statuses.
                if (e.BusinessEntityResultList.Status == BusinessStatus.Error)
                {
                    TormetoBusinessErrorBox.Show(this, e.BusinessEntityResultList, this.Text);
                    this.DialogResult = DialogResult.None;
                    return;
                }
                base.ClickOkButton();
            });
        }

        /// <summary>
        /// リストビューから予約科目補助エンティティを生成します。
        /// </summary>
        private void RetrieveEntityFromListView()
        {
            // Starts from the slot's existing ids, adds every id in the right list, then removes
            // every id in the left list. For example, existing {1,2,5}, right list {3} and left
            // list {1,5} give {2,3}: id 2 is shown in neither list and so is kept.
            HashSet<int> idSet = new HashSet<int>(this.SelectedReserveKmkHojo.ReserveIdList);

            foreach (ListViewItem item in this.ListViewReserve.Items)
            {
                IMasterIntId id = item.Tag as IMasterIntId;
                if (id == null)
                {
                    // Every item Tag in either list must implement IMasterIntId; any other Tag
                    // aborts the collection with an exception.
                    throw new InvalidCastException("キャストが正しく行われませんでした。");
                }

                idSet.Add(id.Id);
            }

            foreach (ListViewItem item in this.ListViewBaseItems.Items)
            {
                IMasterIntId id = item.Tag as IMasterIntId;
                if (id == null)
                {
                    throw new InvalidCastException("キャストが正しく行われませんでした。");
                }

                idSet.Remove(id.Id);
            }

            // The entity's own list is cleared and refilled in place, so its order follows the
            // HashSet enumeration and not the list view order.
            this.SelectedReserveKmkHojo.ReserveIdList.Clear();
            this.SelectedReserveKmkHojo.ReserveIdList.AddRange(idSet);
        }

        /// <summary>
        /// ボタンの状態を更新します。
        /// </summary>
        private void ChangeBottonState()
        {
            this.ButtonRemoveAll.Enabled = this.ListViewReserve.Items.Count > 0;
            this.ButtonAddAll.Enabled = this.ListViewBaseItems.Items.Count > 0;
            // Single-item moves need a selection in their source list; the name-setting button is
            // enabled only when the right list has items.
            this.ButtonRemove.Enabled = (this.ListViewReserve.Items.Count > 0) && (this.ListViewReserve.SelectedItems.Count > 0);
            this.ButtonAdd.Enabled = (this.ListViewBaseItems.Items.Count > 0) && (this.ListViewBaseItems.SelectedItems.Count > 0);
            this.ButtonReserveKmkNameSetting.Enabled = this.ListViewReserve.Items.Count > 0;
        }

        /// <summary>
        /// リストビューの項目をクリアします。
        /// </summary>
        protected void ClearListViewItem()
        {
            // Meant for derived classes to call before refilling both lists; groups and items of
            // both lists are cleared.
            this.ListViewBaseItems.Groups.Clear();
            this.ListViewReserve.Groups.Clear();
            this.ListViewBaseItems.Items.Clear();
            this.ListViewReserve.Items.Clear();
        }

        /// <summary>
        /// 選択状態の項目を移動します。
        /// </summary>
        /// <param name="sourceView">移動元のリストビューです。</param>
        /// <param name="destinationView">移動先のリストビューです。</param>
        /// <param name="isAutoRemove">移動元のアイテム項目を自動で削除するかどうかを指定します。</param>
        private void MoveListViewItem(ListView sourceView, ListView destinationView, bool isAutoRemove)
        {
            this.WaitCursorScope(() =>
            {
                // Both lists suspend repainting whatever the direction, and both are resumed at
                // the end of the block.
                this.ListViewBaseItems.BeginUpdate();
                this.ListViewReserve.BeginUpdate();

                List<ListViewItem> listViewItemList = new List<ListViewItem>();
                foreach (ListViewItem selectedItem in sourceView.SelectedItems)
                {
                    // The default CreateMoveListViewItem returns the same object, which is why the
                    // item is removed from the source before AddRange adds it to the destination.
                    ListViewItem item = this.CreateMoveListViewItem(selectedItem, destinationView);
                    item.Selected = true;
                    listViewItemList.Add(item);
                    if (isAutoRemove)
                    {
                        sourceView.Items.Remove(selectedItem);
                    }
                }

                // Clearing the destination's selection first leaves only the moved items selected
                // there.
                destinationView.SelectedIndices.Clear();
                destinationView.Items.AddRange(listViewItemList.ToArray());
                destinationView.Focus();
                // Focus goes to the first selected item of the destination so keyboard navigation
                // continues from the moved items.
                if (destinationView.SelectedIndices.Count > 0)
                {
                    destinationView.Items[destinationView.SelectedIndices[0]].Focused = true;
                }
                this.ListViewBaseItems.EndUpdate();
                this.ListViewReserve.EndUpdate();
            });
        }

        /// <summary>
        /// 移動項目リストビューアイテムを作成します。
        /// </summary>
        /// <param name="item">移動対象の項目です。</param>
        /// <param name="destinationView">移動先のリストビューです。</param>
        /// <returns>移動項目リストビューアイテムです。</returns>
        protected virtual ListViewItem CreateMoveListViewItem(ListViewItem item, ListView destinationView)
        {
            // Returns the item unchanged; overrides can return a different item built for the
            // destination list.
            return item;
        }

        /// <summary>
        /// 予約科目名称コンボボックス初期化処理です。
        /// </summary>
        private void InitializeReserveKmkNameComboBox()
        {
            // The list is rebuilt in OrderNumber order 0 to 9, reusing existing entities and
            // filling gaps. For example, entities with OrderNumber 0 and 3 are kept at positions 0
            // and 3, and new ones are created for 1, 2 and 4 to 9; entities with OrderNumber
            // outside 0 to 9 drop out of the list.
            this.m_ReserveKmkHojoDict = this.ReserveKmkHojoList.ToDictionary(target => target.OrderNumber);
            this.ReserveKmkHojoList.Clear();
            for (short i = 0; i < s_MaxComboBoxItemCount; ++i)
            {
                if (this.m_ReserveKmkHojoDict.ContainsKey(i))
                {
                    this.ReserveKmkHojoList.Add(this.m_ReserveKmkHojoDict[i]);
                }
                else
                {
                    // The placeholder name uses the one-based slot number converted by
                    // StringTool.ToZenkakuKana, so OrderNumber 1 is shown with the number 2.
                    string name = string.Format("予約科目{0}", StringTool.ToZenkakuKana((i + 1).ToString()));
                    this.ReserveKmkHojoList.Add(new BEReserveKmkHojo() { AreaUserId = m_AreaUserId, OrderNumber = i, Name = name, ReserveIdList = new List<int>() });
                }
            }

            // The combo box is bound to the same list object that ClickOkButton sends, so name
            // edits and id changes on the selected entity reach the update.
            this.LabeledComboBoxReserveName.DataSource = this.ReserveKmkHojoList;
            this.LabeledComboBoxReserveName.DisplayMember = "Name";
            this.LabeledComboBoxReserveName.ValueMember = "OrderNumber";
        }

        /// <summary>
        /// 追加ボタンのクリック時のイベントハンドラです。
        /// </summary>
        /// <param name="sender">イベント発生元</param>
        /// <param name="e">イベントデータ</param>
        private void ButtonAdd_Click(object sender, EventArgs e)
        {
            this.MoveListViewItem(this.ListViewBaseItems, this.ListViewReserve, true);
            this.ChangeBottonState();
        }

        /// <summary>
        /// 除外ボタンのクリック時のイベントハンドラです。
        /// </summary>
        /// <param name="sender">イベント発生元</param>
        /// <param name="e">イベントデータ</param>
        private void ButtonRemove_Click(object sender, EventArgs e)
        {
            this.MoveListViewItem(this.ListViewReserve, this.ListViewBaseItems, true);
            this.ChangeBottonState();
        }

        /// <summary>
        /// 全追加ボタンのクリック時のイベントハンドラです。
        /// </summary>
        /// <param name="sender">イベント発生元</param>
        /// <param name="e">イベントデータ</param>
        private void ButtonAddAll_Click(object sender, EventArgs e)
        {
            // Unlike the single-item handlers, this one does not call ChangeBottonState itself;
            // MoveAllListViewItems does.
            this.MoveAllListViewItems(this.ListViewBaseItems, this.ListViewReserve);
        }

        /// <summary>
        /// 全除外ボタンのクリック時のイベントハンドラです。
        /// </summary>
        /// <param name="sender">イベント発生元</param>
        /// <param name="e">イベントデータ</param>
        private void ButtonRemoveAll_Click(object sender, EventArgs e)
        {
            this.MoveAllListViewItems(this.ListViewReserve, this.ListViewBaseItems);
        }

        /// <summary>
        /// リストビューの全項目を移動します。
        /// </summary>
        /// <param name="sourceView">移動元のリストビューです。</param>
        /// <param name="destinationView">移動先のリストビューです。</param>
        private void MoveAllListViewItems(ListView sourceView, ListView destinationView)
        {
            this.WaitCursorScope(() =>
            {
                foreach (ListViewItem item in sourceView.Items)
                {
                    // Every item is selected first because MoveListViewItem only moves selected
                    // items.
                    item.Selected = true;
                }

                this.MoveListViewItem(sourceView, destinationView, true);
                // The source is cleared afterwards, including its groups, so no empty groups
                // remain in it.
                sourceView.Groups.Clear();
                sourceView.Items.Clear();
                this.ChangeBottonState();
            });
        }

        /// <summary>
        /// リストビューの選択対象が変更された時のイベントハンドラです。
        /// </summary>
        /// <param name="sender">イベント発生元</param>
        /// <param name="e">イベントデータ</param>
        private void ListView_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.ChangeBottonState();
        }

        /// <summary>
        /// リストビューのドラッグ処理のイベントハンドラです。
        /// </summary>
        /// <param name="sender">イベント発生元</param>
        /// <param name="e">イベントデータ</param>
        private void ListView_ItemDrag(object sender, ItemDragEventArgs e)
        {
            TormetoListView dragView = (TormetoListView)sender;

            ((ListViewItem)e.Item).Selected = true;
            dragView.Focus();
            // A new Guid for each drag lets DragEnter reject data from any older drag.
            this.m_DraggingItemGuid = Guid.NewGuid();
            // Dragging from the left list means adding to the reserve slot; dragging from the
            // right list means removing from it.
            ClCommon.DropDirection direction = dragView.Equals(this.ListViewBaseItems) ? ClCommon.DropDirection.ToReserveKmk : ClCommon.DropDirection.FromReserveKmk;
            ClCommon.DropItem item = new ClCommon.DropItem(this.m_DraggingItemGuid, dragView, direction);
            dragView.DoDragDrop(item, DragDropEffects.Move);
        }

        /// <summary>
        /// リストビューのドラッグエンター時のイベントハンドラです。
        /// </summary>
        /// <param name="sender">イベント発生元</param>
        /// <param name="e">イベントデータ</param>
        private void ListView_DragEnter(object sender, DragEventArgs e)
        {
            bool allowDrop = false;
            if (e.Data.GetDataPresent(typeof(ClCommon.DropItem)))
            {
                ClCommon.DropItem item = (ClCommon.DropItem)e.Data.GetData(typeof(ClCommon.DropItem));
                // The expected direction is the inverse of the one set in ListView_ItemDrag:
                // dropping onto the left list requires FromReserveKmk. Because of this, dropping
                // onto the list the drag came from is refused.
                ClCommon.DropDirection direction = sender.Equals(this.ListViewBaseItems) ? ClCommon.DropDirection.FromReserveKmk : ClCommon.DropDirection.ToReserveKmk;
                allowDrop = item.Guid == this.m_DraggingItemGuid && item.DropDirection == direction;
            }

            e.Effect = allowDrop ? DragDropEffects.Move : DragDropEffects.None;
        }

        /// <summary>
        /// リストビューのドラッグドロップ時のイベントハンドラです。
        /// </summary>
        /// <param name="sender">イベント発生元</param>
        /// <param name="e">イベントデータ</param>
        private void ListView_DragDrop(object sender, DragEventArgs e)
        {
            ClCommon.DropItem item = (ClCommon.DropItem)e.Data.GetData(typeof(ClCommon.DropItem));
            // The DropItem carries the source list, and its selected items move to the other list.
            TormetoListView view = (TormetoListView)item.Data;
            if (view.Equals(this.ListViewBaseItems))
            {
                this.MoveListViewItem(view, this.ListViewReserve, true);
            }
            else
            {
                this.MoveListViewItem(view, this.ListViewBaseItems, true);
            }

            // Effect is set to None after the items have been moved here.
            e.Effect = DragDropEffects.None;
        }

        /// <summary>
        /// 予約科目名の設定ボタンのクリック時のイベントハンドラです。
        /// </summary>
        /// <param name="sender">イベント発生元</param>
        /// <param name="e">イベントデータ</param>
        private void ButtonReserveKmkNameSetting_Click(object sender, EventArgs e)
        {
            // The name dialog is given the selected entity.
            using (AccReserveKmkNameSetting dialog = new AccReserveKmkNameSetting(this.SelectedReserveKmkHojo))
            {
                if (dialog.ShowDialog(this) == DialogResult.OK)
                {
                    // After an OK, the combo box is refreshed so it shows the entity's current
                    // name.
                    this.LabeledComboBoxReserveName.Refresh();
                }
            }
        }

        /// <summary>
        /// 予約科目名称コンボボックス選択肢変更時にコミットした後のイベントハンドラです。
        /// </summary>
        /// <param name="sender">イベント発生元</param>
        /// <param name="e">イベントデータ</param>
        private void LabeledComboBoxReserveName_SelectionChangeCommitted2(object sender, EventArgs e)
        {
            // The lists still show the previous slot here, so they are written back into it before
            // SelectedReserveKmkHojo moves to the new slot; reversing the order would store them
            // in the wrong slot.
            this.RetrieveEntityFromListView();
            this.SelectedReserveKmkHojo = (BEReserveKmkHojo)this.LabeledComboBoxReserveName.SelectedItem;
            // The derived hook refills both lists for the newly selected slot.
            this.InitializeListViewItem();
            this.ChangeBottonState();
        }

        /// <summary>
        /// リソースの破棄を行います。
        /// </summary>
        /// <param name="disposing">マネージアリソースが破棄される場合はtrue、破棄されない場合はfalse</param>
        protected override void Dispose(bool disposing)
        {
            // components is disposed only when it is non-null; InitializeComponent here never
            // assigns it.
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }

            base.Dispose(disposing);
        }

        #region Windows フォーム デザイナで生成されたコード

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。
        /// このメソッドの内容をコード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.ButtonAdd = new TORMETO.Controls.TormetoButton();
            this.ButtonRemove = new TORMETO.Controls.TormetoButton();
            this.ButtonAddAll = new TORMETO.Controls.TormetoButton();
            this.ButtonRemoveAll = new TORMETO.Controls.TormetoButton();
            this.LabelBaseItems = new TORMETO.Controls.TormetoLabel();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.tormetoPanel1 = new TORMETO.Controls.TormetoPanel();
            this.ListViewReserve = new TORMETO.Controls.TormetoListView();
            this.columnHeader5 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader6 = new System.Windows.Forms.ColumnHeader();
            this.LabelReserve = new TORMETO.Controls.TormetoLabel();
            this.tormetoPanel2 = new TORMETO.Controls.TormetoPanel();
            this.ListViewBaseItems = new TORMETO.Controls.TormetoListView();
            this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader4 = new System.Windows.Forms.ColumnHeader();
            this.tormetoPanel3 = new TORMETO.Controls.TormetoPanel();
            this.LabeledComboBoxReserveName = new TORMETO.Controls.TormetoLabeledComboBox();
            this.ButtonReserveKmkNameSetting = new TORMETO.Controls.TormetoButton();
            this.tableLayoutPanel1.SuspendLayout();
            this.tormetoPanel1.SuspendLayout();
            this.tormetoPanel2.SuspendLayout();
            this.tormetoPanel3.SuspendLayout();
            this.SuspendLayout();
            // 
            // ButtonOK
            // 
            this.ButtonOK.Location = new System.Drawing.Point(443, 320);
            this.ButtonOK.TabIndex = 101;
            // 
            // ButtonCancel
            // 
            this.ButtonCancel.Location = new System.Drawing.Point(521, 320);
            this.ButtonCancel.TabIndex = 102;
            // 
            // ButtonHelp
            // 
            this.ButtonHelp.Location = new System.Drawing.Point(443, 320);
            // 
            // ButtonAdd
            // 
            this.ButtonAdd.Location = new System.Drawing.Point(12, 36);
            this.ButtonAdd.Margin = new System.Windows.Forms.Padding(0, 24, 0, 0);
            this.ButtonAdd.MaxTextLength = 14;
            this.ButtonAdd.Name = "ButtonAdd";
            this.ButtonAdd.Size = new System.Drawing.Size(84, 22);
            this.ButtonAdd.TabIndex = 0;
            this.ButtonAdd.Text = "追加(&A) ->";
            this.ButtonAdd.UseVisualStyleBackColor = true;
            this.ButtonAdd.Click += new System.EventHandler(this.ButtonAdd_Click);
            // 
            // ButtonRemove
            // 
            this.ButtonRemove.Location = new System.Drawing.Point(12, 107);
            this.ButtonRemove.Margin = new System.Windows.Forms.Padding(0, 13, 0, 0);
            this.ButtonRemove.MaxTextLength = 14;
            this.ButtonRemove.Name = "ButtonRemove";
            this.ButtonRemove.Size = new System.Drawing.Size(84, 22);
            this.ButtonRemove.TabIndex = 2;
            this.ButtonRemove.Text = "<- 除外(&R)";
            this.ButtonRemove.UseVisualStyleBackColor = true;
            this.ButtonRemove.Click += new System.EventHandler(this.ButtonRemove_Click);
            // 
            // ButtonAddAll
            // 
            this.ButtonAddAll.Location = new System.Drawing.Point(12, 71);
            this.ButtonAddAll.Margin = new System.Windows.Forms.Padding(0, 13, 0, 1);
            this.ButtonAddAll.MaxTextLength = 14;
            this.ButtonAddAll.Name = "ButtonAddAll";
            this.ButtonAddAll.Size = new System.Drawing.Size(84, 22);
            this.ButtonAddAll.TabIndex = 1;
            this.ButtonAddAll.Text = "全追加(&X) ->";
            this.ButtonAddAll.UseVisualStyleBackColor = true;
            this.ButtonAddAll.Click += new System.EventHandler(this.ButtonAddAll_Click);
            // 
            // ButtonRemoveAll
            // 
            this.ButtonRemoveAll.Location = new System.Drawing.Point(12, 141);
            this.ButtonRemoveAll.Margin = new System.Windows.Forms.Padding(0, 12, 0, 18);
            this.ButtonRemoveAll.MaxTextLength = 14;
            this.ButtonRemoveAll.Name = "ButtonRemoveAll";
            this.ButtonRemoveAll.Size = new System.Drawing.Size(84, 22);
            this.ButtonRemoveAll.TabIndex = 3;
            this.ButtonRemoveAll.Text = "<- 全除外(&Y)";
            this.ButtonRemoveAll.UseVisualStyleBackColor = true;
            this.ButtonRemoveAll.Click += new System.EventHandler(this.ButtonRemoveAll_Click);
            // 
            // LabelBaseItems
            // 
            this.LabelBaseItems.Dock = System.Windows.Forms.DockStyle.Top;
            this.LabelBaseItems.Location = new System.Drawing.Point(0, 0);
            this.LabelBaseItems.MaxTextLength = 13;
            this.LabelBaseItems.Name = "LabelBaseItems";
            this.LabelBaseItems.Size = new System.Drawing.Size(78, 20);
            this.LabelBaseItems.TabIndex = 0;
            this.LabelBaseItems.Text = "勘定科目(&K):";
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.tableLayoutPanel1.ColumnCount = 3;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 107F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel1.Controls.Add(this.tormetoPanel1, 2, 0);
            this.tableLayoutPanel1.Controls.Add(this.tormetoPanel2, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.tormetoPanel3, 1, 0);
            this.tableLayoutPanel1.Location = new System.Drawing.Point(12, 46);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 1;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(581, 259);
            this.tableLayoutPanel1.TabIndex = 2;
            // 
            // tormetoPanel1
            // 
            this.tormetoPanel1.Controls.Add(this.ListViewReserve);
            this.tormetoPanel1.Controls.Add(this.LabelReserve);
            this.tormetoPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tormetoPanel1.Location = new System.Drawing.Point(344, 0);
            this.tormetoPanel1.Margin = new System.Windows.Forms.Padding(0);
            this.tormetoPanel1.Name = "tormetoPanel1";
            this.tormetoPanel1.Padding = new System.Windows.Forms.Padding(0);
            this.tormetoPanel1.Size = new System.Drawing.Size(237, 259);
            this.tormetoPanel1.TabIndex = 2;
            // 
            // ListViewReserve
            // 
            this.ListViewReserve.AllowDrop = true;
            this.ListViewReserve.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader5,
            this.columnHeader6});
            this.ListViewReserve.DeactiveSelectionBackColor = System.Drawing.Color.Empty;
            this.ListViewReserve.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ListViewReserve.FullRowSelect = true;
            this.ListViewReserve.HideSelection = false;
            this.ListViewReserve.Location = new System.Drawing.Point(0, 20);
            this.ListViewReserve.Margin = new System.Windows.Forms.Padding(0);
            this.ListViewReserve.Name = "ListViewReserve";
            this.ListViewReserve.Size = new System.Drawing.Size(237, 239);
            this.ListViewReserve.SortMarkEnabled = true;
            this.ListViewReserve.TabIndex = 1;
            this.ListViewReserve.UseCompatibleStateImageBehavior = false;
            this.ListViewReserve.View = System.Windows.Forms.View.Details;
            this.ListViewReserve.ItemDrag += new System.Windows.Forms.ItemDragEventHandler(this.ListView_ItemDrag);
            this.ListViewReserve.SelectedIndexChanged += new System.EventHandler(this.ListView_SelectedIndexChanged);
            this.ListViewReserve.DragDrop += new System.Windows.Forms.DragEventHandler(this.ListView_DragDrop);
            this.ListViewReserve.DragEnter += new System.Windows.Forms.DragEventHandler(this.ListView_DragEnter);
            // 
            // columnHeader5
            // 
            this.columnHeader5.Width = 90;
            // 
            // columnHeader6
            // 
            this.columnHeader6.Width = 120;
            // 
            // LabelReserve
            // 
            this.LabelReserve.Dock = System.Windows.Forms.DockStyle.Top;
            this.LabelReserve.Location = new System.Drawing.Point(0, 0);
            this.LabelReserve.MaxTextLength = 13;
            this.LabelReserve.Name = "LabelReserve";
            this.LabelReserve.Size = new System.Drawing.Size(78, 20);
            this.LabelReserve.TabIndex = 0;
            this.LabelReserve.Text = "予約科目(&S):";
            // 
            // tormetoPanel2
            // 
            this.tormetoPanel2.Controls.Add(this.ListViewBaseItems);
            this.tormetoPanel2.Controls.Add(this.LabelBaseItems);
            this.tormetoPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tormetoPanel2.Location = new System.Drawing.Point(0, 0);
            this.tormetoPanel2.Margin = new System.Windows.Forms.Padding(0);
            this.tormetoPanel2.Name = "tormetoPanel2";
            this.tormetoPanel2.Padding = new System.Windows.Forms.Padding(0);
            this.tormetoPanel2.Size = new System.Drawing.Size(237, 259);
            this.tormetoPanel2.TabIndex = 0;
            // 
            // ListViewBaseItems
            // 
            this.ListViewBaseItems.AllowDrop = true;
            this.ListViewBaseItems.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader3,
            this.columnHeader4});
            this.ListViewBaseItems.DeactiveSelectionBackColor = System.Drawing.Color.Empty;
            this.ListViewBaseItems.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ListViewBaseItems.FullRowSelect = true;
            this.ListViewBaseItems.HideSelection = false;
            this.ListViewBaseItems.Location = new System.Drawing.Point(0, 20);
            this.ListViewBaseItems.Margin = new System.Windows.Forms.Padding(0);
            this.ListViewBaseItems.Name = "ListViewBaseItems";
            this.ListViewBaseItems.Size = new System.Drawing.Size(237, 239);
            this.ListViewBaseItems.SortMarkEnabled = true;
            this.ListViewBaseItems.TabIndex = 1;
            this.ListViewBaseItems.UseCompatibleStateImageBehavior = false;
            this.ListViewBaseItems.View = System.Windows.Forms.View.Details;
            this.ListViewBaseItems.ItemDrag += new System.Windows.Forms.ItemDragEventHandler(this.ListView_ItemDrag);
            this.ListViewBaseItems.SelectedIndexChanged += new System.EventHandler(this.ListView_SelectedIndexChanged);
            this.ListViewBaseItems.DragDrop += new System.Windows.Forms.DragEventHandler(this.ListView_DragDrop);
            this.ListViewBaseItems.DragEnter += new System.Windows.Forms.DragEventHandler(this.ListView_DragEnter);
            // 
            // columnHeader3
            // 
            this.columnHeader3.Width = 90;
            // 
            // columnHeader4
            // 
            this.columnHeader4.Width = 120;
            // 
            // tormetoPanel3
            // 
            this.tormetoPanel3.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.tormetoPanel3.Controls.Add(this.ButtonAdd);
            this.tormetoPanel3.Controls.Add(this.ButtonRemoveAll);
            this.tormetoPanel3.Controls.Add(this.ButtonAddAll);
            this.tormetoPanel3.Controls.Add(this.ButtonRemove);
            this.tormetoPanel3.Location = new System.Drawing.Point(237, 33);
            this.tormetoPanel3.Margin = new System.Windows.Forms.Padding(0);
            this.tormetoPanel3.Name = "tormetoPanel3";
            this.tormetoPanel3.Size = new System.Drawing.Size(107, 193);
            this.tormetoPanel3.TabIndex = 1;
            // 
            // LabeledComboBoxReserveName
            // 
            this.LabeledComboBoxReserveName.ClientProcess = null;
            this.LabeledComboBoxReserveName.DropDownWidth = 210;
            this.LabeledComboBoxReserveName.LabelText = "予約科目名(&N)";
            this.LabeledComboBoxReserveName.Location = new System.Drawing.Point(12, 12);
            this.LabeledComboBoxReserveName.MaxLabelLength = 14;
            this.LabeledComboBoxReserveName.MaxLength = 30;
            this.LabeledComboBoxReserveName.MaxTextLength = 35;
            this.LabeledComboBoxReserveName.Name = "LabeledComboBoxReserveName";
            this.LabeledComboBoxReserveName.SelectedIndex = -1;
            this.LabeledComboBoxReserveName.SelectedItem = null;
            this.LabeledComboBoxReserveName.SelectedText = "";
            this.LabeledComboBoxReserveName.SelectedValue = null;
            this.LabeledComboBoxReserveName.Size = new System.Drawing.Size(294, 20);
            this.LabeledComboBoxReserveName.TabIndex = 0;
            this.LabeledComboBoxReserveName.SelectionChangeCommitted2 += new System.EventHandler(this.LabeledComboBoxReserveName_SelectionChangeCommitted2);
            // 
            // ButtonReserveKmkNameSetting
            // 
            this.ButtonReserveKmkNameSetting.AutoTextSize = false;
            this.ButtonReserveKmkNameSetting.Location = new System.Drawing.Point(312, 12);
            this.ButtonReserveKmkNameSetting.Margin = new System.Windows.Forms.Padding(6, 12, 3, 12);
            this.ButtonReserveKmkNameSetting.MaxTextLength = 16;
            this.ButtonReserveKmkNameSetting.Name = "ButtonReserveKmkNameSetting";
            this.ButtonReserveKmkNameSetting.Size = new System.Drawing.Size(96, 22);
            this.ButtonReserveKmkNameSetting.TabIndex = 1;
            this.ButtonReserveKmkNameSetting.Text = "名称の設定...";
            this.ButtonReserveKmkNameSetting.UseVisualStyleBackColor = true;
            this.ButtonReserveKmkNameSetting.Click += new System.EventHandler(this.ButtonReserveKmkNameSetting_Click);
            // 
            // AccReserveSettingDialogBase
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoStartPosition = false;
            this.ClientSize = new System.Drawing.Size(605, 354);
            this.Controls.Add(this.ButtonReserveKmkNameSetting);
            this.Controls.Add(this.LabeledComboBoxReserveName);
            this.Controls.Add(this.tableLayoutPanel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Sizable;
            this.HelpVisible = false;
            this.MinimumSize = new System.Drawing.Size(613, 343);
            this.Name = "AccReserveSettingDialogBase";
            this.ShowIcon = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
            this.StatusBarVisible = false;
            this.Text = "予約科目の設定";
            this.Controls.SetChildIndex(this.tableLayoutPanel1, 0);
            this.Controls.SetChildIndex(this.ButtonOK, 0);
            this.Controls.SetChildIndex(this.ButtonCancel, 0);
            this.Controls.SetChildIndex(this.ButtonHelp, 0);
            this.Controls.SetChildIndex(this.LabeledComboBoxReserveName, 0);
            this.Controls.SetChildIndex(this.ButtonReserveKmkNameSetting, 0);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tormetoPanel1.ResumeLayout(false);
            this.tormetoPanel2.ResumeLayout(false);
            this.tormetoPanel3.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        private System.ComponentModel.IContainer components;
        private TORMETO.Controls.TormetoButton ButtonAdd;
        private TORMETO.Controls.TormetoButton ButtonRemove;
        private TORMETO.Controls.TormetoButton ButtonAddAll;
        private TORMETO.Controls.TormetoButton ButtonRemoveAll;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private TORMETO.Controls.TormetoPanel tormetoPanel2;
        private System.Windows.Forms.ColumnHeader columnHeader3;
        private System.Windows.Forms.ColumnHeader columnHeader4;
        private TORMETO.Controls.TormetoPanel tormetoPanel3;
        private TORMETO.Controls.TormetoPanel tormetoPanel1;
        private System.Windows.Forms.ColumnHeader columnHeader5;
        private System.Windows.Forms.ColumnHeader columnHeader6;
        private TORMETO.Controls.TormetoButton ButtonReserveKmkNameSetting;
        private TORMETO.Controls.TormetoLabel LabelBaseItems;
        /// <summary>
        /// Left list: items not reserved in the selected slot, filled by derived classes.
        /// </summary>
        private TORMETO.Controls.TormetoListView ListViewBaseItems;
        /// <summary>
        /// Right list: items reserved in the selected slot; its Tag ids become the slot's
        /// ReserveIdList.
        /// </summary>
        private TORMETO.Controls.TormetoListView ListViewReserve;
        private TORMETO.Controls.TormetoLabel LabelReserve;
        private TORMETO.Controls.TormetoLabeledComboBox LabeledComboBoxReserveName;

        #endregion
    }
}
