/*
 * Prepares and checks the search tab of the allocation condition dialog. InitializeSearch builds
 * m_FindCondition from the company period, the log-on user and the controller's master lists,
 * binds it into the date range, allocation-source Bu/Kmk, Rem and allocation-basis controls, and
 * sets up the result list columns and sorter. RetrieveSerachCondition later walks the search tab's
 * bound controls by reflection, completes and checks each one, and writes their values back into
 * m_FindCondition. It then refuses a liquid-deposit account combined with a nonzero Bu when
 * BuManageMode is AllKmk. InitializeSearch must run first, because the check reads m_FindCondition
 * and the controls bound to it.
 */
using TORMETO.Acc.BusinessEntity;
using TORMETO.Acc.ClCommon;
using TORMETO.Acc.ClTools;
using TORMETO.Acc.UIParts.CodeSet;
using TORMETO.Acc.UIParts.CondSetting;
using TORMETO.BaseFramework;
using TORMETO.BusinessEntity;
using TORMETO.Controls;
using TORMETO.UITools;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace TORMETO.Acc.Client.Journal.Common
{
    public partial class AllocationConditionDialog<T> : TormetoDialog
        where T : class, ICloneable, new()
    {
        /// <summary>
        /// 条件項目の初期化
        /// </summary>
        private void InitializeSearch()
        {
            //対象条件項目オブジェクトの初期化
            m_FindCondition = new FindConditionEx();
            // The default calculation range is the company's whole period, from StartDate to
            // EndDate.
            m_FindCondition.CalcDateFrom = m_Controller.Comp.StartDate;
            m_FindCondition.CalcDateTo = m_Controller.Comp.EndDate;
            // The starting manager is the log-on user's InitMgrId, chosen as a single manager
            // rather than as a group.
            m_FindCondition.MgrCondition = new MgrCondition()
            {
                MgrId = m_Controller.LogOnUser.InitMgrId,
                IsGroup = false
            };

            m_FindCondition.ConditionData = new ConditionData();
            m_FindCondition.ConditionData.Comp = m_Controller.Comp;

            // Only entries whose lock type is None are offered, so locked masters cannot be picked
            // as conditions.
            m_FindCondition.ConditionData.MgrList.AddRange(m_Controller.MgrList.FindAll(mgr =>
                mgr.MgrLockType == MasterLockType.None));
            // A Bu entry is offered only when both its MgrLockType and its BuLockType are None.
            m_FindCondition.ConditionData.BuList.AddRange(m_Controller.BuList.FindAll(bu =>
                bu.MgrLockType == MasterLockType.None && bu.BuLockType == MasterLockType.None));
            m_FindCondition.ConditionData.KmkAttributeGroupList.AddRange(m_Controller.KmkAttributeGroupList);
            // The Kmk choices come from AllocationMasters with ignoreEmptyKmk set, not from the
            // controller's KmkList.
            m_FindCondition.ConditionData.KmkList.AddRange(
                AllocationMasters.GetFilteredKmkList(ignoreEmptyKmk: true));
            m_FindCondition.ConditionData.HojoList.AddRange(m_Controller.HojoList.FindAll(
                kmk => kmk.KmkLockType == MasterLockType.None));
            m_FindCondition.ConditionData.RemList.AddRange(m_Controller.RemList);
            // 検索用なので、配賦基準が配賦符票で使用できるかどうかは考慮しない
            m_FindCondition.ConditionData.AllocationBasisList.AddRange(m_Controller.AllocationBasisList);

            //期間項目の設定
            RangeDateSettingSearch.BindingEntity = m_FindCondition;
            // Target pushes the condition's values into the control; RetrieveSerachCondition later
            // uses Source to read them back.
            RangeDateSettingSearch.BindData(DataBindingDirection.Target);

            //事業管理
            // MEMO：配賦元科目系
            CodeSettingMgrBuKmk.MgrCodeSetPattern = IsBuManage ?
                MgrCodeSetPattern.BuKmk : MgrCodeSetPattern.MgrKmk;
            // The Bu label reads as Bu or as accounting class, depending on IsBuManage, so it
            // matches the MgrCodeSetPattern chosen above.
            CodeSettingMgrBuKmk.SetLabelText(CodeSetTypeEnum.Bu, "配賦元" +
                (IsBuManage ? TermTool.事業 : TermTool.会計区分));
            CodeSettingMgrBuKmk.SetLabelText(CodeSetTypeEnum.Kmk, "配賦元科目");
            CodeSettingMgrBuKmk.MessageCaption = m_ProgramName;
            CodeSettingMgrBuKmk.ProgramName = m_ProgramName;
            CodeSettingMgrBuKmk.ClientProcess = m_Controller.ClientInfo;
            CodeSettingMgrBuKmk.BindingEntity = m_FindCondition;
            CodeSettingMgrBuKmk.BindData(DataBindingDirection.Target);
            // 検索ではラベルを標準表示
            CodeSettingMgrBuKmk.ControlTextVisible = true;
            CodeSettingMgrBuKmk.ControlText = $"配賦元{(IsBuManage ? TermTool.事業 : TermTool.会計区分)}／科目(&B)";

            //管理補助内訳
            RemCodeSet.MessageCaption = m_ProgramName;
            RemCodeSet.ProgramName = m_ProgramName;
            RemCodeSet.ClientProcess = m_Controller.ClientInfo;
            RemCodeSet.BindingEntity = m_FindCondition;
            RemCodeSet.BindData(DataBindingDirection.Target);

            //配賦基準
            CodeSetAllocationBasisSearch.MessageCaption = m_ProgramName;
            CodeSetAllocationBasisSearch.ProgramName = m_ProgramName;
            CodeSetAllocationBasisSearch.ClientProcess = m_Controller.ClientInfo;
            CodeSetAllocationBasisSearch.BindingEntity = m_FindCondition;
            CodeSetAllocationBasisSearch.BindData(DataBindingDirection.Target);

            //検索結果を一覧
            ListViewResult.Items.Clear();
            ListViewResult.Columns.Clear();
            // Each column's Tag holds its ColumnType, which the sorter reads to decide how to
            // compare that column.
            ListViewResult.Columns.Add(new ColumnHeader() { Text = "伝票日付", Width = 120, Tag = ColumnType.Date });
            ListViewResult.Columns.Add(new ColumnHeader() { Text = "配賦基準", Width = 120, Tag = ColumnType.AllocationBasis });
            ListViewResult.Columns.Add(new ColumnHeader() { Text = "配賦元科目", Width = 120, Tag = ColumnType.AllocationBaseKmk });
            //資金伝票
            if (m_InputProgramClass == InputProgramClass.BatchAllocation)
            {
                // The tax-class and fund columns exist only for BatchAllocation, so the list has
                // either 4 or 6 columns, with the summary always last.
                ListViewResult.Columns.Add(new ColumnHeader() { Text = "税区分", Width = 120, Tag = ColumnType.TaxClass });
                ListViewResult.Columns.Add(new ColumnHeader() { Text = "資金／非資金", Width = 120, Tag = ColumnType.FundTradeMode });
            }
            ListViewResult.Columns.Add(new ColumnHeader() { Text = "配賦摘要", Width = 120, Tag = ColumnType.Summary });

            // The last column takes the spare window width, which is index 3 without the batch
            // columns or index 5 with them.
            ListViewResult.ResizeColumnIndex = ListViewResult.Columns.Count - 1; // ウィンドウ幅に合わせる列
            ControlTool.ScaleByDpi(ListViewResult);
            // Column 0 is marked as ascending, matching the sorter's starting ColumnIndex of 0 set
            // below.
            ListViewResult.SetMarking(0, SortOrder.Ascending);

            //並び替え
            m_ListViewSorter = CreateListViewItemSorter();
            m_ListViewSorter.ColumnIndex = 0;
            // With ColumnIndex 0, the sort type is taken from the date column's Tag, which is
            // ColumnType.Date.
            m_ListViewSorter.SortColumnType = (ColumnType)ListViewResult.Columns[m_ListViewSorter.ColumnIndex].Tag;
            ListViewResult.ListViewItemSorter = m_ListViewSorter;

            //OKボタンのEnable制御
            ButtonOK.Enabled = SelectedTabPage == AllocationConditionTabPageName.Search ?
                ListViewResult.SelectedItems.Count == 1 : true;
        }

        /// <summary>
        /// 条件オブジェクトを更新する
        /// </summary>
        /// <returns></returns>
        private bool RetrieveSerachCondition()
        {
            // Find stops at the first control for which the delegate returns true, and only a
            // failed CheckItem returns true.
            Control errorControl = GetBindTargetControl(TabPageSearch.Controls).Find(delegate (Control control)
            {
                // Hidden controls are skipped entirely and count as passing.
                if (control.Visible)
                {
                    System.Reflection.MethodInfo methodInfo;

                    // Complete, then CompleteCurrent, then Exchange are looked up by name and
                    // invoked in that order, only on visible, enabled controls that define them.
                    methodInfo = control.GetType().GetMethod("Complete");
                    if (control.Visible && control.Enabled && methodInfo != null)
                    {
                        methodInfo.Invoke(control, null);
                    }

                    methodInfo = null;
                    methodInfo = control.GetType().GetMethod("CompleteCurrent");
                    if (control.Visible && control.Enabled && methodInfo != null)
                    {
                        methodInfo.Invoke(control, null);
                    }

                    methodInfo = null;
                    methodInfo = control.GetType().GetMethod("Exchange");
                    if (control.Visible && control.Enabled && methodInfo != null)
                    {
                        methodInfo.Invoke(control, null);
                    }

                    methodInfo = null;
                    methodInfo = control.GetType().GetMethod("CheckItem");
                    // CheckItem is called with true even on disabled controls. A false result
                    // stops the walk, so later controls are not written back.
                    if (methodInfo != null && !(bool)methodInfo.Invoke(control, new object[] { true }))
                    {
                        return true;
                    }

                    methodInfo = null;
                    System.Reflection.PropertyInfo bindingEntityInfo = control.GetType().GetProperty("BindingEntity");
                    methodInfo = control.GetType().GetMethod("BindData");
                    // Values are written back only for controls that have both a BindingEntity
                    // property and a BindData method.
                    if (bindingEntityInfo != null && methodInfo != null)
                    {
                        object[] targetInfo = { DataBindingDirection.Source };

                        methodInfo.Invoke(control, targetInfo);
                    }
                }
                return false;
            });

            // The control that failed its check gets focus, and the whole retrieval reports
            // failure.
            if (errorControl != null)
            {
                errorControl.Focus();
                return false;
            }

            //科目チェック（事業輪管理時のみ）
            if (m_Controller.Comp.BuManageMode == BuManageMode.AllKmk)
            {
                // Kmk1 is looked up by Id in the controller's full KmkList, not in the filtered
                // search list.
                BEKmk kmkMaster = m_Controller.KmkList.Find(delegate (BEKmk target)
                {
                    return target.Id == m_FindCondition.Kmk1;
                });
                // The check applies only when the account is known and a specific Bu is chosen,
                // meaning BuId is not 0.
                if (kmkMaster != null && m_FindCondition.Bu1.BuId != 0)
                {
                    // Each product type has its own liquid-deposit group, so the group tested
                    // depends on ProductType.
                    if ((m_Controller.Comp.ProductType == NpcProductType.Standard &&
                        kmkMaster.IsGroupType(NpcKmkAttributeGroupType.流動性預金)) ||
                        (m_Controller.Comp.ProductType == NpcProductType.Support &&
                        kmkMaster.IsGroupType(NpcKmkAttributeGroupType.流動性預金_事業支援)) ||
                        (m_Controller.Comp.ProductType == NpcProductType.SupportStd &&
                        kmkMaster.IsGroupType(NpcKmkAttributeGroupType.流動性預金_標準版)))
                    {
                        // The warning uses the dialog's Text as its caption, then focus goes to
                        // the Kmk part of the code set.
                        TormetoMessageBox.ShowExclamation(this, JournalCommonMessage.Exclamation.BSSerchError,
                            Text);
                        CodeSettingMgrBuKmk.SetFocusToCodeSet(CodeSetTypeEnum.Kmk);
                        return false;
                    }
                }
            }

            // True means every visible control passed and the Bu/Kmk combination is allowed.
            return true;
        }
    }
}
