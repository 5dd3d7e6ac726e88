/*
 * Fills and filters the multi-select dialog's list view for several master types.
 * InitListViewItems_AllocationBasis sorts allocation-basis rows by the current sort column and
 * loads them. InitializeReserveKmkHojoComboBox builds the reserve-name combo from ids still
 * present in the Kmk or HojoSimple masters, and SetColumnDisplayIndexies moves the sort column to
 * the front. FindText is the search entry point: it sets the search box state, clears groups and
 * items, then dispatches by SelectedType to a FindText_* helper that adds matching rows or, when
 * nothing matches, calls the matching InitListViewItems_* method. Afterwards FindText selects and
 * scrolls to the first row, and all of these methods share ListView, ConditionData, SortColumn and
 * the collation chosen from it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using TORMETO.Acc.BusinessEntity;
using TORMETO.Acc.ClCommon;
using TORMETO.BaseFramework;
using TORMETO.Controls;
using TORMETO.UITools;

namespace TORMETO.Acc.UIParts.Dialogs
{
    /// <summary>
    /// 会計用マルチ選択付きリストビューダイアログ
    /// </summary>
    public partial class AccMultiSelectRefDialog : TormetoDialog
    {
        #region メソッド(private)
        #region 初期項目設定 科目配賦基準
        /// <summary>
        /// 科目配賦基準リストビュー初期化
        /// </summary>
        private void InitListViewItems_AllocationBasis()
        {
            // 初期設定用ソート器作成
            this.m_ListViewSorter.Comparer = new AllocationBasisComparer();

            // 現在ソート中の列に合わせて明細をソート
            if (this.SortColumn == this.ColumnHeaderCode)
            {
                // コードでソート
                this.ConditionData.AllocationBasisList.Sort(delegate (BEAllocationBasis x, BEAllocationBasis y)
                {
                    // Code is the primary key, and Kana, then Name, then Id break ties; the string
                    // keys are compared with m_Collation.
                    int ret = StringTool.Compare(x.Code, y.Code, this.m_Collation);
                    if (ret == 0)
                    {
                        ret = StringTool.Compare(x.Kana, y.Kana, this.m_Collation);
                    }
                    if (ret == 0)
                    {
                        ret = StringTool.Compare(x.Name, y.Name, this.m_Collation);
                    }
                    if (ret == 0)
                    {
                        // Subtracting Ids orders rows that are equal in code, kana and name. For
                        // example, Ids 7 and 4 give 3, so the row with Id 4 sorts first.
                        ret = x.Id - y.Id;
                    }
                    return ret;
                });
            }
            else if (this.SortColumn == this.ColumnHeaderKana)
            {
                // カナでソート
                this.ConditionData.AllocationBasisList.Sort(delegate (BEAllocationBasis x, BEAllocationBasis y)
                {
                    // Kana comes first, then Code, Name and Id. This is the same chain as the code
                    // sort with the first two keys swapped.
                    int ret = StringTool.Compare(x.Kana, y.Kana, this.m_Collation);
                    if (ret == 0)
                    {
                        ret = StringTool.Compare(x.Code, y.Code, this.m_Collation);
                    }
                    if (ret == 0)
                    {
                        ret = StringTool.Compare(x.Name, y.Name, this.m_Collation);
                    }
                    if (ret == 0)
                    {
                        ret = x.Id - y.Id;
                    }
                    return ret;
                });
            }
            else if (this.SortColumn == this.ColumnHeaderName)
            {
                // 名称でソート
                this.ConditionData.AllocationBasisList.Sort(delegate (BEAllocationBasis x, BEAllocationBasis y)
                {
                    // Name comes first, then Code and Kana. This chain has no Id step, so rows
                    // equal on all three keys return 0.
                    int ret = StringTool.Compare(x.Name, y.Name, this.m_Collation);
                    if (ret == 0)
                    {
                        ret = StringTool.Compare(x.Code, y.Code, this.m_Collation);
                    }
                    if (ret == 0)
                    {
                        ret = StringTool.Compare(x.Kana, y.Kana, this.m_Collation);
                    }
                    return ret;
                });
            }

            // In All mode every loaded row starts checked; in any other mode rows start unchecked.
            bool selectAll = (this.SelectedType == SelectType.All);

            // Rows are built into an array sized to the sorted list and added with one AddRange
            // call instead of one Add per row.
            ListViewItem[] items = new ListViewItem[this.ConditionData.AllocationBasisList.Count];

            // The counter is declared outside the delegate, so each ForEach call writes the next
            // array slot in sorted order.
            int row = 0;
            this.ConditionData.AllocationBasisList.ForEach(delegate (BEAllocationBasis info)
            {
                // Column layout is Code as the item text, then Kana and Name as sub-items. Tag
                // holds the entity object itself.
                items[row++] = new ListViewItem
                {
                    Tag = info,
                    Checked = selectAll,
                    Text = info.Code,
                    SubItems =
                    {
                        info.Kana,
                        info.Name,
                    },
                };
            });

            // If SortColumn matched none of the three headers, the rows are added in the list's
            // existing order.
            this.ListView.Items.AddRange(items);
        }
        #endregion

        #region 初期項目設定 予備科目補助名称
        /// <summary>
        /// 初期項目設定 予備科目補助名称
        /// </summary>
        private void InitializeReserveKmkHojoComboBox()
        {
            // マルチラジオボタンに予備科目補助名称の項目が無ければ非表示
            if (!this.MultiRadioButton.ItemList.Cast<TormetoMultiRadioButton.Item>().Any(target => (SelectType)target.Tag == SelectType.ReserveKmk))
            {
                // No radio item has a Tag of SelectType.ReserveKmk, so the combo is hidden and the
                // rest of the setup is skipped.
                this.LabeledComboBoxReserveKmkHojoName.Visible = false;
                return;
            }

            // コンボボックスデータソースを一度解除
            this.LabeledComboBoxReserveKmkHojoName.DataSource = null;

            // 予備科目補助名称取得
            List<BEReserveKmkHojo> reserveKmkHojoNameList = this.ConditionData.ReserveKmkHojoList.ToList();

            // ハッシュセット
            HashSet<int> narrowIdSet = null;

            // 科目
            if (this.DialogType == OutputSpecifyDialogTypeEnum.KmkOutputSpecify)
            {
                // 予備科目補助名称リストを絞り込む処理
                if (this.PredicateKmk != null)
                {
                    // In the Kmk dialog the allowed ids are the Ids of the Kmks passing
                    // PredicateKmk. For example, a predicate keeping Kmks 10 and 12 yields the set
                    // {10, 12}.
                    narrowIdSet = new HashSet<int>(
                        this.ConditionData.KmkList
                            .FindAll(this.PredicateKmk)
                            .ConvertAll(kmk => kmk.Id));
                }
                else
                {
                    // Without a predicate, every Kmk Id in KmkList is allowed.
                    narrowIdSet = new HashSet<int>(
                        this.ConditionData.KmkList
                            .ConvertAll(kmk => kmk.Id));
                }
            }
            // 補助科目（簡易）
            else
            {
                // For any other dialog type, the allowed ids come from HojoSimpleList, leaving out
                // rows whose KmkLockType is Input. HojoList is not consulted here.
                List<BEHojoSimple> filteredList =
                    this.ConditionData.HojoSimpleList.FindAll(hojo => hojo.KmkLockType != MasterLockType.Input);

                // The HashSet gives fast lookups for the RemoveAll pass that follows.
                narrowIdSet = new HashSet<int>(filteredList.ConvertAll(hojo => hojo.Id));
            }

            //-----------------------------------------
            // 絞込み（予備科目補助名称リスト全体）
            //-----------------------------------------
            reserveKmkHojoNameList.ForEach(delegate (BEReserveKmkHojo reserveKmkHojo)
            {
                // Drops every reserve id that is not in the allowed set, changing each entry's
                // ReserveIdList in place. For example, ids [3, 5, 8] with the set {3, 8} become
                // [3, 8].
                reserveKmkHojo.ReserveIdList.RemoveAll(id => !narrowIdSet.Contains(id));
            });

            // 絞込み（予備科目補助名称の科目・補助科目リストが0件の行を絞込む）

            List<BEReserveKmkHojo> filteredReserveKmkHojoNameList =
                reserveKmkHojoNameList.FindAll(target => target.ReserveIdList.Count > 0);

            // 予備科目補助名称コンボボックスに表示
            if (filteredReserveKmkHojoNameList != null && filteredReserveKmkHojoNameList.Count > 0)
            {
                // The combo is enabled only when at least one entry kept an id after trimming.
                // Entries left with no ids are not offered.
                this.LabeledComboBoxReserveKmkHojoName.Enabled = true;

                // コンボボックスデータソースを再設定
                this.LabeledComboBoxReserveKmkHojoName.DataSource = filteredReserveKmkHojoNameList;
                // The combo shows Name and binds OrderNumber as its value, so a choice is
                // identified by order number rather than by list position.
                this.LabeledComboBoxReserveKmkHojoName.DisplayMember = "Name";
                this.LabeledComboBoxReserveKmkHojoName.ValueMember = "OrderNumber";
                // This reselects the stored order number after rebinding. It has to come after
                // ValueMember is set, so that the value lookup uses OrderNumber.
                this.LabeledComboBoxReserveKmkHojoName.SelectedValue = this.SelectedReserveKmkNameOrderNumber;
            }
            else
            {
                // 予備科目補助名称が存在しなければComboBoxを何も表示しない
                this.LabeledComboBoxReserveKmkHojoName.Enabled = false;
            }
        }
        #endregion

        #region 列の位置を設定
        /// <summary>
        /// 列の位置を設定
        /// </summary>
        /// <param name="sortColumn">ソートする列</param>
        private void SetColumnDisplayIndexies(ColumnHeader sortColumn)
        {
            // BeginUpdate and EndUpdate bracket the loop, so the list repaints once after all
            // display indexes change.
            this.ListView.BeginUpdate();

            // The other columns are numbered from 1 in their collection order. For example, Code,
            // Kana and Name with Kana as sortColumn give Kana 0, Code 1 and Name 2.
            int j = 1;
            foreach (ColumnHeader item in this.ListView.Columns)
            {
                // 列の位置を1列目に設定
                item.DisplayIndex = ((item == sortColumn) ? 0 : j++);
            }

            this.ListView.EndUpdate();
        }
        #endregion

        #region 検索したもののみを表示
        /// <summary>
        /// 検索したもののみを表示
        /// </summary>
        /// <param name="text">検索する文字列</param>
        private void FindText(string text)
        {
            // 科目配賦基準検索
            if (this.SelectedType == SelectType.KmkAllocationBasis || this.SelectedType == SelectType.All)
            {
                // In KmkAllocationBasis and All modes no filtering is done. The list is only
                // re-sorted through its sorter, and the search box, groups and items are left
                // unchanged.
                this.ListView.Sort();
                return;
            }

            //--------------------------
            // カウント表示と×ボタン制御
            TormetoSearchBox searchBox = this.FindToolStripTextBox.TextBox;
            // Empty text puts the search box in ControlResult mode with its button disabled; any
            // other text switches it to SearchResult and enables the button.
            if (string.IsNullOrEmpty(text))
            {
                searchBox.SearchBoxMode = SearchBoxMode.ControlResult;
                searchBox.ClickableButton = false;
            }
            else
            {
                searchBox.SearchBoxMode = SearchBoxMode.SearchResult;
                searchBox.ClickableButton = true;
            }
            //--------------------------

            this.ListView.BeginUpdate();
            // Groups and items are cleared before dispatch because each FindText_* helper only
            // adds to them. A helper that returns early therefore leaves the list empty.
            this.ListView.Groups.Clear();
            this.ListView.Items.Clear();

            // 先頭にあるカラムのインデックスを取得
            int columnIndex = -1;
            // Finds the column shown first, which SetColumnDisplayIndexies places at display index
            // 0. columnIndex stays -1 when no column has that index.
            foreach (ColumnHeader column in this.ListView.Columns)
            {
                if (column.DisplayIndex == 0)
                {
                    columnIndex = column.Index;
                    break;
                }
            }

            // Each case hands off to the helper for that master. SelectType.Manual goes to
            // FindText_TaxClass without a column index, and a SelectedType with no case leaves the
            // list empty.
            switch (this.SelectedType)
            {
                case SelectType.ManualBu:                 // 部門
                    this.FindText_Bu(columnIndex, text);
                    break;
                case SelectType.BuGroup:            // 部門グループ
                    this.FindText_BuGroup(columnIndex, text);
                    break;
                case SelectType.ManualKmk:                // 科目
                    this.FindText_Kmk(columnIndex, text);
                    break;
                case SelectType.ManualHojo:               // 補助科目
                    this.FindText_Hojo(columnIndex, text);
                    break;
                case SelectType.ReserveKmk:         // 予備科目補助名称
                    this.FindText_ReserveKmk(columnIndex, text);
                    break;
                case SelectType.ManualTransfer:           // 振替方法
                    this.FindText_Transfer(columnIndex, text);
                    break;
                case SelectType.Rem:                // 定型摘要
                    this.FindText_Rem(columnIndex, text);
                    break;
                case SelectType.Auto:               // 自動仕訳
                    this.FindText_Auto(columnIndex, text);
                    break;
                case SelectType.Reserve:            // 予備科目
                    this.FindText_Reserve(columnIndex, text);
                    break;
                case SelectType.AllocationPattern:  // 配賦パターン
                    this.FindText_AllocationPattern(columnIndex, text);
                    break;
                case SelectType.JournalErrorMessage:// 仕訳エラーメッセージ
                    this.FindText_JournalErrorMessage(columnIndex, text);
                    break;
                case SelectType.ForeignCurrency:    // 外貨
                    this.FindText_ForeignCurrency(columnIndex, text);
                    break;
                case SelectType.CashFlowItem:       // キャッシュフロー項目
                    this.FindText_CashFlowItem(columnIndex, text);
                    break;
                case SelectType.FinancingItem:      // 資金調達項目
                    this.FindText_FinancingItem(columnIndex, text);
                    break;
                case SelectType.AllocationCalculatedItem:// 配賦諸率項目
                    this.FindText_AllocationCalculatedItem(columnIndex, text);
                    break;
                case SelectType.AllocationBasis:
                    this.FindText_AllocationBasis(columnIndex, text);
                    break;
                case SelectType.Manual:         // 税区分選択
                    this.FindText_TaxClass(text);
                    break;
            }

            // After filtering, the first row is selected, focused and scrolled into view. Nothing
            // is selected when the helper added no rows.
            if (this.SelectedType != SelectType.All
                && this.SelectedType != SelectType.KmkAllocationBasis
                && this.ListView.Items.Count > 0)
            {
                // With groups shown, the first item of the first group is used when that group
                // holds items. Otherwise TopItem, the first visible row, is used.
                if (this.IsShowGroup && this.ListView.Groups.Count > 0 && this.ListView.Groups[0].Items.Count > 0)
                {
                    this.ListView.Groups[0].Items[0].Selected = true;
                    this.ListView.Groups[0].Items[0].Focused = true;
                    this.ListView.Groups[0].Items[0].EnsureVisible();
                }
                else
                {
                    this.ListView.TopItem.Selected = true;
                    this.ListView.TopItem.Focused = true;
                    this.ListView.TopItem.EnsureVisible();
                }
            }

            // EndUpdate closes the BeginUpdate made before the clear, so the rebuilt list and its
            // selection are painted once.
            this.ListView.EndUpdate();
        }

        #region FindText_Bu
        /// <summary>
        /// 部門　検索したもののみ表示
        /// </summary>
        /// <param name="columnIndex">1列目に表示させたい列のインデックス</param>
        /// <param name="text">検索する文字列</param>
        private void FindText_Bu(int columnIndex, string text)
        {
            // The collation defaults to m_Collation but follows the sort column: CODE when sorting
            // by code and KANA when sorting by kana. Sorting by name keeps m_Collation.
            DatabaseCollationType collation = this.m_Collation;

            // ソート列を取得し、最優先ソートキーを比較方法に応じた順序にする
            if (this.SortColumn == this.ColumnHeaderCode)
            {
                // コードでソート
                collation = DatabaseCollationType.CODE;
            }
            else if (this.SortColumn == this.ColumnHeaderKana)
            {
                // カナでソート
                collation = DatabaseCollationType.KANA;
            }

            List<BEBu> selectedData = new List<BEBu>();
            // A row is kept when its Code, Kana or Name contains the text under that collation.
            // Empty text skips the search and leaves selectedData empty.
            if (!string.IsNullOrEmpty(text))
            {
                // The text length is read once and passed to every LogicalContains call.
                int targetLength = text.Length;
                selectedData.AddRange(
                    this.ConditionData.BuList.FindAll(bu =>
                        StringTool.LogicalContains(bu.Code, text, targetLength, collation)
                        || StringTool.LogicalContains(bu.Kana, text, targetLength, collation)
                        || StringTool.LogicalContains(bu.Name, text, targetLength, collation)
                    )
                );
            }

            // Matches keep BuList order and use the same Code, Kana and Name column layout as the
            // full list.
            if (selectedData.Count > 0)
            {
                // Rows start checked only in All mode.
                bool selectAll = (this.SelectedType == SelectType.All);
                ListViewItem[] items = new ListViewItem[selectedData.Count];
                int row = 0;

                selectedData.ForEach(delegate (BEBu info)
                {
                    items[row++] = new ListViewItem
                    {
                        Tag = info,
                        Checked = selectAll,
                        Text = info.Code,
                        SubItems =
                        {
                            info.Kana,
                            info.Name,
                        },
                    };
                });

                this.ListView.Items.AddRange(items);
            }
            else
            {
                // With no match, including empty text, the method falls back to
                // InitListViewItems_Bu instead of adding nothing to the cleared list.
                this.InitListViewItems_Bu();
            }
        }
        #endregion

        #region FindText_BuGroup
        /// <summary>
        /// 部門グループ　検索したもののみ表示
        /// </summary>
        /// <param name="columnIndex">1列目に表示させたい列のインデックス</param>
        /// <param name="text">リストビューで検索する文字列</param>
        private void FindText_BuGroup(int columnIndex, string text)
        {
            // Collation follows the sort column in the same way as in FindText_Bu.
            DatabaseCollationType collation = this.m_Collation;

            // ソート列を取得し、最優先ソートキーを比較方法に応じた順序にする
            if (this.SortColumn == this.ColumnHeaderCode)
            {
                // コードでソート
                collation = DatabaseCollationType.CODE;
            }
            else if (this.SortColumn == this.ColumnHeaderKana)
            {
                // カナでソート
                collation = DatabaseCollationType.KANA;
            }

            List<BEBuGroup> selectedData = new List<BEBuGroup>();
            // Each BuGroupList row is matched on Code, Kana or Name; empty text adds nothing.
            if (!string.IsNullOrEmpty(text))
            {
                int targetLength = text.Length;
                // Matches keep BuGroupList order.
                selectedData.AddRange(
                    this.ConditionData.BuGroupList.FindAll(bu =>
                        StringTool.LogicalContains(bu.Code, text, targetLength, collation)
                        || StringTool.LogicalContains(bu.Kana, text, targetLength, collation)
                        || StringTool.LogicalContains(bu.Name, text, targetLength, collation)
                    )
                );
            }

            if (selectedData.Count > 0)
            {
                // Rows start checked only in All mode.
                bool selectAll = (this.SelectedType == SelectType.All);
                ListViewItem[] items = new ListViewItem[selectedData.Count];
                int row = 0;

                selectedData.ForEach(delegate (BEBuGroup info)
                {
                    items[row++] = new ListViewItem
                    {
                        Tag = info,
                        Checked = selectAll,
                        Text = info.Code,
                        SubItems =
                        {
                            info.Kana,
                            info.Name,
                        },
                    };
                });

                this.ListView.Items.AddRange(items);
            }
            else
            {
                // Empty text or no hits falls back to InitListViewItems_BuGroup.
                this.InitListViewItems_BuGroup();
            }
        }
        #endregion

        #region FindText_Kmk
        /// <summary>
        /// 科目　検索したもののみ表示
        /// </summary>
        /// <param name="columnIndex">1列目に表示させたい列のインデックス</param>
        /// <param name="text">リストビューで検索する文字列</param>
        private void FindText_Kmk(int columnIndex, string text)
        {
            // Collation follows the sort column in the same way as in FindText_Bu.
            DatabaseCollationType collation = this.m_Collation;

            // ソート列を取得し、最優先ソートキーを比較方法に応じた順序にする
            if (this.SortColumn == this.ColumnHeaderCode)
            {
                // コードでソート
                collation = DatabaseCollationType.CODE;
            }
            else if (this.SortColumn == this.ColumnHeaderKana)
            {
                // カナでソート
                collation = DatabaseCollationType.KANA;
            }

            List<BEKmk> selectedData = new List<BEKmk>();
            // Each KmkList row is matched on Code, Kana or Name; empty text adds nothing.
            if (!string.IsNullOrEmpty(text))
            {
                int targetLength = text.Length;
                // Matches keep KmkList order.
                selectedData.AddRange(
                    this.ConditionData.KmkList.FindAll(bu =>
                        StringTool.LogicalContains(bu.Code, text, targetLength, collation)
                        || StringTool.LogicalContains(bu.Kana, text, targetLength, collation)
                        || StringTool.LogicalContains(bu.Name, text, targetLength, collation)
                    )
                );
            }

            if (selectedData.Count > 0)
            {
                bool selectAll = (this.SelectedType == SelectType.All);
                ListViewItem[] items = new ListViewItem[selectedData.Count];
                int row = 0;

                selectedData.ForEach(delegate (BEKmk info)
                {
                    // Even in All mode, a Kmk with IsInputProhibited starts unchecked. For
                    // example, selectAll true and IsInputProhibited true give Checked false.
                    items[row++] = new ListViewItem
                    {
                        Tag = info,
                        Checked =
                            // すべて選択
                            (selectAll
                                // 科目入力不可の科目なら、選択状態にしない
                                && !info.IsInputProhibited),
                        Text = info.Code,
                        SubItems =
                        {
                            info.Kana,
                            info.Name,
                        },
                    };
                });

                this.ListView.Items.AddRange(items);
            }
            else
            {
                // Empty text or no hits falls back to InitListViewItems_Kmk.
                this.InitListViewItems_Kmk();
            }
        }
        #endregion

        #region FindText_ReserveKmk
        /// <summary>
        ///  予備科目名称　検索したもののみ表示
        /// </summary>
        /// <param name="columnIndex">1列目に表示させたい列のインデックス</param>
        /// <param name="text">リストビューで検索する文字列</param>
        private void FindText_ReserveKmk(int columnIndex, string text)
        {
            // Collation follows the sort column in the same way as in FindText_Bu.
            DatabaseCollationType collation = this.m_Collation;

            // ソート列を取得し、最優先ソートキーを比較方法に応じた順序にする
            if (this.SortColumn == this.ColumnHeaderCode)
            {
                // コードでソート
                collation = DatabaseCollationType.CODE;
            }
            else if (this.SortColumn == this.ColumnHeaderKana)
            {
                // カナでソート
                collation = DatabaseCollationType.KANA;
            }
            //---------------------------------------------

            int targetLength = text.Length;
            // selectAll and result are captured by the delegates below; result holds the match
            // outcome for the id being checked.
            bool selectAll = (this.SelectedType == SelectType.All);
            bool result = false;

            //-------------------------------------
            // (1)予備科目補助名称コンボ
            BEReserveKmkHojo selectedReserveKmkHojoName = this.LabeledComboBoxReserveKmkHojoName.SelectedItem as BEReserveKmkHojo;
            // With no reserve name selected there is nothing to filter, so the method returns and
            // the list stays empty from FindText's clear.
            if (selectedReserveKmkHojoName == null)
            {
                return;
            }

            //------------------------------------------------
            // (2)予備科目補助リスト(検索済み) (科目)
            if (this.DialogType == OutputSpecifyDialogTypeEnum.KmkOutputSpecify)
            {
                // In the Kmk dialog, each id of the chosen reserve name is resolved in KmkList.
                // Ids with no Kmk are skipped, and matches keep ReserveIdList order.
                List<BEKmk> filteredKmkList = new List<BEKmk>();

                selectedReserveKmkHojoName.ReserveIdList
                    .ForEach(delegate (int reserveId)
                    {
                        // Find scans KmkList once per id, so the work grows with the number of ids
                        // times the number of Kmks.
                        BEKmk kmk = this.ConditionData.KmkList
                            .Find(targetKmk => targetKmk.Id == reserveId);

                        if (kmk != null)
                        {
                            // 科目名で値のチェック
                            result =
                                StringTool.LogicalContains(kmk.Code, text, targetLength, collation)
                                || StringTool.LogicalContains(kmk.Kana, text, targetLength, collation)
                                || StringTool.LogicalContains(kmk.Name, text, targetLength, collation);

                            // ListViewにdetail値を付加し結果値をtrueに
                            if (result)
                            {
                                filteredKmkList.Add(kmk);
                            }
                        }
                    });

                // リストビューにデータを挿入
                if (filteredKmkList.Count > 0)
                {
                    // Each matched Kmk becomes one row with the same Code, Kana and Name layout as
                    // the other lists.
                    ListViewItem[] items = new ListViewItem[filteredKmkList.Count];
                    int row = 0;

                    filteredKmkList.ForEach(delegate (BEKmk kmk)
                    {
                        // Kmk rows follow the same check rule as FindText_Kmk: they start checked
                        // only in All mode and only when input is not prohibited.
                        items[row++] = new ListViewItem
                        {
                            Tag = kmk,
                            Checked =
                                (selectAll
                                    && !kmk.IsInputProhibited),
                            Text = kmk.Code,
                            SubItems =
                            {
                                kmk.Kana,
                                kmk.Name,
                            },
                        };
                    });

                    // These rows are added without groups; grouping is built only on the Hojo
                    // paths below.
                    this.ListView.Items.AddRange(items);
                }
                else
                {
                    //----------------------------------------
                    //ListViewに検索文字列が存在しない場合、
                    //元々ListViewに存在していた値を代入する
                    //----------------------------------------

                    this.InitListViewItems_ReserveKmk();
                }
                // The Kmk dialog is fully handled by this point, including the fallback when
                // nothing matched, so the Hojo paths below do not run for it.
                return;
            }

            //-------------------------------------------
            // (3)予備科目補助リスト(検索済み) (補助科目)
            // ListViewに表示する表示用フィールド追加
            List<BEKmk> kmkList = new List<BEKmk>();

            // Outside the Kmk dialog, IsHojoSimpleMode decides whether reserve ids are resolved in
            // HojoSimpleList or in HojoList.
            if (this.IsHojoSimpleMode)
            {
                BEHojoSimple hojoSimple = null;
                List<BEHojoSimple> filteredItems = new List<BEHojoSimple>();

                selectedReserveKmkHojoName.ReserveIdList
                    .ForEach(delegate (int reserveId)
                    {
                        // result初期化とIdに紐付く科目があるか検索
                        result = false;
                        // Each id is looked up in HojoSimpleList; ids with no row are skipped.
                        hojoSimple = this.ConditionData.HojoSimpleList
                            .Find(targetHojo => targetHojo.Id == reserveId);

                        if (hojoSimple != null)
                        {
                            // 補助科目名で値のチェック
                            result =
                                StringTool.LogicalContains(hojoSimple.Code, text, targetLength, collation)
                                || StringTool.LogicalContains(hojoSimple.Kana, text, targetLength, collation)
                                || StringTool.LogicalContains(hojoSimple.Name, text, targetLength, collation);

                            // ListViewにdetail値を付加し結果値をtrueに
                            if (result)
                            {
                                // グループ表示ならグループ情報を取得する
                                if (this.IsShowGroup)
                                {
                                    kmkList = this.ConditionData.KmkList.FindAll(kmk => kmk.Id == hojoSimple.KmkId);
                                }

                                filteredItems.Add(hojoSimple);
                            }
                        }
                    });

                // リストビューにデータを挿入
                if (filteredItems.Count > 0)
                {
                    // Groups are built from the KmkIds of all matched hojoSimple rows, so one
                    // group is added for each such Kmk.
                    if (this.IsShowGroup)
                    {
                        //-----------------------------------------
                        // ListViewGroupに科目をセットする
                        //-----------------------------------------
                        kmkList = this.ConditionData.KmkList
                            .FindAll(kmk => filteredItems.Exists(matched => matched.KmkId == kmk.Id));

                        // Groups are ordered by Kmk Code, then Kana, Name and Id under m_Collation
                        // rather than the search collation. Group 0 is therefore the first Kmk in
                        // this order.
                        kmkList.Sort(delegate(BEKmk x, BEKmk y)
                        {
                            int ret = StringTool.Compare(x.Code, y.Code, this.m_Collation);
                            if (ret == 0)
                            {
                                ret = StringTool.Compare(x.Kana, y.Kana, this.m_Collation);
                            }
                            if (ret == 0)
                            {
                                ret = StringTool.Compare(x.Name, y.Name, this.m_Collation);
                            }
                            if (ret == 0)
                            {
                                ret = x.Id - y.Id;
                            }
                            return ret;
                        });

                        kmkList.ForEach(delegate (BEKmk kmk)
                        {
                            // Each group's header text is the Kmk name.
                            ListViewGroup group = new ListViewGroup(kmk.Name);
                            this.ListView.Groups.Add(group);
                        });
                    }

                    // Rows keep the order in which their ids appear in ReserveIdList.
                    ListViewItem[] items = new ListViewItem[filteredItems.Count];
                    int row = 0;

                    filteredItems.ForEach(delegate (BEHojoSimple hojoSimple2)
                    {
                        // A hojo row starts checked only in All mode and only when its KmkLockType
                        // is None; any other lock type leaves it unchecked.
                        items[row++] = new ListViewItem
                        {
                            Tag = hojoSimple2,
                            Checked =
                                (selectAll
                                    && hojoSimple2.KmkLockType == MasterLockType.None
                                    ),
                            Text = hojoSimple2.Code,
                            SubItems =
                            {
                                hojoSimple2.Kana,
                                hojoSimple2.Name,
                            },
                        };
                    });

                    // The rows are added in one AddRange call after any groups have been created.
                    this.ListView.Items.AddRange(items);
                }
                else
                {
                    // When no HojoSimple row matched, the method falls back to
                    // InitListViewItems_ReserveKmk.
                    this.InitListViewItems_ReserveKmk();
                }
                // Returning here keeps the HojoList path below from running in HojoSimple mode.
                return;
            }

            // ListViewに表示する表示用フィールド追加
            BEHojo hojo = null;

            // The remaining path resolves reserve ids in HojoList and mirrors the HojoSimple path
            // with BEHojo rows.
            List<BEHojo> filteredItems2 = new List<BEHojo>();

            //----------------------------------------------
            // (3) 予備科目補助リスト(検索済み) (補助科目)
            selectedReserveKmkHojoName.ReserveIdList
                .ForEach(delegate (int reserveId)
                {
                    // result初期化とIdに紐付く科目があるか検索
                    result = false;
                    // Ids without a HojoList row are skipped; a row is kept when its Code, Kana or
                    // Name contains the text.
                    hojo = this.ConditionData.HojoList
                        .Find(targetHojo => targetHojo.Id == reserveId);

                    if (hojo != null)
                    {
                        // 補助科目名で値のチェック
                        result =
                            StringTool.LogicalContains(hojo.Code, text, targetLength, collation)
                            || StringTool.LogicalContains(hojo.Kana, text, targetLength, collation)
                            || StringTool.LogicalContains(hojo.Name, text, targetLength, collation);

                        // ListViewにdetail値を付加し結果値をtrueに
                        if (result)
                        {
                            // グループ表示ならグループ情報を取得する
                            if (this.IsShowGroup)
                            {
                                kmkList = this.ConditionData.KmkList.FindAll(kmk => kmk.Id == hojo.KmkId);
                            }

                            filteredItems2.Add(hojo);
                        }
                    }
                });

            // リストビューにデータを挿入
            if (filteredItems2.Count > 0)
            {
                if (this.IsShowGroup)
                {
                    //-----------------------------------------
                    // ListViewGroupに科目をセットする
                    //-----------------------------------------
                    kmkList = this.ConditionData.KmkList
                        .FindAll(kmk => filteredItems2.Exists(matched => matched.KmkId == kmk.Id));

                    // Groups use the same order as the HojoSimple path: Code, Kana, Name and Id
                    // under m_Collation.
                    kmkList.Sort(delegate(BEKmk x, BEKmk y)
                    {
                        int ret = StringTool.Compare(x.Code, y.Code, this.m_Collation);
                        if (ret == 0)
                        {
                            ret = StringTool.Compare(x.Kana, y.Kana, this.m_Collation);
                        }
                        if (ret == 0)
                        {
                            ret = StringTool.Compare(x.Name, y.Name, this.m_Collation);
                        }
                        if (ret == 0)
                        {
                            ret = x.Id - y.Id;
                        }
                        return ret;
                    });

                    kmkList.ForEach(delegate (BEKmk kmk)
                    {
                        ListViewGroup group = new ListViewGroup(kmk.Name);
                        this.ListView.Groups.Add(group);
                    });
                }      
                // The item array is sized to the matches and filled in ReserveIdList order.
                ListViewItem[] items = new ListViewItem[filteredItems2.Count];
                int row = 0;

                filteredItems2.ForEach(delegate (BEHojo hojo2)
                {
                    // Uses the same check rule as HojoSimple rows: the row starts checked only in
                    // All mode and only when KmkLockType is None.
                    items[row++] = new ListViewItem
                    {
                        Tag = hojo2,
                        Checked =
                            (selectAll
                                && hojo2.KmkLockType == MasterLockType.None
                                ),
                        Text = hojo2.Code,
                        SubItems =
                        {
                            hojo2.Kana,
                            hojo2.Name,
                        },
                    };
                });

                this.ListView.Items.AddRange(items);
                // Returning here leaves the call below for the case where nothing matched.
                return;
            }

            // Reached only when no HojoList row matched, so the list is reloaded through
            // InitListViewItems_ReserveKmk.
            this.InitListViewItems_ReserveKmk();
        }
        #endregion
        #endregion
        #endregion
    }
}
