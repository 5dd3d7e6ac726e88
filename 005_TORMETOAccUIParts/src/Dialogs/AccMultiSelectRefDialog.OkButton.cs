/*
 * Turns the dialog's radio choice and list view selection into SelectedType and SelectedIdList
 * when OK is pressed. ClickOkButton branches on DialogType, and most branches first sort the
 * matching ConditionData list in place by code under m_Collation, with Id or HojoUnionId as the
 * tie-break, before reading MultiRadioButton.SelectedIndex. Index 0 copies ids from the whole
 * sorted list, sometimes filtered by a Predicate property. List view modes collect ids from each
 * item's Tag and pass them through SortMasterCord. The tax class type hands off to
 * SetSelectedTaxClassKeyList instead. Both results, and an order number read for one mode, are set
 * before base.ClickOkButton runs.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using TORMETO.BaseFramework;
using TORMETO.Acc.BusinessEntity;
using TORMETO.OutputTools;
using TORMETO.UITools;
using TORMETO.Controls;

namespace TORMETO.Acc.UIParts.Dialogs
{
    #region "AccMultiSelectRefDialogコントロール define"
    public partial class AccMultiSelectRefDialog : TormetoDialog
    {

        #region protected method
        /// <summary>
        /// OKボタン押下時に選択種別と選択IDを設定する
        /// </summary>
        protected override void ClickOkButton()
        {
            // Ids read from the list view are gathered here first and only then passed to
            // SortMasterCord with a dialog type, so that SelectedIdList receives them in the order
            // SortMasterCord returns rather than in the order the list view reports its selection.
            List<int> SortMaster = new List<int>();
            // The list is emptied before any branch runs, so pressing OK again never adds to ids
            // left from an earlier press. Branches that only call AddRange, such as the remark,
            // budget and allocation cases, depend on this clear.
            this.SelectedIdList.Clear();
            // DialogType picks which ConditionData list is sorted and which SelectType values can
            // be set. A DialogType with no case here passes through the switch with nothing done,
            // so SelectedIdList stays empty from the clear above and SelectedType is not assigned
            // by this method.
            switch (this.DialogType)
            {
                #region 部門（登録）取得
                // For departments, radio index 0 selects all, 1 selects departments from the list
                // view, 2 selects department groups from the list view, and 3 is temporary input.
                case (OutputSpecifyDialogTypeEnum.BuOutputSpecify):
                    // The list is sorted in place, so ConditionData.BuList stays in code order
                    // after the dialog closes. Equal codes are ordered by Id because List.Sort is
                    // not stable, and without the tie-break two entries sharing a code could come
                    // out in either order.
                    this.ConditionData.BuList.Sort(delegate(BEBu x, BEBu y)
                    {
                        // StringTool.Compare with m_Collation decides the order of codes. Changing
                        // m_Collation therefore changes the order in which ids are later added for
                        // every index-0 selection, because those ids are read straight from the
                        // sorted list.
                        int result = StringTool.Compare(x.Code, y.Code, m_Collation);
                        // Example: two departments both coded "100" with Ids 7 and 3 give a code
                        // result of 0, then 7 - 3 = 4, a positive value, so Id 3 sorts before Id
                        // 7.
                        if (result == 0)
                            result = x.Id - y.Id;
                        return result;
                    });

                    // Each radio index sets SelectedType together with the ids. Callers read both,
                    // so a new index needs both assignments.
                    if (this.MultiRadioButton.SelectedIndex == 0)
                    {
                        // All still fills SelectedIdList with explicit ids, so callers receive the
                        // full set of department ids rather than an empty list standing for
                        // everything.
                        this.SelectedType = SelectType.All;
                        // Repeats the clear made at the top of the method, so only the ids added
                        // below end up in the list for this index.
                        this.SelectedIdList.Clear();
                        // A null PredicateBu means no filter, and every department in the sorted
                        // list is taken. Otherwise only departments for which the predicate
                        // returns true are added, still in code order.
                        if (this.PredicateBu != null)
                        {
                            // ForEach walks BuList in its sorted order and calls PredicateBu once
                            // per department. The predicate's result alone decides inclusion, and
                            // an exception thrown from it stops the walk with SelectedIdList
                            // already partly filled.
                            this.ConditionData.BuList.ForEach(bu =>
                            {
                                if (this.PredicateBu(bu))
                                {
                                    this.SelectedIdList.Add(bu.Id);
                                }
                            });
                        }
                        else
                        {
                            // Example: a sorted BuList whose Ids run 5, 2, 9 in code order yields
                            // SelectedIdList 5, 2, 9, with the same order and count as the list.
                            this.ConditionData.BuList.ForEach(bu =>
                            {
                                this.SelectedIdList.Add(bu.Id);
                            });
                        }
                    }
                    else if (this.MultiRadioButton.SelectedIndex == 1)
                    {
                        // ManyRange records that departments were picked one by one, and the ids
                        // that follow come from the list view selection, not from BuList. This
                        // branch does not read BuList, even though it was sorted above.
                        this.SelectedType = SelectType.ManyRange;
                        //リストビューから取得
                        foreach (ListViewItem SelectedItems in this.ListView.SelectedItems)
                        {
                            // Each list view item's Tag must implement IEntityId. A Tag of any
                            // other type makes this cast throw an InvalidCastException.
                            SortMaster.Add(((IEntityId)SelectedItems.Tag).Id);
                        }
                        // SortMasterCord receives the ids in list view selection order, and its
                        // returned sequence is appended as it stands. An empty selection gives an
                        // empty SortMaster, and whatever SortMasterCord returns for it is what
                        // SelectedIdList gets.
                        this.SelectedIdList.AddRange(SortMasterCord(OutputSpecifyDialogTypeEnum.BuOutputSpecify, SortMaster));
                    }
                    else if (this.MultiRadioButton.SelectedIndex == 2)
                    {
                        // In this mode the list view shows department groups, so the group list is
                        // sorted as well and the ids go to SortMasterCord under the group dialog
                        // type rather than the department one.
                        this.ConditionData.BuGroupList.Sort(delegate(BEBuGroup x, BEBuGroup y)
                        {
                            // Same code-then-Id ordering as for departments, applied to
                            // BuGroupList. In the department case only this radio index sorts the
                            // group list.
                            int result = StringTool.Compare(x.Code, y.Code, m_Collation);
                            if (result == 0)
                                result = x.Id - y.Id;
                            return result;
                        });
                        // BuGroup tells the caller that SelectedIdList holds department group ids
                        // rather than department ids, even though DialogType is still the
                        // department type.
                        this.SelectedType = SelectType.BuGroup;

                        //リストビューから取得
                        foreach (ListViewItem SelectedItems in this.ListView.SelectedItems)
                        {
                            // Same Tag rule as the department branch: every selected item's Tag
                            // must be an IEntityId, and its Id is taken as it stands.
                            SortMaster.Add(((IEntityId)SelectedItems.Tag).Id);
                        }

                        this.SelectedIdList.AddRange(SortMasterCord(OutputSpecifyDialogTypeEnum.BuGroupSpecify, SortMaster));
                    }
                    else if (this.MultiRadioButton.SelectedIndex == 3)
                    {
                        // Temporary input carries no ids. SelectedIdList is left empty, and
                        // SelectedType alone tells the caller that a temporary entry is used.
                        this.SelectedType = SelectType.TemporaryInput;
                        this.SelectedIdList.Clear();
                    }
                    // Leaving the department case does not skip the order number check after the
                    // switch, which runs for this type as well.
                    break;
                #endregion

                #region 仕訳科目（登録）取得
                // For accounts, index 1 is the single range on the debit side, 2 is the many range
                // on the credit side, and 3 is temporary input. Both range modes read their ids
                // from the list view.
                case (OutputSpecifyDialogTypeEnum.KmkOutputSpecify):
                    // KmkList is reordered in place before any radio index is read, including
                    // temporary input. ConditionData.KmkList is therefore in code order after any
                    // OK press of this type, whichever mode was chosen.
                    this.ConditionData.KmkList.Sort(delegate(BEKmk x, BEKmk y)
                    {
                        int result = StringTool.Compare(x.Code, y.Code, m_Collation);
                        if (result == 0)
                            result = x.Id - y.Id;
                        return result;
                    });
                    // Index 0 ignores the list view selection entirely, and ids come only from
                    // KmkList.
                    if (this.MultiRadioButton.SelectedIndex == 0)
                    {
                        this.SelectedType = SelectType.All;
                        this.SelectedIdList.Clear();
                        // As with departments, a null PredicateKmk selects every account.
                        if (this.PredicateKmk != null)
                        {
                            this.ConditionData.KmkList.ForEach(kmk =>
                            {
                                if (this.PredicateKmk(kmk))
                                {
                                    this.SelectedIdList.Add(kmk.Id);
                                }
                            });
                        }
                        else
                        {
                            this.ConditionData.KmkList.ForEach(kmk =>
                            {
                                this.SelectedIdList.Add(kmk.Id);
                            });
                        }
                    }
                    else if (this.MultiRadioButton.SelectedIndex == 1)
                    {
                        // KarikataNoSingleRange and the credit-side type below differ only in
                        // SelectedType. The ids are gathered and passed to SortMasterCord the same
                        // way, so the caller must read SelectedType to tell the two sides apart.
                        this.SelectedType = SelectType.KarikataNoSingleRange;
                        //リストビューから取得
                        foreach (ListViewItem SelectedItems in this.ListView.SelectedItems)
                        {
                            SortMaster.Add(((IEntityId)SelectedItems.Tag).Id);
                        }
                        this.SelectedIdList.AddRange(SortMasterCord(OutputSpecifyDialogTypeEnum.KmkOutputSpecify, SortMaster));
                    }
                    else if (this.MultiRadioButton.SelectedIndex == 2)
                    {
                        // The check after the switch reads MultiRadioButton.SelectedValue, not
                        // this SelectedType, so whether the order number is read depends on the
                        // value bound to this radio item.
                        this.SelectedType = SelectType.KashikataNoManyRange;
                        //リストビューから取得
                        foreach (ListViewItem SelectedItems in this.ListView.SelectedItems)
                        {
                            SortMaster.Add(((IEntityId)SelectedItems.Tag).Id);
                        }

                        this.SelectedIdList.AddRange(SortMasterCord(OutputSpecifyDialogTypeEnum.KmkOutputSpecify, SortMaster));
                    }
                    else if (this.MultiRadioButton.SelectedIndex == 3)
                    {
                        this.SelectedType = SelectType.TemporaryInput;
                        this.SelectedIdList.Clear();
                    }
                    break;
                #endregion

                #region 補助科目（登録）取得
                // Sub-accounts have four radio indexes: all, a debit single range, a credit single
                // range and a credit many range. Temporary input is not offered for them.
                case (OutputSpecifyDialogTypeEnum.HojoOutputSpecify):
                    // Sub-accounts are kept in two forms. Simple mode uses HojoSimpleList, and the
                    // other mode uses HojoList. Inside simple mode, common mode identifies entries
                    // by HojoUnionId instead of Id.
                    if (this.IsHojoSimpleMode == true)
                    {
                        // Only the tie-break key differs between these two sorts, and codes are
                        // compared the same way in both.
                        if (this.IsCommonHojoMode == true)
                        {
                            // In common mode entries with equal codes are ordered by HojoUnionId,
                            // the same value that is later stored as the selected id, so the order
                            // matches the ids handed back.
                            this.ConditionData.HojoSimpleList.Sort(delegate(BEHojoSimple x, BEHojoSimple y)
                            {
                                // Example: two entries coded "01" with HojoUnionId 12 and 4
                                // compare as 12 - 4 = 8, so the entry with HojoUnionId 4 comes
                                // first whatever their Id values are.
                                int result = StringTool.Compare(x.Code, y.Code, m_Collation);
                                if (result == 0)
                                    result = (x.HojoUnionId) - (y.HojoUnionId);
                                return result;
                            });
                        }
                        else
                        {
                            this.ConditionData.HojoSimpleList.Sort(delegate(BEHojoSimple x, BEHojoSimple y)
                            {
                                int result = StringTool.Compare(x.Code, y.Code, m_Collation);
                                // Outside common mode the tie-break falls back to Id, as in the
                                // other lists, and Id is also what is stored below.
                                if (result == 0)
                                    result = (x.Id) - (y.Id);
                                return result;
                            });
                        }

                        if (this.MultiRadioButton.SelectedIndex == 0)
                        {
                            this.SelectedType = SelectType.All;
                            this.SelectedIdList.Clear();

                            // In common mode, "all" takes its ids from CommonHojoSimpleList, not
                            // from the HojoSimpleList that was just sorted, so these ids follow
                            // that list's own order.
                            if (this.IsCommonHojoMode == true)
                            {
                                // Because CommonHojoSimpleList is read here, its contents decide
                                // which HojoUnionId values are returned and how many. Entries that
                                // appear only in HojoSimpleList are not included.
                                this.ConditionData.CommonHojoSimpleList.ForEach(hojo =>
                                {
                                    this.SelectedIdList.Add(hojo.HojoUnionId);
                                });
                            }
                            else
                            {
                                // Non-common mode takes every entry of the sorted HojoSimpleList
                                // by Id. No predicate filter applies, unlike the department and
                                // account cases.
                                this.ConditionData.HojoSimpleList.ForEach(hojo =>
                                {
                                    this.SelectedIdList.Add(hojo.Id);
                                });
                            }
                        }
                        else if (this.MultiRadioButton.SelectedIndex == 1)
                        {
                            // The debit single range reads every Tag as IEntityId, even in common
                            // mode, so these ids are entity Ids rather than HojoUnionId values.
                            this.SelectedType = SelectType.KarikataNoSingleRange;
                            //リストビューから取得
                            foreach (ListViewItem SelectedItems in this.ListView.SelectedItems)
                            {
                                SortMaster.Add(((IEntityId)SelectedItems.Tag).Id);
                            }
                            this.SelectedIdList.AddRange(SortMasterCord(OutputSpecifyDialogTypeEnum.KmkOutputSpecify, SortMaster));
                        }
                        else if (this.MultiRadioButton.SelectedIndex == 2)
                        {
                            // KashikataNoSingleRange marks a single credit-side range. Only this
                            // index, and index 1 of the sub-account-only case, check common mode
                            // while reading Tags.
                            this.SelectedType = SelectType.KashikataNoSingleRange;
                            //リストビューから取得
                            foreach (ListViewItem SelectedItems in this.ListView.SelectedItems)
                            {
                                // In common mode the Tag is cast to BEHojoSimple so that
                                // HojoUnionId can be read. The Tag must therefore be a
                                // BEHojoSimple here, or the cast throws.
                                if (this.IsCommonHojoMode == true)
                                {
                                    // Example: a selected BEHojoSimple with Id 30 and HojoUnionId
                                    // 12 adds 12 to SortMaster in common mode and 30 otherwise.
                                    SortMaster.Add(((BEHojoSimple)SelectedItems.Tag).HojoUnionId);
                                }
                            else
                            {
                                    SortMaster.Add(((IEntityId)SelectedItems.Tag).Id);
                                }
                            }

                            // Ids of either kind are ordered under the sub-account dialog type.
                            // SortMasterCord receives only the type and the ids, with nothing that
                            // tells it which kind of id it received.
                            this.SelectedIdList.AddRange(SortMasterCord(OutputSpecifyDialogTypeEnum.HojoOutputSpecify, SortMaster));
                        }
                        else if (this.MultiRadioButton.SelectedIndex == 3)
                        {
                            // Index 3 sets KashikataNoManyRange. The check after the switch then
                            // also reads the combo box order number.
                            this.SelectedType = SelectType.KashikataNoManyRange;
                            //リストビューから取得
                            foreach (ListViewItem SelectedItems in this.ListView.SelectedItems)
                            {
                                // Unlike index 2, this loop reads Id through IEntityId whatever
                                // IsCommonHojoMode says.
                                SortMaster.Add(((IEntityId)SelectedItems.Tag).Id);
                            }
                            this.SelectedIdList.AddRange(SortMasterCord(OutputSpecifyDialogTypeEnum.HojoOutputSpecify, SortMaster));
                        }
                    }
                    else
                    {
                        // The non-simple mode has the same four radio indexes, and every id is the
                        // entity Id.
                        this.ConditionData.HojoList.Sort(delegate(BEHojo x, BEHojo y)
                        {
                            int result = StringTool.Compare(x.Code, y.Code, m_Collation);
                            if (result == 0)
                                result = x.Id - y.Id;
                            return result;
                        });
                        // HojoList has no common mode, so index 0 stores entity Ids from the full
                        // sorted list every time.
                        if (this.MultiRadioButton.SelectedIndex == 0)
                        {
                            this.SelectedType = SelectType.All;
                            this.SelectedIdList.Clear();
                            this.ConditionData.HojoList.ForEach(hojo =>
                            {
                                this.SelectedIdList.Add(hojo.Id);
                            });
                        }
                        else if (this.MultiRadioButton.SelectedIndex == 1)
                        {
                            this.SelectedType = SelectType.KarikataNoSingleRange;
                            //リストビューから取得
                            foreach (ListViewItem SelectedItems in this.ListView.SelectedItems)
                            {
                                SortMaster.Add(((IEntityId)SelectedItems.Tag).Id);
                            }
                            this.SelectedIdList.AddRange(SortMasterCord(OutputSpecifyDialogTypeEnum.KmkOutputSpecify, SortMaster));
                        }
                        else if (this.MultiRadioButton.SelectedIndex == 2)
                        {
                            // Index 2 in non-simple mode reads Id through IEntityId. No
                            // HojoUnionId is involved, because BEHojo entries are not cast to
                            // BEHojoSimple here.
                            this.SelectedType = SelectType.KashikataNoSingleRange;
                            //リストビューから取得
                            foreach (ListViewItem SelectedItems in this.ListView.SelectedItems)
                            {
                                SortMaster.Add(((IEntityId)SelectedItems.Tag).Id);
                            }
                            this.SelectedIdList.AddRange(SortMasterCord(OutputSpecifyDialogTypeEnum.HojoOutputSpecify, SortMaster));
                        }
                        else if (this.MultiRadioButton.SelectedIndex == 3)
                        {
                            this.SelectedType = SelectType.KashikataNoManyRange;
                            //リストビューから取得
                            foreach (ListViewItem SelectedItems in this.ListView.SelectedItems)
                            {
                                SortMaster.Add(((IEntityId)SelectedItems.Tag).Id);
                            }

                            this.SelectedIdList.AddRange(SortMasterCord(OutputSpecifyDialogTypeEnum.HojoOutputSpecify, SortMaster));
                        }
                    }
                    // The break also closes the simple-mode path. When IsHojoSimpleMode is true,
                    // HojoList is neither sorted nor read, and when it is false, the same holds
                    // for HojoSimpleList.
                    break;
                #endregion

                #region 補助科目（登録）取得
                // This dialog type offers only two indexes, all (0) and a single credit-side range
                // (1). Any other index leaves SelectedType unchanged and SelectedIdList empty.
                case (OutputSpecifyDialogTypeEnum.HojoOutputSpecifyOnlyHojo):
                    // Uses the same split between simple and non-simple mode as the sub-account
                    // case, with the same sort keys, but reads only two radio indexes.
                    if (this.IsHojoSimpleMode == true)
                    {
                        if (this.IsCommonHojoMode == true)
                        {
                            this.ConditionData.HojoSimpleList.Sort(delegate(BEHojoSimple x, BEHojoSimple y)
                            {
                                int result = StringTool.Compare(x.Code, y.Code, m_Collation);
                                if (result == 0)
                                    result = (x.HojoUnionId) - (y.HojoUnionId);
                                return result;
                            });
                        }
                        else
                        {
                            this.ConditionData.HojoSimpleList.Sort(delegate(BEHojoSimple x, BEHojoSimple y)
                            {
                                int result = StringTool.Compare(x.Code, y.Code, m_Collation);
                                if (result == 0)
                                    result = (x.Id) - (y.Id);
                                return result;
                            });
                        }

                        // Index 0 here behaves like index 0 of the sub-account case, taking
                        // HojoUnionId values from CommonHojoSimpleList in common mode and Ids from
                        // HojoSimpleList otherwise.
                        if (this.MultiRadioButton.SelectedIndex == 0)
                        {
                            this.SelectedType = SelectType.All;
                            this.SelectedIdList.Clear();

                            // Common mode again stores HojoUnionId values read from
                            // CommonHojoSimpleList.
                            if (this.IsCommonHojoMode == true)
                            {
                                this.ConditionData.CommonHojoSimpleList.ForEach(hojo =>
                                {
                                    this.SelectedIdList.Add(hojo.HojoUnionId);
                                });
                            }
                            else
                            {
                                this.ConditionData.HojoSimpleList.ForEach(hojo =>
                                {
                                    this.SelectedIdList.Add(hojo.Id);
                                });
                            }
                        }
                        else if (this.MultiRadioButton.SelectedIndex == 1)
                        {
                            // Index 1 sets the credit single range here, while the sub-account
                            // case uses index 1 for the debit side. The same index number
                            // therefore yields different SelectedType values in the two cases.
                            this.SelectedType = SelectType.KashikataNoSingleRange;
                            //リストビューから取得
                            foreach (ListViewItem SelectedItems in this.ListView.SelectedItems)
                            {
                                if (this.IsCommonHojoMode == true)
                                {
                                    SortMaster.Add(((BEHojoSimple)SelectedItems.Tag).HojoUnionId);
                                }
                                else
                                {
                                    SortMaster.Add(((IEntityId)SelectedItems.Tag).Id);
                                }
                            }

                            // As in the sub-account case, both kinds of id go to SortMasterCord
                            // under HojoOutputSpecify rather than under this case's own type.
                            this.SelectedIdList.AddRange(SortMasterCord(OutputSpecifyDialogTypeEnum.HojoOutputSpecify, SortMaster));
                        }
                    }
                    else
                    {
                        this.ConditionData.HojoList.Sort(delegate(BEHojo x, BEHojo y)
                        {
                            int result = StringTool.Compare(x.Code, y.Code, m_Collation);
                            if (result == 0)
                                result = x.Id - y.Id;
                            return result;
                        });
                        // Non-simple mode again takes every HojoList Id in sorted order for index
                        // 0, with no filter.
                        if (this.MultiRadioButton.SelectedIndex == 0)
                        {
                            this.SelectedType = SelectType.All;
                            this.SelectedIdList.Clear();
                            this.ConditionData.HojoList.ForEach(hojo =>
                            {
                                this.SelectedIdList.Add(hojo.Id);
                            });
                        }
                        else if (this.MultiRadioButton.SelectedIndex == 1)
                        {
                            this.SelectedType = SelectType.KashikataNoSingleRange;
                            //リストビューから取得
                            foreach (ListViewItem SelectedItems in this.ListView.SelectedItems)
                            {
                                SortMaster.Add(((IEntityId)SelectedItems.Tag).Id);
                            }

                            this.SelectedIdList.AddRange(SortMasterCord(OutputSpecifyDialogTypeEnum.HojoOutputSpecify, SortMaster));
                        }
                    }
                    break;
                #endregion

                #region  送金情報（登録）取得
                // Transfers are ordered by HojoCode rather than their own code, with Id breaking
                // ties.
                case OutputSpecifyDialogTypeEnum.TransferSpecify:
                    this.ConditionData.TransferList.Sort(delegate(BEBankTransfer x, BEBankTransfer y)
                    {
                        // Example: transfers with HojoCode "B" (Id 1) and "A" (Id 8) come out as
                        // Id 8 then Id 1, because HojoCode is compared before Id is looked at.
                        int result = StringTool.Compare(x.HojoCode, y.HojoCode, m_Collation);
                        if (result == 0)
                            result = x.Id - y.Id;
                        return result;
                    });

                    if (this.MultiRadioButton.SelectedIndex == 0)
                    {
                        this.SelectedType =SelectType.All;
                        this.SelectedIdList.Clear();
                        // Every transfer in TransferList is taken, and no predicate is offered for
                        // transfers.
                        this.ConditionData.TransferList.ForEach(transfer =>
                        {
                            this.SelectedIdList.Add(transfer.Id);
                        });
                    }
                    else if (this.MultiRadioButton.SelectedIndex == 1)
                    {
                        // Picking from the list for transfers is recorded as ConstantCode.
                        this.SelectedType = SelectType.ConstantCode;
                        //リストビューから取得
                        foreach (ListViewItem SelectedItems in this.ListView.SelectedItems)
                        {
                            SortMaster.Add(((IEntityId)SelectedItems.Tag).Id);
                        }
                        this.SelectedIdList.AddRange(SortMasterCord(OutputSpecifyDialogTypeEnum.TransferSpecify, SortMaster));
                    }
                    // Indexes other than 0 and 1 set nothing for transfers, which leaves
                    // SelectedIdList empty from the clear at the top.
                    break;
                #endregion

                #region 部門グループ（登録）取得
                case OutputSpecifyDialogTypeEnum.BuGroupSpecify:
                    // For department groups, index 0 takes every group in code order and index 1
                    // takes the groups picked in the list view.
                    this.ConditionData.BuGroupList.Sort(delegate(BEBuGroup x, BEBuGroup y)
                    {
                        int result = StringTool.Compare(x.Code, y.Code, m_Collation);
                        if (result == 0)
                            result = x.Id - y.Id;
                        return result;
                    });
                    if (this.MultiRadioButton.SelectedIndex == 0)
                    {
                        this.SelectedType = SelectType.All;
                        this.SelectedIdList.Clear();
                        this.ConditionData.BuGroupList.ForEach(buGroup =>
                        {
                            this.SelectedIdList.Add(buGroup.Id);
                        });
                    }
                    else if (this.MultiRadioButton.SelectedIndex == 1)
                    {
                        // Here BuGroup comes from the group dialog type itself, while the
                        // department case reaches the same SelectedType through its index 2. In
                        // both places the ids are group ids passed under BuGroupSpecify.
                        this.SelectedType = SelectType.BuGroup;
                        //リストビューから取得
                        foreach (ListViewItem SelectedItems in this.ListView.SelectedItems)
                        {
                            SortMaster.Add(((IEntityId)SelectedItems.Tag).Id);
                        }
                        this.SelectedIdList.AddRange(SortMasterCord(OutputSpecifyDialogTypeEnum.BuGroupSpecify, SortMaster));
                    }
                    break;
                #endregion

                #region 摘要（登録）取得
                // For remarks, standard remarks, budgets, allocation patterns, error messages,
                // allocation calculated items and allocation bases, only all (0) and picked from
                // the list (1) exist. These cases rely on the clear at the top of the method
                // instead of clearing again.
                case OutputSpecifyDialogTypeEnum.RemOutputSpecify:
                    //コードでソート
                    this.ConditionData.RemList.Sort(delegate(BERem x, BERem y)
                    {
                        // 摘要コードでソート
                        int result = StringTool.Compare(x.Code, y.Code, m_Collation);
                        if (result == 0)
                            result = x.Id - y.Id;
                        return result;
                    });
                    if (this.MultiRadioButton.SelectedIndex == 0)
                    {
                        this.SelectedType = SelectType.All;
                        // Select yields the ids in the sorted order of RemList.
                        this.SelectedIdList.AddRange(this.ConditionData.RemList.Select(target => target.Id));

                    }
                    // This is a plain if rather than else if. Because SelectedIndex cannot be both
                    // 0 and 1, at most one of the two blocks runs.
                    if (this.MultiRadioButton.SelectedIndex == 1)
                    {
                        // Rem marks the ids as remarks picked one by one from the list view.
                        this.SelectedType = SelectType.Rem;
                        //リストビューから取得
                        foreach(ListViewItem SelectedItems in this.ListView.SelectedItems)
                        {
                            SortMaster.Add(((IEntityId)SelectedItems.Tag).Id);
                        }
                        this.SelectedIdList.AddRange(SortMasterCord(OutputSpecifyDialogTypeEnum.RemOutputSpecify, SortMaster));
                    }
                    break;
                #endregion

                #region 定型摘要（登録）取得
                case OutputSpecifyDialogTypeEnum.AutoOutputSpecify:
                    //コードでソート
                    this.ConditionData.AutoList.Sort(delegate(BEAuto x, BEAuto y)
                    {
                        // 定型摘要コードでソート
                        int result = StringTool.Compare(x.Code, y.Code, m_Collation);
                        if (result == 0)
                            result = x.Id - y.Id;
                        return result;
                    });
                    if (this.MultiRadioButton.SelectedIndex == 0)
                    {
                        this.SelectedType = SelectType.All;
                        this.SelectedIdList.AddRange(this.ConditionData.AutoList.Select(target => target.Id));

                    }
                    // As in the remark case, a plain if follows the index 0 block, and the two
                    // conditions exclude each other.
                    if (this.MultiRadioButton.SelectedIndex == 1)
                    {
                        // Auto marks the ids as standard remarks picked from the list view.
                        this.SelectedType = SelectType.Auto;
                        //リストビューから取得
                        foreach (ListViewItem SelectedItems in this.ListView.SelectedItems)
                        {
                            SortMaster.Add(((IEntityId)SelectedItems.Tag).Id);
                        }
                        this.SelectedIdList.AddRange(SortMasterCord(OutputSpecifyDialogTypeEnum.AutoOutputSpecify, SortMaster));
                    }
                    break;
                #endregion

                #region 予算管理（登録）取得
                case OutputSpecifyDialogTypeEnum.ReserveOutputSpecify:
                    //コードでソート
                    this.ConditionData.ReserveList.Sort(delegate(BEReserve x, BEReserve y)
                    {
                        // 予算管理コードでソート
                        int result = StringTool.Compare(x.Code, y.Code, m_Collation);
                        if (result == 0)
                            result = x.Id - y.Id;
                        return result;
                    });

                    // Budget items have neither a predicate nor temporary input, so indexes other
                    // than 0 and 1 leave the list empty.
                    if (this.MultiRadioButton.SelectedIndex == 0)
                    {
                        this.SelectedType = SelectType.All;
                        this.SelectedIdList.AddRange(this.ConditionData.ReserveList.Select(target => target.Id));
                    }
                    else if (this.MultiRadioButton.SelectedIndex == 1)
                    {
                        this.SelectedType = SelectType.Reserve;

                        //リストビューから取得
                        foreach (ListViewItem SelectedItems in this.ListView.SelectedItems)
                        {
                            SortMaster.Add(((IEntityId)SelectedItems.Tag).Id);
                        }
                        this.SelectedIdList.AddRange(SortMasterCord(OutputSpecifyDialogTypeEnum.ReserveOutputSpecify, SortMaster));
                    }
                    break;
                #endregion

                #region 配賦パターン（登録）取得
                case OutputSpecifyDialogTypeEnum.AllocationPatternOutputSpecofy:
                    //コードでソート
                    this.ConditionData.AllocationPatternList.Sort(delegate(BEAllocationPattern x, BEAllocationPattern y)
                    {
                        int result = StringTool.Compare(x.Code, y.Code, m_Collation);
                        if (result == 0)
                            result = x.Id - y.Id;
                        return result;
                    });

                    // Example: allocation patterns sorted to Ids 3, 8 give SelectedIdList 3, 8 for
                    // index 0.
                    if (this.MultiRadioButton.SelectedIndex == 0)
                    {
                        this.SelectedType = SelectType.All;
                        this.SelectedIdList.AddRange(this.ConditionData.AllocationPatternList.Select(target => target.Id));
                    }
                    else if (this.MultiRadioButton.SelectedIndex == 1)
                    {
                        this.SelectedType = SelectType.AllocationPattern;

                        //リストビューから取得
                        foreach (ListViewItem SelectedItems in this.ListView.SelectedItems)
                        {
                            SortMaster.Add(((IEntityId)SelectedItems.Tag).Id);
                        }
                        this.SelectedIdList.AddRange(SortMasterCord(OutputSpecifyDialogTypeEnum.AllocationPatternOutputSpecofy, SortMaster));
                    }
                    break;
                #endregion

                #region 仕訳エラーメッセージ（登録）取得
                case OutputSpecifyDialogTypeEnum.JournalErrorMessageOutputSpecify:
                    //コードでソート
                    this.ConditionData.JournalErrorMessageList.Sort(delegate(BEJournalErrorMessage x, BEJournalErrorMessage y)
                    {
                        int result = StringTool.Compare(x.Code, y.Code, m_Collation);
                        if (result == 0)
                            result = x.Id - y.Id;
                        return result;
                    });

                    // Error messages follow the same two-index pattern, and their ids come from
                    // JournalErrorMessageList in sorted order.
                    if (this.MultiRadioButton.SelectedIndex == 0)
                    {
                        this.SelectedType = SelectType.All;
                        this.SelectedIdList.AddRange(this.ConditionData.JournalErrorMessageList.Select(target => target.Id));
                    }
                    else if (this.MultiRadioButton.SelectedIndex == 1)
                    {
                        this.SelectedType = SelectType.JournalErrorMessage;

                        //リストビューから取得
                        foreach (ListViewItem SelectedItems in this.ListView.SelectedItems)
                        {
                            SortMaster.Add(((IEntityId)SelectedItems.Tag).Id);
                        }
                        this.SelectedIdList.AddRange(SortMasterCord(OutputSpecifyDialogTypeEnum.JournalErrorMessageOutputSpecify, SortMaster));
                    }
                    break;
                #endregion

                #region 外貨（登録）取得
                // Foreign currencies add a third index, 2, for temporary input, which carries no
                // ids.
                case OutputSpecifyDialogTypeEnum.ForeignCurrencyOutputSpecify:
                    //コードでソート
                    this.ConditionData.ForeignCurrencyList.Sort(delegate(BEForeignCurrency x, BEForeignCurrency y)
                    {
                        int result = StringTool.Compare(x.Code, y.Code, m_Collation);
                        if (result == 0)
                            result = x.Id - y.Id;
                        return result;
                    });

                    if (this.MultiRadioButton.SelectedIndex == 0)
                    {
                        this.SelectedType = SelectType.All;
                        this.SelectedIdList.AddRange(this.ConditionData.ForeignCurrencyList.Select(target => target.Id));
                    }
                    else if (this.MultiRadioButton.SelectedIndex == 1)
                    {
                        this.SelectedType = SelectType.ForeignCurrency;

                        //リストビューから取得
                        foreach (ListViewItem SelectedItems in this.ListView.SelectedItems)
                        {
                            SortMaster.Add(((IEntityId)SelectedItems.Tag).Id);
                        }
                        this.SelectedIdList.AddRange(SortMasterCord(OutputSpecifyDialogTypeEnum.ForeignCurrencyOutputSpecify, SortMaster));
                    }
                    else if (this.MultiRadioButton.SelectedIndex == 2)
                    {
                        // Temporary input for currencies is index 2, one lower than for
                        // departments and accounts, where it is index 3.
                        this.SelectedType = SelectType.TemporaryInput;
                        this.SelectedIdList.Clear();
                    }
                    break;
                #endregion

                // Cash-flow items have the same three indexes as foreign currencies, and "all" can
                // be narrowed by PredicateCashFlowItem.
                case OutputSpecifyDialogTypeEnum.CashFlowItemOutputSpecify:
                    //コードでソート
                    this.ConditionData.CashFlowItemList.Sort(delegate(BECashFlowItem x, BECashFlowItem y)
                    {
                        int result = StringTool.Compare(x.Code, y.Code, m_Collation);
                        if (result == 0)
                            result = x.Id - y.Id;
                        return result;
                    });

                    if (this.MultiRadioButton.SelectedIndex == 0)
                    {
                        this.SelectedType = SelectType.All;
                        this.SelectedIdList.Clear();
                        if (this.PredicateCashFlowItem != null)
                        {
                            //特定の条件に一致するのみリストアップ
                            BECashFlowItem[] CashFlowItemArray = this.ConditionData.CashFlowItemList.FindAll(item => PredicateCashFlowItem(item)).ToArray();

                            // FindAll builds a new list of the items for which the predicate
                            // returns true, keeping the sorted order, and ToArray copies that
                            // list, so the ids follow CashFlowItemList's code order.
                            this.SelectedIdList.AddRange(CashFlowItemArray.Select(item => item.Id));
                        }
                        else
                        {
                            // Example: with no predicate and items sorted to Ids 4, 1, 6,
                            // SelectedIdList becomes 4, 1, 6.
                            this.SelectedIdList.AddRange(this.ConditionData.CashFlowItemList.Select(item => item.Id));
                        }
                    }
                    else if (this.MultiRadioButton.SelectedIndex == 1)
                    {
                        this.SelectedType = SelectType.CashFlowItem;
                        //リストビューから取得
                        foreach (ListViewItem SelectedItems in this.ListView.SelectedItems)
                        {
                            SortMaster.Add(((IEntityId)SelectedItems.Tag).Id);
                        }
                        this.SelectedIdList.AddRange(SortMasterCord(OutputSpecifyDialogTypeEnum.CashFlowItemOutputSpecify, SortMaster));
                    }
                    else if (this.MultiRadioButton.SelectedIndex == 2)
                    {
                        this.SelectedType = SelectType.TemporaryInput;
                        this.SelectedIdList.Clear();
                    }
                    break;
                    
                // Financing items follow the cash-flow pattern, using PredicateFinancingItem as
                // the optional filter.
                case OutputSpecifyDialogTypeEnum.FinancingItemOutputSpecify:
                    //コードでソート
                    this.ConditionData.FinancingItemList.Sort(delegate(BEFinancingItem x, BEFinancingItem y)
                    {
                        int result = StringTool.Compare(x.Code, y.Code, m_Collation);
                        if (result == 0)
                            result = x.Id - y.Id;
                        return result;
                    });

                    if (this.MultiRadioButton.SelectedIndex == 0)
                    {
                        this.SelectedType = SelectType.All;
                        this.SelectedIdList.Clear();
                        if (this.PredicateFinancingItem != null)
                        {
                            //特定の条件に一致するのみリストアップ
                            BEFinancingItem[] FinancingItemArray = this.ConditionData.FinancingItemList.FindAll(item => PredicateFinancingItem(item)).ToArray();

                            // Example: if PredicateFinancingItem accepts only Ids 2 and 9 out of
                            // sorted Ids 9, 5, 2, the array holds 9 then 2, and SelectedIdList
                            // receives 9, 2.
                            this.SelectedIdList.AddRange(FinancingItemArray.Select(item => item.Id));
                        }
                        else
                        {
                            this.SelectedIdList.AddRange(this.ConditionData.FinancingItemList.Select(item => item.Id));
                        }
                    }
                    else if (this.MultiRadioButton.SelectedIndex == 1)
                    {
                        this.SelectedType = SelectType.FinancingItem;
                        //リストビューから取得
                        foreach (ListViewItem SelectedItems in this.ListView.SelectedItems)
                        {
                            SortMaster.Add(((IEntityId)SelectedItems.Tag).Id);
                        }
                        this.SelectedIdList.AddRange(SortMasterCord(OutputSpecifyDialogTypeEnum.FinancingItemOutputSpecify, SortMaster));
                    }
                    else if (this.MultiRadioButton.SelectedIndex == 2)
                    {
                        // Temporary input for financing items is index 2, as for cash-flow items
                        // and currencies.
                        this.SelectedType = SelectType.TemporaryInput;
                        this.SelectedIdList.Clear();
                    }
                    break;

                case OutputSpecifyDialogTypeEnum.AllocationCalculatedItemOutputSpecify:
                    //コードでソート
                    this.ConditionData.AllocationCalculatedItemList.Sort(delegate(BEAllocationCalculatedItem x, BEAllocationCalculatedItem y)
                    {
                        int result = StringTool.Compare(x.Code, y.Code, m_Collation);
                        if (result == 0)
                            result = x.Id - y.Id;
                        return result;
                    });

                    // Allocation calculated items have neither a predicate nor temporary input.
                    // Index 0 appends every id in sorted order.
                    if (this.MultiRadioButton.SelectedIndex == 0)
                    {
                        this.SelectedType = SelectType.All;
                        this.SelectedIdList.AddRange(this.ConditionData.AllocationCalculatedItemList.Select(target => target.Id));
                    }
                    else if (this.MultiRadioButton.SelectedIndex == 1)
                    {
                        this.SelectedType = SelectType.AllocationCalculatedItem;

                        //リストビューから取得
                        foreach (ListViewItem SelectedItems in this.ListView.SelectedItems)
                        {
                            SortMaster.Add(((IEntityId)SelectedItems.Tag).Id);
                        }
                        this.SelectedIdList.AddRange(SortMasterCord(OutputSpecifyDialogTypeEnum.AllocationCalculatedItemOutputSpecify, SortMaster));
                    }
                    break;

                case OutputSpecifyDialogTypeEnum.AllocationBasisOutputSpecify:
                    //コードでソート
                    this.ConditionData.AllocationBasisList.Sort(delegate(BEAllocationBasis x, BEAllocationBasis y)
                    {
                        int result = StringTool.Compare(x.Code, y.Code, m_Collation);
                        if (result == 0)
                            result = x.Id - y.Id;
                        return result;
                    });

                    if (this.MultiRadioButton.SelectedIndex == 0)
                    {
                        this.SelectedType = SelectType.All;
                        this.SelectedIdList.AddRange(this.ConditionData.AllocationBasisList.Select(target => target.Id));
                    }
                    else if (this.MultiRadioButton.SelectedIndex == 1)
                    {
                        // AllocationBasis marks the ids as allocation bases picked from the list
                        // view, and indexes other than 0 and 1 add nothing.
                        this.SelectedType = SelectType.AllocationBasis;

                        //リストビューから取得
                        foreach (ListViewItem SelectedItems in this.ListView.SelectedItems)
                        {
                            SortMaster.Add(((IEntityId)SelectedItems.Tag).Id);
                        }
                        this.SelectedIdList.AddRange(SortMasterCord(OutputSpecifyDialogTypeEnum.AllocationBasisOutputSpecify, SortMaster));
                    }
                    break;

                case OutputSpecifyDialogTypeEnum.TaxClassRefDialog:
                    // Neither SelectedType nor SelectedIdList is set in this switch for the tax
                    // class type, and no list is sorted. SetSelectedTaxClassKeyList is the only
                    // work done for it before the check after the switch.
                    this.SetSelectedTaxClassKeyList();
                    break;
            }

            // This check runs for every dialog type after the switch. SelectedValue must hold a
            // SelectType, or the unboxing cast throws. The order number is read only when the
            // many-range credit-side mode is chosen, and otherwise it keeps its earlier value.
            if ((SelectType)this.MultiRadioButton.SelectedValue == SelectType.KashikataNoManyRange)
            {
                // Convert.ToInt16 throws an OverflowException if the combo value lies outside the
                // range -32768 to 32767. A null value gives 0.
                this.SelectedReserveKmkNameOrderNumber =
                    Convert.ToInt16(
                        this.LabeledComboBoxReserveKmkHojoName.SelectedValue
                    );
            }

            // The base OK handling runs last, so SelectedType, SelectedIdList and the order number
            // are all set before it runs.
            base.ClickOkButton();
        }
        #endregion
    }

    #endregion
}
