/*
 * Prepares the journal grid when a cell gains focus: it first blocks entry until a master is
 * chosen, then may fill a default for the focused cell (remark text, tax class code, or a credit
 * amount copied from the debit side), may open a reference dialog, and finally may recalculate the
 * budget balance. The fields m_ValidatingRow and m_ValidatingCellName are read and then cleared at
 * the end of each pass. m_ValidatingCause controls whether the remark is filled, and m_NotShowAuto
 * turns off every automatic dialog. GetTaxRoundType supplies the rounding rule used when a gross
 * credit amount is split into net amount and tax.
 */
namespace TORMETO.Acc.Client.Journal.A210
{
    using System;
    using System.Data;
    using System.Drawing;
    using System.Windows.Forms;
    using TORMETO.Acc.ClTools;
    using TORMETO.Acc.BusinessEntity;
    using TORMETO.Acc.ClCommon;
    using TORMETO.Acc.UIParts.CodeSet;
    using TORMETO.UITools;
    using TORMETO.BaseFramework;
    using TORMETO.Controls;
    using TORMETO.ClientTemplates.OutputClients;

    /// <summary>
    /// 仕訳入力(A210) メインフォーム
    /// </summary>
    public partial class MainForm : JournalCommonClientBase, IOutputMainForm
    {
        /// <summary>仕訳入力（A210）でセルがフォーカスを得たときに初期化処理を行う</summary>
        private void Table_GotCellFocus(object sender, CellEventArgs args)
        {
            //未設定の項目を入力している
            if (Controller.Mgr == null)
            {
                // With no master selected, focus goes back to the code-set control with its text
                // selected, and the method returns before any cell handling, so m_ValidatingRow
                // and m_ValidatingCellName are not cleared on this path.
                TormetoMessageBox.ShowExclamation(this, JournalCommonMessage.Exclamation.GetNotSettingItemMessage(BEMgr.MasterName), ProgramName);
                CodeSetMgr.Select();
                CodeSetMgr.Focus();
                CodeSetMgr.SelectAllCodeText();
                return;
            }

            // Set only when the credit amount is filled below, and it forces the budget balance
            // recalculation at the end even if no validation happened on this row.
            bool isCalc = false;

            if (args.CellName == "RemText")
            {
                // Remark copy runs only when the setting is on and the validation cause is None or
                // ValueChanged, so any other cause skips it.
                if (Controller.RefAndInputSetting.IsRemCopy
                && (m_ValidatingCause == ValidatingCause.None
                    || m_ValidatingCause == ValidatingCause.ValueChanged))
                {
                    //摘要欄セル値が未入力の場合はマスタ摘要、オンライン摘要を呼び出して、固定摘要文を表示する
                    object value = Table.GetCellValue(args.Point.Y, args.CellName);
                    // Only an empty remark cell is filled, and text the user has already entered
                    // is never overwritten.
                    if (value == null || string.IsNullOrEmpty(value.ToString()))
                    {
                        object onLineValue = GetOnLineValue(args.Point.Y, args.CellName, value);
                        // A null online value becomes an empty string, and the check below skips
                        // empty text, so SetMasterRem is called only with non-empty remark text.
                        string rem = (onLineValue == null) ? string.Empty : onLineValue.ToString();
                        if (!string.IsNullOrEmpty(rem))
                        {
                            SetMasterRem(args.Point.Y, rem);
                        }
                    }
                }
            }
            else if (args.CellName == "DrTaxClassCode")
            {
                // With slip display style ON, the cell is rewritten from the row's DrTaxClassId,
                // and if that id finds no tax class the cell keeps its current value.
                if (Controller.DisplaySlipStyle == DisplaySlipStyle.ON)
                {
                    int taxclassId = m_BEInputSlip.DataList[args.Point.Y].DrTaxClassId;
                    BETaxClass beTaxClass = Controller.JournalMasters.GetTaxClass(taxclassId);
                    if (beTaxClass != null)
                    {
                        // The flag is set only while the code is written into the cell and is
                        // reset right after it.
                        Controller.IsInitializing = true;
                        Table.SetCellValue(args.Point.Y, args.CellName, beTaxClass.Code);
                        Controller.IsInitializing = false;
                    }
                }
            }
            else if (args.CellName == "CrTaxClassCode")
            {
                // Same handling as the debit tax class cell, using CrTaxClassId.
                if (Controller.DisplaySlipStyle == DisplaySlipStyle.ON)
                {
                    int taxclassId = m_BEInputSlip.DataList[args.Point.Y].CrTaxClassId;
                    BETaxClass beTaxClass = Controller.JournalMasters.GetTaxClass(taxclassId);
                    if (beTaxClass != null)
                    {
                        Controller.IsInitializing = true;
                        Table.SetCellValue(args.Point.Y, args.CellName, beTaxClass.Code);
                        Controller.IsInitializing = false;
                    }
                }
            }
            else if (args.CellName == "CrMoney")
            {
                //貸方科目が入力済みで、借方金額があり、貸方金額が未入力の場合は、借方金額を貸方金額にセットする

                //貸方科目が入力済みか
                if (m_BEInputSlip.DataList[args.Point.Y].CrKmkId != 0)
                {
                    //借方金額がある
                    if (m_BEInputSlip.DataList[args.Point.Y].DrMoney != 0)
                    {
                        //貸方金額がない
                        if (m_BEInputSlip.DataList[args.Point.Y].CrMoney == 0)
                        {
                            //便宜上貸方金額となる
                            decimal bengi = m_BEInputSlip.DataList[args.Point.Y].DrMoney;

                            //借方金額が逆計算方式だったら税込みで計算する
                            if (m_BEInputSlip.DataList[args.Point.Y].DrTaxCalcMode == TaxCalcMode.GYAKU)
                            {
                                // In GYAKU mode the debit amount excludes tax, so the tax is added
                                // to get the gross, for example DrMoney 1000 and DrTaxMoney 100
                                // give a bengi of 1100.
                                bengi = bengi + m_BEInputSlip.DataList[args.Point.Y].DrTaxMoney;
                            }

                            // Outside this range nothing is set, and the return also skips the
                            // reference dialogs, the budget recalculation and the clearing of the
                            // validating row and cell.
                            if (bengi > 99999999999 || bengi < -9999999999)
                            {
                                return;
                            }
                            else
                            {
                                BEKmk crBeKmk = Controller.JournalMasters.GetKmk(m_BEInputSlip.DataList[args.Point.Y].CrKmkId,false);
                                // A GYAKU credit on an account that is not a consumption tax
                                // account receives the gross split into net amount and tax, and
                                // every other case gets the gross as it is.
                                if (m_BEInputSlip.DataList[args.Point.Y].CrTaxCalcMode == TaxCalcMode.GYAKU &&
                                    !JournalCommonTools.IsConsumptionTaxKmk(crBeKmk))
                                {
                                    // If CrTaxClassId finds no tax class, the tax stays 0 and the
                                    // full gross is set as the credit amount.
                                    decimal taxMoney = 0;

                                    BETaxClass beTaxClass = Controller.JournalMasters.GetTaxClass(m_BEInputSlip.DataList[args.Point.Y].CrTaxClassId);
                                    if (beTaxClass != null)
                                    {
                                        TaxCalcMode taxCalcMode = TaxCalcMode.SOTOZEI; //消費税の計算区分は、非強制で固定
                                        TaxRoundType taxRoundType = GetTaxRoundType(args.Point.Y, DrCrMode.Cr);

                                        // The tax is computed on the gross and then taken off it,
                                        // so if CalcTaxMoney returns 100 for a bengi of 1100, the
                                        // credit amount becomes 1000 and the tax cell gets 100.
                                        taxMoney = JournalCommonTools.CalcTaxMoney(bengi, beTaxClass, taxCalcMode, taxRoundType, Controller.Comp);
                                        bengi -= taxMoney;
                                    }

                                    SetMoney(args.Point.Y, DrCrMode.Cr, bengi);
                                    SetTaxMoney(args.Point.Y, DrCrMode.Cr, taxMoney, TaxCalcMode.GYAKU);
                                    // The computed tax is also stored as the credit's original tax
                                    // amount.
                                    m_BEInputSlip.DataList[args.Point.Y].CrTaxOrgMoney = taxMoney;

                                    isCalc = true;
                                }
                                else
                                {                                    //貸方金額に便宜上の金額をセットする
                                    SetMoney(args.Point.Y, DrCrMode.Cr, bengi);

                                    // The copied gross is set as the credit amount first, because
                                    // CalcTax derives the credit tax from the amount now in the
                                    // row.
                                    CalcTax(args.Point.Y, DrCrMode.Cr); //貸方金額がセットされて、税抜き計算する
                                    isCalc = true;
                                }
                            }

                            // Runs after either fill so that the row's cell enabled states match
                            // the new credit values.
                            ControlCellsEnabled(args.Point.Y);
                        }
                    }
                }
            }

            // リファレンスダイアログを起動する。
            if (!m_NotShowAuto)
            {
                // Because of the operator grouping, the program check applies only to DrKmkCode,
                // and CrKmkCode opens the account dialog under every program, while DrKmkCode for
                // A220 or A720 falls through to the branch further down.
                if (((this.ProgramId == "A210"
                 || this.ProgramId == "A710")
                    && args.CellName == "DrKmkCode")
                        || args.CellName == "CrKmkCode")
                {
                    //科目参照ダイアログ表示自動起動チェック
                    if (Controller.RefAndInputSetting.IsKmkRefDialogShowAuto)
                    {
                        // 科目参照ダイアログを起動する。
                        Table.PerformRefClick();
                    }
                }
                else if (args.CellName == "DrHojoCode"
                             || args.CellName == "CrHojoCode")
                {
                    //補助参照ダイアログ表示自動起動チェック
                    if (Controller.RefAndInputSetting.IsHojoRefDialogShowAuto)
                    {
                        // 補助参照ダイアログを起動する。
                        Table.PerformRefClick();
                    }
                }
                else if (args.CellName == "DrCyuCode"
                             || args.CellName == "CrCyuCode")
                {
                    //科目(中)参照ダイアログ表示自動起動チェック
                    if (Controller.RefAndInputSetting.IsCyuKmkRefDialogShowAuto)
                    {
                        // 科目(中)参照ダイアログを起動する。
                        Table.PerformRefClick();
                    }
                }
                else if (args.CellName == "DrShoCode"
                             || args.CellName == "CrShoCode")
                {
                    //科目(小)参照ダイアログ表示自動起動チェック
                    if (Controller.RefAndInputSetting.IsShoKmkRefDialogShowAuto)
                    {
                        // 科目(小)参照ダイアログを起動する。
                        Table.PerformRefClick();
                    }
                }
                else if (args.CellName == "DrTaxClassCode"
                             || args.CellName == "CrTaxClassCode")
                {
                    //課税区分参照ダイアログ表示自動起動チェック
                    if (Controller.RefAndInputSetting.IsTaxClassRefDialogShowAuto)
                    {
                        // 課税区分参照ダイアログを起動する。
                        Table.PerformRefClick();
                    }
                }
                else if (args.CellName == "DrBuCode"
                             || args.CellName == "CrBuCode")
                {
                    //部門参照ダイアログ表示自動起動チェック
                    if (Controller.RefAndInputSetting.IsBuRefDialogShowAuto)
                    {
                        // 部門参照ダイアログを起動する。
                        Table.PerformRefClick();
                    }
                }
                else if (args.CellName == "RemCode")
                {
                    //摘要参照ダイアログ表示自動起動チェック
                    if (Controller.RefAndInputSetting.IsRemRefDialogShowAuto)
                    {
                        // 摘要参照ダイアログを起動する。
                        Table.PerformRefClick();
                    }
                }
                else if ((this.ProgramId == "A210"
                          || this.ProgramId == "A710")
                         && args.CellName == "DrMoney")
                {
                    // For A210 and A710 the debit amount cell can open the auto-reference dialog,
                    // and BeginInvoke queues it on the UI thread so it opens after this focus
                    // handler has finished.
                    if (Controller.RefAndInputSetting.IsAutoRefDialogShowAuto)
                    {
                        // 自動参照ダイアログを起動する。
                        if (IsEnableAutoRef(args.Point.Y))
                        {
                            BeginInvoke(new Action<int, bool>(ShowAutoRefDialog), new object[] { args.Point.Y, false });
                        }
                    }
                }
                else if ((this.ProgramId == "A220"
                          || this.ProgramId == "A720")
                         && args.CellName == "DrKmkCode")
                {
                    // For A220 and A720 the debit account cell prefers the auto-reference dialog
                    // when it is allowed for the row, and otherwise falls back to the account
                    // dialog if that setting is on.
                    if (Controller.RefAndInputSetting.IsAutoRefDialogShowAuto)
                    {
                        if (IsEnableAutoRef(args.Point.Y))
                        {
                            BeginInvoke(new Action<int, bool>(ShowAutoRefDialog), new object[] { args.Point.Y, false });

                        }
                        else if (Controller.RefAndInputSetting.IsKmkRefDialogShowAuto)
                        {
                            Table.PerformRefClick();
                        }
                    }
                    else if (Controller.RefAndInputSetting.IsKmkRefDialogShowAuto)
                    {
                        Table.PerformRefClick();
                    }
                }
            }

            // Recalculation happens when the credit was filled here, or when the last validated
            // cell was on this same row and was not RemCode, RemText, Number1 or Number2, for
            // example a validation of DrMoney on row 3 followed by focus on row 3, while focus on
            // row 4 skips it.
            if (isCalc || (m_ValidatingRow != -1 &&
                      (m_ValidatingRow == args.Point.Y
                       && !string.IsNullOrEmpty(m_ValidatingCellName)
                       && m_ValidatingCellName != "RemCode"
                       && m_ValidatingCellName != "RemText"
                       && m_ValidatingCellName != "Number1"
                       && m_ValidatingCellName != "Number2")))
            {
                Controller.CalculateBudgetBalance(); //★アクティブ時にセル変更するたびに
            }
            // Clearing these means the next focus event reacts only to a validation that happens
            // after this one.
            m_ValidatingRow = -1;
            m_ValidatingCellName = string.Empty;
        }

        /// <summary>
        /// 行の科目について"税金計算区分"を取得する
        /// </summary>
        /// <param name="row">行</param>
        /// <param name="drCr">借貸区分</param>
        /// <returns>税金計算区分</returns>
        private TaxRoundType GetTaxRoundType(int row, DrCrMode drCr)
        {
            BEKmk kmkSimple = null;
            BEHojo hojo = null;
            BEHojo sho = null;

            // The rounding rule is resolved from the most specific level: the sub-code (sho), then
            // the middle/auxiliary code (hojo), then the account, then the company, and a level
            // set to TaxRoundType.Setting defers to the next one.
            kmkSimple = Controller.JournalMasters.GetKmk(GetKmkId(row, drCr), false);
            if (kmkSimple != null)
            {
                // The auxiliary code is looked up only when the account has auxiliary or middle
                // entries, so a row's stale auxiliary id on an account without them is ignored.
                if (kmkSimple.HojoCount > 0 || kmkSimple.CyuCount > 0)
                {
                    hojo = Controller.JournalMasters.GetHojo(GetHojoId(row, drCr));
                }
            }

            if (hojo != null)
            {
                // The sub-code is looked up only under an auxiliary code that has sub entries.
                if (hojo.ShoCount > 0)
                {
                    sho = Controller.JournalMasters.GetHojo(GetShoId(row, drCr));
                }
            }

            //伝票側補助
            if (sho != null && sho.TaxRoundMode != TaxRoundType.Setting)
            {
                return sho.TaxRoundMode;
            }

            //伝票側中科目
            if (hojo != null && hojo.TaxRoundMode != TaxRoundType.Setting)
            {
                // For example, an account set to Setting with an auxiliary code set to its own
                // rule and a sub-code set to Setting returns the auxiliary code's rule.
                return hojo.TaxRoundMode;
            }

            //科目側
            if (kmkSimple != null)
            {
                if (kmkSimple.TaxRoundMode != TaxRoundType.Setting)
                {
                    return kmkSimple.TaxRoundMode;
                }
                else
                {
                    //科目に指定がない場合で 自社
                    return Controller.XComp.Comp.TaxRoundMode;
                }
            }

            // Reached only when no account is found for the row, and callers then receive
            // TaxRoundType.Setting.
            return TaxRoundType.Setting;
        }
    }
}
