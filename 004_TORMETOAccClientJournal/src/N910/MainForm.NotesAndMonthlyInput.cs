/*
 * Handles the notes and monthly-input commands of a budget grid form, plus the save and refresh
 * steps they share. A notes edit starts from the selected row's existing notes or a blank entity,
 * shows a text dialog, then creates or modifies the notes through Controller and writes the
 * flattened text into the row's notes cell. Monthly input clones the row's entity, spreads any
 * pending grid total across months, wraps it in a one-row budget for a dialog and saves the
 * result. It then recomputes the report, the edited row, its ancestor rows and every calculation
 * row. Both monthly input and Save clear IsChangedValue and cancel the modified data when
 * Controller's save fails.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using TORMETO.Controls;
using TORMETO.BaseFramework;
using TORMETO.Acc.Library;
using TORMETO.Acc.BusinessEntity;
using TORMETO.Acc.ClTools;
using TORMETO.Acc.BusinessService;
using TORMETO.ClientTemplates.OutputClients;
using TORMETO.Acc.UIParts.TreeTable;
using TORMETO.UITools;
using TORMETO.Acc.UIParts.Dialogs;
using System.Linq;

namespace TORMETO.Acc.Client.Journal.N910
{
    /// <summary>
    /// <ja>総合予算登録</ja>
    /// </summary>
    public partial class MainForm : ReportOutputMainFormBase
    {
        #region 備考設定（全モード共通）
        private void OnNotesSetting()
        {
            // The row under the selection's Y is read, and its Tag is expected to hold the row's
            // BEBudgetKmk.
            var rowTreeData = TreeTable.GetOpenTreeData(TreeTable.SelectedArea.Y);
            var beBudgetKmk = rowTreeData.Tag as BEBudgetKmk;
            BEFootNotes beFootNotes;
            // Without existing notes, a blank entity with Id 0 and empty text is built from the
            // current condition. The row's FootNotes property is only reassigned after a
            // successful save below.
            if (beBudgetKmk.FootNotes != null)
            {
                beFootNotes = beBudgetKmk.FootNotes.Clone();
            }
            else
            {
                beFootNotes = CreateFootNotesEntity(beBudgetKmk);
            }

            using (var dlg = new AccTextSettingDialog(beFootNotes.FootNotesType, FootNotesProgramType.Budget, Controller.ConditionData.Comp, Controller.ClientInfo))
            {
                dlg.InitializeMgrBu(Controller.ConditionData.MgrList, Controller.ConditionData.MgrGroupList, Controller.ConditionData.BuGroupList, Controller.ConditionData.BuList, Controller.Condition.MgrBu);
                dlg.InitializeKmk(Controller.ConditionData.KmkList, Controller.ConditionData.HojoList, beFootNotes.KmkId, beFootNotes.HojoId, beFootNotes.ShoId);
                dlg.TextString = beFootNotes.Text;
                // The dialog is read-only unless IsNotesSettingUpdate allows editing.
                dlg.IsReferenceOnly = !IsNotesSettingUpdate(beBudgetKmk);

                if (dlg.ShowDialog(this) != DialogResult.OK)
                {
                    return;
                }

                beFootNotes.Text = dlg.TextString;

                BEBudgetHeader beBudgetHeader = null;
                bool result = false;
                // A positive Id means the notes already exist, so they are modified even when the
                // new text is empty. New notes with empty text are not created at all, so closing
                // the dialog with no text on a fresh row does nothing.
                if (0 < beFootNotes.Id)
                {
                    // Both Controller calls may hand back a header through the ref argument; it is
                    // used only when it is non-null.
                    result = Controller.ModifyFootNotes(ref beFootNotes, ref beBudgetHeader);
                }
                else
                {
                    if (string.IsNullOrEmpty(beFootNotes.Text))
                    {
                        return;
                    }
                    result = Controller.CreateFootNotes(ref beFootNotes, ref beBudgetHeader);
                }

                if (result)
                {
                    beBudgetKmk.FootNotes = beFootNotes;
                    string notes = string.Empty;
                    if (beBudgetKmk.FootNotes != null)
                    {
                        // NewLine sequences are removed so the text fits the single-line cell; "a"
                        // + NewLine + "b" is shown as "ab".
                        notes = beBudgetKmk.FootNotes.Text.Replace(System.Environment.NewLine, string.Empty);
                    }
                    TreeTable.SetCellValue(TreeTable.SelectedArea.Y, "CellNotes", notes);
                    if (beBudgetHeader != null)
                    {
                        // The returned header replaces the cached one only when exactly one header
                        // is loaded. With zero or several headers the cache is left as it is.
                        if (ViewDocument.BudgetReport.BudgetHeaderList.Count() == 1)
                        {
                            ViewDocument.BudgetReport.BudgetHeaderList[0] = beBudgetHeader;
                        }
                    }
                }
            }
        }

        private void OnNotesCopy()
        {
            List<MgrBuCondition> beApprovalMgrBuList;
            // Stops when the approval lookup fails. On success it yields the MgrBu conditions that
            // go into the dialog's NoSelectMgrBuList.
            if (!Controller.FindBudgetCheckApproval(Controller.Condition.NpcBudgetType, Controller.Condition.BudgetNumber, out beApprovalMgrBuList))
            {
                return;
            }

            using (var dlg = new AccCopyTargetSelectDialog(Controller.ClientInfo, Controller.XComp.Comp,
                                                          Controller.ConditionData.MgrList, Controller.ConditionData.MgrGroupList, Controller.ConditionData.BuGroupList, Controller.ConditionData.BuList))
            {
                dlg.SelectType = CopyTargetType.Individual;
                dlg.CopyFromMgrBu = Controller.Condition.MgrBu;
                dlg.TargetBudgetInfo = GetBudgetInfo();
                // The list is cleared before AddRange, so it holds exactly the entries returned by
                // the lookup above.
                dlg.NoSelectMgrBuList.Clear();
                dlg.NoSelectMgrBuList.AddRange(beApprovalMgrBuList);

                if (dlg.ShowDialog(this) != DialogResult.OK)
                {
                    return;
                }

                // The selected targets are combined with the current budget type, number and
                // source MgrBu. The completion message appears only when BatchCopyFootNote returns
                // true.
                List<MgrBuCondition> copyToMgrBuList = dlg.SelectedCopyMgrBuList;
                BEFootNotesCopyCondition beCondition = CreateFootNotesCopyConditionEntity(copyToMgrBuList);

                bool result = Controller.BatchCopyFootNote(beCondition);
                if (!result)
                {
                    return;
                }

                TormetoMessageBox.ShowInformation(this, "備考の一括複写が完了しました。", Controller.ClientInfo.Caption);
            }
        }

        private string GetBudgetInfo()
        {
            // Starts from the display text of the budget type enum value. When
            // Controller.IsRevisionAndDivert is set, the selected number text is appended; type
            // text X with number text 2 gives "X (2)".
            string budgetType = TermTool.GetEnumFieldText(Controller.Condition.NpcBudgetType.GetType(), Controller.Condition.NpcBudgetType);
            if (Controller.IsRevisionAndDivert)
            {
                return string.Format("{0} ({1})", budgetType, SelectedBudgetGetNumberDate.BudgetNumberText);
            }
            else
            {
                return budgetType;
            }
        }

        #endregion
        #region 月別入力（全モード共通）
        private bool IsCallMonthlyBudgetInput(BEBudgetKmk beBudgetKmk)
        {
            // The row's monthly amounts are summed. A sum outside MinLimit..MaxLimit blocks the
            // dialog only for an editable row, meaning the document is editable and KmkLockType is
            // None. A locked or non-editable row still opens, and sums inside the range always
            // pass.
            decimal inputMoney = beBudgetKmk.BudgetMonthlyItemList.Sum(target => target.Money);
            if (inputMoney < TableDefine.MinLimit || TableDefine.MaxLimit < inputMoney)
            {
                if (!ViewDocument.IsAllNotEdit && beBudgetKmk.KmkLockType == MasterLockType.None)
                {
                    return false;
                }
            }

            return true;
        }

        private void OnMonthlyBudgetInput()
        {
            // A pending cell value that fails validation aborts before anything is cloned or
            // shown.
            if (!TreeTable.ValidateInputCellValue())
            {
                return;
            }

            var beWorkBudgetReport = ViewDocument.BudgetReport;
            var rowTreeData = TreeTable.GetOpenTreeData(TreeTable.InputFrame.Y);
            // The dialog works on a Clone of the row's entity. The grid row is refreshed
            // afterwards from the document through RefreshCellData.
            var beBudgetKmk = (rowTreeData.Tag as BEBudgetKmk).Clone();
            if (!IsCallMonthlyBudgetInput(beBudgetKmk))
            {
                return;
            }

            // An unsaved total or distribution edit in the grid is applied first, so the dialog
            // opens with the edited figures. A null money cell counts as zero, and the
            // distribution mode is taken from the distribution cell.
            if (IsChangedValue)
            {
                object value = rowTreeData.CellDatas["CellMoney"].Value;
                decimal money = (value == null) ? decimal.Zero : (decimal)value;
                beBudgetKmk.DistributionMode = ((DistributionItemInfo)rowTreeData.CellDatas["CellDistributionType"].Value).DistributionMode;

                CalculateMonthlyMoney(beBudgetKmk, money);
            }

            var beBudget = new BEBudget();
            beBudget.BudgetDataList = new List<BEBudgetData>();
            // A new header with Id 0 is built when the document is entirely non-editable or no
            // header is loaded. Otherwise a clone of the first loaded header is used.
            if (ViewDocument.IsAllNotEdit || beWorkBudgetReport.BudgetHeaderList == null || beWorkBudgetReport.BudgetHeaderList.Count() == 0)
            {
                beBudget.BudgetHeader = CreateBudgetHeader();
            }
            else
            {
                beBudget.BudgetHeader = beWorkBudgetReport.BudgetHeaderList[0].Clone();
            }

            // The budget sent to the dialog holds exactly one data entry, filled field by field
            // from the row entity. The monthly list, itemize list and notes are the entity's own
            // references.
            var inputBudgetData = new BEBudgetData();
            inputBudgetData.KmkId = beBudgetKmk.KmkId;
            inputBudgetData.CyuId = beBudgetKmk.CyuId;
            inputBudgetData.ShoId = beBudgetKmk.ShoId;
            inputBudgetData.DrCrMode = beBudgetKmk.DrCrMode;
            inputBudgetData.DistributionMode = beBudgetKmk.DistributionMode;
            inputBudgetData.BudgetMonthlyItemList = beBudgetKmk.BudgetMonthlyItemList;
            inputBudgetData.BudgetItemizeItemList = beBudgetKmk.BudgetItemizeItemList;
            inputBudgetData.FootNotes = beBudgetKmk.FootNotes;
            beBudget.BudgetDataList.Add(inputBudgetData);

            using (var dlg = new MonthlyBudgetInputDialog(beBudget, Controller.Condition, Controller.LabelAndInTranName, Controller.ClientInfo))
            {
                dlg.ItemizeCopyRem = ItemizeCopyRem;
                // Read-only uses the same two conditions that let IsCallMonthlyBudgetInput skip
                // its range check.
                dlg.ReadOnly = ViewDocument.IsAllNotEdit || beBudgetKmk.KmkLockType != MasterLockType.None;
                if (dlg.ShowDialog(this) != DialogResult.OK)
                {
                    return;
                }
                // ItemizeCopyRem is carried back so the next dialog starts from the last setting.
                // The budget returned by the dialog is the one that gets saved.
                ItemizeCopyRem = dlg.ItemizeCopyRem;
                beBudget = dlg.Budget;
            }

            // A failed save cancels the pending modifications. The budget number update, flag
            // reset, EndModify and row refresh below still run in both cases.
            if (!Controller.Save(beBudget))
            {
                Controller.CancelModifiedData();
            }
            UpdateBudgetNumber();

            IsChangedValue = false;

            Controller.EndModify();

            // Recalculation targets the row at InputFrame.Y, which is read again after the save.
            TreeTable.ValidateInputRow();
            RefreshCellData(TreeTable.GetOpenTreeData(TreeTable.InputFrame.Y));
        }
        #endregion

        /// <summary>
        /// 明細表示
        /// </summary>
        private void OnDetailsShow()
        {
            // Discards pending edit state and rebuilds the view. Rows are added only once the
            // document is in CreateReport state, and the selected tab decides IsIeBudgetKmk before
            // the tree data is created.
            IsChangedValue = false;
            Controller.EndModify();
            TreeTable.TreeItems.Clear();
            InitializeMainView();

            if (ViewDocument != null && ViewDocument.State == ViewDocumentState.CreateReport)
            {
                ViewDocument.IsIeBudgetKmk = (MainTabControl.SelectedTab == TabPageIE);
                TreeTable.TreeItems.AddRange(ViewDocument.CreateDisplayTreeData().ToArray());

                this.TreeTable.Focus();
                this.TreeTable.Select();
            }
        }

        /// <summary>
        /// Builds an unsaved header with Id 0 for the current condition. For Mgr and MgrGroup,
        /// MgrId is the condition Id. For BuGroup and Bu, it is the MgrId of the list entry with
        /// that Id, and only Bu also sets BuId. The matching entry must exist in the condition
        /// lists.
        /// </summary>
        private BEBudgetHeader CreateBudgetHeader()
        {
            var entity = new BEBudgetHeader();
            entity.Id = 0;
            if (Controller.Condition.MgrBu.Type == MgrBuConditionType.Mgr)
            {
                entity.MgrId = Controller.Condition.MgrBu.Id;
                entity.BuId = 0;
            }
            else if (Controller.Condition.MgrBu.Type == MgrBuConditionType.MgrGroup)
            {
                entity.MgrId = Controller.Condition.MgrBu.Id;
                entity.BuId = 0;
            }
            else if (Controller.Condition.MgrBu.Type == MgrBuConditionType.BuGroup)
            {
                entity.MgrId = Controller.ConditionData.BuGroupList.Find(target => target.Id == Controller.Condition.MgrBu.Id).MgrId;
                entity.BuId = 0;
            }
            else if (Controller.Condition.MgrBu.Type == MgrBuConditionType.Bu)
            {
                entity.MgrId = Controller.ConditionData.BuList.Find(target => target.Id == Controller.Condition.MgrBu.Id).MgrId;
                entity.BuId = Controller.Condition.MgrBu.Id;
            }

            entity.NpcBudgetType = Controller.Condition.NpcBudgetType;
            entity.BudgetNumber = Controller.Condition.BudgetNumber;
            entity.BudgetDate = Controller.Condition.BudgetDate;

            return entity;
        }

        private BEFootNotes CreateFootNotesEntity(BEBudgetKmk beBudgetKmk)
        {
            var entity = new BEFootNotes();
            entity.Id = 0;
            entity.FootNotesProgramType = FootNotesProgramType.Budget;
            // Paper type is IE whenever ApplicationConfig.AppId is "Ssc20"; otherwise it follows
            // the selected tab.
            if (ApplicationConfig.AppId == "Ssc20")
            {
                entity.NpcPaperType = NpcPaperType.IE;
            }
            else if (MainTabControl.SelectedTab == TabPageIE)
            {
                entity.NpcPaperType = NpcPaperType.IE;
            }
            else
            {
                entity.NpcPaperType = NpcPaperType.N9;
            }
            // The budget type is chosen from the program id. For any id other than these four it
            // is not set here.
            if (Controller.ClientInfo.ProgramId == "N910")
            {
                entity.NpcBudgetType = NpcBudgetType.First;
            }
            else if (Controller.ClientInfo.ProgramId == "N920")
            {
                entity.NpcBudgetType = NpcBudgetType.N920;
            }
            else if (Controller.ClientInfo.ProgramId == "N930")
            {
                entity.NpcBudgetType = NpcBudgetType.N930;
            }
            else if (Controller.ClientInfo.ProgramId == "N940")
            {
                entity.NpcBudgetType = NpcBudgetType.N940;
            }

            entity.BudgetNumber = Controller.Condition.BudgetNumber;
            entity.FootNotesType = FootNotesType.File;
            // At most one of the MgrGroupId, BuGroupId and BuId slots carries the condition Id,
            // matching its type, and the others are zero. MgrId holds the Id for Mgr, zero for
            // MgrGroup, and the owning MgrId looked up from the lists for BuGroup and Bu.
            if (Controller.Condition.MgrBu.Type == MgrBuConditionType.Mgr)
            {
                entity.MgrId = Controller.Condition.MgrBu.Id;
                entity.MgrGroupId = 0;
                entity.BuGroupId = 0;
                entity.BuId = 0;
            }
            else if (Controller.Condition.MgrBu.Type == MgrBuConditionType.MgrGroup)
            {
                entity.MgrId = 0;
                entity.MgrGroupId = Controller.Condition.MgrBu.Id;
                entity.BuGroupId = 0;
                entity.BuId = 0;
            }
            else if (Controller.Condition.MgrBu.Type == MgrBuConditionType.BuGroup)
            {
                entity.MgrId = Controller.ConditionData.BuGroupList.Find(target => target.Id == Controller.Condition.MgrBu.Id).MgrId;
                entity.MgrGroupId = 0;
                entity.BuGroupId = Controller.Condition.MgrBu.Id;
                entity.BuId = 0;
            }
            else if (Controller.Condition.MgrBu.Type == MgrBuConditionType.Bu)
            {
                entity.MgrId = Controller.ConditionData.BuList.Find(target => target.Id == Controller.Condition.MgrBu.Id).MgrId;
                entity.MgrGroupId = 0;
                entity.BuGroupId = 0;
                entity.BuId = Controller.Condition.MgrBu.Id;
            }

            entity.KmkId = beBudgetKmk.KmkId;
            // The row's CyuId is stored as the notes HojoId, which the dialog's InitializeKmk
            // later receives as HojoId.
            entity.HojoId = beBudgetKmk.CyuId;
            entity.ShoId = beBudgetKmk.ShoId;
            entity.Text = string.Empty;
            return entity;
        }

        /// <summary>
        /// Builds the condition for BatchCopyFootNote. Targets are added to a newly created list
        /// rather than assigned, so the entity holds its own list.
        /// </summary>
        private BEFootNotesCopyCondition CreateFootNotesCopyConditionEntity(List<MgrBuCondition> copyToMgrBuList)
        {
            var entity = new BEFootNotesCopyCondition()
            {
                FootNotesProgramType = FootNotesProgramType.Budget,
                NpcBudgetType = Controller.Condition.NpcBudgetType,
                BudgetNumber = Controller.Condition.BudgetNumber,
                FootNotesType = FootNotesType.File,
                CopyFromMgrBu = Controller.Condition.MgrBu,
                CopyToMgrBuList = new List<MgrBuCondition>(),
            };
            entity.CopyToMgrBuList.AddRange(copyToMgrBuList);
            return entity;
        }

        /// <summary>
        /// Returns false when there is no document, the document is not in CreateReport state, or
        /// there is no report. It also returns false when checkAllNotEdit is set and the document
        /// is entirely non-editable, or when any row in either the NV or IE list has a lock type
        /// other than None. A null list is skipped rather than treated as locked.
        /// </summary>
        private bool IsEditMenuItemEnable(bool checkAllNotEdit)
        {
            if (ViewDocument == null)
            {
                return false;
            }

            if (ViewDocument.State != ViewDocumentState.CreateReport)
            {
                return false;
            }

            if (checkAllNotEdit && ViewDocument.IsAllNotEdit)
            {
                return false;
            }

            if (ViewDocument.BudgetReport == null)
            {
                return false;
            }

            if (ViewDocument.BudgetReport.NvBudgetKmkList != null)
            {
                if (ViewDocument.BudgetReport.NvBudgetKmkList.Exists((target) => { return target.KmkLockType != MasterLockType.None; }))
                {
                    return false;
                }
            }
            if (ViewDocument.BudgetReport.IeBudgetKmkList != null)
            {
                if (ViewDocument.BudgetReport.IeBudgetKmkList.Exists((target) => { return target.KmkLockType != MasterLockType.None; }))
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Editing requires all three conditions: Controller.IsLocked is set, none of MgrLockType,
        /// BuLockType or the row's KmkLockType is Reference, and no approval lock is active.
        /// </summary>
        private bool IsNotesSettingUpdate(BEBudgetKmk beBudgetKmk)
        {
            BEBudgetReport beWorkBudgetReport = ViewDocument.BudgetReport;
            if (!Controller.IsLocked)
            {
                return false;
            }
            if (beWorkBudgetReport.MgrLockType == MasterLockType.Reference || beWorkBudgetReport.BuLockType == MasterLockType.Reference || beBudgetKmk.KmkLockType == MasterLockType.Reference)
            {
                return false;
            }
            if (Controller.IsApprovalLock)
            {
                return false;
            }

            return true;
        }

        private void CalculateMonthlyMoney(BEBudgetKmk beBudgetKmk, decimal total)
        {
            var budgetDate = Controller.Condition.BudgetDate;
            DistributionMode distributionMode = beBudgetKmk.DistributionMode;

            var containMonthRanges = new List<BEMonthRange>();
            // 【総合予算入力】なら、対象月を入力画面の開始月度から取得するので、既存決算月度を使用しないように修正
            if (this.Controller.ClientInfo.ProgramId == "N940")
            {
                // N940 takes the month ranges that follow the budget date from MonthRangeTool.
                // Other programs use Controller.XComp's month ranges.
                containMonthRanges.AddRange(MonthRangeTool.GetNextMonthRange(budgetDate));
            }
            else
            {
                containMonthRanges.AddRange(Controller.XComp.MonthRanges);
            }

            // GetContainMonth picks the month of the budget date within the chosen ranges. It is
            // passed to DistributionMoney with the total, the row's monthly list, the mode and the
            // same ranges.
            BEBudgetReport.DistributionMoney(MonthRangeTool.GetContainMonth(containMonthRanges, budgetDate), total, beBudgetKmk.BudgetMonthlyItemList, distributionMode, containMonthRanges);
        }
        
        private void RefreshCellData(AccTreeData updateTreeData)
        {
            if (ViewDocument == null)
            {
                return;
            }

            // Report type 1 is passed while the IE tab is selected and 2 otherwise. The whole
            // report is recalculated before any cell is adjusted.
            int reportType = (MainTabControl.SelectedTab == TabPageIE) ? 1 : 2;
            BEBudgetReport.CalculateReport(ViewDocument.BudgetReport, reportType, Controller.GetNpcProductType);

            ViewDocument.AdjustCellDatas(updateTreeData);
            int updateRowIndex = TreeTable.GetOpenTreeDataIndex(updateTreeData);

            var updateEntity = updateTreeData.Tag as BEBudgetKmk;
            // The ancestor search starts at the row just above. Its indent limit is one less than
            // the edited row's converted indent, so a row at indent 3 starts the climb at limit 2.
            UpdateParentData(updateRowIndex - 1, IndentTool.ConvertIndentCount(updateEntity.IndentCount) - 1);

            // Calculation rows are adjusted after the edited row and its ancestors.
            UpdateCalculationRow();

            TreeTable.RefreshCellValues();
            SetRowInfo(TreeTable.InputFrame.Y);
        }

        /// <summary>
        /// Walks upward one row per recursive call. A Kmk row whose converted indent is at most the
        /// limit is treated as an ancestor: its cells are adjusted and the limit drops by one, so
        /// deeper rows above are passed over. RootKmk rows are passed without change. Any other row
        /// type, a missing row or entity, or a negative index or limit ends the climb. With limit
        /// 2, the first Kmk row above at indent ≤2 is adjusted, then the next at ≤1, then at ≤0,
        /// and the walk stops.
        /// </summary>
        private void UpdateParentData(int rowIndex, int indentCount)
        {
            if (rowIndex < 0 || indentCount < 0)
            {
                return;
            }

            AccTreeData rowTreeData = TreeTable.GetOpenTreeData(rowIndex);
            if (rowTreeData == null)
            {
                return;
            }

            BEBudgetKmk beEntity = rowTreeData.Tag as BEBudgetKmk;
            if (beEntity == null)
            {
                return;
            }

            int nextIndentCount = indentCount;
            if (beEntity.DisplayItemType == DisplayItemType.Kmk)
            {
                if (IndentTool.ConvertIndentCount(beEntity.IndentCount) <= indentCount)
                {
                    ViewDocument.AdjustCellDatas(rowTreeData);
                    nextIndentCount--;
                }
            }
            else if (beEntity.DisplayItemType == DisplayItemType.RootKmk)
            {
                // 何もしない
            }
            else
            {
                return;
            }

            UpdateParentData(rowIndex - 1, nextIndentCount);
        }

        /// <summary>
        /// 尻ぬぐい
        /// </summary>
        private void UpdateCalculationRow()
        {
            // Every row whose CustomRowName is "CalculationRow" is adjusted, wherever the edit
            // happened.
            foreach (AccTreeData updateTreeData in TreeTable.TreeItems)
            {
                if (updateTreeData.CustomRowName == "CalculationRow")
                {
                    ViewDocument.AdjustCellDatas(updateTreeData);
                }
            }
        }

        /// <summary>
        /// Returns true at once when nothing changed, and false on invalid input or a failed save.
        /// Only edits in the money or distribution cell are reflected into the row entity. Cells
        /// are adjusted unless the reflect step returns Cancel.
        /// </summary>
        private bool Save()
        {
            if (!IsChangedValue)
            {
                return true;
            }

            if (!TreeTable.ValidateInputCellValue())
            {
                return false;
            }

            AccTreeData rowTreeData = TreeTable.GetOpenTreeData(TreeTable.InputFrame.Y);
            BEBudgetKmk beBudgetKmk = rowTreeData.Tag as BEBudgetKmk;

            if (TreeTable.InputName == "CellMoney")
            {
                if (ReflectTotalToRowData(TreeTable.InputRow, beBudgetKmk) != RefreshState.Cancel)
                {
                    ViewDocument.AdjustCellDatas(rowTreeData);
                }
            }
            else if (TreeTable.InputName == "CellDistributionType")
            {
                if (ReflectDistributionModeToRowData(TreeTable.InputRow, beBudgetKmk) != RefreshState.Cancel)
                {
                    ViewDocument.AdjustCellDatas(rowTreeData);
                }
            }

            // The flag is cleared before Controller.Save, whatever that call returns.
            IsChangedValue = false;

            if (!Controller.Save())
            {
                Controller.CancelModifiedData();
                return false;
            }
            // On this path the budget number is updated only after a successful save.
            UpdateBudgetNumber();
            return true;
        }
    }
}
