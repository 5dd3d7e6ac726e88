/*
 * Fills the dialog's list view with one of three kinds of records held in ConditionData: Hojo
 * entries (full or simple form, with a common variant of the simple form), bank transfer entries,
 * or Rem entries. Each method first installs the matching comparer on m_ListViewSorter. It then
 * sorts its source list in place by the column named in SortColumn (code, name or kana), using the
 * other two columns and then the id as tie-breakers. Finally it builds one ListViewItem per
 * record, showing code, kana and name with the record in Tag, and adds them all in one AddRange
 * call. For Hojo lists outside the common mode, IsShowGroup also adds one ListViewGroup per Kmk
 * that owns at least one listed entry and places each row in its Kmk's group.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using TORMETO.Acc.BusinessEntity;
using TORMETO.Acc.ClCommon;
using TORMETO.BaseFramework;

using TORMETO.UITools;

#region Naming Alias

using TORMETO.Controls;
using TORMETO.OutputTools;
#endregion

namespace TORMETO.Acc.UIParts.Dialogs
{
    /// <summary>
    /// 補助科目または銀行振込先参照
    /// </summary>
    public partial class AccMultiSelectRefDialog : TormetoDialog
    {
        #region メソッド

        /// <summary>
        /// Inits the list view items_ hojo.
        /// </summary>
        private void InitListViewItems_Hojo()
        {
            // Computed once so every row built below gets the same initial selection: with
            // SelectType.All every row starts selected, otherwise none does.
            bool selectAll = SelectedType == SelectType.All;

            // Shared by every ForEach lambda below; each iteration overwrites it, so it only ever
            // holds the row most recently built.
            ListViewItem item = null;
            // Stays empty unless IsShowGroup is on; the group lookups below read it only in that
            // case, and its order is what ties a row to a group index.
            List<BEKmk> kmkList = new List<BEKmk>();
            // ここは、比較的重い処理を行っているので、
            // 描画を更新しないよう、AddRangeでまとめて追加しています。
            int row = 0;
            // Simple mode reads HojoSimpleList or CommonHojoSimpleList, otherwise the full
            // HojoList is shown; each branch installs its own comparer on m_ListViewSorter before
            // any rows are added.
            if (this.IsHojoSimpleMode)
            {
                // The same comparer serves both the common and the plain simple list.
                m_ListViewSorter.Comparer = new HojoSimpleComparer();

                // The common mode lists CommonHojoSimpleList and never builds groups, even when
                // IsShowGroup is set; its last tie-breaker is HojoUnionId rather than Id.
                if (this.IsCommonHojoMode)
                {
                    // When SortColumn matches none of the three headers, no sort runs and the list
                    // keeps its current order. Code order compares Code, then Kana, then Name, so
                    // two entries both coded "010" are ordered by their Kana.
                    if (SortColumn == ColumnHeaderCode)
                    {
                        this.ConditionData.CommonHojoSimpleList.Sort((x, y) =>
                        {
                            int value = StringTool.Compare(x.Code, y.Code, m_Collation);
                            if (value == 0)
                            {
                                value = StringTool.Compare(x.Kana, y.Kana, m_Collation);
                            }
                            if (value == 0)
                            {
                                value = StringTool.Compare(x.Name, y.Name, m_Collation);
                            }
                            if (value == 0)
                            {
                                // The id is the final key, so entries whose three text columns all
                                // match still get a fixed order instead of one left to List.Sort,
                                // which is not stable.
                                value = x.HojoUnionId - y.HojoUnionId;
                            }
                            return value;
                        });
                    }
                    else if (SortColumn == ColumnHeaderName)
                    {
                        // Name order: Name first, then Code, then Kana, then the id.
                        this.ConditionData.CommonHojoSimpleList.Sort((x, y) =>
                        {
                            int value = StringTool.Compare(x.Name, y.Name, m_Collation);
                            if (value == 0)
                            {
                                value = StringTool.Compare(x.Code, y.Code, m_Collation);
                            }
                            if (value == 0)
                            {
                                value = StringTool.Compare(x.Kana, y.Kana, m_Collation);
                            }
                            if (value == 0)
                            {
                                value = x.HojoUnionId - y.HojoUnionId;
                            }
                            return value;
                        });
                    }
                    else if (SortColumn == ColumnHeaderKana)
                    {
                        // Kana order: Kana first, then Code, then Name, then the id.
                        this.ConditionData.CommonHojoSimpleList.Sort((x, y) =>
                        {
                            int value = StringTool.Compare(x.Kana, y.Kana, m_Collation);
                            if (value == 0)
                            {
                                value = StringTool.Compare(x.Code, y.Code, m_Collation);
                            }
                            if (value == 0)
                            {
                                value = StringTool.Compare(x.Name, y.Name, m_Collation);
                            }
                            if (value == 0)
                            {
                                value = x.HojoUnionId - y.HojoUnionId;
                            }
                            return value;
                        });
                    }

                    // Sized to the list count while row advances once per record, so after the
                    // ForEach every slot from 0 to Count - 1 is filled; an empty list gives an
                    // empty array and adds no rows.
                    ListViewItem[] items = new ListViewItem[this.ConditionData.CommonHojoSimpleList.Count];
                    this.ConditionData.CommonHojoSimpleList.ForEach(hojoSimple =>
                    {
                        // Row text goes in Code, Kana, Name column order whatever the sort key;
                        // the record itself is kept in Tag.
                        item = new ListViewItem(new string[] { hojoSimple.Code, hojoSimple.Kana, hojoSimple.Name });
                        item.Tag = hojoSimple;
                        item.Selected = selectAll;

                        items[row] = item;
                        ++row;
                    });
                    this.ListView.Items.AddRange(items);
                }
                else
                {
                    // Same three column orders as the common branch, applied to HojoSimpleList
                    // with Id as the last key.
                    if (SortColumn == ColumnHeaderCode)
                    {
                        this.ConditionData.HojoSimpleList.Sort((x, y) =>
                        {
                            int value = StringTool.Compare(x.Code, y.Code, m_Collation);
                            if (value == 0)
                            {
                                value = StringTool.Compare(x.Kana, y.Kana, m_Collation);
                            }
                            if (value == 0)
                            {
                                value = StringTool.Compare(x.Name, y.Name, m_Collation);
                            }
                            if (value == 0)
                            {
                                value = x.Id - y.Id;
                            }
                            return value;
                        });
                    }
                    else if (SortColumn == ColumnHeaderName)
                    {
                        this.ConditionData.HojoSimpleList.Sort((x, y) =>
                        {
                            int value = StringTool.Compare(x.Name, y.Name, m_Collation);
                            if (value == 0)
                            {
                                value = StringTool.Compare(x.Code, y.Code, m_Collation);
                            }
                            if (value == 0)
                            {
                                value = StringTool.Compare(x.Kana, y.Kana, m_Collation);
                            }
                            if (value == 0)
                            {
                                value = x.Id - y.Id;
                            }
                            return value;
                        });
                    }
                    else if (SortColumn == ColumnHeaderKana)
                    {
                        this.ConditionData.HojoSimpleList.Sort((x, y) =>
                        {
                            int value = StringTool.Compare(x.Kana, y.Kana, m_Collation);
                            if (value == 0)
                            {
                                value = StringTool.Compare(x.Code, y.Code, m_Collation);
                            }
                            if (value == 0)
                            {
                                value = StringTool.Compare(x.Name, y.Name, m_Collation);
                            }
                            if (value == 0)
                            {
                                value = x.Id - y.Id;
                            }
                            return value;
                        });
                    }

                    // Groups are created before any row so that each row can find its group by
                    // position in ListView.Groups.
                    if (this.IsShowGroup)
                    {
                        // Keeps each Kmk for which at least one listed entry has a matching KmkId;
                        // when PredicateKmk is set, the Kmk must also pass it. The predicate is
                        // tested on the Kmk, not the entry, so it only filters Kmks, and a Kmk
                        // with no entries never gets an empty group.
                        kmkList = this.ConditionData.KmkList.FindAll(kmk =>
                        {
                            if (this.PredicateKmk != null)
                            {
                                return this.ConditionData.HojoSimpleList.Exists(target =>
                                {
                                    return target.KmkId == kmk.Id && this.PredicateKmk(kmk);
                                });
                            }
                            else
                            {
                                return this.ConditionData.HojoSimpleList.Exists(target =>
                                {
                                    return target.KmkId == kmk.Id;
                                });
                            }
                        });

                        // Groups always follow their Kmk's Code, Kana, Name, Id order, whichever
                        // column the rows are sorted by.
                        kmkList.Sort((x, y) =>
                        {
                            int value = StringTool.Compare(x.Code, y.Code, m_Collation);
                            if (value == 0)
                            {
                                value = StringTool.Compare(x.Kana, y.Kana, m_Collation);
                            }
                            if (value == 0)
                            {
                                value = StringTool.Compare(x.Name, y.Name, m_Collation);
                            }
                            if (value == 0)
                            {
                                value = x.Id - y.Id;
                            }
                            return value;
                        });

                        // Groups are appended in kmkList order, so ListView.Groups[i] belongs to
                        // kmkList[i]; this assumes ListView.Groups is empty beforehand, since
                        // groups left from an earlier fill would shift every index. The header
                        // text is the Kmk Name, so two Kmks sharing a name still get separate
                        // groups.
                        kmkList.ForEach(kmk =>
                        {
                            ListViewGroup group = new ListViewGroup(kmk.Name);
                            this.ListView.Groups.Add(group);
                        });
                    }
                    // Rows are built in HojoSimpleList's sorted order, not in group order.
                    ListViewItem[] items = new ListViewItem[this.ConditionData.HojoSimpleList.Count];
                    this.ConditionData.HojoSimpleList.ForEach(hojoSimple =>
                    {
                        item = new ListViewItem(new string[] { hojoSimple.Code, hojoSimple.Kana, hojoSimple.Name });
                        item.Tag = hojoSimple;
                        item.Selected = selectAll;
                        // When IsShowGroup is off, kmkList stays empty and the row's Group is
                        // never set.
                        if (this.IsShowGroup)
                        {
                            // Worked example: with kmkList [Kmk Id 5, Kmk Id 9], groups 0 and 1
                            // belong to them; an entry with KmkId 9 gets index 1 and joins the
                            // second group, while one with KmkId 7 gets -1.
                            int index = 0;
                            // Repeats the predicate so a row is only grouped under a Kmk that
                            // passes it; kmkList was already filtered by the same predicate, so
                            // both branches find the same index.
                            if (this.PredicateKmk != null)
                            {
                                index = kmkList.FindIndex(target =>
                                {
                                    return target.Id == hojoSimple.KmkId && this.PredicateKmk(target);
                                });
                            }
                            else
                            {
                                index = kmkList.FindIndex(target =>
                                {
                                    return target.Id == hojoSimple.KmkId;
                                });
                            }
                            // A row whose Kmk is not in kmkList (index -1) is left without a group
                            // instead of indexing Groups out of range.
                            item.Group = index >= 0 ? this.ListView.Groups[index] : null;
                        }
                        items[row] = item;
                        ++row;
                    });
                    this.ListView.Items.AddRange(items);
                }
            }
            else
            {
                // Non-simple mode always reads HojoList with HojoComparer and has no common
                // variant; otherwise it repeats the simple branch step for step: sort by column,
                // optional Kmk groups, then rows.
                m_ListViewSorter.Comparer = new HojoComparer();

                if (SortColumn == ColumnHeaderCode)
                {
                    // Same Code, Kana, Name, Id key order as the simple list.
                    this.ConditionData.HojoList.Sort((x, y) =>
                    {
                        int value = StringTool.Compare(x.Code, y.Code, m_Collation);
                        if (value == 0)
                        {
                            value = StringTool.Compare(x.Kana, y.Kana, m_Collation);
                        }
                        if (value == 0)
                        {
                            value = StringTool.Compare(x.Name, y.Name, m_Collation);
                        }
                        if (value == 0)
                        {
                            value = x.Id - y.Id;
                        }
                        return value;
                    });
                }
                else if (SortColumn == ColumnHeaderName)
                {
                    this.ConditionData.HojoList.Sort((x, y) =>
                    {
                        int value = StringTool.Compare(x.Name, y.Name, m_Collation);
                        if (value == 0)
                        {
                            value = StringTool.Compare(x.Code, y.Code, m_Collation);
                        }
                        if (value == 0)
                        {
                            value = StringTool.Compare(x.Kana, y.Kana, m_Collation);
                        }
                        if (value == 0)
                        {
                            value = x.Id - y.Id;
                        }
                        return value;
                    });
                }
                else if (SortColumn == ColumnHeaderKana)
                {
                    this.ConditionData.HojoList.Sort((x, y) =>
                    {
                        int value = StringTool.Compare(x.Kana, y.Kana, m_Collation);
                        if (value == 0)
                        {
                            value = StringTool.Compare(x.Code, y.Code, m_Collation);
                        }
                        if (value == 0)
                        {
                            value = StringTool.Compare(x.Name, y.Name, m_Collation);
                        }
                        if (value == 0)
                        {
                            value = x.Id - y.Id;
                        }
                        return value;
                    });
                }

                // Same grouping as in simple mode, except that Kmks are kept according to the
                // entries in HojoList.
                if (this.IsShowGroup)
                {
                    kmkList = this.ConditionData.KmkList.FindAll(kmk =>
                    {
                        if (this.PredicateKmk != null)
                        {
                            return this.ConditionData.HojoList.Exists(target =>
                            {
                                return target.KmkId == kmk.Id && this.PredicateKmk(kmk);
                            });
                        }
                        else
                        {
                            return this.ConditionData.HojoList.Exists(target =>
                            {
                                return target.KmkId == kmk.Id;
                            });
                        }
                    });

                    // Group order depends only on the Kmk keys, never on SortColumn.
                    kmkList.Sort((x, y) =>
                    {
                        int value = StringTool.Compare(x.Code, y.Code, m_Collation);
                        if (value == 0)
                        {
                            value = StringTool.Compare(x.Kana, y.Kana, m_Collation);
                        }
                        if (value == 0)
                        {
                            value = StringTool.Compare(x.Name, y.Name, m_Collation);
                        }
                        if (value == 0)
                        {
                            value = x.Id - y.Id;
                        }
                        return value;
                    });

                    // As above, Groups[i] matches kmkList[i] only if no groups were present before
                    // this loop.
                    kmkList.ForEach(kmk =>
                    {
                        ListViewGroup group = new ListViewGroup(kmk.Name);
                        this.ListView.Groups.Add(group);
                    });
                }
                // One slot per HojoList record; row starts at 0 because only one of the outer
                // branches ever runs.
                ListViewItem[] items = new ListViewItem[this.ConditionData.HojoList.Count];
                this.ConditionData.HojoList.ForEach(hojo =>
                {
                    item = new ListViewItem(new string[] { hojo.Code, hojo.Kana, hojo.Name });
                    item.Tag = hojo;
                    item.Selected = selectAll;
                    if (this.IsShowGroup)
                    {
                        int index = 0;
                        if (this.PredicateKmk != null)
                        {
                            index = kmkList.FindIndex(target =>
                            {
                                return target.Id == hojo.KmkId && this.PredicateKmk(target);
                            });
                        }
                        else
                        {
                            index = kmkList.FindIndex(target =>
                            {
                                return target.Id == hojo.KmkId;
                            });
                        }
                        // Same -1 handling as in simple mode: an unmatched Kmk leaves the row
                        // ungrouped.
                        item.Group = index >= 0 ? this.ListView.Groups[index] : null;
                    }
                    items[row] = item;
                    ++row;
                });
                this.ListView.Items.AddRange(items);
            }
        }

        /// <summary>
        /// Inits the list view items_ transfer.
        /// </summary>
        private void InitListViewItems_Transfer()
        {
            // Bank transfer entries are never grouped; their code column is filled from HojoCode,
            // which is also the code key in every sort below.
            this.m_ListViewSorter.Comparer = new BankTransferComparer();

            // The three orders match the Hojo ones with HojoCode in place of Code; with any other
            // SortColumn the list keeps its current order.
            if (this.SortColumn == this.ColumnHeaderCode)
            {
                this.ConditionData.TransferList.Sort((x, y) =>
                {
                    int value = StringTool.Compare(x.HojoCode, y.HojoCode, m_Collation);
                    if (value == 0)
                    {
                        value = StringTool.Compare(x.Kana, y.Kana, m_Collation);
                    }
                    if (value == 0)
                    {
                        value = StringTool.Compare(x.Name, y.Name, m_Collation);
                    }
                    if (value == 0)
                    {
                        value = x.Id - y.Id;
                    }
                    return value;
                });
            }
            else if (this.SortColumn == this.ColumnHeaderName)
            {
                // Name first, then HojoCode, then Kana, then Id.
                this.ConditionData.TransferList.Sort((x, y) =>
                {
                    int value = StringTool.Compare(x.Name, y.Name, m_Collation);
                    if (value == 0)
                    {
                        value = StringTool.Compare(x.HojoCode, y.HojoCode, m_Collation);
                    }
                    if (value == 0)
                    {
                        value = StringTool.Compare(x.Kana, y.Kana, m_Collation);
                    }
                    if (value == 0)
                    {
                        value = x.Id - y.Id;
                    }
                    return value;
                });
            }
            else if (this.SortColumn == this.ColumnHeaderKana)
            {
                // Kana first, then HojoCode, then Name, then Id.
                this.ConditionData.TransferList.Sort((x, y) =>
                {
                    int value = StringTool.Compare(x.Kana, y.Kana, m_Collation);
                    if (value == 0)
                    {
                        value = StringTool.Compare(x.HojoCode, y.HojoCode, m_Collation);
                    }
                    if (value == 0)
                    {
                        value = StringTool.Compare(x.Name, y.Name, m_Collation);
                    }
                    if (value == 0)
                    {
                        value = x.Id - y.Id;
                    }
                    return value;
                });
            }

            bool selectAll = this.SelectedType == SelectType.All;

            // Unlike the Hojo method, item and row are local here; row still fills the array from
            // 0 to Count - 1, and an empty list adds nothing.
            ListViewItem[] items = new ListViewItem[this.ConditionData.TransferList.Count];
            int row = 0;
            this.ConditionData.TransferList.ForEach(bankTransfer =>
            {
                // The name column shows the result of ChangeNameOutLine rather than the raw Name,
                // while Tag keeps the record with its Name as stored.
                ListViewItem item = new ListViewItem(new string[] { bankTransfer.HojoCode, bankTransfer.Kana, this.ChangeNameOutLine(bankTransfer.Name) });
                item.Tag = bankTransfer;
                item.Selected = selectAll;
                items[row] = item;
                ++row;
            });
            this.ListView.Items.AddRange(items);
        }

        /// <summary>
        /// Inits the list view items_ rem.
        /// </summary>
        private void InitListViewItems_Rem()
        {
            // Rem entries follow the same path as bank transfers: install RemComparer, sort
            // RemList by the chosen column with Code, Kana, Name and Id as keys, then add one
            // ungrouped row per entry.
            this.m_ListViewSorter.Comparer = new RemComparer();

            if (this.SortColumn == this.ColumnHeaderCode)
            {
                this.ConditionData.RemList.Sort((x, y) =>
                {
                    int value = StringTool.Compare(x.Code, y.Code, m_Collation);
                    if (value == 0)
                    {
                        value = StringTool.Compare(x.Kana, y.Kana, m_Collation);
                    }
                    if (value == 0)
                    {
                        value = StringTool.Compare(x.Name, y.Name, m_Collation);
                    }
                    if (value == 0)
                    {
                        value = x.Id - y.Id;
                    }
                    return value;
                });
            }
            else if (this.SortColumn == this.ColumnHeaderName)
            {
                // Name first, then Code, then Kana, then Id.
                this.ConditionData.RemList.Sort((x, y) =>
                {
                    int value = StringTool.Compare(x.Name, y.Name, m_Collation);
                    if (value == 0)
                    {
                        value = StringTool.Compare(x.Code, y.Code, m_Collation);
                    }
                    if (value == 0)
                    {
                        value = StringTool.Compare(x.Kana, y.Kana, m_Collation);
                    }
                    if (value == 0)
                    {
                        value = x.Id - y.Id;
                    }
                    return value;
                });
            }
            else if (this.SortColumn == this.ColumnHeaderKana)
            {
                // Kana first, then Code, then Name, then Id.
                this.ConditionData.RemList.Sort((x, y) =>
                {
                    int value = StringTool.Compare(x.Kana, y.Kana, m_Collation);
                    if (value == 0)
                    {
                        value = StringTool.Compare(x.Code, y.Code, m_Collation);
                    }
                    if (value == 0)
                    {
                        value = StringTool.Compare(x.Name, y.Name, m_Collation);
                    }
                    if (value == 0)
                    {
                        value = x.Id - y.Id;
                    }
                    return value;
                });
            }

            bool selectAll = this.SelectedType == SelectType.All;

            // Sized to the RemList count; an empty list gives an empty array and adds no rows.
            ListViewItem[] items = new ListViewItem[this.ConditionData.RemList.Count];
            int row = 0;
            this.ConditionData.RemList.ForEach(rem =>
            {
                // As with transfers, only the displayed name passes through ChangeNameOutLine;
                // Code and Kana are shown as stored.
                ListViewItem item = new ListViewItem(new string[] { rem.Code, rem.Kana, this.ChangeNameOutLine(rem.Name) });
                item.Tag = rem;
                item.Selected = selectAll;
                items[row] = item;
                ++row;
            });
            // All rows enter the view in one call, in RemList's sorted order.
            this.ListView.Items.AddRange(items);
        }

        #endregion メソッド
    }
}
