/*
 * Handles the events of the journal input table and of the search-condition controls on the main
 * form, as part of the MainForm partial class. The table handlers share per-row state on the form:
 * m_DisplayEntity, m_LastSelectRow, m_ValidatingCellName and m_RegistCause. They also use the
 * Controller's InputSlipList, editing flags and search mode. A row goes through
 * Table_EnterInputRow, where cells are enabled or entry is cancelled, then through cell-focus
 * handling, then Table_LeaveInputRow, where changed input is saved and a new row is committed or
 * rolled back. Changes to the account, sub-account, department or date range call EndSearch
 * whenever search mode is on.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using TORMETO.BaseFramework;
using TORMETO.Acc.BusinessEntity;
using TORMETO.Acc.ClCommon;
using TORMETO.Acc.ClTools;
using TORMETO.Acc.UIParts;
using TORMETO.Acc.UIParts.CalculateInfo;
using TORMETO.Acc.UIParts.CodeSet;
using TORMETO.Acc.UIParts.CondSetting;
using TORMETO.Acc.UIParts.Dialogs;
using TORMETO.Acc.UIParts.Label;
using TORMETO.Controls;
using TORMETO.Acc.ClientProxy;
using TORMETO.BusinessEntity;
using LabelStateType = TORMETO.Acc.UIParts.Label.LabelStateType;

namespace TORMETO.Acc.Client.Journal.A250
{
    /// <summary>
    /// 画面クラスです。
    /// </summary>
    public partial class MainForm : JournalCommonClientBase
    {
        #region [Event]

        #region LeftTable
        #region TormetoTable
        /// <summary>
        /// Runs when a cell gets focus, in three passes keyed on the cell name. First it fills a
        /// value the cell needs (remark text, tax class code or journal number). Next it opens the
        /// reference dialog or switches the debit/credit side. Last, it may recalculate the budget
        /// balance, depending on which cell was last validated.
        /// </summary>
        private void Table_GotCellFocus(object sender, CellEventArgs args)
        {
            //Dateならば訂正時と入力時のみ修正可能に変更
            if (Table.IsInsertingRow && args.CellName == "Date")
            {
                // After Table_EnterInputRow, a new row's Date cell is its only enabled cell, so
                // focus on Date during an insert calls ControlCellsEnabled to set the enabled
                // state of the other cells.
                this.ControlCellsEnabled();
            }

            if (args.CellName == "RemText")
            {
                // The remark is filled only when focus arrived with the GotFocus cause or an
                // unknown cause; any other validating cause leaves an empty remark as it is.
                if (this.m_ValidatingCause == ValidatingCause.GotFocus || this.m_ValidatingCause == ValidatingCause.Unknown)
                {
                    object remText = this.GetCellValue(args.Point.Y, args.CellName);
                    // Only an empty remark text is filled, so text already in the cell is never
                    // overwritten here.
                    if ((remText == null || string.IsNullOrEmpty(remText.ToString())))
                    {
                        // GetOnLineValue supplies the candidate remark; a null result becomes an
                        // empty string, and then nothing is set.
                        object value = this.GetOnLineValue(args.Point.Y, args.CellName, remText);
                        string rem = (value == null) ? string.Empty : value.ToString();
                        if (!string.IsNullOrEmpty(rem))
                        {
                            // Copying also depends on the IsRemCopy setting; with it off, the cell
                            // stays empty even when a candidate exists.
                            if (this.Controller.RefAndInputSetting.IsRemCopy)
                            {
                                this.SetMasterRem(args.Point.Y, rem);
                            }
                        }
                    }
                }
            }
            else if (args.CellName == "MainTaxClassCode" && Controller.DisplaySlipStyle == DisplaySlipStyle.Slip)
            {
                // In Slip style the cell shows the code of the tax class whose id is stored on
                // m_DisplayEntity; an id with no matching tax class leaves the cell unchanged.
                int id = this.m_DisplayEntity.MainTaxClassId;
                BETaxClass taxClass = this.Controller.JournalMasters.GetTaxClass(id);
                if(taxClass!=null)
                {
                    //コードの表示
                    this.Controller.IsInitializing = true;
                    // The write happens while Controller.IsInitializing is true, the same way
                    // Table_BeganInsertingRow fills cells, and the flag is lowered right after.
                    this.SetCellValue(args.Point.Y, args.CellName, taxClass.Code);
                    this.Controller.IsInitializing = false;
                }
            }
            else if (args.CellName == "TaxClassCode" && Controller.DisplaySlipStyle == DisplaySlipStyle.Slip)
            {
                // Same as the main-side branch, but it reads the matching side's tax class id.
                int id = this.m_DisplayEntity.MatchTaxClassId;
                BETaxClass taxClass = this.Controller.JournalMasters.GetTaxClass(id);
                if (taxClass != null)
                {
                    //コードの表示
                    this.Controller.IsInitializing = true;
                    this.SetCellValue(args.Point.Y, args.CellName, taxClass.Code);
                    this.Controller.IsInitializing = false;
                }
            }
            else if (args.CellName == "JournalNum" && 
                this.Controller.XComp.Comp.JournalNumberMode == JournalNumberMode.NumberStyle2 &&
                this.Controller.JournalNumber == 0)
            {
                //部署会計モードの場合対応する会社伝票の伝票番号を取得しておく
                this.Controller.JournalNumber = this.Controller.GetNextJournalNumber(this.m_DisplayEntity.Date);
                // In NumberStyle2 mode the number is fetched only when Controller.JournalNumber is
                // still 0, using the entry's date. A 0 returned by GetNextJournalNumber becomes 1,
                // so later focus on the cell finds a non-zero number and does not fetch again.
                if (this.Controller.JournalNumber == 0)
                {
                    this.Controller.JournalNumber = 1;
                }
                // The same number is kept on the controller, the display entity and the cell, so
                // all three agree.
                this.m_DisplayEntity.JournalNumber = this.Controller.JournalNumber;
                this.SetCellValue(args.Point.Y, args.CellName, this.m_DisplayEntity.JournalNumber);
                if (this.Controller != null)
                {
                    // BeginChanged is called because code, not typing, changed the entity;
                    // Table_LeaveInputRow calls EndChanged when the row is left.
                    this.Controller.BeginChanged();
                }
            }
            //参照表示
            if (args.CellName == "KmkCode")
            {
                // Each code cell has its own setting that opens the reference dialog through
                // PerformRefClick on focus. The main and matching tax class cells share one
                // setting, and so do the two department cells.
                if (this.Controller.RefAndInputSetting.IsKmkRefDialogShowAuto)
                {
                    this.Table.PerformRefClick();
                }
            }
            else if (args.CellName == "HojoCode")
            {
                if (this.Controller.RefAndInputSetting.IsHojoRefDialogShowAuto)
                {
                    this.Table.PerformRefClick();
                }
            }
            else if (args.CellName == "CyuCode")
            {
                if (this.Controller.RefAndInputSetting.IsCyuKmkRefDialogShowAuto)
                {
                    this.Table.PerformRefClick();
                }
            }
            else if (args.CellName == "ShoCode")
            {
                if (this.Controller.RefAndInputSetting.IsShoKmkRefDialogShowAuto)
                {
                    this.Table.PerformRefClick();
                }
            }
            else if (args.CellName == "MainTaxClassCode" ||
                     args.CellName == "TaxClassCode")
            {
                if (this.Controller.RefAndInputSetting.IsTaxClassRefDialogShowAuto)
                {
                    this.Table.PerformRefClick();
                }
            }
            else if (args.CellName == "MainBuCode" ||
                     args.CellName == "BuCode")
            {
                if (this.Controller.RefAndInputSetting.IsBuRefDialogShowAuto)
                {
                    this.Table.PerformRefClick();
                }
            }
            else if (args.CellName == "RemCode")
            {
                if (this.Controller.RefAndInputSetting.IsRemRefDialogShowAuto)
                {
                    this.Table.PerformRefClick();
                }
            }
            else if (args.CellName == "Date")
            {
                // The Date cell opens the auto-reference dialog instead of the table's reference
                // button, and only when IsEnableAutoRef also returns true.
                if (this.Controller.RefAndInputSetting.IsAutoRefDialogShowAuto && IsEnableAutoRef())
                {
                    this.ShowAutoRefDialog(args.Point.Y, false);
                }
            }
            #region ''''''''''''''''減歯法貸借変更処理
            else if (args.CellName == "LeftMoney")
            {
                // Focus on a money column that does not match the side returned by DefineLeftRight
                // for MainDrCrMode calls ChangeDrCr(false). LeftMoney switches when
                // DefineLeftRight returns false, and RightMoney switches when it returns true.
                if (!DefineLeftRight(m_DisplayEntity.MainDrCrMode))
                {
                    this.ChangeDrCr(false);
                }
            }
            else if(args.CellName == "RightMoney")
            {
                if (DefineLeftRight(m_DisplayEntity.MainDrCrMode))
                {
                    this.ChangeDrCr(false);
                }
            }
            #endregion

            // The budget balance is recalculated after any validated cell except the remark code,
            // the remark text and the two number cells. An empty m_ValidatingCellName, as left by
            // Table_LeaveInputRow after an allowed move, skips the recalculation.
            if (m_ValidatingCellName != "RemCode" && !string.IsNullOrEmpty(this.m_ValidatingCellName) && 
                m_ValidatingCellName != "RemText" && m_ValidatingCellName != "Number1" && m_ValidatingCellName != "Number2")
            {
                //予算計算
                this.CalculateBudgetBalance();
            }
        }

        /// <summary>
        /// Handles special keys on body cells, and only acts on Space. Handled is set to true for
        /// the remark code, for a department cell whose selection passes the check below, and for
        /// the account code cell. Every other cell returns early and leaves the key to the table.
        /// </summary>
        private void Table_SpecialKeyDown(object sender, SpecialKeyEventArgs args)
        {
            if (args.ElementType != ViewElementType.Cell)
            {
                return;
            }
            //残金額対策
            if (args.KeyData == Keys.Space)
            {
                if (args.CellName == "RemCode")
                {
                    // Space on the remark code clears the remark by passing an empty string, then
                    // moves focus to the money cell on the side chosen by DefineLeftRight.
                    SetMasterRem(args.Point.Y, string.Empty);
                    string cellName = string.Empty;
                    //減歯法現金主義対応
                    if (DefineLeftRight(m_DisplayEntity.MainDrCrMode))
                    {
                        cellName = LeftMoneyCell;
                    }
                    else
                    {
                        cellName = RightMoneyCell;
                    }
                    SetCellFocus(args.Point.Y, cellName);
                }
                else if (args.CellName == MainBuCodeCell ||
                    args.CellName == BuCodeCell)
                {
                    // The fill runs when nothing is selected and the caret is at the start, or
                    // when the selection length equals the company's BuCodeLength. For example,
                    // with a length of 4, selecting 4 characters fills the cell, while selecting 2
                    // returns without handling the key.
                    if ((args.TextSelectionStart == 0 && args.TextSelectionLength == 0) ||
                        (args.TextSelectionLength == this.Controller.XComp.Comp.BuCodeLength))
                    {
                        BEBu bu = null;
                        bool isMain = (args.CellName == MainBuCodeCell);
                        // With IsMatchBuCopy on, the candidate is the other side's department: the
                        // main cell takes MatchBuId and the matching cell takes MainBuId.
                        if (this.Controller.RefAndInputSetting.IsMatchBuCopy)
                        {
                            bu = this.Controller.JournalMasters.GetBu(isMain ? this.m_DisplayEntity.MatchBuId : this.m_DisplayEntity.MainBuId, true);
                        }
                        // AdjustAutoSetBu receives the candidate by reference and can replace it.
                        // If it comes back null, the initial department for the same side's
                        // account is taken from GetInitialBuId and then adjusted a second time.
                        this.AdjustAutoSetBu(ref bu, isMain);
                        if (bu == null)
                        {
                            bu = this.Controller.JournalMasters.GetBu(this.Controller.GetInitialBuId(isMain ? this.m_DisplayEntity.MainKmkId : this.m_DisplayEntity.MatchKmkId), true);
                        }
                        this.AdjustAutoSetBu(ref bu, isMain);
                        this.SetMasterBu(args.Point.Y, bu, true, true, isMain);
                        // After the fill, focus goes to the cell named by GetNextFocusCellName, or
                        // to the table's next input cell when no name is returned. The budget
                        // balance is recalculated only in the named-cell branch.
                        string nextCellName = GetNextFocusCellName(args.CellName, true);
                        if (string.IsNullOrEmpty(nextCellName))
                        {
                            Table.NextInputCell(args.CellName);
                        }
                        else
                        {
                            SetCellFocus(args.Point.Y, nextCellName);
                            this.CalculateBudgetBalance();
                        }
                    }
                    else
                    {
                        return;
                    }
                }
                else if (args.CellName != KmkCodeCell)
                {
                    return;
                }
                args.Handled = true;
            }
        }

        /// <summary>
        /// A click on a cell starts a search only when no calculation is running, search mode is
        /// off and the search conditions pass validation.
        /// </summary>
        private void Table_ClickCell(object sender, CellEventArgs args)
        {
            if (!this.m_IsCalclating && !this.Controller.IsSearchModeOn)
            {
                if (this.ValidateSearchCondition())
                {
                    this.OnSearch();
                }
            }
        }

        /// <summary>
        /// Supplies tooltip text for the hovered cell and cancels the tip whenever the text comes
        /// out empty. The label cell reads LabelString from the row's data. In Each style, the tax
        /// class and department cells get text built from ids on the row's display entity.
        /// </summary>
        private void Table_PopupTipHelp(object sender, TipHelpEventArgs e)
        {
            #region 表示のための行番号
            //表示のための行番号
            int row = e.Point.Y;

            #endregion

            #region 摘要
            if (e.CellName == LabelCell)
            {
                // For the input row, the label text comes from the entity being edited; for other
                // rows, it comes from the first DataList item of the stored slip.
                e.TipText = ConvertForPopupTipHelp<string>
                    (
                        row,
                        (displayEntity) => { return displayEntity.LabelString; },
                        (beInputSlip) => { return beInputSlip.DataList[0].LabelString; },
                        string.Empty
                    );
                if (string.IsNullOrEmpty(e.TipText))
                {
                    e.Cancel = true;
                    return;
                }
            }
            #endregion

            #region 変換が必要な場合
            #region 仕訳単位
            // Only Each style builds tips for the tax class and department cells here; other cells
            // keep the TipText they arrived with.
            if (Controller.DisplaySlipStyle == DisplaySlipStyle.Each)
            {
                // Stored slips are converted with ConvertSlipToDisplayEntity, so the same id
                // fields can be read for any row; a row with no data cancels the tip.
                DisplayEntity_A250 displayEntity = ConvertForPopupTipHelp<DisplayEntity_A250>
                    (row, (d) => { return d; }, (b) => { return ConvertSlipToDisplayEntity(b); }, null);
                if (displayEntity == null)
                {
                    e.Cancel = true;
                    return;
                }
                if (e.CellName == MainTaxClassCodeCell)
                {
                    e.TipText = JournalCommonTools.GetTaxClassPopupText(displayEntity.MainTaxClassId, this.Controller.TaxClassList);
                }
                else if (e.CellName == TaxClassCodeCell)
                {
                    e.TipText = JournalCommonTools.GetTaxClassPopupText(displayEntity.MatchTaxClassId, this.Controller.TaxClassList);
                }
                // Department tips are built only when the company manages departments and the id
                // is non-zero; a zero id leaves the text empty, which cancels the tip.
                if (this.Controller.XComp.Comp.BuManageMode != BuManageMode.NotManage)
                {
                    if (e.CellName == MainBuCodeCell && displayEntity.MainBuId != 0)
                    {
                        e.TipText = JournalCommonTools.GetBuPopupText(displayEntity.MainBuId, displayEntity.MainKmkId, this.Controller.XComp.Comp, this.Controller.JournalMasters);
                    }
                    else if (e.CellName == BuCodeCell && displayEntity.MatchBuId != 0)
                    {
                        e.TipText = JournalCommonTools.GetBuPopupText(displayEntity.MatchBuId, displayEntity.MatchKmkId, this.Controller.XComp.Comp, this.Controller.JournalMasters);
                    }
                }
                if (string.IsNullOrEmpty(e.TipText))
                {
                    e.Cancel = true;
                    return;
                }
            }
            #endregion
            #endregion
        }

        /// <summary>
        /// Picks the data source for a row and applies one of the two converters. While a row is
        /// being inserted, the stored slip is used for every row within InputSlipList. Otherwise,
        /// the current input row uses m_DisplayEntity and other rows use their slip. Rows past the
        /// end of the list, or with a null slip, return defaltValue.
        /// </summary>
        private T ConvertForPopupTipHelp<T>(int row, Func<DisplayEntity_A250, T> converterForDisplayEntity,
            Func<BEInputSlip, T> converterForInputSlip, T defaltValue)
        {
            if (this.Table.IsInsertingRow)
            {
                // Any row at or past Count gives null, so the default is returned.
                BEInputSlip slip = (row < this.Controller.InputSlipList.Count) ? this.Controller.InputSlipList[row] : null;
                if (slip != null)
                {
                    return converterForInputSlip(slip);
                }
            }
            else if (this.Table.InputRow == row)
            {
                return converterForDisplayEntity(this.m_DisplayEntity);
            }
            else if (row < this.Controller.InputSlipList.Count)
            {
                //行エレメントが行データと紐づいたら
                BEInputSlip slip = this.Controller.InputSlipList[row];
                if (slip != null)
                {
                    return converterForInputSlip(slip);
                }
            }
            return defaltValue;
        }

        /// <summary>
        /// Decides whether a row may become the input row. An unadded row selects the journal,
        /// resets the tax info line and enables only the Date cell. An existing row becomes
        /// editable only when it equals m_LastSelectRow and its slip is Modifiable with a non-zero
        /// header id; otherwise its cells are disabled or the entry is cancelled.
        /// </summary>
        private void Table_EnterInputRow(object sender, InputRowEventArgs args)
        {
            if (args.RowState == TableRowState.Unadded)
            {
                this.Controller.ChangeSelectedJounral(true, args.RowIndex);
                // The second-to-last row of CalculateInfo gets the own-side no-tax-calculation
                // text. The matching-side tax mode follows the matching account: NotSet when its
                // id is 0, otherwise MatchTaxCalcMode. Table_RollbackedInsertingRow and
                // Table_SelectedAreaChanged repeat these steps.
                this.CalculateInfo.SetText(this.CalculateInfo.DataRowCount - 2, string.Format("【 自分 : {0} 】", "税計算しない"));
                if (this.m_DisplayEntity.MatchKmkId == 0)
                {
                    this.OnTaxMatch(TaxCalcMode.NotSet, false);
                }
                else
                {
                    this.OnTaxMatch(this.m_DisplayEntity.MatchTaxCalcMode, false);
                }
                foreach (TormetoColumn column in Table.BodyColumns)
                {
                    foreach (TormetoCell cell in column.Cells)
                    {
                        //訂正・入力は以外はcell以外のEnabledはFalse
                        cell.Enabled = (cell.Name == DateCell);
                    }
                }
            }
            else if (args.RowState == TableRowState.Unselected)
            {
                // When the row differs from m_LastSelectRow, every cell is disabled but the entry
                // is not cancelled; editing starts only on a row that equals m_LastSelectRow.
                if (this.m_LastSelectRow != args.RowIndex)
                {
                    foreach (TormetoColumn column in Table.BodyColumns)
                    {
                        foreach (TormetoCell cell in column.Cells)
                        {
                            //訂正・入力は以外はcell以外のEnabledはFalse
                            cell.Enabled = false;
                        }
                    }
                }
                else if (this.Controller.InputSlipList.Count > args.RowIndex && this.Controller.InputSlipList[args.RowIndex].SlipState == SlipState.Modifiable &&
                    this.Controller.InputSlipList[args.RowIndex].Header.Id != 0)
                {
                    // A Modifiable slip with a non-zero header id enables its cells, and
                    // EnterInput returning false cancels the entry. Table_SelectedAreaChanged
                    // reports a slip with id 0 as still being registered.
                    this.ControlCellsEnabled();
                    args.Cancel = !this.Controller.EnterInput();
                }
                else
                {
                    //未処理の場合は入らない
                    args.Cancel = true;
                }
            }
            // m_LastSelectRow is filled here only when it is -1, which happens after Table_Leave
            // or a rolled-back insert; otherwise it keeps its earlier value.
            // Table_InputFrameChanged also updates it.
            if (m_LastSelectRow == -1)
            {
                m_LastSelectRow = args.RowIndex;
            }
        }

        /// <summary>
        /// True only while Table_LeaveInputRow runs; its finally block clears the flag even when
        /// the handler returns early or throws.
        /// </summary>
        public bool IsLeaveInputRow { get; private set; }

        /// <summary>
        /// 行から出る際に呼び出されるイベントメソッドです。
        /// </summary>
        /// <param name="sender">イベント発生元のオブジェクト。</param>
        /// <param name="args">イベントのデータ。</param>
        private void Table_LeaveInputRow(object sender, InputRowEventArgs args)
        {
            #region LeaveInputRow
            // Runs in a fixed order. It blocks moves off the edge rows, stops early in the initial
            // state and blocks a Date-to-Date move. It then records the confirm cause, skips
            // saving after a master deletion, and saves changed input before committing or rolling
            // back. Finally, it clears the editing state if the move was allowed.
            try
            {

                this.IsLeaveInputRow = true;

                #region 行移動制限
                //行移動制限
                if ((args.RowIndex == 0 && args.KeyData == Keys.Up) ||
                    (args.RowState == TableRowState.Unadded && args.RowIndex == Table.DataRowCount
                    && args.KeyData == Keys.Down))
                {
                    // Up from row 0, or Down from an unadded row whose index equals DataRowCount,
                    // is cancelled.
                    args.Cancel = true;
                    return;
                }
                #endregion

                #region 不整合防止
                //不整合防止
                if (this.Controller.State == JournalClientState.InitialState)
                {
                    // In the initial state the move is allowed without saving. The clean-up at the
                    // end is skipped too, so m_RegistCause is not reset.
                    return;
                }
                #endregion

                #region 対方科目対応
                //対方科目対応
                if (Table.InputName == DateCell && m_NextCellName == DateCell)
                {
                    // Leaving while the input cell is Date and m_NextCellName is also Date cancels
                    // the move.
                    args.Cancel = true;
                    return;
                }
                #endregion

                #region 確定原因設定
                // An unknown cause becomes SelectLineChange for Up, Down or no key. Other keys
                // leave it unknown, and a cause already set elsewhere is kept.
                if (this.m_RegistCause == RegistCause.UnKuown)
                {
                    if (args.KeyData == Keys.Up ||
                        args.KeyData == Keys.Down ||
                        args.KeyData == Keys.None)
                    {
                        this.m_RegistCause = RegistCause.SelectLineChange;
                    }
                }
                #endregion

                #region マスタ削除による再集計
                // After a reload deleted the main master, editing is dropped without saving and
                // the move is allowed. EndChanged and m_ValidatingCellName are not touched on this
                // path.
                if (m_MainMasterDeletedByReload)
                {
                    this.Controller.IsEditing = false;
                    this.m_RegistCause = RegistCause.UnKuown;
                    return;
                }
                #endregion

                #region 確定処理
                if (this.Controller.IsEditing)
                {
                    if (this.Controller.CheckInputChanged())
                    {
                        // Save shows its result message unless the previous validating cause was a
                        // change of the selected area.
                        bool prinResultMessage = (this.ValidatingCausePrevRetrieve != ValidatingCause.SelectAreaChange);
                        bool successRegsiter = Save(prinResultMessage);

                        // For a new row, a successful save commits the insert. A failed save
                        // either rolls the row back and ends the change, or cancels the move, as
                        // WhetherToUndoRow decides.
                        if (args.RowState == TableRowState.Unadded)
                        {
                            if (successRegsiter)
                            {
                                this.Table.CommitInsertRow();
                            }
                            else
                            {
                                if (this.WhetherToUndoRow)
                                {
                                    this.Table.RollbackInsertRow();
                                    this.Controller.EndChanged();
                                }
                                else
                                {
                                    args.Cancel = true;
                                }
                            }
                        }
                        else
                        {
                            // For an existing row, a failed save with undo restores the display
                            // from the stored slip, ends the change, unlocks and returns to refer
                            // state. Without undo, the move is cancelled.
                            if (!successRegsiter)
                            {
                                if (this.WhetherToUndoRow)
                                {
                                    this.SetViewData(args.RowIndex, this.Controller.InputSlipList[args.RowIndex]);
                                    this.Controller.EndChanged();
                                    this.Controller.Unlock();
                                    this.ChangeReferState();
                                }
                                else
                                {
                                    args.Cancel = true;
                                }
                            }
                        }
                        //保存に成功した場合は再整列
                        if (successRegsiter)
                        {
                            //ロック中だったら解除
                            this.Controller.Unlock();
                            // Line totals are updated from the saved slip unless the label is
                            // Refer and InputSlipList is no longer than m_LineTotalMoneyList. For
                            // example, 11 slips against 10 totals still runs the update in Refer
                            // state.
                            if (StateLabel.State != LabelStateType.Refer || this.Controller.InputSlipList.Count > this.m_LineTotalMoneyList.Count)
                            {
                                this.UpdateLineTotalMoney(UpdateLineTotalMoneyType.Register, this.Controller.InputSlipList[args.RowIndex]);
                            }
                            this.ChangeReferState();
                        }
                    }
                    else
                    {
                        // With editing on but no changed input, nothing is saved; the lock is
                        // released and the form returns to refer state.
                        this.Controller.Unlock();
                        this.ChangeReferState();
                    }
                }
                #endregion

                #region 遷移許可に伴う後処理
                // This clean-up runs only when the move was allowed, so a cancelled move keeps
                // IsEditing, the pending change and m_ValidatingCellName.
                if (args.Cancel == false)
                {
                    this.Controller.IsEditing = false;
                    this.Controller.EndChanged();
                    this.m_ValidatingCellName = string.Empty;
                }
                #endregion

                //後始末
                this.m_RegistCause = RegistCause.UnKuown;
            }
            finally
            {
	            this.IsLeaveInputRow = false;
            }
            #endregion
        }

        /// <summary>
        /// Row header balances are refreshed whenever the first visible row of the table changes.
        /// </summary>
        private void Table_ViewRowStartChanged(object sender, EventArgs e)
        {
            this.SetHeadZanMoney();
        }

        /// <summary>
        /// Fills every cell of the row being inserted. The department code and name come from the
        /// current main department id, the date cell gets the controller's default date, and the
        /// journal number cell gets the auto marker when AutoNumberMode is on. All other cells get
        /// empty text. IsInitializing stays true for the whole loop and is restored in finally.
        /// </summary>
        private void Table_BeganInsertingRow(object sender, EventArgs e)
        {
            try
            {
                this.Controller.IsInitializing = true;
                // A missing department gives an empty code and name rather than null.
                BEBu bu = this.Controller.JournalMasters.GetBu(this.m_DisplayEntity.MainBuId, false);
                string code = (bu != null) ? bu.Code : string.Empty;
                string name = (bu != null) ? bu.Name : string.Empty;
                foreach (TormetoColumn column in Table.BodyColumns)
                {
                    foreach (TormetoCell cell in column.Cells)
                    {
                        #region 補助セル
                        if (cell.Name == MainBuCodeCell)
                        {
                            SetCellValue(Table.InsertRowIndex, MainBuCodeCell, code);
                        }
                        else if (cell.Name == MainBuTextCell)
                        {
                            SetCellValue(Table.InsertRowIndex, MainBuTextCell, name);
                        }
                        #endregion
                        else if (cell.Name == DateCell)
                        {
                            SetCellValue(Table.InsertRowIndex, cell.Name, this.Controller.DefaultDate);
                        }
                        else if (cell.Name == JournalNumCell &&
                            this.Controller.AutoNumberMode)
                        {
                            // The auto marker is written with SetInsertCellValue rather than
                            // SetCellValue.
                            Table.SetInsertCellValue(cell.Name, "自動");
                        }
                        else
                        {
                            SetCellValue(Table.InsertRowIndex, cell.Name, string.Empty);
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
        /// After an insert is committed, colours the input row's tax cells when the entry has tax
        /// money. The own tax class is used if it exists with a non-zero rate, which keeps isSplit
        /// true. Otherwise the matching class is used with isSplit false, and no matching class
        /// means no colouring. For example, an own rate of 0 with a matching class present calls
        /// SetTaxCellColor(row, false).
        /// </summary>
        private void Table_CommittedInsertingRow(object sender, EventArgs e)
        {
            #region 消費税を使用するかのフラグ
            // A zero tax amount returns before any tax class lookup, leaving the colours as they
            // are.
            if (this.m_DisplayEntity.TaxMoney == 0)
            {
                return;
            }
            bool isSplit = true;
            BETaxClass taxClass = null;

            #region 1.　自身の税コードが-1でない場合-> 自身の税コードを使用
            taxClass = this.Controller.JournalMasters.GetTaxClass(this.m_DisplayEntity.MainTaxClassId);
            #endregion

            #region 2.　自身の税コードが-1で対方税コードが 0以上の行-> 対方の税を使用
            if (taxClass == null || taxClass.Rate == 0)
            {
                taxClass = this.Controller.JournalMasters.GetTaxClass(this.m_DisplayEntity.MatchTaxClassId);
                if (taxClass == null)
                {
                    return;
                }
                isSplit = false;
            }
            #endregion

            #endregion            

            SetTaxCellColor(this.Table.InputRow, isSplit);
        }

        /// <summary>
        /// After an insert is rolled back, this resets the row colours and reselects the journal at
        /// the input row without inserting. It then clears m_LastSelectRow, so the next entered row
        /// is recorded afresh. The tax info line then follows the selection height, as in
        /// Table_SelectedAreaChanged.
        /// </summary>
        private void Table_RollbackedInsertingRow(object sender, EventArgs e)
        {
            AdjustBackColorForDelete();
            this.Controller.ChangeSelectedJounral(false, this.Table.InputRow);
            m_LastSelectRow = -1;
            if (Table.SelectedArea.Height == 1)
            {
                CalculateInfo.SetText(CalculateInfo.DataRowCount - 2, string.Format("【 自分 : {0} 】", "税計算しない"));
                if (this.m_DisplayEntity.MatchKmkId == 0)
                {
                    this.OnTaxMatch(TaxCalcMode.NotSet, false);
                }
                else
                {
                    this.OnTaxMatch(this.m_DisplayEntity.MatchTaxCalcMode, false);
                }
            }
            else if (Table.SelectedArea.Height > 1)
            {
                // With several rows selected, the own-side label is blanked with six full-width
                // spaces, the matching mode is set to NotSet and the header message is cleared.
                this.CalculateInfo.SetText(this.CalculateInfo.DataRowCount - 2, string.Format("【 自分 : {0} 】", "\u3000\u3000\u3000\u3000\u3000\u3000"));
                this.OnTaxMatch(TaxCalcMode.NotSet, false);
                this.SetHeaderLabelInfoMessage(string.Empty);
            }
        }

        /// <summary>
        /// Turns a typed year, month and day into a date. A day past the month's end is clamped to
        /// the last day, so day 31 in a 30-day month becomes 30. ClTool.AdjustDate then fits the
        /// result against the company's StartDate and EndDate.
        /// </summary>
        private void Table_FixInputDateCell(object sender, DateCellFixInputDateEventArgs e)
        {
            IntDate date;
            int lastDay = IntDate.DaysInMonth(e.Year, e.Month);
            if (lastDay < e.Day)
            {
                // Clamping first keeps the DateTime constructor from throwing on a day past the
                // month's end.
                date = new IntDate(new DateTime(e.Year, e.Month, lastDay));
            }
            else
            {
                date = new IntDate(new DateTime(e.Year, e.Month, e.Day));
            }

            e.FixedDate =
                TORMETO.Acc.ClCommon.ClTool.AdjustDate
                (
                    this.Controller.XComp.Comp.StartDate,
                    this.Controller.XComp.Comp.EndDate,
                    date
                );
        }

        private void Table_InputFrameChanged(object sender, EventArgs e)
        {
            // Tracks the input frame's row, so Table_EnterInputRow compares the entered row
            // against it.
            m_LastSelectRow = Table.InputFrame.Y;
        }

        /// <summary>
        /// For a single selected row inside InputSlipList, this selects that journal. When not
        /// inserting, it warns if the slip failed registration or has header id 0, then resets the
        /// tax info line. A multi-row selection blanks the tax info and clears the view. A single
        /// row outside the list changes nothing.
        /// </summary>
        private void Table_SelectedAreaChanged(object sender, EventArgs e)
        {
            if (Table.SelectedArea.Height == 1)
            {
                int selectedRow = Table.SelectedArea.Y;
                if (0 <= selectedRow && selectedRow < this.Controller.InputSlipList.Count)
                {
                    this.Controller.ChangeSelectedJounral(Table.IsInsertingRow, selectedRow);
                    if (!Table.IsInsertingRow)
                    {
                        // m_LineTotalMoneyList is read at the same index as InputSlipList; a null
                        // entry skips both messages.
                        LineTotalInfo lt = m_LineTotalMoneyList[selectedRow];
                        if (lt != null)
                        {
                            if (lt.IsErrorLine)
                            {
                                this.SetHeaderLabelInfoMessage("登録に失敗した伝票のため編集できません。");
                            }
                            else if (this.Controller.InputSlipList[selectedRow].Header.Id == 0)
                            {
                                this.SetHeaderLabelInfoMessage("登録中の伝票のため編集できません。");
                            }
                        }
                    }
                    this.CalculateInfo.SetText(this.CalculateInfo.DataRowCount - 2, string.Format("【 自分 : {0} 】", "税計算しない"));
                    if (this.m_DisplayEntity.MatchKmkId == 0)
                    {
                        this.OnTaxMatch(TaxCalcMode.NotSet, false);
                    }
                    else
                    {
                        this.OnTaxMatch(this.m_DisplayEntity.MatchTaxCalcMode, false);
                    }
                }
            }
            else if (Table.SelectedArea.Height > 1)
            {
                this.CalculateInfo.SetText(this.CalculateInfo.DataRowCount - 2, string.Format("【 自分 : {0} 】", "\u3000\u3000\u3000\u3000\u3000\u3000"));
                this.OnTaxMatch(TaxCalcMode.NotSet, false);
                this.SetHeaderLabelInfoMessage(string.Empty);
                this.View.ClearCellValues();
            }
        }

        private void Table_Leave(object sender, EventArgs e)
        {
            // Setting -1 makes Table_EnterInputRow record the next entered row as m_LastSelectRow.
            m_LastSelectRow = -1;
        }
        #endregion

        #region CodeSet KmkCode
        /// <summary>
        /// Stores the chosen account as MainKmk and its id on the display entity (0 when none), and
        /// always resets MainHojoId to 0. Ids are compared with null counted as 0, so only a
        /// different id ends an active search.
        /// </summary>
        private void CodeSettingKmk_SelectedKmkChanged(object sender, EventArgs e)
        {
            //科目を設定
            BEKmk kmk = CodeSettingKmk.SelectedKmk;
            BEKmk oldKmk = this.MainKmk;
            this.MainKmk = kmk;
            this.m_DisplayEntity.MainHojoId = 0;
            int newId = kmk == null ? 0 : kmk.Id;
            int oldId = oldKmk == null ? 0 : oldKmk.Id;
            if(newId != oldId && this.Controller.IsSearchModeOn)
            {
                this.Controller.EndSearch();
            }
            if (this.MainKmk == null)
            {
                this.m_DisplayEntity.MainKmkId = 0;
                return;
            }
            this.m_DisplayEntity.MainKmkId = this.MainKmk.Id;
        }
        #endregion

        #region CodeSetHojo
        /// <summary>
        /// Follows the same pattern for the sub-account: replacing null with null, or picking the
        /// same id again, keeps the search running.
        /// </summary>
        private void CodeSettingKmk_SelectedHojoChanged(object sender, EventArgs e)
        {
            BEHojo hojo = this.CodeSettingKmk.SelectedHojo;
            BEHojo oldHojo = this.MainHojo;
            int newId = hojo == null ? 0 : hojo.Id;
            int oldId = oldHojo == null ? 0 : oldHojo.Id;
            this.MainHojo = this.CodeSettingKmk.SelectedHojo;
            if (this.MainHojo == null)
            {
                this.m_DisplayEntity.MainHojoId = 0;
            }
            else
            {
                this.m_DisplayEntity.MainHojoId = this.MainHojo.Id;
            }

            if (newId != oldId && this.Controller.IsSearchModeOn)
            {
                this.Controller.EndSearch();
            }
        }

        #endregion

        #region CodeSet BuCode
        /// <summary>
        /// The selection can be nothing, a department (BEBu) or a department group (BEBuGroup),
        /// kept in MainBu as an id plus an IsGroup flag. m_DisplayEntity.MainBuId holds only a
        /// single department's id and is 0 for a group or nothing. Picking the current value again
        /// returns early, so the search is not ended.
        /// </summary>
        private void CodeSetBu_SelectedDataChanged(object sender, EventArgs e)
        {
            BEBuEx bux = this.CodeSetBu.SelectedData as BEBuEx;
            if (bux == null)
            {
                if (this.MainBu.BuId == 0)
                {
                    return;
                }
                this.MainBu.BuId = 0;
                this.MainBu.IsGroup = false;
                this.m_DisplayEntity.MainBuId = 0;
            }
            else
            {
                BEBu bu = bux.Target as BEBu;
                if (bu != null)
                {
                    if (this.MainBu.IsGroup == false && this.MainBu.BuId == bu.Id)
                    {
                        return;
                    }
                    this.m_DisplayEntity.MainBuId = bu.Id;
                    this.MainBu.BuId = bu.Id;
                    this.MainBu.IsGroup = false;
                }
                else
                {
                    BEBuGroup bug = bux.Target as BEBuGroup;
                    if (bug != null)
                    {
                        if (this.MainBu.IsGroup && this.MainBu.BuId == bug.Id)
                        {
                            return;
                        }
                        this.MainBu.BuId = bug.Id;
                        this.MainBu.IsGroup = true;
                    }
                    else
                    {
                        this.MainBu.BuId = 0;
                        this.MainBu.IsGroup = false;
                    }
                    this.m_DisplayEntity.MainBuId = 0;
                }
            }

            if (this.Controller.IsSearchModeOn)
            {
                this.Controller.EndSearch();
            }
        }
        #endregion

        #region Search
        private void ButtonCalc_Click(object sender, EventArgs e)
        {
            if (this.Controller.IsEditing)
            {
                // An open edit row is validated before the button acts.
                Table.ValidateInputRow();
            }

            // The button toggles: while a calculation is running it ends the search; otherwise it
            // clears the view and searches once the conditions pass validation.
            if (m_IsCalclating)
            {
                this.Controller.EndSearch();
            }
            else
            {
                if (this.ValidateSearchCondition())
                {
                    this.View.ClearCellValues();
                    this.OnSearch();
                }
            }
        }

        /// <summary>
        /// Changing the end of the date range in search mode validates any open edit row and then
        /// ends the search; outside search mode it does nothing.
        /// </summary>
        private void RangeDate_DateChangedTo(object sender, EventArgs e)
        {
            if (this.Controller.IsSearchModeOn)
            {
                if (this.Controller.IsEditing)
                {
                    Table.ValidateInputRow();
                }
                this.Controller.EndSearch();
            }
        }

        /// <summary>
        /// Same as the end-date handler, but for the start of the range.
        /// </summary>
        private void RangeDate_DateChangedFrom(object sender, EventArgs e)
        {
            if (this.Controller.IsSearchModeOn)
            {
                if (this.Controller.IsEditing)
                {
                    Table.ValidateInputRow();
                }
                this.Controller.EndSearch();
            }
        }
        #endregion

        #endregion

        #endregion
    }
}
