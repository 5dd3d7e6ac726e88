/*
 * Turns one tab-separated line from the clipboard into a new input slip holding a single journal
 * line, and handles the form's commands: save, search toggle, focus switching, debit and credit
 * tax-mode toggles, line deletion, select-all and several dialogs. The paste parser resolves each
 * code through the controller's journal masters and keeps a pasted value only when its validator
 * accepts it. It then reconciles amounts so that tax fields, tax modes and the debit and credit
 * totals agree. The command handlers share the controller's state (New, Modify, search mode) with
 * TableInput, the entry table, and TableView, the list of lines. Two of them place the list's
 * input frame on row 0 and load that row into the entry table when it is not a registered slip
 * row.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using System.Drawing;

using TORMETO.Controls;
using TORMETO.Acc.BusinessEntity;
using TORMETO.Acc.UIParts.CalculateInfo;
using TORMETO.BaseFramework;
using TORMETO.UITools;
using TORMETO.Acc.ClTools;
using TORMETO.Services;

namespace TORMETO.Acc.Client.Journal.A260
{
    public partial class MainForm : JournalCommonClientBase
    {
        /// <summary>
        /// Returns null in three cases: the clipboard has no text, the chosen line does not have
        /// exactly as many tab-separated columns as there are header item names, or the first
        /// column names no known manager. Otherwise it returns a fresh entity from
        /// CreateInitialEntity whose data list holds exactly one line. Fields that fail to parse or
        /// validate are left unset rather than rejecting the paste.
        /// </summary>
        private BEInputSlip GetClipboardInputSlipList()
        {
            BEInputSlip clipboardInputSlip = null;
            ClipboardViewer clipboardViewer = CommandManager.ClipboardViewer;
            if (!clipboardViewer.HasText)
            {
                return clipboardInputSlip;
            }
            string text = clipboardViewer.Text;
            StringBuilder stringBuilder = new StringBuilder();
            List<string> clipboardHeaderItemNameList = GetClipboardHeaderItemNameList();
            // Builds the header line as the header item names joined by tabs, with no trailing
            // tab, so it can be compared verbatim with the first clipboard line.
            clipboardHeaderItemNameList.ForEach(delegate(string item)
            {
                if (clipboardHeaderItemNameList.IndexOf(item) < clipboardHeaderItemNameList.Count - 1)
                {
                    stringBuilder.Append(item + "\t");
                    return;
                }
                stringBuilder.Append(item);
            });
            string[] separator = new string[]
			{
				Environment.NewLine
			};
            string[] tabSeparator = new string[]
			{
				"\t"
			};
            string[] lines = text.Split(separator, StringSplitOptions.None);
            if (lines.Length == 0)
            {
                return clipboardInputSlip;
            }
            int lineIndex = 0;
            // The header is skipped only when another line follows it; a clipboard holding just
            // the header line is parsed as data. Text ending in a newline splits into an extra
            // empty last line, so a header followed by a newline selects that empty line, which
            // has a single column.
            if (lines[lineIndex] == stringBuilder.ToString() && lines.Length > 1)
            {
                lineIndex = 1;
            }
            string[] columns = lines[lineIndex].Split(tabSeparator, StringSplitOptions.None);
            // Every column read below is addressed by a fixed index from 0 to 37, so the positions
            // depend on this count matching the header list.
            if (columns.Length != clipboardHeaderItemNameList.Count)
            {
                return clipboardInputSlip;
            }
            // The initial entity's default lines are discarded, so the pasted line is the only
            // one.
            clipboardInputSlip = this.Controller.CreateInitialEntity();
            clipboardInputSlip.DataList.Clear();
            int column = 0;
            BEInputSlipData slipData = new BEInputSlipData();
            // money and intValue are reused as the out targets for every numeric column.
            decimal money = default(decimal);
            int intValue = 0;
            // Column 0 is the manager code. The column after it is not read, and the date comes
            // from column 2. Unlike every other code, an unknown manager aborts the whole paste.
            BEMgr mgr = base.Controller.JournalMasters.GetMgr(columns[column], true);
            if (mgr == null)
            {
                return null;
            }
            clipboardInputSlip.Header.MgrId = mgr.Id;
            column += 2;
            // The date falls back to the company's period start when column 2 is not an integer or
            // fails ValidateDate. A valid date before StartDate or after EndDate triggers an
            // information message and is also replaced by StartDate.
            IntDate intDate = base.Controller.XComp.Comp.StartDate;
            if (int.TryParse(columns[column], out intValue) && BEInputSlipHeader.ValidateDate((IntDate)intValue, false, intValue))
            {
                intDate = (IntDate)intValue;
                if (intDate < base.Controller.XComp.Comp.StartDate || base.Controller.XComp.Comp.EndDate < intDate)
                {
                    TormetoMessageBox.ShowInformation(this, "期間外の仕訳のため会計期間内の日付に調整して貼り付けられます。", base.ProgramName);
                    intDate = base.Controller.XComp.Comp.StartDate;
                }
            }
            clipboardInputSlip.Header.Date = intDate;
            column++;
            // Column 3 is skipped and the header number is forced to 0; in manual numbering mode
            // OnSave assigns a number to an unnumbered slip.
            clipboardInputSlip.Header.Number = 0;
            column++;
            // Debit amount from column 4 is kept only when both the entity validator and
            // ValidatePasteMoney accept it. A rejected value leaves DrMoney at 0.
            if (decimal.TryParse(columns[column], out money))
            {
                    if (BEInputSlipData.ValidateDrMoney(money, false, money) && ValidatePasteMoney(money))
                    {
                        slipData.DrMoney = money;
                    }
            }
            column++;
            // Debit tax (column 5) and original tax (column 6) are read only when a debit amount
            // was accepted. With DrMoney at 0 both stay 0 and their columns are passed over.
            if (slipData.DrMoney != 0m)
            {
                if (decimal.TryParse(columns[column], out money))
                {
                        if (BEInputSlipData.ValidateDrTaxMoney(money, false, money) && ValidatePasteTaxMoney(money))
                        {
                            slipData.DrTaxMoney = money;
                        }
                }
            }
            column++;
            if (slipData.DrMoney != 0m)
            {
                if (decimal.TryParse(columns[column], out money))
                {
                        if (BEInputSlipData.ValidateDrTaxOrgMoney(money, false, money) && ValidatePasteTaxMoney(money))
                        {
                            slipData.DrTaxOrgMoney = money;
                        }
                }
            }
            column++;
            // Debit account code in column 7. The column after each code column is skipped here
            // and below: hojo at 9, sho at 11, tax class at 13, bu at 15.
            BEKmk kmk = null;
            kmk = base.Controller.JournalMasters.GetKmk(columns[column], true);
            if (kmk != null)
            {
                slipData.DrKmkId = kmk.Id;
            }
            column += 2;
            BEHojo hojo = null;
            if (kmk != null)
            {
                // A hojo code is looked up only for accounts with HojoCount or CyuCount above
                // zero. A sho code is looked up only for a found hojo whose ShoCount is above
                // zero. Otherwise those columns are ignored even when filled.
                if (kmk.HojoCount > 0 || kmk.CyuCount > 0)
                {
                    hojo = base.Controller.JournalMasters.GetHojo(columns[column], kmk.Id);
                    if (hojo != null)
                    {
                        slipData.DrHojoId = ((BEHojoSimple)hojo).Id;
                    }
                }
            }
            column += 2;
            BEHojo sho = null;
            if (hojo != null && ((BEHojoSimple)hojo).ShoCount > 0)
            {
                sho = base.Controller.JournalMasters.GetSho(columns[column], ((BEHojoSimple)hojo).Id);
                if (sho != null)
                {
                    slipData.DrShoId = ((BEHojoSimple)sho).Id;
                }
            }
            column += 2;
            BETaxClass taxClass = null;
            if (kmk != null)
            {
                // The tax class is accepted only if the account resolved and the account and
                // tax-class pair passes ValidateKmkTaxClassCombination under the client's
                // collation. A rejected pair leaves DrTaxClassId at 0, which later clears the
                // debit side's codes.
                taxClass = base.Controller.JournalMasters.GetTaxClass(columns[column]);
                if (taxClass != null && JournalCommonTools.ValidateKmkTaxClassCombination(kmk, taxClass, base.Controller.ClientInfo.Collation))
                {
                    slipData.DrTaxClassId = taxClass.Id;
                }
            }
            column += 2;
            BEBu bu = null;
            // The bu lookup is scoped to the manager resolved from column 0.
            if (JournalCommonTools.GetBuEnabled(kmk, base.Controller.XComp.Comp))
            {
                bu = base.Controller.JournalMasters.GetBu(columns[column], true, (mgr != null) ? mgr.Id : 0);
                if (bu != null)
                {
                    slipData.DrBuId = bu.Id;
                }
            }
            column += 2;
            // Column 17 holds the debit tax calculation mode as its integer value.
            if (int.TryParse(columns[column], out intValue))
            {
                    if (BEInputSlipData.ValidateDrTaxCalcMode((TaxCalcMode)intValue, false, (TaxCalcMode)intValue))
                    {
                        slipData.DrTaxCalcMode = (TaxCalcMode)intValue;
                    }
            }
            column++;
            // The credit side mirrors the debit side at columns 18 to 31: amount 18, tax 19,
            // original tax 20, account 21, hojo 23, sho 25, tax class 27, bu 29, mode 31.
            if (decimal.TryParse(columns[column], out money))
            {
                    if (BEInputSlipData.ValidateCrMoney(money, false, money) && ValidatePasteMoney(money))
                    {
                        slipData.CrMoney = money;
                    }
            }
            column++;
            if (slipData.CrMoney != 0m)
            {
                if (decimal.TryParse(columns[column], out money))
                {
                        if (BEInputSlipData.ValidateCrTaxMoney(money, false, money) && ValidatePasteTaxMoney(money))
                        {
                            slipData.CrTaxMoney = money;
                        }
                }
            }
            column++;
            if (slipData.CrMoney != 0m)
            {
                if (decimal.TryParse(columns[column], out money))
                {
                        if (BEInputSlipData.ValidateCrTaxOrgMoney(money, false, money) && ValidatePasteTaxMoney(money))
                        {
                            slipData.CrTaxOrgMoney = money;
                        }
                }
            }
            column++;
            kmk = null;
            kmk = base.Controller.JournalMasters.GetKmk(columns[column], true);
            if (kmk != null)
            {
                slipData.CrKmkId = kmk.Id;
            }
            column += 2;
            // hojo, sho, taxClass and bu still hold debit results and are reassigned only under
            // conditions, so each is reset first to keep a debit value from landing on the credit
            // side.
            hojo = null;
            if (kmk != null)
            {
                if (kmk.HojoCount > 0 || kmk.CyuCount > 0)
                {
                    hojo = base.Controller.JournalMasters.GetHojo(columns[column], kmk.Id);
                    if (hojo != null)
                    {
                        slipData.CrHojoId = ((BEHojoSimple)hojo).Id;
                    }
                }
            }
            column += 2;
            sho = null;
            if (hojo != null && ((BEHojoSimple)hojo).ShoCount > 0)
            {
                sho = base.Controller.JournalMasters.GetSho(columns[column], ((BEHojoSimple)hojo).Id);
                if (sho != null)
                {
                    slipData.CrShoId = ((BEHojoSimple)sho).Id;
                }
            }
            column += 2;
            taxClass = null;
            if (kmk != null)
            {
                taxClass = base.Controller.JournalMasters.GetTaxClass(columns[column]);
                if (taxClass != null && JournalCommonTools.ValidateKmkTaxClassCombination(kmk, taxClass, base.Controller.ClientInfo.Collation))
                {
                    slipData.CrTaxClassId = taxClass.Id;
                }
            }
            column += 2;
            bu = null;
            if (JournalCommonTools.GetBuEnabled(kmk, base.Controller.XComp.Comp))
            {
                bu = base.Controller.JournalMasters.GetBu(columns[column], true, (mgr != null) ? mgr.Id : 0);
                if (bu != null)
                {
                    slipData.CrBuId = bu.Id;
                }
            }
            column += 2;
            if (int.TryParse(columns[column], out intValue))
            {
                    if (BEInputSlipData.ValidateCrTaxCalcMode((TaxCalcMode)intValue, false, (TaxCalcMode)intValue))
                    {
                        slipData.CrTaxCalcMode = (TaxCalcMode)intValue;
                    }
            }
            column++;
            // Summary, Number1 and Number2 come from columns 32 to 34 as raw strings, each kept
            // only if its validator accepts it.
            if (BEInputSlipData.ValidateSummary(columns[column], false, columns[column]))
            {
                slipData.Summary = columns[column];
            }
            column++;
            if (BEInputSlipData.ValidateNumber1(columns[column], false, columns[column]))
            {
                slipData.Number1 = columns[column];
            }
            column++;
            if (BEInputSlipData.ValidateNumber2(columns[column], false, columns[column]))
            {
                slipData.Number2 = columns[column];
            }
            column++;
            // Column 35 is a label id, accepted only when it matches a label in the controller's
            // LabelList. The label text in column 36 is read only in that case. Both branches
            // advance one column, so InTranType is always read from column 37.
            if (int.TryParse(columns[column], out intValue) && base.Controller.LabelList.Exists((BELabel label) => label.Id == intValue))
            {
                slipData.LabelId = intValue;
                column++;
                if (BEInputSlipData.ValidateLabelString(columns[column], false, columns[column]))
                {
                    slipData.LabelString = columns[column];
                }
            }
            else
            {
                column++;
            }
            column++;
            if (int.TryParse(columns[column], out intValue))
            {
                    if (BEInputSlipData.ValidateInTranType((InTranType)intValue, false, (InTranType)intValue))
                    {
                        slipData.InTranType = (InTranType)intValue;
                    }
            }
            // A side without an accepted tax class loses its account, hojo, sho, bu and tax
            // amounts but keeps its money. For example, a debit whose account was found but whose
            // tax class was rejected ends with DrKmkId 0 and only DrMoney set.
            if (slipData.DrTaxClassId == 0)
            {
                slipData.DrKmkId = 0;
                slipData.DrHojoId = 0;
                slipData.DrShoId = 0;
                slipData.DrBuId = 0;
                slipData.DrTaxMoney = 0m;
                slipData.DrTaxOrgMoney = 0m;
            }
            if (slipData.CrTaxClassId == 0)
            {
                slipData.CrKmkId = 0;
                slipData.CrHojoId = 0;
                slipData.CrShoId = 0;
                slipData.CrBuId = 0;
                slipData.CrTaxMoney = 0m;
                slipData.CrTaxOrgMoney = 0m;
            }
            BETaxClass drTaxClass = base.Controller.JournalMasters.GetTaxClass(slipData.DrTaxClassId);
            // For a zero-percent tax class or mode None, any nonzero pasted tax zeroes all of that
            // side's amounts. For example, DrMoney 1000 with DrTaxMoney 80 and mode None makes all
            // three debit amounts 0.
            if (JournalCommonTools.IsZeroPercentTaxClass(drTaxClass) || slipData.DrTaxCalcMode == TaxCalcMode.None)
            {
                if (slipData.DrTaxMoney != 0m || slipData.DrTaxOrgMoney != 0m)
                {
                    slipData.DrMoney = 0m;
                    slipData.DrTaxMoney = 0m;
                    slipData.DrTaxOrgMoney = 0m;
                }
            }
            BETaxClass crTaxClass = base.Controller.JournalMasters.GetTaxClass(slipData.CrTaxClassId);
            if (JournalCommonTools.IsZeroPercentTaxClass(crTaxClass) || slipData.CrTaxCalcMode == TaxCalcMode.None)
            {
                if (slipData.CrTaxMoney != 0m || slipData.CrTaxOrgMoney != 0m)
                {
                    slipData.CrMoney = 0m;
                    slipData.CrTaxMoney = 0m;
                    slipData.CrTaxOrgMoney = 0m;
                }
            }
            // Mode Out is not accepted by paste. The side's amounts are zeroed and its mode is
            // reset to None, so the tax recalculation below is skipped for it.
            if (slipData.DrTaxCalcMode == TaxCalcMode.Out)
            {
                slipData.DrMoney = 0m;
                slipData.DrTaxMoney = 0m;
                slipData.DrTaxOrgMoney = 0m;
                slipData.DrTaxCalcMode = TaxCalcMode.None;
            }
            if (slipData.CrTaxCalcMode == TaxCalcMode.Out)
            {
                slipData.CrMoney = 0m;
                slipData.CrTaxMoney = 0m;
                slipData.CrTaxOrgMoney = 0m;
                slipData.CrTaxCalcMode = TaxCalcMode.None;
            }
            // On a consumption-tax account the tax amounts are cleared. Otherwise, for a resolved
            // account with money and a mode other than None, tax is recomputed from the amount,
            // the tax class, the mode and a rounding chosen from the account, hojo and company. A
            // pasted original tax that differs is replaced and DrTaxMoney is overwritten with it;
            // when they already match, the pasted DrTaxMoney is kept as is.
            BEKmk drKmk = base.Controller.JournalMasters.GetKmk(slipData.DrKmkId, false);
            if (JournalCommonTools.IsConsumptionTaxKmk(drKmk))
            {
                slipData.DrTaxMoney = 0m;
                slipData.DrTaxOrgMoney = 0m;
            }
            else if (drKmk != null && slipData.DrMoney != 0m && slipData.DrTaxCalcMode != TaxCalcMode.None)
            {
                BEHojo drHojo = base.Controller.JournalMasters.GetHojo(slipData.DrHojoId);
                TaxRoundType taxRoundMode = JournalCommonTools.GetTaxRoundMode(drKmk, (BEHojoSimple)drHojo, base.Controller.XComp.Comp.TaxRoundMode);
                decimal drTaxMoney = JournalCommonTools.CalcTaxMoney(slipData.DrMoney, drTaxClass, slipData.DrTaxCalcMode, taxRoundMode, base.Controller.Comp);
                if (slipData.DrTaxOrgMoney != drTaxMoney)
                {
                    slipData.DrTaxOrgMoney = drTaxMoney;
                    slipData.DrTaxMoney = slipData.DrTaxOrgMoney;
                }
            }
            // Same reconciliation for the credit side, using the credit tax class looked up
            // earlier.
            BEKmk crKmk = base.Controller.JournalMasters.GetKmk(slipData.CrKmkId, false);
            if (JournalCommonTools.IsConsumptionTaxKmk(crKmk))
            {
                slipData.CrTaxMoney = 0m;
                slipData.CrTaxOrgMoney = 0m;
            }
            else if (crKmk != null && slipData.CrMoney != 0m && slipData.CrTaxCalcMode != TaxCalcMode.None)
            {
                BEHojo crHojo = base.Controller.JournalMasters.GetHojo(slipData.CrHojoId);
                TaxRoundType taxRoundMode2 = JournalCommonTools.GetTaxRoundMode(crKmk, (BEHojoSimple)crHojo, base.Controller.XComp.Comp.TaxRoundMode);
                decimal crTaxMoney = JournalCommonTools.CalcTaxMoney(slipData.CrMoney, crTaxClass, slipData.CrTaxCalcMode, taxRoundMode2, base.Controller.Comp);
                if (slipData.CrTaxOrgMoney != crTaxMoney)
                {
                    slipData.CrTaxOrgMoney = crTaxMoney;
                    slipData.CrTaxMoney = slipData.CrTaxOrgMoney;
                }
            }
            // A pasted line must balance. If the debit and credit amounts differ, for example 1000
            // against 1100, all six amount fields are zeroed while codes and text are kept.
            // Because this runs last, a side zeroed by the earlier rules also zeroes the other
            // side unless that one is already 0.
            if (slipData.DrMoney != slipData.CrMoney)
            {
                slipData.DrMoney = 0m;
                slipData.DrTaxMoney = 0m;
                slipData.DrTaxOrgMoney = 0m;
                slipData.CrMoney = 0m;
                slipData.CrTaxMoney = 0m;
                slipData.CrTaxOrgMoney = 0m;
            }
            clipboardInputSlip.DataList.Add(slipData);
            return clipboardInputSlip;
        }

        /// <summary>
        /// Returns the controller's modify or save result, and resets the form through OnNew on
        /// success.
        /// </summary>
        private bool OnSave()
        {
            // In manual numbering mode, an unnumbered slip gets the next number for the date in
            // the entry row's Date cell, and a result of 0 becomes 1. The number is written to
            // both the JournalNum cell and the slip header so they match.
            if (base.Controller.XComp.Comp.JournalNumberMode == JournalNumberMode.Manually
                    && base.Controller.JournalNumber == 0)
            {
                IntDate date = (IntDate)((TormetoView)TableInput).GetCellValue(0, "Date");
                base.Controller.JournalNumber = base.Controller.GetNextJournalNumber(date);
                if (base.Controller.JournalNumber == 0)
                {
                    base.Controller.JournalNumber = 1;
                }
                ((TormetoView)TableInput).SetCellValue(0, "JournalNum", base.Controller.JournalNumber.ToString());
                m_BEInputSlip.Header.Number = base.Controller.JournalNumber;
            }
            // Only the first data line is checked. A side whose account uses bu but has no bu id
            // gets one from SetMasterBuForSave before saving.
            BEKmk beKmkDr = base.Controller.JournalMasters.GetKmk(m_BEInputSlip.DataList[0].DrKmkId, false);
            BEKmk beKmkCr = base.Controller.JournalMasters.GetKmk(m_BEInputSlip.DataList[0].CrKmkId, false);
            if (beKmkDr != null && JournalCommonTools.GetBuEnabled(beKmkDr, this.Controller.XComp.Comp))
            {
                if (m_BEInputSlip.DataList[0].DrBuId == 0)
                {
                    this.SetMasterBuForSave(0, DrCrMode.Dr, beKmkDr);
                }
            }
            if (beKmkCr != null && JournalCommonTools.GetBuEnabled(beKmkCr, this.Controller.XComp.Comp))
            {
                if(m_BEInputSlip.DataList[0].CrBuId == 0)
                {
                    this.SetMasterBuForSave(0, DrCrMode.Cr, beKmkCr);
                }
            }
            // The selected row's Tag holds the line's key as an int. The row index is used only in
            // Modify state.
            int rowIndex = TableView.SelectedArea.Y;
            if (base.Controller.State == JournalClientState.Modify)
            {
                bool result = Controller.ModifyLine(((int)TableView.Rows[rowIndex].Tag), rowIndex);
                if (result)
                {
                    OnNew();
                }
                return result;
            }
            else if(base.Controller != null)
            {
                // A new slip is saved with Save(false). After success the view scrolls to show the
                // last data row.
                bool result = base.Controller.Save(false);
                if (result)
                {
                    OnNew();
                    TableView.EnsureColumnVisible(new Point(0, TableView.DataRowCount - 1));
                }
                return result;
            }
            return true;
        }

        /// <summary>
        /// Toggles search mode. When it is off, this leaves any entry in progress and runs the
        /// search. When it is on, this cancels entry, ends the search and returns to a new slip.
        /// </summary>
        private void OnSearch()
        {
            // The search condition is reset on every call, before either branch.
            base.Controller.InitSearchCondition();
            if (!base.Controller.IsSearchModeOn)
            {
                // Focus is saved before LeaveInput so it can be restored if Search returns false.
                // If LeaveInput refuses, nothing else happens.
                if (base.Controller.State == JournalClientState.New || base.Controller.State == JournalClientState.Modify)
                {
                    BackupLastFocus();
                }
                if (base.Controller.State == JournalClientState.New || base.Controller.State == JournalClientState.Modify)
                {
                    if (!base.Controller.LeaveInput(false, LeaveInputCause.Search))
                    {
                        return;
                    }
                }
                // On success, focus moves to the list with the frame at row 0. Row 0 is copied
                // into the entry table unless it is a registered input slip row.
                if (base.Controller.Search())
                {
                    if (TableView.Focus())
                    {
                        TableView.InputFrame = new Point(0, 0);
                        if (!this.IsRegisteredInputSlipRow(TableView.InputFrame.Y))
                        {
                            this.SetDataToInputTable(0);
                            return;
                        }
                    }
                }
                else if (base.Controller.State == JournalClientState.New || base.Controller.State == JournalClientState.Modify)
                {
                    RestoreLastFocus();
                    return;
                }
            }
            else
            {
                // Leaving search mode uses the Cancel cause. If entry refuses to be left, search
                // mode stays on.
                if (base.Controller.State == JournalClientState.New || base.Controller.State == JournalClientState.Modify)
                {
                    if (!base.Controller.LeaveInput(false, LeaveInputCause.Cancel))
                    {
                        return;
                    }
                }
                base.Controller.EndSearch();
                this.ChangeNewState();
                FocusFirst();
            }
        }

        /// <summary>
        /// Toggles focus between the entry table and the list. From the entry table, the frame is
        /// placed on row 0 and that row is loaded only when the list gains focus with nothing
        /// selected; otherwise the current selection is kept.
        /// </summary>
        private void OnSwitch()
        {
            if (TableInput.ContainsFocus)
            {
                if (TableView.Focus() && TableView.SelectedArea.Y < 0)
                {
                    TableView.InputFrame = new Point(0, 0);
                    if (!this.IsRegisteredInputSlipRow(TableView.InputFrame.Y))
                    {
                        this.SetDataToInputTable(0);
                    }
                }
                return;
            }
            FocusFirst();
        }

        /// <summary>
        /// Maps a mode to the matching debit toggle, with recalculation. Empty clears both debit
        /// toggles without recalculating, and any other mode, such as Out, is ignored.
        /// </summary>
        private void OnTaxDr(TaxCalcMode mode)
        {
            switch (mode)
            {
                case TaxCalcMode.None:
                    this.OnTaxDr(CommandItemTaxDrNo);
                    return;
                case TaxCalcMode.In:
                    this.OnTaxDr(CommandItemTaxDrIn);
                    return;
                case TaxCalcMode.Empty:
                    this.OnTaxDr(null, false);
                    return;
                default:
                    return;
            }
        }

        /// <summary>
        /// Same mapping, but the caller chooses whether to recalculate. Empty never recalculates.
        /// </summary>
        private void OnTaxDr(TaxCalcMode mode, bool isNeedCalc)
        {
            switch (mode)
            {
                case TaxCalcMode.None:
                    this.OnTaxDr(CommandItemTaxDrNo, isNeedCalc);
                    return;
                case TaxCalcMode.In:
                    this.OnTaxDr(CommandItemTaxDrIn, isNeedCalc);
                    return;
                case TaxCalcMode.Empty:
                    this.OnTaxDr(null, false);
                    return;
                default:
                    return;
            }
        }

        /// <summary>
        /// The two debit command items act like radio buttons: both are unchecked, then the given
        /// one is checked, and null leaves neither checked. The second-to-last row of CalculateInfo
        /// shows the chosen debit mode, or six U+3000 characters when none is chosen.
        /// </summary>
        private void OnTaxDr(TormetoCommandItem item, bool isNeedCalc)
        {
            this.CommandItemTaxDrNo.Checked = false;
            this.CommandItemTaxDrIn.Checked = false;
            if (item != null)
            {
                item.Checked = true;
            }
            TaxCalcMode taxCalcMode = TaxCalcMode.Empty;
            int rowIndex = this.CalculateInfo.DataRowCount - 2;
            if (this.CommandItemTaxDrNo.Checked)
            {
                this.CalculateInfo.SetText(rowIndex, string.Format("【 借方 : {0} 】", "税計算しない"));
                taxCalcMode = TaxCalcMode.None;
            }
            else if (this.CommandItemTaxDrIn.Checked)
            {
                this.CalculateInfo.SetText(rowIndex, string.Format("【 借方 : {0} 】", "内税自動計算"));
                taxCalcMode = TaxCalcMode.In;
            }
            else
            {
                this.CalculateInfo.SetText(rowIndex, string.Format("【 借方 : {0} 】", "\u3000\u3000\u3000\u3000\u3000\u3000"));
            }
            // Only when asked is the mode applied to the current entry row through
            // ChangeTaxCalcMode. Empty is passed when neither item is checked.
            if (isNeedCalc)
            {
                this.ChangeTaxCalcMode(this.TableInput.InputRow, DrCrMode.Dr, taxCalcMode);
            }
        }

        /// <summary>
        /// Overload that always recalculates.
        /// </summary>
        private void OnTaxDr(TormetoCommandItem item)
        {
            this.OnTaxDr(item, true);
        }

        /// <summary>
        /// Credit counterpart of the debit overloads. It uses the CommandItemTaxCr items and the
        /// CalculateInfo row that follows the debit row.
        /// </summary>
        private void OnTaxCr(TaxCalcMode mode)
        {
            switch (mode)
            {
                case TaxCalcMode.None:
                    this.OnTaxCr(this.CommandItemTaxCrNo);
                    return;
                case TaxCalcMode.In:
                    this.OnTaxCr(this.CommandItemTaxCrIn);
                    return;
                case TaxCalcMode.Empty:
                    this.OnTaxCr(null, false);
                    return;
                default:
                    return;
            }
        }

        private void OnTaxCr(TaxCalcMode mode, bool isNeedCalc)
        {
            switch (mode)
            {
                case TaxCalcMode.None:
                    this.OnTaxCr(this.CommandItemTaxCrNo, isNeedCalc);
                    return;
                case TaxCalcMode.In:
                    this.OnTaxCr(this.CommandItemTaxCrIn, isNeedCalc);
                    return;
                case TaxCalcMode.Empty:
                    this.OnTaxCr(null, false);
                    return;
                default:
                    return;
            }
        }

        private void OnTaxCr(TormetoCommandItem item, bool isNeedCalc)
        {
            this.CommandItemTaxCrNo.Checked = false;
            this.CommandItemTaxCrIn.Checked = false;
            if (item != null)
            {
                item.Checked = true;
            }
            TaxCalcMode taxCalcMode = TaxCalcMode.Empty;
            // The credit status goes in the last CalculateInfo row, just below the debit row.
            int rowIndex = this.CalculateInfo.DataRowCount - 1;
            if (this.CommandItemTaxCrNo.Checked)
            {
                this.CalculateInfo.SetText(rowIndex, string.Format("【 貸方 : {0} 】", "税計算しない"));
                taxCalcMode = TaxCalcMode.None;
            }
            else if (this.CommandItemTaxCrIn.Checked)
            {
                this.CalculateInfo.SetText(rowIndex, string.Format("【 貸方 : {0} 】", "内税自動計算"));
                taxCalcMode = TaxCalcMode.In;
            }
            else
            {
                this.CalculateInfo.SetText(rowIndex, string.Format("【 貸方 : {0} 】", "\u3000\u3000\u3000\u3000\u3000\u3000"));
            }
            if (isNeedCalc)
            {
                this.ChangeTaxCalcMode(this.TableInput.InputRow, DrCrMode.Cr, taxCalcMode);
            }
        }

        private void OnTaxCr(TormetoCommandItem item)
        {
            this.OnTaxCr(item, true);
        }

        private void OnLabel()
        {
            ShowLabelDialog();
        }

        private void OnInTran()
        {
            ShowInTranDialog();
        }

        /// <summary>
        /// Asks for confirmation first; declining leaves everything unchanged.
        /// </summary>
        private void OnLineDelete()
        {
            if (!TormetoMessageBox.ShowQuestion(this, string.Format("選択されている{0}を削除してもよろしいですか？", base.Controller.MasterName), base.ProgramName, false))
            {
                return;
            }
            FocusOut();
            int top = this.TableView.SelectedArea.Top;
            // The counter only sets the number of passes, one per selected row. Every pass deletes
            // using the tag and index of the row currently at top.
            for (int i = top + this.TableView.SelectedArea.Height - 1; i >= top; i--)
            {
                Controller.DeleteLine((int)this.TableView.Rows[top].Tag, top);
            }
            // Deleting the last search result ends search mode. While results remain, focus stays
            // on the list at row 0; otherwise the form returns to a new slip.
            if (base.Controller.IsSearchModeOn && this.TableView.DataRowCount == 0)
            {
                base.Controller.EndSearch();
            }
            if (base.Controller.IsSearchModeOn)
            {
                this.TableView.InputFrame = new Point(0, 0);
                this.TableView.Focus();
                return;
            }
            this.ChangeNewState();
            FocusFirst();
        }

        /// <summary>
        /// Selects every body column and data row, then scrolls vertically to the maximum position.
        /// </summary>
        private void OnSelectAll()
        {
            this.TableView.SelectedArea = new Rectangle(0, 0, this.TableView.BodyColumns.Count, this.TableView.DataRowCount);
            this.TableView.ScrollVertical(false, ScrollChangeType.Max);
            this.TableView.ScrollHorizontal(false);
        }

        /// <summary>
        /// Opens the auto reference dialog for the current entry row.
        /// </summary>
        private void OnAuto()
        {
            this.ShowAutoRefDialog(this.TableInput.InputRow, true);
        }

        /// <summary>
        /// The reference lookup runs only while focus is inside the entry table.
        /// </summary>
        private void OnRef()
        {
            if (this.TableInput.ContainsFocus)
            {
                this.TableInput.PerformRefClick();
            }
        }

        /// <summary>
        /// Focus moves to the Number1 cell only if the current cell's value validates.
        /// </summary>
        private void OnNumber()
        {
            if (this.TableInput.ValidateInputCellValue())
            {
                this.SetCellFocus(this.TableInput.InputRow, "Number1");
            }
        }

        /// <summary>
        /// The cell value is validated before the hojo dialog opens, but the dialog opens whatever
        /// the result.
        /// </summary>
        private void OnHojo()
        {
            this.TableInput.ValidateInputCellValue();
            this.ShowHojoExRefDialog();
        }
    }
}
