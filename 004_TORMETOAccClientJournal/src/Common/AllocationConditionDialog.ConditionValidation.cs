/*
 * Gathers the allocation condition entered in the dialog into a BEInputAllocation and checks it
 * before it is used. RetrieveAllocationCondition copies control values into the entity, replaces
 * department IDs for balance-sheet Kmk, clears search values for a Manual basis, and finally
 * copies either the debit or the credit fields into the side-neutral properties according to
 * DrCrMode. ValidateAllocationCondition runs the condition checks and then the journal checks,
 * stopping at the first failure. Each failing check shows a message box and moves focus to the
 * offending control or grid cell. The validation reads AllocationBasis and the search values that
 * the retrieval step sets or clears.
 */
using TORMETO.Acc.BusinessEntity;
using TORMETO.Acc.ClCommon;
using TORMETO.Acc.ClTools;
using TORMETO.Acc.UIParts;
using TORMETO.Acc.UIParts.CodeSet;
using TORMETO.Acc.UIParts.CondSetting;
using TORMETO.BaseFramework;
using TORMETO.Controls;
using TORMETO.UITools;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace TORMETO.Acc.Client.Journal.Common
{
    /// <summary>
    /// 配賦条件入力ダイアログ
    /// </summary>
    public partial class AllocationConditionDialog<T> : TormetoDialog where T : class, ICloneable, new()
    {
        /// <summary>
        /// 配賦条件情報の取得
        /// </summary>
        /// <param name="inputAllocation">配賦条件</param>
        private void RetrieveAllocationCondition(BEInputAllocation inputAllocation)
        {
            // The unboxing cast throws if SelectedValue is null or holds a value of another type,
            // so a side must be selected before this runs.
            inputAllocation.DrCrMode = (DrCrMode)this.MultiRadioButtonDrCr.SelectedValue;

            // 計上日、仕訳区分を設定
            this.RangeDateSetting.BindData(DataBindingDirection.ControlProperty);
            inputAllocation.CalcPeriodFrom = this.m_AllocationCondition.CalcDateFrom;
            inputAllocation.CalcPeriodTo = this.m_AllocationCondition.CalcDateTo;
            inputAllocation.JournalClassCalcFrom = this.JournalClassSetting.TypeFrom;
            inputAllocation.JournalClassCalcTo = this.JournalClassSetting.TypeTo;

            // 入力補助の場合、借方貸方一時科目使用方法をセットする
            if (this.m_InputProgramClass == InputProgramClass.NyuHojo
                && this.m_Controller.Comp.BuManageMode != BuManageMode.NotManage)
            {
                // The radio button decides the temporary Kmk use mode only for NyuHojo input when
                // departments are managed at all. Every other case falls through to Use below.
                inputAllocation.AllocationTempKmkUseMode = (AllocationTempKmkUseMode)
                    this.MultiRadioButtonAllocationTempKmkUseMode.SelectedValue;
            }
            else
            {
                inputAllocation.AllocationTempKmkUseMode = AllocationTempKmkUseMode.Use;
            }

            // 入力補助で会計区分単位の部門管理の場合、貸借対照表科目には会計区分の共通部門をセットする
            if (this.m_InputProgramClass == InputProgramClass.NyuHojo
                && this.m_Controller.Comp.BuManageMode == BuManageMode.PLKmk)
            {
                // For NyuHojo input with PLKmk management, a balance-sheet Kmk on either side gets
                // the common Bu of MgrId. If a lookup finds nothing, the Bu ID stays as entered.
                // For example, a BS debit Kmk with a non-BS credit Kmk replaces only DrBuId.
                BEKmk drKmk = this.AllocationMasters.GetKmk(inputAllocation.DrKmkId, false);
                BEBu commonBu = this.AllocationMasters.GetCommonBu(inputAllocation.MgrId, false);
                if (drKmk != null && commonBu != null
                    && drKmk.IsBS(this.m_Controller.Comp.ProductType))
                {
                    inputAllocation.DrBuId = commonBu.Id;
                }

                // The credit side reuses the common Bu already looked up for the debit side,
                // because both come from the same MgrId.
                BEKmk crKmk = this.AllocationMasters.GetKmk(inputAllocation.CrKmkId, false);
                if (crKmk != null && commonBu != null
                    && crKmk.IsBS(this.m_Controller.Comp.ProductType))
                {
                    inputAllocation.CrBuId = commonBu.Id;
                }
            }

            // 配賦条件情報設定
            if (this.IsManual)
            {
                // 配賦区分は対象外を設定
                inputAllocation.AllocationBasis = AllocationBasis.Manual;
            }

            // IsManual has just forced Manual, so a manual dialog with a chosen basis ID always
            // clears the search values. With AllocationBasisId 0, nothing is cleared, even under
            // Manual.
            if (inputAllocation.AllocationBasisId != 0
                && inputAllocation.AllocationBasis == AllocationBasis.Manual)
            {
                // 配賦区分が対象外の場合のみ、検索値をクリアする
                inputAllocation.CalcKmkId = 0;
                inputAllocation.CalcHojoId = 0;
                inputAllocation.CalcShoId = 0;
                inputAllocation.CalculationCode = string.Empty;
            }

            // Only DrCrMode.Dr selects the debit side, and any other mode takes the credit values.
            // For example, Dr with DrKmkId 10 and CrKmkId 20 yields KmkId 10.
            bool isDrCrModeDr = inputAllocation.DrCrMode == DrCrMode.Dr;

            inputAllocation.TaxClassId = isDrCrModeDr ? inputAllocation.DrTaxClassId : inputAllocation.CrTaxClassId;
            inputAllocation.KmkId = isDrCrModeDr ? inputAllocation.DrKmkId : inputAllocation.CrKmkId;
            inputAllocation.HojoId = isDrCrModeDr ? inputAllocation.DrHojoId : inputAllocation.CrHojoId;
            inputAllocation.ShoId = isDrCrModeDr ? inputAllocation.DrShoId : inputAllocation.CrShoId;
            inputAllocation.BuId = isDrCrModeDr ? inputAllocation.DrBuId : inputAllocation.CrBuId;

            // The amount, tax and tax mode follow the same side as the Kmk fields above, so all
            // the side-neutral properties describe one side consistently.
            inputAllocation.Money = isDrCrModeDr ? inputAllocation.DrMoney : inputAllocation.CrMoney;
            inputAllocation.TaxMoney = isDrCrModeDr ? inputAllocation.DrTaxMoney : inputAllocation.CrTaxMoney;
            inputAllocation.TaxCalcMode = isDrCrModeDr ? inputAllocation.DrTaxCalcMode : inputAllocation.CrTaxCalcMode;
            inputAllocation.TaxOrgMoney = isDrCrModeDr ? inputAllocation.DrTaxOrgMoney : inputAllocation.CrTaxOrgMoney;
        }

        /// <summary>
        /// 配賦条件情報の検証
        /// </summary>
        /// <param name="inputAllocation">配賦条件情報</param>
        /// <returns>検証結果(true:エラーなし、false:エラーあり)</returns>
        private bool ValidateAllocationCondition(BEInputAllocation inputAllocation)
        {
            // Because of short-circuiting, ValidateData runs only when ValidateInputSlipAllocation
            // passed, so the user sees at most one message per attempt.
            if (!this.ValidateInputSlipAllocation(inputAllocation)
             || !this.ValidateData(inputAllocation))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// 配賦条件情報の検証
        /// </summary>
        /// <param name="inputAllocation">配賦条件情報</param>
        /// <returns>検証結果(true:エラーなし、false:エラーあり)</returns>
        private bool ValidateInputSlipAllocation(BEInputAllocation inputAllocation)
        {
            // 配賦条件 会計区分
            if (inputAllocation.MgrId == 0)
            {
                // A MgrId of 0 means no value was entered. Focus goes to the Mgr code set so the
                // user can fill it in.
                TormetoMessageBox.ShowExclamation(this, string.Format("{0}を入力してください。", TermTool.会計区分), this.m_ProgramName);
                this.CodeSetMgr.Focus();
                return false;
            }

            // 選択された配賦基準の検証
            if (!this.ValidateAllocationBasis(this.m_Controller.AllocationBasisList.Find(allocationBasis => allocationBasis.Id == inputAllocation.AllocationBasisId)))
            {
                // Find returns null when no basis has this ID, and ValidateAllocationBasis then
                // passes. It fails only when a basis entry has a known Kmk without the MiSeisan
                // expansion flag while the tax class ID for the current side is 2 or more.
                TormetoMessageBox.ShowInformation(this, JournalCommonMessage.Exclamation.NoSelectAllocationSourceBuByTaxClass, this.m_ProgramName);
                this.CodeSetAllocationBasis.Focus();
                return false;
            }

            // 配賦区分が実績基準科目または計算式の場合
            if ((AllocationPatternTool.IsAllocationBasisKmk(inputAllocation.AllocationBasis) && inputAllocation.CalcKmkId == 0)
                || (AllocationPatternTool.IsAllocationBasisCalculation(inputAllocation.AllocationBasis) && string.IsNullOrEmpty(inputAllocation.CalculationCode)))
            {
                // Both a Kmk-based basis without CalcKmkId and a calculation basis without
                // CalculationCode reach this branch and share the same message and focus target.
                TormetoMessageBox.ShowInformation(this, "配賦区分が実績基準の場合は、実績科目を設定してください。", this.m_ProgramName);
                this.AllocationResultSetting.Focus();
                return false;
            }

            // The return values of these entity-level checks are not used, so any effect they have
            // on the outcome comes from inside those methods.
            BEInputSlipAllocation.ValidateDrCrMode(inputAllocation.DrCrMode, true, inputAllocation.DrCrMode);

            BEInputSlipAllocation.ValidateAllocationBasisId(inputAllocation.AllocationBasisId, true, inputAllocation.AllocationBasisId);
            BEInputSlipAllocation.ValidateAllocationBasis(inputAllocation.AllocationBasis, true, inputAllocation.AllocationBasis);

            // 配賦区分が対象外の場合だけ、以下のチェックを行わない
            if (this.SelectedAllocationBasis != AllocationBasis.Manual)
            {
                // The gate reads the dialog's SelectedAllocationBasis, while the branches below
                // test inputAllocation.AllocationBasis. A Kmk basis checks the Calc Kmk, Hojo and
                // Sho IDs, and a calculation basis checks CalculationCode.
                if (AllocationPatternTool.IsAllocationBasisKmk(inputAllocation.AllocationBasis))
                {
                    BEInputSlipAllocation.ValidateCalcKmkId(inputAllocation.CalcKmkId, true, inputAllocation.CalcKmkId);
                    BEInputSlipAllocation.ValidateCalcHojoId(inputAllocation.CalcHojoId, true, inputAllocation.CalcHojoId);
                    BEInputSlipAllocation.ValidateCalcShoId(inputAllocation.CalcShoId, true, inputAllocation.CalcShoId);
                }
                else if (AllocationPatternTool.IsAllocationBasisCalculation(inputAllocation.AllocationBasis))
                {
                    BEInputSlipAllocation.ValidateCalculationCode(inputAllocation.CalculationCode, true, inputAllocation.CalculationCode);
                }
                // The journal class range is checked for every basis other than Manual, whichever
                // branch above ran.
                BEInputSlipAllocation.ValidateJournalClassCalcFrom(inputAllocation.JournalClassCalcFrom, true, inputAllocation.JournalClassCalcFrom);
                BEInputSlipAllocation.ValidateJournalClassCalcTo(inputAllocation.JournalClassCalcTo, true, inputAllocation.JournalClassCalcTo);
            }

            return true;
        }

        /// <summary>
        /// 仕訳データの検証
        /// </summary>
        /// <param name="inputAllocation">配賦条件情報</param>
        /// <returns>検証結果(true:エラーなし、false:エラーあり)</returns>
        private bool ValidateData(BEInputAllocation inputAllocation)
        {
            // グリッドフォーカス用
            string colId = string.Empty;

            // After the first missing item sets enabled to false, each later check is skipped
            // because it starts with enabled. So taxBasicMsg and colId keep the first failure, in
            // this order: DrMoney, the debit Kmk with its Hojo, Cyu and Sho, DrBu, then the same
            // items for the credit side, and CrMoney last.
            BEKmk kmkDr = this.AllocationMasters.GetKmk(inputAllocation.DrKmkId, false);
            BEKmk kmkCr = this.AllocationMasters.GetKmk(inputAllocation.CrKmkId, false);
            bool enabled = true;
            string taxBasicMsg = string.Empty;

            // 金額
            if (enabled && inputAllocation.DrMoney == decimal.Zero)
            {
                taxBasicMsg = "金額";
                colId = "DrMoney";
                enabled = false;
            }

            // 借方科目
            if (enabled && kmkDr == null)
            {
                // When kmkDr is null, the else-if branches below cannot run, which keeps the
                // HojoCount access from touching a null Kmk.
                taxBasicMsg = "主科目";
                colId = "DrKmkCode";
                enabled = false;
            }
            else if (enabled && kmkDr.HojoCount > 0)
            {
                // HojoCount is tested before CyuCount, so a Kmk with both counts positive only
                // requires a Hojo.
                BEHojo hojo = this.AllocationMasters.GetHojo(inputAllocation.DrHojoId);
                if (hojo == null)
                {
                    taxBasicMsg = "補助科目";
                    colId = "DrHojoCode";
                    enabled = false;
                }
            }
            else if (enabled && kmkDr.CyuCount > 0)
            {
                // A Cyu is looked up through DrHojoId because Hojo and Cyu share one field,
                // matching the combined 補助・中科目 clipboard column.
                BEHojo cyu = this.AllocationMasters.GetHojo(inputAllocation.DrHojoId);

                // 中科目
                if (cyu == null)
                {
                    taxBasicMsg = "中科目";
                    colId = "DrCyuCode";
                    enabled = false;
                }
                else if (cyu.ShoCount > 0)
                {
                    // A Sho is required only when the Cyu that was found has a ShoCount greater
                    // than 0.
                    BEHojo sho = this.AllocationMasters.GetHojo(inputAllocation.DrShoId);
                    // 小科目
                    if (sho == null)
                    {
                        taxBasicMsg = "小科目";
                        colId = "DrShoCode";
                        enabled = false;
                    }
                }
            }

            // 部門
            if (enabled && kmkDr != null && this.GetBuEnabled(kmkDr) && inputAllocation.DrBuId == 0)
            {
                // A Bu is required only when GetBuEnabled allows one for the debit Kmk. A DrBuId
                // of 0 counts as not entered.
                taxBasicMsg = BEBu.MasterName;
                colId = "DrBuCode";
                enabled = false;
            }

            // 貸方科目
            if (enabled && kmkCr == null)
            {
                taxBasicMsg = "主科目";
                colId = "CrKmkCode";
                enabled = false;
            }
            else if (enabled && kmkCr.HojoCount > 0)
            {
                // The credit side repeats the debit chain, reading CrHojoId for both Hojo and Cyu
                // and CrShoId for Sho.
                BEHojo hojo = this.AllocationMasters.GetHojo(inputAllocation.CrHojoId);
                if (hojo == null)
                {
                    taxBasicMsg = "補助科目";
                    colId = "CrHojoCode";
                    enabled = false;
                }
            }
            else if (enabled && kmkCr.CyuCount > 0)
            {
                BEHojo cyu = this.AllocationMasters.GetHojo(inputAllocation.CrHojoId);

                // 中科目
                if (cyu == null)
                {
                    taxBasicMsg = "中科目";
                    colId = "CrCyuCode";
                    enabled = false;
                }
                else if (cyu.ShoCount > 0)
                {
                    BEHojo sho = this.AllocationMasters.GetHojo(inputAllocation.CrShoId);

                    // 小科目
                    if (sho == null)
                    {
                        taxBasicMsg = "小科目";
                        colId = "CrShoCode";
                        enabled = false;
                    }
                }
            }

            // 部門
            if (enabled && kmkCr != null && this.GetBuEnabled(kmkCr) && inputAllocation.CrBuId == 0)
            {
                taxBasicMsg = BEBu.MasterName;
                colId = "CrBuCode";
                enabled = false;
            }

            if (enabled && inputAllocation.CrMoney == decimal.Zero)
            {
                // CrMoney is checked last, so a zero credit amount is reported only when every
                // other item is present.
                taxBasicMsg = "金額";
                colId = "CrMoney";
                enabled = false;
            }

            // The taxable totals are computed even when an item is missing, but they are compared
            // only after the missing-item error has had its chance to return.
            decimal drTaxableMoney = inputAllocation.DrMoney;  //借方課税対象金額
            decimal crTaxableMoney = inputAllocation.CrMoney;  //貸方課税対象金額

            // With TaxExcluded, the tax is added on top of the amount. For example, debit 1000
            // with tax 100 gives 1100, which balances a credit of 1100 in any other mode.
            if (inputAllocation.DrTaxCalcMode == TaxCalcMode.TaxExcluded)
            {
                // 外税の場合は借方消費税額を加算
                drTaxableMoney += inputAllocation.DrTaxMoney;
            }

            if (inputAllocation.CrTaxCalcMode == TaxCalcMode.TaxExcluded)
            {
                // 外税の場合は貸方消費税額を加算
                crTaxableMoney += inputAllocation.CrTaxMoney;
            }

            // 明細登録不可ならエラー
            if (!enabled)
            {
                // The message joins "仕訳に" with the item name. For example, a missing debit Bu
                // produces 仕訳に plus BEBu.MasterName followed by を入力してください。
                TormetoMessageBox.ShowExclamation(this, string.Format("{0}を入力してください。", "仕訳に" + taxBasicMsg), this.m_ProgramName);

                // エラーの箇所にグリッドフォーカスを設定
                if (!string.IsNullOrEmpty(colId))
                {
                    // Each failing branch above sets colId together with taxBasicMsg, so the focus
                    // lands on the grid cell of the first missing item.
                    SetCellFocus(colId);
                }
                return false;
            }

            // 借方貸方合計金額チェック
            if (drTaxableMoney != crTaxableMoney)
            {
                // An imbalance shows a message but moves no focus, since no single cell is at
                // fault.
                TormetoMessageBox.ShowExclamation(this, "貸借合計金額が不一致です。", this.m_ProgramName);
                return false;
            }

            // 仕訳明細項目の必須・桁数チェック
            BEInputSlipData.ValidateDrBuId(inputAllocation.DrBuId, true, inputAllocation.DrBuId);
            // These field-level checks run only after presence and balance have passed. Their
            // return values are not used here.
            BEInputSlipData.ValidateCrBuId(inputAllocation.CrBuId, true, inputAllocation.CrBuId);
            BEInputSlipData.ValidateDrKmkId(inputAllocation.DrKmkId, true, inputAllocation.DrKmkId);
            BEInputSlipData.ValidateCrKmkId(inputAllocation.CrKmkId, true, inputAllocation.CrKmkId);
            BEInputSlipData.ValidateDrHojoId(inputAllocation.DrHojoId, true, inputAllocation.DrHojoId);
            BEInputSlipData.ValidateCrHojoId(inputAllocation.CrHojoId, true, inputAllocation.CrHojoId);
            BEInputSlipData.ValidateDrShoId(inputAllocation.DrShoId, true, inputAllocation.DrShoId);
            BEInputSlipData.ValidateCrShoId(inputAllocation.CrShoId, true, inputAllocation.CrShoId);
            BEInputSlipData.ValidateDrTaxClassId(inputAllocation.DrTaxClassId, true, inputAllocation.DrTaxClassId);
            BEInputSlipData.ValidateCrTaxClassId(inputAllocation.CrTaxClassId, true, inputAllocation.CrTaxClassId);
            BEInputSlipData.ValidateDrMoney(inputAllocation.DrMoney, true, inputAllocation.DrMoney);
            BEInputSlipData.ValidateCrMoney(inputAllocation.CrMoney, true, inputAllocation.CrMoney);
            BEInputSlipData.ValidateSummary(inputAllocation.JournalSummary, true, inputAllocation.JournalSummary);

            return true;
        }

        /// <summary>
        /// 配賦基準の検証
        /// </summary>
        /// <param name="beAllocationBasis">配賦基準</param>
        /// <returns>検証結果(true:エラーなし、false:エラーあり)</returns>
        private bool ValidateAllocationBasis(BEAllocationBasis beAllocationBasis)
        {
            // 配賦基準が存在しない場合および貸借区分の税区分IDが2未満の場合は実施しない
            if (beAllocationBasis == null || this.GetTaxClassId(this.m_BEInputAllocation.DrCrMode) < 2)
            {
                // The check is skipped when the basis was not found or when the tax class ID for
                // the current side is under 2. GetTaxClassId reads the DrCrMode from the dialog's
                // m_BEInputAllocation field rather than from the parameter.
                return true;
            }
            // Any becomes true as soon as one entry has a Kmk that is found and lacks the MiSeisan
            // flag, which turns the result to false. Entries with an unknown Kmk are ignored, and
            // an empty entry list passes.
            return !beAllocationBasis.AllocationBasisEntryList.Any(entry =>
            {
                // 配賦科目の検索
                BEKmk kmk = this.AllocationMasters.GetKmk(entry.KmkId, false);
                return kmk != null && !kmk.IsExpansionType(KmkExpansionFlags.MiSeisan);
            });
        }

        /// <summary>
        /// クリップボードのヘッダーの項目名リスト
        /// </summary>
        /// <returns></returns>
        private List<string> GetClipboardHeaderItemNameList()
        {
            // Returns 34 names in a fixed order: 14 debit columns, the same 14 for the credit
            // side, then 6 shared columns. Each call builds a new list.
            return new List<string>
                {
                    "借方金額",
                    "借方消費税額",
                    "借方自動計算消費税額",
                    "借方主科目コード",
                    "借方主科目名",
                    "借方補助・中科目コード",
                    "借方補助・中科目名",
                    "借方小科目コード",
                    "借方小科目名",
                    "借方税区分コード",
                    "借方税区分名",
                    TextFileHeaderName.DrBuCode,
                    TextFileHeaderName.DrBuName,
                    "借方税計算モード",
                    "貸方金額",
                    "貸方消費税額",
                    "貸方自動計算消費税額",
                    "貸方主科目コード",
                    "貸方主科目名",
                    "貸方補助・中科目コード",
                    "貸方補助・中科目名",
                    "貸方小科目コード",
                    "貸方小科目名",
                    "貸方税区分コード",
                    "貸方税区分名",
                    TextFileHeaderName.CrBuCode,
                    TextFileHeaderName.CrBuName,
                    "貸方税計算モード",
                    "摘要文",
                    "数字１",
                    "数字２",
                    "フセン",
                    "フセン注意書き",
                    "内部取引区分",
                };
        }
    }
}
