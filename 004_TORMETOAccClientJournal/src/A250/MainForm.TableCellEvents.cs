/*
 * Supplies, validates and routes the table cells of the single journal entry held in
 * m_DisplayEntity. SetTableForDisplayEntity answers the table's request for a cell value by cell
 * name, and Table_ClickRefButton opens the matching reference dialog. Table_ValidatingCell writes
 * accepted input into the entity through the Validate*, Set* and SetMaster* methods, then leaves
 * m_NextCellName, m_DoSave and m_RegistCause set for Table_LostCellFocus. Table_LostCellFocus
 * reads those fields to move focus, auto-fill a department, or disable the money cells, so it
 * depends on the validating handler having run first for the same cell. Table_ValidatedCell and
 * Table_CellValueChanged handle the clean-up and change-marking steps.
 */
using System;
using System.Windows.Forms;
using TORMETO.Acc.BusinessEntity;
using TORMETO.Acc.ClCommon;
using TORMETO.BaseFramework;
using TORMETO.Controls;
using TORMETO.Acc.ClTools;
using TORMETO.ClientTemplates;


namespace TORMETO.Acc.Client.Journal.A250
{
    /// <summary>
    /// A250 メインフォーム（伝票ビュー）
    /// </summary>
    public partial class MainForm : JournalCommonClientBase
    {
        /// <summary>
        /// 伝票オブジェクトをテーブルに設定する。
        /// </summary>
        /// <param name="args"></param>
        private void SetTableForDisplayEntity(DemandCellEventArgs args)
        {
            // DefineLeftRight turns the entry's main debit/credit mode into a side, and the money
            // and tax branches below use it. The cells on the other side return early, so they get
            // no value.
            bool LeftSide = DefineLeftRight(m_DisplayEntity.MainDrCrMode);

            // Each branch sets args.NewValue only when there is something to show, so a zero
            // amount, an empty date or a missing master leaves the cell as the caller supplied it.
            // A name that matches no branch, including a tax class cell whose display style does
            // not match its condition, falls to the final else and gets an empty string.
            if (args.Name == "Date")
            {
                IntDate date = m_DisplayEntity.Date;
                // An empty date leaves NewValue untouched, so the cell shows nothing rather than
                // an empty date value.
                if (date != IntDate.Empty)
                {
                    args.NewValue = date;
                }
            }
            else if (args.Name == "JournalNum")
            {
                int num = m_DisplayEntity.JournalNumber;
                // A stored number is shown only when journal numbering is in use and the number is
                // non-zero. Otherwise, under the controller's auto-number mode, the "自動"
                // placeholder is shown unless the row is an error line. m_LineTotalMoneyList is
                // indexed by args.RowIndex, so it must hold an entry for every row the table asks
                // about.
                if ((this.Controller.XComp.Comp.JournalNumberMode != JournalNumberMode.NotUse)
                    && (num != 0))
                {
                    args.NewValue = num;
                }
                else if (this.Controller.AutoNumberMode && !m_LineTotalMoneyList[args.RowIndex].IsErrorLine)
                {
                    args.NewValue = "自動";
                }
            }
            else if (args.Name == "MainTaxClassCode" && this.Controller.DisplaySlipStyle == DisplaySlipStyle.KanaStyle)
            {
                // In kana style the tax class code is shown. In name style this branch is skipped,
                // and the code cell falls through to the empty-string default.
                BETaxClass taxClass = this.Controller.JournalMasters.GetTaxClass(m_DisplayEntity.MainTaxClassId);
                args.NewValue = taxClass == null ? string.Empty : taxClass.Code;
            }
            else if (args.Name == "MainTaxClassName" && this.Controller.DisplaySlipStyle == DisplaySlipStyle.NameStyle)
            {
                BETaxClass taxClass = this.Controller.JournalMasters.GetTaxClass(m_DisplayEntity.MainTaxClassId);
                args.NewValue = taxClass == null ? string.Empty : taxClass.Name;
            }
            else if (args.Name == "MainBuCode")
            {
                // The department cells are filled only when GetBuEnabled allows a department for
                // the main account. Otherwise NewValue is not touched. The name cell below repeats
                // the same check.
                var kmk = this.Controller.JournalMasters.GetKmk(m_DisplayEntity.MainKmkId, false);
                if (JournalCommonTools.GetBuEnabled(kmk, Controller.XComp.Comp))
                {
                    BEBu bu = this.Controller.JournalMasters.GetBu(m_DisplayEntity.MainBuId, false);
                    args.NewValue = (bu == null ? string.Empty : bu.Code);
                }
            }
            else if (args.Name == "MainBuText")
            {
                var kmk = this.Controller.JournalMasters.GetKmk(m_DisplayEntity.MainKmkId, false);
                if (JournalCommonTools.GetBuEnabled(kmk, Controller.XComp.Comp))
                {
                    BEBu bu = this.Controller.JournalMasters.GetBu(m_DisplayEntity.MainBuId, false);
                    args.NewValue = (bu == null ? string.Empty : bu.Name);
                }
            }
            else if (args.Name == "KmkCode")
            {
                // The columns from here on describe the matching side, so they read the Match* ids
                // instead of the Main* ids.
                BEKmk kmk = this.Controller.JournalMasters.GetKmk(m_DisplayEntity.MatchKmkId, false);
                args.NewValue = (kmk == null ? string.Empty : kmk.Code);
            }
            else if (args.Name == "KmkText")
            {
                BEKmk kmk = this.Controller.JournalMasters.GetKmk(m_DisplayEntity.MatchKmkId, false);
                args.NewValue = (kmk == null ? string.Empty : kmk.Name);
            }
            else if (args.Name == "HojoCode")
            {
                BEHojo hojo = this.Controller.JournalMasters.GetHojo(m_DisplayEntity.MatchHojoId);
                // One MatchHojoId backs both the HojoCode and CyuCode columns. The master's
                // HojoType decides which of the two shows the code, and the other shows an empty
                // string, while HojoText shows the name for either type.
                args.NewValue = ((hojo != null) && (hojo.HojoType == HojoType.Hojo) ? hojo.Code : string.Empty);
            }
            else if (args.Name == "CyuCode")
            {
                BEHojo hojo = this.Controller.JournalMasters.GetHojo(m_DisplayEntity.MatchHojoId);
                args.NewValue = ((hojo != null) && (hojo.HojoType == HojoType.Cyu) ? hojo.Code : string.Empty);
            }
            else if (args.Name == "HojoText")
            {
                BEHojo hojo = this.Controller.JournalMasters.GetHojo(m_DisplayEntity.MatchHojoId);
                args.NewValue = (hojo == null ? string.Empty : hojo.Name);
            }
            else if (args.Name == "ShoCode")
            {
                BEHojo sho = this.Controller.JournalMasters.GetHojo(m_DisplayEntity.MatchShoId);
                args.NewValue = (sho == null ? string.Empty : sho.Code);
            }
            else if (args.Name == "ShoText")
            {
                BEHojo sho = this.Controller.JournalMasters.GetHojo(m_DisplayEntity.MatchShoId);
                args.NewValue = (sho == null ? string.Empty : sho.Name);
            }
            else if (args.Name == "BuCode")
            {
                var kmk = this.Controller.JournalMasters.GetKmk(m_DisplayEntity.MatchKmkId, false);
                if (JournalCommonTools.GetBuEnabled(kmk, Controller.XComp.Comp))
                {
                    BEBu bu = this.Controller.JournalMasters.GetBu(m_DisplayEntity.MatchBuId, false);
                    args.NewValue = (bu == null ? string.Empty : bu.Code);
                }
            }
            else if (args.Name == "BuName")
            {
                var kmk = this.Controller.JournalMasters.GetKmk(m_DisplayEntity.MatchKmkId, false);
                if (JournalCommonTools.GetBuEnabled(kmk, Controller.XComp.Comp))
                {
                    BEBu bu = this.Controller.JournalMasters.GetBu(m_DisplayEntity.MatchBuId, false);
                    args.NewValue = (bu == null ? string.Empty : bu.Name);
                }
            }
            else if (args.Name == "TaxClassCode" && this.Controller.DisplaySlipStyle == DisplaySlipStyle.KanaStyle)
            {
                BETaxClass taxClass = this.Controller.JournalMasters.GetTaxClass(m_DisplayEntity.MatchTaxClassId);
                args.NewValue = taxClass == null ? string.Empty : taxClass.Code;
            }
            else if (args.Name == "TaxClassName" && this.Controller.DisplaySlipStyle == DisplaySlipStyle.NameStyle)
            {
                BETaxClass taxClass = this.Controller.JournalMasters.GetTaxClass(m_DisplayEntity.MatchTaxClassId);
                args.NewValue = taxClass == null ? string.Empty : taxClass.Name;
            }
            else if (args.Name == "LeftMoney")
            {
                // When the main side is the right side, this return leaves the left money cell
                // unset. A zero amount also shows blank.
                if (!LeftSide)
                {
                    return;
                }
                if (m_DisplayEntity.Money != decimal.Zero)
                {
                    args.NewValue = m_DisplayEntity.Money;
                }
            }
            else if (args.Name == "LeftTaxCalcMode")
            {
                if (!LeftSide)
                {
                    return;
                }
                if (m_DisplayEntity.TaxMoney != decimal.Zero)
                {
                    // The marker is "(" for Naibu tax and ">" for Soto tax. Any other mode, or a
                    // zero tax amount, leaves the cell blank.
                    if (m_DisplayEntity.TaxCalcMode == TaxCalcMode.Naibu)
                    {
                        args.NewValue = "(";
                    }
                    else if (m_DisplayEntity.TaxCalcMode == TaxCalcMode.Soto)
                    {
                        args.NewValue = ">";
                    }
                }
            }
            else if (args.Name == "LeftTaxMoney")
            {
                if (!LeftSide)
                {
                    return;
                }
                if (m_DisplayEntity.TaxMoney != decimal.Zero)
                {
                    args.NewValue = m_DisplayEntity.TaxMoney;
                }
            }
            else if (args.Name == "RightMoney")
            {
                if (LeftSide)
                {
                    return;
                }
                if (m_DisplayEntity.Money != decimal.Zero)
                {
                    args.NewValue = m_DisplayEntity.Money;
                }
            }
            else if (args.Name == "RightTaxCalcMode")
            {
                if (LeftSide)
                {
                    return;
                }
                if (m_DisplayEntity.TaxMoney != decimal.Zero)
                {
                    if (m_DisplayEntity.TaxCalcMode == TaxCalcMode.Naibu)
                    {
                        args.NewValue = "(";
                    }
                    else if (m_DisplayEntity.TaxCalcMode == TaxCalcMode.Soto)
                    {
                        args.NewValue = ">";
                    }
                }
            }
            else if (args.Name == "RightTaxMoney")
            {
                if (LeftSide)
                {
                    return;
                }
                if (m_DisplayEntity.TaxMoney != decimal.Zero)
                {
                    args.NewValue = m_DisplayEntity.TaxMoney;
                }
            }
            else if (args.Name == "RemText")
            {
                args.NewValue = m_DisplayEntity.Summary;
            }
            else if (args.Name == "Number1")
            {
                args.NewValue = m_DisplayEntity.Number1;
            }
            else if (args.Name == "Number2")
            {
                args.NewValue = m_DisplayEntity.Number2;
            }
            else if (args.Name == "BodyZan")
            {
                // The running balance is shown only for rows that are neither temporary nor error
                // lines in m_LineTotalMoneyList.
                if (!m_LineTotalMoneyList[args.RowIndex].IsTemporary && !m_LineTotalMoneyList[args.RowIndex].IsErrorLine)
                {
                    args.NewValue = m_LineTotalMoneyList[args.RowIndex].TotalMoney;
                }
            }
            else if (args.Name == "JournalState ")
            {
                if (m_LineTotalMoneyList[args.RowIndex].IsTemporary)
                {
                    args.NewValue = "未";
                }
            }
            else if (args.Name == "Label")
            {
                // LabelId is one-based with 0 meaning no label, while the cell takes a zero-based
                // index with -1 meaning none. For example, LabelId 3 becomes 2 and LabelId 0
                // becomes -1.
                if (m_DisplayEntity.LabelId == 0)
                {
                    args.NewValue = -1;
                }
                else
                {
                    args.NewValue = m_DisplayEntity.LabelId - 1;
                }
            }
            else if (args.Name == "InTranName")
            {
                // The cell shows an image, so it receives the image index that GetInTranImageIndex
                // maps from InTranType rather than text.
                args.NewValue = JournalCommonTools.GetInTranImageIndex(m_DisplayEntity.InTranType);
            }
            else
            {
                // Any cell without a branch above is explicitly blanked.
                args.NewValue = string.Empty;
            }
        }

        /// <summary>
        /// セルの参照ボタンがクリックされた時の処理。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="args"></param>
        private void Table_ClickRefButton(object sender, CellEventArgs args)
        {
            // The reference buttons dispatch on cell name, and args.Point.Y supplies the row. Cell
            // names not listed here do nothing.
            if (args.CellName == "KmkCode")
            {
                ShowKmkRefDialog(args.Point.Y);
            }
            else if (args.CellName == "HojoCode")
            {
                ShowHojoRefDialog(args.Point.Y);
            }
            else if (args.CellName == "CyuCode")
            {
                ShowCyuRefDialog(args.Point.Y);
            }
            else if (args.CellName == "ShoCode")
            {
                ShowShoRefDialog(args.Point.Y);
            }
            else if (args.CellName == "MainTaxClassCode" || args.CellName == "TaxClassCode")
            {
                // The main and matching tax class cells share one dialog, which is told which side
                // through the cell name. The department cells below follow the same pattern, and
                // both remark cells open the same remark dialog.
                ShowTaxClassRefDialog(args.CellName);
            }
            else if (args.CellName == "MainBuCode" || args.CellName == "BuCode")
            {
                ShowBuRefDialog(args.Point.Y, args.CellName);
            }
            else if (args.CellName == "RemCode" || args.CellName == "RemText")
            {
                ShowRemRefDialog();
            }
        }

        /// <summary>
        /// セルの入力チェック。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="args"></param>
        private void Table_ValidatingCell(object sender, CancelCellEventArgs args)
        {
            // The next focus target is reset on every validation, so Table_LostCellFocus never
            // acts on a target left over from an earlier cell.
            m_NextCellName = string.Empty;

            // KeyData combines the key and modifier flags, and the two masks separate them for the
            // direction checks below.
            Keys keyCode = args.KeyData & Keys.KeyCode;
            Keys modifiers = args.KeyData & Keys.Modifiers;
            string newStr = (args.NewValue == null ? string.Empty : args.NewValue.ToString());
            bool bodyChanged = false;
            // A value counts as changed when exactly one of the two is null, or when both are set
            // and Equals is false. For example, "101" against "101" is no change, and null against
            // "" is a change.
            if ((args.NewValue != null && args.CurValue == null)
                || (args.NewValue == null && args.CurValue != null)
                || ((args.NewValue != null && args.CurValue != null) && !args.NewValue.Equals(args.CurValue)))
            {
                bodyChanged = true;
            }

            // goForward starts as true, so any key not listed as backward, Down for example,
            // counts as forward. Shift+Tab, Shift+Enter, Left and Up count as backward.
            bool goForward = true;
            if ((modifiers != Keys.Shift && (keyCode == Keys.Tab || keyCode == Keys.Enter)) || keyCode == Keys.Right)
            {
                goForward = true;
            }
            else
            {
                if ((modifiers == Keys.Shift && (keyCode == Keys.Tab || keyCode == Keys.Enter)) ||
                     keyCode == Keys.Left || keyCode == Keys.Up)
                {
                    goForward = false;
                }
            }
            // The cause and cell name are kept in fields so they remain available beyond this
            // call.
            m_ValidatingCause = args.Cause;
            m_ValidatingCellName = args.CellName;
            bool validResult = true;
            // When an empty cell is left forward with Tab, Enter or Right and without Shift,
            // GetOnLineValue proposes a value for the row. If it differs from the current value,
            // the edit is treated as a change carrying the proposal's text in newStr, and the
            // controller is marked changed. If it equals the current value, the validation is
            // cancelled with MoveForCancel set. args.NewValue itself is not replaced, so only the
            // branches that read newStr see the proposed value. The remark text and the two
            // department codes never get a proposal.
            if (args.Cause == ValidatingCause.Update && modifiers != Keys.Shift)
            {
                if ((keyCode == Keys.Tab || keyCode == Keys.Enter || keyCode == Keys.Right)
                    && string.IsNullOrEmpty(newStr) && args.CellName != "RemText"
                    && args.CellName != "DrBuCode" && args.CellName != "CrBuCode")
                {
                    object autoValue = GetOnLineValue(args.Point.Y, args.CellName, args.NewValue);
                    if ((autoValue != null && args.CurValue == null)
                        || (autoValue == null && args.CurValue != null)
                        || ((autoValue != null && args.CurValue != null) && !autoValue.Equals(args.CurValue)))
                    {
                        bodyChanged = true;
                        newStr = (autoValue == null ? string.Empty : autoValue.ToString());

                        if (Controller != null)
                        {
                            Controller.BeginChanged();
                        }
                    }
                    else
                    {
                        args.Cancel = true;
                        args.MoveForCancel = true;
                    }
                }

            }

            // Unchanged input still needs follow-up. Leaving an empty account, sub-account, cyu or
            // sho code cell forward still calls its validator with an empty string, so the
            // validator can refuse it.
            if (!bodyChanged)
            {
                if (string.IsNullOrEmpty(newStr) && args.Cause == ValidatingCause.Update && goForward)
                {
                    if (args.CellName == "KmkCode")
                    {
                        validResult = ValidateKmk(args.Point.Y, newStr);
                    }
                    else if (args.CellName == "HojoCode")
                    {
                        validResult = ValidateHojo(args.Point.Y, newStr);
                    }
                    else if (args.CellName == "CyuCode")
                    {
                        validResult = ValidateCyu(args.Point.Y, newStr);
                    }
                    else if (args.CellName == "ShoCode")
                    {
                        validResult = ValidateSho(args.Point.Y, newStr);
                    }
                }


                // An empty department cell on Update or Validatingpress clears the department
                // through SetMasterBu with null. The last argument selects the main side for
                // MainBuCode and the matching side for BuCode.
                if (string.IsNullOrEmpty(newStr))
                {
                    if (args.Cause == ValidatingCause.Update || args.Cause == ValidatingCause.Validatingpress)
                    {
                        if (args.CellName == "MainBuCode")
                        {
                            SetMasterBu(args.Point.Y, null, true, true, true);
                        }
                        else if (args.CellName == "BuCode")
                        {
                            SetMasterBu(args.Point.Y, null, true, true, false);
                        }
                    }
                }
                


                // After the account cell is left unchanged, if no sub-account is set and the
                // matching account has exactly one sub-account or exactly one cyu, the first entry
                // from GetHojoListByKmkId is filled in. If that entry then has exactly one sho and
                // none is set, the sho is filled in too.
                if (args.CellName == "KmkCode")
                {
                    BEKmk matchKmk = this.Controller.JournalMasters.GetKmk(m_DisplayEntity.MatchKmkId, false);
                    if (m_DisplayEntity.MatchHojoId == 0 && matchKmk != null && (matchKmk.HojoCount == 1 || matchKmk.CyuCount == 1))
                    {
                        var hojoes = this.Controller.JournalMasters.GetHojoListByKmkId(matchKmk.Id);
                        BEHojo hojo = hojoes[0];
                        SetMasterMatchHojo(args.Point.Y, hojo, false);

                        if ((hojo != null && hojo.ShoCount == 1) && m_DisplayEntity.MatchShoId == 0)
                        {
                            var shoes = this.Controller.JournalMasters.GetShoListByCyuId(hojo.Id);
                            SetMasterMatchSho(args.Point.Y, shoes[0]);
                        }
                    }
                }
                else if (!string.IsNullOrEmpty(newStr) && args.CellName == "CyuCode")
                {
                    // For a non-empty cyu cell, a sole sho under the chosen cyu is filled in the
                    // same way when no sho is set yet.
                    BEHojo cyuhojo = this.Controller.JournalMasters.GetHojo(m_DisplayEntity.MatchHojoId);
                    if (cyuhojo != null && cyuhojo.ShoCount == 1 && m_DisplayEntity.MatchShoId == 0)
                    {
                        var shoes = this.Controller.JournalMasters.GetShoListByCyuId(cyuhojo.Id);
                        SetMasterMatchSho(args.Point.Y, shoes[0]);
                    }
                }

            }
            else
            {
                // From here on the value changed, so each cell name routes the new input to its
                // validator or setter.
                if (args.CellName == "Date")
                {
                    validResult = ValidateDate(args.Point.Y, (IntDate)args.NewValue);
                }
                else if (args.CellName == "JournalNum")
                {
                    // An empty journal number fails validation. Otherwise the text is parsed with
                    // int.Parse and stored both on the entity and on the controller.
                    if (args.NewValue == null || string.IsNullOrEmpty(args.NewValue.ToString()))
                    {
                        validResult = false;
                    }
                    else
                    {
                        m_DisplayEntity.JournalNumber = int.Parse(args.NewValue.ToString());
                        Controller.JournalNumber = (m_DisplayEntity.JournalNumber);
                    }
                }
                else if (args.CellName == "KmkCode")
                {
                    validResult = ValidateKmk(args.Point.Y, newStr);
                }
                else if (args.CellName == "HojoCode")
                {
                    validResult = ValidateHojo(args.Point.Y, newStr);
                }
                else if (args.CellName == "CyuCode")
                {
                    validResult = ValidateCyu(args.Point.Y, newStr);
                }
                else if (args.CellName == "ShoCode")
                {
                    validResult = ValidateSho(args.Point.Y, newStr);
                }
                else if (args.CellName == "MainTaxClassCode" || args.CellName == "TaxClassCode")
                {
                    validResult = ValidateTaxClass(args.Point.Y, args.CellName, newStr);
                }
                else if (args.CellName == "MainBuCode" || args.CellName == "BuCode")
                {
                    validResult = ValidateBu(args.Point.Y, args.CellName, newStr);
                }
                else if (args.CellName == "RemCode")
                {
                    // A remark code is applied through ValidateRem and the cell is always
                    // cancelled. With plain Tab, meaning KeyData exactly Tab with no modifiers,
                    // the cell is cleared, focus stays, and the method returns before any focus
                    // routing. With any other key, focus is allowed to move.
                    ValidateRem(args.Point.Y, newStr);
                    args.Cancel = true;
                    if (args.KeyData == Keys.Tab)
                    {
                        SetCellValue(args.Point.Y, args.CellName, string.Empty);
                        args.MoveForCancel = false;
                        return;
                    }
                    else
                    {
                        args.MoveForCancel = true;
                    }
                }
                else if (args.CellName == "RemText")
                {
                    // The remark text is applied directly as the entry's summary through
                    // SetMasterRem.
                    SetMasterRem(args.Point.Y, newStr, false);
                }
                else if (args.CellName == "LeftMoney")
                {
                    // Empty text stays 0, and text that decimal.TryParse rejects also ends as 0,
                    // because TryParse sets its out value to zero on failure. The amount is stored
                    // before CalcTax runs, so the tax is recalculated from the new amount.
                    decimal money = 0;
                    if (!string.IsNullOrEmpty(newStr))
                    {
                        decimal.TryParse(newStr, out money);
                    }

                    SetMoney(args.Point.Y, money, true);
                    CalcTax(args.Point.Y);
                }
                else if (args.CellName == "RightMoney")
                {
                    decimal money = 0;
                    if (!string.IsNullOrEmpty(newStr))
                    {
                        decimal.TryParse(newStr, out money);
                    }

                    SetMoney(args.Point.Y, money, false);
                    CalcTax(args.Point.Y);
                }
                else if (args.CellName == "LeftTaxMoney")
                {
                    decimal taxMoney = 0;
                    if (!string.IsNullOrEmpty(newStr))
                    {
                        decimal.TryParse(newStr, out taxMoney);
                    }

                    // A typed tax amount keeps the entry's current TaxCalcMode and is not
                    // recalculated from the amount.
                    SetTaxMoney(args.Point.Y, taxMoney, m_DisplayEntity.TaxCalcMode, true);
                }
                else if (args.CellName == "RightTaxMoney")
                {
                    decimal taxMoney = 0;
                    if (!string.IsNullOrEmpty(newStr))
                    {
                        decimal.TryParse(newStr, out taxMoney);
                    }

                    SetTaxMoney(args.Point.Y, taxMoney, m_DisplayEntity.TaxCalcMode, false);
                }
                else if (args.CellName == "Number1")
                {
                    SetNumber1(args.Point.Y, newStr);
                }
                else if (args.CellName == "Number2")
                {
                    SetNumber2(args.Point.Y, newStr);
                }
            }

            // When validation fails, the cell is cancelled. On a forward Update the focus stays in
            // the cell. Backward moves and other causes are allowed to leave it.
            if (!validResult)
            {
                args.Cancel = true;
                if ((args.Cause == ValidatingCause.Update && goForward))
                {
                    args.MoveForCancel = false;
                }
                else
                {
                    args.MoveForCancel = true;
                }
            }
            // m_DoSave still holds the value left by the previous call here. After a money-cell
            // save step it is true, and cell enabling is then not recomputed.
            if (!m_DoSave)
            {
                ControlCellsEnabled();
            }

            // Leaving any money or tax cell forward ends the line. m_DoSave is set, Date becomes
            // the next target, and the regist cause is recorded. The method then returns before
            // computing a normal next cell and before clearing m_DoSave, so Table_LostCellFocus
            // sees the flag.
            if ((args.Cause == ValidatingCause.Update && goForward))
            {
                if (args.CellName == "LeftMoney" || args.CellName == "RightMoney" || args.CellName == "LeftTaxMoney" || args.CellName == "RightTaxMoney")
                {
                    m_DoSave = true;
                    m_NextCellName = "Date";
                    m_RegistCause = RegistCause.MoveForeAtMoneyCell;
                    return;
                }
            }
            // Up and Down compute no next cell, so Table_LostCellFocus leaves the focus where the
            // table puts it.
            if (args.Cause == ValidatingCause.Update && keyCode !=  Keys.Up && keyCode != Keys.Down)
            {
                m_NextCellName = GetNextFocusCellName(args.CellName, goForward);
            }
            // Clearing the flag here means only the money-cell path above keeps m_DoSave set past
            // this call.
            m_DoSave = false;
        }

        /// <summary>
        /// セルのバリデート終了後の処理。
        /// </summary>
        /// <param name="sender">ビュー</param>
        /// <param name="args">セルイベント引数</param>
        private void Table_ValidatedCell(object sender, CellEventArgs args)
        {
            // In name style the tax class code cell is emptied after validation, which matches
            // SetTableForDisplayEntity returning empty for the code cell in that style.
            if (args.CellName == "MainTaxClassCode" || args.CellName == "TaxClassCode")
            {
                if (this.Controller.DisplaySlipStyle == DisplaySlipStyle.NameStyle)
                {
                    SetCellValue(args.Point.Y, args.CellName, string.Empty);
                }
            }
        }

        /// <summary>
        /// セルのフォーカス喪失時の処理。
        /// </summary>
        /// <param name="sender">ビュー</param>
        /// <param name="args">セルイベント引数</param>
        private void Table_LostCellFocus(object sender, CellEventArgs args)
        {
            // After a money-cell save step, the four money cells are disabled and focus is not
            // moved. m_NextCellName keeps its value of "Date".
            if (m_DoSave)
            {
                this.Table.BodyColumns.GetCell("LeftMoney").Enabled = false;
                this.Table.BodyColumns.GetCell("LeftTaxMoney").Enabled = false;
                this.Table.BodyColumns.GetCell("RightMoney").Enabled = false;
                this.Table.BodyColumns.GetCell("RightTaxMoney").Enabled = false;
                return;
            }
            // Only body cells with a pending target are routed. Header cells and moves that set no
            // target return here.
            if (args.ElementType != ViewElementType.Body)
            {
                return;
            }
            if (string.IsNullOrEmpty(m_NextCellName))
            {
                return;
            }
            // Leaving a code, tax class, number or date cell toward a department cell triggers a
            // department auto-fill. setKmkMode is true when the target is the main department.
            if ((args.CellName == "KmkCode" || args.CellName == "HojoCode" || args.CellName == "CyuCode"
                || args.CellName == "ShoCode" || args.CellName == "TaxClassCode" || args.CellName == "JournalNum" || args.CellName == "Date")
                && (m_NextCellName == "MainBuCode" || m_NextCellName == "BuCode"))
            {
                BEBu bu = null;
                bool setKmkMode = (m_NextCellName == "MainBuCode");

                // With department copying on, the department is taken from the opposite side. A
                // main target copies MatchBuId, and a matching target copies MainBuId.
                if (this.Controller.RefAndInputSetting.IsMatchBuCopy)
                {
                    bu = this.Controller.JournalMasters.GetBu(setKmkMode ? m_DisplayEntity.MatchBuId : m_DisplayEntity.MainBuId, true);
                }

                // If the adjusted copy gives no department, the controller's initial department
                // for that side's account is used, and it is adjusted again.
                AdjustAutoSetBu(ref bu, setKmkMode);

                if (bu == null)
                {
                    bu = this.Controller.JournalMasters.GetBu(Controller.GetInitialBuId(setKmkMode ? this.m_DisplayEntity.MainKmkId : this.m_DisplayEntity.MatchKmkId), true);
                }
                AdjustAutoSetBu(ref bu, setKmkMode);
                // A found department is written only when that side has none yet. Focus then skips
                // the department cell: to KmkCode for the main side, or to the cell after the
                // target for the matching side. With no department found, focus lands on the
                // department cell itself.
                if (bu != null)
                {
                    if ((setKmkMode && this.m_DisplayEntity.MainBuId == 0) || (!setKmkMode && this.m_DisplayEntity.MatchBuId == 0))
                    {
                        SetMasterBu(args.Point.Y, bu, false, true, setKmkMode);
                    }
                    m_NextCellName = setKmkMode ? "KmkCode" : GetNextFocusCellName(m_NextCellName, true);
                }
            }
            else if (Table.InputName == "Date" && m_NextCellName == "Date")
            {
                // When the table's input is already on Date and the target is Date, focus is not
                // set and m_NextCellName is kept.
                return;
            }
            // The pending target is consumed after focusing, so a later focus loss does not move
            // focus again.
            SetCellFocus(args.Point.Y, m_NextCellName);
            m_NextCellName = string.Empty;
        }

        /// <summary>
        /// 表示データが変更された場合の処理。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="args"></param>
        private void Table_CellValueChanged(object sender, EditingCellEventArgs args)
        {
            // Any edited value marks the controller as changed. The null check skips this when no
            // controller is attached.
            if (Controller != null)
            {
                Controller.BeginChanged();
            }
        }
    }
}
