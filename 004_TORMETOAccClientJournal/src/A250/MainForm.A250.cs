/*
 * Handles the A250 journal form's commands, decides when each command is enabled, and supplies
 * cell values to the table. OnLinePaste takes an entity from the clipboard and makes it the shared
 * m_DisplayEntity. It then writes that entity's values into the table's input row, looking up each
 * id through Controller.JournalMasters. Each Update method sets a TormetoCommandItem's Enabled
 * from table focus and selection, controller state, m_IsCalclating and the current display entity.
 * Table_DemandCellData fills cells row by row from Controller.InputSlipList, showing the input row
 * from m_DisplayEntity instead. In OnLinePaste the order matters: cells are filled first, then
 * OnTaxMatch, SetTaxCellColor and ControlCellsEnabled run, and BeginChanged runs before
 * CalculateBudgetBalance.
 */
using System;
using System.Windows.Forms;


using TORMETO.Controls;
using TORMETO.BaseFramework;

using TORMETO.Acc.ClTools;
using TORMETO.Acc.BusinessEntity;
using TORMETO.Acc.Client;
using TORMETO.Acc.ClCommon;

namespace TORMETO.Acc.Client.Journal.A250
{
    public partial class MainForm : JournalCommonClientBase
    {
        #region Commands

        /// <summary>
        /// Replaces the display entity with the clipboard entity and fills the input row cell by
        /// cell. When GetClipboardInputSlipList returns null, it returns before anything changes,
        /// so the previous display entity and row stay as they were.
        /// </summary>
        private void OnLinePaste()
        {
            DisplayEntity_A250 entity = GetClipboardInputSlipList();
            if (entity == null)
            {
                return;
            }

            int row = Table.InputRow;
            // Stays 0 when there was no previous display entity, so a pasted line then gets
            // journal number 0 rather than the number carried in the clipboard.
            int backupJournalNumber = 0;
            if (m_DisplayEntity != null)
            {
                backupJournalNumber = m_DisplayEntity.JournalNumber;
            }
            m_DisplayEntity = entity;

            object value = null;
            // matchLeft decides which side receives the money, tax mark and tax money values; the
            // cell on the other side is cleared each time.
            bool matchLeft = DefineLeftRight(m_DisplayEntity.MainDrCrMode);

            // Either lookup may return null. A null matchKmk clears KmkCode and KmkText below;
            // both results are also passed to GetBuEnabled as they are.
            BEKmk mainKmk = this.Controller.JournalMasters.GetKmk(m_DisplayEntity.MainKmkId, false);
            BEKmk matchKmk = this.Controller.JournalMasters.GetKmk(m_DisplayEntity.MatchKmkId, false);

            //転記日
            SetCellValue(row, "Date", m_DisplayEntity.Date);

            //伝票番号は元のままとする、前後の転記日では採番が重複する可能性が（低いが）あるので
            m_DisplayEntity.JournalNumber = backupJournalNumber;


            //主科目税区分
            BETaxClass mainTaxClass = this.Controller.JournalMasters.GetTaxClass(m_DisplayEntity.MainTaxClassId);
            // Code cells are written only when DisplaySlipStyle is Code, but the Name cell is
            // written in every style. A missing tax class clears the cells instead of leaving the
            // previous row's values.
            if (mainTaxClass != null)
            {
                if (this.Controller.DisplaySlipStyle == TORMETO.Acc.ClCommon.DisplaySlipStyle.Code)
                {
                    SetCellValue(row, "MainTaxClassCode", mainTaxClass.Code);
                }
                SetCellValue(row, "MainTaxClassName", mainTaxClass.Name);
            }
            else
            {
                if (this.Controller.DisplaySlipStyle == TORMETO.Acc.ClCommon.DisplaySlipStyle.Code)
                {
                    SetCellValue(row, "MainTaxClassCode", string.Empty);
                }
                SetCellValue(row, "MainTaxClassName", string.Empty);
            }

            //主科目部門
            if (JournalCommonTools.GetBuEnabled(mainKmk, this.Controller.XComp.Comp) == true)
            {
                BEBu bu = this.Controller.JournalMasters.GetBu(m_DisplayEntity.MainBuId, false);
                if (bu != null)
                {
                    SetCellValue(row, "MainBuCode", bu.Code);
                    SetCellValue(row, "MainBuText", bu.Name);
                }
                else
                {
                    SetCellValue(row, "MainBuCode", string.Empty);
                    SetCellValue(row, "MainBuText", string.Empty);
                }
            }
            else
            {
                SetCellValue(row, "MainBuCode", string.Empty);
                SetCellValue(row, "MainBuText", string.Empty);
            }


            //相手科目
            if (matchKmk != null)
            {
                SetCellValue(row, "KmkCode", matchKmk.Code);
                SetCellValue(row, "KmkText", matchKmk.Name);
            }
            else
            {
                SetCellValue(row, "KmkCode", string.Empty);
                SetCellValue(row, "KmkText", string.Empty);
            }

            //相手補助
            BEHojo hojo = this.Controller.JournalMasters.GetHojo(m_DisplayEntity.MatchHojoId);
            // The Hojo's type picks the target cell: type Hojo goes to HojoCode, type Cyu goes to
            // CyuCode. Both write the name to HojoText. A missing Hojo, or any other type, clears
            // all five related cells.
            if (hojo != null && hojo.HojoType == HojoType.Hojo)
            {
                SetCellValue(row, "HojoCode", hojo.Code);

                SetCellValue(row, "HojoText", hojo.Name);

            }
            else if (hojo != null && hojo.HojoType == HojoType.Cyu)
            {
                SetCellValue(row, "CyuCode", hojo.Code);

                SetCellValue(row, "HojoText", hojo.Name);

                // The Sho lookup runs only when the Cyu Hojo reports at least one Sho; with
                // ShoCount 0 the Sho cells are not touched here.
                if (hojo.ShoCount > 0)
                {
                    BEHojo shoHojo = this.Controller.JournalMasters.GetHojo(m_DisplayEntity.MatchShoId);
                    if (shoHojo != null)
                    {
                        SetCellValue(row, "ShoCode", shoHojo.Code);

                        SetCellValue(row, "ShoText", shoHojo.Name);
                    }
                    else
                    {
                        SetCellValue(row, "ShoCode", string.Empty);
                        SetCellValue(row, "ShoText", string.Empty);
                    }
                }
            }
            else
            {
                SetCellValue(row, "HojoCode", string.Empty);
                SetCellValue(row, "CyuCode", string.Empty);
                SetCellValue(row, "HojoText", string.Empty);
                SetCellValue(row, "ShoCode", string.Empty);
                SetCellValue(row, "ShoText", string.Empty);
            }

            //相手部門
            if (JournalCommonTools.GetBuEnabled(matchKmk, this.Controller.XComp.Comp) == true)
            {
                BEBu bu = this.Controller.JournalMasters.GetBu(m_DisplayEntity.MatchBuId, false);
                if (bu != null)
                {
                    SetCellValue(row, "BuCode", bu.Code);
                    SetCellValue(row, "BuName", bu.Name);
                }
                else
                {
                    SetCellValue(row, "BuCode", string.Empty);
                    SetCellValue(row, "BuName", string.Empty);
                }
            }
            else
            {
                SetCellValue(row, "BuCode", string.Empty);
                SetCellValue(row, "BuName", string.Empty);
            }

            //相手税区分
            BETaxClass matchTaxClass = this.Controller.JournalMasters.GetTaxClass(m_DisplayEntity.MatchTaxClassId);
            if (matchTaxClass != null)
            {
                if (this.Controller.DisplaySlipStyle == TORMETO.Acc.ClCommon.DisplaySlipStyle.Code)
                {
                    SetCellValue(row, "TaxClassCode", matchTaxClass.Code);
                }
                SetCellValue(row, "TaxClassName", matchTaxClass.Name);
            }
            else
            {
                if (this.Controller.DisplaySlipStyle == TORMETO.Acc.ClCommon.DisplaySlipStyle.Code)
                {
                    SetCellValue(row, "TaxClassCode", string.Empty);
                }
                SetCellValue(row, "TaxClassName", string.Empty);
            }

            //借方金額
            if (m_DisplayEntity.Money != Decimal.Zero)
            {
                value = m_DisplayEntity.Money;
            }

            if (matchLeft)
            {
                SetCellValue(row, "LeftMoney", value);
                SetCellValue(row, "RightMoney", string.Empty);
            }
            else
            {
                SetCellValue(row, "LeftMoney", string.Empty);
                SetCellValue(row, "RightMoney", value);
            }

            //貸方マーク、ヌル以外の文字の挿入。
            value = null;
            // The tax mark is "(" for Inclusive and ">" for External, and only when TaxMoney is
            // non-zero. Any other mode, or zero tax, gives null. Example: TaxMoney 80, Inclusive,
            // matchLeft false gives RightTaxCalcMode "(" and LeftTaxCalcMode empty.
            if (m_DisplayEntity.TaxMoney != Decimal.Zero)
            {
                if (m_DisplayEntity.TaxCalcMode == TaxCalcMode.Inclusive)
                {
                    value = "(";
                }
                else if (m_DisplayEntity.TaxCalcMode == TaxCalcMode.External)
                {
                    value = ">";
                }
            }

            if (matchLeft)
            {
                SetCellValue(row, "LeftTaxCalcMode", value);
                SetCellValue(row, "RightTaxCalcMode", string.Empty);
            }
            else
            {
                SetCellValue(row, "LeftTaxCalcMode", string.Empty);
                SetCellValue(row, "RightTaxCalcMode", value);
            }

            //消費税額欄。
            value = null;
            // Same zero rule as the money cell: a TaxMoney of 0 is written as null.
            if (m_DisplayEntity.TaxMoney != Decimal.Zero)
            {
                value = m_DisplayEntity.TaxMoney;
            }

            if (matchLeft)
            {
                SetCellValue(row, "LeftTaxMoney", value);
                SetCellValue(row, "RightTaxMoney", string.Empty);
            }
            else
            {
                SetCellValue(row, "LeftTaxMoney", string.Empty);
                SetCellValue(row, "RightTaxMoney", value);
            }

            //摘要欄
            value = null;
            // Summary, Number1 and Number2 are copied as they are, with no null or empty handling
            // of their own.
            value = m_DisplayEntity.Summary;
            SetCellValue(row, "RemText", value);

            //番号１、２
            value = null;
            value = m_DisplayEntity.Number1;
            SetCellValue(row, "Number1", value);

            value = null;
            value = m_DisplayEntity.Number2;
            SetCellValue(row, "Number2", value);

            //　ラベルバー
            value = null;
            // LabelId 0 is shown as -1; any other id is shifted down by one. For example, LabelId
            // 3 is stored in the Label cell as 2.
            if (m_DisplayEntity.LabelId == 0)
            {
                value = -1;//ラベルなしを表示する
            }
            else
            {
                value = m_DisplayEntity.LabelId - 1;
            }
            SetCellValue(row, "Label", value);

            //インオペ区分
            value = null;

            // The InTranName cell receives an image index from GetInTranImageIndex, not the
            // InTranType value itself.
            int itemValue = JournalCommonTools.GetInTranImageIndex(m_DisplayEntity.InTranType);
            SetCellValue(row, "InTranName", itemValue);

            // Any InTranType other than Normal marks the entity's InTranSetting as Manual; Normal
            // clears it. The flag is set on the pasted entity, which is now m_DisplayEntity.
            if (m_DisplayEntity.InTranType != InTranType.Normal)
            {
                m_DisplayEntity.InTranSetting.Manual = true;

            }
            else
            {
                m_DisplayEntity.InTranSetting.Manual = false;

            }
            value = null;



            //貸借反転の時の定型摘要、消費税で処理が異なるので先に実行しておく。
            OnTaxMatch(m_DisplayEntity.MatchTaxCalcMode, false);

            // checkCalcMode stays true unless the main tax class is missing or has a zero rate and
            // a match tax class resolves. Example: main Rate 0 with a found match class gives
            // false.
            bool checkCalcMode = true;

            if (mainTaxClass == null || mainTaxClass.Rate == Decimal.Zero)
            {
                matchTaxClass = this.Controller.JournalMasters.GetTaxClass(m_DisplayEntity.MatchTaxClassId);
                if (matchTaxClass != null)
                {
                    checkCalcMode = false;
                }
            }
            // Table.InputRow is the same row the cells above were written to.
            SetTaxCellColor(Table.InputRow, checkCalcMode);

            //セルの状態を設定する。
            ControlCellsEnabled();


            // BeginChanged is called before CalculateBudgetBalance, so the recalculation runs
            // after the controller has been told the data changed.
            if (this.Controller != null)
            {
                this.Controller.BeginChanged();
            }

            CalculateBudgetBalance();
        }


        private void OnClose()
        {
            this.Close();
        }

        /// <summary>
        /// Opens the reference and input setting only when a controller exists; otherwise the
        /// command does nothing.
        /// </summary>
        private void OnInputSetting()
        {
            if (this.Controller != null)
            {
                this.Controller.ShowRefAndInputSetting();
            }
        }

        private void OnInitBuSetting()
        {
            this.Controller.ShowInitialBuDialog();
        }

        private void OnBuGroupChange()
        {
            this.Controller.ShowBuGroupSettingDialog();
        }

        /// <summary>
        /// Hands control to the launcher menu through the client's CallReceiver.
        /// </summary>
        private void OnMainMenu()
        {
            this.Controller.ClientInfo.CallReceiver.ActivateLauncherMenu();
        }

        #endregion
        #region Update

        /// <summary>
        /// Enabled only when the table has focus, is not inserting a row, and exactly one row is
        /// selected. The checked index is one above the selection except at row 0: Y 5 checks
        /// InputSlipList[4], Y 0 checks [0]. While not calculating the item is always enabled;
        /// during calculation the checked entry must be non-null.
        /// </summary>
        private void UpdateInsert(TormetoCommandItem item)
        {
            if (Table.ContainsFocus == true &&
                Table.IsInsertingRow == false)
            {
                if (Table.SelectedArea.Height == 1)
                {
                    int row = Table.SelectedArea.Y;
                    if (row > 0)
                    {
                        row = row - 1;
                    }

                    item.Enabled = !m_IsCalclating || this.Controller.InputSlipList[row] != null;
                    return;
                }
            }
            item.Enabled = false;
        }

        /// <summary>
        /// Requires a selected, modifiable entity, table focus, state Create or Modify, and a
        /// single-row selection. Even then, an entity whose Header.Id is 0 keeps the command
        /// disabled.
        /// </summary>
        private void UpdateLineDelete(TormetoCommandItem item)
        {
            if (this.Controller != null && this.Controller.SelectedEntity != null && Table.ContainsFocus &&
                this.Controller.ModifiableEntity)
            {
                if (this.Controller.State == JournalClientState.Create || this.Controller.State == JournalClientState.Modify)
                {
                    if (Table.SelectedArea.Height == 1)
                    {
                        item.Enabled = this.Controller.SelectedEntity.Header.Id != 0;
                        return;
                    }
                }
            }
            item.Enabled = false;
        }

        /// <summary>
        /// Needs search mode, focus and a non-empty selection. When not calculating, or while
        /// inserting a row, it is enabled at once. Otherwise a selection starting at or past
        /// DataRowCount disables it, and every selected row inside InputSlipList must be non-null.
        /// Rows past the list end stop the check instead of disabling. Example: Y 2, Height 3, list
        /// count 4 checks rows 2 and 3 only.
        /// </summary>
        private void UpdateLineCopy(TormetoCommandItem item)
        {
            if (this.Controller != null && this.Controller.IsSearchModeOn && Table.ContainsFocus)
            {
                if (Table.SelectedArea.Height > 0)
                {
                    if (m_IsCalclating == false || Table.IsInsertingRow == true)
                    {
                        item.Enabled = true;
                        return;
                    }

                    int count = Table.SelectedArea.Height;
                    int index = Table.SelectedArea.Y;

                    if (index >= Table.DataRowCount)
                    {
                        item.Enabled = false;
                        return;
                    }

                    for (int i = 0; i < count; i++)
                    {
                        int row = index + i;
                        if (row >= this.Controller.InputSlipList.Count)
                        {
                            break;
                        }
                        if (this.Controller.InputSlipList[row] == null)
                        {
                            item.Enabled = false;
                            return;
                        }
                    }
                    item.Enabled = true;
                    return;
                }
            }
            item.Enabled = false;
        }

        /// <summary>
        /// Paste needs clipboard text and a modifiable entity, and is allowed only in Create or New
        /// state. Modify is not accepted here, unlike for line delete.
        /// </summary>
        private void UpdateLinePaste(TormetoCommandItem item)
        {
            if (Table.ContainsFocus && this.Controller != null &&
                this.Controller.ModifiableEntity && CommandManager.ClipboardViewer.HasText)
            {
                if (this.Controller.State == JournalClientState.Create || this.Controller.State == JournalClientState.New)
                {
                    item.Enabled = true;
                    return;
                }
            }
            item.Enabled = false;
        }

        /// <summary>
        /// Enabled only for an existing display entity whose SlipState is None, and only while the
        /// input cell is RemText or RemCode. UpdateNumber applies the same rule.
        /// </summary>
        private void UpdateHojo(TormetoCommandItem item)
        {
            //転送前はコマンドを使えなくする
            if (m_DisplayEntity == null || m_DisplayEntity.SlipState != SlipState.None)
            {
                item.Enabled = false;
                return;
            }

            //コードか摘要欄にカーソルが入っている場合に表示
            if (Table.InputName == "RemText" || Table.InputName == "RemCode")
            {
                item.Enabled = true;
            }
            else
            {
                item.Enabled = false;
            }

        }

        private void UpdateNumber(TormetoCommandItem item)
        {
            //転送前はコマンドを使えなくする
            if (m_DisplayEntity == null || m_DisplayEntity.SlipState != SlipState.None)
            {
                item.Enabled = false;
                return;
            }

            //コードか摘要欄にカーソルが入っている場合に表示
            if (Table.InputName == "RemText" || Table.InputName == "RemCode")
            {
                item.Enabled = true;
            }
            else
            {
                item.Enabled = false;
            }
        }

        private void UpdateMaster(TormetoCommandItem item)
        {
            item.Enabled = true;

        }

        private void UpdateInputSetting(TormetoCommandItem item)
        {
            item.Enabled = !m_IsCalclating;
        }

        /// <summary>
        /// For a single selected row in Create or New state, an inserting row or a row past the
        /// data enables the command. Otherwise the row's line total must exist and not be an error
        /// line. Because of the earlier checks, m_LineTotalMoneyList is only indexed for rows below
        /// DataRowCount.
        /// </summary>
        private void UpdateTaxMatch(TormetoCommandItem item)
        {
            if (Table.ContainsFocus && this.Controller != null &&
                this.Controller.ModifiableEntity)
            {
                if (Table.SelectedArea.Height == 1)
                {
                    if (this.Controller.State == JournalClientState.Create || this.Controller.State == JournalClientState.New)
                    {
                        item.Enabled = Table.IsInsertingRow ||
                                 Table.SelectedArea.Y >= Table.DataRowCount ||
                                 (m_LineTotalMoneyList[Table.SelectedArea.Y] != null &&
                                  !m_LineTotalMoneyList[Table.SelectedArea.Y].IsErrorLine);
                        return;
                    }
                }
            }
            item.Enabled = false;
        }

        /// <summary>
        /// IsEnableAutoRef is evaluated only after focus, controller and modifiable checks pass,
        /// because &amp;&amp; stops at the first false.
        /// </summary>
        private void UpdateAuto(TormetoCommandItem item)
        {
            item.Enabled = Table.ContainsFocus && this.Controller != null &&
                 this.Controller.ModifiableEntity && IsEnableAutoRef();

        }

        /// <summary>
        /// Disabled for SlipState Buy, Etc and Un. For an existing row, the slip must be loaded
        /// (non-null) and have a non-zero Header.Id; an inserting row or a row past the data passes
        /// directly.
        /// </summary>
        private void UpdateLabel(TormetoCommandItem item)
        {
            if (this.Controller != null && Table.ContainsFocus)
            {
                if (Table.SelectedArea.Height == 1 && m_DisplayEntity != null &&
                    m_DisplayEntity.SlipState != SlipState.Buy &&
                    m_DisplayEntity.SlipState != SlipState.Etc &&
                    m_DisplayEntity.SlipState != SlipState.Un)
                {
                    item.Enabled = Table.IsInsertingRow ||
                            Table.SelectedArea.Y >= Table.DataRowCount ||
                            (this.Controller.InputSlipList[Table.SelectedArea.Y] != null &&
                             this.Controller.InputSlipList[Table.SelectedArea.Y].Header.Id != 0);
                    return;
                }
            }
            item.Enabled = false;
        }

        /// <summary>
        /// Allowed when the display entity's SlipState is None, or the controller is in New state.
        /// It also needs a single focused row that is either past the data or backed by a non-null
        /// slip.
        /// </summary>
        private void UpdateInTran(TormetoCommandItem item)
        {
            if (this.Controller != null && m_DisplayEntity != null)
            {
                item.Enabled = (m_DisplayEntity.SlipState == SlipState.None || this.Controller.State == JournalClientState.New)
                                && Table.SelectedArea.Height == 1 && Table.ContainsFocus &&
                                (Table.SelectedArea.Y >= Table.DataRowCount ||
                                 this.Controller.InputSlipList[Table.SelectedArea.Y] != null);

                return;
            }
            item.Enabled = false;
        }

        private void UpdateInitBuSetting(TormetoCommandItem item)
        {
            // Besides the calculation check, this needs the controller's Mgr to be set.
            item.Enabled = this.Controller.Mgr != null && !m_IsCalclating;
        }

        private void UpdateBuGroupChange(TormetoCommandItem item)
        {
            item.Enabled = !m_IsCalclating;
        }

        /// <summary>
        /// Enabled only for an untransferred display entity (SlipState None) while the cursor is in
        /// LeftMoney or RightMoney.
        /// </summary>
        private void UpdateChangeDrCr(TormetoCommandItem item)
        {
            if (m_DisplayEntity == null || m_DisplayEntity.SlipState != SlipState.None)
            {
                item.Enabled = false;
                return;
            }

            if (Table.InputName == "LeftMoney" || Table.InputName == "RightMoney")
            {
                item.Enabled = true;
            }
            else
            {
                item.Enabled = false;
            }
        }

        private void UpdateSort(TormetoCommandItem item)
        {
            // Sorting is allowed only when the controller's AsyncRegistorType is Journal, the
            // table has focus and no calculation is running.
            item.Enabled = m_IsCalclating == false && Table.ContainsFocus &&
                           this.Controller.AsyncRegistorType == AsyncRegistorType.Journal;
        }

        private void UpdateReload(TormetoCommandItem item)
        {
            item.Enabled = m_IsCalclating == false;
        }

        private void UpdateQuickSearch(TormetoCommandItem item)
        {
            // Quick search needs at least one data row and no row being inserted.
            item.Enabled = !Table.IsInsertingRow && Table.DataRowCount != 0;
        }

        private void UpdateSave(TormetoCommandItem item)
        {
            // With no controller, Enabled is left unchanged rather than cleared. UpdateUndo does
            // the same.
            if (this.Controller != null)
            {
                item.Enabled = this.Controller.SaveState;
            }
        }

        private void UpdateUndo(TormetoCommandItem item)
        {
            if (this.Controller != null)
            {
                item.Enabled = this.Controller.UndoState;
            }
        }

        private void UpdateZanInfo(TormetoCommandItem item)
        {
            // Disabled for Buy and Etc slips and in ReadOnly state. It also needs focus and a
            // single row that is past the data or has a loaded slip.
            item.Enabled = this.Controller != null && this.Controller.SlipState != SlipState.Buy && this.Controller.SlipState != SlipState.Etc && Table.ContainsFocus &&
                        (Table.SelectedArea.Height == 1 && this.Controller.State != JournalClientState.ReadOnly) &&
                        (Table.SelectedArea.Y >= Table.DataRowCount || this.Controller.InputSlipList[Table.SelectedArea.Y] != null);

        }

        #endregion
        #region Local Methods

        /// <summary>
        /// Returns true when the main side's mode should be used. A main tax class with a non-zero
        /// rate wins first, then a match class with a non-zero rate. Failing both, the main mode
        /// loses only when it is Taxfree or Unknown and the match mode is neither. Example: both
        /// rates zero, main Taxfree, match Inclusive returns false.
        /// </summary>
        private bool UseMainTaxCalcMode(BETaxClass mainTaxClass, BETaxClass matchTaxClass,
            TaxCalcMode mainTaxCalcMode, TaxCalcMode matchTaxCalcMode)
        {
            if (mainTaxClass != null && mainTaxClass.Rate != Decimal.Zero)
            {
                return true;
            }
            else if (matchTaxClass != null && matchTaxClass.Rate != Decimal.Zero)
            {
                return false;
            }

            switch (mainTaxCalcMode)
            {
                case TaxCalcMode.Taxfree:
                case TaxCalcMode.Unknown:
                    switch (matchTaxCalcMode)
                    {
                        case TaxCalcMode.Taxfree:
                        case TaxCalcMode.Unknown:
                            return true;
                        default:
                            return false;
                    }
                default:
                    return true;
            }
        }

        /// <summary>
        /// Picks the main mode when UseMainTaxCalcMode returns true, otherwise the match mode. The
        /// earlier example therefore yields Inclusive.
        /// </summary>
        private TaxCalcMode GetValidTaxCalcMode(BETaxClass mainTaxClass, BETaxClass matchTaxClass,
            TaxCalcMode mainTaxCalcMode, TaxCalcMode matchTaxCalcMode)
        {
            if (UseMainTaxCalcMode(mainTaxClass, matchTaxClass, mainTaxCalcMode, matchTaxCalcMode))
            {
                return mainTaxCalcMode;
            }
            return matchTaxCalcMode;
        }

        #endregion

        #region Event Handlers

        /// <summary>
        /// Every cell starts as an empty string, and it stays empty when the row index is outside
        /// InputSlipList or m_LineTotalMoneyList. A null slip entry shows a placeholder text in
        /// RemText and null in every other cell.
        /// </summary>
        private void Table_DemandCellData(object sender, DemandCellEventArgs args)
        {
            args.NewValue = string.Empty;

            if (this.Controller.InputSlipList == null ||
                this.Controller.InputSlipList.Count <= args.RowIndex ||
                m_LineTotalMoneyList == null ||
                m_LineTotalMoneyList.Count <= args.RowIndex)
            {
                return;
            }


            BEInputSlip data = this.Controller.InputSlipList[args.RowIndex];
            if (data == null)
            {
                if (args.Name == "RemText")
                {
                    args.NewValue = "集計中...";
                }
                else
                {
                    args.NewValue = null;
                }
                return;
            }

            // The row being edited, when not an insertion, is drawn from m_DisplayEntity so
            // unsaved edits appear. All other rows come from their stored slip.
            if (Table.InputRow == args.RowIndex && Table.IsInsertingRow == false)
            {
                SetTableForDisplayEntity(args);
                return;
            }
            else
            {
                SetTableForInputSlipData(args, data);
            }
        }

        #endregion
    }
}
