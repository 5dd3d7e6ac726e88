/*
 * Part of the allocation journal form that holds the command handlers and the per-command enable
 * rules. Handlers named On... mostly hand work to the Controller (saving, deleting, dialogs,
 * master reloads), then put the two grids, the allocation source table and the destination table,
 * back in step with m_DataList by refreshing rows, ratios and balances, and restore the focus. The
 * Update... methods each take one command item and set its Enabled flag from the Controller's
 * State and SlipState, the selected entity and which grid holds the focus. Each of them disables
 * its item when Controller is null, and most also disable it when there is no selected entity, its
 * allocation list is empty or the selected key is empty. The journal class commands act as a radio
 * group: choosing one unchecks the other four and updates the toolbar image, SelectedJournalClass
 * and the header label together.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using TORMETO.Acc.BusinessEntity;
using TORMETO.Acc.ClTools;
using TORMETO.Acc.Client.Journal.Properties;
using TORMETO.BaseFramework;
using TORMETO.Controls;
using TORMETO.UITools;
using AppConfig = TORMETO.Acc.BusinessEntity.ApplicationConfig;

namespace TORMETO.Acc.Client.Journal.A280
{
    public partial class MainForm : JournalCommonClientBase
    {
        #region 共通命令
        private void OnSelectAll()
        {
            // The selection spans as many columns as there are head columns and covers every data
            // row, starting at the top-left cell.
            TableAllocationDestination.SelectedArea =
                new Rectangle(0, 0, TableAllocationDestination.HeadColumns.Count,
                              TableAllocationDestination.DataRowCount);
            // Only scrolls to the origin when there is at least one body column and one data row
            // to show.
            if (TableAllocationDestination.BodyColumns.Count > 0 && TableAllocationDestination.DataRowCount > 0)
            {
                TableAllocationDestination.EnsureColumnVisible(new Point(0, 0));
            }
        }

        private void OnHojo()
        {
            // Validates any pending cell edit in whichever grid has the focus, so the dialog opens
            // with the latest input.
            if (TableAllocationDestination.ContainsFocus)
            {
                TableAllocationDestination.ValidateInputCellValue();
            }
            else if (TableAllocation.ContainsFocus)
            {
                TableAllocation.ValidateInputCellValue();
            }
            ShowHojoExRefDialog();
        }

        private void OnCommandItemJournalClass(TormetoCommandItem commandItem)
        {
            // If the Controller refuses to begin a change, the handler returns without changing
            // the journal class. With no Controller at all, the change goes ahead.
            if (Controller != null && !Controller.BeginChanged())
            {
                // Flipping Checked twice leaves the item in the state it had before the click.
                commandItem.Checked = !commandItem.Checked;
                commandItem.Checked = !commandItem.Checked;
                return;
            }

            OnJournalClass(commandItem);
        }

        /// <summary>
        /// 振替区分の変更
        /// </summary>
        /// <param name="journalClass"></param>
        public void SetJournalClass(JournalClass journalClass)
        {
            // Public entry point that maps a JournalClass value to its command item and applies it
            // through OnJournalClass. Values other than the five listed cases change nothing.
            switch (journalClass)
            {
                case JournalClass.Begin:
                    OnJournalClass(CommandItemJournalClassBegin);
                    break;
                case JournalClass.Normal:
                    OnJournalClass(CommandItemJournalClassNormal);
                    break;
                case JournalClass.Close1:
                    OnJournalClass(CommandItemJournalClassClosing1);
                    break;
                case JournalClass.Close2:
                    OnJournalClass(CommandItemJournalClassClosing2);
                    break;
                case JournalClass.Close3:
                    OnJournalClass(CommandItemJournalClassClosing3);
                    break;
            }
        }

        /// <summary>
        /// 振替区分を変更する
        /// </summary>
        /// <param name="item">選択した振替区分コマンド</param>
        private void OnJournalClass(TormetoCommandItem item)
        {
            //全部のチェックを外す
            CommandItemJournalClassBegin.Checked = false;
            // All five items are cleared first so that only the chosen one stays checked, as in a
            // radio group.
            CommandItemJournalClassNormal.Checked = false;
            CommandItemJournalClassClosing1.Checked = false;
            CommandItemJournalClassClosing2.Checked = false;
            CommandItemJournalClassClosing3.Checked = false;

            //チェックを入れる
            item.Checked = true;

            // The chosen item sets both the toolbar image and SelectedJournalClass. An item
            // outside these five is still checked and shown in the header, but the image and class
            // stay as they were.
            if (item == CommandItemJournalClassBegin)
            {
                ToolStripDropDownButtonJournalClass.Image = Resources.Acc_月初;
                SelectedJournalClass = JournalClass.Begin;
            }
            else if (item == CommandItemJournalClassNormal)
            {
                ToolStripDropDownButtonJournalClass.Image = Resources.Acc_月次;
                SelectedJournalClass = JournalClass.Normal;
            }
            else if (item == CommandItemJournalClassClosing1)
            {
                ToolStripDropDownButtonJournalClass.Image = Resources.Acc_決算1;
                SelectedJournalClass = JournalClass.Close1;
            }
            else if (item == CommandItemJournalClassClosing2)
            {
                ToolStripDropDownButtonJournalClass.Image = Resources.Acc_決算2;
                SelectedJournalClass = JournalClass.Close2;
            }
            else if (item == CommandItemJournalClassClosing3)
            {
                ToolStripDropDownButtonJournalClass.Image = Resources.Acc_決算3;
                SelectedJournalClass = JournalClass.Close3;
            }
            // The header shows the command name in brackets. For example, an item named X shows as
            // 【X】.
            HeaderLabel.RightText = "【" + item.CommandName + "】";
        }

        private bool OnSave()
        {
            // The save permission is checked with the program id first. If it is refused, nothing
            // is saved and false is returned.
            if (!Controller.VerifyPermission("save", ProgramId, true))
            {
                return false;
            }
            return OnSave(true);
        }

        /// <summary>
        /// 保存
        /// </summary>
        private bool OnSave(bool isShowMessage)
        {
            // With no Controller there is nothing to save, and this counts as success.
            if (Controller == null)
            {
                return true;
            }
            var isAutoShowAllocationSetting = false;
            // When isShowMessage is true, the Controller may show its own messages while saving.
            // The result decides what follows and is also returned to the caller.
            var succeeded = Controller.Save(isShowMessage);
            if (succeeded)
            {
                // In continuous input mode (not launched from a report), the condition dialog
                // opens again right after a successful save. Its result decides whether the batch
                // setting dialog may follow.
                if (Controller.IsContinuousInput && !Controller.IsLaunchedByReport)
                {
                    isAutoShowAllocationSetting = Controller.ShowConditionDialog(true, true, true);
                }

                // After a save that leaves the form in New state, the focus goes to the first
                // input and the destination grid scrolls back to the top-left. In any other state
                // the focus is taken out of the grids.
                if (Controller.State == JournalClientState.New)
                {
                    FocusFirst();
                    if (TableAllocationDestination.BodyColumns.Count > 0 && TableAllocationDestination.DataRowCount > 0)
                    {
                        TableAllocationDestination.EnsureColumnVisible(Point.Empty);
                    }

                    // The batch setting dialog opens automatically only if the condition dialog
                    // returned true and the Controller's auto-show setting is also on.
                    if (isAutoShowAllocationSetting && Controller.IsAutoShowAllocationSetting)
                    {
                        ShowBatchSettingDialog();
                    }
                }
                else
                {
                    FocusOut();
                }
            }
            return succeeded;
        }

        private void OnModify()
        {
            // Only an entity that can be modified may enter input mode. The focus moves to the
            // first input only if EnterInput succeeds.
            if (!Controller.ModifiableEntity)
            {
                return;
            }

            if (Controller.EnterInput())
            {
                FocusFirst();
            }
        }

        /// <summary>
        /// 閉じる
        /// </summary>
        private void OnClose()
        {
            Close();
        }

        /// <summary>
        /// 再表示
        /// </summary>
        private void OnReload()
        {
            if (Controller == null)
            {
                return;
            }

            // The whole reload runs under a wait cursor. In New or Modify state the focus leaves
            // the grids first and comes back to the first input at the end.
            this.WaitCursorScope(() =>
            {
                if (Controller.State == JournalClientState.New || Controller.State == JournalClientState.Modify)
                {
                    FocusOut();
                }

                // Cached masters are synced before they are loaded. An error at either step shows
                // the business error box, closes the form and skips the rest of the reload.
                Controller.SyncCacheMaster(false);

                if (Controller.SyncMasterResult != null && Controller.SyncMasterResult.Status == BusinessStatus.Error)
                {
                    TormetoBusinessErrorBox.Show(this, Controller.SyncMasterResult, ProgramName);
                    Close();
                    return;
                }

                Controller.LoadMaster(false);

                if (Controller.LoadMasterResult != null && Controller.LoadMasterResult.Status == BusinessStatus.Error)
                {
                    TormetoBusinessErrorBox.Show(this, Controller.LoadMasterResult, ProgramName);
                    Close();
                    return;
                }

                // For the Ssc20 application only, the first calculation info text shows the BU
                // group text built from the logged-on user's mgr and the Controller's BuGroup.
                if (AppConfig.AppId == "Ssc20")
                {
                    var logOnMgr = Controller.MgrList.Find(mgr => mgr.Id == Controller.LogOnUser.MgrId);
                    CalculateInfo.SetText(0, JournalCommonTools.GetAttachedBuGroupText(logOnMgr, Controller.BuGroup));
                }

                // Reference dialog items are rebuilt from the freshly loaded masters before the
                // Controller refreshes the view.
                InitRefDialogItem();
                Controller.Refresh();
                if (Controller.State == JournalClientState.New || Controller.State == JournalClientState.Modify)
                {
                    FocusFirst();
                }
            });
        }

        /// <summary>
        /// 伝票削除
        /// </summary>
        private void OnJournalDelete()
        {
            // The null-conditional form means that, with no Controller, the permission check
            // counts as failed and nothing is deleted.
            if (Controller?.VerifyPermission("save", ProgramId, true) ?? false)
            {
                Controller?.Delete();
            }
        }

        /// <summary>
        /// 参照項目の振り分け
        /// </summary>
        private void OnInputSetting()
        {
            if (Controller != null)
            {
                Controller.ShowRefAndInputSetting();
            }
        }

        private void OnInitBuSetting()
        {
            Controller.ShowInitialBuDialog();
        }

        private void OnMainMenu()
        {
            Controller.ClientInfo.CallReceiver.ActivateLauncherMenu();
        }

        private void OnAllocationCondition()
        {
            // The batch setting dialog follows only when the condition dialog returns true and
            // auto-show is enabled. Unlike the call after saving, this one passes only two
            // arguments.
            if (Controller.ShowConditionDialog(true, false) && Controller.IsAutoShowAllocationSetting)
            {
                ShowBatchSettingDialog();
            }
        }

        private void OnLabel()
        {
            // The label dialog is opened for the first row of the current destination selection.
            ShowLabelDialog(TableAllocationDestination.SelectedArea.Y);
        }

        private void OnInTran(bool isTempKmk)
        {
            // From the source grid, the dialog always gets true, true and row 0, whatever
            // isTempKmk says. From the destination grid, it gets false, the caller's isTempKmk and
            // the first selected row. With neither grid focused, nothing opens.
            if (TableAllocation.ContainsFocus)
            {
                ShowInTranDialog(true, true, 0);
            }
            else if (TableAllocationDestination.ContainsFocus)
            {
                ShowInTranDialog(false, isTempKmk, TableAllocationDestination.SelectedArea.Y);
            }
        }

        /// <summary>
        /// 部門グループ指定ダイアログ
        /// </summary>
        private void OnChangeBuGroup()
        {
            Controller.ShowBuGroupSettingDialog();
        }

        private void OnReCalcAllocationMoney()
        {
            // The steps run in this order so that the total ratio and the balance are worked out
            // after the amounts have been recalculated from the ratios.
            CalcMoneyByRatio();
            UpdateTotalRatio();
            CalcBalanceMoney();
        }

        #endregion

        #region 各プログラム制有の命令

        private void OnBatchSetting()
        {
            ShowBatchSettingDialog();
        }

        /// <summary>
        /// 一括設定ダイアログの表示
        /// </summary>
        public void ShowBatchSettingDialog()
        {
            // The last focused control is saved first so it can be restored if the dialog is
            // cancelled. The destination grid loses the focus while the dialog is open.
            BackupLastFocus(); //最後にフォーカスがあったコントロールを退避する
            if (TableAllocationDestination.ContainsFocus)
            {
                FocusOut();
            }

            // Program A280 uses the batch setting dialog and then rebuilds the allocation source.
            // Program N220 uses the setting dialog with the form's date, then sorts the rows,
            // renumbers them and recalculates the amounts. Cancelling either dialog restores the
            // focus and ends here.
            if (ProgramId == "A280") //振替
            {
                if (!Controller.ShowAllocationBatchSettingDialog(m_DataList))
                {
                    RestoreLastFocus(); //最後にフォーカスがあったコントロールを復元する
                    return;
                }

                InitializeAllocationSource(false);
            }
            else if (ProgramId == "N220") //決算
            {
                if (!Controller.ShowAllocationSettingDialog(m_DataList, LabeledDate.IntDate))
                {
                    RestoreLastFocus(); //最後にフォーカスがあったコントロールを復元する
                    return;
                }

                // Rows are ordered by a comparer built from the Controller's mgr list, BU list and
                // the client's collation. Line numbers are then reassigned to match the new order.
                m_DataList.Sort(new InputSlipAllocationDataCompare(Controller.MgrList, Controller.BuList, Controller.ClientInfo.Collation));
                SetDataLineNumber();
                CalcMoneyByRatio();
            }

            //ここから共通処理
            LabeledDate.IntDate = Controller.GetAllocationSourceDate();
            // Shared steps after a confirmed dialog: the date comes from the Controller's
            // allocation source, the destination row count is reset to the list size, both grids
            // and the totals are refreshed, a change is begun, and the focus goes to the first row
            // instead of being restored.
            TableAllocationDestination.DataRowCount = m_DataList.Count;
            TableAllocationDestination.RefreshCellValues();
            TableAllocation.RefreshCellValues();
            RefreshRows();
            UpdateTotalRatio();
            CalcBalanceMoney();
            Controller.BeginChanged();
            FocusFirstRow();
        }

        private void OnSort()
        {
            // Sorting reorders m_DataList in place with the same comparer as the N220 batch
            // setting, renumbers the lines and redraws the rows. The saved focus is put back
            // afterwards.
            BackupLastFocus(); //最後にフォーカスがあったコントロールを退避する
            if (TableAllocationDestination.ContainsFocus)
            {
                FocusOut();
            }

            m_DataList.Sort(new InputSlipAllocationDataCompare(Controller.MgrList, Controller.BuList, Controller.ClientInfo.Collation));
            SetDataLineNumber();
            RefreshRows();
            TableAllocationDestination.RefreshCellValues();
            CalcBalanceMoney();

            RestoreLastFocus(); //最後にフォーカスがあったコントロールを復元する
        }

        private void OnSetTempKmk()
        {
            Controller.ShowAllocationTempKmkSettingDialog();
        }

        private void OnSelectTargetKmk()
        {
            // In New or Modify state the focus leaves the grids before the dialog opens. The view
            // is refreshed only if the dialog returns true.
            if (Controller.State == JournalClientState.New || Controller.State == JournalClientState.Modify)
            {
                FocusOut();
            }

            if (!Controller.ShowSelectAllocationTargetDialog())
            {
                return;
            }
            RefreshView();
        }

        private void OnCheckInputSlip()
        {
            Controller.LaunchJournalSearch();
        }

        #endregion

        #region 各命令の状態の更新

        /// <summary>
        /// Each of the following state methods runs for one command item and sets only its Enabled
        /// flag. Save follows the Controller's SaveState directly.
        /// </summary>
        private void UpdateSave(TormetoCommandItem item)
        {
            if (Controller == null)
            {
                item.Enabled = false;
                return;
            }
            item.Enabled = Controller.SaveState;
        }

        private void UpdateNew(TormetoCommandItem item)
        {
            if (Controller == null)
            {
                item.Enabled = false;
                return;
            }
            // New is never available when launched by a client. In program A280 it is otherwise
            // always available. In other programs it is available only when the form is not
            // already in New state.
            item.Enabled = !Controller.IsLaunchedByClient && (ProgramId == "A280" || Controller.State != JournalClientState.New);
        }

        private void UpdateModify(TormetoCommandItem item)
        {
            if (Controller == null)
            {
                item.Enabled = false;
                return;
            }
            // Modify needs search mode, edit rights and the Find state all at once.
            item.Enabled = Controller.IsSearchModeOn && Controller.CanEdit() && Controller.State == JournalClientState.Find;
        }

        private void UpdateUndo(TormetoCommandItem item)
        {
            if (Controller == null)
            {
                item.Enabled = false;
                return;
            }
            item.Enabled = Controller.UndoState;
        }

        private void UpdateSearch(TormetoCommandItem item)
        {
            if (Controller == null)
            {
                item.Enabled = false;
                return;
            }
            item.Enabled = !Controller.IsLaunchedByClient;
        }

        private void UpdateLineCopy(TormetoCommandItem item)
        {
            // Line copy needs a known slip state, a selected entity with allocations and a
            // selected key, plus at least one selected row in the destination grid.
            if (Controller == null || Controller.SelectedEntity == null || Controller.SlipState == SlipState.Unkown || Controller.SelectedEntity.InputAllocationList.Count == 0 || Controller.IsNullOrEmptySelectedKey())
            {
                item.Enabled = false;
                return;
            }

            if (TableAllocationDestination.SelectedArea.Height > 0)
            {
                item.Enabled = true;
            }
            else
            {
                item.Enabled = false;
            }
        }

        private void UpdateLineCopySource(TormetoCommandItem item)
        {
            if (Controller == null || Controller.SelectedEntity == null || Controller.SlipState == SlipState.Unkown || Controller.SelectedEntity.InputAllocationList.Count == 0 || Controller.IsNullOrEmptySelectedKey())
            {
                item.Enabled = false;
                return;
            }
            // Copying lines as a source is allowed in every state except Delete.
            item.Enabled = !(Controller.State == JournalClientState.Delete);
        }

        private void UpdateJournalCopy(TormetoCommandItem item)
        {
            // Journal copy also excludes the LimitedJournal slip state and is offered only in
            // Modify or Find state.
            if (Controller == null || Controller.SelectedEntity == null || Controller.SlipState == SlipState.Unkown || Controller.SlipState == SlipState.LimitedJournal || Controller.SelectedEntity.InputAllocationList.Count == 0 || Controller.IsNullOrEmptySelectedKey())
            {
                item.Enabled = false;
                return;
            }
            item.Enabled = Controller.State == JournalClientState.Modify || Controller.State == JournalClientState.Find;
        }

        private void UpdateSelectAll(TormetoCommandItem item)
        {
            if (Controller == null || Controller.SelectedEntity == null || Controller.SelectedEntity.InputAllocationList.Count == 0 || Controller.IsNullOrEmptySelectedKey())
            {
                item.Enabled = false;
                return;
            }
            // Select all is available outside the Delete state, and only when the user can edit.
            item.Enabled = Controller.State != JournalClientState.Delete && Controller.CanEdit();
        }

        private void UpdateJournalClass(TormetoCommandItem item)
        {
            if (Controller == null)
            {
                item.Enabled = false;
                return;
            }
            // The journal class commands need a modifiable entity and are blocked in Delete state.
            item.Enabled = Controller.ModifiableEntity && Controller.State != JournalClientState.Delete;
        }

        private void UpdateInitBuSetting(TormetoCommandItem item)
        {
            if (Controller == null)
            {
                item.Enabled = false;
                return;
            }
            // Initial BU setting depends only on the Controller having a mgr.
            item.Enabled = Controller.Mgr != null;
        }

        private void UpdateSort(TormetoCommandItem item)
        {
            // Sorting also needs SelectedDataListEnabled, at least one row in m_DataList, edit
            // rights and the New or Modify state.
            if (Controller == null || Controller.SelectedEntity == null || Controller.SelectedEntity.InputAllocationList.Count == 0 || Controller.IsNullOrEmptySelectedKey() || !SelectedDataListEnabled)
            {
                item.Enabled = false;
                return;
            }
            item.Enabled = (Controller.State == JournalClientState.New || Controller.State == JournalClientState.Modify) && m_DataList.Count > 0 && Controller.CanEdit();
        }

        private void UpdateSetTempKmk(TormetoCommandItem item)
        {
            if (Controller == null)
            {
                item.Enabled = false;
                return;
            }
            // Temp kmk setting is available whenever a Controller exists.
            item.Enabled = true;
        }

        private void UpdateSelectTargetKmk(TormetoCommandItem item)
        {
            if (Controller == null || Controller.SelectedEntity == null || Controller.SelectedEntity.InputAllocationList.Count == 0 || Controller.IsNullOrEmptySelectedKey())
            {
                item.Enabled = false;
                return;
            }
            // Choosing the allocation target is available only in New state.
            item.Enabled = Controller.State == JournalClientState.New;
        }

        private void UpdateAllocationBatchSetting(TormetoCommandItem item)
        {
            if (Controller == null || Controller.SelectedEntity == null || Controller.SelectedEntity.InputAllocationList.Count == 0 || Controller.IsNullOrEmptySelectedKey())
            {
                item.Enabled = false;
                return;
            }
            item.Enabled = Controller.State == JournalClientState.New || Controller.State == JournalClientState.Modify;
        }

        private void UpdateAllocationCondition(TormetoCommandItem item)
        {
            if (Controller == null || Controller.SelectedEntity == null || Controller.SelectedEntity.InputAllocationList.Count == 0 || Controller.IsNullOrEmptySelectedKey())
            {
                item.Enabled = false;
                return;
            }
            // The allocation condition needs a modifiable entity in Modify or New state.
            item.Enabled = Controller.ModifiableEntity && (Controller.State == JournalClientState.Modify || Controller.State == JournalClientState.New);
        }

        private void UpdateLabel(TormetoCommandItem item)
        {
            // Labels are blocked for New, Unkown and LimitedInvoice slips and when the user cannot
            // edit. Otherwise they need the destination grid focused on exactly one row.
            if (Controller == null || Controller.SlipState == SlipState.New || Controller.SlipState == SlipState.Unkown || Controller.SlipState == SlipState.LimitedInvoice || !Controller.CanEdit())
            {
                item.Enabled = false;
                return;
            }
            item.Enabled = TableAllocationDestination.ContainsFocus && TableAllocationDestination.SelectedArea.Height == 1;
        }

        private void UpdateInTran(TormetoCommandItem item)
        {
            // In-transfer needs a Modifiable slip outside the Delete and Find states, and a
            // selected key.
            if (Controller == null || Controller.State == JournalClientState.Delete || Controller.State == JournalClientState.Find || Controller.SlipState != SlipState.Modifiable || Controller.IsNullOrEmptySelectedKey())
            {
                item.Enabled = false;
                return;
            }
            item.Enabled = TableAllocationDestination.ContainsFocus && TableAllocationDestination.SelectedArea.Height == 1;
        }

        private void UpdateTempKmkInTran(TormetoCommandItem item)
        {
            if (Controller == null || Controller.State == JournalClientState.Delete || Controller.State == JournalClientState.Find || Controller.SlipState != SlipState.Modifiable || Controller.IsNullOrEmptySelectedKey())
            {
                item.Enabled = false;
                return;
            }
            // Because && binds tighter than ||, a focused source grid is enough on its own. The
            // destination grid additionally needs a single-row selection, a BU manage mode other
            // than AllKmk and temp kmk use turned on.
            item.Enabled = (TableAllocation.ContainsFocus || TableAllocationDestination.ContainsFocus 
                && TableAllocationDestination.SelectedArea.Height == 1 && Controller.Comp.BuManageMode != BuManageMode.AllKmk
                && Controller.AllocationTempKmkUseMode != AllocationTempKmkUseMode.NotUse);
        }

        private void UpdateJournalDelete(TormetoCommandItem item)
        {
            if (Controller == null || Controller.SelectedEntity == null || Controller.SelectedEntity.InputAllocationList.Count == 0 || Controller.IsNullOrEmptySelectedKey())
            {
                item.Enabled = false;
                return;
            }
            // Journal delete needs a modifiable entity in Modify or Find state.
            item.Enabled = Controller.ModifiableEntity && (Controller.State == JournalClientState.Modify || Controller.State == JournalClientState.Find);
        }

        private void UpdateResultSetting(TormetoCommandItem item)
        {
            if (Controller == null || Controller.SelectedEntity == null || Controller.SelectedEntity.InputAllocationList.Count == 0 || Controller.IsNullOrEmptySelectedKey() || !Controller.CanEdit())
            {
                item.Enabled = false;
                return;
            }
            item.Enabled = Controller.State == JournalClientState.New || Controller.State == JournalClientState.Modify;
        }

        private void UpdateChangeMoney(TormetoCommandItem item)
        {
            if (Controller == null || Controller.SelectedEntity == null || Controller.SelectedEntity.InputAllocationList.Count == 0 || Controller.IsNullOrEmptySelectedKey())
            {
                item.Enabled = false;
                return;
            }
            // Changing the amount also needs a modifiable entity in New or Modify state, and
            // IsNotSettingHojo must return false.
            item.Enabled = (Controller.State == JournalClientState.New || Controller.State == JournalClientState.Modify) && Controller.ModifiableEntity && !Controller.IsNotSettingHojo();
        }

        private void UpdateChangeJournalNumber(TormetoCommandItem item)
        {
            if (Controller == null || Controller.SelectedEntity == null || Controller.SelectedEntity.InputAllocationList.Count == 0 || Controller.IsNullOrEmptySelectedKey())
            {
                item.Enabled = false;
                return;
            }
            // && binds tighter than ||, so this reads: New state with Monthly journal numbering,
            // or Modify state with any numbering mode except NotUse.
            item.Enabled = Controller.State == JournalClientState.New && Controller.Comp.JournalNumberMode == JournalNumberMode.Monthly || Controller.State == JournalClientState.Modify && Controller.Comp.JournalNumberMode != JournalNumberMode.NotUse;
        }

        private void UpdateInsert(TormetoCommandItem item)
        {
            // Insert needs a focused destination grid with exactly one selected row, no row
            // insertion under way and an input row below DataRowCount, so the cursor is on an
            // existing data row. It is blocked in Find and Delete state and without edit rights.
            if (Controller == null || Controller.SelectedEntity == null || !TableAllocationDestination.ContainsFocus || TableAllocationDestination.IsInsertingRow || TableAllocationDestination.SelectedArea.Height != 1 || TableAllocationDestination.InputRow >= TableAllocationDestination.DataRowCount || Controller.State == JournalClientState.Find || Controller.State == JournalClientState.Delete || !Controller.CanEdit())
            {
                item.Enabled = false;
                return;
            }
            item.Enabled = true;
        }

        private void UpdateLineDelete(TormetoCommandItem item)
        {
            // Line delete adds one more check: the bottom of the selection must not reach row
            // DataRowCount. For example, with 5 data rows, Y=3 and Height=3 the last selected row
            // is 3+3-1=5, so delete is disabled.
            if (Controller == null || Controller.SelectedEntity == null || !TableAllocationDestination.ContainsFocus || TableAllocationDestination.IsInsertingRow || TableAllocationDestination.SelectedArea.Height < 1 || TableAllocationDestination.InputRow >= TableAllocationDestination.DataRowCount || TableAllocationDestination.SelectedArea.Y + TableAllocationDestination.SelectedArea.Height - 1 == TableAllocationDestination.DataRowCount || Controller.State == JournalClientState.Find || Controller.State == JournalClientState.Delete || !Controller.CanEdit())
            {
                item.Enabled = false;
                return;
            }
            item.Enabled = true;
        }

        private void UpdateHojo(TormetoCommandItem item)
        {
            if (Controller == null || Controller.SelectedEntity == null || Controller.SelectedEntity.InputAllocationList.Count == 0 || Controller.IsNullOrEmptySelectedKey() || !Controller.CanEdit())
            {
                item.Enabled = false;
                return;
            }
            // The hojo command is enabled only while the input cell named RemText is active in
            // whichever grid has the focus.
            var name = "RemText";
            item.Enabled = TableAllocationDestination.ContainsFocus && TableAllocationDestination.InputName == name
                           || TableAllocation.ContainsFocus && TableAllocation.InputName == name;
        }

        private void UpdateReCalcAllocationMoney(TormetoCommandItem item)
        {
            if (Controller == null || Controller.SelectedEntity == null || Controller.SelectedEntity.InputAllocationList.Count == 0 || Controller.IsNullOrEmptySelectedKey())
            {
                item.Enabled = false;
                return;
            }
            // Recalculating the allocation amounts needs the New or Modify state and edit rights.
            item.Enabled = (Controller.State == JournalClientState.New || Controller.State == JournalClientState.Modify) && Controller.CanEdit();
        }
        #endregion
    }
}
