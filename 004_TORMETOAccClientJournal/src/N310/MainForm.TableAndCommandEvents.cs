/*
 * Handles the user events of the journal slip entry form: focus moves, key presses, validation,
 * reference buttons and tooltips in the grid, the remarks, voucher and check number boxes, the
 * slip number and date inputs, menu commands and their enabled or checked state, and files dropped
 * onto the form. Grid edits go through Table_ValidatingCell, which checks codes, writes amounts
 * and tax back through the Set and Calc helpers, and works out the next cell to focus. It stores
 * that cell name in m_NextCellName, which Table_LostCellFocus later reads to place the cursor and
 * then clears. Text box handlers call Controller.EnterInput and BeginChanged before storing the
 * text on the slip. Command events are sent by object identity through two parallel else-if
 * chains, one that runs the command and one that refreshes its menu state. Dropped files become
 * document items on the controller's e-document integrator.
 */
using System;
using System.Windows.Forms;

using TORMETO.Acc.ClTools;
using TORMETO.Acc.BusinessEntity;
using TORMETO.Acc.UIParts.TextBox;
using TORMETO.BaseFramework;
using TORMETO.ClientTemplates.OutputClients;
using TORMETO.Controls;
using TORMETO.EDocIntegration.Models;

namespace TORMETO.Acc.Client.Journal.N310
{
    /// <summary>
    /// -------------------------------------------------------------------------------
    /// メインフォームです。
    /// </summary>
    /// -------------------------------------------------------------------------------
    public partial class MainForm : JournalCommonClientBase, IOutputMainForm
    {
        #region - イベント処理 (Table) -

        #region <LostCellFocus>

        /// --------------------------------------------------
        /// <summary>
        /// 指定したセルからフォーカスが離れたときに実行されます。
        /// </summary>
        /// <param name="sender">イベント発行オブジェクト</param>
        /// <param name="args">イベントクラスパラメータ</param>
        /// --------------------------------------------------
        private void Table_LostCellFocus(object sender, CellEventArgs args)
        {
            // 借方金額欄・借方消費税欄・貸方金額欄・貸方消費税欄から下キー・右キーで移動した場合の処理
            if ((args.CellName == "DrTaxMoney"
                || args.CellName == "CrTaxMoney"
                || args.CellName == "CrMoney"
                || args.CellName == "DrMoney"))
            {
                // When a money or tax money cell is left and the cell chosen during validation is
                // a remark column, the cursor goes to that column on the following row rather than
                // the same row.
                if (m_NextCellName == "RemCode"
                    || m_NextCellName == "RemText")
                {
                    // This only applies when m_Direction is true. Otherwise the code falls through
                    // to the plain same-row move at the end of the method.
                    if (m_Direction)
                    {
                        // Row 5 is the last grid row; the status label elsewhere shows rows as "n
                        // / 6". Any row before it passes the cursor to the next row.
                        if (args.Point.Y != 5)
                        {
                            this.SetCellFocus(args.Point.Y + 1, m_NextCellName);
                        }
                        else
                        {
                            // On the last row there is no next row, so the cursor leaves the grid
                            // for the remarks area.
                            this.Table.SetFocusToRemarks();
                        }

                        // The target is cleared before returning so a later focus loss cannot
                        // reuse an old target.
                        m_NextCellName = string.Empty;
                        return;
                    }
                }
            }

            // 摘要欄から上キー・左キーで移動した場合の処理
            if ((args.CellName == "RemCode"
                || args.CellName == "RemText"))
            {
                // Mirror case: when a remark cell is left toward a money or tax money column and
                // m_Direction is false, the target is that column on the previous row.
                if (m_NextCellName == "DrTaxMoney"
                    || m_NextCellName == "CrTaxMoney"
                    || m_NextCellName == "DrMoney"
                    || m_NextCellName == "CrMoney")
                {
                    if (!m_Direction)
                    {
                        // Row 0 has no previous row, so the cursor goes to the CodeSettingCr
                        // control outside the grid.
                        if (args.Point.Y != 0)
                        {
                            this.SetCellFocus(args.Point.Y - 1, m_NextCellName);
                        }
                        else
                        {
                            // Select is called before Focus so the control is both activated and
                            // given keyboard focus.
                            this.CodeSettingCr.Select();
                            this.CodeSettingCr.Focus();
                        }

                        // The target is cleared here as well, so the generic move below is skipped
                        // for this case.
                        m_NextCellName = string.Empty;
                        return;
                    }
                }
            }

            // 上記以外
            this.SetCellFocus(args.Point.Y, m_NextCellName);

            // In all other cases the cursor moves to the target column on the same row. The target
            // may be empty when validation set none, for example after an Up or Down move. It is
            // cleared afterwards.
            m_NextCellName = string.Empty;
        }

        #endregion // LostCellFocus

        #region <ClickReferButton>

        /// --------------------------------------------------
        /// <summary>
        /// 参照ボタンがクリックされたときに実行されます。
        /// </summary>
        /// <param name="sender">イベント発行オブジェクト</param>
        /// <param name="args">イベントクラスパラメータ</param>
        /// --------------------------------------------------
        private void Table_ClickReferButton(object sender, CellEventArgs args)
        {
            // 補助コード選択ダイアログの表示処理
            if (args.CellName == "HojoCode")
            {
                // Each sub-code column opens its own selection dialog for the clicked row. Every
                // branch returns, so one click opens at most one dialog.
                this.ShowHojoRefDialog(args.Point.Y);

                return;
            }

            else if (args.CellName == "CyuCode")
            {
                // Same pattern as the HojoCode branch, for the CyuCode column of the clicked row.
                this.ShowCyuRefDialog(args.Point.Y);

                return;
            }

            else if (args.CellName == "ShoCode")
            {
                // Same pattern again, for the ShoCode column of the clicked row.
                this.ShowShoRefDialog(args.Point.Y);

                return;
            }

            // 借貸税区分コード選択ダイアログの表示処理
            else if (args.CellName == "DrTaxClassCode" || args.CellName == "CrTaxClassCode")
            {
                // Debit and credit tax class cells share one dialog. The cell name is passed along
                // so the dialog can tell which side is being set.
                this.ShowTaxClassRefDialog(args.Point.Y, args.CellName);

                return;
            }

            // 摘要コード選択画面の表示処理
            else if (args.CellName == "RemCode" || args.CellName == "RemText")
            {
                // The remark dialog gets no row index, unlike the other reference dialogs above.
                // Clicking either RemCode or RemText opens it.
                this.ShowRemRefDialog();
                return;
            }
        }

        #endregion // ClickReferButton

        #region <PopupTipHelp>

        /// --------------------------------------------------
        /// <summary>
        /// 税区分表示時にポップアップを制御します。
        /// </summary>
        /// <param name="sender">イベント発行オブジェクト</param>
        /// <param name="e">イベントクラスパラメータ</param>
        /// --------------------------------------------------
        private void Table_PopupTipHelp(object sender, TORMETO.Controls.TipHelpEventArgs e)
        {
            // The grid cell's own value is read here; it only decides whether a tooltip is
            // attempted.
            object value = this.Table.TableControl.GetCellValue(e.Point.Y, e.CellName);
            // A null cell has nothing to describe, so the tooltip is cancelled at once.
            if (value == null)
            {
                e.Cancel = true;
                return;
            }

            // The tooltip text is built from the tax class id stored on the slip's DataList entry,
            // not from the code shown in the cell. This relies on grid row Y and the DataList
            // index referring to the same line.
            if (e.CellName == "DrTaxClassCode"
                    && !string.IsNullOrEmpty(value.ToString()))
            {
                e.TipText = JournalCommonTools.GetTaxClassPopupText(
                        this.m_BEInputSlip.DataList[e.Point.Y].DrTaxClassId,
                        this.Controller.TaxClassList);
            }
            else if (e.CellName == "CrTaxClassCode"
                    && !string.IsNullOrEmpty(value.ToString()))
            {
                // Credit-side counterpart, using CrTaxClassId from the same DataList entry.
                e.TipText = JournalCommonTools.GetTaxClassPopupText(
                        this.m_BEInputSlip.DataList[e.Point.Y].CrTaxClassId,
                        this.Controller.TaxClassList);
            }

            // ツールチップを表示しない場合はキャンセルにする。
            if (string.IsNullOrEmpty(e.TipText))
            {
                // This also covers every other column, where no text is set here: unless the event
                // arrived carrying text, the tip is suppressed.
                e.Cancel = true;
            }
        }

        #endregion // PopupTipHelp

        #region <SelectedAreaChanged>

        /// --------------------------------------------------
        /// <summary>
        /// 選択領域が変更されたときに実行されます。
        /// </summary>
        /// <param name="sender">イベント発行オブジェクト</param>
        /// <param name="e">イベントクラスパラメータ</param>
        /// --------------------------------------------------
        private void Table_SelectedAreaChanged(object sender, EventArgs e)
        {
            //①一行選択した時、②それ以外の時   と分けて考える。
            //②の[複数行選択][列選択]などは、いったん行を０にしておいて、
            //編集状態になるか単独行選択になった時再び同じ行を設定する。
            int line = this.Table.TableControl.SelectedArea.Y;
            if (this.Table.TableControl.SelectedArea.Height == 0)
            {
                //編集状態の場合なら、編集行に対して作用させるため処理しない
                if (this.Table.TableControl.InputRow == -1)
                {
                    // Line numbers passed to the budget panel are 1-based, so 0 stands for no
                    // selected line.
                    this.Controller.SetBudgetBalanceSelectedLine(0);
                }
                // This return skips the money and tax class cell refresh at the end of the method.
                return;
            }
            else if (this.Table.TableControl.SelectedArea.Height == 1)
            {
                // Shows the row as 1-based against the fixed count of six rows. For example,
                // SelectedArea.Y = 2 gives "3 / 6".
                this.StatusLabelSelectRow.Text =
                        (this.Table.TableControl.SelectedArea.Y + 1).ToString() + " / " + 6.ToString();

                //編集状態の場合なら、編集行に対して作用させるため処理しない
                if (this.Table.TableControl.InputRow == -1)
                {
                    this.Controller.SetBudgetBalanceSelectedLine(line + 1);
                }
            }
            else if (this.Table.TableControl.SelectedArea.Height > 1)
            {
                this.Controller.SetBudgetBalanceSelectedLine(0);
            }

            // For any selection with at least one row, the money cells and the tax class and
            // InTran cells are refreshed across all of DataList.
            this.UpdateMoneyCell(m_BEInputSlip.DataList);
            this.UpdateTaxClassAndInTranCell(m_BEInputSlip.DataList);
        }

        #endregion // SelectedAreaChanged

        #region <SpecialKeyDown>

        /// --------------------------------------------------
        /// <summary>
        /// キーが押下されたときに実行されます。
        /// </summary>
        /// <param name="sender">イベント発行オブジェクト</param>
        /// <param name="args">イベントクラスパラメータ</param>
        /// --------------------------------------------------
        private void Table_SpecialKeyDown(object sender, SpecialKeyEventArgs args)
        {
            // Only key presses on cells are handled. Presses on other grid elements are left
            // alone.
            if (args.ElementType != ViewElementType.Cell)
            {
                return;
            }

            // Shift, Control and Alt are masked off, so Shift+Space or Ctrl+Space are handled the
            // same as plain Space.
            Keys keys = args.KeyData & ~(Keys.Shift | Keys.Control | Keys.Alt);
            int index = args.Point.Y;

            // This flag records whether amounts were wiped, because only that case needs the
            // budget balance recalculated.
            bool isMoneyCleared = false;
            // Space is the only special key acted on. Any other key returns before Handled is set,
            // so the grid processes it normally.
            if (keys == Keys.Space)
            {
                // Space in either money cell blanks the whole row's amounts on both sides: money,
                // tax money and the tax basis amount, all set to 0.
                if (args.CellName == "DrMoney" ||
                    args.CellName == "CrMoney")
                {
                    //貸借の金額を空白に
                    this.SetMoney(index, DrCrMode.Dr, 0);
                    // Credit money is cleared as well, so the row never keeps an amount on one
                    // side only.
                    this.SetMoney(index, DrCrMode.Cr, 0);
                    //貸借の消費税金額を空白に
                    this.SetTaxMoney(index, DrCrMode.Dr, 0);
                    // Credit tax money is cleared to match the debit side.
                    this.SetTaxMoney(index, DrCrMode.Cr, 0);
                    //貸借の消費税対象額金額を空白に
                    this.SetTaxOrgMoney(index, DrCrMode.Dr, 0);
                    // Credit tax basis amount is cleared to match.
                    this.SetTaxOrgMoney(index, DrCrMode.Cr, 0);

                    //次の行の摘要コード欄、最終行の場合は備考欄へ移動する
                    if (args.Point.Y != 5)
                    {
                        // The cursor jumps to the next row's remark code. From the last row (5) it
                        // goes to the remarks area instead.
                        this.SetCellFocus(args.Point.Y + 1, "RemCode");
                    }
                    else
                    {
                        this.Table.SetFocusToRemarks();
                    }

                    // Grid totals are recalculated at once because amounts were changed in code
                    // rather than through cell validation.
                    this.CalcMoney();
                    isMoneyCleared = true;
                }
                else if (args.CellName == "RemCode")
                {
                    //摘要の削除
                    this.SetMasterRem(index, string.Empty);

                    //次のフォーカスセルを決定して設定
                    string nextCellname = this.GetNextFocusCellName(index, "RemText", true);
                    // Space in the remark code clears the row's remark, then asks which cell
                    // follows RemText going forward. An empty answer leaves the cursor where it
                    // is.
                    if (!string.IsNullOrEmpty(nextCellname))
                    {
                        this.SetCellFocus(args.Point.Y, nextCellname);
                    }
                }
                else
                {
                    // Space in any other cell is not special, so it returns unhandled and reaches
                    // the grid as normal input.
                    return;
                }
            }
            else
            {
                return;
            }

            // Budget figures depend on amounts, so they are recalculated only after a money clear,
            // not after a remark clear.
            if (isMoneyCleared)
            {
                // 予算情報の算出
                this.Controller.CalculateBudgetBalance();
            }

            // 処理が行われたことで、キーボード入力操作が無意味になっていると判断されるため、
            // 処理をコントロールに渡さないようにする。
            args.Handled = true;
        }

        #endregion // SpecialKeyDown

        #region <ValidatedCell>

        /// --------------------------------------------------
        /// <summary>
        /// 指定したセルが検証された直後に実行されます。
        /// </summary>
        /// <param name="sender">イベント発行オブジェクト</param>
        /// <param name="args">イベントクラスパラメータ</param>
        /// --------------------------------------------------
        private void Table_ValidatedCell(object sender, CellEventArgs args)
        {
            // セルが検証されたときは、合計欄に反映しなければならないセルがあるので、
            // 合計欄の欄計算のメソッドを呼び出す
            if (args.CellName == "DrMoney"
                    || args.CellName == "CrMoney"
                    || args.CellName == "DrTaxMoney"
                    || args.CellName == "CrTaxMoney")
            {
                this.CalcMoney();
            }
        }

        #endregion // ValidatedCell

        #region <ValidatingCell>

        /// --------------------------------------------------
        /// <summary>
        /// 指定したセルが検証されようとしたときに実行されます。
        /// </summary>
        /// <param name="sender">イベント発行オブジェクト</param>
        /// <param name="args">イベントクラスパラメータ</param>
        /// --------------------------------------------------
        private void Table_ValidatingCell(object sender, CancelCellEventArgs args)
        {
            // 次にフォーカスを設定するセル名をクリア
            m_NextCellName = string.Empty;

            // Row index of the cell being validated, used by every Set, Validate and Calc call
            // below.
            int index = args.Point.Y;
            // Key code and modifiers are kept apart here, unlike in SpecialKeyDown, so Shift+Tab
            // can be told apart from Tab.
            Keys keys = args.KeyData & Keys.KeyCode;
            Keys mod = args.KeyData & Keys.Modifiers;
            // A null new value is treated as empty text for the code checks and amount parsing.
            string text = (args.NewValue == null ? string.Empty : args.NewValue.ToString());

            // 値が変更されたか調べる
            bool changed = false;
            // The value counts as changed when exactly one of the old and new values is null, or
            // when both exist and are not Equal. Null to null counts as unchanged.
            if (((args.NewValue != null) && (args.CurValue == null))
                        || ((args.NewValue == null) && (args.CurValue != null))
                        || ((args.NewValue != null) && (args.CurValue != null)
                                && !(args.NewValue.Equals(args.CurValue))))
            {
                changed = true;
            }

            // 検証処理起動要因を保持
            m_ValidatingCause = args.Cause;
            // The cause, row and cell of the current validation are kept in fields so other
            // members can tell what started it.
            m_ValidatingRow = args.Point.Y;
            m_ValidatingCellName = args.CellName;

            // 摘要欄への入力なしで直接マスタタブへ移動した場合の判
            if (changed && m_ValidatingCellName == "RemText" &&
                string.IsNullOrEmpty(text) &&
                args.CurValue == null)
            {
                // A remark text cell going from null to empty text is treated as unchanged, so
                // moving straight past an untouched remark does not call SetMasterRem.
                changed = false;
            }

            // 入力完了方法が下キーの有無
            bool isRightDown = true;
            // isRightDown starts true, so any key outside these two groups counts as a forward
            // move, for example Up, Down or a non-key cause. Tab or Enter without Shift, or Right,
            // means forward. Shift+Tab, Shift+Enter or Left means backward.
            if ((mod != Keys.Shift && (keys == Keys.Tab || keys == Keys.Return))
                    || keys == Keys.Right)
            {
                isRightDown = true;
            }
            else if ((mod == Keys.Shift && (keys == Keys.Tab || keys == Keys.Return))
                    || keys == Keys.Left)
            {
                isRightDown = false;
            }

            // Validation passes unless a check below fails.
            bool ok = true;

            // Unchanged cells are normally accepted. The one exception is an empty sub-code left
            // by a forward key move: it is still checked, so a required code cannot be skipped
            // just by not typing anything.
            if (!changed)
            {
                // 空白のまま次のセルへ進む場合は、コードの存在チェックを行う
                if (string.IsNullOrEmpty(text)
                        && args.Cause == ValidatingCause.Control
                        && isRightDown)
                {
                    // The empty text is passed to the Hojo check, and its result decides ok.
                    if (args.CellName == "HojoCode")
                    {
                        ok = this.ValidateHojo(index, text);
                    }
                    else if (args.CellName == "CyuCode")
                    {
                        ok = this.ValidateCyu(index, text);
                    }
                    else if (args.CellName == "ShoCode")
                    {
                        ok = this.ValidateSho(index, text);
                    }
                }

                // 上キー・下キーでの移動はチェック結果に関わらず許可する
                if (args.Cause == ValidatingCause.Control
                        && isRightDown
                        && (keys == Keys.Up || keys == Keys.Down)
                        && (args.CellName == "HojoCode"
                                || args.CellName == "CyuCode"
                                || args.CellName == "ShoCode"))
                {
                    // Up and Down count as forward because they are in neither key group, so they
                    // reach this check. Vertical moves out of a sub-code cell are then allowed
                    // even when the empty-code check failed.
                    ok = true;
                }
            }
            else
            {
                // 記入内容に変更があった場合は、
                // 入力値によっては記入内容に影響があるので、コードの存在チェックを行う
                if (args.CellName == "HojoCode")
                {
                    // A changed sub-code is checked against the master. A failure sets ok to false
                    // and the cell is handled by the failure block below.
                    ok = this.ValidateHojo(index, text);
                }
                else if (args.CellName == "CyuCode")
                {
                    ok = this.ValidateCyu(index, text);
                }
                else if (args.CellName == "ShoCode")
                {
                    ok = this.ValidateSho(index, text);
                }
                else if (args.CellName == "DrTaxClassCode"
                        || args.CellName == "CrTaxClassCode")
                {
                    // Both tax class columns share one check. The cell name tells it which side to
                    // validate.
                    ok = this.ValidateTaxClass(index, args.CellName, text);
                }
                else if (args.CellName == "RemCode")
                {
                    // 摘要欄コードの入力値を摘要欄テキストに設定する
                    this.ValidateRem(index, text);

                    // 内容を摘要欄テキストで検証しなおしたいので、
                    // この場で次セルへの移動をキャンセルしセルを再度開く
                    args.Cancel = true;

                    // Tabキーの場合は、セルの値をクリアし移動を行わない
                    if (args.KeyData == Keys.Tab)
                    {
                        // For a changed remark code, the code is turned into remark text and
                        // validation is cancelled so the text cell can be checked again. With
                        // exactly Tab, not Shift+Tab, the code cell is cleared and the cursor
                        // stays put.
                        this.Table.TableControl.SetCellValue(
                                index, args.CellName, string.Empty);

                        // With MoveForCancel false the cancelled validation keeps the cursor in
                        // this cell.
                        args.MoveForCancel = false;
                        return;
                    }

                    // For any other key, validation is still cancelled but the cursor moves on.
                    // Because ok stays true, the next-cell logic below runs too.
                    args.MoveForCancel = true;
                }
                else if (args.CellName == "RemText")
                {
                    // Typed remark text is stored as the row's remark. The false argument sets
                    // this call apart from the two-argument form used for Space in RemCode.
                    this.SetMasterRem(index, text, false);
                }

                // 借方・貸方の金額セル or 消費税セルが変更された場合
                if (args.CellName == "DrMoney")
                {
                    // Blank or unparseable text both give 0, because TryParse sets its out value
                    // to 0 when parsing fails. For example "abc" stores 0 as the debit amount.
                    decimal drMoney = 0;
                    if (!string.IsNullOrEmpty(text))
                    {
                        // The TryParse result is not checked; the out value alone decides the
                        // amount.
                        decimal.TryParse(text, out drMoney);
                    }

                    // 金額に影響する項目を更新
                    this.SetMoney(index, DrCrMode.Dr, drMoney);

                    // 借方の消費税金額の再計算を行う
                    this.CalcTax(index, DrCrMode.Dr);

                    // 貸方金額、貸方消費税金額を反転
                    this.SetReverseDrCrMoney(index, DrCrMode.Cr, drMoney);
                }
                else if (args.CellName == "CrMoney")
                {
                    // Credit side, same order as debit: store the amount, recalculate tax for that
                    // side, then write the same amount to the debit side.
                    decimal crMoney = 0;
                    if (!string.IsNullOrEmpty(text))
                    {
                        decimal.TryParse(text, out crMoney);
                    }

                    // 金額に影響する項目を更新
                    this.SetMoney(index, DrCrMode.Cr, crMoney);

                    // 貸方の消費税金額の再計算を行う
                    this.CalcTax(index, DrCrMode.Cr);

                    // 借方金額、借方消費税金額を反転
                    this.SetReverseDrCrMoney(index, DrCrMode.Dr, crMoney);
                }
                else if (args.CellName == "DrTaxMoney")
                {
                    // A typed tax amount is parsed the same way: blank or invalid text gives 0.
                    decimal drTaxMoney = 0;
                    if (!string.IsNullOrEmpty(text))
                    {
                        decimal.TryParse(text, out drTaxMoney);
                    }

                    // 消費税金額を更新
                    this.SetTaxMoney(index, DrCrMode.Dr, drTaxMoney);

                    // 税計算方式が税抜きのときは逆反映を行う
                    // 消費税を反映するときに、貸方・借方金額にも反映させなくてはならない
                    if (m_TaxCalcMode == TaxCalcMode.External)
                    {
                        // When m_TaxCalcMode is External, the debit money is read back after the
                        // tax update and copied to the credit side. GetMoney is called after
                        // SetTaxMoney, so it sees whatever that call changed.
                        this.SetReverseDrCrMoney(index, DrCrMode.Cr, 
                                this.GetMoney(index, DrCrMode.Dr));
                    }
                }
                else if (args.CellName == "CrTaxMoney")
                {
                    // Credit tax amount, parsed with the same blank-or-invalid-gives-0 rule.
                    decimal crTaxMoney = 0;
                    if (!string.IsNullOrEmpty(text))
                    {
                        decimal.TryParse(text, out crTaxMoney);
                    }

                    // 消費税金額を更新
                    this.SetTaxMoney(index, DrCrMode.Cr, crTaxMoney);

                    // 税計算方式が税抜きのときは逆反映を行う
                    // 消費税を反映するときに、貸方・借方金額にも反映させなくてはならない
                    if (m_TaxCalcMode == TaxCalcMode.External)
                    {
                        // Mirror of the debit case: under External mode the credit money, read
                        // after the tax update, is copied to the debit side.
                        this.SetReverseDrCrMoney(index, DrCrMode.Dr, 
                                this.GetMoney(index, DrCrMode.Cr));
                    }
                }
            }

            //入力規則チェックに失敗した場合はセルをクリアして入力を促す。
            if (!ok)
            {
                // A failed check always cancels the validation. Only a forward move by key keeps
                // the cursor in the bad cell; a backward move or any other cause still lets the
                // cursor leave.
                args.Cancel = true;
                if ((args.Cause == ValidatingCause.Control) && isRightDown)
                {
                    // Forward key moves stay on the failed cell so the value must be corrected
                    // before moving on.
                    args.MoveForCancel = false;
                }
                else
                {
                    // Backward moves and other causes go ahead even though the value was rejected.
                    args.MoveForCancel = true;
                }

            }

            //エラーが起こらなかった、またはセル移動を行うことがわかっている場合
            if (ok || args.MoveForCancel)
            {
                // 入力完了方法がセル移動の場合
                if (args.Cause == ValidatingCause.Control)
                {
                    // 上キー・下キーでの移動の場合は、移動先のセルは決まっている
                    if ((keys == Keys.Up) || (keys == Keys.Down))
                    {
                        // For Up and Down the grid itself picks the target row, so no column is
                        // stored, and LostCellFocus then moves within the same row with an empty
                        // name.
                        m_NextCellName = string.Empty;
                    }
                    // 左キー・右キー
                    else
                    {
                        // For other key moves the next column is worked out in the chosen
                        // direction. This also runs for a failed check that still moves, and for
                        // the RemCode re-open case, since both set MoveForCancel.
                        m_NextCellName = GetNextFocusCellName(index, args.CellName, isRightDown);
                    }
                }
            }

            // セルの制限を再設定
            this.UpdateTaxCellsEnabled(index);
        }
        #endregion // ValidatingCell

        #region <ClickRefButtonRemarks>

        /// --------------------------------------------------
        /// <summary>
        /// 備考欄の参照ボタンがクリックされたときに実行されます。
        /// </summary>
        /// <param name="sender">イベント発行オブジェクト</param>
        /// <param name="e">イベントクラスパラメータ</param>
        /// --------------------------------------------------
        private void Table_ClickRefButtonRemarks(object sender, EventArgs e)
        {
            // 予算情報表示用のダイアログを表示
            this.Controller.ShowBudgetBalanceDialog();
        }

        #endregion // ClickRefButtonRemarks

        #region <RemarksTextChanged>

        /// --------------------------------------------------
        /// <summary>
        /// 備考欄のテキスト内容が変更されたときに実行されます。
        /// </summary>
        /// <param name="sender">イベント発行オブジェクト</param>
        /// <param name="e">イベントクラスパラメータ</param>
        /// --------------------------------------------------
        private void Table_RemarksTextChanged(object sender, EventArgs e)
        {
            //入力位置確定。
            if (this.Controller != null)
            {
                // Whenever a Controller exists, the input position is fixed and a change is
                // started before the text is stored on the slip.
                this.Controller.EnterInput();
                this.Controller.BeginChanged();
            }

            // 共通メソッドを使用
            AccMultiLineTextBox ctrl = sender as AccMultiLineTextBox;
            if (ctrl != null)
            {
                // The full box text replaces the slip's remarks on every text change.
                this.SetRemarks(ctrl.Text);
            }
        }

        #endregion // RemarksTextChanged

        #region <VoucherTextChanged>

        /// --------------------------------------------------
        /// <summary>
        /// 伝票印字欄のテキスト内容が変更されたときに実行されます。
        /// </summary>
        /// <param name="sender">イベント発行オブジェクト</param>
        /// <param name="e">イベントクラスパラメータ</param>
        /// --------------------------------------------------
        private void Table_VoucherTextChanged(object sender, EventArgs e)
        {
            //入力位置確定。
            if (this.Controller != null)
            {
                // Same sequence as the remarks box: fix the input position, then start a change.
                this.Controller.EnterInput();
                this.Controller.BeginChanged();
            }

            // 共通メソッドを使用
            TormetoLabeledTextBox ctrl = sender as TormetoLabeledTextBox;
            // The sender has to be a TormetoLabeledTextBox; any other sender is ignored.
            if (ctrl != null)
            {
                // The full text is stored as the voucher print text on every change.
                this.SetVoucher(ctrl.Text);
            }
        }

        #endregion // VoucherTextChanged

        #region <CheckNumberTextChanged>

        /// --------------------------------------------------
        /// <summary>
        /// 小切手番号のテキスト内容が変更されたときに実行されます。
        /// </summary>
        /// <param name="sender">イベント発行オブジェクト</param>
        /// <param name="e">イベントクラスパラメータ</param>
        /// --------------------------------------------------
        private void Table_CheckNumberTextChanged(object sender, EventArgs e)
        {
            //入力位置確定。
            if (this.Controller != null)
            {
                // Same input-position and change-start sequence as the other text boxes.
                this.Controller.EnterInput();
                this.Controller.BeginChanged();
            }

            // 共通メソッドを使用
            TormetoLabeledTextBox ctrl = sender as TormetoLabeledTextBox;
            // The sender has to be a TormetoLabeledTextBox; any other sender is ignored.
            if (ctrl != null)
            {
                // The full text is stored as the check number on every change.
                this.SetCheckNumber(ctrl.Text);
            }
        }

        #endregion // CheckNumberTextChanged

        #endregion // イベント処理 (Table)

        #region - イベント処理 (InputControl) -

        #region <Enter>

        /// --------------------------------------------------
        /// <summary>
        /// 管理項目にフォーカスが進んだときに発生します。
        /// </summary>
        /// <param name="sender">イベント発行オブジェクト</param>
        /// <param name="e">イベントクラスパラメータ</param>
        /// --------------------------------------------------
        private void InputControl_Enter(object sender, EventArgs e)
        {
            //伝票番号欄の場合、自動番号を設定する。
            if (sender.Equals(this.LabeledTextBoxDenpNum))
            {
                // Automatic filling happens only when the company's JournalNumberMode is Manually
                // and no number is assigned yet (JournalNumber is 0). The next number is fetched
                // for the date shown on the form.
                if (this.Controller.XComp.Comp.JournalNumberMode
                    == JournalNumberMode.Manually
                        && this.Controller.JournalNumber == 0)
                {
                    // 最終仕訳番号を取得し、1を加算したものを自動番号とする。
                    this.Controller.JournalNumber =
                            this.Controller.GetNextJournalNumber(this.LabeledDate.Date);

                    // GetNextJournalNumber can return 0; that is replaced by 1 so the slip never
                    // gets number 0.
                    if (this.Controller.JournalNumber == 0)
                    {
                        // 仕訳がない場合、必ず1にする。
                        this.Controller.JournalNumber = 1;
                    }
                    // The number is shown and all its text selected, so typing replaces it instead
                    // of adding to it.
                    this.LabeledTextBoxDenpNum.Text = this.Controller.JournalNumber.ToString();

                    this.LabeledTextBoxDenpNum.SelectAll();
                }
            }

            //入力位置確定。
            if (this.Controller != null)
            {
                // Every input control that takes focus fixes the input position, not only the slip
                // number box.
                this.Controller.EnterInput();
            }
        }

        #endregion // Enter

        #region <LabeledDate_DateChanged>

        /// --------------------------------------------------
        /// <summary>
        /// 起票日の値が変更されたときに発生します。
        /// </summary>
        /// <param name="sender">イベント発行オブジェクト</param>
        /// <param name="e">イベントクラスパラメータ</param>
        /// --------------------------------------------------
        private void LabeledDate_DateChanged(object sender, EventArgs e)
        {
            // 初期化中は何もしない
            if (this.Controller.IsInitializing)
            {
                // Date changes made while the form is being set up are ignored, so loading does
                // not mark the slip as changed.
                return;
            }

            // On a blank slip the chosen date also becomes the default date.
            if (this.Controller.State == JournalClientState.Blank)
            {
                //空白時。
                this.Controller.DefaultDate = this.LabeledDate.IntDate;
            }

            if (this.Controller != null)
            {
                // Any real date change starts a change on the controller.
                this.Controller.BeginChanged();
            }

            // The slip header date is kept in step with the control, in its integer form.
            m_BEInputSlip.Header.Date = this.LabeledDate.IntDate;

            // 予算残情報を再取得する
            this.Controller.CalculateBudgetBalance();
        }

        #endregion // LabeledDate_DateChanged

        #region <LabeledTextBoxDenpNum_Validating>

        /// --------------------------------------------------
        /// <summary>
        /// 伝票番号が変更された時に行われます。
        /// </summary>
        /// <param name="sender">イベント発行オブジェクト</param>
        /// <param name="e">イベントクラスパラメータ</param>
        /// --------------------------------------------------
        private void LabeledTextBoxDenpNum_Validating2(object sender, ValidatingEventArgs e)
        {
            // 初期化中は何もしない
            if (this.Controller.IsInitializing)
            {
                // Validation is skipped during setup.
                return;
            }

            // 読み取り専用時は何もしない
            if (this.LabeledTextBoxDenpNum.ReadOnly)
            {
                // A read-only slip number box cannot be edited, so there is nothing to check.
                return;
            }

            if (string.IsNullOrEmpty(this.LabeledTextBoxDenpNum.Text))
            {
                // 伝票番号が空白の場合は現在の伝票番号を表示
                e.Cancel = true;
                // An empty number cancels validation and restores the controller's current number,
                // so the box is never left blank.
                this.LabeledTextBoxDenpNum.Text = this.Controller.JournalNumber.ToString();
                return;
            }

            // "0"が入力された場合は"1"と読み替える
            int denpNum;
            // Non-numeric text, for example "12a", throws a TormetoException instead of being
            // corrected.
            if (!int.TryParse(this.LabeledTextBoxDenpNum.Text, out denpNum))
            {
                throw new TORMETO.BaseFramework.TormetoException("伝票番号に設定された値が不正です。");
            }
            // Only exactly 0 is rewritten, as "1". Other values, negative ones included, are left
            // as typed.
            if (denpNum == 0)
            {
                this.LabeledTextBoxDenpNum.Text = "1";
            }
        }

        #endregion // LabeledTextBoxDenpNum_Validating2

        #region <LabeledTextBoxDenpNum_TextChanged>

        /// --------------------------------------------------
        /// <summary>
        /// 伝票番号のテキストの値が変更された時に行われます。
        /// </summary>
        /// <param name="sender">イベント発行オブジェクト</param>
        /// <param name="e">イベントクラスパラメータ</param>
        /// --------------------------------------------------
        private void LabeledTextBoxDenpNum_TextChanged(object sender, EventArgs e)
        {
            // 状態移行処理の最中はスルー
            if (m_IsStateChanging)
            {
                // Text set in code during a state change must not count as a user edit.
                return;
            }

            // 検索モードまたは、自動伝票番号採番のクライアントパラメータ設定時
            if (this.Controller.IsSearchModeOn || this.Controller.XComp.Comp.JournalNumberMode == JournalNumberMode.Manually)
            {
                // Typing in the slip number box starts a change only in search mode or when
                // JournalNumberMode is Manually. In any other mode, editing it alone does not mark
                // the slip changed.
                if (this.Controller != null)
                {
                    this.Controller.BeginChanged();
                }
            }
        }

        #endregion // LabeledTextBoxDenpNum_TextChanged

        #endregion // イベント処理 (InputControl)

        #region - イベント処理 (CommandManager) -

        #region <Command>

        /// --------------------------------------------------
        /// <summary>
        /// 役割（コマンド）が実行されたときに発生するイベントです。
        /// </summary>
        /// <param name="sender">イベント発行オブジェクト</param>
        /// <param name="e">イベントクラスパラメータ</param>
        /// --------------------------------------------------
        private void CommandManager_Command(object sender, CommandItemEventArgs e)
        {
            //==============================
            // [形式(Format)] メニュー
            //==============================

            #region [登録]

            if (e.CommandItem == this.CommandItemSave)
            {
                // Command items are compared by reference in one else-if chain, so at most one
                // branch runs. An item with no branch does nothing here.
                this.OnSave();
            }

            #endregion // [登録]

            #region [新規]

            else if (e.CommandItem == this.CommandItemNew)
            {
                this.OnNew();
            }

            #endregion // [新規]

            #region [修正]

            else if (e.CommandItem == this.CommandItemModify)
            {
                this.OnModify();
            }

            #endregion // [修正]

            #region [取消]

            else if (e.CommandItem == this.CommandItemBefore)
            {
                this.OnUndo();
            }

            #endregion // [取消]

            #region [終了]

            else if (e.CommandItem == this.CommandItemClose)
            {
                this.OnClose();
            }

            #endregion // [終了]

            #region [再読込]

            else if (e.CommandItem == this.CommandItemReload)
            {
                this.OnReload();
            }

            #endregion // [再読込]

            //==============================
            // [編集(Edit)] メニュー
            //==============================

            #region [検索]

            else if (e.CommandItem == this.CommandItemSeach)
            {
                this.OnSearch();
            }

            #endregion // [検索]

            #region [行挿入]

            else if (e.CommandItem == this.CommandItemInsert)
            {
                this.OnInsert();
            }

            #endregion // [行挿入]

            #region [行削除]

            else if (e.CommandItem == this.CommandItemLineDelete)
            {
                this.OnLineDelete();
            }

            #endregion // [行削除]

            #region [伝票削除]

            else if (e.CommandItem == this.CommandItemJournalDelete)
            {
                this.OnJournalDelete();
            }

            #endregion // [伝票削除]

            #region [伝票コピー]

            else if (e.CommandItem == this.CommandItemJournalCopy)
            {
                this.OnJournalCopy();
            }

            #endregion // [伝票コピー]

            #region [行コピー]

            else if (e.CommandItem == this.CommandItemLineCopy)
            {
                this.OnLineCopy();
            }

            #endregion // [行コピー]

            #region [行貼り付け]

            else if (e.CommandItem == this.CommandItemLinePaste)
            {
                this.OnLinePaste();
            }

            #endregion // [行貼り付け]

            #region [すべて選択]

            else if (e.CommandItem == this.CommandItemSelectAll)
            {
                this.OnSelectAll();
            }

            #endregion // [すべて選択]

            //==============================
            // [移動(Move)] メニュー
            //==============================

            #region [前票]

            else if (e.CommandItem == this.CommandItemPrevious)
            {
                this.OnPrevious();
            }

            #endregion // [前票]

            #region [次票]

            else if (e.CommandItem == this.CommandItemNext)
            {
                this.OnNext();
            }

            #endregion // [次票]

            #region [補助コード]

            else if (e.CommandItem == this.CommandItemHojo)
            {
                this.OnHojo();
            }

            #endregion // [補助コード]

            #region [マスター]

            else if (e.CommandItem == this.CommandItemMaster)
            {
                this.OnMaster();
            }

            #endregion // [マスター]

            #region [参照]

            else if (e.CommandItem == this.CommandItemRef)
            {
                this.OnRef();
            }

            #endregion // [参照]

            //==============================
            // [工具(Tools)] メニュー
            //==============================

            #region [入力設定]

            else if (e.CommandItem == CommandItemInputSetting)
            {
                this.OnInputSetting();
            }

            #endregion // [入力設定]

            #region [部門組み替え]

            else if (e.CommandItem == this.CommandItemBuGroupChange)
            {
                this.OnBuGroupChange();
            }

            #endregion // [部門組み替え]

            #region [消費税]

            else if (e.CommandItem == CommandItemTaxNo
                    || e.CommandItem == CommandItemTaxIn
                    || e.CommandItem == CommandItemTaxOut)
            {
                // The three tax commands share one handler, which is passed the item itself so it
                // can tell which one was chosen.
                this.OnCommandItemTax(e.CommandItem);
            }

            #endregion // [消費税]

            #region [自動]

            else if (e.CommandItem == this.CommandItemAuto)
            {
                this.OnAuto();
            }

            #endregion // [自動]

            #region [ラベル印刷]

            else if (CommandItemLabel == e.CommandItem)
            {
                this.OnLabel();
            }

            #endregion // [ラベル印刷]

            #region [貸借反転]

            else if (this.CommandItemDrCrChange == e.CommandItem)
            {
                this.OnDrCrChange();
            }

            #endregion // [貸借反転]

            #region [事業]

            else if (this.CommandItemInTran == e.CommandItem)
            {
                this.OnInTran();
            }

            #endregion // [事業]

            #region [メインメニュー]

            else if (this.CommandItemMainMenu == e.CommandItem)
            {
                this.OnMainMenu();
            }

            #endregion // [メインメニュー]
                       //==============================
                       // [出力(Print)] メニュー
                       //==============================

            #region ［帳票出力］

            else if (this.CommandItemPrint == e.CommandItem)
            {
                // The registered-journal output dialog is opened with false as its argument.
                this.Controller.ShowRegisteredJournalOutputConditionDialog(false);
            }

            #endregion ［帳票出力］

            #region ［参考仕訳帳出力］

            else if (this.CommandItemPrintRefJournal == e.CommandItem)
            {
                this.Controller.ShowRefJournalOutputConditionDialog();
            }

            #endregion ［参考仕訳帳出力］

            #region [終了時に出力]

            else if (this.CommandItemPrintWhenClose == e.CommandItem)
            {
                // Flips the output-on-close setting. Its check mark is drawn from this flag in the
                // UI update handler.
                this.Controller.IsClosingOutput = !this.Controller.IsClosingOutput;
            }

            #endregion [終了時に出力]

            #region [確定時に出力]

            else if (this.CommandItemPrintByConfirming == e.CommandItem)
            {
                // Flips the output-on-confirm setting; the UI update handler shows it as the
                // item's check mark.
                this.Controller.IsConfirmOutput = !this.Controller.IsConfirmOutput;
            }

            #endregion [確定時に出力]

            #region [登録後次票表示]

            else if (this.CommandItemNextKickedJournal == e.CommandItem)
            {
                // Flips whether the next slip is shown after saving.
                this.Controller.IsNextKickJournal = !this.Controller.IsNextKickJournal;
            }

            #endregion [登録後次票表示]

            #region [行削除時に確認]

            else if (this.CommandItemLineDeleteByConfirming == e.CommandItem)
            {
                // Flips whether deleting a line asks for confirmation first.
                this.Controller.IsLineDeleteByConfirming = 
                    !this.Controller.IsLineDeleteByConfirming;
            }
            #endregion[行削除時に確認]

            #region [予算情報]
            else if (e.CommandItem == CommandItemZanInfo)
            {
                // Opens the same budget balance dialog as the remarks area reference button.
                this.Controller.ShowBudgetBalanceDialog();
            }

            #endregion [予算情報]
        }

        #endregion // Command

        #region <UpdateCommandUI>

        /// --------------------------------------------------
        /// <summary>
        /// 指定した役割（コマンド）のＵＩの更新をするときに実行されます。
        /// </summary>
        /// <param name="sender">イベント発行オブジェクト</param>
        /// <param name="e">イベントクラスパラメータ</param>
        /// --------------------------------------------------
        private void CommandManager_UpdateCommandUI(object sender, CommandItemEventArgs e)
        {
            //==============================
            // [形式(Format)] メニュー
            //==============================

            #region [登録]

            if (e.CommandItem == this.CommandItemSave)
            {
                // Refreshes enabled and checked states, one branch per item. Close, Reload,
                // Master, Ref, InputSetting, BuGroupChange, DrCrChange and MainMenu have no branch
                // here, so this handler never changes their state.
                this.UpdateSave(e.CommandItem);
            }

            #endregion // [登録]

            #region [新規]

            else if (e.CommandItem == this.CommandItemNew)
            {
                this.UpdateNew(e.CommandItem);
            }

            #endregion // [新規]

            #region [修正]

            else if (e.CommandItem == this.CommandItemModify)
            {
                this.UpdateModify(e.CommandItem);
            }

            #endregion // [修正]

            #region [取消]

            else if (e.CommandItem == this.CommandItemBefore)
            {
                this.UpdateUndo(e.CommandItem);
            }

            #endregion // [取消]

            //==============================
            // [編集(Edit)] メニュー
            //==============================

            #region [検索]

            else if (e.CommandItem == this.CommandItemSeach)
            {
                this.UpdateSearch(e.CommandItem);
            }

            #endregion // [検索]

            #region [挿入]

            else if (e.CommandItem == this.CommandItemInsert)
            {
                this.UpdateInsert(e.CommandItem);
            }

            #endregion // [挿入]

            #region [行削除]

            else if (e.CommandItem == this.CommandItemLineDelete)
            {
                this.UpdateLineDelete(e.CommandItem);
            }

            #endregion // [行削除]

            #region [伝票削除]

            else if (e.CommandItem == this.CommandItemJournalDelete)
            {
                this.UpdateJournalDelete(e.CommandItem);
            }

            #endregion // [伝票削除]

            #region [伝票コピー]

            else if (e.CommandItem == this.CommandItemJournalCopy)
            {
                this.UpdateJournalCopy(e.CommandItem);
            }

            #endregion // [伝票コピー]

            #region [行コピー]

            else if (e.CommandItem == this.CommandItemLineCopy)
            {
                this.UpdateLineCopy(e.CommandItem);
            }

            #endregion // [行コピー]

            #region [行貼り付け]

            else if (e.CommandItem == this.CommandItemLinePaste)
            {
                this.UpdateLinePaste(e.CommandItem);
            }

            #endregion // [行貼り付け]

            #region [すべて選択]

            else if (e.CommandItem == this.CommandItemSelectAll)
            {
                this.UpdateSelectAll(e.CommandItem);
            }

            #endregion // [すべて選択]

            //==============================
            // [移動(Move)] メニュー
            //==============================

            #region [前票]

            else if (e.CommandItem == this.CommandItemPrevious)
            {
                this.UpdatePrevious(e.CommandItem);
            }

            #endregion

            #region [次票]

            else if (e.CommandItem == this.CommandItemNext)
            {
                this.UpdateNext(e.CommandItem);
            }

            #endregion

            #region [補助コード]

            else if (e.CommandItem == this.CommandItemHojo)
            {
                this.UpdateHojo(e.CommandItem);
            }

            #endregion

            //==============================
            // [工具(Tools)] メニュー
            //==============================

            #region [消費税]

            else if (e.CommandItem == CommandItemTaxNo
                    || e.CommandItem == CommandItemTaxIn
                    || e.CommandItem == CommandItemTaxOut)
            {
                this.UpdateTax(e.CommandItem);
            }

            #endregion // [消費税]

            #region [自動]

            else if (e.CommandItem == this.CommandItemAuto)
            {
                this.UpdateAuto(e.CommandItem);
            }

            #endregion // [自動]

            #region [ラベル印刷]

            else if (CommandItemLabel == e.CommandItem)
            {
                this.UpdateLabel(e.CommandItem);
            }

            #endregion // [ラベル印刷]

            #region [事業]

            else if (this.CommandItemInTran == e.CommandItem)
            {
                this.UpdateInTran(e.CommandItem);
            }

            #endregion // [事業]

            //==============================
            // [出力(Print)] メニュー
            //==============================

            #region [即時出力]

            else if (e.CommandItem == this.CommandItemUpdateByConfirming)
            {
                // This item has a UI update branch here but no branch in the command handler.
                this.UpdateUpdateByConfirming(e.CommandItem);
            }

            #endregion // [即時出力]

            #region ［帳票出力］

            else if (CommandItemPrint == e.CommandItem)
            {
                //終了時に出力する設定で、出力対象がある場合のみ有効
                this.CommandItemPrint.Enabled = this.Controller.IsClosingOutput
                        && this.Controller.HasOutputTargetJournal;
            }

            #endregion ［帳票出力］

            #region ［参考仕訳帳出力］

            else if (CommandItemPrintRefJournal == e.CommandItem)
            {
                // 参考仕訳帳出力可能か判断
                this.CommandItemPrintRefJournal.Enabled = this.CanPrintRefJournal();
            }

            #endregion ［参考仕訳帳出力］

            #region [終了時に出力]

            else if (this.CommandItemPrintWhenClose == e.CommandItem)
            {
                // The check mark reflects the output-on-close flag that the command handler
                // toggles.
                this.CommandItemPrintWhenClose.Checked = this.Controller.IsClosingOutput;
            }

            #endregion [終了時に出力]

            #region [確定時に出力]

            else if (this.CommandItemPrintByConfirming == e.CommandItem)
            {
                //終了時に出力する設定で、クライアントから起動されていない場合のみ有効
                this.CommandItemPrintByConfirming.Enabled = this.Controller.IsClosingOutput
                        && !this.Controller.IsLaunchedByClient;

                // The checked state follows IsConfirmOutput whether or not the item is enabled.
                this.CommandItemPrintByConfirming.Checked = this.Controller.IsConfirmOutput;
            }

            #endregion [確定時に出力]

            #region [登録後次票表示]

            else if (this.CommandItemNextKickedJournal == e.CommandItem)
            {
                this.UpdateNextKickedJournal(e.CommandItem);
            }

            #endregion [登録後次票表示]

            #region [行削除時に確認]

            else if (this.CommandItemLineDeleteByConfirming == e.CommandItem)
            {
                this.UpdateLineDeleteByConfirming(e.CommandItem);
            }

            #endregion[行削除時に確認]

            #region [予算情報]
            else if (e.CommandItem == CommandItemZanInfo)
            {
                this.UpdateZanInfo(e.CommandItem);
            }

            #endregion [予算情報]
        }

        /// --------------------------------------------------
        /// <summary>
        /// 参考仕訳帳出力可能か返します。
        /// </summary>
        /// <returns>参考仕訳帳出力可能な場合は true<para />
        /// 参考仕訳帳出力不可能な場合は false を返す。</returns>
        /// --------------------------------------------------
        private bool CanPrintRefJournal()
        {
            // Reference journal output needs all of these at once: the slip is in BasedOn or New
            // state, it is not undone, its SlipState is not DirectRedBlack, and its SlipState is
            // not None. For example, a New slip that is not undone but has SlipState None gives
            // false.
            if ((this.Controller.State == JournalClientState.BasedOn)
                    || (this.Controller.State == JournalClientState.New))
            {
                // 取消状態ではなく、赤黒の直接入力でもない
                if (!this.Controller.UndoState
                        && (this.Controller.SlipState != SlipState.DirectRedBlack))
                {
                    // 伝票種別が設定されている場合は参考仕訳帳出力可能
                    return this.Controller.SlipState != SlipState.None;
                }
            }

            // どちらにも当てはまらなければ、「参考仕訳帳出力不可能」
            return false;
        }
        #endregion // UpdateCommandUI

        #endregion // イベント処理 (CommandManager)

        #region - ドラッグアンドドロップ -
        #region <MainForm_DragEnter>
        /// --------------------------------------------------
        /// <summary>
        /// ドラッグされた時
        /// </summary>
        /// <param name="sender">イベント発行オブジェクト</param>
        /// <param name="e">ドラッグイベントパラメータ</param>
        /// --------------------------------------------------
        private void MainForm_DragEnter(object sender, System.Windows.Forms.DragEventArgs e)
        {
            // Any failed precondition returns without setting Effect. The conditions are: a
            // controller exists, the form allows drops, the upload area exists and is enabled, and
            // an input row is entered.
            if (this.Controller == null || !this.AllowDrop || this.Controller.EDocUploadDataArea == null 
                || !this.Controller.EDocUploadDataArea.Enabled || !this.IsEnterInputRow())
            {
                return;
            }

            // Only file-list drops are offered as Copy; any other data format gets None.
            e.Effect = e.Data.GetDataPresent(DataFormats.FileDrop)
                ? System.Windows.Forms.DragDropEffects.Copy
                : System.Windows.Forms.DragDropEffects.None;
        }
        #endregion

        #region <MainForm_DragDrop>
        /// --------------------------------------------------
        /// <summary>
        /// ドロップが行われた時
        /// </summary>
        /// <remarks>複数ファイルの場合はファイル名順に1ファイル毎に登録します。</remarks>
        /// <param name="sender">イベント発行オブジェクト</param>
        /// <param name="e">ドラッグイベントパラメータ</param>
        /// --------------------------------------------------
        private void MainForm_DragDrop(object sender, System.Windows.Forms.DragEventArgs e)
        {
            // The drop checks only that the upload area is enabled; the other drag-enter
            // conditions are not checked again.
            if (!this.Controller.EDocUploadDataArea.Enabled)
            {
                return;
            }

            //入力位置確定。
            this.Controller.EnterInput();

            // The dropped paths are read without format conversion and sorted with the default
            // string comparer, so multiple files are registered in path-name order.
            var files = (string[])e.Data.GetData(System.Windows.Forms.DataFormats.FileDrop, false);
            Array.Sort(files);

            foreach (var filePath in files)
            {
                // Each file becomes a DocumentItem in the ReadToUploadSource state with 0 as its
                // third argument. It is added both to the integrator's item list and through
                // AddDocumentItem.
                var newItem = new DocumentItem(filePath, DocumentItemState.ReadToUploadSource, 0);
                this.Controller.EDocIntegrator.Items.Add(newItem);
                this.Controller.AddDocumentItem(newItem);
            }

            //修正可能な伝票でない場合は新規状態にする。
            if (this.Controller.ModifiableEntity == false)
            {
                // A slip that cannot be modified is switched to New so the dropped documents go
                // onto a new slip.
                this.Controller.State = JournalClientState.New;
            }

            //新規状態の場合
            if (this.Controller.State == JournalClientState.New)
            {
                // The upload job is added only in New state. That covers every non-modifiable slip
                // because of the step above; for a modifiable slip it depends on its current
                // state.
                this.Controller.EDocIntegrator_ItemJobAdd_ForDragDrop();
            }

        }

        #endregion
        #endregion

    }
}
