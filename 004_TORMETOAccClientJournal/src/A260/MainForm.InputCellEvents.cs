using System;
using System.Drawing;
using System.Windows.Forms;

using TORMETO.BaseFramework;
using TORMETO.UITools;
using TORMETO.Acc.BusinessEntity;
using TORMETO.Acc.ClCommon;
using TORMETO.Acc.ClTools;
using TORMETO.Controls;
using TORMETO.OutputTools;

namespace TORMETO.Acc.Client.Journal.A260
{
    public partial class MainForm : JournalCommonClientBase
    {
        #region ValidateCellの処理

        /// <summary>
        /// Validates the cell being left. The value decides which master data is set on the row,
        /// and the key pressed decides the direction of the move. The method can cancel the edit,
        /// and it sets m_NextCellName and m_DoSave for LostCellFocus to use.
        /// </summary>
        private void TableInput_ValidatingCell(object sender, CancelCellEventArgs args)
        {
            // Cleared first so that LostCellFocus moves focus only when this run sets a new
            // target. When RemCode is left with Tab, the method returns early and the field stays
            // empty, so focus is not moved.
            m_NextCellName = string.Empty;

            // KeyData is split into the key and its modifiers. For example, Shift+Tab gives keys =
            // Tab and modifies = Shift.
            var keys = args.KeyData & Keys.KeyCode;
            var modifies = args.KeyData & Keys.Modifiers;

            //新しい値
            string newValue = args.NewValue == null ? string.Empty : args.NewValue.ToString();

            //値が変わったかどうか
            bool isValueChanged = false;
            // This comparison handles null. NewValue "100" against a null CurValue counts as a
            // change, and two nulls do not. Because Equals is used, values of different types,
            // such as int 5 and string "5", also count as a change.
            if ((args.NewValue != null && args.CurValue == null)
                || (args.NewValue == null && args.CurValue != null)
                || (args.NewValue != null && args.CurValue != null 
                    && !args.NewValue.Equals(args.CurValue)))
            {
                isValueChanged = true;
            }

            // moveForward starts as true, so any key not listed below also counts as forward. The
            // checks compare against exactly Shift, so Ctrl+Tab counts as forward too.
            bool moveForward = true;
            //Tab、Enter、右、下
            if ((modifies != Keys.Shift && (keys == Keys.Tab || keys == Keys.Return))
                || keys == Keys.Right || keys == Keys.Down)
            {
                moveForward = true;
            }
            //shift+tab、shift+Enter、左、上
            else if ((modifies == Keys.Shift && (keys == Keys.Tab || keys == Keys.Return))
                || keys == Keys.Left || keys == Keys.Up)
            {
                moveForward = false;
            }

            // Kept so that GotCellFocus can tell whether the last validation came from a key move
            // (cause None).
            m_ValidatingCause = args.Cause;

            //入力可能かどうか
            bool isInputEnabled = true;

            //Tab、Enter、右で移動した・・・
            if (args.Cause == ValidatingCause.None
                && modifies != Keys.Shift
                && (keys == Keys.Tab || keys == Keys.Return || keys == Keys.Right))
            {
                // Leaving Date with Tab, Enter or Right on a new slip (Init state) that has fixed
                // items applies those items instead of the online fill below.
                if (args.CellName == "Date" && Controller.State == JournalClientState.Init && IsFixItemSet())
                {
                    SetFixItem();
                }
                //入力部分がからっぽだったら OnLineValueを取って入力する
                else if (string.IsNullOrEmpty(newValue) && args.CellName != "RemText" && args.CellName != "DrBuCode" && args.CellName != "CrBuCode")
                {
                    object onlineValue = GetOnLineValue(args.CellName, args.NewValue);

                    // If the online value differs from the current one, it is treated as typed
                    // input. From here on, newValue holds it, but args.NewValue is not changed.
                    if ((onlineValue != null && args.CurValue == null)
                        || (onlineValue == null && args.CurValue != null)
                        || (onlineValue != null && args.CurValue != null 
                            && !onlineValue.Equals(args.CurValue)))
                    {
                        isValueChanged = true;
                        newValue = onlineValue == null ? string.Empty : onlineValue.ToString();
                    }
                    else
                    {
                        // When the online value is the same as the current value, there is nothing
                        // new, so the edit is cancelled with MoveForCancel set. Because
                        // MoveForCancel is true, the next-cell step near the end still runs.
                        args.Cancel = true;
                        args.MoveForCancel = true;
                    }
                }
            }

            //入力内容に変更がなく、かつ、空欄の場合、移動先のセルを探して処理します
            if (!isValueChanged)
            {
                //入力内容が変わっていませんがValidateCell処理をする場合というのは
                //科目、補助、相手を利用しているケースで、デフォルト科目内容を一行目に変更する可能があります
                //その際の処理です。

                //空欄で移動の場合、処理します。
                if (string.IsNullOrEmpty(newValue) && args.Cause == ValidatingCause.None && moveForward)
                {
                    // Leaving an empty subaccount, counter-account or sundry cell forward still
                    // runs its validator, with an empty string.
                    if (args.CellName == "DrHojoCode" || args.CellName == "CrHojoCode")
                    {
                        //補助の処理
                        isInputEnabled = ValidateHojo(args.Point.Y, args.CellName, newValue);
                    }
                    else if (args.CellName == "DrCyuCode" || args.CellName == "CrCyuCode")
                    {
                        //相手科目の処理
                        isInputEnabled = ValidateCyu(args.Point.Y, args.CellName, newValue);
                    }
                    else if (args.CellName == "DrShoCode" || args.CellName == "CrShoCode")
                    {
                        //諸口の処理
                        isInputEnabled = ValidateSho(args.Point.Y, args.CellName, newValue);
                    }
                }

                //DataListとそれに関する状態を更新のみ（科目、補助、相手は下記では更新しない）
                if (string.IsNullOrEmpty(newValue))
                {
                    // An empty department cell, whether left by key or filled by a grid paste,
                    // clears that side's department by passing null.
                    if (args.Cause == ValidatingCause.None || args.Cause == ValidatingCause.GridPaste)
                    {
                        if (args.CellName == "DrBuCode")
                        {
                            SetMasterBu(args.Point.Y, DrCrMode.Dr, null, true, true);
                        }
                        else if (args.CellName == "CrBuCode")
                        {
                            SetMasterBu(args.Point.Y, DrCrMode.Cr, null, true, true);
                        }
                    }
                }

                // Both sides' account masters are loaded because CheckInputJournal below needs
                // both of them.
                if (args.CellName == "DrKmkCode" || args.CellName == "CrKmkCode")
                {
                    int drKmkId = m_BEInputSlip.DataList[args.Point.Y].DrKmkId;
                    int crKmkId = m_BEInputSlip.DataList[args.Point.Y].CrKmkId;

                    var drKmk = Controller.JournalMasters.GetKmk(drKmkId, false);
                    var crKmk = Controller.JournalMasters.GetKmk(crKmkId, false);


                    //補助コードをセット
                    //科目が空欄の状態から科目をセットした場合のみ処理をする
                    if (args.CellName == "DrKmkCode")
                    {
                        // The subaccount is filled automatically only while this side has none.
                        // For example, an account with HojoCount 1 gets the first entry of its
                        // subaccount list. If that entry has ShoCount 1 and no sundry item is set
                        // yet, its first sundry item is set as well.
                        if (m_BEInputSlip.DataList[args.Point.Y].DrHojoId == 0 && drKmk != null)
                        {
                            if (drKmk.HojoCount == 1 || drKmk.CyuCount == 1)
                            {
                                var drHojo = Controller.JournalMasters.GetHojoListByKmkId(drKmk.Id)[0];
                                SetMasterHojo(args.Point.Y, DrCrMode.Dr, drHojo, false);


                                if (drHojo != null && drHojo.ShoCount == 1 && m_BEInputSlip.DataList[args.Point.Y].DrShoId == 0)
                                {
                                    //諸口
                                    var list = Controller.JournalMasters.GetShoListByCyuId(drHojo.Id);
                                    SetMasterSho(args.Point.Y, DrCrMode.Dr, list[0]);
                                }
                            }
                        }
                    }
                    else
                    {
                        // Mirrors the debit side for the credit account, with the sundry check
                        // placed in a nested if.
                        if (m_BEInputSlip.DataList[args.Point.Y].CrHojoId == 0 && crKmk != null)
                        {
                            if (crKmk.HojoCount == 1 || crKmk.CyuCount == 1)
                            {
                                var crHojo = Controller.JournalMasters.GetHojoListByKmkId(crKmk.Id)[0];
                                SetMasterHojo(args.Point.Y, DrCrMode.Cr, crHojo, false);

                                if (crHojo != null && crHojo.ShoCount == 1)
                                {
                                    if (m_BEInputSlip.DataList[args.Point.Y].CrShoId == 0)
                                    {
                                        //諸口
                                        var list = Controller.JournalMasters.GetShoListByCyuId(crHojo.Id);
                                        SetMasterSho(args.Point.Y, DrCrMode.Cr, list[0]);
                                    }
                                }
                            }
                        }
                    }


                    // On the unchanged path, the check runs only on a forward key move. A failed
                    // check only shows a notice, and the values are kept.
                    if (args.Cause == ValidatingCause.None && moveForward)
                    {
                        if (m_BEInputSlip.DataList.Count > args.Point.Y)
                        {
                            //借方と貸方どちらかの科目が不正な科目だったら警告
                            if (!JournalCommonTools.CheckInputJournal(drKmk, crKmk))
                            {
                                TormetoMessageBox.ShowInformation(this, "仕訳を確認してください。", ProgramName);
                            }
                        }
                    }
                }
                else if (!string.IsNullOrEmpty(newValue) && (args.CellName == "DrCyuCode" || args.CellName == "CrCyuCode"))
                {
                    //相手科目
                    //科目があって相手科目を入れた場合 かつ 補助に諸口があったら 諸口を入れる
                    var mode = GetDrCrMode(args.CellName);
                    // A counter-account cell that is non-empty but unchanged still fills the
                    // sundry item when this side's subaccount has exactly one and none is set yet.
                    var hojo = Controller.JournalMasters.GetHojo(GetHojoId(mode));

                    if (hojo != null && hojo.ShoCount == 1 && GetShoId(mode) == 0)
                    {
                        var list = Controller.JournalMasters.GetShoListByCyuId(hojo.Id);
                        SetMasterSho(args.Point.Y, mode, list[0]);
                    }
                }
            }
            else
            {
                // Changed values go to the handler for the cell name. A false return from a
                // validator rejects the input, which is handled in the step after the branches.
                if (args.CellName == "MgrCode")
                {
                    //担当者
                    isInputEnabled = ValidateMgr(args.Point.Y, newValue);
                }
                else if (args.CellName == "Date")
                {
                    //日付
                    SetDate(args.Point.Y, (IntDate)args.NewValue);
                }
                else if (args.CellName == "JournalNum")
                {
                    //伝票番号
                    if (args.NewValue == null || string.IsNullOrEmpty(args.NewValue.ToString()))
                    {
                        // An empty slip number is rejected.
                        isInputEnabled = false;
                    }
                    else
                    {
                        // The slip header and the controller are both given the parsed number so
                        // that they stay equal.
                        m_BEInputSlip.Header.Number = int.Parse(args.NewValue.ToString());
                        Controller.JournalNumber = m_BEInputSlip.Header.Number;
                    }
                }
                else if (args.CellName == "DrKmkCode" || args.CellName == "CrKmkCode")
                {
                    //科目
                    isInputEnabled = ValidateKmk(args.Point.Y, args.CellName, newValue);

                    // After an account is accepted, the department code is written into its cell.
                    // The debit department is used only when moving forward from DrKmkCode. Every
                    // other case, including moving backward from DrKmkCode, writes the credit
                    // department into CrBuCode.
                    if (isInputEnabled)
                    {
                        //部門をセットする
                        BEBu bu = null;
                        if (moveForward && args.CellName == "DrKmkCode")
                        {
                            bu = Controller.JournalMasters.GetBu(m_BEInputSlip.DataList[args.Point.Y].DrBuId, false);
                            if (bu != null)
                            {
                                TableInput.SetCellValue(args.Point.Y, "DrBuCode", bu.Code);
                            }
                        }
                        else
                        {
                            bu = Controller.JournalMasters.GetBu(m_BEInputSlip.DataList[args.Point.Y].CrBuId, false);
                            if (bu != null)
                            {
                                TableInput.SetCellValue(args.Point.Y, "CrBuCode", bu.Code);
                            }
                        }
                    }


                    // On the changed path, the account pair is checked whatever the direction, but
                    // only when the row exists in DataList.
                    if (m_BEInputSlip.DataList.Count > args.Point.Y)
                    {
                        //借方と貸方どちらかの科目が不正な科目だったら警告
                        int drKmkId = m_BEInputSlip.DataList[args.Point.Y].DrKmkId;
                        int crKmkId = m_BEInputSlip.DataList[args.Point.Y].CrKmkId;

                        var drKmk = Controller.JournalMasters.GetKmk(drKmkId, false);
                        var crKmk = Controller.JournalMasters.GetKmk(crKmkId, false);

                        if (!JournalCommonTools.CheckInputJournal(drKmk, crKmk))
                        {
                            TormetoMessageBox.ShowInformation(this, "仕訳を確認してください。", ProgramName);
                        }
                    }
                }
                else if (args.CellName == "DrHojoCode" || args.CellName == "CrHojoCode")
                {
                    //補助
                    isInputEnabled = ValidateHojo(args.Point.Y, args.CellName, newValue);
                }
                else if (args.CellName == "DrCyuCode" || args.CellName == "CrCyuCode")
                {
                    //相手科目
                    isInputEnabled = ValidateCyu(args.Point.Y, args.CellName, newValue);
                }
                else if (args.CellName == "DrShoCode" || args.CellName == "CrShoCode")
                {
                    //諸口
                    isInputEnabled = ValidateSho(args.Point.Y, args.CellName, newValue);
                }
                else if (args.CellName == "DrTaxClassCode" || args.CellName == "CrTaxClassCode")
                {
                    //税N
                    isInputEnabled = ValidateTaxClass(args.Point.Y, args.CellName, newValue);
                }
                else if (args.CellName == "DrBuCode" || args.CellName == "CrBuCode")
                {
                    //部門
                    isInputEnabled = ValidateBu(args.Point.Y, args.CellName, newValue);
                }
                else if (args.CellName == "RemCode")
                {
                    //摘要番号
                    ValidateRem(args.Point.Y, newValue);
                    // RemCode always cancels the edit, and ValidateRem has already applied the
                    // code.
                    args.Cancel = true;
                    // A plain Tab, with no modifiers, clears the code cell and returns at once.
                    // This skips the save and next-cell steps and ControlCellsEnabled, and
                    // m_NextCellName stays empty.
                    if (args.KeyData == Keys.Tab)
                    {
                        args.MoveForCancel = false;
                        TableInput.SetCellValue(args.Point.Y, args.CellName, string.Empty);
                        return;
                    }
                    else
                    {
                        args.MoveForCancel = true;
                    }
                }
                else if (args.CellName == "RemText")
                {
                    //摘要欄
                    SetMasterRem(args.Point.Y, newValue, false);
                }
                else if (args.CellName == "Money")
                {
                    //金額
                    decimal money;
                    // Starts at 0. An empty value stays 0, and text that fails to parse, such as
                    // "abc", also gives 0 because TryParse sets the out value to 0 on failure.
                    money = 0m;
                    if (!string.IsNullOrEmpty(newValue))
                    {
                        decimal.TryParse(newValue, out money);
                    }
                    // The amount is used for both sides, so tax is recalculated for debit and then
                    // for credit.
                    SetMoney(args.Point.Y, money);
                    CalcTax(args.Point.Y, DrCrMode.Dr);
                    CalcTax(args.Point.Y, DrCrMode.Cr);
                }
                else if (args.CellName == "Number1")
                {
                    SetNumber1(args.Point.Y, newValue);
                }
                else if (args.CellName == "Number2")
                {
                    SetNumber2(args.Point.Y, newValue);
                }
            }



            // Rejected input is cancelled. On a forward key move, MoveForCancel is false. With
            // Shift+Tab, Up or Left, or any cause other than None, it is true. For example, a bad
            // code left by Tab keeps MoveForCancel false, and left by Shift+Tab sets it true.
            if (!isInputEnabled)
            {
                args.Cancel = true;

                if (args.Cause == ValidatingCause.None && moveForward)
                {
                    args.MoveForCancel = false;
                }
                else
                {
                    args.MoveForCancel = true;
                }
            }


            // The next target is chosen when the input was accepted, or when it was cancelled with
            // MoveForCancel set.
            if (isInputEnabled || args.MoveForCancel)
            {
                //貸方金額 か 摘要欄 で TAB,Return,RIGHT だったら保存する使用とする準備まで
                if (args.Cause == ValidatingCause.None && moveForward
                    && (args.CellName == "Number2" || (Controller.RefAndInputSetting.IsSkipNumbers && args.CellName == "RemText")))
                {
                    //保存してフォーカスを先頭に移動する
                    m_DoSave = true;
                    // Leaving Number2 forward by key, or leaving RemText when numbers are skipped,
                    // asks LostCellFocus to save, and Date becomes the next target.
                    m_NextCellName = "Date";
                }
                else if (args.Cause == ValidatingCause.None)
                {
                    //保存する場合はここを通らないこと
                    m_NextCellName = GetNextFocusCellName(args.Point.Y, args.CellName, moveForward);
                }
            }


            //余計なNumberの表示をしないようにコントロールする
            ControlCellsEnabled(args.Point.Y);
        }

        #endregion

        #region ValidatedCellの処理

        /// <summary>
        /// ValidatedCell
        /// </summary>
        private void TableInput_ValidatedCell(object sender, CellEventArgs args)
        {
            // In the compact slip style, the tax class code is shown only while its cell has
            // focus. GotCellFocus writes the code in, and this handler clears it after validation.
            if (args.CellName == "DrTaxClassCode" || args.CellName == "CrTaxClassCode")
            {
                if (Controller.DisplaySlipStyle == DisplaySlipStyle.CompactSlip)
                {
                    //入力欄を消すだけ
                    TableInput.SetCellValue(args.Point.Y, args.CellName, string.Empty);
                }
            }
        }

        #endregion

        #region LostCellFocus

        /// <summary>
        /// LostCellFocus
        /// </summary>
        private void TableInput_LostCellFocus(object sender, CellEventArgs args)
        {
            #region 保存が必要

            // The save requested by ValidatingCell runs before any focus move.
            if (m_DoSave)
            {
                // The flag is reset before OnSave, so a failed save is not tried again on the next
                // focus loss. Focus goes to the first cell only when the save succeeds.
                m_DoSave = false;
                if (OnSave())
                {
                    FocusFirst();
                }
            }

            #endregion
            #region フォーカスが変わる場合

            // Focus is moved only from input cells, and only when ValidatingCell set a target.
            if (args.ElementType != ViewElementType.InputCell || string.IsNullOrEmpty(m_NextCellName))
            {
                return;
            }

            var mode = GetDrCrMode(args.CellName);

            // Code cells are those whose validation can fill the same side's department, which
            // this handler then skips over.
            bool isCodeCell = args.CellName == "DrKmkCode" || args.CellName == "CrKmkCode"
                || args.CellName == "DrHojoCode" || args.CellName == "CrHojoCode"
                || args.CellName == "DrCyuCode" || args.CellName == "CrCyuCode"
                || args.CellName == "DrShoCode" || args.CellName == "CrShoCode"
                || args.CellName == "DrTaxClassCode" || args.CellName == "CrTaxClassCode";

            // The department cell that is about to get focus is filled here and may be skipped.
            if (isCodeCell && (m_NextCellName == "DrBuCode" || m_NextCellName == "CrBuCode"))
            {
                #region 部門にフォーカスが移動する場合

                BEBu bu = null;

                // When IsMatchBuCopy is on, the department is copied from the opposite side. If it
                // is off, or that side has no department, the initial department for this side's
                // account is used.
                if (Controller.RefAndInputSetting.IsMatchBuCopy)
                {
                    //反対側の部門に合わせる
                    bu = Controller.JournalMasters.GetBu(GetBuId(mode == DrCrMode.Dr ? DrCrMode.Cr : DrCrMode.Dr), true);
                }
                //科目に従う
                if (bu == null)
                {
                    bu = Controller.JournalMasters.GetBu(Controller.GetInitialBuId(GetKmkId(mode)), true);
                }

                if (bu != null)
                {
                    // A department this side already has is not overwritten. Either way, the focus
                    // is still moved past the department cell.
                    if (GetBuId(mode) == 0)
                    {
                        SetMasterBu(args.Point.Y, mode, bu, false, true);
                    }

                    // With fixed items set, focus goes to the first fixed item cell that is not
                    // yet filled. Otherwise debit moves to CrKmkCode and credit to Money. If no
                    // department was found, the target stays on the department cell.
                    if (IsFixItemSet())
                    {
                        m_NextCellName = GetNotSetFixItemCellName(m_NextCellName);
                    }
                    else if (mode == DrCrMode.Dr)
                    {
                        m_NextCellName = "CrKmkCode";
                    }
                    else
                    {
                        m_NextCellName = "Money";
                    }
                }

                #endregion
            }
            else if (TableInput.InputName == "Date" && m_NextCellName == "Date")
            {
                //日付から日付への移動はそのままにする
                return;
            }

            #endregion
            //最後にフォーカスを移動する
            SetCellFocus(args.Point.Y, m_NextCellName);
            // The target is cleared once used. On the Date-to-Date return just above, it is left
            // unchanged.
            m_NextCellName = string.Empty;
        }

        #endregion

        #region EnterInputRow

        /// <summary>
        /// EnterInputRow
        /// </summary>
        private void TableInput_EnterInputRow(object sender, InputRowEventArgs args)
        {
            // Entering the row is cancelled when input is not allowed.
            if (CanInput == false)
            {
                args.Cancel = true;
                return;
            }

            // Entering a row while in Modify state calls ChangeModifyState first.
            if (Controller.State == JournalClientState.Modify)
            {
                ChangeModifyState();
            }


            ControlCellsEnabled(args.RowIndex);


            //データが存在すれば消費税初期化
            if (TableInput.InputRow < m_BEInputSlip.DataList.Count)
            {
                // The tax button on each side is set to match the row being entered. An empty
                // account gives None, OutDelete is shown as In, and any other mode is shown as
                // stored.
                if (m_BEInputSlip.DataList[args.RowIndex].DrKmkId == 0)
                {
                    OnTaxDr(TaxCalcMode.None, false);
                }
                else if (m_BEInputSlip.DataList[args.RowIndex].DrTaxCalcMode == TaxCalcMode.OutDelete)
                {
                    //外す計算のモードであれば掛ける計算のボタンにする
                    OnTaxDr(TaxCalcMode.In, false);
                }
                else
                {
                    OnTaxDr(m_BEInputSlip.DataList[args.RowIndex].DrTaxCalcMode, false);
                }

                if (m_BEInputSlip.DataList[args.RowIndex].CrKmkId == 0)
                {
                    OnTaxCr(TaxCalcMode.None, false);
                }
                else if (m_BEInputSlip.DataList[args.RowIndex].CrTaxCalcMode == TaxCalcMode.OutDelete)
                {
                    //外す計算のモードであれば掛ける計算のボタンにする
                    OnTaxCr(TaxCalcMode.In, false);
                }
                else
                {
                    OnTaxCr(m_BEInputSlip.DataList[args.RowIndex].CrTaxCalcMode, false);
                }
            }
        }

        #endregion

        #region CellValueChanged

        /// <summary>
        /// 編集処理に入ったことを変化させる
        /// </summary>
        private void TableInput_CellValueChanged(object sender, EditingCellEventArgs args)
        {
            // Any cell edit marks the controller as changed. Nothing happens if no controller is
            // set.
            if (Controller != null)
            {
                Controller.BeginChanged();
            }
        }

        #endregion

        private void TableInput_GotCellFocus(object sender, CellEventArgs args)
        {
            // When the last validation came from a key move, an empty description text is filled
            // with the online value, but only if IsRemCopy is on.
            if (args.CellName == "RemText")
            {
                //セルにフォーカスが入った時、テキスト編集モードになる現象の対応
                if (m_ValidatingCause == ValidatingCause.None)
                {
                    object value = TableInput.GetCellValue(args.Point.Y, args.CellName);
                    if (value == null || string.IsNullOrEmpty(value.ToString()))
                    {
                        object onlineValue = GetOnLineValue(args.CellName, value);

                        string newValue = onlineValue == null ? string.Empty : onlineValue.ToString();

                        if (!string.IsNullOrEmpty(newValue) && Controller.RefAndInputSetting.IsRemCopy)
                        {
                            SetMasterRem(args.Point.Y, newValue);
                        }

                    }
                }
            }
            else if (args.CellName == "JournalNum")
            {
                //伝票番号
                if (Controller.XComp.Comp.JournalNumberMode == JournalNumberMode.Manually && Controller.JournalNumber == 0)
                {
                    // In manual numbering mode with no number yet, the next number is fetched for
                    // the header date. A result of 0 becomes 1.
                    Controller.JournalNumber = Controller.GetNextJournalNumber(m_BEInputSlip.Header.Date);
                    if (Controller.JournalNumber == 0)
                    {
                        Controller.JournalNumber = 1;
                    }

                    m_BEInputSlip.Header.Number = Controller.JournalNumber;
                    // The number belongs to the whole slip, so it is written to the JournalNum
                    // cell in row 0.
                    TableInput.SetCellValue(0, args.CellName, Controller.JournalNumber);
                    // Change tracking is started only if it is not already running.
                    if (!Controller.IsEditing)
                    {
                        Controller.BeginChanged();
                    }
                }
            }
            else if (args.CellName == "DrTaxClassCode" && Controller.DisplaySlipStyle == DisplaySlipStyle.CompactSlip)
            {
                int taxClassId = m_BEInputSlip.DataList[args.Point.Y].DrTaxClassId;

                var taxClass = Controller.JournalMasters.GetTaxClass(taxClassId);
                if (taxClass != null)
                {
                    // IsInitializing is set around the write so that displaying the compact-style
                    // tax class code is treated as initialization, not as user input. The tax
                    // class code cells are not in the first branch chain for reference dialogs, so
                    // they may still open one below.
                    Controller.IsInitializing = true;
                    TableInput.SetCellValue(args.Point.Y, args.CellName, taxClass.Code);
                    Controller.IsInitializing = false;
                }
            }
            else if (args.CellName == "CrTaxClassCode" && Controller.DisplaySlipStyle == DisplaySlipStyle.CompactSlip)
            {
                int taxClassId = m_BEInputSlip.DataList[args.Point.Y].CrTaxClassId;

                var taxClass = Controller.JournalMasters.GetTaxClass(taxClassId);
                if (taxClass != null)
                {
                    Controller.IsInitializing = true;
                    TableInput.SetCellValue(args.Point.Y, args.CellName, taxClass.Code);
                    Controller.IsInitializing = false;
                }
            }

            #region 参照ダイアログを自動表示する

            // The reference dialog for each cell group opens automatically when its setting is on,
            // and the method then returns.
            if (args.CellName == "MgrCode")
            {
                if (Controller.RefAndInputSetting.IsMgrRefDialogShowAuto)
                {
                    TableInput.PerformRefClick();
                    return;
                }
            }
            else if (args.CellName == "DrKmkCode" || args.CellName == "CrKmkCode")
            {
                if (Controller.RefAndInputSetting.IsKmkRefDialogShowAuto)
                {
                    TableInput.PerformRefClick();
                    return;
                }
            }
            else if (args.CellName == "DrHojoCode" || args.CellName == "CrHojoCode")
            {
                if (Controller.RefAndInputSetting.IsHojoRefDialogShowAuto)
                {
                    TableInput.PerformRefClick();
                    return;
                }
            }
            else if (args.CellName == "DrCyuCode" || args.CellName == "CrCyuCode")
            {
                if (Controller.RefAndInputSetting.IsCyuKmkRefDialogShowAuto)
                {
                    TableInput.PerformRefClick();
                    return;
                }
            }
            else if (args.CellName == "DrShoCode" || args.CellName == "CrShoCode")
            {
                if (Controller.RefAndInputSetting.IsShoKmkRefDialogShowAuto)
                {
                    TableInput.PerformRefClick();
                    return;
                }
            }
            else if (args.CellName == "DrTaxClassCode" || args.CellName == "CrTaxClassCode")
            {
                if (Controller.RefAndInputSetting.IsTaxClassRefDialogShowAuto)
                {
                    TableInput.PerformRefClick();
                    return;
                }
            }
            else if (args.CellName == "DrBuCode" || args.CellName == "CrBuCode")
            {
                if (Controller.RefAndInputSetting.IsBuRefDialogShowAuto)
                {
                    TableInput.PerformRefClick();
                    return;
                }
            }
            else if (args.CellName == "RemCode")
            {
                if (Controller.RefAndInputSetting.IsRemRefDialogShowAuto)
                {
                    TableInput.PerformRefClick();
                    return;
                }
            }
            else if (args.CellName == "Date")
            {
                // For Date, the auto-reference dialog is shown only when both the setting and
                // IsEnableAutoRef allow it.
                if (Controller.RefAndInputSetting.IsAutoRefDialogShowAuto && IsEnableAutoRef())
                {
                    ShowAutoRefDialog(args.Point.Y, false);
                }
            }

            #endregion
        }
    }
}
