/*
 * These MainForm members drive the budget entry screen's hint texts, redisplay, text search and
 * bulk budget operations. The header and footer hints read the row at a given index through
 * TreeTable.GetOpenTreeData and use the BEBudgetKmk held in its Tag. OnRefresh reloads the entity,
 * checks the management/business selection against the reloaded lists, and rebuilds the tree only
 * if it held rows before. Each bulk operation asks the user first, shows a wait cursor and calls
 * one Controller method. On success it clears the data and calls OnEditTotal, leaving the cursor
 * as is. On failure or an exception, the finally block restores the previous cursor.
 */
namespace TORMETO.Acc.Client.Journal.N910
{
    using TORMETO.Acc.BusinessEntity;
    using TORMETO.Acc.ClientProxy;
    using TORMETO.Acc.ClTools;
    using TORMETO.Acc.UIParts.Code.Editing;
    using TORMETO.Acc.UIParts.CondSetting;
    using TORMETO.Acc.UIParts.Date;
    using TORMETO.Acc.UIParts.Label;
    using TORMETO.Acc.UIParts.Misc;
    using TORMETO.Acc.UIParts.Number.Editing;
    using TORMETO.Acc.UIParts.Source.InsatsuAct;
    using TORMETO.Acc.UIParts.Source.MoneyEdit;
    using TORMETO.Acc.UIParts.Text.NoteEdit;
    using TORMETO.Acc.UIParts.TreeTable;
    using TORMETO.BaseFramework;
    using TORMETO.BusinessComponent;
    using TORMETO.Controls;
    using TORMETO.UITools;
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Windows.Forms;
    using System.Runtime.CompilerServices;
    using System.Diagnostics.CodeAnalysis;
    using TORMETO.Acc.UIParts.TreeTable.SendKeys;
    using TORMETO.Acc.ClCommon;
    
    public partial class MainForm : ReportOutputMainFormBase
    {
        #region メソッド


        #region ヘッダー部分のヒント表示

        #region SetHeaderTextKmkInputLock ロックメッセージ表示
        /// <summary>
        /// ロックメッセージ表示
        /// </summary>
        private void SetHeaderTextKmkInputLock(int rowIndex)
        {
            // Reasons are looked up only while the label is in the EditModeLocked state. The
            // checks run in a fixed priority order: management group, business group, management
            // lock, business lock, approval lock, the row's subject lock, then the messages for
            // rows with no specific selection. Every branch returns, so the first match is the
            // text that is shown.
            if (this.HeaderLabel.State != TORMETO.Acc.UIParts.Label.LabelStateType.EditModeLocked)
            {
                this.HeaderLabel.LeftText = string.Empty;
                return;
            }

            // An id of 0 or less means no group is selected, so the group list is skipped. A group
            // counts as locked only if ConditionData lists it with the Reference lock type.
            if (0 < this.ViewDocument.BudgetReport.MgrGroupId)
            {
                if (((AccOutputControllerBase)this.Controller).ConditionData.MgrGroupList.Exists(target => target.Id == this.ViewDocument.BudgetReport.MgrGroupId
                    && target.BuLockType == MasterLockType.Reference))
                {
                    this.HeaderLabel.LeftText = string.Format(InputLockMessage, "管理グループ");
                    return;
                }
            }

            if (0 < this.ViewDocument.BudgetReport.BuGroupId)
            {
                if (((AccOutputControllerBase)this.Controller).ConditionData.BuGroupList.Exists(target => target.Id == this.ViewDocument.BudgetReport.BuGroupId
                    && target.BuLockType == MasterLockType.Reference))
                {
                    this.HeaderLabel.LeftText = string.Format(InputLockMessage, TermTool.事業グループ);
                    return;
                }
            }

            if (this.ViewDocument.BudgetReport.MgrLockType == MasterLockType.Reference)
            {
                // The term used in the message depends on BuManageMode: NotManage uses the 会計区分
                // term, and any other mode uses the 事業 term. An MgrId of 0 selects
                // ExistValidInputLockMessage; a specific id selects InputLockMessage.
                string masterName = ((AccOutputControllerBase)this.Controller).ConditionData.Comp.BuManageMode == BuManageMode.NotManage ? TermTool.会計区分 : TermTool.事業;

                if (this.ViewDocument.BudgetReport.MgrId == 0)
                {
                    this.HeaderLabel.LeftText = string.Format(ExistValidInputLockMessage, masterName);
                }
                else
                {
                    this.HeaderLabel.LeftText = string.Format(InputLockMessage, masterName);
                }

                return;
            }

            // In NotManage mode the ExistValid message is always used, whatever BuId holds.
            // Otherwise BuId decides the message the same way MgrId does above.
            if (this.ViewDocument.BudgetReport.BuLockType == MasterLockType.Reference)
            {
                if (((AccOutputControllerBase)this.Controller).ConditionData.Comp.BuManageMode == BuManageMode.NotManage)
                {
                    this.HeaderLabel.LeftText = string.Format(ExistValidInputLockMessage, TermTool.会計区分);
                }
                else
                {
                    if (this.ViewDocument.BudgetReport.BuId == 0)
                    {
                        this.HeaderLabel.LeftText = string.Format(ExistValidInputLockMessage, TermTool.事業);
                    }
                    else
                    {
                        this.HeaderLabel.LeftText = string.Format(InputLockMessage, TermTool.事業);
                    }
                }

                
                return;
            }

            // The approval lock is checked only after every master lock, so a master lock message
            // takes precedence over ApprovalLockMessage.
            if (this.Controller.IsApprovalLock)
            {
                this.HeaderLabel.LeftText = ApprovalLockMessage;
                return;
            }

            //科目行の場合のみ、ロックメッセージの出力チェックを行う
            AccTreeData row = this.TreeTable.GetOpenTreeData(rowIndex);
            // A missing row, or a row whose Tag is not a BEBudgetKmk, clears the text instead of
            // reporting a lock.
            if (row == null)
            {
                this.HeaderLabel.LeftText = string.Empty;
                return;
            }

            BEBudgetKmk budgetKmk = row.Tag as BEBudgetKmk;
            if (budgetKmk == null)
            {
                this.HeaderLabel.LeftText = string.Empty;
                return;
            }

            // Only rows of the Kmk display item type report their own subject lock; other row
            // types go on to the selection checks below.
            if (budgetKmk.DisplayItemType == DisplayItemType.Kmk && budgetKmk.KmkLockType == MasterLockType.Reference)
            {
                this.HeaderLabel.LeftText = string.Format(InputLockMessage, "科目");
                return;
            }

            // When no specific management entry is chosen (MgrId 0), the message names the
            // management group if one is set, and otherwise the 会計区分 term.
            if (this.ViewDocument.BudgetReport.MgrId == 0)
            {
                if (0 < this.ViewDocument.BudgetReport.MgrGroupId)
                {
                    this.HeaderLabel.LeftText = string.Format(MgrBuGroupCalcMessage, "管理グループ");
                    return;
                }

                this.HeaderLabel.LeftText = string.Format(NotMgrBuCalcMessage, TermTool.会計区分);
                return;
            }

            // BuId 0 produces a message only when business units are managed. In NotManage mode
            // the method falls through and clears the text.
            if (this.ViewDocument.BudgetReport.BuId == 0)
            {
                if (((AccOutputControllerBase)this.Controller).ConditionData.Comp.BuManageMode != BuManageMode.NotManage)
                {
                    if (0 < this.ViewDocument.BudgetReport.BuGroupId)
                    {
                        this.HeaderLabel.LeftText = string.Format(MgrBuGroupCalcMessage, TermTool.事業グループ);
                        return;
                    }

                    this.HeaderLabel.LeftText = string.Format(NotMgrBuCalcMessage, TermTool.事業);
                    return;
                }
            }

            // The label is locked, but none of the rules above matched, so no hint is shown.
            this.HeaderLabel.LeftText = string.Empty;
        }
        #endregion

        #region フッターのヒント表示制御
        /// <summary>
        /// The name hint for the given row is written first, then the money cells, which depend
        /// only on the report and the selected tab.
        /// </summary>
        private void SetFooterText(int rowIndex)
        {
            this.SetFooterTextPreName(rowIndex);

            this.SetFooterMoney();

            return;
        }

        /// <summary>
        /// Writes the row's BEBudgetKmk.PreName into the footer CellName cell. Any row without such
        /// a Tag gets an empty string, so a stale name is never left behind.
        /// </summary>
        private void SetFooterTextPreName(int rowIndex)
        {
            AccTreeData row = this.TreeTable.GetOpenTreeData(rowIndex);
            if (row == null)
            {
                this.TreeTable.SetFootCellValue("CellName", string.Empty);

                return;
            }

            BEBudgetKmk budgetKmk = row.Tag as BEBudgetKmk;
            if (budgetKmk == null)
            {
                this.TreeTable.SetFootCellValue("CellName", string.Empty);

                return;
            }

            this.TreeTable.SetFootCellValue("CellName", budgetKmk.PreName);
        }

        /// <summary>
        /// The footer money cells are written only for program N930 while the TabPageIE tab is
        /// selected. In every other case they are left untouched.
        /// </summary>
        private void SetFooterMoney()
        {
            if (this.ViewDocument == null || this.ViewDocument.BudgetReport == null)
            {
                return;
            }

            if (this.Controller.ClientInfo.ProgramId == "N930" && this.MainTabControl.SelectedTab == this.TabPageIE)
            {
                // Both amounts are rounded to the display unit before they are subtracted, so the
                // total is the difference of the rounded values. For example, if rounding leaves
                // income 1,500 and expenses 400, the footer shows 1,500, 400 and 1,100.
                decimal income = MoneyTool.RoundOffUnit(this.ViewDocument.BudgetReport.IncomeDivertMoney, this.ViewDocument.MonetaryUnitType);
                decimal expenses = MoneyTool.RoundOffUnit(this.ViewDocument.BudgetReport.ExpensesDivertMoney, this.ViewDocument.MonetaryUnitType);
                decimal total = income - expenses;

                this.TreeTable.SetFootCellValue("CellBeforeMoney", income);
                this.TreeTable.SetFootCellValue("CellMoney", expenses);
                this.TreeTable.SetFootCellValue("CellAfterMoney", total);
            }
        }
        #endregion
        #endregion

        #region 画面操作

        #region OnRefresh 表示更新
        /// <summary>
        /// 表示更新
        /// </summary>
        private void OnRefresh()
        {
            //編集状態を解除
            this.Controller.EndModify();

            // This records whether rows were shown before the clear. That decides at the end
            // whether the tree is rebuilt through OnEditTotal or the cursor is just reset.
            bool modified = this.TreeTable.TreeItems.Count > 0;
            this.TreeTable.TreeItems.Clear();
            this.Cursor = Cursors.WaitCursor;

            // The setting control is checked and bound with OutConvert before the reload. The mgr
            // selected at this point is kept as the fallback for the business checks further down.
            this.MgrBuLabeledCodeSetting.CheckItem(false);
            this.MgrBuLabeledCodeSetting.BindData(DataBindingDirection.OutConvert);
            BEMgr mgr = this.MgrBuLabeledCodeSetting.SelectedMgr;

            // A clone of the management/business condition is taken before RefreshEntity. The
            // later comparison then sees the selection as it was, not the refreshed object.
            MgrBuCondition oldMgrBu = ((BEAccCondition)((AccOutputControllerBase)this.Controller).Condition).MgrBu.Clone();

            // After the reload, the condition's id is checked against the freshly loaded lists
            // that match its Type.
            this.Controller.RefreshEntity();

            this.Controller.GetLabelAndInTranName();

            // A Mgr id is validated only when it is above 0; a missing one resets to Mgr 0. A
            // MgrGroup id not found in MgrGroupList also resets to Mgr 0.
            if (((BEAccCondition)((AccOutputControllerBase)this.Controller).Condition).MgrBu.Type == MgrBuConditionType.Mgr)
            {
                if (0 < ((BEAccCondition)((AccOutputControllerBase)this.Controller).Condition).MgrBu.Id)
                {
                    if (((AccOutputControllerBase)this.Controller).ConditionData.MgrList.Exists(target => target.Id == ((BEAccCondition)((AccOutputControllerBase)this.Controller).Condition).MgrBu.Id) == false)
                    {
                        ((BEAccCondition)((AccOutputControllerBase)this.Controller).Condition).MgrBu.Id = 0;
                        ((BEAccCondition)((AccOutputControllerBase)this.Controller).Condition).MgrBu.Type = MgrBuConditionType.Mgr;
                    }
                }
            }
            else if (((BEAccCondition)((AccOutputControllerBase)this.Controller).Condition).MgrBu.Type == MgrBuConditionType.MgrGroup)
            {
                if (((AccOutputControllerBase)this.Controller).ConditionData.MgrGroupList.Exists(target => target.Id == ((BEAccCondition)((AccOutputControllerBase)this.Controller).Condition).MgrBu.Id) == false)
                {
                    ((BEAccCondition)((AccOutputControllerBase)this.Controller).Condition).MgrBu.Id = 0;
                    ((BEAccCondition)((AccOutputControllerBase)this.Controller).Condition).MgrBu.Type = MgrBuConditionType.Mgr;
                }
            }
            else if (((BEAccCondition)((AccOutputControllerBase)this.Controller).Condition).MgrBu.Type == MgrBuConditionType.BuGroup)
            {
                // A removed business group falls back to the mgr captured before the reload, if
                // MgrList still has it, and otherwise to Mgr 0. For example, with BuGroup 12 gone
                // and mgr 3 still listed, the condition becomes Mgr 3.
                if (((AccOutputControllerBase)this.Controller).ConditionData.BuGroupList.Exists(target => target.Id == ((BEAccCondition)((AccOutputControllerBase)this.Controller).Condition).MgrBu.Id) == false)
                {
                    if (((AccOutputControllerBase)this.Controller).ConditionData.MgrList.Exists(target => target.Id == mgr.Id) == false)
                    {
                        ((BEAccCondition)((AccOutputControllerBase)this.Controller).Condition).MgrBu.Id = 0;
                        ((BEAccCondition)((AccOutputControllerBase)this.Controller).Condition).MgrBu.Type = MgrBuConditionType.Mgr;
                    }
                    else
                    {
                        ((BEAccCondition)((AccOutputControllerBase)this.Controller).Condition).MgrBu.Id = mgr.Id;
                        ((BEAccCondition)((AccOutputControllerBase)this.Controller).Condition).MgrBu.Type = MgrBuConditionType.Mgr;
                    }
                }
            }
            else if (((BEAccCondition)((AccOutputControllerBase)this.Controller).Condition).MgrBu.Type == MgrBuConditionType.Bu)
            {
                // Same fallback as for business groups: a business unit missing from BuList is
                // replaced by the earlier mgr when it still exists, and otherwise by Mgr 0.
                if (((AccOutputControllerBase)this.Controller).ConditionData.BuList.Exists(target => target.Id == ((BEAccCondition)((AccOutputControllerBase)this.Controller).Condition).MgrBu.Id) == false)
                {
                    if (((AccOutputControllerBase)this.Controller).ConditionData.MgrList.Exists(target => target.Id == mgr.Id) == false)
                    {
                        ((BEAccCondition)((AccOutputControllerBase)this.Controller).Condition).MgrBu.Id = 0;
                        ((BEAccCondition)((AccOutputControllerBase)this.Controller).Condition).MgrBu.Type = MgrBuConditionType.Mgr;
                    }
                    else
                    {
                        ((BEAccCondition)((AccOutputControllerBase)this.Controller).Condition).MgrBu.Id = mgr.Id;
                        ((BEAccCondition)((AccOutputControllerBase)this.Controller).Condition).MgrBu.Type = MgrBuConditionType.Mgr;
                    }
                }
            }

            // m_IsRefresh is true only while the corrected condition is bound back into the
            // control and the number data is reloaded. It is set back to false right after.
            this.m_IsRefresh = true;
            this.MgrBuLabeledCodeSetting.BindData(DataBindingDirection.InConvert);

            this.SetSelectedDataMgrBuCodeSetting();

            // Budget number dates are handled only in revision-and-divert mode. If the selection
            // is unchanged, the dates are reloaded in place; otherwise SetBudgetNumberDate
            // rebuilds them.
            if (this.Controller.IsRevisionAndDivert)
            {
                if (oldMgrBu.Type == ((BEAccCondition)((AccOutputControllerBase)this.Controller).Condition).MgrBu.Type
                    && oldMgrBu.Id == ((BEAccCondition)((AccOutputControllerBase)this.Controller).Condition).MgrBu.Id)
                {
                    this.Controller.GetBudgetNumberDate();

                    // The selected index is saved before Items.Clear resets it, and it is restored
                    // by position, not by value. Each item wraps a number date together with the
                    // company's KoyomiMode.
                    int selectedIndex = this.ComboBoxNumber.SelectedIndex;
                    this.ComboBoxNumber.Items.Clear();
                    this.Controller.BEBudgetGetNumberDateList.ForEach(target => this.ComboBoxNumber.Items.Add(new BudgetGetNumberDateInfo
                    {
                        BudgetGetNumberDate = target,
                        KoyomiMode = ((AccOutputControllerBase)this.Controller).ConditionData.Comp.KoyomiMode
                    }));
                    this.ComboBoxNumber.SelectedIndex = selectedIndex;
                }
                else
                {
                    this.SetBudgetNumberDate();
                }
            }

            this.m_IsRefresh = false;

            // OnEditTotal runs only if the tree held rows before the refresh. Otherwise the wait
            // cursor is simply replaced by the default one.
            if (modified)
            {
                this.OnEditTotal();
            }
            else
            {
                this.Cursor = Cursors.Default;
            }

        }
        #endregion

        #region OnQuickSearch 検索
        private void OnQuickSearch()
        {
            using (TextSearchDialog dialog = new TextSearchDialog())
            {
                // The search context starts at the current input row (InputFrame.Y). It lists the
                // cells whose formatted text is searched.
                TextSearchContext context = new TextSearchContext(this.TreeTable.InputFrame.Y);
                context.Cells.Add(new TormetoCell("CellName", CellType.Free));
                context.Cells.Add(new TormetoCell("CellCode", CellType.Free));
                context.Cells.Add(new TormetoCell("CellDistributionType", CellType.Text));
                context.Cells.Add(new TormetoCell("CellNotes", CellType.Free));
                context.Cells.Add(new TormetoCell("CellMoney", CellType.Number));
                // The before and after money columns are searched only for programs other than
                // N910.
                if (this.Controller.ClientInfo.ProgramId != "N910")
                {
                    context.Cells.Add(new TormetoCell("CellBeforeMoney", CellType.Number));
                    context.Cells.Add(new TormetoCell("CellAfterMoney", CellType.Number));
                }
                dialog.SearchState = context;
                // The handler is attached only while the modal dialog is open, and detached once
                // ShowDialog returns. The using block then disposes the dialog.
                dialog.ClickSearchButton += new EventHandler(this.TextSearchDialog_ClickSearchButton);
                dialog.ShowDialog(this);
                dialog.ClickSearchButton -= new EventHandler(this.TextSearchDialog_ClickSearchButton);
            }
        }

        /// <summary>
        /// Each click continues from the context's RowIndex. When ContainCurrent is false, that row
        /// is skipped by moving one step in the search direction, so repeated clicks advance past
        /// the last hit.
        /// </summary>
        private void TextSearchDialog_ClickSearchButton(object sender, EventArgs e)
        {
            TextSearchDialog dialog = (TextSearchDialog)sender;
            TextSearchContext c = (TextSearchContext)dialog.SearchState;
            int start = c.RowIndex;

            // Both options are ordinal, so matching is culture-insensitive. Only the case
            // sensitivity follows the dialog.
            StringComparison comparison = (dialog.IgnoreCase == true) ? StringComparison.OrdinalIgnoreCase : StringComparison.Ordinal;
            dialog.StatusMessage = string.Empty;

            if (dialog.Direction == TextSearchDirection.Down)
            {
                if (c.ContainCurrent == false)
                {
                    start++;
                }

                // On a hit, the input frame moves to column 0 of that row, and the context
                // remembers the row with ContainCurrent false. For example, with rows 0–9, a
                // current row of 4 and a match in row 7, the next click starts at row 8.
                while (start < this.TreeTable.DataRowCount)
                {
                    if (TextSearch(start, dialog.SearchText, comparison, c.Cells))
                    {
                        this.TreeTable.InputFrame = new Point(0, start);
                        c.RowIndex = start;
                        c.ContainCurrent = false;
                        return;
                    }

                    start++;
                }
                // With no match below, the search wraps: RowIndex becomes 0 with ContainCurrent
                // true, so the next click also tests row 0. The dialog's standard status message
                // is shown.
                c.RowIndex = 0;
                c.ContainCurrent = true;
                dialog.SetStandardStatusMessage();
            }
            else
            {
                if (c.ContainCurrent == false)
                {
                    start--;
                }

                while (start >= 0)
                {
                    if (TextSearch(start, dialog.SearchText, comparison, c.Cells))
                    {
                        this.TreeTable.InputFrame = new Point(0, start);
                        c.RowIndex = start;
                        c.ContainCurrent = false;
                        return;
                    }

                    start--;
                }
                // Searching upward wraps the other way: the next click starts at the last data
                // row, and that row is included.
                c.RowIndex = this.TreeTable.DataRowCount - 1;
                c.ContainCurrent = true;
                dialog.SetStandardStatusMessage();
            }
        }

        /// <summary>
        /// Returns true at the first listed cell whose formatted string contains the search text.
        /// An empty search text matches every row, because IndexOf returns 0 for an empty string.
        /// </summary>
        private bool TextSearch(int rowIndex, string searchText, StringComparison comparison, List<TormetoCell> cells)
        {
            foreach (TormetoCell cell in cells)
            {
                string text = TreeTable.GetFormatCellString(rowIndex, cell.Name);

                if (0 <= text.IndexOf(searchText, comparison))
                {
                    return true;
                }
            }
            return false;
        }
        #endregion

        #region OnAllDelete 予算まとめて削除
        /// <summary>
        /// 予算まとめて削除
        /// </summary>
        private void OnAllDelete()
        {
            // The header's money caption, with whitespace removed by SpaceRegex, fills both
            // placeholders of the confirmation text. Cancel, the default button, aborts.
            string money = SpaceRegex.Replace(TreeTable.HeadColumns["ColumnMoney"].Cells[0].CellStyle.FixText, string.Empty);
            DialogResult r = new TormetoMessageBox(this)
            {
                Text = string.Format(MessageAllDelete.AllDeleteStart, money, money),
                Caption = this.Controller.ClientInfo.Caption,
                Icon = MessageBoxIcon.Question,
                Buttons = MessageBoxButtons.YesNoCancel,
                DefaultButton = MessageBoxDefaultButton.Button3
            }.Show();

            if (r == DialogResult.Cancel)
            {
                return;
            }

            //消去対象区分
            BudgetEraseType eraseType;
            // Yes erases everything (All) and No erases only the budget amounts (BudgetOnly). The
            // selected tab decides the syomi/syushi kind: TabPageIE means Syushi and any other tab
            // means Syomi.
            if(r==DialogResult.Yes)
            {
                eraseType = BudgetEraseType.All;
            }else{
                eraseType = BudgetEraseType.BudgetOnly;
            }
            //初期指定区分
            BudgetSyomiSyushiType syomiSyushi;
            if (this.MainTabControl.SelectedTab == this.TabPageIE)
            {
                syomiSyushi = BudgetSyomiSyushiType.Syushi;
            }
            else
            {
                syomiSyushi = BudgetSyomiSyushiType.Syomi;
            }

            Cursor c = this.Cursor;
            this.Cursor = Cursors.WaitCursor;

            bool successful = false;

            try
            {
                // When no target budget header remains after the delete, the view is cleared and
                // the method returns with successful still false. The finally block therefore
                // restores the saved cursor. In revision-and-divert mode, the budget number is
                // updated first and the date field is enabled again.
                if (this.Controller.DeleteBudget(eraseType, syomiSyushi))
                {
                    //作成データが0件の場合
                    if (this.Controller.GetTargetBudgetHeaderCount() == 0)
                    {
                        //表示をクリア
                        this.ClearView(false);

                        if (this.Controller.IsRevisionAndDivert)
                        {
                            this.UpdateBudgetNumber();
                            this.DateBudget.Enabled = true;
                        }

                        this.FocusFirst();
                        return;
                    }
                    else
                    {
                        //表示をクリアして再表示する
                        this.ClearData();
                        // When headers remain, the data is cleared and rebuilt. The wait cursor is
                        // left in place because successful is set.
                        this.OnEditTotal();
                    }

                    successful = true;
                }
            }
            finally
            {
                if (!successful)
                {
                    this.Cursor = c;
                }
            }
        }
        #endregion

        #region OnUpdateDistributionMode 予算配分方法一括切替
        private void OnUpdateDistributionMode(DistributionMode distributionMode)
        {

            // A No answer to the confirmation leaves everything unchanged. If the controller
            // update returns false, the previous cursor is restored.
            if (TormetoMessageBox.ShowQuestion(this, MessageUpdateDistributionMode.UpdateDistributionModeStart, this.Controller.ClientInfo.Caption) == false)
            {
                return;
            }

            Cursor c = this.Cursor;
            this.Cursor = Cursors.WaitCursor;

            bool successful = false;

            try
            {
                if (this.Controller.UpdateDistributionMode(distributionMode))
                {
                    //表示をクリアして再表示する
                    this.ClearData();
                    this.OnEditTotal();

                    successful = true;
                }
            }
            finally
            {
                if (!successful)
                {
                    this.Cursor = c;
                }
            }
        }
        #endregion

        #region OnBudgetCopy 予算書配賦複写
        /// <summary>
        /// 予算書配賦複写
        /// </summary>
        /// <param name="firstCopy">初回比複写の場合true 最終回比複写の場合False</param>
        private void OnBudgetCopy(bool firstCopy)
        {
            BudgetCopySource copySource;

            bool copyDistribution;
            bool copyItemize;
            bool copyNotes;

            using (CopyBudgetDialog dialog = new CopyBudgetDialog(firstCopy))
            {
                // First-time and final copies keep separate remembered options. The dialog opens
                // with the choices last confirmed for the same copy kind.
                dialog.Distribution = firstCopy ? this.FirstCopyDistribution : this.FinalCopyDistribution;
                dialog.Itemize = firstCopy ? this.FirstCopyItemize : this.FinalCopyItemize;
                dialog.Notes = firstCopy ? this.FirstCopyNotes : this.FinalCopyNotes;

                if (dialog.ShowDialog(this) != DialogResult.OK)
                {
                    return;
                }

                // The options are stored back only after OK, so a cancelled dialog keeps the
                // previous defaults.
                if (firstCopy)
                {
                    this.FirstCopyDistribution = dialog.Distribution;
                    this.FirstCopyItemize = dialog.Itemize;
                    this.FirstCopyNotes = dialog.Notes;
                    copySource = BudgetCopySource.FistCopy;
                }
                else
                {
                    this.FinalCopyDistribution = dialog.Distribution;
                    this.FinalCopyItemize = dialog.Itemize;
                    this.FinalCopyNotes = dialog.Notes;
                    copySource = BudgetCopySource.Final;
                }

                // The choices are copied to locals inside the using block, because the dialog is
                // disposed before the controller is called.
                copyDistribution = dialog.Distribution;
                copyItemize = dialog.Itemize;
                copyNotes = dialog.Notes;


            }

            Cursor c = this.Cursor;
            this.Cursor = Cursors.WaitCursor;

            bool successful = false;

            try
            {
                // The copy source and the three option flags go to the controller in one call. A
                // false result leaves the display as it was and restores the cursor.
                if (this.Controller.BudgetCopy(copySource, copyDistribution, copyItemize, copyNotes))
                {
                    //表示をクリアして再表示する
                    this.ClearData();
                    this.OnEditTotal();

                    successful = true;
                }
            }
            finally
            {
                if (!successful)
                {
                    this.Cursor = c;
                }
            }
        }
        #endregion

        #region OnBudgetAutoCopy 予算書正収入支出科目読替
        /// <summary>
        ///  予算書正収入支出科目読替
        /// </summary>
        /// <param name="budgetAutoRefectType">自動反映種別</param>
        private void OnBudgetAutoCopy(BudgetAutoRefectType budgetAutoRefectType)
        {
            // The reflect way stays Uniform unless the syushi-to-syomi branch picks PrevBalance.
            // Any type other than SyomiToSyushi takes the else branch.
            bool syomiSyushiRefectNonCorrespond;
            BudgetRefectWay budgetRefectWay = BudgetRefectWay.Uniform;

            if (budgetAutoRefectType == BudgetAutoRefectType.SyomiToSyushi)
            {
                if (!TormetoMessageBox.ShowQuestion(this, MessageBudgetAutoCopy.BudgetAutoCopySyomiToSyushiStart, this.Controller.ClientInfo.Caption))
                {
                    return;
                }

                // This second question does not cancel the operation. Its Yes/No answer only sets
                // whether amounts of target subjects without a mapping are erased.
                syomiSyushiRefectNonCorrespond = TormetoMessageBox.ShowQuestion(this, "正味科目の読替先として設定されていない収支科目の予算額を消去しますか？", this.Controller.ClientInfo.Caption);
            }
            else
            {
                if (!TormetoMessageBox.ShowQuestion(this, MessageBudgetAutoCopy.BudgetAutoCopySyushiToSyomiStart, this.Controller.ClientInfo.Caption))
                {
                    return;
                }

                syomiSyushiRefectNonCorrespond = TormetoMessageBox.ShowQuestion(this, "収支科目の読替先が設定されていない正味科目の予算額を消去しますか？", this.Controller.ClientInfo.Caption);

                // PrevBalance is chosen only when several syomi subjects are involved
                // (IsMultiSyomiKmk) and the user answers No to the multi-subject question.
                if (this.Controller.IsMultiSyomiKmk()
                    && !TormetoMessageBox.ShowQuestion(this, MessageBudgetAutoCopy.BudgetAutoCopySyushiToSyomiMultiKmk, this.Controller.ClientInfo.Caption))
                {
                    budgetRefectWay = BudgetRefectWay.PrevBalance;
                }
            }

            Cursor c = this.Cursor;
            this.Cursor = Cursors.WaitCursor;

            bool successful = false;

            try
            {
                if (this.Controller.BudgetAutoCopy(budgetAutoRefectType, syomiSyushiRefectNonCorrespond, budgetRefectWay))
                {
                    //表示をクリアして再表示する
                    this.ClearData();
                    this.OnEditTotal();

                    successful = true;
                }
            }
            finally
            {
                if (!successful)
                {
                    this.Cursor = c;                    
                }
            }
        }
        #endregion

        #region OnBudgetAllCopy 予算書前年度決算流用
        /// <summary>
        /// 予算書前年度決算流用
        /// </summary>
        private void OnBudgetAllCopy()
        {
            // Declining the confirmation returns before the cursor changes. A false result from
            // BudgetAllCopy restores the cursor through the finally block.
            if (!TormetoMessageBox.ShowQuestion(this, MessageBudgetAllCopy.BudgetAllCopyStart, this.Controller.ClientInfo.Caption))
            {
                return;
            }

            Cursor c = this.Cursor;
            this.Cursor = Cursors.WaitCursor;

            bool successful = false;
            try
            {
                if (this.Controller.BudgetAllCopy())
                {
                    //表示をクリアして再表示する
                    this.ClearData();
                    this.OnEditTotal();

                    successful = true;
                }
            }
            finally
            {
                if (!successful)
                {
                    this.Cursor = c;
                }
            }
        }
        #endregion

        #region OnChangeBudgetDate 予算年月日変更
        /// <summary>
        /// 予算年月日変更
        /// </summary>
        private void OnChangeBudgetDate()
        {
            // A budget number date must be selected, otherwise nothing happens. The dialog takes
            // its initial date, allowed range and calendar style from the DateBudget control.
            BEBudgetGetNumberDate selectedDate = this.SelectedBudgetGetNumberDate;
            if (selectedDate == null)
            {
                return;
            }

            IntDate newBudgetDate;
            using (ChangeBudgetDateDialog dialog = new ChangeBudgetDateDialog())
            {
                dialog.BudgetDate = this.DateBudget.IntDate;
                dialog.BudgetDateFrom = this.DateBudget.InputMinDate;
                dialog.BudgetDateTo = this.DateBudget.InputMaxDate;
                dialog.BudgetDateCalendarStyle = this.DateBudget.CalendarStyle;
                // IsBudgetEntry is true only when the selected entry already has a BudgetDateFrom.
                dialog.IsBudgetEntry = !selectedDate.BudgetDateFrom.IsEmpty();

                if (dialog.ShowDialog(this) != DialogResult.OK)
                {
                    return;
                }

                newBudgetDate = dialog.NewBudgetDate;
            }

            Cursor c = this.Cursor;
            this.Cursor = Cursors.WaitCursor;
            bool successful = false;

            try
            {
                //更新対象予算番号選択ダイアログで読込む回の指定がない場合は、明細データは読込んでいないため
                //選択した予算年月日だけを保持しておいて、開くダイアログに影響がある場合のみ更新する
                if (this.ViewDocument.BudgetReport.BudgetHeaderList == null)
                {
                    ((BEAccCondition)((AccOutputControllerBase)this.Controller).Condition).BudgetDate = newBudgetDate;
                    // Without a loaded header list, the controller is not called. Only the
                    // condition's date and the date control change before the redisplay, and
                    // successful keeps the wait cursor through the finally block.
                    this.DateBudget.IntDate = newBudgetDate;
                    this.ClearData();
                    this.OnEditTotal();

                    successful = true;
                    return;
                }

                // After the controller accepts the date, the condition and the selected entry's
                // From and To dates all take the new value. The combo is refreshed so the item
                // shows it. If the controller refuses, nothing is changed and the cursor is
                // restored.
                if (this.Controller.ChangeBudgetDate(newBudgetDate))
                {
                    ((BEAccCondition)((AccOutputControllerBase)this.Controller).Condition).BudgetDate = newBudgetDate;
                    selectedDate.BudgetDateFrom = newBudgetDate;
                    selectedDate.BudgetDateTo = newBudgetDate;
                    this.ComboBoxNumber.Refresh();

                    this.DateBudget.IntDate = newBudgetDate;
                    this.ClearData();
                    this.OnEditTotal();

                    successful = true;
                }
            }
            finally
            {
                if (!successful)
                {
                    this.Cursor = c;
                }
            }

        }
        #endregion

        #endregion

        #endregion
    }
}
