/*
 * Fills the dialog's list view with the accounts named by the reserve entry picked in the combo
 * box, or with their sub-entries, depending on the dialog type and mode. The entries are filtered
 * by the selected entry's ReserveIdList, then sorted according to SortColumn. In the
 * account-output dialog each item is a BEKmk. Otherwise each item is a BEHojoSimple or a BEHojo;
 * when IsShowGroup is set, one ListViewGroup is created per owning account and each item is
 * attached to its group by matching the account's name. Every item keeps its entity in Tag and
 * shows Code, Kana and Name as its three columns.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;

using TORMETO.BaseFramework;
using TORMETO.Controls;
using TORMETO.UITools;
using TORMETO.Acc.ClCommon;
using TORMETO.Acc.BusinessEntity;

namespace TORMETO.Acc.UIParts.Dialogs
{
    /// <summary>
    /// 科目補助明細マスタ、科目補助マスタ、科目マスタを複数選択する為のダイアログクラスです。
    /// </summary>
    public partial class AccMultiSelectRefDialog : TormetoDialog
    {
        /// <summary>
        /// リストビューのアイテムを再設定します。(科目補助予約)
        /// </summary>
        private void InitListViewItems_ReserveKmk()
        {
            // フィルタ済みリストを取得
            List<BEKmk> kmkList;
            // When every entry is implicitly selected, items are drawn in grey text instead of
            // ForeColor.
            bool selectAll = (SelectedType == SelectType.All);

            // Shared write index for the array-filling branches below; the anonymous delegates
            // capture and increment it.
            int row = 0;
            ListViewItem item = null;
            // With no reserve entry chosen there is nothing to filter by, so the view is left
            // untouched.
            BEReserveKmkHojo selectedReserveKmkHojo = LabeledComboBoxReserveKmkHojoName.SelectedItem as BEReserveKmkHojo;
            if (selectedReserveKmkHojo == null)
                return;

            // Any dialog type other than KmkOutputSpecify takes the sub-entry path in the else
            // branch.
            if (DialogType == OutputSpecifyDialogTypeEnum.KmkOutputSpecify)
            {
                // The sorter gets a comparer that matches the entity type placed in Tag for this
                // mode.
                m_ListViewSorter.Comparer = new KmkComparer();
                // FindAll keeps ConditionData.KmkList order. For example, ReserveIdList {10, 12}
                // keeps only the accounts whose Id is 10 or 12. That order remains whenever
                // SortColumn matches none of the three headers.
                kmkList = ConditionData.KmkList.FindAll(delegate(BEKmk target)
                {
                    return selectedReserveKmkHojo.ReserveIdList.Contains(target.Id);
                });
                
                // ソート
                if (this.SortColumn == ColumnHeaderCode)
                {
                    // Compares Code, then Kana, then Name, falling back to Id. For example, two
                    // accounts with equal code, kana and name and Ids 7 and 3 give 7 - 3 = 4, so
                    // Id 3 comes first.
                    kmkList.Sort(
                        (BEKmk x, BEKmk y) =>
                        {
                            int compare = StringTool.Compare(x.Code, y.Code, m_Collation);
                            if (compare == 0) compare = StringTool.Compare(x.Kana, y.Kana, m_Collation);
                            if (compare == 0) compare = StringTool.Compare(x.Name, y.Name, m_Collation);
                            if (compare == 0) compare = x.Id - y.Id;
                            return compare;
                        });
                }
                else if (this.SortColumn == ColumnHeaderName)
                {
                    // Name-first ordering, with Code, Kana and Id as tie-breakers in that order.
                    kmkList.Sort(
                        (BEKmk x, BEKmk y) =>
                        {
                            int compare = StringTool.Compare(x.Name, y.Name, m_Collation);
                            if (compare == 0) compare = StringTool.Compare(x.Code, y.Code, m_Collation);
                            if (compare == 0) compare = StringTool.Compare(x.Kana, y.Kana, m_Collation);
                            if (compare == 0) compare = x.Id - y.Id;
                            return compare;
                        });
                }
                else if (this.SortColumn == ColumnHeaderKana)
                {
                    // Kana-first ordering, with Code, Name and Id as tie-breakers in that order.
                    kmkList.Sort(
                        (BEKmk x, BEKmk y) =>
                        {
                            int compare = StringTool.Compare(x.Kana, y.Kana, m_Collation);
                            if (compare == 0) compare = StringTool.Compare(x.Code, y.Code, m_Collation);
                            if (compare == 0) compare = StringTool.Compare(x.Name, y.Name, m_Collation);
                            if (compare == 0) compare = x.Id - y.Id;
                            return compare;
                        });
                }

                // マスタを設定
                List<ListViewItem> items = new List<ListViewItem>();
                // Items are built into a list and added with a single AddRange call rather than
                // one Add per account.
                kmkList.ForEach(delegate(BEKmk target)
                {
                    item = new ListViewItem();
                    item.Tag = target;
                    item.Text = target.Code;
                    item.SubItems.Add(target.Kana);
                    item.SubItems.Add(target.Name);
                    // Each item receives two sub-items, so the view's columns are Code, Kana and
                    // Name in that order.
                    item.ForeColor = selectAll ? SystemColors.GrayText : ForeColor;

                    items.Add(item);
                    row++;
                });
                // The items appear in the sorted order of kmkList.
                ListView.Items.AddRange(items.ToArray());
            }
            else // OutputSpecifyDialogTypeEnum.HojoOutputSpecify
            {
                List<BEKmk> hojoKmkList = new List<BEKmk>();
                // Simple mode reads ConditionData.HojoSimpleList; otherwise the branch below reads
                // ConditionData.HojoList with identical logic.
                if (IsHojoSimpleMode)
                {
                    // The comparer matches the BEHojoSimple objects stored in Tag.
                    m_ListViewSorter.Comparer = new HojoSimpleComparer();
                    // A sub-entry is kept when its owning account's id (KmkId), not its own Id,
                    // appears in ReserveIdList.
                    var reserveHojoList = ConditionData.HojoSimpleList.FindAll(delegate(BEHojoSimple target)
                    {
                        // 科目補助の科目ＩＤが選択中の科目予約の設定に含まれているかのをチェック
                        return selectedReserveKmkHojo.ReserveIdList.Contains(target.KmkId);
                    });

                    // ソート
                    if (this.SortColumn == ColumnHeaderCode)
                    {
                        // Sub-entries are sorted with the same three key orders used for accounts,
                        // each ending with the Id difference.
                        reserveHojoList.Sort(
                            (BEHojoSimple x, BEHojoSimple y) =>
                            {
                                int compare = StringTool.Compare(x.Code, y.Code, m_Collation);
                                if (compare == 0) compare = StringTool.Compare(x.Kana, y.Kana, m_Collation);
                                if (compare == 0) compare = StringTool.Compare(x.Name, y.Name, m_Collation);
                                if (compare == 0) compare = x.Id - y.Id;
                                return compare;
                            });
                    }
                    else if (this.SortColumn == ColumnHeaderName)
                    {
                        reserveHojoList.Sort(
                            (BEHojoSimple x, BEHojoSimple y) =>
                            {
                                int compare = StringTool.Compare(x.Name, y.Name, m_Collation);
                                if (compare == 0) compare = StringTool.Compare(x.Code, y.Code, m_Collation);
                                if (compare == 0) compare = StringTool.Compare(x.Kana, y.Kana, m_Collation);
                                if (compare == 0) compare = x.Id - y.Id;
                                return compare;
                            });
                    }
                    else if (this.SortColumn == ColumnHeaderKana)
                    {
                        reserveHojoList.Sort(
                            (BEHojoSimple x, BEHojoSimple y) =>
                            {
                                int compare = StringTool.Compare(x.Kana, y.Kana, m_Collation);
                                if (compare == 0) compare = StringTool.Compare(x.Code, y.Code, m_Collation);
                                if (compare == 0) compare = StringTool.Compare(x.Name, y.Name, m_Collation);
                                if (compare == 0) compare = x.Id - y.Id;
                                return compare;
                            });
                    }

                    // 所属選択チェック
                    if (IsShowGroup)
                    {
                        // Collects the accounts that own at least one kept sub-entry. An account
                        // with no matching sub-entry gets no group.
                        hojoKmkList = ConditionData.KmkList.FindAll(delegate(BEKmk target)
                        {
                            return reserveHojoList.Exists(delegate(BEHojoSimple t)
                            {
                                return t.KmkId == target.Id;
                            });
                        });

                        // ソート
                        if (this.SortColumn == ColumnHeaderCode)
                        {
                            // Only a code sort reorders the accounts. For a name or kana sort the
                            // groups follow ConditionData.KmkList order, while the items inside
                            // them are still sorted by the chosen column.
                            hojoKmkList.Sort(
                                (BEKmk x, BEKmk y) =>
                                {
                                    int compare = StringTool.Compare(x.Code, y.Code, m_Collation);
                                    if (compare == 0) compare = StringTool.Compare(x.Kana, y.Kana, m_Collation);
                                    if (compare == 0) compare = StringTool.Compare(x.Name, y.Name, m_Collation);
                                    if (compare == 0) compare = x.Id - y.Id;
                                    return compare;
                                });
                        }

                        // Each group's header is the account's Name. That header is the only link
                        // used later when attaching items.
                        hojoKmkList.ForEach(delegate(BEKmk kmk)
                        {
                            ListViewGroup lstgrp = new ListViewGroup(kmk.Name);
                            this.ListView.Groups.Add(lstgrp);
                        });
                    }

                    // マスタを設定
                    var items = new ListViewItem[reserveHojoList.Count];
                    // The array is sized to reserveHojoList.Count, and row starts at 0. Each
                    // iteration fills the next slot, so the slots follow the sorted sub-entry
                    // order.
                    reserveHojoList.ForEach(delegate(BEHojoSimple target)
                    {
                        item = new ListViewItem();
                        item.Tag = target;
                        item.Text = target.Code;
                        item.SubItems.Add(target.Kana);
                        item.SubItems.Add(target.Name);
                        item.ForeColor = selectAll ? SystemColors.GrayText : ForeColor;
                        // The group loop runs even when IsShowGroup is false. In that case it
                        // finds the Groups collection as it currently stands.
                        foreach (var lg in this.ListView.Groups)
                        {
                            // A group is chosen when some account has this sub-entry's KmkId and a
                            // Name equal to the group header. For example, a sub-entry with KmkId
                            // 12 joins the group whose header equals the name of account 12.
                            if (ConditionData.KmkList.Exists(k => k.Id == target.KmkId && k.Name == ((ListViewGroup)lg).Header))
                            {
                                item.Group = (ListViewGroup)lg;
                                break;
                            }
                        }
                        // Post-increment stores into the current slot and then advances row for
                        // the next sub-entry.
                        items[row++] = item;
                    });
                    // AddRange adds the items in array order. Items that found no group stay
                    // ungrouped.
                    ListView.Items.AddRange(items);
                }
                else
                {
                    // Full mode works on BEHojo objects, so the sorter gets the matching comparer.
                    m_ListViewSorter.Comparer = new HojoComparer();

                    // The filter is the same as in simple mode: a sub-entry is kept by its KmkId
                    // membership in ReserveIdList.
                    var reserveHojoList = ConditionData.HojoList.FindAll(delegate(BEHojo target)
                    {
                        return selectedReserveKmkHojo.ReserveIdList.Contains(target.KmkId);
                    });

                    // ソート
                    if (this.SortColumn == ColumnHeaderCode)
                    {
                        reserveHojoList.Sort(
                            (BEHojo x, BEHojo y) =>
                            {
                                int compare = StringTool.Compare(x.Code, y.Code, m_Collation);
                                if (compare == 0) compare = StringTool.Compare(x.Kana, y.Kana, m_Collation);
                                if (compare == 0) compare = StringTool.Compare(x.Name, y.Name, m_Collation);
                                if (compare == 0) compare = x.Id - y.Id;
                                return compare;
                            });
                    }
                    else if (this.SortColumn == ColumnHeaderName)
                    {
                        reserveHojoList.Sort(
                            (BEHojo x, BEHojo y) =>
                            {
                                int compare = StringTool.Compare(x.Name, y.Name, m_Collation);
                                if (compare == 0) compare = StringTool.Compare(x.Code, y.Code, m_Collation);
                                if (compare == 0) compare = StringTool.Compare(x.Kana, y.Kana, m_Collation);
                                if (compare == 0) compare = x.Id - y.Id;
                                return compare;
                            });
                    }
                    else if (this.SortColumn == ColumnHeaderKana)
                    {
                        reserveHojoList.Sort(
                            (BEHojo x, BEHojo y) =>
                            {
                                int compare = StringTool.Compare(x.Kana, y.Kana, m_Collation);
                                if (compare == 0) compare = StringTool.Compare(x.Code, y.Code, m_Collation);
                                if (compare == 0) compare = StringTool.Compare(x.Name, y.Name, m_Collation);
                                if (compare == 0) compare = x.Id - y.Id;
                                return compare;
                            });
                    }


                    // 所属選択チェック
                    if (IsShowGroup)
                    {
                        // Groups are built from the accounts that own a kept BEHojo, using the
                        // same Exists test on KmkId.
                        hojoKmkList = ConditionData.KmkList.FindAll(delegate(BEKmk target)
                        {
                            return reserveHojoList.Exists(delegate(BEHojo t)
                            {
                                return t.KmkId == target.Id;
                            });
                        });

                        // ソート
                        if (this.SortColumn == ColumnHeaderCode)
                        {
                            hojoKmkList.Sort(
                                (BEKmk x, BEKmk y) =>
                                {
                                    int compare = StringTool.Compare(x.Code, y.Code, m_Collation);
                                    if (compare == 0) compare = StringTool.Compare(x.Kana, y.Kana, m_Collation);
                                    if (compare == 0) compare = StringTool.Compare(x.Name, y.Name, m_Collation);
                                    if (compare == 0) compare = x.Id - y.Id;
                                    return compare;
                                });
                        }
                        // One group is added per owning account, in the order hojoKmkList has
                        // after the optional code sort.
                        hojoKmkList.ForEach(delegate(BEKmk kmk)
                        {
                            ListViewGroup lstgrp = new ListViewGroup(kmk.Name);
                            this.ListView.Groups.Add(lstgrp);
                        });
                    }

                    // マスタを設定
                    var items = new ListViewItem[reserveHojoList.Count];
                    // The array is filled in sorted order through the shared row counter, as in
                    // simple mode.
                    reserveHojoList.ForEach(delegate(BEHojo target)
                    {
                        item = new ListViewItem();
                        item.Tag = target;
                        item.Text = target.Code;
                        item.SubItems.Add(target.Kana);
                        item.SubItems.Add(target.Name);
                        item.ForeColor = selectAll ? SystemColors.GrayText : ForeColor;
                        // An item is attached to the first group whose header equals the name of
                        // an account with the item's KmkId.
                        foreach (var lg in this.ListView.Groups)
                        {
                            if (ConditionData.KmkList.Exists(k => k.Id == target.KmkId && k.Name == ((ListViewGroup)lg).Header))
                            {
                                item.Group = (ListViewGroup)lg;
                                break;
                            }
                        }
                        // The write index advances once per sub-entry, so it ends equal to the
                        // array length.
                        items[row++] = item;
                    });
                    // The whole filtered set is added at once.
                    ListView.Items.AddRange(items);

                }
            }
        }
    }
}
