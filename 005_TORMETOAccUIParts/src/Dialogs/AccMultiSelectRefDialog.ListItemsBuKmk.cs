/*
 * Fills the dialog's list view with selectable master records and then reapplies a saved
 * selection. InitListViewItems clears the list and picks one loader, using SelectedType and, for
 * the None, Manual and ForOutputTransferConditionFromAccount values, DialogType as well. Each
 * loader shown here installs a comparer into the shared m_ListViewSorter and sorts its
 * ConditionData list in place by the current SortColumn. It then adds one ListViewItem per kept
 * entity, with the entity stored in Tag. InitSelectedListItems works on the items already loaded
 * and selects those whose Tag id appears in SelectedIdList. Both methods hold m_IsInitializing
 * true while they change items.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Linq;
using TORMETO.Controls;
using TORMETO.UITools;
using TORMETO.Acc.ClCommon;
using TORMETO.Acc.BusinessEntity;
using TORMETO.BaseFramework;

namespace TORMETO.Acc.UIParts.Dialogs
{
    public partial class AccMultiSelectRefDialog : TormetoDialog
    {
        #region initialization

        /// <summary>リストビュー項目の初期化
        /// 
        /// </summary>
        private void InitListViewItems()
        {
            // Stays null when the cursor is already a wait cursor, so the finally block leaves it
            // alone. Otherwise the cursor is put back to Cursors.Default afterwards, not to
            // whatever non-wait cursor was set before.
            Cursor cKeep = null;
            try
            {
                if (this.Cursor != Cursors.WaitCursor)
                {
                    cKeep = Cursors.Default;
                    this.Cursor = Cursors.WaitCursor;
                }

                // The collation is copied into the sorter before it is attached. The loader called
                // below then replaces the sorter's Comparer with one that matches its entity type.
                this.m_ListViewSorter.Type = this.m_Collation;
                this.ListView.ListViewItemSorter = m_ListViewSorter;
                // Raised for the whole rebuild and lowered again just before EndUpdate.
                this.m_IsInitializing = true;
                // BeginUpdate stops redrawing while the list is rebuilt. Groups and items are
                // cleared so that a reload replaces the old rows instead of adding to them.
                this.ListView.BeginUpdate();
                this.ListView.Groups.Clear();
                this.ListView.Items.Clear();

                switch (SelectedType)
                {
                    case SelectType.None:
                    case SelectType.Manual:
                    case SelectType.ForOutputTransferConditionFromAccount:
                        // For these three SelectType values the dialog type decides which master
                        // is listed. The two Hojo dialog types share one loader. A DialogType not
                        // named here loads nothing and leaves the list empty.
                        switch (DialogType)
                        {
                            case OutputSpecifyDialogTypeEnum.BuOutputSpecify:
                                this.InitListViewItems_Bu();
                                break;
                            case OutputSpecifyDialogTypeEnum.KmkOutputSpecify:
                                this.InitListViewItems_Kmk();
                                break;
                            case OutputSpecifyDialogTypeEnum.HojoOutputSpecify:
                            case OutputSpecifyDialogTypeEnum.HojoOutputSpecifyOnlyHojo: 
                                this.InitListViewItems_Hojo();
                                break;
                            case OutputSpecifyDialogTypeEnum.TransferSpecify:
                                this.InitListViewItems_Transfer();
                                break;
                            case OutputSpecifyDialogTypeEnum.BuGroupSpecify:
                                this.InitListViewItems_BuGroup();
                                break;
                            case OutputSpecifyDialogTypeEnum.RemOutputSpecify:
                                this.InitListViewItems_Rem();
                                break;
                            case OutputSpecifyDialogTypeEnum.AutoOutputSpecify:
                                this.InitListViewItems_Auto();
                                break;
                            case OutputSpecifyDialogTypeEnum.ReserveOutputSpecify:
                                this.InitListViewItems_Reserve();
                                break;
                            case OutputSpecifyDialogTypeEnum.AllocationPatternOutputSpecofy:
                                this.InitListViewItems_AllocationPattern();
                                break;
                            case OutputSpecifyDialogTypeEnum.JournalErrorMessageOutputSpecify:
                                this.InitListViewItems_JournalErrorMessage();
                                break;
                            case OutputSpecifyDialogTypeEnum.ForeignCurrencyOutputSpecify:
                                this.InitListViewItems_ForeignCurrency();
                                break;
                            case OutputSpecifyDialogTypeEnum.CashFlowItemOutputSpecify:
                                this.InitListViewItems_CashFlowItem();
                                break;
                            case OutputSpecifyDialogTypeEnum.FinancingItemOutputSpecify:
                                this.InitListViewItems_FinancingItem();
                                break;
                            case OutputSpecifyDialogTypeEnum.AllocationCalculatedItemOutputSpecify:
                                this.InitListViewItems_AllocationCalculatedItem();
                                break;
                            case OutputSpecifyDialogTypeEnum.AllocationBasisOutputSpecify:
                                this.InitListViewItems_AllocationBasis();
                                break;
                            case OutputSpecifyDialogTypeEnum.TaxClassRefDialog:
                                this.InitListViewItems_TaxClass();
                                break;
                        }
                        break;

                    // Each Only value loads exactly one master, whatever DialogType is.
                    // OnlyReserveKmk has its own loader, which no DialogType case uses.
                    case SelectType.OnlyBu:
                        this.InitListViewItems_Bu();
                        break;
                    case SelectType.OnlyBuGroup:
                        this.InitListViewItems_BuGroup();
                        break;
                    case SelectType.OnlyKmk:
                        this.InitListViewItems_Kmk();
                        break;
                    case SelectType.OnlyHojo:
                        this.InitListViewItems_Hojo();
                        break;
                    case SelectType.OnlyReserveKmk:
                        this.InitListViewItems_ReserveKmk();
                        break;
                    case SelectType.OnlyTransfer:
                        this.InitListViewItems_Transfer();
                        break;
                    case SelectType.OnlyRem:
                        this.InitListViewItems_Rem();
                        break;
                    case SelectType.OnlyAuto:
                        this.InitListViewItems_Auto();
                        break;
                    case SelectType.OnlyReserve:
                        this.InitListViewItems_Reserve();
                        break;
                    case SelectType.OnlyAllocationPattern:
                        this.InitListViewItems_AllocationPattern();
                        break;
                    case SelectType.OnlyJournalErrorMessage:
                        this.InitListViewItems_JournalErrorMessage();
                        break;
                    case SelectType.OnlyForeignCurrency:
                        this.InitListViewItems_ForeignCurrency();
                        break;
                    case SelectType.OnlyCashFlowItem:
                        this.InitListViewItems_CashFlowItem();
                        break;
                    case SelectType.OnlyFinancingItem:
                        this.InitListViewItems_FinancingItem();
                        break;
                    case SelectType.OnlyAllocationCalculatedItem:
                        this.InitListViewItems_AllocationCalculatedItem();
                        break;
                    case SelectType.OnlyAllocationBasis:
                        this.InitListViewItems_AllocationBasis();
                        break;
                }
                // Automatic first-row selection applies only when all of these hold: SelectedType
                // is not None or ForOutputTransferConditionFromAccount, the dialog is not a
                // TaxClassRefDialog, and at least one item was loaded. With None, the loaders have
                // already selected every item through selectAll.
                if ((this.SelectedType != SelectType.None) &&
                    (this.SelectedType != SelectType.ForOutputTransferConditionFromAccount) &&
                    (this.DialogType != OutputSpecifyDialogTypeEnum.TaxClassRefDialog) &&
                    (0 < this.ListView.Items.Count))
                {
                    // With OnlyReserveKmk every loaded item is selected, not just the first.
                    if (this.SelectedType == SelectType.OnlyReserveKmk)
                    {
                        foreach (ListViewItem item in this.ListView.Items)
                        {
                            item.Selected = true;
                        }
                    }
                    else if (this.IsShowGroup && (0 < this.ListView.Groups.Count))
                    {
                        // グループ表示を行う場合はTopItemが取得できないため(.NET1.1)ListView.Groups[0].Items[0]を使用
                        this.ListView.Groups[0].Items[0].Selected = true;
                        // Uses the first item of the first group. This needs that group to hold at
                        // least one item.
                        this.ListView.Groups[0].Items[0].Focused = true;
                        this.ListView.Groups[0].Items[0].EnsureVisible();
                    }
                    else
                    {
                        // Without groups, the topmost visible item is selected, focused and
                        // scrolled into view.
                        this.ListView.TopItem.Selected = true;
                        this.ListView.TopItem.Focused = true;
                        this.ListView.TopItem.EnsureVisible();
                    }
                }
                // The flag is cleared before EndUpdate, so it is already false when the list
                // redraws.
                this.m_IsInitializing = false;
                this.ListView.EndUpdate();
            }
            finally
            {
                // cKeep is non-null only if this method switched to the wait cursor, so the cursor
                // is restored only in that case.
                if (cKeep != null)
                {
                    this.Cursor = cKeep;
                }
            }
        }

        /// <summary>リストビュー項目の初期化（既存選択状態の反映）
        /// 
        /// </summary>
        private void InitSelectedListItems()
        {
            // Clears any current selection first, so the result depends only on SelectedType and
            // SelectedIdList. With Manual, or any value not listed below, the list ends with
            // nothing selected.
            this.m_IsInitializing = true;
            this.ListView.SuspendLayout();
            this.ListView.SelectedIndices.Clear();

            switch (SelectedType)
            {
                // None means "everything", so every item is selected without looking at
                // SelectedIdList.
                case SelectType.None:
                    foreach (ListViewItem item in this.ListView.Items)
                    {
                        item.Selected = true;
                    }
                    break;
                case SelectType.OnlyBu:
                case SelectType.OnlyKmk:
                case SelectType.OnlyHojo:
                case SelectType.OnlyReserveKmk:
                case SelectType.OnlyBuGroup:
                case SelectType.OnlyTransfer:
                case SelectType.OnlyRem:
                case SelectType.OnlyAuto:
                case SelectType.OnlyReserve:
                case SelectType.OnlyAllocationPattern:
                case SelectType.OnlyJournalErrorMessage:
                case SelectType.OnlyForeignCurrency:
                case SelectType.OnlyCashFlowItem:
                case SelectType.OnlyFinancingItem:
                case SelectType.OnlyAllocationCalculatedItem:
                case SelectType.OnlyAllocationBasis:
                    // True only for the Hojo list when both the simple and the common Hojo modes
                    // are on. The last operand uses the non-short-circuit &, which gives the same
                    // result for bools. In that mode items carry BEHojoSimple tags and are matched
                    // by HojoUnionId; every other list casts its Tag to IEntityId and matches by
                    // Id.
                    bool IsSimpleHojoList = ((this.SelectedType == SelectType.OnlyHojo) && (this.IsHojoSimpleMode) & this.IsCommonHojoMode);
                    foreach (ListViewItem item in this.ListView.Items)
                    {
                        // Example: SelectedIdList is {5, 9} and items have ids 3, 5 and 9. Items 5
                        // and 9 are selected, and item 9 keeps the focus because it is the last
                        // match in list order.
                        int itemId = (IsSimpleHojoList == true) ? ((BEHojoSimple)item.Tag).HojoUnionId : ((IEntityId)item.Tag).Id;
                        // A linear search of SelectedIdList for each item. Ids in the list that
                        // match no item are ignored.
                        int index = this.SelectedIdList.FindIndex(id => id == itemId);
                        if (index != -1)
                        {
                            item.Selected = true;
                            // Only one ListView item can hold focus, so each match takes the focus
                            // from the previous one.
                            item.Focused = true;
                        }
                    }

                    // If no saved id matched any item, fall back to the first row, as
                    // InitListViewItems does, so that something is still selected.
                    if ((0 < this.ListView.Items.Count) && (this.ListView.SelectedItems.Count == 0))
                    {
                        if (this.IsShowGroup && (0 < this.ListView.Groups.Count))
                        {
                            // グループ表示を行う場合はTopItemが取得できないため(.NET1.1)ListView.Groups[0].Items[0]を使用
                            this.ListView.Groups[0].Items[0].Selected = true;
                            // Same first-group workaround as in InitListViewItems. It needs the
                            // first group to be non-empty.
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
                    break;
            }
            // Layout resumes before the flag is cleared.
            this.ListView.ResumeLayout();
            this.m_IsInitializing = false;
        }

        #endregion initialization

        #region master relative

		/// <summary>部門一覧項目の初期化
		/// 
		/// </summary>
        private void InitListViewItems_Bu()
        {
            // Installed into the sorter that InitListViewItems attached to the list view.
            this.m_ListViewSorter.Comparer = new BuComparer();

            // The header objects are compared by reference. If SortColumn is none of the three
            // headers, BuList keeps its current order. The sort changes ConditionData.BuList
            // itself, so other code that reads that list sees the new order.
            if (Object.ReferenceEquals(this.SortColumn, this.ColumnHeaderCode))
            {
                // Code sort with ties broken by Kana, then Name, then Id. Example: two records
                // with Code "01" and the same Kana but Names "A" and "B" are ordered by Name.
                this.ConditionData.BuList.Sort((x, y) =>
                {
                    int ret = StringTool.Compare(x.Code, y.Code, m_Collation);
                    if (ret == 0)
                    {
                        ret = StringTool.Compare(x.Kana, y.Kana, m_Collation);
                    }
                    if (ret == 0)
                    {
                        ret = StringTool.Compare(x.Name, y.Name, m_Collation);
                    }
                    if (ret == 0)
                    {
                        // Id is the last tie-break. Records that differ only by Id still get a
                        // fixed order.
                        ret = x.Id - y.Id;
                    }
                    return ret;
                });
            }
            else if (Object.ReferenceEquals(this.SortColumn, this.ColumnHeaderName))
            {
                // Name is the primary key here, with ties broken by Code, then Kana, then Id.
                this.ConditionData.BuList.Sort((x, y) =>
                {
                    int ret = StringTool.Compare(x.Name, y.Name, m_Collation);
                    if (ret == 0)
                    {
                        ret = StringTool.Compare(x.Code, y.Code, m_Collation);
                    }
                    if (ret == 0)
                    {
                        ret = StringTool.Compare(x.Kana, y.Kana, m_Collation);
                    }
                    if (ret == 0)
                    {
                        ret = x.Id - y.Id;
                    }
                    return ret;
                });
            }
            else if (Object.ReferenceEquals(this.SortColumn, this.ColumnHeaderKana))
            {
                // Kana is the primary key here, with ties broken by Code, then Name, then Id.
                this.ConditionData.BuList.Sort((x, y) =>
                {
                    int ret = StringTool.Compare(x.Kana, y.Kana, m_Collation);
                    if (ret == 0)
                    {
                        ret = StringTool.Compare(x.Code, y.Code, m_Collation);
                    }
                    if (ret == 0)
                    {
                        ret = StringTool.Compare(x.Name, y.Name, m_Collation);
                    }
                    if (ret == 0)
                    {
                        ret = x.Id - y.Id;
                    }
                    return ret;
                });
            }


            // Only SelectType.None pre-selects the rows as they are created. Every other mode
            // starts with nothing selected and leaves selection to InitListViewItems and
            // InitSelectedListItems.
            bool selectAll = (this.SelectedType == SelectType.None);
            List<ListViewItem> items = new List<ListViewItem>();
            this.ConditionData.BuList.ForEach(entity =>
            {
                // A null PredicateBu keeps every record. Otherwise, records for which it returns
                // false get no row.
                if ((this.PredicateBu != null) && (!this.PredicateBu(entity)))
                {
                    return;
                }

                // Column texts are given in the order Code, Kana, Name.
                ListViewItem item = new ListViewItem(new string[]
                    {
                        entity.Code,
                        entity.Kana,
                        entity.Name
                    });
                // InitSelectedListItems reads the entity back from Tag to match it against
                // SelectedIdList.
                item.Tag = entity;
                item.Selected = selectAll;
                items.Add(item);
            });

            // All rows are added in one call, after filtering, instead of one at a time.
            this.ListView.Items.AddRange(items.ToArray());
        }

        private void InitListViewItems_BuGroup()
        {
            // Uses the same sort chains as the Bu loader but a group comparer for the list view.
            this.m_ListViewSorter.Comparer = new BuGroupComparer();

            if (Object.ReferenceEquals(this.SortColumn, this.ColumnHeaderCode))
            {
                this.ConditionData.BuGroupList.Sort((x, y) =>
                {
                    int ret = StringTool.Compare(x.Code, y.Code, m_Collation);
                    if (ret == 0)
                    {
                        ret = StringTool.Compare(x.Kana, y.Kana, m_Collation);
                    }
                    if (ret == 0)
                    {
                        ret = StringTool.Compare(x.Name, y.Name, m_Collation);
                    }
                    if (ret == 0)
                    {
                        ret = x.Id - y.Id;
                    }
                    return ret;
                });
            }
            else if (Object.ReferenceEquals(this.SortColumn, this.ColumnHeaderName))
            {
                this.ConditionData.BuGroupList.Sort((x, y) =>
                {
                    int ret = StringTool.Compare(x.Name, y.Name, m_Collation);
                    if (ret == 0)
                    {
                        ret = StringTool.Compare(x.Code, y.Code, m_Collation);
                    }
                    if (ret == 0)
                    {
                        ret = StringTool.Compare(x.Kana, y.Kana, m_Collation);
                    }
                    if (ret == 0)
                    {
                        ret = x.Id - y.Id;
                    }
                    return ret;
                });
            }
            else if (Object.ReferenceEquals(this.SortColumn, this.ColumnHeaderKana))
            {
                this.ConditionData.BuGroupList.Sort((x, y) =>
                {
                    int ret = StringTool.Compare(x.Kana, y.Kana, m_Collation);
                    if (ret == 0)
                    {
                        ret = StringTool.Compare(x.Code, y.Code, m_Collation);
                    }
                    if (ret == 0)
                    {
                        ret = StringTool.Compare(x.Name, y.Name, m_Collation);
                    }
                    if (ret == 0)
                    {
                        ret = x.Id - y.Id;
                    }
                    return ret;
                });
            }


            bool selectAll = (this.SelectedType == SelectType.None);
            // Every group becomes a row, because there is no predicate here. So the array is sized
            // to the full list count, and row fills it in list order.
            var items = new ListViewItem[this.ConditionData.BuGroupList.Count];
            var row = 0;
            this.ConditionData.BuGroupList.ForEach(entity =>  
            {
                var item = new ListViewItem(new string[]
                    {
                        entity.Code,
                        entity.Kana,
                        entity.Name
                    });
                item.Tag = entity;
                item.Selected = selectAll;
                // row advances once per entity. It ends equal to the array length, so no slot is
                // left null.
                items[row++] = item;
            });
            this.ListView.Items.AddRange(items);
        }

        /// <summary>科目一覧項目の初期化
        /// 
        /// </summary>
        private void InitListViewItems_Kmk()
        {
            // Account loader. Same sort chains as Bu, but records can be dropped by three separate
            // filters before rows are built.
            this.m_ListViewSorter.Comparer = new KmkComparer();

            // Sorts ConditionData.KmkList in place when SortColumn is one of the three headers, as
            // in the Bu loader.
            if (Object.ReferenceEquals(this.SortColumn, this.ColumnHeaderCode))
            {
                this.ConditionData.KmkList.Sort((x, y) =>
                {
                    int ret = StringTool.Compare(x.Code, y.Code, m_Collation);
                    if (ret == 0)
                    {
                        ret = StringTool.Compare(x.Kana, y.Kana, m_Collation);
                    }
                    if (ret == 0)
                    {
                        ret = StringTool.Compare(x.Name, y.Name, m_Collation);
                    }
                    if (ret == 0)
                    {
                        ret = x.Id - y.Id;
                    }
                    return ret;
                });
            }
            else if (Object.ReferenceEquals(this.SortColumn, this.ColumnHeaderName))
            {
                this.ConditionData.KmkList.Sort((x, y) =>
                {
                    int ret = StringTool.Compare(x.Name, y.Name, m_Collation);
                    if (ret == 0)
                    {
                        ret = StringTool.Compare(x.Code, y.Code, m_Collation);
                    }
                    if (ret == 0)
                    {
                        ret = StringTool.Compare(x.Kana, y.Kana, m_Collation);
                    }
                    if (ret == 0)
                    {
                        ret = x.Id - y.Id;
                    }
                    return ret;
                });
            }
            else if (Object.ReferenceEquals(this.SortColumn, this.ColumnHeaderKana))
            {
                this.ConditionData.KmkList.Sort((x, y) =>
                {
                    int ret = StringTool.Compare(x.Kana, y.Kana, m_Collation);
                    if (ret == 0)
                    {
                        ret = StringTool.Compare(x.Code, y.Code, m_Collation);
                    }
                    if (ret == 0)
                    {
                        ret = StringTool.Compare(x.Name, y.Name, m_Collation);
                    }
                    if (ret == 0)
                    {
                        ret = x.Id - y.Id;
                    }
                    return ret;
                });
            }


            // Pre-selects rows only when SelectedType is None, as in the other loaders.
            bool selectAll = (this.SelectedType == SelectType.None);
            List<ListViewItem> items = new List<ListViewItem>();
            this.ConditionData.KmkList.ForEach(entity =>
            {
                // Accounts whose UseMode is false are always skipped, before the predicate is
                // asked.
                if (!entity.UseMode)
                {
                    return;
                }

                // A null PredicateKmk keeps every account that is in use.
                if ((this.PredicateKmk != null) && (!this.PredicateKmk(entity)))
                {
                    return;
                }

                // This test uses DialogType, so it also applies when SelectedType is OnlyKmk. In a
                // Hojo dialog, an account is listed only if it has sub-items and is not locked for
                // reference. Example: HojoCount 3 with KmkLockType Reference is skipped, and
                // HojoCount 0 is skipped whatever the lock type.
                if (this.DialogType == OutputSpecifyDialogTypeEnum.HojoOutputSpecify ||
                    this.DialogType == OutputSpecifyDialogTypeEnum.HojoOutputSpecifyOnlyHojo)
                {
                    if ((entity.HojoCount == 0) ||
                        (entity.KmkLockType == MasterLockType.Reference))
                    {
                        return;
                    }
                }
                ListViewItem item = new ListViewItem(new string[]
                    {
                        entity.Code,
                        entity.Kana,
                        entity.Name
                    });
                // Tag holds the account entity, which InitSelectedListItems casts to IEntityId.
                item.Tag = entity;
                item.Selected = selectAll;
                items.Add(item);
            });

            // Adds all the kept accounts in one call. If every account was filtered out, the list
            // stays empty and InitListViewItems selects nothing.
            this.ListView.Items.AddRange(items.ToArray());
        }

        #endregion master relative
    }
}
