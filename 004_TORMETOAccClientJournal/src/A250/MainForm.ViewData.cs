/*
 * Fills and maintains the single-line journal grid of a ledger screen. SetViewData copies the
 * first data line of a slip onto one table row: MainDrCrMode decides which side supplies the main
 * fields and which the counterpart fields, and DefineLeftRight with BookType decides whether
 * amounts land in the Left* or Right* columns. The running totals in m_LineTotalMoneyList are read
 * both by row display and by SetHeadZanMoney, so every method that changes rows refreshes the
 * cells first and the head balance after. Save calls SetMasterBuForSave for missing departments,
 * then hands off to the controller. ConvertSlipToDisplayEntity turns a slip back into the screen's
 * display entity, and the remaining helpers cover budget recalculation, search-condition
 * validation and account-attribute checks by product type.
 */
using System;
using System.Linq;
using System.Drawing;
using System.Windows.Forms;

using TORMETO.BaseFramework;
using TORMETO.Acc.ClCommon.ClBook;
using TORMETO.Acc.ClTools;
using TORMETO.Acc.BusinessEntity;
using BaseFramework = TORMETO.BaseFramework;
using TORMETO.Acc.UIParts.CodeSet;
using TORMETO.Acc.UIParts.CondSetting;
using TORMETO.Acc.UIParts.Search.Journal;
using TORMETO.Acc.ClCommon;
using TORMETO.Controls;
using TORMETO.Acc.Client.Journal;
using JournalTable = TORMETO.Controls.TormetoTable;
using TORMETO.Acc.UIParts;
using TORMETO.Acc.ClientProxy;
using TORMETO.Controls.YukoBit;

namespace TORMETO.Acc.Client.Journal.A250
{
    public partial class MainForm : JournalCommonClientBase
    {
        #region 表示
        #region SetViewData
        /// <summary>
        /// ビューの特定の行に指定された情報を表示する。
        /// </summary>
        /// <param name="row">表示したい行の番号。</param>
        /// <param name="beInputSlip">表示したい情報。</param>
        public void SetViewData(int row, BEInputSlip beInputSlip)
        {
            // A negative row means there is no target row, so nothing is written and no cell is
            // touched.
            if (row < 0)
            {
                return;
            }

            Object celValue = null;
            // True sends the main-side amount, rounding marker and tax into the Left* columns and
            // blanks the Right* ones; false does the reverse. DefineLeftRight throws for a
            // BookType other than Assets or Liability, and the exception is not caught here.
            bool bLeftRight = DefineLeftRight(beInputSlip.MainDrCrMode);
            BEKmk kmk = null;
            BEKmk matchKmk = null;

            // kmk is the account on the slip's main side and matchKmk the counterpart account,
            // both read from DataList[0], so the slip must hold at least one data line. For a Dr
            // main slip kmk is the debit account and matchKmk the credit account; a Cr main slip
            // swaps them.
            if (beInputSlip.MainDrCrMode == DrCrMode.Dr)
            {
                kmk = Controller.JournalMasters.GetKmk(beInputSlip.DataList[0].DrKmkId, false);
                matchKmk = Controller.JournalMasters.GetKmk(beInputSlip.DataList[0].CrKmkId, false);
            }
            else
            {
                kmk = Controller.JournalMasters.GetKmk(beInputSlip.DataList[0].CrKmkId, false);
                matchKmk = Controller.JournalMasters.GetKmk(beInputSlip.DataList[0].DrKmkId, false);
            }

            //日付
            SetCellValue(row, "Date", beInputSlip.Header.Date);

            //起票No
            if (Table.IsInsertingRow == true)
            {
                // A row being inserted has no stored number yet: the cell shows the literal 自動
                // when the controller numbers automatically, and is left blank otherwise so a
                // number can be typed.
                if (Controller.AutoNumberMode)
                {
                    Table.SetInsertCellValue("JournalNum", "自動");
                }
                else
                {
                    Table.SetInsertCellValue("JournalNum", String.Empty);
                }
            }
            else
            {
                // Existing rows show the number stored on the slip header.
                SetCellValue(row, "JournalNum", beInputSlip.Header.Number);
            }

            //主・税区分
            BETaxClass poTaxClass = null;

            // The main tax class is read from the same side as kmk.
            if (beInputSlip.MainDrCrMode == DrCrMode.Dr)
            {
                poTaxClass = Controller.JournalMasters.GetTaxClass(beInputSlip.DataList[0].DrTaxClassId); //BEID
            }
            else
            {
                poTaxClass = Controller.JournalMasters.GetTaxClass(beInputSlip.DataList[0].CrTaxClassId); //BEID
            }

            if (poTaxClass != null)
            {
                // The code cell is written only in the People display style, or when
                // MainTaxClassCode is the table's current input cell; otherwise only the name is
                // refreshed and the code cell keeps its earlier value.
                if (this.Controller.DisplaySlipStyle == DisplaySlipStyle.People || this.Table.InputName == "MainTaxClassCode")
                {
                    SetCellValue(row, "MainTaxClassCode", poTaxClass.Code);
                }
                SetCellValue(row, "MainTaxClassName", poTaxClass.Name);
            }
            else
            {
                // With no tax class found, both the code and name cells are cleared.
                SetCellValue(row, "MainTaxClassCode", String.Empty);
                SetCellValue(row, "MainTaxClassName", String.Empty);
            }

            //主・部門
            if (JournalCommonTools.GetBuEnabled(kmk, Controller.XComp.Comp) == true)
            {
                // Department cells are filled only when the main account has departments enabled
                // for this company; otherwise both cells are blanked, even if the data line
                // carries a department id.
                BEBu poBu = null;
                if (beInputSlip.MainDrCrMode == DrCrMode.Dr)
                {
                    poBu = Controller.JournalMasters.GetBu(beInputSlip.DataList[0].DrBuId, false); //BEID
                }
                else
                {
                    poBu = Controller.JournalMasters.GetBu(beInputSlip.DataList[0].CrBuId, false); //BEID
                }

                if (poBu != null)
                {
                    SetCellValue(row, "MainBuCode", poBu.Code);
                    SetCellValue(row, "MainBuText", poBu.Name);
                }
                else
                {
                    SetCellValue(row, "MainBuCode", String.Empty);   //BEID
                    SetCellValue(row, "MainBuText", String.Empty);
                }

            }
            else
            {
                SetCellValue(row, "MainBuCode", String.Empty);   //BEID
                SetCellValue(row, "MainBuText", String.Empty);
            }

            //相手・科目
            if (matchKmk != null)
            {
                // The counterpart account's code and name are shown; a failed lookup blanks both.
                SetCellValue(row, "KmkCode", matchKmk.Code);
                SetCellValue(row, "KmkText", matchKmk.Name);
            }
            else
            {
                SetCellValue(row, "KmkCode", String.Empty);
                SetCellValue(row, "KmkText", String.Empty);
            }

            //相手・科目の補助
            BEHojo poHojo = null;
            // Sub-account ids come from the counterpart side: credit ids for a Dr main slip, debit
            // ids for a Cr main slip.
            if (beInputSlip.MainDrCrMode == DrCrMode.Dr)
            {
                poHojo = Controller.JournalMasters.GetHojo(beInputSlip.DataList[0].CrHojoId); //BEID
            }
            else
            {
                poHojo = Controller.JournalMasters.GetHojo(beInputSlip.DataList[0].DrHojoId); //BEID
            }

            // HojoType picks the target cell: Hojo writes HojoCode and Cyu writes CyuCode, and
            // both write HojoText. Neither branch clears the other code cell; only the final
            // fallback clears all three cells.
            if (poHojo != null && poHojo.HojoType == HojoType.Hojo)
            {
                SetCellValue(row, "HojoCode", poHojo.Code);
                SetCellValue(row, "HojoText", poHojo.Name);
            }
            else if (poHojo != null && poHojo.HojoType == HojoType.Cyu)
            {
                SetCellValue(row, "CyuCode", poHojo.Code);
                SetCellValue(row, "HojoText", poHojo.Name);
            }
            else
            {
                SetCellValue(row, "HojoCode", String.Empty);
                SetCellValue(row, "CyuCode", String.Empty);
                SetCellValue(row, "HojoText", String.Empty);
            }

            //相手・科目の集計補助
            BEHojo poSho = null;
            // The Sho id is also taken from the counterpart side and resolved through the same
            // GetHojo lookup. Unlike the sub-account above, it is shown whatever its HojoType.
            if (beInputSlip.MainDrCrMode == DrCrMode.Dr)
            {
                poSho = Controller.JournalMasters.GetHojo(beInputSlip.DataList[0].CrShoId); //BEID
            }
            else
            {
                poSho = Controller.JournalMasters.GetHojo(beInputSlip.DataList[0].DrShoId); //BEID
            }

            if (poSho != null)
            {
                SetCellValue(row, "ShoCode", poSho.Code);
                SetCellValue(row, "ShoText", poSho.Name);
            }
            else
            {
                SetCellValue(row, "ShoCode", string.Empty);
                SetCellValue(row, "ShoText", string.Empty);
            }

            //相手・部門
            if (JournalCommonTools.GetBuEnabled(matchKmk, Controller.XComp.Comp) == true)
            {
                // The counterpart department is gated on matchKmk rather than kmk, so each side's
                // department cells follow that side's own account setting.
                BEBu poBu = null;
                if (beInputSlip.MainDrCrMode == DrCrMode.Dr)
                {
                    poBu = Controller.JournalMasters.GetBu(beInputSlip.DataList[0].CrBuId, false); //BEID
                }
                else
                {
                    poBu = Controller.JournalMasters.GetBu(beInputSlip.DataList[0].DrBuId, false); //BEID
                }

                if (poBu != null)
                {
                    SetCellValue(row, "BuCode", poBu.Code);
                    SetCellValue(row, "BuName", poBu.Name);
                }
                else
                {
                    SetCellValue(row, "BuCode", String.Empty); //BEID
                    SetCellValue(row, "BuName", String.Empty);
                }
            }
            else
            {
                SetCellValue(row, "BuCode", String.Empty); //BEID
                SetCellValue(row, "BuName", String.Empty);
            }

            //相手・税区分
            BETaxClass poTaxClassCr = null;

            // The counterpart tax class is read from the side opposite the main tax class.
            if (beInputSlip.MainDrCrMode == DrCrMode.Dr)
            {
                poTaxClassCr = Controller.JournalMasters.GetTaxClass(beInputSlip.DataList[0].CrTaxClassId); //BEID
            }
            else
            {
                poTaxClassCr = Controller.JournalMasters.GetTaxClass(beInputSlip.DataList[0].DrTaxClassId); //BEID
            }

            if (poTaxClassCr != null)
            {
                // As with the main side, the code cell is written only in the People style or
                // while TaxClassCode is the current input cell.
                if (this.Controller.DisplaySlipStyle == DisplaySlipStyle.People || Table.InputName == "TaxClassCode")
                {
                    SetCellValue(row, "TaxClassCode", poTaxClassCr.Code);
                }
                SetCellValue(row, "TaxClassName", poTaxClassCr.Name);
            }
            else
            {
                SetCellValue(row, "TaxClassCode", String.Empty);
                SetCellValue(row, "TaxClassName", String.Empty);
            }

            //左・右 金額
            if (beInputSlip.MainDrCrMode == DrCrMode.Dr)
            {
                // The amount comes from the main side only. A zero amount leaves celValue null, so
                // the cell receives null rather than 0, and the opposite column always receives an
                // empty string. Example: a Dr main slip with DrMoney 5000 in an Assets book puts
                // 5000 in LeftMoney and blanks RightMoney.
                if (beInputSlip.DataList[0].DrMoney != 0.0M)
                {
                    celValue = beInputSlip.DataList[0].DrMoney;
                }
            }
            else
            {
                if (beInputSlip.DataList[0].CrMoney != 0.0M)
                {
                    celValue = beInputSlip.DataList[0].CrMoney;
                }
            }

            if (bLeftRight)
            {
                SetCellValue(row, "LeftMoney", celValue);
                SetCellValue(row, "RightMoney", string.Empty);
            }
            else
            {
                SetCellValue(row, "LeftMoney", string.Empty);
                SetCellValue(row, "RightMoney", celValue);
            }

            // celValue is reset between column groups so that a value from one group cannot carry
            // into the next.
            celValue = null;

            //左・右 消費税端数計算方法
            TaxCalcMode taxCalcMode;

            // The rounding marker uses the main side's mode when the main tax amount is nonzero,
            // and otherwise the counterpart's mode when that tax amount is nonzero. Floor becomes
            // "(", Ceiling becomes ">", and any other mode, or both tax amounts zero, leaves null.
            // Example: a Cr main slip with CrTaxMoney 0, DrTaxMoney 80 and DrTaxCalcMode Floor
            // writes "(".
            if (beInputSlip.MainDrCrMode == DrCrMode.Dr)
            {
                if (beInputSlip.DataList[0].DrTaxMoney != 0.0M)
                {
                    taxCalcMode = beInputSlip.DataList[0].DrTaxCalcMode;

                    if (taxCalcMode == TaxCalcMode.Floor)
                    {
                        celValue = "(";
                    }
                    else if (taxCalcMode == TaxCalcMode.Ceiling)
                    {
                        celValue = ">";
                    }
                }
                else if (beInputSlip.DataList[0].CrTaxMoney != 0.0M)
                {
                    taxCalcMode = beInputSlip.DataList[0].CrTaxCalcMode;

                    if (taxCalcMode == TaxCalcMode.Floor)
                    {
                        celValue = "(";
                    }
                    else if (taxCalcMode == TaxCalcMode.Ceiling)
                    {
                        celValue = ">";
                    }
                }
            }
            else
            {
                if (beInputSlip.DataList[0].CrTaxMoney != 0.0M)
                {
                    taxCalcMode = beInputSlip.DataList[0].CrTaxCalcMode;

                    if (taxCalcMode == TaxCalcMode.Floor)
                    {
                        celValue = "(";
                    }
                    else if (taxCalcMode == TaxCalcMode.Ceiling)
                    {
                        celValue = ">";
                    }
                }
                else if (beInputSlip.DataList[0].DrTaxMoney != 0.0M)
                {
                    taxCalcMode = beInputSlip.DataList[0].DrTaxCalcMode;

                    if (taxCalcMode == TaxCalcMode.Floor)
                    {
                        celValue = "(";
                    }
                    else if (taxCalcMode == TaxCalcMode.Ceiling)
                    {
                        celValue = ">";
                    }
                }
            }

            // The marker goes to the side chosen by bLeftRight, even when the counterpart line
            // supplied it.
            if (bLeftRight)
            {
                SetCellValue(row, "LeftTaxCalcMode", celValue);
                SetCellValue(row, "RightTaxCalcMode", string.Empty);
            }
            else
            {
                SetCellValue(row, "LeftTaxCalcMode", string.Empty);
                SetCellValue(row, "RightTaxCalcMode", celValue);
            }

            celValue = null;

            //左・右 消費税額
            if (beInputSlip.MainDrCrMode == DrCrMode.Dr)
            {
                // Tax money follows the same order of preference as the marker: the main side if
                // nonzero, else the counterpart if nonzero, else null. Example: a Dr main slip
                // with DrTaxMoney 0 and CrTaxMoney 80 shows 80 in the main column.
                if (beInputSlip.DataList[0].DrTaxMoney != 0.0M)
                {
                    celValue = beInputSlip.DataList[0].DrTaxMoney;
                }
                else if (beInputSlip.DataList[0].CrTaxMoney != 0.0M)
                {
                    celValue = beInputSlip.DataList[0].CrTaxMoney;
                }
            }
            else
            {
                if (beInputSlip.DataList[0].CrTaxMoney != 0.0M)
                {
                    celValue = beInputSlip.DataList[0].CrTaxMoney;
                }
                else if (beInputSlip.DataList[0].DrTaxMoney != 0.0M)
                {
                    celValue = beInputSlip.DataList[0].DrTaxMoney;
                }
            }

            if (bLeftRight)
            {
                SetCellValue(row, "LeftTaxMoney", celValue);
                SetCellValue(row, "RightTaxMoney", string.Empty);
            }
            else
            {
                SetCellValue(row, "LeftTaxMoney", string.Empty);
                SetCellValue(row, "RightTaxMoney", celValue);
            }

            celValue = null;

            //摘要
            celValue = beInputSlip.DataList[0].Summary;
            // Summary and the two number fields are copied from the first data line unchanged.
            SetCellValue(row, "RemText", celValue);
            celValue = null;

            //番号
            celValue = beInputSlip.DataList[0].Number1;
            SetCellValue(row, "Number1", celValue);
            celValue = null;

            //番号２
            celValue = beInputSlip.DataList[0].Number2;
            SetCellValue(row, "Number2", celValue);
            celValue = null;

            //本体
            if (Table.IsInsertingRow == false && row < m_LineTotalMoneyList.Count)
            {
                // Balance and temporary state are read from m_LineTotalMoneyList by the same row
                // index, so the list must stay aligned with the table rows. Insert rows and rows
                // beyond the list's end are skipped, and their BodyZan and state cells keep their
                // earlier values. A temporary slip shows a blank balance; otherwise the stored
                // TotalMoney is shown.
                if (m_LineTotalMoneyList[row].IsTemporary)
                {
                    celValue = String.Empty;
                }
                else
                {
                    celValue = m_LineTotalMoneyList[row].TotalMoney;
                }
                SetCellValue(row, "BodyZan", celValue);
                celValue = null;

                //仮伝票
                if (m_LineTotalMoneyList[row].IsTemporary)
                {
                    // Temporary slips get the 未 marker, and all others get an empty string.
                    celValue = "未";
                }
                else
                {
                    celValue = String.Empty;
                }
                SetCellValue(row, "JournalState ", celValue);
                celValue = null;
            }

            //ラベル
            if (beInputSlip.DataList[0].LabelId == 0)
            {
                // LabelId 0 is written as -1, and any other id N as N-1. Example: LabelId 3 stores
                // 2 in the Label cell.
                celValue = -1;
            }
            else
            {
                celValue = beInputSlip.DataList[0].LabelId - 1;
            }
            SetCellValue(row, "Label", celValue);
            celValue = null;

            //振替アイコン
            SetCellValue(row, "InTranName", JournalCommonTools.GetInTranImageIndex(beInputSlip.DataList[0].InTranType));
            celValue = null;
        }
        #endregion

        #region SetCellFocus
        /// <summary>
        /// 指定したセルにフォーカスを当てる。
        /// </summary>
        private void SetCellFocus(int row, string cellName)
        {
            // 入力・選択可能状態に応じて、セルの状態を再構築する
            ControlCellsEnabled();

            // 指定されたセルがdisabledだったら移動しない
            TormetoCell tempCell = this.Table.BodyColumns.GetCell(cellName);
            // ControlCellsEnabled runs first so that Enabled reflects the current input state. A
            // missing or disabled target cell makes the table move to PreviousInputCell for that
            // cell name, and the requested row is then never focused.
            if (tempCell == null || tempCell.Enabled == false)
            {
                this.Table.PreviousInputCell(cellName);
                return;
            }

            // 指定された行へ移動
            this.Table.SetCellFocus(row, cellName);
        }
        #endregion

        #region SetHeadZanMoney
        /// <summary>ビューのヘッドの残高欄へ値を設定する。</summary>
        private void SetHeadZanMoney()
        {
            // The head balance is the balance before the first visible row: Controller.ZenZan at
            // the top of the list, otherwise the TotalMoney of the entry just above ViewRowStart.
            // Example: ViewRowStart 5 reads entry 4. A null entry shows null, and a start past the
            // list's end keeps the initial 0.
            decimal? poDblResult = 0;

            if (Table.ViewRowStart == 0)
            {
                poDblResult = Controller.ZenZan;
            }
            else if (Table.ViewRowStart > 0 && Table.ViewRowStart - 1 < m_LineTotalMoneyList.Count)
            {
                LineTotalInfo resultInfo = m_LineTotalMoneyList[Table.ViewRowStart - 1];
                if (resultInfo != null)
                {
                    poDblResult = resultInfo.TotalMoney;
                }
                else
                {
                    poDblResult = null;
                }
            }

            Table.SetHeadCellValue("HeaderZan", poDblResult);

            TormetoRowColumn rowColumn = this.Table.HeadRow.FindColumn("H7");
            if (rowColumn == null) return;

            rowColumn.FindCell("HeaderZan");
        }
        #endregion
        #endregion

        #region 共通メソッド
        /// <summary>
        /// Press処理終了時の処理
        /// </summary>
        internal void FinishedAsyncCreate(int createdJournalLine, BEInputSlip createdSlip)
        {
            // Only when the selection still sits on the created line are the local entity updated
            // and the header message cleared. If the selection has moved, only the grid and the
            // head balance are refreshed.
            if (Table.SelectedArea.Y == createdJournalLine)
            {
                // まだ対象文章を表示中なら、 LocalModEntity 更新
                this.UpdateLocalEntity(createdSlip);
                base.SetHeaderLabelInfoMessage(string.Empty);
            }

            // Rowの情報（LineTotalMoney）が更新されるのでRow部表示更新が必要
            Table.RefreshCellValues();

            // HeadRowの残高欄は Row部の更新に依存しているのでRowの更新の後に実行する必要がある
            SetHeadZanMoney();
        }

        /// <summary>
        /// 【整列中の時用】エラーの発生した行をエラー行にする
        /// </summary>
        private void SetErrorRowDisabledForSort(int index)
        {
            // The row is replaced by a new TormetoRow carrying the error style (Color.Red plus a
            // fixed background colour). Unlike SetErrorRowDisabled, this variant leaves
            // m_LineTotalMoneyList alone and only refreshes the cells and then the head balance.
            Table.Rows[index] = new TormetoRow() { Style = new TormetoColumnStyle(Color.Red, Color.FromArgb(255, 255, 128)) };
            Table.RefreshCellValues();

            // HeadRowの残高欄は Row部の更新に依存しているのでRowの更新の後に実行する必要がある
            SetHeadZanMoney();
        }

        /// <summary>
        /// エラーの発生した行をエラー行にする
        /// </summary>
        public void SetErrorRowDisabled(int index)
        {
            // index addresses both Table.Rows and Controller.InputSlipList, so the two must stay
            // aligned. The running totals are updated with AsyncError before the cells refresh,
            // and the head balance comes last because it reads those totals.
            Table.Rows[index] = new TormetoRow() { Style = new TormetoColumnStyle(Color.Red, Color.FromArgb(255, 255, 128)) };
            UpdateLineTotalMoney(UpdateLineTotalMoneyType.AsyncError, Controller.InputSlipList[index]);
            Table.RefreshCellValues();

            // HeadRowの残高欄は Row部の更新に依存しているのでRowの更新の後に実行する必要がある
            SetHeadZanMoney();
        }

        /// <summary>
        /// 非同期登録の開始時の状態に変更
        /// </summary>
        public void StartAsyncRegister(BEInputSlip inputSlip)
        {
            // Running totals are updated with the Register type before the busy label appears.
            // ChangeControlsEnabled then re-evaluates which controls may be used while
            // registering.
            UpdateLineTotalMoney(UpdateLineTotalMoneyType.Register, inputSlip);

            // 処理中ラベルの表示
            BusyStatusLabel.Visible = true;
            BusyStatusLabel.Text = "登録中...";

            ChangeControlsEnabled();
        }

        /// <summary>
        /// 処理中のステータスバーの表示を消去する
        /// </summary>
        public void HideWorkerState()
        {
            // This reverses the busy label set by StartAsyncRegister and re-evaluates control
            // states again.
            BusyStatusLabel.Visible = false;
            ChangeControlsEnabled();
        }

        /// <summary>
        /// 伝票を登録する
        /// </summary>
        private bool Save()
        {
            // The parameterless overload passes false, so the controller is never asked to try an
            // asynchronous register.
            return Save(false);
        }

        public bool Save(bool tryAsyncRegister)
        {
            // Both flags are cleared on entry. If the controller call fails or throws,
            // m_SaveSuccess therefore stays false.
            m_DoSave = false;
            m_SaveSuccess = false;

            // Both accounts come from the display entity's ids; a null lookup skips that side's
            // department handling.
            BEKmk SlipKmk = Controller.JournalMasters.GetKmk(m_DisplayEntity.MainKmkId, false);
            BEKmk MatchKmk = Controller.JournalMasters.GetKmk(m_DisplayEntity.MatchKmkId, false);

            // When an account has departments enabled but no department id (0) is set,
            // SetMasterBuForSave is called for the input row. The flag is true for the main side
            // and false for the counterpart.
            if (SlipKmk != null
                && JournalCommonTools.GetBuEnabled(SlipKmk, Controller.XComp.Comp)
                && m_DisplayEntity.MainBuId == 0)
            {
                SetMasterBuForSave(Table.InputRow, SlipKmk, true);
            }

            if (MatchKmk != null
                && JournalCommonTools.GetBuEnabled(MatchKmk, Controller.XComp.Comp)
                && m_DisplayEntity.MatchBuId == 0)
            {
                SetMasterBuForSave(Table.InputRow, MatchKmk, false);
            }

            // The controller's result both decides whether the number cell is updated and becomes
            // this method's return value.
            bool refleshTable = this.Controller.Save(false, tryAsyncRegister);

            // The number is written back only when the save ran synchronously (async not
            // requested, or not taken by the controller), it succeeded, and the company's
            // numbering mode is not Manually. An asynchronous register skips this step.
            if (!tryAsyncRegister || !this.Controller.IsAsyncRegister)
            {
                if (refleshTable
                    && Controller.XComp.Comp.JournalNumberMode != JournalNumberMode.Manually)
                {
                    SetCellValue(Table.InputRow, "JournalNum", Controller.JournalNumber.ToString());
                }
            }

            m_SaveSuccess = refleshTable;

            return refleshTable;
        }

        private DisplayEntity_A250 ConvertSlipToDisplayEntity(BEInputSlip beInputSlip)
        {
            // The main account and sub-account come from the form's MainKmk and MainHojo, or 0
            // when unset, not from the slip's lines. With an empty DataList, only these and the
            // state and mode are set, and every other field stays at its default.
            DisplayEntity_A250 displaySlip = new DisplayEntity_A250();

            // 起点となった科目と補助科目を設定する
            displaySlip.SlipState = beInputSlip.SlipState;
            displaySlip.MainDrCrMode = beInputSlip.MainDrCrMode;
            displaySlip.MainKmkId = (MainKmk == null) ? 0 : MainKmk.Id;
            displaySlip.MainHojoId = (MainHojo == null) ? 0 : MainHojo.Id;

            if (beInputSlip.DataList.Count == 0)
            {
                return displaySlip;
            }

            displaySlip.JournalHeaderId = beInputSlip.Header.Id;
            displaySlip.MgrId = beInputSlip.Header.MgrId;
            displaySlip.Date = beInputSlip.Header.Date;
            displaySlip.JournalNumber = beInputSlip.Header.Number;
            displaySlip.LabelId = beInputSlip.DataList[0].LabelId;
            displaySlip.LabelString = beInputSlip.DataList[0].LabelString;
            displaySlip.InTranType = beInputSlip.DataList[0].InTranType;
            displaySlip.Summary = beInputSlip.DataList[0].Summary;
            displaySlip.Number1 = beInputSlip.DataList[0].Number1;
            displaySlip.Number2 = beInputSlip.DataList[0].Number2;
            displaySlip.RemId = beInputSlip.DataList[0].RemId;

            // Existing is true for any InTranType except None.
            displaySlip.InTranSetting.Existing = (displaySlip.InTranType != InTranType.None);

            // TaxOrgMoney prefers the debit value and falls back to the credit value whatever
            // MainDrCrMode is. Example: DrTaxOrgMoney 0 and CrTaxOrgMoney 1000 gives 1000.
            if (beInputSlip.DataList[0].DrTaxOrgMoney != 0.0M)
            {
                displaySlip.TaxOrgMoney = beInputSlip.DataList[0].DrTaxOrgMoney;
            }
            else
            {
                displaySlip.TaxOrgMoney = beInputSlip.DataList[0].CrTaxOrgMoney;
            }

            BETaxClass beLeftTaxClass = null, beRightTaxClass = null;

            // Main fields take the side named by MainDrCrMode and Match fields the opposite side.
            // Any other mode leaves all side-specific fields at their defaults.
            switch (beInputSlip.MainDrCrMode)
            {
                case DrCrMode.Dr:
                    displaySlip.MainBuId = beInputSlip.DataList[0].DrBuId;
                    displaySlip.MainTaxClassId = beInputSlip.DataList[0].DrTaxClassId;
                    displaySlip.MainTaxCalcMode = beInputSlip.DataList[0].DrTaxCalcMode;
                    displaySlip.MatchKmkId = beInputSlip.DataList[0].CrKmkId;
                    displaySlip.MatchHojoId = beInputSlip.DataList[0].CrHojoId;
                    displaySlip.MatchShoId = beInputSlip.DataList[0].CrShoId;
                    displaySlip.MatchBuId = beInputSlip.DataList[0].CrBuId;
                    displaySlip.MatchTaxClassId = beInputSlip.DataList[0].CrTaxClassId;
                    displaySlip.MatchTaxCalcMode = beInputSlip.DataList[0].CrTaxCalcMode;
                    displaySlip.Money = beInputSlip.DataList[0].DrMoney;
                    displaySlip.TaxMoney = beInputSlip.DataList[0].DrTaxMoney;
                    displaySlip.MainStamp = beInputSlip.DataList[0].DrStamp;
                    displaySlip.MatchStamp = beInputSlip.DataList[0].CrStamp;
                    displaySlip.MainReserve1 = beInputSlip.DataList[0].DrReserve1;
                    displaySlip.MainReserve2 = beInputSlip.DataList[0].DrReserve2;
                    displaySlip.MainReserve3 = beInputSlip.DataList[0].DrReserve3;
                    displaySlip.MatchReserve1 = beInputSlip.DataList[0].CrReserve1;
                    displaySlip.MatchReserve2 = beInputSlip.DataList[0].CrReserve2;
                    displaySlip.MatchReserve3 = beInputSlip.DataList[0].CrReserve3;

                    beLeftTaxClass = Controller.JournalMasters.GetTaxClass(displaySlip.MainTaxClassId);
                    beRightTaxClass = Controller.JournalMasters.GetTaxClass(displaySlip.MatchTaxClassId);
                    // TaxCalcMode is resolved from both sides' tax classes and modes. When
                    // UseMainTaxCalcMode returns false, TaxMoney is replaced by the credit tax
                    // money. Example: DrTaxMoney 0 and CrTaxMoney 80 then gives TaxMoney 80.
                    displaySlip.TaxCalcMode = GetValidTaxCalcMode(beLeftTaxClass,
                        beRightTaxClass,
                        displaySlip.MainTaxCalcMode,
                        displaySlip.MatchTaxCalcMode);
                    if (!UseMainTaxCalcMode(beLeftTaxClass,
                        beRightTaxClass,
                        displaySlip.MainTaxCalcMode,
                        displaySlip.MatchTaxCalcMode))
                    {
                        displaySlip.TaxMoney = beInputSlip.DataList[0].CrTaxMoney;
                    }
                    break;
                case DrCrMode.Cr:
                    displaySlip.MainBuId = beInputSlip.DataList[0].CrBuId;
                    displaySlip.MainTaxClassId = beInputSlip.DataList[0].CrTaxClassId;
                    displaySlip.MainTaxCalcMode = beInputSlip.DataList[0].CrTaxCalcMode;
                    displaySlip.MatchKmkId = beInputSlip.DataList[0].DrKmkId;
                    displaySlip.MatchHojoId = beInputSlip.DataList[0].DrHojoId;
                    displaySlip.MatchShoId = beInputSlip.DataList[0].DrShoId;
                    displaySlip.MatchBuId = beInputSlip.DataList[0].DrBuId;
                    displaySlip.MatchTaxClassId = beInputSlip.DataList[0].DrTaxClassId;
                    displaySlip.MatchTaxCalcMode = beInputSlip.DataList[0].DrTaxCalcMode;
                    displaySlip.Money = beInputSlip.DataList[0].CrMoney;
                    displaySlip.TaxMoney = beInputSlip.DataList[0].CrTaxMoney;
                    displaySlip.MainStamp = beInputSlip.DataList[0].CrStamp;
                    displaySlip.MatchStamp = beInputSlip.DataList[0].DrStamp;
                    displaySlip.MainReserve1 = beInputSlip.DataList[0].CrReserve1;
                    displaySlip.MainReserve2 = beInputSlip.DataList[0].CrReserve2;
                    displaySlip.MainReserve3 = beInputSlip.DataList[0].CrReserve3;
                    displaySlip.MatchReserve1 = beInputSlip.DataList[0].DrReserve1;
                    displaySlip.MatchReserve2 = beInputSlip.DataList[0].DrReserve2;
                    displaySlip.MatchReserve3 = beInputSlip.DataList[0].DrReserve3;

                    // The Cr branch mirrors the Dr branch; when the main mode is not used, the
                    // debit tax money replaces TaxMoney.
                    beLeftTaxClass = Controller.JournalMasters.GetTaxClass(displaySlip.MainTaxClassId);
                    beRightTaxClass = Controller.JournalMasters.GetTaxClass(displaySlip.MatchTaxClassId);
                    displaySlip.TaxCalcMode = GetValidTaxCalcMode(
                        beLeftTaxClass, beRightTaxClass, displaySlip.MainTaxCalcMode, displaySlip.MatchTaxCalcMode);
                    if (!UseMainTaxCalcMode(
                        beLeftTaxClass, beRightTaxClass, displaySlip.MainTaxCalcMode, displaySlip.MatchTaxCalcMode))
                    {
                        displaySlip.TaxMoney = beInputSlip.DataList[0].DrTaxMoney;
                    }
                    break;
                default:
                    break;
            }
            return displaySlip;
        }

        #endregion

        #region 予算実績額の計算
        private void CalculateBudgetBalance()
        {
            // A slip is built from the current form values and registered with the controller
            // first. Each side's account, sub-account and Sho entries are then added with their
            // Dr/Cr mode, all read from the first data line, and the controller's calculation is
            // called last, after all these inputs are set.
            BEInputSlip calcSlip = CreateCalcSlip();
            // 計算指示データの作成
            Controller.SetBudgetBlanceModifiedEntity(calcSlip);

            // 計算科目の加算リストの作成
            Controller.AddBudgetBalanceKmkDict(
                Controller.JournalMasters.GetKmk(calcSlip.DataList[0].DrKmkId, false), DrCrMode.Dr);
            Controller.AddBudgetBalanceHojoDict(
                Controller.JournalMasters.GetHojo(calcSlip.DataList[0].DrHojoId), DrCrMode.Dr);
            Controller.AddBudgetBalanceHojoDict(
                Controller.JournalMasters.GetHojo(calcSlip.DataList[0].DrShoId), DrCrMode.Dr);

            Controller.AddBudgetBalanceKmkDict(
                Controller.JournalMasters.GetKmk(calcSlip.DataList[0].CrKmkId, false), DrCrMode.Cr);
            Controller.AddBudgetBalanceHojoDict(
                Controller.JournalMasters.GetHojo(calcSlip.DataList[0].CrHojoId), DrCrMode.Cr);
            Controller.AddBudgetBalanceHojoDict(
                Controller.JournalMasters.GetHojo(calcSlip.DataList[0].CrShoId), DrCrMode.Cr);
            Controller.CalculateBudgetBalance();


        }
        /// <summary>
        /// 新科目追加した場合と科目変更した場合
        /// 全体集計額計算テーブルに差分を加算、減算する
        /// </summary>
        public BEInputSlip CreateCalcSlip()
        {
            // A new BEInputSlip is filled from the form's current item values by
            // RetrieveFormItemValuesCore; nothing is saved or sent here.
            BEInputSlip calcSlip = new BEInputSlip();

            RetrieveFormItemValuesCore(calcSlip);

            return calcSlip;
        }
        #endregion

        #region 入力検証

        /// <summary>
        /// 画面右上の科目等の入力検証を行う
        /// </summary>
        /// <returns>入力検証結果</returns>
        private bool ValidateSearchCondition()
        {
            // コード設定項目の入力検証
            bool calcResult = true;
            // Checks run in the order CodeSetMgr, CodeSettingKmk, CodeSetBu and stop at the first
            // failure. Only the failing control receives focus, and the controls after it are not
            // checked.
            if (!CodeSetMgr.CheckItem(true))
            {
                ((Control)CodeSetMgr).Focus();
                calcResult = false;
            }
            else if (!CodeSettingKmk.CheckItem(true))
            {
                CodeSettingKmk.SetFocusToErrorItem();
                calcResult = false;
            }
            else if (!CodeSetBu.CheckItem(true))
            {
                ((Control)CodeSetBu).Focus();
                calcResult = false;
            }

            return calcResult;

        }

        #endregion

        #region 共通メソッド

        /// <summary>
        /// 科目の範囲存在チェック処理
        /// </summary>
        /// <param name="bookType">ブックタイプ</param>
        /// <param name="beKmk">科目エンティティ</param>
        /// <returns>True:範囲内 False:範囲外</returns>
        private bool CheckKmkAtt(JournalBookType bookType, BEKmk beKmk)
        {
            // A null account or one with Id 0 returns false before any product type is consulted.
            bool ret = false;

            //NULLチェック
            if (beKmk == null || beKmk.Id == 0)
            {
                return ret;
            }

            // Each book type tests a product-specific attribute group on the account. An
            // unrecognised product type throws TormetoException, while a book type other than
            // Assets or Liability skips both tests and returns false.
            switch (bookType)
            {
                case JournalBookType.Assets:

                    switch (this.Controller.XComp.Comp.ProductType)
                    {
                        //会社別属性の取得
                        case NpcProductType.Koeki20:
                            ret = beKmk.IsGroupType(NpcKmkAttributeGroupType.Koeki20_貸借対照表_資産_流動資産_現金預金_現金);
                            break;
                        case NpcProductType.Syafuku23:
                            ret = beKmk.IsGroupType(NpcKmkAttributeGroupType.Syafuku23_貸借対照表_資産_流動資産_現金預金_現金);
                            break;
                        case NpcProductType.Koeki62:
                            ret = beKmk.IsGroupType(NpcKmkAttributeGroupType.Koeki62_貸借対照表_資産_流動資産_現金預金_現金);
                            break;
                        default:
                            throw new TormetoException(
                                "想定していない製品種別が渡されました。");
                    }
                    break;

                case JournalBookType.Liability:

                    switch (this.Controller.XComp.Comp.ProductType)
                    {
                        case NpcProductType.Koeki20:
                            ret = beKmk.IsGroupType(NpcKmkAttributeGroupType.Koeki20_貸借対照表_資産_流動資産_現金預金_預金);
                            break;
                        case NpcProductType.Syafuku23:
                            ret = beKmk.IsGroupType(NpcKmkAttributeGroupType.Syafuku23_貸借対照表_資産_流動資産_現金預金_預金);
                            break;
                        case NpcProductType.Koeki62:
                            ret = beKmk.IsGroupType(NpcKmkAttributeGroupType.Koeki62_貸借対照表_資産_流動資産_現金預金_預金);
                            break;
                        default:
                            throw new TormetoException(
                                "想定していない製品種別が渡されました。");
                    }

                    break;
            }

            return ret;
        }

        /// <summary>
        /// 左右を区別するメソッド
        /// </summary>
        /// <param name="mainDrCrMode">借方／貸方の区分</param>
        /// <returns>左右の判別値</returns>
        private bool DefineLeftRight(DrCrMode mainDrCrMode)
        {
            // Assets books put Dr-main slips on the left and Liability books put Cr-main slips on
            // the left. Example: a Liability book with a Dr-main slip returns false, so
            // SetViewData fills the Right* columns. Any other BookType throws
            // TormetoArgumentException.
            bool bLeftRight = true;

            switch (BookType)
            {
                case JournalBookType.Assets:
                    bLeftRight = (mainDrCrMode
                        == DrCrMode.Dr);
                    break;
                case JournalBookType.Liability:
                    bLeftRight = (mainDrCrMode
                        == DrCrMode.Cr);
                    break;
                default:
                    throw new TormetoArgumentException(
                        "想定していない帳簿タイプが渡されました。");
            }

            return bLeftRight;
        }

        private bool DefinePlusMinus(DrCrMode mainDrCrMode)
        {
            // Returns true when the slip's main side matches the DrCrMode of the form's MainKmk.
            // MainKmk is dereferenced directly, so it must be set before this is called.
            return (mainDrCrMode == this.MainKmk.DrCrMode);
        }
        #endregion
    }
}
