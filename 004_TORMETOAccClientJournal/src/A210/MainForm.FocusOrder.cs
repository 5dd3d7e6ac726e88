/*
 * Decides which cell in a journal entry row gets focus next, for two entry styles marked
 * InputProgramClass.Kokuyo and InputProgramClass.Rensou, and also totals the slip into the grid
 * footer. Each style's main method takes the row index, the name of the focused cell and a
 * direction flag. It looks up the row's debit and credit accounts in JournalMasters and reads the
 * flags in RefAndInputSetting, then walks an if/else chain keyed on the cell name. Some forward
 * steps go to shared helpers (GetNextCellName_Kmk, GetNextCellName_Hojo and the two tax/department
 * helpers), and the helpers get side-specific field names through GetDrCrDefine. State shared
 * across these methods is m_BEInputSlip, the form's Controller and the two per-side definitions.
 * When a cell name has no rule for the chosen direction, the main methods return an empty string.
 * CalcMoney is separate: it sums every row and writes three footer cells.
 */
using System.Windows.Forms;

using TORMETO.ClientTemplates.OutputClients;
using TORMETO.Controls;
using TORMETO.Acc.ClTools;
using TORMETO.ClientProxy.EDocIntegrationService;
using TORMETO.Acc.BusinessEntity;
using TORMETO.BaseFramework;

namespace TORMETO.Acc.Client.Journal.A210
{
    /// <summary>クライアントフォームクラスです。</summary>
    public partial class MainForm : JournalCommonClientBase, IOutputMainForm
    {
        #region 入力モードによって変化する項目の次項目名を取得

        /// <summary>
        /// 指定した行の入力方向により次にフォーカスをあてる項目名を返す（項目名決定ロジックのメイン部分）
        /// </summary>
        /// <param name="row">行</param>
        /// <param name="focusedCellName">項目名</param>
        /// <param name="direction"><c>true</c>:順方向/<c>false</c>:逆方向</param>
        /// <returns>項目定義名</returns>
        private string GetNextFocusCellNameKokuyo(int row, string focusedCellName, bool direction)
        {
            // Stays empty when no rule below matches the focused field and direction.
            string nextFocusCellName = string.Empty;

            // The cast works only when Controller is a JournalControllerCore. Any other type
            // throws. The row index is used directly on DataList below with no range check, so it
            // must already be valid.
            JournalControllerCore controller = (JournalControllerCore)this.Controller;
            // Both sides' accounts are looked up once, up front, so every branch sees the same
            // master data for this row. Either result can be null, and the branches check for that
            // before reading counts.
            BEKmk drKmk = controller.JournalMasters.GetKmk(m_BEInputSlip.DataList[row].DrKmkId, true);
            // Both lookups pass true as the second argument, so the debit and credit accounts are
            // read the same way. What that flag changes belongs to GetKmk.
            BEKmk crKmk = controller.JournalMasters.GetKmk(m_BEInputSlip.DataList[row].CrKmkId, true);
            // Enablement flags are computed for both sides even though each branch uses only one
            // of them.
            bool drTaxClassEnabled = JournalCommonTools.GetTaxClassEnabled(drKmk);
            // The flag helpers get drKmk or crKmk exactly as returned, null included. The branches
            // below then use these booleans with no separate null test of their own.
            bool crTaxClassEnabled = JournalCommonTools.GetTaxClassEnabled(crKmk);
            // Department availability also depends on the company settings, not just the account.
            bool drBuEnabled = JournalCommonTools.GetBuEnabled(drKmk, controller.XComp.Comp);
            bool crBuEnabled = JournalCommonTools.GetBuEnabled(crKmk, controller.XComp.Comp);

            // 順方向
            if (direction)
            {
                /* 科目コード項目からの移動 */
                if (focusedCellName == "DrKmkCode")
                {
                    // For an account code, the decision goes to GetNextCellName_Kmk with this side
                    // and the Kokuyo style. The Rensou method calls the same helper with Rensou
                    // instead.
                    nextFocusCellName = GetNextCellName_Kmk(row, DrCrMode.Dr, InputProgramClass.Kokuyo);
                }

                if (focusedCellName == "CrKmkCode")
                {
                    nextFocusCellName = GetNextCellName_Kmk(row, DrCrMode.Cr, InputProgramClass.Kokuyo);
                }

                /* 補助項目からの移動 */
                else if (focusedCellName == "DrHojoCode" || focusedCellName == "DrCyuCode")
                {
                    // Hojo and Cyu fields of one side share a single call to GetNextCellName_Hojo,
                    // which receives the row, the side and the Kokuyo style.
                    nextFocusCellName = GetNextCellName_Hojo(row, DrCrMode.Dr, InputProgramClass.Kokuyo);
                }

                else if (focusedCellName == "CrHojoCode" || focusedCellName == "CrCyuCode")
                {
                    nextFocusCellName = GetNextCellName_Hojo(row, DrCrMode.Cr, InputProgramClass.Kokuyo);
                }

                /* 補助枝番項目からの移動 */
                else if (focusedCellName == "DrShoCode")
                {
                    // In this entry style the debit sub-branch path ends at the remark and the
                    // credit path ends at CrMoney. The two sides therefore use different helpers.
                    nextFocusCellName = GetNextCellName_TaxAndBuAndRem(DrCrMode.Dr, drKmk);
                }

                else if (focusedCellName == "CrShoCode")
                {
                    // Example: if the credit account has its tax class enabled and IsSkipTaxClass
                    // is off, the helper returns the credit tax-class name from m_CrDefine. If
                    // both tax class and department are off, it returns the credit money name
                    // instead.
                    nextFocusCellName = GetNextCellName_TaxAndBuAndMoney(DrCrMode.Cr, crKmk);
                }

                /* 税区分項目からの移動 */
                else if (focusedCellName == "DrTaxClassCode")
                {
                    // After the debit tax class, department comes first when enabled; otherwise
                    // focus goes to whichever remark field the settings use.
                    if (drBuEnabled)
                    {
                        nextFocusCellName = "DrBuCode";
                    }
                    else if (controller.RefAndInputSetting.IsInputRemByCode)
                    {
                        nextFocusCellName = "RemCode";
                    }
                    else
                    {
                        nextFocusCellName = "RemText";
                    }
                }

                else if (focusedCellName == "CrTaxClassCode")
                {
                    // The credit side goes on to the amount, not the remark.
                    if (crBuEnabled)
                    {
                        nextFocusCellName = "CrBuCode";
                    }
                    else
                    {
                        // With no credit department, the credit amount follows the tax class
                        // directly. This matches the end of the credit sub-branch path above.
                        nextFocusCellName = "CrMoney";
                    }
                }

                /* 部門項目からの移動 */
                else if (focusedCellName == "DrBuCode")
                {
                    // From the debit department, the only possible targets are the two remark
                    // fields, and IsInputRemByCode alone decides between them.
                    if (controller.RefAndInputSetting.IsInputRemByCode)
                    {
                        nextFocusCellName = "RemCode";
                    }
                    else
                    {
                        nextFocusCellName = "RemText";
                    }
                }

                /* 金額項目からの移動 */
                else if (focusedCellName == "DrMoney")
                {
                    /* 借方金額が 0 でない場合は次は科目コード項目 */
                    if (m_BEInputSlip.DataList[row].DrMoney == 0)
                    {
                        if (controller.RefAndInputSetting.IsInputRemByCode)
                        {
                            nextFocusCellName = "RemCode";
                        }
                        else
                        {
                            nextFocusCellName = "RemText";
                        }
                    }
                    else
                    {
                        // The code reaches this point for any debit amount other than exactly 0,
                        // negative amounts included. A DrMoney of 0 takes the branch above and
                        // goes to a remark field.
                        nextFocusCellName = "DrKmkCode";
                    }
                }
                else if (focusedCellName == "CrMoney" || focusedCellName == "CrTaxMoney")
                {
                    // 貸借差額分の記入があるか
                    if (controller.RefAndInputSetting.IsUseBalanceJump && GetDrCrDiffMoneyToInputRow(row) > 0)
                    {
                        // Both conditions must hold: IsUseBalanceJump on and a positive row
                        // difference. Because of the short-circuit, the difference is computed
                        // only when the setting is on. Example: a difference of 500 goes to a
                        // remark field, while 0 or -500 falls to DrMoney.
                        if (controller.RefAndInputSetting.IsInputRemByCode)
                        {
                            nextFocusCellName = "RemCode";
                        }
                        else
                        {
                            nextFocusCellName = "RemText";
                        }
                    }
                    else
                    {
                        // CrTaxMoney follows the same route as CrMoney. Leaving either credit
                        // amount field goes to DrMoney unless the balance jump applies.
                        nextFocusCellName = "DrMoney";
                    }
                }

                /* 摘要項目からの移動 */
                else if (focusedCellName == "RemText")
                {
                    // When number fields are not skipped, the name stays empty and no target is
                    // chosen here.
                    if (controller.RefAndInputSetting.IsSkipNumbers)
                    {
                        // 貸借差額分の記入があるか
                        if (controller.RefAndInputSetting.IsUseBalanceJump && GetDrCrDiffMoneyToInputRow(row) < 0)
                        {
                            // The sign test here is the reverse of the credit-amount branch. A
                            // difference of -300 goes to DrMoney, and 0 or a positive value goes
                            // to CrKmkCode. The check runs only when IsSkipNumbers is on.
                            nextFocusCellName = "DrMoney";
                        }
                        else
                        {
                            nextFocusCellName = "CrKmkCode";
                        }
                    }
                }
                else if (focusedCellName == "Number2")
                {
                    // 貸借差額分の記入があるか
                    if (controller.RefAndInputSetting.IsUseBalanceJump && GetDrCrDiffMoneyToInputRow(row) < 0)
                    {
                        // Number2 uses the same test as RemText but without the IsSkipNumbers
                        // gate, so both routes out of the remark area land on the same targets.
                        nextFocusCellName = "DrMoney";
                    }
                    else
                    {
                        nextFocusCellName = "CrKmkCode";
                    }
                }
            }

            // 逆方向
            /* 科目コード項目からの移動 */
            else if (focusedCellName == "CrKmkCode")
            {
                // Backward from the credit account reaches the remark only when number fields are
                // skipped. Otherwise no target is set here.
                if (controller.RefAndInputSetting.IsSkipNumbers)
                {
                    if (controller.RefAndInputSetting.IsInputRemByCode)
                    {
                        nextFocusCellName = "RemCode";
                    }
                    else
                    {
                        nextFocusCellName = "RemText";
                    }
                }
            }

            /* 補助項目からの移動 */
            else if (focusedCellName == "DrHojoCode" || focusedCellName == "DrCyuCode")
            {
                // Hojo and Cyu fields always step back to their own account code.
                nextFocusCellName = "DrKmkCode";
            }

            else if (focusedCellName == "CrHojoCode" || focusedCellName == "CrCyuCode")
            {
                nextFocusCellName = "CrKmkCode";
            }

            /* 補助枝番項目からの移動 */
            else if (focusedCellName == "DrShoCode")
            {
                // A branch number always steps back to its Cyu field, not to Hojo.
                nextFocusCellName = "DrCyuCode";
            }

            else if (focusedCellName == "CrShoCode")
            {
                nextFocusCellName = "CrCyuCode";
            }

            /* 税区分項目からの移動 */
            else if (focusedCellName == "DrTaxClassCode")
            {
                // Going backward, a sub-account with a CyuCount takes priority over a plain Hojo.
                // ShoCode is targeted only when the resolved Hojo record has branch numbers.
                if (drKmk != null && drKmk.CyuCount > 0)
                {
                    // GetHojo can return null here. In that case the branch-number field is
                    // skipped and focus lands on DrCyuCode.
                    BEHojo drHojo = controller.JournalMasters.GetHojo(GetHojoId(row, DrCrMode.Dr));
                    if (drHojo != null && drHojo.ShoCount > 0)
                    {
                        // Example: an account with CyuCount 2 whose resolved Hojo record has
                        // ShoCount 3 gives DrShoCode. The same account with ShoCount 0 gives
                        // DrCyuCode. An account with CyuCount 0 and HojoCount 4 gives DrHojoCode.
                        nextFocusCellName = "DrShoCode";
                    }
                    else
                    {
                        nextFocusCellName = "DrCyuCode";
                    }
                }
                else if (drKmk != null && drKmk.HojoCount > 0)
                {
                    nextFocusCellName = "DrHojoCode";
                }
                else
                {
                    // A null drKmk also lands here, because both count tests require a found
                    // account. In that case focus falls back to the debit account code.
                    nextFocusCellName = "DrKmkCode";
                }
            }

            else if (focusedCellName == "CrTaxClassCode")
            {
                if (crKmk != null && crKmk.CyuCount > 0)
                {
                    // GetHojoId takes the credit side's sub-account from the row. If GetHojo finds
                    // no record, ShoCode is skipped and focus goes to CrCyuCode.
                    BEHojo crHojo = controller.JournalMasters.GetHojo(GetHojoId(row, DrCrMode.Cr));
                    if (crHojo != null && crHojo.ShoCount > 0)
                    {
                        nextFocusCellName = "CrShoCode";
                    }
                    else
                    {
                        nextFocusCellName = "CrCyuCode";
                    }
                }
                else if (crKmk != null && crKmk.HojoCount > 0)
                {
                    nextFocusCellName = "CrHojoCode";
                }
                else
                {
                    // As on the debit side, a null crKmk or an account with no Cyu and no Hojo
                    // ends at the credit account code.
                    nextFocusCellName = "CrKmkCode";
                }
            }

            /* 部門項目からの移動 */
            else if (focusedCellName == "DrBuCode")
            {
                // Tax class is reachable backward when it is not skipped, or when skipping applies
                // only in the forward direction (OnlyForwardSkipTaxClass).
                if (drTaxClassEnabled &&
                    (!controller.RefAndInputSetting.IsSkipTaxClass || controller.RefAndInputSetting.OnlyForwardSkipTaxClass))
                {
                    // Example: with IsSkipTaxClass on and OnlyForwardSkipTaxClass on, focus still
                    // lands here. With IsSkipTaxClass on and OnlyForwardSkipTaxClass off, the
                    // chain moves on to the sub-account checks.
                    nextFocusCellName = "DrTaxClassCode";
                }
                else if (drKmk != null && drKmk.CyuCount > 0)
                {
                    // When the tax class cannot be reached, the same Cyu/Sho, Hojo and account
                    // checks run as from the tax-class field.
                    BEHojo drHojo = controller.JournalMasters.GetHojo(GetHojoId(row, DrCrMode.Dr));
                    if (drHojo != null && drHojo.ShoCount > 0)
                    {
                        nextFocusCellName = "DrShoCode";
                    }
                    else
                    {
                        nextFocusCellName = "DrCyuCode";
                    }
                }
                else if (drKmk != null && drKmk.HojoCount > 0)
                {
                    nextFocusCellName = "DrHojoCode";
                }
                else
                {
                    nextFocusCellName = "DrKmkCode";
                }
            }

            else if (focusedCellName == "CrBuCode")
            {
                // This is the credit counterpart of the DrBuCode branch. The same two settings
                // gate whether the credit tax class can be reached.
                if (crTaxClassEnabled &&
                    (!controller.RefAndInputSetting.IsSkipTaxClass || controller.RefAndInputSetting.OnlyForwardSkipTaxClass))
                {
                    nextFocusCellName = "CrTaxClassCode";
                }
                else if (crKmk != null && crKmk.CyuCount > 0)
                {
                    BEHojo crHojo = controller.JournalMasters.GetHojo(GetHojoId(row, DrCrMode.Cr));
                    if (crHojo != null && crHojo.ShoCount > 0)
                    {
                        nextFocusCellName = "CrShoCode";
                    }
                    else
                    {
                        nextFocusCellName = "CrCyuCode";
                    }
                }
                else if (crKmk != null && crKmk.HojoCount > 0)
                {
                    nextFocusCellName = "CrHojoCode";
                }
                else
                {
                    nextFocusCellName = "CrKmkCode";
                }
            }

            /* 摘要項目からの移動 */
            else if (focusedCellName == "RemCode")
            {
                // Backward from RemCode, focus climbs the debit side in reverse: department, tax
                // class, branch, sub, then account.
                if (drBuEnabled)
                {
                    // RemCode always climbs the debit side here, because going forward in this
                    // style the debit tax class and department lead on to the remark fields.
                    nextFocusCellName = "DrBuCode";
                }
                else if (drTaxClassEnabled &&
                    (!controller.RefAndInputSetting.IsSkipTaxClass || controller.RefAndInputSetting.OnlyForwardSkipTaxClass))
                {
                    nextFocusCellName = "DrTaxClassCode";
                }
                else if (drKmk != null && drKmk.CyuCount > 0)
                {
                    BEHojo drHojo = controller.JournalMasters.GetHojo(GetHojoId(row, DrCrMode.Dr));
                    if (drHojo != null && drHojo.ShoCount > 0)
                    {
                        nextFocusCellName = "DrShoCode";
                    }
                    else
                    {
                        nextFocusCellName = "DrCyuCode";
                    }
                }
                else if (drKmk != null && drKmk.HojoCount > 0)
                {
                    nextFocusCellName = "DrHojoCode";
                }
                else
                {
                    nextFocusCellName = "DrKmkCode";
                }
            }

            else if (focusedCellName == "RemText")
            {
                // The remark text only drives backward movement when remarks are not entered by
                // code. Otherwise RemCode precedes it and the name stays empty.
                if (!controller.RefAndInputSetting.IsInputRemByCode)
                {
                    // The order below is the same as in the RemCode branch: department, tax class,
                    // branch or Cyu, Hojo, then account.
                    if (drBuEnabled)
                    {
                        nextFocusCellName = "DrBuCode";
                    }
                    else if (drTaxClassEnabled &&
                        (!controller.RefAndInputSetting.IsSkipTaxClass || controller.RefAndInputSetting.OnlyForwardSkipTaxClass))
                    {
                        nextFocusCellName = "DrTaxClassCode";
                    }
                    else if (drKmk != null && drKmk.CyuCount > 0)
                    {
                        BEHojo drHojo = controller.JournalMasters.GetHojo(GetHojoId(row, DrCrMode.Dr));
                        if (drHojo != null && drHojo.ShoCount > 0)
                        {
                            nextFocusCellName = "DrShoCode";
                        }
                        else
                        {
                            nextFocusCellName = "DrCyuCode";
                        }
                    }
                    else if (drKmk != null && drKmk.HojoCount > 0)
                    {
                        nextFocusCellName = "DrHojoCode";
                    }
                    else
                    {
                        nextFocusCellName = "DrKmkCode";
                    }
                }
            }

            /* 金額項目からの移動 */
            else if (focusedCellName == "CrMoney")
            {
                // Backward from the credit amount, focus climbs the credit side in reverse order
                // and stops at the account when nothing else is enabled.
                if (crBuEnabled)
                {
                    nextFocusCellName = "CrBuCode";
                }
                else if (crTaxClassEnabled &&
                    (!controller.RefAndInputSetting.IsSkipTaxClass || controller.RefAndInputSetting.OnlyForwardSkipTaxClass))
                {
                    // When the department is disabled, the tax class is next if the same skip
                    // settings allow it going backward.
                    nextFocusCellName = "CrTaxClassCode";
                }
                else if (crKmk != null && crKmk.CyuCount > 0)
                {
                    BEHojo crHojo = controller.JournalMasters.GetHojo(GetHojoId(row, DrCrMode.Cr));
                    if (crHojo != null && crHojo.ShoCount > 0)
                    {
                        nextFocusCellName = "CrShoCode";
                    }
                    else
                    {
                        nextFocusCellName = "CrCyuCode";
                    }
                }
                else if (crKmk != null && crKmk.HojoCount > 0)
                {
                    nextFocusCellName = "CrHojoCode";
                }
                else
                {
                    nextFocusCellName = "CrKmkCode";
                }
            }

            // Names with no rule in the chosen direction return the empty string set at the start.
            // Going backward in this style, that includes DrKmkCode, DrMoney, Number2 and
            // CrTaxMoney.
            return nextFocusCellName;
        }

        /// <summary>
        /// 指定した行の入力モードにより次にフォーカスをあてる項目名を返す（科目２補助２枝番２・税・部門・金額のロジック共通処理部分）
        /// </summary>
        /// <param name="drCr">貸借区分</param>
        /// <param name="kmk">科目</param>
        /// <returns>項目定義名</returns>
        private string GetNextCellName_TaxAndBuAndRem(DrCrMode drCr, BEKmk kmk)
        {
            // Every branch below assigns a field name, so this helper never returns the empty
            // string.
            string nextFocusCellName = string.Empty;

            JournalControllerCore controller = (JournalControllerCore)this.Controller;
            // Field names come from the side's definition, so one routine serves both debit and
            // credit.
            IDrCrDefine define = GetDrCrDefine(drCr);

            // Forward movement honours IsSkipTaxClass fully. The backward branches instead also
            // allow OnlyForwardSkipTaxClass.
            if (JournalCommonTools.GetTaxClassEnabled(kmk) && !controller.RefAndInputSetting.IsSkipTaxClass)
            {
                // BodyTaxClassCodeName is read from m_DrDefine or m_CrDefine, so with DrCrMode.Dr
                // the result is the debit tax-class field name.
                nextFocusCellName = define.BodyTaxClassCodeName;
            }
            else if (JournalCommonTools.GetBuEnabled(kmk, controller.XComp.Comp))
            {
                // Department enablement is checked against XComp.Comp, as in the main methods. A
                // department disabled for the company is skipped here too.
                nextFocusCellName = define.BodyBuCodeName;
            }
            else if (controller.RefAndInputSetting.IsInputRemByCode)
            {
                // Kokuyo calls this helper only for DrShoCode. So the remark follows the debit
                // sub-branch when neither tax class nor department is enabled.
                nextFocusCellName = "RemCode";
            }
            else
            {
                nextFocusCellName = "RemText";
            }

            return nextFocusCellName;
        }

        /// <summary>
        /// 指定した行の入力モードにより次にフォーカスをあてる項目名を返す（科目２補助２枝番２・税・部門・金額のロジック共通処理部分）
        /// </summary>
        /// <param name="drCr">貸借区分</param>
        /// <param name="kmk">科目</param>
        /// <returns>項目定義名</returns>
        private string GetNextCellName_TaxAndBuAndMoney(DrCrMode drCr, BEKmk kmk)
        {
            // Every branch below assigns a field name, so the result is never empty.
            string nextFocusCellName = string.Empty;

            JournalControllerCore controller = (JournalControllerCore)this.Controller;
            // A DrCrMode other than Dr or Cr throws here, before any setting or master data is
            // read.
            IDrCrDefine define = GetDrCrDefine(drCr);

            // Same order as the remark variant: tax class, then department, then this side's money
            // field in place of the remark.
            if (JournalCommonTools.GetTaxClassEnabled(kmk) && !controller.RefAndInputSetting.IsSkipTaxClass)
            {
                nextFocusCellName = define.BodyTaxClassCodeName;
            }
            else if (JournalCommonTools.GetBuEnabled(kmk, controller.XComp.Comp))
            {
                nextFocusCellName = define.BodyBuCodeName;
            }
            else
            {
                // BodyMoneyName is the side's own amount field. Kokuyo uses this helper only for
                // CrShoCode, while Rensou uses it for the branch numbers of both sides.
                nextFocusCellName = define.BodyMoneyName;
            }

            return nextFocusCellName;
        }

        /// <summary>
        /// Only Debit and Credit are accepted. Any other value throws rather than returning a null
        /// definition.
        /// </summary>
        private IDrCrDefine GetDrCrDefine(DrCrMode drCr)
        {
            // The stored per-side definitions are returned as they are held by the form. Callers
            // read field names from them and do not change them here.
            switch (drCr)
            {
                case DrCrMode.Dr:
                    return this.m_DrDefine;
                case DrCrMode.Cr:
                    return this.m_CrDefine;
                default:
                    // Any DrCrMode value other than Dr and Cr ends up here, including a value cast
                    // from an integer that has no named member.
                    throw new TormetoArgumentException("想定していない貸借区分が渡されました。");
            }
        }

        #endregion

        #region 連想入力

        /// <summary>
        /// 指定した行の入力方向により次にフォーカスをあてる項目名を返す（項目名決定ロジックのメイン部分）
        /// </summary>
        /// <param name="row">行</param>
        /// <param name="focusedCellName">項目名</param>
        /// <param name="direction"><c>true</c>:順方向/<c>false</c>:逆方向</param>
        /// <returns>項目定義名</returns>
        private string GetNextFocusCellNameRensou(int row, string focusedCellName, bool direction)
        {
            string nextFocusCellName = string.Empty;

            JournalControllerCore controller = (JournalControllerCore)this.Controller;
            // The account lookups and enablement flags are the same as in the Kokuyo method. The
            // two methods differ in the transitions that follow.
            BEKmk drKmk = controller.JournalMasters.GetKmk(m_BEInputSlip.DataList[row].DrKmkId, true);
            BEKmk crKmk = controller.JournalMasters.GetKmk(m_BEInputSlip.DataList[row].CrKmkId, true);
            bool drTaxClassEnabled = JournalCommonTools.GetTaxClassEnabled(drKmk);
            bool crTaxClassEnabled = JournalCommonTools.GetTaxClassEnabled(crKmk);
            bool drBuEnabled = JournalCommonTools.GetBuEnabled(drKmk, controller.XComp.Comp);
            bool crBuEnabled = JournalCommonTools.GetBuEnabled(crKmk, controller.XComp.Comp);

            // 順方向
            if (direction)
            {
                /* 科目コード項目からの移動 */
                if (focusedCellName == "DrKmkCode")
                {
                    // This is the same helper as in Kokuyo, given InputProgramClass.Rensou
                    // instead.
                    nextFocusCellName = GetNextCellName_Kmk(row, DrCrMode.Dr, InputProgramClass.Rensou);
                }

                else if (focusedCellName == "CrKmkCode")
                {
                    nextFocusCellName = GetNextCellName_Kmk(row, DrCrMode.Cr, InputProgramClass.Rensou);
                }

                /* 補助項目からの移動 */
                else if (focusedCellName == "DrHojoCode" || focusedCellName == "DrCyuCode")
                {
                    nextFocusCellName = GetNextCellName_Hojo(row, DrCrMode.Dr, InputProgramClass.Rensou);
                }

                else if (focusedCellName == "CrHojoCode" || focusedCellName == "CrCyuCode")
                {
                    nextFocusCellName = GetNextCellName_Hojo(row, DrCrMode.Cr, InputProgramClass.Rensou);
                }

                /* 補助枝番項目からの移動 */
                else if (focusedCellName == "DrShoCode")
                {
                    // Unlike Kokuyo, the debit branch number also ends at its own money field,
                    // DrMoney, when tax class and department are both off.
                    nextFocusCellName = GetNextCellName_TaxAndBuAndMoney(DrCrMode.Dr, drKmk);
                }

                else if (focusedCellName == "CrShoCode")
                {
                    nextFocusCellName = GetNextCellName_TaxAndBuAndMoney(DrCrMode.Cr, crKmk);
                }

                /* 税区分項目からの移動 */
                else if (focusedCellName == "DrTaxClassCode")
                {
                    // In association entry, the debit tax class leads to DrMoney, since the amount
                    // follows each side here.
                    if (drBuEnabled)
                    {
                        // The debit tax class here leads to DrBuCode or DrMoney, never to a remark
                        // field.
                        nextFocusCellName = "DrBuCode";
                    }
                    else
                    {
                        nextFocusCellName = "DrMoney";
                    }
                }

                else if (focusedCellName == "CrTaxClassCode")
                {
                    if (crBuEnabled)
                    {
                        nextFocusCellName = "CrBuCode";
                    }
                    else
                    {
                        nextFocusCellName = "CrMoney";
                    }
                }

                /* 金額項目からの移動 */
                else if (focusedCellName == "DrMoney" || focusedCellName == "DrTaxMoney")
                {
                    // 貸借差額分の記入があるか
                    if (controller.RefAndInputSetting.IsUseBalanceJump && GetDrCrDiffMoneyToInputRow(row) < 0)
                    {
                        /* 差額分は摘要コードか摘要テキストへ移動 */
                        if (controller.RefAndInputSetting.IsInputRemByCode)
                        {
                            // A negative difference sends focus to a remark, which is the opposite
                            // sign from the Kokuyo credit-amount test. Example: -200 with
                            // IsUseBalanceJump on goes to RemCode or RemText, and 0 or 200 goes to
                            // CrKmkCode.
                            nextFocusCellName = "RemCode";
                        }
                        else
                        {
                            nextFocusCellName = "RemText";
                        }
                    }
                    else
                    {
                        // DrTaxMoney takes the same route as DrMoney, so leaving either debit
                        // amount field without a balance jump goes to the credit account code.
                        nextFocusCellName = "CrKmkCode";
                    }
                }

                else if (focusedCellName == "CrMoney" || focusedCellName == "CrTaxMoney")
                {
                    // After the credit amount, focus always goes to the remark in this style, with
                    // no balance check.
                    if (controller.RefAndInputSetting.IsInputRemByCode)
                    {
                        nextFocusCellName = "RemCode";
                    }
                    else
                    {
                        nextFocusCellName = "RemText";
                    }
                }

                /* 摘要項目からの移動 */
                else if (focusedCellName == "RemText")
                {
                    // Without IsSkipNumbers the name stays empty, so RemText has no forward target
                    // in this style.
                    if (controller.RefAndInputSetting.IsSkipNumbers)
                    {
                        // 貸借差額分の記入があるか
                        if (controller.RefAndInputSetting.IsUseBalanceJump && GetDrCrDiffMoneyToInputRow(row) > 0)
                        {
                            // A positive difference, such as 300, returns to CrKmkCode. A
                            // difference of 0 or below goes to DrKmkCode.
                            nextFocusCellName = "CrKmkCode";
                        }
                        else
                        {
                            nextFocusCellName = "DrKmkCode";
                        }
                    }
                }
                else if (focusedCellName == "Number2")
                {
                    // 貸借差額分の記入があるか
                    if (controller.RefAndInputSetting.IsUseBalanceJump && GetDrCrDiffMoneyToInputRow(row) > 0)
                    {
                        // Number2 runs the same positive-difference test as RemText, with no
                        // IsSkipNumbers gate.
                        nextFocusCellName = "CrKmkCode";
                    }
                    else
                    {
                        nextFocusCellName = "DrKmkCode";
                    }
                }
            }

            // 逆方向
            /* 科目コード項目からの移動 */
            else if (focusedCellName == "DrKmkCode")
            {
                // In association entry, backward from the debit account wraps round to the remark
                // only when number fields are skipped.
                if (controller.RefAndInputSetting.IsSkipNumbers)
                {
                    if (controller.RefAndInputSetting.IsInputRemByCode)
                    {
                        nextFocusCellName = "RemCode";
                    }
                    else
                    {
                        nextFocusCellName = "RemText";
                    }
                }
            }

            /* 補助項目からの移動 */
            else if (focusedCellName == "DrHojoCode" || focusedCellName == "DrCyuCode")
            {
                nextFocusCellName = "DrKmkCode";
            }

            else if (focusedCellName == "CrHojoCode" || focusedCellName == "CrCyuCode")
            {
                nextFocusCellName = "CrKmkCode";
            }

            /* 補助枝番項目からの移動 */
            else if (focusedCellName == "DrShoCode")
            {
                nextFocusCellName = "DrCyuCode";
            }

            else if (focusedCellName == "CrShoCode")
            {
                nextFocusCellName = "CrCyuCode";
            }

            /* 税区分項目からの移動 */
            else if (focusedCellName == "DrTaxClassCode")
            {
                // In association entry the Hojo count is checked before CyuCount, which is the
                // reverse of the other entry style. When the account has neither, the name stays
                // empty.
                if (drKmk != null)
                {
                    if (drKmk.HojoCount > 0)
                    {
                        nextFocusCellName = "DrHojoCode";
                    }
                    else if (drKmk.CyuCount > 0)
                    {
                        BEHojo drHojo = controller.JournalMasters.GetHojo(GetHojoId(row, DrCrMode.Dr));
                        if (drHojo != null && drHojo.ShoCount > 0)
                        {
                            nextFocusCellName = "DrShoCode";
                        }
                        else
                        {
                            nextFocusCellName = "DrCyuCode";
                        }
                    }
                }
                else
                {
                    // Only a null debit account reaches DrKmkCode. In the Kokuyo branch, a found
                    // account with no sub-accounts also goes there.
                    nextFocusCellName = "DrKmkCode";
                }
            }

            else if (focusedCellName == "CrTaxClassCode")
            {
                // Same order as the debit side: HojoCount first, then CyuCount. If both are zero,
                // no target is set here.
                if (crKmk != null)
                {
                    if (crKmk.HojoCount > 0)
                    {
                        nextFocusCellName = "CrHojoCode";
                    }
                    else if (crKmk.CyuCount > 0)
                    {
                        BEHojo crHojo = controller.JournalMasters.GetHojo(GetHojoId(row, DrCrMode.Cr));
                        if (crHojo != null && crHojo.ShoCount > 0)
                        {
                            nextFocusCellName = "CrShoCode";
                        }
                        else
                        {
                            nextFocusCellName = "CrCyuCode";
                        }
                    }
                }
                else
                {
                    // The credit side has the same rule: only a null crKmk falls back to the
                    // credit account code.
                    nextFocusCellName = "CrKmkCode";
                }
            }

            /* 部門項目からの移動 */
            else if (focusedCellName == "DrBuCode")
            {
                // When the account is found but has no sub-accounts, this branch sets nothing.
                // DrKmkCode is chosen only when drKmk itself is null.
                if (drTaxClassEnabled &&
                    (!controller.RefAndInputSetting.IsSkipTaxClass || controller.RefAndInputSetting.OnlyForwardSkipTaxClass))
                {
                    nextFocusCellName = "DrTaxClassCode";
                }
                else if (drKmk != null)
                {
                    if (drKmk.HojoCount > 0)
                    {
                        nextFocusCellName = "DrHojoCode";
                    }
                    else if (drKmk.CyuCount > 0)
                    {
                        BEHojo drHojo = controller.JournalMasters.GetHojo(GetHojoId(row, DrCrMode.Dr));
                        if (drHojo != null && drHojo.ShoCount > 0)
                        {
                            nextFocusCellName = "DrShoCode";
                        }
                        else
                        {
                            nextFocusCellName = "DrCyuCode";
                        }
                    }
                }
                else
                {
                    nextFocusCellName = "DrKmkCode";
                }
            }

            else if (focusedCellName == "CrBuCode")
            {
                // This is the credit counterpart of DrBuCode. If crKmk is found with HojoCount and
                // CyuCount both 0 and the tax class cannot be reached, the result is empty.
                if (crTaxClassEnabled &&
                    (!controller.RefAndInputSetting.IsSkipTaxClass || controller.RefAndInputSetting.OnlyForwardSkipTaxClass))
                {
                    nextFocusCellName = "CrTaxClassCode";
                }
                else if (crKmk != null)
                {
                    if (crKmk.HojoCount > 0)
                    {
                        nextFocusCellName = "CrHojoCode";
                    }
                    else if (crKmk.CyuCount > 0)
                    {
                        BEHojo crHojo = controller.JournalMasters.GetHojo(GetHojoId(row, DrCrMode.Cr));
                        if (crHojo != null && crHojo.ShoCount > 0)
                        {
                            nextFocusCellName = "CrShoCode";
                        }
                        else
                        {
                            nextFocusCellName = "CrCyuCode";
                        }
                    }
                }
                else
                {
                    nextFocusCellName = "CrKmkCode";
                }
            }

            /* 摘要項目からの移動 */
            else if (focusedCellName == "RemText")
            {
                // When remarks are entered by code, nothing is set here, so RemText gets no
                // backward target in this style.
                if (!controller.RefAndInputSetting.IsInputRemByCode)
                {
                    // Going backward from RemText leads to CrMoney. This is the reverse of the
                    // forward step from CrMoney to a remark field in this style.
                    nextFocusCellName = "CrMoney";
                }
            }

            /* 金額項目からの移動 */
            else if (focusedCellName == "DrMoney")
            {
                // Same reverse climb as the credit amount. An account found with no sub-accounts
                // leaves the name empty.
                if (drBuEnabled)
                {
                    // Going backward from DrMoney climbs the debit side. This is the reverse of
                    // the forward debit path, which ends at DrMoney.
                    nextFocusCellName = "DrBuCode";
                }
                else if (drTaxClassEnabled &&
                    (!controller.RefAndInputSetting.IsSkipTaxClass || controller.RefAndInputSetting.OnlyForwardSkipTaxClass))
                {
                    nextFocusCellName = "DrTaxClassCode";
                }
                else if (drKmk != null)
                {
                    if (drKmk.HojoCount > 0)
                    {
                        nextFocusCellName = "DrHojoCode";
                    }
                    else if (drKmk.CyuCount > 0)
                    {
                        BEHojo drHojo = controller.JournalMasters.GetHojo(GetHojoId(row, DrCrMode.Dr));
                        if (drHojo != null && drHojo.ShoCount > 0)
                        {
                            nextFocusCellName = "DrShoCode";
                        }
                        else
                        {
                            nextFocusCellName = "DrCyuCode";
                        }
                    }
                }
                else
                {
                    nextFocusCellName = "DrKmkCode";
                }
            }

            else if (focusedCellName == "CrMoney")
            {
                // This mirrors the DrMoney branch on the credit side and reverses the forward
                // credit path that ends at CrMoney.
                if (crBuEnabled)
                {
                    nextFocusCellName = "CrBuCode";
                }
                else if (crTaxClassEnabled &&
                    (!controller.RefAndInputSetting.IsSkipTaxClass || controller.RefAndInputSetting.OnlyForwardSkipTaxClass))
                {
                    nextFocusCellName = "CrTaxClassCode";
                }
                else if (crKmk != null)
                {
                    if (crKmk.HojoCount > 0)
                    {
                        nextFocusCellName = "CrHojoCode";
                    }
                    else if (crKmk.CyuCount > 0)
                    {
                        BEHojo crHojo = controller.JournalMasters.GetHojo(GetHojoId(row, DrCrMode.Cr));
                        if (crHojo != null && crHojo.ShoCount > 0)
                        {
                            nextFocusCellName = "CrShoCode";
                        }
                        else
                        {
                            nextFocusCellName = "CrCyuCode";
                        }
                    }
                }
                else
                {
                    nextFocusCellName = "CrKmkCode";
                }
            }

            // Backward names with no branch in this method, such as CrKmkCode, RemCode and
            // CrTaxMoney, return the empty string.
            return nextFocusCellName;
        }
        #endregion

        #region 金額の計算

        /// <summary>
        /// 貸借の集計を計算する
        /// </summary>
        public void CalcMoney()
        {
            // Decimal keeps currency sums exact without rounding drift.
            decimal drTotal = 0;
            decimal crTotal = 0;
            // diff keeps its initial 0 only until it is set after the loop.
            decimal diff = 0;

            // Every row in DataList is summed, including rows whose amounts are zero. With an
            // empty list, all three footer cells show 0.
            m_BEInputSlip.DataList.ForEach(delegate(BEInputSlipData slipData)
            {
                // The anonymous delegate captures drTotal and crTotal, so each addition inside
                // ForEach updates the locals declared above.
                drTotal += slipData.DrMoney;
                // Tax is added to the total only when it is entered in its own field as a
                // tax-excluded amount. In other modes DrMoney is added on its own, with no
                // separate tax.
                if (slipData.DrTaxCalcMode == TaxCalcMode.TaxExcludedFieldInput)
                {
                    // Example: DrMoney 1000 with DrTaxMoney 100 in TaxExcludedFieldInput adds 1100
                    // to the debit total. The same row in any other mode adds only 1000.
                    drTotal += slipData.DrTaxMoney;
                }

                crTotal += slipData.CrMoney;
                if (slipData.CrTaxCalcMode == TaxCalcMode.TaxExcludedFieldInput)
                {
                    // The credit side follows the same rule, based on the row's own CrTaxCalcMode,
                    // which can differ from the debit mode on the same row.
                    crTotal += slipData.CrTaxMoney;
                }
            });

            // A positive diff means the debit total is larger. For example, totals of 1100 and
            // 1000 give 100, and the reverse gives -100.
            diff = drTotal - crTotal;
            // All three footer cells are written on every call, so calling again after any row
            // change replaces the earlier totals.
            Table.SetFootCellValue("DrTotal", drTotal);
            Table.SetFootCellValue("CrTotal", crTotal);
            Table.SetFootCellValue("Diff", diff);
        }

        /// <summary>
        /// This overload passes the row and side through unchanged to the three-argument CalcTax.
        /// </summary>
        private void CalcTax(int row, DrCrMode drCr)
        {
            // Passes false for the third argument. The meaning of that flag belongs to the
            // overload.
            this.CalcTax(row, drCr, false);
        }

        #endregion
    }
}
