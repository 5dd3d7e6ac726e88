/*
 * Drives the budget-number/date condition inputs, the command menu and its enabled states, the
 * clearing of shown data when conditions change, and the side index panel. A change of management
 * item, department or budget number calls DataClear, which marks the view changed and empties the
 * index. In revision-and-divert mode, SetBudgetNumberDate then refills ComboBoxNumber from the
 * controller's number/date list, and the combo's selection handler derives the editable date range
 * from neighbouring numbers. Once a ViewDocument exists, CreatePaperIndexNode builds index nodes
 * from its NV and IE item lists, and picking a node switches tab and moves the input frame to that
 * row.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using TORMETO.Acc.BusinessEntity;
using TORMETO.Acc.ClCommon;
using TORMETO.Acc.ClTools;
using TORMETO.Acc.UIParts.CodeSet;
using TORMETO.Acc.UIParts.CondSetting.AccOutput;
using TORMETO.BaseFramework;
using TORMETO.Controls;
using TORMETO.UITools;

namespace TORMETO.Acc.Client.Journal.N910
{
    public partial class MainForm : ReportOutputMainFormBase
    {
        /// <summary>
        /// 番号と日付入力域を設定する
        /// </summary>
        private void SetBudgetNumberDate()
        {
            // Binds the management/department code setting in the control-to-binding-source
            // direction before the controller is queried for numbers and dates.
            DataBinding(MgrBuLabeledCodeSetting, DataBindingDirection.CtrlToBs);

            // Items are cleared before the query, so a failed fetch leaves an empty combo.
            ComboBoxNumber.Items.Clear();
            var getResult = Controller.GetBudgetNumberDate();
            // On failure both the number combo and the date input are disabled, and the return
            // skips the re-enabling at the end.
            if (getResult == false)
            {
                ComboBoxNumber.Enabled = false;
                DateBudget.Enabled = false;
                return;
            }

            // Each list entry is wrapped together with the company's KoyomiMode, so the combo
            // holds one item per entry, in list order.
            Controller.BEBudgetGetNumberDateList.ForEach(target =>
                                                             {
                                                                 ComboBoxNumber.Items.Add(
                                                                     new BudgetGetNumberDateInfo
                                                                         {
                                                                             BudgetGetNumberDate = target,
                                                                             KoyomiMode =
                                                                                 Controller.ConditionData.Comp.KoyomiMode
                                                                         });
                                                             });
            if (Controller.IsLaunchedByClient)
            {
                // BudgetNumber is 1-based and the combo index 0-based: condition number 3 selects
                // index 2.
                ComboBoxNumber.SelectedIndex = Controller.Condition.BudgetNumber - 1;
            }
            else
            {
                // Finds the last entry that has a start date and is registered. Example with
                // entries 0 and 1 registered and 2 empty: single selection gives 1, then 2 (the
                // next number); multi-selection stays at 1. If the last entry is registered, the
                // increment reaches Count and is stepped back. With no match, index 0 is used.
                var budgetRowIndex = Controller.BEBudgetGetNumberDateList.FindLastIndex(target => !target.BudgetDateFrom.IsEmpty() && target.BudgetRegister);
                if (budgetRowIndex < 0)
                {
                    budgetRowIndex = 0;
                }
                else
                {
                    if (!IsMultiSelect())
                    {
                        budgetRowIndex++;
                    }

                    if (Controller.BEBudgetGetNumberDateList.Count() <= budgetRowIndex)
                    {
                        budgetRowIndex--;
                    }
                }
                ComboBoxNumber.SelectedIndex = budgetRowIndex;
            }
            ComboBoxNumber.Enabled = true;
        }

        /// <summary>
        /// 複数選択であるか
        /// </summary>
        private bool IsMultiSelect()
        {
            // Returns true for a single management item that is unset (Id 0) or that runs under
            // department management, and for Multi or BuIndividual conditions. A single item with
            // a nonzero Id and no department management, or any other condition type, gives false.
            if (Controller.Condition.MgrBu.Type == MgrBuConditionType.One)
            {
                if (Controller.Condition.MgrBu.Id == 0)
                {
                    // 管理科目単一の場合は、未入力だったら
                    return true;
                }

                if (Controller.XComp.Comp.BuManageMode != BuManageMode.NotManage)
                {
                    // 部門管理ありの場合
                    return true;
                }
            }

            if (Controller.Condition.MgrBu.Type == MgrBuConditionType.Multi)
            {
                return true;
            }

            if (Controller.Condition.MgrBu.Type == MgrBuConditionType.BuIndividual)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// 番号と日付を更新する
        /// </summary>
        private void UpdateBudgetNumber()
        {
            // Only revision-and-divert mode keeps the combo entries in step with the loaded
            // report.
            if (!Controller.IsRevisionAndDivert)
            {
                return;
            }

            // The selected combo entry is changed in place, so the combo item shows the new values
            // once repainted.
            var beBudgetGetNumberDate = SelectedBudgetGetNumberDate;
            if (ViewDocument == null || ViewDocument.BudgetReport.BudgetHeaderList == null || ViewDocument.BudgetReport.BudgetHeaderList.Count() == 0)
            {
                // With no document or no headers, the entry goes back to unregistered with zero
                // dates.
                beBudgetGetNumberDate.BudgetRegister = false;
                beBudgetGetNumberDate.BudgetDateFrom = (IntDate)0;
                beBudgetGetNumberDate.BudgetDateTo = (IntDate)0;
            }
            else if (1 < ViewDocument.BudgetReport.BudgetHeaderList.Count())
            {
                // Several headers count as registered, and the entry spans the earliest to the
                // latest header date.
                beBudgetGetNumberDate.BudgetRegister = true;
                beBudgetGetNumberDate.BudgetDateFrom = ViewDocument.BudgetReport.BudgetHeaderList.Min(target => target.BudgetDate);
                beBudgetGetNumberDate.BudgetDateTo = ViewDocument.BudgetReport.BudgetHeaderList.Max(target => target.BudgetDate);
            }
            else
            {
                // With exactly one header, registration depends on the controller's count for that
                // header, and both From and To take its date.
                var beBudgeHeader = ViewDocument.BudgetReport.BudgetHeaderList[0];

                // 予算金額が登録されているかどうかを検索して判断する
                if (0 < Controller.GetBudgetHeaderCount(beBudgeHeader))
                {
                    beBudgetGetNumberDate.BudgetRegister = true;
                }
                else
                {
                    beBudgetGetNumberDate.BudgetRegister = false;
                }
                beBudgetGetNumberDate.BudgetDateFrom = beBudgeHeader.BudgetDate;
                beBudgetGetNumberDate.BudgetDateTo = beBudgeHeader.BudgetDate;
            }
            // Repaints the combo box so the updated entry is shown.
            ComboBoxNumber.Refresh();
        }

        /// <summary>
        /// 管理科目部門で選択した管理区分と管理区分を更新する
        /// </summary>
        private void SetSelectedDataMgrBuCodeSetting()
        {
            // Only a client launch carries a condition to copy into the code setting.
            if (!Controller.IsLaunchedByClient)
            {
                return;
            }

            if (Controller.Condition.MgrBu.Type == MgrBuConditionType.One)
            {
                // For a single-item condition the condition's management Id is selected; when
                // departments are used, the department is reset to None.
                MgrBuLabeledCodeSetting.SetSelectedData(CodeSetTypeEnum.Mgr, Controller.Condition.MgrBu.Id, false);
                if (Controller.UseBu)
                {
                    MgrBuLabeledCodeSetting.SetSelectedData(CodeSetTypeEnum.Bu, CodeSetId.None, false);
                }
            }
        }

        #region コマンド

        protected override void OnCommand(TormetoCommandItem commandItem)
        {
            // The base class handles its commands first; the chain below compares by reference
            // against this form's command items.
            base.OnCommand(commandItem);

            if (commandItem == CommandSave)
            {
                // 保存の場合は同じ行があるかもしれないので、Refreshする。
                if (SaveFromOnCommand())
                {
                    // Runs only when SaveFromOnCommand reports success.
                    TreeTable.ValidateInputRow();
                }
            }
            else if (commandItem == CommandRefresh)
            {
                OnRefresh();
            }
            else if (commandItem == CommandStringSearch)
            {
                OnQuickSearch();
            }
            else if (commandItem == CommandDelete)
            {
                OnAllDelete();
            }
            else if (commandItem == CommandDistributionNone)
            {
                OnUpdateDistributionMode(DistributionMode.None);
            }
            else if (commandItem == CommandAverage)
            {
                OnUpdateDistributionMode(DistributionMode.Average);
            }
            else if (commandItem == CommandSeason)
            {
                OnUpdateDistributionMode(DistributionMode.Season);
            }
            else if (commandItem == CommandFirstBudgetCopy)
            {
                OnBudgetCopy(true);
            }
            else if (commandItem == CommandFinalBudgetCopy)
            {
                OnBudgetCopy(false);
            }
            else if (commandItem == CommandNvToIe)
            {
                OnBudgetAutoCopy(BudgetAutoRefectType.NvToIe);
            }
            else if (commandItem == CommandIeToNv)
            {
                OnBudgetAutoCopy(BudgetAutoRefectType.IeToNv);
            }
            else if (commandItem == CommandBudgetAllCopy)
            {
                OnBudgetAllCopy();
            }
            else if (commandItem == CommandChangeBudgetDate)
            {
                OnChangeBudgetDate();
            }
            else if (commandItem == CommandNotesSetting)
            {
                OnNotesSetting();
            }
            else if (commandItem == CommandNotesCopy)
            {
                OnNotesCopy();
            }
            else if (commandItem == CommandMonthlyBudgetInput)
            {
                OnMonthlyBudgetInput();
            }
            else if (commandItem == CommandDetailsShow)
            {
                // The flag is flipped before OnDetailsShow so that it sees the new state.
                DetailsShow = !DetailsShow;
                OnDetailsShow();
            }
            else if (commandItem == CommandIsDistributionModeChangeByConfirming)
            {
                // Only toggles the flag; no other action is taken here.
                IsDistributionModeChangeByConfirming = !IsDistributionModeChangeByConfirming;
            }
        }

        private bool SaveFromOnCommand()
        {
            // A failed save returns false without touching the table.
            if (!Save())
            {
                return false;
            }

            // After saving, the cell data of the row at the input position is re-read from the
            // open tree data.
            RefreshCellData(TreeTable.GetOpenTreeData(TreeTable.InputRow));
            return true;
        }

        /// <summary>
        /// ファイルメニューの印刷の処理
        /// </summary>
        protected override void OnFilePrint()
        {
            // Without Output permission, printing does nothing and shows nothing.
            if (!Controller.HasPermission(AccPermTypes.Output))
            {
                return;
            }

            Controller.ForBudgetCheckList();
        }

        protected override void OnUpdateCommandUI(TormetoCommandItem commandItem)
        {
            // Base states are set first, and the branches below override them for this form's
            // commands.
            base.OnUpdateCommandUI(commandItem);

            if (commandItem == CommandSave)
            {
                // Holds IsChangedValue: while there are unsaved changes, Save is enabled and its
                // function key is shown in place of Close.
                bool isSaved = IsChangedValue;
                CommandSave.Enabled = isSaved;
                FunctionSave.Visible = isSaved;
                FunctionClose.Visible = !isSaved;
            }
            else if (commandItem == CommandPrint)
            {
                // Printing needs a completed document and is unavailable when the form was
                // launched by the client.
                if (ViewDocument != null && ViewDocument.State == ViewDocumentState.Complete &&
                    !Controller.IsLaunchedByClient)
                {
                    commandItem.Enabled = true;
                    return;
                }
                commandItem.Enabled = false;
            }
            else if (commandItem == CommandStringSearch)
            {
                // Quick search needs only a completed document.
                if (ViewDocument != null && ViewDocument.State == ViewDocumentState.Complete)
                {
                    commandItem.Enabled = true;
                    return;
                }
                commandItem.Enabled = false;
            }
            else if (commandItem == CommandDelete)
            {
                // Delete, distribution, copy, auto-copy, all-copy and date-change commands all
                // share IsEditMenuItemEnable(true).
                commandItem.Enabled = IsEditMenuItemEnable(true);
            }
            else if ((commandItem == CommandDistributionMode) ||
                     (commandItem == CommandDistributionNone) ||
                     (commandItem == CommandAverage) ||
                     (commandItem == CommandSeason))
            {
                commandItem.Enabled = IsEditMenuItemEnable(true);
            }
            else if ((commandItem == CommandBudgetCopy) ||
                     (commandItem == CommandFirstBudgetCopy) ||
                     (commandItem == CommandFinalBudgetCopy))
            {
                commandItem.Enabled = IsEditMenuItemEnable(true);
            }
            else if ((commandItem == CommandBudgetAutoCopy) ||
                     (commandItem == CommandNvToIe) ||
                     (commandItem == CommandIeToNv))
            {
                commandItem.Enabled = IsEditMenuItemEnable(true);
            }
            else if (commandItem == CommandBudgetAllCopy)
            {
                commandItem.Enabled = IsEditMenuItemEnable(true);
            }
            else if (commandItem == CommandChangeBudgetDate)
            {
                commandItem.Enabled = IsEditMenuItemEnable(true);
            }
            else if (commandItem == CommandNotesSetting)
            {
                // Enabled only when exactly one row is selected (Y >= 0, Height 1) whose Tag is a
                // BEBudgetKmk of type Kmk that is not under Internal lock.
                bool isEnabled = false;
                if (TreeTable.SelectedArea.Y >= 0)
                {
                    if (TreeTable.SelectedArea.Height == 1)
                    {
                        var rowData = TreeTable.GetOpenTreeData(TreeTable.SelectedArea.Y);
                        var BEBudgetKmk = rowData.Tag as BEBudgetKmk;
                        if (BEBudgetKmk != null)
                        {
                            if (BEBudgetKmk.DisplayItemType == DisplayItemType.Kmk && BEBudgetKmk.KmkLockType != MasterLockType.Internal)
                            {
                                isEnabled = true;
                            }
                        }
                    }
                }
                commandItem.Enabled = isEnabled;
            }
            else if (commandItem == CommandNotesCopy)
            {
                // Notes copy is the one edit command that passes false to IsEditMenuItemEnable.
                commandItem.Enabled = IsEditMenuItemEnable(false);
            }
            else if (commandItem == CommandMonthlyBudgetInput)
            {
                // Same single-row check as notes setting, except the row must be an InputItem
                // rather than a Kmk row.
                bool isEnabled = false;
                if (TreeTable.SelectedArea.Y >= 0)
                {
                    if (TreeTable.SelectedArea.Height == 1)
                    {
                        var rowData = TreeTable.GetOpenTreeData(TreeTable.SelectedArea.Y);
                        var BEBudgetKmk = rowData.Tag as BEBudgetKmk;
                        if (BEBudgetKmk != null)
                        {
                            if (BEBudgetKmk.InputItem && BEBudgetKmk.KmkLockType != MasterLockType.Internal)
                            {
                                isEnabled = true;
                            }
                        }
                    }
                }
                commandItem.Enabled = isEnabled;
            }
        }

        private void CommandManager_Command(object sender, CommandItemEventArgs e)
        {
            // Forwards the command manager event to the override above.
            OnCommand(e.CommandItem);
        }

        private void CommandManager_UpdateCommandUI(object sender, CommandItemEventArgs e)
        {
            // Forwards the UI-update event so that each command item's state is recalculated by
            // OnUpdateCommandUI.
            OnUpdateCommandUI(e.CommandItem);
        }

        #endregion

        #region データ作成

        /// <summary>
        /// データクリア
        /// </summary>
        private void DataClear()
        {
            // With an empty table nothing happens; otherwise the view is marked changed and the
            // index panel is only cleared, because the argument true stops after ClearNode.
            if (TreeTable.DataRowCount > 0)
            {
                ValueChanged();

                CreatePaperIndexNode(true);
            }
        }

        #endregion

        #region イベント

        private void LabeledCodeSettingMgrBu_Enter(object sender, EventArgs e)
        {
            // フォーカスが移動したときに、表示内容が不一致で且つ対象部門が未入力ではない場合はメッセージを表示する
            if (!IsMismatchDivertMoney())
            {
                return;
            }

            // BeginInvoke defers the message until the Enter event has finished; if
            // ShowMismatchDivertMoneyMessage returns false, focus is sent back to the main view.
            BeginInvoke(new Action(() =>
                                       {
                                           if (!ShowMismatchDivertMoneyMessage())
                                           {
                                               MainTormetoView.Focus();
                                               MainTormetoView.Select();
                                           }
                                       }));
        }

        private void LabeledCodeSettingMgrBu_CodeChanged(object sender, EventArgs e)
        {
            DataClear();
        }

        protected override void MgrBuLabeledCodeSetting_SelectedMgrChanged(object sender, EventArgs e)
        {
            // Shown data is cleared before the base handler runs and before any early return.
            DataClear();

            base.MgrBuLabeledCodeSetting_SelectedMgrChanged(sender, e);

            if (!Controller.IsRevisionAndDivert)
            {
                return;
            }
            // During a refresh the number list is not rebuilt, so the current selection survives.
            if (m_IsRefresh)
            {
                return;
            }

            // SetBudgetNumberDate is passed to MasterCompletedAcion rather than called directly.
            MasterCompletedAcion(SetBudgetNumberDate);
        }

        private void LabeledCodeSettingMgrBu_SelectedBuChanged(object sender, EventArgs e)
        {
            // Same flow as the management-item handler, without a base call.
            DataClear();
            if (!Controller.IsRevisionAndDivert)
            {
                return;
            }
            if (m_IsRefresh)
            {
                return;
            }

            MasterCompletedAcion(SetBudgetNumberDate);
        }

        private void ComboBoxNumber_SelectedIndexChanged(object sender, EventArgs e)
        {
            // フォーカスが移動したときに、表示内容が不一致で且つ対象部門が未入力ではない場合はメッセージを表示する
            if (IsMismatchDivertMoney())
            {
                // 番号が同じであれば
                if (ComboBoxNumber.SelectedIndex == Controller.Condition.BudgetNumber - 1)
                {
                    // Returning to the condition's own number raises no prompt and keeps the shown
                    // data; this path also ends the re-entry caused by the revert below.
                    return;
                }

                if (!ShowMismatchDivertMoneyMessage())
                {
                    // Reverting the selection raises this handler again, and that second call
                    // returns at the same-number check above.
                    ComboBoxNumber.SelectedIndex = Controller.Condition.BudgetNumber - 1;
                    return;
                }
            }

            // Any other change clears the shown data before the date range is recalculated.
            DataClear();

            var beBudgetGetNumberDate = SelectedBudgetGetNumberDate;
            if (beBudgetGetNumberDate == null)
            {
                return;
            }

            //編集可能な入力日付の範囲をセットする
            IntDate inputMinDate;
            IntDate inputMaxDate;

            // 編集可能な入力日付の開始日を設定する
            var prevBeBudgetGetNumberDate = Controller.BEBudgetGetNumberDateList.FindLast(target => target.BudgetNumber < beBudgetGetNumberDate.BudgetNumber && !target.BudgetDateTo.IsEmpty());
            if (prevBeBudgetGetNumberDate != null)
            {
                if (beBudgetGetNumberDate.BudgetDateFrom.IsEmpty())
                {
                    inputMinDate = prevBeBudgetGetNumberDate.BudgetDateTo;
                }
                else if (prevBeBudgetGetNumberDate.BudgetDateTo < beBudgetGetNumberDate.BudgetDateFrom)
                {
                    inputMinDate = prevBeBudgetGetNumberDate.BudgetDateTo;
                }
                else
                {
                    inputMinDate = beBudgetGetNumberDate.BudgetDateFrom;
                }
            }
            else // 若い番号がない場合
            {
                // With no earlier dated number, editing may start at the accounting term start.
                inputMinDate = new IntDate(DateBudget.AccTermFrom);
            }

            // 編集可能な入力日付の終了日を設定する
            var nextBeBudgetGetNumberDate = Controller.BEBudgetGetNumberDateList.Find(target => target.BudgetNumber > beBudgetGetNumberDate.BudgetNumber && !target.BudgetDateTo.IsEmpty());
            if (nextBeBudgetGetNumberDate != null)
            {
                if (beBudgetGetNumberDate.BudgetDateTo.IsEmpty())
                {
                    inputMaxDate = nextBeBudgetGetNumberDate.BudgetDateFrom;
                }
                else if (beBudgetGetNumberDate.BudgetDateTo < nextBeBudgetGetNumberDate.BudgetDateFrom)
                {
                    inputMaxDate = nextBeBudgetGetNumberDate.BudgetDateFrom;
                }
                else
                {
                    inputMaxDate = beBudgetGetNumberDate.BudgetDateTo;
                }
            }
            else // 大きい番号がない場合
            {
                // With no later dated number, editing may run to the accounting term end.
                inputMaxDate = new IntDate(DateBudget.AccTermTo);
            }

            DateBudget.InputMaxDate = DateBudget.AccTermTo;
            DateBudget.InputMinDate = new DateTime(inputMinDate.Year, inputMinDate.Month, inputMinDate.Day);
            // When the neighbours overlap so that the maximum falls before the minimum, the range
            // shrinks to the single minimum day.
            if (inputMaxDate < inputMinDate)
            {
                DateBudget.InputMaxDate = new DateTime(inputMinDate.Year, inputMinDate.Month, inputMinDate.Day);
            }
            else
            {
                DateBudget.InputMaxDate = new DateTime(inputMaxDate.Year, inputMaxDate.Month, inputMaxDate.Day);
            }

            // An entry without an end date is a number with no saved date, so the date stays
            // editable once a management item, and a department when UseBu, are chosen.
            if (beBudgetGetNumberDate.BudgetDateTo.IsEmpty())
            {
                var mgr = MgrBuLabeledCodeSetting.SelectedMgr;
                var bu = MgrBuLabeledCodeSetting.SelectedBu;
                if ((mgr == null) || (Controller.UseBu && (bu == null)))
                {
                    DateBudget.Enabled = false;
                }
                else
                {
                    DateBudget.Enabled = true;
                }

                if (m_IsRefresh)
                {
                    // During a refresh a date already inside the new range is kept; otherwise it
                    // is reset to the range start.
                    if ((new IntDate(DateBudget.InputMinDate) <= DateBudget.IntDate) &&
                        (DateBudget.IntDate <= new IntDate(DateBudget.InputMaxDate)))
                    {
                        return;
                    }
                }
                DateBudget.IntDate = new IntDate(DateBudget.InputMinDate);
            }
            else
            {
                // A number that already has dates is locked to its end date.
                DateBudget.Enabled = false;
                DateBudget.IntDate = beBudgetGetNumberDate.BudgetDateTo;
            }
        }

        private void TabControl_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Adding TreeTable to the selected page's controls moves it off its former parent, so
            // one table serves both tabs.
            MainTabControl.TabPages[MainTabControl.SelectedIndex].Controls.Add(TreeTable);
            TreeTable.Dock = DockStyle.Fill;
            InitializeMainView();
            if (ViewDocument != null && ViewDocument.State == ViewDocumentState.Complete)
            {
                TreeTable.TreeItems.Clear();
                // The IE flag set from the selected tab decides which item list
                // CreateDisplayTreeData shows.
                ViewDocument.IsIeBudgetKmk = (MainTabControl.SelectedTab == TabPageIE);
                TreeTable.TreeItems.AddRange(ViewDocument.CreateDisplayTreeData().ToArray());
                TreeTable.Focus();
                TreeTable.Select();
            }
        }
        #endregion
        #region 索引

        #region プロパティ
        /// <summary>
        /// サイドバーを固定して表示するかしないか
        /// </summary>
        public bool IsFixedSideBar
        {
            get
            {
                // Passes straight through to the index panel.
                return PaperIndexPanel.IsFixedSideBar;
            }
            set
            {
                PaperIndexPanel.IsFixedSideBar = value;
            }
        }

        public int SplitterDistance
        {
            get
            {
                // Passes straight through to the index panel's splitter.
                return PaperIndexPanel.SplitterDistance;
            }
            set
            {
                PaperIndexPanel.SplitterDistance = value;
            }
        }
        #endregion

        #region 初期処理
        /// <summary>
        /// 索引の作成
        /// </summary>
        private void InitializePaperIndex()
        {
            //索引の作成
            CreatePaperIndexNode(true);
        }
        #endregion

        #region 索引部分のイベント
        private void PaperIndexPanel_PaperIndexDecided(object sender, Acc.UIParts.TreePanel.AccPaperIndexArgs e)
        {
            // PaperIndex is the tab index; tab heading nodes carry RowIndex -1 and only switch
            // tabs.
            MainTabControl.SelectedIndex = e.PaperIndexInformation.PaperIndex;
            if (0 <= e.PaperIndexInformation.RowIndex)
            {
                // Painting is suspended while the table scrolls and the frame moves, and it is
                // resumed with a repaint afterwards.
                TreeTable.SuspendPaint();

                TreeTable.ScrollVertical(true, ScrollChangeType.BigDecrement);
                TreeTable.EnsureColumnVisible(new Point(0, e.PaperIndexInformation.RowIndex));
                // Places the input frame in column 0 of the chosen row.
                TreeTable.InputFrame = new Point(0, e.PaperIndexInformation.RowIndex);

                TreeTable.ResumePaint(true);
            }
        }
        #endregion

        #region その他処理
        /// <summary>
        /// 表の索引を作成
        /// </summary>
        /// <param name="isInitialize">索引をクリアするだけか</param>
        private void CreatePaperIndexNode(bool isInitialize)
        {
            // The panel is always cleared first; with isInitialize true nothing else is added.
            PaperIndexPanel.ClearNode();

            if (isInitialize)
            {
                return;
            }

            for (int cnt = 0; cnt < MainTabControl.TabCount; cnt++)
            {
                // Each tab gets a heading node with row -1, followed by its item nodes.
                PaperIndexPanel.AddNode(cnt, -1, IndentCount.None, MainTabControl.TabPages[cnt].Text);

                if (MainTabControl.TabPages[cnt] == TabPageNV)
                {
                    // The NV tab takes NvBudgetKmkList, and every other tab takes IeBudgetKmkList.
                    AddPaperIndexNode(cnt, ViewDocument.BudgetReport.NvBudgetKmkList);
                }
                else
                {
                    AddPaperIndexNode(cnt, ViewDocument.BudgetReport.IeBudgetKmkList);
                }
            }
        }

        /// <summary>
        /// 索引ノードの作成
        /// </summary>
        private void AddPaperIndexNode(int paperIndex, List<BEBudgetKmk> beBudgetKmkList)
        {
            // A null list adds no nodes, leaving only the tab heading.
            if (beBudgetKmkList == null)
            {
                return;
            }

            var paperIndexInformationList = new List<UIParts.TreePanel.AccPaperIndexInformation>();
            // Starting at -1 and incrementing first gives each item its 0-based list position,
            // skipped items included, so later nodes keep correct row numbers.
            int rowIndex = -1;

            bool mismatchKmk = false;
            beBudgetKmkList.ForEach(target =>
            {
                rowIndex++;

                // １，２番目のインデントの物の他は無視
                if (target.IndentCount != IndentCount.None && target.IndentCount != IndentCount.Indent1)
                {
                    return;
                }

                // 検索科目・継続項目
                if (target.DisplayItemType == DisplayItemType.SearchKmk
                    || target.DisplayItemType == DisplayItemType.ContinueMoney)
                {
                    // 対象外の科目は除く
                    if (target.IsMismatchKmk)
                    {
                        return;
                    }
                    // Search items and continuing-money items get a node unless they are
                    // mismatched; under an Internal lock the name is replaced by FormalNameLength
                    // asterisks.
                    paperIndexInformationList.Add(new UIParts.TreePanel.AccPaperIndexInformation
                        {
                            PaperIndex = paperIndex,
                            RowIndex = rowIndex,
                            Indent = target.IndentCount,
                            TextWithoutIndent = target.KmkLockType == MasterLockType.Internal ? new string('*', BEKmk.FormalNameLength) : target.ItemNamePrefix + target.ItemName
                        });
                }
                // 科目
                else if (target.DisplayItemType == DisplayItemType.Kmk)
                {
                    // Kmk items at Indent1 are skipped, so only top-level Kmk items get nodes.
                    if (target.IndentCount == IndentCount.Indent1)
                    {
                        return;
                    }

                    if (target.IsMismatchKmk)
                    {
                        // Only the first mismatched Kmk in this list gets a node with the fixed
                        // out-of-layout label; mismatchKmk is local to this call, so each tab can
                        // have one.
                        if (!mismatchKmk)
                        {
                            paperIndexInformationList.Add(new UIParts.TreePanel.AccPaperIndexInformation
                            {
                                PaperIndex = paperIndex,
                                RowIndex = rowIndex,
                                Indent = target.IndentCount,
                                TextWithoutIndent = PaperIndexNodeText_出力レイアウト対象外
                            });
                            mismatchKmk = true;
                        }
                        return;
                    }

                    // The text of a normal Kmk node is its prefix, the formal name and the item
                    // name, or asterisks under an Internal lock.
                    paperIndexInformationList.Add(new UIParts.TreePanel.AccPaperIndexInformation
                        {
                            PaperIndex = paperIndex,
                            RowIndex = rowIndex,
                            Indent = target.IndentCount,
                            TextWithoutIndent = target.KmkLockType == MasterLockType.Internal ? new string('*', BEKmk.FormalNameLength) : target.ItemNamePrefix + target.Kmk.FormalName + target.ItemName
                        });
                }
            });
            // All nodes for the list are added to the panel in one call after the scan.
            PaperIndexPanel.AddRangeNode(paperIndexInformationList);
        }

        /// <summary>
        /// 指定した行の索引を選択状態にして表示
        /// </summary>
        private void UpdatePaperSelected(int rowIndex)
        {
            // Highlights the node for this row within the currently selected tab.
            PaperIndexPanel.UpdatePaperSelected(MainTabControl.SelectedIndex, rowIndex);
        }

        #endregion

        #endregion


        protected override void Dispose(bool disposing)
        {
            // Designer components are disposed only on explicit disposal; the base Dispose runs in
            // every case.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
