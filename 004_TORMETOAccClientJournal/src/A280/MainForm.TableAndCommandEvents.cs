/*
 * Handles events for the allocation journal entry form: grid keys, cell focus, row insert, commit
 * and rollback, reference dialogs, header date and number edits, tab switching, and dispatch of
 * command items. The list m_DataList holds one entry per data row of TableAllocationDestination
 * and is kept in step with it: Table_EnterInputRow inserts an entry for an unused row, and
 * Table_RollbackedInsertingRow and Table_RemovedRow remove entries. m_InputtingData,
 * m_NextCellName, m_ValidatingCause and the arrow-key flags are shared between handlers.
 * Controller.IsInitializing and m_TabPageInitializing let handlers skip work while the form fills
 * itself. CommandManager_Command runs the On* action for an item, and
 * CommandManager_UpdateCommandUI runs the matching Update* refresher.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.Linq;
using System.Windows.Forms;
using TORMETO.Acc.BusinessEntity;
using TORMETO.Acc.ClCommon;
using TORMETO.Acc.ClTools;
using TORMETO.Acc.UIParts.Dialogs;
using TORMETO.BaseFramework;
using TORMETO.Controls;

namespace TORMETO.Acc.Client.Journal.A280
{
    /// <summary>
    /// 配賦伝票入力画面
    /// </summary>
    public partial class MainForm : JournalCommonClientBase
    {
        #region キー処理

        /// <summary>
        /// キー処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="args"></param>
        private void Table_SpecialKeyDown(object sender, SpecialKeyEventArgs args)
        {
            // Only body cells react to special keys, so header and other elements return at once.
            if (args.ElementType != ViewElementType.BodyCell)
            {
                return;
            }

            // [SPACE]キー
            if ((args.KeyData & ~(Keys.Shift | Keys.Control | Keys.Alt)) == Keys.Space)
            {
                // 配賦率で[SPACE]が押された時は、部門全残から算定
                if (args.CellName == "RatioBu")
                {
                    // The row is args.Point.Y. A ratio of zero is passed, which per the comment
                    // above means the ratio is worked out from the department's whole remainder.
                    // Focus then moves to the Money cell of the same row.
                    this.SetBuRatio(args.Point.Y, decimal.Zero, true, false);
                    this.SetCellFocus(args.Point.Y, "Money");
                }
                else if (args.CellName == "RatioKmk")
                {
                    // 科目長全残から算定
                    this.SetKmkRatio(args.Point.Y, decimal.Zero);
                    // As with the department ratio, zero is passed, and focus then moves to Money
                    // on the same row.
                    this.SetCellFocus(args.Point.Y, "Money");
                }
                else if (args.CellName == "Money")
                {
                    // 貸借金額全残から算定
                    this.SetMoney(args.Point.Y, decimal.Zero);
                    // Only the Money branch recalculates the balance here, because only it changes
                    // an amount directly. Focus then moves on to the remark cell.
                    this.CalcBalanceMoney();
                    SetCellFocus(args.Point.Y, "RemText");
                }
            }
        }
        #endregion


        #region クライアントイベント

        /// <summary>
        /// 値が変更された時は、データを変更中とし、ステータスチェックを行います
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="args"></param>
        private void Table_CellValueChanged(object sender, EditingCellEventArgs args)
        {
            // The null check lets value changes that happen before a controller is attached pass
            // without marking the data as changed.
            if (this.Controller != null)
            {
                Controller.BeginChanged();
            }
        }

        /// <summary>
        /// セルにフォーカスをセットされた時のイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Table_GotCellFocus(object sender, CellEventArgs args)
        {
            string cellName = args.CellName;
            // Only the row (Point.Y) is used below. The cell is identified by name, not by column
            // position.
            int i = args.Point.Y;

            if (cellName == "RemText")
            {
                // A remark is filled in automatically in two cases: the remark-copy setting is on
                // and focus arrived for the default reason, or focus arrived by Tab, whatever the
                // setting.
                if ((this.Controller.RefAndInputSetting.IsRemCopy && m_ValidatingCause == ValidatingCause.Default)
                    || (m_ValidatingCause == ValidatingCause.TabKey))
                {
                    object obj = this.GetCellValue(i, cellName);
                    // The fill only happens when the remark cell is null or blank, so text the
                    // user already typed is never replaced.
                    if (obj == null || string.IsNullOrEmpty(obj.ToString()))
                    {
                        // GetOnLineValue supplies the value for this row and cell; nothing is set
                        // when it returns null or empty.
                        string onLineValue = this.GetOnLineValue(i, cellName);
                        if (!string.IsNullOrEmpty(onLineValue))
                        {
                            this.SetMasterRem(i, onLineValue);
                        }
                    }
                }
            }

            // Each code cell has its own setting for opening its reference dialog automatically on
            // focus. When that setting is on, PerformRefClick triggers the table's reference
            // button for the focused cell.
            if (cellName == "MgrCode")
            {
                if (this.Controller.RefAndInputSetting.IsMgrRefDialogShowAuto)
                {
                    TableAllocationDestination.PerformRefClick();
                }
            }
            else if (cellName == "KmkCode")
            {
                if (this.Controller.RefAndInputSetting.IsKmkRefDialogShowAuto)
                {
                    TableAllocationDestination.PerformRefClick();
                }
            }
            else if (cellName == "HojoCode")
            {
                if (this.Controller.RefAndInputSetting.IsHojoRefDialogShowAuto)
                {
                    TableAllocationDestination.PerformRefClick();
                }
            }
            else if (cellName == "CyuCode")
            {
                if (this.Controller.RefAndInputSetting.IsCyuKmkRefDialogShowAuto)
                {
                    TableAllocationDestination.PerformRefClick();
                }
            }
            else if (cellName == "ShoCode")
            {
                if (this.Controller.RefAndInputSetting.IsShoKmkRefDialogShowAuto)
                {
                    TableAllocationDestination.PerformRefClick();
                }
            }
            else if (cellName == "MainBuCode" || cellName == "MatchBuCode")
            {
                // The main department cell and the matching department cell share one auto-show
                // setting.
                if (this.Controller.RefAndInputSetting.IsBuRefDialogShowAuto)
                {
                    TableAllocationDestination.PerformRefClick();
                }
            }
        }

        /// <summary>
        /// ドロップボタンをクリックされた時のイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Table_ClickRefButton(object sender, CellEventArgs args)
        {
            string cellName = args.CellName;
            int i = args.Point.Y;

            // The MgrCode check stands apart from the else-if chain below. A cell name can match
            // only one branch, so no cell opens two dialogs. When departments are not managed, the
            // plain manager dialog is shown; otherwise the combined manager/department dialog
            // opens in Mgr mode.
            if (cellName == "MgrCode")
            {
                if (this.Controller.Comp.BuManageMode == BuManageMode.NotManage)
                {
                    this.ShowMgrRefDialog(i);
                }
                else
                {
                    this.ShowMgrBuRefDialog(i, EntityType.Mgr);
                }
            }

            if (cellName == "KmkCode")
            {
                // Each code cell opens its own reference dialog for row i.
                this.ShowKmkRefDialog(i);
            }
            else if (cellName == "HojoCode")
            {
                this.ShowHojoRefDialog(i);
            }
            else if (cellName == "CyuCode")
            {
                this.ShowCyuRefDialog(i);
            }
            else if (cellName == "ShoCode")
            {
                this.ShowShoRefDialog(i);
            }
            else if (cellName == "MainBuCode")
            {
                // MainBuCode reuses the combined manager/department dialog in Bu mode, while
                // MatchBuCode uses the plain department dialog.
                this.ShowMgrBuRefDialog(i, EntityType.Bu);
            }
            else if (cellName == "MatchBuCode")
            {
                this.ShowBuRefDialog(i);
            }
            else if (cellName == "RemText")
            {
                // The remark dialog is opened without a row index, unlike the code dialogs.
                this.ShowRemRefDialog();
            }
        }

        /// <summary>
        /// 行の挿入が開始された時のイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Table_BeganInsertingRow(object sender, EventArgs e)
        {
            try
            {
                // The flag is raised while the new row is cleared, so handlers that check
                // IsInitializing skip these programmatic writes. The finally block lowers it even
                // if a SetCellValue call throws.
                this.Controller.IsInitializing = true;
                // 各セルの初期化
                foreach (TormetoColumn bodyColumn in TableAllocationDestination.BodyColumns)
                {
                    foreach (TormetoCell cell in bodyColumn.Cells)
                    {
                        // Every cell of every body column is reset. In auto-numbering mode
                        // JournalNum shows the "自動" placeholder. Every other cell, including
                        // JournalNum in manual mode, becomes an empty string.
                        if (this.Controller.AutoNumberMode && cell.Name == "JournalNum")
                        {
                            this.SetCellValue(TableAllocationDestination.InsertRowIndex, cell.Name, "自動");
                        }
                        else
                        {
                            this.SetCellValue(TableAllocationDestination.InsertRowIndex, cell.Name, string.Empty);
                        }
                    }
                }
            }
            finally
            {
                this.Controller.IsInitializing = false;
            }
        }

        /// <summary>
        /// ヒントテキストがポップアップされようとした時のイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Table_PopupTipHelp(object sender, TipHelpEventArgs e)
        {
            int index;
            // While a row is being inserted the grid shows that row before it exists in
            // m_DataList (Table_EnterInputRow adds it when entered), so view rows below it map
            // one index back into the list. With the insert row at 2, view row 3 reads m_DataList[2].
            if (TableAllocationDestination.IsInsertingRow && TableAllocationDestination.InsertRowIndex <= e.Point.Y
                && m_DataList.Count <= TableAllocationDestination.DataRowCount)
            {
                // The insert row itself has no list entry yet, so it gets no tip.
                if (TableAllocationDestination.InsertRowIndex == e.Point.Y)
                {
                    return;
                }
                // 挿入行より行番号が大きい場合はデータリストは1つずれる
                index = e.Point.Y - 1;
            }
            else
            {
                index = e.Point.Y;
            }

            string cellName = e.CellName;

            // This stops reads past the end of the list, for example when hovering over an empty
            // row below the data.
            if (m_DataList.Count <= index)
            {
                return;
            }
            // Only the Label cell shows a tip. An empty label string cancels the popup instead of
            // showing a blank tip.
            if (cellName == "Label")
            {
                e.TipText = m_DataList[index].LabelString;
                if (string.IsNullOrEmpty(e.TipText))
                {
                    e.Cancel = true;
                }
            }
        }

        private void ViewAllocationSource_PopupTipHelp(object sender, TipHelpEventArgs e)
        {
            string cellName = e.CellName;

            // With no allocation source key selected there is no source label to show, so the
            // popup proceeds untouched.
            if (this.Controller.IsNullOrEmptySelectedKey())
            {
                return;
            }

            if (cellName == "Label")
            {
                // The source view has a single label, so the tip does not depend on the hovered
                // row.
                e.TipText = this.Controller.GetAllocationSourceLabelString();
                if (string.IsNullOrEmpty(e.TipText))
                {
                    e.Cancel = true;
                }
            }
        }

        /// <summary>
        /// 行の挿入がキャンセルされた時のイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Table_RollbackedInsertingRow(object sender, EventArgs e)
        {
            // A negative input row, or one past the end of the list, has no entry to remove, so
            // nothing changes.
            if (TableAllocationDestination.InputRow < 0 || m_DataList.Count - 1 < TableAllocationDestination.InputRow)
            {
                return;
            }

            // The ratio is read before RemoveAt, because the entry is gone afterwards.
            decimal targetRatio = m_DataList[TableAllocationDestination.InputRow].BuRatio;

            m_DataList.RemoveAt(TableAllocationDestination.InputRow);

            // Line numbers are reassigned after removal so the remaining entries stay numbered in
            // sequence.
            SetDataLineNumber();

            // Amounts are recomputed by ratio only when the removed row carried a nonzero
            // department ratio. A row with ratio 0 does not change how the rest is split.
            if (targetRatio != decimal.Zero)
            {
                CalcMoneyByRatio();
            }

            // Rows are redrawn first; then the ratio total and the balance are updated from the
            // shortened list.
            RefreshRows();
            UpdateTotalRatio();
            CalcBalanceMoney();
        }

        /// <summary>
        /// 入力のためにフォーカスが行を離れる時のイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="args"></param>
        private void Table_LeaveInputRow(object sender, InputRowEventArgs args)
        {
            // Masking with Keys.KeyCode removes modifier bits so the bare key can be compared.
            Keys keyData = args.KeyData & Keys.KeyCode;

            // キー入力が[TAB][Enter]で、Shiftと同時押しでない場合はTrue
            // または[→]キーの場合はTrue
            bool moveNextCell = ((args.KeyData & Keys.Modifiers) != Keys.Shift) &&
                                ((keyData == Keys.Tab) || (keyData == Keys.Enter)) ||
                                (keyData == Keys.Right);

            // Because && binds tighter than ||, Tab or Enter counts as a forward move only when
            // the modifiers are not exactly Shift, while Right counts with any modifiers.
            // Examples: Shift+Tab gives false, Ctrl+Enter gives true, Shift+Right gives true.
            // ValidateInputingData returns the name of an invalid cell, or an empty string when
            // the row is valid.
            string errorCellName = this.ValidateInputingData(moveNextCell);

            if (!string.IsNullOrEmpty(errorCellName))
            {
                // On a forward move with an error, focus returns to the bad cell and the move is
                // cancelled. On any other exit, such as Shift+Tab or an arrow other than Right,
                // the half-entered row is rolled back instead.
                if (moveNextCell)
                {
                    // フォーカスを元に戻す
                    this.SetCellFocus(TableAllocationDestination.InputRow, errorCellName);
                    args.Cancel = true; // フォーカス移動キャンセル
                }
                else
                {
                    // 挿入キャンセル
                    TableAllocationDestination.RollbackInsertRow();
                }
            }
            else
            {
                // A valid row is committed by CommitInsetRow whatever key was used to leave.
                this.CommitInsetRow();
            }
        }

        /// <summary>
        /// 行が削除された時のイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Table_RemovedRow(object sender, RowEventArgs args)
        {
            // This keeps m_DataList aligned with the table. It relies on the table's row index
            // equalling the list index.
            m_DataList.RemoveAt(args.RowIndex);
        }

        /// <summary>
        /// 入力行に移る時に呼ばれるイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="args"></param>
        private void Table_EnterInputRow(object sender, InputRowEventArgs args)
        {
            // For an entity that cannot be modified, the handler returns without cancelling, so
            // entry is not blocked here but no data is prepared.
            if (!this.Controller.ModifiableEntity)
            {
                return;
            }

            bool isEnter = true;
            if (this.Controller != null)
            {
                // EnterInput decides whether editing may start; if there is no controller, isEnter
                // stays true.
                isEnter = this.Controller.EnterInput();
            }

            // Entering needs both EnterInput to succeed and CanEdit to allow it.
            if (isEnter && this.Controller.CanEdit())
            {
                // An unused row is the blank row past the data. A fresh entry is created, inserted
                // at the same index so list and table stay aligned, and the rows are renumbered.
                // An existing row simply becomes the row being input.
                if (args.RowState == TableRowState.Unused)
                {
                    m_InputtingData = CreateInitialData();

                    m_DataList.Insert(args.RowIndex, m_InputtingData);

                    SetDataLineNumber();
                }
                else
                {
                    m_InputtingData = m_DataList[args.RowIndex];
                }
                // Cell enabled states are then set for this row's data.
                ControlCellsEnabled(args.RowIndex);
            }
            else
            {
                // 入力行には入れないようにしておく
                args.Cancel = true;
                // 入力不可ならTableのセルの変更不可
                foreach (TormetoColumn bodyColumn in TableAllocationDestination.BodyColumns)
                {
                    // When entry is refused, the row is blocked and every body cell in every
                    // column is disabled.
                    foreach (TormetoCell outputCell in bodyColumn.Cells)
                    {
                        outputCell.Enabled = false;
                    }
                }
            }
        }

        /// <summary>
        /// 入力行に移る時に呼ばれるイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="args"></param>
        private void TableAllocation_EnterInputRow(object sender, InputRowEventArgs args)
        {
            // This handler is for the upper allocation table and has no data list to maintain. It
            // cancels entry only when EnterInput fails while CanEdit is still true; when CanEdit
            // is false it does not cancel.
            if (!this.Controller.ModifiableEntity)
            {
                return;
            }

            bool isEnter = true;
            if (this.Controller != null)
            {
                isEnter = this.Controller.EnterInput();
            }

            if (!isEnter && this.Controller.CanEdit())
            {
                // 入力行には入れないようにしておく
                args.Cancel = true;

                // 入力不可ならTableのセルの変更不可
                foreach (TormetoColumn bodyColumn in TableAllocation.BodyColumns)
                {
                    foreach (TormetoCell outputCell in bodyColumn.Cells)
                    {
                        outputCell.Enabled = false;
                    }
                }
            }
        }

        /// <summary>
        /// セルのフォーカスが失われた時のイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Table_LostCellFocus(object sender, CellEventArgs args)
        {
            
            string cellName = args.CellName;

            // A pending m_NextCellName redirects focus to that cell on the same row. It is cleared
            // afterwards so the redirect happens only once. This takes priority over the CyuCode
            // handling below.
            if (args.ElementType == ViewElementType.BodyCell &&
                !string.IsNullOrEmpty(m_NextCellName))
            {
                this.SetCellFocus(args.Point.Y, m_NextCellName);
                m_NextCellName = string.Empty;
            }
            else if (cellName == "CyuCode")
            {
                // editRow stays -1 unless exactly one of the up or down flags is set and the
                // target row exists. Leaving CyuCode upward from row 0, or downward from the last
                // data row, returns without moving.
                int editRow = -1;
                // 表示行を設定する
                if (m_IsUpKeyByFocusChanged == true && m_IsDownKeyByFocusChanged == false)
                {
                    // 上矢印キーで前行へ
                    if (args.Point.Y != 0)
                    {
                        editRow = args.Point.Y - 1;
                    }
                }
                else if (m_IsUpKeyByFocusChanged == false && m_IsDownKeyByFocusChanged == true)
                {
                    // 下矢印キーで次行へ
                    if (args.Point.Y + 1 < TableAllocationDestination.DataRowCount)
                    {
                        editRow = args.Point.Y + 1;
                    }
                }

                if (editRow == -1)
                {
                    return;
                }

                // 挿入を完了させる
                this.CommitInsetRow();

                // The target row's account master is looked up by its account id.
                BEKmk KmkMaster = this.Controller.JournalMasters.GetKmk(GetKmkId(editRow), true);

                // An account with sub-accounts sends focus to HojoCode. An account that is missing
                // or has neither sub-accounts nor sub-items sends focus to KmkCode. An account
                // with no sub-accounts but some sub-items matches neither branch, so focus is left
                // as it is.
                if (KmkMaster != null && KmkMaster.HojoCount != 0)
                {
                    this.SetCellFocus(editRow, "HojoCode");
                }
                else if (KmkMaster == null || 
                    (KmkMaster.HojoCount == 0 && KmkMaster.CyuCount == 0))
                {
                    this.SetCellFocus(editRow, "KmkCode");
                }
            }

        }

        /// <summary>
        /// リサイズされた時のイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Table_Resize(object sender, EventArgs e)
        {
            TormetoTable table = (TormetoTable)sender;
            // If the table has no RemText cell, there is nothing to resize.
            TormetoCell cell = table.BodyColumns.GetCell("RemText");

            if (cell == null)
            {
                return;
            }
            ControlSizeUnit unit = new ControlSizeUnit(table);

            // The width comes from the RemText cell of row 0, minus the reference button width.
            float width = (float)table.GetCellRectangle(table, 0, cell.Name).Width - unit.RefButtonWidth;

            // The text area is stored in base-width units with a height of 2. Example: a 300-pixel
            // cell, a 20-pixel button and a base width of 10 give (300 − 20) / 10 = 28.
            cell.InputTextBounds = new RectangleF(0, 0, width / (float)unit.BaseWidth, 2);
        }

        /// <summary>
        /// 伝票番号が変更が確定した時の処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void LabeledTextBoxDenpNum_Validating2(object sender, ValidatingEventArgs e)
        {
            // A read-only number box is never validated.
            if (LabeledTextBoxDenpNum.ReadOnly)
            {
                return;
            }

            // An invalid number cancels validation and restores the text from the allocation
            // source's current journal number.
            if (!ValidateNumber(LabeledTextBoxDenpNum.Text))
            {
                // 入力された番号が不正な場合
                e.Cancel = true;
                LabeledTextBoxDenpNum.Text = this.Controller.GetAllocationSourceJournalNumber().ToString();
                return;
            }

            // An empty box becomes 0. If TryParse fails, num also stays 0.
            int num = 0;
            if (!string.IsNullOrEmpty(LabeledTextBoxDenpNum.Text))
            {
                int.TryParse(LabeledTextBoxDenpNum.Text, out num);
            }
            // The number is stored on the allocation source, then copied to the transfer details
            // by SetSameJournalNumber.
            this.Controller.SetAllocationSourceJournalNumber(num, true);

            // 振替明細の伝票番号も変更する
            this.SetSameJournalNumber(num);
        }

        /// <summary>
        /// 日付が変更された時のイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void LabeledDate_DateChanged(object sender, EventArgs e)
        {
            // Date changes made while the controller is initializing are ignored entirely,
            // including marking the data as changed.
            if (this.Controller.IsInitializing)
            {
                // 初期化処理を行っている間は以下の処理を抜ける
                return;
            }

            // In new mode, any date the user picks is remembered as the default for later entries.
            if (this.Controller.State == JournalClientState.NewMode)
            {
                // 一度でも日付を変更した場合には入力日付を保存
                this.Controller.DefaultDate = this.LabeledDate.IntDate;
            }

            if (this.Controller != null)
            {
                this.Controller.BeginChanged();
            }

            // The new date is pushed into the allocation source after the change state is set.
            this.Controller.SetAllocationSourceDate(LabeledDate.IntDate);
        }

        /// <summary>
        /// 入力に移行した時のイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void InputControl_Enter(object sender, EventArgs e)
        {
            // Entering any input control puts the controller into editing; its return value is not
            // used here.
            if (this.Controller != null)
            {
                // 編集中にする
                this.Controller.EnterInput();
            }
        }

        /// <summary>
        /// タブ選択が変更された時のイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void TabControl_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Tab changes are ignored for program N220.
            if (ProgramId == "N220")
            {
                return;
            }

            // The guards skip work while tab pages are being built, while the controller
            // initializes, and when there are no tabs.
            if (m_TabPageInitializing || this.Controller.IsInitializing || TabControl.TabPages.Count == 0)
            {
                return;
            }

            // Each tab's Tag carries its account key; a Tag of another type would make this cast
            // throw.
            AllocationKmkUniqueKey kmkKey = (AllocationKmkUniqueKey)TabControl.SelectedTab.Tag;
            this.Controller.ChangeSelectedAllocationKmkUniqueKey(kmkKey);

            // One shared panel is moved between tab pages: it is detached from its current parent
            // and added to the newly selected tab, so every tab shows the same controls refilled
            // by RefreshView. If no tab is selected, the panel is left without a parent.
            this.PanelTabPage.Parent.Controls.Remove(this.PanelTabPage); // 元のタブページのコントロールを外す
            if (this.TabControl.SelectedTab is TabPage lo_tabpage)
            {
                lo_tabpage.Controls.Add(this.PanelTabPage);
            }

            RefreshView();
        }

        /// <summary>
        /// 画面の表示を更新する
        /// </summary>
        private void RefreshView()
        {
            // The source section is rebuilt first, and the date is then read back from the
            // controller.
            this.InitializeAllocationSource(true);

            LabeledDate.IntDate = this.Controller.GetAllocationSourceDate();

            // In monthly numbering mode the journal number box is not touched at all.
            if (this.Controller.Comp.JournalNumberMode != JournalNumberMode.Monthly)
            {
                int jnr = this.Controller.GetAllocationSourceJournalNumber();
                // A number of 0 means none is set. Manual mode shows an empty box aligned right;
                // other modes show the "自動" placeholder centred.
                if (jnr == 0)
                {
                    // 伝票番号は空
                    if (this.Controller.Comp.JournalNumberMode == JournalNumberMode.Manually)
                    {
                        LabeledTextBoxDenpNum.Text = string.Empty; // 伝票番号は空
                        LabeledTextBoxDenpNum.TextAlign = HorizontalAlignment.Right;
                    }
                    else
                    {
                        LabeledTextBoxDenpNum.Text = "自動";
                        LabeledTextBoxDenpNum.TextAlign = HorizontalAlignment.Center;
                    }
                }
                else
                {
                    LabeledTextBoxDenpNum.Text = jnr.ToString();
                    LabeledTextBoxDenpNum.TextAlign = HorizontalAlignment.Right;
                }

                // The box is read-only when the source has no manager id, or when departments are
                // managed, splitting is by department and no department id is set. Otherwise it is
                // editable only in manual mode; in other modes its read-only state is left as it
                // was.
                if (this.Controller.GetAllocationSourceMgrId() == 0
                    || (BuManageMode != BuManageMode.NotManage
                    && this.Controller.AllocationSplitMode == AllocationSplitMode.Bu
                    && this.Controller.GetAllocationSourceBuId() == 0))
                {
                    // 配賦元の管理項目または部門が未指定の場合は伝票番号入力不可
                    LabeledTextBoxDenpNum.ReadOnly = true;
                    LabeledTextBoxDenpNum.TabStop = false;
                }
                else if (this.Controller.Comp.JournalNumberMode == JournalNumberMode.Manually)
                {
                    LabeledTextBoxDenpNum.ReadOnly = false;
                    LabeledTextBoxDenpNum.TabStop = true;
                }
            }

            // DataRowCount is set to the list count before the destination table refreshes, so the
            // table shows exactly one row per list entry.
            TableAllocation.RefreshCellValues();

            TableAllocationDestination.DataRowCount = m_DataList.Count;

            TableAllocationDestination.RefreshCellValues();
            RefreshRows();
            UpdateTotalRatio();
            this.CalcBalanceMoney();

            // The slip state is reflected on the form after the figures have been recalculated.
            this.Controller.ReflectSlipStateOnForm();

            // The -1 coordinates clear both the selection and the input frame, so no row is left
            // in input.
            TableAllocationDestination.SelectedArea = new Rectangle(-1, -1, 0, 0);
            TableAllocationDestination.InputFrame = new Point(-1, -1);
        }

        /// <summary>
        /// 伝票番号テキストボックスのテキストが変更された時
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void LabeledTextBoxDenpNum_TextChanged(object sender, EventArgs e)
        {
            // Text written while the screen state is being updated is not treated as a user
            // change.
            if (m_IsStateChanging)
            {
                // 画面情報の更新中は以下の処理をしない
                return;
            }

            // A text change marks the data as changed only in search mode or when journal numbers
            // are typed in.
            if (this.Controller.IsSearchModeOn ||
                this.Controller.InputJournalNumber)
            {
                if (this.Controller != null)
                {
                    // ステータスチェック
                    this.Controller.BeginChanged();
                }
            }
        }
        #endregion

        /// <summary>
        /// コマンドが実行された場合に実行されるソフトキーの振る舞い
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CommandManager_Command(object sender, CommandItemEventArgs e)
        {
            // Items are compared by reference, and the first match wins. An item with no branch
            // does nothing. In-transfer runs with false for the normal command and true for the
            // temporary-account variant, and the five journal-class items share one handler that
            // receives the item.
            if (e.CommandItem == CommandItemSave)
            {
                this.OnSave();
            }
            else if (e.CommandItem == CommandItemNew)
            {
                this.OnNew();
            }
            else if (e.CommandItem == CommandItemModify)
            {
                this.OnModify();
            }
            else if (e.CommandItem == CommandItemBefore)
            {
                this.OnUndo();
            }
            else if (e.CommandItem == CommandItemClose)
            {
                this.OnClose();
            }
            else if (e.CommandItem == CommandItemReload)
            {
                this.OnReload();
            }
            else if (e.CommandItem == CommandItemSeach)
            {
                this.OnSearch();
            }
            else if (e.CommandItem == CommandItemInsert)
            {
                this.OnInsert();
            }
            else if (e.CommandItem == CommandItemLineDelete)
            {
                this.OnLineDelete();
            }
            else if (e.CommandItem == CommandItemJournalDelete)
            {
                this.OnJournalDelete();
            }
            else if (e.CommandItem == CommandItemLineCopy)
            {
                this.OnLineCopy();
            }
            else if (e.CommandItem == CommandItemLineCopySource)
            {
                this.OnLineCopySource();
            }
            else if (e.CommandItem == CommandItemSelectAll)
            {
                this.OnSelectAll();
            }
            else if (e.CommandItem == CommandItemHojo)
            {
                this.OnHojo();
            }
            else if (e.CommandItem == CommandItemRef)
            {
                OnRef();
            }
            else if (e.CommandItem == CommandItemInputSetting)
            {
                this.OnInputSetting();
            }
            else if (e.CommandItem == CommandItemLabel)
            {
                this.OnLabel();
            }
            else if (e.CommandItem == CommandItemInTran)
            {
                this.OnInTran(false);
            }
            else if (e.CommandItem == CommandItemTempKmkInTran)
            {
                this.OnInTran(true);
            }
            else if (e.CommandItem == CommandItemJournalClassBegin ||
                     e.CommandItem == CommandItemJournalClassNormal ||
                     e.CommandItem == CommandItemJournalClassClosing1 ||
                     e.CommandItem == CommandItemJournalClassClosing2 ||
                     e.CommandItem == CommandItemJournalClassClosing3)
            {
                this.OnCommandItemJournalClass(e.CommandItem);
            }
            else if (e.CommandItem == CommandItemMainMenu)
            {
                this.OnMainMenu();
            }
            else if (e.CommandItem == CommandItemMaster)
            {
                this.OnMaster();
            }
            else if (e.CommandItem == CommandItemAllocationCondition)
            {
                this.OnAllocationCondition();
            }
            else if (e.CommandItem == CommandItemResultSetting)
            {
                this.OnResultSetting();
            }
            else if (e.CommandItem == CommandItemChangeMoney)
            {
                this.OnChangeMoney();
            }
            else if (e.CommandItem == CommandItemReCalcAllocationMoney)
            {
                this.OnReCalcAllocationMoney();
            }
            else if (e.CommandItem == CommandItemBacthSetting)
            {
                this.OnBatchSetting();
            }
            else if (e.CommandItem == CommandItemSort)
            {
                this.OnSort();
            }
            else if (e.CommandItem == CommandItemSetTempKmk)
            {
                this.OnSetTempKmk();
            }
            else if (e.CommandItem == CommandItemSelectTargetKmk)
            {
                this.OnSelectTargetKmk();
            }
            else if (e.CommandItem == CommandItemChangeBuGroup)
            {
                this.OnChangeBuGroup();
            }
            else if (e.CommandItem == CommandItemCheckInputSlip)
            {
                this.OnCheckInputSlip();
            }
            else if (e.CommandItem == CommandItemInitBuSetting)
            {
                this.OnInitBuSetting();
            }
            else if (e.CommandItem == CommandItemJournalCopy)
            {
                this.OnJournalCopy();
            }
            else if (e.CommandItem == CommandItemChangeJournalNumber)
            {
                this.OnChangeJournalNumber();
            }
        }

        /// <summary>
        /// CommandManagerがUpdateCommandUIされる場合に実行されるEventHandler
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CommandManager_UpdateCommandUI(object sender, CommandItemEventArgs e)
        {
            // Each branch refreshes one item's state. Close, Reload, Ref, InputSetting and
            // MainMenu have no branch, so they keep whatever state they already have.
            // UpdateByConfirming appears here but not in the command dispatch.
            if (e.CommandItem == CommandItemSave)
            {
                this.UpdateSave(e.CommandItem);
            }
            else if (e.CommandItem == CommandItemNew)
            {
                this.UpdateNew(e.CommandItem);
            }
            else if (e.CommandItem == CommandItemModify)
            {
                this.UpdateModify(e.CommandItem);
            }
            else if (e.CommandItem == CommandItemBefore)
            {
                this.UpdateUndo(e.CommandItem);
            }
            else if (e.CommandItem == CommandItemSeach)
            {
                this.UpdateSearch(e.CommandItem);
            }
            else if (e.CommandItem == CommandItemInsert)
            {
                this.UpdateInsert(e.CommandItem);
            }
            else if (e.CommandItem == CommandItemLineDelete)
            {
                this.UpdateLineDelete(e.CommandItem);
            }
            else if (e.CommandItem == CommandItemJournalDelete)
            {
                this.UpdateJournalDelete(e.CommandItem);
            }
            else if (e.CommandItem == CommandItemLineCopy)
            {
                this.UpdateLineCopy(e.CommandItem);
            }
            else if (e.CommandItem == CommandItemLineCopySource)
            {
                this.UpdateLineCopySource(e.CommandItem);
            }
            else if (e.CommandItem == CommandItemSelectAll)
            {
                this.UpdateSelectAll(e.CommandItem);
            }
            else if (e.CommandItem == CommandItemLabel)
            {
                this.UpdateLabel(e.CommandItem);
            }
            else if (e.CommandItem == CommandItemAllocationCondition)
            {
                this.UpdateAllocationCondition(e.CommandItem);
            }
            else if (e.CommandItem == CommandItemInTran)
            {
                this.UpdateInTran(e.CommandItem);
            }
            else if (e.CommandItem == CommandItemTempKmkInTran)
            {
                this.UpdateTempKmkInTran(e.CommandItem);
            }
            else if (e.CommandItem == CommandItemJournalClassBegin ||
                     e.CommandItem == CommandItemJournalClassNormal ||
                     e.CommandItem == CommandItemJournalClassClosing1 ||
                     e.CommandItem == CommandItemJournalClassClosing2 ||
                     e.CommandItem == CommandItemJournalClassClosing3)
            {
                this.UpdateJournalClass(e.CommandItem);
            }
            else if (e.CommandItem == CommandItemHojo)
            {
                this.UpdateHojo(e.CommandItem);
            }
            else if (e.CommandItem == CommandItemResultSetting)
            {
                this.UpdateResultSetting(e.CommandItem);
            }
            else if (e.CommandItem == CommandItemChangeMoney)
            {
                this.UpdateChangeMoney(e.CommandItem);
            }
            else if (e.CommandItem == CommandItemReCalcAllocationMoney)
            {
                this.UpdateReCalcAllocationMoney(e.CommandItem);
            }
            else if (e.CommandItem == CommandItemUpdateByConfirming)
            {
                this.UpdateUpdateByConfirming(e.CommandItem);
            }
            else if (e.CommandItem == CommandItemBacthSetting)
            {
                this.UpdateAllocationBatchSetting(e.CommandItem);
            }
            else if (e.CommandItem == CommandItemMaster)
            {
                this.UpdateShowMaster(e.CommandItem);
            }
            else if (e.CommandItem == CommandItemSort)
            {
                this.UpdateSort(e.CommandItem);
            }
            else if (e.CommandItem == CommandItemSetTempKmk)
            {
                this.UpdateSetTempKmk(e.CommandItem);
            }
            else if (e.CommandItem == CommandItemSelectTargetKmk)
            {
                this.UpdateSelectTargetKmk(e.CommandItem);
            }
            else if (e.CommandItem == CommandItemChangeBuGroup)
            {
                // 部門グループ変更の状態は更新しない
            }
            else if (e.CommandItem == CommandItemCheckInputSlip)
            {
                // 修正中、かつ自動起動時以外、かつ却下状態以外の場合に利用できる様にする
                e.CommandItem.Enabled = this.Controller.State == JournalClientState.ModifyMode
                                        && !this.Controller.IsLaunchedByClient
                                        && this.Controller.SlipState != SlipState.Disapprove;
            }
            else if (e.CommandItem == CommandItemInitBuSetting)
            {
                this.UpdateInitBuSetting(e.CommandItem);
            }
            else if (e.CommandItem == CommandItemJournalCopy)
            {
                this.UpdateJournalCopy(e.CommandItem);
            }
            else if (e.CommandItem == CommandItemChangeJournalNumber)
            {
                this.UpdateChangeJournalNumber(e.CommandItem);
            }
        }

        /// <summary>
        /// 修正確認チェックボックスがクリックされた場合に実行されるEventHandler
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SettingMenuItemIsUpdateByConfirming_Click(object sender, EventArgs e)
        {
            // The controller flag mirrors the menu item's Checked value as read when the click is
            // handled.
            this.Controller.IsUpdateByConfirming = this.SettingMenuItemIsUpdateByConfirming.Checked;
        }

        /// <summary>
        /// 連続入力モードがクリックされた場合に実行されるEventHandler
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SettingMenuItemContinuousInput_Click(object sender, EventArgs e)
        {
            // Continuous input mode follows the menu item's Checked value in the same way.
            Controller.IsContinuousInput = SettingMenuItemContinuousInput.Checked;
        }

        /// <summary>
        /// 配賦設定を自動表示するチェックボックスがクリックされた場合に実行される
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SettingMenuItemIsAutoShowAllocationSetting_Click(object sender, EventArgs e)
        {
            // Auto-showing the allocation setting follows the menu item's Checked value in the
            // same way.
            this.Controller.IsAutoShowAllocationSetting = SettingMenuItemIsAutoShowAllocationSetting.Checked;
        }
    }
}
