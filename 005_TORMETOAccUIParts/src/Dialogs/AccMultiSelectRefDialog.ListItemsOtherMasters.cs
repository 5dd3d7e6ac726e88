/*
 * Fills the dialog's list view with one kind of master record at a time, taken from a list held in
 * ConditionData. Each method first puts a kind-specific comparer on m_ListViewSorter. It then
 * sorts that list in place by the current SortColumn, comparing strings under m_Collation and
 * breaking ties down to Id. Next it builds one row per record that shows Code and Name and carries
 * the entity in Tag. Finally it adds all rows in one AddRange call. Because the sort is done on
 * the shared ConditionData list itself, the new order stays in that list after the method returns.
 * The cash flow and financing variants also drop records that fail an optional predicate, and rows
 * are only ever appended here, never cleared.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;

using TORMETO.UITools;
using TORMETO.Acc.ClCommon;
using TORMETO.Acc.BusinessEntity;
using TORMETO.Controls;
using TORMETO.BaseFramework;
using TORMETO.BusinessEntity;
using TORMETO.OutputTools;

namespace TORMETO.Acc.UIParts.Dialogs
{
    #region AccMultiSelectRefDialog クラス群

    /// <summary>
    /// AccMultiSelectRefDialog Class
    /// </summary>
    public partial class AccMultiSelectRefDialog : TormetoDialog
    {
        #region メソッド
        #region リスト項目

        #region 自動起票 リスト項目

        /// <summary>
        /// Builds rows for ConditionData.AutoList; the chosen SortColumn decides which key leads,
        /// and the other keys only break ties.
        /// </summary>
        private void InitListViewItems_Auto()
        {

            // Replaces the sorter's comparer with the one for this record kind, so later sorting
            // by the sorter matches these rows; the first order shown comes from sorting the list
            // below.
            m_ListViewSorter.Comparer = new AutoComparer();
            if (SortColumn == ColumnHeaderCode)
            {
                ConditionData.AutoList.Sort((x, y) =>
                {
                    // Key order is Code, then Kana, then Name, then Id; e.g. two records with Code
                    // "10" and equal Kana but Names "A" and "B" put "A" first. The Id difference
                    // is the last step, so two records with different Ids never compare equal and
                    // the order does not depend on the starting order.
                    var source = StringTool.Compare(x.Code, y.Code, m_Collation);
                    if (source == 0) source = StringTool.Compare(x.Kana, y.Kana, m_Collation);
                    if (source == 0) source = StringTool.Compare(x.Name, y.Name, m_Collation);
                    if (source == 0) source = x.Id - y.Id;
                    return source;
                });
            }
            else if (SortColumn == ColumnHeaderName)
            {
                ConditionData.AutoList.Sort((x, y) =>
                {
                    // Name leads here, with Code and Kana as the next tie-breakers, so records
                    // with the same name are grouped and ordered by code.
                    var source = StringTool.Compare(x.Name, y.Name, m_Collation);
                    if (source == 0) source = StringTool.Compare(x.Code, y.Code, m_Collation);
                    if (source == 0) source = StringTool.Compare(x.Kana, y.Kana, m_Collation);
                    if (source == 0) source = x.Id - y.Id;
                    return source;
                });
            }
            else if (SortColumn == ColumnHeaderKana)
            {
                ConditionData.AutoList.Sort(delegate(BEAuto x, BEAuto y)
                {
                    // Same keys with Kana first; written as an anonymous delegate, it behaves the
                    // same as the lambdas above.
                    int source = StringTool.Compare(x.Kana, y.Kana, m_Collation);
                    if (source == 0) source = StringTool.Compare(x.Code, y.Code, m_Collation);
                    if (source == 0) source = StringTool.Compare(x.Name, y.Name, m_Collation);
                    if (source == 0) source = x.Id - y.Id;
                    return source;
                }
                );
            }
            // True only when SelectedType is None; in that case every row starts selected,
            // otherwise this method leaves each row unselected. If SortColumn matched none of the
            // branches above, the list keeps its current order.
            bool selectAll = this.SelectedType == SelectType.None;
            // Sized to the list count, since every entity produces exactly one row; row walks it
            // in sorted order, so index 0 holds the first sorted record.
            ListViewItem[] items = new ListViewItem[ConditionData.AutoList.Count];
            int row = 0;
            ConditionData.AutoList.ForEach(entity =>
            {

                ListViewItem item = new ListViewItem(new string[] { entity.Code, entity.Name });
                // Tag keeps a reference to the entity itself, so the selected rows can be mapped
                // back to records without parsing the displayed text.
                item.Tag = entity;
                //選択状態にする
                item.Selected = selectAll;
                items[row++] = item;

            });
            // Appends all rows in one call in the sorted order; existing rows in ListView are not
            // removed here.
            ListView.Items.AddRange(items);

        }
        #endregion

        #region 予約仕訳 リスト項目

        /// <summary>
        /// Same flow as the other methods, applied to ConditionData.ReserveList with
        /// ReserveComparer.
        /// </summary>
        private void InitListViewItems_Reserve()
        {
            m_ListViewSorter.Comparer = new ReserveComparer();
            if (SortColumn == ColumnHeaderCode)
            {
                ConditionData.ReserveList.Sort((x, y) =>
                {
                    // Code, Kana, Name, then Id; e.g. Codes "001" and "002" order on Code alone,
                    // and the later keys are not consulted.
                    var source = StringTool.Compare(x.Code, y.Code, m_Collation);
                    if (source == 0) source = StringTool.Compare(x.Kana, y.Kana, m_Collation);
                    if (source == 0) source = StringTool.Compare(x.Name, y.Name, m_Collation);
                    if (source == 0) source = x.Id - y.Id;
                    return source;
                }
                );
            }
            else if (SortColumn == ColumnHeaderName)
            {
                ConditionData.ReserveList.Sort((x, y) =>
                {
                    var source = StringTool.Compare(x.Name, y.Name, m_Collation);
                    if (source == 0) source = StringTool.Compare(x.Code, y.Code, m_Collation);
                    if (source == 0) source = StringTool.Compare(x.Kana, y.Kana, m_Collation);
                    if (source == 0) source = x.Id - y.Id;
                    return source;
                }
                );
            }
            else if (SortColumn == ColumnHeaderKana)
            {
                ConditionData.ReserveList.Sort((x, y) =>
                {
                    var source = StringTool.Compare(x.Kana, y.Kana, m_Collation);
                    if (source == 0) source = StringTool.Compare(x.Code, y.Code, m_Collation);
                    if (source == 0) source = StringTool.Compare(x.Name, y.Name, m_Collation);
                    if (source == 0) source = x.Id - y.Id;
                    return source;
                }
                );
            }
            // All rows are preselected only for SelectType.None, and no row is selected for any
            // other type.
            bool selectAll = this.SelectedType == SelectType.None;
            ListViewItem[] items = new ListViewItem[ConditionData.ReserveList.Count];
            int row = 0;
            ConditionData.ReserveList.ForEach(entity =>
            {

                ListViewItem item = new ListViewItem(new string[] { entity.Code, entity.Name });
                item.Tag = entity;
                //選択状態にする
                item.Selected = selectAll;
                items[row++] = item;

            });
            // The rows follow ReserveList's new order, and that order stays in the list for any
            // later reader.
            ListView.Items.AddRange(items);


        }
        #endregion

        #region 振分パターン リスト項目

        /// <summary>
        /// Same flow for ConditionData.AllocationPatternList, using AllocationPatternComparer for
        /// the sorter.
        /// </summary>
        private void InitListViewItems_AllocationPattern()
        {
            m_ListViewSorter.Comparer = new AllocationPatternComparer();
            if (SortColumn == ColumnHeaderCode)
            {
                ConditionData.AllocationPatternList.Sort((x, y) =>
                {
                    var source = StringTool.Compare(x.Code, y.Code, m_Collation);
                    if (source == 0) source = StringTool.Compare(x.Kana, y.Kana, m_Collation);
                    if (source == 0) source = StringTool.Compare(x.Name, y.Name, m_Collation);
                    if (source == 0) source = x.Id - y.Id;
                    return source;
                });
            }
            else if (SortColumn == ColumnHeaderName)
            {
                ConditionData.AllocationPatternList.Sort((x, y) =>
                {
                    // Name-first ordering; ties fall to Code, then Kana, then Id.
                    var source = StringTool.Compare(x.Name, y.Name, m_Collation);
                    if (source == 0) source = StringTool.Compare(x.Code, y.Code, m_Collation);
                    if (source == 0) source = StringTool.Compare(x.Kana, y.Kana, m_Collation);
                    if (source == 0) source = x.Id - y.Id;
                    return source;
                }
                );
            }
            else if (SortColumn == ColumnHeaderKana)
            {
                ConditionData.AllocationPatternList.Sort((x, y) =>
                {
                    var source = StringTool.Compare(x.Kana, y.Kana, m_Collation);
                    if (source == 0) source = StringTool.Compare(x.Code, y.Code, m_Collation);
                    if (source == 0) source = StringTool.Compare(x.Name, y.Name, m_Collation);
                    if (source == 0) source = x.Id - y.Id;
                    return source;
                });
            }
            bool selectAll = this.SelectedType == SelectType.None;
            // Fixed array sized to the list, which is safe here because no record is filtered out.
            ListViewItem[] items = new ListViewItem[ConditionData.AllocationPatternList.Count];
            int row = 0;
            ConditionData.AllocationPatternList.ForEach(entity =>
            {
                ListViewItem item = new ListViewItem(new string[] { entity.Code, entity.Name });
                item.Tag = entity;
                //選択状態にする
                item.Selected = selectAll;
                items[row++] = item;
            });
            // Adds the rows in one call after the sort, so they appear in the order chosen by
            // SortColumn.
            ListView.Items.AddRange(items);
        }
        #endregion

        #region 仕訳重要度 リスト項目

        /// <summary>
        /// Same flow for ConditionData.JournalErrorMessageList with JournalErrorMessageComparer.
        /// </summary>
        private void InitListViewItems_JournalErrorMessage()
        {
            m_ListViewSorter.Comparer = new JournalErrorMessageComparer();
            if (SortColumn == ColumnHeaderCode)
            {
                ConditionData.JournalErrorMessageList.Sort((x, y) =>
                {
                    var source = StringTool.Compare(x.Code, y.Code, m_Collation);
                    if (source == 0) source = StringTool.Compare(x.Kana, y.Kana, m_Collation);
                    if (source == 0) source = StringTool.Compare(x.Name, y.Name, m_Collation);
                    if (source == 0) source = x.Id - y.Id;
                    return source;
                }
                );
            }
            else if (SortColumn == ColumnHeaderName)
            {
                ConditionData.JournalErrorMessageList.Sort((x, y) =>
                {
                    var source = StringTool.Compare(x.Name, y.Name, m_Collation);
                    if (source == 0) source = StringTool.Compare(x.Code, y.Code, m_Collation);
                    if (source == 0) source = StringTool.Compare(x.Kana, y.Kana, m_Collation);
                    if (source == 0) source = x.Id - y.Id;
                    return source;
                }
                );
            }
            else if (SortColumn == ColumnHeaderKana)
            {
                ConditionData.JournalErrorMessageList.Sort((x, y) =>
                {
                    // Kana-first ordering; e.g. equal Kana with Codes "2" and "1" puts "1" first,
                    // unless the collation compares them differently.
                    var source = StringTool.Compare(x.Kana, y.Kana, m_Collation);
                    if (source == 0) source = StringTool.Compare(x.Code, y.Code, m_Collation);
                    if (source == 0) source = StringTool.Compare(x.Name, y.Name, m_Collation);
                    if (source == 0) source = x.Id - y.Id;
                    return source;
                }
                );
            }
            bool selectAll = this.SelectedType == SelectType.None;
            ListViewItem[] items = new ListViewItem[ConditionData.JournalErrorMessageList.Count];
            int row = 0;
            ConditionData.JournalErrorMessageList.ForEach(entity =>
            {

                ListViewItem item = new ListViewItem(new string[] { entity.Code, entity.Name });
                item.Tag = entity;
                //選択状態にする
                item.Selected = selectAll;
                items[row++] = item;

            });
            // Rows are appended in sorted order, and each carries its message record in Tag.
            ListView.Items.AddRange(items);


        }
        #endregion

        #region 外貨 リスト項目

        /// <summary>
        /// Same flow for ConditionData.ForeignCurrencyList with ForeignCurrencyComparer.
        /// </summary>
        private void InitListViewItems_ForeignCurrency()
        {
            m_ListViewSorter.Comparer = new ForeignCurrencyComparer();
            if (SortColumn == ColumnHeaderCode)
            {
                ConditionData.ForeignCurrencyList.Sort((x, y) =>
                {
                    // Code, Kana, Name, then Id; Id ends the chain so that distinct records never
                    // tie.
                    var source = StringTool.Compare(x.Code, y.Code, m_Collation);
                    if (source == 0) source = StringTool.Compare(x.Kana, y.Kana, m_Collation);
                    if (source == 0) source = StringTool.Compare(x.Name, y.Name, m_Collation);
                    if (source == 0) source = x.Id - y.Id;
                    return source;
                });
            }
            else if (SortColumn == ColumnHeaderName)
            {
                ConditionData.ForeignCurrencyList.Sort((x, y) =>
                {
                    var source = StringTool.Compare(x.Name, y.Name, m_Collation);
                    if (source == 0) source = StringTool.Compare(x.Code, y.Code, m_Collation);
                    if (source == 0) source = StringTool.Compare(x.Kana, y.Kana, m_Collation);
                    if (source == 0) source = x.Id - y.Id;
                    return source;
                }
                );
            }
            else if (SortColumn == ColumnHeaderKana)
            {
                ConditionData.ForeignCurrencyList.Sort((x, y) =>
                {
                    var source = StringTool.Compare(x.Kana, y.Kana, m_Collation);
                    if (source == 0) source = StringTool.Compare(x.Code, y.Code, m_Collation);
                    if (source == 0) source = StringTool.Compare(x.Name, y.Name, m_Collation);
                    if (source == 0) source = x.Id - y.Id;
                    return source;
                }
                );
            }
            bool selectAll = this.SelectedType == SelectType.None;
            ListViewItem[] items = new ListViewItem[ConditionData.ForeignCurrencyList.Count];
            int row = 0;
            ConditionData.ForeignCurrencyList.ForEach(entity =>
            {

                ListViewItem item = new ListViewItem(new string[] { entity.Code, entity.Name });
                item.Tag = entity;
                //選択状態にする
                item.Selected = selectAll;
                items[row++] = item;
            });
            // Appends one row per currency record, in the order left by the sort above.
            ListView.Items.AddRange(items);
        }
        #endregion

        #region 資金の動き リスト項目

        /// <summary>
        /// Builds cash flow rows. Unlike most methods here it has no Kana sort branch, so a Kana
        /// SortColumn leaves CashFlowItemList in its current order, and records can be filtered
        /// out.
        /// </summary>
        private void InitListViewItems_CashFlowItem()
        {
            m_ListViewSorter.Comparer = new CashFlowItemComparer();
            if (SortColumn == ColumnHeaderCode)
            {
                ConditionData.CashFlowItemList.Sort((x, y) =>
                {
                    // Only Code, Name and Id take part in these comparisons; Kana is not used as a
                    // tie-breaker for this kind.
                    var source = StringTool.Compare(x.Code, y.Code, m_Collation);
                    if (source == 0) source = StringTool.Compare(x.Name, y.Name, m_Collation);
                    if (source == 0) source = x.Id - y.Id;
                    return source;
                });
            }
            else if (SortColumn == ColumnHeaderName)
            {
                ConditionData.CashFlowItemList.Sort((x, y) =>
                {
                    // Name first, then Code, then Id.
                    var source = StringTool.Compare(x.Name, y.Name, m_Collation);
                    if (source == 0) source = StringTool.Compare(x.Code, y.Code, m_Collation);
                    if (source == 0) source = x.Id - y.Id;
                    return source;
                });
            }

            bool selectAll = this.SelectedType == SelectType.None;
            // A growable list is used instead of a fixed array because the predicate may reject
            // records, so the row count is unknown before the loop.
            List<ListViewItem> items = new List<ListViewItem>();
            ConditionData.CashFlowItemList.ForEach(entity =>
            {
                // When PredicateCashFlowItem is null every record is kept; otherwise only records
                // for which it returns true get a row. E.g. 5 records with 2 rejected give 3 rows.
                if (this.PredicateCashFlowItem != null &&
                    false == this.PredicateCashFlowItem(entity))
                {
                    // Returns from the lambda for this entity only; ForEach goes on with the next
                    // record.
                    return;
                }
                ListViewItem item = new ListViewItem(new string[] { entity.Code, entity.Name });
                item.Tag = entity;
                //選択状態にする
                item.Selected = selectAll;
                items.Add(item);
            });

            // Converts the kept rows to an array for AddRange; if the predicate rejects all
            // records, nothing is added.
            ListView.Items.AddRange(items.ToArray());
        }
        #endregion

        #region 財務区分 リスト項目

        /// <summary>
        /// Financing rows follow the same pattern as cash flow: only Code and Name sort branches,
        /// and an optional predicate filter.
        /// </summary>
        private void InitListViewItems_FinancingItem()
        {
            m_ListViewSorter.Comparer = new FinancingItemComparer();
            if (SortColumn == ColumnHeaderCode)
            {
                ConditionData.FinancingItemList.Sort((x, y) =>
                {
                    // Code, then Name, then Id; as with cash flow items, Kana takes no part.
                    var source = StringTool.Compare(x.Code, y.Code, m_Collation);
                    if (source == 0) source = StringTool.Compare(x.Name, y.Name, m_Collation);
                    if (source == 0) source = x.Id - y.Id;
                    return source;
                });
            }
            else if (SortColumn == ColumnHeaderName)
            {
                ConditionData.FinancingItemList.Sort((x, y) =>
                {
                    var source = StringTool.Compare(x.Name, y.Name, m_Collation);
                    if (source == 0) source = StringTool.Compare(x.Code, y.Code, m_Collation);
                    if (source == 0) source = x.Id - y.Id;
                    return source;
                });
            }

            bool selectAll = this.SelectedType == SelectType.None;
            List<ListViewItem> itemList = new List<ListViewItem>();
            ConditionData.FinancingItemList.ForEach(entity =>
            {
                // A null PredicateFinancingItem keeps all records; a false result skips the
                // record, and that record is also absent from the rows' selection.
                if (this.PredicateFinancingItem != null &&
                    false == this.PredicateFinancingItem(entity))
                {
                    return;
                }
                ListViewItem item = new ListViewItem(new string[] { entity.Code, entity.Name });
                item.Tag = entity;
                //選択状態にする
                item.Selected = selectAll;
                itemList.Add(item);
            });
            // Only the records that passed the filter reach the list view, in sorted order.
            ListView.Items.AddRange(itemList.ToArray());
        }
        #endregion

        #region 精算項目 リスト項目

        /// <summary>
        /// Same flow for ConditionData.AllocationCalculatedItemList. Here the Kana branch is tested
        /// before Name; the branches are tried in order, and the first match wins.
        /// </summary>
        private void InitListViewItems_AllocationCalculatedItem()
        {
            m_ListViewSorter.Comparer = new AllocationCalculatedItemComparer();
            if (SortColumn == ColumnHeaderCode)
            {
                ConditionData.AllocationCalculatedItemList.Sort((x, y) =>
                {
                    // Code, Kana, Name, then Id, matching the code-first order used by the other
                    // kinds that have Kana.
                    var source = StringTool.Compare(x.Code, y.Code, m_Collation);
                    if (source == 0) source = StringTool.Compare(x.Kana, y.Kana, m_Collation);
                    if (source == 0) source = StringTool.Compare(x.Name, y.Name, m_Collation);
                    if (source == 0) source = x.Id - y.Id;
                    return source;
                });
            }
            else if (SortColumn == ColumnHeaderKana)
            {
                ConditionData.AllocationCalculatedItemList.Sort((x, y) =>
                {
                    var source = StringTool.Compare(x.Kana, y.Kana, m_Collation);
                    if (source == 0) source = StringTool.Compare(x.Code, y.Code, m_Collation);
                    if (source == 0) source = StringTool.Compare(x.Name, y.Name, m_Collation);
                    if (source == 0) source = x.Id - y.Id;
                    return source;
                });
            }
            else if (SortColumn == ColumnHeaderName)
            {
                ConditionData.AllocationCalculatedItemList.Sort((x, y) =>
                {
                    // Name first, then Code and Kana, with Id as the final tie-breaker.
                    var source = StringTool.Compare(x.Name, y.Name, m_Collation);
                    if (source == 0) source = StringTool.Compare(x.Code, y.Code, m_Collation);
                    if (source == 0) source = StringTool.Compare(x.Kana, y.Kana, m_Collation);
                    if (source == 0) source = x.Id - y.Id;
                    return source;
                });
            }

            // The preselect rule is the same as in the other methods: all rows are selected only
            // for SelectType.None.
            bool selectAll = this.SelectedType == SelectType.None;
            ListViewItem[] items = new ListViewItem[ConditionData.AllocationCalculatedItemList.Count];
            int row = 0;
            ConditionData.AllocationCalculatedItemList.ForEach(entity =>
            {

                ListViewItem item = new ListViewItem(new string[] { entity.Code, entity.Name });
                item.Tag = entity;
                //選択状態にする
                item.Selected = selectAll;
                items[row++] = item;

            });
            // Appends the sorted rows; the list keeps this order afterwards because it was sorted
            // in place.
            ListView.Items.AddRange(items);
        }
        #endregion

        #endregion
        #endregion
    }

    #endregion
}
