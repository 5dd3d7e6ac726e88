/*
 * Reads and writes the debit and credit halves of the allocation entity `m_BEInputAllocation`,
 * recalculates consumption tax for one side, and builds the allocation-condition dialog's tabs and
 * controls. The `DrCrMode` accessors let every routine take a side, reach the matching Dr or Cr
 * field, and throw `TormetoArgumentException` for any other value. `CalcTax` gathers the side's
 * tax class, amount, mode and rounding type, then writes the tax amount and its `TaxOrgMoney` copy
 * back. The rounding type comes from a sho, hojo, kmk, company fallback chain. Changing the
 * calculation mode goes through `ChangeTaxCalcMode`, which stores the mode, refreshes cell
 * enablement, recalculates, and then pulls focus back off a disabled tax cell.
 * `m_TaxCalcModeSettingInfo` holds the per-side manual flags, and every combo assignment here
 * saves and restores them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using TORMETO.BaseFramework;
using TORMETO.Acc.BusinessEntity;
using TORMETO.Acc.ClTools;
using TORMETO.Acc.ClCommon;
using TORMETO.Controls;
using TORMETO.UITools;

namespace TORMETO.Acc.Client.Journal.Common
{
    public partial class AllocationConditionDialog<T> : TormetoDialog
        where T : class, ICloneable, new()
    {

        #region 金額集計

        /// <summary>
        /// 科目の消費税を取得
        /// </summary>
        /// <param name="drCr"></param>
        /// <returns></returns>
        private int GetTaxClassId(DrCrMode drCr)
        {
            // Only Dr and Cr are mapped to a field; any other value, such as `DrCrMode.None`,
            // reaches the default branch and throws instead of returning a guessed id.
            switch (drCr)
            {
                case DrCrMode.Dr: return this.m_BEInputAllocation.DrTaxClassId;
                case DrCrMode.Cr: return this.m_BEInputAllocation.CrTaxClassId;
                default: throw new TormetoArgumentException("想定していない貸借区分が渡されました。");
            }
        }

        /// <summary>
        /// 補助の消費税を取得
        /// </summary>
        /// <param name="hojo"></param>
        /// <param name="drCr"></param>
        /// <returns></returns>
        private int GetTaxClassId(BEHojo hojo, DrCrMode drCr)
        {
            // Unlike the overload above, this reads from the hojo passed in rather than from the
            // allocation entity, so the caller must supply a non-null hojo or the property access
            // throws `NullReferenceException`.
            switch (drCr)
            {
                case DrCrMode.Dr: return hojo.DrTaxClassId;
                case DrCrMode.Cr: return hojo.CrTaxClassId;
                default: throw new TormetoArgumentException("想定していない貸借区分が渡されました。");
            }
        }
        /// <summary>
        /// 消費税をセット
        /// </summary>
        /// <param name="drCr"></param>
        /// <param name="taxClassId"></param>
        private void SetTaxClassId(DrCrMode drCr, int taxClassId)
        {
            // Only the id is stored here; the tax amount is not recomputed, and `CalcTax` picks up
            // the new id the next time it runs through `GetTaxClassId`.
            switch (drCr)
            {
                case DrCrMode.Dr:
                    this.m_BEInputAllocation.DrTaxClassId = taxClassId;
                    break;
                case DrCrMode.Cr:
                    this.m_BEInputAllocation.CrTaxClassId = taxClassId;
                    break;
                default:
                    throw new TormetoArgumentException("想定していない貸借区分が渡されました。");
            }
        }



        /// <summary>
        /// 金額を取得
        /// </summary>
        /// <param name="drCr"></param>
        /// <returns></returns>
        private decimal GetMoney(DrCrMode drCr)
        {
            // Returns the side's base amount; `CalcTax` reads it once and uses it both in the
            // zero-amount guard and as the input to `CalcTaxMoney`.
            switch (drCr)
            {
                case DrCrMode.Dr: return m_BEInputAllocation.DrMoney;
                case DrCrMode.Cr: return m_BEInputAllocation.CrMoney;
                default:
                    throw new TormetoArgumentException("想定していない貸借区分が渡されました。");
            }
        }

        /// <summary>
        /// 消費税額を取得
        /// </summary>
        /// <param name="drCr"></param>
        /// <returns></returns>
        private decimal GetTaxMoney(DrCrMode drCr)
        {
            // Reads back the tax amount that `SetTaxMoney` last stored for the side.
            switch (drCr)
            {
                case DrCrMode.Dr: return m_BEInputAllocation.DrTaxMoney;
                case DrCrMode.Cr: return m_BEInputAllocation.CrTaxMoney;
                default:
                    throw new TormetoArgumentException("想定していない貸借区分が渡されました。");
            }
        }

        /// <summary>
        /// 消費税額の自動計算方法を取得
        /// </summary>
        /// <param name="drCr"></param>
        /// <returns></returns>
        private TaxCalcMode GetTaxCalcMode(DrCrMode drCr)
        {
            // The value read here is what `CalcTax` passes to `CalcTaxMoney` and writes back
            // through `SetTaxMoney`, so the mode must already be stored before `CalcTax` runs.
            switch (drCr)
            {
                case DrCrMode.Dr: return this.m_BEInputAllocation.DrTaxCalcMode;
                case DrCrMode.Cr: return this.m_BEInputAllocation.CrTaxCalcMode;
                default:
                    throw new TormetoArgumentException("想定していない貸借区分が渡されました。");
            }
        }

        /// <summary>
        /// 消費税額の自動計算方法を設定
        /// </summary>
        /// <param name="drCr"></param>
        /// <param name="taxCalcMode"></param>
        private void SetTaxCalcMode(DrCrMode drCr, TaxCalcMode taxCalcMode)
        {
            // `NotSet` is rejected before the side is even checked, so no side can ever be left
            // without a mode by this setter; `None` is still accepted and is what `CalcTax` treats
            // as no automatic calculation.
            if (taxCalcMode == TaxCalcMode.NotSet)
            {
                throw new TormetoArgumentException("想定していない消費税自動計算方法が渡されました。");
            }

            switch (drCr)
            {
                case DrCrMode.Dr:
                    this.m_BEInputAllocation.DrTaxCalcMode = taxCalcMode;
                    break;

                case DrCrMode.Cr:
                    this.m_BEInputAllocation.CrTaxCalcMode = taxCalcMode;
                    break;

                default:
                    throw new TormetoArgumentException("想定していない貸借区分が渡されました。");
            }
        }

        /// <summary>
        /// 指定された貸借区分の「消費税額の額（軽減税率含み）」をセット
        /// </summary>
        /// <param name="drCr"></param>
        /// <param name="taxOrgMoney"></param>
        private void SetTaxOrgMoney(DrCrMode drCr, decimal taxOrgMoney)
        {
            // `CalcTax` writes this twice: zero at its start and the computed amount at its end,
            // so an early return leaves it at zero.
            switch (drCr)
            {
                case DrCrMode.Dr:
                    this.m_BEInputAllocation.DrTaxOrgMoney = taxOrgMoney;
                    break;

                case DrCrMode.Cr:
                    this.m_BEInputAllocation.CrTaxOrgMoney = taxOrgMoney;
                    break;

                default:
                    throw new TormetoArgumentException("想定していない貸借区分が渡されました。");
            }
        }

        /// <summary>
        /// 消費税額の自動計算を行う
        /// </summary>
        /// <param name="drCr"></param>
        private void CalcTax(DrCrMode drCr)
        {
            // Starting at zero means that when the guard below is false, zero is the amount
            // written back.
            decimal calcTaxMoney = 0;
            TaxRoundType TaxRoundMode = TaxRoundType.NotSet;

            // Clearing first guarantees that each early return below leaves `TaxOrgMoney` at zero
            // rather than at a stale earlier result.
            SetTaxOrgMoney(drCr, 0);

            // The kmk id and the amount are read before any master lookup, so the guard further
            // down tests the stored values even when the lookups succeed.
            int kmkId = GetKmkId(drCr);
            decimal money = GetMoney(drCr);

            // With no tax class found for the selected id, the tax amount is forced to zero and
            // the calculation mode is reset to None.
            BETaxClass beTaxClass = AllocationMasters.GetTaxClass(GetTaxClassId(drCr));
            if (beTaxClass == null)
            {
                SetTaxMoney(drCr, 0, TaxCalcMode.None);
                return;
            }

            // The mode is read only once a tax class exists; on the null-class path the stored
            // mode is replaced by `None` without being looked at.
            TaxCalcMode taxCalcMode = GetTaxCalcMode(drCr);

            BEKmk kmk = AllocationMasters.GetKmk(kmkId, false);
            // A missing account or a consumption tax account itself carries no tax of its own, so
            // the amount is zeroed and the mode reset to None.
            if (kmk == null || JournalCommonTools.IsConsumptionTaxKmk(kmk) == true)
            {
                SetTaxMoney(drCr, 0, TaxCalcMode.None);
                return;
            }

            // 科目が消費税科目でない場合
            TaxRoundMode = GetTaxRoundType(drCr, kmk);

            // Tax is computed only when an account and a non-zero amount are set and the mode is
            // not None; in every other case zero is written, so a zero amount always yields zero
            // tax.
            if (kmkId != 0 && money != 0 && taxCalcMode != TaxCalcMode.None)
            {
                // Runs only when kmk id, amount and mode all pass the guard; the company from the
                // controller is passed along with the amount, tax class, mode and resolved
                // rounding type.
                calcTaxMoney = JournalCommonTools.CalcTaxMoney(
                    money,
                    beTaxClass,
                    taxCalcMode,
                    TaxRoundMode,
                    this.m_Controller.Comp);
            }

            // The mode read at the start is written back unchanged. For example, a zero amount
            // with mode `In` stores a tax amount of 0 and keeps `In`, unlike the early returns,
            // which force `None`.
            SetTaxMoney(drCr, calcTaxMoney, taxCalcMode);

            // Written after `SetTaxMoney`, so at the end of a full calculation both fields hold
            // the same computed value.
            SetTaxOrgMoney(drCr, calcTaxMoney);

        }

        /// <summary>
        /// 消費税の端数処理を取得（科目・補助・枝番の順に判定）
        /// </summary>
        /// <param name="drCr"></param>
        /// <param name="kmk"></param>
        private TORMETO.BaseFramework.TaxRoundType GetTaxRoundType(DrCrMode drCr, BEKmk kmk)
        {
            // A null kmk goes straight to the company setting and skips every per-master override.
            if (kmk == null) { return this.m_Controller.Comp.TaxRoundMode; }

            // With no hojo and no cyu count on the kmk, no hojo lookup is made and only the kmk's
            // own setting or the company default applies.
            if ((kmk.HojoCount == 0) && (kmk.CyuCount == 0))
            {
                return GetTaxRoundTypeKmk(kmk);
            }

            // Reached when the kmk has a hojo or cyu count. If no hojo is stored for the side, the
            // chain falls back to the kmk.
            BEHojo hojo = AllocationMasters.GetHojo(GetHojoId(drCr));
            if (hojo == null)
            {
                return GetTaxRoundTypeKmk(kmk);
            }

            // For example, a kmk with `HojoCount` 2, a found hojo with `ShoCount` 0 and
            // `TaxRoundMode` `NotSet`, and a kmk whose mode is set returns the kmk's mode via
            // `GetTaxRoundTypeHojo`.
            if (hojo.ShoCount == 0)
            {
                return GetTaxRoundTypeHojo(hojo, kmk);
            }

            // A sho lookup happens only when the hojo reports sho entries; a missing sho drops
            // back to the hojo level rather than failing.
            BEHojo sho = AllocationMasters.GetHojo(GetShoId(drCr));
            if (sho == null)
            {
                return GetTaxRoundTypeHojo(hojo, kmk);
            }

            // The most specific level found goes first; each helper falls through to the next
            // broader level whenever its own mode is `NotSet`.
            return GetTaxRoundTypeSho(sho, hojo, kmk);
        }

        /// <summary>
        /// 科目の端数処理を取得
        /// </summary>
        /// <param name="kmk"></param>
        private TORMETO.BaseFramework.TaxRoundType GetTaxRoundTypeKmk(BEKmk kmk)
        {
            // This is the end of the chain: a null kmk or a `NotSet` kmk mode yields the company's
            // `TaxRoundMode`.
            if (kmk != null && kmk.TaxRoundMode != TORMETO.BaseFramework.TaxRoundType.NotSet)
            {
                return kmk.TaxRoundMode;
            }
            return this.m_Controller.Comp.TaxRoundMode;
        }

        /// <summary>
        /// 補助の端数処理を取得
        /// </summary>
        /// <param name="hojo"></param>
        /// <param name="kmk"></param>
        private TORMETO.BaseFramework.TaxRoundType GetTaxRoundTypeHojo(BEHojo hojo, BEKmk kmk)
        {
            // A hojo setting other than `NotSet` overrides the kmk; otherwise the kmk level
            // decides.
            if (hojo != null && hojo.TaxRoundMode != TORMETO.BaseFramework.TaxRoundType.NotSet)
            {
                return hojo.TaxRoundMode;
            }
            return GetTaxRoundTypeKmk(kmk);
        }

        /// <summary>
        /// 枝番の端数処理を取得
        /// </summary>
        /// <param name="sho"></param>
        /// <param name="hojo"></param>
        /// <param name="kmk"></param>
        private TORMETO.BaseFramework.TaxRoundType GetTaxRoundTypeSho(BEHojo sho, BEHojo hojo, BEKmk kmk)
        {
            // A sho setting other than `NotSet` wins; otherwise the decision passes through the
            // hojo and then the kmk.
            if (sho != null && sho.TaxRoundMode != TORMETO.BaseFramework.TaxRoundType.NotSet)
            {
                return sho.TaxRoundMode;
            }

            return GetTaxRoundTypeHojo(hojo, kmk);
        }

        #endregion

        #region 消費税

        /// <summary>
        /// 消費税額の自動計算方法の手動フラグ取得
        /// </summary>
        /// <param name="drCr"></param>
        /// <returns></returns>
        private bool GetIsManualSetting(DrCrMode drCr)
        {
            // Reads the flag that the combo-assignment routines in this file save and restore
            // around each `SelectedValue` change.
            switch (drCr)
            {
                case DrCrMode.Dr:
                    return m_TaxCalcModeSettingInfo.IsManualSetting_Dr;
                case DrCrMode.Cr:
                    return m_TaxCalcModeSettingInfo.IsManualSetting_Cr;
                default:
                    throw new TormetoArgumentException("想定していない貸借区分が渡されました。");
            }
        }

        /// <summary>
        /// 消費税自動計算方法
        /// </summary>
        /// <param name="drCr"></param>
        /// <param name="taxCalcMode"></param>
        /// <param name="isNeedCalc"></param>
        private void OnTax(DrCrMode drCr, TaxCalcMode taxCalcMode, bool isNeedCalc)
        {
            // Each branch saves the side's manual flag, assigns the combo, then restores the flag.
            // Whatever the assignment triggers, the flag ends as it was, so a change made by code
            // is not recorded as a manual one.
            switch (drCr)
            {
                case DrCrMode.Dr:
                    bool beforeValue1 = m_TaxCalcModeSettingInfo.IsManualSetting_Dr;
                    this.LabeledComboBoxDrTaxCalcMode.SelectedValue = taxCalcMode;
                    m_TaxCalcModeSettingInfo.IsManualSetting_Dr = beforeValue1;
                    break;

                case DrCrMode.Cr:
                    bool beforeValue2 = m_TaxCalcModeSettingInfo.IsManualSetting_Cr;
                    this.LabeledComboBoxCrTaxCalcMode.SelectedValue = taxCalcMode;
                    m_TaxCalcModeSettingInfo.IsManualSetting_Cr = beforeValue2;
                    break;

                default:
                    throw new TormetoArgumentException("想定していない貸借区分が渡されました。");
            }
            // ユーザ操作ではないときは再計算を行う
            if (isNeedCalc)
            {
                // When `isNeedCalc` is false, only the combo changes here; the entity's mode and
                // tax amount are left as they were.
                ChangeTaxCalcMode(drCr, taxCalcMode);
            }
        }

        /// <summary>
        /// 消費税自動計算方法を変更時の消費税額再計算処理とセルの制御を行う
        /// </summary>
        /// <param name="drCr"></param>
        /// <param name="TaxCalcMode"></param>
        private void ChangeTaxCalcMode(DrCrMode drCr, TaxCalcMode TaxCalcMode)
        {
            // Storing the mode first lets `ControlCellsEnabled` and `CalcTax` see the new value
            // through `GetTaxCalcMode`; a `NotSet` mode throws here before any cell or amount is
            // touched.
            SetTaxCalcMode(drCr, TaxCalcMode);

            // 消費税入力欄の制御を行う
            ControlCellsEnabled();

            // 消費税額を再計算する
            CalcTax(drCr);

            // 該当消費税額にフォーカスが存在するかどうか
            TormetoCell cell = Table.BodyColumns.GetCell(Table.InputName);
            // If the current input column has no body cell, there is no focus to move and the
            // method stops after the recalculation.
            if (cell == null)
            {
                return;
            }

            // フォーカスが認められないのに、消費税にある場合は１つ戻る
            if (Table.InputName == "DrTaxMoney" && cell.Enabled == false)
            {
                // 前移動
                Table.PreviousInputCell(Table.InputName);
                // Returning here skips the credit check, which could not match anyway while the
                // input name is the debit tax column.
                return;
            }

            // フォーカスが認められないのに、消費税にある場合は１つ戻る
            if (Table.InputName == "CrTaxMoney" && cell.Enabled == false)
            {
                // 前移動
                Table.PreviousInputCell(Table.InputName);
            }
        }

        #endregion

        #region 補助取引科目振替

        /// <summary>
        /// 部門をクリアする
        /// </summary>
        private void ClearBuAll()
        {
            // Each side is cleared only when its id is positive. An id of zero leaves the row-0
            // code and text cells untouched, so repeated calls do no extra work.
            if (m_BEInputAllocation.DrBuId > 0)
            {
                m_BEInputAllocation.DrBuId = 0;
                Table.SetCellValue(0, "DrBuCode", string.Empty);
                Table.SetCellValue(0, "DrBuText", string.Empty);
            }
            if (m_BEInputAllocation.CrBuId > 0)
            {
                m_BEInputAllocation.CrBuId = 0;
                Table.SetCellValue(0, "CrBuCode", string.Empty);
                Table.SetCellValue(0, "CrBuText", string.Empty);
            }
        }

        #endregion
        #region 振替伝票条件画面
        /// <summary>
        /// タブページを初期化する。
        /// </summary>
        private void InitializeTabPage()
        {
            // Collects the pages to show in display order; the same list is kept in
            // `m_TabPageList` at the end.
            List<TabPage> tabPageVisible = new List<TabPage>();

            // Pages are addressed by index 0 to 2, so the tab control must hold at least three
            // pages. Program classes other than the three tested here get only the search page.
            if (m_InputProgramClass == InputProgramClass.SimpleAllocation || 
                m_InputProgramClass == InputProgramClass.InputTranAllocation)
            {
                tabPageVisible.Add(this.TabControl.TabPages[0]);
                this.TabControl.TabPages[0].Tag = AllocationConditionTabPageName.AllocationCondition;
            }
            else if (m_InputProgramClass == InputProgramClass.BatchAllocation)
            {
                tabPageVisible.Add(this.TabControl.TabPages[1]);
                this.TabControl.TabPages[1].Tag = AllocationConditionTabPageName.AllocationSourseCalc;
            }

            // The search page is added for every program class, always last.
            tabPageVisible.Add(this.TabControl.TabPages[2]);
            this.TabControl.TabPages[2].Tag = AllocationConditionTabPageName.Search;
            

            // `TabPageVisible` receives the list, and `m_TabPageList` keeps the same list
            // reference.
            this.TabControl.TabPageVisible(tabPageVisible);

            m_TabPageList = tabPageVisible;
        }


        /// <summary>
        /// 振替伝票条件形面を初期化する
        /// </summary>
        private void InitializeAllocationCondition()
        {
            // Table and reference dialogs are set up first. Both manual flags are then cleared,
            // and since `SetComboBoxTaxCalcMode` restores them around its assignments, they are
            // still false when this method returns.
            InitializeTable();
            InitializeRefDialogAll();
            m_TaxCalcModeSettingInfo.IsManualSetting_Dr = false;
            m_TaxCalcModeSettingInfo.IsManualSetting_Cr = false;

            // In the simple allocation program, the label and in-tran context menu items and their
            // separators are both disabled and hidden.
            if (m_InputProgramClass == InputProgramClass.SimpleAllocation)
            {
                ContextMenuItemLabel.Enabled = false;
                ContextMenuItemLabel.Visible = false;
                ContextMenuItemInTran.Enabled = false;
                ContextMenuItemInTran.Visible = false;

                ContextMenuSeparatorLabel.Enabled = false;
                ContextMenuSeparatorLabel.Visible = false;
                ContextMenuSeparatorInTran.Enabled = false;
                ContextMenuSeparatorInTran.Visible = false;
            }

            #region 条件データの作成(CodeSetMgr, CodeSetAllocationBasis, RangeDateSetting, JournalClassSetting, ComboBoxMgr)
            // A fresh `ConditionData` is created each time, so the `AddRange` calls below start
            // from empty lists and repeated initialisation does not stack duplicate entries.
            m_AllocationCondition.ConditionData = new ConditionData();
            m_AllocationCondition.ConditionData.Comp = this.m_Controller.Comp;
            // Only masters whose `MgrLockType` is `None` are offered.
            m_AllocationCondition.ConditionData.MgrList.AddRange(this.m_Controller.MgrList.FindAll(mgr => mgr.MgrLockType == MasterLockType.None));
            m_AllocationCondition.ConditionData.MonthRangeList.AddRange(this.m_Controller.XComp.MonthRanges);
            // Under the `Budget` basis, the range comes from the company's start and end dates and
            // the journal classes span `Zan` to `Close3`, whatever period is stored on the entity.
            // Any other basis uses the stored values.
            m_AllocationCondition.CalcDateFrom = this.m_BEInputAllocation.AllocationBasis == AllocationBasis.Budget ? this.m_Controller.Comp.StartDate : this.m_BEInputAllocation.CalcPeriodFrom;
            m_AllocationCondition.CalcDateTo = this.m_BEInputAllocation.AllocationBasis == AllocationBasis.Budget ? this.m_Controller.Comp.EndDate : this.m_BEInputAllocation.CalcPeriodTo;
            m_AllocationCondition.JournalClassFrom = this.m_BEInputAllocation.AllocationBasis == AllocationBasis.Budget ? JournalClass.Zan : this.m_BEInputAllocation.JournalClassCalcFrom;
            m_AllocationCondition.JournalClassTo = this.m_BEInputAllocation.AllocationBasis == AllocationBasis.Budget ? JournalClass.Close3 : this.m_BEInputAllocation.JournalClassCalcTo;
            // A basis is offered only if its mgr, bu and kmk lock types are all `None`.
            m_AllocationCondition.ConditionData.AllocationBasisList.AddRange(
                this.m_Controller.AllocationBasisList.FindAll
                (
                    basis => basis.MgrLockType == MasterLockType.None
                    &&
                    basis.BuLockType == MasterLockType.None
                    &&
                    basis.KmkLockType == MasterLockType.None));
            // A stored `MgrId` of 0 falls back to the logged-on user's `InitMgrId`, and `IsGroup`
            // is always false.
            m_AllocationCondition.MgrCondition = new MgrCondition()
            {
                MgrId = this.m_BEInputAllocation.MgrId != 0 ? this.m_BEInputAllocation.MgrId : this.m_Controller.LogOnUser.InitMgrId,
                IsGroup = false
            };
            m_AllocationCondition.AllocationBasis = m_BEInputAllocation.AllocationBasisId;

            // 管理
            this.CodeSetMgr.MessageCaption = m_ProgramName;
            this.CodeSetMgr.ProgramName = m_ProgramName;
            this.CodeSetMgr.ClientProcess = this.m_Controller.ClientInfo;
            this.CodeSetMgr.BindingEntity = m_AllocationCondition;
            // After the entity is bound into the control, the entity's `MgrId` is overwritten with
            // what `GetMgrIdByCodeSet` returns, so the value resolved through the code set
            // replaces the stored one.
            this.CodeSetMgr.BindData(DataBindingDirection.EntityToControl);
            this.m_BEInputAllocation.MgrId = this.GetMgrIdByCodeSet();

            // 消費税額の自動計算方法
            SetComboBoxTaxCalcMode(this.m_BEInputAllocation.DrTaxCalcMode, DrCrMode.Dr);
            // Both combos are filled from the modes already stored on the entity; each call keeps
            // the manual flags that were just reset to false.
            SetComboBoxTaxCalcMode(this.m_BEInputAllocation.CrTaxCalcMode, DrCrMode.Cr);

            // 貸借区分
            this.MultiRadioButtonDrCr.ItemList.Clear();
            // Only the first item gets `TextLength` 15; the second keeps the control's default.
            this.MultiRadioButtonDrCr.ItemList.Add(new TormetoMultiRadioButton.Item()
                                                 {
                                                      Text = TermTool.GetEnumFieldText(DrCrMode.Dr)
                                                    , Tag = DrCrMode.Dr
                                                    , TextLength = 15
                                                 }
                                                );
            this.MultiRadioButtonDrCr.ItemList.Add(new TormetoMultiRadioButton.Item()
                                                 {
                                                      Text = TermTool.GetEnumFieldText(DrCrMode.Cr)
                                                    , Tag = DrCrMode.Cr
                                                 }
                                                );
            // A stored `None` side is shown as debit, but the entity itself is not changed here.
            this.MultiRadioButtonDrCr.SelectedValue = this.m_BEInputAllocation.DrCrMode != DrCrMode.None ? this.m_BEInputAllocation.DrCrMode : DrCrMode.Dr;

            // 配分基準
            this.CodeSetAllocationBasis.MessageCaption = m_ProgramName;
            this.CodeSetAllocationBasis.ProgramName = m_ProgramName;
            this.CodeSetAllocationBasis.ClientProcess = this.m_Controller.ClientInfo;
            this.CodeSetAllocationBasis.BindingEntity = m_AllocationCondition;
            // Binds the same `m_AllocationCondition` instance, so this control and `CodeSetMgr`
            // read from and write to one shared condition object.
            this.CodeSetAllocationBasis.BindData(DataBindingDirection.EntityToControl);

            // 集計結果
            InitializeResultKmk();

            // 実績基準
            this.MultiRadioButtonAllocationBasis.ItemList.Clear();
            // `Budget` is listed first; the second item carries the `Kmk` tag.
            this.MultiRadioButtonAllocationBasis.ItemList.Add(new TormetoMultiRadioButton.Item()
                                                            {
                                                                 Text = TermTool.GetEnumFieldText(AllocationBasis.Budget)
                                                               , Tag = AllocationBasis.Budget
                                                               , TextLength = 15
                                                            }
                                                            );
            this.MultiRadioButtonAllocationBasis.ItemList.Add(new TormetoMultiRadioButton.Item()
                                                            {
                                                                 Text = "実績基準"
                                                               , Tag = AllocationBasis.Kmk
                                                            }
                                                            );
            // This lookup searches the controller's full basis list, not the lock-filtered copy in
            // `ConditionData`. If the stored basis id is not there, the choice is fixed to
            // `Budget` and the control is disabled.
            if (this.m_Controller.AllocationBasisList.Find(target => target.Id == m_BEInputAllocation.AllocationBasisId) == null)
            {
                this.MultiRadioButtonAllocationBasis.SelectedValue = AllocationBasis.Budget;
                this.MultiRadioButtonAllocationBasis.Enabled = false;
            }
            else
            {
                // Any stored basis other than `Budget` is shown as `Kmk`.
                this.MultiRadioButtonAllocationBasis.SelectedValue = this.m_BEInputAllocation.AllocationBasis != AllocationBasis.Budget ? AllocationBasis.Kmk : AllocationBasis.Budget;
                this.MultiRadioButtonAllocationBasis.Enabled = true;
            }

            // This runs after the radio button selection and after `InitializeResultKmk` read
            // `AllocationBasis`. Neither of them reflects the value assigned here.
            if (IsManual)
            {
                m_BEInputAllocation.AllocationBasis =
                    ClCommon.ClTool.GetInitialAllocationBasisForResult(m_BEInputAllocation.CalcKmkId, m_BEInputAllocation.CalculationCode);
            }

            // The date and journal-class controls bind the condition whose values were already
            // adjusted for the `Budget` basis above.
            this.RangeDateSetting.BindingEntity = m_AllocationCondition;
            this.RangeDateSetting.BindData(DataBindingDirection.EntityToControl);
            this.JournalClassSetting.BindingEntity = m_AllocationCondition;
            this.JournalClassSetting.BindData(DataBindingDirection.EntityToControl);
            // `IntDateFrom` and `IntDateTo` are set after binding from the same condition dates,
            // so they match the range the control was bound to.
            this.JournalClassSetting.IntDateFrom = m_AllocationCondition.CalcDateFrom;
            this.JournalClassSetting.IntDateTo = m_AllocationCondition.CalcDateTo;

            // 部門事業分計
            if (this.m_Controller.Comp.BuManageMode != BuManageMode.NotManage)
            {
                // The split-mode choice appears only when `BuManageMode` is not `NotManage`;
                // otherwise it is disabled and hidden, and the stored value is not shown.
                this.MultiRadioButtonAllocationSplitMode.ItemList.Clear();
                this.MultiRadioButtonAllocationSplitMode.ItemList.Add(new TormetoMultiRadioButton.Item()
                                                                      {
                                                                           Text = string.Format("{0}単位", TermTool.会計)
                                                                         , Tag = AllocationSplitMode.Mgr
                                                                         , TextLength = 15
                                                                      }
                                                                   );
                this.MultiRadioButtonAllocationSplitMode.ItemList.Add(new TormetoMultiRadioButton.Item()
                                                                       {
                                                                            Text = string.Format("{0}単位", TermTool.事業_区分抜き)
                                                                          , Tag = AllocationSplitMode.Bu
                                                                       }
                                                                   );
                this.MultiRadioButtonAllocationSplitMode.SelectedValue = this.m_BEInputAllocation.AllocationSplitMode;
            }
            else
            {
                this.MultiRadioButtonAllocationSplitMode.Enabled = false;
                this.MultiRadioButtonAllocationSplitMode.Visible = false;
            }

            // 仮科目
            if (this.m_InputProgramClass == InputProgramClass.InputTranAllocation && this.m_Controller.Comp.BuManageMode != BuManageMode.NotManage)
            {
                // Shown only for the input-tran allocation program with `BuManageMode` other than
                // `NotManage`; every other case disables and hides it.
                this.MultiRadioButtonAllocationTempKmkUseMode.Text = string.Format("{0}間の仮科目(&W)", TermTool.事業_区分抜き);
                this.MultiRadioButtonAllocationTempKmkUseMode.ItemList.Clear();
                this.MultiRadioButtonAllocationTempKmkUseMode.ItemList.Add(new TormetoMultiRadioButton.Item()
                                                                           {
                                                                                Text = "使用する"
                                                                              , Tag = AllocationTempKmkUseMode.Use
                                                                              , TextLength = 15
                                                                           }
                                                                        );
                this.MultiRadioButtonAllocationTempKmkUseMode.ItemList.Add(new TormetoMultiRadioButton.Item()
                                                                            {
                                                                                 Text = "使用しない"
                                                                               , Tag = AllocationTempKmkUseMode.NotUse
                                                                            }
                                                                        );
                this.MultiRadioButtonAllocationTempKmkUseMode.SelectedValue = this.m_BEInputAllocation.AllocationTempKmkUseMode;
            }
            else
            {
                this.MultiRadioButtonAllocationTempKmkUseMode.Enabled = false;
                this.MultiRadioButtonAllocationTempKmkUseMode.Visible = false;
            }
            // Reached on every path through the initialisation, so the OK button always ends up
            // enabled.
            this.ButtonOK.Enabled = true;
            #endregion
        }

        /// <summary>
        /// 消費税額の自動計算方法 コンボボックスにデータを設定する
        /// </summary>
        /// <param name="taxCalcMode"></param>
        /// <param name="drCrMode"></param>
        private void SetComboBoxTaxCalcMode(TaxCalcMode taxCalcMode, DrCrMode drCrMode)
        {
            // 消費税額の自動計算方法
            List<TaxCalcModeDataSource> taxCalcDataSource = new List<TaxCalcModeDataSource>();
            // Only `None`, `In` and `Out` are listed. A stored `NotSet` has no matching item to
            // select.
            taxCalcDataSource.Add(new TaxCalcModeDataSource(TaxCalcMode.None));
            taxCalcDataSource.Add(new TaxCalcModeDataSource(TaxCalcMode.In));
            taxCalcDataSource.Add(new TaxCalcModeDataSource(TaxCalcMode.Out));

            // In both branches, `DataSource` is assigned before `SelectedValue` so the value can
            // be matched against the new items, and the manual flag is restored afterwards.
            switch (drCrMode)
            {
                case DrCrMode.Cr:
                    bool beforeValue2 = m_TaxCalcModeSettingInfo.IsManualSetting_Cr;
                    this.LabeledComboBoxCrTaxCalcMode.DataSource = taxCalcDataSource;
                    this.LabeledComboBoxCrTaxCalcMode.SelectedValue = taxCalcMode;
                    m_TaxCalcModeSettingInfo.IsManualSetting_Cr = beforeValue2;
                    break;

                case DrCrMode.Dr:
                    bool beforeValue1 = m_TaxCalcModeSettingInfo.IsManualSetting_Dr;
                    this.LabeledComboBoxDrTaxCalcMode.DataSource = taxCalcDataSource;
                    this.LabeledComboBoxDrTaxCalcMode.SelectedValue = taxCalcMode;
                    m_TaxCalcModeSettingInfo.IsManualSetting_Dr = beforeValue1;
                    break;

                default:
                    throw new TormetoArgumentException("想定していない貸借区分が渡されました。");
            }
        }

        /// <summary>
        /// 集計結果参照を初期化する
        /// </summary>
        private void InitializeResultKmk()
        {
            // The reference dialog gets the entity's basis as it stands when this runs.
            this.m_RefDialogResult.SelectedAllocationBasis = this.m_BEInputAllocation.AllocationBasis;

            BETrialBalanceItem trialBalanceBase = new BETrialBalanceItem();
            // A non-empty `CalculationCode` takes precedence. Otherwise the base is looked up from
            // the kmk, hojo and sho ids, and the name text comes from a different helper for each
            // case.
            if (!string.IsNullOrEmpty(this.m_BEInputAllocation.CalculationCode))
            {
                trialBalanceBase = AllocationMasters.GetTrialBalanceBase(this.m_BEInputAllocation.CalculationCode);
                this.AllocationResultSetting.NameText = AllocationMasters.GetResultCalculationItemName(trialBalanceBase);
            }
            else
            {
                trialBalanceBase = AllocationMasters.GetTrialBalanceBase(this.m_BEInputAllocation.CalcKmkId, this.m_BEInputAllocation.CalcHojoId, this.m_BEInputAllocation.CalcShoId);
                this.AllocationResultSetting.NameText = AllocationMasters.GetResultKmkItemName(trialBalanceBase);
            }

            // The reference dialog receives whichever base the chosen branch produced.
            this.m_RefDialogResult.SelectedTrialBalanceBase = trialBalanceBase;
        }
        #endregion
    }
}
