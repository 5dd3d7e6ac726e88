/*
 * Handles three events of the journal entry grid on MainForm: special key presses in editable item
 * cells, changes of the selected area, and popup tip requests. Space resets or defaults the value
 * in a Kmk code, Bu code, money or Rem cell and moves focus according to ProgramId, while
 * Shift+OemMinus copies the opposite side's amount into the current money cell and splits out tax
 * when the target side uses IceExcluded mode. Key branches that change codes or amounts end with
 * Controller.CalculateBudgetBalance. Selection changes update the status label, the Dr/Cr tax mode
 * display through OnTaxDr/OnTaxCr, and the controller's budget-balance selected line. All handlers
 * read m_BEInputSlip.DataList by grid row, and the selection handler also indexes
 * m_TaxCalcModeSettingInfoList with the same row.
 */
using System;
using System.Windows.Forms;

using TORMETO.Acc.BusinessEntity;
using TORMETO.Acc.ClCommon;
using TORMETO.Acc.ClTools;
using TORMETO.Acc.UIParts;
using TORMETO.BaseFramework;
using TORMETO.Controls;
using TORMETO.UITools;

namespace TORMETO.Acc.Client.Journal.A210
{
    public partial class MainForm : JournalCommonClientBase
    {
        // 一覧・特殊キーダウン
        /// <summary>
        /// 一覧について、指定された特殊キーイベントが発生したときの処理を行います。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="args"></param>
        private void Table_SpecialKeyDown(object sender, SpecialKeyEventArgs args)
        {
            //  入力可能アイテム以外の場合には処理を行わない
            if (args.ElementType != ViewElementType.Item)
            {
                // Returning here leaves args.Handled unset, so headers and other non-item elements
                // get no special key handling from this method.
                return;
            }

            // ModifyKeyData strips Shift, Control and Alt to leave the base key, and
            // MaskUpOrDwKeyData keeps only those modifiers; for example Ctrl+Space still gives
            // Keys.Space in ModifyKeyData, so the Space branch below runs whatever modifiers are
            // held.
            Keys ModifyKeyData = args.KeyData & ~(Keys.Shift | Keys.Control | Keys.Alt);
            Keys MaskUpOrDwKeyData = args.KeyData & (Keys.Shift | Keys.Control | Keys.Alt);
            // AllChange gates the budget recalculation at the end; it is set by the Kmk code, Bu
            // code and money branches, while the RemCode branch leaves it false.
            bool AllChange = false;

            if (ModifyKeyData == Keys.Space)
            {
                // Space on either Kmk code cell passes null to all five master setters for that
                // side of the row, then moves focus away from the code cell.
                if (args.CellName == "DrKmkCode" || args.CellName == "CrKmkCode")
                {
                    if (args.CellName == "DrKmkCode")
                    {
                        SetMasterKmk(args.Point.Y, DrCrMode.Dr, null, false);
                        SetMasterHojo(args.Point.Y, DrCrMode.Dr, null, false);
                        SetMasterSho(args.Point.Y, DrCrMode.Dr, null);
                        SetMasterBu(args.Point.Y, DrCrMode.Dr, null, false, false);
                        SetMasterTaxClass(args.Point.Y, DrCrMode.Dr, null);

                        // After the Dr Kmk cell, A210 and A710 advance to the next cell and A220
                        // and A720 jump to DrMoney; any other ProgramId leaves focus where it is.
                        switch (this.ProgramId)
                        {
                            case "A210":
                            case "A710":
                                MoveFocusNextCell(args.Point.Y, args.CellName);
                                break;

                            case "A220":
                            case "A720":
                                SetCellFocus(args.Point.Y, "DrMoney");
                                break;
                        }
                    }
                    else
                    {
                        // The Cr side has no ProgramId switch and always moves focus to CrMoney
                        // after the setters run.
                        SetMasterKmk(args.Point.Y, DrCrMode.Cr, null, false);
                        SetMasterHojo(args.Point.Y, DrCrMode.Cr, null, false);
                        SetMasterSho(args.Point.Y, DrCrMode.Cr, null);
                        SetMasterBu(args.Point.Y, DrCrMode.Cr, null, false, false);
                        SetMasterTaxClass(args.Point.Y, DrCrMode.Cr, null);
                        SetCellFocus(args.Point.Y, "CrMoney");
                    }
                    AllChange = true;
                }
                else if (args.CellName == "DrBuCode" || args.CellName == "CrBuCode")
                {
                    // Because && binds tighter than ||, the Bu cell is acted on when the caret is
                    // at 0 with nothing selected, or when the selection length equals the
                    // company's BuCodeLength (e.g. BuCodeLength 3 with three characters selected);
                    // otherwise the method returns without setting Handled.
                    if (args.TextSelectionStart == 0 && args.TextSelectionLength == 0
                        || args.TextSelectionLength == this.Controller.XComp.Comp.BuCodeLength)
                    {
                        DrCrMode DrCrMode = (args.CellName == "DrBuCode") ? DrCrMode.Dr : DrCrMode.Cr;
                        BEBu Bu = null;
                        // With IsMatchBuCopy on, the Bu is first looked up from the opposite side
                        // of the same row, so Space in DrBuCode reads the Cr Bu id; if that lookup
                        // gives null or the setting is off, the initial Bu for this side's Kmk
                        // from GetInitialBuId is used instead.
                        if (this.Controller.RefAndInputSetting.IsMatchBuCopy)
                        {
                            Bu = this.Controller.JournalMasters.GetBu(GetBuId(args.Point.Y, (DrCrMode == DrCrMode.Dr) ? DrCrMode.Cr : DrCrMode.Dr), true);
                        }
                        if (Bu == null)
                        {
                            Bu = this.Controller.JournalMasters.GetBu(this.Controller.GetInitialBuId(GetKmkId(args.Point.Y, DrCrMode)), true);
                        }
                        SetMasterBu(args.Point.Y, DrCrMode, Bu, true, true);
                        MoveFocusNextCell(args.Point.Y, args.CellName);
                        AllChange = true;
                    }
                    else
                    {
                        return;
                    }
                }
                else if (args.CellName == "DrMoney")
                {
                    // Space in DrMoney zeroes the Dr amount, passes zero to SetTaxMoney with the
                    // row's current DrTaxCalcMode, and clears DrTaxOrgMoney directly on the data
                    // row.
                    SetMoney(args.Point.Y, DrCrMode.Dr, decimal.Zero);
                    SetTaxMoney(args.Point.Y, DrCrMode.Dr, decimal.Zero,
                            m_BEInputSlip.DataList[args.Point.Y].DrTaxCalcMode);
                    m_BEInputSlip.DataList[args.Point.Y].DrTaxOrgMoney = decimal.Zero;

                    // Only A210 and A710 also reset the Dr masters and advance focus; A220 and
                    // A720 keep the Dr masters and jump to CrKmkCode.
                    switch (this.ProgramId)
                    {
                        case "A210":
                        case "A710":
                            SetMasterKmk(args.Point.Y, DrCrMode.Dr, null, false);
                            SetMasterHojo(args.Point.Y, DrCrMode.Dr, null, false);
                            SetMasterSho(args.Point.Y, DrCrMode.Dr, null);
                            SetMasterBu(args.Point.Y, DrCrMode.Dr, null, false, false);
                            SetMasterTaxClass(args.Point.Y, DrCrMode.Dr, null);
                            MoveFocusNextCell(args.Point.Y, args.CellName);
                            break;

                        case "A220":
                        case "A720":
                            SetCellFocus(args.Point.Y, "CrKmkCode");
                            break;
                    }
                    // CalcMoney runs after the amounts are zeroed, so it works from the new
                    // values.
                    CalcMoney();
                    AllChange = true;
                }
                else if (args.CellName == "CrMoney")
                {
                    // CrMoney mirrors the DrMoney reset for the Cr side, but it does not touch the
                    // Cr masters in any program.
                    SetMoney(args.Point.Y, DrCrMode.Cr, decimal.Zero);
                    SetTaxMoney(args.Point.Y, DrCrMode.Cr, decimal.Zero,
                            m_BEInputSlip.DataList[args.Point.Y].CrTaxCalcMode);
                    m_BEInputSlip.DataList[args.Point.Y].CrTaxOrgMoney = decimal.Zero;

                    switch (this.ProgramId)
                    {
                        case "A210":
                        case "A710":
                            // In A210 and A710 focus moves to DrMoney of the next row, or stays on
                            // this row when it is the last data row; e.g. with DataRowCount 5, row
                            // index 4 stays on row 4.
                            if ((args.Point.Y + 1) < Table.DataRowCount)
                            {
                                SetCellFocus(args.Point.Y + 1, "DrMoney");
                            }
                            else
                            {
                                SetCellFocus(args.Point.Y, "DrMoney");
                            }
                            break;

                        case "A220":
                        case "A720":
                            MoveFocusNextCell(args.Point.Y, args.CellName);
                            break;
                    }
                    CalcMoney();
                    AllChange = true;
                }
                else if (args.CellName == "RemCode")
                {
                    // Space in RemCode passes String.Empty to SetMasterRem; A210 and A710 then
                    // focus CrKmkCode, while A220 and A720 move to the next row's DrKmkCode with
                    // the same last-row rule as above.
                    SetMasterRem(args.Point.Y, String.Empty);
                    switch (this.ProgramId)
                    {
                        case "A210":
                        case "A710":
                            SetCellFocus(args.Point.Y, "CrKmkCode");
                            break;

                        case "A220":
                        case "A720":
                            if ((args.Point.Y + 1) < Table.DataRowCount)
                            {
                                SetCellFocus(args.Point.Y + 1, "DrKmkCode");
                            }
                            else
                            {
                                SetCellFocus(args.Point.Y, "DrKmkCode");
                            }
                            break;
                    }
                }
                else
                {
                    // Space in any other cell is left unhandled.
                    return;
                }
            }
            else if (MaskUpOrDwKeyData == Keys.Shift
                && ModifyKeyData == Keys.OemMinus)
            {
                // Shift must be the only modifier held: with Ctrl+Shift or Alt+Shift the mask
                // comparison fails and the key falls through to the final unhandled return.
                decimal Money;

                if (args.CellName == "DrMoney")
                {
                    // The source is the Cr amount, with CrTaxMoney added back when the Cr side is
                    // IceExcluded so Money is the tax-inclusive figure; e.g. CrMoney 1000 with
                    // CrTaxMoney 100 gives 1100.
                    Money = m_BEInputSlip.DataList[args.Point.Y].CrMoney;
                    if (m_BEInputSlip.DataList[args.Point.Y].CrTaxCalcMode == TaxCalcMode.IceExcluded)
                    {
                        // 消費税額を含む場合は内税額を足しておく
                        Money = Money + m_BEInputSlip.DataList[args.Point.Y].CrTaxMoney;
                    }
                    // An amount outside these limits returns before anything is written, so the
                    // row is unchanged and Handled stays false.
                    if (Money > 99999999999m || Money < -9999999999m)
                        return;
                    // When the Dr side is IceExcluded, the tax is computed from the gross Money
                    // and subtracted; otherwise the gross Money is set as it is and CalcTax works
                    // out the Dr tax from it.
                    if (m_BEInputSlip.DataList[args.Point.Y].DrTaxCalcMode == TaxCalcMode.IceExcluded)
                    {
                        // 消費税区分が内税計算ならば、消費税額を算出する
                        decimal taxMoney = decimal.Zero;
                        // If the tax class is not found, or the Kmk is a consumption tax Kmk,
                        // taxMoney stays zero and the full Money is written as the Dr amount.
                        BETaxClass Tax = this.Controller.JournalMasters.GetTaxClass(m_BEInputSlip.DataList[args.Point.Y].DrTaxClassId);
                        if (Tax != null)
                        {
                            BEKmk Kmk = this.Controller.JournalMasters.GetKmk(m_BEInputSlip.DataList[args.Point.Y].DrKmkId, false); //税設定を考慮しない
                            if (!JournalCommonTools.IsConsumptionTaxKmk(Kmk))
                            {
                                // Included is passed to CalcTaxMoney because Money at this point
                                // still contains the tax.
                                TaxCalcMode TaxCalcMode = TaxCalcMode.Included;	// 消費税計算区分

                                // 端数処理方法を設定する。
                                // ①科目の消費税端数処理方法が「共通設定」として設定されている場合、
                                // 　補助科目が指定してある場合は、補助科目の消費税端数処理で指定された値、
                                //   指定されていない場合は共通設定で指定された値。
                                // ②科目の消費税端数処理方法が「切捨て」「切上げ」「四捨五入」として
                                // 　設定されている場合は、科目に設定されている値
                                TaxRoundType TaxRoundType = TaxRoundType.Common;	// 消費税端数処理方法
                                // 科目が設定されているかどうか
                                if (Kmk != null)
                                {
                                    // Rounding is resolved in order: for a Kmk without Hojo, its
                                    // own TaxRoundMode unless Common, else the company's; with
                                    // Hojo, the row's Hojo setting if present and not Common, then
                                    // the Kmk's, then the company's. A null Kmk leaves Common.
                                    if (Kmk.HojoCount == 0)
                                    {
                                        // 科目の消費税端数処理方法が「共通設定」でないなら、科目に設定されている値
                                        if (Kmk.TaxRoundMode != TaxRoundType.Common)
                                        {
                                            TaxRoundType = Kmk.TaxRoundMode;
                                        }
                                        // 127695 対応 共通設定の場合はフロア情報設定値を取得するように変更
                                        else
                                        {
                                            TaxRoundType = this.Controller.XComp.Comp.TaxRoundMode;
                                        }
                                    }
                                    else
                                    {
                                        BEHojo Hojo = this.Controller.JournalMasters.GetHojo((m_BEInputSlip.DataList[args.Point.Y].DrHojoId));
                                        if (Hojo != null && Hojo.TaxRoundMode != TaxRoundType.Common)
                                        {
                                            TaxRoundType = Hojo.TaxRoundMode;
                                        }
                                        // 127907 補助科目に指定がなく、科目に設定がある場合科目の設定を適用する
                                        else if (Kmk.TaxRoundMode != TaxRoundType.Common)
                                        {
                                            TaxRoundType = Kmk.TaxRoundMode;
                                        }
                                        // 127695 対応 共通設定の場合はフロア情報設定値を取得するように変更
                                        else
                                        {
                                            TaxRoundType = this.Controller.XComp.Comp.TaxRoundMode;
                                        }
                                    }
                                }
                                // Controller.Comp is passed here, while the rounding fallback
                                // above reads XComp.Comp.
                                taxMoney = JournalCommonTools.CalcTaxMoney(Money, // 元金額 (内税額除く)
                                                                           Tax,  // 消費税区分
                                                                           TaxCalcMode, // 消費税計算区分
                                                                           TaxRoundType, // 消費税端数処理区分
                                                                           Controller.Comp); // 全体設定情報
                            }

                            // E.g. if CalcTaxMoney returns 100 for a gross 1100, the Dr amount
                            // becomes 1000 and DrTaxOrgMoney 100.
                            Money = Money - taxMoney;

                        }
                        // 借方の表示のみ変わるので、タイプは借方のみ送る
                        SetTaxMoney(args.Point.Y, DrCrMode.Dr, taxMoney,
                                TaxCalcMode.IceExcluded);
                        // DrTaxOrgMoney keeps the computed tax alongside the displayed tax, and
                        // SetTaxMoney is given IceExcluded explicitly rather than the row's stored
                        // mode.
                        m_BEInputSlip.DataList[args.Point.Y].DrTaxOrgMoney = taxMoney;
                        SetMoney(args.Point.Y, DrCrMode.Dr, Money);
                    }
                    else
                    {
                        SetMoney(args.Point.Y, DrCrMode.Dr, Money);
                        CalcTax(args.Point.Y, DrCrMode.Dr);
                    }
                    AllChange = true;
                }
                else if (args.CellName == "CrMoney")
                {
                    // The Cr branch mirrors the Dr branch: the source is DrMoney, plus DrTaxMoney
                    // when the Dr side is IceExcluded.
                    Money = m_BEInputSlip.DataList[args.Point.Y].DrMoney;
                    if (m_BEInputSlip.DataList[args.Point.Y].DrTaxCalcMode == TaxCalcMode.IceExcluded)
                    {
                        // 消費税額を含む場合は内税額を足しておく
                        Money = Money + m_BEInputSlip.DataList[args.Point.Y].DrTaxMoney;
                    }
                    if (Money > 99999999999m || Money < -9999999999m)
                        return;
                    if (m_BEInputSlip.DataList[args.Point.Y].CrTaxCalcMode == TaxCalcMode.IceExcluded)
                    {
                        // 消費税区分が内税計算ならば、消費税額を算出する
                        decimal taxMoney = decimal.Zero;
                        // Tax class, Kmk and Hojo are all taken from the Cr fields of the row,
                        // with the same fallbacks as on the Dr side.
                        BETaxClass Tax = this.Controller.JournalMasters.GetTaxClass(m_BEInputSlip.DataList[args.Point.Y].CrTaxClassId);
                        if (Tax != null)
                        {
                            BEKmk Kmk = this.Controller.JournalMasters.GetKmk(m_BEInputSlip.DataList[args.Point.Y].CrKmkId, false); //税設定を考慮しない
                            if (!JournalCommonTools.IsConsumptionTaxKmk(Kmk))
                            {
                                TaxCalcMode TaxCalcMode = TaxCalcMode.Included;	// 消費税計算区分

                                // 端数処理方法を設定する。
                                // ①科目の消費税端数処理方法が「共通設定」として設定されている場合、
                                // 　補助科目が指定してある場合は、補助科目の消費税端数処理で指定された値、
                                //   指定されていない場合は共通設定で指定された値。
                                // ②科目の消費税端数処理方法が「切捨て」「切上げ」「四捨五入」として
                                // 　設定されている場合は、科目に設定されている値
                                TaxRoundType TaxRoundType = TaxRoundType.Common;	// 消費税端数処理方法
                                // 科目が設定されているかどうか
                                if (Kmk != null)
                                {
                                    if (Kmk.HojoCount == 0)
                                    {
                                        // 科目の消費税端数処理方法が「共通設定」でないなら、科目に設定されている値
                                        if (Kmk.TaxRoundMode != TaxRoundType.Common)
                                        {
                                            TaxRoundType = Kmk.TaxRoundMode;
                                        }
                                        // 127695 対応 共通設定の場合はフロア情報設定値を取得するように変更
                                        else
                                        {
                                            TaxRoundType = this.Controller.XComp.Comp.TaxRoundMode;
                                        }
                                    }
                                    else
                                    {
                                        BEHojo Hojo = this.Controller.JournalMasters.GetHojo((m_BEInputSlip.DataList[args.Point.Y].CrHojoId));
                                        if (Hojo != null && Hojo.TaxRoundMode != TaxRoundType.Common)
                                        {
                                            TaxRoundType = Hojo.TaxRoundMode;
                                        }
                                        // 127907 補助科目に指定がなく、科目に設定がある場合科目の設定を適用する
                                        else if (Kmk.TaxRoundMode != TaxRoundType.Common)
                                        {
                                            TaxRoundType = Kmk.TaxRoundMode;
                                        }
                                        // 127695 対応 共通設定の場合はフロア情報設定値を取得するように変更
                                        else
                                        {
                                            TaxRoundType = this.Controller.XComp.Comp.TaxRoundMode;
                                        }
                                    }
                                }
                                taxMoney = JournalCommonTools.CalcTaxMoney(Money, // 元金額 (内税額除く)
                                                                           Tax,  // 消費税区分
                                                                           TaxCalcMode, // 消費税計算区分
                                                                           TaxRoundType, // 消費税端数処理区分
                                                                           Controller.Comp); // 全体設定情報
                            }

                            // As on the Dr side, the net amount is the gross Money minus the
                            // computed tax, and stays gross when CalcTaxMoney was skipped.
                            Money = Money - taxMoney;

                            SetMoney(args.Point.Y, DrCrMode.Cr, Money);
                        }
                        // 貸方の表示のみ変わるので、タイプは貸方のみ送る
                        SetTaxMoney(args.Point.Y, DrCrMode.Cr, taxMoney,
                                TaxCalcMode.IceExcluded);
                        m_BEInputSlip.DataList[args.Point.Y].CrTaxOrgMoney = taxMoney;
                        SetMoney(args.Point.Y, DrCrMode.Cr, Money);
                    }
                    else
                    {
                        SetMoney(args.Point.Y, DrCrMode.Cr, Money);
                        // Without IceExcluded the gross amount is written and CalcTax derives the
                        // Cr tax from it.
                        CalcTax(args.Point.Y, DrCrMode.Cr);
                    }
                    AllChange = true;
                }
                else
                {
                    return;
                }
            }
            else
            {
                // Any other key combination is left unhandled.
                return;
            }
            // 収支予算照会一覧 資金繰予定照会一覧 更新 Ver7.3.2 No:086対応
            if (AllChange)
            {
                // 収支予算照会 資金繰予定照会明細
                this.Controller.CalculateBudgetBalance();
            }

            // Handled is set only after a branch has finished its work, including the RemCode
            // branch that skips the budget recalculation.
            args.Handled = true;
        }

        /// <summary>
        /// 一覧の選択範囲変更イベント ステータスバーを更新する。
        /// </summary>
        /// <param name="sender">一覧.選択範囲変更イベント送信元</param>
        /// <param name="e">一覧.選択範囲変更イベント情報</param>
        void Table_SelectedAreaChanged(object sender, EventArgs e)
        {
            // For a single-row selection the label shows the 1-based row over the constant 999;
            // e.g. Y = 4 gives "5 / 999". A zero-height selection only resets the budget line to
            // 0, and only when InputRow is -1.
            if (Table.SelectedArea.Height == 1)
            {
                StatusLabelSelectRow.Text =
                    string.Format("{0} / {1}", (Table.SelectedArea.Y + 1).ToString(), 999.ToString());
                // row is used for SetBudgetBalanceSelectedLine even when it is outside DataList;
                // the line passed is row + 1, so it is 1-based.
                int row = Table.SelectedArea.Y;
                // The bounds check protects both DataList and m_TaxCalcModeSettingInfoList, which
                // is indexed with the same row.
                if ((0 <= row) && (row < m_BEInputSlip.DataList.Count))
                {
                    // The tax mode display shows Common when the row's Kmk id is 0 and the mode
                    // was not set manually; otherwise it shows the row's stored mode for that
                    // side.
                    if (!m_TaxCalcModeSettingInfoList[row].IsManualSetting_Dr && m_BEInputSlip.DataList[row].DrKmkId == 0)
                    {
                        OnTaxDr(TaxCalcMode.Common, false, -1);
                    }
                    else
                    {
                        OnTaxDr(m_BEInputSlip.DataList[row].DrTaxCalcMode, false, -1);
                    }
                    if (!m_TaxCalcModeSettingInfoList[row].IsManualSetting_Cr && m_BEInputSlip.DataList[row].CrKmkId == 0)
                    {
                        OnTaxCr(TaxCalcMode.Common, false, -1);
                    }
                    else
                    {
                        OnTaxCr(m_BEInputSlip.DataList[row].CrTaxCalcMode, false, -1);
                    }
                }
                // 収支予算照会一覧 資金繰予定照会一覧 更新
                if (Table.InputRow == -1)
                {
                    // 収支予算照会一覧 資金繰予定照会明細
                    this.Controller.SetBudgetBalanceSelectedLine(row + 1);
                }
            }
            else if (Table.SelectedArea.Height > 1)
            {
                // A multi-row selection always shows Common for both sides and resets the budget
                // line to 0, without checking InputRow.
                OnTaxDr(TaxCalcMode.Common, false, -1);
                OnTaxCr(TaxCalcMode.Common, false, -1);
                // 収支予算照会一覧 資金繰予定照会一覧 更新
                // 収支予算照会一覧 資金繰予定照会明細
                this.Controller.SetBudgetBalanceSelectedLine(0);
            }
            else if (Table.SelectedArea.Height == 0)
            {
                // 収支予算照会一覧 資金繰予定照会一覧
                if (Table.InputRow == -1)
                {
                    // 収支予算照会一覧 資金繰予定照会明細
                    this.Controller.SetBudgetBalanceSelectedLine(0);
                }
            }
        }

        /// <summary>
        /// 一覧のカーソル表示イベント ポップアップのヘルプを表示する
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void Table_PopupTipHelp(object sender, TipHelpEventArgs e)
        {
            // The Label cell tip is the row's LabelString; an empty string cancels the tip.
            if (e.CellName == "Label")
            {
                e.TipText = m_BEInputSlip.DataList[e.Point.Y].LabelString;
                if (string.IsNullOrEmpty(e.TipText))
                {
                    e.Cancel = true;
                    return;
                }
            }
            // カーソルを当てたセルが「借方消費税区分」かつ 伝票表示スタイル が「標準」の時
            if (this.Controller.DisplaySlipStyle == DisplaySlipStyle.Standard)
            {
                // Each side's tax class tip is built from that side's tax class id and the
                // controller's TaxClassList.
                if (e.CellName == "DrTaxClassCode")
                {
                    // ヘルプテキスト
                    e.TipText = JournalCommonTools.GetTaxClassPopupText(
                            m_BEInputSlip.DataList[e.Point.Y].DrTaxClassId,
                            this.Controller.TaxClassList);
                }
                // カーソルを当てたセルが「貸方消費税区分」かつ 伝票表示スタイル が「標準」の時
                else if (e.CellName == "CrTaxClassCode")
                {
                    // ヘルプテキスト
                    e.TipText = JournalCommonTools.GetTaxClassPopupText(
                            m_BEInputSlip.DataList[e.Point.Y].CrTaxClassId,
                            this.Controller.TaxClassList);
                }

                // 部門管理モードが「部門を適用する」だったら
                if (this.Controller.XComp.Comp.BuManageMode != BuManageMode.NotManage)
                {
                    // Bu tips need both the Bu id and the Kmk id of the same side, plus the
                    // company settings, the masters and the selected term.
                    if (e.CellName == "DrBuCode")
                    {
                        // ポップアップ情報文字列取得
                        e.TipText = JournalCommonTools.GetBuPopupText(
                                m_BEInputSlip.DataList[e.Point.Y].DrBuId,
                                m_BEInputSlip.DataList[e.Point.Y].DrKmkId,
                                this.Controller.XComp.Comp,
                                this.Controller.JournalMasters,
                                this.Controller.CurrentTermEntitySelected);
                    }
                    else if (e.CellName == "CrBuCode")
                    {
                        // ポップアップ情報文字列取得
                        e.TipText = JournalCommonTools.GetBuPopupText(
                                m_BEInputSlip.DataList[e.Point.Y].CrBuId,
                                m_BEInputSlip.DataList[e.Point.Y].CrKmkId,
                                this.Controller.XComp.Comp,
                                this.Controller.JournalMasters,
                                this.Controller.CurrentTermEntitySelected);
                    }
                }

                // The empty check runs after all the branches above, so a Standard-style cell
                // whose lookup gives no text has its tip cancelled.
                if (string.IsNullOrEmpty(e.TipText))
                {
                    e.Cancel = true;
                    return;
                }
            }
        }
    }
}
