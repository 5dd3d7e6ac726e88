/*
 * Handles the grid, command-menu and header-control events of a journal entry form. In the grid,
 * ValidatingCell checks a typed value against master data, or fills a blank from GetOnLineValue.
 * It then stores the next target cell in the shared field m_NextCellName. LostCellFocus reads
 * m_NextCellName to choose the row and cell to focus, may fill a Bu from master first, and always
 * clears the field afterwards. Space and Shift+OemMinus in a cell go through SpecialKeyDown to
 * clear entries or copy the opposite amount, and command events dispatch each menu item to its own
 * On or Update handler.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using TORMETO.Acc.BusinessEntity;
using TORMETO.Acc.ClTools;
using TORMETO.Acc.UIParts.Dialogs;
using TORMETO.BaseFramework;
using TORMETO.Controls;

namespace TORMETO.Acc.Client.Journal.N810
{
    public partial class MainForm : JournalCommonClientBase
    {
        #region イベント処理


        /// <summary>
        /// セルのフォーカスが失われた際に発生します。
        /// </summary>
        /// <param name="sender">イベントの発生元。設計ビューに配置されている TableTORMETOView から得られる。</param>
        /// <param name="args">発生したイベントのデータ。</param>
        private void Table_LostCellFocus(object sender, TORMETO.Controls.CellEventArgs args)
        {
            //仕訳表示のTableセルフォーカスセルが外れる前に呼ばれる
            DrCrMode drCrMode = GetDrCrMode(args.CellName);


            // Applies only when leaving a Kmk, Cyu or Sho code cell after validation chose a Bu
            // code cell as the next target, so a blank Bu can get a default before focus lands on
            // it.
            if ((args.CellName == "DrKmkCode" || args.CellName == "CrKmkCode" || args.CellName == "DrCyuCode" || args.CellName == "CrCyuCode" || args.CellName == "DrShoCode" || args.CellName == "CrShoCode") && (m_NextCellName == "DrBuCode" || m_NextCellName == "CrBuCode"))
            { // 部門入力時は部門に値が入っていなければ、マスタから設定する
                BEBu bu = null;

                // With IsMatchBuCopy set, the Bu already on the opposite side of the same row is
                // tried first; the ternary flips Dr to Cr and Cr to Dr.
                if (Controller.RefAndInputSetting.IsMatchBuCopy)
                {
                    //相手科目から部門を取得
                    bu = Controller.JournalMasters.GetBu(GetBuId(
                       args.Point.Y, drCrMode == DrCrMode.Dr
                       ? DrCrMode.Cr : DrCrMode.Dr), true);
                }

                // Fallback when copying is off or the opposite side gave no Bu: the initial Bu id
                // that the controller derives from this side's Kmk.
                if (bu == null)
                {
                    //指定科目　→　指定科目に係る初期部門 

                    // 指定科目から初期部門を取得
                    bu = Controller.JournalMasters.GetBu(
                       Controller.GetInitialBuId(GetKmkId(
                           args.Point.Y, drCrMode)), true);
                }
                if (bu != null)
                {
                    // Only a side whose Bu id is still 0 is filled, so a Bu the user already
                    // entered is kept; BeginChanged marks the form changed because the row was
                    // altered without typing.
                    if (GetBuId(args.Point.Y, drCrMode) == 0)
                    {
                        SetMasterBu(args.Point.Y, drCrMode, bu, false, true);
                        Controller.BeginChanged();
                    }
                    // With a Bu found, focus skips the Bu cell: the Dr side asks for the cell
                    // after DrBuCode, and the Cr side goes to the money cell from its side
                    // definition.
                    if (drCrMode == DrCrMode.Dr)
                    {
                        m_NextCellName = GetNextFocusCellName(args.Point.Y, "DrBuCode", true);
                    }
                    else
                    {
                        m_NextCellName = GetDrCrDefine(drCrMode).BodyMoneyName;
                    }
                }

                // If no Bu was found, m_NextCellName still names the Bu cell, so focus lands there
                // for manual entry.
                SetCellFocus(args.Point.Y, m_NextCellName);
            }
            else if (args.CellName == "CrMoney" && (m_NextCellName == "RemCode" || m_NextCellName == "RemText"))
            { // 金額(貸)から摘要コード 摘要へは、最終行でなければ次の行へ移動する
                // Leaving CrMoney for a Rem cell continues on the next row in the same column; at
                // row index 998 no focus call is made here.
                if (args.Point.Y != 998)
                {
                    SetCellFocus(args.Point.Y + 1, m_NextCellName);
                }
            }
            else if (((Controller.RefAndInputSetting.IsSkipNumbers && args.CellName == "RemText") || args.CellName == "Number2") && m_NextCellName == "DrMoney")
            { // 摘要（付箋を飛ばす設定時）か付箋2から金額(借)へは、最終行でなければ次の行へ移動する
                // RemText counts only when IsSkipNumbers is set, while Number2 always counts; both
                // continue to DrMoney on the next row unless the row index is 998.
                if (args.Point.Y != 998)
                {
                    SetCellFocus(args.Point.Y + 1, m_NextCellName);
                }
            }
            else if (args.CellName == "CrMoney" && m_NextCellName == "DrMoney")
            { // 金額(貸)から金額(借)へフォーカス移動する時は、最終行でなければ次の行へ移動する
                if (args.Point.Y != 998)
                {
                    SetCellFocus(args.Point.Y + 1, m_NextCellName);
                }
            }
            else if (args.CellName == "DrMoney" && m_NextCellName == "CrMoney")
            { // 金額借から金額(貸)へフォーカス移動する時は、先頭行でなければ前の行へ移動する
                // Moving backward from DrMoney to CrMoney targets the previous row; on row 0 no
                // focus call is made.
                if (args.Point.Y != 0)
                {
                    SetCellFocus(args.Point.Y - 1, m_NextCellName);
                }
            }
            else
            { // 上記以外は同じ行の次のセルへ移動する
                // m_NextCellName may be empty here, for example after Up or Down keys or after
                // validation was cancelled without a move.
                SetCellFocus(args.Point.Y, m_NextCellName);
            }

            // クリア
            m_NextCellName = string.Empty;
        }

        /// <summary>
        /// セルの値が検証されようとしている際に発生します。
        /// </summary>
        /// <param name="sender">イベントの発生元。設計ビューに配置されている TableTORMETOView から得られる。</param>
        /// <param name="args">発生したイベントのデータ。</param>
        private void Table_ValidatingCell(object sender, TORMETO.Controls.CancelCellEventArgs args)
        {
            //入力が終わったあとに呼ばれる。
            m_NextCellName = string.Empty;

            //フォーカス移動用
            Keys editKeyData = args.KeyData & Keys.KeyCode;
            // editKeyData keeps only the key code and keyModifiers only the modifier bits, so
            // Shift+Tab gives Tab and Shift respectively.
            int keyModifiers = (int)args.KeyData & (int)Keys.Modifiers;
            // A null new value becomes an empty string for the blank checks below, while isChanged
            // compares the raw objects.
            string newValue = (args.NewValue == null) ? string.Empty : args.NewValue.ToString();

            bool isChanged = false;
            // Null-aware inequality: changed when exactly one side is null, or when both are set
            // and not Equals. For example, current "101" and new "101" is unchanged, while current
            // null and new "" is changed.
            if ((args.NewValue != null && args.CurValue == null) ||
                (args.NewValue == null && args.CurValue != null) ||
                args.NewValue != null && args.CurValue != null && !args.NewValue.Equals(args.CurValue))
            {
                isChanged = true;
            }

            // A forward move is Tab or Enter unless the modifiers are exactly Shift, or Right with
            // any modifiers. Shift+Tab is not a forward move, but Ctrl+Shift+Tab is, because its
            // modifiers are not Shift alone.
            bool isMove = (keyModifiers != (int)Keys.Shift && (editKeyData == Keys.Tab || editKeyData == Keys.Enter)) || editKeyData == Keys.Right;
            // Blank-fill and next-cell selection below need both a ChangedCause validation and a
            // forward key.
            bool isNextFocusCell = args.Cause == ValidatingCause.ChangedCause && isMove;


            m_ValidatingCause = args.Cause;



            // Stays true unless one of the Validate methods below returns false.
            bool isValid = true;    // 行ことの検証が正しいか
            int row = args.Point.Y;
            string cellName = args.CellName;

            #region  未入力時はオンライン入力値を取得して再入力

            // A blank in any cell except RemText and the two Bu codes, when moving forward, takes
            // the value from GetOnLineValue. If that value differs from the current one, it
            // replaces newValue and is handled as a change.
            if (string.IsNullOrEmpty(newValue) && isNextFocusCell && (!(cellName == "RemText" || cellName == "DrBuCode" || cellName == "CrBuCode")))
            {
                object onLineValue = GetOnLineValue(row, cellName, args.NewValue);
                if (((onLineValue != null && args.CurValue == null) ||
                     (onLineValue == null && args.CurValue != null) ||
                     onLineValue != null && args.CurValue != null && !onLineValue.Equals(args.CurValue)))
                {
                    isChanged = true;
                    newValue = onLineValue == null ? string.Empty : onLineValue.ToString();
                }
                else
                {
                    // When the value would not change, the edit is cancelled but MoveForCancel
                    // stays true, so the next-cell step below still runs.
                    args.Cancel = true;
                    args.MoveForCancel = true;
                }
            }

            #endregion

            // Unchanged value: no master lookup of the typed code, only the dependent auto-fills.
            if (!isChanged)
            { // 値が変化していない場合
                // A blank Cyu or Sho cell on a forward move is still validated with an empty
                // string, and a false result blocks the move.
                if (string.IsNullOrEmpty(newValue) && isNextFocusCell)
                { // 何も入力されていない場合、名称を空にしてフォーカス移動を可能にする
                    if (cellName == "DrCyuCode" || cellName == "CrCyuCode")
                    {
                        isValid = ValidateCyu(row, cellName, newValue);
                    }
                    else if (cellName == "DrShoCode" || cellName == "CrShoCode")
                    {
                        isValid = ValidateSho(row, cellName, newValue);
                    }
                }

                #region 部門入力時は部門に値が入っていなければ、マスタから設定する

                // A blank Bu cell on a Changed or Force cause calls SetMasterBu with no Bu and the
                // first flag true, the same flags the Space handler uses.
                if (string.IsNullOrEmpty(newValue))
                {
                    if (args.Cause == ValidatingCause.ChangedCause || args.Cause == ValidatingCause.ForceCause)
                    {
                        if (cellName == "DrBuCode" || cellName == "CrBuCode")
                        {
                            SetMasterBu(row, GetDrCrMode(cellName), null, true, true);
                        }
                    }
                }

                #endregion

                DrCrMode drCrMode = GetDrCrMode(cellName);
                if (cellName == "DrKmkCode" || cellName == "CrKmkCode")
                {  // 科目入力で小科目が一つのみならば、その小科目を設定し、さらに小科目に細目が一つだけ付いていたら、その細目を設定する
                    // Both sides' Kmk are read so the pair can be checked together below; either
                    // may be null when not set.
                    BEKmk drKamoku = Controller.JournalMasters.GetKmk(GetKmkId(row, DrCrMode.Dr), false);
                    BEKmk crKamoku = Controller.JournalMasters.GetKmk(GetKmkId(row, DrCrMode.Cr), false);
                    // Auto-fill applies only to the edited side, and only when its Cyu id is 0 and
                    // its Kmk has exactly one Cyu. For example, a Dr Kmk with CyuCount 1 and
                    // DrCyuId 0 gets the first Hojo list entry as its Cyu.
                    if ((cellName == "DrKmkCode" && GetCyuId(row, DrCrMode.Dr) == 0 && drKamoku != null && drKamoku.CyuCount == 1) ||
                        (cellName == "CrKmkCode" && GetCyuId(row, DrCrMode.Cr) == 0 && crKamoku != null && crKamoku.CyuCount == 1))
                    {
                        // The ternary picks the edited side's Kmk, which the condition above has
                        // already shown to be non-null.
                        List<BEHojo> hojoList = Controller.JournalMasters.GetHojoListByKmkId(
                            drCrMode == DrCrMode.Dr ? drKamoku.Id : crKamoku.Id);
                        SetMasterCyu(row, drCrMode, hojoList[0], false);
                        if (hojoList[0] != null)
                        {
                            // Cascades one level further: when that Cyu has exactly one Sho and
                            // the row has no Sho yet, the first entry of its Sho list is set as
                            // well.
                            if (hojoList[0].ShoCount == 1 && GetShoId(row, drCrMode) == 0)
                            {
                                List<BEHojo> shoList = Controller.JournalMasters.GetShoListByCyuId(hojoList[0].Id);
                                SetMasterSho(row, drCrMode, shoList[0]);
                            }
                        }
                    }

                    // The pair check runs only on a forward move and for a row that exists in
                    // DataList. It shows an information message but does not set isValid to false.
                    if (isNextFocusCell && m_BECashFlowAdjustedSlip.DataList.Count > row)
                    {
                        if (JournalCommonTools.CheckInputJournal(drKamoku, crKamoku) == false)
                            ShowInformationMessage("仕訳を確認してください。");
                    }
                }
                else if (!string.IsNullOrEmpty(newValue) && (cellName == "DrCyuCode" || cellName == "CrCyuCode"))
                {// 小科目入力後、細目が一つのみならば、その細目を設定する
                    // An unchanged but non-empty Cyu code still triggers the single-Sho fill when
                    // the row has no Sho.
                    BEHojo hojo = Controller.JournalMasters.GetHojo(GetCyuId(row, drCrMode));
                    if (hojo != null)
                    {
                        if (hojo.ShoCount == 1 && GetShoId(row, drCrMode) == 0)
                        {
                            List<BEHojo> shoList = Controller.JournalMasters.GetShoListByCyuId(hojo.Id);
                            SetMasterSho(row, drCrMode, shoList[0]);
                        }
                    }
                }
            }
            else
            { // 値が変化している場合、マスターからチェックし、コードか名称を決定する
                // Changed value: each code cell goes to its own Validate method against the
                // masters, whose result decides isValid.
                if (cellName == "DrKmkCode" || cellName == "CrKmkCode")
                {
                    isValid = ValidateKmk(row, cellName, newValue);
                }
                else if (cellName == "DrCyuCode" || cellName == "CrCyuCode")
                {
                    isValid = ValidateCyu(row, cellName, newValue);
                }
                else if (cellName == "DrShoCode" || cellName == "CrShoCode")
                {
                    isValid = ValidateSho(row, cellName, newValue);
                }
                else if (cellName == "DrBuCode" || cellName == "CrBuCode")
                {
                    isValid = ValidateBu(row, cellName, newValue);
                }
                else if (cellName == "RemCode")
                {
                    // The Rem code is resolved to its text, and validation is cancelled so the
                    // code itself is not kept in the cell.
                    ValidateRem(row, newValue);     // 摘要コードから摘要名を取得できるか、常に、値は決まっている
                    args.Cancel = true;             // コードは表示させない

                    // An exact Tab, with no modifiers, empties the code cell, cancels without
                    // moving and returns early, so the next-cell step and ControlCellsEnabled are
                    // skipped.
                    if (args.KeyData == Keys.Tab)
                    {
                        Table.SetCellValue(row, cellName, string.Empty);
                        args.MoveForCancel = false;
                        return;
                    }

                    // Other keys let focus continue despite the cancel.
                    args.MoveForCancel = true;
                }
                else if (cellName == "RemText")
                {
                    // Free text is stored as typed with the flag false.
                    SetMasterRem(row, newValue, false); // 摘要マスタとの関係はない、どうせ入力が変化しているから文字列は正しい
                }
                else if (cellName == "DrMoney" || cellName == "CrMoney")
                {
                    // TryParse leaves money at 0 on failure, so "12a" and an empty cell both store
                    // 0.
                    decimal money = 0;
                    if (!string.IsNullOrEmpty(newValue))
                    {
                        decimal.TryParse(newValue, out money);
                    }

                    SetMoney(row, GetDrCrMode(cellName), money);
                }
                else if (cellName == "Number1")
                {
                    SetNumber1(row, newValue);
                }
                else if (cellName == "Number2")
                {
                    SetNumber2(row, newValue);
                }
            }

            // Invalid input is cancelled. On a forward key, focus stays in the cell; on other
            // causes, MoveForCancel lets focus leave anyway.
            if (!isValid)
            {  // 正しい入力でなければ、フォーカスを元に戻す

                args.Cancel = true;

                args.MoveForCancel = !isNextFocusCell;
            }

            // The next cell is chosen for valid input, or for a cancel that still moves, and only
            // when the cause is ChangedCause.
            if (isValid || args.MoveForCancel)
            {
                if (args.Cause == ValidatingCause.ChangedCause)
                {
                    // 上下キーの場合は次のフォーカスセルを設定しない
                    if (editKeyData == Keys.Up || editKeyData == Keys.Down)
                    {
                        // Up and Down leave no target, so LostCellFocus gets no row or cell
                        // override.
                        m_NextCellName = string.Empty;
                    }
                    else
                    {
                        // isMove tells GetNextFocusCellName whether this is a forward move.
                        m_NextCellName = GetNextFocusCellName(row, cellName, isMove);
                    }
                }
            }
            // Runs on every exit except the RemCode Tab early return, so the row's enabled cells
            // reflect the values just set.
            ControlCellsEnabled(row);
        }

        /// <summary>
        /// セルの値の検証が終わった際に発生します。
        /// </summary>
        /// <param name="sender">イベントの発生元。設計ビューに配置されている TableTORMETOView から得られる。</param>
        /// <param name="args">発生したイベントのデータ。</param>
        private void Table_ValidatedCell(object sender, TORMETO.Controls.CellEventArgs args)
        {
            // Totals are recomputed only after a money cell has been validated.
            if (args.CellName == "DrMoney" || args.CellName == "CrMoney")
            {
                CalcMoney();
            }
        }

        /// <summary>
        /// テーブルで特殊キーが押された際に発生します。
        /// </summary>
        /// <param name="sender">イベントの発生元。設計ビューに配置されている TableTORMETOView から得られる。</param>
        /// <param name="e">発生したイベントのデータ。</param>
        private void Table_SpecialKeyDown(object sender, TORMETO.Controls.SpecialKeyEventArgs e)
        {
            // Keys pressed outside a cell element are left alone.
            if (e.ElementType != ViewElementType.Cell)
            { 
                return;        // セル以外は何もしない
            }

            // editKeyData strips Shift, Control and Alt, while modifiers keeps only those bits.
            Keys editKeyData = (e.KeyData & ~(Keys.Shift | Keys.Control | Keys.Alt));
            Keys modifiers = e.KeyData & Keys.Modifiers;
            // A key is consumed only when it is Space and IsSpaceKeyDownOperation returns true, or
            // exactly Shift+OemMinus and IsEqualKeyDownOperation returns true. Short-circuiting
            // means each operation runs only for its own key.
            if ((editKeyData != Keys.Space && !(modifiers == Keys.Shift && editKeyData == Keys.OemMinus)) ||
                (editKeyData == Keys.Space && !IsSpaceKeyDownOperation(e)) ||
                (modifiers == Keys.Shift && editKeyData == Keys.OemMinus && !IsEqualKeyDownOperation(e)))
            {
                return;
            }

            // Handled marks the key as consumed by this form.
            e.Handled = true;
        }


        /// <summary>
        /// キー入力が戻しキーの場合の処理を行います。
        /// </summary>
        /// <param name="e">SpecialKeyDown イベントの引数。</param>
        /// <returns>処理が完了したかどうか。</returns>
        bool IsSpaceKeyDownOperation(SpecialKeyEventArgs e)
        {
            // Returns true when it has changed the row itself; false leaves the key unhandled.
            DrCrMode drCrMode = GetDrCrMode(e.CellName);
            int row = e.Point.Y;
            if (e.CellName == "DrKmkCode" || e.CellName == "CrKmkCode")
            { // 科目コードの場合

                // Clearing a Kmk also clears the dependent Cyu and Sho on the same side, in that
                // order.
                SetMasterKmk(row, drCrMode, null, false);
                SetMasterCyu(row, drCrMode, null, false);
                SetMasterSho(row, drCrMode, null);

                MoveFocusNextCell(row, e.CellName);
            }
            else if (e.CellName == "DrBuCode" || e.CellName == "CrBuCode")
            { // 部門コードの場合

                // Bu is re-picked only with the caret at the start and no selection, or with the
                // whole code selected. For example, with BuCodeLength 3, a selection of 3
                // re-picks, while a selection of 1 returns false.
                if ((e.TextSelectionStart == 0 && e.TextSelectionLength == 0) ||
                    e.TextSelectionLength == Controller.XComp.Comp.BuCodeLength)
                {
                    // 部門を検索
                    BEBu bu = null;

                    // Same lookup order as in LostCellFocus: the opposite side's Bu, then the
                    // initial Bu of this side's Kmk.
                    if (Controller.RefAndInputSetting.IsMatchBuCopy)
                    {
                        //相手科目から部門を取得
                        bu = Controller.JournalMasters.GetBu(GetBuId(e.Point.Y, drCrMode == DrCrMode.Dr ? DrCrMode.Cr : DrCrMode.Dr), true);
                    }
                    // 相手科目から部門を取得できない場合
                    if (bu == null)
                    {
                        //指定科目　→　指定科目に係る初期部門 

                        // 指定科目から初期部門を取得
                        bu = Controller.JournalMasters.GetBu(
                            Controller.GetInitialBuId(GetKmkId(e.Point.Y, drCrMode)), true);
                    }

                    // Unlike LostCellFocus, this replaces any existing Bu, and passes null when
                    // neither lookup found one.
                    SetMasterBu(row, drCrMode, bu, true, true);
                    MoveFocusNextCell(row, e.CellName);
                }
                else
                {
                    return false;
                }
            }
            else if (e.CellName == "DrMoney")
            { // 金額（借）の場合
                // Space in DrMoney zeroes the amount, clears the Dr Kmk, Cyu and Sho, moves on and
                // recomputes totals.
                SetMoney(row, DrCrMode.Dr, decimal.Zero);
                SetMasterKmk(row, DrCrMode.Dr, null, false);
                SetMasterCyu(row, DrCrMode.Dr, null, false);
                SetMasterSho(row, DrCrMode.Dr, null);
                MoveFocusNextCell(row, e.CellName);
                CalcMoney();
            }
            else if (e.CellName == "CrMoney")
            { // 金額（貸）の場合
                SetMoney(row, DrCrMode.Cr, decimal.Zero);
                // Focus moves to DrMoney on the next row, or stays on the same row at the end;
                // with DataRowCount 5, row 4 stays 4.
                int nextRow = (row + 1 < Table.DataRowCount) ? row + 1 : row;  // 次の行へ
                SetCellFocus(nextRow, "DrMoney");       // 借方金額にフォーカスを移動させる
                CalcMoney();
            }
            else if (e.CellName == "RemCode")
            { // 摘要コードの場合
                // Clears the remark and jumps to CrKmkCode on the same row.
                SetMasterRem(row, string.Empty);
                SetCellFocus(row, "CrKmkCode");
            }
            else
            { // その他は処理しない
                return false;
            }

            return true;
        }



        /// <summary>
        /// キー入力が＝キーの場合の処理を行います。
        /// </summary>
        /// <param name="e">SpecialKeyDown イベントの引数。</param>
        /// <returns>処理が完了したかどうか。</returns>
        bool IsEqualKeyDownOperation(SpecialKeyEventArgs e)
        {
            DrCrMode mode = GetDrCrMode(e.CellName);
            int row = e.Point.Y;
            // The Shift+OemMinus operation copies the opposite side's amount into this money cell.
            decimal result = default(decimal);

            if (e.CellName == "DrMoney" || e.CellName == "CrMoney")
            {
                // 相手側の金額を取得
                result = GetMoney(row, (mode == DrCrMode.Dr) ? DrCrMode.Cr : DrCrMode.Dr);
                // Amounts above 99999999999 or below -9999999999 are not copied; for example,
                // 100000000000 returns false, so the key is not consumed.
                if (result > 99999999999 || result < -9999999999)
                {
                    return false;            // 入力できる桁数を超えている場合は処理しない
                }

                SetMoney(row, mode, result);
            }
            else
            { // その他は処理しない
                return false;
            }

            return true;
        }



        /// <summary>
        /// Any cell edit marks the form changed; Controller may be null, so it is checked first.
        /// </summary>
        private void Table_CellValueChanged(object sender, TORMETO.Controls.EditingCellEventArgs args)
        {
            if (Controller != null)
            {
                Controller.BeginChanged();
            }
        }

        private void Table_PopupTipHelp(object sender, TipHelpEventArgs e)
        {
            if (e.CellName == "Label")
            {
                // The tooltip for the Label column is that row's LabelString; rows beyond
                // DataList, or empty labels, cancel the tip.
                e.TipText = (m_BECashFlowAdjustedSlip.DataList.Count > e.Point.Y) ? m_BECashFlowAdjustedSlip.DataList[e.Point.Y].LabelString : string.Empty;
                if (string.IsNullOrEmpty(e.TipText))
                {
                    e.Cancel = true;
                }
            }
        }


        #endregion

        #region メニュー制御


        #region 共通処理

        /// <summary>
        /// Each command item maps to one handler. DirectKmk and IndirectKmk share OnReferenceKmk
        /// with a different CFCalcType, and items that match no branch do nothing.
        /// </summary>
        private void CommandManager_Command(object sender, TORMETO.Controls.CommandItemEventArgs e)
        {
            if (e.CommandItem == CommandItemSave)
            {
                OnSave();
            }
            else if (e.CommandItem == CommandItemNew)
            {
                OnNew();
            }
            else if (e.CommandItem == CommandItemModify)
            {
                OnModify();
            }
            else if (e.CommandItem == CommandItemBefore)
            {
                OnUndo();
            }
            else if (e.CommandItem == CommandItemClose)
            {
                OnClose();
            }
            else if (e.CommandItem == CommandItemReload)
            {
                OnReload();
            }
            else if (e.CommandItem == CommandItemSeach)
            {
                OnSearch();
            }
            else if (e.CommandItem == CommandItemInsert)
            {
                OnInsert();
            }
            else if (e.CommandItem == CommandItemLineDelete)
            {
                OnLineDelete();
            }
            else if (e.CommandItem == CommandItemJournalDelete)
            {
                OnJournalDelete();
            }
            else if (e.CommandItem == CommandItemJournalCopy)
            {
                OnJournalCopy();
            }
            else if (e.CommandItem == CommandItemLineCopy)
            {
                OnLineCopy();
            }
            else if (e.CommandItem == CommandItemLinePaste)
            {
                OnLinePaste();
            }
            else if (e.CommandItem == CommandItemSelectAll)
            {
                OnSelectAll();
            }
            else if (e.CommandItem == CommandItemPrevious)
            {
                OnPrevious();
            }
            else if (e.CommandItem == CommandItemNext)
            {
                OnNext();
            }
            else if (e.CommandItem == CommandItemNumber)
            {
                OnNumber();
            }
            else if (e.CommandItem == CommandItemRef)
            {
                OnRef();
            }
            else if (e.CommandItem == CommandItemInputSetting)
            {
                OnInputSetting();
            }
            else if (e.CommandItem == CommandItemInitBuSetting)
            {
                OnInitBuSetting();
            }
            else if (e.CommandItem == CommandItemLabel)
            {
                OnLabel();
            }
            else if (e.CommandItem == CommandItemDirectKmk)
            {
                OnReferenceKmk(CFCalcType.Direct);
            }
            else if (e.CommandItem == CommandItemIndirectKmk)
            {
                OnReferenceKmk(CFCalcType.InDirect);
            }
            else if (e.CommandItem == CommandItemMainMenu)
            {
                OnMainMenu();
            }
            else if (e.CommandItem == CommandItemLineDeleteByConfirming)
            {
                // Toggles the controller flag directly instead of calling a handler.
                Controller.IsLineDeleteByConfirming = !Controller.IsLineDeleteByConfirming;
            }
            else if (e.CommandItem == CommandItemInputDifference)
            {
                OnInputDifference();
            }
        }

        /// <summary>
        /// Sets each item's UI state. Close, Reload, Ref, InputSetting, MainMenu, DirectKmk and
        /// IndirectKmk have no branch here, so their state is not touched.
        /// </summary>
        private void CommandManager_UpdateCommandUI(object sender, TORMETO.Controls.CommandItemEventArgs e)
        {
            if (e.CommandItem == CommandItemSave)
            {
                UpdateSave(e.CommandItem);
            }
            else if (e.CommandItem == CommandItemNew)
            {
                UpdateNew(e.CommandItem);
            }
            else if (e.CommandItem == CommandItemModify)
            {
                UpdateModify(e.CommandItem);
            }
            else if (e.CommandItem == CommandItemBefore)
            {
                UpdateUndo(e.CommandItem);
            }
            else if (e.CommandItem == CommandItemSeach)
            {
                UpdateSearch(e.CommandItem);
            }
            else if (e.CommandItem == CommandItemInsert)
            {
                UpdateInsert(e.CommandItem);
            }
            else if (e.CommandItem == CommandItemLineDelete)
            {
                UpdateLineDelete(e.CommandItem);
            }
            else if (e.CommandItem == CommandItemJournalDelete)
            {
                UpdateJournalDelete(e.CommandItem);
            }
            else if (e.CommandItem == CommandItemJournalCopy)
            {
                UpdateJournalCopy(e.CommandItem);
            }
            else if (e.CommandItem == CommandItemLineCopy)
            {
                UpdateLineCopy(e.CommandItem);
            }
            else if (e.CommandItem == CommandItemLinePaste)
            {
                UpdateLinePaste(e.CommandItem);
            }
            else if (e.CommandItem == CommandItemSelectAll)
            {
                UpdateSelectAll(e.CommandItem);
            }
            else if (e.CommandItem == CommandItemPrevious)
            {
                UpdatePrevious(e.CommandItem);
            }
            else if (e.CommandItem == CommandItemNext)
            {
                UpdateNext(e.CommandItem);
            }
            else if (e.CommandItem == CommandItemNumber)
            {
                UpdateNumber(e.CommandItem);
            }
            else if (e.CommandItem == CommandItemInitBuSetting)
            {
                UpdateInitBuSetting(e.CommandItem);
            }
            else if (e.CommandItem == CommandItemLabel)
            {
                UpdateLabel(e.CommandItem);
            }
            else if (e.CommandItem == CommandItemUpdateByConfirming)
            {
                UpdateUpdateByConfirming(e.CommandItem);
            }
            else if (e.CommandItem == CommandItemInputDifference)
            {
                // Enabled only while a money cell is the input cell and the footer Diff is
                // non-null and not equal to decimal zero.
                if (Table.InputName == "DrMoney" || Table.InputName == "CrMoney")
                {
                    object value = Table.GetFootCellValue("Diff");
                    CommandItemInputDifference.Enabled = (value != null && !value.Equals(decimal.Zero));
                }
                else
                {
                    CommandItemInputDifference.Enabled = false;
                }
            }
            else if (e.CommandItem == CommandItemLineDeleteByConfirming)
            {
                this.UpdateLineDeleteByConfirming(e.CommandItem);
            }
        }

        private void SettingMenuItemIsUpdateByConfirming_Click(object sender, EventArgs e)
        {
            // Copies the menu's checked state into the controller flag.
            this.Controller.IsUpdateByConfirming = this.SettingMenuItemIsUpdateByConfirming.Checked;

        }

        #endregion

        #region 個別処理

        private void InputControl_Enter(object sender, EventArgs e)
        {
            // Entering the number box with JournalNumber 0 proposes NextJournalNumber, or 1 if
            // that is also 0, and selects the text so typing replaces it.
            if (sender.Equals(LabeledTextBoxDenpNum))
            {
                if (Controller.JournalNumber == 0)
                {
                    Controller.JournalNumber = Controller.NextJournalNumber;
                    if (Controller.JournalNumber == 0)
                    {
                        Controller.JournalNumber = 1;
                    }

                    LabeledTextBoxDenpNum.Text = Controller.JournalNumber.ToString();
                    LabeledTextBoxDenpNum.SelectAll();
                }
            }

            // EnterInput is called for every control wired to this handler, not only the number
            // box.
            if (Controller != null)
            {
                Controller.EnterInput();
            }
        }




        private void LabeledDate_DateChanged(object sender, EventArgs e)
        {
            // Date changes made while the controller is initializing are ignored.
            if (Controller.IsInitializing)
            {
                return;
            }

            // Only in Add state does the new date become Controller.DefaultDate.
            if (Controller.State == JournalClientState.Add)
            { // 新規時のみ、日付が変更された場合はデフォルトを更新
                Controller.DefaultDate = LabeledDate.IntDate;
            }

            if (Controller != null)
            {
                Controller.BeginChanged();
            }


        }

        private void LabeledTextBoxDenpNum_Validating2(object sender, ValidatingEventArgs e)
        {
            // Skipped while initializing or when the box is read-only.
            if (Controller.IsInitializing || LabeledTextBoxDenpNum.ReadOnly)
            {
                return;

            }

            // An empty box cancels validation and restores the current JournalNumber.
            if (string.IsNullOrEmpty(LabeledTextBoxDenpNum.Text))
            { // 未入力の場合は処理をキャンセル
                e.Cancel = true;
                LabeledTextBoxDenpNum.Text = Controller.JournalNumber.ToString();
                return;
            }

            int inputJournalNumber;
            // Non-numeric text raises TormetoException instead of cancelling.
            if (Int32.TryParse(LabeledTextBoxDenpNum.Text, out inputJournalNumber) == false)
            {
                throw new TormetoException("伝票番号に設定された値が不正です。");
            }

            // Zero is replaced by "1"; other values, negatives included, stay as typed.
            if (inputJournalNumber == 0)
            {
                LabeledTextBoxDenpNum.Text = "1";
            }
        }

        private void LabeledTextBoxDenpNum_TextChanged(object sender, EventArgs e)
        {
            // While m_IsStateChanging is set, text changes do not mark the form changed.
            if (m_IsStateChanging)
            {
                return;
            }

            if (Controller != null)
            {
                Controller.BeginChanged();
            }
        }

        private void CodeSetMgr_SelectedDataChanged(object sender, EventArgs e)
        {
            // Target is cast through object to BEMgr, and a missing Mgr counts as id 0; for
            // example, no selection with Controller.Mgr null gives 0 == 0 and returns without
            // change.
            BEMgrEx mgrEx = CodeSetMgr.SelectedData as BEMgrEx;
            BEMgr mgr = (mgrEx == null) ? null : ((object)mgrEx.Target) as BEMgr;
            if ((mgr == null ? 0 : mgr.Id) == (Controller.Mgr == null ? 0 : Controller.Mgr.Id))
            {
                return;
            }

            // Order matters: mark changed, store Mgr, update the Kmk lock, then clear all Bu in
            // Add or Lock state outside initialization, because Bu choices depend on Mgr.
            Controller.BeginChanged();
            Controller.Mgr = mgr;
            UpdateKmkWindLock();
            if (Controller.IsInitializing == false)
            {
                if (Controller.State == JournalClientState.Add
                    || Controller.State == JournalClientState.Lock)
                {
                    ClearBuAll();
                }
            }

            // With Bu management on, the Bu dialog list is refilled with the Bu filtered by the
            // new MgrId.
            if (Controller.Comp.BuManageMode != BuManageMode.NotManage && Controller.Mgr != null)
            {
                if (RefDialogBu != null)
                {
                    RefDialogBu.Items.Clear();
                    RefDialogBu.Items.AddRange(Controller.JournalMasters.GetFilteredBuExList(Controller.MgrId));
                }
                // The initial Bu is refreshed only when not loading asynchronously.
                if (Controller.IsAsyncLoading == false)
                {
                    // 初期部門を取得
                    Controller.InitialBu = Controller.JournalMasters.GetInitialBu(Controller.MgrId, false);
                }
            }
        }

        private void ClearBuAll()
        {
            // 部門をクリアする
            int index = 0;
            // ForEach gives no index, so index counts rows, assuming grid row i shows DataList[i].
            // The ids are always cleared, but cell text is cleared only when Bu is managed.
            m_BECashFlowAdjustedSlip.DataList.ForEach(delegate (BECashFlowAdjustedSlipData data)
            {
                data.DrBuId = 0;
                data.CrBuId = 0;
                if (Controller.Comp.BuManageMode != BuManageMode.NotManage)
                {
                    Table.SetCellValue(index, "DrBuCode", string.Empty);
                    Table.SetCellValue(index, "DrBuText", string.Empty);

                    Table.SetCellValue(index, "CrBuCode", string.Empty);
                    Table.SetCellValue(index, "CrBuText", string.Empty);
                }
                index++;
            });
        }

        private void CodeSetMgr_Enter(object sender, EventArgs e)
        {
            if (Controller != null)
            {
                Controller.EnterInput();
            }
        }

        #endregion

        #endregion

        protected override void Dispose(bool disposing)
        {
            // Components are disposed only when disposing is true, while the base Dispose is
            // always called.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
