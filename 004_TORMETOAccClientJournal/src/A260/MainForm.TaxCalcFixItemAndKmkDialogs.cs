/*
 * Computes consumption tax for one side of a journal input row, applies a preset of fixed items to
 * the first row, picks the next cell the cursor should jump to, and opens the shared reference
 * picker for kmk, hojo and cyu codes. Tax calculation reads the row's kmk, tax class, amount and
 * mode from m_BEInputSlip.DataList. It picks a rounding rule by walking the sho, hojo, kmk and
 * company settings, then writes the result back through SetTaxMoney and the side's TaxOrgMoney
 * field. The fixed-item methods share m_FixItem and m_InputFocusOrderDic, and
 * GetNotSetFixItemCellName also fills in blank bu cells as it walks. The picker methods
 * reconfigure the single RefDialogEx on each call and show it later through BeginInvoke.
 */
using System;
using System.Windows.Forms;

using TORMETO.Acc.BusinessEntity;
using TORMETO.Acc.ClCommon;
using TORMETO.Acc.ClTools;
using TORMETO.Acc.UIParts.Dialogs;
using TORMETO.BaseFramework;
using TORMETO.UITools;
using TORMETO.Controls;
using TORMETO.OutputTools;

namespace TORMETO.Acc.Client.Journal.A260
{
    public partial class MainForm : JournalCommonClientBase
    {
        #region 計算

        /// <summary>
        /// 消費税額計算
        /// </summary>
        /// <param name="row">計算対象の行インデックス</param>
        /// <param name="drCr">計算対象が貸方か借方か</param>
        private void CalcTax(int row, DrCrMode drCr)
        {
            decimal orgMoney = decimal.Zero;

            // tax stays 0 unless the calculation condition below holds, so a zero amount or a
            // Hikazei mode still writes a zero tax to the row.
            decimal tax = 0;
            int codeId = 0;
            BETaxClass taxClass = null;
            // Both defaults are replaced on every path that reaches the calculation; they exist
            // only so the locals are definitely assigned.
            TaxCalcMode taxCalcMode = TaxCalcMode.KazeinRitu10;
            TaxRoundType taxRoundType = TaxRoundType.UnUse;

            // A negative row means there is no current row; returning here keeps DataList from
            // being indexed with -1.
            if (row < 0)
            {
                return;
            }

            if (drCr == DrCrMode.Dr)
            {
                codeId = m_BEInputSlip.DataList[row].DrKmkId;
                orgMoney = m_BEInputSlip.DataList[row].DrMoney;
                taxClass = this.Controller.JournalMasters.GetTaxClass(m_BEInputSlip.DataList[row].DrTaxClassId);
                // A tax class id that resolves to nothing clears the side's tax to zero and marks
                // it Hikazei, so no stale amount stays on the row.
                if (taxClass == null)
                {
                    SetTaxMoney(row, drCr, decimal.Zero, TaxCalcMode.Hikazei);
                    return;
                }
                taxCalcMode = m_BEInputSlip.DataList[row].DrTaxCalcMode;

                BEKmk kmk = this.Controller.JournalMasters.GetKmk(codeId, false);
                if (kmk != null)
                {
                    // A kmk that is itself a consumption-tax account is left as it is: its tax,
                    // its mode and its TaxOrgMoney are not rewritten.
                    if (JournalCommonTools.IsConsumptionTaxKmk(kmk))
                    {
                        return;
                    }

                    taxRoundType = GetTaxRoundType(drCr, kmk);
                }
                else
                {
                    // An unknown kmk id is treated the same as a missing tax class: zero tax,
                    // Hikazei.
                    SetTaxMoney(row, drCr, decimal.Zero, TaxCalcMode.Hikazei);
                    return;
                }
            }
            else if (drCr == DrCrMode.Cr)
            {
                // The credit branch mirrors the debit branch field for field, using the Cr
                // columns.
                codeId = m_BEInputSlip.DataList[row].CrKmkId;
                orgMoney = m_BEInputSlip.DataList[row].CrMoney;
                taxClass = this.Controller.JournalMasters.GetTaxClass(m_BEInputSlip.DataList[row].CrTaxClassId);
                if (taxClass == null)
                {
                    SetTaxMoney(row, drCr, decimal.Zero, TaxCalcMode.Hikazei);
                    return;
                }
                taxCalcMode = m_BEInputSlip.DataList[row].CrTaxCalcMode;

                BEKmk kmk = this.Controller.JournalMasters.GetKmk(codeId, false);
                if (kmk != null)
                {
                    if (JournalCommonTools.IsConsumptionTaxKmk(kmk))
                    {
                        return;
                    }

                    taxRoundType = GetTaxRoundType(drCr, kmk);
                }
                else
                {
                    SetTaxMoney(row, drCr, decimal.Zero, TaxCalcMode.Hikazei);
                    return;
                }
            }
            else
            {
                // Any other DrCrMode value leaves the row unchanged.
                return;
            }

            // A calculation needs a kmk id, a nonzero amount and a mode other than Hikazei;
            // negative amounts pass this check and are calculated too.
            if (codeId != 0 && orgMoney != decimal.Zero && taxCalcMode != TaxCalcMode.Hikazei)
            {
                // The rounding type resolved by GetTaxRoundType is passed along with the class and
                // mode, so sho, hojo or kmk settings can override the company rounding.
                tax = JournalCommonTools.CalcTaxMoney(orgMoney, taxClass, taxCalcMode, taxRoundType, this.Controller.Comp);
            }

            // The row's one tax cell shows the larger side's tax (SetTaxMoney), so its mark takes
            // that side's mode, as the list does.
            decimal drTax = drCr == DrCrMode.Dr ? tax : m_BEInputSlip.DataList[row].DrTaxMoney;
            decimal crTax = drCr == DrCrMode.Dr ? m_BEInputSlip.DataList[row].CrTaxMoney : tax;
            // Example: the debit side is recalculated to 80 while CrTaxMoney is -100; |80| is not
            // greater than |-100|, so the credit side's mode goes with the new value. The
            // comparison is strict, so equal magnitudes also use the credit mode.
            if (Math.Abs(drTax) > Math.Abs(crTax))
            {
                SetTaxMoney(row, drCr, tax, m_BEInputSlip.DataList[row].DrTaxCalcMode);
            }
            else
            {
                SetTaxMoney(row, drCr, tax, m_BEInputSlip.DataList[row].CrTaxCalcMode);
            }

            if (drCr == DrCrMode.Dr)
            {
                // The freshly computed tax for this side is kept in its own field, whichever
                // side's tax the shared cell ends up showing.
                m_BEInputSlip.DataList[row].DrTaxOrgMoney = tax;
            }
            else
            {
                m_BEInputSlip.DataList[row].CrTaxOrgMoney = tax;
            }
        }

        /// <summary>
        /// Resolves rounding from the most specific level whose setting is not UnUse, in the order
        /// sho, hojo, kmk, then company. The hojo and sho ids come from GetHojoId and GetShoId for
        /// the given side.
        /// </summary>
        private TaxRoundType GetTaxRoundType(DrCrMode drCr, BEKmk kmk)
        {
            // With no kmk there is nothing to inherit from, so the company setting decides.
            if(kmk == null)
            {
                return this.Controller.XComp.Comp.TaxRoundMode;
            }
            // A kmk with neither hojo nor cyu has no lower level, so its own setting decides, or
            // the company's if it has none, without looking up a hojo.
            if (kmk.HojoCount == 0 && kmk.CyuCount == 0)
            {
                return GetTaxRoundTypeKmk(kmk);
            }
            BEHojo hojo = this.Controller.JournalMasters.GetHojo(GetHojoId(drCr));
            // A hojo id that resolves to nothing falls back to the kmk level rather than failing.
            if (hojo == null)
            {
                return GetTaxRoundTypeKmk(kmk);
            }
            // ShoCount 0 means this hojo has no sho level below it.
            if (hojo.ShoCount == 0)
            {
                return GetTaxRoundTypeHojo(hojo, kmk);
            }
            // Example: the sho is UnUse and the hojo holds X, so GetTaxRoundTypeSho falls through
            // to the hojo and returns X. If the hojo were also UnUse, the kmk would decide, and
            // after it the company.
            BEHojo sho = this.Controller.JournalMasters.GetHojo(GetShoId(drCr));
            if (sho == null)
            {
                return GetTaxRoundTypeHojo(hojo, kmk);
            }
            return GetTaxRoundTypeSho(sho, hojo, kmk);
        }

        /// <summary>
        /// UnUse means nothing is set at this level; a null kmk also falls to the company setting.
        /// </summary>
        private TaxRoundType GetTaxRoundTypeKmk(BEKmk kmk)
        {
            if (kmk != null && kmk.TaxRoundMode != TaxRoundType.UnUse)
            {
                return kmk.TaxRoundMode;
            }
            return this.Controller.XComp.Comp.TaxRoundMode;
        }

        private TaxRoundType GetTaxRoundTypeHojo(BEHojo hojo, BEKmk kmk)
        {
            // Falls back one level to the kmk when the hojo is missing or unset.
            if (hojo != null && hojo.TaxRoundMode != TaxRoundType.UnUse)
            {
                return hojo.TaxRoundMode;
            }
            return GetTaxRoundTypeKmk(kmk);
        }

        private TaxRoundType GetTaxRoundTypeSho(BEHojo sho, BEHojo hojo, BEKmk kmk)
        {
            // Falls back one level to the hojo chain when the sho is missing or unset.
            if (sho != null && sho.TaxRoundMode != TaxRoundType.UnUse)
            {
                return sho.TaxRoundMode;
            }
            return GetTaxRoundTypeHojo(hojo, kmk);
        }

        /// <summary>
        /// 税計算方法変更
        /// </summary>
        /// <param name="row">計算対象の行インデックス</param>
        /// <param name="drCr">計算対象が貸方か借方か</param>
        /// <param name="TaxCalcMode">税計算方法</param>
        private void ChangeTaxCalcMode(int row, DrCrMode drCr, TaxCalcMode TaxCalcMode)
        {
            // A negative row means there is no row to change.
            if (row < 0)
            {
                return;
            }
            // CalcTax takes the mode from the row's DrTaxCalcMode or CrTaxCalcMode, so the new
            // mode has to be set before it runs, or the tax would be computed with the old mode.
            SetTaxCalcMode(row, drCr, TaxCalcMode);
            CalcTax(row, drCr);
        }
        #endregion

        #region 固定項目

        /// <summary>
        /// 固定項目のセット
        /// </summary>
        private void SetFixItem()
        {
            // Without a fixed-item preset there is nothing to apply.
            if (m_FixItem == null)
            {
                return;
            }

            // Fixed items are applied to the first row only.
            int row = 0;
            // Shared by the debit and credit sho lookups below.
            BEHojo hojo;

            BEKmk kmkDr = null;
            BEKmk kmkCr = null;
            BEHojo hojoDr = null;
            BEHojo hojoCr = null;
            BEBu buDr = null;
            BEBu buCr = null;
            BETaxClass taxClassDr = null;
            BETaxClass taxClassCr = null;

            // An id of 0 or less means that field is not fixed and the row keeps its value. Kmk
            // comes before bu on purpose, because the bu fallback reads the row's kmk id.
            if (m_FixItem.DrKmkId > 0)
            {
                kmkDr = this.Controller.JournalMasters.GetKmk(m_FixItem.DrKmkId, false);
                SetMasterKmk(row, DrCrMode.Dr, kmkDr, false);
            }
            if (m_FixItem.CrKmkId > 0)
            {
                kmkCr = this.Controller.JournalMasters.GetKmk(m_FixItem.CrKmkId, false);
                SetMasterKmk(row, DrCrMode.Cr, kmkCr, false);
            }
            if (m_FixItem.DrHojoId > 0)
            {
                hojoDr = this.Controller.JournalMasters.GetHojo(m_FixItem.DrHojoId);
                SetMasterHojo(row, DrCrMode.Dr, hojoDr, false);
            }
            if (m_FixItem.CrHojoId > 0)
            {
                hojoCr = this.Controller.JournalMasters.GetHojo(m_FixItem.CrHojoId);
                SetMasterHojo(row, DrCrMode.Cr, hojoCr, false);
            }
            if (m_FixItem.DrShoId > 0)
            {
                hojo = this.Controller.JournalMasters.GetHojo(m_FixItem.DrShoId);
                SetMasterSho(row, DrCrMode.Dr, hojo);
            }
            if (m_FixItem.CrShoId > 0)
            {
                hojo = this.Controller.JournalMasters.GetHojo(m_FixItem.CrShoId);
                SetMasterSho(row, DrCrMode.Cr, hojo);
            }
            // A fixed bu is applied only when the preset's MgrId equals the controller's. Its id
            // is also written to the row directly, beside SetMasterBu.
            if (m_FixItem.DrBuId > 0 && m_FixItem.MgrId == this.Controller.MgrId)
            {
                buDr = this.Controller.JournalMasters.GetBu(m_FixItem.DrBuId, false);
                SetMasterBu(row, DrCrMode.Dr, buDr, false, JournalCommonTools.GetBuEnabled(kmkDr, this.Controller.XComp.Comp));
                m_BEInputSlip.DataList[row].DrBuId = m_FixItem.DrBuId;
            }
            else if (this.Controller.MgrId != 0 && m_FixItem.DrKmkId > 0
                && JournalCommonTools.GetBuEnabled(this.Controller.JournalMasters.GetKmk(m_BEInputSlip.DataList[row].DrKmkId, false), this.Controller.XComp.Comp)
                && this.Controller.GetInitialBuId(m_BEInputSlip.DataList[row].DrKmkId) > 0)
            {
                // 部門初期設定.入力初期値が前行のとき
                buDr = this.Controller.JournalMasters.GetBu(this.Controller.GetInitialBuId(m_BEInputSlip.DataList[row].DrKmkId), true);
                // Reached when no fixed bu applies but the kmk is fixed, bu input is enabled for
                // the row's kmk, and that kmk has an initial bu id. A lookup that returns null
                // leaves the bu unset.
                if (buDr != null)
                {
                    SetMasterBu(row, DrCrMode.Dr, buDr, false, JournalCommonTools.GetBuEnabled(this.Controller.JournalMasters.GetKmk(m_BEInputSlip.DataList[row].DrKmkId, false), this.Controller.XComp.Comp));
                }
            }
            // The credit side repeats the debit bu rule with the Cr fields.
            if (m_FixItem.CrBuId > 0 && m_FixItem.MgrId == this.Controller.MgrId)
            {
                buCr = this.Controller.JournalMasters.GetBu(m_FixItem.CrBuId, false);
                SetMasterBu(row, DrCrMode.Cr, buCr, false, JournalCommonTools.GetBuEnabled(kmkCr, this.Controller.XComp.Comp));
                m_BEInputSlip.DataList[row].CrBuId = m_FixItem.CrBuId;
            }
            else if (this.Controller.MgrId != 0 && m_FixItem.CrKmkId > 0
                && JournalCommonTools.GetBuEnabled(this.Controller.JournalMasters.GetKmk(m_BEInputSlip.DataList[row].CrKmkId, false), this.Controller.XComp.Comp)
                && this.Controller.GetInitialBuId(m_BEInputSlip.DataList[row].CrKmkId) > 0)
            {
                // 部門初期設定.入力初期値が前行のとき
                buCr = this.Controller.JournalMasters.GetBu(this.Controller.GetInitialBuId(m_BEInputSlip.DataList[row].CrKmkId), true);
                if (buCr != null)
                {
                    SetMasterBu(row, DrCrMode.Cr, buCr, false, JournalCommonTools.GetBuEnabled(this.Controller.JournalMasters.GetKmk(m_BEInputSlip.DataList[row].CrKmkId, false), this.Controller.XComp.Comp));
                }
            }


            // Tax classes are applied last, after the kmk, hojo, sho and bu steps.
            if (m_FixItem.DrTaxClassId > 0)
            {
                taxClassDr = this.Controller.JournalMasters.GetTaxClass(m_FixItem.DrTaxClassId);
                SetMasterTaxClass(row, DrCrMode.Dr, taxClassDr);
            }
            if (m_FixItem.CrTaxClassId > 0)
            {
                taxClassCr = this.Controller.JournalMasters.GetTaxClass(m_FixItem.CrTaxClassId);
                SetMasterTaxClass(row, DrCrMode.Cr, taxClassCr);
            }
        }

        /// <summary>
        /// Walks the cells in a fixed order: Dr kmk, Dr hojo or cyu, Dr sho, Dr tax class, Dr bu,
        /// the same five for Cr, then Money. It returns the first cell the preset leaves open whose
        /// order in m_InputFocusOrderDic is greater than the active cell's. It reads row 0, expects
        /// m_FixItem to be set, and expects activeCellName to be a key of the dictionary.
        /// </summary>
        string GetNotSetFixItemCellName(string activeCellName)
        {
            string cellName = string.Empty;

            // 借方科目
            if (m_FixItem.DrKmkId == 0)
            {
                cellName = "DrKmkCode";
                // Example: the active cell has order 2 and DrKmkCode has order 1. The kmk cell is
                // not ahead of the cursor, so it is skipped and the walk goes on instead of
                // returning.
                if (m_InputFocusOrderDic[cellName] > m_InputFocusOrderDic[activeCellName])
                {
                    return cellName;
                }
            }

            BEKmk kmkDr = this.Controller.JournalMasters.GetKmk(m_BEInputSlip.DataList[0].DrKmkId, false);
            if (kmkDr != null)
            {
                // 借方補助
                if (m_FixItem.DrHojoId == 0 || m_BEInputSlip.DataList[0].DrHojoId == 0)
                {
                    // The hojo cell is asked for only when the kmk has more than one hojo. Cyu is
                    // considered only when hojo input is not enabled or has one candidate or
                    // fewer.
                    if (JournalCommonTools.GetHojoEnabled(kmkDr) && kmkDr.HojoCount > 1)
                    {
                        cellName = "DrHojoCode";
                        if (m_InputFocusOrderDic[cellName] > m_InputFocusOrderDic[activeCellName])
                        {
                            return cellName;
                        }
                    }
                    else if (JournalCommonTools.GetCyuEnabled(kmkDr) && kmkDr.CyuCount > 1)
                    {
                        cellName = "DrCyuCode";
                        if (m_InputFocusOrderDic[cellName] > m_InputFocusOrderDic[activeCellName])
                        {
                            return cellName;
                        }
                    }
                }
            }

            // The hojo comes from the row's current hojo id, which may differ from the preset's.
            BEHojo hojoDr = this.Controller.JournalMasters.GetHojo(m_BEInputSlip.DataList[0].DrHojoId);
            if (hojoDr != null)
            {
                // Sho input is requested only for a Cyu (the only level that owns Sho).
                if (hojoDr.HojoType == HojoType.Cyu)
                {
                    // 借方枝番
                    if (m_FixItem.DrShoId == 0 || m_BEInputSlip.DataList[0].DrShoId == 0)
                    {
                        // As with hojo, the sho cell needs more than one candidate under this cyu.
                        if (JournalCommonTools.GetShoEnabled(kmkDr) && hojoDr.ShoCount > 1)
                        {
                            cellName = "DrShoCode";
                            if (m_InputFocusOrderDic[cellName] > m_InputFocusOrderDic[activeCellName])
                            {
                                return cellName;
                            }
                        }
                    }
                }
            }

            // 借方税区分
            if (m_FixItem.DrTaxClassId == 0 && !this.Controller.RefAndInputSetting.IsSkipTaxClass && JournalCommonTools.GetTaxClassEnabled(this.Controller.JournalMasters.GetKmk(m_BEInputSlip.DataList[0].DrKmkId, false)))
            {
                // The tax class is asked for when it is not fixed, the skip setting is off, and
                // the row's kmk enables tax class input.
                cellName = "DrTaxClassCode";
                if (m_InputFocusOrderDic[cellName] > m_InputFocusOrderDic[activeCellName])
                {
                    return cellName;
                }
            }

            // 借方部門
            if (this.Controller.MgrId != 0 && JournalCommonTools.GetBuEnabled(this.Controller.JournalMasters.GetKmk(m_BEInputSlip.DataList[0].DrKmkId, false), this.Controller.XComp.Comp))
            {
                // If any of these three sources can supply a bu, the bu cell is not returned.
                // Instead a blank bu is filled in below. Otherwise the bu cell becomes the target.
                if ((m_FixItem.MgrId == this.Controller.MgrId && m_FixItem.DrBuId != 0) // 部門固定が設定されているとき
                    || (this.Controller.RefAndInputSetting.IsMatchBuCopy && GetBuId(DrCrMode.Cr) != 0) // 金額マッチングで貸借部門が一致しているとき
                    || (this.Controller.MgrId != 0 && this.Controller.JournalMasters.GetBu(this.Controller.GetInitialBuId(m_BEInputSlip.DataList[0].DrKmkId), true) != null)) // 借方勘定科目の部門初期値が設定されているとき
                {
                    // The bu is filled only while its cell lies ahead of the cursor and the row
                    // has no bu yet; an existing bu is kept, and the walk continues to the credit
                    // side.
                    if (m_InputFocusOrderDic["DrBuCode"] > m_InputFocusOrderDic[activeCellName])
                    {
                        if (m_BEInputSlip.DataList[0].DrBuId == 0)
                        {
                            BEBu buDr = null;
                            // Sources are tried by priority: the fixed bu first; if that lookup
                            // gives null, the credit side's bu when IsMatchBuCopy is on; then the
                            // debit kmk's initial bu.
                            if (m_FixItem.MgrId == this.Controller.MgrId && m_FixItem.DrBuId != 0)
                            {// 部門固定が設定されているとき
                                buDr = this.Controller.JournalMasters.GetBu(m_FixItem.DrBuId, true);
                            }
                            if (buDr == null)
                            {// 部門固定が設定されていなくて、かつ金額マッチングで貸借部門が一致しているとき
                                if (this.Controller.RefAndInputSetting.IsMatchBuCopy)
                                {
                                    buDr = this.Controller.JournalMasters.GetBu(GetBuId(DrCrMode.Cr), true);
                                }
                            }
                            if (buDr == null)
                            {// 金額マッチングで貸借部門が一致していなくて、かつ借方科目に部門初期値が設定されているとき
                                buDr = this.Controller.JournalMasters.GetBu(this.Controller.GetInitialBuId(m_BEInputSlip.DataList[0].DrKmkId), true);
                            }
                            // buDr can still be null here if every source failed. The value is
                            // written into TableInput.InputRow.
                            SetMasterBu(TableInput.InputRow, DrCrMode.Dr, buDr, true);
                        }
                    }
                }
                else
                {
                    // No source can supply a bu, so the user has to enter it in this cell.
                    cellName = "DrBuCode";
                    if (m_InputFocusOrderDic[cellName] > m_InputFocusOrderDic[activeCellName])
                    {
                        return cellName;
                    }
                }
            }

            // 貸方科目
            if (m_FixItem.CrKmkId == 0)
            {
                // The credit side repeats the debit checks with the Cr fields.
                cellName = "CrKmkCode";
                if (m_InputFocusOrderDic[cellName] > m_InputFocusOrderDic[activeCellName])
                {
                    return cellName;
                }
            }

            BEKmk kmkCr = this.Controller.JournalMasters.GetKmk(m_BEInputSlip.DataList[0].CrKmkId, false);
            if (kmkCr != null)
            {
                // 貸方補助
                if (m_FixItem.CrHojoId == 0 || m_BEInputSlip.DataList[0].CrHojoId == 0)
                {
                    if (JournalCommonTools.GetHojoEnabled(kmkCr) && kmkCr.HojoCount > 1)
                    {
                        cellName = "CrHojoCode";
                        if (m_InputFocusOrderDic[cellName] > m_InputFocusOrderDic[activeCellName])
                        {
                            return cellName;
                        }
                    }
                    else if (JournalCommonTools.GetCyuEnabled(kmkCr) && kmkCr.CyuCount > 1)
                    {
                        cellName = "CrCyuCode";
                        if (m_InputFocusOrderDic[cellName] > m_InputFocusOrderDic[activeCellName])
                        {
                            return cellName;
                        }
                    }
                }
            }

            // As on the debit side, sho is considered only when the row's hojo is of type Cyu.
            BEHojo hojoCr = this.Controller.JournalMasters.GetHojo(m_BEInputSlip.DataList[0].CrHojoId);
            if (hojoCr != null)
            {
                if (hojoCr.HojoType == HojoType.Cyu)
                {
                    // 貸方枝番
                    if (m_FixItem.CrShoId == 0 || m_BEInputSlip.DataList[0].CrShoId == 0)
                    {
                        if (JournalCommonTools.GetShoEnabled(kmkCr) && hojoCr.ShoCount > 1)
                        {
                            cellName = "CrShoCode";
                            if (m_InputFocusOrderDic[cellName] > m_InputFocusOrderDic[activeCellName])
                            {
                                return cellName;
                            }
                        }
                    }
                }
            }

            // 貸方税区分
            if (m_FixItem.CrTaxClassId == 0 && !this.Controller.RefAndInputSetting.IsSkipTaxClass && JournalCommonTools.GetTaxClassEnabled(this.Controller.JournalMasters.GetKmk(m_BEInputSlip.DataList[0].CrKmkId, false)))
            {
                cellName = "CrTaxClassCode";
                if (m_InputFocusOrderDic[cellName] > m_InputFocusOrderDic[activeCellName])
                {
                    return cellName;
                }
            }

            // 貸方部門
            if (this.Controller.MgrId != 0 && JournalCommonTools.GetBuEnabled(this.Controller.JournalMasters.GetKmk(m_BEInputSlip.DataList[0].CrKmkId, false), this.Controller.XComp.Comp))
            {
                // For the credit bu, match-copy takes the debit side's bu as its source.
                if ((m_FixItem.MgrId == this.Controller.MgrId && m_FixItem.CrBuId != 0) // 部門固定が設定されているか
                    || (this.Controller.RefAndInputSetting.IsMatchBuCopy && GetBuId(DrCrMode.Dr) != 0) // 金額マッチングで貸借部門が一致しているか
                    || (this.Controller.MgrId != 0 && this.Controller.JournalMasters.GetBu(this.Controller.GetInitialBuId(m_BEInputSlip.DataList[0].CrKmkId), true) != null)) // 勘定科目の部門初期値が設定されているか
                {
                    if (m_InputFocusOrderDic["CrBuCode"] > m_InputFocusOrderDic[activeCellName])
                    {
                        if (m_BEInputSlip.DataList[0].CrBuId == 0)
                        {
                            BEBu buCr = null;
                            if (m_FixItem.MgrId == this.Controller.MgrId && m_FixItem.CrBuId != 0)
                            {// 部門固定が設定されているとき
                                buCr = this.Controller.JournalMasters.GetBu(m_FixItem.CrBuId, true);
                            }
                            if (buCr == null)
                            {// 部門固定が設定されていなくて、かつ金額マッチングで貸借部門が一致しているとき
                                if (this.Controller.RefAndInputSetting.IsMatchBuCopy)
                                {
                                    // The debit bu serves as the copy source here, mirroring the
                                    // debit side's use of the credit bu.
                                    buCr = this.Controller.JournalMasters.GetBu(GetBuId(DrCrMode.Dr), true);
                                }
                            }
                            if (buCr == null)
                            {// 金額マッチングで貸借部門が一致していなくて、かつ貸方科目に部門初期値が設定されているとき
                                buCr = this.Controller.JournalMasters.GetBu(this.Controller.GetInitialBuId(m_BEInputSlip.DataList[0].CrKmkId), true);
                            }
                            SetMasterBu(TableInput.InputRow, DrCrMode.Cr, buCr, true);
                        }
                    }
                }
                else
                {
                    cellName = "CrBuCode";
                    if (m_InputFocusOrderDic[cellName] > m_InputFocusOrderDic[activeCellName])
                    {
                        return cellName;
                    }
                }
            }

            // 資金
            cellName = "Money";
            // Money is the last candidate, so an active cell at or after Money yields an empty
            // result.
            if (m_InputFocusOrderDic[cellName] > m_InputFocusOrderDic[activeCellName])
            {
                return cellName;
            }

            // An empty string tells the caller that no unfixed cell remains after the active one.
            return string.Empty;
        }
        #endregion

        #region フォーカスコントロール

        private void SetCellFocus(int row, string cellName)
        {
            if (row < 0)
            {
                return;
            }

            // Enabled states are refreshed first, so the Enabled check below reflects the row's
            // current data.
            ControlCellsEnabled(row);
            TormetoCell cell = TableInput.BodyColumns.GetCell(cellName);
            if (cell != null && cell.Enabled)
            {
                TableInput.SetCellFocus(row, cellName);
            }
            else
            {
                // A disabled or unknown cell is not focused. Its name is handed to
                // PreviousInputCell instead.
                TableInput.PreviousInputCell(cellName);
            }
        }

        private void MoveFocusNextCell(int row, string cellName)
        {
            // An empty result defers to the table's own next-cell movement, after the enabled
            // states are refreshed.
            string nextCellName = GetNextFocusCellName(row, cellName, true);
            if (String.IsNullOrEmpty(nextCellName))
            {
                ControlCellsEnabled(row);
                TableInput.NextInputCell(cellName);
            }
            else
            {
                SetCellFocus(row, nextCellName);
            }
        }
        #endregion

        #region 参照ボタンクリック
        // ビジネスロジックには含めていない。
        private void ShowKmkRefDialog(int row, string cellName)
        {
            // A missing dialog gives the same no-data message as a dialog with nothing to list.
            if (RefDialogEx == null)
            {
                ShowInformationMessage("表示できるデータがありません。");
                return;
            }
            // The preselected entity comes from the row and the side inferred from the cell name.
            RefDialogEx.SelectedItem = GetSelectedEntity(row, GetDrCrMode(cellName));
            RefDialogEx.Location = ClTool.GetPopupLocation(TableInput.RefButton);
            RefDialogEx.ExtensionSetting.Type = EntityType.Kmk;
            // The filter is replaced on each call, because the same dialog serves the kmk, hojo
            // and cyu pickers.
            RefDialogEx.ExtensionSetting.ListViewFilter = delegate(BERefEntityEx entity)
            {
                return entity.EntityType == EntityType.Kmk;
            };
            if (RefDialogEx.HasDisplayItems)
            {
                // BeginInvoke posts Show to the message queue, so the dialog opens with this form
                // as owner only after the current event handler has returned.
                this.BeginInvoke(new Action<IWin32Window>(RefDialogEx.Show), this);
            }
            else
            {
                ShowInformationMessage("表示できるデータがありません。");
            }
        }

        // ビジネスロジックには含めていない。
        private void ShowHojoRefDialog(int row, string cellName)
        {
            if (RefDialogEx == null)
            {
                ShowInformationMessage("表示できるデータがありません。");
                return;
            }

            DrCrMode drCr = GetDrCrMode(cellName);
            // kmkId is captured by the filter delegate now, so a later change to the row's kmk
            // does not change the list for this opening.
            int kmkId = GetKmkId(drCr);
            RefDialogEx.SelectedItem = GetSelectedEntity(row, drCr);
            RefDialogEx.Location = ClTool.GetPopupLocation(TableInput.RefButton);
            RefDialogEx.ExtensionSetting.Type = EntityType.Hojo;
            RefDialogEx.ExtensionSetting.ListViewFilter = delegate(BERefEntityEx entity)
            {
                // Example: with kmkId 12, only hojo entries whose ParentId is 12 are listed.
                return entity.ParentId == kmkId && entity.EntityType == EntityType.Hojo;
            };
            if (RefDialogEx.HasDisplayItems)
            {
                this.BeginInvoke(new Action<IWin32Window>(RefDialogEx.Show), this);
            }
            else
            {
                ShowInformationMessage("表示できるデータがありません。");
            }
        }

        // ビジネスロジックには含めていない。
        private void ShowCyuRefDialog(int row, string cellName)
        {
            if (RefDialogEx == null)
            {
                ShowInformationMessage("表示できるデータがありません。");
                return;
            }

            DrCrMode drCr = GetDrCrMode(cellName);
            // Cyu entries are filtered by the current kmk in the same way as hojo entries.
            int kmkId = GetKmkId(drCr);
            RefDialogEx.SelectedItem = GetSelectedEntity(row, drCr);
            RefDialogEx.Location = ClTool.GetPopupLocation(TableInput.RefButton);
            RefDialogEx.ExtensionSetting.Type = EntityType.Cyu;
            RefDialogEx.ExtensionSetting.ListViewFilter = delegate(BERefEntityEx entity)
            {
                return entity.ParentId == kmkId && entity.EntityType == EntityType.Cyu;
            };
            if (RefDialogEx.HasDisplayItems)
            {
                this.BeginInvoke(new Action<IWin32Window>(RefDialogEx.Show), this);
            }
            else
            {
                ShowInformationMessage("表示できるデータがありません。");
            }
        }

        #endregion

    }
}
