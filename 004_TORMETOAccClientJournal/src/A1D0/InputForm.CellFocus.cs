/*
 * Handles the row-entry grid of the input form. It decides which cells of a row can be edited,
 * works out where Tab and Shift+Tab focus should land, totals debit and credit money, and sets up
 * the form's commands and status bar. Row data is read from m_BEReserve.DataList. Master records
 * come from Controller.JournalMasters, and m_RefAndInputSetting supplies the skip and remark-entry
 * options. Each TormetoCell is fetched per column rather than per row, so ControlCellsEnabled must
 * refresh the Enabled flags for a row before any code reads them. The focus path runs
 * MoveFocusNextCell, then GetNextFocusCellName and the GetNextCellName_* helpers, then
 * SetCellFocus, which falls back to the table's own navigation when the chosen cell is disabled.
 */
#region 宣言

using TORMETO.Acc.UIParts;
using TORMETO.Acc.BusinessEntity;
using TORMETO.Acc.ClTools;
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using TORMETO.Controls;
using TORMETO.UITools;

using TORMETO.Acc.ClCommon;

#endregion

namespace TORMETO.Acc.Client.Journal.A1D0
{
// ソースコード解析の警告を抑制
#pragma warning disable 0665
#pragma warning disable 3016
    /// <summary>
    /// 予約登録モジュールの入力画面クラスです。
    /// </summary>
	public partial class InputForm : EntityInputForm
    {
        #region 非公開メソッド（コントロールイベントハンドラ）
        /// <summary>Control[Table]のCellEnabledイベントハンドラです。</summary>
        private bool IsEnableAutoRef(int row)
        {
            // A negative InputRow means the grid has no current input row, so auto reference is
            // never offered in that case.
            if (this.Table.InputRow < 0)
            {
                return false;
            }

            // Rows outside the data list fall through to the final false instead of indexing out
            // of range.
            if (0 <= row && row < m_BEReserve.DataList.Count)
            {
                // The result is true only when all twelve money, code and tax-class fields of the
                // row are zero, AutoList has at least one entry, and no row is being inserted.
                // Unlike IsEnableLinePaste, Summary is not checked here, so a row that has only
                // summary text still qualifies.
                if (!(m_BEReserve.DataList[row].DrMoney == 0.0M
                    && m_BEReserve.DataList[row].CrMoney == 0.0M
                    && m_BEReserve.DataList[row].DrKmkId == 0
                    && m_BEReserve.DataList[row].CrKmkId == 0
                    && m_BEReserve.DataList[row].DrHojoId == 0
                    && m_BEReserve.DataList[row].CrHojoId == 0
                    && m_BEReserve.DataList[row].DrShoId == 0
                    && m_BEReserve.DataList[row].CrShoId == 0
                    && m_BEReserve.DataList[row].DrBuId == 0
                    && m_BEReserve.DataList[row].CrBuId == 0
                    && m_BEReserve.DataList[row].DrTaxClassId == 0
                    && m_BEReserve.DataList[row].CrTaxClassId == 0)
                    || this.Controller.AutoList.Count <= 0
                    || this.Table.IsInsertingRow)
                {
                    // Any filled field, an empty AutoList or an insert in progress blocks auto
                    // reference.
                    return false;
                }

                return true;
            }

            return false;
        }

        /// <summary>
        /// Reports whether the entry at fixed index 998 is empty, judged on its debit and credit
        /// codes, money and summary text.
        /// </summary>
        private bool IsEnableInsertFunction()
        {
            // 入力対象の行部分の項目が全て空の場合に、新規入力追加する。

            bool blRET = true;

            // The fixed index requires DataList to hold at least 999 entries; a shorter list makes
            // the indexer throw.
            int iDrKmkId = m_BEReserve.DataList[998].DrKmkId;
            int iCrKmkId = m_BEReserve.DataList[998].CrKmkId;

            decimal decDrMoney = m_BEReserve.DataList[998].DrMoney;
            decimal decCrMoney = m_BEReserve.DataList[998].CrMoney;

            string strReiyo = m_BEReserve.DataList[998].Summary;

            // Any one non-zero code or amount, or a non-empty summary, makes the result false. For
            // example, DrMoney 1000 with everything else blank gives false, and all-blank gives
            // true.
            if (iDrKmkId != 0 || iCrKmkId != 0 || decDrMoney != 0 || decCrMoney != 0 || strReiyo != null && !string.IsNullOrEmpty(strReiyo))
            {
                blRET = false;
            }

            return blRET;
        }

        /// <summary>
        /// Control[Table]のCellEnabledイベントハンドラです。
        /// </summary>
        /// <param name="row"></param>
        /// <returns></returns>
        private bool IsEnableLinePaste(int row)
        {
            // A negative row (no selection) can never take a pasted line.
            if (row < 0)
            {
                return false;
            }

            // In the Normal_Display label state pasting is refused whatever the row holds.
            if (this.LabelState == LabelStateType.Normal_Display)
            {
                return false;
            }

            if (0 <= row && row < m_BEReserve.DataList.Count)
            {
                // Pasting is allowed only onto a fully blank row: all twelve numeric fields must
                // be zero and Summary must be null or empty. A row with only a summary filled in
                // is therefore not a paste target.
                if ((m_BEReserve.DataList[row].DrMoney == 0.0M)
                    && (m_BEReserve.DataList[row].CrMoney == 0.0M)
                    && (m_BEReserve.DataList[row].DrKmkId == 0)
                    && (m_BEReserve.DataList[row].CrKmkId == 0)
                    && (m_BEReserve.DataList[row].DrHojoId == 0)
                    && (m_BEReserve.DataList[row].CrHojoId == 0)
                    && (m_BEReserve.DataList[row].DrShoId == 0)
                    && (m_BEReserve.DataList[row].CrShoId == 0)
                    && (m_BEReserve.DataList[row].DrBuId == 0)
                    && (m_BEReserve.DataList[row].CrBuId == 0)
                    && (m_BEReserve.DataList[row].DrTaxClassId == 0)
                    && (m_BEReserve.DataList[row].CrTaxClassId == 0)
                    && string.IsNullOrEmpty(m_BEReserve.DataList[row].Summary))
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }

            return false;
        }

        /// <summary>
        /// カード入力の際に対象行の「勘定科目」「補助」部門」「摘要」を前行の内容にして表示します
        /// </summary>
        /// <param name="row">対象行</param>
        /// <param name="cellName">セル名</param>
        /// <param name="newCellValue">勘定科目コード</param>
        /// <returns></returns>
        private object GetOnLineValue(int row, string cellName, object newCellValue)
        {
            // The caller's value is returned unchanged unless it is null or its ToString() is
            // empty; only then is the previous row's value considered.
            object cellValue = newCellValue;

            // A value that is already present always wins, so copying from the row above never
            // overwrites typed input.
            if (null != newCellValue && !string.IsNullOrEmpty(newCellValue.ToString()))
            {
                return cellValue;
            }

            // For the code cells and RemText the blank value is replaced by the same cell in row -
            // 1. For example, a blank DrKmkCode in row 3 takes the DrKmkCode shown in row 2.
            if (cellName == "DrKmkCode" || cellName == "CrKmkCode")
            {
                // Row 0 has no row above it, so the blank value is returned as is.
                if (row < 1)
                {
                    return cellValue;
                }

                cellValue = this.Table.GetCellValue(row - 1, cellName);
            }
            else if (cellName == "DrHojoCode" || cellName == "CrHojoCode"
                || cellName == "DrCyuCode" || cellName == "CrCyuCode")
            {
                // Hojo and Cyu code cells follow the same copy-from-above rule.
                if (row < 1)
                {
                    return cellValue;
                }

                cellValue = this.Table.GetCellValue(row - 1, cellName);
            }
            else if (cellName == "DrShoCode" || cellName == "CrShoCode")
            {
                // Sho code cells follow the same rule.
                if (row < 1)
                {
                    return cellValue;
                }

                cellValue = this.Table.GetCellValue(row - 1, cellName);
            }
            else if (cellName == "DrBuCode" || cellName == "CrBuCode")
            {
                // Bu code cells follow the same rule.
                if (row < 1)
                {
                    return cellValue;
                }

                cellValue = this.Table.GetCellValue(row - 1, cellName);
            }
            else if (cellName == "RemText")
            {
                // The remark text also copies from the row above. Cell names not listed in any
                // branch, such as the money cells, return the original blank value.
                if (row < 1)
                {
                    return cellValue;
                }

                cellValue = this.Table.GetCellValue(row - 1, cellName);
            }

            return cellValue;
        }

        /// <summary>
        /// 制御情報に基づいてセルの入力可不可状態を設定します
        /// </summary>
        /// <param name="row">対象行</param>
        private void ControlCellsEnabled(int row)
        {
            // These six cells are enabled for every row. Only the hojo, cyu, sho, tax-class and bu
            // cells depend on the row's masters.
            this.Table.BodyColumns.GetCell("DrKmkCode").Enabled = true;
            this.Table.BodyColumns.GetCell("DrMoney").Enabled = true;
            this.Table.BodyColumns.GetCell("RemCode").Enabled = true;
            this.Table.BodyColumns.GetCell("RemText").Enabled = true;
            this.Table.BodyColumns.GetCell("CrKmkCode").Enabled = true;
            this.Table.BodyColumns.GetCell("CrMoney").Enabled = true;

            // The debit kmk is looked up before the id check. When the id is non-zero but no
            // master is found, the dependent debit cells keep whatever Enabled value they already
            // had.
            BEKmk kmk = this.Controller.JournalMasters.GetKmk(m_BEReserve.DataList[row].DrKmkId, true);
            if (m_BEReserve.DataList[row].DrKmkId != 0)
            {
                if (null != kmk)
                {
                    this.Table.BodyColumns.GetCell("DrHojoCode").Enabled = JournalCommonTools.GetHojoEnabled(kmk);
                    this.Table.BodyColumns.GetCell("DrCyuCode").Enabled = JournalCommonTools.GetCyuEnabled(kmk);
                    this.Table.BodyColumns.GetCell("DrTaxClassCode").Enabled = JournalCommonTools.GetTaxClassEnabled(kmk);
                    // The bu cell is only touched when the company manages departments; otherwise
                    // its Enabled state is left as it is.
                    if (this.Controller.Comp.BuManageMode != BuManageMode.NotManage)
                    {
                        this.Table.BodyColumns.GetCell("DrBuCode").Enabled = this.GetBuEnabled(kmk);
                    }
                }
            }
            else
            {
                // With no debit kmk chosen, every dependent debit cell is disabled.
                this.Table.BodyColumns.GetCell("DrHojoCode").Enabled = false;
                this.Table.BodyColumns.GetCell("DrCyuCode").Enabled = false;
                this.Table.BodyColumns.GetCell("DrShoCode").Enabled = false;
                this.Table.BodyColumns.GetCell("DrTaxClassCode").Enabled = false;
                if (this.Controller.Comp.BuManageMode != BuManageMode.NotManage)
                {
                    this.Table.BodyColumns.GetCell("DrBuCode").Enabled = false;
                }
            }

            // The credit side repeats the debit logic using CrKmkId.
            if (m_BEReserve.DataList[row].CrKmkId != 0)
            {
                kmk = this.Controller.JournalMasters.GetKmk(m_BEReserve.DataList[row].CrKmkId, true);
                if (null != kmk)
                {
                    this.Table.BodyColumns.GetCell("CrHojoCode").Enabled = JournalCommonTools.GetHojoEnabled(kmk);
                    this.Table.BodyColumns.GetCell("CrCyuCode").Enabled = JournalCommonTools.GetCyuEnabled(kmk);
                    this.Table.BodyColumns.GetCell("CrTaxClassCode").Enabled = JournalCommonTools.GetTaxClassEnabled(kmk);
                    if (this.Controller.Comp.BuManageMode != BuManageMode.NotManage)
                    {
                        this.Table.BodyColumns.GetCell("CrBuCode").Enabled = this.GetBuEnabled(kmk);
                    }
                }
            }
            else
            {
                this.Table.BodyColumns.GetCell("CrHojoCode").Enabled = false;
                this.Table.BodyColumns.GetCell("CrCyuCode").Enabled = false;
                this.Table.BodyColumns.GetCell("CrShoCode").Enabled = false;
                this.Table.BodyColumns.GetCell("CrTaxClassCode").Enabled = false;
                if (this.Controller.Comp.BuManageMode != BuManageMode.NotManage)
                {
                    this.Table.BodyColumns.GetCell("CrBuCode").Enabled = false;
                }
            }

            // The sho decision runs last, so it overrides the DrShoCode = false set in the
            // empty-kmk branch. The cell is enabled only when a positive hojo id resolves to a
            // hojo whose GetShoEnabled is true.
            if (m_BEReserve.DataList[row].DrHojoId > 0)
            {
                BEHojoSimple hojo = this.Controller.JournalMasters.GetHojoSimple(m_BEReserve.DataList[row].DrHojoId);
                this.Table.BodyColumns.GetCell("DrShoCode").Enabled = null != hojo && JournalCommonTools.GetShoEnabled(hojo);
            }
            else
            {
                this.Table.BodyColumns.GetCell("DrShoCode").Enabled = false;
            }

            // The credit sho cell is decided the same way from CrHojoId.
            if (m_BEReserve.DataList[row].CrHojoId > 0)
            {
                BEHojoSimple hojo = this.Controller.JournalMasters.GetHojoSimple(m_BEReserve.DataList[row].CrHojoId);
                this.Table.BodyColumns.GetCell("CrShoCode").Enabled = null != hojo && JournalCommonTools.GetShoEnabled(hojo);
            }
            else
            {
                this.Table.BodyColumns.GetCell("CrShoCode").Enabled = false;
            }
        }

        /// <summary>
        /// 部門管理情報と部門プロパティに基づいて部門コードが入力可能か取得します
        /// </summary>
        /// <param name="kmk">勘定科目情報</param>
        /// <returns>入力可不可(入力可能ならtrue)</returns>
        private bool GetBuEnabled(BEKmk kmk)
        {
            // A MgrId of zero disables the bu cell regardless of the kmk or the company settings.
            if (this.Controller.MgrId == 0)
            {
                return false;
            }

            return JournalCommonTools.GetBuEnabled(kmk, this.Controller.Comp);
        }

        /// <summary>
        /// 指定セル名のカレント値から、直接指定できる入力対象セルのセル名を取得します。
        /// </summary>
        /// <param name="row">対象行</param>
        /// <param name="focusedCellName">対象セル名</param>
        /// <param name="direction">移動方向(trueでTAB移動、falseでShift+TAB移動)</param>
        /// <returns>移動先フォーカスセルのセル名</returns>
        private string GetNextFocusCellName(int row, string focusedCellName, bool direction)
        {
            // An empty result means no special target. MoveFocusNextCell then lets the table
            // choose the next enabled cell.
            string nextCellName = string.Empty;

            // Both debit and credit masters are looked up once here, because several branches
            // below need the tax and bu flags.
            BEKmk drKmk = this.Controller.JournalMasters.GetKmk(m_BEReserve.DataList[row].DrKmkId, true);
            BEKmk crKmk = this.Controller.JournalMasters.GetKmk(m_BEReserve.DataList[row].CrKmkId, true);
            bool isEnableDrTax = JournalCommonTools.GetTaxClassEnabled(drKmk);
            bool isEnableCrTax = JournalCommonTools.GetTaxClassEnabled(crKmk);
            bool isEnableDrBu = this.GetBuEnabled(drKmk);
            bool isEnableCrBu = this.GetBuEnabled(crKmk);
            // The true branch handles Tab (forward); the else branch handles Shift+Tab (backward).
            if (direction) //Tab
            {
                // This if stands apart from the else-if chain below. Since that chain never
                // matches DrKmkCode, the helper's result for DrKmkCode is the one returned.
                if (focusedCellName == "DrKmkCode")
                {
                    nextCellName = this.GetNextCellName_Kmk(row, DrCrMode.Dr);
                }

                if (focusedCellName == "CrKmkCode")
                {
                    nextCellName = this.GetNextCellName_Kmk(row, DrCrMode.Cr);
                }
                else if (focusedCellName == "DrHojoCode")
                {
                    nextCellName = this.GetNextCellName_Hojo(row, DrCrMode.Dr);
                }
                else if (focusedCellName == "CrHojoCode")
                {
                    nextCellName = this.GetNextCellName_Hojo(row, DrCrMode.Cr);
                }
                else if (focusedCellName == "DrCyuCode")
                {
                    // Cyu cells use the same forward rules as hojo cells.
                    nextCellName = this.GetNextCellName_Hojo(row, DrCrMode.Dr);
                }
                else if (focusedCellName == "CrCyuCode")
                {
                    nextCellName = this.GetNextCellName_Hojo(row, DrCrMode.Cr);
                }
                else if (focusedCellName == "DrShoCode")
                {
                    // After the debit sho cell, focus goes on to tax class, bu or the remark cell.
                    // After the credit sho cell it goes on to tax class, bu or CrMoney.
                    nextCellName = this.GetNextCellName_TaxAndBuAndRem(DrCrMode.Dr, drKmk);
                }
                else if (focusedCellName == "CrShoCode")
                {
                    nextCellName = this.GetNextCellName_TaxAndBuAndMoney(DrCrMode.Cr, crKmk);
                }
                else if (focusedCellName == "DrTaxClassCode")
                {
                    // Going forward from the debit tax class, the target is DrBuCode if it is
                    // enabled; otherwise it is the remark cell chosen by IsInputRemByCode.
                    if (isEnableDrBu)
                    {
                        nextCellName = "DrBuCode";
                    }
                    else
                    {
                        if (this.m_RefAndInputSetting.IsInputRemByCode)
                        {
                            nextCellName = "RemCode";
                        }
                        else
                        {
                            nextCellName = "RemText";
                        }
                    }
                }
                else if (focusedCellName == "CrTaxClassCode")
                {
                    // The credit tax class goes forward to CrBuCode or to CrMoney.
                    if (isEnableCrBu)
                    {
                        nextCellName = "CrBuCode";
                    }
                    else
                    {
                        nextCellName = "CrMoney";
                    }
                }
                else if (focusedCellName == "DrBuCode")
                {
                    // Going forward from the debit bu cell, the target is always the remark cell
                    // that matches IsInputRemByCode.
                    if (this.m_RefAndInputSetting.IsInputRemByCode)
                    {
                        nextCellName = "RemCode";
                    }
                    else
                    {
                        nextCellName = "RemText";
                    }
                }
                else if (focusedCellName == "DrMoney")
                {
                    // Going forward from DrMoney wraps back to the debit kmk cell.
                    nextCellName = "DrKmkCode";
                }
                else if (focusedCellName == "RemText" && this.m_RefAndInputSetting.IsSkipNumbers)
                {
                    // With IsSkipNumbers set, Tab from RemText jumps straight to CrKmkCode.
                    // Forward cells not named in this branch yield an empty result.
                    nextCellName = "CrKmkCode";
                }
            }
            else //Shift+Tab
            {
                // Shift+Tab from CrKmkCode targets a remark cell only when IsSkipNumbers is set;
                // otherwise the result stays empty.
                if (focusedCellName == "CrKmkCode")
                {
                    if (this.m_RefAndInputSetting.IsSkipNumbers)
                    {
                        if (this.m_RefAndInputSetting.IsInputRemByCode)
                        {
                            nextCellName = "RemCode";
                        }
                        else
                        {
                            nextCellName = "RemText";
                        }
                    }
                }
                else if (focusedCellName == "DrHojoCode" || focusedCellName == "DrCyuCode")
                {
                    // Backward from a hojo or cyu cell always lands on the kmk cell of the same
                    // side.
                    nextCellName = "DrKmkCode";
                }
                else if (focusedCellName == "CrHojoCode" || focusedCellName == "CrCyuCode")
                {
                    nextCellName = "CrKmkCode";
                }
                else if (focusedCellName == "DrShoCode")
                {
                    nextCellName = "DrCyuCode";
                }
                else if (focusedCellName == "CrShoCode")
                {
                    nextCellName = "CrCyuCode";
                }
                else if (focusedCellName == "DrTaxClassCode")
                {
                    // Backward from the debit tax class, the target depends on the kmk. When it
                    // has cyu entries, the row's hojo decides: DrShoCode if that hojo has sho
                    // entries, else DrCyuCode. Otherwise the target is DrHojoCode when HojoCount >
                    // 0, or DrKmkCode when there are none or no kmk was found.
                    if (drKmk != null && drKmk.CyuCount > 0)
                    {
                        BEHojoSimple hojo = this.Controller.JournalMasters.GetHojoSimple(this.GetHojoId(row, DrCrMode.Dr));
                        if (hojo != null && hojo.ShoCount > 0)
                        {
                            nextCellName = "DrShoCode";
                        }
                        else
                        {
                            nextCellName = "DrCyuCode";
                        }
                    }
                    else if (drKmk != null && drKmk.HojoCount > 0)
                    {
                        nextCellName = "DrHojoCode";
                    }
                    else
                    {
                        nextCellName = "DrKmkCode";
                    }
                }
                else if (focusedCellName == "CrTaxClassCode")
                {
                    // The credit tax class uses the same backward chain with credit ids and cell
                    // names.
                    if (crKmk != null && crKmk.CyuCount > 0)
                    {
                        BEHojoSimple hojo = this.Controller.JournalMasters.GetHojoSimple(this.GetHojoId(row, DrCrMode.Cr));
                        if (hojo != null && hojo.ShoCount > 0)
                        {
                            nextCellName = "CrShoCode";
                        }
                        else
                        {
                            nextCellName = "CrCyuCode";
                        }
                    }
                    else if (crKmk != null && crKmk.HojoCount > 0)
                    {
                        nextCellName = "CrHojoCode";
                    }
                    else
                    {
                        nextCellName = "CrKmkCode";
                    }
                }
                else if (focusedCellName == "DrBuCode")
                {
                    // Backward from DrBuCode, the tax-class cell is chosen first when the kmk
                    // allows it. The tax class counts as reachable if tax skipping is off, or if
                    // OnlyForwardSkipTaxClass limits the skip to forward moves.
                    if (isEnableDrTax)
                    {
                        if (!this.m_RefAndInputSetting.IsSkipTaxClass || this.m_RefAndInputSetting.OnlyForwardSkipTaxClass)
                        {
                            nextCellName = "DrTaxClassCode";
                            return nextCellName;
                        }
                    }

                    // When the tax class is not reachable, the usual sho / cyu / hojo / kmk
                    // fallback applies.
                    if (drKmk != null && drKmk.CyuCount > 0)
                    {
                        BEHojoSimple hojo = this.Controller.JournalMasters.GetHojoSimple(this.GetHojoId(row, DrCrMode.Dr));
                        if (hojo != null && hojo.ShoCount > 0)
                        {
                            nextCellName = "DrShoCode";
                        }
                        else
                        {
                            nextCellName = "DrCyuCode";
                        }
                    }
                    else if (drKmk != null && drKmk.HojoCount > 0)
                    {
                        nextCellName = "DrHojoCode";
                    }
                    else
                    {
                        nextCellName = "DrKmkCode";
                    }
                }
                else if (focusedCellName == "CrBuCode")
                {
                    // The credit bu cell mirrors the debit logic with credit masters.
                    if (isEnableCrTax)
                    {
                        if (!this.m_RefAndInputSetting.IsSkipTaxClass || this.m_RefAndInputSetting.OnlyForwardSkipTaxClass)
                        {
                            nextCellName = "CrTaxClassCode";
                            return nextCellName;
                        }
                    }

                    if (crKmk != null && crKmk.CyuCount > 0)
                    {
                        BEHojoSimple hojo = this.Controller.JournalMasters.GetHojoSimple(this.GetHojoId(row, DrCrMode.Cr));
                        if (hojo != null && hojo.ShoCount > 0)
                        {
                            nextCellName = "CrShoCode";
                        }
                        else
                        {
                            nextCellName = "CrCyuCode";
                        }
                    }
                    else if (crKmk != null && crKmk.HojoCount > 0)
                    {
                        nextCellName = "CrHojoCode";
                    }
                    else
                    {
                        nextCellName = "CrKmkCode";
                    }
                }
                else if (focusedCellName == "RemCode")
                {
                    // Shift+Tab from RemCode goes to DrBuCode if it is enabled. Otherwise it uses
                    // the same tax-then-fallback chain as DrBuCode.
                    if (isEnableDrBu)
                    {
                        nextCellName = "DrBuCode";
                    }
                    else
                    {
                        if (isEnableDrTax)
                        {
                            if (!this.m_RefAndInputSetting.IsSkipTaxClass || this.m_RefAndInputSetting.OnlyForwardSkipTaxClass)
                            {
                                nextCellName = "DrTaxClassCode";
                                return nextCellName;
                            }
                        }

                        if (drKmk != null && drKmk.CyuCount > 0)
                        {
                            BEHojoSimple hojo = this.Controller.JournalMasters.GetHojoSimple(this.GetHojoId(row, DrCrMode.Dr));
                            if (hojo != null && hojo.ShoCount > 0)
                            {
                                nextCellName = "DrShoCode";
                            }
                            else
                            {
                                nextCellName = "DrCyuCode";
                            }
                        }
                        else if (drKmk != null && drKmk.HojoCount > 0)
                        {
                            nextCellName = "DrHojoCode";
                        }
                        else
                        {
                            nextCellName = "DrKmkCode";
                        }
                    }
                }
                else if (focusedCellName == "RemText")
                {
                    // RemText takes this backward route only when remarks are not entered by code;
                    // when they are, the result stays empty.
                    if (!this.m_RefAndInputSetting.IsInputRemByCode)
                    {
                        if (isEnableDrBu)
                        {
                            nextCellName = "DrBuCode";
                        }
                        else
                        {
                            if (isEnableDrTax)
                            {
                                if (!this.m_RefAndInputSetting.IsSkipTaxClass || this.m_RefAndInputSetting.OnlyForwardSkipTaxClass)
                                {
                                    nextCellName = "DrTaxClassCode";
                                    return nextCellName;
                                }
                            }

                            if (drKmk != null && drKmk.CyuCount > 0)
                            {
                                BEHojoSimple hojo = this.Controller.JournalMasters.GetHojoSimple(this.GetHojoId(row, DrCrMode.Dr));
                                if (hojo != null && hojo.ShoCount > 0)
                                {
                                    nextCellName = "DrShoCode";
                                }
                                else
                                {
                                    nextCellName = "DrCyuCode";
                                }
                            }
                            else if (drKmk != null && drKmk.HojoCount > 0)
                            {
                                nextCellName = "DrHojoCode";
                            }
                            else
                            {
                                nextCellName = "DrKmkCode";
                            }
                        }
                    }
                }
                else if (focusedCellName == "CrMoney")
                {
                    // Backward from CrMoney, CrBuCode takes precedence. Otherwise the credit tax
                    // class is tried, then the credit sho / cyu / hojo / kmk chain.
                    if (isEnableCrBu)
                    {
                        nextCellName = "CrBuCode";
                    }
                    else
                    {
                        if (isEnableCrTax)
                        {
                            if (!this.m_RefAndInputSetting.IsSkipTaxClass || this.m_RefAndInputSetting.OnlyForwardSkipTaxClass)
                            {
                                nextCellName = "CrTaxClassCode";
                                return nextCellName;
                            }
                        }

                        if (crKmk != null && crKmk.CyuCount > 0)
                        {
                            BEHojoSimple hojo = this.Controller.JournalMasters.GetHojoSimple(this.GetHojoId(row, DrCrMode.Cr));
                            if (hojo != null && hojo.ShoCount > 0)
                            {
                                nextCellName = "CrShoCode";
                            }
                            else
                            {
                                nextCellName = "CrCyuCode";
                            }
                        }
                        else if (crKmk != null && crKmk.HojoCount > 0)
                        {
                            nextCellName = "CrHojoCode";
                        }
                        else
                        {
                            nextCellName = "CrKmkCode";
                        }
                    }
                }
            }

            return nextCellName;
        }
        /// <summary>
        /// 借方勘定科目欄から直接移動できるセル名を取得します
        /// </summary>
        /// <param name="row">対象行</param>
        /// <param name="drCr">借方または貸方</param>
        /// <returns>移動先フォーカスセルのセル名</returns>
        private string GetNextCellName_Kmk(int row, DrCrMode drCr)
        {
            // define supplies the Dr or Cr variant of each body cell name, so one method serves
            // both sides.
            IDrCrDefine define = this.GetDrCrDefine(drCr);

            BEKmk kmk = this.Controller.JournalMasters.GetKmk(this.GetKmkId(row, drCr), false);

            // With no kmk, a debit row with text remarks jumps to RemText. Every other case
            // returns empty, which leaves the move to the table.
            if (null == kmk)
            {
                if (drCr == DrCrMode.Dr && false == this.m_RefAndInputSetting.IsInputRemByCode)
                {
                    return "RemText";
                }

                return string.Empty;
            }

            // A count above one forces focus into that cell. Counts of exactly one skip it: a kmk
            // with HojoCount 1 and CyuCount 0 goes straight on to the tax, bu and remark-or-money
            // chain.
            if (1 < kmk.HojoCount)
            {
                return define.BodyHojoCodeName;
            }
            else if (1 < kmk.CyuCount)
            {
                return define.BodyCyuCodeName;
            }
            else if (kmk.CyuCount == 1)
            {
                // With exactly one cyu, the row's chosen hojo is checked, and only a sho count
                // above one stops focus at the sho cell.
                BEHojoSimple hojo = this.Controller.JournalMasters.GetHojoSimple(this.GetHojoId(row, drCr));
                if (null != hojo)
                {
                    if (1 < hojo.ShoCount)
                    {
                        return define.BodyShoCodeName;
                    }
                }
            }

            // Debit rows continue to the remark cell and credit rows to the money cell.
            if (DrCrMode.Dr == drCr)
            {
                return this.GetNextCellName_TaxAndBuAndRem(drCr, kmk);
            }

            return this.GetNextCellName_TaxAndBuAndMoney(drCr, kmk);
        }
        /// <summary>
        /// 借方補助科目欄から直接移動できるセル名を取得します
        /// </summary>
        /// <param name="row">対象行</param>
        /// <param name="drCr">借方または貸方</param>
        /// <returns>移動先フォーカスセルのセル名</returns>
        private string GetNextCellName_Hojo(int row, DrCrMode drCr)
        {
            // The row's hojo id is resolved first. A null result means no hojo was chosen or the
            // id is unknown.
            IDrCrDefine define = this.GetDrCrDefine(drCr);
            BEHojoSimple hojo = this.Controller.JournalMasters.GetHojoSimple(this.GetHojoId(row, drCr));
            if (null == hojo)
            {
                // With no hojo on a debit row whose remarks are typed as text, focus goes to
                // RemText. Credit rows fall through to the kmk-based chain.
                if (DrCrMode.Dr == drCr
                    && false == this.m_RefAndInputSetting.IsInputRemByCode)
                {
                    return "RemText";
                }
            }
            else if (HojoType.Cyu == hojo.HojoType
                && 1 < hojo.ShoCount)
            {
                // Only a Cyu-type hojo with more than one sho stops focus at the sho cell.
                return define.BodyShoCodeName;
            }

            // The kmk is looked up again here to feed the tax, bu and remark-or-money decision.
            BEKmk kmk = this.Controller.JournalMasters.GetKmk(this.GetKmkId(row, drCr), false);
            if (DrCrMode.Dr == drCr)
            {
                return this.GetNextCellName_TaxAndBuAndRem(drCr, kmk);
            }

            return this.GetNextCellName_TaxAndBuAndMoney(drCr, kmk);
        }
        /// <summary>
        /// 入力時点での借方金額と貸方金額の差分を計算します
        /// </summary>
        /// <param name="row">対象行</param>
        /// <returns>借方合計と貸方合計の差分</returns>
        private decimal GetDrCrDiffMoneyToInputRow(int row)
        {
            // Sums debit and credit money for rows 0 through row inclusive and returns debit minus
            // credit.
            decimal dr = 0.0M;
            decimal cr = 0.0M;

            int i = 0;
            BEReserveEntry entry = null;
            // The do-while reads index 0 even when row is 0 or negative, so the result is never
            // taken from an empty range. For example, rows with Dr 100/0 and Cr 0/60 at row 1 give
            // 100 - 60 = 40.
            do
            {
                entry = m_BEReserve.DataList[i];

                dr += entry.DrMoney;
                cr += entry.CrMoney;

                i++;
            } while (i <= row);

            return dr - cr;
        }

        /// <summary>
        /// 勘定科目登録・補助科目登録ダイアログでの指定後の移動セル名を取得します
        /// </summary>
        /// <param name="row">対象行</param>
        /// <param name="drCr">借方または貸方</param>
        /// <returns>移動先フォーカスセルのセル名</returns>
        private string GetNextFocusCellNameForRefDialogEx(int row, DrCrMode drCr)
        {
            //Shift+Tabと同じ感覚で移動セル名を取得する。

            IDrCrDefine define = this.GetDrCrDefine(drCr);

            //勘定科目欄の表示
            BEKmk kmk = this.Controller.JournalMasters.GetKmk(this.GetKmkId(row, drCr), false);
            // With no kmk, focus returns to the kmk cell of that side.
            if (null == kmk)
            {
                return define.BodyKmkCodeName;
            }

            //科目欄に反映されているか(科目欄に入力可能な状態になっているか)
            BEHojoSimple hojo = this.Controller.JournalMasters.GetHojoSimple(this.GetHojoId(row, drCr));
            // When no hojo is set, the first enabled of the hojo and cyu cells is chosen. This
            // depends on ControlCellsEnabled having already been run for this row.
            if (null == hojo)
            {
                if (this.Table.BodyColumns.GetCell(define.BodyHojoCodeName).Enabled)
                {
                    return define.BodyHojoCodeName;
                }
                else if (this.Table.BodyColumns.GetCell(define.BodyCyuCodeName).Enabled)
                {
                    return define.BodyCyuCodeName;
                }
            }

            // The sho id is resolved through GetHojoSimple as well. An unresolved sho on an
            // enabled sho cell sends focus there.
            hojo = this.Controller.JournalMasters.GetHojoSimple(this.GetShoId(row, drCr));
            if (null == hojo && this.Table.BodyColumns.GetCell(define.BodyShoCodeName).Enabled)
            {
                return define.BodyShoCodeName;
            }

            // When every sub-code is filled or disabled, the same side-specific forward chain as
            // for Tab is used.
            if (DrCrMode.Dr == drCr)
            {
                return this.GetNextCellName_TaxAndBuAndRem(drCr, kmk);
            }

            return this.GetNextCellName_TaxAndBuAndMoney(drCr, kmk);
        }
        /// <summary>
        /// 科目・補助科目から直接移動できる消費税欄、部門欄、予備項目欄のセル名を取得します
        /// </summary>
        /// <param name="drCr">借方または貸方</param>
        /// <param name="kmk">勘定科目情報</param>
        /// <returns>移動先フォーカスセルのセル名</returns>
        private string GetNextCellName_TaxAndBuAndRem(DrCrMode drCr, BEKmk kmk)
        {
            string name = string.Empty; ;
            IDrCrDefine define = this.GetDrCrDefine(drCr);

            // Order of preference: tax class (when the kmk enables it and IsSkipTaxClass is off),
            // then bu (when GetBuEnabled allows it), then the remark cell. The remark cell names
            // are shared by both sides rather than taken from define.
            if (JournalCommonTools.GetTaxClassEnabled(kmk)
                && false == this.m_RefAndInputSetting.IsSkipTaxClass)
            {
                name = define.BodyTaxClassCodeName;
            }
            else if (this.GetBuEnabled(kmk))
            {
                name = define.BodyBuCodeName;
            }
            else
            {
                if (this.m_RefAndInputSetting.IsInputRemByCode)
                {
                    name = "RemCode";
                }
                else
                {
                    name = "RemText";
                }
            }

            return name;
        }
        /// <summary>
        /// 科目・補助科目から直接移動できる消費税欄、部門欄、金額欄のセル名を取得します
        /// </summary>
        /// <param name="drCr">借方または貸方</param>
        /// <param name="kmk">勘定科目情報</param>
        /// <returns>移動先フォーカスセルのセル名</returns>
        private string GetNextCellName_TaxAndBuAndMoney(DrCrMode drCr, BEKmk kmk)
        {
            string name = string.Empty;
            IDrCrDefine define = this.GetDrCrDefine(drCr);

            // Same preference as the remark variant, but the last choice is the side's money cell
            // from define.
            if (JournalCommonTools.GetTaxClassEnabled(kmk)
                && false == this.m_RefAndInputSetting.IsSkipTaxClass)
            {
                name = define.BodyTaxClassCodeName;
            }
            else if (this.GetBuEnabled(kmk))
            {
                name = define.BodyBuCodeName;
            }
            else
            {
                name = define.BodyMoneyName;
            }

            return name;
        }
        /// <summary>
        /// 各列の合計値を計算し、合計表示セルに表示します
        /// </summary>
        private void CalcMoney()
        {
            // Totals cover every entry in DataList, so blank rows simply add zero.
            decimal drTotal = 0;
            decimal crTotal = 0;

            m_BEReserve.DataList.ForEach((entry) =>
                {
                    drTotal += entry.DrMoney;
                    crTotal += entry.CrMoney;
                });

            // A positive diff means debits exceed credits. For example, a debit total of 5000 and
            // a credit total of 3000 show 2000.
            decimal diff = drTotal - crTotal;

            this.Table.SetFootCellValue("DrTotal", drTotal);
            this.Table.SetFootCellValue("CrTotal", crTotal);
            this.Table.SetFootCellValue("Diff", diff);
        }

        /// <summary>
        /// 対象セルが入力可能ならフォーカスを移動し、入力不可なら挿入対象行の最初のセルにフォーカスを移動します
        /// </summary>
        /// <param name="row">移動先行</param>
        /// <param name="cellName">移動先セル名</param>
        private void SetCellFocus(int row, string cellName)
        {
            // A negative row is ignored and focus is left where it is.
            if (row < 0)
            {
                return;
            }

            // The Enabled flags are refreshed for this row first, because the target cell's flag
            // is shared across rows.
            this.ControlCellsEnabled(row);
            TormetoCell targetCell = this.Table.BodyColumns.GetCell(cellName);

            // A missing cell name or a disabled cell triggers the fallback instead of a direct
            // focus.
            if (null == targetCell
                || false == targetCell.Enabled)
            {
                // When there is no input row, focus is first placed on the first enabled cell
                // found, scanning the columns in order, so that the grid has an input row for the
                // move below.
                if (this.Table.InputRow < 0)
                {	//挿入対象行の1列目のセル名
                    // Columns are scanned in order and the first enabled cell of the first column
                    // that has one is used.
                    string cn = string.Empty;

                    foreach (TormetoColumn column in this.Table.BodyColumns)
                    {
                        foreach (TormetoCell cell in column.Cells)
                        {
                            if (cell.Enabled)
                            {
                                cn = cell.Name;
                                break;
                            }
                        }

                        if (false == string.IsNullOrEmpty(cn))
                        {
                            break;
                        }
                    }

                    // Focus is only placed when an enabled cell was found and row lies within the
                    // table's data rows.
                    if (false == string.IsNullOrEmpty(cn)
                        && 0 <= row && row < this.Table.DataRowCount)
                    {
                        this.Table.SetCellFocus(row, cn);
                    }
                }
                // This call runs whether or not an input row had to be created first.
                this.Table.PreviousInputCell(cellName);
            }
            else
            {
                // An enabled target gets focus directly on the requested row.
                this.Table.SetCellFocus(row, cellName);
            }
        }

        /// <summary>
        /// 次の入力可能なセルにフォーカスを移動します
        /// </summary>
        /// <param name="row">移動先行</param>
        /// <param name="cellName">移動先セル名</param>
        private void MoveFocusNextCell(int row, string cellName)
        {
            //Tabと同じ感覚で移動するセル名を求める

            string nextCellName = this.GetNextFocusCellName(row, cellName, true);

            // An empty name from GetNextFocusCellName means the table's own ordering should
            // decide. The flags are refreshed first so that they match this row.
            if (string.IsNullOrEmpty(nextCellName))
            {
                this.ControlCellsEnabled(row);
                this.Table.NextInputCell(cellName);
            }
            else
            {
                // SetCellFocus may still fall back if the computed cell turns out to be disabled.
                this.SetCellFocus(row, nextCellName);
            }
        }

        #endregion

        #region コントロールの初期化処理
        /// <summary>
        /// このコントロールを初期化します。
        /// </summary>
        private void InitializeControls()
        {
            // The grid's right-click menu is the input context menu, whose items are bound to
            // commands in InitializeCommandItems.
            this.Table.ContextMenuStrip = this.ContextMenuStripInput;

            // This must run before the Alt+F8 binding further down, since it is what creates
            // m_CommandItemAuto.
            this.InitializeCommandItems();

            // The label text starts as "1 / 999".
            this.m_SelectedRowIndexLabel = new ToolStripStatusLabel("1 / " + 999.ToString());
            this.m_SelectedRowIndexLabel.BorderSides = ToolStripStatusLabelBorderSides.All;
            this.m_SelectedRowIndexLabel.BorderStyle = Border3DStyle.SunkenOuter;
            // The new label is appended after the existing items. Items[0] is the bar's first item
            // and is stretched and left-aligned, not the new label unless the bar was empty.
            this.StatusBar.Items.Add(this.m_SelectedRowIndexLabel);
            ((ToolStripStatusLabel)StatusBar.Items[0]).Spring = true;
            ((ToolStripStatusLabel)StatusBar.Items[0]).TextAlign = ContentAlignment.MiddleLeft;

            this.InitializeMenuItems();

            this.InitializeToolStrip();

            this.StatusBar.SizingGrip = true;

            // SuspendLayout here is paired with ResumeLayout(false) and PerformLayout at the end,
            // so the function bar lays out once after the command is added.
            this.FunctionBar.SuspendLayout();

            // 自動仕訳
            this.m_TormetoFunctionItem_Auto = new TormetoFunctionCommand() { ModifierKeys = FunctionModifierKeys.Alt, FunctionKey = FunctionKey.F8, Text = "自動仕訳", ToolTipText = "自動仕訳" };

            // Binds the Alt+F8 function command to the same command item, so both share one
            // command.
            CommandManager.SetCommandItem(m_TormetoFunctionItem_Auto, m_CommandItemAuto);

            //制限文字数の設定
            this.LabeledTextBoxCode.LimitLength = 4;
            // LimitLength and MaxTextLength are set separately: code and code set get 4 and 7,
            // title gets 34 and 36, kana gets 5 and 7.
            this.CodeSetMasterList.LimitLength = 4;
            this.LabeledTextBoxTitle.LimitLength = 34;
            this.LabeledTextBoxKana.LimitLength = 5;
            
            //カナは正負符号、ハイフンを入力可能にするので文字数を7にする。
            int lengthKana = Math.Max(6, 7);

            //最大文字数の設定
            this.LabeledTextBoxCode.MaxTextLength = lengthKana;
            // lengthKana is 7, the larger of 6 and 7, and the code set's maximum code length uses
            // it too.
            this.CodeSetMasterList.MaxCodeLength = lengthKana;

            // The title box allows 36 characters in total.
            this.LabeledTextBoxTitle.MaxTextLength = 36;

            // 7
            this.LabeledTextBoxKana.MaxTextLength = lengthKana; 

            // 自動仕訳
            this.FunctionBar.Commands.Add(this.m_TormetoFunctionItem_Auto);

            // ResumeLayout(false) skips the pending layout; the explicit PerformLayout then
            // performs it once.
            this.FunctionBar.ResumeLayout(false);
            this.FunctionBar.PerformLayout();
        }
        /// <summary>
        /// Creates the form's command items and attaches most of them to the context menu.
        /// </summary>
        private void InitializeCommandItems()
        {
            // Each field is assigned inside the array initializer, so the fields and the
            // registered items are the same objects.
            this.CommandManager.CommandItems.AddRange(new TormetoCommandItem[] {
                this.m_CommandItemSelectAll = new TormetoCommandItem(),
                this.m_CommandItemLineCopy = new TormetoCommandItem(),
                this.m_CommandItemLinePaste = new TormetoCommandItem(),
                this.m_CommandItemLineInsert = new TormetoCommandItem(),
                this.m_CommandItemLineDelete = new TormetoCommandItem(),
                this.m_CommandItemAuto =new TormetoCommandItem(),       //自動仕訳
                this.m_CommandItemLabel =new TormetoCommandItem(),      //切替
                this.m_CommandItemInTran =new TormetoCommandItem(),      //入替
                this.m_CommandItemInitBuSetting = new TormetoCommandItem()
            });

            // Seven context menu entries are bound here. The auto command is bound to the Alt+F8
            // function command in InitializeControls instead.
            this.CommandManager.SetCommandItem(this.ContextMenuItemSelectAll, this.m_CommandItemSelectAll);
            this.CommandManager.SetCommandItem(this.ContextMenuItemLineCopy, this.m_CommandItemLineCopy);
            this.CommandManager.SetCommandItem(this.ContextMenuItemLinePaste, this.m_CommandItemLinePaste);
            this.CommandManager.SetCommandItem(this.ContextMenuItemLineInsert, this.m_CommandItemLineInsert);
            this.CommandManager.SetCommandItem(this.ContextMenuItemLineDel, this.m_CommandItemLineDelete);
            this.CommandManager.SetCommandItem(this.ContextMenuItemLineLabel, this.m_CommandItemLabel);
            this.CommandManager.SetCommandItem(this.ContextMenuItemLineInTran, this.m_CommandItemInTran);
        }
        #endregion
    }
#pragma warning restore
}
