/*
 * Handles the journal entry table's cell events: checking an edited cell, totals after a cell is
 * checked, moving focus when a cell loses focus, allowing or refusing input on a row, and noting
 * changes. Table_ValidatingCell works out whether the value changed and runs the matching master
 * lookup or amount update. It also stores the next cell name and Up/Down flags in fields.
 * Table_LostCellFocus reads those fields and then clears m_NextCellName. Depending on ProgramId,
 * it may move focus to the row above or below. A failed check cancels the edit, and MoveForCancel
 * then decides whether the next cell is still worked out.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using TORMETO.Acc.ClCommon;
using TORMETO.Acc.ClTools;
using TORMETO.Acc.BusinessEntity;
using TORMETO.UITools;
using TORMETO.ClientTemplates.OutputClients;
using TORMETO.Controls;

namespace TORMETO.Acc.Client.Journal.A210
{
    public partial class MainForm : JournalCommonClientBase, IOutputMainForm
    {
        #region イベント処理

        /// <summary>
        /// Table列セルの検証イベントハンドラです。
        /// </summary>
        /// <param name="sender">イベント送信元</param>
        /// <param name="args">処理されるイベントの引数。</param>
        private void Table_ValidatingCell(object sender, CancelCellEventArgs args)
        {
            // Clear the focus-routing state from the previous validation, so that
            // Table_LostCellFocus acts only on what this call decides; if this handler returns
            // early, these fields stay cleared.
            this.m_NextCellName = string.Empty;
            this.m_IsUpKeyByFocusChanged = false;
            this.m_IsDownKeyByFocusChanged = false;
            // A null new value becomes empty text, so the IsNullOrEmpty checks below treat a
            // cleared cell and an empty string alike.
            string textBoxText = (args.NewValue == null ? string.Empty : args.NewValue.ToString());
            bool isValueChanged = false;
            // Null-safe change test: null to a value, a value to null, or two values that differ
            // by Equals; e.g. CurValue "100" and NewValue "100" count as unchanged, so the
            // changed-value dispatch below is skipped.
            if ((args.NewValue != null && args.CurValue == null)
                || (args.NewValue == null && args.CurValue != null)
                || (args.NewValue != null && args.CurValue != null && !(args.NewValue.Equals(args.CurValue))))
            {
                // 値が変更されている場合
                isValueChanged = true;
            }


            // 次項目を決定
            bool forward = true;

            // Split KeyData into the key code and the modifier bits, so Shift+Tab is seen as Tab
            // with Shift.
            var keyData = args.KeyData & Keys.KeyCode;
            var keyModifiers = args.KeyData & Keys.Modifiers;
            // Direction defaults to forward; Tab and Return go backward only when the modifiers
            // are exactly Shift (Ctrl+Shift+Tab stays forward); Right goes forward and Left
            // backward; Up, Down and other keys keep forward and are handled near the end.
            switch (keyData)
            {
                case Keys.Tab:
                case Keys.Return:
                    forward = (keyModifiers != Keys.Shift);
                    break;
                case Keys.Right:
                    forward = true;
                    break;
                case Keys.Left:
                    forward = false;
                    break;
            }

            // Keep the cause, row and cell name of the validation in progress in instance fields.
            this.m_ValidatingCause = args.Cause;
            this.m_ValidatingRow = args.Point.Y;
            this.m_ValidatingCellName = args.CellName;

            // check stays true unless a Validate* method returns false; a false value cancels the
            // edit below, and it can also come from checking the empty text of an unchanged Hojo,
            // Cyu or Sho cell left by a forward action.
            bool check = true;

            // For Tab, Return or Right without a Shift-only modifier, an empty cell other than
            // RemText, DrBuCode or CrBuCode takes the value GetOnLineValue returns for that row
            // and cell instead of staying empty; Left and Shift combinations skip this step.
            if(args.Cause == ValidatingCause.ByAction && keyModifiers != Keys.Shift)
            {
                switch(keyData)
                {
                    case Keys.Tab:
                    case Keys.Return:
                    case Keys.Right:

                        // 入力された値が空値だったら、勘定科目は参照を取得、勘定科目以外はマスタ取得後の値を取得する
                        if (string.IsNullOrEmpty(textBoxText) && args.CellName != "RemText" && args.CellName != "DrBuCode" && args.CellName != "CrBuCode")
                        {
                            // GetOnLineValue receives the original NewValue (null or empty), and
                            // the change test below is repeated against CurValue with the value it
                            // returns.
                            object newValue = GetOnLineValue(args.Point.Y, args.CellName, args.NewValue);

                            if ((newValue != null && args.CurValue == null)
                                || (newValue == null && args.CurValue != null)
                                || (newValue != null && args.CurValue != null && !(newValue.Equals(args.CurValue))))
                            {
                                // 値が変更されている場合
                                isValueChanged = true;
                                // The fetched value's text replaces textBoxText, so the Validate*
                                // method in the changed-value branch checks that value rather than
                                // an empty string.
                                textBoxText = newValue == null ? string.Empty : newValue.ToString();
                            }
                            else
                            {
                                // 値が変更されていない場合は抜ける
                                args.Cancel = true;
                                // If the fetched value equals the current one, the edit is
                                // cancelled with MoveForCancel true; the value stays unchanged and
                                // the next cell is still worked out further down.
                                args.MoveForCancel = true;
                            }
                        }
                        // Only the three forward keys reach this step; every other key code leaves
                        // isValueChanged as the first comparison set it.
                        break;
                }
            }

            // 値が変更されていない場合はマスタ処理しない
            if (!isValueChanged)
            {
                // 値が変更されていなかったら
                if (string.IsNullOrEmpty(textBoxText) && args.Cause == ValidatingCause.ByAction && forward)
                {
                    // 入力されないところは次項目へ移動

                    if (args.CellName == "DrHojoCode" || args.CellName == "CrHojoCode")
                    {
                        // 補助セル
                        check = this.ValidateHojo(args.Point.Y, args.CellName, textBoxText);
                    }
                    else if (args.CellName == "DrCyuCode" || args.CellName == "CrCyuCode")
                    {
                        // 中分類
                        check = this.ValidateCyu(args.Point.Y, args.CellName, textBoxText);
                    }
                    else if (args.CellName == "DrShoCode" || args.CellName == "CrShoCode")
                    {
                        // 小分類セル
                        check = this.ValidateSho(args.Point.Y, args.CellName, textBoxText);
                    }
                }
                // Even when the value is unchanged, an empty DrBuCode or CrBuCode cell left by an
                // action or a copy passes a null BEBu to SetMasterBu for its own side; clicks are
                // left to the focus-loss handling, as the existing comment says.
                if (string.IsNullOrEmpty(textBoxText))
                {
                    // 空値が入力された場合は表示
                    if (args.Cause == ValidatingCause.ByAction || args.Cause == ValidatingCause.ByCopy)
                    {
                        // クリックはロストフォーカスで処理するため、ここでは処理しない
                        if (args.CellName == "DrBuCode")
                        {
                            // 借方部門コードセルにユーザーの変更操作がおこなわれたら
                            this.SetMasterBu(args.Point.Y, DrCrMode.Dr, (BEBu)null, true, true);
                        }
                        else if (args.CellName == "CrBuCode")
                        {
                            // 貸方部門コードセルにユーザーの変更操作がおこなわれたら
                            this.SetMasterBu(args.Point.Y, DrCrMode.Cr, (BEBu)null, true, true);
                        }
                    }
                }
                // An unchanged Kmk cell on an existing row (the Count check guards the index) uses
                // the Kmk ids already stored in the row, not the typed text, so even leaving the
                // cell untouched runs the auto-fill and the pairing notice below.
                if ((args.CellName == "DrKmkCode" || args.CellName == "CrKmkCode") && this.m_BEInputSlip.DataList.Count > args.Point.Y)
                {
                    // 勘定科目にユーザーの変更操作がおこなわれたら
                    int drKmkId = this.m_BEInputSlip.DataList[args.Point.Y].DrKmkId;
                    // GetKmk may find no Kmk for an id; each side's auto-fill checks for null, and
                    // the pair is passed to CheckInputJournal as found.
                    int crKmkId = this.m_BEInputSlip.DataList[args.Point.Y].CrKmkId;
                    BEKmk drKmk = this.Controller.JournalMasters.GetKmk(drKmkId, false);
                    BEKmk crKmk = this.Controller.JournalMasters.GetKmk(crKmkId, false);

                    if (args.CellName == "DrKmkCode")
                    {
                        // 補助科目が未設定で、補助科目または中分類科目が1件のみの場合は自動セットする
                        if (this.m_BEInputSlip.DataList[args.Point.Y].DrHojoId == 0 && drKmk != null)
                        {
                            // Auto-fill runs only when the row's Dr Hojo id is still 0 and the Kmk
                            // reports exactly one Hojo or exactly one Cyu; the first entry of
                            // GetHojoListByKmkId is used.
                            if (drKmk.HojoCount == 1 || drKmk.CyuCount == 1)
                            {
                                // The list is looked up by the Kmk's own Id, and its first element
                                // is taken as the single match.
                                BEHojo drHojo = this.Controller.JournalMasters.GetHojoListByKmkId(drKmk.Id)[0];

                                // SetMasterHojo writes the chosen Hojo into the Dr side of the row
                                // before the Sho step, which reads the row's DrShoId.
                                this.SetMasterHojo(args.Point.Y, DrCrMode.Dr, drHojo, false);
                                // 補助があれば小分類は自動セットする
                                if (drHojo != null && drHojo.ShoCount == 1
                                    && this.m_BEInputSlip.DataList[args.Point.Y].DrShoId == 0)
                                {
                                    // GetShoListByCyuId is called with the Hojo's Id; the single
                                    // Sho is set only when ShoCount is 1 and the row has no Sho
                                    // yet, so an existing choice is kept.
                                    List<BEHojo> drShoList = this.Controller.JournalMasters.GetShoListByCyuId(drHojo.Id);
                                    this.SetMasterSho(args.Point.Y, DrCrMode.Dr, drShoList[0]);
                                }
                            }
                        }
                    }
                    // This is the Cr copy of the Dr block above; only the block that matches
                    // CellName runs, so leaving DrKmkCode never auto-fills the Cr side.
                    if (args.CellName == "CrKmkCode")
                    {
                        // 補助科目が未設定で、補助科目または中分類科目が1件のみの場合は自動セットする
                        if (this.m_BEInputSlip.DataList[args.Point.Y].CrHojoId == 0 && crKmk != null)
                        {
                            if (crKmk.HojoCount == 1 || crKmk.CyuCount == 1)
                            {
                                BEHojo crHojo = this.Controller.JournalMasters.GetHojoListByKmkId(crKmk.Id)[0];

                                this.SetMasterHojo(args.Point.Y, DrCrMode.Cr, crHojo, false);

                                // 補助があれば小分類は自動セットする
                                if (crHojo != null && crHojo.ShoCount == 1
                                    && this.m_BEInputSlip.DataList[args.Point.Y].CrShoId == 0)
                                {
                                    List<BEHojo> crShoList = this.Controller.JournalMasters.GetShoListByCyuId(crHojo.Id);
                                    this.SetMasterSho(args.Point.Y, DrCrMode.Cr, crShoList[0]);
                                }
                            }
                        }
                    }

                    // Only forward actions show the notice; CheckInputJournal judges the Dr/Cr Kmk
                    // pair, and a false result shows an information box without setting check to
                    // false, so the focus still moves on.
                    if (args.Cause == ValidatingCause.ByAction && forward)
                    {
                        if (this.m_BEInputSlip.DataList.Count > args.Point.Y && !JournalCommonTools.CheckInputJournal(drKmk, crKmk))
                        {
                            TormetoMessageBox.ShowInformation(this, "仕訳を確認してください。", this.ProgramName);
                        }
                    }
                }
                else if (!string.IsNullOrEmpty(textBoxText) && (args.CellName == "DrCyuCode" || args.CellName == "CrCyuCode"))
                {
                    // 小分類科目が未設定で、小分類科目が1件のみの場合は自動セットする
                    DrCrMode drCrMode = this.GetDrCrMode(args.CellName);
                    // For an unchanged, non-empty Cyu cell, the Hojo already held by the row on
                    // that side is looked up; if it has exactly one Sho and the row's Sho id is 0,
                    // that Sho is set.
                    BEHojo hojo = this.Controller.JournalMasters.GetHojo(this.GetHojoId(args.Point.Y, drCrMode));
                    if (hojo != null && hojo.ShoCount == 1)
                    {
                        if (this.GetShoId(args.Point.Y, drCrMode) == 0)
                        {
                            // The Sho list is again fetched by the Hojo's Id, and its first
                            // element is the single Sho.
                            List<BEHojo> shoList = this.Controller.JournalMasters.GetShoListByCyuId(hojo.Id);
                            this.SetMasterSho(args.Point.Y, drCrMode, shoList[0]);
                        }
                    }
                }

            }
            else
            {
                // A changed value is dispatched by cell name to the matching Validate* or Set*
                // method; a cell name with no branch does nothing, and check stays true.
                if (args.CellName == "DrKmkCode" || args.CellName == "CrKmkCode")
                {
                    // ValidateKmk's result becomes check, but the pairing notice below is shown on
                    // forward moves whether or not the check passed.
                    check = this.ValidateKmk(args.Point.Y, args.CellName, textBoxText);

                    if (forward)
                    {
                        if(this.m_BEInputSlip.DataList.Count > args.Point.Y)
                        {
                            // The ids are read back from the row after ValidateKmk, so the notice
                            // judges the pair as it stands after this cell's lookup.
                            int drKmkId = this.m_BEInputSlip.DataList[args.Point.Y].DrKmkId;
                            int crKmkId = this.m_BEInputSlip.DataList[args.Point.Y].CrKmkId;
                            BEKmk drKmk = this.Controller.JournalMasters.GetKmk(drKmkId, false);
                            BEKmk crKmk = this.Controller.JournalMasters.GetKmk(crKmkId, false);

                            if (!JournalCommonTools.CheckInputJournal(drKmk, crKmk))
                            {
                                TormetoMessageBox.ShowInformation(this, "仕訳を確認してください。", this.ProgramName);
                            }
                        }
                    }
                }
                else if (args.CellName == "DrHojoCode" || args.CellName == "CrHojoCode")
                {
                    check = this.ValidateHojo(args.Point.Y, args.CellName, textBoxText);
                }
                else if (args.CellName == "DrCyuCode" || args.CellName == "CrCyuCode")
                {
                    check = this.ValidateCyu(args.Point.Y, args.CellName, textBoxText);
                }
                else if (args.CellName == "DrShoCode" || args.CellName == "CrShoCode")
                {
                    check = this.ValidateSho(args.Point.Y, args.CellName, textBoxText);
                }
                else if (args.CellName == "DrTaxClassCode" || args.CellName == "CrTaxClassCode")
                {
                    // Tax class and Bu cells, like the account codes, pass their result to check,
                    // so a failed lookup keeps the focus in place.
                    check = this.ValidateTaxClass(args.Point.Y, args.CellName, textBoxText);
                }
                else if (args.CellName == "DrBuCode" || args.CellName == "CrBuCode")
                {
                    check = this.ValidateBu(args.Point.Y, args.CellName, textBoxText);
                }
                else if (args.CellName == "RemCode")
                {
                    // RemCode is always cancelled after ValidateRem, whatever the lookup does, so
                    // the grid itself never commits the typed code.
                    this.ValidateRem(args.Point.Y, textBoxText);
                    args.Cancel = true;

                    // 摘要コードを空値のまま、区切り行へ移動しようとして摘要マスタが未登録の場合は、正常に
                    // 区切り行へ移動できるよう処理
                    if (args.KeyData == Keys.Tab)
                    {
                        // 前回値をクリア
                        this.Table.SetCellValue(args.Point.Y, args.CellName, string.Empty);
                        // Only a plain Tab (KeyData exactly Keys.Tab) empties the cell and returns
                        // with MoveForCancel false; this skips the next-cell step and
                        // ControlCellsEnabled, and leaves m_NextCellName empty.
                        args.MoveForCancel = false;
                        return;
                    }

                    // Shift+Tab, Return and other keys keep the cancel but set MoveForCancel true,
                    // so the next cell is still worked out below.
                    args.MoveForCancel = true;
                }
                else if (args.CellName == "RemText")
                {
                    // RemText stores the typed text through SetMasterRem without a check, so check
                    // stays true.
                    this.SetMasterRem(args.Point.Y, textBoxText, false);
                }
                else if (args.CellName == "DrMoney")
                {
                    // 借方金額が更新されたら
                    decimal drAmount = 0;
                    if(!string.IsNullOrEmpty(textBoxText))
                    {
                        // TryParse sets its out value to 0 when parsing fails, so text such as
                        // "12a" stores an amount of 0 instead of raising an error.
                        decimal.TryParse(textBoxText, out drAmount);
                    }

                    // SetMoney runs before CalcTax, so the tax for that side is recalculated from
                    // the amount just stored.
                    this.SetMoney(args.Point.Y, DrCrMode.Dr, drAmount);
                    this.CalcTax(args.Point.Y, DrCrMode.Dr);
                }
                else if (args.CellName == "CrMoney")
                {
                    // 貸方金額が更新されたら
                    decimal crAmount = 0;
                    if (!string.IsNullOrEmpty(textBoxText))
                    {
                        decimal.TryParse(textBoxText, out crAmount);
                    }

                    this.SetMoney(args.Point.Y, DrCrMode.Cr, crAmount);
                    // The Cr side follows the same order: store the amount, then recalculate the
                    // Cr tax.
                    this.CalcTax(args.Point.Y, DrCrMode.Cr);
                }
                else if (args.CellName == "DrTaxMoney")
                {
                    // 借方消費税金額
                    decimal drTaxAmount = 0;
                    if(!string.IsNullOrEmpty(textBoxText))
                    {
                        decimal.TryParse(textBoxText, out drTaxAmount);
                    }

                    // The typed tax amount is passed with the row's own Dr tax calculation mode.
                    this.SetTaxMoney(args.Point.Y, DrCrMode.Dr, drTaxAmount, this.m_BEInputSlip.DataList[args.Point.Y].DrTaxCalcMode);
                }
                else if (args.CellName == "CrTaxMoney")
                {
                    // 貸方消費税金額
                    decimal crTaxAmount = 0;
                    if (!string.IsNullOrEmpty(textBoxText))
                    {
                        decimal.TryParse(textBoxText, out crTaxAmount);
                    }

                    // The Cr tax amount uses the row's Cr tax calculation mode in the same way.
                    this.SetTaxMoney(args.Point.Y, DrCrMode.Cr, crTaxAmount, this.m_BEInputSlip.DataList[args.Point.Y].CrTaxCalcMode);
                }
                else if (args.CellName == "Number1")
                {
                    // 番号
                    this.SetNumber1(args.Point.Y, textBoxText);
                }
                else if (args.CellName == "Number2")
                {
                    // 番号
                    this.SetNumber2(args.Point.Y, textBoxText);
                }
            }

            // A failed check always cancels; a forward action gets MoveForCancel false, and any
            // other cause or direction gets true, following the existing comments about a repeated
            // Return and about Tab moving after an error.
            if (!check)
            {
                args.Cancel = true;

                // EnterKeyDown で Return 発生の場合、もう一度、Return 発生させない
                if (args.Cause == ValidatingCause.ByAction && forward)
                {
                    // フォーカス移動を無効する
                    args.MoveForCancel = false;
                }
                else
                {
                    // 処理が終わっていても、Tab キーのときは、項目移動するバグ対策のため、
                    // エラーの場合は、処理済みの場合は、項目移動させない
                    args.MoveForCancel = true;
                }
            }

            // The next cell is worked out when check passed, or when it failed with MoveForCancel
            // true; a failed forward action leaves m_NextCellName empty, so Table_LostCellFocus
            // takes its early path.
            if (check || args.MoveForCancel)
            {

                // データ取得に失敗した場合はフォーカス移動をしない
                if (args.Cause == ValidatingCause.ByAction)
                {
                    // 上下移動の場合は、項目移動をしない、UpKeyByFocusChangedのとき、上移動をする
                    if (keyData == Keys.Up || keyData == Keys.Down)
                    {
                        // Up and Down leave m_NextCellName empty and set exactly one direction
                        // flag; Table_LostCellFocus acts on these flags only when a Cyu cell is
                        // left.
                        this.m_NextCellName = string.Empty;
                        this.m_IsUpKeyByFocusChanged = (keyData == Keys.Up);
                        this.m_IsDownKeyByFocusChanged = (keyData == Keys.Down);
                    }
                    else
                    {
                        // 次項目を取得
                        this.m_NextCellName = this.GetNextFocusCellName(args.Point.Y, args.CellName, forward);
                    }
                }
            }

            // 表示切替
            this.ControlCellsEnabled(args.Point.Y);
        }

        /// <summary>
        /// After a cell is validated, any amount or tax amount cell triggers CalcMoney; a tax class
        /// cell is emptied in the grid when the display style is Standard.
        /// </summary>
        private void Table_ValidatedCell(object sender, CellEventArgs args)
        {
            if (args.CellName == "DrMoney" || args.CellName == "CrMoney"
                || args.CellName == "DrTaxMoney" || args.CellName == "CrTaxMoney")
            {
                // CalcMoney takes no row, so any amount edit triggers it, whichever row was
                // edited.
                this.CalcMoney();
            }
            else if (args.CellName == "DrTaxClassCode" || args.CellName == "CrTaxClassCode")
            {
                if (this.Controller.DisplaySlipStyle == DisplaySlipStyle.Standard)
                {
                    this.Table.SetCellValue(args.Point.Y, args.CellName, string.Empty);
                }
            }
        }

        /// <summary>
        /// 列中のセルのフォーカスが失われたときに発生します。
        /// </summary>
        /// <param name="sender">イベントの送信元オブジェクト。</param>
        /// <param name="args">イベントデータ。</param>
        private void Table_LostCellFocus(object sender, CellEventArgs args)
        {
            // The side is taken from the cell being left, and every lookup below uses it.
            DrCrMode drCrMode = this.GetDrCrMode(args.CellName);
            // Early path when the target isn't a cell or no next cell was set (Up, Down, or a
            // failed forward check); e.g. pressing Down on DrCyuCode in row 3, when row 4's Kmk
            // has a HojoCount of 2, focuses row 4's Hojo cell.
            if (args.ElementType != ViewElementType.Cell || string.IsNullOrEmpty(this.m_NextCellName))
            {
                // 中分類から上下移動した場合、移動先の行の勘定科目に補助科目があれば補助科目へ
                if (args.CellName == "DrCyuCode" || args.CellName == "CrCyuCode")
                {
                    int row = -1;
                    // Exactly one flag must be set; with both or neither, row stays -1 and nothing
                    // is focused; Up is blocked at row 0 and Down at row 998.
                    if (this.m_IsUpKeyByFocusChanged && !this.m_IsDownKeyByFocusChanged && args.Point.Y != 0)
                    {
                        row = args.Point.Y - 1;
                    }
                    else if (!this.m_IsUpKeyByFocusChanged && this.m_IsDownKeyByFocusChanged && args.Point.Y != 998)
                    {
                        row = args.Point.Y + 1;
                    }

                    if (row != -1)
                    {
                        BEKmk kmk = this.Controller.JournalMasters.GetKmk(this.GetKmkId(row, drCrMode), false, false);
                        if (kmk != null && kmk.HojoCount > 0)
                        {
                            this.SetCellFocus(row, this.GetDrCrDefine(drCrMode).BodyHojoCodeName);
                        }
                    }
                }
                return;
            }

            // ユーザー操作の場合
            if (args.CellName == "DrKmkCode" || args.CellName == "CrKmkCode"
                || args.CellName == "DrHojoCode" || args.CellName == "CrHojoCode"
                || args.CellName == "DrCyuCode" || args.CellName == "CrCyuCode"
                || args.CellName == "DrShoCode" || args.CellName == "CrShoCode"
                || args.CellName == "DrTaxClassCode" || args.CellName == "CrTaxClassCode")
            {
                // 勘定科目コード、補助科目コード、中分類科目コード、小分類科目コード、
                // 消費税区分コードでユーザー操作した場合は、部門、借方金額、貸方金額項目へ
                if (this.m_NextCellName == "DrBuCode" || this.m_NextCellName == "CrBuCode")
                {
                    // 部門一致
                    BEBu bu = null;
                    // For code cells whose next target is a Bu cell, the Bu is first taken from
                    // the opposite side when IsMatchBuCopy is set, and otherwise from the initial
                    // Bu the controller returns for this side's Kmk.
                    if(this.Controller.RefAndInputSetting.IsMatchBuCopy)
                    {
                        bu = this.Controller.JournalMasters.GetBu(this.GetBuId(args.Point.Y, (drCrMode == DrCrMode.Dr ? DrCrMode.Cr : DrCrMode.Dr)), true);
                    }

                    if(bu == null)
                    {
                        // 勘定科目の初期部門を取得
                        bu = this.Controller.JournalMasters.GetBu(((IInitialBuController<JournalMasters>)this.Controller).GetInitialBuId(this.GetKmkId(args.Point.Y, drCrMode)), true);
                    }

                    if (bu != null)
                    {
                        // The Bu is written only when the row has no Bu on this side (id 0), so an
                        // existing Bu is kept; BeginChanged then records the edit.
                        if (this.GetBuId(args.Point.Y, drCrMode) == 0)
                        {
                            // 部門がセットされていなければ部門を設定
                            this.SetMasterBu(args.Point.Y, drCrMode, bu, false, true);
                            this.Controller.BeginChanged();
                        }

                        // In A210/A710 the Dr side skips past DrBuCode to whatever
                        // GetNextFocusCellName returns after it; every other case jumps to that
                        // side's money cell; if no Bu was found, focus goes to the Bu cell as
                        // planned.
                        if (drCrMode == DrCrMode.Dr && (this.ProgramId == "A210" || this.ProgramId == "A710"))
                        {
                            this.m_NextCellName = this.GetNextFocusCellName(args.Point.Y, "DrBuCode", true);
                        }
                        else
                        {
                            this.m_NextCellName = this.GetDrCrDefine(drCrMode).BodyMoneyName;
                        }
                    }

                    // 次フォーカス先設定
                    this.SetCellFocus(args.Point.Y, this.m_NextCellName);
                    // Clearing after use means a later focus loss with no new validation takes the
                    // early path.
                    this.m_NextCellName = string.Empty;
                    return;
                }
            }

            // For all other cells, ProgramId picks the rules for crossing rows; a ProgramId with
            // no case sets no focus here.
            switch (this.ProgramId)
            {
                case "A210":
                case "A710":
                    // Leaving a Cr amount or Cr tax cell toward RemCode or RemText goes to the
                    // next row's Rem cell, e.g. CrMoney in row 2 focuses RemCode in row 3; on row
                    // 998 no focus is set here.
                    if ((args.CellName == "CrMoney" || args.CellName == "CrTaxMoney")
                        && (this.m_NextCellName == "RemCode" || this.m_NextCellName == "RemText"))
                    {
                        // 貸方金額から摘要へは、次行の摘要
                        if (args.Point.Y != 998)
                        {
                            this.SetCellFocus(args.Point.Y + 1, this.m_NextCellName);
                        }
                    }
                    else if (((this.Controller.RefAndInputSetting.IsSkipNumbers && args.CellName == "RemText") || args.CellName == "Number2")
                        && this.m_NextCellName == "DrMoney")
                    {
                        // 番号をスキップだったら、次行の借方金額
                        if (args.Point.Y != 998)
                        {
                            this.SetCellFocus(args.Point.Y + 1, this.m_NextCellName);
                        }
                    }
                    else if ((args.CellName == "CrMoney" || args.CellName == "CrTaxMoney") && this.m_NextCellName == "DrMoney")
                    {
                        // 次項目が借方金額の場合は、次行の借方金額
                        if (args.Point.Y != 998)
                        {
                            this.SetCellFocus(args.Point.Y + 1, this.m_NextCellName);
                        }
                    }
                    else if (args.CellName == "DrMoney" && this.m_NextCellName == "CrTaxMoney")
                    {
                        // 次項目が、前行の消費税額項目
                        if (args.Point.Y != 0)
                        {
                            this.SetCellFocus(args.Point.Y - 1, this.m_NextCellName);
                        }
                    }
                    else
                    {
                        // Any other pair stays on the same row.
                        this.SetCellFocus(args.Point.Y, this.m_NextCellName);
                    }
                    break;
                case "A220":
                case "A720":
                    // A220/A720 use the same row-crossing idea, with Kmk cells as the row ends:
                    // Rem or Number2 toward CrKmkCode goes to the next row.
                    if (((this.Controller.RefAndInputSetting.IsSkipNumbers && args.CellName == "RemText") || args.CellName == "Number2")
                        && this.m_NextCellName == "CrKmkCode")
                    {
                        // 番号をスキップだったら、次行の貸方勘定科目
                        if (args.Point.Y != 998)
                        {
                            this.SetCellFocus(args.Point.Y + 1, this.m_NextCellName);
                        }
                    }
                    else if ((args.CellName == "RemText" || args.CellName == "Number2") && this.m_NextCellName == "DrKmkCode")
                    {
                        // 摘要または番号から次項目が借方勘定科目は、次行の借方勘定科目
                        if (args.Point.Y == 998)
                        {
                            // On row 998, moving on toward DrKmkCode disables the Number1 and
                            // Number2 cells instead of moving to another row.
                            this.Table.BodyColumns.GetCell("Number1").Enabled = false;
                            this.Table.BodyColumns.GetCell("Number2").Enabled = false;
                        }
                        else
                        {
                            this.SetCellFocus(args.Point.Y + 1, this.m_NextCellName);
                        }
                    }
                    else if (args.CellName == "DrKmkCode"
                        && (this.m_NextCellName == "RemCode" || this.m_NextCellName == "RemText" || this.m_NextCellName == "Number2"))
                    {
                        // 借方勘定科目から、次項目が摘要・番号以降は、前行の摘要項目
                        if (args.Point.Y != 0)
                        {
                            this.SetCellFocus(args.Point.Y - 1, this.m_NextCellName);
                        }
                    }
                    else
                    {
                        this.SetCellFocus(args.Point.Y, this.m_NextCellName);
                    }
                    break;
            }
            // Cleared on every path that reaches the end, so each next-cell target is used once.
            this.m_NextCellName = string.Empty;
        }

        /// <summary>
        /// 列中のセルに入力が行を開始する前に発生します。
        /// </summary>
        /// <param name="sender">イベントの送信元オブジェクト。</param>
        /// <param name="args">イベントデータ。</param>
        private void Table_EnterInputRow(object sender, InputRowEventArgs args)
        {
            // 参照モードの場合は抜ける
            if (!this.Controller.ModifiableEntity)
            {
                return;
            }

            // ret starts true, and only a false result from the controller's EnterInput refuses
            // input on the row.
            bool ret = true;
            if (this.Controller != null)
            {
                ret = this.Controller.EnterInput();
            }

            if (ret)
            {
                // When input is allowed, ControlCellsEnabled sets which cells of the entered row
                // can be used.
                this.ControlCellsEnabled(args.RowIndex);
            }
            else
            {
                // When refused, the row entry is cancelled and every cell of every body column is
                // disabled.
                args.Cancel = true;
                foreach (TormetoColumn item in this.Table.BodyColumns)
                {
                    foreach (TormetoCell item1 in item.Cells)
                    {
                        item1.Enabled = false;
                    }
                }
            }
        }

        /// <summary>
        /// 列中のセルのバリューが変更完了後に発生します。
        /// </summary>
        /// <param name="sender">イベントの送信元オブジェクト。</param>
        /// <param name="args">イベントデータ。</param>
        private void Table_CellValueChanged(object sender, EditingCellEventArgs args)
        {
            // Every finished cell value change calls BeginChanged.
            if (this.Controller != null)
            {
                this.Controller.BeginChanged();
            }
        }

        #endregion
    }
}
