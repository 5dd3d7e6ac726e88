/*
 * Moves keyboard focus across the single-row allocation input grid and applies choices made in the
 * lookup dialogs for Bu, Rem and journal templates. Each dialog-closed handler writes the chosen
 * master into the row through the SetMaster* methods, then asks GetNextFocusCellName for the next
 * cell. When that name is empty, the handler refreshes cell enablement and lets the table's own
 * NextInputCell decide. The GetNextCellName_* helpers build the route from the Kmk/Hojo/Sho
 * masters in AllocationMasters and from the RefAndInputSetting flags. ControlCellsEnabled
 * recomputes every cell's Enabled flag from m_BEInputAllocation, and SetCellFocus calls it first
 * so that focus decisions always see the current flags.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using TORMETO.Acc.BusinessEntity;
using TORMETO.BaseFramework;
using TORMETO.Acc.ClTools;
using TORMETO.Acc.UIParts.Dialogs;
using TORMETO.UITools;
using TORMETO.Controls;
using System.Windows.Forms;

namespace TORMETO.Acc.Client.Journal.Common
{
    /// <summary>
    /// 複数行伝票の、行単位のチェック条件の入力フォームの基底クラス。
    /// </summary>
    /// <typeparam name="T">伝票の内容を格納するクラスの型。</typeparam>
    public partial class AllocationConditionDialog<T> : TormetoDialog
        where T : class, ICloneable, new()
    {
        /// <summary>
        /// 参照画面の部門に対する処理。
        /// </summary>
        /// <param name="dialogResult"></param>
        private void RefDialogBuClosed(System.Windows.Forms.DialogResult dialogResult)
        {
            // The cell that was active when the lookup opened is read before anything moves focus.
            // The Dr or Cr side is derived from it, so the department is written to the side that
            // owns that cell.
            var focusedCellName = Table.InputName;
            var drCr = GetDrCrMode(focusedCellName);

            // On cancel or any other non-OK result, focus returns to the originating cell.
            // SetCellFocus falls back to the previous input cell if that cell is now disabled.
            if (dialogResult != System.Windows.Forms.DialogResult.OK)
            {
                SetCellFocus(focusedCellName);
                return;
            }

            // A null selection, or a target that is not a BEBu, ends the handler without setting
            // anything or moving focus.
            BEBuEx result = m_RefDialogBu.SelectedItem;
            if (result == null) return;

            BEBu bu = result.Target as BEBu;
            if (bu == null) return;

            // 部門選択の場合は、部門の変更のみを設定する
            if (focusedCellName == "DrBuCode" || focusedCellName == "CrBuCode")
            {
                // The department is written only when its Id differs from the side's current Bu
                // Id. Reselecting the same department leaves the row untouched but still advances
                // focus.
                if (bu.Id != GetBuId(drCr))
                {
                    SetMasterBu(drCr, bu, true, true);
                }
            }

            // After the Bu cell, GetNextFocusCellName returns RemCode or RemText for Dr and an
            // empty string for Cr. An empty string means the table's default forward move takes
            // over.
            var nextFocusedCell = GetNextFocusCellName(focusedCellName, true);
            if (string.IsNullOrEmpty(nextFocusedCell))
            {
                ControlCellsEnabled();
                Table.NextInputCell(focusedCellName);
                return;
            }
            SetCellFocus(nextFocusedCell);
        }

        /// <summary>
        /// 参照画面の摘要定型に対する処理。
        /// </summary>
        /// <param name="dialogResult"></param>
        private void RefDialogRemClosed(System.Windows.Forms.DialogResult dialogResult)
        {
            var focusedCellName = Table.InputName;
            if (dialogResult != System.Windows.Forms.DialogResult.OK)
            {
                SetCellFocus(focusedCellName);
                return;
            }

            // A null selection ends the handler with focus left wherever the lookup left it.
            BERem result = m_RefDialogRem.SelectedItem;
            if (result == null) return;

            // The summary is applied whichever cell opened the lookup.
            SetMasterRem(result);

            // When the lookup was opened from RemText, focus is not moved at all. From any other
            // cell, focus advances with the same empty-name fallback used by the other handlers.
            if (focusedCellName != "RemText")
            {
                var nextFocusedCell = GetNextFocusCellName(focusedCellName, true);
                if (string.IsNullOrEmpty(nextFocusedCell))
                {
                    ControlCellsEnabled();
                    Table.NextInputCell(focusedCellName);
                    return;
                }
                SetCellFocus(nextFocusedCell);
            }
        }

        /// <summary>
        /// 参照画面の仕訳定型に対する処理。
        /// </summary>
        /// <param name="dialogResult"></param>
        private void RefDialogAutoClosed(System.Windows.Forms.DialogResult dialogResult)
        {
            var focusedCellName = Table.InputName;
            if (dialogResult != System.Windows.Forms.DialogResult.OK)
            {
                SetCellFocus(focusedCellName);
                return;
            }

            // A null template ends the handler before any row values change.
            BEAuto result = m_RefDialogAuto.SelectedItem;
            if (result == null) return;

            // 複数行伝票での部門補助チェック条件違反回避対応
            SetDataList(result.DataList, IsAutoRefDialogEnabled);
            OnTax(DrCrMode.Dr, m_BEInputAllocation.DrTaxCalcMode, false);
            OnTax(DrCrMode.Cr, m_BEInputAllocation.CrTaxCalcMode, false);

            // Focus always lands on DrMoney after a template is chosen, whether or not SetDataList
            // copied anything.
            ControlCellsEnabled();
            SetCellFocus("DrMoney");
        }

        private void SetDataList(List<BEAutoEntry> dataList, Func<bool> enableRow)
        {
            // enableRow is checked first. A template with zero entries or with more than one entry
            // is ignored entirely. For example, a two-line template returns at the Count check and
            // leaves the row as it was.
            if (!enableRow()) return;
            if (dataList.Count > 1) { return; }
            if (!dataList.Any()) { return; }
            var list = dataList[0];

            //科目が変わった時に、自動で入る消費税区分の行のマニュアルフラグに未設定とする
            m_TaxCalcModeSettingInfo.IsManualSetting_Dr = false;
            // Both manual flags are cleared first. Each is set back to true below only when that
            // side's template entry carries a TaxCalcMode other than Unspecified.
            m_TaxCalcModeSettingInfo.IsManualSetting_Cr = false;

            /// マスターの枝番・内訳値も取得するが, 固定値としては扱わない
            /// 科目情報
            var drKmk = this.AllocationMasters.GetKmk(list.DrKmkId, false);
            // Both Kmk are set before any Hojo, Sho, Bu or tax class, so the dependent values are
            // applied on top of the new Kmk.
            SetMasterKmk(DrCrMode.Dr, drKmk, false);

            var crKmk = this.AllocationMasters.GetKmk(list.CrKmkId, false);
            SetMasterKmk(DrCrMode.Cr, crKmk, false);

            //親科目情報が正常に取得できているのであれば
            if (drKmk != null)
            {
                var drHojo = this.AllocationMasters.GetHojo(list.DrHojoId);
                SetMasterHojo(DrCrMode.Dr, drHojo, false);

                // Sho is looked up, through the same GetHojo lookup as Hojo, only when the Hojo
                // resolved. Otherwise drSho stays null and feeds the tax-class fallback below as
                // null.
                BEHojo drSho = null;
                if (drHojo != null)
                {
                    drSho = this.AllocationMasters.GetHojo(list.DrShoId);
                    SetMasterSho(DrCrMode.Dr, drSho);
                }

                // The Bu is applied only under IsBuManage. Its enabled argument comes from
                // GetBuEnabled, so it is false for the Genka input program.
                if (this.IsBuManage)
                {
                    var drBu = this.AllocationMasters.GetBu(list.DrBuId, false);
                    SetMasterBu(DrCrMode.Dr, drBu, false, GetBuEnabled(drKmk));
                }

                // The template's own tax class Id wins when it resolves. Otherwise the Dr tax
                // class of the most specific resolved master is used: Sho, else Hojo, else Kmk.
                // For example, with no template tax class and a Hojo but no Sho,
                // drHojo.DrTaxClassId is used.
                var drTaxClass = this.AllocationMasters.GetTaxClass(list.DrTaxClassId);
                if (drTaxClass == null && drKmk != null)
                {
                    if (drHojo != null)
                    {
                        if (drSho != null)
                        {
                            drTaxClass = this.AllocationMasters.GetTaxClass(drSho.DrTaxClassId);
                        }
                        else
                        {
                            drTaxClass = this.AllocationMasters.GetTaxClass(drHojo.DrTaxClassId);
                        }
                    }
                    else
                    {
                        drTaxClass = this.AllocationMasters.GetTaxClass(drKmk.DrTaxClassId);
                    }
                }
                SetMasterTaxClass(DrCrMode.Dr, drTaxClass);
            }

            // The template's calc mode is applied independently of whether the Kmk resolved. The
            // manual flag is raised only when OnTax is actually called for that side.
            if (list.DrTaxCalcMode != TaxCalcMode.Unspecified)
            {
                OnTax(DrCrMode.Dr, list.DrTaxCalcMode, true);

                m_TaxCalcModeSettingInfo.IsManualSetting_Dr = true;
            }

            //親科目情報が正常に取得できているのであれば
            if (crKmk != null)
            {
                // The Cr side mirrors the Dr side step for step, drawing its fallback from the
                // CrTaxClassId of the Sho, Hojo or Kmk.
                var crHojo = this.AllocationMasters.GetHojo(list.CrHojoId);
                SetMasterHojo(DrCrMode.Cr, crHojo, false);

                BEHojo crSho = null;
                if (crHojo != null)
                {

                    crSho = this.AllocationMasters.GetHojo(list.CrShoId);
                    SetMasterSho(DrCrMode.Cr, crSho);
                }

                if (this.IsBuManage)
                {
                    var crBu = this.AllocationMasters.GetBu(list.CrBuId, false);
                    SetMasterBu(DrCrMode.Cr, crBu, false, GetBuEnabled(crKmk));
                }


                var crTaxClass = this.AllocationMasters.GetTaxClass(list.CrTaxClassId);
                if (crTaxClass == null && crKmk != null)
                {
                    if (crHojo != null)
                    {
                        if (crSho != null)
                        {
                            crTaxClass = this.AllocationMasters.GetTaxClass(crSho.CrTaxClassId);
                        }
                        else
                        {
                            crTaxClass = this.AllocationMasters.GetTaxClass(crHojo.CrTaxClassId);
                        }
                    }
                    else
                    {
                        crTaxClass = this.AllocationMasters.GetTaxClass(crKmk.CrTaxClassId);
                    }
                }
                SetMasterTaxClass(DrCrMode.Cr, crTaxClass);
            }

            if (list.CrTaxCalcMode != TaxCalcMode.Unspecified)
            {
                OnTax(DrCrMode.Cr, list.CrTaxCalcMode, true);

                m_TaxCalcModeSettingInfo.IsManualSetting_Cr = true;
            }

            // Summary and amounts are set after all masters are in place.
            SetMasterRem(list.Summary);
            SetMoney(DrCrMode.Dr, list.DrMoney);
            SetMoney(DrCrMode.Cr, list.CrMoney);

            //仕訳定型の消費税合計金額再考対応 (内税額の再計算)
            CalcTax(DrCrMode.Dr);
            CalcTax(DrCrMode.Cr);
        }

        #region  私用メソッド

        /// <summary>
        /// 次にフォーカスを移動するセル名を取得する(参照画面でEnterキー押下時に使用します)。
        /// </summary>
        /// <param name="drCr"></param>
        /// <returns></returns>
        private string GetNextFocusCellNameForRefDialogEx(DrCrMode drCr)
        {
            // The order of checks is: missing Kmk returns the Kmk cell. An unresolved Hojo returns
            // the first enabled of the Hojo and Cyu cells. An unresolved Sho returns the Sho cell
            // when enabled. Otherwise the Dr side continues to tax/Bu/Rem and the Cr side to
            // tax/Bu/money.
            var drCrDefine = GetDrCrDefine(drCr);

            var kmk = this.AllocationMasters.GetKmk(GetKmkId(drCr), false);
            if (kmk == null)
            {
                return drCrDefine.BodyKmkCodeName;
            }
            else if (this.AllocationMasters.GetHojo(GetHojoId(drCr)) == null)
            {
                if (Table.BodyColumns.GetCell(drCrDefine.BodyHojoCodeName).Enabled == true) return drCrDefine.BodyHojoCodeName;
                if (Table.BodyColumns.GetCell(drCrDefine.BodyCyuCodeName).Enabled == true) return drCrDefine.BodyCyuCodeName;
            }
            // The Sho check also runs when the Hojo did not resolve but neither the Hojo nor the
            // Cyu cell was enabled.
            if (this.AllocationMasters.GetHojo(GetShoId(drCr)) == null)
            {
                if (Table.BodyColumns.GetCell(drCrDefine.BodyShoCodeName).Enabled == true) return drCrDefine.BodyShoCodeName;
            }

            if (drCr == DrCrMode.Dr)
            {
                return GetNextCellName_TaxAndBuAndRem(drCr, kmk);
            }
            else
            {
                return GetNextCellName_TaxAndBuAndMoney(drCr, kmk);
            }
        }

        /// <summary>
        /// 次にフォーカスを移動するセル名を取得する。
        /// </summary>
        /// <param name="focusedCellName">フォーカスされているセル名。</param>
        /// <param name="direction">方向(true=tab,false=shift tab)。</param>
        /// <returns></returns>
        private string GetNextFocusCellName(string focusedCellName, bool direction)
        {

            // Starts as empty. Any focused cell not matched below returns empty, for example
            // RemCode or CrMoney going forward, or DrKmkCode going backward.
            var nextFocusedCell = string.Empty;
            var drCr = GetDrCrMode(focusedCellName);

            //科目情報取得
            var kmkDr = this.AllocationMasters.GetKmk(m_BEInputAllocation.DrKmkId, true);
            var kmkCr = this.AllocationMasters.GetKmk(m_BEInputAllocation.CrKmkId, true);

            //税区分入力制御フラグは取得に長時間要するので、制御フラグが必要な個所は受け渡しを行うように変更
            var taxClassDrEnabled = JournalCommonTools.GetTaxClassEnabled(kmkDr);
            var taxClassCrEnabled = JournalCommonTools.GetTaxClassEnabled(kmkCr);
            var buDrEnabled = GetBuEnabled(kmkDr);
            var buCrEnabled = GetBuEnabled(kmkCr);

            // 複数行伝票での部門補助チェック条件違反回避対応
            if (direction)
            {
                // Going forward, the row runs DrMoney, then the Dr Kmk group, then Rem, then the
                // Cr Kmk group, ending at CrMoney. The branches below encode each step of that
                // order.
                if (focusedCellName == "DrKmkCode" || focusedCellName == "CrKmkCode")//科目にいる時
                {
                    nextFocusedCell = GetNextCellName_Kmk(drCr);
                }
                else if (focusedCellName == "DrHojoCode" || focusedCellName == "DrCyuCode" ||
                        focusedCellName == "CrHojoCode" || focusedCellName == "CrCyuCode")//補助と中分類時
                {
                    nextFocusedCell = GetNextCellName_Hojo(drCr);
                }
                else if (focusedCellName == "DrShoCode")//小分類時
                {
                    // After a Sho cell, the Dr side continues into tax/Bu/Rem using the Dr Kmk.
                    // The Cr side continues into tax/Bu/money using the Cr Kmk.
                    nextFocusedCell = GetNextCellName_TaxAndBuAndRem(drCr, kmkDr);
                }
                else if (focusedCellName == "CrShoCode")
                {
                    nextFocusedCell = GetNextCellName_TaxAndBuAndMoney(drCr, kmkCr);
                }
                // 借あるいは貸の税区分にいる時………
                else if (focusedCellName == "DrTaxClassCode")
                {
                    // From the Dr tax class, focus goes to the Bu cell when Bu is enabled for the
                    // Dr Kmk. Otherwise it goes to the Rem cell chosen by IsInputRemByCode.
                    if (buDrEnabled) nextFocusedCell = "DrBuCode";
                    else if (m_Controller.RefAndInputSetting.IsInputRemByCode) nextFocusedCell = "RemCode";
                    else nextFocusedCell = "RemText";
                }
                else if (focusedCellName == "CrTaxClassCode")
                {
                    // From the Cr tax class, focus goes to CrBuCode when enabled, else straight to
                    // CrMoney.
                    if (buCrEnabled) nextFocusedCell = "CrBuCode";
                    else nextFocusedCell = "CrMoney";
                }
                else if (focusedCellName == "DrBuCode")
                {
                    if (m_Controller.RefAndInputSetting.IsInputRemByCode) nextFocusedCell = "RemCode";
                    else nextFocusedCell = "RemText";
                }
                else if (focusedCellName == "DrMoney")
                {
                    nextFocusedCell = "DrKmkCode";
                }
                else if (focusedCellName == "RemText")
                {
                    // Forward from RemText crosses to the Cr side. Forward from RemCode is
                    // unmatched and returns empty.
                    nextFocusedCell = "CrKmkCode";
                }
            }
            else
            {
                if (focusedCellName == "CrKmkCode")
                {
                    // Backward from the first Cr cell returns to whichever Rem cell is in use.
                    if (m_Controller.RefAndInputSetting.IsInputRemByCode) nextFocusedCell = "RemCode";
                    else nextFocusedCell = "RemText";
                }
                // 借あるいは貸の補助へいる時(補助の後戻りはなし)…
                else if (focusedCellName == "DrHojoCode" || focusedCellName == "DrCyuCode" ||
                        focusedCellName == "CrHojoCode" || focusedCellName == "CrCyuCode")
                {     
                    // Backward from a Hojo or Cyu cell always goes to that side's Kmk cell.
                    var drCrDefine = GetDrCrDefine(drCr);
                    nextFocusedCell = drCrDefine.BodyKmkCodeName;
                }
                // 借あるいは貸の小分類へいる時(小分類の後戻りはなし)…
                else if (focusedCellName == "DrShoCode" || focusedCellName == "CrShoCode")
                {
                    // Backward from either Sho cell goes to that side's Cyu cell.
                    var drCrDefine = GetDrCrDefine(drCr);
                    nextFocusedCell = drCrDefine.BodyCyuCodeName;
                }
                // 借あるいは貸の税区分にいる時(科目の後戻りはなし)…
                else if (focusedCellName == "DrTaxClassCode" || focusedCellName == "CrTaxClassCode")
                {
                    // Backward from a tax class cell, focus goes to the deepest classification
                    // cell the current Kmk and Hojo call for.
                    nextFocusedCell = GetNextCellName_Reverse(drCr);
                }
                // 借あるいは貸の部門にいる時………
                else if (focusedCellName == "DrBuCode" || focusedCellName == "CrBuCode")
                {
                    var drCrDefine = GetDrCrDefine(drCr);
                    // The tax class cell is the target only when it is enabled for that side and
                    // either skipping is off or OnlyForwardSkipTaxClass is set. With
                    // OnlyForwardSkipTaxClass, a skipped tax class is still reachable going
                    // backward; otherwise the Reverse route is used.
                    if ((drCr == DrCrMode.Dr) ? taxClassDrEnabled : taxClassCrEnabled)
                    {
                        if (!m_Controller.RefAndInputSetting.IsSkipTaxClass || m_Controller.RefAndInputSetting.OnlyForwardSkipTaxClass)
                        {
                            nextFocusedCell = drCrDefine.BodyTaxClassCodeName;
                        }
                        else
                        {
                            nextFocusedCell = GetNextCellName_Reverse(drCr);
                        }
                    }
                    else
                    {
                        nextFocusedCell = GetNextCellName_Reverse(drCr);
                    }
                }
                // 摘要コード
                else if (focusedCellName == "RemCode")
                {
                    // From RemCode going backward, the order of preference is DrBuCode, then
                    // DrTaxClassCode under the same skip rule, then the Dr Reverse route.
                    if (buDrEnabled)
                    {
                        nextFocusedCell = "DrBuCode";
                    }
                    else if (taxClassDrEnabled)
                    {
                        if (!m_Controller.RefAndInputSetting.IsSkipTaxClass || m_Controller.RefAndInputSetting.OnlyForwardSkipTaxClass)
                        {
                            nextFocusedCell = "DrTaxClassCode";
                        }
                        else
                        {
                            nextFocusedCell = GetNextCellName_Reverse(DrCrMode.Dr);
                        }
                    }
                    else
                    {
                        nextFocusedCell = GetNextCellName_Reverse(DrCrMode.Dr);
                    }
                }
                // 摘要
                else if (focusedCellName == "RemText")
                {
                    // RemText goes backward only when Rem is entered as text. With code input on,
                    // this branch leaves the result empty.
                    if (!m_Controller.RefAndInputSetting.IsInputRemByCode)
                    {
                        if (buDrEnabled)
                        {
                            nextFocusedCell = "DrBuCode";
                        }
                        else if (taxClassDrEnabled)
                        {
                            if (!m_Controller.RefAndInputSetting.IsSkipTaxClass || m_Controller.RefAndInputSetting.OnlyForwardSkipTaxClass)
                            {
                                nextFocusedCell = "DrTaxClassCode";
                            }
                            else
                            {
                                nextFocusedCell = GetNextCellName_Reverse(DrCrMode.Dr);
                            }
                        }
                        else
                        {
                            nextFocusedCell = GetNextCellName_Reverse(DrCrMode.Dr);
                        }
                    }
                }
                // 貸金額にいる時………
                else if (focusedCellName == "CrMoney")
                {
                    // From CrMoney going backward, the order is CrBuCode, then CrTaxClassCode
                    // under the skip rule, then the Cr classification cells.
                    if (buCrEnabled)
                    {
                        nextFocusedCell = "CrBuCode";
                    }
                    else if (taxClassCrEnabled)
                    {
                        if (!m_Controller.RefAndInputSetting.IsSkipTaxClass || m_Controller.RefAndInputSetting.OnlyForwardSkipTaxClass)
                        {
                            nextFocusedCell = "CrTaxClassCode";
                        }
                        else
                        {
                            // This inline route follows the same order as GetNextCellName_Reverse
                            // for the Cr side: Sho when the Kmk has Cyu and the current Hojo has
                            // Sho, else Cyu, else Hojo, else Kmk.
                            if (kmkCr != null && kmkCr.CyuCount > 0)
                            {
                                var crHojo = this.AllocationMasters.GetHojo(GetHojoId(DrCrMode.Cr));
                                if (crHojo != null && crHojo.ShoCount > 0)
                                    nextFocusedCell = "CrShoCode";
                                else
                                    nextFocusedCell = "CrCyuCode";
                            }
                            else if (kmkCr != null && kmkCr.HojoCount > 0)
                            {
                                nextFocusedCell = "CrHojoCode";
                            }
                            else
                            {
                                nextFocusedCell = "CrKmkCode";
                            }
                        }
                    }
                    else
                    {
                        if (kmkCr != null && kmkCr.CyuCount > 0)
                        {
                            var crHojo = this.AllocationMasters.GetHojo(GetHojoId(DrCrMode.Cr));

                            if (crHojo != null && crHojo.ShoCount > 0)
                            {
                                nextFocusedCell = "CrShoCode";
                            }
                            else
                            {
                                nextFocusedCell = "CrCyuCode";
                            }
                        }
                        else if (kmkCr != null && kmkCr.HojoCount > 0)
                        {
                            nextFocusedCell = "CrHojoCode";
                        }
                        else
                        {
                            nextFocusedCell = "CrKmkCode";
                        }
                    }
                }
            }
            return nextFocusedCell;
        }

        /// <summary>
        /// 科目から「次へ」メソッドでフォーカス移動するセル名を取得する。
        /// </summary>
        /// <param name="drCr"></param>
        /// <returns></returns>
        private string GetNextCellName_Kmk(DrCrMode drCr)
        {
            // Forward from a Kmk cell, the Hojo or Cyu cell is visited only when the Kmk has more
            // than one of them. For example, HojoCount 1 skips the Hojo cell. With exactly one
            // Cyu, the Sho cell is visited only if the current Hojo has more than one Sho.
            var drCrDefine = GetDrCrDefine(drCr);

            var kmk = this.AllocationMasters.GetKmk(GetKmkId(drCr), false);
            if (kmk == null)
            {
                // With no Kmk, the Dr side under text Rem input goes to RemText. Every other case
                // returns empty, leaving the move to the table.
                if (drCr == DrCrMode.Dr && m_Controller.RefAndInputSetting.IsInputRemByCode == false)//摘要文に行く場合
                {
                    return "RemText";
                }
                else
                {
                    return string.Empty;
                }
            }
            // 補助科目数チェック
            else if (kmk.HojoCount > 1)
            {
                return drCrDefine.BodyHojoCodeName;
            }
            // 中分類科目数チェック
            else if (kmk.CyuCount > 1)
            {
                return drCrDefine.BodyCyuCodeName;
            }
            else if (kmk.CyuCount == 1)
            {
                var crHojo = this.AllocationMasters.GetHojo(GetHojoId(drCr));
                if (crHojo != null && crHojo.ShoCount > 1)
                {
                    return drCrDefine.BodyShoCodeName;
                }
            }

            if (drCr == DrCrMode.Dr)
            {
                return GetNextCellName_TaxAndBuAndRem(drCr, kmk);
            }
            else
            {
                return GetNextCellName_TaxAndBuAndMoney(drCr, kmk);
            }
        }

        /// <summary>
        /// 補助・中分類から「次へ」メソッドでフォーカス移動するセル名を取得する。
        /// </summary>
        /// <param name="drCr"></param>
        /// <returns></returns>
        private string GetNextCellName_Hojo(DrCrMode drCr)
        {
            var drCrDefine = GetDrCrDefine(drCr);
            var hojo = this.AllocationMasters.GetHojo(GetHojoId(drCr));

            // With no Hojo resolved, this follows the same rule as a missing Kmk: RemText for Dr
            // under text Rem input, otherwise empty.
            if (hojo == null)
            {
                if (drCr == DrCrMode.Dr && m_Controller.RefAndInputSetting.IsInputRemByCode == false)
                {  //摘要文に行く場合
                    return "RemText";
                }
                else
                {
                    return string.Empty;
                }
            }
            // 補助科目数チェック
            else if (hojo.HojoType == HojoType.Cyu && hojo.ShoCount > 1)
            {
                return drCrDefine.BodyShoCodeName;
            }

            var kmk = this.AllocationMasters.GetKmk(hojo.KmkId, false);
            if (drCr == DrCrMode.Dr)
            {
                return GetNextCellName_TaxAndBuAndRem(drCr, kmk);
            }
            else
            {
                return GetNextCellName_TaxAndBuAndMoney(drCr, kmk);
            }
        }

        /// <summary>
        /// 税区分、部門、摘要から「次へ」メソッドでフォーカス移動するセル名を取得する。
        /// </summary>
        /// <param name="kmk"></param>
        /// <returns></returns>
        private string GetNextCellName_TaxAndBuAndRem(DrCrMode drCr, BEKmk kmk)
        {
            // The priority is the tax class cell (when enabled for the Kmk and IsSkipTaxClass is
            // off), then the Bu cell, then RemCode or RemText. IsSkipTaxClass skips here
            // regardless of OnlyForwardSkipTaxClass, since this route is used only when moving
            // forward.
            string nextFocusedCell = string.Empty;
            IDrCrDefine drCrDefine = GetDrCrDefine(drCr);
            // 税区分入力チェック
            if (JournalCommonTools.GetTaxClassEnabled(kmk) && m_Controller.RefAndInputSetting.IsSkipTaxClass == false)
            {
                nextFocusedCell = drCrDefine.BodyTaxClassCodeName;
            }
            // 部門補助チェック
            else if (GetBuEnabled(kmk))
            {
                nextFocusedCell = drCrDefine.BodyBuCodeName;
            }
            // 摘要コード入力チェック
            else if (m_Controller.RefAndInputSetting.IsInputRemByCode)
            {
                nextFocusedCell = "RemCode";
            }
            else
            {
                nextFocusedCell = "RemText";
            }
            return nextFocusedCell;
        }

        /// <summary>
        /// 税区分、部門、金額から「次へ」メソッドでフォーカス移動するセル名を取得する。
        /// </summary>
        /// <param name="kmk"></param>
        /// <returns></returns>
        private string GetNextCellName_TaxAndBuAndMoney(DrCrMode drCr, BEKmk kmk)
        {
            // Same priority as GetNextCellName_TaxAndBuAndRem, but the route ends at the side's
            // money cell instead of a Rem cell.
            string nextFocusedCell = string.Empty;
            IDrCrDefine drCrDefine = GetDrCrDefine(drCr);
            // 税区分入力チェック
            if (JournalCommonTools.GetTaxClassEnabled(kmk) && m_Controller.RefAndInputSetting.IsSkipTaxClass == false)
            {
                nextFocusedCell = drCrDefine.BodyTaxClassCodeName;
            }
            // 部門補助チェック
            else if (GetBuEnabled(kmk))
            {
                nextFocusedCell = drCrDefine.BodyBuCodeName;
            }
            else
            {
                nextFocusedCell = drCrDefine.BodyMoneyName;
            }
            return nextFocusedCell;
        }

        /// <summary>
        /// 逆使いのフォーカス移動。
        /// </summary>
        /// <param name="drCr"></param>
        /// <returns></returns>
        private string GetNextCellName_Reverse(DrCrMode drCr)
        {
            string nextFocusedCell = string.Empty;
            // 科目情報取得
            IDrCrDefine drCrDefine = GetDrCrDefine(drCr);
            // The checks here use "> 0" counts, while the forward route through
            // GetNextCellName_Kmk uses "> 1". A Kmk with one Hojo is skipped going forward but is
            // a target going backward.
            var kmk = this.AllocationMasters.GetKmk(GetKmkId(drCr), false);

            // For example, with CyuCount 3 and a current Hojo whose ShoCount is 0, the result is
            // the Cyu cell. The same Kmk with a Hojo having 2 Sho gives the Sho cell.
            if (kmk != null && kmk.CyuCount > 0)
            {
                var hojo = this.AllocationMasters.GetHojo(GetHojoId(drCr));
                if (hojo != null && hojo.ShoCount > 0)
                {
                    nextFocusedCell = drCrDefine.BodyShoCodeName;
                }
                else
                {
                    nextFocusedCell = drCrDefine.BodyCyuCodeName;
                }
            }
            else if (kmk != null && kmk.HojoCount > 0)
            {
                nextFocusedCell = drCrDefine.BodyHojoCodeName;
            }
            else
            {
                nextFocusedCell = drCrDefine.BodyKmkCodeName;
            }
            return nextFocusedCell;
        }

        /// <summary>
        /// フォーカスのある次のセルに移動する(他からのコールアップより逐次実行される)。
        /// </summary>
        /// <param name="cellName"></param>	        
        /// <remarks>次へメソッドエラー回避対応 </remarks>
        private void MoveFocusNextCell(string cellName)
        {
            // Uses the same fallback as the dialog-closed handlers: an empty name refreshes
            // enablement and hands the move to Table.NextInputCell.
            var nextFocusedCell = GetNextFocusCellName(cellName, true);
            if (string.IsNullOrEmpty(nextFocusedCell))
            {
                ControlCellsEnabled();
                Table.NextInputCell(cellName);
                return;
            }
            SetCellFocus(nextFocusedCell);
        }

        /// <summary>
        /// フォーカスを制御する。
        /// </summary>
        /// <param name="cellName"></param>	        
        /// <remarks>次へメソッドエラー回避対応 </remarks>
        private void SetCellFocus(string cellName)
        {
            // Enablement is recomputed first so the check below sees flags matching the current
            // row values.
            ControlCellsEnabled();
            TormetoCell cell = Table.BodyColumns.GetCell(cellName);
            // A missing or disabled target sends focus back one input cell from that name instead
            // of landing on an unusable cell.
            if (cell == null || cell.Enabled == false)
            {
                // 対象項目が使用不可の場合、一つ前の項目にフォーカスを移す。
                Table.PreviousInputCell(cellName);
                return;
            }
            // Row index 0 is always used, since the body holds a single input row.
            Table.SetCellFocus(0, cellName);
        }

        /// <summary>
        /// 制御するセルの制御を行う。
        /// </summary>
        private void ControlCellsEnabled()
        {
            //常に利用するセルについては変更可能として設定しておく
            Table.BodyColumns.GetCell("DrKmkCode").Enabled = true;
            Table.BodyColumns.GetCell("DrMoney").Enabled = true;
            Table.BodyColumns.GetCell("RemCode").Enabled = true;
            Table.BodyColumns.GetCell("RemText").Enabled = true;
            Table.BodyColumns.GetCell("CrKmkCode").Enabled = true;
            Table.BodyColumns.GetCell("CrMoney").Enabled = true;
            Table.BodyColumns.GetCell("DrTaxMoney").Enabled = true; // 使用しているので変更可能に戻す
            Table.BodyColumns.GetCell("CrTaxMoney").Enabled = true; // 使用しているので変更可能に戻す

            // An Id of 0 means no Dr Kmk, and every dependent Dr cell is disabled. A non-zero Id
            // whose master does not resolve leaves the Hojo, Cyu, tax class and Bu flags as they
            // were, and DrTaxMoney stays enabled from above.
            if (m_BEInputAllocation.DrKmkId != default(int))
            {
                //借科目
                var drKmk = this.AllocationMasters.GetKmk(m_BEInputAllocation.DrKmkId, true);
                if (drKmk != null)
                {
                    //補助科目
                    Table.BodyColumns.GetCell("DrHojoCode").Enabled = JournalCommonTools.GetHojoEnabled(drKmk);
                    //中分類科目
                    Table.BodyColumns.GetCell("DrCyuCode").Enabled = JournalCommonTools.GetCyuEnabled(drKmk);
                    //税区分
                    Table.BodyColumns.GetCell("DrTaxClassCode").Enabled = JournalCommonTools.GetTaxClassEnabled(drKmk);
                    //部門
                    if (IsBuManage)
                    {
                        Table.BodyColumns.GetCell("DrBuCode").Enabled = GetBuEnabled(drKmk);
                    }

                    //貸借科目とも消費税課税科目の場合の消費税合計金額セルの表示制御
                    var isConsumptionTaxKmk = JournalCommonTools.IsConsumptionTaxKmk(drKmk);
                    // For a consumption-tax Kmk the tax money cell is always off. Otherwise
                    // IsTaxMoneyCellEnabled decides from calc mode, tax class rate and amount.
                    if (isConsumptionTaxKmk)
                    {
                        //消費税科目（課税であるか否かは問わず）は消費税額セル非表示
                        Table.BodyColumns.GetCell("DrTaxMoney").Enabled = false;
                    }
                    else
                    {
                        //※消費税科目でない場合…セル有効判定
                        Table.BodyColumns.GetCell("DrTaxMoney").Enabled = IsTaxMoneyCellEnabled(DrCrMode.Dr);
                    }
                }
            }
            else
            {
                //科目が未設定の場合は入力不可
                Table.BodyColumns.GetCell("DrHojoCode").Enabled = false;
                Table.BodyColumns.GetCell("DrCyuCode").Enabled = false;
                // DrShoCode is disabled here too, but the Hojo check at the end of the method sets
                // it again in every case.
                Table.BodyColumns.GetCell("DrShoCode").Enabled = false;
                Table.BodyColumns.GetCell("DrTaxClassCode").Enabled = false;
                if (IsBuManage)
                {
                    Table.BodyColumns.GetCell("DrBuCode").Enabled = false;
                }
                Table.BodyColumns.GetCell("DrTaxMoney").Enabled = false;
            }
            //貸科目
            if (m_BEInputAllocation.CrKmkId != default(int))
            {
                // The Cr side follows the same rules as the Dr side. CrShoCode is not touched in
                // this block and is decided only by the Hojo check below.
                var crKmk = this.AllocationMasters.GetKmk(m_BEInputAllocation.CrKmkId, true);
                if (crKmk != null)
                {
                    Table.BodyColumns.GetCell("CrHojoCode").Enabled = JournalCommonTools.GetHojoEnabled(crKmk);
                    Table.BodyColumns.GetCell("CrCyuCode").Enabled = JournalCommonTools.GetCyuEnabled(crKmk);
                    Table.BodyColumns.GetCell("CrTaxClassCode").Enabled = JournalCommonTools.GetTaxClassEnabled(crKmk);
                    if (IsBuManage)
                    {
                        Table.BodyColumns.GetCell("CrBuCode").Enabled = GetBuEnabled(crKmk);
                    }

                    //貸借科目とも消費税課税科目の場合の消費税合計金額セルの表示制御
                    var isConsumptionTaxKmk = JournalCommonTools.IsConsumptionTaxKmk(crKmk);
                    if (isConsumptionTaxKmk)
                    {
                        //消費税科目（課税であるか否かは問わず）は消費税額セル非表示
                        Table.BodyColumns.GetCell("CrTaxMoney").Enabled = false;
                    }
                    else
                    {
                        //※消費税科目でない場合…セル有効判定
                        Table.BodyColumns.GetCell("CrTaxMoney").Enabled = IsTaxMoneyCellEnabled(DrCrMode.Cr);
                    }
                }
            }
            else
            {
                //科目が未設定の場合は入力不可
                Table.BodyColumns.GetCell("CrHojoCode").Enabled = false;
                Table.BodyColumns.GetCell("CrCyuCode").Enabled = false;
                Table.BodyColumns.GetCell("CrTaxClassCode").Enabled = false;
                if (IsBuManage)
                {
                    Table.BodyColumns.GetCell("CrBuCode").Enabled = false;
                }
                Table.BodyColumns.GetCell("CrTaxMoney").Enabled = false;
            }

            // Sho enablement depends only on a positive Hojo Id and that Hojo's master, not on the
            // Kmk. It runs last, so it overrides any earlier Sho setting.
            if (m_BEInputAllocation.DrHojoId > 0)
            {
                //補助科目
                var hojo = this.AllocationMasters.GetHojo(m_BEInputAllocation.DrHojoId);
                Table.BodyColumns.GetCell("DrShoCode").Enabled = hojo != null && JournalCommonTools.GetShoEnabled(hojo);
            }
            else
            {
                //補助が未設定の場合は入力不可
                Table.BodyColumns.GetCell("DrShoCode").Enabled = false;
            }

            if (m_BEInputAllocation.CrHojoId > 0)
            {
                var hojo = this.AllocationMasters.GetHojo(m_BEInputAllocation.CrHojoId);
                Table.BodyColumns.GetCell("CrShoCode").Enabled = hojo != null && JournalCommonTools.GetShoEnabled(hojo);
            }
            else
            {
                //補助が未設定の場合は入力不可
                Table.BodyColumns.GetCell("CrShoCode").Enabled = false;
            }
        }

        /// <summary>
        /// 部門の入力制御フラグを取得します。
        /// (原価計算画面からは部門が使用できないという仕様を考慮するため、専用のメソッドを用意しました。)
        /// </summary>
        /// <param name="kmk">科目情報</param>
        /// <returns>部門の入力可/不可フラグ</returns>
        private bool GetBuEnabled(BEKmk kmk)
        {
            // For the Genka input program the department is always disabled. Otherwise the
            // decision is delegated with the current company from m_Controller.
            if (m_InputProgramClass == InputProgramClass.Genka)
            {
                return false;
            }
            return TORMETO.Acc.ClTools.JournalCommonTools.GetBuEnabled(kmk, m_Controller.Comp);
        }

        /// <summary>
        /// 借方あるいは貸方の消費税合計金額セルの有効フラグを返します。
        /// </summary>
        /// <param name="drCr">貸借区分</param>
        /// <returns>消費税合計金額セルの有効フラグ</returns>
        private bool IsTaxMoneyCellEnabled(DrCrMode drCr)
        {
            //課税額計算方法が0(税抜き、税込み、課税対象外以外)の場合は入力セルは非表示
            bool isTaxMoneyEnabled = true;
            // Each of the three checks can only switch the flag off, so the cell is enabled only
            // when all of these hold: the calc mode is not Other, the tax class resolves with a
            // non-zero rate, and the amount is non-zero.
            if (GetTaxCalcMode(drCr) == TaxCalcMode.Other)
            {
                isTaxMoneyEnabled = false;
            }
            //税区分がなし(内枝番・内訳値を含む)又は非課税税区分の場合は入力セル非表示
            var taxClass = this.AllocationMasters.GetTaxClass(GetTaxClassId(drCr));
            // For example, a 10% class with an amount of 1000 keeps the cell enabled. The same
            // class with an amount of 0 disables it, and a class with rate 0 disables it for any
            // amount.
            if (taxClass == null || taxClass.Rate == decimal.Zero)
            {
                isTaxMoneyEnabled = false;
            }
            //金額が0の場合は入力セルは非表示
            if (GetMoney(drCr) == decimal.Zero)
            {
                isTaxMoneyEnabled = false;
            }
            return isTaxMoneyEnabled;
        }

        #endregion
    }
}
