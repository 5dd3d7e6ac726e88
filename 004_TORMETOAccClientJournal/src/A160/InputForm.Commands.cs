/*
 * Runs the commands of the allocation-pattern input form: line insert, delete and copy on the
 * destination table, select-all, the batch-setting dialog, pattern copy, and the reference dialogs
 * that fill a row's masters. The Update methods set each command item's Enabled flag from table
 * focus, label state, selection shape and whether an allocation basis is in use. Most commands
 * work on m_SelectedAllocationInfomation, the allocation information for the currently selected
 * kmk/hojo/sho key. Row commands gather rows from both SelectedArea and SelectedMultiArea and skip
 * any row at or past DataRowCount. Data edits call Controller.BeginChanged unless InputUndoState
 * is set.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using TORMETO.Acc.BusinessEntity;
using TORMETO.Acc.ClCommon;
using TORMETO.Acc.ClTools;
using TORMETO.Acc.UIParts.Dialogs;
using TORMETO.BaseFramework;
using TORMETO.Controls;
using TORMETO.UITools;


using TORMETO.Acc.Client.Journal.A280;
namespace TORMETO.Acc.Client.Journal.A160
{
    public partial class InputForm : EntityInputForm
    {
        #region 画面設定 ------------------------------------------------

        /// <summary>
        /// Appends one tab-separated line per destination, in the column order named in the comment
        /// below, to the given builder and returns the builder's whole text. The builder is not
        /// cleared, so any text already in it stays at the front. A zero id, or an id with no
        /// master, leaves that code and name empty. Ratios use "F2" with the current culture, so
        /// 33.333 becomes "33.33". Each line ends with a tab before the newline.
        /// </summary>
        private string GetClipboardInputSlipText(StringBuilder clipboardText, List<BEAllocationDestination> allocationDestinationList)
        {
            allocationDestinationList.ForEach((allocationDestination) =>
            {
                string mgrCode = string.Empty;
                string mgrName = string.Empty;
                // Mgr and Bu lookups need the JournalMasters cast because they are called on that
                // type, not on the base Masters.
                if (allocationDestination.MgrId != 0)
                {
                    BEMgr mgr = ((JournalMasters)Controller.Masters).GetMgr(allocationDestination.MgrId, false);
                    if (mgr != null)
                    {
                        mgrCode = mgr.Code;
                        mgrName = mgr.Name;
                    }
                }

                string buCode = string.Empty;
                string buName = string.Empty;
                if (allocationDestination.BuId != 0)
                {
                    BEBu bu = ((JournalMasters)Controller.Masters).GetBu(allocationDestination.BuId, false);
                    if (bu != null)
                    {
                        buCode = bu.Code;
                        buName = bu.Name;
                    }
                }

                string kmkCode = string.Empty;
                string kmkName = string.Empty;
                if (allocationDestination.KmkId != 0)
                {
                    BEKmk kmk = Controller.Masters.GetKmk(allocationDestination.KmkId, false);
                    if (kmk != null)
                    {
                        kmkCode = kmk.Code;
                        kmkName = kmk.Name;
                    }
                }

                string hojoCode = string.Empty;
                string hojoName = string.Empty;
                if (allocationDestination.HojoId != 0)
                {
                    BEHojoSimple hojo = Controller.Masters.GetHojo(allocationDestination.HojoId);
                    if (hojo != null)
                    {
                        hojoCode = hojo.Code;
                        hojoName = hojo.Name;
                    }
                }

                string shoCode = string.Empty;
                string shoName = string.Empty;
                if (allocationDestination.ShoId != 0)
                {
                    // Sho is looked up with the same GetHojo call as hojo, using ShoId.
                    BEHojoSimple sho = Controller.Masters.GetHojo(allocationDestination.ShoId);
                    if (sho != null)
                    {
                        shoCode = sho.Code;
                        shoName = sho.Name;
                    }
                }

                // The department ratio comes from the selected allocation info by mgr/bu pair, so
                // every line that shares a pair repeats the same value in this column.
                decimal ratioOfBu = m_SelectedAllocationInfomation.GetRatioBu(allocationDestination.MgrId, allocationDestination.BuId);

                //管理CD/管理枝番名/部門CD/部門名/比率/科目CD/科目名/補助CD/補助名/枝番CD/枝番名/摘要との配分比率
                clipboardText.Append(mgrCode + "\t");
                clipboardText.Append(mgrName + "\t");
                clipboardText.Append(buCode + "\t");
                clipboardText.Append(buName + "\t");
                clipboardText.Append(ratioOfBu.ToString("F2") + "\t");
                clipboardText.Append(kmkCode + "\t");
                clipboardText.Append(kmkName + "\t");
                clipboardText.Append(hojoCode + "\t");
                clipboardText.Append(hojoName + "\t");
                clipboardText.Append(shoCode + "\t");
                clipboardText.Append(shoName + "\t");
                clipboardText.Append(allocationDestination.Ratio.ToString("F2") + "\t" + Environment.NewLine);
            });

            return clipboardText.ToString();
        }

        #endregion


        #region ロジック ------------------------------------------------

        /// <summary>
        /// Picks the code editor by launch mode: the code text box when not launched by the client,
        /// the master list when it is.
        /// </summary>
        private Control GetCodeEditControl()
        {
            if (!Controller.IsLaunchedByClient)
            {
                return this.LabeledTextBoxCode;
            }
            else
            {
                return this.CodeSetMasterList;
            }
        }

        /// <summary>
        /// Opens an insert row at the selected row and renumbers the Number column around it.
        /// </summary>
        private void OnLineInsert()
        {
            int insertLine = this.Table.SelectedArea.Y;

            this.Table.BeginInsertRow(insertLine);

            // The change notice comes after BeginInsertRow and is skipped while InputUndoState is
            // set.
            if (this.Controller != null && !this.InputUndoState)
            {
                this.Controller.BeginChanged();
            }

            // Example with three list entries and insertLine 1: row 0 gets 1, the insert row gets
            // 2, and data row 1 (addressed as i - 1) gets 3.
            for (int i = 0; i < m_SelectedAllocationInfomation.SelectedDestinationInfoKmkList.Count; i++)
            {
                if (Table.IsInsertingRow && i == insertLine)
                {
                    Table.SetInsertCellValue("Number", insertLine + 1);
                }
                else if (Table.IsInsertingRow && i > insertLine)
                {
                    Table.SetCellValue(i - 1, "Number", i + 1);
                }
                else
                {
                    Table.SetCellValue(i, "Number", i + 1);
                }
            }
        }

        /// <summary>
        /// Deletes every selected data row, refreshes values and totals, then moves the input frame
        /// to the topmost deleted position. Focus is backed up first so it can be restored after
        /// removal.
        /// </summary>
        private void OnLineDelete()
        {
            int topLine = this.Table.SelectedArea.Top;

            m_FocusInfo = this.BackupLastFocus();

            // 選択されたtop行を保持
            List<int> selectedLineList = new List<int>();

            // Rows at or past DataRowCount are the insert row and are never removed.
            for (int line = this.Table.SelectedArea.Top; line < this.Table.SelectedArea.Bottom; line++)
            {
                if (line < Table.DataRowCount)
                {
                    topLine = Math.Min(topLine, line);
                    selectedLineList.Add(line);
                }
            }

            foreach (Rectangle rect in this.Table.SelectedMultiArea)
            {
                for (int line = rect.Top; line < rect.Bottom; line++)
                {
                    if (line < Table.DataRowCount)
                    {
                        topLine = Math.Min(topLine, line);
                        selectedLineList.Add(line);
                    }
                }
            }

            // Sorting and then reversing removes rows from the highest index down, so earlier
            // removals do not shift the indexes still waiting to be removed.
            selectedLineList.Sort();
            // 最大値からremoveを行い、カーソル位置がずれないようにする
            selectedLineList.Reverse();

            // 行削除後新規行の場合に幅が整わなくなるので入力枠を非表示とする
            this.Table.InputFrame = new Point(-1, -1);

            // Removal runs while the input frame is hidden at (-1, -1).
            selectedLineList.ForEach((line) => this.Table.RemoveRow(line));

            //セルの値を再描画
            this.Table.RefreshCellValues();

            //合計値の更新
            UpdateTotal();

            //入力枠の復帰
            this.Table.InputFrame = new Point(0, topLine);

            // topLineが最後の行になった場合は新規行にする
            if (topLine >= this.Table.DataRowCount)
            {
                this.Table.BeginInsertRow(this.Table.DataRowCount);
            }
            else
            {
                this.RestoreLastFocus(true);
            }

            // The change notice is sent after the rows are gone and the frame is back, and is
            // skipped while InputUndoState is set.
            if (this.Controller != null && !this.InputUndoState)
            {
                this.Controller.BeginChanged();
            }
        }

        /// <summary>
        /// Copies the selected destinations to the clipboard. While a row is being inserted, only
        /// the destination being entered is copied; otherwise the selected data rows are sorted
        /// ascending so the copied lines keep table order.
        /// </summary>
        private void OnLineCopy()
        {
            List<BEAllocationDestination> allocationDestinationList = new List<BEAllocationDestination>();
            if (Table.IsInsertingRow)
            {
                allocationDestinationList.Add(m_SelectedAllocationInfomation.InputingDestination);
            }
            else
            {
                List<int> selectedLineList = new List<int>();
                for (int line = this.Table.SelectedArea.Top; line < this.Table.SelectedArea.Bottom; line++)
                {
                    if (line < Table.DataRowCount)
                    {
                        selectedLineList.Add(line);
                    }
                }

                foreach (Rectangle rect in this.Table.SelectedMultiArea)
                {
                    for (int line = rect.Top; line < rect.Bottom; line++)
                    {
                        if (line < Table.DataRowCount)
                        {
                            selectedLineList.Add(line);
                        }
                    }
                }

                selectedLineList.Sort();
                // Each row index is used directly as an index into SelectedDestinationInfoKmkList.
                selectedLineList.ForEach(line => allocationDestinationList.Add(m_SelectedAllocationInfomation.SelectedDestinationInfoKmkList[line].AllocationDestination));
            }

            SetClipboardInputSlipList(allocationDestinationList);
        }

        /// <summary>
        /// Selects every data row across the head columns, and scrolls to the origin only when
        /// there are body columns and data rows to show.
        /// </summary>
        private void OnSelectAll()
        {
            this.Table.SelectedArea = new Rectangle(0, 0, this.Table.HeadColumns.Count, this.Table.DataRowCount);

            if (this.Table.BodyColumns.Count > 0 && this.Table.DataRowCount > 0)
            {
                this.Table.EnsureColumnVisible(new Point(0, 0));
            }
        }

        /// <summary>
        /// Shows the batch-setting dialog and, on OK, applies its entity to every allocation source
        /// in m_AllocationInfoDict, not only the selected one.
        /// </summary>
        private void OnBatchSetting()
        {
            using (Common.AllocationBatchSettingDialog batchSettingDialog =
                new Common.AllocationBatchSettingDialog(
                this.Controller.ClientInfo,
                Controller.Masters,
                m_RefAndInputSetting,
                this.Controller.ProgramName,
                this.Controller.CreateConditionExForBatchSetting(),
                this.Controller.TrialBalancePattern))
            {
                // Current tab values are pulled back first so the batch entity is built from what
                // is on screen.
                RetrieveTabControlValues(false);
                this.Controller.InitializeBatchSettingEntity(SelectedKmkHojoShoUniqueKey);
                // The dialog edits a clone, so cancelling leaves the controller's entity
                // unchanged.
                batchSettingDialog.BatchSettingEntity = this.Controller.BatchSettingEntity.Clone();
                batchSettingDialog.UseAllocationBasis = m_SelectedAllocationInfomation.UseAllocationBasis;
                if (
                    batchSettingDialog.ShowDialog(this) == DialogResult.OK
                )
                {
                    m_FocusInfo = this.BackupLastFocus();

                    // Dialogで決定されたエンティティを反映
                    this.Controller.RefrectBatchSetting(batchSettingDialog.BatchSettingEntity.Clone());

                    foreach (AllocationInfomation info in m_AllocationInfoDict.Values)
                    {
                        BEAllocationSource beAllocationSource = info.SelectedSourceInfomation.AllocationSource;
                        // Each section below runs only when its BatchReflect flag is set, so
                        // sections the user did not tick keep the source's current values.
                        if (Controller.BatchSettingEntity.BatchReflectAllocationBasis)
                        {
                            AllocationBasis ab = this.Controller.BatchSettingEntity.SelectedAllocationBasis;
                            beAllocationSource.AllocationBasis = ab;
                            // A computed basis copies the calculation code and kmk/hojo/sho;
                            // Manual clears them and resets the result basis from ClTool with zero
                            // and an empty code.
                            if (ab != AllocationBasis.Manual)
                            {
                                beAllocationSource.CalculationCode = this.Controller.BatchSettingEntity.CalculationCode;
                                beAllocationSource.CalcKmkId = this.Controller.BatchSettingEntity.CalcKmkId;
                                beAllocationSource.CalcHojoId = this.Controller.BatchSettingEntity.CalcHojoId;
                                beAllocationSource.CalcShoId = this.Controller.BatchSettingEntity.CalcShoId;
                                info.SelectedSourceInfomation.AllocationBasisResultKmk = ab;
                            }
                            else
                            {
                                beAllocationSource.CalculationCode = string.Empty;
                                beAllocationSource.CalcKmkId = 0;
                                beAllocationSource.CalcHojoId = 0;
                                beAllocationSource.CalcShoId = 0;
                                info.SelectedSourceInfomation.AllocationBasisResultKmk = ClTool.GetInitialAllocationBasisForResult(0, string.Empty);
                            }
                            
                            // With an allocation basis in use, the basis id is stored and the
                            // destinations are rebuilt from that basis using the source's base
                            // kmk/hojo/sho and SelectedPriorKmk.
                            if (batchSettingDialog.UseAllocationBasis)
                            {
                                beAllocationSource.AllocationBasisId = this.Controller.BatchSettingEntity.AllocationBasisId;
                                BEAllocationBasis allocationBasis = this.Controller.Masters.GetAllocationBasis(this.Controller.BatchSettingEntity.AllocationBasisId, false);
                                info.UpdateDestinations(allocationBasis, beAllocationSource.BaseKmkId, beAllocationSource.BaseHojoId, beAllocationSource.BaseShoId, SelectedPriorKmk);
                            }
                        }
                        if (Controller.BatchSettingEntity.BatchReflectAllocationRem)
                        {
                            beAllocationSource.Summary = Controller.BatchSettingEntity.RemBatchAllocation;
                        }
                        if (Controller.BatchSettingEntity.BatchReflectBuSource)
                        {
                            beAllocationSource.MgrId = Controller.BatchSettingEntity.MgrId;
                            // The source department is written only when departments are shown;
                            // the manager is always written.
                            if (IsShowBu)
                            {
                                beAllocationSource.BuId = Controller.BatchSettingEntity.BuId;
                            }
                        }

                        // Replaces the destination list from the ticked batch rows.
                        if (Controller.BatchSettingEntity.BatchReflectBuDestination)
                        {
                            List<BEAllocationDestination> destinationList = new List<BEAllocationDestination>();
                            Dictionary<PTuple<int, int>, decimal> ratioBuDict = new Dictionary<PTuple<int, int>, decimal>();
                            Controller.BatchSettingEntity.BatchSettingDataEntityList.ForEach((entity) =>
                            {
                                if (!entity.BatchReflect) return;
                                // When departments are shown, rows with BuId 0 (the
                                // common-department rows) are skipped.
                                if (IsShowBu && entity.BuId == 0) return;

                                // 共通部門の場合は部門IDに共通部門のIDを設定する
                                int buId = 0;
                                // A zero BuId is replaced by the manager's common department id,
                                // or stays 0 if there is none.
                                if (entity.BuId == 0)
                                {
                                    BEBu bu = ((JournalMasters)Controller.Masters).GetCommonBu(entity.MgrId, false);
                                    buId = bu != null ? bu.Id : 0;
                                }
                                else
                                {
                                    buId = entity.BuId;
                                }

                                // Each ticked row adds two destinations: one for the mgr/bu pair
                                // alone and one that also carries the source's kmk/hojo/sho.
                                destinationList.Add(
                                    new BEAllocationDestination()
                                    {
                                        MgrId = entity.MgrId,
                                        BuId = buId
                                    });
                                destinationList.Add(
                                    new BEAllocationDestination()
                                    {
                                        MgrId = entity.MgrId,
                                        BuId = buId,
                                        KmkId = beAllocationSource.KmkId,
                                        HojoId = beAllocationSource.HojoId,
                                        ShoId = beAllocationSource.ShoId
                                    });
                                // Dictionary.Add throws if two ticked rows resolve to the same
                                // mgr/bu pair.
                                ratioBuDict.Add(PTuple.Create(entity.MgrId, buId), entity.Ratio);
                            });

                            // Ratios are applied only after InitializeDestinations has replaced
                            // the destination list.
                            info.InitializeDestinations(destinationList);

                            foreach (var item in ratioBuDict)
                            {
                                info.SetRatioBu(item.Key.Item1, item.Key.Item2, item.Value);
                            }
                        }
                    }

                    // The selected info is fetched again and the tabs redrawn with sorting, so the
                    // screen shows the values just changed.
                    m_SelectedAllocationInfomation = GetSelectedAllocationInfo(SelectedKmkHojoShoUniqueKey);

                    SetTabControlValues(isSort: true);

                    // A table focus is restored only if its row still exists; otherwise focus goes
                    // to the MgrCode cell of row 0.
                    if (m_FocusInfo.IsTable)
                    {
                        if (m_FocusInfo.TableRow < Table.DataRowCount)
                        {
                            RestoreLastFocus(true);
                        }
                        else
                        {
                            Table.SetCellFocus(0, "MgrCode");
                        }
                    }
                    else
                    {
                        RestoreLastFocus(true);
                    }
                }
            }
        }

        /// <summary>
        /// Delegates pattern copy to the controller's SaveAs; without a controller this does
        /// nothing.
        /// </summary>
        private void OnAllocationPatternCopy()
        {
            if (Controller != null)
            {
                Controller.SaveAs();
            }
        }

        /// <summary>
        /// Enabled only when the table has focus, the form is not in Reference state, no row is
        /// being inserted, exactly one row is selected in total, the input row is a data row and no
        /// allocation basis is used. Example: a one-row SelectedArea with no extra areas counts as
        /// 1 and passes.
        /// </summary>
        private void UpdateLineInsert(TormetoCommandItem item)
        {
            if (((Control)this.Table).ContainsFocus == false || this.LabelState == LabelStateType.Reference ||
                this.Table.IsInsertingRow ||
                (this.Table.SelectedMultiArea.Count() + this.Table.SelectedArea.Height != 1) ||
                this.Table.InputRow >= this.Table.DataRowCount ||
                this.IsUseAllocationBasis)
            {
                item.Enabled = false;
            }
            else
            {
                item.Enabled = true;
            }
        }

        /// <summary>
        /// Like line insert, but allows any selection of at least one row. Example with five data
        /// rows: Y 4 and Height 2 give 4 + 2 - 1 = 5, equal to DataRowCount, so the command is
        /// disabled.
        /// </summary>
        private void UpdateLineDelete(TormetoCommandItem item)
        {
            if (((Control)this.Table).ContainsFocus == false || this.LabelState == LabelStateType.Reference ||
                this.Table.IsInsertingRow ||
                (this.Table.SelectedMultiArea.Count() + this.Table.SelectedArea.Height < 1) ||
                this.Table.InputRow >= this.Table.DataRowCount ||
                (this.Table.SelectedArea.Y + this.Table.SelectedArea.Height - 1 == this.Table.DataRowCount) ||
                this.IsUseAllocationBasis)
            {
                item.Enabled = false;
            }
            else
            {
                item.Enabled = true;
            }
        }

        /// <summary>
        /// Enabled whenever at least one row is counted in the selection; focus and label state are
        /// not checked.
        /// </summary>
        private void UpdateLineCopy(TormetoCommandItem item)
        {
            if ((this.Table.SelectedMultiArea.Count() + this.Table.SelectedArea.Height >= 1))
            {
                item.Enabled = true;
            }
            else
            {
                item.Enabled = false;
            }
        }

        /// <summary>
        /// Enabled only in New or Changed state and only when the pattern has more than one
        /// allocation source.
        /// </summary>
        private void UpdateBatchSetting(TormetoCommandItem item)
        {
            if (((this.LabelState != LabelStateType.New && this.LabelState != LabelStateType.Changed) ||
                m_BEAllocationPattern.AllocationSourceList.Count <= 1))
            {
                item.Enabled = false;
            }
            else
            {
                item.Enabled = true;
            }
        }

        /// <summary>
        /// Only ever switches the item on, when launched by the client and the master list has
        /// focus; otherwise Enabled is left as it was.
        /// </summary>
        private void UpdateRef(TormetoCommandItem item)
        {
            if (Controller.IsLaunchedByClient && this.CodeSetMasterList.Focused)
            {
                item.Enabled = true;
            }
        }

        /// <summary>
        /// Pattern copy is disabled while the pattern is still new.
        /// </summary>
        private void UpdateAllocationPatternCopy(TormetoCommandItem item)
        {
            if (this.LabelState == LabelStateType.New)
            {
                item.Enabled = false;
            }
            else
            {
                item.Enabled = true;
            }
        }

        #region 配賦パターンの情報引き出し

        /// <summary>
        /// Fills a batch-setting entity from the selected source and its destinations; a null
        /// entity is ignored. For a Manual basis the calculation fields are written as cleared
        /// rather than copied.
        /// </summary>
        public void RetrieveAllocationInfomation(BatchSettingEntity batchSettingEntity)
        {
            if (batchSettingEntity == null) return;

            batchSettingEntity.AllocationBasisId = SelectedSource.AllocationBasisId;
            batchSettingEntity.SelectedAllocationBasis = SelectedSource.AllocationBasis;
            if (SelectedSource.AllocationBasis == AllocationBasis.Manual)
            {
                batchSettingEntity.CalcKmkId = 0;
                batchSettingEntity.CalcHojoId = 0;
                batchSettingEntity.CalcShoId = 0;
                batchSettingEntity.CalculationCode = string.Empty;
            }
            else
            {
                batchSettingEntity.CalcKmkId = SelectedSource.CalcKmkId;
                batchSettingEntity.CalcHojoId = SelectedSource.CalcHojoId;
                batchSettingEntity.CalcShoId = SelectedSource.CalcShoId;
                batchSettingEntity.CalculationCode = SelectedSource.CalculationCode;
            }
            batchSettingEntity.RemBatchAllocation = SelectedSource.Summary;
            batchSettingEntity.MgrId = SelectedSource.MgrId;
            batchSettingEntity.BuId = SelectedSource.BuId;

            // With departments shown, each row is matched by its own mgr/bu pair: a match ticks it
            // and takes the destination's ratio, no match unticks it with a zero ratio.
            if (IsShowBu)
            {
                batchSettingEntity.BatchSettingDataEntityList.ForEach((entity) =>
                {
                    var key = new MgrBuUniqueKey(entity.MgrId, entity.BuId);
                    DestinationInfomation destinationInfomation = m_SelectedAllocationInfomation.GetSameDestinationInfoBu(key);
                    if (destinationInfomation != null)
                    {
                        entity.BatchReflect = true;
                        entity.Ratio = destinationInfomation.AllocationDestination.Ratio;
                    }
                    else
                    {
                        entity.BatchReflect = false;
                        entity.Ratio = decimal.Zero;
                    }
                });
                // This second pass depends on the ticks set by the first one. A common-department
                // row is ticked only if no department row of the same manager is unticked.
                // Example: mgr 1 with bu 10 ticked and bu 11 unticked leaves mgr 1's common row
                // unticked. A manager with no department rows keeps it ticked.
                batchSettingEntity.BatchSettingDataEntityList.ForEach((entity) =>
                {
                    // 共通部門はすべての部門に適用している場合に反映する
                    if (entity.BuId != 0) return;

                    entity.BatchReflect = !batchSettingEntity.BatchSettingDataEntityList.Exists(
                        (target) => target.MgrId == entity.MgrId && target.BuId != 0 && !target.BatchReflect);
                });
            }
            else
            {
                // Without departments shown, each row is matched through its manager's common
                // department id, using 0 when the manager has none.
                batchSettingEntity.BatchSettingDataEntityList.ForEach((entity) =>
                {
                    int buId = 0;
                    BEBu bu = ((JournalMasters)Controller.Masters).GetCommonBu(entity.MgrId, false);
                    if (bu != null)
                    {
                        buId = bu.Id;
                    }

                    var key = new MgrBuUniqueKey(entity.MgrId, buId);
                    DestinationInfomation destinationInfomation = m_SelectedAllocationInfomation.GetSameDestinationInfoBu(key);
                    if (destinationInfomation != null)
                    {
                        entity.BatchReflect = true;
                        entity.Ratio = destinationInfomation.AllocationDestination.Ratio;
                    }
                    else
                    {
                        entity.BatchReflect = false;
                        entity.Ratio = decimal.Zero;
                    }
                });
            }
        }

        #endregion //配賦パターンの情報引き出し



        #region リファレンスダイアログ ----------------------------------

        /// <summary>
        /// Shows the kmk/hojo/cyu/sho reference dialog for a row and writes the picked masters into
        /// it. A missing dialog, or a filter that leaves nothing to show, produces an information
        /// message and Cancel.
        /// </summary>
        private DialogResult ShowKmkHojoRefDialog(int row, TORMETO.Acc.UIParts.Dialogs.EntityType entityType, int ParentId)
        {
            DialogResult resultAc = DialogResult.Cancel;

            if (m_RefDialogExKmkHojoCyuSho == null)
            {
                TormetoMessageBox.ShowInformation(this, "表示できるデータがありません。", Controller.ProgramName);
                return resultAc;
            }

            m_RefDialogExKmkHojoCyuSho.Location = ClTool.GetPopupLocation(this.Table.RefButton);
            m_RefDialogExKmkHojoCyuSho.SelectedItem = GetSelectedKmkHojoEntity(); // 選択項目設定

            // Kmk entries are listed unfiltered by parent; other types are limited to children of
            // ParentId.
            m_RefDialogExKmkHojoCyuSho.ExtensionSetting.Type = entityType;
            if (entityType == TORMETO.Acc.UIParts.Dialogs.EntityType.Kmk)
            {
                m_RefDialogExKmkHojoCyuSho.ExtensionSetting.ListViewFilter = (entity) => entity.EntityType == entityType;
            }
            else
            {
                m_RefDialogExKmkHojoCyuSho.ExtensionSetting.ListViewFilter = (entity) => entity.ParentId == ParentId && entity.EntityType == entityType;
            }
            // The wind lock is refreshed for the manager of the destination being entered before
            // HasDisplayItems is checked.
            m_RefDialogExKmkHojoCyuSho.UpdateKmkWindLock(m_SelectedAllocationInfomation.InputingDestination.MgrId);

            if (!m_RefDialogExKmkHojoCyuSho.HasDisplayItems)
            {
                TormetoMessageBox.ShowInformation(this, "表示できるデータがありません。", Controller.ProgramName);
                return resultAc;
            }

            if ((resultAc = m_RefDialogExKmkHojoCyuSho.ShowDialog(this)) == DialogResult.OK)
            {
                BERefEntityEx entity = m_RefDialogExKmkHojoCyuSho.SelectedItem;
                // OK with no selected item is turned into Cancel.
                if (entity == null) return DialogResult.Cancel;

                BEKmk kmk = null;
                BEHojoSimple hojo = null;
                BEHojoSimple sho = null;
                List<BEHojoSimple> shoList = null;
                Masters masters = Controller.Masters;
                // Single-child levels are filled in automatically. A picked kmk takes its only
                // hojo, and that hojo's only sho if the hojo is a Cyu. A picked hojo or cyu takes
                // its kmk and its only sho. A picked sho takes its kmk and cyu. Any other type
                // throws.
                switch (entity.EntityType)
                {
                    case TORMETO.Acc.UIParts.Dialogs.EntityType.Kmk:
                        kmk = masters.GetKmk(entity.Id, true);
                        if (kmk != null || kmk.HojoCount == 1 || kmk.CyuCount == 1)
                        {
                            var hojoList = masters.GetHojoListByKmkId(kmk.Id);
                            if (hojoList != null && hojoList.Count == 1)
                            {
                                hojo = hojoList[0];
                                if (hojo.HojoType == HojoType.Cyu && hojo.ShoCount == 1)
                                {
                                    shoList = masters.GetShoListByCyuId(hojo.Id);
                                    if (shoList != null && shoList.Count == 1)
                                    {
                                        sho = shoList[0];
                                    }
                                }
                            }
                        }
                        break;
                    case TORMETO.Acc.UIParts.Dialogs.EntityType.Hojo:
                    case TORMETO.Acc.UIParts.Dialogs.EntityType.Cyu:
                        hojo = masters.GetHojo(entity.Id);
                        kmk = masters.GetKmk(hojo.KmkId, true);
                        if (hojo.ShoCount == 1)
                        {
                            shoList = masters.GetShoListByCyuId(hojo.Id);
                            sho = shoList != null ? shoList[0] : null;
                        }
                        break;
                    case TORMETO.Acc.UIParts.Dialogs.EntityType.Sho:
                        sho = masters.GetHojo(entity.Id);
                        kmk = masters.GetKmk(sho.KmkId, true);
                        hojo = masters.GetHojo(sho.CyuId);
                        break;
                    default:
                        throw new TormetoException("想定していないエンティティタイプが設定されています。");
                }

                var destinationInfoKmk = m_SelectedAllocationInfomation.InputingDestination;
                // Rows are written only if the kmk, or a resolved hojo or sho, differs from the
                // destination being entered; otherwise OK is returned and nothing is set.
                if (kmk.Id != destinationInfoKmk.KmkId ||
                    (hojo != null && hojo.Id != destinationInfoKmk.HojoId) ||
                    (sho != null && sho.Id != destinationInfoKmk.ShoId))
                {

                    // If the kmk cannot be set or the combination is already entered, Cancel is
                    // returned and the row is not touched.
                    if (!CanSetMasterKmk(kmk) ||
                        ExistsEntryedKmk(kmk, hojo, sho))
                    {
                        return DialogResult.Cancel;
                    }

                    // Kmk is set before hojo and sho, in that order.
                    SetMasterKmk(row, kmk, true);
                    SetMasterHojo(row, hojo);
                    SetMasterSho(row, sho);
                }

                return resultAc;
            }

            return resultAc;
        }

        /// <summary>
        /// リファレンスダイアログ表示
        /// </summary>
        /// <param name="row">行番号</param>
        private DialogResult ShowMgrBuRefDialog(int row, TORMETO.Acc.UIParts.Dialogs.EntityType entityType, AccRefDialog<BERefEntityEx> dialog)
        {
            // The caller passes the dialog, so the same code serves both manager and department
            // lists.
            DialogResult resultAc = DialogResult.Cancel;

            if (dialog == null)
            {
                TormetoMessageBox.ShowInformation(this, "表示できるデータがありません。", Controller.ProgramName);
                return resultAc;
            }

            dialog.Location = ClTool.GetPopupLocation(this.Table.RefButton);

            // 選択項目設定
            dialog.SelectedItem = GetSelectedMgrBuEntity();

            // Managers are listed without a parent filter; departments are limited to the manager
            // of the destination being entered.
            if (entityType == TORMETO.Acc.UIParts.Dialogs.EntityType.Mgr)
            {
                dialog.ExtensionSetting.ListViewFilter = (entity) => entity.EntityType == entityType;
            }
            else
            {
                dialog.ExtensionSetting.ListViewFilter = (entity) => entity.ParentId == m_SelectedAllocationInfomation.InputingDestination.MgrId 
                    && entity.EntityType == entityType;
            }

            if (!dialog.HasDisplayItems)
            {
                TormetoMessageBox.ShowInformation(this, "表示できるデータがありません。", Controller.ProgramName);
                return resultAc;
            }

            // 共通部門としない場合
            dialog.EnableExtension = this.IsShowBu;

            if ((resultAc = dialog.ShowDialog(this)) == DialogResult.OK)
            {
                BERefEntityEx entity = dialog.SelectedItem;
                if (entity == null) return DialogResult.Cancel;

                BEMgr mgr = null;
                BEBu bu = null;
                Masters masters = Controller.Masters;
                // A department pick also loads its parent manager through ParentId; any other type
                // throws.
                switch (entity.EntityType)
                {
                    case TORMETO.Acc.UIParts.Dialogs.EntityType.Mgr:
                        mgr = ((JournalMasters)masters).GetMgr(entity.Id, true);
                        break;
                    case TORMETO.Acc.UIParts.Dialogs.EntityType.Bu:
                        mgr = ((JournalMasters)masters).GetMgr(entity.ParentId, true);
                        bu = ((JournalMasters)masters).GetBu(entity.Id, true);
                        break;
                    default:
                        throw new TormetoException("想定していないエンティティタイプが設定されています。");
                }

                // A manager pick sets the manager with true. A department pick sets the manager
                // with false and then the department with true.
                if (entity.EntityType == TORMETO.Acc.UIParts.Dialogs.EntityType.Mgr)
                {
                    SetMasterMgr(row, mgr, true);
                }
                else if (entity.EntityType == TORMETO.Acc.UIParts.Dialogs.EntityType.Bu)
                {
                    SetMasterMgr(row, mgr, false);
                    SetMasterBu(row, bu, true);
                }

                return resultAc;
            }

            return resultAc;
        }

        #endregion //リファレンスダイアログ

        #endregion //ロジック

    }
}
