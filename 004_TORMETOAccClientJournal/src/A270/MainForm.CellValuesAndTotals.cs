/*
 * Keeps each entry table of this journal form in step with its list of A270DisplayEntity rows,
 * picking both by tab: amounts, tax classes and tax amounts are written to the table cells and to
 * the entities together. Setting a tax class recomputes that row's tax through CalcTax, refreshes
 * the footer totals through CalcMoney and then decides whether the tax amount cells may be edited.
 * On the Journal tab, CalcMoney stores fund, cash-flow and Shomi balances in fields that the other
 * tabs' footers read, so the Journal totals must be current before those tabs are recalculated.
 * The remaining members choose the next cell to focus, build the display entities from an account
 * list and a slip, enable controls by product type and run the tax class pick dialog.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using TORMETO.BaseFramework;

using TORMETO.ClientTemplates;

using TORMETO.Controls;

using TORMETO.Acc.UIParts.CodeSet;
using TORMETO.Acc.UIParts.Date;

using TORMETO.Acc.BusinessEntity;
using TORMETO.Acc.ClCommon;
using TORMETO.Acc.ClTools;

namespace TORMETO.Acc.Client.Journal.A270
{
    /// <summary>
    /// 入出金伝票
    /// </summary>
    public partial class MainForm : JournalCommonClientBase
    {
        /// <summary>
        /// 遷移セル指定
        /// </summary>
        /// <param name="row">現在のセル行</param>
        /// <param name="focusedCellName">現在のセル</param>
        /// <param name="direction">カーソル移動先</param>
        private void DefineNextFocus(int row, string focusedCellName, bool direction, JournalTabPageName journalTabPageName)
        {
            // An empty name with row 0 is the result kept whenever no branch below matches, for
            // example moving forward from any cell other than DrMoney, CrMoney or a KmkCode whose
            // tax class cell is enabled.
            string nextCellName = string.Empty;
            int nextInputRow = 0;

            // The entity list of the given tab supplies the lock flags and the tax class enabling
            // read below.
            List<A270DisplayEntity> displayEntityList = GetDisplayEntityList(journalTabPageName);

            // A true direction means forward movement; false means backward movement, which the
            // comments below call shift-tab.
            if (direction)
            {
                // Moving forward from the debit amount stays on the same row and goes to the
                // credit amount.
                if (focusedCellName == "DrMoney")
                {
                    nextCellName = "CrMoney";
                    nextInputRow = row;
                }
                else if (focusedCellName == "CrMoney")
                {
                    // On the last data row there is no row further down, so the row is kept and no
                    // cell name is given.
                    if (row == GetTable(journalTabPageName).DataRowCount - 1)
                    {
                        nextInputRow = row;
                        nextCellName = string.Empty;
                    }
                    else
                    {
                        // Skips rows whose account is locked. Starting from row 2 with rows 3 and
                        // 4 locked and row 5 open, the loop stops at 5. If every later row is
                        // locked, the loop ends with the row equal to the list's count.
                        nextInputRow = row + 1;
                        for (; nextInputRow < displayEntityList.Count; nextInputRow++)
                        {
                            if (!displayEntityList[nextInputRow].LockedKmk)
                            {
                                break;
                            }
                        }

                        // m_ContinuousMoneyInp chooses whether the next row starts at its debit
                        // amount or at its account code.
                        if (m_ContinuousMoneyInp)
                        {
                            nextCellName = "DrMoney";
                        }
                        else
                        {
                            nextCellName = "KmkCode";
                        }
                    }
                }
                else if (focusedCellName == "KmkCode" && displayEntityList[row].TaxClassCellEnabled)
                {
                    //税区分入力からの遷移で、「シフトタブの時は入力に画面を移さない」時の処理
                    if (Controller.RefAndInputSetting.IsSkipTaxClass)
                    {                            
                        // With IsSkipTaxClass set, moving forward from the account code jumps
                        // straight to the debit amount of the same row.
                        nextInputRow = row;
                        nextCellName = "DrMoney";
                    }
                    else
                    {
                        // Without the skip setting the row is kept and no cell name is given.
                        nextInputRow = row;
                        nextCellName = string.Empty;
                    }
                }
            }
            else
            {
                // Backward movement only has a rule for leaving the debit amount; every other cell
                // keeps the empty default.
                if (focusedCellName == "DrMoney")
                {
                    if (m_ContinuousMoneyInp)
                    {
                        nextCellName = "CrMoney";
                        // In continuous money input, moving back from a debit amount goes to the
                        // credit amount of the nearest earlier unlocked row. From row 0, or with
                        // every earlier row locked, the loop ends at -1.
                        nextInputRow = row - 1;
                        for (; nextInputRow >= 0; nextInputRow--)
                        {
                            if (!displayEntityList[nextInputRow].LockedKmk)
                            {
                                break;
                            }
                        }
                    }
                    else
                    {
                        //シフトタブの時は入力に画面を移さない
                        if (Controller.RefAndInputSetting.IsSkipTaxClass && !Controller.RefAndInputSetting.OnlyForwardSkipTaxClass)
                        {
                            // Going back to the account code needs IsSkipTaxClass set and
                            // OnlyForwardSkipTaxClass clear; otherwise the row is kept and no cell
                            // name is given.
                            nextInputRow = row;
                            nextCellName = "KmkCode";
                        }
                        else
                        {
                            nextInputRow = row;
                            nextCellName = string.Empty;
                        }
                    }
                }
            }

            // The choice is handed over only through these two fields, not through a return value.
            m_NextCellName = nextCellName;
            m_NextInputRow = nextInputRow;
        }

        /// <summary>
        /// 指定した税区分コードの値が正しいかどうかを判定する
        /// </summary>
        /// <param name="row">セル行</param>
        /// <param name="cellName">入力項目名</param>
        /// <param name="code">入力コード</param>
        /// <returns>true：入力正値 / false：入力誤値</returns>
        private bool ValidateTaxClass(int row, string cellName, string code)
        {
            // The code is looked up in the journal masters; an unknown code returns false without
            // changing any cell.
            BETaxClass taxClass = Controller.JournalMasters.GetTaxClass(code);
            if (taxClass == null)
            {
                return false;
            }

            // Any cell name other than DrTaxClassCode is treated as the credit side, and the
            // change always goes to the Journal tab.
            if (cellName == "DrTaxClassCode")
            {
                SetMasterTaxClass(row, DrCrMode.Dr, taxClass, JournalTabPageName.Journal);
            }
            else
            {
                SetMasterTaxClass(row, DrCrMode.Cr, taxClass, JournalTabPageName.Journal);
            }

            return true;
        }

        /// <summary>
        /// 画面の明細データ配列に値を設定する
        /// </summary>
        /// <param name="row">行</param>
        /// <param name="drcr">DrCrモード</param>
        /// <param name="taxClass">設定する値</param>
        private void SetMasterTaxClass(int row, DrCrMode drcr, BETaxClass taxClass, JournalTabPageName journalTabPageName)
        {
            // Both the table cell and the display entity are updated, so the visible code and the
            // stored id stay in agreement.
            TormetoTable table = GetTable(journalTabPageName);
            List<A270DisplayEntity> displayEntityList = GetDisplayEntityList(journalTabPageName);

            if (drcr == DrCrMode.Dr)
            {
                // A null tax class blanks the code cell and stores id 0 for that side.
                if (taxClass == null)
                {
                    table.SetCellValue(row, "DrTaxClassCode", string.Empty);
                    displayEntityList[row].DrTaxClassId = 0;
                }
                else
                {
                    table.SetCellValue(row, "DrTaxClassCode", taxClass.Code);
                    displayEntityList[row].DrTaxClassId = taxClass.Id;
                }
            }
            else if (drcr == DrCrMode.Cr)
            {
                // Same rule for the credit side: a null class blanks the cell and stores id 0.
                if (taxClass == null)
                {
                    table.SetCellValue(row, "CrTaxClassCode", string.Empty);
                    displayEntityList[row].CrTaxClassId = 0;
                }
                else
                {
                    table.SetCellValue(row, "CrTaxClassCode", taxClass.Code);
                    displayEntityList[row].CrTaxClassId = taxClass.Id;
                }
            }

            //金額を再計算する
            CalcTax(row, drcr, journalTabPageName);
            // The row's tax is recomputed first because CalcMoney sums the entities' tax amounts
            // into the footer totals.
            CalcMoney(journalTabPageName);

            //この値によって消費税金額がenableが動く場合がある
            SetTaxMoneyCellEnabled(row, journalTabPageName);
        }

        /// <summary>
        /// 画面、及びクラス変数の金額に値を設定する
        /// </summary>
        /// <param name="row">行</param>
        /// <param name="drcr">DrCrモード</param>
        /// <param name="money">設定する値</param>
        private void SetMoney(int row, DrCrMode drcr, decimal money, JournalTabPageName journalTabPageName)
        {
            // A zero amount is shown as a blank cell, and the same side's tax amount and tax mode
            // mark are blanked with it; a nonzero amount is written as it is.
            TormetoTable table = GetTable(journalTabPageName);
            List<A270DisplayEntity> displayEntityList = GetDisplayEntityList(journalTabPageName);

            if (drcr == DrCrMode.Dr)
            {
                if (money == 0)
                {
                    table.SetCellValue(row, "DrMoney", string.Empty);
                    table.SetCellValue(row, "DrTaxMoney", string.Empty);
                    table.SetCellValue(row, "DrTaxCalcMode", string.Empty);
                }
                else
                {
                    table.SetCellValue(row, "DrMoney", money);
                }
                // The entity keeps the numeric amount, 0 included, and that value is what
                // CalcMoney and CalcTax read.
                displayEntityList[row].DrMoney = money;
            }
            else if (drcr == DrCrMode.Cr)
            {
                if (money == 0)
                {
                    table.SetCellValue(row, "CrMoney", string.Empty);
                    table.SetCellValue(row, "CrTaxMoney", string.Empty);
                    table.SetCellValue(row, "CrTaxCalcMode", string.Empty);
                }
                else
                {
                    table.SetCellValue(row, "CrMoney", money);
                }
                displayEntityList[row].CrMoney = money;
            }
        }

        /// <summary>
        /// 画面、及びクラス変数の消費税額に値を設定する
        /// </summary>
        /// <param name="row">行</param>
        /// <param name="drcr">DrCrモード</param>
        /// <param name="taxMoney">設定する値</param>
        private void SetTaxMoney(int row, DrCrMode drcr, decimal taxMoney, JournalTabPageName journalTabPageName)
        {
            // Uses the same zero-as-blank rule as SetMoney, applied to the tax amount and its mode
            // mark.
            TormetoTable table = GetTable(journalTabPageName);
            List<A270DisplayEntity> displayEntityList = GetDisplayEntityList(journalTabPageName);

            if (drcr == DrCrMode.Dr)
            {
                if (taxMoney == 0)
                {
                    table.SetCellValue(row, "DrTaxMoney", string.Empty);
                    table.SetCellValue(row, "DrTaxCalcMode", string.Empty);
                }
                else
                {
                    // The mode mark is "(" for inner tax and ">" for outer tax, and it is blank in
                    // any other mode. CalcMoney writes the same marks into the footer.
                    table.SetCellValue(row, "DrTaxMoney", taxMoney);
                    //税計算区分
                    if (m_TaxCalcMode == TaxCalcMode.InnerTax)
                    {
                        table.SetCellValue(row, "DrTaxCalcMode", "(");
                    }
                    else if (m_TaxCalcMode == TaxCalcMode.OuterTax)
                    {
                        table.SetCellValue(row, "DrTaxCalcMode", ">");
                    }
                    else
                    {
                        table.SetCellValue(row, "DrTaxCalcMode", string.Empty);
                    }
                }
                // The entity always takes the numeric tax, even when the cell was blanked for
                // zero.
                displayEntityList[row].DrTaxMoney = taxMoney;
            }
            else if (drcr == DrCrMode.Cr)
            {
                if (taxMoney == 0)
                {
                    table.SetCellValue(row, "CrTaxMoney", string.Empty);
                    table.SetCellValue(row, "CrTaxCalcMode", string.Empty);
                }
                else
                {
                    table.SetCellValue(row, "CrTaxMoney", taxMoney);
                    //税計算区分
                    if (m_TaxCalcMode == TaxCalcMode.InnerTax)
                    {
                        table.SetCellValue(row, "CrTaxCalcMode", "(");
                    }
                    else if (m_TaxCalcMode == TaxCalcMode.OuterTax)
                    {
                        table.SetCellValue(row, "CrTaxCalcMode", ">");
                    }
                    else
                    {
                        table.SetCellValue(row, "CrTaxCalcMode", string.Empty);
                    }
                }
                displayEntityList[row].CrTaxMoney = taxMoney;
            }
        }

        /// <summary>
        /// 合計・借方と貸方の差額
        /// </summary>
        private void CalcMoney(JournalTabPageName journalTabPageName)
        {
            // Every total starts at zero, so an empty entity list writes zeros to every footer
            // value cell.
            decimal drSubTotal = 0;
            decimal crSubTotal = 0;

            decimal drTaxSubTotal = 0;
            decimal crTaxSubTotal = 0;

            decimal drTotal = 0;
            decimal crTotal = 0;

            decimal Diff = 0m;

            decimal drShikinFundTotal = 0;
            decimal crShikinFundTotal = 0;

            decimal drCfFundTotal = 0;
            decimal crCfFundTotal = 0;

            decimal drShomiTotal = 0;
            decimal crShomiTotal = 0;

            TormetoTable table = GetTable(journalTabPageName);

            // One pass over the chosen tab's entities builds every total.
            GetDisplayEntityList(journalTabPageName).ForEach((A270DisplayEntity entity) =>
                {
                    // dr and cr hold the row's amount, plus its tax in outer tax mode. They feed
                    // both the grand totals and the fund totals.
                    decimal dr = entity.DrMoney;

                    drSubTotal += entity.DrMoney;
                    drTaxSubTotal += entity.DrTaxMoney;
                    // In outer tax mode (外税) the tax is added on top of the entered amount for the
                    // total. For example, an amount of 1,000 with tax of 100 adds 1,100 to the
                    // total and 1,000 to the subtotal. In other modes the total equals the
                    // subtotal.
                    if (m_TaxCalcMode == TaxCalcMode.OuterTax)
                    {
                        dr += entity.DrTaxMoney;
                    }
                    drTotal += dr;

                    decimal cr = entity.CrMoney;

                    crSubTotal += entity.CrMoney;
                    crTaxSubTotal += entity.CrTaxMoney;
                    if (m_TaxCalcMode == TaxCalcMode.OuterTax)
                    {
                        cr += entity.CrTaxMoney;
                    }
                    crTotal += cr;


                    //資金繰り区分チェック用
                    BEKmk kmk = null;
                    // Accounts are looked up only on the Journal tab, so on the other tabs the
                    // fund, cash-flow and Shomi totals stay zero.
                    if (journalTabPageName == JournalTabPageName.Journal)
                    {
                        kmk = Controller.JournalMasters.GetKmk(entity.KmkId, false, false);
                    }

                    // An account that cannot be found adds nothing to the fund, cash-flow or Shomi
                    // totals.
                    if (kmk != null)
                    {
                        if (kmk.ShikinFundMode)
                        {
                            // The fund and accrual totals use dr and cr, which include tax in
                            // outer tax mode, not the raw entered amounts.
                            drShikinFundTotal += dr;
                            crShikinFundTotal += cr;
                        }

                        // Each flag is checked on its own, so one account can count toward several
                        // of these totals at once.
                        if (kmk.CfShikinFundMode)
                        {
                            drCfFundTotal += dr;
                            crCfFundTotal += cr;
                        }

                        //科目属性が所未収かチェック
                        if (IsShomi(kmk))
                        {
                            drShomiTotal += dr;
                            crShomiTotal += cr;
                        }
                    }
                });

            // The difference is positive when debit exceeds credit; totals of 1,100 and 1,000 give
            // 100.
            Diff = drTotal - crTotal;

            // When the debit subtotal's text is longer than 12 characters, the footer row is
            // replaced by a new one holding three locked cells before the values are written. Such
            // text is 13 digits, as in 1234567890123, or 12 digits with a minus sign.
            if (drSubTotal.ToString().Length > 12)
            {
                TormetoRow footRow = new TormetoRow();
                TormetoRowColumn footRowCol = new TormetoRowColumn("RowCol");
                TormetoRowCell cell = new TormetoRowCell("RowCell") { Locked = true };
                footRowCol.Cells.Add(cell);
                cell = new TormetoRowCell("RowCell2") { Locked = true };
                footRowCol.Cells.Add(cell);
                cell = new TormetoRowCell("RowCell3") { Locked = true };
                footRowCol.Cells.Add(cell);
                footRow.Columns.Add(footRowCol);

                table.FootRow = footRow;
            }

            // The subtotals are the plain entered amounts, while the tax totals go into the cells
            // named DrTaxTotalName and CrTaxTotalName.
            table.SetFootCellValue("DrSubTotal", drSubTotal);
            table.SetFootCellValue("CrSubTotal", crSubTotal);

            table.SetFootCellValue("DrTaxTotalName", drTaxSubTotal);
            table.SetFootCellValue("CrTaxTotalName", crTaxSubTotal);
            //税計算区分
            if (m_TaxCalcMode == TaxCalcMode.InnerTax)
            {
                table.SetFootCellValue("FootDrTaxCalcMode", "(");
                table.SetFootCellValue("FootCrTaxCalcMode", "(");
            }
            else if (m_TaxCalcMode == TaxCalcMode.OuterTax)
            {
                table.SetFootCellValue("FootDrTaxCalcMode", ">");
                table.SetFootCellValue("FootCrTaxCalcMode", ">");
            }
            else
            {
                table.SetFootCellValue("FootDrTaxCalcMode", string.Empty);
                table.SetFootCellValue("FootCrTaxCalcMode", string.Empty);
            }

            // DrTotal and CrTotal include tax only in outer tax mode, otherwise they equal the
            // subtotals.
            table.SetFootCellValue("DrTotal", drTotal);
            table.SetFootCellValue("CrTotal", crTotal);
            table.SetFootCellValue("Diff", Diff);

            if (journalTabPageName == JournalTabPageName.Journal)
            {
                // The Journal tab keeps its debit-minus-credit balances here. The other tabs add
                // these balances to their own difference, so their footers are current only after
                // the Journal tab has been recalculated.
                m_ShikinFundTotal = drShikinFundTotal - crShikinFundTotal;
                m_CfFundTotal = drCfFundTotal - crCfFundTotal;
                m_ShomiTotal = drShomiTotal - crShomiTotal;
            }
            else if (journalTabPageName == JournalTabPageName.JournalSyushi || journalTabPageName == JournalTabPageName.JournalCfDirect)
            {
                // On the Syushi tab, a stored fund balance of 500 and a difference of -200 show
                // 300.
                decimal fundTotal = GetFundTotal(journalTabPageName);
                table.SetFootCellValue("FooterShikinDifference", fundTotal + Diff);
            }
            else if (journalTabPageName == JournalTabPageName.JournalCfIndirect)
            {
                // The indirect cash-flow tab also adds the Shomi balance kept from the Journal
                // tab.
                decimal fundTotal = GetFundTotal(journalTabPageName);
                table.SetFootCellValue("FooterShikinDifference", fundTotal + m_ShomiTotal + Diff);
            }
        }

        /// <summary>
        /// 資金繰り差額計算
        /// </summary>
        /// <param name="journalTabPageName">タブ名</param>
        /// <returns></returns>
        private decimal GetFundTotal(JournalTabPageName journalTabPageName)
        {
            // Syushi reads the fund-mode balance and both cash-flow tabs read the cash-flow
            // balance. The Journal tab, or any other value, throws.
            switch (journalTabPageName)
            {
                case JournalTabPageName.JournalSyushi:
                    return m_ShikinFundTotal;
                case JournalTabPageName.JournalCfDirect:
                case JournalTabPageName.JournalCfIndirect:
                    return m_CfFundTotal;
                default:
                    throw new TormetoArgumentException("想定外のタブが指定されました。");
            }
        }

        private bool IsShomi(BEKmk beKmk)
        {
            // A null account counts as not Shomi.
            if (beKmk == null)
            {
                return false;
            }

            // Returns true when the account belongs to any one of these three attribute groups.
            return (beKmk.IsGroupType(NpcKmkAttributeGroupType.Uriagekin)
                || beKmk.IsGroupType(NpcKmkAttributeGroupType.RishikakekinShohizei)
                || beKmk.IsGroupType(NpcKmkAttributeGroupType.KairikakekinShohizei));
        }

        /// <summary>
        /// 消費税計算を行う
        /// </summary>
        /// <param name="row">行数</param>
        /// <param name="drcr">DCmode</param>
        private void CalcTax(int row, DrCrMode drcr, JournalTabPageName journalTabPageName)
        {
            List<A270DisplayEntity> displayEntityList = GetDisplayEntityList(journalTabPageName);

            decimal money = 0;
            decimal taxMoney = 0;

            int kmkId = 0;
            BETaxClass taxClass = null;

            // Rounding comes from the company setting and is passed on to the shared tax
            // calculation.
            TaxRoundType roundMode = Controller.XComp.Comp.TaxRoundMode;

            // A negative row means no row, so nothing is changed.
            if (row < 0)
            {
                return;
            }
            else
            {
                kmkId = displayEntityList[row].KmkId;

                // An unknown account, or a consumption tax account, returns before the tax is
                // touched, so any tax already on the row stays as it was.
                BEKmk kmk = Controller.JournalMasters.GetKmk(kmkId, false);

                if (kmk == null)
                {
                    return;
                }
                else
                {
                    if (JournalCommonTools.IsConsumptionTaxKmk(kmk))
                    {
                        return;
                    }
                }
            }


            // Only the requested side is read. When that side has no tax class, its tax is set to
            // 0 and the method stops.
            if (drcr == DrCrMode.Dr)
            {
                money = displayEntityList[row].DrMoney;
                taxClass = Controller.JournalMasters.GetTaxClass(displayEntityList[row].DrTaxClassId);
                if (taxClass == null)
                {
                    SetTaxMoney(row, drcr, 0, journalTabPageName);
                    return;
                }
            }
            else if (drcr == DrCrMode.Cr)
            {
                money = displayEntityList[row].CrMoney;
                taxClass = Controller.JournalMasters.GetTaxClass(displayEntityList[row].CrTaxClassId);
                if (taxClass == null)
                {
                    SetTaxMoney(row, drcr, 0, journalTabPageName);
                    return;
                }
            }
            else
            {
                return;
            }

            // Tax is computed only for a row that has an account, a nonzero amount and a tax mode;
            // otherwise 0 is written, which blanks the tax cell and its mark.
            if (kmkId != 0 && money != 0 && m_TaxCalcMode != TaxCalcMode.None)
            {
                taxMoney = JournalCommonTools.CalcTaxMoney(money, taxClass, m_TaxCalcMode, roundMode , Controller.Comp);
            }

            SetTaxMoney(row, drcr, taxMoney, journalTabPageName);

            // The computed tax is also stored as the side's original tax amount, alongside the
            // displayed tax.
            if (drcr == DrCrMode.Dr)
            {
                displayEntityList[row].DrTaxOrgMoney = taxMoney;
            }
            else
            {
                displayEntityList[row].CrTaxOrgMoney = taxMoney;
            }
        }

        /// <summary>
        /// 指定行の消費税金額のEnableを調整する（科目による制御）
        /// </summary>
        /// <param name="row">行</param>
        private void SetTaxMoneyCellEnabled(int row, JournalTabPageName journalTabPageName)
        {
            // Enabled is set on the body column cells named DrTaxMoney and CrTaxMoney, using the
            // values of the given row.
            TormetoTable table = GetTable(journalTabPageName);
            List<A270DisplayEntity> displayEntityList = GetDisplayEntityList(journalTabPageName);
            bool cellEnabled = true;
            BETaxClass taxClass = null;

            // With no account, or a consumption tax account, both tax amount cells are disabled
            // and the remaining checks are skipped.
            BEKmk kmk = Controller.JournalMasters.GetKmk(displayEntityList[row].KmkId, true);
            //科目コードが消費税科目だったら入力不能
            if (kmk == null)
            {
                table.BodyColumns.GetCell("DrTaxMoney").Enabled = false;
                table.BodyColumns.GetCell("CrTaxMoney").Enabled = false;
                return;
            }
            else
            {
                if (JournalCommonTools.IsConsumptionTaxKmk(kmk))
                {
                    table.BodyColumns.GetCell("DrTaxMoney").Enabled = false;
                    table.BodyColumns.GetCell("CrTaxMoney").Enabled = false;
                    return;
                }
            }
            //税計算区分なしは入力不能
            if (m_TaxCalcMode == TaxCalcMode.None)
            {
                // With no tax mode the debit tax cell is disabled whatever the row holds.
                cellEnabled = false;
            }
            //借方セル
            if (cellEnabled && journalTabPageName == JournalTabPageName.Journal)
            {
                // On the Journal tab the debit tax cell also needs a tax class with a nonzero rate
                // and a nonzero debit amount. On the other tabs only the tax mode decides.
                taxClass = Controller.JournalMasters.GetTaxClass(displayEntityList[row].DrTaxClassId);
                //税区分の入力無し
                if (taxClass == null)
                {
                    cellEnabled = false;
                }
                //税率ゼロはfalseで入力不能
                else if (taxClass.Rate == 0)
                {
                    cellEnabled = false;
                }

            }

            if (cellEnabled && journalTabPageName == JournalTabPageName.Journal)
            {
                //金額ゼロ
                if (displayEntityList[row].DrMoney == 0)
                {
                    cellEnabled = false;
                }
            }

            // For example, in outer tax mode a row with a tax class of nonzero rate but a debit
            // amount of 0 leaves the debit tax cell disabled.
            table.BodyColumns.GetCell("DrTaxMoney").Enabled = cellEnabled;


            //貸方セル
            cellEnabled = true;
            // The credit cell starts again from enabled and is checked by the same rules against
            // the credit values.
            if (m_TaxCalcMode == TaxCalcMode.None)
            {
                cellEnabled = false;
            }
            if (cellEnabled && journalTabPageName == JournalTabPageName.Journal)
            {
                taxClass = Controller.JournalMasters.GetTaxClass(displayEntityList[row].CrTaxClassId);
                if (taxClass == null)
                {
                    cellEnabled = false;
                }
                else if (taxClass.Rate == 0)
                {
                    cellEnabled = false;
                }
            }

            if (cellEnabled && journalTabPageName == JournalTabPageName.Journal)
            {
                //金額ゼロ
                if (displayEntityList[row].CrMoney == 0)
                {
                    cellEnabled = false;
                }
            }

            table.BodyColumns.GetCell("CrTaxMoney").Enabled = cellEnabled;
        }

        /// <summary>
        /// テーブルの表示位置を左端に移動する。(一覧で使用)
        /// </summary>
        private void EnsureTopColumnVisible()
        {
            // A table is scrolled back to its top-left position only when it has at least one
            // column and one data row.
            if (Table.BodyColumns.Count > 0 && Table.DataRowCount > 0)
            {
                Table.EnsureColumnVisible(Point.Empty);
            }

            // The Syushi tab exists for both product types. The cash-flow tabs exist only for
            // Npc. The same split is used in ChangeControlsEnabled.
            if (Controller.ProductType == NpcProductType.Npc || Controller.ProductType == NpcProductType.NpcKyodan)
            {
                if (TableSyushi.BodyColumns.Count > 0 && TableSyushi.DataRowCount > 0)
                {
                    TableSyushi.EnsureColumnVisible(Point.Empty);
                }
            }

            if (Controller.ProductType == NpcProductType.Npc)
            {
                if (TableCfDirect.BodyColumns.Count > 0 && TableCfDirect.DataRowCount > 0)
                {
                    TableCfDirect.EnsureColumnVisible(Point.Empty);
                }
                if (TableCfIndirect.BodyColumns.Count > 0 && TableCfIndirect.DataRowCount > 0)
                {
                    TableCfIndirect.EnsureColumnVisible(Point.Empty);
                }
            }
        }

        /// <summary>
        /// 形態毎の表示用データ格納リストを初期化を行う
        /// </summary>
        /// <param name="beInputSlip">入力伝票</param>
        private void InitializeDisplayEntity(BEInputSlip beInputSlip)
        {
            // Rebuilds the main list from scratch, with one entity per account in NormalKmkList.
            m_DisplayEntityList.Clear();

            BEKmk kmk = null;

            BETaxClass taxClass = null;

            // The date defaults to Controller.DefaultDate. In Edit or Copy state the New test
            // inside this branch is false, so the slip header date is used, and beInputSlip must
            // then be non-null.
            IntDate date = Controller.DefaultDate;
            if (Controller.State == JournalClientState.Edit || Controller.State == JournalClientState.Copy)
            {
                date = (Controller.State == JournalClientState.New) ? Controller.DefaultDate : beInputSlip.Header.Date;
            }

            // The kmk and taxClass passed to the constructor are null here. When SwitchTaxClass
            // finds no class for the date, the stored id is 0.
            Controller.NormalKmkList.ForEach((BEKmk entity) =>
                {
                    // Each row takes its account's 借方/貸方 tax class valid on the slip date.
                    m_DisplayEntityList.Add(new A270DisplayEntity(kmk, entity, taxClass, date, string.Empty) {
                        DrTaxClassId = ClTool.SwitchTaxClass(entity.DrTaxClassId, date, Controller.TaxClassList)?.Id ?? 0,
                        CrTaxClassId = ClTool.SwitchTaxClass(entity.CrTaxClassId, date, Controller.TaxClassList)?.Id ?? 0 });
                });
            // The slip's amounts go onto the rows of their accounts (a new slip has none).
            UpdateDisplayEntity(beInputSlip, m_DisplayEntityList);
        }

        /// <summary>
        /// 指定した形態毎の表示用データ格納リストを初期化を行う
        /// </summary>
        /// <param name="beInputSlip">入力伝票</param>
        private void InitializeDisplayEntity(BEInputSlip beInputSlip, List<A270DisplayEntity> displayEntityList, List<BEKmk> kmkList)
        {
            // Builds the list the same way as the other overload, but for any tab's list and
            // account list. The list is cleared first, so its entries are replaced and not
            // appended.
            displayEntityList.Clear();

            BEKmk kmk = null;
            BETaxClass taxClass = null;

            IntDate date = Controller.DefaultDate;
            if (Controller.State == JournalClientState.Edit || Controller.State == JournalClientState.Copy)
            {
                date = (Controller.State == JournalClientState.New) ? Controller.DefaultDate : beInputSlip.Header.Date;
            }

            kmkList.ForEach((BEKmk entity) => displayEntityList.Add(new A270DisplayEntity(kmk, entity, taxClass, date, string.Empty) {
                DrTaxClassId = ClTool.SwitchTaxClass(entity.DrTaxClassId, date, Controller.TaxClassList)?.Id ?? 0,
                CrTaxClassId = ClTool.SwitchTaxClass(entity.CrTaxClassId, date, Controller.TaxClassList)?.Id ?? 0 }));
            // Slip amounts are then copied onto the matching rows of this list.
            UpdateDisplayEntity(beInputSlip, displayEntityList);
        }

        /// <summary>
        /// 形態毎の表示用データ格納リストの更新を行う
        /// </summary>
        /// <param name="beInputSlip">入力伝票</param>
        private void UpdateDisplayEntity(BEInputSlip beInputSlip, List<A270DisplayEntity> displayEntityList)
        {
            // A null slip returns before the reset, so the entities keep whatever amounts they
            // already hold.
            if (beInputSlip == null)
            {
                return;
            }

            displayEntityList.ForEach((A270DisplayEntity displayEntity) =>
                {
                    // Every amount is reset first, so accounts that are not on the slip end at
                    // zero.
                    displayEntity.DrMoney = 0;
                    displayEntity.DrTaxMoney = 0;
                    displayEntity.DrTaxOrgMoney = 0;
                    displayEntity.CrMoney = 0;
                    displayEntity.CrTaxMoney = 0;
                    displayEntity.CrTaxOrgMoney = 0;

                    // A slip line matches on account, HojoId and ShoId together. If several lines
                    // match one entity, the last line's amounts replace the earlier ones and are
                    // not added.
                    beInputSlip.DataList.ForEach((BEInputSlipData target) =>
                    {
                        if (target.DrKmkId == displayEntity.KmkId && target.DrHojoId == displayEntity.HojoId && target.DrShoId == displayEntity.ShoId)
                        {
                            displayEntity.DrMoney = target.DrMoney;
                            displayEntity.DrTaxMoney = target.DrTaxMoney;
                            displayEntity.DrTaxOrgMoney = target.DrTaxOrgMoney;
                        }
                    });
                    // Debit and credit are matched separately, so one slip line can fill the debit
                    // of one entity and the credit of another.
                    beInputSlip.DataList.ForEach((BEInputSlipData target) =>
                    {
                        if (target.CrKmkId == displayEntity.KmkId && target.CrHojoId == displayEntity.HojoId && target.CrShoId == displayEntity.ShoId)
                        {
                            displayEntity.CrMoney = target.CrMoney;
                            displayEntity.CrTaxMoney = target.CrTaxMoney;
                            displayEntity.CrTaxOrgMoney = target.CrTaxOrgMoney;
                        }
                    });
                });
        }

        /// <summary>
        /// コントロールの使用可否を調整する
        /// </summary>
        /// <param name="enabled">コントロールの使用可否</param>
        public void ChangeControlsEnabled(bool enabled)
        {
            // Layout is suspended while many cells change, then resumed and performed once at the
            // end.
            this.SuspendLayout();

            // Uses the same product-type split as EnsureTopColumnVisible: Syushi for Npc and
            // NpcKyodan, the cash-flow tables only for Npc.
            ChangeCellEnabled(enabled, Table);
            if (Controller.ProductType == NpcProductType.Npc || Controller.ProductType == NpcProductType.NpcKyodan)
            {
                ChangeCellEnabled(enabled, TableSyushi);
            }
            if (Controller.ProductType == NpcProductType.Npc)
            {
                ChangeCellEnabled(enabled, TableCfDirect);
                ChangeCellEnabled(enabled, TableCfIndirect);
            }

            // The header controls follow the same flag as the table cells.
            CodeSetMgr.Enabled = enabled;

            LabeledDate.Enabled = enabled;
            LabeledTextBoxDenpNum.Enabled = enabled;
            EditCodeSetRem.Enabled = enabled;
            CodeSetBu.Enabled = enabled;

            this.ResumeLayout();
            this.PerformLayout();
        }

        /// <summary>
        /// 指定したテーブルのセルのEnabledプロパティと値を設定する
        /// </summary>
        private void ChangeCellEnabled(bool enabled, TormetoTable table)
        {
            // Sets Enabled on every cell of every body column; no cell values are changed.
            foreach (TormetoColumn col in table.BodyColumns)
            {
                foreach (TormetoCell cell in col.Cells)
                {
                    cell.Enabled = enabled;
                }
            }
        }

        /// <summary>
        /// 税区分一覧ダイアログを表示する
        /// </summary>
        /// <param name="row">表示対象のセルの行</param>
        /// <param name="cellName">表示対象のセルの名称</param>
        /// <returns>表示対象のセルとして選択された値</returns>
        private DialogResult ShowTaxClassRefDialog(int row, string cellName)
        {
            // Cancel is returned when the dialog does not exist, when there is nothing to list, or
            // when OK is pressed with no selection.
            DialogResult result = DialogResult.Cancel;

            if (RefDialogTax == null)
            {
                return result;
            }

            //位置調整
            RefDialogTax.Location = ClTool.GetPopupLocation(Table.RefButton);

            List<BETaxClass> filteredTaxClassList = null;

            //税区分一覧取得
            RefDialogTax.Items.Clear();

            // The current class of the requested side is read from the Journal tab's list. Any
            // cell name other than DrTaxClassCode means the credit side.
            BETaxClass BETaxClass = null;
            if (cellName == "DrTaxClassCode")
            {
                BETaxClass = Controller.JournalMasters.GetTaxClass(m_DisplayEntityList[row].DrTaxClassId);
            }
            else
            {
                BETaxClass = Controller.JournalMasters.GetTaxClass(m_DisplayEntityList[row].CrTaxClassId);
            }

            //現在選択済である場合には、絞込をかける
            if ( BETaxClass != null )
            {
                //絞込後一覧取得
                filteredTaxClassList = ClTool.GetFilteredTaxClassList( Controller.TaxClassList , BETaxClass.Code , Controller.XComp.Comp );
            }

            //絞込後一覧取得がない場合、通常の取得を行う
            if ( filteredTaxClassList != null && filteredTaxClassList.Count > 0 )
            {
                // With a current class, the list is narrowed by its code. When that yields no
                // entries, the company's full filtered list is used instead.
                RefDialogTax.Items.AddRange( filteredTaxClassList );
            }
            else
            {
                RefDialogTax.Items.AddRange( ClTool.GetFilteredTaxClassList( Controller.TaxClassList , Controller.XComp.Comp ) );
            }
            
            //表示項目が無い場合
            if (!RefDialogTax.HasDisplayItems)
            {
                // An empty list shows a message and returns Cancel without opening the dialog.
                this.ShowInformationMessage("表示できるデータがありません。");
                return result;
            }


            // Preselects the current class, which is null when the row has none.
            RefDialogTax.SelectedItem = BETaxClass;

            //全社共通チェックを無効
            RefDialogTax.ShowAllEntityCheckBoxChecked = false;

            result = RefDialogTax.ShowDialog(this);

            //OKボタン押下時
            if (RefDialogTax.DialogResult == DialogResult.OK)
            {
                // On OK, the picked class is written to the same side and row that were read
                // above.
                BETaxClass taxClass = RefDialogTax.SelectedItem;

                if (taxClass == null)
                {
                    return DialogResult.Cancel;
                }
                else
                {
                    // The row is rewritten only when the chosen id differs from the stored one, so
                    // picking the same class skips the recalculation in SetMasterTaxClass.
                    if (cellName == "DrTaxClassCode"
                        && taxClass.Id != m_DisplayEntityList[row].DrTaxClassId)
                    {
                        SetMasterTaxClass(row, DrCrMode.Dr, taxClass, JournalTabPageName.Journal);
                    }
                    else if (cellName == "CrTaxClassCode"
                        && taxClass.Id != m_DisplayEntityList[row].CrTaxClassId)
                    {
                        SetMasterTaxClass(row, DrCrMode.Cr, taxClass, JournalTabPageName.Journal);
                    }
                }

                // Returns the ShowDialog result; when the dialog does not end with OK, that result
                // is returned unchanged.
                return result;
            }

            return result;
        }
    }
}
